/*
 * Lets .NET sync code drive a repository implemented in Java. It implements the .NET
 * ISyncClientRepository and forwards each call to the Java interface. Arguments are converted to
 * Java types on the way in (work state, options, milestones, items, permissions, results), and
 * returned values are converted back to .NET types. The constructor registers a callback with the
 * Java repository, so that repository's item-modified notifications surface as the .NET
 * ItemModified event. The wrapper keeps no state besides the Java reference, so the order of calls
 * such as BeginSync and EndSync is left to the caller and the Java side.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Linq;

using Libronix.Utility;
using Libronix.Utility.Threading;

using Logos.Sync;
using Logos.Sync.Client;

using JavaClientSyncResult = Com.Logos.Sync.Client.SyncClientSyncResult;
using JavaItemState = Com.Logos.Sync.Client.SyncClientItemState;
using JavaSyncItem = Com.Logos.Sync.SyncItem;
using JavaSyncMilestone = Com.Logos.Sync.SyncMilestone;
using JavaSyncOptions = Com.Logos.Sync.Client.SyncOptions;
using JavaSyncPermission = Com.Logos.Sync.SyncPermission;
using JavaSyncSubmitResult = Com.Logos.Sync.SyncSubmitResult;
using OnItemModifiedCallbackType = Com.Logos.Sync.Client.ISyncClientRepositoryItemModifiedCallback;

namespace Torbevex.ReaderApp.Android.Sync
{
    /// <summary>
    /// Wraps a Java-visible Com.Logos.Sync.Client.ISyncClientRepository interface so that it can be
    /// passed in to .NET code.
    /// </summary>
    public sealed class JavaSyncClientRepositoryWrapper : Logos.Sync.Client.ISyncClientRepository
    {
        /// <summary>
        /// Raised, with null EventArgs, each time the Java repository invokes the callback set in
        /// the constructor. Handlers run on whatever thread the Java side calls from.
        /// </summary>
        public event EventHandler ItemModified;

        public JavaSyncClientRepositoryWrapper(Com.Logos.Sync.Client.ISyncClientRepository javaSyncClientRepository)
        {
            if (javaSyncClientRepository == null)
                throw new ArgumentNullException(nameof(javaSyncClientRepository));

            // Pass an interface that calls us back on item modified.
            m_javaSyncClientRepository = javaSyncClientRepository;
            // The callback holds a delegate bound to this instance, so while the Java repository
            // keeps the callback, it also keeps this wrapper reachable.
            m_javaSyncClientRepository.SetOnItemModified(new OnItemModifiedCallback(OnItemModified));
        }

        public void BeginSync()
            => m_javaSyncClientRepository.BeginSync();

        /// <summary>
        /// Options pass through ConvertToJavaSyncOptionsEnumSet, and each returned Java item is
        /// converted to a .NET SyncItem in the order the Java side returned it.
        /// </summary>
        public ReadOnlyCollection<SyncItem> GatherModifiedItems(SyncOptions options, IWorkState state)
        {
            var workState = ConversionUtility.ConvertToJavaWorkState(state);
            return m_javaSyncClientRepository
                .GatherModifiedItems(ConvertToJavaSyncOptionsEnumSet(options), workState)
                .Select(SyncConversionUtility.ConvertToDotNetSyncItem)
                .ToReadOnlyCollection();
        }

        /// <summary>
        /// The submit result, sync result and work state are each converted to Java objects, then
        /// forwarded in a single call.
        /// </summary>
        public void IntegrateSubmitResult(SyncSubmitResult<SyncItem> result, SyncClientSyncResult syncResult, IWorkState state)
        {
            var javaSyncSubmitResult = SyncConversionUtility.ConvertToJavaSyncSubmitResult(result);
            var javaClientSyncResult = SyncConversionUtility.ConvertToJavaSyncClientSyncResult(syncResult);
            var workState = ConversionUtility.ConvertToJavaWorkState(state);
            m_javaSyncClientRepository.IntegrateSubmitResult(javaSyncSubmitResult, javaClientSyncResult, workState);
        }

        public SyncMilestones GetLastKnownMilestones()
            => SyncConversionUtility.ConvertToDotNetSyncMilestones(m_javaSyncClientRepository.LastKnownMilestones);

        /// <summary>
        /// Permissions are converted one by one into a Java ArrayList. The nullable milestone is
        /// handed to the converter as is, and the converter decides how a missing milestone is
        /// represented.
        /// </summary>
        public void IntegrateLatestPermissions(IEnumerable<SyncPermission> permissions, SyncMilestone? milestone, SyncClientSyncResult syncResult, IWorkState state)
        {
            var javaPermissions = JavaEnumerableUtility.ToJavaArrayList(permissions.Select(SyncConversionUtility.ConvertToJavaSyncPermission));
            var javaMilestone = SyncConversionUtility.ConvertToJavaSyncMilestone(milestone);
            var javaClientSyncResult = SyncConversionUtility.ConvertToJavaSyncClientSyncResult(syncResult);
            var javaState = ConversionUtility.ConvertToJavaWorkState(state);
            m_javaSyncClientRepository.IntegrateLatestPermissions(javaPermissions, javaMilestone, javaClientSyncResult, javaState);
        }

        public void IntegrateLatestItems(IEnumerable<SyncItem> items, SyncMilestone? milestone, SyncClientSyncResult syncResult, IWorkState state)
        {
            var javaSyncItems = SyncConversionUtility.ConvertToJavaSyncItems(items);
            var javaMilestone = SyncConversionUtility.ConvertToJavaSyncMilestone(milestone);
            var javaClientSyncResult = SyncConversionUtility.ConvertToJavaSyncClientSyncResult(syncResult);
            var javaState = ConversionUtility.ConvertToJavaWorkState(state);
            m_javaSyncClientRepository.IntegrateLatestItems(javaSyncItems, javaMilestone, javaClientSyncResult, javaState);
        }

        /// <summary>
        /// The Java result is enumerated and its strings are copied one by one into a List, which
        /// is then returned read-only.
        /// </summary>
        public ReadOnlyCollection<string> GetItemsNeedingDownload(SyncOptions options)
        {
            var javaSyncOptions = ConvertToJavaSyncOptionsEnumSet(options);
            var javaItemsNeedingDownload = m_javaSyncClientRepository.GetItemsNeedingDownload(javaSyncOptions);

            var itemsNeedingDownload = new List<string>();
            foreach (var itemNeedingDownload in javaItemsNeedingDownload)
                itemsNeedingDownload.Add(itemNeedingDownload);
            return itemsNeedingDownload.ToReadOnlyCollection();
        }

        public void EndSync()
            => m_javaSyncClientRepository.EndSync();

        /// <summary>
        /// The reset is done by assigning the Java ServerId property, the same property the
        /// ServerId getter reads.
        /// </summary>
        public void ResetServerId(string serverId)
            => m_javaSyncClientRepository.ServerId = serverId;

        public ReadOnlyCollection<string> GetSyncedItemIds()
            => m_javaSyncClientRepository.SyncedItemIds.ToReadOnlyCollection();

        public SyncItem GetSyncItem(string id)
            => SyncConversionUtility.ConvertToDotNetSyncItem(m_javaSyncClientRepository.GetSyncItem(id));

        public SyncClientItemState? GetSyncItemState(string id)
            => ConvertSyncClientItemState(m_javaSyncClientRepository.GetItemState(id));

        public void RepairSyncItem(string id)
            => m_javaSyncClientRepository.RepairSyncItem(id);

        public bool SupportsPatching()
            => m_javaSyncClientRepository.SupportsPatching();

        /// <summary>
        /// A non-nullable state is lifted to nullable here, so the nullable-to-Java overload of
        /// ConvertSyncClientItemState is chosen.
        /// </summary>
        public int CountSyncItemState(SyncClientItemState state)
            => m_javaSyncClientRepository.CountSyncItemState(ConvertSyncClientItemState(state));

        /// <summary>
        /// The ids are copied into a Java ArrayList before being forwarded.
        /// </summary>
        public void DeleteItemsNeedingDownload(IEnumerable<string> itemIds)
            => m_javaSyncClientRepository.DeleteItemsNeedingDownload(JavaEnumerableUtility.ToJavaArrayList(itemIds));

        public string GetServerRevision()
            => m_javaSyncClientRepository.ServerRevision;

        public void SetServerRevision(string revision)
            => m_javaSyncClientRepository.ServerRevision = revision;

        public string ClientId
            => m_javaSyncClientRepository.ClientId;

        public string ServerId
            => m_javaSyncClientRepository.ServerId;

        public string SyncItemName
            => m_javaSyncClientRepository.SyncItemName;

        /// <summary>
        /// Builds a Java EnumSet from the .NET flags, with the meaning inverted. SkipPastErrors is
        /// added only when StopOnError is absent. For example, options without StopOnError give
        /// {SkipPastErrors}, and options with StopOnError give an empty set. Any other .NET flags
        /// are dropped.
        /// </summary>
        private static Java.Util.EnumSet ConvertToJavaSyncOptionsEnumSet(SyncOptions options)
        {
            var javaSyncOptions = JavaSyncOptions.Empty;
            if (!options.HasFlag(SyncOptions.StopOnError))
                javaSyncOptions.Add(JavaSyncOptions.SkipPastErrors);
            return javaSyncOptions;
        }

        /// <summary>
        /// A null Java state becomes null. Otherwise the Java Value is cast directly to the .NET
        /// enum, so the two enums must share their numeric values; for example, Java value 2
        /// becomes (SyncClientItemState)2.
        /// </summary>
        private static SyncClientItemState? ConvertSyncClientItemState(JavaItemState state)
        {
            if (state is null)
                return null;

            return (SyncClientItemState)state.Value;
        }

        /// <summary>
        /// The reverse direction: the Java state is looked up by the enum's integer value through
        /// ForValue, and null stays null.
        /// </summary>
        private static JavaItemState ConvertSyncClientItemState(SyncClientItemState? state)
        {
            if (state is null)
                return null;

            return JavaItemState.ForValue(new Java.Lang.Integer((int)state.Value));
        }

        /// <summary>
        /// Passes null rather than EventArgs.Empty, so handlers must not dereference the event
        /// arguments.
        /// </summary>
        private void OnItemModified()
            => ItemModified?.Invoke(this, null);

        private Com.Logos.Sync.Client.ISyncClientRepository m_javaSyncClientRepository;

        /// <summary>
        /// A Java-visible adapter: it derives from Java.Lang.Object so it can cross to the Java
        /// side, and it runs the stored action whenever Java calls OnItemModified.
        /// </summary>
        private class OnItemModifiedCallback : Java.Lang.Object, OnItemModifiedCallbackType
        {
            public OnItemModifiedCallback(Action action)
            {
                m_action = action;
            }

            public void OnItemModified()
            {
                m_action();
            }

            private readonly Action m_action;
        }
    }
}
