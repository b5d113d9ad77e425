/*
 * Supplies a new NotesToolSyncService on each Create call, ignoring the given context.
 */
using Android.OS;
using Android.Content;
using Android.Runtime;
using Com.Logos.Commonlogos.LogosServices;

namespace Torbevex.ReaderApp.Android.NotesTool
{
	public class NotesToolSyncServiceCreator : Java.Lang.Object, IServiceCreator
	{
		public Java.Lang.Object Create(Context context)
		{
			return new NotesToolSyncService();
		}
	}
}
