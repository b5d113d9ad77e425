/*
 * Keeps the .NET AuthenticationManager's signed-in user in step with the Java account manager. A
 * sync runs once MvvmCross registers the AuthenticationManager, and again on each account-set or
 * account-updated broadcast; ReauthenticateIfUpToDate also runs one. All runs share the two flags
 * below under lock(this), so at most one DoUpdateFromJavaAccountManager runs at a time, on a pool
 * thread. Update requests that arrive meanwhile collapse into a single follow-up run, while a
 * reauthentication request that arrives meanwhile is dropped. When a reauthentication run finds
 * nothing changed, the token is invalidated and a reauthenticate broadcast is sent from the main
 * thread.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Libronix.Utility.Json;
using Libronix.Utility.Logging;
using Java.Lang;
using Java.IO;
using Com.Torbevex.Account;
using Com.Logos.Commonlogos.Accounts;
using Com.Logos.Commonlogos;
using Logos.Mobile.Accounts;
using Logos.AccountServices.OAuth.Client.Dtos;
using Logos.AccountServices.V1.Client.Dtos.Users;
using Logos.AccountServices.V1.Client.Errors;
using MvvmCross.Platform;
using Exception = System.Exception;

namespace Torbevex.ReaderApp.Android.Authentication
{
	public sealed class AuthenticationManagerSync
	{
		/// <summary>
		/// Outcome of one sync plus the raw token JSON read from the Java side, which
		/// ReauthenticateIfUpToDate needs so it can invalidate that exact token.
		/// </summary>
		private struct UpdateResult
		{
			public readonly UpdateResultStatus Status;
			public readonly string AuthToken;

			public UpdateResult(UpdateResultStatus status, string authToken)
			{
				Status = status;
				AuthToken = authToken;
			}
		}

		/// <summary>
		/// Failed means no account or no usable credentials; Updated means SetSignedInUser returned
		/// true; UpToDate means it returned false.
		/// </summary>
		private enum UpdateResultStatus
		{
			Failed,
			Updated,
			UpToDate
		}

		private const string c_keyHasCheckedAuthUpgrade = "HasCheckedAuthUpgrade";
		private static readonly Logger Log = LogManager.GetLogger(typeof (AuthenticationManagerSync).Name);

		private AuthenticationManager m_authenticationManager;
		/// <summary>
		/// True while a sync is running; it is only read or written under lock(this).
		/// </summary>
		private bool m_updatingFromJavaAccountManager;
		/// <summary>
		/// Set when an update request arrives during a running sync; the finishing run clears it
		/// and starts one more sync.
		/// </summary>
		private bool m_pendingUpdateFromJavaAccountManager;

		public AuthenticationManagerSync()
		{
			// Until this callback fires, m_authenticationManager stays null, and both
			// ReauthenticateIfUpToDate and the broadcast handler do nothing.
			Mvx.CallbackWhenRegistered<AuthenticationManager>(x =>
			{
				m_authenticationManager = x;
				UpdateFromJavaAccountManager();
			});

			// Listen for account changed notifications
			IntentFilter filter = new IntentFilter();
			filter.AddAction("OurAccountManager.AccountSet");
			filter.AddAction("OurAccountManager.AccountUpdated");

			global::Android.App.Application.Context.RegisterReceiver(new NativeBroadcastReceiver(this), filter);
		}

		public async void ReauthenticateIfUpToDate()
		{
			if (m_authenticationManager == null)
				return;

			Log.Debug("ReauthenticateIfUpToDate");

			// Unlike UpdateFromJavaAccountManager, a sync that is already running makes this call
			// return without queuing a pending run.
			lock (this)
			{
				if (m_updatingFromJavaAccountManager)
					return;
				m_updatingFromJavaAccountManager = true;
			}

			var result = await Task.Run(() =>
			{
				return DoUpdateFromJavaAccountManager();
			});

			bool pendingUpdateFromJavaAccountManager;
			lock (this)
			{
				m_updatingFromJavaAccountManager = false;
				pendingUpdateFromJavaAccountManager = m_pendingUpdateFromJavaAccountManager;
				m_pendingUpdateFromJavaAccountManager = false;
			}
			// A pending update takes precedence: the reauthenticate broadcast is skipped and a
			// fresh sync runs instead.
			if (pendingUpdateFromJavaAccountManager)
			{
				UpdateFromJavaAccountManager();
			}
			else if (result.Status == UpdateResultStatus.UpToDate)
			{
				// Reached only when SetSignedInUser returned false. The token JSON just read is
				// invalidated, and the broadcast is sent from the main thread.
				Mvx.Resolve<MvvmCross.Platform.Core.IMvxMainThreadDispatcher>().RequestMainThreadAction(() =>
				{
					Log.Info("ReauthenticateIfUpToDate: .NET auth matches Java auth -- invalidating AuthToken and broadcasting Reauthenticate");
					OurAccountManager.Instance.InvalidateAuthToken(result.AuthToken);
					AccountManagerUtility.SendReauthenticateBroadcast();
				});
			}
		}

		private void OnAccountManagerBroadcast(Intent intent)
		{
			Log.Debug("OnAccountManagerBroadcast: {0}", intent);
			if ("OurAccountManager.AccountSet" == intent.Action || "OurAccountManager.AccountUpdated" == intent.Action)
			{
				if (m_authenticationManager != null)
				{
					UpdateFromJavaAccountManager();
				}
			}
		}

		/// <summary>
		/// async void, so callers do not wait. The recursive call at the end starts one more run
		/// for update requests that arrived during this one.
		/// </summary>
		private async void UpdateFromJavaAccountManager()
		{
			Log.Debug("UpdateFromJavaAccountManager");

			lock (this)
			{
				if (m_updatingFromJavaAccountManager)
				{
					m_pendingUpdateFromJavaAccountManager = true;
					return;
				}
				m_updatingFromJavaAccountManager = true;
			}

			await Task.Run(() =>
			{
				DoUpdateFromJavaAccountManager();
			});

			bool pendingUpdateFromJavaAccountManager;
			lock (this)
			{
				m_updatingFromJavaAccountManager = false;
				pendingUpdateFromJavaAccountManager = m_pendingUpdateFromJavaAccountManager;
				m_pendingUpdateFromJavaAccountManager = false;
			}
			if (pendingUpdateFromJavaAccountManager)
			{
				UpdateFromJavaAccountManager();
			}
		}

		/// <summary>
		/// Runs on a pool thread. It reads the Java user id, email and token JSON and passes them
		/// to SetSignedInUser; any step that yields nothing ends the run as Failed.
		/// </summary>
		private UpdateResult DoUpdateFromJavaAccountManager()
		{
			int userId = OurAccountManager.Instance.UserId;
			Log.Debug("UpdateFromJavaAccountManager: user id {0}", userId);

			// No account present right now
			if (userId == -1)
			{
				return new UpdateResult(UpdateResultStatus.Failed, null);
			}

			// A missing Java email becomes an empty string rather than null.
			UserDto user = new UserDto()
			{
				Id = userId,
				Email = new PrivacyPairDto<string>(OurUserManager.Instance.UserEmail ?? "")
			};

			string accessCredentialsJson = null;
			// Each listed exception is logged and leaves the JSON null, which ends this run as
			// Failed; .NET exceptions of other kinds are not caught here.
			try
			{
				accessCredentialsJson = OurAccountManager.Instance.AuthToken;
			}
			catch (AccountMissingException e)
			{
				Log.Warn("Ignoring AccountMissingException: {0}", e);
			}
			catch (global::Android.Accounts.OperationCanceledException e)
			{
				Log.Warn("Ignoring OperationCanceledException: {0}", e);
			}
			catch (global::Android.Accounts.AuthenticatorException e)
			{
				Log.Warn("Ignoring AuthenticatorException: {0}", e);
			}
			catch (NeedsAuthenticationException e)
			{
				Log.Warn("Ignoring NeedsAuthenticationException: {0}", e);
			}
			catch (IOException e)
			{
				Log.Warn("Ignoring IOException: {0}", e);
			}
			catch (Java.Lang.Exception e)
			{
				Log.Warn("Ignoring Java exception: {0}", e);
			}

			if (accessCredentialsJson == null)
				return new UpdateResult(UpdateResultStatus.Failed, null);

			var accessCredentials = JsonUtility.FromJson<UserAccessCredentialsDto>(accessCredentialsJson);

			// If deserializing yields null, the run is Failed but still carries the raw JSON.
			if (accessCredentials == null)
			{
				Log.Warn("No credentials");
				return new UpdateResult(UpdateResultStatus.Failed, accessCredentialsJson);
			}

			bool updated = m_authenticationManager.SetSignedInUser(user, true, accessCredentials);

			Log.Debug("SetSignedInUser returned {0}", updated);
			return new UpdateResult(updated ? UpdateResultStatus.Updated : UpdateResultStatus.UpToDate, accessCredentialsJson);
		}

		/// <summary>
		/// Forwards broadcasts to OnAccountManagerBroadcast. Its reference to the sync object keeps
		/// that object alive while the receiver stays registered.
		/// </summary>
		private class NativeBroadcastReceiver : BroadcastReceiver
		{
			private readonly AuthenticationManagerSync m_authenticationManagerSync;
			public NativeBroadcastReceiver(AuthenticationManagerSync authenticationManagerSync)
			{
				m_authenticationManagerSync = authenticationManagerSync;
			}

			public override void OnReceive(Context context, Intent intent)
			{
				m_authenticationManagerSync.OnAccountManagerBroadcast(intent);
			}
		}
	}
}
