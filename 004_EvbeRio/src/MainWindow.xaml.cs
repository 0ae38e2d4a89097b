/*
 * Opens a document chosen by the user, turns it into a FlowDocument shown in _docReader, and then
 * runs a fixed series of helpers for colors, columns, annotations, speech and the window title.
 * Files ending in .xaml are parsed directly as XAML. Files ending in .dxaml, .rtf and .txt are
 * first loaded into a temporary RichTextBox, written out as XAML to memory and parsed back, and
 * then get a gradient background chosen by the checked style menu. The constructor loads settings
 * and hooks double-clicks on the reader before any open can happen. A help command looks for a
 * help file beside the running assembly.
 */
namespace EvbeRio {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Annotations;
    using System.Windows.Annotations.Storage;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Threading;
    using Microsoft.Win32;
    using System.Speech.Synthesis;
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window {
        // -- Speed Slider
        Slider speedStandard;
        /// <summary>
        /// Controls are declared as two parallel sets: a reading-mode set and a matching set whose
        /// names start with exp for export mode.
        /// </summary>
        Slider speedTab;
        Slider speedText;
        Slider speedImage;
        Slider speedAll;
        // -- Export Slider
        Slider expSpeedStandard;
        Slider expSpeedTab;
        Slider expSpeedText;
        Slider expSpeedImage;
        Slider expSpeedAll;
        // -- Media Element
        MediaElement mediaStandard;
        MediaElement mediaTab;
        /// <summary>
        /// Only the media element, context menu and grid groups have an Ink member. The slider,
        /// InkCanvas, ControlTemplate context menu and button groups have five members each, with
        /// no Ink entry.
        /// </summary>
        MediaElement mediaInk;
        MediaElement mediaText;
        MediaElement mediaImage;
        MediaElement mediaAll;
        // -- Export Media Element
        MediaElement expMediaStandard;
        MediaElement expMediaTab;
        MediaElement expMediaInk;
        MediaElement expMediaText;
        MediaElement expMediaImage;
        MediaElement expMediaAll;
        // -- Ink Standard Control
        InkCanvas inkStandard;
        InkCanvas inkTab;
        InkCanvas inkText;
        InkCanvas inkImage;
        InkCanvas inkAll;
        // -- Export Ink Control
        InkCanvas expInkStandard;
        InkCanvas expInkTab;
        InkCanvas expInkText;
        InkCanvas expInkImage;
        InkCanvas expInkAll;
        // -- Image Source
        Image _image1, _image2, _image3, _image4, _image5, _image6;
        // -- ContextMenu
        ContextMenu cmStandard;
        ContextMenu cmTab;
        ContextMenu cmInk;
        ContextMenu cmText;
        ContextMenu cmImage;
        ContextMenu cmAll;
        // -- Export ContextMenu
        ContextMenu cmExpStandard;
        ContextMenu cmExpTab;
        ContextMenu cmExpInk;
        ContextMenu cmExpText;
        ContextMenu cmExpImage;
        ContextMenu cmExpAll;
        // -- MenuItem in ContextMenu
        MenuItem miStandard, miTab, miInk, miText, miImage, miAll;
        MenuItem miExpStandard, miExpTab, miExpInk, miExpText, miExpImage, miExpAll;
        // -- ControlTemplate ContextMenu
        ContextMenu cmiStandard;
        ContextMenu cmiTab;
        ContextMenu cmiText;
        ContextMenu cmiImage;
        ContextMenu cmiAll;
        ContextMenu cmiExpStandard;
        ContextMenu cmiExpTab;
        ContextMenu cmiExpText;
        ContextMenu cmiExpImage;
        ContextMenu cmiExpAll;
        // -- ControlTemplate ContextMenuItem
        MenuItem miiStandard1, miiStandard2, miiStandard3, miiStandard4, miiStandard5;
        MenuItem miiTab1, miiTab2, miiTab3, miiTab4, miiTab5;
        MenuItem miiText1, miiText2, miiText3, miiText4, miiText5;
        MenuItem miiImage1, miiImage2, miiImage3, miiImage4, miiImage5;
        MenuItem miiAll1, miiAll2, miiAll3, miiAll4, miiAll5;
        MenuItem miiExpStandard1, miiExpStandard2, miiExpStandard3, miiExpStandard4, miiExpStandard5;
        MenuItem miiExpTab1, miiExpTab2, miiExpTab3, miiExpTab4, miiExpTab5;
        MenuItem miiExpText1, miiExpText2, miiExpText3, miiExpText4, miiExpText5;
        MenuItem miiExpImage1, miiExpImage2, miiExpImage3, miiExpImage4, miiExpImage5;
        MenuItem miiExpAll1, miiExpAll2, miiExpAll3, miiExpAll4, miiExpAll5;
        // -- Grid for Control
        Grid gridStandard;
        Grid gridTab;
        Grid gridInk;
        Grid gridText;
        Grid gridImage;
        Grid gridAll;
        // -- Grid for Export
        Grid expGridStandard;
        Grid expGridTab;
        Grid expGridInk;
        Grid expGridText;
        Grid expGridImage;
        Grid expGridAll;
        // -- Button for Control
        Button buttonStandard, changeStandard;
        Button buttonTab, changeTab;
        Button buttonText, changeText;
        Button buttonImage, changeImage;
        Button buttonAll, changeAll;
        // - Button for Export
        Button buttonExpStandard, changeExpStandard;
        Button buttonExpTab, changeExpTab;
        Button buttonExpText, changeExpText;
        Button buttonExpImage, changeExpImage;
        Button buttonExpAll, changeExpAll;                        
        /// <summary>
        /// Created together with the window. DoOpenCommand calls CheckFlowContent through the type
        /// name, not through this instance.
        /// </summary>
        LanlavioSaver _lanlavioSaver = new LanlavioSaver();
        // -- Filestream
        FileStream _stream;
        SpeechSynthesizer _speechSynth;
        PrintClass _printClass = new PrintClass();
        /// <summary>
        /// DoOpenCommand does not assign this field, because each non-XAML branch declares a local
        /// RichTextBox with the same name that hides it.
        /// </summary>
        RichTextBox _richTextBox;
        /// <summary>
        /// Replaced by every branch of DoOpenCommand that gets past parsing. It is public, so code
        /// outside this class can reach the current document.
        /// </summary>
        public FlowDocument flowDoc;
        /// <summary>
        /// Kept after the dialog closes. Its FileName still holds the last chosen path even when
        /// loading that file ends in a catch block.
        /// </summary>
        OpenFileDialog openDlg;
        // -- Annotations for FlowDocument-------------//
        string _annFile = "";
        AnnotationService _annService;
        Stream _annStream;
        AnnotationStore _annStore;
        // -- /
        App _thisApp = (App)System.Windows.Application.Current; // -- current app
        /// <summary>
        /// Set by DoOpenCommand only after the color and column helpers have returned. If one of
        /// them throws, this keeps the previously opened path.
        /// </summary>
        public string fileName = "";

        /// <summary>
        /// InitializeComponent must come first, because it creates the XAML-named elements such as
        /// _docReader that LoadSettings and the handler hookup use. PreviewMouseDoubleClick is a
        /// tunneling event, so the handler sees a double-click before the reader's own handling
        /// does.
        /// </summary>
        public MainWindow() {
            InitializeComponent();
            // -- settings
            LoadSettings();
            // -- just for standard reader for displaying a word
            _docReader.PreviewMouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(_docReader_PreviewMouseDoubleClick);


        }

        /// <summary>
        /// Has the ExecutedRoutedEventHandler signature, so it can serve as a command's Executed
        /// handler. It opens the help file only if it exists and otherwise reports the problem in a
        /// message box.
        /// </summary>
        private void DoHelpCommand(object sender, ExecutedRoutedEventArgs e) {/* DoHelpCommand handler */
            Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            // The assembly path is cut at its last backslash to get its folder. For example,
            // C:\App\EvbeRio.exe becomes C:\App, and the result is C:\App\LanlavioLibrary.chm.
            string path2 = System.IO.Path.Combine(a.Location.Remove(a.Location.LastIndexOf('\\')), "LanlavioLibrary.chm");

            if (File.Exists(path2)) {
                // The path is passed to Process.Start as is. No arguments and no working directory
                // are set.
                System.Diagnostics.Process.Start(path2);
            }
            else {
                string message = "Cannot locate component. Reinstall the software may can fix this problems.";
                string caption = "Lanlavio Studio";
                MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
        }

        /// <summary>
        /// Shows an open dialog, then dispatches on the file name suffix. Each branch catches its
        /// own exceptions, shows a message box and returns. The window is then left however far the
        /// branch got, because _docReader.Document is assigned before the helper calls.
        /// </summary>
        private void DoOpenCommand(object sender, ExecutedRoutedEventArgs e) {/* DoOpenCommand handler */
            openDlg = new Microsoft.Win32.OpenFileDialog();
            // One filter entry covers all four suffixes. The user can still type any other name
            // into the dialog.
            openDlg.Filter = "Document |*.xaml;*.dxaml;*.rtf;*.txt";

            // The whole if/else-if chain below is the body of this unbraced if, so a cancelled
            // dialog loads nothing. A name matching none of the suffixes, or differing only in
            // letter case such as .XAML, also falls through every branch, because EndsWith
            // compares case-sensitively. A .dxaml name does not match the .xaml test, because its
            // last five characters are dxaml.
            if (openDlg.ShowDialog() == true)

                if (openDlg.FileName.EndsWith(".xaml")) {

                    try {
                        // FileShare.Read lets other processes read the file while it is open here,
                        // but not write to it.
                        _stream = new FileStream(openDlg.FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                        ParserContext context = new ParserContext();
                        // Giving the context the file's own URI makes relative references inside
                        // the XAML resolve against the file's location.
                        context.BaseUri = new Uri(openDlg.FileName);
                        // Receives the same stream that is parsed next, so XamlReader starts
                        // reading from wherever this call leaves the stream position.
                        LanlavioSaver.CheckFlowContent(_stream);
                        // The as cast gives null when the root element is not a FlowDocument, and
                        // that null is then assigned to _docReader.Document.
                        flowDoc = XamlReader.Load(_stream, context) as FlowDocument;
                        _stream.Close();
                        _docReader.Document = flowDoc;
                        // ----- set all settings ---------// 
                        SetOtherSettings();
                        // --
                        SetMenuSettings();
                        // --
                        SetAnnotations(openDlg.FileName);
                        // ---
                        SetSpeechMethods();
                        // These helpers run only after the new document is displayed. An exception
                        // from any of them goes to the general catch, leaving the new document on
                        // screen while fileName and the title stay unchanged.
                        GetColumnBrush();
                        GetFlowForeground();
                        ResetColorReader();
                        GetColumnWidth();
                        // fileName is assigned before GetWindowTitle. GetWindowTitle itself
                        // receives the path and _mainWindow as arguments.
                        fileName = openDlg.FileName;
                        GetWindowTitle(openDlg.FileName, _mainWindow);
                        // -- for reading mode --//
                        GetMediaElementStrd();
                        // The reading-mode media getters, the export ones below and the ink
                        // getters run only in this .xaml branch. The .dxaml, .rtf and .txt
                        // branches skip them.
                        GetMediaElementTab();
                        GetMediaElementInk();
                        GetMediaElementText();
                        GetMediaElementImage();
                        GetMediaElementAll();
                        // -- for export mode
                        GetMediaElementExpStrd();
                        // The six export-mode media getters, called in the same Standard, Tab,
                        // Ink, Text, Image, All order as the reading-mode ones.
                        GetMediaElementExpTab();
                        GetMediaElementExpInk();
                        GetMediaElementExpText();
                        GetMediaElementExpImage();
                        GetMediaElementExpAll();
                        // ------ third ---------------------------------------// 
                        GetInkStandard();
                        // Eight ink getters run after all twelve media getters. The image pair is
                        // split: GetExpInkImage runs between GetInkText and GetExpInkStandard, and
                        // GetInkImage runs last.
                        GetInkTab();
                        GetInkText();
                        GetExpInkImage();
                        GetExpInkStandard();
                        GetExpInkTab();
                        GetExpInkText();
                        GetInkImage();
                        // ------------- finish ------------- //
                    }
                    catch (XamlParseException ex) {
                        // The catch order matters. The general Exception clause must stay last, or
                        // C# rejects the more specific clauses after it. XamlParseException
                        // reports malformed markup, for example an unclosed tag, and includes the
                        // parser's message.
                        string message = "Invalid Xaml File. Could not be parsed." +
                                         "\n\nReported eror: " + ex.Message;
                        string caption = "EvbeRio";
                        MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
                    catch (System.UnauthorizedAccessException ex) {
                        // Raised, for example, when the FileStream constructor is refused access
                        // to the chosen file.
                        string message = "You need administrator privileges." +
                                         "\n\nReported eror: " + ex.Message;
                        string caption = "EvbeRio";
                        MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;

                    }
                    catch (Exception ex) {
                        // Catches everything else, including I/O errors such as a file locked by
                        // another process and failures inside the helper calls.
                        string message = "Cannot open the file. The file may already in use." +
                                          "\n\nReported error: " + ex.Message;
                        string caption = "EvbeRio";
                        MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                }
                // -- DXAML Format
                else if (openDlg.FileName.EndsWith(".dxaml")) {

                    // A .dxaml file is read as a WPF XAML package through a temporary RichTextBox.
                    // The result is serialized to XAML in memory and parsed again, giving a
                    // FlowDocument that belongs to no RichTextBox.
                    try {
                        _stream = new FileStream(openDlg.FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                        // This local hides the _richTextBox field, so the field is left unchanged.
                        RichTextBox _richTextBox = new RichTextBox();
                        // -- load
                        TextRange tr = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
                        // Load replaces the empty range with the package content, so the
                        // RichTextBox document becomes the file's content.
                        tr.Load(_stream, DataFormats.XamlPackage);
                        // -- close
                        _stream.Close();
                        // -- save
                        MemoryStream memoryStream = new MemoryStream();
                        XamlWriter.Save(_richTextBox.Document, memoryStream);
                        // XamlWriter leaves the memory stream positioned at its end. Without
                        // rewinding to 0, XamlReader would start at the end and find no content to
                        // parse.
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        // -- Read
                        ParserContext context = new ParserContext();
                        // The trailing slash makes the current working directory the base for
                        // relative URIs. Without it, the last folder name would be treated as a
                        // file and dropped when resolving. The base is not the opened file's
                        // folder.
                        context.BaseUri = new Uri(Environment.CurrentDirectory + "/");
                        // Parsing the serialized copy yields a new FlowDocument object for the
                        // reader, separate from the one held by the temporary RichTextBox.
                        flowDoc = XamlReader.Load(memoryStream, context) as FlowDocument;
                        _docReader.Document = flowDoc;
                        // -- close
                        memoryStream.Close();
                        // -- background color
                        Color startColor = (Color)ColorConverter.ConvertFromString("#FFF");
                        // Style menus one and two give a vertical gradient from (0,0) to (0,1),
                        // top to bottom, and two swaps the order of the two colors. Three and four
                        // run horizontally to (1,0) in the same pairs. The first checked style
                        // wins, and if none is checked the background from the parsed document is
                        // kept.
                        Color endColor = (Color)ColorConverter.ConvertFromString("#3880");
                        // -- gradient linear
                        if (_styleOneMenu.IsChecked)
                            flowDoc.Background = new LinearGradientBrush(startColor, endColor, new Point(0, 0), new Point(0, 1));
                        else if (_styleTwoMenu.IsChecked)
                            flowDoc.Background = new LinearGradientBrush(endColor, startColor, new Point(0, 0), new Point(0, 1));
                        else if (_styleThreeMenu.IsChecked)
                            flowDoc.Background = new LinearGradientBrush(startColor, endColor, new Point(0, 0), new Point(1, 0));
                        else if (_styleFourMenu.IsChecked)
                            flowDoc.Background = new LinearGradientBrush(endColor, startColor, new Point(0, 0), new Point(1, 0));
                        // -- foreground color
                        flowDoc.Foreground = _richTextBox.Document.Foreground;
                        // -- text alignment
                        flowDoc.TextAlignment = _richTextBox.Document.TextAlignment;
                        // Same helper sequence as the .xaml branch, after the background,
                        // foreground and alignment are set, but without the media and ink getters.
                        SetOtherSettings(); /// ------ other setting ---------------/////
                        SetMenuSettings(); /// --------- menu setting -----------------/////
                        SetAnnotations(openDlg.FileName); /// ----- for annotations -------/////
                        SetSpeechMethods();
                        GetColumnBrush();
                        GetFlowForeground();
                        ResetColorReader();
                        GetColumnWidth();
                        fileName = openDlg.FileName;
                        GetWindowTitle(openDlg.FileName, _mainWindow);
                        // --
                        colorTopBox.SelectedIndex = 1;
                        // Both color boxes go to index 1 after every helper above has run, so this
                        // selection takes precedence over any the helpers make. The .xaml branch
                        // does not set these boxes.
                        colorBottomBox.SelectedIndex = 1;
                    }
                    catch (Exception ex) {
                        string message = "Cannot open the file. The file may already in use." +
                                         "\n\nReported error: " + ex.Message;
                        // The caption here differs from the one used by the .xaml and .txt
                        // branches.
                        string caption = "LanlavioXAML Reader";
                        MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }

                }
                // -- RTF Format
                else if (openDlg.FileName.EndsWith(".rtf")) {
                    // The same round trip as the .dxaml branch, except that the file is read as
                    // RTF.
                    try {
                        _stream = new FileStream(openDlg.FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                        RichTextBox _richTextBox = new RichTextBox();
                        // -- load
                        TextRange tr = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
                        // DataFormats.Rtf makes Load interpret the stream as Rich Text Format
                        // markup.
                        tr.Load(_stream, DataFormats.Rtf);
                        // -- close
                        _stream.Close();
                        // -- save
                        MemoryStream memoryStream = new MemoryStream();
                        XamlWriter.Save(_richTextBox.Document, memoryStream);
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        // -- Read
                        ParserContext context = new ParserContext();
                        context.BaseUri = new Uri(Environment.CurrentDirectory + "/");
                        // The RTF content has been written out through XamlWriter and is parsed
                        // back here, giving the reader its own FlowDocument.
                        flowDoc = XamlReader.Load(memoryStream, context) as FlowDocument;
                        _docReader.Document = flowDoc;
                        // -- close
                        memoryStream.Close();
                        // -- background color
                        Color startColor = (Color)ColorConverter.ConvertFromString("#FFF");
                        // The gradient and the style menu selection work exactly as in the .dxaml
                        // branch.
                        Color endColor = (Color)ColorConverter.ConvertFromString("#3880");
                        // -- gradient linear
                        if (_styleOneMenu.IsChecked)
                            flowDoc.Background = new LinearGradientBrush(startColor, endColor, new Point(0, 0), new Point(0, 1));
                        else if (_styleTwoMenu.IsChecked)
                            flowDoc.Background = new LinearGradientBrush(endColor, startColor, new Point(0, 0), new Point(0, 1));
                        else if (_styleThreeMenu.IsChecked)
                            flowDoc.Background = new LinearGradientBrush(startColor, endColor, new Point(0, 0), new Point(1, 0));
                        else if (_styleFourMenu.IsChecked)
                            flowDoc.Background = new LinearGradientBrush(endColor, startColor, new Point(0, 0), new Point(1, 0));
                        // -- foreground color
                        flowDoc.Foreground = _richTextBox.Document.Foreground;
                        // -- text alignment
                        flowDoc.TextAlignment = _richTextBox.Document.TextAlignment;
                        // Same post-load sequence as the .dxaml branch: settings, annotations for
                        // the chosen path, speech, colors, columns, file name and title.
                        SetOtherSettings(); /// ------ other setting ---------------/////
                        SetMenuSettings(); /// --------- menu setting -----------------/////
                        SetAnnotations(openDlg.FileName); /// ----- for annotations -------/////
                        SetSpeechMethods();
                        GetColumnBrush();
                        GetFlowForeground();
                        ResetColorReader();
                        GetColumnWidth();
                        fileName = openDlg.FileName;
                        GetWindowTitle(openDlg.FileName, _mainWindow);
                        // --
                        colorTopBox.SelectedIndex = 1;
                        // The color boxes are reset to index 1 after the helpers, as in the .dxaml
                        // branch.
                        colorBottomBox.SelectedIndex = 1;

                    }
                    catch (Exception ex) {
                        string message = "Cannot open the file. The file may already in use." +
                                         "\n\nReported error: " + ex.Message;
                        string caption = "LanlavioXAML Reader";
                        MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                }
                // -- TXT Format
                else if (openDlg.FileName.EndsWith(".txt")) {
                    // The same round trip again, this time for plain text files.
                    try {
                        _stream = new FileStream(openDlg.FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                        RichTextBox _richTextBox = new RichTextBox();
                        // -- load
                        TextRange tr = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
                        // DataFormats.Text loads the stream as unformatted text into the
                        // RichTextBox document.
                        tr.Load(_stream, DataFormats.Text);
                        // -- close
                        _stream.Close();
                        // -- save
                        MemoryStream memoryStream = new MemoryStream();
                        XamlWriter.Save(_richTextBox.Document, memoryStream);
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        // -- Read
                        ParserContext context = new ParserContext();
                        context.BaseUri = new Uri(Environment.CurrentDirectory + "/");
                        flowDoc = XamlReader.Load(memoryStream, context) as FlowDocument;
                        _docReader.Document = flowDoc;
                        // -- close
                        memoryStream.Close();
                        // -- background color
                        Color startColor = (Color)ColorConverter.ConvertFromString("#FFF");
                        // The same white-based gradient is applied, chosen by the checked style
                        // menu. If none is checked, the background is not changed.
                        Color endColor = (Color)ColorConverter.ConvertFromString("#3880");
                        // -- gradient linear
                        if (_styleOneMenu.IsChecked)
                            flowDoc.Background = new LinearGradientBrush(startColor, endColor, new Point(0, 0), new Point(0, 1));
                        else if (_styleTwoMenu.IsChecked)
                            flowDoc.Background = new LinearGradientBrush(endColor, startColor, new Point(0, 0), new Point(0, 1));
                        else if (_styleThreeMenu.IsChecked)
                            flowDoc.Background = new LinearGradientBrush(startColor, endColor, new Point(0, 0), new Point(1, 0));
                        else if (_styleFourMenu.IsChecked)
                            flowDoc.Background = new LinearGradientBrush(endColor, startColor, new Point(0, 0), new Point(1, 0));
                        // -- foreground color
                        flowDoc.Foreground = _richTextBox.Document.Foreground;
                        // -- text alignment
                        flowDoc.TextAlignment = _richTextBox.Document.TextAlignment;
                        SetOtherSettings(); /// ------ other setting ---------------/////
                        SetMenuSettings(); /// --------- menu setting -----------------/////
                        // Annotations are tied to the .txt path here, just as for the other
                        // formats.
                        SetAnnotations(openDlg.FileName); /// ----- for annotations -------/////
                        SetSpeechMethods();
                        GetColumnBrush();
                        GetFlowForeground();
                        ResetColorReader();
                        GetColumnWidth();
                        fileName = openDlg.FileName;
                        GetWindowTitle(openDlg.FileName, _mainWindow);
                        // --
                        colorTopBox.SelectedIndex = 1;
                        // Index 1 is selected in both color boxes after the helpers, matching the
                        // .dxaml and .rtf branches.
                        colorBottomBox.SelectedIndex = 1;
                    }
                    catch (Exception ex) {
                        string message = "Cannot open the file. The file may already in use." +
                                         "\n\nReported error: " + ex.Message;
                        // Any failure in this branch, from opening the file to the last helper,
                        // ends here with the reported exception message.
                        string caption = "EvbeRio";
                        MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                }
        }
    }
}
