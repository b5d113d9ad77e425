/*
 * Converts notes-service data between the server-side C# model types and the native model types
 * used on the Android side. Notes, note operations, move operations and resources go both ways,
 * while response types only go toward native. Each converter returns null for null input and
 * otherwise builds the target object field by field, passing each field through the ToNative or
 * ToCSharp overload of this partial class that matches the field's static type. Native objects are
 * made by filling a Builder and calling Build, and C# objects by a plain object initializer.
 * Service results become one native type holding either the converted error or the converted
 * value, and lists are converted element by element into new lists.
 */
using System.Collections.Generic;
using System.Linq;
using NotesApiV1 = Com.Torbevex.Notesapi.V1.Models;
using NotesServerApiV1 = Torbevex.NotesApi.v1;

namespace Torbevex.ReaderApp.Android.Notesapi
{
	public static partial class NotesApiInterop
	{
		/// <summary>
		/// Maps the C# get-notes response to its native form by converting its Results field. The
		/// overload used for Results is picked from that field's static type, so changing the
		/// field's type on either side changes which converter runs.
		/// </summary>
		public static NotesApiV1.GetNotesResponseDto ToNative(NotesServerApiV1.GetNotesResponseDto csharpDto)
		{
			// Null in gives null out here and in every converter of this file, so a missing
			// response, list or nested object stays missing instead of becoming an empty object.
			if (csharpDto is null)
				return null;

			// The builder is filled in an object initializer and built in the same expression, so
			// no partly set builder leaves this method.
			return new NotesApiV1.GetNotesResponseDto.Builder
			{
				Results = ToNative(csharpDto.Results),
			}.Build();
		}

