// Working replacement for Logos.Mobile.Accounts (outside code that can't be had): the account store and reauthentication service contracts, a user account, and the registered reauthentication service.
using System.Collections.ObjectModel;

namespace Logos.Mobile.Accounts
{
	public interface IAccountStore
	{
		UserAccount GetUserAccount(int userId, string applicationName);
		ReadOnlyCollection<UserAccount> GetUserAccounts();
		ReadOnlyCollection<UserAccount> GetUserAccounts(string applicationName);
		void AddOrUpdateUserAccount(UserAccount userAccount);
		bool RemoveUserAccount(int userId, string applicationName);
	}

	public sealed class UserAccount
	{
		public int UserId { get; set; }
		public int? ImpersonatorId { get; set; }
		public string ApplicationName { get; set; }
		public string Email { get; set; }
		public string Alias { get; set; }
		public string AccessToken { get; set; }
		public string AccessSecret { get; set; }
		public string ConsumerToken { get; set; }
	}

	public interface IUserReauthenticationService
	{
		bool IsSignedIn { get; }
		void Reauthenticate();
	}

	public static class UserReauthenticationServiceProvider
	{
		public static IUserReauthenticationService Service { get; private set; }

		public static void RegisterService(IUserReauthenticationService service) => Service = service;
	}
}
