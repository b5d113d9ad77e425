using System;
using System.Linq;
using Libronix.DataTypes;
using Libronix.Utility.IfNotNull;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// Represents culture-specific information (.NET adapter class).
	/// </summary>
	public abstract class DotNetDataTypeFormatInfo : Java.Lang.Object, Com.Logos.Datatypes.IDataTypeFormatInfo
	{
		private readonly DotNetDataType m_netDataType;
		private readonly DataTypeFormatInfo m_formatInfo;
		private readonly Java.Util.Locale m_locale;

		/// <summary>
		/// Gets the IDataType from which this format info block was retrieved.
		/// </summary>
		public Com.Logos.Datatypes.IDataType DataType => m_netDataType;

		/// <summary>
		/// Gets the underlying Libronix data type.
		/// </summary>
		public DataType LibronixDataType => m_formatInfo.DataType;

		/// <summary>
		/// Gets the underlying Libronix data type format info.
		/// </summary>
		public DataTypeFormatInfo LibronixDataTypeFormatInfo => m_formatInfo;

		/// <summary>
		/// Gets the Java locale.
		/// </summary>
		public Java.Util.Locale Locale => m_locale;

		/// <summary>
		/// Gets the title for the DataType of this IFormatInfo.
		/// </summary>
		public string Title => m_formatInfo.DataType.Name;

		/// <summary>
		/// Parses the provided reference text and returns an IDataTypeReference if successful.
		/// </summary>
		/// <param name="reference">The reference text to parse.</param>
		/// <returns>An IDataTypeReference. Null if the reference could not be parsed.</returns>
		public Com.Logos.Datatypes.IDataTypeReference ParseReference(string reference) =>
			m_formatInfo.ParseReference(reference, ParseReferenceSettings.Flexible).IfNotNull(x=> DotNetDataTypeUtility.ToDotNetDataTypeReference(x));

		/// <summary>
		///  Renders a plain text pieces of text. A plain text renders may not be as evocative as the FormatInfo or the formatted Strings, but it's easier to work with in some circumstances.
		/// </summary>
		public string RenderPlainText(Com.Logos.Datatypes.IDataTypeReference reference)
		{
			// The reference must be a DotNetDataTypeReference, or this cast throws
			// InvalidCastException. A null reference passes the cast but fails on the next line.
			var r = (DotNetDataTypeReference)reference;
			// This uses the Short style, so the output matches RenderPlainTextShort.
			return m_formatInfo.RenderReference(r.LibronixReference, DataTypeRenderStyle.Short);
		}

		/// <summary>
		///  Renders a plain text pieces of text. A plain text renders may not be as evocative as the FormatInfo or the formatted Strings, but it's easier to work with in some circumstances.
		/// </summary>
		public string RenderPlainTextMedium(Com.Logos.Datatypes.IDataTypeReference reference)
		{
			var r = (DotNetDataTypeReference)reference;
			// Medium is the only style that differs among the three render methods.
			return m_formatInfo.RenderReference(r.LibronixReference, DataTypeRenderStyle.Medium);
		}

		/// <summary>
		///  Renders a plain text pieces of text. A plain text renders may not be as evocative as the FormatInfo or the formatted Strings, but it's easier to work with in some circumstances.
		/// </summary>
		public string RenderPlainTextShort(Com.Logos.Datatypes.IDataTypeReference reference)
		{
			var r = (DotNetDataTypeReference)reference;
			return m_formatInfo.RenderReference(r.LibronixReference, DataTypeRenderStyle.Short);
		}


		/// <summary>
		/// The Java locale and the wrapped data type are both built once here, so Locale and
		/// DataType return the same instances on every call.
		/// </summary>
		protected DotNetDataTypeFormatInfo(DataTypeFormatInfo formatInfo)
		{
			var f = formatInfo.Culture.LanguageName;
			// The Java locale takes only the language and region of the format info culture. Any
			// other part of the culture name is not carried over.
			m_locale = new Java.Util.Locale(f.Language, f.Region);
			m_formatInfo = formatInfo;
			// The data type is converted once here, so DataType hands back the same wrapper every
			// time.
			m_netDataType = DotNetDataTypeUtility.ToDotNetDataType(formatInfo.DataType);
		}
	}
}