		/// <summary>
		/// Turns a typed service result into the single native result type: a failure keeps only
		/// its converted error and a success keeps only its converted value.
		/// </summary>
		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.GetNotesResponseDto> result)
		{
			if (result is null)
				return null;

			// IsFailure decides the branch, and the static type of the argument, error or
			// response, selects the ServiceResultOfT constructor. For example, a failed result
			// passes only ToNative(result.Error), and its Value is never read.
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Copies all ten fields of the find-notes response, including paging keys, the total and
		/// facets, so a native caller can page on from where the server stopped. A field added on
		/// the C# side is not carried over until it is also added here.
		/// </summary>
		public static NotesApiV1.FindNotesResponseDto ToNative(NotesServerApiV1.FindNotesResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			// Each assignment converts one field on its own. For example, a response with three
			// notes and two previous notes yields native lists of three and two entries in the
			// same order, while keys and the total go through their own overloads.
			return new NotesApiV1.FindNotesResponseDto.Builder
			{
				Notes = ToNative(csharpDto.Notes),
				MoreNotes = ToNative(csharpDto.MoreNotes),
				PreviousNotes = ToNative(csharpDto.PreviousNotes),
				MorePreviousNotes = ToNative(csharpDto.MorePreviousNotes),
				FirstNoteKey = ToNative(csharpDto.FirstNoteKey),
				NextNoteKey = ToNative(csharpDto.NextNoteKey),
				NoteTotal = ToNative(csharpDto.NoteTotal),
				Facets = ToNative(csharpDto.Facets),
				IsStartMissing = ToNative(csharpDto.IsStartMissing),
				UserLanguage = ToNative(csharpDto.UserLanguage),
			}.Build();
		}

		/// <summary>
		/// Same error-or-value flattening as the other result converters, here for the find-notes
		/// response.
		/// </summary>
		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.FindNotesResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Converts the create-notes response by mapping its Results field.
		/// </summary>
		public static NotesApiV1.CreateNotesResponseDto ToNative(NotesServerApiV1.CreateNotesResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.CreateNotesResponseDto.Builder
			{
				Results = ToNative(csharpDto.Results),
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.CreateNotesResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Converts the edit-notes response by mapping its Results field, in the same shape as the
		/// get and create responses.
		/// </summary>
		public static NotesApiV1.EditNotesResponseDto ToNative(NotesServerApiV1.EditNotesResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.EditNotesResponseDto.Builder
			{
				Results = ToNative(csharpDto.Results),
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.EditNotesResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Converts the get-notebooks response by mapping its Results field.
		/// </summary>
		public static NotesApiV1.GetNotebooksResponseDto ToNative(NotesServerApiV1.GetNotebooksResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.GetNotebooksResponseDto.Builder
			{
				Results = ToNative(csharpDto.Results),
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.GetNotebooksResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Converts the find-notebooks response, carrying the notebook list together with its More
		/// and Next paging fields so the native side can request the following page.
		/// </summary>
		public static NotesApiV1.FindNotebooksResponseDto ToNative(NotesServerApiV1.FindNotebooksResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.FindNotebooksResponseDto.Builder
			{
				Notebooks = ToNative(csharpDto.Notebooks),
				More = ToNative(csharpDto.More),
				Next = ToNative(csharpDto.Next),
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.FindNotebooksResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static NotesApiV1.CreateNotebooksResponseDto ToNative(NotesServerApiV1.CreateNotebooksResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.CreateNotebooksResponseDto.Builder
			{
				Results = ToNative(csharpDto.Results),
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.CreateNotebooksResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static NotesApiV1.EditNotebooksResponseDto ToNative(NotesServerApiV1.EditNotebooksResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.EditNotebooksResponseDto.Builder
			{
				Results = ToNative(csharpDto.Results),
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.EditNotebooksResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Converts the markup response, carrying markups, notes and the More and Next paging
		/// fields together, so the native side receives the markup and the notes in one object.
		/// </summary>
		public static NotesApiV1.GetNotesMarkupResponseDto ToNative(NotesServerApiV1.GetNotesMarkupResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.GetNotesMarkupResponseDto.Builder
			{
				Markups = ToNative(csharpDto.Markups),
				Notes = ToNative(csharpDto.Notes),
				More = ToNative(csharpDto.More),
				Next = ToNative(csharpDto.Next),
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.GetNotesMarkupResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Converts the style-status response by mapping its Statuses field.
		/// </summary>
		public static NotesApiV1.GetNoteStyleStatusesResponseDto ToNative(NotesServerApiV1.GetNoteStyleStatusesResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.GetNoteStyleStatusesResponseDto.Builder
			{
				Statuses = ToNative(csharpDto.Statuses),
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.GetNoteStyleStatusesResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// The change-styles response has no fields to copy, yet a non-null input still yields a
		/// non-null native object. This lets callers tell a received response apart from a null
		/// one.
		/// </summary>
		public static NotesApiV1.ChangeNoteStylesResponseDto ToNative(NotesServerApiV1.ChangeNoteStylesResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			// The empty initializer still creates and builds the builder, producing a native
			// object with nothing set.
			return new NotesApiV1.ChangeNoteStylesResponseDto.Builder
			{
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.ChangeNoteStylesResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static NotesApiV1.AutocompleteTagsResponseDto ToNative(NotesServerApiV1.AutocompleteTagsResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.AutocompleteTagsResponseDto.Builder
			{
				Tags = ToNative(csharpDto.Tags),
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.AutocompleteTagsResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Converts sync server information, mapping the server id and the Previous field.
		/// </summary>
		public static NotesApiV1.GetSyncServerInfoResponseDto ToNative(NotesServerApiV1.GetSyncServerInfoResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.GetSyncServerInfoResponseDto.Builder
			{
				ServerId = ToNative(csharpDto.ServerId),
				Previous = ToNative(csharpDto.Previous),
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.GetSyncServerInfoResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static NotesApiV1.CreateSyncItemsResponseDto ToNative(NotesServerApiV1.CreateSyncItemsResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.CreateSyncItemsResponseDto.Builder
			{
				Results = ToNative(csharpDto.Results),
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.CreateSyncItemsResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static NotesApiV1.GetSyncItemsResponseDto ToNative(NotesServerApiV1.GetSyncItemsResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.GetSyncItemsResponseDto.Builder
			{
				Results = ToNative(csharpDto.Results),
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.GetSyncItemsResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Converts the sync-up response, which carries only the upload id.
		/// </summary>
		public static NotesApiV1.SyncUpResponseDto ToNative(NotesServerApiV1.SyncUpResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.SyncUpResponseDto.Builder
			{
				UploadId = ToNative(csharpDto.UploadId),
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.SyncUpResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Converts the sync-down response with its milestone, partial flag, items, uploads and
		/// requests. Each list field is converted element by element by its own overload, keeping
		/// order.
		/// </summary>
		public static NotesApiV1.SyncDownResponseDto ToNative(NotesServerApiV1.SyncDownResponseDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.SyncDownResponseDto.Builder
			{
				Milestone = ToNative(csharpDto.Milestone),
				Partial = ToNative(csharpDto.Partial),
				Items = ToNative(csharpDto.Items),
				Uploads = ToNative(csharpDto.Uploads),
				Requests = ToNative(csharpDto.Requests),
			}.Build();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.SyncDownResponseDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Works in the reverse direction, building the server-side note from a native note and
		/// converting each of its nineteen fields through the ToCSharp overload for that field's
		/// type.
		/// </summary>
		public static NotesServerApiV1.NoteDto ToCSharp(NotesApiV1.NoteDto nativeDto)
		{
			if (nativeDto is null)
				return null;

			// The C# type is built with a plain object initializer, not a builder. Its field list
			// mirrors the native converter below, so a field added to one direction but not the
			// other is lost on a round trip.
			return new NotesServerApiV1.NoteDto
			{
				Id = ToCSharp(nativeDto.Id),
				Revision = ToCSharp(nativeDto.Revision),
				Created = ToCSharp(nativeDto.Created),
				Modified = ToCSharp(nativeDto.Modified),
				CreatedBy = ToCSharp(nativeDto.CreatedBy),
				ModifiedBy = ToCSharp(nativeDto.ModifiedBy),
				IsTrashed = ToCSharp(nativeDto.IsTrashed),
				IsDeleted = ToCSharp(nativeDto.IsDeleted),
				NoteKind = ToCSharp(nativeDto.NoteKind),
				Content = ToCSharp(nativeDto.Content),
				Style = ToCSharp(nativeDto.Style),
				Anchors = ToCSharp(nativeDto.Anchors),
				Tags = ToCSharp(nativeDto.Tags),
				Placement =  ToCSharp(nativeDto.Placement),
				Labels = ToCSharp(nativeDto.Labels),
				ImportId = ToCSharp(nativeDto.ImportId),
				Clipping = ToCSharp(nativeDto.Clipping),
				Role = ToCSharp(nativeDto.Role),
				AnchorIndex = ToCSharp(nativeDto.AnchorIndex),
			};
		}

		/// <summary>
		/// Native counterpart of the note conversion above, setting the same nineteen fields on a
		/// builder.
		/// </summary>
		public static NotesApiV1.NoteDto ToNative(NotesServerApiV1.NoteDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.NoteDto.Builder
			{
				Id = ToNative(csharpDto.Id),
				Revision = ToNative(csharpDto.Revision),
				Created = ToNative(csharpDto.Created),
				Modified = ToNative(csharpDto.Modified),
				CreatedBy = ToNative(csharpDto.CreatedBy),
				ModifiedBy = ToNative(csharpDto.ModifiedBy),
				IsTrashed = ToNative(csharpDto.IsTrashed),
				IsDeleted = ToNative(csharpDto.IsDeleted),
				NoteKind = ToNative(csharpDto.NoteKind),
				Content = ToNative(csharpDto.Content),
				Style = ToNative(csharpDto.Style),
				Anchors = ToNative(csharpDto.Anchors),
				Tags = ToNative(csharpDto.Tags),
				Placement = ToNative(csharpDto.Placement),
				Labels = ToNative(csharpDto.Labels),
				ImportId = ToNative(csharpDto.ImportId),
				Clipping = ToNative(csharpDto.Clipping),
				Role = ToNative(csharpDto.Role),
				AnchorIndex = ToNative(csharpDto.AnchorIndex),
			}.Build();
		}

		/// <summary>
		/// Converts a list of notes by passing each element through the single-note overload, so a
		/// null element stays null at the same index. For example, [a, null, b] becomes a
		/// three-entry list with null in the middle.
		/// </summary>
		public static System.Collections.Generic.IList<NotesApiV1.NoteDto> ToNative(IReadOnlyList<NotesServerApiV1.NoteDto> csharpDtos)
		{
			if (csharpDtos is null)
				return null;

			// The method group makes Select use the NoteDto overload, chosen from the element
			// type. ToList runs it at once, so the returned list is a new, fully converted copy,
			// not a lazy view over the input.
			return csharpDtos.Select(ToNative)?.ToList();
		}

		/// <summary>
		/// Reverse list conversion, returning a concrete List. Like the forward one, it keeps
		/// length, order and null entries.
		/// </summary>
		public static System.Collections.Generic.List<NotesServerApiV1.NoteDto> ToCSharp(System.Collections.Generic.IList<NotesApiV1.NoteDto> nativeDtos)
		{
			if (nativeDtos is null)
				return null;

			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		/// <summary>
		/// Flattens a service result holding one note into the native result type, choosing the
		/// error or the converted note by IsFailure.
		/// </summary>
		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.NoteDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Converts a list of per-note results, flattening each through the overload above. A null
		/// entry stays null, and failures and successes keep their positions, so entry i still
		/// describes the i-th item.
		/// </summary>
		public static System.Collections.Generic.IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<NotesServerApiV1.NoteDto>> csharpDtos)
		{
			if (csharpDtos is null)
				return null;

			return csharpDtos.Select(ToNative)?.ToList();
		}

		/// <summary>
		/// Builds a server-side note operation from a native one. The note, the fields to set,
		/// anchor and tag additions and removals, the style to apply and the move are each
		/// converted by their own overload.
		/// </summary>
		public static NotesServerApiV1.NoteOperationDto ToCSharp(NotesApiV1.NoteOperationDto nativeDto)
		{
			if (nativeDto is null)
				return null;

			return new NotesServerApiV1.NoteOperationDto
			{
				Note = ToCSharp(nativeDto.Note),
				FieldsToSet = ToCSharp(nativeDto.FieldsToSet),
				AnchorsToAdd = ToCSharp(nativeDto.AnchorsToAdd),
				AnchorsToRemove = ToCSharp(nativeDto.AnchorsToRemove),
				TagsToAdd = ToCSharp(nativeDto.TagsToAdd),
				TagsToRemove = ToCSharp(nativeDto.TagsToRemove),
				StyleToApply = ToCSharp(nativeDto.StyleToApply),
				Move = ToCSharp(nativeDto.Move),
			};
		}

		/// <summary>
		/// Native counterpart of the operation conversion, with the same eight fields.
		/// </summary>
		public static NotesApiV1.NoteOperationDto ToNative(NotesServerApiV1.NoteOperationDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.NoteOperationDto.Builder
			{
				Note = ToNative(csharpDto.Note),
				FieldsToSet = ToNative(csharpDto.FieldsToSet),
				AnchorsToAdd = ToNative(csharpDto.AnchorsToAdd),
				AnchorsToRemove = ToNative(csharpDto.AnchorsToRemove),
				TagsToAdd = ToNative(csharpDto.TagsToAdd),
				TagsToRemove = ToNative(csharpDto.TagsToRemove),
				StyleToApply = ToNative(csharpDto.StyleToApply),
				Move = ToNative(csharpDto.Move),
			}.Build();
		}

		/// <summary>
		/// Converts a list of operations element by element, keeping order and null entries.
		/// </summary>
		public static System.Collections.Generic.IList<NotesApiV1.NoteOperationDto> ToNative(IReadOnlyList<NotesServerApiV1.NoteOperationDto> csharpDtos)
		{
			if (csharpDtos is null)
				return null;

			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static System.Collections.Generic.List<NotesServerApiV1.NoteOperationDto> ToCSharp(System.Collections.Generic.IList<NotesApiV1.NoteOperationDto> nativeDtos)
		{
			if (nativeDtos is null)
				return null;

			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		/// <summary>
		/// Flattens a single operation result the same way as the note result converter, choosing
		/// the error or the converted operation by IsFailure.
		/// </summary>
		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.NoteOperationDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static System.Collections.Generic.IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<NotesServerApiV1.NoteOperationDto>> csharpDtos)
		{
			if (csharpDtos is null)
				return null;

			return csharpDtos.Select(ToNative)?.ToList();
		}

		/// <summary>
		/// Converts a move operation, carrying the target notebook id, the start and end flags and
		/// the before and after note ids as given. This converter does not check how many of them
		/// are set.
		/// </summary>
		public static NotesServerApiV1.NoteMoveOperationDto ToCSharp(NotesApiV1.NoteMoveOperationDto nativeDto)
		{
			if (nativeDto is null)
				return null;

			return new NotesServerApiV1.NoteMoveOperationDto
			{
				NotebookId = ToCSharp(nativeDto.NotebookId),
				ToStart = ToCSharp(nativeDto.ToStart),
				ToEnd = ToCSharp(nativeDto.ToEnd),
				BeforeNoteId = ToCSharp(nativeDto.BeforeNoteId),
				AfterNoteId = ToCSharp(nativeDto.AfterNoteId),
			};
		}

		/// <summary>
		/// Native counterpart of the move conversion, with the same five fields.
		/// </summary>
		public static NotesApiV1.NoteMoveOperationDto ToNative(NotesServerApiV1.NoteMoveOperationDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.NoteMoveOperationDto.Builder
			{
				NotebookId = ToNative(csharpDto.NotebookId),
				ToStart = ToNative(csharpDto.ToStart),
				ToEnd = ToNative(csharpDto.ToEnd),
				BeforeNoteId = ToNative(csharpDto.BeforeNoteId),
				AfterNoteId = ToNative(csharpDto.AfterNoteId),
			}.Build();
		}

		public static System.Collections.Generic.IList<NotesApiV1.NoteMoveOperationDto> ToNative(IReadOnlyList<NotesServerApiV1.NoteMoveOperationDto> csharpDtos)
		{
			if (csharpDtos is null)
				return null;

			return csharpDtos.Select(ToNative)?.ToList();
		}

		/// <summary>
		/// Reverse list conversion for move operations, keeping order and null entries.
		/// </summary>
		public static System.Collections.Generic.List<NotesServerApiV1.NoteMoveOperationDto> ToCSharp(System.Collections.Generic.IList<NotesApiV1.NoteMoveOperationDto> nativeDtos)
		{
			if (nativeDtos is null)
				return null;

			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<NotesServerApiV1.NoteMoveOperationDto> result)
		{
			if (result is null)
				return null;

			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Converts a list of per-move results by flattening each entry through the single-result
		/// overload above it.
		/// </summary>
		public static System.Collections.Generic.IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<NotesServerApiV1.NoteMoveOperationDto>> csharpDtos)
		{
			if (csharpDtos is null)
				return null;

			return csharpDtos.Select(ToNative)?.ToList();
		}

		/// <summary>
		/// Converts a notes resource by copying its id and version.
		/// </summary>
		public static NotesServerApiV1.NotesResourceDto ToCSharp(NotesApiV1.NotesResourceDto nativeDto)
		{
			if (nativeDto is null)
				return null;

			return new NotesServerApiV1.NotesResourceDto
			{
				Id = ToCSharp(nativeDto.Id),
				Version = ToCSharp(nativeDto.Version),
			};
		}

		/// <summary>
		/// Native counterpart of the resource conversion, setting id and version on a builder.
		/// </summary>
		public static NotesApiV1.NotesResourceDto ToNative(NotesServerApiV1.NotesResourceDto csharpDto)
		{
			if (csharpDto is null)
				return null;

			return new NotesApiV1.NotesResourceDto.Builder
			{
				Id = ToNative(csharpDto.Id),
				Version = ToNative(csharpDto.Version),
			}.Build();
		}
	}
}
