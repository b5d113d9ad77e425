using System.Linq;
using Com.Logos.Datatypes;
using Libronix.DataTypes;
using Libronix.DataTypes.Bible;
using Libronix.Globalization;
using Libronix.Utility;
using Libronix.Utility.IfNotNull;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// Defines preset bible data types.
	/// </summary>
	public sealed class DotNetBibleDataType : DotNetDataType, Com.Logos.Datatypes.IBibleDataType
	{
		/// <summary>
		/// The same object is passed to the base class; it is kept here typed as BibleDataType so
		/// LibronixDataType needs no cast.
		/// </summary>
		private readonly BibleDataType m_dataType;

		/// <summary>
		/// Null until the first ReferenceRanges call fills it; later calls return the same array.
		/// </summary>
		private INamedBibleReferenceRangeData[] m_referenceRanges;

		/// <summary>
		/// Gets the underlying Libronix data type.
		/// </summary>
		public new BibleDataType LibronixDataType => m_dataType;

		/// <summary>
		/// Creates an IBibleReference from the given book.
		/// </summary>
		/// <param name="dataType">A bible data type</param>
		/// <param name="book">The bible book</param>
		/// <returns>A new IBibleReference. Null if no IBibleReference could be created from the given inputs.</returns>
		public IBibleReference TryCreateReference(IBibleDataType dataType, int book) =>
			TryCreateReference(dataType, book, (string) null, null);

		/// <summary>
		/// Creates an IBibleReference from the given book and chapter.
		/// </summary>
		/// <param name="dataType">A bible data type</param>
		/// <param name="book">The bible book</param>
		/// <param name="chapter">The bible chapter</param>
		/// <returns>A new IBibleReference. Null if no IBibleReference could be created from the given inputs.</returns>
		public IBibleReference TryCreateReference(IBibleDataType dataType, int book, Java.Lang.Integer chapter) =>
			TryCreateReference(dataType, book, chapter, null);

		/// <summary>
		/// Creates an IBibleReference from the given book, chapter, and verse.
		/// </summary>
		/// <param name="dataType">A bible data type</param>
		/// <param name="book">The bible book</param>
		/// <param name="chapter">The bible chapter</param>
		/// <param name="verse">The bible verse</param>
		/// <returns>A new IBibleReference. Null if no IBibleReference could be created from the given inputs.</returns>
		public IBibleReference TryCreateReference(IBibleDataType dataType, int book, Java.Lang.Integer chapter, Java.Lang.Integer verse) =>
			TryCreateReference(dataType, book, chapter == null ? null : Java.Lang.String.ValueOf(chapter.IntValue()), verse == null ? null : Java.Lang.String.ValueOf(verse.IntValue()));

		/// <summary>
		/// Creates an IBibleReference from the given book and chapter.
		/// </summary>
		/// <param name="dataType">A bible data type</param>
		/// <param name="book">The bible book</param>
		/// <param name="chapter">The bible chapter</param>
		/// <returns>A new IBibleReference. Null if no IBibleReference could be created from the given inputs.</returns>
		public IBibleReference TryCreateReference(IBibleDataType dataType, int book, string chapter) =>
			TryCreateReference(dataType, book, chapter, null);

		/// <summary>
		/// Creates an IBibleReference from the given book, chapter, and verse.
		/// </summary>
		/// <param name="dataType">A bible data type</param>
		/// <param name="book">The bible book</param>
		/// <param name="chapter">The bible chapter</param>
		/// <param name="verse">The bible verse</param>
		/// <returns>A new IBibleReference. Null if no IBibleReference could be created from the given inputs.</returns>
		public IBibleReference TryCreateReference(IBibleDataType dataType, int book, string chapter, string verse)
		{
			// Domain strings are the data type name, the canonical book number, then chapter and
			// verse, separated by dots. For example, name "bible", book 1, chapter "2" and verse
			// "3" give "bible.1.2.3". Invariant formatting keeps the book number free of
			// culture-specific digits.
			const string c_formatWithBook = "{0}.{1}";
			const string c_formatWithChapter = "{0}.{1}.{2}";
			const string c_formatWithVerse = "{0}.{1}.{2}.{3}";

			string domain;

			// A verse given without a chapter is ignored, because a null chapter always selects
			// the book-only form.
			if (chapter == null)
				domain = StringUtility.FormatInvariant(c_formatWithBook, dataType.Name, book);
			else if (verse == null)
				domain = StringUtility.FormatInvariant(c_formatWithChapter, dataType.Name, book, chapter);
			else
				domain = StringUtility.FormatInvariant(c_formatWithVerse, dataType.Name, book, chapter, verse);

			// The reference is loaded through the dataType argument, not this instance, and that
			// argument must be a DotNetBibleDataType or the cast throws. A domain that fails to
			// load gives null.
			return (DotNetBibleReference) ((DotNetBibleDataType)dataType).LibronixDataType
				.TryLoadReference(domain)
				.IfNotNull(x => DotNetDataTypeUtility.ToDotNetDataTypeReference(x));
		}

		/// <summary>
		/// Creates an IBibleReferenceRange by combining an IBibleReference that is the start of the bible
		/// with an IBibleReference that is the end of the bible.
		/// </summary>
		/// <param name="start">The bible reference at the start of the requested bible reference range</param>
		/// <param name="end">The bible reference at the end of the requested bible reference range</param>
		/// <returns>A new IBibleReferenceRange. Null if no IBibleReferenceRange could be created from the given inputs.</returns>
		public IBibleReferenceRange TryCreateReferenceRange(IBibleReference start, IBibleReference end)
		{
			// Both arguments must be DotNetBibleReference. The range runs from the start of start
			// to the end of end, so ranges passed in keep their outer bounds.
			var startNetRef = (DotNetBibleReference)start;
			var endNetRef = (DotNetBibleReference)end;

			// The range is built in start's data type, so an end from another versification may
			// fail here. TryCreateReferenceRangeWithConversion handles that case.
			if (startNetRef.LibronixReference.DataType.TryCreateReferenceRange(startNetRef.LibronixReference.StartPoint, endNetRef.LibronixReference.EndPoint, out var range))
				return (DotNetBibleReferenceRange) range.IfNotNull(x => DotNetDataTypeUtility.ToDotNetDataTypeReference(x));

			return null;
		}

		/// <summary>
		/// Creates an IBibleReferenceRange by combining an IBibleReference that is the start of the bible
		/// with an IBibleReference that is the end of the bible. If the IBibleReferences are not from
		/// the same IBibleDataType, then the second IBibleReference will be converted to the type
		/// of the first IBibleReference and that converted reference will be used with the first
		/// to try to create a IBibleReferenceRange.
		///
		/// Overload of TryCreateReferenceRange.
		/// </summary>
		/// <param name="start">The bible reference at the start of the requested bible reference range</param>
		/// <param name="end">The bible reference at the end of the requested bible reference range</param>
		/// <returns>A new IBibleReferenceRange. Null if no IBibleReferenceRange could be created from the given inputs.</returns>
		public IBibleReferenceRange TryCreateReferenceRangeWithConversion(IBibleReference start, IBibleReference end)
		{
			// Conversion returns end itself when the data types already match, and null when it
			// has no counterpart, in which case no range is attempted.
			var convertedEndReference = end.ConvertToBibleDataType(start.BibleDataType);
			return convertedEndReference != null ? TryCreateReferenceRange(start, convertedEndReference) : null;
		}

		/// <summary>
		/// Creates a new IBibleReference suitable for requests for textual data based on the <paramref name="reference"/>
		/// and the type of IBibleReference.
		///
		/// If the reference contains a chapter and verse, then the original reference is returned.
		/// If the reference is an IBibleReferenceRange, then the original reference is returned.
		/// If the reference contains only a book, then a reference that begins with the book's first
		/// chapter and first verse, and continues to the book's last chapter and last verse is returned.
		/// If the reference contains a book and chapter, then a reference that begins with the provided
		/// chapter's first verse and continues to the chapter's last verse is returned.
		/// </summary>
		/// <returns>A new IBibleReference, suitable for requests for textual data</returns>
		public IBibleReference TryCreateReferenceForText(IBibleReference reference)
		{
			if (reference is IBibleReferenceRange ||
				(reference.Chapter != null && reference.Verse != null))
			{
				// If the incoming reference is a range or a fully-specified point, use it as given.
				return reference;
			}
			else
			{
				// A reference that is not a DotNetBibleReference throws here rather than returning
				// null.
				var converted = (DotNetBibleReference)reference;
				if (converted == null)
					return null;

				var brd = converted.LibronixReference;
				if (brd == null)
					return null;

				//we have a range
				var range = brd as BibleReferenceRange;
				// A Libronix range that was wrapped only as a DotNetBibleReference is rewrapped,
				// so the caller gets an IBibleReferenceRange.
				if (range != null)
					return new DotNetBibleReferenceRange(range);


				//otherwise, we have a point
				var point = brd as BibleReferencePoint;
				// A book-only point expands from its first to its last verse, covering the whole
				// book. A book-and-chapter point expands to the whole chapter.
				if (point == null)
					return null;

				// Try to get range of whole chapters.
				if (!point.FirstVerse.TryCreateReferenceRange(point.LastVerse, out DataTypeReference r))
					r = brd;

				//r might be a point or a range at this point
				BibleReferenceRange finalRange = r as BibleReferenceRange;
				// If the expansion failed, r is still the original point, which is not a range, so
				// the result is null.
				return finalRange == null ? null : new DotNetBibleReferenceRange(finalRange);
			}
		}

		/// <summary>
		/// Gets an array of named bible reference ranges. Typically, these are sets or subsets
		/// of a bible.
		/// </summary>
		/// <returns>An array of INamedBibleReferenceRangeData</returns>
		public INamedBibleReferenceRangeData[] ReferenceRanges() =>
			m_referenceRanges ?? (m_referenceRanges = CreateNamedBibleReferenceRangeData());

		/// <summary>
		/// This always reads the "bible" data type from DataTypeManager, not this instance's data
		/// type, so every instance lists the same ranges.
		/// </summary>
		private static NamedBibleReferenceRangeData[] CreateNamedBibleReferenceRangeData() =>
			((BibleDataType) DataTypeManager.Instance.DataTypes["bible"]).ReferenceRanges
				.Select(x => new NamedBibleReferenceRangeData(x))
				.ToArray();

		/// <summary>
		/// The wrapped data type is stored both here and in the base class, and the two always hold
		/// the same object.
		/// </summary>
		internal DotNetBibleDataType(BibleDataType dataType)
			: base(dataType) =>
			m_dataType = dataType;

		/// <inheritdoc />
		protected override IDataTypeFormatInfo GetFormatInfoCore(Culture culture) =>
			new DotNetBibleDataTypeFormatInfo((BibleDataTypeFormatInfo) LibronixDataType.GetFormatInfo(culture));
	}
}
