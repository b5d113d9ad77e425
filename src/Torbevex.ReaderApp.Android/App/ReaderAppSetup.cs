/*
 * Configures MvvmCross startup for the Android reader app through overridden setup hooks.
 * InitializePrimary registers this assembly for configuration lookup. InitializeFirstChance
 * registers platform services and bridges Java activity lifecycle events to MvvmCross.
 * InitializePlatformServices fills the IoC container with application info, authentication,
 * document, notes, sync, HTTP and licensing services. Binding setup is skipped, and MvvmCross
 * trace output goes to the Android debug log.
 */
namespace Torbevex.ReaderApp.Android.App
{
	using System;
	using global::Android.Util;
	using Libronix.Utility.Platform;
	using Logos.Mobile;
	using Logos.Mobile.Accounts;
	using MvvmCross.Core.ViewModels;
	using MvvmCross.Droid.Platform;
	using MvvmCross.Droid.Views;
	using MvvmCross.Platform;
	using MvvmCross.Platform.Platform;
	using Utility;
	using Core = Torbevex.ReaderApp.Core;

	public abstract class ReaderAppSetup : MvxAndroidSetup
	{
		protected ReaderAppSetup(global::Android.Content.Context applicationContext)
			: base(applicationContext)
		{
			Log.Debug(GetType().Name, "Setup created");
		}

		protected override IMvxTrace CreateDebugTrace() => new OurTrace();

		protected override void InitializeBindingBuilder()
		{
			// We don't connect views to view models with bindings so we skip this step for improved performance.
		}

		public override void InitializePrimary()
		{
			Log.Debug(GetType().Name, $"{GetHashCode()} base.InitializePrimary");
			// Runs before base.InitializePrimary so the configuration assembly is known before the
			// base setup's primary initialization begins.
			ConfigurationLocator.RegisterConfigurationAssembly(typeof(ReaderAppSetup).Assembly.GetName());
			base.InitializePrimary();
			Log.Debug(GetType().Name, $"{GetHashCode()} InitializePrimary");
		}

		protected override void InitializeFirstChance()
		{
			Log.Debug(GetType().Name, $"{GetHashCode()} base.InitializeFirstChance");
			base.InitializeFirstChance();
			Log.Debug(GetType().Name, $"{GetHashCode()} InitializeFirstChance");
			AndroidSetupUtility.InitializeFirstChance(this);
			// RegisterType gives each resolve a new AndroidPlatformServices rather than one shared
			// instance.
			Mvx.RegisterType<PlatformServices, AndroidPlatformServices>();
			attachJavaActivityLifecycleListener();
		}

		protected override void InitializePlatformServices()
		{
			base.InitializePlatformServices();

			var productConfiguration = Com.Logos.Commonlogos.CommonLogosServices.ProductConfiguration;
			// The product configuration's consumer token and secret serve as both the secure and
			// the test consumer credentials.
			var applicationInfo = new ProductApplicationInfo(productConfiguration.ProductName, productConfiguration.ConsumerToken,
				productConfiguration.ConsumerSecret, productConfiguration.ConsumerToken, productConfiguration.ConsumerSecret);
			// One object is registered under both ApplicationInfo and AccountsApplicationInfo, so
			// resolving either type yields the same instance.
			Mvx.RegisterSingleton<ApplicationInfo>(() => applicationInfo);
			Mvx.RegisterSingleton<AccountsApplicationInfo>(() => applicationInfo);

			Accounts.AccountsAndroidSetupUtility.InitializePlatformServices(this);
			// The reauthentication service is registered only once an AuthenticationManager is
			// registered in the container, so it waits on authentication setup rather than on call
			// order here.
			Mvx.CallbackWhenRegistered<AuthenticationManager>(authenticationManager =>
				UserReauthenticationServiceProvider.RegisterService(new Authentication.JavaUserReauthenticationService()));
			Mvx.RegisterSingleton(new Authentication.AuthenticationManagerSync());
			Mvx.LazyConstructAndRegisterSingleton<IMvxActivityEventRegistrationService, ReaderAppActivityEventRegistrationService>();
			Mvx.RegisterSingleton<Core.IDocumentKindProvider>(new Documents.PlatformDocumentKindProvider());
			Mvx.RegisterSingleton<Shared.Api.IPlatformLibraryCatalog>(new PlatformLibraryCatalog());
			// The wrapper around the Java open-resource helper is built on first resolve, not
			// during setup.
			Mvx.LazyConstructAndRegisterSingleton<Libronix.DigitalLibrary.ResourceManager>(() => new ResourceManagerWrapper(Com.Logos.Commonlogos.CommonLogosServices.OpenResourceHelper));
			Mvx.RegisterType<Core.IPlatformResourceHelper, PlatformResourceHelper>();
			Mvx.RegisterSingleton<Core.IDocumentMigrator>(new Documents.DocumentMigrator(ApplicationContext));
			Mvx.RegisterSingleton<Core.NotesTool.IPlatformNotesToolChangeHandler>(new NotesTool.PlatformNotesToolChangeHandler(ApplicationContext));
			Mvx.RegisterSingleton<Core.NotesTool.IPlatformNotesToolMilestoneDataCache>(new NotesTool.PlatformMilestoneCache());
			Mvx.RegisterType<Core.IPlatformSyncClientProvider, PlatformSyncClientProvider>();
			Mvx.RegisterType<IPlatformHttpClientHandler, PlatformHttpClientHandler>();
			Mvx.RegisterType<Core.IPlatformLicenseManager, PlatformLicenseManager>();
		}

