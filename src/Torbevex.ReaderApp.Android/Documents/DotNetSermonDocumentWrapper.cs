/*
 * Document wrapper for sermon documents; it keeps its own typed reference but exposes nothing
 * beyond the base wrapper.
 */
using DigitalLibraryDocuments = Libronix.DigitalLibrary.Documents;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class DotNetSermonDocumentWrapper : DotNetDocumentWrapper
	{
		public DotNetSermonDocumentWrapper(DigitalLibraryDocuments.Sermon.SermonDocument document)
			: base(document) => m_document = document;

		private readonly DigitalLibraryDocuments.Sermon.SermonDocument m_document;
	}
}
