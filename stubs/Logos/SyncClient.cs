// Working replacement for Logos.Sync.Client.SyncClient (outside code that can't be had): runs one client sync cycle over a client repository and a sync service.
using System;
using System.Collections.Generic;
using System.Linq;
using Libronix.Utility.Logging;

namespace Logos.Sync.Client
{
	public sealed class SyncClient
	{
		public SyncClient(ISyncClientRepository repository, ISyncService service, SyncClientSettings settings)
		{
			m_repository = repository;
			m_service = service;
			m_settings = settings;
		}

		public string Name => m_repository.SyncItemName;

		public bool Failed { get; private set; }

		public bool Sync()
		{
			try
			{
				DoSync();
				Failed = false;
			}
			catch (Exception exception)
			{
				Log.Error(exception, "Sync of {0} failed", Name);
				Failed = true;
			}
			return !Failed;
		}

		private SyncClientSyncResult DoSync()
		{
			var result = new SyncClientSyncResult();
			m_repository.BeginSync();
			try
			{
				m_service.Connect(null);
				bool canPatch = m_repository.SupportsPatching();

				var modifiedItems = m_repository.GatherModifiedItems(SyncOptions.None, null);
				IEnumerable<string> uploadedItemIds = null;
				if (modifiedItems != null && modifiedItems.Count != 0)
				{
					var submitResult = m_service.SubmitItems(modifiedItems, new SyncSubmitItemsSettings { CanPatch = canPatch }, null);
					uploadedItemIds = submitResult.SuccessfulItemIds;
					result.UploadSuccessCount = submitResult.SuccessfulItemIds?.Count ?? 0;
					result.UploadConflictCount = submitResult.Conflicts?.Count ?? 0;
					result.UploadErrorCount = submitResult.Errors?.Count ?? 0;
					m_repository.IntegrateSubmitResult(submitResult, result, null);
				}

				var latestSettings = new SyncLatestItemsSettings { UploadedItemIds = uploadedItemIds, CanPatch = canPatch };
				var latest = m_service.GetLatestItems(m_repository.GetLastKnownMilestones(), latestSettings, null);

				var permissions = (latest.Permissions ?? Enumerable.Empty<SyncPermission>()).ToList();
				result.GainedPermissionCount = permissions.Count(x => x.HasAccess == true);
				result.LostPermissionCount = permissions.Count - result.GainedPermissionCount;
				m_repository.IntegrateLatestPermissions(permissions, latest.PermissionMilestone, result, null);

				var items = (latest.Items ?? Enumerable.Empty<SyncItem>()).ToList();
				result.DownloadSuccessCount = items.Count;
				m_repository.IntegrateLatestItems(items, latest.ItemMilestone, result, null);

				m_service.Disconnect(null);
			}
			finally
			{
				m_repository.EndSync();
			}

			Log.Debug("Synced {0} ({1} {2}): uploaded {3}, conflicts {4}, errors {5}, downloaded {6}", Name, m_settings?.UserEventName, m_service.ServerId,
				result.UploadSuccessCount, result.UploadConflictCount, result.UploadErrorCount, result.DownloadSuccessCount);
			return result;
		}

		readonly ISyncClientRepository m_repository;
		readonly ISyncService m_service;
		readonly SyncClientSettings m_settings;

		static readonly Logger Log = LogManager.GetLogger(nameof(SyncClient));
	}
}
