// Working replacement for MvvmCross's main-thread dispatcher (outside code that can't be had): runs an action on Application.SynchronizationContext, or at once when already there (or when there is none).
using System;
using System.Threading;
using Android.App;
using MvvmCross.Platform.Core;

namespace MvvmCross.Platform.Core
{
	public interface IMvxMainThreadDispatcher
	{
		bool RequestMainThreadAction(Action action);
	}
}

namespace MvvmCross.Droid.Views
{
	public class MvxAndroidMainThreadDispatcher : IMvxMainThreadDispatcher
	{
		public bool RequestMainThreadAction(Action action)
		{
			var context = Application.SynchronizationContext;
			if (context == null || context == SynchronizationContext.Current)
				action();
			else
				context.Post(x => action(), null);
			return true;
		}
	}
}
