// Working replacement for Libronix.DataTypes (outside code that can't be had): the data type base, its culture-specific format info and the shared enums.
using System;
using Libronix.Globalization;

namespace Libronix.DataTypes
{
	public abstract class DataType
	{
		protected DataType(string name)
		{
			Name = name;
			m_title = name;
			UriAlias = name;
		}

		internal DataType(string name, string title, string uriAlias)
		{
			Name = name;
			m_title = title;
			UriAlias = uriAlias;
			CanParse = true;
		}

		public string Name { get; }
		public string UriAlias { get; }
		public bool CanParse { get; }
		public bool IsGeneric { get; private set; }
		public bool IsHidden { get; private set; }
		public bool IsVersified { get; private set; }
		public virtual int? MaxSortKeyLength => null;

		public DataTypeFormatInfo CurrentCultureFormatInfo => GetFormatInfo(Culture.Current);

		public DataTypeFormatInfo GetFormatInfo(Culture culture) => CreateFormatInfo(culture);

		public DataTypeReference TryLoadReference(string savedReference)
		{
			try
			{
				return LoadReferenceCore(savedReference);
			}
			catch (FormatException)
			{
				return null;
			}
		}

		protected void SetIsGeneric(bool value) => IsGeneric = value;
		protected void SetIsHidden(bool value) => IsHidden = value;
		protected void SetIsVersified(bool value) => IsVersified = value;

		internal string Title => m_title;

		internal abstract DataTypeReference LoadReferenceCore(string savedReference);

		internal abstract string Render(DataTypeReference reference, Culture culture, DataTypeRenderStyle style);

		// without a culture-specific grammar, the text of a reference is its saved form without the data type name
		internal virtual DataTypeReference Parse(string text, Culture culture, ParseReferenceSettings settings) =>
			TryLoadReference(Name + "." + text.Trim().Replace(" ", "").Replace('–', '-'));

		internal virtual DataTypeFormatInfo CreateFormatInfo(Culture culture) => new DataTypeFormatInfo(this, culture);

		// the data part of a saved reference "name.data"
		internal string GetSavedData(string savedReference)
		{
			if (savedReference == null || savedReference.Length <= Name.Length + 1 || savedReference[Name.Length] != '.' ||
				!savedReference.StartsWith(Name, StringComparison.OrdinalIgnoreCase))
				throw new FormatException("Not a saved " + Name + " reference: " + savedReference);
			return savedReference.Substring(Name.Length + 1);
		}

		readonly string m_title;
	}

	public class DataTypeFormatInfo
	{
		internal DataTypeFormatInfo(DataType dataType, Culture culture)
		{
			DataType = dataType;
			Culture = culture;
		}

		public DataType DataType { get; }
		public Culture Culture { get; }
		public string Title => DataType.Title;

		public DataTypeReference ParseReference(string text) => ParseReference(text, ParseReferenceSettings.None);

		public virtual DataTypeReference ParseReference(string text, ParseReferenceSettings settings) =>
			string.IsNullOrWhiteSpace(text) ? null : DataType.Parse(text, Culture, settings);

		public virtual string RenderReference(DataTypeReference reference, DataTypeRenderStyle style) =>
			reference.DataType.Render(reference, Culture, style);
	}

	public enum DataTypeRenderStyle
	{
		Full,
		Normal,
		Medium,
		Short,
	}

	public enum ParseReferenceSettings
	{
		None,
		Flexible,
	}

	// how a reference lies relative to another: Before/After (no overlap), OverlapsStart (starts before the other and ends inside it), OverlapsEnd (starts inside and ends after it)
	public enum RangeCompare
	{
		Before,
		OverlapsStart,
		Equal,
		Contains,
		ContainedBy,
		OverlapsEnd,
		After,
	}
}
