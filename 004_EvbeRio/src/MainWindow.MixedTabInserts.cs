/*
 * Builds tabbed panels and collapsible expanders from ink canvases, rich text boxes, images and
 * media players, and embeds each one as a live control in whichever document editor the window is
 * hosting. Every handler follows the same path: assemble the container (some parts are created
 * fresh, others are taken from window resources and stored in fields shared with helper methods),
 * then apply the shadow setting, then ask a Get* helper to fill in the images or media. When the
 * rich text editor is hosted, the container goes in at the offset given by SelectionStart; when
 * the docx reader is hosted, it goes in a new paragraph at the end. Media handlers swap their menu
 * items before asking for a source, undo the swap and stop if no source was chosen, and call their
 * Set* helper only after insertion.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Documents;
using System.Speech.Synthesis;

using Microsoft.Win32;



namespace EvbeRio
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        //내부 요소 생성
        private void DoTabMediaCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            // A new TabControl and TabItem are made on every run, so each insertion gets its own
            // container even though the grid, player and controls inside it come from shared
            // resources.
            TabControl _tabMedia = new TabControl();      //TabControl 생성

            TabItem _tabItemMedia = new TabItem();

            // Grid 생성
            // The grid, buttons, player and slider all come from window resources, so their layout
            // is defined in XAML rather than here.
            gridTab = _mainWindow.Resources["TabGridStandard"] as Grid;
            // The black background is written onto the resource grid itself, so it applies to
            // every place that grid object is used, not just this panel.
            gridTab.Background = Brushes.Black;

            //Button 생성
            buttonTab = _mainWindow.Resources["ButtonTab"] as Button;

            // Button 생성
            changeTab = _mainWindow.Resources["ChangeTab"] as Button;

            //MediaElement 생성
            mediaTab = _mainWindow.Resources["TabMediaStandard"] as MediaElement;

            //Slider 생성
            speedTab = _mainWindow.Resources["SpeedTab"] as Slider;

            // SetUIMediaTab takes no arguments, so it runs only after the grid, button, change,
            // media and slider fields above have been assigned for this call.
            SetUIMediaTab();    //_popupStandard.xaml

            // 그림자 설정
            SetTabControlShadow(_tabMedia); // UtilityMethods.cs

            // The single tab holds the whole media grid; the header is the only label the user
            // sees for it.
            _tabItemMedia.Header = "Media";
            _tabItemMedia.Content = gridTab;

            _tabMedia.Items.Add(_tabItemMedia);

            // The menus are swapped before GetMediaTab runs, so the command cannot be reached
            // again while a source is being chosen; the reverse item stays visible only if a
            // source is actually picked.
            _tabMediaMenu.IsEnabled = false;
            _tabMediaMenu.Visibility = Visibility.Collapsed;
            _tabMediaMenuRev.Visibility = Visibility.Visible;

           //삽입할 내용
            GetMediaTab(mediaTab);

            // 리소스 검사
            if (mediaTab.Source == null)
            {
                // With no media source chosen, nothing is inserted into the document and the
                // menu swap above is undone.
                _tabMediaMenu.IsEnabled = true;
                _tabMediaMenu.Visibility = Visibility.Visible;
                _tabMediaMenuRev.Visibility = Visibility.Collapsed;
                return;
            }

            // The hosting panel decides the insertion style: the rich text editor gets an inline
            // insert at the caret offset, and the docx reader gets an appended paragraph. If
            // neither is hosted, nothing is inserted, but SetMediaTab below still runs.
            if (textBoxHostingPanel.Children.Contains(_richTextBox) == true)
            {
                //text 파일 리치텍스트 파일
                FlowDocument fdoc = _richTextBox.Document;
                // The InlineUIContainer constructor inserts itself at the given TextPointer, so
                // the object is not kept. The offset counts symbols, where element start and end
                // tags count along with characters. Example: for one paragraph holding one run
                // "Hello", offset 5 passes the paragraph start, the run start and three
                // characters, and lands after "Hel".
                new InlineUIContainer(_tabMedia, fdoc.ContentStart.GetPositionAtOffset(SelectionStart));

            }
            else if (textBoxHostingPanel.Children.Contains(_docReader) == true)
            {
                //docx 파일
                FlowDocument fdoc = _docReader.Document;

                // In the docx branch the caret is ignored: a fresh Paragraph is added after every
                // existing block, and the TabControl is placed inside it as an inline UI element.
                Paragraph para = new Paragraph();
                fdoc.Blocks.Add(para);
                para.Inlines.Add(_tabMedia);
            }

            // SetMediaTab is reached only when a media source was chosen, after the panel has been
            // placed in the document.
            SetMediaTab();   //_popupStandard.xaml  최종 위치와 MediaElement 설정

        }

        private void DoTabMediaCommand2(object sender, ExecutedRoutedEventArgs e)
        {

        }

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

        private void DoAllOneCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Builds a four-tab panel in the fixed order Media, Image, Text Note, Ink Note. The
            // media grid and ink canvas come from resources, while the image and text box are made
            // fresh on each call.
            TabControl _tabAll = new TabControl();

            TabItem _tabItemMedia = new TabItem();
            TabItem _tabItemImage = new TabItem();
            TabItem _tabItemText = new TabItem();
            TabItem _tabItemInk = new TabItem();

            // Grid 생성
            gridAll = _mainWindow.Resources["TabGridAll"] as Grid;
            // As in the single-media handler, this recolours the shared resource grid object
            // rather than a copy made for this panel.
            gridAll.Background = Brushes.Black;

            //Button 생성
            buttonAll = _mainWindow.Resources["ButtonAll"] as Button;

            // Button 생성
            changeAll = _mainWindow.Resources["ChangeAll"] as Button;

            //MediaElement 생성
            mediaAll = _mainWindow.Resources["TabMediaAll"] as MediaElement;

            //Slider 생성
            speedAll = _mainWindow.Resources["SpeedAll"] as Slider;

            // SetUIMediaAll is called only after all five media-related fields above hold this
            // call's resource objects.
            SetUIMediaAll();    //__popupStandard.xaml

            // 그림자 설정
            SetTabControlShadow(_tabAll); // UtilityMethods.cs

            // _image1 is a field, so it now points at this panel's image, replacing whatever image
            // an earlier handler stored there.
            _image1 = new Image();

            RichTextBox _richText = new RichTextBox();

            // The ink canvas is a resource object. Its background is set later from the host
            // document so the drawing area matches the page.
            inkAll = _mainWindow.Resources["TabInkAll"] as InkCanvas;

            _tabItemMedia.Header = "Media";
            _tabItemImage.Header = "Image";
            _tabItemText.Header = "Text Note";
            _tabItemInk.Header = "Ink Note";

            _tabItemMedia.Content = gridAll;
            _tabItemText.Content = _richText;
            _tabItemImage.Content = _image1;
            _tabItemInk.Content = inkAll;

            // Items.Add order fixes the tab order, so Media is the first and initially selected
            // tab.
            _tabAll.Items.Add(_tabItemMedia);
            _tabAll.Items.Add(_tabItemImage);
            _tabAll.Items.Add(_tabItemText);
            _tabAll.Items.Add(_tabItemInk);

            // The All menu item is disabled and hidden, and its reverse item is shown, before any
            // file is picked. The null-source branch below restores both.
            _tabMediaMenuAll.IsEnabled = false;
            _tabMediaMenuAll.Visibility = Visibility.Collapsed;
            _tabMediaMenuAllRev.Visibility = Visibility.Visible;

            //삽입할 내용
            GetMediaAll(mediaAll);
            // GetImage1 runs before the media source check, so an image chosen here is dropped
            // along with the panel if no media source follows.
            GetImage1(_image1);


           // 리소스 검사
            if (mediaAll.Source == null)
            {
                // Cancelling the media choice puts the menu items back as they were, and the rest
                // of the method, including both Set* calls, is skipped.
                _tabMediaMenuAll.IsEnabled = true;
                _tabMediaMenuAll.Visibility = Visibility.Visible;
                _tabMediaMenuAllRev.Visibility = Visibility.Collapsed;
                return;
            }

            // The text and ink tabs take their colours from the host document before insertion, so
            // embedded notes blend with the page. If the document has no Background set, null is
            // copied and the control draws no background of its own.
            if (textBoxHostingPanel.Children.Contains(_richTextBox) == true)
            {
                //text 파일 리치텍스트 파일
                _richText.Background = _richTextBox.Document.Background;
                // The foreground is copied only to the text box, because the ink canvas has no
                // text colour to match.
                _richText.Foreground = _richTextBox.Document.Foreground;

                inkAll.Background = _richTextBox.Document.Background;

                FlowDocument fdoc = _richTextBox.Document;
                // Insertion uses the same symbol-offset rule as the single-media panel:
                // SelectionStart is counted from ContentStart, including element tags.
                new InlineUIContainer(_tabAll, fdoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader) == true)
            {
                //docx 파일
                FlowDocument fdoc = _docReader.Document;

                // The docx branch copies colours from the reader's document instead of the
                // editor's, then appends the panel at the end of the document rather than at a
                // caret.
                _richText.Background = fdoc.Background;
                _richText.Foreground = fdoc.Foreground;

                inkAll.Background = fdoc.Background;

                // The new paragraph is added to the document before the panel is placed inside it,
                // so the panel appears as the last block.
                Paragraph para = new Paragraph();
                fdoc.Blocks.Add(para);
                para.Inlines.Add(_tabAll);
            }

            // Both helpers run only on the path where a media source exists; SetInkAll follows
            // SetMediaAll.
            SetMediaAll();   //_popupStandard.xaml
            SetInkAll();

        }

        private void DoInkTextCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Builds a three-tab panel with two ink tabs and one text tab. Every part is created
            // fresh, so there are no resource fields, no menu changes and no source check.
            TabControl _tabInkText = new TabControl();

            TabItem _inkMediaItem1 = new TabItem();
            TabItem _inkMediaItem2 = new TabItem();
            TabItem _inkMediaItem3 = new TabItem();

            // These canvases are local and new on each call, unlike the resource canvases used by
            // the other handlers, so repeated insertions never share a drawing surface.
            InkCanvas inkCanvas1 = new InkCanvas();
            InkCanvas inkCanvas2 = new InkCanvas();

            RichTextBox _richText = new RichTextBox();

            _inkMediaItem1.Header = "Ink Note 1";
            _inkMediaItem2.Header = "Ink Note 2";
            _inkMediaItem3.Header = "Text Note";

            _inkMediaItem1.Content = inkCanvas1;
            _inkMediaItem2.Content = inkCanvas2;
            _inkMediaItem3.Content = _richText;

            _tabInkText.Items.Add(_inkMediaItem1);
            _tabInkText.Items.Add(_inkMediaItem2);
            _tabInkText.Items.Add(_inkMediaItem3);

            // If neither editor is hosted, the controls are built and then simply dropped, because
            // no other branch inserts them.
            if (textBoxHostingPanel.Children.Contains(_richTextBox) == true)
            {
                //text 파일 리치텍스트 파일

                inkCanvas1.Background = _richTextBox.Document.Background;
                // Both canvases get the same background so the two ink tabs look alike.
                inkCanvas2.Background = _richTextBox.Document.Background;

                _richText.Background = _richTextBox.Document.Background;
                _richText.Foreground = _richTextBox.Document.Foreground;

                FlowDocument fdoc = _richTextBox.Document;
                // The inline insert lands at the symbol offset SelectionStart, counted from
                // ContentStart.
                new InlineUIContainer(_tabInkText, fdoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader) == true)
            {
                //docx 파일
                FlowDocument fdoc = _docReader.Document;

                // The docx colours come from _docReader's FlowDocument; the text box also takes
                // its foreground so typed text matches the page text.
                inkCanvas1.Background = fdoc.Background;
                inkCanvas2.Background = fdoc.Background;

                _richText.Background = fdoc.Background;
                _richText.Foreground = fdoc.Foreground;

                // The panel is appended as a new final paragraph; the caret position is not used
                // in this branch.
                Paragraph para = new Paragraph();
                fdoc.Blocks.Add(para);
                para.Inlines.Add(_tabInkText);
            }
        }

        private void DoInkImageCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Same layout as the ink-and-text panel, but with an Image in the third tab. The image
            // is stored in the shared _image1 field before GetImage1 fills it.
            TabControl _tabInkImage = new TabControl();

            TabItem _inkMediaItem1 = new TabItem();
            TabItem _inkMediaItem2 = new TabItem();
            TabItem _inkMediaItem3 = new TabItem();

            InkCanvas inkImage1 = new InkCanvas();
            InkCanvas inkImage2 = new InkCanvas();

            // Assigning the field replaces any earlier panel's image reference, so later code
            // reading _image1 sees only the most recent one.
            _image1 = new Image();

            _inkMediaItem1.Header = "Ink Note 1";
            _inkMediaItem2.Header = "Ink Note 2";
            _inkMediaItem3.Header = "Image";

            _inkMediaItem1.Content = inkImage1;
            _inkMediaItem2.Content = inkImage2;
            _inkMediaItem3.Content = _image1;

            _tabInkImage.Items.Add(_inkMediaItem1);
            _tabInkImage.Items.Add(_inkMediaItem2);
            _tabInkImage.Items.Add(_inkMediaItem3);
            // GetImage1 is called after the tabs are assembled, and its outcome is not checked, so
            // the panel is inserted whether or not an image was loaded.
            GetImage1(_image1);

            if (textBoxHostingPanel.Children.Contains(_richTextBox) == true)
            {
                //text 파일 리치텍스트 파일
                inkImage1.Background = _richTextBox.Document.Background;
                inkImage2.Background = _richTextBox.Document.Background;

                FlowDocument fdoc = _richTextBox.Document;
                // Only the canvases take the document background here; the image tab is left
                // without one.
                new InlineUIContainer(_tabInkImage, fdoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader) == true)
            {
                //docx 파일
                FlowDocument fdoc = _docReader.Document;

                inkImage1.Background = fdoc.Background;
                inkImage2.Background = fdoc.Background;

                Paragraph para = new Paragraph();
                fdoc.Blocks.Add(para);
                para.Inlines.Add(_tabInkImage);
            }
        }

        private void DoInkMediaCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Builds ink, ink and media tabs around a resource grid and player. The menu item is
            // only disabled here, not swapped for a reverse item.
            TabControl _tabInkMedia = new TabControl();

            TabItem _inkMediaItem1 = new TabItem();
            TabItem _inkMediaItem2 = new TabItem();
            TabItem _inkMediaItem3 = new TabItem();

            InkCanvas inkMedia1 = new InkCanvas();
            InkCanvas inkMedia2 = new InkCanvas();

            // Grid 생성
            gridInk = _mainWindow.Resources["TabGridInk"] as Grid;

            mediaInk = _mainWindow.Resources["TabMediaInk"] as MediaElement;

            // Children.Add needs mediaInk to have no visual parent yet. It runs before the source
            // check, so the player is already in gridInk even when the insert is later cancelled.
            gridInk.Children.Add(mediaInk);

            _inkMediaItem1.Header = "Ink Note 1";
            _inkMediaItem2.Header = "Ink Note 2";
            _inkMediaItem3.Header = "Media";

            _inkMediaItem1.Content = inkMedia1;
            _inkMediaItem2.Content = inkMedia2;
            _inkMediaItem3.Content = gridInk;

            _tabInkMedia.Items.Add(_inkMediaItem1);
            _tabInkMedia.Items.Add(_inkMediaItem2);
            _tabInkMedia.Items.Add(_inkMediaItem3);

            // Only IsEnabled changes here; the menu item's visibility is left as it was.
            _tabInkMediaMenu.IsEnabled = false;

            // GetMediaInk receives the resource player, and the Source check below reads the same
            // object to decide whether to continue.
            GetMediaInk(mediaInk);

            // 리소스 검사
            if (mediaInk.Source == null)
            {
                // With no source chosen, the panel is discarded and its menu item is enabled again.
                _tabInkMediaMenu.IsEnabled = true;
                // Nothing further runs: no document insertion and no SetMediaInk call.
                return;
            }

            if (textBoxHostingPanel.Children.Contains(_richTextBox) == true)
            {
                //text 파일 리치텍스트 파일
                inkMedia1.Background = _richTextBox.Document.Background;
                // Both canvases share the editor document's background, so the ink tabs look like
                // part of the page.
                inkMedia2.Background = _richTextBox.Document.Background;

                FlowDocument fdoc = _richTextBox.Document;
                new InlineUIContainer(_tabInkMedia, fdoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader) == true)
            {
                //docx 파일
                FlowDocument fdoc = _docReader.Document;

                inkMedia1.Background = fdoc.Background;
                inkMedia2.Background = fdoc.Background;

                Paragraph para = new Paragraph();
                fdoc.Blocks.Add(para);
                para.Inlines.Add(_tabInkMedia);
            }

            // SetMediaInk runs only after a source was set and the panel was handled by one of the
            // host branches.
            SetMediaInk();   //_popupStandard.xaml  최종 위치와 MediaElement 설정
        }

        private void DoTextInkCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Builds two text tabs and one ink tab, with the ink canvas taken from resources. This
            // handler never checks any source.
            TabControl _tabTextInk = new TabControl();

            TabItem _textInkItem1 = new TabItem();
            TabItem _textInkItem2 = new TabItem();
            TabItem _textInkItem3 = new TabItem();

            RichTextBox _richText1 = new RichTextBox();
            RichTextBox _richText2 = new RichTextBox();

            // inkText is a shared resource field, and SetInkText is later called without
            // arguments, after this panel is in place.
            inkText = _mainWindow.Resources["TabInkText"] as InkCanvas;

            // This handler disables the menu item and never re-enables it on any path.
            _tabTextInkMenu.IsEnabled = false;

            _textInkItem1.Header = "Text Note 1";
            _textInkItem2.Header = "Text Note 2";
            _textInkItem3.Header = "Ink Note";

            _textInkItem1.Content = _richText1;
            _textInkItem2.Content = _richText2;
            _textInkItem3.Content = inkText;

            _tabTextInk.Items.Add(_textInkItem1);
            _tabTextInk.Items.Add(_textInkItem2);
            _tabTextInk.Items.Add(_textInkItem3);

            // The shadow setting is applied before insertion, so the panel enters the document
            // already styled.
            SetTabControlShadow(_tabTextInk); 

            if (textBoxHostingPanel.Children.Contains(_richTextBox) == true)
            {
                //text 파일 리치텍스트 파일
                _richText1.Background = _richTextBox.Document.Background;
                _richText1.Foreground = _richTextBox.Document.Foreground;

                _richText2.Background = _richTextBox.Document.Background;
                _richText2.Foreground = _richTextBox.Document.Foreground;

                // The canvas background follows the document, while the two text boxes also copy
                // the foreground.
                inkText.Background = _richTextBox.Document.Background;

                FlowDocument fdoc = _richTextBox.Document;
                new InlineUIContainer(_tabTextInk, fdoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader) == true)
            {
                //docx 파일
                FlowDocument fdoc = _docReader.Document;

                _richText1.Background = fdoc.Background;
                _richText1.Foreground = fdoc.Foreground;

                _richText2.Background = fdoc.Background;
                _richText2.Foreground = fdoc.Foreground;

                inkText.Background = fdoc.Background;

                Paragraph para = new Paragraph();
                fdoc.Blocks.Add(para);
                para.Inlines.Add(_tabTextInk);
            }

            // SetInkText runs on every path, including when neither editor is hosted and nothing
            // was inserted.
            SetInkText();    
        }

        private void DoTextImageCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Builds two text tabs and one image tab. There is no menu change and no check on the
            // image result.
            TabControl _tabTextImage = new TabControl();

            TabItem _textMediaItem1 = new TabItem();
            TabItem _textMediaItem2 = new TabItem();
            TabItem _textMediaItem3 = new TabItem();

            RichTextBox _richText1 = new RichTextBox();
            RichTextBox _richText2 = new RichTextBox();

            // The image goes into the shared _image1 field before GetImage1 receives it, so both
            // refer to the same control.
            _image1 = new Image();

            _textMediaItem1.Header = "Text Note 1";
            _textMediaItem2.Header = "Text Note 2";
            _textMediaItem3.Header = "Image";

            _textMediaItem1.Content = _richText1;
            _textMediaItem2.Content = _richText2;
            _textMediaItem3.Content = _image1;

            _tabTextImage.Items.Add(_textMediaItem1);
            _tabTextImage.Items.Add(_textMediaItem2);
            _tabTextImage.Items.Add(_textMediaItem3);

            SetTabControlShadow(_tabTextImage);

            // The image is requested before the host check, so the file choice happens even if no
            // editor is hosted to receive the panel.
            GetImage1(_image1);

            if (textBoxHostingPanel.Children.Contains(_richTextBox) == true)
            {
                //text 파일 리치텍스트 파일

                _richText1.Background = _richTextBox.Document.Background;
                _richText1.Foreground = _richTextBox.Document.Foreground;

                _richText2.Background = _richTextBox.Document.Background;
                _richText2.Foreground = _richTextBox.Document.Foreground;

                FlowDocument fdoc = _richTextBox.Document;
                // The panel is placed at SelectionStart, counted in symbols from the start of the
                // editor document.
                new InlineUIContainer(_tabTextImage, fdoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader) == true)
            {
                //docx 파일
                FlowDocument fdoc = _docReader.Document;

                _richText1.Background = fdoc.Background;
                _richText1.Foreground = fdoc.Foreground;

                _richText2.Background = fdoc.Background;
                _richText2.Foreground = fdoc.Foreground;

                Paragraph para = new Paragraph();
                fdoc.Blocks.Add(para);
                para.Inlines.Add(_tabTextImage);
            }
        }

        private void DoTextMediaCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Builds two text tabs and a media tab, using resource fields that SetUIMediaText and
            // SetMediaText work on without arguments.
            TabControl _tabTextMedia = new TabControl();

            TabItem _textMediaItem1 = new TabItem();
            TabItem _textMediaItem2 = new TabItem();
            TabItem _textMediaItem3 = new TabItem();

            RichTextBox _richText1 = new RichTextBox();
            RichTextBox _richText2 = new RichTextBox();

            // Grid 생성
            gridText = _mainWindow.Resources["TabGridText"] as Grid;
            gridText.Background = Brushes.Black;

            //Button 생성
            buttonText = _mainWindow.Resources["ButtonText"] as Button;

            // Button 생성
            changeText = _mainWindow.Resources["ChangeText"] as Button;

            // The player is the object whose Source is tested after GetMediaText, so it must be
            // assigned before that call.
            mediaText = _mainWindow.Resources["TabMediaText"] as MediaElement;

            speedText = _mainWindow.Resources["SpeedText"] as Slider;

            // This runs after the grid, buttons, player and slider fields are all set for this
            // call.
            SetUIMediaText();  //_popupStandard.xaml

            // 그림자 설정
            SetTabControlShadow(_tabTextMedia); // UtilityMethods.cs

            _textMediaItem1.Header = "Text Note 1";
            _textMediaItem2.Header = "Text Note 2";
            _textMediaItem3.Header = "Media";

            _textMediaItem1.Content = _richText1;
            _textMediaItem2.Content = _richText2;
            _textMediaItem3.Content = gridText;

            _tabTextMedia.Items.Add(_textMediaItem1);
            _tabTextMedia.Items.Add(_textMediaItem2);
            _tabTextMedia.Items.Add(_textMediaItem3);


            // The menu swap mirrors the other media handlers, and the null-source branch below
            // reverses it exactly.
            _tabTextMediaMenu.IsEnabled = false;
            _tabTextMediaMenu.Visibility = Visibility.Collapsed;
            _tabTextMediaMenuRev.Visibility = Visibility.Visible;

            GetMediaText(mediaText);

            // 리소스 검사
            if (mediaText.Source == null)
            {
                // All three menu properties are restored, so the command can be run again after a
                // cancelled choice.
                _tabTextMediaMenu.IsEnabled = true;
                _tabTextMediaMenu.Visibility = Visibility.Visible;
                _tabTextMediaMenuRev.Visibility = Visibility.Collapsed;
                return;
            }

            if (textBoxHostingPanel.Children.Contains(_richTextBox) == true)
            {
                //text 파일 리치텍스트 파일
                _richText1.Background = _richTextBox.Document.Background;
                _richText1.Foreground = _richTextBox.Document.Foreground;

                _richText2.Background = _richTextBox.Document.Background;
                _richText2.Foreground = _richTextBox.Document.Foreground;

                FlowDocument fdoc = _richTextBox.Document;
                new InlineUIContainer(_tabTextMedia, fdoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader) == true)
            {
                //docx 파일
                FlowDocument fdoc = _docReader.Document;

                _richText1.Background = fdoc.Background;
                _richText1.Foreground = fdoc.Foreground;

                _richText2.Background = fdoc.Background;
                _richText2.Foreground = fdoc.Foreground;

                Paragraph para = new Paragraph();
                fdoc.Blocks.Add(para);
                para.Inlines.Add(_tabTextMedia);
            }

            // SetMediaText is reached only when a media source exists.
            SetMediaText();   //_popupStandard.xaml  최종 위치와 MediaElement 설정
        }

        private void DoImageInkCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Builds two image tabs and one ink tab, using the shared _image1 and _image2 fields
            // and the resource canvas inkImage.
            TabControl _tabImageInk = new TabControl();

            TabItem _imageInkItem1 = new TabItem();
            TabItem _imageInkItem2 = new TabItem();
            TabItem _imageInkItem3 = new TabItem();

            _image1 = new Image();
            _image2 = new Image();
            // inkImage is later used by SetInkImage, which is called with no arguments once the
            // panel is placed.
            inkImage = _mainWindow.Resources["TabInkImage"] as InkCanvas;

            // The menu item is disabled with no path here that enables it again.
            _tabImageInkMenu.IsEnabled = false;

            _imageInkItem1.Header = "Image 1";
            _imageInkItem2.Header = "Image 2";
            _imageInkItem3.Header = "Ink Note";

            _imageInkItem1.Content = _image1;
            _imageInkItem2.Content = _image2;
            _imageInkItem3.Content = inkImage;

            _tabImageInk.Items.Add(_imageInkItem1);
            _tabImageInk.Items.Add(_imageInkItem2);
            _tabImageInk.Items.Add(_imageInkItem3);

            SetTabControlShadow(_tabImageInk);

            // GetImage1 and GetImage2 are called one after the other, each given its own fresh
            // Image; neither result is checked.
            GetImage1(_image1);
            GetImage2(_image2);

            if (textBoxHostingPanel.Children.Contains(_richTextBox) == true)
            {
                //text 파일 리치텍스트 파일

                inkImage.Background = _richTextBox.Document.Background;

                FlowDocument fdoc = _richTextBox.Document;
                new InlineUIContainer(_tabImageInk, fdoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader) == true)
            {
                //docx 파일
                FlowDocument fdoc = _docReader.Document;

                inkImage.Background = fdoc.Background;

                Paragraph para = new Paragraph();
                fdoc.Blocks.Add(para);
                para.Inlines.Add(_tabImageInk);
            }

            // SetInkImage runs on every path once the host branches are done.
            SetInkImage();
        }

        private void DoImageTextCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Builds two image tabs and one text tab. This handler has no resource fields, menu
            // changes or Set* call.
            TabControl _tabImageText = new TabControl();

            TabItem _imageMediaItem1 = new TabItem();
            TabItem _imageMediaItem2 = new TabItem();
            TabItem _imageMediaItem3 = new TabItem();

            _image1 = new Image();
            _image2 = new Image();
            RichTextBox _richText = new RichTextBox();

            _imageMediaItem1.Header = "Image 1";
            _imageMediaItem2.Header = "Image 2";
            _imageMediaItem3.Header = "Text Note";

            _imageMediaItem1.Content = _image1;
            _imageMediaItem2.Content = _image2;
            _imageMediaItem3.Content = _richText;

            _tabImageText.Items.Add(_imageMediaItem1);
            _tabImageText.Items.Add(_imageMediaItem2);
            _tabImageText.Items.Add(_imageMediaItem3);

            SetTabControlShadow(_tabImageText);

            // Images are requested before the host check, so both file choices happen regardless
            // of which editor is hosted.
            GetImage1(_image1);
            GetImage2(_image2);

            if (textBoxHostingPanel.Children.Contains(_richTextBox) == true)
            {
                //text 파일 리치텍스트 파일
                _richText.Background = _richTextBox.Document.Background;
                _richText.Foreground = _richTextBox.Document.Foreground;

                FlowDocument fdoc = _richTextBox.Document;
                new InlineUIContainer(_tabImageText, fdoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader) == true)
            {
                //docx 파일
                FlowDocument fdoc = _docReader.Document;

                _richText.Background = fdoc.Background;
                _richText.Foreground = fdoc.Foreground;

                Paragraph para = new Paragraph();
                fdoc.Blocks.Add(para);
                para.Inlines.Add(_tabImageText);
            }
        }

        /// <summary>
        /// Builds two image tabs plus a media tab. The media controls come from resources and are
        /// set up by SetUIMediaImage before the tabs are filled.
        /// </summary>
        private void DoImageMediaCommand(object sender, ExecutedRoutedEventArgs e)
        {
            TabControl _tabImageMedia = new TabControl();

            TabItem _imageMediaItem1 = new TabItem();
            TabItem _imageMediaItem2 = new TabItem();
            TabItem _imageMediaItem3 = new TabItem();

            _image1 = new Image();
            _image2 = new Image();

            // Grid 생성
            gridImage = _mainWindow.Resources["TabGridImage"] as Grid;
            gridImage.Background = Brushes.Black;

            //Button 생성
            buttonImage = _mainWindow.Resources["ButtonImage"] as Button;

            // Button 생성
            changeImage = _mainWindow.Resources["ChangeImage"] as Button;

            mediaImage = _mainWindow.Resources["TabMediaImage"] as MediaElement;

            speedImage = _mainWindow.Resources["SpeedImage"] as Slider;

            SetUIMediaImage();  //_popupStandard.xaml

            // 그림자 설정
            SetTabControlShadow(_tabImageMedia); // UtilityMethods.cs

            _imageMediaItem1.Header = "Image 1";
            _imageMediaItem2.Header = "Image 2";
            _imageMediaItem3.Header = "Media";

            _imageMediaItem1.Content = _image1;
            _imageMediaItem2.Content = _image2;
            _imageMediaItem3.Content = gridImage;

            _tabImageMedia.Items.Add(_imageMediaItem1);
            _tabImageMedia.Items.Add(_imageMediaItem2);
            _tabImageMedia.Items.Add(_imageMediaItem3);

            _tabImageMediaMenu.IsEnabled = false;
            _tabImageMediaMenu.Visibility = Visibility.Collapsed;
            _tabImageMediaMenuRev.Visibility = Visibility.Visible;

            // Both images are requested before the player, so if no media source is chosen, the
            // two images already picked are thrown away with the panel.
            GetImage1(_image1);
            GetImage2(_image2);
            GetMediaImage(mediaImage);

            // 리소스 검사
            if (mediaImage.Source == null)
            {
                _tabImageMediaMenu.IsEnabled = true;
                _tabImageMediaMenu.Visibility = Visibility.Visible;
                _tabImageMediaMenuRev.Visibility = Visibility.Collapsed;
                // Returning here skips both insertion and SetMediaImage; the menu swap has already
                // been undone above.
                return;
            }

            if (textBoxHostingPanel.Children.Contains(_richTextBox) == true)
            {
                //text 파일 리치텍스트 파일
                FlowDocument fdoc = _richTextBox.Document;
                new InlineUIContainer(_tabImageMedia, fdoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader) == true)
            {
                //docx 파일
                FlowDocument fdoc = _docReader.Document;

                Paragraph para = new Paragraph();
                fdoc.Blocks.Add(para);
                para.Inlines.Add(_tabImageMedia);
            }

            // SetMediaImage runs only after a source was chosen.
            SetMediaImage();   //_popupStandard.xaml  최종 위치와 MediaElement 설정
        }

        private void DoMediaInkCommand(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void DoMediaTextCommand(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void DoMediaImageCommand(object sender, ExecutedRoutedEventArgs e)
        {

        }

        private void SetExpanderShadow(Expander _expander)
        {
            // The shadow is built on every call, but it is used only when the menu option is
            // checked.
            DropShadowBitmapEffect shadow = new DropShadowBitmapEffect();
            shadow.Softness = 1.0;
            shadow.ShadowDepth = 20.0;
            shadow.Opacity = 0.4;
            // 그림자 생성
            shadow.Freeze();

            // IsChecked is a nullable bool, so comparing with true treats both false and null as
            // unchecked.
            if (_dropShadowMenu.IsChecked == true)
            {
                // Freeze above makes the effect unmodifiable, so this expander cannot change it
                // afterwards.
                _expander.BitmapEffect = shadow;   //메뉴에서 체크되면 그림자 설정
            }
        }

        private void DoExpInkCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Creates a collapsed expander that holds the resource ink canvas. Its menu item is
            // disabled, and no path here enables it again.
            Expander _expInk = new Expander(); //Expander 생성

            // expInkStandard is a shared field that SetExpInkStandard reads after insertion.
            expInkStandard = _mainWindow.Resources["ExpInkStandard"] as InkCanvas;

            _expInkMenu.IsEnabled = false;

            // The expander starts collapsed, so only its header shows in the document until the
            // user opens it.
            _expInk.IsExpanded = false;

            _expInk.Content = expInkStandard;   // 삽입한 컨트롤

            SetExpanderShadow(_expInk);  //그림자 설정

            if (textBoxHostingPanel.Children.Contains(_richTextBox) == true)
            {
                //text 파일 리치텍스트 파일
                expInkStandard.Background = _richTextBox.Document.Background;

                FlowDocument fdoc = _richTextBox.Document;
                // The expander is placed inline at the SelectionStart symbol offset, just as the
                // tab panels are.
                new InlineUIContainer(_expInk, fdoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader) == true)
            {
                //docx 파일
                FlowDocument fdoc = _docReader.Document;

                // In the docx branch the canvas still takes the reader document's background
                // before being appended at the end.
                expInkStandard.Background = fdoc.Background;

                Paragraph para = new Paragraph();
                fdoc.Blocks.Add(para);
                para.Inlines.Add(_expInk);
            }

            // SetExpInkStandard runs on every path, even when no editor is hosted and nothing was
            // inserted.
            SetExpInkStandard();   //최종 그리드 크기
        }

        private void DoExpTextCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Creates a collapsed expander that holds a fresh RichTextBox. No resource, menu or
            // follow-up helper is involved, so it can be inserted any number of times.
            Expander _expText = new Expander(); //Expander 생성

            RichTextBox _richText = new RichTextBox(); //text


            _expText.IsExpanded = false;

            _expText.Content = _richText;   // 삽입한 컨트롤

            SetExpanderShadow(_expText);  //그림자 설정

            if (textBoxHostingPanel.Children.Contains(_richTextBox) == true)
            {
                //text 파일 리치텍스트 파일 
                _richText.Background = _richTextBox.Document.Background;
                _richText.Foreground = _richTextBox.Document.Foreground;

                FlowDocument fdoc = _richTextBox.Document;
                // The expander is placed inline at SelectionStart, counted in symbols from the
                // start of the editor document.
                new InlineUIContainer(_expText, fdoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader) == true)
            {
                //docx 파일
                FlowDocument fdoc = _docReader.Document;

                _richText.Background = fdoc.Background;
                _richText.Foreground = fdoc.Foreground;

                // The docx reader always receives the expander in a new last paragraph.
                Paragraph para = new Paragraph();
                fdoc.Blocks.Add(para);
                para.Inlines.Add(_expText);
            }
        }
    }
}
