// Working replacement for Libronix.Utility collection helpers (outside code that can't be had): read-only collections and sequence helpers.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Libronix.Utility
{
	public static class EnumerableUtility
	{
		public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> seq) => seq ?? Enumerable.Empty<T>();

		public static ReadOnlyCollection<T> ToReadOnlyCollection<T>(this IEnumerable<T> seq) => new ReadOnlyCollection<T>(seq.ToList());

		public static IReadOnlyList<T> AsReadOnlyList<T>(this IEnumerable<T> seq) => seq as IReadOnlyList<T> ?? seq.ToList().AsReadOnly();

		public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> seq) where T : class => seq.Where(x => x != null);

		public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T?> seq) where T : struct => seq.Where(x => x.HasValue).Select(x => x.Value);
	}

	public static class ListUtility
	{
		public static ReadOnlyCollection<T> CreateReadOnlyCollection<T>(params T[] items) => new ReadOnlyCollection<T>(items);
	}
}
