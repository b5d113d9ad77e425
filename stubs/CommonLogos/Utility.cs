// Stand-in for the Java host's bound API (Com.Logos.Utility: WorkState, DateUtility): plain in-memory stand-in.
using System;
using System.Globalization;

namespace Com.Logos.Utility
{
	public class WorkState : Java.Lang.Object
	{
		public static readonly WorkState None = new WorkState();

		public virtual bool IsCancelled => false;
	}

	public static class DateUtility
	{
		public static string ToIso8601(Java.Util.Date date, bool gmt)
		{
			var value = DateTimeOffset.FromUnixTimeMilliseconds(date.Time);
			return gmt ? value.UtcDateTime.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture)
				: value.ToLocalTime().ToString("yyyy-MM-dd'T'HH:mm:sszzz", CultureInfo.InvariantCulture);
		}

		public static Java.Util.Date ParseIso8601(string value) =>
			new Java.Util.Date(DateTimeOffset.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal).ToUnixTimeMilliseconds());
	}
}
