// Working replacement for Libronix.DataTypes.Bible (outside code that can't be had): the Bible format info and the named Bible reference ranges.
using System.Collections.Generic;
using Libronix.Globalization;

namespace Libronix.DataTypes.Bible
{
	public sealed class BibleDataTypeFormatInfo : DataTypeFormatInfo
	{
		internal BibleDataTypeFormatInfo(BibleDataType dataType, Culture culture)
			: base(dataType, culture)
		{
		}

		public new BibleDataType DataType => (BibleDataType) base.DataType;
	}

	public enum NamedBibleReferenceRange
	{
		OldTestament,
		NewTestament,
		Pentateuch,
		HistoricalBooks,
		WisdomBooks,
		Prophets,
		MajorProphets,
		MinorProphets,
		Gospels,
		PaulineEpistles,
		GeneralEpistles,
	}

	public sealed class NamedBibleReferenceRangeData
	{
		internal NamedBibleReferenceRangeData(NamedBibleReferenceRange name, IReadOnlyList<BibleReference> references, bool isHidden)
		{
			Name = name;
			References = references;
			IsHidden = isHidden;
		}

		public NamedBibleReferenceRange Name { get; }
		public IReadOnlyList<BibleReference> References { get; }
		public bool IsHidden { get; }
	}
}
