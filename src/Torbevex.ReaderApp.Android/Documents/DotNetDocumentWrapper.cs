/*
 * Exposes a .NET Libronix document to Java code through IDocument, forwarding each member to the
 * wrapped document and converting info and references into Java types on every access.
 */
using Java.Lang;
using System;
using Com.Logos.Commonlogos.Documents;
using System.Collections.Generic;
using Com.Logos.Datatypes;
using System.Linq;
using DigitalLibraryDocuments = Libronix.DigitalLibrary.Documents;
using Torbevex.ReaderApp.Android.DataTypes;
using Object = Java.Lang.Object;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class DotNetDocumentWrapper : Object, IDocument
	{
		public DotNetDocumentWrapper(DigitalLibraryDocuments.Document document)
		{
			// A null document is rejected here so the forwarding members need no null checks.
			if (document == null)
				throw new ArgumentNullException(nameof(document));

			m_document = document;
		}

		public DigitalLibraryDocuments.Document DotNetDocument => m_document;

		public void SaveDocument() => m_document.Save();

		public IDocumentInfo DocumentInfo => DocumentsConversionUtility.ConvertToJavaDocumentInfo(m_document.Info);

		public bool IsModified => m_document.IsModified;

		/// <summary>
		/// Each read builds a new converted list.
		/// </summary>
		public IList<IDataTypeReference> References => m_document.References.Select(x => x.ToDotNetDataTypeReference()).ToList<IDataTypeReference>();

		public string Title
		{
			get => m_document.Title;
			set => m_document.Title = value;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// The wrapper owns the .NET document and disposes it along with itself.
			m_document.Dispose();
		}

		private readonly DigitalLibraryDocuments.Document m_document;
	}
}
