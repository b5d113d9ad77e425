// Working replacement for Libronix.DataTypes (outside code that can't be had): numeric hierarchy data types (references are dotted numbers, e.g. month.day.reading)
// with the day-of-year and page data types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Libronix.Globalization;
using Libronix.Utility;

namespace Libronix.DataTypes
{
	public abstract class NumericHierarchyDataTypeBase : StandardRangedDataType<NumericHierarchyReference, NumericHierarchyReferencePoint, NumericHierarchyReferenceRange>
	{
		internal NumericHierarchyDataTypeBase(string name, string title, string uriAlias)
			: base(name, title, uriAlias)
		{
		}

		public NumericHierarchyReference CreateReference(int[] values) =>
			IsValid(values) ? new NumericHierarchyReferencePoint(this, values) : throw new ArgumentOutOfRangeException(nameof(values));

		internal abstract bool IsValid(IReadOnlyList<int> values);

		protected override NumericHierarchyReferencePoint PointFromStringData(StringSegment segData)
		{
			var parts = segData.ToString().Split('.');
			var values = new int[parts.Length];
			bool parsed = parts.Select((x, i) => int.TryParse(x, NumberStyles.None, CultureInfo.InvariantCulture, out values[i])).All(x => x);
			return parsed && IsValid(values) ? new NumericHierarchyReferencePoint(this, values) : throw new FormatException("Not a " + Name + " reference: " + segData);
		}

		protected override string PointToStringData(NumericHierarchyReferencePoint point) => string.Join(".", point.Values);

		protected override NumericHierarchyReferenceRange CreateReferenceRangeCore(ThrowOnError throws, NumericHierarchyReferencePoint startReference, NumericHierarchyReferencePoint endReference)
		{
			if (startReference.DataType == this && endReference.DataType == this && startReference.CompareTo(endReference) < 0 && startReference.ComparePastEndToPastEnd(endReference) < 0)
				return new NumericHierarchyReferenceRange(startReference, endReference);
			return throws == ThrowOnError.True ? throw new FormatException("Not a " + Name + " range.") : null;
		}

		protected override object[] GetPointRenderValues(NumericHierarchyReferencePoint point) => point.Values.Cast<object>().ToArray();
	}

	public class NumericHierarchyDataType : NumericHierarchyDataTypeBase
	{
		internal NumericHierarchyDataType(string name, string title, string uriAlias, int maxLevels)
			: base(name, title, uriAlias) => m_maxLevels = maxLevels;

		internal override bool IsValid(IReadOnlyList<int> values) => values.Count >= 1 && values.Count <= m_maxLevels && values.All(x => x >= 1 && x < 0xFFFF);

		readonly int m_maxLevels;
	}

	// month.day.reading; the day may be February 29
	sealed class DayOfYearDataType : NumericHierarchyDataType
	{
		internal DayOfYearDataType()
			: base("dayofyear", "Day of Year", "DayOfYear", 3)
		{
		}

		internal override bool IsValid(IReadOnlyList<int> values) => base.IsValid(values) && values[0] <= 12 && (values.Count < 2 || values[1] <= DateTime.DaysInMonth(2000, values[0]));

		internal override string RenderPoint(NumericHierarchyReferencePoint point, Culture culture, DataTypeRenderStyle style)
		{
			var format = culture.FormatCultureInfo.DateTimeFormat;
			var values = point.Values;
			var text = style <= DataTypeRenderStyle.Normal ? format.GetMonthName(values[0]) : format.GetAbbreviatedMonthName(values[0]);
			if (values.Count > 1)
				text += " " + values[1].ToString(culture.FormatCultureInfo);
			return values.Count > 2 ? text + " (" + values[2].ToString(culture.FormatCultureInfo) + ")" : text;
		}
	}

	public abstract class NumericHierarchyReference : DataTypeReference, IStandardRangedReferenceDefinition<NumericHierarchyReferencePoint>
	{
		internal NumericHierarchyReference(NumericHierarchyDataTypeBase dataType) => m_dataType = dataType;

		public new NumericHierarchyDataTypeBase DataType => m_dataType;

		public abstract NumericHierarchyReferencePoint StartPoint { get; }
		public abstract NumericHierarchyReferencePoint EndPoint { get; }

		public override string SaveToString() => m_dataType.SaveReference(this);

		public override void SplitRange(out DataTypeReference refStart, out DataTypeReference refEnd)
		{
			refStart = StartPoint;
			refEnd = EndPoint;
		}

		protected override DataType DataTypeCore => m_dataType;

		internal override byte[] StartKey => ToKey(StartPoint.Values, false);
		internal override byte[] PastEndKey => ToKey(EndPoint.Values, true);

		readonly NumericHierarchyDataTypeBase m_dataType;
	}

	public sealed class NumericHierarchyReferencePoint : NumericHierarchyReference
	{
		internal NumericHierarchyReferencePoint(NumericHierarchyDataTypeBase dataType, int[] values)
			: base(dataType) => Values = values;

		public IReadOnlyList<int> Values { get; }

		public override NumericHierarchyReferencePoint StartPoint => this;
		public override NumericHierarchyReferencePoint EndPoint => this;
		public override bool IsRange => false;
	}

	public sealed class NumericHierarchyReferenceRange : NumericHierarchyReference
	{
		internal NumericHierarchyReferenceRange(NumericHierarchyReferencePoint start, NumericHierarchyReferencePoint end)
			: base(start.DataType)
		{
			StartPoint = start;
			EndPoint = end;
		}

		public override NumericHierarchyReferencePoint StartPoint { get; }
		public override NumericHierarchyReferencePoint EndPoint { get; }
		public override bool IsRange => true;
	}
}

namespace Libronix.DataTypes.Specific
{
	public sealed class PageDataType : NumericHierarchyDataType
	{
		internal PageDataType()
			: base("pagenum", "Page", "Page", 1) => SetIsGeneric(true);

		internal override string RenderPoint(NumericHierarchyReferencePoint point, Culture culture, DataTypeRenderStyle style) =>
			GetPrefix(style, false) + base.RenderPoint(point, culture, style);

		internal override string RenderRange(NumericHierarchyReferencePoint start, NumericHierarchyReferencePoint end, Culture culture, DataTypeRenderStyle style) =>
			GetPrefix(style, true) + base.RenderPoint(start, culture, style) + "–" + base.RenderPoint(end, culture, style);

		static string GetPrefix(DataTypeRenderStyle style, bool plural) =>
			style == DataTypeRenderStyle.Short ? "" : style == DataTypeRenderStyle.Medium ? (plural ? "pp. " : "p. ") : (plural ? "Pages " : "Page ");
	}
}
