/*
 * Hands the Android service host the IPlatformNotesToolMilestoneDataCache registered in the
 * MvvmCross container, cast to Java.Lang.Object.
 */
using System;
using Android.Content;
using Com.Logos.Commonlogos.LogosServices;
using Torbevex.ReaderApp.Core.NotesTool;
using MvvmCross.Platform;

namespace Torbevex.ReaderApp.Android.NotesTool
{
	public sealed class PlatformMilestoneCacheCreator : Java.Lang.Object, IServiceCreator
	{
		public Java.Lang.Object Create(Context context)
		{
			var platformMilestoneDataCache = Mvx.Resolve<IPlatformNotesToolMilestoneDataCache>();

			// The cast fails at run time unless the registered implementation derives from
			// Java.Lang.Object.
			return (Java.Lang.Object)platformMilestoneDataCache;
		}
	}
}
