/*
 * Wraps a numeric-hierarchy page range, exposing it as a page reference and keeping wrappers for
 * both end points.
 */
using Com.Logos.Datatypes;
using Libronix.DataTypes;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// The default implementation of IPageReferenceRange, wrapping a Libronix NumericHierarchyReferenceRange.
	/// </summary>
	public class DotNetPageReferenceRange : DotNetPageReference, IPageReferenceRange
	{
		public NumericHierarchyReferenceRange LibronixReference => m_range;
		public IDataTypeReference StartReference => m_netStart;
		public IDataTypeReference EndReference => m_netEnd;

		internal DotNetPageReferenceRange(NumericHierarchyReferenceRange range) : base(range)
		{
			m_range = range;
			// The end points are converted eagerly and cast, so each must convert to a page
			// reference wrapper. LibronixReference here hides the base property and returns the
			// range type.
			m_netStart = (DotNetPageReference)range.StartPoint.ToDotNetDataTypeReference();
			m_netEnd = (DotNetPageReference)range.EndPoint.ToDotNetDataTypeReference();
		}

		readonly DotNetPageReference m_netStart;
		readonly DotNetPageReference m_netEnd;
		readonly NumericHierarchyReferenceRange m_range;
	}
}
