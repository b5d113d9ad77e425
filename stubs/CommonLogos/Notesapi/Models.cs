// Stand-in for the Java host's bound notes DTOs (Com.Torbevex.Notesapi.V1.Models): plain data with Builders, as the host hands them over.
using System.Collections.Generic;
using Com.Torbevex.Facility;
using Java.Lang;

namespace Com.Torbevex.Notesapi.V1.Models
{
	public class NoteDto : Object
	{
		public string Id { get; set; }
		public Integer Revision { get; set; }
		public string Created { get; set; }
		public string Modified { get; set; }
		public string CreatedBy { get; set; }
		public string ModifiedBy { get; set; }
		public Boolean IsTrashed { get; set; }
		public Boolean IsDeleted { get; set; }
		public NoteKind NoteKind { get; set; }
		public NoteContentDto Content { get; set; }
		public NoteStyleDto Style { get; set; }
		public IList<NoteAnchorDto> Anchors { get; set; }
		public IList<NoteTagDto> Tags { get; set; }
		public NotePlacementDto Placement { get; set; }
		public IList<NoteLabelDto> Labels { get; set; }
		public string ImportId { get; set; }
		public NoteClippingDto Clipping { get; set; }
		public Role Role { get; set; }
		public Integer AnchorIndex { get; set; }
		public sealed class Builder : NoteDto { public NoteDto Build() => this; }
	}
	public class NotebookDto : Object
	{
		public string Id { get; set; }
		public Integer Revision { get; set; }
		public string Created { get; set; }
		public string Modified { get; set; }
		public string CreatedBy { get; set; }
		public string ModifiedBy { get; set; }
		public Boolean IsTrashed { get; set; }
		public Boolean IsDeleted { get; set; }
		public string Title { get; set; }
		public string ImportId { get; set; }
		public Integer NoteCount { get; set; }
		public string DocumentId { get; set; }
		public Role Role { get; set; }
		public sealed class Builder : NotebookDto { public NotebookDto Build() => this; }
	}
	public class NoteContentDto : Object { public string RichText { get; set; } public sealed class Builder : NoteContentDto { public NoteContentDto Build() => this; } }
	public class NoteStyleDto : Object { public NoteIndicator Indicator { get; set; } public NoteColor Color { get; set; } public NoteHighlight Highlight { get; set; } public string MarkupStyle { get; set; } public sealed class Builder : NoteStyleDto { public NoteStyleDto Build() => this; } }
	public class NoteAnchorsDto : Object { public IList<NoteAnchorDto> Items { get; set; } public sealed class Builder : NoteAnchorsDto { public NoteAnchorsDto Build() => this; } }
	public class NoteAnchorDto : Object
	{
		public NoteAnchorReferenceDto Reference { get; set; }
		public NoteAnchorHeadwordDto Headword { get; set; }
		public NoteAnchorTextRangeDto TextRange { get; set; }
		public NoteAnchorWikipediaDto Wikipedia { get; set; }
		public NoteAnchorWorkflowDto Workflow { get; set; }
		public NoteAnchorGuideDto Guide { get; set; }
		public string Extra { get; set; }
		public sealed class Builder : NoteAnchorDto { public NoteAnchorDto Build() => this; }
	}
	public class NoteAnchorReferenceDto : Object { public string Raw { get; set; } public sealed class Builder : NoteAnchorReferenceDto { public NoteAnchorReferenceDto Build() => this; } }
	public class NoteAnchorHeadwordDto : Object { public string Text { get; set; } public string Language { get; set; } public sealed class Builder : NoteAnchorHeadwordDto { public NoteAnchorHeadwordDto Build() => this; } }
	public class NoteAnchorTextRangeDto : Object
	{
		public string ResourceId { get; set; }
		public string Version { get; set; }
		public Integer Offset { get; set; }
		public Integer Length { get; set; }
		public string Saved { get; set; }
		public NoteAnchorTextRangeLookupDto Lookup { get; set; }
		public string InputId { get; set; }
		public sealed class Builder : NoteAnchorTextRangeDto { public NoteAnchorTextRangeDto Build() => this; }
	}
	public class NoteAnchorTextRangeLookupDto : Object { public string Version { get; set; } public Integer Offset { get; set; } public Integer Length { get; set; } public string Reference { get; set; } public sealed class Builder : NoteAnchorTextRangeLookupDto { public NoteAnchorTextRangeLookupDto Build() => this; } }
	public class NoteAnchorWikipediaDto : Object { public string Id { get; set; } public string Version { get; set; } public Integer Offset { get; set; } public Integer Length { get; set; } public sealed class Builder : NoteAnchorWikipediaDto { public NoteAnchorWikipediaDto Build() => this; } }
	public class NoteAnchorWorkflowDto : Object { public string TemplateId { get; set; } public string WorkflowKey { get; set; } public string ResponseId { get; set; } public sealed class Builder : NoteAnchorWorkflowDto { public NoteAnchorWorkflowDto Build() => this; } }
	public class NoteAnchorGuideDto : Object { public string Section { get; set; } public string Info { get; set; } public sealed class Builder : NoteAnchorGuideDto { public NoteAnchorGuideDto Build() => this; } }
	public class NoteAnchorSettingsDto : Object { public NoteAnchorTextRangeSettingsDto TextRange { get; set; } public sealed class Builder : NoteAnchorSettingsDto { public NoteAnchorSettingsDto Build() => this; } }
	public class NoteAnchorTextRangeSettingsDto : Object { public IList<string> TargetFields { get; set; } public string ReferenceField { get; set; } public sealed class Builder : NoteAnchorTextRangeSettingsDto { public NoteAnchorTextRangeSettingsDto Build() => this; } }
	public class NoteTagsDto : Object { public IList<NoteTagDto> Items { get; set; } public sealed class Builder : NoteTagsDto { public NoteTagsDto Build() => this; } }
	public class NoteTagDto : Object { public NoteTagPlainDto Plain { get; set; } public string Extra { get; set; } public sealed class Builder : NoteTagDto { public NoteTagDto Build() => this; } }
	public class NoteTagPlainDto : Object { public string Text { get; set; } public sealed class Builder : NoteTagPlainDto { public NoteTagPlainDto Build() => this; } }
	public class NotePlacementDto : Object { public string NotebookId { get; set; } public Integer Rank { get; set; } public Integer Indent { get; set; } public sealed class Builder : NotePlacementDto { public NotePlacementDto Build() => this; } }
	public class NoteLabelsDto : Object { public IList<NoteLabelDto> Items { get; set; } public sealed class Builder : NoteLabelsDto { public NoteLabelsDto Build() => this; } }
	public class NoteLabelDto : Object { public string Name { get; set; } public IList<NoteLabelAttributeDto> Attributes { get; set; } public sealed class Builder : NoteLabelDto { public NoteLabelDto Build() => this; } }
	public class NoteLabelAttributeDto : Object
	{
		public string Name { get; set; }
		public string Type { get; set; }
		public Boolean IsRequired { get; set; }
		public IList<string> Values { get; set; }
		public IList<string> ValidValues { get; set; }
		public sealed class Builder : NoteLabelAttributeDto { public NoteLabelAttributeDto Build() => this; }
	}
	public class NoteClippingDto : Object { public string TitleRichText { get; set; } public string ExcerptRichText { get; set; } public sealed class Builder : NoteClippingDto { public NoteClippingDto Build() => this; } }
	public class NoteStyleStatusDto : Object { public NoteStyleDto Style { get; set; } public Integer NoteCount { get; set; } public sealed class Builder : NoteStyleStatusDto { public NoteStyleStatusDto Build() => this; } }
	public class NoteStyleChangeDto : Object { public NoteStyleDto Old { get; set; } public NoteStyleDto New { get; set; } public sealed class Builder : NoteStyleChangeDto { public NoteStyleChangeDto Build() => this; } }
	public class NoteHeadingDto : Object
	{
		public string ExternalId { get; set; }
		public string Created { get; set; }
		public string CreatedBy { get; set; }
		public string ImportId { get; set; }
		public string Modified { get; set; }
		public Boolean IsTrashed { get; set; }
		public NoteKind NoteKind { get; set; }
		public Role Role { get; set; }
		public sealed class Builder : NoteHeadingDto { public NoteHeadingDto Build() => this; }
	}
	public class NotebookHeadingDto : Object
	{
		public string ExternalId { get; set; }
		public string Created { get; set; }
		public string CreatedBy { get; set; }
		public string ImportId { get; set; }
		public string Modified { get; set; }
		public Boolean IsTrashed { get; set; }
		public string Title { get; set; }
		public Role Role { get; set; }
		public sealed class Builder : NotebookHeadingDto { public NotebookHeadingDto Build() => this; }
	}
	public class NoteOperationDto : Object
	{
		public NoteDto Note { get; set; }
		public IList<NoteField> FieldsToSet { get; set; }
		public IList<NoteAnchorDto> AnchorsToAdd { get; set; }
		public IList<NoteAnchorDto> AnchorsToRemove { get; set; }
		public IList<NoteTagDto> TagsToAdd { get; set; }
		public IList<NoteTagDto> TagsToRemove { get; set; }
		public NoteStyleDto StyleToApply { get; set; }
		public NoteMoveOperationDto Move { get; set; }
		public sealed class Builder : NoteOperationDto { public NoteOperationDto Build() => this; }
	}
	public class NoteMoveOperationDto : Object
	{
		public string NotebookId { get; set; }
		public Boolean ToStart { get; set; }
		public Boolean ToEnd { get; set; }
		public string BeforeNoteId { get; set; }
		public string AfterNoteId { get; set; }
		public sealed class Builder : NoteMoveOperationDto { public NoteMoveOperationDto Build() => this; }
	}
	public class NotebookOperationDto : Object { public NotebookDto Notebook { get; set; } public IList<NotebookField> FieldsToSet { get; set; } public sealed class Builder : NotebookOperationDto { public NotebookOperationDto Build() => this; } }
	public class NotesResourceDto : Object { public string Id { get; set; } public string Version { get; set; } public sealed class Builder : NotesResourceDto { public NotesResourceDto Build() => this; } }
	public class NotesMarkupRangeDto : Object { public Integer Offset { get; set; } public Integer Length { get; set; } public sealed class Builder : NotesMarkupRangeDto { public NotesMarkupRangeDto Build() => this; } }
	public class NotesMarkupDto : Object { public Integer Offset { get; set; } public Integer Length { get; set; } public string NoteId { get; set; } public NotesMarkupOverflow Overflow { get; set; } public sealed class Builder : NotesMarkupDto { public NotesMarkupDto Build() => this; } }
	public class FindNotesStartDto : Object { public string NoteKey { get; set; } public string NoteId { get; set; } public sealed class Builder : FindNotesStartDto { public FindNotesStartDto Build() => this; } }
	public class NoteFacetFilterDto : Object { public NoteFacetField Field { get; set; } public string Value { get; set; } public IList<string> Values { get; set; } public sealed class Builder : NoteFacetFilterDto { public NoteFacetFilterDto Build() => this; } }
	public class NoteFacetRequestDto : Object { public NoteFacetField Field { get; set; } public Integer TermLimit { get; set; } public sealed class Builder : NoteFacetRequestDto { public NoteFacetRequestDto Build() => this; } }
	public class NoteFacetResponseDto : Object { public NoteFacetField Field { get; set; } public string Label { get; set; } public IList<NoteFacetTermDto> Terms { get; set; } public Boolean More { get; set; } public sealed class Builder : NoteFacetResponseDto { public NoteFacetResponseDto Build() => this; } }
	public class NoteFacetTermDto : Object { public string Value { get; set; } public string Label { get; set; } public Integer Count { get; set; } public sealed class Builder : NoteFacetTermDto { public NoteFacetTermDto Build() => this; } }
	public class SyncServerInfoDto : Object { public string ServerId { get; set; } public Long Epoch { get; set; } public sealed class Builder : SyncServerInfoDto { public SyncServerInfoDto Build() => this; } }
	public class SyncDataDto : Object
	{
		public Boolean IsDeleted { get; set; }
		public string Modified { get; set; }
		public Long RevisionNumber { get; set; }
		public string User { get; set; }
		public Long Epoch { get; set; }
		public string Extra { get; set; }
		public sealed class Builder : SyncDataDto { public SyncDataDto Build() => this; }
	}
	public class SyncItemDto : Object
	{
		public string Id { get; set; }
		public SyncDataDto Sync { get; set; }
		public NoteHeadingDto NoteHeading { get; set; }
		public NoteContentDto NoteContent { get; set; }
		public NoteStyleDto NoteStyle { get; set; }
		public NoteAnchorsDto NoteAnchors { get; set; }
		public NoteTagsDto NoteTags { get; set; }
		public NotePlacementDto NotePlacement { get; set; }
		public NoteLabelsDto NoteLabels { get; set; }
		public NoteClippingDto NoteClipping { get; set; }
		public NotebookHeadingDto NotebookHeading { get; set; }
		public sealed class Builder : SyncItemDto { public SyncItemDto Build() => this; }
	}
	public class SyncUploadDto : Object { public string UploadId { get; set; } public IList<SyncUploadItemDto> Items { get; set; } public sealed class Builder : SyncUploadDto { public SyncUploadDto Build() => this; } }
	public class SyncUploadItemDto : Object { public string ItemId { get; set; } public SyncSuccessDto Success { get; set; } public SyncConflictDto Conflict { get; set; } public ServiceErrorDto Error { get; set; } public sealed class Builder : SyncUploadItemDto { public SyncUploadItemDto Build() => this; } }
	public class SyncSuccessDto : Object { public Long RevisionNumber { get; set; } public Long Epoch { get; set; } public sealed class Builder : SyncSuccessDto { public SyncSuccessDto Build() => this; } }
	public class SyncConflictDto : Object { public SyncItemDto Recommended { get; set; } public sealed class Builder : SyncConflictDto { public SyncConflictDto Build() => this; } }
	public class GetNotesRequestDto : Object { public IList<string> Ids { get; set; } public IList<NoteField> NoteFields { get; set; } public NoteAnchorSettingsDto AnchorSettings { get; set; } public sealed class Builder : GetNotesRequestDto { public GetNotesRequestDto Build() => this; } }
	public class GetNotesResponseDto : Object { public IList<ServiceResultOfT> Results { get; set; } public sealed class Builder : GetNotesResponseDto { public GetNotesResponseDto Build() => this; } }
	public class FindNotesRequestDto : Object
	{
		public NoteSort Sort { get; set; }
		public IList<NoteFacetFilterDto> Filters { get; set; }
		public IList<string> FilterNoteIds { get; set; }
		public string Query { get; set; }
		public Boolean IsTrashed { get; set; }
		public IList<NoteField> NoteFields { get; set; }
		public Integer NoteLimit { get; set; }
		public Integer PreviousNoteLimit { get; set; }
		public FindNotesStartDto Start { get; set; }
		public string NoteTotalField { get; set; }
		public IList<NoteFacetRequestDto> Facets { get; set; }
		public string UserLanguage { get; set; }
		public Integer TzoMinutes { get; set; }
		public string FacetFindText { get; set; }
		public NotesResourceDto Resource { get; set; }
		public NoteAnchorSettingsDto AnchorSettings { get; set; }
		public sealed class Builder : FindNotesRequestDto { public FindNotesRequestDto Build() => this; }
	}
	public class FindNotesResponseDto : Object
	{
		public IList<NoteDto> Notes { get; set; }
		public Boolean MoreNotes { get; set; }
		public IList<NoteDto> PreviousNotes { get; set; }
		public Boolean MorePreviousNotes { get; set; }
		public string FirstNoteKey { get; set; }
		public string NextNoteKey { get; set; }
		public Integer NoteTotal { get; set; }
		public IList<NoteFacetResponseDto> Facets { get; set; }
		public Boolean IsStartMissing { get; set; }
		public string UserLanguage { get; set; }
		public sealed class Builder : FindNotesResponseDto { public FindNotesResponseDto Build() => this; }
	}
	public class CreateNotesRequestDto : Object { public IList<NoteDto> Notes { get; set; } public IList<NoteOperationDto> Operations { get; set; } public IList<NoteField> NoteFields { get; set; } public NoteAnchorSettingsDto AnchorSettings { get; set; } public sealed class Builder : CreateNotesRequestDto { public CreateNotesRequestDto Build() => this; } }
	public class CreateNotesResponseDto : Object { public IList<ServiceResultOfT> Results { get; set; } public sealed class Builder : CreateNotesResponseDto { public CreateNotesResponseDto Build() => this; } }
	public class EditNotesRequestDto : Object { public IList<string> Ids { get; set; } public NoteOperationDto Operation { get; set; } public IList<NoteField> NoteFields { get; set; } public NoteAnchorSettingsDto AnchorSettings { get; set; } public sealed class Builder : EditNotesRequestDto { public EditNotesRequestDto Build() => this; } }
	public class EditNotesResponseDto : Object { public IList<ServiceResultOfT> Results { get; set; } public sealed class Builder : EditNotesResponseDto { public EditNotesResponseDto Build() => this; } }
	public class GetNotebooksRequestDto : Object { public IList<string> Ids { get; set; } public IList<string> DocumentIds { get; set; } public IList<NotebookField> NotebookFields { get; set; } public sealed class Builder : GetNotebooksRequestDto { public GetNotebooksRequestDto Build() => this; } }
	public class GetNotebooksResponseDto : Object { public IList<ServiceResultOfT> Results { get; set; } public sealed class Builder : GetNotebooksResponseDto { public GetNotebooksResponseDto Build() => this; } }
	public class FindNotebooksRequestDto : Object
	{
		public NotebookSort Sort { get; set; }
		public Boolean IsTrashed { get; set; }
		public IList<NotebookField> NotebookFields { get; set; }
		public Integer Limit { get; set; }
		public string Next { get; set; }
		public string UserLanguage { get; set; }
		public sealed class Builder : FindNotebooksRequestDto { public FindNotebooksRequestDto Build() => this; }
	}
	public class FindNotebooksResponseDto : Object { public IList<NotebookDto> Notebooks { get; set; } public Boolean More { get; set; } public string Next { get; set; } public sealed class Builder : FindNotebooksResponseDto { public FindNotebooksResponseDto Build() => this; } }
	public class CreateNotebooksRequestDto : Object { public IList<NotebookDto> Notebooks { get; set; } public IList<NotebookOperationDto> Operations { get; set; } public IList<NotebookField> NotebookFields { get; set; } public string UserLanguage { get; set; } public sealed class Builder : CreateNotebooksRequestDto { public CreateNotebooksRequestDto Build() => this; } }
	public class CreateNotebooksResponseDto : Object { public IList<ServiceResultOfT> Results { get; set; } public sealed class Builder : CreateNotebooksResponseDto { public CreateNotebooksResponseDto Build() => this; } }
	public class EditNotebooksRequestDto : Object { public IList<string> Ids { get; set; } public NotebookOperationDto Operation { get; set; } public IList<NotebookField> NotebookFields { get; set; } public string UserLanguage { get; set; } public sealed class Builder : EditNotebooksRequestDto { public EditNotebooksRequestDto Build() => this; } }
	public class EditNotebooksResponseDto : Object { public IList<ServiceResultOfT> Results { get; set; } public sealed class Builder : EditNotebooksResponseDto { public EditNotebooksResponseDto Build() => this; } }
	public class GetNotesMarkupRequestDto : Object
	{
		public NotesResourceDto Resource { get; set; }
		public IList<NotesMarkupRangeDto> Ranges { get; set; }
		public IList<NoteField> NoteFields { get; set; }
		public string Next { get; set; }
		public Integer StartOffset { get; set; }
		public Boolean Backward { get; set; }
		public Boolean ExcludeMilestones { get; set; }
		public Integer Limit { get; set; }
		public NoteAnchorSettingsDto AnchorSettings { get; set; }
		public IList<NotesMarkupSource> Sources { get; set; }
		public sealed class Builder : GetNotesMarkupRequestDto { public GetNotesMarkupRequestDto Build() => this; }
	}
	public class GetNotesMarkupResponseDto : Object { public IList<NotesMarkupDto> Markups { get; set; } public IList<NoteDto> Notes { get; set; } public Boolean More { get; set; } public string Next { get; set; } public sealed class Builder : GetNotesMarkupResponseDto { public GetNotesMarkupResponseDto Build() => this; } }
	public class GetNoteStyleStatusesRequestDto : Object { public IList<NoteStyleDto> Styles { get; set; } public sealed class Builder : GetNoteStyleStatusesRequestDto { public GetNoteStyleStatusesRequestDto Build() => this; } }
	public class GetNoteStyleStatusesResponseDto : Object { public IList<NoteStyleStatusDto> Statuses { get; set; } public sealed class Builder : GetNoteStyleStatusesResponseDto { public GetNoteStyleStatusesResponseDto Build() => this; } }
	public class ChangeNoteStylesRequestDto : Object { public IList<NoteStyleChangeDto> Changes { get; set; } public sealed class Builder : ChangeNoteStylesRequestDto { public ChangeNoteStylesRequestDto Build() => this; } }
	public class ChangeNoteStylesResponseDto : Object { public sealed class Builder : ChangeNoteStylesResponseDto { public ChangeNoteStylesResponseDto Build() => this; } }
	public class AutocompleteTagsRequestDto : Object { public string Text { get; set; } public Integer Limit { get; set; } public sealed class Builder : AutocompleteTagsRequestDto { public AutocompleteTagsRequestDto Build() => this; } }
	public class AutocompleteTagsResponseDto : Object { public IList<string> Tags { get; set; } public sealed class Builder : AutocompleteTagsResponseDto { public AutocompleteTagsResponseDto Build() => this; } }
	public class GetSyncServerInfoRequestDto : Object { public string ClientId { get; set; } public string Schema { get; set; } public sealed class Builder : GetSyncServerInfoRequestDto { public GetSyncServerInfoRequestDto Build() => this; } }
	public class GetSyncServerInfoResponseDto : Object { public string ServerId { get; set; } public SyncServerInfoDto Previous { get; set; } public sealed class Builder : GetSyncServerInfoResponseDto { public GetSyncServerInfoResponseDto Build() => this; } }
	public class CreateSyncItemsRequestDto : Object { public string ServerId { get; set; } public string ClientId { get; set; } public string Schema { get; set; } public IList<SyncItemDto> Items { get; set; } public sealed class Builder : CreateSyncItemsRequestDto { public CreateSyncItemsRequestDto Build() => this; } }
	public class CreateSyncItemsResponseDto : Object { public IList<ServiceResultOfT> Results { get; set; } public sealed class Builder : CreateSyncItemsResponseDto { public CreateSyncItemsResponseDto Build() => this; } }
	public class GetSyncItemsRequestDto : Object { public string ServerId { get; set; } public string ClientId { get; set; } public string Schema { get; set; } public IList<string> ItemIds { get; set; } public sealed class Builder : GetSyncItemsRequestDto { public GetSyncItemsRequestDto Build() => this; } }
	public class GetSyncItemsResponseDto : Object { public IList<ServiceResultOfT> Results { get; set; } public sealed class Builder : GetSyncItemsResponseDto { public GetSyncItemsResponseDto Build() => this; } }
	public class SyncUpRequestDto : Object { public string ServerId { get; set; } public string ClientId { get; set; } public string Schema { get; set; } public IList<SyncItemDto> Items { get; set; } public sealed class Builder : SyncUpRequestDto { public SyncUpRequestDto Build() => this; } }
	public class SyncUpResponseDto : Object { public string UploadId { get; set; } public sealed class Builder : SyncUpResponseDto { public SyncUpResponseDto Build() => this; } }
	public class SyncDownRequestDto : Object { public string ServerId { get; set; } public string ClientId { get; set; } public string Schema { get; set; } public string Since { get; set; } public sealed class Builder : SyncDownRequestDto { public SyncDownRequestDto Build() => this; } }
	public class SyncDownResponseDto : Object
	{
		public string Milestone { get; set; }
		public Boolean Partial { get; set; }
		public IList<SyncItemDto> Items { get; set; }
		public IList<SyncUploadDto> Uploads { get; set; }
		public IList<string> Requests { get; set; }
		public sealed class Builder : SyncDownResponseDto { public SyncDownResponseDto Build() => this; }
	}
}
