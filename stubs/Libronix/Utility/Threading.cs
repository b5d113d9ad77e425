// Working replacement for Libronix.Utility.Threading (outside code that can't be had): the work state that long operations check for cancellation.
namespace Libronix.Utility.Threading
{
	public interface IWorkState
	{
		bool Canceled { get; }
	}
}
