/*
 * Exposes a Java resource text range as a Libronix ResourceTextRange, so .NET code can read its
 * offsets and its rich text content. Offsets and lengths are passed through unchanged from the
 * Java range. Rich text is fetched from Java as an XML string, parsed with a shared serializer,
 * and then filtered when the caller's settings ask for it. Range algebra, navigation, search,
 * comparison and serialization throw NotSupportedException.
 */
using System;
using Libronix.DataTypes;
using Libronix.DigitalLibrary;
using Libronix.RichText;
using Libronix.Utility;
using Libronix.Utility.Threading;
using System.Collections.ObjectModel;
using Libronix.DigitalLibrary.RichText;
using Libronix.Utility.Parsers;
using System.Collections.Generic;

namespace Torbevex.ReaderApp.Android
{
	public sealed class ResourceTextRangeWrapper : ResourceTextRange
	{
		public ResourceTextRangeWrapper(ResourceWrapper resource, Com.Logos.Digitallibrary.ResourceTextRange resourceTextRange)
			: base(resource)
		{
			if (resource == null)
				throw new ArgumentNullException("resource");

			m_resource = resource;
			// The Java range is not null-checked. IndexedOffset and IndexedLength need it, while
			// GetRichTextContentCore returns an empty result without it.
			m_resourceTextRange = resourceTextRange;
		}

		public override ResourceTextRange End
		{
			get { throw new NotSupportedException(); }
		}

		public override int IndexedLength
		{
			get { return m_resourceTextRange.IndexedLength; }
		}

		public override int IndexedOffset
		{
			get { return m_resourceTextRange.IndexedOffset; }
		}

		public override bool IsEmpty
		{
			get { throw new NotSupportedException(); }
		}

		public override ResourcePosition Position
		{
			get { throw new NotSupportedException(); }
		}

		public override ResourceTextRange Start
		{
			get { throw new NotSupportedException(); }
		}

		public override int CompareTo(ResourceTextRange other)
		{
			throw new NotSupportedException();
		}

		public override bool Equals(object obj)
		{
			throw new NotSupportedException();
		}

		public override bool Equals(ResourceTextRange other)
		{
			throw new NotSupportedException();
		}

		public override int GetHashCode()
		{
			throw new NotSupportedException();
		}

		public override string SaveToString()
		{
			throw new NotSupportedException();
		}

		protected override ResourceTextRange ExpandCore(ResourceTextUnit unit)
		{
			throw new NotSupportedException();
		}

		protected override ResourceTextRange FindNearbyCore(string strFindText, TextDirection direction, IWorkState state)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// A single serializer, cloned from the digital library's serializer, is created once for
		/// the type and shared by every instance.
		/// </summary>
		private static readonly RichTextSerializer s_richTextSerializer = DigitalLibraryRichText.Serializer.Clone();

		protected override ReadOnlyCollection<RichTextElement> GetRichTextContentCore(ResourceRichTextSettings settings, IWorkState state)
		{
			// Starting from an empty collection means a missing Java range still yields a result,
			// and that empty result can still pass through the filter below.
			ReadOnlyCollection<RichTextElement> elements = ListUtility.CreateReadOnlyCollection<RichTextElement>();

			if (m_resourceTextRange != null)
			{
				// The caller's work state reaches the Java call through DotNetWorkStateWrapper.
				var strRichContent = m_resourceTextRange.GetRichTextContent(new DotNetWorkStateWrapper(state));
				// Every <Data> and </Data> tag is removed before parsing, so "<Data>x</Data>" is
				// parsed as "x".
				strRichContent = strRichContent.Replace("<Data>", "").Replace("</Data>", "");
				elements = s_richTextSerializer.ReadRichTextFromXml(strRichContent);
			}

			// With null or default settings, the parsed elements are returned unchanged. Otherwise
			// the filter built from the settings runs over them.
			if ((settings != null) && !settings.IsDefault)
				elements = settings.CreateRichTextFilter().Execute(elements).ToReadOnlyCollection();

			return elements;
		}

		protected override ResourceTextRange IntersectCore(ResourceTextRange tr)
		{
			throw new NotSupportedException();
		}

		protected override bool IntersectsCore(ResourceTextRange tr)
		{
			throw new NotSupportedException();
		}

		protected override ReadOnlyCollection<ResourceTextRange> MinusCore(ResourceTextRange tr)
		{
			throw new NotSupportedException();
		}

		protected override ResourceTextRange MoveCore(ResourceTextUnit unit, int nUnitsToMove)
		{
			throw new NotSupportedException();
		}

		protected override ReadOnlyCollection<ResourceTextRange> MultiFindTextCore(
			IEnumerable<string> seqText, string strFieldFilter)
		{
			throw new NotSupportedException();
		}

		protected override ResourceTextRange UnionCore(ResourceTextRange tr)
		{
			throw new NotSupportedException();
		}

		private readonly ResourceWrapper m_resource;
		private readonly Com.Logos.Digitallibrary.ResourceTextRange m_resourceTextRange;
	}
}
