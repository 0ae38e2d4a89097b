/*
 * Sets the page width, page height, column width and page padding of the content owned by this
 * class's saver object, choosing the sizes from a paper name and an orientation stored in the
 * current user's registry. SelectFlowPaper reads the orientation and routes the paper name either
 * to a portrait size method or to its landscape twin ending in 2, which holds the same two
 * dimensions swapped. Each size method writes three fixed values, runs the two colour texts
 * through ColorConverter, and then calls GetFlowDocumentMargin, which reads four margins from the
 * same registry key and applies them as padding. Sizes are paper inches times 96, and padding is
 * applied after them, so each matched paper choice also re-reads the margins.
 */
using System.Windows;
using System.Globalization;
using Microsoft.Win32;


namespace SelbeTix
{
    /// <summary>
    /// Sets the page size, column width and margins of the content of its own LanlavioSaver from a
    /// paper name and the saved orientation. All sizes are in WPF device-independent units of 1/96
    /// inch.
    /// </summary>
    class PrintFlow
    {
        /// <summary>
        /// Every size and padding below is written to the content of the instance created here, not
        /// to one passed in by the caller, so whoever shows or prints the page has to reach it
        /// through this PrintFlow's saver.
        /// </summary>
        LanlavioSaver _lanlavioSaver = new LanlavioSaver();

