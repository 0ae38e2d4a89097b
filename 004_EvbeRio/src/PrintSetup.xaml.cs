/*
 * Lets the user pick paper size, orientation, four margins and two gradient colours, and keeps
 * each choice under one HKEY_CURRENT_USER registry key. Every combo box handler writes its new
 * value to the registry as soon as the selection changes, then redraws a scaled paper preview.
 * LoadSetting restores the saved indexes when the window is built. Paper previews come from two
 * index-to-size tables, chosen by the orientation value stored in the registry. Colour changes
 * also read the main window's style menu to shape the gradient, and copy the selection back to the
 * main window's combo boxes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Resources;
using System.Windows.Threading;
using System.Windows.Documents.Serialization;
using System.Windows.Xps.Serialization;
using Microsoft.Win32;


namespace EvbeRio
{
  /// <summary>
  /// Interaction logic for PrintSetup.xaml
  /// </summary>
  public partial class PrintSetup : Window
  {
    /// <summary>
    /// Registry path opened by every handler and by LoadSetting, so values written by one are the
    /// ones read back the next time the window is built.
    /// </summary>
    private const string RegKeyName = "Software\\Syreren Eldatra Brisator\\EvbeRio";

    /// <summary>
    /// Application object cast to App, used by the colour handlers to reach the main window's style
    /// menu items and colour boxes; this initializer runs before the constructor body, so a wrong
    /// Application type throws outside the try.
    /// </summary>
    App _thisApp = (App)App.Current;
    public PrintSetup()
    {
      // Any failure in building the controls or loading settings is swallowed, so the window still
      // opens, with whatever state was reached.
      try
      {
        InitializeComponent();
        // Must follow InitializeComponent, because it assigns SelectedIndex on named controls that
        // exist only after the XAML is loaded.
        LoadSetting();
      }
      catch (Exception )
      {
      }
    }

    /// <summary>
    /// Stores the chosen paper and redraws the preview at that paper's size in the stored
    /// orientation; any exception, such as a cleared selection giving a null item, ends the handler
    /// silently.
    /// </summary>
    private void PaperChanged(object sender, SelectionChangedEventArgs e)
    {
      try
      {
        ComboBox combo = (ComboBox)sender;
        ComboBoxItem comboItem = (ComboBoxItem)combo.SelectedValue;
        // The item's Tag must be a string; it is saved as text beside the numeric index.
        string psTag = (string)comboItem.Tag;

        // Opens the key for writing, creating it if it is absent.
        RegistryKey subKey = Registry.CurrentUser.CreateSubKey(RegKeyName);
        if (subKey == null)
        {
          return;
        }
        // The index saved as a DWORD is what LoadSetting reads back; the Paper tag string is not
        // read in this window.
        subKey.SetValue("iPrint", myComboBox.SelectedIndex, RegistryValueKind.DWord);
        subKey.SetValue("Paper", psTag, RegistryValueKind.String);



        // The preview takes its orientation from the registry rather than from orientationBox, so
        // it uses the last saved orientation.
        GetPaperSize(subKey);







      }
      catch
      {
      }
    }

    /// <summary>
    /// Sets orientationBox from the stored orientation and draws the preview for the current paper
    /// index in that orientation.
    /// </summary>
    private void GetPaperSize(RegistryKey key)
    {
      // A missing value falls back to 0 (portrait); the unboxing cast needs a DWORD value, and any
      // other kind throws to the caller.
      orientationBox.SelectedIndex =  (int)key.GetValue("iOrientation",0);
      // Indexes other than 0 and 1 leave the preview and label unchanged.
      if (orientationBox.SelectedIndex == 0)//portrait
      {
        PortraitMode();
      }
      else if (orientationBox.SelectedIndex == 1)//landscape
      {
        LandscapeMode();
      }

    

    }


    /// <summary>
    /// Landscape table: width is the long edge at about 9.55 preview units per inch. For example,
    /// index 0 gives 16.54 x 11.69 Inch and a 158 x 112 preview, since 16.54 × 9.55 ≈ 158. Indexes
    /// outside 0 to 16, such as -1 with no selection, change nothing.
    /// </summary>
    private void LandscapeMode()
    {
      try
      {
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
    /// Portrait table: the same sizes as LandscapeMode with width and height swapped and the label
    /// reversed. For example, index 1 gives a preview 79 wide by 112 high and the label "8.27 x
    /// 11.69 Inch".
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
    /// Restores the eight saved combo box indexes, each with its own default when the value is
    /// missing: paper 1, all margins 3, orientation 0 and both colours 1.
    /// </summary>
    private void LoadSetting()
    {
      
      try
      {
        // Creating the key here means a first run finds an empty key, so every GetValue below
        // returns its default.
        RegistryKey subKey = Registry.CurrentUser.CreateSubKey(RegKeyName);

        if (subKey == null)
        {
          return;
        }

        // A stored value that is not a DWORD makes its cast throw; the catch then skips every
        // later assignment, leaving those boxes in their XAML state.
        myComboBox.SelectedIndex = (int)subKey.GetValue("iPrint",1);
        marTop.SelectedIndex = (int)subKey.GetValue("iMarginTop",3);
        marBottom.SelectedIndex = (int)subKey.GetValue("iMarginBottom",3);
        marRight.SelectedIndex = (int)subKey.GetValue("iMarginRight",3);
        marLeft.SelectedIndex = (int)subKey.GetValue("iMarginLeft",3);
        orientationBox.SelectedIndex = (int)subKey.GetValue("iOrientation",0);
        colorTopBox.SelectedIndex = (int)subKey.GetValue("iColor1R",1);
        colorBottomBox.SelectedIndex = (int)subKey.GetValue("iColor2R", 1);

          
      }
      catch
      { }
    }

    /// <summary>
    /// Saves the top colour, rebuilds the preview gradient from both stored colours, and copies the
    /// index to the main window's top colour box.
    /// </summary>
    private void ColorTopChanged(object sender, SelectionChangedEventArgs e)
    {
      try
      {
        ComboBox combo = (ComboBox)sender;
        ComboBoxItem comboItem = (ComboBoxItem)combo.SelectedValue;
        string psTag = (string)comboItem.Tag;
        // These TextBoxes only carry the two colour strings from the registry read to the parse;
        // they are not added to the window.
        TextBox textbox1 = new TextBox();
        TextBox textbox3 = new TextBox();



        RegistryKey subKey = Registry.CurrentUser.CreateSubKey(RegKeyName);
        if (subKey == null)
        {
          return;
        }
        // The value is written before both are read back, so Color1 holds the tag just chosen,
        // while Color2 holds its saved value or the "#3880" default.
        subKey.SetValue("iColor1R", colorTopBox.SelectedIndex, RegistryValueKind.DWord);
        subKey.SetValue("Color1", psTag, RegistryValueKind.String);

        textbox1.Text = (string)subKey.GetValue("Color1", "#FFF");
        textbox3.Text = (string)subKey.GetValue("Color2", "#3880");

        // ColorConverter parses the hex string; a tag it cannot parse throws, and the catch below
        // shows the warning.
        Color dcol1 = (Color)ColorConverter.ConvertFromString(textbox1.Text);

        Color dcol2 = (Color)ColorConverter.ConvertFromString(textbox3.Text);


        // Gradient direction follows the first checked style item: one runs top to bottom from
        // colour 1 to colour 2, two runs top to bottom reversed, three runs left to right, and
        // four runs left to right reversed. The points are relative to previewPaper. If no item is
        // checked, the background stays as it was.
        if (_thisApp._mainWindow._styleOneMenu.IsChecked)
        {
          previewPaper.Background = new LinearGradientBrush(dcol1, dcol2, new Point(0, 0), new Point(0, 1));
        }
        else if (_thisApp._mainWindow._styleTwoMenu.IsChecked)
        {
          previewPaper.Background = new LinearGradientBrush(dcol2, dcol1, new Point(0, 0), new Point(0, 1));
        }
        else if (_thisApp._mainWindow._styleThreeMenu.IsChecked)
        {
          previewPaper.Background = new LinearGradientBrush(dcol1, dcol2, new Point(0, 0), new Point(1, 0));
        }
        else if (_thisApp._mainWindow._styleFourMenu.IsChecked)
        {
          previewPaper.Background = new LinearGradientBrush(dcol2, dcol1, new Point(0, 0), new Point(1, 0));
        }


        ApplyColorTopToElement(ref dcol1, ref dcol2, sender);

        // Keeps the main window's top colour box on the same index as this window's box.
        _thisApp._mainWindow.colorTopBox.SelectedIndex = colorTopBox.SelectedIndex;



      }
      catch
      {
         // Any failure above, not only a registry write, shows this same warning.
         string message = "EvbeRio";
         MessageBox.Show("Cannot save settings. Reinstall the software my can fix this problem.", message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
      }
    }

    private void ApplyColorTopToElement(ref Color col1, ref Color col2, object sender)
    {


    }

    /// <summary>
    /// Same sequence as ColorTopChanged, but it writes iColor2R and Color2 and updates the main
    /// window's bottom colour box; the gradient rules are identical.
    /// </summary>
    private void ColorBottomChanged(object sender, SelectionChangedEventArgs e)
    {
      try
      {
        ComboBox combo = (ComboBox)sender;
        ComboBoxItem comboItem = (ComboBoxItem)combo.SelectedValue;
        string psTag = (string)comboItem.Tag;
        TextBox textbox1 = new TextBox();
        TextBox textbox3 = new TextBox();




        RegistryKey subKey = Registry.CurrentUser.CreateSubKey(RegKeyName);
        if (subKey == null)
        {
          return;
        }
        // Saved before the read-back below, so the parsed bottom colour is the one just chosen.
        subKey.SetValue("iColor2R", colorBottomBox.SelectedIndex, RegistryValueKind.DWord);
        subKey.SetValue("Color2", psTag, RegistryValueKind.String);

        textbox1.Text = (string)subKey.GetValue("Color1", "#FFF");
        textbox3.Text = (string)subKey.GetValue("Color2", "#3880");

        Color dcol1 = (Color)ColorConverter.ConvertFromString(textbox1.Text);
        Color dcol2 = (Color)ColorConverter.ConvertFromString(textbox3.Text);


        if (_thisApp._mainWindow._styleOneMenu.IsChecked)
        {
          previewPaper.Background = new LinearGradientBrush(dcol1, dcol2, new Point(0, 0), new Point(0, 1));
        }
        else if (_thisApp._mainWindow._styleTwoMenu.IsChecked)
        {
          previewPaper.Background = new LinearGradientBrush(dcol2, dcol1, new Point(0, 0), new Point(0, 1));
        }
        else if (_thisApp._mainWindow._styleThreeMenu.IsChecked)
        {
          previewPaper.Background = new LinearGradientBrush(dcol1, dcol2, new Point(0, 0), new Point(1, 0));
        }
        else if (_thisApp._mainWindow._styleFourMenu.IsChecked)
        {
          previewPaper.Background = new LinearGradientBrush(dcol2, dcol1, new Point(0, 0), new Point(1, 0));
        }


        ApplyColorBottomToElement(ref dcol1, ref dcol2, sender);
        // Keeps the main window's bottom colour box on the same index as this window's box.
        _thisApp._mainWindow.colorBottomBox.SelectedIndex = colorBottomBox.SelectedIndex;

      }
      catch
      {
        string message = "EvbeRio";
        MessageBox.Show("Cannot save settings. Reinstall the software my can fix this problem.", message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
      }
    }

    private void ApplyColorBottomToElement(ref Color col1, ref Color col2, object sender)
    {
     
    }

    /// <summary>
    /// Every choice is already written to the registry when its selection changes, so closing needs
    /// no separate save step.
    /// </summary>
    private void OkCommand(object sender, RoutedEventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Saves the top margin and moves the preview's top marker. There is no try here, so an
    /// exception, such as one from a null selected item, goes back to the caller.
    /// </summary>
    private void MarginTopChange(object sender, SelectionChangedEventArgs e)
    {
      ComboBox combo = (ComboBox)sender;
      ComboBoxItem comboItem = (ComboBoxItem)combo.SelectedValue;
      string psTag = (string)comboItem.Tag;

      RegistryKey subKey = Registry.CurrentUser.CreateSubKey(RegKeyName);
      if (subKey == null)
      {
        return;
      }
      subKey.SetValue("iMarginTop", marTop.SelectedIndex, RegistryValueKind.DWord);
      subKey.SetValue("MarginTop", psTag, RegistryValueKind.String);

      // Index n gives a top offset of 2.5 × (n + 1); for example, the default index 3 gives 10.
      // Indexes outside 0 to 7 leave the margin unchanged.
      if (marTop.SelectedIndex == 0)
      {
        marPaperTop.Margin = new Thickness(0, 2.5, 0, 0);
      }
      else if (marTop.SelectedIndex == 1)
      {
        marPaperTop.Margin = new Thickness(0,5,0,0);
      }

      else if (marTop.SelectedIndex == 2)
      {

        marPaperTop.Margin = new Thickness(0, 7.5, 0, 0);
      }
      else if (marTop.SelectedIndex == 3)
      {

        marPaperTop.Margin = new Thickness(0, 10, 0, 0);
      }
      else if (marTop.SelectedIndex == 4)
      {

        marPaperTop.Margin = new Thickness(0, 12.5, 0, 0);
      }
      else if (marTop.SelectedIndex == 5)
      {

        marPaperTop.Margin = new Thickness(0, 15, 0, 0);
      }
      else if (marTop.SelectedIndex == 6)
      {

        marPaperTop.Margin = new Thickness(0, 17.5, 0, 0);
      }
      else if (marTop.SelectedIndex == 7)
      {

        marPaperTop.Margin = new Thickness(0, 20, 0, 0);
      }
    }

    /// <summary>
    /// Same as MarginTopChange for the bottom edge: only the fourth (bottom) Thickness slot is set,
    /// at 2.5 × (index + 1).
    /// </summary>
    private void MarginBottomChange(object sender, SelectionChangedEventArgs e)
    {
      ComboBox combo = (ComboBox)sender;
      ComboBoxItem comboItem = (ComboBoxItem)combo.SelectedValue;
      string psTag = (string)comboItem.Tag;

      RegistryKey subKey = Registry.CurrentUser.CreateSubKey(RegKeyName);
      if (subKey == null)
      {
        return;
      }
      subKey.SetValue("iMarginBottom", marBottom.SelectedIndex, RegistryValueKind.DWord);
      subKey.SetValue("MarginBottom", psTag, RegistryValueKind.String);

      // For example, index 5 gives a bottom offset of 2.5 × 6 = 15.
      if (marBottom.SelectedIndex == 0)
      {
        marPaperBottom.Margin = new Thickness(0, 0, 0, 2.5);
      }
      else if (marBottom.SelectedIndex == 1)
      {
        marPaperBottom.Margin = new Thickness(0, 0, 0, 5);
      }

      else if (marBottom.SelectedIndex == 2)
      {

        marPaperBottom.Margin = new Thickness(0, 0, 0, 7.5);
      }
      else if (marBottom.SelectedIndex == 3)
      {

        marPaperBottom.Margin = new Thickness(0, 0, 0, 10);
      }
      else if (marBottom.SelectedIndex == 4)
      {

        marPaperBottom.Margin = new Thickness(0, 0, 0, 12.5);
      }
      else if (marBottom.SelectedIndex == 5)
      {

        marPaperBottom.Margin = new Thickness(0, 0, 0, 15);
      }
      else if( marBottom.SelectedIndex==6)
      {

        marPaperBottom.Margin = new Thickness(0, 0, 0, 17.5);
      }
      else if (marBottom.SelectedIndex == 7)
      {

        marPaperBottom.Margin = new Thickness(0, 0, 0, 20);
      }
    }

    /// <summary>
    /// Same pattern for the right edge; Thickness takes left, top, right, bottom, so the value goes
    /// in the third slot.
    /// </summary>
    private void MarginRightChange(object sender, SelectionChangedEventArgs e)
    {
      ComboBox combo = (ComboBox)sender;
      ComboBoxItem comboItem = (ComboBoxItem)combo.SelectedValue;
      string psTag = (string)comboItem.Tag;

      RegistryKey subKey = Registry.CurrentUser.CreateSubKey(RegKeyName);
      if (subKey == null)
      {
        return;
      }
      subKey.SetValue("iMarginRight", marRight.SelectedIndex, RegistryValueKind.DWord);
      subKey.SetValue("MarginRight", psTag, RegistryValueKind.String);

      // For example, index 0 gives a right offset of 2.5 × 1 = 2.5.
      if (marRight.SelectedIndex == 0)
      {
        marPaperRight.Margin = new Thickness(0, 0, 2.5, 0);
      }
      else if (marRight.SelectedIndex == 1)
      {
        marPaperRight.Margin = new Thickness(0, 0, 5, 0);
      }

      else if (marRight.SelectedIndex == 2)
      {

        marPaperRight.Margin = new Thickness(0, 0, 7.5, 0);
      }
      else if (marRight.SelectedIndex == 3)
      {

        marPaperRight.Margin = new Thickness(0, 0, 10, 0);
      }
      else if( marRight.SelectedIndex==4)
      {

        marPaperRight.Margin = new Thickness(0, 0, 12.5, 0);
      }
      else if (marRight.SelectedIndex==5)
      {

        marPaperRight.Margin = new Thickness(0, 0, 15, 0);
      }
      else if (marRight.SelectedIndex == 6)
      {

        marPaperRight.Margin = new Thickness(0, 0, 17.5, 0);
      }
      else if (marRight.SelectedIndex == 7)
      {

        marPaperRight.Margin = new Thickness(0, 0, 20, 0);
      }
    }

    /// <summary>
    /// Same pattern for the left edge, using the first Thickness slot.
    /// </summary>
    private void MarginLeftChange(object sender, SelectionChangedEventArgs e)
    {
      ComboBox combo = (ComboBox)sender;
      ComboBoxItem comboItem = (ComboBoxItem)combo.SelectedValue;
      string psTag = (string)comboItem.Tag;

      RegistryKey subKey = Registry.CurrentUser.CreateSubKey(RegKeyName);
      if (subKey == null)
      {
        return;
      }
      subKey.SetValue("iMarginLeft", marLeft.SelectedIndex, RegistryValueKind.DWord);
      subKey.SetValue("MarginLeft", psTag, RegistryValueKind.String);

      // For example, index 7 gives a left offset of 2.5 × 8 = 20.
      if (marLeft.SelectedIndex == 0)
      {
        marPaperLeft.Margin = new Thickness(2.5, 0, 0, 0);
      }
      else if (marLeft.SelectedIndex == 1)
      {
        marPaperLeft.Margin = new Thickness(5, 0, 0, 0);
      }

      else if (marLeft.SelectedIndex == 2)
      {

        marPaperLeft.Margin = new Thickness(7.5, 0, 0, 0);
      }
      else if (marLeft.SelectedIndex == 3)
      {

        marPaperLeft.Margin = new Thickness(10, 0, 0, 0);
      }
      else if (marLeft.SelectedIndex == 4)
      {

        marPaperLeft.Margin = new Thickness(12.5, 0, 0, 0);
      }
      else if (marLeft.SelectedIndex == 5)
      {

        marPaperLeft.Margin = new Thickness(15, 0, 0, 0);
      }
      else if (marLeft.SelectedIndex == 6)
      {

        marPaperLeft.Margin = new Thickness(17.5, 0, 0, 0);
      }
      else if (marLeft.SelectedIndex == 7)
      {

        marPaperLeft.Margin = new Thickness(20, 0, 0, 0);
      }

    }

    /// <summary>
    /// Saves the orientation and then redraws the paper preview.
    /// </summary>
    private void OrientationChange(object sender, SelectionChangedEventArgs e)
    {
      ComboBox combo = (ComboBox)sender;
      ComboBoxItem comboItem = (ComboBoxItem)combo.SelectedValue;
      string psTag = (string)comboItem.Tag;

      RegistryKey subKey = Registry.CurrentUser.CreateSubKey(RegKeyName);
      if (subKey == null)
      {
        return;
      }
      // This write must come before GetPaperSize, which reads the orientation back from the
      // registry instead of from the combo box.
      subKey.SetValue("iOrientation", orientationBox.SelectedIndex, RegistryValueKind.DWord);
      subKey.SetValue("Orientation", psTag, RegistryValueKind.String);

      GetPaperSize(subKey);
    }

    /// <summary>
    /// Opens the LanlavioHeadFooter dialog owned by this window; ShowDialog blocks this handler
    /// until the dialog closes.
    /// </summary>
    private void FHCLicked(object sender, RoutedEventArgs e)
    {
      LanlavioHeadFooter myDia = new LanlavioHeadFooter();
      myDia.Owner = this;
      myDia.ShowDialog();
    }

   

    
  }
}
