/*
 * Handles the window's insert commands. Most handlers build a WPF element (image, media, ink
 * canvas, rich text note, check box, tab control or floater) and place it in whichever editor
 * textBoxHostingPanel currently holds. When _richTextBox is hosted, the element goes into an
 * InlineUIContainer at SelectionStart symbols after the document start. When _docReader is hosted,
 * it goes into a new Paragraph appended after the document's last block. Many handlers also add a
 * frozen drop shadow while _dropShadowMenu is checked, and the media and ink handlers call a Set
 * method after inserting. The Explorer handlers each refresh one media panel and swallow any
 * exception.
 */
namespace EvbeRio
{
	using System;
	using System.CodeDom.Compiler;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing.Printing;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Speech.Recognition;
	using System.Speech.Synthesis;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Documents;
	using System.Windows.Ink;
	using System.Windows.Input;
	using System.Windows.Markup;
	using System.Windows.Media;
	using System.Windows.Media.Animation;
	using System.Windows.Media.Effects;
	using System.Windows.Threading;
	using System.Windows.Xps;
	using System.Windows.Xps.Packaging;
	using System.Windows.Xps.Serialization;
	using Forms = System.Windows.Forms;
	
	
	/// <summary>
	/// MainWindow
	/// </summary>
	public partial class MainWindow : Window
	{
		// EXPLORER
		// THE MEDIA IN EVERY TAB
		// THE COMMAND FOR CHANGE
		// CHANGE MEDIA TAB
		private void DoChangeMediaExpTab(object sender, ExecutedRoutedEventArgs e)
		{
			// Any exception is caught and discarded. If GetMediaExpTab throws,
			// SetButtonExpTabContent is skipped and the command ends silently.
			try
			{
				// The panel is refreshed first, so the button content is updated only after the
				// refresh returns normally.
				GetMediaExpTab(expMediaTab);
				SetButtonExpTabContent();
			}
			catch
			{
			}
		}
		
		// CHANGE MEDIA INK
		private void DoChangeMediaExpInk(object sender, ExecutedRoutedEventArgs e)
		{
			// The ink panel has only the refresh step and no button content update; failures are
			// swallowed as in the other change handlers.
			try
			{
				GetMediaExpInk(expMediaInk);
			}
			catch
			{
			}
		}
		
		// CHANGE MEDIA TEXT
		private void DoChangeMediaExpText(object sender, ExecutedRoutedEventArgs e)
		{
			try
			{
				// The text panel is refreshed first, and its button content is set only if that
				// refresh did not throw.
				GetMediaExpText(expMediaText);
				SetButtonExpTextContent();
			}
			catch
			{
			}
		}
		
		// CHANGE MEDIA IMAGE
		private void DoChangeMediaExpImage(object sender, ExecutedRoutedEventArgs e)
		{
			try
			{
				// The image panel follows the same order: refresh, then button content, with any
				// exception ending both silently.
				GetMediaExpImage(expMediaImage);
				SetButtonExpImageContent();
			}
			catch
			{
			}
		}
		
		// CHANGE MEDIA ALL
		private void DoChangeMediaExpAll(object sender, ExecutedRoutedEventArgs e)
		{
			try
			{
				// The combined panel uses the same refresh-then-button order under a catch-all.
				GetMediaExpAll(expMediaAll);
				SetButtonExpAllContent();
			}
			catch
			{
			}
		}
		
