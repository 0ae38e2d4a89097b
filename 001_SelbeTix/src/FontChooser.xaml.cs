using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;

namespace SelbeTix
{
    /// <summary>
    /// Interaction logic for FontChooser.xaml
    /// </summary>
    public partial class FontChooser : Window
    {
        /// <summary>
        /// Raised by OK with the chosen font. Plain mode applies the font through this event.
        /// </summary>
        public event FontChosenEventHandler FontChosen;

        /// <summary>
        /// Set only when the dialog was opened on a rich text box; OK then applies the font to its
        /// selection.
        /// </summary>
        RichTextBox _richTextBox;
        FontChoice _initialChoice;
        /// <summary>
        /// The families and the sizes (in 1/96 inch) behind the family and size lists, index for
        /// index.
        /// </summary>
        List<FontFamily> _families = new List<FontFamily>();
        List<double> _sizes = new List<double>();
        GlyphTypeface _glyphTypeface;
        CultureInfo _enUS = new CultureInfo("en-US");

        /// <summary>
        /// Opens on the font of the box's selection. A property that differs inside the selection
        /// reads as UnsetValue, and the document's own value stands in for it.
        /// </summary>
        public FontChooser(RichTextBox richTextBox)
        {
            _richTextBox = richTextBox;
            TextRange tr = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
            FlowDocument doc = richTextBox.Document;
            ShowChoice(new FontChoice()
            {
                FontFamily = SelectionValue(tr, TextElement.FontFamilyProperty, doc.FontFamily),
                FontStyle = SelectionValue(tr, TextElement.FontStyleProperty, doc.FontStyle),
                FontWeight = SelectionValue(tr, TextElement.FontWeightProperty, doc.FontWeight),
                FontStretch = SelectionValue(tr, TextElement.FontStretchProperty, doc.FontStretch),
                FontSize = SelectionValue(tr, TextElement.FontSizeProperty, doc.FontSize),
                Foreground = SelectionValue(tr, TextElement.ForegroundProperty, doc.Foreground as SolidColorBrush ?? Brushes.Black)
            });
        }

        public FontChooser(FontChoice choice)
        {
            ShowChoice(choice);
        }

        private static T SelectionValue<T>(TextRange range, DependencyProperty property, T whenMixed)
        {
            object value = range.GetPropertyValue(property);
            return value is T ? (T)value : whenMixed;
        }

        /// <summary>
        /// Fills the lists and selects the given font in them. A family, size or colour that is not
        /// listed is added. The entry that shows the given font carries the given value itself, so
        /// OK can tell what was changed.
        /// </summary>
        private void ShowChoice(FontChoice choice)
        {
            InitializeComponent();
            _initialChoice = choice;
            bool found;

            var families = new List<FontFamily>(Fonts.SystemFontFamilies);
            families.Sort((a, b) => String.Compare(a.Source, b.Source, true, CultureInfo.InvariantCulture));
            foreach (FontFamily f in families)
            {
                fontFamilyBox.Items.Add(new FontFamilyComboBoxItem(f.Source));
                _families.Add(f);
            }
            int index = FindItem(fontFamilyBox, choice.FontFamily.Source, out found);
            if (found)
            {
                _families[index] = choice.FontFamily;
            }
            else
            {
                fontFamilyBox.Items.Insert(index, new FontFamilyComboBoxItem(choice.FontFamily.Source));
                _families.Insert(index, choice.FontFamily);
            }
            fontFamilyBox.SelectedIndex = index;
            FillTypefaces(choice.FontFamily, choice.FontStyle, choice.FontWeight, choice.FontStretch);

            // The list shows points (1/72 inch) while the text boxes take 1/96 inch, so 12 pt is 16.
            foreach (double size in LanlavioEditor.CommonFontSizes)
            {
                fontSizeBox.Items.Add(new FontSizeComboBoxItem(size));
                _sizes.Add(size * 96.0 / 72.0);
            }
            double points = choice.FontSize * 72.0 / 96.0;
            // FontSizeComboBoxItem parses with en-US rules, so the size is written with them.
            index = FindItem(fontSizeBox, Math.Round(points, 2).ToString(_enUS), out found);
            if (found)
            {
                _sizes[index] = choice.FontSize;
            }
            else
            {
                fontSizeBox.Items.Insert(index, new FontSizeComboBoxItem(points));
                _sizes.Insert(index, choice.FontSize);
            }
            fontSizeBox.SelectedIndex = index;

            foreach (PropertyInfo p in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                var brush = new SolidColorBrush((Color)p.GetValue(null, null));
                var item = new ComboBoxItem() { Content = p.Name, Tag = brush };
                fontColorBox.Items.Add(item);
                if (fontColorBox.SelectedIndex < 0 && brush.Color == choice.Foreground.Color)
                {
                    item.Tag = choice.Foreground;
                    fontColorBox.SelectedItem = item;
                }
            }
            if (fontColorBox.SelectedIndex < 0)
            {
                fontColorBox.SelectedIndex = fontColorBox.Items.Add(new ComboBoxItem() { Content = choice.Foreground.Color.ToString(), Tag = choice.Foreground });
            }
            FillDescriptionLanguages(CultureInfo.CurrentUICulture.DisplayName);

            // The handlers are joined only now, so filling the lists above changes nothing.
            fontFamilyBox.SelectionChanged += FontFamilyChanged;
            typefaceBox.SelectionChanged += TypefaceChanged;
            fontSizeBox.SelectionChanged += FontChanged;
            fontColorBox.SelectionChanged += FontChanged;
            descriptionLanguageBox.SelectionChanged += DescriptionLanguageChanged;
            ShowPreview();
        }

