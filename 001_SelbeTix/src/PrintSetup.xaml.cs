/*
 * Backs a print-setup window that saves each page choice to the current user's registry as soon as
 * it changes, and redraws a scaled paper preview to match. LoadSetting runs from the constructor
 * and restores the paper, margin, orientation and color indexes from that key. Each
 * SelectionChanged handler writes the selected index and the item's string Tag back, then updates
 * the preview. Paper size and orientation meet in GetPaperSize, which reads the saved orientation
 * and calls PortraitMode or LandscapeMode to size previewPaper and the inch label from the paper
 * index. The color handlers also depend on the application's editor: its text-box state picks
 * which registry color pair is used, its checked style menu picks the gradient direction, and the
 * chosen index is copied onto the editor's own combo boxes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Microsoft.Win32;
using EvbeRio;

namespace SelbeTix
{
    /// <summary>
    /// Interaction logic for PrintSetup.xaml
    /// </summary>
    public partial class PrintSetup : Window
    {
        /// <summary>
        /// The cast runs as a field initializer, before the constructor body and outside its try,
        /// so it throws if Application.Current is not a LanlavioApp.
        /// </summary>
        LanlavioApp _thisApp = (LanlavioApp)Application.Current;

        /// <summary>
        /// Builds the controls before LoadSetting so the combo boxes exist to receive the stored
        /// indexes. An exception from either step is swallowed, so a failed load leaves the window
        /// open with the indexes as InitializeComponent left them.
        /// </summary>
        public PrintSetup()
        {
            try
            {
                InitializeComponent();
                // If the handlers below are attached to these boxes' SelectionChanged events, each
                // index LoadSetting assigns re-enters its handler. That handler writes the value
                // straight back to the registry and redraws its part of the preview.
                LoadSetting();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Saves the paper choice as two values: the index as a DWord under iPrint and the selected
        /// item's Tag string under Paper. It then re-runs the orientation lookup so the preview and
        /// inch label follow the new size. Any exception, such as an item that is not a
        /// ComboBoxItem or a Tag that is not a string, is swallowed.
        /// </summary>
        private void PaperChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ComboBox someBox = (ComboBox)sender;
                // SelectedValue is the item itself only when no SelectedValuePath is set, which
                // this cast to ComboBoxItem relies on.
                ComboBoxItem someBoxItem =
                    (ComboBoxItem)someBox.SelectedValue;
                string val = (string)someBoxItem.Tag;

                // CreateSubKey opens the per-user key for writing, or creates it if absent. Every
                // handler in this window uses this same path, so all settings live side by side
                // under one key.
                RegistryKey rkey = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
                if (rkey == null)
                    return;

                rkey.SetValue("iPrint", myComboBox.SelectedIndex, RegistryValueKind.DWord);
                rkey.SetValue("Paper", val, RegistryValueKind.String);

                // Passing the key lets GetPaperSize read the saved orientation, so a paper change
                // keeps the current orientation instead of resetting it.
                GetPaperSize(rkey);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads iOrientation (0 when absent), puts it on orientationBox and then picks the preview
        /// layout: 0 is portrait, 1 is landscape, and any other index leaves the preview as it was.
        /// The (int) unboxing expects a DWord, which is how OrientationChange writes it.
        /// </summary>
        private void GetPaperSize(RegistryKey key)
        {
            // Assigning the index the box already has raises no SelectionChanged, so when called
            // from OrientationChange this does not loop back into that handler.
            orientationBox.SelectedIndex = (int)key.GetValue("iOrientation", 0);
            if (orientationBox.SelectedIndex == 0)
                PortraitMode();
            else if (orientationBox.SelectedIndex == 1)
                LandscapeMode();
        }

        /// <summary>
        /// Maps the paper index to preview dimensions with the longer side as Width, and writes the
        /// real size to statusLabel as width x height in inches. The preview uses about 9.55 units
        /// per inch: index 1 gives 11.69 × 9.55 ≈ 112 wide and 8.27 × 9.55 ≈ 79 high. Indexes
        /// outside 0 to 16, including -1 for no selection, match no branch and change nothing.
        /// </summary>
        private void LandscapeMode()
        {
            try
            {
                // PortraitMode holds the same numbers with Width and Height exchanged, so a change
                // to one paper size has to be made in both methods.
                if (myComboBox.SelectedIndex == 0)
                {
                    previewPaper.Width = 158;
                    previewPaper.Height = 112;
                    statusLabel.Content = "16.54 x 11.69 Inch";
                }
                else if (myComboBox.SelectedIndex == 1)
                {
                    previewPaper.Width = 112;
                    previewPaper.Height = 79;
                    statusLabel.Content = "11.69 x 8.27 Inch";
                }
                else if (myComboBox.SelectedIndex == 2)
                {
                    previewPaper.Width = 79;
                    previewPaper.Height = 55;
                    statusLabel.Content = "8.27 x 5.83 Inch";
                }
                else if (myComboBox.SelectedIndex == 3)
                {
                    previewPaper.Width = 137;
                    previewPaper.Height = 97;
                    statusLabel.Content = "14.33 x 10.12 Inch";
                }
                else if (myComboBox.SelectedIndex == 4)
                {
                    previewPaper.Width = 97;
                    previewPaper.Height = 68;
                    statusLabel.Content = "10.12 x 7.17 Inch";
                }
                else if (myComboBox.SelectedIndex == 5)
                {
                    previewPaper.Width = 100;
                    previewPaper.Height = 69;
                    statusLabel.Content = "10.5 x 7.25 Inch";

                }
                else if (myComboBox.SelectedIndex == 6)
                {
                    previewPaper.Width = 86;
                    previewPaper.Height = 41;
                    statusLabel.Content = "9.06 x 4.33 Inch";
                }
                else if (myComboBox.SelectedIndex == 7)
                {
                    previewPaper.Width = 124;
                    previewPaper.Height = 81;
                    statusLabel.Content = "13 x 8.5 Inch";
                }
                else if (myComboBox.SelectedIndex == 8)
                {
                    previewPaper.Width = 124;
                    previewPaper.Height = 81;
                    statusLabel.Content = "13 x 8.5 Inch";
                }
                else if (myComboBox.SelectedIndex == 9)
                {
                    previewPaper.Width = 55;
                    previewPaper.Height = 37;
                    statusLabel.Content = "5.83 x 3.94 Inch";
                }
                else if (myComboBox.SelectedIndex == 10)
                {
                    previewPaper.Width = 163;
                    previewPaper.Height = 105;
                    statusLabel.Content = "17 x 11 Inch";
                }
                else if (myComboBox.SelectedIndex == 11)
                {
                    previewPaper.Width = 134;
                    previewPaper.Height = 81;
                    statusLabel.Content = "14 x 8.5 Inch";
                }
                else if (myComboBox.SelectedIndex == 12)
                {
                    previewPaper.Width = 105;
                    previewPaper.Height = 81;
                    statusLabel.Content = "11 x 8.5 Inch";
                }
                else if (myComboBox.SelectedIndex == 13)
                {
                    previewPaper.Width = 105;
                    previewPaper.Height = 81;
                    statusLabel.Content = "11 x 8.5 Inch";
                }
                else if (myComboBox.SelectedIndex == 14)
                {
                    previewPaper.Width = 103;
                    previewPaper.Height = 81;
                    statusLabel.Content = "10.83 x 8.47 Inch";
                }
                else if (myComboBox.SelectedIndex == 15)
                {
                    previewPaper.Width = 81;
                    previewPaper.Height = 52;
                    statusLabel.Content = "8.5 x 5.5 Inch";
                }
                else if (myComboBox.SelectedIndex == 16)
                {
                    previewPaper.Width = 163;
                    previewPaper.Height = 105;
                    statusLabel.Content = "17 x 11 Inch";
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Same table as LandscapeMode turned upright: Height takes the larger number and the label
        /// lists the shorter side first. For example, index 0 gives a 112 by 158 preview labelled
        /// 11.69 x 16.54 Inch. Unmatched indexes leave the preview unchanged.
        /// </summary>
        private void PortraitMode()
        {
            try
            {
                if (myComboBox.SelectedIndex == 0)
                {
                    previewPaper.Height = 158;
                    previewPaper.Width = 112;
                    statusLabel.Content = "11.69 x 16.54 Inch";
                }
                else if (myComboBox.SelectedIndex == 1)
                {
                    previewPaper.Height = 112;
                    previewPaper.Width = 79;
                    statusLabel.Content = "8.27 x 11.69 Inch";
                }
                else if (myComboBox.SelectedIndex == 2)
                {
                    previewPaper.Height = 79;
                    previewPaper.Width = 55;
                    statusLabel.Content = "5.83 x 8.27 Inch";
                }
                else if (myComboBox.SelectedIndex == 3)
                {
                    previewPaper.Height = 137;
                    previewPaper.Width = 97;
                    statusLabel.Content = "10.12 x 14.33 Inch";
                }
                else if (myComboBox.SelectedIndex == 4)
                {
                    previewPaper.Height = 97;
                    previewPaper.Width = 68;
                    statusLabel.Content = "7.17 x 10.12 Inch";
                }
                else if (myComboBox.SelectedIndex == 5)
                {
                    previewPaper.Height = 100;
                    previewPaper.Width = 69;
                    statusLabel.Content = "7.25 x 10.5 Inch";
                }
                else if (myComboBox.SelectedIndex == 6)
                {
                    previewPaper.Height = 86;
                    previewPaper.Width = 41;
                    statusLabel.Content = "4.33 x 9.06 Inch";
                }
                else if (myComboBox.SelectedIndex == 7)
                {
                    previewPaper.Height = 124;
                    previewPaper.Width = 81;
                    statusLabel.Content = "8.5 x 13 Inch";
                }
                else if (myComboBox.SelectedIndex == 8)
                {
                    previewPaper.Height = 124;
                    previewPaper.Width = 81;
                    statusLabel.Content = "8.5 x 13 Inch";
                }
                else if (myComboBox.SelectedIndex == 9)
                {
                    previewPaper.Height = 55;
                    previewPaper.Width = 37;
                    statusLabel.Content = "3.94 x 5.83 Inch";
                }
                else if (myComboBox.SelectedIndex == 10)
                {
                    previewPaper.Height = 163;
                    previewPaper.Width = 105;
                    statusLabel.Content = "11 x 17 Inch";
                }
                else if (myComboBox.SelectedIndex == 11)
                {
                    previewPaper.Height = 134;
                    previewPaper.Width = 81;
                    statusLabel.Content = "8.5 x 14 Inch";
                }
                else if (myComboBox.SelectedIndex == 12)
                {
                    previewPaper.Height = 105;
                    previewPaper.Width = 81;
                    statusLabel.Content = "8.5 x 11 Inch";
                }
                else if (myComboBox.SelectedIndex == 13)
                {
                    previewPaper.Height = 105;
                    previewPaper.Width = 81;
                    statusLabel.Content = "8.5 x 11 Inch";
                }
                else if (myComboBox.SelectedIndex == 14)
                {
                    previewPaper.Height = 103;
                    previewPaper.Width = 81;
                    statusLabel.Content = "8.47 x 10.83 Inch";
                }
                else if (myComboBox.SelectedIndex == 15)
                {
                    previewPaper.Height = 81;
                    previewPaper.Width = 52;
                    statusLabel.Content = "5.5 x 8.5 Inch";
                }
                else if (myComboBox.SelectedIndex == 16)
                {
                    previewPaper.Height = 163;
                    previewPaper.Width = 105;
                    statusLabel.Content = "11 x 17 Inch";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restores each combo box from the registry. When a value is absent it falls back to paper
        /// index 1, margin index 3 on all four sides, orientation 0 and color index 1. Values are
        /// unboxed with (int), so each must be stored as a DWord, as the handlers store them; any
        /// failure stops the remaining assignments and is swallowed.
        /// </summary>
        private void LoadSetting()
        {
            try
            {
                // Opening with CreateSubKey means a first run creates an empty key, and every
                // GetValue below then returns its default.
                RegistryKey rkey = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
                if (rkey == null)
                    return;

                // If the change handlers fire on these assignments, the paper index must already
                // be in place when orientation is assigned, because the size lookup reads
                // myComboBox.
                myComboBox.SelectedIndex = (int)rkey.GetValue("iPrint", 1);
                marTop.SelectedIndex = (int)rkey.GetValue("iMarginTop", 3);
                marBottom.SelectedIndex = (int)rkey.GetValue("iMarginBottom", 3);
                marRight.SelectedIndex = (int)rkey.GetValue("iMarginRight", 3);
                marLeft.SelectedIndex = (int)rkey.GetValue("iMarginLeft", 3);

                orientationBox.SelectedIndex = (int)rkey.GetValue("iOrientation", 0);

                // The editor's state picks one of two color pairs. When its current text box is
                // among textBoxHostingPanel's children, iColor1 and iColor2 are used; otherwise
                // the R-suffixed values are used. The color handlers apply the same test, so reads
                // and writes stay on the same pair.
                if (_thisApp.editor.textBoxHostingPanel.Children.Contains(_thisApp.editor._currentTextBox))
                {
                    colorTopBox.SelectedIndex = (int)rkey.GetValue("iColor1", 1);
                    colorBottomBox.SelectedIndex = (int)rkey.GetValue("iColor2", 1);
                }
                else
                {
                    colorTopBox.SelectedIndex = (int)rkey.GetValue("iColor1R", 1);
                    colorBottomBox.SelectedIndex = (int)rkey.GetValue("iColor2R", 1);

                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Saves the top color, rebuilds the preview gradient from both stored colors and mirrors
        /// the index onto the editor's colorTopBox. The item's Tag must be a string ColorConverter
        /// can parse, because it is written first and then read back and converted. A parse
        /// failure, a missing editor control or a registry error lands in the catch and shows a
        /// warning rather than being swallowed.
        /// </summary>
        private void ColorTopChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ComboBox someBox = (ComboBox)sender;
                ComboBoxItem someBoxItem =
                    (ComboBoxItem)someBox.SelectedValue;
                string val = (string)someBoxItem.Tag;

                // Only the Text of these two controls is used, to hold the color strings read
                // below; they are never added to the window.
                TextBox tb1 = new TextBox();
                TextBox tb2 = new TextBox();

                RegistryKey rkey = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
                if (rkey == null)
                    return;


                // Same test as LoadSetting, choosing between the plain and R-suffixed color
                // values.
                if (_thisApp.editor.textBoxHostingPanel.Children.Contains(_thisApp.editor._currentTextBox))
                {
                    rkey.SetValue("iColor1", colorTopBox.SelectedIndex, RegistryValueKind.DWord);
                    rkey.SetValue("Color1", val, RegistryValueKind.String);

                    // Reading Color1 right after writing it returns the new selection. Color2 is
                    // whatever the bottom box last saved, or the default string if it was never
                    // set.
                    tb1.Text = (string)rkey.GetValue("Color1", "#FFF");
                    tb2.Text = (string)rkey.GetValue("Color2", "#3880");

                    Color GradientBrushColor1 = (Color)ColorConverter.ConvertFromString(tb1.Text);
                    Color GradientBrushColor2 = (Color)ColorConverter.ConvertFromString(tb2.Text);

                    // The editor's four style menu items set the gradient in relative coordinates.
                    // Style one runs color1 to color2 top to bottom and style two runs the
                    // reverse; style three runs color1 to color2 left to right and style four runs
                    // the reverse. With none checked, the preview background stays as it was.
                    if (_thisApp.editor._styleOneMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor1, GradientBrushColor2, new Point(0, 0), new Point(0, 1));
                    }
                    else if (_thisApp.editor._styleTwoMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor2, GradientBrushColor1, new Point(0, 0), new Point(0, 1));
                    }
                    else if (_thisApp.editor._styleThreeMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor1, GradientBrushColor2, new Point(0, 0), new Point(1, 0));
                    }
                    else if (_thisApp.editor._styleFourMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor2, GradientBrushColor1, new Point(0, 0), new Point(1, 0));
                    }
                    ApplyColorTopToElement(ref GradientBrushColor1, ref GradientBrushColor2, sender);
                }
                else
                {
                    // This branch repeats the same steps against iColor1R, Color1R and Color2R, so
                    // any change to the gradient logic must be made in both branches.
                    rkey.SetValue("iColor1R", colorTopBox.SelectedIndex, RegistryValueKind.DWord);
                    rkey.SetValue("Color1R", val, RegistryValueKind.String);

                    tb1.Text = (string)rkey.GetValue("Color1R", "#FFF");
                    tb2.Text = (string)rkey.GetValue("Color2R", "#3880");

                    Color GradientBrushColor1 = (Color)ColorConverter.ConvertFromString(tb1.Text);
                    Color GradientBrushColor2 = (Color)ColorConverter.ConvertFromString(tb2.Text);

                    if (_thisApp.editor._styleOneMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor1, GradientBrushColor2, new Point(0, 0), new Point(0, 1));
                    }
                    else if (_thisApp.editor._styleTwoMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor2, GradientBrushColor1, new Point(0, 0), new Point(0, 1));
                    }
                    else if (_thisApp.editor._styleThreeMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor1, GradientBrushColor2, new Point(0, 0), new Point(1, 0));
                    }
                    else if (_thisApp.editor._styleFourMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor2, GradientBrushColor1, new Point(0, 0), new Point(1, 0));
                    }
                    ApplyColorTopToElement(ref GradientBrushColor1, ref GradientBrushColor2, sender);
                }

                // Copying the index keeps the editor's top color box in step with this window. It
                // runs only if every step above succeeded, because an exception jumps to the catch
                // first.
                _thisApp.editor.colorTopBox.SelectedIndex = this.colorTopBox.SelectedIndex;


            }
            catch
            {
                string strCaption1 = "SelbeTix";
                MessageBox.Show("Cannot save settings. Reinstall the software my can fix this problem.", strCaption1,
                                 MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void ApplyColorTopToElement(ref Color col1, ref Color col2, object sender)
        {
        }





        /// <summary>
        /// Mirror of ColorTopChanged for the bottom color. It writes the index and Tag string to
        /// the iColor2/Color2 or iColor2R/Color2R pair, rebuilds the same four-way gradient from
        /// both stored colors and copies the index onto the editor's colorBottomBox. Failures show
        /// the same warning.
        /// </summary>
        private void ColorBottomChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ComboBox someBox = (ComboBox)sender;
                ComboBoxItem someBoxItem =
                    (ComboBoxItem)someBox.SelectedValue;
                string val = (string)someBoxItem.Tag;

                TextBox tb1 = new TextBox();
                TextBox tb2 = new TextBox();

                RegistryKey rkey = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
                if (rkey == null)
                    return;


                if (_thisApp.editor.textBoxHostingPanel.Children.Contains(_thisApp.editor._currentTextBox))
                {
                    rkey.SetValue("iColor2", colorBottomBox.SelectedIndex, RegistryValueKind.DWord);
                    rkey.SetValue("Color2", val, RegistryValueKind.String);

                    // Here Color2 is the value just written, and Color1 is whatever the top box
                    // last saved.
                    tb1.Text = (string)rkey.GetValue("Color1", "#FFF");
                    tb2.Text = (string)rkey.GetValue("Color2", "#3800");

                    Color GradientBrushColor1 = (Color)ColorConverter.ConvertFromString(tb1.Text);
                    Color GradientBrushColor2 = (Color)ColorConverter.ConvertFromString(tb2.Text);

                    if (_thisApp.editor._styleOneMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor1, GradientBrushColor2, new Point(0, 0), new Point(0, 1));
                    }
                    else if (_thisApp.editor._styleTwoMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor2, GradientBrushColor1, new Point(0, 0), new Point(0, 1));
                    }
                    else if (_thisApp.editor._styleThreeMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor1, GradientBrushColor2, new Point(0, 0), new Point(1, 0));
                    }
                    else if (_thisApp.editor._styleFourMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor2, GradientBrushColor1, new Point(0, 0), new Point(1, 0));
                    }
                    ApplyColorBottomToElement(ref GradientBrushColor1, ref GradientBrushColor2, (object)sender);
                }
                else
                {
                    rkey.SetValue("iColor2R", colorBottomBox.SelectedIndex, RegistryValueKind.DWord);
                    rkey.SetValue("Color2R", val, RegistryValueKind.String);

                    tb1.Text = (string)rkey.GetValue("Color1R", "#FFF");
                    tb2.Text = (string)rkey.GetValue("Color2R", "#3880");

                    Color GradientBrushColor1 = (Color)ColorConverter.ConvertFromString(tb1.Text);
                    Color GradientBrushColor2 = (Color)ColorConverter.ConvertFromString(tb2.Text);

                    if (_thisApp.editor._styleOneMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor1, GradientBrushColor2, new Point(0, 0), new Point(0, 1));
                    }
                    else if (_thisApp.editor._styleTwoMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor2, GradientBrushColor1, new Point(0, 0), new Point(0, 1));
                    }
                    else if (_thisApp.editor._styleThreeMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor1, GradientBrushColor2, new Point(0, 0), new Point(1, 0));
                    }
                    else if (_thisApp.editor._styleFourMenu.IsChecked == true)
                    {
                        previewPaper.Background = new LinearGradientBrush(GradientBrushColor2, GradientBrushColor1, new Point(0, 0), new Point(1, 0));
                    }
                    ApplyColorBottomToElement(ref GradientBrushColor1, ref GradientBrushColor2, (object)sender);
                }

                // As in the top handler, this sync is skipped when anything earlier throws.
                _thisApp.editor.colorBottomBox.SelectedIndex = this.colorBottomBox.SelectedIndex;


            }
            catch
            {
                string strCaption1 = "SelbeTix";
                MessageBox.Show("Cannot save settings. Reinstall the software my can fix this problem.", strCaption1,
                                 MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void ApplyColorBottomToElement(ref Color col1, ref Color col2, object sender)
        {
        }

        /// <summary>
        /// Only closes the window. Each change handler has already written its value to the
        /// registry, so there is nothing left to commit, and closing does not undo earlier changes.
        /// </summary>
        private void OkCommand(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves the top margin index and Tag string, then moves marPaperTop down by 2.5 units per
        /// step: index n gives 2.5 × (n + 1), so the default index 3 gives 10 and index 7 gives 20.
        /// Indexes above 7 leave the margin unchanged. Unlike the paper and color handlers there is
        /// no try/catch, so a cast or registry failure propagates out of the event.
        /// </summary>
        private void MarginTopChange(object sender, SelectionChangedEventArgs e)
        {
            ComboBox someBox = (ComboBox)sender;
            ComboBoxItem someBoxItem =
                (ComboBoxItem)someBox.SelectedValue;
            string val = (string)someBoxItem.Tag;

            RegistryKey rkey = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            if (rkey == null)
                return;

            rkey.SetValue("iMarginTop", marTop.SelectedIndex, RegistryValueKind.DWord);
            rkey.SetValue("MarginTop", val, RegistryValueKind.String);

            // Only one side of the Thickness is non-zero because each margin has its own preview
            // element; the other three sides are reset to 0 on every change.
            if (marTop.SelectedIndex == 0)
                marPaperTop.Margin = new Thickness(0, 2.5, 0, 0);
            else if (marTop.SelectedIndex == 1)
                marPaperTop.Margin = new Thickness(0, 5, 0, 0);
            else if (marTop.SelectedIndex == 2)
                marPaperTop.Margin = new Thickness(0, 7.5, 0, 0);
            else if (marTop.SelectedIndex == 3)
                marPaperTop.Margin = new Thickness(0, 10, 0, 0);
            else if (marTop.SelectedIndex == 4)
                marPaperTop.Margin = new Thickness(0, 12.5, 0, 0);
            else if (marTop.SelectedIndex == 5)
                marPaperTop.Margin = new Thickness(0, 15, 0, 0);
            else if (marTop.SelectedIndex == 6)
                marPaperTop.Margin = new Thickness(0, 17.5, 0, 0);
            else if (marTop.SelectedIndex == 7)
                marPaperTop.Margin = new Thickness(0, 20, 0, 0);
        }

        /// <summary>
        /// Same scale as the top margin, applied only to the bottom side of marPaperBottom; for
        /// example, index 0 gives 2.5 and index 5 gives 15. It also has no try/catch.
        /// </summary>
        private void MarginBottomChange(object sender, SelectionChangedEventArgs e)
        {
            ComboBox someBox = (ComboBox)sender;
            ComboBoxItem someBoxItem =
                (ComboBoxItem)someBox.SelectedValue;
            string val = (string)someBoxItem.Tag;

            RegistryKey rkey = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            if (rkey == null)
                return;

            rkey.SetValue("iMarginBottom", marBottom.SelectedIndex, RegistryValueKind.DWord);
            rkey.SetValue("MarginBottom", val, RegistryValueKind.String);

            if (marBottom.SelectedIndex == 0)
                marPaperBottom.Margin = new Thickness(0, 0, 0, 2.5);
            else if (marBottom.SelectedIndex == 1)
                marPaperBottom.Margin = new Thickness(0, 0, 0, 5);
            else if (marBottom.SelectedIndex == 2)
                marPaperBottom.Margin = new Thickness(0, 0, 0, 7.5);
            else if (marBottom.SelectedIndex == 3)
                marPaperBottom.Margin = new Thickness(0, 0, 0, 10);
            else if (marBottom.SelectedIndex == 4)
                marPaperBottom.Margin = new Thickness(0, 0, 0, 12.5);
            else if (marBottom.SelectedIndex == 5)
                marPaperBottom.Margin = new Thickness(0, 0, 0, 15);
            else if (marBottom.SelectedIndex == 6)
                marPaperBottom.Margin = new Thickness(0, 0, 0, 17.5);
            else if (marBottom.SelectedIndex == 7)
                marPaperBottom.Margin = new Thickness(0, 0, 0, 20);
        }

        /// <summary>
        /// Same scale again, applied only to the right side of marPaperRight; for example, index 2
        /// gives 2.5 × 3 = 7.5.
        /// </summary>
        private void MarginRightChange(object sender, SelectionChangedEventArgs e)
        {
            ComboBox someBox = (ComboBox)sender;
            ComboBoxItem someBoxItem =
                (ComboBoxItem)someBox.SelectedValue;
            string val = (string)someBoxItem.Tag;

            RegistryKey rkey = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            if (rkey == null)
                return;

            rkey.SetValue("iMarginRight", marRight.SelectedIndex, RegistryValueKind.DWord);
            rkey.SetValue("MarginRight", val, RegistryValueKind.String);

            if (marRight.SelectedIndex == 0)
                marPaperRight.Margin = new Thickness(0, 0, 2.5, 0);
            else if (marRight.SelectedIndex == 1)
                marPaperRight.Margin = new Thickness(0, 0, 5, 0);
            else if (marRight.SelectedIndex == 2)
                marPaperRight.Margin = new Thickness(0, 0, 7.5, 0);
            else if (marRight.SelectedIndex == 3)
                marPaperRight.Margin = new Thickness(0, 0, 10, 0);
            else if (marRight.SelectedIndex == 4)
                marPaperRight.Margin = new Thickness(0, 0, 12.5, 0);
            else if (marRight.SelectedIndex == 5)
                marPaperRight.Margin = new Thickness(0, 0, 15, 0);
            else if (marRight.SelectedIndex == 6)
                marPaperRight.Margin = new Thickness(0, 0, 17.5, 0);
            else if (marRight.SelectedIndex == 7)
                marPaperRight.Margin = new Thickness(0, 0, 20, 0);
        }

        /// <summary>
        /// Same scale again, applied only to the left side of marPaperLeft; for example, index 4
        /// gives 2.5 × 5 = 12.5.
        /// </summary>
        private void MarginLeftChange(object sender, SelectionChangedEventArgs e)
        {
            ComboBox someBox = (ComboBox)sender;
            ComboBoxItem someBoxItem =
                (ComboBoxItem)someBox.SelectedValue;
            string val = (string)someBoxItem.Tag;

            RegistryKey rkey = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            if (rkey == null)
                return;

            rkey.SetValue("iMarginLeft", marLeft.SelectedIndex, RegistryValueKind.DWord);
            rkey.SetValue("MarginLeft", val, RegistryValueKind.String);

            if (marLeft.SelectedIndex == 0)
                marPaperLeft.Margin = new Thickness(2.5, 0, 0, 0);
            else if (marLeft.SelectedIndex == 1)
                marPaperLeft.Margin = new Thickness(5, 0, 0, 0);
            else if (marLeft.SelectedIndex == 2)
                marPaperLeft.Margin = new Thickness(7.5, 0, 0, 0);
            else if (marLeft.SelectedIndex == 3)
                marPaperLeft.Margin = new Thickness(10, 0, 0, 0);
            else if (marLeft.SelectedIndex == 4)
                marPaperLeft.Margin = new Thickness(12.5, 0, 0, 0);
            else if (marLeft.SelectedIndex == 5)
                marPaperLeft.Margin = new Thickness(15, 0, 0, 0);
            else if (marLeft.SelectedIndex == 6)
                marPaperLeft.Margin = new Thickness(17.5, 0, 0, 0);
            else if (marLeft.SelectedIndex == 7)
                marPaperLeft.Margin = new Thickness(20, 0, 0, 0);
        }

        /// <summary>
        /// Saves the orientation index and Tag, then redraws the preview for the current paper
        /// index. It has no try/catch, so a failure here propagates out of the event.
        /// </summary>
        private void OrientationChange(object sender, SelectionChangedEventArgs e)
        {
            ComboBox someBox = (ComboBox)sender;
            ComboBoxItem someBoxItem =
                (ComboBoxItem)someBox.SelectedValue;
            string val = (string)someBoxItem.Tag;

            RegistryKey rkey = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            if (rkey == null)
                return;

            // The DWord must be written before GetPaperSize runs, because that method takes the
            // orientation from the registry rather than from the combo box.
            rkey.SetValue("iOrientation", orientationBox.SelectedIndex, RegistryValueKind.DWord);
            rkey.SetValue("Orientation", val, RegistryValueKind.String);

            GetPaperSize(rkey);
        }

        /// <summary>
        /// Opens LanlavioHeadFooter as a modal dialog owned by this window. ShowDialog blocks this
        /// handler until the dialog closes, and setting Owner keeps the dialog above this window.
        /// </summary>
        private void FHCLicked(object sender, RoutedEventArgs e)
        {
            LanlavioHeadFooter dhf = new LanlavioHeadFooter();
            dhf.Owner = this;
            dhf.ShowDialog();
        }

    }
}
