/*
 * Builds the notes service object for the Android service host by wrapping the ClientNotesApi of
 * the registered NotesToolManager in a NotesApiWrapper.
 */
using System;
using Android.Content;
using Com.Logos.Commonlogos.LogosServices;
using Torbevex.ReaderApp.Core.NotesTool;
using MvvmCross.Platform;

namespace Torbevex.ReaderApp.Android.Notesapi
{
	public class NotesApiCreator : Java.Lang.Object, IServiceCreator
	{
		public Java.Lang.Object Create(Context context)
		{
			// When no NotesToolManager is registered, Create returns null instead of throwing.
			if (!Mvx.CanResolve<NotesToolManager>())
			{
				return null;
			}

			return new NotesApiWrapper(Mvx.Resolve<NotesToolManager>().ClientNotesApi);
		}
	}
}
