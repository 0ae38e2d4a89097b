/*
 * Builds the layout of ten media panels and keeps each panel's play button label in step with its
 * media element. There are five plain panels and five "exp" panels. Each SetUI* method runs once
 * per panel. It gives the grid two columns and two rows. The media element and a hidden speed
 * control share the top row, and the play and change buttons sit side by side below them. Each
 * SetButton*Content method reads the panel's media LoadedBehavior and picks the button text. The
 * two image commands build an Image, let GetImage1 fill it, and insert it into whichever document
 * view is hosted in textBoxHostingPanel.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Media;

namespace SelbeTix
{
    public partial class LanlavioEditor : Window
    {
        /// <summary>
        /// Lays out gridStandard. It must run only once per grid: a second call adds another two
        /// columns and two rows, making four of each. It would also re-add controls that already
        /// have this grid as their parent.
        /// </summary>
        private void SetUIMediaStandard()
        {
            speedStandard.HorizontalAlignment = HorizontalAlignment.Center;
            speedStandard.VerticalAlignment = VerticalAlignment.Bottom;
            // Opacity 0 hides the speed control but keeps it in layout and still able to take
            // input. It stays centred, 100 units wide, along the bottom of the media area.
            speedStandard.Opacity = 0;
            speedStandard.Width = 100;
            buttonStandard.Content = "Play";
            changeStandard.Content = "Change";

            // New definitions default to star sizing, so the two columns split the width equally
            // and the two rows split the height equally. The media therefore gets half the grid
            // height.
            ColumnDefinition columnDef1 = new ColumnDefinition();
            ColumnDefinition columnDef2 = new ColumnDefinition();
            RowDefinition rowDef1 = new RowDefinition();
            RowDefinition rowDef2 = new RowDefinition();

            gridStandard.ColumnDefinitions.Add(columnDef1);
            gridStandard.ColumnDefinitions.Add(columnDef2);
            gridStandard.RowDefinitions.Add(rowDef1);
            gridStandard.RowDefinitions.Add(rowDef2);  

            // Row 0 with a span of 2 stretches the media across both columns. Column 0 is the
            // default, so no SetColumn call is needed.
            Grid.SetRow(mediaStandard, 0);
            Grid.SetColumnSpan(mediaStandard, 2);
            

            // The speed control shares the media's cell and overlays it rather than taking space
            // of its own.
            Grid.SetRow(speedStandard, 0);
            Grid.SetColumnSpan(speedStandard, 2);

            // The play button goes on the left of row 1 and the change button on the right.
            Grid.SetRow(buttonStandard, 1);
            Grid.SetColumn(buttonStandard, 0);

            Grid.SetRow(changeStandard, 1);
            Grid.SetColumn(changeStandard, 1);

            // With equal ZIndex, WPF draws children in collection order. Adding the speed control
            // last puts it on top of the media element in their shared cell.
            gridStandard.Children.Add(buttonStandard);
            gridStandard.Children.Add(changeStandard);
            gridStandard.Children.Add(mediaStandard);
            gridStandard.Children.Add(speedStandard);
        }
        /// <summary>
        /// Maps the requested media mode to the button text. Play shows "Pause"; Pause or Stop
        /// shows "Play". Any other mode, such as Manual or Close, leaves the label as it was.
        /// </summary>
        private void SetButtonTabContent()
        {
            // LoadedBehavior is the mode set on the element, not a reading of actual playback. The
            // label follows whatever mode was last assigned.
            if (mediaTab.LoadedBehavior == MediaState.Play)
            {
                buttonTab.Content = "Pause";
            }

            else
                if (mediaTab.LoadedBehavior == MediaState.Pause)
                {
                    buttonTab.Content = "Play";
                }
            else
                    if (mediaTab.LoadedBehavior == MediaState.Stop)
                    {
                        buttonTab.Content = "Play";
                    }
        }
        /// <summary>
        /// Same layout as SetUIMediaStandard, applied to the Tab controls. The one difference is
        /// that it also centres gridTab in its parent.
        /// </summary>
        private void SetUIMediaTab()
        {
            speedTab.HorizontalAlignment = HorizontalAlignment.Center;
            speedTab.VerticalAlignment = VerticalAlignment.Bottom;
            speedTab.Opacity = 0;
            speedTab.Width = 100;
            buttonTab.Content = "Play";
            changeTab.Content = "Change";

            ColumnDefinition columnDef1 = new ColumnDefinition();
            ColumnDefinition columnDef2 = new ColumnDefinition();
            RowDefinition rowDef1 = new RowDefinition();
            RowDefinition rowDef2 = new RowDefinition();

            gridTab.ColumnDefinitions.Add(columnDef1);
            gridTab.ColumnDefinitions.Add(columnDef2);
            gridTab.RowDefinitions.Add(rowDef1);
            gridTab.RowDefinitions.Add(rowDef2);

            Grid.SetRow(mediaTab, 0);
            Grid.SetColumnSpan(mediaTab, 2);

            Grid.SetRow(speedTab, 0);
            Grid.SetColumnSpan(speedTab, 2);


            Grid.SetRow(buttonTab, 1);
            Grid.SetColumn(buttonTab, 0);

            Grid.SetRow(changeTab, 1);
            Grid.SetColumn(changeTab, 1);

            gridTab.Children.Add(buttonTab);
            gridTab.Children.Add(changeTab);
            gridTab.Children.Add(mediaTab);
            gridTab.Children.Add(speedTab);

            // Centring makes the grid size to its content instead of stretching. The star rows and
            // columns then share only the space the children need.
            gridTab.HorizontalAlignment = HorizontalAlignment.Center;
            gridTab.VerticalAlignment = VerticalAlignment.Center;
        }
        /// <summary>
        /// Same Play-to-"Pause", Pause/Stop-to-"Play" mapping, for mediaText and buttonText.
        /// </summary>
        private void SetButtonTextContent()
        {
            if (mediaText.LoadedBehavior == MediaState.Play)
            {
                buttonText.Content = "Pause";
            }

            else
                if (mediaText.LoadedBehavior == MediaState.Pause)
                {
                    buttonText.Content = "Play";
                }
                else
                    if (mediaText.LoadedBehavior == MediaState.Stop)
                    {
                        buttonText.Content = "Play";
                    }
        }
        /// <summary>
        /// Text variant of the panel layout. Like the Tab one, it centres the grid in its parent.
        /// </summary>
        private void SetUIMediaText()
        {
            speedText.HorizontalAlignment = HorizontalAlignment.Center;
            speedText.VerticalAlignment = VerticalAlignment.Bottom;
            speedText.Opacity = 0;
            speedText.Width = 100;
            buttonText.Content = "Play";
            changeText.Content = "Change";

            ColumnDefinition columnDef1 = new ColumnDefinition();
            ColumnDefinition columnDef2 = new ColumnDefinition();
            RowDefinition rowDef1 = new RowDefinition();
            RowDefinition rowDef2 = new RowDefinition();

            gridText.ColumnDefinitions.Add(columnDef1);
            gridText.ColumnDefinitions.Add(columnDef2);
            gridText.RowDefinitions.Add(rowDef1);
            gridText.RowDefinitions.Add(rowDef2);

            Grid.SetRow(mediaText, 0);
            Grid.SetColumnSpan(mediaText, 2);

            Grid.SetRow(speedText, 0);
            Grid.SetColumnSpan(speedText, 2);


            Grid.SetRow(buttonText, 1);
            Grid.SetColumn(buttonText, 0);

            Grid.SetRow(changeText, 1);
            Grid.SetColumn(changeText, 1);

            gridText.Children.Add(buttonText);
            gridText.Children.Add(changeText);
            gridText.Children.Add(mediaText);
            gridText.Children.Add(speedText);

            gridText.HorizontalAlignment = HorizontalAlignment.Center;
            gridText.VerticalAlignment = VerticalAlignment.Center;
        }
        /// <summary>
        /// Same label mapping, for mediaImage and buttonImage. Modes other than Play, Pause and
        /// Stop leave the text unchanged.
        /// </summary>
        private void SetButtonImageContent()
        {
            if (mediaImage.LoadedBehavior == MediaState.Play)
            {
                buttonImage.Content = "Pause";
            }

            else
                if (mediaImage.LoadedBehavior == MediaState.Pause)
                {
                    buttonImage.Content = "Play";
                }
                else
                    if (mediaImage.LoadedBehavior == MediaState.Stop)
                    {
                        buttonImage.Content = "Play";
                    }

        }
        /// <summary>
        /// Image variant of the panel layout, also centred in its parent.
        /// </summary>
        private void SetUIMediaImage()
        {
            speedImage.HorizontalAlignment = HorizontalAlignment.Center;
            speedImage.VerticalAlignment = VerticalAlignment.Bottom;
            speedImage.Opacity = 0;
            speedImage.Width = 100;
            buttonImage.Content = "Play";
            changeImage.Content = "Change";

            ColumnDefinition columnDef1 = new ColumnDefinition();
            ColumnDefinition columnDef2 = new ColumnDefinition();
            RowDefinition rowDef1 = new RowDefinition();
            RowDefinition rowDef2 = new RowDefinition();

            gridImage.ColumnDefinitions.Add(columnDef1);
            gridImage.ColumnDefinitions.Add(columnDef2);
            gridImage.RowDefinitions.Add(rowDef1);
            gridImage.RowDefinitions.Add(rowDef2);

            Grid.SetRow(mediaImage, 0);
            Grid.SetColumnSpan(mediaImage, 2);
           

            Grid.SetRow(speedImage, 0);
            Grid.SetColumnSpan(speedImage, 2);

            Grid.SetRow(buttonImage, 1);
            Grid.SetColumn(buttonImage, 0);

            Grid.SetRow(changeImage, 1);
            Grid.SetColumn(changeImage, 1);

            gridImage.Children.Add(buttonImage);
            gridImage.Children.Add(changeImage);
            gridImage.Children.Add(mediaImage);
            gridImage.Children.Add(speedImage);

            gridImage.HorizontalAlignment = HorizontalAlignment.Center;
            gridImage.VerticalAlignment = VerticalAlignment.Center;
        }

        /// <summary>
        /// Same label mapping, for mediaAll and buttonAll.
        /// </summary>
        private void SetButtonAllContent()
        {
            if (mediaAll.LoadedBehavior == MediaState.Play)
            {
                buttonAll.Content = "Pause";
            }

            else
                if (mediaAll.LoadedBehavior == MediaState.Pause)
                {
                    buttonAll.Content = "Play";
                }
                else
                    if (mediaAll.LoadedBehavior == MediaState.Stop)
                    {
                        buttonAll.Content = "Play";
                    }
        }
        /// <summary>
        /// All variant of the panel layout, centred like the Tab, Text and Image grids.
        /// </summary>
        private void SetUIMediaAll()
        {
            speedAll.HorizontalAlignment = HorizontalAlignment.Center;
            speedAll.VerticalAlignment = VerticalAlignment.Bottom;
            speedAll.Opacity = 0;
            speedAll.Width = 100;
            buttonAll.Content = "Play";
            changeAll.Content = "Change";

            ColumnDefinition columnDef1 = new ColumnDefinition();
            ColumnDefinition columnDef2 = new ColumnDefinition();
            RowDefinition rowDef1 = new RowDefinition();
            RowDefinition rowDef2 = new RowDefinition();

            gridAll.ColumnDefinitions.Add(columnDef1);
            gridAll.ColumnDefinitions.Add(columnDef2);
            gridAll.RowDefinitions.Add(rowDef1);
            gridAll.RowDefinitions.Add(rowDef2);

            Grid.SetRow(mediaAll, 0);
            Grid.SetColumnSpan(mediaAll, 2);

            Grid.SetRow(speedAll, 0);
            Grid.SetColumnSpan(speedAll, 2);


            Grid.SetRow(buttonAll, 1);
            Grid.SetColumn(buttonAll, 0);

            Grid.SetRow(changeAll, 1);
            Grid.SetColumn(changeAll, 1);

            gridAll.Children.Add(buttonAll);
            gridAll.Children.Add(changeAll);
            gridAll.Children.Add(mediaAll);
            gridAll.Children.Add(speedAll);

            gridAll.HorizontalAlignment = HorizontalAlignment.Center;
            gridAll.VerticalAlignment = VerticalAlignment.Center;
        }



        /// <summary>
        /// Label mapping for the exp Standard panel, reading expMediaStandard's LoadedBehavior.
        /// </summary>
        private void SetButtonExpStandardContent()
        {
            if (expMediaStandard.LoadedBehavior == MediaState.Play)
            {
                buttonExpStandard.Content = "Pause";
            }

            else
                if (expMediaStandard.LoadedBehavior == MediaState.Pause)
                {
                    buttonExpStandard.Content = "Play";
                }
                else
                    if (expMediaStandard.LoadedBehavior == MediaState.Stop)
                    {
                        buttonExpStandard.Content = "Play";
                    }
        }
        /// <summary>
        /// Lays out expGridStandard the same way as gridStandard. It sets no alignment, so the grid
        /// keeps its own alignment settings. It must also run only once, or rows, columns and
        /// children are added twice.
        /// </summary>
        private void SetUIExpMediaStandard()
        {
            expSpeedStandard.HorizontalAlignment = HorizontalAlignment.Center;
            expSpeedStandard.VerticalAlignment = VerticalAlignment.Bottom;
            expSpeedStandard.Opacity = 0;
            expSpeedStandard.Width = 100;
            buttonExpStandard.Content = "Play";
            changeExpStandard.Content = "Change";

            ColumnDefinition columnDef1 = new ColumnDefinition();
            ColumnDefinition columnDef2 = new ColumnDefinition();
            RowDefinition rowDef1 = new RowDefinition();
            RowDefinition rowDef2 = new RowDefinition();

            expGridStandard.ColumnDefinitions.Add(columnDef1);
            expGridStandard.ColumnDefinitions.Add(columnDef2);
            expGridStandard.RowDefinitions.Add(rowDef1);
            expGridStandard.RowDefinitions.Add(rowDef2);

            Grid.SetRow(expMediaStandard, 0);
            Grid.SetColumnSpan(expMediaStandard, 2);


            Grid.SetRow(expSpeedStandard, 0);
            Grid.SetColumnSpan(expSpeedStandard, 2);

            Grid.SetRow(buttonExpStandard, 1);
            Grid.SetColumn(buttonExpStandard, 0);

            Grid.SetRow(changeExpStandard, 1);
            Grid.SetColumn(changeExpStandard, 1);

            expGridStandard.Children.Add(buttonExpStandard);
            expGridStandard.Children.Add(changeExpStandard);
            expGridStandard.Children.Add(expMediaStandard);
            expGridStandard.Children.Add(expSpeedStandard);
        }
        /// <summary>
        /// Label mapping for the exp Tab panel.
        /// </summary>
        private void SetButtonExpTabContent()
        {
            if (expMediaTab.LoadedBehavior == MediaState.Play)
            {
                buttonExpTab.Content = "Pause";
            }

            else
                if (expMediaTab.LoadedBehavior == MediaState.Pause)
                {
                    buttonExpTab.Content = "Play";
                }
                else
                    if (expMediaTab.LoadedBehavior == MediaState.Stop)
                    {
                        buttonExpTab.Content = "Play";
                    }
        }
        /// <summary>
        /// Exp Tab layout. Unlike gridTab, expGridTab is not centred here.
        /// </summary>
        private void SetUIExpMediaTab()
        {
            expSpeedTab.HorizontalAlignment = HorizontalAlignment.Center;
            expSpeedTab.VerticalAlignment = VerticalAlignment.Bottom;
            expSpeedTab.Opacity = 0;
            expSpeedTab.Width = 100;
            buttonExpTab.Content = "Play";
            changeExpTab.Content = "Change";

            ColumnDefinition columnDef1 = new ColumnDefinition();
            ColumnDefinition columnDef2 = new ColumnDefinition();
            RowDefinition rowDef1 = new RowDefinition();
            RowDefinition rowDef2 = new RowDefinition();

            expGridTab.ColumnDefinitions.Add(columnDef1);
            expGridTab.ColumnDefinitions.Add(columnDef2);
            expGridTab.RowDefinitions.Add(rowDef1);
            expGridTab.RowDefinitions.Add(rowDef2);

            Grid.SetRow(expMediaTab, 0);
            Grid.SetColumnSpan(expMediaTab, 2);

            Grid.SetRow(expSpeedTab, 0);
            Grid.SetColumnSpan(expSpeedTab, 2);


            Grid.SetRow(buttonExpTab, 1);
            Grid.SetColumn(buttonExpTab, 0);

            Grid.SetRow(changeExpTab, 1);
            Grid.SetColumn(changeExpTab, 1);

            expGridTab.Children.Add(buttonExpTab);
            expGridTab.Children.Add(changeExpTab);
            expGridTab.Children.Add(expMediaTab);
            expGridTab.Children.Add(expSpeedTab);
        }
        /// <summary>
        /// Label mapping for the exp Text panel.
        /// </summary>
        private void SetButtonExpTextContent()
        {
            if (expMediaText.LoadedBehavior == MediaState.Play)
            {
                buttonExpText.Content = "Pause";
            }

            else
                if (expMediaText.LoadedBehavior == MediaState.Pause)
                {
                    buttonExpText.Content = "Play";
                }
                else
                    if (expMediaText.LoadedBehavior == MediaState.Stop)
                    {
                        buttonExpText.Content = "Play";
                    }
        }
        /// <summary>
        /// Exp Text layout, with no alignment change to the grid.
        /// </summary>
        private void SetUIExpMediaText()
        {
            expSpeedText.HorizontalAlignment = HorizontalAlignment.Center;
            expSpeedText.VerticalAlignment = VerticalAlignment.Bottom;
            expSpeedText.Opacity = 0;
            expSpeedText.Width = 100;
            buttonExpText.Content = "Play";
            changeExpText.Content = "Change";

            ColumnDefinition columnDef1 = new ColumnDefinition();
            ColumnDefinition columnDef2 = new ColumnDefinition();
            RowDefinition rowDef1 = new RowDefinition();
            RowDefinition rowDef2 = new RowDefinition();

            expGridText.ColumnDefinitions.Add(columnDef1);
            expGridText.ColumnDefinitions.Add(columnDef2);
            expGridText.RowDefinitions.Add(rowDef1);
            expGridText.RowDefinitions.Add(rowDef2);

            Grid.SetRow(expMediaText, 0);
            Grid.SetColumnSpan(expMediaText, 2);

            Grid.SetRow(expSpeedText, 0);
            Grid.SetColumnSpan(expSpeedText, 2);


            Grid.SetRow(buttonExpText, 1);
            Grid.SetColumn(buttonExpText, 0);

            Grid.SetRow(changeExpText, 1);
            Grid.SetColumn(changeExpText, 1);

            expGridText.Children.Add(buttonExpText);
            expGridText.Children.Add(changeExpText);
            expGridText.Children.Add(expMediaText);
            expGridText.Children.Add(expSpeedText);
        }
        /// <summary>
        /// Label mapping for the exp Image panel.
        /// </summary>
        private void SetButtonExpImageContent()
        {
            if (expMediaImage.LoadedBehavior == MediaState.Play)
            {
                buttonExpImage.Content = "Pause";
            }

            else
                if (expMediaImage.LoadedBehavior == MediaState.Pause)
                {
                    buttonExpImage.Content = "Play";
                }
                else
                    if (expMediaImage.LoadedBehavior == MediaState.Stop)
                    {
                        buttonExpImage.Content = "Play";
                    }

        }
        /// <summary>
        /// Exp Image layout. The speed control again sits over the media, and the buttons share row
        /// 1.
        /// </summary>
        private void SetUIExpMediaImage()
        {
            expSpeedImage.HorizontalAlignment = HorizontalAlignment.Center;
            expSpeedImage.VerticalAlignment = VerticalAlignment.Bottom;
            expSpeedImage.Opacity = 0;
            expSpeedImage.Width = 100;
            buttonExpImage.Content = "Play";
            changeExpImage.Content = "Change";

            ColumnDefinition columnDef1 = new ColumnDefinition();
            ColumnDefinition columnDef2 = new ColumnDefinition();
            RowDefinition rowDef1 = new RowDefinition();
            RowDefinition rowDef2 = new RowDefinition();

            expGridImage.ColumnDefinitions.Add(columnDef1);
            expGridImage.ColumnDefinitions.Add(columnDef2);
            expGridImage.RowDefinitions.Add(rowDef1);
            expGridImage.RowDefinitions.Add(rowDef2);

            Grid.SetRow(expMediaImage, 0);
            Grid.SetColumnSpan(expMediaImage, 2);

            Grid.SetRow(expSpeedImage, 0);
            Grid.SetColumnSpan(expSpeedImage, 2);

            Grid.SetRow(buttonExpImage, 1);
            Grid.SetColumn(buttonExpImage, 0);

            Grid.SetRow(changeExpImage, 1);
            Grid.SetColumn(changeExpImage, 1);

           

            expGridImage.Children.Add(buttonExpImage);
            expGridImage.Children.Add(changeExpImage);
            expGridImage.Children.Add(expMediaImage);
            expGridImage.Children.Add(expSpeedImage);
        }

        /// <summary>
        /// Label mapping for the exp All panel.
        /// </summary>
        private void SetButtonExpAllContent()
        {
            if (expMediaAll.LoadedBehavior == MediaState.Play)
            {
                buttonExpAll.Content = "Pause";
            }

            else
                if (expMediaAll.LoadedBehavior == MediaState.Pause)
                {
                    buttonExpAll.Content = "Play";
                }
                else
                    if (expMediaAll.LoadedBehavior == MediaState.Stop)
                    {
                        buttonExpAll.Content = "Play";
                    }
        }
        /// <summary>
        /// Exp All layout, the last of the ten panels built with the same two-by-two pattern.
        /// </summary>
        private void SetUIExpMediaAll()
        {
            expSpeedAll.HorizontalAlignment = HorizontalAlignment.Center;
            expSpeedAll.VerticalAlignment = VerticalAlignment.Bottom;
            expSpeedAll.Opacity = 0;
            expSpeedAll.Width = 100;
            buttonExpAll.Content = "Play";
            changeExpAll.Content = "Change";

            ColumnDefinition columnDef1 = new ColumnDefinition();
            ColumnDefinition columnDef2 = new ColumnDefinition();
            RowDefinition rowDef1 = new RowDefinition();
            RowDefinition rowDef2 = new RowDefinition();

            expGridAll.ColumnDefinitions.Add(columnDef1);
            expGridAll.ColumnDefinitions.Add(columnDef2);
            expGridAll.RowDefinitions.Add(rowDef1);
            expGridAll.RowDefinitions.Add(rowDef2);

            Grid.SetRow(expMediaAll, 0);
            Grid.SetColumnSpan(expMediaAll, 2);

            Grid.SetRow(expSpeedAll, 0);
            Grid.SetColumnSpan(expSpeedAll, 2);


            Grid.SetRow(buttonExpAll, 1);
            Grid.SetColumn(buttonExpAll, 0);

            Grid.SetRow(changeExpAll, 1);
            Grid.SetColumn(changeExpAll, 1);

            expGridAll.Children.Add(buttonExpAll);
            expGridAll.Children.Add(changeExpAll);
            expGridAll.Children.Add(expMediaAll);
            expGridAll.Children.Add(expSpeedAll);
        }
        
        /// <summary>
        /// Inserts a plain image, optionally with a drop shadow, into the hosted document view. The
        /// image is appended as a new paragraph in the reader case and placed at SelectionStart in
        /// the rich text case. If GetImage1 leaves the source unset, nothing is inserted.
        /// </summary>
        private void DoImageCommand1(object sender, ExecutedRoutedEventArgs e)
        {

            // Each call replaces _image1 with a fresh Image. A previously inserted image stays in
            // its document, but this field no longer refers to it.
            _image1 = new Image();

            // Softness 1.0 is the widest blur, depth 20 offsets the shadow 20 units from the
            // image, and opacity .4 keeps it faint.
            var bitmapEffect = new System.Windows.Media.Effects.DropShadowBitmapEffect();
            bitmapEffect.Softness = 1.0;
            bitmapEffect.ShadowDepth = 20.0;
            bitmapEffect.Opacity = .4;
            // Freezing makes the effect read-only, so it cannot be changed after it is assigned.
            bitmapEffect.Freeze();


            // IsChecked is a nullable bool. Comparing with true treats both unchecked and
            // indeterminate as "no shadow".
            if (_dropShadowMenu.IsChecked == true)
            {
                _image1.BitmapEffect = bitmapEffect;
            }

            // GetImage1 is expected to set the Source. The null check below is what tells whether
            // it produced an image.
            GetImage1(_image1);

            // Returning here leaves the document untouched, for example when no image was
            // obtained.
            if (_image1.Source == null)
            {
                return;
            }
            // The rich text box is checked first. If both views were hosted, the rich text box
            // would win and the reader would be ignored.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                System.Windows.Documents.FlowDocument s = _richTextBox.Document;
                // This InlineUIContainer constructor inserts the new container at the given
                // position, so the unused variable is enough to place the image.
                // GetPositionAtOffset counts symbols from the document start, not characters: an
                // offset of 0 lands at the very start, before any block.
                System.Windows.Documents.InlineUIContainer ui = new System.Windows.Documents.InlineUIContainer(_image1, s.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else
                if (textBoxHostingPanel.Children.Contains(_docReader))
                {
                    // The reader's Document is cast with "as". If it is not a FlowDocument, s is
                    // null and the next line fails.
                    System.Windows.Documents.FlowDocument s = _docReader.Document as System.Windows.Documents.FlowDocument;
                    System.Windows.Documents.Paragraph p = new System.Windows.Documents.Paragraph();
                    // The image always goes at the end of the reader's document, in a paragraph of
                    // its own. SelectionStart plays no part here.
                    s.Blocks.Add(p);
                    p.Inlines.Add(_image1);

                }

        }

        /// <summary>
        /// Same flow as DoImageCommand1, but the image is framed first. It is wrapped in a white,
        /// grey-bordered box inside a Grid, and the Grid is what gets inserted.
        /// </summary>
        private void DoImageCommand2(object sender, ExecutedRoutedEventArgs e)
        {
            // ConvertFromString returns object, so the cast to Color is needed before a brush can
            // use it.
            System.Windows.Media.Color grayColor = (System.Windows.Media.Color)ColorConverter.ConvertFromString("#8C8E94");

            _image1 = new Image();

            // Padding 4 plus border thickness 1 puts the image 5 units inside the frame's outer
            // edge on every side.
            Border bbox = new Border();
            bbox.Padding = new Thickness(4);
            bbox.BorderThickness = new Thickness(1);
            bbox.BorderBrush = new SolidColorBrush(grayColor);
            bbox.Background = Brushes.White;
            bbox.Child = _image1;

            // The Grid carries the shadow and is the element placed in the document. The Border
            // with the image inside moves as one unit.
            Grid gr = new Grid();
            gr.Children.Add(bbox);

            var bitmapEffect = new System.Windows.Media.Effects.DropShadowBitmapEffect();
            bitmapEffect.Softness = 1.0;
            bitmapEffect.ShadowDepth = 20.0;
            bitmapEffect.Opacity = .4;
            bitmapEffect.Freeze();


            // The shadow goes on the Grid, not the image, so it falls behind the whole white
            // frame.
            if (_dropShadowMenu.IsChecked == true)
            {
                gr.BitmapEffect = bitmapEffect;
            }

            // The frame is built before GetImage1 runs. If no source results, the frame and Grid
            // are simply dropped when the method returns.
            GetImage1(_image1);

            if (_image1.Source == null)
            {
                return;
            }

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                System.Windows.Documents.FlowDocument s = _richTextBox.Document;
                // As in DoImageCommand1, the container inserts itself at SelectionStart, but here
                // it holds the framed Grid.
                System.Windows.Documents.InlineUIContainer ui = new System.Windows.Documents.InlineUIContainer(gr, s.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else
                if (textBoxHostingPanel.Children.Contains(_docReader))
                {
                    System.Windows.Documents.FlowDocument s = _docReader.Document as System.Windows.Documents.FlowDocument;
                    System.Windows.Documents.Paragraph p = new System.Windows.Documents.Paragraph();
                    s.Blocks.Add(p);
                    // Adding a UIElement to Inlines wraps it in an InlineUIContainer, so the
                    // framed image sits alone in a new paragraph at the end.
                    p.Inlines.Add(gr);

                }


        }
    }
}
