/*
 * Tracks whether the device is connected and whether that connection is Wi-Fi, caching both flags
 * and telling a listener when either one changes. StartMonitoring registers a
 * NetworkConnectivityReceiver and seeds the flags from the active network at that moment. From
 * then on, each broadcast is posted to the main looper, where the flags are compared and updated.
 * Whether monitoring is on depends only on whether a receiver is held: calling StartMonitoring
 * again does nothing, and StopMonitoring unregisters and drops the receiver. The flags keep their
 * last values after stopping.
 */
using Android.Content;
using Android.Net;
using Android.OS;
using Libronix.Utility.Logging;
using System;

namespace Torbevex.ReaderApp.Android.Utility
{
    /// <summary>
    /// Monitors network connectivity and notifies interested parties on changes.
    /// </summary>
    public sealed class NetworkConnectivityMonitor
    {
        public NetworkConnectivityMonitor(Context context)
        {
            m_context = context;
            // Bound to the main looper, so flag updates and listener calls all run one after
            // another on the UI thread.
            m_handler = new Handler(Looper.MainLooper);
        }

        /// <summary>
        /// Returns true when connected to the network, false otherwise.
        /// </summary>
        public bool IsConnected() => m_connected;

        /// <summary>
        /// Returns true when on wifi.
        /// </summary>
        public bool IsConnectedToWifi() => m_wifi;

        /// <summary>
        /// Start monitoring the connection on a background thread so that the UI thread is not
        /// impacted.
        /// </summary>
        /// <param name="listener">Listener that will be invoked when connection is changed.</param>
        public void StartMonitoring(IOnNetworkConnectivityChangedListener listener)
        {
            if (!IsMonitoring())
            {
                // Runs when the receiver reports a broadcast. The comparison and update are
                // deferred to the main thread through the handler.
                void onStateUpdated(NetworkInfo networkInfo)
                {
                    m_handler.Post(() =>
                    {
                        var isConnected = networkInfo != null && networkInfo.IsConnected;
                        var wasConnected = m_connected;

                        var isWifi = networkInfo != null && networkInfo.IsConnected && networkInfo.Type == ConnectivityType.Wifi;
                        var wasWifi = m_wifi;

                        // Checked again inside the posted action, because StopMonitoring can run
                        // between the broadcast and the posted action executing. Updates that
                        // arrive after stopping are dropped.
                        if (IsMonitoring())
                        {
                            // The listener is notified only on a real change. For example, moving
                            // from Wi-Fi to cellular keeps connected true but changes wifi from
                            // true to false, so the listener fires; a repeated broadcast with the
                            // same state fires nothing.
                            if (isConnected != wasConnected || isWifi != wasWifi)
                            {
                                m_connected = isConnected;
                                m_wifi = isWifi;

                                Log.Info("Network changed: connected={0}, wifi={1}", m_connected, m_wifi);
                                listener?.OnNetworkConnectivityChanged(wasConnected, isConnected, wasWifi, isWifi);
                            }
                        }
                    });
                }

                m_networkReceiver = new NetworkConnectivityReceiver(onStateUpdated);

                // The flags are seeded from the network info read right after registration. The
                // listener is not called for this initial state.
                var networkInfo = NetworkConnectivityReceiver.RegisterReceiver(m_context, m_networkReceiver);
                m_connected = networkInfo != null && networkInfo.IsConnected;
                m_wifi = networkInfo != null && networkInfo.IsConnected && networkInfo.Type == ConnectivityType.Wifi;

                Log.Info("Started monitoring, connected={0}, wifi={1}", m_connected, m_wifi);
            }
        }

        /// <summary>
        /// Stop monitoring network connectivity.
        /// </summary>
        public void StopMonitoring()
        {
            if (IsMonitoring())
            {
                NetworkConnectivityReceiver.UnregisterReceiver(m_context, m_networkReceiver);
                m_networkReceiver = null;
            }
        }

        private bool IsMonitoring() => m_networkReceiver != null;

        private readonly Handler m_handler;
        private readonly Context m_context;

        private NetworkConnectivityReceiver m_networkReceiver;

        private bool m_connected;
        private bool m_wifi;

        private static readonly Logger Log = LogManager.GetLogger(nameof(NetworkConnectivityMonitor));

        public interface IOnNetworkConnectivityChangedListener
        {
            void OnNetworkConnectivityChanged(bool wasConnected, bool isConnected, bool wasWifi, bool isWifi);
        }
    }
}
