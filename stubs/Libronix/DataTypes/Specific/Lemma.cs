// Working replacement for Libronix.DataTypes.Specific (outside code that can't be had): the lemma data type, "lemma.<language tag>/<lemma text>" (e.g. "lemma.grc/λόγος").
using System;
using Libronix.Globalization;

namespace Libronix.DataTypes.Specific
{
	public sealed class LemmaDataType : DataType
	{
		internal LemmaDataType()
			: base("lemma", "Lemma", "Lemma")
		{
		}

		internal override DataTypeReference LoadReferenceCore(string savedReference)
		{
			var data = GetSavedData(savedReference);
			int slash = data.IndexOf('/');
			if (slash < 1 || slash == data.Length - 1)
				throw new FormatException("Not a lemma reference: " + savedReference);
			return new LemmaReference(this, new LanguageName(data.Substring(0, slash)), data.Substring(slash + 1));
		}

		internal override string Render(DataTypeReference reference, Culture culture, DataTypeRenderStyle style) => ((LemmaReference) reference).Text;
	}

	public sealed class LemmaReference : DataTypeReference
	{
		internal LemmaReference(LemmaDataType dataType, LanguageName language, string text)
		{
			m_dataType = dataType;
			Language = language;
			Text = text;
		}

		public string Text { get; }
		public LanguageName Language { get; }

		public override bool IsRange => false;

		public override string SaveToString() => m_dataType.Name + "." + Language + "/" + Text;

		protected override DataType DataTypeCore => m_dataType;

		readonly LemmaDataType m_dataType;
	}
}
