/*
 * Wraps a year-month-day data type for the Java side: it hands the type to the DotNetDataType base
 * and also keeps it typed for LibronixDataType.
 */
using Libronix.DataTypes.CommonGenericDataTypes;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public sealed class DotNetYearMonthDayDataType : DotNetDataType, Com.Logos.Datatypes.IYearMonthDayDataType
	{
		private readonly Libronix.DataTypes.Specific.YearMonthDayDataType m_dataType;

		public Libronix.DataTypes.Specific.YearMonthDayDataType LibronixDataType { get { return m_dataType; } }

		internal DotNetYearMonthDayDataType(Libronix.DataTypes.Specific.YearMonthDayDataType dataType)
			: base(dataType)
		{
			m_dataType = dataType;
		}
	}
}
