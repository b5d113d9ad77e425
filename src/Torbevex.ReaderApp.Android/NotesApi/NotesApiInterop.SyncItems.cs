/*
 * Converts sync-related data between two parallel model sets: plain C# objects in
 * Torbevex.NotesApi.v1 and builder-made objects in Com.Torbevex.Notesapi.V1.Models. Each object
 * converter returns null for null input and otherwise copies fields one by one. Each field goes
 * through the ToCSharp or ToNative overload that matches its declared type, so a SyncItemDto
 * conversion recurses into its heading, content, style and anchor parts. List overloads map every
 * element through the matching single-item converter. Result overloads turn a ServiceResult into a
 * ServiceResultOfT that holds either the converted error or the converted value.
 */
using System.Collections.Generic;
using System.Linq;
using Facility.Core;

namespace Torbevex.ReaderApp.Android.Notesapi
{
	public static partial class NotesApiInterop
	{
		/// <summary>
		/// Null input gives null output rather than an empty native object, so an absent value
		/// stays distinguishable from a default one after conversion.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.SyncSuccessDto ToNative(global::Torbevex.NotesApi.v1.SyncSuccessDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			// The native object is made through its nested Builder. The object initializer sets
			// builder properties, then Build() returns the result, so any field not set inside the
			// initializer is missing from the returned object.
			return new global::Com.Torbevex.Notesapi.V1.Models.SyncSuccessDto.Builder
			{
				// The compiler picks the ToNative overload for each property from its declared
				// type. Changing a field's type on either side silently changes which converter
				// runs, or stops the build if no overload fits.
				RevisionNumber = ToNative(csharpDto.RevisionNumber),
				Epoch = ToNative(csharpDto.Epoch),
			}.Build();
		}

