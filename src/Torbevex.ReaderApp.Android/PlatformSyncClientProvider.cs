/*
 * Builds the app's sync clients. It gathers the shared services that supply sync components, and
 * adds two more only when their conditions hold. Every component that each provider returns
 * becomes a SyncClient tied to the given user event manager. The Java-side repository and service
 * of each component are wrapped before they are handed to SyncClient.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Com.Logos.Commonlogos;
using Com.Logos.Sync.Client;
using Torbevex.ReaderApp.Android.Sync;
using Torbevex.ReaderApp.Core;
using Libronix.Utility;
using Logos.Sync.Client;

namespace Torbevex.ReaderApp.Android
{
	public class PlatformSyncClientProvider : IPlatformSyncClientProvider
	{
		public ReadOnlyCollection<SyncClient> CreateClients(IUserEventManager userEventManager)
		{
			var syncClientComponentsProviders = new List<ISyncClientComponentsProvider>
			{
				CommonLogosServices.HighlightingManager,
				CommonLogosServices.ReadingProgressManager,
				CommonLogosServices.CustomMetadataManager,
				CommonLogosServices.FavoritesManager,
				CommonLogosServices.PreferencesManager,
				CommonLogosServices.ResourceCollectionsManager,
				CommonLogosServices.ResourceUsesManager
			};
			// Reading plans take part in sync only when the product configuration supports them.
			if (CommonLogosServices.ProductConfiguration.SupportsReadingPlans())
				syncClientComponentsProviders.Add(CommonLogosServices.ReadingPlanManager);
			// Resource sync joins only when the app registration id is not -1.
			if (CommonLogosServices.RegistrationManager.AppRegistrationId != -1)
				syncClientComponentsProviders.Add(CommonLogosServices.ResourceSyncManager);

			// One provider can yield several components, so SelectMany flattens them. The clients
			// come out in the order of the providers in the list above.
			return syncClientComponentsProviders
				.SelectMany(x => x.InitializeSyncClientComponents())
				.Select(x => CreateSyncClient(x, userEventManager))
				.ToReadOnlyCollection();
		}

		private SyncClient CreateSyncClient(SyncClientComponents components, IUserEventManager userEventManager)
		{
			var syncClientRepositoryWrapper = new JavaSyncClientRepositoryWrapper(components.SyncClientRepository);
			var syncServiceWrapper = new JavaSyncServiceWrapper(components.SyncService);
			// Each client's user events are named after its repository's sync item name, so events
			// from different sync items can be told apart.
			var syncClientSettings = new SyncClientSettings { UserEventManager = userEventManager, UserEventName = syncClientRepositoryWrapper.SyncItemName };
			return new SyncClient(syncClientRepositoryWrapper, syncServiceWrapper, syncClientSettings);
		}
	}
}
