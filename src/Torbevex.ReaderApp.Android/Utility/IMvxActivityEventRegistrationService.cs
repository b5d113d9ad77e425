/*
 * Declares a service that registers an MvvmCross event-source activity for events when it is
 * created.
 */
namespace Torbevex.ReaderApp.Android.Utility
{
	using global::Android.App;
	using MvvmCross.Platform.Droid.Views;
	using MvvmCross.Platform;

	public interface IMvxActivityEventRegistrationService
	{
		void RegisterForEventsOnCreated<T>(T activity)
			where T : Activity, IMvxEventSourceActivity;
	}
}
