/*
 * Reports license state for shared code: sermon builder is always locked, while sermon documents
 * follow the Java license manager's flag.
 */
using Com.Logos.Commonlogos;
using Torbevex.ReaderApp.Core;

namespace Torbevex.ReaderApp.Android
{
	public class PlatformLicenseManager : IPlatformLicenseManager
	{
		public bool IsSermonBuilderUnlocked()
		{
			return false;
		}

		public bool IsSermonDocumentUnlocked()
		{
			return CommonLogosServices.LicenseManager.IsSermonFeatureUnlocked;
		}
	}
}
