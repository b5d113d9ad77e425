/*
 * Presents a Libronix DocumentInfo to Java code as a Java object implementing IDocumentInfo. Plain
 * fields pass straight through. The opened document, kind, date and references are converted again
 * on each access through the conversion helpers. Only the group id is remembered between reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Logos.Commonlogos;
using Com.Logos.Commonlogos.Documents;
using Com.Logos.Datatypes;
using Torbevex.ReaderApp.Android.Date;
using Torbevex.ReaderApp.Android.DataTypes;
using Java.Lang;
using Libronix.DataTypes;
using Libronix.DigitalLibrary.Documents;
using Libronix.DigitalLibrary.Documents.ReadingPlan;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class DotNetDocumentInfoWrapper : Java.Lang.Object, IDocumentInfo
	{
		public DotNetDocumentInfoWrapper(Libronix.DigitalLibrary.Documents.DocumentInfo documentInfo)
		{
			if (documentInfo == null)
				throw new ArgumentNullException(nameof(documentInfo));

			m_documentInfo = documentInfo;
		}

		public Libronix.DigitalLibrary.Documents.DocumentInfo DotNetDocumentInfo => m_documentInfo;

		public IDocument Document
		{
			get
			{
				// Each read opens the document again and returns a new Java-side wrapper.
				Libronix.DigitalLibrary.Documents.Document document = m_documentInfo.Open();
				return document != null ? DocumentsConversionUtility.ConvertToJavaDocument(document) : null;
			}
		}

		public string DocumentId => m_documentInfo.DocumentId;

		public Com.Logos.Commonlogos.Documents.DocumentKind DocumentKind => DocumentsConversionUtility.ConvertToJavaDocumentKind(m_documentInfo.Kind);

		public string GroupId
		{
			get
			{
				// m_askedForGroupId makes the lookup run at most once, so a null result or a kind
				// other than reading plan is not retried.
				if (m_groupId == null && !m_askedForGroupId)
				{
					m_askedForGroupId = true;
					if (m_documentInfo.Kind == ReadingPlanDocument.DocumentKind)
						m_groupId = CommonLogosServices.ReadingPlanManager.GetGroupId(m_documentInfo.DocumentId);
				}
				return m_groupId;
			}
		}

		public bool IsDeleted => m_documentInfo.IsDeleted;

		/// <summary>
		/// The Java LastAccessed value comes from the Libronix LastModified date.
		/// </summary>
		public Java.Util.Date LastAccessed => DateConversionUtility.ConvertToJavaDate(m_documentInfo.LastModified);

		public string OwnerId => m_documentInfo.OwnerId;

		/// <summary>
		/// A new converted list is built on each read.
		/// </summary>
		public System.Collections.Generic.IList<IDataTypeReference> References => m_documentInfo.References.Select(x => x.ToDotNetDataTypeReference()).ToList<IDataTypeReference>();

		public string Title => m_documentInfo.Title;

		private readonly Libronix.DigitalLibrary.Documents.DocumentInfo m_documentInfo;
		private bool m_askedForGroupId;
		private string m_groupId;
	}
}
