/*
 * Wraps a numeric-hierarchy range as a general reference range whose end points are wrapped as
 * general references on first access.
 */
using Libronix.DataTypes;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public sealed class DotNetGeneralReferenceRange : DotNetDataTypeReference, Com.Logos.Datatypes.IDataTypeReferenceRange
	{
		DotNetGeneralReference m_netStart;
		DotNetGeneralReference m_netEnd;

		public Com.Logos.Datatypes.IDataTypeReference StartReference
		{
			// The wrapper is created lazily and then kept. The cast holds because
			// LibronixReference returns the range given to the constructor.
			get { return m_netStart ?? (m_netStart = new DotNetGeneralReference(((NumericHierarchyReferenceRange)LibronixReference).StartPoint)); }
		}

		public Com.Logos.Datatypes.IDataTypeReference EndReference
		{
			get { return m_netEnd ?? (m_netEnd = new DotNetGeneralReference(((NumericHierarchyReferenceRange)LibronixReference).EndPoint)); }
		}

		internal DotNetGeneralReferenceRange(NumericHierarchyReferenceRange range) : base(range)
		{
		}
	}
}