		protected override MvxAndroidLifetimeMonitor CreateLifetimeMonitor() => AndroidSetupUtility.CreateLifetimeMonitor();

		protected override IMvxApplication CreateApp() => new Core.ViewModels.AppModel();

		/// <summary>
		/// Forwards each Java-side activity lifecycle event to the MvvmCross activity lifetime
		/// listener. The listener is resolved inside each handler at event time, so whichever
		/// listener is registered when the event fires receives it.
		/// </summary>
		private void attachJavaActivityLifecycleListener()
		{
			var javaActivityLifecycleListener = Com.Logos.Commonlogos.JavaActivityLifecycleListener.Instance;
			javaActivityLifecycleListener.Create += (sender, e) => Mvx.Resolve<IMvxAndroidActivityLifetimeListener>().OnCreate(e.Activity);
			javaActivityLifecycleListener.Start += (sender, e) => Mvx.Resolve<IMvxAndroidActivityLifetimeListener>().OnStart(e.Activity);
			javaActivityLifecycleListener.NewIntent += (sender, e) => Mvx.Resolve<IMvxAndroidActivityLifetimeListener>().OnViewNewIntent(e.Activity);
			javaActivityLifecycleListener.Resume += (sender, e) => Mvx.Resolve<IMvxAndroidActivityLifetimeListener>().OnResume(e.Activity);
			javaActivityLifecycleListener.Pause += (sender, e) => Mvx.Resolve<IMvxAndroidActivityLifetimeListener>().OnPause(e.Activity);
			javaActivityLifecycleListener.Stop += (sender, e) => Mvx.Resolve<IMvxAndroidActivityLifetimeListener>().OnStop(e.Activity);
			javaActivityLifecycleListener.Restart += (sender, e) => Mvx.Resolve<IMvxAndroidActivityLifetimeListener>().OnRestart(e.Activity);
			javaActivityLifecycleListener.Destroy += (sender, e) => Mvx.Resolve<IMvxAndroidActivityLifetimeListener>().OnDestroy(e.Activity);
			// The shared Java listener is also exposed through its interface, so other code
			// resolves the same instance these handlers are attached to.
			Mvx.RegisterSingleton<Com.Logos.Commonlogos.IJavaActivityLifecycleListener>(javaActivityLifecycleListener);
		}

		private class ProductApplicationInfo : AccountsApplicationInfo
		{
			public ProductApplicationInfo(string applicationName, string secureConsumerToken, string secureConsumerSecret, string testConsumerToken, string testConsumerSecret)
				: base(applicationName, true, new ConsumerInfo(secureConsumerToken, secureConsumerSecret), new ConsumerInfo(testConsumerToken, testConsumerSecret), "logos")
			{
			}
		}

		/// <summary>
		/// Every trace level is written at Android debug level, because the level argument is
		/// ignored.
		/// </summary>
		private class OurTrace : IMvxTrace
		{
			public void Trace(MvxTraceLevel level, string tag, string message) => Log(tag, message);

			/// <summary>
			/// The message delegate is invoked on every call, since there is no level filtering.
			/// </summary>
			public void Trace(MvxTraceLevel level, string tag, Func<string> message) => Log(tag, message());

			public void Trace(MvxTraceLevel level, string tag, string message, params object[] args) => Log(tag, message, args);

			/// <summary>
			/// string.Format runs only when arguments are given, so a message such as "{0} loaded"
			/// with no arguments is logged literally instead of throwing a FormatException.
			/// </summary>
			private void Log(string tag, string msg, params object[] args) => global::Android.Util.Log.Debug(tag, args.Length == 0 ? msg : string.Format(msg, args));
		}
	}
}
