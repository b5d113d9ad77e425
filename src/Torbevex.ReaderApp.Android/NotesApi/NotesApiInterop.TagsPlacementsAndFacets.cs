/*
 * Converts notes-API data objects between the C# model types and the native Android model types,
 * in both directions. The types covered are anchor guides, tags, tag text, placements, find-notes
 * start points, facet filters and facet requests. Each single-object converter copies fields one
 * at a time through further ToNative or ToCSharp overloads of the same static partial class, and
 * the compiler picks each overload by the field's static type. List converters map each element
 * through the single-object overload. Result converters wrap either the converted error or the
 * converted value in a native ServiceResultOfT. Every method shown returns null when given null,
 * and none keeps state between calls.
 */
using Com.Torbevex.Facility;
using Com.Torbevex.Notesapi.V1.Models;
using Facility.Core;
using System.Collections.Generic;
using System.Linq;
using Torbevex.NotesApi.v1;
using NoteAnchorGuideDto = Com.Torbevex.Notesapi.V1.Models.NoteAnchorGuideDto;
using ServiceResultOfT = Com.Torbevex.Facility.ServiceResultOfT;

namespace Torbevex.ReaderApp.Android.Notesapi
{
	public static partial class NotesApiInterop
	{
		/// <summary>
		/// Select(ToNative) binds to the single-object overload that takes the C# anchor guide, and
		/// ToList builds the list right away, so the output keeps the input's order and length and
		/// does not change if the input changes later.
		/// </summary>
		public static IList<NoteAnchorGuideDto> ToNative(IReadOnlyList<Torbevex.NotesApi.v1.NoteAnchorGuideDto> csharpDtos)
		{
			// A null list becomes null, not an empty list, while an empty list becomes an empty
			// list, so callers can still tell "absent" apart from "none".
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative).ToList();
		}

