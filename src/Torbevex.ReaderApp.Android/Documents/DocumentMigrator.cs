/*
 * Copies documents from an older standalone DocumentInfo.db in the app's database directory into
 * the database reached through the DocumentManager's connector provider, then deletes the old
 * file. The constructor only checks whether that old file exists and records its path.
 * NeedDocumentMigration reports that check, and MigrateDocuments does the copy and clears the
 * flag. The copy attaches the old database to the new connection and first adds any missing
 * document kinds. It then reads each undeleted document not yet present by name and inserts it,
 * with its dates re-serialized. If the schema check fails, MigrateDocuments returns before
 * copying, so the flag and the old file stay.
 */
using Android.Content;
using System.Data;
using System.IO;
using Com.Logos.Utility;
using Torbevex.ReaderApp.Core;
using Libronix.DigitalLibrary.Documents;
using Libronix.Utility;
using Libronix.Utility.Data;
using Libronix.Utility.Logging;
using Libronix.Utility.SQLite;
using static Libronix.Utility.Data.ConnectionUtility;
using Java.IO;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class DocumentMigrator : IDocumentMigrator
	{
		public DocumentMigrator(Context context)
		{
			// GetDatabasePath returns a Java.IO.File, which is disposed here once the path string
			// has been read.
			using (var file = context.GetDatabasePath(c_documentsDatabaseFileName))
			{
				if (file.Exists())
				{
					// When the file is missing, m_oldDocumentsDatabase stays null and
					// NeedDocumentMigration stays false, so callers should check it before calling
					// MigrateDocuments.
					m_needsMigration = true;
					m_oldDocumentsDatabase = file.AbsolutePath;
				}
			}
		}

		public void MigrateDocuments(DocumentManager lbxDocumentManager)
		{
			var connectorProvider = CreateConnectorProvider(lbxDocumentManager);
			// A null provider means the new database failed validation, so nothing is copied and
			// the old file is kept.
			if (connectorProvider == null)
				return;

			using (var connector = connectorProvider.CreateConnector())
			using (connector.OpenConnection())
			{
				IDbConnection connection = connector.Connection;
				// The old path is bound as a parameter, and its tables are then reachable as
				// old_database.* for the rest of this connection.
				ExecuteNonQuery(connection, "attach database @Database as old_database;", "Database", m_oldDocumentsDatabase);
				// This must run before c_selectDocuments, because that query inner-joins the new
				// DocumentKind table by name and would silently drop documents whose kind had not
				// been inserted yet.
				ExecuteNonQuery(connection, c_insertNewDocumentKinds);

				using (var reader = ExecuteReader(connection, c_selectDocuments))
				{
					while (reader.Read())
					{
						var name = reader.GetString(0);
						var createdDate = ConvertToGmtDate(reader.GetString(1));
						// Column 2 is the old LastAccessed value, which is stored here as
						// LastModified.
						var lastModified = ConvertToGmtDate(reader.GetString(2));
						var kindId = reader.GetInt32(3);
						var title = reader.GetString(4);
						// GetString on a null column would throw, so each nullable column is
						// tested with IsDBNull first.
						var importId = reader.IsDBNull(5) ? null : reader.GetString(5);
						var syncState = reader.GetInt32(6);
						var isDeleted = reader.GetBoolean(7);
						// these new copied over values can be null
						var syncDate = reader.IsDBNull(8) ? null : ConvertToGmtDate(reader.GetString(8));
						var ownerId = reader.IsDBNull(9) ? null : reader.GetString(9);

						object[] parameters = {
							"Name", name,
							"CreatedDate", createdDate,
							"LastModified", lastModified,
							"KindId", kindId,
							"Title", title,
							"ImportId", importId,
							"SyncState", syncState,
							"IsDeleted", isDeleted,
							"SyncDate", syncDate,
							"OwnerId", ownerId,
						};
						ExecuteNonQuery(connection, c_insertDocuments, parameters);
					}
				}

				// Detaching releases the attached file before the code below tries to delete it.
				ExecuteNonQuery(connection, "detach database old_database;");
			}

			using (var oldDatabaseFile = new Java.IO.File(m_oldDocumentsDatabase))
			{
				// Delete returns false rather than throwing, and the migration is still treated as
				// finished.
				if (!oldDatabaseFile.Delete())
					Log.Warn("Could not remove old database file");
			}

			m_needsMigration = false;
		}

		public bool NeedDocumentMigration => m_needsMigration;

		/// <summary>
		/// Null stays null. Any other value is parsed as ISO 8601 and written back with ToIso8601
		/// using the flag the name reads as GMT.
		/// </summary>
		private static string ConvertToGmtDate(string date) => date != null
			? DateUtility.ToIso8601(DateUtility.ParseIso8601(date), true)
			: null;

		private IConnectorProvider CreateConnectorProvider(DocumentManager lbxDocumentManager)
		{
			try
			{
				// The validation lambda accepts a database whose DatabaseInfo SchemaVersion is 19
				// or higher, so version 18 fails. The creation callback does nothing.
				return lbxDocumentManager.ConnectorProviderFactory.GetProviderForPath(c_documentsDatabaseFileName,
					SQLiteUtility.CreateDefaultConnection,
					connector => connector.ExecuteScalar<int>("select SchemaVersion from DatabaseInfo;") >= 19,
					connector => { },
					SQLiteUtility.IsDatabaseCorrupt);
			}
			catch (DatabaseVersionException e)
			{
				Log.Warn("Document database was invalid. Skipping migration. {0}", e.Message);
				return null;
			}
		}

		// The InsertInto statement isn't thread safe and subsequent calls will error if the Kind already
		// exists. Current User and Source shouldn't be doing anything at startup, but in the future 
		// careful if moving the insertion of doc kinds
		private const string c_insertNewDocumentKinds = @"insert into DocumentKind (Name)
			select old_dk.Name from old_database.DocumentKind as old_dk
			left join DocumentKind as dk on dk.name = old_dk.Name
			where dk.Name is null;";

		private const string c_insertDocuments = @"insert into DocumentInfo (Name, CreatedDate, LastModified, KindId, Title, ImportId, SyncState, IsDeleted, SyncDate, OwnerId) 
			values (@Name, @CreatedDate, @LastModified, @KindId, @Title, @ImportId, @SyncState, @IsDeleted, @SyncDate, @OwnerId);";

		/// <summary>
		/// The left join with "di.Name is null" skips names already in the new table, so rows
		/// copied earlier are not duplicated. Deleted documents are never copied.
		/// </summary>
		private const string c_selectDocuments = @"Select old_di.Name,
				old_di.CreatedDate,
				old_di.LastAccessed,
				dk.Id,
				old_di.Title,
				old_di.ImportId,
				old_di.SyncState,
				old_di.IsDeleted,
				old_di.SyncDate,
				old_di.OwnerId
			from old_database.DocumentInfo as old_di
			join old_database.DocumentKind as old_dk on old_dk.Id == old_di.KindId
			join DocumentKind as dk on dk.Name = old_dk.Name
			left join DocumentInfo as di on di.Name = old_di.Name
			where old_di.IsDeleted = 0 and
			di.Name is null;";

		private const string c_documentsDatabaseFileName = "DocumentInfo.db";
		static readonly Logger Log = LogManager.GetLogger(nameof(DocumentMigrator));

		private bool m_needsMigration;
		private string m_oldDocumentsDatabase;
	}
}
