/*
 * Connects the app's data-type interfaces to the Libronix data-type library. Lookups by name,
 * alias or saved reference string go through the library's DataTypeManager singleton, and each
 * library DataType handed out is wrapped in a matching DotNet wrapper held in a static cache.
 * Saved references load through TryLoadReference: a malformed Bible string is retried after its
 * '+' segments are stripped, and a reference the library rejects with InvalidOperationException
 * becomes an opaque one. Names whose lookup throws InvalidOperationException are remembered as
 * opaque types, so later lookups skip the library. Day-of-year and year-month-day conversions tie
 * both reference kinds to the current year, and BTOTryRenderReference renders Bible references and
 * ranges in a compact form.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using Com.Logos.Datatypes;
using Com.Logos.Utility;
using Torbevex.ReaderApp.Core.DataTypes;
using Libronix.DataTypes;
using Libronix.DataTypes.Bible;
using Libronix.DataTypes.Morph;
using Libronix.DataTypes.Specific;
using Libronix.Utility;
using Libronix.Utility.IfNotNull;
using Libronix.Utility.Logging;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public partial class DotNetDataTypeManager : Java.Lang.Object, IDataTypeManager
	{
		/// <summary>
		/// Converts a year-month-day reference to a day-of-year reference.
		/// If the year is not the current year, null is returned.
		/// </summary>
		public IDayOfYearReference ConvertToDayOfYearReference(IYearMonthDayReference reference)
		{
			// Only a reference in the current local year (DateTime.Now) converts, and any other
			// year returns null. Month and day become the two levels of the day-of-year hierarchy,
			// so month 3 day 14 becomes the reference with values [3, 14].
			if (reference.Year == DateTime.Now.Year)
				return new DotNetDayOfYearReference(((NumericHierarchyDataTypeBase) CommonCoreDataTypes.DayOfYear).CreateReference(new[] { reference.Month, reference.Day }));
			else
				return null;
		}

		public IYearMonthDayReference ConvertToYearMonthDayReference(IDayOfYearReference reference)
		{
			// The year is always the current one. A day-of-year reference with no day level maps
			// to the first of its month, so month 5 with no day gives May 1 of the current year.
			return new DotNetYearMonthDayReference(CommonGenericDataTypes.YearMonthDay.CreateReference(DateTime.Now.Year, reference.Month, reference.Day == null ? 1 : reference.Day.IntValue()));
		}

		public IDataType FindDataTypeByAlias(string dataTypeAlias)
		{
			// Null or empty aliases return null without consulting the library.
			if (string.IsNullOrEmpty(dataTypeAlias))
				return null;

			// The alias is resolved in the library's shared manager, and a hit is wrapped through
			// the static cache.
			DataType libronixModuleType = DataTypeManager.Instance.FindDataTypeByAlias(dataTypeAlias);
			if (libronixModuleType != null)
				return GetOrCreateDotNetDataType(libronixModuleType);
			else
				return null;
		}

		public IDataType GetDataType(string dataTypeNameOrAlias)
		{
			// Accepts either a bare name or a full saved reference, because only the text before
			// the first dot names the type. An unresolved name returns null.
			DataType libronixDataType = GetDataTypeFromNameOrReference(dataTypeNameOrAlias);
			if (libronixDataType != null)
				return GetOrCreateDotNetDataType(libronixDataType);
			else
				return null;
		}

		/// <summary>
		/// Each method returns true when at least one entry qualifies, so an empty list gives
		/// false. Entries are tested by the single-string methods below.
		/// </summary>
		public bool HasBibleDataType(IList<string> dataTypeNameOrReferences) => dataTypeNameOrReferences.Any(IsBibleDataType);
		public bool HasGenericDataType(IList<string> dataTypeNameOrReferences) => dataTypeNameOrReferences.Any(IsGenericDataType);
		public bool HasVersifiedDataType(IList<string> dataTypeNameOrReferences) => dataTypeNameOrReferences.Any(IsVersifiedDataType);

		/// <summary>
		/// A 'bible+' string whose name is missing from the table still resolves to the Bible type,
		/// so it counts as Bible here.
		/// </summary>
		public bool IsBibleDataType(string dataTypeNameOrReference) => GetDataTypeFromNameOrReference(dataTypeNameOrReference) is BibleDataType;

		public bool IsGenericDataType(string dataTypeNameOrReference)
		{
			var dataType = GetDataTypeFromNameOrReference(dataTypeNameOrReference);
			// Null, empty or unresolved input yields false rather than throwing.
			return dataType != null && dataType.IsGeneric;
		}

		public bool IsVersifiedDataType(string dataTypeNameOrReference)
		{
			var dataType = GetDataTypeFromNameOrReference(dataTypeNameOrReference);
			return dataType != null && dataType.IsVersified;
		}

		public IDataTypeReference TryLoadReference(string reference)
		{
			// Null input or a failed load passes null to IfNotNull. A loaded library reference is
			// converted to its wrapper.
			return TryLoadLibronixReference(reference)
				.IfNotNull(x => x.ToDotNetDataTypeReference());
		}

		private DataTypeReference TryLoadLibronixReference(string savedReference)
		{
			if (savedReference == null)
				return null;

			DataTypeReference reference = null;
			try
			{
				// A FormatException is treated as a badly formed string. An
				// InvalidOperationException is treated as a reference to a type that is not
				// installed. Any other exception propagates to the caller.
				reference = DataTypeManager.Instance.LoadReference(savedReference);
			}
			catch (FormatException ex)
			{
				if (IsBibleDataTypeNameOrReference(savedReference))
				{
					// Some users have a weird Bible reference. This 
					// workaround removes the segment that can be the source of an exception.
					var fixedString = Regex.Replace(savedReference, @"\+.*?\.", ".");
					// The pattern removes each '+' through the next dot and puts the dot back, so
					// 'bible+x.1.2' becomes 'bible.1.2'. That string is then parsed by the Bible
					// type directly, and a second failure returns null.
					reference = TryLoadBibleReference(fixedString);
				}
				else
				{
					// Format failures on non-Bible strings are only logged, and null is returned.
					Log.Warn("TryLoadReference: {0}", ex);
				}
			}
			catch (InvalidOperationException)
			{
				// this reference could be from an extension that we don't have installed
				// opaque datatypes are used to represent them
				reference = OpaqueDataType.LoadOpaqueReference(savedReference);
			}

			// This is null when both the load and any fallback failed.
			return reference;
		}

		private BibleReference TryLoadBibleReference(string bibleReference)
		{
			if (bibleReference == null)
				return null;

			BibleReference reference = null;
			try
			{
				// Only FormatException is caught here; it is logged and reported as null.
				reference = BibleDataType.LoadReference(bibleReference);
			}
			catch (FormatException ex)
			{
				Log.Warn("TryLoadBibleReference: {0}", ex);
			}

			return reference;
		}

		public string BTOTryRenderReference(string savedReference)
		{
			string plainText = null;

			// Anything that isn't a Bible reference, including a failed load, renders as null.
			var reference = TryLoadReference(savedReference) as IBibleReference;
			if (reference != null)
			{
				var range = reference as IBibleReferenceRange;
				if (range != null)
				{
					// Both ends use the same compact rules. A range from chapter 2 verse 1 to
					// chapter 2 verse 7 therefore becomes '2:1-7'.
					var startText = RenderBibleReference((IBibleReference) range.StartReference);
					var endText = RenderBibleReference((IBibleReference) range.EndReference);
					plainText = "{0}-{1}".FormatInvariant(startText, endText);
				}
				else
				{
					plainText = RenderBibleReference(reference);
				}
			}

			return plainText;
		}

		internal static DotNetDataType GetOrCreateDotNetDataType(DataType libronixDataType)
		{
			if (libronixDataType == null)
				throw new ArgumentNullException(nameof(libronixDataType));

			// GetOrAdd keeps one stored wrapper per library data type. Under concurrent first
			// calls the factory may run more than once, but every caller receives the stored
			// instance.
			return s_libronixToDotNetDataTypeCache.GetOrAdd(libronixDataType, CreateDotNetDataType);
		}

		private static string GetDataTypeName(string nameOrReference)
		{
			// The name ends at the first dot: 'bible.1.2' yields 'bible', and a string with no dot
			// is returned whole.
			var dotIndex = nameOrReference.IndexOf(".", StringComparison.InvariantCulture);
			if (dotIndex != -1)
				return nameOrReference.Substring(0, dotIndex);
			else
				return nameOrReference;
		}

		internal static DataType GetDataTypeFromNameOrReference(string dataTypeNameOrReference)
		{
			if (StringUtility.IsNullOrEmpty(dataTypeNameOrReference))
				return null;

			var dataTypeName = GetDataTypeName(dataTypeNameOrReference);
			OpaqueDataType opaqueDataType;
			// Names whose lookup threw earlier are answered from this cache without touching the
			// library again.
			if (s_unknownDataTypes.TryGetValue(dataTypeName, out opaqueDataType))
				return opaqueDataType;

			try
			{
				DataType libronixDataType;
				// When the text before the dot is absent from the table, a 'bible+' prefix falls
				// back to the shared Bible type. Any other miss returns the lookup result
				// unchanged.
				if (!DataTypeManager.Instance.DataTypes.TryGetValue(dataTypeName, out libronixDataType) && IsBibleDataTypeNameOrReference(dataTypeNameOrReference))
					libronixDataType = BibleDataType;

				return libronixDataType;
			}
			catch (InvalidOperationException)
			{
				// The opaque type is cached by name, so later calls with this name return the same
				// instance instead of retrying the lookup.
				opaqueDataType = new OpaqueDataType(dataTypeName);
				s_unknownDataTypes[dataTypeName] = opaqueDataType;
				return opaqueDataType;
			}
		}

		/// <summary>
		/// The match is case-insensitive, so 'Bible+' also matches. The input must not be null.
		/// </summary>
		private static bool IsBibleDataTypeNameOrReference(string dataTypeNameOrReference) => dataTypeNameOrReference.StartsWith("bible+", StringComparison.InvariantCultureIgnoreCase);
		/// <summary>
		/// The 'bible' entry is looked up on every access, and the 'as' cast yields null if that
		/// entry is some other type.
		/// </summary>
		private static BibleDataType BibleDataType => DataTypeManager.Instance.DataTypes["bible"] as BibleDataType;

		private static DotNetDataType CreateDotNetDataType(DataType libronixDataType)
		{
			// The checks run in this order. Day-of-year and year-month-day match only the
			// library's shared instances, by reference. Anything unmatched is logged at debug
			// level and falls through to the general wrapper.
			if (libronixDataType is BibleDataType)
				return new DotNetBibleDataType((BibleDataType)libronixDataType);
			else if (libronixDataType is LemmaDataType)
				return new DotNetLemmaDataType((LemmaDataType)libronixDataType);
			else if (libronixDataType is MorphDataType)
				return new DotNetMorphDataType((MorphDataType)libronixDataType);
			else if (libronixDataType == CommonCoreDataTypes.DayOfYear)
				return new DotNetDayOfYearDataType((NumericHierarchyDataType)libronixDataType);
			else if (libronixDataType is PageDataType)
				return new DotNetPageDataType((PageDataType)libronixDataType);
			else if (libronixDataType == CommonGenericDataTypes.YearMonthDay)
				return new DotNetYearMonthDayDataType((YearMonthDayDataType)libronixDataType);
			else
				Log.Debug("Creating general net datatype for unknown libronix datatype {0}", libronixDataType.Name);

			// create a datatype instance from the libronix datatype object, which might mean we're bridging to a .NET datatype we don't support directly
			return new DotNetGeneralDataType(libronixDataType);
		}

		string RenderBibleReference(IBibleReference reference)
		{
			string plainText = null;
			// Chapter 1 verse 1 renders the whole reference in short form. Any other verse 1
			// renders as 'chapter:verse', such as '3:1', and every other verse renders as the
			// verse alone, such as '7'.
			if ("1".Equals(reference.Chapter, StringComparison.OrdinalIgnoreCase) && "1".Equals(reference.Verse, StringComparison.OrdinalIgnoreCase))
				plainText = reference.RenderCurrentLocalePlainTextShort();
			else if ("1".Equals(reference.Verse, StringComparison.OrdinalIgnoreCase))
				plainText = "{0}:{1}".FormatInvariant(reference.Chapter, reference.Verse);
			else
				plainText = reference.Verse;

			return plainText;
		}

		/// <summary>
		/// All caches are static, so every instance shares them.
		/// </summary>
		public DotNetDataTypeManager()
		{
		}

		private static readonly Logger Log = LogManager.GetLogger(typeof(DotNetDataTypeManager).FullName);
		/// <summary>
		/// Static thread-safe map from a library data type to its wrapper, filled through
		/// GetOrCreateDotNetDataType.
		/// </summary>
		private static readonly ConcurrentDictionary<DataType, DotNetDataType> s_libronixToDotNetDataTypeCache = new ConcurrentDictionary<DataType, DotNetDataType>();
		/// <summary>
		/// Maps each name whose lookup threw InvalidOperationException to the opaque type created
		/// for it.
		/// </summary>
		private static readonly ConcurrentDictionary<string, OpaqueDataType> s_unknownDataTypes = new ConcurrentDictionary<string, OpaqueDataType>();
	}
}
