/*
 * Converts notes and sync data transfer objects between the managed C# model types and the Android
 * binding model types, in both directions. For each DTO kind, a single-object ToCSharp copies
 * native properties into a new managed object, and a single-object ToNative fills the native
 * Builder and calls Build. Per-property values go through other ToCSharp or ToNative overloads
 * that the compiler picks from each property's type. List overloads map element by element through
 * the single-object overloads, and ServiceResult overloads wrap either the converted error or the
 * converted value in a native ServiceResultOfT. A null input gives null back from every method
 * shown here, so callers must handle null returns.
 */
using System.Collections.Generic;
using System.Linq;

namespace Torbevex.ReaderApp.Android.Notesapi
{
	public static partial class NotesApiInterop
	{
		/// <summary>
		/// The element type decides which single-item ToNative the method group binds to. An empty
		/// input gives an empty native list, not null.
		/// </summary>
		public static IList<Com.Torbevex.Notesapi.V1.Models.NotesResourceDto> ToNative(IReadOnlyList<global::Torbevex.NotesApi.v1.NotesResourceDto> csharpDtos)
		{
			// The null check runs first because Enumerable.Select throws on a null source, so a
			// missing list stays null instead of failing.
			if (csharpDtos == null)
				return null;
			// ToList runs the lazy Select at once, so the returned list holds objects that are
			// already converted and does not re-run the conversion each time it is enumerated.
			return csharpDtos.Select(ToNative)?.ToList();
		}

