// Working replacement for Libronix.DigitalLibrary.Documents.PrayerList (outside code that can't be had): a prayer list document, its prayers (title, answered, the days of the week they are prayed) kept as the document's content.
using System;
using System.Collections.Generic;
using Libronix.Utility.Threading;

namespace Libronix.DigitalLibrary.Documents.PrayerList
{
	public sealed class PrayerListItem
	{
		public string Title { get; set; }

		public bool IsAnswered { get; set; }

		// empty: prayed every day
		public IReadOnlyList<DayOfWeek> ScheduledDays { get; set; } = new DayOfWeek[0];
	}

	public sealed class PrayerListDocument : Document
	{
		public static readonly DocumentKind DocumentKind = new StandardDocumentKind("PrayerList", "Prayer List", "Prayer Lists", x => new PrayerListDocument(x));

		internal PrayerListDocument(DocumentInfo info)
			: base(info)
		{
		}

		public IReadOnlyList<PrayerListItem> Items => m_items;

		public void AddItem(PrayerListItem item)
		{
			m_items.Add(item);
			IsModified = true;
		}

		protected override void LoadCore(IWorkState state) => m_items.AddRange(ReadContent<List<PrayerListItem>>());

		protected override void SaveCore() => WriteContent(m_items);

		readonly List<PrayerListItem> m_items = new List<PrayerListItem>();
	}
}
