/*
 * Builds collapsible Expander blocks and places them into whichever editor currently sits in
 * textBoxHostingPanel. An Expander can hold an image, a media player, or a tab strip of ink
 * canvases or rich-text notes. Each handler first assembles its control tree and then checks which
 * editor is hosted. With _richTextBox hosted, the Expander goes inline at the SelectionStart
 * offset of its FlowDocument. With _docReader hosted, it is appended in a new Paragraph at the
 * document's end. The media and single-ink-tab handlers reuse controls from the window resources
 * and switch menu items, while the multi-tab handlers create fresh controls on every call.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using System.Speech;
using System.Speech.Synthesis;
using System.Speech.Recognition;

namespace EvbeRio
{
    public partial class MainWindow : Window
    {
        // Expander 추가 메닉 이벤트 핸들러
        private void DoExpImageCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // 개체 생성
            Expander expOb = new Expander();
            // _image1 is a field, so each call replaces it with the newest Image. This same
            // instance becomes the Expander content and is then handed to GetImage1, so whatever
            // that call loads appears inside the Expander.
            _image1 = new Image();

            // 속성 설정
            expOb.IsExpanded = false;
            // The Expander starts collapsed, so the image shows only after the user opens its
            // header.
            expOb.Content = _image1;
            // The shadow helper runs before the Expander enters a document. It is shared by the
            // image, media, single-ink-tab and rich-text handlers, but the two-to-six ink-tab
            // handlers do not call it.
            SetExpanderShadow(expOb);

            // 이미지 로딩
            GetImage1(_image1);

            // The rich-text box is tested first, so it wins if both editors were in the panel. The
            // InlineUIContainer constructor that takes a TextPointer inserts itself at that
            // position, so the new object needs no variable. The position lies SelectionStart
            // symbols past ContentStart, and these symbols count element start and end tags as
            // well as characters. If the offset runs past the document end, GetPositionAtOffset
            // returns null and the constructor inserts nothing. Nothing here checks whether
            // GetImage1 loaded a picture before insertion. If neither editor is hosted, the
            // Expander is built but never placed.
            if (this.textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // 문서 참조
                FlowDocument doc = _richTextBox.Document;

                // 커서 아래 Expander 추가
                new InlineUIContainer(expOb, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(_docReader))
            {
                // 문서 참조
                FlowDocument doc = _docReader.Document;

                // 문서 끝에 Expander 추가
                Paragraph pg = new Paragraph();
                // The paragraph joins the reader's block collection first and is filled
                // afterwards, so the Expander always lands after every existing block.
                doc.Blocks.Add(pg);
                // InlineCollection.Add accepts a UIElement and wraps it in an InlineUIContainer
                // itself, so no explicit container is built in this branch.
                pg.Inlines.Add(expOb);
            }
        }

        // Expander 추가 메닉 이벤트 핸들러
        private void DoExpMediaCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // 개체 생성
            Expander expOb = new Expander();
            expMediaStandard = new MediaElement();

            // The grid, buttons, player and slider are looked up by key in _mainWindow.Resources
            // and kept in fields, where SetUIExpMediaStandard and SetExpMediaStandard can reach
            // them. A missing key yields null, and with the grid that null fails on the very next
            // line.
            expGridStandard = (Grid)_mainWindow.Resources["ExpGridStandard"];
            expGridStandard.Background = System.Windows.Media.Brushes.Black;

            buttonExpStandard = (Button)_mainWindow.Resources["ButtonExpStandard"];

            changeExpStandard = (Button)_mainWindow.Resources["ChangeExpStandard"];

            // expMediaStandard ends up as the resource instance. That player is the one
            // GetMediaExpStdr loads and whose Source is tested after loading.
            expMediaStandard = (MediaElement)_mainWindow.Resources["ExpMediaStandard"];

            expSpeedStandard = (Slider)_mainWindow.Resources["ExpSpeedStandard"];

            // UI 속성
            SetUIExpMediaStandard();

            // Expander 속성
            expOb.IsExpanded = false;
            // The grid, not the player alone, becomes the Expander content, so the grid's children
            // open and close together.
            expOb.Content = expGridStandard;
            SetExpanderShadow(expOb);

            // Expander 추가 메뉴 속성
            _expMediaMenu.IsEnabled = false;
            // The menus are switched before loading: the add item is disabled and hidden and
            // _expMediaMenuRev is shown, so the add command is no longer offered while this
            // Expander exists.
            _expMediaMenu.Visibility = Visibility.Collapsed;
            _expMediaMenuRev.Visibility = Visibility.Visible;

            // 미디어 파일 로딩
            GetMediaExpStdr(expMediaStandard);

            // A null Source after GetMediaExpStdr counts as a failed or cancelled load. The three
            // menu settings made above are undone, and the method returns before any insertion or
            // handler wiring, which drops the built Expander.
            if (expMediaStandard.Source == null)
            {
                _expMediaMenu.IsEnabled = true;
                _expMediaMenu.Visibility = Visibility.Visible;
                _expMediaMenuRev.Visibility = Visibility.Collapsed;
                return;
            }
            else if (this.textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // 문서 참조
                FlowDocument doc = _richTextBox.Document;

                // 커서 아래 Expander 추가
                new InlineUIContainer(expOb, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(_docReader))
            {
                // 문서 참조
                FlowDocument doc = _docReader.Document;

                // 문서 끝에 Expander 추가
                Paragraph pg = new Paragraph();
                // As in the image handler, the new paragraph is appended before it is filled, so
                // the player always lands at the end of the reader's document.
                doc.Blocks.Add(pg);
                // SetExpMediaStandard runs after this if-chain whenever Source is set. That
                // includes the case where neither editor is hosted, in which nothing is inserted
                // yet the menus stay switched.
                pg.Inlines.Add(expOb);
            }

            // Expander 미디어 이벤트 핸들러
            SetExpMediaStandard();
        }

        // Expander 추가 메뉴 이벤트 핸들러
        private void DoExpTabInkCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            // 개체 생성
            Expander expOb = new Expander();
            // A TabControl with a single tab gives this note the same frame as the multi-tab
            // variants.
            TabControl tabOb = new TabControl();
            TabItem itemOb1 = new TabItem();

            // 리소스 개체 참조
            expInkTab = (InkCanvas)_mainWindow.Resources["ExpInkTab"];

            // Expander 추가 메뉴 속성
            _expInkMenuTab.IsEnabled = false;

            // TabItem 속성
            itemOb1.Header = "Ink Note";
            // expInkTab holds the InkCanvas taken from the ExpInkTab resource rather than a new
            // one. Its Background is set below from whichever document receives the Expander.
            itemOb1.Content = expInkTab;

            // TabControl 속성
            tabOb.Items.Add(itemOb1);

            // Expander 속성
            expOb.Content = tabOb;
            // _expInkMenuTab is disabled above, and nothing in this handler enables it again.
            // IsExpanded is never set, so the Expander keeps the WPF default of false and opens
            // collapsed.
            SetExpanderShadow(expOb);

            // In both branches the canvas takes the hosting document's Background, so ink is drawn
            // over the page colour. SetExpInkTab runs after the if-chain even when neither editor
            // is hosted.
            if (this.textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // expInkTab 배경 설정
                expInkTab.Background = _richTextBox.Document.Background;

                // 문서 참조
                FlowDocument doc = _richTextBox.Document;

                // 커서 아래 Expander 추가
                new InlineUIContainer(expOb, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(_docReader))
            {
                // 문서 참조
                FlowDocument doc = _docReader.Document;

                // expInkTab 배경 설정
                expInkTab.Background = doc.Background;

                // 문서 끝에 Expander 추가
                Paragraph pg = new Paragraph();
                doc.Blocks.Add(pg);
                pg.Inlines.Add(expOb);
            }

            // Expander 이벤트 핸들러
            SetExpInkTab();
        }

        /// <summary>
        /// Handles the two-tab ink note. It follows the same placement rules as the single-tab
        /// handler but creates both InkCanvas controls fresh on each call, so repeated use never
        /// shares controls between Expanders. Unlike the single-tab handler, it applies no shadow,
        /// switches no menu item and wires no handlers.
        /// </summary>
        private void DoExpTabInkCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            // 개체 생성
            Expander expOb = new Expander();
            TabControl tabOb = new TabControl();
            TabItem itemOb1 = new TabItem();
            TabItem itemOb2 = new TabItem();
            // Each canvas is the content of exactly one tab, pairing myInk1 with Ink Note 1 and
            // myInk2 with Ink Note 2.
            InkCanvas myInk1 = new InkCanvas();
            InkCanvas myInk2 = new InkCanvas();

            // TabItem 속성
            itemOb1.Header = "Ink Note 1";
            itemOb2.Header = "Ink Note 2";
            itemOb1.Content = myInk1;
            itemOb2.Content = myInk2;

            // TabControl 속성
            tabOb.Items.Add(itemOb1);
            // Tabs appear in the order they are added, so Ink Note 1 sits leftmost.
            tabOb.Items.Add(itemOb2);

            // Expander 속성
            expOb.Content = tabOb;

            // The backgrounds are set only inside a branch. If neither editor is hosted, the
            // canvases keep their defaults, but then nothing is inserted anyway.
            if (this.textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Both canvases take the same document Background, so the tabs look alike
                // whichever is selected.
                myInk1.Background = _richTextBox.Document.Background;
                myInk2.Background = _richTextBox.Document.Background;

                // 문서 참조
                FlowDocument doc = _richTextBox.Document;

                // 커서 아래 Expander 추가
                new InlineUIContainer(expOb, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(_docReader))
            {
                // 문서 참조
                FlowDocument doc = _docReader.Document;

                // The reader branch takes the colour from the reader's own document, not from
                // _richTextBox.
                myInk1.Background = doc.Background;
                myInk2.Background = doc.Background;

                // 문서 끝에 Expander 추가
                Paragraph pg = new Paragraph();
                doc.Blocks.Add(pg);
                pg.Inlines.Add(expOb);
            }
        }

        /// <summary>
        /// Handles the three-tab ink note. It differs from the two-tab handler only in count: three
        /// fresh canvases headed Ink Note 1 to Ink Note 3, the same background copying and the same
        /// placement, with no shadow and no menu or handler changes.
        /// </summary>
        private void DoExpTabInkCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            // 개체 생성
            Expander expOb = new Expander();
            TabControl tabOb = new TabControl();
            TabItem itemOb1 = new TabItem();
            TabItem itemOb2 = new TabItem();
            TabItem itemOb3 = new TabItem();
            InkCanvas myInk1 = new InkCanvas();
            InkCanvas myInk2 = new InkCanvas();
            // One new canvas per tab. A WPF element can have only one parent, which is why each
            // tab gets its own canvas instead of a shared one.
            InkCanvas myInk3 = new InkCanvas();

            // TabItem 속성
            itemOb1.Header = "Ink Note 1";
            itemOb2.Header = "Ink Note 2";
            itemOb3.Header = "Ink Note 3";
            itemOb1.Content = myInk1;
            itemOb2.Content = myInk2;
            itemOb3.Content = myInk3;

            // TabControl 속성
            tabOb.Items.Add(itemOb1);
            tabOb.Items.Add(itemOb2);
            // After this add, the strip holds three tabs, in header order.
            tabOb.Items.Add(itemOb3);

            // Expander 속성
            expOb.Content = tabOb;

            if (this.textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                myInk1.Background = _richTextBox.Document.Background;
                myInk2.Background = _richTextBox.Document.Background;
                // All three backgrounds come from the rich-text document before the Expander is
                // inserted at the offset.
                myInk3.Background = _richTextBox.Document.Background;

                // 문서 참조
                FlowDocument doc = _richTextBox.Document;

                // 커서 아래 Expander 추가
                new InlineUIContainer(expOb, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(_docReader))
            {
                // 문서 참조
                FlowDocument doc = _docReader.Document;

                myInk1.Background = doc.Background;
                myInk2.Background = doc.Background;
                // In the reader branch all three canvases take doc.Background, and the Expander is
                // appended at the end.
                myInk3.Background = doc.Background;

                // 문서 끝에 Expander 추가
                Paragraph pg = new Paragraph();
                doc.Blocks.Add(pg);
                pg.Inlines.Add(expOb);
            }
        }

        /// <summary>
        /// Handles the four-tab ink note, the same pattern as the other ink handlers with four
        /// fresh canvases headed Ink Note 1 to Ink Note 4.
        /// </summary>
        private void DoExpTabInkCommand4(object sender, ExecutedRoutedEventArgs e)
        {
            // 개체 생성
            Expander expOb = new Expander();
            TabControl tabOb = new TabControl();
            TabItem itemOb1 = new TabItem();
            TabItem itemOb2 = new TabItem();
            TabItem itemOb3 = new TabItem();
            TabItem itemOb4 = new TabItem();
            InkCanvas myInk1 = new InkCanvas();
            InkCanvas myInk2 = new InkCanvas();
            InkCanvas myInk3 = new InkCanvas();
            // With four tabs, four canvases are needed, one per TabItem.
            InkCanvas myInk4 = new InkCanvas();

            // TabItem 속성
            itemOb1.Header = "Ink Note 1";
            itemOb2.Header = "Ink Note 2";
            itemOb3.Header = "Ink Note 3";
            itemOb4.Header = "Ink Note 4";
            itemOb1.Content = myInk1;
            itemOb2.Content = myInk2;
            itemOb3.Content = myInk3;
            itemOb4.Content = myInk4;

            // TabControl 속성
            tabOb.Items.Add(itemOb1);
            tabOb.Items.Add(itemOb2);
            tabOb.Items.Add(itemOb3);
            // The add order fixes the tab order, Ink Note 1 through Ink Note 4 from left to right.
            tabOb.Items.Add(itemOb4);

            // Expander 속성
            expOb.Content = tabOb;

            // Each branch copies one document Background into all four canvases and then inserts
            // the single Expander.
            if (this.textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                myInk1.Background = _richTextBox.Document.Background;
                myInk2.Background = _richTextBox.Document.Background;
                myInk3.Background = _richTextBox.Document.Background;
                myInk4.Background = _richTextBox.Document.Background;

                // 문서 참조
                FlowDocument doc = _richTextBox.Document;

                // 커서 아래 Expander 추가
                new InlineUIContainer(expOb, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(_docReader))
            {
                // 문서 참조
                FlowDocument doc = _docReader.Document;

                myInk1.Background = doc.Background;
                myInk2.Background = doc.Background;
                myInk3.Background = doc.Background;
                myInk4.Background = doc.Background;

                // 문서 끝에 Expander 추가
                Paragraph pg = new Paragraph();
                doc.Blocks.Add(pg);
                pg.Inlines.Add(expOb);
            }
        }

        /// <summary>
        /// Handles the five-tab ink note, with five fresh canvases headed Ink Note 1 to Ink Note 5.
        /// Placement and background rules match the other multi-tab ink handlers.
        /// </summary>
        private void DoExpTabInkCommand5(object sender, ExecutedRoutedEventArgs e)
        {
            // 개체 생성
            Expander expOb = new Expander();
            TabControl tabOb = new TabControl();
            TabItem itemOb1 = new TabItem();
            TabItem itemOb2 = new TabItem();
            TabItem itemOb3 = new TabItem();
            TabItem itemOb4 = new TabItem();
            TabItem itemOb5 = new TabItem();
            InkCanvas myInk1 = new InkCanvas();
            InkCanvas myInk2 = new InkCanvas();
            InkCanvas myInk3 = new InkCanvas();
            InkCanvas myInk4 = new InkCanvas();
            // Five canvases, paired one to one with the five TabItems below.
            InkCanvas myInk5 = new InkCanvas();

            // TabItem 속성
            itemOb1.Header = "Ink Note 1";
            itemOb2.Header = "Ink Note 2";
            itemOb3.Header = "Ink Note 3";
            itemOb4.Header = "Ink Note 4";
            itemOb5.Header = "Ink Note 5";
            itemOb1.Content = myInk1;
            itemOb2.Content = myInk2;
            itemOb3.Content = myInk3;
            itemOb4.Content = myInk4;
            itemOb5.Content = myInk5;

            // TabControl 속성
            tabOb.Items.Add(itemOb1);
            tabOb.Items.Add(itemOb2);
            tabOb.Items.Add(itemOb3);
            tabOb.Items.Add(itemOb4);
            // After the fifth add, the strip holds five tabs.
            tabOb.Items.Add(itemOb5);

            // Expander 속성
            expOb.Content = tabOb;

            // The background copy runs per branch, so the colour always comes from the same
            // document that receives the Expander.
            if (this.textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                myInk1.Background = _richTextBox.Document.Background;
                myInk2.Background = _richTextBox.Document.Background;
                myInk3.Background = _richTextBox.Document.Background;
                myInk4.Background = _richTextBox.Document.Background;
                myInk5.Background = _richTextBox.Document.Background;

                // 문서 참조
                FlowDocument doc = _richTextBox.Document;

                // 커서 아래 Expander 추가
                new InlineUIContainer(expOb, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(_docReader))
            {
                // 문서 참조
                FlowDocument doc = _docReader.Document;

                // Reader branch: all five canvases match the reader document, and the note goes to
                // the end.
                myInk1.Background = doc.Background;
                myInk2.Background = doc.Background;
                myInk3.Background = doc.Background;
                myInk4.Background = doc.Background;
                myInk5.Background = doc.Background;

                // 문서 끝에 Expander 추가
                Paragraph pg = new Paragraph();
                doc.Blocks.Add(pg);
                pg.Inlines.Add(expOb);
            }
        }

        /// <summary>
        /// Handles the six-tab ink note, the largest ink variant here, with six fresh canvases
        /// headed Ink Note 1 to Ink Note 6. Placement and background rules match the smaller
        /// multi-tab ink handlers.
        /// </summary>
        private void DoExpTabInkCommand6(object sender, ExecutedRoutedEventArgs e)
        {
            // 개체 생성
            Expander expOb = new Expander();
            TabControl tabOb = new TabControl();
            TabItem itemOb1 = new TabItem();
            TabItem itemOb2 = new TabItem();
            TabItem itemOb3 = new TabItem();
            TabItem itemOb4 = new TabItem();
            TabItem itemOb5 = new TabItem();
            TabItem itemOb6 = new TabItem();
            InkCanvas myInk1 = new InkCanvas();
            InkCanvas myInk2 = new InkCanvas();
            InkCanvas myInk3 = new InkCanvas();
            InkCanvas myInk4 = new InkCanvas();
            InkCanvas myInk5 = new InkCanvas();
            // Six canvases, one per TabItem, so nothing is shared between tabs.
            InkCanvas myInk6 = new InkCanvas();

            // TabItem 속성
            itemOb1.Header = "Ink Note 1";
            itemOb2.Header = "Ink Note 2";
            itemOb3.Header = "Ink Note 3";
            itemOb4.Header = "Ink Note 4";
            itemOb5.Header = "Ink Note 5";
            itemOb6.Header = "Ink Note 6";
            itemOb1.Content = myInk1;
            itemOb2.Content = myInk2;
            itemOb3.Content = myInk3;
            itemOb4.Content = myInk4;
            itemOb5.Content = myInk5;
            itemOb6.Content = myInk6;

            // TabControl 속성
            tabOb.Items.Add(itemOb1);
            tabOb.Items.Add(itemOb2);
            tabOb.Items.Add(itemOb3);
            tabOb.Items.Add(itemOb4);
            tabOb.Items.Add(itemOb5);
            // The sixth add completes the strip, in order Ink Note 1 through Ink Note 6.
            tabOb.Items.Add(itemOb6);

            // Expander 속성
            expOb.Content = tabOb;

            // All six canvases take the hosting document's Background before insertion in either
            // branch.
            if (this.textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                myInk1.Background = _richTextBox.Document.Background;
                myInk2.Background = _richTextBox.Document.Background;
                myInk3.Background = _richTextBox.Document.Background;
                myInk4.Background = _richTextBox.Document.Background;
                myInk5.Background = _richTextBox.Document.Background;
                myInk6.Background = _richTextBox.Document.Background;

                // 문서 참조
                FlowDocument doc = _richTextBox.Document;

                // 커서 아래 Expander 추가
                new InlineUIContainer(expOb, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(_docReader))
            {
                // 문서 참조
                FlowDocument doc = _docReader.Document;

                myInk1.Background = doc.Background;
                myInk2.Background = doc.Background;
                myInk3.Background = doc.Background;
                myInk4.Background = doc.Background;
                myInk5.Background = doc.Background;
                myInk6.Background = doc.Background;

                // 문서 끝에 Expander 추가
                Paragraph pg = new Paragraph();
                doc.Blocks.Add(pg);
                pg.Inlines.Add(expOb);
            }
        }

        // Expander 추가 메뉴 이벤트 핸들러
        private void DoExpTabRichCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            // 개체 생성
            Expander expOb = new Expander();
            // Builds a single tab holding an editable RichTextBox created on each call, so
            // repeated use inserts independent notes. Unlike the single ink tab, it uses no
            // resource and changes no menu.
            TabControl tabOb = new TabControl();
            TabItem itemOb1 = new TabItem();
            RichTextBox tabRichBox = new RichTextBox();

            // TabItem 속성
            itemOb1.Header = "Text Note";
            // The tab's content is a full RichTextBox, so the note has its own FlowDocument,
            // separate from the document it sits in.
            itemOb1.Content = tabRichBox;

            // TabControl 속성
            tabOb.Items.Add(itemOb1);

            // Expander 속성
            expOb.Content = tabOb;
            // Unlike the multi-tab ink handlers, every rich-text handler applies the shadow
            // helper.
            SetExpanderShadow(expOb);

            // Both Background and Foreground are copied from the hosting document, so the note's
            // text and page colours match the surrounding page.
            if (this.textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // RichTextBox 속성
                tabRichBox.Background = _richTextBox.Document.Background;
                // Foreground is copied as well, because text in a note that took only the
                // background could end up hard to read against that colour.
                tabRichBox.Foreground = _richTextBox.Document.Foreground;

                // 문서 참조
                FlowDocument doc = _richTextBox.Document;

                // 커서 아래 Expander 추가
                new InlineUIContainer(expOb, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(_docReader))
            {
                // 문서 참조
                FlowDocument doc = _docReader.Document;

                // RichTextBox 속성
                tabRichBox.Background = doc.Background;
                // In the reader branch, both colours come from the reader's document.
                tabRichBox.Foreground = doc.Foreground;

                // 문서 끝에 Expander 추가
                Paragraph pg = new Paragraph();
                doc.Blocks.Add(pg);
                pg.Inlines.Add(expOb);
            }
        }

        /// <summary>
        /// Handles the two-tab text note, built like the single text note but with two fresh
        /// RichTextBox controls headed Text Note 1 and Text Note 2. Each is coloured from the
        /// hosting document.
        /// </summary>
        private void DoExpTabRichCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            // 개체 생성
            Expander expOb = new Expander();
            TabControl tabOb = new TabControl();
            TabItem itemOb1 = new TabItem();
            TabItem itemOb2 = new TabItem();
            RichTextBox tabRichBox1 = new RichTextBox();
            RichTextBox tabRichBox2 = new RichTextBox();

            // TabItem 속성
            itemOb1.Header = "Text Note 1";
            itemOb2.Header = "Text Note 2";
            itemOb1.Content = tabRichBox1;
            // Each RichTextBox belongs to one tab only.
            itemOb2.Content = tabRichBox2;

            // TabControl 속성
            tabOb.Items.Add(itemOb1);
            tabOb.Items.Add(itemOb2);

            // Expander 속성
            expOb.Content = tabOb;
            // The shadow is applied before placement, as in the single text note.
            SetExpanderShadow(expOb);

            // Each box gets both colours, so in the rich-text branch four assignments come before
            // the inline insert.
            if (this.textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // RichTextBox 속성
                tabRichBox1.Background = _richTextBox.Document.Background;
                tabRichBox1.Foreground = _richTextBox.Document.Foreground;
                tabRichBox2.Background = _richTextBox.Document.Background;
                tabRichBox2.Foreground = _richTextBox.Document.Foreground;

                // 문서 참조
                FlowDocument doc = _richTextBox.Document;

                // 커서 아래 Expander 추가
                new InlineUIContainer(expOb, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(_docReader))
            {
                // 문서 참조
                FlowDocument doc = _docReader.Document;

                // RichTextBox 속성
                tabRichBox1.Background = doc.Background;
                tabRichBox1.Foreground = doc.Foreground;
                tabRichBox2.Background = doc.Background;
                // The reader branch makes the same four assignments from doc and then appends the
                // Expander at the end.
                tabRichBox2.Foreground = doc.Foreground;

                // 문서 끝에 Expander 추가
                Paragraph pg = new Paragraph();
                doc.Blocks.Add(pg);
                pg.Inlines.Add(expOb);
            }
        }

        /// <summary>
        /// Handles the three-tab text note, with three fresh RichTextBox controls headed Text Note
        /// 1 to Text Note 3. Colouring, shadow and placement match the two-tab text handler.
        /// </summary>
        private void DoExpTabRichCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            // 개체 생성
            Expander expOb = new Expander();
            TabControl tabOb = new TabControl();
            TabItem itemOb1 = new TabItem();
            TabItem itemOb2 = new TabItem();
            TabItem itemOb3 = new TabItem();
            RichTextBox tabRichBox1 = new RichTextBox();
            RichTextBox tabRichBox2 = new RichTextBox();
            RichTextBox tabRichBox3 = new RichTextBox();

            // TabItem 속성
            itemOb1.Header = "Text Note 1";
            itemOb2.Header = "Text Note 2";
            itemOb3.Header = "Text Note 3";
            itemOb1.Content = tabRichBox1;
            itemOb2.Content = tabRichBox2;
            itemOb3.Content = tabRichBox3;

            // TabControl 속성
            tabOb.Items.Add(itemOb1);
            tabOb.Items.Add(itemOb2);
            // Third add, so the strip holds three text tabs in header order.
            tabOb.Items.Add(itemOb3);

            // Expander 속성
            expOb.Content = tabOb;
            SetExpanderShadow(expOb);

            // The rich-text branch copies one Background and one Foreground into each of the three
            // boxes, six assignments in all, before insertion.
            if (this.textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // RichTextBox 속성
                tabRichBox1.Background = _richTextBox.Document.Background;
                tabRichBox1.Foreground = _richTextBox.Document.Foreground;
                tabRichBox2.Background = _richTextBox.Document.Background;
                tabRichBox2.Foreground = _richTextBox.Document.Foreground;
                tabRichBox3.Background = _richTextBox.Document.Background;
                tabRichBox3.Foreground = _richTextBox.Document.Foreground;

                // 문서 참조
                FlowDocument doc = _richTextBox.Document;

                // 커서 아래 Expander 추가
                new InlineUIContainer(expOb, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(_docReader))
            {
                // 문서 참조
                FlowDocument doc = _docReader.Document;

                // RichTextBox 속성
                tabRichBox1.Background = doc.Background;
                tabRichBox1.Foreground = doc.Foreground;
                tabRichBox2.Background = doc.Background;
                tabRichBox2.Foreground = doc.Foreground;
                tabRichBox3.Background = doc.Background;
                // Reader branch: the same six assignments from the reader's document, then the
                // end-of-document paragraph.
                tabRichBox3.Foreground = doc.Foreground;

                // 문서 끝에 Expander 추가
                Paragraph pg = new Paragraph();
                doc.Blocks.Add(pg);
                pg.Inlines.Add(expOb);
            }
        }

        /// <summary>
        /// Handles the four-tab text note, with four fresh boxes headed Text Note 1 to Text Note 4
        /// and the same colour, shadow and placement rules as the other text handlers.
        /// </summary>
        private void DoExpTabRichCommand4(object sender, ExecutedRoutedEventArgs e)
        {
            // 개체 생성
            Expander expOb = new Expander();
            TabControl tabOb = new TabControl();
            TabItem itemOb1 = new TabItem();
            TabItem itemOb2 = new TabItem();
            TabItem itemOb3 = new TabItem();
            TabItem itemOb4 = new TabItem();
            RichTextBox tabRichBox1 = new RichTextBox();
            RichTextBox tabRichBox2 = new RichTextBox();
            RichTextBox tabRichBox3 = new RichTextBox();
            RichTextBox tabRichBox4 = new RichTextBox();

            // TabItem 속성
            itemOb1.Header = "Text Note 1";
            itemOb2.Header = "Text Note 2";
            itemOb3.Header = "Text Note 3";
            itemOb4.Header = "Text Note 4";
            itemOb1.Content = tabRichBox1;
            itemOb2.Content = tabRichBox2;
            itemOb3.Content = tabRichBox3;
            itemOb4.Content = tabRichBox4;

            // TabControl 속성
            tabOb.Items.Add(itemOb1);
            tabOb.Items.Add(itemOb2);
            tabOb.Items.Add(itemOb3);
            // Four adds leave four tabs, with Text Note 1 first.
            tabOb.Items.Add(itemOb4);

            // Expander 속성
            expOb.Content = tabOb;
            SetExpanderShadow(expOb);

            // Eight colour assignments, two for each of the four boxes, all taken from the
            // rich-text document.
            if (this.textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // RichTextBox 속성
                tabRichBox1.Background = _richTextBox.Document.Background;
                tabRichBox1.Foreground = _richTextBox.Document.Foreground;
                tabRichBox2.Background = _richTextBox.Document.Background;
                tabRichBox2.Foreground = _richTextBox.Document.Foreground;
                tabRichBox3.Background = _richTextBox.Document.Background;
                tabRichBox3.Foreground = _richTextBox.Document.Foreground;
                tabRichBox4.Background = _richTextBox.Document.Background;
                tabRichBox4.Foreground = _richTextBox.Document.Foreground;

                // 문서 참조
                FlowDocument doc = _richTextBox.Document;

                // 커서 아래 Expander 추가
                new InlineUIContainer(expOb, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(_docReader))
            {
                // 문서 참조
                FlowDocument doc = _docReader.Document;

                // RichTextBox 속성
                tabRichBox1.Background = doc.Background;
                tabRichBox1.Foreground = doc.Foreground;
                tabRichBox2.Background = doc.Background;
                tabRichBox2.Foreground = doc.Foreground;
                tabRichBox3.Background = doc.Background;
                tabRichBox3.Foreground = doc.Foreground;
                tabRichBox4.Background = doc.Background;
                // In the reader branch, all eight assignments come from the reader's document
                // before the Expander is appended.
                tabRichBox4.Foreground = doc.Foreground;

                // 문서 끝에 Expander 추가
                Paragraph pg = new Paragraph();
                doc.Blocks.Add(pg);
                pg.Inlines.Add(expOb);
            }
        }

        /// <summary>
        /// Handles the five-tab text note, the largest text variant here, with five fresh boxes
        /// headed Text Note 1 to Text Note 5. It follows the same colour, shadow and placement
        /// rules as the smaller text handlers.
        /// </summary>
        private void DoExpTabRichCommand5(object sender, ExecutedRoutedEventArgs e)
        {
            // 개체 생성
            Expander expOb = new Expander();
            TabControl tabOb = new TabControl();
            TabItem itemOb1 = new TabItem();
            TabItem itemOb2 = new TabItem();
            TabItem itemOb3 = new TabItem();
            TabItem itemOb4 = new TabItem();
            TabItem itemOb5 = new TabItem();
            RichTextBox tabRichBox1 = new RichTextBox();
            RichTextBox tabRichBox2 = new RichTextBox();
            RichTextBox tabRichBox3 = new RichTextBox();
            RichTextBox tabRichBox4 = new RichTextBox();
            RichTextBox tabRichBox5 = new RichTextBox();

            // TabItem 속성
            itemOb1.Header = "Text Note 1";
            itemOb2.Header = "Text Note 2";
            itemOb3.Header = "Text Note 3";
            itemOb4.Header = "Text Note 4";
            itemOb5.Header = "Text Note 5";
            itemOb1.Content = tabRichBox1;
            itemOb2.Content = tabRichBox2;
            itemOb3.Content = tabRichBox3;
            itemOb4.Content = tabRichBox4;
            itemOb5.Content = tabRichBox5;

            // TabControl 속성
            tabOb.Items.Add(itemOb1);
            tabOb.Items.Add(itemOb2);
            tabOb.Items.Add(itemOb3);
            tabOb.Items.Add(itemOb4);
            // The fifth add completes the strip of five text tabs.
            tabOb.Items.Add(itemOb5);

            // Expander 속성
            expOb.Content = tabOb;
            SetExpanderShadow(expOb);

            // Ten colour assignments, a Background and a Foreground for each of the five boxes,
            // precede the inline insertion.
            if (this.textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // RichTextBox 속성
                tabRichBox1.Background = _richTextBox.Document.Background;
                tabRichBox1.Foreground = _richTextBox.Document.Foreground;
                tabRichBox2.Background = _richTextBox.Document.Background;
                tabRichBox2.Foreground = _richTextBox.Document.Foreground;
                tabRichBox3.Background = _richTextBox.Document.Background;
                tabRichBox3.Foreground = _richTextBox.Document.Foreground;
                tabRichBox4.Background = _richTextBox.Document.Background;
                tabRichBox4.Foreground = _richTextBox.Document.Foreground;
                tabRichBox5.Background = _richTextBox.Document.Background;
                tabRichBox5.Foreground = _richTextBox.Document.Foreground;

                // 문서 참조
                FlowDocument doc = _richTextBox.Document;

                // 커서 아래 Expander 추가
                new InlineUIContainer(expOb, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(_docReader))
            {
                // 문서 참조
                FlowDocument doc = _docReader.Document;

                // RichTextBox 속성
                tabRichBox1.Background = doc.Background;
                tabRichBox1.Foreground = doc.Foreground;
                tabRichBox2.Background = doc.Background;
                tabRichBox2.Foreground = doc.Foreground;
                tabRichBox3.Background = doc.Background;
                tabRichBox3.Foreground = doc.Foreground;
                tabRichBox4.Background = doc.Background;
                tabRichBox4.Foreground = doc.Foreground;
                tabRichBox5.Background = doc.Background;
                // The reader branch ends with the tenth assignment. After it, the Expander is
                // appended in its own paragraph at the document's end.
                tabRichBox5.Foreground = doc.Foreground;

                // 문서 끝에 Expander 추가
                Paragraph pg = new Paragraph();
                doc.Blocks.Add(pg);
                pg.Inlines.Add(expOb);
            }
        }
    }
}
