// Working replacement for Libronix.Utility ISO 8601 date helpers (outside code that can't be had).
using System;
using System.Globalization;

namespace Libronix.Utility
{
	public static class DateTimeUtility
	{
		public static DateTime ParseIso8601(string value) =>
			DateTime.ParseExact(value, s_formats, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);

		public static string ToIso8601(this DateTime value) =>
			(value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : value).ToString("yyyy-MM-dd'T'HH:mm:ss.FFFFFFF'Z'", CultureInfo.InvariantCulture);

		internal static readonly string[] s_formats = { "yyyy-MM-dd'T'HH:mm:ss.FFFFFFFK", "yyyy-MM-dd'T'HH:mmK", "yyyy-MM-dd" };
	}

	public static class DateTimeOffsetUtility
	{
		public static DateTimeOffset ParseIso8601(string value) =>
			DateTimeOffset.ParseExact(value, DateTimeUtility.s_formats, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);

		public static string ToIso8601(DateTimeOffset value) =>
			value.ToString(value.Offset == TimeSpan.Zero ? "yyyy-MM-dd'T'HH:mm:ss.FFFFFFF'Z'" : "yyyy-MM-dd'T'HH:mm:ss.FFFFFFFzzz", CultureInfo.InvariantCulture);
	}
}
