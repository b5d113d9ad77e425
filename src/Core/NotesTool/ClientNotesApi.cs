/*
 * Wraps another INotesApi so that every call reaches it, and after each successful create or edit
 * of notes or notebooks tells the platform's change handler about each item that came back. Read,
 * find, style, tag and sync calls pass straight through and report nothing. Each of the four write
 * methods awaits the inner call. Only when the whole call succeeded does it walk the per-item
 * results, raising one DataChanged, marked local, for each item that succeeded with a value. The
 * handler runs before the result returns to the caller, on whatever thread the awaited call
 * resumed on.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Facility.Core;
using Torbevex.NotesApi.v1;

namespace Torbevex.ReaderApp.Core.NotesTool
{
	/// <summary>
	/// Calls the notes service and reports each note and notebook that a call changed to the platform.
	/// </summary>
	internal sealed class ClientNotesApi : INotesApi
	{
		/// <summary>
		/// notesApi does the work of every call; changeHandler hears only about writes.
		/// </summary>
		public ClientNotesApi(INotesApi notesApi, IPlatformNotesToolChangeHandler changeHandler)
		{
			m_notesApi = notesApi;
			m_changeHandler = changeHandler;
		}

		/// <summary>
		/// Pass-throughs: these go to the wrapped service unchanged, including SyncDown, so changes
		/// that arrive by sync are not announced from here.
		/// </summary>
		public Task<ServiceResult<GetNotesResponseDto>> GetNotesAsync(GetNotesRequestDto request, CancellationToken cancellationToken = default) => m_notesApi.GetNotesAsync(request, cancellationToken);
		public Task<ServiceResult<FindNotesResponseDto>> FindNotesAsync(FindNotesRequestDto request, CancellationToken cancellationToken = default) => m_notesApi.FindNotesAsync(request, cancellationToken);
		public Task<ServiceResult<GetNotebooksResponseDto>> GetNotebooksAsync(GetNotebooksRequestDto request, CancellationToken cancellationToken = default) => m_notesApi.GetNotebooksAsync(request, cancellationToken);
		public Task<ServiceResult<FindNotebooksResponseDto>> FindNotebooksAsync(FindNotebooksRequestDto request, CancellationToken cancellationToken = default) => m_notesApi.FindNotebooksAsync(request, cancellationToken);
		public Task<ServiceResult<GetNotesMarkupResponseDto>> GetNotesMarkupAsync(GetNotesMarkupRequestDto request, CancellationToken cancellationToken = default) => m_notesApi.GetNotesMarkupAsync(request, cancellationToken);
		public Task<ServiceResult<GetNoteStyleStatusesResponseDto>> GetNoteStyleStatusesAsync(GetNoteStyleStatusesRequestDto request, CancellationToken cancellationToken = default) => m_notesApi.GetNoteStyleStatusesAsync(request, cancellationToken);
		public Task<ServiceResult<ChangeNoteStylesResponseDto>> ChangeNoteStylesAsync(ChangeNoteStylesRequestDto request, CancellationToken cancellationToken = default) => m_notesApi.ChangeNoteStylesAsync(request, cancellationToken);
		public Task<ServiceResult<AutocompleteTagsResponseDto>> AutocompleteTagsAsync(AutocompleteTagsRequestDto request, CancellationToken cancellationToken = default) => m_notesApi.AutocompleteTagsAsync(request, cancellationToken);
		public Task<ServiceResult<GetSyncServerInfoResponseDto>> GetSyncServerInfoAsync(GetSyncServerInfoRequestDto request, CancellationToken cancellationToken = default) => m_notesApi.GetSyncServerInfoAsync(request, cancellationToken);
		public Task<ServiceResult<CreateSyncItemsResponseDto>> CreateSyncItemsAsync(CreateSyncItemsRequestDto request, CancellationToken cancellationToken = default) => m_notesApi.CreateSyncItemsAsync(request, cancellationToken);
		public Task<ServiceResult<GetSyncItemsResponseDto>> GetSyncItemsAsync(GetSyncItemsRequestDto request, CancellationToken cancellationToken = default) => m_notesApi.GetSyncItemsAsync(request, cancellationToken);
		public Task<ServiceResult<SyncUpResponseDto>> SyncUpAsync(SyncUpRequestDto request, CancellationToken cancellationToken = default) => m_notesApi.SyncUpAsync(request, cancellationToken);
		public Task<ServiceResult<SyncDownResponseDto>> SyncDownAsync(SyncDownRequestDto request, CancellationToken cancellationToken = default) => m_notesApi.SyncDownAsync(request, cancellationToken);

		/// <summary>
		/// A failed call returns with no event. A successful one may still hold per-item failures,
		/// which NotesChanged skips. The reported fields are the request's NoteFields.
		/// </summary>
		public async Task<ServiceResult<CreateNotesResponseDto>> CreateNotesAsync(CreateNotesRequestDto request, CancellationToken cancellationToken = default)
		{
			var result = await m_notesApi.CreateNotesAsync(request, cancellationToken).ConfigureAwait(false);
			if (result.IsSuccess)
				NotesChanged(result.Value.Results, request.NoteFields);
			return result;
		}

		/// <summary>
		/// When the request has an Operation, the reported fields are the ones it sets; otherwise
		/// they are NoteFields. For example, an Operation whose FieldsToSet is [Title] gives events
		/// naming only Title.
		/// </summary>
		public async Task<ServiceResult<EditNotesResponseDto>> EditNotesAsync(EditNotesRequestDto request, CancellationToken cancellationToken = default)
		{
			var result = await m_notesApi.EditNotesAsync(request, cancellationToken).ConfigureAwait(false);
			if (result.IsSuccess)
				NotesChanged(result.Value.Results, request.Operation?.FieldsToSet ?? request.NoteFields);
			return result;
		}

		/// <summary>
		/// Same pattern as CreateNotesAsync, but each event names a notebook and carries no note id
		/// or note fields.
		/// </summary>
		public async Task<ServiceResult<CreateNotebooksResponseDto>> CreateNotebooksAsync(CreateNotebooksRequestDto request, CancellationToken cancellationToken = default)
		{
			var result = await m_notesApi.CreateNotebooksAsync(request, cancellationToken).ConfigureAwait(false);
			if (result.IsSuccess)
				NotebooksChanged(result.Value.Results, request.NotebookFields);
			return result;
		}

		public async Task<ServiceResult<EditNotebooksResponseDto>> EditNotebooksAsync(EditNotebooksRequestDto request, CancellationToken cancellationToken = default)
		{
			var result = await m_notesApi.EditNotebooksAsync(request, cancellationToken).ConfigureAwait(false);
			if (result.IsSuccess)
				NotebooksChanged(result.Value.Results, request.Operation?.FieldsToSet ?? request.NotebookFields);
			return result;
		}

		/// <summary>
		/// A null results list counts as empty. Each event carries the note id, the given fields
		/// and the notebook id from the note's placement, which is null when there is no placement.
		/// </summary>
		private void NotesChanged(IReadOnlyList<ServiceResult<NoteDto>> results, IReadOnlyList<NoteField> noteFields)
		{
			foreach (var result in results ?? new ServiceResult<NoteDto>[0])
			{
				if (result.IsSuccess && result.Value != null)
					m_changeHandler.DataChanged(new NotesToolDataChangeEventArgs(result.Value.Id, noteFields, result.Value.Placement?.NotebookId, null, true));
			}
		}

		/// <summary>
		/// These events leave note id and note fields null and fill the notebook slots.
		/// </summary>
		private void NotebooksChanged(IReadOnlyList<ServiceResult<NotebookDto>> results, IReadOnlyList<NotebookField> notebookFields)
		{
			foreach (var result in results ?? new ServiceResult<NotebookDto>[0])
			{
				if (result.IsSuccess && result.Value != null)
					m_changeHandler.DataChanged(new NotesToolDataChangeEventArgs(null, null, result.Value.Id, notebookFields, true));
			}
		}

		readonly INotesApi m_notesApi;
		readonly IPlatformNotesToolChangeHandler m_changeHandler;
	}
}
