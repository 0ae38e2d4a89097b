/*
 * Drives the editor window's formatting controls: font size, text colour, selection colour, a
 * two-colour gradient background with four direction styles, and the column rule brush. Most
 * handlers first check whether _currentTextBox is inside textBoxHostingPanel. If it is, they
 * switch on _thisApp.CurrentEditingMode and act on _richTextBox or _plainTextBox; otherwise they
 * act on _lanlavioSaver.content. Choices are written under the current user's SelbeTix registry
 * subkey and the gradient code reads them back, so Color1 saved by the top-colour handler is
 * combined with Color2 saved by the bottom-colour handler. The style commands set one of four
 * check flags before calling GetTheStyle, which depends on them, and on load a registration check
 * runs before the font lists are filled.
 */
using System;
using System.IO.Compression;
using System.Windows.Markup;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.Win32;
using System.Security;
using EvbeRio;

namespace SelbeTix
{
    public partial class LanlavioEditor : Window
    {
        #region Functions

        /// <summary>
        /// Turns the chosen point size into WPF units and applies it. In rich mode only the current
        /// selection changes; in plain mode the whole plain text box changes and the size is also
        /// saved to the registry. Modes other than these two leave everything unchanged, and any
        /// exception in either branch is swallowed by the empty catch.
        /// </summary>
        private void fontSizeChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (_thisApp.CurrentEditingMode)
            {
                default:
                    return;
                case EditingMode.Rich:
                    try
                    {
                        // The FontChoice only holds the converted size; the value applied to the
                        // text is read back from fc.FontSize.
                        FontChoice fc = new FontChoice();
                        double size = -1;
                        // The range spans the current selection, so only the selected text gets
                        // the new size and the rest of the document keeps its own.
                        TextRange tr = new TextRange(_richTextBox.Selection.Start, _richTextBox.Selection.End);
                        // The list item is turned back into text and parsed. An item that does not
                        // parse as a double skips the whole update, and size keeps its -1 without
                        // being used.
                        if (Double.TryParse(fontSizeBox.SelectedItem.ToString(), out size))
                        {
                            // Example: choosing 12 gives 12 * 96 / 72 = 16 device-independent
                            // units, the unit WPF font sizes are measured in.
                            fc.FontSize = PointsToPixels(size);
                            // Grouping the change in a change block makes it a single undo step in
                            // the rich text box.
                            using (_richTextBox.DeclareChangeBlock())
                            {
                                tr.ApplyPropertyValue(TextBlock.FontSizeProperty, fc.FontSize);
                            }
                            // The label shows the size in points as listed, not the converted
                            // value.
                            fSizetextBox.Text = fontSizeBox.SelectedItem.ToString();
                            // Clearing the selection lets the same size be picked again later,
                            // because SelectionChanged fires only on a change. Clearing it also
                            // raises this handler once more; with no selected item the ToString
                            // call throws, and the empty catch ends that nested call.
                            fontSizeBox.SelectedIndex = -1;
                        }
                    }
                    catch { }
                    break;
                case EditingMode.Plain:
                    try
                    {
                        double size = -1;
                        FontChoice fc = new FontChoice();
                        if (Double.TryParse(fontSizeBox.SelectedItem.ToString(), out size))
                        {
                            fc.FontSize = PointsToPixels(size);
                            _plainTextBox.FontSize = fc.FontSize;
                            // CreateSubKey opens the SelbeTix subkey if it exists and creates it
                            // otherwise. The size label is updated only when a key is returned.
                            var keyCreator = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
                            if (keyCreator != null)
                            {
                                // The size is stored twice: as the listed text under iFontSize and
                                // as the list position under iSizeIndex. Unlike the rich branch,
                                // this branch does not clear the selection afterwards.
                                keyCreator.SetValue("iFontSize", fontSizeBox.SelectedItem, RegistryValueKind.String);
                                keyCreator.SetValue("iSizeIndex", fontSizeBox.SelectedIndex, RegistryValueKind.DWord);
                                fSizetextBox.Text = fontSizeBox.SelectedItem.ToString();
                            }
                        }
                    }
                    catch { }
                    break;
            }
        }

