/*
 * Registers the shared Android platform services, then registers AndroidAccountStore as the single
 * IAccountStore.
 */
namespace Torbevex.ReaderApp.Android.Accounts
{
	using Logos.Mobile.Accounts;
	using MvvmCross.Droid.Platform;
	using MvvmCross.Platform;

	public static class AccountsAndroidSetupUtility
	{
		public static void InitializePlatformServices(MvxAndroidSetup setup)
		{
			Utility.AndroidSetupUtility.InitializePlatformServices(setup);
			// The store is built on first resolve, so its ApplicationInfo must be registered by
			// then.
			Mvx.LazyConstructAndRegisterSingleton<IAccountStore, AndroidAccountStore>();
		}
	}
}
