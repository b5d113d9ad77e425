// Working replacement for Libronix.Utility.IfNotNull (outside code that can't be had): null-propagating helpers.
using System;

namespace Libronix.Utility.IfNotNull
{
	public static class IfNotNullExtensionMethods
	{
		public static TResult IfNotNull<T, TResult>(this T value, Func<T, TResult> fn) where T : class => value == null ? default(TResult) : fn(value);

		public static TResult IfNotNull<T, TResult>(this T? value, Func<T, TResult> fn) where T : struct => value.HasValue ? fn(value.Value) : default(TResult);
	}
}
