// Working replacement for Libronix.DataTypes (outside code that can't be had): the reference base. References of one data type order by sort keys:
// the start key, and the past-end key where the next reference of the same level starts (so a verse's past end equals the next verse's start).
using System;
using System.Collections.Generic;
using System.Text;

namespace Libronix.DataTypes
{
	public abstract class DataTypeReference : IComparable, IComparable<DataTypeReference>, IEquatable<DataTypeReference>
	{
		public DataType DataType => DataTypeCore;

		protected abstract DataType DataTypeCore { get; }

		public abstract bool IsRange { get; }

		public abstract string SaveToString();

		public virtual bool Equals(DataTypeReference other) => other != null && other.DataType == DataType && other.SaveToString() == SaveToString();

		public override bool Equals(object obj) => Equals(obj as DataTypeReference);

		public override int GetHashCode() => SaveToString().GetHashCode();

		public virtual int CompareTo(object obj) => CompareTo((DataTypeReference) obj);

		public virtual int CompareTo(DataTypeReference other)
		{
			int result = string.CompareOrdinal(DataType.Name, other.DataType.Name);
			if (result == 0)
				result = CompareKeys(StartKey, other.StartKey);
			return result != 0 ? result : CompareKeys(PastEndKey, other.PastEndKey);
		}

		public virtual int ComparePastEndTo(DataTypeReference other) => CompareKeys(PastEndKey, other.StartKey);

		public virtual int ComparePastEndToPastEnd(DataTypeReference other) => CompareKeys(PastEndKey, other.PastEndKey);

		public virtual RangeCompare CompareToRange(DataTypeReference other)
		{
			int startToStart = CompareKeys(StartKey, other.StartKey);
			int endToEnd = CompareKeys(PastEndKey, other.PastEndKey);
			if (CompareKeys(PastEndKey, other.StartKey) <= 0)
				return RangeCompare.Before;
			if (CompareKeys(StartKey, other.PastEndKey) >= 0)
				return RangeCompare.After;
			if (startToStart == 0 && endToEnd == 0)
				return RangeCompare.Equal;
			if (startToStart <= 0 && endToEnd >= 0)
				return RangeCompare.Contains;
			if (startToStart >= 0 && endToEnd <= 0)
				return RangeCompare.ContainedBy;
			return startToStart < 0 ? RangeCompare.OverlapsStart : RangeCompare.OverlapsEnd;
		}

		public virtual void SplitRange(out DataTypeReference refStart, out DataTypeReference refEnd)
		{
			refStart = this;
			refEnd = this;
		}

		public virtual GetBytesResult GetSortKey(byte[] aby, int nOffset) => GetStartSortKey(aby, nOffset);

		public virtual GetBytesResult GetStartSortKey(byte[] aby, int nOffset) => WriteBytes(StartKey, aby, nOffset);

		public virtual GetBytesResult GetPastEndSortKey(byte[] aby, int nOffset) => WriteBytes(PastEndKey, aby, nOffset);

		public virtual GetBytesResult SaveToBytes(byte[] aby, int nOffset) => WriteBytes(Encoding.UTF8.GetBytes(SaveToString()), aby, nOffset);

		// sort keys compare as unsigned bytes, a prefix first (e.g. ReadOnlySpan<byte>.SequenceCompareTo)
		public byte[] GetStartSortKey()
		{
			var key = new byte[GetStartSortKey(null, 0).ByteCount];
			GetStartSortKey(key, 0);
			return key;
		}

		public byte[] GetPastEndSortKey()
		{
			var key = new byte[GetPastEndSortKey(null, 0).ByteCount];
			GetPastEndSortKey(key, 0);
			return key;
		}

		internal virtual byte[] StartKey => Encoding.UTF8.GetBytes(SaveToString());

		internal virtual byte[] PastEndKey
		{
			get
			{
				var key = StartKey;
				Array.Resize(ref key, key.Length + 1);
				key[key.Length - 1] = 0xFF;
				return key;
			}
		}

		// two big-endian bytes a level; the past end counts the last level on by one
		internal static byte[] ToKey(IReadOnlyList<int> values, bool pastEnd)
		{
			var key = new byte[values.Count * 2];
			for (int index = 0; index < values.Count; index++)
			{
				int value = values[index] + (pastEnd && index == values.Count - 1 ? 1 : 0);
				key[index * 2] = (byte) (value >> 8);
				key[index * 2 + 1] = (byte) value;
			}
			return key;
		}

		static int CompareKeys(byte[] left, byte[] right) => Math.Sign(((ReadOnlySpan<byte>) left).SequenceCompareTo(right));

		static GetBytesResult WriteBytes(byte[] bytes, byte[] aby, int nOffset)
		{
			if (aby != null && aby.Length - nOffset >= bytes.Length)
				bytes.CopyTo(aby, nOffset);
			return new GetBytesResult(bytes.Length);
		}
	}

	// the number of bytes the value needs; they are written only when the buffer has room
	public readonly struct GetBytesResult
	{
		public GetBytesResult(int byteCount) => ByteCount = byteCount;

		public int ByteCount { get; }
	}

	public interface IStandardRangedReferenceDefinition<TPoint>
	{
		TPoint StartPoint { get; }
		TPoint EndPoint { get; }
	}
}
