/*
 * Extension helpers for moving sequences between .NET and Java collections: copying into a Java
 * ArrayList, walking a Java iterator lazily, casting items to Java types, and substituting one
 * shared empty list for null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Java.Lang;
using Java.Util;

namespace Torbevex.ReaderApp.Android
{
	public static class JavaEnumerableUtility
	{
		public static Java.Util.ArrayList ToJavaArrayList<T>(this IEnumerable<T> items)
		{
			if (items == null)
				throw new System.ArgumentNullException(nameof(items));

			return new Java.Util.ArrayList(items.ToList());
		}

		/// <summary>
		/// As an iterator method, both the null check and the walk run only when enumeration
		/// begins, not at the call.
		/// </summary>
		public static IEnumerable ToEnumerable(this IIterable items)
		{
			if (items == null)
				throw new System.ArgumentNullException(nameof(items));

			var iterator = items.Iterator();
			while (iterator.HasNext)
				yield return iterator.Next();
		}

		public static IIterable EmptyIfNull(this IIterable items)
		{
			return items ?? EmptyList();
		}

		public static IEnumerable<T> JavaCast<T>(this IEnumerable items) where T : class, IJavaObject
		{
			if (items == null)
				throw new System.ArgumentNullException(nameof(items));

			// Items that are null or not Java objects yield null.
			foreach (object value in items)
				yield return (value as Object)?.JavaCast<T>();
		}

		public static Java.Util.IList EmptyList() => s_emptyList;
		static readonly Java.Util.IList s_emptyList = new Java.Util.ArrayList(0);
	}
}
