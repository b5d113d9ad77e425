/*
 * Extends the document wrapper for passage lists, keeping a typed reference because the base field
 * is private.
 */
using System.Collections.Generic;
using Com.Logos.Commonlogos.Documents;
using Com.Logos.Datatypes;
using DigitalLibraryDocuments = Libronix.DigitalLibrary.Documents;
using System.Linq;
using Torbevex.ReaderApp.Android.DataTypes;
using Libronix.Utility;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class DotNetPassageListDocumentWrapper : DotNetDocumentWrapper, IPassageListDocument
	{
		public DotNetPassageListDocumentWrapper(DigitalLibraryDocuments.PassageList.PassageListDocument document)
			: base(document) => m_document = document;

		/// <summary>
		/// Null items give an empty list; only reference-kind items are converted, and others are
		/// dropped.
		/// </summary>
		public IList<IDataTypeReference> Items =>
			m_document.Items
				.EmptyIfNull()
				.Where(x => x.Kind == DigitalLibraryDocuments.PassageList.PassageListItemKind.Reference)
				.Select(x => x.Reference.ToDotNetDataTypeReference())
				.ToList<IDataTypeReference>();

		/// <summary>
		/// Read from the document rather than from Items, so it need not equal Items.Count.
		/// </summary>
		public int ItemCount() => m_document.ItemCount;

		private DigitalLibraryDocuments.PassageList.PassageListDocument m_document;
	}
}
