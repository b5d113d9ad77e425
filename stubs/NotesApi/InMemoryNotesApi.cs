// Working replacement for the notes service (outside code that can't be had): notes and notebooks kept in memory, found, edited and synced as the requests ask.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Facility.Core;
using Newtonsoft.Json;
using Torbevex.NotesApi.v1;

namespace Torbevex.NotesApi
{
	public sealed partial class InMemoryNotesApi : INotesApi
	{
		public InMemoryNotesApi(string userId = null) => m_userId = userId;

		public Task<ServiceResult<GetNotesResponseDto>> GetNotesAsync(GetNotesRequestDto request, CancellationToken cancellationToken = default) =>
			Ok(() => new GetNotesResponseDto { Results = (request.Ids ?? []).Select(id => Result(GetNote(id), x => Project(x, request.NoteFields), id)).ToList() });

		public Task<ServiceResult<CreateNotesResponseDto>> CreateNotesAsync(CreateNotesRequestDto request, CancellationToken cancellationToken = default) =>
			Ok(() =>
			{
				var created = (request.Notes ?? []).Select(note => AddNote(Clone(note), null))
					.Concat((request.Operations ?? []).Select(op => AddNote(new NoteDto(), op))).ToList();
				return new CreateNotesResponseDto { Results = created.Select(x => ServiceResult.Success(Project(x, request.NoteFields))).ToList() };
			});

		public Task<ServiceResult<EditNotesResponseDto>> EditNotesAsync(EditNotesRequestDto request, CancellationToken cancellationToken = default) =>
			Ok(() => new EditNotesResponseDto
			{
				Results = (request.Ids ?? []).Select(id => Result(GetNote(id), x =>
				{
					Apply(x, request.Operation);
					Touch(x);
					return Project(x, request.NoteFields);
				}, id)).ToList(),
			});

		public Task<ServiceResult<FindNotesResponseDto>> FindNotesAsync(FindNotesRequestDto request, CancellationToken cancellationToken = default) =>
			Ok(() =>
			{
				var tzo = request.TzoMinutes ?? 0;
				var resource = request.Resource;
				var notes = LiveNotes.Where(x => (x.Note.IsTrashed ?? false) == (request.IsTrashed ?? false));
				if (request.FilterNoteIds != null)
					notes = notes.Where(x => request.FilterNoteIds.Contains(x.Id));
				if (resource != null)
					notes = notes.Where(x => AnchorIndex(x.Note, resource) >= 0);
				if (!string.IsNullOrEmpty(request.Query))
					notes = notes.Where(x => Matches(x.Note, request.Query));
				foreach (var filter in request.Filters ?? [])
					notes = notes.Where(x => FacetValues(x.Note, filter.Field?.Value, tzo).Any(v => Same(v, filter.Value) || (filter.Values?.Any(f => Same(v, f)) ?? false)));
				var list = (request.Sort?.Value switch
				{
					"modified" => notes.OrderByDescending(x => x.SyncRevision),
					"rank" => notes.OrderBy(x => x.Note.Placement?.NotebookId == null).ThenBy(x => x.Note.Placement?.NotebookId, StringComparer.Ordinal).ThenBy(x => x.Note.Placement?.Rank ?? int.MaxValue).ThenBy(x => x.Order),
					_ => notes.OrderBy(x => x.Order),
				}).ToList();

				var startKey = request.Start?.NoteKey ?? request.Start?.NoteId;
				var start = startKey == null ? 0 : list.FindIndex(x => x.Id == startKey);
				var page = list.Skip(Math.Max(start, 0)).Take(request.NoteLimit ?? int.MaxValue).ToList();
				var end = Math.Max(start, 0) + page.Count;
				var previousLimit = request.PreviousNoteLimit ?? 0;
				NoteDto Read(Item x)
				{
					var note = Project(x, request.NoteFields);
					if (resource != null)
						note.AnchorIndex = AnchorIndex(x.Note, resource);
					return note;
				}
				return new FindNotesResponseDto
				{
					Notes = page.Select(Read).ToList(),
					MoreNotes = end < list.Count,
					NextNoteKey = end < list.Count ? list[end].Id : null,
					FirstNoteKey = page.FirstOrDefault()?.Id,
					PreviousNotes = previousLimit > 0 ? list.Take(Math.Max(start, 0)).TakeLast(previousLimit).Select(Read).ToList() : null,
					MorePreviousNotes = previousLimit > 0 ? start > previousLimit : null,
					IsStartMissing = start < 0,
					NoteTotal = list.Count,
					Facets = request.Facets?.Select(facet => Facet(list, facet, request.FacetFindText, tzo)).ToList(),
					UserLanguage = request.UserLanguage,
				};
			});

