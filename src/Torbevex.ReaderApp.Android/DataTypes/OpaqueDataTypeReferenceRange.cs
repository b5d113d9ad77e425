/*
 * Pairs two opaque references as a range. StartPoint takes the first reference's start and
 * EndPoint the second's end, so nested ranges resolve to their outer points. Reference is the
 * saved range string from OpaqueDataType.RangeToString, so range equality and hashing depend on
 * that formatting.
 */
using System;
using Libronix.DataTypes;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public class OpaqueDataTypeReferenceRange : OpaqueDataTypeReference
	{
		private readonly OpaqueDataTypeReference m_startReference;
		private readonly OpaqueDataTypeReference m_endReference;

		public OpaqueDataTypeReferenceRange(OpaqueDataTypeReference startReference, OpaqueDataTypeReference endReference)
			: base(startReference.DataType)
		{
			if (startReference == null)
				throw new ArgumentNullException("startReference");
			if (endReference == null)
				throw new ArgumentNullException("endReference");

			m_startReference = startReference;
			m_endReference = endReference;
		}

		internal override string Reference { get { return SaveToString(); } }

		public override string SaveToString()
		{
			return DataType.SaveReferenceToString(this);
		}

		public override OpaqueDataTypeReferencePoint StartPoint { get { return m_startReference.StartPoint; } }

		public override OpaqueDataTypeReferencePoint EndPoint { get { return m_endReference.EndPoint; } }

		/// <summary>
		/// Wraps each end unchanged in DotNetGeneralReference, so unlike StartPoint and EndPoint,
		/// an end that is itself a range stays a range.
		/// </summary>
		public void SplitRange(out DotNetDataTypeReference refStart, out DotNetDataTypeReference refEnd)
		{
			refStart = new DotNetGeneralReference(m_startReference);
			refEnd = new DotNetGeneralReference(m_endReference);
		}

		public override bool IsRange { get { return true; } }
	}
}
