/*
 * Base wrapper that exposes a library DataTypeReference through the Java-facing IDataTypeReference
 * interface. It forwards comparison, rendering, intersection and saving to the wrapped reference.
 * Any operation that takes another reference casts it to DotNetDataTypeReference, so both sides
 * must be wrappers from this layer. Subclasses pass the library reference to the protected
 * constructor and may keep a more specific typed copy.
 */
using System;
using Com.Logos.Linguisticsupport;
using Libronix.DataTypes;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// The default implementation of IDataTypeReference, wrapping a Libronix DataTypeReference.
	/// </summary>
	public abstract class DotNetDataTypeReference : Java.Lang.Object, Com.Logos.Datatypes.IDataTypeReference
	{
		/// <summary>
		/// The data type is converted through the shared wrapper cache on each access.
		/// </summary>
		public Com.Logos.Datatypes.IDataType DataType => DotNetDataTypeUtility.ToDotNetDataType(m_reference.DataType);
		public DataTypeReference LibronixReference => m_reference;
		public string DataTypeName => m_reference.DataType.Name;

		public int CompareTo(Com.Logos.Datatypes.IDataTypeReference other)
		{
			// An implementation from outside this layer throws InvalidCastException here. The
			// ordering is whatever the library reference defines.
			var otherRef = (DotNetDataTypeReference)other;
			return m_reference.CompareTo(otherRef.m_reference);
		}

		public int CompareToUnconvertedDataTypeReference(Com.Logos.Datatypes.IDataTypeReference other, bool rangesFirst)
		{
			var otherRef = (DotNetDataTypeReference)other;
			return Torbevex.ReaderApp.Core.DataTypes.DataTypeUtility.CompareToUnconvertedDataTypeReference(m_reference, otherRef.m_reference, rangesFirst);
		}

		public string RenderCurrentLocalePlainText() => DataTypeUtility.RenderCurrentCulture(m_reference, DataTypeRenderStyle.Normal);
		public string RenderCurrentLocalePlainTextMedium() => DataTypeUtility.RenderCurrentCulture(m_reference, DataTypeRenderStyle.Medium);
		public string RenderCurrentLocalePlainTextShort() => DataTypeUtility.RenderCurrentCulture(m_reference, DataTypeRenderStyle.Short);

		public bool IntersectsWithConversion(Com.Logos.Datatypes.IDataTypeReference other)
		{
			var otherRef = (DotNetDataTypeReference)other;
			return DataTypeUtility.IntersectsWithConversion(m_reference, otherRef.m_reference);
		}

		public string SaveToString() => m_reference.SaveToString();

		public override bool Equals(Java.Lang.Object o)
		{
			// Equality requires the exact same runtime wrapper class, so a page wrapper never
			// equals a general wrapper even when their library references are equal. Wrappers of
			// the same class then compare their wrapped references.
			if (o == null || (GetType() != o.GetType()))
			{
				return false;
			}

			return m_reference.Equals(((DotNetDataTypeReference)o).m_reference);
		}

		public override int GetHashCode() => m_reference.GetHashCode();

		protected DotNetDataTypeReference(DataTypeReference reference)
		{
			m_reference = reference;
		}

		readonly DataTypeReference m_reference;
	}
}
