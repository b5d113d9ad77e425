/*
 * Converts sync data between the .NET Logos.Sync types and the Java-bound Com.Logos.Sync types, in
 * both directions. Sync items cross the boundary as JSON. Two lookup tables, built once in the
 * static constructor, pick the target type: .NET runtime type to Java class name, and Java
 * canonical class name to a JSON deserializer. Composite objects such as submit results,
 * conflicts, milestones, permissions and errors are rebuilt field by field, and they call the item
 * and nested converters for their parts. Most converters return null for null input, while a sync
 * item whose type has no table entry throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Libronix.Utility;
using Libronix.Utility.Json;
using Logos.Sync;
using Android.Runtime;
using SyncConflict = Com.Logos.Sync.SyncConflict;
using Type = System.Type;

namespace Torbevex.ReaderApp.Android.Sync
{
	public static class SyncConversionUtility
	{
		static SyncConversionUtility()
		{
			// Keyed by Java canonical class name, and each value deserializes JSON into the
			// matching .NET type through CreateDotNetSyncItem. The Java class name alone therefore
			// decides the .NET type that comes back.
			var dotNetSyncItemCreatorMapping = new Dictionary<string, Func<string, SyncItem>>
			{
				{ "com.logos.commonlogos.readingprogress.ReadingProgressSyncItem", CreateDotNetSyncItem<Logos.Documents.Contracts.ReadingProgress.ReadingProgressSyncItem> },
				{ "com.logos.commonlogos.resourcecollections.ResourceCollectionSyncItem", CreateDotNetSyncItem<Logos.Documents.Contracts.ResourceCollections.ResourceCollectionSyncItem> },
				{ "com.logos.commonlogos.resourceuse.ResourceUseSyncItem", CreateDotNetSyncItem<Logos.Documents.Contracts.LibraryCatalog.ResourceUseSyncItem> },
				{ "com.logos.digitallibrary.custommetadata.CustomMetadataSyncItem", CreateDotNetSyncItem<Logos.Documents.Contracts.CustomResourceMetadata.CustomResourceMetadataSyncItem> },
				{ "com.logos.digitallibrary.mobileresources.MobileResourcesSyncItem", CreateDotNetSyncItem<Logos.Documents.Contracts.MobileResources.V1.MobileResourceSyncItem> },
				{ "com.logos.digitallibrary.PreferencesSyncItem", CreateDotNetSyncItem<Logos.Preferences.PreferencesSyncItem> },
				{ "com.logos.documents.contracts.favorites.FavoritesSyncItem", CreateDotNetSyncItem<Logos.Documents.Contracts.Favorites.FavoritesSyncItem> },
				{ "com.logos.documents.contracts.highlighting.HighlightingStyleSyncItem", CreateDotNetSyncItem<Logos.Documents.Contracts.Highlighting.V1.HighlightingStyleSyncItem> },
				{ "com.logos.documents.contracts.readingplan.ReadingPlanStatusSyncItem", CreateDotNetSyncItem<Logos.Documents.Contracts.ReadingPlans.ReadingPlanStatusSyncItem> },
				{ "com.logos.documents.contracts.readingplan.ReadingPlanSyncItem", CreateDotNetSyncItem<Logos.Documents.Contracts.ReadingPlans.ReadingPlanSyncItem> },
			};
			// Stored read-only in a static readonly field, so the table cannot change after the
			// static constructor finishes.
			s_dotNetSyncItemCreatorMapping = dotNetSyncItemCreatorMapping.AsReadOnly();

			// Reverse table keyed by exact runtime type, so a subclass of a listed type is not
			// found. Entries must mirror the table above: a type listed in only one of them
			// converts one way and throws NotSupportedException the other way.
			var javaTypeNameMapping = new Dictionary<Type, string>
			{
				{ typeof(Logos.Documents.Contracts.CustomResourceMetadata.CustomResourceMetadataSyncItem), "com.logos.digitallibrary.custommetadata.CustomMetadataSyncItem" },
				{ typeof(Logos.Documents.Contracts.ReadingProgress.ReadingProgressSyncItem), "com.logos.commonlogos.readingprogress.ReadingProgressSyncItem" },
				{ typeof(Logos.Documents.Contracts.ResourceCollections.ResourceCollectionSyncItem), "com.logos.commonlogos.resourcecollections.ResourceCollectionSyncItem" },
				{ typeof(Logos.Documents.Contracts.LibraryCatalog.ResourceUseSyncItem), "com.logos.commonlogos.resourceuse.ResourceUseSyncItem" },
				{ typeof(Logos.Documents.Contracts.MobileResources.V1.MobileResourceSyncItem), "com.logos.digitallibrary.mobileresources.MobileResourcesSyncItem" },
				{ typeof(Logos.Preferences.PreferencesSyncItem), "com.logos.digitallibrary.PreferencesSyncItem" },
				{ typeof(Logos.Documents.Contracts.Favorites.FavoritesSyncItem), "com.logos.documents.contracts.favorites.FavoritesSyncItem" },
				{ typeof(Logos.Documents.Contracts.Highlighting.V1.HighlightingStyleSyncItem), "com.logos.documents.contracts.highlighting.HighlightingStyleSyncItem" },
				{ typeof(Logos.Documents.Contracts.ReadingPlans.ReadingPlanStatusSyncItem), "com.logos.documents.contracts.readingplan.ReadingPlanStatusSyncItem" },
				{ typeof(Logos.Documents.Contracts.ReadingPlans.ReadingPlanSyncItem), "com.logos.documents.contracts.readingplan.ReadingPlanSyncItem" },
			};
			s_javaTypeNameMapping = javaTypeNameMapping.AsReadOnly();
		}

		/// <summary>
		/// Null input gives null, and a null element becomes a null entry. An item of an unmapped
		/// type raises NotSupportedException when it is converted.
		/// </summary>
		public static Java.Util.ICollection ConvertToJavaSyncItems(IEnumerable<SyncItem> items)
		{
			if (items == null)
				return null;

			return JavaEnumerableUtility.ToJavaArrayList(items.Select(ConvertToJavaSyncItem));
		}

		/// <summary>
		/// Select is deferred, so items are converted only as the returned sequence is enumerated.
		/// A NotSupportedException for an unmapped Java class therefore appears during enumeration,
		/// not at this call.
		/// </summary>
		public static IEnumerable<SyncItem> ConvertToDotNetSyncItems(IEnumerable<Com.Logos.Sync.SyncItem> javaItems)
		{
			if (javaItems == null)
				return null;

			return JavaEnumerableUtility.JavaCast<Com.Logos.Sync.SyncItem>(javaItems).Select(ConvertToDotNetSyncItem);
		}

		public static Com.Logos.Sync.SyncItem ConvertToJavaSyncItem(SyncItem item)
		{
			if (item == null)
				return null;

			string type;
			// TryGetValue leaves type null when the key is missing, which is why the result is
			// checked for null instead of the returned bool.
			s_javaTypeNameMapping.TryGetValue(item.GetType(), out type);
			if (type == null)
				throw new NotSupportedException(StringUtility.FormatInvariant(".NET SyncItem to java SyncItem mapping does not exist for type {0}", item.GetType().Name));

			// The .NET item is serialized to JSON, and the Java factory builds the object of the
			// class named by the table. For example, a Logos.Preferences.PreferencesSyncItem
			// becomes class com.logos.digitallibrary.PreferencesSyncItem.
			return Com.Logos.Sync.SyncItemFactory.CreateSyncItem(JsonUtility.ToJson(item), type);
		}

		public static SyncItem ConvertToDotNetSyncItem(Java.Lang.Object syncItem)
		{
			if (syncItem == null)
				return null;

			Func<string, SyncItem> createSyncItem;
			// The lookup uses the object's runtime Java class. For example, an instance of
			// com.logos.documents.contracts.favorites.FavoritesSyncItem selects the
			// FavoritesSyncItem deserializer.
			s_dotNetSyncItemCreatorMapping.TryGetValue(syncItem.Class.CanonicalName, out createSyncItem);
			if (createSyncItem == null)
				throw new NotSupportedException(StringUtility.FormatInvariant("Java SyncItem to .NET SyncItem mapping does not exist for type {0}", syncItem.Class.CanonicalName));

			// The parameter is typed as Java.Lang.Object, so it is cast to the Java SyncItem to
			// get its JSON form before the chosen deserializer runs.
			var json = syncItem.JavaCast<global::Com.Logos.Sync.SyncItem>().ToJson();
			return createSyncItem(json);
		}

		/// <summary>
		/// Only a .NET-to-Java direction exists here, and it copies the eight counters one for one.
		/// </summary>
		public static Com.Logos.Sync.Client.SyncClientSyncResult ConvertToJavaSyncClientSyncResult(Logos.Sync.Client.SyncClientSyncResult dotNetResult)
		{
			if (dotNetResult == null)
				return null;

			return new Com.Logos.Sync.Client.SyncClientSyncResult
			{
				UploadSuccessCount = dotNetResult.UploadSuccessCount,
				UploadConflictCount = dotNetResult.UploadConflictCount,
				UploadErrorCount = dotNetResult.UploadErrorCount,
				GainedPermissionCount = dotNetResult.GainedPermissionCount,
				LostPermissionCount = dotNetResult.LostPermissionCount,
				DownloadSuccessCount = dotNetResult.DownloadSuccessCount,
				DownloadNeededCount = dotNetResult.DownloadNeededCount,
				DownloadErrorCount = dotNetResult.DownloadErrorCount,
			};
		}

		public static Com.Logos.Sync.SyncMilestones ConvertToJavaSyncMilestones(Logos.Sync.SyncMilestones milestones)
		{
			if (milestones == null)
				return null;

			// Each milestone is converted on its own, so a missing inner milestone stays null on
			// the Java side.
			return new Com.Logos.Sync.SyncMilestones
			{
				PermissionMilestone = ConvertToJavaSyncMilestone(milestones.PermissionMilestone),
				ItemMilestone = ConvertToJavaSyncMilestone(milestones.ItemMilestone),
			};
		}

		public static Logos.Sync.SyncMilestones ConvertToDotNetSyncMilestones(Com.Logos.Sync.SyncMilestones milestones)
		{
			if (milestones == null)
				return null;

			return new Logos.Sync.SyncMilestones
			{
				PermissionMilestone = ConvertToDotNetSyncMilestone(milestones.PermissionMilestone),
				ItemMilestone = ConvertToDotNetSyncMilestone(milestones.ItemMilestone),
			};
		}

		public static SyncMilestone? ConvertToDotNetSyncMilestone(Com.Logos.Sync.SyncMilestone milestone)
		{
			if (milestone == null)
				return null;

			// The Java revision number passes through ConvertToDotNetLong before the .NET
			// milestone is rebuilt from it and the item id.
			return Logos.Sync.SyncMilestone.FromRevisionNumberAndItemId(ConversionUtility.ConvertToDotNetLong(milestone.RevisionNumber), milestone.ItemId);
		}

		public static Com.Logos.Sync.SyncMilestone ConvertToJavaSyncMilestone(Logos.Sync.SyncMilestone? syncMilestone)
		{
			// A nullable with no value maps to a null Java object, matching the null case of
			// ConvertToDotNetSyncMilestone.
			if (!syncMilestone.HasValue)
				return null;

			var revisionNumber = ConversionUtility.ConvertToJavaLong(syncMilestone.Value.RevisionNumber);
			var itemId = syncMilestone.Value.ItemId;
			return Com.Logos.Sync.SyncMilestone.FromRevisionNumberAndItemId(revisionNumber, itemId);
		}

		public static Com.Logos.Sync.SyncPermission ConvertToJavaSyncPermission(SyncPermission permission)
		{
			if (permission == null)
				return null;

			// An unknown HasAccess (null) collapses to false, so converting back yields false
			// rather than null.
			return new Com.Logos.Sync.SyncPermission
			{
				Id = permission.Id,
				Rev = ConversionUtility.ConvertToJavaLong(permission.RevisionNumber),
				Access = permission.HasAccess ?? false,
			};
		}

		public static SyncPermission ConvertToDotNetSyncPermission(Com.Logos.Sync.SyncPermission javaPermission)
		{
			if (javaPermission == null)
				return null;

			return new SyncPermission
			{
				Id = javaPermission.Id,
				RevisionNumber = ConversionUtility.ConvertToDotNetLong(javaPermission.Rev),
				HasAccess = javaPermission.Access,
			};
		}

		public static Com.Logos.Sync.SyncSubmitResult ConvertToJavaSyncSubmitResult(SyncSubmitResult<SyncItem> result)
		{
			if (result == null)
				return null;

			// Null Conflicts and Errors become empty Java collections. Each conflict converts its
			// four items, so an unmapped item type inside a conflict throws here.
			return new Com.Logos.Sync.SyncSubmitResult
			{
				V = result.Version,
				Rev = ConversionUtility.ConvertToJavaLong(result.NewRevisionNumber),
				Success = result.SuccessfulItemIds.ToReadOnlyCollection(),
				Conflicts = result.Conflicts.EmptyIfNull().Select(ConvertToJavaSyncConflict).ToReadOnlyCollection(),
				Errors = result.Errors.EmptyIfNull().Select(ConvertToJavaSyncError).ToReadOnlyCollection(),
			};
		}

		public static SyncSubmitResult<SyncItem> ConvertToDotNetSyncSubmitResult(Com.Logos.Sync.SyncSubmitResult javaResult)
		{
			if (javaResult == null)
				return null;

			// Java collections are cast element by element, Success entries are cast to string,
			// and null Java lists become empty .NET collections.
			return new SyncSubmitResult<SyncItem>
			{
				Version = javaResult.V,
				NewRevisionNumber = ConversionUtility.ConvertToDotNetLong(javaResult.Rev),
				SuccessfulItemIds = javaResult.Success.EmptyIfNull().Cast<string>().ToReadOnlyCollection(),
				Conflicts = JavaEnumerableUtility.JavaCast<SyncConflict>(javaResult.Conflicts.EmptyIfNull()).Select(ConvertToDotNetSyncConflict).ToReadOnlyCollection(),
				Errors = JavaEnumerableUtility.JavaCast<Com.Logos.Sync.SyncError>(javaResult.Errors.EmptyIfNull()).Select(ConvertToDotNetSyncError).ToReadOnlyCollection(),
			};
		}

		public static SyncError ConvertToDotNetSyncError(Com.Logos.Sync.SyncError javaError)
		{
			if (javaError == null)
				return null;

			// Details are taken from the Java object's string form and parsed as JSON, while null
			// Details stay null.
			return new SyncError
			{
				SubmittedItemId = javaError.Id,
				ErrorCode = javaError.Code,
				ErrorMessage = javaError.Msg,
				Details = javaError.Details == null ? null : JsonUtility.ToJToken(javaError.Details.ToString()),
			};
		}

		public static Com.Logos.Sync.SyncError ConvertToJavaSyncError(SyncError error)
		{
			if (error == null)
				return null;

			// The .NET Details token is serialized to a JSON string, which is what
			// ConvertToDotNetSyncError later parses back.
			return new Com.Logos.Sync.SyncError
			{
				Id = error.SubmittedItemId,
				Code = error.ErrorCode,
				Msg = error.ErrorMessage,
				Details = error.Details == null ? null : (Java.Lang.Object) JsonUtility.ToJson(error.Details),
			};
		}

		public static SyncConflict<SyncItem> ConvertToDotNetSyncConflict(SyncConflict javaConflict)
		{
			if (javaConflict == null)
				return null;

			// Recommendation is converted through a method that throws ArgumentNullException when
			// it is missing, while the four item fields may each be null.
			return new SyncConflict<SyncItem>
			{
				SubmittedItemId = javaConflict.SubmittedItemId,
				Recommendation = ConvertToDotNetSyncConflictResolution(javaConflict.Recommendation),
				OriginalItem = ConvertToDotNetSyncItem(javaConflict.OriginalItem),
				ConflictingItem = ConvertToDotNetSyncItem(javaConflict.ConflictingItem),
				SubmittedItem = ConvertToDotNetSyncItem(javaConflict.SubmittedItem),
				RecommendedItem = ConvertToDotNetSyncItem(javaConflict.RecommendedItem),
			};
		}

		public static SyncConflict ConvertToJavaSyncConflict(SyncConflict<SyncItem> conflict)
		{
			if (conflict == null)
				return null;

			return new SyncConflict
			{
				SubmittedItemId = conflict.SubmittedItemId,
				Recommendation = ConvertToJavaSyncConflictResolution(conflict.Recommendation),
				OriginalItem = ConvertToJavaSyncItem(conflict.OriginalItem),
				ConflictingItem = ConvertToJavaSyncItem(conflict.ConflictingItem),
				SubmittedItem = ConvertToJavaSyncItem(conflict.SubmittedItem),
				RecommendedItem = ConvertToJavaSyncItem(conflict.RecommendedItem),
			};
		}

		/// <summary>
		/// The mapping goes through the integer value, so the .NET enum and the Java values must
		/// keep the same numbering. For example, .NET member value 2 becomes whatever ForValue
		/// returns for 2.
		/// </summary>
		public static global::Com.Logos.Sync.SyncConflictResolution ConvertToJavaSyncConflictResolution(Logos.Sync.SyncConflictResolution resolution)
		{
			return Com.Logos.Sync.SyncConflictResolution.ForValue((int)resolution);
		}

		/// <summary>
		/// Throws instead of returning null because the result is a non-nullable enum.
		/// </summary>
		public static SyncConflictResolution ConvertToDotNetSyncConflictResolution(Com.Logos.Sync.SyncConflictResolution javaConflictResolution)
		{
			if (javaConflictResolution == null)
				throw new ArgumentNullException("javaConflictResolution");

			// The cast does not check the value, so an integer with no named .NET member still
			// becomes an enum value.
			return (SyncConflictResolution)javaConflictResolution.Value;
		}

		public static Com.Logos.Sync.SyncSubmitItemsSettings ConvertToJavaSyncSubmitItemsSettings(SyncSubmitItemsSettings settings)
		{
			if (settings == null)
				return null;

			// CanPatch is the only setting carried across.
			return new Com.Logos.Sync.SyncSubmitItemsSettings(settings.CanPatch);
		}

		public static SyncSubmitItemsSettings ConvertToDotNetSyncSubmitItemsSettings(Com.Logos.Sync.SyncSubmitItemsSettings javaSettings)
		{
			if (javaSettings == null)
				return null;

			return new SyncSubmitItemsSettings
			{
				CanPatch = javaSettings.CanPatch,
			};
		}

		/// <summary>
		/// Mapped by integer value, like the conflict resolution, so both sides must keep matching
		/// numbering.
		/// </summary>
		public static Com.Logos.Sync.Client.SyncManagerState ConvertToJavaSyncManagerState(Logos.Sync.Client.SyncManagerState state)
		{
			return Com.Logos.Sync.Client.SyncManagerState.ForValue((int)state);
		}

		/// <summary>
		/// Only the name and the failed flag are carried into the new Java state.
		/// </summary>
		public static Com.Logos.Sync.Client.SyncClientState ConvertToJavaSyncClientState(Logos.Sync.Client.SyncClientState state)
		{
			return new Com.Logos.Sync.Client.SyncClientState(state.Name, state.Failed);
		}

		/// <summary>
		/// The generic deserializer behind each entry of the creator table. Null JSON yields null,
		/// and the input settings are built for the specific type T.
		/// </summary>
		private static SyncItem CreateDotNetSyncItem<T>(string json)
			where T : SyncItem, new()
		{
			if (json == null)
				return null;

			return JsonUtility.FromJson<T>(json, SyncJsonUtility.CreateInputSettings<T>());
		}

		/// <summary>
		/// Java canonical class name to deserializer, read by ConvertToDotNetSyncItem.
		/// </summary>
		static readonly System.Collections.ObjectModel.ReadOnlyDictionary<string, Func<string, SyncItem>> s_dotNetSyncItemCreatorMapping;
		/// <summary>
		/// .NET runtime type to Java class name, read by ConvertToJavaSyncItem.
		/// </summary>
		static readonly System.Collections.ObjectModel.ReadOnlyDictionary<Type, string> s_javaTypeNameMapping;
	}
}
