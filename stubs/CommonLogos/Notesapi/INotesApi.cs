// Stand-in for the Java host's bound notes service interface (Com.Torbevex.Notesapi.V1.Client.INotesApi): the host calls it, .NET implements it.
using Com.Torbevex.Facility;
using Com.Torbevex.Notesapi.V1.Models;

namespace Com.Torbevex.Notesapi.V1.Client
{
	public interface INotesApi
	{
		ServiceResultOfT GetNotes(GetNotesRequestDto request);
		ServiceResultOfT FindNotes(FindNotesRequestDto request);
		ServiceResultOfT CreateNotes(CreateNotesRequestDto request);
		ServiceResultOfT EditNotes(EditNotesRequestDto request);
		ServiceResultOfT GetNotebooks(GetNotebooksRequestDto request);
		ServiceResultOfT FindNotebooks(FindNotebooksRequestDto request);
		ServiceResultOfT CreateNotebooks(CreateNotebooksRequestDto request);
		ServiceResultOfT EditNotebooks(EditNotebooksRequestDto request);
		ServiceResultOfT GetNotesMarkup(GetNotesMarkupRequestDto request);
		ServiceResultOfT GetNoteStyleStatuses(GetNoteStyleStatusesRequestDto request);
		ServiceResultOfT ChangeNoteStyles(ChangeNoteStylesRequestDto request);
		ServiceResultOfT AutocompleteTags(AutocompleteTagsRequestDto request);
		ServiceResultOfT GetSyncServerInfo(GetSyncServerInfoRequestDto request);
		ServiceResultOfT CreateSyncItems(CreateSyncItemsRequestDto request);
		ServiceResultOfT GetSyncItems(GetSyncItemsRequestDto request);
		ServiceResultOfT SyncUp(SyncUpRequestDto request);
		ServiceResultOfT SyncDown(SyncDownRequestDto request);
	}
}
