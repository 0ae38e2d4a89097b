/*
 * Saves and opens WPF flow documents in several formats. SaveToFile deletes any existing target,
 * then picks a writer by the file name's ending. Files ending .xaml, .xps or .html go through a
 * serializer plug-in chosen by default extension, .xml goes to WordXmlSerializer, and .txt, .rtf,
 * .doc and .dxaml are written by TextRange.Save. Page and column properties are set from registry
 * values or fixed numbers before serializing, and padding is reset afterwards. SaveFlowToFile does
 * the same for a reader's document with a header and footer paginator, while OpenFile and
 * OpenDropFile parse .xaml into the shared content field.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Markup;
using System.Windows.Media;
using EvbeRio;

namespace SelbeTix
{
	class LanlavioSaver
	{
		LanlavioPrint _lanlavioPrint = new LanlavioPrint ();
		/// <summary>
		/// Cast at construction: an instance created under an Application that is not a LanlavioApp
		/// throws InvalidCastException here.
		/// </summary>
		LanlavioApp _thisApp = (LanlavioApp)Application.Current;
		/// <summary>
		/// Last parsed document, shared by OpenFile and OpenDropFile; a call for a non-.xaml name
		/// leaves the earlier value in place.
		/// </summary>
		public FlowDocument content;

		/// <summary>
		/// Returns true once a branch has written the file, and false after a reported error or an
		/// unmatched extension.
		/// </summary>
		public bool SaveToFile(string fileName, RichTextBox _richTextBox, Window _mainWindow)
		{
			FlowDocument fd;
			string fileContent;
			// Runs before the try, so the old file is already deleted if a later step throws.
			PrepareSaveToFile (fileName, out fd, out fileContent, _richTextBox);
			try // Use serializer plug-ins of Windows
			{
				SerializerProvider serializerProvider;
				SerializerDescriptor selectedPlugIn;
				GetSerializerProvider (fileName, out serializerProvider, out selectedPlugIn);
				// EndsWith is case-sensitive: "NOTE.TXT" matches no branch and falls through to
				// the missing-serializer message.
				if (fileName.EndsWith (".xaml")) {
					SaveXaml (fileName, fd, serializerProvider, selectedPlugIn, _richTextBox);
					GetWindowTitle (fileName,_mainWindow);
					return true;
				} else if (fileName.EndsWith (".xml")) {
					SaveXml (fileName, fd);
					GetWindowTitle (fileName,_mainWindow);
					return true;
				} else if (fileName.EndsWith (".xps")) {
					SaveXps (fileName, fd, serializerProvider, selectedPlugIn, _richTextBox);
					GetWindowTitle (fileName,_mainWindow);
					return true;
				} else if (fileName.EndsWith (".html")) {
					SaveHtml (fileName, fd, serializerProvider, selectedPlugIn, _richTextBox);
					GetWindowTitle (fileName,_mainWindow);
					return true;
				} else if (fileName.EndsWith (".txt")) {
					// These four endings bypass the plug-ins and save the whole editor range; .doc
					// receives RTF data, not a Word binary file.
					TextRange txtRange = new TextRange (_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
					FileStream txtFile = new FileStream (fileName, FileMode.Create);
					txtRange.Save (txtFile, DataFormats.Text);
					txtFile.Close();
					_richTextBox.Document.IsColumnWidthFlexible = true;
					GetWindowTitle (fileName,_mainWindow);
					return true;
				} else if (fileName.EndsWith(".rtf")) {
					TextRange rtf = new TextRange (_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
					FileStream rtfFile = new FileStream (fileName, FileMode.Create);
					rtf.Save (rtfFile, DataFormats.Rtf);
					rtfFile.Close();
					_richTextBox.Document.IsColumnWidthFlexible = true;
					GetWindowTitle (fileName,_mainWindow);
					return true;
				} else if (fileName.EndsWith(".doc")) {
					TextRange doc = new TextRange (_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
					FileStream docFile = new FileStream (fileName, FileMode.Create);
					doc.Save (docFile, DataFormats.Rtf);
					docFile.Close();
					_richTextBox.Document.IsColumnWidthFlexible = true;
					GetWindowTitle (fileName,_mainWindow);
					return true;
				} else if (fileName.EndsWith(".dxaml")) {
					TextRange dxaml = new TextRange (_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
					FileStream dxamlFile = new FileStream (fileName, FileMode.Create);
					dxaml.Save (dxamlFile, DataFormats.XamlPackage);
					dxamlFile.Close();
					_richTextBox.Document.IsColumnWidthFlexible = true;
					GetWindowTitle (fileName, _mainWindow);
					return true;
				} 
			}
			catch (UnauthorizedAccessException ex)
			{
				// Raised when deleting or creating the target is denied; the user is told and the
				// save reports failure.
				string title = "SelbeTix";
				MessageBox.Show("You need administrator privileges.\n\nReported eror: " + ex.Message, title,
								MessageBoxButton.OK, MessageBoxImage.Error);
				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error occurred during a conversion to this file format: " + fileName + "\n" + ex, GetType().Name,
								MessageBoxButton.OK, MessageBoxImage.Error);
				return false;
			}
			// PrepareSaveToFile only ever sets fileContent to null, so every unmatched extension
			// ends here with false.
			if (fileContent == null)
			{
				MessageBox.Show("A serializer for the given file extensioncould not be found.\n" + fileName, GetType().Name, MessageBoxButton.OK, MessageBoxImage.Error);
				return false;
			}
			return true;
		}

		public void PrepareSaveToFile(string fileName, out FlowDocument flowDocument, out string fileContent, RichTextBox _richTextBox)
		{
			// Checked first, because the File calls below and the later EndsWith calls need a
			// name.
			if (fileName == null)
				throw new ArgumentNullException("fileName");

			// Save the file to disk. Enforce no append
			if (File.Exists(fileName))
				File.Delete(fileName);

			flowDocument = _richTextBox.Document;
			fileContent = null; // avoid warning about not assigning a value before returning.
		}

		/// <summary>
		/// Picks the first loadable installed serializer whose default extension ends the file
		/// name; selectedPlugIn stays null if none matches.
		/// </summary>
		public void GetSerializerProvider(string fileName, out SerializerProvider serializerProvider, out SerializerDescriptor selectedPlugIn)
		{
			serializerProvider = new SerializerProvider();
			selectedPlugIn = null;
			foreach (SerializerDescriptor sp in serializerProvider.InstalledSerializers)
			{
				if (sp.IsLoadable && fileName.EndsWith(sp.DefaultFileExtension))
				{
					selectedPlugIn = sp;
					break;
				}
			}
		}

		/// <summary>
		/// The padding of 26 applies only while serializing and is set back to 0. The HTML
		/// serializer is then unregistered, so a later .html save needs RegisterSerializer again.
		/// </summary>
		private void SaveHtml(string fileName, FlowDocument flowDocument, SerializerProvider serializerProvider, SerializerDescriptor selectedPlugIn, RichTextBox _richTextBox)
		{
			_richTextBox.Document.ColumnGap = 26.0;
			_richTextBox.Document.PagePadding = new Thickness (26);
			_richTextBox.Document.IsColumnWidthFlexible = true;
			SetSerializer (fileName, flowDocument, serializerProvider, selectedPlugIn);
			_richTextBox.Document.PagePadding = new Thickness (0);
			try {
				UnregisterSerializer();
			} catch {}
		}

		private void SaveXps(string fileName, FlowDocument flowDocument, SerializerProvider serializerProvider, SerializerDescriptor selectedPlugIn, RichTextBox _richTextBox)
		{
			SetPropertySaveToXps ( _richTextBox);
			SetSerializer (fileName, flowDocument, serializerProvider, selectedPlugIn);
			_richTextBox.Document.PagePadding = new Thickness (0);
		}

		private void SaveXml(string fileName, FlowDocument flowDocument)
		{
			WordXmlSerializer.SaveToFile (fileName, flowDocument.ContentStart, flowDocument.ContentEnd);
		}

		public void SaveXaml(string fileName, FlowDocument flowDocument, SerializerProvider serializerProvider, SerializerDescriptor selectedPlugIn, RichTextBox _richTextBox)
		{
			SetPropertySaveToXaml (_richTextBox);
			SetSerializer (fileName, flowDocument, serializerProvider, selectedPlugIn);
			_richTextBox.Document.PagePadding = new Thickness (0);
		}

		/// <summary>
		/// File.Create truncates any existing file before the plug-in writer paginates the document
		/// into it.
		/// </summary>
		private void SetSerializer(string fileName, FlowDocument flowDocument, SerializerProvider serializerProvider, SerializerDescriptor selectedPlugIn)
		{
			Stream stream = File.Create(fileName);
			SerializerWriter serializerWriter = serializerProvider.CreateSerializerWriter(selectedPlugIn, stream);
			_thisApp.editor.ResetMedia();
			// Copies alignment from the app editor's box, which may differ from the box passed to
			// SaveToFile.
			flowDocument.TextAlignment = _thisApp.editor._richTextBox.Document.TextAlignment;
			serializerWriter.Write(((IDocumentPaginatorSource)flowDocument).DocumentPaginator, null);
			stream.Close();
		}

		/// <summary>
		/// CreateSubKey opens the key or creates it, and the defaults apply when a value is absent.
		/// Layout is set before the colours are parsed, so a colour that fails to parse is
		/// swallowed with the layout already applied.
		/// </summary>
		private void SetPropertySaveToXaml(RichTextBox _richTextBox)
		{
			try {
				TextBox color1 = new TextBox ();
				TextBox color2 = new TextBox ();
				RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
				if (key == null) {return;}
				color1.Text = (string)key.GetValue("Color1","#FFF");
				color2.Text = (string)key.GetValue("Color2","#3880");
				_richTextBox.Document.ColumnGap = 26.0;
				_richTextBox.Document.ColumnWidth = 260;
				_richTextBox.Document.PagePadding = new Thickness (26);
				_richTextBox.Document.IsColumnWidthFlexible = true;
				_richTextBox.Document.ColumnRuleWidth = 0.5;
				if (_richTextBox.Document.ColumnRuleBrush  == null) {
					_richTextBox.Document.ColumnRuleBrush = System.Windows.Media.Brushes.Transparent;
				}
				System.Windows.Media.Color Clr1 = (System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString(color1.Text);
				System.Windows.Media.Color Clr2 = (System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString(color2.Text);
			}catch{}
		}

		/// <summary>
		/// The paper name and colours from the registry go to SelectXpsPaper. Any exception,
		/// including a colour that fails to parse, switches to the fixed page size and padding in
		/// the catch.
		/// </summary>
		private void SetPropertySaveToXps(RichTextBox _richTextBox)
		{
			try {
				TextBox txtPaper = new TextBox ();
				TextBox color1 = new TextBox ();
				TextBox color2 = new TextBox ();
				RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
				if (key == null) {return;}
				txtPaper.Text = (string)key.GetValue("Paper", "A4");
				color1.Text = (string)key.GetValue("Color1","#FFF");
				color2.Text = (string)key.GetValue("Color2","#3880");
				_lanlavioPrint.SelectXpsPaper (txtPaper, color1, color2, _richTextBox);
				System.Windows.Media.Color Clr1 = (System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString(color1.Text);
				System.Windows.Media.Color Clr2 = (System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString(color2.Text);
			}
			catch {
				_richTextBox.Document.ColumnWidth = 793.92;
				_richTextBox.Document.PageHeight = 1122.24;
				_richTextBox.Document.PageWidth = 793.92;
				_richTextBox.Document.PagePadding = new Thickness(96);
			}
		}

		/// <summary>
		/// Builds a SaveFileDialog filter string. With two serializers A (.x) and B (.y) it becomes
		/// "A (*.x)|*.x|B (*.y)|*.y"; with none it is empty.
		/// </summary>
		public string PlugInFileFilter
		{
			get
			{
				// Build-up a list of text converters for the "save dialog"
				SerializerProvider serializerProvider = new SerializerProvider();
				string filter = "";
				foreach (SerializerDescriptor sp in serializerProvider.InstalledSerializers)
				{
					if (sp.IsLoadable)
					{
						if (filter.Length > 0) {filter += "|";}
						filter += sp.DisplayName + " (*" + sp.DefaultFileExtension + ")|*" + sp.DefaultFileExtension;
					}
				}
				return filter;
			}
		}

		/// <summary>
		/// Passing true overwrites any existing registration, so repeated calls do not fail. Any
		/// error is ignored.
		/// </summary>
		public void RegisterSerializer()
		{
			try {
				// The layout view's Save and Save As write .xaml through this writer, as the reader does.
				SerializerProvider.RegisterSerializer (SerializerDescriptor.CreateFromFactoryInstance (new XamlSerializerFactory ()), true);
				SerializerProvider.RegisterSerializer (SerializerDescriptor.CreateFromFactoryInstance (new HtmlSerializerFactory ()), true);
			} catch {;}
		}

		public void UnregisterSerializer()
		{
			try {
				SerializerProvider.UnregisterSerializer (SerializerDescriptor.CreateFromFactoryInstance (new HtmlSerializerFactory ()));
			} catch {;}
		}

		/// <summary>
		/// Only .xml differs; .xps and every other ending go through the plug-in path with headers
		/// and footers. Exceptions are not caught here, and the method returns true whenever none
		/// is thrown.
		/// </summary>
		public bool SaveFlowToFile(string fileName, FlowDocumentPageViewer _docReader, Window _mainWindow)
		{
			FlowDocument fd;
			string fileContent;
			PrepareConvertFlowDoc (fileName, out fd, out fileContent, _docReader);
			SerializerProvider serializerProvider;
			SerializerDescriptor selectedPlugIn;
			GetSerializerProvider (fileName, out serializerProvider, out selectedPlugIn);
			if (fileName.EndsWith (".xps")) {
				PrepareConvertFromXaml (fileName, fd, serializerProvider, selectedPlugIn);
				GetWindowTitle (fileName, _mainWindow);
				return true;
			} else if (fileName.EndsWith (".xml")) {
				SaveXml (fileName, fd);
				GetWindowTitle (fileName, _mainWindow);
				return true;
			} else {
				PrepareConvertFromXaml (fileName, fd, serializerProvider, selectedPlugIn);
				GetWindowTitle (fileName, _mainWindow);
				return true;
			}
		}

		private void PrepareConvertFlowDoc(string fileName, out FlowDocument flowDocument, out string fileContent, FlowDocumentPageViewer _docReader)
		{
			if (fileName == null)
				throw new ArgumentNullException("fileName");

			// Save the file to disk. Enforce no append
			if (File.Exists(fileName))
				File.Delete(fileName);

			// Null when the viewer holds a document that is not a FlowDocument.
			flowDocument = _docReader.Document as FlowDocument;
			fileContent = null; // avoid warning about not assigning a value before returning.
		}

		private void PrepareConvertFromXaml(string fileName, FlowDocument flowDocument, SerializerProvider serializerProvider, SerializerDescriptor selectedPlugIn)
		{
			Stream stream = File.Create(fileName);
			SerializerWriter serializerWriter = serializerProvider.CreateSerializerWriter(selectedPlugIn, stream);
			_thisApp.editor.ResetMedia();
			// Wraps the document's paginator so each page gets the same fixed header and footer
			// text, sized to the flow document's page height and width.
			HeaderFooterDocumentPaginator hfPaginator = new HeaderFooterDocumentPaginator(
				((IDocumentPaginatorSource)flowDocument).DocumentPaginator, flowDocument,
				"Syreren Eldatra Brisator",
				"Syreren Eldatra Brisator",
				flowDocument.PageHeight, flowDocument.PageWidth);
			serializerWriter.Write(hfPaginator, null);
			stream.Close();
		}

		/// <summary>
		/// Only .xaml is parsed; only XamlParseException is caught and reported. Menu checks are
		/// set for right-to-left, optimal paragraph and hyphenation, but never cleared.
		/// </summary>
		public bool OpenFile(string fileName, FlowDocumentPageViewer _docReader)
		{
			try
			{
				if (fileName.EndsWith(".xaml"))
				{
					using (FileStream stream = File.OpenRead(fileName))
					{
						ParserContext pcx = new ParserContext();
						// Relative URIs inside the XAML resolve against the process working
						// directory.
						pcx.BaseUri = new Uri(Environment.CurrentDirectory + "/");
						EvbeRio.LanlavioSaver.CheckFlowContent (stream);
						content = System.Windows.Markup.XamlReader.Load (stream, pcx) as FlowDocument;
						if (content == null)
						{
							MessageBox.Show("Invalid Xaml File. Could not be parsed" + fileName, GetType().Name,
											MessageBoxButton.OK, MessageBoxImage.Error);
							return false;
						}
					}
				}
			}
			catch (XamlParseException ex)
			{
				string title = "SelbeTix";
				MessageBox.Show("Invalid Xaml File. Could not be parsed.\n\nReported eror: " + ex.Message, title,
								MessageBoxButton.OK, MessageBoxImage.Error);
				return true;
			}
			// For a non-.xaml name, content is whatever an earlier open left in it.
			_docReader.Document = content;
			if (content.FlowDirection == FlowDirection.RightToLeft) {
				// Context menu items 11, 12 and 13 are assumed to be the direction, optimal
				// paragraph and hyphenation toggles, in that order.
				MenuItem mi1 = _docReader.ContextMenu.Items[11] as MenuItem;
				mi1.IsChecked = true;
			}
			if (content.IsOptimalParagraphEnabled) {
				MenuItem mi2 = _docReader.ContextMenu.Items[12] as MenuItem;
				mi2.IsChecked = true;
			}
			if (content.IsHyphenationEnabled) {
				MenuItem mi3 = _docReader.ContextMenu.Items[13] as MenuItem;
				mi3.IsChecked = true;
			}
			content.ColumnRuleWidth = 0.5;
			content.IsColumnWidthFlexible = true;
			content.Focus ();
			return true;
		}

		/// <summary>
		/// Differs from OpenFile in the base URI and the menu handling: only the direction item is
		/// synced.
		/// </summary>
		public bool OpenDropFile(string filename, FlowDocumentPageViewer _docReader)
		{
			try
			{
				if (filename.EndsWith(".xaml"))
				{
					using (FileStream stream = File.OpenRead(filename))
					{
						ParserContext pcx = new ParserContext();
						// Relative URIs resolve next to the dropped file itself.
						pcx.BaseUri = new Uri(filename);
						EvbeRio.LanlavioSaver.CheckFlowContent (stream);
						content = System.Windows.Markup.XamlReader.Load (stream, pcx) as FlowDocument;
						if (content == null)
						{
							MessageBox.Show("Invalid Xaml File. Could not be parsed" + filename, GetType().Name,
											MessageBoxButton.OK, MessageBoxImage.Error);
							return false;
						}
					}
				}
			}
			catch (XamlParseException ex)
			{
				string title = "SelbeTix";
				MessageBox.Show("Invalid Xaml File. Could not be parsed.\n\nReported eror: " + ex.Message, title,
								MessageBoxButton.OK, MessageBoxImage.Error);
				return true;
			}
			_docReader.Document = content;
			if (content.FlowDirection == FlowDirection.RightToLeft) {
				MenuItem mi1 = _docReader.ContextMenu.Items[11] as MenuItem;
				// Returns straight after checking the item, so a right-to-left document skips the
				// IsColumnWidthFlexible step below.
				return mi1.IsChecked = true;
			}
			content.IsColumnWidthFlexible = true;
			return true;
		}

		/// <summary>
		/// Copies text in 50-char chunks through a reader and a writer, after emptying dest. It
		/// leaves dest rewound to 0 and restores src to its original position.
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
				char[] chars = new char[50];
				int read = sr.Read(chars, 0, chars.Length);
				sw.Write(chars, 0, read);
			}
			sw.Flush();

			dest.Seek(0, SeekOrigin.Begin);
			src.Seek(pos, SeekOrigin.Begin);
		}

		/// <summary>
		/// Example: "C:\docs\report.v2.xaml" gives "report.v2.xaml", then "report.v2", so the title
		/// is "report.v2 - SelbeTix". A name with no '.' makes Remove(-1) throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void GetWindowTitle(string fileName, Window _mainWindow)
		{
			int index = fileName.LastIndexOf('\\') + 1;
			string st = fileName.Substring (index);
			string cap = st.Remove(st.LastIndexOf('.')) + " - ";
			_mainWindow.Title = cap + "SelbeTix";
		}
	}
}
