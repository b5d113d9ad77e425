/*
 * Supplies platform hooks for MvvmCross setup: an empty first-chance step, a connectivity service
 * registration, the counting lifetime monitor, and no extra view assemblies.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Logos.Mobile;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;

namespace Torbevex.ReaderApp.Android.Utility
{
    public static class AndroidSetupUtility
    {
        public static void InitializeFirstChance(MvxAndroidSetup setup)
        {
        }

        public static void InitializePlatformServices(MvxAndroidSetup setup)
        {
            // NetworkConnectivityService, and with it its broadcast receiver registration, is
            // constructed only when first resolved.
            Mvx.LazyConstructAndRegisterSingleton<INetworkConnectivityService, NetworkConnectivityService>();
        }

        public static MvxAndroidLifetimeMonitor CreateLifetimeMonitor() => new ActiveLifetimeMonitor();

        public static IEnumerable<Assembly> GetViewAssemblies()
        {
            return Enumerable.Empty<Assembly>();
        }
    }
}
