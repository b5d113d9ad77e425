// Working replacement for MvvmCross's trace (outside code that can't be had): the debug trace a setup creates; the setup reports its steps to it.
using System;

namespace MvvmCross.Platform.Platform
{
	/// <summary>
	/// Only Diagnostic exists in this stub; MvvmCross also defines Warning and Error.
	/// </summary>
	public enum MvxTraceLevel
	{
		Diagnostic,
	}

	public interface IMvxTrace
	{
		void Trace(MvxTraceLevel level, string tag, Func<string> message);
		void Trace(MvxTraceLevel level, string tag, string message);
		void Trace(MvxTraceLevel level, string tag, string message, params object[] args);
	}
}
