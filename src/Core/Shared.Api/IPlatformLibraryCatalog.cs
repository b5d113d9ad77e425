/*
 * Platform lookups into the resource library, keyed by resource id: whether a resource is local,
 * its user abbreviated title, a URI for a saved position, resource info for chosen fields, and ids
 * with versions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Libronix.DigitalLibrary;

namespace Torbevex.ReaderApp.Shared.Api
{
	public interface IPlatformLibraryCatalog
	{
		bool IsLocal(string resourceId);

		string GetUserAbbreviatedTitleOrDefault(string resourceId);

		Uri GetUriForResourcePosition(string resourceId, string savedResourcePosition);

		ResourceInfo? GetResourceInfo(string strResourceId, ResourceFieldSet fields);

		ReadOnlyCollection<ResourceInfo> GetResourceInfos(IEnumerable<string> seqResourceIds, ResourceFieldSet fields);

		IReadOnlyList<ValueTuple<string, string>> GetResourceIdsAndVersions(List<string> resourceIds);
	}
}
