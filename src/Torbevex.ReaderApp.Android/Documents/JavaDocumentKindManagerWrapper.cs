/*
 * Lets .NET code create documents through a Java document kind manager.
 */
using DigitalLibraryDocuments = Libronix.DigitalLibrary.Documents;
using Com.Logos.Commonlogos.Documents;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class JavaDocumentKindManagerWrapper : DigitalLibraryDocuments.DocumentKindManager
	{
		public JavaDocumentKindManagerWrapper(IDocumentKindManager javaDocumentKindManager) =>
			m_javaDocumentKindManager = javaDocumentKindManager;

		public override DigitalLibraryDocuments.Document CreateDocument(DigitalLibraryDocuments.DocumentInfo info)
		{
			// Info is converted to Java form, the Java manager builds the document, and the result
			// is converted back into a .NET Document.
			var javaInfo = DocumentsConversionUtility.ConvertToJavaDocumentInfo(info);
			return DocumentsConversionUtility.ConvertToDotNetDocument(m_javaDocumentKindManager.CreateDocument(javaInfo));
		}

		private readonly IDocumentKindManager m_javaDocumentKindManager;
	}
}
