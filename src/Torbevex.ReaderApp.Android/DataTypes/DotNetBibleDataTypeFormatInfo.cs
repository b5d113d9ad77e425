using Com.Logos.Datatypes;
using Libronix.DataTypes;
using Libronix.DataTypes.Bible;
using Libronix.Utility;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// Defines the preset format info blocks for the preset bible data types.
	/// </summary>
	public class DotNetBibleDataTypeFormatInfo : DotNetDataTypeFormatInfo, Com.Logos.Datatypes.IBibleDataTypeFormatInfo
	{
		private readonly BibleDataTypeFormatInfo m_formatInfo;

		/// <summary>
		/// Gets an IBibleBookFormatInfo for the given book number.
		/// </summary>
		public IBibleBookFormatInfo GetBookFormatInfoForBookNumber(int canonicalBookNumber)
		{
			// This loads a book-only reference such as "name.book". A book number the data type
			// does not know gives null, and no format info is returned.
			var reference = m_formatInfo.DataType.TryLoadReference(StringUtility.FormatInvariant("{0}.{1}",
				m_formatInfo.DataType.Name, canonicalBookNumber));

			// The medium and short renderings of the book reference become the two names held by
			// the book format info.
			return reference != null ? new DotNetBibleBookFormatInfo(
				m_formatInfo.RenderReference(reference, DataTypeRenderStyle.Medium),
				m_formatInfo.RenderReference(reference, DataTypeRenderStyle.Short)) : null;
		}

		internal DotNetBibleDataTypeFormatInfo(Libronix.DataTypes.Bible.BibleDataTypeFormatInfo formatInfo)
			: base(formatInfo) =>
			m_formatInfo = formatInfo;
	}
}
