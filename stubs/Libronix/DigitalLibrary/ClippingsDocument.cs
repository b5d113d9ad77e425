// Working replacement for Libronix.DigitalLibrary.Documents.Clippings (outside code that can't be had): a clippings document, an ordered list of clippings kept as the document's content; rich text goes through the Libronix.RichText XML serializer.
using System;
using System.Collections.Generic;
using System.Linq;
using Libronix.DigitalLibrary.RichText;
using Libronix.RichText;
using Libronix.Utility.Threading;

namespace Libronix.DigitalLibrary.Documents.Clippings
{
	public sealed class ClippingsDocument : Document
	{
		public static readonly DocumentKind DocumentKind = new StandardDocumentKind("Clippings", "Clippings", "Clippings", x => new ClippingsDocument(x));

		internal ClippingsDocument(DocumentInfo info)
			: base(info)
		{
		}

		public IReadOnlyList<Clipping> Clippings
		{
			get
			{
				lock (m_clippings)
					return m_clippings.ToList();
			}
		}

		public void AddClipping(Clipping clipping)
		{
			lock (m_clippings)
			{
				clipping.ClippingId = m_clippings.Select(x => x.ClippingId).DefaultIfEmpty().Max() + 1;
				m_clippings.Add(clipping);
			}
			IsModified = true;
		}

		public void InsertClipping(int index, Clipping clipping)
		{
			lock (m_clippings)
			{
				m_clippings.Remove(clipping);
				m_clippings.Insert(Math.Min(index, m_clippings.Count), clipping);
			}
			IsModified = true;
		}

		public void MoveClippingToIndex(int fromIndex, int toIndex)
		{
			lock (m_clippings)
			{
				var clipping = m_clippings[fromIndex];
				m_clippings.RemoveAt(fromIndex);
				m_clippings.Insert(toIndex, clipping);
			}
			IsModified = true;
		}

		public void DeleteClipping(Clipping clipping)
		{
			lock (m_clippings)
				m_clippings.Remove(clipping);
			IsModified = true;
		}

		protected override void LoadCore(IWorkState state)
		{
			var serializer = DigitalLibraryRichText.Serializer;
			m_clippings.AddRange(ReadContent<List<ClippingData>>().Select(x => new Clipping(x.ResourceId, serializer.ReadRichTextFromXml(x.Title), x.CreatedAt,
				x.StartPosition, x.EndPosition, serializer.ReadRichTextFromXml(x.Content), serializer.ReadRichTextFromXml(x.Notes), x.Tags)
				{ ClippingId = x.ClippingId, IsEdited = x.IsEdited }));
		}

		protected override void SaveCore()
		{
			var serializer = DigitalLibraryRichText.Serializer;
			WriteContent(Clippings.Select(x => new ClippingData
			{
				ClippingId = x.ClippingId,
				ResourceId = x.ResourceId,
				StartPosition = x.StartPosition,
				EndPosition = x.EndPosition,
				CreatedAt = x.CreatedAt,
				Title = serializer.WriteRichTextToXml(x.Title ?? s_empty),
				Content = serializer.WriteRichTextToXml(x.Content ?? s_empty),
				Notes = serializer.WriteRichTextToXml(x.Notes ?? s_empty),
				Tags = x.Tags,
				IsEdited = x.IsEdited,
			}).ToList());
		}

		sealed class ClippingData
		{
			public long ClippingId;
			public string ResourceId;
			public string StartPosition;
			public string EndPosition;
			public DateTimeOffset CreatedAt;
			public string Title;
			public string Content;
			public string Notes;
			public IList<string> Tags;
			public bool IsEdited;
		}

		static readonly RichTextElement[] s_empty = new RichTextElement[0];

		readonly List<Clipping> m_clippings = new List<Clipping>();
	}

	public sealed class Clipping
	{
		public Clipping(string resourceId, IReadOnlyCollection<RichTextElement> title, DateTimeOffset createdAt, string startPosition, string endPosition,
			IReadOnlyCollection<RichTextElement> content, IReadOnlyCollection<RichTextElement> notes, IList<string> tags)
		{
			ResourceId = resourceId;
			Title = title;
			CreatedAt = createdAt;
			StartPosition = startPosition;
			EndPosition = endPosition;
			Content = content;
			Notes = notes;
			SetTags(tags);
		}

		public long ClippingId { get; internal set; }

		public string ResourceId { get; }

		public string StartPosition { get; }

		public string EndPosition { get; }

		public DateTimeOffset CreatedAt { get; }

		public IReadOnlyCollection<RichTextElement> Title { get; private set; }

		public IReadOnlyCollection<RichTextElement> Content { get; private set; }

		public IReadOnlyCollection<RichTextElement> Notes { get; private set; }

		public IList<string> Tags { get; private set; }

		public bool IsEdited { get; set; }

		public void SetTitle(IReadOnlyCollection<RichTextElement> title) => Title = title;

		public void SetContent(IReadOnlyCollection<RichTextElement> content) => Content = content;

		public void SetNotes(IReadOnlyCollection<RichTextElement> notes) => Notes = notes;

		public void SetTags(IList<string> tags) => Tags = tags?.ToList() ?? new List<string>();
	}
}
