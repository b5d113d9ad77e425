/*
 * Extends the generic document wrapper so Java code can read and edit the clippings of a
 * ClippingsDocument. Clippings are found by ClippingId and handed out as new DotNetClippingWrapper
 * objects. Edits arrive as ClippingStateHolder values whose rich-text fields are XML, parsed with
 * the digital library serializer before they reach the Libronix clipping. MoveClipping and the
 * delete path save the document themselves, while update, add and insert leave saving to a later
 * Save call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Logos.Clippings;
using Com.Logos.Commonlogos.Clippings;
using Libronix.DigitalLibrary;
using Libronix.DigitalLibrary.Documents.Clippings;
using Libronix.DigitalLibrary.RichText;
using Libronix.RichText;
using Libronix.Utility;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class DotNetClippingsDocumentWrapper : DotNetDocumentWrapper, IClippingsDocument
	{
		public DotNetClippingsDocumentWrapper(ClippingsDocument document)
			: base(document)
		{
			m_document = document;
		}

		public new Com.Logos.Commonlogos.Documents.IDocumentInfo DocumentInfo => base.DocumentInfo;

		public new string Title
		{
			get { return base.Title; }
			set { base.Title = value; }
		}

		public System.Collections.Generic.IList<ClippingBase> Clippings
		{
			get
			{
				// A new list of new wrappers is built on each read, so adding to or removing from
				// it does not change the document.
				IList<ClippingBase> clippings = new List<ClippingBase>(m_document.Clippings.Count);
				foreach (Clipping clipping in m_document.Clippings)
					clippings.Add(new DotNetClippingWrapper(clipping));
				return clippings;
			}
		}

		/// <summary>
		/// When several clippings share an id, the first one wins. No match returns null.
		/// </summary>
		public ClippingBase GetClipping(long id) => m_document.Clippings.FirstOrDefault(c => c.ClippingId.Equals(id)) is Clipping clipping ? new DotNetClippingWrapper(clipping) : null;

		public void UpdateClipping(ClippingStateHolder clippingData)
		{
			RichTextSerializer serializer = DigitalLibraryRichText.Serializer;
			// All three fields are parsed before the clipping is looked up or changed, so a parse
			// error leaves it untouched.
			IReadOnlyCollection<RichTextElement> title = serializer.ReadRichTextFromXml(clippingData.RichTextTitle);
			IReadOnlyCollection<RichTextElement> content = serializer.ReadRichTextFromXml(clippingData.RichTextContent);
			IReadOnlyCollection<RichTextElement> notes = serializer.ReadRichTextFromXml(clippingData.RichTextNotes);

			Clipping clipping = ((DotNetClippingWrapper)GetClipping(clippingData.ClippingId)).GetLibronixClipping();
			clipping.SetTitle(title);
			clipping.SetContent(content);
			clipping.SetNotes(notes);
			clipping.IsEdited = true;
		}

		public void AddClipping(ClippingStateHolder clippingData)
		{
			RichTextSerializer serializer = DigitalLibraryRichText.Serializer;
			IReadOnlyCollection<RichTextElement> title = serializer.ReadRichTextFromXml(clippingData.RichTextTitle);
			IReadOnlyCollection<RichTextElement> content = serializer.ReadRichTextFromXml(clippingData.RichTextContent);
			IReadOnlyCollection<RichTextElement> notes = serializer.ReadRichTextFromXml(clippingData.RichTextNotes);
			// CreatedAtDate is expected in the ISO 8601 form that
			// DotNetClippingWrapper.CreatedAtDate produces.
			DateTimeOffset createdAt = DateTimeOffsetUtility.ParseIso8601(clippingData.CreatedAtDate);

			var clipping = new Clipping(clippingData.ResourceId, title, createdAt, clippingData.StartPosition, clippingData.EndPosition, content, notes, clippingData.Tags);
			m_document.AddClipping(clipping);
		}

		public void InsertClipping(int index, long clippingId)
		{
			DotNetClippingWrapper clipping = GetClipping(clippingId) as DotNetClippingWrapper;
			// The existing Libronix clipping found by id is passed to InsertClipping at the given
			// index, rather than a new copy.
			m_document.InsertClipping(index, clipping.GetLibronixClipping());
		}

		public void MoveClipping(int fromIndex, int toIndex)
		{
			// The move is saved at once, unlike update, add and insert.
			m_document.MoveClippingToIndex(fromIndex, toIndex);
			m_document.Save();
		}


		// Primary issue is that Clipping Document's ClippingId is equally set to the bookmarkId in DLs
		// I return the first one to have the same ClippingId because previously the second indexed clipping
		// with the bookmarkId was deleted when a user deleted a highlight while in the DL. It never matched
		// anything.
		public void DeleteClipping(long id) => DeleteClippingAsync(id);

		/// <summary>
		/// Up to the await, the lookup runs on the caller's thread. Deleting and saving then run on
		/// a thread-pool task after DeleteClipping has already returned.
		/// </summary>
		private async void DeleteClippingAsync(long id)
		{
			Clipping clipping = m_document.Clippings.FirstOrDefault(c => c.ClippingId.Equals(id));
			if (clipping != null)
			{
				ClippingsDocument document = m_document;
				await Task.Run(() =>
				{
					document.DeleteClipping(clipping);
					document.Save();
				});
			}
		}

		// java class Document abstract methods
		public void UpdateLastModified() => m_document.UpdateLastModified();

		public void Save() => m_document.Save();

		private ClippingsDocument m_document;
	}
}
