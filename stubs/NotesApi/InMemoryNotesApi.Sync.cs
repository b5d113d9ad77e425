// Working replacement for the notes service (outside code that can't be had): the sync calls, run against the in-memory store's notes and notebooks.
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
		public Task<ServiceResult<GetSyncServerInfoResponseDto>> GetSyncServerInfoAsync(GetSyncServerInfoRequestDto request, CancellationToken cancellationToken = default) =>
			Ok(() =>
			{
				var previous = request.ClientId == null ? null : m_clients.GetValueOrDefault(request.ClientId);
				if (request.ClientId != null)
					m_clients[request.ClientId] = new SyncServerInfoDto { ServerId = m_serverId, Epoch = m_epoch };
				return new GetSyncServerInfoResponseDto { ServerId = m_serverId, Previous = previous };
			});

		public Task<ServiceResult<CreateSyncItemsResponseDto>> CreateSyncItemsAsync(CreateSyncItemsRequestDto request, CancellationToken cancellationToken = default) =>
			Sync(request.ServerId, () => new CreateSyncItemsResponseDto
			{
				Results = (request.Items ?? []).Select(item => item.Id == null || m_items.ContainsKey(item.Id) ?
					ServiceResult.Failure(new ServiceErrorDto("Conflict", $"Item '{item.Id}' can't be created.")) :
					ServiceResult.Success(Success(ApplySyncItem(item)))).ToList(),
			});

		public Task<ServiceResult<GetSyncItemsResponseDto>> GetSyncItemsAsync(GetSyncItemsRequestDto request, CancellationToken cancellationToken = default) =>
			Sync(request.ServerId, () => new GetSyncItemsResponseDto { Results = (request.ItemIds ?? []).Select(id => Result(id == null ? null : m_items.GetValueOrDefault(id), ToSyncItem, id)).ToList() });

		public Task<ServiceResult<SyncUpResponseDto>> SyncUpAsync(SyncUpRequestDto request, CancellationToken cancellationToken = default) =>
			Sync(request.ServerId, () =>
			{
				var items = (request.Items ?? []).Select(item =>
				{
					if (item.Id == null)
						return new SyncUploadItemDto { Error = new ServiceErrorDto("InvalidRequest", "Item has no id.") };
					var existing = m_items.GetValueOrDefault(item.Id);
					if (existing != null && existing.SyncRevision != (item.Sync?.RevisionNumber ?? 0))
						return new SyncUploadItemDto { ItemId = item.Id, Conflict = new SyncConflictDto { Recommended = ToSyncItem(existing) } };
					return new SyncUploadItemDto { ItemId = item.Id, Success = Success(ApplySyncItem(item)) };
				}).ToList();
				var upload = new SyncUploadDto { UploadId = NewId(), Items = items };
				if (!m_uploads.TryGetValue(request.ClientId ?? "", out var uploads))
					m_uploads.Add(request.ClientId ?? "", uploads = new List<SyncUploadDto>());
				uploads.Add(upload);
				return new SyncUpResponseDto { UploadId = upload.UploadId };
			});

		public Task<ServiceResult<SyncDownResponseDto>> SyncDownAsync(SyncDownRequestDto request, CancellationToken cancellationToken = default) =>
			Sync(request.ServerId, () =>
			{
				var since = request.Since == null ? 0 : long.Parse(request.Since);
				m_uploads.Remove(request.ClientId ?? "", out var uploads);
				return new SyncDownResponseDto
				{
					Milestone = m_syncRevision.ToString(),
					Partial = false,
					Items = m_items.Values.Where(x => x.SyncRevision > since).OrderBy(x => x.SyncRevision).Select(ToSyncItem).ToList(),
					Uploads = uploads ?? [],
				};
			});

		private Task<ServiceResult<T>> Sync<T>(string serverId, Func<T> run) =>
			serverId != null && serverId != m_serverId ? Run<T>(() => ServiceResult.Failure(new ServiceErrorDto("InvalidRequest", $"Unknown sync server '{serverId}'."))) : Ok(run);

		private SyncSuccessDto Success(Item item) => new SyncSuccessDto { RevisionNumber = item.SyncRevision, Epoch = m_epoch };

		private SyncItemDto ToSyncItem(Item item)
		{
			var (note, notebook) = (Clone(item.Note), Clone(item.Notebook));
			var sync = note != null ? new SyncDataDto { IsDeleted = note.IsDeleted ?? false, Modified = note.Modified, User = note.ModifiedBy } : new SyncDataDto { IsDeleted = notebook.IsDeleted ?? false, Modified = notebook.Modified, User = notebook.ModifiedBy };
			sync.RevisionNumber = item.SyncRevision;
			sync.Epoch = m_epoch;
			if (note == null)
				return new SyncItemDto { Id = item.Id, Sync = sync, NotebookHeading = new NotebookHeadingDto { Created = notebook.Created, CreatedBy = notebook.CreatedBy, ImportId = notebook.ImportId, Modified = notebook.Modified, IsTrashed = notebook.IsTrashed, Title = notebook.Title, Role = notebook.Role } };
			return new SyncItemDto
			{
				Id = item.Id,
				Sync = sync,
				NoteHeading = new NoteHeadingDto { Created = note.Created, CreatedBy = note.CreatedBy, ImportId = note.ImportId, Modified = note.Modified, IsTrashed = note.IsTrashed, NoteKind = note.NoteKind, Role = note.Role },
				NoteContent = note.Content,
				NoteStyle = note.Style,
				NoteAnchors = new NoteAnchorsDto { Items = note.Anchors },
				NoteTags = new NoteTagsDto { Items = note.Tags },
				NotePlacement = note.Placement,
				NoteLabels = new NoteLabelsDto { Items = note.Labels },
				NoteClipping = note.Clipping,
			};
		}

		private Item ApplySyncItem(SyncItemDto item)
		{
			item = Clone(item);
			if (!m_items.TryGetValue(item.Id, out var stored))
				m_items.Add(item.Id, stored = new Item { Id = item.Id, Order = ++m_order });
			var (deleted, modified, user) = (item.Sync?.IsDeleted ?? false, item.Sync?.Modified, item.Sync?.User);
			if (item.NotebookHeading != null || stored.Notebook != null)
			{
				var heading = item.NotebookHeading ?? new NotebookHeadingDto();
				stored.Notebook = new NotebookDto
				{
					Id = item.Id, Revision = (stored.Notebook?.Revision ?? 0) + 1, Created = heading.Created ?? Now(), CreatedBy = heading.CreatedBy, Modified = modified ?? heading.Modified ?? Now(), ModifiedBy = user,
					IsTrashed = heading.IsTrashed ?? false, IsDeleted = deleted, Title = heading.Title, ImportId = heading.ImportId, Role = heading.Role, DocumentId = stored.Notebook?.DocumentId,
				};
			}
			else
			{
				var heading = item.NoteHeading ?? new NoteHeadingDto();
				stored.Note = new NoteDto
				{
					Id = item.Id, Revision = (stored.Note?.Revision ?? 0) + 1, Created = heading.Created ?? Now(), CreatedBy = heading.CreatedBy, Modified = modified ?? heading.Modified ?? Now(), ModifiedBy = user,
					IsTrashed = heading.IsTrashed ?? false, IsDeleted = deleted, NoteKind = heading.NoteKind, Content = item.NoteContent, Style = item.NoteStyle, Anchors = item.NoteAnchors?.Items,
					Tags = item.NoteTags?.Items, Placement = item.NotePlacement, Labels = item.NoteLabels?.Items, ImportId = heading.ImportId, Clipping = item.NoteClipping, Role = heading.Role,
				};
			}
			stored.SyncRevision = ++m_syncRevision;
			return stored;
		}

		readonly string m_serverId = Guid.NewGuid().ToString("N");
		readonly long m_epoch = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		readonly Dictionary<string, SyncServerInfoDto> m_clients = new Dictionary<string, SyncServerInfoDto>();
		readonly Dictionary<string, List<SyncUploadDto>> m_uploads = new Dictionary<string, List<SyncUploadDto>>();
	}
}
