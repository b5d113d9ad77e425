/*
 * Holds a short and a long title fixed at construction and exposes them through the Java-side
 * IBibleBookFormatInfo interface, so Java code can read them.
 */
using Com.Logos.Datatypes;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public class DotNetBibleBookFormatInfo : Object, IBibleBookFormatInfo
	{
		internal DotNetBibleBookFormatInfo(string shortTitle, string longTitle)
		{
			m_shortTitle = shortTitle;
			m_longTitle = longTitle;
		}

		public string ShortTitle => m_shortTitle;

		public string LongTitle => m_longTitle;

		private readonly string m_longTitle;
		private readonly string m_shortTitle;
	}
}
