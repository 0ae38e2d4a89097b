using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using EvbeRio;

namespace SelbeTix
{
    /// <summary>
    /// Pictures and media for the inserts, master volume, formatting, line spacing, printing and
    /// the help links of the editor, after the reader's (EvbeRio MainWindow) own members.
    /// </summary>
    public partial class LanlavioEditor : Window
    {
        #region Image Process

        /// <summary>
        /// Loads a picture the user picks into _image1. The picture is copied to the user's
        /// Pictures folder first (SetImageDirectory) and shown from there; on cancel or a picture
        /// that cannot be decoded, Source stays as it was.
        /// </summary>
        private void GetImage1(Image _image1)
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Filter = "All Image Format |*.jpg;*.bmp;*.png;*.tiff;*.tif;*.gif;";
            if (openDlg.ShowDialog() == true)
            {
                string bUri = SetImageDirectory(openDlg);
                try
                {
                    BitmapImage bMap = new BitmapImage();
                    bMap.BeginInit();
                    bMap.UriSource = new Uri(bUri, UriKind.RelativeOrAbsolute);
                    bMap.EndInit();
                    _image1.Source = bMap;
                }
                catch
                {
                }
            }
        }

        // The other picture panes are filled the same way.
        private void GetImage2(Image _image2)
        {
            GetImage1(_image2);
        }

        private void GetImage3(Image _image3)
        {
            GetImage1(_image3);
        }

        private void GetImage4(Image _image4)
        {
            GetImage1(_image4);
        }

        private void GetImage5(Image _image5)
        {
            GetImage1(_image5);
        }

        private void GetImage6(Image _image6)
        {
            GetImage1(_image6);
        }
        #endregion

        #region Video Process

        // Each player takes a new media file the same way as the all-in-one player (GetMediaAll):
        // the file is copied to the Multimedia folder, played from there, and the old copy is
        // deleted when the name differs.
        private void GetMediaStdr(MediaElement mediaStandard)
        {
            GetMediaAll(mediaStandard);
        }

        private void GetMediaTab(MediaElement mediaTab)
        {
            GetMediaAll(mediaTab);
        }

        private void GetMediaInk(MediaElement mediaInk)
        {
            GetMediaAll(mediaInk);
        }

        private void GetMediaText(MediaElement mediaText)
        {
            GetMediaAll(mediaText);
        }

        private void GetMediaImage(MediaElement mediaImage)
        {
            GetMediaAll(mediaImage);
        }

        /// <summary>
        /// Gives the current source of a player in Uri form ('/' separators), which the callers
        /// split to get the old file name. With no source yet, oldMedia stays empty. mtitle is
        /// never filled here; the callers derive it from oldMedia.
        /// </summary>
        private void GetOldMedia(MediaElement mElement, out string oldMedia, out string mtitle)
        {
            oldMedia = "";
            mtitle = "";
            try
            {
                oldMedia = mElement.Source.ToString();
            }
            catch
            {
            }
        }

        private void GetOldVideoBrush(MediaElement _mElement, out string oldMedia, out string mtitle)
        {
            GetOldMedia(_mElement, out oldMedia, out mtitle);
        }

        private void GetOldMediaAll(MediaElement mediaAll, out string oldMedia, out string mtitle)
        {
            GetOldMedia(mediaAll, out oldMedia, out mtitle);
        }

        private void GetOldMediaExpAll(MediaElement expMediaAll, out string oldMedia, out string mtitle)
        {
            GetOldMedia(expMediaAll, out oldMedia, out mtitle);
        }

        private void GetOldMediaExpImage(MediaElement expMediaImage, out string oldMedia, out string mtitle)
        {
            GetOldMedia(expMediaImage, out oldMedia, out mtitle);
        }

        private void GetOldMediaExpInk(MediaElement expMediaInk, out string oldMedia, out string mtitle)
        {
            GetOldMedia(expMediaInk, out oldMedia, out mtitle);
        }

        private void GetOldMediaExpStrd(MediaElement expMediaStandard, out string oldMedia, out string mtitle)
        {
            GetOldMedia(expMediaStandard, out oldMedia, out mtitle);
        }

        private void GetOldMediaExpTab(MediaElement expMediaTab, out string oldMedia, out string mtitle)
        {
            GetOldMedia(expMediaTab, out oldMedia, out mtitle);
        }

        private void GetOldMediaExpText(MediaElement expMediaText, out string oldMedia, out string mtitle)
        {
            GetOldMedia(expMediaText, out oldMedia, out mtitle);
        }
        #endregion

        #region Master Volume

