/*
 * Android application setup that, when constructed, registers two local broadcast receivers on the
 * application context: one for the license-file-changed action and one for the sync-status logging
 * action. Each handler resolves the AppModel from the Mvx container at delivery time; when that
 * fails, the license handler logs a warning and the status handler does nothing.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Torbevex.ReaderApp.Android.Utility;
using Torbevex.ReaderApp.Core;
using Torbevex.ReaderApp.Core.ViewModels;
using Logos.Mobile;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using Libronix.Utility.Logging;
using Libronix.Utility.Collections;
using AndroidX.LocalBroadcastManager.Content;

namespace Torbevex.ReaderApp.App.Android
{
	public class Setup : Torbevex.ReaderApp.Android.App.ReaderAppSetup
	{
		static readonly Logger Log = LogManager.GetLogger(typeof(Setup).Name);

		/// <summary>
		/// Intents must be sent through the local broadcast manager with exactly these action
		/// strings to reach the receivers.
		/// </summary>
		const string c_licensesUpdatedIntentFilterKey = "LicenseManager.ACTION_LICENSE_FILE_CHANGED";
		const string c_logSyncManagerStatusIntentFilterKey = "LOG_SYNC_MANAGER_STATUS";

		public Setup(Context applicationContext)
			: base(applicationContext)
		{
			Log.Info(GetType().Name, "Setup created");

			var licensesUpdatedReceiver = new OurBroadcastReceiver((context, intent) =>
			{
				UpdateLicensedSyncClients();
			});
			LocalBroadcastManager.GetInstance(global::Android.App.Application.Context).RegisterReceiver(licensesUpdatedReceiver, new IntentFilter(c_licensesUpdatedIntentFilterKey));

			var logSyncManagerStatusReceiver = new OurBroadcastReceiver((context, intent) =>
			{
				LogSyncManagerStatus();
			});
			LocalBroadcastManager.GetInstance(global::Android.App.Application.Context).RegisterReceiver(logSyncManagerStatusReceiver, new IntentFilter(c_logSyncManagerStatusIntentFilterKey));
		}

		/// <summary>
		/// When authenticated, licensed sync clients are added before an immediate sync; otherwise
		/// the model is marked to sync after authentication.
		/// </summary>
		void UpdateLicensedSyncClients()
		{
			Log.Info("Update Managed Sync Clients");

			if(Mvx.TryResolve(out AppModel appModel))
			{
				if(appModel.IsAuthenticated())
				{
					appModel.AddLicensedSyncClients();
					appModel.SyncNow();
				}
				else
				{
					appModel.SyncRequiredAfterAuthentication();
				}
			}
			else
			{
				Log.Warn("Could not resolve AppModel");
			}
		}

		void LogSyncManagerStatus()
		{
			if (Mvx.TryResolve(out AppModel appModel))
			{
				appModel.LogSyncManagerStatus();
			}
		}

		protected override void InitializeFirstChance()
		{
			base.InitializeFirstChance();
		}

		protected override void InitializePlatformServices()
		{
			base.InitializePlatformServices();
		}
	}
}
