// Working replacement for the Torbevex.NotesApi.v1 DTOs (outside code that can't be had): plain data, fields as NotesApiInterop converts them.
using System.Collections.Generic;
using Facility.Core;

namespace Torbevex.NotesApi.v1
{
	public sealed class NoteDto
	{
		public string Id { get; set; }
		public int? Revision { get; set; }
		public string Created { get; set; }
		public string Modified { get; set; }
		public string CreatedBy { get; set; }
		public string ModifiedBy { get; set; }
		public bool? IsTrashed { get; set; }
		public bool? IsDeleted { get; set; }
		public NoteKind? NoteKind { get; set; }
		public NoteContentDto Content { get; set; }
		public NoteStyleDto Style { get; set; }
		public IReadOnlyList<NoteAnchorDto> Anchors { get; set; }
		public IReadOnlyList<NoteTagDto> Tags { get; set; }
		public NotePlacementDto Placement { get; set; }
		public IReadOnlyList<NoteLabelDto> Labels { get; set; }
		public string ImportId { get; set; }
		public NoteClippingDto Clipping { get; set; }
		public Role? Role { get; set; }
		public int? AnchorIndex { get; set; }
	}

	public sealed class NotebookDto
	{
		public string Id { get; set; }
		public int? Revision { get; set; }
		public string Created { get; set; }
		public string Modified { get; set; }
		public string CreatedBy { get; set; }
		public string ModifiedBy { get; set; }
		public bool? IsTrashed { get; set; }
		public bool? IsDeleted { get; set; }
		public string Title { get; set; }
		public string ImportId { get; set; }
		public int? NoteCount { get; set; }
		public string DocumentId { get; set; }
		public Role? Role { get; set; }
	}

