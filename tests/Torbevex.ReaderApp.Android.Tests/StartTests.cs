/*
 * Checks what the host initializer set up: the service each registered name returns, the .NET
 * cultures that ForceLocale derives from a Java locale, an MvvmCross trace call with a lone brace,
 * and the sermon licence checks read from the host's licence manager. Tests that change the locale
 * or the licence manager set a fixed value again in finally, so later tests in the collection see
 * it.
 */
using System.Globalization;
using Torbevex.ReaderApp.Android.DataTypes;
using Torbevex.ReaderApp.Android.Documents;
using Torbevex.ReaderApp.Android.Notesapi;
using Torbevex.ReaderApp.Android.NotesTool;
using Torbevex.ReaderApp.Android.Prayers;
using Torbevex.ReaderApp.Android.Sync;
using Torbevex.ReaderApp.Android.Tracking;
using Xunit;

namespace Torbevex.ReaderApp.Android.Tests
{
	[Collection(HostCollection.Name)]
	public sealed class StartTests
	{
		public StartTests(HostFixture host) => m_host = host;

		[Fact]
		public void EachRegisteredNameGivesItsService()
		{
			Assert.IsType<EnvironmentSetupManager>(m_host.Services.GetService("Logos.EnvironmentSetupManager"));
			Assert.IsType<DotNetSyncManagerWrapper>(m_host.Services.GetService("Logos.SyncManager"));
			Assert.IsType<DotNetStartupTrackerWrapper>(m_host.Services.GetService("Logos.StartupTracker"));
			Assert.IsType<DotNetDocumentManagerWrapper>(m_host.Services.GetService("Logos.DocumentManager"));
			Assert.IsType<DotNetDataTypeManager>(m_host.Services.GetService("Logos.DataTypeManager"));
			Assert.IsType<NotesApiWrapper>(m_host.Services.GetService("Logos.NotesApi"));
			Assert.IsType<PrayerListApi>(m_host.Services.GetService("Logos.PrayerListApi"));
			Assert.IsType<NotesToolSyncService>(m_host.Services.GetService("Logos.NotesToolSyncService"));
			Assert.IsType<PlatformMilestoneCache>(m_host.Services.GetService("Logos.NotesToolMilestoneCache"));
			// XamarinApi is expected to be the Java singleton itself, not a wrapper.
			Assert.Same(Com.Torbevex.Xamarin.Android.Api.XamarinApi.Instance(), m_host.Services.GetService("XamarinApi"));
		}

		[Fact]
		public void ForceLocaleSetsTheDotNetCulture()
		{
			try
			{
				m_host.Initializer.ForceLocale(new Java.Util.Locale("zh", "TW"));
				// zh-TW is expected to become the script culture zh-Hant for the UI culture.
				Assert.Equal("zh-Hant", CultureInfo.DefaultThreadCurrentUICulture.Name);

				m_host.Initializer.ForceLocale(new Java.Util.Locale("en", "GB"));
				Assert.Equal("en-GB", CultureInfo.DefaultThreadCurrentCulture.Name);
				Assert.Equal("en-GB", Libronix.Globalization.Culture.Current.FormatCultureInfo.Name);
			}
			finally
			{
				// Ends on en-US whatever happened above, so later tests see a known locale.
				m_host.Initializer.ForceLocale(new Java.Util.Locale("en", "US"));
			}
		}

		[Fact]
		public void TheDebugTraceLogsABraceWithoutArguments()
		{
			// The message holds a lone brace and no arguments. The test passes only if this call
			// does not throw, which composite formatting of an unmatched brace would.
			MvvmCross.Platform.Mvx.Resolve<MvvmCross.Platform.Platform.IMvxTrace>().Trace(MvvmCross.Platform.Platform.MvxTraceLevel.Diagnostic, "Test", "{ brace");
		}

		[Fact]
		public void SermonDocumentsStayLockedUntilTheHostsLicenceUnlocksThem()
		{
			var licenseManager = MvvmCross.Platform.Mvx.Resolve<Torbevex.ReaderApp.Core.IPlatformLicenseManager>();
			// Relies on no earlier test leaving the host licence unlocked.
			Assert.False(licenseManager.IsSermonDocumentUnlocked());
			try
			{
				Com.Logos.Commonlogos.CommonLogosServices.LicenseManager.Unlock();
				Assert.True(licenseManager.IsSermonDocumentUnlocked());
				// Unlocking covers sermon documents but not the sermon builder.
				Assert.False(licenseManager.IsSermonBuilderUnlocked());
			}
			finally
			{
				// A new licence manager replaces the unlocked one, so the unlock does not carry
				// into other tests.
				Com.Logos.Commonlogos.CommonLogosServices.LicenseManager = new Com.Logos.Commonlogos.LicenseManager();
			}
		}

		readonly HostFixture m_host;
	}
}