		/// <summary>
		/// Applies the single-item ToNative to each element and collects the results into a new
		/// list. A null list gives null, an empty list gives an empty list, and a null element
		/// stays a null entry: [a, null] becomes [native(a), null].
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.SyncSuccessDto> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.SyncSuccessDto> csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Same projection in the opposite direction; the method group resolves to the ToCSharp
		/// overload taking a native SyncSuccessDto. ToList satisfies the concrete List return type.
		/// </summary>
		public static global::System.Collections.Generic.List<global::Torbevex.NotesApi.v1.SyncSuccessDto> ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.SyncSuccessDto> nativeDtos) => nativeDtos?.Select(ToCSharp).ToList();

		/// <summary>
		/// A null result gives null. IsFailure is tested first, so a failed result wraps only the
		/// converted Error and Value is read only on success. A success wraps the converted value,
		/// which may itself be null if Value was null.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncSuccessDto> result) => result == null ? null : result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));

		/// <summary>
		/// Converts each result independently, so a mix of failures and successes keeps its order
		/// and positions in the output list.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncSuccessDto>> csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Copies only Recommended. It passes through the ToCSharp overload for its declared type,
		/// which recurses if that type is itself a model with nested parts.
		/// </summary>
		public static global::Torbevex.NotesApi.v1.SyncConflictDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.SyncConflictDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new global::Torbevex.NotesApi.v1.SyncConflictDto
			{
				Recommended = ToCSharp(nativeDto.Recommended),
			};
		}

		/// <summary>
		/// Mirror of the C# conversion above. The two methods must list the same fields, or a round
		/// trip through native and back drops the missing one.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.SyncConflictDto ToNative(global::Torbevex.NotesApi.v1.SyncConflictDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new global::Com.Torbevex.Notesapi.V1.Models.SyncConflictDto.Builder
			{
				Recommended = ToNative(csharpDto.Recommended),
			}.Build();
		}

		/// <summary>
		/// Null list gives null; each element maps through the single SyncConflictDto converter
		/// above.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.SyncConflictDto> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.SyncConflictDto> csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Null list gives null; each native element is converted with the C# SyncConflictDto
		/// overload.
		/// </summary>
		public static global::System.Collections.Generic.List<global::Torbevex.NotesApi.v1.SyncConflictDto> ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.SyncConflictDto> nativeDtos) => nativeDtos?.Select(ToCSharp).ToList();

		/// <summary>
		/// Same failure-first wrapping as the other result converters, applied to a conflict
		/// payload.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncConflictDto> result) => result == null ? null : result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));

		/// <summary>
		/// Converts each conflict result in order, keeping failures and successes at their original
		/// positions.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncConflictDto>> csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Builds the C# item from eleven native fields. Heading, content, style and anchors use
		/// the converters further down, each of which returns null for a null part, so an item with
		/// some parts unset converts with those parts left null.
		/// </summary>
		public static global::Torbevex.NotesApi.v1.SyncItemDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.SyncItemDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new global::Torbevex.NotesApi.v1.SyncItemDto
			{
				Id = ToCSharp(nativeDto.Id),
				Sync = ToCSharp(nativeDto.Sync),
				NoteHeading = ToCSharp(nativeDto.NoteHeading),
				NoteContent = ToCSharp(nativeDto.NoteContent),
				NoteStyle = ToCSharp(nativeDto.NoteStyle),
				NoteAnchors = ToCSharp(nativeDto.NoteAnchors),
				NoteTags = ToCSharp(nativeDto.NoteTags),
				NotePlacement = ToCSharp(nativeDto.NotePlacement),
				NoteLabels = ToCSharp(nativeDto.NoteLabels),
				NoteClipping = ToCSharp(nativeDto.NoteClipping),
				NotebookHeading = ToCSharp(nativeDto.NotebookHeading),
			};
		}

		/// <summary>
		/// Same eleven fields in the same order as the C# direction. A field added to SyncItemDto
		/// needs a line in both methods, or it is silently lost when an item crosses between the
		/// two models.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.SyncItemDto ToNative(global::Torbevex.NotesApi.v1.SyncItemDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new global::Com.Torbevex.Notesapi.V1.Models.SyncItemDto.Builder
			{
				Id = ToNative(csharpDto.Id),
				Sync = ToNative(csharpDto.Sync),
				NoteHeading = ToNative(csharpDto.NoteHeading),
				NoteContent = ToNative(csharpDto.NoteContent),
				NoteStyle = ToNative(csharpDto.NoteStyle),
				NoteAnchors = ToNative(csharpDto.NoteAnchors),
				NoteTags = ToNative(csharpDto.NoteTags),
				NotePlacement = ToNative(csharpDto.NotePlacement),
				NoteLabels = ToNative(csharpDto.NoteLabels),
				NoteClipping = ToNative(csharpDto.NoteClipping),
				NotebookHeading = ToNative(csharpDto.NotebookHeading),
			}.Build();
		}

		/// <summary>
		/// Null list gives null; otherwise one native item per input item, in input order.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.SyncItemDto> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.SyncItemDto> csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Null list gives null; otherwise one C# item per native item, in the same order.
		/// </summary>
		public static global::System.Collections.Generic.List<global::Torbevex.NotesApi.v1.SyncItemDto> ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.SyncItemDto> nativeDtos) => nativeDtos?.Select(ToCSharp).ToList();

		/// <summary>
		/// Wraps an item result; on failure the item itself is never converted.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncItemDto> result) => result == null ? null : result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));

		/// <summary>
		/// Each item result is wrapped on its own, so one failure does not affect its neighbours in
		/// the list.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncItemDto>> csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Copies the eight heading fields. Timestamps, flags and the kind and role values each go
		/// through the scalar or enum overload that matches their declared type.
		/// </summary>
		public static global::Torbevex.NotesApi.v1.NoteHeadingDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.NoteHeadingDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new global::Torbevex.NotesApi.v1.NoteHeadingDto
			{
				ExternalId = ToCSharp(nativeDto.ExternalId),
				Created = ToCSharp(nativeDto.Created),
				CreatedBy = ToCSharp(nativeDto.CreatedBy),
				ImportId = ToCSharp(nativeDto.ImportId),
				Modified = ToCSharp(nativeDto.Modified),
				IsTrashed = ToCSharp(nativeDto.IsTrashed),
				NoteKind = ToCSharp(nativeDto.NoteKind),
				Role = ToCSharp(nativeDto.Role),
			};
		}

		/// <summary>
		/// Reverse of the heading conversion above. Keep both field lists in step so that Created,
		/// Modified, IsTrashed and the rest survive a round trip.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.NoteHeadingDto ToNative(global::Torbevex.NotesApi.v1.NoteHeadingDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new global::Com.Torbevex.Notesapi.V1.Models.NoteHeadingDto.Builder
			{
				ExternalId = ToNative(csharpDto.ExternalId),
				Created = ToNative(csharpDto.Created),
				CreatedBy = ToNative(csharpDto.CreatedBy),
				ImportId = ToNative(csharpDto.ImportId),
				Modified = ToNative(csharpDto.Modified),
				IsTrashed = ToNative(csharpDto.IsTrashed),
				NoteKind = ToNative(csharpDto.NoteKind),
				Role = ToNative(csharpDto.Role),
			}.Build();
		}

		/// <summary>
		/// Null list gives null; headings map one to one in order.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NoteHeadingDto> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.NoteHeadingDto> csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Null list gives null; native headings map one to one in order.
		/// </summary>
		public static global::System.Collections.Generic.List<global::Torbevex.NotesApi.v1.NoteHeadingDto> ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NoteHeadingDto> nativeDtos) => nativeDtos?.Select(ToCSharp).ToList();

		/// <summary>
		/// Wraps a heading result, giving either the converted error or the converted heading.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.NoteHeadingDto> result) => result == null ? null : result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));

		/// <summary>
		/// Per-element conversion of heading results, keeping their order.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.NoteHeadingDto>> csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Copies only RichText, through the ToCSharp overload for its declared type.
		/// </summary>
		public static global::Torbevex.NotesApi.v1.NoteContentDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.NoteContentDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new global::Torbevex.NotesApi.v1.NoteContentDto
			{
				RichText = ToCSharp(nativeDto.RichText),
			};
		}

		/// <summary>
		/// Reverse of the content conversion; RichText is the only field copied.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.NoteContentDto ToNative(global::Torbevex.NotesApi.v1.NoteContentDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new global::Com.Torbevex.Notesapi.V1.Models.NoteContentDto.Builder
			{
				RichText = ToNative(csharpDto.RichText),
			}.Build();
		}

		/// <summary>
		/// Null list gives null; each content object maps through the single converter.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NoteContentDto> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.NoteContentDto> csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Null list gives null; each native content object becomes a C# one in order.
		/// </summary>
		public static global::System.Collections.Generic.List<global::Torbevex.NotesApi.v1.NoteContentDto> ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NoteContentDto> nativeDtos) => nativeDtos?.Select(ToCSharp).ToList();

		/// <summary>
		/// Wraps a content result, with the error taking precedence over the value.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.NoteContentDto> result) => result == null ? null : result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));

		/// <summary>
		/// Per-element conversion of content results, keeping their order.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.NoteContentDto>> csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Copies Indicator, Color, Highlight and MarkupStyle, each through the overload for its
		/// declared type.
		/// </summary>
		public static global::Torbevex.NotesApi.v1.NoteStyleDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.NoteStyleDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new global::Torbevex.NotesApi.v1.NoteStyleDto
			{
				Indicator = ToCSharp(nativeDto.Indicator),
				Color = ToCSharp(nativeDto.Color),
				Highlight = ToCSharp(nativeDto.Highlight),
				MarkupStyle = ToCSharp(nativeDto.MarkupStyle),
			};
		}

		/// <summary>
		/// Reverse of the style conversion, with the same four fields as the C# direction.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.NoteStyleDto ToNative(global::Torbevex.NotesApi.v1.NoteStyleDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new global::Com.Torbevex.Notesapi.V1.Models.NoteStyleDto.Builder
			{
				Indicator = ToNative(csharpDto.Indicator),
				Color = ToNative(csharpDto.Color),
				Highlight = ToNative(csharpDto.Highlight),
				MarkupStyle = ToNative(csharpDto.MarkupStyle),
			}.Build();
		}

		/// <summary>
		/// Null list gives null; styles map one to one in order.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NoteStyleDto> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.NoteStyleDto> csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Null list gives null; native styles map one to one in order.
		/// </summary>
		public static global::System.Collections.Generic.List<global::Torbevex.NotesApi.v1.NoteStyleDto> ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NoteStyleDto> nativeDtos) => nativeDtos?.Select(ToCSharp).ToList();

		/// <summary>
		/// Wraps a style result, giving either the converted error or the converted style.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.NoteStyleDto> result) => result == null ? null : result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));

		/// <summary>
		/// Per-element conversion of style results, keeping their order.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.NoteStyleDto>> csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Items is converted by whichever ToCSharp overload matches its declared type; a null
		/// Items stays null only if that overload returns null for null.
		/// </summary>
		public static global::Torbevex.NotesApi.v1.NoteAnchorsDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.NoteAnchorsDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new global::Torbevex.NotesApi.v1.NoteAnchorsDto
			{
				Items = ToCSharp(nativeDto.Items),
			};
		}

		/// <summary>
		/// Reverse of the anchors conversion; Items goes through the ToNative overload for its
		/// declared type.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.NoteAnchorsDto ToNative(global::Torbevex.NotesApi.v1.NoteAnchorsDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new global::Com.Torbevex.Notesapi.V1.Models.NoteAnchorsDto.Builder
			{
				Items = ToNative(csharpDto.Items),
			}.Build();
		}

		/// <summary>
		/// Null list gives null; each anchors object maps through the single converter above.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NoteAnchorsDto> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.NoteAnchorsDto> csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Null list gives null; each native anchors object becomes a C# one in order.
		/// </summary>
		public static global::System.Collections.Generic.List<global::Torbevex.NotesApi.v1.NoteAnchorsDto> ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NoteAnchorsDto> nativeDtos) => nativeDtos?.Select(ToCSharp).ToList();

		/// <summary>
		/// Wraps an anchors result. A null result gives null, a failure gives only the converted
		/// error, and a success gives the converted anchors.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.NoteAnchorsDto> result) => result == null ? null : result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
	}
}
