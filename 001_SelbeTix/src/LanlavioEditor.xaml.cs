/*
 * Loads a document into the editor window, choosing a loader by the text after the last dot in the
 * file name. Setting the Document property stores the document, sends it to one Open method for
 * its extension, then clears the dirty flag, sets the window title and focuses the current text
 * box. Most loaders detach the docked views, switch to rich mode, fill the rich text box when the
 * document's Content is not null, set up speech and give the flow document a 0.5 column rule with
 * flexible columns. XPS files go to a DocumentViewer with annotations and thumbnails instead.
 * Plain XAML is parsed from disk and then scanned for inserted elements.
 */
namespace SelbeTix
{
    // System
    using System;
    using System.IO;
    using System.IO.Packaging;
    using System.Resources;
    using System.Reflection;

    // Registry
    using Microsoft.Win32;

    // System.Collections;
    using System.Collections.Generic;

    // PresentationCore
    using System.Windows;
    using System.Windows.Markup;
    using System.Windows.Media;

    // System.Windows.Controls
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    // PresentationFramework
    using System.ComponentModel;

    // Ink Canvas
    using System.Windows.Annotations;
    using System.Windows.Annotations.Storage;
    using System.Windows.Ink;

    // XPS Packaging
    using System.Windows.Xps.Packaging;

    // Flow Document
    using System.Windows.Documents;

    // Speech and RTE
    using System.Windows.Threading;

    // Printing
    using System.Printing;
    using System.Windows.Xps;

    // Security
    using System.Security;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Policy;
    using System.Security.Principal;

    // Timer
    using System.Timers;

    // XML
    using System.Xml.Linq;

    // Speech
    using System.Speech;
    using System.Speech.Synthesis;

    // The Editor
    public partial class LanlavioEditor : Window
    {
        // Offset for the child windows
        private const int CHILD_WINDOW_OFFSET_LEFT = 20;
        private const int CHILD_WINDOW_OFFSET_TOP = 20;
        private const int MAX_PRINTED_PAGES = 9999;
        private const string SelbeTix_EXE = "SelbeTix.exe";
        private const string APPLICATION_STRING = "Application";

        // This is picture part
        private Slider speedStandard;
        private Slider speedTab;
        private Slider speedText;
        private Slider speedImage;
        private Slider speedAll;

        private Slider expSpeedStandard;
        private Slider expSpeedTab;
        private Slider expSpeedText;
        private Slider expSpeedImage;
        private Slider expSpeedAll;

        private SpeechSynthesizer _speechSynth; // for speech support

        private MediaElement mediaStandard;
        private MediaElement mediaTab;
        private MediaElement mediaInk;
        private MediaElement mediaText;
        private MediaElement mediaImage;
        private MediaElement mediaAll;

        private MediaElement expMediaStandard;
        private MediaElement expMediaTab;
        private MediaElement expMediaInk;
        private MediaElement expMediaText;
        private MediaElement expMediaImage;
        private MediaElement expMediaAll;

        private InkCanvas inkStandard;
        private InkCanvas inkTab;
        private InkCanvas inkText;
        private InkCanvas inkImage;
        private InkCanvas inkAll;

        private InkCanvas expInkStandard;
        private InkCanvas expInkTab;
        private InkCanvas expInkText;
        private InkCanvas expInkImage;
        private InkCanvas expInkAll;

        private Image _image1;
        private Image _image2;
        private Image _image3;
        private Image _image4;
        private Image _image5;
        private Image _image6;

        private ContextMenu cmStandard;
        private ContextMenu cmTab;
        private ContextMenu cmInk;
        private ContextMenu cmText;
        private ContextMenu cmImage;
        private ContextMenu cmAll;

        private ContextMenu cmExpStandard;
        private ContextMenu cmExpTab;
        private ContextMenu cmExpInk;
        private ContextMenu cmExpText;
        private ContextMenu cmExpImage;
        private ContextMenu cmExpAll;

        private MenuItem miStandard;
        private MenuItem miTab;
        private MenuItem miInk;
        private MenuItem miText;
        private MenuItem miImage;
        private MenuItem miAll;

        private MenuItem miExpStandard;
        private MenuItem miExpTab;
        private MenuItem miExpInk;
        private MenuItem miExpText;
        private MenuItem miExpImage;
        private MenuItem miExpAll;

