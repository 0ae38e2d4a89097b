/*
 * Converts a flow-document XAML string into a complete HTML page by walking its element tree
 * recursively. ConvertXamlToHtml parses the XAML, writes a fixed head and passes the root to
 * AddElement. AddElement maps each known element name to an HTML tag, copies span, start and href
 * attributes, and asks GetStyle for an inline CSS string. GetStyle builds that string from font,
 * brush, thickness, alignment, marker and decoration attributes, using AddColor and GetThickness
 * to turn WPF values into CSS. Text, whether held as content or in a Text attribute, is
 * HTML-encoded before it is written.
 */
namespace EvbeRio
{
	using System;
	using System.Globalization;
	using System.Linq;
	using System.Net;
	using System.Text;
	using System.Windows;
	using System.Windows.Media;
	using System.Xml.Linq;

	/// <summary>
	/// Turns the XAML of a flow document into an HTML document.
	/// </summary>
	public static class HtmlFromXamlConverter
	{
		public static string ConvertXamlToHtml(string xaml)
		{
			// PreserveWhitespace keeps the spaces between inline elements, so "a <Bold>b</Bold>"
			// still shows "a b".
			XElement root = XElement.Parse(xaml, LoadOptions.PreserveWhitespace);
			StringBuilder html = new StringBuilder("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"/>\r\n<title></title>\r\n</head>\r\n");
			// A FlowDocument root becomes the body itself, so a body wrapper is added only for
			// other roots such as a lone Section; this avoids nested body tags.
			bool isBody = root.Name.LocalName == "FlowDocument";
			if (!isBody)
				html.Append("<body>");
			AddElement(root, html);
			if (!isBody)
				html.Append("</body>");
			html.Append("\r\n</html>");
			return html.ToString();
		}

		private static void AddElement(XElement element, StringBuilder html)
		{
			string name = element.Name.LocalName;
			// Property elements (Table.Columns, Paragraph.TextDecorations...) and embedded controls have no text to show.
			if (name.Contains(".") || name.EndsWith("UIContainer"))
				return;
			// Element names with no case leave tag null, so no wrapper is written, but their Text
			// attribute and children are still output.
			string tag = null;
			StringBuilder attributes = new StringBuilder();
			switch (name)
			{
				case "FlowDocument": tag = "body"; break;
				case "Paragraph": tag = "p"; break;
				case "Section": case "Figure": case "Floater": tag = "div"; break;
				case "List":
					string marker = (string)element.Attribute("MarkerStyle") ?? "Disc";
					// Unordered markers go to ul; any other marker, such as Decimal or LowerRoman,
					// gives ol.
					tag = marker == "Disc" || marker == "Circle" || marker == "Square" || marker == "Box" || marker == "None" ? "ul" : "ol";
					if (element.Attribute("StartIndex") != null)
						AddAttribute(attributes, "start", (string)element.Attribute("StartIndex"));
					break;
				case "ListItem": tag = "li"; break;
				case "Table": tag = "table"; break;
				case "TableRowGroup": tag = "tbody"; break;
				case "TableRow": tag = "tr"; break;
				case "TableCell":
					tag = "td";
					if (element.Attribute("ColumnSpan") != null)
						AddAttribute(attributes, "colspan", (string)element.Attribute("ColumnSpan"));
					if (element.Attribute("RowSpan") != null)
						AddAttribute(attributes, "rowspan", (string)element.Attribute("RowSpan"));
					break;
				case "Run": case "Span": tag = "span"; break;
				case "Bold": tag = "b"; break;
				case "Italic": tag = "i"; break;
				case "Underline": tag = "u"; break;
				case "Hyperlink":
					tag = "a";
					if (element.Attribute("NavigateUri") != null)
						AddAttribute(attributes, "href", (string)element.Attribute("NavigateUri"));
					break;
				// LineBreak writes a self-closed br and returns at once, so its children and the
				// block newline are skipped.
				case "LineBreak": html.Append("<br/>"); return;
			}
			if (tag != null)
			{
				// The attributes collected by the switch come before style, so style is always the
				// last attribute of the tag.
				html.Append('<').Append(tag).Append(attributes);
				string style = GetStyle(element);
				if (style.Length > 0)
					AddAttribute(html, "style", style);
				html.Append('>');
			}
			// A Run may carry its text in a Text attribute instead of content; that text is
			// written before any child nodes.
			if (element.Attribute("Text") != null)
				html.Append(WebUtility.HtmlEncode((string)element.Attribute("Text")));
			foreach (XNode node in element.Nodes())
			{
				if (node is XText)
					html.Append(WebUtility.HtmlEncode(((XText)node).Value));
				else if (node is XElement)
					AddElement((XElement)node, html);
			}
			if (tag != null)
				html.Append("</").Append(tag).Append('>');
			// A newline follows only block-level closing tags, so inline text is never split by
			// added whitespace.
			if (tag == "p" || tag == "div" || tag == "ul" || tag == "ol" || tag == "li" || tag == "table" || tag == "tr")
				html.Append("\r\n");
		}

		private static void AddAttribute(StringBuilder html, string name, string value)
		{
			// The value is encoded so that quotes or ampersands in it cannot end the attribute;
			// "a&b" becomes "a&amp;b".
			html.Append(' ').Append(name).Append("=\"").Append(WebUtility.HtmlEncode(value)).Append('"');
		}

		private static string GetStyle(XElement element)
		{
			StringBuilder style = new StringBuilder();
			string decorations = "";
			foreach (XAttribute attribute in element.Attributes())
			{
				// Namespaced attributes such as x:Name or xml:space are not properties and are
				// skipped.
				if (attribute.Name.Namespace != XNamespace.None)
					continue;
				string value = attribute.Value;
				switch (attribute.Name.LocalName)
				{
					case "FontFamily":
						// "Segoe UI, Arial" becomes 'Segoe UI','Arial'; single quotes inside a
						// name are stripped so they cannot close the quoting.
						style.Append("font-family:").Append(string.Join(",", value.Split(',').Select(family => "'" + family.Trim().Replace("'", "") + "'"))).Append(';');
						break;
					case "FontSize":
						double size;
						// A bare number is taken as pixels: "12" gives font-size:12px, while
						// "12pt" fails to parse and is passed through as font-size:12pt.
						bool pixels = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out size);
						style.Append("font-size:").Append(value).Append(pixels ? "px;" : ";");
						break;
					case "FontWeight":
						// The converter accepts names such as Bold, which gives the OpenType
						// weight 700.
						style.Append("font-weight:").Append(((FontWeight)new FontWeightConverter().ConvertFromInvariantString(value)).ToOpenTypeWeight()).Append(';');
						break;
					case "FontStyle": style.Append("font-style:").Append(value.ToLowerInvariant()).Append(';'); break;
					case "Foreground": AddColor(style, "color", value); break;
					case "Background": AddColor(style, "background-color", value); break;
					case "BorderBrush": AddColor(style, "border-color", value); break;
					case "BorderThickness": style.Append("border-style:solid;border-width:").Append(GetThickness(value)).Append(';'); break;
					case "Margin": style.Append("margin:").Append(GetThickness(value)).Append(';'); break;
					case "Padding": style.Append("padding:").Append(GetThickness(value)).Append(';'); break;
					case "TextAlignment": style.Append("text-align:").Append(value.ToLowerInvariant()).Append(';'); break;
					// The attribute form may list several values, such as "Underline,
					// Strikethrough"; these are only tested with Contains below.
					case "TextDecorations": decorations += value; break;
					case "MarkerStyle":
						// "UpperRoman" becomes upper-roman, "LowerLatin" becomes lower-alpha and
						// "Box" becomes square.
						string type = value.ToLowerInvariant().Replace("box", "square").Replace("latin", "-alpha").Replace("roman", "-roman");
						style.Append("list-style-type:").Append(type).Append(';');
						break;
				}
			}
			// TextDecorations written as a property element holds TextDecoration elements; their Location defaults to Underline.
			foreach (XElement property in element.Elements())
				if (property.Name.LocalName.EndsWith(".TextDecorations"))
					foreach (XElement decoration in property.Descendants())
						if (decoration.Name.LocalName == "TextDecoration")
							decorations += (string)decoration.Attribute("Location") ?? "Underline";
			// Each keyword is added with a leading space, and Substring(1) drops the first one, so
			// Underline plus Strikethrough gives "underline line-through".
			string line = "";
			if (decorations.Contains("Underline"))
				line += " underline";
			if (decorations.Contains("Strikethrough"))
				line += " line-through";
			if (decorations.Contains("OverLine"))
				line += " overline";
			if (line.Length > 0)
				style.Append("text-decoration:").Append(line.Substring(1)).Append(';');
			return style.ToString();
		}

		private static void AddColor(StringBuilder style, string name, string value)
		{
			try
			{
				Color color = (Color)ColorConverter.ConvertFromString(value);
				// Full transparency becomes the CSS keyword; otherwise alpha is dropped, so
				// "#80FF0000" is written as #FF0000.
				style.Append(name).Append(':').Append(color.A == 0 ? "transparent" : string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B)).Append(';');
			}
			catch (FormatException)
			{
				// Not a colour (a {x:Null} or a markup extension): the brush is left out.
			}
		}

		// XAML gives left,top,right,bottom in 1/96 inch; CSS wants top right bottom left.
		private static string GetThickness(string value)
		{
			Thickness thickness = (Thickness)new ThicknessConverter().ConvertFromInvariantString(value);
			// "1,2,3,4" gives Left 1, Top 2, Right 3 and Bottom 4, so the result is "2px 3px 4px
			// 1px".
			return string.Format(CultureInfo.InvariantCulture, "{0}px {1}px {2}px {3}px", thickness.Top, thickness.Right, thickness.Bottom, thickness.Left);
		}
	}
}
