/*
 * Part of the main window that handles two jobs: the background style of flowDoc and the layout of
 * the media panels. The four style handlers check exactly one of four menu items and then call
 * GetTheStyle. GetTheStyle saves the four check states under a per-user registry key, reads two
 * colour strings from the same key, and paints flowDoc with a linear gradient whose direction and
 * colour order depend on the checked item. Each SetUI* method puts one media element, its speed
 * control and two buttons into a two-by-two grid. The SetButton*Content methods set the play
 * button's label from the element's LoadedBehavior, and the DoChange* command handlers call a
 * GetMedia* loader and then refresh that label.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Media;

using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Printing;

using Microsoft.Win32;

namespace EvbeRio
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Checks only the second style item and clears the other three, so exactly one flag is
        /// true when GetTheStyle runs. The flags must be set before that call because GetTheStyle
        /// both saves them and branches on them.
        /// </summary>
        private void ChangeToStyleTwoCommand(object sender, RoutedEventArgs e)
        {
            _styleOneMenu.IsChecked = false;
            _styleTwoMenu.IsChecked = true;
            _styleThreeMenu.IsChecked = false;
            _styleFourMenu.IsChecked = false;
            GetTheStyle();
        }

        /// <summary>
        /// Same pattern for the third style. It clears the other items first so that GetTheStyle's
        /// if/else chain reaches the horizontal branch and does not stop at an earlier item that is
        /// still checked.
        /// </summary>
        private void ChangeToStyleThreeCommand(object sender, RoutedEventArgs e)
        {
            _styleOneMenu.IsChecked = false;
            _styleTwoMenu.IsChecked = false;
            _styleThreeMenu.IsChecked = true;
            _styleFourMenu.IsChecked = false;
            GetTheStyle();
        }

        /// <summary>
        /// Same pattern for the fourth style, which is the last branch in GetTheStyle. It is
        /// reached only when items one to three are all unchecked, which this handler guarantees.
        /// </summary>
        private void ChangeToStyleFourCommand(object sender, RoutedEventArgs e)
        {
            _styleOneMenu.IsChecked = false;
            _styleTwoMenu.IsChecked = false;
            _styleThreeMenu.IsChecked = false;
            _styleFourMenu.IsChecked = true;
            GetTheStyle();
        }

        /// <summary>
        /// Saves the current check states and repaints flowDoc's background. It returns early
        /// without repainting if the key cannot be opened. Any failure while reading or parsing the
        /// colours is swallowed, and the previous background stays in place.
        /// </summary>
        private void GetTheStyle()
        {
            // These TextBoxes are never shown. They only hold the two colour strings between the
            // registry read and the parse.
            TextBox tColor1 = new TextBox();
            TextBox tColor2 = new TextBox();

            // CreateSubKey opens the key if it exists or creates it if it does not, so the first
            // run works without any setup. It is opened writable because the style flags are
            // written to it next.
            RegistryKey kostume = Registry.CurrentUser.CreateSubKey(
                @"Software\Syreren Eldatra Brisator\EvbeRio");

            // A null key means there is nowhere to save or read from, so nothing is stored and the
            // background is left as it is.
            if (kostume == null)
            {
                return;
            }

            // Each flag is stored as a bool's text, "True" or "False". A nullable bool with no
            // value gives an empty string. These writes happen before the try block, so they are
            // saved even if parsing the colours fails.
            kostume.SetValue("iStyle1", _styleOneMenu.IsChecked.ToString(), RegistryValueKind.String);
            kostume.SetValue("iStyle2", _styleTwoMenu.IsChecked.ToString(), RegistryValueKind.String);
            kostume.SetValue("iStyle3", _styleThreeMenu.IsChecked.ToString(), RegistryValueKind.String);
            kostume.SetValue("iStyle4", _styleFourMenu.IsChecked.ToString(), RegistryValueKind.String);

            try
            {
                // When a value is missing, the given short hex strings are used instead. If a
                // value exists but is not a string kind, the cast throws, and the catch leaves the
                // background unchanged.
                tColor1.Text = (string)kostume.GetValue("Color1", "#FFF");
                tColor2.Text = (string)kostume.GetValue("Color2", "#3880");

                // ConvertFromString accepts named colours and hex forms. An unparsable string
                // throws and ends the method through the empty catch before any brush is assigned.
                System.Windows.Media.Color gStart1 =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(tColor1.Text);

                System.Windows.Media.Color gEnd2 =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(tColor2.Text);

                // IsChecked is a nullable bool, so it is compared with true. An item that is null
                // or false fails the test. If no item is checked, no branch runs and the
                // background stays unchanged.
                if (_styleOneMenu.IsChecked == true)
                {
                    // The points use the brush's default relative coordinates. From (0,0) to (0,1)
                    // is a top-to-bottom gradient, so Color1 is at the top and Color2 at the
                    // bottom.
                    flowDoc.Background = new LinearGradientBrush(gStart1, gEnd2, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
                }
                else if (_styleTwoMenu.IsChecked == true)
                {
                    // Same vertical direction with the stops swapped: Color2 is at the top, fading
                    // to Color1 at the bottom.
                    flowDoc.Background = new LinearGradientBrush(gEnd2, gStart1, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
                }
                else if (_styleThreeMenu.IsChecked == true)
                {
                    // From (0,0) to (1,0) runs left to right, with Color1 on the left edge and
                    // Color2 on the right.
                    flowDoc.Background = new LinearGradientBrush(gStart1, gEnd2, new System.Windows.Point(0, 0), new System.Windows.Point(1, 0));
                }
                else if (_styleFourMenu.IsChecked == true)
                {
                    // Horizontal like style three but reversed: Color2 on the left, Color1 on the
                    // right.
                    flowDoc.Background = new LinearGradientBrush(gEnd2, gStart1, new System.Windows.Point(0, 0), new System.Windows.Point(1, 0));
                }
            }
            catch { }
        }

        /// <summary>
        /// The label names the action the button would take next, based on the element's configured
        /// LoadedBehavior rather than its actual playback position.
        /// </summary>
        private void SetButtonStandardContent()
        {
            // Play maps to "Pause" and Pause maps to "Play". For example, a loader that sets
            // LoadedBehavior to Play leaves the button reading "Pause".
            if (mediaStandard.LoadedBehavior == MediaState.Play)
            {
                buttonStandard.Content = "Pause";
            }
            else if (mediaStandard.LoadedBehavior == MediaState.Pause)
            {
                buttonStandard.Content = "Play";
            }
            else if (mediaStandard.LoadedBehavior == MediaState.Stop)
            {
                // Stop also maps to "Play". Any other LoadedBehavior value, such as Manual or
                // Close, matches no branch and leaves the label as it was.
                buttonStandard.Content = "Play";
            }
        }

        /// <summary>
        /// Lays out the standard media panel once. It is meant to run once, because each call
        /// appends two more columns and two more rows to gridStandard.
        /// </summary>
        private void SetUIMediaStandard()
        {
            // The speed control sits centred along the bottom edge of the media cell, overlaying
            // the media rather than taking a row of its own.
            speedStandard.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            speedStandard.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            // Opacity 0 hides the speed control visually, but it still takes part in layout and
            // hit-testing.
            speedStandard.Opacity = 0;
            speedStandard.Width = 100;
            // The starting label is "Play", matching the Pause and Stop cases in
            // SetButtonStandardContent.
            buttonStandard.Content = "Play";
            changeStandard.Content = "Change";

            // New definitions default to star sizing. Two columns and two rows split the grid into
            // equal halves: for a 400 by 300 grid, each cell is 200 by 150.
            ColumnDefinition c1 = new ColumnDefinition();
            ColumnDefinition c2 = new ColumnDefinition();
            RowDefinition r1 = new RowDefinition();
            RowDefinition r2 = new RowDefinition();

            gridStandard.ColumnDefinitions.Add(c1);
            gridStandard.ColumnDefinitions.Add(c2);
            gridStandard.RowDefinitions.Add(r1);
            gridStandard.RowDefinitions.Add(r2);

            // The media element and speed control share row 0 and span both columns, so the top
            // half is all media.
            System.Windows.Controls.Grid.SetRow(mediaStandard, 0);
            System.Windows.Controls.Grid.SetColumnSpan(mediaStandard, 2);
            System.Windows.Controls.Grid.SetRow(speedStandard, 0);
            System.Windows.Controls.Grid.SetColumnSpan(speedStandard, 2);
            // The bottom row holds the play/pause button in column 0 and the change button in
            // column 1, side by side.
            System.Windows.Controls.Grid.SetRow(buttonStandard, 1);
            System.Windows.Controls.Grid.SetColumn(buttonStandard, 0);
            System.Windows.Controls.Grid.SetRow(changeStandard, 1);
            System.Windows.Controls.Grid.SetColumn(changeStandard, 1);

            // Children.Add fails if an element already has another parent, so these controls must
            // not already be placed elsewhere.
            gridStandard.Children.Add(buttonStandard);
            gridStandard.Children.Add(changeStandard);
            // In a shared cell, later children draw on top. The speed control is added after the
            // media element so that it sits above the media.
            gridStandard.Children.Add(mediaStandard);
            gridStandard.Children.Add(speedStandard);
        }

        /// <summary>
        /// Same label rule as SetButtonStandardContent, applied to mediaTab and buttonTab.
        /// </summary>
        private void SetButtonTabContent()
        {
            if (mediaTab.LoadedBehavior == MediaState.Play)
            {
                buttonTab.Content = "Pause";
            }
            else if (mediaTab.LoadedBehavior == MediaState.Pause)
            {
                buttonTab.Content = "Play";
            }
            else if (mediaTab.LoadedBehavior == MediaState.Stop)
            {
                buttonTab.Content = "Play";
            }
        }

        /// <summary>
        /// Builds the same two-by-two layout for the tab panel. Like the standard panel, it adds
        /// more definitions on every call.
        /// </summary>
        private void SetUIMediaTab()
        {
            speedTab.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            speedTab.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            speedTab.Opacity = 0;
            speedTab.Width = 100;
            buttonTab.Content = "Play";
            changeTab.Content = "Change";

            ColumnDefinition txc1 = new ColumnDefinition();
            ColumnDefinition txc2 = new ColumnDefinition();
            RowDefinition txr1 = new RowDefinition();
            RowDefinition txr2 = new RowDefinition();

            gridTab.ColumnDefinitions.Add(txc1);
            gridTab.ColumnDefinitions.Add(txc2);
            gridTab.RowDefinitions.Add(txr1);
            gridTab.RowDefinitions.Add(txr2);

            System.Windows.Controls.Grid.SetRow(mediaTab, 0);
            System.Windows.Controls.Grid.SetColumnSpan(mediaTab, 2);
            System.Windows.Controls.Grid.SetRow(speedTab, 0);
            System.Windows.Controls.Grid.SetColumnSpan(speedTab, 2);
            System.Windows.Controls.Grid.SetRow(buttonTab, 1);
            System.Windows.Controls.Grid.SetColumn(buttonTab, 0);
            System.Windows.Controls.Grid.SetRow(changeTab, 1);
            System.Windows.Controls.Grid.SetColumn(changeTab, 1);

            gridTab.Children.Add(buttonTab);
            gridTab.Children.Add(changeTab);
            gridTab.Children.Add(mediaTab);
            gridTab.Children.Add(speedTab);

            // Unlike the standard panel, this grid is also centred inside its parent. It then
            // sizes to its content rather than stretching to fill the space.
            gridTab.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            gridTab.VerticalAlignment = System.Windows.VerticalAlignment.Center;
        }

        /// <summary>
        /// Same Play/Pause/Stop label rule, applied to mediaText and buttonText.
        /// </summary>
        private void SetButtonTextContent()
        {
            if (mediaText.LoadedBehavior == MediaState.Play)
            {
                buttonText.Content = "Pause";
            }
            else if (mediaText.LoadedBehavior == MediaState.Pause)
            {
                buttonText.Content = "Play";
            }
            else if (mediaText.LoadedBehavior == MediaState.Stop)
            {
                buttonText.Content = "Play";
            }
        }

        /// <summary>
        /// Same grid layout for the text panel. The grid is centred in its parent like the tab
        /// panel.
        /// </summary>
        private void SetUIMediaText()
        {
            speedText.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            speedText.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            speedText.Opacity = 0;
            speedText.Width = 100;
            buttonText.Content = "Play";
            changeText.Content = "Change";

            ColumnDefinition tx1 = new ColumnDefinition();
            ColumnDefinition tx2 = new ColumnDefinition();
            RowDefinition tr1 = new RowDefinition();
            RowDefinition tr2 = new RowDefinition();

            gridText.ColumnDefinitions.Add(tx1);
            gridText.ColumnDefinitions.Add(tx2);
            gridText.RowDefinitions.Add(tr1);
            gridText.RowDefinitions.Add(tr2);

            System.Windows.Controls.Grid.SetRow(mediaText, 0);
            System.Windows.Controls.Grid.SetColumnSpan(mediaText, 2);
            System.Windows.Controls.Grid.SetRow(speedText, 0);
            System.Windows.Controls.Grid.SetColumnSpan(speedText, 2);
            System.Windows.Controls.Grid.SetRow(buttonText, 1);
            System.Windows.Controls.Grid.SetColumn(buttonText, 0);
            System.Windows.Controls.Grid.SetRow(changeText, 1);
            System.Windows.Controls.Grid.SetColumn(changeText, 1);

            gridText.Children.Add(buttonText);
            gridText.Children.Add(changeText);
            gridText.Children.Add(mediaText);
            gridText.Children.Add(speedText);

            // Centring here means the grid's size comes from its children, so the media element's
            // own size decides the panel's size.
            gridText.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            gridText.VerticalAlignment = System.Windows.VerticalAlignment.Center;
        }

        /// <summary>
        /// Same label rule, applied to mediaImage and buttonImage.
        /// </summary>
        private void SetButtonImageContent()
        {
            if (mediaImage.LoadedBehavior == MediaState.Play)
            {
                buttonImage.Content = "Pause";
            }
            else if (mediaImage.LoadedBehavior == MediaState.Pause)
            {
                buttonImage.Content = "Play";
            }
            else if (mediaImage.LoadedBehavior == MediaState.Stop)
            {
                buttonImage.Content = "Play";
            }
        }

        /// <summary>
        /// Same two-by-two layout for the image panel, with the media and speed control on top and
        /// the two buttons below. The grid is centred.
        /// </summary>
        private void SetUIMediaImage()
        {
            speedImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            speedImage.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            speedImage.Opacity = 0;
            speedImage.Width = 100;
            buttonImage.Content = "Play";
            changeImage.Content = "Change";

            ColumnDefinition txc1 = new ColumnDefinition();
            ColumnDefinition txc2 = new ColumnDefinition();
            RowDefinition txr1 = new RowDefinition();
            RowDefinition txr2 = new RowDefinition();

            gridImage.ColumnDefinitions.Add(txc1);
            gridImage.ColumnDefinitions.Add(txc2);
            gridImage.RowDefinitions.Add(txr1);
            gridImage.RowDefinitions.Add(txr2);

            System.Windows.Controls.Grid.SetRow(mediaImage, 0);
            System.Windows.Controls.Grid.SetColumnSpan(mediaImage, 2);
            System.Windows.Controls.Grid.SetRow(speedImage, 0);
            System.Windows.Controls.Grid.SetColumnSpan(speedImage, 2);
            System.Windows.Controls.Grid.SetRow(buttonImage, 1);
            System.Windows.Controls.Grid.SetColumn(buttonImage, 0);
            System.Windows.Controls.Grid.SetRow(changeImage, 1);
            System.Windows.Controls.Grid.SetColumn(changeImage, 1);

            gridImage.Children.Add(buttonImage);
            gridImage.Children.Add(changeImage);
            gridImage.Children.Add(mediaImage);
            gridImage.Children.Add(speedImage);

            // The grid is centred like the tab and text panels, unlike the standard panel, which
            // keeps its default alignment.
            gridImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            gridImage.VerticalAlignment = System.Windows.VerticalAlignment.Center;
        }

        /// <summary>
        /// Same label rule, applied to mediaAll and buttonAll.
        /// </summary>
        private void SetButtonAllContent()
        {
            if (mediaAll.LoadedBehavior == MediaState.Play)
            {
                buttonAll.Content = "Pause";
            }
            else if (mediaAll.LoadedBehavior == MediaState.Pause)
            {
                buttonAll.Content = "Play";
            }
            else if (mediaAll.LoadedBehavior == MediaState.Stop)
            {
                buttonAll.Content = "Play";
            }
        }

        /// <summary>
        /// Same layout for the panel whose fields end in All. The grid is centred in its parent.
        /// </summary>
        private void SetUIMediaAll()
        {
            speedAll.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            speedAll.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            speedAll.Opacity = 0;
            speedAll.Width = 100;
            buttonAll.Content = "Play";
            changeAll.Content = "Change";

            ColumnDefinition txc1 = new ColumnDefinition();
            ColumnDefinition txc2 = new ColumnDefinition();
            RowDefinition txr1 = new RowDefinition();
            RowDefinition txr2 = new RowDefinition();

            gridAll.ColumnDefinitions.Add(txc1);
            gridAll.ColumnDefinitions.Add(txc2);
            gridAll.RowDefinitions.Add(txr1);
            gridAll.RowDefinitions.Add(txr2);

            System.Windows.Controls.Grid.SetRow(mediaAll, 0);
            System.Windows.Controls.Grid.SetColumnSpan(mediaAll, 2);
            System.Windows.Controls.Grid.SetRow(speedAll, 0);
            System.Windows.Controls.Grid.SetColumnSpan(speedAll, 2);
            System.Windows.Controls.Grid.SetRow(buttonAll, 1);
            System.Windows.Controls.Grid.SetColumn(buttonAll, 0);
            System.Windows.Controls.Grid.SetRow(changeAll, 1);
            System.Windows.Controls.Grid.SetColumn(changeAll, 1);

            gridAll.Children.Add(buttonAll);
            gridAll.Children.Add(changeAll);
            gridAll.Children.Add(mediaAll);
            gridAll.Children.Add(speedAll);

            gridAll.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            gridAll.VerticalAlignment = System.Windows.VerticalAlignment.Center;
        }

        /// <summary>
        /// Same label rule, applied to the exp-prefixed standard media element and button.
        /// </summary>
        private void SetButtonExpStandardContent()
        {
            if (expMediaStandard.LoadedBehavior == MediaState.Play)
            {
                buttonExpStandard.Content = "Pause";
            }
            else if (expMediaStandard.LoadedBehavior == MediaState.Pause)
            {
                buttonExpStandard.Content = "Play";
            }
            else if (expMediaStandard.LoadedBehavior == MediaState.Stop)
            {
                buttonExpStandard.Content = "Play";
            }
        }

        /// <summary>
        /// Same grid layout for expGridStandard. Like SetUIMediaStandard, it does not change the
        /// grid's own alignment, so the grid stretches by default.
        /// </summary>
        private void SetUIExpMediaStandard()
        {
            expSpeedStandard.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            expSpeedStandard.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            expSpeedStandard.Opacity = 0;
            expSpeedStandard.Width = 100;
            buttonExpStandard.Content = "Play";
            changeExpStandard.Content = "Change";

            ColumnDefinition c1 = new ColumnDefinition();
            ColumnDefinition c2 = new ColumnDefinition();
            RowDefinition r1 = new RowDefinition();
            RowDefinition r2 = new RowDefinition();

            expGridStandard.ColumnDefinitions.Add(c1);
            expGridStandard.ColumnDefinitions.Add(c2);
            expGridStandard.RowDefinitions.Add(r1);
            expGridStandard.RowDefinitions.Add(r2);

            System.Windows.Controls.Grid.SetRow(expMediaStandard, 0);
            System.Windows.Controls.Grid.SetColumnSpan(expMediaStandard, 2);
            System.Windows.Controls.Grid.SetRow(expSpeedStandard, 0);
            System.Windows.Controls.Grid.SetColumnSpan(expSpeedStandard, 2);
            System.Windows.Controls.Grid.SetRow(buttonExpStandard, 1);
            System.Windows.Controls.Grid.SetColumn(buttonExpStandard, 0);
            System.Windows.Controls.Grid.SetRow(changeExpStandard, 1);
            System.Windows.Controls.Grid.SetColumn(changeExpStandard, 1);

            expGridStandard.Children.Add(buttonExpStandard);
            expGridStandard.Children.Add(changeExpStandard);
            expGridStandard.Children.Add(expMediaStandard);
            expGridStandard.Children.Add(expSpeedStandard);
        }

        /// <summary>
        /// Same label rule, applied to expMediaTab and buttonExpTab.
        /// </summary>
        private void SetButtonExpTabContent()
        {
            if (expMediaTab.LoadedBehavior == MediaState.Play)
            {
                buttonExpTab.Content = "Pause";
            }
            else if (expMediaTab.LoadedBehavior == MediaState.Pause)
            {
                buttonExpTab.Content = "Play";
            }
            else if (expMediaTab.LoadedBehavior == MediaState.Stop)
            {
                buttonExpTab.Content = "Play";
            }
        }

        /// <summary>
        /// Same grid layout for expGridTab. Unlike SetUIMediaTab, this version does not centre the
        /// grid.
        /// </summary>
        private void SetUIExpMediaTab()
        {
            expSpeedTab.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            expSpeedTab.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            expSpeedTab.Opacity = 0;
            expSpeedTab.Width = 100;
            buttonExpTab.Content = "Play";
            changeExpTab.Content = "Change";

            ColumnDefinition txc1 = new ColumnDefinition();
            ColumnDefinition txc2 = new ColumnDefinition();
            RowDefinition txr1 = new RowDefinition();
            RowDefinition txr2 = new RowDefinition();

            expGridTab.ColumnDefinitions.Add(txc1);
            expGridTab.ColumnDefinitions.Add(txc2);
            expGridTab.RowDefinitions.Add(txr1);
            expGridTab.RowDefinitions.Add(txr2);

            System.Windows.Controls.Grid.SetRow(expMediaTab, 0);
            System.Windows.Controls.Grid.SetColumnSpan(expMediaTab, 2);
            System.Windows.Controls.Grid.SetRow(expSpeedTab, 0);
            System.Windows.Controls.Grid.SetColumnSpan(expSpeedTab, 2);
            System.Windows.Controls.Grid.SetRow(buttonExpTab, 1);
            System.Windows.Controls.Grid.SetColumn(buttonExpTab, 0);
            System.Windows.Controls.Grid.SetRow(changeExpTab, 1);
            System.Windows.Controls.Grid.SetColumn(changeExpTab, 1);

            expGridTab.Children.Add(buttonExpTab);
            expGridTab.Children.Add(changeExpTab);
            expGridTab.Children.Add(expMediaTab);
            expGridTab.Children.Add(expSpeedTab);
        }

        /// <summary>
        /// Same label rule, applied to expMediaText and buttonExpText.
        /// </summary>
        private void SetButtonExpTextContent()
        {
            if (expMediaText.LoadedBehavior == MediaState.Play)
            {
                buttonExpText.Content = "Pause";
            }
            else if (expMediaText.LoadedBehavior == MediaState.Pause)
            {
                buttonExpText.Content = "Play";
            }
            else if (expMediaText.LoadedBehavior == MediaState.Stop)
            {
                buttonExpText.Content = "Play";
            }
        }

        /// <summary>
        /// Same grid layout for expGridText, again with the grid's alignment left at its default.
        /// </summary>
        private void SetUIExpMediaText()
        {
            expSpeedText.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            expSpeedText.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            expSpeedText.Opacity = 0;
            expSpeedText.Width = 100;
            buttonExpText.Content = "Play";
            changeExpText.Content = "Change";

            ColumnDefinition tx1 = new ColumnDefinition();
            ColumnDefinition tx2 = new ColumnDefinition();
            RowDefinition tr1 = new RowDefinition();
            RowDefinition tr2 = new RowDefinition();

            expGridText.ColumnDefinitions.Add(tx1);
            expGridText.ColumnDefinitions.Add(tx2);
            expGridText.RowDefinitions.Add(tr1);
            expGridText.RowDefinitions.Add(tr2);

            System.Windows.Controls.Grid.SetRow(expMediaText, 0);
            System.Windows.Controls.Grid.SetColumnSpan(expMediaText, 2);
            System.Windows.Controls.Grid.SetRow(expSpeedText, 0);
            System.Windows.Controls.Grid.SetColumnSpan(expSpeedText, 2);
            System.Windows.Controls.Grid.SetRow(buttonExpText, 1);
            System.Windows.Controls.Grid.SetColumn(buttonExpText, 0);
            System.Windows.Controls.Grid.SetRow(changeExpText, 1);
            System.Windows.Controls.Grid.SetColumn(changeExpText, 1);

            expGridText.Children.Add(buttonExpText);
            expGridText.Children.Add(changeExpText);
            expGridText.Children.Add(expMediaText);
            expGridText.Children.Add(expSpeedText);
        }

        /// <summary>
        /// Same label rule, applied to expMediaImage and buttonExpImage.
        /// </summary>
        private void SetButtonExpImageContent()
        {
            if (expMediaImage.LoadedBehavior == MediaState.Play)
            {
                buttonExpImage.Content = "Pause";
            }
            else if (expMediaImage.LoadedBehavior == MediaState.Pause)
            {
                buttonExpImage.Content = "Play";
            }
            else if (expMediaImage.LoadedBehavior == MediaState.Stop)
            {
                buttonExpImage.Content = "Play";
            }
        }

        /// <summary>
        /// Same grid layout for expGridImage, with the media and speed control spanning the top row
        /// and the buttons below. The grid is not centred.
        /// </summary>
        private void SetUIExpMediaImage()
        {
            expSpeedImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            expSpeedImage.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            expSpeedImage.Opacity = 0;
            expSpeedImage.Width = 100;
            buttonExpImage.Content = "Play";
            changeExpImage.Content = "Change";

            ColumnDefinition txc1 = new ColumnDefinition();
            ColumnDefinition txc2 = new ColumnDefinition();
            RowDefinition txr1 = new RowDefinition();
            RowDefinition txr2 = new RowDefinition();

            expGridImage.ColumnDefinitions.Add(txc1);
            expGridImage.ColumnDefinitions.Add(txc2);
            expGridImage.RowDefinitions.Add(txr1);
            expGridImage.RowDefinitions.Add(txr2);

            System.Windows.Controls.Grid.SetRow(expMediaImage, 0);
            System.Windows.Controls.Grid.SetColumnSpan(expMediaImage, 2);
            System.Windows.Controls.Grid.SetRow(expSpeedImage, 0);
            System.Windows.Controls.Grid.SetColumnSpan(expSpeedImage, 2);
            System.Windows.Controls.Grid.SetRow(buttonExpImage, 1);
            System.Windows.Controls.Grid.SetColumn(buttonExpImage, 0);
            System.Windows.Controls.Grid.SetRow(changeExpImage, 1);
            System.Windows.Controls.Grid.SetColumn(changeExpImage, 1);

            expGridImage.Children.Add(buttonExpImage);
            expGridImage.Children.Add(changeExpImage);
            expGridImage.Children.Add(expMediaImage);
            expGridImage.Children.Add(expSpeedImage);
        }

        /// <summary>
        /// Same label rule, applied to expMediaAll and buttonExpAll.
        /// </summary>
        private void SetButtonExpAllContent()
        {
            if (expMediaAll.LoadedBehavior == MediaState.Play)
            {
                buttonExpAll.Content = "Pause";
            }
            else if (expMediaAll.LoadedBehavior == MediaState.Pause)
            {
                buttonExpAll.Content = "Play";
            }
            else if (expMediaAll.LoadedBehavior == MediaState.Stop)
            {
                buttonExpAll.Content = "Play";
            }
        }

        /// <summary>
        /// Same grid layout for expGridAll. Each call adds more column and row definitions, as in
        /// the other SetUI methods.
        /// </summary>
        private void SetUIExpMediaAll()
        {
            expSpeedAll.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            expSpeedAll.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            expSpeedAll.Opacity = 0;
            expSpeedAll.Width = 100;
            buttonExpAll.Content = "Play";
            changeExpAll.Content = "Change";

            ColumnDefinition txc1 = new ColumnDefinition();
            ColumnDefinition txc2 = new ColumnDefinition();
            RowDefinition txr1 = new RowDefinition();
            RowDefinition txr2 = new RowDefinition();

            expGridAll.ColumnDefinitions.Add(txc1);
            expGridAll.ColumnDefinitions.Add(txc2);
            expGridAll.RowDefinitions.Add(txr1);
            expGridAll.RowDefinitions.Add(txr2);

            System.Windows.Controls.Grid.SetRow(expMediaAll, 0);
            System.Windows.Controls.Grid.SetColumnSpan(expMediaAll, 2);
            System.Windows.Controls.Grid.SetRow(expSpeedAll, 0);
            System.Windows.Controls.Grid.SetColumnSpan(expSpeedAll, 2);
            System.Windows.Controls.Grid.SetRow(buttonExpAll, 1);
            System.Windows.Controls.Grid.SetColumn(buttonExpAll, 0);
            System.Windows.Controls.Grid.SetRow(changeExpAll, 1);
            System.Windows.Controls.Grid.SetColumn(changeExpAll, 1);

            expGridAll.Children.Add(buttonExpAll);
            expGridAll.Children.Add(changeExpAll);
            expGridAll.Children.Add(expMediaAll);
            expGridAll.Children.Add(expSpeedAll);
        }

        /// <summary>
        /// Command handler for the standard panel's change action. It passes the panel's media
        /// element to the loader and then refreshes the button label.
        /// </summary>
        private void DoChangeMediaStdr(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                // If GetMediaStdr throws, the label refresh below is skipped and the exception is
                // discarded, so the UI keeps its previous state.
                GetMediaStdr(mediaStandard);
                // Runs after the loader so that the label reflects any LoadedBehavior the loader
                // set. For example, if LoadedBehavior becomes Play, the label becomes "Pause".
                SetButtonStandardContent();
            }
            catch { }
        }

        /// <summary>
        /// Same load-then-refresh order for the tab panel. Any exception is swallowed.
        /// </summary>
        private void DoChangeMediaTab(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaTab(mediaTab);
                SetButtonTabContent();
            }
            catch { }
        }

        /// <summary>
        /// Loads media for mediaInk. No label refresh follows, because no button label in this part
        /// of the window is tied to mediaInk.
        /// </summary>
        private void DoChangeMediaInk(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaInk(mediaInk);
            }
            catch { }
        }

        /// <summary>
        /// Same load-then-refresh order for the text panel. Failures leave the label unchanged.
        /// </summary>
        private void DoChangeMediaText(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaText(mediaText);
                SetButtonTextContent();
            }
            catch { }
        }

        /// <summary>
        /// Same load-then-refresh order for the image panel.
        /// </summary>
        private void DoChangeMediaImage(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaImage(mediaImage);
                SetButtonImageContent();
            }
            catch { }
        }

        /// <summary>
        /// Same load-then-refresh order for the All panel.
        /// </summary>
        private void DoChangeMediaAll(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaAll(mediaAll);
                SetButtonAllContent();
            }
            catch { }
        }

        /// <summary>
        /// Same load-then-refresh order for the exp-prefixed standard panel, using expMediaStandard
        /// and its own label method.
        /// </summary>
        private void DoChangeMediaExpStdr(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                GetMediaExpStdr(expMediaStandard);
                SetButtonExpStandardContent();
            }
            catch { }
        }
    }
}
