// Working replacement for Libronix.DataTypes.DataTypeUtility (outside code that can't be had): loading, rendering and converting references between data types.
using System;
using System.Collections.Generic;
using System.Linq;
using Libronix.DataTypes.Bible;
using Libronix.Globalization;

namespace Libronix.DataTypes
{
	public static class DataTypeUtility
	{
		public static DataTypeReference TryLoadReference(string savedReference)
		{
			try
			{
				return DataTypeManager.Instance.LoadReference(savedReference);
			}
			catch (Exception ex) when (ex is FormatException || ex is InvalidOperationException)
			{
				return null;
			}
		}

		public static string RenderCurrentCulture(DataTypeReference reference, DataTypeRenderStyle style) =>
			reference.DataType.GetFormatInfo(Culture.Current).RenderReference(reference, style);

		// the link form: the data type's URI alias and the saved data, e.g. "Bible.43.3.16"
		public static string RenderForUri(DataTypeReference reference) =>
			reference.DataType.UriAlias + reference.SaveToString().Substring(reference.DataType.Name.Length);

		public static bool CanConvertTo(DataTypeReference reference, DataType dataType) =>
			reference.DataType == dataType || (reference is BibleReference && dataType is BibleDataType);

		public static IEnumerable<DataTypeReference> ConvertTo(DataTypeReference reference, DataType dataType)
		{
			var converted = reference.DataType == dataType ? reference :
				reference is BibleReference bibleReference && dataType is BibleDataType bibleDataType ? bibleReference.DataType.ConvertTo(bibleReference, bibleDataType) : null;
			return converted == null ? Enumerable.Empty<DataTypeReference>() : new[] { converted };
		}

		public static bool IntersectsWithConversion(DataTypeReference reference, DataTypeReference other) =>
			ConvertTo(other, reference.DataType).Any(x => reference.CompareToRange(x) is not (RangeCompare.Before or RangeCompare.After));
	}
}
