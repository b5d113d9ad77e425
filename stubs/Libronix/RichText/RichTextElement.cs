// Working replacement for Libronix.RichText (outside code that can't be had): rich text as a tree of named elements with attributes, and runs of text.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Libronix.RichText
{
	public class RichTextElement : IEquatable<RichTextElement>
	{
		public RichTextElement(string name, IEnumerable<KeyValuePair<string, string>> attributes, IEnumerable<RichTextElement> children)
			: this(name, attributes, children, null)
		{
		}

		private protected RichTextElement(string name, IEnumerable<KeyValuePair<string, string>> attributes, IEnumerable<RichTextElement> children, string text)
		{
			Name = name;
			Attributes = (attributes ?? Enumerable.Empty<KeyValuePair<string, string>>()).ToList().AsReadOnly();
			Children = (children ?? Enumerable.Empty<RichTextElement>()).ToList().AsReadOnly();
			m_text = text;
		}

		public string Name { get; }

		public ReadOnlyCollection<KeyValuePair<string, string>> Attributes { get; }

		public ReadOnlyCollection<RichTextElement> Children { get; }

		public string Text => m_text ?? string.Concat(Children.Select(x => x.Text));

		public bool Equals(RichTextElement other) => other != null && GetType() == other.GetType() && Name == other.Name && m_text == other.m_text &&
			Attributes.SequenceEqual(other.Attributes) && Children.SequenceEqual(other.Children);

		public override bool Equals(object obj) => Equals(obj as RichTextElement);

		public override int GetHashCode() => HashCode.Combine(Name, m_text, Children.Count);

		private readonly string m_text;
	}

	public sealed class RichTextRun : RichTextElement
	{
		public RichTextRun(string text)
			: base(null, null, null, text ?? "")
		{
		}
	}
}
