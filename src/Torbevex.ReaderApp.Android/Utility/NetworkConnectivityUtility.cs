/*
 * Static helpers that read the active network from the system ConnectivityManager. IsConnected is
 * true only when an active network exists and reports the Connected state.
 */
using Android.Content;
using Android.Net;

namespace Torbevex.ReaderApp.Android.Utility
{
    /// <summary>
    /// Utility methods for connectivity
    /// </summary>
    public sealed class NetworkConnectivityUtility
    {
        public static bool IsConnected(Context context)
        {
            var info = GetActiveNetworkInfo(context);
            return info != null && info.GetState() == NetworkInfo.State.Connected;
        }

        public static NetworkInfo GetActiveNetworkInfo(Context context)
        {
            // The active network info is null when no network is active.
            var cm = context.GetSystemService(Context.ConnectivityService) as ConnectivityManager;
            return cm.ActiveNetworkInfo;
        }
    }
}
