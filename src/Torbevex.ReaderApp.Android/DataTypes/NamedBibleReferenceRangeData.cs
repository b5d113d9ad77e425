/*
 * Adapts a named set of Bible reference ranges for the Java side. The constructor converts the
 * ranges into wrapper objects once, while the name, hidden flag and localized title are read from
 * the wrapped data on each call.
 */
using System.Linq;
using Libronix.DataTypes.Bible;
using Com.Logos.Datatypes;
using Libronix.Globalization;
using Torbevex.ReaderApp.Core.DataTypes;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public class NamedBibleReferenceRangeData : Java.Lang.Object, INamedBibleReferenceRangeData
	{
		private readonly Libronix.DataTypes.Bible.NamedBibleReferenceRangeData m_lbxNamedBibleReferenceRangeData;
		private readonly DotNetBibleReference[] m_bibleReferences;

		public NamedBibleReferenceRangeData(Libronix.DataTypes.Bible.NamedBibleReferenceRangeData namedReferenceRangeData)
		{
			m_lbxNamedBibleReferenceRangeData = namedReferenceRangeData;

			// OfType drops any reference that is not a BibleReferenceRange, so GetReferences can
			// return fewer items than References holds.
			m_bibleReferences = m_lbxNamedBibleReferenceRangeData.References.OfType<BibleReferenceRange>()
				.Select(x => new DotNetBibleReferenceRange(x))
				.ToArray();
		}

		public string Name { get { return m_lbxNamedBibleReferenceRangeData.Name.ToString(); } }
		public string Title { get { return TitleWithCulture(Culture.Current); } }

		public string TitleWithCulture(Culture culture)
		{
			// The resource key is "ReferenceRange" followed by the name, and a null culture falls
			// back to Culture.Current. ResourceManager.GetString returns null when the key is
			// missing.
			return OurResources.ResourceManager.GetString("ReferenceRange" + m_lbxNamedBibleReferenceRangeData.Name.ToString(), (culture ?? Culture.Current).ResourceCultureInfo);
		}

		public IBibleReference[] GetReferences()
		{
			return m_bibleReferences;
		}

		public bool IsHidden { get { return m_lbxNamedBibleReferenceRangeData.IsHidden; } }
	}
}
