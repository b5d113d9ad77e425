/*
 * Java-callable setup hook whose EnsureSetup blocks its calling thread until the
 * SafeEnsureInitialized task completes.
 */
using Com.Logos.Commonlogos;

namespace Torbevex.ReaderApp.Android
{
	public sealed class EnvironmentSetupManager : Java.Lang.Object, IEnvironmentSetupManager
	{
		public void EnsureSetup()
		{
			Torbevex.ReaderApp.Android.Utility.MvxAndroidSetupSingletonUtility.SafeEnsureInitialized().Wait();
		}
	}
}
