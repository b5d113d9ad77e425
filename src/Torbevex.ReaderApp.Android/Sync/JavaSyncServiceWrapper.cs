/*
 * Implements the .NET sync service contract by passing each call on to a wrapped Java sync
 * service. Arguments are converted to Java types on the way in, and results are converted back to
 * .NET types on the way out. Each call converts its work state separately through
 * ConversionUtility. Items, milestones and submit data go through SyncConversionUtility, while the
 * latest-items settings and result use the private helpers here. The only state held is the Java
 * service, which must be non-null when the wrapper is constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Logos.Sync.Client;
using Com.Logos.Utility;
using Java.Lang;
using Java.Util;
using Libronix.Utility;
using Libronix.Utility.Threading;
using Logos.Sync;
using Logos.Sync.Client;
using Boolean = Java.Lang.Boolean;
using Exception = Java.Lang.Exception;
using Integer = Java.Lang.Integer;
using IWorkState = Libronix.Utility.Threading.IWorkState;
using String = Java.Lang.String;

namespace Torbevex.ReaderApp.Android.Sync
{
	public class JavaSyncServiceWrapper : Logos.Sync.Client.ISyncService
	{
		/// <summary>
		/// Rejecting null here means every later call can use the Java service without checking it.
		/// </summary>
		public JavaSyncServiceWrapper(Com.Logos.Sync.Client.ISyncService javaSyncService)
		{
			if (javaSyncService == null)
				throw new ArgumentNullException("javaSyncService");

			m_javaSyncService = javaSyncService;
		}

		public void Connect(Libronix.Utility.Threading.IWorkState state)
		{
			m_javaSyncService.Connect(ConversionUtility.ConvertToJavaWorkState(state));
		}

		/// <summary>
		/// The items, settings and work state are converted first, then the Java submit result is
		/// mapped back to a .NET result.
		/// </summary>
		public SyncSubmitResult<SyncItem> SubmitItems(IEnumerable<SyncItem> items, SyncSubmitItemsSettings settings, IWorkState state)
		{
			var javaItems = SyncConversionUtility.ConvertToJavaSyncItems(items);
			var javaSettings = SyncConversionUtility.ConvertToJavaSyncSubmitItemsSettings(settings);
			var workState = ConversionUtility.ConvertToJavaWorkState(state);
			var javaResult = m_javaSyncService.SubmitItems(javaItems, javaSettings, workState);
			return SyncConversionUtility.ConvertToDotNetSyncSubmitResult(javaResult);
		}

		public SyncLatestItemsResult<SyncItem> GetLatestItems(SyncMilestones milestones, SyncLatestItemsSettings settings, IWorkState state)
		{
			var javaSyncMilestones = SyncConversionUtility.ConvertToJavaSyncMilestones(milestones);
			// Settings go through the private helper below, which builds the Java id lists itself.
			var syncLatestItemsSettings = ConvertSyncLatestItemsSettings(settings);
			var workState = ConversionUtility.ConvertToJavaWorkState(state);
			Com.Logos.Sync.SyncLatestItemsResult result = m_javaSyncService.GetLatestItems(javaSyncMilestones, syncLatestItemsSettings, workState);

			return ConvertSyncLatestItemsResult(result);
		}

		public void Disconnect(Libronix.Utility.Threading.IWorkState state)
		{
			m_javaSyncService.Disconnect(ConversionUtility.ConvertToJavaWorkState(state));
		}

		public string ServerId
		{
			get { return m_javaSyncService.ServerId; }
		}

		/// <summary>
		/// A null Java result returns null. Otherwise the version, both milestones and the items
		/// are copied, and a null permission list is treated as empty, so a non-null result always
		/// holds a read-only permission collection.
		/// </summary>
		private SyncLatestItemsResult<SyncItem> ConvertSyncLatestItemsResult(Com.Logos.Sync.SyncLatestItemsResult javaResult)
		{
			if (javaResult == null)
				return null;

			return new SyncLatestItemsResult<SyncItem>
			{
				Version = javaResult.Version,
				Permissions = (JavaEnumerableUtility.JavaCast<Com.Logos.Sync.SyncPermission>(EnumerableUtility
					                              .EmptyIfNull(javaResult.Permissions))
				                              .Select(SyncConversionUtility.ConvertToDotNetSyncPermission).ToReadOnlyCollection()),
				PermissionMilestone = SyncConversionUtility.ConvertToDotNetSyncMilestone(javaResult.PermissionMilestone),
				ItemMilestone = SyncConversionUtility.ConvertToDotNetSyncMilestone(javaResult.ItemMilestone),
				Items = SyncConversionUtility.ConvertToDotNetSyncItems(javaResult.Items),
			};
		}

		private Com.Logos.Sync.SyncLatestItemsSettings ConvertSyncLatestItemsSettings(SyncLatestItemsSettings settings)
		{
			// Null settings map to null. For non-null settings, a null id list becomes an empty
			// Java list, and each id is wrapped as a Java string.
			if (settings == null)
				return null;
			var requestedItemIds = JavaEnumerableUtility.ToJavaArrayList(settings.RequestedItemIds.EmptyIfNull().Select(x => new String(x)));
			var uploadedItemIds = JavaEnumerableUtility.ToJavaArrayList(settings.UploadedItemIds.EmptyIfNull().Select(x => new String(x)));
			return new Com.Logos.Sync.SyncLatestItemsSettings(requestedItemIds, uploadedItemIds, settings.CanPatch);
		}

		readonly Com.Logos.Sync.Client.ISyncService m_javaSyncService;
	}
}
