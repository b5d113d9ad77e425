// Working replacement for Libronix.DigitalLibrary.Documents.DocumentInfo (outside code that can't be had): one row of the DocumentInfo table, kept up to date by its DocumentManager.
using System;
using System.Collections.ObjectModel;
using Libronix.DataTypes;

namespace Libronix.DigitalLibrary.Documents
{
	public sealed class DocumentInfo
	{
		internal DocumentInfo(DocumentManager manager, DocumentKind kind, string documentId)
		{
			Manager = manager;
			Kind = kind;
			DocumentId = documentId;
		}

		public static DocumentInfo CreateUnmanaged(DocumentKind kind, string documentId, string title, string ownerId, ReadOnlyCollection<DataTypeReference> references, DateTime lastModified) =>
			new DocumentInfo(null, kind, documentId) { Title = title, OwnerId = ownerId, References = references, LastModified = lastModified };

		public string DocumentId { get; }

		public DocumentKind Kind { get; internal set; }

		public string Title { get; internal set; }

		public string OwnerId { get; internal set; }

		public bool IsDeleted { get; internal set; }

		public DateTime LastModified { get; internal set; }

		public ReadOnlyCollection<DataTypeReference> References { get; internal set; }

		public Document Open()
		{
			var document = Manager.GetDocumentKindManager(Kind).CreateDocument(this);
			document?.Load();
			return document;
		}

		internal DocumentManager Manager { get; }

		internal bool IsSaved { get; set; }
	}
}
