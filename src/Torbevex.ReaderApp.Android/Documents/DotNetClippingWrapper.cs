/*
 * Exposes a Libronix Clipping to Java code as a ClippingBase, passing ids, positions and tags
 * straight through. Title, content and notes cross as XML strings. The getters serialize the
 * clipping's rich-text elements with the digital library serializer, and the Save methods parse
 * XML back and store it on the clipping.
 */
using System.Collections.Generic;
using Com.Logos.Clippings;
using Libronix.DigitalLibrary;
using Libronix.DigitalLibrary.Documents.Clippings;
using Libronix.DigitalLibrary.RichText;
using Libronix.RichText;
using Libronix.Utility;

namespace Torbevex.ReaderApp.Android.Documents
{
	public class DotNetClippingWrapper : ClippingBase
	{
		public DotNetClippingWrapper(Clipping clipping)
		{
			m_clipping = clipping;
			richTextSerializer = DigitalLibraryRichText.Serializer;
		}

		public Clipping GetLibronixClipping() => m_clipping;

		public override long ClippingId => m_clipping.ClippingId;

		public override string ResourceId => m_clipping.ResourceId;

		public override string StartPosition => m_clipping.StartPosition;

		public override string EndPosition => m_clipping.EndPosition;

		/// <summary>
		/// CreatedAt is sent as an ISO 8601 string, the format AddClipping parses when a clipping
		/// comes back from Java.
		/// </summary>
		public override string CreatedAtDate => DateTimeOffsetUtility.ToIso8601(m_clipping.CreatedAt);

		public override string SerializeRichTextTitle()
		{
			var title = m_clipping.Title;
			// EmptyIfNull makes a clipping with no title serialize as an empty element collection.
			return richTextSerializer.WriteRichTextToXml(title.EmptyIfNull());
		}

		public override void SaveSerializedRichTextTitle(string value)
		{
			// The XML is parsed before SetTitle runs, so a parse error leaves the stored title as
			// it was.
			var title = richTextSerializer.ReadRichTextFromXml(value);
			m_clipping.SetTitle(title);
		}

		public override string SerializeRichTextContent()
		{
			var content = m_clipping.Content;
			return richTextSerializer.WriteRichTextToXml(content.EmptyIfNull());
		}

		public override void SaveSerializedRichTextContent(string value)
		{
			var content = richTextSerializer.ReadRichTextFromXml(value);
			m_clipping.SetContent(content);
		}

		public override string SerializeRichTextNotes()
		{
			var notes = m_clipping.Notes;
			return richTextSerializer.WriteRichTextToXml(notes.EmptyIfNull());
		}

		public override void SaveSerializedRichTextNotes(string value)
		{
			var notes = richTextSerializer.ReadRichTextFromXml(value);
			m_clipping.SetNotes(notes);
		}

		public override IList<string> Tags
		{
			// The getter returns the clipping's own Tags value, while the setter goes through
			// SetTags.
			get => m_clipping.Tags;
			set => m_clipping.SetTags(value);
		}

		private Clipping m_clipping;
		private readonly RichTextSerializer richTextSerializer;
	}
}
