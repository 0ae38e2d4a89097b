/*
 * Saves any object tree as XAML, not just a FlowDocument: XamlWriter.Save turns the tree into one
 * string, a StreamWriter writes it, and closing the writer flushes it and closes the stream.
 */
namespace EvbeRio
{
	using System;
	using System.IO;
	using System.Windows;
	using System.Windows.Documents;
	using System.Windows.Markup;

	/// <summary>
	/// Serializer writer that saves documents as XAML.
	/// </summary>
	public class XamlSerializerWriter : HtmlSerializerWriter
	{
		public XamlSerializerWriter (Stream stream) : base(stream)
		{
		}

		protected override void SerializeObjectTree(object objectTree)
		{
			TextWriter tw = new StreamWriter(_stream);
			try
			{
				tw.Write(XamlWriter.Save(objectTree));
			}
			finally
			{
				if(tw != null)
					tw.Close();
			}
		}
	}
}
