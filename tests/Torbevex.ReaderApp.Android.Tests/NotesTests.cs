/*
 * Tests the notes parts the host exposes to Java. These are the notes API calls for creating,
 * getting, finding, editing and paging notes, the sync service's anchor update and sync
 * broadcasts, and the intents sent when notes change. They also cover the milestone cache with its
 * widened keys, verse lengths and size limit. NotesTestData builds requests through the Java
 * builders, and NotesReceiver collects intents from the app's LocalBroadcastManager until it is
 * disposed, so tests hold it with using. Resource ids and titles carry new GUIDs because all tests
 * share one host and one note store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Com.Logos.Datatypes;
using Com.Logos.Digitallibrary;
using Com.Logos.Notestool;
using Com.Torbevex.Notesapi.V1.Models;
using Libronix.DataTypes;
using MvvmCross.Platform;
using Torbevex.NotesApi.Core;
using Torbevex.ReaderApp.Core.NotesTool;
using Torbevex.ReaderApp.Core.ViewModels;
using Xunit;
using AppContext = Android.App.Application;
using JNotesApi = Com.Torbevex.Notesapi.V1.Client.INotesApi;
using LocalBroadcastManager = AndroidX.LocalBroadcastManager.Content.LocalBroadcastManager;

namespace Torbevex.ReaderApp.Android.Tests
{
	// Java-side notes made through the host's Logos.NotesApi, and a receiver on the app's LocalBroadcastManager.
	static class NotesTestData
	{
		/// <summary>
		/// Java builders take lists, so parameter arrays are turned into List&lt;T&gt;.
		/// </summary>
		public static List<T> L<T>(params T[] items) => items.ToList();

		/// <summary>
		/// Boxes an int for fields typed as Java Integer.
		/// </summary>
		public static Java.Lang.Integer I(int value) => new Java.Lang.Integer(value);

		/// <summary>
		/// Anchors a note to an offset and length in one resource, always with version v1.
		/// </summary>
		public static NoteAnchorDto TextRange(string resourceId, int offset, int length) =>
			new NoteAnchorDto.Builder { TextRange = new NoteAnchorTextRangeDto.Builder { ResourceId = resourceId, Version = "v1", Offset = I(offset), Length = I(length) }.Build() }.Build();

		/// <summary>
		/// Sends a request with one note and returns the value of its first result; any field names
		/// go into the request's NoteFields and show up again in the NoteUpdated broadcast.
		/// </summary>
		public static NoteDto CreateNote(JNotesApi api, NoteDto note, params string[] fields) =>
			(NoteDto) ((CreateNotesResponseDto) api.CreateNotes(new CreateNotesRequestDto.Builder { Notes = L(note), NoteFields = fields.Select(NoteField.FromValue).ToList() }.Build()).Value).Results[0].Value;

		/// <summary>
		/// Creates one notebook, sending only its title field.
		/// </summary>
		public static NotebookDto CreateNotebook(JNotesApi api, string title) =>
			(NotebookDto) ((CreateNotebooksResponseDto) api.CreateNotebooks(new CreateNotebooksRequestDto.Builder { Notebooks = L(new NotebookDto.Builder { Title = title }.Build()), NotebookFields = L(NotebookField.FromValue("title")) }.Build()).Value).Results[0].Value;

		public static string NewId() => Guid.NewGuid().ToString("N");
	}

	sealed class NotesReceiver : BroadcastReceiver, IDisposable
	{
		/// <summary>
		/// Registers for every given action at construction; intents for other actions are not
		/// delivered to it.
		/// </summary>
		public NotesReceiver(params string[] actions)
		{
			var filter = new IntentFilter();
			foreach (var action in actions)
				filter.AddAction(action);
			LocalBroadcastManager.GetInstance(AppContext.Context).RegisterReceiver(this, filter);
		}

		public List<Intent> Intents { get; } = new List<Intent>();

		public Action<Intent> Received { get; set; }

		/// <summary>
		/// Records the intent under a lock, then runs the optional callback on the same call.
		/// </summary>
		public override void OnReceive(Context context, Intent intent)
		{
			lock (Intents)
				Intents.Add(intent);
			Received?.Invoke(intent);
		}

		public void Dispose() => LocalBroadcastManager.GetInstance(AppContext.Context).UnregisterReceiver(this);
	}

	[Collection(HostCollection.Name)]
	public sealed class NotesApiTests
	{
		public NotesApiTests(HostFixture host) => m_api = host.GetService<JNotesApi>("Logos.NotesApi");

		[Fact]
		public void NoteMadeFromJavaComesBackFromGetAndFind()
		{
			var notebook = NotesTestData.CreateNotebook(m_api, "Notebook " + NotesTestData.NewId());
			var resourceId = "LLS:" + NotesTestData.NewId();
			var anchor = NotesTestData.TextRange(resourceId, 10, 5);
			// The reference is set on the anchor after TextRange has built it.
			anchor.Reference = new NoteAnchorReferenceDto.Builder { Raw = "bible.43.3.16" }.Build();
			var created = NotesTestData.CreateNote(m_api, new NoteDto.Builder
			{
				Content = new NoteContentDto.Builder { RichText = "<p>hello</p>" }.Build(),
				Anchors = NotesTestData.L(anchor),
				Tags = NotesTestData.L(new NoteTagDto.Builder { Plain = new NoteTagPlainDto.Builder { Text = "tag " + resourceId }.Build() }.Build()),
				Placement = new NotePlacementDto.Builder { NotebookId = notebook.Id }.Build(),
			}.Build());

			// The note is fetched once by id and once by resource; both copies must carry every
			// field set at creation.
			var got = (NoteDto) ((GetNotesResponseDto) m_api.GetNotes(new GetNotesRequestDto.Builder { Ids = NotesTestData.L(created.Id) }.Build()).Value).Results.Single().Value;
			var found = ((FindNotesResponseDto) m_api.FindNotes(new FindNotesRequestDto.Builder { Resource = new NotesResourceDto.Builder { Id = resourceId }.Build() }.Build()).Value).Notes.Single();
			foreach (var note in new[] { got, found })
			{
				Assert.Equal(created.Id, note.Id);
				Assert.Equal("<p>hello</p>", note.Content.RichText);
				var textRange = note.Anchors.Single().TextRange;
				Assert.Equal((resourceId, "v1", 10, 5), (textRange.ResourceId, textRange.Version, textRange.Offset.IntValue(), textRange.Length.IntValue()));
				Assert.Equal("bible.43.3.16", note.Anchors.Single().Reference.Raw);
				Assert.Equal("tag " + resourceId, note.Tags.Single().Plain.Text);
				Assert.Equal(notebook.Id, note.Placement.NotebookId);
			}
			// Find also reports which anchor matched, here index 0 of the single anchor.
			Assert.Equal(0, found.AnchorIndex.IntValue());
		}

		[Fact]
		public void UnknownIdFromJavaGivesAResultWithItsErrorBesideTheKnownOnes()
		{
			var note = NotesTestData.CreateNote(m_api, new NoteDto.Builder { Content = new NoteContentDto.Builder { RichText = "known" }.Build() }.Build());
			var unknown = NotesTestData.NewId();

			// Results come back in request order, one per id, with an error in place of a value
			// for the unknown id.
			var got = ((GetNotesResponseDto) m_api.GetNotes(new GetNotesRequestDto.Builder { Ids = NotesTestData.L(unknown, note.Id) }.Build()).Value).Results;
			Assert.Null(got[0].Value);
			Assert.Equal("NotFound", got[0].Error.Code);
			Assert.Equal("known", ((NoteDto) got[1].Value).Content.RichText);
			Assert.Null(got[1].Error);

			var edit = new NoteOperationDto.Builder { Note = new NoteDto.Builder { Content = new NoteContentDto.Builder { RichText = "edited" }.Build() }.Build(), FieldsToSet = NotesTestData.L(NoteField.FromValue("content")) }.Build();
			// The edit sets only the content field of each listed id; the unknown id gets no
			// value.
			var edited = ((EditNotesResponseDto) m_api.EditNotes(new EditNotesRequestDto.Builder { Ids = NotesTestData.L(note.Id, unknown), Operation = edit }.Build()).Value).Results;
			Assert.Equal("edited", ((NoteDto) edited[0].Value).Content.RichText);
			Assert.Null(edited[1].Value);

			Assert.Equal("NotFound", ((GetNotebooksResponseDto) m_api.GetNotebooks(new GetNotebooksRequestDto.Builder { Ids = NotesTestData.L(unknown) }.Build()).Value).Results.Single().Error.Code);
			// A markup request with no fields set is rejected with InvalidRequest and no value.
			var markup = m_api.GetNotesMarkup(new GetNotesMarkupRequestDto.Builder().Build());
			Assert.Equal(("InvalidRequest", null), (markup.Error.Code, markup.Value));
		}

		[Fact]
		public void NativeJsonDetailsConvertToTheirObject()
		{
			// A JSON string from Java becomes a C# object indexable by key.
			Assert.Equal("title", (string) Notesapi.NotesApiInterop.ToCSharp((Java.Lang.Object) "{\"field\":\"title\"}")["field"]);
		}

		[Fact]
		public void FindPagesFromTheNextNoteKey()
		{
			var resourceId = "LLS:" + NotesTestData.NewId();
			// Three notes at offsets 0, 1 and 2 of one resource, so find returns them in creation
			// order.
			var ids = Enumerable.Range(0, 3).Select(x => NotesTestData.CreateNote(m_api, new NoteDto.Builder { Anchors = NotesTestData.L(NotesTestData.TextRange(resourceId, x, 1)) }.Build()).Id).ToList();
			FindNotesResponseDto Find(string start) => (FindNotesResponseDto) m_api.FindNotes(new FindNotesRequestDto.Builder
			{
				Resource = new NotesResourceDto.Builder { Id = resourceId }.Build(),
				NoteLimit = NotesTestData.I(2),
				Start = start == null ? null : new FindNotesStartDto.Builder { NoteKey = start }.Build(),
			}.Build()).Value;

			// With a limit of 2, the first page holds notes 0 and 1 and reports more notes, note
			// 2's id as the key to continue from, and a total of 3.
			var first = Find(null);
			Assert.Equal(ids.Take(2), first.Notes.Select(x => x.Id));
			Assert.True(first.MoreNotes.BooleanValue());
			Assert.Equal(ids[2], first.NextNoteKey);
			Assert.Equal(3, first.NoteTotal.IntValue());

			// Starting at that key returns only note 2, with no further key.
			var second = Find(first.NextNoteKey);
			Assert.Equal(ids.Skip(2), second.Notes.Select(x => x.Id));
			Assert.False(second.MoreNotes.BooleanValue());
			Assert.Null(second.NextNoteKey);

			// An unknown start key is flagged, and paging starts again from the beginning.
			var missing = Find(NotesTestData.NewId());
			Assert.True(missing.IsStartMissing.BooleanValue());
			Assert.Equal(ids.Take(2), missing.Notes.Select(x => x.Id));
		}

		readonly JNotesApi m_api;
	}

	[Collection(HostCollection.Name)]
	public sealed class NotesToolSyncServiceTests
	{
		public NotesToolSyncServiceTests(HostFixture host) => m_host = host;

		[Fact]
		public void UpdateAnchorsRecomputesAnchorsAndBroadcasts()
		{
			var service = m_host.GetService<INotesToolSyncService>("Logos.NotesToolSyncService");
			var resourceId = "LLS:" + NotesTestData.NewId();
			var note = NotesTestData.CreateNote(m_host.GetService<JNotesApi>("Logos.NotesApi"), new NoteDto.Builder { Anchors = NotesTestData.L(NotesTestData.TextRange(resourceId, 42, 7)) }.Build());
			// Before the update, the manager has no anchors for the new note.
			Assert.False(Mvx.Resolve<NotesToolManager>().Anchors.ContainsKey(note.Id));

			using var receiver = new NotesReceiver("NotesAnchorsUpdated");
			// The call finishes its work before it returns: the anchors and the single broadcast
			// are checked right after it, and IsSyncing is already false.
			service.UpdateAnchors();

			var textRange = Mvx.Resolve<NotesToolManager>().Anchors[note.Id].Single().TextRange;
			Assert.Equal((resourceId, 42, 7), (textRange.ResourceId, textRange.Offset, textRange.Length));
			Assert.Single(receiver.Intents);
			Assert.False(service.IsSyncing);
		}

		readonly HostFixture m_host;
	}

	[Collection(HostCollection.Name)]
	public sealed class NotesBroadcastTests
	{
		public NotesBroadcastTests(HostFixture host) => m_host = host;

		[Fact]
		public void NoteChangedThroughTheApiSendsNoteUpdated()
		{
			var api = m_host.GetService<JNotesApi>("Logos.NotesApi");
			using var receiver = new NotesReceiver("NoteUpdated");
			var notebook = NotesTestData.CreateNotebook(api, "Notebook " + NotesTestData.NewId());
			var note = NotesTestData.CreateNote(api, new NoteDto.Builder { Placement = new NotePlacementDto.Builder { NotebookId = notebook.Id }.Build() }.Build(), "content", "placement");

			// Creating the notebook sends its own intent, with no note id and the title field.
			var notebookIntent = receiver.Intents.Single(x => x.GetStringExtra("NotebookId") == notebook.Id && x.GetStringExtra("NoteId") == null);
			Assert.Equal("[\"title\"]", notebookIntent.GetStringExtra("NotebookFields"));
			var noteIntent = receiver.Intents.Single(x => x.GetStringExtra("NoteId") == note.Id);
			Assert.Equal("[\"content\",\"placement\"]", noteIntent.GetStringExtra("NoteFields"));
			Assert.Equal(notebook.Id, noteIntent.GetStringExtra("NotebookId"));
			// The note intent names the notebook, but its NotebookFields extra is the text null.
			Assert.Equal("null", noteIntent.GetStringExtra("NotebookFields"));
			// Notes made through the API are flagged as local.
			Assert.True(noteIntent.GetBooleanExtra("NoteIsLocal", false));
		}

		[Fact]
		public void SyncNowSendsSyncingThenNotSyncingThenSyncFinished()
		{
			var service = m_host.GetService<INotesToolSyncService>("Logos.NotesToolSyncService");
			var steps = new List<string>();
			var finished = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
			using var receiver = new NotesReceiver("NotesToolSyncStatusChanged", "NotesSyncFinished")
			{
				Received = intent =>
				{
					// Each step records the action, the intent's IsSyncing extra and the service's
					// IsSyncing on receipt, so both the order and the two flags are compared.
					lock (steps)
						steps.Add($"{intent.Action} {intent.GetBooleanExtra("IsSyncing", false)} {service.IsSyncing}");
					if (intent.Action == "NotesSyncFinished")
						finished.TrySetResult(true);
				},
			};

			Mvx.Resolve<AppModel>().SyncNow();

			// Waits up to ten seconds for the finished broadcast, then compares the steps under
			// the same lock the callback uses.
			Assert.True(finished.Task.Wait(TimeSpan.FromSeconds(10)));
			lock (steps)
				Assert.Equal(new[] { "NotesToolSyncStatusChanged True True", "NotesToolSyncStatusChanged False False", "NotesSyncFinished False False" }, steps);
		}

		readonly HostFixture m_host;
	}

	[Collection(HostCollection.Name)]
	public sealed class NotesMilestoneCacheTests
	{
		public NotesMilestoneCacheTests(HostFixture host)
		{
			m_cache = host.GetService<IPlatformNotesToolMilestoneDataCache>("Logos.NotesToolMilestoneCache");
			m_dataTypes = host.GetService<IDataTypeManager>("Logos.DataTypeManager");
		}

		[Fact]
		public void CacheStoresMilestonesUnderTheWidenedKey()
		{
			var resourceId = "LLS:" + NotesTestData.NewId();
			// Cached for offset 100 and length 100; milestones at 100 and 120 fall inside it.
			m_cache.Cache(resourceId, "v1", 100, 100, NotesTestData.L(Milestone(100, "bible.43.3.16"), Milestone(120, "bible.43.3.17")));

			// The exact range misses, because entries are keyed one before the start with a length
			// two longer, so 100,100 is found as 99,102. Verse lengths run to the end of the range
			// at 200: 20 for the first milestone and 80 for the second.
			Assert.Null(m_cache.GetCachedMilestones(resourceId, "v1", 100, 100));
			AssertReferences(m_cache.GetCachedMilestones(resourceId, "v1", 99, 102), (100, 20, "bible.43.3.16"), (120, 80, "bible.43.3.17"));
		}

		[Fact]
		public void VerseLengthsConversionsAndUnloadableReferences()
		{
			var resourceId = "LLS:" + NotesTestData.NewId();
			// With offset 0 the key stays at 0 and the length becomes 102, as the lookup below
			// uses.
			m_cache.Cache(resourceId, "v1", 0, 100, NotesTestData.L(
				Milestone(10, "bible.1.1.1"),
				Milestone(30, "bible.1.1.2"),
				Milestone(40, "pagenum.7"),
				Milestone(50, "unknownextension.7"),
				Milestone(60, "bible+lxx.19.22.1"),
				Milestone(150, "bible.1.1.9")));

			// the next verse in the list ends a verse; else it runs to the end of the range, never below 0; other references have no length;
			// a Bible reference whose book has another Bible data type is added again converted to it; the unknown reference is skipped
			AssertReferences(m_cache.GetCachedMilestones(resourceId, "v1", 0, 102),
				(10, 20, "bible.1.1.1"), (30, 70, "bible.1.1.2"), (40, 0, "pagenum.7"), (60, 40, "bible+lxx.19.22.1"), (60, 40, "bible.19.23.1"), (150, 0, "bible.1.1.9"));
		}

		[Fact]
		public void FailureIsNotThrownAndCachesNothing()
		{
			var resourceId = "LLS:" + NotesTestData.NewId();
			// A null milestone list stores nothing, so even the widened lookup misses.
			m_cache.Cache(resourceId, "v1", 10, 10, null);
			Assert.Null(m_cache.GetCachedMilestones(resourceId, "v1", 9, 12));
		}

		[Fact]
		public void LeastRecentlyUsedEntryIsDroppedPast500()
		{
			var resourceId = "LLS:" + NotesTestData.NewId();
			void Cache(int offset) => m_cache.Cache(resourceId, "v1", offset, 1, NotesTestData.L(Milestone(offset, "bible.1.1.1")));
			MilestonesData Get(int offset) => m_cache.GetCachedMilestones(resourceId, "v1", offset - 1, 3);

			// Five hundred entries fill the cache. Reading offset 1 makes it the most recently
			// used, so adding entry 501 drops offset 2, the least recently used one.
			for (var offset = 1; offset <= 500; offset++)
				Cache(offset);
			Assert.NotNull(Get(1));
			Cache(501);

			Assert.NotNull(Get(1));
			Assert.Null(Get(2));
			Assert.NotNull(Get(3));
			Assert.NotNull(Get(501));
		}

		/// <summary>
		/// Builds a milestone at a position, with the reference loaded through the host's data type
		/// manager.
		/// </summary>
		Milestone Milestone(int offset, string reference) => new Milestone(new ResourcePosition(offset), m_dataTypes.TryLoadReference(reference));

		/// <summary>
		/// Compares each expected row with the cached reference by offset, length, type name, hex
		/// start and past-end sort keys, and range flag. The expected keys come from loading the
		/// same string through DataTypeManager.Instance.
		/// </summary>
		static void AssertReferences(MilestonesData data, params (int Offset, int Length, string Reference)[] expected)
		{
			Assert.Equal(expected.Select(x =>
			{
				var reference = DataTypeManager.Instance.LoadReference(x.Reference);
				return (x.Offset, x.Length, reference.DataType.Name, Convert.ToHexString(reference.GetStartSortKey()), Convert.ToHexString(reference.GetPastEndSortKey()), reference.IsRange);
			}), data.References.Select(x => (x.Offset, x.Length, x.DataTypeName, Convert.ToHexString(x.StartSortKey), Convert.ToHexString(x.PastEndSortKey), x.IsRange)));
		}

		readonly IPlatformNotesToolMilestoneDataCache m_cache;
		readonly IDataTypeManager m_dataTypes;
	}
}
