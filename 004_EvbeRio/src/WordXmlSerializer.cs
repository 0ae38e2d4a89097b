/*
 * Writes part of a flow document, from one TextPointer to another, to a file as WordprocessingML
 * XML. SaveToFile walks that span one context change at a time: Paragraph edges become p elements,
 * a LineBreak becomes a run holding a br, and text becomes runs. WriteParagraphStart opens a p
 * with its alignment and leaves it open for SaveToFile to close. WriteRun writes one formatted run
 * and asks IsUnderlined whether it or any enclosing inline or paragraph is underlined.
 */
namespace EvbeRio
{
	using System.Globalization;
	using System.Text;
	using System.Windows;
	using System.Windows.Documents;
	using System.Windows.Media;
	using System.Xml;

	/// <summary>
	/// Saves a range of a flow document as a Word 2003 XML document (WordprocessingML).
	/// </summary>
	public static class WordXmlSerializer
	{
		private const string WordNamespace = "http://schemas.microsoft.com/office/word/2003/wordml";

		public static void SaveToFile(string fileName, TextPointer start, TextPointer end)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			// UTF8Encoding(false) writes no byte order mark before the XML declaration.
			settings.Encoding = new UTF8Encoding(false);
			using (XmlWriter writer = XmlWriter.Create(fileName, settings))
			{
				// Passing true writes standalone="yes" in the XML declaration.
				writer.WriteStartDocument(true);
				writer.WriteProcessingInstruction("mso-application", "progid=\"Word.Document\"");
				writer.WriteStartElement("w", "wordDocument", WordNamespace);
				// xml:space="preserve" on the root keeps leading, trailing and repeated spaces
				// inside the t elements.
				writer.WriteAttributeString("xml", "space", null, "preserve");
				writer.WriteStartElement("body", WordNamespace);
				// A paragraph of Word is open while the walk is inside a Paragraph; a paragraph nested in a
				// Figure or Floater closes its parent's and reopens it when it ends, as Word has no nesting.
				bool open = start.Paragraph != null;
				// When start lies inside a paragraph, that paragraph's start tag comes before
				// start and the walk never sees it, so the paragraph is opened here.
				if (open)
					WriteParagraphStart(writer, start.Paragraph);
				// Each step jumps to the next context change, so one pass sees a whole text run or
				// one element edge; the loop ends at end, or where the content ends and the next
				// position is null.
				for (TextPointer position = start; position != null && position.CompareTo(end) < 0;
					position = position.GetNextContextPosition(LogicalDirection.Forward))
				{
					TextPointerContext context = position.GetPointerContext(LogicalDirection.Forward);
					object element = position.GetAdjacentElement(LogicalDirection.Forward);
					if (context == TextPointerContext.ElementStart && element is Paragraph)
					{
						if (open)
							writer.WriteEndElement();
						WriteParagraphStart(writer, (Paragraph)element);
						open = true;
					}
					else if (context == TextPointerContext.ElementEnd && element is Paragraph)
					{
						if (open)
							writer.WriteEndElement();
						// The position past a nested paragraph's end tag shows whether the walk is
						// back inside an outer paragraph, for example the host of a Figure; if so,
						// that paragraph is reopened as a new p.
						Paragraph outer = position.GetNextContextPosition(LogicalDirection.Forward).Paragraph;
						open = outer != null;
						if (open)
							WriteParagraphStart(writer, outer);
					}
					else if (context == TextPointerContext.ElementStart && element is LineBreak && open)
					{
						// In WordprocessingML a br lives inside a run, so it gets an empty r of
						// its own.
						writer.WriteStartElement("r", WordNamespace);
						writer.WriteElementString("br", WordNamespace, "");
						writer.WriteEndElement();
					}
					else if (context == TextPointerContext.Text && open)
					{
						// Text met while no paragraph is open never reaches here and is dropped.
						string text = position.GetTextInRun(LogicalDirection.Forward);
						// A run can reach past end, so its text is cut: a 10-character run with
						// end 4 symbols ahead is written as its first 4 characters.
						int length = position.GetOffsetToPosition(end);
						if (text.Length > length)
							text = text.Substring(0, length);
						WriteRun(writer, (TextElement)position.Parent, text);
					}
				}
				writer.WriteEndDocument();
			}
		}