	public sealed class NoteContentDto { public string RichText { get; set; } }
	public sealed class NoteStyleDto { public NoteIndicator? Indicator { get; set; } public NoteColor? Color { get; set; } public NoteHighlight? Highlight { get; set; } public string MarkupStyle { get; set; } }
	public sealed class NoteAnchorsDto { public IReadOnlyList<NoteAnchorDto> Items { get; set; } }
	public sealed class NoteAnchorDto
	{
		public NoteAnchorReferenceDto Reference { get; set; }
		public NoteAnchorHeadwordDto Headword { get; set; }
		public NoteAnchorTextRangeDto TextRange { get; set; }
		public NoteAnchorWikipediaDto Wikipedia { get; set; }
		public NoteAnchorWorkflowDto Workflow { get; set; }
		public NoteAnchorGuideDto Guide { get; set; }
		public string Extra { get; set; }
	}
	public sealed class NoteAnchorReferenceDto { public string Raw { get; set; } }
	public sealed class NoteAnchorHeadwordDto { public string Text { get; set; } public string Language { get; set; } }
	public sealed class NoteAnchorTextRangeDto
	{
		public string ResourceId { get; set; }
		public string Version { get; set; }
		public int? Offset { get; set; }
		public int? Length { get; set; }
		public string Saved { get; set; }
		public NoteAnchorTextRangeLookupDto Lookup { get; set; }
		public string InputId { get; set; }
	}
	public sealed class NoteAnchorTextRangeLookupDto { public string Version { get; set; } public int? Offset { get; set; } public int? Length { get; set; } public string Reference { get; set; } }
	public sealed class NoteAnchorWikipediaDto { public string Id { get; set; } public string Version { get; set; } public int? Offset { get; set; } public int? Length { get; set; } }
	public sealed class NoteAnchorWorkflowDto { public string TemplateId { get; set; } public string WorkflowKey { get; set; } public string ResponseId { get; set; } }
	public sealed class NoteAnchorGuideDto { public string Section { get; set; } public string Info { get; set; } }
	public sealed class NoteAnchorSettingsDto { public NoteAnchorTextRangeSettingsDto TextRange { get; set; } }
	public sealed class NoteAnchorTextRangeSettingsDto { public IReadOnlyList<string> TargetFields { get; set; } public string ReferenceField { get; set; } }
	public sealed class NoteTagsDto { public IReadOnlyList<NoteTagDto> Items { get; set; } }
	public sealed class NoteTagDto { public NoteTagPlainDto Plain { get; set; } public string Extra { get; set; } }
	public sealed class NoteTagPlainDto { public string Text { get; set; } }
	public sealed class NotePlacementDto { public string NotebookId { get; set; } public int? Rank { get; set; } public int? Indent { get; set; } }
	public sealed class NoteLabelsDto { public IReadOnlyList<NoteLabelDto> Items { get; set; } }
	public sealed class NoteLabelDto { public string Name { get; set; } public IReadOnlyList<NoteLabelAttributeDto> Attributes { get; set; } }
	public sealed class NoteLabelAttributeDto
	{
		public string Name { get; set; }
		public string Type { get; set; }
		public bool? IsRequired { get; set; }
		public IReadOnlyList<string> Values { get; set; }
		public IReadOnlyList<string> ValidValues { get; set; }
	}
	public sealed class NoteClippingDto { public string TitleRichText { get; set; } public string ExcerptRichText { get; set; } }
	public sealed class NoteStyleStatusDto { public NoteStyleDto Style { get; set; } public int? NoteCount { get; set; } }
	public sealed class NoteStyleChangeDto { public NoteStyleDto Old { get; set; } public NoteStyleDto New { get; set; } }
	public sealed class NoteHeadingDto
	{
		public string ExternalId { get; set; }
		public string Created { get; set; }
		public string CreatedBy { get; set; }
		public string ImportId { get; set; }
		public string Modified { get; set; }
		public bool? IsTrashed { get; set; }
		public NoteKind? NoteKind { get; set; }
		public Role? Role { get; set; }
	}
	public sealed class NotebookHeadingDto
	{
		public string ExternalId { get; set; }
		public string Created { get; set; }
		public string CreatedBy { get; set; }
		public string ImportId { get; set; }
		public string Modified { get; set; }
		public bool? IsTrashed { get; set; }
		public string Title { get; set; }
		public Role? Role { get; set; }
	}
	public sealed class NoteOperationDto
	{
		public NoteDto Note { get; set; }
		public IReadOnlyList<NoteField> FieldsToSet { get; set; }
		public IReadOnlyList<NoteAnchorDto> AnchorsToAdd { get; set; }
		public IReadOnlyList<NoteAnchorDto> AnchorsToRemove { get; set; }
		public IReadOnlyList<NoteTagDto> TagsToAdd { get; set; }
		public IReadOnlyList<NoteTagDto> TagsToRemove { get; set; }
		public NoteStyleDto StyleToApply { get; set; }
		public NoteMoveOperationDto Move { get; set; }
	}
	public sealed class NoteMoveOperationDto
	{
		public string NotebookId { get; set; }
		public bool? ToStart { get; set; }
		public bool? ToEnd { get; set; }
		public string BeforeNoteId { get; set; }
		public string AfterNoteId { get; set; }
	}
	public sealed class NotebookOperationDto { public NotebookDto Notebook { get; set; } public IReadOnlyList<NotebookField> FieldsToSet { get; set; } }
	public sealed class NotesResourceDto { public string Id { get; set; } public string Version { get; set; } }
	public sealed class NotesMarkupRangeDto { public int? Offset { get; set; } public int? Length { get; set; } }
	public sealed class NotesMarkupDto { public int? Offset { get; set; } public int? Length { get; set; } public string NoteId { get; set; } public NotesMarkupOverflow? Overflow { get; set; } }
	public sealed class FindNotesStartDto { public string NoteKey { get; set; } public string NoteId { get; set; } }
	public sealed class NoteFacetFilterDto { public NoteFacetField? Field { get; set; } public string Value { get; set; } public IReadOnlyList<string> Values { get; set; } }
	public sealed class NoteFacetRequestDto { public NoteFacetField? Field { get; set; } public int? TermLimit { get; set; } }
	public sealed class NoteFacetResponseDto { public NoteFacetField? Field { get; set; } public string Label { get; set; } public IReadOnlyList<NoteFacetTermDto> Terms { get; set; } public bool? More { get; set; } }
	public sealed class NoteFacetTermDto { public string Value { get; set; } public string Label { get; set; } public int? Count { get; set; } }

	public sealed class SyncServerInfoDto { public string ServerId { get; set; } public long? Epoch { get; set; } }
	public sealed class SyncDataDto
	{
		public bool? IsDeleted { get; set; }
		public string Modified { get; set; }
		public long? RevisionNumber { get; set; }
		public string User { get; set; }
		public long? Epoch { get; set; }
		public string Extra { get; set; }
	}
	public sealed class SyncItemDto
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
	}
	public sealed class SyncUploadDto { public string UploadId { get; set; } public IReadOnlyList<SyncUploadItemDto> Items { get; set; } }
	public sealed class SyncUploadItemDto { public string ItemId { get; set; } public SyncSuccessDto Success { get; set; } public SyncConflictDto Conflict { get; set; } public ServiceErrorDto Error { get; set; } }
	public sealed class SyncSuccessDto { public long? RevisionNumber { get; set; } public long? Epoch { get; set; } }
	public sealed class SyncConflictDto { public SyncItemDto Recommended { get; set; } }
}
