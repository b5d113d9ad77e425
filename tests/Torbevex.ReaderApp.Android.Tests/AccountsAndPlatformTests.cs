/*
 * Tests how the Android host links the Java account manager to the .NET sign-in state. They also
 * cover reauthentication prompts, the read-only account store, where activity results are sent,
 * how the Java activity lifecycle drives the app lifetime, and network connectivity. The tests
 * change the process-wide OurAccountManager and OurUserManager singletons and watch how
 * AuthenticationManager, resolved through Mvx, reacts. Each test that signs in takes a fresh user
 * id from NextUserId, signs in through SignIn and undoes it through SignOut in a finally block.
 * WaitIdle waits until AuthenticationManagerSync has no update running, and MainLooperIdle lets
 * work already posted to the main looper finish, so checks never race a pending update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Com.Logos.Commonlogos;
using Com.Logos.Commonlogos.Accounts;
using Com.Torbevex.Account;
using Logos.Mobile;
using Logos.Mobile.Accounts;
using Logos.Mobile.Lifecycle;
using MvvmCross.Core.Platform;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid.Views;
using Torbevex.ReaderApp.Android.Authentication;
using Torbevex.ReaderApp.Android.Utility;
using Torbevex.ReaderApp.Core.ViewModels;
using Xunit;

namespace Torbevex.ReaderApp.Android.Tests
{
	/// <summary>
	/// xUnit runs the tests of one collection one at a time and gives them a shared HostFixture,
	/// which matters here because every test changes process-wide singletons.
	/// </summary>
	[Collection(HostCollection.Name)]
	public sealed class AccountsAndPlatformTests
	{
		public AccountsAndPlatformTests(HostFixture host)
		{
		}

		[Fact]
		public void AccountBroadcastSignsTheJavaUserIn()
		{
			int id = NextUserId();
			try
			{
				SignIn(id, Credentials(id, "a"));
				var user = Auth.SignedInUser;
				// Token and secret come from the JSON that Credentials builds: for id 8100001 and
				// key "a" the token is "ta8100001" and the secret "sa8100001". The email is the
				// one SignIn put on OurUserManager.
				Assert.Equal((id, id, Email(id), "ta" + id, "sa" + id),
					(user.User.Id, user.UserAccessCredentials.UserId, user.User.Email.Value, user.UserAccessCredentials.AccessCredentials.Token, user.UserAccessCredentials.AccessCredentials.Secret));
				Assert.True(Mvx.Resolve<AppModel>().IsAuthenticated());
			}
			finally
			{
				SignOut();
			}
			// This is checked after the finally block, so it only runs when the body passed and
			// SignOut has run.
			Assert.False(Mvx.Resolve<AppModel>().IsAuthenticated());
		}

		/// <summary>
		/// The cases are: a valid token but no account (UserId -1); an account with a null token;
		/// and an account whose token is the text "null", which is valid JSON for a null value.
		/// </summary>
		[Theory]
		[InlineData(false, "credentials")]
		[InlineData(true, null)]
		[InlineData(true, "null")]
		public void AnUpdateWithoutAccountOrCredentialsSignsNobodyIn(bool hasAccount, string token)
		{
			int id = NextUserId();
			try
			{
				// Waiting first means no earlier update can replace SignedInUser after the
				// snapshot below is taken.
				WaitIdle();
				var before = Auth.SignedInUser;
				OurUserManager.Instance.UserEmail = Email(id);
				OurAccountManager.Instance.UserId = hasAccount ? id : -1;
				OurAccountManager.Instance.AuthToken = token == "credentials" ? Credentials(id, "a") : token;
				Application.Context.SendBroadcast(new Intent("OurAccountManager.AccountUpdated"));
				WaitIdle();
				// Same checks object identity, so even a fresh sign-in of the previous user would
				// fail this test.
				Assert.Same(before, Auth.SignedInUser);
			}
			finally
			{
				SignOut();
			}
		}

		[Fact]
		public void ABroadcastDuringAnUpdateRunsOnceMoreAfterIt()
		{
			int first = NextUserId(), second = NextUserId();
			// This subscribes before any change, so the sign-in of the second user cannot be
			// missed.
			var secondSignedIn = WhenSignedIn(second);
			EventHandler duringFirst = null;
			duringFirst = (s, e) =>
			{
				// The handler acts only on the sign-in of the first user and ignores any other
				// user signing in.
				if (Auth.SignedInUser?.User.Id != first)
					return;
				// The handler removes itself first, so the second account is set and announced
				// only once.
				Auth.UserSignedIn -= duringFirst;
				OurAccountManager.Instance.UserId = second;
				OurAccountManager.Instance.AuthToken = Credentials(second, "b");
				// The broadcast is sent from inside the UserSignedIn handler for the first user,
				// so it arrives while that update is still being handled. The test expects it to
				// lead to a second update, with token "tb" plus the second id, rather than being
				// dropped.
				Application.Context.SendBroadcast(new Intent("OurAccountManager.AccountUpdated"));
			};
			try
			{
				WaitIdle();
				Auth.UserSignedIn += duringFirst;
				OurAccountManager.Instance.SetAccount(first, Credentials(first, "a"));
				Assert.True(secondSignedIn.Wait(Timeout));
				Assert.Equal("tb" + second, Auth.SignedInUser.UserAccessCredentials.AccessCredentials.Token);
			}
			finally
			{
				// This removes the handler again in case it never ran; removing a delegate that is
				// not subscribed does nothing.
				Auth.UserSignedIn -= duringFirst;
				SignOut();
			}
		}

		[Fact]
		public void ReauthenticateInvalidatesTheJavaTokenOnlyWhenDotNetIsUpToDate()
		{
			var service = Assert.IsType<JavaUserReauthenticationService>(UserReauthenticationServiceProvider.Service);
			int id = NextUserId();
			string newer = Credentials(id, "b");
			var activity = new EventSourceActivity();
			// The activity is registered and resumed so the service has a resumed activity to ask
			// for sign-in; the asserts count prompts to this activity.
			Mvx.Resolve<IMvxActivityEventRegistrationService>().RegisterForEventsOnCreated(activity);
			activity.Resume();
			try
			{
				SignIn(id, Credentials(id, "a"));
				Assert.True(service.IsSignedIn);

				// Java has a token .NET hasn't seen: Reauthenticate only takes it over
				OurAccountManager.Instance.AuthToken = newer;
				WaitIdle();
				service.Reauthenticate();
				Assert.True(SpinWait.SpinUntil(() => Auth.SignedInUser.UserAccessCredentials.AccessCredentials.Token == "tb" + id, Timeout));
				// Both waits are needed before the zero counts below mean anything. The sync
				// update must have finished and anything posted to the main looper must have run,
				// or a late invalidation or prompt could arrive after the asserts.
				WaitIdle();
				MainLooperIdle();
				Assert.Equal(0, Count(OurAccountManager.Instance.InvalidatedAuthTokens, x => x == newer));
				Assert.Equal(0, Count(OurAccountManager.Instance.SignInPrompts, x => x == activity));

				// now .NET matches Java: the Java token is invalidated and the resumed activity is asked to sign in again
				service.Reauthenticate();
				Assert.True(SpinWait.SpinUntil(() => Count(OurAccountManager.Instance.SignInPrompts, x => x == activity) == 1, Timeout));
				Assert.Equal(1, Count(OurAccountManager.Instance.InvalidatedAuthTokens, x => x == newer));
			}
			finally
			{
				activity.Pause();
				SignOut();
			}
			// IsSignedIn follows the .NET sign-out done in SignOut.
			Assert.False(service.IsSignedIn);
		}

		[Fact]
		public void AccountStoreGivesTheSavedUser()
		{
			var store = Mvx.Resolve<IAccountStore>();
			var product = CommonLogosServices.ProductConfiguration;
			int id = NextUserId();
			try
			{
				SignIn(id, Credentials(id, "a"));
				var account = Assert.Single(store.GetUserAccounts());
				// The expected account combines the id, email and token parts set by SignIn with
				// the product name and consumer token of the product configuration; Alias is
				// expected to be null.
				Assert.Equal((id, product.ProductName, Email(id), "ta" + id, "sa" + id, product.ConsumerToken, (string) null),
					(account.UserId, account.ApplicationName, account.Email, account.AccessToken, account.AccessSecret, account.ConsumerToken, account.Alias));
				Assert.Equal(id, store.GetUserAccount(id, product.ProductName).UserId);
				Assert.Null(store.GetUserAccount(id, product.ProductName + "Other"));
				Assert.Equal(id, Assert.Single(store.GetUserAccounts(product.ProductName)).UserId);
				Assert.Empty(store.GetUserAccounts(product.ProductName + "Other"));

				// the store is read-only: writes leave the saved user as it is
				store.AddOrUpdateUserAccount(new UserAccount { UserId = id + 1, ApplicationName = product.ProductName });
				store.RemoveUserAccount(id, product.ProductName);
				Assert.Equal(id, Assert.Single(store.GetUserAccounts()).UserId);
			}
			finally
			{
				SignOut();
			}
			// Once the user is signed out, the store lists no accounts at all.
			Assert.Empty(store.GetUserAccounts());
		}

		[Fact]
		public void ResumedActivityGetsTheReauthenticateBroadcastUntilPaused()
		{
			var service = Mvx.Resolve<IMvxActivityEventRegistrationService>();
			Assert.IsType<ReaderAppActivityEventRegistrationService>(service);
			var activity = new EventSourceActivity();
			service.RegisterForEventsOnCreated(activity);
			var prompts = new List<int>();
			// The first step does nothing, so the first broadcast reaches an activity that is
			// created but not resumed. The counts are running totals.
			foreach (var step in new Action[] { () => { }, activity.Resume, activity.Pause, activity.Resume, activity.Pause })
			{
				step();
				AccountManagerUtility.SendReauthenticateBroadcast();
				prompts.Add(Count(OurAccountManager.Instance.SignInPrompts, x => x == activity));
			}
			// A prompt is expected only while the activity is resumed: 0 before any resume, 1
			// after the first resume, still 1 after the pause, then 2.
			Assert.Equal(new[] { 0, 1, 1, 2, 2 }, prompts);
		}

		[Fact]
		public void OnlySignInRequestCodeResultsGoToTheAccountManager()
		{
			var activity = new EventSourceActivity();
			Mvx.Resolve<IMvxActivityEventRegistrationService>().RegisterForEventsOnCreated(activity);
			var data = new Intent().PutExtra("authAccount", "user@example.com");
			// Android gives Result.Ok the value -1 and Result.Canceled the value 0, which are the
			// codes expected below.
			activity.Result(15208, Result.Ok, data);
			activity.Result(15209, Result.Ok, data);
			activity.Result(15209, Result.Canceled, null);
			var results = OurAccountManager.Instance.SignInResults;
			lock (results)
				Assert.Equal(new[] { (-1, data.Extras), (0, (Bundle) null) }, results.Where(x => x.Activity == activity).Select(x => (x.ResultCode, x.Extras)).ToArray());
		}

		[Fact]
		public void JavaActivityLifecycleDrivesTheActiveLifetime()
		{
			var lifetime = Mvx.Resolve<IMvxLifetime>();
			// The same object must serve as both the lifetime and the Java activity listener, or
			// the callbacks below would not reach the events being watched.
			Assert.Same(lifetime, Mvx.Resolve<IMvxAndroidActivityLifetimeListener>());
			var events = new List<MvxLifetimeEvent>();
			var active = new List<bool>();
			EventHandler<MvxLifetimeEventArgs> onChanged = (s, e) => events.Add(e.LifetimeEvent);
			lifetime.LifetimeChanged += onChanged;
			var java = JavaActivityLifecycleListener.Instance;
			Activity first = new Activity(), second = new Activity();
			try
			{
				java.OnCreate(first);
				java.OnStart(first);
				java.OnResume(first);
				active.Add(((IActiveLifetime) lifetime).IsActive);
				java.OnCreate(second);
				java.OnStart(second);
				java.OnPause(first);
				java.OnStop(first);
				// The lifetime is still expected to be active after the first activity stops,
				// because the second activity has started and not stopped. It turns inactive only
				// when the second activity also stops.
				active.Add(((IActiveLifetime) lifetime).IsActive);
				java.OnStop(second);
				active.Add(((IActiveLifetime) lifetime).IsActive);
				java.OnRestart(second);
				java.OnStart(second);
				java.OnNewIntent(second);
				active.Add(((IActiveLifetime) lifetime).IsActive);
				java.OnStop(second);
				java.OnDestroy(second);
				java.OnDestroy(first);
				active.Add(((IActiveLifetime) lifetime).IsActive);
			}
			finally
			{
				lifetime.LifetimeChanged -= onChanged;
			}
			Assert.Equal(new[] { true, true, false, true, false }, active);
			// An event is expected only when the active state flips, and even the first activation
			// is expected as ActivatedFromMemory.
			Assert.Equal(new[] { MvxLifetimeEvent.ActivatedFromMemory, MvxLifetimeEvent.Deactivated, MvxLifetimeEvent.ActivatedFromMemory, MvxLifetimeEvent.Deactivated }, events);
		}

		[Fact]
		public void ConnectivityChangesRaiseConnectivityTypeChanged()
		{
			var service = Mvx.Resolve<INetworkConnectivityService>();
			var manager = (ConnectivityManager) Application.Context.GetSystemService(Context.ConnectivityService);
			var original = manager.ActiveNetworkInfo;
			var changes = new List<string>();
			System.ComponentModel.PropertyChangedEventHandler onChanged = (s, e) => changes.Add(e.PropertyName);
			var seen = new List<string>();
			// This sets the fake network, sends the connectivity broadcast, and then waits for the
			// main looper so the receiver has handled it before anything is read.
			void SetNetwork(NetworkInfo info)
			{
				manager.ActiveNetworkInfo = info;
				Application.Context.SendBroadcast(new Intent(ConnectivityManager.ConnectivityAction));
				MainLooperIdle();
			}
			try
			{
				// Starting from no network before subscribing makes the first Wi-Fi step count as
				// a change.
				SetNetwork(null);
				service.PropertyChanged += onChanged;
				var wifi = new NetworkInfo(ConnectivityType.Wifi, true);
				foreach (var info in new[] { wifi, wifi, new NetworkInfo(ConnectivityType.Mobile, true), new NetworkInfo(ConnectivityType.Mobile, false), null })
				{
					SetNetwork(info);
					seen.Add($"{service.ConnectivityType} {changes.Count} {NetworkConnectivityUtility.IsConnected(Application.Context)}");
				}
			}
			finally
			{
				service.PropertyChanged -= onChanged;
				SetNetwork(original);
			}
			// A repeated Wi-Fi step raises no event. A mobile network that is not connected maps
			// to None with IsConnected false. The final null step then raises nothing more,
			// because the type is already None.
			Assert.Equal(new[] { "Wifi 1 True", "Wifi 1 True", "Cellular 2 True", "None 3 False", "None 3 False" }, seen);
			Assert.All(changes, x => Assert.Equal(nameof(INetworkConnectivityService.ConnectivityType), x));
		}

		static AuthenticationManager Auth => Mvx.Resolve<AuthenticationManager>();

		/// <summary>
		/// Interlocked keeps ids unique across threads; starting from 8,100,000, the first id
		/// handed out is 8100001.
		/// </summary>
		static int NextUserId() => Interlocked.Increment(ref s_lastUserId);

		static string Email(int id) => $"user{id}@example.com";

		// what the Java account manager keeps as the auth token: the JSON of the user's access credentials
		static string Credentials(int id, string key) => $"{{\"userId\":{id},\"accessCredentials\":{{\"token\":\"t{key}{id}\",\"secret\":\"s{key}{id}\"}}}}";

		static Task WhenSignedIn(int id)
		{
			// RunContinuationsAsynchronously stops anything awaiting the task from running inline
			// on the thread that raises UserSignedIn.
			var signedIn = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
			EventHandler handler = null;
			handler = (s, e) =>
			{
				if (Auth.SignedInUser?.User.Id == id)
				{
					Auth.UserSignedIn -= handler;
					signedIn.TrySetResult(true);
				}
			};
			// The handler is subscribed before the task is returned, so callers must call this
			// before they trigger the change. The handler removes itself after the first matching
			// sign-in.
			Auth.UserSignedIn += handler;
			return signedIn.Task;
		}

		static void SignIn(int id, string credentials)
		{
			// Waiting first keeps an earlier update from finishing after the new account is set.
			WaitIdle();
			var signedIn = WhenSignedIn(id);
			OurUserManager.Instance.UserEmail = Email(id);
			OurAccountManager.Instance.SetAccount(id, credentials);
			Assert.True(signedIn.Wait(Timeout));
		}

		static void SignOut()
		{
			// The Java side is cleared, and any running update is allowed to finish, before the
			// .NET sign-out. This way no update started from the old Java account can sign the
			// user back in afterwards.
			OurAccountManager.Instance.UserId = -1;
			OurAccountManager.Instance.AuthToken = null;
			OurUserManager.Instance.UserEmail = null;
			WaitIdle();
			Auth.SignOut();
		}

		// waits until AuthenticationManagerSync has no update from the Java account manager running
		static void WaitIdle()
		{
			var sync = Mvx.Resolve<AuthenticationManagerSync>();
			// The private flag is read by reflection on each spin until it is false or the timeout
			// fails the assert.
			Assert.True(SpinWait.SpinUntil(() => !(bool) s_updating.GetValue(sync), Timeout));
		}

		static void MainLooperIdle()
		{
			// The looper runs its messages in order, so once this one runs, everything posted
			// earlier has run. This must not be called from the main thread, or the wait can only
			// time out.
			using var done = new ManualResetEventSlim();
			new Handler(Looper.MainLooper).Post(done.Set);
			Assert.True(done.Wait(Timeout));
		}

		static int Count<T>(IList<T> list, Func<T, bool> predicate)
		{
			// This counts while holding a lock on the list object itself, the same lock taken when
			// SignInResults is read.
			lock (list)
				return list.Count(predicate);
		}

		/// <summary>
		/// A plain Activity whose Resume, Pause and Result raise the event-source events by hand,
		/// so the registration services see these callbacks without Android driving the activity.
		/// </summary>
		sealed class EventSourceActivity : Activity, IMvxEventSourceActivity
		{
			public event EventHandler ResumeCalled, PauseCalled;
			public event EventHandler<MvxValueEventArgs<MvxActivityResultParameters>> ActivityResultCalled;

			public void Resume() => ResumeCalled?.Invoke(this, EventArgs.Empty);
			public void Pause() => PauseCalled?.Invoke(this, EventArgs.Empty);
			public void Result(int requestCode, Result resultCode, Intent data) =>
				ActivityResultCalled?.Invoke(this, new MvxValueEventArgs<MvxActivityResultParameters>(new MvxActivityResultParameters(requestCode, resultCode, data)));
		}

		/// <summary>
		/// Every wait and spin in these tests gives up after this time, which fails the assert.
		/// </summary>
		static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
		/// <summary>
		/// If the field is renamed, GetField returns null and every WaitIdle call throws.
		/// </summary>
		static readonly FieldInfo s_updating = typeof(AuthenticationManagerSync).GetField("m_updatingFromJavaAccountManager", BindingFlags.NonPublic | BindingFlags.Instance);
		static int s_lastUserId = 8_100_000;
	}
}
