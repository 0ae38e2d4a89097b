using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Speech.Synthesis;
using Microsoft.Win32;

namespace SelbeTix
{
    /// <summary>
    /// Window lifecycle, settings, the plain and rich text modes, find and replace, and the
    /// helpers of the registration check of the editor, after the reader's (EvbeRio MainWindow)
    /// own members where it has them.
    /// </summary>
    public partial class LanlavioEditor : Window
    {
        #region Window

        void WindowInitialized(object sender, EventArgs e)
        {
            _speechSynth = new SpeechSynthesizer();
        }

        // Typing goes back to the text box whenever the editor becomes the active window.
        private void WindowActivated(object sender, EventArgs e)
        {
            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
                _currentTextBox.Focus();
        }

        // A changed document is offered for saving first; Cancel keeps the editor open.
        private void WindowClosing(object sender, CancelEventArgs e)
        {
            if (!TryDocClose())
                e.Cancel = true;
        }

        // An open XPS package writes its changed properties and signatures when it is closed.
        void WindowClosed(object sender, EventArgs e)
        {
            SaveSettingsToRegistry();
            if (_xpsDocument != null)
                _xpsDocument.Close();
        }

        //....................... DRAG A FILE INTO THE WINDOW ...............//
        private void WindowDragEnter(object sender, DragEventArgs e)
        {
            // The copy effect is offered only for file drops; other data keeps the default
            // effects.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effects = DragDropEffects.All;
            }
        }

