/*
 * Turns files dropped on the window into a FlowDocument for the reader, checks a stored
 * registration key when the window loads, and saves and restores window and reader settings under
 * the current user's registry. Dropped .xaml files are parsed directly. .dxaml, .rtf and .txt
 * files are first loaded into a throwaway RichTextBox, serialized to XAML in memory, and parsed
 * back. Each successful load replaces the shared flowDoc, hands it to _docReader, and then runs
 * the same chain of Set/Get helpers to reapply settings. SaveSettings writes values that
 * LoadSettings reads back, with a default for each one that is missing. The colour and column
 * combo-box handlers rebuild flowDoc's brushes, and the four style menu check states decide which
 * way the background gradient runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.Win32;
using System.Windows.Markup;
using System.Windows.Ink;
using System.Speech;
using System.Speech.Synthesis;
using System.Printing;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Linq;
using System.Text;
using System.Windows.Xps.Packaging;
using System.Globalization;


namespace EvbeRio
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Handles drag drop for xaml, dxaml, rtf and txt files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void WindowDragDrop(Object sender, DragEventArgs e)
        {
                //This section of code handles drag and drop events onto the window
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    // Note that you can have more than one file.
                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                    // Only the first dropped path is used; any further files in the same drop are
                    // ignored.
                    string filename = files[0];
                    
                    
                    // EndsWith here is case-sensitive, so a name ending in ".XAML" matches none of
                    // the four branches and the drop does nothing.
                    if (filename.EndsWith(".xaml"))
                    {
                        try
                        {
                            // The stream is kept in the shared _stream field; FileShare.Read lets
                            // other programs keep reading the file while it is open here.
                            _stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
                            ParserContext pc = new ParserContext();
                            // The base URI is the file's own path, so relative references inside
                            // the XAML, such as image sources, resolve against the folder the file
                            // came from.
                            pc.BaseUri = new Uri(filename);
                            LanlavioSaver.CheckFlowContent(_stream);
                            // The "as" cast gives null instead of throwing when the root element
                            // is not a FlowDocument, and that null is then what the reader is
                            // given.
                            flowDoc = XamlReader.Load(_stream, pc) as FlowDocument;
                            _stream.Close();
                            _docReader.Document = flowDoc;

                            // The same eight calls follow every successful load in all four
                            // branches, and they run only after flowDoc has been replaced, so they
                            // apply to the new document.
                            SetOtherSettings();
                            SetMenuSettings();
                            SetAnnotations(filename);
                            SetSpeechMethods();
                            GetColumnBrush();
                            GetFlowForeground();
                            ResetColorReader();
                            GetColumnWidth();



                            // fileName changes only after every helper above has succeeded; if one
                            // throws, the catch runs and the previous name stays.
                            fileName = filename;
                            GetWindowTitle(filename, _mainWindow);

                            // add all annotations mode
                            GetMediaElementStrd();
                            // Only the .xaml branch runs these media-element and ink getters; the
                            // .dxaml, .rtf and .txt branches stop after the window title.
                            GetMediaElementTab();
                            GetMediaElementInk();
                            GetMediaElementText();
                            GetMediaElementImage();
                            GetMediaElementAll();

                            // The Exp variants come next, in the same order as the plain ones
                            // above.
                            GetMediaElementExpStrd();
                            GetMediaElementExpTab();
                            GetMediaElementExpInk();
                            GetMediaElementExpText();
                            GetMediaElementExpImage();
                            GetMediaElementExpAll();

                            // The ink getters run last, after every media-element getter has
                            // finished.
                            GetInkStandard();
                            GetInkTab();
                            GetInkText();
                            GetExpInkImage();

                            GetExpInkStandard();
                            GetExpInkTab();
                            GetExpInkText();
                            GetInkImage();

                        }
                        catch (System.Windows.Markup.XamlParseException ex)
                        {
                            // A file that opens but is not valid XAML lands here with the parser's
                            // message appended to the dialog text.
                            string strCaption = "EvbeRio";
                            MessageBox.Show("Invalid Xaml File. Could not be parsed.\n\nReported eror: " + ex.Message, strCaption, MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            string strCaption = "EvbeRio";
                            // FileStream raises UnauthorizedAccessException when the current user
                            // may not read the dropped file.
                            MessageBox.Show("You need administrator privileges.\n\nReported eror: " + ex.Message, strCaption, MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        catch (Exception ex)
                        {
                            // The general handler comes last because C# tests catch clauses in
                            // order; it takes I/O errors, sharing violations and any exception
                            // from the helper chain.
                            string strCaption = "LanlavioXAML Reader";
                            MessageBox.Show("Cannot open the file. The file may already in use.\n\nReported error: " + ex.Message, strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }

                    else if (filename.EndsWith(".dxaml"))
                    {
                        try
                        {
                            // A .dxaml file holds a XAML package, so it is loaded through a
                            // RichTextBox's TextRange rather than by XamlReader directly.
                            _stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
                            RichTextBox _richTextBox = new RichTextBox();
                            TextRange _tr = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
                            // Loading into a range spanning ContentStart to ContentEnd replaces
                            // the RichTextBox document's whole content with the package's content.
                            _tr.Load(_stream, DataFormats.XamlPackage);
                            _stream.Close();
                            MemoryStream _tmpFlowStream = new MemoryStream();
                            // Serializing and then re-parsing gives a separate FlowDocument; a
                            // document already hosted by the RichTextBox cannot be handed straight
                            // to another host such as the reader.
                            XamlWriter.Save(_richTextBox.Document, _tmpFlowStream);

                            // Writing left the position at the end of the memory stream; without
                            // rewinding, XamlReader would find nothing to read.
                            _tmpFlowStream.Seek(0, SeekOrigin.Begin);

                            ParserContext pc = new ParserContext();
                            // The trailing slash makes the working directory act as a folder under
                            // URI resolution; without it the last path segment would be dropped
                            // when relative URIs are resolved.
                            pc.BaseUri = new Uri(Environment.CurrentDirectory + "/");
                            flowDoc = XamlReader.Load(_tmpFlowStream, pc) as FlowDocument;
                            _docReader.Document = flowDoc;

                            _tmpFlowStream.Close();

                            // Both strings use the short hex colour form: "#FFF" is opaque white,
                            // and the four-digit "#3880" carries alpha first, expanding to
                            // #33888800.
                            Color color1 = (Color)ColorConverter.ConvertFromString("#FFF");
                            Color color2 = (Color)ColorConverter.ConvertFromString("#3880");
                            // Points (0,0) to (0,1) are relative to the brush's bounds, so the
                            // gradient runs from white at the top to the translucent colour at the
                            // bottom.
                            _richTextBox.Document.Background = new LinearGradientBrush(color1, color2, new Point(0, 0), new Point(0, 1));


                            // The gradient was set on the RichTextBox document after
                            // serialization, so it has to be copied onto the parsed copy
                            // explicitly along with foreground and alignment.
                            flowDoc.Background = _richTextBox.Document.Background;
                            flowDoc.Foreground = _richTextBox.Document.Foreground;
                            flowDoc.TextAlignment = _richTextBox.Document.TextAlignment;

                            // This is the same settings chain as in the .xaml branch, minus the
                            // media-element and ink getters.
                            SetOtherSettings();
                            SetMenuSettings();
                            SetAnnotations(filename);
                            SetSpeechMethods();
                            GetColumnBrush();
                            GetFlowForeground();
                            ResetColorReader();
                            GetColumnWidth();


                            fileName = filename;
                            GetWindowTitle(filename, _mainWindow);
                        }
                        catch (Exception ex)
                        {
                            string strCaption = "LanlavioXAML Reader";
                            MessageBox.Show("Cannot open the file. The file may already in use.\n\nReported error: " + ex.Message, strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }



                    else if (filename.EndsWith(".rtf"))
                    {
                        // This branch matches the .dxaml path step for step; only the format given
                        // to TextRange.Load differs.
                        try
                        {
                            _stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
                            RichTextBox _richTextBox = new RichTextBox();
                            TextRange _tr = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
                            // DataFormats.Rtf makes the TextRange convert RTF markup into flow
                            // content such as paragraphs and runs.
                            _tr.Load(_stream, DataFormats.Rtf);
                            _stream.Close();
                            MemoryStream _tmpFlowStream = new MemoryStream();
                            XamlWriter.Save(_richTextBox.Document, _tmpFlowStream);

                            _tmpFlowStream.Seek(0, SeekOrigin.Begin);

                            ParserContext pc = new ParserContext();
                            pc.BaseUri = new Uri(Environment.CurrentDirectory + "/");
                            flowDoc = XamlReader.Load(_tmpFlowStream, pc) as FlowDocument;
                            _docReader.Document = flowDoc;

                            _tmpFlowStream.Close();
                            Color color1 = (Color)ColorConverter.ConvertFromString("#FFF");
                            Color color2 = (Color)ColorConverter.ConvertFromString("#3880");
                            // Each converted format gets the same default white-to-translucent
                            // vertical gradient as the .dxaml branch.
                            _richTextBox.Document.Background = new LinearGradientBrush(color1, color2, new Point(0, 0), new Point(0, 1));

                            flowDoc.Background = _richTextBox.Document.Background;
                            flowDoc.Foreground = _richTextBox.Document.Foreground;
                            flowDoc.TextAlignment = _richTextBox.Document.TextAlignment;

                            SetOtherSettings();
                            SetMenuSettings();
                            SetAnnotations(filename);
                            SetSpeechMethods();
                            GetColumnBrush();
                            GetFlowForeground();
                            ResetColorReader();
                            GetColumnWidth();

                            fileName = filename;
                            GetWindowTitle(filename, _mainWindow);
                        }
                        catch (Exception ex)
                        {
                            string strCaption = "LanlavioXAML Reader";
                            MessageBox.Show("Cannot open the file. The file may already in use.\n\nReported error: " + ex.Message, strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }

                    }
                    else if (filename.EndsWith(".txt"))
                    {
                        // Plain text follows the same route, so it too ends up with the default
                        // gradient and the reader's settings.
                        try
                        {
                            _stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
                            RichTextBox _richTextBox = new RichTextBox();
                            TextRange _tr = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
                            // DataFormats.Text loads the file as unformatted text; the RichTextBox
                            // places it in its document as plain paragraphs.
                            _tr.Load(_stream, DataFormats.Text);
                            _stream.Close();
                            MemoryStream _tmpFlowStream = new MemoryStream();
                            XamlWriter.Save(_richTextBox.Document, _tmpFlowStream);

                            _tmpFlowStream.Seek(0, SeekOrigin.Begin);

                            ParserContext pc = new ParserContext();
                            pc.BaseUri = new Uri(Environment.CurrentDirectory + "/");
                            flowDoc = XamlReader.Load(_tmpFlowStream, pc) as FlowDocument;
                            _docReader.Document = flowDoc;

                            _tmpFlowStream.Close();
                            Color color1 = (Color)ColorConverter.ConvertFromString("#FFF");
                            Color color2 = (Color)ColorConverter.ConvertFromString("#3880");
                            _richTextBox.Document.Background = new LinearGradientBrush(color1, color2, new Point(0, 0), new Point(0, 1));

                            flowDoc.Background = _richTextBox.Document.Background;
                            flowDoc.Foreground = _richTextBox.Document.Foreground;
                            flowDoc.TextAlignment = _richTextBox.Document.TextAlignment;

                            SetOtherSettings();
                            SetMenuSettings();
                            SetAnnotations(filename);
                            SetSpeechMethods();
                            GetColumnBrush();
                            GetFlowForeground();
                            ResetColorReader();
                            GetColumnWidth();

                            fileName = filename;
                            GetWindowTitle(filename, _mainWindow);
                        }
                        catch (Exception ex)
                        {
                            string strCaption = "LanlavioXAML Reader";
                            MessageBox.Show("Cannot open the file. The file may already in use.\n\nReported error: " + ex.Message, strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }

                    }
                }
        }


        /// <summary>
        /// Applies the menu settings and initializes the volume values when the registry key is available
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void WindowLoaded(Object sender, RoutedEventArgs e)
        {
            //system registry - check the file  

            SetMenuSettings();

            {
                TextBox flagWrote = new TextBox();

                // CreateSubKey opens the key or creates it if it is missing, so on a first run an
                // empty key is returned and the check below then sees no stored values.
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\Lanlavio Studio");

                if (key == null)
                    return;

                else
                {
                    // The registration check runs before the volume values are set up; if it
                    // fails, the window is closed from inside it.
                    checkSerialCommand();
                    InitializePropertyVolumeValues();
                }
            }
        }

        /// <summary>
        /// Checks whether the stored name, company and key match. Shows the entry window and closes if they don't.
        /// </summary>
        private void checkSerialCommand()
        {
            //init
            TextBox box1, box2, box3, boxname, boxcomp, boxnum;

            // The six TextBoxes are never shown; they only carry strings between the helpers
            // below.
            SetTextBox(out box1, out box2, out box3, out boxname, out boxcomp, out boxnum);

            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\Lanlavio Studio");

            if (key == null)
                return;
            else
            {

                // After this call boxname, boxcomp and boxnum hold the stored Name, Company and
                // Key values, and box3 holds the 18-character code computed from name and company.
                GetStringBuilder(box1, box2, box3, boxname, boxcomp, boxnum, key);

                // The test uses Contains rather than equality, so the stored key passes whenever
                // the computed code appears anywhere inside it.
                if (boxnum.Text.Contains(box3.Text))
                {
                    return;
                }
                else
                {
                    // The splash is closed before the modal entry window opens; once that dialog
                    // returns, this window closes whatever the dialog did.
                    _thisApp._splash.Close();

                    EnterWindow entryWindow = new EnterWindow();
                    entryWindow.ShowDialog();

                    this.Close();


                }

            }
        }
        #region StringBuilderForShiftZerp
        /// <summary>
        /// Builds the expected code from the name and company. The joined string is n + c + 22
        /// characters long, where n and c are the two lengths. getReverse joins two copies of it,
        /// one with 16 extra characters at index 7 and one with 7 extra at index 3. For a 3-letter
        /// name and 2-letter company, the joined string is 27 long, getReverse is 27+16+27+7 = 77,
        /// and setReverse becomes "7o7".
        /// </summary>
        private static void GetStringBuilder(TextBox box1, TextBox box2, TextBox box3, TextBox boxname, TextBox boxcomp, TextBox boxnum, RegistryKey key)
        {
            boxname.Text = (string)key.GetValue("Name");
            boxcomp.Text = (string)key.GetValue("Company");
            boxnum.Text = (string)key.GetValue("Key");

            box1.Text = (string)boxname.Text;
            box2.Text = (string)boxcomp.Text;


                        string nLengthChar, cLengthChar, FinalChar, getReverse, setName, reverseLength, setReverse;
                        // The digit strings of both lengths are later inserted into the code
                        // itself, so names with the same letters but different lengths yield
                        // different codes.
                        int nLength = box1.Text.Length;
                        nLengthChar = nLength.ToString();
                        int cLength = box2.Text.Length;
                        cLengthChar = cLength.ToString();
                        FinalChar = box1.Text.ToLower() + "Brisator" + box2.Text.Insert(0, "Eldatra").ToLower() + "Syreren";
                        // Insert(7) cannot go out of range, because the fixed literals alone make
                        // the joined string at least 22 characters long even when both boxes are
                        // empty.
                        getReverse = FinalChar.Insert(7, "Eldatra Brisator") + FinalChar.Insert(3, "Syreren");
                        reverseLength = getReverse.Length.ToString();
                        // getReverse is never shorter than 67 characters, so its length has at
                        // least two digits and inserting "o" at index 1 always succeeds.
                        setReverse = reverseLength.Insert(1, "o");

                        setName = GetChar(nLengthChar, cLengthChar, getReverse, setReverse);
                        // Remove(18) keeps the first 18 characters; GetChar's output is always
                        // longer than that, so the call cannot throw, and uppercasing happens
                        // after the substitution.
                        box3.Text = setName.ToUpperInvariant().Remove(18);
        }

        /// <summary>
        /// Runs a chain of single-character replacements over the whole string, then inserts the
        /// three extra strings. Each Insert index counts positions in the string left by the
        /// previous Insert, so the company digits at 3 push the name digits from 7 to 8.
        /// </summary>
        private static string GetChar(string _nam, string _com, string _in, string _fin)
        {
            StringBuilder box = new StringBuilder();
            // Replacements run one after another on the same buffer, so they compound: a 'q'
            // becomes 'a' and then 'k' at the later 'a' step, and an 'e' becomes 'c' and then 'v'.
            // Uppercase letters are left unchanged.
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
            // Every insert position lies within the first 18 characters, so all three inserted
            // strings survive the caller's Remove(18).
            return output;
        }

        /// <summary>
        /// Each out parameter gets a fresh, unparented TextBox used purely as a string holder.
        /// </summary>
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
        #region LanlavioSetings, others here



        /// <summary>
        /// Saves the settings in the registry for later use
        /// </summary>
        private void SaveSettings()
        {

            // Settings use their own subkey, separate from the one that holds the registration
            // values.
            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");

            if (key == null)
                return;

            // Drop shadow is written before the visibility and state checks, so it is saved even
            // when the rest is skipped.
            key.SetValue("iDropShadow", _dropShadowMenu.IsChecked.ToString(), RegistryValueKind.String);

            // A window that is not Visible saves nothing past the drop-shadow value.
            if (Visibility == Visibility.Visible)
            {
                if (WindowState == WindowState.Minimized)
                {
                    // Minimized returns early, so state, bounds, speech, zoom, view and style keep
                    // whatever was stored on the last save.
                    return;

                }
                else if (WindowState == WindowState.Maximized)
                {
                    // Maximized saves only the state, so the stored bounds remain the last
                    // normal-size ones and LoadSettings can restore them.
                    key.SetValue("iState", WindowState.ToString(), RegistryValueKind.String);
                }
                else
                {
                    key.SetValue("iState", WindowState.ToString(), RegistryValueKind.String);
                    // The double coordinates are converted to whole numbers for DWord storage, and
                    // LoadSettings depends on that because it reads them back with an (int) cast.
                    key.SetValue("iWindowPosX", _mainWindow.Left, RegistryValueKind.DWord);
                    key.SetValue("iWindowPosY", _mainWindow.Top, RegistryValueKind.DWord);
                    key.SetValue("iWindowPosDX", _mainWindow.ActualWidth, RegistryValueKind.DWord);
                    key.SetValue("iWindowPosDY", _mainWindow.ActualHeight, RegistryValueKind.DWord);
                }

                // Speed and speech volume use the current culture's number format, matching the
                // culture-dependent double.Parse in LoadSettings.
                key.SetValue("iSpeed", SpeedSlider.Value.ToString(), RegistryValueKind.String);
                key.SetValue("iVolume", SpeechVolumeSlider.Value.ToString(), RegistryValueKind.String);
                // The speak flag is stored as the number 1 or 0 rather than as text.
                key.SetValue("iSpeak", _speakMenu.IsChecked ? 1 : 0, RegistryValueKind.DWord);
                // Zoom is a double stored as a DWord, so a fractional zoom comes back as a whole
                // number.
                key.SetValue("iZoom", _docReader.Zoom, RegistryValueKind.DWord);
                // The enum name, such as "Page", "Scroll" or "TwoPage", is exactly what
                // LoadSettings compares against.
                key.SetValue("iView", _docReader.ViewingMode.ToString(), RegistryValueKind.String);
                key.SetValue("iStyle1", _styleOneMenu.IsChecked.ToString(), RegistryValueKind.String);
                key.SetValue("iStyle2", _styleTwoMenu.IsChecked.ToString(), RegistryValueKind.String);
                key.SetValue("iStyle3", _styleThreeMenu.IsChecked.ToString(), RegistryValueKind.String);
                key.SetValue("iStyle4", _styleFourMenu.IsChecked.ToString(), RegistryValueKind.String);
                // Invariant culture always writes a period as the decimal point, so 0.5 is stored
                // as "0.5".
                key.SetValue("iMasterVolume", VolumeSlider.Value.ToString(CultureInfo.InvariantCulture), RegistryValueKind.String);

            }
        }

        /// <summary>
        /// Loads the settings from the registry
        /// </summary>
        private void LoadSettings()
        {
            TextBox boxR = new TextBox();
            // en-US formatting parses the master volume with a period as the decimal separator,
            // whatever the user's culture is.
            NumberFormatInfo nfinfo = new CultureInfo("en-US").NumberFormat;

            String flowRead1 = "";
            String flowRead2 = "";
            String flowRead3 = "";
            String flowRead4 = "";
            String flowRead5 = "";
            String flowRead6 = "";

            // The same subkey that SaveSettings writes to, created if absent so that the defaults
            // below apply on a first run.
            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");

            if (key == null)
                return;

            // Each GetValue falls back to its default when the value is missing. The (int) casts
            // expect DWord values, which is how SaveSettings writes them.
            _mainWindow.Left = (int)key.GetValue("iWindowPosX", 150);
            _mainWindow.Top = (int)key.GetValue("iWindowPosY", 230);
            _mainWindow.Width = (int)key.GetValue("iWindowPosDX", 800);
            _mainWindow.Height = (int)key.GetValue("iWindowPosDY", 600);
            // iStateBox holds the state text until it is turned into a WindowState further down,
            // with "Maximized" as the default.
            iStateBox.Text = (string)key.GetValue("iState", "Maximized");
            VolumeBox.Text = (string)key.GetValue("iVolume", "100");
            SpeedBox.Text = (string)key.GetValue("iSpeed", "-2");
            // With no stored values this gives a speech volume of 100 and a speed of -2.
            SpeechVolumeSlider.Value = double.Parse(VolumeBox.Text);
            SpeedSlider.Value = double.Parse(SpeedBox.Text);
            // Only a stored 1 checks the speak menu; any other number leaves it unchecked.
            _speakMenu.IsChecked = ((int)key.GetValue("iSpeak", 0)) == 1 ? true : false;
            _docReader.Zoom = (int)key.GetValue("iZoom", 100);
            boxR.Text = (string)key.GetValue("iView", "Page");
            flowRead1 = (string)key.GetValue("iStyle1", "True");
            flowRead2 = (string)key.GetValue("iStyle2", "False");
            flowRead3 = (string)key.GetValue("iStyle3", "False");
            flowRead4 = (string)key.GetValue("iStyle4", "False");
            flowRead5 = (string)key.GetValue("iDropShadow", "False");
            // The master volume defaults to "0.5" when it has never been saved.
            flowRead6 = (string)key.GetValue("iMasterVolume", "0.5");

            // Commas become periods first, so a value such as "0,5" written under a comma-decimal
            // culture still parses as 0.5.
            VolumeSlider.Value = double.Parse(flowRead6.Replace(',', '.'), nfinfo);

            #region Flowstyle options
            // The first style flag reading "True" wins. Since iStyle1 defaults to "True", style
            // one is chosen when nothing is stored, and if all four are "False" the menus keep
            // their current state.
            if (flowRead1 == "True")
            {
                _styleOneMenu.IsChecked = true;
                _styleTwoMenu.IsChecked = false;
                _styleThreeMenu.IsChecked = false;
                _styleFourMenu.IsChecked = false;

            }

            else if (flowRead2 == "True")
            {
                _styleOneMenu.IsChecked = false;
                _styleTwoMenu.IsChecked = true;
                _styleThreeMenu.IsChecked = false;
                _styleFourMenu.IsChecked = false;

            }

            else if (flowRead3 == "True")
            {
                _styleOneMenu.IsChecked = false;
                _styleTwoMenu.IsChecked = false;
                _styleThreeMenu.IsChecked = true;
                _styleFourMenu.IsChecked = false;

            }

            else if (flowRead4 == "True")
            {
                _styleOneMenu.IsChecked = false;
                _styleTwoMenu.IsChecked = false;
                _styleThreeMenu.IsChecked = false;
                _styleFourMenu.IsChecked = true;

            }
            #endregion

            // Only the exact text "Normal" restores a normal window; every other value, including
            // the default, maximizes it.
            if (iStateBox.Text == "Normal")
            {
                _mainWindow.WindowState = WindowState.Normal;
            }
            else
            {
                _mainWindow.WindowState = WindowState.Maximized;
            }

            // Any view name other than "Scroll" or "TwoPage" falls back to Page mode.
            if (boxR.Text == "Scroll")
            {
                _docReader.ViewingMode = FlowDocumentReaderViewingMode.Scroll;
            }
            else if (boxR.Text == "TwoPage")
            {
                _docReader.ViewingMode = FlowDocumentReaderViewingMode.TwoPage;
            }
            else
                _docReader.ViewingMode = FlowDocumentReaderViewingMode.Page;

            if (flowRead5 == "True")
            {
                _dropShadowMenu.IsChecked = true;
            }
            else
            {
                _dropShadowMenu.IsChecked = false;
            }

            // Printing from the reader is switched off on every load, whatever was saved.
            _docReader.IsPrintEnabled = false;

        }

        #endregion

        void WindowInitialized(object sender, EventArgs e)
        {
            // The synthesizer is created at initialization, so it already exists when Loaded and
            // the speech settings run.
            _speechSynth = new SpeechSynthesizer();
        }

        void WindowClosed(object sender, EventArgs e)
        {
            // Settings are written when this handler runs; SaveSettings itself skips most values
            // if the window is minimized or hidden.
            SaveSettings();
        }


        #region Triggers, settings changer, etc
        /// <summary>
        /// These handlers dim a control to 0.2 opacity while it is disabled and restore full
        /// opacity when it is enabled again.
        /// </summary>
        private void ColumnWidthBoxTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (columnWidthBox.IsEnabled == true)
            {
                columnWidthBox.Opacity = 1;
            }
            else
            {
                columnWidthBox.Opacity = 0.2;
            }
        }

        private void foregroundBoxTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (foregroundBox.IsEnabled == true)
            {
                foregroundBox.Opacity = 1;
            }
            else
            {
                foregroundBox.Opacity = 0.2;
            }
        }

        private void columnBrushBoxTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (columnBrushBox.IsEnabled == true)
            {
                columnBrushBox.Opacity = 1;
            }
            else
            {
                columnBrushBox.Opacity = 0.2;
            }
        }

        private void topBoxTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (colorTopBox.IsEnabled == true)
            {
                colorTopBox.Opacity = 1;
            }
            else
            {
                colorTopBox.Opacity = 0.2;
            }
        }

        private void bottomBoxTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (colorBottomBox.IsEnabled == true)
            {
                colorBottomBox.Opacity = 1;
            }
            else
            {
                colorBottomBox.Opacity = 0.2;
            }
        }

        /// <summary>
        /// The hyphenation check box follows the same enabled-to-opacity rule as the combo boxes
        /// above.
        /// </summary>
        private void CheckHypeTrans(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (_hypCheckBox.IsEnabled == true)
            {
                _hypCheckBox.Opacity = 1;

            }
            else
            {
                _hypCheckBox.Opacity = 0.2;

            }
        }
        #endregion

        /// <summary>
        /// The selected item's Tag carries the colour string. With no selection, cItemT is null and
        /// reading Tag throws, which the callers' empty catch blocks absorb.
        /// </summary>
        private static void SetTagColorComboBox(Object sender, out string tag, out TextBox iBox1, out TextBox iBox2)
        {
            ComboBox cboxT = (ComboBox)sender;
            ComboBoxItem cItemT = (ComboBoxItem)cboxT.SelectedValue;
            tag = (string)cItemT.Tag;
            iBox1 = new TextBox();
            iBox2 = new TextBox();
        }


        //This section of the code sets colors for the top part of the Gradientbrush of the flowdocument background
        private void ColorTopChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                string tag;
                TextBox iBox1, iBox2;
                
                SetTagColorComboBox(sender, out tag, out iBox1, out iBox2);

                // The selected index and its tag are written to the registry before the brush is
                // rebuilt, so the choice is stored even if the colour conversion then fails.
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");

                if (key == null)
                    return;


                key.SetValue("iColor1R", colorTopBox.SelectedIndex, RegistryValueKind.DWord);
                key.SetValue("Color1", tag, RegistryValueKind.String);

                ComboBoxItem currentSelectedTopColor = (ComboBoxItem)(colorTopBox.SelectedValue);
                // The fallbacks are the same two colours that newly converted documents get, so an
                // unset box keeps that default gradient.
                string topColor = currentSelectedTopColor == null ? "#FFF" : (string)currentSelectedTopColor.Tag;

                ComboBoxItem currentSelectedBottomColor = (ComboBoxItem)(colorBottomBox.SelectedValue);
                string bottomColor = currentSelectedBottomColor == null ? "#3880" : (string)currentSelectedBottomColor.Tag;

                Color color1 = (Color)ColorConverter.ConvertFromString(topColor);
                Color color2 = (Color)ColorConverter.ConvertFromString(bottomColor);

                // Style one runs top colour to bottom vertically, style two reverses it, style
                // three runs left to right, and style four reverses that. With no style checked
                // the background stays unchanged.
                if (_styleOneMenu.IsChecked == true)
                {
                    flowDoc.Background = new LinearGradientBrush(color1, color2, new Point(0, 0), new Point(0, 1));
                }
                else if (_styleTwoMenu.IsChecked == true)
                {
                    flowDoc.Background = new LinearGradientBrush(color2, color1, new Point(0, 0), new Point(0, 1));
                }
                else if (_styleThreeMenu.IsChecked == true)
                {
                    flowDoc.Background = new LinearGradientBrush(color1, color2, new Point(0, 0), new Point(1, 0));
                }
                else if (_styleFourMenu.IsChecked == true)
                {
                    flowDoc.Background = new LinearGradientBrush(color2, color1, new Point(0, 0), new Point(1, 0));
                }
            }
            catch
            {
                // if something weird happened, just keep calm ...
            }
        }

        //This section of the code sets colors for the bottom part of the Gradientbrush of the flowdocument background
        private void ColorBottomChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                string tag;
                TextBox iBox1, iBox2;

                SetTagColorComboBox(sender, out tag, out iBox1, out iBox2);

   
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");

                if (key == null)
                    return;

                // The bottom handler stores its own index and tag, then rebuilds the whole
                // gradient from both boxes exactly as the top handler does.
                key.SetValue("iColor2R", colorBottomBox.SelectedIndex, RegistryValueKind.DWord);
                key.SetValue("Color2", tag, RegistryValueKind.String);

                ComboBoxItem currentSelectedTopColor = (ComboBoxItem)(colorTopBox.SelectedValue);
                string topColor = currentSelectedTopColor == null ? "#FFF" : (string)currentSelectedTopColor.Tag;

                ComboBoxItem currentSelectedBottomColor = (ComboBoxItem)(colorBottomBox.SelectedValue);
                string bottomColor = currentSelectedBottomColor == null ? "#3880" : (string)currentSelectedBottomColor.Tag;

                Color color1 = (Color)ColorConverter.ConvertFromString(topColor);
                Color color2 = (Color)ColorConverter.ConvertFromString(bottomColor);


                if (_styleOneMenu.IsChecked == true)
                {
                    flowDoc.Background = new LinearGradientBrush(color1, color2, new Point(0, 0), new Point(0, 1));
                }
                else if (_styleTwoMenu.IsChecked == true)
                {
                    flowDoc.Background = new LinearGradientBrush(color2, color1, new Point(0, 0), new Point(0, 1));
                }
                else if (_styleThreeMenu.IsChecked == true)
                {
                    flowDoc.Background = new LinearGradientBrush(color1, color2, new Point(0, 0), new Point(1, 0));
                }
                else if (_styleFourMenu.IsChecked == true)
                {
                    flowDoc.Background = new LinearGradientBrush(color2, color1, new Point(0, 0), new Point(1, 0));
                }
            }
            catch
            {
                // if something weird happened, just keep calm ...
            }
        }

        //This section of the code sets colors for the foreground of the flowdocument
        private void foregroundColorChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ComboBox currentBox = ((ComboBox)(sender));
                ComboBoxItem currentSelected = (ComboBoxItem)(currentBox.SelectedValue);
                // The Tag must be text that ColorConverter accepts, such as "#F00"; anything else
                // throws and the change is silently dropped.
                string flowColor = (string)currentSelected.Tag;
                Color newColor = (Color)ColorConverter.ConvertFromString(flowColor);
                flowDoc.Foreground = (SolidColorBrush)new SolidColorBrush(newColor);

            }
            catch
            {
                // if something weird happened, just keep calm ...
            }

        }

        //This section of the code sets colors for the ColumnRuleBrush of the flowdocument
        private void ColumnBrushChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ComboBox currentBox = ((ComboBox)(sender));
                ComboBoxItem currentSelected = (ComboBoxItem)(currentBox.SelectedValue);
                string flowColor = (string)currentSelected.Tag;     
                Color newColor = (Color)ColorConverter.ConvertFromString(flowColor);
                // ColumnRuleBrush paints the rule drawn between columns, which shows only when the
                // document has a column rule width.
                flowDoc.ColumnRuleBrush = (SolidColorBrush)new SolidColorBrush(newColor);
            }
            catch
            {
                // if something weird happened, just keep calm ...
            }
        }

        //This section of the code sets the columnWidth property of the flowdocument. Width in decimal unit.
        private void columnWidthChanged(object sender, SelectionChangedEventArgs e)
        {
            // en-US parsing lets a tag such as "300.5" read as 300.5 regardless of the user's
            // decimal separator.
            NumberFormatInfo nfinfo = new CultureInfo("en-US").NumberFormat;

            ComboBox currentBox = ((ComboBox)(sender));
            ComboBoxItem currentSelected = (ComboBoxItem)(currentBox.SelectedValue);
            String flowWidth = (string)currentSelected.Tag;

            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");

            if (key == null)
                return;

            // Both the index and the raw tag are stored, so the selection can be restored by
            // position.
            key.SetValue("iColumnWidth", columnWidthBox.SelectedIndex, RegistryValueKind.DWord);
            key.SetValue("ColumnWidth", flowWidth, RegistryValueKind.String);

            // The tag becomes the document's column width in device-independent units; for
            // example, "300" gives 300.0.
            flowDoc.ColumnWidth = double.Parse(flowWidth, nfinfo);
        }


        //This section of the code sets the coulmnDocument's Style
        private void ChangeToStyleOneCommand(Object sender, RoutedEventArgs e)
        {
            // All four flags are set so that exactly one style is checked, which is what
            // LoadSettings and the gradient handlers rely on.
            _styleOneMenu.IsChecked = true;
            _styleTwoMenu.IsChecked = false;
            _styleThreeMenu.IsChecked = false;
            _styleFourMenu.IsChecked = false;

            // GetTheStyle runs only after the flags are updated, so it sees style one as the
            // current choice.
            GetTheStyle();
        }

    }


}
