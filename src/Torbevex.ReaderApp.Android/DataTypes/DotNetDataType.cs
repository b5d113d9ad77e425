using Libronix.DataTypes;
using Libronix.Globalization;
using Libronix.Utility;
using Libronix.Utility.IfNotNull;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// Provides the Android interface for a Libronix data type.
	/// </summary>
	public abstract class DotNetDataType : Java.Lang.Object, Com.Logos.Datatypes.IDataType
	{
		/// <summary>
		/// Equals and GetHashCode both delegate to this object, keeping equality and hashing
		/// consistent.
		/// </summary>
		private readonly DataType m_dataType;

		/// <summary>
		/// Gets the underlying Libronix data type.
		/// </summary>
		public DataType LibronixDataType => m_dataType;

		/// <summary>
		/// Gets a collection of predefined format info blocks.  
		/// </summary>
		public Com.Logos.Datatypes.IDataTypeFormatInfo CurrentLocaleFormatInfo => GetFormatInfo(Java.Util.Locale.Default);

		/// <summary>
		/// Gets a flag indicating whether a DataType is generic, i.e. it could be referring to anything.
		/// </summary>
		public bool IsGeneric => m_dataType.IsGeneric;

		/// <summary>
		/// Gets a flag indicating whether the DataType should be hidden from the end user.
		/// </summary>
		public bool IsHidden => m_dataType.IsHidden;

		/// <summary>
		/// Gets a flag indicating whether this datatype is versified.
		/// </summary>
		public bool IsVersified => m_dataType.IsVersified;

		/// <summary>
		/// Gets the Name of the underlying DataType.
		/// </summary>
		public string Name => m_dataType.Name;

		/// <summary>
		/// Gets the Title of the underlying DataType.
		/// </summary>
		public string Title => m_dataType.CurrentCultureFormatInfo.Title;

		/// <summary>
		/// Gets the Uri Alias of the underlying Data Type.
		/// </summary>
		public string UriAlias => m_dataType.UriAlias;

		/// <summary>
		/// Indicates if this data type can be used as a subject for references parsed on its own.
		/// </summary>
		/// <returns>True if this data type can parse on its own.</returns>
		public bool CanParse() => m_dataType.CanParse;

		/// <summary>
		/// Gets the DotNetDataTypeFormatInfo for this data type using the supplied Java Locale.
		/// </summary>
		/// <param name="locale">
		/// The Java Locale from which to extract the culture specific format info. 
		/// Before Lollipop, the current culture is used instead.
		/// </param>
		/// <returns>The IDataTypeFormatInfo for the locale.</returns>
		public virtual Com.Logos.Datatypes.IDataTypeFormatInfo GetFormatInfo(Java.Util.Locale locale)
		{
			// Locale.toLanguageTag is only available from Lollipop on. Before that, the locale
			// argument is ignored and the current .NET culture is used instead.
			Culture culture;

			// Use the Locale's language tag when possible; before Lollipop use the current culture.
			if (global::Android.OS.Build.VERSION.SdkInt < global::Android.OS.BuildVersionCodes.Lollipop)
				culture = Culture.Create(System.Globalization.CultureInfo.CurrentCulture);
			else
				culture = Culture.Create(new LanguageName(locale.ToLanguageTag()));

			// Subclasses supply the concrete format info type through GetFormatInfoCore.
			// DotNetBibleDataType returns bible format info.
			return GetFormatInfoCore(culture);
		}

		/// <summary>
		/// Renders a data type reference in the form used in links.
		/// </summary>
		/// <param name="reference">The reference to render.</param>
		/// <returns>A link to a resource.</returns>
		public string RenderReferenceForUri(Com.Logos.Datatypes.IDataTypeReference reference) =>
			DataTypeUtility.RenderForUri(((DotNetDataTypeReference)reference).LibronixReference);

		/// <summary>
		/// Converts a resource link to an IDataTypeReference.
		/// </summary>
		/// <param name="reference">The link to convert.</param>
		/// <returns>An IDataTypeReference. Null if the loading failed.</returns>
		public Com.Logos.Datatypes.IDataTypeReference TryLoadReference(string reference) =>
			LibronixDataType.TryLoadReference(reference).IfNotNull(x => DotNetDataTypeUtility.ToDotNetDataTypeReference(x));

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="o">The object to compare with the current object.</param>
		/// <returns>True if the specified object is equal to the current object, otherwise, false.</returns>
		public override bool Equals(Java.Lang.Object o)
		{
			// Only wrappers of the same concrete type can be equal. A null o throws
			// NullReferenceException here rather than returning false.
			if (GetType() != o.GetType())
				return false;

			return m_dataType.Equals(((DotNetDataType)o).m_dataType);
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode() =>
			m_dataType.GetHashCode();

		protected DotNetDataType(DataType dataType) =>
			m_dataType = dataType;

		/// <summary>
		/// The general format info is the default. Overrides must accept any culture built by
		/// GetFormatInfo.
		/// </summary>
		protected virtual Com.Logos.Datatypes.IDataTypeFormatInfo GetFormatInfoCore(Culture culture) =>
			new DotNetGeneralDataTypeFormatInfo(m_dataType.GetFormatInfo(culture));
	}
}
