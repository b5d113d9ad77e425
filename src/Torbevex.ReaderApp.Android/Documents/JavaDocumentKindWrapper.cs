/*
 * Presents a Java document kind as a .NET DocumentKind, with name, titles and manager all taken
 * from the Java object.
 */
using Libronix.Globalization;
using DigitalLibraryDocuments = Libronix.DigitalLibrary.Documents;
using Com.Logos.Commonlogos.Documents;
using Libronix.Utility;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class JavaDocumentKindWrapper : DigitalLibraryDocuments.DocumentKind
	{
		public JavaDocumentKindWrapper(DocumentKind javaDocumentKind)
			: base(null) => m_javaDocumentKind = javaDocumentKind;

		public DocumentKind JavaDocumentKind => m_javaDocumentKind;

		public override string Name => m_javaDocumentKind.Name;

		/// <summary>
		/// Java-backed kinds report collaboration and publication as unsupported.
		/// </summary>
		public override bool SupportsCollaboration => false;

		public override bool SupportsPublication => false;

		/// <summary>
		/// Culture and intent are ignored, so the title is the same for every language and case.
		/// </summary>
		public override string GetSingularTitle(Culture culture, DigitalLibraryDocuments.DocumentTitleCase intent) => m_javaDocumentKind.SingularTitle;

		public override string GetPluralTitle(Culture culture, DigitalLibraryDocuments.DocumentTitleCase intent) => m_javaDocumentKind.PluralTitle;

		public override string GetNewDocumentTitle(Culture culture) => m_javaDocumentKind.TitleForNewDocument;

		protected override DigitalLibraryDocuments.DocumentKindManager CreateManagerCore(DigitalLibraryDocuments.DocumentManager documentManager) =>
			DocumentsConversionUtility.ConvertToDotNetDocumentKindManager(m_javaDocumentKind.DocumentKindManager);

		private readonly DocumentKind m_javaDocumentKind;
	}
}
