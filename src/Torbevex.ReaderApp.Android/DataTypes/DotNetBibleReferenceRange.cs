using Com.Logos.Datatypes;
using Libronix.DataTypes.Bible;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// Defines a range of bible references.
	/// </summary>
	public class DotNetBibleReferenceRange : DotNetBibleReference, Com.Logos.Datatypes.IBibleReferenceRange
	{
		private readonly BibleReferenceRange m_range;
		private readonly DotNetBibleReference m_netStart;
		private readonly DotNetBibleReference m_netEnd;

		/// <summary>
		/// Gets the underlying Libronix BibleReferenceRange.
		/// </summary>
		public new BibleReferenceRange LibronixReference => m_range;

		/// <summary>
		/// Gets the reference that begins the IDataTypeReferenceRange.
		/// </summary>
		public IDataTypeReference StartReference => m_netStart;

		/// <summary>
		/// Gets the reference that ends the IDataTypeReferenceRange.
		/// </summary>
		public IDataTypeReference EndReference => m_netEnd;

		/// <summary>
		/// LibronixReference here hides the base property, and both return the same range object.
		/// Start and end are wrapped once here, not on each access.
		/// </summary>
		internal DotNetBibleReferenceRange(BibleReferenceRange range)
			: base(range)
		{
			m_range = range;
			// The endpoints must convert to DotNetBibleReference wrappers, or these casts throw.
			m_netStart = (DotNetBibleReference)DotNetDataTypeUtility.ToDotNetDataTypeReference(m_range.StartPoint);
			m_netEnd = (DotNetBibleReference)DotNetDataTypeUtility.ToDotNetDataTypeReference(m_range.EndPoint);
		}
	}
}
