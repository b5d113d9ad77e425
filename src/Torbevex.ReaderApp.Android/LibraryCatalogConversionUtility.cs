/*
 * Translates library catalog data between the Java platform types and the .NET DigitalLibrary
 * types. Field conversion in both directions goes through one hand-built Java-to-.NET dictionary
 * and its inverse, so only its sixteen fields cross; others are logged and dropped going to Java,
 * or come back null going to .NET. A Java resource info is rebuilt by copying each loaded, mapped
 * field into a map keyed by .NET field, tab-joining list values, and adding milestone data types
 * fetched per resource from the catalog.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Com.Logos.Commonlogos;
using Libronix.DigitalLibrary;
using Libronix.Utility;
using Libronix.Utility.Logging;
using DotNetResourceField = Libronix.DigitalLibrary.ResourceField;
using JavaResourceField = Com.Logos.Digitallibrary.ResourceField;
using IJavaResourceInfo = Com.Logos.Digitallibrary.IResourceInfo;
using JavaResourceInfo = Com.Logos.Digitallibrary.ResourceInfo;
using JavaResourceFieldSet = Com.Logos.Digitallibrary.ResourceFieldSet;

namespace Torbevex.ReaderApp.Android
{
	public static class LibraryCatalogConversionUtility
	{
		/// <summary>
		/// Fields with no Java counterpart are skipped with a warning instead of failing, so the
		/// returned set can be smaller than the one passed in.
		/// </summary>
		public static JavaResourceFieldSet ConvertToJavaResourceFieldSet(ResourceFieldSet resourceFieldSet)
		{
			var javaFields = new List<JavaResourceField>();
			foreach (var field in resourceFieldSet.Fields)
			{
				s_resourceFieldDotNetToJavaMap.TryGetValue(field, out var javaField);
				if (javaField != null)
					javaFields.Add(javaField);
				else
					Log.Warn(StringUtility.FormatInvariant("Could not convert .NET ResourceField {0} to Java", field));
			}
			return new JavaResourceFieldSet(javaFields);
		}

		/// <summary>
		/// Null means the Java field is not in the map; Convert relies on this to skip such fields.
		/// </summary>
		public static DotNetResourceField? ConvertToDotNetResourceField(JavaResourceField javaResourceField)
		{
			if (s_resourceFieldJavaToDotNetMap.TryGetValue(javaResourceField, out DotNetResourceField? dotNetResourceField))
				return dotNetResourceField;

			return null;
		}

		/// <summary>
		/// A null Java info gives null here, while the bulk method below passes every item straight
		/// to Convert.
		/// </summary>
		public static ResourceInfo? ConvertToDotNetResourceInfo(IJavaResourceInfo javaResourceInfo)
		{
			if (javaResourceInfo == null)
				return null;
			return Convert(javaResourceInfo);
		}

		/// <summary>
		/// Keeps input order and count, one converted info per Java info.
		/// </summary>
		public static ReadOnlyCollection<ResourceInfo> ConvertToDotNetResourceInfos(ReadOnlyCollection<IJavaResourceInfo> javaResourceInfos)
		{
			var result = new List<ResourceInfo>(javaResourceInfos.Count);

			foreach (IJavaResourceInfo resourceInfo in javaResourceInfos)
				result.Add(Convert(resourceInfo));

			return result.ToReadOnlyCollection();
		}

		/// <summary>
		/// Casts to the concrete Java ResourceInfo to reach DictValues, whose keys are the fields
		/// the Java side loaded, and copies only those. The map is one-to-one and
		/// ResourceDataTypeRecords is not in it, so no Add here meets a key already present.
		/// </summary>
		static ResourceInfo Convert(IJavaResourceInfo javaIResourceInfo)
		{
			var javaResourceInfo = javaIResourceInfo as JavaResourceInfo;
			var fieldMap = new Dictionary<DotNetResourceField, object>();

			foreach (JavaResourceField field in javaResourceInfo.DictValues.Keys)
			{
				var dotNetField = ConvertToDotNetResourceField(field);
				if (dotNetField != null)
				{
					// A mapped field with no case here is silently left out of the result, so new
					// map entries need a case as well.
					switch (dotNetField.Value)
					{
						case DotNetResourceField.AbbreviatedTitle:
							fieldMap.Add(DotNetResourceField.AbbreviatedTitle, javaResourceInfo.AbbreviatedTitle);
							break;

						case DotNetResourceField.Authors:
							fieldMap.Add(DotNetResourceField.Authors, JoinFields(javaResourceInfo.Authors));
							break;

						case DotNetResourceField.Copyright:
							fieldMap.Add(DotNetResourceField.Copyright, javaResourceInfo.Copyright);
							break;

						case DotNetResourceField.Description:
							fieldMap.Add(DotNetResourceField.Description, javaResourceInfo.Description);
							break;

						case DotNetResourceField.Languages:
							fieldMap.Add(DotNetResourceField.Languages, javaResourceInfo.Languages);
							break;

						case DotNetResourceField.ReferenceSupersets:
							// Each reference superset is saved to its string form before
							// tab-joining.
							fieldMap.Add(DotNetResourceField.ReferenceSupersets, JoinFields(javaResourceInfo.ReferenceSupersets.Select(x => x.SaveToString())));
							break;

						case DotNetResourceField.ResourceId:
							fieldMap.Add(DotNetResourceField.ResourceId, javaResourceInfo.ResourceId);
							break;

						case DotNetResourceField.Series:
							fieldMap.Add(DotNetResourceField.Series, javaResourceInfo.Series);
							break;

						case DotNetResourceField.Title:
							fieldMap.Add(DotNetResourceField.Title, javaResourceInfo.Title);
							break;

						case DotNetResourceField.Traits:
							fieldMap.Add(DotNetResourceField.Traits, JoinFields(javaResourceInfo.Traits));
							break;

						case DotNetResourceField.Type:
							fieldMap.Add(DotNetResourceField.Type, javaResourceInfo.Type);
							break;

						case DotNetResourceField.UserRating:
							fieldMap.Add(DotNetResourceField.UserRating, javaResourceInfo.Rating);
							break;

						case DotNetResourceField.CustomTitle:
							fieldMap.Add(DotNetResourceField.CustomTitle, javaResourceInfo.CustomTitle);
							break;

						case DotNetResourceField.CustomAbbreviatedTitle:
							fieldMap.Add(DotNetResourceField.CustomAbbreviatedTitle, javaResourceInfo.CustomAbbreviatedTitle);
							break;

						case DotNetResourceField.UserTags:
							fieldMap.Add(DotNetResourceField.UserTags, JoinFields(javaResourceInfo.UserTags));
							break;

						case DotNetResourceField.Version:
							fieldMap.Add(DotNetResourceField.Version, javaResourceInfo.Version);
							break;
					}
				}
			}

			// We have to do this item-by-item because Java Logos Platform doesn't Bulk Load MilestoneDataTypes.
			IEnumerable<string> milestoneDataTypesString = CommonLogosServices.LibraryCatalog.GetMilestoneDataTypes(javaResourceInfo.ResourceId);

			// Each milestone data type T becomes the record "Reference;T;1000", records are
			// tab-joined, and a null list counts as empty; this field is added whatever fields
			// were requested, and needs the ResourceId already loaded.
			fieldMap.Add(DotNetResourceField.ResourceDataTypeRecords, StringUtility.Join(EnumerableUtility.EmptyIfNull(milestoneDataTypesString).Select(x => StringUtility.FormatInvariant("Reference;{0};1000", x)), FieldSeparator));

			return ResourceInfoUtility.CreateResourceInfo(javaResourceInfo.RecordId, fieldMap);
		}

		/// <summary>
		/// Null stays null rather than becoming an empty string; for example traits "a" and "b"
		/// become "a\tb".
		/// </summary>
		static string JoinFields(IEnumerable<string> fields)
		{
			return fields == null ? null : StringUtility.Join(fields, FieldSeparator);
		}

		static readonly Logger Log = LogManager.GetLogger(nameof(LibraryCatalogConversionUtility));
		static readonly char FieldSeparator = '\t';

		/// <summary>
		/// Single source of the field correspondence; the reverse map is built from it, so its
		/// values must stay distinct or ToDictionary throws while the class initializes.
		/// </summary>
		static readonly Dictionary<JavaResourceField, DotNetResourceField?> s_resourceFieldJavaToDotNetMap = new Dictionary<JavaResourceField, DotNetResourceField?>
		{
			{ JavaResourceField.AbbreviatedTitle, DotNetResourceField.AbbreviatedTitle },
			{ JavaResourceField.Authors, DotNetResourceField.Authors },
			{ JavaResourceField.Copyright, DotNetResourceField.Copyright },
			{ JavaResourceField.Description, DotNetResourceField.Description },
			{ JavaResourceField.Languages, DotNetResourceField.Languages },
			{ JavaResourceField.ReferenceSupersets, DotNetResourceField.ReferenceSupersets },
			{ JavaResourceField.ResourceId, DotNetResourceField.ResourceId },
			{ JavaResourceField.Series, DotNetResourceField.Series },
			{ JavaResourceField.Title, DotNetResourceField.Title },
			{ JavaResourceField.Traits, DotNetResourceField.Traits },
			{ JavaResourceField.Type, DotNetResourceField.Type },
			{ JavaResourceField.UserRating, DotNetResourceField.UserRating },
			{ JavaResourceField.CustomTitle, DotNetResourceField.CustomTitle },
			{ JavaResourceField.CustomAbbreviatedTitle, DotNetResourceField.CustomAbbreviatedTitle },
			{ JavaResourceField.UserTags, DotNetResourceField.UserTags },
			{ JavaResourceField.Version, DotNetResourceField.Version },
		};

		/// <summary>
		/// Keyed by nullable .NET field, so lookups with a plain field value convert implicitly.
		/// </summary>
		static readonly Dictionary<DotNetResourceField?, JavaResourceField> s_resourceFieldDotNetToJavaMap = s_resourceFieldJavaToDotNetMap.ToDictionary(x => x.Value, x => x.Key);
	}
}
