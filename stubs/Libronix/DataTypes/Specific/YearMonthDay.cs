// Working replacement for Libronix.DataTypes.Specific and .CommonGenericDataTypes (outside code that can't be had): the year-month-day data type ("yearmonthday.2024.2.29").
using System;
using System.Globalization;
using Libronix.Globalization;

namespace Libronix.DataTypes.Specific
{
	public sealed class YearMonthDayDataType : DataType
	{
		internal YearMonthDayDataType()
			: base("yearmonthday", "Date", "YearMonthDay")
		{
		}

		// throws ArgumentOutOfRangeException for a date that does not exist
		public YearMonthDayReference CreateReference(int year, int month, int day) => new YearMonthDayReference(this, new DateTime(year, month, day));

		internal override DataTypeReference LoadReferenceCore(string savedReference)
		{
			var parts = GetSavedData(savedReference).Split('.');
			if (parts.Length == 3 && DateTime.TryParseExact(string.Join("-", parts), "yyyy-M-d", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
				return new YearMonthDayReference(this, date);
			throw new FormatException("Not a " + Name + " reference: " + savedReference);
		}

		internal override string Render(DataTypeReference reference, Culture culture, DataTypeRenderStyle style) =>
			((YearMonthDayReference) reference).Date.ToString(style <= DataTypeRenderStyle.Normal ? "D" : style == DataTypeRenderStyle.Medium ? "m" : "d", culture.FormatCultureInfo);
	}

	public sealed class YearMonthDayReference : DataTypeReference
	{
		internal YearMonthDayReference(YearMonthDayDataType dataType, DateTime date)
		{
			m_dataType = dataType;
			Date = date;
		}

		public int Year => Date.Year;
		public int Month => Date.Month;
		public int Day => Date.Day;

		public override bool IsRange => false;

		public override string SaveToString() => string.Join(".", m_dataType.Name, Year, Month, Day);

		protected override DataType DataTypeCore => m_dataType;

		internal DateTime Date { get; }

		internal override byte[] StartKey => ToKey(new[] { Year, Month, Day }, false);
		internal override byte[] PastEndKey => ToKey(new[] { Year, Month, Day }, true);

		readonly YearMonthDayDataType m_dataType;
	}

	public static class CommonGenericDataTypes
	{
		public static YearMonthDayDataType YearMonthDay => (YearMonthDayDataType) DataTypeManager.Instance.DataTypes["yearmonthday"];
	}
}

namespace Libronix.DataTypes.CommonGenericDataTypes
{
	public static class YearMonthDay
	{
		public static Specific.YearMonthDayReference CreateReference(int year, int month, int day) => Specific.CommonGenericDataTypes.YearMonthDay.CreateReference(year, month, day);
	}
}
