// Working replacement for Sytato.Utility (outside code that can't be had): the sequence helpers src calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Sytato.Utility
{
	public static class EnumerableUtility
	{
		public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T?> source) where T : struct => source.Where(x => x.HasValue).Select(x => x.Value);

		public static ReadOnlyCollection<T> ToReadOnlyCollection<T>(this IEnumerable<T> source) => source.ToList().AsReadOnly();
	}
}
