#pragma warning disable CS8602 // Warns about dereferencing inside the builder helpers.
#pragma warning disable CS8603 // Warns about returning nulls which we do deliberately as part of null-checks.

using System;
using System.Collections.Generic;
using System.Linq;
using Facility.Core;
using Torbevex.NotesApi.v1;
using Java.Lang;
using DateTimeOffset = System.DateTimeOffset;
using NoteFacetFilterDto = Torbevex.NotesApi.v1.NoteFacetFilterDto;
using NoteFacetRequestDto = Torbevex.NotesApi.v1.NoteFacetRequestDto;
using ServiceResult = Facility.Core.ServiceResult;

namespace Torbevex.ReaderApp.Android.Notesapi
{
	/// <summary>
	/// A convenience class for converting from C# and Android-specific types.
	/// </summary>
	public static partial class NotesApiInterop
	{
		#region NotebookDto

		/// <summary>
		/// Converts a C# notebook list to a native list by sending every element through the
		/// single-notebook ToNative overload. Count and order are kept, so three notebooks in give
		/// three native notebooks out, and an empty list gives an empty list.
		/// </summary>
		public static IList<global::Com.Torbevex.Notesapi.V1.Models.NotebookDto?>? ToNative(IReadOnlyList<Torbevex.NotesApi.v1.NotebookDto>? csharpDtos)
		{
			// A missing list stays missing (null) and does not become an empty list, so callers
			// can still tell "not supplied" from "supplied but empty".
			if (csharpDtos == null)
				return null;

			// The method group is resolved by the element type NotebookDto, so the single-notebook
			// overload runs. ToList converts every element right away, so later changes to the
			// source list do not show in the result.
			return csharpDtos.Select(ToNative).ToList();
		}

		/// <summary>
		/// Does the reverse of the list ToNative above: each native notebook goes through the
		/// single-notebook ToCSharp overload, and order and count are kept.
		/// </summary>
		public static List<Torbevex.NotesApi.v1.NotebookDto>? ToCSharp(IList<global::Com.Torbevex.Notesapi.V1.Models.NotebookDto?>? nativeDtos)
		{
			if (nativeDtos == null)
				return null;

			return nativeDtos.Select(ToCSharp).ToList();
		}

		/// <summary>
		/// Carries a Facility ServiceResult across to the native side. A failed result becomes a
		/// ServiceResultOfT built from the converted error, and a successful one becomes a
		/// ServiceResultOfT built from the converted notebook.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<Torbevex.NotesApi.v1.NotebookDto> result)
		{
			if (result == null)
				return null;

			// IsFailure is checked first, so Value is read only on success and Error only on
			// failure. The native result never carries both.
			return result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Converts every result on its own, so a list holding a success, a failure and another
		/// success gives three native results with the failure still in the middle.
		/// </summary>
		public static IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<Torbevex.NotesApi.v1.NotebookDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;

			return csharpDtos.Select(ToNative).ToList();
		}
		
		#endregion NotebookDto

		#region NotebookOperationDto

		/// <summary>
		/// Builds a C# notebook operation from its native form. The notebook and the set of fields
		/// to set each go through the overload chosen by that property's type.
		/// </summary>
		public static Torbevex.NotesApi.v1.NotebookOperationDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.NotebookOperationDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new Torbevex.NotesApi.v1.NotebookOperationDto
			{
				Notebook = ToCSharp(nativeDto.Notebook),
				FieldsToSet = ToCSharp(nativeDto.FieldsToSet),
			};
		}

