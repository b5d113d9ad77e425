// Working replacement for MvvmCross's lifetime monitor (outside code that can't be had): activity lifetime callbacks from the host, and lifetime events raised to subscribers.
using System;
using Android.App;
using MvvmCross.Core.Platform;

namespace MvvmCross.Core.Platform
{
	/// <summary>
	/// This stub has only two members; MvvmCross's enum also has Launching, ActivatedFromDisk and
	/// Closing.
	/// </summary>
	public enum MvxLifetimeEvent
	{
		ActivatedFromMemory,
		Deactivated,
	}

	public class MvxLifetimeEventArgs : EventArgs
	{
		public MvxLifetimeEventArgs(MvxLifetimeEvent lifetimeEvent) => LifetimeEvent = lifetimeEvent;

		public MvxLifetimeEvent LifetimeEvent { get; }
	}

	public interface IMvxLifetime
	{
		event EventHandler<MvxLifetimeEventArgs> LifetimeChanged;
	}

	public abstract class MvxLifetimeMonitor : IMvxLifetime
	{
		protected void FireLifetimeChange(MvxLifetimeEvent lifetimeEvent) => LifetimeChanged?.Invoke(this, new MvxLifetimeEventArgs(lifetimeEvent));

		public event EventHandler<MvxLifetimeEventArgs> LifetimeChanged;
	}
}

namespace MvvmCross.Droid.Views
{
	public interface IMvxAndroidActivityLifetimeListener
	{
		void OnCreate(Activity activity);
		void OnStart(Activity activity);
		void OnViewNewIntent(Activity activity);
		void OnResume(Activity activity);
		void OnPause(Activity activity);
		void OnStop(Activity activity);
		void OnRestart(Activity activity);
		void OnDestroy(Activity activity);
	}

	/// <summary>
	/// Every callback is empty in this stub, so LifetimeChanged is never raised. MvvmCross's
	/// monitor tracks activities here and fires lifetime events.
	/// </summary>
	public class MvxAndroidLifetimeMonitor : MvxLifetimeMonitor, IMvxAndroidActivityLifetimeListener
	{
		public virtual void OnCreate(Activity activity)
		{
		}

		public virtual void OnStart(Activity activity)
		{
		}

		public virtual void OnViewNewIntent(Activity activity)
		{
		}

		public virtual void OnResume(Activity activity)
		{
		}

		public virtual void OnPause(Activity activity)
		{
		}

		public virtual void OnStop(Activity activity)
		{
		}

		public virtual void OnRestart(Activity activity)
		{
		}

		public virtual void OnDestroy(Activity activity)
		{
		}
	}
}
