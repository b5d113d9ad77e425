// Working replacement for Libronix.DataTypes (outside code that can't be had): the base of data types whose references are points and ranges of points.
// Saved form: "name.point" or "name.startpoint-endpoint"; the data type saves and parses the point data.
using System;
using System.Collections.Generic;
using System.Linq;
using Libronix.Globalization;
using Libronix.Utility;

namespace Libronix.DataTypes
{
	public abstract class StandardRangedDataType<TReference, TPoint, TRange> : DataType
		where TReference : DataTypeReference, IStandardRangedReferenceDefinition<TPoint>
		where TPoint : TReference
		where TRange : TReference
	{
		protected StandardRangedDataType(string name)
			: base(name)
		{
		}

		internal StandardRangedDataType(string name, string title, string uriAlias)
			: base(name, title, uriAlias)
		{
		}

		public TReference LoadReference(string savedReference) => LoadReferenceFromString(savedReference);

		public TReference LoadReferenceFromString(string savedReference)
		{
			var data = GetSavedData(savedReference);
			int offset = Name.Length + 1;
			int dash = data.IndexOf('-');
			if (dash == -1)
				return PointFromStringData(new StringSegment(savedReference, offset, data.Length));

			var start = PointFromStringData(new StringSegment(savedReference, offset, dash));
			var end = PointFromStringData(new StringSegment(savedReference, offset + dash + 1, data.Length - dash - 1));
			return CreateReferenceRangeCore(ThrowOnError.True, start, end);
		}

		public bool TryCreateReferenceRange(TPoint startReference, TPoint endReference, out TRange range)
		{
			range = CreateReferenceRangeCore(ThrowOnError.False, startReference, endReference);
			return range != null;
		}

		protected string PointToString(TPoint point) => Name + "." + PointToStringData(point);

		protected string RangeToString(TRange range) => Name + "." + PointToStringData(range.StartPoint) + "-" + PointToStringData(range.EndPoint);

		// a range is made of two points, the start before the end; with ThrowOnError.False a bad pair gives null
		protected abstract TRange CreateReferenceRangeCore(ThrowOnError throws, TPoint startReference, TPoint endReference);

		// throws FormatException for bad data
		protected abstract TPoint PointFromStringData(StringSegment segData);

		protected abstract string PointToStringData(TPoint point);

		protected virtual object[] GetPointRenderValues(TPoint point) => throw new NotSupportedException();

		protected virtual IFormatProvider GetFormatProvider(StandardDataTypeCultureInfo infoCulture, DataTypeRenderStyle style) => infoCulture.Culture.FormatCultureInfo;

		protected virtual TReference LoadReferenceFromBytes(byte[] aby, int nOffset, out int nBytesRead) => throw new NotSupportedException();

		protected virtual bool AreConsecutive(TPoint pointOne, TPoint pointTwo) => throw new NotSupportedException();

		protected virtual TRange CreateMergedReferenceRange(TPoint pointOne, TPoint pointTwo) => throw new NotSupportedException();

		protected virtual TPoint BuildParsedReference(SortedList<string, object> listFields, Culture culture, string strContextType, object context, StandardDataTypeParseSettings settings, ref int nScore) =>
			throw new NotSupportedException();

		internal string SaveReference(TReference reference) => reference.IsRange ? RangeToString((TRange) reference) : PointToString((TPoint) reference);

		internal override DataTypeReference LoadReferenceCore(string savedReference) => LoadReferenceFromString(savedReference);

		internal override string Render(DataTypeReference reference, Culture culture, DataTypeRenderStyle style)
		{
			var definition = (TReference) reference;
			return reference.IsRange ? RenderRange(definition.StartPoint, definition.EndPoint, culture, style) : RenderPoint(definition.StartPoint, culture, style);
		}

		internal virtual string RenderPoint(TPoint point, Culture culture, DataTypeRenderStyle style)
		{
			var provider = GetFormatProvider(new StandardDataTypeCultureInfo(culture), style);
			return string.Join(".", GetPointRenderValues(point).Select(x => string.Format(provider, "{0}", x)));
		}

		internal virtual string RenderRange(TPoint start, TPoint end, Culture culture, DataTypeRenderStyle style) =>
			RenderPoint(start, culture, style) + "–" + RenderPoint(end, culture, style);
	}

	public sealed class StandardDataTypeCultureInfo
	{
		internal StandardDataTypeCultureInfo(Culture culture) => Culture = culture;

		public Culture Culture { get; }
	}

	public sealed class StandardDataTypeParseSettings
	{
	}
}
