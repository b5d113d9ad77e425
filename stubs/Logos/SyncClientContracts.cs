// Working replacement for Logos.Sync.Client contracts (outside code that can't be had): the client repository and sync service a SyncClient runs over, their options, item states and per-sync result counts, and the sync manager's states.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Libronix.Utility.Threading;

namespace Logos.Sync.Client
{
	public interface ISyncClientRepository
	{
		event EventHandler ItemModified;
		void BeginSync();
		ReadOnlyCollection<SyncItem> GatherModifiedItems(SyncOptions options, IWorkState state);
		void IntegrateSubmitResult(SyncSubmitResult<SyncItem> result, SyncClientSyncResult syncResult, IWorkState state);
		SyncMilestones GetLastKnownMilestones();
		void IntegrateLatestPermissions(IEnumerable<SyncPermission> permissions, SyncMilestone? milestone, SyncClientSyncResult syncResult, IWorkState state);
		void IntegrateLatestItems(IEnumerable<SyncItem> items, SyncMilestone? milestone, SyncClientSyncResult syncResult, IWorkState state);
		ReadOnlyCollection<string> GetItemsNeedingDownload(SyncOptions options);
		void EndSync();
		void ResetServerId(string serverId);
		ReadOnlyCollection<string> GetSyncedItemIds();
		SyncItem GetSyncItem(string id);
		SyncClientItemState? GetSyncItemState(string id);
		void RepairSyncItem(string id);
		bool SupportsPatching();
		int CountSyncItemState(SyncClientItemState state);
		void DeleteItemsNeedingDownload(IEnumerable<string> itemIds);
		string GetServerRevision();
		void SetServerRevision(string revision);
		string ClientId { get; }
		string ServerId { get; }
		string SyncItemName { get; }
	}

	public interface ISyncService
	{
		void Connect(IWorkState state);
		SyncSubmitResult<SyncItem> SubmitItems(IEnumerable<SyncItem> items, SyncSubmitItemsSettings settings, IWorkState state);
		SyncLatestItemsResult<SyncItem> GetLatestItems(SyncMilestones milestones, SyncLatestItemsSettings settings, IWorkState state);
		void Disconnect(IWorkState state);
		string ServerId { get; }
	}

	public interface ISyncMismatchReporter
	{
		IDisposable BeginScopedReporting(string itemDescription);
		void OnMismatch(string clientItemDescription, string serverItemDescription);
	}

	public interface IUserEventManager
	{
	}

	[Flags]
	public enum SyncOptions
	{
		None = 0,
		StopOnError = 1,
	}

	public enum SyncClientItemState
	{
		Synced,
		Modified,
		NeedsDownload,
	}

	public enum SyncPurpose
	{
		User,
	}

	public enum SyncManagerState
	{
		Waiting,
		Syncing,
	}

	public sealed class SyncClientSyncResult
	{
		public int UploadSuccessCount { get; set; }
		public int UploadConflictCount { get; set; }
		public int UploadErrorCount { get; set; }
		public int GainedPermissionCount { get; set; }
		public int LostPermissionCount { get; set; }
		public int DownloadSuccessCount { get; set; }
		public int DownloadNeededCount { get; set; }
		public int DownloadErrorCount { get; set; }
	}

	public sealed class SyncClientSettings
	{
		public IUserEventManager UserEventManager { get; set; }
		public string UserEventName { get; set; }
	}

	public sealed class SyncClientState
	{
		public SyncClientState(string name, bool failed)
		{
			Name = name;
			Failed = failed;
		}

		public string Name { get; }
		public bool Failed { get; }
	}
}
