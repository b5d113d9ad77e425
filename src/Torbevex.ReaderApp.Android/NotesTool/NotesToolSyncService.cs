/*
 * Reports the notes tool's sync state and asks it to refresh anchors, going through a
 * NotesToolManager only when MvvmCross can resolve one.
 */
using Android.OS;
using Android.Content;
using Android.Runtime;
using Torbevex.ReaderApp.Core.NotesTool;
using Com.Logos.Notestool;
using MvvmCross.Platform;

namespace Torbevex.ReaderApp.Android.NotesTool
{
	public class NotesToolSyncService : Java.Lang.Object, INotesToolSyncService
	{
		public bool IsSyncing
		{
			get
			{
				// With no registered manager this returns false instead of throwing.
				return Mvx.CanResolve<NotesToolManager>() && Mvx.Resolve<NotesToolManager>().IsSyncing;
			}
		}

		public void UpdateAnchors()
		{
			if (Mvx.CanResolve<NotesToolManager>())
				Mvx.Resolve<NotesToolManager>().UpdateAnchors();
		}
	}
}
