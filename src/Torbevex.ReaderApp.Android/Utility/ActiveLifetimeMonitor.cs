/*
 * Tracks whether any activity is started by counting OnStart and OnStop callbacks, and reports
 * app-level lifetime changes from that count. Only the transitions fire: 0 to 1 fires
 * ActivatedFromMemory, and 1 to 0 fires Deactivated. Moving between activities, where the next one
 * starts before the previous one stops, keeps the count above zero and fires nothing.
 */
using Android.App;
using Libronix.Utility.Logging;
using Logos.Mobile.Lifecycle;
using MvvmCross.Core.Platform;
using MvvmCross.Droid.Views;

namespace Torbevex.ReaderApp.Android.Utility
{
    public class ActiveLifetimeMonitor : MvxAndroidLifetimeMonitor, IActiveLifetime
    {
        /// <summary>
        /// True while at least one started activity has not yet been stopped.
        /// </summary>
        public bool IsActive => m_startedActivityCount != 0;

        public override void OnStart(Activity activity)
        {
            base.OnStart(activity);

            m_startedActivityCount++;
            Log.Debug("Activity OnStart {0}, new started count: {1}", activity, m_startedActivityCount);

            if (m_startedActivityCount == 1)
                FireLifetimeChange(MvxLifetimeEvent.ActivatedFromMemory);
        }

        public override void OnStop(Activity activity)
        {
            base.OnStop(activity);

            m_startedActivityCount--;
            Log.Debug("Activity OnStop: {0}, new started count: {1}", activity, m_startedActivityCount);

            if (m_startedActivityCount == 0)
                FireLifetimeChange(MvxLifetimeEvent.Deactivated);
        }

        private int m_startedActivityCount;

        private static readonly Logger Log = LogManager.GetLogger(nameof(ActiveLifetimeMonitor));
    }
}
