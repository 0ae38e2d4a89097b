namespace EvbeRio
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows;
    using System.Windows.Ink;
    using System.Globalization;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Documents;
    using Microsoft.Win32;
    using System.Speech.Synthesis;
    using System.Collections;
    using System.Drawing.Printing;
    using System.Windows.Markup;
    using System.Windows.Controls;
    using System.Windows.Xps.Packaging;
    using System.Windows.Xps.Serialization;
    using System.Printing;
    using System.Windows.Media.Imaging;

    // Members of another program that nothing in the reader calls or hooks; they do not compile here
    // (see README). Kept out of the build by EvbeRio.csproj.
    public partial class MainWindow : Window
    {
        // Common Dialogs
        private OpenFileDialog _openDialog = new OpenFileDialog();
        private SaveFileDialog _saveDialog = new SaveFileDialog();
        private PageSetupDialog _pageDialog = new PageSetupDialog();
        private PrintDialog _printDialog = new PrintDialog();
        private FlowDocument _documentForPreview;
        private int printPageAdv = 0;
        private int printTabAdv = 0;
        private int printInkAdv = 0;
        private int printMediaAdv = 0;
        private int printExpAdv = 0;

        private PrintInformation _printInformation = new PrintInformation();

        // Main Variables
        private bool _optimalParagraph = false;
        private bool _optimalMenu = true;
        private bool _isCheckboxChecked = false; // true for checked and false for unchecked.

        private bool checkHype = false;
        private bool checkReading = false;
        private bool checkReading2 = true;
        private bool checkSpelling = true;

        private string tempA;

        // MRU information
        private string[] _mruList = new string[10];
        private const long _maxFileLength = 2000000;

        // Undo Information.
        private bool _isUndo = false;         // No undo for start.
        private string _currentFile;
        private MemoryStream _undoStream = new MemoryStream();

        private Stretch tStrech;
        private Stretch iStrech;
        private int tempCount = 0;
        private String myChange;
        private int mediaToggle = 1;
        private int imageToggle = 1;

        //KEYBOARD CUSTOMIZATION
        //Control
        KeyEventArgs ctrlC;
        KeyEventArgs ctrlV;
        KeyEventArgs ctrlD;
        KeyEventArgs ctrlI;
        KeyEventArgs ctrlM;
        KeyEventArgs ctrlB;
        KeyEventArgs ctrlT;
        KeyEventArgs ctrlP;
        KeyEventArgs ctrlE;
        KeyEventArgs ctrlY;

        //shift
        KeyEventArgs shftC;
        KeyEventArgs shftV;
        KeyEventArgs shftD;
        KeyEventArgs shftI;
        KeyEventArgs shftM;
        KeyEventArgs shftB;
        KeyEventArgs shftT;
        KeyEventArgs shftP;
        KeyEventArgs shftE;
        KeyEventArgs shftY;

        //shift-control
        KeyEventArgs ctShftC;
        KeyEventArgs ctShftV;
        KeyEventArgs ctShftD;
        KeyEventArgs ctShftI;
        KeyEventArgs ctShftM;
        KeyEventArgs ctShftB;
        KeyEventArgs ctShftT;
        KeyEventArgs ctShftP;
        KeyEventArgs ctShftE;
        KeyEventArgs ctShftY;

        //alt
        KeyEventArgs altC;
        KeyEventArgs altV;
        KeyEventArgs altD;
        KeyEventArgs altI;
        KeyEventArgs altM;
        KeyEventArgs altB;
        KeyEventArgs altT;
        KeyEventArgs altP;
        KeyEventArgs altE;
        KeyEventArgs altY;

        //speech rate
        KeyEventArgs vKeyAlt;
        KeyEventArgs vKeyControlAlt;

        private int? _minStateBox;
        private int? _minVolumeBox;
        private int? _minSpeedBox;
        private int? _minZoomBox;

        private int DocumentPageCount
        {
            // Reading PageCount goes through the paginator of whatever document the reader shows,
            // so the value changes when the document is swapped.
            get { return ((IDocumentPaginatorSource)_docReader.Document).DocumentPaginator.PageCount; }
        }

        private void ReadTextOptimal()
        {
            if (_optimalParagraph)
            {
                FlowDocument copiedFlowDoc = _splitFlowDoc;
                TextPointer navigator = copiedFlowDoc.ContentStart;
                // Steps through every context position. At each element end that lies inside a
                // paragraph, that paragraph is justified, its margin is cleared and its local font
                // size is removed so it falls back to the inherited size.
                while (navigator.CompareTo(copiedFlowDoc.ContentEnd) < 0)
                {
                    if (navigator.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.ElementEnd && navigator.Paragraph != null)
                    {
                        navigator.Paragraph.TextAlignment = TextAlignment.Justify;
                        navigator.Paragraph.Margin = new Thickness(0, 0, 0, 0);
                        navigator.Paragraph.ClearValue(Paragraph.FontSizeProperty);
                    }

                    navigator = navigator.GetNextContextPosition(LogicalDirection.Forward);
                }

                // After the document is replaced, the reader is moved back to the page that was
                // showing. PageNumber is 1-based, and ChangeSelectPage expects a 0-based index.
                _docReader.Document = copiedFlowDoc;
                ChangeSelectPage(_docReader.PageNumber - 1, 1);
            }
        }

        private void WindowDragEnter(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.Copy;
            this.Activate();
        }

        private void WindowDragDrop(object sender, DragEventArgs e)
        {
            // Only files are opened; other dropped data (such as text) is left alone.
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                return;
            }

            // Note that you can have more than one file.
            string[] fileList = (string[])e.Data.GetData(DataFormats.FileDrop);

            // Only the first dropped file is opened, and every extension takes the same path.
            switch (fileList[0].Substring(fileList[0].Length - 3).ToLower(CultureInfo.CurrentCulture))
            {
                default:
                    {
                        // The undo snapshot belongs to the previous document, so it is discarded
                        // before the new file loads.
                        _isUndo = false;		// Undo stack goes back to empty when new document loaded.
                        OpenFile(fileList[0]);
                        break;
                    }
            }
        }

        private void LoadMostRecentFileList()
        {
            // Open and read the MRU information stored in the MRU.TXT file.
            // Each record corresponds to the file path stored in an entry of
            // the MRU list.
            // Note that this code assumes that the files pointed in the list
            // actually exists. Currently, there is no handle code if the
            // disk has been changed between sessions and the files are no
            // longer available.

            int counter = 0;
            string directory;

            // If there is not directory for this application information,
            // create the directory
            directory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\TouchPlus\\";
            if (Directory.Exists(directory) != true)
            {
                Directory.CreateDirectory(directory);
            }

            // read the file and load the lines into the MRU array
            if (File.Exists(directory + "MRU.TXT") == true)
            {
                StreamReader _reader = new StreamReader(directory + "MRU.TXT");
                while (!_reader.EndOfStream)
                {
                    // counter indexes straight into the 10-slot array, so the file must hold at
                    // most 10 lines. SaveMostRecentFileList always writes exactly 10 lines, and
                    // unused slots become blank lines. Those come back as empty strings, which
                    // AddToMRUList treats as free slots.
                    _mruList[counter++] = _reader.ReadLine();
                }

                _reader.Close();
            }
        }

        private void SaveMostRecentFileList()
        {
            string directory;

            // If there is not directory for this application information,
            // create the directory and a blank MRU.TXT file
            directory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\TouchPlus\\";
            if (Directory.Exists(directory) != true)
            {
                Directory.CreateDirectory(directory);
            }

            // Rewrites the whole file every time, one line per slot, in list order.
            StreamWriter stream = new StreamWriter(directory + "MRU.TXT");
            foreach (string path in _mruList)
            {
                stream.WriteLine(path);
            }

            stream.Close();
        }

        private void AddToMRUList(string path)
        {
            // Go through the list looking to see if the file is in there...
            for (int i = 0; i < _mruList.Length; ++i)
            {
                // If path is in the list, then rebuild the list such that the
                // path is at the first position and then list down the
                // other MRU items in the order they appeared in from the
                // original list.
                if (_mruList[i] == path)
                {
                    // Path found..
                    for (int j = i; j > 0; --j)
                    {
                        _mruList[j] = _mruList[j - 1];
                    }

                    _mruList[0] = path;

                    // That's it for this.
                    return;
                }
                else if (string.IsNullOrEmpty(_mruList[i]) == true)
                {
                    // See if we are at the end of the list. If we are,
                    // then what we do is shift everything down and
                    // insert the new MRU at position zero.
                    Array.Copy(_mruList, 0, _mruList, 1, i);
                    _mruList[0] = path;
                    return;
                }
            }

                
            // If we reached the end of the list looping, then everything
            // is occupied and the new MRU is not in the list. We just
            // shift everything by one setting the new MRU in the first
            // entry.
            Array.Copy(_mruList, 0, _mruList, 1, _mruList.Length - 1);
            _mruList[0] = path;        
        }

        private void ReadSettings()
        {
            // With no saved settings, the window keeps its default size and neither the last file
            // nor the recent-file list is loaded.
            if (Properties.Settings.Default.Settings == string.Empty)
            {
                return;
            }

            // Read the settings string. The main characters in the string are:
            // A and B: The width and height of the window respectively.
            // C: Whether the window is maximized or minimized.
            // D: The X offset of the window from the desktop.
            // E: The Y offset of the window from the desktop.
            string[] properties = Properties.Settings.Default.Settings.Split(' ');
            Width = Convert.ToDouble(properties[0], CultureInfo.CurrentCulture);
            Height = Convert.ToDouble(properties[1], CultureInfo.CurrentCulture);
            WindowState = (WindowState)Convert.ToInt32(properties[2], CultureInfo.CurrentCulture);
            Left = Convert.ToDouble(properties[3], CultureInfo.CurrentCulture);
            Top = Convert.ToDouble(properties[4], CultureInfo.CurrentCulture);
            // Last file
            
            if (File.Exists(Properties.Settings.Default.LastFile) == true)
            {
                OpenFile(Properties.Settings.Default.LastFile);
            }

            // Most Recent File List
            LoadMostRecentFileList();
        }

        private void WriteSettings()
        {
            // Save the most recent file list.
            try
            {
                // A failure here is swallowed so that the window and speech settings below are
                // still saved.
                SaveMostRecentFileList();
            }
            catch
            {
                // Right now, if the save failed,
                // nothing happens.
            }

            // Format a string containing the settings and save.
            // The main characters in the string are:
            // A and B: The width and height of the window respectively.
            // C: Whether the window is maximized or minimized.
            // D: The X offset of the window from the desktop.
            // E: The Y offset of the window from the desktop.
            Properties.Settings.Default.Settings = string.Format(CultureInfo.CurrentCulture, "{0} {1} {2} {3} {4}", this.RestoreBounds.Width, this.RestoreBounds.Height, (int)WindowState, Left, Top);
            Properties.Settings.Default.LastFile = _currentFile;
            Properties.Settings.Default.Speed = SpeedSlider.Value;
            Properties.Settings.Default.Volume = SpeechVolumeSlider.Value;

            Properties.Settings.Default.Language = _speechLanguage;

            Properties.Settings.Default.TopColor = tTag;
            Properties.Settings.Default.BottomColor = bTag;
            Properties.Settings.Default.ColumnWidth = cTag;

            // Save modification.
            Properties.Settings.Default.Save();
        }

        //the Voice culture name must be copied exactly from the .INF file of the voice of choice, which contains eg. 
        //VoiceCultureName=en-US
        private void ChangeMediaVoice(CultureInfo newCulture)
        {
            IEnumerator voiceToken;
            availableVoiceCollection = _speechSynthesizer.GetInstalledVoices(newCulture);
            
            // Picks the first installed voice for the culture. If none is installed, the current
            // voice stays selected. The volume is reset to 100 in either case.
            if (availableVoiceCollection.Count > 0)
            {
                voiceToken = availableVoiceCollection.GetEnumerator();
                voiceToken.MoveNext();
                while (voiceToken != null)
                {
                    _speechSynthesizer.SelectVoice(((InstalledVoice)voiceToken.Current).VoiceInfo.Name);
                    break;
                }
            }

            _speechSynthesizer.Volume = 100;
        }

        void _speechWords_SpeakProgress2(object sender, SpeakProgressEventArgs e)
        {
            // The previous word's highlight is removed before the next one is added, so only the
            // word currently spoken stays marked.
            _decorator.Remove();
            // When both combo boxes are disabled, the highlight ends at the start of the word plus
            // the spoken text's length. Otherwise it covers the whole word range.
            TextRange word = new TextRange(e.CharacterPosition, (comboBox1.IsEnabled == false && comboBox2.IsEnabled == false) ? e.CharacterPosition.GetWordRange(e.CharacterPosition) .GetPositionAtOffset(e.Text.Length) : e.CharacterPosition.GetWordRange(e.CharacterPosition).End);
            _decorator = new TextDecoration(word);
            ParagraphChanged();
            textBox1.Text = text_to_speech;
        }

        private void SetFlowDoc()
        {
            _docReader.Document = (FlowDocument)XamlReader.Parse(Encoding.UTF8.GetString(_undoStream.ToArray()));
        }

        // Yes, this is a begin kind of function..
        public bool Begin()
        {
            FlowDocument _tempdoc = _docReader.Document;
            // A paused synthesizer is resumed first, so that already queued speech continues
            // before the new prompt is queued.
            if (_speechSynthesizer.State == SynthesizerState.Paused)
            {
                _speechSynthesizer.Resume();
            }
            // The split document is swapped in only while the prompt is queued, and the reader's
            // previous document is restored right after.
            if (_optimalParagraph)
            {
                _docReader.Document = _splitFlowDoc;
            }
            _speechSynthesizer.SpeakAsync(_flowDocumentDoc);
            _docReader.Document = _tempdoc;
            return true;
        }

        // Pause the speaking..
        public new void Pause()
        {

            // Check if we are currently speaking.
            if (_speechSynthesizer.State == SynthesizerState.Speaking)
            {
                // ..and do the pause operation.
                _speechSynthesizer.Pause();
            }
        }

        // Stop the speaking...
        public bool Stop()
        {
            _speechSynthesizer.SpeakAsyncCancelAll();
            return false;
        }

        private int volcheck = 0;

        private void IncreaseVolume()
        {
            // Volume moves in steps of 10 and wraps: from 100 it goes back to 0. The synthesizer
            // and the slider are changed together so they stay in step.
            if (_speechSynthesizer.Volume >= 100)
            {
                _speechSynthesizer.Volume = 0;
                VolumeSlider.Value = 0;
            }
            else
            {
                _speechSynthesizer.Volume += 10;
                VolumeSlider.Value += 10;
            }
        }

        private void DecreaseVolume()
        {
            // From 0 the volume wraps to 100. Otherwise it drops by 10.
            if (_speechSynthesizer.Volume <= 0)
            {
                _speechSynthesizer.Volume = 100;
                VolumeSlider.Value = 100;
            }
            else
            {
                _speechSynthesizer.Volume -= 10;  
                VolumeSlider.Value -= 10;
            }
        }

        private void IncreaseSpeed()
        {
            // Rate moves in steps of 1 and wraps from 10 to 0. Negative rates are reached only
            // through the slider or the speed box.
            if (_speechSynthesizer.Rate >= 10)
            {
                _speechSynthesizer.Rate = 0;
                SpeedSlider.Value = 0;
            }
            else
            {
                _speechSynthesizer.Rate += 1;
                SpeedSlider.Value += 1;
            }
        }

        private void DecreaseSpeed()
        {
            // From 0 or below, the rate wraps to 10 instead of going negative.
            if (_speechSynthesizer.Rate <= 0)
            {
                _speechSynthesizer.Rate = 10;
                SpeedSlider.Value = 10;
            }
            else
            {
                _speechSynthesizer.Rate -= 1;
                SpeedSlider.Value -= 1;
            }
        }

        private void UpdateTempStore()
        {
            FlowDocument flowDoc = _docReader.Document;
            // The stream is truncated before each save so a shorter document cannot leave trailing
            // bytes from the previous one, which would make the XAML fail to parse when it is read
            // back.
            _undoStream.SetLength(0);
            XamlWriter.Save(flowDoc, _undoStream);
        }

        private void AddUndoTry()
        {
            _isUndo = true;
            UpdateTempStore();
        }

        private void AddUndo()
        {
            _isUndo = true;
            UpdateTempStore();
        }
        
        public new void Undo()
        {
            // Only one step is kept. The flag is cleared on use, so a second Undo or Redo does
            // nothing until AddUndo or AddUndoTry sets it again.
            if (_isUndo == false)
            {
                return;
            }

            _isUndo = false;
            FlowDocument fs = (FlowDocument)XamlReader.Parse(Encoding.UTF8.GetString(_undoStream.ToArray()));
            _docReader.Document = fs;

            // Saves the page's current ink, text and image source into the first set of fields,
            // then restores the page from the second set. Redo does the mirror swap.
            _tempg1 = inkCanvasArray[noPageCurrent].Strokes.Clone();
            _tempt1 = textBoxArray[noPageCurrent].Text;
            _tempi1 = imageArray[noPageCurrent].Source.ToString();

            inkCanvasArray[noPageCurrent].Strokes.Clear();
            inkCanvasArray[noPageCurrent].Strokes.Add(_tempg2);
            textBoxArray[noPageCurrent].Text = _tempt2;
            // The saved image source is reloaded as a relative URI.
            imageArray[noPageCurrent].Source = new BitmapImage(new Uri(_tempi2, UriKind.Relative));

            // The snapshot is refreshed after the swap so the next step starts from the document
            // as it now stands.
            UpdateTempStore();

            flowDoc = fs;
        }

        public void Redo()
        {
            if (_isUndo == false) 
            { 
                return; 
            }
            
            // Mirror of Undo. It stores the current ink, text and image in the second set of
            // fields and restores the first set.
            _isUndo = false;
            FlowDocument fs = (FlowDocument)XamlReader.Parse(Encoding.UTF8.GetString(_undoStream.ToArray()));
            _docReader.Document = fs;

            _tempg2 = inkCanvasArray[noPageCurrent].Strokes.Clone();
            _tempt2 = textBoxArray[noPageCurrent].Text;
            _tempi2 = imageArray[noPageCurrent].Source.ToString();

            inkCanvasArray[noPageCurrent].Strokes.Clear();
            inkCanvasArray[noPageCurrent].Strokes.Add(_tempg1);
            textBoxArray[noPageCurrent].Text = _tempt1;
            imageArray[noPageCurrent].Source = new BitmapImage(new Uri(_tempi1, UriKind.Relative));

            UpdateTempStore();
            
            flowDoc = fs;
        }

        private void CheckHypeTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (_hypCheckBox.IsEnabled == false)
            {
                _hypCheckBox.IsEnabled = true;
            }
        }
        private void VolumeSliderChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider can raise events during layout setup, before the synthesizer exists, so
            // changes made then are ignored.
            if (_speechSynthesizer != null)
            {
                int voltemp1 = Convert.ToInt32(VolumeSlider.Value);
                _speechSynthesizer.Volume = voltemp1;
            }
        }

        private void ChangeSpeechVolume(object sender, RoutedEventArgs e)
        {
            if (_speechSynthesizer != null)
            {
                int voltemp1 = Convert.ToInt32(SpeechVolumeSlider.Value);
                _speechSynthesizer.Volume = voltemp1;
            }
        }

        private void ChangeSpeechRate(object sender, RoutedEventArgs e)
        {
            if (_speechSynthesizer != null)
            {
                int rateTemp = Convert.ToInt32(SpeedSlider.Value);
                _speechSynthesizer.Rate = rateTemp;
            }
        }

        private void ChangeSelectPage(int select, int index)
        {
            // GoToPage is 1-based, so the 0-based select is shifted by one.
            NavigationCommands.GoToPage.Execute(select + 1, _docReader);

            // Walks every page slot and shows only the one at select, hiding all others. The loop
            // stops at the shortest of the four arrays, so a slot beyond that length is never
            // touched.
            for (int i = 0; i < inkCanvasArray.GetLength(0) && i < textBoxArray.GetLength(0) && i < imageArray.GetLength(0) && i < mediaElementArray.GetLength(0); )
            {
                if (i == select)
                {
                    inkCanvasArray[i].InvalidateVisual();
                    textBoxArray[i].InvalidateVisual();
                    imageArray[i].InvalidateVisual();
                    mediaElementArray[i].InvalidateVisual();

                    inkCanvasArray[i].Visibility = Visibility.Visible;
                    // Text, picture and media are shown only when the ink canvas is smaller than
                    // one column in width and one page in height. A larger canvas leaves only the
                    // ink visible.
                    if (inkCanvasArray[i].Width < flowDoc.ColumnWidth && inkCanvasArray[i].Height < flowDoc.PageHeight)
                    {
                        textBoxArray[i].Visibility = Visibility.Visible;
                        imageArray[i].Visibility = Visibility.Visible;
                        // The media element's visibility comes from one of two toggles, chosen by
                        // whether the slot's parity matches index. Each toggle flips sign after
                        // use, so successive visits to the same parity alternate between visible
                        // (toggle at or below 0) and hidden. Starting from 1, the first visit
                        // hides the element and the second shows it.
                        if (i % 2 == index)
                        {
                            mediaElementArray[i].Visibility = (mediaToggle <= 0) ? Visibility.Visible : Visibility.Hidden;
                            mediaToggle *= -1;
                        }
                        else
                        {
                            mediaElementArray[i].Visibility = (imageToggle <= 0) ? Visibility.Visible : Visibility.Hidden;
                            imageToggle *= -1;
                        }
                    }
                    else
                    {
                        textBoxArray[i].Visibility = Visibility.Hidden;
                        mediaElementArray[i].Visibility = Visibility.Hidden;
                        imageArray[i].Visibility = Visibility.Hidden;
                    }

                    // The media position is reset to mediaP1 on every visit to the selected slot,
                    // whether or not the element ends up visible.
                    mediaElementArray[i].Position = mediaP1;
                }
                else
                {
                    inkCanvasArray[i].Visibility = Visibility.Hidden;
                    textBoxArray[i].Visibility = Visibility.Hidden;
                    mediaElementArray[i].Visibility = Visibility.Hidden;
                    imageArray[i].Visibility = Visibility.Hidden;
                }

                if (select == 0)
                {
                    ++i;
                }
                else
                {
                    ++i;
                }
            }
        }

        private void DoMailToCommand(object sender, RoutedEventArgs e)
        {
            // Send mail to support team.
            // Launch the web page for contacting support.

            System.Diagnostics.Process.Start(Application.Current.Resources["SupportMail"].ToString());
        }



        private void ShowPrintPreviewWindow(object sender, RoutedEventArgs e)
        {
            if (project_status == 3)
            {
                _documentForPreview.ColumnGap = 0;
                // At 96 device-independent units per inch, this leaves a single column one inch
                // narrower than the page. Landscape below restores the document's own column
                // width.
                _documentForPreview.ColumnWidth = flowDoc.PageWidth - 96;

                _printDialog.PrintTicket.PageOrientation = PageOrientation.Portrait;

                if (page_status == 1)
                {
                    _documentForPreview.ColumnWidth = flowDoc.ColumnWidth;
                    _printDialog.PrintTicket.PageOrientation = PageOrientation.Landscape;
                }

                _printInformation.PrintPreview(_documentForPreview);
            }
            else
            {
                _printInformation.PrintPreview(flowDoc);
            } 
        }

        private void ShowPrintWindow(object sender, RoutedEventArgs e)
        {
            _printInformation.Print(flowDoc);
        }

        void _speechMenuInVol_Click(object sender, RoutedEventArgs e)
        {
            VolumeSlider.Value += 10;
        }

        void _speechMenuDeVol_Click(object sender, RoutedEventArgs e)
        {
            VolumeSlider.Value -= 10;
        }

        void _speechMenuInSpd_Click(object sender, RoutedEventArgs e)
        {
            SpeedSlider.Value += 1;
        }

        void _speechMenuDeSpd_Click(object sender, RoutedEventArgs e)
        {
            SpeedSlider.Value -= 1;
        }

        void iStateBox_LostFocus(object sender, RoutedEventArgs e)
        {
            int? parsedValue = this.iStateBox.Text.ParseNullableInteger();
            string changed;
            // Falls back to 4 when the text does not parse; a repeat keeps the stored value. The
            // box is 1-based, so 4 selects tab index 3.
            if (parsedValue.HasValue && parsedValue.Value != _minStateBox)
            {
                _minStateBox = parsedValue;
            }
            else if (!parsedValue.HasValue)
            {
                _minStateBox = 4;
            }
            changed = _minStateBox.ToString();

            tabControlMenu.SelectedIndex = Convert.ToInt32(changed) - 1;
        }



        void VolumeBox_LostFocus(object sender, RoutedEventArgs e)
        {
            int? parsedValue = this.VolumeBox.Text.ParseNullableInteger();
            // The box holds tenths of the slider range, so an entry of 7 sets the volume to 70.
            // Text that does not parse falls back to 5, which gives 50; a repeat keeps the stored
            // value.
            if (parsedValue.HasValue && parsedValue.Value != _minVolumeBox)
            {
                _minVolumeBox = parsedValue;
            }
            else if (!parsedValue.HasValue)
            {
                _minVolumeBox = 5;
            }
            double val = Convert.ToDouble(_minVolumeBox) * 10.0;
            VolumeSlider.Value = val;
        }

        void SpeedBox_LostFocus(object sender, RoutedEventArgs e)
        {
            int? parsedValue = this.SpeedBox.Text.ParseNullableInteger();
            if (parsedValue.HasValue && parsedValue.Value != _minSpeedBox)
            {
                _minSpeedBox = parsedValue;
            }
            else if (!parsedValue.HasValue)
            {
                _minSpeedBox = 0;
            }
            
            // Only -10 to 10 is accepted, matching the speed slider's range. Anything else
            // restores the box from the slider and shows a warning.
            if (_minSpeedBox >= -10 && _minSpeedBox <= 10)
            {
                double val = Convert.ToDouble(_minSpeedBox);
                SpeedSlider.Value = val;
            }
            else
            {
                SpeedBox.Text = SpeedSlider.Value.ToString();
                Application.Current.Resources["mySpeech03"] = Application.Current.Resources["SpeedWarn"];
                MessageBox.Show(Application.Current.Resources["mySpeech03"].ToString(), Application.Current.Resources["ProgramName"].ToString(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        void ZoomBox_LostFocus(object sender, RoutedEventArgs e)
        {
            int? parsedValue = this.ZoomBox.Text.ParseNullableInteger();
            if (parsedValue.HasValue && parsedValue.Value != _minZoomBox)
            {
                _minZoomBox = parsedValue;
            }else if (!parsedValue.HasValue)
            {
                _minZoomBox = 100;
            }

            // The zoom is limited to 50 to 200 percent. A value outside that range restores the
            // box from the reader's current zoom and shows a warning. Text that does not parse means
            // 100; a repeat keeps the stored value.
            if (_minZoomBox >= 50 && _minZoomBox <= 200)
            {
                double slider = Convert.ToDouble(_minZoomBox);
                _docReader.Zoom = slider;
            }
            else
            {
                ZoomBox.Text = _docReader.Zoom.ToString();
                Application.Current.Resources["mySpeech03"] = Application.Current.Resources["ZoomWarn"];
                MessageBox.Show(Application.Current.Resources["mySpeech03"].ToString(), Application.Current.Resources["ProgramName"].ToString(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