        /// <summary>
        /// box.Text names the paper, and iBox1 and iBox2 hold two colour texts that are passed
        /// unchanged to whichever size method is picked. The stored orientation decides between the
        /// portrait method and its landscape twin; for example, "Letter" with "Landscape" stored
        /// runs LetterPaper2 and gives a 1056 × 816 page. Nothing is returned: the effect is the
        /// changed content, and exceptions from the margin step reach the caller.
        /// </summary>
        public void SelectFlowPaper(System.Windows.Controls.TextBox box, System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            // A TextBox serves only to hold the orientation string; because it is a WPF control,
            // creating it requires the calling thread to be an STA thread, as do the TextBoxes
            // made in GetFlowDocumentMargin.
            System.Windows.Controls.TextBox Orientation = new System.Windows.Controls.TextBox();

            // CreateSubKey opens the per-user key for writing and creates it first if it does not
            // exist, so a first run still reaches the default values below instead of finding no
            // key.
            RegistryKey key2 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            // When no key comes back, the method leaves before touching the content, so the
            // previous page size and padding stay as they were.
            if (key2 == null)
            {
                return;
            }

            // A missing Orientation value yields "Portrait"; a value stored as a non-string
            // registry type makes the string cast throw InvalidCastException, which nothing here
            // catches.
            Orientation.Text = (string)key2.GetValue("Orientation", "Portrait");
            // The comparisons are exact and case-sensitive: any text other than "Portrait" or
            // "Landscape", such as "portrait", matches neither branch and leaves the content
            // unchanged.
            if (Orientation.Text == "Portrait")
            {
                // Paper names must match one of these strings exactly. A name not listed falls
                // through every branch, so no size is set and GetFlowDocumentMargin is not reached
                // either, which leaves the old padding in place.
                if (box.Text == "A3")
                {
                    A3Paper(iBox1,iBox2);
                }
                else if (box.Text == "A4")
                {
                    A4Paper(iBox1,iBox2);
                }
                else if (box.Text == "A5")
                {
                    A5Paper(iBox1,iBox2);
                }
                else if (box.Text == "B4(JIS)")
                {
                    B4Paper(iBox1,iBox2);
                }
                else if (box.Text == "B5(JIS)")
                {
                    B5Paper(iBox1,iBox2);
                }
                else if (box.Text == "Executive")
                {
                    ExecutivePaper(iBox1,iBox2);
                }
                else if (box.Text == "Envelope")
                {
                    EnvelopePaper(iBox1,iBox2);
                }
                else if (box.Text == "Folio")
                {
                    FolioPaper(iBox1,iBox2);
                }
                else if (box.Text == "German Legal Fanfold")
                {
                    GermanLegalPaper(iBox1,iBox2);
                }
                else if (box.Text == "Japanese Postcard")
                {
                    JapanesePostPaper(iBox1,iBox2);
                }
                else if (box.Text == "Ledger")
                {
                    LedgerPaper(iBox1, iBox2);
                }
                else if (box.Text == "Legal")
                {
                    LegalPaper(iBox1,iBox2);
                }
                else if (box.Text == "Letter")
                {
                    LetterPaper(iBox1,iBox2);
                }
                else if (box.Text == "Note")
                {
                    NotePaper(iBox1,iBox2);
                }
                else if (box.Text == "Quarto")
                {
                    QuartoPaper(iBox1,iBox2);
                }
                else if (box.Text == "Statement")
                {
                    StatementPaper(iBox1,iBox2);
                }
                else if (box.Text == "Tabloid")
                {
                    TabloidPaper(iBox1,iBox2);
                }
                else if (box.Text == "")
                {
                    // An empty paper name is treated as the default and gets A4 portrait sizes,
                    // the same numbers A4Paper writes.
                    DefaultPaper(iBox1, iBox2);
                }
            }
            else if (Orientation.Text == "Landscape")
            {
                // Landscape checks the same paper names in the same order and calls the methods
                // ending in 2, which exchange each paper's width and height.
                if (box.Text == "A3")
                {
                    A3Paper2(iBox1, iBox2);
                }
                else if (box.Text == "A4")
                {
                    A4Paper2(iBox1, iBox2);
                }
                else if (box.Text == "A5")
                {
                    A5Paper2(iBox1, iBox2);
                }
                else if (box.Text == "B4(JIS)")
                {
                    B4Paper2(iBox1, iBox2);
                }
                else if (box.Text == "B5(JIS)")
                {
                    B5Paper2(iBox1, iBox2);
                }
                else if (box.Text == "Executive")
                {
                    ExecutivePaper2(iBox1, iBox2);
                }
                else if (box.Text == "Envelope")
                {
                    EnvelopePaper2(iBox1, iBox2);
                }
                else if (box.Text == "Folio")
                {
                    FolioPaper2(iBox1, iBox2);
                }
                else if (box.Text == "German Legal Fanfold")
                {
                    GermanLegalPaper2(iBox1, iBox2);
                }
                else if (box.Text == "Japanese Postcard")
                {
                    JapanesePostPaper2(iBox1, iBox2);
                }
                else if (box.Text == "Ledger")
                {
                    LedgerPaper2(iBox1, iBox2);
                }
                else if (box.Text == "Legal")
                {
                    LegalPaper2(iBox1, iBox2);
                }
                else if (box.Text == "Letter")
                {
                    LetterPaper2(iBox1, iBox2);
                }
                else if (box.Text == "Note")
                {
                    NotePaper2(iBox1, iBox2);
                }
                else if (box.Text == "Quarto")
                {
                    QuartoPaper2(iBox1, iBox2);
                }
                else if (box.Text == "Statement")
                {
                    StatementPaper2(iBox1, iBox2);
                }
                else if (box.Text == "Tabloid")
                {
                    TabloidPaper2(iBox1, iBox2);
                }
                else if (box.Text == "")
                {
                    // An empty name in landscape gives DefaultPaper2, which writes the same sizes
                    // as A4Paper2.
                    DefaultPaper2(iBox1, iBox2);
                }

            }
        }
        /// <summary>
        /// Writes A4 portrait sizes: 793.92 = 8.27 × 96 wide and 1122.24 = 11.69 × 96 high. Like
        /// every size method below, it sets the sizes, then tries the colour texts, then applies
        /// the margins.
        /// </summary>
        private void DefaultPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                // Column width is set equal to page width so that the text area, which is narrower
                // once padding is taken off, holds one column instead of being split into several.
                _lanlavioSaver.content.ColumnWidth = 793.92;
                _lanlavioSaver.content.PageHeight = 1122.24;
                _lanlavioSaver.content.PageWidth = 793.92;
                // ColorConverter.ConvertFromString accepts colour names such as "Red" and hex
                // forms such as "#FF0000"; text it cannot read makes it throw, and a null result
                // makes the cast to Color throw. Only whether these two lines throw affects what
                // happens next.
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                // Reached when either colour text fails to convert or any line in the try throws.
                // It writes the same three sizes again, so the page size comes out identical on
                // both paths and the method still goes on to the margins.
                _lanlavioSaver.content.ColumnWidth = 793.92;
                _lanlavioSaver.content.PageHeight = 1122.24;
                _lanlavioSaver.content.PageWidth = 793.92;
            }
            // Padding comes last and is read fresh from the registry on every call, so a margin
            // change saved since the previous call takes effect here.
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Tabloid portrait: 1056 × 1632, which is 11 × 17 inches at 96 units per inch; LedgerPaper
        /// writes exactly the same numbers.
        /// </summary>
        private void TabloidPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1056;
                _lanlavioSaver.content.PageHeight = 1632;
                _lanlavioSaver.content.PageWidth = 1056;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1056;
                _lanlavioSaver.content.PageHeight = 1632;
                _lanlavioSaver.content.PageWidth = 1056;
            }
            GetFlowDocumentMargin();
        }

        /// <summary>
        /// Statement portrait is half a Letter sheet: 816 / 2 = 528 gives the width, and Letter's
        /// 816 width becomes the height.
        /// </summary>
        private void StatementPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 528;
                _lanlavioSaver.content.PageHeight = 816;
                _lanlavioSaver.content.PageWidth = 528;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 528;
                _lanlavioSaver.content.PageHeight = 816;
                _lanlavioSaver.content.PageWidth = 528;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Quarto portrait: 813.12 × 1039.68, i.e. 8.47 × 10.83 inches; the long decimal tail on
        /// the width is floating-point rounding of 8.47 × 96 and changes the layout by far less
        /// than one unit.
        /// </summary>
        private void QuartoPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 813.1200000000001;
                _lanlavioSaver.content.PageHeight = 1039.68;
                _lanlavioSaver.content.PageWidth = 813.1200000000001;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 813.1200000000001;
                _lanlavioSaver.content.PageHeight = 1039.68;
                _lanlavioSaver.content.PageWidth = 813.1200000000001;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Note portrait: 816 × 1056 (8.5 × 11 inches), the same numbers as LetterPaper, so either
        /// name gives an identical page.
        /// </summary>
        private void NotePaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 816;
                _lanlavioSaver.content.PageHeight = 1056;
                _lanlavioSaver.content.PageWidth = 816;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 816;
                _lanlavioSaver.content.PageHeight = 1056;
                _lanlavioSaver.content.PageWidth = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Letter portrait: 816 = 8.5 × 96 wide and 1056 = 11 × 96 high. With the default 96-unit
        /// margins from GetFlowDocumentMargin, the text area is 816 − 192 = 624 units wide.
        /// </summary>
        private void LetterPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 816;
                _lanlavioSaver.content.PageHeight = 1056;
                _lanlavioSaver.content.PageWidth = 816;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 816;
                _lanlavioSaver.content.PageHeight = 1056;
                _lanlavioSaver.content.PageWidth = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Legal portrait keeps Letter's 816 width but is 1344 high, i.e. 14 inches instead of 11;
        /// only the height differs.
        /// </summary>
        private void LegalPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 816;
                _lanlavioSaver.content.PageHeight = 1344;
                _lanlavioSaver.content.PageWidth = 816;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 816;
                _lanlavioSaver.content.PageHeight = 1344;
                _lanlavioSaver.content.PageWidth = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Ledger portrait: 1056 × 1632 (11 × 17 inches), identical to TabloidPaper. The saved
        /// orientation alone decides which way it lies; LedgerPaper2 gives 1632 × 1056.
        /// </summary>
        private void LedgerPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1056;
                _lanlavioSaver.content.PageHeight = 1632;
                _lanlavioSaver.content.PageWidth = 1056;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1056;
                _lanlavioSaver.content.PageHeight = 1632;
                _lanlavioSaver.content.PageWidth = 1056;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Japanese Postcard portrait: 378.24 × 559.68, i.e. 3.94 × 5.83 inches, the smallest page
        /// in this class; with the default one-inch margin on each side only 378.24 − 192 = 186.24
        /// units remain for text width.
        /// </summary>
        private void JapanesePostPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 378.24;
                _lanlavioSaver.content.PageHeight = 559.6800000000001;
                _lanlavioSaver.content.PageWidth = 378.24;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 378.24;
                _lanlavioSaver.content.PageHeight = 559.6800000000001;
                _lanlavioSaver.content.PageWidth = 378.24;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// German Legal Fanfold portrait: 816 × 1248, i.e. 8.5 × 13 inches, the same numbers
        /// FolioPaper writes.
        /// </summary>
        private void GermanLegalPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 816;
                _lanlavioSaver.content.PageHeight = 1248;
                _lanlavioSaver.content.PageWidth = 816;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 816;
                _lanlavioSaver.content.PageHeight = 1248;
                _lanlavioSaver.content.PageWidth = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Folio portrait: 816 × 1248, identical to GermanLegalPaper. A change to either size has
        /// to be made separately in both methods and in their landscape twins if the two are to
        /// stay equal.
        /// </summary>
        private void FolioPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 816;
                _lanlavioSaver.content.PageHeight = 1248;
                _lanlavioSaver.content.PageWidth = 816;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 816;
                _lanlavioSaver.content.PageHeight = 1248;
                _lanlavioSaver.content.PageWidth = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Envelope portrait: 415.68 × 869.76, i.e. 4.33 × 9.06 inches, a tall narrow page whose
        /// width is less than half its height.
        /// </summary>
        private void EnvelopePaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 415.68;
                _lanlavioSaver.content.PageHeight = 869.76;
                _lanlavioSaver.content.PageWidth = 415.68;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 415.68;
                _lanlavioSaver.content.PageHeight = 869.76;
                _lanlavioSaver.content.PageWidth = 415.68;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Executive portrait: 696 × 1008, i.e. 7.25 × 10.5 inches.
        /// </summary>
        private void ExecutivePaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 696;
                _lanlavioSaver.content.PageHeight = 1008;
                _lanlavioSaver.content.PageWidth = 696;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 696;
                _lanlavioSaver.content.PageHeight = 1008;
                _lanlavioSaver.content.PageWidth = 696;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// B5(JIS) portrait: 688.32 × 971.52, i.e. 7.17 × 10.12 inches; the width literal carries a
        /// floating-point tail just below 688.32. Its height equals the width B4Paper uses.
        /// </summary>
        private void B5Paper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 688.3199999999999;
                _lanlavioSaver.content.PageHeight = 971.52;
                _lanlavioSaver.content.PageWidth = 688.3199999999999;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 688.3199999999999;
                _lanlavioSaver.content.PageHeight = 971.52;
                _lanlavioSaver.content.PageWidth = 688.3199999999999;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// B4(JIS) portrait: 971.52 × 1375.68, i.e. 10.12 × 14.33 inches.
        /// </summary>
        private void B4Paper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 971.52;
                _lanlavioSaver.content.PageHeight = 1375.68;
                _lanlavioSaver.content.PageWidth = 971.52;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 971.52;
                _lanlavioSaver.content.PageHeight = 1375.68;
                _lanlavioSaver.content.PageWidth = 971.52;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// A5 portrait: 559.68 × 793.92, i.e. 5.83 × 8.27 inches; its height is A4's width, and its
        /// width matches the Japanese Postcard height.
        /// </summary>
        private void A5Paper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 559.6800000000001;
                _lanlavioSaver.content.PageHeight = 793.92;
                _lanlavioSaver.content.PageWidth = 559.6800000000001;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 559.6800000000001;
                _lanlavioSaver.content.PageHeight = 793.92;
                _lanlavioSaver.content.PageWidth = 559.6800000000001;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// A4 portrait: 793.92 × 1122.24, i.e. 8.27 × 11.69 inches, the same values DefaultPaper
        /// uses for an empty paper name; changing one without the other makes the empty name stop
        /// matching A4.
        /// </summary>
        private void A4Paper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 793.92;
                _lanlavioSaver.content.PageHeight = 1122.24;
                _lanlavioSaver.content.PageWidth = 793.92;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 793.92;
                _lanlavioSaver.content.PageHeight = 1122.24;
                _lanlavioSaver.content.PageWidth = 793.92;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// A3 portrait: 1122.24 × 1587.84, i.e. 11.69 × 16.54 inches; its width is A4's height.
        /// </summary>
        private void A3Paper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1122.24;
                _lanlavioSaver.content.PageHeight = 1587.84;
                _lanlavioSaver.content.PageWidth = 1122.24;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1122.24;
                _lanlavioSaver.content.PageHeight = 1587.84;
                _lanlavioSaver.content.PageWidth = 1122.24;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Landscape default is A4 turned sideways: 1122.24 wide and 793.92 high. From here on
        /// every method writes ColumnWidth and PageWidth first, then PageHeight, using its portrait
        /// pair with the two values exchanged.
        /// </summary>
        private void DefaultPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1122.24;
                _lanlavioSaver.content.PageWidth = 1122.24;
                _lanlavioSaver.content.PageHeight = 793.92;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1122.24;
                _lanlavioSaver.content.PageWidth = 1122.24;
                _lanlavioSaver.content.PageHeight = 793.92;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Tabloid landscape: 1632 × 1056 (17 × 11 inches), the same as LedgerPaper2.
        /// </summary>
        private void TabloidPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1632;
                _lanlavioSaver.content.PageWidth = 1632;
                _lanlavioSaver.content.PageHeight = 1056;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1632;
                _lanlavioSaver.content.PageWidth = 1632;
                _lanlavioSaver.content.PageHeight = 1056;
            }
            GetFlowDocumentMargin();
        }

        /// <summary>
        /// Statement landscape: 816 wide and 528 high, so the default 96-unit top and bottom
        /// margins leave 528 − 192 = 336 units of text height per page.
        /// </summary>
        private void StatementPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 816;
                _lanlavioSaver.content.PageWidth = 816;
                _lanlavioSaver.content.PageHeight = 528;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 816;
                _lanlavioSaver.content.PageWidth = 816;
                _lanlavioSaver.content.PageHeight = 528;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Quarto landscape: 1039.68 × 813.12, the QuartoPaper values swapped, with the
        /// floating-point tail now on the height.
        /// </summary>
        private void QuartoPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1039.68;
                _lanlavioSaver.content.PageWidth = 1039.68;
                _lanlavioSaver.content.PageHeight = 813.1200000000001;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1039.68;
                _lanlavioSaver.content.PageWidth = 1039.68;
                _lanlavioSaver.content.PageHeight = 813.1200000000001;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Note landscape: 1056 × 816, identical to LetterPaper2.
        /// </summary>
        private void NotePaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1056;
                _lanlavioSaver.content.PageWidth = 1056;
                _lanlavioSaver.content.PageHeight = 816;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1056;
                _lanlavioSaver.content.PageWidth = 1056;
                _lanlavioSaver.content.PageHeight = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Letter landscape: 1056 wide (11 inches) by 816 high (8.5 inches); the single column
        /// spans 1056 − 192 = 864 units between the default margins.
        /// </summary>
        private void LetterPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1056;
                _lanlavioSaver.content.PageWidth = 1056;
                _lanlavioSaver.content.PageHeight = 816;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1056;
                _lanlavioSaver.content.PageWidth = 1056;
                _lanlavioSaver.content.PageHeight = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Legal landscape: 1344 × 816, i.e. 14 × 8.5 inches.
        /// </summary>
        private void LegalPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1344;
                _lanlavioSaver.content.PageWidth = 1344;
                _lanlavioSaver.content.PageHeight = 816;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1344;
                _lanlavioSaver.content.PageWidth = 1344;
                _lanlavioSaver.content.PageHeight = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Ledger landscape: 1632 × 1056, the same as TabloidPaper2.
        /// </summary>
        private void LedgerPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1632;
                _lanlavioSaver.content.PageWidth = 1632;
                _lanlavioSaver.content.PageHeight = 1056;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1632;
                _lanlavioSaver.content.PageWidth = 1632;
                _lanlavioSaver.content.PageHeight = 1056;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Japanese Postcard landscape: 559.68 wide by 378.24 high; with the default margins only
        /// 378.24 − 192 = 186.24 units of height remain for text on each page.
        /// </summary>
        private void JapanesePostPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 559.6800000000001;
                _lanlavioSaver.content.PageWidth = 559.6800000000001;
                _lanlavioSaver.content.PageHeight = 378.24;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 559.6800000000001;
                _lanlavioSaver.content.PageWidth = 559.6800000000001;
                _lanlavioSaver.content.PageHeight = 378.24;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// German Legal Fanfold landscape: 1248 × 816 (13 × 8.5 inches), matching FolioPaper2.
        /// </summary>
        private void GermanLegalPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1248;
                _lanlavioSaver.content.PageWidth = 1248;
                _lanlavioSaver.content.PageHeight = 816;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1248;
                _lanlavioSaver.content.PageWidth = 1248;
                _lanlavioSaver.content.PageHeight = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Folio landscape: 1248 × 816, identical to GermanLegalPaper2.
        /// </summary>
        private void FolioPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1248;
                _lanlavioSaver.content.PageWidth = 1248;
                _lanlavioSaver.content.PageHeight = 816;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1248;
                _lanlavioSaver.content.PageWidth = 1248;
                _lanlavioSaver.content.PageHeight = 816;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Envelope landscape: 869.76 wide by 415.68 high, i.e. 9.06 × 4.33 inches.
        /// </summary>
        private void EnvelopePaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 869.76;
                _lanlavioSaver.content.PageWidth = 869.76;
                _lanlavioSaver.content.PageHeight = 415.68;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 869.76;
                _lanlavioSaver.content.PageWidth = 869.76;
                _lanlavioSaver.content.PageHeight = 415.68;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Executive landscape: 1008 × 696, i.e. 10.5 × 7.25 inches.
        /// </summary>
        private void ExecutivePaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1008;
                _lanlavioSaver.content.PageWidth = 1008;
                _lanlavioSaver.content.PageHeight = 696;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1008;
                _lanlavioSaver.content.PageWidth = 1008;
                _lanlavioSaver.content.PageHeight = 696;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// B5(JIS) landscape: 971.52 × 688.32, with the same floating-point tail on the height that
        /// B5Paper has on its width.
        /// </summary>
        private void B5Paper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 971.52;
                _lanlavioSaver.content.PageWidth = 971.52;
                _lanlavioSaver.content.PageHeight = 688.3199999999999;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 971.52;
                _lanlavioSaver.content.PageWidth = 971.52;
                _lanlavioSaver.content.PageHeight = 688.3199999999999;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// B4(JIS) landscape: 1375.68 × 971.52, the widest landscape page after Tabloid and Ledger
        /// at 1632 and A3 at 1587.84.
        /// </summary>
        private void B4Paper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1375.68;
                _lanlavioSaver.content.PageWidth = 1375.68;
                _lanlavioSaver.content.PageHeight = 971.52;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1375.68;
                _lanlavioSaver.content.PageWidth = 1375.68;
                _lanlavioSaver.content.PageHeight = 971.52;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// A5 landscape: 793.92 × 559.68; its width equals A4's portrait width.
        /// </summary>
        private void A5Paper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 793.92;
                _lanlavioSaver.content.PageWidth = 793.92;
                _lanlavioSaver.content.PageHeight = 559.6800000000001;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 793.92;
                _lanlavioSaver.content.PageWidth = 793.92;
                _lanlavioSaver.content.PageHeight = 559.6800000000001;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// A4 landscape: 1122.24 × 793.92, the same as DefaultPaper2.
        /// </summary>
        private void A4Paper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1122.24;
                _lanlavioSaver.content.PageWidth = 1122.24;
                _lanlavioSaver.content.PageHeight = 793.92;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1122.24;
                _lanlavioSaver.content.PageWidth = 1122.24;
                _lanlavioSaver.content.PageHeight = 793.92;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// A3 landscape: 1587.84 × 1122.24, i.e. 16.54 × 11.69 inches.
        /// </summary>
        private void A3Paper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2)
        {
            try
            {
                _lanlavioSaver.content.ColumnWidth = 1587.84;
                _lanlavioSaver.content.PageWidth = 1587.84;
                _lanlavioSaver.content.PageHeight = 1122.24;
                var convertFromString = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox1.Text);
                var convertFromStrings = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(iBox2.Text);

            }
            catch
            {
                _lanlavioSaver.content.ColumnWidth = 1587.84;
                _lanlavioSaver.content.PageWidth = 1587.84;
                _lanlavioSaver.content.PageHeight = 1122.24;
            }
            GetFlowDocumentMargin();
        }
        /// <summary>
        /// Reads four margins from the registry key that SelectFlowPaper uses and writes them as
        /// the content's page padding. A missing value defaults to "96", one inch, so with nothing
        /// saved every edge gets one inch. It is called last by every size method, so it runs once
        /// for each SelectFlowPaper call that matches a paper name.
        /// </summary>
        private void GetFlowDocumentMargin()
        {
            // Parsing with en-US fixes the decimal separator as a dot, so a stored "72.5" reads as
            // 72.5 even when the user's own culture writes decimals with a comma and a
            // culture-default parse could misread it.
            CultureInfo culture = new CultureInfo("en-US");
            // These TextBoxes only carry the strings between reading and parsing; like the
            // orientation box, creating them needs an STA thread.
            System.Windows.Controls.TextBox marginTop = new System.Windows.Controls.TextBox();
            System.Windows.Controls.TextBox marginBottom = new System.Windows.Controls.TextBox();
            System.Windows.Controls.TextBox marginRight = new System.Windows.Controls.TextBox();
            System.Windows.Controls.TextBox marginLeft = new System.Windows.Controls.TextBox();

            // The key is opened again rather than passed in; if it cannot be opened, the padding
            // is left unchanged while the sizes just set remain.
            RegistryKey key2 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            if (key2 == null)
            {
                return;
            }
            // Values are read as strings, so a margin saved as a registry number instead of a
            // string makes the cast throw InvalidCastException.
            marginTop.Text = (string)key2.GetValue("marginTop", "96");
            marginBottom.Text = (string)key2.GetValue("marginBottom", "96");
            marginRight.Text = (string)key2.GetValue("marginRight", "96");
            marginLeft.Text = (string)key2.GetValue("marginLeft", "96");

            // double.Parse throws FormatException on text that is not a number. Nothing here
            // catches it, so it propagates out through the size method and SelectFlowPaper after
            // the page sizes have already been changed.
            double _nTop = double.Parse(marginTop.Text, culture);
            double _nBottom = double.Parse(marginBottom.Text, culture);
            double _nRight = double.Parse(marginRight.Text, culture);
            double _nLeft = double.Parse(marginLeft.Text, culture);

            // Thickness takes left, top, right and bottom in that order, which is why the values
            // are passed in a different order from the one they were read in.
            _lanlavioSaver.content.PagePadding = new Thickness(_nLeft, _nTop, _nRight, _nBottom);
        }

        
    }
}
