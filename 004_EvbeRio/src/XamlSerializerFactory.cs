using System;
using System.IO;
using System.Windows.Documents.Serialization;
using System.Windows.Xps.Serialization;

namespace EvbeRio
{
  /// <summary>
  /// Offers XAML as a save format through the WPF serializer plug-in interface; the properties below
  /// are what the user is shown for it.
  /// </summary>
  public class XamlSerializerFactory : ISerializerFactory
  {

    #region ISerializerFactory Members

    /// <summary>
    /// Returns a SerializerWriter that writes to the given stream.
    /// </summary>
    /// <param name="stream">The stream the writer writes to.</param>
    /// <returns></returns>
    public SerializerWriter CreateSerializerWriter(Stream stream)
    {
      //create our own SerializerWriter object with the stream passed in.
      XamlSerializerWriter writer = new XamlSerializerWriter(stream);
      // Each call returns a new writer bound to the given stream.
      return writer;
    }

    /// <summary>
    /// The friendly name that will be displayed for this writer to the user. 
    /// </summary>
    public string DisplayName
    {
      get { return "Xaml Document Writer"; }
    }

    /// <summary>
    /// Manufacturer of this writer.
    /// </summary>
    public string ManufacturerName
    {
      get { return "Microsoft"; }
    }

    /// <summary>
    /// The website of the manufacturer
    /// </summary>
    public Uri ManufacturerWebsite
    {
      get { return new Uri("http://www.microsoft.com"); }
    }

    /// <summary>
    /// The default extension of documents saved by this writer.
    /// </summary>
    public string DefaultFileExtension
    {
      // The leading dot is part of the extension.
      get { return ".xaml"; }
    }

    #endregion


  }
}
