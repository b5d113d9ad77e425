/*
 * Provides shared code with one AndroidClientHandler per instance, set to decompress gzip and
 * deflate responses automatically.
 */
using System;
using System.Net;
using System.Net.Http;
using Libronix.Utility.Logging;
using Xamarin.Android.Net;

namespace Torbevex.ReaderApp.Android
{
	public class PlatformHttpClientHandler : Logos.Mobile.IPlatformHttpClientHandler
	{
		static readonly Logger Log = LogManager.GetLogger("PlatformHttpClientHandler");

		public PlatformHttpClientHandler()
		{
			m_handler = new AndroidClientHandler
			{
				AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate,
			};
		}

		public HttpMessageHandler Handler => m_handler;

		readonly HttpClientHandler m_handler;

		/// <summary>
		/// Minimal proxy that sends every destination to one URI built from host and port, bypasses
		/// nothing, and keeps whatever credentials are assigned.
		/// </summary>
		class WebProxy : IWebProxy
		{
			public WebProxy(string host, int port)
			{
				m_uri = new UriBuilder
				{
					Host = host,
					Port = port,
				}.Uri;
			}

			public Uri GetProxy(Uri destination)
			{
				return m_uri;
			}

			public bool IsBypassed(Uri host)
			{
				return false;
			}

			public ICredentials Credentials { get; set; }

			readonly Uri m_uri;
		}
	}
}