        /// <summary>
        /// A dropped .xaml file opens in the page layout view (the application's docReader), where
        /// Save writes back to it; any other file opens the way Open does: the document shows
        /// itself by its extension (SetExtension).
        /// </summary>
        private void WindowDrop(object sender, DragEventArgs e)
        {
            //This section of code handles drag and drop events onto the window
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Note that you can have more than one file.
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                string filename = files[0];

                if (TryDocClose())
                {
                    if (filename.EndsWith(".xaml"))
                    {
                        try
                        {
                            SetPropertyOpenXamlFile();
                            if (_lanlavioSaver.OpenDropFile(filename, _docReader))
                            {
                                _doc = new LanlavioDocument(filename);
                                flowDoc = _lanlavioSaver.content;
                                SetXamlAnnotations();
                                SetSpeechMethods();
                                GetColumnBrush();
                                GetFlowForeground();
                                ResetColorReader();
                                _lanlavioSaver.GetWindowTitle(filename, _mainWindow);
                                GetInsertedElements();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Cannot open the file. The file may already in use, " +
                                            "or it may be corrupt.\n\nReported error: " + ex.Message, "SelbeTix",
                                            MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                    else
                        Document = new LanlavioDocument(filename);
                }
            }
        }

        /// <summary>
        /// True when the document may be closed: it is unchanged, the user declines to save it,
        /// or it was saved. Cancel, or a Save As that is cancelled, returns false.
        /// </summary>
        private bool TryDocClose()
        {
            if (!Document.IsDirty)
                return true;

            MessageBoxResult result = MessageBox.Show("The document has changed.\n\nDo you want to save the changes?",
                                                      "SelbeTix", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
            if (result == MessageBoxResult.Yes)
            {
                DoSaveCommand(this, null);
                return !Document.IsDirty;
            }
            return result == MessageBoxResult.No;
        }

        // Child windows open a little below and right of the editor's top left corner.
        private void SetChildWindowPosition(Window child)
        {
            child.WindowStartupLocation = WindowStartupLocation.Manual;
            child.Left = Left + CHILD_WINDOW_OFFSET_LEFT;
            child.Top = Top + CHILD_WINDOW_OFFSET_TOP;
        }

        private void SetMenuItemsPanelToWrapPanel()
        {
            ItemsPanelTemplate template = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
            _mainMenu.ItemsPanel = template;
            PictureBar.ItemsPanel = template;
        }
        #endregion

        #region LanlavioSetings

        /// <summary>
        /// Saves the settings in the registry for later use: the plain text box's font, colour,
        /// word wrap and status bar while it exists, then as the reader does the drop shadow, the
        /// window, speech, page style and master volume.
        /// </summary>
        private void SaveSettingsToRegistry()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");

            if (key == null)
                return;

            if (_plainTextBox != null)
            {
                key.SetValue("iFontFamily", _plainTextBox.FontFamily.Source, RegistryValueKind.String);
                key.SetValue("iFontSize", PixelsToPoints(_plainTextBox.FontSize).ToString(), RegistryValueKind.String);
                key.SetValue("iFontStyle", _plainTextBox.FontStyle.ToString(), RegistryValueKind.String);
                key.SetValue("iFontWeight", _plainTextBox.FontWeight.ToString(), RegistryValueKind.String);
                key.SetValue("iFontStretch", _plainTextBox.FontStretch.ToString(), RegistryValueKind.String);
                key.SetValue("iRichText", _plainTextBox.Foreground.ToString(), RegistryValueKind.String);
                key.SetValue("iWordWrap", _plainTextWrapped.ToString(), RegistryValueKind.String);
                key.SetValue("iStatusBar", _plainTextHadStatusbar.ToString(), RegistryValueKind.String);
            }

            key.SetValue("iDropShadow", _dropShadowMenu.IsChecked.ToString(), RegistryValueKind.String);

            if (Visibility == Visibility.Visible)
            {
                if (WindowState == WindowState.Minimized)
                {
                    return;
                }
                else if (WindowState == WindowState.Maximized)
                {
                    key.SetValue("iState", WindowState.ToString(), RegistryValueKind.String);
                }
                else
                {
                    key.SetValue("iState", WindowState.ToString(), RegistryValueKind.String);
                    key.SetValue("iWindowPosX", _mainWindow.Left, RegistryValueKind.DWord);
                    key.SetValue("iWindowPosY", _mainWindow.Top, RegistryValueKind.DWord);
                    key.SetValue("iWindowPosDX", _mainWindow.ActualWidth, RegistryValueKind.DWord);
                    key.SetValue("iWindowPosDY", _mainWindow.ActualHeight, RegistryValueKind.DWord);
                }

                key.SetValue("iSpeed", SpeedSlider.Value.ToString(), RegistryValueKind.String);
                key.SetValue("iVolume", SpeechVolumeSlider.Value.ToString(), RegistryValueKind.String);
                key.SetValue("iSpeak", _speakMenu.IsChecked ? 1 : 0, RegistryValueKind.DWord);
                key.SetValue("iStyle1", _styleOneMenu.IsChecked.ToString(), RegistryValueKind.String);
                key.SetValue("iStyle2", _styleTwoMenu.IsChecked.ToString(), RegistryValueKind.String);
                key.SetValue("iStyle3", _styleThreeMenu.IsChecked.ToString(), RegistryValueKind.String);
                key.SetValue("iStyle4", _styleFourMenu.IsChecked.ToString(), RegistryValueKind.String);
                key.SetValue("iMasterVolume", VolumeSlider.Value.ToString(CultureInfo.InvariantCulture), RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Loads the settings from the registry. The plain text box's font, colour, word wrap and
        /// status bar come back on every switch to plain mode; the window, speech, page style,
        /// drop shadow, master volume and spelling settings only at start (initialSetting).
        /// </summary>
        private void LoadSettingsFromRegistry(bool initialSetting)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");

            if (key == null)
                return;

            if (initialSetting)
            {
                NumberFormatInfo nfinfo = new CultureInfo("en-US").NumberFormat;

                String flowRead1 = "";
                String flowRead2 = "";
                String flowRead3 = "";
                String flowRead4 = "";
                String flowRead5 = "";
                String flowRead6 = "";

                _mainWindow.Left = (int)key.GetValue("iWindowPosX", 150);
                _mainWindow.Top = (int)key.GetValue("iWindowPosY", 230);
                _mainWindow.Width = (int)key.GetValue("iWindowPosDX", 800);
                _mainWindow.Height = (int)key.GetValue("iWindowPosDY", 600);
                iStateBox.Text = (string)key.GetValue("iState", "Maximized");
                VolumeBox.Text = (string)key.GetValue("iVolume", "100");
                SpeedBox.Text = (string)key.GetValue("iSpeed", "-2");
                SpeechVolumeSlider.Value = double.Parse(VolumeBox.Text);
                SpeedSlider.Value = double.Parse(SpeedBox.Text);
                _speakMenu.IsChecked = ((int)key.GetValue("iSpeak", 0)) == 1 ? true : false;
                _spellChecked.IsChecked = ((int)key.GetValue("iSpell", 0)) == 1 ? true : false;
                flowRead1 = (string)key.GetValue("iStyle1", "True");
                flowRead2 = (string)key.GetValue("iStyle2", "False");
                flowRead3 = (string)key.GetValue("iStyle3", "False");
                flowRead4 = (string)key.GetValue("iStyle4", "False");
                flowRead5 = (string)key.GetValue("iDropShadow", "False");
                flowRead6 = (string)key.GetValue("iMasterVolume", "0.5");

                VolumeSlider.Value = double.Parse(flowRead6.Replace(',', '.'), nfinfo);

                _styleOneMenu.IsChecked = flowRead1 == "True";
                _styleTwoMenu.IsChecked = !_styleOneMenu.IsChecked && flowRead2 == "True";
                _styleThreeMenu.IsChecked = !_styleOneMenu.IsChecked && !_styleTwoMenu.IsChecked && flowRead3 == "True";
                _styleFourMenu.IsChecked = !_styleOneMenu.IsChecked && !_styleTwoMenu.IsChecked && !_styleThreeMenu.IsChecked && flowRead4 == "True";

                if (iStateBox.Text == "Normal")
                {
                    _mainWindow.WindowState = WindowState.Normal;
                }
                else
                {
                    _mainWindow.WindowState = WindowState.Maximized;
                }

                _dropShadowMenu.IsChecked = flowRead5 == "True";
            }

            _plainTextWrapped = ((string)key.GetValue("iWordWrap", TextWrapping.NoWrap.ToString()) == TextWrapping.Wrap.ToString())
                ? TextWrapping.Wrap : TextWrapping.NoWrap;
            _plainTextHadStatusbar = _statusBarChecked = (string)key.GetValue("iStatusBar", "False") == "True";

            // A value that cannot be read leaves the rest of the box's font as it is.
            try
            {
                _plainTextBox.FontFamily = new FontFamily((string)key.GetValue("iFontFamily", _plainTextBox.FontFamily.Source));
                _plainTextBox.FontSize = PointsToPixels(double.Parse((string)key.GetValue("iFontSize", PixelsToPoints(_plainTextBox.FontSize).ToString())));
                _plainTextBox.FontStyle = (FontStyle)new FontStyleConverter().ConvertFromInvariantString((string)key.GetValue("iFontStyle", "Normal"));
                _plainTextBox.FontWeight = (FontWeight)new FontWeightConverter().ConvertFromInvariantString((string)key.GetValue("iFontWeight", "Normal"));
                _plainTextBox.FontStretch = (FontStretch)new FontStretchConverter().ConvertFromInvariantString((string)key.GetValue("iFontStretch", "Normal"));
                fFamilytextBox.Text = _plainTextBox.FontFamily.Source;
                fSizetextBox.Text = PixelsToPoints(_plainTextBox.FontSize).ToString();
                _plainTextBox.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString((string)key.GetValue("iRichText", _plainTextBox.Foreground.ToString())));
            }
            catch { }
        }
        #endregion

        #region Text mode

        /// <summary>
        /// Puts a new plain text box in the hosting panel in place of the current box. It takes
        /// the text the editor shows now (TextContent still reads the mode being left).
        /// </summary>
        private void SetPropertyTextModePlain()
        {
            string text = TextContent;
            textBoxHostingPanel.Children.Remove(_currentTextBox);

            _plainTextBox = new TextBox();
            _plainTextBox.AcceptsReturn = true;
            _plainTextBox.AcceptsTab = true;
            _plainTextBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            _plainTextBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            // Found text stays marked while the find dialog has the focus.
            _plainTextBox.IsInactiveSelectionHighlightEnabled = true;
            _plainTextBox.ContextMenu = GetTextBoxContextMenu();
            _plainTextBox.Text = text;
            // The status bar may be shown later (word wrap off), so the caret is followed always.
            _plainTextBox.SelectionChanged += OnCaretPositionChanged;

            _currentTextBox = _plainTextBox;
            textBoxHostingPanel.Children.Add(_plainTextBox);
            SetTextModeControls(false);
        }

        /// <summary>
        /// Puts a new rich text box in the hosting panel in place of the current box, as the plain
        /// mode does (SetRangeRunParaRichText hooks its handlers on each switch); it then fills it
        /// and makes it current.
        /// </summary>
        private void SetPropertyTextModeRich()
        {
            textBoxHostingPanel.Children.Remove(_currentTextBox);

            _richTextBox = new RichTextBox();
            _richTextBox.AcceptsTab = true;
            // The players, buttons and ink canvases inserted into the document work only
            // with the document enabled.
            _richTextBox.IsDocumentEnabled = true;
            _richTextBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            _richTextBox.ContextMenu = GetTextBoxContextMenu();
            textBoxHostingPanel.Children.Add(_richTextBox);
            SetTextModeControls(true);
        }

        /// <summary>
        /// Turns the menus and toolbar back on for text editing after an XPS or layout view turned
        /// them off. Formatting, inserts, media, Save Other and preview work on the rich document
        /// only; find and replace on plain text only.
        /// </summary>
        private void SetTextModeControls(bool rich)
        {
            UIElement[] textItems = { NewBar, OpenBar, SaveBar, SaveMenu, SaveAsMenu, CutBar, PasteBar, _delete,
                TimeDateMenu, _spellChecked, PrintSetupMenu, PrintSetupBar, _styleMenu, colorTopBox, colorBottomBox,
                fontFamilyBox, fontSizeBox, fontColorBox, fFamilytextBox, fSizetextBox, fGroundtextBox, GrowBar,
                ShrinkBar, _speechMenuStart, _speechMenuPause, _SpeechMenuResume, _speechMenuStop, _speechMenuInVol,
                _speechMenuDeVol, _speechMenuInSpd, _speechMenuDeSpd, _speechMenuSave };
            UIElement[] richItems = { BoldBar, ItalicBar, UnderBar, AlignLeftBar, AlignCenterBar, AlignRightBar,
                JustifyBar, BulletsBar, NumberingBar, IncreaseBar, DecreaseBar, richColorBox, rSelectiontextBox,
                SaveOtherMenu, PreviewMenu, DocPreviewBar, PictureBar, MediaBar, PlayBar, PauseBar, _pictureMenu,
                _mediaMenu, _checkMenu, _inkMenuHost, _inkMenu, _boxMenu, _tableMenu, _customTableMenu, _blockMenu,
                _tabMenu, _customMenu, _expMenu, _expCustomMenu, _floaterMenu, _figureMenu, _spacingMenu,
                _backImageMenu, _videoBackMenu, masterVolumeMenu };
            UIElement[] plainItems = { _find, _findNext, _replace };

            foreach (UIElement item in textItems)
                item.IsEnabled = true;
            foreach (UIElement item in richItems)
                item.IsEnabled = rich;
            foreach (UIElement item in plainItems)
                item.IsEnabled = !rich;

            // These belong to the XPS and layout views.
            ConvertToMenu.IsEnabled = false;
            MenuProperty.IsEnabled = false;
            MenuSignature.IsEnabled = false;
            columnBrushBox.Visibility = Visibility.Hidden;
            richColorBox.Visibility = Visibility.Visible;
            masterVolumeMenu.Opacity = rich ? 1.0 : 0.2;
            AllowDrop = true;
        }

        /// <summary>
        /// The context menu of both text boxes. The editor finds Undo at item 0 and the
        /// right-to-left reading entry at item 9; spelling suggestions are added after them while
        /// the menu is open.
        /// </summary>
        private ContextMenu GetTextBoxContextMenu()
        {
            ContextMenu menu = new ContextMenu();
            menu.Items.Add(new MenuItem { Command = ApplicationCommands.Undo });
            menu.Items.Add(new MenuItem { Command = ApplicationCommands.Redo });
            menu.Items.Add(new Separator());
            menu.Items.Add(new MenuItem { Command = ApplicationCommands.Cut });
            menu.Items.Add(new MenuItem { Command = ApplicationCommands.Copy });
            menu.Items.Add(new MenuItem { Command = ApplicationCommands.Paste });
            menu.Items.Add(new MenuItem { Command = EditingCommands.Delete });
            menu.Items.Add(new Separator());
            menu.Items.Add(new MenuItem { Command = ApplicationCommands.SelectAll });
            // The click has already toggled IsChecked when the handler reads it.
            MenuItem rtlItem = new MenuItem { Header = "Right to left reading order", IsCheckable = true };
            rtlItem.Click += delegate { DoRightToLeftReadCommand(rtlItem, null); };
            menu.Items.Add(rtlItem);
            return menu;
        }

        private void SetPlainTextBoxBackground()
        {
            try
            {
                _plainTextBox.Background = GetTextBoxBackground();
            }
            catch { }
        }

        private void SetRichTextBoxBackground()
        {
            try
            {
                _richTextBox.Document.Background = GetTextBoxBackground();
            }
            catch { }
        }

        /// <summary>
        /// The gradient of the saved Color1 and Color2 in the checked page style, as
        /// ColorTopChanged and GetTheStyle paint it (style one when none is checked).
        /// </summary>
        private Brush GetTextBoxBackground()
        {
            RegistryKey keyCreator = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
            Color cl1 = (Color)ColorConverter.ConvertFromString((string)keyCreator.GetValue("Color1", "#FFF"));
            Color cl2 = (Color)ColorConverter.ConvertFromString((string)keyCreator.GetValue("Color2", "#3880"));
            if (_styleTwoMenu.IsChecked)
                return new LinearGradientBrush(cl2, cl1, new Point(0, 0), new Point(0, 1));
            if (_styleThreeMenu.IsChecked)
                return new LinearGradientBrush(cl1, cl2, new Point(0, 0), new Point(1, 0));
            if (_styleFourMenu.IsChecked)
                return new LinearGradientBrush(cl2, cl1, new Point(0, 0), new Point(1, 0));
            return new LinearGradientBrush(cl1, cl2, new Point(0, 0), new Point(0, 1));
        }
        #endregion

        #region Text box events

        // Any edit marks the document as changed and refreshes Undo and Redo.
        private void ContentTextChanged(object sender, TextChangedEventArgs e)
        {
            Document.IsDirty = true;
            _undo.IsEnabled = UndoBar.IsEnabled = _currentTextBox.CanUndo;
            _redo.IsEnabled = RedoBar.IsEnabled = _currentTextBox.CanRedo;
        }

        // Line and column of the caret in the status bar (plain mode only, 1-based).
        private void OnCaretPositionChanged(object sender, RoutedEventArgs e)
        {
            if (_thisApp.CurrentEditingMode != EditingMode.Plain || _plainTextBox == null)
                return;

            int line = CaretLineNumber;
            int column;
            try
            {
                column = SelectionStart - _plainTextBox.GetCharacterIndexFromLineIndex(line - 1) + 1;
            }
            catch (ArgumentOutOfRangeException)
            {
                column = 1;
            }
            _statusBarText.Text = "Ln " + line + ", Col " + column;
        }

        /// <summary>
        /// With spell checking on and the caret in a misspelled word, its suggestions and Ignore
        /// All are added at the end of the menu; _numberOfSpellerChoices counts them so closing
        /// takes them off again.
        /// </summary>
        private void _currentTextBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            TextBoxBase box = (TextBoxBase)sender;
            RemoveSpellerChoices(box.ContextMenu);

            SpellingError error = null;
            if (box is TextBox)
                error = ((TextBox)box).GetSpellingError(((TextBox)box).CaretIndex);
            else if (box is RichTextBox)
                error = ((RichTextBox)box).GetSpellingError(((RichTextBox)box).CaretPosition);
            if (error == null)
                return;

            int count = box.ContextMenu.Items.Count;
            box.ContextMenu.Items.Add(new Separator());
            // The target is named because a clicked item runs its command after the menu has
            // closed and the item has been taken off.
            foreach (string suggestion in error.Suggestions)
            {
                box.ContextMenu.Items.Add(new MenuItem { Header = suggestion, FontWeight = FontWeights.Bold,
                    Command = EditingCommands.CorrectSpellingError, CommandParameter = suggestion, CommandTarget = box });
            }
            box.ContextMenu.Items.Add(new MenuItem { Header = "Ignore All", Command = EditingCommands.IgnoreSpellingError, CommandTarget = box });
            _numberOfSpellerChoices = box.ContextMenu.Items.Count - count;
        }

        private void _currentTextBox_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            RemoveSpellerChoices(((TextBoxBase)sender).ContextMenu);
        }

        private void RemoveSpellerChoices(ContextMenu menu)
        {
            for (; _numberOfSpellerChoices > 0; _numberOfSpellerChoices--)
                menu.Items.RemoveAt(menu.Items.Count - 1);
        }
        #endregion

        #region Commands

        private void CanExecuteFindCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = textBoxHostingPanel.Children.Contains(_plainTextBox) && !String.IsNullOrEmpty(TextContent);
        }

