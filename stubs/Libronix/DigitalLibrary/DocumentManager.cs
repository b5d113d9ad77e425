// Working replacement for Libronix.DigitalLibrary.Documents.DocumentManager (outside code that can't be had): keeps the DocumentKind and DocumentInfo tables (the columns DocumentMigrator's SQL writes, plus the references and content) in DocumentInfo.db under the folder its creator gives, and tells listeners of each added, changed and removed document.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Libronix.DataTypes;
using Libronix.Globalization;
using Libronix.Utility;
using Libronix.Utility.Data;
using Libronix.Utility.SQLite;
using Newtonsoft.Json;
using static Libronix.Utility.Data.ConnectionUtility;

namespace Libronix.DigitalLibrary.Documents
{
	public enum DocumentChangedOperation
	{
		Added,
		Modified,
		Removed,
	}

	public sealed class DocumentChangedEventArgs : EventArgs
	{
		public DocumentChangedEventArgs(DocumentInfo documentInfo, DocumentChangedOperation operation)
		{
			DocumentInfo = documentInfo;
			Operation = operation;
		}

		public DocumentInfo DocumentInfo { get; }

		public DocumentChangedOperation Operation { get; }
	}

	public sealed class DocumentManager
	{
		const string c_databaseFileName = "DocumentInfo.db";

		public DocumentManager(string folderPath, IEnumerable<DocumentKind> kinds)
		{
			Directory.CreateDirectory(folderPath);
			m_databasePath = Path.Combine(folderPath, c_databaseFileName);
			ConnectorProviderFactory = new ConnectorProviderFactory(folderPath);
			DocumentKinds = kinds.ToDictionary(x => x.Name);
			Execute(c_createSchema);
			foreach (var name in DocumentKinds.Keys)
				Execute("insert or ignore into DocumentKind (Name) values (@Name);", "Name", name);
		}

		public ConnectorProviderFactory ConnectorProviderFactory { get; }

		public IReadOnlyDictionary<string, DocumentKind> DocumentKinds { get; }

		public event EventHandler<DocumentChangedEventArgs> DocumentChanged;

		public ReadOnlyCollection<DocumentInfo> GetDocuments() => ReadInfos("where di.IsDeleted = 0").ToReadOnlyCollection();

		public ReadOnlyCollection<DocumentInfo> GetDocuments(DocumentKind kind) => GetDocuments().Where(x => x.Kind == kind).ToReadOnlyCollection();

		public DocumentInfo GetDocumentInfo(string documentId) => ReadInfos("where di.Name = @Name", "Name", documentId).FirstOrDefault();

		public DocumentInfo GetMostRecentlyModifiedDocument(DocumentKind kind) => GetDocuments(kind).OrderByDescending(x => x.LastModified).FirstOrDefault();

		public Document CreateNewDocument(DocumentKind kind)
		{
			var info = new DocumentInfo(this, kind, Guid.NewGuid().ToString("N"))
			{
				Title = kind.NewDocumentTitle,
				References = s_noReferences,
				LastModified = DateTime.UtcNow,
			};
			var document = GetDocumentKindManager(kind).CreateDocument(info);
			document.Load();
			return document;
		}

		public DocumentKindManager GetDocumentKindManager(DocumentKind kind)
		{
			lock (m_lock)
			{
				if (!m_kindManagers.TryGetValue(kind.Name, out var manager))
					m_kindManagers.Add(kind.Name, manager = DocumentKinds[kind.Name].CreateManager(this));
				return manager;
			}
		}

		public void CreateOrUpdate(DocumentKind kind, string documentId, string title, ReadOnlyCollection<DataTypeReference> references, string ownerId)
		{
			DocumentInfo info;
			lock (m_lock)
			{
				info = GetDocumentInfo(documentId) ?? new DocumentInfo(this, kind, documentId);
				info.Kind = kind;
				info.OwnerId = ownerId;
				info.IsDeleted = false;
			}
			RaiseDocumentChanged(info, WriteInfo(info, title, references, false));
		}

		public void DeleteDocument(DocumentInfo info)
		{
			lock (m_lock)
			{
				info.IsDeleted = true;
				info.LastModified = NextTimestamp();
				Execute("update DocumentInfo set IsDeleted = 1, LastModified = @LastModified where Name = @Name;",
					"LastModified", FormatDate(info.LastModified), "Name", info.DocumentId);
			}
			RaiseDocumentChanged(info, DocumentChangedOperation.Removed);
		}

		// reads the titles only: the DocumentInfo objects may hold changes not yet written
		public string GenerateUniqueDocumentTitle(string baseTitle, DocumentInfo info)
		{
			var otherTitles = new HashSet<string>();
			using (var connection = Open())
			using (var reader = ExecuteReader(connection, "select Title from DocumentInfo where IsDeleted = 0 and Name is not @Name;", "Name", info.DocumentId))
			{
				while (reader.Read())
					otherTitles.Add(UserTitleUtility.NormalizeTitle(reader.GetString(0)));
			}
			return TitleUtility.ResolveDuplicateTitleWithoutStrippingSuffix(baseTitle, x => otherTitles.Contains(UserTitleUtility.NormalizeTitle(x)), Culture.Current.FormatCultureInfo);
		}

