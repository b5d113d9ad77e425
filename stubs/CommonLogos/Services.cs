// Stand-in for the Java host's bound API (Com.Logos.Commonlogos services, LogosServicesProviders, Com.Logos.Dotnet, CommonLogosBinding.Additions): plain in-memory stand-in that the Host or a test fills.
using System;
using System.Collections.Generic;
using Android.Content;
using Com.Logos.Commonlogos.LogosServices;
using Com.Logos.Lbxlsreader;
using Com.Logos.Sync.Client;
using Object = Java.Lang.Object;

namespace Com.Logos.Commonlogos
{
	public static class CommonLogosServices
	{
		public static ProductConfiguration ProductConfiguration { get; set; } = new ProductConfiguration();
		public static LibraryCatalog LibraryCatalog { get; set; } = new LibraryCatalog();
		public static JavaOpenResourceHelper OpenResourceHelper { get; set; } = new JavaOpenResourceHelper();
		public static LicenseManager LicenseManager { get; set; } = new LicenseManager();
		public static RegistrationManager RegistrationManager { get; set; } = new RegistrationManager();
		public static ReadingPlanManager ReadingPlanManager { get; set; } = new ReadingPlanManager();
		public static SyncComponentsManager HighlightingManager { get; set; } = new SyncComponentsManager("HighlightingStyle");
		public static SyncComponentsManager ReadingProgressManager { get; set; } = new SyncComponentsManager("ReadingProgress");
		public static SyncComponentsManager CustomMetadataManager { get; set; } = new SyncComponentsManager("CustomMetadata");
		public static SyncComponentsManager FavoritesManager { get; set; } = new SyncComponentsManager("Favorites");
		public static SyncComponentsManager PreferencesManager { get; set; } = new SyncComponentsManager("Preferences");
		public static SyncComponentsManager ResourceCollectionsManager { get; set; } = new SyncComponentsManager("ResourceCollections");
		public static SyncComponentsManager ResourceUsesManager { get; set; } = new SyncComponentsManager("ResourceUses");
		public static SyncComponentsManager ResourceSyncManager { get; set; } = new SyncComponentsManager("MobileResources");
	}

	public sealed class ProductConfiguration : Object
	{
		public string ProductName { get; set; } = "ReaderApp";
		public string ConsumerToken { get; set; } = "";
		public string ConsumerSecret { get; set; } = "";
		public bool IsLiturgicalApp { get; set; }
		public bool ReadingPlans { get; set; }

		public bool SupportsReadingPlans() => ReadingPlans;
	}

	public sealed class LicenseManager : Object
	{
		public bool IsSermonFeatureUnlocked { get; private set; }

		public void Unlock() => IsSermonFeatureUnlocked = true;
	}

	public sealed class RegistrationManager : Object
	{
		public long AppRegistrationId { get; set; } = -1;
	}

	// One host sync manager: the sync client components it hands out (by default one in-memory repository and service).
	public class SyncComponentsManager : Object, ISyncClientComponentsProvider
	{
		public SyncComponentsManager(string name) =>
			Components.Add(new SyncClientComponents(name, new MemorySyncClientRepository(name), new MemorySyncService(name)));

		public IList<SyncClientComponents> Components { get; } = new List<SyncClientComponents>();

		public IList<SyncClientComponents> InitializeSyncClientComponents() => Components;
	}

	public sealed class ReadingPlanManager : SyncComponentsManager
	{
		public ReadingPlanManager()
			: base("ReadingPlan")
		{
		}

		public IDictionary<string, string> GroupIds { get; } = new Dictionary<string, string>();

		public string GetGroupId(string documentId) => GroupIds.TryGetValue(documentId, out var groupId) ? groupId : null;
	}

	public interface IEnvironmentSetupManager : Android.Runtime.IJavaObject
	{
		void EnsureSetup();
	}

	public sealed class LogosServicesProviders : Object
	{
		LogosServicesProviders(Dictionary<string, IServiceCreator> creators) => m_creators = creators;

		public ICollection<string> Names => m_creators.Keys;

		public Object GetService(string name) => m_creators.TryGetValue(name, out var creator) ? creator.Create(Android.App.Application.Context) : null;

		public sealed class Builder : Object
		{
			public Builder PutProvider(string name, IServiceCreator creator)
			{
				m_creators[name] = creator;
				return this;
			}

			public LogosServicesProviders Build() => new LogosServicesProviders(new Dictionary<string, IServiceCreator>(m_creators));

			readonly Dictionary<string, IServiceCreator> m_creators = new Dictionary<string, IServiceCreator>();
		}

		readonly Dictionary<string, IServiceCreator> m_creators;
	}
}

namespace Com.Logos.Commonlogos.LogosServices
{
	public interface IServiceCreator : Android.Runtime.IJavaObject
	{
		Object Create(Context context);
	}
}

namespace CommonLogosBinding.Additions
{
	public sealed class InlineServiceCreator : Object, IServiceCreator
	{
		public InlineServiceCreator(Func<Context, Object> create) => m_create = create;

		public Object Create(Context context) => m_create(context);

		readonly Func<Context, Object> m_create;
	}
}

namespace Com.Logos.Dotnet
{
	public abstract class DotNetInitializer : Object
	{
		public abstract void ForceLocale(Java.Util.Locale locale);
		public abstract void RegisterServices(Commonlogos.LogosServicesProviders.Builder builder);
		public abstract void InitializeCore(Context applicationContext);
	}

	public abstract class DotNetInstantiator : Object
	{
		public Object Instantiate(string name, params Object[] parameters) => DoInstantiate(name, parameters);

		protected abstract Object DoInstantiate(string name, params Object[] parameters);
	}
}

namespace Com.Logos.Commonlogos.Tracking
{
	public interface IStartupTracker : Android.Runtime.IJavaObject
	{
		string InitialView { get; set; }
		bool RestoredState { get; set; }
		bool IsTimerRunning { get; }
		void StartTimer();
		Java.Lang.Long StopTimer();
	}
}

namespace Com.Logos.Notestool
{
	public interface INotesToolSyncService : Android.Runtime.IJavaObject
	{
		bool IsSyncing { get; }
		void UpdateAnchors();
	}
}

namespace Com.Torbevex.Xamarin.Android.Api
{
	public sealed class XamarinApi : Object
	{
		public static XamarinApi Instance() => s_instance;

		static readonly XamarinApi s_instance = new XamarinApi();
	}
}

namespace Com.Torbevex.Homepageprayerlistapi
{
	public interface IPrayerListApi : Android.Runtime.IJavaObject
	{
		IList<PrayerListDto> PrayerLists { get; }
	}

	public sealed class PrayerListDto : Object
	{
		public PrayerListDto(string documentId, string title, bool isToday, string day, IList<string> prayers, int moreCount, int status)
		{
			DocumentId = documentId;
			Title = title;
			IsToday = isToday;
			Day = day;
			Prayers = prayers;
			MoreCount = moreCount;
			Status = status;
		}

		public string DocumentId { get; }
		public string Title { get; }
		public bool IsToday { get; }
		public string Day { get; }
		public IList<string> Prayers { get; }
		public int MoreCount { get; }
		public int Status { get; }
	}
}
