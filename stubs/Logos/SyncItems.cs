// Working replacement for the Logos.Documents.Contracts and Logos.Preferences sync items (outside code that can't be had): plain DTOs whose properties are their JSON fields (camelCase through JsonUtility); fields they do not declare are kept by SyncItem.
using Logos.Sync;

namespace Logos.Documents.Contracts.ReadingProgress
{
	public sealed class ReadingProgressSyncItem : SyncItem
	{
		public string ResourceId { get; set; }
	}
}

namespace Logos.Documents.Contracts.ResourceCollections
{
	public sealed class ResourceCollectionSyncItem : SyncItem
	{
		public string Title { get; set; }
	}
}

namespace Logos.Documents.Contracts.LibraryCatalog
{
	public sealed class ResourceUseSyncItem : SyncItem
	{
		public string ResourceId { get; set; }
	}
}

namespace Logos.Documents.Contracts.CustomResourceMetadata
{
	public sealed class CustomResourceMetadataSyncItem : SyncItem
	{
		public string ResourceId { get; set; }
	}
}

namespace Logos.Documents.Contracts.MobileResources.V1
{
	public sealed class MobileResourceSyncItem : SyncItem
	{
		public string ResourceId { get; set; }
	}
}

namespace Logos.Preferences
{
	public sealed class PreferencesSyncItem : SyncItem
	{
		public string Name { get; set; }
	}
}

namespace Logos.Documents.Contracts.Favorites
{
	public sealed class FavoritesSyncItem : SyncItem
	{
		public string Title { get; set; }
	}
}

namespace Logos.Documents.Contracts.Highlighting.V1
{
	public sealed class HighlightingStyleSyncItem : SyncItem
	{
		public string Name { get; set; }
	}
}

namespace Logos.Documents.Contracts.ReadingPlans
{
	public sealed class ReadingPlanStatusSyncItem : SyncItem
	{
		public string PlanId { get; set; }
	}

	public sealed class ReadingPlanSyncItem : SyncItem
	{
		public string Title { get; set; }
	}
}
