/*
 * Exposes the process-wide StartupTracker instance to Java through IStartupTracker, forwarding its
 * properties and timer calls. The instance is captured once, at construction, so each wrapper
 * refers to whichever tracker was current at that moment.
 */
using System;

using JavaObject = Java.Lang.Object;
using JavaLong = Java.Lang.Long;

namespace Torbevex.ReaderApp.Android.Tracking
{
	/// <summary>
	/// Wraps the .NET StartupTracker with an implementation of
	/// Com.Logos.Commonlogos.Tracking.IStartupTracker.
	/// </summary>
	public class DotNetStartupTrackerWrapper : JavaObject, Com.Logos.Commonlogos.Tracking.IStartupTracker
	{
		public DotNetStartupTrackerWrapper()
		{
			m_tracker = StartupTracker.Instance;
		}

		#region Com.Logos.Commonlogos.Tracking.IStartupTracker

		public string InitialView
		{
			get { return m_tracker.InitialView; }
			set { m_tracker.InitialView = value; }
		}

		public bool RestoredState
		{
			get { return m_tracker.RestoredState; }
			set { m_tracker.RestoredState = value; }
		}

		public bool IsTimerRunning
		{
			get { return m_tracker.IsTimerRunning(); }
		}

		public void StartTimer()
		{
			m_tracker.StartTimer();
		}

		/// <summary>
		/// A missing timer result is returned to Java as a null Long. Otherwise the value is boxed
		/// into a new Java Long.
		/// </summary>
		public JavaLong StopTimer()
		{
			var result = m_tracker.StopTimer();
			return result != null
				? new JavaLong(result.Value)
				: default(JavaLong);
		}

		#endregion

		private readonly StartupTracker m_tracker;
	}
}
