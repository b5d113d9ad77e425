// Working replacement for Libronix.Utility.Platform (outside code that can't be had): keeps the assemblies registered as configuration sources.
using System.Collections.Generic;
using System.Reflection;

namespace Libronix.Utility.Platform
{
	public static class ConfigurationLocator
	{
		public static void RegisterConfigurationAssembly(AssemblyName assemblyName)
		{
			lock (s_assemblyNames)
			{
				if (!s_assemblyNames.Exists(x => x.FullName == assemblyName.FullName))
					s_assemblyNames.Add(assemblyName);
			}
		}

		private static readonly List<AssemblyName> s_assemblyNames = new List<AssemblyName>();
	}
}
