/*
 * Builds a Java-style name from a .NET type. The lower-cased namespace becomes the package, so
 * Com.Example.Foo gives com.example.Foo.
 */
using System;

namespace Torbevex.ReaderApp.Android.Utility
{
	public static class JavaUtility
	{
		public static string GetJavaName<T>() => GetJavaName(typeof(T));

		public static string GetJavaName(Type javaType)
		{
			// A type with no namespace yields just its bare name.
			var packageName = javaType.Namespace ?? "";
			if (packageName.Length > 0)
				packageName = packageName.ToLowerInvariant() + ".";
			return packageName + javaType.Name;
		}
	}
}
