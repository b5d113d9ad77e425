/*
 * Lets Java code create documents through a Libronix DocumentKindManager. The Java document info
 * is unwrapped to its .NET DocumentInfo, the manager creates the document, and the result is
 * wrapped back for Java, with a null document returned as null.
 */
using System;
using Com.Logos.Commonlogos.Documents;
using Java.Lang;
using Libronix.DigitalLibrary.Documents;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class DotNetDocumentKindManagerWrapper : Java.Lang.Object, IDocumentKindManager
	{
		public DotNetDocumentKindManagerWrapper(DocumentKindManager manager)
		{
			if (manager == null)
				throw new ArgumentNullException(nameof(manager));

			m_manager = manager;
		}

		public IDocument CreateDocument(IDocumentInfo javaDocumentInfo)
		{
			// The info must be a DotNetDocumentInfoWrapper, because the conversion JavaCasts to
			// that type.
			Libronix.DigitalLibrary.Documents.Document dotNetDocument = m_manager.CreateDocument(DocumentsConversionUtility.ConvertToDotNetDocumentInfo(javaDocumentInfo));
			return DocumentsConversionUtility.ConvertToJavaDocument(dotNetDocument);
		}

		private readonly DocumentKindManager m_manager;
	}
}
