/*
 * Builds a new DotNetDataTypeManager on each Create call and ignores the context.
 */
using Android.Content;
using Com.Logos.Commonlogos.LogosServices;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public class DotNetDataTypeManagerCreator : Java.Lang.Object, IServiceCreator
	{
		public Java.Lang.Object Create(Context context)
		{
			return new DotNetDataTypeManager();
		}
	}
}
