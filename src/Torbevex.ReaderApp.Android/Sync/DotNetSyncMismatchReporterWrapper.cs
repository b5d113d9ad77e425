/*
 * Exposes a .NET mismatch reporter to Java code through the Java ISyncMismatchReporter interface,
 * forwarding each call with its arguments unchanged. BeginScopedReporting wraps the .NET
 * disposable in a DotNetDisposableWrapper, so it can be handed back as a Java ICloseable.
 */
using Android.App;
using Android.Content;

using Libronix.Utility;
using System;

using AndroidUri = Android.Net.Uri;
using JavaObject = Java.Lang.Object;
using JavaLong = Java.Lang.Long;
using JavaString = Java.Lang.String;
using Java.IO;

namespace Torbevex.ReaderApp.Android.Sync
{
	/// <summary>
	/// Wrapper around the dot-net IMismatchReporter instance that can be made available
	/// as a Java-visible Com.Logos.Sync.Client.SyncMismatchReporter instance.
	/// </summary>
	public class DotNetSyncMismatchReporterWrapper : JavaObject, Com.Logos.Sync.Client.ISyncMismatchReporter
	{
		/// <summary>
		/// The reporter is stored without a null check, so a null argument only shows up as an
		/// exception on the first forwarded call.
		/// </summary>
		public DotNetSyncMismatchReporterWrapper(Logos.Sync.Client.ISyncMismatchReporter dotNetSyncMismatchReporter)
		{
			m_dotNetSyncMismatchReporter = dotNetSyncMismatchReporter;
		}

		public ICloseable BeginScopedReporting(string itemDescription)
		{
			return new DotNetDisposableWrapper(m_dotNetSyncMismatchReporter.BeginScopedReporting(itemDescription));
		}

		public void OnMismatch(string clientItemDescription, string serverItemDescription)
		{
			m_dotNetSyncMismatchReporter.OnMismatch(clientItemDescription, serverItemDescription);
		}

		private readonly Logos.Sync.Client.ISyncMismatchReporter m_dotNetSyncMismatchReporter;
	}
}
