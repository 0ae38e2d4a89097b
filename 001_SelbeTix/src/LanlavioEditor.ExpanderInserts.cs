/*
 * Builds collapsible Expander blocks and places them into whichever editor currently sits in
 * textBoxHostingPanel. The blocks hold a media player taken from window resources, tabbed ink
 * canvases, or tabbed rich text boxes. Every handler follows the same path: create the Expander
 * and its content, test whether _richTextBox or _docReader is a child of the host panel, then
 * insert. With the rich text box the Expander goes inline at SelectionStart, counted from the
 * document start; with the reader it goes into a new Paragraph appended to the end of the
 * FlowDocument. The numbered ink and text handlers differ only in how many tabs they build, and
 * each tab takes its colours from the target document.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Ink;
using System.Windows.Media.Effects;
using System.Windows.Documents.Serialization;
using System.IO.Packaging;
using System.Windows.Markup;
using System.Printing;

namespace SelbeTix
{
	public partial class LanlavioEditor : Window
	{
        #region Methods

        #region Element Within

        /// <summary>
        /// Handles the media insert command. It pulls the media grid, buttons, player and slider
        /// out of _mainWindow.Resources and lets GetMediaExpStdr attach a media file. The collapsed
        /// Expander is inserted only if a Source was set. Before the file is chosen, the media menu
        /// item is swapped for its reverse item, and it is swapped back if nothing was chosen. On
        /// every path exactly one of _expMediaMenu and _expMediaMenuRev ends up visible.
        /// </summary>
        private void DoExpMediaCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The Expander is local and created fresh on each call. Its content is the grid looked
            // up from resources below, so each insertion wraps whatever that resource entry
            // returns.
            Expander expanderMain = new Expander();
            expMediaStandard = new MediaElement();
            // These elements are kept in fields rather than locals, so they stay reachable after
            // the method returns and by the argument-free helpers SetUIExpMediaStandard and
            // SetExpMediaStandard called around the insertion. A resource entry of a different
            // type makes the cast throw InvalidCastException.
            expGridStandard = (Grid)_mainWindow.Resources["ExpGridStandard"];
            // Gives the player area a black background behind the video, set before the grid
            // becomes the Expander's content.
            expGridStandard.Background = Brushes.Black;
            buttonExpStandard =
                (Button)_mainWindow.Resources["ButtonExpStandard"];
            changeExpStandard =
                (Button)_mainWindow.Resources["ChangeExpStandard"];
            // This is the player that GetMediaExpStdr receives below. Its Source after that call
            // decides whether anything is inserted.
            expMediaStandard =
                (MediaElement)_mainWindow.Resources["ExpMediaStandard"];
            expSpeedStandard =
                (Slider)_mainWindow.Resources["ExpSpeedStandard"];

            //UIの初期化
            SetUIExpMediaStandard();

            //Expanderの設定、折りたたんだ状態で挿入。
            expanderMain.IsExpanded = false;
            // The whole resource grid, with player, buttons and slider, becomes the single content
            // of the Expander. It starts collapsed, so only the header shows in the document until
            // the user opens it.
            expanderMain.Content = expGridStandard;
            SetExpanderShadow(expanderMain);

            //メニューの設定
            _expMediaMenu.IsEnabled = false;       
            // While a media Expander is pending, the insert item is disabled and hidden and
            // _expMediaMenuRev is shown in its place. The null-Source branch below restores the
            // opposite state exactly.
            _expMediaMenu.Visibility = Visibility.Collapsed;
            _expMediaMenuRev.Visibility = Visibility.Visible;

            //メディアファイルをセットしてなければ実施しない
            GetMediaExpStdr(expMediaStandard);

            // GetMediaExpStdr returns nothing, so the only sign of success is a non-null Source on
            // the player. If Source is still null, the menu swap is undone and the method returns
            // before touching either document. In that case no Expander is inserted and
            // SetExpMediaStandard is not called.
            if (expMediaStandard.Source == null)
            {                
                _expMediaMenu.IsEnabled = true;
                _expMediaMenu.Visibility = Visibility.Visible;
                _expMediaMenuRev.Visibility = Visibility.Collapsed;
                return;
            }

            //テキストボックスの場合
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Branch order matters here and in every handler below. The rich text box is
                // tested first, so if both editors were children of the host panel, only the text
                // box would receive the Expander.
                FlowDocument doc = _richTextBox.Document;
                // The InlineUIContainer constructor that takes a TextPointer inserts itself at
                // that position, so the new object needs no variable. The offset counts symbols,
                // not characters. In a document holding one Paragraph with one Run "Hi", offset 0
                // is before the Paragraph tag and offset 2 is just before "H", so a SelectionStart
                // of 2 places the Expander before the first letter. GetPositionAtOffset returns
                // null when the offset runs past the content.
                new InlineUIContainer(expanderMain, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            //ドキュメントビューアーの場合
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // The reader's Document is read as a FlowDocument so blocks can be appended to it.
                // The selection plays no part in this branch. A fresh Paragraph is added to Blocks
                // on every call, so the Expander always lands after all existing content, in its
                // own paragraph.
                FlowDocument flowDocViewer = _docReader.Document as FlowDocument;
                Paragraph pgrf = new Paragraph();
                flowDocViewer.Blocks.Add(pgrf);
                pgrf.Inlines.Add(expanderMain);
            }

            // Reached after either insertion branch, and also when neither editor is in the host
            // panel. In that last case the Expander is built but placed nowhere, yet this call
            // still runs.
            SetExpMediaStandard();
        }


        /// <summary>
        /// Single-tab ink variant, and the only ink handler that touches shared state. It uses the
        /// InkCanvas stored under "ExpInkTab" in the window resources and keeps it in the expInkTab
        /// field. It also disables _expInkMenuTab, adds the shadow, and finishes with SetExpInkTab.
        /// The menu item is disabled before the host check and not re-enabled in this method, even
        /// when neither editor is present.
        /// </summary>
        private void DoExpTabInkCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            Expander _expanderMain = new Expander();
            TabControl _tabControlExpander = new TabControl();
            TabItem _tabItemCanvas = new TabItem();
            expInkTab =
                (InkCanvas)_mainWindow.Resources["ExpInkTab"];
            _expInkMenuTab.IsEnabled = false;
            // The header is a plain string with no number, unlike the "Ink Note 1" style headers
            // of the multi-tab variants.
            _tabItemCanvas.Header = "Ink Note";
            _tabItemCanvas.Content = expInkTab;
            _tabControlExpander.Items.Add(_tabItemCanvas);
            _expanderMain.Content = _tabControlExpander;
            SetExpanderShadow(_expanderMain);

            //テキストボックスの場合
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // The canvas background is copied from the document so ink is drawn on the same
                // colour as the surrounding page. Only Background is copied, because an InkCanvas
                // has no Foreground property.
                expInkTab.Background = _richTextBox.Document.Background;
                FlowDocument doc = _richTextBox.Document;
                new InlineUIContainer(_expanderMain, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            //ドキュメントビューアーの場合
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDocViewer = _docReader.Document as FlowDocument;
                // In the reader branch the colour comes from the reader's FlowDocument. The canvas
                // is coloured before the paragraph holding it is appended.
                expInkTab.Background = flowDocViewer.Background;
                Paragraph pgrf = new Paragraph();
                flowDocViewer.Blocks.Add(pgrf);
                pgrf.Inlines.Add(_expanderMain);
            }

            // Runs whichever branch was taken, or neither, and works on the expInkTab field set
            // above rather than on a parameter.
            SetExpInkTab();
        }
        /// <summary>
        /// Two-tab ink variant. Both canvases are new locals and are not stored in fields, so once
        /// inserted they are reachable only through the document tree. Unlike DoExpTabInkCommand1,
        /// it adds no shadow, changes no menu item and calls no follow-up helper.
        /// </summary>
        private void DoExpTabInkCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            Expander _expanderMain = new Expander();
            TabControl _tabControlExpander = new TabControl();
            TabItem _tabItemCanvas1 = new TabItem();
            TabItem _tabItemCanvas2 = new TabItem();
            // Each tab gets its own InkCanvas because a WPF element can have only one logical
            // parent, so one canvas could not be the content of two tabs.
            InkCanvas _tabCanvas1 = new InkCanvas();
            InkCanvas _tabCanvas2 = new InkCanvas();
            _tabItemCanvas1.Header = "Ink Note 1";
            _tabItemCanvas2.Header = "Ink Note 2";
            _tabItemCanvas1.Content = _tabCanvas1;
            _tabItemCanvas2.Content = _tabCanvas2;

            // Tabs appear left to right in the order they are added, so "Ink Note 1" comes first.
            _tabControlExpander.Items.Add(_tabItemCanvas1);
            _tabControlExpander.Items.Add(_tabItemCanvas2);
            _expanderMain.Content = _tabControlExpander;

            //テキストボックスの場合
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Both canvases read Background from the same document, so they match each other
                // and the page they sit in.
                _tabCanvas1.Background = _richTextBox.Document.Background;
                _tabCanvas2.Background = _richTextBox.Document.Background;
                FlowDocument doc = _richTextBox.Document;
                // Uses the same symbol-offset insertion as the other handlers. A SelectionStart
                // beyond the document's end gives no valid position from GetPositionAtOffset.
                new InlineUIContainer(_expanderMain, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            //ドキュメントビューアーの場合
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // The reader branch ignores the selection and appends one new Paragraph per call,
                // as in the media handler.
                FlowDocument flowDocViewer = _docReader.Document as FlowDocument;
                _tabCanvas1.Background = flowDocViewer.Background;
                _tabCanvas2.Background = flowDocViewer.Background;
                Paragraph pgrf = new Paragraph();
                flowDocViewer.Blocks.Add(pgrf);
                pgrf.Inlines.Add(_expanderMain);
            }
        }
        /// <summary>
        /// Three-tab ink variant, built exactly like the two-tab one plus a third canvas headed
        /// "Ink Note 3". When neither editor is hosted, the else-if skips both branches and the
        /// finished Expander is left unattached when the method returns.
        /// </summary>
        private void DoExpTabInkCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            Expander _expanderMain = new Expander();
            TabControl _tabControlExpander = new TabControl();
            TabItem _tabItemCanvas1 = new TabItem();
            TabItem _tabItemCanvas2 = new TabItem();
            TabItem _tabItemCanvas3 = new TabItem();
            InkCanvas _tabCanvas1 = new InkCanvas();
            InkCanvas _tabCanvas2 = new InkCanvas();
            InkCanvas _tabCanvas3 = new InkCanvas();
            _tabItemCanvas1.Header = "Ink Note 1";
            _tabItemCanvas2.Header = "Ink Note 2";
            _tabItemCanvas3.Header = "Ink Note 3";
            _tabItemCanvas1.Content = _tabCanvas1;
            _tabItemCanvas2.Content = _tabCanvas2;
            _tabItemCanvas3.Content = _tabCanvas3;

            // Tab order follows these Add calls: Ink Note 1, then 2, then 3.
            _tabControlExpander.Items.Add(_tabItemCanvas1);
            _tabControlExpander.Items.Add(_tabItemCanvas2);
            _tabControlExpander.Items.Add(_tabItemCanvas3);
            _expanderMain.Content = _tabControlExpander;

            //テキストボックスの場合
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Each canvas gets the text box document's Background separately. All three end up
                // with the same brush as the page.
                _tabCanvas1.Background = _richTextBox.Document.Background;
                _tabCanvas2.Background = _richTextBox.Document.Background;
                _tabCanvas3.Background = _richTextBox.Document.Background;
                FlowDocument doc = _richTextBox.Document;
                new InlineUIContainer(_expanderMain, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            //ドキュメントビューアーの場合
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // The reader branch colours the three canvases from the viewer's FlowDocument
                // before appending the new Paragraph.
                FlowDocument flowDocViewer = _docReader.Document as FlowDocument;
                _tabCanvas1.Background = flowDocViewer.Background;
                _tabCanvas2.Background = flowDocViewer.Background;
                _tabCanvas3.Background = flowDocViewer.Background;
                Paragraph pgrf = new Paragraph();
                flowDocViewer.Blocks.Add(pgrf);
                pgrf.Inlines.Add(_expanderMain);
            }
        }
        /// <summary>
        /// Four-tab ink variant with headers "Ink Note 1" to "Ink Note 4". Like the other multi-tab
        /// ink handlers, it adds no shadow and calls no helper after insertion.
        /// </summary>
        private void DoExpTabInkCommand4(object sender, ExecutedRoutedEventArgs e)
        {
            Expander _expanderMain = new Expander();
            TabControl _tabControlExpander = new TabControl();
            TabItem _tabItemCanvas1 = new TabItem();
            TabItem _tabItemCanvas2 = new TabItem();
            TabItem _tabItemCanvas3 = new TabItem();
            TabItem _tabItemCanvas4 = new TabItem();
            InkCanvas _tabCanvas1 = new InkCanvas();
            InkCanvas _tabCanvas2 = new InkCanvas();
            InkCanvas _tabCanvas3 = new InkCanvas();
            InkCanvas _tabCanvas4 = new InkCanvas();
            _tabItemCanvas1.Header = "Ink Note 1";
            _tabItemCanvas2.Header = "Ink Note 2";
            _tabItemCanvas3.Header = "Ink Note 3";
            _tabItemCanvas4.Header = "Ink Note 4";
            _tabItemCanvas1.Content = _tabCanvas1;
            _tabItemCanvas2.Content = _tabCanvas2;
            _tabItemCanvas3.Content = _tabCanvas3;
            _tabItemCanvas4.Content = _tabCanvas4;

            // Four items are added in numeric order, so the tab strip reads 1 to 4 from the left.
            _tabControlExpander.Items.Add(_tabItemCanvas1);
            _tabControlExpander.Items.Add(_tabItemCanvas2);
            _tabControlExpander.Items.Add(_tabItemCanvas3);
            _tabControlExpander.Items.Add(_tabItemCanvas4);
            _expanderMain.Content = _tabControlExpander;

            //テキストボックスの場合
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // The four Background assignments all read the same document property, so a later
                // change of that property alone does not appear here unless it is set on the
                // canvases too.
                _tabCanvas1.Background = _richTextBox.Document.Background;
                _tabCanvas2.Background = _richTextBox.Document.Background;
                _tabCanvas3.Background = _richTextBox.Document.Background;
                _tabCanvas4.Background = _richTextBox.Document.Background;
                FlowDocument doc = _richTextBox.Document;
                new InlineUIContainer(_expanderMain, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            //ドキュメントビューアーの場合
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // Same reader path: colour the canvases from the viewer's document, then append
                // one new Paragraph holding the Expander.
                FlowDocument flowDocViewer = _docReader.Document as FlowDocument;
                _tabCanvas1.Background = flowDocViewer.Background;
                _tabCanvas2.Background = flowDocViewer.Background;
                _tabCanvas3.Background = flowDocViewer.Background;
                _tabCanvas4.Background = flowDocViewer.Background;
                Paragraph pgrf = new Paragraph();
                flowDocViewer.Blocks.Add(pgrf);
                pgrf.Inlines.Add(_expanderMain);
            }
        }
        /// <summary>
        /// Five-tab ink variant with headers "Ink Note 1" to "Ink Note 5". Every canvas and tab is
        /// local, so nothing outside the document keeps a handle to them.
        /// </summary>
        private void DoExpTabInkCommand5(object sender, ExecutedRoutedEventArgs e)
        {
            Expander _expanderMain = new Expander();
            TabControl _tabControlExpander = new TabControl();
            TabItem _tabItemCanvas1 = new TabItem();
            TabItem _tabItemCanvas2 = new TabItem();
            TabItem _tabItemCanvas3 = new TabItem();
            TabItem _tabItemCanvas4 = new TabItem();
            TabItem _tabItemCanvas5 = new TabItem();
            InkCanvas _tabCanvas1 = new InkCanvas();
            InkCanvas _tabCanvas2 = new InkCanvas();
            InkCanvas _tabCanvas3 = new InkCanvas();
            InkCanvas _tabCanvas4 = new InkCanvas();
            InkCanvas _tabCanvas5 = new InkCanvas();
            _tabItemCanvas1.Header = "Ink Note 1";
            _tabItemCanvas2.Header = "Ink Note 2";
            _tabItemCanvas3.Header = "Ink Note 3";
            _tabItemCanvas4.Header = "Ink Note 4";
            _tabItemCanvas5.Header = "Ink Note 5";
            _tabItemCanvas1.Content = _tabCanvas1;
            _tabItemCanvas2.Content = _tabCanvas2;
            _tabItemCanvas3.Content = _tabCanvas3;
            _tabItemCanvas4.Content = _tabCanvas4;
            _tabItemCanvas5.Content = _tabCanvas5;

            // Five items are added in numeric order, so the tab strip reads 1 to 5 from the left.
            _tabControlExpander.Items.Add(_tabItemCanvas1);
            _tabControlExpander.Items.Add(_tabItemCanvas2);
            _tabControlExpander.Items.Add(_tabItemCanvas3);
            _tabControlExpander.Items.Add(_tabItemCanvas4);
            _tabControlExpander.Items.Add(_tabItemCanvas5);
            _expanderMain.Content = _tabControlExpander;

            //テキストボックスの場合
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // All five canvases are coloured from the text box document before the Expander is
                // inserted at SelectionStart.
                _tabCanvas1.Background = _richTextBox.Document.Background;
                _tabCanvas2.Background = _richTextBox.Document.Background;
                _tabCanvas3.Background = _richTextBox.Document.Background;
                _tabCanvas4.Background = _richTextBox.Document.Background;
                _tabCanvas5.Background = _richTextBox.Document.Background;
                FlowDocument doc = _richTextBox.Document;
                new InlineUIContainer(_expanderMain, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            //ドキュメントビューアーの場合
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // The reader branch appends the Expander in a new trailing Paragraph after
                // colouring all five canvases.
                FlowDocument flowDocViewer = _docReader.Document as FlowDocument;
                _tabCanvas1.Background = flowDocViewer.Background;
                _tabCanvas2.Background = flowDocViewer.Background;
                _tabCanvas3.Background = flowDocViewer.Background;
                _tabCanvas4.Background = flowDocViewer.Background;
                _tabCanvas5.Background = flowDocViewer.Background;
                Paragraph pgrf = new Paragraph();
                flowDocViewer.Blocks.Add(pgrf);
                pgrf.Inlines.Add(_expanderMain);
            }
        }
        /// <summary>
        /// Six-tab ink variant, the most tabs any ink handler here builds. Its headers run from
        /// "Ink Note 1" to "Ink Note 6".
        /// </summary>
        private void DoExpTabInkCommand6(object sender, ExecutedRoutedEventArgs e)
        {
            Expander _expanderMain = new Expander();
            TabControl _tabControlExpander = new TabControl();
            TabItem _tabItemCanvas1 = new TabItem();
            TabItem _tabItemCanvas2 = new TabItem();
            TabItem _tabItemCanvas3 = new TabItem();
            TabItem _tabItemCanvas4 = new TabItem();
            TabItem _tabItemCanvas5 = new TabItem();
            TabItem _tabItemCanvas6 = new TabItem();
            InkCanvas _tabCanvas1 = new InkCanvas();
            InkCanvas _tabCanvas2 = new InkCanvas();
            InkCanvas _tabCanvas3 = new InkCanvas();
            InkCanvas _tabCanvas4 = new InkCanvas();
            InkCanvas _tabCanvas5 = new InkCanvas();
            InkCanvas _tabCanvas6 = new InkCanvas();
            _tabItemCanvas1.Header = "Ink Note 1";
            _tabItemCanvas2.Header = "Ink Note 2";
            _tabItemCanvas3.Header = "Ink Note 3";
            _tabItemCanvas4.Header = "Ink Note 4";
            _tabItemCanvas5.Header = "Ink Note 5";
            _tabItemCanvas6.Header = "Ink Note 6";
            _tabItemCanvas1.Content = _tabCanvas1;
            _tabItemCanvas2.Content = _tabCanvas2;
            _tabItemCanvas3.Content = _tabCanvas3;
            _tabItemCanvas4.Content = _tabCanvas4;
            _tabItemCanvas5.Content = _tabCanvas5;
            _tabItemCanvas6.Content = _tabCanvas6;

            // The six Add calls fix the tab order, 1 through 6 from the left.
            _tabControlExpander.Items.Add(_tabItemCanvas1);
            _tabControlExpander.Items.Add(_tabItemCanvas2);
            _tabControlExpander.Items.Add(_tabItemCanvas3);
            _tabControlExpander.Items.Add(_tabItemCanvas4);
            _tabControlExpander.Items.Add(_tabItemCanvas5);
            _tabControlExpander.Items.Add(_tabItemCanvas6);
            _expanderMain.Content = _tabControlExpander;

            //テキストボックスの場合
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // All six canvases share the text box document's Background, so every tab shows
                // the page colour.
                _tabCanvas1.Background = _richTextBox.Document.Background;
                _tabCanvas2.Background = _richTextBox.Document.Background;
                _tabCanvas3.Background = _richTextBox.Document.Background;
                _tabCanvas4.Background = _richTextBox.Document.Background;
                _tabCanvas5.Background = _richTextBox.Document.Background;
                _tabCanvas6.Background = _richTextBox.Document.Background;
                FlowDocument doc = _richTextBox.Document;
                new InlineUIContainer(_expanderMain, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            //ドキュメントビューアーの場合
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // Six canvases coloured from the reader's document, then one new Paragraph is
                // appended at the end of its Blocks.
                FlowDocument flowDocViewer = _docReader.Document as FlowDocument;
                _tabCanvas1.Background = flowDocViewer.Background;
                _tabCanvas2.Background = flowDocViewer.Background;
                _tabCanvas3.Background = flowDocViewer.Background;
                _tabCanvas4.Background = flowDocViewer.Background;
                _tabCanvas5.Background = flowDocViewer.Background;
                _tabCanvas6.Background = flowDocViewer.Background;
                Paragraph pgrf = new Paragraph();
                flowDocViewer.Blocks.Add(pgrf);
                pgrf.Inlines.Add(_expanderMain);
            }
        }

        /// <summary>
        /// Single text-note variant: one RichTextBox in one tab headed "Text Note", with the shadow
        /// added. It changes no menu state and calls no follow-up helper. Both Background and
        /// Foreground are copied from the target document, so typed notes use the page's colours.
        /// </summary>
        private void DoExpTabRichCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            Expander expanderMain = new Expander();
            TabControl tabControlExpander = new TabControl();
            TabItem tabItemText1 = new TabItem();
            RichTextBox tabText1 = new RichTextBox();

            // An unnumbered header, matching the single-tab ink handler's style.
            tabItemText1.Header = "Text Note";

            // The RichTextBox is created with its own FlowDocument, so note text is kept apart
            // from the main document's text even though it is displayed inside it.
            tabItemText1.Content = tabText1;
            tabControlExpander.Items.Add(tabItemText1);
            expanderMain.Content = tabControlExpander;
            // The shadow is applied before the host check, as in DoExpTabInkCommand1, so it is set
            // even if the Expander is never inserted.
            SetExpanderShadow(expanderMain);

            //テキストボックスの場合
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Foreground is copied along with Background so the note's text is drawn in the
                // same colour as the document's own text, on the same background.
                tabText1.Background = _richTextBox.Document.Background;
                tabText1.Foreground = _richTextBox.Document.Foreground;
                FlowDocument doc = _richTextBox.Document;
                new InlineUIContainer(expanderMain, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            //ドキュメントビューアーの場合
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // In the reader branch both colours come from the viewer's FlowDocument, and the
                // Expander is appended in a new Paragraph after all existing blocks.
                FlowDocument flowDocViewer = _docReader.Document as FlowDocument;
                tabText1.Background = flowDocViewer.Background;
                tabText1.Foreground = flowDocViewer.Foreground;
                Paragraph pgrf = new Paragraph();
                flowDocViewer.Blocks.Add(pgrf);
                pgrf.Inlines.Add(expanderMain);
            }
        }

        /// <summary>
        /// Two-tab text variant. Each RichTextBox holds its own FlowDocument, so text typed in one
        /// tab is independent of the other tab and of the surrounding document.
        /// </summary>
        private void DoExpTabRichCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            Expander expanderMain = new Expander();
            TabControl tabControlExpander = new TabControl();
            TabItem tabItemText1 = new TabItem();
            TabItem tabItemText2 = new TabItem();
            RichTextBox tabText1 = new RichTextBox();
            RichTextBox tabText2 = new RichTextBox();
            tabItemText1.Header = "Text Note 1";
            tabItemText2.Header = "Text Note 2";
            tabItemText1.Content = tabText1;
            tabItemText2.Content = tabText2;
            // Tabs are added in numeric order, so "Text Note 1" sits leftmost.
            tabControlExpander.Items.Add(tabItemText1);
            tabControlExpander.Items.Add(tabItemText2);
            expanderMain.Content = tabControlExpander;
            SetExpanderShadow(expanderMain);

            //テキストボックスの場合
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Each box receives both Background and Foreground, four assignments for two
                // boxes, all read from the text box document.
                tabText1.Background = _richTextBox.Document.Background;
                tabText1.Foreground = _richTextBox.Document.Foreground;
                tabText2.Background = _richTextBox.Document.Background;
                tabText2.Foreground = _richTextBox.Document.Foreground;
                FlowDocument doc = _richTextBox.Document;
                new InlineUIContainer(expanderMain, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            //ドキュメントビューアーの場合
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // Same colour copy from the reader's FlowDocument, then the usual trailing
                // Paragraph append.
                FlowDocument flowDocViewer = _docReader.Document as FlowDocument;
                tabText1.Background = flowDocViewer.Background;
                tabText1.Foreground = flowDocViewer.Foreground;
                tabText2.Background = flowDocViewer.Background;
                tabText2.Foreground = flowDocViewer.Foreground;
                Paragraph pgrf = new Paragraph();
                flowDocViewer.Blocks.Add(pgrf);
                pgrf.Inlines.Add(expanderMain);
            }
        }
        /// <summary>
        /// Three-tab text variant, built like the two-tab one with a third box headed "Text Note
        /// 3". It has the same shadow and the same insertion rules.
        /// </summary>
        private void DoExpTabRichCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            Expander expanderMain = new Expander();
            TabControl tabControlExpander = new TabControl();
            TabItem tabItemText1 = new TabItem();
            TabItem tabItemText2 = new TabItem();
            TabItem tabItemText3 = new TabItem();
            RichTextBox tabText1 = new RichTextBox();
            RichTextBox tabText2 = new RichTextBox();
            RichTextBox tabText3 = new RichTextBox();
            tabItemText1.Header = "Text Note 1";
            tabItemText2.Header = "Text Note 2";
            tabItemText3.Header = "Text Note 3";
            tabItemText1.Content = tabText1;
            tabItemText2.Content = tabText2;
            tabItemText3.Content = tabText3;
            // Three items are added in numeric order, so the tab strip reads 1 to 3 from the left.
            tabControlExpander.Items.Add(tabItemText1);
            tabControlExpander.Items.Add(tabItemText2);
            tabControlExpander.Items.Add(tabItemText3);
            expanderMain.Content = tabControlExpander;
            SetExpanderShadow(expanderMain);

            //テキストボックスの場合
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Six assignments copy the document's two brushes onto the three boxes: Background
                // and Foreground for each.
                tabText1.Background = _richTextBox.Document.Background;
                tabText1.Foreground = _richTextBox.Document.Foreground;
                tabText2.Background = _richTextBox.Document.Background;
                tabText2.Foreground = _richTextBox.Document.Foreground;
                tabText3.Background = _richTextBox.Document.Background;
                tabText3.Foreground = _richTextBox.Document.Foreground;
                FlowDocument doc = _richTextBox.Document;
                new InlineUIContainer(expanderMain, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            //ドキュメントビューアーの場合
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // For the reader, the three boxes take both brushes from the viewer's document
                // before the new Paragraph is appended.
                FlowDocument flowDocViewer = _docReader.Document as FlowDocument;
                tabText1.Background = flowDocViewer.Background;
                tabText1.Foreground = flowDocViewer.Foreground;
                tabText2.Background = flowDocViewer.Background;
                tabText2.Foreground = flowDocViewer.Foreground;
                tabText3.Background = flowDocViewer.Background;
                tabText3.Foreground = flowDocViewer.Foreground;
                Paragraph pgrf = new Paragraph();
                flowDocViewer.Blocks.Add(pgrf);
                pgrf.Inlines.Add(expanderMain);
            }
        }
        /// <summary>
        /// Four-tab text variant with headers "Text Note 1" to "Text Note 4". Each tab's
        /// RichTextBox is a new local with its own document.
        /// </summary>
        private void DoExpTabRichCommand4(object sender, ExecutedRoutedEventArgs e)
        {
            Expander expanderMain = new Expander();
            TabControl tabControlExpander = new TabControl();
            TabItem tabItemText1 = new TabItem();
            TabItem tabItemText2 = new TabItem();
            TabItem tabItemText3 = new TabItem();
            TabItem tabItemText4 = new TabItem();
            RichTextBox tabText1 = new RichTextBox();
            RichTextBox tabText2 = new RichTextBox();
            RichTextBox tabText3 = new RichTextBox();
            RichTextBox tabText4 = new RichTextBox();
            tabItemText1.Header = "Text Note 1";
            tabItemText2.Header = "Text Note 2";
            tabItemText3.Header = "Text Note 3";
            tabItemText4.Header = "Text Note 4";
            tabItemText1.Content = tabText1;
            tabItemText2.Content = tabText2;
            tabItemText3.Content = tabText3;
            tabItemText4.Content = tabText4;
            // The order of these Add calls is the order users see: 1 to 4 from the left.
            tabControlExpander.Items.Add(tabItemText1);
            tabControlExpander.Items.Add(tabItemText2);
            tabControlExpander.Items.Add(tabItemText3);
            tabControlExpander.Items.Add(tabItemText4);
            expanderMain.Content = tabControlExpander;
            SetExpanderShadow(expanderMain);

            //テキストボックスの場合
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Eight assignments give all four boxes the text box document's Background and
                // Foreground.
                tabText1.Background = _richTextBox.Document.Background;
                tabText1.Foreground = _richTextBox.Document.Foreground;
                tabText2.Background = _richTextBox.Document.Background;
                tabText2.Foreground = _richTextBox.Document.Foreground;
                tabText3.Background = _richTextBox.Document.Background;
                tabText3.Foreground = _richTextBox.Document.Foreground;
                tabText4.Background = _richTextBox.Document.Background;
                tabText4.Foreground = _richTextBox.Document.Foreground;
                FlowDocument doc = _richTextBox.Document;
                new InlineUIContainer(expanderMain, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            //ドキュメントビューアーの場合
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // The reader branch copies the viewer document's two brushes onto all four boxes,
                // then appends the Expander in a fresh Paragraph.
                FlowDocument flowDocViewer = _docReader.Document as FlowDocument;
                tabText1.Background = flowDocViewer.Background;
                tabText1.Foreground = flowDocViewer.Foreground;
                tabText2.Background = flowDocViewer.Background;
                tabText2.Foreground = flowDocViewer.Foreground;
                tabText3.Background = flowDocViewer.Background;
                tabText3.Foreground = flowDocViewer.Foreground;
                tabText4.Background = flowDocViewer.Background;
                tabText4.Foreground = flowDocViewer.Foreground;
                Paragraph pgrf = new Paragraph();
                flowDocViewer.Blocks.Add(pgrf);
                pgrf.Inlines.Add(expanderMain);
            }
        }
        /// <summary>
        /// Five-tab text variant, the largest text handler here, with headers "Text Note 1" to
        /// "Text Note 5". Like every text variant, it adds the shadow before choosing where to
        /// insert.
        /// </summary>
        private void DoExpTabRichCommand5(object sender, ExecutedRoutedEventArgs e)
        {
            Expander expanderMain = new Expander();
            TabControl tabControlExpander = new TabControl();
            TabItem tabItemText1 = new TabItem();
            TabItem tabItemText2 = new TabItem();
            TabItem tabItemText3 = new TabItem();
            TabItem tabItemText4 = new TabItem();
            TabItem tabItemText5 = new TabItem();
            RichTextBox tabText1 = new RichTextBox();
            RichTextBox tabText2 = new RichTextBox();
            RichTextBox tabText3 = new RichTextBox();
            RichTextBox tabText4 = new RichTextBox();
            RichTextBox tabText5 = new RichTextBox();
            tabItemText1.Header = "Text Note 1";
            tabItemText2.Header = "Text Note 2";
            tabItemText3.Header = "Text Note 3";
            tabItemText4.Header = "Text Note 4";
            tabItemText5.Header = "Text Note 5";
            tabItemText1.Content = tabText1;
            tabItemText2.Content = tabText2;
            tabItemText3.Content = tabText3;
            tabItemText4.Content = tabText4;
            tabItemText5.Content = tabText5;
            // Five items are added in numeric order, so the tab strip reads 1 to 5 from the left.
            tabControlExpander.Items.Add(tabItemText1);
            tabControlExpander.Items.Add(tabItemText2);
            tabControlExpander.Items.Add(tabItemText3);
            tabControlExpander.Items.Add(tabItemText4);
            tabControlExpander.Items.Add(tabItemText5);
            expanderMain.Content = tabControlExpander;
            SetExpanderShadow(expanderMain);

            //テキストボックスの場合
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Ten assignments copy the document's Background and Foreground onto the five
                // boxes before the inline insertion at SelectionStart.
                tabText1.Background = _richTextBox.Document.Background;
                tabText1.Foreground = _richTextBox.Document.Foreground;
                tabText2.Background = _richTextBox.Document.Background;
                tabText2.Foreground = _richTextBox.Document.Foreground;
                tabText3.Background = _richTextBox.Document.Background;
                tabText3.Foreground = _richTextBox.Document.Foreground;
                tabText4.Background = _richTextBox.Document.Background;
                tabText4.Foreground = _richTextBox.Document.Foreground;
                tabText5.Background = _richTextBox.Document.Background;
                tabText5.Foreground = _richTextBox.Document.Foreground;
                FlowDocument doc = _richTextBox.Document;
                new InlineUIContainer(expanderMain, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            //ドキュメントビューアーの場合
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // The viewer document supplies both brushes for all five boxes. The Expander then
                // goes into a new Paragraph at the end of the document, regardless of any
                // selection.
                FlowDocument flowDocViewer = _docReader.Document as FlowDocument;
                tabText1.Background = flowDocViewer.Background;
                tabText1.Foreground = flowDocViewer.Foreground;
                tabText2.Background = flowDocViewer.Background;
                tabText2.Foreground = flowDocViewer.Foreground;
                tabText3.Background = flowDocViewer.Background;
                tabText3.Foreground = flowDocViewer.Foreground;
                tabText4.Background = flowDocViewer.Background;
                tabText4.Foreground = flowDocViewer.Foreground;
                tabText5.Background = flowDocViewer.Background;
                tabText5.Foreground = flowDocViewer.Foreground;
                Paragraph pgrf = new Paragraph();
                flowDocViewer.Blocks.Add(pgrf);
                pgrf.Inlines.Add(expanderMain);
            }
        }
        #endregion
        #endregion
    }
}
