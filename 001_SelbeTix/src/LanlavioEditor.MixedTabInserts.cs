/*
 * Builds composite note widgets and inserts them into whichever document view the editor is
 * currently hosting. The tab handlers assemble a TabControl from three or four tabs of ink, text,
 * image or media content, and the expander handlers wrap a single such control in a collapsed
 * Expander. Content is either created fresh or fetched from _mainWindow.Resources, usually given
 * the host FlowDocument's colors, and then placed either inline at offset SelectionStart in
 * _richTextBox or in a new paragraph appended to the _docReader document. Media handlers disable
 * their menu entries first (most also swap in an alternate), call a Get* method, and restore the
 * menu and stop when no Source results. Fields such as _image1, _image2 and the resource-backed
 * grids and canvases are reassigned on each call before the Get* and Set* methods run.
 */
namespace SelbeTix
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Documents;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Effects;
    using System.Windows.Controls.Primitives;

    public partial class LanlavioEditor : Window
    {
        // Инициализация встроенных функций для компонентов "Мультиинструментов".

        private void DoAllOneCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Assembles the four-tab panel of media, image, text and ink. The media tab shows the
            // resource grid and the ink tab the resource canvas, while the image and the rich text
            // box are new on each call; the media source decides further down whether anything is
            // inserted at all.
            TabControl tabControl = new TabControl();
            TabItem tabItemMedia = new TabItem();
            TabItem tabItemImage = new TabItem();
            TabItem tabItemText = new TabItem();
            TabItem tabItemInk = new TabItem();
            // The field holds the object stored under "TabGridAll". If that resource is a single
            // shared instance, every call works on the same element.
            gridAll = (Grid)_mainWindow.Resources["TabGridAll"];
            // Setting the background here changes the resource object itself, so the black fill
            // stays on that grid beyond this one panel.
            gridAll.Background = Brushes.Black;
            buttonAll = (Button)_mainWindow.Resources["ButtonAll"];
            changeAll = (Button)_mainWindow.Resources["ChangeAll"];  
            mediaAll = (MediaElement)_mainWindow.Resources["TabMediaAll"];
            speedAll = (Slider)_mainWindow.Resources["SpeedAll"];
            // SetUIMediaAll takes no arguments and is called after gridAll, buttonAll, changeAll,
            // mediaAll and speedAll have all been read from the resources above.
            SetUIMediaAll();
            SetTabControlShadow(tabControl);
            // Replacing _image1 makes the field point at this panel's image; an image placed by an
            // earlier command keeps its own tab but is no longer reachable through the field.
            _image1 = new Image();
            RichTextBox richTextBox = new RichTextBox();
            inkAll = (InkCanvas)_mainWindow.Resources["TabInkAll"];
            tabItemMedia.Header = "Media";
            tabItemImage.Header = "Image";
            tabItemText.Header = "Text Note";
            tabItemInk.Header = "Ink Note";
            tabItemMedia.Content = gridAll;
            tabItemImage.Content = _image1;
            tabItemText.Content = richTextBox;
            tabItemInk.Content = inkAll;
            // Tabs are added in this order, so the panel lists Media, Image, Text Note and Ink
            // Note in that sequence and index 0 is the media tab.
            tabControl.Items.Add(tabItemMedia);
            tabControl.Items.Add(tabItemImage);
            tabControl.Items.Add(tabItemText);
            tabControl.Items.Add(tabItemInk);
             // The menu switch happens before the source check below, which undoes it when no
             // media was picked and the method returns without inserting anything.
             _tabMediaMenuAll.IsEnabled = false;
            _tabMediaMenuAll.Visibility = Visibility.Collapsed;
            _tabMediaMenuAllRev.Visibility = Visibility.Visible;
            // The media element and the image are already set as tab content, so whatever
            // GetMediaAll and GetImage1 load into them appears in the panel without reassigning
            // the tabs.
            GetMediaAll(mediaAll);
            GetImage1(_image1);
            // Only the media source is checked; the image's state has no effect on whether the
            // panel is inserted.
            if(mediaAll.Source == null)
            {
                _tabMediaMenuAll.IsEnabled = true;
                _tabMediaMenuAll.Visibility = Visibility.Visible;
                _tabMediaMenuAllRev.Visibility = Visibility.Collapsed;
                return;
            }

            // The host view is chosen by which control sits in textBoxHostingPanel: the rich text
            // editor is checked first, so if both were present the inline path wins; if neither
            // is, nothing is inserted but SetMediaAll and SetInkAll still run.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                
                // The nested text box and ink canvas take the host document's background and
                // foreground so they match the page they sit in; the brushes are copied at
                // insertion time rather than bound, so later color changes to the document do not
                // reach them.
                richTextBox.Background = _richTextBox.Document.Background;
                richTextBox.Foreground = _richTextBox.Document.Foreground;
                inkAll.Background = this._richTextBox.Document.Background;            
 
                // The InlineUIContainer constructor that takes a TextPointer inserts the new
                // container at that position itself, which is why containerUIElement is not used
                // again. GetPositionAtOffset counts symbols from ContentStart, element start and
                // end tags included, so in a document holding one paragraph with one run of text,
                // offset 2 lies just before the first character. It returns null when the offset
                // falls outside the content, and the container is then created without being
                // placed.
                FlowDocument flowDoc = this._richTextBox.Document;

                // Вставляем в текущий документ по выбору
                InlineUIContainer containerUIElement = new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            // Кроме того - есть ограничение в виде подключения читателя. Значит вставка возможна только в виде параграфа.
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                // This branch requires the reader's document to be a FlowDocument: the as-cast
                // yields null for any other document type, and the next line would then throw a
                // NullReferenceException.
                FlowDocument flowDoc = this._docReader.Document as FlowDocument;
                richTextBox.Background = flowDoc.Background;
                richTextBox.Foreground = flowDoc.Foreground;
                inkAll.Background = flowDoc.Background;
                // Создаём и добавляем ведущий объект - Параграф
                Paragraph paragraph = new Paragraph();
                // The paragraph is appended after the last existing block, so in the reader the
                // panel always lands at the end of the document and SelectionStart plays no part.
                flowDoc.Blocks.Add(paragraph);

                // Adding a UIElement to Inlines wraps it in an InlineUIContainer, the same kind of
                // element the editor branch builds explicitly.
                paragraph.Inlines.Add(tabControl);
            }
            // These calls follow a successful source check and run after either branch, or after
            // neither when no known view is hosted.
            SetMediaAll();
            SetInkAll();
        }  

       

        // Медиа Красок
        private void DoInkTextCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Builds a panel of two ink canvases and one text note entirely from new controls, so
            // no resource, menu item or media source is involved.
            TabControl tabControl = new TabControl();
            TabItem tabItemInk1 = new TabItem();
            TabItem tabItemInk2 = new TabItem();
            TabItem tabItemText = new TabItem();           
            InkCanvas inkCanvas1 = new InkCanvas();
            InkCanvas inkCanvas2 = new InkCanvas();
            RichTextBox richTextBox = new RichTextBox();

            tabItemInk1.Header = "Ink Note 1";
            tabItemInk2.Header = "Ink Note 2";
            tabItemText.Header = "Text Note";
            tabItemInk1.Content = inkCanvas1;
            tabItemInk2.Content = inkCanvas2;
            tabItemText.Content = richTextBox;
            tabControl.Items.Add(tabItemInk1);
            tabControl.Items.Add(tabItemInk2);
            tabControl.Items.Add(tabItemText);

            // The editor branch returns after inserting, so the reader check below runs only when
            // the editor is not hosted; with nothing following, this has the same effect as
            // else-if.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Both canvases and the text box take the host document's colors; a canvas gets
                // only a background, since InkCanvas has no Foreground property.
                inkCanvas1.Background = _richTextBox.Document.Background;
                inkCanvas2.Background = _richTextBox.Document.Background;
                richTextBox.Background = _richTextBox.Document.Background;
                richTextBox.Foreground = _richTextBox.Document.Foreground;
                FlowDocument flowDoc = this._richTextBox.Document;

                InlineUIContainer containerUIElement = new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(SelectionStart));
                return;
            }

            if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDoc = this._docReader.Document as FlowDocument;
                inkCanvas1.Background = flowDoc.Background;
                inkCanvas2.Background = flowDoc.Background;
                richTextBox.Background = flowDoc.Background;
                richTextBox.Foreground = flowDoc.Foreground;
                Paragraph paragraph = new Paragraph();
                flowDoc.Blocks.Add(paragraph);

                paragraph.Inlines.Add(tabControl);
            }              
        }  

        private void DoInkImageCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Two new ink canvases plus a new image that replaces _image1; GetImage1 fills it
            // before the host check, and nothing here tests what it set, so the panel is inserted
            // either way.
            TabControl tabControl = new TabControl();
            TabItem tabItemInk1 = new TabItem();
            TabItem tabItemInk2 = new TabItem();
            TabItem tabItemImage = new TabItem();
            InkCanvas inkCanvas1 = new InkCanvas();
            InkCanvas inkCanvas2 = new InkCanvas();
            _image1 = new Image();

            tabItemInk1.Header = "Ink Note 1";
            tabItemInk2.Header = "Ink Note 2";
            tabItemImage.Header = "Image";
            tabItemInk1.Content = inkCanvas1;
            tabItemInk2.Content = inkCanvas2;
            tabItemImage.Content = _image1;
            tabControl.Items.Add(tabItemInk1);
            tabControl.Items.Add(tabItemInk2);
            tabControl.Items.Add(tabItemImage);
            
            GetImage1(_image1);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Image has no Background property, so only the two canvases take the document
                // color.
                inkCanvas1.Background = _richTextBox.Document.Background;
                inkCanvas2.Background = _richTextBox.Document.Background;                
                FlowDocument flowDoc = this._richTextBox.Document;

                InlineUIContainer containerUIElement = new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(SelectionStart));
                return;
            }

            if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDoc = this._docReader.Document as FlowDocument;
                inkCanvas1.Background = flowDoc.Background;
                inkCanvas2.Background = flowDoc.Background;
                Paragraph paragraph = new Paragraph();
                flowDoc.Blocks.Add(paragraph);

                paragraph.Inlines.Add(tabControl);
            }
        }  

       private void DoInkMediaCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Builds two new ink canvases plus a media tab whose grid and media element both come
            // from window resources; the media element is added into the grid before the grid
            // becomes the tab's content.
            TabControl tabControl = new TabControl();
            TabItem tabItemInk1 = new TabItem();
            TabItem tabItemInk2 = new TabItem();
            TabItem tabItemMedia = new TabItem();
            InkCanvas inkCanvas1 = new InkCanvas();
            InkCanvas inkCanvas2 = new InkCanvas();
            
            // As with the other resource lookups, gridInk is the stored resource object.
            gridInk = (Grid)_mainWindow.Resources["TabGridInk"];
            mediaInk = (MediaElement)_mainWindow.Resources["TabMediaInk"];
            gridInk.Children.Add(mediaInk);
            
            tabItemInk1.Header = "Ink Note 1";
            tabItemInk2.Header = "Ink Note 2";
            tabItemMedia.Header = "Media";
            tabItemInk1.Content = inkCanvas1;
            tabItemInk2.Content = inkCanvas2;
            tabItemMedia.Content = gridInk;
            tabControl.Items.Add(tabItemInk1);
            tabControl.Items.Add(tabItemInk2);
            tabControl.Items.Add(tabItemMedia);

            // Unlike the other media handlers, this one only disables _tabInkMediaMenu and swaps
            // in no alternate menu item; after a successful insert the item stays disabled.
            _tabInkMediaMenu.IsEnabled = false;

            // GetMediaInk works on the same mediaInk object that now sits inside gridInk, so a
            // loaded source shows up in the media tab.
            GetMediaInk(mediaInk);
            // Without a media source the method returns before inserting and before SetMediaInk,
            // and _tabInkMediaMenu is enabled again.
            if(mediaInk.Source == null)
            {
                _tabInkMediaMenu.IsEnabled = true;
                return;
            }

            // Colors are copied only to the canvases here; the media grid keeps whatever
            // background the resource defines, since this method sets none.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                inkCanvas1.Background = _richTextBox.Document.Background;
                inkCanvas2.Background = _richTextBox.Document.Background;
                FlowDocument flowDoc = this._richTextBox.Document;

                InlineUIContainer containerUIElement = new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            // Кроме того - есть ограничение в виде подключения читателя. Значит вставка возможна только в виде параграфа.
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDoc = this._docReader.Document as FlowDocument;
                inkCanvas1.Background = flowDoc.Background;
                inkCanvas2.Background = flowDoc.Background;               
                // Создаём и добавляем ведущий объект - Параграф
                Paragraph paragraph = new Paragraph();
                flowDoc.Blocks.Add(paragraph);

                paragraph.Inlines.Add(tabControl);
            }
            // SetMediaInk runs only once a source was found, after the panel is inserted or, if no
            // known view is hosted, without any insert.
            SetMediaInk();
        }  

        private void DoTextInkCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Builds two new text notes plus the ink canvas stored under "TabInkText"; unlike the
            // media handlers it has no early exit, and _tabTextInkMenu, disabled just below, is
            // not enabled again in this method.
            TabControl tabControl = new TabControl();
            TabItem tabItemText1 = new TabItem();
            TabItem tabItemText2 = new TabItem();
            TabItem tabItemInk = new TabItem();
            RichTextBox richTextBox1 = new RichTextBox();
            RichTextBox richTextBox2 = new RichTextBox();
            inkText = (InkCanvas)_mainWindow.Resources["TabInkText"];
            this._tabTextInkMenu.IsEnabled = false;

            tabItemText1.Header = "Text Note 1";
            tabItemText2.Header = "Text Note 2";
            tabItemInk.Header = "Ink Note";
            tabItemText1.Content = richTextBox1;
            tabItemText2.Content = richTextBox2;
            tabItemInk.Content = inkText;
            tabControl.Items.Add(tabItemText1);
            tabControl.Items.Add(tabItemText2);
            tabControl.Items.Add(tabItemInk);
            
            // SetTabControlShadow is applied here and in most other tab handlers, but not in the
            // three ink-first handlers above.
            SetTabControlShadow(tabControl);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {   
                
                // Each text box copies both colors, while the ink canvas takes only the
                // background; because inkText is the resource object, that background outlives
                // this panel.
                richTextBox1.Background = _richTextBox.Document.Background;
                richTextBox1.Foreground = _richTextBox.Document.Foreground;
                richTextBox2.Background = _richTextBox.Document.Background;
                richTextBox2.Foreground = _richTextBox.Document.Foreground;
				inkText.Background = this._richTextBox.Document.Background;
               	
                FlowDocument flowDoc = this._richTextBox.Document;

                // Вставляем в текущий документ по выбору
                InlineUIContainer containerUIElement = new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDoc = this._docReader.Document as FlowDocument;
                richTextBox1.Background = flowDoc.Background;
                richTextBox1.Foreground = flowDoc.Foreground;
                richTextBox2.Background = flowDoc.Background;
                richTextBox2.Foreground = flowDoc.Foreground;
                inkText.Background = flowDoc.Background;
                
                // Создаём и добавляем ведущий объект - Параграф
                Paragraph paragraph = new Paragraph();
                flowDoc.Blocks.Add(paragraph);

                paragraph.Inlines.Add(tabControl);
            }

            // SetInkText runs on every call after the branches, whether or not a panel was
            // inserted.
            SetInkText(); 
        }

        private void DoTextImageCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Two new text notes and a new image that replaces _image1; no resource, menu item or
            // source check is involved.
            TabControl tabControl = new TabControl();
            TabItem tabItemText1 = new TabItem();
            TabItem tabItemText2 = new TabItem();
            TabItem tabItemImage = new TabItem();
            RichTextBox richTextBox1 = new RichTextBox();
            RichTextBox richTextBox2 = new RichTextBox();
            _image1 = new Image();

            tabItemText1.Header = "Text Note 1";
            tabItemText2.Header = "Text Note 2";
            tabItemImage.Header = "Image";
            tabItemText1.Content = richTextBox1;
            tabItemText2.Content = richTextBox2;
            tabItemImage.Content = _image1;
            tabControl.Items.Add(tabItemText1);
            tabControl.Items.Add(tabItemText2);
            tabControl.Items.Add(tabItemImage);

            SetTabControlShadow(tabControl);            
            // GetImage1 is called after the tab and shadow setup and before the host check; its
            // outcome is not tested, so insertion proceeds regardless.
            GetImage1(_image1);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {   
                richTextBox1.Background = _richTextBox.Document.Background;
                richTextBox1.Foreground = _richTextBox.Document.Foreground;
                richTextBox2.Background = _richTextBox.Document.Background;
                richTextBox2.Foreground = _richTextBox.Document.Foreground;
               	
                FlowDocument flowDoc = this._richTextBox.Document;

                // Вставляем в текущий документ по выбору
                InlineUIContainer containerUIElement = new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(SelectionStart));
                return;
            }
            
            if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDoc = this._docReader.Document as FlowDocument;
                richTextBox1.Background = flowDoc.Background;
                richTextBox1.Foreground = flowDoc.Foreground;
                richTextBox2.Background = flowDoc.Background;
                richTextBox2.Foreground = flowDoc.Foreground;
                
                // Создаём и добавляем ведущий объект - Параграф
                Paragraph paragraph = new Paragraph();
                flowDoc.Blocks.Add(paragraph);

                paragraph.Inlines.Add(tabControl);
            }
        }

        /// <summary>
        /// Builds a panel of two text notes and a media tab taken from the "TabGridText" resource.
        /// The slider and buttons are prepared by SetUIMediaText before insertion.
        /// </summary>
        private void DoTextMediaCommand(object sender, ExecutedRoutedEventArgs e)
        {
            TabControl tabControl = new TabControl();
            TabItem tabItemText1 = new TabItem();
            TabItem tabItemText2 = new TabItem();
            TabItem tabItemMedia = new TabItem();
            RichTextBox richTextBox1 = new RichTextBox();
            RichTextBox richTextBox2 = new RichTextBox();
            gridText = (Grid)_mainWindow.Resources["TabGridText"];
            // As in DoAllOneCommand, the black fill is set on the resource grid itself and stays
            // there.
            gridText.Background = Brushes.Black;
            buttonText = (Button)_mainWindow.Resources["ButtonText"];
            changeText = (Button)_mainWindow.Resources["ChangeText"];
            mediaText = (MediaElement)_mainWindow.Resources["TabMediaText"];
            speedText = (Slider)_mainWindow.Resources["SpeedText"];
            // SetUIMediaText runs after all five text-media fields have been read from the
            // resources.
            SetUIMediaText();
            SetTabControlShadow(tabControl);

            tabItemText1.Header = "Text Note 1";
            tabItemText2.Header = "Text Note 2";
            tabItemMedia.Header = "Media";
            tabItemText1.Content = richTextBox1;
            tabItemText2.Content = richTextBox2;
            tabItemMedia.Content = gridText;
            
            tabControl.Items.Add(tabItemText1);
            tabControl.Items.Add(tabItemText2);
            tabControl.Items.Add(tabItemMedia);

            // The menu item is disabled and replaced by _tabTextMediaMenuRev before GetMediaText
            // runs; after a successful insert the alternate item remains the visible one.
            _tabTextMediaMenu.IsEnabled = false;
            _tabTextMediaMenu.Visibility = Visibility.Collapsed;
            _tabTextMediaMenuRev.Visibility = Visibility.Visible;

            GetMediaText(mediaText);
            // When GetMediaText leaves Source null, nothing is inserted and SetMediaText is
            // skipped. The menu changes above are undone.
            if(mediaText.Source == null)
            {
                _tabTextMediaMenu.IsEnabled = true;
                _tabTextMediaMenu.Visibility = Visibility.Visible;
                _tabTextMediaMenuRev.Visibility = Visibility.Collapsed;
                return;
            }

            // Only the two text boxes take the document colors; the media grid keeps the black
            // fill set above.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {   
                richTextBox1.Background = _richTextBox.Document.Background;
                richTextBox1.Foreground = _richTextBox.Document.Foreground;
                richTextBox2.Background = _richTextBox.Document.Background;
                richTextBox2.Foreground = _richTextBox.Document.Foreground;
                FlowDocument flowDoc = this._richTextBox.Document;

                // Вставляем в текущий документ по выбору
                InlineUIContainer containerUIElement = new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDoc = this._docReader.Document as FlowDocument;
                richTextBox1.Background = flowDoc.Background;
                richTextBox1.Foreground = flowDoc.Foreground;
                richTextBox2.Background = flowDoc.Background;
                richTextBox2.Foreground = flowDoc.Foreground;
                // Создаём и добавляем ведущий объект - Параграф
                Paragraph paragraph = new Paragraph();
                flowDoc.Blocks.Add(paragraph);

                paragraph.Inlines.Add(tabControl);
            }
            // SetMediaText follows the insert and, like the other trailing Set* calls, also runs
            // when neither view matched.
            SetMediaText();
        }

        // Медиа картинок
        private void DoImageInkCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Two new images replace both _image1 and _image2, and the ink tab uses the
            // "TabInkImage" resource canvas; _tabImageInkMenu is disabled and not enabled again in
            // this method.
            TabControl tabControl = new TabControl();
            TabItem tabItemImage1 = new TabItem();
            TabItem tabItemImage2 = new TabItem();
            TabItem tabItemInk = new TabItem();
            _image1 = new Image();            
            _image2 = new Image();
            inkImage = (InkCanvas)_mainWindow.Resources["TabInkImage"];
            this._tabImageInkMenu.IsEnabled = false;

            tabItemImage1.Header = "Image 1";
            tabItemImage2.Header = "Image 2";
            tabItemInk.Header = "Ink Note";
            tabItemImage1.Content = _image1;
            tabItemImage2.Content = _image2;          
            tabItemInk.Content = inkImage;      
            tabControl.Items.Add(tabItemImage1);
            tabControl.Items.Add(tabItemImage2);
            tabControl.Items.Add(tabItemInk);

            SetTabControlShadow(tabControl);            
            // Both images are filled by their own Get* calls before the host check; neither result
            // is tested.
            GetImage1(_image1);
            GetImage2(_image2);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Only the ink canvas has a background to set; the images have none.
                inkImage.Background = _richTextBox.Document.Background;             
                FlowDocument flowDoc = this._richTextBox.Document;

                // Вставляем в текущий документ по выбору
                InlineUIContainer containerUIElement = new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDoc = this._docReader.Document as FlowDocument;
                inkImage.Background = flowDoc.Background;                
                
                // Создаём и добавляем ведущий объект - Параграф
                Paragraph paragraph = new Paragraph();
                flowDoc.Blocks.Add(paragraph);

                paragraph.Inlines.Add(tabControl);
            }
            // SetInkImage runs after the branches on every call, including when nothing was
            // inserted.
            SetInkImage();
        }

        private void DoImageTextCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Two new images and a new text note; the editor branch returns, the reader branch is
            // reached only when the editor is absent, and no menu state changes.
            TabControl tabControl = new TabControl();
            TabItem tabItemImage1 = new TabItem();
            TabItem tabItemImage2 = new TabItem();
            TabItem tabItemText = new TabItem();
            _image1 = new Image();            
            _image2 = new Image();
            RichTextBox richTextBox = new RichTextBox();
            
            tabItemImage1.Header = "Image 1";
            tabItemImage2.Header = "Image 2";
            tabItemText.Header = "Text Note";
            tabItemImage1.Content = _image1;
            tabItemImage2.Content = _image2;          
            tabItemText.Content = richTextBox;      
            tabControl.Items.Add(tabItemImage1);
            tabControl.Items.Add(tabItemImage2);
            tabControl.Items.Add(tabItemText);

            SetTabControlShadow(tabControl);            
            GetImage1(_image1);
            GetImage2(_image2);            

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {               
                richTextBox.Background = _richTextBox.Document.Background;
                richTextBox.Foreground = _richTextBox.Document.Foreground;
                FlowDocument flowDoc = this._richTextBox.Document;

                // Вставляем в текущий документ по выбору
                InlineUIContainer containerUIElement = new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(SelectionStart));
                return;
            }

            if (textBoxHostingPanel.Children.Contains(_docReader))
            {                
                FlowDocument flowDoc = this._docReader.Document as FlowDocument;
                richTextBox.Background = flowDoc.Background;
                richTextBox.Foreground = flowDoc.Foreground;                
                // Создаём и добавляем ведущий объект - Параграф
                Paragraph paragraph = new Paragraph();
                flowDoc.Blocks.Add(paragraph);

                paragraph.Inlines.Add(tabControl);
            }
        }

        private void DoImageMediaCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Two new images plus the media grid, buttons, media element and slider read from the
            // image-media resources; the image fields are overwritten before the media check, so
            // they change even when the method returns early.
            TabControl tabControl = new TabControl();
            TabItem tabItemImage1 = new TabItem();
            TabItem tabItemImage2 = new TabItem();
            TabItem tabItemMedia = new TabItem();
            _image1 = new Image();            
            _image2 = new Image();
            gridImage = (Grid)_mainWindow.Resources["TabGridImage"];
            gridImage.Background = Brushes.Black;
            buttonImage = (Button)_mainWindow.Resources["ButtonImage"];
            changeImage = (Button)_mainWindow.Resources["ChangeImage"];
            mediaImage = (MediaElement)_mainWindow.Resources["TabMediaImage"];
            speedImage = (Slider)_mainWindow.Resources["SpeedImage"] ;
            SetUIMediaImage();
            SetTabControlShadow(tabControl);

            tabItemImage1.Header = "Image 1";
            tabItemImage2.Header = "Image 2";
            tabItemMedia.Header = "Media";
            tabItemImage1.Content = _image1;
            tabItemImage2.Content = _image2;          
            tabItemMedia.Content = gridImage;      
            tabControl.Items.Add(tabItemImage1);
            tabControl.Items.Add(tabItemImage2);
            tabControl.Items.Add(tabItemMedia);

           // The menu is disabled and swapped for _tabImageMediaMenuRev before any Get* call, and
           // only a missing media source restores it.
           _tabImageMediaMenu.IsEnabled = false;
            _tabImageMediaMenu.Visibility = Visibility.Collapsed;
            _tabImageMediaMenuRev.Visibility = Visibility.Visible;
            // GetImage1 and GetImage2 are called before the media source is read, so both run even
            // on the path that stops without inserting.
            GetImage1(_image1);
            GetImage2(_image2);
            GetMediaImage(mediaImage);
            if(mediaImage.Source == null)
            {
                _tabImageMediaMenu.IsEnabled = true;
                _tabImageMediaMenu.Visibility = Visibility.Visible;
                _tabImageMediaMenuRev.Visibility = Visibility.Collapsed;
                return;
            }

            // This handler copies no colors in either branch: the images have no background and
            // the media grid was set to black above.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {               
                FlowDocument flowDoc = this._richTextBox.Document;

                // Вставляем в текущий документ по выбору
                InlineUIContainer containerUIElement = new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }

            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {                                
                FlowDocument flowDoc = this._docReader.Document as FlowDocument;  
                // Создаём и добавляем ведущий объект - Параграф
                Paragraph paragraph = new Paragraph();
                flowDoc.Blocks.Add(paragraph);

                paragraph.Inlines.Add(tabControl);
            }
            // SetMediaImage runs after the branches once a source exists, like the other trailing
            // setup calls.
            SetMediaImage();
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

        /// <summary>
        /// Builds a frozen drop shadow and attaches it to the expander only when _dropShadowMenu is
        /// checked; IsChecked is a nullable bool, so a null state counts as unchecked and leaves
        /// the expander without an effect.
        /// </summary>
        private void SetExpanderShadow(Expander _expander)
{
	
			// The effect is created on every call, whether or not it is applied below.
			System.Windows.Media.Effects.DropShadowBitmapEffect myDropShadowEffect = new System.Windows.Media.Effects.DropShadowBitmapEffect();
			// Softness 1.0 is the top of its 0 to 1 range, the most blurred edge; the shadow is
			// offset by 20 pixels and drawn at 40 percent opacity.
			myDropShadowEffect.Softness = 1.0;
			myDropShadowEffect.ShadowDepth = 20;
			myDropShadowEffect.Opacity = 0.4;
			// Freezing makes the effect read-only, so it cannot be modified after this point.
			myDropShadowEffect.Freeze();
			if(this._dropShadowMenu.IsChecked == true)
			{    
				_expander.BitmapEffect = myDropShadowEffect;
			}                           
}
        
        private void DoExpInkCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Wraps the "ExpInkStandard" resource canvas in an expander; _expInkMenu is disabled
            // and not enabled again in this method, and SetExpInkStandard runs at the end whether
            // or not a view matched.
            Expander expander = new Expander();
            expInkStandard = (InkCanvas)_mainWindow.Resources["ExpInkStandard"];
            this._expInkMenu.IsEnabled = false;
            // The expander is inserted collapsed, showing only its toggle until the user opens it.
            expander.IsExpanded = false;
            expander.Content = expInkStandard;
            SetExpanderShadow(expander);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {                                                                           
                // Only the background is copied, since InkCanvas has no Foreground; as a resource
                // object the canvas keeps this color afterwards.
                expInkStandard.Background = _richTextBox.Document.Background;
                FlowDocument flowDoc = this._richTextBox.Document;

                // Вставляем в текущий документ по выбору
                InlineUIContainer containerUIElement = new InlineUIContainer(expander, flowDoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            // Кроме того - есть ограничение в виде подключения читателя. Значит вставка возможна только в виде параграфа.
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDoc = this._docReader.Document as FlowDocument;
                expInkStandard.Background = flowDoc.Background;

                // Создаём и добавляем ведущий объект - Параграф
                Paragraph paragraph = new Paragraph();
                flowDoc.Blocks.Add(paragraph);

                paragraph.Inlines.Add(expander);
            }
            SetExpInkStandard();
        }

        private void DoExpTextCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // A new rich text box in a collapsed expander; no resource or menu item is touched,
            // and the editor branch returns, so the reader check runs only when the editor is
            // absent.
            Expander expander = new Expander();
            RichTextBox richTextBox = new RichTextBox();
            expander.IsExpanded = false;
            expander.Content = richTextBox;
            SetExpanderShadow(expander);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                richTextBox.Background = _richTextBox.Document.Background;
                richTextBox.Foreground = _richTextBox.Document.Foreground;
                FlowDocument flowDoc = this._richTextBox.Document;

                // Вставляем в текущий документ по выбору
                InlineUIContainer containerUIElement = new InlineUIContainer(expander, flowDoc.ContentStart.GetPositionAtOffset(SelectionStart));
                return;
            }
            // Кроме того - есть ограничение в виде подключения читателя. Значит вставка возможна только в виде параграфа.
            if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument flowDoc = this._docReader.Document as FlowDocument;
                richTextBox.Background = flowDoc.Background;
                richTextBox.Foreground = flowDoc.Foreground;

                // Создаём и добавляем ведущий объект - Параграф
                Paragraph paragraph = new Paragraph();
                flowDoc.Blocks.Add(paragraph);

                paragraph.Inlines.Add(expander);
            }
        }

        private void DoExpImageCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // A new image replaces _image1 and is filled by GetImage1 before the host check; no
            // colors are copied because Image has no Background, and the result of GetImage1 is
            // not tested.
            Expander expander = new Expander();
            _image1 = new Image();                      
            expander.IsExpanded = false;
            expander.Content = _image1;
            SetExpanderShadow(expander);
            GetImage1(_image1);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {               
                FlowDocument flowDoc = this._richTextBox.Document;

                // Вставляем в текущий документ по выбору
                InlineUIContainer containerUIElement = new InlineUIContainer(expander, flowDoc.ContentStart.GetPositionAtOffset(SelectionStart));
                return;
            }

            if (textBoxHostingPanel.Children.Contains(_docReader))
            {                                
                FlowDocument flowDoc = this._docReader.Document as FlowDocument;
                
                // Создаём и добавляем ведущий объект - Параграф
                Paragraph paragraph = new Paragraph();
                flowDoc.Blocks.Add(paragraph);

                paragraph.Inlines.Add(expander);
            }
        }
    }
}
