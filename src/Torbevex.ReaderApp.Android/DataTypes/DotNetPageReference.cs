using Libronix.DataTypes;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// The default implementation of IPageReference, wrapping a Libronix NumericHierarchyReference.
	/// </summary>
	public class DotNetPageReference : DotNetDataTypeReference, Com.Logos.Datatypes.IPageReference
	{
		public NumericHierarchyReference LibronixReference => m_reference;

		internal DotNetPageReference(NumericHierarchyReference reference) : base(reference)
		{
			m_reference = reference;
		}

		readonly NumericHierarchyReference m_reference;
	}
}
