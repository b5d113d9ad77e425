// Working replacement for Libronix.DigitalLibrary.Documents.PassageList (outside code that can't be had): a passage list document, an ordered list of headings and references kept as the document's content; its references are the document's references.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Libronix.DataTypes;
using Libronix.Utility;
using Libronix.Utility.Threading;

namespace Libronix.DigitalLibrary.Documents.PassageList
{
	public enum PassageListItemKind
	{
		Reference,
		Heading,
	}

	public sealed class PassageListItem
	{
		public PassageListItem(DataTypeReference reference)
		{
			Kind = PassageListItemKind.Reference;
			Reference = reference;
		}

		public PassageListItem(string heading)
		{
			Kind = PassageListItemKind.Heading;
			Heading = heading;
		}

		public PassageListItemKind Kind { get; }

		public DataTypeReference Reference { get; }

		public string Heading { get; }
	}

	public sealed class PassageListDocument : Document
	{
		public static readonly DocumentKind DocumentKind = new StandardDocumentKind("PassageList", "Passage List", "Passage Lists", x => new PassageListDocument(x));

		internal PassageListDocument(DocumentInfo info)
			: base(info)
		{
		}

		public IReadOnlyList<PassageListItem> Items => m_items;

		public int ItemCount => m_items.Count;

		public override ReadOnlyCollection<DataTypeReference> References => m_items.Select(x => x.Reference).WhereNotNull().ToReadOnlyCollection();

		public void AddItem(PassageListItem item)
		{
			m_items.Add(item);
			IsModified = true;
		}

		protected override void LoadCore(IWorkState state) =>
			m_items.AddRange(ReadContent<List<string[]>>().Select(x => x[0] == "R" ? new PassageListItem(DataTypeUtility.TryLoadReference(x[1])) : new PassageListItem(x[1])));

		protected override void SaveCore() =>
			WriteContent(m_items.Select(x => x.Kind == PassageListItemKind.Reference ? new[] { "R", x.Reference.SaveToString() } : new[] { "H", x.Heading }));

		readonly List<PassageListItem> m_items = new List<PassageListItem>();
	}
}
