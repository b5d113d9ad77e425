/*
 * Registers named service creators with the Java host's provider builder and, at startup, sets up
 * the .NET culture and makes sure the MvvmCross Android setup is initialized. InitializeCulture
 * creates one Culture from the current .NET culture only on its first call and installs a callback
 * that reads m_culture. When ForceLocale later replaces m_culture, Culture.Current follows without
 * another SetCurrent call. ForceLocale also turns a Java Locale into a .NET culture tag and sets
 * the default thread cultures from it.
 */
using System.Collections.Generic;
using System.Globalization;
using Android.Content;
using Android.Runtime;
using Com.Logos.Commonlogos;
using Com.Logos.Dotnet;
using Torbevex.ReaderApp.Android.App;
using Torbevex.ReaderApp.Android.DataTypes;
using Torbevex.ReaderApp.Android.Documents;
using Torbevex.ReaderApp.Android.Notesapi;
using Torbevex.ReaderApp.Android.NotesTool;
using Torbevex.ReaderApp.Android.Prayers;
using Torbevex.ReaderApp.Android.Sync;
using Torbevex.ReaderApp.Android.Tracking;
using Java.Util;
using Libronix.Globalization;
using Libronix.Utility;
using Com.Torbevex.Xamarin.Android.Api;

using AndroidPlatform = MvvmCross.Droid.Platform;

namespace Torbevex.ReaderApp.Android.App
{
	[Register("torbevex.readerapp.android.app.Initializer")]
	public class Initializer : DotNetInitializer
	{
		/// <summary>
		/// Maps Java language-country tags to the .NET tag used instead; a tag not in this table is
		/// used as is, so zh-HK becomes zh-Hant but fr-FR stays fr-FR.
		/// </summary>
		private static readonly Dictionary<string, string> s_javaToDotNetLanguageTag = new Dictionary<string, string>
		{
			{ "zh-CN", "zh-Hans" },
			{ "zh-TW", "zh-Hant" },
			{ "zh-HK", "zh-Hant" },
		};

		private Culture m_culture;

		public override void RegisterServices(Com.Logos.Commonlogos.LogosServicesProviders.Builder builder)
		{
			builder.PutProvider("Logos.EnvironmentSetupManager", new EnvironmentSetupManagerCreator());
			builder.PutProvider("Logos.SyncManager", new DotNetSyncManagerWrapperCreator());
			builder.PutProvider("Logos.StartupTracker", new CommonLogosBinding.Additions.InlineServiceCreator(x => new DotNetStartupTrackerWrapper()));
			builder.PutProvider("Logos.DocumentManager", new DotNetDocumentManagerWrapperCreator());
			builder.PutProvider("Logos.DataTypeManager", new DotNetDataTypeManagerCreator());
			builder.PutProvider("Logos.NotesApi", new NotesApiCreator());
			builder.PutProvider("Logos.PrayerListApi", new PrayerListApiCreator());
			builder.PutProvider("Logos.NotesToolSyncService", new NotesToolSyncServiceCreator());
			builder.PutProvider("Logos.NotesToolMilestoneCache", new PlatformMilestoneCacheCreator());
			builder.PutProvider("XamarinApi", new CommonLogosBinding.Additions.InlineServiceCreator(x => XamarinApi.Instance()));
		}

		public override void InitializeCore(Context applicationContext)
		{
			InitializeCulture();
			AndroidPlatform.MvxAndroidSetupSingleton.EnsureSingletonAvailable(applicationContext).EnsureInitialized();
		}

		public override void ForceLocale(Locale locale)
		{
			// Runs first so the culture callback is installed even when locale is null or has no
			// language, in which case the culture is left unchanged.
			InitializeCulture();

			if (locale == null)
				return;

			if (!StringUtility.IsNullOrEmpty(locale.Language))
			{
				var languageTag = locale.Language;
				// Example: language "pt" with country "BR" gives "pt-BR"; with an empty country
				// the tag is just "pt".
				if (!StringUtility.IsNullOrEmpty(locale.Country))
					languageTag = StringUtility.FormatInvariant("{0}-{1}", locale.Language, locale.Country);

				string dotNetLanguageTag;
				s_javaToDotNetLanguageTag.TryGetValue(languageTag, out dotNetLanguageTag);

				// CultureInfo.GetCultureInfo throws CultureNotFoundException for a tag .NET does
				// not know, and m_culture is then left as it was.
				m_culture = Culture.Create(CultureInfo.GetCultureInfo(dotNetLanguageTag ?? languageTag));
				CultureInfo.DefaultThreadCurrentUICulture = m_culture.ResourceCultureInfo;
				CultureInfo.DefaultThreadCurrentCulture = m_culture.FormatCultureInfo;
			}
		}

		private void InitializeCulture()
		{
			if (m_culture == null)
			{
				m_culture = Culture.Create(CultureInfo.CurrentCulture);
				Culture.SetCurrent(() => m_culture);
			}
		}
	}
}
