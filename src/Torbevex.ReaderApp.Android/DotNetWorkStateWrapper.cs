/*
 * Adapts a .NET work state to the Java WorkState type, reading the wrapped state's Canceled flag
 * on every cancellation query.
 */
using Com.Logos.Utility;
using Libronix.Utility.Threading;

namespace Torbevex.ReaderApp.Android
{
	public sealed class DotNetWorkStateWrapper : WorkState
	{
		public DotNetWorkStateWrapper(IWorkState dotNetWorkState)
		{
			m_dotNetWorkState = dotNetWorkState;
		}

		public override bool IsCancelled => m_dotNetWorkState.Canceled;

		readonly IWorkState m_dotNetWorkState;
	}
}
