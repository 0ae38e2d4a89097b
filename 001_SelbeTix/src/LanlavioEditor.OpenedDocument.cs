/*
 * Sets up the editor window for each kind of opened document and loads its content. Per-format
 * setup methods choose which view sits in textBoxHostingPanel (the DocumentViewer resource, the
 * FlowDocumentPageViewer resource, or an editor through SetTextMode) and switch a long list of
 * toolbar and menu controls on or off. The Get...Range loaders push _doc.Content into a TextRange
 * and fall back to plain mode showing the raw content when the range ends up empty or loading
 * throws. The annotation methods share _annService, _annStream and _annStore, so one store at a
 * time is attached, and the XPS thumbnail helpers pass their work along through out parameters.
 * Selection, caret and text properties route every read and write through
 * _thisApp.CurrentEditingMode, and the media methods wire up a MediaElement found by name in
 * flowDoc.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Annotations.Storage;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;
namespace SelbeTix
{
    public partial class LanlavioEditor : Window
    {

        // Methods to control containers of TextBoxes or to control elements of form

        private void SetPropertyOpenXPSFile()
        {

            // Every possible content host is removed before the viewer is added, so the panel
            // never ends up holding the new viewer alongside an editor or the flow reader from a
            // previous document.
            textBoxHostingPanel.Children.Remove(_currentTextBox);
            textBoxHostingPanel.Children.Remove(_docReader);
            textBoxHostingPanel.Children.Remove(_docViewer);
            textBoxHostingPanel.Children.Remove(host);



            // The viewer is looked up in application resources by key and cast; _docViewer keeps
            // the reference so later Remove calls and SetXpsAnnotations work on the same element.
            _docViewer = (DocumentViewer)_thisApp.Resources["docViewer"];

           


            textBoxHostingPanel.Children.Add(_docViewer);
            DockPanel.SetDock(_docViewer, Dock.Bottom);

            // This mode clears the toolbar effect that SetPropertyOpenXamlFile installs, so
            // switching from a XAML document back to XPS drops the shadow.
            toolBar1.BitmapEffect = null;         
        
            // With the fixed-page viewer shown, the formatting, saving, find, speech, print setup,
            // insert and media controls are switched off; New and Open stay enabled so another
            // file can be opened, and MenuProperty and MenuSignature are enabled only in this
            // mode.
            _richTextMenu.IsChecked = false;
            GrowBar.IsEnabled = false;
            ShrinkBar.IsEnabled = false;
            IncreaseBar.IsEnabled = false;
            DecreaseBar.IsEnabled = false;
            AlignLeftBar.IsEnabled = false;
            AlignCenterBar.IsEnabled = false;
            AlignRightBar.IsEnabled = false;
            JustifyBar.IsEnabled = false;
            BoldBar.IsEnabled = false;
            ItalicBar.IsEnabled = false;
            UnderBar.IsEnabled = false;
            BulletsBar.IsEnabled = false;
            NumberingBar.IsEnabled = false;
            _richCheckBox.IsChecked = false;
           
            AllowDrop = true;
            _spellChecked.IsEnabled = false;
            NewBar.IsEnabled = true;
            OpenBar.IsEnabled = true;
            SaveBar.IsEnabled = false;
            CutBar.IsEnabled = false;
            PasteBar.IsEnabled = false;
            UndoBar.IsEnabled = false;
            RedoBar.IsEnabled = false;
            SaveMenu.IsEnabled = false;
            SaveAsMenu.IsEnabled = false;
            _find.IsEnabled = false;
            _findNext.IsEnabled = false;
            _replace.IsEnabled = false;
            _delete.IsEnabled = false;
            TimeDateMenu.IsEnabled = false;
            _wordWrapMenu.IsEnabled = false;
            _spellChecked.IsEnabled = false;
            _statusBarMenu.IsEnabled = false;
            SaveOtherMenu.IsEnabled = false;
            ConvertToMenu.IsEnabled = false;
            // Hidden keeps the status bar's layout slot, unlike the StatusBarVisible setter, which
            // uses Collapsed.
            STATUS_BAR.Visibility = Visibility.Hidden;

            MenuProperty.IsEnabled = true;
            MenuSignature.IsEnabled = true;

            _speechMenuStart.IsEnabled = false;
            _speechMenuPause.IsEnabled = false;
            _SpeechMenuResume.IsEnabled = false;
            _speechMenuStop.IsEnabled = false;

            _speechMenuDeSpd.IsEnabled = false;
            _speechMenuDeVol.IsEnabled = false;
            _speechMenuInSpd.IsEnabled = false;
            _speechMenuInVol.IsEnabled = false;
            _speechMenuSave.IsEnabled = false;

            PrintSetupMenu.IsEnabled = false;
            PrintSetupBar.IsEnabled = false;
            colorBottomBox.IsEnabled = false;
            colorTopBox.IsEnabled = false;

            richColorBox.IsEnabled = false;
            fontFamilyBox.IsEnabled = false;
            fontSizeBox.IsEnabled = false;
            fontColorBox.IsEnabled = false;
            PictureBar.IsEnabled = false;
            MediaBar.IsEnabled = false;

            _inkMenuHost.IsEnabled = false;
            _boxMenu.IsEnabled = false;
            _checkMenu.IsEnabled = false;
            _tabMenu.IsEnabled = false;
            _customMenu.IsEnabled = false;
            _expMenu.IsEnabled = false;
            _expCustomMenu.IsEnabled = false;

            PreviewMenu.IsEnabled = false;
            DocPreviewBar.IsEnabled = false;

            // These two boxes are always toggled opposite each other: this mode shows richColorBox
            // (while disabled) and the XAML mode shows columnBrushBox.
            columnBrushBox.Visibility = Visibility.Hidden;
            richColorBox.Visibility = Visibility.Visible;

            _blockMenu.IsEnabled = false;
            _backImageMenu.IsEnabled = false;
            _figureMenu.IsEnabled = false;
            _floaterMenu.IsEnabled = false;
            rSelectiontextBox.IsEnabled = false;
            fFamilytextBox.IsEnabled = false;
            fSizetextBox.IsEnabled = false;
            fGroundtextBox.IsEnabled = false;
            _tableMenu.IsEnabled = false;

            PlayBar.IsEnabled = false;
            PauseBar.IsEnabled = false;
            _spacingMenu.IsEnabled = false;
            _videoBackMenu.IsEnabled = false;
            _mediaMenu.IsEnabled = false;
            _pictureMenu.IsEnabled = false;
            _customTableMenu.IsEnabled = false;
            _styleMenu.IsEnabled = false;
            masterVolumeMenu.IsEnabled = false;
            // Lowering opacity greys the volume menu out visually on top of disabling it;
            // SetPropertyOpenXamlFile restores it to 1.0.
            masterVolumeMenu.Opacity = 0.2;
        }


        
        private void SetPropertyOpenXamlFile()
        {

           
            // Same clearing step as the XPS mode, so only the flow reader added below is present
            // among the four hosts.
            textBoxHostingPanel.Children.Remove(_currentTextBox);
            textBoxHostingPanel.Children.Remove(_docViewer);
            textBoxHostingPanel.Children.Remove(_docReader);
            textBoxHostingPanel.Children.Remove(host);



            // Same resource lookup pattern with the key "docReader"; _docReader is later used for
            // speech, annotations and removal.
            _docReader = (FlowDocumentPageViewer)_thisApp.Resources["docReader"];


            textBoxHostingPanel.Children.Add(_docReader);
            DockPanel.SetDock(_docReader, Dock.Bottom);

            // A shallow drop shadow is put on the toolbar only in this mode; the XPS and rich-text
            // modes set BitmapEffect back to null.
            toolBar1.BitmapEffect = new DropShadowBitmapEffect()
                {ShadowDepth = 0.9};


            _richTextMenu.IsChecked = false;
            GrowBar.IsEnabled = false;
            ShrinkBar.IsEnabled = false;
            IncreaseBar.IsEnabled = false;
            DecreaseBar.IsEnabled = false;

            // Flow documents keep alignment, bold and italic, while underline, bullets and
            // numbering stay off.
            AlignLeftBar.IsEnabled = true;
            AlignCenterBar.IsEnabled = true;
            AlignRightBar.IsEnabled = true;
            JustifyBar.IsEnabled = true;
            BoldBar.IsEnabled = true;
            ItalicBar.IsEnabled = true;

            UnderBar.IsEnabled = false;
            BulletsBar.IsEnabled = false;
            NumberingBar.IsEnabled = false;

            _richCheckBox.IsChecked = false;

            AllowDrop = true;
            _spellChecked.IsEnabled = false;
            _delete.IsEnabled = false;
            NewBar.IsEnabled = true;
            OpenBar.IsEnabled = true;
            // Saving and conversion are available for XAML documents, unlike the XPS mode where
            // both save commands are disabled.
            SaveBar.IsEnabled = true;
            CutBar.IsEnabled = false;
            PasteBar.IsEnabled = false;
            UndoBar.IsEnabled = false;
            RedoBar.IsEnabled = false;
            SaveMenu.IsEnabled = true;
            SaveAsMenu.IsEnabled = true;
            _find.IsEnabled = false;
            _findNext.IsEnabled = false;
            _replace.IsEnabled = false;

            TimeDateMenu.IsEnabled = false;
            _wordWrapMenu.IsEnabled = false;
            _spellChecked.IsEnabled = false;
            _statusBarMenu.IsEnabled = false;
            SaveOtherMenu.IsEnabled = false;
            // ConvertToMenu is enabled here but disabled in the XPS mode.
            ConvertToMenu.IsEnabled = true;
            STATUS_BAR.Visibility = Visibility.Hidden;
            // Property and signature menus are the reverse of the XPS mode: off here, on there.
            MenuProperty.IsEnabled = false;
            MenuSignature.IsEnabled = false;
            // Every speech command is enabled here; SetSpeechMethods can read a flow document
            // because it checks for _docReader in the panel.
            _speechMenuStart.IsEnabled = true;
            _speechMenuPause.IsEnabled = true;
            _SpeechMenuResume.IsEnabled = true;
            _speechMenuStop.IsEnabled = true;

            _speechMenuDeSpd.IsEnabled = true;
            _speechMenuDeVol.IsEnabled = true;
            _speechMenuInSpd.IsEnabled = true;
            _speechMenuInVol.IsEnabled = true;
            _speechMenuSave.IsEnabled = true;
            PrintSetupMenu.IsEnabled = true;
            PrintSetupBar.IsEnabled = true;
            colorBottomBox.IsEnabled = true;
            colorTopBox.IsEnabled = true;

            // Only the font colour box stays usable; family and size boxes remain disabled for
            // flow documents.
            richColorBox.IsEnabled = false;
            fontFamilyBox.IsEnabled = false;
            fontSizeBox.IsEnabled = false;
            fontColorBox.IsEnabled = true;
            PictureBar.IsEnabled = true;
            MediaBar.IsEnabled = true;
            _inkMenu.IsEnabled = true;
            _boxMenu.IsEnabled = true;
            _checkMenu.IsEnabled = true;
            _tabMenu.IsEnabled = true;
            _customMenu.IsEnabled = true;
            _expMenu.IsEnabled = true;
            _expCustomMenu.IsEnabled = true;
            PreviewMenu.IsEnabled = true;
            DocPreviewBar.IsEnabled = true;

            // Reverse of the XPS mode: the column brush box is shown and richColorBox is hidden.
            columnBrushBox.Visibility = Visibility.Visible;
            richColorBox.Visibility = Visibility.Hidden;

            _blockMenu.IsEnabled = true;
            _backImageMenu.IsEnabled = true;
            // Figure, floater, table and the selection text boxes stay off even though block and
            // background image menus are on.
            _figureMenu.IsEnabled = false;
            _floaterMenu.IsEnabled = false;
            rSelectiontextBox.IsEnabled = false;
            fFamilytextBox.IsEnabled = false;
            fSizetextBox.IsEnabled = false;
            fGroundtextBox.IsEnabled = false;
            _tableMenu.IsEnabled = false;

            // _customTableMenu is not set in this method, so it keeps whatever state the previous
            // mode left it in.
            PlayBar.IsEnabled = true;
            PauseBar.IsEnabled = true;
            _spacingMenu.IsEnabled = true;
            _videoBackMenu.IsEnabled = true;
            _mediaMenu.IsEnabled = true;
            _pictureMenu.IsEnabled = true;
            _styleMenu.IsEnabled = false;
            masterVolumeMenu.IsEnabled = true;
            // Full opacity undoes the 0.2 set by SetPropertyOpenXPSFile.
            masterVolumeMenu.Opacity = 1.0;

        }




        /// <summary>
        /// Rich-text setup adds no control itself: after clearing all four hosts it checks both
        /// rich toggles so they agree with the mode, then leaves the rest to
        /// SetTextMode(EditingMode.Rich, false).
        /// </summary>
        private void SetPropertyOpenDocFile()
        {
            textBoxHostingPanel.Children.Remove(_docViewer);
            textBoxHostingPanel.Children.Remove(_docReader);
            textBoxHostingPanel.Children.Remove(_currentTextBox);
            textBoxHostingPanel.Children.Remove(host);


            // Removes the shadow the XAML mode may have left on the toolbar.
            toolBar1.BitmapEffect = null;

            _richTextMenu.IsChecked = true;
            _richCheckBox.IsChecked = true;
            SetTextMode(EditingMode.Rich, false);
        }




        /// <summary>
        /// Plain fallback: unchecks both rich toggles, switches to plain mode and shows
        /// _doc.Content unchanged; every loader below ends with these same four steps when rich
        /// loading fails.
        /// </summary>
        private void GetOtherRange()
        {
            _richTextMenu.IsChecked = false;
            _richCheckBox.IsChecked = false;
            SetTextMode(EditingMode.Plain, false);
            _plainTextBox.Text = _doc.Content;
        }


        /// <summary>
        /// Hands _doc.Content to TextRange_SetRtf for tr; the result is accepted only if tr is not
        /// empty afterwards, otherwise the raw content is shown as plain text.
        /// </summary>
        private void GetDocRange(TextRange tr)
        {
            try
            {
                _lanlavioRange.TextRange_SetRtf(tr, _doc.Content);
                // Checked after loading, so content that produces no text, for example an empty
                // string, is shown in plain mode rather than as an empty rich page.
                if (tr.IsEmpty)
                {
                    _richTextMenu.IsChecked = false;
                    _richCheckBox.IsChecked = false;
                    SetTextMode(EditingMode.Plain, false);
                    _plainTextBox.Text = _doc.Content;
                }
            }
            catch
            {
                // Any exception, not only a format error, leads to the same plain fallback, and it
                // is neither rethrown nor logged.
                _richTextMenu.IsChecked = false;
                _richCheckBox.IsChecked = false;
                SetTextMode(EditingMode.Plain, false);
                _plainTextBox.Text = _doc.Content;
            }
        }


        /// <summary>
        /// Same accept-or-fall-back pattern as GetDocRange, but the content goes through
        /// TextRange_SetXml instead of TextRange_SetRtf.
        /// </summary>
        private void GetDanxRange(TextRange tr)
        {
            try
            {
                _lanlavioRange.TextRange_SetXml(tr, _doc.Content);

                if (tr.IsEmpty)
                {
                    _richTextMenu.IsChecked = false;
                    _richCheckBox.IsChecked = false;
                    SetTextMode(EditingMode.Plain, false);
                    _plainTextBox.Text = _doc.Content;
                }
            }
            catch
            {
                _richTextMenu.IsChecked = false;
                _richCheckBox.IsChecked = false;
                SetTextMode(EditingMode.Plain, false);
                _plainTextBox.Text = _doc.Content;
            }
        }


        /// <summary>
        /// Body is identical to GetDocRange: TextRange_SetRtf, then the empty check and the plain
        /// fallback.
        /// </summary>
        private void GetDanRange(TextRange tr)
        {
            try
            {
                _lanlavioRange.TextRange_SetRtf(tr, _doc.Content);
                if (tr.IsEmpty)
                {
                    _richTextMenu.IsChecked = false;
                    _richCheckBox.IsChecked = false;
                    SetTextMode(EditingMode.Plain, false);
                    _plainTextBox.Text = _doc.Content;
                }
            }
            catch
            {
                _richTextMenu.IsChecked = false;
                _richCheckBox.IsChecked = false;
                SetTextMode(EditingMode.Plain, false);
                _plainTextBox.Text = _doc.Content;
            }
        }


        /// <summary>
        /// Body is identical to GetDocRange and GetDanRange.
        /// </summary>
        private void GetRtfRange(TextRange tr)
        {
            try
            {
                _lanlavioRange.TextRange_SetRtf(tr, _doc.Content);
                if (tr.IsEmpty)
                {
                    _richTextMenu.IsChecked = false;
                    _richCheckBox.IsChecked = false;
                    SetTextMode(EditingMode.Plain, false);
                    _plainTextBox.Text = _doc.Content;
                }
            }
            catch
            {
                _richTextMenu.IsChecked = false;
                _richCheckBox.IsChecked = false;
                SetTextMode(EditingMode.Plain, false);
                _plainTextBox.Text = _doc.Content;
            }
        }

        

        /// <summary>
        /// Unlike the other loaders, it passes the file name, _richTextBox and _doc to LoadPackage
        /// instead of _doc.Content, yet its fallback still shows _doc.Content as plain text.
        /// </summary>
        private void GetDxamlRange(TextRange range)
        {
            try
            {
                _lanlavioRange.LoadPackage(_doc.FileName, range, _richTextBox, _doc);
                if (range.IsEmpty)
                {
                    _richTextMenu.IsChecked = false;
                    _richCheckBox.IsChecked = false;
                    SetTextMode(EditingMode.Plain, false);
                    _plainTextBox.Text = _doc.Content;
                }
            }
            catch
            {
                _richTextMenu.IsChecked = false;
                _richCheckBox.IsChecked = false;
                SetTextMode(EditingMode.Plain, false);
                _plainTextBox.Text = _doc.Content;
            }
        }




        

        /// <summary>
        /// Acts only while _speakMenu is checked: cancels queued speech, calls
        /// InitializePropertyValues, then speaks the text of whichever view is in the panel; the
        /// XPS viewer has no branch, so nothing is spoken for it.
        /// </summary>
        private void SetSpeechMethods()
        {
            // Start speaking
            if (_speakMenu.IsChecked)
            {
                // SpeakAsync queues prompts, so cancelling first makes a repeat call start over
                // instead of queuing a second copy behind the first.
                _speechSynth.SpeakAsyncCancelAll();
                InitializePropertyValues();

                // Panel membership, not a mode flag, decides which view is read; the editor branch
                // returns first, so the reader is read only when the editor is absent.
                if (textBoxHostingPanel.Children.Contains(_currentTextBox))
                {
                    // In rich mode the whole document is read through a TextRange, giving its text
                    // without formatting; in plain mode the TextBox text is used directly.
                    if (_thisApp.CurrentEditingMode == EditingMode.Rich)
                    {
                        TextRange tr = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
                        _speechSynth.SpeakAsync(tr.Text);
                    }
                    else
                        _speechSynth.SpeakAsync(_plainTextBox.Text);
                    return;
                }
                if (textBoxHostingPanel.Children.Contains(_docReader))
                {
                    // A TextRange over the full flow document yields its plain text for the
                    // synthesizer.
                    FlowDocument flowDoc = _docReader.Document as FlowDocument;
                    TextRange tr = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                    _speechSynth.SpeakAsync(tr.Text);
                    
                    return;
                }
            }
        }



        /// <summary>
        /// Method to annotate xps file
        /// </summary>
        private void SetXpsAnnotations()
        {
            // Attaches an annotation store to the XPS viewer in a file named after the document,
            // e.g. report.xps gets report.xps.annotations.xml beside it.
            try
            {
                //Apply annotation control to xps containers 
                _annService = AnnotationService.GetService(_docViewer);
                string fileNameStr = _doc.FileName;

                // First use on the viewer: release any store the reader still holds through
                // CloseOtherAnnotations, then open or create the file read/write, wrap it in an
                // XmlStreamStore and enable the service on it.
                if (_annService == null) // no service enabled, so lets do it!
                {
                    CloseOtherAnnotations(AnnotationService.GetService(_docReader));
                    // OpenOrCreate keeps annotations saved in an earlier session and creates the
                    // file when there are none.
                    _annStream = new FileStream(fileNameStr + ".annotations.xml", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    _annService = new AnnotationService(_docViewer);
                    _annStore = new XmlStreamStore(_annStream);
                    _annService.Enable(_annStore);
                    // AutoFlush writes each annotation change through to the stream as it is made.
                    _annService.Store.AutoFlush = true;
                }
                else  // Update the annotation state with the new file
                {
                    // The viewer already has a service from a previous XPS file: flush and close
                    // the old stream and disable the old service before a new service and store
                    // are built for the new file.
                    _annStore.Flush();
                    _annStream.Flush();
                    _annStream.Close();
                    _annStore = null;
                    _annService.Disable();

                    _annStream = null;
                    _annStream = new FileStream(fileNameStr + ".annotations.xml", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    _annService = new AnnotationService(_docViewer);
                    _annStore = new XmlStreamStore(_annStream);
                    _annService.Enable(_annStore);
                    _annService.Store.AutoFlush = true;
                }



            }
            catch (UnauthorizedAccessException)
            { //save annotations in user personal folder as it has readonly file attribute
                // When the file beside the document can't be opened, the store goes under the
                // user's Personal folder in Lanlavio Resources/Annotations instead.
                string full_fileName = _doc.FileName;
                // For "D:\Docs\report.xps" the last backslash is at 7, so to_strip is 8 and
                // Substring yields "report.xps"; a path with no backslash gives -1 + 1 = 0 and
                // keeps the whole string.
                int to_strip = full_fileName.LastIndexOf('\\') + 1;
                string fileName = full_fileName.Substring(to_strip);
                fileName.Remove(fileName.LastIndexOf('.'));



                // The service is looked up again because the outer try may have stopped at any
                // step, for example after the old service was disabled, so the branch below
                // follows the current state.
                _annService = AnnotationService.GetService(_docViewer);
                string p = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Lanlavio Resources/Annotations";
                string to_replace = p + "/" + fileName;

                try
                {
                    // CreateDirectory does nothing when the folder already exists, and any failure
                    // here is ignored.
                    DirectoryInfo dir = Directory.CreateDirectory(p);
                }
                catch
                {
                    // don't worry about it.
                }



                // Same two branches as the main path, only with the Personal-folder path.
                if (_annService == null) // no service enabled, so lets do it!
                {
                    CloseOtherAnnotations(AnnotationService.GetService(_docReader));

                    _annStream = new FileStream(to_replace + ".annotations.xml", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    _annService = new AnnotationService(_docViewer);
                    _annStore = new XmlStreamStore(_annStream);
                    _annService.Enable(_annStore);
                    _annService.Store.AutoFlush = true;
                }
                else  // Update the annotation state with the new file
                {
                    _annStore.Flush();
                    _annStream.Flush();
                    _annStream.Close();
                    _annStore = null;
                    _annService.Disable();

                    _annStream = null;
                    _annStream = new FileStream(to_replace + ".annotations.xml", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    _annService = new AnnotationService(_docViewer);
                    _annStore = new XmlStreamStore(_annStream);
                    _annService.Enable(_annStore);
                    _annService.Store.AutoFlush = true;

                }



            }
            catch
            {
            }

        }




        /// <summary>
        /// Method to annotate xaml file
        /// </summary>
        private void SetXamlAnnotations()
        {
            // Mirror of SetXpsAnnotations with the roles swapped: the store is attached to
            // _docReader, and the viewer's service is the one released.
            try
            {
               // Apply annotation control to xaml containers 
                _annService = AnnotationService.GetService(_docReader);
                string fileNameStr = _doc.FileName;

                if (_annService == null) // no service enabled, so lets do it!
                {
                    // Releases the shared store held for the XPS viewer before the reader takes
                    // over _annStream and _annStore.
                    CloseOtherAnnotations(AnnotationService.GetService(_docViewer));
                    _annStream = new FileStream(fileNameStr + ".annotations.xml", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    _annService = new AnnotationService(_docReader);
                    _annStore = new XmlStreamStore(_annStream);
                    _annService.Enable(_annStore);
                    _annService.Store.AutoFlush = true;
                }
                else  // Update the annotation state with the new file
                {
                    // The reader already has a service from an earlier XAML file: close the old
                    // stream and disable the old service before attaching the new file.
                    _annStore.Flush();
                    _annStream.Flush();
                    _annStream.Close();
                    _annStore = null;
                    _annService.Disable();

                    _annStream = null;
                    _annStream = new FileStream(fileNameStr + ".annotations.xml", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    _annService = new AnnotationService(_docReader);
                    _annStore = new XmlStreamStore(_annStream);
                    _annService.Enable(_annStore);
                    _annService.Store.AutoFlush = true;
                }


            }
            catch (UnauthorizedAccessException)
            { //save annotations in user personal folder as it has readonly file attribute
                // Same Personal-folder fallback as for XPS files, with the name taken after the
                // last backslash.
                string full_fileName = _doc.FileName;
                int to_strip = full_fileName.LastIndexOf('\\') + 1;
                string fileName = full_fileName.Substring(to_strip);
                fileName.Remove(fileName.LastIndexOf('.'));



                // Looked up again because the outer try may have stopped partway through either
                // branch.
                _annService = AnnotationService.GetService(_docReader);
                string p = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Lanlavio Resources/Annotations";
                string to_replace = p + "/" + fileName;

                try
                {
                    DirectoryInfo dir = Directory.CreateDirectory(p);
                }
                catch
                {
                    // don't worry about it.
                }



                // Same two branches as the main path, using the Personal-folder path.
                if (_annService == null) // no service enabled, so lets do it!
                {
                    CloseOtherAnnotations(AnnotationService.GetService(_docViewer));

                    _annStream = new FileStream(to_replace + ".annotations.xml", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    _annService = new AnnotationService(_docReader);
                    _annStore = new XmlStreamStore(_annStream);
                    _annService.Enable(_annStore);
                    _annService.Store.AutoFlush = true;
                }
                else  // Update the annotation state with the new file
                {
                    _annStore.Flush();
                    _annStream.Flush();
                    _annStream.Close();
                    _annStore = null;
                    _annService.Disable();

                    _annStream = null;
                    _annStream = new FileStream(to_replace + ".annotations.xml", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    _annService = new AnnotationService(_docReader);
                    _annStore = new XmlStreamStore(_annStream);
                    _annService.Enable(_annStore);
                    _annService.Store.AutoFlush = true;

                }



            }
            catch
            {
            }

        }


        /// <summary>
        /// Flushes and closes the shared annotation stream and disables the service on the other
        /// container, so only one container holds the shared store at a time.
        /// </summary>
        private void CloseOtherAnnotations(AnnotationService otherService)
        {
            // The null checks let this run on first use, when no store or stream has been opened
            // yet.
            if (_annStore != null)
                _annStore.Flush();
            if (_annStream != null)
            {
                _annStream.Flush();
                _annStream.Close();
            }
            // otherService is null when the other view never had a service, and an already
            // disabled service is left alone.
            if (otherService != null && otherService.IsEnabled)
                otherService.Disable();
            // Clearing both fields marks the shared store as released; the calling method assigns
            // new ones right after.
            _annStore = null;
            _annStream = null;
        }


        /// <summary>
        /// Method to add a thumbnail to the xps file when it has none
        /// </summary>
        private void SetThumbnails()
        {
            // Only when the document has no thumbnail: page 0 is rendered at 96 DPI, encoded as
            // JPEG, copied into a new thumbnail part and committed, and the document is reopened;
            // any exception is swallowed, so opening continues without a thumbnail.
            try
            {
                if (_xpsDocument.Thumbnail==null)
                {

                    DocumentPage page;
                    RenderTargetBitmap rt;
                    // The three helpers must run in this order, each handing its results to the
                    // next through out parameters: page and bitmap, then the encoded stream and
                    // thumbnail part, then the copy and commit.
                    GetFixDocSeqForThumb(out page, out rt);

                    Stream stream;
                    XpsThumbnail thumbnail;
                    Stream dstStream;
                    byte[] thumbnailData;
                    int totalBytesRead;
                    int requestedCount;
                    GetImageForThumb(page, rt, out stream, out thumbnail, out dstStream, out thumbnailData, out totalBytesRead, out requestedCount);
                    totalBytesRead = ImageThumbnailsCommit(stream, thumbnail, dstStream, thumbnailData, totalBytesRead, requestedCount);



                }



            }
            catch
            {
            }

        }



        /// <summary>
        /// Stream.Read may return fewer bytes than asked, so it loops until requestedCount bytes
        /// are in the buffer or Read returns 0; a 5000-byte JPEG could arrive as 4096 and then 904
        /// bytes.
        /// </summary>
        private int ImageThumbnailsCommit(Stream stream, XpsThumbnail thumbnail, Stream dstStream, byte[] thumbnailData, int totalBytesRead, int requestedCount)
        {
            while (totalBytesRead < requestedCount)
            {
                int bytesRead = stream.Read(thumbnailData, totalBytesRead, requestedCount - totalBytesRead);
                if (bytesRead == 0) { break; }
                totalBytesRead += bytesRead;
            }

            // stream.Length equals requestedCount and the buffer size set in GetImageForThumb, so
            // the whole buffer is written.
            dstStream.Write(thumbnailData, 0, (int)stream.Length);

            dstStream.Close();
            // After Commit, the document is closed so the package writes the new part to disk,
            // then reopened read/write so _xpsDocument is a live instance on the same file.
            thumbnail.Commit();
            _xpsDocument.Close();
            _xpsDocument = new XpsDocument(_doc.FileName, FileAccess.ReadWrite);
            return totalBytesRead;
        }


        private void GetImageForThumb(DocumentPage page, RenderTargetBitmap rt, out Stream stream, out XpsThumbnail thumbnail, out Stream dstStream, out byte[] thumbnailData, out int totalBytesRead, out int requestedCount)
        {
            // The FixedPage is measured and arranged at the page size before Render so the bitmap
            // receives laid-out content; the cast throws if the page visual is of another type,
            // which SetThumbnails catches.
            FixedPage fp = (FixedPage)page.Visual;
            fp.Measure(new Size(page.Size.Width, page.Size.Height));
            fp.Arrange(new Rect(new Size(page.Size.Width, page.Size.Height)));
            rt.Render(fp);

            JpegBitmapEncoder je = new JpegBitmapEncoder();
            je.Frames.Add(BitmapFrame.Create(rt));
            stream = new MemoryStream();
            je.Save(stream);
            // AddThumbnail creates the JPEG thumbnail part; its stream is where
            // ImageThumbnailsCommit writes.
            thumbnail = _xpsDocument.AddThumbnail(XpsImageType.JpegImageType);
            dstStream = thumbnail.GetStream();
            thumbnailData = new byte[stream.Length];
            totalBytesRead = 0;
            requestedCount = (int)stream.Length;
            // Save leaves the memory stream positioned at its end, so it is rewound; otherwise the
            // read loop would get 0 bytes at once.
            stream.Position = 0;
        }


        private void GetFixDocSeqForThumb(out DocumentPage page, out RenderTargetBitmap rt)
        {
            // Uses the first page (index 0) of the whole fixed document sequence.
            FixedDocumentSequence fds = _xpsDocument.GetFixedDocumentSequence();
            DocumentPaginator dpag = fds.DocumentPaginator;
            page = dpag.GetPage(0);
            // Page sizes are in 1/96-inch units and the bitmap uses 96 DPI, so one pixel per unit:
            // a 816 x 1056 letter page gives an 816 x 1056 bitmap, with fractions truncated by the
            // int cast.
            rt = new RenderTargetBitmap((int)page.Size.Width, (int)page.Size.Height,
                               96, 96, PixelFormats.Default);


        }


        /// <summary>
        /// Plain mode only: the TextBox line index is zero-based, so a caret on the third line
        /// gives 2 and returns 3; an out-of-range position returns 1, and rich mode or any other
        /// mode returns 0.
        /// </summary>
        private int CaretLineNumber
        {
            get
            {
                int pos = SelectionStart;
                int val;
                switch (_thisApp.CurrentEditingMode)
                {
                    case EditingMode.Plain:
                        try
                        {
                            val = _plainTextBox.GetLineIndexFromCharacterIndex(pos) + 1; // (+1 LineIndex) is to change from index number to Line number                         
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            val = 1;
                        }
                        return val;

                    case EditingMode.Rich:
                        break;
                    default: break;
                }
                return 0;
            }
            set
            {
                // Plain mode only; in rich mode setting the caret line does nothing.
                switch (_thisApp.CurrentEditingMode)
                {
                    case EditingMode.Plain:
                        // Turns the 1-based line number into a count of line breaks to skip, so 1
                        // or less skips none and puts the caret at 0.
                        value--;
                        int index = 0;
                        int indexStart = 0;
                        while (index < value)
                        {
                            indexStart = TextContent.IndexOf("\r\n", indexStart);
                            if (indexStart != -1)
                            {
                                index++;
                                indexStart += 2;
                            }
                            else
                            {
                                indexStart = TextContent.Length;
                                break;
                            }
                        } SelectionStart = indexStart;

                        // Collapses the selection so the caret sits at the line start with nothing
                        // selected.
                        SelectionLength = 0;
                        break;
                    default: break;
                }
            }
        }


        private int SelectionLength
        {
            get
            {
                // In rich mode the length is the character count of Selection.Text, where
                // paragraph breaks appear as "\r\n", while the setter counts symbol offsets, which
                // include element boundaries, so the two measures can differ.
                if (_thisApp.CurrentEditingMode == EditingMode.Rich)
                    return _richTextBox.Selection.Text.Length;
                return _plainTextBox.SelectionLength;
            }
            set
            {
                if (_thisApp.CurrentEditingMode == EditingMode.Rich)
                {
                    // Extends the selection from its current start by value symbols, replacing any
                    // previous end.
                    TextPointer tp = _richTextBox.Selection.Start;
                    tp = tp.GetPositionAtOffset(value);
                    _richTextBox.Selection.Select(_richTextBox.Selection.Start, tp);
                    return;
                }
                _plainTextBox.SelectionLength = value;
            }
        }

        private int SelectionStart
        {
            get
            {
                // Rich mode measures the offset in symbols from the document start, the same unit
                // the setter passes to GetPositionAtOffset.
                if (_thisApp.CurrentEditingMode == EditingMode.Rich)
                    return _richTextBox.Document.ContentStart.GetOffsetToPosition(_richTextBox.Selection.Start);
                return _plainTextBox.SelectionStart;
            }
            set
            {
                if (_thisApp.CurrentEditingMode == EditingMode.Rich)
                {
                    // Setting the start in rich mode collapses the selection to a caret at that
                    // offset.
                    TextPointer tp = _richTextBox.Document.ContentStart;
                    tp = tp.GetPositionAtOffset(value);
                    _richTextBox.Selection.Select(tp, tp);
                    return;
                }
                _plainTextBox.SelectionStart = value;
            }
        }


        private string SelectedText
        {
            get
            {
                // Returns an empty string when the current box is null or the mode is neither
                // plain nor rich.
                switch (_thisApp.CurrentEditingMode)
                    {
                        case EditingMode.Plain:
                            if (_plainTextBox != null)
                                return _plainTextBox.SelectedText;
                            break;
                        case EditingMode.Rich:
                            if (_richTextBox != null)
                                return _richTextBox.Selection.Text;
                            break;
                        default:
                            break;
                    }
                    return string.Empty;
                }
                set
                {
                    switch (_thisApp.CurrentEditingMode)
                    {
                        case EditingMode.Plain:
                            _plainTextBox.SelectedText = value;
                            break;
                        // Rich mode replaces the selected content with value as plain text through
                        // a TextRange over the selection.
                        case EditingMode.Rich:
                            {
                                TextRange t = new TextRange(_richTextBox.Selection.Start, _richTextBox.Selection.End);
                                t.Text = value;
                            }

                            break;
                        default:
                            break;
                    }
                }
        }



       /* Returns the content from the current TextBox*/
        private string TextContent
        {
            get
            {
                // Plain mode returns the TextBox text as typed; rich mode returns the whole
                // document's text through a TextRange, and a null box or other mode gives an empty
                // string; the CaretLineNumber setter scans this for "\r\n".
                switch (_thisApp.CurrentEditingMode)
                {
                    case EditingMode.Plain:
                        if (_plainTextBox != null)
                            return _plainTextBox.Text;
                        break;
                    case EditingMode.Rich:
                        if (_richTextBox != null)
                            {
                                TextRange t = new TextRange(
                                    _richTextBox.Document.ContentStart,
                                        _richTextBox.Document.ContentEnd);
                                return t.Text;
                            }
                        break;
                    default:
                        break;
                }
                return string.Empty;
            }


        }


        //  Returns true if the Status bar is visible. Will set the status bar to Visible/Hidden
      
        private bool StatusBarVisible
        {
            // Only Visible counts as visible: Hidden, used by the two viewer modes, and Collapsed,
            // used by the setter, both read false.
            get { return STATUS_BAR.Visibility != Visibility.Visible ? false : true; }
            set { STATUS_BAR.Visibility = (value == true) ? Visibility.Visible : Visibility.Collapsed; }
        }


        //***********************************************************
        //                  Standard MediaElement   
        //***********************************************************
        public void GetMediaElementStrd()
        {
            try
            {
                // FindName returns the element named "mediaStandard"; its ToString is its type
                // name, so the check tests that a MediaElement is present, and when none exists
                // the null result throws and lands in the catch below.
                string mediaStr = flowDoc.FindName("mediaStandard").ToString();
                if (mediaStr.Contains("MediaElement"))
                {

                    // With media already in the document, the insert-media menu and bar are
                    // switched off and _mediaMenuRev is shown; the catch does the reverse.
                    _mediaMenu.IsEnabled = false;
                    MediaBar.IsEnabled = false;
                    _mediaMenu.Visibility = Visibility.Hidden;
                    _mediaMenuRev.Visibility = Visibility.Visible;

                    // The named elements are kept in fields so SetMediaStandard and the event
                    // handlers can reach them.
                    gridStandard = (Grid)flowDoc.FindName("gridStandard");
                    buttonStandard = (Button)flowDoc.FindName("buttonStandard");
                    changeStandard = (Button)flowDoc.FindName("changeStandard");
                    mediaStandard = (MediaElement)flowDoc.FindName("mediaStandard");
                    speedStandard = (Slider)flowDoc.FindName("speedStandard");

                    SetMediaStandard();
                }
            }
            catch
            {
                // Any failure, including no media element being found, restores the insert-media
                // controls and hides _mediaMenuRev.
                _mediaMenu.IsEnabled = true;
                _mediaMenu.Visibility = Visibility.Visible;
                MediaBar.IsEnabled = true;
                _mediaMenuRev.Visibility = Visibility.Hidden;

            }

            
        }



        private void SetMediaStandard()
        {
            buttonStandard.Visibility = Visibility.Visible;
            changeStandard.Visibility = Visibility.Visible;

            // Manual LoadedBehavior lets code drive Play and Pause; the media starts paused with
            // the button labelled "Play".
            mediaStandard.LoadedBehavior = MediaState.Manual;
            // Handlers are attached with +=, so every call on the same elements adds one more
            // subscription.
            mediaStandard.MediaOpened += new RoutedEventHandler(mediaStandard_MediaOpened);

            mediaStandard.Pause();

            buttonStandard.Content = "Play";

            // The slider is reset before its ValueChanged handler is attached, so the reset does
            // not fire speedStandard_ValueChanged.
            speedStandard.Value = 0.0;
            speedStandard.ValueChanged += new RoutedPropertyChangedEventHandler<double>(speedStandard_ValueChanged);


            mediaStandard.MouseEnter += new MouseEventHandler(mediaStandard_MouseEnter);
            mediaStandard.MouseLeave += new MouseEventHandler(mediaStandard_MouseLeave);

            // The slider shares the media's enter and leave handlers, so it shows while the
            // pointer is over either element and fades when leaving either.
            speedStandard.MouseEnter += new MouseEventHandler(mediaStandard_MouseEnter);
            speedStandard.MouseLeave += new MouseEventHandler(mediaStandard_MouseLeave);

            // A new context menu is built on each call, with one item that runs the
            // ChangeMediaStdr command.
            cmStandard = new ContextMenu();
            mediaStandard.ContextMenu = cmStandard;
            miStandard = new MenuItem();
            miStandard.Header = "Change Media";
            miStandard.Command = ChangeMediaStdr;
            cmStandard.Items.Add(miStandard);

            // SetMediaStandardEvent and InitializePropertyVolumeValues run only after all elements
            // and handlers above are in place.
            SetMediaStandardEvent();

            InitializePropertyVolumeValues();

        }



        private void mediaStandard_MouseLeave(object sender, MouseEventArgs e)
        {
            // Opacity is used instead of Visibility, so the slider stays hit-testable and still
            // receives MouseEnter while transparent.
            speedStandard.Opacity = 0.0;
        }



        private void mediaStandard_MouseEnter(object sender, MouseEventArgs e)
        {
            // Raises the slider to partial opacity while the pointer is over the media or the
            // slider.
            speedStandard.Opacity = 0.7;
        }
    }
}
