/*
 * Shows a print preview window for the editor's document. On load it copies the editor's current
 * flow document into a FlowDocumentReader by writing it to XAML and reading it back. It then sizes
 * the copy's pages, padding and columns from values stored under one HKEY_CURRENT_USER registry
 * key. The paper name and orientation pick one per-size method, which sets column width, page
 * width and page height and then calls GetFlowDocumentMargin. Menu commands and combo boxes change
 * the copy held in flowDoc, while print and XPS export paginate a further copy and fall back step
 * by step when writing fails. Window bounds, state and viewing mode are read in the constructor
 * and written back on exit and close.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using Microsoft.Win32;
using EvbeRio;

namespace SelbeTix
{
    public partial class LanlavioPreview : Window
    {
        /// <summary>
        /// The cast runs when the window is constructed, so this window can only be created while
        /// Application.Current is a LanlavioApp; otherwise it throws InvalidCastException. Its
        /// editor member supplies the document that WindowLoaded copies and the ResetMedia call
        /// made before serializing.
        /// </summary>
        private LanlavioApp _thisApp
            = (LanlavioApp)Application.Current;
        
        /// <summary>
        /// The preview's own copy of the editor's document, set in WindowLoaded and shown in
        /// _docReader. It stays null until that copy succeeds. The double-click handler checks for
        /// null, but the formatting, column, brush and paper methods assume it is set.
        /// </summary>
        FlowDocument flowDoc;
        LanlavioSaver _lanlavioSaver = new LanlavioSaver();
        /// <summary>
        /// Carries the stored "Column" text inside columnChanged until it is parsed; it is never
        /// shown.
        /// </summary>
        private TextBox iColBox = new TextBox();
        /// <summary>
        /// Settings are loaded after InitializeComponent because LoadSettingFromRegistry writes to
        /// _printWindow, pStateBox and _docReader, and those named elements are only assigned once
        /// the markup has been loaded.
        /// </summary>
        public LanlavioPreview()
        {
            InitializeComponent();
            LoadSettingFromRegistry();
        }

        /// <summary>
        /// Builds flowDoc and applies the stored paper, column and toggle state. The order matters:
        /// SelectFlowPaper first sets ColumnWidth to the page width, that value is stored as
        /// "Column", and only then is columnBox.SelectedIndex restored, so a resulting
        /// columnChanged reads back the width just stored. Failures inside either copy branch are
        /// swallowed. If the XAML copy itself fails, flowDoc stays null, and the first use of it
        /// below throws into the outer catch, which shows the warning box.
        /// </summary>
        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            // Turns off the reader's own print button, so printing goes only through PrintDocument
            // with its header and footer paginator.
            _docReader.IsPrintEnabled = false;
            // Double-clicking an image in the preview lets the user replace its picture; see
            // GetHitTestResult.
            _docReader.PreviewMouseDoubleClick += _docReader_PreviewMouseDoubleClick;
            try
            {
                // Chooses the source document. When the editor's current text box is hosted in its
                // panel, the rich text box's document is copied; otherwise the editor's reader
                // document is copied.
                if (_thisApp.editor.textBoxHostingPanel.Children.Contains(_thisApp.editor._currentTextBox))
                {
                    try
                    {
                        // Writing the editor's document to XAML and reading it back yields a
                        // separate FlowDocument, so the page size, column and formatting changes
                        // made in this window do not reach the editor. The stream is rewound first
                        // because XamlWriter leaves it positioned at the end.
                        MemoryStream memoryStream1 = new MemoryStream();
                        System.Windows.Markup.XamlWriter.Save(_thisApp.editor._richTextBox.Document, memoryStream1);
                        memoryStream1.Seek(0, SeekOrigin.Begin);
                        ParserContext parserContext1 = new ParserContext();
                        // The base URI is the working directory with a trailing slash, so relative
                        // URIs in the XAML, such as image sources, resolve inside that directory.
                        // Without the slash, resolution would drop the last folder name.
                        parserContext1.BaseUri = new Uri(Environment.CurrentDirectory + "/");
                        flowDoc
                            = XamlReader.Load(memoryStream1, parserContext1) as FlowDocument;
                        _docReader.Document = flowDoc;
                        // The copy gets the editor document's alignment after it is attached, so
                        // the preview starts with the same TextAlignment as the editor.
                        flowDoc.TextAlignment = _thisApp.editor._richTextBox.Document.TextAlignment;

                        // These three text boxes only carry strings into SelectFlowPaper, which
                        // reads their Text; they are never displayed.
                        TextBox paperTB = new TextBox();
                        TextBox color1TB = new TextBox();
                        TextBox color2TB = new TextBox();
                        // CreateSubKey opens the key under HKEY_CURRENT_USER and creates it on
                        // first run. A null result returns from WindowLoaded entirely, so the
                        // paper, column and toggle steps are all skipped.
                        RegistryKey Key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
                        if (Key == null)
                        {
                            return;
                        }
                        // Missing values fall back to "A4" paper and the two given colour strings.
                        // A string cast throws if a value was stored as another registry type, and
                        // that exception is swallowed by the catch below.
                        paperTB.Text = (string)Key.GetValue("Paper", "A4");
                        color1TB.Text = (string)Key.GetValue("Color1", "#FFF");
                        color2TB.Text = (string)Key.GetValue("Color2", "#3880");
                        SelectFlowPaper(paperTB, color1TB, color2TB);
                        // Stores the column width SelectFlowPaper just set, which equals the page
                        // width, for example 793.92 for A4 portrait. columnChanged parses it back
                        // when the first column choice is selected.
                        Key.SetValue("Column", flowDoc.ColumnWidth.ToString(), RegistryValueKind.String);
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        // Same copy-and-size steps as the branch above, but the source is the
                        // editor's reader document and no alignment is copied over.
                        MemoryStream memoryStream2 = new MemoryStream();
                        System.Windows.Markup.XamlWriter.Save(_thisApp.editor._docReader.Document, memoryStream2);
                        memoryStream2.Seek(0, SeekOrigin.Begin);
                        ParserContext parserContext2 = new ParserContext();
                        parserContext2.BaseUri = new Uri(Environment.CurrentDirectory + "/");
                        flowDoc
                            = XamlReader.Load(memoryStream2, parserContext2) as FlowDocument;
                        _docReader.Document = flowDoc;

                        TextBox colorTB = new TextBox();
                        TextBox color1TB = new TextBox();
                        TextBox color2TB = new TextBox();
                        RegistryKey Key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
                        if (Key == null)
                        {
                            return;
                        }
                        colorTB.Text = (string)Key.GetValue("Paper", "A4");
                        color1TB.Text = (string)Key.GetValue("Color1", "#FFF");
                        color2TB.Text = (string)Key.GetValue("Color2", "#3880");
                        SelectFlowPaper(colorTB, color1TB, color2TB);
                        Key.SetValue("Column", flowDoc.ColumnWidth.ToString(), RegistryValueKind.String);
                    }
                    catch {  }
                }

                // Flexible columns let the layout widen columns to fill spare width. With
                // ColumnWidth equal to the page width, each page holds one column until
                // columnChanged narrows it. If the copy failed, flowDoc is null here and the
                // exception lands in the outer catch.
                flowDoc.IsColumnWidthFlexible = true;
                // A 0.5-unit rule is drawn between columns, which sit 26 units apart.
                // GetColumnBrush and ColumnBrushChanged set the rule's colour.
                flowDoc.ColumnRuleWidth = 0.5;
                flowDoc.ColumnGap = 26;
                // The key is opened again because the key variables above are local to their try
                // blocks.
                RegistryKey columnKey = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
                if (columnKey == null)
                {
                    return;
                }
                // Restores the stored column choice. columnChanged writes it as a DWord, so it
                // unboxes as int, and a missing value gives index 0. When this changes the
                // selection, columnChanged runs and applies the matching width.
                columnBox.SelectedIndex = (int)columnKey.GetValue("iColumn", 0);
                // These three calls only check menu items for features already on in the copied
                // document. They never uncheck, so a menu whose feature is off keeps its initial
                // state.
                SetFlowDirection();
                SetHyphenation();
                SetOptimalParagraph();
                GetColumnBrush();
            }
            catch 
            {
                // Reached when anything above throws outside the two inner catches, including any
                // use of a null flowDoc after a failed copy.
                string message = "SelbeTix";
            System.Windows.MessageBox.Show("The document contain error, fix the document then try again.",
                message, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Mirrors the copied document's direction into the menu, so DoRightToLeftReadCommand,
        /// which reads the menu's state, starts from the document's actual direction.
        /// </summary>
        private void SetFlowDirection()
        {
            if (flowDoc.FlowDirection == FlowDirection.RightToLeft)
            {
                _rightLeftMenu.IsChecked = true;
            }
        }

        /// <summary>
        /// Checks the hyphenation menu when the copy already hyphenates, so the first
        /// DoHyphenationCommand turns hyphenation off and the menu stays in step.
        /// </summary>
        private void SetHyphenation()
        {
            if (flowDoc.IsHyphenationEnabled)
            {
                _hyphenationMenu.IsChecked = true;
            }
        }

        /// <summary>
        /// Checks the optimal-paragraph menu when the copy already uses it, keeping
        /// DoOptimalParCommand's flip in step with the menu.
        /// </summary>
        private void SetOptimalParagraph()
        {
            if (flowDoc.IsOptimalParagraphEnabled)
            {
                _optimalMenu.IsChecked = true;
            }
        }

        /// <summary>
        /// Puts the copy's current column rule brush text into the first combo item's Tag and
        /// selects that item, so ColumnBrushChanged parses the same colour back and the rule looks
        /// unchanged. A SolidColorBrush prints as an #AARRGGBB string, which ColorConverter
        /// accepts. If the brush is null or the first item is not a ComboBoxItem, the catch still
        /// selects item 0.
        /// </summary>
        private void GetColumnBrush()
        {
            try
            {
                ComboBoxItem cbi0 = columnBrushBox.Items[0] as ComboBoxItem;
                cbi0.Tag = flowDoc.ColumnRuleBrush.ToString();
                columnBrushBox.SelectedIndex = 0;
            }
            catch { columnBrushBox.SelectedIndex = 0; }
        }

        /// <summary>
        /// Prints a fresh XAML copy of the shown document rather than flowDoc itself, so paginating
        /// for the printer does not disturb the reader's layout. Page size and padding set in this
        /// window are local values on the document, so XamlWriter carries them into the copy.
        /// Cancelling the dialog prints nothing, and any failure is swallowed without a message.
        /// </summary>
        private void PrintDocument(object sender, RoutedEventArgs e)
        {
            try
            {
                MemoryStream memoryStream = new MemoryStream();
                System.Windows.Markup.XamlWriter.Save(_docReader.Document, memoryStream);
                memoryStream.Seek(0, SeekOrigin.Begin);
                ParserContext parserContext = new ParserContext();
                // Same base URI rule as in WindowLoaded, so relative image sources in the copy
                // resolve as they did for the shown document.
                parserContext.BaseUri = new Uri(Environment.CurrentDirectory + "/");
                FlowDocument documentPage
                    = XamlReader.Load(memoryStream, parserContext) as FlowDocument;
                // The wrapper receives the copy's own paginator, the copy itself, two text
                // strings, and the copy's PageHeight and PageWidth, in that order.
                HeaderFooterDocumentPaginator paginatorSource1
                    = new HeaderFooterDocumentPaginator(((IDocumentPaginatorSource)documentPage).DocumentPaginator,
                    documentPage, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator", documentPage.PageHeight, documentPage.PageWidth);

                PrintDialog printDialog = new PrintDialog();
                if (printDialog.ShowDialog() == true)
                {
                    // The second argument is the job description that the print queue shows for
                    // this job.
                    printDialog.PrintDocument(paginatorSource1,
                        "SelbeTix");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves settings while the window is still visible, then closes it. WindowClosed then runs
        /// SaveSettingsToRegistry a second time.
        /// </summary>
        private void ExitCommand(object sender, RoutedEventArgs e)
        {
            SaveSettingsToRegistry();
            Close();
        }

        /// <summary>
        /// Covers closing by the title bar or any other route that does not go through ExitCommand.
        /// </summary>
        private void WindowClosed(object sender, EventArgs e)
        {
            SaveSettingsToRegistry();
        }

        /// <summary>
        /// Exports the shown document to a chosen .xps file with three fallbacks. The first is
        /// direct XPS packaging. The second is SaveFlowToFile, which picks an installed serializer
        /// by extension. The last shows a message and then the print dialog, so the user can print
        /// to an XPS printer driver instead. Cancelling the save dialog does nothing.
        /// </summary>
        private void Save2XPS(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.Filter = "XPS Document (*.xps)|*.xps";
            if (saveDlg.ShowDialog() == true)
            {
                try
                {
                    // The same XAML copy as in PrintDocument, so writing the package paginates a
                    // separate document and leaves the reader's layout alone.
                    MemoryStream memoryStream = new MemoryStream();
                    System.Windows.Markup.XamlWriter.Save(_docReader.Document, memoryStream);
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    ParserContext parserContext = new ParserContext();
                    parserContext.BaseUri = new Uri(Environment.CurrentDirectory + "/");
                    FlowDocument documentPage
                        = XamlReader.Load(memoryStream, parserContext) as FlowDocument;
                    HeaderFooterDocumentPaginator paginatorSource1
                        = new HeaderFooterDocumentPaginator(((IDocumentPaginatorSource)documentPage).DocumentPaginator,
                        documentPage, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator", documentPage.PageHeight, documentPage.PageWidth);
                    // FileMode.Create replaces any existing file of that name. The three using
                    // blocks dispose the XPS document, then the package, then the file stream, in
                    // reverse order of opening, so the package is closed before its stream.
                    using (FileStream fileStream = new FileStream(saveDlg.FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Write))
                    using (Package package = Package.Open(fileStream, FileMode.Create, FileAccess.ReadWrite))
                    using (XpsDocument xpsDocument = new XpsDocument(package, CompressionOption.Maximum))
                    {
                        // The serialization manager writes the paginator's pages into the package.
                        // The false argument turns off batch mode, so each page is written as it
                        // is serialized.
                        XpsPackagingPolicy policy = new XpsPackagingPolicy(xpsDocument);
                        XpsSerializationManager xpsSerialMgr
                           = new XpsSerializationManager(policy, false);
                        // SaveAsXaml accepts the paginator and writes every page it produces into
                        // the XPS document.
                        xpsSerialMgr.SaveAsXaml(paginatorSource1);
                    }
                }
                catch
                {
                    try
                    {
                        // PrepareConvertFlowDoc deletes any partly written file left by the first
                        // attempt before this retry writes to the same path.
                        SaveFlowToFile(saveDlg.FileName, _docReader, _printWindow);
                    }
                    catch
                    {
                        string message = "SelbeTix";
                        MessageBox.Show("You need administrator privilages.\n\nSolution: Try to create with Microsoft XPS Document Writer. Close this message box, then choose Microsoft XPS Document Writer.",
                                                   message, MessageBoxButton.OK, MessageBoxImage.Information);

                        // Last fallback after the message: the same header/footer copy is sent to
                        // a printer the user chooses, and failures are swallowed.
                        try
                        {
                            MemoryStream memoryStream = new MemoryStream();
                            System.Windows.Markup.XamlWriter.Save(_docReader.Document, memoryStream);
                            memoryStream.Seek(0, SeekOrigin.Begin);
                            ParserContext parserContext = new ParserContext();
                            parserContext.BaseUri = new Uri(Environment.CurrentDirectory + "/");
                            FlowDocument documentPage
                                = XamlReader.Load(memoryStream, parserContext) as FlowDocument;
                            HeaderFooterDocumentPaginator paginatorSource1
                                = new HeaderFooterDocumentPaginator(((IDocumentPaginatorSource)documentPage).DocumentPaginator,
                                documentPage, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator", documentPage.PageHeight, documentPage.PageWidth);

                            PrintDialog printDialog = new PrintDialog();
                            if (printDialog.ShowDialog() == true)
                            {
                                printDialog.PrintDocument(paginatorSource1,
                                    "SelbeTix");
                            }
                        }
                        catch { }
                    }
                }
            }
        }

        #region Settings

        /// <summary>
        /// Opens or creates the settings key and hands it to SaveWindowSettings; a null key skips
        /// saving.
        /// </summary>
        private void SaveSettingsToRegistry()
        {
            RegistryKey Key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            if (Key == null)
            {
                return;
            }
            SaveWindowSettings(Key);

        }

       /// <summary>
       /// Restores window bounds, state and reader viewing mode. Bounds are cast to int because
       /// SaveWindowSettings writes them as DWord values. On first run the defaults place the
       /// window at 135, 60 with a size of 777 by 626.
       /// </summary>
       private void LoadSettingFromRegistry()
        {
            // vTextBox only carries the stored view name for the comparisons below.
            TextBox vTextBox = new TextBox();
            RegistryKey Key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            if (Key == null)
            {
                return;
            }
            _printWindow.Left = (int)Key.GetValue("pWindowPosX", 135);
            _printWindow.Top = (int)Key.GetValue("pWindowPosY", 60);
            _printWindow.Width = (int)Key.GetValue("pWindowPosDX", 777);
            _printWindow.Height = (int)Key.GetValue("pWindowPosDY", 626);
            // pStateBox carries the stored state text. "Normal" restores a normal window and any
            // other text maximizes it, which covers the only two states SaveWindowSettings writes.
            pStateBox.Text = (string)Key.GetValue("pState", "Normal");

            // Defaults to "TwoPage". The names compared below are the
            // FlowDocumentReaderViewingMode.ToString values that SaveWindowSettings stores, and
            // unrecognised text falls through to Page mode.
            vTextBox.Text = (string)Key.GetValue("iView", "TwoPage");
            if (pStateBox.Text == "Normal")
            {
                _printWindow.WindowState = WindowState.Normal;
            }
            else { _printWindow.WindowState = WindowState.Maximized; }
            if (vTextBox.Text == "Scroll")
            {
                _docReader.ViewingMode = FlowDocumentReaderViewingMode.Scroll;
            }
            else if(vTextBox.Text == "TwoPage")
            {
                _docReader.ViewingMode = FlowDocumentReaderViewingMode.TwoPage;
            } else { _docReader.ViewingMode = FlowDocumentReaderViewingMode.Page; }

        }

        /// <summary>
        /// Writes state only while the window is visible. Minimized writes nothing, so the next
        /// start restores the last normal or maximized state. Maximized stores only the state and
        /// view, which keeps the last normal bounds for later restores. Normal also stores position
        /// and actual size.
        /// </summary>
        private void SaveWindowSettings(RegistryKey key)
        {
            if (Visibility == Visibility.Visible)
            {
                switch (WindowState)
                {
                    case WindowState.Minimized:
                        break;
                    case WindowState.Maximized:
                        key.SetValue("pState", WindowState.ToString(), RegistryValueKind.String);
                        key.SetValue("iView", _docReader.ViewingMode.ToString(), RegistryValueKind.String);
                        break;
                    case WindowState.Normal:
                        key.SetValue("pState", WindowState.ToString(), RegistryValueKind.String);
                        // DWord values are 32-bit integers, so the double position and size values
                        // are stored as whole numbers. LoadSettingFromRegistry reads them back
                        // with int casts.
                        key.SetValue("pWindowPosX", _printWindow.Left, RegistryValueKind.DWord);
                        key.SetValue("pWindowPosY", _printWindow.Top, RegistryValueKind.DWord);
                        // ActualWidth and ActualHeight are the rendered size, which is what the
                        // next start assigns to Width and Height.
                        key.SetValue("pWindowPosDX", _printWindow.ActualWidth, RegistryValueKind.DWord);
                        key.SetValue("pWindowPosDY", _printWindow.ActualHeight, RegistryValueKind.DWord);
                        key.SetValue("iView", _docReader.ViewingMode.ToString(), RegistryValueKind.String);
                        break;
                }
            }
        }


        #endregion

        #region Column
        /// <summary>
        /// Saves the chosen index, then sets the column width. Index 0 restores the stored "Column"
        /// width, which WindowLoaded set to the page width, giving one column per page. Any other
        /// index uses 260. For example, A4 portrait is 793.92 wide; less 96 + 96 padding that
        /// leaves 601.92, room for 260 + 26 + 260 = 546 but not for a third column, which would
        /// need 832.
        /// </summary>
        private void columnChanged(object sender, SelectionChangedEventArgs e)
        {
            CultureInfo culInfo1 = new CultureInfo("en-US");
            RegistryKey Key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            if (Key == null)
            {
                return;
            }
            // Stored as a DWord so WindowLoaded can unbox it with an int cast on the next load.
            Key.SetValue("iColumn", (columnBox.SelectedIndex), RegistryValueKind.DWord);
            // The default "816" is used only if WindowLoaded never stored a width. The text is
            // parsed with en-US rules below, so a dot is the decimal separator.
            iColBox.Text = (string)Key.GetValue("Column", "816");
            if (columnBox.SelectedIndex == 0)
            {
                flowDoc.ColumnWidth =
                               Double.Parse(iColBox.Text, culInfo1);

            }
            else
            {
                flowDoc.ColumnWidth = 260;
            }


        }
        #endregion

        /// <summary>
        /// Ignores double-clicks that arrive before a document has been loaded.
        /// </summary>
        private void _docReader_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (flowDoc == null)
            {
                return;
            }
            GetHitTestResult(sender, e);
        }

        /// <summary>
        /// Hit-tests at the click point relative to the sender. The sender is _docReader, since
        /// this handler is attached only there, so the point and the tested visual share
        /// coordinates. Only a visual whose exact type is Image qualifies, not a subclass. The user
        /// then picks a file, and the new bitmap replaces that Image's Source; cancelling or a
        /// failed load leaves the picture unchanged.
        /// </summary>
        private void GetHitTestResult(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A throwaway Image that only receives the Source chosen in GetImage1.
            Image image1 = new Image();
            System.Windows.Point p = e.GetPosition((UIElement)sender);
            HitTestResult result = System.Windows.Media.VisualTreeHelper.HitTest(_docReader, p);
            if (result != null)
                if (result.VisualHit.GetType() == typeof(Image))
                {
                    GetImage1(image1);
                    if (image1.Source == null)
                    {
                        return;
                    }
                    // Setting the dependency property on the hit visual swaps the picture in
                    // place; image1 is discarded afterwards.
                    result.VisualHit.SetValue(Image.SourceProperty, image1.Source);
                }
        }

        /// <summary>
        /// Shows an open dialog for common image types, copies the chosen file into the pictures
        /// folder through SetImageDirectory, and loads a bitmap from the copy's path into
        /// _image1.Source. Cancelling, or a bitmap that cannot be created, leaves Source null,
        /// which GetHitTestResult treats as no change.
        /// </summary>
        private void GetImage1(Image _image1)
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            // One filter entry covers jpg, bmp, png, tiff, tif and gif.
            openDlg.Filter = "All Image Format |*.jpg;*.bmp;*.png;*.tiff;*.tif;*.gif;";
            if (openDlg.ShowDialog() == true)
            {
                string bUri = SetImageDirectory(openDlg);
                try
                {
                    // BeginInit and EndInit bracket the UriSource assignment because BitmapImage
                    // takes its source settings only during initialization. Errors raised there
                    // are swallowed, leaving Source unset.
                    BitmapImage bMap = new BitmapImage();
                    bMap.BeginInit();
                    // The path from SetImageDirectory starts from an absolute folder path, and
                    // RelativeOrAbsolute accepts it as given.
                    bMap.UriSource = new Uri(bUri, UriKind.RelativeOrAbsolute);
                    bMap.EndInit();
                    _image1.Source = bMap;
                }
                catch { }
            }
        }

        //Copying image to user directory
        private string SetImageDirectory(OpenFileDialog openDlg)
        {
            //Get image file name
            string filePath = openDlg.FileName;
            // Takes the text after the last backslash, for example C:\pics\cat.png gives cat.png.
            int iPath = filePath.LastIndexOf('\\') + 1;
            string fileName = filePath.Substring(iPath);
            // Builds the prefix for a renamed copy, for example "cat - " from cat.png. The name
            // must contain a dot, because LastIndexOf returns -1 otherwise and Remove(-1) throws
            // outside any try.
            string _fileName = fileName.Remove(fileName.LastIndexOf('.')) + " - ";
            //Create directory that user can save documents
            //this folder is used for management of documents saved from this
            //small application.
            string MyDocumentDir
                = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                + "/Lanlavio Resources/Pictures";
            // Creating a folder that already exists is not an error. Other failures are swallowed
            // and surface as a failed copy below.
            try
            {
                System.IO.Directory.CreateDirectory(@MyDocumentDir);
            }
            catch { }
            try
            {
                // File.Copy refuses to overwrite, so a different file whose name already exists
                // there is copied under a new unique name, and earlier copies are kept.
                if (File.Exists(MyDocumentDir + "/" + fileName)
                    && !string.Equals(Path.GetFullPath(MyDocumentDir + "/" + fileName),
                        Path.GetFullPath(openDlg.FileName), StringComparison.OrdinalIgnoreCase))
                {
                    // For example cat.png becomes "cat - " followed by 32 hex digits and .png,
                    // since the N format writes the Guid without dashes.
                    fileName = _fileName + Guid.NewGuid().ToString("N") + Path.GetExtension(fileName);
                }
                // If the chosen file already sits at the destination, the names match, Copy
                // throws, and the catch moves on, so the returned path points at that same file.
                File.Copy(openDlg.FileName, MyDocumentDir + "/" + fileName);
            }
            catch { }
            // The path is returned even when the copy failed; GetImage1 then catches the failure
            // if the bitmap cannot be loaded from it.
            string _binaryImageUri = MyDocumentDir + "/" + fileName;
            return _binaryImageUri;
        }

        #region FlowParagraph
        /// <summary>
        /// This and the other formatting commands set document-wide values on flowDoc. Text
        /// elements that carry their own value for a property keep it, because the document's value
        /// is only inherited by elements that have none.
        /// </summary>
        private void DoAlignCenterCommand(object sender, ExecutedRoutedEventArgs e)
        {
            flowDoc.TextAlignment = TextAlignment.Center;
        }
        private void DoAlignLeftCommand(object sender, ExecutedRoutedEventArgs e)
        {
            flowDoc.TextAlignment = TextAlignment.Left;
        }
        private void DoAlignRightCommand(object sender, ExecutedRoutedEventArgs e)
        {
            flowDoc.TextAlignment = TextAlignment.Right;
        }
        private void DoAlignJustifyCommand(object sender, ExecutedRoutedEventArgs e)
        {
            flowDoc.TextAlignment = TextAlignment.Justify;
        }

        /// <summary>
        /// Toggles between Bold and Normal. Any weight other than Bold, such as SemiBold, becomes
        /// Bold.
        /// </summary>
        private void DoBoldCommand(object sender, ExecutedRoutedEventArgs e)
        {


            if (flowDoc.FontWeight == FontWeights.Bold)
            {
                flowDoc.FontWeight = FontWeights.Normal;
            }
            else
            {
                flowDoc.FontWeight = FontWeights.Bold;
            }
        }
        /// <summary>
        /// The same toggle for style: Italic becomes Normal, and anything else, including Oblique,
        /// becomes Italic.
        /// </summary>
        private void DoItalicCommand(object sender, ExecutedRoutedEventArgs e)
        {


            if (flowDoc.FontStyle == FontStyles.Italic)
            {
                flowDoc.FontStyle = FontStyles.Normal;
            }
            else
            {
                flowDoc.FontStyle = FontStyles.Italic;
            }
        }

        /// <summary>
        /// Unlike the hyphenation and optimal toggles, this handler does not change the menu's
        /// IsChecked. It copies whatever state _rightLeftMenu holds when the command runs.
        /// </summary>
        private void DoRightToLeftReadCommand(object sender, ExecutedRoutedEventArgs e)
        {
            flowDoc.FlowDirection = FlowDirectionSettings;
        }
        /// <summary>
        /// Maps the menu's check state to a direction: checked gives RightToLeft and unchecked
        /// gives LeftToRight.
        /// </summary>
        private System.Windows.FlowDirection FlowDirectionSettings
        {

            get
            {
                if (_rightLeftMenu.IsChecked)
                {
                    return System.Windows.FlowDirection.RightToLeft;
                }
                else { return System.Windows.FlowDirection.LeftToRight; }
            }
        }

        /// <summary>
        /// Flips hyphenation on the copy and sets the menu check to match, starting from the state
        /// SetHyphenation set at load.
        /// </summary>
        private void DoHyphenationCommand(object sender, ExecutedRoutedEventArgs e)
        {


            if (flowDoc.IsHyphenationEnabled)
            {
                flowDoc.IsHyphenationEnabled = false;
                _hyphenationMenu.IsChecked = false;
            }
            else
            {
                flowDoc.IsHyphenationEnabled = true;
                _hyphenationMenu.IsChecked = true;
            }
        }

        /// <summary>
        /// The same flip for optimal paragraph layout, with _optimalMenu kept in step.
        /// </summary>
        private void DoOptimalParCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (flowDoc.IsOptimalParagraphEnabled)
            {
                flowDoc.IsOptimalParagraphEnabled = false;
                _optimalMenu.IsChecked = false;
            }
            else
            {
                flowDoc.IsOptimalParagraphEnabled = true;
                _optimalMenu.IsChecked = true;
            }
        }
        #endregion

        #region ColumnColorBrush
        /// <summary>
        /// Reads the selected item's Tag as a colour string, for example #FF000000, and paints the
        /// column rule with a solid brush of that colour. Casting SelectedValue to ComboBoxItem
        /// works when no SelectedValuePath is set, since SelectedValue is then the item itself. A
        /// missing or unparsable Tag, or a null flowDoc, ends in the message box.
        /// </summary>
        private void ColumnBrushChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ComboBox cb = (ComboBox)sender;
                ComboBoxItem cbi = (ComboBoxItem)cb.SelectedValue;
                string strColumnColor = (string)cbi.Tag;
                System.Windows.Media.Color columnColor =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(strColumnColor);
                flowDoc.ColumnRuleBrush = new SolidColorBrush(columnColor);
            }
            catch
            {
                string message = "SelbeTix";
                System.Windows.MessageBox.Show("Cannot change settings, please save the document first then try change the settings again.",
                    message, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        #endregion

        #region FlowPaper
        /// <summary>
        /// Applies the page size named by box.Text in the orientation stored as "Orientation",
        /// which defaults to "Portrait". Portrait names call the plain methods, and "Landscape"
        /// calls the methods ending in 2, which swap width and height. Names must match exactly,
        /// including case. An unknown name or orientation matches no branch, so no size or padding
        /// is applied and the copy keeps its own. An empty name selects the default size, which
        /// equals A4. iBox1 and iBox2 are passed through as colour strings.
        /// </summary>
        private void SelectFlowPaper(TextBox box, TextBox iBox1, TextBox iBox2)
        {
            TextBox orientationTB = new TextBox();
            RegistryKey Key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            if (Key == null)
            {
                return;
            }
            // orientationTB only carries the stored text for the comparisons below.
            orientationTB.Text = (string)Key.GetValue("Orientation", "Portrait");
            if (orientationTB.Text == "Portrait")
            {
            if (box.Text == "A3")
            {
                A3Paper(iBox1, iBox2);
            }
            else if (box.Text == "A4")
            {
                A4Paper(iBox1, iBox2);
            }
            else if (box.Text == "A5")
            {
                A5Paper(iBox1, iBox2);
            }
            else if (box.Text == "B4(JIS)")
            {
                B4Paper(iBox1, iBox2);
            }
            else if (box.Text == "B5(JIS)")
            {
                B5Paper(iBox1, iBox2);
            }
            else if (box.Text == "Executive")
            {
                ExecutivePaper(iBox1, iBox2);
            }
            else if (box.Text == "Envelope")
            {
                EnvelopePaper(iBox1, iBox2);
            }
            else if (box.Text == "Folio")
            {
                FolioPaper(iBox1, iBox2);
            }
            else if (box.Text == "German Legal Fanfold")
            {
                GermanLegalPaper(iBox1, iBox2);
            }
            else if (box.Text == "Japanese Postcard")
            {
                JapanesePostPaper(iBox1, iBox2);
            }
            else if (box.Text == "Ledger")
            {
                LedgerPaper(iBox1, iBox2);
            }
            else if (box.Text == "Legal")
            {
                LegalPaper(iBox1, iBox2);
            }
            else if (box.Text == "Letter")
            {
                LetterPaper(iBox1, iBox2);
            }
            else if (box.Text == "Note")
            {
                NotePaper(iBox1, iBox2);
            }
            else if (box.Text == "Quarto")
            {
                QuartoPaper(iBox1, iBox2);
            }
            else if (box.Text == "Statement")
            {
                StatementPaper(iBox1, iBox2);
            }
            else if (box.Text == "Tabloid")
            {
                TabloidPaper(iBox1, iBox2);
            }
            else if (box.Text == "")
            {
                DefaultPaper(iBox1, iBox2);
            }

            }
            else if (orientationTB.Text == "Landscape")
            {
                if (box.Text == "A3")
                {
                    A3Paper2(iBox1, iBox2);
                }
                else if (box.Text == "A4")
                {
                    A4Paper2(iBox1, iBox2);
                }
                else if (box.Text == "A5")
                {
                    A5Paper2(iBox1, iBox2);
                }
                else if (box.Text == "B4(JIS)")
                {
                    B4Paper2(iBox1, iBox2);
                }
                else if (box.Text == "B5(JIS)")
                {
                    B5Paper2(iBox1, iBox2);
                }
                else if (box.Text == "Executive")
                {
                    ExecutivePaper2(iBox1, iBox2);
                }
                else if (box.Text == "Envelope")
                {
                    EnvelopePaper2(iBox1, iBox2);
                }
                else if (box.Text == "Folio")
                {
                    FolioPaper2(iBox1, iBox2);
                }
                else if (box.Text == "German Legal Fanfold")
                {
                    GermanLegalPaper2(iBox1, iBox2);
                }
                else if (box.Text == "Japanese Postcard")
                {
                    JapanesePostPaper2(iBox1, iBox2);
                }
                else if (box.Text == "Ledger")
                {
                    LedgerPaper2(iBox1, iBox2);
                }
                else if (box.Text == "Legal")
                {
                    LegalPaper2(iBox1, iBox2);
                }
                else if (box.Text == "Letter")
                {
                    LetterPaper2(iBox1, iBox2);
                }
                else if (box.Text == "Note")
                {
                    NotePaper2(iBox1, iBox2);
                }
                else if (box.Text == "Quarto")
                {
                    QuartoPaper2(iBox1, iBox2);
                }
                else if (box.Text == "Statement")
                {
                    StatementPaper2(iBox1, iBox2);
                }
                else if (box.Text == "Tabloid")
                {
                    TabloidPaper2(iBox1, iBox2);
                }
                else if (box.Text == "")
                {
                    DefaultPaper2(iBox1, iBox2);
                }
            }
        }

        /// <summary>
        /// Used for an empty paper name and sets the A4 size, 793.92 by 1122.24, which is 8.27 by
        /// 11.69 inches at 96 units per inch. ColumnWidth equals PageWidth, so each page starts
        /// with one column. The two colours are parsed but not applied, and the catch sets the same
        /// three values, so a bad colour string still yields this size. A margin that fails to
        /// parse makes GetFlowDocumentMargin throw out of this method after the size is set.
        /// </summary>
        private void DefaultPaper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageHeight = 1122.24;
                flowDoc.PageWidth = 793.92;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageHeight = 1122.24;
                flowDoc.PageWidth = 793.92;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1056 by 1632 is 11 by 17 inches (1056 / 96 = 11, 1632 / 96 = 17), the same size
        /// LedgerPaper sets. As in DefaultPaper, the colour strings do not affect the result.
        /// </summary>
        private void TabloidPaper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageHeight = 1632;
                flowDoc.PageWidth = 1056;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageHeight = 1632;
                flowDoc.PageWidth = 1056;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 528 by 816 is 5.5 by 8.5 inches. The catch repeats the same size, so a colour parse
        /// failure changes nothing.
        /// </summary>
        private void StatementPaper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 528;
                flowDoc.PageHeight = 816;
                flowDoc.PageWidth = 528;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 528;
                flowDoc.PageHeight = 816;
                flowDoc.PageWidth = 528;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 813.12 by 1039.68 is 8.47 by 10.83 inches, with one page-wide column as in every size
        /// here.
        /// </summary>
        private void QuartoPaper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 813.12;
                flowDoc.PageHeight = 1039.68;
                flowDoc.PageWidth = 813.12;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 813.12;
                flowDoc.PageHeight = 1039.68;
                flowDoc.PageWidth = 813.12;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 816 by 1056, identical to LetterPaper: 8.5 by 11 inches.
        /// </summary>
        private void NotePaper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1056;
                flowDoc.PageWidth = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1056;
                flowDoc.PageWidth = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 8.5 by 11 inches gives 816 by 1056 units (8.5 × 96 = 816, 11 × 96 = 1056). With the
        /// default 96 padding on each side, the text area is 624 by 864.
        /// </summary>
        private void LetterPaper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1056;
                flowDoc.PageWidth = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1056;
                flowDoc.PageWidth = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 816 by 1344 is 8.5 by 14 inches; only the height differs from LetterPaper.
        /// </summary>
        private void LegalPaper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1344;
                flowDoc.PageWidth = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1344;
                flowDoc.PageWidth = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1056 by 1632, the same 11 by 17 inches as TabloidPaper.
        /// </summary>
        private void LedgerPaper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageHeight = 1632;
                flowDoc.PageWidth = 1056;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageHeight = 1632;
                flowDoc.PageWidth = 1056;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 378.24 by 559.68 is 3.94 by 5.83 inches. With 96 padding on both sides, only 186.24
        /// units of width remain for text.
        /// </summary>
        private void JapanesePostPaper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 378.24;
                flowDoc.PageHeight = 559.68;
                flowDoc.PageWidth = 378.24;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 378.24;
                flowDoc.PageHeight = 559.68;
                flowDoc.PageWidth = 378.24;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 816 by 1248 is 8.5 by 13 inches, the same size FolioPaper sets.
        /// </summary>
        private void GermanLegalPaper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1248;
                flowDoc.PageWidth = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1248;
                flowDoc.PageWidth = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 816 by 1248, matching GermanLegalPaper.
        /// </summary>
        private void FolioPaper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1248;
                flowDoc.PageWidth = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1248;
                flowDoc.PageWidth = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 415.68 by 869.76 is 4.33 by 9.06 inches. With default padding, 415.68 − 192 = 223.68 is
        /// narrower than the 260 column choice, so that choice still yields one column.
        /// </summary>
        private void EnvelopePaper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 415.68;
                flowDoc.PageHeight = 869.76;
                flowDoc.PageWidth = 415.68;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 415.68;
                flowDoc.PageHeight = 869.76;
                flowDoc.PageWidth = 415.68;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 696 by 1008 is 7.25 by 10.5 inches.
        /// </summary>
        private void ExecutivePaper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 696;
                flowDoc.PageHeight = 1008;
                flowDoc.PageWidth = 696;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 696;
                flowDoc.PageHeight = 1008;
                flowDoc.PageWidth = 696;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 688.32 by 971.52 is 7.17 by 10.12 inches.
        /// </summary>
        private void B5Paper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 688.32;
                flowDoc.PageHeight = 971.52;
                flowDoc.PageWidth = 688.32;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 688.32;
                flowDoc.PageHeight = 971.52;
                flowDoc.PageWidth = 688.32;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 971.52 by 1375.68 is 10.12 by 14.33 inches; its width equals the B5 height.
        /// </summary>
        private void B4Paper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 971.52;
                flowDoc.PageHeight = 1375.68;
                flowDoc.PageWidth = 971.52;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 971.52;
                flowDoc.PageHeight = 1375.68;
                flowDoc.PageWidth = 971.52;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 559.68 by 793.92 is 5.83 by 8.27 inches; its height is the A4 width.
        /// </summary>
        private void A5Paper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 559.68;
                flowDoc.PageHeight = 793.92;
                flowDoc.PageWidth = 559.68;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 559.68;
                flowDoc.PageHeight = 793.92;
                flowDoc.PageWidth = 559.68;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 793.92 by 1122.24, the same values DefaultPaper uses, so the registry default "A4" and
        /// an empty name give the same page.
        /// </summary>
        private void A4Paper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageHeight = 1122.24;
                flowDoc.PageWidth = 793.92;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageHeight = 1122.24;
                flowDoc.PageWidth = 793.92;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1122.24 by 1587.84 is 11.69 by 16.54 inches; its width is the A4 height.
        /// </summary>
        private void A3Paper(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageHeight = 1587.84;
                flowDoc.PageWidth = 1122.24;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageHeight = 1587.84;
                flowDoc.PageWidth = 1122.24;
            }
            GetFlowDocumentMargin();
        }

        /// <summary>
        /// Landscape counterpart of DefaultPaper. Width and height swap to 1122.24 by 793.92, and
        /// the column width follows the new, wider page width. As in the portrait methods, the
        /// colour strings change nothing and the catch sets the same values.
        /// </summary>
        private void DefaultPaper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageWidth = 1122.24;
                flowDoc.PageHeight = 793.92;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageWidth = 1122.24;
                flowDoc.PageHeight = 793.92;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1632 by 1056 is Tabloid turned on its side, the same size as LedgerPaper2.
        /// </summary>
        private void TabloidPaper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1632;
                flowDoc.PageWidth = 1632;
                flowDoc.PageHeight = 1056;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1632;
                flowDoc.PageWidth = 1632;
                flowDoc.PageHeight = 1056;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 816 by 528 is 8.5 by 5.5 inches.
        /// </summary>
        private void StatementPaper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageWidth = 816;
                flowDoc.PageHeight = 528;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageWidth = 816;
                flowDoc.PageHeight = 528;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1039.68 by 813.12, QuartoPaper with its sides swapped.
        /// </summary>
        private void QuartoPaper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1039.68;
                flowDoc.PageWidth = 1039.68;
                flowDoc.PageHeight = 813.12;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1039.68;
                flowDoc.PageWidth = 1039.68;
                flowDoc.PageHeight = 813.12;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1056 by 816, equal to LetterPaper2.
        /// </summary>
        private void NotePaper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageWidth = 1056;
                flowDoc.PageHeight = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageWidth = 1056;
                flowDoc.PageHeight = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 11 by 8.5 inches is 1056 by 816. With the default padding, the text area is 864 wide and
        /// 624 tall.
        /// </summary>
        private void LetterPaper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageWidth = 1056;
                flowDoc.PageHeight = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageWidth = 1056;
                flowDoc.PageHeight = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1344 by 816 is 14 by 8.5 inches.
        /// </summary>
        private void LegalPaper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1344;
                flowDoc.PageWidth = 1344;
                flowDoc.PageHeight = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1344;
                flowDoc.PageWidth = 1344;
                flowDoc.PageHeight = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1632 by 1056, the same as TabloidPaper2.
        /// </summary>
        private void LedgerPaper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1632;
                flowDoc.PageWidth = 1632;
                flowDoc.PageHeight = 1056;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1632;
                flowDoc.PageWidth = 1632;
                flowDoc.PageHeight = 1056;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 559.68 by 378.24. With 96 padding top and bottom, only 186.24 units of height remain.
        /// </summary>
        private void JapanesePostPaper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 559.68;
                flowDoc.PageWidth = 559.68;
                flowDoc.PageHeight = 378.24;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 559.68;
                flowDoc.PageWidth = 559.68;
                flowDoc.PageHeight = 378.24;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1248 by 816, the same as FolioPaper2.
        /// </summary>
        private void GermanLegalPaper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1248;
                flowDoc.PageWidth = 1248;
                flowDoc.PageHeight = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1248;
                flowDoc.PageWidth = 1248;
                flowDoc.PageHeight = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1248 by 816 is 13 by 8.5 inches.
        /// </summary>
        private void FolioPaper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1248;
                flowDoc.PageWidth = 1248;
                flowDoc.PageHeight = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1248;
                flowDoc.PageWidth = 1248;
                flowDoc.PageHeight = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 869.76 by 415.68, the envelope page on its side.
        /// </summary>
        private void EnvelopePaper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 869.76;
                flowDoc.PageWidth = 869.76;
                flowDoc.PageHeight = 415.68;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 869.76;
                flowDoc.PageWidth = 869.76;
                flowDoc.PageHeight = 415.68;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1008 by 696 is 10.5 by 7.25 inches.
        /// </summary>
        private void ExecutivePaper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1008;
                flowDoc.PageWidth = 1008;
                flowDoc.PageHeight = 696;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1008;
                flowDoc.PageWidth = 1008;
                flowDoc.PageHeight = 696;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 971.52 by 688.32, B5Paper with width and height swapped.
        /// </summary>
        private void B5Paper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 971.52;
                flowDoc.PageWidth = 971.52;
                flowDoc.PageHeight = 688.32;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 971.52;
                flowDoc.PageWidth = 971.52;
                flowDoc.PageHeight = 688.32;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1375.68 by 971.52, B4Paper with width and height swapped.
        /// </summary>
        private void B4Paper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1375.68;
                flowDoc.PageWidth = 1375.68;
                flowDoc.PageHeight = 971.52;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1375.68;
                flowDoc.PageWidth = 1375.68;
                flowDoc.PageHeight = 971.52;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 793.92 by 559.68; its width is the portrait A4 width.
        /// </summary>
        private void A5Paper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageWidth = 793.92;
                flowDoc.PageHeight = 559.68;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageWidth = 793.92;
                flowDoc.PageHeight = 559.68;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1122.24 by 793.92, the same values DefaultPaper2 uses.
        /// </summary>
        private void A4Paper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageWidth = 1122.24;
                flowDoc.PageHeight = 793.92;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageWidth = 1122.24;
                flowDoc.PageHeight = 793.92;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1587.84 by 1122.24, the widest page here. With the 260 column choice, 1587.84 − 192 =
        /// 1395.84 leaves room for four columns and their gaps (4 × 260 + 3 × 26 = 1118) but not
        /// five (1404).
        /// </summary>
        private void A3Paper2(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1587.84;
                flowDoc.PageWidth = 1587.84;
                flowDoc.PageHeight = 1122.24;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                flowDoc.ColumnWidth = 1587.84;
                flowDoc.PageWidth = 1587.84;
                flowDoc.PageHeight = 1122.24;
            }
            GetFlowDocumentMargin();
        }

        //get margin from registry
        private void GetFlowDocumentMargin()
        {
            // Reads four margins stored as text, each defaulting to "96", which is one inch at 96
            // units per inch, and sets them as PagePadding. Thickness takes left, top, right,
            // bottom, so the values are passed in that order. Parsing uses en-US rules, so "72.5"
            // parses but "72,5" throws FormatException. A value stored as a non-string type fails
            // the cast. Either exception goes up through the paper method to its caller.
            CultureInfo culInfo1 = new CultureInfo("en-US");
            TextBox marginTop = new TextBox();
            TextBox marginBottom = new TextBox();
            TextBox marginRight = new TextBox();
            TextBox marginLeft = new TextBox();
            RegistryKey Key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            if (Key == null)
            {
                return;
            }
            marginTop.Text = (string)Key.GetValue("marginTop", "96");
            marginBottom.Text = (string)Key.GetValue("marginBottom", "96");
            marginRight.Text = (string)Key.GetValue("marginRight", "96");
            marginLeft.Text = (string)Key.GetValue("marginLeft", "96");
            // The padding is set after the page size on every call, so a size change always picks
            // up the current stored margins.
            flowDoc.PagePadding
                = new Thickness(Double.Parse(marginLeft.Text, culInfo1),
                Double.Parse(marginTop.Text, culInfo1),
                Double.Parse(marginRight.Text, culInfo1),
                Double.Parse(marginBottom.Text, culInfo1)
                );

        }

        #endregion

        #region flowRichPaper
        /// <summary>
        /// Same dispatch as SelectFlowPaper, by stored orientation and exact paper name, but it
        /// calls the methods ending in R. Those also paint the page background with a gradient
        /// between the two colour strings.
        /// </summary>
        private void SelectRichFlowPaper(TextBox box, TextBox iBox1, TextBox iBox2)
        {
            TextBox orientationTB = new TextBox();
            RegistryKey Key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            if (Key == null)
            {
                return;
            }
            orientationTB.Text = (string)Key.GetValue("Orientation", "Portrait");
            if (orientationTB.Text == "Portrait")
            {
            if (box.Text == "A3")
            {
                A3PaperR(iBox1, iBox2);
            }
            else if (box.Text == "A4")
            {
                A4PaperR(iBox1, iBox2);
            }
            else if (box.Text == "A5")
            {
                A5PaperR(iBox1, iBox2);
            }
            else if (box.Text == "B4(JIS)")
            {
                B4PaperR(iBox1, iBox2);
            }
            else if (box.Text == "B5(JIS)")
            {
                B5PaperR(iBox1, iBox2);
            }
            else if (box.Text == "Executive")
            {
                ExecutivePaperR(iBox1, iBox2);
            }
            else if (box.Text == "Envelope")
            {
                EnvelopePaperR(iBox1, iBox2);
            }
            else if (box.Text == "Folio")
            {
                FolioPaperR(iBox1, iBox2);
            }
            else if (box.Text == "German Legal Fanfold")
            {
                GermanLegalPaperR(iBox1, iBox2);
            }
            else if (box.Text == "Japanese Postcard")
            {
                JapanesePostPaperR(iBox1, iBox2);
            }
            else if (box.Text == "Ledger")
            {
                LedgerPaperR(iBox1, iBox2);
            }
            else if (box.Text == "Legal")
            {
                LegalPaperR(iBox1, iBox2);
            }
            else if (box.Text == "Letter")
            {
                LetterPaperR(iBox1, iBox2);
            }
            else if (box.Text == "Note")
            {
                NotePaperR(iBox1, iBox2);
            }
            else if (box.Text == "Quarto")
            {
                QuartoPaperR(iBox1, iBox2);
            }
            else if (box.Text == "Statement")
            {
                StatementPaperR(iBox1, iBox2);
            }
            else if (box.Text == "Tabloid")
            {
                TabloidPaperR(iBox1, iBox2);
            }
            else if (box.Text == "")
            {
                DefaultPaperR(iBox1, iBox2);
            }

            }
            else if (orientationTB.Text == "Landscape")
            {
                if (box.Text == "A3")
                {
                    A3Paper2R(iBox1, iBox2);
                }
                else if (box.Text == "A4")
                {
                    A4Paper2R(iBox1, iBox2);
                }
                else if (box.Text == "A5")
                {
                    A5Paper2R(iBox1, iBox2);
                }
                else if (box.Text == "B4(JIS)")
                {
                    B4Paper2R(iBox1, iBox2);
                }
                else if (box.Text == "B5(JIS)")
                {
                    B5Paper2R(iBox1, iBox2);
                }
                else if (box.Text == "Executive")
                {
                    ExecutivePaper2R(iBox1, iBox2);
                }
                else if (box.Text == "Envelope")
                {
                    EnvelopePaper2R(iBox1, iBox2);
                }
                else if (box.Text == "Folio")
                {
                    FolioPaper2R(iBox1, iBox2);
                }
                else if (box.Text == "German Legal Fanfold")
                {
                    GermanLegalPaper2R(iBox1, iBox2);
                }
                else if (box.Text == "Japanese Postcard")
                {
                    JapanesePostPaper2R(iBox1, iBox2);
                }
                else if (box.Text == "Ledger")
                {
                    LedgerPaper2R(iBox1, iBox2);
                }
                else if (box.Text == "Legal")
                {
                    LegalPaper2R(iBox1, iBox2);
                }
                else if (box.Text == "Letter")
                {
                    LetterPaper2R(iBox1, iBox2);
                }
                else if (box.Text == "Note")
                {
                    NotePaper2R(iBox1, iBox2);
                }
                else if (box.Text == "Quarto")
                {
                    QuartoPaper2R(iBox1, iBox2);
                }
                else if (box.Text == "Statement")
                {
                    StatementPaper2R(iBox1, iBox2);
                }
                else if (box.Text == "Tabloid")
                {
                    TabloidPaper2R(iBox1, iBox2);
                }
                else if (box.Text == "")
                {
                    DefaultPaper2R(iBox1, iBox2);
                }
            }
        }
        /// <summary>
        /// A4-sized like DefaultPaper, and also fills the page background with a vertical gradient
        /// from iBox1's colour at the top to iBox2's at the bottom. The points (0,0) and (0,1) are
        /// relative to the page's bounds. If either string fails to parse, the catch keeps the size
        /// and makes the background transparent instead.
        /// </summary>
        private void DefaultPaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageHeight = 1122.24;
                flowDoc.PageWidth = 793.92;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageHeight = 1122.24;
                flowDoc.PageWidth = 793.92;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1056 by 1632 with the top-to-bottom gradient; a bad colour string gives a transparent
        /// background instead.
        /// </summary>
        private void TabloidPaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageHeight = 1632;
                flowDoc.PageWidth = 1056;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageHeight = 1632;
                flowDoc.PageWidth = 1056;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 528 by 816, with a gradient background, or a transparent one when a colour fails to
        /// parse.
        /// </summary>
        private void StatementPaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 528;
                flowDoc.PageHeight = 816;
                flowDoc.PageWidth = 528;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 528;
                flowDoc.PageHeight = 816;
                flowDoc.PageWidth = 528;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 813.12 by 1039.68, with the same gradient rule.
        /// </summary>
        private void QuartoPaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 813.12;
                flowDoc.PageHeight = 1039.68;
                flowDoc.PageWidth = 813.12;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 813.12;
                flowDoc.PageHeight = 1039.68;
                flowDoc.PageWidth = 813.12;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 816 by 1056, as NotePaper, plus the gradient background.
        /// </summary>
        private void NotePaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1056;
                flowDoc.PageWidth = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1056;
                flowDoc.PageWidth = 816;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 816 by 1056. For example, colours #FFFFFFFF and #FF000000 would run from white at the
        /// top edge to black at the bottom.
        /// </summary>
        private void LetterPaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1056;
                flowDoc.PageWidth = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1056;
                flowDoc.PageWidth = 816;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 816 by 1344. The gradient stretches over the whole page height because its points are
        /// relative.
        /// </summary>
        private void LegalPaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1344;
                flowDoc.PageWidth = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1344;
                flowDoc.PageWidth = 816;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1056 by 1632, identical to TabloidPaperR.
        /// </summary>
        private void LedgerPaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageHeight = 1632;
                flowDoc.PageWidth = 1056;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageHeight = 1632;
                flowDoc.PageWidth = 1056;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 378.24 by 559.68, with the gradient background.
        /// </summary>
        private void JapanesePostPaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 378.24;
                flowDoc.PageHeight = 559.68;
                flowDoc.PageWidth = 378.24;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 378.24;
                flowDoc.PageHeight = 559.68;
                flowDoc.PageWidth = 378.24;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 816 by 1248, identical to FolioPaperR.
        /// </summary>
        private void GermanLegalPaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1248;
                flowDoc.PageWidth = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1248;
                flowDoc.PageWidth = 816;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 816 by 1248 with the gradient; a colour failure gives a transparent page.
        /// </summary>
        private void FolioPaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1248;
                flowDoc.PageWidth = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1248;
                flowDoc.PageWidth = 816;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 415.68 by 869.76, with the gradient background.
        /// </summary>
        private void EnvelopePaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 415.68;
                flowDoc.PageHeight = 869.76;
                flowDoc.PageWidth = 415.68;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 415.68;
                flowDoc.PageHeight = 869.76;
                flowDoc.PageWidth = 415.68;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 696 by 1008, with the gradient background.
        /// </summary>
        private void ExecutivePaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 696;
                flowDoc.PageHeight = 1008;
                flowDoc.PageWidth = 696;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 696;
                flowDoc.PageHeight = 1008;
                flowDoc.PageWidth = 696;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 688.32 by 971.52, with the gradient background.
        /// </summary>
        private void B5PaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 688.32;
                flowDoc.PageHeight = 971.52;
                flowDoc.PageWidth = 688.32;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 688.32;
                flowDoc.PageHeight = 971.52;
                flowDoc.PageWidth = 688.32;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 971.52 by 1375.68, with the gradient background.
        /// </summary>
        private void B4PaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 971.52;
                flowDoc.PageHeight = 1375.68;
                flowDoc.PageWidth = 971.52;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 971.52;
                flowDoc.PageHeight = 1375.68;
                flowDoc.PageWidth = 971.52;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 559.68 by 793.92, with the gradient background.
        /// </summary>
        private void A5PaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 559.68;
                flowDoc.PageHeight = 793.92;
                flowDoc.PageWidth = 559.68;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 559.68;
                flowDoc.PageHeight = 793.92;
                flowDoc.PageWidth = 559.68;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 793.92 by 1122.24, the same page as DefaultPaperR.
        /// </summary>
        private void A4PaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageHeight = 1122.24;
                flowDoc.PageWidth = 793.92;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageHeight = 1122.24;
                flowDoc.PageWidth = 793.92;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1122.24 by 1587.84, with the gradient background.
        /// </summary>
        private void A3PaperR(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageHeight = 1587.84;
                flowDoc.PageWidth = 1122.24;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageHeight = 1587.84;
                flowDoc.PageWidth = 1122.24;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }

        /// <summary>
        /// Landscape A4 at 1122.24 by 793.92. The gradient still runs from top to bottom, now
        /// across the shorter side.
        /// </summary>
        private void DefaultPaper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageWidth = 1122.24;
                flowDoc.PageHeight = 793.92;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageWidth = 1122.24;
                flowDoc.PageHeight = 793.92;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1632 by 1056, with the gradient.
        /// </summary>
        private void TabloidPaper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1632;
                flowDoc.PageWidth = 1632;
                flowDoc.PageHeight = 1056;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1632;
                flowDoc.PageWidth = 1632;
                flowDoc.PageHeight = 1056;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 816 by 528, with the gradient.
        /// </summary>
        private void StatementPaper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageWidth = 816;
                flowDoc.PageHeight = 528;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageWidth = 816;
                flowDoc.PageHeight = 528;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1039.68 by 813.12, with the gradient.
        /// </summary>
        private void QuartoPaper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1039.68;
                flowDoc.PageWidth = 1039.68;
                flowDoc.PageHeight = 813.12;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1039.68;
                flowDoc.PageWidth = 1039.68;
                flowDoc.PageHeight = 813.12;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1056 by 816, the same as LetterPaper2R.
        /// </summary>
        private void NotePaper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageWidth = 1056;
                flowDoc.PageHeight = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageWidth = 1056;
                flowDoc.PageHeight = 816;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1056 by 816 with the gradient, or transparent if a colour fails to parse.
        /// </summary>
        private void LetterPaper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageWidth = 1056;
                flowDoc.PageHeight = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageWidth = 1056;
                flowDoc.PageHeight = 816;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1344 by 816, with the gradient.
        /// </summary>
        private void LegalPaper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1344;
                flowDoc.PageWidth = 1344;
                flowDoc.PageHeight = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1344;
                flowDoc.PageWidth = 1344;
                flowDoc.PageHeight = 816;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1632 by 1056, the same as TabloidPaper2R.
        /// </summary>
        private void LedgerPaper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1632;
                flowDoc.PageWidth = 1632;
                flowDoc.PageHeight = 1056;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1632;
                flowDoc.PageWidth = 1632;
                flowDoc.PageHeight = 1056;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 559.68 by 378.24, with the gradient.
        /// </summary>
        private void JapanesePostPaper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 559.68;
                flowDoc.PageWidth = 559.68;
                flowDoc.PageHeight = 378.24;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 559.68;
                flowDoc.PageWidth = 559.68;
                flowDoc.PageHeight = 378.24;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1248 by 816, the same as FolioPaper2R.
        /// </summary>
        private void GermanLegalPaper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1248;
                flowDoc.PageWidth = 1248;
                flowDoc.PageHeight = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1248;
                flowDoc.PageWidth = 1248;
                flowDoc.PageHeight = 816;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1248 by 816, with the gradient.
        /// </summary>
        private void FolioPaper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1248;
                flowDoc.PageWidth = 1248;
                flowDoc.PageHeight = 816;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1248;
                flowDoc.PageWidth = 1248;
                flowDoc.PageHeight = 816;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 869.76 by 415.68, with the gradient.
        /// </summary>
        private void EnvelopePaper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 869.76;
                flowDoc.PageWidth = 869.76;
                flowDoc.PageHeight = 415.68;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 869.76;
                flowDoc.PageWidth = 869.76;
                flowDoc.PageHeight = 415.68;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1008 by 696, with the gradient.
        /// </summary>
        private void ExecutivePaper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1008;
                flowDoc.PageWidth = 1008;
                flowDoc.PageHeight = 696;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1008;
                flowDoc.PageWidth = 1008;
                flowDoc.PageHeight = 696;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 971.52 by 688.32, with the gradient.
        /// </summary>
        private void B5Paper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 971.52;
                flowDoc.PageWidth = 971.52;
                flowDoc.PageHeight = 688.32;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 971.52;
                flowDoc.PageWidth = 971.52;
                flowDoc.PageHeight = 688.32;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1375.68 by 971.52, with the gradient.
        /// </summary>
        private void B4Paper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1375.68;
                flowDoc.PageWidth = 1375.68;
                flowDoc.PageHeight = 971.52;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1375.68;
                flowDoc.PageWidth = 1375.68;
                flowDoc.PageHeight = 971.52;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 793.92 by 559.68, with the gradient.
        /// </summary>
        private void A5Paper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageWidth = 793.92;
                flowDoc.PageHeight = 559.68;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageWidth = 793.92;
                flowDoc.PageHeight = 559.68;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1122.24 by 793.92, the same as DefaultPaper2R.
        /// </summary>
        private void A4Paper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageWidth = 1122.24;
                flowDoc.PageHeight = 793.92;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageWidth = 1122.24;
                flowDoc.PageHeight = 793.92;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// 1587.84 by 1122.24, with the gradient.
        /// </summary>
        private void A3Paper2R(TextBox iBox1, TextBox iBox2)
        {
            try
            {
                flowDoc.ColumnWidth = 1587.84;
                flowDoc.PageWidth = 1587.84;
                flowDoc.PageHeight = 1122.24;
                System.Windows.Media.Color colorA =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                System.Windows.Media.Color colorB =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
                flowDoc.Background = new LinearGradientBrush(colorA, colorB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
            catch
            {
                flowDoc.ColumnWidth = 1587.84;
                flowDoc.PageWidth = 1587.84;
                flowDoc.PageHeight = 1122.24;
                flowDoc.Background = Brushes.Transparent;
            }
            GetFlowDocumentMargin();
        }
        #endregion

        /// <summary>
        /// Writes the shown document to fileName according to its extension. Names ending .xml go
        /// through SaveXml, and everything else, .xps included, goes through the serializer chosen
        /// by GetSerializerProvider. An existing file is deleted first. Every path that completes
        /// returns true; failures propagate as exceptions, which Save2XPS catches. The window title
        /// is set from the file name afterwards. The checks use case-sensitive EndsWith, so a name
        /// ending .XPS takes the last branch, which does the same as the .xps branch.
        /// </summary>
        private bool SaveFlowToFile(
                    string fileName, FlowDocumentReader _docReader, Window _mainWindow)
        {
            FlowDocument flowDocument;
            string fileContent;
            // flowDocument comes back as the reader's document itself, not a copy, and fileContent
            // always comes back null.
            PrepareConvertFlowDoc(
                fileName,
                out flowDocument,
                out fileContent, _docReader);
            SerializerProvider serializerProvider;
            SerializerDescriptor selectedPlugIn;
            GetSerializerProvider(
                fileName,
                out serializerProvider,
                out selectedPlugIn);
            if (fileName.EndsWith(".xps"))
            {
                PrepareConvertFromXaml(
                    fileName,
                    flowDocument,
                    serializerProvider, selectedPlugIn);
                GetWindowTitle(fileName, _mainWindow);
                return true;
            }
            else if (fileName.EndsWith(".xml"))
            {
                SaveXml(fileName, flowDocument);
                GetWindowTitle(fileName, _mainWindow);
                return true;
            }else
            {
                PrepareConvertFromXaml(
                    fileName,
                    flowDocument,
                    serializerProvider, selectedPlugIn);
                GetWindowTitle(fileName, _mainWindow);
                return true;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for a null name and deletes any existing file at that path,
        /// so the writer starts from nothing. It returns the reader's document by reference.
        /// </summary>
        private void PrepareConvertFlowDoc(
            string fileName,
            out FlowDocument flowDocument,
            out string fileContent, FlowDocumentReader _docReader)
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
        /// Creates the output file, gets a writer from the chosen serializer, and then serializes a
        /// header/footer paginator built over a fresh XAML copy of the field _docReader's document.
        /// Save2XPS passes that same reader to SaveFlowToFile, so this is the document the
        /// flowDocument argument came from. The writer is created before the editor's ResetMedia
        /// call and before the copy is made. The file stream is closed after Write returns.
        /// </summary>
        private void PrepareConvertFromXaml(
            string fileName,
            FlowDocument flowDocument,
            SerializerProvider serializerProvider,
            SerializerDescriptor selectedPlugIn)
        {
            Stream outStream = File.Create(fileName);
            SerializerWriter sw = serializerProvider.CreateSerializerWriter(selectedPlugIn, outStream);
            _thisApp.editor.ResetMedia();
            MemoryStream memoryStream = new MemoryStream();
            System.Windows.Markup.XamlWriter.Save(_docReader.Document, memoryStream);
            memoryStream.Seek(0, SeekOrigin.Begin);
            ParserContext parserContext = new ParserContext();
            parserContext.BaseUri = new Uri(Environment.CurrentDirectory + "/");
            FlowDocument documentPage
                = XamlReader.Load(memoryStream, parserContext) as FlowDocument;
            HeaderFooterDocumentPaginator paginatorSource
                = new HeaderFooterDocumentPaginator(((IDocumentPaginatorSource)documentPage).DocumentPaginator,
                documentPage, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator", documentPage.PageHeight, documentPage.PageWidth);
            // A null print ticket is passed with the paginator.
            sw.Write(paginatorSource, null);
            outStream.Close();
        }

        /// <summary>
        /// Copies src into dest as text in 50-character chunks, through a StreamReader and a
        /// StreamWriter, after truncating dest to zero length. Both streams must be seekable.
        /// Afterwards dest is rewound for reading and src is put back at its original position. The
        /// writer uses UTF-8 without a byte order mark. The reader and writer are flushed but not
        /// disposed, since disposing them would close the underlying streams. An empty src leaves
        /// dest empty.
        /// </summary>
        void CopyStream(Stream src, Stream dest)
        {
            long srcPos = src.Position;
            src.Seek(0, SeekOrigin.Begin);

            dest.Seek(0, SeekOrigin.Begin);
            dest.SetLength(0);
            StreamReader stream = new StreamReader(src);
            StreamWriter destStream = new StreamWriter(dest);

            while (!stream.EndOfStream)
            {
                // A new buffer is made on each pass. The last read may return fewer than 50
                // characters, so only count characters are written.
                char[] buffer = new char[50];

                int count = stream.Read(buffer, 0, buffer.Length);
                destStream.Write(buffer, 0, count);
            }

            destStream.Flush();
            dest.Seek(0, SeekOrigin.Begin);

            src.Seek(srcPos, SeekOrigin.Begin);
        }

        /// <summary>
        /// Builds the title from the file name without folder or extension, for example
        /// C:\docs\report.xps gives "report - Document Preview". As in SetImageDirectory, the name
        /// needs a dot, because LastIndexOf returns -1 otherwise and Remove throws.
        /// </summary>
        private void GetWindowTitle(string fileName, Window _mainWindow)
        {
            int iPath = fileName.LastIndexOf('\\') + 1;
            string pName = fileName.Substring(iPath);
            string xName = pName.Remove(pName.LastIndexOf('.')) + " - ";
            _mainWindow.Title = xName + "Document Preview";
        }

        /// <summary>
        /// Builds a file dialog filter from every loadable installed serializer, joined with |. For
        /// example, two serializers give "A (*.x)|*.x|B (*.y)|*.y". The result is empty when none
        /// is loadable.
        /// </summary>
        private string PlugInFileFilter
        {
            get
            {
                SerializerProvider managedProvider = new SerializerProvider();
                string localFileFilter = "";
                foreach (SerializerDescriptor descriptor in managedProvider.InstalledSerializers)
                {
                    if (descriptor.IsLoadable)
                    {
                        if (localFileFilter.Length > 0)
                        {
                            localFileFilter += "|";
                        }
                        localFileFilter += descriptor.DisplayName + " (*" + descriptor.DefaultFileExtension + ")|*" + descriptor.DefaultFileExtension;
                    }
                }
                return localFileFilter;
            }
        }

        /// <summary>
        /// Registers a serializer descriptor made from HtmlSerializerFactory, with overwrite set to
        /// true so an existing registration is replaced. Any failure is swallowed.
        /// </summary>
        private void RegisterSerializer()
        {
            try
            {
                SerializerProvider.RegisterSerializer(
                    SerializerDescriptor.CreateFromFactoryInstance(new HtmlSerializerFactory()),
                    true);
            }
            catch { }
        }
        /// <summary>
        /// Removes the descriptor built from the same factory type; any failure is swallowed.
        /// </summary>
        private void UnregisterSerializer()
        {
            try
            {
                SerializerProvider.UnregisterSerializer(
                    SerializerDescriptor.CreateFromFactoryInstance(new HtmlSerializerFactory()));
            }
            catch { }
        }

        /// <summary>
        /// Passes the document's whole content range, ContentStart to ContentEnd, to
        /// WordXmlSerializer.SaveToFile.
        /// </summary>
        private void SaveXml(string fileName, FlowDocument flowDocument)
        {
            WordXmlSerializer.SaveToFile(fileName, flowDocument.ContentStart, flowDocument.ContentEnd);
        }

        /// <summary>
        /// Picks the first loadable installed serializer, in the provider's enumeration order,
        /// whose DefaultFileExtension ends the file name. The match is case-sensitive.
        /// selectedPlugIn stays null when none matches.
        /// </summary>
        private void GetSerializerProvider(
            string fileName,
            out SerializerProvider serializerProvider,
            out SerializerDescriptor selectedPlugIn)
        {
            serializerProvider = new SerializerProvider();
            selectedPlugIn = null;
            foreach (SerializerDescriptor descriptor in serializerProvider.InstalledSerializers)
            {
                if ((descriptor.IsLoadable) && fileName.EndsWith(descriptor.DefaultFileExtension))
                {
                    selectedPlugIn = descriptor;
                    break;
                }
            }
        }

        #region Command
        /// <summary>
        /// Routed commands owned by this window type; each string is the command's Name. Each one
        /// matches a Do... handler in this class by name: bold, italic, the four alignments,
        /// right-to-left, hyphenation and optimal paragraphs.
        /// </summary>
        public static RoutedCommand BoldCommand = new RoutedCommand("DoBold", typeof(LanlavioPreview));
        public static RoutedCommand ItalicCommand = new RoutedCommand("DoItalic", typeof(LanlavioPreview));
        public static RoutedCommand AlignLeftCommand= new RoutedCommand("DoLeft", typeof(LanlavioPreview));

        public static RoutedCommand AlignCenterCommand= new RoutedCommand("DoCenter", typeof(LanlavioPreview));

        public static RoutedCommand AlignRightCommand= new RoutedCommand("DoRight", typeof(LanlavioPreview));

        public static RoutedCommand AlignJustifyCommand= new RoutedCommand("DoJustify", typeof(LanlavioPreview));
        public static RoutedCommand RightToLeftReadCommand = new RoutedCommand("RightLeft", typeof(LanlavioPreview));
        public static RoutedCommand HyphenationCommand = new RoutedCommand("DoHyphenation", typeof(LanlavioPreview));

        public static RoutedCommand OptimalParCommand = new RoutedCommand("DoOptimal", typeof(LanlavioPreview));

        #endregion
    }
}
