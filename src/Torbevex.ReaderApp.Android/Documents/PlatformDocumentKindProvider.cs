/*
 * Supplies the fixed set of document kinds this platform supports: four .NET kinds plus the Java
 * reading-plan kind, which JavaDocumentKindWrapper wraps so it fits the .NET DocumentKind type.
 * The list is built once in a static read-only collection that every instance shares.
 */
using Torbevex.ReaderApp.Core;
using Libronix.DigitalLibrary.Documents;
using Libronix.DigitalLibrary.Documents.Clippings;
using Libronix.DigitalLibrary.Documents.PassageList;
using Libronix.DigitalLibrary.Documents.PrayerList;
using Libronix.DigitalLibrary.Documents.Sermon;
using Libronix.Utility;
using JReadingPlanDocument = Com.Logos.Documents.Contracts.Readingplan.ReadingPlanDocument;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class PlatformDocumentKindProvider : IDocumentKindProvider
	{
		public System.Collections.Generic.IEnumerable<DocumentKind> DocumentKinds => s_documentKinds;

		private static readonly System.Collections.ObjectModel.ReadOnlyCollection<DocumentKind> s_documentKinds =
			new[]
			{
				PrayerListDocument.DocumentKind,
				ClippingsDocument.DocumentKind,
				new JavaDocumentKindWrapper(JReadingPlanDocument.DocumentKind),
				SermonDocument.DocumentKind,
				PassageListDocument.DocumentKind
			}.ToReadOnlyCollection();
	}
}
