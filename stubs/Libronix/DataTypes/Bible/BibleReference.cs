// Working replacement for Libronix.DataTypes.Bible (outside code that can't be had): Bible references (book, book.chapter, book.chapter.verse, and ranges of them).
using System.Collections.Generic;

namespace Libronix.DataTypes.Bible
{
	public abstract class BibleReference : DataTypeReference, IStandardRangedReferenceDefinition<BibleReferencePoint>
	{
		internal BibleReference(BibleDataType dataType) => m_dataType = dataType;

		public new BibleDataType DataType => m_dataType;

		public abstract BibleReferencePoint StartPoint { get; }
		public abstract BibleReferencePoint EndPoint { get; }

		public BibleReferencePoint FirstBook => new BibleReferencePoint(m_dataType, StartPoint.Book.CanonicalNumber, null, null);

		// the verse after the last verse this reference covers; null after the last verse of the Bible
		public BibleReferencePoint NextVerse => m_dataType.StepVerse(EndPoint.LastVerse, 1);

		// the verse before the first verse this reference covers; null before the first verse of the Bible
		public BibleReferencePoint PreviousVerse => m_dataType.StepVerse(StartPoint.FirstVerse, -1);

		public bool TryCreateReferenceRange(BibleReference endReference, out DataTypeReference range)
		{
			bool created = m_dataType.TryCreateReferenceRange(StartPoint, endReference.EndPoint, out var bibleRange);
			range = bibleRange;
			return created;
		}

		public override string SaveToString() => m_dataType.SaveReference(this);

		public override void SplitRange(out DataTypeReference refStart, out DataTypeReference refEnd)
		{
			refStart = StartPoint;
			refEnd = EndPoint;
		}

		protected override DataType DataTypeCore => m_dataType;

		internal override byte[] StartKey => ToKey(StartPoint.Values, false);
		internal override byte[] PastEndKey => ToKey(EndPoint.Values, true);

		readonly BibleDataType m_dataType;
	}

	public sealed class BibleReferencePoint : BibleReference
	{
		internal BibleReferencePoint(BibleDataType dataType, int book, int? chapter, int? verse)
			: base(dataType)
		{
			Book = new BibleBook(book);
			Chapter = chapter;
			Verse = verse;
		}

		public BibleBook Book { get; }
		public int? Chapter { get; }
		public int? Verse { get; }

		public override BibleReferencePoint StartPoint => this;
		public override BibleReferencePoint EndPoint => this;
		public override bool IsRange => false;

		public BibleReferencePoint FirstVerse => Verse != null ? this : new BibleReferencePoint(DataType, Book.CanonicalNumber, Chapter ?? 1, 1);

		public BibleReferencePoint LastVerse
		{
			get
			{
				if (Verse != null)
					return this;
				int chapter = Chapter ?? DataType.GetLastChapter(Book.CanonicalNumber);
				return new BibleReferencePoint(DataType, Book.CanonicalNumber, chapter, DataType.GetLastVerse(Book.CanonicalNumber, chapter));
			}
		}

		internal IReadOnlyList<int> Values => Chapter == null ? new[] { Book.CanonicalNumber } :
			Verse == null ? new[] { Book.CanonicalNumber, Chapter.Value } : new[] { Book.CanonicalNumber, Chapter.Value, Verse.Value };
	}

	public sealed class BibleReferenceRange : BibleReference
	{
		internal BibleReferenceRange(BibleReferencePoint start, BibleReferencePoint end)
			: base(start.DataType)
		{
			StartPoint = start;
			EndPoint = end;
		}

		public override BibleReferencePoint StartPoint { get; }
		public override BibleReferencePoint EndPoint { get; }
		public override bool IsRange => true;
	}

	public sealed class BibleBook
	{
		internal BibleBook(int canonicalNumber) => CanonicalNumber = canonicalNumber;

		// the book number of SIL.Scripture's canon: Genesis 1 ... Malachi 39, Matthew 40 ... Revelation 66
		public int CanonicalNumber { get; }
	}
}
