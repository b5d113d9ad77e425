// Stand-in for Android.OS (Bundle, Handler, Looper, Build) and Android.App (Application, Activity) of the Android device: the main looper runs posted work on one thread.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
		internal void Put(string key, object value) => m_values[key] = value;

		public object Get(string key) => m_values.TryGetValue(key, out var value) ? value : null;

		readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
	}

	public sealed class Looper : Java.Lang.Object
	{
		public static Looper MainLooper { get; } = new Looper();

		public SynchronizationContext SynchronizationContext { get; set; } = new LooperSynchronizationContext();
	}

	public class Handler : Java.Lang.Object
	{
		public Handler(Looper looper) => m_looper = looper;

		public bool Post(Action action)
		{
			m_looper.SynchronizationContext.Post(_ => action(), null);
			return true;
		}

		readonly Looper m_looper;
	}

	public static class Build
	{
		public static class VERSION
		{
			/// <summary>
			/// Fixed at Q (29) here, where a device reports the API level it runs.
			/// </summary>
			public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
		}
	}

	public enum BuildVersionCodes
	{
		Lollipop = 21,
		Q = 29,
	}

	// The main thread: runs posted callbacks one at a time, in order, on its own thread.
	sealed class LooperSynchronizationContext : SynchronizationContext
	{
		public LooperSynchronizationContext()
		{
			var thread = new Thread(Run) { IsBackground = true, Name = "main" };
			thread.Start();
		}

		public override void Post(SendOrPostCallback d, object state) => m_queue.Add(() => d(state));

		public override void Send(SendOrPostCallback d, object state)
		{
			if (Current == this)
			{
				d(state);
				return;
			}
			using (var done = new ManualResetEventSlim())
			{
				Exception exception = null;
				m_queue.Add(() =>
				{
					try
					{
						d(state);
					}
					catch (Exception ex)
					{
						exception = ex;
					}
					done.Set();
				});
				done.Wait();
				if (exception != null)
					throw exception;
			}
		}

		void Run()
		{
			SetSynchronizationContext(this);
			foreach (var action in m_queue.GetConsumingEnumerable())
			{
				try
				{
					action();
				}
				catch (Exception ex)
				{
					// This stub logs the exception and keeps looping, where on Android an uncaught
					// exception on the main thread ends the app.
					Console.Error.WriteLine("main looper: " + ex);
				}
			}
		}

		readonly BlockingCollection<Action> m_queue = new BlockingCollection<Action>();
	}
}

namespace Android.App
{
	using Android.Content;

	public class Application : Context
	{
		public static Context Context { get; set; } = new Application();

		public static SynchronizationContext SynchronizationContext
		{
			get => OS.Looper.MainLooper.SynchronizationContext;
			set => OS.Looper.MainLooper.SynchronizationContext = value;
		}
	}

	public class Activity : Context
	{
		public override Context ApplicationContext => Application.Context;
	}

	public enum Result
	{
		Canceled = 0,
		FirstUser = 1,
		Ok = -1,
	}
}
