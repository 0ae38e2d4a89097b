/*
 * Moves rich text between a WPF TextRange and strings. XAML and RTF strings pass through an
 * in-memory stream into TextRange.Load, and come back out through TextRange.Save.
 * UpdateDocumentContent stores the editor's text in the document object, as RTF or plain text
 * depending on the app's editing mode. LoadPackage fills the editor from a XAML package file and
 * falls back to the document's stored RTF when that load fails, so the RTF getter and setter make
 * the round trip between the two.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace SelbeTix
{
	class LanlavioRange
	{
		/// <summary>
		/// Held per instance but not read by any method here.
		/// </summary>
		LanlavioSaver _lanlavioSaver = new LanlavioSaver ();
		public void TextRange_SetXml(TextRange range, string xml)
		{
			if (xml == null) throw new ArgumentNullException("xml");
			if (range == null) throw new ArgumentNullException("range");

			MemoryStream stream = new MemoryStream();
			// StreamWriter encodes as UTF-8 by default, and Load reads these bytes back with that
			// assumption.
			StreamWriter writer = new StreamWriter(stream);

			stream.Seek(0, SeekOrigin.Begin);
			writer.Write(xml);
			// Flush is required: without it the text stays in the writer's buffer, and Load sees
			// an empty stream.
			writer.Flush();

			// Rewind after writing, because Load reads from the current position, which sits at
			// the end.
			stream.Seek(0, SeekOrigin.Begin);
			range.Load(stream, System.Windows.DataFormats.Xaml);
		}

		public string TextRange_GetXml(TextRange range)
		{
			if (range == null) throw new ArgumentNullException("range");

			MemoryStream s = new MemoryStream();
			range.Save(s, System.Windows.DataFormats.Xaml);
			// Save leaves the position at the end, so rewind before reading or ReadToEnd returns
			// an empty string.
			s.Seek(0, SeekOrigin.Begin);
			StreamReader reader = new StreamReader(s);
			return reader.ReadToEnd();
		}

		public void TextRange_SetRtf(TextRange range, string rtf)
		{
			if (rtf == null) throw new ArgumentNullException("rtf");
			if (range == null) throw new ArgumentNullException("range");

			MemoryStream stream = new MemoryStream();
			StreamWriter writer = new System.IO.StreamWriter(stream);

			stream.Seek(0, SeekOrigin.Begin);
			writer.Write(rtf);
			writer.Flush();

			stream.Seek(0, SeekOrigin.Begin);
			range.Load(stream, System.Windows.DataFormats.Rtf);
		}

		public string TextRange_GetRtf(TextRange range)
		{
			if (range == null) throw new ArgumentNullException("range");

			MemoryStream s = new MemoryStream();
			range.Save(s, System.Windows.DataFormats.Rtf);
			s.Seek(0, SeekOrigin.Begin);
			StreamReader reader = new StreamReader(s);
			return reader.ReadToEnd();
		}

		/// <summary>
		/// The editing mode selects the source: Rich captures the whole box as RTF, Plain stores
		/// the given text, and any other mode throws.
		/// </summary>
		public void UpdateDocumentContent( RichTextBox _richTextBox, LanlavioDocument _doc, LanlavioApp _thisApp, string TextContent)
		{
			switch (_thisApp.CurrentEditingMode) {
			case EditingMode.Rich:
				TextRange range = new TextRange (_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
				_doc.Content = TextRange_GetRtf (range);
				break;
			case EditingMode.Plain:
				_doc.Content = TextContent;
				break;
			default:
				throw new NotImplementedException("Editing modes besides Plain & Rich are not supported.");
			}
		}

		/// <summary>
		/// Does nothing when the file is missing. Any load failure, for example a file that is not
		/// a XAML package, replaces the editor content with the RTF kept in the document; an
		/// exception from that fallback is not caught.
		/// </summary>
		public void LoadPackage( string  fileName, TextRange range, RichTextBox _richTextBox, LanlavioDocument _doc)
		{
			if (File.Exists(fileName))
			{
				try
				{
					range = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
					FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
					range.Load(fs, DataFormats.XamlPackage);
					fs.Close();
				}
				catch
				{
					range = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
					TextRange_SetRtf(range, _doc.Content);
				}
			}
		}
	}
}