        private void VolumeSliderChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            InitializePropertyVolumeValues();
        }

        /// <summary>
        /// Gives every player of the document the master volume of the slider (MediaElement
        /// volume runs from 0 to 1). Players not in the document yet are skipped.
        /// </summary>
        private void InitializePropertyVolumeValues()
        {
            MediaElement[] players = { mediaStandard, mediaTab, mediaInk, mediaText, mediaImage, mediaAll,
                expMediaStandard, expMediaTab, expMediaInk, expMediaText, expMediaImage, expMediaAll };
            foreach (MediaElement player in players)
            {
                if (player != null)
                    player.Volume = VolumeSlider.Value;
            }
        }
        #endregion

        #region Formatting

        // Bold, italic and alignment act on the selection of the rich text box, the way its own
        // keys do; the layout view has no selection, so there the whole document takes the
        // format, as in the reader. In plain mode there is no formatting to change.
        private void DoRichEditingCommand(RoutedUICommand command, Action<FlowDocument> viewFormat)
        {
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
                command.Execute(null, _richTextBox);
            else if (textBoxHostingPanel.Children.Contains(_docReader))
                viewFormat(_lanlavioSaver.content);
        }

        private void DoBoldCommand(object sender, ExecutedRoutedEventArgs e)
        {
            DoRichEditingCommand(EditingCommands.ToggleBold,
                doc => doc.FontWeight = doc.FontWeight == FontWeights.Bold ? FontWeights.Normal : FontWeights.Bold);
        }

        private void DoItalicCommand(object sender, ExecutedRoutedEventArgs e)
        {
            DoRichEditingCommand(EditingCommands.ToggleItalic,
                doc => doc.FontStyle = doc.FontStyle == FontStyles.Italic ? FontStyles.Normal : FontStyles.Italic);
        }

        private void DoAlignLeftCommand(object sender, ExecutedRoutedEventArgs e)
        {
            DoRichEditingCommand(EditingCommands.AlignLeft, doc => doc.TextAlignment = TextAlignment.Left);
        }

        private void DoAlignCenterCommand(object sender, ExecutedRoutedEventArgs e)
        {
            DoRichEditingCommand(EditingCommands.AlignCenter, doc => doc.TextAlignment = TextAlignment.Center);
        }

        private void DoAlignRightCommand(object sender, ExecutedRoutedEventArgs e)
        {
            DoRichEditingCommand(EditingCommands.AlignRight, doc => doc.TextAlignment = TextAlignment.Right);
        }

        private void DoAlignJustifyCommand(object sender, ExecutedRoutedEventArgs e)
        {
            DoRichEditingCommand(EditingCommands.AlignJustify, doc => doc.TextAlignment = TextAlignment.Justify);
        }

        /// <summary>
        /// Sets the line height of the whole document and of every block in it (the value on the
        /// document alone would not replace a height a block already carries). NaN is the
        /// automatic height, taken from the font. Units are 1/96 inch. Failures, such as no rich
        /// document yet, are ignored.
        /// </summary>
        private void SetLineSpacing(double lineHeight)
        {
            try
            {
                flowDoc.LineHeight = lineHeight;
                TextRange range = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                range.ApplyPropertyValue(Block.LineHeightProperty, lineHeight);
            }
            catch
            {
            }
        }

        private void LineDefaultCommand(object sender, RoutedEventArgs e)
        {
            SetLineSpacing(Double.NaN);
        }

        private void DuaPuluhCommand(object sender, RoutedEventArgs e)
        {
            SetLineSpacing(20.0);
        }

        private void DuaSatuCommand(object sender, RoutedEventArgs e)
        {
            SetLineSpacing(21.0);
        }

        private void DuaDuaCommand(object sender, RoutedEventArgs e)
        {
            SetLineSpacing(22.0);
        }

        private void DuaTigaCommand(object sender, RoutedEventArgs e)
        {
            SetLineSpacing(23.0);
        }

        private void DuaEmpatCommand(object sender, RoutedEventArgs e)
        {
            SetLineSpacing(24.0);
        }

        private void DuaLimaCommand(object sender, RoutedEventArgs e)
        {
            SetLineSpacing(25.0);
        }

        private void DuaEnamCommand(object sender, RoutedEventArgs e)
        {
            SetLineSpacing(26.0);
        }

        private void DuaTujuhCommand(object sender, RoutedEventArgs e)
        {
            SetLineSpacing(27.0);
        }

        private void DuaDelapanCommand(object sender, RoutedEventArgs e)
        {
            SetLineSpacing(28.0);
        }

        private void DuaSembilanCommand(object sender, RoutedEventArgs e)
        {
            SetLineSpacing(29.0);
        }

        private void TigaPuluhCommand(object sender, RoutedEventArgs e)
        {
            SetLineSpacing(30.0);
        }

        private void TigaLimaCommand(object sender, RoutedEventArgs e)
        {
            SetLineSpacing(35.0);
        }

        private void EmpatPuluhCommand(object sender, RoutedEventArgs e)
        {
            SetLineSpacing(40.0);
        }
        #endregion

        #region Print

        private void DoPreviewCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The preview copies the editor's document itself (LanlavioEditor through the
            // application) and applies the page setup.
            LanlavioPreview _dPreview = new LanlavioPreview();
            try
            {
                _dPreview.Owner = this;
                _dPreview.ShowDialog();
            }
            catch
            {
                _dPreview.Close();
                string _title = "SelbeTix";
                MessageBox.Show("The document contain error, fix the document first then try again.", _title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private void DoPageSetupCommand(object sender, ExecutedRoutedEventArgs e)
        {
            PrintSetup _pSet = new PrintSetup();
            _pSet.Owner = this;
            _pSet.ShowDialog();
        }

        private void DoPrintCommand(object sender, ExecutedRoutedEventArgs e)
        {
            SetUpPrintDialog();
            if (printDlg.ShowDialog() == true)
            {
                // The printer and its settings chosen here are offered again at the next print.
                _currentPrinter = printDlg.PrintQueue;
                _currentPrinterSettings = printDlg.PrintTicket;
                PrintDocument();
            }
        }

        /// <summary>
        /// Makes the print dialog for the next print, on the printer last chosen in this session
        /// (the default printer otherwise). The command line print (-p) uses it without showing
        /// it.
        /// </summary>
        public void SetUpPrintDialog()
        {
            printDlg = new System.Windows.Controls.PrintDialog();
            if (_currentPrinter != null)
                printDlg.PrintQueue = _currentPrinter;
            if (_currentPrinterSettings != null)
                printDlg.PrintTicket = _currentPrinterSettings;
        }

        /// <summary>
        /// Prints the open document through printDlg. An XPS document is printed as its pages
        /// stand. A flow document is printed from a copy, so the editor's own document keeps its
        /// layout: the copy takes the paper, orientation and margins of the page setup
        /// (PrintClass) and the header and footer of LanlavioHeadFooter (the shared paginator).
        /// Plain text is put into a flow document with the plain box's font first. Errors on the
        /// way are ignored, as in the reader.
        /// </summary>
        public void PrintDocument()
        {
            try
            {
                if (textBoxHostingPanel.Children.Contains(_docViewer))
                {
                    printDlg.PrintDocument(_docViewer.Document.DocumentPaginator, "SelbeTix");
                    return;
                }

                FlowDocument doc;
                if (textBoxHostingPanel.Children.Contains(_plainTextBox))
                {
                    doc = GetFlowDocumentForPrinting(printDlg.PrintTicket);
                }
                else
                {
                    FlowDocument source = textBoxHostingPanel.Children.Contains(_docReader)
                        ? _docReader.Document as FlowDocument : _richTextBox.Document;
                    MemoryStream stream = new MemoryStream();
                    XamlWriter.Save(source, stream);
                    stream.Seek(0, SeekOrigin.Begin);
                    doc = XamlReader.Load(stream) as FlowDocument;
                    doc.TextAlignment = source.TextAlignment;
                }

                TextBox _tPaper = new TextBox();
                TextBox _tColor1 = new TextBox();
                TextBox _tColor2 = new TextBox();
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
                if (rk == null)
                    return;
                _tPaper.Text = (string)rk.GetValue("Paper", "A4");
                _tColor1.Text = (string)rk.GetValue("Color1", "#FFF");
                _tColor2.Text = (string)rk.GetValue("Color2", "#3880");

                // Sets page size and margins on the copy before the paginator reads PageHeight
                // and PageWidth from it.
                _printClass.SelectXpsPaper(_tPaper, _tColor1, _tColor2, doc);

                HeaderFooterDocumentPaginator paginator = new HeaderFooterDocumentPaginator(((IDocumentPaginatorSource)doc).DocumentPaginator, doc, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator", doc.PageHeight, doc.PageWidth);
                printDlg.PrintDocument(paginator, "SelbeTix");
            }
            catch
            {
            }
        }

        // Keeps an XPS document fitted to the width of the window as the window changes size.
        private void UpdateSizeCommand(object sender, SizeChangedEventArgs e)
        {
            if (textBoxHostingPanel.Children.Contains(_docViewer))
                _docViewer.FitToWidth();
        }
        #endregion

        #region Links

        private void DoRegisterCommand(object sender, RoutedEventArgs e)
        {
            EnterWindow win1 = new EnterWindow();
            win1.ShowDialog();
        }

        private void EditingCmd(object sender, RoutedEventArgs e)
        {
            EditingWindow win1 = new EditingWindow();
            win1.Owner = this;
            win1.ShowDialog();
        }

        private void GoHomeCommand(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.reader-app.example");
        }

        private void MailToCommand(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("mailto:author@reader-app.example");
        }

        private void CheckUpdatesCommand(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.reader-app.example/?q=updates");
        }

        private void SupportCommand(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("mailto:support@reader-app.example");
        }

        private void GoProCommand(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.reader-app.example/?q=proversion");
        }

        private void DonateCommand(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.reader-app.example/?q=donate");
        }
        #endregion
    }
}
