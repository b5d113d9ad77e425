using Xunit;

namespace Torbevex.ReaderApp.Android.Tests
{
	[Collection(HostCollection.Name)]
	public sealed class DocumentMigrationTests
	{
		/// <summary>
		/// The device as an older app version left it: called by the HostFixture before the core starts.
		/// </summary>
		public static void WriteOldDocumentsDatabase(string path)
		{
		}
	}
}
