/*
 * Exercises the document manager through its Java-facing surface. It covers creating documents of
 * each kind, saving them and reading them back, finding kinds, unique titles, the active document
 * per kind, change listeners and clipping order. Titles carry a new GUID because all tests share
 * one host fixture and so one document store. Clip builds clippings with fixed content, and
 * Listener records which change-log lists held one document id and completes a task on the first
 * match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Logos.Commonlogos;
using Com.Logos.Commonlogos.Clippings;
using Com.Logos.Commonlogos.Documents;
using Libronix.DataTypes;
using Libronix.DigitalLibrary.Documents.PassageList;
using Torbevex.ReaderApp.Android.Core;
using Torbevex.ReaderApp.Android.DataTypes;
using Torbevex.ReaderApp.Android.Documents;
using Xunit;
using JReadingPlanDocument = Com.Logos.Documents.Contracts.Readingplan.ReadingPlanDocument;

namespace Torbevex.ReaderApp.Android.Tests
{
	[Collection(HostCollection.Name)]
	public sealed class DocumentTests
	{
		public DocumentTests(HostFixture host) => m_service = host.GetService<DocumentManagerBase>("Logos.DocumentManager");

		[Fact]
		public void ClippingsDocumentIsSavedAndReadBack()
		{
			var kind = m_service.GetDocumentKind("Clippings");
			// MakeNewDocument only builds the document; it is stored when Save is called.
			var document = (IClippingsDocument) m_service.MakeNewDocument(kind);
			string title = Unique("Clips");
			document.Title = title;
			var clipping = Clip("<b>Grace</b> and <i lang=\"en\">peace</i>");
			clipping.Tags = new List<string> { "love", "joy" };
			document.AddClipping(clipping);
			document.Save();

			// The info is fetched again by id, and the document taken from it is compared field by
			// field with the clipping that was added.
			var info = m_service.GetDocumentInfo(document.DocumentInfo.DocumentId);
			Assert.Equal((title, "Clippings"), (info.Title, info.DocumentKind.Name));
			Assert.Contains(m_service.GetDocumentInfos(kind), x => x.DocumentId == info.DocumentId);
			Assert.Contains(m_service.AllDocumentInfos, x => x.DocumentId == info.DocumentId);
			var saved = Assert.Single(((IClippingsDocument) info.Document).Clippings);
			// Rich text is compared in serialized form, so markup such as the bold tag and the
			// italic tag with a lang attribute must come back unchanged.
			Assert.Equal((clipping.RichTextTitle, clipping.RichTextContent, clipping.RichTextNotes, clipping.CreatedAtDate, clipping.ResourceId),
				(saved.SerializeRichTextTitle(), saved.SerializeRichTextContent(), saved.SerializeRichTextNotes(), saved.CreatedAtDate, saved.ResourceId));
			Assert.Equal(clipping.Tags, saved.Tags);
		}

		[Fact]
		public void KindsAreFoundByNameAndTheProviderGivesTheDotNetKinds()
		{
			Assert.Equal("Reading Plans", m_service.GetDocumentKind("ReadingPlan").PluralTitle);
			// An unknown kind name throws ArgumentException rather than returning null.
			Assert.Throws<ArgumentException>(() => m_service.GetDocumentKind("Notes"));

			// The provider is made by the Java-side instantiator from its interface name, the way
			// the Java host obtains it.
			var provider = (IDotNetDocumentKindProvider) new Instantiator().Instantiate("com.logos.commonlogos.documents.IDotNetDocumentKindProvider");
			Assert.Equal(("Clippings", "PassageList", "Sermon"), (provider.ClippingsDocumentKind.Name, provider.PassageListDocumentKind.Name, provider.SermonDocumentKind.Name));
			Assert.Equal("Passage Lists", provider.PassageListDocumentKind.PluralTitle);
		}

		// the host saves its own (Java) documents through the manager, the .NET ones by themselves; only reading plans have a group
		[Theory]
		[InlineData("Clippings", typeof(DotNetClippingsDocumentWrapper))]
		[InlineData("PassageList", typeof(DotNetPassageListDocumentWrapper))]
		[InlineData("Sermon", typeof(DotNetSermonDocumentWrapper))]
		[InlineData("PrayerList", typeof(DotNetDocumentWrapper))]
		[InlineData("ReadingPlan", typeof(JReadingPlanDocument))]
		public void NewDocumentIsTheJavaDocumentOfItsKind(string kindName, Type type)
		{
			var kind = m_service.GetDocumentKind(kindName);
			var document = m_service.MakeNewDocument(kind);
			// Each kind has its own wrapper type; PrayerList uses the general wrapper, and
			// ReadingPlan is a Java document.
			Assert.IsType(type, document);
			string id = document.DocumentInfo.DocumentId, title = Unique(kindName);
			// A new document carries its kind's default title and has no stored info until it is
			// saved.
			Assert.Equal(kind.TitleForNewDocument, document.Title);
			Assert.Null(m_service.GetDocumentInfo(id));

			document.Title = title;
			if (document is DocumentBase)
				m_service.SaveDocument(document);
			else
				document.SaveDocument();
			// The group id is put into the reading plan manager's shared map after saving and
			// before reading; the finally block removes it again so that it does not leak into
			// later tests.
			CommonLogosServices.ReadingPlanManager.GroupIds[id] = "group " + id;
			try
			{
				var info = m_service.GetDocumentInfo(id);
				// Only the ReadingPlan row expects the group id; for other kinds GroupId must stay
				// null even though the map holds an entry for the id.
				Assert.Equal((title, kindName, kindName == "ReadingPlan" ? "group " + id : null), (info.Title, info.DocumentKind.Name, info.GroupId));
				Assert.Equal(title, info.Document.Title);
			}
			finally
			{
				CommonLogosServices.ReadingPlanManager.GroupIds.Remove(id);
			}
		}

		[Fact]
		public void PassageListItemsAreItsReferencesOnly()
		{
			var document = (DotNetPassageListDocumentWrapper) m_service.MakeNewDocument(m_service.GetDocumentKind("PassageList"));
			// The wrapped document is edited directly; the heading item has no reference.
			var passages = (PassageListDocument) document.DotNetDocument;
			passages.AddItem(new PassageListItem("Heading"));
			passages.AddItem(new PassageListItem(DataTypeUtility.TryLoadReference("bible.43.3.16")));
			document.SaveDocument();

			var info = m_service.GetDocumentInfo(document.DocumentInfo.DocumentId);
			var saved = (IPassageListDocument) info.Document;
			// Both items are stored, but Items and References hold only the item that has a
			// reference.
			Assert.Equal(2, saved.ItemCount());
			Assert.Equal("bible.43.3.16", ((DotNetDataTypeReference) Assert.Single(saved.Items)).LibronixReference.SaveToString());
			Assert.Equal("bible.43.3.16", ((DotNetDataTypeReference) Assert.Single(info.References)).LibronixReference.SaveToString());
		}

		// a title taken by another kind's document resolves to "title (2)", ... for this kind
		[Fact]
		public void TitlesAreUniqueAcrossKindsAndFoundPerKind()
		{
			var clippings = m_service.GetDocumentKind("Clippings");
			var prayers = m_service.GetDocumentKind("PrayerList");
			string title = Unique("Shared");
			m_service.AddOrActivateDocument(title, clippings);
			m_service.AddOrActivateDocument(title, prayers);

			// Lookup tolerates extra whitespace: the search text here has leading and trailing
			// spaces and a space-tab-space run inside it, and it still finds the title.
			var clip = m_service.FindDocumentInfo(" " + title.Replace(" ", " \t ") + " ", null, clippings);
			var prayer = m_service.FindDocumentInfo(title, null, prayers);
			Assert.Equal((title, "Clippings"), (clip.Title, clip.DocumentKind.Name));
			// The prayer list was added second, so it got the title with a (2) suffix because the
			// clippings document holds the plain title.
			Assert.Equal((title + " (2)", "PrayerList"), (prayer.Title, prayer.DocumentKind.Name));
			// The next free suffix for this title is (3).
			Assert.Equal(title + " (3)", m_service.GenerateUniqueDocumentTitle(title, null, prayers));
			// Passing a document's own id leaves it out of the check, so its current title counts
			// as free.
			Assert.Equal(title, m_service.GenerateUniqueDocumentTitle(title, clip.DocumentId, clippings));
			// When the first argument finds nothing, the lookup falls back to the second argument,
			// here the existing title.
			Assert.Equal(clip.DocumentId, m_service.FindDocumentInfo(Unique("None"), title, clippings).DocumentId);
			Assert.Null(m_service.FindDocumentInfo(Unique("None"), null, clippings));

			string fresh = Unique("Fresh");
			// FindOrCreate creates the document on the first call and returns the same id on the
			// second.
			var created = m_service.FindOrCreateDocumentInfo(fresh, null, prayers);
			Assert.Equal((fresh, "PrayerList"), (created.Title, created.DocumentKind.Name));
			Assert.Equal(created.DocumentId, m_service.FindOrCreateDocumentInfo(fresh, null, prayers).DocumentId);
		}

		[Fact]
		public void ActiveDocumentIsTheLastAddedActivatedOrSet()
		{
			var kind = m_service.GetDocumentKind("Sermon");
			string a = Unique("A"), b = Unique("B"), unknown = Unique("C");
			m_service.AddOrActivateDocument(a, kind);
			m_service.AddOrActivateDocument(b, kind);
			// The document added last becomes the active one.
			Assert.Equal(b, m_service.GetActiveDocumentInfo(kind).Title);

			// Adding a title that exists activates that document instead of creating a second one
			// with the same title.
			m_service.AddOrActivateDocument(a, kind);
			Assert.Equal(a, m_service.GetActiveDocumentInfo(kind).Title);
			Assert.Single(m_service.GetDocumentInfos(kind), x => x.Title == a);

			// Setting the active document by id overrides the last addition.
			m_service.SetActiveDocumentInfo(kind, m_service.FindDocumentInfo(b, null, kind).DocumentId);
			Assert.Equal(b, m_service.GetActiveDocumentInfo(kind).Title);

			// A kind the manager does not know adds nothing, and the call is expected not to
			// throw.
			m_service.AddOrActivateDocument(unknown, new UnknownKind());
			Assert.DoesNotContain(m_service.AllDocumentInfos, x => x.Title == unknown);
		}

		[Fact]
		public void EachChangeReachesTheJavaListenersInItsList()
		{
			var kind = m_service.GetDocumentKind("PassageList");
			string id = Guid.NewGuid().ToString("N"), title = Unique("Synced");
			// The listener reacts only to this id, so changes made by other tests in the shared
			// fixture are ignored.
			var listener = new Listener(id);
			m_service.AddDocumentsChangedListener(listener);
			try
			{
				// The caller supplies the id, so the first call adds the document and the second
				// call with the same id modifies its title and owner.
				m_service.CreateOrUpdateDocument(kind, id, title, "owner-1");
				m_service.CreateOrUpdateDocument(kind, id, title + " renamed", "owner-2");
				var info = m_service.GetDocumentInfo(id);
				Assert.Equal((title + " renamed", "owner-2", false), (info.Title, info.OwnerId, info.IsDeleted));

				// Deleting keeps the info, marked deleted, but removes it from the kind's list.
				m_service.DeleteDocument(info);
				Assert.True(m_service.GetDocumentInfo(id).IsDeleted);
				Assert.DoesNotContain(m_service.GetDocumentInfos(kind), x => x.DocumentId == id);
				// Each of the three calls reached the listener once, in call order, labelled with
				// its kind.
				Assert.Equal(new[] { "Added PassageList", "Modified PassageList", "Deleted PassageList" }, listener.Changes);
			}
			finally
			{
				m_service.RemoveDocumentsChangedListener(listener);
			}
		}

		[Fact]
		public async Task ClippingOrderHoldsAfterMoveInsertAndDelete()
		{
			var document = (IClippingsDocument) m_service.MakeNewDocument(m_service.GetDocumentKind("Clippings"));
			document.Title = Unique("Order");
			foreach (var title in new[] { "a", "b", "c", "d" })
				document.AddClipping(Clip(title));
			document.Save();
			string id = document.DocumentInfo.DocumentId;
			// IdOf reads ids from the in-memory document, while SavedTitles reads the stored
			// document, so the checks below see what was persisted.
			long IdOf(string title) => document.Clippings.Single(x => x.SerializeRichTextTitle() == title).ClippingId;
			string SavedTitles() => string.Concat(((IClippingsDocument) m_service.GetDocumentInfo(id).Document).Clippings.Select(x => x.SerializeRichTextTitle()));

			// Moving index 0 to 2 turns abcd into bcad, and the stored order shows it without an
			// explicit Save.
			document.MoveClipping(0, 2);
			Assert.Equal("bcad", SavedTitles());

			// Inserting d's id at index 0 moves d to the front: bcad becomes dbca.
			document.InsertClipping(0, IdOf("d"));
			var listener = new Listener(id);
			m_service.AddDocumentsChangedListener(listener);
			try
			{
				document.DeleteClipping(IdOf("c"));
				// The test waits up to ten seconds for the listener's notice before reading the
				// stored order; if the delay finishes first, Assert.Same fails.
				Assert.Same(listener.Changed.Task, await Task.WhenAny(listener.Changed.Task, Task.Delay(10000)));
			}
			finally
			{
				m_service.RemoveDocumentsChangedListener(listener);
			}
			// Deleting c from dbca leaves dba.
			Assert.Equal("dba", SavedTitles());

			var update = Clip("<b>B</b>");
			update.ClippingId = IdOf("b");
			// Updating by id replaces b's title in place and keeps its position, giving d, then
			// the bold B, then a after Save.
			document.UpdateClipping(update);
			document.Save();
			Assert.Equal("d<b>B</b>a", SavedTitles());
		}

		static string Unique(string title) => title + " " + Guid.NewGuid().ToString("N");

		/// <summary>
		/// All clippings share a resource and positions; content and notes embed the title so each
		/// field differs per clipping.
		/// </summary>
		static ClippingStateHolder Clip(string title) => new ClippingStateHolder
		{
			ResourceId = "LLS:TEST",
			StartPosition = "1.1",
			EndPosition = "1.9",
			CreatedAtDate = "2024-05-06T07:08:09Z",
			RichTextTitle = title,
			RichTextContent = "<p>Content of " + title + "</p>",
			RichTextNotes = "<note>Notes of " + title + "</note>",
		};

		/// <summary>
		/// Derives from Java.Lang.Object so that the Java side can hold and call it as a listener.
		/// </summary>
		sealed class Listener : Java.Lang.Object, IDocumentsChangedListener
		{
			public Listener(string id) => m_id = id;

			public List<string> Changes { get; } = new List<string>();

			public TaskCompletionSource<bool> Changed { get; } = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

			/// <summary>
			/// Each of the three id lists is checked for this listener's id, and every list that
			/// holds it adds one entry.
			/// </summary>
			public void OnDocumentsChanged(DocumentSyncChangeLog changeLog)
			{
				foreach (var (name, ids) in new[] { ("Added", changeLog.AddedItemIds), ("Modified", changeLog.ModifiedItemIds), ("Deleted", changeLog.DeletedItemIds) })
				{
					if (ids.Contains(m_id))
					{
						// The list is locked because the callback may run on another thread than
						// the test's.
						lock (Changes)
							Changes.Add(name + " " + changeLog.DocumentKind.Name);
						// TrySetResult does not throw on later notices; with asynchronous
						// continuations, an awaiting test does not resume inside this callback.
						Changed.TrySetResult(true);
					}
				}
			}

			readonly string m_id;
		}

		/// <summary>
		/// A kind the manager does not register; null titles and a null manager are enough because
		/// nothing of this kind gets stored.
		/// </summary>
		sealed class UnknownKind : DocumentKind
		{
			public UnknownKind()
				: base("NoSuchKind")
			{
			}

			public override string PluralTitle => null;
			public override string SingularTitle => null;
			public override string TitleForNewDocument => null;
			public override IDocumentKindManager DocumentKindManager => null;
		}

		readonly DocumentManagerBase m_service;
	}
}
