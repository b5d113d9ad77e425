/*
 * Holds a single opaque reference string such as "page.12" and serves as its own start and end
 * point; saving goes through OpaqueDataType.SaveReferenceToString.
 */
using System;
using Libronix.DataTypes;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public sealed class OpaqueDataTypeReferencePoint : OpaqueDataTypeReference, IEquatable<OpaqueDataTypeReferencePoint>
	{
		private readonly string m_reference;

		public OpaqueDataTypeReferencePoint(OpaqueDataType dataType, string reference)
			: base(dataType)
		{
			m_reference = reference;
		}

		/// <summary>
		/// Matches the base Equals: same type name and same stored string.
		/// </summary>
		public bool Equals(OpaqueDataTypeReferencePoint other)
		{
			return other != null && other.DataType.Name == DataType.Name && other.Reference == Reference;
		}

		public override string SaveToString()
		{
			return DataType.SaveReferenceToString(this);
		}

		public override OpaqueDataTypeReferencePoint StartPoint { get { return this; } }

		public override OpaqueDataTypeReferencePoint EndPoint { get { return this; } }

		internal override string Reference { get { return m_reference; } }
	}
}