        /// <summary>
        /// Converts typographic points (72 per inch) to WPF device-independent units (96 per inch);
        /// for example, 9 points gives 9 * 96 / 72 = 12.
        /// </summary>
        private static double PointsToPixels(double value)
        {
            return (value * 96.0) / 72.0;
        }

        /// <summary>
        /// Inverse of PointsToPixels: 16 units gives 16 * 72 / 96 = 12 points.
        /// </summary>
        private static double PixelsToPoints(double value)
        {
            return (value * 72.0) / 96.0;
        }

        /// <summary>
        /// Handles a pick in the text colour list. While a text box is shown, the picked item's tag
        /// is written into fGroundtextBox, and that box's TextChanged handler fGroundChanged does
        /// the actual colouring. Otherwise the colour goes straight onto the saved layout through
        /// GetFlowForeground.
        /// </summary>
        private void fontColorChanged(object sender, SelectionChangedEventArgs e)
        {
            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
            {
                switch (_thisApp.CurrentEditingMode)
                {
                    default:
                        return;
                    case EditingMode.Rich:
                        try
                        {
                            FontChoice fc;
                            string tag;
                            // SetFontColorChanged yields the picked item's Tag string; the
                            // FontChoice it returns is not used in this branch.
                            SetFontColorChanged(sender, out fc, out tag);
                            // Setting this text raises fGroundChanged, which parses the tag and
                            // sets the foreground. This happens before the registry is opened, so
                            // the colour still changes when no key is returned.
                            this.fGroundtextBox.Text = tag;
                            var keyCreator = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
                            if (keyCreator == null)
                            {
                                return;
                            }
                            else
                            {
                                // Rich mode keeps only the colour string; plain mode below also
                                // keeps the list position.
                                keyCreator.SetValue("iRichText", tag, RegistryValueKind.String);
                            }
                        }
                        catch { }
                        break;
                    case EditingMode.Plain:
                        try
                        {
                            FontChoice fc;
                            string tag;
                            SetFontColorChanged(sender, out fc, out tag);
                            this.fGroundtextBox.Text = tag;
                            var keyCreator = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
                            if (keyCreator == null)
                            {
                                return;
                            }
                            else
                            {
                                // Both modes write the colour string to the same iRichText value,
                                // so the last pick in either mode is the one stored.
                                keyCreator.SetValue("iColorIndex", fontColorBox.SelectedIndex, RegistryValueKind.DWord);
                                keyCreator.SetValue("iRichText", tag, RegistryValueKind.String);
                            }
                        }
                        catch { }
                        break;
                }
            }
            else
            {
                // The saved layout is showing, so the colour goes onto its content instead of onto
                // a text box.
                GetFlowForeground(sender);
            }
        }

        /// <summary>
        /// Parses the picked item's tag as a colour and sets it as the foreground of
        /// _lanlavioSaver.content. A missing selection, a tag that is not a colour string, or a
        /// failure while setting the brush is swallowed by the empty catch, and the foreground
        /// stays as it was.
        /// </summary>
        public void GetFlowForeground(object sender)
        {
            try
            {
                FontChoice fc;
                string tag;
                SetFontColorChanged(sender, out fc, out tag);
                // ColorConverter accepts colour names and hex forms; a string it cannot parse
                // throws here, before any brush is assigned.
                Color col = (Color)ColorConverter.ConvertFromString(tag);
                fc.Foreground = new SolidColorBrush(col);
                this._lanlavioSaver.content.Foreground = fc.Foreground;
            }
            catch { }
        }

