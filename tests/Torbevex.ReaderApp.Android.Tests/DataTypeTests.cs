/*
 * Checks the data type manager as the Java side sees it. It covers creating, parsing, rendering,
 * comparing and converting Bible references, and loading saved references, including malformed and
 * unknown ones. It also covers opaque data types and their flags, stepping verse by verse, short
 * rendering by verse position, and conversion to day-of-year references. Every test uses the one
 * manager resolved from the shared host fixture, so data types cached by one test are seen by the
 * others.
 */
using System;
using Com.Logos.Datatypes;
using Torbevex.ReaderApp.Android.DataTypes;
using Xunit;
using Integer = Java.Lang.Integer;

namespace Torbevex.ReaderApp.Android.Tests
{
	[Collection(HostCollection.Name)]
	public sealed class DataTypeTests
	{
		/// <summary>
		/// Resolved by its registered name through the host fixture; GetService casts the result
		/// and throws if the registered object is of another type.
		/// </summary>
		public DataTypeTests(HostFixture host) => m_manager = host.GetService<DotNetDataTypeManager>("Logos.DataTypeManager");

		[Fact]
		public void TheServiceCreatesParsesRendersAndConvertsBibleReferences()
		{
			// The type is picked from a saved reference string; only its data type prefix matters
			// here.
			var bible = (IBibleDataType) m_manager.GetDataType("bible.1.1.1");
			// Chapter and verse are passed as Java Integer objects; book 43, chapter 3, verse 16
			// is expected to save as bible.43.3.16 and render as John 3:16.
			var verse = bible.TryCreateReference(bible, 43, Integer.ValueOf(3), Integer.ValueOf(16));
			Assert.Equal("bible.43.3.16", verse.SaveToString());
			Assert.Equal("John 3:16", verse.RenderCurrentLocalePlainText());
			Assert.Equal("Jn 3:16", verse.RenderCurrentLocalePlainTextShort());
			var formatInfo = bible.GetFormatInfo(new Java.Util.Locale("en", "US"));
			Assert.True(verse.Equals(formatInfo.ParseReference("John 3:16")));
			// The medium rendering must agree whether it comes from the reference or from the
			// en-US format info, and the format info's short form must be Jn 3:16.
			Assert.Equal((verse.RenderCurrentLocalePlainTextMedium(), "Jn 3:16"), (formatInfo.RenderPlainTextMedium(verse), formatInfo.RenderPlainTextShort(verse)));

			// A reference made from book and chapter only is widened for text to the whole
			// chapter, here verses 3:1 through 3:36.
			var chapter = bible.TryCreateReferenceForText(bible.TryCreateReference(bible, 43, "3"));
			Assert.Equal("bible.43.3.1-43.3.36", chapter.SaveToString());
			// Verse 3:16 lies inside that chapter range, so they intersect.
			Assert.True(verse.IntersectsWithConversion(chapter));
			// CompareTo orders by position: 3:16 comes before 3:17, giving -1.
			Assert.Equal(-1, verse.CompareTo(m_manager.TryLoadReference("bible.43.3.17")));

			var psalm = (IBibleReference) m_manager.TryLoadReference("bible.19.23.1");
			var lxx = (IBibleDataType) m_manager.FindDataTypeByAlias("BibleLXX");
			// The LXX type numbers this psalm differently, so 19.23.1 converts to 19.22.1.
			Assert.Equal("bible+lxx.19.22.1", psalm.ConvertToBibleDataType(lxx).SaveToString());
			// Converting to the type the reference already has returns the same object.
			Assert.Same(psalm, psalm.ConvertToBibleDataType(bible));
		}

		// a malformed known type gives null, a "bible+x" one is retried as "bible", an unknown type gives an opaque reference
		[Theory]
		[InlineData("bible.43.3.x", null)]
		[InlineData("bible+x.43.3.16-43.3.18", "bible.43.3.16-43.3.18")]
		[InlineData("bible+x.43.99.1", null)]
		[InlineData("ccc.12.3-12.5", "ccc.12.3-12.5")]
		[InlineData(null, null)]
		public void TryLoadReferenceHandlesBadAndUnknownReferences(string saved, string expected)
		{
			// The null-conditional turns a failed load into a null string, which also covers the
			// row whose input is null.
			Assert.Equal(expected, m_manager.TryLoadReference(saved)?.SaveToString());
		}

