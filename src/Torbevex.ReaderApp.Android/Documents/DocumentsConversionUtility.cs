/*
 * Converts document objects between the Libronix .NET types and the Java interfaces from the
 * Com.Logos bindings. Where the input already wraps an object from the other side, some converters
 * return that inner object. Otherwise a new wrapper is built on each call. The document kind
 * converters throw on null, while the others map null to null.
 */
using System;
using Android.Runtime;
using Com.Logos.Clippings;
using Com.Logos.Commonlogos;
using Com.Logos.Commonlogos.Clippings;
using Com.Logos.Commonlogos.Documents;
using Com.Logos.Commonlogos.Notes;
using Com.Logos.Datatypes;
using Libronix.DataTypes;
using Libronix.DataTypes.Modules;
using Libronix.DigitalLibrary.Documents;
using Libronix.DigitalLibrary.Documents.Clippings;
using Libronix.DigitalLibrary.Documents.PassageList;
using Libronix.DigitalLibrary.Documents.Sermon;
using Libronix.Utility;
using Libronix.Utility.Logging;
using MvvmCross.Platform;

namespace Torbevex.ReaderApp.Android.Documents
{
	public static class DocumentsConversionUtility
	{
		public static Com.Logos.Commonlogos.Documents.DocumentKind ConvertToJavaDocumentKind(Libronix.DigitalLibrary.Documents.DocumentKind documentKind)
		{
			if (documentKind == null)
				throw new ArgumentNullException(nameof(documentKind));
			
			// A .NET kind that wraps a Java kind is unwrapped back to the original Java object.
			// Any other kind gets a new wrapper on each call.
			return (documentKind as JavaDocumentKindWrapper)?.JavaDocumentKind ?? new DotNetDocumentKindWrapper(documentKind);
		}

		public static Libronix.DigitalLibrary.Documents.DocumentKind ConvertToDotNetDocumentKind(Com.Logos.Commonlogos.Documents.DocumentKind javaDocumentKind)
		{
			if (javaDocumentKind == null)
				throw new ArgumentNullException(nameof(javaDocumentKind));

			// Java kinds are not unwrapped. They are looked up by name in the DocumentManager
			// resolved from the Mvx container.
			return Mvx.Resolve<DocumentManager>().DocumentKinds[javaDocumentKind.Name];
		}

		public static IDocumentInfo ConvertToJavaDocumentInfo(Libronix.DigitalLibrary.Documents.DocumentInfo documentInfo) => documentInfo != null
			? new DotNetDocumentInfoWrapper(documentInfo)
			: null;

		public static Libronix.DigitalLibrary.Documents.DocumentInfo ConvertToDotNetDocumentInfo(IDocumentInfo javaDocumentInfo)
		{
			// The null-conditional arguments let a null input still be logged before null is
			// returned.
			Log.Debug(StringUtility.FormatInvariant("Converting Java DocumentInfo with ID: \"{0}\" and Title: \"{1}\" to .NET", javaDocumentInfo?.DocumentId, javaDocumentInfo?.Title));
			return javaDocumentInfo != null
				? javaDocumentInfo.JavaCast<DotNetDocumentInfoWrapper>().DotNetDocumentInfo
				: null;
		}

		public static IDocument ConvertToJavaDocument(Libronix.DigitalLibrary.Documents.Document document)
		{
			if (document == null)
				return null;

			Log.Debug(StringUtility.FormatInvariant("Converting .NET Document with ID: \"{0}\" and Title: \"{1}\" to Java", document.Info.DocumentId, document.Title));

			IDocument javaDocument = null;
			// The Java wrapper check comes first, so a wrapped Java document returns as its own
			// Java object even when its kind is clippings, passage list or sermon.
			var javaDerived = document as JavaDocumentWrapper;
			if (javaDerived != null)
			{
				javaDocument = javaDerived.JavaDocument;
			}
			else if (document.Info.Kind == ClippingsDocument.DocumentKind)
			{
				javaDocument = new DotNetClippingsDocumentWrapper(document as ClippingsDocument);
			}
			else if (document.Info.Kind == PassageListDocument.DocumentKind)
			{
				javaDocument = new DotNetPassageListDocumentWrapper(document as PassageListDocument);
			}
			else if (document.Info.Kind == SermonDocument.DocumentKind)
			{
				javaDocument = new DotNetSermonDocumentWrapper(document as SermonDocument);
			}
			else
			{
				javaDocument = new DotNetDocumentWrapper(document);
			}

			return javaDocument;
		}

		public static Libronix.DigitalLibrary.Documents.Document ConvertToDotNetDocument(IDocument document)
		{
			if (document == null)
				return null;

			Log.Debug(StringUtility.FormatInvariant("Converting Java IDocument with ID: \"{0}\" and Title: \"{1}\" to .NET", document.DocumentInfo.DocumentId, document.Title));
			// This direction never unwraps: it always creates a new JavaDocumentWrapper, and the
			// input must be castable to the Java DocumentBase class.
			return new JavaDocumentWrapper(document.JavaCast<DocumentBase>());
		}

		public static IDocumentKindManager ConvertToJavaDocumentKindManager(Libronix.DigitalLibrary.Documents.DocumentKindManager manager) => manager != null
			? new DotNetDocumentKindManagerWrapper(manager)
			: null;

		public static Libronix.DigitalLibrary.Documents.DocumentKindManager ConvertToDotNetDocumentKindManager(IDocumentKindManager javaManager) => javaManager != null
			? new JavaDocumentKindManagerWrapper(javaManager)
			: null;

		static readonly Logger Log = LogManager.GetLogger(nameof(DocumentsConversionUtility));
	}
}