        /// <summary>
        /// Reacts to every edit of fGroundtextBox, whether typed or set by fontColorChanged. Each
        /// change is parsed as a colour, and text that does not parse yet throws and is ignored, so
        /// typed input takes effect once the text forms a valid colour string.
        /// </summary>
        private void fGroundChanged(object sender, TextChangedEventArgs e)
        {
            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
            {
                switch (_thisApp.CurrentEditingMode)
                {
                    default:
                        return;
                    case EditingMode.Rich:
                        try
                        {
                            Color col = (Color)ColorConverter.ConvertFromString(this.fGroundtextBox.Text);
                            // In rich mode the brush goes onto the whole document, so it colours
                            // all text that has no foreground of its own, unlike ranges coloured
                            // by richColorChanged.
                            _richTextBox.Document.Foreground = new SolidColorBrush(col);
                        }
                        catch { }
                        break;
                    case EditingMode.Plain:
                        try
                        {
                            Color col = (Color)ColorConverter.ConvertFromString(this.fGroundtextBox.Text);
                            // In plain mode the single foreground brush colours all of the text.
                            _plainTextBox.Foreground = new SolidColorBrush(col);
                        }
                        catch { }
                        break;
                }
            }
            else
            {
                GetFlowForeground(sender);
            }
        }

        /// <summary>
        /// Shared by the colour handlers. The sender must be a ComboBox whose selected value is a
        /// ComboBoxItem with a string Tag. With no selection, col is null and reading Tag throws,
        /// which each calling handler's catch absorbs. The FontChoice out value is always a new
        /// instance.
        /// </summary>
        private static void SetFontColorChanged(object sender, out FontChoice choice, out string tag)
        {
            choice = new FontChoice();
            var cb = (ComboBox)sender;
            var col = (ComboBoxItem)cb.SelectedValue;
            tag = (string)col.Tag;
        }

