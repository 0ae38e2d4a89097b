/*
 * Command handlers build WPF elements (a media player grid, ink canvases, rich text boxes, a check
 * box and tab controls) and place each one in whichever editor is currently a child of
 * textBoxHostingPanel. With the rich text box, the element goes in at the offset held by
 * SelectionStart. With the document reader, it goes into a new paragraph at the end of the
 * document. The media and single-canvas ink commands reuse elements taken from the main window's
 * resources, disable their own menu entries and then call a matching Set method. The background
 * commands replace the document background with an image or video brush, and _dropShadowMenu
 * decides whether a soft drop shadow is added.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace SelbeTix
{
    public partial class LanlavioEditor : System.Windows.Window
    {
        //this is to show media
        private void DoMediaCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The field holds the instance from the window's resources, so every insert reuses
            // that one element unless the resource is declared non-shared.
            gridStandard = (Grid)_mainWindow.Resources["GridStandard"];
            // A black grid sits behind the player, so any area the video does not cover shows as
            // black rather than the document colour.
            gridStandard.Background = System.Windows.Media.Brushes.Black;

            buttonStandard = (Button)_mainWindow.Resources["ButtonStandard"];

            changeStandard = (Button)_mainWindow.Resources["ChangeStandard"];

            mediaStandard = (MediaElement)_mainWindow.Resources["MediaStandard"];

            speedStandard = (Slider)_mainWindow.Resources["SpeedStandard"];

            // SetUIMediaStandard runs only after all five fields point at this call's resource
            // instances, so it works on the same objects that get inserted.
            this.SetUIMediaStandard();

            // Both media entries stay disabled from here on, unless the else branch below turns
            // them back on because no source was chosen.
            this._mediaMenu.IsEnabled = false;
            this.MediaBar.IsEnabled = false;

            // The two media menu entries swap visibility, so only one of them shows at a time.
            this._mediaMenu.Visibility = Visibility.Collapsed;
            this._mediaMenuRev.Visibility = Visibility.Visible;

            // Softness 1 is the top of its 0-to-1 range and gives the blurriest edge, ShadowDepth
            // 20 moves the shadow 20 device-independent units away, and Opacity 0.4 makes it 40%
            // opaque. Every shadow in this file uses these same three values.
            DropShadowBitmapEffect shadow = new DropShadowBitmapEffect();
            shadow.Softness = 1;
            shadow.ShadowDepth = 20;
            shadow.Opacity = 0.4;

            //Freezing the effect to speed up rendering. This also saves memory
            shadow.Freeze();

            // IsChecked is a nullable bool, so comparing with true treats both unchecked and
            // indeterminate as no shadow. The shadow is set before the Source test, so it stays on
            // the shared grid even when nothing is inserted.
            if (this._dropShadowMenu.IsChecked == true)
                gridStandard.BitmapEffect = shadow;

            // Fills mediaStandard before the Source test below; when it leaves Source null,
            // nothing is inserted, SetMediaStandard is not called and the menus above are
            // restored.
            GetMediaStdr(mediaStandard);

            // A null Source means no media was picked, and the command then only restores the
            // menus.
            if (mediaStandard.Source != null)
            {
                // The host decides the placement: at an offset for the rich text box, or at the
                // end for the reader. If neither is in the panel, nothing is inserted but
                // SetMediaStandard below still runs.
                if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
                {
                    // GetPositionAtOffset counts symbols from ContentStart, not characters. In a
                    // Paragraph holding a Run "Hi", offset 2 sits just before "H" and offset 3
                    // between "H" and "i". An offset beyond the content gives null.
                    FlowDocument flowDoc = _richTextBox.Document;

                    // The InlineUIContainer constructor that takes a position inserts itself into
                    // the document there, so no separate Add call follows.
                    InlineUIContainer uiContainer =
                        new InlineUIContainer(gridStandard, flowDoc.ContentStart.GetPositionAtOffset(this.SelectionStart));
                }
                else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
                {
                    // Each reader insert appends one new paragraph after the existing blocks,
                    // whatever part of the document is on screen.
                    FlowDocument doc = (FlowDocument)this._docReader.Document;
                    Paragraph para = new Paragraph();
                    doc.Blocks.Add(para);
                    para.Inlines.Add(gridStandard);
                }

                // Only a successful pick reaches SetMediaStandard, and that happens after the grid
                // has been placed.
                SetMediaStandard();
            }
            else
            {
                // These four lines undo the menu changes made above, so the user can try the media
                // command again.
                this._mediaMenu.IsEnabled = true;
                this.MediaBar.IsEnabled = true;
                this._mediaMenu.Visibility = Visibility.Visible;
                this._mediaMenuRev.Visibility = Visibility.Collapsed;
            }
        }
		
        // This is to show other standard components. Eg. inkCanvas, textBox, checkBox
        private void DoInkCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            // As with the media grid, the InkCanvas is the shared resource instance.
            inkStandard = (InkCanvas)_mainWindow.Resources["InkStandard"];

            // Both ink entries stay disabled after this call, and nothing in this method turns
            // them back on.
            this._inkMenu.IsEnabled = false;
            this._inkMenuBorder.IsEnabled = false;

            DropShadowBitmapEffect shadow = new DropShadowBitmapEffect();
            shadow.Softness = 1;
            shadow.ShadowDepth = 20;
            shadow.Opacity = 0.4;

            //Freezing the effect to speed up rendering. This also saves memory
            shadow.Freeze();

            if (this._dropShadowMenu.IsChecked == true)
                inkStandard.BitmapEffect = shadow;

            // The background is read inside each branch because each branch uses a different
            // document, so the canvas blends with the surface it lands on.
            if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
            {
                inkStandard.Background = _richTextBox.Document.Background;

                FlowDocument flowDoc = _richTextBox.Document;

                InlineUIContainer uiContainer =
                    new InlineUIContainer(inkStandard, flowDoc.ContentStart.GetPositionAtOffset(this.SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                inkStandard.Background = doc.Background;
                Paragraph para = new Paragraph();
                doc.Blocks.Add(para);
                para.Inlines.Add(inkStandard);
            }

            // SetInkStandard runs even when neither host was found and the canvas was placed
            // nowhere.
            SetInkStandard();
        }
	
        private void DoInkCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            // The same shared canvas as in DoInkCommand1 is used, this time framed by a border and
            // a grid.
            inkStandard = (InkCanvas)_mainWindow.Resources["InkStandard"];

            // ConvertFromString returns object, so the result is cast to Color before the brush is
            // made from it.
            Color borderColour = (Color)ColorConverter.ConvertFromString("#8C8E94");
            // There is a 1-unit grey line with 4 units of white padding inside it on every side.
            // The canvas gets the document background below, so that padding shows as a white ring
            // around it.
            Border _ibdr = new Border();
            _ibdr.Padding = new Thickness(4);
            _ibdr.BorderThickness = new Thickness(1);
            _ibdr.BorderBrush = new SolidColorBrush(borderColour);
            _ibdr.Background = System.Windows.Media.Brushes.White;
            _ibdr.Child = inkStandard;

            // The grid is the element that is inserted and shadowed, while the border stays inside
            // it.
            Grid grid = new Grid();
            grid.Children.Add(_ibdr);

            DropShadowBitmapEffect shadow = new DropShadowBitmapEffect();
            shadow.Softness = 1;
            shadow.ShadowDepth = 20;
            shadow.Opacity = 0.4;

            //Freezing the effect to speed up rendering. This also saves memory
            shadow.Freeze();

            if (this._dropShadowMenu.IsChecked == true)
                grid.BitmapEffect = shadow;
            
            // The entries are disabled only after the frame is built, but before the element is
            // placed.
            this._inkMenu.IsEnabled = false;
            this._inkMenuBorder.IsEnabled = false;

            if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
            {
                // Only the canvas takes the document background, while the border keeps its white
                // fill.
                inkStandard.Background = _richTextBox.Document.Background;

                FlowDocument flowDoc = _richTextBox.Document;

                InlineUIContainer uiContainer =
                    new InlineUIContainer(grid, flowDoc.ContentStart.GetPositionAtOffset(this.SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                inkStandard.Background = doc.Background;
                Paragraph para = new Paragraph();
                doc.Blocks.Add(para);
                para.Inlines.Add(grid);
            }

            // As in DoInkCommand1, this runs whether or not a host was found.
            SetInkStandard();
        }
        private void DoTextCommand1(object sender, ExecutedRoutedEventArgs e)
        {
            // A new RichTextBox is made on each call, so repeated inserts never share an element,
            // and no menu or Set method is involved.
            RichTextBox txt = new RichTextBox();

            DropShadowBitmapEffect shadow = new DropShadowBitmapEffect();
            shadow.Softness = 1;
            shadow.ShadowDepth = 20;
            shadow.Opacity = 0.4;

            //Freezing the effect to speed up rendering. This also saves memory
            shadow.Freeze();

            if (this._dropShadowMenu.IsChecked == true)
                txt.BitmapEffect = shadow;

            if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
            {
                // Copying both Background and Foreground from the document keeps the same
                // text-to-background contrast inside the box as around it.
                txt.Background = _richTextBox.Document.Background;
                txt.Foreground = _richTextBox.Document.Foreground;

                FlowDocument flowDoc = _richTextBox.Document;

                InlineUIContainer uiContainer =
                    new InlineUIContainer(txt, flowDoc.ContentStart.GetPositionAtOffset(this.SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                txt.Background = doc.Background;
                txt.Foreground = doc.Foreground;
                Paragraph para = new Paragraph();
                doc.Blocks.Add(para);
                para.Inlines.Add(txt);
            }
        }
	
        private void DoTextCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            // The bordered variant of DoTextCommand1 uses the same frame layout as DoInkCommand2,
            // but with a new text box each time.
            RichTextBox _txt = new RichTextBox();
            Color borderColour = (Color)ColorConverter.ConvertFromString("#8C8E94");
            Border _ibdr = new Border();
            _ibdr.Padding = new Thickness(4);
            _ibdr.BorderThickness = new Thickness(1);
            _ibdr.BorderBrush = new SolidColorBrush(borderColour);
            _ibdr.Background = System.Windows.Media.Brushes.White;
            _ibdr.Child = _txt;

            Grid grid = new Grid();
            grid.Children.Add(_ibdr);

            DropShadowBitmapEffect shadow = new DropShadowBitmapEffect();
            shadow.Softness = 1;
            shadow.ShadowDepth = 20;
            shadow.Opacity = 0.4;

            //Freezing the effect to speed up rendering. This also saves memory
            shadow.Freeze();

            // Here the shadow goes on the outer grid rather than the text box, so it falls around
            // the whole frame.
            if (this._dropShadowMenu.IsChecked == true)
                grid.BitmapEffect = shadow;

            if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
            {
                // The text box takes the document colours, and the border's white padding stays
                // white around it.
                _txt.Background = _richTextBox.Document.Background;
                _txt.Foreground = _richTextBox.Document.Foreground;

                FlowDocument flowDoc = _richTextBox.Document;

                InlineUIContainer uiContainer =
                    new InlineUIContainer(grid, flowDoc.ContentStart.GetPositionAtOffset(this.SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                _txt.Background = doc.Background;
                _txt.Foreground = doc.Foreground;
                Paragraph para = new Paragraph();
                doc.Blocks.Add(para);
                para.Inlines.Add(grid);
            }
        }
	
        private void DoCheckBoxCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The check box gets no colours from the document, only the optional shadow.
            CheckBox chk = new CheckBox();

            DropShadowBitmapEffect shadow = new DropShadowBitmapEffect();
            shadow.Softness = 1;
            shadow.ShadowDepth = 20;
            shadow.Opacity = 0.4;

            //Freezing the effect to speed up rendering. This also saves memory
            shadow.Freeze();

            if (this._dropShadowMenu.IsChecked == true)
                chk.BitmapEffect = shadow;

            // The same two-host placement is used as for the other inserts.
            if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
            {
                FlowDocument flowDoc = _richTextBox.Document;

                InlineUIContainer uiContainer =
                    new InlineUIContainer(chk, flowDoc.ContentStart.GetPositionAtOffset(this.SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                Paragraph para = new Paragraph();
                doc.Blocks.Add(para);
                para.Inlines.Add(chk);
            }
        }
	
        private void DoBlockCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // This only acts when the reader is hosted and adds two empty paragraphs to the end of
            // the document. With the rich text box in the panel it does nothing.
            if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                Paragraph paraBefore = new Paragraph();
                Paragraph paraAfter = new Paragraph();
                doc.Blocks.Add(paraBefore);
                doc.Blocks.Add(paraAfter);
            }
        }
	
        //this is to apply background such as image and video
        private void DoBackImageCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The brush is built first and its ImageSource is read from the image once GetImage1
            // has filled it.
            ImageBrush brush = new ImageBrush();

            // _image1 is replaced with a new Image on every call, before GetImage1 fills it.
            this._image1 = new Image();
            GetImage1(this._image1);

            brush.ImageSource = this._image1.Source;

            if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
            {
                FlowDocument flowDoc = _richTextBox.Document;

                // If no image was chosen, the method returns and the current background stays as
                // it was.
                if (brush.ImageSource == null)
                    return;

                // UniformToFill scales by the larger of the two ratios and crops the rest. A
                // 400x300 image on an 800x400 page scales by max(2, 1.33) = 2 to 800x600, so 200
                // units of height are cut off.
                brush.Stretch = Stretch.UniformToFill;

                flowDoc.Background = brush;
            }
            else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                if (brush.ImageSource == null)
                    return;

                brush.Stretch = Stretch.UniformToFill;
                // This branch sets the background on the document the reader currently shows.
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                doc.Background = brush;
            }
        }
	
        private void DoBackVideoCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The VisualBrush paints whatever the MediaElement shows, and the element is only ever
            // used as this brush's Visual.
            VisualBrush brush = new VisualBrush();
            MediaElement _videoBrush = new MediaElement();

            // The brush keeps a reference to the element, so the Source that GetVideoBrush sets
            // afterwards is what gets painted.
            brush.Visual = _videoBrush;

            this.GetVideoBrush(_videoBrush);

            if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
            {
                FlowDocument flowDoc = _richTextBox.Document;

                // With no video source the method returns and leaves the background unchanged.
                if (_videoBrush.Source == null)
                    return;

                brush.Stretch = Stretch.UniformToFill;

                flowDoc.Background = brush;
            }
            else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                if (_videoBrush.Source == null)
                    return;

                brush.Stretch = Stretch.UniformToFill;
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                doc.Background = brush;
            }
        }
	
        private void DoFloaterCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // A fixed placeholder sentence fills the floater, set in italics at 20
            // device-independent units.
            string str = "You can insert other element here!";

            Paragraph para = new Paragraph(new Run(str));
            para.FontStyle = FontStyles.Italic;
            para.FontSize = 20.0;

            // This always uses the rich text box's document, whatever host is in the panel. It
            // writes the flowDoc field, while the other methods here only declare locals of that
            // name.
            flowDoc = _richTextBox.Document;

            // The Floater constructor inserts itself at the given position, using the same symbol
            // offset rule as the inline inserts.
            Floater floater = new Floater(para, flowDoc.ContentStart.GetPositionAtOffset(this.SelectionStart));
        }
	
        private void SetTabControlShadow(System.Windows.Controls.TabControl _tabControl)
        {
            // This helper is shared by the single-tab ink and text commands so they get the same
            // checked shadow as the other inserts.
            DropShadowBitmapEffect shadow = new DropShadowBitmapEffect();
            shadow.Softness = 1;
            shadow.ShadowDepth = 20;
            shadow.Opacity = 0.4;

            //Freezing the effect to speed up rendering. This also saves memory
            shadow.Freeze();

            // The shadow is applied only when the menu is checked; an unchecked or indeterminate
            // menu leaves the tab control as it is.
            if (this._dropShadowMenu.IsChecked == true)
                _tabControl.BitmapEffect = shadow; 
        }
	
        //this is to show other standard components. Eg. tabControl, tabItems, inkCanvas
        //the tab controls supports only inkCanvas and richTextBox
        private void DoTabInkCommand1(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // A new tab control and tab are made on each call, but the canvas inside is the shared
            // resource.
            TabControl tabControl = new TabControl();
            TabItem item1 = new TabItem();
            // The shared resource canvas, so the single-tab ink note reuses one canvas across
            // inserts.

            inkTab = (InkCanvas)_mainWindow.Resources["TabInkStandard"];

            // The shadow goes on the whole tab control, not on the canvas inside it.
            this.SetTabControlShadow(tabControl);
            // Only the tab ink entry is disabled, and it stays that way after this method.
            this._tabInkMenu.IsEnabled = false;

            item1.Header = "Ink Note";
            item1.Content = inkTab;
            tabControl.Items.Add(item1);

            // The whole tab control is the unit that is placed, and the canvas inside it takes
            // that document's background.
            if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
            {
                inkTab.Background = _richTextBox.Document.Background;

                FlowDocument flowDoc = _richTextBox.Document;

                InlineUIContainer uiContainer =
                    new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(this.SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                inkTab.Background = doc.Background;
                Paragraph para = new Paragraph();
                doc.Blocks.Add(para);
                para.Inlines.Add(tabControl);
            }

            // SetInkTab runs after placement and also when neither host was found.
            SetInkTab();
        }
	
        private void DoTabInkCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            // Each call makes two new canvases, so nothing is shared between inserts. Unlike the
            // single-tab version, there is no shadow, menu change or Set call.
            TabControl tabControl = new TabControl();
            TabItem item1 = new TabItem();
            TabItem item2 = new TabItem();

            InkCanvas _inkCanvas1 = new InkCanvas();
            InkCanvas _inkCanvas2 = new InkCanvas();

            item1.Header = "Ink Note 1";
            item2.Header = "Ink Note 2";
            item1.Content = _inkCanvas1;
            item2.Content = _inkCanvas2;
            tabControl.Items.Add(item1);
            tabControl.Items.Add(item2);

            // Every canvas in the tab control gets the same document brush.
            if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
            {
                _inkCanvas1.Background = _richTextBox.Document.Background;
                _inkCanvas2.Background = _richTextBox.Document.Background;

                FlowDocument flowDoc = _richTextBox.Document;

                InlineUIContainer uiContainer =
                    new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(this.SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                _inkCanvas1.Background = doc.Background;
                _inkCanvas2.Background = doc.Background;
                Paragraph para = new Paragraph();
                doc.Blocks.Add(para);
                para.Inlines.Add(tabControl);
            }
        }
	
        private void DoTabInkCommand3(object sender, ExecutedRoutedEventArgs e)
        {
            // This is the two-tab pattern with three new canvases, each in its own tab headed by
            // its number.
            TabControl tabControl = new TabControl();
            TabItem item1 = new TabItem();
            TabItem item2 = new TabItem();
            TabItem item3 = new TabItem();

            InkCanvas _inkCanvas1 = new InkCanvas();
            InkCanvas _inkCanvas2 = new InkCanvas();
            InkCanvas _inkCanvas3 = new InkCanvas();

            item1.Header = "Ink Note 1";
            item2.Header = "Ink Note 2";
            item3.Header = "Ink Note 3";
            item1.Content = _inkCanvas1;
            item2.Content = _inkCanvas2;
            item3.Content = _inkCanvas3;
            tabControl.Items.Add(item1);
            tabControl.Items.Add(item2);
            tabControl.Items.Add(item3);

            // Each of the three canvases is given the rich text box document's brush before
            // placement.
            if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
            {
                _inkCanvas1.Background = _richTextBox.Document.Background;
                _inkCanvas2.Background = _richTextBox.Document.Background;
                _inkCanvas3.Background = _richTextBox.Document.Background;

                FlowDocument flowDoc = _richTextBox.Document;

                InlineUIContainer uiContainer =
                    new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(this.SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                _inkCanvas1.Background = doc.Background;
                _inkCanvas2.Background = doc.Background;
                _inkCanvas3.Background = doc.Background;
                Paragraph para = new Paragraph();
                doc.Blocks.Add(para);
                para.Inlines.Add(tabControl);
            }
        }
	
        private void DoTabInkCommand4(object sender, ExecutedRoutedEventArgs e)
        {
            // This is the same pattern with four tabs, each holding its own new canvas.
            TabControl tabControl = new TabControl();
            TabItem item1 = new TabItem();
            TabItem item2 = new TabItem();
            TabItem item3 = new TabItem();
            TabItem item4 = new TabItem();

            InkCanvas _inkCanvas1 = new InkCanvas();
            InkCanvas _inkCanvas2 = new InkCanvas();
            InkCanvas _inkCanvas3 = new InkCanvas();
            InkCanvas _inkCanvas4 = new InkCanvas();

            item1.Header = "Ink Note 1";
            item2.Header = "Ink Note 2";
            item3.Header = "Ink Note 3";
            item4.Header = "Ink Note 4";
            item1.Content = _inkCanvas1;
            item2.Content = _inkCanvas2;
            item3.Content = _inkCanvas3;
            item4.Content = _inkCanvas4;
            tabControl.Items.Add(item1);
            tabControl.Items.Add(item2);
            tabControl.Items.Add(item3);
            tabControl.Items.Add(item4);

            // All four canvases take the background of the host they are placed into.
            if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
            {
                _inkCanvas1.Background = _richTextBox.Document.Background;
                _inkCanvas2.Background = _richTextBox.Document.Background;
                _inkCanvas3.Background = _richTextBox.Document.Background;
                _inkCanvas4.Background = _richTextBox.Document.Background;

                FlowDocument flowDoc = _richTextBox.Document;

                InlineUIContainer uiContainer =
                    new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(this.SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                _inkCanvas1.Background = doc.Background;
                _inkCanvas2.Background = doc.Background;
                _inkCanvas3.Background = doc.Background;
                _inkCanvas4.Background = doc.Background;
                Paragraph para = new Paragraph();
                doc.Blocks.Add(para);
                para.Inlines.Add(tabControl);
            }
        }
	
        private void DoTabInkCommand5(object sender, ExecutedRoutedEventArgs e)
        {
            // This is the same pattern with five tabs and five new canvases.
            TabControl tabControl = new TabControl();
            TabItem item1 = new TabItem();
            TabItem item2 = new TabItem();
            TabItem item3 = new TabItem();
            TabItem item4 = new TabItem();
            TabItem item5 = new TabItem();

            InkCanvas _inkCanvas1 = new InkCanvas();
            InkCanvas _inkCanvas2 = new InkCanvas();
            InkCanvas _inkCanvas3 = new InkCanvas();
            InkCanvas _inkCanvas4 = new InkCanvas();
            InkCanvas _inkCanvas5 = new InkCanvas();

            item1.Header = "Ink Note 1";
            item2.Header = "Ink Note 2";
            item3.Header = "Ink Note 3";
            item4.Header = "Ink Note 4";
            item5.Header = "Ink Note 5";
            item1.Content = _inkCanvas1;
            item2.Content = _inkCanvas2;
            item3.Content = _inkCanvas3;
            item4.Content = _inkCanvas4;
            item5.Content = _inkCanvas5;
            tabControl.Items.Add(item1);
            tabControl.Items.Add(item2);
            tabControl.Items.Add(item3);
            tabControl.Items.Add(item4);
            tabControl.Items.Add(item5);

            // Background assignment and placement work exactly as in the smaller tab commands.
            if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
            {
                _inkCanvas1.Background = _richTextBox.Document.Background;
                _inkCanvas2.Background = _richTextBox.Document.Background;
                _inkCanvas3.Background = _richTextBox.Document.Background;
                _inkCanvas4.Background = _richTextBox.Document.Background;
                _inkCanvas5.Background = _richTextBox.Document.Background;

                FlowDocument flowDoc = _richTextBox.Document;

                InlineUIContainer uiContainer =
                    new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(this.SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                _inkCanvas1.Background = doc.Background;
                _inkCanvas2.Background = doc.Background;
                _inkCanvas3.Background = doc.Background;
                _inkCanvas4.Background = doc.Background;
                _inkCanvas5.Background = doc.Background;
                Paragraph para = new Paragraph();
                doc.Blocks.Add(para);
                para.Inlines.Add(tabControl);
            }
        }
	
        private void DoTabInkCommand6(object sender, ExecutedRoutedEventArgs e)
        {
            // This is the largest tab variant: six tabs, each with its own new canvas.
            TabControl tabControl = new TabControl();
            TabItem item1 = new TabItem();
            TabItem item2 = new TabItem();
            TabItem item3 = new TabItem();
            TabItem item4 = new TabItem();
            TabItem item5 = new TabItem();
            TabItem item6 = new TabItem();

            InkCanvas _inkCanvas1 = new InkCanvas();
            InkCanvas _inkCanvas2 = new InkCanvas();
            InkCanvas _inkCanvas3 = new InkCanvas();
            InkCanvas _inkCanvas4 = new InkCanvas();
            InkCanvas _inkCanvas5 = new InkCanvas();
            InkCanvas _inkCanvas6 = new InkCanvas();

            item1.Header = "Ink Note 1";
            item2.Header = "Ink Note 2";
            item3.Header = "Ink Note 3";
            item4.Header = "Ink Note 4";
            item5.Header = "Ink Note 5";
            item6.Header = "Ink Note 6";
            item1.Content = _inkCanvas1;
            item2.Content = _inkCanvas2;
            item3.Content = _inkCanvas3;
            item4.Content = _inkCanvas4;
            item5.Content = _inkCanvas5;
            item6.Content = _inkCanvas6;
            tabControl.Items.Add(item1);
            tabControl.Items.Add(item2);
            tabControl.Items.Add(item3);
            tabControl.Items.Add(item4);
            tabControl.Items.Add(item5);
            tabControl.Items.Add(item6);

            // All six canvases get the host document's brush before the control is placed.
            if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
            {
                _inkCanvas1.Background = _richTextBox.Document.Background;
                _inkCanvas2.Background = _richTextBox.Document.Background;
                _inkCanvas3.Background = _richTextBox.Document.Background;
                _inkCanvas4.Background = _richTextBox.Document.Background;
                _inkCanvas5.Background = _richTextBox.Document.Background;
                _inkCanvas6.Background = _richTextBox.Document.Background;

                FlowDocument flowDoc = _richTextBox.Document;

                InlineUIContainer uiContainer =
                    new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(this.SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                _inkCanvas1.Background = doc.Background;
                _inkCanvas2.Background = doc.Background;
                _inkCanvas3.Background = doc.Background;
                _inkCanvas4.Background = doc.Background;
                _inkCanvas5.Background = doc.Background;
                _inkCanvas6.Background = doc.Background;
                Paragraph para = new Paragraph();
                doc.Blocks.Add(para);
                para.Inlines.Add(tabControl);
            }
        }
	
        private void DoTabRichCommand1(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The single text tab holds a new rich text box each time, so it does not disable a
            // menu entry the way the ink tab does.
            TabControl tabControl = new TabControl();
            TabItem item1 = new TabItem();
            RichTextBox _txt = new RichTextBox();

            // The shadow is decided before the tab is filled, using the same helper as the single
            // ink tab.
            this.SetTabControlShadow(tabControl);
            item1.Header = "Text Note";
            item1.Content = _txt;
            tabControl.Items.Add(item1);

            if (this.textBoxHostingPanel.Children.Contains(this._richTextBox))
            {
                // The text box takes both document colours so typed text keeps the page's
                // contrast.
                _txt.Background = _richTextBox.Document.Background;
                _txt.Foreground = _richTextBox.Document.Foreground;

                FlowDocument flowDoc = _richTextBox.Document;

                InlineUIContainer uiContainer =
                    new InlineUIContainer(tabControl, flowDoc.ContentStart.GetPositionAtOffset(this.SelectionStart));
            }
            else if (this.textBoxHostingPanel.Children.Contains(this._docReader))
            {
                FlowDocument doc = (FlowDocument)this._docReader.Document;
                _txt.Background = doc.Background;
                _txt.Foreground = doc.Foreground;
                Paragraph para = new Paragraph();
                doc.Blocks.Add(para);
                para.Inlines.Add(tabControl);
            }
        }
	}
}
