/*
 * Drives the sync manager registered as "Logos.SyncManager" against in-memory Java sync components
 * added to CommonLogosServices' component managers, and checks the conversions between Java and
 * .NET sync types. AddComponents gives each test its own client name. Items are changed on the
 * repository or service side, a sync runs, and the other side is read back as JSON. Synchronous
 * runs are checked directly; SyncNow, sign-in and licence broadcasts are awaited with WaitFor,
 * which wakes on state-change callbacks. Each test removes its components, listeners and settings
 * in finally, since the managers are shared by the collection's tests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using AndroidX.LocalBroadcastManager.Content;
using Com.Logos.Commonlogos;
using Com.Logos.Sync.Client;
using Logos.AccountServices.V1.Client.Dtos.Users;
using Logos.Mobile.Accounts;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using Torbevex.ReaderApp.Android.Sync;
using Torbevex.ReaderApp.Core;
using Torbevex.ReaderApp.Core.ViewModels;
using Xunit;
using JavaFavorite = Com.Logos.Documents.Contracts.Favorites.FavoritesSyncItem;

namespace Torbevex.ReaderApp.Android.Tests
{
	[Collection(HostCollection.Name)]
	public sealed class SyncTests
	{
		public SyncTests(HostFixture host) => m_host = host;

		[Fact]
		public void SyncNowSynchronousMovesItemsBothWaysAndTellsStateListeners()
		{
			var sync = m_host.GetService<SyncManagerBase>("Logos.SyncManager");
			var (name, repository, service) = AddComponents(CommonLogosServices.FavoritesManager);
			var states = new List<(SyncManagerState Told, SyncManagerState State)>();
			// The listener reads sync.State inside the callback, so the test can check that the
			// state is already set when listeners are told.
			var listener = new StateListener(x => { var state = sync.State; lock (states) states.Add((x, state)); });
			sync.AddStateChangedListener(listener);
			try
			{
				Mvx.Resolve<AppModel>().AddLicensedSyncClients();
				// Called twice; the single client state asserted below shows that the second call
				// adds no duplicate.
				Mvx.Resolve<AppModel>().AddLicensedSyncClients();
				// The extra pinned field is checked on the service side after the upload,
				// alongside the title.
				repository.ChangeItem(Favorite(name + "-up", "Up", ",\"pinned\":7"));
				service.ChangeItem(Favorite(name + "-down", "Down"));

				Assert.True(sync.SyncNowSynchronous(new List<string> { name }));

				var up = JObject.Parse(service.GetItem(name + "-up").ToJson());
				Assert.Equal("Up", (string) up["title"]);
				Assert.Equal(7, (int) up["pinned"]);
				Assert.Equal("Down", (string) JObject.Parse(repository.GetSyncItem(name + "-down").ToJson())["title"]);
				// After one item goes up and one comes down, the repository's item milestone is
				// expected at revision 2.
				Assert.Equal(2L, repository.LastKnownMilestones.ItemMilestone.RevisionNumber.LongValue());
				Assert.Single(sync.SyncClientStates, x => x.Name == name && !x.Failed);
				lock (states)
				{
					Assert.All(states, x => Assert.Equal(x.Told, x.State));
					// Pairs each notification with the next one; some Syncing must be followed
					// directly by Waiting.
					Assert.Contains((Java(Logos.Sync.Client.SyncManagerState.Syncing), Java(Logos.Sync.Client.SyncManagerState.Waiting)), states.Zip(states.Skip(1), (x, y) => (x.Told, y.Told)));
				}

				service.ChangeItem(Favorite(name + "-down", "Down again"));
				// SyncNow returns without waiting for the sync, so WaitFor checks the repository
				// again after each state change.
				WaitFor(sync, () => (string) JObject.Parse(repository.GetSyncItem(name + "-down").ToJson())["title"] == "Down again", sync.SyncNow);
				// One unknown client name makes the whole synchronous run report false.
				Assert.False(sync.SyncNowSynchronous(new List<string> { name, name + "-missing" }));
			}
			finally
			{
				sync.RemoveStateChangedListener(listener);
				RemoveComponents(CommonLogosServices.FavoritesManager, name);
			}
		}

		[Fact]
		public void LicenceBroadcastAddsClientsAndSyncsWhenSignedInElseAtSignIn()
		{
			var sync = m_host.GetService<SyncManagerBase>("Logos.SyncManager");
			var authentication = Mvx.Resolve<AuthenticationManager>();
			var (first, firstRepository, firstService) = AddComponents(CommonLogosServices.ReadingProgressManager);
			var (second, secondRepository, secondService) = AddComponents(CommonLogosServices.ReadingProgressManager);
			try
			{
				// While signed out, a licence broadcast must not add the client yet.
				authentication.SignOut();
				firstRepository.ChangeItem(Favorite(first, "First"));
				Broadcast("LicenseManager.ACTION_LICENSE_FILE_CHANGED");
				Assert.DoesNotContain(sync.SyncClientStates, x => x.Name == first);

				// Signing in is expected to add the licensed client and sync it; the wait ends
				// once the service holds the item.
				WaitFor(sync, () => firstService.GetItem(first) != null, () => authentication.SetSignedInUser(new UserDto { Id = 5005 }, false, null));
				Assert.Contains(sync.SyncClientStates, x => x.Name == first);

				secondRepository.ChangeItem(Favorite(second, "Second"));
				// While signed in, the broadcast alone is expected to add the second client and
				// sync its pending item.
				WaitFor(sync, () => secondService.GetItem(second) != null, () => Broadcast("LicenseManager.ACTION_LICENSE_FILE_CHANGED"));
				Assert.Contains(sync.SyncClientStates, x => x.Name == second);
			}
			finally
			{
				authentication.SignOut();
				RemoveComponents(CommonLogosServices.ReadingProgressManager, first, second);
			}
		}

		[Fact]
		public void AFailedClientIsMarkedAndLoggedWhileTheOthersSync()
		{
			var sync = m_host.GetService<SyncManagerBase>("Logos.SyncManager");
			var (failing, _, failingService) = AddComponents(CommonLogosServices.PreferencesManager);
			var (working, workingRepository, workingService) = AddComponents(CommonLogosServices.PreferencesManager);
			var log = new LogListener();
			try
			{
				Mvx.Resolve<AppModel>().AddLicensedSyncClients();
				// Setting Failure makes this service fail. The run reports false, but the other
				// client is still expected to sync.
				failingService.Failure = new InvalidOperationException("server down");
				workingRepository.ChangeItem(Favorite(working, "Working"));

				Assert.False(sync.SyncNowSynchronous(new List<string> { failing, working }));

				Assert.NotNull(workingService.GetItem(working));
				Assert.Contains(sync.SyncClientStates, x => x.Name == failing && x.Failed);
				Assert.Contains(sync.SyncClientStates, x => x.Name == working && !x.Failed);
				// Added after the sync, so the log holds only the output written from here on.
				Trace.Listeners.Add(log);
				Broadcast("LOG_SYNC_MANAGER_STATUS");
				Assert.Contains("Sync manager state: Waiting", log.Text);
				Assert.Contains("Sync client " + failing + ": failed", log.Text);
				Assert.Contains("Sync client " + working + ": ok", log.Text);
			}
			finally
			{
				Trace.Listeners.Remove(log);
				failingService.Failure = null;
				RemoveComponents(CommonLogosServices.PreferencesManager, failing, working);
			}
		}

		[Fact]
		public void AnItemTypeInNeitherMapIsNotSupported()
		{
			// Subclasses that neither conversion map knows throw NotSupportedException in both
			// directions.
			Assert.Throws<NotSupportedException>(() => SyncConversionUtility.ConvertToDotNetSyncItem(new UnmappedJavaSyncItem("{\"id\":\"x\"}")));
			Assert.Throws<NotSupportedException>(() => SyncConversionUtility.ConvertToJavaSyncItem(new UnmappedSyncItem { Id = "x" }));
		}

		[Fact]
		public void SubmitResultsMilestonesAndPermissionsConvertBothWays()
		{
			var javaResult = new Com.Logos.Sync.SyncSubmitResult
			{
				V = 2,
				Rev = new Java.Lang.Long(41),
				Success = new List<string> { "ok-1" },
				Conflicts = new List<Com.Logos.Sync.SyncConflict>
				{
					new Com.Logos.Sync.SyncConflict
					{
						SubmittedItemId = "c-1",
						Recommendation = Com.Logos.Sync.SyncConflictResolution.ForValue((int) Logos.Sync.SyncConflictResolution.UseConflictingItem),
						SubmittedItem = Favorite("c-1", "Mine"),
						ConflictingItem = Favorite("c-1", "Theirs"),
					},
				},
				Errors = new List<Com.Logos.Sync.SyncError> { new Com.Logos.Sync.SyncError { Id = "e-1", Code = 409, Msg = "bad", Details = "{\"field\":\"title\"}" } },
			};

			var result = SyncConversionUtility.ConvertToDotNetSyncSubmitResult(javaResult);
			Assert.Equal((2, 41L, "ok-1"), (result.Version, result.NewRevisionNumber.Value, result.SuccessfulItemIds.Single()));
			var conflict = result.Conflicts.Single();
			// The Java recommendation was built from this .NET value, so converting it back must
			// give the same value.
			Assert.Equal(Logos.Sync.SyncConflictResolution.UseConflictingItem, conflict.Recommendation);
			Assert.Equal("Theirs", ((Logos.Documents.Contracts.Favorites.FavoritesSyncItem) conflict.ConflictingItem).Title);
			// No original item was set on the Java conflict, so none comes out.
			Assert.Null(conflict.OriginalItem);
			var error = result.Errors.Single();
			// The error's Details JSON string becomes an object whose field can be read by name.
			Assert.Equal(("e-1", 409, "bad", "title"), (error.SubmittedItemId, error.ErrorCode, error.ErrorMessage, (string) error.Details["field"]));

			var back = SyncConversionUtility.ConvertToJavaSyncSubmitResult(result);
			Assert.Equal((2, 41L, "ok-1"), (back.V, back.Rev.LongValue(), back.Success.Single()));
			Assert.Equal(javaResult.Conflicts[0].Recommendation, back.Conflicts[0].Recommendation);
			Assert.Equal("Mine", (string) JObject.Parse(back.Conflicts[0].SubmittedItem.ToJson())["title"]);
			// On the way back, Details is written out as JSON text again.
			Assert.Equal("title", (string) JObject.Parse(back.Errors[0].Details.ToString())["field"]);

			var milestones = SyncConversionUtility.ConvertToDotNetSyncMilestones(new Com.Logos.Sync.SyncMilestones
			{
				ItemMilestone = Com.Logos.Sync.SyncMilestone.FromRevisionNumberAndItemId(new Java.Lang.Long(9), "i-9"),
			});
			Assert.Equal((9L, "i-9"), (milestones.ItemMilestone.Value.RevisionNumber.Value, milestones.ItemMilestone.Value.ItemId));
			// A permission milestone that was never set stays null after the round trip.
			Assert.Null(SyncConversionUtility.ConvertToJavaSyncMilestones(milestones).PermissionMilestone);
			var permission = SyncConversionUtility.ConvertToJavaSyncPermission(SyncConversionUtility.ConvertToDotNetSyncPermission(
				new Com.Logos.Sync.SyncPermission { Id = "p-1", Rev = new Java.Lang.Long(3), Access = true }));
			Assert.Equal(("p-1", 3L, true), (permission.Id, permission.Rev.LongValue(), permission.Access));
		}

		[Fact]
		public void ReadingPlansAndResourceSyncAreClientsOnlyWhenConfigured()
		{
			var provider = Mvx.Resolve<IPlatformSyncClientProvider>();
			var readingPlans = CommonLogosServices.ProductConfiguration.ReadingPlans;
			var registrationId = CommonLogosServices.RegistrationManager.AppRegistrationId;
			try
			{
				// Both settings are saved above and put back in finally, since
				// ProductConfiguration and RegistrationManager are shared host state.
				CommonLogosServices.ProductConfiguration.ReadingPlans = false;
				CommonLogosServices.RegistrationManager.AppRegistrationId = -1;
				// With reading plans off and registration id -1, HighlightingStyle and
				// ResourceUses still appear, but neither ReadingPlan nor MobileResources does.
				var names = provider.CreateClients(null).Select(x => x.Name).ToList();
				Assert.Contains("HighlightingStyle", names);
				Assert.Contains("ResourceUses", names);
				Assert.DoesNotContain("ReadingPlan", names);
				Assert.DoesNotContain("MobileResources", names);

				CommonLogosServices.ProductConfiguration.ReadingPlans = true;
				CommonLogosServices.RegistrationManager.AppRegistrationId = 12;
				names = provider.CreateClients(null).Select(x => x.Name).ToList();
				Assert.Contains("ReadingPlan", names);
				Assert.Contains("MobileResources", names);
			}
			finally
			{
				CommonLogosServices.ProductConfiguration.ReadingPlans = readingPlans;
				CommonLogosServices.RegistrationManager.AppRegistrationId = registrationId;
			}
		}

		[Fact]
		public void TheWrapperBeforeASyncManagerIsSetIsWaitingWithNoClients()
		{
			// For a freshly constructed wrapper, SyncNow must not throw, a synchronous run reports
			// false, the state is Waiting and there are no clients.
			var wrapper = new DotNetSyncManagerWrapper();
			wrapper.SyncNow();
			Assert.False(wrapper.SyncNowSynchronous(new List<string>()));
			Assert.Equal(Java(Logos.Sync.Client.SyncManagerState.Waiting), wrapper.State);
			Assert.Empty(wrapper.SyncClientStates);
		}

		static (string Name, MemorySyncClientRepository Repository, MemorySyncService Service) AddComponents(SyncComponentsManager manager)
		{
			// The Guid keeps names distinct among the components in the shared static managers.
			var name = "jsync-" + Guid.NewGuid().ToString("N");
			var components = new SyncClientComponents(name, new MemorySyncClientRepository(name), new MemorySyncService(name));
			manager.Components.Add(components);
			// Casts back to the memory types the components were built with, so tests can change
			// items and set failures.
			return (name, (MemorySyncClientRepository) components.SyncClientRepository, (MemorySyncService) components.SyncService);
		}

		static void RemoveComponents(SyncComponentsManager manager, params string[] names)
		{
			// ToList takes a snapshot, so removing items does not change the collection being
			// enumerated.
			foreach (var components in manager.Components.Where(x => names.Contains(x.Name)).ToList())
				manager.Components.Remove(components);
		}

		/// <summary>
		/// Builds the JSON by concatenation, so nothing is escaped. moreFields must start with a
		/// comma, and id and title must hold no quotes or backslashes.
		/// </summary>
		static JavaFavorite Favorite(string id, string title, string moreFields = "") => new JavaFavorite("{\"id\":\"" + id + "\",\"title\":\"" + title + "\"" + moreFields + "}");

		/// <summary>
		/// Listener callbacks and wrapper state use Java SyncManagerState values, so .NET states
		/// are converted before comparing.
		/// </summary>
		static SyncManagerState Java(Logos.Sync.Client.SyncManagerState state) => SyncConversionUtility.ConvertToJavaSyncManagerState(state);

		/// <summary>
		/// Sent through LocalBroadcastManager on the application context, so it reaches receivers
		/// registered with that manager.
		/// </summary>
		static void Broadcast(string action) => LocalBroadcastManager.GetInstance(global::Android.App.Application.Context).SendBroadcast(new global::Android.Content.Intent(action));

		// Does the action, then waits (10 s at most) on the sync manager's state changes until done is true.
		static void WaitFor(SyncManagerBase sync, Func<bool> done, Action action)
		{
			// The semaphore counts every release, so a state change that fires while done() runs
			// is not lost.
			using var changed = new SemaphoreSlim(0);
			var listener = new StateListener(_ => changed.Release());
			// The listener goes on before the action runs, so no change the action causes is
			// missed.
			sync.AddStateChangedListener(listener);
			try
			{
				action();
				var deadline = DateTime.UtcNow.AddSeconds(10);
				// Each wait gets only the time left. Math.Max clamps that at zero, so after the
				// deadline Wait returns false at once instead of throwing on a negative timeout.
				while (!done())
					Assert.True(changed.Wait(TimeSpan.FromTicks(Math.Max(0, (deadline - DateTime.UtcNow).Ticks))), "timed out");
			}
			finally
			{
				sync.RemoveStateChangedListener(listener);
			}
		}

		/// <summary>
		/// Derives from Java.Lang.Object so that a .NET class can implement the Java listener
		/// interface and be handed to Java code.
		/// </summary>
		sealed class StateListener : Java.Lang.Object, ISyncManagerStateChangedListener
		{
			public StateListener(Action<SyncManagerState> onStateChanged) => m_onStateChanged = onStateChanged;

			public void OnStateChanged(SyncManagerState state) => m_onStateChanged(state);

			readonly Action<SyncManagerState> m_onStateChanged;
		}

		/// <summary>
		/// Collects everything written through Trace while it is in Trace.Listeners.
		/// </summary>
		sealed class LogListener : TraceListener
		{
			public string Text => m_text.ToString();

			public override void Write(string message) => m_text.Append(message);

			public override void WriteLine(string message) => m_text.AppendLine(message);

			readonly System.Text.StringBuilder m_text = new System.Text.StringBuilder();
		}

		/// <summary>
		/// A Java sync item type with no entry in the conversion maps.
		/// </summary>
		sealed class UnmappedJavaSyncItem : Com.Logos.Sync.SyncItem
		{
			public UnmappedJavaSyncItem(string json)
				: base(json)
			{
			}
		}

		sealed class UnmappedSyncItem : Logos.Sync.SyncItem
		{
		}

		readonly HostFixture m_host;
	}
}
