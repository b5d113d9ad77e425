/*
 * Exercises three host services through the shared HostFixture: prayer-list cards, the startup
 * tracker and environment setup. Prayer lists are created and saved through the MvvmCross-resolved
 * DocumentManager, and their cards are then read back by document id from the
 * "Logos.PrayerListApi" service. The startup test times through the host service but listens on
 * the tracker's static instance. In finally it stops that timer, removes the handler and clears
 * its properties, so later tests in the collection start from a stopped, empty tracker.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Com.Logos.Commonlogos;
using Com.Logos.Commonlogos.Tracking;
using Com.Torbevex.Homepageprayerlistapi;
using Libronix.DigitalLibrary.Documents;
using Libronix.DigitalLibrary.Documents.PrayerList;
using Libronix.Utility;
using MvvmCross.Platform;
using Xunit;

namespace Torbevex.ReaderApp.Android.Tests
{
	[Collection(HostCollection.Name)]
	public sealed class PrayerListAndStartupTests
	{
		public PrayerListAndStartupTests(HostFixture host) => m_host = host;

		[Fact]
		public void PrayerListsGiveTheCardOfEachPrayerList()
		{
			string title = "Prayers " + Guid.NewGuid().ToString("N");
			// Five items, B answered and none scheduled, so the card counts as today. It is
			// expected to list the first three unanswered titles, A, C and D, and to report the
			// fourth unanswered one, E, as MoreCount 1.
			string id = CreatePrayerList(title, Item("A"), Item("B", answered: true), Item("C"), Item("D"), Item("E"));

			var card = GetCard(id);

			Assert.Equal(title, card.Title);
			Assert.True(card.IsToday);
			Assert.Equal(DateTime.Today.DayOfWeek.ToString(), card.Day);
			Assert.Equal(new[] { "A", "C", "D" }, card.Prayers);
			Assert.Equal(1, card.MoreCount);
			Assert.Equal(2, card.Status);
		}

		[Fact]
		public void PrayerListCardsShowTheNextDayWithPrayersOrWhyNone()
		{
			var today = DateTime.Today;
			// The four-days-out item is added before the two-days-out one. The expected Day and
			// Prayers therefore show that the card takes the nearest scheduled day rather than the
			// first item; the answered item is left out.
			string scheduledId = CreatePrayerList("Later " + Guid.NewGuid().ToString("N"),
				Item("in four days", days: today.AddDays(4).DayOfWeek), Item("in two days", days: today.AddDays(2).DayOfWeek), Item("done", answered: true));
			string answeredId = CreatePrayerList("Answered " + Guid.NewGuid().ToString("N"), Item("done", answered: true));
			string emptyId = CreatePrayerList("Empty " + Guid.NewGuid().ToString("N"));

			var scheduled = GetCard(scheduledId);
			Assert.False(scheduled.IsToday);
			Assert.Equal(today.AddDays(2).DayOfWeek.ToString(), scheduled.Day);
			Assert.Equal(new[] { "in two days" }, scheduled.Prayers);
			Assert.Equal(0, scheduled.MoreCount);
			Assert.Equal(2, scheduled.Status);

			// The expected statuses differ by case: 2 for a list with pending prayers, 1 when
			// every item is answered and 0 when the list has no items.
			var answered = GetCard(answeredId);
			Assert.Equal(1, answered.Status);
			Assert.Empty(answered.Prayers);

			var empty = GetCard(emptyId);
			Assert.Equal(0, empty.Status);
			Assert.Empty(empty.Prayers);
		}

		[Fact]
		public void StartupTrackerTimesFromStartToStop()
		{
			var tracker = m_host.GetService<IStartupTracker>("Logos.StartupTracker");
			long? stopped = null;
			EventHandler<GenericEventArgs<long>> handler = (sender, e) => stopped = e.Value;
			// The test subscribes on the static instance but times through the host service, so
			// the raised value must equal the returned elapsed time for both to be the same
			// tracker.
			StartupTracker.Instance.TimerStopped += handler;
			try
			{
				var stopwatch = Stopwatch.StartNew();
				tracker.StartTimer();
				Assert.True(tracker.IsTimerRunning);
				Thread.Sleep(50);
				long elapsed = tracker.StopTimer().LongValue();
				stopwatch.Stop();

				// The stopwatch starts before StartTimer and stops after StopTimer, so its reading
				// is the upper bound; the 50 ms sleep gives the lower bound.
				Assert.InRange(elapsed, 50, stopwatch.ElapsedMilliseconds);
				Assert.False(tracker.IsTimerRunning);
				Assert.Null(tracker.StopTimer());
				Assert.Equal(elapsed, stopped);

				tracker.InitialView = "Home";
				tracker.RestoredState = true;
				var other = m_host.GetService<IStartupTracker>("Logos.StartupTracker");
				Assert.Equal("Home", other.InitialView);
				Assert.True(other.RestoredState);
			}
			finally
			{
				StartupTracker.Instance.TimerStopped -= handler;
				StartupTracker.Instance.StopTimer();
				StartupTracker.Instance.InitialView = null;
				StartupTracker.Instance.RestoredState = false;
			}
		}

		[Fact]
		public async Task EnsureSetupFromAnotherThreadReturnsWithoutASecondSetup()
		{
			var setupManager = m_host.GetService<IEnvironmentSetupManager>("Logos.EnvironmentSetupManager");
			var documentManager = Mvx.Resolve<DocumentManager>();

			// Each call runs on a pool thread, and WaitAsync throws TimeoutException after 10 s,
			// so a hang fails the test instead of blocking the run. Getting the same
			// DocumentManager afterwards shows that the second call registered no new one.
			await Task.Run(setupManager.EnsureSetup).WaitAsync(TimeSpan.FromSeconds(10));
			await Task.Run(setupManager.EnsureSetup).WaitAsync(TimeSpan.FromSeconds(10));

			Assert.Same(documentManager, Mvx.Resolve<DocumentManager>());
		}

		static PrayerListItem Item(string title, bool answered = false, params DayOfWeek[] days) =>
			new PrayerListItem { Title = title, IsAnswered = answered, ScheduledDays = days };

		static string CreatePrayerList(string title, params PrayerListItem[] items)
		{
			var document = (PrayerListDocument) Mvx.Resolve<DocumentManager>().CreateNewDocument(PrayerListDocument.DocumentKind);
			document.Title = title;
			foreach (var item in items)
				document.AddItem(item);
			document.Save();
			return document.Info.DocumentId;
		}

		/// <summary>
		/// Cards from other tests stay in the shared host, so the card is picked by document id,
		/// and Assert.Single fails if none or several match.
		/// </summary>
		PrayerListDto GetCard(string documentId) =>
			Assert.Single(m_host.GetService<IPrayerListApi>("Logos.PrayerListApi").PrayerLists, x => x.DocumentId == documentId);

		readonly HostFixture m_host;
	}
}
