/*
 * Builds Expander panels that each hold a TabControl of text notes, images, ink canvases or media,
 * and places them in whichever editor is hosted in textBoxHostingPanel. Each non-empty handler
 * follows the same path: create the Expander and its TabItems, put one control into each tab,
 * optionally load content through a GetImage or GetMedia helper, then insert the panel. When
 * _richTextBox is hosted the panel goes inline at SelectionStart. When _docReader is hosted it is
 * appended in a new Paragraph at the end of the document. The media handlers fetch their controls
 * from _mainWindow.Resources and switch menu items around the media pick, restoring them and
 * dropping the panel if no source was chosen.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Resources;

namespace SelbeTix
{
    public partial class LanlavioEditor : Window
	{
		/// <summary>
		/// Builds a panel of six empty text notes. The RichTextBoxes take the host document's
		/// colours only inside the placement branches, so if neither editor is hosted they keep
		/// their defaults and the panel is never inserted.
		/// </summary>
		private void DoExpTabRichCommand6(Object sender, ExecutedRoutedEventArgs e)
		{
			Expander newExpander = new Expander();
			TabControl tabControl = new TabControl();

			TabItem tabItem1 = new TabItem();
			TabItem tabItem2 = new TabItem();
			TabItem tabItem3 = new TabItem();
			TabItem tabItem4 = new TabItem();
			TabItem tabItem5 = new TabItem();
			TabItem tabItem6 = new TabItem();

			RichTextBox richTextBox1 = new RichTextBox();
			RichTextBox richTextBox2 = new RichTextBox();
			RichTextBox richTextBox3 = new RichTextBox();
			RichTextBox richTextBox4 = new RichTextBox();
			RichTextBox richTextBox5 = new RichTextBox();
			RichTextBox richTextBox6 = new RichTextBox();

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

			newExpander.Content = tabControl;
			// The shadow is applied to the finished Expander before the host is checked, so it is
			// set even on a panel that ends up not inserted.
			SetExpanderShadow(newExpander);

			// The hosted control decides placement. Because this is an if/else-if, _richTextBox
			// wins if both controls were somehow in the panel, and nothing is inserted if neither
			// is.
			if (textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				// Each note copies the host document's Background and Foreground so the six tabs
				// read like the surrounding text rather than using RichTextBox defaults.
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


				FlowDocument document = _richTextBox.Document;
				// The InlineUIContainer constructor that takes a TextPointer inserts the Expander
				// at that position itself, so the local is never added anywhere else.
				// GetPositionAtOffset counts symbols, not characters. Element start and end tags
				// count too. For example, with SelectionStart 12 in a document whose first
				// Paragraph holds one Run, the Paragraph and Run start tags use two symbols, so
				// the panel lands after the tenth character.
				InlineUIContainer container = new InlineUIContainer(newExpander, document.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if (textBoxHostingPanel.Children.Contains(_docReader))
			{
				// In reader mode the colours are read from this document rather than from
				// _richTextBox, which may not be showing.
				FlowDocument document = (_docReader.Document) as FlowDocument;

				richTextBox1.Background = document.Background;
				richTextBox1.Foreground = document.Foreground;
				richTextBox2.Background = document.Background;
				richTextBox2.Foreground = document.Foreground;
				richTextBox3.Background = document.Background;
				richTextBox3.Foreground = document.Foreground;
				richTextBox4.Background = document.Background;
				richTextBox4.Foreground = document.Foreground;
				richTextBox5.Background = document.Background;
				richTextBox5.Foreground = document.Foreground;
				richTextBox6.Background = document.Background;
				richTextBox6.Foreground = document.Foreground;

				// The new Paragraph becomes the last block, so in this mode the panel always goes
				// to the end of the document whatever the selection. Inlines.Add with a UIElement
				// wraps it in an InlineUIContainer.
				Paragraph paragraph = new Paragraph();
				document.Blocks.Add(paragraph);
				paragraph.Inlines.Add(newExpander);
			}
		}

		/// <summary>
		/// Builds a one-tab image panel. The Image replaces whatever _image1 held from an earlier
		/// command and is handed to GetImage1 after it already sits in the tab. No Source check
		/// follows, so the panel is inserted whether or not a picture was loaded.
		/// </summary>
		private void DoExpTabImageCommand1(Object sender, ExecutedRoutedEventArgs e)
		{
			Expander newExpander = new Expander();
			TabControl tabControl = new TabControl();

			TabItem tabItem1 = new TabItem();

			_image1 = new Image();

			tabItem1.Header = "Image";

			tabItem1.Content = _image1;

			tabControl.Items.Add(tabItem1);

			newExpander.Content = tabControl;
			SetExpanderShadow(newExpander);

			GetImage1(_image1);

			if (textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				FlowDocument document = _richTextBox.Document;
				InlineUIContainer container = new InlineUIContainer(newExpander, document.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if (textBoxHostingPanel.Children.Contains(_docReader))
			{
				FlowDocument document = (_docReader.Document) as FlowDocument;

				Paragraph paragraph = new Paragraph();
				document.Blocks.Add(paragraph);
				paragraph.Inlines.Add(newExpander);
			}
		}

		/// <summary>
		/// Two-image variant: _image1 and _image2 are both replaced, and each is passed to its own
		/// loader, GetImage1 then GetImage2, before placement.
		/// </summary>
		private void DoExpTabImageCommand2(Object sender, ExecutedRoutedEventArgs e)
		{
			Expander newExpander = new Expander();
			TabControl tabControl = new TabControl();

			TabItem tabItem1 = new TabItem();
			TabItem tabItem2 = new TabItem();

			_image1 = new Image();
			_image2 = new Image();

			tabItem1.Header = "Image 1";
			tabItem2.Header = "Image 2";

			tabItem1.Content = _image1;
			tabItem2.Content = _image2;

			tabControl.Items.Add(tabItem1);
			tabControl.Items.Add(tabItem2);

			newExpander.Content = tabControl;
			SetExpanderShadow(newExpander);

			// Each loader gets the field that was just created, so the order of the GetImage calls
			// only decides the order of the picks, not which tab receives which picture.
			GetImage1(_image1);
			GetImage2(_image2);

			if (textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				FlowDocument document = _richTextBox.Document;
				InlineUIContainer container = new InlineUIContainer(newExpander, document.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if (textBoxHostingPanel.Children.Contains(_docReader))
			{
				FlowDocument document = (_docReader.Document) as FlowDocument;

				Paragraph paragraph = new Paragraph();
				document.Blocks.Add(paragraph);
				paragraph.Inlines.Add(newExpander);
			}
		}

		/// <summary>
		/// Three-image variant of the same pattern. The tab with header "Image N" always holds
		/// _imageN, which is filled by GetImageN.
		/// </summary>
		private void DoExpTabImageCommand3(Object sender, ExecutedRoutedEventArgs e)
		{
			Expander newExpander = new Expander();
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

			newExpander.Content = tabControl;
			SetExpanderShadow(newExpander);

			GetImage1(_image1);
			GetImage2(_image2);
			GetImage3(_image3);

			if (textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				FlowDocument document = _richTextBox.Document;
				InlineUIContainer container = new InlineUIContainer(newExpander, document.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if (textBoxHostingPanel.Children.Contains(_docReader))
			{
				FlowDocument document = (_docReader.Document) as FlowDocument;

				Paragraph paragraph = new Paragraph();
				document.Blocks.Add(paragraph);
				paragraph.Inlines.Add(newExpander);
			}
        }

		/// <summary>
		/// Four-image variant. It overwrites _image1 to _image4, so those fields refer only to the
		/// panel built most recently.
		/// </summary>
		private void DoExpTabImageCommand4(Object sender, ExecutedRoutedEventArgs e)
		{
			Expander newExpander = new Expander();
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

			newExpander.Content = tabControl;
			SetExpanderShadow(newExpander);

			GetImage1(_image1);
			GetImage2(_image2);
			GetImage3(_image3);
			GetImage4(_image4);

			if (textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				FlowDocument document = _richTextBox.Document;
				InlineUIContainer container = new InlineUIContainer(newExpander, document.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if (textBoxHostingPanel.Children.Contains(_docReader))
			{
				FlowDocument document = (_docReader.Document) as FlowDocument;

				Paragraph paragraph = new Paragraph();
				document.Blocks.Add(paragraph);
				paragraph.Inlines.Add(newExpander);
			}
        }

		/// <summary>
		/// Five-image variant, built and placed exactly as the smaller ones.
		/// </summary>
		private void DoExpTabImageCommand5(Object sender, ExecutedRoutedEventArgs e)
		{
			Expander newExpander = new Expander();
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

			newExpander.Content = tabControl;
			SetExpanderShadow(newExpander);

			GetImage1(_image1);
			GetImage2(_image2);
			GetImage3(_image3);
			GetImage4(_image4);
			GetImage5(_image5);

			if (textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				FlowDocument document = _richTextBox.Document;
				InlineUIContainer container = new InlineUIContainer(newExpander, document.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if (textBoxHostingPanel.Children.Contains(_docReader))
			{
				FlowDocument document = (_docReader.Document) as FlowDocument;

				Paragraph paragraph = new Paragraph();
				document.Blocks.Add(paragraph);
				paragraph.Inlines.Add(newExpander);
			}
        }

		/// <summary>
		/// Six-image variant. The six loaders run one after another before placement, and the panel
		/// is inserted after the last one returns.
		/// </summary>
		private void DoExpTabImageCommand6(Object sender, ExecutedRoutedEventArgs e)
		{
			Expander newExpander = new Expander();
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

			newExpander.Content = tabControl;
			SetExpanderShadow(newExpander);

			GetImage1(_image1);
			GetImage2(_image2);
			GetImage3(_image3);
			GetImage4(_image4);
			GetImage5(_image5);
			GetImage6(_image6);

			if (textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				FlowDocument document = _richTextBox.Document;
				InlineUIContainer container = new InlineUIContainer(newExpander, document.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if (textBoxHostingPanel.Children.Contains(_docReader))
			{
				FlowDocument document = (_docReader.Document) as FlowDocument;

				Paragraph paragraph = new Paragraph();
				document.Blocks.Add(paragraph);
				paragraph.Inlines.Add(newExpander);
			}
        }

		/// <summary>
		/// Builds a one-tab media panel from controls held in the main window's resources rather
		/// than created here. The panel is inserted only if GetMediaExpTab leaves a non-null Source
		/// on the player.
		/// </summary>
		private void DoExpTabMediaCommand1(Object sender, ExecutedRoutedEventArgs e)
		{
			Expander newExpander = new Expander();
			TabControl tabControl = new TabControl();

			TabItem tabItem1 = new TabItem();

			// The grid fetched by key becomes the tab's content. Its Background is forced to Black
			// each time this handler runs.
			expGridTab = ((Grid)_mainWindow.Resources["ExpGridTab"]);
			expGridTab.Background = Brushes.Black;

			buttonExpTab = ((Button)_mainWindow.Resources["ButtonExpTab"]);

			changeExpTab = ((Button)_mainWindow.Resources["ChangeExpTab"]);

			expMediaTab = ((MediaElement)_mainWindow.Resources["ExpMediaTab"]);

			expSpeedTab = ((Slider)_mainWindow.Resources["ExpSpeedTab"]);

			// Called only after expGridTab, buttonExpTab, changeExpTab, expMediaTab and
			// expSpeedTab have all been assigned from the resources.
			SetUIExpMediaTab();

			tabItem1.Header = "Media";

			tabItem1.Content = expGridTab;

			tabControl.Items.Add(tabItem1);

			newExpander.Content = tabControl;

			// The normal menu item is disabled and hidden, and its Rev counterpart is shown,
			// before the pick. The early return below reverses all three, using Collapsed rather
			// than Hidden for the Rev item.
			_expMediaMenuTab.IsEnabled = false;
			_expMediaMenuTab.Visibility = Visibility.Hidden;
			_expMediaMenuTabRev.Visibility = Visibility.Visible;

			GetMediaExpTab(expMediaTab);

			// A null Source after the pick means nothing was loaded. The built panel is simply
			// discarded, and SetExpMediaTab is skipped.
			if (expMediaTab.Source == null)
			{
				_expMediaMenuTab.IsEnabled = true;
				_expMediaMenuTab.Visibility = Visibility.Visible;
				_expMediaMenuTabRev.Visibility = Visibility.Collapsed;
				return;
			}

			if (textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				FlowDocument document = _richTextBox.Document;
				InlineUIContainer container = new InlineUIContainer(newExpander, document.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if (textBoxHostingPanel.Children.Contains(_docReader))
			{
				FlowDocument document = (_docReader.Document) as FlowDocument;

				Paragraph paragraph = new Paragraph();
				document.Blocks.Add(paragraph);
				paragraph.Inlines.Add(newExpander);
			}

			// Reached only with a media source set, and it runs whether or not either placement
			// branch was taken.
			SetExpMediaTab();
		}

		private void DoExpTabMediaCommand2(Object sender, ExecutedRoutedEventArgs e)
		{
		}

		private void DoExpTabMediaCommand3(Object sender, ExecutedRoutedEventArgs e)
		{
		}

		private void DoExpTabMediaCommand4(Object sender, ExecutedRoutedEventArgs e)
		{
		}

		private void DoExpTabMediaCommand5(Object sender, ExecutedRoutedEventArgs e)
		{
		}

		private void DoExpTabMediaCommand6(Object sender, ExecutedRoutedEventArgs e)
		{
		}

		/// <summary>
		/// Builds a four-tab panel: media from resources, a new image, a new text note and an ink
		/// canvas from resources. All four tabs depend on the media pick: without a Source the
		/// whole panel is dropped.
		/// </summary>
		private void DoExpAllOneCommand(Object sender, ExecutedRoutedEventArgs e)
		{
			Expander newExpander = new Expander();
			TabControl tabControl = new TabControl();

			TabItem tabItem1 = new TabItem();
			TabItem tabItem2 = new TabItem();
			TabItem tabItem3 = new TabItem();
			TabItem tabItem4 = new TabItem();

			// As in the single-media panel, the grid fetched from resources gets a Black
			// background and becomes the Media tab's content.
			expGridAll = ((Grid)_mainWindow.Resources["ExpGridAll"]);
			expGridAll.Background = Brushes.Black;

			buttonExpAll = ((Button)_mainWindow.Resources["ButtonExpAll"]);

			changeExpAll = ((Button)_mainWindow.Resources["ChangeExpAll"]);

			expMediaAll = ((MediaElement)_mainWindow.Resources["ExpMediaAll"]);

			expSpeedAll = ((Slider)_mainWindow.Resources["ExpSpeedAll"]);

			// Runs after the five media-related fields are assigned and before the tabs are built.
			SetUIExpMediaAll();

			_image1 = new Image();

			RichTextBox richTextBox = new RichTextBox();

			// Unlike the per-call ink canvases elsewhere in this class, this one is fetched by key
			// from the main window's resources and kept in expInkAll.
			expInkAll = ((InkCanvas)_mainWindow.Resources["ExpInkAll"]);

			tabItem1.Header = "Media";
			tabItem2.Header = "Image";
			tabItem3.Header = "Text Note";
			tabItem4.Header = "Ink Note";

			tabItem1.Content = expGridAll;
			tabItem2.Content = _image1;
			tabItem3.Content = richTextBox;
			tabItem4.Content = expInkAll;

			tabControl.Items.Add(tabItem1);
			tabControl.Items.Add(tabItem2);
			tabControl.Items.Add(tabItem3);
			tabControl.Items.Add(tabItem4);

			newExpander.Content = tabControl;

			SetExpanderShadow(newExpander);

			// These menu changes happen before the media is picked and are undone if the method
			// returns early.
			_expMediaMenuAll.IsEnabled = false;
			_expMediaMenuAll.Visibility = Visibility.Hidden;
			_expMediaMenuAllRev.Visibility = Visibility.Visible;

			// Media is picked first, then the image. GetImage1 runs even if the media pick left no
			// Source, so an image may be chosen for a panel that is then thrown away.
			GetMediaExpAll(expMediaAll);
			GetImage1(_image1);

			// Dropping the panel here also drops the image GetImage1 just loaded into _image1 and
			// any text or ink tab contents.
			if (expMediaAll.Source == null)
			{
				_expMediaMenuAll.IsEnabled = true;
				_expMediaMenuAll.Visibility = Visibility.Visible;
				_expMediaMenuAllRev.Visibility = Visibility.Collapsed;
				return;
			}

			if (textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				richTextBox.Background = _richTextBox.Document.Background;
				richTextBox.Foreground = _richTextBox.Document.Foreground;

				// The ink canvas takes only the host Background, so strokes are drawn over the
				// document's own colour.
				expInkAll.Background = _richTextBox.Document.Background;

				FlowDocument document = _richTextBox.Document;
				InlineUIContainer container = new InlineUIContainer(newExpander, document.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if (textBoxHostingPanel.Children.Contains(_docReader))
			{
				FlowDocument document = (_docReader.Document) as FlowDocument;

				richTextBox.Background = document.Background;
				richTextBox.Foreground = document.Foreground;

				expInkAll.Background = document.Background;

				Paragraph paragraph = new Paragraph();
				document.Blocks.Add(paragraph);
				paragraph.Inlines.Add(newExpander);
			}

			// Both setup calls run only on the path past the Source check, media first, then ink.
			SetExpMediaAll();
			SetExpInkAll();
		}

		/// <summary>
		/// Builds a panel with two fresh ink canvases and one text note. Nothing is loaded and
		/// there is no early return, so the panel is inserted as soon as it is built if either
		/// editor is hosted.
		/// </summary>
		private void DoExpInkTextCommand(Object sender, ExecutedRoutedEventArgs e)
		{
			Expander newExpander = new Expander();
			TabControl tabControl = new TabControl();

			TabItem tabItem1 = new TabItem();
			TabItem tabItem2 = new TabItem();
			TabItem tabItem3 = new TabItem();

			InkCanvas inkCanvas1 = new InkCanvas();
			InkCanvas inkCanvas2 = new InkCanvas();

			RichTextBox richTextBox = new RichTextBox();

			tabItem1.Header = "Ink Note 1";
			tabItem2.Header = "Ink Note 2";
			tabItem3.Header = "Text Note";

			tabItem1.Content = inkCanvas1;
			tabItem2.Content = inkCanvas2;
			tabItem3.Content = richTextBox;

			tabControl.Items.Add(tabItem1);
			tabControl.Items.Add(tabItem2);
			tabControl.Items.Add(tabItem3);

			newExpander.Content = tabControl;

			// Both canvases and the text note take the host Background. Only the text note also
			// needs the Foreground.
			if (textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				inkCanvas1.Background = _richTextBox.Document.Background;
				inkCanvas2.Background = _richTextBox.Document.Background;
				richTextBox.Background = _richTextBox.Document.Background;
				richTextBox.Foreground = _richTextBox.Document.Foreground;

				FlowDocument document = _richTextBox.Document;
				InlineUIContainer container = new InlineUIContainer(newExpander, document.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if (textBoxHostingPanel.Children.Contains(_docReader))
			{
				FlowDocument document = (_docReader.Document) as FlowDocument;

				inkCanvas1.Background = document.Background;
				inkCanvas2.Background = document.Background;
				richTextBox.Background = document.Background;
				richTextBox.Foreground = document.Foreground;

				Paragraph paragraph = new Paragraph();
				document.Blocks.Add(paragraph);
				paragraph.Inlines.Add(newExpander);
			}
		}

		/// <summary>
		/// Builds a panel of two fresh ink canvases plus an image. The image is loaded into _image1
		/// through GetImage1, and no Source check follows before placement.
		/// </summary>
		private void DoExpInkImageCommand(Object sender, ExecutedRoutedEventArgs e)
		{
			Expander newExpander = new Expander();
			TabControl tabControl = new TabControl();

			TabItem tabItem1 = new TabItem();
			TabItem tabItem2 = new TabItem();
			TabItem tabItem3 = new TabItem();

			InkCanvas inkCanvas1 = new InkCanvas();
			InkCanvas inkCanvas2 = new InkCanvas();

			_image1 = new Image();

			tabItem1.Header = "Ink Note 1";
			tabItem2.Header = "Ink Note 2";
			tabItem3.Header = "Image";

			tabItem1.Content = inkCanvas1;
			tabItem2.Content = inkCanvas2;
			tabItem3.Content = _image1;

			tabControl.Items.Add(tabItem1);
			tabControl.Items.Add(tabItem2);
			tabControl.Items.Add(tabItem3);

			newExpander.Content = tabControl;

			GetImage1(_image1);

			if (textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				// Only the ink canvases are recoloured. The Image tab keeps its default
				// background.
				inkCanvas1.Background = _richTextBox.Document.Background;
				inkCanvas2.Background = _richTextBox.Document.Background;

				FlowDocument document = _richTextBox.Document;
				InlineUIContainer container = new InlineUIContainer(newExpander, document.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if (textBoxHostingPanel.Children.Contains(_docReader))
			{
				FlowDocument document = (_docReader.Document) as FlowDocument;

				inkCanvas1.Background = document.Background;
				inkCanvas2.Background = document.Background;

				Paragraph paragraph = new Paragraph();
				document.Blocks.Add(paragraph);
				paragraph.Inlines.Add(newExpander);
			}
		}

		/// <summary>
		/// Builds a panel of two fresh ink canvases plus a media tab whose grid and MediaElement
		/// come from the main window's resources. The menu item is disabled around the pick, and
		/// the panel is inserted only if a media source was set.
		/// </summary>
		private void DoExpInkMediaCommand(Object sender, ExecutedRoutedEventArgs e)
		{
			Expander newExpander = new Expander();
			TabControl tabControl = new TabControl();

			TabItem tabItem1 = new TabItem();
			TabItem tabItem2 = new TabItem();
			TabItem tabItem3 = new TabItem();

			InkCanvas inkCanvas1 = new InkCanvas();
			InkCanvas inkCanvas2 = new InkCanvas();

			expMediaInk = ((MediaElement)_mainWindow.Resources["ExpMediaInk"]);

			expGridInk = ((Grid)_mainWindow.Resources["ExpGridInk"]);
			// The MediaElement becomes a child of the grid here, and the grid is what the Media
			// tab shows.
			expGridInk.Children.Add(expMediaInk);

			tabItem1.Header = "Ink Note 1";
			tabItem2.Header = "Ink Note 2";
			tabItem3.Header = "Media";

			tabItem1.Content = inkCanvas1;
			tabItem2.Content = inkCanvas2;
			tabItem3.Content = expGridInk;

			tabControl.Items.Add(tabItem1);
			tabControl.Items.Add(tabItem2);
			tabControl.Items.Add(tabItem3);

			newExpander.Content = tabControl;

			// Disabled before the media is picked and enabled again on the early return below.
			_expInkMediaMenu.IsEnabled = false;

			GetMediaExpInk(expMediaInk);

			// Without a media source the panel is dropped and the menu is enabled again.
			if (expMediaInk.Source == null)
			{
				_expInkMediaMenu.IsEnabled = true;
				return;
			}

			if (textBoxHostingPanel.Children.Contains(_richTextBox))
			{
				// The canvases take the host Background before the panel is inserted at
				// SelectionStart, as in the other handlers.
				inkCanvas1.Background = _richTextBox.Document.Background;
				inkCanvas2.Background = _richTextBox.Document.Background;
				FlowDocument document = _richTextBox.Document;
				InlineUIContainer container = new InlineUIContainer(newExpander, document.ContentStart.GetPositionAtOffset(SelectionStart));
			}
			else if (textBoxHostingPanel.Children.Contains(_docReader))
			{
				FlowDocument document = (_docReader.Document) as FlowDocument;

				inkCanvas1.Background = document.Background;
				inkCanvas2.Background = document.Background;

				Paragraph paragraph = new Paragraph();
				document.Blocks.Add(paragraph);
				paragraph.Inlines.Add(newExpander);
			}

			// Runs only after a media source was confirmed, once the placement checks are done.
			SetExpMediaInk();
		}
	}
}
