/*
 * Converts notebook, notes-markup and note-style request DTOs between the Android binding models
 * and the C# NotesApi.v1 models, in both directions. Each request type gets the same group of
 * overloads: an object-initializer ToCSharp, a Builder-based ToNative, list overloads that send
 * every element through the single-object overload, and overloads that turn a C# ServiceResult
 * into a native ServiceResultOfT. Every overload returns null when handed null, so a null passes
 * through a nested request instead of throwing. C# overload resolution on each field's static type
 * picks the converter for that field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torbevex.Notesapi.V1.Models;
using Java.Lang;

namespace Torbevex.ReaderApp.Android.Notesapi
{
	using NotesApi = Torbevex.NotesApi.v1;

	/// <summary>
	/// Converts android notes api to the c# version.
	/// </summary>
	public static partial class NotesApiInterop
    {
        /// <summary>
        /// Maps a native list to a C# List, keeping order and count. Each element goes through the
        /// single-request ToCSharp overload chosen by its element type. A null list returns null,
        /// and an empty list returns an empty list.
        /// </summary>
        public static List<NotesApi.GetNotebooksRequestDto> ToCSharp(IList<GetNotebooksRequestDto> nativeDtos)
        {
            if (nativeDtos is null)
                return null;

            return nativeDtos.Select(ToCSharp)?.ToList();
        }

        /// <summary>
        /// Wraps a C# service result for the native side. IsFailure is tested first, so a failed
        /// result passes only its converted Error to ServiceResultOfT. Value is read only on
        /// success, and the request ToNative overload for this type converts it.
        /// </summary>
        public static Com.Torbevex.Facility.ServiceResultOfT ToNative(
            Facility.Core.ServiceResult<NotesApi.GetNotebooksRequestDto> result)
        {
            if (result is null)
                return null;

            return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
        }

        /// <summary>
        /// Sends each result through the single-result overload above, in order, so a null entry in
        /// the list comes back as a null entry instead of failing.
        /// </summary>
        public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(
            IReadOnlyList<Facility.Core.ServiceResult<NotesApi.GetNotebooksRequestDto>> csharpDtos)
        {
            if (csharpDtos is null)
                return null;

            return csharpDtos.Select(ToNative)?.ToList();
        }

        /// <summary>
        /// Converts all six fields, each through its own type-matched ToCSharp overload, so nested
        /// values such as Sort and NotebookFields become C# objects instead of native references. A
        /// field added to either model must also be added here and in ToNative below, or that
        /// direction drops it without error.
        /// </summary>
        public static NotesApi.FindNotebooksRequestDto ToCSharp(FindNotebooksRequestDto nativeDto)
        {
            if (nativeDto is null)
                return null;

            return new NotesApi.FindNotebooksRequestDto
            {
                Sort = ToCSharp(nativeDto.Sort),
                IsTrashed = ToCSharp(nativeDto.IsTrashed),
                NotebookFields = ToCSharp(nativeDto.NotebookFields),
                Limit = ToCSharp(nativeDto.Limit),
                Next = ToCSharp(nativeDto.Next),
                UserLanguage = ToCSharp(nativeDto.UserLanguage),
            };
        }

        /// <summary>
        /// Sets the same six fields on a FindNotebooksRequestDto.Builder, and the native object
        /// comes from Build. Keep these assignments in step with ToCSharp above so a request
        /// converted to native and back keeps every field.
        /// </summary>
        public static FindNotebooksRequestDto ToNative(NotesApi.FindNotebooksRequestDto csharpDto)
        {
            if (csharpDto is null)
                return null;

            return new FindNotebooksRequestDto.Builder
            {
                Sort = ToNative(csharpDto.Sort),
                IsTrashed = ToNative(csharpDto.IsTrashed),
                NotebookFields = ToNative(csharpDto.NotebookFields),
                Limit = ToNative(csharpDto.Limit),
                Next = ToNative(csharpDto.Next),
                UserLanguage = ToNative(csharpDto.UserLanguage),
            }.Build();
        }

        /// <summary>
        /// Returns null for a null list; otherwise every request goes through the single ToNative
        /// above, so a null element becomes a null entry in the result.
        /// </summary>
        public static IList<FindNotebooksRequestDto> ToNative(IReadOnlyList<NotesApi.FindNotebooksRequestDto> csharpDtos)
        {
            if (csharpDtos is null)
                return null;

            return csharpDtos.Select(ToNative)?.ToList();
        }

        /// <summary>
        /// Reverses the list overload above by using the single ToCSharp; element order and count
        /// are kept.
        /// </summary>
        public static List<NotesApi.FindNotebooksRequestDto> ToCSharp(IList<FindNotebooksRequestDto> nativeDtos)
        {
            if (nativeDtos is null)
                return null;

            return nativeDtos.Select(ToCSharp)?.ToList();
        }

        /// <summary>
        /// Follows the same failure-first rule as the other result overloads: a failed result
        /// carries only its converted Error, and a successful one carries only its converted Value.
        /// </summary>
        public static Com.Torbevex.Facility.ServiceResultOfT ToNative(
            Facility.Core.ServiceResult<NotesApi.FindNotebooksRequestDto> result)
        {
            if (result is null)
                return null;

            return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
        }

        /// <summary>
        /// Converts each result independently, so a list may hold a mix of failures and successes.
        /// </summary>
        public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(
            IReadOnlyList<Facility.Core.ServiceResult<NotesApi.FindNotebooksRequestDto>> csharpDtos)
        {
            if (csharpDtos is null)
                return null;

            return csharpDtos.Select(ToNative)?.ToList();
        }

        /// <summary>
        /// The Create request carries Notebooks and Operations, while the Edit request carries Ids
        /// and a single Operation. Each of the four fields here is converted by the overload that
        /// matches its type.
        /// </summary>
        public static NotesApi.CreateNotebooksRequestDto ToCSharp(CreateNotebooksRequestDto nativeDto)
        {
            if (nativeDto is null)
                return null;

            return new NotesApi.CreateNotebooksRequestDto
            {
                Notebooks = ToCSharp(nativeDto.Notebooks),
                Operations = ToCSharp(nativeDto.Operations),
                NotebookFields = ToCSharp(nativeDto.NotebookFields),
                UserLanguage = ToCSharp(nativeDto.UserLanguage),
            };
        }

        /// <summary>
        /// The Builder receives the same four fields as the ToCSharp above, so a request converted
        /// to native and back keeps all of them.
        /// </summary>
        public static CreateNotebooksRequestDto ToNative(NotesApi.CreateNotebooksRequestDto csharpDto)
        {
            if (csharpDto is null)
                return null;

            return new CreateNotebooksRequestDto.Builder
            {
                Notebooks = ToNative(csharpDto.Notebooks),
                Operations = ToNative(csharpDto.Operations),
                NotebookFields = ToNative(csharpDto.NotebookFields),
                UserLanguage = ToNative(csharpDto.UserLanguage),
            }.Build();
        }

        /// <summary>
        /// Returns null for a null list; otherwise it converts each request in order through the
        /// single ToNative.
        /// </summary>
        public static IList<CreateNotebooksRequestDto> ToNative(IReadOnlyList<NotesApi.CreateNotebooksRequestDto> csharpDtos)
        {
            if (csharpDtos is null)
                return null;

            return csharpDtos.Select(ToNative)?.ToList();
        }

        /// <summary>
        /// Returns null for a null list; otherwise it converts each native request in order through
        /// the single ToCSharp.
        /// </summary>
        public static List<NotesApi.CreateNotebooksRequestDto> ToCSharp(IList<CreateNotebooksRequestDto> nativeDtos)
        {
            if (nativeDtos is null)
                return null;

            return nativeDtos.Select(ToCSharp)?.ToList();
        }

        /// <summary>
        /// A failure converts only Error, and a success converts only Value through the Create
        /// ToNative above.
        /// </summary>
        public static Com.Torbevex.Facility.ServiceResultOfT ToNative(
            Facility.Core.ServiceResult<NotesApi.CreateNotebooksRequestDto> result)
        {
            if (result is null)
                return null;

            return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
        }

        public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(
            IReadOnlyList<Facility.Core.ServiceResult<NotesApi.CreateNotebooksRequestDto>> csharpDtos)
        {
            if (csharpDtos is null)
                return null;

            return csharpDtos.Select(ToNative)?.ToList();
        }

        /// <summary>
        /// An Edit request targets existing notebooks by Ids and applies one Operation to them.
        /// Both fields, along with NotebookFields and UserLanguage, go through their type-matched
        /// ToCSharp overloads.
        /// </summary>
        public static NotesApi.EditNotebooksRequestDto ToCSharp(EditNotebooksRequestDto nativeDto)
        {
            if (nativeDto is null)
                return null;

            return new NotesApi.EditNotebooksRequestDto
            {
                Ids = ToCSharp(nativeDto.Ids),
                Operation = ToCSharp(nativeDto.Operation),
                NotebookFields = ToCSharp(nativeDto.NotebookFields),
                UserLanguage = ToCSharp(nativeDto.UserLanguage),
            };
        }

        /// <summary>
        /// Mirrors the ToCSharp above field for field through EditNotebooksRequestDto.Builder, then
        /// Build.
        /// </summary>
        public static EditNotebooksRequestDto ToNative(NotesApi.EditNotebooksRequestDto csharpDto)
        {
            if (csharpDto is null)
                return null;

            return new EditNotebooksRequestDto.Builder
            {
                Ids = ToNative(csharpDto.Ids),
                Operation = ToNative(csharpDto.Operation),
                NotebookFields = ToNative(csharpDto.NotebookFields),
                UserLanguage = ToNative(csharpDto.UserLanguage),
            }.Build();
        }

        /// <summary>
        /// Each element goes through the single ToNative, so a null element stays null.
        /// </summary>
        public static IList<EditNotebooksRequestDto> ToNative(IReadOnlyList<NotesApi.EditNotebooksRequestDto> csharpDtos)
        {
            if (csharpDtos is null)
                return null;

            return csharpDtos.Select(ToNative)?.ToList();
        }

        public static List<NotesApi.EditNotebooksRequestDto> ToCSharp(IList<EditNotebooksRequestDto> nativeDtos)
        {
            if (nativeDtos is null)
                return null;

            return nativeDtos.Select(ToCSharp)?.ToList();
        }

        /// <summary>
        /// Applies the failure-first rule: Value is converted only when IsFailure is false.
        /// </summary>
        public static Com.Torbevex.Facility.ServiceResultOfT ToNative(
            Facility.Core.ServiceResult<NotesApi.EditNotebooksRequestDto> result)
        {
            if (result is null)
                return null;

            return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
        }

        public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(
            IReadOnlyList<Facility.Core.ServiceResult<NotesApi.EditNotebooksRequestDto>> csharpDtos)
        {
            if (csharpDtos is null)
                return null;

            return csharpDtos.Select(ToNative)?.ToList();
        }

        /// <summary>
        /// Converts all ten fields. Next, StartOffset, Backward and Limit together set where a page
        /// of markup starts, its direction and its size. This method does no defaulting or
        /// validation of its own, so each value is whatever its field overload returns.
        /// </summary>
        public static NotesApi.GetNotesMarkupRequestDto ToCSharp(GetNotesMarkupRequestDto nativeDto)
        {
            if (nativeDto is null)
                return null;

            return new NotesApi.GetNotesMarkupRequestDto
            {
                Resource = ToCSharp(nativeDto.Resource),
                Ranges = ToCSharp(nativeDto.Ranges),
                NoteFields = ToCSharp(nativeDto.NoteFields),
                Next = ToCSharp(nativeDto.Next),
                StartOffset = ToCSharp(nativeDto.StartOffset),
                Backward = ToCSharp(nativeDto.Backward),
                ExcludeMilestones = ToCSharp(nativeDto.ExcludeMilestones),
                Limit = ToCSharp(nativeDto.Limit),
                AnchorSettings = ToCSharp(nativeDto.AnchorSettings),
                Sources = ToCSharp(nativeDto.Sources),
            };
        }

        /// <summary>
        /// The builder assignments name the same ten fields in the same order as ToCSharp above.
        /// Keeping the two lists aligned makes a field dropped in one direction easy to spot.
        /// </summary>
        public static GetNotesMarkupRequestDto ToNative(NotesApi.GetNotesMarkupRequestDto csharpDto)
        {
            if (csharpDto is null)
                return null;

            return new GetNotesMarkupRequestDto.Builder
            {
                Resource = ToNative(csharpDto.Resource),
                Ranges = ToNative(csharpDto.Ranges),
                NoteFields = ToNative(csharpDto.NoteFields),
                Next = ToNative(csharpDto.Next),
                StartOffset = ToNative(csharpDto.StartOffset),
                Backward = ToNative(csharpDto.Backward),
                ExcludeMilestones = ToNative(csharpDto.ExcludeMilestones),
                Limit = ToNative(csharpDto.Limit),
                AnchorSettings = ToNative(csharpDto.AnchorSettings),
                Sources = ToNative(csharpDto.Sources),
            }.Build();
        }

        /// <summary>
        /// Returns null for a null list; otherwise it converts each markup request in order through
        /// the single ToNative.
        /// </summary>
        public static IList<GetNotesMarkupRequestDto> ToNative(IReadOnlyList<NotesApi.GetNotesMarkupRequestDto> csharpDtos)
        {
            if (csharpDtos is null)
                return null;

            return csharpDtos.Select(ToNative)?.ToList();
        }

        /// <summary>
        /// Returns null for a null list; otherwise it converts each native markup request in order
        /// through the single ToCSharp.
        /// </summary>
        public static List<NotesApi.GetNotesMarkupRequestDto> ToCSharp(IList<GetNotesMarkupRequestDto> nativeDtos)
        {
            if (nativeDtos is null)
                return null;

            return nativeDtos.Select(ToCSharp)?.ToList();
        }

        /// <summary>
        /// A failed markup result converts only its Error, and a successful one only its Value.
        /// </summary>
        public static Com.Torbevex.Facility.ServiceResultOfT ToNative(
            Facility.Core.ServiceResult<NotesApi.GetNotesMarkupRequestDto> result)
        {
            if (result is null)
                return null;

            return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
        }

        /// <summary>
        /// Converts each markup result through the overload above and keeps list positions
        /// unchanged.
        /// </summary>
        public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(
            IReadOnlyList<Facility.Core.ServiceResult<NotesApi.GetNotesMarkupRequestDto>> csharpDtos)
        {
            if (csharpDtos is null)
                return null;

            return csharpDtos.Select(ToNative)?.ToList();
        }

        /// <summary>
        /// Carries only Styles, and leaves its conversion entirely to the overload for that field's
        /// type.
        /// </summary>
        public static NotesApi.GetNoteStyleStatusesRequestDto ToCSharp(GetNoteStyleStatusesRequestDto nativeDto)
        {
            if (nativeDto is null)
                return null;

            return new NotesApi.GetNoteStyleStatusesRequestDto
            {
                Styles = ToCSharp(nativeDto.Styles),
            };
        }

        /// <summary>
        /// Sets Styles on the builder and calls Build to produce the native request.
        /// </summary>
        public static GetNoteStyleStatusesRequestDto ToNative(NotesApi.GetNoteStyleStatusesRequestDto csharpDto)
        {
            if (csharpDto is null)
                return null;

            return new GetNoteStyleStatusesRequestDto.Builder
            {
                Styles = ToNative(csharpDto.Styles),
            }.Build();
        }

        /// <summary>
        /// Returns null for a null list; otherwise it converts each request in order through the
        /// single ToNative.
        /// </summary>
        public static IList<GetNoteStyleStatusesRequestDto> ToNative(IReadOnlyList<NotesApi.GetNoteStyleStatusesRequestDto> csharpDtos)
        {
            if (csharpDtos is null)
                return null;

            return csharpDtos.Select(ToNative)?.ToList();
        }

        public static List<NotesApi.GetNoteStyleStatusesRequestDto> ToCSharp(IList<GetNoteStyleStatusesRequestDto> nativeDtos)
        {
            if (nativeDtos is null)
                return null;

            return nativeDtos.Select(ToCSharp)?.ToList();
        }

        /// <summary>
        /// Applies the failure-first rule: the style-status request in Value is converted only when
        /// IsFailure is false.
        /// </summary>
        public static Com.Torbevex.Facility.ServiceResultOfT ToNative(
            Facility.Core.ServiceResult<NotesApi.GetNoteStyleStatusesRequestDto> result)
        {
            if (result is null)
                return null;

            return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
        }

        /// <summary>
        /// Converts each style-status result independently, so null entries stay null.
        /// </summary>
        public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(
            IReadOnlyList<Facility.Core.ServiceResult<NotesApi.GetNoteStyleStatusesRequestDto>> csharpDtos)
        {
            if (csharpDtos is null)
                return null;

            return csharpDtos.Select(ToNative)?.ToList();
        }

        /// <summary>
        /// The request's single Changes field is converted by the overload that matches its type.
        /// </summary>
        public static NotesApi.ChangeNoteStylesRequestDto ToCSharp(ChangeNoteStylesRequestDto nativeDto)
        {
            if (nativeDto is null)
                return null;

            return new NotesApi.ChangeNoteStylesRequestDto
            {
                Changes = ToCSharp(nativeDto.Changes),
            };
        }

        /// <summary>
        /// Builds the native request from the converted Changes through the Builder and Build.
        /// </summary>
        public static ChangeNoteStylesRequestDto ToNative(NotesApi.ChangeNoteStylesRequestDto csharpDto)
        {
            if (csharpDto is null)
                return null;

            return new ChangeNoteStylesRequestDto.Builder
            {
                Changes = ToNative(csharpDto.Changes),
            }.Build();
        }

        /// <summary>
        /// Returns null for a null list; otherwise it converts each request in order through the
        /// single ToNative above.
        /// </summary>
        public static IList<ChangeNoteStylesRequestDto> ToNative(IReadOnlyList<NotesApi.ChangeNoteStylesRequestDto> csharpDtos)
        {
            if (csharpDtos is null)
                return null;

            return csharpDtos.Select(ToNative)?.ToList();
        }
    }
}
