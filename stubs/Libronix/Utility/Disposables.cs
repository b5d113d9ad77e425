// Working replacement for Libronix.Utility disposal helpers (outside code that can't be had): Scope and DisposableUtility.
using System;

namespace Libronix.Utility
{
	public sealed class Scope : IDisposable
	{
		public static readonly Scope Empty = new Scope(null);

		public static Scope Create<T>(T disposable) where T : IDisposable => new Scope(disposable);

		private Scope(IDisposable disposable) => m_disposable = disposable;

		public void Dispose()
		{
			IDisposable disposable = m_disposable;
			m_disposable = null;
			disposable?.Dispose();
		}

		private IDisposable m_disposable;
	}

	public static class DisposableUtility
	{
		public static void Dispose<T>(ref T value) where T : class
		{
			var disposable = value as IDisposable;
			value = null;
			disposable?.Dispose();
		}
	}
}
