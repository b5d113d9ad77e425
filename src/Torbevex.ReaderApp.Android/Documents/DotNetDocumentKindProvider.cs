/*
 * Gives Java code the clippings, passage list and sermon document kinds as Java DocumentKind
 * objects, building a new DotNetDocumentKindWrapper on every property read.
 */
using Com.Logos.Commonlogos.Documents;
using Java.Lang;
using Libronix.DigitalLibrary.Documents.Clippings;
using Libronix.DigitalLibrary.Documents.PassageList;
using Libronix.DigitalLibrary.Documents.Sermon;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class DotNetDocumentKindProvider : Object, IDotNetDocumentKindProvider
	{
		public DocumentKind ClippingsDocumentKind => new DotNetDocumentKindWrapper(ClippingsDocument.DocumentKind);

		public DocumentKind PassageListDocumentKind => new DotNetDocumentKindWrapper(PassageListDocument.DocumentKind);

		/// <summary>
		/// In the liturgical app, each read also repeats the wrapper constructor's
		/// application-family change on the shared sermon kind.
		/// </summary>
		public DocumentKind SermonDocumentKind => new DotNetDocumentKindWrapper(SermonDocument.DocumentKind);
	}
}
