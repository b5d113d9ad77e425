/*
 * Extension methods that turn library data types and references into their wrappers by delegating
 * to DotNetDataTypeManager, whose static cache supplies the data-type wrappers.
 */
using Com.Logos.Datatypes;
using Torbevex.ReaderApp.Core.DataTypes;
using Libronix.DataTypes;
using Libronix.DataTypes.Bible;
using Libronix.DataTypes.Specific;
using Libronix.RichText;
using Libronix.Utility;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public static class DotNetDataTypeUtility
	{
		public static DotNetDataType ToDotNetDataType(this DataType libronixDataType) => DotNetDataTypeManager.GetOrCreateDotNetDataType(libronixDataType);
		public static DotNetDataTypeReference ToDotNetDataTypeReference(this DataTypeReference libronixReference) => DotNetDataTypeManager.CreateDotNetDataTypeReference(libronixReference);
	}
}
