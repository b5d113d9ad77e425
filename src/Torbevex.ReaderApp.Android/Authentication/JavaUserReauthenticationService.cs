/*
 * Reports sign-in state from the Java account manager and passes reauthentication requests to the
 * registered AuthenticationManagerSync.
 */
using MvvmCross.Platform;
using Logos.Mobile.Accounts;
using Com.Torbevex.Account;

namespace Torbevex.ReaderApp.Android.Authentication
{
	public class JavaUserReauthenticationService : IUserReauthenticationService
	{
		public bool IsSignedIn => OurAccountManager.Instance.IsAuthenticated;

		public void Reauthenticate()
		{
			Mvx.Resolve<AuthenticationManagerSync>().ReauthenticateIfUpToDate();
		}
	}
}
