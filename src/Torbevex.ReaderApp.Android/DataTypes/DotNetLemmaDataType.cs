/*
 * Wraps a library LemmaDataType for the lemma data-type interface and keeps a typed copy for
 * LibronixDataType.
 */
using Libronix.DataTypes.Specific;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public sealed class DotNetLemmaDataType : DotNetDataType, Com.Logos.Datatypes.ILemmaDataType
	{
		internal DotNetLemmaDataType(LemmaDataType dataType) : base(dataType)
		{
			m_dataType = dataType;
		}

		public LemmaDataType LibronixDataType => m_dataType;

		readonly LemmaDataType m_dataType;
	}
}
