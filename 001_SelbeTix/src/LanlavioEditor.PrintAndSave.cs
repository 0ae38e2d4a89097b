/*
 * Builds a separate FlowDocument for printing, dims editor controls while they are disabled,
 * switches the twelve media elements between Play and Manual, and saves the current document under
 * a format chosen by the file name. The editing mode in _thisApp.CurrentEditingMode decides the
 * path in both GetFlowDocumentForPrinting and SaveFileAs: rich mode works from
 * _richTextBox.Document, and plain mode works from TextContent or _doc.Content. In the .xaml
 * branch of SaveFileAs, SetMediaState runs before the XAML write and SetMediaStateToManual after
 * it. The .xps branch tries a direct XPS package first, then _lanlavioSaver, then a print dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using EvbeRio;

namespace SelbeTix
{
    public partial class LanlavioEditor
    {
        /// <summary>
        /// Returns a new FlowDocument that the printer can own, so the editor's own document is
        /// never given to the print path. Content comes from _richTextBox in rich mode and from
        /// TextContent wrapped in one Paragraph in plain mode. It is copied across as XML through
        /// _lanlavioRange. The document then gets page padding from the four margin fields, a
        /// column width taken from the print ticket, and the editor's flow direction.
        /// </summary>
        internal System.Windows.Documents.FlowDocument GetFlowDocumentForPrinting(
            System.Printing.PrintTicket printTicket)
        {
            // creating new FlowDocument for printing
            FlowDocument flowDocForPrinting = new FlowDocument();

            // RichTextBox for text transition from plain to rich
            RichTextBox richBox = new RichTextBox();

            // Transfering the font settings of the plain text box to it
            richBox.FontFamily = _plainTextBox.FontFamily;
            // These font settings are applied to the temporary box. In rich mode that box is not
            // used, because richBoxRange is replaced by the editor's own range below.
            richBox.FontSize = _plainTextBox.FontSize;
            richBox.FontWeight = _plainTextBox.FontWeight;
            richBox.Foreground = _plainTextBox.Foreground;

            // This range is taken while flowDocForPrinting is still empty, so it spans the whole
            // new document when TextRange_SetXml writes into it.
            TextRange printRange = new TextRange(flowDocForPrinting.ContentStart, flowDocForPrinting.ContentEnd);
            TextRange richBoxRange = new TextRange(richBox.Document.ContentStart, richBox.Document.ContentEnd);

            // Only Rich takes the editor's document. Every other mode falls to the else branch and
            // prints the plain text.
            if (_thisApp.CurrentEditingMode == EditingMode.Rich)
            {
                // Reads the editor's document directly. The XML copy below leaves it unchanged,
                // and the printed document is a separate object.
                richBoxRange = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
            }
            else
            {
                // The whole plain text becomes one Run in one Paragraph. Line breaks stay inside
                // the run's text and are not split into separate paragraphs.
                Paragraph para = new Paragraph();
                para.Inlines.Clear();
                para.Inlines.Add(new Run(TextContent));

                // Puts the paragraph ahead of any block the new box already holds, so the text
                // comes first. With no blocks at all, it is simply added.
                if (richBox.Document.Blocks.FirstBlock != null)
                {
                    richBox.Document.Blocks.InsertBefore(richBox.Document.Blocks.FirstBlock, para);
                }
                else
                {
                    richBox.Document.Blocks.Add(para);
                }
            }


            // The content crosses from one document to the other as an XML string. Both documents
            // stay independent afterwards.
            string content = _lanlavioRange.TextRange_GetXml(richBoxRange);
            _lanlavioRange.TextRange_SetXml(printRange, content);

            LengthConverter converter = new LengthConverter();
            // Each margin field is divided by 100 and read as inches, then LengthConverter turns
            // it into device-independent units of 1/96 inch. For example, a field value of 100
            // gives "1 in", which is 96. If the field is an integer type, the division truncates,
            // so 150 gives "1 in" as well.
            double lMargin = (double)converter.ConvertFromInvariantString((_leftMargin / 100).ToString() + " in");
            double rMargin = (double)converter.ConvertFromInvariantString((_rightMargin / 100).ToString() + " in");
            double tMargin = (double)converter.ConvertFromInvariantString((_topMargin / 100).ToString() + " in");
            double bMargin = (double)converter.ConvertFromInvariantString((_bottomMargin / 100).ToString() + " in");

            // Thickness takes left, top, right, bottom in that order, which is why tMargin comes
            // second here.
            Thickness printDocMargin = new Thickness(lMargin, tMargin, rMargin, bMargin);

            flowDocForPrinting.PagePadding = printDocMargin;
            // Column width is the page width minus the left and right margins. Setting it to the
            // whole text width keeps each printed page to one column. Without a width in the
            // ticket, 816 is used: with 96 on each side, that gives 816 - 96 - 96 = 624.
            flowDocForPrinting.ColumnWidth = (printTicket.PageMediaSize != null &&
                                              printTicket.PageMediaSize.Width != null
                ? ((double) printTicket.PageMediaSize.Width - lMargin - rMargin)
                : 816 - lMargin - rMargin);
            
            // Printed text follows the same direction setting as the editor.
            flowDocForPrinting.FlowDirection = FlowDirectionSettings;
            
            return flowDocForPrinting;
        }

        #region Events

        #region Let's bling bling for font gets changed

        /// <summary>
        /// Dims the font family ComboBox while it is disabled
        /// </summary>
        private void familyBoxTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Used as an IsEnabledChanged handler. When the box is enabled, opacity is 1; when it
            // is disabled, opacity is 0.2. The handlers below follow the same rule, each for its
            // own control.
            if (fontFamilyBox.IsEnabled)
            {
                fontFamilyBox.Opacity = 1;
            }
            else
            {
                fontFamilyBox.Opacity = 0.2;
            }
        }

        /// <summary>
        /// Same rule as familyBoxTrans, applied to fontSizeBox.
        /// </summary>
        private void sizeBoxTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (fontSizeBox.IsEnabled)
            {
                fontSizeBox.Opacity = 1;
            }
            else
            {
                fontSizeBox.Opacity = 0.2;
            }
        }

        private void colorBoxTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (fontColorBox.IsEnabled)
            {
                fontColorBox.Opacity = 1;
            }
            else
            {
                fontColorBox.Opacity = 0.2;
            }
        }

        /// <summary>
        /// Controls richColorBox. The method name does not match the control.
        /// </summary>
        private void selBoxTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (richColorBox.IsEnabled)
            {
                richColorBox.Opacity = 1;
            }
            else
            {
                richColorBox.Opacity = 0.2;
            }
        }

        private void toBoxTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (colorTopBox.IsEnabled)
            {
                colorTopBox.Opacity = 1;
            }
            else
            {
                colorTopBox.Opacity = 0.2;
            }
        }

        private void boBoxTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (colorBottomBox.IsEnabled)
            {
                colorBottomBox.Opacity = 1;
            }
            else
            {
                colorBottomBox.Opacity = 0.2;
            }
        }

        private void fFamilyTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (fFamilytextBox.IsEnabled)
            {
                fFamilytextBox.Opacity = 1;
            }
            else
            {
                fFamilytextBox.Opacity = 0.2;
            }
        }

        private void fSizeTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (fSizetextBox.IsEnabled)
            {
                fSizetextBox.Opacity = 1;
            }
            else
            {
                fSizetextBox.Opacity = 0.2;
            }
        }

        private void fGroundTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (fGroundtextBox.IsEnabled)
            {
                fGroundtextBox.Opacity = 1;
            }
            else
            {
                fGroundtextBox.Opacity = 0.2;
            }
        }

        private void rSelectionTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (rSelectiontextBox.IsEnabled)
            {
                rSelectiontextBox.Opacity = 1;
            }
            else
            {
                rSelectiontextBox.Opacity = 0.2;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Sets LoadedBehavior to Play on all twelve media elements: six main ones and six with the
        /// exp prefix. Each assignment has its own empty catch, so one failing element does not
        /// stop the rest from being set.
        /// </summary>
        private void SetMediaState()
        {
            try { mediaStandard.LoadedBehavior = System.Windows.Controls.MediaState.Play; }
            catch { }
            try { mediaTab.LoadedBehavior = System.Windows.Controls.MediaState.Play; }
            catch { }
            try { mediaInk.LoadedBehavior = System.Windows.Controls.MediaState.Play; }
            catch { }
            try { mediaText.LoadedBehavior = System.Windows.Controls.MediaState.Play; }
            catch { }
            try { mediaImage.LoadedBehavior = System.Windows.Controls.MediaState.Play; }
            catch { }
            try { mediaAll.LoadedBehavior = System.Windows.Controls.MediaState.Play; }
            catch { }

            try { expMediaStandard.LoadedBehavior = System.Windows.Controls.MediaState.Play; }
            catch { }
            try { expMediaTab.LoadedBehavior = System.Windows.Controls.MediaState.Play; }
            catch { }
            try { expMediaInk.LoadedBehavior = System.Windows.Controls.MediaState.Play; }
            catch { }
            try { expMediaText.LoadedBehavior = System.Windows.Controls.MediaState.Play; }
            catch { }
            try { expMediaImage.LoadedBehavior = System.Windows.Controls.MediaState.Play; }
            catch { }
            try { expMediaAll.LoadedBehavior = System.Windows.Controls.MediaState.Play; }
            catch { }

        }

        /// <summary>
        /// Undoes SetMediaState by setting every element back to Manual, where playback follows
        /// explicit Play and Pause calls. It uses the same one-try-per-element pattern, so any
        /// failure is silent.
        /// </summary>
        private void SetMediaStateToManual()
        {
            try { mediaStandard.LoadedBehavior = System.Windows.Controls.MediaState.Manual; }
            catch { }
            try { mediaTab.LoadedBehavior = System.Windows.Controls.MediaState.Manual; }
            catch { }
            try { mediaInk.LoadedBehavior = System.Windows.Controls.MediaState.Manual; }
            catch { }
            try { mediaText.LoadedBehavior = System.Windows.Controls.MediaState.Manual; }
            catch { }
            try { mediaImage.LoadedBehavior = System.Windows.Controls.MediaState.Manual; }
            catch { }
            try { mediaAll.LoadedBehavior = System.Windows.Controls.MediaState.Manual; }
            catch { }

            try { expMediaStandard.LoadedBehavior = System.Windows.Controls.MediaState.Manual; }
            catch { }
            try { expMediaTab.LoadedBehavior = System.Windows.Controls.MediaState.Manual; }
            catch { }
            try { expMediaInk.LoadedBehavior = System.Windows.Controls.MediaState.Manual; }
            catch { }
            try { expMediaText.LoadedBehavior = System.Windows.Controls.MediaState.Manual; }
            catch { }
            try { expMediaImage.LoadedBehavior = System.Windows.Controls.MediaState.Manual; }
            catch { }
            try { expMediaAll.LoadedBehavior = System.Windows.Controls.MediaState.Manual; }
            catch { }
        }

        /// <summary>
        /// Writes the current document to fileName. In rich mode the format is picked from the text
        /// after the last dot. In plain mode the text is written as is. If the mode is neither Rich
        /// nor Plain, the switch has no default, so nothing is written and no message is shown.
        /// </summary>
        public void SaveFileAs(string fileName)
        {
            switch (_thisApp.CurrentEditingMode)
            {
                case EditingMode.Rich:
                    try
                    {
                        // The editor's document is also stored in the flowDoc field, so other
                        // members see the same object.
                        System.Windows.Documents.FlowDocument richBoxFlowDoc = this.flowDoc = _richTextBox.Document;

                        // Assigning a property to itself makes its current value a local value.
                        // XamlWriter and the XAML copies below then carry it, even when it was
                        // only inherited or default.
                        richBoxFlowDoc.TextAlignment = richBoxFlowDoc.TextAlignment;
                        richBoxFlowDoc.FontSize = richBoxFlowDoc.FontSize;

                        // With no dot, LastIndexOf gives -1, so dotPos is 0 and the whole name
                        // counts as the extension. For example, "notes" falls through to the
                        // plain-text branch. Matching is case-sensitive, so "A.RTF" gives "RTF",
                        // which no branch matches, and it is saved as text.
                        int dotPos = fileName.LastIndexOf(".") + 1;
                        string extensions = fileName.Substring(dotPos);

                        // XamlPackage stores the content with embedded parts such as images inside
                        // the one file.
                        if (extensions == "dxaml")
                        {
                            TextRange mRange = new TextRange(richBoxFlowDoc.ContentStart, richBoxFlowDoc.ContentEnd);
                            System.IO.FileStream fStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
                            mRange.Save(fStream, System.Windows.DataFormats.XamlPackage);
                            fStream.Close();
                        }
                        else if (extensions == "rtf")
                        {
                            TextRange mRange = new TextRange(richBoxFlowDoc.ContentStart, richBoxFlowDoc.ContentEnd);
                            System.IO.FileStream fStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
                            mRange.Save(fStream, System.Windows.DataFormats.Rtf);
                            fStream.Close();
                        }
                        else if (extensions == "dan")
                        {
                            TextRange mRange = new TextRange(richBoxFlowDoc.ContentStart, richBoxFlowDoc.ContentEnd);
                            System.IO.FileStream fStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
                            mRange.Save(fStream, System.Windows.DataFormats.Rtf);
                            fStream.Close();
                        }
                        else if (extensions == "danx")
                        {
                            TextRange mRange = new TextRange(richBoxFlowDoc.ContentStart, richBoxFlowDoc.ContentEnd);
                            System.IO.FileStream fStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
                            mRange.Save(fStream, System.Windows.DataFormats.Xaml);
                            fStream.Close();
                        }
                        else if (extensions == "doc")
                        {
                            TextRange mRange = new TextRange(richBoxFlowDoc.ContentStart, richBoxFlowDoc.ContentEnd);
                            System.IO.FileStream fStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
                            mRange.Save(fStream, System.Windows.DataFormats.Rtf);
                            fStream.Close();
                        }
                        else if (extensions == "txt")
                        {
                            // DataFormats.Text writes characters only, so formatting and images
                            // are lost.
                            TextRange mRange = new TextRange(richBoxFlowDoc.ContentStart, richBoxFlowDoc.ContentEnd);
                            System.IO.FileStream fStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
                            mRange.Save(fStream, System.Windows.DataFormats.Text);
                            fStream.Close();
                        }
                        else if (extensions == "xaml")
                        {
                            // Column settings and a padding of 26 are applied to the editor's own
                            // document before the write. After it, only the padding goes back to
                            // 0, so the column settings stay on the editor's document. If the
                            // write throws, the restore lines are skipped and the padding and Play
                            // state remain.
                            SetMediaState();
                            richBoxFlowDoc.ColumnGap = 26;
                            richBoxFlowDoc.ColumnWidth = 260;
                            richBoxFlowDoc.PagePadding = new Thickness(26);
                            richBoxFlowDoc.IsColumnWidthFlexible = true;
                            richBoxFlowDoc.ColumnRuleWidth = 0.5;

                            System.IO.FileStream fStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
                            // XamlWriter saves the whole FlowDocument element, including the
                            // document properties set just above.
                            System.Windows.Markup.XamlWriter.Save(richBoxFlowDoc, fStream);

                            fStream.Close();
                            fStream = null;
                            richBoxFlowDoc.PagePadding = new Thickness(0);
                            SetMediaStateToManual();
                        }
                        else if (extensions == "xml")
                        {
                            // The range from start to end of the document is handed to
                            // WordXmlSerializer to write the file.
                            WordXmlSerializer.SaveToFile(fileName, richBoxFlowDoc.ContentStart,
                                                         richBoxFlowDoc.ContentEnd);
                        }
                        else if (extensions == "html")
                        {
                            // A FlowDocument can belong to only one host, and this one is owned by
                            // the rich text box. A XAML round trip makes a copy for the viewer and
                            // paginator. The alignment is reapplied to the copy after loading.
                            System.Windows.Controls.FlowDocumentPageViewer flowDocView = new System.Windows.Controls.FlowDocumentPageViewer();
                            FlowDocument flowDoc = new FlowDocument();

                            System.IO.MemoryStream memStream = new System.IO.MemoryStream();
                            System.Windows.Markup.XamlWriter.Save(richBoxFlowDoc, memStream);
                            memStream.Seek(0, System.IO.SeekOrigin.Begin);
                            flowDoc = System.Windows.Markup.XamlReader.Load(memStream) as FlowDocument;
                            flowDocView.Document = flowDoc as System.Windows.Documents.IDocumentPaginatorSource;
                            flowDoc.TextAlignment = richBoxFlowDoc.TextAlignment;

                            System.IO.FileStream fStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);

                            // HtmlSerializerWriter writes from the copy's paginator into the file
                            // stream, which FileMode.Create has already emptied.
                            HtmlSerializerWriter serializerWriter = new HtmlSerializerWriter(fStream);
                            System.Windows.Documents.DocumentPaginator tmpDocPaginator = (flowDoc as System.Windows.Documents.IDocumentPaginatorSource).DocumentPaginator;
                            serializerWriter.Write(tmpDocPaginator);
                            fStream.Close();
                        }
                        else if (extensions == "xps")
                        {
                            // This is the first of three attempts. Any exception moves on to the
                            // next one, and every attempt starts again from a fresh XAML copy of
                            // the document.
                            try
                            {
                                System.Windows.Controls.FlowDocumentPageViewer flowDocView = new System.Windows.Controls.FlowDocumentPageViewer();
                                FlowDocument flowDoc = new FlowDocument();

                                System.IO.MemoryStream memStream = new System.IO.MemoryStream();
                                System.Windows.Markup.XamlWriter.Save(richBoxFlowDoc, memStream);
                                memStream.Seek(0, System.IO.SeekOrigin.Begin);
                                flowDoc = System.Windows.Markup.XamlReader.Load(memStream) as FlowDocument;
                                flowDocView.Document = flowDoc as System.Windows.Documents.IDocumentPaginatorSource;
                                flowDoc.TextAlignment = richBoxFlowDoc.TextAlignment;

                                TextBox tmpPaper = new TextBox();
                                TextBox tmpColor1 = new TextBox();
                                TextBox tmpColor2 = new TextBox();
                                // Opens or creates the per-user settings key. The "as string" cast
                                // gives null, not an exception, when a stored value is not a
                                // string, so a bad value does not by itself trigger a fallback.
                                Microsoft.Win32.RegistryKey baseSubKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\" + "SelbeTix");
                                // A null key returns from SaveFileAs entirely, without writing a
                                // file or showing a message.
                                if (baseSubKey == null) return;
                                tmpPaper.Text = baseSubKey.GetValue("Paper", "A4") as string;
                                tmpColor1.Text = baseSubKey.GetValue("Color1", "#FFF") as string;
                                tmpColor2.Text = baseSubKey.GetValue("Color2", "#3880") as string;
                                // Paper settings go onto the copy before the paginator is built,
                                // because the paginator receives PageHeight and PageWidth as
                                // values at construction.
                                _printClass.SelectXpsPaper(tmpPaper, tmpColor1, tmpColor2, flowDoc);

                                System.Windows.Documents.IDocumentPaginatorSource idOrig = flowDoc;

                                HeaderFooterDocumentPaginator hfDocPag = 
                                    new HeaderFooterDocumentPaginator(idOrig.DocumentPaginator,
                                                                      flowDoc, 
                                                                      "Syreren Eldatra Brisator", 
                                                                      "Syreren Eldatra Brisator",
                                                                      flowDoc.PageHeight, 
                                                                      flowDoc.PageWidth);

                                // Save doc to file
                                using (System.IO.FileStream fs = new System.IO.FileStream(@fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Write))
                                {
                                    // The using blocks dispose the XPS document, then the package,
                                    // then the stream, so the package is complete before the file
                                    // closes.
                                    using (System.IO.Packaging.Package package = System.IO.Packaging.Package.Open(fs, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                                    {
                                        using (System.Windows.Xps.Packaging.XpsDocument xpsDoc = new System.Windows.Xps.Packaging.XpsDocument(package, System.IO.Packaging.CompressionOption.Maximum))
                                        {
                                            System.Windows.Xps.Serialization.XpsPackagingPolicy xpsPackagePolicy = new System.Windows.Xps.Serialization.XpsPackagingPolicy(xpsDoc);
                                            System.Windows.Xps.Serialization.XpsSerializationManager serializationMgr = new System.Windows.Xps.Serialization.XpsSerializationManager(xpsPackagePolicy, false);
                                            // Every page from the header-and-footer paginator is
                                            // written into the one package.
                                            serializationMgr.SaveAsXaml(hfDocPag);
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // Second attempt. It applies the same paper settings, then passes
                                // the viewer to _lanlavioSaver, which saves from the paper-sized
                                // copy.
                                try
                                {
                                    System.Windows.Controls.FlowDocumentPageViewer flowDocView = new System.Windows.Controls.FlowDocumentPageViewer();
                                    FlowDocument flowDoc = new FlowDocument();

                                    System.IO.MemoryStream memStream = new System.IO.MemoryStream();
                                    System.Windows.Markup.XamlWriter.Save(richBoxFlowDoc, memStream);
                                    memStream.Seek(0, System.IO.SeekOrigin.Begin);
                                    flowDoc = System.Windows.Markup.XamlReader.Load(memStream) as FlowDocument;
                                    flowDocView.Document = flowDoc as System.Windows.Documents.IDocumentPaginatorSource;
                                    flowDoc.TextAlignment = richBoxFlowDoc.TextAlignment;

                                    TextBox tmpPaper = new TextBox();
                                    TextBox tmpColor1 = new TextBox();
                                    TextBox tmpColor2 = new TextBox();
                                    Microsoft.Win32.RegistryKey baseSubKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\" + "SelbeTix");
                                    if (baseSubKey == null) return;
                                    tmpPaper.Text = baseSubKey.GetValue("Paper", "A4") as string;
                                    tmpColor1.Text = baseSubKey.GetValue("Color1", "#FFF") as string;
                                    tmpColor2.Text = baseSubKey.GetValue("Color2", "#3880") as string;
                                    _printClass.SelectXpsPaper(tmpPaper, tmpColor1, tmpColor2, flowDoc);

                                    _lanlavioSaver.SaveFlowToFile(fileName, flowDocView, _mainWindow);
                                }
                                catch
                                {
                                    // Last resort. The user is told to choose an XPS printer, and
                                    // the document is then offered through a print dialog.
                                    // Failures after this message are swallowed.
                                    const string caption = "SelbeTix";
                                    System.Windows.MessageBox.Show("You need administrator privilages.\n\nSolution: Try to create with Microsoft XPS Document Writer. Close this message box, then choose Microsoft XPS Document Writer.", caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);

                                    try
                                    {
                                        System.Windows.Controls.FlowDocumentPageViewer flowDocView = new System.Windows.Controls.FlowDocumentPageViewer();
                                        FlowDocument flowDoc = new FlowDocument();

                                        System.IO.MemoryStream memStream = new System.IO.MemoryStream();
                                        System.Windows.Markup.XamlWriter.Save(richBoxFlowDoc, memStream);
                                        memStream.Seek(0, System.IO.SeekOrigin.Begin);
                                        flowDoc = System.Windows.Markup.XamlReader.Load(memStream) as FlowDocument;
                                        flowDocView.Document = flowDoc as System.Windows.Documents.IDocumentPaginatorSource;
                                        flowDoc.TextAlignment = richBoxFlowDoc.TextAlignment;

                                        TextBox tmpPaper = new TextBox();
                                        TextBox tmpColor1 = new TextBox();
                                        TextBox tmpColor2 = new TextBox();
                                        Microsoft.Win32.RegistryKey baseSubKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\" + "SelbeTix");
                                        if (baseSubKey == null) return;
                                        tmpPaper.Text = baseSubKey.GetValue("Paper", "A4") as string;
                                        tmpColor1.Text = baseSubKey.GetValue("Color1", "#FFF") as string;
                                        tmpColor2.Text = baseSubKey.GetValue("Color2", "#3880") as string;
                                        _printClass.SelectXpsPaper(tmpPaper, tmpColor1, tmpColor2, flowDoc);

                                        System.Windows.Documents.IDocumentPaginatorSource idOrig = flowDoc;

                                        HeaderFooterDocumentPaginator hfDocPag = new HeaderFooterDocumentPaginator(idOrig.DocumentPaginator, flowDoc, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator", flowDoc.PageHeight, flowDoc.PageWidth);

                                        // printDlg is a field, so the dialog object is still
                                        // reachable after SaveFileAs returns.
                                        printDlg = new System.Windows.Controls.PrintDialog();
                                        // ShowDialog returns a nullable bool. Comparing with true
                                        // treats null like Cancel, so nothing is printed.
                                        if (printDlg.ShowDialog() == true)
                                        {
                                            printDlg.PrintDocument(hfDocPag, "SelbeTix");
                                        }
                                    }
                                    catch { }
                                }
                            }
                        }
                        else
                        {
                            // Any extension not listed above is written as plain text.
                            TextRange mRange = new TextRange(richBoxFlowDoc.ContentStart, richBoxFlowDoc.ContentEnd);
                            System.IO.FileStream fStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
                            mRange.Save(fStream, System.Windows.DataFormats.Text);
                            fStream.Close();
                        }
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        // The rich box, _doc, _thisApp and TextContent go to
                        // _lanlavioRange.UpdateDocumentContent before Document.SaveNew runs. The
                        // window title then takes Document.DisplayName.
                        _lanlavioRange.UpdateDocumentContent(_richTextBox, _doc, _thisApp, TextContent);

                        Document.SaveNew();
                        _mainWindow.Title = Document.DisplayName;
                    }
                    catch (Exception exc)
                    {
                        const string caption = "SelbeTix";
                        // The catch shows the exception message, and SaveFileAs returns normally
                        // without rethrowing.
                        MessageBox.Show("Cannot save the file. The file may already in use.\n\nReported error: " + exc.Message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    break;

                // Plain mode writes _doc.Content, not the text box directly. The StreamWriter
                // replaces any existing file and uses UTF-8.
                case EditingMode.Plain:
                    try
                    {
                        using (System.IO.StreamWriter writeText = new System.IO.StreamWriter(fileName))
                        {
                            writeText.Write(_doc.Content);
                            writeText.Flush();
                        }
                    }
                    catch (Exception exc)
                    {
                        const string caption = "SelbeTix";
                        MessageBox.Show("Cannot save the file. The file may already in use.\n\nReported error: " + exc.Message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    break;
            }
        }
    }
}
