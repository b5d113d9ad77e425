// Working replacement for Libronix.DataTypes.Bible (outside code that can't be had): a Bible data type for one versification, handing on to SIL.Scripture
// for the books, their chapter and verse counts and the mapping between versifications; English book names for parsing and rendering.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Libronix.Globalization;
using Libronix.Utility;
using SIL.Scripture;

namespace Libronix.DataTypes.Bible
{
	public sealed class BibleDataType : StandardRangedDataType<BibleReference, BibleReferencePoint, BibleReferenceRange>
	{
		internal BibleDataType(string name, string title, string uriAlias, ScrVers versification)
			: base(name, title, uriAlias)
		{
			m_versification = versification;
			SetIsVersified(true);
		}

		public IReadOnlyList<NamedBibleReferenceRangeData> ReferenceRanges => m_referenceRanges ??= s_namedRanges
			.Select(x => new NamedBibleReferenceRangeData(x.Name, new BibleReference[] { new BibleReferenceRange(new BibleReferencePoint(this, x.First, null, null), new BibleReferencePoint(this, x.Last, null, null)) }, x.IsHidden))
			.ToList();

		internal int GetLastChapter(int book) => book >= 1 && book <= c_lastBook ? m_versification.GetLastChapter(book) : 0;

		internal int GetLastVerse(int book, int chapter) => m_versification.GetLastVerse(book, chapter);

		internal BibleReferencePoint TryCreatePoint(int book, int? chapter, int? verse)
		{
			int lastChapter = GetLastChapter(book);
			if (lastChapter < 1 || chapter < 1 || chapter > lastChapter || (verse != null && (chapter == null || verse < 1 || verse > GetLastVerse(book, chapter.Value))))
				return null;
			return new BibleReferencePoint(this, book, chapter, verse);
		}

		internal BibleReferencePoint StepVerse(BibleReferencePoint verse, int delta)
		{
			int book = verse.Book.CanonicalNumber;
			int chapter = verse.Chapter.Value;
			int number = verse.Verse.Value + delta;
			if (number < 1)
			{
				if (--chapter < 1)
				{
					if (--book < 1)
						return null;
					chapter = GetLastChapter(book);
				}
				number = GetLastVerse(book, chapter);
			}
			else if (number > GetLastVerse(book, chapter))
			{
				number = 1;
				if (++chapter > GetLastChapter(book))
				{
					if (++book > c_lastBook)
						return null;
					chapter = 1;
				}
			}
			return new BibleReferencePoint(this, book, chapter, number);
		}

		// the same passage in the versification of another Bible data type; null if it has no counterpart there
		internal BibleReference ConvertTo(BibleReference reference, BibleDataType target)
		{
			if (target == this)
				return reference;

			var start = reference.StartPoint;
			var end = reference.EndPoint;
			BibleReferencePoint first, last;
			if (start.Chapter == null && end.Chapter == null)
			{
				first = target.TryCreatePoint(start.Book.CanonicalNumber, null, null);
				last = target.TryCreatePoint(end.Book.CanonicalNumber, null, null);
			}
			else
			{
				first = MapVerse(start.FirstVerse, target);
				last = MapVerse(end.LastVerse, target);
				if (first != null && last != null && !reference.IsRange && start.Verse == null && first.Book.CanonicalNumber == last.Book.CanonicalNumber &&
					first.Chapter == last.Chapter && first.Verse == 1 && last.Verse == target.GetLastVerse(last.Book.CanonicalNumber, last.Chapter.Value))
					return new BibleReferencePoint(target, first.Book.CanonicalNumber, first.Chapter, null);
			}

			if (first == null || last == null)
				return null;
			if (first.CompareTo(last) == 0)
				return first;
			return target.TryCreateReferenceRange(first, last, out var range) ? range : null;
		}

		protected override BibleReferencePoint PointFromStringData(StringSegment segData)
		{
			var parts = segData.ToString().Split('.');
			var numbers = new int?[3];
			for (int index = 0; index < parts.Length && index < 3; index++)
				numbers[index] = int.TryParse(parts[index], NumberStyles.None, CultureInfo.InvariantCulture, out int number) ? number : null;

			var point = parts.Length <= 3 && numbers.Take(parts.Length).All(x => x != null) ? TryCreatePoint(numbers[0].Value, numbers[1], numbers[2]) : null;
			return point ?? throw new System.FormatException("Not a " + Name + " reference: " + segData);
		}

		protected override string PointToStringData(BibleReferencePoint point) => string.Join(".", point.Values);

