/*
 * Builds tab controls on demand and places them in whichever editor surface `textBoxHostingPanel`
 * currently hosts. The text-note handlers, the image handlers and the first media handler each
 * create a `TabControl` whose tabs hold new `RichTextBox` notes, `Image` elements or a media grid.
 * Each then applies `SetTabControlShadow` and checks the host panel. If the rich text box is
 * shown, the control goes inline at the `SelectionStart` offset of its document; otherwise, if the
 * document reader is shown, it goes into a new paragraph appended to the reader's `FlowDocument`;
 * when neither is shown, the built control is never placed. Image handlers share the `_image1` to
 * `_image6` fields with the `GetImage` methods, and the media handler shares resource objects and
 * menu items with `SetUIMediaTab`, `GetMediaTab` and `SetMediaTab`.
 */
namespace SelbeTix
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
/// <summary>
    /// Interaction logic for LanlavioEditor.xaml
    /// </summary>
    public partial class LanlavioEditor : Window
    {
        /// <summary>
        /// Builds a two-tab note control with an empty `RichTextBox` in each tab and inserts it
        /// into the current editor surface. The three- to six-tab handlers below repeat these steps
        /// with more tabs.
        /// </summary>
        private void DoTabRichCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            // Each tab gets its own `RichTextBox` because a WPF element can have only one logical
            // parent, so a single box could not serve as content for two tabs.
            RichTextBox richTextBoxTab1 = new RichTextBox();
            RichTextBox richTextBoxTab2 = new RichTextBox();

            // Headers are plain strings numbered from 1 in tab order, so the second tab reads
            // "Text Note 2".
            tabItem1.Header = "Text Note 1";
            tabItem2.Header = "Text Note 2";
            tabItem1.Content = richTextBoxTab1;
            tabItem2.Content = richTextBoxTab2;

            // Tabs appear in the order they are added, so Text Note 1 is leftmost and Text Note 2
            // follows it.
            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);

            // Called before the host check, so the shadow is set even when neither surface is
            // shown and the control is then never placed.
            SetTabControlShadow(tabControl);

            // The rich text box is checked first, so if both surfaces were children of the panel
            // it would receive the control. If neither is a child, both branches are skipped and
            // nothing is inserted.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Colours come from the host document rather than from the `RichTextBox` control,
                // so the new notes use the same background and text brushes as the document they
                // sit in.
                richTextBoxTab1.Background = _richTextBox.Document.Background;
                richTextBoxTab1.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab2.Background = _richTextBox.Document.Background;
                richTextBoxTab2.Foreground = _richTextBox.Document.Foreground;

                FlowDocument doc = _richTextBox.Document;
                // The `InlineUIContainer` constructor that takes a `TextPointer` inserts the new
                // container at that pointer, so constructing it is the step that places the tab
                // control. `GetPositionAtOffset` counts symbols, not characters: in a document
                // holding one paragraph with the text "Hi", offset 3 lies between H and i, because
                // the paragraph and run start tags each count as one symbol.
                InlineUIContainer tabInlineUI = new InlineUIContainer(tabControl, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // The `as` cast yields null when the reader holds a document that is not a
                // `FlowDocument`, so this branch depends on the reader showing a `FlowDocument`.
                FlowDocument doc = _docReader.Document as FlowDocument;
                richTextBoxTab1.Background = doc.Background;
                richTextBoxTab1.Foreground = doc.Foreground;
                richTextBoxTab2.Background = doc.Background;
                richTextBoxTab2.Foreground = doc.Foreground;

                // A new paragraph added to `Blocks` puts the control after all existing content,
                // so in the reader the caret or selection plays no part in where it lands.
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                // Adding a `UIElement` to `Inlines` wraps it in an `InlineUIContainer`, which is
                // how the tab control becomes part of the paragraph.
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Three-tab version of the note builder; the brush copy and both insertion paths each
        /// handle one more box.
        /// </summary>
        private void DoTabRichCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            TabItem tabItem3 = new TabItem();
            RichTextBox richTextBoxTab1 = new RichTextBox();
            RichTextBox richTextBoxTab2 = new RichTextBox();
            RichTextBox richTextBoxTab3 = new RichTextBox();

            // Header numbers run 1 to 3 here, matching the order the tabs are added below.
            tabItem1.Header = "Text Note 1";
            tabItem2.Header = "Text Note 2";
            tabItem3.Header = "Text Note 3";
            tabItem1.Content = richTextBoxTab1;
            tabItem2.Content = richTextBoxTab2;
            tabItem3.Content = richTextBoxTab3;

            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);

            SetTabControlShadow(tabControl);

            // Same precedence as the two-tab handler: rich text box first, reader second,
            // otherwise no insertion.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                richTextBoxTab1.Background = _richTextBox.Document.Background;
                richTextBoxTab1.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab2.Background = _richTextBox.Document.Background;
                richTextBoxTab2.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab3.Background = _richTextBox.Document.Background;
                richTextBoxTab3.Foreground = _richTextBox.Document.Foreground;

                FlowDocument doc = _richTextBox.Document;
                // Inline insertion uses `SelectionStart` as a symbol offset from `ContentStart`,
                // exactly as in the two-tab handler.
                InlineUIContainer tabInlineUI = new InlineUIContainer(tabControl, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument doc = _docReader.Document as FlowDocument;
                richTextBoxTab1.Background = doc.Background;
                richTextBoxTab1.Foreground = doc.Foreground;
                richTextBoxTab2.Background = doc.Background;
                richTextBoxTab2.Foreground = doc.Foreground;
                richTextBoxTab3.Background = doc.Background;
                richTextBoxTab3.Foreground = doc.Foreground;

                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                // In the reader the three-tab control always ends up as the last block of the
                // document.
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Four-tab version; tabs are titled Text Note 1 to Text Note 4, and every box copies the
        /// host document's brushes before insertion.
        /// </summary>
        private void DoTabRichCommand4(object sender, ExecutedRoutedEventArgs e)
        {
            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            TabItem tabItem3 = new TabItem();
            TabItem tabItem4 = new TabItem();
            RichTextBox richTextBoxTab1 = new RichTextBox();
            RichTextBox richTextBoxTab2 = new RichTextBox();
            RichTextBox richTextBoxTab3 = new RichTextBox();
            RichTextBox richTextBoxTab4 = new RichTextBox();

            tabItem1.Header = "Text Note 1";
            tabItem2.Header = "Text Note 2";
            tabItem3.Header = "Text Note 3";
            tabItem4.Header = "Text Note 4";
            tabItem1.Content = richTextBoxTab1;
            tabItem2.Content = richTextBoxTab2;
            tabItem3.Content = richTextBoxTab3;
            tabItem4.Content = richTextBoxTab4;

            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
            tabControl.Items.Add(tabItem4);

            // Shadow styling is applied to the whole `TabControl` once, not per tab, so adding
            // tabs here needs no extra shadow call.
            SetTabControlShadow(tabControl);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // All four boxes take the same two brush values, so changing the document's
                // colours later does not reach notes already inserted.
                richTextBoxTab1.Background = _richTextBox.Document.Background;
                richTextBoxTab1.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab2.Background = _richTextBox.Document.Background;
                richTextBoxTab2.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab3.Background = _richTextBox.Document.Background;
                richTextBoxTab3.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab4.Background = _richTextBox.Document.Background;
                richTextBoxTab4.Foreground = _richTextBox.Document.Foreground;

                FlowDocument doc = _richTextBox.Document;
                InlineUIContainer tabInlineUI = new InlineUIContainer(tabControl, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // Requires the reader's document to be a `FlowDocument`, as in the other note
                // handlers.
                FlowDocument doc = _docReader.Document as FlowDocument;
                richTextBoxTab1.Background = doc.Background;
                richTextBoxTab1.Foreground = doc.Foreground;
                richTextBoxTab2.Background = doc.Background;
                richTextBoxTab2.Foreground = doc.Foreground;
                richTextBoxTab3.Background = doc.Background;
                richTextBoxTab3.Foreground = doc.Foreground;
                richTextBoxTab4.Background = doc.Background;
                richTextBoxTab4.Foreground = doc.Foreground;

                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Five-tab version of the note builder; tabs are added in header order, so Text Note 5 is
        /// the rightmost.
        /// </summary>
        private void DoTabRichCommand5(object sender, ExecutedRoutedEventArgs e)
        {
            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            TabItem tabItem3 = new TabItem();
            TabItem tabItem4 = new TabItem();
            TabItem tabItem5 = new TabItem();
            RichTextBox richTextBoxTab1 = new RichTextBox();
            RichTextBox richTextBoxTab2 = new RichTextBox();
            RichTextBox richTextBoxTab3 = new RichTextBox();
            RichTextBox richTextBoxTab4 = new RichTextBox();
            RichTextBox richTextBoxTab5 = new RichTextBox();

            tabItem1.Header = "Text Note 1";
            tabItem2.Header = "Text Note 2";
            tabItem3.Header = "Text Note 3";
            tabItem4.Header = "Text Note 4";
            tabItem5.Header = "Text Note 5";
            tabItem1.Content = richTextBoxTab1;
            tabItem2.Content = richTextBoxTab2;
            tabItem3.Content = richTextBoxTab3;
            tabItem4.Content = richTextBoxTab4;
            tabItem5.Content = richTextBoxTab5;

            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
            tabControl.Items.Add(tabItem4);
            tabControl.Items.Add(tabItem5);

            SetTabControlShadow(tabControl);

            // When the rich text box is hosted, the control is inserted at the `SelectionStart`
            // offset; when the reader is hosted, it is appended at the end.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                richTextBoxTab1.Background = _richTextBox.Document.Background;
                richTextBoxTab1.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab2.Background = _richTextBox.Document.Background;
                richTextBoxTab2.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab3.Background = _richTextBox.Document.Background;
                richTextBoxTab3.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab4.Background = _richTextBox.Document.Background;
                richTextBoxTab4.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab5.Background = _richTextBox.Document.Background;
                richTextBoxTab5.Foreground = _richTextBox.Document.Foreground;

                FlowDocument doc = _richTextBox.Document;
                // With `SelectionStart` at 3 in a one-paragraph document reading "Hi", the
                // five-tab control is placed between H and i, splitting that text.
                InlineUIContainer tabInlineUI = new InlineUIContainer(tabControl, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument doc = _docReader.Document as FlowDocument;
                richTextBoxTab1.Background = doc.Background;
                richTextBoxTab1.Foreground = doc.Foreground;
                richTextBoxTab2.Background = doc.Background;
                richTextBoxTab2.Foreground = doc.Foreground;
                richTextBoxTab3.Background = doc.Background;
                richTextBoxTab3.Foreground = doc.Foreground;
                richTextBoxTab4.Background = doc.Background;
                richTextBoxTab4.Foreground = doc.Foreground;
                richTextBoxTab5.Background = doc.Background;
                richTextBoxTab5.Foreground = doc.Foreground;

                // Each call creates its own paragraph, so running the command twice in the reader
                // stacks two separate tab controls at the end.
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Six-tab version, the largest note layout here; the steps and order match the handlers
        /// above.
        /// </summary>
        private void DoTabRichCommand6(object sender, ExecutedRoutedEventArgs e)
        {
            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            TabItem tabItem3 = new TabItem();
            TabItem tabItem4 = new TabItem();
            TabItem tabItem5 = new TabItem();
            TabItem tabItem6 = new TabItem();
            RichTextBox richTextBoxTab1 = new RichTextBox();
            RichTextBox richTextBoxTab2 = new RichTextBox();
            RichTextBox richTextBoxTab3 = new RichTextBox();
            RichTextBox richTextBoxTab4 = new RichTextBox();
            RichTextBox richTextBoxTab5 = new RichTextBox();
            RichTextBox richTextBoxTab6 = new RichTextBox();

            tabItem1.Header = "Text Note 1";
            tabItem2.Header = "Text Note 2";
            tabItem3.Header = "Text Note 3";
            tabItem4.Header = "Text Note 4";
            tabItem5.Header = "Text Note 5";
            tabItem6.Header = "Text Note 6";
            tabItem1.Content = richTextBoxTab1;
            tabItem2.Content = richTextBoxTab2;
            tabItem3.Content = richTextBoxTab3;
            tabItem4.Content = richTextBoxTab4;
            tabItem5.Content = richTextBoxTab5;
            tabItem6.Content = richTextBoxTab6;

            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
            tabControl.Items.Add(tabItem4);
            tabControl.Items.Add(tabItem5);
            tabControl.Items.Add(tabItem6);

            // Styling is set after all six tabs are added, so the finished control is what
            // `SetTabControlShadow` receives.
            SetTabControlShadow(tabControl);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                richTextBoxTab1.Background = _richTextBox.Document.Background;
                richTextBoxTab1.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab2.Background = _richTextBox.Document.Background;
                richTextBoxTab2.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab3.Background = _richTextBox.Document.Background;
                richTextBoxTab3.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab4.Background = _richTextBox.Document.Background;
                richTextBoxTab4.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab5.Background = _richTextBox.Document.Background;
                richTextBoxTab5.Foreground = _richTextBox.Document.Foreground;
                richTextBoxTab6.Background = _richTextBox.Document.Background;
                // Copying stops at the sixth box; every tab in this control uses the document's
                // background and foreground.
                richTextBoxTab6.Foreground = _richTextBox.Document.Foreground;

                FlowDocument doc = _richTextBox.Document;
                InlineUIContainer tabInlineUI = new InlineUIContainer(tabControl, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument doc = _docReader.Document as FlowDocument;
                richTextBoxTab1.Background = doc.Background;
                richTextBoxTab1.Foreground = doc.Foreground;
                richTextBoxTab2.Background = doc.Background;
                richTextBoxTab2.Foreground = doc.Foreground;
                richTextBoxTab3.Background = doc.Background;
                richTextBoxTab3.Foreground = doc.Foreground;
                richTextBoxTab4.Background = doc.Background;
                richTextBoxTab4.Foreground = doc.Foreground;
                richTextBoxTab5.Background = doc.Background;
                richTextBoxTab5.Foreground = doc.Foreground;
                richTextBoxTab6.Background = doc.Background;
                richTextBoxTab6.Foreground = doc.Foreground;

                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                // The reader path places the six-tab control after all existing blocks, like the
                // smaller layouts.
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Builds a single tab titled Image holding a new `Image` element, asks `GetImage1` to fill
        /// it, then inserts the control by the same host rules as the note handlers.
        /// </summary>
        private void DoTabImageCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            TabControl tabControl = new TabControl();
            TabItem tabItem = new TabItem();
            // Assigning the field replaces the element a previous call stored, so after this call
            // `_image1` refers to the image in this new tab, while tabs inserted earlier keep
            // their own elements.
            _image1 = new Image();

            tabItem.Header = "Image";
            tabItem.Content = _image1;
            tabControl.Items.Add(tabItem);
            SetTabControlShadow(tabControl);
            // Image loading runs before the host check, so `GetImage1` is called even when no
            // surface is shown and the control is then never placed.
            GetImage1(_image1);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument doc = _richTextBox.Document;
                // Image tabs copy no document colours; they are inserted inline at the
                // `SelectionStart` offset exactly as note tabs are.
                InlineUIContainer tabInlineUI = new InlineUIContainer(tabControl, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument doc = _docReader.Document as FlowDocument;
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Two-image version. Each tab's content is the matching field, so `GetImage1` and
        /// `GetImage2` fill exactly the elements shown in tabs Image 1 and Image 2.
        /// </summary>
        private void DoTabImageCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            // Both fields are replaced together, while `_image3` to `_image6` keep whatever
            // earlier calls stored in them.
            _image1 = new Image();
            _image2 = new Image();

           tabItem1.Header = "Image 1";
            tabItem2.Header = "Image 2";
            tabItem1.Content = _image1;
            tabItem2.Content = _image2;
            
            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            SetTabControlShadow(tabControl);
            // The `GetImage` calls run one after another in tab order, each receiving the field
            // that was just placed in its tab.
            GetImage1(_image1);
            GetImage2(_image2);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument doc = _richTextBox.Document;
                InlineUIContainer tabInlineUI = new InlineUIContainer(tabControl, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // Reader path: the two-image control goes into a new paragraph appended to the
                // reader's `FlowDocument`.
                FlowDocument doc = _docReader.Document as FlowDocument;
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Three-image version. It refreshes `_image1` to `_image3` and leaves `_image4` to
        /// `_image6` untouched, so those can still refer to images from an earlier four- to
        /// six-image command.
        /// </summary>
        private void DoTabImageCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            TabItem tabItem3 = new TabItem();
            _image1 = new Image();
            _image2 = new Image();
            _image3 = new Image();

            tabItem1.Header = "Image 1";
            tabItem2.Header = "Image 2";
            tabItem3.Header = "Image 3";
            tabItem1.Content = _image1;
            tabItem2.Content = _image2;
            tabItem3.Content = _image3;

            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
            // The shadow is applied before images load, so the control is fully styled before any
            // `GetImage` call runs.
            SetTabControlShadow(tabControl);
            GetImage1(_image1);
            GetImage2(_image2);
            GetImage3(_image3);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument doc = _richTextBox.Document;
                // Inline insertion depends on `SelectionStart` being a valid symbol offset into
                // the rich text box's document.
                InlineUIContainer tabInlineUI = new InlineUIContainer(tabControl, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument doc = _docReader.Document as FlowDocument;
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Four-image version; tabs Image 1 to Image 4 hold the newly created `_image1` to
        /// `_image4`, and each is filled by the `GetImage` method with the same number.
        /// </summary>
        private void DoTabImageCommand4(object sender, ExecutedRoutedEventArgs e)
        {
            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            TabItem tabItem3 = new TabItem();
            TabItem tabItem4 = new TabItem();
            _image1 = new Image();
            _image2 = new Image();
            _image3 = new Image();
            _image4 = new Image();

            tabItem1.Header = "Image 1";
            tabItem2.Header = "Image 2";
            tabItem3.Header = "Image 3";
            tabItem4.Header = "Image 4";
            tabItem1.Content = _image1;
            tabItem2.Content = _image2;
            tabItem3.Content = _image3;
            tabItem4.Content = _image4;

            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
            tabControl.Items.Add(tabItem4);
            SetTabControlShadow(tabControl);
            // The loaders run in sequence before insertion, so each image already has whatever
            // `GetImage1` to `GetImage4` set before the control joins the document.
            GetImage1(_image1);
            GetImage2(_image2);
            GetImage3(_image3);
            GetImage4(_image4);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument doc = _richTextBox.Document;
                InlineUIContainer tabInlineUI = new InlineUIContainer(tabControl, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // Requires the reader to hold a `FlowDocument`, like every reader branch in this
                // class.
                FlowDocument doc = _docReader.Document as FlowDocument;
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Five-image version following the same field-per-tab pattern; only `_image6` keeps its
        /// earlier value.
        /// </summary>
        private void DoTabImageCommand5(object sender, ExecutedRoutedEventArgs e)
        {
            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            TabItem tabItem3 = new TabItem();
            TabItem tabItem4 = new TabItem();
            TabItem tabItem5 = new TabItem();
            _image1 = new Image();
            _image2 = new Image();
            _image3 = new Image();
            _image4 = new Image();
            _image5 = new Image();

            tabItem1.Header = "Image 1";
            tabItem2.Header = "Image 2";
            tabItem3.Header = "Image 3";
            tabItem4.Header = "Image 4";
            tabItem5.Header = "Image 5";
            tabItem1.Content = _image1;
            tabItem2.Content = _image2;
            tabItem3.Content = _image3;
            tabItem4.Content = _image4;
            tabItem5.Content = _image5;

            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
            tabControl.Items.Add(tabItem4);
            tabControl.Items.Add(tabItem5);
            SetTabControlShadow(tabControl);
            GetImage1(_image1);
            GetImage2(_image2);
            GetImage3(_image3);
            GetImage4(_image4);
            // After this call, the fields `_image1` to `_image5` point at the five elements inside
            // this newly built control.
            GetImage5(_image5);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument doc = _richTextBox.Document;
                InlineUIContainer tabInlineUI = new InlineUIContainer(tabControl, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument doc = _docReader.Document as FlowDocument;
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Six-image version. It replaces every image field, so afterwards none of `_image1` to
        /// `_image6` refers to an element from an earlier image tab.
        /// </summary>
        private void DoTabImageCommand6(object sender, ExecutedRoutedEventArgs e)
        {
            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            TabItem tabItem3 = new TabItem();
            TabItem tabItem4 = new TabItem();
            TabItem tabItem5 = new TabItem();
            TabItem tabItem6 = new TabItem();
            _image1 = new Image();
            _image2 = new Image();
            _image3 = new Image();
            _image4 = new Image();
            _image5 = new Image();
            _image6 = new Image();

            tabItem1.Header = "Image 1";
            tabItem2.Header = "Image 2";
            tabItem3.Header = "Image 3";
            tabItem4.Header = "Image 4";
            tabItem5.Header = "Image 5";
            tabItem6.Header = "Image 6";
            tabItem1.Content = _image1;
            tabItem2.Content = _image2;
            tabItem3.Content = _image3;
            tabItem4.Content = _image4;
            tabItem5.Content = _image5;
            tabItem6.Content = _image6;

            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
            tabControl.Items.Add(tabItem4);
            tabControl.Items.Add(tabItem5);
            tabControl.Items.Add(tabItem6);
            SetTabControlShadow(tabControl);
            // Six loader calls, one per tab, run before the host check, like the smaller image
            // handlers.
            GetImage1(_image1);
            GetImage2(_image2);
            GetImage3(_image3);
            GetImage4(_image4);
            GetImage5(_image5);
            GetImage6(_image6);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument doc = _richTextBox.Document;
                InlineUIContainer tabInlineUI = new InlineUIContainer(tabControl, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument doc = _docReader.Document as FlowDocument;
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                // The reader path appends the six-image control as the last block of the document.
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Builds a one-tab control whose content is a grid from the main window's resources and
        /// loads media through `GetMediaTab`. The control is inserted only when a source is set,
        /// after which `SetMediaTab` runs.
        /// </summary>
        private void DoTabMediaCommand1 (object sender, ExecutedRoutedEventArgs e)
        {
            TabControl tabControl = new TabControl();
            TabItem tabItem = new TabItem();
            // Each resource key must exist in `_mainWindow.Resources` with the cast type. A
            // missing key yields null, and the `Background` assignment on the next line would then
            // throw.
            gridTab = (Grid)_mainWindow.Resources["TabGridStandard"];
            gridTab.Background = Brushes.Black;
            // `buttonTab`, `changeTab` and `speedTab` are only stored in fields here; the tab's
            // content is `gridTab` alone.
            buttonTab = (Button)_mainWindow.Resources["ButtonTab"];
            changeTab = (Button)_mainWindow.Resources["ChangeTab"];
            mediaTab = (MediaElement)_mainWindow.Resources["TabMediaStandard"];
            speedTab = (Slider)_mainWindow.Resources["SpeedTab"];
            // Runs after all five fields are assigned, so any field it reads already holds the
            // resource object fetched above.
            SetUIMediaTab();

            // The shadow is set before the source check, so it is applied even when the method
            // returns early without inserting.
            SetTabControlShadow(tabControl);

            tabItem.Header = "Media";
            tabItem.Content = gridTab;

            tabControl.Items.Add(tabItem);
            // The media menu is disabled and hidden, and its reverse item shown, before loading.
            // Only the null-source path below restores them, so after an insertion the menus stay
            // switched until other code changes them.
            _tabMediaMenu.IsEnabled = false;
            _tabMediaMenu.Visibility = Visibility.Collapsed;
            _tabMediaMenuRev.Visibility = Visibility.Visible;

            // `GetMediaTab` receives the resource media element, and whether it leaves a `Source`
            // set decides everything after it.
            GetMediaTab(mediaTab);
            // A null `Source` after loading restores both menu items and returns, so no control is
            // inserted and `SetMediaTab` is not called.
            if(mediaTab.Source == null)
            {
                _tabMediaMenu.IsEnabled = true;
                _tabMediaMenu.Visibility = Visibility.Visible;
                _tabMediaMenuRev.Visibility = Visibility.Collapsed;
                return;
            }

            // Insertion follows the same host precedence as the other handlers; if neither surface
            // is shown, nothing is placed, but the method still continues to `SetMediaTab`.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument doc = _richTextBox.Document;
                InlineUIContainer tabInlineUI = new InlineUIContainer(tabControl, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument doc = _docReader.Document as FlowDocument;
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }

            // Runs only once a source was set and after the insertion attempt, including when
            // neither host surface received the control.
            SetMediaTab();
        }

        private void DoTabMediaCommand2(object sender, ExecutedRoutedEventArgs e)
        {}

        private void DoTabMediaCommand3(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void DoTabMediaCommand4(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void DoTabMediaCommand5(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void DoTabMediaCommand6(object sender, ExecutedRoutedEventArgs e)
        {
        }
}
}
