/*
 * Wraps a numeric-hierarchy day-of-year type. It builds a reference from a month, an optional day
 * and an optional reading by formatting a dotted string that the wrapped type then parses. Ranges
 * are formed from two existing wrappers through the library's range creation.
 */
using Com.Logos.Datatypes;
using Libronix.Utility;
using Libronix.Utility.IfNotNull;
using Libronix.DataTypes;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// The default implementation of IDayOfYearDataType, wrapping a Libronix DayOfYear or NumericHierarchyDataType.
	/// </summary>
	public sealed class DotNetDayOfYearDataType : DotNetDataType, IDayOfYearDataType
	{
		public NumericHierarchyDataType LibronixDataType => m_dataType;

		public IDayOfYearReference TryCreateReference(IDayOfYearDataType dataType, int month, Java.Lang.Integer day, Java.Lang.Integer reading)
		{
			string readableReference;
			// A reading is used only when a day is present. Month 4 with no day gives '<name>.4',
			// day 9 gives '<name>.4.9', and reading 2 adds '.2'.
			if (day == null)
				readableReference = c_formatWithMonth.FormatInvariant(dataType.Name, month);
			else if (reading == null)
				readableReference = c_formatWithDay.FormatInvariant(dataType.Name, month, day.IntValue());
			else
				readableReference = c_formatWithReading.FormatInvariant(dataType.Name, month, day.IntValue(), reading.IntValue());

			// The dataType argument, not this instance, does the parsing, and it must be a
			// DotNetDayOfYearDataType. A null load result stays null.
			return (DotNetDayOfYearReference)((DotNetDayOfYearDataType)dataType).LibronixDataType.TryLoadReference(readableReference).IfNotNull(x => x.ToDotNetDataTypeReference());
		}

		public IDayOfYearReferenceRange TryCreateReferenceRange(IDayOfYearReference start, IDayOfYearReference end)
		{
			var netStart = (DotNetDayOfYearReference)start;
			var netEnd = (DotNetDayOfYearReference)end;

			NumericHierarchyReferenceRange range;
			// The range runs from the start reference's start point to the end reference's end
			// point. If the library refuses, null is returned.
			if (netStart.LibronixReference.DataType.TryCreateReferenceRange(netStart.LibronixReference.StartPoint, netEnd.LibronixReference.EndPoint, out range))
				return (DotNetDayOfYearReferenceRange)range.ToDotNetDataTypeReference();
			else
				return null;
		}

		const string c_formatWithMonth = "{0}.{1}";
		const string c_formatWithDay = "{0}.{1}.{2}";
		const string c_formatWithReading = "{0}.{1}.{2}.{3}";

		internal DotNetDayOfYearDataType(NumericHierarchyDataType dataType) : base(dataType)
		{
			m_dataType = dataType;
		}

		readonly NumericHierarchyDataType m_dataType;
	}
}