		protected override BibleReferenceRange CreateReferenceRangeCore(ThrowOnError throws, BibleReferencePoint startReference, BibleReferencePoint endReference)
		{
			if (startReference.DataType == this && endReference.DataType == this && startReference.CompareTo(endReference) < 0 && startReference.ComparePastEndToPastEnd(endReference) < 0)
				return new BibleReferenceRange(startReference, endReference);
			return throws == ThrowOnError.True ? throw new System.FormatException("Not a " + Name + " range.") : null;
		}

		internal override DataTypeFormatInfo CreateFormatInfo(Culture culture) => new BibleDataTypeFormatInfo(this, culture);

		internal override string RenderPoint(BibleReferencePoint point, Culture culture, DataTypeRenderStyle style)
		{
			var bookName = GetBookName(point.Book.CanonicalNumber, style);
			return point.Chapter == null || (point.Verse == null && GetLastChapter(point.Book.CanonicalNumber) == 1) ? bookName : bookName + " " + RenderNumbers(point);
		}

		internal override string RenderRange(BibleReferencePoint start, BibleReferencePoint end, Culture culture, DataTypeRenderStyle style)
		{
			string endText;
			if (start.Book.CanonicalNumber != end.Book.CanonicalNumber || start.Chapter == null || end.Chapter == null)
				endText = RenderPoint(end, culture, style);
			else if (start.Verse != null && end.Verse != null && start.Chapter == end.Chapter)
				endText = end.Verse.Value.ToString(CultureInfo.InvariantCulture);
			else
				endText = RenderNumbers(end);
			return RenderPoint(start, culture, style) + "–" + endText;
		}

		// "John 3:16", "1 Cor 13", "Jude 3", "Gen 1:1-2:3", "John 3:16-18"; Flexible also takes a unique start of a book name ("Joh", "Psalm")
		internal override DataTypeReference Parse(string text, Culture culture, ParseReferenceSettings settings)
		{
			var parts = text.Split('-', '–', '—');
			var start = parts.Length <= 2 ? ParsePoint(parts[0].Trim(), null, settings) : null;
			if (start == null || parts.Length == 1)
				return start;
			var end = ParsePoint(parts[1].Trim(), start, settings);
			return end != null && TryCreateReferenceRange(start, end, out var range) ? range : null;
		}

		BibleReferencePoint ParsePoint(string text, BibleReferencePoint context, ParseReferenceSettings settings)
		{
			int book;
			var match = s_numbersPattern.Match(text);
			int? first = GetNumber(match.Groups["c"]);
			int? second = GetNumber(match.Groups["v"]);
			if (context?.Chapter != null && match.Success)
			{
				book = context.Book.CanonicalNumber;
				if (second == null && context.Verse != null)
				{
					second = first;
					first = context.Chapter;
				}
			}
			else
			{
				match = s_pointPattern.Match(text);
				book = match.Success ? FindBook(match.Groups["book"].Value, settings) : 0;
				first = GetNumber(match.Groups["c"]);
				second = GetNumber(match.Groups["v"]);
				if (first != null && second == null && GetLastChapter(book) == 1)
				{
					second = first;
					first = 1;
				}
			}
			return TryCreatePoint(book, first, second);
		}

		static int? GetNumber(Group group) => group.Success && int.TryParse(group.Value, NumberStyles.None, CultureInfo.InvariantCulture, out int number) ? number : null;

		string RenderNumbers(BibleReferencePoint point) => point.Verse == null ? point.Chapter.Value.ToString(CultureInfo.InvariantCulture) :
			GetLastChapter(point.Book.CanonicalNumber) == 1 ? point.Verse.Value.ToString(CultureInfo.InvariantCulture) :
			StringUtility.FormatInvariant("{0}:{1}", point.Chapter, point.Verse);

		static BibleReferencePoint MapVerse(BibleReferencePoint verse, BibleDataType target)
		{
			var verseRef = new VerseRef(verse.Book.CanonicalNumber, verse.Chapter.Value, verse.Verse.Value, verse.DataType.m_versification);
			verseRef.ChangeVersification(target.m_versification);
			return target.TryCreatePoint(verseRef.BookNum, verseRef.ChapterNum, verseRef.VerseNum);
		}

		static string GetBookName(int book, DataTypeRenderStyle style) => style == DataTypeRenderStyle.Medium ? s_abbreviations[book - 1][0] :
			style == DataTypeRenderStyle.Short ? s_abbreviations[book - 1][1] : GetLongName(book);

