// Stand-in for the Java host's bound API (Com.Logos.Commonlogos.Documents, Clippings, the Java reading plan document): plain in-memory stand-in.
using System.Collections.Generic;
using Android.Runtime;
using Com.Logos.Commonlogos.Documents;
using Com.Logos.Datatypes;
using Object = Java.Lang.Object;

namespace Com.Logos.Commonlogos.Documents
{
	public abstract class DocumentKind : Object
	{
		protected DocumentKind(string name) => Name = name;

		public string Name { get; }
		public abstract string PluralTitle { get; }
		public abstract string SingularTitle { get; }
		public abstract string TitleForNewDocument { get; }
		public abstract IDocumentKindManager DocumentKindManager { get; }
	}

	public interface IDocumentInfo : IJavaObject
	{
		IDocument Document { get; }
		string DocumentId { get; }
		DocumentKind DocumentKind { get; }
		string GroupId { get; }
		bool IsDeleted { get; }
		Java.Util.Date LastAccessed { get; }
		string OwnerId { get; }
		IList<IDataTypeReference> References { get; }
		string Title { get; }
	}

	public interface IDocument : IJavaObject
	{
		IDocumentInfo DocumentInfo { get; }
		bool IsModified { get; }
		IList<IDataTypeReference> References { get; }
		string Title { get; set; }
		void SaveDocument();
	}

	public interface IPassageListDocument : IDocument
	{
		IList<IDataTypeReference> Items { get; }
		int ItemCount();
	}

	public interface IDocumentKindManager : IJavaObject
	{
		IDocument CreateDocument(IDocumentInfo documentInfo);
	}

	public interface IDotNetDocumentKindProvider : IJavaObject
	{
		DocumentKind ClippingsDocumentKind { get; }
		DocumentKind PassageListDocumentKind { get; }
		DocumentKind SermonDocumentKind { get; }
	}

	// A Java document: src/ loads and saves it through the Internal* calls.
	public abstract class DocumentBase : Object, IDocument
	{
		protected DocumentBase(IDocumentInfo documentInfo)
		{
			DocumentInfo = documentInfo;
			Title = documentInfo?.Title;
		}

		public IDocumentInfo DocumentInfo { get; private set; }
		public bool IsModified { get; set; }
		public IList<IDataTypeReference> References { get; } = new List<IDataTypeReference>();
		public string Title { get; set; }

		public void SaveDocument() => InternalSave();

		public void InternalSetDocumentInfo(IDocumentInfo documentInfo)
		{
			DocumentInfo = documentInfo;
			Title = documentInfo.Title;
		}

		public abstract void InternalLoad();
		public abstract void InternalSave();
	}

	public sealed class DocumentSyncChangeLog : Object
	{
		public DocumentSyncChangeLog(DocumentKind documentKind) => DocumentKind = documentKind;

		public DocumentKind DocumentKind { get; }
		public IList<string> AddedItemIds { get; } = new List<string>();
		public IList<string> ModifiedItemIds { get; } = new List<string>();
		public IList<string> DeletedItemIds { get; } = new List<string>();
	}

	public interface IDocumentsChangedListener : IJavaObject
	{
		void OnDocumentsChanged(DocumentSyncChangeLog changeLog);
	}

	public abstract class DocumentManagerBase : Object
	{
		public void AddDocumentsChangedListener(IDocumentsChangedListener listener)
		{
			lock (m_listeners)
				m_listeners.Add(listener);
		}

		public void RemoveDocumentsChangedListener(IDocumentsChangedListener listener)
		{
			lock (m_listeners)
				m_listeners.Remove(listener);
		}