		private NoteFacetResponseDto Facet(List<Item> notes, NoteFacetRequestDto request, string findText, int tzo)
		{
			var field = request.Field?.Value;
			var terms = notes.SelectMany(x => FacetValues(x.Note, field, tzo).Distinct(StringComparer.OrdinalIgnoreCase))
				.GroupBy(x => x, StringComparer.OrdinalIgnoreCase)
				.Select(g => new NoteFacetTermDto { Value = g.Key, Label = field == "notebook" ? GetNotebook(g.Key)?.Notebook.Title ?? g.Key : g.Key, Count = g.Count() })
				.Where(x => string.IsNullOrEmpty(findText) || x.Label.Contains(findText, StringComparison.OrdinalIgnoreCase))
				.OrderByDescending(x => x.Count).ThenBy(x => x.Label, StringComparer.OrdinalIgnoreCase).ToList();
			var limit = request.TermLimit ?? int.MaxValue;
			return new NoteFacetResponseDto { Field = request.Field, Label = field, Terms = terms.Take(limit).ToList(), More = terms.Count > limit };
		}

		private IEnumerable<string> FacetValues(NoteDto note, string field, int tzo) => field switch
		{
			"tag" => (note.Tags ?? []).Select(x => x.Plain?.Text).Where(x => x != null),
			"notebook" => note.Placement?.NotebookId is string id ? [id] : [],
			"kind" => note.NoteKind is NoteKind kind ? [kind.Value] : [],
			"author" => [note.CreatedBy == m_userId ? "me" : "others"],
			"date" => [DateTerm(note.Modified, tzo)],
			_ => [],
		};

		private static string DateTerm(string modified, int tzo)
		{
			if (!DateTime.TryParse(modified, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out var when))
				return "older";
			var days = (DateTime.UtcNow.AddMinutes(-tzo).Date - when.AddMinutes(-tzo).Date).Days;
			return days <= 0 ? "today" : days == 1 ? "yesterday" : days < 7 ? "thisWeek" : days < 31 ? "thisMonth" : days < 366 ? "thisYear" : "older";
		}

		private static bool Matches(NoteDto note, string query) =>
			new[] { note.Content?.RichText, note.Clipping?.TitleRichText, note.Clipping?.ExcerptRichText }.Concat((note.Tags ?? []).Select(x => x.Plain?.Text))
				.Any(x => x != null && x.Contains(query, StringComparison.OrdinalIgnoreCase));

		private static int AnchorIndex(NoteDto note, NotesResourceDto resource) =>
			(note.Anchors ?? []).ToList().FindIndex(x => x.TextRange is { } range && range.ResourceId == resource.Id && (resource.Version == null || range.Version == null || range.Version == resource.Version));

		private Item AddNote(NoteDto note, NoteOperationDto operation)
		{
			var item = new Item { Id = NewId(), Order = ++m_order, Note = note };
			m_items.Add(item.Id, item);
			note.Id = item.Id;
			note.Revision = 0;
			note.Created = Now();
			note.CreatedBy = m_userId;
			note.IsTrashed ??= false;
			note.IsDeleted = false;
			if (operation != null)
				Apply(item, operation);
			if (note.Placement is { NotebookId: not null, Rank: null } placement)
				placement.Rank = LiveNotes.Where(x => x != item && x.Note.Placement?.NotebookId == placement.NotebookId).Select(x => x.Note.Placement.Rank ?? 0).DefaultIfEmpty().Max() + 1;
			Touch(item);
			return item;
		}

		private void Apply(Item item, NoteOperationDto operation)
		{
			var note = item.Note;
			var from = Clone(operation.Note) ?? new NoteDto();
			foreach (var field in operation.FieldsToSet ?? [])
			{
				switch (field.Value)
				{
				case "kind": note.NoteKind = from.NoteKind; break;
				case "content": note.Content = from.Content; break;
				case "style": note.Style = from.Style; break;
				case "anchors": note.Anchors = from.Anchors; break;
				case "tags": note.Tags = from.Tags; break;
				case "placement": note.Placement = from.Placement; break;
				case "labels": note.Labels = from.Labels; break;
				case "clipping": note.Clipping = from.Clipping; break;
				case "role": note.Role = from.Role; break;
				case "importId": note.ImportId = from.ImportId; break;
				case "isTrashed": note.IsTrashed = from.IsTrashed ?? false; break;
				}
			}
			if (operation.AnchorsToRemove != null)
				note.Anchors = (note.Anchors ?? []).Where(x => !operation.AnchorsToRemove.Any(y => Json(y) == Json(x))).ToList();
			if (operation.AnchorsToAdd != null)
				note.Anchors = (note.Anchors ?? []).Concat(Clone(operation.AnchorsToAdd).Where(x => !(note.Anchors ?? []).Any(y => Json(y) == Json(x)))).ToList();
			if (operation.TagsToRemove != null)
				note.Tags = (note.Tags ?? []).Where(x => !operation.TagsToRemove.Any(y => Same(y.Plain?.Text, x.Plain?.Text))).ToList();
			if (operation.TagsToAdd != null)
				note.Tags = (note.Tags ?? []).Concat(Clone(operation.TagsToAdd).Where(x => !(note.Tags ?? []).Any(y => Same(y.Plain?.Text, x.Plain?.Text)))).ToList();
			if (operation.StyleToApply != null)
				note.Style = Clone(operation.StyleToApply);
			if (operation.Move != null)
				Move(item, operation.Move);
		}

