// Working replacement for Logos.Mobile platform services (outside code that can't be had): the abstract base the app's platform services override, and the platform service interfaces.
using System.ComponentModel;
using System.Net.Http;
using Libronix.Utility.Data;

namespace Logos.Mobile
{
	public abstract class PlatformServices
	{
		public abstract string ApplicationSupportPath { get; }
		public abstract IConnectorProvider CreateLocalFileDatabase(string path, LocalFileDatabaseSettings settings);
		public abstract string[] GetFiles(string path);
		public abstract bool CreateDirectory(string path);
		public abstract bool DirectoryExists(string path);
		public abstract bool FileExists(string path);
		public abstract void Move(string sourceFileName, string destFileName);
		public abstract bool TryDeleteFile(string path);
	}

	public interface IPlatformHttpClientHandler
	{
		HttpMessageHandler Handler { get; }
	}

	public enum NetworkConnectivityType
	{
		None,
		Wifi,
		Cellular,
	}

	public interface INetworkConnectivityService : INotifyPropertyChanged
	{
		NetworkConnectivityType ConnectivityType { get; }
	}
}

namespace Logos.Mobile.Lifecycle
{
	public interface IActiveLifetime
	{
		bool IsActive { get; }
	}
}
