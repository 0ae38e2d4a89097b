/*
 * Saves and loads the editor's FlowDocument in several formats, choosing the path from the file
 * name's extension. A save validates the name and deletes any existing file, then finds a loadable
 * installed serializer whose default extension matches. XAML, XPS and HTML go through that
 * serializer, Word XML through WordXmlSerializer, and text and RTF through TextRange.Save. Some
 * paths first change the document's column and page layout, partly from the current user's
 * registry values, and reset PagePadding to zero afterwards. Loading accepts XAML only, screening
 * it with CheckFlowContent before XamlReader builds it. Successful saves finish by setting the
 * main window title.
 */
namespace EvbeRio
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Documents.Serialization;
    using System.Windows.Markup;
    using System.Windows.Xps.Packaging;
    using System.Windows.Xps.Serialization;

    using Microsoft.Win32;
    using SelbeTix;

    /// <summary>
    /// This class is responsible for saving & loading a file.
    /// </summary>
    public class LanlavioSaver
    {
        #region Private fields
        /// <summary>
        /// Used only by SetPropertySaveToXps to size the document for the chosen paper.
        /// </summary>
        private LanlavioPrint _lanlavioPrint = new LanlavioPrint();
        /// <summary>
        /// The cast runs when a LanlavioSaver is constructed and throws InvalidCastException if the
        /// running Application is of another type.
        /// </summary>
        private App _thisApp = (App)Application.Current;

        /// <summary>
        /// Holds the FlowDocument most recently parsed by OpenFile or OpenDropFile, which then hand
        /// it to the reader and adjust its settings.
        /// </summary>
        public FlowDocument content;

        #endregion Private fields
        /// <summary>
        /// Save content to a file, chosen by the file extension:
        ///     1.  XAML
        ///     2.  Word XML
        ///     3.  XPS
        ///     4.  HTML
        ///     5.  Plain text
        ///     6.  RTF
        /// </summary>
        public bool SaveToFile(string fileName, RichTextBox _richTextBox, Window _mainWindow)
        {
            FlowDocument flowDocument;
            string fileContent;
            // Runs before any format branch, so each branch writes into a fresh file; fileContent
            // always comes back null.
            PrepareSaveToFile(fileName, out flowDocument, out fileContent, _richTextBox);
            SerializerProvider serializerProvider;
            SerializerDescriptor selectedPlugIn;
            // selectedPlugIn is null when no loadable serializer matches. Only the XAML, XPS and
            // HTML branches pass it on.
            GetSerializerProvider(fileName, out serializerProvider, out selectedPlugIn);
            // EndsWith is case-sensitive here, so "Notes.XAML" matches none of the branches and
            // reaches the final else, where nothing is written.
            if (fileName.EndsWith(".xaml"))
            {
                SaveXaml(fileName, flowDocument, serializerProvider, selectedPlugIn, _richTextBox);
                GetWindowTitle(fileName, _mainWindow);

                return true;
            }
            else if (fileName.EndsWith(".xml"))
            {
                SaveXml(fileName, flowDocument);
                GetWindowTitle(fileName, _mainWindow);

                return true;
            }
            else if (fileName.EndsWith(".xps"))
            {
                SaveXps(fileName, flowDocument, serializerProvider, selectedPlugIn, _richTextBox);
                GetWindowTitle(fileName, _mainWindow);

                return true;
            }
            else if (fileName.EndsWith(".html"))
            {
                SaveHtml(fileName, flowDocument, serializerProvider, selectedPlugIn, _richTextBox);
                GetWindowTitle(fileName, _mainWindow);

                return true;
            }
            else if (fileName.EndsWith(".txt"))
            {
                // Text and RTF bypass the registered serializers: TextRange.Save writes the whole
                // document range, and FileMode.Create creates or truncates the file.
                TextRange textRange = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
                FileStream fileStream = new FileStream(fileName, FileMode.Create);
                textRange.Save(fileStream, DataFormats.Text);
                fileStream.Close();
                _richTextBox.Document.IsColumnWidthFlexible = true;
                GetWindowTitle(fileName, _mainWindow);

                return true;
            }
            else if (fileName.EndsWith(".rtf"))
            {
                TextRange textRange = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
                FileStream fileStream = new FileStream(fileName, FileMode.Create);
                textRange.Save(fileStream, System.Windows.DataFormats.Rtf);
                fileStream.Close();
                _richTextBox.Document.IsColumnWidthFlexible = true;
                GetWindowTitle(fileName, _mainWindow);

                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for a null name before touching the disk. Otherwise it
        /// deletes any file of that name and takes the document shown in the RichTextBox.
        /// </summary>
        public void PrepareSaveToFile(string fileName, out FlowDocument flowDocument, out string fileContent, RichTextBox _richTextBox)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            flowDocument = _richTextBox.Document;

            fileContent = null;
        }

        /// <summary>
        /// Builds a fresh SerializerProvider and takes the first loadable serializer, in
        /// InstalledSerializers order, whose DefaultFileExtension ends the name. For example,
        /// "a.html" selects a descriptor with ".html" and stops there.
        /// </summary>
        public void GetSerializerProvider(string fileName, out SerializerProvider serializerProvider, out SerializerDescriptor selectedPlugIn)
        {
            serializerProvider = new SerializerProvider();
            selectedPlugIn = null;
            foreach (SerializerDescriptor Descriptor in serializerProvider.InstalledSerializers)
            {
                if (Descriptor.IsLoadable)
                {
                    if (fileName.EndsWith(Descriptor.DefaultFileExtension))
                    {
                        selectedPlugIn = Descriptor;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gives the document a 26-unit column gap and page padding while the HTML is written, then
        /// sets padding back to zero. ColumnGap and IsColumnWidthFlexible keep their new values
        /// afterwards.
        /// </summary>
        private void SaveHtml(string fileName, FlowDocument flowDocument, SerializerProvider serializerProvider, SerializerDescriptor selectedPlugIn, RichTextBox _richTextBox)
        {
            _richTextBox.Document.ColumnGap = 26;
            _richTextBox.Document.PagePadding = new Thickness(26);
            _richTextBox.Document.IsColumnWidthFlexible = true;
            SetSerializer(fileName, flowDocument, serializerProvider, selectedPlugIn);
            _richTextBox.Document.PagePadding = new Thickness(0);
        }

        /// <summary>
        /// Sizes the pages from registry settings, or from a fixed fallback, before the XPS
        /// serializer runs, then zeroes PagePadding again.
        /// </summary>
        private void SaveXps(string fileName, FlowDocument flowDocument, SerializerProvider serializerProvider, SerializerDescriptor selectedPlugIn, RichTextBox _richTextBox)
        {
            SetPropertySaveToXps(_richTextBox);
            SetSerializer(fileName, flowDocument, serializerProvider, selectedPlugIn);
            _richTextBox.Document.PagePadding = new Thickness(0);
        }

        /// <summary>
        /// Word XML covers the document's full content range and leaves its layout properties
        /// untouched.
        /// </summary>
        private void SaveXml(string fileName, FlowDocument flowDocument)
        {
            WordXmlSerializer.SaveToFile(fileName, flowDocument.ContentStart, flowDocument.ContentEnd);
        }

        public void SaveXaml(string fileName, FlowDocument flowDocument, SerializerProvider serializerProvider, SerializerDescriptor selectedPlugIn, RichTextBox _richTextBox)
        {
            SetPropertySaveToXaml(_richTextBox);
            SetSerializer(fileName, flowDocument, serializerProvider, selectedPlugIn);
            _richTextBox.Document.PagePadding = new Thickness(0);
        }

        /// <summary>
        /// Creates or overwrites the file, writes the document's paginator through the chosen
        /// serializer with no print ticket, and then closes the stream this method opened.
        /// </summary>
        private void SetSerializer(string fileName, FlowDocument flowDocument, SerializerProvider serializerProvider, SerializerDescriptor selectedPlugIn)
        {
            Stream fileStream = File.Create(fileName);
            SerializerWriter SerializerWriter = serializerProvider.CreateSerializerWriter(selectedPlugIn, fileStream);
            SerializerWriter.Write(((IDocumentPaginatorSource)flowDocument).DocumentPaginator, (System.Printing.PrintTicket)null);
            fileStream.Close();
        }

        /// <summary>
        /// CreateSubKey opens the per-user key, creating it if missing. The layout is applied
        /// before the colour strings are parsed, so a value ColorConverter rejects throws after the
        /// layout is already set, and the empty catch hides the exception.
        /// </summary>
        private void SetPropertySaveToXaml(RichTextBox _richTextBox)
        {
            try
            {
                TextBox _text1 = new TextBox();
                TextBox _text2 = new TextBox();

                #region read from registry

                RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");
                if (regKey == null)
                {
                    return;
                }
                _text1.Text = (string)regKey.GetValue("Color1", "#FFF");
                _text2.Text = (string)regKey.GetValue("Color2", "#3880");

                #region Multi page documents

                _richTextBox.Document.ColumnGap = 26;
                _richTextBox.Document.ColumnWidth = 260;
                _richTextBox.Document.PagePadding = new Thickness(26);
                _richTextBox.Document.IsColumnWidthFlexible = true;
                _richTextBox.Document.ColumnRuleWidth = 0.5;
                // Keeps an existing rule brush and supplies a transparent one only when none is
                // set, so the 0.5-unit rule draws nothing by default.
                if (_richTextBox.Document.ColumnRuleBrush == null)
                {
                    _richTextBox.Document.ColumnRuleBrush = Brushes.Transparent;
                }

                #endregion Multi page documents

                Color color1 = (Color)ColorConverter.ConvertFromString(_text1.Text);
                Color color2 = (Color)ColorConverter.ConvertFromString(_text2.Text);

                #endregion read from registry
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the paper name and two colour strings into TextBoxes, because SelectXpsPaper takes
        /// TextBoxes and sizes the RichTextBox's document from them.
        /// </summary>
        private void SetPropertySaveToXps(RichTextBox _richTextBox)
        {
            try
            {
                TextBox _text1 = new TextBox();
                TextBox _text2 = new TextBox();
                TextBox _text3 = new TextBox();

                #region read from registry

                RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");
                if (regKey == null)
                {
                    return;
                }
                _text3.Text = (string)regKey.GetValue("Paper", "A4");
                _text1.Text = (string)regKey.GetValue("Color1", "#FFF");
                _text2.Text = (string)regKey.GetValue("Color2", "#3880");

                #region For saving

                _lanlavioPrint.SelectXpsPaper(_text3, _text1, _text2, _richTextBox);

                #endregion For saving

                Color color1 = (Color)ColorConverter.ConvertFromString(_text1.Text);
                Color color2 = (Color)ColorConverter.ConvertFromString(_text2.Text);

                #endregion read from registry
            }
            catch
            {
                // Any exception, whether from the registry, SelectXpsPaper or colour parsing,
                // falls back to a fixed page of 793.92 by 1122.24 device-independent units with 96
                // units of padding. Setting the column width equal to the page width gives one
                // column.
                _richTextBox.Document.ColumnWidth = 793.92;
                _richTextBox.Document.PageHeight = 1122.24;
                _richTextBox.Document.PageWidth = 793.92;
                _richTextBox.Document.PagePadding = new Thickness(96);
            }
        }

        /// <summary>
        /// Filter to show in the SaveDialog box of PlugIn Serializers
        /// </summary>
        public string PlugInFileFilter
        {
            // Builds a SaveFileDialog filter from every loadable installed serializer. Descriptors
            // "A" with ".a" and "B" with ".b" give "A (*.a)|*.a|B (*.b)|*.b", and an empty string
            // results when none is loadable.
            get
            {
                SerializerProvider serializerProvider = new SerializerProvider();

                string saveFilter = "";
                foreach (SerializerDescriptor Descriptor in serializerProvider.InstalledSerializers)
                {
                    if (Descriptor.IsLoadable)
                    {
                        if (saveFilter.Length > 0)
                        {
                            saveFilter += "|";
                        }
                        saveFilter += Descriptor.DisplayName + " (*" + Descriptor.DefaultFileExtension + ")|*" + Descriptor.DefaultFileExtension;
                    }
                }
                return saveFilter;
            }
        }

        /// <summary>
        /// Registers the four plug-in factories with overwrite set to true, so a repeated call
        /// replaces the entries instead of failing. An exception is swallowed, and whichever
        /// registrations ran before it stay in place.
        /// </summary>
        public void RegisterSerializer()
        {
            try
            {
                SerializerProvider.RegisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new XamlSerializerFactory()), true);
                SerializerProvider.RegisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new TxtSerializerFactory()), true);
                SerializerProvider.RegisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new RtfSerializerFactory()), true);
                SerializerProvider.RegisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new HtmlSerializerFactory()), true);
            }
            catch { }
        }

        /// <summary>
        /// Each serializer is identified by a descriptor built from a fresh factory. An exception
        /// stops the sequence and is swallowed, so the serializers after it stay registered.
        /// </summary>
        public void UnregisterSerializer()
        {
            try
            {
                SerializerProvider.UnregisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new XamlSerializerFactory()));
                SerializerProvider.UnregisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new TxtSerializerFactory()));
                SerializerProvider.UnregisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new RtfSerializerFactory()));
                SerializerProvider.UnregisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new HtmlSerializerFactory()));
            }
            catch { }
        }

        /// <summary>
        /// Saves the document shown in a FlowDocumentReader. Word XML goes through
        /// WordXmlSerializer; every other extension, XPS included, goes through the matched
        /// serializer with headers and footers added.
        /// </summary>
        public bool SaveFlowToFile(string fileName, FlowDocumentReader _docReader, Window _mainWindow)
        {
            FlowDocument flowDocument;
            string fileContent;
            PrepareConvertFlowDoc(fileName, out flowDocument, out fileContent, _docReader);
            SerializerProvider serializerProvider;
            SerializerDescriptor selectedPlugIn;
            GetSerializerProvider(fileName, out serializerProvider, out selectedPlugIn);
            if (fileName.EndsWith(".xps"))
            {
                PrepareConvertFromXaml(fileName, flowDocument, serializerProvider, selectedPlugIn);
                GetWindowTitle(fileName, _mainWindow);

                return true;
            }
            else if (fileName.EndsWith(".xml"))
            {
                SaveXml(fileName, flowDocument);
                GetWindowTitle(fileName, _mainWindow);

                return true;
            }
            else
            {
                PrepareConvertFromXaml(fileName, flowDocument, serializerProvider, selectedPlugIn);
                GetWindowTitle(fileName, _mainWindow);

                return true;
            }
        }

        /// <summary>
        /// Performs the same null check and deletion as PrepareSaveToFile, but takes the document
        /// from the reader.
        /// </summary>
        private void PrepareConvertFlowDoc(string fileName, out FlowDocument flowDocument, out string fileContent, FlowDocumentReader _docReader)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            flowDocument = _docReader.Document;

            fileContent = null;
        }

        /// <summary>
        /// Wraps the document's paginator in HeaderFooterDocumentPaginator, sized by the document's
        /// own PageHeight and PageWidth, so the serializer receives pages that carry header and
        /// footer text.
        /// </summary>
        private void PrepareConvertFromXaml(string fileName, FlowDocument flowDocument, SerializerProvider serializerProvider, SerializerDescriptor selectedPlugIn)
        {
            Stream fileStream = File.Create(fileName);

            SerializerWriter serializerWriter = serializerProvider.CreateSerializerWriter(selectedPlugIn, fileStream);
            HeaderFooterDocumentPaginator paginator = new HeaderFooterDocumentPaginator(((IDocumentPaginatorSource)flowDocument).DocumentPaginator, flowDocument,
                "Syreren Eldatra Brisator", "Syreren Eldatra Brisator",
                flowDocument.PageHeight, flowDocument.PageWidth);
            serializerWriter.Write(paginator, (System.Printing.PrintTicket)null);
            fileStream.Close();
        }

        /// <summary>
        /// Parses only names ending in ".xaml". A XamlParseException, including one raised by
        /// CheckFlowContent, is shown in a message box and returns true at once. A root that is not
        /// a FlowDocument returns false.
        /// </summary>
        public bool OpenFile(string fileName, FlowDocumentReader _docReader)
        {
            try
            {
                if (fileName.EndsWith(".xaml"))
                {
                    using (FileStream fileStream = File.OpenRead(fileName))
                    {
                        ParserContext parserContext = new ParserContext();
                        // Relative URIs in the markup, such as image sources, resolve against the
                        // current working directory; the trailing slash makes it a directory base.
                        parserContext.BaseUri = new Uri(Environment.CurrentDirectory + "/");
                        // Runs before Load and rewinds the stream, so the bytes that were checked
                        // are the ones that get parsed.
                        CheckFlowContent(fileStream);
                        content = XamlReader.Load(fileStream, parserContext) as FlowDocument;

                        if (content == null)
                        {
                            MessageBox.Show("Invalid Xaml File. Could not be parsed" + fileName, GetType().Name, MessageBoxButton.OK, MessageBoxImage.Error);
                            return false;
                        }
                    }
                }
            }
            catch (XamlParseException e)
            {
                string caption = "EvbeRio";
                MessageBox.Show("Invalid Xaml File. Could not be parsed.\n\nReported eror: " + e.Message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                return true;
            }

            // Context menu entries 11, 12 and 13 are checked to match right-to-left flow, optimal
            // paragraphs and hyphenation. The menu must hold MenuItems at those positions, and
            // this code only ever checks them, never clears them.
            _docReader.Document = content;
            if (content.FlowDirection == FlowDirection.RightToLeft)
            {
                MenuItem item = _docReader.ContextMenu.Items[11] as MenuItem;
                item.IsChecked = true;
            }
            if (content.IsOptimalParagraphEnabled)
            {
                MenuItem item = _docReader.ContextMenu.Items[12] as MenuItem;
                item.IsChecked = true;
            }
            if (content.IsHyphenationEnabled)
            {
                MenuItem item = _docReader.ContextMenu.Items[13] as MenuItem;
                item.IsChecked = true;
            }
            // Every loaded document gets a 0.5-unit column rule and flexible column widths,
            // whatever the file specified.
            content.ColumnRuleWidth = 0.5;
            content.IsColumnWidthFlexible = true;
            content.Focus();

            return true;
        }

        /// <summary>
        /// Loads a dropped file the same way as OpenFile, except for the base URI and the menu
        /// entries it updates.
        /// </summary>
        public bool OpenDropFile(string filename, FlowDocumentReader _docReader)
        {
            try
            {
                if (filename.EndsWith(".xaml"))
                {
                    using (FileStream fileStream = System.IO.File.OpenRead(filename))
                    {
                        ParserContext parserContext = new ParserContext();
                        // new Uri(filename) needs an absolute path and throws UriFormatException
                        // for a relative one. Relative references in the markup then resolve
                        // against the file's folder.
                        parserContext.BaseUri = new Uri(filename);
                        CheckFlowContent(fileStream);
                        content = XamlReader.Load(fileStream, parserContext) as FlowDocument;

                        if (content == null)
                        {
                            MessageBox.Show("Invalid Xaml File. Could not be parsed" + filename, GetType().Name, MessageBoxButton.OK, MessageBoxImage.Error);
                            return false;
                        }
                    }
                }
            }
            catch (XamlParseException e)
            {
                string caption = "EvbeRio";
                MessageBox.Show("Invalid Xaml File. Could not be parsed.\n\nReported eror: " + e.Message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                return true;
            }

            _docReader.Document = content;
            if (content.FlowDirection == FlowDirection.RightToLeft)
            {
                MenuItem item = _docReader.ContextMenu.Items[11] as MenuItem;
                // The assignment yields true, which is returned at once, so a right-to-left
                // document skips the IsColumnWidthFlexible line below.
                return item.IsChecked = true;
            }

            content.IsColumnWidthFlexible = true;
            return true;
        }

        /// <summary>
        /// Reads the markup without building it and throws XamlParseException when it holds an
        /// object XamlReader.Load should not create from a file: one that is not a
        /// DependencyObject, a markup extension, a primitive or a string (as ObjectDataProvider or
        /// ResourceDictionary), or code, a factory method or constructor arguments.
        /// </summary>
        public static void CheckFlowContent(Stream stream)
        {
            try
            {
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                // CloseInput false keeps the FileStream open when the XmlReader is disposed, so
                // XamlReader.Load can still read it afterwards.
                settings.CloseInput = false;
                using (System.Xaml.XamlXmlReader reader = new System.Xaml.XamlXmlReader(System.Xml.XmlReader.Create(stream, settings), XamlReader.GetWpfSchemaContext()))
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == System.Xaml.XamlNodeType.StartObject)
                        {
                            Type type = reader.Type.UnderlyingType;
                            // A null UnderlyingType means the type could not be resolved, and such
                            // a node is refused too. A FlowDocument holding Paragraph and Run
                            // elements passes, because each is a DependencyObject.
                            if (type == null || !(typeof(DependencyObject).IsAssignableFrom(type) || typeof(MarkupExtension).IsAssignableFrom(type) || type.IsPrimitive || type == typeof(string)))
                            {
                                throw new XamlParseException("The document holds " + reader.Type.Name + ", which is not opened.");
                            }
                        }
                        else if (reader.NodeType == System.Xaml.XamlNodeType.StartMember &&
                            (reader.Member == System.Xaml.XamlLanguage.Code || reader.Member == System.Xaml.XamlLanguage.FactoryMethod || reader.Member == System.Xaml.XamlLanguage.Arguments))
                        {
                            throw new XamlParseException("The document holds " + reader.Member.Name + ", which is not opened.");
                        }
                    }
                }
            }
            catch (System.Xml.XmlException e)
            {
                // XML and XAML reader errors are rethrown as XamlParseException with the original
                // as inner exception, so callers that catch XamlParseException handle malformed
                // files as well.
                throw new XamlParseException(e.Message, e);
            }
            catch (System.Xaml.XamlException e)
            {
                throw new XamlParseException(e.Message, e);
            }
            finally
            {
                // The stream is rewound even after an error, so the stream passed in must be
                // seekable.
                stream.Seek(0, SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// Replaces dest's contents with src's text: dest is truncated, filled in 50-character
        /// chunks, flushed and rewound, and src returns to its earlier position. With src at
        /// position 120, both streams are read from 0, then src ends at 120 and dest at 0.
        /// StreamWriter re-encodes the text as UTF-8, so the bytes can differ from src. The reader
        /// and writer are not disposed, since disposing would close both streams.
        /// </summary>
        private void CopyStream(Stream src, Stream dest)
        {
            long pos = src.Position;
            src.Seek(0, SeekOrigin.Begin);
            dest.Seek(0, SeekOrigin.Begin);
            dest.SetLength(0);

            StreamReader sr = new StreamReader(src);
            StreamWriter sw = new StreamWriter(dest);

            while (!sr.EndOfStream)
            {
                char[] buffer = new char[50];
                int read = sr.Read(buffer, 0, buffer.Length);
                sw.Write(buffer, 0, read);
            }

            sw.Flush();

            dest.Seek(0, SeekOrigin.Begin);

            src.Seek(pos, SeekOrigin.Begin);
        }

        /// <summary>
        /// Takes the part after the last backslash and drops everything from its last dot. For
        /// example, "C:\docs\report.v2.xaml" gives "report.v2 - EvbeRio". A name part with no dot
        /// makes Remove throw ArgumentOutOfRangeException.
        /// </summary>
        public void GetWindowTitle(string fileName, Window _mainWindow)
        {
            int filenameSepIndex = fileName.LastIndexOf('\\') + 1;
            string import_file = fileName.Substring(filenameSepIndex);
            string import_name = import_file.Remove(import_file.LastIndexOf('.')) + " - ";
            _mainWindow.Title = import_name + "EvbeRio";
        }
    }
}
