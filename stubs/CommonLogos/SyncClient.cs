// Stand-in for the Java host's bound API (Com.Logos.Sync.Client): the Java sync interfaces and SyncManagerBase, and the host's in-memory sync client repository and sync service.
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Com.Logos.Utility;
using Java.Util;
using Object = Java.Lang.Object;

namespace Com.Logos.Sync.Client
{
	public interface ISyncClientRepositoryItemModifiedCallback : IJavaObject
	{
		void OnItemModified();
	}

	public interface ISyncClientRepository : IJavaObject
	{
		string ClientId { get; }
		string ServerId { get; set; }
		string ServerRevision { get; set; }
		string SyncItemName { get; }
		SyncMilestones LastKnownMilestones { get; }
		IList<string> SyncedItemIds { get; }
		void SetOnItemModified(ISyncClientRepositoryItemModifiedCallback callback);
		void BeginSync();
		IList<SyncItem> GatherModifiedItems(EnumSet options, WorkState state);
		void IntegrateSubmitResult(SyncSubmitResult result, SyncClientSyncResult syncResult, WorkState state);
		void IntegrateLatestPermissions(ArrayList permissions, SyncMilestone milestone, SyncClientSyncResult syncResult, WorkState state);
		void IntegrateLatestItems(ICollection items, SyncMilestone milestone, SyncClientSyncResult syncResult, WorkState state);
		IList<string> GetItemsNeedingDownload(EnumSet options);
		void DeleteItemsNeedingDownload(ArrayList itemIds);
		void EndSync();
		SyncItem GetSyncItem(string id);
		SyncClientItemState GetItemState(string id);
		int CountSyncItemState(SyncClientItemState state);
		void RepairSyncItem(string id);
		bool SupportsPatching();
	}

	public interface ISyncService : IJavaObject
	{
		string ServerId { get; }
		void Connect(WorkState state);
		void Disconnect(WorkState state);
		SyncSubmitResult SubmitItems(ICollection items, SyncSubmitItemsSettings settings, WorkState state);
		SyncLatestItemsResult GetLatestItems(SyncMilestones milestones, SyncLatestItemsSettings settings, WorkState state);
	}

	public interface ISyncMismatchReporter : IJavaObject
	{
		Java.IO.ICloseable BeginScopedReporting(string itemDescription);
		void OnMismatch(string clientItemDescription, string serverItemDescription);
	}

	public sealed class SyncClientComponents : Object
	{
		public SyncClientComponents(string name, ISyncClientRepository syncClientRepository, ISyncService syncService)
		{
			Name = name;
			SyncClientRepository = syncClientRepository;
			SyncService = syncService;
		}

		public string Name { get; }
		public ISyncClientRepository SyncClientRepository { get; }
		public ISyncService SyncService { get; }
	}

	public interface ISyncClientComponentsProvider : IJavaObject
	{
		IList<SyncClientComponents> InitializeSyncClientComponents();
	}

	public sealed class SyncOptions : Object
	{
		public static readonly SyncOptions SkipPastErrors = new SyncOptions();

		public static EnumSet Empty => EnumSet.NoneOf(Java.Lang.Class.FromType(typeof(SyncOptions)));
	}

	public sealed class SyncClientSyncResult : Object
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

	public sealed class SyncClientItemState : Object
	{
		SyncClientItemState(int value) => Value = value;

		public int Value { get; }

		public static SyncClientItemState ForValue(Java.Lang.Integer value) => new SyncClientItemState(value.IntValue());

		public override bool Equals(object obj) => obj is SyncClientItemState other && other.Value == Value;
		public override int GetHashCode() => Value;
	}

	public sealed class SyncManagerState : Object
	{
		SyncManagerState(int value) => Value = value;

		public int Value { get; }

		public static SyncManagerState ForValue(int value) => new SyncManagerState(value);

		public override bool Equals(object obj) => obj is SyncManagerState other && other.Value == Value;
		public override int GetHashCode() => Value;
	}

	public sealed class SyncClientState : Object
	{
		public SyncClientState(string name, bool failed)
		{
			Name = name;
			Failed = failed;
		}

		public string Name { get; }
		public bool Failed { get; }
	}

	public interface ISyncManagerStateChangedListener : IJavaObject
	{
		void OnStateChanged(SyncManagerState state);
	}

	public abstract class SyncManagerBase : Object
	{
		public void AddStateChangedListener(ISyncManagerStateChangedListener listener)
		{
			lock (m_listeners)
				m_listeners.Add(listener);
		}

		public void RemoveStateChangedListener(ISyncManagerStateChangedListener listener)
		{
			lock (m_listeners)
				m_listeners.Remove(listener);
		}

		public abstract SyncManagerState State { get; }
		public abstract IList<SyncClientState> SyncClientStates { get; }
		public abstract void SyncNow();
		public abstract bool SyncNowSynchronous(IList<string> clientNames);

		protected void RaiseStateChanged(SyncManagerState state)
		{
			ISyncManagerStateChangedListener[] listeners;
			lock (m_listeners)
				listeners = m_listeners.ToArray();
			foreach (var listener in listeners)
				listener.OnStateChanged(state);
		}

		readonly List<ISyncManagerStateChangedListener> m_listeners = new List<ISyncManagerStateChangedListener>();
	}

	// The host's sync client repository, in memory: the items the client holds, which of them changed locally, and the milestones it was given.
	public sealed class MemorySyncClientRepository : Object, ISyncClientRepository
	{
		public MemorySyncClientRepository(string syncItemName)
		{
			SyncItemName = syncItemName;
			ClientId = syncItemName + "-client";
		}

