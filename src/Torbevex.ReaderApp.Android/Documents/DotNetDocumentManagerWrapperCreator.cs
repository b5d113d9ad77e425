/*
 * Supplies the Java-side service lookup with a wrapper around the .NET DocumentManager registered
 * in MvvmCross.
 */
using System;
using Android.Content;
using Com.Logos.Commonlogos.LogosServices;
using Torbevex.ReaderApp.Core;
using DigitalLibraryDocuments = Libronix.DigitalLibrary.Documents;
using Java.Lang;
using MvvmCross.Droid;
using MvvmCross.Platform;
using Object = Java.Lang.Object;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class DotNetDocumentManagerWrapperCreator : Object, IServiceCreator
	{
		public Object Create(Context context)
		{
			// If no DocumentManager is registered, the caller gets null instead of a wrapper.
			if (!Mvx.TryResolve(out DigitalLibraryDocuments.DocumentManager documentManager))
				return null;

			return new DotNetDocumentManagerWrapper(documentManager);
		}
	}
}
