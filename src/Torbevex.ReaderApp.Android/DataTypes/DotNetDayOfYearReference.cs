/*
 * Wraps a day-of-year numeric-hierarchy reference and reads month, day and reading from the levels
 * of its start point. The range subclass also wraps its two end points as day-of-year references.
 */
using System.Linq;
using Com.Logos.Datatypes;
using Libronix.DataTypes;
using Libronix.Utility;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// The default implementation of IDayOfYearReference, wrapping a Legacy DayOfYear or NumericHierarchyReference.
	/// </summary>
	public class DotNetDayOfYearReference : DotNetDataTypeReference, IDayOfYearReference
	{
		public NumericHierarchyReference LibronixReference => m_reference;

		/// <summary>
		/// Level 0 is the month, level 1 the day and level 2 the reading. A start point with values
		/// [6] has no day and no reading, so both return null.
		/// </summary>
		public Java.Lang.Integer Day => m_reference.StartPoint.Values.Count <= 1 ? null : Java.Lang.Integer.ValueOf(m_reference.StartPoint.Values[1]);
		public int Month => m_reference.StartPoint.Values[0];
		public Java.Lang.Integer Reading => m_reference.StartPoint.Values.Count <= 2 ? null : Java.Lang.Integer.ValueOf(m_reference.StartPoint.Values[2]);

		internal DotNetDayOfYearReference(NumericHierarchyReference reference) : base(reference)
		{
			m_reference = reference;
		}

		readonly NumericHierarchyReference m_reference;
	}

	/// <summary>
	/// The default implementation of IDayOfYearReferenceRange, wrapping a Legacy DayOfYearRange.
	/// </summary>
	public class DotNetDayOfYearReferenceRange : DotNetDayOfYearReference, IDayOfYearReferenceRange
	{
		public NumericHierarchyReferenceRange LibronixReference => m_range;
		public IDataTypeReference StartReference => m_netStart;
		public IDataTypeReference EndReference => m_netEnd;

		internal DotNetDayOfYearReferenceRange(NumericHierarchyReferenceRange range) : base(range)
		{
			m_range = range;
			m_netStart = (DotNetDayOfYearReference)range.StartPoint.ToDotNetDataTypeReference();
			m_netEnd = (DotNetDayOfYearReference)range.EndPoint.ToDotNetDataTypeReference();
		}

		readonly DotNetDayOfYearReference m_netStart;
		readonly DotNetDayOfYearReference m_netEnd;
		readonly NumericHierarchyReferenceRange m_range;
	}
}