        private ContextMenu cmiStandard;
        private ContextMenu cmiTab;
        private ContextMenu cmiText;
        private ContextMenu cmiImage;
        private ContextMenu cmiAll;

        private ContextMenu cmiExpStandard;
        private ContextMenu cmiExpTab;
        private ContextMenu cmiExpText;
        private ContextMenu cmiExpImage;
        private ContextMenu cmiExpAll;

        private MenuItem miiStandard1;
        private MenuItem miiStandard2;
        private MenuItem miiStandard3;
        private MenuItem miiStandard4;
        private MenuItem miiStandard5;

        private MenuItem miiTab1;
        private MenuItem miiTab2;
        private MenuItem miiTab3;
        private MenuItem miiTab4;
        private MenuItem miiTab5;

        private MenuItem miiText1;
        private MenuItem miiText2;
        private MenuItem miiText3;
        private MenuItem miiText4;
        private MenuItem miiText5;

        private MenuItem miiImage1;
        private MenuItem miiImage2;
        private MenuItem miiImage3;
        private MenuItem miiImage4;
        private MenuItem miiImage5;

        private MenuItem miiAll1;
        private MenuItem miiAll2;
        private MenuItem miiAll3;
        private MenuItem miiAll4;
        private MenuItem miiAll5;

        private MenuItem miiExpStandard1;
        private MenuItem miiExpStandard2;
        private MenuItem miiExpStandard3;
        private MenuItem miiExpStandard4;
        private MenuItem miiExpStandard5;

        private MenuItem miiExpTab1;
        private MenuItem miiExpTab2;
        private MenuItem miiExpTab3;
        private MenuItem miiExpTab4;
        private MenuItem miiExpTab5;

        private MenuItem miiExpText1;
        private MenuItem miiExpText2;
        private MenuItem miiExpText3;
        private MenuItem miiExpText4;
        private MenuItem miiExpText5;

        private MenuItem miiExpImage1;
        private MenuItem miiExpImage2;
        private MenuItem miiExpImage3;
        private MenuItem miiExpImage4;
        private MenuItem miiExpImage5;

        private MenuItem miiExpAll1;
        private MenuItem miiExpAll2;
        private MenuItem miiExpAll3;
        private MenuItem miiExpAll4;
        private MenuItem miiExpAll5;

        private Table _table1;

        private Grid gridStandard;
        private Grid gridTab;
        private Grid gridInk;
        private Grid gridText;
        private Grid gridImage;
        private Grid gridAll;

        private Grid expGridStandard;
        private Grid expGridTab;
        private Grid expGridInk;
        private Grid expGridText;
        private Grid expGridImage;
        private Grid expGridAll;

        private Button buttonStandard;
        private Button changeStandard;
        private Button buttonTab;
        private Button changeTab;
        private Button buttonText;
        private Button changeText;
        private Button buttonImage;
        private Button changeImage;
        private Button buttonAll;
        private Button changeAll;

        private Button buttonExpStandard;
        private Button changeExpStandard;
        private Button buttonExpTab;
        private Button changeExpTab;
        private Button buttonExpText;
        private Button changeExpText;
        private Button buttonExpImage;
        private Button changeExpImage;
        private Button buttonExpAll;
        private Button changeExpAll;

        // Flow Document
        private FlowDocument flowDoc;

        // This is viewer part
        private DocumentViewer _docViewer;
        private XpsDocument   _xpsDocument;
        private AnnotationService    _annService;
        private AnnotationStore      _annStore;
        private Stream               _annStream;

        // Wraps up the Lanlavio document
        private LanlavioDocument _doc = new LanlavioDocument();
        private LanlavioPrint _lanlavioPrint = new LanlavioPrint();
        private LanlavioSaver _lanlavioSaver = new LanlavioSaver();
        private LanlavioRange _lanlavioRange = new LanlavioRange();
        private PrintClass _printClass = new PrintClass();
        private LanlavioTable _lanlavioTable = new LanlavioTable();
        private LanlavioFigure _lanlavioFigure = new LanlavioFigure();

        // Resource manager
        private ResourceManager _resourceManager = new ResourceManager("SelbeTix.stringtable", Assembly.GetExecutingAssembly());

