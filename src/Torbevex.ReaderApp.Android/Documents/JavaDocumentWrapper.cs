/*
 * Presents a Java document as a .NET Document, delegating load and save to the Java object.
 */
using DigitalLibraryDocuments = Libronix.DigitalLibrary.Documents;
using Libronix.Utility.Threading;
using Com.Logos.Commonlogos.Documents;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class JavaDocumentWrapper : DigitalLibraryDocuments.Document
	{
		public JavaDocumentWrapper(DocumentBase javaDocument)
			: base(DocumentsConversionUtility.ConvertToDotNetDocumentInfo(javaDocument.DocumentInfo))
		{
			m_javaDocument = javaDocument;
			// The title is copied from the Java document only at construction.
			Title = javaDocument.Title;
		}

		public DocumentBase JavaDocument => m_javaDocument;

		protected override void LoadCore(IWorkState state) => m_javaDocument.InternalLoad();

		protected override void SaveCore()
		{
			// Current info is pushed to the Java document before it saves.
			m_javaDocument.InternalSetDocumentInfo(DocumentsConversionUtility.ConvertToJavaDocumentInfo(Info));
			m_javaDocument.InternalSave();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// The Java document is disposed with the wrapper.
			m_javaDocument.Dispose();
		}

		private readonly DocumentBase m_javaDocument;
	}
}
