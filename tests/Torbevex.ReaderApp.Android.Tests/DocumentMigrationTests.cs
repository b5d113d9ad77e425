/*
 * Checks the move of documents from an older app's SQLite database into the document manager. The
 * host fixture writes the old file before the core starts, so the first test sees what start-up
 * migrated. The other tests write a new old-format file and run a DocumentMigrator by hand against
 * the DocumentManager registered with MvvmCross. The old kind ids differ from the new database's,
 * so every test also shows that kinds are matched by name, not by id.
 */
using System;
using System.IO;
using Com.Logos.Commonlogos.Documents;
using Libronix.DigitalLibrary.Documents;
using Libronix.Utility.Data;
using Libronix.Utility.SQLite;
using MvvmCross.Platform;
using Torbevex.ReaderApp.Android.Documents;
using Torbevex.ReaderApp.Core;
using Xunit;

namespace Torbevex.ReaderApp.Android.Tests
{
	[Collection(HostCollection.Name)]
	public sealed class DocumentMigrationTests
	{
		public DocumentMigrationTests(HostFixture host) => m_service = host.GetService<DocumentManagerBase>("Logos.DocumentManager");

		/// <summary>
		/// The device as an older app version left it: called by the HostFixture before the core starts.
		/// </summary>
		public static void WriteOldDocumentsDatabase(string path) => Write(path,
			@"('old-1', '2020-01-02T03:04:05Z', '2020-01-02T03:04:05Z', 20, 'Old prayers', null, 0, 0, null, null),
				('old-2', '2021-01-01T00:00:00Z', '2021-06-07T08:09:10Z', 10, 'Old clippings', null, 0, 0, null, 'owner-7'),
				('old-3', '2021-01-01T00:00:00Z', '2021-01-01T00:00:00Z', 30, 'Old deleted sermon', null, 0, 1, null, null)");

		[Fact]
		public void StartCopiesTheUndeletedOldDocumentsAndRemovesTheOldFile()
		{
			var prayers = m_service.GetDocumentInfo("old-1");
			var clippings = m_service.GetDocumentInfo("old-2");
			// Old kind ids 20 and 10 map to PrayerList and Clippings by name, and a null owner
			// stays null.
			Assert.Equal(("Old prayers", "PrayerList", null), (prayers.Title, prayers.DocumentKind.Name, prayers.OwnerId));
			Assert.Equal(("Old clippings", "Clippings", "owner-7"), (clippings.Title, clippings.DocumentKind.Name, clippings.OwnerId));
			// The old LastAccessed value, not the creation time, is carried over, compared in Unix
			// milliseconds.
			Assert.Equal(new DateTimeOffset(2021, 6, 7, 8, 9, 10, TimeSpan.Zero).ToUnixTimeMilliseconds(), clippings.LastAccessed.Time);
			// The row with IsDeleted 1 is copied neither under its id nor under its title.
			Assert.Null(m_service.GetDocumentInfo("old-3"));
			Assert.DoesNotContain(m_service.AllDocumentInfos, x => x.Title == "Old deleted sermon");
			// Once the old file is removed, the migrator no longer reports that migration is
			// needed.
			Assert.False(File.Exists(OldPath));
			Assert.False(Mvx.Resolve<IDocumentMigrator>().NeedDocumentMigration);
		}

		[Fact]
		public void MigrationSkipsDocumentsAlreadyThere()
		{
			// old-1 already exists from start-up, so its renamed row must be skipped; old-4 is
			// new, and kind 40 must map to PassageList.
			Write(OldPath, @"('old-1', '2022-01-01T00:00:00Z', '2022-01-01T00:00:00Z', 20, 'Renamed prayers', null, 0, 0, null, null),
				('old-4', '2022-01-01T00:00:00Z', '2022-01-01T00:00:00Z', 40, 'Old passages', null, 0, 0, null, null)");
			var migrator = new DocumentMigrator(global::Android.App.Application.Context);
			// The presence of the old file alone makes the new migrator report that migration is
			// needed.
			Assert.True(migrator.NeedDocumentMigration);

			migrator.MigrateDocuments(Mvx.Resolve<DocumentManager>());

			// The existing document keeps its title: migration does not overwrite a document that
			// is already there.
			Assert.Equal("Old prayers", m_service.GetDocumentInfo("old-1").Title);
			var passages = m_service.GetDocumentInfo("old-4");
			Assert.Equal(("Old passages", "PassageList"), (passages.Title, passages.DocumentKind.Name));
			Assert.False(File.Exists(OldPath));
		}

		[Fact]
		public void MigratedTitleThatAnotherKindHasLeavesEachKindItsOwnDocument()
		{
			var clippings = m_service.GetDocumentKind("Clippings");
			// GUID-based names keep this title and id apart from documents made by other tests in
			// the shared store.
			var title = "Shared " + Guid.NewGuid().ToString("N");
			m_service.AddOrActivateDocument(title, clippings);
			var id = "old-" + Guid.NewGuid().ToString("N");
			Write(OldPath, $"('{id}', '2022-01-01T00:00:00Z', '2022-01-01T00:00:00Z', 20, '{title}', null, 0, 0, null, null)");

			new DocumentMigrator(global::Android.App.Application.Context).MigrateDocuments(Mvx.Resolve<DocumentManager>());

			// The migrated prayer list keeps its id and its exact title, although a clippings
			// document already holds that title, because lookup is per kind.
			Assert.Equal(id, m_service.FindDocumentInfo(title, null, m_service.GetDocumentKind("PrayerList")).DocumentId);
			Assert.Equal("Clippings", m_service.FindDocumentInfo(title, null, clippings).DocumentKind.Name);
		}

		/// <summary>
		/// The file the fixture writes at start-up and the migrator reads, under the fixture's
		/// database directory.
		/// </summary>
		static string OldPath => Path.Combine(global::Android.Content.Context.DatabaseDirectory, "DocumentInfo.db");

		// the old schema with kind ids other than the new database's
		static void Write(string path, string documents)
		{
			// Each call opens its own connection and disposes it once the script has run.
			using (var connection = SQLiteUtility.CreateDefaultConnection(path))
			{
				connection.Open();
				// One script builds the old layout, schema version 19 with its own kind ids; the
				// caller's rows are appended after VALUES, so they must be SQL tuples in the
				// column order of the insert.
				ConnectionUtility.ExecuteNonQuery(connection, @"create table DatabaseInfo (SchemaVersion integer); insert into DatabaseInfo values (19);
					create table DocumentKind (Id integer primary key, Name text);
					insert into DocumentKind values (10, 'Clippings'), (20, 'PrayerList'), (30, 'Sermon'), (40, 'PassageList');
					create table DocumentInfo (Id integer primary key, Name text, CreatedDate text, LastAccessed text, KindId integer, Title text,
						ImportId text, SyncState integer, IsDeleted integer, SyncDate text, OwnerId text);
					insert into DocumentInfo (Name, CreatedDate, LastAccessed, KindId, Title, ImportId, SyncState, IsDeleted, SyncDate, OwnerId) values " + documents + ";");
			}
		}

		readonly DocumentManagerBase m_service;
	}
}
