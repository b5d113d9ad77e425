/*
 * Plain wrapper that passes a library DataTypeFormatInfo to the base format-info class.
 */
using Libronix.DataTypes;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public class DotNetGeneralDataTypeFormatInfo : DotNetDataTypeFormatInfo
	{
		internal DotNetGeneralDataTypeFormatInfo(DataTypeFormatInfo formatInfo) : base(formatInfo)
		{
		}
	}
}
