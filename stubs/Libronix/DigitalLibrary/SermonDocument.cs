// Working replacement for Libronix.DigitalLibrary.Documents.Sermon (outside code that can't be had): a sermon document; only its DocumentInfo row is kept.
using Libronix.Utility.Threading;

namespace Libronix.DigitalLibrary.Documents.Sermon
{
	public sealed class SermonDocument : Document
	{
		public static readonly DocumentKind DocumentKind = new StandardDocumentKind("Sermon", "Sermon", "Sermons", x => new SermonDocument(x));

		internal SermonDocument(DocumentInfo info)
			: base(info)
		{
		}

		protected override void LoadCore(IWorkState state)
		{
		}

		protected override void SaveCore()
		{
		}
	}
}
