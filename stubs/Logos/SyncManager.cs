// Working replacement for Logos.Sync.Client.SyncManager (outside code that can't be had): holds the sync clients, syncs them one at a time (all or the named ones), and reports its state and each client's state.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Libronix.Utility;
using Libronix.Utility.Logging;

namespace Logos.Sync.Client
{
	public sealed class SyncManager
	{
		public SyncManagerState State { get; private set; }

		public event EventHandler<GenericEventArgs<SyncManagerState>> StateChanged;

		public ReadOnlyCollection<SyncClient> Clients
		{
			get
			{
				lock (m_clients)
					return m_clients.ToList().AsReadOnly();
			}
		}

		public ReadOnlyCollection<SyncClientState> SyncClientStates => Clients.Select(x => new SyncClientState(x.Name, x.Failed)).ToList().AsReadOnly();

		public bool AddClient(SyncClient client)
		{
			lock (m_clients)
			{
				if (m_clients.Any(x => x.Name == client.Name))
					return false;
				m_clients.Add(client);
				return true;
			}
		}

		public void SyncNow(SyncPurpose purpose = SyncPurpose.User) => SyncNowAsync(purpose, null, CancellationToken.None);

		public Task<bool> SyncNowAsync(SyncPurpose purpose, IEnumerable<string> clientNames, CancellationToken cancellationToken)
		{
			var names = clientNames?.ToList();
			return Task.Run(() => Sync(purpose, names, cancellationToken));
		}

		private bool Sync(SyncPurpose purpose, List<string> clientNames, CancellationToken cancellationToken)
		{
			lock (m_syncLock)
			{
				var clients = Clients.Where(x => clientNames == null || clientNames.Contains(x.Name)).ToList();
				bool success = clientNames == null || clientNames.All(name => clients.Any(x => x.Name == name));
				Log.Info("Syncing {0} client(s) for {1}", clients.Count, purpose);

				SetState(SyncManagerState.Syncing);
				try
				{
					foreach (var client in clients)
					{
						if (cancellationToken.IsCancellationRequested)
							return false;
						success &= client.Sync();
					}
				}
				finally
				{
					SetState(SyncManagerState.Waiting);
				}
				return success;
			}
		}

		private void SetState(SyncManagerState state)
		{
			State = state;
			StateChanged?.Invoke(this, new GenericEventArgs<SyncManagerState>(state));
		}

		readonly List<SyncClient> m_clients = new List<SyncClient>();
		readonly object m_syncLock = new object();

		static readonly Logger Log = LogManager.GetLogger(nameof(SyncManager));
	}
}
