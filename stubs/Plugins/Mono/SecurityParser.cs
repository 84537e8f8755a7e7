// Stand-in for Mono's Mono.Xml.SecurityParser (Unity's mscorlib): reads an XML text into a System.Security.SecurityElement tree, built on System.Xml.
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Xml;

namespace Mono.Xml
{
	/// <summary>
	/// Builds a SecurityElement tree from XML text with System.Xml's XmlReader and a stack of open
	/// elements; ToXml returns the root built by the latest LoadXml.
	/// </summary>
	public class SecurityParser
	{
		SecurityElement root;

		/// <summary>Elements, attributes and text (comments and processing instructions dropped); a malformed text throws SmallXmlParserException.</summary>
		public void LoadXml(string xml)
		{
			root = null;
			Stack<SecurityElement> stack = new Stack<SecurityElement>();
			XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, IgnoreComments = true, IgnoreProcessingInstructions = true };
			try
			{
				using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
				{
					while (reader.Read())
					{
						switch (reader.NodeType)
						{
						case XmlNodeType.Element:
							SecurityElement e = new SecurityElement(reader.Name);
							while (reader.MoveToNextAttribute()) e.AddAttribute(reader.Name, SecurityElement.Escape(reader.Value));
							reader.MoveToElement();
							if (root == null) root = e;
							else stack.Peek().AddChild(e);
							if (!reader.IsEmptyElement) stack.Push(e);
							break;
						case XmlNodeType.EndElement:
							stack.Pop();
							break;
						case XmlNodeType.Text:
						case XmlNodeType.CDATA:
							if (stack.Count > 0) stack.Peek().Text = SecurityElement.Escape(stack.Peek().Text + reader.Value);
							break;
						}
					}
				}
			}
			catch (XmlException ex)
			{
				throw new SmallXmlParserException(ex.Message, ex.LineNumber, ex.LinePosition);
			}
		}

		public SecurityElement ToXml()
		{
			return root;
		}
	}
}
