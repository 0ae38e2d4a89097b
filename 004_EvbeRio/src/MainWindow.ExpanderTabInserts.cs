/*
 * Builds note containers for the main window and drops them into whichever document is currently
 * shown. Each command handler nests an Expander around a TabControl whose tabs hold rich text
 * boxes, images, ink canvases or a media grid. The handler then checks which of _richTextBox or
 * _docReader sits in textBoxHostingPanel. For the rich text box it inserts the expander inline at
 * the SelectionStart offset; for the reader it appends a new paragraph holding the expander. The
 * image handlers reassign the shared _image fields and fill them through GetImageN. The media
 * handlers take their controls from window resources and stop early when no clip is chosen.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace EvbeRio
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Builds an expander with six rich-text tabs, each an empty, separate RichTextBox that can
        /// be edited once it is in the document. The tab boxes are coloured to match the host
        /// document, so notes stay readable against a custom page colour.
        /// </summary>
        private void DoExpTabRichCommand6(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Expander expander = new Expander();

            TabControl theTabControl = new TabControl();
            TabItem theTabItem1 = new TabItem();
            TabItem theTabItem2 = new TabItem();
            TabItem theTabItem3 = new TabItem();
            TabItem theTabItem4 = new TabItem();
            TabItem theTabItem5 = new TabItem();
            TabItem theTabItem6 = new TabItem();

            // These boxes are locals, so after insertion the only way to reach them is through the
            // expander in the document tree.
            RichTextBox richTextBox1 = new RichTextBox();
            RichTextBox richTextBox2 = new RichTextBox();
            RichTextBox richTextBox3 = new RichTextBox();
            RichTextBox richTextBox4 = new RichTextBox();
            RichTextBox richTextBox5 = new RichTextBox();
            RichTextBox richTextBox6 = new RichTextBox();

            theTabItem1.Header = "Text Note 1";
            theTabItem2.Header = "Text Note 2";
            theTabItem3.Header = "Text Note 3";
            theTabItem4.Header = "Text Note 4";
            theTabItem5.Header = "Text Note 5";
            theTabItem6.Header = "Text Note 6";

            theTabItem1.Content = richTextBox1;
            theTabItem2.Content = richTextBox2;
            theTabItem3.Content = richTextBox3;
            theTabItem4.Content = richTextBox4;
            theTabItem5.Content = richTextBox5;
            theTabItem6.Content = richTextBox6;

            // Tabs appear in the order they are added, so "Text Note 1" is leftmost.
            theTabControl.Items.Add(theTabItem1);
            theTabControl.Items.Add(theTabItem2);
            theTabControl.Items.Add(theTabItem3);
            theTabControl.Items.Add(theTabItem4);
            theTabControl.Items.Add(theTabItem5);
            theTabControl.Items.Add(theTabItem6);

            // No Header is set on the expander, so only its toggle shows in the text until it is
            // opened. The shadow is applied before insertion, so the expander enters the document
            // already styled.
            expander.Content = theTabControl;
            SetExpanderShadow(expander);

            // The host is found by checking the panel's children, and _richTextBox is tested
            // first. If the panel holds neither control, both branches are skipped and the
            // expander that was built is simply dropped without being shown.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Colours are read from the FlowDocument, not from the RichTextBox control,
                // because the page colour the user sees is the one set on the document.
                richTextBox1.Background = _richTextBox.Document.Background;
                richTextBox1.Foreground = _richTextBox.Document.Foreground;
                richTextBox2.Background = _richTextBox.Document.Background;
                richTextBox2.Foreground = _richTextBox.Document.Foreground;
                richTextBox3.Background = _richTextBox.Document.Background;
                richTextBox3.Foreground = _richTextBox.Document.Foreground;
                richTextBox4.Background = _richTextBox.Document.Background;
                richTextBox4.Foreground = _richTextBox.Document.Foreground;
                richTextBox5.Background = _richTextBox.Document.Background;
                richTextBox5.Foreground = _richTextBox.Document.Foreground;
                richTextBox6.Background = _richTextBox.Document.Background;
                richTextBox6.Foreground = _richTextBox.Document.Foreground;

                // Passing a TextPointer to the InlineUIContainer constructor inserts the container
                // at that point, so no separate Add call is needed. GetPositionAtOffset counts
                // symbols, not characters: element start and end tags count as well. For example,
                // with one Paragraph holding one Run "Hello", offset 1 is inside the paragraph,
                // offset 2 is before 'H', and offset 5 falls after "Hel". GetPositionAtOffset
                // returns null if the offset runs past the end of the content.
                FlowDocument flowDocument = _richTextBox.Document;
                InlineUIContainer lineContainer1 = new InlineUIContainer(expander, flowDocument.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // The reader has no caret to insert at, so the expander always goes at the end of
                // the document.
                FlowDocument flowDocument = _docReader.Document;

                richTextBox1.Background = flowDocument.Background;
                richTextBox1.Foreground = flowDocument.Foreground;
                richTextBox2.Background = flowDocument.Background;
                richTextBox2.Foreground = flowDocument.Foreground;
                richTextBox3.Background = flowDocument.Background;
                richTextBox3.Foreground = flowDocument.Foreground;
                richTextBox4.Background = flowDocument.Background;
                richTextBox4.Foreground = flowDocument.Foreground;
                richTextBox5.Background = flowDocument.Background;
                richTextBox5.Foreground = flowDocument.Foreground;
                richTextBox6.Background = flowDocument.Background;
                richTextBox6.Foreground = flowDocument.Foreground;

                // The paragraph is attached to the document before it gets content.
                // InlineCollection.Add with a UIElement wraps that element in an InlineUIContainer
                // on its own.
                Paragraph paragraph = new Paragraph();
                _docReader.Document.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }
        }

        /// <summary>
        /// Builds a single-tab expander holding one image. The image goes into the shared _image1
        /// field, so GetImage1 and any other code using _image1 act on the image from the most
        /// recent call.
        /// </summary>
        private void DoExpTabImageCommand1(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Expander expander = new Expander();

            TabControl theTabControl = new TabControl();
            TabItem theTabItem1 = new TabItem();
            // Reassigning the field drops the reference to any image made by an earlier command.
            // That earlier image stays in the document but is no longer reachable through _image1.
            _image1 = new Image();

            theTabItem1.Header = "Image";

            theTabItem1.Content = _image1;

            theTabControl.Items.Add(theTabItem1);

            expander.Content = theTabControl;
            SetExpanderShadow(expander);

            // The image is loaded after the visual tree is built but before the host check, so
            // GetImage1 runs even when neither host is showing.
            GetImage1(_image1);

            // Same insertion rule as the text-note command: inline at SelectionStart for the rich
            // text box, appended paragraph for the reader.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument flowDocument = _richTextBox.Document;
                InlineUIContainer lineContainer1 = new InlineUIContainer(expander, flowDocument.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDocument = _docReader.Document;

                Paragraph paragraph = new Paragraph();
                _docReader.Document.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }
        }

        /// <summary>
        /// Same as the one-image command, but with two tabs; each GetImageN call is paired with the
        /// field of the same number.
        /// </summary>
        private void DoExpTabImageCommand2(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Expander expander = new Expander();

            TabControl theTabControl = new TabControl();
            TabItem theTabItem1 = new TabItem();
            TabItem theTabItem2 = new TabItem();
            _image1 = new Image();
            _image2 = new Image();

            theTabItem1.Header = "Image 1";
            theTabItem2.Header = "Image 2";

            theTabItem1.Content = _image1;
            theTabItem2.Content = _image2;

            theTabControl.Items.Add(theTabItem1);
            theTabControl.Items.Add(theTabItem2);

            expander.Content = theTabControl;
            SetExpanderShadow(expander);

            // The loads run one after another in tab order, so image 1 is requested before image
            // 2.
            GetImage1(_image1);
            GetImage2(_image2);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument flowDocument = _richTextBox.Document;
                InlineUIContainer lineContainer1 = new InlineUIContainer(expander, flowDocument.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDocument = _docReader.Document;

                Paragraph paragraph = new Paragraph();
                _docReader.Document.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }
        }

        /// <summary>
        /// Three-image version: it reassigns _image1 to _image3, then loads them in tab order
        /// before insertion.
        /// </summary>
        private void DoExpTabImageCommand3(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Expander expander = new Expander();

            TabControl theTabControl = new TabControl();
            TabItem theTabItem1 = new TabItem();
            TabItem theTabItem2 = new TabItem();
            TabItem theTabItem3 = new TabItem();
            _image1 = new Image();
            _image2 = new Image();
            _image3 = new Image();

            theTabItem1.Header = "Image 1";
            theTabItem2.Header = "Image 2";
            theTabItem3.Header = "Image 3";

            theTabItem1.Content = _image1;
            theTabItem2.Content = _image2;
            theTabItem3.Content = _image3;

            theTabControl.Items.Add(theTabItem1);
            theTabControl.Items.Add(theTabItem2);
            theTabControl.Items.Add(theTabItem3);

            expander.Content = theTabControl;
            SetExpanderShadow(expander);

            GetImage1(_image1);
            GetImage2(_image2);
            GetImage3(_image3);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument flowDocument = _richTextBox.Document;
                InlineUIContainer lineContainer1 = new InlineUIContainer(expander, flowDocument.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDocument = _docReader.Document;

                Paragraph paragraph = new Paragraph();
                _docReader.Document.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }
        }

        /// <summary>
        /// Four-image version: fields _image1 to _image4 are replaced and loaded one after another.
        /// </summary>
        private void DoExpTabImageCommand4(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Expander expander = new Expander();

            TabControl theTabControl = new TabControl();
            TabItem theTabItem1 = new TabItem();
            TabItem theTabItem2 = new TabItem();
            TabItem theTabItem3 = new TabItem();
            TabItem theTabItem4 = new TabItem();
            _image1 = new Image();
            _image2 = new Image();
            _image3 = new Image();
            _image4 = new Image();

            theTabItem1.Header = "Image 1";
            theTabItem2.Header = "Image 2";
            theTabItem3.Header = "Image 3";
            theTabItem4.Header = "Image 4";

            theTabItem1.Content = _image1;
            theTabItem2.Content = _image2;
            theTabItem3.Content = _image3;
            theTabItem4.Content = _image4;

            theTabControl.Items.Add(theTabItem1);
            theTabControl.Items.Add(theTabItem2);
            theTabControl.Items.Add(theTabItem3);
            theTabControl.Items.Add(theTabItem4);

            expander.Content = theTabControl;
            SetExpanderShadow(expander);

            GetImage1(_image1);
            GetImage2(_image2);
            GetImage3(_image3);
            GetImage4(_image4);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument flowDocument = _richTextBox.Document;
                InlineUIContainer lineContainer1 = new InlineUIContainer(expander, flowDocument.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDocument = _docReader.Document;

                Paragraph paragraph = new Paragraph();
                _docReader.Document.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }
        }

        /// <summary>
        /// Five-image version of the same pattern, using fields _image1 to _image5.
        /// </summary>
        private void DoExpTabImageCommand5(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Expander expander = new Expander();

            TabControl theTabControl = new TabControl();
            TabItem theTabItem1 = new TabItem();
            TabItem theTabItem2 = new TabItem();
            TabItem theTabItem3 = new TabItem();
            TabItem theTabItem4 = new TabItem();
            TabItem theTabItem5 = new TabItem();
            _image1 = new Image();
            _image2 = new Image();
            _image3 = new Image();
            _image4 = new Image();
            _image5 = new Image();

            theTabItem1.Header = "Image 1";
            theTabItem2.Header = "Image 2";
            theTabItem3.Header = "Image 3";
            theTabItem4.Header = "Image 4";
            theTabItem5.Header = "Image 5";

            theTabItem1.Content = _image1;
            theTabItem2.Content = _image2;
            theTabItem3.Content = _image3;
            theTabItem4.Content = _image4;
            theTabItem5.Content = _image5;

            theTabControl.Items.Add(theTabItem1);
            theTabControl.Items.Add(theTabItem2);
            theTabControl.Items.Add(theTabItem3);
            theTabControl.Items.Add(theTabItem4);
            theTabControl.Items.Add(theTabItem5);

            expander.Content = theTabControl;
            SetExpanderShadow(expander);

            GetImage1(_image1);
            GetImage2(_image2);
            GetImage3(_image3);
            GetImage4(_image4);
            GetImage5(_image5);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument flowDocument = _richTextBox.Document;
                InlineUIContainer lineContainer1 = new InlineUIContainer(expander, flowDocument.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDocument = _docReader.Document;

                Paragraph paragraph = new Paragraph();
                _docReader.Document.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }
        }

        /// <summary>
        /// Six-image version; every one of the six shared image fields is replaced by a new Image
        /// on each call.
        /// </summary>
        private void DoExpTabImageCommand6(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Expander expander = new Expander();

            TabControl theTabControl = new TabControl();
            TabItem theTabItem1 = new TabItem();
            TabItem theTabItem2 = new TabItem();
            TabItem theTabItem3 = new TabItem();
            TabItem theTabItem4 = new TabItem();
            TabItem theTabItem5 = new TabItem();
            TabItem theTabItem6 = new TabItem();
            _image1 = new Image();
            _image2 = new Image();
            _image3 = new Image();
            _image4 = new Image();
            _image5 = new Image();
            _image6 = new Image();

            theTabItem1.Header = "Image 1";
            theTabItem2.Header = "Image 2";
            theTabItem3.Header = "Image 3";
            theTabItem4.Header = "Image 4";
            theTabItem5.Header = "Image 5";
            theTabItem6.Header = "Image 6";

            theTabItem1.Content = _image1;
            theTabItem2.Content = _image2;
            theTabItem3.Content = _image3;
            theTabItem4.Content = _image4;
            theTabItem5.Content = _image5;
            theTabItem6.Content = _image6;

            theTabControl.Items.Add(theTabItem1);
            theTabControl.Items.Add(theTabItem2);
            theTabControl.Items.Add(theTabItem3);
            theTabControl.Items.Add(theTabItem4);
            theTabControl.Items.Add(theTabItem5);
            theTabControl.Items.Add(theTabItem6);

            expander.Content = theTabControl;
            SetExpanderShadow(expander);

            GetImage1(_image1);
            GetImage2(_image2);
            GetImage3(_image3);
            GetImage4(_image4);
            GetImage5(_image5);
            GetImage6(_image6);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument flowDocument = _richTextBox.Document;
                InlineUIContainer lineContainer1 = new InlineUIContainer(expander, flowDocument.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDocument = _docReader.Document;

                Paragraph paragraph = new Paragraph();
                _docReader.Document.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }
        }

        /// <summary>
        /// Builds a one-tab expander that plays a media clip. The grid, buttons, media element and
        /// speed slider come from window resources and are stored in fields shared with
        /// SetUIExpMediaTab and SetExpMediaTab. The expander is inserted only if a clip source ends
        /// up set.
        /// </summary>
        private void DoExpTabMediaCommand1(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            //Expanders

            Expander expander = new Expander();

            //TabControl
            TabControl theTabControl = new TabControl();
            TabItem theTabItem1 = new TabItem();

            //MediaElements
            // The grid comes from the window's resources, so its layout is defined in markup. It
            // is given a black background behind the video.
            expGridTab = (Grid)_mainWindow.Resources["ExpGridTab"];
            expGridTab.Background = Brushes.Black;

            //Buttons
            buttonExpTab = (Button)_mainWindow.Resources["ButtonExpTab"];

            // Both buttons are stored in fields before SetUIExpMediaTab runs, so that method sees
            // the controls from this lookup.
            changeExpTab = (Button)_mainWindow.Resources["ChangeExpTab"];

            //File Locations
            expMediaTab = (MediaElement)_mainWindow.Resources["ExpMediaTab"];

            //Slider Speed
            expSpeedTab = (Slider)_mainWindow.Resources["ExpSpeedTab"];

            // Called only after every resource field has been assigned, since it works with those
            // fields.
            SetUIExpMediaTab();

            theTabItem1.Header = "Media";
            // The resource grid becomes the tab content, so the tab shows whatever the markup put
            // inside that grid.
            theTabItem1.Content = expGridTab;

            theTabControl.Items.Add(theTabItem1);

            expander.Content = theTabControl;

            // The menu swap happens before the file pick, and is undone if the pick is
            // cancelled and the method returns early.
            _expMediaMenuTab.IsEnabled = false;
            _expMediaMenuTab.Visibility = Visibility.Hidden;
            _expMediaMenuTabRev.Visibility = Visibility.Visible;

            // The result of the pick is read back from expMediaTab.Source, not from a return
            // value.
            GetMediaExpTab(expMediaTab);

            // A null Source after the pick means no clip. The expander is then left out, so no
            // empty media tab reaches the document.
            if (expMediaTab.Source == null)
            {
                _expMediaMenuTab.IsEnabled = true;
                _expMediaMenuTab.Visibility = Visibility.Visible;
                // The reverse item is Collapsed here, so it takes no layout space; the main item
                // was made Hidden (space kept) before the pick.
                _expMediaMenuTabRev.Visibility = Visibility.Collapsed;
                return;
            }

            // Same host-dependent insertion as the other commands, reached only when a clip source
            // is set.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument flowDocument = _richTextBox.Document;
                InlineUIContainer lineContainer1 = new InlineUIContainer(expander, flowDocument.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDocument = _docReader.Document;

                Paragraph paragraph = new Paragraph();
                _docReader.Document.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }

            // Runs after the insertion attempt and only on the path where a source is set.
            SetExpMediaTab();
        }

        private void DoExpTabMediaCommand2(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
        }

        private void DoExpTabMediaCommand3(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
        }

        private void DoExpTabMediaCommand4(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
        }

        private void DoExpTabMediaCommand5(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
        }

        private void DoExpTabMediaCommand6(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Builds a four-tab expander mixing media, an image, a text note and an ink note. It
        /// combines the resource-based media setup with the shared _image1 field and an ink canvas
        /// taken from resources. A null media source cancels the insertion and restores the menu.
        /// </summary>
        private void DoExpAllOneCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Expander expander = new Expander();

            //TabControl
            TabControl theTabControl = new TabControl();
            TabItem theTabItem1 = new TabItem();
            TabItem theTabItem2 = new TabItem();
            TabItem theTabItem3 = new TabItem();
            TabItem theTabItem4 = new TabItem();

            //MediaElements
            // The video grid, buttons, media element, slider and ink canvas are taken from window
            // resources, so their markup setup carries over.
            expGridAll = (Grid)_mainWindow.Resources["ExpGridAll"];
            expGridAll.Background = Brushes.Black;

            //Buttons
            buttonExpAll = (Button)_mainWindow.Resources["ButtonExpAll"];

            changeExpAll = (Button)_mainWindow.Resources["ChangeExpAll"];

            //File Locations
            expMediaAll = (MediaElement)_mainWindow.Resources["ExpMediaAll"];

            //Slider Speed
            expSpeedAll = (Slider)_mainWindow.Resources["ExpSpeedAll"];

            // Called after the grid, buttons, media element and slider fields are all set, which
            // are the fields it works with.
            SetUIExpMediaAll();

            //Images
            _image1 = new Image();

            //Text Notes
            RichTextBox richTextBox1 = new RichTextBox();

            //Ink Notes

            expInkAll = (InkCanvas)_mainWindow.Resources["ExpInkAll"];

            theTabItem1.Header = "Media";
            theTabItem2.Header = "Image";
            theTabItem3.Header = "Text Note";
            theTabItem4.Header = "Ink Note";

            theTabItem1.Content = expGridAll;
            theTabItem2.Content = _image1;
            theTabItem3.Content = richTextBox1;
            theTabItem4.Content = expInkAll;

            theTabControl.Items.Add(theTabItem1);
            theTabControl.Items.Add(theTabItem2);
            theTabControl.Items.Add(theTabItem3);
            theTabControl.Items.Add(theTabItem4);

            expander.Content = theTabControl;
            SetExpanderShadow(expander);

            // The menu state changes before the clip is picked, and changes back if nothing is
            // inserted.
            _expMediaMenuAll.IsEnabled = false;
            _expMediaMenuAll.Visibility = Visibility.Hidden;
            _expMediaMenuAllRev.Visibility = Visibility.Visible;

            // The media pick runs first; its outcome decides whether anything is inserted.
            GetMediaExpAll(expMediaAll);

            // GetImage1 runs before the Source check, so the image is requested even when the
            // media pick leaves Source null and the method returns.
            GetImage1(_image1);

            // The cancel test leads the if/else chain, so the host branches run only when a clip
            // source is set.
            if (expMediaAll.Source == null)
            {
                _expMediaMenuAll.IsEnabled = true;
                _expMediaMenuAll.Visibility = Visibility.Visible;
                _expMediaMenuAllRev.Visibility = Visibility.Collapsed;
                return;
            }

            else if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // The text note and the ink canvas take the document's colours, so both blend with
                // the page.
                richTextBox1.Background = _richTextBox.Document.Background;
                richTextBox1.Foreground = _richTextBox.Document.Foreground;
                expInkAll.Background = _richTextBox.Document.Background;

                FlowDocument flowDocument = _richTextBox.Document;
                InlineUIContainer lineContainer1 = new InlineUIContainer(expander, flowDocument.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDocument = _docReader.Document;

                // In the reader branch the colours come from _docReader.Document, which is the
                // same document flowDocument holds.
                richTextBox1.Background = flowDocument.Background;
                richTextBox1.Foreground = flowDocument.Foreground;
                expInkAll.Background = _docReader.Document.Background;

                Paragraph paragraph = new Paragraph();
                _docReader.Document.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }

            // These run after insertion whenever a source is set, even if neither host control was
            // in the panel.
            SetExpMediaAll();
            SetExpInkAll();
        }

        /// <summary>
        /// Builds an expander with two ink tabs and one text tab. All three controls are locals
        /// made on each call, so each inserted expander has its own canvases and note. Their
        /// backgrounds follow the host document.
        /// </summary>
        private void DoExpInkTextCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Expander expander = new Expander();

            TabControl theTabControl = new TabControl();
            TabItem theTabItem1 = new TabItem();
            TabItem theTabItem2 = new TabItem();
            TabItem theTabItem3 = new TabItem();

            // Two separate canvases give two independent drawing surfaces, one per tab.
            InkCanvas inkCanvas1 = new InkCanvas();
            InkCanvas inkCanvas2 = new InkCanvas();
            RichTextBox richTextBox1 = new RichTextBox();

            theTabItem1.Header = "Ink Note 1";
            theTabItem2.Header = "Ink Note 2";
            theTabItem3.Header = "Text Note";

            theTabItem1.Content = inkCanvas1;
            theTabItem2.Content = inkCanvas2;
            theTabItem3.Content = richTextBox1;

            theTabControl.Items.Add(theTabItem1);
            theTabControl.Items.Add(theTabItem2);
            theTabControl.Items.Add(theTabItem3);

            expander.Content = theTabControl;

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Ink canvases only need a background; they have no text foreground to match.
                inkCanvas1.Background = _richTextBox.Document.Background;
                inkCanvas2.Background = _richTextBox.Document.Background;
                richTextBox1.Background = _richTextBox.Document.Background;
                richTextBox1.Foreground = _richTextBox.Document.Foreground;

                FlowDocument flowDocument = _richTextBox.Document;
                InlineUIContainer lineContainer1 = new InlineUIContainer(expander, flowDocument.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // The reader branch reads the same colours from the reader's document and then
                // appends the expander at the end.
                FlowDocument flowDocument = _docReader.Document;

                inkCanvas1.Background = flowDocument.Background;
                inkCanvas2.Background = flowDocument.Background;
                richTextBox1.Background = flowDocument.Background;
                richTextBox1.Foreground = flowDocument.Foreground;

                Paragraph paragraph = new Paragraph();
                _docReader.Document.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }
        }

        /// <summary>
        /// Builds two ink tabs and one image tab. The image uses the shared _image1 field, which is
        /// loaded before the host check. The canvases get the document background only in the
        /// branch that inserts.
        /// </summary>
        private void DoExpInkImageCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Expander expander = new Expander();

            TabControl theTabControl = new TabControl();
            TabItem theTabItem1 = new TabItem();
            TabItem theTabItem2 = new TabItem();
            TabItem theTabItem3 = new TabItem();

            InkCanvas inkCanvas1 = new InkCanvas();
            InkCanvas inkCanvas2 = new InkCanvas();
            _image1 = new Image();

            theTabItem1.Header = "Ink Note 1";
            theTabItem2.Header = "Ink Note 2";
            theTabItem3.Header = "Image";

            theTabItem1.Content = inkCanvas1;
            theTabItem2.Content = inkCanvas2;
            theTabItem3.Content = _image1;

            theTabControl.Items.Add(theTabItem1);
            theTabControl.Items.Add(theTabItem2);
            theTabControl.Items.Add(theTabItem3);

            expander.Content = theTabControl;

            // Runs whatever the host is, so an image pick can happen even when nothing is
            // inserted.
            GetImage1(_image1);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // The image tab is left uncoloured; only the two canvases are given the page
                // background.
                inkCanvas1.Background = _richTextBox.Document.Background;
                inkCanvas2.Background = _richTextBox.Document.Background;

                FlowDocument flowDocument = _richTextBox.Document;
                InlineUIContainer lineContainer1 = new InlineUIContainer(expander, flowDocument.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDocument = _docReader.Document;

                inkCanvas1.Background = flowDocument.Background;
                inkCanvas2.Background = flowDocument.Background;

                Paragraph paragraph = new Paragraph();
                _docReader.Document.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }
        }

        /// <summary>
        /// Builds two ink tabs and a media tab. The media element from resources is added to a grid
        /// from resources. The expander is inserted only when GetMediaExpInk leaves a source set.
        /// </summary>
        private void DoExpInkMediaCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Expander expander = new Expander();

            TabControl theTabControl = new TabControl();
            TabItem theTabItem1 = new TabItem();
            TabItem theTabItem2 = new TabItem();
            TabItem theTabItem3 = new TabItem();
            expMediaInk = (MediaElement)_mainWindow.Resources["ExpMediaInk"];

            expGridInk = (Grid)_mainWindow.Resources["ExpGridInk"];
            // The media element is made a child of the grid here in code, so the grid shown in the
            // tab holds the clip.
            expGridInk.Children.Add(expMediaInk);

            InkCanvas inkCanvas1 = new InkCanvas();
            InkCanvas inkCanvas2 = new InkCanvas();

            theTabItem1.Header = "Ink Note 1";
            theTabItem2.Header = "Ink Note 2";
            theTabItem3.Header = "Media";

            theTabItem1.Content = inkCanvas1;
            theTabItem2.Content = inkCanvas2;
            // The media tab is placed last, after the two ink tabs.
            theTabItem3.Content = expGridInk;

            theTabControl.Items.Add(theTabItem1);
            theTabControl.Items.Add(theTabItem2);
            theTabControl.Items.Add(theTabItem3);

            expander.Content = theTabControl;

            // The menu is disabled before the clip pick, and enabled again when the pick is
            // cancelled.
            _expInkMediaMenu.IsEnabled = false;

            // As in the other media commands, the pick's outcome is read back from
            // expMediaInk.Source.
            GetMediaExpInk(expMediaInk);

            if (expMediaInk.Source == null)
            {
                // Only the cancel path enables the menu again; after a clip is inserted the menu
                // is left disabled.
                _expInkMediaMenu.IsEnabled = true;
                return;
            }

            else if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                inkCanvas1.Background = _richTextBox.Document.Background;
                inkCanvas2.Background = _richTextBox.Document.Background;

                FlowDocument flowDocument = _richTextBox.Document;
                InlineUIContainer lineContainer1 = new InlineUIContainer(expander, flowDocument.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDocument = _docReader.Document;

                inkCanvas1.Background = flowDocument.Background;
                inkCanvas2.Background = flowDocument.Background;

                Paragraph paragraph = new Paragraph();
                _docReader.Document.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }

            // Runs after the insertion attempt, only when a clip source is set.
            SetExpMediaInk();
        }
    }
}
