using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Util;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform.Exceptions;

namespace Torbevex.ReaderApp.Android.Utility
{
    public static class MvxAndroidSetupSingletonUtility
    {
        /// <summary>
        /// Initializes MvvmCross in a safe way, awaiting initialization by a parallel thread if it
        /// is already in progress. This is used because on Android, both the service and the app
        /// can be initialized in parallel, causing exceptions due to MvvmCross not being
        /// initialized safely.
        /// </summary>
        /// <remarks>
        /// This ensures that MvvmCross is initialized on at least one thread, and will await
        /// initialization on other threads until that thread is complete.
        /// </remarks>
        public static async Task SafeEnsureInitialized()
        {
            // Stays null for the call that becomes the initializer; it is set only when another
            // call is already initializing.
            TaskCompletionSource<bool> waiter = null;
            lock (s_lock)
            {
                // if there is already an initializer, add to our list and wait until they are done
                if (s_awaitingInitializers != null)
                {
                    // One completion source per waiting call. It is completed with true after a
                    // successful initialization, or faulted with the initializer's exception.
                    waiter = new TaskCompletionSource<bool>();
                    s_awaitingInitializers.Add(waiter);
                    global::Android.Util.Log.Debug(Tag, "SafeEnsureInitialized: Adding waiter, waiting count = " + s_awaitingInitializers.Count);
                }
                else
                {
                    global::Android.Util.Log.Debug(Tag, "SafeEnsureInitialized: No current waiters");

                    // there is no initializer, so we are the initializer --
                    s_awaitingInitializers = new List<TaskCompletionSource<bool>>();
                }
            }

            if (waiter != null)
            {
                await waiter.Task;
                return;
            }

            // keep on trying until we succeed or an unexpected exception occurs
            while (true)
            {
                try
                {
                    global::Android.Util.Log.Debug(Tag, "SafeEnsureInitialized: Trying EnsureInitialized()");

                    MvxAndroidSetupSingleton.EnsureSingletonAvailable(global::Android.App.Application.Context).EnsureInitialized();

                    // if there are awaiting initializers, notify them that it is done, and clear the list
                    List<TaskCompletionSource<bool>> copy;
                    // The list is taken and cleared under the lock. A call arriving after this
                    // point becomes a new initializer instead of joining a list that is about to
                    // be completed.
                    lock (s_lock)
                    {
                        copy = s_awaitingInitializers;
                        s_awaitingInitializers = null;
                    }

                    if (copy != null)
                    {
                        global::Android.Util.Log.Debug(Tag, "SafeEnsureInitialized: Success, posting completion result to " + copy.Count + " waiters");
                        // The results are set inside a callback posted to the application's
                        // synchronization context, not on this thread. Waiters are released only
                        // when that context runs it, which can be after this method returns.
                        Application.SynchronizationContext.Post(ignored =>
                        {
                            foreach (var tcs in copy)
                                tcs.SetResult(true);
                        }, null);
                    }

                    break;
                }
                catch (MvxException ex)
                {
                    // another thread might already be initializing MvvmCross, so wait and try again. we will assume that is what happened here
                    global::Android.Util.Log.Debug(Tag, "Caught MvxException, assuming it is 'Multiple initialize calls made': " + ex);
                }
                catch (Exception ex)
                {
                    // an unexpected exception: fail the waiters and clear the list, so that a later call initializes again
                    List<TaskCompletionSource<bool>> copy;
                    lock (s_lock)
                    {
                        copy = s_awaitingInitializers;
                        s_awaitingInitializers = null;
                    }

                    // Every waiter receives the same exception object. The rethrow then keeps the
                    // original stack trace for this caller.
                    foreach (var tcs in copy)
                        tcs.SetException(ex);
                    throw;
                }

                // wait and then try again
                await Task.Delay(TimeSpan.FromSeconds(1));
            }
        }

        /// <summary>
        /// Null when no initialization is running; otherwise the callers waiting on the current
        /// initializer. Read and written only under s_lock.
        /// </summary>
        private static List<TaskCompletionSource<bool>> s_awaitingInitializers;

        private static readonly object s_lock = new object();

        private static readonly string Tag = nameof(MvxAndroidSetupSingletonUtility);
    }
}
