/*
 * Exposes a C# Notes API to Java code by implementing the native INotesApi interface. Each
 * interface method converts the native request DTO to its C# form through NotesApiInterop and
 * calls the matching async method on the wrapped API. It then blocks until that task finishes and
 * converts the C# result back into a native ServiceResultOfT. The wrapper holds no state beyond
 * the wrapped API, which is fixed at construction.
 */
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
	/// <summary>
	/// Derives from Java.Lang.Object so that an instance can be handed to Java as an object
	/// implementing the binding interface.
	/// </summary>
	public class NotesApiWrapper : global::Java.Lang.Object, global::Com.Torbevex.Notesapi.V1.Client.INotesApi
	{
		public NotesApiWrapper(global::Torbevex.NotesApi.v1.INotesApi notesApi)
		{
			// A null API is rejected here, with the parameter name as the exception message,
			// instead of failing on the first call. The exception type is NullReferenceException,
			// not ArgumentNullException.
			m_notesApi = notesApi ?? throw new NullReferenceException(nameof(notesApi));
		}

		/// <summary>
		/// Each method below has this shape, and only the request type and the async method differ.
		/// The request is converted before the call and the result after it, so a failure in either
		/// conversion or in the call itself propagates out of the method.
		/// </summary>
		public ServiceResultOfT GetNotes(global::Com.Torbevex.Notesapi.V1.Models.GetNotesRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.GetNotesAsync));
		public ServiceResultOfT FindNotes(global::Com.Torbevex.Notesapi.V1.Models.FindNotesRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.FindNotesAsync));
		public ServiceResultOfT CreateNotes(global::Com.Torbevex.Notesapi.V1.Models.CreateNotesRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.CreateNotesAsync));
		public ServiceResultOfT EditNotes(global::Com.Torbevex.Notesapi.V1.Models.EditNotesRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.EditNotesAsync));
		public ServiceResultOfT GetNotebooks(global::Com.Torbevex.Notesapi.V1.Models.GetNotebooksRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.GetNotebooksAsync));
		public ServiceResultOfT FindNotebooks(global::Com.Torbevex.Notesapi.V1.Models.FindNotebooksRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.FindNotebooksAsync));
		public ServiceResultOfT CreateNotebooks(global::Com.Torbevex.Notesapi.V1.Models.CreateNotebooksRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.CreateNotebooksAsync));
		public ServiceResultOfT EditNotebooks(global::Com.Torbevex.Notesapi.V1.Models.EditNotebooksRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.EditNotebooksAsync));
		public ServiceResultOfT GetNotesMarkup(global::Com.Torbevex.Notesapi.V1.Models.GetNotesMarkupRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.GetNotesMarkupAsync));
		public ServiceResultOfT GetNoteStyleStatuses(global::Com.Torbevex.Notesapi.V1.Models.GetNoteStyleStatusesRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.GetNoteStyleStatusesAsync));
		public ServiceResultOfT ChangeNoteStyles(global::Com.Torbevex.Notesapi.V1.Models.ChangeNoteStylesRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.ChangeNoteStylesAsync));
		public ServiceResultOfT AutocompleteTags(global::Com.Torbevex.Notesapi.V1.Models.AutocompleteTagsRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.AutocompleteTagsAsync));
		public ServiceResultOfT GetSyncServerInfo(global::Com.Torbevex.Notesapi.V1.Models.GetSyncServerInfoRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.GetSyncServerInfoAsync));
		public ServiceResultOfT CreateSyncItems(global::Com.Torbevex.Notesapi.V1.Models.CreateSyncItemsRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.CreateSyncItemsAsync));
		public ServiceResultOfT GetSyncItems(global::Com.Torbevex.Notesapi.V1.Models.GetSyncItemsRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.GetSyncItemsAsync));
		public ServiceResultOfT SyncUp(global::Com.Torbevex.Notesapi.V1.Models.SyncUpRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.SyncUpAsync));
		public ServiceResultOfT SyncDown(global::Com.Torbevex.Notesapi.V1.Models.SyncDownRequestDto request) => NotesApiInterop.ToNative(MakeSynchronousRequest(NotesApiInterop.ToCSharp(request), m_notesApi.SyncDownAsync));

		/// <summary>
		/// Runs an async API method to completion on the calling thread, which blocks until the
		/// task finishes. GetResult rethrows the task's original exception rather than an
		/// AggregateException. The native methods take no token, so CancellationToken.None is
		/// passed and a started call cannot be cancelled.
		/// </summary>
		private static TResult MakeSynchronousRequest<TRequest, TResult>(TRequest request, Func<TRequest, CancellationToken, Task<TResult>> method)
		{
			return method(request, CancellationToken.None).ConfigureAwait(false).GetAwaiter().GetResult();
		}

		/// <summary>
		/// This is the C# API that every interface method delegates to. It is set once in the
		/// constructor and is never null afterwards.
		/// </summary>
		private readonly global::Torbevex.NotesApi.v1.INotesApi m_notesApi;
	}
}
