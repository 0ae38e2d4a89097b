using System;
using System.Windows;
using System.Windows.Media;

namespace SelbeTix
{
    /// <summary>
    /// A font as the editor and the font chooser pass it around. FontSize is in WPF units of
    /// 1/96 inch, the unit the text boxes take.
    /// </summary>
    public class FontChoice
    {
        public FontFamily FontFamily { get; set; }
        public double FontSize { get; set; }
        public FontStyle FontStyle { get; set; }
        public FontWeight FontWeight { get; set; }
        public FontStretch FontStretch { get; set; }
        public SolidColorBrush Foreground { get; set; }
    }

    public delegate void FontChosenEventHandler(object sender, FontChosenEventArgs e);

    /// <summary>
    /// Carries the font accepted with OK in the font chooser.
    /// </summary>
    public class FontChosenEventArgs : EventArgs
    {
        public FontChosenEventArgs(FontChoice choice)
        {
            Choice = choice;
        }

        public FontChoice Choice { get; private set; }
    }
}
