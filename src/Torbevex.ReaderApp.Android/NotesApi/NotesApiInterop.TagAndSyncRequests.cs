/*
 * Converts the request objects of several notes and sync operations between the native model
 * classes, which are built through builders, and the C# data-transfer classes, in both directions.
 * The single-object converters copy fields one by one, handing each field value to the `ToCSharp`
 * or `ToNative` overload the compiler picks from that field's type. The list and service-result
 * converters reuse those single-object converters, so nulls and failures are handled the same way
 * at every level. The methods keep no state, so they can be called in any order.
 */
using System.Collections;
using System.Linq;
using Torbevex.NotesApi;
using Torbevex.NotesApi.v1;
using Facility.Core;

#pragma warning disable format

namespace Torbevex.ReaderApp.Android.Notesapi
{
	public static partial class NotesApiInterop
	{

		/// <summary>
		/// Converts a native list element by element, keeping order and count. A null list gives
		/// null, not an empty list. A null element maps to a null entry at the same index, because
		/// the single-object converter returns null for null input.
		/// </summary>
		public static global::System.Collections.Generic.List<global::Torbevex.NotesApi.v1.ChangeNoteStylesRequestDto> ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.ChangeNoteStylesRequestDto> nativeDtos) => nativeDtos?.Select(ToCSharp)?.ToList<global::Torbevex.NotesApi.v1.ChangeNoteStylesRequestDto>();
		/// <summary>
		/// A null result gives null. On failure the wrapper is built from the converted error alone
		/// and the value is never read. On success it is built from the converted value. The
		/// wrapper's constructor overload therefore decides whether the native side sees an error
		/// or a value.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.ChangeNoteStylesRequestDto> result) => result == null ? null : result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		/// <summary>
		/// Maps each service result through the overload above, so a failed entry stays a failure
		/// in the output and a null entry stays null. Example: results [success, failure] become
		/// two wrappers, the first holding a value and the second holding an error.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.ChangeNoteStylesRequestDto>> csharpDtos) => csharpDtos?.Select(ToNative)?.ToList<global::Com.Torbevex.Facility.ServiceResultOfT>();
		/// <summary>
		/// A null native request gives null. Otherwise a new C# object is filled by converting each
		/// native property.
		/// </summary>
		public static global::Torbevex.NotesApi.v1.AutocompleteTagsRequestDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.AutocompleteTagsRequestDto nativeDto) => nativeDto == null ? null : new global::Torbevex.NotesApi.v1.AutocompleteTagsRequestDto
		{
			// The field conversions are overloads chosen by the property's type, so changing a
			// property type on either side changes which converter runs here.
			Text = ToCSharp(nativeDto.Text),
			Limit = ToCSharp(nativeDto.Limit),
		};

		/// <summary>
		/// Native models are immutable once built. The object initializer sets the builder's
		/// properties, and `Build()` then produces the native object, so a field missed here cannot
		/// be added afterwards.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.AutocompleteTagsRequestDto ToNative(global::Torbevex.NotesApi.v1.AutocompleteTagsRequestDto csharpDto) => csharpDto == null ? null : new global::Com.Torbevex.Notesapi.V1.Models.AutocompleteTagsRequestDto.Builder
		{
			// Text and Limit are converted in the same way as on the reverse path, so a round trip
			// keeps both fields, given that the field-level overloads are inverses.
			Text = ToNative(csharpDto.Text),
			Limit = ToNative(csharpDto.Limit),
		}.Build();

		/// <summary>
		/// Converts a C# read-only list into a native `IList`. A null input gives null, and null
		/// elements stay null at their original positions.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.AutocompleteTagsRequestDto> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.AutocompleteTagsRequestDto> csharpDtos) => csharpDtos?.Select(ToNative)?.ToList<global::Com.Torbevex.Notesapi.V1.Models.AutocompleteTagsRequestDto>();
		/// <summary>
		/// Native-to-C# counterpart of the list conversion above, following the same null and
		/// ordering rules.
		/// </summary>
		public static global::System.Collections.Generic.List<global::Torbevex.NotesApi.v1.AutocompleteTagsRequestDto> ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.AutocompleteTagsRequestDto> nativeDtos) => nativeDtos?.Select(ToCSharp)?.ToList<global::Torbevex.NotesApi.v1.AutocompleteTagsRequestDto>();
		/// <summary>
		/// Chooses between error and value with `IsFailure`, so the value of a failed result is
		/// never converted.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.AutocompleteTagsRequestDto> result) => result == null ? null : result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		/// <summary>
		/// Element-wise version of the result conversion. An empty list gives an empty list, while
		/// a null list gives null.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.AutocompleteTagsRequestDto>> csharpDtos) => csharpDtos?.Select(ToNative)?.ToList<global::Com.Torbevex.Facility.ServiceResultOfT>();
		/// <summary>
		/// Copies ClientId and Schema from the native request. A null request gives null.
		/// </summary>
		public static global::Torbevex.NotesApi.v1.GetSyncServerInfoRequestDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.GetSyncServerInfoRequestDto nativeDto) => nativeDto == null ? null : new global::Torbevex.NotesApi.v1.GetSyncServerInfoRequestDto
		{
			ClientId = ToCSharp(nativeDto.ClientId),
			Schema = ToCSharp(nativeDto.Schema),
		};

		/// <summary>
		/// Builds the native request through its builder from the converted ClientId and Schema.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.GetSyncServerInfoRequestDto ToNative(global::Torbevex.NotesApi.v1.GetSyncServerInfoRequestDto csharpDto) => csharpDto == null ? null : new global::Com.Torbevex.Notesapi.V1.Models.GetSyncServerInfoRequestDto.Builder
		{
			ClientId = ToNative(csharpDto.ClientId),
			Schema = ToNative(csharpDto.Schema),
		}.Build();

		/// <summary>
		/// List conversion to native that keeps element order and null entries.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.GetSyncServerInfoRequestDto> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.GetSyncServerInfoRequestDto> csharpDtos) => csharpDtos?.Select(ToNative)?.ToList<global::Com.Torbevex.Notesapi.V1.Models.GetSyncServerInfoRequestDto>();
		public static global::System.Collections.Generic.List<global::Torbevex.NotesApi.v1.GetSyncServerInfoRequestDto> ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.GetSyncServerInfoRequestDto> nativeDtos) => nativeDtos?.Select(ToCSharp)?.ToList<global::Torbevex.NotesApi.v1.GetSyncServerInfoRequestDto>();
		/// <summary>
		/// Converts the error on failure and the value otherwise. A null result gives null.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.GetSyncServerInfoRequestDto> result) => result == null ? null : result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.GetSyncServerInfoRequestDto>> csharpDtos) => csharpDtos?.Select(ToNative)?.ToList<global::Com.Torbevex.Facility.ServiceResultOfT>();
		/// <summary>
		/// Copies four fields from the native request. The Items conversion is left to the overload
		/// that matches the collection type, so the shape of that collection is decided there.
		/// </summary>
		public static global::Torbevex.NotesApi.v1.CreateSyncItemsRequestDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.CreateSyncItemsRequestDto nativeDto) => nativeDto == null ? null : new global::Torbevex.NotesApi.v1.CreateSyncItemsRequestDto
		{
			// Converts ServerId, ClientId and Schema first, then Items. Each conversion is
			// independent of the others.
			ServerId = ToCSharp(nativeDto.ServerId),
			ClientId = ToCSharp(nativeDto.ClientId),
			Schema = ToCSharp(nativeDto.Schema),
			Items = ToCSharp(nativeDto.Items),
		};

		/// <summary>
		/// Builds the native request from the four converted fields and then calls `Build()`. The
		/// builder is never exposed to callers.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.CreateSyncItemsRequestDto ToNative(global::Torbevex.NotesApi.v1.CreateSyncItemsRequestDto csharpDto) => csharpDto == null ? null : new global::Com.Torbevex.Notesapi.V1.Models.CreateSyncItemsRequestDto.Builder
		{
			// Items goes through a collection-typed `ToNative` overload; the other three fields
			// use scalar overloads.
			ServerId = ToNative(csharpDto.ServerId),
			ClientId = ToNative(csharpDto.ClientId),
			Schema = ToNative(csharpDto.Schema),
			Items = ToNative(csharpDto.Items),
		}.Build();

		/// <summary>
		/// Turns a C# list of requests into a native list. A null list gives null.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.CreateSyncItemsRequestDto> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.CreateSyncItemsRequestDto> csharpDtos) => csharpDtos?.Select(ToNative)?.ToList<global::Com.Torbevex.Notesapi.V1.Models.CreateSyncItemsRequestDto>();
		public static global::System.Collections.Generic.List<global::Torbevex.NotesApi.v1.CreateSyncItemsRequestDto> ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.CreateSyncItemsRequestDto> nativeDtos) => nativeDtos?.Select(ToCSharp)?.ToList<global::Torbevex.NotesApi.v1.CreateSyncItemsRequestDto>();
		/// <summary>
		/// Failure results carry only the converted error into the native wrapper. Success results
		/// carry only the converted value.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.CreateSyncItemsRequestDto> result) => result == null ? null : result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.CreateSyncItemsRequestDto>> csharpDtos) => csharpDtos?.Select(ToNative)?.ToList<global::Com.Torbevex.Facility.ServiceResultOfT>();
		/// <summary>
		/// Same pattern as the create request, except that ItemIds is copied in place of Items.
		/// </summary>
		public static global::Torbevex.NotesApi.v1.GetSyncItemsRequestDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.GetSyncItemsRequestDto nativeDto) => nativeDto == null ? null : new global::Torbevex.NotesApi.v1.GetSyncItemsRequestDto
		{
			// ItemIds is handed to the overload for its collection type. The C# property's type
			// decides which overload the compiler picks.
			ServerId = ToCSharp(nativeDto.ServerId),
			ClientId = ToCSharp(nativeDto.ClientId),
			Schema = ToCSharp(nativeDto.Schema),
			ItemIds = ToCSharp(nativeDto.ItemIds),
		};

		/// <summary>
		/// Builds the native request from ServerId, ClientId, Schema and ItemIds.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.GetSyncItemsRequestDto ToNative(global::Torbevex.NotesApi.v1.GetSyncItemsRequestDto csharpDto) => csharpDto == null ? null : new global::Com.Torbevex.Notesapi.V1.Models.GetSyncItemsRequestDto.Builder
		{
			// The four builder properties are set in the initializer before `Build()` is called on
			// the result.
			ServerId = ToNative(csharpDto.ServerId),
			ClientId = ToNative(csharpDto.ClientId),
			Schema = ToNative(csharpDto.Schema),
			ItemIds = ToNative(csharpDto.ItemIds),
		}.Build();

		/// <summary>
		/// Element-wise conversion to native, in order. A null element gives a null entry.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.GetSyncItemsRequestDto> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.GetSyncItemsRequestDto> csharpDtos) => csharpDtos?.Select(ToNative)?.ToList<global::Com.Torbevex.Notesapi.V1.Models.GetSyncItemsRequestDto>();
		public static global::System.Collections.Generic.List<global::Torbevex.NotesApi.v1.GetSyncItemsRequestDto> ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.GetSyncItemsRequestDto> nativeDtos) => nativeDtos?.Select(ToCSharp)?.ToList<global::Torbevex.NotesApi.v1.GetSyncItemsRequestDto>();
		/// <summary>
		/// Converts the error when `IsFailure` is set and the value otherwise. A null input gives
		/// null.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.GetSyncItemsRequestDto> result) => result == null ? null : result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.GetSyncItemsRequestDto>> csharpDtos) => csharpDtos?.Select(ToNative)?.ToList<global::Com.Torbevex.Facility.ServiceResultOfT>();
		/// <summary>
		/// Copies the same four fields as the create request (ServerId, ClientId, Schema and Items)
		/// into the C# request.
		/// </summary>
		public static global::Torbevex.NotesApi.v1.SyncUpRequestDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.SyncUpRequestDto nativeDto) => nativeDto == null ? null : new global::Torbevex.NotesApi.v1.SyncUpRequestDto
		{
			// Each field is converted on its own, so a null Items does not stop the other fields
			// from being copied.
			ServerId = ToCSharp(nativeDto.ServerId),
			ClientId = ToCSharp(nativeDto.ClientId),
			Schema = ToCSharp(nativeDto.Schema),
			Items = ToCSharp(nativeDto.Items),
		};

		/// <summary>
		/// Builds the native request through its builder from the converted fields.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.SyncUpRequestDto ToNative(global::Torbevex.NotesApi.v1.SyncUpRequestDto csharpDto) => csharpDto == null ? null : new global::Com.Torbevex.Notesapi.V1.Models.SyncUpRequestDto.Builder
		{
			ServerId = ToNative(csharpDto.ServerId),
			ClientId = ToNative(csharpDto.ClientId),
			Schema = ToNative(csharpDto.Schema),
			Items = ToNative(csharpDto.Items),
		}.Build();

		/// <summary>
		/// A null list gives null. Otherwise element-wise conversion keeps the length and the
		/// order.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.SyncUpRequestDto> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.SyncUpRequestDto> csharpDtos) => csharpDtos?.Select(ToNative)?.ToList<global::Com.Torbevex.Notesapi.V1.Models.SyncUpRequestDto>();
		public static global::System.Collections.Generic.List<global::Torbevex.NotesApi.v1.SyncUpRequestDto> ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.SyncUpRequestDto> nativeDtos) => nativeDtos?.Select(ToCSharp)?.ToList<global::Torbevex.NotesApi.v1.SyncUpRequestDto>();
		/// <summary>
		/// The result wrapper holds either the converted error or the converted value, chosen by
		/// `IsFailure`.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncUpRequestDto> result) => result == null ? null : result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncUpRequestDto>> csharpDtos) => csharpDtos?.Select(ToNative)?.ToList<global::Com.Torbevex.Facility.ServiceResultOfT>();
		/// <summary>
		/// Copies ServerId, ClientId, Schema and Since. The Since conversion is chosen by that
		/// property's type.
		/// </summary>
		public static global::Torbevex.NotesApi.v1.SyncDownRequestDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.SyncDownRequestDto nativeDto) => nativeDto == null ? null : new global::Torbevex.NotesApi.v1.SyncDownRequestDto
		{
			// As in the other sync requests, ServerId, ClientId and Schema go through the same
			// overloads, so those shared fields convert the same way for every request.
			ServerId = ToCSharp(nativeDto.ServerId),
			ClientId = ToCSharp(nativeDto.ClientId),
			Schema = ToCSharp(nativeDto.Schema),
			Since = ToCSharp(nativeDto.Since),
		};

		/// <summary>
		/// Builds the native request and sets Since together with the three shared sync fields.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.SyncDownRequestDto ToNative(global::Torbevex.NotesApi.v1.SyncDownRequestDto csharpDto) => csharpDto == null ? null : new global::Com.Torbevex.Notesapi.V1.Models.SyncDownRequestDto.Builder
		{
			// Since is converted last, but the order does not matter: builder property setters are
			// applied before `Build()` runs.
			ServerId = ToNative(csharpDto.ServerId),
			ClientId = ToNative(csharpDto.ClientId),
			Schema = ToNative(csharpDto.Schema),
			Since = ToNative(csharpDto.Since),
		}.Build();

		/// <summary>
		/// Converts a C# list of requests into a native list, keeping null entries in their
		/// positions.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.SyncDownRequestDto> ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.SyncDownRequestDto> csharpDtos) => csharpDtos?.Select(ToNative)?.ToList<global::Com.Torbevex.Notesapi.V1.Models.SyncDownRequestDto>();
		/// <summary>
		/// Native-to-C# list conversion. A null list gives null, and an empty list gives an empty
		/// `List`.
		/// </summary>
		public static global::System.Collections.Generic.List<global::Torbevex.NotesApi.v1.SyncDownRequestDto> ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.SyncDownRequestDto> nativeDtos) => nativeDtos?.Select(ToCSharp)?.ToList<global::Torbevex.NotesApi.v1.SyncDownRequestDto>();
		/// <summary>
		/// A null result gives null. A failure becomes a native wrapper holding the converted
		/// error, and a success becomes one holding the converted request.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(global::Facility.Core.ServiceResult<global::Torbevex.NotesApi.v1.SyncDownRequestDto> result) => result == null ? null : result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
	}
}