		/// <summary>
		/// Native counterpart of the converter above, mapping the same two properties in the other
		/// direction so that a round trip keeps both.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.NotebookOperationDto ToNative(Torbevex.NotesApi.v1.NotebookOperationDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			// The native type is made through its Builder. The initializer fills the builder's
			// properties, and Build() then produces the object that is returned.
			return new global::Com.Torbevex.Notesapi.V1.Models.NotebookOperationDto.Builder
			{
				Notebook = ToNative(csharpDto.Notebook),
				FieldsToSet = ToNative(csharpDto.FieldsToSet),
			}.Build();
		}

		/// <summary>
		/// List form of the native notebook-operation conversion. A null list gives null, and every
		/// element is converted in order.
		/// </summary>
		public static IList<global::Com.Torbevex.Notesapi.V1.Models.NotebookOperationDto>? ToNative(IReadOnlyList<Torbevex.NotesApi.v1.NotebookOperationDto>? csharpDtos)
		{
			if (csharpDtos == null)
				return null;

			return csharpDtos.Select(ToNative).ToList();
		}

		public static List<Torbevex.NotesApi.v1.NotebookOperationDto>? ToCSharp(IList<global::Com.Torbevex.Notesapi.V1.Models.NotebookOperationDto?>? nativeDtos)
		{
			if (nativeDtos == null)
				return null;

			return nativeDtos.Select(ToCSharp).ToList();
		}

		/// <summary>
		/// Same success-or-error wrapping as the notebook ServiceResult converter, applied to
		/// notebook operations.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<Torbevex.NotesApi.v1.NotebookOperationDto> result)
		{
			if (result == null)
				return null;

			return result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<Torbevex.NotesApi.v1.NotebookOperationDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;

			return csharpDtos.Select(ToNative).ToList();
		}
		
		#endregion NotebookOperationDto
		
		#region GetNotesRequestDto

		/// <summary>
		/// Rebuilds a C# get-notes request from its native form. The ids, the requested note fields
		/// and the anchor settings are each converted by the overload chosen by their type.
		/// </summary>
		public static Torbevex.NotesApi.v1.GetNotesRequestDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.GetNotesRequestDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new Torbevex.NotesApi.v1.GetNotesRequestDto
			{
				Ids = ToCSharp(nativeDto.Ids),
				NoteFields = ToCSharp(nativeDto.NoteFields),
				AnchorSettings = ToCSharp(nativeDto.AnchorSettings),
			};
		}

		/// <summary>
		/// Mirror of the converter above. Any property added to the request has to be mapped here
		/// and in ToCSharp, or it is dropped on one side.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.GetNotesRequestDto ToNative(Torbevex.NotesApi.v1.GetNotesRequestDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new global::Com.Torbevex.Notesapi.V1.Models.GetNotesRequestDto.Builder
			{
				Ids = ToNative(csharpDto.Ids),
				NoteFields = ToNative(csharpDto.NoteFields),
				AnchorSettings = ToNative(csharpDto.AnchorSettings),
			}.Build();
		}

		public static IList<global::Com.Torbevex.Notesapi.V1.Models.GetNotesRequestDto>? ToNative(IReadOnlyList<Torbevex.NotesApi.v1.GetNotesRequestDto>? csharpDtos)
		{
			if (csharpDtos == null)
				return null;

			return csharpDtos.Select(ToNative).ToList();
		}

		public static List<Torbevex.NotesApi.v1.GetNotesRequestDto>? ToCSharp(IList<global::Com.Torbevex.Notesapi.V1.Models.GetNotesRequestDto?>? nativeDtos)
		{
			if (nativeDtos == null)
				return null;

			return nativeDtos.Select(ToCSharp).ToList();
		}

		/// <summary>
		/// Wraps a get-notes request result for the native side, passing the converted error on
		/// failure and the converted request on success.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<Torbevex.NotesApi.v1.GetNotesRequestDto> result)
		{
			if (result == null)
				return null;

			return result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<Torbevex.NotesApi.v1.GetNotesRequestDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;

			return csharpDtos.Select(ToNative).ToList();
		}
		
		#endregion GetNotesRequestDto
		
		#region FindNotesRequestDto

		/// <summary>
		/// Copies all sixteen find-request properties one by one. Scalar ones such as IsTrashed,
		/// NoteLimit and TzoMinutes also go through ToCSharp overloads, because the native and C#
		/// property types may differ. A property left out here would be silently lost when a
		/// request crosses from native code.
		/// </summary>
		public static Torbevex.NotesApi.v1.FindNotesRequestDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.FindNotesRequestDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new Torbevex.NotesApi.v1.FindNotesRequestDto
			{
				Sort = ToCSharp(nativeDto.Sort),
				Filters = ToCSharp(nativeDto.Filters),
				FilterNoteIds = ToCSharp(nativeDto.FilterNoteIds),
				Query = ToCSharp(nativeDto.Query),
				IsTrashed = ToCSharp(nativeDto.IsTrashed),
				NoteFields = ToCSharp(nativeDto.NoteFields),
				NoteLimit = ToCSharp(nativeDto.NoteLimit),
				PreviousNoteLimit = ToCSharp(nativeDto.PreviousNoteLimit),
				Start = ToCSharp(nativeDto.Start),
				NoteTotalField = ToCSharp(nativeDto.NoteTotalField),
				Facets = ToCSharp(nativeDto.Facets),
				UserLanguage = ToCSharp(nativeDto.UserLanguage),
				TzoMinutes = ToCSharp(nativeDto.TzoMinutes),
				FacetFindText = ToCSharp(nativeDto.FacetFindText),
				Resource = ToCSharp(nativeDto.Resource),
				AnchorSettings = ToCSharp(nativeDto.AnchorSettings),
			};
		}

		/// <summary>
		/// Fills the native builder with the same sixteen properties as ToCSharp, in the same
		/// order, so a find request survives a round trip. Keep the two lists in step when the DTO
		/// changes.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.FindNotesRequestDto ToNative(Torbevex.NotesApi.v1.FindNotesRequestDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new global::Com.Torbevex.Notesapi.V1.Models.FindNotesRequestDto.Builder
			{
				Sort = ToNative(csharpDto.Sort),
				Filters = ToNative(csharpDto.Filters),
				FilterNoteIds = ToNative(csharpDto.FilterNoteIds),
				Query = ToNative(csharpDto.Query),
				IsTrashed = ToNative(csharpDto.IsTrashed),
				NoteFields = ToNative(csharpDto.NoteFields),
				NoteLimit = ToNative(csharpDto.NoteLimit),
				PreviousNoteLimit = ToNative(csharpDto.PreviousNoteLimit),
				Start = ToNative(csharpDto.Start),
				NoteTotalField = ToNative(csharpDto.NoteTotalField),
				Facets = ToNative(csharpDto.Facets),
				UserLanguage = ToNative(csharpDto.UserLanguage),
				TzoMinutes = ToNative(csharpDto.TzoMinutes),
				FacetFindText = ToNative(csharpDto.FacetFindText),
				Resource = ToNative(csharpDto.Resource),
				AnchorSettings = ToNative(csharpDto.AnchorSettings),
			}.Build();
		}

		public static IList<global::Com.Torbevex.Notesapi.V1.Models.FindNotesRequestDto>? ToNative(IReadOnlyList<Torbevex.NotesApi.v1.FindNotesRequestDto>? csharpDtos)
		{
			if (csharpDtos == null)
				return null;

			return csharpDtos.Select(ToNative).ToList();
		}

		/// <summary>
		/// Converts a native list of find requests element by element. The element type is
		/// nullable, so null entries reach the single-request ToCSharp, which returns null for
		/// them.
		/// </summary>
		public static List<Torbevex.NotesApi.v1.FindNotesRequestDto>? ToCSharp(IList<global::Com.Torbevex.Notesapi.V1.Models.FindNotesRequestDto?>? nativeDtos)
		{
			if (nativeDtos == null)
				return null;

			return nativeDtos.Select(ToCSharp).ToList();
		}

		/// <summary>
		/// Success-or-error wrapping for find requests. Only one of the converted error or the
		/// converted request ends up in the native result.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<Torbevex.NotesApi.v1.FindNotesRequestDto> result)
		{
			if (result == null)
				return null;

			return result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<Torbevex.NotesApi.v1.FindNotesRequestDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;

			return csharpDtos.Select(ToNative).ToList();
		}
		
		#endregion FindNotesRequestDto
		
		#region CreateNotesRequestDto

		/// <summary>
		/// Rebuilds a C# create-notes request. The notes and operations collections are converted
		/// element by element by their list overloads, and the note fields and anchor settings are
		/// converted by their own overloads.
		/// </summary>
		public static Torbevex.NotesApi.v1.CreateNotesRequestDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.CreateNotesRequestDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new Torbevex.NotesApi.v1.CreateNotesRequestDto
			{
				Notes = ToCSharp(nativeDto.Notes),
				Operations = ToCSharp(nativeDto.Operations),
				NoteFields = ToCSharp(nativeDto.NoteFields),
				AnchorSettings = ToCSharp(nativeDto.AnchorSettings),
			};
		}

		/// <summary>
		/// Native-side mirror of the create-request conversion, setting the same four properties on
		/// the builder before Build().
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.CreateNotesRequestDto ToNative(Torbevex.NotesApi.v1.CreateNotesRequestDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new global::Com.Torbevex.Notesapi.V1.Models.CreateNotesRequestDto.Builder
			{
				Notes = ToNative(csharpDto.Notes),
				Operations = ToNative(csharpDto.Operations),
				NoteFields = ToNative(csharpDto.NoteFields),
				AnchorSettings = ToNative(csharpDto.AnchorSettings),
			}.Build();
		}

		public static IList<global::Com.Torbevex.Notesapi.V1.Models.CreateNotesRequestDto>? ToNative(IReadOnlyList<Torbevex.NotesApi.v1.CreateNotesRequestDto>? csharpDtos)
		{
			if (csharpDtos == null)
				return null;

			return csharpDtos.Select(ToNative).ToList();
		}

		public static List<Torbevex.NotesApi.v1.CreateNotesRequestDto>? ToCSharp(IList<global::Com.Torbevex.Notesapi.V1.Models.CreateNotesRequestDto?>? nativeDtos)
		{
			if (nativeDtos == null)
				return null;

			return nativeDtos.Select(ToCSharp).ToList();
		}

		/// <summary>
		/// Wraps a create-notes request result. Failure and success map to the two native
		/// ServiceResultOfT constructors, with the error or the converted request.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<Torbevex.NotesApi.v1.CreateNotesRequestDto> result)
		{
			if (result == null)
				return null;

			return result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<Torbevex.NotesApi.v1.CreateNotesRequestDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;

			return csharpDtos.Select(ToNative).ToList();
		}
		
		#endregion CreateNotesRequestDto
		
		#region EditNotesRequestDto

		/// <summary>
		/// Rebuilds a C# edit-notes request. Unlike the create request, it holds a single
		/// Operation, converted by the single-operation overload, alongside the target ids.
		/// </summary>
		public static Torbevex.NotesApi.v1.EditNotesRequestDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.EditNotesRequestDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new Torbevex.NotesApi.v1.EditNotesRequestDto
			{
				Ids = ToCSharp(nativeDto.Ids),
				Operation = ToCSharp(nativeDto.Operation),
				NoteFields = ToCSharp(nativeDto.NoteFields),
				AnchorSettings = ToCSharp(nativeDto.AnchorSettings),
			};
		}

		/// <summary>
		/// Native-side mirror of the edit-request conversion: ids, the single operation, the note
		/// fields and the anchor settings are set on the builder.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.EditNotesRequestDto ToNative(Torbevex.NotesApi.v1.EditNotesRequestDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new global::Com.Torbevex.Notesapi.V1.Models.EditNotesRequestDto.Builder
			{
				Ids = ToNative(csharpDto.Ids),
				Operation = ToNative(csharpDto.Operation),
				NoteFields = ToNative(csharpDto.NoteFields),
				AnchorSettings = ToNative(csharpDto.AnchorSettings),
			}.Build();
		}

		public static IList<global::Com.Torbevex.Notesapi.V1.Models.EditNotesRequestDto>? ToNative(IReadOnlyList<Torbevex.NotesApi.v1.EditNotesRequestDto>? csharpDtos)
		{
			if (csharpDtos == null)
				return null;

			return csharpDtos.Select(ToNative).ToList();
		}

		public static List<Torbevex.NotesApi.v1.EditNotesRequestDto>? ToCSharp(IList<global::Com.Torbevex.Notesapi.V1.Models.EditNotesRequestDto?>? nativeDtos)
		{
			if (nativeDtos == null)
				return null;

			return nativeDtos.Select(ToCSharp).ToList();
		}

		/// <summary>
		/// Success-or-error wrapping for edit requests, reading Value only when the result did not
		/// fail.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<Torbevex.NotesApi.v1.EditNotesRequestDto> result)
		{
			if (result == null)
				return null;

			return result.IsFailure ? new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new global::Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<global::Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<Torbevex.NotesApi.v1.EditNotesRequestDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;

			return csharpDtos.Select(ToNative).ToList();
		}
		
		#endregion EditNotesRequestDto
		
		#region GetNotebooksRequestDto

		/// <summary>
		/// Rebuilds a C# get-notebooks request from its native form. The notebook ids, the document
		/// ids and the requested notebook fields are each converted by their own overload.
		/// </summary>
		public static Torbevex.NotesApi.v1.GetNotebooksRequestDto ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.GetNotebooksRequestDto nativeDto)
		{
			if (nativeDto == null)
				return null;

			return new Torbevex.NotesApi.v1.GetNotebooksRequestDto
			{
				Ids = ToCSharp(nativeDto.Ids),
				DocumentIds = ToCSharp(nativeDto.DocumentIds),
				NotebookFields = ToCSharp(nativeDto.NotebookFields),
			};
		}

		/// <summary>
		/// Native-side mirror of the get-notebooks conversion, setting the same three properties on
		/// the builder before Build().
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.GetNotebooksRequestDto ToNative(Torbevex.NotesApi.v1.GetNotebooksRequestDto csharpDto)
		{
			if (csharpDto == null)
				return null;

			return new global::Com.Torbevex.Notesapi.V1.Models.GetNotebooksRequestDto.Builder
			{
				Ids = ToNative(csharpDto.Ids),
				DocumentIds = ToNative(csharpDto.DocumentIds),
				NotebookFields = ToNative(csharpDto.NotebookFields),
			}.Build();
		}

		/// <summary>
		/// Converts every C# get-notebooks request in order. A null list gives null rather than an
		/// empty list.
		/// </summary>
		public static IList<global::Com.Torbevex.Notesapi.V1.Models.GetNotebooksRequestDto>? ToNative(IReadOnlyList<Torbevex.NotesApi.v1.GetNotebooksRequestDto>? csharpDtos)
		{
			if (csharpDtos == null)
				return null;

			return csharpDtos.Select(ToNative).ToList();
		}
		
		#endregion GetNotebooksRequestDto
	}
}
