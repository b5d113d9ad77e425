// Working replacement for MvvmCross's event-source activity contract (outside code that can't be had): the events an MvvmCross activity raises from its lifecycle and results.
using System;
using Android.App;
using Android.Content;

namespace MvvmCross.Platform.Core
{
	public class MvxValueEventArgs<T> : EventArgs
	{
		public MvxValueEventArgs(T value) => Value = value;

		public T Value { get; }
	}
}

namespace MvvmCross.Platform.Droid.Views
{
	using MvvmCross.Platform.Core;

	public interface IMvxEventSourceActivity
	{
		event EventHandler ResumeCalled;
		event EventHandler PauseCalled;
		event EventHandler<MvxValueEventArgs<MvxActivityResultParameters>> ActivityResultCalled;
	}

	public class MvxActivityResultParameters
	{
		public MvxActivityResultParameters(int requestCode, Result resultCode, Intent data)
		{
			RequestCode = requestCode;
			ResultCode = resultCode;
			Data = data;
		}

		public int RequestCode { get; }
		public Result ResultCode { get; }
		public Intent Data { get; }
	}
}
