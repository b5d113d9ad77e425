/*
 * Provides the app's connectivity type (none, Wi-Fi or cellular) and raises a property-changed
 * notification for it whenever the monitor sees the connected or Wi-Fi status change. The
 * constructor starts a NetworkConnectivityMonitor on the application context, with a listener that
 * points back at this service; the monitor is kept only in a local variable. ConnectivityType is
 * never cached: each read queries the ConnectivityManager directly, so its value reflects the
 * system at the moment of reading, even between notifications.
 */
using System;
using System.Linq.Expressions;

using Android.App;
using Android.Content;
using Android.Net;
using Libronix.Utility;
using Libronix.Utility.Logging;
using Logos.Mobile;

namespace Torbevex.ReaderApp.Android.Utility
{
    /// <summary>
    /// Uses NetworkConnectivityMonitor to monitor network connectivity.
    /// </summary>
    public sealed class NetworkConnectivityService : NotifyPropertyChangedBase, INetworkConnectivityService
    {
        public NetworkConnectivityService()
        {
            m_connectivityManager = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);

            var monitor = new NetworkConnectivityMonitor(Application.Context);
            monitor.StartMonitoring(new OnNetworkConnectivityChangedListener() { Service = this });
        }

        /// <summary>
        /// Any connected network that is not Wi-Fi maps to Cellular; for example, a connected
        /// Ethernet network also returns Cellular.
        /// </summary>
        public NetworkConnectivityType ConnectivityType
        {
            get
            {
                var info = m_connectivityManager.ActiveNetworkInfo;
                if (info == null || !info.IsConnected)
                    return NetworkConnectivityType.None;

                if (info.Type == global::Android.Net.ConnectivityType.Wifi)
                    return NetworkConnectivityType.Wifi;

                return NetworkConnectivityType.Cellular;
            }
        }

        /// <summary>
        /// The property name is taken once from the expression, so the raised notification name
        /// tracks the real property name.
        /// </summary>
        public static readonly string ConnectivityTypeProperty = ExpressionUtility.GetPropertyName((NetworkConnectivityService x) => x.ConnectivityType);

        private readonly ConnectivityManager m_connectivityManager;

        private static readonly Logger Log = LogManager.GetLogger(nameof(NetworkConnectivityService));

        /// <summary>
        /// Holds the service through a public field that is set when the listener is created. It
        /// ignores the flag values and only signals that ConnectivityType should be read again.
        /// </summary>
        private class OnNetworkConnectivityChangedListener : NetworkConnectivityMonitor.IOnNetworkConnectivityChangedListener
        {
            public NetworkConnectivityService Service;

            public void OnNetworkConnectivityChanged(bool wasConnected, bool isConnected, bool wasWifi, bool isWifi)
            {
                Log.Debug("Connectivity changed to {0} {1} {2} {3}", wasConnected, isConnected, wasWifi, isWifi);
                Service.RaisePropertyChanged(ConnectivityTypeProperty);
            }
        }
    }
}
