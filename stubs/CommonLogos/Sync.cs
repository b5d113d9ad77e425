// Stand-in for the Java host's bound API (Com.Logos.Sync and the host's Java sync item classes): plain holders; a sync item keeps its JSON.
using System;
using System.Collections.Generic;
using System.Linq;
using Java.Lang;
using Newtonsoft.Json.Linq;
using Object = Java.Lang.Object;

namespace Com.Logos.Sync
{
	// A Java sync item; its Java class (Class.CanonicalName) is the subclass's package and name.
	public class SyncItem : Object
	{
		public SyncItem(string json) => m_json = json;

		public string Id => (string) JObject.Parse(m_json).GetValue("id", StringComparison.OrdinalIgnoreCase);

		public string ToJson() => m_json;

		readonly string m_json;
	}

	public static class SyncItemFactory
	{
		public static SyncItem CreateSyncItem(string json, string type) => s_types.TryGetValue(type, out var itemType)
			? (SyncItem) Activator.CreateInstance(itemType, json) : throw new ArgumentException("No sync item class " + type);

		static readonly Dictionary<string, Type> s_types = typeof(SyncItem).Assembly.GetTypes()
			.Where(x => x.IsSubclassOf(typeof(SyncItem))).ToDictionary(x => Class.FromType(x).CanonicalName);
	}

	public sealed class SyncMilestone : Object
	{
		public static SyncMilestone FromRevisionNumberAndItemId(Long revisionNumber, string itemId) =>
			new SyncMilestone { RevisionNumber = revisionNumber, ItemId = itemId };

		public Long RevisionNumber { get; private set; }
		public string ItemId { get; private set; }
	}

	public sealed class SyncMilestones : Object
	{
		public SyncMilestone PermissionMilestone { get; set; }
		public SyncMilestone ItemMilestone { get; set; }
	}

	public sealed class SyncPermission : Object
	{
		public string Id { get; set; }
		public Long Rev { get; set; }
		public bool Access { get; set; }
	}

	public sealed class SyncError : Object
	{
		public string Id { get; set; }
		public int Code { get; set; }
		public string Msg { get; set; }
		public Object Details { get; set; }
	}

	public sealed class SyncConflict : Object
	{
		public string SubmittedItemId { get; set; }
		public SyncConflictResolution Recommendation { get; set; }
		public SyncItem OriginalItem { get; set; }
		public SyncItem ConflictingItem { get; set; }
		public SyncItem SubmittedItem { get; set; }
		public SyncItem RecommendedItem { get; set; }
	}

	public sealed class SyncConflictResolution : Object
	{
		SyncConflictResolution(int value) => Value = value;

		public int Value { get; }

		public static SyncConflictResolution ForValue(int value) => new SyncConflictResolution(value);

		public override bool Equals(object obj) => obj is SyncConflictResolution other && other.Value == Value;
		public override int GetHashCode() => Value;
	}

	public sealed class SyncSubmitResult : Object
	{
		public int V { get; set; }
		public Long Rev { get; set; }
		public IList<string> Success { get; set; }
		public IList<SyncConflict> Conflicts { get; set; }
		public IList<SyncError> Errors { get; set; }
	}

	public sealed class SyncLatestItemsResult : Object
	{
		public int Version { get; set; }
		public IList<SyncPermission> Permissions { get; set; }
		public SyncMilestone PermissionMilestone { get; set; }
		public SyncMilestone ItemMilestone { get; set; }
		public IList<SyncItem> Items { get; set; }
	}

	public sealed class SyncSubmitItemsSettings : Object
	{
		public SyncSubmitItemsSettings(bool canPatch) => CanPatch = canPatch;

		public bool CanPatch { get; }
	}

	public sealed class SyncLatestItemsSettings : Object
	{
		public SyncLatestItemsSettings(Java.Util.ArrayList requestedItemIds, Java.Util.ArrayList uploadedItemIds, bool canPatch)
		{
			RequestedItemIds = requestedItemIds;
			UploadedItemIds = uploadedItemIds;
			CanPatch = canPatch;
		}

		public Java.Util.ArrayList RequestedItemIds { get; }
		public Java.Util.ArrayList UploadedItemIds { get; }
		public bool CanPatch { get; }
	}
}

namespace Com.Logos.Commonlogos.Readingprogress
{
	public sealed class ReadingProgressSyncItem : Sync.SyncItem { public ReadingProgressSyncItem(string json) : base(json) { } }
}

namespace Com.Logos.Commonlogos.Resourcecollections
{
	public sealed class ResourceCollectionSyncItem : Sync.SyncItem { public ResourceCollectionSyncItem(string json) : base(json) { } }
}

namespace Com.Logos.Commonlogos.Resourceuse
{
	public sealed class ResourceUseSyncItem : Sync.SyncItem { public ResourceUseSyncItem(string json) : base(json) { } }
}

namespace Com.Logos.Digitallibrary
{
	public sealed class PreferencesSyncItem : Sync.SyncItem { public PreferencesSyncItem(string json) : base(json) { } }
}

namespace Com.Logos.Digitallibrary.Custommetadata
{
	public sealed class CustomMetadataSyncItem : Sync.SyncItem { public CustomMetadataSyncItem(string json) : base(json) { } }
}

namespace Com.Logos.Digitallibrary.Mobileresources
{
	public sealed class MobileResourcesSyncItem : Sync.SyncItem { public MobileResourcesSyncItem(string json) : base(json) { } }
}

namespace Com.Logos.Documents.Contracts.Favorites
{
	public sealed class FavoritesSyncItem : Sync.SyncItem { public FavoritesSyncItem(string json) : base(json) { } }
}

namespace Com.Logos.Documents.Contracts.Highlighting
{
	public sealed class HighlightingStyleSyncItem : Sync.SyncItem { public HighlightingStyleSyncItem(string json) : base(json) { } }
}

namespace Com.Logos.Documents.Contracts.Readingplan
{
	public sealed class ReadingPlanStatusSyncItem : Sync.SyncItem { public ReadingPlanStatusSyncItem(string json) : base(json) { } }
	public sealed class ReadingPlanSyncItem : Sync.SyncItem { public ReadingPlanSyncItem(string json) : base(json) { } }
}
