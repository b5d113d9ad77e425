// Working replacement for Libronix.DataTypes.Morph (outside code that can't be had): a Greek morphology data type, "morph.<code>" (e.g. "morph.NNSM");
// the first letter of the code gives the part of speech.
using System;
using Libronix.Globalization;

namespace Libronix.DataTypes.Morph
{
	public sealed class MorphDataType : DataType
	{
		internal MorphDataType()
			: base("morph", "Morphology", "Morph")
		{
		}

		internal override DataTypeReference LoadReferenceCore(string savedReference)
		{
			var code = GetSavedData(savedReference);
			int index = c_partOfSpeechCodes.IndexOf(code[0]);
			if (index == -1)
				throw new FormatException("Not a morph reference: " + savedReference);
			return new MorphReference(this, code, new MorphPartOfSpeech(code.Substring(0, 1), s_partOfSpeechNames[index]));
		}

		internal override string Render(DataTypeReference reference, Culture culture, DataTypeRenderStyle style)
		{
			var morph = (MorphReference) reference;
			return style <= DataTypeRenderStyle.Normal ? morph.PartOfSpeech.Name + " (" + morph.Code + ")" : morph.Code;
		}

		const string c_partOfSpeechCodes = "NVADCPRTIX";
		static readonly string[] s_partOfSpeechNames = { "Noun", "Verb", "Adjective", "Adverb", "Conjunction", "Preposition", "Pronoun", "Article", "Interjection", "Particle" };
	}

	public sealed class MorphReference : DataTypeReference
	{
		internal MorphReference(MorphDataType dataType, string code, MorphPartOfSpeech partOfSpeech)
		{
			m_dataType = dataType;
			Code = code;
			PartOfSpeech = partOfSpeech;
		}

		public string Code { get; }
		public MorphPartOfSpeech PartOfSpeech { get; }

		public override bool IsRange => false;

		public override string SaveToString() => m_dataType.Name + "." + Code;

		protected override DataType DataTypeCore => m_dataType;

		readonly MorphDataType m_dataType;
	}

	public sealed class MorphPartOfSpeech
	{
		internal MorphPartOfSpeech(string code, string name)
		{
			Code = code;
			Name = name;
		}

		public string Code { get; }
		public string Name { get; }
	}
}
