// Working replacement for MvvmCross's Android setup singleton (outside code that can't be had): finds the app's Setup class, creates it once with the application context, and initializes it once.
using System;
using System.Linq;
using System.Reflection;
using Android.Content;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Droid.Platform
{
	public class MvxAndroidSetupSingleton
	{
		private MvxAndroidSetupSingleton(MvxAndroidSetup setup) => m_setup = setup;

		public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
		{
			lock (s_lock)
				return s_instance ??= new MvxAndroidSetupSingleton(CreateSetup(applicationContext));
		}

		public void EnsureInitialized()
		{
			lock (s_lock)
			{
				if (m_state == State.Initialized)
					return;
				if (m_state == State.Initializing)
					throw new MvxException("Multiple initialize calls made for MvxAndroidSetupSingleton");
				m_state = State.Initializing;
			}

			try
			{
				m_setup.Initialize();
				m_state = State.Initialized;
			}
			finally
			{
				lock (s_lock)
				{
					if (m_state == State.Initializing)
						m_state = State.Uninitialized;
				}
			}
		}

		private static MvxAndroidSetup CreateSetup(Context applicationContext)
		{
			var setupType = AppDomain.CurrentDomain.GetAssemblies().SelectMany(GetTypes)
				.FirstOrDefault(x => x.Name == "Setup" && !x.IsAbstract && typeof(MvxAndroidSetup).IsAssignableFrom(x))
				?? throw new MvxException("Could not find a Setup class for application");
			return (MvxAndroidSetup) setupType.GetConstructor(new[] { typeof(Context) })
				.Invoke(BindingFlags.DoNotWrapExceptions, null, new object[] { applicationContext }, null);
		}

		private static Type[] GetTypes(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException exception)
			{
				return exception.Types.Where(x => x != null).ToArray();
			}
		}

		private enum State
		{
			Uninitialized,
			Initializing,
			Initialized,
		}

		private static readonly object s_lock = new object();
		private static MvxAndroidSetupSingleton s_instance;
		private readonly MvxAndroidSetup m_setup;
		private State m_state;
	}
}
