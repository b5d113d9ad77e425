/*
 * Implements the shared library catalog interface by calling the Java catalog in
 * CommonLogosServices and converting field sets and resource infos with
 * LibraryCatalogConversionUtility.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Com.Logos.Commonlogos;
using Libronix.DigitalLibrary;
using Libronix.Utility;
using Torbevex.ReaderApp.Shared.Api;
using JavaResourceField = Com.Logos.Digitallibrary.ResourceField;
using JavaResourceFieldSet = Com.Logos.Digitallibrary.ResourceFieldSet;

namespace Torbevex.ReaderApp.Android
{
	public class PlatformLibraryCatalog : IPlatformLibraryCatalog
	{
		/// <summary>
		/// Built once from every value of the Java DownloadState enum and passed as the state
		/// argument of each bulk lookup.
		/// </summary>
		static readonly Java.Util.EnumSet AllJavaResourceDownloadStates = Java.Util.EnumSet.AllOf(Java.Lang.Class.FromType(typeof(Com.Logos.Digitallibrary.DownloadState)));

		public bool IsLocal(string resourceId)
		{
			return CommonLogosServices.LibraryCatalog.IsResourceLocal(resourceId);
		}

		public string GetUserAbbreviatedTitleOrDefault(string resourceId)
		{
			string result = null;
			// Only the two title fields are requested; a non-null custom abbreviation wins over
			// the catalog one, and an unknown resource gives null.
			var fieldSet = new JavaResourceFieldSet(new [] { JavaResourceField.AbbreviatedTitle, JavaResourceField.CustomAbbreviatedTitle });
			var resourceInfo = CommonLogosServices.LibraryCatalog.GetResourceInfo(resourceId, fieldSet);
			if (resourceInfo != null)
				result = resourceInfo.CustomAbbreviatedTitle ?? resourceInfo.AbbreviatedTitle;
			return result;
		}

		public Uri GetUriForResourcePosition(string resourceId, string savedResourcePosition)
		{
			// The position is attached to the catalog's alternate id for URIs, and the Java URI is
			// reparsed as a .NET Uri through its string form.
			return new Uri(LogosUriUtility.CreateLogosResUri(CommonLogosServices.LibraryCatalog.GetAlternateResourceIdForUri(resourceId), savedResourcePosition).ToString());
		}

		public ResourceInfo? GetResourceInfo(string strResourceId, ResourceFieldSet fields)
		{
			// ResourceId is always added because conversion reads it to fetch milestone data
			// types; a request for Title alone is sent as Title and ResourceId.
			fields = fields.Union(ResourceField.ResourceId);
			return LibraryCatalogConversionUtility.ConvertToDotNetResourceInfo(CommonLogosServices.LibraryCatalog.GetResourceInfo(
					strResourceId,
					LibraryCatalogConversionUtility.ConvertToJavaResourceFieldSet(fields)));
		}

		public ReadOnlyCollection<ResourceInfo> GetResourceInfos(IEnumerable<string> seqResourceIds, ResourceFieldSet fields)
		{
			fields = fields.Union(ResourceField.ResourceId);

			return LibraryCatalogConversionUtility.ConvertToDotNetResourceInfos(
				CommonLogosServices.LibraryCatalog.GetResourceInfos(AllJavaResourceDownloadStates, false, null, seqResourceIds.ToList(), LibraryCatalogConversionUtility.ConvertToJavaResourceFieldSet(fields)).ToReadOnlyCollection());
		}

		public IReadOnlyList<ValueTuple<string, string>> GetResourceIdsAndVersions(List<string> resourceIds)
		{
			// Each returned pair becomes an (id, version) tuple.
			return CommonLogosServices.LibraryCatalog.GetResourceIdsAndVersions(resourceIds).Select(x => ValueTuple.Create(x.Key, x.Value)).AsReadOnlyList();
		}
	}
}