		[Fact]
		public void UnknownDataTypesAreCachedOpaqueTypesFlaggedFromTheirLists()
		{
			// An unknown prefix yields an opaque data type that is cached, so asking with the bare
			// name returns the same instance.
			var ccc = m_manager.GetDataType("ccc.1");
			Assert.Same(ccc, m_manager.GetDataType("ccc"));
			// A reference of an unknown type is named after its prefix, the text before the first
			// dot.
			Assert.Equal("ccc", m_manager.TryLoadReference("ccc.7").DataTypeName);
			Assert.True(ccc.IsVersified && !ccc.IsGeneric && !ccc.IsHidden);
			// The flags come from the manager's lists: page is generic and not versified, bk is
			// hidden, and an unlisted prefix is not generic.
			Assert.True(m_manager.IsGenericDataType("page.4") && !m_manager.IsVersifiedDataType("page.4"));
			Assert.True(m_manager.GetDataType("bk").IsHidden);
			Assert.False(m_manager.IsGenericDataType("jdt-unknown.1"));
		}

		// the next verse of `verse` is `next` and the previous verse of `next` is `verse`; null past the ends of the Bible
		[Theory]
		[InlineData("bible.43.3.36", "bible.43.4.1")]
		[InlineData("bible.43.21.25", "bible.44.1.1")]
		[InlineData("bible.66.22.21", null)]
		[InlineData(null, "bible.1.1.1")]
		public void NextAndPreviousVerseCrossChapterAndBookEnds(string verse, string next)
		{
			// Each row is checked in both directions; a null end skips the direction that would
			// start from it.
			if (verse != null)
				Assert.Equal(next, ((IBibleReference) m_manager.TryLoadReference(verse)).BibleReferenceAtNextVerse?.SaveToString());
			if (next != null)
				Assert.Equal(verse, ((IBibleReference) m_manager.TryLoadReference(next)).BibleReferenceAtPreviousVerse?.SaveToString());
		}

		[Theory]
		[InlineData("bible.43.1.1", "Jn 1:1")]
		[InlineData("bible.43.3.1", "3:1")]
		[InlineData("bible.43.3.16", "16")]
		[InlineData("bible.43.3.16-43.4.1", "16-4:1")]
		[InlineData("pagenum.3", null)]
		public void BTOTryRenderReferenceRendersByVersePosition(string saved, string expected)
		{
			// The rendering shortens by position. The first verse of a book keeps the book, and a
			// chapter's first verse keeps the chapter and verse. Any other verse keeps only its
			// number, and a range ending in another chapter adds that chapter. A non-Bible
			// reference gives null.
			Assert.Equal(expected, m_manager.BTOTryRenderReference(saved));
		}

		[Fact]
		public void ConvertToDayOfYearReferenceNeedsTheCurrentYear()
		{
			int year = DateTime.Now.Year;
			// Only a date in the current year converts; the year is read once so that all three
			// references are built from the same value.
			var dayOfYear = m_manager.ConvertToDayOfYearReference((IYearMonthDayReference) m_manager.TryLoadReference($"yearmonthday.{year}.3.4"));
			Assert.Equal("dayofyear.3.4", dayOfYear.SaveToString());
			Assert.Null(m_manager.ConvertToDayOfYearReference((IYearMonthDayReference) m_manager.TryLoadReference($"yearmonthday.{year - 1}.3.4")));
			Assert.Null(m_manager.ConvertToDayOfYearReference((IYearMonthDayReference) m_manager.TryLoadReference($"yearmonthday.{year + 1}.3.4")));
		}

		readonly DotNetDataTypeManager m_manager;
	}
}
