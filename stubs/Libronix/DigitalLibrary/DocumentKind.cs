// Working replacement for Libronix.DigitalLibrary.Documents kinds (outside code that can't be had): the abstract DocumentKind and DocumentKindManager src/ overrides, and the standard kinds of the documents kept here. Kinds are equal when their names are.
using System;
using Libronix.Globalization;

namespace Libronix.DigitalLibrary.Documents
{
	public enum DocumentTitleCase
	{
		Title,
	}

	public abstract class DocumentKind : IEquatable<DocumentKind>
	{
		protected DocumentKind(string name) => m_name = name;

		public virtual string Name => m_name;

		public abstract bool SupportsCollaboration { get; }

		public abstract bool SupportsPublication { get; }

		public string SingularTitle => GetSingularTitle(Culture.Current, DocumentTitleCase.Title);

		public string PluralTitle => GetPluralTitle(Culture.Current, DocumentTitleCase.Title);

		public string NewDocumentTitle => GetNewDocumentTitle(Culture.Current);

		public abstract string GetSingularTitle(Culture culture, DocumentTitleCase intent);

		public abstract string GetPluralTitle(Culture culture, DocumentTitleCase intent);

		public abstract string GetNewDocumentTitle(Culture culture);

		protected abstract DocumentKindManager CreateManagerCore(DocumentManager documentManager);

		internal DocumentKindManager CreateManager(DocumentManager documentManager) => CreateManagerCore(documentManager);

		public bool Equals(DocumentKind other) => other is not null && Name == other.Name;

		public override bool Equals(object obj) => Equals(obj as DocumentKind);

		public override int GetHashCode() => Name?.GetHashCode() ?? 0;

		public static bool operator ==(DocumentKind left, DocumentKind right) => left is null ? right is null : left.Equals(right);

		public static bool operator !=(DocumentKind left, DocumentKind right) => !(left == right);

		readonly string m_name;
	}

	public abstract class DocumentKindManager
	{
		public abstract Document CreateDocument(DocumentInfo info);
	}

	public enum ApplicationFamily
	{
		Logos,
		Liturgy,
	}

	public sealed class StandardDocumentKind : DocumentKind
	{
		internal StandardDocumentKind(string name, string singularTitle, string pluralTitle, Func<DocumentInfo, Document> createDocument)
			: base(name)
		{
			m_singularTitle = singularTitle;
			m_pluralTitle = pluralTitle;
			m_createDocument = createDocument;
		}

		public ApplicationFamily ApplicationFamily { get; private set; }

		public void SetApplicationFamily(ApplicationFamily family) => ApplicationFamily = family;

		public override bool SupportsCollaboration => false;

		public override bool SupportsPublication => false;

		public override string GetSingularTitle(Culture culture, DocumentTitleCase intent) => m_singularTitle;

		public override string GetPluralTitle(Culture culture, DocumentTitleCase intent) => m_pluralTitle;

		public override string GetNewDocumentTitle(Culture culture) => "Untitled " + m_singularTitle;

		protected override DocumentKindManager CreateManagerCore(DocumentManager documentManager) => new Manager(m_createDocument);

		sealed class Manager : DocumentKindManager
		{
			public Manager(Func<DocumentInfo, Document> createDocument) => m_createDocument = createDocument;

			public override Document CreateDocument(DocumentInfo info)
			{
				var document = m_createDocument(info);
				document.Load();
				return document;
			}

			readonly Func<DocumentInfo, Document> m_createDocument;
		}

		readonly string m_singularTitle;
		readonly string m_pluralTitle;
		readonly Func<DocumentInfo, Document> m_createDocument;
	}
}
