/*
 * Wraps a library MorphDataType for the morph data-type interface, with the typed original
 * available through LibronixDataType.
 */
using Libronix.DataTypes;
using Libronix.DataTypes.Morph;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public sealed class DotNetMorphDataType : DotNetDataType, Com.Logos.Datatypes.IMorphDataType
	{
		internal DotNetMorphDataType(MorphDataType dataType) : base(dataType)
		{
			m_dataType = dataType;
		}

		public MorphDataType LibronixDataType => m_dataType;

		readonly MorphDataType m_dataType;
	}
}
