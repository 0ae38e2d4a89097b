namespace SelbeTix
{
    /// <summary>
    /// An entry of the font chooser's lists. The chooser keeps each list in ascending order and
    /// finds a font's entry, or the place where a missing one belongs, by the sign this returns.
    /// </summary>
    public interface IFontChooserComboBoxItem
    {
        int CompareWithString(string value);
    }
}
