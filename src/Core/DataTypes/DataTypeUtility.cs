using System;
using Libronix.DataTypes;

namespace Torbevex.ReaderApp.Core.DataTypes
{
	public static class DataTypeUtility
	{
		/// <summary>
		/// Compares two references without converting one to the other's data type: references of different data types
		/// sort by data type name; references of one data type by start, then (when rangesFirst) ranges before points, then by end.
		/// </summary>
		public static int CompareToUnconvertedDataTypeReference(DataTypeReference reference, DataTypeReference otherReference, bool rangesFirst)
		{
			int result = string.CompareOrdinal(reference.DataType.Name, otherReference.DataType.Name);
			if (result != 0)
				return result;

			result = CompareSortKeys(reference.GetStartSortKey(), otherReference.GetStartSortKey());
			if (result == 0 && rangesFirst && reference.IsRange != otherReference.IsRange)
				return reference.IsRange ? -1 : 1;

			return result != 0 ? result : CompareSortKeys(reference.GetPastEndSortKey(), otherReference.GetPastEndSortKey());
		}

		private static int CompareSortKeys(byte[] sortKey, byte[] otherSortKey) => Math.Sign(((ReadOnlySpan<byte>) sortKey).SequenceCompareTo(otherSortKey));
	}
}