		// INSERT THE DROPSHADOW IMAGE
		private void DoImageCommand1(object sender, ExecutedRoutedEventArgs e)
		{
			// A new Image replaces _image1 on every call, so the field refers to the image from
			// the latest attempt, even one that ends up not inserted.
			_image1 = new Image();
			// These shadow values recur throughout this file. ShadowDepth 20 offsets the shadow by
			// 20 device-independent pixels, Opacity 0.4 makes it 40% opaque, and Softness 1 is the
			// top of its 0 to 1 blur range.
			DropShadowBitmapEffect dropShadowEffect = new DropShadowBitmapEffect();
			dropShadowEffect.Softness = 1;
			dropShadowEffect.ShadowDepth = 20;
			dropShadowEffect.Opacity = 0.4;
			// Freezing makes the effect read-only. It is built even when the menu is unchecked and
			// is then simply not attached.
			dropShadowEffect.Freeze();
			if(_dropShadowMenu.IsChecked)
			{
				_image1.BitmapEffect = dropShadowEffect;
			}
			// GetImage1 fills the Image. If its Source is still null afterwards, the handler
			// returns before touching either document.
			GetImage1(_image1);
			if(_image1.Source == null) {return;}
			// Only the two known editors are checked. If textBoxHostingPanel holds neither, the
			// image is built but placed nowhere.
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{

			  // Constructing an InlineUIContainer with a TextPointer inserts it at that position,
			  // so the constructor call alone places the image. The position lies SelectionStart
			  // symbols after ContentStart, and GetPositionAtOffset returns null when that offset
			  // falls outside the document.
			  var ft = _richTextBox.Document;
			  //make new inlineUIcontainer
			  var Image1IL = new InlineUIContainer(_image1, ft.ContentStart.GetPositionAtOffset(SelectionStart));
			}
		  else if(textBoxHostingPanel.Children.Contains(_docReader))
			{
			  // In reader mode SelectionStart is not used. The image always lands in a fresh
			  // paragraph at the end of the document.
			  var ft = _docReader.Document;
			  //make a new paragraph and insert our image to paragraph, so that we can add it to FlowDocumentReader.
			  var paragraph = new Paragraph();
			  ft.Blocks.Add(paragraph);
			  paragraph.Inlines.Add(_image1);
			}
		}
		
