using System;
using Android.Content;

namespace Torbevex.ReaderApp.Android.Utility
{
    /// <summary>
    /// A broadcast receiver that invokes a delegate on receive.
    /// </summary>
    public class OurBroadcastReceiver: BroadcastReceiver
    {
        private System.Action<Context, Intent> m_onReceive;

        /// <param name="onReceive">The delegate to invoke on receive.</param>
        public OurBroadcastReceiver(System.Action<Context, Intent> onReceive)
        {
            // Rejecting null here lets OnReceive invoke the delegate without a check.
            if (onReceive == null)
                throw new ArgumentNullException("onReceive");
            m_onReceive = onReceive;
        }

        public override void OnReceive(Context context, Intent intent) => m_onReceive(context, intent);
    }
}