		private void Move(Item item, NoteMoveOperationDto move)
		{
			var note = item.Note;
			var notebookId = move.NotebookId ?? GetNote(move.BeforeNoteId ?? move.AfterNoteId)?.Note.Placement?.NotebookId ?? note.Placement?.NotebookId;
			if (notebookId == null)
			{
				note.Placement = null;
				return;
			}
			var siblings = LiveNotes.Where(x => x != item && x.Note.Placement?.NotebookId == notebookId).OrderBy(x => x.Note.Placement.Rank ?? int.MaxValue).ThenBy(x => x.Order).ToList();
			var target = siblings.FindIndex(x => x.Id == (move.BeforeNoteId ?? move.AfterNoteId));
			var index = move.ToStart == true ? 0 : target < 0 ? siblings.Count : move.BeforeNoteId != null ? target : target + 1;
			siblings.Insert(index, item);
			note.Placement = new NotePlacementDto { NotebookId = notebookId, Indent = note.Placement?.Indent };
			for (var rank = 1; rank <= siblings.Count; rank++)
			{
				var placement = siblings[rank - 1].Note.Placement;
				if (placement.Rank != rank)
				{
					placement.Rank = rank;
					if (siblings[rank - 1] != item)
						Touch(siblings[rank - 1]);
				}
			}
		}

		private static NoteDto Project(Item item, IReadOnlyList<NoteField> fields)
		{
			var note = Clone(item.Note);
			if (fields is { Count: > 0 })
			{
				bool Has(NoteField field) => fields.Contains(field);
				if (!Has(NoteField.Content)) note.Content = null;
				if (!Has(NoteField.Style)) note.Style = null;
				if (!Has(NoteField.Anchors)) note.Anchors = null;
				if (!Has(NoteField.Tags)) note.Tags = null;
				if (!Has(NoteField.Placement)) note.Placement = null;
				if (!Has(NoteField.Labels)) note.Labels = null;
				if (!Has(NoteField.Clipping)) note.Clipping = null;
				if (!Has(NoteField.ImportId)) note.ImportId = null;
			}
			return note;
		}

		private void Touch(Item item)
		{
			var now = Now();
			if (item.Note is { } note)
			{
				note.Modified = now;
				note.ModifiedBy = m_userId;
				note.Revision = (note.Revision ?? 0) + 1;
			}
			if (item.Notebook is { } notebook)
			{
				notebook.Modified = now;
				notebook.ModifiedBy = m_userId;
				notebook.Revision = (notebook.Revision ?? 0) + 1;
			}
			item.SyncRevision = ++m_syncRevision;
		}

		private Task<ServiceResult<T>> Run<T>(Func<ServiceResult<T>> run)
		{
			lock (m_lock)
				return Task.FromResult(run());
		}

		private Task<ServiceResult<T>> Ok<T>(Func<T> run) => Run(() => ServiceResult.Success(run()));

		private static ServiceResult<T> Result<T>(Item item, Func<Item, T> read, string id) =>
			item == null ? ServiceResult.Failure(new ServiceErrorDto("NotFound", $"Item '{id}' was not found.")) : ServiceResult.Success(read(item));

		private IEnumerable<Item> LiveNotes => m_items.Values.Where(x => x.Note != null && x.Note.IsDeleted != true);

		private Item GetNote(string id) => id != null && m_items.TryGetValue(id, out var x) && x.Note != null && x.Note.IsDeleted != true ? x : null;

		private Item GetNotebook(string id) => id != null && m_items.TryGetValue(id, out var x) && x.Notebook != null && x.Notebook.IsDeleted != true ? x : null;

		private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

		private static string Json(object value) => JsonConvert.SerializeObject(value);

		private static T Clone<T>(T value) => value == null ? default : JsonConvert.DeserializeObject<T>(Json(value));

		private static string NewId() => Guid.NewGuid().ToString("N");

		private static string Now() => DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);

		private sealed class Item
		{
			public string Id;
			public long Order;
			public long SyncRevision;
			public NoteDto Note;
			public NotebookDto Notebook;
		}

		readonly object m_lock = new object();
		readonly string m_userId;
		readonly Dictionary<string, Item> m_items = new Dictionary<string, Item>();
		long m_order;
		long m_syncRevision;
	}
}
