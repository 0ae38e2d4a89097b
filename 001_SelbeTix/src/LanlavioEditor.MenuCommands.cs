/*
 * Handles the editor window's menu and context-menu commands. Most handlers first check which view
 * is hosted in textBoxHostingPanel: the current text box, the flow document reader, or the XPS
 * viewer. They then act only on that view, so the same command can save, page, or change direction
 * differently per view. Switching between plain and rich editing goes through SetTextMode, which
 * rebuilds the text box state and re-hooks its events. Wrap state, status bar flags and flowDoc
 * are shared fields read across handlers; flowDoc gates the rich text mouse handlers that play,
 * stop or replace embedded images and media. Several toggles depend on fixed context-menu item
 * positions.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Media;
using System.Resources;
using System.Windows.Forms.Integration;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using System.Speech.Recognition;
using System.Printing;
using System.Diagnostics;
using EvbeRio;

namespace SelbeTix
{
    /// <summary>
    /// Interaction logic for LanlavioEditor.xaml
    /// </summary>
    public partial class LanlavioEditor : Window
    {
        #region  Private Methods

        // Pause a media element on create new or open another document
        private void DoPauseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // This method is needed because maybe
            // at least one of media element is still playing or looping
            // before creating new or opening another document.
            try
            {
                // Each element gets its own try block, so a failure on one element does not stop
                // the rest from being paused.
                try
                {
                    // WPF only allows Pause and Play calls on a MediaElement whose LoadedBehavior
                    // is Manual, so the behavior is switched before each Pause.
                    mediaStandard.LoadedBehavior = MediaState.Manual;
                    mediaStandard.Pause();
                }
                catch { }
                try
                {
                    mediaTab.LoadedBehavior = MediaState.Manual;
                    mediaTab.Pause();
                }
                catch { }
                try
                {
                    mediaInk.LoadedBehavior = MediaState.Manual;
                    mediaInk.Pause();
                }
                catch { }
                try
                {
                    mediaText.LoadedBehavior = MediaState.Manual;
                    mediaText.Pause();
                }
                catch { }
                try
                {
                    mediaImage.LoadedBehavior = MediaState.Manual;
                    mediaImage.Pause();
                }
                catch { }
                try
                {
                    expMediaStandard.LoadedBehavior = MediaState.Manual;
                    expMediaStandard.Pause();
                }
                catch { }
                try
                {
                    expMediaTab.LoadedBehavior = MediaState.Manual;
                    expMediaTab.Pause();
                }
                catch { }
                try
                {
                    expMediaInk.LoadedBehavior = MediaState.Manual;
                    expMediaInk.Pause();
                }
                catch { }
                try
                {
                    expMediaText.LoadedBehavior = MediaState.Manual;
                    expMediaText.Pause();
                }
                catch { }
                try
                {
                    expMediaImage.LoadedBehavior = MediaState.Manual;
                    expMediaImage.Pause();
                }
                catch { }
                try
                {
                    mediaAll.LoadedBehavior = MediaState.Manual;
                    mediaAll.Pause();
                }
                catch { }
                try
                {
                    expMediaAll.LoadedBehavior = MediaState.Manual;
                    expMediaAll.Pause();
                }
                catch { }
            }
            catch { }
        }

        // Pagination formatting of paragraph from center to justified
        private void DoOptimalParCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The flow document's flag and the context-menu check mark are flipped together so the
            // menu always mirrors the current state.
            if (_lanlavioSaver.content.IsOptimalParagraphEnabled)
            {
                _lanlavioSaver.content.IsOptimalParagraphEnabled = false;
                // Relies on the thirteenth entry (index 12) of the reader's context menu being the
                // optimal-paragraph MenuItem; reordering that menu changes which item gets
                // checked.
                var _optimalParagraph = _docReader.ContextMenu.Items[12] as MenuItem;
                _optimalParagraph.IsChecked = false;
            }
            else
            {
                _lanlavioSaver.content.IsOptimalParagraphEnabled = true;
                var _optimalParagraph = _docReader.ContextMenu.Items[12] as MenuItem;
                _optimalParagraph.IsChecked = true;
            }
        }

        // Pagination formatting of paragraph hyphenation.
        private void DoHyphenationCommand(object senderm, ExecutedRoutedEventArgs e)
        {
            // Same toggle pattern as the optimal-paragraph command, but bound to context-menu
            // index 13 and the hyphenation flag.
            if (_lanlavioSaver.content.IsHyphenationEnabled)
            {
                _lanlavioSaver.content.IsHyphenationEnabled = false;
                var _hyphenationEnabled = _docReader.ContextMenu.Items[13] as MenuItem;
                _hyphenationEnabled.IsChecked = false;
            }
            else
            {
                _lanlavioSaver.content.IsHyphenationEnabled = true;
                var _hyphenationEnabled = _docReader.ContextMenu.Items[13] as MenuItem;
                _hyphenationEnabled.IsChecked = true;
            }
        }

        private void DoShowColBrushCommand(object sender, ExecutedRoutedEventArgs e)
        {
            return;
        }

        private void DoSpellCheckCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Get the TextBoxEditor key from the registry
            var lanlavioPreference = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            // CreateSubKey opens the key or creates it if absent, so the branch runs whenever the
            // registry call returns a key.
            if (lanlavioPreference != null)
            {
                // Set the DWORD value of iSpell registry value to 1(true) or 0(false).
                lanlavioPreference.SetValue("iSpell", _spellChecked.IsChecked ? 1 : 0, Microsoft.Win32.RegistryValueKind.DWord);
                // Toggle the boolean to and fro.
                _currentTextBox.SpellCheck.IsEnabled = !_currentTextBox.SpellCheck.IsEnabled;
                // The registry value is written from the check mark as it stands when the command
                // runs. The text box flag is then inverted, and the check mark is copied from that
                // new flag, so the menu and the text box stay in step.
                _spellChecked.IsChecked = _currentTextBox.SpellCheck.IsEnabled;
            }
        }

        // Toggle between text mode (plain text or rich text)
        private void DoRichTextModeCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // All four possible views are removed from the hosting panel before the mode switch,
            // so no view from the previous mode stays hosted.
            textBoxHostingPanel.Children.Remove(_docViewer);
            textBoxHostingPanel.Children.Remove(_docReader);
            textBoxHostingPanel.Children.Remove(_currentTextBox);
            textBoxHostingPanel.Children.Remove(host);
            toolBar1.BitmapEffect = null;
            // If the document previously saved and the found menu is clicked
            Document.IsTextModeChanged = true;
            // The current editing mode picks the opposite mode. The menu item and the toolbar
            // check box are both updated so they agree, and false is passed to SetTextMode because
            // this is a switch at run time, not the first setup.
            if (_thisApp.CurrentEditingMode == EditingMode.Rich)
            {
                _richTextMenu.IsChecked = false;
                _richCheckBox.IsChecked = false;
                SetTextMode(EditingMode.Plain, false);
            }
            else
            {
                _richTextMenu.IsChecked = true;
                _richCheckBox.IsChecked = true;
                SetTextMode(EditingMode.Rich, false);
            }
        }

        // Save a "rich text mode" document usually with a *.xaml extension.
        private void DoSaveAsCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Media state is set before either save path runs, so the saved content reflects it.
            SetMediaState();
            // The hosted view decides the save path: the text box saves through the document
            // object as a new file, the reader serializes its flow document through a file dialog,
            // and the XPS viewer is not handled here.
            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
            {
                // The PreviewMouseLeftButtonDown event in the RichTextBox box
                // bug : by changing the text mode from Plain to Rich,
                // the internal RichTextBox confuses the range position 
                // of the new saved serialized byte array.
                // That why must call this method not from the event
                // but this menu Save or Save As is clicked.
                _lanlavioRange.UpdateDocumentContent(_richTextBox, _doc, _thisApp, TextContent);
                // SaveNew is called unconditionally here, unlike SetSaveStatus, which only does so
                // after a mode change; the window title is then refreshed from the document's
                // display name.
                Document.SaveNew();
                _mainWindow.Title = Document.DisplayName;
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                var saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                saveFileDialog.Filter = "Flow Document (*.xaml)|*.xaml;";
                // ShowDialog returns a nullable bool; only an explicit true (user confirmed a file
                // name) goes on to save, while false or null does nothing.
                bool? result = saveFileDialog.ShowDialog();
                if (result != null)
                {
                    if (result == true)
                    {
                        // Add some namespace extensions such as Height, Width, Align, and Justify
                        _lanlavioSaver.RegisterSerializer();
                        try
                        {
                            // Media is reset before the flow document is serialized; any failure
                            // while saving is reported in a message box.
                            ResetMedia();
                            _lanlavioSaver.SaveFlowToFile(saveFileDialog.FileName, _docReader, _mainWindow);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "SelbeTix", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                }
            }
        }

        private void DoExitCommand(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }

        private void DoNewCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // TryDocClose decides whether the current document may be dropped; when it returns
            // false the new document is not created and nothing changes.
            if (TryDocClose())
            {
                Document = new LanlavioDocument();
                _mainWindow.Title = Document.DisplayName;
                // The status text is reset by hand because a fresh document starts with the caret
                // at the first line and column.
                _statusBarText.Text = "Ln 1, Col 1";
            }
        }

        private void DoOpenCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The current document is released first; if that is declined, no open dialog is
            // shown.
            if (TryDocClose() == false)
                return;
            // A separate document object is opened first, so a cancelled or failed Open leaves the
            // current Document in place.
            LanlavioDocument doc = new LanlavioDocument();
            if (doc.Open())
            {
                Document = doc;
                // Dirty is cleared after assigning the document, so freshly loaded content is not
                // reported as modified.
                Document.IsDirty = false;
            }
        }

        private void DoThumbnailsCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Thumbnails exist only for the XPS viewer, so the command does nothing in the other
            // views.
            if (textBoxHostingPanel.Children.Contains(_docViewer))
                _docViewer.ViewThumbnails();
        }

        private void DoPreviousCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The reader is checked before the viewer; the text box has no pages, so neither call
            // is made when it is hosted.
            if (textBoxHostingPanel.Children.Contains(_docReader))
                _docReader.PreviousPage();
            else if (textBoxHostingPanel.Children.Contains(_docViewer))
                _docViewer.PreviousPage();
        }

        private void DoNextCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (textBoxHostingPanel.Children.Contains(_docReader))
                _docReader.NextPage();
            else if (textBoxHostingPanel.Children.Contains(_docViewer))
                _docViewer.NextPage();
        }

        // Save a "plain text mode" document usually with a *.txt extension.
        private void DoSaveCommand(object sender, ExecutedRoutedEventArgs e)
        {
            SetMediaState();
            // The text box path delegates to SetSaveStatus, which may still call SaveNew after a
            // mode change; the reader path writes directly to the document's current file name
            // without a dialog.
            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
            {
                SetSaveStatus();
            }
            else
            {
                if (textBoxHostingPanel.Children.Contains(_docReader))
                {
                    // Add some namespace extensions such as Height, Width, Align, and Justify
                    _lanlavioSaver.RegisterSerializer();
                    try
                    {
                        ResetMedia();
                        // Unlike Save As, this writes to _doc.FileName without asking, and any
                        // exception from reset or serialization is shown in a message box instead
                        // of propagating.
                        _lanlavioSaver.SaveFlowToFile(_doc.FileName, _docReader, _mainWindow);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "SelbeTix", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        private void SetSaveStatus()
        {
            // The PreviewMouseLeftButtonDown event in the RichTextBox box
            // bug : by changing the text mode from Plain to Rich,
            // the internal RichTextBox confuses the range position 
            // of the new saved serialized byte array.
            // That why must call this method not from the event
            // but this menu Save or Save As is clicked.
            _lanlavioRange.UpdateDocumentContent(_richTextBox, _doc, _thisApp, TextContent);
            // Save as new file with a new extension file ( *.xaml)
            // if the text mode is changed.
            if (Document.IsTextModeChanged)
            {
                // IsTextModeChanged stays true when SaveNew returns false, so the next Save again
                // asks for a new file instead of overwriting the old one under the wrong format.
                Document.IsTextModeChanged = !Document.SaveNew();
            }
            else
            {
                Document.Save();
            }
            // The title is refreshed on both paths, because SaveNew can change the file name and
            // display name.
            _mainWindow.Title = Document.DisplayName;
        }

        private void DoRightToLeftReadCommand(object sender, ExecutedRoutedEventArgs e) 
        {
            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
            {
                // Direction comes from the check state of the text box context menu, so the menu
                // item's check must already reflect the desired direction when this runs.
                _currentTextBox.FlowDirection = FlowDirectionSettings;
            }
            else
            {
                // Outside the text box, direction is set on the reader's flow document instead,
                // read from a different context-menu position.
                _lanlavioSaver.content.FlowDirection = FlowDirectionSettings2;
            }
        }

        private void DoDeleteCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
            {
                // Assigning an empty string to the selection removes the selected text; nothing
                // happens in the reader or viewer.
                SelectedText = "";
            }
        }

        private void DoFindCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Find is tied to the plain text box; when rich mode is active _plainTextBox is null
            // and Contains returns false, so the dialog is not offered.
            if (textBoxHostingPanel.Children.Contains(_plainTextBox))
            {
                // With no text there is nothing to search, so the dialog is not shown at all.
                if (String.IsNullOrEmpty(TextContent)) return;
                EnsureFind();
                _dlg.Title = _resourceManager.GetString("FindDialogTitleText");
                _dlg.ShowReplace = false;
                _dlg.Show();
            }
        }

        private void DoFindNextCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
            {
                // The first Find Next, before any search string exists, opens the dialog instead
                // of searching; later calls search again with the stored string.
                if (String.IsNullOrEmpty(_findString))
                {
                    EnsureFind();
                    _dlg.ShowReplace = false;
                    _dlg.Show();
                }
                else
                {
                    Find(false);
                }
            }
        }

        private void DoReplaceCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (textBoxHostingPanel.Children.Contains(_plainTextBox))
            {
                // Show is modeless, so execution continues after it and the last search and
                // replacement strings are placed into the open dialog.
                EnsureFind();
                _dlg.Title = _resourceManager.GetString("ReplaceDialogTitleText");
                _dlg.ShowReplace = true;
                _dlg.Show();
                _dlg.FindWhat = _findString;
                _dlg.ReplaceWith = _replaceString;
            }
        }

        private void DoEscapeToCCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Both escape formats write the character code as four lowercase hex digits, e.g. 'A'
            // becomes \x0041 or &#x0041;.
            InternalDoEscape(@"\x{0:x4}");
        }

        private void DoEscapeToXmlCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Same escape helper as the C form, only with the XML numeric character reference
            // pattern.
            InternalDoEscape("&#x{0:x4};");
        }

        private void DoGotoCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
            {
                // Go To works only in plain mode and only while the menu item is enabled, which
                // DoWordWrapCommand turns off whenever wrapping is on.
                if (_thisApp.CurrentEditingMode != EditingMode.Plain)
                    return;
                if (_goTo.IsEnabled == false)
                    return;
                var dlg = new GoToDialog();
                dlg.Owner = this;
                // The dialog is seeded with the caret's line and the text box line count, which is
                // the upper bound it accepts.
                dlg.LineNumber = CaretLineNumber;
                dlg.MaxLineNumber = _plainTextBox.LineCount;
                // Each time the dialog raises GotoActivate its line number is refreshed from the
                // caret, so it does not show a stale line after the caret moved.
                dlg.GotoActivate += delegate(object sender2, EventArgs e2)
                {
                    dlg.LineNumber = CaretLineNumber;
                };
                bool? retVal = dlg.ShowDialog();
                if (retVal != null)
                {
                    if (retVal == true)
                    {
                        // The caret moves only when the dialog returns true; cancel or close
                        // leaves it where it was.
                        CaretLineNumber = dlg.LineNumber;
                    }
                }
            }
        }

        private void DoSelectAllCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Focus is set first so the selection is visible and keyboard input goes to the text
            // box.
            _currentTextBox.Focus();
            _currentTextBox.SelectAll();
        }

        private void DoTimeDateCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
            {
                // The stamp uses DateTime.ToString with the current culture, so its format and
                // length depend on the user's regional settings.
                string str = DateTime.Now.ToString();
                // The change block groups the edit so the text box reports it as one change, not
                // several separate ones.
                using (_currentTextBox.DeclareChangeBlock())
                {
                    SelectedText += str;
                }
                // SelectionStart moves forward by the inserted length and SelectionLength becomes
                // 0; from an empty selection at offset 10, a 19-character stamp leaves the caret
                // at 29.
                SelectionStart += str.Length;
                SelectionLength = 0;
            }
        }

        // Wrapping needs to be turned off in TextBox in order to see the vertical scrollbar 
        // will only be shown when there is enough text which causes the horizontal scroll bar appear
        // which then hide/disable the functions of the status bar and goto ( while bugs under word wrapping "on" mode).
        private void DoWordWrapCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Only the plain TextBox has TextWrapping; a RichTextBox fails this test, so the
            // command does nothing in rich mode.
            if (_currentTextBox is TextBox)
            {
                // The name means "wrapping will be turned on": it is true when the box currently
                // does not wrap.
                bool wordWrapOn = (((TextBox)_currentTextBox).TextWrapping == TextWrapping.NoWrap);
                if (wordWrapOn)
                {
                    ((TextBox)_currentTextBox).TextWrapping = TextWrapping.Wrap;
                    // The cached value is what SetWordWrapPlainText restores when returning to
                    // plain mode from rich mode.
                    _plainTextWrapped = TextWrapping.Wrap;                                  // Cache the value
                    _currentTextBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                    // Under wrapping the status bar is hidden and its menu disabled, because line
                    // and column tracking is kept only for unwrapped text.
                    StatusBarVisible = false;
                    _statusBarMenu.IsChecked = false;
                    _statusBarMenu.IsEnabled = false;
                }
                else
                {
                    ((TextBox)_currentTextBox).TextWrapping = TextWrapping.NoWrap;
                    _plainTextWrapped = TextWrapping.NoWrap;                                // Cache the value
                    // Turning wrap off restores the status bar to the user's last choice held in
                    // _statusBarChecked, and shows the check mark to match.
                    StatusBarVisible = _statusBarMenu.IsChecked = _statusBarChecked;
                    _statusBarMenu.IsEnabled = true;
                    _currentTextBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
                    
                }
                // The check mark follows the cached wrap value, and Go To is enabled only when
                // wrapping is off.
                _wordWrapMenu.IsChecked = (_plainTextWrapped == TextWrapping.Wrap ? 1 : 0) != 0;
                _goTo.IsEnabled = !_wordWrapMenu.IsChecked;
            }
        }

        private void DoFontCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Rich mode edits the rich text box's selection directly and marks the document dirty
            // only when the chooser returns true.
            if (_thisApp.CurrentEditingMode == EditingMode.Rich)
            {
                var fc = new FontChooser(_richTextBox);
                SetChildWindowPosition(fc);
                fc.Owner = this;
                fc.ShowDialog();
                if (fc.DialogResult.Value)
                {
                    Document.IsDirty = true;
                }
            }
            else
            {
                // In plain mode the chooser works on a snapshot of the text box font, and the
                // result is applied through the FontChosen event, not written back here.
                var choice = new FontChoice()
                {
                    FontFamily = _plainTextBox.FontFamily,
                    FontStyle = _plainTextBox.FontStyle,
                    FontWeight = _plainTextBox.FontWeight,
                    FontStretch = _plainTextBox.FontStretch,
                    FontSize = _plainTextBox.FontSize,
                    Foreground = (SolidColorBrush)_plainTextBox.Foreground
                    
                };
                var fc = new FontChooser(choice);
                fc.FontChosen += new FontChosenEventHandler(ApplyPlainTextFontChoice);
                SetChildWindowPosition(fc);
                fc.Owner = this;
                fc.ShowDialog();
            }
        }

        private void DoFileAssociationsCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var fileassDlg = new FileAssociationsDialog();
            fileassDlg.Owner = this;
            fileassDlg.ShowDialog();
        }

        private void DoShowHeaderFooterCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var pageHeaderFooter = new LanlavioHeadFooter();
            pageHeaderFooter.Owner = this;
            pageHeaderFooter.ShowDialog();
        }

        private void DoShowStatusBarCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The new visibility is also stored in _plainTextHadStatusbar, which
            // SetWordWrapPlainText reads to restore the status bar when returning to plain mode.
            _plainTextHadStatusbar = StatusBarVisible = !StatusBarVisible;
            if (StatusBarVisible)
            {
                _statusBarChecked = true;
                // The resize grip is shown only while the status bar is, and caret tracking is
                // subscribed or removed in step with it.
                _mainWindow.ResizeMode = System.Windows.ResizeMode.CanResizeWithGrip;
                _currentTextBox.SelectionChanged += OnCaretPositionChanged;
            }
            else
            {
                _statusBarChecked = false;
                _mainWindow.ResizeMode = System.Windows.ResizeMode.CanResize;
                _currentTextBox.SelectionChanged -= OnCaretPositionChanged;
            }
        }

        // A splash/about box similiar to other window title 95 / nt about box.
        private void DoAboutCommand(object sender, ExecutedRoutedEventArgs e)
        {
            AboutBox1 aboutBox1 = new AboutBox1();
            aboutBox1.ShowDialog();
        }

        private void DoSignatureCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Signatures apply only to the loaded XPS document, so the command does nothing unless
            // the viewer is hosted.
            if (textBoxHostingPanel.Children.Contains(_docViewer))
            {
                try
                {
                    var sigDlg = new SignatureDialog(_xpsDocument);
                    sigDlg.ShowDialog();
                }
                catch (UnauthorizedAccessException aex)
                {
                    // Access-denied failures are reported with a hint about privileges; any other
                    // exception is swallowed by the following catch.
                    string message = "You need administrator privileges.\n\nReported eror: " + aex.Message;
                    string caption = "SelbeTix";
                    MessageBoxButton buttons = MessageBoxButton.OK;
                    MessageBoxImage icons = MessageBoxImage.Error;
                    MessageBox.Show(message, caption, buttons, icons);
                }
                catch { }
            }
        }

        private void DoPropertyCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Same guard and error handling as the signature command, showing the XPS document's
            // properties instead.
            if (textBoxHostingPanel.Children.Contains(_docViewer))
            {
                try
                {
                var propDlg = new PropertiesDialog(_xpsDocument);
                propDlg.ShowDialog();
                }
                catch (UnauthorizedAccessException aex)
                 {
                     string message = "You need administrator privileges.\n\nReported eror: " + aex.Message;
                     string caption = "SelbeTix";
                     MessageBoxButton buttons = MessageBoxButton.OK;
                     MessageBoxImage icons = MessageBoxImage.Error;
                     MessageBox.Show(message, caption, buttons, icons);
                 }
                 catch { }
            }
        }

        // Whether the media (Image or MediaElement) is currently selected and double clicked.
        private void _richTextBox_PreviewMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // flowDoc is assigned only when rich mode is set up, so these mouse handlers do
            // nothing until a rich document exists.
            if (flowDoc == null)
                return;

            GetHitTestResult(sender, e);

        }

        private void GetHitTestResult(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Image objImage = new Image();
            MediaElement mediaPlayer = new MediaElement();
            // The point is taken relative to the sender but hit-tested against _richTextBox, so
            // both refer to the rich text box when these handlers are wired from
            // SetRangeRunParaRichText.
            Point hitTestPoint = e.GetPosition((UIElement)sender);
            System.Windows.Media.HitTestResult hitTestResult =
                System.Windows.Media.VisualTreeHelper.HitTest(_richTextBox, hitTestPoint);
            if (hitTestResult != null)
            {
                // The exact type is compared, so only a plain Image or MediaElement matches, not a
                // subclass.
                if (hitTestResult.VisualHit.GetType() == typeof(System.Windows.Controls.Image))
                {
                    // GetImage1 fills the temporary Image; if it leaves Source null, the hit image
                    // is left unchanged.
                    GetImage1(objImage);
                    if (objImage.Source == null)
                        return;
                    hitTestResult.VisualHit.SetValue(Image.SourceProperty, objImage.Source);
                }
                else if (hitTestResult.VisualHit.GetType() == typeof(System.Windows.Controls.MediaElement))
                {
                    // Get the URI (path) of the media
                    string mediaSource = hitTestResult.VisualHit.GetValue(MediaElement.SourceProperty).ToString();
                    // Set the URI (path) of the media into the defined media container
                    mediaPlayer.Source = new Uri(mediaSource);
                    // Stop the current media instance
                    hitTestResult.VisualHit.SetValue(MediaElement.LoadedBehaviorProperty, MediaState.Stop);
                    // Switch to the new media
                    GetMediaStdr(mediaPlayer);
                    // A null source from GetMediaStdr means no new media was picked, and the
                    // original source is kept.
                    if (mediaPlayer.Source == null)
                        return;
                    hitTestResult.VisualHit.SetValue(MediaElement.SourceProperty, mediaPlayer.Source);
                }
            }
        }

        // Play the media whether the media element is currently selected.
        private void _richTextBox_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (flowDoc == null)
                return;

            GetMouseLeftHitTestResult(sender, e);
        }

        private void GetMouseLeftHitTestResult(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Point hitTestPoint = e.GetPosition((UIElement)sender);
            System.Windows.Media.HitTestResult hitTestResult =
                System.Windows.Media.VisualTreeHelper.HitTest(_richTextBox, hitTestPoint);

            if (hitTestResult != null)
            {
                // Only play when the hittest result type is media element
                if (hitTestResult.VisualHit.GetType() == typeof(System.Windows.Controls.MediaElement))
                    hitTestResult.VisualHit.SetValue(MediaElement.LoadedBehaviorProperty, MediaState.Play);
            }
        }

        // Stop the media whether the media, currently selected.
        private void _richTextBox_PreviewMouseRightButtonDown
            (object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (flowDoc == null)
                return;

            GetMouseRightHitTestResult(sender, e);
        }

        private void GetMouseRightHitTestResult(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Point hitTestPoint = e.GetPosition((UIElement)sender);
            System.Windows.Media.HitTestResult hitTestResult =
                System.Windows.Media.VisualTreeHelper.HitTest(_richTextBox, hitTestPoint);

            if (hitTestResult != null)
            {
                // Only stop when the hittest result type is media element
                if (hitTestResult.VisualHit.GetType() == typeof(System.Windows.Controls.MediaElement))
                    hitTestResult.VisualHit.SetValue(MediaElement.LoadedBehaviorProperty, MediaState.Stop);
            }
        }

        private FlowDirection FlowDirectionSettings
        {
            get
            {
                // Index 9 of the text box context menu is taken as the right-to-left item; checked
                // means right to left, unchecked means left to right.
                var _Rtlreadingorder = _currentTextBox.ContextMenu.Items[9] as MenuItem;
                if (!_Rtlreadingorder.IsChecked)
                {
                    return System.Windows.FlowDirection.LeftToRight;
                }
                else
                {
                    return System.Windows.FlowDirection.RightToLeft;
                }
            }
        }

        private FlowDirection FlowDirectionSettings2
        {
            get
            {
                // The reader uses its own context menu, where the matching item sits at index 11.
                var _Rtlreadingorder2 = _docReader.ContextMenu.Items[11] as MenuItem;
                if (!_Rtlreadingorder2.IsChecked)
                {
                    return System.Windows.FlowDirection.LeftToRight;
                }
                else
                {
                    return System.Windows.FlowDirection.RightToLeft;
                }
            }
        }
 
        // Text mode settings   
        private void SetTextMode(EditingMode editingMode, bool initialSetting)
        {
            // Each mode runs its steps in a fixed order: set the mode's properties, handle
            // registry settings, convert or restore the content, then paint the background.
            switch (editingMode)
            {
                //----------------------------------------------------                
                // Plain text mode
                case EditingMode.Plain:
                    SetPropertyTextModePlain();
                    // initialSetting is passed through, so loading can tell the first startup
                    // apart from a mode switch.
                    LoadSettingsFromRegistry(initialSetting);
                    SetWordWrapPlainText();
                    SetPlainTextBoxBackground();
                    break;
                    //----------------------------------------------------
                // Rich text mode
                case EditingMode.Rich:
                    SetPropertyTextModeRich();
                    // Rich mode saves the plain-mode settings to the registry before
                    // SetRangeRunParaRichText replaces the plain text box.
                    SaveSettingsToRegistry();
                    SetRangeRunParaRichText();
                    SetRichTextBoxBackground();
                    // No change in Rich text box for current selection
                    fontFamilyBox.SelectedIndex = -1;
                    fontSizeBox.SelectedIndex = -1;
                    // Required for pagination functionality
                    flowDoc = _richTextBox.Document;
                    // NaN gives the flow document automatic line height, which pagination relies
                    // on.
                    flowDoc.LineHeight = Double.NaN;
                    GetInsertedElements();
                    break;
                default:
                    // Any editing mode other than Plain or Rich throws, so new modes must be added
                    // to this switch.
                    throw new System.NotImplementedException();
            }
            //----------------------------------------------------                
            // Set other properties for current selected text box.
            SetOtherPropertyCurrentTextBox(editingMode);
            // The first font color entry is tagged with the black brush's string form, resetting
            // the default color after every mode change.
            var defbrush = fontColorBox.Items[0] as ComboBoxItem;
            defbrush.Tag = Brushes.Black.ToString();
        }

        private void SetOtherPropertyCurrentTextBox(EditingMode editingMode)
        {
            // The spell-check state comes from the menu check, so it carries over when the active
            // text box changes.
            _currentTextBox.SpellCheck.IsEnabled = _spellChecked.IsChecked;
            _thisApp.CurrentEditingMode = editingMode;
            // Handlers are added to whichever box is now current; the caret handler is attached
            // only while the status bar is visible.
            _currentTextBox.TextChanged += ContentTextChanged;
            if (StatusBarVisible)
            {
                _currentTextBox.SelectionChanged += OnCaretPositionChanged;
            }                
            _currentTextBox.ContextMenuOpening += _currentTextBox_ContextMenuOpening;
            _currentTextBox.ContextMenuClosing += _currentTextBox_ContextMenuClosing;
            // Undo and redo states are read again from the new text box, so the context menu, main
            // menu and toolbar all agree with it.
            var textboxundo = _currentTextBox.ContextMenu.Items[0] as MenuItem;
            textboxundo.IsEnabled = _currentTextBox.CanUndo;
            _redo.IsEnabled = _currentTextBox.CanRedo;
            _undo.IsEnabled = _currentTextBox.CanUndo;
            UndoBar.IsEnabled = _currentTextBox.CanUndo;
            RedoBar.IsEnabled = _currentTextBox.CanRedo;
            _currentTextBox.Focus();
        }

        // Convert from plain text to rich text by changing
        // property TextRange.Text into TextRange.Blocks
        private void SetRangeRunParaRichText()
        {
            // The range is created before the blocks are rebuilt and later receives the font
            // properties copied from the plain text box.
            TextRange range = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
            // The whole plain text becomes a single Run, so the rich document starts as one
            // paragraph holding all the text.
            Run r = new Run(TextContent);
            // Blocks are cleared first, leaving the document empty before the paragraph holding
            // the run is added.
            _richTextBox.Document.Blocks.Clear();
            if (_richTextBox.Document.Blocks.Count == 1)
                ((Paragraph)_richTextBox.Document.Blocks.FirstBlock).Inlines.Add(r);
            else
                _richTextBox.Document.Blocks.Add(new Paragraph(r));
            ((Paragraph)_richTextBox.Document.Blocks.FirstBlock).Margin = new Thickness(0);
            // Apply settings from editor.xaml
            range.ApplyPropertyValue(TextElement.FontFamilyProperty, _currentTextBox.FontFamily);
            // Font values are read from _currentTextBox while it is still the plain text box; they
            // must be copied before the reassignment below.
            range.ApplyPropertyValue(TextElement.FontSizeProperty, _currentTextBox.FontSize);
            range.ApplyPropertyValue(TextElement.FontStyleProperty, _currentTextBox.FontStyle);
            range.ApplyPropertyValue(TextElement.FontWeightProperty, _currentTextBox.FontWeight);
            range.ApplyPropertyValue(TextElement.FontStretchProperty, _currentTextBox.FontStretch);
            //----------------------------------------------------
            // Set other properties for current selected text box.
            _currentTextBox = _richTextBox;
            _wordWrapMenu.IsChecked = true;
            _statusBarMenu.IsChecked = StatusBarVisible = false;
            _wordWrapMenu.IsEnabled = _statusBarMenu.IsEnabled = _goTo.IsEnabled = false;
            // Empty the instance of plain text box
            _plainTextBox = null;
            // Attach events
            _richTextBox.SelectionChanged += _richTextBox_SelectionChanged;
            // These handlers drive the embedded media and image behavior; they return early until
            // flowDoc is set on the next lines.
            _richTextBox.PreviewMouseDoubleClick += _richTextBox_PreviewMouseDoubleClick;
            _richTextBox.PreviewMouseLeftButtonDown += _richTextBox_PreviewMouseLeftButtonDown;
            _richTextBox.PreviewMouseRightButtonDown += _richTextBox_PreviewMouseRightButtonDown;
            flowDoc = _richTextBox.Document;
        }

        private void _richTextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // A fixed en-US culture is used both to turn the size to a string and to parse it
            // back, so the decimal separator stays the same on every system.
            CultureInfo ci = new CultureInfo("en-US");
    
            // When the selection mixes values, GetPropertyValue returns
            // DependencyProperty.UnsetValue, whose string form is matched below to blank the
            // boxes.
            string fFam = new TextRange(_richTextBox.Selection.Start, _richTextBox.Selection.End).GetPropertyValue(Control.FontFamilyProperty).ToString();
            string fSiz = Convert.ToString(new TextRange(_richTextBox.Selection.Start, _richTextBox.Selection.End).GetPropertyValue(Control.FontSizeProperty), ci);
            string rSelec = new TextRange(_richTextBox.Selection.Start, _richTextBox.Selection.End).GetPropertyValue(Control.ForegroundProperty).ToString();
            if (fFam.Contains("{DependencyProperty.UnsetValue}"))
            {
                fFamilytextBox.Text = "";
            }
            else
            {
                fFamilytextBox.Text = fFam;
            }
            if (fSiz.Contains("{DependencyProperty.UnsetValue}"))
            {
                fSizetextBox.Text = "";
            }
            else
            {
                // The size is read in pixels and shown in points through PixelsToPoints.
                var d = double.Parse((string)fSiz, ci);
                var points = PixelsToPoints(d);
                fSizetextBox.Text = points.ToString();
            }
            // A uniform foreground shows as its brush string, for example "#FF000000" for black;
            // mixed colors leave the box empty.
            if (rSelec.Contains("{DependencyProperty.UnsetValue}"))
            {
                rSelectiontextBox.Text = "";
            }
	        else
	        {
                rSelectiontextBox.Text = rSelec;
	        }
        }

        // Convert from rich text to plain text, Word wrap mode by changing
        // property TextRange.Blocks into TextRange.Text
        private void SetWordWrapPlainText()
        {
            // Back in plain mode the wrap and replace menus are enabled again, and the cached wrap
            // value from DoWordWrapCommand is restored onto the text box.
            _wordWrapMenu.IsEnabled = _replace.IsEnabled = true;
            ((TextBox)_currentTextBox).TextWrapping = _plainTextWrapped;
            if (_plainTextWrapped == TextWrapping.Wrap)
            {
                _wordWrapMenu.IsChecked = true;
                // A wrapped box keeps the status bar and Go To off, matching the rules in
                // DoWordWrapCommand.
                _statusBarMenu.IsEnabled = StatusBarVisible = _statusBarMenu.IsChecked = false;
                _goTo.IsEnabled = false;
            }
            else
            {
                _wordWrapMenu.IsChecked = false;
                _goTo.IsEnabled = true;
                _statusBarMenu.IsEnabled = true;
                // An unwrapped box restores the status bar to whatever it was before the switch to
                // rich mode.
                StatusBarVisible = _statusBarMenu.IsChecked = _plainTextHadStatusbar;
            }
        }
        #endregion  Private Methods
    }
}
