// Working replacement for Torbevex.NotesApi.v1.INotesApi (outside code that can't be had): the notes service contract.
using System.Threading;
using System.Threading.Tasks;
using Facility.Core;

namespace Torbevex.NotesApi.v1
{
	public interface INotesApi
	{
		Task<ServiceResult<GetNotesResponseDto>> GetNotesAsync(GetNotesRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<FindNotesResponseDto>> FindNotesAsync(FindNotesRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<CreateNotesResponseDto>> CreateNotesAsync(CreateNotesRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<EditNotesResponseDto>> EditNotesAsync(EditNotesRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<GetNotebooksResponseDto>> GetNotebooksAsync(GetNotebooksRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<FindNotebooksResponseDto>> FindNotebooksAsync(FindNotebooksRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<CreateNotebooksResponseDto>> CreateNotebooksAsync(CreateNotebooksRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<EditNotebooksResponseDto>> EditNotebooksAsync(EditNotebooksRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<GetNotesMarkupResponseDto>> GetNotesMarkupAsync(GetNotesMarkupRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<GetNoteStyleStatusesResponseDto>> GetNoteStyleStatusesAsync(GetNoteStyleStatusesRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<ChangeNoteStylesResponseDto>> ChangeNoteStylesAsync(ChangeNoteStylesRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<AutocompleteTagsResponseDto>> AutocompleteTagsAsync(AutocompleteTagsRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<GetSyncServerInfoResponseDto>> GetSyncServerInfoAsync(GetSyncServerInfoRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<CreateSyncItemsResponseDto>> CreateSyncItemsAsync(CreateSyncItemsRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<GetSyncItemsResponseDto>> GetSyncItemsAsync(GetSyncItemsRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<SyncUpResponseDto>> SyncUpAsync(SyncUpRequestDto request, CancellationToken cancellationToken = default);
		Task<ServiceResult<SyncDownResponseDto>> SyncDownAsync(SyncDownRequestDto request, CancellationToken cancellationToken = default);
	}
}
