using System.Linq;
using Com.Logos.Datatypes;
using Libronix.DataTypes;
using Libronix.DataTypes.Bible;
using Libronix.Utility.IfNotNull;
using Libronix.Utility.Logging;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// Defines a single bible reference of any type.
	/// </summary>
	public class DotNetBibleReference : DotNetDataTypeReference, Com.Logos.Datatypes.IBibleReference
	{
		private static readonly Logger Log = LogManager.GetLogger(typeof(DotNetBibleReference).Name);

		private readonly BibleReference m_reference;
		/// <summary>
		/// Resolved once in the constructor from the reference's own data type.
		/// </summary>
		private readonly DotNetBibleDataType m_netDataType;


		/// <summary>
		/// Gets the underlying Libronix BibleReference.
		/// </summary>
		public BibleReference LibronixReference => m_reference;

		/// <summary>
		/// Gets the DotNetBibleDataType of this IBibleReference.
		/// </summary>
		public IBibleDataType BibleDataType => m_netDataType;

		/// <summary>
		/// Gets the canonical book number
		/// </summary>
		public int Book => m_reference.StartPoint.Book.CanonicalNumber;

		/// <summary>
		/// Gets the chapter string
		/// </summary>
		public string Chapter => m_reference.StartPoint.Chapter.IfNotNull(x => x.ToString());

		/// <summary>
		/// Gets the verse string
		/// </summary>
		public string Verse => m_reference.StartPoint.Verse.IfNotNull(x => x.ToString());

		/// <summary>
		/// Gets a reference at the next verse in the versification system represented by this IBibleReference,
		/// or null if this IBibleReference is the last verse in the versification system.
		/// </summary>
		public IBibleReference BibleReferenceAtNextVerse => (DotNetBibleReference)m_reference.NextVerse
			.IfNotNull(x => DotNetDataTypeUtility.ToDotNetDataTypeReference(x));

		/// <summary>
		/// Gets a reference at the previous verse in the versification system represented by this IBibleReference,
		/// or null if this IBibleReference is the first verse in the versification system.
		/// </summary>
		public IBibleReference BibleReferenceAtPreviousVerse => (DotNetBibleReference)m_reference.PreviousVerse
			.IfNotNull(x => DotNetDataTypeUtility.ToDotNetDataTypeReference(x));

		/// <summary>
		/// Gets a string that provides the simple link form of the data type reference.
		/// </summary>
		public string ShortLinkForm => DataTypeUtility.RenderForUri(m_reference);

		/// <summary>
		/// Compares the end of this bible reference to the other bible reference and determines
		/// the sort order.
		/// </summary>
		/// <param name="other">The other bible reference to compare against.</param>
		/// <returns>A negative or positive Integer to indicate the sorting order; a comparison
		/// result of zero is returned as one.</returns>
		public Java.Lang.Integer ComparePastEndTo(IBibleReference other)
		{
			// other must be a DotNetBibleReference or the cast throws.
			var result = m_reference.ComparePastEndTo(((DotNetBibleReference)other).LibronixReference);

			if (result == 0)
			{
				Log.Warn("Got 0 when calling ComparePastEndTo() for {0} and {1}",
					SaveToString(), other.SaveToString());
			}

			// Callers never receive zero. An equal comparison is reported as 1, so this reference
			// sorts after other, and the case is logged above.
			return Java.Lang.Integer.ValueOf(result == 0 ? 1 : result);
		}

		/// <summary>
		/// Converts this bible reference to the supplied bible data type.
		/// </summary>
		/// <param name="other">The other bible data type in which to convert this bible reference to.</param>
		/// <returns>An IBibleReference in the form of the given bible data type, or null if it could not be converted.</returns>
		public IBibleReference ConvertToBibleDataType(IBibleDataType other)
		{
			// A null target gives null rather than throwing.
			if (other == null)
				return null;
			
			var bdt = ((DotNetBibleDataType)other).LibronixDataType;
			// When the target is the same Libronix data type, this instance is returned unchanged
			// and no conversion runs.
			if (bdt == m_netDataType.LibronixDataType)
				return this;

			// Only the first converted reference is kept. An empty conversion result gives null.
			return (DotNetBibleReference) DataTypeUtility.ConvertTo(m_reference, bdt)
				.FirstOrDefault()
				.IfNotNull(x => DotNetDataTypeUtility.ToDotNetDataTypeReference(x));
		}

		internal DotNetBibleReference(BibleReference reference)
			: base(reference)
		{
			m_reference = reference;
			// The reference's data type must map to a DotNetBibleDataType, or this cast throws.
			m_netDataType = (DotNetBibleDataType)DotNetDataTypeUtility.ToDotNetDataType(reference.DataType);
		}
	}
}