        /// <summary>
        /// Each list is in ascending order, so the first item that is not smaller than the text is
        /// either the text's own item or the place where it belongs.
        /// </summary>
        private static int FindItem(ComboBox box, string text, out bool found)
        {
            for (int i = 0; i < box.Items.Count; i++)
            {
                int sign = ((IFontChooserComboBoxItem)box.Items[i]).CompareWithString(text);
                if (sign >= 0)
                {
                    found = sign == 0;
                    return i;
                }
            }
            found = false;
            return box.Items.Count;
        }

        /// <summary>
        /// Lists the faces of the family and selects the one with the given style, weight and
        /// stretch. When the family has no such face it is added, and WPF simulates it.
        /// </summary>
        private void FillTypefaces(FontFamily family, FontStyle style, FontWeight weight, FontStretch stretch)
        {
            typefaceBox.Items.Clear();
            foreach (Typeface t in family.GetTypefaces())
            {
                string name;
                if (!t.FaceNames.TryGetValue(XmlLanguage.GetLanguage("en-us"), out name))
                {
                    name = t.Weight + " " + t.Style + " " + t.Stretch;
                }
                var item = new ComboBoxItem() { Content = name, Tag = t };
                typefaceBox.Items.Add(item);
                if (typefaceBox.SelectedIndex < 0 && t.Style == style && t.Weight == weight && t.Stretch == stretch)
                {
                    typefaceBox.SelectedItem = item;
                }
            }
            if (typefaceBox.SelectedIndex < 0)
            {
                typefaceBox.SelectedIndex = typefaceBox.Items.Add(new ComboBoxItem()
                {
                    Content = weight + " " + style + " " + stretch,
                    Tag = new Typeface(family, style, weight, stretch)
                });
            }
        }

        /// <summary>
        /// Lists the languages in which the selected face's font file describes the font, and
        /// selects the given one, or the first when there is no description in it.
        /// </summary>
        private void FillDescriptionLanguages(string language)
        {
            descriptionLanguageBox.Items.Clear();
            var cultures = new List<CultureInfo>();
            if (((Typeface)((ComboBoxItem)typefaceBox.SelectedItem).Tag).TryGetGlyphTypeface(out _glyphTypeface))
            {
                cultures.AddRange(_glyphTypeface.Descriptions.Keys);
            }
            cultures.Sort((a, b) => String.Compare(a.DisplayName, b.DisplayName, true, CultureInfo.InvariantCulture));
            foreach (CultureInfo c in cultures)
            {
                descriptionLanguageBox.Items.Add(new DescriptionLanguageComboBoxItem(c));
            }
            bool found;
            int index = FindItem(descriptionLanguageBox, language, out found);
            descriptionLanguageBox.SelectedIndex = found ? index : (cultures.Count > 0 ? 0 : -1);
            ShowDescription();
        }

