/*
 * Saves a FlowDocument as RTF by letting a TextRange that spans all of its content write itself to
 * the stream in the RTF format; any other object tree raises NotSupportedException.
 */
namespace EvbeRio
{
	using System;
	using System.IO;
	using System.Windows;
	using System.Windows.Documents;

	/// <summary>
	/// Serializer writer that saves flow documents as RTF.
	/// </summary>
	public class RtfSerializerWriter : HtmlSerializerWriter
	{
		public RtfSerializerWriter (Stream stream) : base(stream)
		{
		}

		protected override void SerializeObjectTree(object objectTree)
		{
			FlowDocument document = objectTree as FlowDocument;
			if (document == null)
				throw new NotSupportedException();
			TextRange range = new TextRange(document.ContentStart, document.ContentEnd);
			range.Save(_stream, DataFormats.Rtf);
		}
	}
}
