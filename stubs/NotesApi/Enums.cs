// Working replacement for the Torbevex.NotesApi.v1 string enums (outside code that can't be had): a value each, JSON as its string.
using System;
using Newtonsoft.Json;

namespace Torbevex.NotesApi.v1
{
	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct NoteField(string Value)
	{
		public static readonly NoteField Content = new("content"), Style = new("style"), Anchors = new("anchors"), Tags = new("tags"), Placement = new("placement"), Labels = new("labels"), Clipping = new("clipping"), ImportId = new("importId");
		public override string ToString() => Value;
	}

	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct NoteSort(string Value) { public override string ToString() => Value; }

	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct NotesMarkupOverflow(string Value)
	{
		public static readonly NotesMarkupOverflow Before = new("before"), After = new("after"), Both = new("both");
		public override string ToString() => Value;
	}

	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct NotesMarkupSource(string Value)
	{
		public static readonly NotesMarkupSource TextRange = new("textRange");
		public override string ToString() => Value;
	}

	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct NoteKind(string Value) { public override string ToString() => Value; }

	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct NoteIndicator(string Value) { public override string ToString() => Value; }

	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct NoteColor(string Value) { public override string ToString() => Value; }

	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct NoteHighlight(string Value) { public override string ToString() => Value; }

	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct NoteAnchorKind(string Value) { public override string ToString() => Value; }

	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct Role(string Value) { public override string ToString() => Value; }

	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct NoteFacetField(string Value) { public override string ToString() => Value; }

	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct AuthorFacet(string Value) { public override string ToString() => Value; }

	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct DateFacet(string Value) { public override string ToString() => Value; }

	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct NotebookField(string Value)
	{
		public static readonly NotebookField Title = new("title"), IsTrashed = new("isTrashed"), NoteCount = new("noteCount"), DocumentId = new("documentId");
		public override string ToString() => Value;
	}

	[JsonConverter(typeof(EnumValueJsonConverter))]
	public readonly record struct NotebookSort(string Value) { public override string ToString() => Value; }

	internal sealed class EnumValueJsonConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType) => true;

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) =>
			reader.TokenType == JsonToken.Null ? null : Activator.CreateInstance(Nullable.GetUnderlyingType(objectType) ?? objectType, (string) reader.Value);

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => writer.WriteValue(value.ToString());
	}
}
