/*
 * Keeps two views of one notes service. ClientNotesApi reports writes to the platform; the manager
 * uses the raw service itself, so its own reads and syncs raise no DataChanged. UpdateAnchorsAsync
 * pages through every note's anchors into a fresh map, swaps it in whole, then calls
 * AnchorsUpdated. SyncNotesAsync lets one sync run at a time: it asks for the server, syncs down
 * since the last milestone, and ends by reporting that syncing stopped and finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Libronix.Utility.Logging;
using Torbevex.NotesApi.v1;

namespace Torbevex.ReaderApp.Core.NotesTool
{
	/// <summary>
	/// Owns the notes service that the app uses, tells the platform about note changes, and syncs notes.
	/// </summary>
	public sealed class NotesToolManager
	{
		public NotesToolManager(INotesApi notesApi, IPlatformNotesToolChangeHandler changeHandler)
		{
			m_notesApi = notesApi;
			m_changeHandler = changeHandler;
			ClientNotesApi = new ClientNotesApi(notesApi, changeHandler);
		}

		/// <summary>
		/// The notes service for the app's clients; changes made through it are reported to the platform.
		/// </summary>
		public INotesApi ClientNotesApi { get; }

		public bool IsSyncing { get; private set; }

		/// <summary>
		/// The anchors of each note, as last computed by UpdateAnchors.
		/// </summary>
		public IReadOnlyDictionary<string, IReadOnlyList<NoteAnchorDto>> Anchors { get; private set; } = new Dictionary<string, IReadOnlyList<NoteAnchorDto>>();

		/// <summary>
		/// Blocking form: waits on the calling thread until every page is read.
		/// </summary>
		public void UpdateAnchors() => UpdateAnchorsAsync(CancellationToken.None).GetAwaiter().GetResult();

		public async Task UpdateAnchorsAsync(CancellationToken cancellationToken)
		{
			var anchors = new Dictionary<string, IReadOnlyList<NoteAnchorDto>>();
			FindNotesStartDto start = null;
			do
			{
				var result = await m_notesApi.FindNotesAsync(new FindNotesRequestDto { NoteFields = new[] { NoteField.Anchors }, Start = start }, cancellationToken).ConfigureAwait(false);
				// A failure on any page drops the pages read so far, so Anchors keeps its old map
				// and AnchorsUpdated is not called.
				if (result.IsFailure)
				{
					Log.Warn("Could not find notes to update anchors: {0}", result.Error.Message);
					return;
				}

				foreach (var note in result.Value.Notes ?? new NoteDto[0])
					anchors[note.Id] = note.Anchors ?? new NoteAnchorDto[0];
				// Only MoreNotes == true asks for another page, starting at NextNoteKey; false or
				// null ends the loop.
				start = result.Value.MoreNotes == true ? new FindNotesStartDto { NoteKey = result.Value.NextNoteKey } : null;
			}
			while (start != null);

			Anchors = anchors;
			m_changeHandler.AnchorsUpdated();
		}

		/// <summary>
		/// Brings the notes changed on the service since the last sync.
		/// </summary>
		public async Task SyncNotesAsync(CancellationToken cancellationToken)
		{
			// A second call during a sync returns at once, raising neither SyncStatusChanged nor
			// SyncFinished.
			lock (m_lock)
			{
				if (IsSyncing)
					return;
				IsSyncing = true;
			}

			m_changeHandler.SyncStatusChanged(true);
			try
			{
				var serverInfo = await m_notesApi.GetSyncServerInfoAsync(new GetSyncServerInfoRequestDto { ClientId = c_clientId, Schema = c_schema }, cancellationToken).ConfigureAwait(false);
				if (serverInfo.IsFailure)
				{
					Log.Warn("Could not get the notes sync server: {0}", serverInfo.Error.Message);
					return;
				}

				var syncDown = await m_notesApi.SyncDownAsync(new SyncDownRequestDto { ServerId = serverInfo.Value.ServerId, ClientId = c_clientId, Schema = c_schema, Since = m_milestone }, cancellationToken).ConfigureAwait(false);
				if (syncDown.IsFailure)
				{
					Log.Warn("Could not sync notes down: {0}", syncDown.Error.Message);
					return;
				}

				// The milestone advances only after a successful sync down. It starts null and is
				// held only in this instance.
				m_milestone = syncDown.Value.Milestone;
				Log.Info("Synced {0} notes item(s)", syncDown.Value.Items?.Count ?? 0);
			}
			finally
			{
				// Runs after success, early return or exception, so every started sync clears
				// IsSyncing and then reports SyncStatusChanged(false) followed by SyncFinished.
				lock (m_lock)
					IsSyncing = false;
				m_changeHandler.SyncStatusChanged(false);
				m_changeHandler.SyncFinished();
			}
		}

		const string c_clientId = "ReaderApp";
		const string c_schema = "notes";

		static readonly Logger Log = LogManager.GetLogger(nameof(NotesToolManager));

		readonly object m_lock = new object();
		readonly INotesApi m_notesApi;
		readonly IPlatformNotesToolChangeHandler m_changeHandler;
		string m_milestone;
	}
}
