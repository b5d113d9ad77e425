namespace Torbevex.ReaderApp.Android.Accounts
{
	using System.Collections.ObjectModel;
	using System.Linq;
	using Libronix.Utility;
	using Libronix.Utility.IfNotNull;
	using Logos.Mobile.Accounts;
	using Logos.Mobile;

	/// <summary>
	/// Accounts for Android are stored in the Account and Authentication Service.
	/// This class provides a minimal view of this account store that is sufficient for logging in and out of a product application.
	/// </summary>
	public sealed class AndroidAccountStore : IAccountStore
	{
		public AndroidAccountStore(ApplicationInfo applicationInfo)
		{
			m_applicationInfo = applicationInfo;
			m_authenticationManagerCore = new AuthenticationManagerCore();
		}

		/// <summary>
		/// Gets the user account for the specified user id and application.
		/// </summary>
		/// <param name="userId">The user id.</param>
		/// <param name="applicationName">Name of the application.</param>
		/// <returns>The user account, or null if not found.</returns>
		public UserAccount GetUserAccount(int userId, string applicationName)
		{
			return GetUserAccounts().SingleOrDefault(x => x.UserId == userId && x.ApplicationName == applicationName);
		}

		/// <summary>
		/// Gets user accounts for all applications.
		/// </summary>
		/// <returns>All user accounts.</returns>
		public ReadOnlyCollection<UserAccount> GetUserAccounts()
		{
			var account = LoadUserAccount();
			if (account != null)
				return new UserAccount[] { account }.ToReadOnlyCollection();
			else return ListUtility.CreateReadOnlyCollection<UserAccount>();
		}

		/// <summary>
		/// Gets all user accounts for the application with the specified name.
		/// </summary>
		/// <param name="applicationName">Name of the application.</param>
		/// <returns>The set of user accounts.</returns>
		public ReadOnlyCollection<UserAccount> GetUserAccounts(string applicationName)
		{
			return GetUserAccounts().Where(x => x.ApplicationName == applicationName).ToReadOnlyCollection();
		}

		/// <summary>
		/// Adds the user account. If the user account already exists, updates the existing user account.
		/// </summary>
		/// <param name="userAccount">The user account.</param>
		public void AddOrUpdateUserAccount(UserAccount userAccount)
		{
			// This implementation is read-only.
		}

		/// <summary>
		/// Removes the user account.
		/// </summary>
		/// <param name="userId">The user id.</param>
		/// <param name="applicationName">Name of the application.</param>
		/// <returns>True if the user account was removed.</returns>
		public bool RemoveUserAccount(int userId, string applicationName)
		{
			return true;
		}

		private UserAccount LoadUserAccount()
		{
			var savedUser = m_authenticationManagerCore.LoadSavedUser();
			return savedUser != null
				? new UserAccount
				{
					AccessSecret = savedUser.UserAccessCredentials.AccessCredentials.Secret,
					AccessToken = savedUser.UserAccessCredentials.AccessCredentials.Token,
					Alias = savedUser.User.Alias.IfNotNull(x => x.Value),
					ApplicationName = m_applicationInfo.ApplicationName,
					ConsumerToken = m_applicationInfo.GetConsumerInfo().Token,
					Email = savedUser.User.Email.Value,
					ImpersonatorId = savedUser.UserAccessCredentials.ImpersonatorId,
					UserId = savedUser.UserAccessCredentials.UserId
				}
				: null;
		}

		readonly ApplicationInfo m_applicationInfo;
		readonly AuthenticationManagerCore m_authenticationManagerCore;
	}
}
