/*
 * Builds tabbed note widgets and places them in whichever document view is currently on
 * textBoxHostingPanel. Each command handler creates a TabControl with a fixed number of tabs, from
 * one to six. Each tab holds an InkCanvas, a RichTextBox or an Image. The handler then checks
 * whether _richTextBox or _docReader is a child of the panel. In the rich text editor the widget
 * goes in at SelectionStart inside its FlowDocument. In the reader it is appended in a new
 * paragraph at the end of the document. Ink and text tabs take their colours from the target
 * document, and image tabs are stored in the _image fields and passed to GetImage1 through
 * GetImage6.
 */
using System;
using System.Linq;
using System.Speech.Synthesis;
using System.Windows;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Controls;
using Microsoft.Win32;
using Button = System.Windows.Controls.Button;
using Image = System.Windows.Controls.Image;
using RichTextBox = System.Windows.Controls.RichTextBox;
using System.Printing;

namespace EvbeRio
{
    public partial class MainWindow : Window
    {
        #region Private Methods

        /// <summary>
        /// Handles the six-tab ink command; sender and e are not read. Six separate InkCanvas
        /// objects are built, one per tab, so strokes drawn on one tab stay on that canvas. Unlike
        /// the text and image handlers, this one never calls SetTabControlShadow on its TabControl.
        /// </summary>
        private void DoTabInkCommand6(object sender, ExecutedRoutedEventArgs e)
        {
            // The TabControl is the only element that goes into the document. The canvases travel
            // with it as tab content rather than being inserted on their own.
            var tabControl = new TabControl();
            var ink1 = new InkCanvas();
            var ink2 = new InkCanvas();
            var ink3 = new InkCanvas();
            var ink4 = new InkCanvas();
            var ink5 = new InkCanvas();
            var ink6 = new InkCanvas();
            // Headers are numbered 1 to 6 so the user can tell the tabs apart. The tabs are shown
            // in the order they are added to Items below.
            var tabItem1 = new TabItem
            {
                Header = "Ink Note 1",
                Content = ink1
            };
            var tabItem2 = new TabItem
            {
                Header = "Ink Note 2",
                Content = ink2
            };
            var tabItem3 = new TabItem
            {
                Header = "Ink Note 3",
                Content = ink3
            };
            var tabItem4 = new TabItem
            {
                Header = "Ink Note 4",
                Content = ink4
            };
            var tabItem5 = new TabItem
            {
                Header = "Ink Note 5",
                Content = ink5
            };
            var tabItem6 = new TabItem
            {
                Header = "Ink Note 6",
                Content = ink6
            };
            // All six tabs are in Items before the control is placed in a document, so the widget
            // is complete when it first appears.
            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
            tabControl.Items.Add(tabItem4);
            tabControl.Items.Add(tabItem5);
            tabControl.Items.Add(tabItem6);

            // The two views are tested in order, so if both were children of the panel, the rich
            // text editor would win. If neither is on the panel, the method ends without inserting
            // anything.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Only Background is copied for ink, because the canvases hold no text. The
                // assignment happens once, so giving the document a new brush later does not
                // change these canvases.
                ink1.Background = _richTextBox.Document.Background;
                ink2.Background = _richTextBox.Document.Background;
                ink3.Background = _richTextBox.Document.Background;
                ink4.Background = _richTextBox.Document.Background;
                ink5.Background = _richTextBox.Document.Background;
                ink6.Background = _richTextBox.Document.Background;

                // fd is the editor's FlowDocument. GetPositionAtOffset counts symbols from
                // ContentStart, not characters, and element edges count as symbols too. For a
                // document with one paragraph holding one run "abc", offset 1 is inside the
                // paragraph before the run, offset 2 is before "a", and offset 3 is between "a"
                // and "b". So a SelectionStart of 3 puts the widget after the first letter.
                var fd = _richTextBox.Document;
                // The InlineUIContainer constructor that takes a TextPointer inserts the new
                // inline at that position itself, which is why the local is never read afterwards.
                // Wrapping the TabControl in an InlineUIContainer is what lets a UIElement sit
                // inside flowing text.
                var inlineUIContainer = new InlineUIContainer(tabControl, fd.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // The reader branch ignores SelectionStart. The widget always lands after the last
                // existing block of the reader's document.
                var fd = _docReader.Document;
                ink1.Background = fd.Background;
                ink2.Background = fd.Background;
                ink3.Background = fd.Background;
                ink4.Background = fd.Background;
                ink5.Background = fd.Background;
                ink6.Background = fd.Background;

                // A new Paragraph is needed because a FlowDocument's Blocks take only block
                // elements, while the TabControl has to sit in an inline inside a paragraph.
                var paragraph = new Paragraph();
                fd.Blocks.Add(paragraph);
                // InlineCollection.Add with a UIElement wraps the control in an InlineUIContainer.
                // This is the same wrapping the editor branch does explicitly.
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Handles the one-tab text command; its single tab is headed "Text Note" without a number,
        /// unlike the multi-tab handlers. The tab holds its own RichTextBox, a separate editor
        /// nested inside the host document. Its text lives in that editor's own document, not in
        /// the host's Blocks.
        /// </summary>
        private void DoTabRichCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            var tabControl = new TabControl();
            var richTextBox1 = new RichTextBox();
            // Here SetTabControlShadow runs before the tab is added, while the two- to six-tab
            // handlers call it after adding theirs. Either way it receives the same TabControl
            // object that is later inserted.
            SetTabControlShadow(tabControl);
            var tabItem1 = new TabItem
                {
                    Header = "Text Note",
                    Content = richTextBox1
                };
            tabControl.Items.Add(tabItem1);

            // The branch choice matches the ink command: editor first, then reader, and no
            // insertion if neither view is on the panel.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Text tabs copy both Background and Foreground. This makes the nested editor's
                // backdrop and text colour start out matching the host document rather than the
                // RichTextBox defaults.
                richTextBox1.Background = _richTextBox.Document.Background;
                richTextBox1.Foreground = _richTextBox.Document.Foreground;

                var fd = _richTextBox.Document;
                // The insertion point follows the symbol-offset rule described in the ink handler.
                // SelectionStart must therefore be a TextPointer offset from ContentStart, not a
                // plain character index.
                var inlineUIContainer = new InlineUIContainer(tabControl, fd.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // In the reader, the colours come from _docReader's document rather than the
                // editor's, so the widget matches the document it is being added to.
                var fd = _docReader.Document;
                richTextBox1.Background = fd.Background;
                richTextBox1.Foreground = fd.Foreground;

                // As in the ink handler, the widget is appended at the end of the reader's
                // document in a paragraph of its own.
                var paragraph = new Paragraph();
                fd.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Handles the two-tab text command. It follows the one-tab pattern, but all objects are
        /// created first, and headers and contents are set in separate statements instead of
        /// initialisers.
        /// </summary>
        private void DoTabRichCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            var tabControl = new TabControl();
            var tabItem1 = new TabItem();
            var tabItem2 = new TabItem();
            var richTextBox1 = new RichTextBox();
            var richTextBox2 = new RichTextBox();
            tabItem1.Header = "Text Note 1";
            tabItem2.Header = "Text Note 2";
            tabItem1.Content = richTextBox1;
            tabItem2.Content = richTextBox2;
            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            // SetTabControlShadow is called once for the whole TabControl, after both tabs are in
            // place.
            SetTabControlShadow(tabControl);

            // Both editors receive the same colours, so the two tabs look alike until the user
            // types in them.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                richTextBox1.Background = _richTextBox.Document.Background;
                richTextBox1.Foreground = _richTextBox.Document.Foreground;
                richTextBox2.Background = _richTextBox.Document.Background;
                richTextBox2.Foreground = _richTextBox.Document.Foreground;

                var fd = _richTextBox.Document;
                // The widget is inserted at SelectionStart, counted in symbols from ContentStart
                // as explained in the ink handler.
                var inlineUIContainer = new InlineUIContainer(tabControl, fd.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // In the reader branch, colours come from the reader's document and the widget is
                // appended at its end.
                var fd = _docReader.Document;
                richTextBox1.Background = fd.Background;
                richTextBox1.Foreground = fd.Foreground;
                richTextBox2.Background = fd.Background;
                richTextBox2.Foreground = fd.Foreground;

                var paragraph = new Paragraph();
                fd.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Handles the three-tab text command. It differs from the two-tab handler only by
        /// creating, naming and colouring a third tab and editor.
        /// </summary>
        private void DoTabRichCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            var tabControl = new TabControl();
            var tabItem1 = new TabItem();
            var tabItem2 = new TabItem();
            var tabItem3 = new TabItem();
            var richTextBox1 = new RichTextBox();
            var richTextBox2 = new RichTextBox();
            var richTextBox3 = new RichTextBox();
            tabItem1.Header = "Text Note 1";
            tabItem2.Header = "Text Note 2";
            tabItem3.Header = "Text Note 3";
            tabItem1.Content = richTextBox1;
            tabItem2.Content = richTextBox2;
            tabItem3.Content = richTextBox3;
            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
            // Called after all three tabs exist, in the same place as in the two-tab handler.
            SetTabControlShadow(tabControl);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                richTextBox1.Background = _richTextBox.Document.Background;
                richTextBox1.Foreground = _richTextBox.Document.Foreground;
                richTextBox2.Background = _richTextBox.Document.Background;
                richTextBox2.Foreground = _richTextBox.Document.Foreground;
                richTextBox3.Background = _richTextBox.Document.Background;
                richTextBox3.Foreground = _richTextBox.Document.Foreground;

                var fd = _richTextBox.Document;
                // GetPositionAtOffset returns null when the offset runs past the end of the
                // content. SelectionStart therefore has to stay within the editor document's
                // symbol count to name a real position.
                var inlineUIContainer = new InlineUIContainer(tabControl, fd.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // In the three-tab reader path, each editor takes the reader document's Background
                // and Foreground before the widget is appended.
                var fd = _docReader.Document;
                richTextBox1.Background = fd.Background;
                richTextBox1.Foreground = fd.Foreground;
                richTextBox2.Background = fd.Background;
                richTextBox2.Foreground = fd.Foreground;
                richTextBox3.Background = fd.Background;
                richTextBox3.Foreground = fd.Foreground;

                var paragraph = new Paragraph();
                fd.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Handles the four-tab text command. Its steps, header numbering and colour rules match
        /// the three-tab handler, with a fourth tab added.
        /// </summary>
        private void DoTabRichCommand4(object sender, ExecutedRoutedEventArgs e)
        {
            var tabControl = new TabControl();
            var tabItem1 = new TabItem();
            var tabItem2 = new TabItem();
            var tabItem3 = new TabItem();
            var tabItem4 = new TabItem();
            var richTextBox1 = new RichTextBox();
            var richTextBox2 = new RichTextBox();
            var richTextBox3 = new RichTextBox();
            var richTextBox4 = new RichTextBox();
            tabItem1.Header = "Text Note 1";
            tabItem2.Header = "Text Note 2";
            tabItem3.Header = "Text Note 3";
            tabItem4.Header = "Text Note 4";
            tabItem1.Content = richTextBox1;
            tabItem2.Content = richTextBox2;
            tabItem3.Content = richTextBox3;
            tabItem4.Content = richTextBox4;
            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
            tabControl.Items.Add(tabItem4);
            // Called after all four tabs are added.
            SetTabControlShadow(tabControl);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                richTextBox1.Background = _richTextBox.Document.Background;
                richTextBox1.Foreground = _richTextBox.Document.Foreground;
                richTextBox2.Background = _richTextBox.Document.Background;
                richTextBox2.Foreground = _richTextBox.Document.Foreground;
                richTextBox3.Background = _richTextBox.Document.Background;
                richTextBox3.Foreground = _richTextBox.Document.Foreground;
                richTextBox4.Background = _richTextBox.Document.Background;
                richTextBox4.Foreground = _richTextBox.Document.Foreground;

                var fd = _richTextBox.Document;
                // The insertion rule is the same as in the other editor branches: the widget goes
                // in at offset SelectionStart from ContentStart.
                var inlineUIContainer = new InlineUIContainer(tabControl, fd.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // In the reader, all four editors get the reader document's colours, and the
                // widget goes in a new paragraph at the end.
                var fd = _docReader.Document;
                richTextBox1.Background = fd.Background;
                richTextBox1.Foreground = fd.Foreground;
                richTextBox2.Background = fd.Background;
                richTextBox2.Foreground = fd.Foreground;
                richTextBox3.Background = fd.Background;
                richTextBox3.Foreground = fd.Foreground;
                richTextBox4.Background = fd.Background;
                richTextBox4.Foreground = fd.Foreground;

                var paragraph = new Paragraph();
                fd.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Handles the five-tab text command, extending the four-tab pattern with a fifth
        /// RichTextBox and tab.
        /// </summary>
        private void DoTabRichCommand5(object sender, ExecutedRoutedEventArgs e)
        {
            var tabControl = new TabControl();
            var tabItem1 = new TabItem();
            var tabItem2 = new TabItem();
            var tabItem3 = new TabItem();
            var tabItem4 = new TabItem();
            var tabItem5 = new TabItem();
            var richTextBox1 = new RichTextBox();
            var richTextBox2 = new RichTextBox();
            var richTextBox3 = new RichTextBox();
            var richTextBox4 = new RichTextBox();
            var richTextBox5 = new RichTextBox();
            tabItem1.Header = "Text Note 1";
            tabItem2.Header = "Text Note 2";
            tabItem3.Header = "Text Note 3";
            tabItem4.Header = "Text Note 4";
            tabItem5.Header = "Text Note 5";
            tabItem1.Content = richTextBox1;
            tabItem2.Content = richTextBox2;
            tabItem3.Content = richTextBox3;
            tabItem4.Content = richTextBox4;
            tabItem5.Content = richTextBox5;
            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
            tabControl.Items.Add(tabItem4);
            tabControl.Items.Add(tabItem5);
            // Called after the five tabs are added.
            SetTabControlShadow(tabControl);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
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

                var fd = _richTextBox.Document;
                // The five-tab widget is inserted as one inline at SelectionStart; its editors are
                // not inserted separately.
                var inlineUIContainer = new InlineUIContainer(tabControl, fd.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                var fd = _docReader.Document;
                richTextBox1.Background = fd.Background;
                richTextBox1.Foreground = fd.Foreground;
                richTextBox2.Background = fd.Background;
                richTextBox2.Foreground = fd.Foreground;
                richTextBox3.Background = fd.Background;
                richTextBox3.Foreground = fd.Foreground;
                richTextBox4.Background = fd.Background;
                richTextBox4.Foreground = fd.Foreground;
                richTextBox5.Background = fd.Background;
                richTextBox5.Foreground = fd.Foreground;

                var paragraph = new Paragraph();
                fd.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Handles the six-tab text command, the largest text widget. Each branch makes twelve
        /// colour assignments here, two for each of the six editors.
        /// </summary>
        private void DoTabRichCommand6(object sender, ExecutedRoutedEventArgs e)
        {
            var tabControl = new TabControl();
            var tabItem1 = new TabItem();
            var tabItem2 = new TabItem();
            var tabItem3 = new TabItem();
            var tabItem4 = new TabItem();
            var tabItem5 = new TabItem();
            var tabItem6 = new TabItem();
            var richTextBox1 = new RichTextBox();
            var richTextBox2 = new RichTextBox();
            var richTextBox3 = new RichTextBox();
            var richTextBox4 = new RichTextBox();
            var richTextBox5 = new RichTextBox();
            var richTextBox6 = new RichTextBox();
            tabItem1.Header = "Text Note 1";
            tabItem2.Header = "Text Note 2";
            tabItem3.Header = "Text Note 3";
            tabItem4.Header = "Text Note 4";
            tabItem5.Header = "Text Note 5";
            tabItem6.Header = "Text Note 6";
            tabItem1.Content = richTextBox1;
            tabItem2.Content = richTextBox2;
            tabItem3.Content = richTextBox3;
            tabItem4.Content = richTextBox4;
            tabItem5.Content = richTextBox5;
            tabItem6.Content = richTextBox6;
            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
            tabControl.Items.Add(tabItem4);
            tabControl.Items.Add(tabItem5);
            tabControl.Items.Add(tabItem6);
            // Called once after the sixth tab is added.
            SetTabControlShadow(tabControl);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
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

                var fd = _richTextBox.Document;
                // As in every editor branch, the position comes from the current SelectionStart at
                // the moment the command runs.
                var inlineUIContainer = new InlineUIContainer(tabControl, fd.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                var fd = _docReader.Document;
                richTextBox1.Background = fd.Background;
                richTextBox1.Foreground = fd.Foreground;
                richTextBox2.Background = fd.Background;
                richTextBox2.Foreground = fd.Foreground;
                richTextBox3.Background = fd.Background;
                richTextBox3.Foreground = fd.Foreground;
                richTextBox4.Background = fd.Background;
                richTextBox4.Foreground = fd.Foreground;
                richTextBox5.Background = fd.Background;
                richTextBox5.Foreground = fd.Foreground;
                richTextBox6.Background = fd.Background;
                richTextBox6.Foreground = fd.Foreground;

                var paragraph = new Paragraph();
                fd.Blocks.Add(paragraph);
                // Each run of a reader branch adds one more paragraph with its own widget at the
                // end of the document, so repeating the command keeps appending widgets.
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Handles the one-tab image command; its single tab is headed "Image". Unlike the text and
        /// ink handlers, it copies no colours from the host document.
        /// </summary>
        private void DoTabImageCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            var tabControl = new TabControl();
            var tabItem1 = new TabItem();
            // The image is stored in the _image1 field rather than a local, replacing any Image
            // the field held from an earlier image command. A widget inserted earlier keeps its
            // own Image, but the field no longer refers to it.
            _image1 = new Image();
            tabItem1.Header = "Image";
            tabItem1.Content = _image1;
            tabControl.Items.Add(tabItem1);
            // SetTabControlShadow is called after the tab is added, as in the multi-tab handlers.
            SetTabControlShadow(tabControl);

            // GetImage1 receives the Image after it is already the tab's content and before the
            // TabControl is placed in a document.
            GetImage1(_image1);

            // The editor-then-reader check matches the text handlers. If neither view is on the
            // panel, GetImage1 has still been called, but no widget is inserted.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                var fd = _richTextBox.Document;
                // The editor branch inserts the widget at offset SelectionStart from ContentStart,
                // counted in symbols.
                var inlineUIContainer = new InlineUIContainer(tabControl, fd.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // In the reader branch, a new paragraph holding the widget is appended at the
                // document's end.
                var fd = _docReader.Document;

                var paragraph = new Paragraph();
                fd.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Handles the two-tab image command, filling _image1 and _image2 and passing each to its
        /// own loader.
        /// </summary>
        private void DoTabImageCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            var tabControl = new TabControl();
            var tabItem1 = new TabItem();
            var tabItem2 = new TabItem();
            // Both fields are overwritten on each run. Higher-numbered fields set by an earlier
            // three- to six-tab command are left alone. For example, after the six-tab command and
            // then this one, _image3 to _image6 still refer to images in the older widget.
            _image1 = new Image();
            _image2 = new Image();
            tabItem1.Header = "Image 1";
            tabItem2.Header = "Image 2";
            tabItem1.Content = _image1;
            tabItem2.Content = _image2;
            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            SetTabControlShadow(tabControl);

            // The loaders are called in tab order, one per field, after SetTabControlShadow and
            // before insertion.
            GetImage1(_image1);
            GetImage2(_image2);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                var fd = _richTextBox.Document;
                // The editor branch inserts at SelectionStart, as in the one-image handler.
                var inlineUIContainer = new InlineUIContainer(tabControl, fd.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                var fd = _docReader.Document;

                var paragraph = new Paragraph();
                fd.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Handles the three-tab image command, using _image1 through _image3 and GetImage1 through
        /// GetImage3.
        /// </summary>
        private void DoTabImageCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            var tabControl = new TabControl();
            var tabItem1 = new TabItem();
            var tabItem2 = new TabItem();
            var tabItem3 = new TabItem();
            // Each of these three fields now refers to a new Image in this widget. _image4 to
            // _image6 keep whatever earlier commands left in them.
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
            SetTabControlShadow(tabControl);

            // Each loader is paired with the field of the same number, so the tab headed "Image 2"
            // shows what GetImage2 did to _image2.
            GetImage1(_image1);
            GetImage2(_image2);
            GetImage3(_image3);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                var fd = _richTextBox.Document;
                var inlineUIContainer = new InlineUIContainer(tabControl, fd.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                var fd = _docReader.Document;

                var paragraph = new Paragraph();
                fd.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Handles the four-tab image command, the same pattern extended to _image4 and GetImage4.
        /// </summary>
        private void DoTabImageCommand4(object sender, ExecutedRoutedEventArgs e)
        {
            var tabControl = new TabControl();
            var tabItem1 = new TabItem();
            var tabItem2 = new TabItem();
            var tabItem3 = new TabItem();
            var tabItem4 = new TabItem();
            // This replaces four fields; _image5 and _image6 keep the values from any earlier
            // five- or six-tab command.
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

            // The loaders run in order 1 to 4, each on the Image that is already in the tab with
            // the matching number.
            GetImage1(_image1);
            GetImage2(_image2);
            GetImage3(_image3);
            GetImage4(_image4);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                var fd = _richTextBox.Document;
                var inlineUIContainer = new InlineUIContainer(tabControl, fd.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                var fd = _docReader.Document;

                var paragraph = new Paragraph();
                fd.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Handles the five-tab image command, adding _image5 and GetImage5 to the four-tab
        /// pattern.
        /// </summary>
        private void DoTabImageCommand5(object sender, ExecutedRoutedEventArgs e)
        {
            var tabControl = new TabControl();
            var tabItem1 = new TabItem();
            var tabItem2 = new TabItem();
            var tabItem3 = new TabItem();
            var tabItem4 = new TabItem();
            var tabItem5 = new TabItem();
            // Only _image6 is not replaced here.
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

            // The loaders run before insertion; if neither view is on the panel they still run,
            // but the widget is not shown.
            GetImage1(_image1);
            GetImage2(_image2);
            GetImage3(_image3);
            GetImage4(_image4);
            GetImage5(_image5);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                var fd = _richTextBox.Document;
                var inlineUIContainer = new InlineUIContainer(tabControl, fd.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                var fd = _docReader.Document;

                var paragraph = new Paragraph();
                fd.Blocks.Add(paragraph);
                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Handles the six-tab image command. Only this handler replaces all six fields, so
        /// afterwards every _image field refers to an Image in this one widget.
        /// </summary>
        private void DoTabImageCommand6(object sender, ExecutedRoutedEventArgs e)
        {
            var tabControl = new TabControl();
            var tabItem1 = new TabItem();
            var tabItem2 = new TabItem();
            var tabItem3 = new TabItem();
            var tabItem4 = new TabItem();
            var tabItem5 = new TabItem();
            var tabItem6 = new TabItem();
            // Every previous value of the six fields is replaced, which leaves no field pointing
            // at an older widget.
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

            // The six loaders run in tab order, each on the Image of the same number.
            GetImage1(_image1);
            GetImage2(_image2);
            GetImage3(_image3);
            GetImage4(_image4);
            GetImage5(_image5);
            GetImage6(_image6);

            // As in the other handlers, the editor takes priority over the reader when choosing
            // where the widget goes.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                var fd = _richTextBox.Document;
                var inlineUIContainer = new InlineUIContainer(tabControl, fd.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                var fd = _docReader.Document;

                var paragraph = new Paragraph();
                fd.Blocks.Add(paragraph);
                // The last step matches every reader branch: the TabControl is wrapped as an
                // inline in the newly appended paragraph.
                paragraph.Inlines.Add(tabControl);
            }
        }

        #endregion
    }
}
