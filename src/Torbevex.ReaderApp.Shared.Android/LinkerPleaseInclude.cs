/*
 * Methods only reference members, every collection-change argument property and the data-type
 * creator registry, discarding results so the linker keeps those members.
 */
using System.Collections.Specialized;

namespace Torbevex.ReaderApp.Shared.Android
{
	public class LinkerPleaseInclude
	{
		public void Include(INotifyCollectionChanged changed)
		{
			changed.CollectionChanged += (s, e) =>
				{
					string.Format("{0}{1}{2}{3}{4}", e.Action, e.NewItems, e.NewStartingIndex, e.OldItems, e.OldStartingIndex);
				};
		}

		public void IncludeDataTypes()
		{
			Libronix.DataTypes.Internal.DataTypeClassRegistry.GetCreators();
		}
	}
}
