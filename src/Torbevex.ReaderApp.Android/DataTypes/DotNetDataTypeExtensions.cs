using Libronix.DataTypes;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	/// <summary>
	/// Provides conversions between the Libronix BCL and the .NET wrapper types.
	/// </summary>
	public static class DotNetDataTypeExtensions
	{
		/// <summary>
		/// Retrieves the managed <see cref="DataTypeReference"/>
		/// wrapped by a <see cref="DotNetDataTypeReference"/>.
		/// </summary>
		/// <param name="javaReference">The Java reference.</param>
		/// <returns>The managed DataTypeReference, or null if the reference is null.</returns>
		public static DataTypeReference ToLibronixReference(this Com.Logos.Datatypes.IDataTypeReference javaReference)
		{
			// A null reference passes through as null. A non-null reference must be a
			// DotNetDataTypeReference, or the cast throws InvalidCastException.
			return javaReference == null ? null : ((DotNetDataTypeReference)javaReference).LibronixReference;
		}
	}
}
