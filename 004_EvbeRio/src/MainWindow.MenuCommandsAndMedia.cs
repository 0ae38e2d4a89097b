/*
 * Saves the displayed flow document under a name chosen by the user, toggles reading options,
 * opens helper windows and external targets, and sets up media players embedded in a loaded
 * document. The save handlers pick a writer by file extension: XAML, XamlPackage, RTF and plain
 * text are written from the live flowDoc or _docReader.Document, while XPS and HTML are written
 * from a copy made by writing the document to XAML and reading it back. If the XPS write throws,
 * it retries through _lanlavioSaver, and if that throws too it offers to print through a
 * PrintDialog. The media regions look up named parts inside flowDoc (a MediaElement, its buttons
 * and a position slider), swap the menus to their alternate items, and attach handlers that switch
 * between play and pause by changing which handler is subscribed. They work only once flowDoc
 * holds a document that contains those names; otherwise their catch blocks put the menus back.
 */
#pragma warning disable 1591

namespace EvbeRio {
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window {

        /// <summary>
        /// DoSaveOtherCommand
        /// </summary>
        private void DoSaveOtherCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            // The outer try discards anything thrown outside the inner try, such as a failure
            // while building or showing the dialog, so the command never lets an exception escape.
            try
            {
                // The filter offers eight formats, and each entry pairs a label with a pattern,
                // separated by '|'. The code below chooses the writer from the extension of the
                // returned name, not from the filter index the user picked.
                string formats = "XPS Document (*.xps)|*.xps|Flow Document (*.xaml)|*.xaml|Word XML Document (*.xml)|*.xml|Word Document (*.doc)|*.doc|Html Document (*.html)|*.html|Lanlavio Document (*.dxaml)|*.dxaml|Rich Text Format (*.rtf)|*.rtf|Text Document (*.txt)|*.txt";
                Microsoft.Win32.SaveFileDialog dlgSave = new Microsoft.Win32.SaveFileDialog();
                dlgSave.Filter = formats;
                // ShowDialog returns a nullable bool. GetValueOrDefault turns null into false, so
                // cancelling or closing the dialog skips every write.
                if (dlgSave.ShowDialog().GetValueOrDefault() == true)
                {
                    // fileName is set before any write, so it keeps the new name even if a write
                    // below throws into the catch that shows the conversion error.
                    this.fileName = dlgSave.FileName;
                    try
                    {
                        // This branch handles .xps, .html and .xml, and the else-if chain below
                        // handles the other five. The extension tests ignore case, so a name
                        // ending in ".XPS" is handled the same as one ending in ".xps".
                        if (!this.fileName.EndsWith(".xaml", System.StringComparison.OrdinalIgnoreCase) && !this.fileName.EndsWith(".dxaml", System.StringComparison.OrdinalIgnoreCase) && !this.fileName.EndsWith(".rtf", System.StringComparison.OrdinalIgnoreCase) && !this.fileName.EndsWith(".doc", System.StringComparison.OrdinalIgnoreCase) && !this.fileName.EndsWith(".txt", System.StringComparison.OrdinalIgnoreCase))
                        {
                            // A name that passed the five exclusions above and also fails the
                            // .xml, .xps and .html tests matches no branch, so nothing is written
                            // and no message is shown.
                            if (!this.fileName.EndsWith(".xml", System.StringComparison.OrdinalIgnoreCase))
                            {
                                // The XPS branch is a chain of three attempts. The first packages
                                // the copy directly, the catch retries through _lanlavioSaver, and
                                // the innermost catch offers printing. Each attempt rebuilds its
                                // own copy and paper settings, so none depends on state left by a
                                // failed attempt.
                                if (this.fileName.EndsWith(".xps", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    // Convert to XPS
                                    try
                                    {

                                        // Fix Logical Tree Unhandled Ereor
                                        System.Windows.Controls.FlowDocumentReader doc = new System.Windows.Controls.FlowDocumentReader();
                                        // This empty FlowDocument is replaced at once by the copy
                                        // loaded from the stream below.
                                        System.Windows.Documents.FlowDocument flowDoc1 = new System.Windows.Documents.FlowDocument();
                                        System.IO.MemoryStream mStrm = new System.IO.MemoryStream();
                                        // The displayed document is written to XAML in memory and
                                        // parsed back, which gives an independent FlowDocument.
                                        // Paper changes and pagination then act on the copy, and
                                        // the document shown in _docReader is not touched.
                                        System.Windows.Markup.XamlWriter.Save(this._docReader.Document, mStrm);
                                        // The stream must be rewound after writing, or
                                        // XamlReader.Load would start reading at the end and find
                                        // no content.
                                        mStrm.Seek(0, System.IO.SeekOrigin.Begin);
                                        // The 'as' cast yields null if the parsed root is not a
                                        // FlowDocument. The paginator cast below would then throw,
                                        // and the outer catch would move on to the fallback.
                                        flowDoc1 = System.Windows.Markup.XamlReader.Load(mStrm) as System.Windows.Documents.FlowDocument;
                                        // The copy is hosted in its own FlowDocumentReader, which
                                        // is never shown. This reader is the object later passed
                                        // to _lanlavioSaver in the fallback.
                                        doc.Document = flowDoc1;
                                        System.Windows.Controls.TextBox txt = new System.Windows.Controls.TextBox();
                                        System.Windows.Controls.TextBox txt2 = new System.Windows.Controls.TextBox();
                                        System.Windows.Controls.TextBox txt3 = new System.Windows.Controls.TextBox();
                                        // CreateSubKey under the current user opens the key if it
                                        // exists and creates it if it doesn't. The null check that
                                        // follows returns from the whole command, not just from
                                        // this attempt.
                                        Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\" + "Syreren Eldatra Brisator" + "\\" + "EvbeRio");
                                        if (null == regKey) return;
                                        // GetValue returns the stored value or the given default
                                        // when the name is absent, and the cast to string throws
                                        // if a stored value has another type. The three values
                                        // reach SelectXpsPaper as the Text of throwaway TextBoxes.
                                        txt.Text = (string)regKey.GetValue("Paper", "A4");
                                        txt2.Text = (string)regKey.GetValue("Color1", "#FFF");
                                        txt3.Text = (string)regKey.GetValue("Color2", "#3880");
                                        // Paper and colour settings are applied to the copy before
                                        // its PageHeight and PageWidth are read for the paginator
                                        // below, so this call must stay ahead of the paginator's
                                        // construction.
                                        this._printClass.SelectXpsPaper(txt, txt2, txt3, flowDoc1);
                                        GetWindowTitle(this.fileName, this._mainWindow);
                                        // The paginator wraps the copy's own DocumentPaginator and
                                        // takes the copy, two fixed strings and the current page
                                        // height and width. The same fixed string is passed as
                                        // both text arguments.
                                        HeaderFooterDocumentPaginator headerFooterDocumentPaginator = new HeaderFooterDocumentPaginator(((System.Windows.Documents.IDocumentPaginatorSource)flowDoc1).DocumentPaginator, flowDoc1, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator", flowDoc1.PageHeight, flowDoc1.PageWidth);
                                        // FileMode.Create truncates an existing file or creates a
                                        // new one, so a failed write can leave an emptied or
                                        // partial file behind.
                                        using (System.IO.FileStream fileStream = new System.IO.FileStream(this.fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Write))
                                        {
                                            // The using blocks nest stream, package and XPS
                                            // document. They dispose innermost first, so the
                                            // package flushes its parts into the stream before the
                                            // stream closes.
                                            using (System.IO.Packaging.Package package = System.IO.Packaging.Package.Open(fileStream, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                                            {
                                                // CompressionOption.Maximum trades save time for a
                                                // smaller package.
                                                using (System.Windows.Xps.Packaging.XpsDocument xpsDocument = new System.Windows.Xps.Packaging.XpsDocument(package, System.IO.Packaging.CompressionOption.Maximum))
                                                {
                                                    System.Windows.Xps.Serialization.XpsPackagingPolicy xpsPackagingPolicy = new System.Windows.Xps.Serialization.XpsPackagingPolicy(xpsDocument);
                                                    // The false argument turns batch mode off, so
                                                    // SaveAsXaml serializes the paginator's pages in a
                                                    // single call.
                                                    System.Windows.Xps.Serialization.XpsSerializationManager xpsSerializationManager = new System.Windows.Xps.Serialization.XpsSerializationManager(xpsPackagingPolicy, false);
                                                    // SaveAsXaml asks the paginator for every page and
                                                    // writes them as fixed pages into the package.
                                                    xpsSerializationManager.SaveAsXaml(headerFooterDocumentPaginator);
                                                }
                                            }
                                        }
                                        GetWindowTitle(this.fileName, this._mainWindow);
                                    }
                                    catch
                                    {
                                        // This is the second attempt after the direct XPS write
                                        // fails. It repeats the copy and paper setup, then hands
                                        // the reader hosting the copy to _lanlavioSaver instead of
                                        // packaging it here.
                                        try
                                        {

                                            // Fix Logical Tree Unhandled Ereor
                                            System.Windows.Controls.FlowDocumentReader doc = new System.Windows.Controls.FlowDocumentReader();
                                            // The retry repeats the memory-stream copy and the
                                            // registry lookup so that this path starts from a
                                            // fresh copy, independent of whatever the failed
                                            // direct write left behind.
                                            System.Windows.Documents.FlowDocument flowDoc1 = new System.Windows.Documents.FlowDocument();
                                            System.IO.MemoryStream mStrm = new System.IO.MemoryStream();
                                            System.Windows.Markup.XamlWriter.Save(this._docReader.Document, mStrm);
                                            mStrm.Seek(0, System.IO.SeekOrigin.Begin);
                                            flowDoc1 = System.Windows.Markup.XamlReader.Load(mStrm) as System.Windows.Documents.FlowDocument;
                                            doc.Document = flowDoc1;
                                            System.Windows.Controls.TextBox txt = new System.Windows.Controls.TextBox();
                                            System.Windows.Controls.TextBox txt2 = new System.Windows.Controls.TextBox();
                                            System.Windows.Controls.TextBox txt3 = new System.Windows.Controls.TextBox();
                                            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\" + "Syreren Eldatra Brisator" + "\\" + "EvbeRio");
                                            if (null == regKey) return;
                                            txt.Text = (string)regKey.GetValue("Paper", "A4");
                                            txt2.Text = (string)regKey.GetValue("Color1", "#FFF");
                                            txt3.Text = (string)regKey.GetValue("Color2", "#3880");
                                            this._printClass.SelectXpsPaper(txt, txt2, txt3, flowDoc1);
                                            GetWindowTitle(this.fileName, this._mainWindow);
                                            // The hidden reader that hosts the copy is passed
                                            // here, not _docReader, so this save also works on the
                                            // adjusted copy.
                                            this._lanlavioSaver.SaveFlowToFile(this.fileName, doc, this._mainWindow);
                                            GetWindowTitle(this.fileName, this._mainWindow);
                                        }
                                        catch
                                        {
                                            // The message box runs before the print attempt, so
                                            // the user sees the advice and closes it before the
                                            // PrintDialog appears.
                                            string caption = "EvbeRio";
                                            System.Windows.MessageBox.Show("You need administrator privilages.\n\nSolution: Try to create with Microsoft XPS Document Writer. Close this message box, then choose Microsoft XPS Document Writer.", caption, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);

                                            // The last attempt builds its copy in a
                                            // FlowDocumentPageViewer and does not write fileName
                                            // at all. The document goes to whatever printer the
                                            // user picks, and any exception is discarded silently.
                                            try
                                            {
                                                // Fix Logical Tree Unhandled Ereor
                                                System.Windows.Controls.FlowDocumentPageViewer doc = new System.Windows.Controls.FlowDocumentPageViewer();
                                                // The copy is rebuilt the same way as in the first
                                                // attempt, with the same registry-driven paper
                                                // settings, so the printed pages match the intended
                                                // XPS layout.
                                                System.Windows.Documents.FlowDocument flowDoc1 = new System.Windows.Documents.FlowDocument();
                                                System.IO.MemoryStream mStrm = new System.IO.MemoryStream();
                                                System.Windows.Markup.XamlWriter.Save(this._docReader.Document, mStrm);
                                                mStrm.Seek(0, System.IO.SeekOrigin.Begin);
                                                flowDoc1 = System.Windows.Markup.XamlReader.Load(mStrm) as System.Windows.Documents.FlowDocument;
                                                doc.Document = flowDoc1;
                                                System.Windows.Controls.TextBox txt = new System.Windows.Controls.TextBox();
                                                System.Windows.Controls.TextBox txt2 = new System.Windows.Controls.TextBox();
                                                System.Windows.Controls.TextBox txt3 = new System.Windows.Controls.TextBox();
                                                Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\" + "Syreren Eldatra Brisator" + "\\" + "EvbeRio");
                                                if (null == regKey) return;
                                                txt.Text = (string)regKey.GetValue("Paper", "A4");
                                                txt2.Text = (string)regKey.GetValue("Color1", "#FFF");
                                                txt3.Text = (string)regKey.GetValue("Color2", "#3880");
                                                this._printClass.SelectXpsPaper(txt, txt2, txt3, flowDoc1);
                                                // This PrintDialog is created after the paper setup
                                                // so that the paginator built next reads the
                                                // adjusted page size.
                                                System.Windows.Controls.PrintDialog printDlg5 = new System.Windows.Controls.PrintDialog();
                                                HeaderFooterDocumentPaginator headerFooterDocumentPaginator = new HeaderFooterDocumentPaginator(((System.Windows.Documents.IDocumentPaginatorSource)flowDoc1).DocumentPaginator, flowDoc1, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator", flowDoc1.PageHeight, flowDoc1.PageWidth);
                                                // PrintDocument runs only when the dialog returns
                                                // true. "EvbeRio" is the job description shown in
                                                // the print queue.
                                                if (printDlg5.ShowDialog().GetValueOrDefault() == true) printDlg5.PrintDocument(headerFooterDocumentPaginator, "EvbeRio");
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                else if (this.fileName.EndsWith(".html", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    // HTML export also works on a XAML round-trip copy, so
                                    // paginating it does not disturb the visible reader.
                                    System.Windows.Controls.FlowDocumentReader doc = new System.Windows.Controls.FlowDocumentReader();
                                    System.Windows.Documents.FlowDocument flowDoc1 = new System.Windows.Documents.FlowDocument();
                                    System.IO.MemoryStream mStrm = new System.IO.MemoryStream();
                                    System.Windows.Markup.XamlWriter.Save(this._docReader.Document, mStrm);
                                    mStrm.Seek(0, System.IO.SeekOrigin.Begin);
                                    flowDoc1 = System.Windows.Markup.XamlReader.Load(mStrm) as System.Windows.Documents.FlowDocument;
                                    doc.Document = flowDoc1;
                                    // The copy's DocumentPaginator is what HtmlSerializerWriter
                                    // consumes; no header or footer wrapper is used for HTML.
                                    System.Windows.Documents.DocumentPaginator Paginator = ((System.Windows.Documents.IDocumentPaginatorSource)flowDoc1).DocumentPaginator;
                                    // The stream is kept in the shared _stream field and closed
                                    // explicitly after writing; unlike the .xaml branch, the field
                                    // is not set back to null afterwards.
                                    this._stream = new System.IO.FileStream(this.fileName, System.IO.FileMode.Create);
                                    HtmlSerializerWriter writer = new HtmlSerializerWriter(this._stream);
                                    writer.Write(Paginator);
                                    // Close runs only if Write returns normally; an exception
                                    // jumps to the conversion-error catch with the stream still
                                    // open.
                                    this._stream.Close();
                                    GetWindowTitle(this.fileName, this._mainWindow);
                                }
                            } 
                            else
                            {
                                // The Word XML writer takes the content range of the live flowDoc
                                // rather than a copy, and it opens the file itself by name.
                                WordXmlSerializer.SaveToFile(this.fileName, flowDoc.ContentStart, flowDoc.ContentEnd);
                                GetWindowTitle(this.fileName, this._mainWindow);
                            }
                        } 
                        else if (this.fileName.EndsWith(".xaml", System.StringComparison.OrdinalIgnoreCase))
                        {
                            // The XAML save is bracketed by SetMediaState and
                            // SetMediaStateToManual. If the write throws, control jumps to the
                            // catch and SetMediaStateToManual is skipped.
                            SetMediaState();
                            this._stream = new System.IO.FileStream(this.fileName, System.IO.FileMode.Create);
                            // XamlWriter.Save serializes the whole element tree of
                            // _docReader.Document, including any embedded controls and their
                            // current property values.
                            System.Windows.Markup.XamlWriter.Save(this._docReader.Document, this._stream);
                            GetWindowTitle(this.fileName, this._mainWindow);
                            this._stream.Close();
                            this._stream = null;
                            // _stream is already closed and nulled here, so the follow-up call
                            // runs with no open file.
                            SetMediaStateToManual();
                        } 
                        else if (this.fileName.EndsWith(".dxaml", System.StringComparison.OrdinalIgnoreCase))
                        {
                            // The TextRange spans the whole content of flowDoc, from ContentStart
                            // to ContentEnd, so the entire document is saved.
                            System.Windows.Documents.TextRange range = new System.Windows.Documents.TextRange(this.flowDoc.ContentStart, this.flowDoc.ContentEnd);
                            this._stream = new System.IO.FileStream(this.fileName, System.IO.FileMode.Create);
                            // XamlPackage writes a zip-based container holding the range's XAML
                            // together with any images it references, so pictures survive the
                            // round trip.
                            range.Save(this._stream, System.Windows.DataFormats.XamlPackage);
                            this._stream.Close();
                            GetWindowTitle(this.fileName, this._mainWindow);

                        } 
                        else if (this.fileName.EndsWith(".rtf", System.StringComparison.OrdinalIgnoreCase))
                        {
                            System.Windows.Documents.TextRange range = new System.Windows.Documents.TextRange(this.flowDoc.ContentStart, this.flowDoc.ContentEnd);
                            this._stream = new System.IO.FileStream(this.fileName, System.IO.FileMode.Create);
                            // RTF keeps character and paragraph formatting that TextRange can
                            // express, but drops embedded controls such as media players.
                            range.Save(this._stream, System.Windows.DataFormats.Rtf);
                            this._stream.Close();
                            GetWindowTitle(this.fileName, this._mainWindow);

                        }
                        else if (this.fileName.EndsWith(".doc", System.StringComparison.OrdinalIgnoreCase))
                        {
                            System.Windows.Documents.TextRange range = new System.Windows.Documents.TextRange(this.flowDoc.ContentStart, this.flowDoc.ContentEnd);
                            this._stream = new System.IO.FileStream(this.fileName, System.IO.FileMode.Create);
                            // The .doc branch writes the same RTF data as the .rtf branch; only
                            // the file name differs.
                            range.Save(this._stream, System.Windows.DataFormats.Rtf);
                            this._stream.Close();
                            GetWindowTitle(this.fileName, this._mainWindow);
                        }
                        else if (this.fileName.EndsWith(".txt", System.StringComparison.OrdinalIgnoreCase))
                        {
                            System.Windows.Documents.TextRange range = new System.Windows.Documents.TextRange(this.flowDoc.ContentStart, this.flowDoc.ContentEnd);
                            this._stream = new System.IO.FileStream(this.fileName, System.IO.FileMode.Create);
                            // DataFormats.Text keeps only the characters of the range; all
                            // formatting and embedded objects are dropped.
                            range.Save(this._stream, System.Windows.DataFormats.Text);
                            this._stream.Close();
                            GetWindowTitle(this.fileName, this._mainWindow);
                        }
                    }
                    catch (System.Exception exceptionInfo) 
                    {
                        // The message shows the chosen file name and exceptionInfo.ToString(),
                        // which includes the exception type and stack trace. The caption is the
                        // runtime class name, which is MainWindow here.
                        System.Windows.MessageBox.Show("Error occurred during a conversion to this file format: " 
                            + dlgSave.FileName + "\n" + exceptionInfo.ToString(), this.GetType().Name, 
                            System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    }
                }
                
            }
            catch { }

        }

        /// <summary>
        /// SetSaveOtherFile
        /// </summary>
        private void SetSaveOtherFile() {
            // Unlike the command handler above, this method offers only five formats, records
            // fileName only after a write succeeds, and then calls SetAnnotations with the new
            // name.
            try
            {
                // No XPS, Word XML or HTML entries appear here, so only the TextRange and
                // XamlWriter writers are reachable from this method.
                string formats = "Flow Document (*.xaml)|*.xaml|Lanlavio Document (*.dxaml)|*.dxaml|Word Document (*.doc)|*.doc|Rich Text Format (*.rtf)|*.rtf|Text Document (*.txt)|*.txt";
                Microsoft.Win32.SaveFileDialog dlgSave = new Microsoft.Win32.SaveFileDialog();
                dlgSave.Filter = formats;
                // As above, a cancelled or closed dialog yields false and nothing is written.
                if (dlgSave.ShowDialog().GetValueOrDefault() == true)
                {
                    // EndsWith(string) here uses the default culture-sensitive, case-sensitive
                    // comparison, so a name ending in ".XAML" or ".Txt" matches no branch and
                    // nothing is saved.
                    if (dlgSave.FileName.EndsWith(".xaml"))
                    {
                        SetMediaState();
                        this._stream = new System.IO.FileStream(dlgSave.FileName, System.IO.FileMode.Create);
                        System.Windows.Markup.XamlWriter.Save(this._docReader.Document, this._stream);
                        GetWindowTitle(dlgSave.FileName, this._mainWindow);
                        // fileName is assigned only after the XAML write has succeeded, so a
                        // failed write leaves the previous name in place.
                        fileName = dlgSave.FileName;
                        this._stream.Close();
                        this._stream = null;
                        SetMediaStateToManual();
                        // SetAnnotations receives the new name only after the file has been closed
                        // and the media state restored.
                        SetAnnotations(fileName);
                    }
                    else if (dlgSave.FileName.EndsWith(".dxaml"))
                    {
                        System.Windows.Documents.TextRange range = new System.Windows.Documents.TextRange(this.flowDoc.ContentStart, this.flowDoc.ContentEnd);
                        this._stream = new System.IO.FileStream(dlgSave.FileName, System.IO.FileMode.Create);
                        // Same XamlPackage format as in the command handler; here the title and
                        // fileName are updated before the stream is closed.
                        range.Save(this._stream, System.Windows.DataFormats.XamlPackage);
                        GetWindowTitle(dlgSave.FileName, this._mainWindow);
                        fileName = dlgSave.FileName;
                        this._stream.Close();
                        this._stream = null;
                        SetAnnotations(fileName);
                    }
                    else if (dlgSave.FileName.EndsWith(".rtf"))
                    {
                        System.Windows.Documents.TextRange range = new System.Windows.Documents.TextRange(this.flowDoc.ContentStart, this.flowDoc.ContentEnd);
                        this._stream = new System.IO.FileStream(dlgSave.FileName, System.IO.FileMode.Create);
                        range.Save(this._stream, System.Windows.DataFormats.Rtf);
                        this._stream.Close();
                        GetWindowTitle(dlgSave.FileName, this._mainWindow);
                        fileName = dlgSave.FileName;
                        SetAnnotations(fileName);
                    }
                    else if (dlgSave.FileName.EndsWith(".doc"))
                    {
                        System.Windows.Documents.TextRange range = new System.Windows.Documents.TextRange(this.flowDoc.ContentStart, this.flowDoc.ContentEnd);
                        this._stream = new System.IO.FileStream(dlgSave.FileName, System.IO.FileMode.Create);
                        range.Save(this._stream, System.Windows.DataFormats.Rtf);
                        this._stream.Close();
                        GetWindowTitle(dlgSave.FileName, this._mainWindow);
                        fileName = dlgSave.FileName;
                        SetAnnotations(fileName);
                    }
                    else if (dlgSave.FileName.EndsWith(".txt"))
                    {
                        System.Windows.Documents.TextRange range = new System.Windows.Documents.TextRange(this.flowDoc.ContentStart, this.flowDoc.ContentEnd);
                        this._stream = new System.IO.FileStream(dlgSave.FileName, System.IO.FileMode.Create);
                        range.Save(this._stream, System.Windows.DataFormats.Text);
                        this._stream.Close();
                        GetWindowTitle(dlgSave.FileName, this._mainWindow);
                        fileName = dlgSave.FileName;
                        SetAnnotations(fileName);
                    }
                }
                
            }
            catch (System.Exception exINfo) {
                string caption = "EvbeRio";
                // Only exINfo.Message is shown, not the stack trace. Any exception from any
                // branch, including the dialog itself, ends up in this single message.
                System.Windows.MessageBox.Show("Cannot save the file. The file may already in use." + "\n\n" + "Reported error: " + exINfo.Message, caption, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// DoHyphenationCommand
        /// </summary>
        private void DoHyphenationCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            // Each toggle returns early when no document is loaded, so the menu and checkbox
            // states are left unchanged.
            if (null == this.flowDoc) return;
            // The document's own flag is the source of truth. The menu item and the checkbox are
            // both set to match it, so they stay in step whichever control raised the command.
            if (this.flowDoc.IsHyphenationEnabled)
            {
                this.flowDoc.IsHyphenationEnabled = false;
                // _hypeMenu2 and _hypCheckBox always receive the same value, so both controls keep
                // showing the same state.
                this._hypeMenu2.IsChecked = false;
                this._hypCheckBox.IsChecked = false;
            }
            else
            {
                this.flowDoc.IsHyphenationEnabled = true;
                this._hypeMenu2.IsChecked = true;
                this._hypCheckBox.IsChecked = true;
            }
        }

        /// <summary>
        /// DoOptimalParCommand
        /// </summary>
        private void DoOptimalParCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            if (null == this.flowDoc) return;
            // Optimal paragraph layout is toggled from the document's current flag, and only
            // _optimalMenu2 mirrors it.
            if (this.flowDoc.IsOptimalParagraphEnabled)
            {
                this.flowDoc.IsOptimalParagraphEnabled = false;
                this._optimalMenu2.IsChecked = false;
            }
            else
            {
                this.flowDoc.IsOptimalParagraphEnabled = true;
                this._optimalMenu2.IsChecked = true;
            }
        }

        /// <summary>
        /// DoRightToLeftReadCommand
        /// </summary>
        private void DoRightToLeftReadCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            if (null == this.flowDoc) return;
            // Only an exact RightToLeft value switches back to LeftToRight; any other direction
            // becomes RightToLeft, and _readingMenu2 is checked exactly when the result is
            // RightToLeft.
            if (this.flowDoc.FlowDirection == System.Windows.FlowDirection.RightToLeft)
            {
                this.flowDoc.FlowDirection = System.Windows.FlowDirection.LeftToRight;
                this._readingMenu2.IsChecked = false;
            }
            else
            {
                this.flowDoc.FlowDirection = System.Windows.FlowDirection.RightToLeft;
                this._readingMenu2.IsChecked = true;
            }
        }

        /// <summary>
        /// DoExitCommand
        /// </summary>
        private void DoExitCommand(object sender, System.Windows.RoutedEventArgs e) {
            // Close raises the window's Closing event, so any Closing handler can still cancel the
            // exit.
            this.Close();
        }

        /// <summary>
        /// EditingCmd
        /// </summary>
        private void EditingCmd(object sender, System.Windows.RoutedEventArgs e) {
            // ShowDialog is modal; this handler does not return until the new window closes, and
            // its result is ignored.
            EvbeRio.EditingWindow win1 = new EditingWindow();
            win1.ShowDialog();

        }

        /// <summary>
        /// DoMailToCommand
        /// </summary>
        private void DoMailToCommand(object sender, System.Windows.RoutedEventArgs e) {
            // Process.Start hands the target string to the operating system; the handler neither
            // waits for nor checks the started process.
            System.Diagnostics.Process.Start("mailto:author@reader-app.example");
        }

        /// <summary>
        /// DoGoHomeCommand
        /// </summary>
        private void DoGoHomeCommand(object sender, System.Windows.RoutedEventArgs e) {
            // As with the other link commands, the string is passed straight to Process.Start and
            // any exception is not caught here.
            System.Diagnostics.Process.Start("www.reader-app.example");
        }

        /// <summary>
        /// DoCheckUpdatesCommand
        /// </summary>
        private void DoCheckUpdatesCommand(object sender, System.Windows.RoutedEventArgs e) {
            System.Diagnostics.Process.Start("www.reader-app.example/?q=updates");
        }

        /// <summary>
        /// DoRegisterCommand
        /// </summary>
        private void DoRegisterCommand(object sender, System.Windows.RoutedEventArgs e) {
            // A new window instance is created on every call and shown modally; nothing is kept
            // after it closes.
            EvbeRio.EnterWindow win1 = new EnterWindow();
            win1.ShowDialog();
        }

        /// <summary>
        /// DoSupportCommand
        /// </summary>
        private void DoSupportCommand(object sender, System.Windows.RoutedEventArgs e) {
            System.Diagnostics.Process.Start("mailto:support@reader-app.example");
        }

        /// <summary>
        /// DoProCommand
        /// </summary>
        private void DoProCommand(object sender, System.Windows.RoutedEventArgs e) {
            System.Diagnostics.Process.Start("www.reader-app.example/?q=proversion");
        }

        /// <summary>
        /// DonateCommand
        /// </summary>
        private void DonateCommand(object sender, System.Windows.RoutedEventArgs e) {
            System.Diagnostics.Process.Start("www.reader-app.example/?q=donate");
        }

        /// <summary>
        /// DoAboutCommand
        /// </summary>
        private void DoAboutCommand(object sender, System.Windows.RoutedEventArgs e) {
            // Shown modally like the other helper windows; the dialog result is discarded.
            EvbeRio.AboutBox1 win1 = new AboutBox1();
            win1.ShowDialog();
        }

        /// <summary>
        /// DoFindCommand
        /// </summary>
        private void DoFindCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            if (null == this.flowDoc) return;
            // The standard Find command is executed with _docReader as both parameter and target,
            // so the reader's own Find handling responds.
            System.Windows.Input.ApplicationCommands.Find.Execute(this._docReader, this._docReader);
        }

        #region Standard Media Element

        /// <summary>
        /// GetMediaElementStrd
        /// </summary>
        public void GetMediaElementStrd() {
            // Any failure below, including a name that isn't found, lands in the catch that
            // restores the default menu and bar layout.
            try
            {
                // FindName returns null when no element with that name exists, and calling
                // ToString on null throws, which sends a document without this player to the
                // catch.
                string tagName = this.flowDoc.FindName("mediaStandard").ToString();
                // The test uses the element's ToString text, which for a MediaElement includes its
                // type name.
                if (tagName.Contains("MediaElement"))
                {
                    // When a standard player is found, the normal media menu and bar are disabled
                    // and collapsed, and their "Rev" counterparts are shown instead.
                    this._mediaMenu.IsEnabled = false;
                    this.MediaBar.IsEnabled = false;
                    this._mediaMenu.Visibility = System.Windows.Visibility.Collapsed;
                    this._mediaMenuRev.Visibility = System.Windows.Visibility.Visible;
                    this.MediaBar.Visibility = System.Windows.Visibility.Collapsed;
                    this.MediaBarRev.Visibility = System.Windows.Visibility.Visible;

                    // Direct casts throw if a named element has another type. A missing name
                    // yields null, and the later use in SetMediaStandard then throws, which is
                    // also caught below. The menus may already have been switched by then.
                    gridStandard = (System.Windows.Controls.Grid)flowDoc.FindName("gridStandard");
                    buttonStandard = (System.Windows.Controls.Button)flowDoc.FindName("buttonStandard");
                    changeStandard = (System.Windows.Controls.Button)flowDoc.FindName("changeStandard");
                    mediaStandard = (System.Windows.Controls.MediaElement)flowDoc.FindName("mediaStandard");
                    speedStandard = (System.Windows.Controls.Slider)flowDoc.FindName("speedStandard");

                    // Handlers are added with += and never removed in this setup, so each call
                    // subscribes them once more on the same elements.
                    SetMediaStandard();

                }
            }
            catch
            {
                // The fallback shows the normal menu and bar again but leaves both disabled, and
                // hides the "Rev" variants.
                this._mediaMenu.IsEnabled = false;
                this._mediaMenu.Visibility = System.Windows.Visibility.Visible;
                this.MediaBar.IsEnabled = false;
                this._mediaMenuRev.Visibility = System.Windows.Visibility.Collapsed;
                this.MediaBar.Visibility = System.Windows.Visibility.Visible;
                this.MediaBarRev.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// SetMediaStandard
        /// </summary>
        private void SetMediaStandard() {

            // Both buttons start visible; mediaStandard_MediaOpened collapses them later if the
            // media turns out to have video.
            buttonStandard.Visibility = System.Windows.Visibility.Visible;
            changeStandard.Visibility = System.Windows.Visibility.Visible;

            
            // MediaElement accepts Play, Pause and Stop calls only when LoadedBehavior is Manual,
            // so this must be set before the Pause below and before any click handler runs.
            mediaStandard.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            // The MediaOpened handler is subscribed before Pause, which in Manual mode opens the
            // source, so the event raised when it opens is caught.
            mediaStandard.MediaOpened += new System.Windows.RoutedEventHandler(mediaStandard_MediaOpened);
            mediaStandard.Pause();
            buttonStandard.Content = "Play";
            // The slider is reset before its ValueChanged handler is attached on the next line, so
            // this reset does not seek the media.
            speedStandard.Value = 0;
            speedStandard.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(speedStandard_ValueChanged);
            // Enter and leave are wired on both the player and the slider, so the slider stays
            // visible while the pointer moves from the video onto it.
            mediaStandard.MouseEnter += new System.Windows.Input.MouseEventHandler(mediaStandard_MouseEnter);
            mediaStandard.MouseLeave += new System.Windows.Input.MouseEventHandler(mediaStandard_MouseLeave);
            speedStandard.MouseEnter += new System.Windows.Input.MouseEventHandler(mediaStandard_MouseEnter);
            speedStandard.MouseLeave += new System.Windows.Input.MouseEventHandler(mediaStandard_MouseLeave);

            // A fresh context menu with a single "Change Media" item bound to ChangeMediaStdr
            // replaces any context menu the player had.
            cmStandard = new System.Windows.Controls.ContextMenu();
            mediaStandard.ContextMenu = cmStandard;
            miStandard = new System.Windows.Controls.MenuItem();
            miStandard.Header = "Change Media";
            miStandard.Command = ChangeMediaStdr;
            cmStandard.Items.Add(miStandard);

            // The click and end-of-media handlers are attached separately in
            // SetMediaStandardEvent, after the display setup above.
            SetMediaStandardEvent();
            InitializePropertyVolumeValues();

        }

        /// <summary>
        /// mediaStandard_MouseLeave
        /// </summary>
        private void mediaStandard_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            // The slider is only made transparent, not collapsed, so it keeps its layout space and
            // can still be hit-tested.
            speedStandard.Opacity = 0;
        }

        /// <summary>
        /// mediaStandard_MouseEnter
        /// </summary>
        private void mediaStandard_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            // 0.7 opacity makes the slider visible on hover but leaves the video partly showing
            // through.
            speedStandard.Opacity = 0.7;
        }

        /// <summary>
        /// speedStandard_ValueChanged
        /// </summary>
        private void speedStandard_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e) {
            // The slider's value is in milliseconds. For example, a value of 1500.7 is truncated
            // to 1500 and seeks to 1.5 seconds. Setting Value to 0 in code also runs this handler
            // and seeks back to the start.
            int speedRatio = (int)speedStandard.Value;
            // The five-argument TimeSpan constructor takes days, hours, minutes, seconds and
            // milliseconds, so only the milliseconds field is used.
            System.TimeSpan ts = new System.TimeSpan(0, 0, 0, 0, speedRatio);
            mediaStandard.Position = ts;
        }

        /// <summary>
        /// SetMediaStandardEvent
        /// </summary>
        private void SetMediaStandardEvent() {
            // Only the play handlers are attached at first. The Rev handlers are added and removed
            // later by the toggle methods.
            mediaStandard.MediaEnded += new System.Windows.RoutedEventHandler(mediaStandard_MediaEnded);
            mediaStandard.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(mediaStandard_MouseLeftButtonDown);
            buttonStandard.Click += new System.Windows.RoutedEventHandler(buttonStandard_Click);
            // The change button uses the same ChangeMediaStdr command as the context-menu item, so
            // both routes behave the same.
            changeStandard.Command = ChangeMediaStdr;
        }

        /// <summary>
        /// buttonStandard_Click
        /// </summary>
        private void buttonStandard_Click(object sender, System.Windows.RoutedEventArgs e) {
            // Play and pause are a two-state toggle. Exactly one of buttonStandard_Click and
            // buttonStandard_ClickRev should be subscribed at a time, and each removes itself and
            // adds the other; removing a handler matches on target and method, so the new delegate
            // instance still unsubscribes it.
            try
            {
                mediaStandard.Play();
                buttonStandard.Content = "Pause";
                // This swaps the play handler for the pause handler, so the next click pauses.
                buttonStandard.Click -= new System.Windows.RoutedEventHandler(buttonStandard_Click);
                buttonStandard.Click += new System.Windows.RoutedEventHandler(buttonStandard_ClickRev);
            }
            catch { }
        }
        
        /// <summary>
        /// buttonStandard_ClickRev
        /// </summary>
        private void buttonStandard_ClickRev(object sender, System.Windows.RoutedEventArgs e) {
            // The pause path relabels the button "Play", the inverse of the play handler. Any
            // exception from the player is discarded, and the handler swap is then skipped.
            try
            {
                mediaStandard.Pause();
                buttonStandard.Content = "Play";
                // This swaps the pause handler back for the play handler. See the note in
                // buttonStandard_Click.
                buttonStandard.Click -= new System.Windows.RoutedEventHandler(buttonStandard_ClickRev);
                buttonStandard.Click += new System.Windows.RoutedEventHandler(buttonStandard_Click);
            }
            catch { }
        }

        /// <summary>
        /// mediaStandard_MediaOpened
        /// </summary>
        private void mediaStandard_MediaOpened(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Audio-only media keeps the play and change buttons visible. For video they are
                // collapsed, and clicking the video itself toggles playback.
                if (!mediaStandard.HasVideo)
                {
                    changeStandard.Visibility = System.Windows.Visibility.Visible;
                    buttonStandard.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Collapsing the buttons does not detach their handlers, so they resume
                    // working if they become visible again.
                    changeStandard.Visibility = System.Windows.Visibility.Collapsed;
                    buttonStandard.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            catch { }

            try
            {
                // NaturalDuration.TimeSpan throws when the media has no known duration, such as a
                // live stream; the empty catch then leaves the slider range unchanged. For
                // example, a three-minute clip gives a Maximum of 180000.
                speedStandard.Maximum = mediaStandard.NaturalDuration.TimeSpan.TotalMilliseconds;
                speedStandard.Value = 0;
            }
            catch { }
        }

        /// <summary>
        /// mediaStandard_MouseLeftButtonDown
        /// </summary>
        private void mediaStandard_MouseLeftButtonDown(object sender, System.Windows.RoutedEventArgs e) {
            // The video keeps its own play/pause toggle, separate from buttonStandard's. After a
            // click here, buttonStandard still holds whichever Click handler it had, even though
            // its label now reads "Pause".
            try
            {
                mediaStandard.Play();
                buttonStandard.Content = "Pause";
                // Clicking the video swaps handlers the same way the play button does.
                mediaStandard.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(mediaStandard_MouseLeftButtonDown);
                mediaStandard.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(mediaStandard_MouseLeftButtonDownRev);
            }
            catch { }
        }

        /// <summary>
        /// mediaStandard_MouseLeftButtonDownRev
        /// </summary>
        private void mediaStandard_MouseLeftButtonDownRev(object sender, System.Windows.RoutedEventArgs e) {
            // The pause side of the video toggle swaps back to the play handler, mirroring
            // buttonTab's and buttonStandard's pattern.
            try
            {
                mediaStandard.Pause();
                buttonStandard.Content = "Play";
                mediaStandard.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(mediaStandard_MouseLeftButtonDownRev);
                mediaStandard.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(mediaStandard_MouseLeftButtonDown);
            }
            catch { }
        }

        /// <summary>
        /// mediaStandard_MediaEnded
        /// </summary>
        private void mediaStandard_MediaEnded(object sender, System.Windows.RoutedEventArgs e) {
            // Stop returns the media to its start, and setting the slider to 0 also seeks there
            // through its ValueChanged handler.
            try
            {
                mediaStandard.Stop();
                buttonStandard.Content = "Play";
                // Setting Value to 0 fires speedStandard_ValueChanged, which seeks to position
                // zero; if it was already 0, no event fires.
                speedStandard.Value = 0;
                // Both handlers are removed before the play handler is re-added, which resets the
                // toggle to its initial state whichever half was active. Removing a handler that
                // isn't subscribed does nothing.
                buttonStandard.Click -= new System.Windows.RoutedEventHandler(buttonStandard_ClickRev);
                buttonStandard.Click -= new System.Windows.RoutedEventHandler(buttonStandard_Click);
                buttonStandard.Click += new System.Windows.RoutedEventHandler(buttonStandard_Click);
                // The video's mouse toggle is reset the same way, so the next click on the video
                // starts playback again.
                mediaStandard.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(mediaStandard_MouseLeftButtonDownRev);
                mediaStandard.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(mediaStandard_MouseLeftButtonDown);
                mediaStandard.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(mediaStandard_MouseLeftButtonDown);
            }
            catch { }
        }

        #endregion

        #region Tabbed Media Element

        /// <summary>
        /// GetMediaElementTab()
        /// </summary>
        public void GetMediaElementTab() {
            // Same lookup and setup pattern as the standard player, using the "Tab" names and
            // menus; only the tab menu, not a media bar, is switched.
            try
            {
                // A missing "mediaTab" element makes FindName return null and ToString throw, so
                // the catch re-enables the tab media menu.
                string tagName = this.flowDoc.FindName("mediaTab").ToString();
                if (tagName.Contains("MediaElement"))
                {
                    this._tabMediaMenu.IsEnabled = false;
                    this._tabMediaMenu.Visibility = System.Windows.Visibility.Collapsed;
                    this._tabMediaMenuRev.Visibility = System.Windows.Visibility.Visible;

                    // As with the standard player, a missing part yields null and the setup below
                    // then throws into the catch, possibly after the menus were already switched.
                    gridTab = (System.Windows.Controls.Grid)flowDoc.FindName("gridTab");
                    buttonTab = (System.Windows.Controls.Button)flowDoc.FindName("buttonTab");
                    changeTab = (System.Windows.Controls.Button)flowDoc.FindName("changeTab");
                    mediaTab = (System.Windows.Controls.MediaElement)flowDoc.FindName("mediaTab");
                    speedTab = (System.Windows.Controls.Slider)flowDoc.FindName("speedTab");

                    SetMediaTab();

                }
            }
            catch
            {
                // Unlike the standard player's fallback, this one leaves _tabMediaMenu enabled as
                // well as visible.
                this._tabMediaMenu.IsEnabled = true;
                this._tabMediaMenu.Visibility = System.Windows.Visibility.Visible;
                this._tabMediaMenuRev.Visibility = System.Windows.Visibility.Collapsed;

            }
        }

        /// <summary>
        /// SetMediaTab
        /// </summary>
        private void SetMediaTab() {

            changeTab.Visibility = System.Windows.Visibility.Visible;
            buttonTab.Visibility = System.Windows.Visibility.Visible;


            // Manual loaded behaviour is required before the Pause call below and before any later
            // Play, Pause or Stop from the handlers.
            mediaTab.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            mediaTab.MediaOpened += new System.Windows.RoutedEventHandler(mediaTab_MediaOpened);
            mediaTab.Pause();
            buttonTab.Content = "Play";
            speedTab.Value = 0;
            // The speedTab hover handlers are attached to both the player and the slider, so
            // hovering either one reveals the slider.
            mediaTab.MouseEnter += new System.Windows.Input.MouseEventHandler(speedTab_MouseEnter);
            mediaTab.MouseLeave += new System.Windows.Input.MouseEventHandler(speedTab_MouseLeave);
            speedTab.MouseEnter += new System.Windows.Input.MouseEventHandler(speedTab_MouseEnter);
            speedTab.MouseLeave += new System.Windows.Input.MouseEventHandler(speedTab_MouseLeave);
            speedTab.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(speedTab_ValueChanged);

            cmTab = new System.Windows.Controls.ContextMenu();
            mediaTab.ContextMenu = cmTab;
            miTab = new System.Windows.Controls.MenuItem();
            miTab.Header = "Change Media";
            miTab.Command = ChangeMediaTab;
            cmTab.Items.Add(miTab);

            SetMediaTabEvent();
            InitializePropertyVolumeValues();
            
        }

        /// <summary>
        /// speedTab_ValueChanged
        /// </summary>
        private void speedTab_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            // Slider values are milliseconds, truncated to int; for example 2999.9 seeks to 2.999
            // seconds.
            int speedRatio = (int)speedTab.Value;
            System.TimeSpan ts = new System.TimeSpan(0, 0, 0, 0, speedRatio);
            mediaTab.Position = ts;
        }

        /// <summary>
        /// speedTab_MouseLeave
        /// </summary>
        private void speedTab_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            speedTab.Opacity = 0;
        }

        /// <summary>
        /// speedTab_MouseEnter
        /// </summary>
        private void speedTab_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            speedTab.Opacity = 0.7;
        }

        /// <summary>
        /// SetMediaTabEvent
        /// </summary>
        private void SetMediaTabEvent() {
            // As in the standard player, only the play-side handlers are subscribed at start.
            mediaTab.MediaEnded += new System.Windows.RoutedEventHandler(mediaTab_MediaEnded);
            mediaTab.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(mediaTab_MouseLeftButtonDown);
            buttonTab.Click += new System.Windows.RoutedEventHandler(buttonTab_Click);
            changeTab.Command = ChangeMediaTab;
        }

        /// <summary>
        /// buttonTab_Click
        /// </summary>
        private void buttonTab_Click(object sender, System.Windows.RoutedEventArgs e) {
            // Same two-state handler swap as buttonStandard: exactly one of buttonTab_Click and
            // buttonTab_ClickRev is meant to be subscribed, and each replaces itself with the
            // other.
            try
            {
                mediaTab.Play();
                buttonTab.Content = "Pause";
                buttonTab.Click -= new System.Windows.RoutedEventHandler(buttonTab_Click);
                buttonTab.Click += new System.Windows.RoutedEventHandler(buttonTab_ClickRev);
            }
            catch { }
        }

        /// <summary>
        /// buttonTab_ClickRev
        /// </summary>
        private void buttonTab_ClickRev(object sender, System.Windows.RoutedEventArgs e) {
            try
            {
                mediaTab.Pause();
                buttonTab.Content = "Play";
                buttonTab.Click -= new System.Windows.RoutedEventHandler(buttonTab_ClickRev);
                buttonTab.Click += new System.Windows.RoutedEventHandler(buttonTab_Click);
            }
            catch { }
        }

        /// <summary>
        /// mediaTab_MediaOpened
        /// </summary>
        private void mediaTab_MediaOpened(object sender, System.Windows.RoutedEventArgs e)
        {

            try
            {
                // Audio-only media keeps the tab buttons visible; when the media has video, they
                // are collapsed.
                if (!mediaTab.HasVideo)
                {
                    changeTab.Visibility = System.Windows.Visibility.Visible;
                    buttonTab.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    changeTab.Visibility = System.Windows.Visibility.Collapsed;
                    buttonTab.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            catch { }

            try
            {
                // The slider range becomes the clip length in milliseconds. If no duration is
                // known, the exception is swallowed and the previous Maximum stays.
                speedTab.Maximum = mediaTab.NaturalDuration.TimeSpan.TotalMilliseconds;
                speedTab.Value = 0;
            }
            catch { }
        }

        /// <summary>
        /// mediaTab_MouseLeftButtonDown
        /// </summary>
        private void mediaTab_MouseLeftButtonDown(object sender, System.Windows.RoutedEventArgs e) {
            // Clicking the tab video toggles playback with its own handler swap, independent of
            // buttonTab's state, and leaves buttonTab's label unchanged.
            try
            {
                mediaTab.Play();
                mediaTab.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(mediaTab_MouseLeftButtonDown);
                mediaTab.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(mediaTab_MouseLeftButtonDownRev);
            }
            catch { }
        }

        /// <summary>
        /// mediaTab_MouseLeftButtonDownRev
        /// </summary>
        private void mediaTab_MouseLeftButtonDownRev(object sender, System.Windows.RoutedEventArgs e) {
            try
            {
                mediaTab.Pause();
                mediaTab.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(mediaTab_MouseLeftButtonDownRev);
                mediaTab.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(mediaTab_MouseLeftButtonDown);
            }
            catch { }
        }

        /// <summary>
        /// mediaTab_MediaEnded
        /// </summary>
        private void mediaTab_MediaEnded(object sender, System.Windows.RoutedEventArgs e) {
            // Stop and the slider reset return to the start, and both toggles are forced back to
            // their play-side handler.
            try
            {
                mediaTab.Stop();
                buttonTab.Content = "Play";
                speedTab.Value = 0;
                buttonTab.Click -= new System.Windows.RoutedEventHandler(buttonTab_ClickRev);
                buttonTab.Click -= new System.Windows.RoutedEventHandler(buttonTab_Click);
                buttonTab.Click += new System.Windows.RoutedEventHandler(buttonTab_Click);
                mediaTab.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(mediaTab_MouseLeftButtonDownRev);
                mediaTab.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(mediaTab_MouseLeftButtonDown);
                mediaTab.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(mediaTab_MouseLeftButtonDown);
            }
            catch { }
        }

        #endregion

        #region  Ink Media Element

        /// <summary>
        /// GetMediaElementInk
        /// </summary>
        public void GetMediaElementInk() {
            // The ink player path only disables the menu and resolves the element; the rest of its
            // setup is done by SetMediaInk.
            try
            {
                string tagName = this.flowDoc.FindName("mediaInk").ToString();
                if (tagName.Contains("MediaElement"))
                {
                    // The menu is disabled before the element is resolved, so if the cast or
                    // SetMediaInk throws, the catch re-enables it.
                    this._tabInkMediaMenu.IsEnabled = false;
                    mediaInk = (System.Windows.Controls.MediaElement)flowDoc.FindName("mediaInk");

                    // mediaInk is assigned first so that SetMediaInk can use the field.
                    SetMediaInk();
                }
            }
            catch
            {
                // Any failure, including a document without "mediaInk", leaves the ink media menu
                // enabled.
                this._tabInkMediaMenu.IsEnabled = true;
            }
        }

        #endregion

    }
}

#pragma warning restore 1591
