/*
 * Picks the wrapper class for a Libronix reference by its runtime type, trying specific kinds
 * first. The first match wins, so a narrower check must stay above any broader one that would also
 * match.
 */
using Libronix.DataTypes;
using Libronix.DataTypes.Bible;
using Libronix.DataTypes.Morph;
using Libronix.DataTypes.Specific;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public partial class DotNetDataTypeManager
	{
		internal static DotNetDataTypeReference CreateDotNetDataTypeReference(DataTypeReference libronixReference)
		{
			if (libronixReference is BibleReferenceRange bibleRange)
				return new DotNetBibleReferenceRange(bibleRange);
			else if (libronixReference is BibleReference bibleReference)
				return new DotNetBibleReference(bibleReference);
			else if (libronixReference is LemmaReference lemmaReference)
				return new DotNetLemmaReference(lemmaReference);
			else if (libronixReference is MorphReference morphReference)
				return new DotNetMorphReference(morphReference);
			else if (libronixReference is YearMonthDayReference yearMonthDayReference)
				return new DotNetYearMonthDayReference(yearMonthDayReference);

			// Day-of-year and page need the value to be a NumericHierarchyReference; within those,
			// a NumericHierarchyReferenceRange gets the range wrapper. Any other numeric range
			// becomes a general range.
			var numericRange = libronixReference as NumericHierarchyReferenceRange;
			var numericReference = libronixReference as NumericHierarchyReference;
			if (numericReference != null && libronixReference.DataType == CommonCoreDataTypes.DayOfYear)
				return numericRange != null ? new DotNetDayOfYearReferenceRange(numericRange) : new DotNetDayOfYearReference(numericReference);
			else if (numericReference != null && libronixReference.DataType is PageDataType)
				return numericRange != null ? new DotNetPageReferenceRange(numericRange) : new DotNetPageReference(numericReference);
			else if (numericRange != null)
				return new DotNetGeneralReferenceRange(numericRange);

			// Anything not matched above gets the general wrapper, including a non-range numeric
			// reference of another data type.
			return new DotNetGeneralReference(libronixReference);
		}
	}
}