        private void CanExecuteDeleteCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = textBoxHostingPanel.Children.Contains(_currentTextBox) && SelectionLength > 0;
        }

        /// <summary>
        /// Makes the one find dialog the editor keeps (closing it only hides it). Its buttons
        /// take the search options over and search the plain text.
        /// </summary>
        private void EnsureFind()
        {
            if (_dlg != null)
                return;

            _dlg = new FindDialog();
            _dlg.Owner = this;
            _dlg.FindNext += delegate
            {
                GetFindOptions();
                Find(false);
            };
            _dlg.Replace += delegate
            {
                GetFindOptions();
                Find(true);
            };
            // From the top down to the end; after the first replacement the last search that
            // finds nothing more stays silent.
            _dlg.ReplaceAll += delegate
            {
                GetFindOptions();
                _findUpward = false;
                SelectionStart = 0;
                SelectionLength = 0;
                while (Find(true))
                {
                    _firstReplace = true;
                }
                _firstReplace = false;
                _findUpward = _dlg.SearchUp;
            };
        }

        private void GetFindOptions()
        {
            _findString = _dlg.FindWhat;
            _replaceString = _dlg.ReplaceWith;
            _findMatchCase = _dlg.MatchCase;
            _findUpward = _dlg.SearchUp;
        }

        /// <summary>
        /// Selects the next match of the find string in the plain text, down from the end of the
        /// selection or up from its start. With replace, a selection that is the find string is
        /// replaced first. False, with a message unless a Replace All is under way, when there is
        /// no match.
        /// </summary>
        private bool Find(bool replace)
        {
            if (_plainTextBox == null || String.IsNullOrEmpty(_findString))
                return false;

            StringComparison comparison = _findMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            if (replace && String.Equals(SelectedText, _findString, comparison))
            {
                int start = SelectionStart;
                SelectedText = _replaceString;
                SelectionStart = start;
                SelectionLength = _replaceString.Length;
            }

            int index;
            if (_findUpward)
                index = (SelectionStart > 0) ? TextContent.LastIndexOf(_findString, SelectionStart - 1, comparison) : -1;
            else
                index = TextContent.IndexOf(_findString, SelectionStart + SelectionLength, comparison);

            if (index < 0)
            {
                if (!_firstReplace)
                {
                    MessageBox.Show("Cannot find \"" + _findString + "\"", "SelbeTix", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                return false;
            }

            SelectionStart = index;
            SelectionLength = _findString.Length;
            try
            {
                _plainTextBox.ScrollToLine(CaretLineNumber - 1);
            }
            catch { }
            return true;
        }

        /// <summary>
        /// Replaces the selected text with the code of each of its characters in the given format
        /// (C: \x0041, XML: &amp;#x0041;), as one edit.
        /// </summary>
        private void InternalDoEscape(string format)
        {
            if (!textBoxHostingPanel.Children.Contains(_currentTextBox))
                return;

            string text = SelectedText;
            if (String.IsNullOrEmpty(text))
                return;

            StringBuilder escaped = new StringBuilder();
            foreach (char c in text)
            {
                escaped.AppendFormat(format, (int)c);
            }
            using (_currentTextBox.DeclareChangeBlock())
            {
                SelectedText = escaped.ToString();
            }
        }
        #endregion

        #region Fonts

        /// <summary>
        /// As fontSizeChanged: in rich mode the family applies to the selection only and is not
        /// saved; in plain mode it applies to the whole box and is saved to the registry.
        /// </summary>
        private void fontFamilyChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (_thisApp.CurrentEditingMode)
            {
                default:
                    return;
                case EditingMode.Rich:
                    try
                    {
                        // Resetting the box below fires this handler again with no selected item;
                        // ToString then throws and the empty catch ends that call.
                        TextRange tr = new TextRange(_richTextBox.Selection.Start, _richTextBox.Selection.End);
                        FontFamily family = new FontFamily(fontFamilyBox.SelectedItem.ToString());
                        using (_richTextBox.DeclareChangeBlock())
                        {
                            tr.ApplyPropertyValue(TextElement.FontFamilyProperty, family);
                        }
                        fFamilytextBox.Text = fontFamilyBox.SelectedItem.ToString();
                        fontFamilyBox.SelectedIndex = -1;
                    }
                    catch { }
                    break;
                case EditingMode.Plain:
                    try
                    {
                        _plainTextBox.FontFamily = new FontFamily(fontFamilyBox.SelectedItem.ToString());
                        var keyCreator = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
                        if (keyCreator != null)
                        {
                            keyCreator.SetValue("iFontFamily", fontFamilyBox.SelectedItem.ToString(), RegistryValueKind.String);
                            fFamilytextBox.Text = fontFamilyBox.SelectedItem.ToString();
                        }
                    }
                    catch { }
                    break;
            }
        }

        // The font chooser's OK in plain mode: the whole plain box takes the chosen font.
        private void ApplyPlainTextFontChoice(object sender, FontChosenEventArgs e)
        {
            FontChoice choice = e.Choice;
            _plainTextBox.FontFamily = choice.FontFamily;
            _plainTextBox.FontStyle = choice.FontStyle;
            _plainTextBox.FontWeight = choice.FontWeight;
            _plainTextBox.FontStretch = choice.FontStretch;
            _plainTextBox.FontSize = choice.FontSize;
            _plainTextBox.Foreground = choice.Foreground;
            fFamilytextBox.Text = choice.FontFamily.Source;
            fSizetextBox.Text = PixelsToPoints(choice.FontSize).ToString();
        }

        private void DoIncreaseFontSizeCommand(object sender, ExecutedRoutedEventArgs e)
        {
            StepFontSize(true);
        }

        private void DoDecreaseFontSizeCommand(object sender, ExecutedRoutedEventArgs e)
        {
            StepFontSize(false);
        }

        /// <summary>
        /// Grow and shrink: the rich selection by the rich box's own font size commands, the
        /// plain box to the next larger or smaller size of CommonFontSizes.
        /// </summary>
        private void StepFontSize(bool grow)
        {
            if (!textBoxHostingPanel.Children.Contains(_currentTextBox))
                return;

            if (_thisApp.CurrentEditingMode == EditingMode.Rich)
            {
                (grow ? EditingCommands.IncreaseFontSize : EditingCommands.DecreaseFontSize).Execute(null, _richTextBox);
                return;
            }

            double points = PixelsToPoints(_plainTextBox.FontSize);
            double size = points;
            for (int i = 0; i < CommonFontSizes.Length; i++)
            {
                double next = grow ? CommonFontSizes[i] : CommonFontSizes[CommonFontSizes.Length - 1 - i];
                // The small margin keeps a size that only differs by rounding from counting as a
                // step.
                if (grow ? next > points + 0.01 : next < points - 0.01)
                {
                    size = next;
                    break;
                }
            }
            _plainTextBox.FontSize = PointsToPixels(size);
            fSizetextBox.Text = size.ToString();
        }
        #endregion

        #region StringBuilderForShiftZerp
        private static void SetStringBuilder(TextBox box1, TextBox box2, TextBox box3, TextBox boxname, TextBox boxcomp)
        {
            box1.Text = (string)boxname.Text;
            box2.Text = (string)boxcomp.Text;


                        string nLengthChar, cLengthChar, FinalChar, getReverse, setName, reverseLength, setReverse;
                        int nLength = box1.Text.Length;
                        nLengthChar = nLength.ToString();
                        int cLength = box2.Text.Length;
                        cLengthChar = cLength.ToString();
                        FinalChar = box1.Text.ToLower() + "Brisator" + box2.Text.Insert(0, "Eldatra").ToLower() + "Syreren";
                        getReverse = FinalChar.Insert(7, "Eldatra Brisator") + FinalChar.Insert(3, "Syreren");
                        reverseLength = getReverse.Length.ToString();
                        setReverse = reverseLength.Insert(1, "o");

                        setName = GetChar(nLengthChar, cLengthChar, getReverse, setReverse);
                        box3.Text = setName.ToUpperInvariant().Remove(18);
        }

        private static string GetChar(string _nam, string _com, string _in, string _fin)
        {
            StringBuilder box = new StringBuilder();
            string output = box.Append(_in)
            .Replace('q', 'a').
            Replace('w', 'b').
            Replace('e', 'c').
            Replace('r', 'd').
            Replace('t', 'e').
            Replace('y', 'f').
            Replace('u', 'g').
            Replace('i', 'h').
            Replace('o', 'i').
            Replace('p', 'j').
            Replace('a', 'k').
            Replace('s', 'l').
            Replace('d', 'm').
            Replace('f', 'n').
            Replace('g', 'o').
            Replace('h', 'p').
            Replace('j', 'q').
            Replace('k', 'r').
            Replace('l', 's').
            Replace('z', 't').
            Replace('x', 'u').
            Replace('c', 'v').
            Replace('v', 'w').
            Replace('b', 'x').
            Replace('n', 'y').
            Replace('m', 'z').
            Replace(' ', 'f').
            Replace('_', '8').
            Replace('-', 'x').
            Replace('=', 'u').
            Replace('+', '1').
            Replace('@', 'w').
            Replace('<', 'e').
            Replace('>', 'z').
            Replace(',', 'd').
            Replace('.', 'a').
            Replace('"', '3').
            Replace('$', '7').
            Replace('&', 'q').
            Replace('*', 'c')

            .Insert(7, _nam)
            .Insert(3, _com)
            .Insert(13, _fin)
            .ToString();
            return output;
        }

        private static void SetTextBox(out TextBox box1, out TextBox box2, out TextBox box3, out TextBox boxname, out TextBox boxcomp, out TextBox boxnum)
        {
            box1 = new TextBox();
            box2 = new TextBox();
            box3 = new TextBox();
            boxname = new TextBox();
            boxcomp = new TextBox();
            boxnum = new TextBox();
        }
        #endregion
    }
}
