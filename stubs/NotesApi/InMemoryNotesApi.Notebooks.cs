// Working replacement for the notes service (outside code that can't be had): notebooks, notes markup, note styles and tags of the in-memory store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Facility.Core;
using Torbevex.NotesApi.v1;

namespace Torbevex.NotesApi
{
	public sealed partial class InMemoryNotesApi
	{
		public Task<ServiceResult<GetNotebooksResponseDto>> GetNotebooksAsync(GetNotebooksRequestDto request, CancellationToken cancellationToken = default) =>
			Ok(() => new GetNotebooksResponseDto
			{
				Results = (request.Ids ?? []).Select(id => Result(GetNotebook(id), x => ProjectNotebook(x, request.NotebookFields), id))
					.Concat((request.DocumentIds ?? []).Select(id => Result(m_items.Values.FirstOrDefault(x => x.Notebook?.DocumentId == id && x.Notebook.IsDeleted != true), x => ProjectNotebook(x, request.NotebookFields), id)))
					.ToList(),
			});

		public Task<ServiceResult<FindNotebooksResponseDto>> FindNotebooksAsync(FindNotebooksRequestDto request, CancellationToken cancellationToken = default) =>
			Ok(() =>
			{
				var notebooks = m_items.Values.Where(x => x.Notebook != null && x.Notebook.IsDeleted != true && (x.Notebook.IsTrashed ?? false) == (request.IsTrashed ?? false));
				var list = (request.Sort?.Value switch
				{
					"title" => notebooks.OrderBy(x => x.Notebook.Title, StringComparer.CurrentCultureIgnoreCase).ThenBy(x => x.Order),
					"modified" => notebooks.OrderByDescending(x => x.SyncRevision),
					_ => notebooks.OrderBy(x => x.Order),
				}).ToList();
				var start = request.Next == null ? 0 : Math.Max(list.FindIndex(x => x.Id == request.Next), 0);
				var page = list.Skip(start).Take(request.Limit ?? int.MaxValue).ToList();
				var end = start + page.Count;
				return new FindNotebooksResponseDto { Notebooks = page.Select(x => ProjectNotebook(x, request.NotebookFields)).ToList(), More = end < list.Count, Next = end < list.Count ? list[end].Id : null };
			});

		public Task<ServiceResult<CreateNotebooksResponseDto>> CreateNotebooksAsync(CreateNotebooksRequestDto request, CancellationToken cancellationToken = default) =>
			Ok(() =>
			{
				var created = (request.Notebooks ?? []).Select(x => AddNotebook(Clone(x), null))
					.Concat((request.Operations ?? []).Select(x => AddNotebook(new NotebookDto(), x))).ToList();
				return new CreateNotebooksResponseDto { Results = created.Select(x => ServiceResult.Success(ProjectNotebook(x, request.NotebookFields))).ToList() };
			});

		public Task<ServiceResult<EditNotebooksResponseDto>> EditNotebooksAsync(EditNotebooksRequestDto request, CancellationToken cancellationToken = default) =>
			Ok(() => new EditNotebooksResponseDto
			{
				Results = (request.Ids ?? []).Select(id => Result(GetNotebook(id), x =>
				{
					ApplyNotebook(x.Notebook, request.Operation);
					Touch(x);
					return ProjectNotebook(x, request.NotebookFields);
				}, id)).ToList(),
			});

		public Task<ServiceResult<GetNotesMarkupResponseDto>> GetNotesMarkupAsync(GetNotesMarkupRequestDto request, CancellationToken cancellationToken = default) =>
			Run<GetNotesMarkupResponseDto>(() =>
			{
				if (request.Resource?.Id == null)
					return ServiceResult.Failure(new ServiceErrorDto("InvalidRequest", "Resource is required."));
				var ranges = request.Ranges ?? [new NotesMarkupRangeDto()];
				var useTextRanges = request.Sources == null || request.Sources.Count == 0 || request.Sources.Contains(NotesMarkupSource.TextRange);
				var markups = new List<(NotesMarkupDto Markup, Item Note)>();
				foreach (var item in LiveNotes.Where(x => x.Note.IsTrashed != true && useTextRanges))
				{
					foreach (var anchor in item.Note.Anchors ?? [])
					{
						var textRange = anchor.TextRange;
						if (textRange?.Offset == null || textRange.ResourceId != request.Resource.Id || (request.Resource.Version != null && textRange.Version != null && textRange.Version != request.Resource.Version))
							continue;
						var (offset, end) = (textRange.Offset.Value, textRange.Offset.Value + (textRange.Length ?? 0));
						foreach (var range in ranges)
						{
							var (rangeOffset, rangeEnd) = (range.Offset ?? 0, range.Length == null ? int.MaxValue : (range.Offset ?? 0) + range.Length.Value);
							if (!(offset < rangeEnd && (end > rangeOffset || (end == offset && offset >= rangeOffset))))
								continue;
							var (before, after) = (offset < rangeOffset, end > rangeEnd);
							var markupOffset = Math.Max(offset, rangeOffset);
							var markup = new NotesMarkupDto
							{
								Offset = markupOffset,
								Length = Math.Min(end, rangeEnd) - markupOffset,
								NoteId = item.Id,
								Overflow = before && after ? NotesMarkupOverflow.Both : before ? NotesMarkupOverflow.Before : after ? NotesMarkupOverflow.After : null,
							};
							if (!markups.Any(x => Json(x.Markup) == Json(markup)))
								markups.Add((markup, item));
						}
					}
				}
				var backward = request.Backward ?? false;
				var ordered = (backward ? markups.OrderByDescending(x => x.Markup.Offset) : markups.OrderBy(x => x.Markup.Offset)).ThenBy(x => x.Note.Order)
					.Where(x => request.StartOffset == null || (backward ? x.Markup.Offset <= request.StartOffset : x.Markup.Offset >= request.StartOffset)).ToList();
				var skip = request.Next == null ? 0 : int.Parse(request.Next);
				var page = ordered.Skip(skip).Take(request.Limit ?? int.MaxValue).ToList();
				var more = skip + page.Count < ordered.Count;
				return ServiceResult.Success(new GetNotesMarkupResponseDto
				{
					Markups = page.Select(x => x.Markup).ToList(),
					Notes = page.Select(x => x.Note).Distinct().Select(x => Project(x, request.NoteFields)).ToList(),
					More = more,
					Next = more ? (skip + page.Count).ToString() : null,
				});
			});

