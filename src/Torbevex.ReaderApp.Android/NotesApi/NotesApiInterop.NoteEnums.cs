/*
 * Converts the notes API value types (NoteField, NoteSort, NotesMarkupOverflow, NotesMarkupSource,
 * NoteKind, NoteIndicator, NoteColor, NoteHighlight, NoteFacetField) to and from their
 * counterparts in Com.Torbevex.Notesapi.V1.Models, and converts a list of sync-down service
 * results. Each type uses the same pattern. A native value enters C# by passing its Value to the
 * C# constructor, and a C# value leaves by handing its ToString text to the native FromValue, so
 * values cross by text rather than by position. Nullable and list overloads wrap those
 * single-value converters, and a null argument yields null at every level.
 */
using System.Collections.Generic;
using System.Linq;
using Facility.Core;
using Torbevex.NotesApi;
using Torbevex.NotesApi.v1;
using Libronix.Utility;

namespace Torbevex.ReaderApp.Android.Notesapi
{
	public static partial class NotesApiInterop
	{
		/// <summary>
		/// Maps each result through the ToNative overload that takes a single
		/// ServiceResult&lt;SyncDownRequestDto&gt;, keeping order and count; a null list returns
		/// null instead of throwing.
		/// </summary>
		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<ServiceResult<SyncDownRequestDto>> csharpDtos)
		{
			return csharpDtos?.Select(ToNative).ToList();
		}
		/// <summary>
		/// A null native reference means no value, so the result is an empty NoteField? rather than
		/// a NoteField built from nothing; otherwise the native Value goes straight to the
		/// constructor, with no check here that it names a known field.
		/// </summary>
		public static NoteField? ToCSharp(Com.Torbevex.Notesapi.V1.Models.NoteField nativeEnum)
		{
			return nativeEnum == null ? default(NoteField?) : new NoteField(nativeEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NoteField ToNative(NoteField? csharpEnum)
		{
			// This only unwraps the nullable; the actual mapping happens in the non-nullable
			// overload below, so any change to how a NoteField converts belongs there.
			return csharpEnum == null ? null : ToNative(csharpEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NoteField ToNative(NoteField csharpEnum)
		{
			// FromValue receives the C# value's string form, so this mapping holds only while
			// ToString returns text the native side recognizes.
			return Com.Torbevex.Notesapi.V1.Models.NoteField.FromValue(csharpEnum.ToString());
		}
		public static IReadOnlyList<NoteField> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NoteField> nativeEnums)
		{
			// Select binds to the single-value ToCSharp, whose null result for a null entry is
			// then removed by WhereNotNull; for example, a native list of three entries with a
			// null in the middle yields a two-item read-only collection, so output indexes need
			// not match input indexes.
			return nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();
		}
		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteField> ToNative(IReadOnlyList<NoteField> csharpDtos)
		{
			// The element type is the non-nullable NoteField, so overload resolution picks
			// ToNative(NoteField), every element is converted, and the new list has the same count
			// as the input.
			return csharpDtos?.Select(ToNative).ToList();
		}

		public static NoteSort? ToCSharp(Com.Torbevex.Notesapi.V1.Models.NoteSort nativeEnum)
		{
			// Same null rule as for NoteField: no native object gives an empty NoteSort?.
			return nativeEnum == null ? default(NoteSort?) : new NoteSort(nativeEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NoteSort ToNative(NoteSort? csharpEnum)
		{
			return csharpEnum == null ? null : ToNative(csharpEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NoteSort ToNative(NoteSort csharpEnum)
		{
			return Com.Torbevex.Notesapi.V1.Models.NoteSort.FromValue(csharpEnum.ToString());
		}
		public static IReadOnlyList<NoteSort> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NoteSort> nativeEnums)
		{
			// Null native sort entries are dropped rather than reported, so the output can be
			// shorter than the input.
			return nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();
		}
		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteSort> ToNative(IReadOnlyList<NoteSort> csharpDtos)
		{
			return csharpDtos?.Select(ToNative).ToList();
		}

		public static NotesMarkupOverflow? ToCSharp(Com.Torbevex.Notesapi.V1.Models.NotesMarkupOverflow nativeEnum)
		{
			return nativeEnum == null ? default(NotesMarkupOverflow?) : new NotesMarkupOverflow(nativeEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NotesMarkupOverflow ToNative(NotesMarkupOverflow? csharpEnum)
		{
			return csharpEnum == null ? null : ToNative(csharpEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NotesMarkupOverflow ToNative(NotesMarkupOverflow csharpEnum)
		{
			// As with NoteField, this relies on ToString and FromValue agreeing on the text of
			// each value.
			return Com.Torbevex.Notesapi.V1.Models.NotesMarkupOverflow.FromValue(csharpEnum.ToString());
		}
		public static IReadOnlyList<NotesMarkupOverflow> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NotesMarkupOverflow> nativeEnums)
		{
			return nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();
		}
		public static IList<Com.Torbevex.Notesapi.V1.Models.NotesMarkupOverflow> ToNative(IReadOnlyList<NotesMarkupOverflow> csharpDtos)
		{
			return csharpDtos?.Select(ToNative).ToList();
		}

		public static NotesMarkupSource? ToCSharp(Com.Torbevex.Notesapi.V1.Models.NotesMarkupSource nativeEnum)
		{
			return nativeEnum == null ? default(NotesMarkupSource?) : new NotesMarkupSource(nativeEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NotesMarkupSource ToNative(NotesMarkupSource? csharpEnum)
		{
			return csharpEnum == null ? null : ToNative(csharpEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NotesMarkupSource ToNative(NotesMarkupSource csharpEnum)
		{
			return Com.Torbevex.Notesapi.V1.Models.NotesMarkupSource.FromValue(csharpEnum.ToString());
		}
		public static IReadOnlyList<NotesMarkupSource> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NotesMarkupSource> nativeEnums)
		{
			return nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();
		}
		public static IList<Com.Torbevex.Notesapi.V1.Models.NotesMarkupSource> ToNative(IReadOnlyList<NotesMarkupSource> csharpDtos)
		{
			return csharpDtos?.Select(ToNative).ToList();
		}

		public static NoteKind? ToCSharp(Com.Torbevex.Notesapi.V1.Models.NoteKind nativeEnum)
		{
			return nativeEnum == null ? default(NoteKind?) : new NoteKind(nativeEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NoteKind ToNative(NoteKind? csharpEnum)
		{
			return csharpEnum == null ? null : ToNative(csharpEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NoteKind ToNative(NoteKind csharpEnum)
		{
			return Com.Torbevex.Notesapi.V1.Models.NoteKind.FromValue(csharpEnum.ToString());
		}
		public static IReadOnlyList<NoteKind> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NoteKind> nativeEnums)
		{
			// Null native kinds disappear from the result, so callers cannot tell a null entry
			// from a missing one.
			return nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();
		}
		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteKind> ToNative(IReadOnlyList<NoteKind> csharpDtos)
		{
			return csharpDtos?.Select(ToNative).ToList();
		}

		public static NoteIndicator? ToCSharp(Com.Torbevex.Notesapi.V1.Models.NoteIndicator nativeEnum)
		{
			return nativeEnum == null ? default(NoteIndicator?) : new NoteIndicator(nativeEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NoteIndicator ToNative(NoteIndicator? csharpEnum)
		{
			return csharpEnum == null ? null : ToNative(csharpEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NoteIndicator ToNative(NoteIndicator csharpEnum)
		{
			return Com.Torbevex.Notesapi.V1.Models.NoteIndicator.FromValue(csharpEnum.ToString());
		}
		public static IReadOnlyList<NoteIndicator> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NoteIndicator> nativeEnums)
		{
			// The same filtering applies to indicators: only non-null native entries produce
			// NoteIndicator values.
			return nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();
		}
		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteIndicator> ToNative(IReadOnlyList<NoteIndicator> csharpDtos)
		{
			return csharpDtos?.Select(ToNative).ToList();
		}

		public static NoteColor? ToCSharp(Com.Torbevex.Notesapi.V1.Models.NoteColor nativeEnum)
		{
			return nativeEnum == null ? default(NoteColor?) : new NoteColor(nativeEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NoteColor ToNative(NoteColor? csharpEnum)
		{
			return csharpEnum == null ? null : ToNative(csharpEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NoteColor ToNative(NoteColor csharpEnum)
		{
			// A color crosses to the native side by its text alone, so the ToString output must
			// match a native color value.
			return Com.Torbevex.Notesapi.V1.Models.NoteColor.FromValue(csharpEnum.ToString());
		}
		public static IReadOnlyList<NoteColor> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NoteColor> nativeEnums)
		{
			return nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();
		}
		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteColor> ToNative(IReadOnlyList<NoteColor> csharpDtos)
		{
			return csharpDtos?.Select(ToNative).ToList();
		}

		public static NoteHighlight? ToCSharp(Com.Torbevex.Notesapi.V1.Models.NoteHighlight nativeEnum)
		{
			return nativeEnum == null ? default(NoteHighlight?) : new NoteHighlight(nativeEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NoteHighlight ToNative(NoteHighlight? csharpEnum)
		{
			return csharpEnum == null ? null : ToNative(csharpEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NoteHighlight ToNative(NoteHighlight csharpEnum)
		{
			return Com.Torbevex.Notesapi.V1.Models.NoteHighlight.FromValue(csharpEnum.ToString());
		}
		public static IReadOnlyList<NoteHighlight> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NoteHighlight> nativeEnums)
		{
			return nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();
		}
		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteHighlight> ToNative(IReadOnlyList<NoteHighlight> csharpDtos)
		{
			return csharpDtos?.Select(ToNative).ToList();
		}

		public static NoteFacetField? ToCSharp(Com.Torbevex.Notesapi.V1.Models.NoteFacetField nativeEnum)
		{
			return nativeEnum == null ? default(NoteFacetField?) : new NoteFacetField(nativeEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NoteFacetField ToNative(NoteFacetField? csharpEnum)
		{
			return csharpEnum == null ? null : ToNative(csharpEnum.Value);
		}
		public static Com.Torbevex.Notesapi.V1.Models.NoteFacetField ToNative(NoteFacetField csharpEnum)
		{
			return Com.Torbevex.Notesapi.V1.Models.NoteFacetField.FromValue(csharpEnum.ToString());
		}
		public static IReadOnlyList<NoteFacetField> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NoteFacetField> nativeEnums)
		{
			// Converts native facet fields element by element, dropping nulls; a null list returns
			// null.
			return nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();
		}
	}
}
