// Working replacement for Libronix.Globalization (outside code that can't be had): a culture pairing resource and format CultureInfo, and BCP 47 language names.
using System;
using System.Globalization;
using System.Linq;

namespace Libronix.Globalization
{
	public sealed class Culture
	{
		public static Culture Create(CultureInfo cultureInfo) => new Culture(cultureInfo);

		public static Culture Create(LanguageName languageName)
		{
			CultureInfo cultureInfo;
			try
			{
				cultureInfo = CultureInfo.GetCultureInfo(languageName.ToString());
			}
			catch (CultureNotFoundException)
			{
				cultureInfo = CultureInfo.InvariantCulture;
			}
			return new Culture(cultureInfo);
		}

		public static void SetCurrent(Func<Culture> getCurrent) => s_getCurrent = getCurrent;

		public static Culture Current => s_getCurrent?.Invoke() ?? Create(CultureInfo.CurrentCulture);

		public CultureInfo ResourceCultureInfo { get; }
		public CultureInfo FormatCultureInfo { get; }
		public LanguageName LanguageName => new LanguageName(FormatCultureInfo.Name);

		private Culture(CultureInfo cultureInfo)
		{
			ResourceCultureInfo = cultureInfo;
			FormatCultureInfo = cultureInfo;
		}

		static Func<Culture> s_getCurrent;
	}

	public sealed class LanguageName
	{
		public LanguageName(string tag)
		{
			var parts = (tag ?? "").Split('-', '_');
			Language = parts[0].ToLowerInvariant();
			Region = parts.Skip(1).FirstOrDefault(x => x.Length == 2 || (x.Length == 3 && x.All(char.IsDigit)))?.ToUpperInvariant() ?? "";
			m_tag = string.Join("-", parts.Where(x => x.Length != 0));
		}

		public string Language { get; }
		public string Region { get; }

		public override string ToString() => m_tag;

		readonly string m_tag;
	}
}
