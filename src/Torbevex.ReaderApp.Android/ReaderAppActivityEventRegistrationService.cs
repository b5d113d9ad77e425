/*
 * Hooks into an MvvmCross activity's lifecycle so that it listens for local "Reauthenticate"
 * broadcasts only while resumed. It also forwards activity results with request code 15209 to the
 * account manager. A shared callable lets the receiver ask whether prompting is allowed right now.
 * Resume and pause flip that flag at the same time as they register and unregister the receiver.
 */
using System;
using AndroidX.LocalBroadcastManager.Content;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Com.Torbevex.Account;
using Com.Logos.Commonlogos;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid.Views;
using Torbevex.ReaderApp.Android.Utility;
using Java.Lang;
using Java.Util.Concurrent;
using Libronix.DataTypes;
using Libronix.DigitalLibrary;
using Libronix.Utility;
using Libronix.Utility.IfNotNull;
using Libronix.Utility.Threading;
using Logos.Documents.Contracts;
using Object = Java.Lang.Object;
using Thread = System.Threading.Thread;

namespace Torbevex.ReaderApp.Android
{
	public class ReaderAppActivityEventRegistrationService : IMvxActivityEventRegistrationService
	{
		public void RegisterForEventsOnCreated<T>(T activity) where T : Activity, IMvxEventSourceActivity
		{
			var filter = new IntentFilter("Reauthenticate");
			var fnCanPrompt = new CanPromptForReauthenticationCallable();

			var receiver = new ActivityReauthenticationBroadcastReceiver(activity, fnCanPrompt);
			var localBroadcastManager = LocalBroadcastManager.GetInstance(activity);

			// The flag and the registration are set together on resume and cleared together on
			// pause, so the callable reports true only between the two events.
			activity.ResumeCalled += (s, e) =>
			{
				fnCanPrompt.CanPrompt = true;
				localBroadcastManager.RegisterReceiver(receiver, filter);
			};

			activity.PauseCalled += (s, e) =>
			{
				fnCanPrompt.CanPrompt = false;
				localBroadcastManager.UnregisterReceiver(receiver);
			};

			activity.ActivityResultCalled += (s, e) =>
			{
				switch (e.Value.RequestCode)
				{
					case 15209:
						// A null result intent passes null extras instead of throwing.
						OurAccountManager.Instance.OnSignInResultReceived(activity, (int)e.Value.ResultCode, e.Value.Data.IfNotNull(x => x.Extras));
						break;
					default:
						// Results with any other request code are ignored.
						return;
				}
			};
		}

		/// <summary>
		/// Derives from the Java Object class so that Java code can invoke it through ICallable.
		/// Call converts the current flag into a Java object.
		/// </summary>
		private class CanPromptForReauthenticationCallable : Object, ICallable
		{
			public bool CanPrompt;

			public Object Call()
			{
				return CanPrompt;
			}
		}
	}
}
