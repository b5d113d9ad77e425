// Working replacement for the Torbevex.NotesApi.v1 request and response DTOs (outside code that can't be had): plain data.
using System.Collections.Generic;
using Facility.Core;

namespace Torbevex.NotesApi.v1
{
	public sealed class GetNotesRequestDto { public IReadOnlyList<string> Ids { get; set; } public IReadOnlyList<NoteField> NoteFields { get; set; } public NoteAnchorSettingsDto AnchorSettings { get; set; } }
	public sealed class GetNotesResponseDto { public IReadOnlyList<ServiceResult<NoteDto>> Results { get; set; } }
	public sealed class FindNotesRequestDto
	{
		public NoteSort? Sort { get; set; }
		public IReadOnlyList<NoteFacetFilterDto> Filters { get; set; }
		public IReadOnlyList<string> FilterNoteIds { get; set; }
		public string Query { get; set; }
		public bool? IsTrashed { get; set; }
		public IReadOnlyList<NoteField> NoteFields { get; set; }
		public int? NoteLimit { get; set; }
		public int? PreviousNoteLimit { get; set; }
		public FindNotesStartDto Start { get; set; }
		public string NoteTotalField { get; set; }
		public IReadOnlyList<NoteFacetRequestDto> Facets { get; set; }
		public string UserLanguage { get; set; }
		public int? TzoMinutes { get; set; }
		public string FacetFindText { get; set; }
		public NotesResourceDto Resource { get; set; }
		public NoteAnchorSettingsDto AnchorSettings { get; set; }
	}
	public sealed class FindNotesResponseDto
	{
		public IReadOnlyList<NoteDto> Notes { get; set; }
		public bool? MoreNotes { get; set; }
		public IReadOnlyList<NoteDto> PreviousNotes { get; set; }
		public bool? MorePreviousNotes { get; set; }
		public string FirstNoteKey { get; set; }
		public string NextNoteKey { get; set; }
		public int? NoteTotal { get; set; }
		public IReadOnlyList<NoteFacetResponseDto> Facets { get; set; }
		public bool? IsStartMissing { get; set; }
		public string UserLanguage { get; set; }
	}
	public sealed class CreateNotesRequestDto { public IReadOnlyList<NoteDto> Notes { get; set; } public IReadOnlyList<NoteOperationDto> Operations { get; set; } public IReadOnlyList<NoteField> NoteFields { get; set; } public NoteAnchorSettingsDto AnchorSettings { get; set; } }
	public sealed class CreateNotesResponseDto { public IReadOnlyList<ServiceResult<NoteDto>> Results { get; set; } }
	public sealed class EditNotesRequestDto { public IReadOnlyList<string> Ids { get; set; } public NoteOperationDto Operation { get; set; } public IReadOnlyList<NoteField> NoteFields { get; set; } public NoteAnchorSettingsDto AnchorSettings { get; set; } }
	public sealed class EditNotesResponseDto { public IReadOnlyList<ServiceResult<NoteDto>> Results { get; set; } }
	public sealed class GetNotebooksRequestDto { public IReadOnlyList<string> Ids { get; set; } public IReadOnlyList<string> DocumentIds { get; set; } public IReadOnlyList<NotebookField> NotebookFields { get; set; } }
	public sealed class GetNotebooksResponseDto { public IReadOnlyList<ServiceResult<NotebookDto>> Results { get; set; } }
	public sealed class FindNotebooksRequestDto
	{
		public NotebookSort? Sort { get; set; }
		public bool? IsTrashed { get; set; }
		public IReadOnlyList<NotebookField> NotebookFields { get; set; }
		public int? Limit { get; set; }
		public string Next { get; set; }
		public string UserLanguage { get; set; }
	}
	public sealed class FindNotebooksResponseDto { public IReadOnlyList<NotebookDto> Notebooks { get; set; } public bool? More { get; set; } public string Next { get; set; } }
	public sealed class CreateNotebooksRequestDto { public IReadOnlyList<NotebookDto> Notebooks { get; set; } public IReadOnlyList<NotebookOperationDto> Operations { get; set; } public IReadOnlyList<NotebookField> NotebookFields { get; set; } public string UserLanguage { get; set; } }
	public sealed class CreateNotebooksResponseDto { public IReadOnlyList<ServiceResult<NotebookDto>> Results { get; set; } }
	public sealed class EditNotebooksRequestDto { public IReadOnlyList<string> Ids { get; set; } public NotebookOperationDto Operation { get; set; } public IReadOnlyList<NotebookField> NotebookFields { get; set; } public string UserLanguage { get; set; } }
	public sealed class EditNotebooksResponseDto { public IReadOnlyList<ServiceResult<NotebookDto>> Results { get; set; } }
	public sealed class GetNotesMarkupRequestDto
	{
		public NotesResourceDto Resource { get; set; }
		public IReadOnlyList<NotesMarkupRangeDto> Ranges { get; set; }
		public IReadOnlyList<NoteField> NoteFields { get; set; }
		public string Next { get; set; }
		public int? StartOffset { get; set; }
		public bool? Backward { get; set; }
		public bool? ExcludeMilestones { get; set; }
		public int? Limit { get; set; }
		public NoteAnchorSettingsDto AnchorSettings { get; set; }
		public IReadOnlyList<NotesMarkupSource> Sources { get; set; }
	}
	public sealed class GetNotesMarkupResponseDto { public IReadOnlyList<NotesMarkupDto> Markups { get; set; } public IReadOnlyList<NoteDto> Notes { get; set; } public bool? More { get; set; } public string Next { get; set; } }
	public sealed class GetNoteStyleStatusesRequestDto { public IReadOnlyList<NoteStyleDto> Styles { get; set; } }
	public sealed class GetNoteStyleStatusesResponseDto { public IReadOnlyList<NoteStyleStatusDto> Statuses { get; set; } }
	public sealed class ChangeNoteStylesRequestDto { public IReadOnlyList<NoteStyleChangeDto> Changes { get; set; } }
	public sealed class ChangeNoteStylesResponseDto { }
	public sealed class AutocompleteTagsRequestDto { public string Text { get; set; } public int? Limit { get; set; } }
	public sealed class AutocompleteTagsResponseDto { public IReadOnlyList<string> Tags { get; set; } }
	public sealed class GetSyncServerInfoRequestDto { public string ClientId { get; set; } public string Schema { get; set; } }
	public sealed class GetSyncServerInfoResponseDto { public string ServerId { get; set; } public SyncServerInfoDto Previous { get; set; } }
	public sealed class CreateSyncItemsRequestDto { public string ServerId { get; set; } public string ClientId { get; set; } public string Schema { get; set; } public IReadOnlyList<SyncItemDto> Items { get; set; } }
	public sealed class CreateSyncItemsResponseDto { public IReadOnlyList<ServiceResult<SyncSuccessDto>> Results { get; set; } }
	public sealed class GetSyncItemsRequestDto { public string ServerId { get; set; } public string ClientId { get; set; } public string Schema { get; set; } public IReadOnlyList<string> ItemIds { get; set; } }
	public sealed class GetSyncItemsResponseDto { public IReadOnlyList<ServiceResult<SyncItemDto>> Results { get; set; } }
	public sealed class SyncUpRequestDto { public string ServerId { get; set; } public string ClientId { get; set; } public string Schema { get; set; } public IReadOnlyList<SyncItemDto> Items { get; set; } }
	public sealed class SyncUpResponseDto { public string UploadId { get; set; } }
	public sealed class SyncDownRequestDto { public string ServerId { get; set; } public string ClientId { get; set; } public string Schema { get; set; } public string Since { get; set; } }
	public sealed class SyncDownResponseDto
	{
		public string Milestone { get; set; }
		public bool? Partial { get; set; }
		public IReadOnlyList<SyncItemDto> Items { get; set; }
		public IReadOnlyList<SyncUploadDto> Uploads { get; set; }
		public IReadOnlyList<string> Requests { get; set; }
	}
}
