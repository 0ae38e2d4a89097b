/*
 * Saves a FlowDocument as plain text, with all formatting dropped: the text of a range spanning
 * the whole content goes through a StreamWriter, which uses its default UTF-8 encoding.
 */
namespace EvbeRio
{
	using System;
	using System.IO;
	using System.Windows;
	using System.Windows.Documents;

	/// <summary>
	/// Serializer writer that saves flow documents as plain text.
	/// </summary>
	public class TxtSerializerWriter : HtmlSerializerWriter
	{
		public TxtSerializerWriter (Stream stream) : base(stream)
		{
		}

		protected override void SerializeObjectTree(object objectTree)
		{
			FlowDocument document = objectTree as FlowDocument;
			if (document == null)
				throw new NotSupportedException();
			TextWriter tw = new StreamWriter(_stream);
			try
			{
				tw.Write(new TextRange(document.ContentStart, document.ContentEnd).Text);
			}
			finally
			{
				// Closing the writer flushes its buffered text and also closes the stream it
				// wraps.
				if(tw != null)
					tw.Close();
			}
		}
	}
}
