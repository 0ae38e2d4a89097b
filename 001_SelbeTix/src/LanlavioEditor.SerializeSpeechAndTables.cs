/*
 * Saves the editor's FlowDocument in a format chosen by the file name's ending, reads whichever
 * text view is showing aloud, and passes table, figure and media commands to helper objects.
 * Before paging, the XPS and HTML exports copy the live document through XamlWriter and
 * XamlReader, so paper and header settings go on the copy and not on what the user is editing. The
 * speech handlers share one SpeechSynthesizer field, which InitializePropertyValues replaces.
 * Starting speech, moving a slider or saving to a wave file each cancel queued speech before the
 * whole text is spoken again from the start. Table and figure handlers pass fixed arguments to
 * shared helpers, and every media handler discards any exception.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Packaging;
using System.Collections.Generic;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Speech;
using System.Speech.Synthesis;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Forms.Integration;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Xps.Serialization;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using EvbeRio;
using Forms = System.Windows.Forms;

namespace SelbeTix
{
	/// <summary>
	/// Demonstrates a Reader/Editor UI for working with a WordProcessing document
	/// </summary>
	public partial class LanlavioEditor : Window
	{
        /// <summary>
        /// Picks a writer with string.EndsWith, which is case-sensitive, so "Notes.XPS" matches no
        /// branch and nothing is written. Branch order matters: the .xaml test excludes .dxaml
        /// because both names end in "xaml". An exception that the XPS fallbacks do not handle
        /// reaches the outer catch and is reported in a message box instead of reaching the caller.
        /// </summary>
        public void SerializeAs(string fileName)
        {
            // The flowDoc field now points at the rich text box's live document. Every branch
            // reads from it, and the .xaml branch also changes its layout properties.
            flowDoc = _richTextBox.Document;
            // Assigning TextAlignment and FontSize their own current values stores them as local
            // values on the document. XamlWriter then writes them out, so the copies made below
            // keep an alignment and size that were only inherited or default before.
            flowDoc.TextAlignment = flowDoc.TextAlignment;
            flowDoc.FontSize = flowDoc.FontSize;

            try
            {
                // The XPS branch makes up to three attempts. First it writes the package directly.
                // If that fails, the saver helper writes the file from a page viewer. If that also
                // fails, the user is told, and the pages can be sent to a printer chosen in the
                // print dialog.
                if (fileName.EndsWith(".xps"))
                {
                    try
                    {
                        FlowDocumentPageViewer fdpv;
                        FlowDocument flowDoc1;

                        fdpv = new FlowDocumentPageViewer();
                        flowDoc1 = new FlowDocument();
                        // The stream only carries the XAML of the live document long enough to
                        // build an independent copy.
                        System.IO.MemoryStream stream = new System.IO.MemoryStream();
                        System.Windows.Markup.XamlWriter.Save(flowDoc, stream);
                        // The stream is rewound because XamlReader reads from the current
                        // position, which sits at the end right after the write.
                        stream.Seek(0, System.IO.SeekOrigin.Begin);
                        // Because flowDoc1 is a separate object tree, paper size and pagination
                        // applied from here on change only the copy, never the editor's document.
                        flowDoc1 = System.Windows.Markup.XamlReader.Load(stream) as FlowDocument;

                        fdpv.Document = flowDoc1;
                        flowDoc1.TextAlignment = flowDoc.TextAlignment;

                        TextBox pageName, pageName1, pageNameXps;

                        pageName = new TextBox();
                        pageName1 = new TextBox();
                        pageNameXps = new TextBox();

                        // CreateSubKey opens the key under the current user, or creates it. If it
                        // returns null, the whole method returns at once, with no file written and
                        // no message shown.
                        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
                        if (key == null)
                        {
                            return;
                        }
                        // Each setting falls back to the literal default when the value is
                        // missing. A stored value that is not a string makes the cast throw, which
                        // sends control to the next attempt.
                        pageName.Text = (string)key.GetValue("Paper", "A4");
                        pageName1.Text = (string)key.GetValue("Color1", "#FFF");
                        pageNameXps.Text = (string)key.GetValue("Color2", "#3880");

                        // The three settings reach SelectXpsPaper inside throwaway TextBox
                        // controls, together with the copy. The next line reads
                        // flowDoc1.PageHeight and PageWidth after this call, so any page size it
                        // sets on the copy is what the paginator receives.
                        _printClass.SelectXpsPaper(pageName, pageName1, pageNameXps, flowDoc1);

                        // Wraps the copy's own paginator. The same literal is passed for both
                        // header and footer text, followed by the copy's page height and width.
                        HeaderFooterDocumentPaginator paginator = new HeaderFooterDocumentPaginator((flowDoc1 as IDocumentPaginatorSource).DocumentPaginator, flowDoc1, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator", flowDoc1.PageHeight, flowDoc1.PageWidth);

                        // FileMode.Create replaces any existing file. The using statements dispose
                        // the XpsDocument, then the package, then the stream, so the package is
                        // finished before the file handle closes.
                        using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Write))
                        using (Package package = System.IO.Packaging.Package.Open(fs, FileMode.Create, FileAccess.ReadWrite))
                        using (var doc = new System.Windows.Xps.Packaging.XpsDocument(package, System.IO.Packaging.CompressionOption.Maximum))
                        {
                            XpsPackagingPolicy packagingPolicy = new XpsPackagingPolicy(doc);
                            // The false argument turns batch mode off; SaveAsXaml then writes
                            // every page the paginator produces into the package.
                            XpsSerializationManager rsm = new XpsSerializationManager(packagingPolicy, false);
                            rsm.SaveAsXaml(paginator);
                        }
                    }
                    catch
                    {
                        // The second attempt rebuilds the copy and reapplies the paper settings
                        // from scratch. It then hands the page viewer, not a paginator, to the
                        // saver helper and ignores the helper's return value.
                        try
                        {
                            FlowDocumentPageViewer fdpv;
                            FlowDocument flowDoc1;

                            fdpv = new FlowDocumentPageViewer();
                            flowDoc1 = new FlowDocument();
                            System.IO.MemoryStream stream = new System.IO.MemoryStream();
                            System.Windows.Markup.XamlWriter.Save(flowDoc, stream);
                            stream.Seek(0, System.IO.SeekOrigin.Begin);
                            flowDoc1 = System.Windows.Markup.XamlReader.Load(stream) as FlowDocument;

                            fdpv.Document = flowDoc1;
                            flowDoc1.TextAlignment = flowDoc.TextAlignment;

                            TextBox pageName, pageName1, pageNameXps;

                            pageName = new TextBox();
                            pageName1 = new TextBox();
                            pageNameXps = new TextBox();

                            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
                            if (key == null)
                            {
                                return;
                            }
                            pageName.Text = (string)key.GetValue("Paper", "A4");
                            pageName1.Text = (string)key.GetValue("Color1", "#FFF");
                            pageNameXps.Text = (string)key.GetValue("Color2", "#3880");

                            _printClass.SelectXpsPaper(pageName, pageName1, pageNameXps, flowDoc1);

                            _lanlavioSaver.SaveFlowToFile(fileName, fdpv, _mainWindow);
                        }
                        catch
                        {
                            // Reached only after both writes have thrown. The message is shown
                            // first, and then a third attempt prints instead of saving.
                            string czCaption = "SelbeTix";
                            MessageBox.Show("You need administrator privilages.\n\n" +
                                            "Solution: Try to create with Microsoft XPS Document Writer. Close this message box, then choose Microsoft XPS Document Writer." ,
                                            czCaption, MessageBoxButton.OK, MessageBoxImage.Asterisk);

                            try
                            {
                                FlowDocumentPageViewer fdpv;
                                FlowDocument flowDoc1;

                                fdpv = new FlowDocumentPageViewer();
                                flowDoc1 = new FlowDocument();
                                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                                System.Windows.Markup.XamlWriter.Save(flowDoc, stream);
                                stream.Seek(0, System.IO.SeekOrigin.Begin);
                                flowDoc1 = System.Windows.Markup.XamlReader.Load(stream) as FlowDocument;

                                fdpv.Document = flowDoc1;
                                flowDoc1.TextAlignment = flowDoc.TextAlignment;

                                TextBox pageName, pageName1, pageNameXps;

                                pageName = new TextBox();
                                pageName1 = new TextBox();
                                pageNameXps = new TextBox();

                                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
                                if (key == null)
                                {
                                    return;
                                }
                                pageName.Text = (string)key.GetValue("Paper", "A4");
                                pageName1.Text = (string)key.GetValue("Color1", "#FFF");
                                pageNameXps.Text = (string)key.GetValue("Color2", "#3880");

                                _printClass.SelectXpsPaper(pageName, pageName1, pageNameXps, flowDoc1);

                                HeaderFooterDocumentPaginator paginator = new HeaderFooterDocumentPaginator((flowDoc1 as IDocumentPaginatorSource).DocumentPaginator, flowDoc1, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator", flowDoc1.PageHeight, flowDoc1.PageWidth);
                                // The dialog is kept in the printDlg field. ShowDialog returns a
                                // nullable bool, and GetValueOrDefault turns a missing result into
                                // false, so pages go to the printer only when the user confirms.
                                // Anything thrown here falls into the empty catch, so this last
                                // attempt fails silently.
                                printDlg = new PrintDialog();
                                if ((bool)printDlg.ShowDialog().GetValueOrDefault())
                                {
                                    printDlg.PrintDocument(
                                        paginator,
                                        "SelbeTix");
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                else if (fileName.EndsWith(".xaml") && !fileName.EndsWith(".dxaml"))
                {
                    // SetMediaState runs before the write and SetMediaStateToManual after it,
                    // bracketing the save.
                    SetMediaState();
                    // Column layout and a 26-unit page padding are set on the live document so
                    // that the saved markup carries them. Afterwards only the padding is set back
                    // to 0. The column gap, width, flexibility and rule width stay on the editor's
                    // document.
                    flowDoc.ColumnGap = 26.0;
                    flowDoc.ColumnWidth = 260.0;
                    flowDoc.PagePadding = new Thickness(26.0);
                    flowDoc.IsColumnWidthFlexible = true;
                    flowDoc.ColumnRuleWidth = 0.5;
                    // If Save throws, the padding reset and SetMediaStateToManual are skipped, and
                    // the outer catch reports the error.
                    FileStream fs = new FileStream(fileName, FileMode.Create);
                    XamlWriter.Save(flowDoc, fs);
                    fs.Close();
                    fs = null;
                    flowDoc.PagePadding = new Thickness(0.0);
                    SetMediaStateToManual();
                }
                else if (fileName.EndsWith(".dxaml"))
                {
                    // The XamlPackage data format saves the whole content range as a package that
                    // can hold the markup together with embedded resources such as images.
                    TextRange range = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                    FileStream fs = new FileStream(fileName, FileMode.Create);
                    range.Save(fs, DataFormats.XamlPackage);
                    fs.Close();
                }
                else if (fileName.EndsWith(".rtf"))
                {
                    TextRange range = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                    FileStream fs = new FileStream(fileName, FileMode.Create);
                    range.Save(fs, DataFormats.Rtf);
                    fs.Close();
                }
                else if (fileName.EndsWith(".doc"))
                {
                    // .doc uses the same RTF data format as .rtf, so the file holds RTF content
                    // under a different extension.
                    TextRange range = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                    FileStream fs = new FileStream(fileName, FileMode.Create);
                    range.Save(fs, DataFormats.Rtf);
                    fs.Close();
                }
                else if (fileName.EndsWith(".txt"))
                {
                    // The Text data format keeps only the characters, so formatting and images are
                    // not written.
                    TextRange range = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                    FileStream fs = new FileStream(fileName, FileMode.Create);
                    range.Save(fs, DataFormats.Text);
                    fs.Close();
                }
                else if (fileName.EndsWith(".xml"))
                {
                    // Word XML output goes through a separate serializer. It is given the start
                    // and end positions of the whole content rather than a TextRange.
                    WordXmlSerializer.SaveToFile(fileName, flowDoc.ContentStart, flowDoc.ContentEnd);
                }
                else if (fileName.EndsWith(".html"))
                {
                    // HTML export pages a XAML copy, as XPS does, but without the registry paper
                    // settings. The writer gets the copy's paginator and the open stream, which is
                    // closed once Write returns.
                    FlowDocumentPageViewer fdpv = new FlowDocumentPageViewer();
                    FlowDocument flowDoc1 = new FlowDocument();
                    System.IO.MemoryStream stream = new System.IO.MemoryStream();
                    System.Windows.Markup.XamlWriter.Save(flowDoc, stream);
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    flowDoc1 = System.Windows.Markup.XamlReader.Load(stream) as FlowDocument;

                    fdpv.Document = flowDoc1;
                    flowDoc1.TextAlignment = flowDoc.TextAlignment;

                    FileStream fs = new FileStream(fileName, FileMode.Create);

                    HtmlSerializerWriter htmlSerializer = new HtmlSerializerWriter(fs);
                    DocumentPaginator docPaginator = (flowDoc1 as IDocumentPaginatorSource).DocumentPaginator;
                    htmlSerializer.Write(docPaginator);

                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                // ex.ToString includes the exception type, message and stack trace. The caption is
                // the window's runtime type name.
                MessageBox.Show(
                    "Error occurred during a conversion to this file format: " + fileName + "\n" +
                    ex.ToString(),
                    this.GetType().Name, 
                    MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Saves through the Document object, then copies its DisplayName into the main window
        /// title so the title shows the name in use after the save.
        /// </summary>
        void SerializeCommand(object sender, RoutedEventArgs e)
        {
            Document.SaveOther();
            _mainWindow.Title = Document.DisplayName;
        }

        /// <summary>
        /// Passing null makes SaveFlowDocumentAsFile ask the user for a location.
        /// </summary>
        void SerializeReaderCommand(object sender, RoutedEventArgs e)
        {
            SaveFlowDocumentAsFile(null);
        }

        /// <summary>
        /// Returns false when the user cancels the dialog; otherwise returns whatever the saver
        /// helper reports for writing the reader view's document. RegisterSerializer runs on every
        /// path, before the helper's filter text is read for the dialog.
        /// </summary>
        bool SaveFlowDocumentAsFile(string fileName)
        {
            _lanlavioSaver.RegisterSerializer();
            if (fileName == null)
            {   // No file name was given that is the save location, so we need to ask for one
                Microsoft.Win32.SaveFileDialog saveDlg = new Microsoft.Win32.SaveFileDialog();
                saveDlg.CheckFileExists = false;
                // The helper's plug-in filter comes first, and Word XML is appended as one more
                // choice.
                saveDlg.Filter = _lanlavioSaver.PlugInFileFilter + "|Word XML Document (*.xml)|*.xml";
                bool retVal = (bool)saveDlg.ShowDialog(null);  // Modal secondary loop
                if (retVal == false)
                    return false;   // User pressed Cancel

                // Get the path and the file name of the file that is to be saved
                fileName = saveDlg.FileName;
            }

            // Saves this._docReader, the reader view, not the rich text box, under either the
            // given name or the chosen one.
            return _lanlavioSaver.SaveFlowToFile(fileName, this._docReader, this._mainWindow);
        }

        void DoBeginSpeechCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Speech still queued on the old synthesizer is cancelled before
            // InitializePropertyValues replaces the field with a new instance set from the
            // sliders.
            _speechSynth.SpeakAsyncCancelAll();
            InitializePropertyValues();

            // Picks the text source. If the editing text box is in the hosting panel, the rich
            // document's text is read in Rich mode and the plain box's text otherwise. Failing
            // that, the reader's document is read. If neither is in the panel, nothing is spoken.
            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
            {
                if (_thisApp.CurrentEditingMode == EditingMode.Rich)
                {
                    // TextRange.Text flattens the whole document to plain characters, so
                    // formatting has no effect on what is spoken.
                    var textRange = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
                    _speechSynth.SpeakAsync(textRange.Text);
                }
                else
                    _speechSynth.SpeakAsync(_plainTextBox.Text);
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // The reader must hold a FlowDocument here, because its ContentStart and
                // ContentEnd are used next.
                FlowDocument fd = (_docReader.Document as FlowDocument);

                TextRange textRange = new TextRange(fd.ContentStart, fd.ContentEnd);
                _speechSynth.SpeakAsync(textRange.Text);
            }
        }

        void DoPauseSpeechCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Pause and Resume act on whatever instance the field holds at the time, so after a
            // replacement they control the new synthesizer, not an earlier one.
            _speechSynth.Pause();
        }

        void DoResumeSpeechCommand(object sender, ExecutedRoutedEventArgs e)
        {
            _speechSynth.Resume();
        }

        void DoStopSpeechCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Cancels both the prompt being spoken and any queued ones. The same instance stays in
            // the field and can speak again.
            _speechSynth.SpeakAsyncCancelAll();
        }

        void DoIncreaseVolume(object sender, ExecutedRoutedEventArgs e)
        {
            // A Slider keeps Value between its Minimum and Maximum, so a step at the top limit
            // changes nothing. When the value does change, VolumeSlider_ValueChanged applies it
            // and restarts speech.
            SpeechVolumeSlider.Value += 1;
        }

        void DoDecreaseVolume(object sender, ExecutedRoutedEventArgs e)
        {
            // The step down is also clamped, at Minimum. A real change raises the same
            // ValueChanged handler.
            SpeechVolumeSlider.Value -= 1;
        }

        void DoIncreaseSpeed(object sender, ExecutedRoutedEventArgs e)
        {
            // Raises SpeedSlider_ValueChanged when the value actually moves, which sets the rate
            // and reads the text again from the start.
            SpeedSlider.Value += 1;
        }

        void DoDecreaseSpeed(object sender, ExecutedRoutedEventArgs e)
        {
            // At Minimum the slider ignores the step and no handler runs.
            SpeedSlider.Value -= 1;
        }

        void VolumeSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Current speech is cancelled so that the whole text starts again at the new volume
            // instead of finishing at the old one.
            _speechSynth.SpeakAsyncCancelAll();
            // The cast truncates, so 37.8 becomes 37. SpeechSynthesizer.Volume accepts 0 to 100,
            // so the slider range has to stay inside that.
            _speechSynth.Volume = (int)SpeechVolumeSlider.Value;

            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
            {
                if (_thisApp.CurrentEditingMode == EditingMode.Rich)
                {
                    var textRange = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
                    _speechSynth.SpeakAsync(textRange.Text);
                }
                else
                    _speechSynth.SpeakAsync(_plainTextBox.Text);
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument fd = (_docReader.Document as FlowDocument);

                TextRange textRange = new TextRange(fd.ContentStart, fd.ContentEnd);
                _speechSynth.SpeakAsync(textRange.Text);
            }
        }

        void SpeedSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            _speechSynth.SpeakAsyncCancelAll();
            // Rate accepts -10 to 10. As with volume, the cast drops the fraction, so -2.6 becomes
            // -2.
            _speechSynth.Rate = (int)SpeedSlider.Value;

            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
            {
                if (_thisApp.CurrentEditingMode == EditingMode.Rich)
                {
                    var textRange = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
                    _speechSynth.SpeakAsync(textRange.Text);
                }
                else
                    _speechSynth.SpeakAsync(_plainTextBox.Text);
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument fd = (_docReader.Document as FlowDocument);

                TextRange textRange = new TextRange(fd.ContentStart, fd.ContentEnd);
                _speechSynth.SpeakAsync(textRange.Text);
            }
        }

        /// <summary>
        /// Creates a fresh synthesizer, copies both slider values into it and subscribes the two
        /// slider handlers. DoBeginSpeechCommand cancels the old instance's speech before calling
        /// this. DoSaveSpeech calls it after queueing, so the old instance keeps writing its file.
        /// </summary>
        void InitializePropertyValues()
        {
            _speechSynth = new SpeechSynthesizer();
            _speechSynth.Volume = (int)SpeechVolumeSlider.Value;
            _speechSynth.Rate = (int)SpeedSlider.Value;

            SpeechVolumeSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(VolumeSlider_ValueChanged);
            SpeedSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(SpeedSlider_ValueChanged);

            _speechSynth.SpeakAsyncCancelAll();
        }

        /// <summary>
        /// Sends the same text choice as DoBeginSpeechCommand into a wave file instead of the
        /// speakers, using the current synthesizer. That instance finishes in the background while
        /// a new synthesizer takes its place in the field for later playback.
        /// </summary>
        void DoSaveSpeech(object sender, ExecutedRoutedEventArgs e)
        {
            _speechSynth.SpeakAsyncCancelAll();

            Forms.SaveFileDialog speechSaveFile = new Forms.SaveFileDialog();
            // OverwritePrompt asks before an existing file is replaced, and the filter offers only
            // .wav.
            speechSaveFile.OverwritePrompt = true;
            speechSaveFile.Filter = "Wave Files (*.wav)|*.wav";

            if (speechSaveFile.ShowDialog() == Forms.DialogResult.OK)
            {
                // This has to come before the SpeakAsync calls, so that the queued prompts are
                // rendered into the file.
                _speechSynth.SetOutputToWaveFile(speechSaveFile.FileName);

                if (textBoxHostingPanel.Children.Contains(_currentTextBox))
                {
                    if (_thisApp.CurrentEditingMode == EditingMode.Rich)
                    {
                        var textRange = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
                        _speechSynth.SpeakAsync(textRange.Text);
                    }
                    else
                        _speechSynth.SpeakAsync(_plainTextBox.Text);
                }
                else if (textBoxHostingPanel.Children.Contains(_docReader))
                {
                    FlowDocument fd = (_docReader.Document as FlowDocument);

                    TextRange textRange = new TextRange(fd.ContentStart, fd.ContentEnd);
                    _speechSynth.SpeakAsync(textRange.Text);
                }

                // The instance writing the wave file is released once its last queued prompt is
                // done, which closes and completes the file.
                SpeechSynthesizer fileSynth = _speechSynth;
                // lastPrompt is still null while the text prompts are queued and may be
                // completing. The null check makes the handler ignore those completions.
                Prompt lastPrompt = null;
                fileSynth.SpeakCompleted += (s, args) =>
                {
                    if (lastPrompt != null && args.Prompt == lastPrompt)
                        fileSynth.Dispose();
                };
                // The empty prompt is queued after the text and after the handler is attached.
                // Prompts finish in order, so its completion means the file holds everything
                // spoken before it.
                lastPrompt = fileSynth.SpeakAsync(string.Empty);

                // From here on, Pause, Resume and new speech go to the new instance and never
                // touch the one writing the file.
                InitializePropertyValues();
            }
        }

        /// <summary>
        /// Stores the menu item's checked state under iSpeak as a DWORD, 1 for checked and 0
        /// otherwise. It then reads the value back, with 0 as the default, to set the check mark.
        /// If opening or creating the key returns null, nothing is stored.
        /// </summary>
        void OpenSpeakCommand(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
            if (key == null)
            {
                return;
            }

            key.SetValue("iSpeak", this._speakMenu.IsChecked ? 1 : 0, Microsoft.Win32.RegistryValueKind.DWord);

            this._speakMenu.IsChecked = (int)key.GetValue("iSpeak", 0) == 1;
        }

        /// <summary>
        /// Presets 1 to 5 differ only in the row count passed as czRows, from "6" up to "10". Every
        /// other argument, including "6" header rows and the color names, is the same. These five
        /// target the rich text box reached through _thisApp.editor, while presets 6 to 12 pass
        /// this window's _richTextBox.
        /// </summary>
        void DoTableCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            string czColor = "Maroon", czHeaderRows = "6", czRows = "6", czColor1 = "SaddleBrown",
                   czRowBackColor1 = "White", czRowBackColor2 = "Lavender", czHeaderBackColor = "White",
                   czFooterBackColor = "White", czBorderColor = "White";

            _lanlavioTable.GetTable1(_table1, this._thisApp.editor._richTextBox,
                                czHeaderRows, czRows,
                                czColor, czColor1,
                                czRowBackColor1, czRowBackColor2, czHeaderBackColor,
                                czFooterBackColor, czBorderColor);
        }

        void DoTableCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            // Seven rows; otherwise identical to DoTableCommand1.
            string czColor = "Maroon", czHeaderRows = "6", czRows = "7", czColor1 = "SaddleBrown",
                    czRowBackColor1 = "White", czRowBackColor2 = "Lavender", czHeaderBackColor = "White",
                    czFooterBackColor = "White", czBorderColor = "White";

            _lanlavioTable.GetTable1(_table1, this._thisApp.editor._richTextBox,
                                czHeaderRows, czRows,
                                czColor, czColor1,
                                czRowBackColor1, czRowBackColor2, czHeaderBackColor,
                                czFooterBackColor, czBorderColor);
        }

        void DoTableCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            string czColor = "Maroon", czHeaderRows = "6", czRows = "8", czColor1 = "SaddleBrown",
                    czRowBackColor1 = "White", czRowBackColor2 = "Lavender", czHeaderBackColor = "White",
                    czFooterBackColor = "White", czBorderColor = "White";

            _lanlavioTable.GetTable1(_table1, this._thisApp.editor._richTextBox,
                                czHeaderRows, czRows,
                                czColor, czColor1,
                                czRowBackColor1, czRowBackColor2, czHeaderBackColor,
                                czFooterBackColor, czBorderColor);
        }

        void DoTableCommand4(object sender, ExecutedRoutedEventArgs e)
        {
            // Nine rows; the remaining strings match the other four presets that call GetTable1.
            string czColor = "Maroon", czHeaderRows = "6", czRows = "9", czColor1 = "SaddleBrown",
                    czRowBackColor1 = "White", czRowBackColor2 = "Lavender", czHeaderBackColor = "White",
                    czFooterBackColor = "White", czBorderColor = "White";

            _lanlavioTable.GetTable1(_table1, this._thisApp.editor._richTextBox,
                                czHeaderRows, czRows,
                                czColor, czColor1,
                                czRowBackColor1, czRowBackColor2, czHeaderBackColor,
                                czFooterBackColor, czBorderColor);
        }

        void DoTableCommand5(object sender, ExecutedRoutedEventArgs e)
        {
            string czColor = "Maroon", czHeaderRows = "6", czRows = "10", czColor1 = "SaddleBrown",
                    czRowBackColor1 = "White", czRowBackColor2 = "Lavender", czHeaderBackColor = "White",
                    czFooterBackColor = "White", czBorderColor = "White";

            _lanlavioTable.GetTable1(_table1, this._thisApp.editor._richTextBox,
                                czHeaderRows, czRows,
                                czColor, czColor1,
                                czRowBackColor1, czRowBackColor2, czHeaderBackColor,
                                czFooterBackColor, czBorderColor);
        }

        void DoTableCommand6(object sender, ExecutedRoutedEventArgs e)
        {
            // Preset 6 calls its own helper method with a shorter argument list: "6", "11" and
            // three color names.
            _lanlavioTable.GetTable6(_table1, _richTextBox, "6", "11", "Maroon", "SaddleBrown", "White");
        }

        void DoTableCommand7(object sender, ExecutedRoutedEventArgs e)
        {
            // Presets 7 to 12 pass only the shared table and the text box, so every other setting
            // comes from the helper method named for each preset.
            _lanlavioTable.GetTable7(_table1, _richTextBox);
        }

        void DoTableCommand8(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioTable.GetTable8(_table1, _richTextBox);
        }

        void DoTableCommand9(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioTable.GetTable9(_table1, _richTextBox);
        }

        void DoTableCommand10(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioTable.GetTable10(_table1, _richTextBox);
        }

        void DoTableCommand11(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioTable.GetTable11(_table1, _richTextBox);
        }

        void DoTableCommand12(object sender, ExecutedRoutedEventArgs e)
        {            
            _lanlavioTable.GetTable12(_table1, _richTextBox);
        }

        void DoCustomTableCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The dialog is modal with this window as owner. ShowDialog blocks until it closes,
            // and its result is not used.
            TableCreator tableCreate = new TableCreator();
            tableCreate.Owner = this;
            tableCreate.ShowDialog();
        }

        void DoPrintFigureLeftCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            // The figure commands form a three-by-three grid. Command1, 2 and 3 map to top, center
            // and bottom placement, and Left, Center and Right to the horizontal position. The
            // Print and View variants call matching helper methods on the same rich text box.
            _lanlavioFigure.GetPrintFigureTopLeft(_richTextBox);
        }

        void DoPrintFigureCenterCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetPrintFigureTopCenter(_richTextBox);
        }

        void DoPrintFigureRightCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetPrintFigureTopRight(_richTextBox);
        }

        void DoViewFigureLeftCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetViewFigureTopLeft(_richTextBox);
        }

        void DoViewFigureCenterCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetViewFigureTopCenter(_richTextBox);
        }

        void DoViewFigureRightCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetViewFigureTopRight(_richTextBox);
        }

        /// <summary>
        /// Command2 handlers select the middle row of the grid.
        /// </summary>
        void DoPrintFigureLeftCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetPrintFigureCenterLeft(_richTextBox);
        }

        void DoPrintFigureCenterCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetPrintFigureCenterCenter(_richTextBox);
        }

        void DoPrintFigureRightCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetPrintFigureCenterRight(_richTextBox);
        }

        void DoViewFigureLeftCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetViewFigureCenterLeft(_richTextBox);
        }

        void DoViewFigureCenterCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetViewFigureCenterCenter(_richTextBox);
        }

        void DoViewFigureRightCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetViewFigureCenterRight(_richTextBox);
        }

        /// <summary>
        /// Command3 handlers select the bottom row, with the helper names used as they stand.
        /// </summary>
        void DoPrintFigureLeftCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetPrintFigureBottomLeft(_richTextBox);
        }

        void DoPrintFigureCenterCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetPrintFigureBottonCenter(_richTextBox);
        }

        void DoPrintFigureRightCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetPrintFigureBottomRight(_richTextBox);
        }

        void DoViewFigureLeftCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetViewFigureBottomLeft(_richTextBox);
        }

        void DoViewFigureCenterCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetViewFigureBottomCenter(_richTextBox); 
        }

        void DoViewFigureRightCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            _lanlavioFigure.GetViewFigureBottomRight(_richTextBox);
        }

        void DoChangeMediaStdr(object sender, ExecutedRoutedEventArgs e)
        {
            // Each media handler passes its media element to the matching Get method and then
            // refreshes that element's button label. The empty catch discards any exception from
            // either call, so failures are silent.
            try
            {
                GetMediaStdr(mediaStandard);

                SetButtonStandardContent();
            }
            catch
            {
            }
        }

        void DoChangeMediaTab(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaTab(mediaTab);

                SetButtonTabContent();
            }
            catch
            {
            }
        }

        void DoChangeMediaInk(object sender, ExecutedRoutedEventArgs e)
        {
            // The ink handlers, here and in DoChangeMediaExpInk, refresh no button label.
            try
            {
                GetMediaInk(mediaInk);
            }
            catch
            {
            }
        }

        void DoChangeMediaText(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaText(mediaText);

                SetButtonTextContent();
            }
            catch
            {
            }
        }

        void DoChangeMediaImage(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaImage(mediaImage);

                SetButtonImageContent();
            }
            catch
            {
            }
        }

        void DoChangeMediaAll(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaAll(mediaAll);

                SetButtonAllContent();
            }
            catch
            {
            }
        }

        void DoChangeMediaExpStdr(object sender, ExecutedRoutedEventArgs e)
        {
            // The Exp handlers follow the same pattern for the expMedia elements and their own
            // label methods.
            try
            {
                GetMediaExpStdr(expMediaStandard);

                SetButtonExpStandardContent();
            }
            catch
            {
            }
        }

        void DoChangeMediaExpTab(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaExpTab(expMediaTab);

                SetButtonExpTabContent();
            }
            catch
            {
            }
        }

        void DoChangeMediaExpInk(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaExpInk(expMediaInk);
            }
            catch
            {
            }
        }

        void DoChangeMediaExpText(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaExpText(expMediaText);

                SetButtonExpTextContent();
            }
            catch
            {
            }
        }

        void DoChangeMediaExpImage(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaExpImage(expMediaImage);

                SetButtonExpImageContent();
            }
            catch
            {
            }
        }

        void DoChangeMediaExpAll(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaExpAll(expMediaAll);

                SetButtonExpAllContent();
            }
            catch
            {
            }
        }

        void SetButtonStandardContent()
        {
            // The label shows the action the button would take. Play shows "Pause"; Pause or Stop
            // show "Play". Any other LoadedBehavior, such as Manual or Close, leaves the label as
            // it was.
            if (mediaStandard.LoadedBehavior == System.Windows.Controls.MediaState.Play)
            {
                buttonStandard.Content = "Pause";
            }
            else if (mediaStandard.LoadedBehavior == System.Windows.Controls.MediaState.Pause)
            {
                buttonStandard.Content = "Play";
            }
            else if (mediaStandard.LoadedBehavior == System.Windows.Controls.MediaState.Stop)
            {
                buttonStandard.Content = "Play";
            }
        }
    }
}
