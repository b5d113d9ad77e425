/*
 * Read-only wrapper that exposes the code and name of a library part of speech to the Java-facing
 * interface and holds no other state.
 */
using Libronix.DataTypes.Morph;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public sealed class DotNetMorphPartOfSpeech : Java.Lang.Object, Com.Logos.Datatypes.IMorphPartOfSpeech
	{
		internal DotNetMorphPartOfSpeech(MorphPartOfSpeech lbxPartOfSpeech)
		{
			m_lbxMorphPartOfSpeech = lbxPartOfSpeech;
		}

		public string Code => m_lbxMorphPartOfSpeech.Code;
		public string Name => m_lbxMorphPartOfSpeech.Name;

		readonly MorphPartOfSpeech m_lbxMorphPartOfSpeech;
	}
}