		// Writes the row of the document (inserting it the first time) with a unique title and a new LastModified.
		internal DocumentChangedOperation WriteInfo(DocumentInfo info, string title, ReadOnlyCollection<DataTypeReference> references, bool touchOnly)
		{
			lock (m_lock)
			{
				if (!touchOnly)
				{
					info.Title = GenerateUniqueDocumentTitle(title ?? "", info);
					info.References = references ?? s_noReferences;
				}
				info.LastModified = NextTimestamp();
				object[] parameters =
				{
					"Name", info.DocumentId,
					"LastModified", FormatDate(info.LastModified),
					"Kind", info.Kind.Name,
					"Title", info.Title,
					"OwnerId", info.OwnerId,
					"IsDeleted", info.IsDeleted,
					"References", JsonConvert.SerializeObject(info.References.Select(x => x.SaveToString())),
				};
				bool exists = ExecuteScalar<long>("select count(*) from DocumentInfo where Name = @Name;", "Name", info.DocumentId) != 0;
				Execute(exists ? c_updateInfo : c_insertInfo, parameters);
				info.IsSaved = true;
				m_infos[info.DocumentId] = info;
				return exists ? DocumentChangedOperation.Modified : DocumentChangedOperation.Added;
			}
		}

		internal string ReadContent(DocumentInfo info) =>
			ExecuteScalar<string>("select Content from DocumentInfo where Name = @Name;", "Name", info.DocumentId);

		internal void WriteContent(DocumentInfo info, string content) =>
			Execute("update DocumentInfo set Content = @Content where Name = @Name;", "Content", content, "Name", info.DocumentId);

		internal void RaiseDocumentChanged(DocumentInfo info, DocumentChangedOperation operation) =>
			DocumentChanged?.Invoke(this, new DocumentChangedEventArgs(info, operation));

		// Rows of kinds nobody registered (left by a migration) are skipped; each row keeps one DocumentInfo object.
		List<DocumentInfo> ReadInfos(string where, params object[] parameters)
		{
			var infos = new List<DocumentInfo>();
			lock (m_lock)
			{
				using (var connection = Open())
				using (var reader = ExecuteReader(connection, c_selectInfos + where + ";", parameters))
				{
					while (reader.Read())
					{
						if (!DocumentKinds.TryGetValue(reader.GetString(1), out var kind))
							continue;
						string id = reader.GetString(0);
						if (!m_infos.TryGetValue(id, out var info))
							m_infos.Add(id, info = new DocumentInfo(this, kind, id));
						info.Kind = kind;
						info.Title = reader.GetString(2);
						info.LastModified = DateTime.Parse(reader.GetString(3), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
						info.OwnerId = reader.IsDBNull(4) ? null : reader.GetString(4);
						info.IsDeleted = reader.GetBoolean(5);
						info.References = (reader.IsDBNull(6) ? new string[0] : JsonConvert.DeserializeObject<string[]>(reader.GetString(6)))
							.Select(x => DataTypeUtility.TryLoadReference(x)).WhereNotNull().ToReadOnlyCollection();
						info.IsSaved = true;
						infos.Add(info);
					}
				}
			}
			return infos;
		}

		DateTime NextTimestamp()
		{
			var now = DateTime.UtcNow;
			m_lastTimestamp = now > m_lastTimestamp ? now : m_lastTimestamp.AddTicks(1);
			return m_lastTimestamp;
		}

		static string FormatDate(DateTime date) => date.ToString("yyyy-MM-dd'T'HH:mm:ss.fffffff'Z'", CultureInfo.InvariantCulture);

		IDbConnection Open()
		{
			var connection = SQLiteUtility.CreateDefaultConnection(m_databasePath);
			connection.Open();
			return connection;
		}

		void Execute(string sql, params object[] parameters)
		{
			using (var connection = Open())
				ExecuteNonQuery(connection, sql, parameters);
		}

		T ExecuteScalar<T>(string sql, params object[] parameters)
		{
			using (var connection = Open())
				return ConnectionUtility.ExecuteScalar<T>(connection, sql, parameters);
		}

		// DocumentMigrator's provider accepts the database when SchemaVersion >= 19.
		const string c_createSchema = @"create table if not exists DatabaseInfo (SchemaVersion integer not null);
			insert into DatabaseInfo (SchemaVersion) select 19 where not exists (select * from DatabaseInfo);
			create table if not exists DocumentKind (Id integer primary key, Name text not null unique);
			create table if not exists DocumentInfo (Id integer primary key, Name text not null unique, CreatedDate text, LastModified text not null,
				KindId integer not null, Title text not null, ImportId text, SyncState integer not null default 0, IsDeleted integer not null default 0,
				SyncDate text, OwnerId text, DataTypeReferences text, Content text);";

		const string c_selectInfos = @"select di.Name, dk.Name, di.Title, di.LastModified, di.OwnerId, di.IsDeleted, di.DataTypeReferences
			from DocumentInfo as di join DocumentKind as dk on dk.Id = di.KindId ";

		const string c_insertInfo = @"insert into DocumentInfo (Name, CreatedDate, LastModified, KindId, Title, IsDeleted, OwnerId, DataTypeReferences)
			values (@Name, @LastModified, @LastModified, (select Id from DocumentKind where Name = @Kind), @Title, @IsDeleted, @OwnerId, @References);";

		const string c_updateInfo = @"update DocumentInfo set LastModified = @LastModified, KindId = (select Id from DocumentKind where Name = @Kind),
			Title = @Title, IsDeleted = @IsDeleted, OwnerId = @OwnerId, DataTypeReferences = @References where Name = @Name;";

		static readonly ReadOnlyCollection<DataTypeReference> s_noReferences = new List<DataTypeReference>().AsReadOnly();

		readonly object m_lock = new object();
		readonly string m_databasePath;
		readonly Dictionary<string, DocumentKindManager> m_kindManagers = new Dictionary<string, DocumentKindManager>();
		readonly Dictionary<string, DocumentInfo> m_infos = new Dictionary<string, DocumentInfo>();
		DateTime m_lastTimestamp;
	}
}
