/*
 * Handles the window's play, pause, save and save-as commands for a flow document that holds
 * embedded media players. Play and stop switch twelve media controls to manual mode and then start
 * or pause each one, with every control guarded on its own so that one failure does not block the
 * others. Saving picks a writer from the extension of the stored fileName. XAML writes briefly
 * flip every player to auto-play and then flip them back, and XPS writes copy the document, apply
 * paper and colour settings read from the current user's registry key, and then write a package or
 * fall back to another saver. Save As asks for a name and stores it in fileName for later saves,
 * and a plain save also lands there when access is denied.
 */
namespace EvbeRio {
    using System;
    using System.IO;
    using System.Windows.Input;
    using Microsoft.Win32;
    using System.Windows;

    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Starts every player in both sets, then mediaAll and expMediaAll. Each control has its
        /// own empty catch, so a control that throws is skipped and the remaining ones still start.
        /// </summary>
        private void DoPlayCommand(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // WPF's MediaElement accepts interactive Play and Pause calls only while
                // LoadedBehavior is Manual, so the mode is switched before each call.
                mediaStandard.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                mediaStandard.Play();
            }
            catch { }
            try
            {
                mediaTab.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                mediaTab.Play();
            }
            catch { }
            try
            {
                mediaInk.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                mediaInk.Play();
            }
            catch { }
            try
            {
                mediaText.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                mediaText.Play();
            }
            catch { }
            try
            {
                mediaImage.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                mediaImage.Play();
            }
            catch { }
            
            
            
            try
            {
                expMediaStandard.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                expMediaStandard.Play();
            }
            catch { }
            try
            {
                expMediaTab.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                expMediaTab.Play();
            }
            catch { }
            try
            {
                expMediaInk.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                expMediaInk.Play();
            }
            catch { }
            try
            {
                expMediaText.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                expMediaText.Play();
            }
            catch { }
            try
            {
                expMediaImage.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                expMediaImage.Play();
            }
            catch { }
            
            

            try
            {
                mediaAll.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                mediaAll.Play();
            }
            catch { }