        /// <summary>
        /// Colours only the selected rich text. The tag is shown in rSelectiontextBox and applied
        /// inside one change block, so it undoes as one step. The list is then cleared so the same
        /// colour can be picked again; the handler raised by that clearing finds no selection, and
        /// its exception is swallowed. Nothing is written to the registry.
        /// </summary>
        private void richColorChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                FontChoice fc;
                string tag;
                SetFontColorChanged(sender, out fc, out tag);
                this.rSelectiontextBox.Text = tag;
                TextRange tr = new TextRange(_richTextBox.Selection.Start, _richTextBox.Selection.End);
                Color col = (Color)ColorConverter.ConvertFromString(tag);
                fc.Foreground = new SolidColorBrush(col);
                using (_richTextBox.DeclareChangeBlock())
                {
                    tr.ApplyPropertyValue(TextBlock.ForegroundProperty, fc.Foreground);
                }
                this.richColorBox.SelectedIndex = -1;
            }
            catch { }
        }

        private void rSelectionChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Handles a pick in the top gradient colour list. In text box modes it saves the list
        /// position and colour as iColor1 and Color1, then rebuilds the background from the saved
        /// Color1 and Color2. On the saved layout it saves iColor1R and Color1R and builds the
        /// gradient from the two lists' current selections.
        /// </summary>
        private void ColorTopChanged(object sender, SelectionChangedEventArgs e)
        {
            // The text box is in the panel only while plain or rich text is being edited.
            // Otherwise the saved document layout is shown, and the gradient goes onto
            // _lanlavioSaver.content instead.
            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
            {
                switch (_thisApp.CurrentEditingMode)
                {
                    default:
                        return;
                    case EditingMode.Rich:
                        try
                        {
                            string tag;
                            TextBox iBox1, iBox2;
                            // iBox1 and iBox2 come back as new TextBox instances that are never
                            // placed in the window; they only carry the colour strings read from
                            // the registry.
                            SetTagColorComboBox(sender, out tag, out iBox1, out iBox2);
                            var keyCreator = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
                            if (keyCreator == null)
                            {
                                return;
                            }
                            else
                            {
                                // The colour is saved before it is read back, so the Color1 read
                                // below is the one just picked.
                                keyCreator.SetValue("iColor1", colorTopBox.SelectedIndex, RegistryValueKind.DWord);
                                keyCreator.SetValue("Color1", tag, RegistryValueKind.String);
                                iBox1.Text = (string)keyCreator.GetValue("Color1", "#FFF");
                                // Color2 comes from the last bottom-colour pick. If none has been
                                // saved yet, the default string is used, so the first top pick
                                // still yields a full gradient.
                                iBox2.Text = (string)keyCreator.GetValue("Color2", "#3880");
                            }
                            // A stored string that cannot be parsed throws here and is swallowed,
                            // leaving the background unchanged.
                            Color cl1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                            Color cl2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                            // The four styles set the gradient direction in the brush's relative
                            // coordinates. Style one runs top to bottom from Color1 to Color2,
                            // style two uses the same axis with the colours swapped, style three
                            // runs left to right from Color1 to Color2, and style four runs left
                            // to right with the colours swapped. If no style is checked, no brush
                            // is assigned.
                            if ((bool)_styleOneMenu.IsChecked)
                            {
                                // (0,0) to (0,1) is a vertical axis from the element's top edge to
                                // its bottom edge.
                                _richTextBox.Document.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0),
                                    new Point(0, 1));
                            }
                            else if ((bool)_styleTwoMenu.IsChecked)
                            {
                                _richTextBox.Document.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0),
                                    new Point(0, 1));
                            }
                            else if ((bool)_styleThreeMenu.IsChecked)
                            {
                                // (0,0) to (1,0) is a horizontal axis from the element's left edge
                                // to its right edge.
                                _richTextBox.Document.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0),
                                    new Point(1, 0));
                            }
                            else if ((bool)_styleFourMenu.IsChecked)
                            {
                                _richTextBox.Document.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0),
                                    new Point(1, 0));
                            }
                        }
                        catch { }
                        break;
                    case EditingMode.Plain:
                        try
                        {
                            string tag;
                            TextBox iBox1, iBox2;
                            SetTagColorComboBox(sender, out tag, out iBox1, out iBox2);
                            // Uses the same registry values and directions as the rich branch, but
                            // paints the plain text box's own background instead of the
                            // document's.
                            var keyCreator = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
                            if (keyCreator == null)
                            {
                                return;
                            }
                            else
                            {
                                keyCreator.SetValue("iColor1", colorTopBox.SelectedIndex, RegistryValueKind.DWord);
                                keyCreator.SetValue("Color1", tag, RegistryValueKind.String);
                                iBox1.Text = (string)keyCreator.GetValue("Color1", "#FFF");
                                iBox2.Text = (string)keyCreator.GetValue("Color2", "#3880");
                            }
                            Color cl1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                            Color cl2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                            if ((bool)_styleOneMenu.IsChecked)
                            {
                                _plainTextBox.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0),
                                    new Point(0, 1));
                            }
                            else if ((bool)_styleTwoMenu.IsChecked)
                            {
                                _plainTextBox.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0),
                                    new Point(0, 1));
                            }
                            else if ((bool)_styleThreeMenu.IsChecked)
                            {
                                _plainTextBox.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0),
                                    new Point(1, 0));
                            }
                            else if ((bool)_styleFourMenu.IsChecked)
                            {
                                _plainTextBox.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0),
                                    new Point(1, 0));
                            }
                        }
                        catch { }
                        break;
                }
            }
            else
            {
                // This branch has no try. It saves the layout's top colour under separate values
                // ending in R, so layout colours and text box colours are stored apart.
                string tag;
                TextBox iBox1, iBox2;
                SetTagColorComboBox(sender, out tag, out iBox1, out iBox2);
                var keyCreator = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
                if (keyCreator == null)
                {
                    return;
                }
                else
                {
                    keyCreator.SetValue("iColor1R", colorTopBox.SelectedIndex, RegistryValueKind.DWord);
                    keyCreator.SetValue("Color1R", tag, RegistryValueKind.String);
                }
                // Unlike the text-box branches, this one reads both colours straight from the two
                // combo boxes; a box with no selection yet gives its default colour.
                var item1 = (ComboBoxItem)colorTopBox.SelectedValue;
                string strCol1 = item1 == null ? "#FFF" : (string)item1.Tag;
                var item2 = (ComboBoxItem)colorBottomBox.SelectedValue;
                string strCol2 = item2 == null ? "#3880" : (string)item2.Tag;
                Color cl1 = (Color)ColorConverter.ConvertFromString(strCol1);
                Color cl2 = (Color)ColorConverter.ConvertFromString(strCol2);
                if ((bool)_styleOneMenu.IsChecked)
                {
                    // Example: with style one, a light top colour and a dark bottom colour,
                    // content shades from the light colour at its top edge to the dark one at its
                    // bottom edge.
                    _lanlavioSaver.content.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0), new Point(0, 1));
                }
                else if ((bool)_styleTwoMenu.IsChecked)
                {
                    _lanlavioSaver.content.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0), new Point(0, 1));
                }
                else if ((bool)_styleThreeMenu.IsChecked)
                {
                    _lanlavioSaver.content.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0), new Point(1, 0));
                }
                else if ((bool)_styleFourMenu.IsChecked)
                {
                    _lanlavioSaver.content.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0), new Point(1, 0));
                }
            }
        }

        /// <summary>
        /// Mirror of ColorTopChanged for the bottom colour list. Text box modes save iColor2 and
        /// Color2 and rebuild from the saved Color1 and Color2; the layout saves iColor2R and
        /// Color2R and builds from both lists' selections, using the same four directions.
        /// </summary>
        private void ColorBottomChanged(object sender, SelectionChangedEventArgs e)
        {
            if (textBoxHostingPanel.Children.Contains(_currentTextBox))
            {
                switch (_thisApp.CurrentEditingMode)
                {
                    default:
                        return;
                    case EditingMode.Rich:
                        try
                        {
                            string tag;
                            TextBox iBox1, iBox2;
                            SetTagColorComboBox(sender, out tag, out iBox1, out iBox2);
                            var keyCreator = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
                            if (keyCreator == null)
                            {
                                return;
                            }
                            else
                            {
                                keyCreator.SetValue("iColor2", colorBottomBox.SelectedIndex, RegistryValueKind.DWord);
                                keyCreator.SetValue("Color2", tag, RegistryValueKind.String);
                                // Color1 comes from the last top-colour pick, or from the default
                                // string if none has been saved.
                                iBox1.Text = (string)keyCreator.GetValue("Color1", "#FFF");
                                iBox2.Text = (string)keyCreator.GetValue("Color2", "#3880");
                            }
                            Color cl1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                            Color cl2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                            if ((bool)_styleOneMenu.IsChecked)
                            {
                                _richTextBox.Document.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0),
                                    new Point(0, 1));
                            }
                            else if ((bool)_styleTwoMenu.IsChecked)
                            {
                                _richTextBox.Document.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0),
                                    new Point(0, 1));
                            }
                            else if ((bool)_styleThreeMenu.IsChecked)
                            {
                                _richTextBox.Document.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0),
                                    new Point(1, 0));
                            }
                            else if ((bool)_styleFourMenu.IsChecked)
                            {
                                _richTextBox.Document.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0),
                                    new Point(1, 0));
                            }
                        }
                        catch { }
                        break;
                    case EditingMode.Plain:
                        try
                        {
                            string tag;
                            TextBox iBox1, iBox2;
                            SetTagColorComboBox(sender, out tag, out iBox1, out iBox2);
                            var keyCreator = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
                            if (keyCreator == null)
                            {
                                return;
                            }
                            else
                            {
                                keyCreator.SetValue("iColor2", colorBottomBox.SelectedIndex, RegistryValueKind.DWord);
                                keyCreator.SetValue("Color2", tag, RegistryValueKind.String);
                                iBox1.Text = (string)keyCreator.GetValue("Color1", "#FFF");
                                iBox2.Text = (string)keyCreator.GetValue("Color2", "#3880");
                            }
                            Color cl1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                            Color cl2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                            if ((bool)_styleOneMenu.IsChecked)
                            {
                                _plainTextBox.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0),
                                    new Point(0, 1));
                            }
                            else if ((bool)_styleTwoMenu.IsChecked)
                            {
                                _plainTextBox.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0),
                                    new Point(0, 1));
                            }
                            else if ((bool)_styleThreeMenu.IsChecked)
                            {
                                _plainTextBox.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0),
                                    new Point(1, 0));
                            }
                            else if ((bool)_styleFourMenu.IsChecked)
                            {
                                _plainTextBox.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0),
                                    new Point(1, 0));
                            }
                        }
                        catch { }
                        break;
                }
            }
            else
            {
                string tag;
                TextBox iBox1, iBox2;
                SetTagColorComboBox(sender, out tag, out iBox1, out iBox2);
                var keyCreator = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
                if (keyCreator == null)
                {
                    return;
                }
                else
                {
                    // Only the bottom colour's R values are written here; the top list's R values
                    // stay as ColorTopChanged last left them.
                    keyCreator.SetValue("iColor2R", colorBottomBox.SelectedIndex, RegistryValueKind.DWord);
                    keyCreator.SetValue("Color2R", tag, RegistryValueKind.String);
                }
                // Both colours come from the lists as they stand now, with a default string for
                // any list that has no selection.
                var item1 = (ComboBoxItem)colorTopBox.SelectedValue;
                string strCol1 = item1 == null ? "#FFF" : (string)item1.Tag;
                var item2 = (ComboBoxItem)colorBottomBox.SelectedValue;
                string strCol2 = item2 == null ? "#3880" : (string)item2.Tag;
                Color cl1 = (Color)ColorConverter.ConvertFromString(strCol1);
                Color cl2 = (Color)ColorConverter.ConvertFromString(strCol2);
                if ((bool)_styleOneMenu.IsChecked)
                {
                    _lanlavioSaver.content.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0), new Point(0, 1));
                }
                else if ((bool)_styleTwoMenu.IsChecked)
                {
                    _lanlavioSaver.content.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0), new Point(0, 1));
                }
                else if ((bool)_styleThreeMenu.IsChecked)
                {
                    _lanlavioSaver.content.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0), new Point(1, 0));
                }
                else if ((bool)_styleFourMenu.IsChecked)
                {
                    _lanlavioSaver.content.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0), new Point(1, 0));
                }
            }
        }

        /// <summary>
        /// Reads the picked item's Tag the same way SetFontColorChanged does, and throws the same
        /// way when nothing is selected. The two text boxes it returns are new and blank; callers
        /// fill them from the registry.
        /// </summary>
        private static void SetTagColorComboBox(object sender, out string tag, out TextBox iBox1, out TextBox iBox2)
        {
            var cb = (ComboBox)sender;
            var col = (ComboBoxItem)cb.SelectedValue;
            tag = (string)col.Tag;
            iBox1 = new TextBox();
            iBox2 = new TextBox();
        }

        /// <summary>
        /// Sets the rule line drawn between the columns of _lanlavioSaver.content to the picked
        /// colour. Any failure, such as no selection, a tag that is not a colour, or an error while
        /// setting the brush, shows an information message instead of throwing.
        /// </summary>
        private void ColumnBrushChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var cb = (ComboBox)sender;
                var col = (ComboBoxItem)cb.SelectedValue;
                string tag = (string)col.Tag;
                Color cols = (Color)ColorConverter.ConvertFromString(tag);
                _lanlavioSaver.content.ColumnRuleBrush = new SolidColorBrush(cols);
            }
            catch
            {
                string caption = "SelbeTix";
                MessageBox.Show("Cannot change settings, please save the document first then try change the settings again.", caption, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Each of the four style commands checks its own menu item and unchecks the other three,
        /// so only one style is on, then repaints through GetTheStyle. The flags must be set first
        /// because GetTheStyle saves and reads them.
        /// </summary>
        private void ChangeToStyleOneCommand(object sender, RoutedEventArgs e)
        {
            _styleOneMenu.IsChecked = true;
            _styleTwoMenu.IsChecked = false;
            _styleThreeMenu.IsChecked = false;
            _styleFourMenu.IsChecked = false;
            GetTheStyle();
        }

        private void ChangeToStyleTwoCommand(object sender, RoutedEventArgs e)
        {
            _styleOneMenu.IsChecked = false;
            _styleTwoMenu.IsChecked = true;
            _styleThreeMenu.IsChecked = false;
            _styleFourMenu.IsChecked = false;
            GetTheStyle();
        }

        private void ChangeToStyleThreeCommand(object sender, RoutedEventArgs e)
        {
            _styleOneMenu.IsChecked = false;
            _styleTwoMenu.IsChecked = false;
            _styleThreeMenu.IsChecked = true;
            _styleFourMenu.IsChecked = false;
            GetTheStyle();
        }

        private void ChangeToStyleFourCommand(object sender, RoutedEventArgs e)
        {
            _styleOneMenu.IsChecked = false;
            _styleTwoMenu.IsChecked = false;
            _styleThreeMenu.IsChecked = false;
            _styleFourMenu.IsChecked = true;
            GetTheStyle();
        }

        /// <summary>
        /// This saves which direction style is checked, as the strings "True" and "False", and then
        /// repaints the current surface with the saved Color1 and Color2 (the layout with Color1R
        /// and Color2R). The layout branch has no try, so a saved colour string that cannot be
        /// parsed throws out of this method.
        /// </summary>
        private void GetTheStyle()
        {
            // These text boxes only carry colour strings read from the registry and are never
            // shown.
            TextBox iBox1 = new TextBox(), iBox2 = new TextBox();
            var keyCreator = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
            if (keyCreator == null)
            {
                return;
            }
            else
            {
                // bool.ToString gives "True" or "False", so each of the four values holds one of
                // those two strings.
                keyCreator.SetValue("iStyle1", _styleOneMenu.IsChecked.ToString(), RegistryValueKind.String);
                keyCreator.SetValue("iStyle2", _styleTwoMenu.IsChecked.ToString(), RegistryValueKind.String);
                keyCreator.SetValue("iStyle3", _styleThreeMenu.IsChecked.ToString(), RegistryValueKind.String);
                keyCreator.SetValue("iStyle4", _styleFourMenu.IsChecked.ToString(), RegistryValueKind.String);
                // The surface is chosen the same way as in the colour handlers: a text box in the
                // panel means text editing, and otherwise the saved layout is repainted.
                if (textBoxHostingPanel.Children.Contains(_currentTextBox))
                {
                    switch (_thisApp.CurrentEditingMode)
                    {
                        default:
                            return;
                        case EditingMode.Rich:
                            try
                            {
                                // Text box modes use Color1 and Color2, the values the colour
                                // handlers write in those modes, with the same defaults when
                                // nothing has been saved.
                                iBox1.Text = (string)keyCreator.GetValue("Color1", "#FFF");
                                iBox2.Text = (string)keyCreator.GetValue("Color2", "#3880");
                                Color cl1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                                Color cl2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                                if ((bool)_styleOneMenu.IsChecked)
                                {
                                    _richTextBox.Document.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0),
                                        new Point(0, 1));
                                }
                                else if ((bool)_styleTwoMenu.IsChecked)
                                {
                                    _richTextBox.Document.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0),
                                        new Point(0, 1));
                                }
                                else if ((bool)_styleThreeMenu.IsChecked)
                                {
                                    _richTextBox.Document.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0),
                                        new Point(1, 0));
                                }
                                else if ((bool)_styleFourMenu.IsChecked)
                                {
                                    _richTextBox.Document.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0),
                                        new Point(1, 0));
                                }
                            }
                            catch { }
                            break;
                        case EditingMode.Plain:
                            try
                            {
                                iBox1.Text = (string)keyCreator.GetValue("Color1", "#FFF");
                                iBox2.Text = (string)keyCreator.GetValue("Color2", "#3880");
                                Color cl1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                                Color cl2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                                if ((bool)_styleOneMenu.IsChecked)
                                {
                                    _plainTextBox.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0),
                                        new Point(0, 1));
                                }
                                else if ((bool)_styleTwoMenu.IsChecked)
                                {
                                    _plainTextBox.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0),
                                        new Point(0, 1));
                                }
                                else if ((bool)_styleThreeMenu.IsChecked)
                                {
                                    _plainTextBox.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0),
                                        new Point(1, 0));
                                }
                                else if ((bool)_styleFourMenu.IsChecked)
                                {
                                    _plainTextBox.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0),
                                        new Point(1, 0));
                                }
                            }
                            catch { }
                            break;
                    }
                }
                else
                {
                    // The layout uses the R values written by the colour handlers' layout
                    // branches, not the text box values.
                    iBox1.Text = (string)keyCreator.GetValue("Color1R", "#FFF");
                    iBox2.Text = (string)keyCreator.GetValue("Color2R", "#3880");
                    Color cl1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color cl2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                    if ((bool)_styleOneMenu.IsChecked)
                    {
                        _lanlavioSaver.content.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0),
                            new Point(0, 1));
                    }
                    else if ((bool)_styleTwoMenu.IsChecked)
                    {
                        _lanlavioSaver.content.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0),
                            new Point(0, 1));
                    }
                    else if ((bool)_styleThreeMenu.IsChecked)
                    {
                        _lanlavioSaver.content.Background = new LinearGradientBrush(cl1, cl2, new Point(0, 0),
                            new Point(1, 0));
                    }
                    else if ((bool)_styleFourMenu.IsChecked)
                    {
                        _lanlavioSaver.content.Background = new LinearGradientBrush(cl2, cl1, new Point(0, 0),
                            new Point(1, 0));
                    }
                }
            }
        }

        /// <summary>
        /// The font lists are filled only when the "Lanlavio Studio" key can be opened or created. If
        /// it cannot, both the family and size boxes stay empty.
        /// </summary>
        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            TextBox box = new TextBox();
            RegistryKey regkey = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\Lanlavio Studio");
            if (regkey == null)
            {
                return;
            }
            // The registration check runs before either list is filled.
            checkSerialCommand();
            // Each installed font family is listed by its Source name, in the order
            // Fonts.SystemFontFamilies yields them.
            foreach (System.Windows.Media.FontFamily f in Fonts.SystemFontFamilies)
            {
                fontFamilyBox.Items.Add(f.Source);
            }
            // Sizes are listed in array order. fontSizeChanged later parses each item's text back
            // into a number, so the entries must print as plain numbers.
            for (int i = 0; i < CommonFontSizes.Length; i++)
            {
                fontSizeBox.Items.Add(CommonFontSizes[i]);
            }
        }

        /// <summary>
        /// Gets six text boxes from SetTextBox and passes them to ValidateSerial, which uses them
        /// as holders for the registration values and for the text they are compared with.
        /// </summary>
        internal void checkSerialCommand()
        {
            TextBox box1, box2, box3, boxname, boxcomp, boxnum;
            SetTextBox(out box1, out box2, out box3, out boxname, out boxcomp, out boxnum);
            ValidateSerial(box1, box2, box3, boxname, boxcomp, boxnum);
        }

        /// <summary>
        /// Loads the registration values Name, Company and Key into boxname, boxcomp and boxnum,
        /// then has SetStringBuilder work on box1, box2 and box3 together with the name and company
        /// boxes. Finally it tests whether the stored key text contains box3's text. If it does,
        /// the method returns and the editor stays open; if not, the splash is closed, EnterWindow
        /// is shown modally, and this window is closed.
        /// </summary>
        private void ValidateSerial(TextBox box1, TextBox box2, TextBox box3, TextBox boxname, TextBox boxcomp, TextBox boxnum)
        {
            // This reads the "Lanlavio Studio" subkey, not the "SelbeTix" subkey where the
            // formatting choices are kept. CreateSubKey opens the key if it exists and creates it
            // if it does not.
            RegistryKey regkey = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\Lanlavio Studio");
            if (regkey == null)
            {
                return;
            }
            else
            {
                // GetValue returns null when a value is absent, and the cast to string passes that
                // null on.
                boxname.Text = (string)regkey.GetValue("Name");
                boxcomp.Text = (string)regkey.GetValue("Company");
                boxnum.Text = (string)regkey.GetValue("Key");
            }
            SetStringBuilder(box1, box2, box3, boxname, boxcomp);
            // Contains is a substring test: the check passes when box3's text appears within the
            // stored key.
            if (boxnum.Text.Contains(box3.Text))
            {
                return;
            }
            else
            {
                // The splash is closed first so that it is gone before the modal EnterWindow
                // opens.
                _thisApp._splash.Close();
                EnterWindow enterWindow = new EnterWindow();
                // ShowDialog blocks until EnterWindow closes; only after that is this editor
                // window closed.
                enterWindow.ShowDialog();
                this.Close();
            }
        }

        #endregion
    }
}
