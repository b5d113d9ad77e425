/*
 * Wraps a library PageDataType. It parses page numbers with the current culture's format info and
 * joins two page references into a range.
 */
using Com.Logos.Datatypes;
using Libronix.DataTypes;
using Libronix.DataTypes.Specific;
using Libronix.Globalization;
using Libronix.Utility;
using Libronix.Utility.IfNotNull;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// The default implementation of IPageDataType, wrapping a Libronix PageDataType.
	/// </summary>
	public sealed class DotNetPageDataType : DotNetDataType, IPageDataType
	{
		public PageDataType LibronixDataType => m_dataType;

		internal DotNetPageDataType(PageDataType dataType) : base(dataType)
		{
			m_dataType = dataType;
		}

		public IPageReference TryCreateReference(IPageDataType dataType, string pageNumber)
		{
			// The dataType argument is not used; this instance's type parses with Culture.Current,
			// and a null result gives null.
			var libronixPageReference = (NumericHierarchyReference) m_dataType.GetFormatInfo(Culture.Current).ParseReference(pageNumber);
			return libronixPageReference.IfNotNull(x => new DotNetPageReference(x));
		}

		public IPageReferenceRange TryCreateReferenceRange(IPageReference start, IPageReference end)
		{
			NumericHierarchyReference startReference = ((DotNetPageReference)start).LibronixReference;
			NumericHierarchyReference endReference = ((DotNetPageReference)end).LibronixReference;
			NumericHierarchyReferenceRange referenceRange;
			// The range spans from the start reference's start point to the end reference's end
			// point. The boolean result is not checked, so the out value alone decides what is
			// returned.
			m_dataType.TryCreateReferenceRange(startReference.StartPoint, endReference.EndPoint, out referenceRange);

			return referenceRange.IfNotNull(x => new DotNetPageReferenceRange(x));
		}

		readonly PageDataType m_dataType;
	}
}
