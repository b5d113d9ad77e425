// Working replacement for Logos.Sync (outside code that can't be had): the sync item base (fields it does not declare survive a JSON round trip) and the sync service's milestones, permissions, submit and latest-items results.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Libronix.Utility.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Logos.Sync
{
	public abstract class SyncItem
	{
		public string Id { get; set; }

		[JsonExtensionData]
		IDictionary<string, JToken> m_undeclaredFields;
	}

	public static class SyncJsonUtility
	{
		public static JsonInputSettings CreateInputSettings<T>()
			where T : SyncItem => new JsonInputSettings();
	}

	public readonly struct SyncMilestone
	{
		SyncMilestone(long? revisionNumber, string itemId)
		{
			RevisionNumber = revisionNumber;
			ItemId = itemId;
		}

		public static SyncMilestone FromRevisionNumberAndItemId(long? revisionNumber, string itemId) => new SyncMilestone(revisionNumber, itemId);

		public long? RevisionNumber { get; }
		public string ItemId { get; }
	}

	public sealed class SyncMilestones
	{
		public SyncMilestone? PermissionMilestone { get; set; }
		public SyncMilestone? ItemMilestone { get; set; }
	}

	public sealed class SyncPermission
	{
		public string Id { get; set; }
		public long? RevisionNumber { get; set; }
		public bool? HasAccess { get; set; }
	}

	public enum SyncConflictResolution
	{
		UseSubmittedItem,
		UseConflictingItem,
		UseRecommendedItem,
	}

	public sealed class SyncConflict<T>
		where T : SyncItem
	{
		public string SubmittedItemId { get; set; }
		public SyncConflictResolution Recommendation { get; set; }
		public T OriginalItem { get; set; }
		public T ConflictingItem { get; set; }
		public T SubmittedItem { get; set; }
		public T RecommendedItem { get; set; }
	}

	public sealed class SyncError
	{
		public string SubmittedItemId { get; set; }
		public int ErrorCode { get; set; }
		public string ErrorMessage { get; set; }
		public JToken Details { get; set; }
	}

	public sealed class SyncSubmitResult<T>
		where T : SyncItem
	{
		public int Version { get; set; }
		public long? NewRevisionNumber { get; set; }
		public ReadOnlyCollection<string> SuccessfulItemIds { get; set; }
		public ReadOnlyCollection<SyncConflict<T>> Conflicts { get; set; }
		public ReadOnlyCollection<SyncError> Errors { get; set; }
	}

	public sealed class SyncLatestItemsResult<T>
		where T : SyncItem
	{
		public int Version { get; set; }
		public ReadOnlyCollection<SyncPermission> Permissions { get; set; }
		public SyncMilestone? PermissionMilestone { get; set; }
		public SyncMilestone? ItemMilestone { get; set; }
		public IEnumerable<T> Items { get; set; }
	}

	public sealed class SyncSubmitItemsSettings
	{
		public bool CanPatch { get; set; }
	}

	public sealed class SyncLatestItemsSettings
	{
		public IEnumerable<string> RequestedItemIds { get; set; }
		public IEnumerable<string> UploadedItemIds { get; set; }
		public bool CanPatch { get; set; }
	}
}
