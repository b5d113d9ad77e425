using System;

using Android.Content;

using Java.Lang;

using Libronix.Utility.Logging;

using Logos.Sync.Client;

using Com.Logos.Commonlogos.LogosServices;

namespace Torbevex.ReaderApp.Android.Sync
{
	/// <summary>
	/// Provides a .NET implementation of core.services.sync that wraps the
	/// existing Logos.Sync.Client.SyncManager.
	/// </summary>
	public class DotNetSyncManagerWrapperCreator : Java.Lang.Object, IServiceCreator
	{
		public Java.Lang.Object Create(Context context)
		{
			// Create the wrapper, following the pattern used during the MvvmCross
			// bootstrap process for ViewModelLocatorCollection, etc.
			var wrapper = new DotNetSyncManagerWrapper();
			// The wrapper can be returned before a SyncManager is registered. SetSyncManager runs
			// once registration happens, so the wrapper may start without a manager.
			MvvmCross.Platform.Mvx.CallbackWhenRegistered<SyncManager>(wrapper.SetSyncManager);
			return wrapper;
		}
	}
}
