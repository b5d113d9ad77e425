/*
 * Wraps a library LemmaReference for the lemma reference interface. It passes the text through and
 * takes the language from the nested Language value of the reference's language object.
 */
using Libronix.DataTypes.Specific;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public sealed class DotNetLemmaReference : DotNetDataTypeReference, Com.Logos.Datatypes.ILemmaReference
	{
		internal DotNetLemmaReference(LemmaReference lbxReference) : base(lbxReference)
		{
			m_lbxLemmaReference = lbxReference;
		}

		public LemmaReference LibronixReference => m_lbxLemmaReference;

		public string Text => m_lbxLemmaReference.Text;
		public string Language => m_lbxLemmaReference.Language.Language;

		readonly LemmaReference m_lbxLemmaReference;
	}
}
