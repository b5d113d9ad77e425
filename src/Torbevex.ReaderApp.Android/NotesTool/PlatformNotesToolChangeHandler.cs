/*
 * Turns notes-tool change notifications into Android local broadcasts, with one intent action per
 * kind of change. Each method builds a fresh intent, adds its payload as extras and sends it
 * through the LocalBroadcastManager got from the stored context.
 */
using Android.Content;
using AndroidX.LocalBroadcastManager.Content;
using Torbevex.NotesApi.Core;
using Torbevex.ReaderApp.Core.NotesTool;
using Libronix.Utility.Json;

namespace Torbevex.ReaderApp.Android.NotesTool
{
	public class PlatformNotesToolChangeHandler : IPlatformNotesToolChangeHandler
	{
		public PlatformNotesToolChangeHandler(Context context)
		{
			m_context = context;
		}

		public void AnchorsUpdated()
		{
			var intent = new Intent();
			intent.SetAction("NotesAnchorsUpdated");
			// Local broadcasts reach only receivers registered inside this app.
			LocalBroadcastManager.GetInstance(m_context).SendBroadcast(intent);
		}

		public void SyncStatusChanged(bool isSyncing)
		{
			var intent = new Intent();
			intent.SetAction("NotesToolSyncStatusChanged");
			// Receivers must read the flag as a boolean extra under the same "IsSyncing" key.
			intent.PutExtra("IsSyncing", isSyncing);
			LocalBroadcastManager.GetInstance(m_context).SendBroadcast(intent);
		}

		public void SyncFinished()
		{
			var intent = new Intent();
			intent.SetAction("NotesSyncFinished");
			LocalBroadcastManager.GetInstance(m_context).SendBroadcast(intent);
		}

		public void DataChanged(NotesToolDataChangeEventArgs args)
		{
			var intent = new Intent();
			intent.SetAction("NoteUpdated");
			intent.PutExtra("NoteId", args.NoteId);
			// Field collections travel as JSON strings, so receivers must parse them back.
			intent.PutExtra("NoteFields", JsonUtility.ToJson(args.NoteFields));
			intent.PutExtra("NotebookId", args.NotebookId);
			intent.PutExtra("NotebookFields", JsonUtility.ToJson(args.NotebookFields));
			intent.PutExtra("NoteIsLocal", args.IsLocal);
			LocalBroadcastManager.GetInstance(m_context).SendBroadcast(intent);
		}

		private Context m_context;
	}
}
