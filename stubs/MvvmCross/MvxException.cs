// Working replacement for MvvmCross's MvxException (outside code that can't be had): the exception the IoC container and the setup singleton throw.
using System;

namespace MvvmCross.Platform.Exceptions
{
	public class MvxException : Exception
	{
		/// <summary>
		/// Only a plain message is taken here; MvvmCross's MvxException also has constructors for a
		/// format with arguments and for an inner exception.
		/// </summary>
		public MvxException(string message)
			: base(message)
		{
		}
	}
}
