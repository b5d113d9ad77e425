// Working replacement for MvvmCross's Android setup (outside code that can't be had): runs the setup steps in MvvmCross's order, then creates, registers and initializes the app.
using Android.Content;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Droid.Platform
{
	public abstract class MvxAndroidSetup
	{
		protected MvxAndroidSetup(Context applicationContext) => ApplicationContext = applicationContext;

		public Context ApplicationContext { get; }

		public void Initialize()
		{
			InitializePrimary();
			InitializeSecondary();
		}

		public virtual void InitializePrimary()
		{
		}

		protected virtual void InitializeFirstChance()
		{
		}

		protected virtual void InitializePlatformServices()
		{
			var lifetimeMonitor = CreateLifetimeMonitor();
			Mvx.RegisterSingleton<IMvxAndroidActivityLifetimeListener>(lifetimeMonitor);
			Mvx.RegisterSingleton<IMvxLifetime>(lifetimeMonitor);
		}

		protected abstract IMvxTrace CreateDebugTrace();

		/// <summary>
		/// Does nothing in this stub, whereas MvvmCross's Android setup creates a binding builder
		/// here and registers its data-binding services.
		/// </summary>
		protected virtual void InitializeBindingBuilder()
		{
		}

		protected virtual MvxAndroidLifetimeMonitor CreateLifetimeMonitor() => new MvxAndroidLifetimeMonitor();

		protected abstract IMvxApplication CreateApp();

		private void InitializeSecondary()
		{
			InitializeFirstChance();
			m_trace = CreateDebugTrace();
			Mvx.RegisterSingleton(m_trace);
			Step("PlatformServices");
			InitializePlatformServices();
			Step("MainThreadDispatcher");
			Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(new MvxAndroidMainThreadDispatcher());
			Step("App");
			var app = CreateApp();
			Mvx.RegisterSingleton(app);
			app.Initialize();
			Step("BindingBuilder");
			InitializeBindingBuilder();
			Step("Initialized");
		}

		private void Step(string name) => m_trace?.Trace(MvxTraceLevel.Diagnostic, "MvxSetup", "Setup: " + name);

		private IMvxTrace m_trace;
	}
}
