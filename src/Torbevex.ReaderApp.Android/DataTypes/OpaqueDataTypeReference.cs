/*
 * Base for opaque points and ranges. Each carries its data type and a Reference string, and
 * equality and hashing use only that string and the type name. ToString returns SaveToString,
 * which each subclass routes back to OpaqueDataType. RenderPlainText builds display text by
 * capitalizing the part before the first dot and appending the rest after a space.
 */
using System;
using Libronix.DataTypes;
using Libronix.Utility;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public abstract class OpaqueDataTypeReference : DataTypeReference, IStandardRangedReferenceDefinition<OpaqueDataTypeReferencePoint>
	{
		private readonly OpaqueDataType m_dataType;

		public OpaqueDataType DataType { get { return m_dataType; } }

		public abstract OpaqueDataTypeReferencePoint StartPoint { get; }

		public abstract OpaqueDataTypeReferencePoint EndPoint { get; }

		internal abstract string Reference { get; }

		public OpaqueDataTypeReference(OpaqueDataType dataType)
		{
			m_dataType = dataType;
		}

		public override string ToString()
		{
			return SaveToString();
		}

		public override bool Equals(DataTypeReference other)
		{
			OpaqueDataTypeReference otherOpaque = other as OpaqueDataTypeReference;

			if (otherOpaque == null)
				return false;

			// A point and a range compare equal when type names and Reference strings match,
			// because the check is made on this base type.
			return DataType.Name == otherOpaque.DataType.Name && otherOpaque.Reference == Reference;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as DataTypeReference);
		}

		/// <summary>
		/// Hashes Reference alone; equal objects share the same Reference, so they always hash
		/// alike.
		/// </summary>
		public override int GetHashCode()
		{
			return Reference.GetHashCode();
		}

		public override int CompareTo(DataTypeReference other)
		{
			throw new NotImplementedException();
		}

		public override int CompareTo(object obj)
		{
			throw new NotImplementedException();
		}

		public override RangeCompare CompareToRange(DataTypeReference other)
		{
			throw new NotImplementedException();
		}

		public override GetBytesResult GetSortKey(byte[] aby, int nOffset)
		{
			throw new NotImplementedException();
		}

		public override GetBytesResult SaveToBytes(byte[] aby, int nOffset)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Returns this reference as both ends. OpaqueDataTypeReferenceRange adds an overload with
		/// different out types rather than overriding this one.
		/// </summary>
		public override void SplitRange(out DataTypeReference refStart, out DataTypeReference refEnd)
		{
			refStart = this;
			refEnd = this;
		}

		public override GetBytesResult GetStartSortKey(byte[] aby, int nOffset)
		{
			throw new NotImplementedException();
		}

		public override int ComparePastEndTo(DataTypeReference other)
		{
			throw new NotImplementedException();
		}

		public override int ComparePastEndToPastEnd(DataTypeReference other)
		{
			throw new NotImplementedException();
		}

		public override GetBytesResult GetPastEndSortKey(byte[] aby, int nOffset)
		{
			throw new NotImplementedException();
		}

		public override bool IsRange { get { return false; } }

		protected override DataType DataTypeCore { get { return m_dataType; } }

		/// <summary>
		/// Examples: "page.12" gives "Page 12", "a.b.c" gives "A b.c", "page." gives "Page", and
		/// ".12" or "page" (no dot) are returned unchanged. Char.ToUpper uses the current culture.
		/// </summary>
		internal string RenderPlainText()
		{
			var reference = Reference;
			var dotIndex = reference.IndexOf('.');

			var typeName = dotIndex != -1 && dotIndex != 0 ? reference.Substring(0, dotIndex) : null;
			// With no dot, dotIndex is -1 and Substring(0) returns the whole string, but typeName
			// is null then, so refText goes unused.
			var refText = dotIndex == reference.Length - 1 ? null : dotIndex < reference.Length - 1 ? reference.Substring(dotIndex + 1) : null;

			string result;
			if (!String.IsNullOrEmpty(typeName))
			{
				var builder = new StringBuilder();
				builder.Append(Char.ToUpper(typeName[0]));
				if (typeName.Length > 1)
					builder.Append(typeName.Substring(1));
				if (refText != null)
				{
					builder.Append(" ");
					builder.Append(refText);
				}

				result = builder.ToString();
			}
			else
			{
				result = reference;
			}

			return result;
		}
	}
}
