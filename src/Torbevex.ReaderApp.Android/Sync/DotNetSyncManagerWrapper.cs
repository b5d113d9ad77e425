/*
 * Adapts a .NET sync manager to the Java-facing SyncManagerBase, so Java code can start syncs and
 * read sync state. The manager arrives later through SetSyncManager. Until then each member logs
 * and falls back: SyncNow does nothing, SyncNowSynchronous returns false, State reports the
 * converted Waiting state, and SyncClientStates returns an empty read-only list. Once the manager
 * is set, its state-change events are converted to Java states and raised again from this wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Libronix.Utility;
using Libronix.Utility.Logging;
using Logos.Sync.Client;
using Com.Logos.Sync.Client;

namespace Torbevex.ReaderApp.Android.Sync
{
	/// <summary>
	/// Implements <see cref="SyncManagerBase" /> by wrapping <see cref="Logos.Sync.Client.SyncManager" />.
	/// </summary>
	public class DotNetSyncManagerWrapper : SyncManagerBase
	{
		/// <summary>
		/// Each call subscribes a new StateChanged handler on the manager it is given.
		/// </summary>
		public void SetSyncManager(SyncManager syncManager)
		{
			if (syncManager == null)
				throw new ArgumentNullException("syncManager");

			Log.Debug("Setting SyncManager");
			m_syncManager = syncManager;

			// Register to listen for state changed events from the SyncManager,
			// passing them through to the java code.
			m_syncManager.StateChanged += (_, e) =>
				RaiseStateChanged(SyncConversionUtility.ConvertToJavaSyncManagerState(e.Value));
		}
	
		public override void SyncNow()
		{
			if (m_syncManager == null)
			{
				Log.Debug("SyncNow called before SyncManager was set.");
				return;
			}

			m_syncManager.SyncNow(SyncPurpose.User);
		}

		public override bool SyncNowSynchronous(IList<string> clientNames)
		{
			if (m_syncManager == null)
			{
				Log.Debug("SyncNowSynchronous called before SyncManager was set.");
				return false;
			}

			// Blocks the calling thread until the async sync completes and returns its bool
			// result. ConfigureAwait(false) keeps the continuation off any captured
			// synchronization context, so a caller on such a thread is not left waiting for a
			// continuation that needs that same thread.
			return m_syncManager.SyncNowAsync(SyncPurpose.User, clientNames, CancellationToken.None)
				.ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult();
		}

		public override Com.Logos.Sync.Client.SyncManagerState State
		{
			get
			{
				// Waiting is the fallback, so the Java side always gets a valid converted state,
				// even before the manager exists.
				var state = Logos.Sync.Client.SyncManagerState.Waiting;
				if (m_syncManager == null)
					Log.Debug("State accessed before SyncManager was set");
				else
					state = m_syncManager.State;

				return SyncConversionUtility.ConvertToJavaSyncManagerState(state);
			}
		}

		public override IList<Com.Logos.Sync.Client.SyncClientState> SyncClientStates
		{
			get
			{
				if (m_syncManager == null)
				{
					Log.Debug("SyncClientStates accessed before SyncManager was set");
					return ListUtility.CreateReadOnlyCollection<Com.Logos.Sync.Client.SyncClientState>();
				}

				// Each .NET client state is converted to its Java form in order, and the results
				// are wrapped as read-only.
				return m_syncManager.SyncClientStates.Select(SyncConversionUtility.ConvertToJavaSyncClientState).ToReadOnlyCollection();
			}
		}

		private Logos.Sync.Client.SyncManager m_syncManager;

		private static readonly Logger Log = LogManager.GetLogger(nameof(DotNetSyncManagerWrapper));
	}
}