		private static void WriteParagraphStart(XmlWriter writer, Paragraph paragraph)
		{
			writer.WriteStartElement("p", WordNamespace);
			writer.WriteStartElement("pPr", WordNamespace);
			writer.WriteStartElement("jc", WordNamespace);
			// Left is the fallback, and Justify maps to both.
			string alignment = "left";
			if (paragraph.TextAlignment == TextAlignment.Center)
				alignment = "center";
			else if (paragraph.TextAlignment == TextAlignment.Right)
				alignment = "right";
			else if (paragraph.TextAlignment == TextAlignment.Justify)
				alignment = "both";
			writer.WriteAttributeString("val", WordNamespace, alignment);
			writer.WriteEndElement();
			// Only pPr and jc are closed; the p stays open for runs, and SaveToFile closes it.
			writer.WriteEndElement();
		}

		private static void WriteRun(XmlWriter writer, TextElement element, string text)
		{
			writer.WriteStartElement("r", WordNamespace);
			writer.WriteStartElement("rPr", WordNamespace);
			// The same family name is used for the ascii, h-ansi and cs fonts.
			string font = element.FontFamily.Source;
			writer.WriteStartElement("rFonts", WordNamespace);
			writer.WriteAttributeString("ascii", WordNamespace, font);
			writer.WriteAttributeString("h-ansi", WordNamespace, font);
			writer.WriteAttributeString("cs", WordNamespace, font);
			writer.WriteEndElement();
			// Any weight at or above Bold (OpenType 700), such as ExtraBold, counts as bold;
			// SemiBold (600) does not.
			if (element.FontWeight.ToOpenTypeWeight() >= FontWeights.Bold.ToOpenTypeWeight())
				writer.WriteElementString("b", WordNamespace, "");
			// Italic and Oblique both count as italic.
			if (element.FontStyle != FontStyles.Normal)
				writer.WriteElementString("i", WordNamespace, "");
			// Only a solid brush yields a color; with any other brush no color element is written.
			SolidColorBrush brush = element.Foreground as SolidColorBrush;
			if (brush != null)
			{
				writer.WriteStartElement("color", WordNamespace);
				// The color is six hex digits, RRGGBB, with alpha dropped: Colors.Red gives
				// FF0000.
				writer.WriteAttributeString("val", WordNamespace, brush.Color.R.ToString("X2") + brush.Color.G.ToString("X2") + brush.Color.B.ToString("X2"));
				writer.WriteEndElement();
			}
			// Word sizes are in half points; a WPF size is in 1/96 inch, i.e. 3/4 of a point.
			writer.WriteStartElement("sz", WordNamespace);
			// For example, FontSize 16 gives 16 × 1.5 = 24 half points, which is 12 pt.
			writer.WriteAttributeString("val", WordNamespace, ((int)System.Math.Round(element.FontSize * 1.5)).ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();
			if (IsUnderlined(element))
			{
				writer.WriteStartElement("u", WordNamespace);
				writer.WriteAttributeString("val", WordNamespace, "single");
				writer.WriteEndElement();
			}
			// Closes rPr; the t element follows inside the same run, and the next end closes r.
			writer.WriteEndElement();
			writer.WriteElementString("t", WordNamespace, text);
			writer.WriteEndElement();
		}

		// TextDecorations is not inherited, so an Underline element or a paragraph around the run counts too.
		private static bool IsUnderlined(DependencyObject element)
		{
			// Climbs from the run through its Inline and Paragraph parents and stops at the first
			// other ancestor, such as a Section or the FlowDocument.
			for (; element is Inline || element is Paragraph; element = ((FrameworkContentElement)element).Parent)
			{
				// Paragraph and Inline each register their own TextDecorations property, so the
				// element's type picks which property to read.
				TextDecorationCollection decorations = (TextDecorationCollection)element.GetValue(element is Paragraph ? Paragraph.TextDecorationsProperty : Inline.TextDecorationsProperty);
				if (decorations != null)
					foreach (TextDecoration decoration in decorations)
						if (decoration.Location == TextDecorationLocation.Underline)
							return true;
			}
			return false;
		}
	}
}
