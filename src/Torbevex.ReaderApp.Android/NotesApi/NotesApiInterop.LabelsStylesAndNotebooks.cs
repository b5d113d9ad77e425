/*
 * Converts note-label, label-attribute, clipping, style-status, style-change, notebook-heading and
 * notebook DTOs between the C# API types and the native binding types, in both directions. Each
 * DTO has a single-object converter, list converters that map element by element, and a converter
 * that wraps a `ServiceResult` in the native `ServiceResultOfT`. Field values pass through the
 * class's other `ToCSharp`/`ToNative` overloads, picked by each field's type. Native objects are
 * always made by filling a `Builder` and calling `Build()`. A null input yields a null output at
 * every level, so missing data stays null instead of raising an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torbevex.NotesApi.v1;
using NativeClippingDto = Com.Torbevex.Notesapi.V1.Models.NoteClippingDto;
using NativeLabelAttributeDto = Com.Torbevex.Notesapi.V1.Models.NoteLabelAttributeDto;
using NativeLabelDto = Com.Torbevex.Notesapi.V1.Models.NoteLabelDto;
using NativeNotebookDto = Com.Torbevex.Notesapi.V1.Models.NotebookDto;
using NativeNotebookHeadingDto = Com.Torbevex.Notesapi.V1.Models.NotebookHeadingDto;
using NativeStyleChangeDto = Com.Torbevex.Notesapi.V1.Models.NoteStyleChangeDto;
using NativeStyleStatusDto = Com.Torbevex.Notesapi.V1.Models.NoteStyleStatusDto;

namespace Torbevex.ReaderApp.Android.Notesapi
{
	public static partial class NotesApiInterop
	{
		/// <summary>
		/// Converts a list of label-collection results one by one. `Select(ToNative)` binds to the
		/// overload whose parameter matches the element type. The output keeps the input's order
		/// and count.
		/// </summary>
		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<NoteLabelsDto>> csharpDtos)
		{
			// The null-conditional operator makes a null list return null, not an empty list. An
			// empty list returns a new empty list.
			return csharpDtos?
				.Select(ToNative)
				.ToList();
		}

		/// <summary>
		/// Builds the C# label from the native one by converting its name and its attribute list.
		/// The attribute list goes through the list overload, so a null list stays null.
		/// </summary>
		public static NoteLabelDto ToCSharp(NativeLabelDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new NoteLabelDto
			{
				Name = ToCSharp(nativeDto.Name),
				Attributes = ToCSharp(nativeDto.Attributes)
			};
		}

		/// <summary>
		/// Mirrors the C# label conversion in the other direction, so a round trip keeps the name
		/// and the attributes.
		/// </summary>
		public static NativeLabelDto ToNative(NoteLabelDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			// The native DTO can only be made through its builder, so the properties are set on
			// the builder and `Build()` produces the finished object.
			return new NativeLabelDto.Builder
			{
				Name = ToNative(csharpDto.Name),
				Attributes = ToNative(csharpDto.Attributes)
			}.Build();
		}

		/// <summary>
		/// Each element goes through the single-label converter. A null element becomes a null
		/// entry at the same index rather than being skipped, so the positions still line up with
		/// the input.
		/// </summary>
		public static IList<NativeLabelDto> ToNative(IReadOnlyList<NoteLabelDto> csharpDtos)
		{
			return csharpDtos?
				.Select(ToNative)
				.ToList();
		}

		/// <summary>
		/// Returns a concrete `List&lt;T&gt;`, while the `ToNative` list overloads return
		/// `IList&lt;T&gt;`. Null in gives null out, and null elements stay null.
		/// </summary>
		public static List<NoteLabelDto> ToCSharp(IList<NativeLabelDto> nativeDtos)
		{
			return nativeDtos?
				.Select(ToCSharp)
				.ToList();
		}

		/// <summary>
		/// A null result returns null. Otherwise exactly one side is converted: the error when
		/// `IsFailure` is set, or else the value. The native result is then built from it.
		/// </summary>
		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NoteLabelDto> result)
		{
			if (result == null)
				return null;

			// A success whose `Value` is null still produces a native result. Because
			// `ToNative(null)` returns null, the native result wraps a null label instead of an
			// error.
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Maps each label result through the per-result overload above, so every failure stays a
		/// failure in the same position.
		/// </summary>
		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<NoteLabelDto>> csharpDtos)
		{
			return csharpDtos?
				.Select(ToNative)
				.ToList();
		}

		/// <summary>
		/// Copies all five attribute fields: name, type, the required flag, the current values and
		/// the allowed values. Each field is converted by the overload for its own type.
		/// </summary>
		public static NoteLabelAttributeDto ToCSharp(NativeLabelAttributeDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new NoteLabelAttributeDto
			{
				Name = ToCSharp(nativeDto.Name),
				Type = ToCSharp(nativeDto.Type),
				IsRequired = ToCSharp(nativeDto.IsRequired),
				Values = ToCSharp(nativeDto.Values),
				ValidValues = ToCSharp(nativeDto.ValidValues)
			};
		}

		/// <summary>
		/// Sets the same five fields as the C# conversion, so both directions stay symmetric. A
		/// field added to the DTO must be added here and in `ToCSharp`.
		/// </summary>
		public static NativeLabelAttributeDto ToNative(NoteLabelAttributeDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new NativeLabelAttributeDto.Builder
			{
				Name = ToNative(csharpDto.Name),
				Type = ToNative(csharpDto.Type),
				IsRequired = ToNative(csharpDto.IsRequired),
				Values = ToNative(csharpDto.Values),
				ValidValues = ToNative(csharpDto.ValidValues)
			}.Build();
		}

		/// <summary>
		/// Converts the list element by element in order. A null list yields null.
		/// </summary>
		public static IList<NativeLabelAttributeDto> ToNative(IReadOnlyList<NoteLabelAttributeDto> csharpDtos)
		{
			return csharpDtos?
				.Select(ToNative)
				.ToList();
		}

		public static List<NoteLabelAttributeDto> ToCSharp(IList<NativeLabelAttributeDto> nativeDtos)
		{
			return nativeDtos?
				.Select(ToCSharp)
				.ToList();
		}

		/// <summary>
		/// Follows the same rule as the label result: on failure only the error is converted, and
		/// on success only the value.
		/// </summary>
		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NoteLabelAttributeDto> result)
		{
			if (result == null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<NoteLabelAttributeDto>> csharpDtos)
		{
			return csharpDtos?
				.Select(ToNative)
				.ToList();
		}

		/// <summary>
		/// Converts only the rich-text title and excerpt. Each goes through the overload for its
		/// type, so a null part stays null.
		/// </summary>
		public static NoteClippingDto ToCSharp(NativeClippingDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new NoteClippingDto
			{
				TitleRichText = ToCSharp(nativeDto.TitleRichText),
				ExcerptRichText = ToCSharp(nativeDto.ExcerptRichText)
			};
		}

		/// <summary>
		/// Puts the title and excerpt into the native builder, matching the C# conversion field for
		/// field.
		/// </summary>
		public static NativeClippingDto ToNative(NoteClippingDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new NativeClippingDto.Builder
			{
				TitleRichText = ToNative(csharpDto.TitleRichText),
				ExcerptRichText = ToNative(csharpDto.ExcerptRichText)
			}.Build();
		}

		public static IList<NativeClippingDto> ToNative(IReadOnlyList<NoteClippingDto> csharpDtos)
		{
			return csharpDtos?
				.Select(ToNative)
				.ToList();
		}

		public static List<NoteClippingDto> ToCSharp(IList<NativeClippingDto> nativeDtos)
		{
			return nativeDtos?
				.Select(ToCSharp)
				.ToList();
		}

		/// <summary>
		/// Converts the error for a failed result and the value otherwise. A null result stays
		/// null.
		/// </summary>
		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NoteClippingDto> result)
		{
			if (result == null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<NoteClippingDto>> csharpDtos)
		{
			return csharpDtos?
				.Select(ToNative)
				.ToList();
		}

		/// <summary>
		/// Copies the style and its note count. The count goes through its own overload, not a
		/// direct assignment.
		/// </summary>
		public static NoteStyleStatusDto ToCSharp(NativeStyleStatusDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new NoteStyleStatusDto
			{
				Style = ToCSharp(nativeDto.Style),
				NoteCount = ToCSharp(nativeDto.NoteCount)
			};
		}

		/// <summary>
		/// Reverses the style-status conversion with the same two fields, through the native
		/// builder.
		/// </summary>
		public static NativeStyleStatusDto ToNative(NoteStyleStatusDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new NativeStyleStatusDto.Builder
			{
				Style = ToNative(csharpDto.Style),
				NoteCount = ToNative(csharpDto.NoteCount)
			}.Build();
		}

		public static IList<NativeStyleStatusDto> ToNative(IReadOnlyList<NoteStyleStatusDto> csharpDtos)
		{
			return csharpDtos?
				.Select(ToNative)
				.ToList();
		}

		public static List<NoteStyleStatusDto> ToCSharp(IList<NativeStyleStatusDto> nativeDtos)
		{
			return nativeDtos?
				.Select(ToCSharp)
				.ToList();
		}

		/// <summary>
		/// A failed result carries only its converted error, and a successful one only its
		/// converted style status.
		/// </summary>
		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NoteStyleStatusDto> result)
		{
			if (result == null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<NoteStyleStatusDto>> csharpDtos)
		{
			return csharpDtos?
				.Select(ToNative)
				.ToList();
		}

		/// <summary>
		/// Converts both sides of a style change separately. If either `Old` or `New` is null, only
		/// that side is null.
		/// </summary>
		public static NoteStyleChangeDto ToCSharp(NativeStyleChangeDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new NoteStyleChangeDto
			{
				Old = ToCSharp(nativeDto.Old),
				New = ToCSharp(nativeDto.New)
			};
		}

		/// <summary>
		/// Fills the builder with the converted old and new styles in the same order as the C#
		/// side.
		/// </summary>
		public static NativeStyleChangeDto ToNative(NoteStyleChangeDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new NativeStyleChangeDto.Builder
			{
				Old = ToNative(csharpDto.Old),
				New = ToNative(csharpDto.New)
			}.Build();
		}

		public static IList<NativeStyleChangeDto> ToNative(IReadOnlyList<NoteStyleChangeDto> csharpDtos)
		{
			return csharpDtos?
				.Select(ToNative)
				.ToList();
		}

		public static List<NoteStyleChangeDto> ToCSharp(IList<NativeStyleChangeDto> nativeDtos)
		{
			return nativeDtos?
				.Select(ToCSharp)
				.ToList();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NoteStyleChangeDto> result)
		{
			if (result == null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<NoteStyleChangeDto>> csharpDtos)
		{
			return csharpDtos?
				.Select(ToNative)
				.ToList();
		}

		/// <summary>
		/// A heading carries eight fields and uses `ExternalId` where the full notebook uses `Id`.
		/// It has no revision, `ModifiedBy`, deleted flag, note count or document id.
		/// </summary>
		public static NotebookHeadingDto ToCSharp(NativeNotebookHeadingDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new NotebookHeadingDto
			{
				ExternalId = ToCSharp(nativeDto.ExternalId),
				Created = ToCSharp(nativeDto.Created),
				CreatedBy = ToCSharp(nativeDto.CreatedBy),
				ImportId = ToCSharp(nativeDto.ImportId),
				Modified = ToCSharp(nativeDto.Modified),
				IsTrashed = ToCSharp(nativeDto.IsTrashed),
				Title = ToCSharp(nativeDto.Title),
				Role = ToCSharp(nativeDto.Role),
			};
		}

		/// <summary>
		/// Sets the same eight heading fields on the native builder that the C# conversion reads.
		/// </summary>
		public static NativeNotebookHeadingDto ToNative(NotebookHeadingDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new NativeNotebookHeadingDto.Builder
			{
				ExternalId = ToNative(csharpDto.ExternalId),
				Created = ToNative(csharpDto.Created),
				CreatedBy = ToNative(csharpDto.CreatedBy),
				ImportId = ToNative(csharpDto.ImportId),
				Modified = ToNative(csharpDto.Modified),
				IsTrashed = ToNative(csharpDto.IsTrashed),
				Title = ToNative(csharpDto.Title),
				Role = ToNative(csharpDto.Role),
			}.Build();
		}

		/// <summary>
		/// Converts headings in order. A null list gives null, and a null heading gives a null
		/// entry.
		/// </summary>
		public static IList<NativeNotebookHeadingDto> ToNative(IReadOnlyList<NotebookHeadingDto> csharpDtos)
		{
			return csharpDtos?
				.Select(ToNative)
				.ToList();
		}

		public static List<NotebookHeadingDto> ToCSharp(IList<NativeNotebookHeadingDto> nativeDtos)
		{
			return nativeDtos?
				.Select(ToCSharp)
				.ToList();
		}

		/// <summary>
		/// Converts the error when `IsFailure` is set and the heading otherwise, so a failure never
		/// carries a heading.
		/// </summary>
		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotebookHeadingDto> result)
		{
			if (result == null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<NotebookHeadingDto>> csharpDtos)
		{
			return csharpDtos?
				.Select(ToNative)
				.ToList();
		}

		/// <summary>
		/// Copies all thirteen notebook fields, covering identity, revision, the created and
		/// modified audit fields, the trashed and deleted flags, title, import id, note count,
		/// document id and role.
		/// </summary>
		public static NotebookDto ToCSharp(NativeNotebookDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new NotebookDto
			{
				Id = ToCSharp(nativeDto.Id),
				Revision = ToCSharp(nativeDto.Revision),
				Created = ToCSharp(nativeDto.Created),
				Modified = ToCSharp(nativeDto.Modified),
				CreatedBy = ToCSharp(nativeDto.CreatedBy),
				ModifiedBy = ToCSharp(nativeDto.ModifiedBy),
				IsTrashed = ToCSharp(nativeDto.IsTrashed),
				IsDeleted = ToCSharp(nativeDto.IsDeleted),
				Title = ToCSharp(nativeDto.Title),
				ImportId = ToCSharp(nativeDto.ImportId),
				NoteCount = ToCSharp(nativeDto.NoteCount),
				DocumentId = ToCSharp(nativeDto.DocumentId),
				Role = ToCSharp(nativeDto.Role),
			};
		}

		/// <summary>
		/// Writes the same thirteen fields that `ToCSharp` reads. A notebook survives a round trip
		/// through both converters as long as each field's own overloads are inverses of each
		/// other.
		/// </summary>
		public static NativeNotebookDto ToNative(NotebookDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new NativeNotebookDto.Builder
			{
				Id = ToNative(csharpDto.Id),
				Revision = ToNative(csharpDto.Revision),
				Created = ToNative(csharpDto.Created),
				Modified = ToNative(csharpDto.Modified),
				CreatedBy = ToNative(csharpDto.CreatedBy),
				ModifiedBy = ToNative(csharpDto.ModifiedBy),
				IsTrashed = ToNative(csharpDto.IsTrashed),
				IsDeleted = ToNative(csharpDto.IsDeleted),
				Title = ToNative(csharpDto.Title),
				ImportId = ToNative(csharpDto.ImportId),
				NoteCount = ToNative(csharpDto.NoteCount),
				DocumentId = ToNative(csharpDto.DocumentId),
				Role = ToNative(csharpDto.Role),
			}.Build();
		}
	}
}
