/*
 * Three combo box item types, for font sizes, font family names and culture display names. Each
 * gives its shown text through ToString and compares itself with typed text through
 * CompareWithString. Sizes compare as numbers, the other two as case-insensitive invariant-culture
 * strings.
 */
using System;
using System.Windows;

namespace SelbeTix
{
    public class FontSizeComboBoxItem : IFontChooserComboBoxItem
    {
        private double _size;
        System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");
        public FontSizeComboBoxItem(double size)
        {
            _size = size;
        }

        public int CompareWithString(string value)
        {
            // Parses the text with en-US rules, so "10.5" reads as 10.5 under any culture, and
            // non-numeric text throws FormatException. The result is negative, zero or positive as
            // this size is smaller, equal or larger; for example, 12 against "10.5" gives a
            // positive value.
            return _size.CompareTo(double.Parse(value, cultureInfo));
        }

        /// <summary>
        /// Formats with the en-US rules and up to two decimals, for example 10.5 shows as
        /// "10.5" under any culture. That text parses back under the same en-US rules
        /// used in CompareWithString.
        /// </summary>
        public override string ToString()
        {
            return _size.ToString("0.##", cultureInfo);
        }
    }

    public class FontFamilyComboBoxItem : IFontChooserComboBoxItem
    {
        private string _familyName;

        public FontFamilyComboBoxItem(string familyName)
        {
            _familyName = familyName;
        }

        public int CompareWithString(string value)
        {
            return String.Compare(_familyName, value, true, System.Globalization.CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return _familyName;
        }
    }

    public class DescriptionLanguageComboBoxItem : IFontChooserComboBoxItem
    {
        private System.Globalization.CultureInfo _descriptionCulture;

        public DescriptionLanguageComboBoxItem(System.Globalization.CultureInfo culture)
        {
            _descriptionCulture = culture;
        }

        public override string ToString()
        {
            return _descriptionCulture.DisplayName;
        }

        public int CompareWithString(string value)
        {
            // Compares the culture's DisplayName, the same text ToString shows, so matching
            // follows what the user sees.
            return String.Compare(this.ToString(), value, true, System.Globalization.CultureInfo.InvariantCulture);
        }

        public System.Globalization.CultureInfo Culture
        {
            get { return _descriptionCulture; }
        }
    }
}
