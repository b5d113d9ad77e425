// Working replacement for Libronix.DigitalLibrary.RichText (outside code that can't be had): the shared rich text serializer for documents and resources.
using Libronix.RichText;

namespace Libronix.DigitalLibrary.RichText
{
	public static class DigitalLibraryRichText
	{
		public static RichTextSerializer Serializer { get; } = new RichTextSerializer();
	}
}
