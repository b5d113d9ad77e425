using System.Collections.Generic;
using System.Collections.ObjectModel;
using Libronix.DigitalLibrary.Documents;
using Libronix.Utility.Threading;
using Logos.Sync.Client;

namespace Torbevex.ReaderApp.Core
{
	/// <summary>
	/// Gives the document kinds that the platform supports; the DocumentManager is created with them.
	/// </summary>
	public interface IDocumentKindProvider
	{
		IEnumerable<DocumentKind> DocumentKinds { get; }
	}

	/// <summary>
	/// Moves documents from an older documents database into the DocumentManager's database.
	/// </summary>
	public interface IDocumentMigrator
	{
		bool NeedDocumentMigration { get; }

		void MigrateDocuments(DocumentManager lbxDocumentManager);
	}

	/// <summary>
	/// Creates the platform's sync clients.
	/// </summary>
	public interface IPlatformSyncClientProvider
	{
		ReadOnlyCollection<SyncClient> CreateClients(IUserEventManager userEventManager);
	}

	public interface IPlatformLicenseManager
	{
		bool IsSermonBuilderUnlocked();

		bool IsSermonDocumentUnlocked();
	}

	public interface IPlatformResourceHelper
	{
		void LoadResource(string resourceId);

		string GetArticleName(string savedResourcePosition);

		string GetRichTextContent(string savedTextRange, IWorkState workState);

		string GetStartPosition(string savedTextRange);

		string GetEndPosition(string savedTextRange);
	}
}