		public abstract IList<IDocumentInfo> AllDocumentInfos { get; }
		public abstract IDocumentInfo GetDocumentInfo(string documentId);
		public abstract void AddOrActivateDocument(string title, DocumentKind documentKind);
		public abstract void AddPreexistingDocuments(DocumentKind documentKind, IDictionary<string, string> noteDocuments);
		public abstract void CreateOrUpdateDocument(DocumentKind documentKind, string documentId, string title, string ownerId);
		public abstract void DeleteDocument(IDocumentInfo documentInfo);
		public abstract IDocumentInfo FindOrCreateDocumentInfo(string title, string altTitle, DocumentKind documentKind);
		public abstract IDocumentInfo FindDocumentInfo(string title, string altTitle, DocumentKind documentKind);
		public abstract string GenerateUniqueDocumentTitle(string baseTitle, string documentId, DocumentKind documentKind);
		public abstract IDocumentInfo GetActiveDocumentInfo(DocumentKind documentKind);
		public abstract IList<IDocumentInfo> GetDocumentInfos(DocumentKind documentKind);
		public abstract IDocument MakeNewDocument(DocumentKind documentKind);
		public abstract void SaveDocument(IDocument document);
		public abstract void SetActiveDocumentInfo(DocumentKind documentKind, string documentId);
		public abstract IDocumentKindManager GetDocumentKindManager(DocumentKind documentKind);
		public abstract DocumentKind GetDocumentKind(string name);

		protected void RaiseDocumentsChanged(DocumentSyncChangeLog changeLog)
		{
			IDocumentsChangedListener[] listeners;
			lock (m_listeners)
				listeners = m_listeners.ToArray();
			foreach (var listener in listeners)
				listener.OnDocumentsChanged(changeLog);
		}

		readonly List<IDocumentsChangedListener> m_listeners = new List<IDocumentsChangedListener>();
	}
}

namespace Com.Logos.Documents.Contracts.Readingplan
{
	// The host's reading plan document: its kind manager makes documents whose titles it keeps in memory by document id.
	public sealed class ReadingPlanDocument : DocumentBase
	{
		public ReadingPlanDocument(IDocumentInfo documentInfo)
			: base(documentInfo)
		{
		}

		public static DocumentKind DocumentKind { get; } = new Kind();

		public override void InternalLoad()
		{
			lock (s_titles)
			{
				if (s_titles.TryGetValue(DocumentInfo.DocumentId, out var title))
					Title = title;
			}
		}

		public override void InternalSave()
		{
			lock (s_titles)
				s_titles[DocumentInfo.DocumentId] = Title;
			IsModified = false;
		}

		sealed class Kind : DocumentKind
		{
			public Kind()
				: base("ReadingPlan")
			{
			}

			public override string PluralTitle => "Reading Plans";
			public override string SingularTitle => "Reading Plan";
			public override string TitleForNewDocument => "New Reading Plan";
			public override IDocumentKindManager DocumentKindManager { get; } = new Manager();
		}

		sealed class Manager : Object, IDocumentKindManager
		{
			public IDocument CreateDocument(IDocumentInfo documentInfo) => new ReadingPlanDocument(documentInfo);
		}

		static readonly Dictionary<string, string> s_titles = new Dictionary<string, string>();
	}
}

namespace Com.Logos.Clippings
{
	public abstract class ClippingBase : Object
	{
		public abstract long ClippingId { get; }
		public abstract string ResourceId { get; }
		public abstract string StartPosition { get; }
		public abstract string EndPosition { get; }
		public abstract string CreatedAtDate { get; }
		public abstract IList<string> Tags { get; set; }
		public abstract string SerializeRichTextTitle();
		public abstract void SaveSerializedRichTextTitle(string value);
		public abstract string SerializeRichTextContent();
		public abstract void SaveSerializedRichTextContent(string value);
		public abstract string SerializeRichTextNotes();
		public abstract void SaveSerializedRichTextNotes(string value);
	}
}

namespace Com.Logos.Commonlogos.Clippings
{
	using Com.Logos.Clippings;

	public interface IClippingsDocument : IDocument
	{
		IList<ClippingBase> Clippings { get; }
		ClippingBase GetClipping(long id);
		void UpdateClipping(ClippingStateHolder clippingData);
		void AddClipping(ClippingStateHolder clippingData);
		void InsertClipping(int index, long clippingId);
		void MoveClipping(int fromIndex, int toIndex);
		void DeleteClipping(long id);
		void UpdateLastModified();
		void Save();
	}

	public sealed class ClippingStateHolder : Object
	{
		public long ClippingId { get; set; }
		public string ResourceId { get; set; }
		public string StartPosition { get; set; }
		public string EndPosition { get; set; }
		public string CreatedAtDate { get; set; }
		public string RichTextTitle { get; set; }
		public string RichTextContent { get; set; }
		public string RichTextNotes { get; set; }
		public IList<string> Tags { get; set; }
	}
}
