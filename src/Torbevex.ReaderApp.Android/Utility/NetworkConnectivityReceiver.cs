/*
 * Receives Android connectivity broadcasts and passes the current active network info to a
 * callback. RegisterReceiver subscribes a receiver to the connectivity action and returns the
 * active network info read immediately afterwards, which callers can use as a starting state;
 * UnregisterReceiver removes the registration. OnReceive reads the network info from the system's
 * connectivity manager, not from the intent.
 */
using System;

using Android.App;
using Android.Content;
using Android.Net;
using Libronix.Utility.Logging;

namespace Torbevex.ReaderApp.Android.Utility
{
    /// <summary>
    /// Wrapper around Android network connectivity broadcasts.
    /// </summary>
    public sealed class NetworkConnectivityReceiver : BroadcastReceiver
    {
        public NetworkConnectivityReceiver(Action<NetworkInfo> fnOnStateUpdated)
        {
            m_fnOnStateUpdated = fnOnStateUpdated;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // Intents with any other action are ignored. The filter in RegisterReceiver subscribes
            // only to this action.
            if (intent.Action == ConnectivityManager.ConnectivityAction)
            {
                // This is null when no network is active, and the null is passed on to the
                // callback.
                var networkInfo = NetworkConnectivityUtility.GetActiveNetworkInfo(context);
                Log.Info("registerReciever isConnected={0}, type={1}",
                    networkInfo != null && networkInfo.IsConnected,
                    networkInfo?.Type);

                OnStateUpdated(networkInfo);
            }
        }

        public static NetworkInfo RegisterReceiver(Context context, NetworkConnectivityReceiver receiver)
        {
            if (context == null)
                throw new ArgumentNullException(nameof(context));
            if (receiver == null)
                throw new ArgumentNullException(nameof(receiver));

            var filter = new IntentFilter();
            filter.AddAction(ConnectivityManager.ConnectivityAction);

            context.RegisterReceiver(receiver, filter);

            var networkInfo = NetworkConnectivityUtility.GetActiveNetworkInfo(context);
            Log.Info("registerReciever isConnected={0}, type={1}",
                    networkInfo != null && networkInfo.IsConnected,
                    networkInfo?.Type);

            return networkInfo;
        }

        /// <summary>
        /// Must be given the same context and receiver instance that were registered. Unlike
        /// RegisterReceiver, it does no null checks.
        /// </summary>
        public static void UnregisterReceiver(Context context, NetworkConnectivityReceiver receiver) => context.UnregisterReceiver(receiver);

        /// <summary>
        /// A null callback makes updates a no-op.
        /// </summary>
        private void OnStateUpdated(NetworkInfo networkInfo) => m_fnOnStateUpdated?.Invoke(networkInfo);

        private readonly Action<NetworkInfo> m_fnOnStateUpdated;

        private static readonly Logger Log = LogManager.GetLogger(nameof(NetworkConnectivityReceiver));
    }
}
