// Stand-in for the Java host's bound notes enums (Com.Torbevex.Notesapi.V1.Models): a value each, found by FromValue.
namespace Com.Torbevex.Notesapi.V1.Models
{
	public abstract class JavaEnum<T> : Java.Lang.Object where T : JavaEnum<T>, new()
	{
		public string Value { get; internal set; }

		public static T FromValue(string value) => value == null ? null : new T { Value = value };
	}

	public sealed class AuthorFacet : JavaEnum<AuthorFacet> { }
	public sealed class DateFacet : JavaEnum<DateFacet> { }
	public sealed class NoteAnchorKind : JavaEnum<NoteAnchorKind> { }
	public sealed class NoteColor : JavaEnum<NoteColor> { }
	public sealed class NoteFacetField : JavaEnum<NoteFacetField> { }
	public sealed class NoteField : JavaEnum<NoteField> { }
	public sealed class NoteHighlight : JavaEnum<NoteHighlight> { }
	public sealed class NoteIndicator : JavaEnum<NoteIndicator> { }
	public sealed class NoteKind : JavaEnum<NoteKind> { }
	public sealed class NoteSort : JavaEnum<NoteSort> { }
	public sealed class NotebookField : JavaEnum<NotebookField> { }
	public sealed class NotebookSort : JavaEnum<NotebookSort> { }
	public sealed class NotesMarkupOverflow : JavaEnum<NotesMarkupOverflow> { }
	public sealed class NotesMarkupSource : JavaEnum<NotesMarkupSource> { }
	public sealed class Role : JavaEnum<Role> { }
}