		/// <summary>
		/// This is the reverse of the list above: each native resource becomes a managed one
		/// through the single-item ToCSharp, and the result is a concrete List rather than IList.
		/// </summary>
		public static List<global::Torbevex.NotesApi.v1.NotesResourceDto> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NotesResourceDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.NotesResourceDto> result)
		{
			if (result == null)
				return null;
			// Only one side of the result is read: on failure only the error is converted and
			// passed, and on success only the value is, so a failed result never touches Value.
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Each result is wrapped on its own, so a mixed input keeps its order; for example
		/// [failure, success] becomes [native result holding the error, native result holding the
		/// value].
		/// </summary>
		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.NotesResourceDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static global::Torbevex.NotesApi.v1.NotesMarkupRangeDto ToCSharp(Com.Torbevex.Notesapi.V1.Models.NotesMarkupRangeDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			// A new managed range is created, and Offset and Length get only whatever adaptation
			// their own ToCSharp overloads apply; this method adds none.
			return new global::Torbevex.NotesApi.v1.NotesMarkupRangeDto
			{
				Offset = ToCSharp(nativeDto.Offset),
				Length = ToCSharp(nativeDto.Length),
			};
		}

		public static Com.Torbevex.Notesapi.V1.Models.NotesMarkupRangeDto ToNative(global::Torbevex.NotesApi.v1.NotesMarkupRangeDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			// The object initializer sets properties on the native Builder, and Build produces the
			// native object. A new property must be added here before Build, or it is never passed
			// to the native side.
			return new Com.Torbevex.Notesapi.V1.Models.NotesMarkupRangeDto.Builder
			{
				Offset = ToNative(csharpDto.Offset),
				Length = ToNative(csharpDto.Length),
			}.Build();
		}

		/// <summary>
		/// The single-item ToNative above returns null for a null range, so an input [rangeA, null]
		/// becomes [nativeA, null]. Null entries are kept in place rather than dropped, and the
		/// count and order stay the same.
		/// </summary>
		public static IList<Com.Torbevex.Notesapi.V1.Models.NotesMarkupRangeDto> ToNative(IReadOnlyList<global::Torbevex.NotesApi.v1.NotesMarkupRangeDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static List<global::Torbevex.NotesApi.v1.NotesMarkupRangeDto> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NotesMarkupRangeDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.NotesMarkupRangeDto> result)
		{
			if (result == null)
				return null;
			// A success whose Value is null reaches the native constructor as null, because the
			// range ToNative returns null for null input.
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.NotesMarkupRangeDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static global::Torbevex.NotesApi.v1.NotesMarkupDto ToCSharp(Com.Torbevex.Notesapi.V1.Models.NotesMarkupDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			// Markup has the range's Offset and Length plus NoteId and Overflow. All four are
			// copied one to one, and nothing here checks them against each other.
			return new global::Torbevex.NotesApi.v1.NotesMarkupDto
			{
				Offset = ToCSharp(nativeDto.Offset),
				Length = ToCSharp(nativeDto.Length),
				NoteId = ToCSharp(nativeDto.NoteId),
				Overflow = ToCSharp(nativeDto.Overflow),
			};
		}

		public static Com.Torbevex.Notesapi.V1.Models.NotesMarkupDto ToNative(global::Torbevex.NotesApi.v1.NotesMarkupDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			// Keep these four properties matched with the ToCSharp above, so that a round trip
			// between the two sides keeps every markup field.
			return new Com.Torbevex.Notesapi.V1.Models.NotesMarkupDto.Builder
			{
				Offset = ToNative(csharpDto.Offset),
				Length = ToNative(csharpDto.Length),
				NoteId = ToNative(csharpDto.NoteId),
				Overflow = ToNative(csharpDto.Overflow),
			}.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.NotesMarkupDto> ToNative(IReadOnlyList<global::Torbevex.NotesApi.v1.NotesMarkupDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		/// <summary>
		/// As with the range lists, the count is preserved and null native entries become null
		/// managed entries.
		/// </summary>
		public static List<global::Torbevex.NotesApi.v1.NotesMarkupDto> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.NotesMarkupDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.NotesMarkupDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.NotesMarkupDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static global::Torbevex.NotesApi.v1.SyncServerInfoDto ToCSharp(Com.Torbevex.Notesapi.V1.Models.SyncServerInfoDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			// Server info carries only ServerId and Epoch, and nothing else is set on the new
			// managed object.
			return new global::Torbevex.NotesApi.v1.SyncServerInfoDto
			{
				ServerId = ToCSharp(nativeDto.ServerId),
				Epoch = ToCSharp(nativeDto.Epoch),
			};
		}

		public static Com.Torbevex.Notesapi.V1.Models.SyncServerInfoDto ToNative(global::Torbevex.NotesApi.v1.SyncServerInfoDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			return new Com.Torbevex.Notesapi.V1.Models.SyncServerInfoDto.Builder
			{
				ServerId = ToNative(csharpDto.ServerId),
				Epoch = ToNative(csharpDto.Epoch),
			}.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.SyncServerInfoDto> ToNative(IReadOnlyList<global::Torbevex.NotesApi.v1.SyncServerInfoDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static List<global::Torbevex.NotesApi.v1.SyncServerInfoDto> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.SyncServerInfoDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncServerInfoDto> result)
		{
			if (result == null)
				return null;
			// The error path and the value path are exclusive, so a failed result converts no
			// server info at all.
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncServerInfoDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static global::Torbevex.NotesApi.v1.SyncDataDto ToCSharp(Com.Torbevex.Notesapi.V1.Models.SyncDataDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			// All six sync fields are copied, including IsDeleted, so a deleted record still
			// arrives as a full managed object with its flag set rather than being filtered out.
			return new global::Torbevex.NotesApi.v1.SyncDataDto
			{
				IsDeleted = ToCSharp(nativeDto.IsDeleted),
				Modified = ToCSharp(nativeDto.Modified),
				RevisionNumber = ToCSharp(nativeDto.RevisionNumber),
				User = ToCSharp(nativeDto.User),
				Epoch = ToCSharp(nativeDto.Epoch),
				Extra = ToCSharp(nativeDto.Extra),
			};
		}

		public static Com.Torbevex.Notesapi.V1.Models.SyncDataDto ToNative(global::Torbevex.NotesApi.v1.SyncDataDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			// The native sync data is built from the same six fields as the managed copy above. A
			// field added to only one direction would be lost on a round trip.
			return new Com.Torbevex.Notesapi.V1.Models.SyncDataDto.Builder
			{
				IsDeleted = ToNative(csharpDto.IsDeleted),
				Modified = ToNative(csharpDto.Modified),
				RevisionNumber = ToNative(csharpDto.RevisionNumber),
				User = ToNative(csharpDto.User),
				Epoch = ToNative(csharpDto.Epoch),
				Extra = ToNative(csharpDto.Extra),
			}.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.SyncDataDto> ToNative(IReadOnlyList<global::Torbevex.NotesApi.v1.SyncDataDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static List<global::Torbevex.NotesApi.v1.SyncDataDto> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.SyncDataDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncDataDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncDataDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static global::Torbevex.NotesApi.v1.SyncUploadDto ToCSharp(Com.Torbevex.Notesapi.V1.Models.SyncUploadDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			// Items goes through whichever ToCSharp overload matches its type, so how a null or
			// empty Items is handled is decided by that overload, not here.
			return new global::Torbevex.NotesApi.v1.SyncUploadDto
			{
				UploadId = ToCSharp(nativeDto.UploadId),
				Items = ToCSharp(nativeDto.Items),
			};
		}

		public static Com.Torbevex.Notesapi.V1.Models.SyncUploadDto ToNative(global::Torbevex.NotesApi.v1.SyncUploadDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			// The upload id and the items are passed to the Builder together, so the native upload
			// always carries both converted values, null or not.
			return new Com.Torbevex.Notesapi.V1.Models.SyncUploadDto.Builder
			{
				UploadId = ToNative(csharpDto.UploadId),
				Items = ToNative(csharpDto.Items),
			}.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.SyncUploadDto> ToNative(IReadOnlyList<global::Torbevex.NotesApi.v1.SyncUploadDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static List<global::Torbevex.NotesApi.v1.SyncUploadDto> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.SyncUploadDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncUploadDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncUploadDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static global::Torbevex.NotesApi.v1.SyncUploadItemDto ToCSharp(Com.Torbevex.Notesapi.V1.Models.SyncUploadItemDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			// ItemId, Success, Conflict and Error are copied exactly as received. The converter
			// does not decide which outcome is set, so callers read the outcome from the managed
			// object.
			return new global::Torbevex.NotesApi.v1.SyncUploadItemDto
			{
				ItemId = ToCSharp(nativeDto.ItemId),
				Success = ToCSharp(nativeDto.Success),
				Conflict = ToCSharp(nativeDto.Conflict),
				Error = ToCSharp(nativeDto.Error),
			};
		}

		public static Com.Torbevex.Notesapi.V1.Models.SyncUploadItemDto ToNative(global::Torbevex.NotesApi.v1.SyncUploadItemDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			// No outcome property is merged or dropped, so whichever of Success, Conflict and
			// Error the managed item sets is passed on to the native Builder.
			return new Com.Torbevex.Notesapi.V1.Models.SyncUploadItemDto.Builder
			{
				ItemId = ToNative(csharpDto.ItemId),
				Success = ToNative(csharpDto.Success),
				Conflict = ToNative(csharpDto.Conflict),
				Error = ToNative(csharpDto.Error),
			}.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.SyncUploadItemDto> ToNative(IReadOnlyList<global::Torbevex.NotesApi.v1.SyncUploadItemDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static List<global::Torbevex.NotesApi.v1.SyncUploadItemDto> ToCSharp(IList<Com.Torbevex.Notesapi.V1.Models.SyncUploadItemDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncUploadItemDto> result)
		{
			if (result == null)
				return null;
			// This follows the same rule as the other result overloads: IsFailure alone chooses
			// between the converted error and the converted upload item.
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncUploadItemDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static global::Torbevex.NotesApi.v1.SyncSuccessDto ToCSharp(Com.Torbevex.Notesapi.V1.Models.SyncSuccessDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			// The success record copies RevisionNumber and Epoch, the same names that sync data
			// carries. Each is converted by the overload for its own type.
			return new global::Torbevex.NotesApi.v1.SyncSuccessDto
			{
				RevisionNumber = ToCSharp(nativeDto.RevisionNumber),
				Epoch = ToCSharp(nativeDto.Epoch),
			};
		}
	}
}
