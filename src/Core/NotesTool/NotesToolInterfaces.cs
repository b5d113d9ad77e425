using System;
using System.Collections.Generic;
using Com.Logos.Digitallibrary;
using Torbevex.NotesApi.Core;
using Torbevex.NotesApi.v1;

namespace Torbevex.ReaderApp.Core.NotesTool
{
	/// <summary>
	/// Tells the platform about changes in the notes tool.
	/// </summary>
	public interface IPlatformNotesToolChangeHandler
	{
		void AnchorsUpdated();

		void SyncStatusChanged(bool isSyncing);

		void SyncFinished();

		void DataChanged(NotesToolDataChangeEventArgs args);
	}

	/// <summary>
	/// Caches the milestones of resource ranges for the notes tool.
	/// </summary>
	public interface IPlatformNotesToolMilestoneDataCache
	{
		void Cache(string resourceId, string resourceVersion, int indexedOffset, int indexedLength, IList<Milestone> milestones);

		MilestonesData GetCachedMilestones(string resourceId, string resourceVersion, int indexedOffset, int indexedLength);
	}

	/// <summary>
	/// A change of a note or a notebook.
	/// </summary>
	public sealed class NotesToolDataChangeEventArgs : EventArgs
	{
		public NotesToolDataChangeEventArgs(string noteId, IReadOnlyList<NoteField> noteFields, string notebookId, IReadOnlyList<NotebookField> notebookFields, bool isLocal)
		{
			NoteId = noteId;
			NoteFields = noteFields;
			NotebookId = notebookId;
			NotebookFields = notebookFields;
			IsLocal = isLocal;
		}

		public string NoteId { get; }

		public IReadOnlyList<NoteField> NoteFields { get; }

		public string NotebookId { get; }

		public IReadOnlyList<NotebookField> NotebookFields { get; }

		public bool IsLocal { get; }
	}
}
