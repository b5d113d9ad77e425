/*
 * Times a single startup interval for a lazily created shared instance, guarding its stopwatch
 * with a lock. StartTimer replaces any current stopwatch, and StopTimer stops it, reports the
 * elapsed milliseconds and raises TimerStopped.
 */
using System;
using System.Diagnostics;
using Libronix.Utility;

namespace Torbevex.ReaderApp.Android
{
	public class StartupTracker
	{
		public static StartupTracker Instance => s_instance ?? (s_instance = new StartupTracker());

		public string InitialView { get; set; }

		public bool RestoredState { get; set; }

		public void StartTimer()
		{
			lock (m_lock)
				m_stopwatch = Stopwatch.StartNew();
		}

		public bool IsTimerRunning()
		{
			lock (m_lock)
				return m_stopwatch?.IsRunning ?? false;
		}

		public long? StopTimer()
		{
			long elapsedMilliseconds;
			lock (m_lock)
			{
				if (m_stopwatch == null)
					return null;

				m_stopwatch.Stop();
				elapsedMilliseconds = m_stopwatch.ElapsedMilliseconds;
				// Clearing the stopwatch makes a repeated StopTimer return null without raising
				// the event, and makes IsTimerRunning report false.
				m_stopwatch = null;
			}
			// The event is raised after the lock is released, so handlers run without holding it.
			TimerStopped.Raise(this, new GenericEventArgs<long>(elapsedMilliseconds));
			return elapsedMilliseconds;
		}

		public event EventHandler<GenericEventArgs<long>> TimerStopped;

		private StartupTracker()
		{
			m_lock = new object();
		}

		private static StartupTracker s_instance;
		private Stopwatch m_stopwatch;
		private object m_lock;
	}
}
