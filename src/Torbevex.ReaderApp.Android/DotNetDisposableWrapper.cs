/*
 * Lets Java code close a .NET object: Close disposes the wrapped IDisposable and does nothing when
 * it is null.
 */
using System;

namespace Torbevex.ReaderApp.Android
{
	public sealed class DotNetDisposableWrapper : Java.Lang.Object, Java.IO.ICloseable
	{
		public DotNetDisposableWrapper(IDisposable disposable)
		{
			m_disposable = disposable;
		}

		public void Close()
		{
			m_disposable?.Dispose();
		}

		readonly IDisposable m_disposable;
	}
}
