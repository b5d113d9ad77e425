// The start: does the Java host app's part (DESIGN.md steps 1-4) and prints each service it got.
using System;
using System.IO;
using Com.Logos.Commonlogos;
using Com.Logos.Dotnet;
using Torbevex.ReaderApp.Android.Core;

namespace Torbevex.ReaderApp.Host
{
	public static class Program
	{
		public static void Main()
		{
			// the device: the app's documents folder (PlatformServices.ApplicationSupportPath) and its databases folder
			var deviceFolder = Path.Combine(Path.GetTempPath(), "torbevex-readerapp-host");
			Directory.CreateDirectory(Path.Combine(deviceFolder, "Documents"));
			Environment.SetEnvironmentVariable("HOME", deviceFolder);
			global::Android.Content.Context.DatabaseDirectory = Path.Combine(deviceFolder, "databases");

			var initializer = (DotNetInitializer) new Instantiator().Instantiate("com.logos.dotnet.DotNetInitializer");
			initializer.ForceLocale(Java.Util.Locale.Default);
			var builder = new LogosServicesProviders.Builder();
			initializer.RegisterServices(builder);
			initializer.InitializeCore(global::Android.App.Application.Context);

			var services = builder.Build();
			foreach (var name in services.Names)
			{
				var service = services.GetService(name);
				Console.WriteLine($"{name} -> {service?.GetType().FullName ?? "(none)"}");
			}
		}
	}
}
