/*
 * Adapts the ResourceManager base so resources open through a JavaOpenResourceHelper and come back
 * wrapped by ResourceWrapper.Create; revision, id and hidden-resource queries give fixed empty,
 * zero or false answers, and listing hidden resources throws NotSupportedException.
 */
using System;
using System.Collections.ObjectModel;
using Com.Logos.Datatypes;
using Com.Logos.Digitallibrary;
using Com.Logos.Lbxlsreader;
using Torbevex.ReaderApp.Android.DataTypes;
using Java.Util.Concurrent;
using MvvmCross.Platform;
using Libronix.DataTypes;
using Libronix.DigitalLibrary;
using Libronix.Utility;
using Libronix.Utility.Json;
using Libronix.Utility.Threading;

namespace Torbevex.ReaderApp.Android
{
	public class ResourceManagerWrapper : ResourceManager
	{
		public ResourceManagerWrapper(JavaOpenResourceHelper javaOpenResourceHelper)
		{
			// Failing at construction means OpenResourceCore never has to handle a missing helper.
			if (javaOpenResourceHelper == null)
				throw new ArgumentNullException("javaOpenResourceHelper");

			m_javaOpenResourceHelper = javaOpenResourceHelper;
		}

		protected override long GetLatestRevisionNumberCore()
		{
			// No revisions are tracked, so the latest revision is reported as zero.
			return 0;
		}

		protected override string GetResourceManagerIdCore()
		{
			return "";
		}

		protected override ReadOnlyCollection<ResourceManagerRevision> GetRevisionsCore(long nOldestKnownRevision, int nMaxRevisions)
		{
			return ListUtility.CreateReadOnlyCollection<ResourceManagerRevision>();
		}

		protected override Scope OpenResourceCore(string strResourceId, bool bScoped, out Resource resource)
		{
			var scope = Scope.Empty;
			// Each call opens through the helper afresh, passing the id through unchanged.
			resource = ResourceWrapper.Create(m_javaOpenResourceHelper.OpenResource(strResourceId));
			// The cast requires ResourceWrapper.Create to return a ResourceWrapper; when unscoped,
			// Scope.Empty is returned.
			if (bScoped)
				scope = Scope.Create<ResourceWrapper>((ResourceWrapper)resource);
			return scope;
		}

		protected override System.Collections.Generic.HashSet<string> GetHiddenResourceIdsCore(IWorkState state) {
			// A new set per call, so callers may change it without affecting later results.
			return new System.Collections.Generic.HashSet<string>();
		}

		protected override bool IsResourceHiddenCore(string strResourceId) {
			return false;
		}

		protected override ReadOnlyCollection<HiddenResourceInfo> GetHiddenResourcesCore(IWorkState state) {
			throw new NotSupportedException();
		}

		private readonly JavaOpenResourceHelper m_javaOpenResourceHelper;
	}
}
