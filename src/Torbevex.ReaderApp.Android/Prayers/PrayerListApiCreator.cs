/*
 * Supplies a new PrayerListApi on each Create call, ignoring the given context.
 */
using Android.OS;
using Android.Content;
using Android.Runtime;
using Com.Logos.Commonlogos.LogosServices;

namespace Torbevex.ReaderApp.Android.Prayers
{
	public class PrayerListApiCreator : Java.Lang.Object, IServiceCreator
	{
		public Java.Lang.Object Create(Context context)
		{
			return new PrayerListApi();
		}
	}
}
