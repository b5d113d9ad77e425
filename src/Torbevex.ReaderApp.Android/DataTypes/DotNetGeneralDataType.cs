using Libronix.DataTypes;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// The default implementation of IDataType, simply wrapping a Libronix DataType.
	/// This datatype effectively creates a bridge between older Libronix types and the new .NET types.
	/// </summary>
	public sealed class DotNetGeneralDataType : DotNetDataType
	{
		internal DotNetGeneralDataType(DataType dataType) : base(dataType)
		{
		}
	}
}