        private void ShowDescription()
        {
            var item = descriptionLanguageBox.SelectedItem as DescriptionLanguageComboBoxItem;
            descriptionText.Text = item == null ? "" : _glyphTypeface.Descriptions[item.Culture];
        }

        /// <summary>
        /// A new family gets its own faces; the style, weight and stretch chosen so far are kept.
        /// </summary>
        private void FontFamilyChanged(object sender, SelectionChangedEventArgs e)
        {
            var t = (Typeface)((ComboBoxItem)typefaceBox.SelectedItem).Tag;
            FillTypefaces(_families[fontFamilyBox.SelectedIndex], t.Style, t.Weight, t.Stretch);
        }

        /// <summary>
        /// Clearing the list while the family changes raises this with no selection; that call is
        /// skipped.
        /// </summary>
        private void TypefaceChanged(object sender, SelectionChangedEventArgs e)
        {
            if (typefaceBox.SelectedIndex < 0)
            {
                return;
            }
            object language = descriptionLanguageBox.SelectedItem;
            FillDescriptionLanguages(language == null ? CultureInfo.CurrentUICulture.DisplayName : language.ToString());
            ShowPreview();
        }

        private void FontChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowPreview();
        }

        private void DescriptionLanguageChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowDescription();
        }

        private FontChoice CurrentChoice()
        {
            var t = (Typeface)((ComboBoxItem)typefaceBox.SelectedItem).Tag;
            return new FontChoice()
            {
                FontFamily = _families[fontFamilyBox.SelectedIndex],
                FontStyle = t.Style,
                FontWeight = t.Weight,
                FontStretch = t.Stretch,
                FontSize = _sizes[fontSizeBox.SelectedIndex],
                Foreground = (SolidColorBrush)((ComboBoxItem)fontColorBox.SelectedItem).Tag
            };
        }

        private void ShowPreview()
        {
            FontChoice choice = CurrentChoice();
            previewText.FontFamily = choice.FontFamily;
            previewText.FontStyle = choice.FontStyle;
            previewText.FontWeight = choice.FontWeight;
            previewText.FontStretch = choice.FontStretch;
            previewText.FontSize = choice.FontSize;
            previewText.Foreground = choice.Foreground;
        }

        /// <summary>
        /// On a rich text box only what was changed here is applied to the selection, so a
        /// selection that mixes fonts keeps what was left alone. The font then goes out through
        /// FontChosen.
        /// </summary>
        private void OkClick(object sender, RoutedEventArgs e)
        {
            FontChoice choice = CurrentChoice();
            if (_richTextBox != null)
            {
                TextRange tr = new TextRange(_richTextBox.Selection.Start, _richTextBox.Selection.End);
                // One change block makes the whole font change a single undo step.
                using (_richTextBox.DeclareChangeBlock())
                {
                    if (choice.FontFamily != _initialChoice.FontFamily)
                    {
                        tr.ApplyPropertyValue(TextElement.FontFamilyProperty, choice.FontFamily);
                    }
                    if (choice.FontStyle != _initialChoice.FontStyle)
                    {
                        tr.ApplyPropertyValue(TextElement.FontStyleProperty, choice.FontStyle);
                    }
                    if (choice.FontWeight != _initialChoice.FontWeight)
                    {
                        tr.ApplyPropertyValue(TextElement.FontWeightProperty, choice.FontWeight);
                    }
                    if (choice.FontStretch != _initialChoice.FontStretch)
                    {
                        tr.ApplyPropertyValue(TextElement.FontStretchProperty, choice.FontStretch);
                    }
                    if (choice.FontSize != _initialChoice.FontSize)
                    {
                        tr.ApplyPropertyValue(TextElement.FontSizeProperty, choice.FontSize);
                    }
                    if (choice.Foreground != _initialChoice.Foreground)
                    {
                        tr.ApplyPropertyValue(TextElement.ForegroundProperty, choice.Foreground);
                    }
                }
            }
            if (FontChosen != null)
            {
                FontChosen(this, new FontChosenEventArgs(choice));
            }
            DialogResult = true;
        }
    }
}