		/// <summary>
		/// This is the reverse of the method above and returns a concrete List, which is the shape
		/// the C# models take for their list fields.
		/// </summary>
		public static List<Torbevex.NotesApi.v1.NoteAnchorGuideDto> ToCSharp(IList<NoteAnchorGuideDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp).ToList();
		}

		/// <summary>
		/// A null result gives null rather than a failed native result, so the caller must handle
		/// that case on its own.
		/// </summary>
		public static ServiceResultOfT ToNative(ServiceResult<Torbevex.NotesApi.v1.NoteAnchorGuideDto> result)
		{
			if (result == null)
				return null;
			// IsFailure is checked first, so Value is read only on success and Error only on
			// failure, and the native result holds exactly one of the two. For example, a failed
			// result produces new ServiceResultOfT(ToNative(result.Error)), and its value is never
			// touched.
			return result.IsFailure ? new ServiceResultOfT(ToNative(result.Error)) : new ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Each result is converted on its own, so one list can hold both failures and successes in
		/// their original positions.
		/// </summary>
		public static IList<ServiceResultOfT> ToNative(IReadOnlyList<ServiceResult<Torbevex.NotesApi.v1.NoteAnchorGuideDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative).ToList();
		}

		public static Torbevex.NotesApi.v1.NoteTagsDto ToCSharp(Com.Torbevex.Notesapi.V1.Models.NoteTagsDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			// Items goes through the NoteTagDto list overload further down, which also turns a
			// null Items into null.
			return new Torbevex.NotesApi.v1.NoteTagsDto { Items = ToCSharp(nativeDto.Items) };
		}

		public static Com.Torbevex.Notesapi.V1.Models.NoteTagsDto ToNative(Torbevex.NotesApi.v1.NoteTagsDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			// The native model is built through its Builder: the object initializer sets the
			// fields and Build() produces the object.
			return new Com.Torbevex.Notesapi.V1.Models.NoteTagsDto.Builder { Items = ToNative(csharpDto.Items) }.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteTagsDto> ToNative(IReadOnlyList<Torbevex.NotesApi.v1.NoteTagsDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative).ToList();
		}

		public static List<Torbevex.NotesApi.v1.NoteTagsDto> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NoteTagsDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp).ToList();
		}

		public static ServiceResultOfT ToNative(ServiceResult<Torbevex.NotesApi.v1.NoteTagsDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new ServiceResultOfT(ToNative(result.Error)) : new ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<ServiceResultOfT> ToNative(IReadOnlyList<ServiceResult<Torbevex.NotesApi.v1.NoteTagsDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative).ToList();
		}

		public static Torbevex.NotesApi.v1.NoteTagDto ToCSharp(Com.Torbevex.Notesapi.V1.Models.NoteTagDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			// Plain goes through the NoteTagPlainDto converter in this class, and Extra goes
			// through whichever overload matches its type. The two fields are converted
			// independently, so one can be null while the other is set.
			return new Torbevex.NotesApi.v1.NoteTagDto { Plain = ToCSharp(nativeDto.Plain), Extra = ToCSharp(nativeDto.Extra) };
		}

		public static Com.Torbevex.Notesapi.V1.Models.NoteTagDto ToNative(Torbevex.NotesApi.v1.NoteTagDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			// Same field mapping as the C# direction, and a null Plain or Extra passes through as
			// whatever its converter returns for null.
			return new Com.Torbevex.Notesapi.V1.Models.NoteTagDto.Builder { Plain = ToNative(csharpDto.Plain), Extra = ToNative(csharpDto.Extra) }.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteTagDto> ToNative(IReadOnlyList<Torbevex.NotesApi.v1.NoteTagDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative).ToList();
		}

		public static List<Torbevex.NotesApi.v1.NoteTagDto> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NoteTagDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp).ToList();
		}

		public static ServiceResultOfT ToNative(ServiceResult<Torbevex.NotesApi.v1.NoteTagDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new ServiceResultOfT(ToNative(result.Error)) : new ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<ServiceResultOfT> ToNative(IReadOnlyList<ServiceResult<Torbevex.NotesApi.v1.NoteTagDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative).ToList();
		}

		public static Torbevex.NotesApi.v1.NoteTagPlainDto ToCSharp(Com.Torbevex.Notesapi.V1.Models.NoteTagPlainDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			// Text is the only field, so the converted object carries nothing beyond what the Text
			// overload returns.
			return new Torbevex.NotesApi.v1.NoteTagPlainDto { Text = ToCSharp(nativeDto.Text) };
		}

		public static Com.Torbevex.Notesapi.V1.Models.NoteTagPlainDto ToNative(Torbevex.NotesApi.v1.NoteTagPlainDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			return new Com.Torbevex.Notesapi.V1.Models.NoteTagPlainDto.Builder { Text = ToNative(csharpDto.Text) }.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteTagPlainDto> ToNative(IReadOnlyList<Torbevex.NotesApi.v1.NoteTagPlainDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative).ToList();
		}

		public static List<Torbevex.NotesApi.v1.NoteTagPlainDto> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NoteTagPlainDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp).ToList();
		}

		public static ServiceResultOfT ToNative(ServiceResult<Torbevex.NotesApi.v1.NoteTagPlainDto> result)
		{
			if (result == null)
				return null;
			// Same failure-first choice as the other result converters, so a failed result for tag
			// text never reads its value.
			return result.IsFailure ? new ServiceResultOfT(ToNative(result.Error)) : new ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<ServiceResultOfT> ToNative(IReadOnlyList<ServiceResult<Torbevex.NotesApi.v1.NoteTagPlainDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative).ToList();
		}

		public static Torbevex.NotesApi.v1.NotePlacementDto ToCSharp(Com.Torbevex.Notesapi.V1.Models.NotePlacementDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			// NotebookId, Rank and Indent are copied one to one, with no defaults filled in and no
			// checks on order or range, so a missing Rank stays missing.
			return new Torbevex.NotesApi.v1.NotePlacementDto { NotebookId = ToCSharp(nativeDto.NotebookId), Rank = ToCSharp(nativeDto.Rank), Indent = ToCSharp(nativeDto.Indent) };
		}

		public static Com.Torbevex.Notesapi.V1.Models.NotePlacementDto ToNative(Torbevex.NotesApi.v1.NotePlacementDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			// The same three fields go into the native builder in the same pairing, so a round
			// trip through both directions gives back each field value.
			return new Com.Torbevex.Notesapi.V1.Models.NotePlacementDto.Builder { NotebookId = ToNative(csharpDto.NotebookId), Rank = ToNative(csharpDto.Rank), Indent = ToNative(csharpDto.Indent) }.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.NotePlacementDto> ToNative(IReadOnlyList<Torbevex.NotesApi.v1.NotePlacementDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative).ToList();
		}

		public static List<Torbevex.NotesApi.v1.NotePlacementDto> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NotePlacementDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp).ToList();
		}

		public static ServiceResultOfT ToNative(ServiceResult<Torbevex.NotesApi.v1.NotePlacementDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new ServiceResultOfT(ToNative(result.Error)) : new ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<ServiceResultOfT> ToNative(IReadOnlyList<ServiceResult<Torbevex.NotesApi.v1.NotePlacementDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative).ToList();
		}

		public static Torbevex.NotesApi.v1.FindNotesStartDto ToCSharp(Com.Torbevex.Notesapi.V1.Models.FindNotesStartDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			// NoteKey and NoteId are both copied, and nothing here checks that at least one of
			// them is set or that they agree.
			return new Torbevex.NotesApi.v1.FindNotesStartDto { NoteKey = ToCSharp(nativeDto.NoteKey), NoteId = ToCSharp(nativeDto.NoteId) };
		}

		public static Com.Torbevex.Notesapi.V1.Models.FindNotesStartDto ToNative(Torbevex.NotesApi.v1.FindNotesStartDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			return new Com.Torbevex.Notesapi.V1.Models.FindNotesStartDto.Builder { NoteKey = ToNative(csharpDto.NoteKey), NoteId = ToNative(csharpDto.NoteId) }.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.FindNotesStartDto> ToNative(IReadOnlyList<Torbevex.NotesApi.v1.FindNotesStartDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative).ToList();
		}

		public static List<Torbevex.NotesApi.v1.FindNotesStartDto> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.FindNotesStartDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp).ToList();
		}

		public static ServiceResultOfT ToNative(ServiceResult<Torbevex.NotesApi.v1.FindNotesStartDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new ServiceResultOfT(ToNative(result.Error)) : new ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<ServiceResultOfT> ToNative(IReadOnlyList<ServiceResult<Torbevex.NotesApi.v1.FindNotesStartDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative).ToList();
		}

		public static Torbevex.NotesApi.v1.NoteFacetFilterDto ToCSharp(Com.Torbevex.Notesapi.V1.Models.NoteFacetFilterDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			// Value and Values each go through their own overload and are carried over
			// independently, so a filter may arrive with one, both or neither set.
			return new Torbevex.NotesApi.v1.NoteFacetFilterDto { Field = ToCSharp(nativeDto.Field), Value = ToCSharp(nativeDto.Value), Values = ToCSharp(nativeDto.Values) };
		}

		public static Com.Torbevex.Notesapi.V1.Models.NoteFacetFilterDto ToNative(Torbevex.NotesApi.v1.NoteFacetFilterDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			// Field, Value and Values keep their names on the native side, so each maps straight
			// to the builder property of the same name.
			return new Com.Torbevex.Notesapi.V1.Models.NoteFacetFilterDto.Builder { Field = ToNative(csharpDto.Field), Value = ToNative(csharpDto.Value), Values = ToNative(csharpDto.Values) }.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteFacetFilterDto> ToNative(IReadOnlyList<Torbevex.NotesApi.v1.NoteFacetFilterDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative).ToList();
		}

		public static List<Torbevex.NotesApi.v1.NoteFacetFilterDto> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NoteFacetFilterDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp).ToList();
		}

		public static ServiceResultOfT ToNative(ServiceResult<Torbevex.NotesApi.v1.NoteFacetFilterDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new ServiceResultOfT(ToNative(result.Error)) : new ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<ServiceResultOfT> ToNative(IReadOnlyList<ServiceResult<Torbevex.NotesApi.v1.NoteFacetFilterDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative).ToList();
		}

		public static Torbevex.NotesApi.v1.NoteFacetRequestDto ToCSharp(Com.Torbevex.Notesapi.V1.Models.NoteFacetRequestDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			// TermLimit is passed through its type's overload without any bounds check, so a zero,
			// negative or missing limit reaches the other side unchanged.
			return new Torbevex.NotesApi.v1.NoteFacetRequestDto { Field = ToCSharp(nativeDto.Field), TermLimit = ToCSharp(nativeDto.TermLimit) };
		}

		public static Com.Torbevex.Notesapi.V1.Models.NoteFacetRequestDto ToNative(Torbevex.NotesApi.v1.NoteFacetRequestDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			// Field and TermLimit are the only fields mapped, and both are set on the builder
			// before Build() runs.
			return new Com.Torbevex.Notesapi.V1.Models.NoteFacetRequestDto.Builder { Field = ToNative(csharpDto.Field), TermLimit = ToNative(csharpDto.TermLimit) }.Build();
		}
	}
}