		public string ClientId { get; }
		public string ServerId { get; set; }
		public string ServerRevision { get; set; }
		public string SyncItemName { get; }
		public SyncMilestones LastKnownMilestones { get; } = new SyncMilestones();
		public IList<SyncPermission> Permissions { get; } = new List<SyncPermission>();

		public IList<string> SyncedItemIds
		{
			get
			{
				lock (m_items)
					return m_items.Keys.ToList();
			}
		}

		// What the app does when the user changes an item on this device.
		public void ChangeItem(SyncItem item)
		{
			lock (m_items)
			{
				m_items[item.Id] = item;
				m_modifiedIds.Add(item.Id);
			}
			m_callback?.OnItemModified();
		}

		public void SetOnItemModified(ISyncClientRepositoryItemModifiedCallback callback) => m_callback = callback;

		public void BeginSync()
		{
		}

		public IList<SyncItem> GatherModifiedItems(EnumSet options, WorkState state)
		{
			lock (m_items)
				return m_modifiedIds.Select(x => m_items[x]).ToList();
		}

		public void IntegrateSubmitResult(SyncSubmitResult result, SyncClientSyncResult syncResult, WorkState state)
		{
			lock (m_items)
				m_modifiedIds.ExceptWith(result.Success ?? new List<string>());
		}

		public void IntegrateLatestPermissions(ArrayList permissions, SyncMilestone milestone, SyncClientSyncResult syncResult, WorkState state)
		{
			lock (m_items)
			{
				foreach (SyncPermission permission in permissions)
					Permissions.Add(permission);
				LastKnownMilestones.PermissionMilestone = milestone;
			}
		}

		public void IntegrateLatestItems(ICollection items, SyncMilestone milestone, SyncClientSyncResult syncResult, WorkState state)
		{
			lock (m_items)
			{
				foreach (SyncItem item in items)
				{
					m_items[item.Id] = item;
					m_modifiedIds.Remove(item.Id);
				}
				LastKnownMilestones.ItemMilestone = milestone;
			}
		}

		public IList<string> GetItemsNeedingDownload(EnumSet options) => new List<string>();

		public void DeleteItemsNeedingDownload(ArrayList itemIds)
		{
		}

		public void EndSync()
		{
		}

		public SyncItem GetSyncItem(string id)
		{
			lock (m_items)
				return m_items.TryGetValue(id, out var item) ? item : null;
		}

		// states by their .NET numbers: 0 synced, 1 modified (nothing here needs a download)
		public SyncClientItemState GetItemState(string id)
		{
			lock (m_items)
				return m_items.ContainsKey(id) ? SyncClientItemState.ForValue(Java.Lang.Integer.ValueOf(m_modifiedIds.Contains(id) ? 1 : 0)) : null;
		}

		public int CountSyncItemState(SyncClientItemState state)
		{
			lock (m_items)
				return m_items.Keys.Count(id => GetItemState(id).Equals(state));
		}

		public void RepairSyncItem(string id)
		{
		}

		public bool SupportsPatching() => false;

		readonly Dictionary<string, SyncItem> m_items = new Dictionary<string, SyncItem>();
		readonly HashSet<string> m_modifiedIds = new HashSet<string>();
		ISyncClientRepositoryItemModifiedCallback m_callback;
	}

	// The host's sync service, in memory: the items on the "server", each with the revision it was stored at.
	public sealed class MemorySyncService : Object, ISyncService
	{
		public MemorySyncService(string name) => ServerId = name + "-server";

		public string ServerId { get; }

		// When set, every call to the service throws it (the server cannot be reached).
		public System.Exception Failure { get; set; }

		public SyncItem GetItem(string id)
		{
			lock (m_items)
				return m_items.TryGetValue(id, out var entry) ? entry.Item : null;
		}

		// What another device does when it changes an item on the server.
		public void ChangeItem(SyncItem item)
		{
			lock (m_items)
				m_items[item.Id] = (item, ++m_revision);
		}

		public void Connect(WorkState state) => ThrowIfFailing();

		public void Disconnect(WorkState state) => ThrowIfFailing();

		public SyncSubmitResult SubmitItems(ICollection items, SyncSubmitItemsSettings settings, WorkState state)
		{
			ThrowIfFailing();
			var ids = new List<string>();
			foreach (SyncItem item in items)
			{
				ChangeItem(item);
				ids.Add(item.Id);
			}
			lock (m_items)
				return new SyncSubmitResult { Rev = new Java.Lang.Long(m_revision), Success = ids, Conflicts = new List<SyncConflict>(), Errors = new List<SyncError>() };
		}

		public SyncLatestItemsResult GetLatestItems(SyncMilestones milestones, SyncLatestItemsSettings settings, WorkState state)
		{
			ThrowIfFailing();
			var since = milestones?.ItemMilestone?.RevisionNumber?.LongValue() ?? 0;
			lock (m_items)
			{
				return new SyncLatestItemsResult
				{
					Items = m_items.Values.Where(x => x.Revision > since).Select(x => x.Item).ToList(),
					ItemMilestone = SyncMilestone.FromRevisionNumberAndItemId(new Java.Lang.Long(m_revision), null),
					Permissions = new List<SyncPermission>(),
				};
			}
		}

		void ThrowIfFailing()
		{
			if (Failure != null)
				throw Failure;
		}

		readonly Dictionary<string, (SyncItem Item, long Revision)> m_items = new Dictionary<string, (SyncItem, long)>();
		long m_revision;
	}
}
