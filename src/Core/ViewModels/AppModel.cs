/*
 * Builds the app's shared services when MvvmCross initializes it and registers each as a
 * singleton, then drives sync. Initialize needs PlatformServices, IDocumentKindProvider,
 * IDocumentMigrator and IPlatformNotesToolChangeHandler to be registered already. SyncNow runs the
 * sync manager and the notes sync side by side. SyncRequiredAfterAuthentication defers one such
 * sync until the user signs in.
 */
using System;
using System.Threading;
using Libronix.DigitalLibrary.Documents;
using Libronix.Utility.Logging;
using Logos.Mobile;
using Logos.Mobile.Accounts;
using Logos.Sync.Client;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Torbevex.NotesApi;
using Torbevex.ReaderApp.Core.NotesTool;

namespace Torbevex.ReaderApp.Core.ViewModels
{
	/// <summary>
	/// The app's core: creates the document, sync, account and notes services that the platform uses, and runs syncs.
	/// </summary>
	public class AppModel : MvxApplication
	{
		public override void Initialize()
		{
			Mvx.RegisterSingleton(this);

			var documentManager = new DocumentManager(Mvx.Resolve<PlatformServices>().ApplicationSupportPath, Mvx.Resolve<IDocumentKindProvider>().DocumentKinds);
			var documentMigrator = Mvx.Resolve<IDocumentMigrator>();
			// Migration runs before the DocumentManager is registered, so anything that resolves
			// it sees the migrated documents.
			if (documentMigrator.NeedDocumentMigration)
				documentMigrator.MigrateDocuments(documentManager);
			Mvx.RegisterSingleton(documentManager);

			m_syncManager = new SyncManager();
			Mvx.RegisterSingleton(m_syncManager);

			m_notesToolManager = new NotesToolManager(new InMemoryNotesApi(), Mvx.Resolve<IPlatformNotesToolChangeHandler>());
			Mvx.RegisterSingleton(m_notesToolManager);

			m_authenticationManager = new AuthenticationManager();
			m_authenticationManager.UserSignedIn += OnUserSignedIn;
			Mvx.RegisterSingleton(m_authenticationManager);
		}

		public bool IsAuthenticated() => m_authenticationManager.IsSignedIn;

		public void AddLicensedSyncClients()
		{
			// CreateClients gets a null user event manager. Only clients that the sync manager
			// accepts are logged.
			foreach (var client in Mvx.Resolve<IPlatformSyncClientProvider>().CreateClients(null))
			{
				if (m_syncManager.AddClient(client))
					Log.Info("Added sync client {0}", client.Name);
			}
		}

		public void SyncNow()
		{
			m_syncManager.SyncNow();
			// The notes sync is not awaited: SyncNow returns at once, and a fault is only logged.
			m_notesToolManager.SyncNotesAsync(CancellationToken.None).ContinueWith(x => Log.Error(x.Exception, "Notes sync failed"), System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
		}

		public void SyncRequiredAfterAuthentication() => m_syncRequiredAfterAuthentication = true;

		public void LogSyncManagerStatus()
		{
			Log.Info("Sync manager state: {0}", m_syncManager.State);
			foreach (var clientState in m_syncManager.SyncClientStates)
				Log.Info("Sync client {0}: {1}", clientState.Name, clientState.Failed ? "failed" : "ok");
		}

		/// <summary>
		/// The flag is one-shot and is cleared before syncing. Later sign-ins do nothing until
		/// SyncRequiredAfterAuthentication is called again.
		/// </summary>
		private void OnUserSignedIn(object sender, EventArgs e)
		{
			if (!m_syncRequiredAfterAuthentication)
				return;

			m_syncRequiredAfterAuthentication = false;
			AddLicensedSyncClients();
			SyncNow();
		}

		static readonly Logger Log = LogManager.GetLogger(nameof(AppModel));

		SyncManager m_syncManager;
		NotesToolManager m_notesToolManager;
		AuthenticationManager m_authenticationManager;
		volatile bool m_syncRequiredAfterAuthentication;
	}
}
