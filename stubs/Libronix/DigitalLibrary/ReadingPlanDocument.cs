// Working replacement for Libronix.DigitalLibrary.Documents.ReadingPlan (outside code that can't be had): the reading plan kind. Its documents are the host's: the registered reading plan kind is the Java one, equal to this by name.
namespace Libronix.DigitalLibrary.Documents.ReadingPlan
{
	public static class ReadingPlanDocument
	{
		public static readonly DocumentKind DocumentKind = new StandardDocumentKind("ReadingPlan", "Reading Plan", "Reading Plans", null);
	}
}
