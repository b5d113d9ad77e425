/*
 * Exposes a year-month-day reference to the Java side as day, month and year numbers, and can
 * build the reference for the following date.
 */
using System;
using Libronix.DataTypes.CommonGenericDataTypes;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public class DotNetYearMonthDayReference : DotNetDataTypeReference, Com.Logos.Datatypes.IYearMonthDayReference
	{
		private readonly Libronix.DataTypes.Specific.YearMonthDayReference m_reference;

		public Libronix.DataTypes.Specific.YearMonthDayReference LibronixReference { get { return m_reference; } }

		public int Day { get { return m_reference.Day; } }
		public int Month { get { return m_reference.Month; } }
		public int Year { get { return m_reference.Year; } }

		public Com.Logos.Datatypes.IYearMonthDayReference Tomorrow()
		{
			// Going through DateTime makes month and year roll over: Dec 31 of year Y gives Jan 1
			// of Y+1, and Feb 28 in a leap year gives Feb 29.
			var date = new DateTime(m_reference.Year, m_reference.Month, m_reference.Day).AddDays(1);
			return new DotNetYearMonthDayReference(YearMonthDay.CreateReference(date.Year, date.Month, date.Day));
		}

		internal DotNetYearMonthDayReference(Libronix.DataTypes.Specific.YearMonthDayReference reference)
			: base(reference)
		{
			m_reference = reference;
		}

	}
}
