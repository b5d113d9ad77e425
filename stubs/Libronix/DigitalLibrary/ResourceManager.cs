// Working replacement for Libronix.DigitalLibrary.ResourceManager (outside code that can't be had): the abstract base src/ overrides, declaring exactly the members it overrides, and OpenResource that calls OpenResourceCore.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Libronix.Utility;
using Libronix.Utility.Threading;

namespace Libronix.DigitalLibrary
{
	public abstract class ResourceManager
	{
		public Resource OpenResource(string strResourceId)
		{
			OpenResourceCore(strResourceId, false, out var resource);
			return resource;
		}

		protected abstract long GetLatestRevisionNumberCore();

		protected abstract string GetResourceManagerIdCore();

		protected abstract ReadOnlyCollection<ResourceManagerRevision> GetRevisionsCore(long nOldestKnownRevision, int nMaxRevisions);

		protected abstract Scope OpenResourceCore(string strResourceId, bool bScoped, out Resource resource);

		protected abstract HashSet<string> GetHiddenResourceIdsCore(IWorkState state);

		protected abstract bool IsResourceHiddenCore(string strResourceId);

		protected abstract ReadOnlyCollection<HiddenResourceInfo> GetHiddenResourcesCore(IWorkState state);
	}
}
