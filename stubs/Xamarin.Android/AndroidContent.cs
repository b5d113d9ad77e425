// Stand-in for Android.Content (Context, Intent, IntentFilter, BroadcastReceiver) of the Android device: a broadcast reaches the receivers registered for its action.
using System.Collections.Generic;
using System.Linq;
using Android.Net;
using Android.OS;

namespace Android.Content
{
	public class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";

		public virtual Context ApplicationContext => this;

		// Where the app's databases live on the device; the Host and the tests set their own folder.
		public static string DatabaseDirectory { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "android-databases-" + System.Environment.ProcessId);

		public Java.IO.File GetDatabasePath(string name) => new Java.IO.File(System.IO.Path.Combine(DatabaseDirectory, name));

		/// <summary>
		/// Only the connectivity service is known here, and any other name gives null, where
		/// Android returns the named system service.
		/// </summary>
		public virtual Java.Lang.Object GetSystemService(string name) => name == ConnectivityService ? s_connectivityManager : null;

		public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			s_receivers.Register(receiver, filter);
			// This stub always returns null, where Android returns the last sticky broadcast that
			// matches the filter, if there is one.
			return null;
		}

		public void UnregisterReceiver(BroadcastReceiver receiver) => s_receivers.Unregister(receiver);

		public void SendBroadcast(Intent intent) => s_receivers.Send(this, intent);

		static readonly ConnectivityManager s_connectivityManager = new ConnectivityManager();
		static readonly BroadcastReceivers s_receivers = new BroadcastReceivers();
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	public class IntentFilter : Java.Lang.Object
	{
		public IntentFilter()
		{
		}

		public IntentFilter(string action) => AddAction(action);

		public void AddAction(string action) => m_actions.Add(action);

		public bool HasAction(string action) => m_actions.Contains(action);

		readonly List<string> m_actions = new List<string>();
	}

	public class Intent : Java.Lang.Object
	{
		public Intent()
		{
		}

		public Intent(string action) => Action = action;

		public string Action { get; set; }

		public Bundle Extras => m_extras;

		public Intent SetAction(string action)
		{
			Action = action;
			return this;
		}

		public Intent PutExtra(string name, string value) => Put(name, value);
		public Intent PutExtra(string name, bool value) => Put(name, value);

		public string GetStringExtra(string name) => m_extras?.Get(name) as string;
		public bool GetBooleanExtra(string name, bool defaultValue) => m_extras?.Get(name) is bool value ? value : defaultValue;

		public override string ToString() => "Intent { act=" + Action + " }";

		Intent Put(string name, object value)
		{
			(m_extras ??= new Bundle()).Put(name, value);
			return this;
		}

		Bundle m_extras;
	}

	// The receivers of one broadcast scope (global on the device, or one LocalBroadcastManager).
	sealed class BroadcastReceivers
	{
		public void Register(BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (m_receivers)
				m_receivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
		}

		public void Unregister(BroadcastReceiver receiver)
		{
			lock (m_receivers)
				m_receivers.RemoveAll(x => x.Key == receiver);
		}

		public void Send(Context context, Intent intent)
		{
			KeyValuePair<BroadcastReceiver, IntentFilter>[] receivers;
			lock (m_receivers)
				receivers = m_receivers.Where(x => x.Value.HasAction(intent.Action)).ToArray();
			// Receivers run at once on the sender's thread, before Send returns, where Android
			// delivers broadcasts later on the main thread.
			foreach (var receiver in receivers)
				receiver.Key.OnReceive(context, intent);
		}

		readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> m_receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();
	}
}

namespace AndroidX.LocalBroadcastManager.Content
{
	using Android.Content;

	public sealed class LocalBroadcastManager : Java.Lang.Object
	{
		public static LocalBroadcastManager GetInstance(Context context)
		{
			lock (s_instances)
			{
				var key = context.ApplicationContext;
				if (!s_instances.TryGetValue(key, out var instance))
					s_instances.Add(key, instance = new LocalBroadcastManager(key));
				return instance;
			}
		}

		public void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => m_receivers.Register(receiver, filter);

		public void UnregisterReceiver(BroadcastReceiver receiver) => m_receivers.Unregister(receiver);

		public bool SendBroadcast(Intent intent)
		{
			m_receivers.Send(m_context, intent);
			// This stub always returns true, where LocalBroadcastManager returns false when no
			// receiver matched the intent.
			return true;
		}

		LocalBroadcastManager(Context context) => m_context = context;

		static readonly Dictionary<Context, LocalBroadcastManager> s_instances = new Dictionary<Context, LocalBroadcastManager>();
		readonly Context m_context;
		readonly BroadcastReceivers m_receivers = new BroadcastReceivers();
	}
}
