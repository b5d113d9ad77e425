/*
 * Adapts a .NET digital-library DocumentManager to the Java DocumentManagerBase contract. Each
 * override converts Java kinds, infos or documents to .NET ones through
 * DocumentsConversionUtility, calls the wrapped manager, and converts the result back. Change
 * events from the wrapped manager come back as DocumentSyncChangeLog notifications through
 * RaiseDocumentsChanged. The "active" document of a kind is its most recently modified one, so a
 * document is activated by opening it and updating its last-modified time. Title lookups compare
 * normalized titles and settle clashes with documents of other kinds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Com.Logos.Commonlogos.Documents;
using DigitalLibraryDocuments = Libronix.DigitalLibrary.Documents;
using Libronix.DataTypes;
using Libronix.Globalization;
using Libronix.Utility;
using Libronix.Utility.Logging;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class DotNetDocumentManagerWrapper : DocumentManagerBase
	{
		public DotNetDocumentManagerWrapper(DigitalLibraryDocuments.DocumentManager documentManager)
		{
			if (documentManager == null)
				throw new ArgumentNullException(nameof(documentManager));

			m_documentManager = documentManager;
			// The lambda captures this wrapper, so the wrapped manager keeps it reachable and
			// forwards every add, modify or remove from then on.
			m_documentManager.DocumentChanged += (sender, e) => OnDocumentChanged(e.DocumentInfo, e.Operation);
		}

		/// <summary>
		/// Re-queries and converts every document on each access, so callers get a fresh list each
		/// time.
		/// </summary>
		public override IList<IDocumentInfo> AllDocumentInfos =>
			m_documentManager.GetDocuments().Select(DocumentsConversionUtility.ConvertToJavaDocumentInfo).ToList();

		public override IDocumentInfo GetDocumentInfo(string documentId) =>
			DocumentsConversionUtility.ConvertToJavaDocumentInfo(m_documentManager.GetDocumentInfo(documentId));

		public override void AddOrActivateDocument(string title, DocumentKind javaDocumentKind)
		{
			// An unregistered kind name makes this a silent no-op, unlike GetDocumentKind, which
			// throws.
			if (!m_documentManager.DocumentKinds.ContainsKey(javaDocumentKind.Name))
				return;

			var dotNetDocumentKind = DocumentsConversionUtility.ConvertToDotNetDocumentKind(javaDocumentKind);
			var existingDocumentInfo = FindDocumentInfo(title, altTitle: null, documentKind: dotNetDocumentKind);

			if (existingDocumentInfo == null)
			{
				// CreateDocument has already saved the new document, so it is only disposed here.
				CreateDocument(title, dotNetDocumentKind).Dispose();
			}
			else
			{
				// Bumping the last-modified time makes this document the most recent of its kind,
				// which is what GetActiveDocumentInfo returns.
				using (var document = existingDocumentInfo.Open())
					document.UpdateLastModified();
			}
		}

		/// <summary>
		/// Only logs the kind name; the given documents are not imported.
		/// </summary>
		public override void AddPreexistingDocuments(DocumentKind javaDocumentKind, IDictionary<string, string> noteDocuments) =>
			Log.Info(StringUtility.FormatInvariant("Ignoring call to AddPreexistingDocuments for {0}", javaDocumentKind.Name));

		public override void CreateOrUpdateDocument(DocumentKind javaDocumentKind, string documentId, string title, string ownerId)
		{
			var dotNetDocumentKind = DocumentsConversionUtility.ConvertToDotNetDocumentKind(javaDocumentKind);
			// The document is stored with an empty list of data-type references.
			m_documentManager.CreateOrUpdate(dotNetDocumentKind, documentId, title, new List<DataTypeReference>().ToReadOnlyCollection(), ownerId);
		}

		public override void DeleteDocument(IDocumentInfo javaDocumentInfo) =>
			m_documentManager.DeleteDocument(DocumentsConversionUtility.ConvertToDotNetDocumentInfo(javaDocumentInfo));

		public override IDocumentInfo FindOrCreateDocumentInfo(string title, string altTitle, DocumentKind javaDocumentKind)
		{
			var dotNetDocumentKind = DocumentsConversionUtility.ConvertToDotNetDocumentKind(javaDocumentKind);
			var documentInfo = FindDocumentInfo(title, altTitle, dotNetDocumentKind);
			if (documentInfo == null)
			{
				// Info is read before the using block disposes the document, and only that info is
				// returned.
				using (var document = CreateDocument(title, dotNetDocumentKind))
					documentInfo = document.Info;
			}

			return DocumentsConversionUtility.ConvertToJavaDocumentInfo(documentInfo);
		}

		public override IDocumentInfo FindDocumentInfo(string title, string altTitle, DocumentKind javaDocumentKind)
		{
			var dotNetDocumentKind = DocumentsConversionUtility.ConvertToDotNetDocumentKind(javaDocumentKind);
			var dotNetDocumentInfo = FindDocumentInfo(title, altTitle, dotNetDocumentKind);
			return DocumentsConversionUtility.ConvertToJavaDocumentInfo(dotNetDocumentInfo);
		}

		public override string GenerateUniqueDocumentTitle(string baseTitle, string documentId, DocumentKind javaDocumentKind)
		{
			var dotNetDocumentKind = DocumentsConversionUtility.ConvertToDotNetDocumentKind(javaDocumentKind);
			// A throwaway unmanaged DocumentInfo carries only the kind and id, with null title and
			// owner and no references, so the manager can check the base title against other
			// documents.
			return m_documentManager.GenerateUniqueDocumentTitle(baseTitle,
				DigitalLibraryDocuments.DocumentInfo.CreateUnmanaged(dotNetDocumentKind, documentId, null, null, s_emptyReferenceCollection, DateTime.Now));
		}

		public override IDocumentInfo GetActiveDocumentInfo(DocumentKind javaDocumentKind)
		{
			var dotNetDocumentKind = DocumentsConversionUtility.ConvertToDotNetDocumentKind(javaDocumentKind);
			// The most recently modified document of the kind is treated as the active one.
			var activeDocument = m_documentManager.GetMostRecentlyModifiedDocument(dotNetDocumentKind);
			return DocumentsConversionUtility.ConvertToJavaDocumentInfo(activeDocument);
		}

		public override IList<IDocumentInfo> GetDocumentInfos(DocumentKind javaDocumentKind)
		{
			var dotNetDocumentKind = DocumentsConversionUtility.ConvertToDotNetDocumentKind(javaDocumentKind);
			var documentList = m_documentManager.GetDocuments(dotNetDocumentKind);
			return documentList.Select(DocumentsConversionUtility.ConvertToJavaDocumentInfo).ToList();
		}

		public override IDocument MakeNewDocument(DocumentKind javaDocumentKind)
		{
			var dotNetDocumentKind = DocumentsConversionUtility.ConvertToDotNetDocumentKind(javaDocumentKind);
			return DocumentsConversionUtility.ConvertToJavaDocument(m_documentManager.CreateNewDocument(dotNetDocumentKind));
		}

		public override void SaveDocument(IDocument javaDocument)
		{
			// Both log lines are guarded for null, and a null conversion result skips the save
			// through the null-conditional call.
			if(javaDocument != null)
				Log.Debug(StringUtility.FormatInvariant("Saving Java document with ID: \"{0}\" and Title: \"{1}\"", javaDocument.DocumentInfo.DocumentId, javaDocument.Title));

			var dotNetDocument = DocumentsConversionUtility.ConvertToDotNetDocument(javaDocument);

			if(dotNetDocument != null)
				Log.Debug(StringUtility.FormatInvariant("Saving .NET document with ID: \"{0}\" and Title: \"{1}\"", dotNetDocument.Info.DocumentId, dotNetDocument.Title));

			dotNetDocument?.Save();
		}

		public override void SetActiveDocumentInfo(DocumentKind javaDocumentKind, string documentId)
		{
			// Calling UpdateLastModified will set the document to be the most recent.
			using (var document = m_documentManager.GetDocumentInfo(documentId).Open())
				document.UpdateLastModified();
		}

		public override IDocumentKindManager GetDocumentKindManager(DocumentKind javaDocumentKind)
		{
			var dotNetDocumentKind = DocumentsConversionUtility.ConvertToDotNetDocumentKind(javaDocumentKind);
			var dotNetDocumentKindManager = m_documentManager.GetDocumentKindManager(dotNetDocumentKind);
			return DocumentsConversionUtility.ConvertToJavaDocumentKindManager(dotNetDocumentKindManager);
		}

		public override DocumentKind GetDocumentKind(string name)
		{
			DigitalLibraryDocuments.DocumentKind documentKind;
			// TryGetValue leaves documentKind null when the name is missing, so the single null
			// check covers unregistered names.
			m_documentManager.DocumentKinds.TryGetValue(name, out documentKind);

			if (documentKind == null)
				throw new ArgumentException(StringUtility.FormatInvariant("DocumentKind {0} is not registered", name));

			return DocumentsConversionUtility.ConvertToJavaDocumentKind(documentKind);
		}

		private DigitalLibraryDocuments.Document CreateDocument(string title, DigitalLibraryDocuments.DocumentKind documentKind)
		{
			// The document is saved before it is returned, and the caller owns it and must dispose
			// it.
			var document = m_documentManager.CreateNewDocument(documentKind);
			document.Title = title;
			document.Save();
			return document;
		}

		private DigitalLibraryDocuments.DocumentInfo FindDocumentInfo(string title, string altTitle,
			DigitalLibraryDocuments.DocumentKind documentKind)
		{
			// Stays null when neither the resolved title nor the alternative title matches a
			// document.
			DigitalLibraryDocuments.DocumentInfo documentInfo = null;

			// documents of other kinds may share a title: one of this kind is preferred
			var normalizedTitlesToDocumentInfo = m_documentManager.GetDocuments().GroupBy(x => UserTitleUtility.NormalizeTitle(x.Title))
				.ToDictionary(x => x.Key, x => x.FirstOrDefault(y => y.Kind == documentKind) ?? x.First());

			// The callback reports a normalized title as taken only when a document of a different
			// kind holds it. A title held by a document of this kind, or by no document, is
			// accepted. So if "Notes" belongs to a clippings document and a prayer list is sought,
			// "Notes" is rejected and the utility picks another candidate.
			var deduplicatedTitle = TitleUtility.ResolveDuplicateTitleWithoutStrippingSuffix(UserTitleUtility.NormalizeTitle(title), t =>
			{
				DigitalLibraryDocuments.DocumentInfo normalizedTitleDocumentInfo;
				normalizedTitlesToDocumentInfo.TryGetValue(t, out normalizedTitleDocumentInfo);
				return normalizedTitleDocumentInfo != null && normalizedTitleDocumentInfo.Kind != documentKind;
			}, Culture.Current.FormatCultureInfo);

			// The accepted title may still be absent from the dictionary, in which case
			// documentInfo stays null.
			if (deduplicatedTitle != null)
				normalizedTitlesToDocumentInfo.TryGetValue(deduplicatedTitle, out documentInfo);

			// The alternative title is used only as a fallback. It is normalized but not
			// deduplicated, and it matches only a document of the requested kind.
			if (documentInfo == null && altTitle != null && normalizedTitlesToDocumentInfo.TryGetValue(UserTitleUtility.NormalizeTitle(altTitle), out var altTitleDocumentInfo) && altTitleDocumentInfo.Kind == documentKind)
				documentInfo = altTitleDocumentInfo;

			return documentInfo;
		}

		/// <summary>
		/// Builds a change log for the document's kind holding just this one id, in the list chosen
		/// by the operation.
		/// </summary>
		private void OnDocumentChanged(DigitalLibraryDocuments.DocumentInfo documentInfo, DigitalLibraryDocuments.DocumentChangedOperation operation)
		{
			var javaDocumentInfo = DocumentsConversionUtility.ConvertToJavaDocumentInfo(documentInfo);
			var changeLog = new DocumentSyncChangeLog(javaDocumentInfo.DocumentKind);

			switch (operation)
			{
				case DigitalLibraryDocuments.DocumentChangedOperation.Added:
					changeLog.AddedItemIds.Add(javaDocumentInfo.DocumentId);
					break;

				case DigitalLibraryDocuments.DocumentChangedOperation.Modified:
					changeLog.ModifiedItemIds.Add(javaDocumentInfo.DocumentId);
					break;

				case DigitalLibraryDocuments.DocumentChangedOperation.Removed:
					changeLog.DeletedItemIds.Add(javaDocumentInfo.DocumentId);
					break;

				default:
					// For an unknown operation the change log is still raised, but it holds no
					// ids.
					Log.Error(StringUtility.FormatInvariant("Unhandled DocumentChangeOperation {0}", operation));
					break;
			}

			base.RaiseDocumentsChanged(changeLog);
		}

		private readonly DigitalLibraryDocuments.DocumentManager m_documentManager;

		private static readonly Logger Log = LogManager.GetLogger(typeof(DotNetDocumentManagerWrapper).Name);

		/// <summary>
		/// A shared empty reference list for the placeholder DocumentInfo built in
		/// GenerateUniqueDocumentTitle.
		/// </summary>
		private static readonly ReadOnlyCollection<DataTypeReference> s_emptyReferenceCollection = Enumerable.Empty<DataTypeReference>().ToReadOnlyCollection();
	}
}