        // The combined
        private System.Windows.Forms.Integration.WindowsFormsHost host = new System.Windows.Forms.Integration.WindowsFormsHost();

        // Plain/Rich edit app
        private LanlavioApp _thisApp = (LanlavioApp)System.Windows.Application.Current;
        private FindDialog _dlg;
        private Typeface _typeface;
        private double   _fontSize;
        private string   _findString;
        private string   _replaceString;
        private bool     _findMatchCase;
        private bool     _findUpward;
        private bool     _statusBarChecked;
        private TextWrapping   _plainTextWrapped;
        private bool     _plainTextHadStatusbar;
        // This to replace all
        private bool _firstReplace;
        private int _numberOfSpellerChoices;

        /// <summary>
        /// Public so code outside the window can reach the print dialog and the text controls
        /// directly; the dialog reference starts as null.
        /// </summary>
        public System.Windows.Controls.PrintDialog printDlg = null;
        public TextBox _plainTextBox;
        public RichTextBox _richTextBox;
        /// <summary>
        /// The text control in use now, typed as the shared base of TextBox and RichTextBox so
        /// either can be stored; SetPropertyOpenXamlPackage and SetPropertyOpenRtfFile remove it
        /// from the hosting panel and EndSwitchExtension focuses it.
        /// </summary>
        public System.Windows.Controls.Primitives.TextBoxBase _currentTextBox;
        public FlowDocumentPageViewer _docReader;

        // printing flags
        private PageOrientation? _pageOrientation;
        private PageMediaSizeName? _pageSize;
        private double _leftMargin;
        private double _rightMargin;
        private double _topMargin;
        private double _bottomMargin;
        /// <summary>
        /// Printer and its ticket both start as null.
        /// </summary>
        private PrintQueue _currentPrinter = null;
        private PrintTicket _currentPrinterSettings = null;

        private bool _asyncPrintFlag;

        /// <summary>
        /// InitializeComponent must run first, because the calls after it use elements declared in
        /// the window's markup. The editing mode comes from the running application, which the
        /// _thisApp field reads while the object is built; if Application.Current is not a
        /// LanlavioApp, that cast throws before this constructor body runs.
        /// </summary>
        public LanlavioEditor() {
            this.InitializeComponent();

            // Set application command line param
            SetTextMode(_thisApp.CurrentEditingMode, true);
            
            // Set the ItemsPanelTemplate to create a WrapPanel based ToolBar.
            SetMenuItemsPanelToWrapPanel();
        }

        // Flows document region
        internal LanlavioDocument Document
        {
            // Reading only returns the stored document; no loading happens here.
            get
            {
                return _doc;
            }
            // Assigning does far more than store a value: SetExtension loads the document into the
            // matching view, so every assignment reloads the window's content.
            set
            {
                SetExtension(value);
            }
        }

        //
        // File
        //
        #region File
        //
        private void SetExtension(LanlavioDocument value) {
            // Stored before the extension is read, so the Open methods called next see the new
            // document through _doc and Document.
            _doc = value;

            // LastIndexOf gives -1 when there is no dot, so adding 1 makes the cut start at 0. For
            // "report.final.rtf" the last dot is at index 12, the cut starts at 13 and the
            // extension is "rtf". For "notes" with no dot, the whole name "notes" becomes the
            // extension and falls through to OpenOther. A null FileName throws a
            // NullReferenceException here.
            int lenext = _doc.FileName.LastIndexOf('.') + 1;
            string TheExtension = _doc.FileName.Substring(lenext);

            // EndSwitchExtension runs after every branch, including when OpenXaml or OpenXps has
            // shown an error and returned early, so the dirty flag and title are still updated in
            // those cases.
            SwitchExtension(TheExtension);

            EndSwitchExtension();
        }


        /// <summary>
        /// The comparisons use ordinal string equality, so they are case-sensitive. "RTF" or "Xps"
        /// do not match and go to OpenOther, as does any extension not listed.
        /// </summary>
        private void SwitchExtension(String extension) {
            if (extension == "dxaml") {
                OpenDxaml();
            } else if (extension == "rtf") {
                OpenRtf();
            } else if (extension == "dan") {
                OpenDan();
            } else if (extension == "danx") {
                OpenDanx();
            } else if (extension == "xps") {
                OpenXps();
            } else if (extension == "xaml") {
                OpenXaml();
            } else if (extension == "doc") {
                OpenDoc();
            } else {
                OpenOther();
            }
        }


