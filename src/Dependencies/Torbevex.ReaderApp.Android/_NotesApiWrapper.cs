using System;
using System.Threading;
using System.Threading.Tasks;
using Com.Torbevex.Facility;
using Com.Torbevex.Notesapi.V1.Client;
using Com.Torbevex.Notesapi.V1.Models;
using Facility.Core;
using Torbevex.NotesApi.v1;
using Java.Util;
using Sytato.Utility;

#nullable enable

namespace Torbevex.ReaderApp.Android.Notesapi
{
	public class NotesApiWrapper : global::Java.Lang.Object, global::Com.Torbevex.Notesapi.V1.Client.INotesApi
	{
		public NotesApiWrapper(global::Torbevex.NotesApi.v1.INotesApi notesApi)
		{
			m_notesApi = notesApi ?? throw new NullReferenceException(nameof(notesApi));
		}

		private static TResult MakeSynchronousRequest<TRequest, TResult>(TRequest request, Func<TRequest, CancellationToken, Task<TResult>> method)
		{
			return method(request, CancellationToken.None).ConfigureAwait(false).GetAwaiter().GetResult();
		}

		private readonly global::Torbevex.NotesApi.v1.INotesApi m_notesApi;
	}
}
