// Working replacement for MvvmCross's application base (outside code that can't be had): the app the setup creates, registers and initializes.
namespace MvvmCross.Core.ViewModels
{
	public interface IMvxApplication
	{
		void Initialize();
	}

	public abstract class MvxApplication : IMvxApplication
	{
		public virtual void Initialize()
		{
		}
	}
}
