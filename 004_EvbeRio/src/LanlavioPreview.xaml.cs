/*
 * Opens a preview window over a copy of the main window's flow document, lets the user restyle
 * that copy, and prints it or writes it to a file as XPS or through a serializer plug-in. On load,
 * the main document is round-tripped through XamlWriter and XamlReader into flowDoc. Page size,
 * margins and column layout then come from the application's registry key under the current user,
 * and the menu ticks are synced to the copy. Formatting commands and combo boxes change flowDoc
 * directly. The print and XPS paths each make another copy of whatever the reader shows and wrap
 * it in a HeaderFooterDocumentPaginator before output. Window placement, view mode and the column
 * option are written back to the same key, either as they change or when the window closes.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.ComponentModel;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Windows.Input;
using System.Windows.Markup;
using System.Printing;
namespace EvbeRio
{
public partial class LanlavioPreview : Window
{
/// <summary>
/// The copy of the main document that _docReader shows. WindowLoaded creates it and it is null
/// until then, which is why the selection-change and double-click handlers test it first. Every
/// formatting command and paper-size method writes to this one object.
/// </summary>
private FlowDocument flowDoc;
/// <summary>
/// Captured at construction. It is read only in WindowLoaded, to reach the main window's reader and
/// the document that is copied into this window.
/// </summary>
private App _thisApp = (App)Application.Current;
/// <summary>
/// Routed commands identified by a name string and this owner type. The Do...Command handlers with
/// matching names below carry them out, and each acts on the whole flowDoc rather than on a text
/// selection.
/// </summary>
public static RoutedCommand BoldCommand = new RoutedCommand("DoBold", typeof(LanlavioPreview));
public static RoutedCommand ItalicCommand = new RoutedCommand("DoItalic", typeof(LanlavioPreview));
public static RoutedCommand AlignLeftCommand = new RoutedCommand("DoLeft", typeof(LanlavioPreview));
public static RoutedCommand AlignCenterCommand = new RoutedCommand("DoCenter", typeof(LanlavioPreview));
public static RoutedCommand AlignRightCommand = new RoutedCommand("DoRight", typeof(LanlavioPreview));
public static RoutedCommand AlignJustifyCommand = new RoutedCommand("DoJustify", typeof(LanlavioPreview));
public static RoutedCommand RightToLeftReadCommand = new RoutedCommand("RightLeft", typeof(LanlavioPreview));
public static RoutedCommand HyphenationCommand = new RoutedCommand("DoHyphenation", typeof(LanlavioPreview));
public static RoutedCommand OptimalParCommand = new RoutedCommand("DoOptimal", typeof(LanlavioPreview));
/// <summary>
/// Holds the column-width text that columnChanged reads back from the registry, before that text is
/// parsed into ColumnWidth.
/// </summary>
TextBox iColBox = new TextBox();
public LanlavioPreview()
{
// InitializeComponent must run before LoadSettingFromRegistry, which sets properties on
// _printWindow, pStateBox and _docReader; those elements only exist once the XAML has been loaded.
InitializeComponent();
LoadSettingFromRegistry();
}
private void WindowLoaded(object sender, RoutedEventArgs e)
{
// Turns off the reader's own print command, so printing goes through PrintDocument and its
// paginator instead.
_docReader.IsPrintEnabled = false;
// Uses the tunnelling Preview event, so the double-click reaches the image-replacement code before
// elements inside the reader can handle it.
_docReader.PreviewMouseDoubleClick += new MouseButtonEventHandler(_docReader_PreviewMouseDoubleClick);
try
{
// Round-trips the main document through XAML to get an independent copy. Restyling and re-paging
// in this window then leave the main window's document as it was.
MemoryStream memStream = new MemoryStream();
XamlWriter.Save(_thisApp._mainWindow._docReader.Document, memStream);
memStream.Seek(0, SeekOrigin.Begin);
ParserContext context = new ParserContext();
// Relative URIs in the XAML, such as image sources, resolve against the process's current
// directory. The trailing slash matters: without it, URI resolution would drop the last folder
// name and look one level up.
context.BaseUri = new Uri(Environment.CurrentDirectory + "/");
// Because of "as", a root element that is not a FlowDocument yields null rather than a cast
// exception.
flowDoc = XamlReader.Load(memStream, context) as FlowDocument;
_docReader.Document = flowDoc;
// Scratch text boxes that carry the stored paper name and the two colour strings into
// SelectFlowPaper, whose parameters are TextBoxes.
TextBox box = new TextBox();
TextBox iBox1 = new TextBox();
TextBox iBox2 = new TextBox();
// CreateSubKey opens the key if it exists and creates it otherwise. A null result returns from the
// whole handler, so the column, menu and brush setup below is also skipped.
RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\EvbeRio");
if (key == null) return;
// The paper name defaults to A4 when none was ever saved. SelectFlowPaper combines it with the
// stored orientation to set page size, column width and margins.
box.Text = (string)key.GetValue("Paper", "A4");
iBox1.Text = (string)key.GetValue("Color1", "#FFF");
iBox2.Text = (string)key.GetValue("Color2", "#3880");
SelectFlowPaper(box, iBox1, iBox2);
// SelectFlowPaper has just made ColumnWidth equal to the page width, so Column stores the single
// page-wide column, e.g. "793.92" for portrait A4. columnChanged reads it back for option 0.
// Invariant culture writes a dot decimal, which matches the en-US parse there. If anything above
// throws, the empty catch skips this write, and the value from an earlier load stays in the
// registry.
key.SetValue("Column", flowDoc.ColumnWidth.ToString(System.Globalization.CultureInfo.InvariantCulture), RegistryValueKind.String);
}
catch { }
// Flexible width lets the reader make columns wider than ColumnWidth so that they fill the page
// width.
flowDoc.IsColumnWidthFlexible = true;
// A 0.5-unit rule line and a 26-unit gap between columns. They only appear when the content width
// holds more than one column, as with the 260-unit option in columnChanged.
flowDoc.ColumnRuleWidth = 0.5;
flowDoc.ColumnGap = 26.0;
RegistryKey rkey = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\EvbeRio");
if (rkey == null) return;
// columnChanged stores the index as a DWord, so it reads back as an int. The default 0 is the
// page-wide option. Assigning a different index raises columnChanged, which now finds flowDoc set.
columnBox.SelectedIndex = (int)rkey.GetValue("iColumn", 0);
// These calls only ever tick menu items to match the copied document and never untick them, so a
// menu's unticked state comes from the XAML.
SetFlowDirection();
SetHyphenation();
SetOptimalParagraph();
GetColumnBrush();
}
private void SetFlowDirection()
{
// Ticks the menu when the copied document is right to left. DoRightToLeftReadCommand reads that
// tick, so it starts from the document's real direction.
if (flowDoc.FlowDirection == FlowDirection.RightToLeft)
{
_rightLeftMenu.IsChecked = true;
}
}
private void SetHyphenation()
{
// Only the true case ticks the menu, keeping DoHyphenationCommand's toggle in step with the copied
// document from the start.
if (flowDoc.IsHyphenationEnabled == true) 
{
_hyphenationMenu.IsChecked = true;
}
}
private void SetOptimalParagraph()
{
// Same tick sync for optimal paragraph layout, read later by DoOptimalParCommand.
if (flowDoc.IsOptimalParagraphEnabled == true) 
{
_optimalMenu.IsChecked = true;
}
}
private void GetColumnBrush()
{
try
{
// Gives the first column-rule option the current brush's text form as its Tag. Selecting that
// option makes ColumnBrushChanged parse the text back into a colour; for a SolidColorBrush the
// text is the colour in #AARRGGBB form.
ComboBoxItem item = columnBrushBox.Items[0] as ComboBoxItem;
item.Tag = flowDoc.ColumnRuleBrush.ToString();
// Selecting the first option shows the document's own brush as the initial choice.
columnBrushBox.SelectedIndex = 0;
}
catch
{
// Reached when ColumnRuleBrush is null or the first item is not a ComboBoxItem, since both are
// dereferenced above. The first option is still selected, with whatever Tag the XAML gave it.
columnBrushBox.SelectedIndex = 0;
}
}
private void PrintDocument(object sender, RoutedEventArgs e)
{
try
{
// Prints from a fresh copy of what the reader shows now, including edits made in this window, so
// paginating for the printer leaves the on-screen document alone.
MemoryStream memStream = new MemoryStream();
XamlWriter.Save(_docReader.Document, memStream);
memStream.Seek(0, SeekOrigin.Begin);
ParserContext context = new ParserContext();
context.BaseUri = new Uri(Environment.CurrentDirectory + "/");
FlowDocument doc = XamlReader.Load(memStream, context) as FlowDocument;
// The paginator takes, in order, the copy's own paginator, the copy itself, two text strings and
// the copy's page height and width. What it adds to each page is decided in that class.
HeaderFooterDocumentPaginator paginator = new HeaderFooterDocumentPaginator(((IDocumentPaginatorSource)doc).DocumentPaginator, 
doc, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator",
doc.PageHeight, doc.PageWidth);
PrintDialog dlg = new PrintDialog();
// ShowDialog returns a nullable bool. Only an explicit true, the OK button, prints; cancel or
// closing the dialog skips printing.
if (dlg.ShowDialog() == true)
dlg.PrintDocument((DocumentPaginator)paginator, "EvbeRio");
}
catch { }
}
private void ExitCommand(object sender, RoutedEventArgs e)
{
// Settings are saved before Close. Close then raises Closed, whose handler saves again with the
// same values.
SaveSettingsToRegistry();
Close();
}
private void WindowClosed(object sender, EventArgs e)
{
// Covers closing through the title bar or any path that does not go through ExitCommand.
SaveSettingsToRegistry();
}
private void Save2XPS(object sender, RoutedEventArgs e)
{
SaveFileDialog dlg = new SaveFileDialog();
dlg.Filter = "XPS Document (*.xps)|*.xps";
if (dlg.ShowDialog() == true)
{
try
{
// Same copy-and-wrap step as PrintDocument, so the XPS file holds the reader's current content
// laid out by the paginator.
MemoryStream memStream = new MemoryStream();
XamlWriter.Save(_docReader.Document, memStream);
memStream.Seek(0, SeekOrigin.Begin);
ParserContext context = new ParserContext();
context.BaseUri = new Uri(Environment.CurrentDirectory + "/");
FlowDocument doc = XamlReader.Load(memStream, context) as FlowDocument;
HeaderFooterDocumentPaginator paginator = new HeaderFooterDocumentPaginator(((IDocumentPaginatorSource)doc).DocumentPaginator, 
doc, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator",
doc.PageHeight, doc.PageWidth);
// FileMode.Create truncates an existing file of that name. The three nested usings dispose
// innermost first (XPS document, then package, then file), so package contents are written out
// before the file stream closes.
using (FileStream fileStream = new FileStream(dlg.FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Write))
{
using (Package package = Package.Open(fileStream, FileMode.Create, FileAccess.ReadWrite))
{
// Maximum compression applies to the parts written into the package.
using (XpsDocument document = new XpsDocument(package, System.IO.Packaging.CompressionOption.Maximum))
{
XpsPackagingPolicy package1Policy = new XpsPackagingPolicy(document);
// The false argument selects non-batch mode. SaveAsXaml serializes the pages the paginator
// produces into the XPS package.
XpsSerializationManager _rsm1 = new XpsSerializationManager(package1Policy, false);
_rsm1.SaveAsXaml(paginator);
}
}
}
}
catch
{
// First alternative route: SaveFlowToFile deletes the partly written file, picks a serializer by
// the file's extension and writes the reader's document through it.
try
{
SaveFlowToFile(dlg.FileName, this._docReader, this._printWindow);
}
catch
{
// Second alternative route: after an information message, the print dialog is offered for the same
// copy, so the document can still go to a printer driver.
string caption = "EvbeRio";
MessageBox.Show("You need administrator privilages." +"\n\n" + 
"Solution: Try to create with Microsoft XPS Document Writer. Close this message box, then choose Microsoft XPS Document Writer.", caption, MessageBoxButton.OK, MessageBoxImage.Information );
try
{
MemoryStream memStream = new MemoryStream();
XamlWriter.Save(_docReader.Document, memStream);
memStream.Seek(0, SeekOrigin.Begin);
ParserContext context = new ParserContext();
context.BaseUri = new Uri(Environment.CurrentDirectory + "/");
FlowDocument doc = XamlReader.Load(memStream, context) as FlowDocument;
HeaderFooterDocumentPaginator paginator = new HeaderFooterDocumentPaginator(((IDocumentPaginatorSource)doc).DocumentPaginator, 
doc, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator",
doc.PageHeight, doc.PageWidth);
// A separate dialog instance. Cancelling it ends the save attempt with no file written by this
// path.
PrintDialog dlg1 = new PrintDialog();
if (dlg1.ShowDialog() == true)
dlg1.PrintDocument((DocumentPaginator)paginator, "EvbeRio");
}
catch { }
}
}
}
}
private void SaveSettingsToRegistry()
{
// The same key is created or opened on every access. A null key skips saving entirely.
RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\EvbeRio");
if (key == null) return;
SaveWindowSettings(key);
}
private void LoadSettingFromRegistry()
{
// box only carries the stored view-mode text for the comparisons below.
TextBox box = new TextBox();
RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\EvbeRio");
if (key == null) return;
// Position and size are stored as DWords, so they read back as ints. On first run the defaults
// give a 777 by 626 window at 135,60.
_printWindow.Left = (int)key.GetValue("pWindowPosX", 135);
_printWindow.Top = (int)key.GetValue("pWindowPosY", 60);
_printWindow.Width = (int)key.GetValue("pWindowPosDX", 777);
_printWindow.Height = (int)key.GetValue("pWindowPosDY", 626);
// Any stored state other than Normal opens maximized. SaveWindowSettings never writes Minimized,
// so the stored text is Normal or Maximized.
pStateBox.Text = (string)key.GetValue("pState", "Normal");
box.Text = (string)key.GetValue("ipView", "TwoPage");
if (pStateBox.Text == "Normal")
{
_printWindow.WindowState = WindowState.Normal; 
}
else
{
_printWindow.WindowState = WindowState.Maximized; 
}
// The view names match the FlowDocumentReaderViewingMode.ToString text saved below. Scroll and
// TwoPage are matched by name, and anything else, including Page, falls to single-page view.
if (box.Text == "Scroll")
{
_docReader.ViewingMode = FlowDocumentReaderViewingMode.Scroll;
}
else if (box.Text == "TwoPage")
{
_docReader.ViewingMode = FlowDocumentReaderViewingMode.TwoPage;
}
else
{
_docReader.ViewingMode = FlowDocumentReaderViewingMode.Page;  
}
}
private void SaveWindowSettings(RegistryKey key)
{
// Nothing is saved while this window is not visible.
if (this.Visibility == Visibility.Visible)
{
switch (this.WindowState)
{
// In the Normal state, the state, bounds and view mode are all stored. ActualWidth and
// ActualHeight are the rendered size, and they are applied as Width and Height on the next
// opening.
case WindowState.Normal:
key.SetValue("pState", this.WindowState.ToString(), RegistryValueKind.String);
key.SetValue("pWindowPosX", _printWindow.Left, RegistryValueKind.DWord);
key.SetValue("pWindowPosY", _printWindow.Top, RegistryValueKind.DWord);
key.SetValue("pWindowPosDX", _printWindow.ActualWidth, RegistryValueKind.DWord);
key.SetValue("pWindowPosDY", _printWindow.ActualHeight, RegistryValueKind.DWord);
key.SetValue("ipView", _docReader.ViewingMode.ToString(), RegistryValueKind.String);
break;
// A minimized window saves nothing, so the next opening uses the last Normal or Maximized values.
case WindowState.Minimized: break;
// Maximized stores the state and view but not the bounds. The next session therefore maximizes
// over the last normal position and size, and returns to them when un-maximized.
case WindowState.Maximized:
key.SetValue("pState", this.WindowState.ToString(), RegistryValueKind.String);
key.SetValue("ipView", _docReader.ViewingMode.ToString(), RegistryValueKind.String);
break;
default:
break;
}
}
}
private void columnChanged(object sender, SelectionChangedEventArgs e)
{
// SelectionChanged can fire while the XAML is loading, before WindowLoaded has built flowDoc;
// those early calls are ignored.
if (flowDoc == null) return;
// en-US uses a dot as the decimal separator, matching the invariant-culture text WindowLoaded
// stores, so "793.92" parses as 793.92 under any user locale.
System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
RegistryKey rkey = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\EvbeRio");
if (rkey == null) return;
// The choice is stored as soon as it changes, so the next preview opens with the same column
// option.
rkey.SetValue("iColumn", columnBox.SelectedIndex, RegistryValueKind.DWord);
// Column is rewritten by WindowLoaded on each successful load. The 816 default applies only if it
// was never written.
iColBox.Text = (string)rkey.GetValue("Column", "816");
// Option 0 restores the page-wide column, one column across the page. Any other option uses 260
// units. For example, landscape A4 with 96-unit margins has 1122.24 - 192 = 930.24 units of
// content width, enough for three 260-unit columns with two 26-unit gaps (3×260 + 2×26 = 832).
if (columnBox.SelectedIndex == 0)
{
flowDoc.ColumnWidth = double.Parse(iColBox.Text, culture);
}
else
{
flowDoc.ColumnWidth = 260;
}
}
private void _docReader_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
{
// There is nothing to hit-test until WindowLoaded has built the copy.
if (flowDoc == null) return;
GetHitTestResult(sender, e);
}
private void GetHitTestResult(object sender, MouseButtonEventArgs e)
{
// A scratch Image that GetImage1 fills with the picked bitmap; only its Source is used afterwards.
Image image = new Image();
// The point is taken relative to the sender. The handler is attached to _docReader, so the sender
// is _docReader and the point matches the element hit-tested next.
Point pt = e.GetPosition((UIElement)sender);
// HitTest returns the topmost visual under the point, or null over empty space.
HitTestResult result = VisualTreeHelper.HitTest(_docReader, pt);
if (result != null)
{
// An exact type comparison: only a plain Image element triggers replacement, not a subclass of
// Image or a container around one.
if (result.VisualHit.GetType() == typeof(Image))
{
GetImage1(image);
// Source stays null when the dialog was cancelled or the bitmap failed to load; the existing
// picture is then kept.
if (image.Source == null) return;
// Changes the image inside flowDoc itself, so later print and save copies, which are made from the
// reader's document, carry the new picture.
result.VisualHit.SetValue(Image.SourceProperty, image.Source);
}
}
}
private void GetImage1(Image _image1)
{
OpenFileDialog openDlg = new OpenFileDialog();
openDlg.Filter = "All Image Format |*.jpg;*.bmp;*.png;*.tiff;*.tif;*.gif;";
if (openDlg.ShowDialog() == true)
{
// The picture is copied into the pictures folder first, and the bitmap loads from that copy when
// the copy succeeds, so the document refers to a file kept with the other resource pictures.
string imgDir = SetImageDirectory(openDlg);
try
{
// BeginInit and EndInit bracket the UriSource assignment. Any exception from building the URI or
// loading the bitmap is swallowed by the empty catch, which leaves Source null for the caller to
// detect.
BitmapImage logo = new BitmapImage();
logo.BeginInit();
logo.UriSource = new Uri(imgDir, UriKind.RelativeOrAbsolute);
logo.EndInit();
_image1.Source = logo; 
}
catch { }
}
}
/// <summary>
/// Copies the chosen picture into Documents\Lanlavio Resources\Pictures and returns the copy's
/// path, or the original's path when the copy cannot be made.
/// </summary>
private string SetImageDirectory(OpenFileDialog openDlg)
{
string path = openDlg.FileName;
// Takes the text after the last backslash as the file name. For example, C:\pics\cat.png gives
// lastIndex 8 and title cat.png.
int lastIndex = path.LastIndexOf('\\') + 1;
string title = path.Substring(lastIndex);
string titleName = title.Remove(title.LastIndexOf('.')) + " - ";
// The folder sits under the user's Documents (Personal) folder. Windows accepts the forward
// slashes mixed with the backslashes of that path.
string documentPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
@"/Lanlavio Resources/Pictures";
try { Directory.CreateDirectory(documentPath); }
catch { }
// File.Copy does not overwrite. If a file with the same name is already there, or the copy fails
// for another reason, the returned path points at the chosen file itself.
string imgPath = documentPath + "/" + title;
try { File.Copy(openDlg.FileName, imgPath); }
catch { imgPath = openDlg.FileName; }
return imgPath;
}
private void DoAlignCenterCommand(object sender, ExecutedRoutedEventArgs e)
{
// Sets alignment on the whole document. Blocks that set their own TextAlignment keep it, because a
// local value on a child element wins over the inherited one; the same holds for the other
// alignment handlers.
flowDoc.TextAlignment = TextAlignment.Center;
}
private void DoAlignLeftCommand(object sender, ExecutedRoutedEventArgs e)
{
flowDoc.TextAlignment = TextAlignment.Left;
}
private void DoAlignRightCommand(object sender, ExecutedRoutedEventArgs e)
{
flowDoc.TextAlignment = TextAlignment.Right;
}
private void DoAlignJustifyCommand(object sender, ExecutedRoutedEventArgs e)
{
flowDoc.TextAlignment = TextAlignment.Justify;
}
private void DoBoldCommand(object sender, ExecutedRoutedEventArgs e)
{
// Toggles between Bold and Normal for the whole document. Any other weight, such as SemiBold,
// counts as not bold and becomes Bold.
if (flowDoc.FontWeight == FontWeights.Bold)
{
flowDoc.FontWeight = FontWeights.Normal;
}
else
{
flowDoc.FontWeight = FontWeights.Bold;
}
}
private void DoItalicCommand(object sender, ExecutedRoutedEventArgs e)
{
// Toggles between Italic and Normal. Oblique is not Italic, so an oblique document becomes Italic
// rather than Normal.
if (flowDoc.FontStyle == FontStyles.Italic)
{
flowDoc.FontStyle = FontStyles.Normal;
}
else
{
flowDoc.FontStyle = FontStyles.Italic;
}
}
private void DoRightToLeftReadCommand(object sender, ExecutedRoutedEventArgs e)
{
// The direction follows the menu's tick rather than the document's current value, so the tick must
// already show the user's choice when the command runs.
flowDoc.FlowDirection = FlowDirectionSettings;
}
private FlowDirection FlowDirectionSettings
{
get
{
// An unticked menu means left to right; a ticked one means right to left.
if (_rightLeftMenu.IsChecked == false)
{
return FlowDirection.LeftToRight;
}
else
{
return FlowDirection.RightToLeft;
}
}
}
private void DoHyphenationCommand(object sender, ExecutedRoutedEventArgs e)
{
// Flips the document property and sets the menu tick to match, so the two stay in step whatever
// the tick showed before.
if (flowDoc.IsHyphenationEnabled == true)
{
flowDoc.IsHyphenationEnabled = false;
_hyphenationMenu.IsChecked = false;
}
else
{
flowDoc.IsHyphenationEnabled = true;
_hyphenationMenu.IsChecked = true;
}
}
private void DoOptimalParCommand(object sender, ExecutedRoutedEventArgs e)
{
// Same flip-and-sync as hyphenation, for optimal paragraph layout.
if (flowDoc.IsOptimalParagraphEnabled == true)
{
flowDoc.IsOptimalParagraphEnabled = false;
_optimalMenu.IsChecked = false;
}
else
{
flowDoc.IsOptimalParagraphEnabled = true;
_optimalMenu.IsChecked = true;
}
}
private void ColumnBrushChanged(object sender, SelectionChangedEventArgs e)
{
// Selection changes raised while the XAML loads, before the copy exists, are ignored.
if (flowDoc == null) return;
try
{
ComboBox cbox = (ComboBox)sender;
// The selected item's Tag is parsed by ColorConverter, which accepts colour names and #-hex text
// such as the #AARRGGBB string GetColumnBrush stores. The resulting brush is applied to every
// column rule in the document.
ComboBoxItem item = (ComboBoxItem)cbox.SelectedValue;
string iTag = (string)item.Tag;
System.Windows.Media.Color brColor =
(System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iTag));
flowDoc.ColumnRuleBrush = new SolidColorBrush(brColor);
}
catch
{
// A missing tag, a selected value that is not a ComboBoxItem, or text ColorConverter cannot read
// ends here. Only a message is shown, and the rule brush is left unchanged.
string caption = "EvbeRio";
MessageBox.Show("Cannot change settings, please save the document first then try change the settings again.", 
caption, MessageBoxButton.OK, MessageBoxImage.Information);
}
}
private void SelectFlowPaper(TextBox box, TextBox iBox1, TextBox iBox2)
{
// Box1 holds the stored orientation text.
TextBox Box1 = new TextBox();
RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\EvbeRio");
if (key == null) return;
// Orientation defaults to Portrait. Orientation text other than Portrait or Landscape, or a paper
// name not listed, changes nothing; the copy then keeps the size and padding it was loaded with,
// and GetFlowDocumentMargin is not called.
Box1.Text = (string)key.GetValue("Orientation", "Portrait");
if (Box1.Text == "Portrait")
{
// Each portrait name maps to one method that sets width and height in device-independent units of
// 1/96 inch. An empty name gets A4 sizes through DefaultPaper.
if (box.Text == "A3")
{
A3Paper(iBox1, iBox2);
}
else if (box.Text == "A4")
{
A4Paper(iBox1, iBox2);
}
else if (box.Text == "A5")
{
A5Paper(iBox1, iBox2);
}
else if (box.Text == "B4(JIS)")
{
B4Paper(iBox1, iBox2);
}
else if (box.Text == "B5(JIS)")
{
B5Paper(iBox1, iBox2);
}
else if (box.Text == "Executive")
{
ExecutivePaper(iBox1, iBox2);
}
else if (box.Text == "Envelope")
{
EnvelopePaper(iBox1, iBox2);
}
else if (box.Text == "Folio")
{
FolioPaper(iBox1, iBox2);
}
else if (box.Text == "German Legal Fanfold")
{
GermanLegalPaper(iBox1, iBox2);
}
else if (box.Text == "Japanese Postcard")
{
JapanesePostPaper(iBox1, iBox2);
}
else if (box.Text == "Ledger")
{
LedgerPaper(iBox1, iBox2);
}
else if (box.Text =="Legal")
{
LegalPaper(iBox1, iBox2);
}
else if (box.Text =="Letter")
{
LetterPaper(iBox1, iBox2);
}
else if (box.Text =="Note")
{
NotePaper(iBox1, iBox2);
}
else if (box.Text =="Quarto")
{
QuartoPaper(iBox1, iBox2);
}
else if (box.Text =="Statement")
{
StatementPaper(iBox1, iBox2);
}
else if (box.Text =="Tabloid")
{
TabloidPaper(iBox1, iBox2);
}
else if (box.Text =="")
{
DefaultPaper(iBox1, iBox2);
}
}
else if (Box1.Text == "Landscape")
{
// The landscape methods, suffixed 2, use the same size pairs as portrait with width and height
// swapped.
if (box.Text == "A3")
{
A3Paper2(iBox1, iBox2);
}
else if (box.Text == "A4")
{
A4Paper2(iBox1, iBox2);
}
else if (box.Text == "A5")
{
A5Paper2(iBox1, iBox2);
}
else if (box.Text == "B4(JIS)")
{
B4Paper2(iBox1, iBox2);
}
else if (box.Text == "B5(JIS)")
{
B5Paper2(iBox1, iBox2);
}
else if (box.Text == "Executive")
{
ExecutivePaper2(iBox1, iBox2);
}
else if (box.Text == "Envelope")
{
EnvelopePaper2(iBox1, iBox2);
}
else if (box.Text == "Folio")
{
FolioPaper2(iBox1, iBox2);
}
else if (box.Text == "German Legal Fanfold")
{
GermanLegalPaper2(iBox1, iBox2);
}
else if (box.Text == "Japanese Postcard")
{
JapanesePostPaper2(iBox1, iBox2);
}
else if (box.Text == "Ledger")
{
LedgerPaper2(iBox1, iBox2);
}
else if (box.Text =="Legal")
{
LegalPaper2(iBox1, iBox2);
}
else if (box.Text =="Letter")
{
LetterPaper2(iBox1, iBox2);
}
else if (box.Text =="Note")
{
NotePaper2(iBox1, iBox2);
}
else if (box.Text =="Quarto")
{
QuartoPaper2(iBox1, iBox2);
}
else if (box.Text =="Statement")
{
StatementPaper2(iBox1, iBox2);
}
else if (box.Text =="Tabloid")
{
TabloidPaper2(iBox1, iBox2);
}
else if (box.Text =="")
{
DefaultPaper2(iBox1, iBox2);
}
}
}
private void DefaultPaper(TextBox iBox1, TextBox iBox2)
{
try
{
// Page width and column width are equal, so the first column option spans the page. 793.92 ×
// 1122.24 units is 8.27 × 11.69 inches at 96 units per inch, the same as A4.
flowDoc.ColumnWidth = 793.92;
flowDoc.PageHeight = 1122.24;
flowDoc.PageWidth = 793.92;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 793.92;
flowDoc.PageHeight = 1122.24;
flowDoc.PageWidth = 793.92;
}
// Padding is applied after the size, from the stored margins.
GetFlowDocumentMargin();
}
private void TabloidPaper(TextBox iBox1, TextBox iBox2)
{
try
{
// 1056 × 1632 units is 11 × 17 inches; Ledger below uses the same size.
flowDoc.ColumnWidth = 1056;
flowDoc.PageHeight = 1632;
flowDoc.PageWidth = 1056;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1056;
flowDoc.PageHeight = 1632;
flowDoc.PageWidth = 1056;
}
GetFlowDocumentMargin();
}
private void StatementPaper(TextBox iBox1, TextBox iBox2)
{
try
{
// 528 × 816 units is 5.5 × 8.5 inches.
flowDoc.ColumnWidth = 528;
flowDoc.PageHeight = 816;
flowDoc.PageWidth = 528;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 528;
flowDoc.PageHeight = 816;
flowDoc.PageWidth = 528;
}
GetFlowDocumentMargin();
}
private void QuartoPaper(TextBox iBox1, TextBox iBox2)
{
try
{
// 813.12 × 1039.68 units is 8.47 × 10.83 inches.
flowDoc.ColumnWidth = 813.12;
flowDoc.PageHeight = 1039.68;
flowDoc.PageWidth = 813.12;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 813.12;
flowDoc.PageHeight = 1039.68;
flowDoc.PageWidth = 813.12;
}
GetFlowDocumentMargin();
}
private void NotePaper(TextBox iBox1, TextBox iBox2)
{
try
{
// 816 × 1056 units is 8.5 × 11 inches, the same as Letter below.
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1056;
flowDoc.PageWidth = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1056;
flowDoc.PageWidth = 816;
}
GetFlowDocumentMargin();
}
private void LetterPaper(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1056;
flowDoc.PageWidth = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1056;
flowDoc.PageWidth = 816;
}
GetFlowDocumentMargin();
}
private void LegalPaper(TextBox iBox1, TextBox iBox2)
{
try
{
// 816 × 1344 units is 8.5 × 14 inches.
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1344;
flowDoc.PageWidth = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1344;
flowDoc.PageWidth = 816;
}
GetFlowDocumentMargin();
}
private void LedgerPaper(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1056;
flowDoc.PageHeight = 1632;
flowDoc.PageWidth = 1056;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1056;
flowDoc.PageHeight = 1632;
flowDoc.PageWidth = 1056;
}
GetFlowDocumentMargin();
}
private void JapanesePostPaper(TextBox iBox1, TextBox iBox2)
{
try
{
// 378.24 × 559.68 units is 3.94 × 5.83 inches.
flowDoc.ColumnWidth = 378.24;
flowDoc.PageHeight = 559.68;
flowDoc.PageWidth = 378.24;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 378.24;
flowDoc.PageHeight = 559.68;
flowDoc.PageWidth = 378.24;
}
GetFlowDocumentMargin();
}
private void GermanLegalPaper(TextBox iBox1, TextBox iBox2)
{
try
{
// 816 × 1248 units is 8.5 × 13 inches, the same as Folio below.
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1248;
flowDoc.PageWidth = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1248;
flowDoc.PageWidth = 816;
}
GetFlowDocumentMargin();
}
private void FolioPaper(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1248;
flowDoc.PageWidth = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1248;
flowDoc.PageWidth = 816;
}
GetFlowDocumentMargin();
}
private void EnvelopePaper(TextBox iBox1, TextBox iBox2)
{
try
{
// 415.68 × 869.76 units is 4.33 × 9.06 inches.
flowDoc.ColumnWidth = 415.68;
flowDoc.PageHeight = 869.76;
flowDoc.PageWidth = 415.68;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 415.68;
flowDoc.PageHeight = 869.76;
flowDoc.PageWidth = 415.68;
}
GetFlowDocumentMargin();
}
private void ExecutivePaper(TextBox iBox1, TextBox iBox2)
{
try
{
// 696 × 1008 units is 7.25 × 10.5 inches.
flowDoc.ColumnWidth = 696;
flowDoc.PageHeight = 1008;
flowDoc.PageWidth = 696;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 696;
flowDoc.PageHeight = 1008;
flowDoc.PageWidth = 696;
}
GetFlowDocumentMargin();
}
private void B5Paper(TextBox iBox1, TextBox iBox2)
{
try
{
// 688.32 × 971.52 units is 7.17 × 10.12 inches.
flowDoc.ColumnWidth = 688.32;
flowDoc.PageHeight = 971.52;
flowDoc.PageWidth = 688.32;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 688.32;
flowDoc.PageHeight = 971.52;
flowDoc.PageWidth = 688.32;
}
GetFlowDocumentMargin();
}
private void B4Paper(TextBox iBox1, TextBox iBox2)
{
try
{
// 971.52 × 1375.68 units is 10.12 × 14.33 inches.
flowDoc.ColumnWidth = 971.52;
flowDoc.PageHeight = 1375.68;
flowDoc.PageWidth = 971.52;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 971.52;
flowDoc.PageHeight = 1375.68;
flowDoc.PageWidth = 971.52;
}
GetFlowDocumentMargin();
}
private void A5Paper(TextBox iBox1, TextBox iBox2)
{
try
{
// 559.68 × 793.92 units is 5.83 × 8.27 inches.
flowDoc.ColumnWidth = 559.68;
flowDoc.PageHeight = 793.92;
flowDoc.PageWidth = 559.68;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 559.68;
flowDoc.PageHeight = 793.92;
flowDoc.PageWidth = 559.68;
}
GetFlowDocumentMargin();
}
private void A4Paper(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 793.92;
flowDoc.PageHeight = 1122.24;
flowDoc.PageWidth = 793.92;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 793.92;
flowDoc.PageHeight = 1122.24;
flowDoc.PageWidth = 793.92;
}
GetFlowDocumentMargin();
}
private void A3Paper(TextBox iBox1, TextBox iBox2)
{
try
{
// 1122.24 × 1587.84 units is 11.69 × 16.54 inches.
flowDoc.ColumnWidth = 1122.24;
flowDoc.PageHeight = 1587.84;
flowDoc.PageWidth = 1122.24;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1122.24;
flowDoc.PageHeight = 1587.84;
flowDoc.PageWidth = 1122.24;
}
GetFlowDocumentMargin();
}
private void DefaultPaper2(TextBox iBox1, TextBox iBox2)
{
try
{
// Landscape A4: the portrait pair swapped, with the column width following the new, wider page
// width, so option 0 in columnChanged still gives one page-wide column.
flowDoc.ColumnWidth = 1122.24;
flowDoc.PageWidth = 1122.24;
flowDoc.PageHeight = 793.92;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1122.24;
flowDoc.PageWidth = 1122.24;
flowDoc.PageHeight = 793.92;
}
GetFlowDocumentMargin();
}
private void TabloidPaper2(TextBox iBox1, TextBox iBox2)
{
try
{
// Landscape Tabloid: 1632 × 1056 units, 17 × 11 inches.
flowDoc.ColumnWidth = 1632;
flowDoc.PageWidth = 1632;
flowDoc.PageHeight = 1056;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1632;
flowDoc.PageWidth = 1632;
flowDoc.PageHeight = 1056;
}
GetFlowDocumentMargin();
}
private void StatementPaper2(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 816;
flowDoc.PageWidth = 816;
flowDoc.PageHeight = 528;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 816;
flowDoc.PageWidth = 816;
flowDoc.PageHeight = 528;
}
GetFlowDocumentMargin();
}
private void QuartoPaper2(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1039.68;
flowDoc.PageWidth = 1039.68;
flowDoc.PageHeight = 813.12;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1039.68;
flowDoc.PageWidth = 1039.68;
flowDoc.PageHeight = 813.12;
}
GetFlowDocumentMargin();
}
private void NotePaper2(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1056;
flowDoc.PageWidth = 1056;
flowDoc.PageHeight = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1056;
flowDoc.PageWidth = 1056;
flowDoc.PageHeight = 816;
}
GetFlowDocumentMargin();
}
private void LetterPaper2(TextBox iBox1, TextBox iBox2)
{
try
{
// Landscape Letter: 1056 × 816 units, 11 × 8.5 inches.
flowDoc.ColumnWidth = 1056;
flowDoc.PageWidth = 1056;
flowDoc.PageHeight = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1056;
flowDoc.PageWidth = 1056;
flowDoc.PageHeight = 816;
}
GetFlowDocumentMargin();
}
private void LegalPaper2(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1344;
flowDoc.PageWidth = 1344;
flowDoc.PageHeight = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1344;
flowDoc.PageWidth = 1344;
flowDoc.PageHeight = 816;
}
GetFlowDocumentMargin();
}
private void LedgerPaper2(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1632;
flowDoc.PageWidth = 1632;
flowDoc.PageHeight = 1056;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1632;
flowDoc.PageWidth = 1632;
flowDoc.PageHeight = 1056;
}
GetFlowDocumentMargin();
}
private void JapanesePostPaper2(TextBox iBox1, TextBox iBox2)
{
try
{
// Landscape Japanese Postcard: the 559.68-unit side becomes the width.
flowDoc.ColumnWidth = 559.68;
flowDoc.PageWidth = 559.68;
flowDoc.PageHeight = 378.24;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 559.68;
flowDoc.PageWidth = 559.68;
flowDoc.PageHeight = 378.24;
}
GetFlowDocumentMargin();
}
private void GermanLegalPaper2(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1248;
flowDoc.PageWidth = 1248;
flowDoc.PageHeight = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1248;
flowDoc.PageWidth = 1248;
flowDoc.PageHeight = 816;
}
GetFlowDocumentMargin();
}
private void FolioPaper2(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1248;
flowDoc.PageWidth = 1248;
flowDoc.PageHeight = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1248;
flowDoc.PageWidth = 1248;
flowDoc.PageHeight = 816;
}
GetFlowDocumentMargin();
}
private void EnvelopePaper2(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 869.76;
flowDoc.PageWidth = 869.76;
flowDoc.PageHeight = 415.68;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 869.76;
flowDoc.PageWidth = 869.76;
flowDoc.PageHeight = 415.68;
}
GetFlowDocumentMargin();
}
private void ExecutivePaper2(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1008;
flowDoc.PageWidth = 1008;
flowDoc.PageHeight = 696;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1008;
flowDoc.PageWidth = 1008;
flowDoc.PageHeight = 696;
}
GetFlowDocumentMargin();
}
private void B5Paper2(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 971.52;
flowDoc.PageWidth = 971.52;
flowDoc.PageHeight = 688.32;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 971.52;
flowDoc.PageWidth = 971.52;
flowDoc.PageHeight = 688.32;
}
GetFlowDocumentMargin();
}
private void B4Paper2(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1375.68;
flowDoc.PageWidth = 1375.68;
flowDoc.PageHeight = 971.52;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1375.68;
flowDoc.PageWidth = 1375.68;
flowDoc.PageHeight = 971.52;
}
GetFlowDocumentMargin();
}
private void A5Paper2(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 793.92;
flowDoc.PageWidth = 793.92;
flowDoc.PageHeight = 559.68;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 793.92;
flowDoc.PageWidth = 793.92;
flowDoc.PageHeight = 559.68;
}
GetFlowDocumentMargin();
}
private void A4Paper2(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1122.24;
flowDoc.PageWidth = 1122.24;
flowDoc.PageHeight = 793.92;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1122.24;
flowDoc.PageWidth = 1122.24;
flowDoc.PageHeight = 793.92;
}
GetFlowDocumentMargin();
}
private void A3Paper2(TextBox iBox1, TextBox iBox2)
{
try
{
// Landscape A3: 1587.84 × 1122.24 units, the widest page in the table.
flowDoc.ColumnWidth = 1587.84;
flowDoc.PageWidth = 1587.84;
flowDoc.PageHeight = 1122.24;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
}
catch
{
flowDoc.ColumnWidth = 1587.84;
flowDoc.PageWidth = 1587.84;
flowDoc.PageHeight = 1122.24;
}
GetFlowDocumentMargin();
}
private void GetFlowDocumentMargin()
{
// en-US parsing reads dot decimals, so a margin stored as "96" or "72.5" means the same under any
// user locale.
System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
TextBox iMarginTop = new TextBox();
TextBox iMarginBottom = new TextBox();
TextBox iMarginRight = new TextBox();
TextBox iMarginLeft = new TextBox();
RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\EvbeRio");
if (key == null) return;
// Each margin defaults to 96 units, one inch per side. The values are cast to string, so they must
// be stored as strings rather than DWords.
iMarginTop.Text = (string)key.GetValue("marginTop", "96");
iMarginBottom.Text = (string)key.GetValue("marginBottom", "96");
iMarginRight.Text = (string)key.GetValue("marginRight", "96");
iMarginLeft.Text = (string)key.GetValue("marginLeft", "96");
// Thickness takes left, top, right and bottom, so the four reads are reordered here. Non-numeric
// text throws FormatException to the caller. During WindowLoaded, its catch swallows it: the size
// stays set, the padding is unchanged, and the Column value is not saved.
flowDoc.PagePadding = new Thickness(double.Parse(iMarginLeft.Text, culture),
double.Parse(iMarginTop.Text, culture),
double.Parse(iMarginRight.Text, culture),
double.Parse(iMarginBottom.Text, culture));
}
private void SelectRichFlowPaper(TextBox box, TextBox iBox1, TextBox iBox2)
{
// Does the same dispatch as SelectFlowPaper, but to the R methods, which also paint the page
// background with the two colours.
TextBox Box1 = new TextBox();
RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\EvbeRio");
if (key == null) return;
// An unknown orientation or paper name leaves the size, background and padding untouched.
Box1.Text = (string)key.GetValue("Orientation", "Portrait");
if (Box1.Text == "Portrait")
{
if (box.Text == "A3")
{
A3PaperR(iBox1, iBox2);
}
else if (box.Text == "A4")
{
A4PaperR(iBox1, iBox2);
}
else if (box.Text == "A5")
{
A5PaperR(iBox1, iBox2);
}
else if (box.Text == "B4(JIS)")
{
B4PaperR(iBox1, iBox2);
}
else if (box.Text == "B5(JIS)")
{
B5PaperR(iBox1, iBox2);
}
else if (box.Text == "Executive")
{
ExecutivePaperR(iBox1, iBox2);
}
else if (box.Text == "Envelope")
{
EnvelopePaperR(iBox1, iBox2);
}
else if (box.Text == "Folio")
{
FolioPaperR(iBox1, iBox2);
}
else if (box.Text == "German Legal Fanfold")
{
GermanLegalPaperR(iBox1, iBox2);
}
else if (box.Text == "Japanese Postcard")
{
JapanesePostPaperR(iBox1, iBox2);
}
else if (box.Text == "Ledger")
{
LedgerPaperR(iBox1, iBox2);
}
else if (box.Text =="Legal")
{
LegalPaperR(iBox1, iBox2);
}
else if (box.Text =="Letter")
{
LetterPaperR(iBox1, iBox2);
}
else if (box.Text =="Note")
{
NotePaperR(iBox1, iBox2);
}
else if (box.Text =="Quarto")
{
QuartoPaperR(iBox1, iBox2);
}
else if (box.Text =="Statement")
{
StatementPaperR(iBox1, iBox2);
}
else if (box.Text =="Tabloid")
{
TabloidPaperR(iBox1, iBox2);
}
else if (box.Text =="")
{
DefaultPaperR(iBox1, iBox2);
}
}
else if (Box1.Text == "Landscape")
{
if (box.Text == "A3")
{
A3Paper2R(iBox1, iBox2);
}
else if (box.Text == "A4")
{
A4Paper2R(iBox1, iBox2);
}
else if (box.Text == "A5")
{
A5Paper2R(iBox1, iBox2);
}
else if (box.Text == "B4(JIS)")
{
B4Paper2R(iBox1, iBox2);
}
else if (box.Text == "B5(JIS)")
{
B5Paper2R(iBox1, iBox2);
}
else if (box.Text == "Executive")
{
ExecutivePaper2R(iBox1, iBox2);
}
else if (box.Text == "Envelope")
{
EnvelopePaper2R(iBox1, iBox2);
}
else if (box.Text == "Folio")
{
FolioPaper2R(iBox1, iBox2);
}
else if (box.Text == "German Legal Fanfold")
{
GermanLegalPaper2R(iBox1, iBox2);
}
else if (box.Text == "Japanese Postcard")
{
JapanesePostPaper2R(iBox1, iBox2);
}
else if (box.Text == "Ledger")
{
LedgerPaper2R(iBox1, iBox2);
}
else if (box.Text =="Legal")
{
LegalPaper2R(iBox1, iBox2);
}
else if (box.Text =="Letter")
{
LetterPaper2R(iBox1, iBox2);
}
else if (box.Text =="Note")
{
NotePaper2R(iBox1, iBox2);
}
else if (box.Text =="Quarto")
{
QuartoPaper2R(iBox1, iBox2);
}
else if (box.Text =="Statement")
{
StatementPaper2R(iBox1, iBox2);
}
else if (box.Text =="Tabloid")
{
TabloidPaper2R(iBox1, iBox2);
}
else if (box.Text =="")
{
DefaultPaper2R(iBox1, iBox2);
}
}
}
private void DefaultPaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 793.92;
flowDoc.PageHeight = 1122.24;
flowDoc.PageWidth = 793.92;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
// A vertical gradient: start (0,0) and end (0,1) are relative to the page's bounding box, so the
// first colour sits at the top and the second at the bottom.
flowDoc.Background = new LinearGradientBrush(
c1, 
c2, 
new System.Windows.Point(0, 0), 
new System.Windows.Point(0, 1)); 
}
catch
{
flowDoc.ColumnWidth = 793.92;
flowDoc.PageHeight = 1122.24;
flowDoc.PageWidth = 793.92;
// If either colour text cannot be converted, the sizes are still set and the background becomes
// transparent instead of a gradient.
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void TabloidPaperR(TextBox iBox1, TextBox iBox2)
{
try
{
// Same Tabloid size as the plain method, with the gradient background added.
flowDoc.ColumnWidth = 1056;
flowDoc.PageHeight = 1632;
flowDoc.PageWidth = 1056;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1, 
c2, 
new System.Windows.Point(0, 0), 
new System.Windows.Point(0, 1)); 
}
catch
{
flowDoc.ColumnWidth = 1056;
flowDoc.PageHeight = 1632;
flowDoc.PageWidth = 1056;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void StatementPaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 528;
flowDoc.PageHeight = 816;
flowDoc.PageWidth = 528;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 528;
flowDoc.PageHeight = 816;
flowDoc.PageWidth = 528;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void QuartoPaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 813.12;
flowDoc.PageHeight = 1039.68;
flowDoc.PageWidth = 813.12;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 813.12;
flowDoc.PageHeight = 1039.68;
flowDoc.PageWidth = 813.12;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void NotePaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1056;
flowDoc.PageWidth = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1056;
flowDoc.PageWidth = 816;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void LetterPaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1056;
flowDoc.PageWidth = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1056;
flowDoc.PageWidth = 816;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void LegalPaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1344;
flowDoc.PageWidth = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1344;
flowDoc.PageWidth = 816;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void LedgerPaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1056;
flowDoc.PageHeight = 1632;
flowDoc.PageWidth = 1056;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1056;
flowDoc.PageHeight = 1632;
flowDoc.PageWidth = 1056;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void JapanesePostPaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 378.24;
flowDoc.PageHeight = 559.68;
flowDoc.PageWidth = 378.24;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 378.24;
flowDoc.PageHeight = 559.68;
flowDoc.PageWidth = 378.24;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void GermanLegalPaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1248;
flowDoc.PageWidth = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1248;
flowDoc.PageWidth = 816;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void FolioPaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1248;
flowDoc.PageWidth = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 816;
flowDoc.PageHeight = 1248;
flowDoc.PageWidth = 816;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void EnvelopePaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 415.68;
flowDoc.PageHeight = 869.76;
flowDoc.PageWidth = 415.68;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 415.68;
flowDoc.PageHeight = 869.76;
flowDoc.PageWidth = 415.68;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void ExecutivePaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 696;
flowDoc.PageHeight = 1008;
flowDoc.PageWidth = 696;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 696;
flowDoc.PageHeight = 1008;
flowDoc.PageWidth = 696;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void B5PaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 688.32;
flowDoc.PageHeight = 971.52;
flowDoc.PageWidth = 688.32;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 688.32;
flowDoc.PageHeight = 971.52;
flowDoc.PageWidth = 688.32;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void B4PaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 971.52;
flowDoc.PageHeight = 1375.68;
flowDoc.PageWidth = 971.52;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 971.52;
flowDoc.PageHeight = 1375.68;
flowDoc.PageWidth = 971.52;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void A5PaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 559.68;
flowDoc.PageHeight = 793.92;
flowDoc.PageWidth = 559.68;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 559.68;
flowDoc.PageHeight = 793.92;
flowDoc.PageWidth = 559.68;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void A4PaperR(TextBox iBox1, TextBox iBox2)
{
try
{
// The R form of A4: same 793.92 × 1122.24 size, plus the background from the two colour texts.
flowDoc.ColumnWidth = 793.92;
flowDoc.PageHeight = 1122.24;
flowDoc.PageWidth = 793.92;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 793.92;
flowDoc.PageHeight = 1122.24;
flowDoc.PageWidth = 793.92;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void A3PaperR(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1122.24;
flowDoc.PageHeight = 1587.84;
flowDoc.PageWidth = 1122.24;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1122.24;
flowDoc.PageHeight = 1587.84;
flowDoc.PageWidth = 1122.24;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void DefaultPaper2R(TextBox iBox1, TextBox iBox2)
{
try
{
// Landscape R methods swap width and height exactly as their plain counterparts do.
flowDoc.ColumnWidth = 1122.24;
flowDoc.PageWidth = 1122.24;
flowDoc.PageHeight = 793.92;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1122.24;
flowDoc.PageWidth = 1122.24;
flowDoc.PageHeight = 793.92;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void TabloidPaper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1632;
flowDoc.PageWidth = 1632;
flowDoc.PageHeight = 1056;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1632;
flowDoc.PageWidth = 1632;
flowDoc.PageHeight = 1056;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void StatementPaper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 816;
flowDoc.PageWidth = 816;
flowDoc.PageHeight = 528;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 816;
flowDoc.PageWidth = 816;
flowDoc.PageHeight = 528;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void QuartoPaper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1039.68;
flowDoc.PageWidth = 1039.68;
flowDoc.PageHeight = 813.12;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1039.68;
flowDoc.PageWidth = 1039.68;
flowDoc.PageHeight = 813.12;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void NotePaper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1056;
flowDoc.PageWidth = 1056;
flowDoc.PageHeight = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1056;
flowDoc.PageWidth = 1056;
flowDoc.PageHeight = 816;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void LetterPaper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1056;
flowDoc.PageWidth = 1056;
flowDoc.PageHeight = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1056;
flowDoc.PageWidth = 1056;
flowDoc.PageHeight = 816;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void LegalPaper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1344;
flowDoc.PageWidth = 1344;
flowDoc.PageHeight = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1344;
flowDoc.PageWidth = 1344;
flowDoc.PageHeight = 816;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void LedgerPaper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1632;
flowDoc.PageWidth = 1632;
flowDoc.PageHeight = 1056;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1632;
flowDoc.PageWidth = 1632;
flowDoc.PageHeight = 1056;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void JapanesePostPaper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 559.68;
flowDoc.PageWidth = 559.68;
flowDoc.PageHeight = 378.24;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 559.68;
flowDoc.PageWidth = 559.68;
flowDoc.PageHeight = 378.24;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void GermanLegalPaper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1248;
flowDoc.PageWidth = 1248;
flowDoc.PageHeight = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1248;
flowDoc.PageWidth = 1248;
flowDoc.PageHeight = 816;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void FolioPaper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1248;
flowDoc.PageWidth = 1248;
flowDoc.PageHeight = 816;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1248;
flowDoc.PageWidth = 1248;
flowDoc.PageHeight = 816;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void EnvelopePaper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 869.76;
flowDoc.PageWidth = 869.76;
flowDoc.PageHeight = 415.68;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 869.76;
flowDoc.PageWidth = 869.76;
flowDoc.PageHeight = 415.68;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void ExecutivePaper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1008;
flowDoc.PageWidth = 1008;
flowDoc.PageHeight = 696;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1008;
flowDoc.PageWidth = 1008;
flowDoc.PageHeight = 696;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void B5Paper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 971.52;
flowDoc.PageWidth = 971.52;
flowDoc.PageHeight = 688.32;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 971.52;
flowDoc.PageWidth = 971.52;
flowDoc.PageHeight = 688.32;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void B4Paper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1375.68;
flowDoc.PageWidth = 1375.68;
flowDoc.PageHeight = 971.52;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1375.68;
flowDoc.PageWidth = 1375.68;
flowDoc.PageHeight = 971.52;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void A5Paper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 793.92;
flowDoc.PageWidth = 793.92;
flowDoc.PageHeight = 559.68;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 793.92;
flowDoc.PageWidth = 793.92;
flowDoc.PageHeight = 559.68;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void A4Paper2R(TextBox iBox1, TextBox iBox2)
{
try
{
// Landscape A4 with the gradient; a colour that fails to convert leaves it transparent.
flowDoc.ColumnWidth = 1122.24;
flowDoc.PageWidth = 1122.24;
flowDoc.PageHeight = 793.92;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1122.24;
flowDoc.PageWidth = 1122.24;
flowDoc.PageHeight = 793.92;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
private void A3Paper2R(TextBox iBox1, TextBox iBox2)
{
try
{
flowDoc.ColumnWidth = 1587.84;
flowDoc.PageWidth = 1587.84;
flowDoc.PageHeight = 1122.24;
System.Windows.Media.Color c1 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text));
System.Windows.Media.Color c2 = (System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text));
flowDoc.Background = new LinearGradientBrush(
c1,
c2,
new System.Windows.Point(0, 0),
new System.Windows.Point(0, 1));
}
catch
{
flowDoc.ColumnWidth = 1587.84;
flowDoc.PageWidth = 1587.84;
flowDoc.PageHeight = 1122.24;
flowDoc.Background = Brushes.Transparent;
}
GetFlowDocumentMargin();
}
/// <summary>
/// Writes the reader's document to fileName with the tool chosen by extension: .xml goes through
/// WordXmlSerializer, and every other name, .xps included, through PrepareConvertFromXaml. It
/// returns true on every path that finishes. Failures surface as exceptions, which Save2XPS
/// catches.
/// </summary>
private bool SaveFlowToFile(string fileName, FlowDocumentReader _docReader, Window _mainWindow)
{
FlowDocument flowDocument;
string fileContent;
// Throws for a null name before anything else, and deletes an existing file of that name.
PrepareConvertFlowDoc(fileName, out flowDocument, out fileContent, _docReader);
SerializerProvider provider;
SerializerDescriptor selectedPlugIn;
// selectedPlugIn stays null when no loadable installed serializer's extension ends the name.
GetSerializerProvider(fileName, out provider, out selectedPlugIn);
#region XPS File
// EndsWith here is case-sensitive, so REPORT.XPS misses this branch. It falls to the last branch,
// which calls the same method.
if (fileName.EndsWith(".xps"))
{
PrepareConvertFromXaml(fileName, flowDocument, provider, selectedPlugIn);
// The window passed in gets the new title; Save2XPS passes _printWindow, so it is the preview's
// title that changes.
GetWindowTitle(fileName, _mainWindow);
return true;
}
#endregion

#region XML File
// Only a lower-case .xml ending takes the word-processing XML route; any other case goes to the
// serializer route below.
if (fileName.EndsWith(".xml"))
{
SaveXml(fileName, flowDocument);
GetWindowTitle(fileName, _mainWindow);
return true;
}
#endregion

#region XAML, RTF, HTML, RTF File
PrepareConvertFromXaml(fileName, flowDocument, provider, selectedPlugIn);
GetWindowTitle(fileName, _mainWindow);
return true;
#endregion
}
private void PrepareConvertFlowDoc(string fileName, out FlowDocument flowDocument, out string fileContent, FlowDocumentReader _docReader)
{
if (fileName == null)
{
throw new ArgumentNullException("fileName");
}
if (File.Exists(fileName))
{
File.Delete(fileName);
}
// The reader's live document, not a copy; SaveXml writes directly from it.
flowDocument = _docReader.Document;
fileContent = null;
}
private void PrepareConvertFromXaml(string fileName, FlowDocument flowDocument, SerializerProvider serializerProvider, SerializerDescriptor selectedPlugIn)
{
// File.Create makes or truncates the file. The serializer writer writes the paginated copy into
// this stream, and the stream is closed once Write returns.
Stream stream = File.Create(fileName);
SerializerWriter serializerWriter = serializerProvider.CreateSerializerWriter(selectedPlugIn, stream);
MemoryStream memStream = new MemoryStream();
XamlWriter.Save(_docReader.Document, memStream);
memStream.Seek(0, SeekOrigin.Begin);
ParserContext context = new ParserContext();
context.BaseUri = new Uri(Environment.CurrentDirectory + "/");
// The content again comes from a fresh XAML copy of what the reader shows, paginated with the same
// paginator as printing.
FlowDocument doc = XamlReader.Load(memStream, context) as FlowDocument;
HeaderFooterDocumentPaginator paginator = new HeaderFooterDocumentPaginator(((IDocumentPaginatorSource)doc).DocumentPaginator, 
doc, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator",
doc.PageHeight, doc.PageWidth);
// A null print ticket leaves the writer to its defaults.
serializerWriter.Write(paginator as DocumentPaginator, null);
stream.Close();
}
private void CopyStream(Stream src, Stream dest)
{
// Remembers the source position so the caller's place in src is restored at the end.
long position = src.Position;
src.Seek(0, SeekOrigin.Begin);
dest.Seek(0, SeekOrigin.Begin);
// Truncates dest so no bytes from older, longer content remain after the copy.
dest.SetLength(0);
// The reader and writer are not disposed, because disposing them would also close src and dest.
StreamReader reader = new StreamReader(src);
StreamWriter writer = new StreamWriter(dest);
while (!reader.EndOfStream)
{
// Copies up to 50 characters per pass. Read returns how many it actually read, so the final
// shorter chunk is written without padding.
char[] fileChars = new char[50];
int charCount = reader.Read(fileChars, 0, fileChars.Length);
writer.Write(fileChars, 0, charCount);
}
// Flushing pushes the buffered characters into dest before it is rewound.
writer.Flush();
// dest is left at its start, ready to read, and src is back where it was.
dest.Seek(0, SeekOrigin.Begin);
src.Seek(position, SeekOrigin.Begin);
}
private void GetWindowTitle(string fileName, Window _mainWindow)
{
// For example, C:\docs\report.xps gives title report.xps, and the window title becomes "report -
// Document Preview".
int lastIndex = fileName.LastIndexOf('\\') + 1;
string title = fileName.Substring(lastIndex);
string titleName = title.Remove(title.LastIndexOf('.')) + " - ";
_mainWindow.Title = titleName  + "Document Preview";
}
private string PlugInFileFilter
{
get
{
// Builds a file-dialog filter from the loadable installed serializers, joined by bars, e.g. "A
// (*.a)|*.a|B (*.b)|*.b". With none loadable, it returns an empty string.
SerializerProvider provider = new SerializerProvider();
string fileFilter = "";
foreach (SerializerDescriptor serializerDescriptor in provider.InstalledSerializers)
{
if (serializerDescriptor.IsLoadable)
{
// The bar goes in front of every entry after the first, so the string never starts or ends with
// one.
if (fileFilter.Length > 0)
{
fileFilter += "|";
}
fileFilter += serializerDescriptor.DisplayName + " (*" +
serializerDescriptor.DefaultFileExtension + ")|*" +
serializerDescriptor.DefaultFileExtension;
}
}
return fileFilter;
}
}
private void RegisterSerializer()
{
#region Register Another SerializerProvider
try
{
// Registers four serializer factories with overwrite set, replacing any earlier registration of
// the same descriptors. Any exception, such as one from registry access, is ignored.
SerializerProvider.RegisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new XamlSerializerFactory()), true);
SerializerProvider.RegisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new TxtSerializerFactory()), true);
SerializerProvider.RegisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new RtfSerializerFactory()), true);
SerializerProvider.RegisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new HtmlSerializerFactory()), true);
}
catch { }
#endregion
}
private void UnregisterSerializer()
{
#region Unregister Another SerializerProvider
try
{
// Unregisters the same four factories through new descriptors built from fresh factory instances;
// failures are ignored as in registration.
SerializerProvider.UnregisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new XamlSerializerFactory()));
SerializerProvider.UnregisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new TxtSerializerFactory()));
SerializerProvider.UnregisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new RtfSerializerFactory()));
SerializerProvider.UnregisterSerializer(SerializerDescriptor.CreateFromFactoryInstance(new HtmlSerializerFactory()));
}
catch { }
#endregion
}
private void SaveXml(string fileName, FlowDocument flowDocument)
{
// Writes everything from the start to the end of the document's content through WordXmlSerializer,
// without the paginator or a copy.
WordXmlSerializer.SaveToFile(fileName, flowDocument.ContentStart, flowDocument.ContentEnd);
}
private void GetSerializerProvider(string fileName, out SerializerProvider serializerProvider, out SerializerDescriptor selectedPlugIn)
{
// Starts a new provider each call, so serializers registered since the last call are included.
serializerProvider = new SerializerProvider();
selectedPlugIn = null;
// The first match wins. If two installed serializers share an extension, the one listed earlier in
// InstalledSerializers is chosen.
foreach (SerializerDescriptor serializerDescriptor in serializerProvider.InstalledSerializers)
{
if (serializerDescriptor.IsLoadable && fileName.EndsWith(serializerDescriptor.DefaultFileExtension))
{
selectedPlugIn = serializerDescriptor;
break;
}
}
}
}
}
