/*
 * Wraps a library MorphReference for the morph reference interface.
 */
using Libronix.DataTypes.Morph;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public sealed class DotNetMorphReference : DotNetDataTypeReference, Com.Logos.Datatypes.IMorphReference
	{
		internal DotNetMorphReference(MorphReference lbxReference) : base(lbxReference)
		{
			m_lbxMorphReference = lbxReference;
		}

		public MorphReference LibronixReference => m_lbxMorphReference;
		/// <summary>
		/// Each read builds a new part-of-speech wrapper, so two reads return different objects.
		/// </summary>
		public Com.Logos.Datatypes.IMorphPartOfSpeech PartOfSpeech => new DotNetMorphPartOfSpeech(m_lbxMorphReference.PartOfSpeech);

		readonly MorphReference m_lbxMorphReference;
	}
}
