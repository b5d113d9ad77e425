/*
 * Builds the one host shared by every test class in the collection. Before the core starts it
 * creates a fresh temporary device folder and writes the old documents database for migration. It
 * also sets product tokens and forces the en-US locale. Then it registers services and starts the
 * core, and tests fetch the services by their registered names.
 */
using System;
using System.IO;
using Com.Logos.Commonlogos;
using Com.Logos.Dotnet;
using Torbevex.ReaderApp.Android.Core;
using Xunit;

namespace Torbevex.ReaderApp.Android.Tests
{
	/// <summary>
	/// Starts the .NET half once, as the Java host does (Mvx state is static), in a device folder of its own.
	/// </summary>
	public sealed class HostFixture
	{
		public HostFixture()
		{
			// A new GUID folder keeps each run's databases and documents apart.
			DeviceFolder = Path.Combine(Path.GetTempPath(), "torbevex-readerapp-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(DeviceFolder, "Documents"));
			Environment.SetEnvironmentVariable("HOME", DeviceFolder);
			global::Android.Content.Context.DatabaseDirectory = Path.Combine(DeviceFolder, "databases");
			Directory.CreateDirectory(global::Android.Content.Context.DatabaseDirectory);
			// The old database must exist before InitializeCore so that start-up migrates it.
			DocumentMigrationTests.WriteOldDocumentsDatabase(Path.Combine(global::Android.Content.Context.DatabaseDirectory, "DocumentInfo.db"));

			// the host's product, as the Java app configures it
			CommonLogosServices.ProductConfiguration.ConsumerToken = "test-consumer-token";
			CommonLogosServices.ProductConfiguration.ConsumerSecret = "test-consumer-secret";

			Initializer = (DotNetInitializer) new Instantiator().Instantiate("com.logos.dotnet.DotNetInitializer");
			// The locale is forced before services are registered, so renderings such as John 3:16
			// do not depend on the machine.
			Initializer.ForceLocale(new Java.Util.Locale("en", "US"));
			var builder = new LogosServicesProviders.Builder();
			// Services are registered into the builder before the core starts, and the provider is
			// built only afterwards.
			Initializer.RegisterServices(builder);
			Initializer.InitializeCore(global::Android.App.Application.Context);
			Services = builder.Build();
		}

		public string DeviceFolder { get; }

		public DotNetInitializer Initializer { get; }

		public LogosServicesProviders Services { get; }

		/// <summary>
		/// The cast goes through object so that any reference type can be requested; a wrong type
		/// throws InvalidCastException.
		/// </summary>
		public T GetService<T>(string name) where T : class => (T) (object) Services.GetService(name);
	}

	/// <summary>
	/// Every class marked with this collection shares the one fixture, and xUnit runs them one
	/// after another, not in parallel.
	/// </summary>
	[CollectionDefinition(Name)]
	public sealed class HostCollection : ICollectionFixture<HostFixture>
	{
		public const string Name = "Host";
	}
}