		// INSERT THE BORDERED IMAGE WITH THE DROPSHADOW
		private void DoImageCommand2(object sender, ExecutedRoutedEventArgs e)
		{
			// ColorConverter parses the hex string into a Color for the frame's border brush;
			// every bordered insert in this file uses the same string.
			var border_color = (Color) ColorConverter.ConvertFromString("#8C8E94");
			_image1 = new Image();
			var image1Border = new Border();
			// The frame has 4 units of white padding inside a 1-unit border, so the picture sits 5
			// units in from the frame's outer edge on each side.
			image1Border.Padding = new Thickness(4);
			image1Border.BorderThickness = new Thickness(1);
			image1Border.BorderBrush = new SolidColorBrush(border_color);
			image1Border.Background = Brushes.White;
			image1Border.Child = _image1;
			// The Border is wrapped in a Grid, and the shadow goes on the Grid, so the whole frame
			// casts it. The Grid is the element that gets inserted.
			var image1Border1 = new Grid();
			image1Border1.Children.Add(image1Border);
			DropShadowBitmapEffect dropShadowEffects = new DropShadowBitmapEffect();
			dropShadowEffects.Softness = 1;
			dropShadowEffects.ShadowDepth = 20;
			dropShadowEffects.Opacity = 0.4;
			dropShadowEffects.Freeze();
			if(_dropShadowMenu.IsChecked)
			{
				image1Border1.BitmapEffect = dropShadowEffects;
			}

			// Only the inner Image is handed to GetImage1. If no Source results, the finished
			// frame and Grid are discarded.
			GetImage1(_image1);
			if(_image1.Source == null) {return;}
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{
			  // The framed Grid is inserted at the SelectionStart offset in the same way as the
			  // plain image.
			  var ft = _richTextBox.Document;
			//make new inlineUIcontainer
			  var Image1IL = new InlineUIContainer(image1Border1, ft.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if(textBoxHostingPanel.Children.Contains(_docReader))
			{
			  // In reader mode the framed Grid is appended at the end in its own paragraph, like
			  // the unbordered image.
			  var ft = _docReader.Document;
			  var paragraph = new Paragraph();
			  ft.Blocks.Add(paragraph);
			  paragraph.Inlines.Add(image1Border1);
			}
		}
		
		// INSERT STANDARD MEDIA
		private void DoMediaCommand(object sender, ExecutedRoutedEventArgs e)
		{
			// Each lookup is cast to its control type, so a resource of another type makes the
			// cast throw; this handler has no catch.
			gridStandard = (Grid) _mainWindow.Resources["GridStandard"];
			gridStandard.Background = Brushes.Black;
			buttonStandard = (Button) _mainWindow.Resources["ButtonStandard"];
			changeStandard = (Button) _mainWindow.Resources["ChangeStandard"];
			mediaStandard = (MediaElement) _mainWindow.Resources["MediaStandard"];
			speedStandard = (Slider) _mainWindow.Resources["SpeedStandard"];
			
			// SetUIMediaStandard runs after all five fields are reassigned from resources, so it
			// sees this call's objects.
			SetUIMediaStandard();
			
			// These four UI changes are undone by the null-Source branch below. The shadow
			// assigned to gridStandard is not reset there.
			_mediaMenu.IsEnabled = false;
			MediaBar.IsEnabled = false;
			_mediaMenu.Visibility = Visibility.Collapsed;
			_mediaMenuRev.Visibility = Visibility.Visible;
			DropShadowBitmapEffect dropShadow = new DropShadowBitmapEffect();
			dropShadow.Softness = 1;
			dropShadow.ShadowDepth = 20;
			dropShadow.Opacity = 0.4;
			dropShadow.Freeze();
			if(_dropShadowMenu.IsChecked)
			{
				gridStandard.BitmapEffect = dropShadow;
			}
			// If GetMediaStdr leaves Source null, the media menu is restored and the method returns
			// before inserting anything and before SetMediaStandard.
			GetMediaStdr(mediaStandard);
			if(mediaStandard.Source == null)
			{
				_mediaMenu.IsEnabled = true;
				MediaBar.IsEnabled = true;
				_mediaMenu.Visibility = Visibility.Visible;
				_mediaMenuRev.Visibility = Visibility.Collapsed;
				return;
			}
			// The grid is inserted at the SelectionStart offset in the rich text document, as in
			// the image handlers.
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{

			  var ft = _richTextBox.Document;
			  //make new inlineUIcontainer
			  var Image1IL = new InlineUIContainer(gridStandard, ft.ContentStart.GetPositionAtOffset(SelectionStart));
			}
		  else if(textBoxHostingPanel.Children.Contains(_docReader))
			{
			  // In reader mode the media grid gets its own paragraph after the last block.
			  var ft = _docReader.Document;
			  //make a new paragraph and insert our media to paragraph, so that we can add it to FlowDocumentReader.
			  var paragraph = new Paragraph();
			  ft.Blocks.Add(paragraph);
			  paragraph.Inlines.Add(gridStandard);

			}
			// SetMediaStandard runs after insertion in either mode, and also when neither editor
			// is hosted.
			SetMediaStandard();
		}
		
		// INSERT STANDARD INK NOTE
		private void DoInkCommand1(object sender, ExecutedRoutedEventArgs e)
		{
			// The canvas comes from window resources rather than being created here. Both ink menu
			// items are disabled right after the lookup, before anything is inserted.
			inkStandard = (InkCanvas) _mainWindow.Resources["InkStandard"];
			_inkMenu.IsEnabled = false;
			_inkMenuBorder.IsEnabled = false;
			DropShadowBitmapEffect dropShadow = new DropShadowBitmapEffect();
			dropShadow.Softness = 1;
			dropShadow.ShadowDepth = 20;
			dropShadow.Opacity = 0.4;
			dropShadow.Freeze();
			if(_dropShadowMenu.IsChecked)
			{
				inkStandard.BitmapEffect = dropShadow;
			}
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				// The canvas takes the document's background brush so the note matches the page;
				// this is set before the container is inserted.
				inkStandard.Background = _richTextBox.Document.Background;
				var ft = _richTextBox.Document;
			  //make new inlineUIcontainer
				var Image1IL = new InlineUIContainer(inkStandard, ft.ContentStart.GetPositionAtOffset(SelectionStart));
			}
		  else if(textBoxHostingPanel.Children.Contains(_docReader))
			{

				var ft = _docReader.Document;
				// In reader mode the canvas copies the reader document's background, not
				// flowDoc's.
				inkStandard.Background = ft.Background;
			  //make a new paragraph and insert our ink note to paragraph, so that we can add it to FlowDocumentReader.
			  var paragraph = new Paragraph();
			  ft.Blocks.Add(paragraph);
			  paragraph.Inlines.Add(inkStandard);

			}
			// SetInkStandard is called in every case, including when neither editor is hosted.
			SetInkStandard();
		}
		
		// INSERT BORDERED INK NOTE WITH DROPSHADOW
		private void DoInkCommand2(object sender, ExecutedRoutedEventArgs e)
		{
			// This builds the same frame as the bordered image: 4-unit padding, 1-unit border,
			// white fill, and the shadow on a wrapping Grid.
			inkStandard = (InkCanvas) _mainWindow.Resources["InkStandard"];
			Color border_color = (Color) ColorConverter.ConvertFromString("#8C8E94");
			var inkStandardBorder = new Border();
			inkStandardBorder.Padding = new Thickness(4);
			inkStandardBorder.BorderThickness = new Thickness(1);
			inkStandardBorder.BorderBrush = new SolidColorBrush(border_color);
			inkStandardBorder.Background = Brushes.White;
			inkStandardBorder.Child = inkStandard;
			var inkBorder = new Grid();
			inkBorder.Children.Add(inkStandardBorder);
			DropShadowBitmapEffect dropShadow = new DropShadowBitmapEffect();
			dropShadow.Softness = 1;
			dropShadow.ShadowDepth = 20;
			dropShadow.Opacity = 0.4;
			dropShadow.Freeze();
			if(_dropShadowMenu.IsChecked)
			{
				inkBorder.BitmapEffect = dropShadow;
			}
			// Here the menus are disabled after the frame is built, whereas DoInkCommand1 disables
			// them straight after the resource lookup.
			_inkMenu.IsEnabled = false;
			_inkMenuBorder.IsEnabled = false;
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{
			  // Only the inner canvas gets the document background. The frame keeps its white
			  // fill, so on a coloured page the 4-unit padding stays white around the ink area.
			  inkStandard.Background = _richTextBox.Document.Background;
			  var ft = _richTextBox.Document;
			//make new inlineUIcontainer
			  var Image1IL = new InlineUIContainer(inkBorder, ft.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if(textBoxHostingPanel.Children.Contains(_docReader))
			{
				var ft = _docReader.Document;
				// In reader mode the inner canvas takes the reader document's background, and the
				// frame again stays white.
				inkStandard.Background = ft.Background;
				var paragraph = new Paragraph();
				ft.Blocks.Add(paragraph);
				paragraph.Inlines.Add(inkBorder);

			}
			// SetInkStandard follows the insert here as well.
			SetInkStandard();
		}
		
		// INSERT TEXT NOTE
		private void DoTextCommand1(object sender, ExecutedRoutedEventArgs e)
		{
			// Each call creates its own RichTextBox, so text notes share no state with one another
			// or with any field.
			var newTextBox = new RichTextBox();
			DropShadowBitmapEffect dropShadowEffects = new DropShadowBitmapEffect();
			dropShadowEffects.Softness = 1;
			dropShadowEffects.ShadowDepth = 20;
			dropShadowEffects.Opacity = 0.4;
			dropShadowEffects.Freeze();
			if(_dropShadowMenu.IsChecked)
			{
				newTextBox.BitmapEffect = dropShadowEffects;
			}
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{
			  // Background and Foreground are both copied from the document, so the note's text
			  // keeps the page's colour contrast.
			  newTextBox.Background = _richTextBox.Document.Background;
			  newTextBox.Foreground = _richTextBox.Document.Foreground;
			  var ft = _richTextBox.Document;
			//make new inlineUIcontainer
			  var Image1IL = new InlineUIContainer(newTextBox, ft.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if(textBoxHostingPanel.Children.Contains(_docReader))
			{
				var ft = _docReader.Document;
				// The reader-mode branch copies the same two brushes from the reader's document.
				newTextBox.Background = ft.Background;
				newTextBox.Foreground = ft.Foreground;
			  //make a new paragraph and insert our text note to paragraph, so that we can add it to FlowDocumentReader.
			  var paragraph = new Paragraph();
			  ft.Blocks.Add(paragraph);
			  paragraph.Inlines.Add(newTextBox);

			}
		}
		
		// INSERT BORDERED TEXT NOTE
		private void DoTextCommand2(object sender, ExecutedRoutedEventArgs e)
		{
			// This bordered text note uses the same frame construction as the bordered image and
			// ink inserts.
			var newTextBox = new RichTextBox();
		  Color border_color = (Color) ColorConverter.ConvertFromString("#8C8E94");
			var newTextBoxBorder = new Border();
			newTextBoxBorder.Padding = new Thickness(4);
			newTextBoxBorder.BorderThickness = new Thickness(1);
			newTextBoxBorder.BorderBrush = new SolidColorBrush(border_color);
			newTextBoxBorder.Background = Brushes.White;
			newTextBoxBorder.Child = newTextBox;
			var newTextBoxBorder1 = new Grid();
			newTextBoxBorder1.Children.Add(newTextBoxBorder);
			DropShadowBitmapEffect dropShadowEffects = new DropShadowBitmapEffect();
			dropShadowEffects.Softness = 1;
			dropShadowEffects.ShadowDepth = 20;
			dropShadowEffects.Opacity = 0.4;
			dropShadowEffects.Freeze();
			if(_dropShadowMenu.IsChecked)
			{
				newTextBoxBorder1.BitmapEffect = dropShadowEffects;
			}
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				// Only the inner box takes the document colours; the surrounding frame stays
				// white.
				newTextBox.Background = _richTextBox.Document.Background;
				newTextBox.Foreground = _richTextBox.Document.Foreground;
				var ft = _richTextBox.Document;
				//make new inlineUIcontainer
			  var Image1IL = new InlineUIContainer(newTextBoxBorder1, ft.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if(textBoxHostingPanel.Children.Contains(_docReader))
			{
				var ft = _docReader.Document;
				newTextBox.Background = ft.Background;
				newTextBox.Foreground = ft.Foreground;
		  //make a new paragraph and insert our text note to paragraph, so that we can add it to FlowDocumentReader.
			  var paragraph = new Paragraph();
			  ft.Blocks.Add(paragraph);
			  paragraph.Inlines.Add(newTextBoxBorder1);

			}
		}
		
		// INSERT CHECKBOX
		private void DoCheckBoxCommand(object sender, ExecutedRoutedEventArgs e)
		{
			// Nothing can return early here, so a check box is always inserted whenever one of the
			// two editors is hosted.
			var checkBox1 = new CheckBox();
			DropShadowBitmapEffect dropShadowEffects = new DropShadowBitmapEffect();
			dropShadowEffects.Softness = 1;
			dropShadowEffects.ShadowDepth = 20;
			dropShadowEffects.Opacity = 0.4;
			dropShadowEffects.Freeze();
			if(_dropShadowMenu.IsChecked)
			{
				checkBox1.BitmapEffect = dropShadowEffects;
			}
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				// The check box is inserted inline at the SelectionStart offset.
				var ft = _richTextBox.Document;
				//make new inlineUIcontainer
			  var Image1IL = new InlineUIContainer(checkBox1, ft.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if(textBoxHostingPanel.Children.Contains(_docReader))
			{
				var ft = _docReader.Document;
				//make a new paragraph and insert our checkbox to paragraph, so that we can add it to FlowDocumentReader.
				var paragraph = new Paragraph();
				ft.Blocks.Add(paragraph);
				paragraph.Inlines.Add(checkBox1);

			}
		}
		
		// INSERT BLOCK
		private void DoBlockCommand(object sender, ExecutedRoutedEventArgs e)
		{
			// Only reader mode is handled, so with _richTextBox hosted this command does nothing.
			// Two empty paragraphs are appended, adding two blocks at the end.
			if(textBoxHostingPanel.Children.Contains(_docReader))
			{
				var ft = _docReader.Document;
				var paragraph = new Paragraph();
				var paragraph2 = new Paragraph();
				ft.Blocks.Add(paragraph);
				ft.Blocks.Add(paragraph2);
			}
		}
		
		// ADD A BACKGROUND IMAGE
		private void DoBackImageCommand(object sender, ExecutedRoutedEventArgs e)
		{
			// _image1 is replaced here too, so after this call the field holds the background
			// image rather than the last inserted picture.
			ImageBrush imageBrush1 = new ImageBrush();
			_image1 = new Image();
			GetImage1(_image1);
			// The brush takes whatever Source GetImage1 produced. Each branch checks for null
			// before changing any background.
			imageBrush1.ImageSource = _image1.Source;
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				var ft = _richTextBox.Document;
				if(imageBrush1.ImageSource == null) {return;}
				// UniformToFill keeps the image's aspect ratio and crops it as needed so the whole
				// page is covered.
				imageBrush1.Stretch = Stretch.UniformToFill;
				ft.Background = imageBrush1;
			}
			else if(textBoxHostingPanel.Children.Contains(_docReader))
			{
				if(imageBrush1.ImageSource == null) {return;}
				imageBrush1.Stretch = Stretch.UniformToFill;
				// In reader mode the brush goes on the flowDoc field, not on _docReader.Document;
				// DoFloaterCommand also assigns flowDoc.
				flowDoc.Background = imageBrush1;
			}
		}
		
		// ADD A BACKGROUND VIDEO
		private void DoBackVideoCommand(object sender, ExecutedRoutedEventArgs e)
		{
			// The MediaElement is the brush's visual, so the background shows whatever the element
			// renders. GetVideoBrush configures it before the null-Source checks.
			var video1Brush = new VisualBrush();
			var media1 = new MediaElement();
			video1Brush.Visual = media1;
			GetVideoBrush(media1);
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				var ft = _richTextBox.Document;
				// With no Source the method returns, leaving the previous background in place.
				if(media1.Source == null) {return;}
				video1Brush.Stretch = Stretch.UniformToFill;
				ft.Background = video1Brush;
			}
			else if(textBoxHostingPanel.Children.Contains(_docReader))
			{
				if(media1.Source == null) {return;}
				// The video fills the page the same way as the background image, keeping its
				// aspect ratio and cropping the overflow.
				video1Brush.Stretch = Stretch.UniformToFill;
				flowDoc.Background = video1Brush;
			}
		}
		
		// FLOATER
		private void DoFloaterCommand(object sender, ExecutedRoutedEventArgs e)
		{
			// This handler uses only _richTextBox's document and never checks which editor
			// textBoxHostingPanel holds.
			string str = "You can insert other element here!";
			var paragraph = new Paragraph(new Run(str));
			paragraph.FontStyle = FontStyles.Italic;
			paragraph.FontSize = 20;
			// flowDoc is overwritten with the rich text box's document, and DoBackImageCommand and
			// DoBackVideoCommand later write their reader-mode backgrounds through this field.
			flowDoc = _richTextBox.Document;
			// Like InlineUIContainer, the Floater constructor that takes a TextPointer inserts the
			// floater at that position; a null position from an out-of-range offset leaves it
			// unplaced.
			Floater fl = new Floater(paragraph,flowDoc.ContentStart.GetPositionAtOffset(SelectionStart));
		}
		
		// SET TABCONTROL DROPSHADOW
		private void SetTabControlShadow(TabControl _tabControl)
		{
			// Only DoTabInkCommand1 calls this; it applies the file's standard shadow values, and
			// only when the menu is checked.
			DropShadowBitmapEffect dropShadowEffects = new DropShadowBitmapEffect();
			dropShadowEffects.Softness = 1;
			dropShadowEffects.ShadowDepth = 20;
			dropShadowEffects.Opacity = 0.4;
			dropShadowEffects.Freeze();
			if(_dropShadowMenu.IsChecked)
			{
				_tabControl.BitmapEffect = dropShadowEffects;
			}
		}
		
		// INSERT STANDARD TABCONTROL WITH INK NOTE
		private void DoTabInkCommand1(object sender, ExecutedRoutedEventArgs e)
		{
			var tabControl = new TabControl();
			TabItem tabItem = new TabItem();
			// The single-note tab uses the resource canvas and the shared shadow helper, then
			// disables _tabInkMenu.
			inkTab = (InkCanvas) _mainWindow.Resources["TabInkStandard"];
			SetTabControlShadow(tabControl);
			_tabInkMenu.IsEnabled = false;
			tabItem.Header = "Ink Note";
			tabItem.Content = inkTab;
			tabControl.Items.Add(tabItem);
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				// The tab's canvas takes the rich text document's background before the TabControl
				// is inserted.
				inkTab.Background = _richTextBox.Document.Background;
				var ft = _richTextBox.Document;
			  //make new inlineUIcontainer
			  var Image1IL = new InlineUIContainer(tabControl, ft.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if(textBoxHostingPanel.Children.Contains(_docReader))
			{
				var ft = _docReader.Document;
				// In reader mode the canvas copies the reader document's background.
				inkTab.Background = ft.Background;
				var paragraph = new Paragraph();
				ft.Blocks.Add(paragraph);
				paragraph.Inlines.Add(tabControl);

			}
			// SetInkTab runs whether or not an editor was found.
			SetInkTab();
		}
		
		// INSERT TABCONTROL WITH 2 INK NOTES
		private void DoTabInkCommand2(object sender, ExecutedRoutedEventArgs e)
		{
			// The variants with 2 to 5 notes create a fresh InkCanvas per tab instead of using a
			// resource. They add no shadow, leave the menus enabled and call no Set method.
			var tabControl = new TabControl();
			TabItem tabItem1 = new TabItem();
			TabItem tabItem2 = new TabItem();
			var inkCanvas1 = new InkCanvas();
			var inkCanvas2 = new InkCanvas();
			tabItem1.Header = "Ink Note 1";
			tabItem2.Header = "Ink Note 2";
			tabItem1.Content = inkCanvas1;
			tabItem2.Content = inkCanvas2;
			tabControl.Items.Add(tabItem1);
			tabControl.Items.Add(tabItem2);
			// Every canvas gets the same background brush as the hosting document.
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				inkCanvas1.Background = _richTextBox.Document.Background;
				inkCanvas2.Background = _richTextBox.Document.Background;
				var ft = _richTextBox.Document;
			//make new inlineUIcontainer
			  var Image1IL = new InlineUIContainer(tabControl, ft.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if(textBoxHostingPanel.Children.Contains(_docReader))
			{
				var ft = _docReader.Document;
				inkCanvas1.Background = ft.Background;
				inkCanvas2.Background = ft.Background;
				var paragraph = new Paragraph();
				ft.Blocks.Add(paragraph);
				paragraph.Inlines.Add(tabControl);

			}
		}
		
		// INSERT TABCONTROL WITH 3 INK NOTES
		private void DoTabInkCommand3(object sender, ExecutedRoutedEventArgs e)
		{
			// This is the two-note layout with a third tab; tabs appear in the order they are
			// added to Items.
			var tabControl = new TabControl();
			TabItem tabItem1 = new TabItem();
			TabItem tabItem2 = new TabItem();
			TabItem tabItem3 = new TabItem();
			var inkCanvas1 = new InkCanvas();
			var inkCanvas2 = new InkCanvas();
			var inkCanvas3 = new InkCanvas();
			tabItem1.Header = "Ink Note 1";
			tabItem2.Header = "Ink Note 2";
			tabItem3.Header = "Ink Note 3";
			tabItem1.Content = inkCanvas1;
			tabItem2.Content = inkCanvas2;
			tabItem3.Content = inkCanvas3;
			tabControl.Items.Add(tabItem1);
			tabControl.Items.Add(tabItem2);
			tabControl.Items.Add(tabItem3);
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				inkCanvas1.Background = _richTextBox.Document.Background;
				inkCanvas2.Background = _richTextBox.Document.Background;
				inkCanvas3.Background = _richTextBox.Document.Background;
				var ft = _richTextBox.Document;
			  //make new inlineUIcontainer
			  var Image1IL = new InlineUIContainer(tabControl, ft.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if(textBoxHostingPanel.Children.Contains(_docReader))
			{
				var ft = _docReader.Document;
				inkCanvas1.Background = ft.Background;
				inkCanvas2.Background = ft.Background;
				inkCanvas3.Background = ft.Background;
				var paragraph = new Paragraph();
				ft.Blocks.Add(paragraph);
				paragraph.Inlines.Add(tabControl);

			}
		}
		
		// INSERT TABCONTROL WITH 4 INK NOTES
		private void DoTabInkCommand4(object sender, ExecutedRoutedEventArgs e)
		{
			// The four-note variant repeats the pattern with four canvases and headers numbered 1
			// to 4.
			var tabControl = new TabControl();
			TabItem tabItem1 = new TabItem();
			TabItem tabItem2 = new TabItem();
			TabItem tabItem3 = new TabItem();
			TabItem tabItem4 = new TabItem();
			var inkCanvas1 = new InkCanvas();
			var inkCanvas2 = new InkCanvas();
			var inkCanvas3 = new InkCanvas();
			var inkCanvas4 = new InkCanvas();
			tabItem1.Header = "Ink Note 1";
			tabItem2.Header = "Ink Note 2";
			tabItem3.Header = "Ink Note 3";
			tabItem4.Header = "Ink Note 4";
			tabItem1.Content = inkCanvas1;
			tabItem2.Content = inkCanvas2;
			tabItem3.Content = inkCanvas3;
			tabItem4.Content = inkCanvas4;
			tabControl.Items.Add(tabItem1);
			tabControl.Items.Add(tabItem2);
			tabControl.Items.Add(tabItem3);
			tabControl.Items.Add(tabItem4);
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				inkCanvas1.Background = _richTextBox.Document.Background;
				inkCanvas2.Background = _richTextBox.Document.Background;
				inkCanvas3.Background = _richTextBox.Document.Background;
				inkCanvas4.Background = _richTextBox.Document.Background;
				var ft = _richTextBox.Document;
			  //make new inlineUIcontainer
			  var Image1IL = new InlineUIContainer(tabControl, ft.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if(textBoxHostingPanel.Children.Contains(_docReader))
			{
				var ft = _docReader.Document;
				inkCanvas1.Background = ft.Background;
				inkCanvas2.Background = ft.Background;
				inkCanvas3.Background = ft.Background;
				inkCanvas4.Background = ft.Background;
				var paragraph = new Paragraph();
				ft.Blocks.Add(paragraph);
				paragraph.Inlines.Add(tabControl);

			}
		}
		
		// INSERT TABCONTROL WITH 5 INK NOTES
		private void DoTabInkCommand5(object sender, ExecutedRoutedEventArgs e)
		{
			// The five-note variant is the largest; each of its five canvases copies the document
			// background before insertion.
			var tabControl = new TabControl();
			TabItem tabItem1 = new TabItem();
			TabItem tabItem2 = new TabItem();
			TabItem tabItem3 = new TabItem();
			TabItem tabItem4 = new TabItem();
			TabItem tabItem5 = new TabItem();
			var inkCanvas1 = new InkCanvas();
			var inkCanvas2 = new InkCanvas();
			var inkCanvas3 = new InkCanvas();
			var inkCanvas4 = new InkCanvas();
			var inkCanvas5 = new InkCanvas();
			tabItem1.Header = "Ink Note 1";
			tabItem2.Header = "Ink Note 2";
			tabItem3.Header = "Ink Note 3";
			tabItem4.Header = "Ink Note 4";
			tabItem5.Header = "Ink Note 5";
			tabItem1.Content = inkCanvas1;
			tabItem2.Content = inkCanvas2;
			tabItem3.Content = inkCanvas3;
			tabItem4.Content = inkCanvas4;
			tabItem5.Content = inkCanvas5;
			tabControl.Items.Add(tabItem1);
			tabControl.Items.Add(tabItem2);
			tabControl.Items.Add(tabItem3);
			tabControl.Items.Add(tabItem4);
			tabControl.Items.Add(tabItem5);
			if(textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				inkCanvas1.Background = _richTextBox.Document.Background;
				inkCanvas2.Background = _richTextBox.Document.Background;
				inkCanvas3.Background = _richTextBox.Document.Background;
				inkCanvas4.Background = _richTextBox.Document.Background;
				inkCanvas5.Background = _richTextBox.Document.Background;
				var ft = _richTextBox.Document;
			  //make new inlineUIcontainer
			  var Image1IL = new InlineUIContainer(tabControl, ft.ContentStart.GetPositionAtOffset(SelectionStart));

			}
			else if(textBoxHostingPanel.Children.Contains(_docReader))
			{
				var ft = _docReader.Document;
				inkCanvas1.Background = ft.Background;
				inkCanvas2.Background = ft.Background;
				inkCanvas3.Background = ft.Background;
				inkCanvas4.Background = ft.Background;
				inkCanvas5.Background = ft.Background;
				var paragraph = new Paragraph();
				ft.Blocks.Add(paragraph);
				paragraph.Inlines.Add(tabControl);
			}
		}
	}
}
