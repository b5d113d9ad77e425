/*
 * Adapts a Libronix DocumentKind to the Java DocumentKind base class. The kind's name goes to the
 * base constructor, and its titles come through overrides.
 */
using System;
using Com.Logos.Commonlogos;
using Com.Logos.Commonlogos.Documents;
using Libronix.DigitalLibrary;
using Libronix.DigitalLibrary.Documents;
using Libronix.DigitalLibrary.Documents.ReadingPlan;
using Libronix.DigitalLibrary.Documents.Sermon;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class DotNetDocumentKindWrapper : Com.Logos.Commonlogos.Documents.DocumentKind
	{
		public DotNetDocumentKindWrapper(Libronix.DigitalLibrary.Documents.DocumentKind documentKind)
			: base(GetDocumentKindName(documentKind))
		{
			if (documentKind is StandardDocumentKind standardDocumentKind
				&& documentKind.Name == SermonDocument.DocumentKind.Name
				&& CommonLogosServices.ProductConfiguration.IsLiturgicalApp)
			{
				// SetApplicationFamily changes the StandardDocumentKind object that was passed in,
				// so other code holding that same sermon kind sees the Liturgy family too.
				standardDocumentKind.SetApplicationFamily(ApplicationFamily.Liturgy);
				m_documentKind = standardDocumentKind;
			}
			else
			{
				m_documentKind = documentKind;
			}
		}

		public Libronix.DigitalLibrary.Documents.DocumentKind DotNetDocumentKind => m_documentKind;

		public override string PluralTitle => m_documentKind.PluralTitle;

		public override string SingularTitle => m_documentKind.SingularTitle;

		public override string TitleForNewDocument => m_documentKind.NewDocumentTitle;

		/// <summary>
		/// Reading this property always throws NotSupportedException.
		/// </summary>
		public override IDocumentKindManager DocumentKindManager => throw new NotSupportedException();

		private static string GetDocumentKindName(Libronix.DigitalLibrary.Documents.DocumentKind documentKind)
		{
			if (documentKind == null)
				throw new ArgumentNullException(nameof(documentKind));
			
			return documentKind.Name;
		}

		private readonly Libronix.DigitalLibrary.Documents.DocumentKind m_documentKind;
	}
}