            try
            {
                expMediaAll.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                expMediaAll.Play();
            }
            catch { }
        }

        /// <summary>
        /// Handles the same twelve controls as DoPlayCommand but calls Pause rather than Stop. Each
        /// player keeps its position, and a later play command resumes from there.
        /// </summary>
        private void DoStopCommand(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Pause needs the same Manual mode that Play needs, so the switch is repeated here
                // for each control.
                mediaStandard.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                mediaStandard.Pause();
            }
            catch { }
            try
            {
                mediaTab.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                mediaTab.Pause();
            }
            catch { }
            try
            {
                mediaInk.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                mediaInk.Pause();
            }
            catch { }
            try
            {
                mediaText.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                mediaText.Pause();
            }
            catch { }
            try
            {
                mediaImage.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                mediaImage.Pause();
            }
            catch { }
            
            


            try
            {
                expMediaStandard.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                expMediaStandard.Pause();
            }
            catch { }
            try
            {
                expMediaTab.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                expMediaTab.Pause();
            }
            catch { }
            try
            {
                expMediaInk.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                expMediaInk.Pause();
            }
            catch { }
            try
            {
                expMediaText.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                expMediaText.Pause();
            }
            catch { }
            try
            {
                expMediaImage.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                expMediaImage.Pause();
            }
            catch { }
            try
            {
                mediaAll.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                mediaAll.Pause();
            }
            catch { }

            try
            {
                expMediaAll.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                expMediaAll.Pause();
            }
            catch { }
        }

        /// <summary>
        /// The command runs the shared save routine, which relies on fileName already holding a
        /// path.
        /// </summary>
        private void DoSaveCommand(object sender, ExecutedRoutedEventArgs e)
        {
            DoSave();
        }

        /// <summary>
        /// Chooses the output format by the extension at the end of fileName. The test ignores
        /// case, so a name ending in ".XAML" is written as XAML. An extension that matches no
        /// branch writes nothing and gives no message.
        /// </summary>
        private void DoSave()
        {
            // With no loaded document there is nothing to write, so the method returns without a
            // message.
            if (flowDoc == null)
                return;
            try
            {
                // For example, "notes.XAML" matches here. ".xml" is tested further down and is a
                // different suffix, so "a.xml" never reaches this branch.
                if (fileName.EndsWith(".xaml", System.StringComparison.OrdinalIgnoreCase))
                {
                    // The players are set to Play only for the write, so XamlWriter records Play
                    // as each MediaElement's LoadedBehavior and the saved file starts its media
                    // when loaded. SetMediaStateToManual afterwards returns the live window to
                    // Manual, so the play and stop commands keep working.
                    SetMediaState();

                    this._stream = new FileStream(fileName, FileMode.Create);
                    // This branch serializes _docReader.Document, while the text-range formats
                    // below read from flowDoc.
                    System.Windows.Markup.XamlWriter.Save(_docReader.Document, _stream);
                    _stream.Close();
                    // Clearing the field marks that no stream remains open after this save.
                    _stream = null;

                    SetMediaStateToManual();
                }
                else if (fileName.EndsWith(".dxaml", System.StringComparison.OrdinalIgnoreCase))
                {
                    // The range runs from flowDoc's first position to its last, so the whole
                    // content is written rather than the current selection.
                    System.Windows.Documents.TextRange range = new System.Windows.Documents.TextRange(flowDoc.ContentStart,flowDoc.ContentEnd);
                    this._stream = new FileStream(fileName, FileMode.Create);
                    // XamlPackage writes a package that can carry embedded images alongside the
                    // markup.
                    range.Save(_stream, System.Windows.DataFormats.XamlPackage);
                    _stream.Close();
                }
                else if (fileName.EndsWith(".rtf", System.StringComparison.OrdinalIgnoreCase))
                {
                    System.Windows.Documents.TextRange range = new System.Windows.Documents.TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                    this._stream = new FileStream(fileName, FileMode.Create);
                    // The content of the whole range is written in RTF form.
                    range.Save(_stream, System.Windows.DataFormats.Rtf);
                    _stream.Close();
                }
                else if (fileName.EndsWith(".doc", System.StringComparison.OrdinalIgnoreCase))
                {
                    System.Windows.Documents.TextRange range = new System.Windows.Documents.TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                    this._stream = new FileStream(fileName, FileMode.Create);
                    // A ".doc" name gets the same RTF output as the ".rtf" branch, and only the
                    // file extension differs.
                    range.Save(_stream, System.Windows.DataFormats.Rtf);
                    _stream.Close();
                }
                else if (fileName.EndsWith(".txt", System.StringComparison.OrdinalIgnoreCase))
                {
                    System.Windows.Documents.TextRange range =
                        new System.Windows.Documents.TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                    this._stream = new FileStream(fileName, FileMode.Create);
                    // DataFormats.Text writes plain text, so formatting and embedded objects are
                    // not kept.
                    range.Save(_stream, System.Windows.DataFormats.Text);
                    _stream.Close();
                }
                else if (fileName.EndsWith(".xml", System.StringComparison.OrdinalIgnoreCase))
                {
                    // This writer takes the path and the two content positions rather than a
                    // stream, so no _stream is created in this branch.
                    WordXmlSerializer.SaveToFile(fileName, flowDoc.ContentStart, flowDoc.ContentEnd);
                }
                else if (fileName.EndsWith(".html", System.StringComparison.OrdinalIgnoreCase))
                {
                    // The document is round-tripped through XAML in memory to get a separate copy,
                    // so pagination works on that copy and not on the displayed document.
                    System.Windows.Controls.FlowDocumentReader flowReader =
                        new System.Windows.Controls.FlowDocumentReader();
                    // The empty FlowDocument is replaced by the loaded copy a few lines down. If
                    // the loaded root is not a FlowDocument, the as-cast leaves doc null, and the
                    // paginator lookup then throws into the outer catch.
                    System.Windows.Documents.FlowDocument doc = new System.Windows.Documents.FlowDocument();
                    System.IO.MemoryStream mem = new System.IO.MemoryStream();
                    System.Windows.Markup.XamlWriter.Save(_docReader.Document, mem);
                    // The stream must be rewound after writing, or XamlReader.Load would start
                    // reading at the end of the data.
                    mem.Seek(0, System.IO.SeekOrigin.Begin);
                    doc = System.Windows.Markup.XamlReader.Load(mem) as System.Windows.Documents.FlowDocument;
                    // Hosting the copy in a new reader places it the same way as the XPS branches
                    // below do.
                    flowReader.Document = doc;
                    System.Windows.Documents.DocumentPaginator paginator = (doc as System.Windows.Documents.IDocumentPaginatorSource).DocumentPaginator;
                    this._stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
                    HtmlSerializerWriter ser = new HtmlSerializerWriter(this._stream);
                    // The writer gets the open file stream and the copy's paginator, and the
                    // stream is closed here after Write returns.
                    ser.Write(paginator);
                    this._stream.Close();
                }
                else if (fileName.EndsWith(".xps", System.StringComparison.OrdinalIgnoreCase))
                {
                    // The outer try attempts a packaged XPS write with a header and footer. If any
                    // step throws, the catch block rebuilds the copy and hands it to _lanlavioSaver
                    // instead. That path reapplies the same stored paper and colour settings but
                    // adds no header or footer.
                    try
                    {
                        System.Windows.Controls.FlowDocumentReader flowReader =
                            new System.Windows.Controls.FlowDocumentReader();
                        System.Windows.Documents.FlowDocument doc = new System.Windows.Documents.FlowDocument();
                        System.IO.MemoryStream mem = new System.IO.MemoryStream();
                        System.Windows.Markup.XamlWriter.Save(_docReader.Document, mem);
                        mem.Seek(0, System.IO.SeekOrigin.Begin);
                        doc = System.Windows.Markup.XamlReader.Load(mem) as System.Windows.Documents.FlowDocument;
                        flowReader.Document = doc;
                        System.Windows.Controls.TextBox PaperTextBox = new System.Windows.Controls.TextBox();
                        System.Windows.Controls.TextBox color1RichTextBox = new System.Windows.Controls.TextBox();
                        System.Windows.Controls.TextBox color2RichTextBox = new System.Windows.Controls.TextBox();

                        // CreateSubKey opens the key under HKEY_CURRENT_USER if it exists and
                        // creates it if it does not, so a first run still gets a key and the
                        // GetValue defaults apply.
                        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(
                            @"Software\Syreren Eldatra Brisator\EvbeRio");

                        // A null key ends DoSave at once, without writing anything and without
                        // reaching the fallback.
                        if (key == null)
                            return;

                        // The second argument of GetValue is returned when the name is absent, so
                        // an empty key yields "A4" and the two listed colour strings. A stored
                        // value that is not a string makes the cast throw, which sends control to
                        // the catch below.
                        PaperTextBox.Text = (string)key.GetValue("Paper", "A4");
                        color1RichTextBox.Text = (string)key.GetValue("Color1", "#FFF");
                        color2RichTextBox.Text = (string)key.GetValue("Color2", "#3880");

                        // The settings travel in throwaway TextBoxes because SelectXpsPaper takes
                        // TextBox arguments. It is applied to the copy before the paginator is
                        // built, so any change it makes to doc is in place when doc.PageHeight and
                        // doc.PageWidth are read below.
                        _printClass.SelectXpsPaper(PaperTextBox, color1RichTextBox, color2RichTextBox, doc);

                        // GetWindowTitle is called with the same arguments both before and after
                        // the package is written.
                        GetWindowTitle(fileName, _mainWindow);

                        // The wrapper receives the copy's own paginator, the copy itself, the same
                        // string for both text arguments, and the copy's page height and width.
                        HeaderFooterDocumentPaginator MyPaginator =
                            new HeaderFooterDocumentPaginator(
                                (doc as System.Windows.Documents.IDocumentPaginatorSource).DocumentPaginator,
                                doc, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator", doc.PageHeight, doc.PageWidth);
                        using
                        (System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create,
                                                                                     FileAccess.ReadWrite,
                                                                                     FileShare.Write))
                        {
                            using
                            (System.IO.Packaging.Package package = System.IO.Packaging.Package.Open(
                                fileStream,
                                System.IO.FileMode.Create,
                                FileAccess.ReadWrite))
                            {
                                using
                                (System.Windows.Xps.Packaging.XpsDocument xpsDoc =
                                    new System.Windows.Xps.Packaging.XpsDocument(package,
                                                                                 System.IO.Packaging.CompressionOption
                                                                                     .
                                                                                     Maximum))
                                {
                                    // The packaging policy routes the serializer's output into
                                    // xpsDoc. The using blocks then dispose xpsDoc, the package
                                    // and the file stream in that order, so the package is
                                    // finished before the file closes.
                                    System.Windows.Xps.Serialization.XpsPackagingPolicy pack =
                                        new System.Windows.Xps.Serialization.XpsPackagingPolicy(xpsDoc);
                                    // Passing false turns batch mode off, so the whole paginator
                                    // is written by the single SaveAsXaml call.
                                    System.Windows.Xps.Serialization.XpsSerializationManager writer =
                                        new System.Windows.Xps.Serialization.XpsSerializationManager(
                                            pack, false);
                                    writer.SaveAsXaml(MyPaginator);
                                }
                            }
                        }

                        GetWindowTitle(fileName, _mainWindow);
                    }
                    catch
                    {
                        // The copy is rebuilt from scratch because the try block's variables are
                        // out of scope here. An exception thrown in this block is not caught
                        // locally and reaches the outer handlers of DoSave.
                        System.Windows.Controls.FlowDocumentReader flowReader =
                            new System.Windows.Controls.FlowDocumentReader();
                        System.Windows.Documents.FlowDocument doc = new System.Windows.Documents.FlowDocument();
                        System.IO.MemoryStream mem = new System.IO.MemoryStream();
                        System.Windows.Markup.XamlWriter.Save(_docReader.Document, mem);
                        mem.Seek(0, System.IO.SeekOrigin.Begin);
                        doc = System.Windows.Markup.XamlReader.Load(mem) as System.Windows.Documents.FlowDocument;
                        flowReader.Document = doc;
                        System.Windows.Controls.TextBox PaperTextBox = new System.Windows.Controls.TextBox();
                        System.Windows.Controls.TextBox color1RichTextBox = new System.Windows.Controls.TextBox();
                        System.Windows.Controls.TextBox color2RichTextBox = new System.Windows.Controls.TextBox();

                        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(
                            @"Software\Syreren Eldatra Brisator\EvbeRio");

                        if (key == null)
                            return;

                        PaperTextBox.Text = (string)key.GetValue("Paper", "A4");
                        color1RichTextBox.Text = (string)key.GetValue("Color1", "#FFF");
                        color2RichTextBox.Text = (string)key.GetValue("Color2", "#3880");

                        _printClass.SelectXpsPaper(PaperTextBox, color1RichTextBox, color2RichTextBox, doc);
                        GetWindowTitle(fileName, _mainWindow);
                        // The fallback saver gets the reader that hosts the configured copy, plus
                        // the main window, and writes to the same fileName.
                        _lanlavioSaver.SaveFlowToFile(fileName, flowReader, _mainWindow);
                        GetWindowTitle(fileName, _mainWindow);
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                // When access to the current path is denied, the user is sent to the Save As
                // dialog to pick another name. Errors raised there are reported by that method's
                // own handler, so control does not loop back here.
                SetSaveAsFile();
            }
            catch (Exception exc)
            {
                // Any other failure, including one thrown by an XPS fallback, ends in a warning
                // that shows the exception message.
                string caption = "EvbeRio";
                MessageBox.Show(
                    "Cannot save the file. The file may already in use.\n\nReported error: " + exc.Message, caption,
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Sets every player, including mediaAll and expMediaAll, to play automatically when
        /// loaded. In this file it is called only right before a XAML write. Each assignment has
        /// its own catch, so one failing control does not stop the rest.
        /// </summary>
        private void SetMediaState()
        {
            try
            {
                mediaStandard.LoadedBehavior = System.Windows.Controls.MediaState.Play;
            }
            catch { }
            try
            {
                mediaTab.LoadedBehavior = System.Windows.Controls.MediaState.Play;
            }
            catch { }
            try
            {
                mediaInk.LoadedBehavior = System.Windows.Controls.MediaState.Play;
            }
            catch { }
            try
            {
                mediaText.LoadedBehavior = System.Windows.Controls.MediaState.Play;
            }
            catch { }
            try
            {
                mediaImage.LoadedBehavior = System.Windows.Controls.MediaState.Play;
            }
            catch { }
            try
            {
                mediaAll.LoadedBehavior = System.Windows.Controls.MediaState.Play;
            }
            catch { }

            try
            {
                expMediaStandard.LoadedBehavior = System.Windows.Controls.MediaState.Play;
            }
            catch { }
            try
            {
                expMediaTab.LoadedBehavior = System.Windows.Controls.MediaState.Play;
            }
            catch { }
            try
            {
                expMediaInk.LoadedBehavior = System.Windows.Controls.MediaState.Play;
            }
            catch { }
            try
            {
                expMediaText.LoadedBehavior = System.Windows.Controls.MediaState.Play;
            }
            catch { }
            try
            {
                expMediaImage.LoadedBehavior = System.Windows.Controls.MediaState.Play;
            }
            catch { }
            try
            {
                expMediaAll.LoadedBehavior = System.Windows.Controls.MediaState.Play;
            }
            catch { }
        }

        /// <summary>
        /// Returns the same twelve controls to Manual so the play and pause commands can drive them
        /// again. In this file it is called after each XAML write.
        /// </summary>
        private void SetMediaStateToManual()
        {
            try
            {
                mediaStandard.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            }
            catch { }
            try
            {
                mediaTab.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            }
            catch { }
            try
            {
                mediaInk.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            }
            catch { }
            try
            {
                mediaText.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            }
            catch { }
            try
            {
                mediaImage.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            }
            catch { }
            try
            {
                mediaAll.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            }
            catch { }

            try
            {
                expMediaStandard.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            }
            catch { }
            try
            {
                expMediaTab.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            }
            catch { }
            try
            {
                expMediaInk.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            }
            catch { }
            try
            {
                expMediaText.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            }
            catch { }
            try
            {
                expMediaImage.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            }
            catch { }
            try
            {
                expMediaAll.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            }
            catch { }
        }

        /// <summary>
        /// Save As is ignored when no document is loaded, which is the same guard DoSave uses.
        /// </summary>
        private void DoSaveAsCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (flowDoc == null)
                return;
            SetSaveAsFile();
        }

        private void SetSaveAsFile()
        {
            try
            {
                Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
                // The dialog offers only three formats: XAML, XPS and the ".dxaml" package. DoSave
                // recognizes more extensions when it reuses a name that is already set.
                dialog.Filter = "Flow Document (*.xaml)|*.xaml|XPS Document (*.xps)|*.xps|Lanlavio Document (*.dxaml)|*.dxaml";
                // ShowDialog returns a nullable bool, so comparing it with true treats both cancel
                // (false) and null as no choice and leaves fileName unchanged.
                if (dialog.ShowDialog() == true)
                {
                    // fileName is stored before anything is written, so later plain saves reuse
                    // this path even when no branch below matches its extension.
                    fileName = dialog.FileName;
                    if (fileName.EndsWith(".xaml", System.StringComparison.OrdinalIgnoreCase))
                    {
                        // This uses the same Play-then-Manual wrap as DoSave, so the saved XAML
                        // carries auto-play on its players.
                        SetMediaState();
                        this._stream = new FileStream(fileName, FileMode.Create);
                        System.Windows.Markup.XamlWriter.Save(_docReader.Document, _stream);
                        // Here the title is updated while the stream is still open, before Close.
                        GetWindowTitle(fileName, _mainWindow);
                        _stream.Close();
                        _stream = null;
                        
                        SetMediaStateToManual();

                        // SetAnnotations receives the new path after the XAML and ".dxaml" saves,
                        // but it is not called on the XPS path.
                        SetAnnotations(fileName);
                    }
                    else if (fileName.EndsWith(".dxaml", System.StringComparison.OrdinalIgnoreCase))
                    {
                        System.Windows.Documents.TextRange range =
                           new System.Windows.Documents.TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                        this._stream = new FileStream(fileName, FileMode.Create);
                        // This is the same XamlPackage write as DoSave's ".dxaml" branch, over the
                        // full flowDoc range.
                        range.Save(_stream, System.Windows.DataFormats.XamlPackage);
                        GetWindowTitle(fileName, _mainWindow);
                        _stream.Close();
                        _stream = null;

                        SetAnnotations(fileName);
                    }
                    else if (fileName.EndsWith(".xps", System.StringComparison.OrdinalIgnoreCase))
                    {
                        // Same fallback as in DoSave: a failed packaged write with header and
                        // footer falls back to _lanlavioSaver with the same stored settings.
                        try
                        {
                            System.Windows.Controls.FlowDocumentReader flowReader =
                                new System.Windows.Controls.FlowDocumentReader();
                            System.Windows.Documents.FlowDocument doc = new System.Windows.Documents.FlowDocument();
                            System.IO.MemoryStream mem = new System.IO.MemoryStream();
                            System.Windows.Markup.XamlWriter.Save(_docReader.Document, mem);
                            mem.Seek(0, System.IO.SeekOrigin.Begin);
                            doc = System.Windows.Markup.XamlReader.Load(mem) as System.Windows.Documents.FlowDocument;
                            flowReader.Document = doc;
                            System.Windows.Controls.TextBox PaperTextBox = new System.Windows.Controls.TextBox();
                            System.Windows.Controls.TextBox color1RichTextBox = new System.Windows.Controls.TextBox();
                            System.Windows.Controls.TextBox color2RichTextBox = new System.Windows.Controls.TextBox();

                            Microsoft.Win32.RegistryKey key =
                                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(
                                    @"Software\Syreren Eldatra Brisator\EvbeRio");

                            // A null key returns from SetSaveAsFile without writing, even though
                            // fileName has already been changed above.
                            if (key == null)
                                return;

                            PaperTextBox.Text = (string)key.GetValue("Paper", "A4");
                            color1RichTextBox.Text = (string)key.GetValue("Color1", "#FFF");
                            color2RichTextBox.Text = (string)key.GetValue("Color2", "#3880");
                            
                            // As in DoSave, the stored settings are applied to the copy before its
                            // page height and width are passed to the paginator below.
                            _printClass.SelectXpsPaper(PaperTextBox, color1RichTextBox, color2RichTextBox, doc);

                            GetWindowTitle(fileName, _mainWindow);

                            HeaderFooterDocumentPaginator MyPaginator =
                                new HeaderFooterDocumentPaginator(
                                    (doc as System.Windows.Documents.IDocumentPaginatorSource).DocumentPaginator,
                                    doc, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator", doc.PageHeight, doc.PageWidth);
                            using
                                (System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create,
                                                                     FileAccess.ReadWrite, FileShare.Write))
                            {
                                using
                                    (System.IO.Packaging.Package package = System.IO.Packaging.Package.Open(
                                        fileStream,
                                        System.IO.FileMode.Create,
                                        FileAccess.ReadWrite))
                                {
                                    using
                                        (System.Windows.Xps.Packaging.XpsDocument xpsDoc = new System.Windows.Xps.Packaging.XpsDocument(package,
                                            System.IO.Packaging.CompressionOption.
                                                Maximum))
                                    {
                                        System.Windows.Xps.Serialization.XpsPackagingPolicy pack =
                                            new System.Windows.Xps.Serialization.XpsPackagingPolicy(xpsDoc);
                                        System.Windows.Xps.Serialization.XpsSerializationManager writer =
                                            new System.Windows.Xps.Serialization.XpsSerializationManager(
                                                pack, false);
                                        // The paginator wrapper, not the bare document, is what
                                        // gets serialized into the package.
                                        writer.SaveAsXaml(MyPaginator);
                                    }
                                }
                            }

                            GetWindowTitle(fileName, _mainWindow);
                        }
                        catch
                        {
                            // This fallback matches the one in DoSave. An exception thrown here
                            // reaches the catch at the end of SetSaveAsFile, which shows the
                            // warning.
                            System.Windows.Controls.FlowDocumentReader flowReader =
                                new System.Windows.Controls.FlowDocumentReader();
                            System.Windows.Documents.FlowDocument doc = new System.Windows.Documents.FlowDocument();
                            System.IO.MemoryStream mem = new System.IO.MemoryStream();
                            System.Windows.Markup.XamlWriter.Save(_docReader.Document, mem);
                            mem.Seek(0, System.IO.SeekOrigin.Begin);
                            doc = System.Windows.Markup.XamlReader.Load(mem) as System.Windows.Documents.FlowDocument;
                            flowReader.Document = doc;
                            System.Windows.Controls.TextBox PaperTextBox = new System.Windows.Controls.TextBox();
                            System.Windows.Controls.TextBox color1RichTextBox = new System.Windows.Controls.TextBox();
                            System.Windows.Controls.TextBox color2RichTextBox = new System.Windows.Controls.TextBox();

                            Microsoft.Win32.RegistryKey key =
                                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(
                                    @"Software\Syreren Eldatra Brisator\EvbeRio");

                            if (key == null)
                                return;

                            PaperTextBox.Text = (string)key.GetValue("Paper", "A4");
                            color1RichTextBox.Text = (string)key.GetValue("Color1", "#FFF");
                            color2RichTextBox.Text = (string)key.GetValue("Color2", "#3880");

                            _printClass.SelectXpsPaper(PaperTextBox, color1RichTextBox, color2RichTextBox, doc);

                            GetWindowTitle(fileName, _mainWindow);
                            _lanlavioSaver.SaveFlowToFile(fileName, flowReader, _mainWindow);
                            GetWindowTitle(fileName, _mainWindow);
                        }
                    }
                }
            }
            catch(Exception exc)
            {
                // Every failure in the dialog or in any write, including
                // UnauthorizedAccessException, ends here. An access error on the newly chosen name
                // therefore shows a warning instead of reopening the dialog.
                string caption = "EvbeRio";
                MessageBox.Show(
                    "Cannot save the file. The file may already in use.\n\nReported error: " + exc.Message, caption,
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