        /// <summary>
        /// Clears the dirty flag last, after the loader has filled the view, so loading never
        /// leaves the document marked as changed.
        /// </summary>
        private void EndSwitchExtension() {
                Document.IsDirty = false;

            _mainWindow.Title = _doc.DisplayName;
            _currentTextBox.Focus();
        }

        /// <summary>
        /// Unlike the other rich-text loaders, no TextRange is built and no column settings are
        /// applied; GetOtherRange is called with no argument.
        /// </summary>
        private void OpenOther() {
            SetPropertyOpenRtfFile();
            GetOtherRange();
            SetSpeechMethods();
        }

        /// <summary>
        /// Same pattern as OpenRtf, but the view is prepared by SetPropertyOpenDocFile. The
        /// TextRange is created after the mode switch, so it spans the rich text box document that
        /// exists at that point.
        /// </summary>
        private void OpenDoc() {
            SetPropertyOpenDocFile();

            TextRange theRange = new TextRange(_richTextBox.Document.ContentStart,
                                               _richTextBox.Document.ContentEnd);

            if (_doc.Content != null) {
                GetDocRange(theRange);
            }
            SetSpeechMethods();
            // Errors while reading the document or applying the column settings are swallowed
            // silently, so a failure here leaves the earlier column values in place.
            try {
                flowDoc = _richTextBox.Document;
                flowDoc.ColumnRuleWidth = 0.5;
                flowDoc.IsColumnWidthFlexible = true;
            } catch {}
        }

