/*
 * Converts between Java dates and .NET DateTime values by formatting the value as an ISO 8601
 * string on one side and parsing that string on the other.
 */
using System;
using Com.Logos.Utility;
using Libronix.Utility;

namespace Torbevex.ReaderApp.Android.Date
{
	public static class DateConversionUtility
	{
		public static DateTime ConvertToDateTime(Java.Util.Date javaDate) =>
			DateTimeUtility.ParseIso8601(DateUtility.ToIso8601(javaDate, false));

		public static Java.Util.Date ConvertToJavaDate(DateTime dateTime) =>
			DateUtility.ParseIso8601(dateTime.ToIso8601());
	}
}
