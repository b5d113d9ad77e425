// Stand-in for Xamarin.Android's Java.Util value types (Locale, Date, UUID) and Java.Util.Concurrent.ICallable: plain holders of their values.
using System;
using System.Globalization;
using Android.Runtime;

namespace Java.Util
{
	public sealed class Locale : Lang.Object
	{
		public Locale(string language, string country)
		{
			// Kept as given, where Java lowercases language and uppercases country.
			Language = language ?? "";
			Country = country ?? "";
		}

		public static Locale Default { get; set; } = FromCulture(CultureInfo.CurrentCulture);

		public string Language { get; }
		public string Country { get; }

		public string ToLanguageTag() => (Language.Length == 0 ? "und" : Language) + (Country.Length == 0 ? "" : "-" + Country);

		public override string ToString() => Country.Length == 0 ? Language : Language + "_" + Country;

		static Locale FromCulture(CultureInfo culture)
		{
			var parts = culture.Name.Split('-');
			return new Locale(parts[0], parts.Length > 1 ? parts[parts.Length - 1] : "");
		}
	}

	public sealed class Date : Lang.Object
	{
		public Date(long time) => Time = time;

		public long Time { get; set; }

		public override bool Equals(Lang.Object obj) => obj is Date other && other.Time == Time;
		public override int GetHashCode() => Time.GetHashCode();
	}

	public sealed class UUID : Lang.Object
	{
		UUID(Guid value) => m_value = value;

		/// <summary>
		/// Bad input throws FormatException, where Java throws IllegalArgumentException.
		/// </summary>
		public static UUID FromString(string value) => new UUID(Guid.Parse(value));

		public override string ToString() => m_value.ToString("D");

		readonly Guid m_value;
	}
}

namespace Java.Util.Concurrent
{
	public interface ICallable : IJavaObject
	{
		Lang.Object Call();
	}
}
