using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Libronix.DigitalLibrary.Documents;
using Libronix.DigitalLibrary.Documents.PrayerList;
using MvvmCross.Platform;

namespace Torbevex.ReaderApp.Core.ViewModels.Prayers
{
	public enum PrayerListCardStatus
	{
		/// <summary>The prayer list has no prayers.</summary>
		Empty,

		/// <summary>Every prayer of the prayer list is answered.</summary>
		AllAnswered,

		/// <summary>The card shows the prayers of its day.</summary>
		Scheduled,
	}

	/// <summary>
	/// The home page card of a prayer list: the prayers of the next day (from today on) on which any are prayed.
	/// </summary>
	public sealed class PrayerListCard
	{
		public string DocumentId { get; set; }

		public string Title { get; set; }

		public bool IsToday { get; set; }

		public string Day { get; set; }

		public IReadOnlyList<string> Prayers { get; set; }

		public int MoreCount { get; set; }

		public PrayerListCardStatus Status { get; set; }
	}

	public sealed class PrayerListCardProvider
	{
		public Task<IReadOnlyList<PrayerListCard>> GetCardsAsync(CancellationToken cancellationToken)
		{
			return Task.Run<IReadOnlyList<PrayerListCard>>(() =>
			{
				var documentManager = Mvx.Resolve<DocumentManager>();
				var today = DateTime.Today;
				return documentManager.GetDocuments(PrayerListDocument.DocumentKind)
					.OrderBy(x => x.Title, StringComparer.CurrentCultureIgnoreCase)
					.Select(info => CreateCard(info, (PrayerListDocument) info.Open(), today))
					.ToList();
			}, cancellationToken);
		}

		private static PrayerListCard CreateCard(DocumentInfo info, PrayerListDocument document, DateTime today)
		{
			var card = new PrayerListCard { DocumentId = info.DocumentId, Title = info.Title, Prayers = new string[0] };
			var unanswered = document.Items.Where(x => !x.IsAnswered).ToList();
			if (document.Items.Count == 0 || unanswered.Count == 0)
			{
				card.Status = document.Items.Count == 0 ? PrayerListCardStatus.Empty : PrayerListCardStatus.AllAnswered;
				return card;
			}

			// every unanswered prayer is prayed on at least one day of the week, so one of the next seven days has prayers
			var day = Enumerable.Range(0, 7).Select(x => today.AddDays(x)).First(x => unanswered.Any(item => IsPrayedOn(item, x.DayOfWeek)));
			var prayers = unanswered.Where(x => IsPrayedOn(x, day.DayOfWeek)).Select(x => x.Title).ToList();

			card.Status = PrayerListCardStatus.Scheduled;
			card.IsToday = day == today;
			card.Day = CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(day.DayOfWeek);
			card.Prayers = prayers.Take(c_maxPrayersShown).ToList();
			card.MoreCount = prayers.Count - card.Prayers.Count;
			return card;
		}

		private static bool IsPrayedOn(PrayerListItem item, DayOfWeek dayOfWeek) => item.ScheduledDays.Count == 0 || item.ScheduledDays.Contains(dayOfWeek);

		const int c_maxPrayersShown = 3;
	}
}
