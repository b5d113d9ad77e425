// Stand-in for the Java host's bound API (Com.Logos.Datatypes): the Java interfaces that src/'s DotNet* data type wrappers implement.
using System.Collections.Generic;
using Android.Runtime;
using Java.Lang;
using Java.Util;

namespace Com.Logos.Datatypes
{
	public interface IDataType : IJavaObject
	{
		IDataTypeFormatInfo CurrentLocaleFormatInfo { get; }
		bool IsGeneric { get; }
		bool IsHidden { get; }
		bool IsVersified { get; }
		string Name { get; }
		string Title { get; }
		string UriAlias { get; }
		bool CanParse();
		IDataTypeFormatInfo GetFormatInfo(Locale locale);
		string RenderReferenceForUri(IDataTypeReference reference);
		IDataTypeReference TryLoadReference(string reference);
	}

	public interface IDataTypeReference : IJavaObject
	{
		IDataType DataType { get; }
		string DataTypeName { get; }
		int CompareTo(IDataTypeReference other);
		int CompareToUnconvertedDataTypeReference(IDataTypeReference other, bool rangesFirst);
		string RenderCurrentLocalePlainText();
		string RenderCurrentLocalePlainTextMedium();
		string RenderCurrentLocalePlainTextShort();
		bool IntersectsWithConversion(IDataTypeReference other);
		string SaveToString();
	}

	public interface IDataTypeReferenceRange : IDataTypeReference
	{
		IDataTypeReference StartReference { get; }
		IDataTypeReference EndReference { get; }
	}

	public interface IDataTypeFormatInfo : IJavaObject
	{
		IDataType DataType { get; }
		Locale Locale { get; }
		string Title { get; }
		IDataTypeReference ParseReference(string reference);
		string RenderPlainText(IDataTypeReference reference);
		string RenderPlainTextMedium(IDataTypeReference reference);
		string RenderPlainTextShort(IDataTypeReference reference);
	}

	public interface IDataTypeManager : IJavaObject
	{
		IDayOfYearReference ConvertToDayOfYearReference(IYearMonthDayReference reference);
		IYearMonthDayReference ConvertToYearMonthDayReference(IDayOfYearReference reference);
		IDataType FindDataTypeByAlias(string dataTypeAlias);
		IDataType GetDataType(string dataTypeNameOrAlias);
		bool HasBibleDataType(IList<string> dataTypeNameOrReferences);
		bool HasGenericDataType(IList<string> dataTypeNameOrReferences);
		bool HasVersifiedDataType(IList<string> dataTypeNameOrReferences);
		bool IsBibleDataType(string dataTypeNameOrReference);
		bool IsGenericDataType(string dataTypeNameOrReference);
		bool IsVersifiedDataType(string dataTypeNameOrReference);
		IDataTypeReference TryLoadReference(string reference);
		string BTOTryRenderReference(string savedReference);
	}

	public interface IBibleDataType : IDataType
	{
		IBibleReference TryCreateReference(IBibleDataType dataType, int book);
		IBibleReference TryCreateReference(IBibleDataType dataType, int book, Integer chapter);
		IBibleReference TryCreateReference(IBibleDataType dataType, int book, Integer chapter, Integer verse);
		IBibleReference TryCreateReference(IBibleDataType dataType, int book, string chapter);
		IBibleReference TryCreateReference(IBibleDataType dataType, int book, string chapter, string verse);
		IBibleReferenceRange TryCreateReferenceRange(IBibleReference start, IBibleReference end);
		IBibleReferenceRange TryCreateReferenceRangeWithConversion(IBibleReference start, IBibleReference end);
		IBibleReference TryCreateReferenceForText(IBibleReference reference);
		INamedBibleReferenceRangeData[] ReferenceRanges();
	}

	public interface IBibleDataTypeFormatInfo : IDataTypeFormatInfo
	{
		IBibleBookFormatInfo GetBookFormatInfoForBookNumber(int canonicalBookNumber);
	}

	public interface IBibleBookFormatInfo : IJavaObject
	{
		string ShortTitle { get; }
		string LongTitle { get; }
	}

	public interface IBibleReference : IDataTypeReference
	{
		IBibleDataType BibleDataType { get; }
		int Book { get; }
		string Chapter { get; }
		string Verse { get; }
		IBibleReference BibleReferenceAtNextVerse { get; }
		IBibleReference BibleReferenceAtPreviousVerse { get; }
		string ShortLinkForm { get; }
		Integer ComparePastEndTo(IBibleReference other);
		IBibleReference ConvertToBibleDataType(IBibleDataType other);
	}

	public interface IBibleReferenceRange : IBibleReference, IDataTypeReferenceRange
	{
	}

	public interface INamedBibleReferenceRangeData : IJavaObject
	{
		string Name { get; }
		string Title { get; }
		bool IsHidden { get; }
		IBibleReference[] GetReferences();
	}

	public interface ILemmaDataType : IDataType
	{
	}

	public interface ILemmaReference : IDataTypeReference
	{
		string Text { get; }
		string Language { get; }
	}

	public interface IMorphDataType : IDataType
	{
	}

	public interface IMorphReference : IDataTypeReference
	{
		IMorphPartOfSpeech PartOfSpeech { get; }
	}

	public interface IMorphPartOfSpeech : IJavaObject
	{
		string Code { get; }
		string Name { get; }
	}

	public interface IPageDataType : IDataType
	{
		IPageReference TryCreateReference(IPageDataType dataType, string pageNumber);
		IPageReferenceRange TryCreateReferenceRange(IPageReference start, IPageReference end);
	}

	public interface IPageReference : IDataTypeReference
	{
	}

	public interface IPageReferenceRange : IPageReference, IDataTypeReferenceRange
	{
	}

	public interface IDayOfYearDataType : IDataType
	{
		IDayOfYearReference TryCreateReference(IDayOfYearDataType dataType, int month, Integer day, Integer reading);
		IDayOfYearReferenceRange TryCreateReferenceRange(IDayOfYearReference start, IDayOfYearReference end);
	}

	public interface IDayOfYearReference : IDataTypeReference
	{
		Integer Day { get; }
		int Month { get; }
		Integer Reading { get; }
	}

	public interface IDayOfYearReferenceRange : IDayOfYearReference, IDataTypeReferenceRange
	{
	}

	public interface IYearMonthDayDataType : IDataType
	{
	}

	public interface IYearMonthDayReference : IDataTypeReference
	{
		int Day { get; }
		int Month { get; }
		int Year { get; }
		IYearMonthDayReference Tomorrow();
	}
}