		public Task<ServiceResult<GetNoteStyleStatusesResponseDto>> GetNoteStyleStatusesAsync(GetNoteStyleStatusesRequestDto request, CancellationToken cancellationToken = default) =>
			Ok(() =>
			{
				var styled = LiveNotes.Where(x => x.Note.IsTrashed != true && x.Note.Style != null).Select(x => x.Note.Style).ToList();
				var styles = request.Styles ?? styled.GroupBy(Json).Select(g => g.First()).ToList();
				return new GetNoteStyleStatusesResponseDto { Statuses = styles.Select(style => new NoteStyleStatusDto { Style = Clone(style), NoteCount = styled.Count(x => Json(x) == Json(style)) }).ToList() };
			});

		public Task<ServiceResult<ChangeNoteStylesResponseDto>> ChangeNoteStylesAsync(ChangeNoteStylesRequestDto request, CancellationToken cancellationToken = default) =>
			Ok(() =>
			{
				foreach (var change in request.Changes ?? [])
				{
					foreach (var item in LiveNotes.Where(x => x.Note.Style != null && Json(x.Note.Style) == Json(change.Old)).ToList())
					{
						item.Note.Style = Clone(change.New);
						Touch(item);
					}
				}
				return new ChangeNoteStylesResponseDto();
			});

		public Task<ServiceResult<AutocompleteTagsResponseDto>> AutocompleteTagsAsync(AutocompleteTagsRequestDto request, CancellationToken cancellationToken = default) =>
			Ok(() => new AutocompleteTagsResponseDto
			{
				Tags = LiveNotes.Where(x => x.Note.IsTrashed != true).SelectMany(x => (x.Note.Tags ?? []).Select(t => t.Plain?.Text))
					.Where(x => x != null && x.StartsWith(request.Text ?? "", StringComparison.CurrentCultureIgnoreCase))
					.GroupBy(x => x, StringComparer.CurrentCultureIgnoreCase)
					.OrderByDescending(g => g.Count()).ThenBy(g => g.Key, StringComparer.CurrentCultureIgnoreCase)
					.Select(g => g.Key).Take(request.Limit ?? int.MaxValue).ToList(),
			});

		private Item AddNotebook(NotebookDto notebook, NotebookOperationDto operation)
		{
			var item = new Item { Id = NewId(), Order = ++m_order, Notebook = notebook };
			m_items.Add(item.Id, item);
			notebook.Id = item.Id;
			notebook.Revision = 0;
			notebook.Created = Now();
			notebook.CreatedBy = m_userId;
			notebook.IsTrashed ??= false;
			notebook.IsDeleted = false;
			notebook.NoteCount = null;
			if (operation != null)
				ApplyNotebook(notebook, operation);
			Touch(item);
			return item;
		}

		private static void ApplyNotebook(NotebookDto notebook, NotebookOperationDto operation)
		{
			var from = operation.Notebook ?? new NotebookDto();
			foreach (var field in operation.FieldsToSet ?? [])
			{
				if (field == NotebookField.Title)
					notebook.Title = from.Title;
				else if (field == NotebookField.IsTrashed)
					notebook.IsTrashed = from.IsTrashed ?? false;
				else if (field == NotebookField.DocumentId)
					notebook.DocumentId = from.DocumentId;
			}
		}

		private NotebookDto ProjectNotebook(Item item, IReadOnlyList<NotebookField> fields)
		{
			var notebook = Clone(item.Notebook);
			notebook.NoteCount = LiveNotes.Count(x => x.Note.IsTrashed != true && x.Note.Placement?.NotebookId == item.Id);
			if (fields is { Count: > 0 })
			{
				if (!fields.Contains(NotebookField.Title)) notebook.Title = null;
				if (!fields.Contains(NotebookField.NoteCount)) notebook.NoteCount = null;
				if (!fields.Contains(NotebookField.DocumentId)) notebook.DocumentId = null;
			}
			return notebook;
		}
	}
}
