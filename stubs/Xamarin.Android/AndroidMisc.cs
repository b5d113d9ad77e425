// Stand-in for Android.Net (ConnectivityManager, NetworkInfo), Android.Util.Log, Android.Accounts exceptions, Java.IO and Xamarin.Android.Net of the Android device.
using System;
using System.Net.Http;

namespace Android.Net
{
	public class ConnectivityManager : Java.Lang.Object
	{
		public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

		// What the device reports; the host or a test sets it.
		public NetworkInfo ActiveNetworkInfo { get; set; }
	}

	public class NetworkInfo : Java.Lang.Object
	{
		public NetworkInfo(ConnectivityType type, bool isConnected)
		{
			Type = type;
			IsConnected = isConnected;
		}

		public ConnectivityType Type { get; }
		public bool IsConnected { get; }

		public State GetState() => IsConnected ? State.Connected : State.Disconnected;

		public enum State
		{
			Connected,
			Disconnected,
		}
	}

	public enum ConnectivityType
	{
		Mobile = 0,
		Wifi = 1,
	}

	public sealed class Uri : Java.Lang.Object
	{
	}
}

namespace Android.Util
{
	public static class Log
	{
		public static int Debug(string tag, string msg) => Write("D", tag, msg);

		public static int Debug(string tag, string format, params object[] args) => Write("D", tag, string.Format(format, args));

		static int Write(string level, string tag, string msg)
		{
			Console.WriteLine(level + "/" + tag + ": " + msg);
			// This stub prints to the console and returns 0, where Android's Log writes to logcat
			// and returns the number of bytes written.
			return 0;
		}
	}
}

namespace Android.Accounts
{
	public class OperationCanceledException : Java.Lang.Exception
	{
	}

	public class AuthenticatorException : Java.Lang.Exception
	{
	}
}

namespace Android.Views
{
	// Namespace imported by AndroidSetup.cs; nothing in it is called.
	static class ViewsNamespace
	{
	}
}

namespace Android.Widget
{
	// Namespace imported by AndroidSetup.cs; nothing in it is called.
	static class WidgetNamespace
	{
	}
}

namespace Java.IO
{
	public interface ICloseable : Android.Runtime.IJavaObject
	{
		void Close();
	}

	public class IOException : Lang.Exception
	{
	}

	public class File : Lang.Object
	{
		public File(string path) => m_path = path;

		public string AbsolutePath => System.IO.Path.GetFullPath(m_path);

		public bool Exists() => System.IO.File.Exists(m_path) || System.IO.Directory.Exists(m_path);

		public bool Delete()
		{
			// A directory gives false and stays here, where Java's File.delete also removes an
			// empty directory.
			if (!System.IO.File.Exists(m_path))
				return false;
			System.IO.File.Delete(m_path);
			return true;
		}

		readonly string m_path;
	}
}

namespace Xamarin.Android.Net
{
	public class AndroidClientHandler : HttpClientHandler
	{
	}
}
