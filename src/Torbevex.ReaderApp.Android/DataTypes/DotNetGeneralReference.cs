using Libronix.DataTypes;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// The default implementation of IDataTypeReference, wrapping any old Libronix DataTypeReference.
	/// </summary>
	public sealed class DotNetGeneralReference : DotNetDataTypeReference
	{
		internal DotNetGeneralReference(DataTypeReference reference) : base(reference)
		{
		}
	}
}
