// Working replacement for Logos.Mobile.Accounts authentication (outside code that can't be had): the signed-in user, sign in and out, and the saved user (kept in memory for the process).
using System;
using Logos.AccountServices.OAuth.Client.Dtos;
using Logos.AccountServices.V1.Client.Dtos.Users;
using Logos.Utility;

namespace Logos.Mobile.Accounts
{
	public sealed class AuthenticatedUser
	{
		public AuthenticatedUser(UserDto user, UserAccessCredentialsDto userAccessCredentials)
		{
			User = user;
			UserAccessCredentials = userAccessCredentials;
		}

		public UserDto User { get; }
		public UserAccessCredentialsDto UserAccessCredentials { get; }
	}

	public sealed class AuthenticationManagerCore
	{
		public AuthenticationManagerCore()
		{
			SignedInUser = LoadSavedUser();
		}

		public AuthenticatedUser SignedInUser { get; private set; }

		public AuthenticatedUser LoadSavedUser()
		{
			lock (s_lock)
				return s_savedUser;
		}

		public bool SetSignedInUser(UserDto user, bool saveUser, UserAccessCredentialsDto userAccessCredentials)
		{
			var signedInUser = new AuthenticatedUser(user, userAccessCredentials);
			lock (s_lock)
			{
				bool changed = !DtoUtility.AreEquivalent(SignedInUser, signedInUser);
				SignedInUser = signedInUser;
				if (saveUser)
					s_savedUser = signedInUser;
				return changed;
			}
		}

		public void SignOut()
		{
			lock (s_lock)
			{
				SignedInUser = null;
				s_savedUser = null;
			}
		}

		static readonly object s_lock = new object();
		static AuthenticatedUser s_savedUser;
	}

	public sealed class AuthenticationManager
	{
		public AuthenticatedUser SignedInUser => m_core.SignedInUser;

		public bool IsSignedIn => SignedInUser != null;

		public event EventHandler UserSignedIn;

		public bool SetSignedInUser(UserDto user, bool saveUser, UserAccessCredentialsDto userAccessCredentials)
		{
			bool changed = m_core.SetSignedInUser(user, saveUser, userAccessCredentials);
			if (changed)
				UserSignedIn?.Invoke(this, EventArgs.Empty);
			return changed;
		}

		public void SignOut() => m_core.SignOut();

		readonly AuthenticationManagerCore m_core = new AuthenticationManagerCore();
	}
}

namespace Logos.Utility
{
	public static class DtoUtility
	{
		public static bool AreEquivalent(object left, object right) =>
			Newtonsoft.Json.JsonConvert.SerializeObject(left) == Newtonsoft.Json.JsonConvert.SerializeObject(right);
	}
}
