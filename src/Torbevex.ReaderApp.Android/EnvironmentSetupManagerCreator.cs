/*
 * Service creator that ignores the given context and returns a new EnvironmentSetupManager on
 * every Create call.
 */
using Android.Content;
using Com.Logos.Commonlogos.LogosServices;

namespace Torbevex.ReaderApp.Android
{
	public sealed class EnvironmentSetupManagerCreator : Java.Lang.Object, IServiceCreator
	{
		public Java.Lang.Object Create(Context context) => new EnvironmentSetupManager();
	}
}