		static string GetLongName(int book) => Canon.BookNumberToEnglishName(book).Replace(" (Hebrew)", "");

		static string Normalize(string bookName) => bookName.Replace(" ", "").Replace(".", "").ToLowerInvariant();

		static int FindBook(string bookName, ParseReferenceSettings settings)
		{
			var key = Normalize(bookName);
			if (s_bookKeys.TryGetValue(key, out int book))
				return book;
			var candidates = settings == ParseReferenceSettings.Flexible && key.Length != 0 ?
				Enumerable.Range(1, c_lastBook).Where(x => Normalize(GetLongName(x)).StartsWith(key, System.StringComparison.Ordinal)).Take(2).ToList() : null;
			return candidates?.Count == 1 ? candidates[0] : 0;
		}

		static Dictionary<string, int> CreateBookKeys()
		{
			var keys = new Dictionary<string, int>();
			for (int book = 1; book <= c_lastBook; book++)
			{
				foreach (var name in new[] { GetLongName(book), s_abbreviations[book - 1][0], s_abbreviations[book - 1][1], Canon.BookNumberToId(book) })
					keys.TryAdd(Normalize(name), book);
			}
			return keys;
		}

		const int c_lastBook = 66;

		static readonly (NamedBibleReferenceRange Name, int First, int Last, bool IsHidden)[] s_namedRanges =
		{
			(NamedBibleReferenceRange.OldTestament, 1, 39, false),
			(NamedBibleReferenceRange.NewTestament, 40, 66, false),
			(NamedBibleReferenceRange.Pentateuch, 1, 5, false),
			(NamedBibleReferenceRange.HistoricalBooks, 6, 17, false),
			(NamedBibleReferenceRange.WisdomBooks, 18, 22, false),
			(NamedBibleReferenceRange.Prophets, 23, 39, true),
			(NamedBibleReferenceRange.MajorProphets, 23, 27, false),
			(NamedBibleReferenceRange.MinorProphets, 28, 39, false),
			(NamedBibleReferenceRange.Gospels, 40, 43, false),
			(NamedBibleReferenceRange.PaulineEpistles, 45, 57, false),
			(NamedBibleReferenceRange.GeneralEpistles, 58, 65, false),
		};

		static readonly string[][] s_abbreviations = ("Gen|Ge,Exod|Ex,Lev|Le,Num|Nu,Deut|Dt,Josh|Jos,Judg|Jdg,Ruth|Ru,1 Sam|1 Sa,2 Sam|2 Sa,1 Kgs|1 Ki,2 Kgs|2 Ki,1 Chr|1 Ch,2 Chr|2 Ch," +
			"Ezra|Ezr,Neh|Ne,Esth|Es,Job|Job,Ps|Ps,Prov|Pr,Eccl|Ec,Song|So,Isa|Is,Jer|Je,Lam|La,Ezek|Eze,Dan|Da,Hos|Ho,Joel|Joe,Amos|Am,Obad|Ob,Jonah|Jon,Mic|Mic,Nah|Na," +
			"Hab|Hab,Zeph|Zep,Hag|Hag,Zech|Zec,Mal|Mal,Matt|Mt,Mark|Mk,Luke|Lk,John|Jn,Acts|Ac,Rom|Ro,1 Cor|1 Co,2 Cor|2 Co,Gal|Ga,Eph|Eph,Phil|Php,Col|Col,1 Thess|1 Th," +
			"2 Thess|2 Th,1 Tim|1 Ti,2 Tim|2 Ti,Titus|Tt,Phlm|Phm,Heb|Heb,Jas|Jas,1 Pet|1 Pe,2 Pet|2 Pe,1 John|1 Jn,2 John|2 Jn,3 John|3 Jn,Jude|Jud,Rev|Re")
			.Split(',').Select(x => x.Split('|')).ToArray();

		static readonly Dictionary<string, int> s_bookKeys = CreateBookKeys();
		static readonly Regex s_pointPattern = new Regex(@"^(?<book>[1-4]?\s*[^\W\d][^\d:]*?)\.?\s*(?:(?<c>\d+)(?:\s*[:.]\s*(?<v>\d+))?)?$", RegexOptions.CultureInvariant);
		static readonly Regex s_numbersPattern = new Regex(@"^(?<c>\d+)(?:\s*[:.]\s*(?<v>\d+))?$", RegexOptions.CultureInvariant);

		readonly ScrVers m_versification;
		IReadOnlyList<NamedBibleReferenceRangeData> m_referenceRanges;
	}
}
