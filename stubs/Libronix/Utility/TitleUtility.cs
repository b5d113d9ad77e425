// Working replacement for Libronix.Utility title helpers (outside code that can't be had): normalizing user titles and making a title unique.
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Libronix.Utility
{
	public static class UserTitleUtility
	{
		// trims, collapses runs of white space into one space, Unicode form C; null gives ""
		public static string NormalizeTitle(string title) => title == null ? "" : s_whitespace.Replace(title.Trim(), " ").Normalize(NormalizationForm.FormC);

		private static readonly Regex s_whitespace = new Regex(@"\s+", RegexOptions.CultureInvariant);
	}

	public static class TitleUtility
	{
		// the title itself if it is not a duplicate, else "title (2)", "title (3)", ... (an existing " (n)" suffix is kept)
		public static string ResolveDuplicateTitleWithoutStrippingSuffix(string title, Func<string, bool> isDuplicate, CultureInfo culture)
		{
			string candidate = title;
			for (int number = 2; isDuplicate(candidate); number++)
				candidate = string.Format(culture, "{0} ({1})", title, number);
			return candidate;
		}
	}
}