        /// <summary>
        /// Unlike the other loaders, this one reads the file itself instead of taking the
        /// document's Content. FileShare.Read lets other readers keep the file open during the
        /// parse.
        /// </summary>
        private void OpenXaml() {
            SetPropertyOpenXamlPackage();

            try {
                using (FileStream _fileStream = new FileStream(_doc.FileName,
                                                        FileMode.Open, 
                                                        FileAccess.Read,
                                                        FileShare.Read)) {
                // The base URI set to the file's path lets relative references inside the XAML
                // resolve against the file's location. A path that cannot form an absolute Uri
                // throws here and ends up in the general catch below.
                ParserContext _parserContext = new ParserContext();
                _parserContext.BaseUri = new Uri(_doc.FileName);

                // Gets the same stream just before XamlReader.Load, so the parse starts wherever
                // this call leaves the stream's position.
                EvbeRio.LanlavioSaver.CheckFlowContent(_fileStream);
                // The as cast yields null instead of throwing when the root element of the file is
                // not a FlowDocument.
                flowDoc = XamlReader.Load(_fileStream, _parserContext) as FlowDocument;
                }

                // Assigned after the using block has closed the file, which works because Load has
                // already built the whole object tree in memory.
                _richTextBox.Document = flowDoc;
                SetSpeechMethods();

            } catch (XamlParseException ex) {
                string _strErr = "SelbeTix";
                MessageBox.Show("Invalid Xaml File. Could not be parsed.\n\n" +
                                "Reported eror: " + ex.Message, _strErr,
                                 MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            } catch (UnauthorizedAccessException ex) {
                string _strErr = "SelbeTix";
                MessageBox.Show("You need administrator privileges.\n\n" +
                                "Reported eror: " + ex.Message, _strErr,
                                 MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            } catch (Exception ex) {
                string _strErr = "SelbeTix";
                MessageBox.Show("Cannot open the file. The file may already in use, " +
                                "or it may be corrupt.\n\nReported error: " +
                                ex.Message, _strErr, MessageBoxButton.OK, 
                                MessageBoxImage.Warning);
                return;
            }

            // Reached only after a successful parse, so flowDoc here is the document just loaded
            // into the rich text box.
            flowDoc.ColumnRuleWidth = 0.5;
            flowDoc.IsColumnWidthFlexible = true;

            GetInsertedElements();
        }

        /// <summary>
        /// Runs for each document the rich box gets: an insert the document holds is hooked and
        /// its menu item turned off; a missing one has its item turned on again.
        /// </summary>
        private void GetInsertedElements()
        {
            GetMediaElementStrd();
            GetMediaElementTab();
            GetMediaElementInk();
            GetMediaElementText();
            GetMediaElementImage();
            GetMediaElementAll();

            GetMediaElementExpStrd();
            GetMediaElementExpTab();
            GetMediaElementExpInk();
            GetMediaElementExpText();
            GetMediaElementExpImage();
            GetMediaElementExpAll();

            GetInkStandard();
            GetInkTab();
            GetInkText();
            GetExpInkImage();
            GetExpInkStandard();
            GetExpInkTab();
            GetExpInkText();
            GetInkImage();
        }

        /// <summary>
        /// Opens the SelbeTix key under HKEY_CURRENT_USER, creating it if it is missing. It then
        /// writes iColor1R and iColor2R as DWORD values of 1. It is static and touches no editor
        /// state.
        /// </summary>
        private static void ResetColorReader() {
            RegistryKey theKey = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
            
            if (theKey == null) {  
                return;  
            }

            int iData1 = 1;
            int iData2 = 1;

            theKey.SetValue("iColor1R", iData1, RegistryValueKind.DWord);
            theKey.SetValue("iColor2R", iData2, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Puts the string form of the saver content's Foreground into the Tag of the font color
        /// box's first item, then selects that item. Any failure, such as an empty item list or
        /// null content, is swallowed and leaves the box unchanged.
        /// </summary>
        private void GetFlowForeground() {
            try {
                ComboBoxItem fItem = this.fontColorBox.Items[0] as ComboBoxItem;
                fItem.Tag = _lanlavioSaver.content.Foreground.ToString();
                fontColorBox.SelectedIndex = 0;
            } catch {}
        }

        /// <summary>
        /// Same as GetFlowForeground, but uses the ColumnRuleBrush and the column brush box.
        /// </summary>
        private void GetColumnBrush() {
            try {
                ComboBoxItem fItem = this.columnBrushBox.Items[0] as ComboBoxItem;
                fItem.Tag = _lanlavioSaver.content.ColumnRuleBrush.ToString();
                columnBrushBox.SelectedIndex = 0;
            } catch {}
        }

        /// <summary>
        /// Tears down the previous XPS session before opening a new one. The annotation service is
        /// disabled before its stream is closed. Any exception, such as a null service on the first
        /// XPS open, ends the teardown at that step and is ignored.
        /// </summary>
        private void OpenXps() {
            try {
                _annService.Disable();
                _annStream.Close();
                _annService = null;
                _xpsDocument.Close();
                _xpsDocument = null;
            } catch {} // not so message critical.
            SetPropertyOpenXPSFile();

            // When Content is null, no file is opened, but fitting, annotations and thumbnails
            // below still run on the viewer's current document.
            if (_doc.Content != null) {
                try {
                    // Open the XpsDocument
                    _xpsDocument = new XpsDocument(_doc.FileName,FileAccess.ReadWrite);
                    FixedDocumentSequence _seq = _xpsDocument.GetFixedDocumentSequence();
                    _docViewer.Document = _seq;
                } catch (UnauthorizedAccessException) {
                    // Read-only retry for files the user cannot write. This retry sits outside the
                    // try, so any error it raises is not caught by this method.
                    _xpsDocument = new XpsDocument(_doc.FileName, FileAccess.Read);
                    FixedDocumentSequence _seq = _xpsDocument.GetFixedDocumentSequence();
                    _docViewer.Document = _seq;
                } catch (Exception ex) {
                    string _strErr = "SelbeTix";
                    MessageBox.Show("Cannot open the file. The file may already " +
                                    "in use, or it may be corrupt.\n\nReported error: " +
                                    ex.Message, _strErr, MessageBoxButton.OK, 
                                    MessageBoxImage.Warning);
                    return;
                }
            }
            _docViewer.FitToWidth();
            MiscOpenXps();
            _docViewer.Focus();
        }

        /// <summary>
        /// Annotations are set up before thumbnails. UpdateLayout then runs a layout pass at once
        /// instead of waiting for the dispatcher.
        /// </summary>
        private void MiscOpenXps() {
            // Set XPS annotation
            SetXpsAnnotations();
            
            SetThumbnails();
            this.UpdateLayout();
        }

        /// <summary>
        /// Prepares the rich view with SetPropertyOpenXamlPackage, then follows the same steps as
        /// OpenRtf with GetDanxRange.
        /// </summary>
        private void OpenDanx() {
            SetPropertyOpenXamlPackage();
                
            TextRange theRange = new TextRange(_richTextBox.Document.ContentStart,
                                               _richTextBox.Document.ContentEnd);

            if (_doc.Content != null) {
                GetDanxRange(theRange);
            }
            SetSpeechMethods();
            try {
                flowDoc = _richTextBox.Document;
                flowDoc.ColumnRuleWidth = 0.5;
                flowDoc.IsColumnWidthFlexible = true;
            } catch {}
        }

        /// <summary>
        /// Uses SetPropertyOpenRtfFile and GetDanRange; otherwise the same as OpenRtf.
        /// </summary>
        private void OpenDan() {
            SetPropertyOpenRtfFile();

            TextRange theRange = new TextRange(_richTextBox.Document.ContentStart,
                                               _richTextBox.Document.ContentEnd);
            
            if (_doc.Content != null) {
                GetDanRange(theRange);
            }
            SetSpeechMethods();
            try {
                flowDoc = _richTextBox.Document;
                flowDoc.ColumnRuleWidth = 0.5;
                flowDoc.IsColumnWidthFlexible = true;
            } catch {}
        }

        /// <summary>
        /// Pattern shared by the rich loaders. First prepare rich mode, then build a range over the
        /// whole current rich document. Fill that range only when the document has Content, then
        /// set up speech. Last, read back whatever document the rich box holds and apply the column
        /// settings.
        /// </summary>
        private void OpenRtf() {
            SetPropertyOpenRtfFile();

            TextRange theRange = new TextRange(_richTextBox.Document.ContentStart,
                                               _richTextBox.Document.ContentEnd);

            if (_doc.Content != null) {
                GetRtfRange(theRange);
            }
            SetSpeechMethods();
            try {
                flowDoc = _richTextBox.Document;
                flowDoc.ColumnRuleWidth = 0.5;
                flowDoc.IsColumnWidthFlexible = true;
            } catch { }            
        }

        /// <summary>
        /// Same steps as OpenDanx, using GetDxamlRange.
        /// </summary>
        private void OpenDxaml() {
            SetPropertyOpenXamlPackage();

            TextRange theRange = new TextRange(_richTextBox.Document.ContentStart,
                                               _richTextBox.Document.ContentEnd);

            if (_doc.Content != null) {
                GetDxamlRange(theRange);
            }
            SetSpeechMethods();
            try {
                flowDoc = _richTextBox.Document;
                flowDoc.ColumnRuleWidth = 0.5;
                flowDoc.IsColumnWidthFlexible = true;
            } catch {}
        }

        /// <summary>
        /// Removes the viewer, reader, current text box and forms host from the hosting panel, so
        /// that no earlier view stays docked. _currentTextBox is removed as it stands before
        /// SetTextMode runs.
        /// </summary>
        private void SetPropertyOpenXamlPackage() {

            textBoxHostingPanel.Children.Remove(_docViewer);
            textBoxHostingPanel.Children.Remove(_docReader);
            textBoxHostingPanel.Children.Remove(_currentTextBox);
            textBoxHostingPanel.Children.Remove(host);

            _richTextMenu.IsChecked = true;
            _richCheckBox.IsChecked = true;

            // Called with false, while the constructor passes true for its first mode setup.
            SetTextMode(EditingMode.Rich, false);
            toolBar1.BitmapEffect = null;
        }

        /// <summary>
        /// The body is the same as SetPropertyOpenXamlPackage, including the order of removal and
        /// the call to SetTextMode with false.
        /// </summary>
        private void SetPropertyOpenRtfFile() {

            textBoxHostingPanel.Children.Remove(_docViewer);
            textBoxHostingPanel.Children.Remove(_docReader);
            textBoxHostingPanel.Children.Remove(_currentTextBox);
            textBoxHostingPanel.Children.Remove(host);
            
            _richTextMenu.IsChecked = true;
            _richCheckBox.IsChecked = true;

            SetTextMode(EditingMode.Rich, false);
            // Clears any bitmap effect left on the toolbar by an earlier mode.
            toolBar1.BitmapEffect = null;
        }
        //
        #endregion File_
    }
}
