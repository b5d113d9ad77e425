/*
 * Converts values crossing between .NET and Java while keeping null as null: nullable longs are
 * boxed into or unboxed from Java.Lang.Long, and a work state is wrapped in
 * DotNetWorkStateWrapper.
 */
using Com.Logos.Commonlogos;
using Com.Logos.Utility;
using Torbevex.ReaderApp.Android;
using Java.Lang;
using Java.Util;
using Libronix.Utility.Threading;
using Logos.Utility;

namespace Torbevex.ReaderApp.Android
{
	public static class ConversionUtility
	{
		public static global::Java.Lang.Long ConvertToJavaLong(long? value)
		{
			if (value == null)
				return null;

			return new global::Java.Lang.Long(value.Value);
		}

		public static long? ConvertToDotNetLong(Java.Lang.Long value)
		{
			if (value == null)
				return null;

			return value.LongValue();
		}

		public static DotNetWorkStateWrapper ConvertToJavaWorkState(IWorkState state)
		{
			if (state == null)
				return null;

			return new DotNetWorkStateWrapper(state);
		}
	}
}
