// Stand-in for the Java host's bound API (Com.Torbevex.Account, Com.Logos.Commonlogos.Accounts, the Java activity lifecycle listener): plain in-memory stand-in that keeps what the Host or a test gives it.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.LocalBroadcastManager.Content;
using Java.Util.Concurrent;

namespace Com.Torbevex.Account
{
	public sealed class OurAccountManager : Java.Lang.Object
	{
		public static OurAccountManager Instance { get; set; } = new OurAccountManager();

		public int UserId { get; set; } = -1;
		public string AuthToken { get; set; }
		public bool IsAuthenticated => UserId != -1;

		public IList<string> InvalidatedAuthTokens { get; } = new List<string>();
		public IList<(Activity Activity, int ResultCode, Bundle Extras)> SignInResults { get; } = new List<(Activity, int, Bundle)>();
		public IList<Activity> SignInPrompts { get; } = new List<Activity>();

		// What the host does when an account is signed in on the device: keeps it and tells the app.
		public void SetAccount(int userId, string authToken)
		{
			UserId = userId;
			AuthToken = authToken;
			Application.Context.SendBroadcast(new Intent("OurAccountManager.AccountSet"));
		}

		public void InvalidateAuthToken(string authToken)
		{
			lock (InvalidatedAuthTokens)
				InvalidatedAuthTokens.Add(authToken);
		}

		public void OnSignInResultReceived(Activity activity, int resultCode, Bundle extras)
		{
			lock (SignInResults)
				SignInResults.Add((activity, resultCode, extras));
		}

		public void PromptForSignIn(Activity activity)
		{
			lock (SignInPrompts)
				SignInPrompts.Add(activity);
		}
	}

	public sealed class OurUserManager : Java.Lang.Object
	{
		public static OurUserManager Instance { get; set; } = new OurUserManager();

		public string UserEmail { get; set; }
	}

	// On a "Reauthenticate" broadcast, asks the callable whether it may prompt and, when it answers true, has OurAccountManager prompt for sign-in.
	public sealed class ActivityReauthenticationBroadcastReceiver : BroadcastReceiver
	{
		public ActivityReauthenticationBroadcastReceiver(Activity activity, ICallable canPrompt)
		{
			m_activity = activity;
			m_canPrompt = canPrompt;
		}

		public override void OnReceive(Context context, Intent intent)
		{
			if (intent.Action == "Reauthenticate" && m_canPrompt.Call() is Java.Lang.Boolean canPrompt && canPrompt.BooleanValue())
				OurAccountManager.Instance.PromptForSignIn(m_activity);
		}

		readonly Activity m_activity;
		readonly ICallable m_canPrompt;
	}
}

namespace Com.Logos.Commonlogos.Accounts
{
	public static class AccountManagerUtility
	{
		public static void SendReauthenticateBroadcast() =>
			LocalBroadcastManager.GetInstance(Application.Context).SendBroadcast(new Intent("Reauthenticate"));
	}

	public sealed class AccountMissingException : Java.Lang.Exception
	{
	}
}

namespace Com.Logos.Commonlogos
{
	public interface IJavaActivityLifecycleListener : IJavaObject
	{
	}

	public sealed class ActivityEventArgs : EventArgs
	{
		public ActivityEventArgs(Activity activity) => Activity = activity;

		public Activity Activity { get; }
	}

	// The host calls On* as its activities go through their lifecycle; each raises the matching event.
	public sealed class JavaActivityLifecycleListener : Java.Lang.Object, IJavaActivityLifecycleListener
	{
		public static JavaActivityLifecycleListener Instance { get; } = new JavaActivityLifecycleListener();

		public event EventHandler<ActivityEventArgs> Create, Start, NewIntent, Resume, Pause, Stop, Restart, Destroy;

		public void OnCreate(Activity activity) => Create?.Invoke(this, new ActivityEventArgs(activity));
		public void OnStart(Activity activity) => Start?.Invoke(this, new ActivityEventArgs(activity));
		public void OnNewIntent(Activity activity) => NewIntent?.Invoke(this, new ActivityEventArgs(activity));
		public void OnResume(Activity activity) => Resume?.Invoke(this, new ActivityEventArgs(activity));
		public void OnPause(Activity activity) => Pause?.Invoke(this, new ActivityEventArgs(activity));
		public void OnStop(Activity activity) => Stop?.Invoke(this, new ActivityEventArgs(activity));
		public void OnRestart(Activity activity) => Restart?.Invoke(this, new ActivityEventArgs(activity));
		public void OnDestroy(Activity activity) => Destroy?.Invoke(this, new ActivityEventArgs(activity));
	}
}
