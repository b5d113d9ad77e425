// Working replacement for Libronix.Utility.StringUtility (outside code that can't be had): string helpers.
using System.Collections.Generic;
using System.Globalization;

namespace Libronix.Utility
{
	public static class StringUtility
	{
		public static bool IsNullOrEmpty(string value) => string.IsNullOrEmpty(value);

		public static string FormatInvariant(this string format, params object[] args) => string.Format(CultureInfo.InvariantCulture, format, args);

		public static string Join(IEnumerable<string> values, char separator) => string.Join(separator, values);
	}
}
