// Working replacement for Libronix.RichText.RichTextSerializer (outside code that can't be had): rich text to and from an XML fragment (elements keep their names, attributes and order; text becomes runs).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Libronix.RichText
{
	public sealed class RichTextSerializer
	{
		public RichTextSerializer Clone() => new RichTextSerializer();

		public ReadOnlyCollection<RichTextElement> ReadRichTextFromXml(string xml)
		{
			var elements = new List<RichTextElement>();
			if (!string.IsNullOrEmpty(xml))
			{
				var settings = new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment, IgnoreComments = true, IgnoreProcessingInstructions = true };
				using (var reader = XmlReader.Create(new StringReader(xml), settings))
				{
					reader.MoveToContent();
					while (!reader.EOF)
					{
						if (reader.NodeType == XmlNodeType.Element || reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.CDATA ||
							reader.NodeType == XmlNodeType.Whitespace || reader.NodeType == XmlNodeType.SignificantWhitespace)
							elements.AddRange(ReadNode(XNode.ReadFrom(reader)));
						else
							reader.Read();
					}
				}
			}
			return elements.AsReadOnly();
		}

		public string WriteRichTextToXml(IEnumerable<RichTextElement> elements)
		{
			var output = new StringWriter();
			using (var writer = XmlWriter.Create(output, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment, OmitXmlDeclaration = true }))
			{
				foreach (var element in elements)
					WriteElement(writer, element);
			}
			return output.ToString();
		}

		private static IEnumerable<RichTextElement> ReadNode(XNode node)
		{
			if (node is XText text)
				yield return new RichTextRun(text.Value);
			else if (node is XElement element)
				yield return new RichTextElement(element.Name.LocalName,
					element.Attributes().Where(x => !x.IsNamespaceDeclaration).Select(x => new KeyValuePair<string, string>(x.Name.LocalName, x.Value)),
					element.Nodes().SelectMany(ReadNode));
		}

		private static void WriteElement(XmlWriter writer, RichTextElement element)
		{
			if (element is RichTextRun)
			{
				writer.WriteString(element.Text);
				return;
			}
			writer.WriteStartElement(element.Name);
			foreach (var attribute in element.Attributes)
				writer.WriteAttributeString(attribute.Key, attribute.Value);
			foreach (var child in element.Children)
				WriteElement(writer, child);
			writer.WriteEndElement();
		}
	}
}
