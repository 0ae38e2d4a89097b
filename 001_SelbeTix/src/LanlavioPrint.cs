/*
 * Sets the page size and padding of a WPF RichTextBox's FlowDocument from a paper name, and on one
 * path also prints it. SelectPaper and SelectXpsPaper each read a saved orientation from a
 * registry key under the current user. They then match the paper name held in a TextBox against a
 * fixed list and call one of many near-identical methods. Each of those methods sets ColumnWidth,
 * PageWidth and PageHeight in WPF device-independent units, 96 to the inch. Each then calls
 * GetDocumentMargin, which reads four margin strings from the same key into PagePadding. In the
 * printing path the size and margins are set only after a PrintDialog is confirmed, and the live
 * document is then printed; the other path only resizes and pads.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.Win32;

namespace SelbeTix
{
    /// <summary>
    /// Has no fields. All state lives in the RichTextBox document passed to each call and in the
    /// registry key, so the effects of a call stay on the document and not on this object.
    /// </summary>
    public class LanlavioPrint
    {
        /// <summary>
        /// Entry point for printing. box holds the paper name. iBox1 and iBox2 hold two colour
        /// strings that are only parsed inside the paper methods. _richTextBox owns the document
        /// that is resized and printed. For example, orientation "Portrait" with box.Text "Letter"
        /// reaches LetterPaper, which sets an 816 by 1056 page. A name outside the list, or an
        /// orientation other than the two exact strings, ends the call with no dialog and no change
        /// to the document.
        /// </summary>
        public void SelectPaper(System.Windows.Controls.TextBox box, TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            // This TextBox only holds the orientation string. Constructing it, like constructing
            // any WPF control, needs an STA thread, so this method has to run on the UI thread.
            TextBox pTextBox = new TextBox();
            // CreateSubKey opens the key, creating it under HKEY_CURRENT_USER on first use.
            // GetDocumentMargin and SelectXpsPaper open the same path, so orientation and margins
            // come from one place.
            RegistryKey pRegistryKey = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\" + "SelbeTix");
            // Without a key the method returns before any dialog is shown, and the document keeps
            // its current size and padding.
            if (pRegistryKey == null) return;
            // A missing Orientation value falls back to "Portrait". The value has to be stored as
            // a string value, because the cast throws InvalidCastException for a numeric registry
            // entry and nothing here catches it.
            pTextBox.Text = (string)pRegistryKey.GetValue("Orientation", "Portrait");
            // == is an exact, case-sensitive comparison. "portrait", or "Portrait" with a trailing
            // space, matches neither branch and the call does nothing.
            if (pTextBox.Text == "Portrait")
            {
                // Names are tested top to bottom and the first exact match wins. Each name leads
                // to one method that holds the width and height of the upright page.
                if (box.Text == "A3")
                {
                    A3Paper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "A4")
                {
                    A4Paper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "A5")
                {
                    A5Paper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "B4(JIS)")
                {
                    // The stored names include the "(JIS)" suffix, so a plain "B4" would match
                    // nothing.
                    B4Paper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "B5(JIS)")
                {
                    B5Paper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Executive")
                {
                    ExecutivePaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Envelope")
                {
                    EnvelopePaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Folio")
                {
                    FolioPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "German Legal Fanfold")
                {
                    // Only the full text "German Legal Fanfold" matches; this branch and "Folio"
                    // lead to methods with identical numbers.
                    GermanLegalPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Japanese Postcard")
                {
                    JapanesePostPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Ledger")
                {
                    LedgerPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Legal")
                {
                    LegalPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Letter")
                {
                    LetterPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Note")
                {
                    NotePaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Quarto")
                {
                    QuartoPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Statement")
                {
                    StatementPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Tabloid")
                {
                    TabloidPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "")
                {
                    // An empty paper name is accepted and leads to DefaultPaper, whose numbers
                    // equal those of A4Paper.
                    DefaultPaper(iBox1, iBox2, _richTextBox);
                }
            }
            else if (pTextBox.Text == "Landscape")
            {
                // The landscape chain tests the same names in the same order but calls the methods
                // ending in 2, which swap width and height. "A4" here yields a 1122.24 wide by
                // 793.92 high page.
                if (box.Text == "A3")
                {
                    A3Paper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "A4")
                {
                    A4Paper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "A5")
                {
                    A5Paper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "B4(JIS)")
                {
                    B4Paper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "B5(JIS)")
                {
                    B5Paper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Executive")
                {
                    ExecutivePaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Envelope")
                {
                    EnvelopePaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Folio")
                {
                    FolioPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "German Legal Fanfold")
                {
                    GermanLegalPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Japanese Postcard")
                {
                    JapanesePostPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Ledger")
                {
                    LedgerPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Legal")
                {
                    LegalPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Letter")
                {
                    LetterPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Note")
                {
                    NotePaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Quarto")
                {
                    QuartoPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Statement")
                {
                    StatementPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Tabloid")
                {
                    TabloidPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "")
                {
                    // An empty name in landscape gives the landscape A4 numbers through
                    // DefaultPaper2.
                    DefaultPaper2(iBox1, iBox2, _richTextBox);
                }
            }
        }
        /// <summary>
        /// Shows the print dialog. On confirmation it sets a 793.92 by 1122.24 page (8.27 by 11.69
        /// inches at 96 units per inch), applies the registry margins and prints. Cancelling only
        /// zeroes the padding; the page size is set only after confirmation, so it stays whatever
        /// it was. The size is fixed here, and the paper picked inside the dialog is never read
        /// back.
        /// </summary>
        private void DefaultPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            // A new dialog is made on every call; this class keeps nothing from an earlier dialog.
            PrintDialog pd = new PrintDialog();
            // ShowDialog returns bool?, and GetValueOrDefault turns a null result into false.
            // Closing the dialog without confirming therefore takes the else branch, the same as
            // Cancel.
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // ColumnWidth is set to the whole page width. Because the padded content area
                    // is narrower than that, the flow layout fits a single column per page instead
                    // of several.
                    _richTextBox.Document.ColumnWidth = 793.92;
                    _richTextBox.Document.PageHeight = 1122.24;
                    _richTextBox.Document.PageWidth = 793.92;
                    // The colour strings are parsed after the size is already set. If
                    // ColorConverter cannot read one, it throws and control jumps to the catch
                    // with the size already applied.
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    // Reached only when the try block throws, for example on an unreadable colour
                    // string. It assigns the same three sizes again, so the page ends up the same
                    // size either way and the swallowed exception does not stop printing.
                    _richTextBox.Document.ColumnWidth = 793.92;
                    _richTextBox.Document.PageHeight = 1122.24;
                    _richTextBox.Document.PageWidth = 793.92;
                }
                // Margins go on after the size and before printing, so the paginator sees the
                // final page and padding. A margin string that does not parse throws here, outside
                // the try, and the call ends before anything is printed.
                GetDocumentMargin(_richTextBox);
                // Prints the live document through its own paginator; "Lanlavio Document" is the job
                // name shown in the print queue. The document keeps the new size and padding after
                // printing.
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                // Thickness(-0) is zero on every side, since negative zero equals zero. A
                // cancelled dialog therefore clears padding left by an earlier print but keeps the
                // earlier page size.
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with a 1056 by 1632 page, which is 11 by 17 inches at 96 units
        /// per inch. LedgerPaper uses exactly the same numbers, so the two names print identically.
        /// </summary>
        private void TabloidPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // With the default 96-unit margins on every side, the text area is 1056 − 192
                    // = 864 units wide and 1632 − 192 = 1440 high.
                    _richTextBox.Document.ColumnWidth = 1056;
                    _richTextBox.Document.PageHeight = 1632;
                    _richTextBox.Document.PageWidth = 1056;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1056;
                    _richTextBox.Document.PageHeight = 1632;
                    _richTextBox.Document.PageWidth = 1056;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                // Cancel path: padding to zero, size and content untouched.
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with a 528 by 816 page, 5.5 by 8.5 inches. It is the narrowest
        /// portrait page in the list after the postcard and envelope sizes.
        /// </summary>
        private void StatementPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // With default margins only 528 − 192 = 336 units are left for text per line.
                    // Larger margins from the registry shrink this further, down to nothing once
                    // left plus right reaches 528.
                    _richTextBox.Document.ColumnWidth = 528;
                    _richTextBox.Document.PageHeight = 816;
                    _richTextBox.Document.PageWidth = 528;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 528;
                    _richTextBox.Document.PageHeight = 816;
                    _richTextBox.Document.PageWidth = 528;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with a page of about 813.12 by 1039.68, roughly 8.47 by 10.83
        /// inches.
        /// </summary>
        private void QuartoPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // 813.1200000000001 is the double nearest 813.12 written out in full; the
                    // extra digit has no visible effect on layout. With default margins the text
                    // area is 621.12 wide.
                    _richTextBox.Document.ColumnWidth = 813.1200000000001;
                    _richTextBox.Document.PageHeight = 1039.68;
                    _richTextBox.Document.PageWidth = 813.1200000000001;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 813.1200000000001;
                    _richTextBox.Document.PageHeight = 1039.68;
                    _richTextBox.Document.PageWidth = 813.1200000000001;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with an 816 by 1056 page, 8.5 by 11 inches. LetterPaper uses
        /// the same numbers, so "Note" and "Letter" give the same page.
        /// </summary>
        private void NotePaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // Text area with default margins: 816 − 192 = 624 wide by 1056 − 192 = 864
                    // high.
                    _richTextBox.Document.ColumnWidth = 816;
                    _richTextBox.Document.PageHeight = 1056;
                    _richTextBox.Document.PageWidth = 816;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 816;
                    _richTextBox.Document.PageHeight = 1056;
                    _richTextBox.Document.PageWidth = 816;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with an 816 by 1056 page (8.5 by 11 inches), identical to
        /// NotePaper.
        /// </summary>
        private void LetterPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // Worked example: marginLeft "48" and marginRight "48" in the registry leave
                    // 816 − 96 = 720 units per line instead of the default 624.
                    _richTextBox.Document.ColumnWidth = 816;
                    _richTextBox.Document.PageHeight = 1056;
                    _richTextBox.Document.PageWidth = 816;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 816;
                    _richTextBox.Document.PageHeight = 1056;
                    _richTextBox.Document.PageWidth = 816;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with an 816 by 1344 page, 8.5 by 14 inches. It shares Letter's
        /// width and differs only in height.
        /// </summary>
        private void LegalPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // The default margins leave 624 by 1152 for text, so the extra height over
                    // Letter adds 288 units of text per page.
                    _richTextBox.Document.ColumnWidth = 816;
                    _richTextBox.Document.PageHeight = 1344;
                    _richTextBox.Document.PageWidth = 816;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 816;
                    _richTextBox.Document.PageHeight = 1344;
                    _richTextBox.Document.PageWidth = 816;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with a 1056 by 1632 page, 11 by 17 inches, identical to
        /// TabloidPaper.
        /// </summary>
        private void LedgerPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 1056;
                    _richTextBox.Document.PageHeight = 1632;
                    _richTextBox.Document.PageWidth = 1056;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1056;
                    _richTextBox.Document.PageHeight = 1632;
                    _richTextBox.Document.PageWidth = 1056;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with the smallest page in the list, 378.24 by 559.68, about
        /// 3.94 by 5.83 inches.
        /// </summary>
        private void JapanesePostPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // With the default 96 on each side only 378.24 − 192 = 186.24 units remain per
                    // line and 367.68 per page height, so the default margins take up about half
                    // the width.
                    _richTextBox.Document.ColumnWidth = 378.24;
                    _richTextBox.Document.PageHeight = 559.6800000000001;
                    _richTextBox.Document.PageWidth = 378.24;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 378.24;
                    _richTextBox.Document.PageHeight = 559.6800000000001;
                    _richTextBox.Document.PageWidth = 378.24;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with an 816 by 1248 page, 8.5 by 13 inches. FolioPaper holds
        /// the same numbers.
        /// </summary>
        private void GermanLegalPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // Text area with default margins: 624 wide by 1248 − 192 = 1056 high.
                    _richTextBox.Document.ColumnWidth = 816;
                    _richTextBox.Document.PageHeight = 1248;
                    _richTextBox.Document.PageWidth = 816;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 816;
                    _richTextBox.Document.PageHeight = 1248;
                    _richTextBox.Document.PageWidth = 816;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with an 816 by 1248 page (8.5 by 13 inches), identical to
        /// GermanLegalPaper.
        /// </summary>
        private void FolioPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 816;
                    _richTextBox.Document.PageHeight = 1248;
                    _richTextBox.Document.PageWidth = 816;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 816;
                    _richTextBox.Document.PageHeight = 1248;
                    _richTextBox.Document.PageWidth = 816;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with a tall, narrow 415.68 by 869.76 page, about 4.33 by 9.06
        /// inches.
        /// </summary>
        private void EnvelopePaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // Default margins leave 415.68 − 192 = 223.68 units across and 677.76 down.
                    _richTextBox.Document.ColumnWidth = 415.68;
                    _richTextBox.Document.PageHeight = 869.76;
                    _richTextBox.Document.PageWidth = 415.68;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 415.68;
                    _richTextBox.Document.PageHeight = 869.76;
                    _richTextBox.Document.PageWidth = 415.68;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with a 696 by 1008 page, 7.25 by 10.5 inches.
        /// </summary>
        private void ExecutivePaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // Text area with default margins: 696 − 192 = 504 wide by 1008 − 192 = 816
                    // high.
                    _richTextBox.Document.ColumnWidth = 696;
                    _richTextBox.Document.PageHeight = 1008;
                    _richTextBox.Document.PageWidth = 696;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 696;
                    _richTextBox.Document.PageHeight = 1008;
                    _richTextBox.Document.PageWidth = 696;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with a 688.32 by 971.52 page, about 7.17 by 10.12 inches. Its
        /// height is the width used by B4Paper.
        /// </summary>
        private void B5Paper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // 688.3199999999999 is the double just below 688.32, written out in full. With
                    // default margins the text width is about 496.32.
                    _richTextBox.Document.ColumnWidth = 688.3199999999999;
                    _richTextBox.Document.PageHeight = 971.52;
                    _richTextBox.Document.PageWidth = 688.3199999999999;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 688.3199999999999;
                    _richTextBox.Document.PageHeight = 971.52;
                    _richTextBox.Document.PageWidth = 688.3199999999999;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with a 971.52 by 1375.68 page, about 10.12 by 14.33 inches.
        /// </summary>
        private void B4Paper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // Default margins leave 779.52 by 1183.68 for text.
                    _richTextBox.Document.ColumnWidth = 971.52;
                    _richTextBox.Document.PageHeight = 1375.68;
                    _richTextBox.Document.PageWidth = 971.52;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 971.52;
                    _richTextBox.Document.PageHeight = 1375.68;
                    _richTextBox.Document.PageWidth = 971.52;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with a 559.68 by 793.92 page, about 5.83 by 8.27 inches. Its
        /// height equals the A4 width.
        /// </summary>
        private void A5Paper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // Default margins leave 367.68 units across and 601.92 down.
                    _richTextBox.Document.ColumnWidth = 559.6800000000001;
                    _richTextBox.Document.PageHeight = 793.92;
                    _richTextBox.Document.PageWidth = 559.6800000000001;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 559.6800000000001;
                    _richTextBox.Document.PageHeight = 793.92;
                    _richTextBox.Document.PageWidth = 559.6800000000001;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper and with the same numbers: 793.92 by 1122.24, giving a 601.92
        /// by 930.24 text area at default margins.
        /// </summary>
        private void A4Paper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 793.92;
                    _richTextBox.Document.PageHeight = 1122.24;
                    _richTextBox.Document.PageWidth = 793.92;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 793.92;
                    _richTextBox.Document.PageHeight = 1122.24;
                    _richTextBox.Document.PageWidth = 793.92;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Same flow as DefaultPaper with a 1122.24 by 1587.84 page, about 11.69 by 16.54 inches.
        /// Its width is the A4 height.
        /// </summary>
        private void A3Paper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // Default margins leave 930.24 by 1395.84 for text.
                    _richTextBox.Document.ColumnWidth = 1122.24;
                    _richTextBox.Document.PageHeight = 1587.84;
                    _richTextBox.Document.PageWidth = 1122.24;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1122.24;
                    _richTextBox.Document.PageHeight = 1587.84;
                    _richTextBox.Document.PageWidth = 1122.24;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape counterpart of DefaultPaper. Width and height are swapped to 1122.24 by
        /// 793.92, and ColumnWidth follows the new, wider page width so there is still one column
        /// per page. Cancelling still only zeroes the padding.
        /// </summary>
        private void DefaultPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // The landscape methods assign PageWidth before PageHeight, the reverse of the
                    // portrait ones. Both are set before GetDocumentMargin and printing, so the
                    // order does not change the result.
                    _richTextBox.Document.ColumnWidth = 1122.24;
                    _richTextBox.Document.PageWidth = 1122.24;
                    _richTextBox.Document.PageHeight = 793.92;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1122.24;
                    _richTextBox.Document.PageWidth = 1122.24;
                    _richTextBox.Document.PageHeight = 793.92;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape Tabloid: 1632 wide by 1056 high, 17 by 11 inches, the same as LedgerPaper2.
        /// Default margins leave 1440 by 864 for text.
        /// </summary>
        private void TabloidPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 1632;
                    _richTextBox.Document.PageWidth = 1632;
                    _richTextBox.Document.PageHeight = 1056;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1632;
                    _richTextBox.Document.PageWidth = 1632;
                    _richTextBox.Document.PageHeight = 1056;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape Statement: 816 wide by 528 high. With default margins each page keeps only 528
        /// − 192 = 336 units of height, so long documents run to many pages.
        /// </summary>
        private void StatementPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 816;
                    _richTextBox.Document.PageWidth = 816;
                    _richTextBox.Document.PageHeight = 528;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 816;
                    _richTextBox.Document.PageWidth = 816;
                    _richTextBox.Document.PageHeight = 528;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape Quarto: about 1039.68 wide by 813.12 high, the portrait numbers swapped.
        /// </summary>
        private void QuartoPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 1039.68;
                    _richTextBox.Document.PageWidth = 1039.68;
                    _richTextBox.Document.PageHeight = 813.1200000000001;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1039.68;
                    _richTextBox.Document.PageWidth = 1039.68;
                    _richTextBox.Document.PageHeight = 813.1200000000001;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape Note: 1056 by 816, 11 by 8.5 inches, the same as LetterPaper2. The text area
        /// at default margins is 864 by 624.
        /// </summary>
        private void NotePaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 1056;
                    _richTextBox.Document.PageWidth = 1056;
                    _richTextBox.Document.PageHeight = 816;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1056;
                    _richTextBox.Document.PageWidth = 1056;
                    _richTextBox.Document.PageHeight = 816;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape Letter: 1056 wide by 816 high, identical to NotePaper2.
        /// </summary>
        private void LetterPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 1056;
                    _richTextBox.Document.PageWidth = 1056;
                    _richTextBox.Document.PageHeight = 816;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1056;
                    _richTextBox.Document.PageWidth = 1056;
                    _richTextBox.Document.PageHeight = 816;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape Legal: 1344 wide by 816 high, 14 by 8.5 inches. Default margins leave 1152
        /// across.
        /// </summary>
        private void LegalPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 1344;
                    _richTextBox.Document.PageWidth = 1344;
                    _richTextBox.Document.PageHeight = 816;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1344;
                    _richTextBox.Document.PageWidth = 1344;
                    _richTextBox.Document.PageHeight = 816;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape Ledger: 1632 by 1056, the same as TabloidPaper2.
        /// </summary>
        private void LedgerPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 1632;
                    _richTextBox.Document.PageWidth = 1632;
                    _richTextBox.Document.PageHeight = 1056;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1632;
                    _richTextBox.Document.PageWidth = 1632;
                    _richTextBox.Document.PageHeight = 1056;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape Japanese postcard: 559.68 wide by 378.24 high. With default margins only
        /// 186.24 units of height remain per page.
        /// </summary>
        private void JapanesePostPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 559.6800000000001;
                    _richTextBox.Document.PageWidth = 559.6800000000001;
                    _richTextBox.Document.PageHeight = 378.24;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 559.6800000000001;
                    _richTextBox.Document.PageWidth = 559.6800000000001;
                    _richTextBox.Document.PageHeight = 378.24;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape German Legal: 1248 wide by 816 high, 13 by 8.5 inches, the same as
        /// FolioPaper2.
        /// </summary>
        private void GermanLegalPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 1248;
                    _richTextBox.Document.PageWidth = 1248;
                    _richTextBox.Document.PageHeight = 816;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1248;
                    _richTextBox.Document.PageWidth = 1248;
                    _richTextBox.Document.PageHeight = 816;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape Folio: 1248 by 816, identical to GermanLegalPaper2.
        /// </summary>
        private void FolioPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 1248;
                    _richTextBox.Document.PageWidth = 1248;
                    _richTextBox.Document.PageHeight = 816;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1248;
                    _richTextBox.Document.PageWidth = 1248;
                    _richTextBox.Document.PageHeight = 816;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape Envelope: 869.76 wide by 415.68 high. Default margins leave 677.76 by 223.68.
        /// </summary>
        private void EnvelopePaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 869.76;
                    _richTextBox.Document.PageWidth = 869.76;
                    _richTextBox.Document.PageHeight = 415.68;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 869.76;
                    _richTextBox.Document.PageWidth = 869.76;
                    _richTextBox.Document.PageHeight = 415.68;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape Executive: 1008 wide by 696 high, 10.5 by 7.25 inches.
        /// </summary>
        private void ExecutivePaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 1008;
                    _richTextBox.Document.PageWidth = 1008;
                    _richTextBox.Document.PageHeight = 696;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1008;
                    _richTextBox.Document.PageWidth = 1008;
                    _richTextBox.Document.PageHeight = 696;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape B5: 971.52 wide by about 688.32 high.
        /// </summary>
        private void B5Paper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 971.52;
                    _richTextBox.Document.PageWidth = 971.52;
                    _richTextBox.Document.PageHeight = 688.3199999999999;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 971.52;
                    _richTextBox.Document.PageWidth = 971.52;
                    _richTextBox.Document.PageHeight = 688.3199999999999;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape B4: 1375.68 wide by 971.52 high.
        /// </summary>
        private void B4Paper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 1375.68;
                    _richTextBox.Document.PageWidth = 1375.68;
                    _richTextBox.Document.PageHeight = 971.52;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1375.68;
                    _richTextBox.Document.PageWidth = 1375.68;
                    _richTextBox.Document.PageHeight = 971.52;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape A5: 793.92 wide by 559.68 high. Default margins leave 601.92 by 367.68.
        /// </summary>
        private void A5Paper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 793.92;
                    _richTextBox.Document.PageWidth = 793.92;
                    _richTextBox.Document.PageHeight = 559.6800000000001;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 793.92;
                    _richTextBox.Document.PageWidth = 793.92;
                    _richTextBox.Document.PageHeight = 559.6800000000001;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape A4: 1122.24 wide by 793.92 high, the same as DefaultPaper2.
        /// </summary>
        private void A4Paper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 1122.24;
                    _richTextBox.Document.PageWidth = 1122.24;
                    _richTextBox.Document.PageHeight = 793.92;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1122.24;
                    _richTextBox.Document.PageWidth = 1122.24;
                    _richTextBox.Document.PageHeight = 793.92;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Landscape A3: 1587.84 wide by 1122.24 high, the widest page in the list. Default margins
        /// leave 1395.84 by 930.24.
        /// </summary>
        private void A3Paper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            PrintDialog pd = new PrintDialog();
            if ((bool)pd.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    _richTextBox.Document.ColumnWidth = 1587.84;
                    _richTextBox.Document.PageWidth = 1587.84;
                    _richTextBox.Document.PageHeight = 1122.24;
                    Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                    Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                }
                catch
                {
                    _richTextBox.Document.ColumnWidth = 1587.84;
                    _richTextBox.Document.PageWidth = 1587.84;
                    _richTextBox.Document.PageHeight = 1122.24;
                }
                GetDocumentMargin(_richTextBox);
                pd.PrintDocument((_richTextBox.Document as IDocumentPaginatorSource).DocumentPaginator, "Lanlavio Document");
            }
            else
            {
                _richTextBox.Document.PagePadding = new Thickness(-0);
            }
        }
        /// <summary>
        /// Takes the same inputs and does the same orientation lookup and name matching as
        /// SelectPaper, but dispatches to the Xps methods. Those resize and pad the document with
        /// no dialog and no printing, so whatever the caller does next sees the new page. Unknown
        /// names or orientations leave the document unchanged.
        /// </summary>
        public void SelectXpsPaper(System.Windows.Controls.TextBox box, TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            // Only holds the orientation string; like any WPF control it must be created on an STA
            // thread.
            TextBox pTextBox = new TextBox();
            // Same registry path as SelectPaper, so both paths follow one saved orientation.
            RegistryKey pRegistryKey = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\" + "SelbeTix");
            if (pRegistryKey == null) return;
            // Defaults to "Portrait" when no value is stored. A non-string registry value makes
            // the cast throw.
            pTextBox.Text = (string)pRegistryKey.GetValue("Orientation", "Portrait");
            // Exact, case-sensitive match, as in SelectPaper.
            if (pTextBox.Text == "Portrait")
            {
                if (box.Text == "A3")
                {
                    XpsA3Paper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "A4")
                {
                    XpsA4Paper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "A5")
                {
                    XpsA5Paper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "B4(JIS)")
                {
                    XpsB4Paper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "B5(JIS)")
                {
                    XpsB5Paper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Executive")
                {
                    XpsExecutivePaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Envelope")
                {
                    XpsEnvelopePaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Folio")
                {
                    XpsFolioPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "German Legal Fanfold")
                {
                    XpsGermanLegalPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Japanese Postcard")
                {
                    XpsJapanesePostPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Ledger")
                {
                    XpsLedgerPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Legal")
                {
                    XpsLegalPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Letter")
                {
                    XpsLetterPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Note")
                {
                    XpsNotePaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Quarto")
                {
                    XpsQuartoPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Statement")
                {
                    XpsStatementPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Tabloid")
                {
                    XpsTabloidPaper(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "")
                {
                    // An empty name gives the A4 numbers through XpsDefaultPaper.
                    XpsDefaultPaper(iBox1, iBox2, _richTextBox);
                }
            }
            else if (pTextBox.Text == "Landscape")
            {
                // Landscape names lead to the Xps methods ending in 2, which swap width and
                // height.
                if (box.Text == "A3")
                {
                    XpsA3Paper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "A4")
                {
                    XpsA4Paper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "A5")
                {
                    XpsA5Paper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "B4(JIS)")
                {
                    XpsB4Paper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "B5(JIS)")
                {
                    XpsB5Paper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Executive")
                {
                    XpsExecutivePaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Envelope")
                {
                    XpsEnvelopePaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Folio")
                {
                    XpsFolioPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "German Legal Fanfold")
                {
                    XpsGermanLegalPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Japanese Postcard")
                {
                    XpsJapanesePostPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Ledger")
                {
                    XpsLedgerPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Legal")
                {
                    XpsLegalPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Letter")
                {
                    XpsLetterPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Note")
                {
                    XpsNotePaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Quarto")
                {
                    XpsQuartoPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Statement")
                {
                    XpsStatementPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "Tabloid")
                {
                    XpsTabloidPaper2(iBox1, iBox2, _richTextBox);
                }
                else if (box.Text == "")
                {
                    XpsDefaultPaper2(iBox1, iBox2, _richTextBox);
                }
            }
        }
        /// <summary>
        /// Sets the A4-sized 793.92 by 1122.24 page and the registry margins, with no dialog. There
        /// is no cancel path here, so the padding is never zeroed. A margin string that does not
        /// parse throws after the size has already changed.
        /// </summary>
        private void XpsDefaultPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 793.92;
                _richTextBox.Document.PageHeight = 1122.24;
                _richTextBox.Document.PageWidth = 793.92;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 793.92;
                _richTextBox.Document.PageHeight = 1122.24;
                _richTextBox.Document.PageWidth = 793.92;
            }
            // This runs unconditionally, so the registry margins always replace the current
            // padding unless the key cannot be opened.
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to 1056 by 1632 (11 by 17 inches) and applies margins; same numbers as
        /// XpsLedgerPaper.
        /// </summary>
        private void XpsTabloidPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1056;
                _richTextBox.Document.PageHeight = 1632;
                _richTextBox.Document.PageWidth = 1056;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1056;
                _richTextBox.Document.PageHeight = 1632;
                _richTextBox.Document.PageWidth = 1056;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to 528 by 816; default margins leave 336 units per line.
        /// </summary>
        private void XpsStatementPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 528;
                _richTextBox.Document.PageHeight = 816;
                _richTextBox.Document.PageWidth = 528;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 528;
                _richTextBox.Document.PageHeight = 816;
                _richTextBox.Document.PageWidth = 528;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to about 813.12 by 1039.68 and applies margins.
        /// </summary>
        private void XpsQuartoPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 813.1200000000001;
                _richTextBox.Document.PageHeight = 1039.68;
                _richTextBox.Document.PageWidth = 813.1200000000001;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 813.1200000000001;
                _richTextBox.Document.PageHeight = 1039.68;
                _richTextBox.Document.PageWidth = 813.1200000000001;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to 816 by 1056, identical to XpsLetterPaper.
        /// </summary>
        private void XpsNotePaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 816;
                _richTextBox.Document.PageHeight = 1056;
                _richTextBox.Document.PageWidth = 816;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 816;
                _richTextBox.Document.PageHeight = 1056;
                _richTextBox.Document.PageWidth = 816;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to 816 by 1056 (8.5 by 11 inches); default margins leave 624 by 864.
        /// </summary>
        private void XpsLetterPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 816;
                _richTextBox.Document.PageHeight = 1056;
                _richTextBox.Document.PageWidth = 816;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 816;
                _richTextBox.Document.PageHeight = 1056;
                _richTextBox.Document.PageWidth = 816;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to 816 by 1344 (8.5 by 14 inches) and applies margins.
        /// </summary>
        private void XpsLegalPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 816;
                _richTextBox.Document.PageHeight = 1344;
                _richTextBox.Document.PageWidth = 816;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 816;
                _richTextBox.Document.PageHeight = 1344;
                _richTextBox.Document.PageWidth = 816;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to 1056 by 1632, identical to XpsTabloidPaper.
        /// </summary>
        private void XpsLedgerPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1056;
                _richTextBox.Document.PageHeight = 1632;
                _richTextBox.Document.PageWidth = 1056;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1056;
                _richTextBox.Document.PageHeight = 1632;
                _richTextBox.Document.PageWidth = 1056;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to the smallest page, 378.24 by 559.68, leaving 186.24 units per line at default
        /// margins.
        /// </summary>
        private void XpsJapanesePostPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 378.24;
                _richTextBox.Document.PageHeight = 559.6800000000001;
                _richTextBox.Document.PageWidth = 378.24;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 378.24;
                _richTextBox.Document.PageHeight = 559.6800000000001;
                _richTextBox.Document.PageWidth = 378.24;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to 816 by 1248, identical to XpsFolioPaper.
        /// </summary>
        private void XpsGermanLegalPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 816;
                _richTextBox.Document.PageHeight = 1248;
                _richTextBox.Document.PageWidth = 816;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 816;
                _richTextBox.Document.PageHeight = 1248;
                _richTextBox.Document.PageWidth = 816;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to 816 by 1248 (8.5 by 13 inches) and applies margins.
        /// </summary>
        private void XpsFolioPaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 816;
                _richTextBox.Document.PageHeight = 1248;
                _richTextBox.Document.PageWidth = 816;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 816;
                _richTextBox.Document.PageHeight = 1248;
                _richTextBox.Document.PageWidth = 816;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to 415.68 by 869.76; default margins leave 223.68 across.
        /// </summary>
        private void XpsEnvelopePaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 415.68;
                _richTextBox.Document.PageHeight = 869.76;
                _richTextBox.Document.PageWidth = 415.68;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 415.68;
                _richTextBox.Document.PageHeight = 869.76;
                _richTextBox.Document.PageWidth = 415.68;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to 696 by 1008 (7.25 by 10.5 inches) and applies margins.
        /// </summary>
        private void XpsExecutivePaper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 696;
                _richTextBox.Document.PageHeight = 1008;
                _richTextBox.Document.PageWidth = 696;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 696;
                _richTextBox.Document.PageHeight = 1008;
                _richTextBox.Document.PageWidth = 696;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to about 688.32 by 971.52 and applies margins.
        /// </summary>
        private void XpsB5Paper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 688.3199999999999;
                _richTextBox.Document.PageHeight = 971.52;
                _richTextBox.Document.PageWidth = 688.3199999999999;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 688.3199999999999;
                _richTextBox.Document.PageHeight = 971.52;
                _richTextBox.Document.PageWidth = 688.3199999999999;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to 971.52 by 1375.68 and applies margins.
        /// </summary>
        private void XpsB4Paper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 971.52;
                _richTextBox.Document.PageHeight = 1375.68;
                _richTextBox.Document.PageWidth = 971.52;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 971.52;
                _richTextBox.Document.PageHeight = 1375.68;
                _richTextBox.Document.PageWidth = 971.52;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to 559.68 by 793.92 and applies margins.
        /// </summary>
        private void XpsA5Paper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 559.6800000000001;
                _richTextBox.Document.PageHeight = 793.92;
                _richTextBox.Document.PageWidth = 559.6800000000001;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 559.6800000000001;
                _richTextBox.Document.PageHeight = 793.92;
                _richTextBox.Document.PageWidth = 559.6800000000001;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to 793.92 by 1122.24, the same as XpsDefaultPaper.
        /// </summary>
        private void XpsA4Paper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 793.92;
                _richTextBox.Document.PageHeight = 1122.24;
                _richTextBox.Document.PageWidth = 793.92;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 793.92;
                _richTextBox.Document.PageHeight = 1122.24;
                _richTextBox.Document.PageWidth = 793.92;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Resizes to 1122.24 by 1587.84 and applies margins.
        /// </summary>
        private void XpsA3Paper(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1122.24;
                _richTextBox.Document.PageHeight = 1587.84;
                _richTextBox.Document.PageWidth = 1122.24;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1122.24;
                _richTextBox.Document.PageHeight = 1587.84;
                _richTextBox.Document.PageWidth = 1122.24;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape default: 1122.24 wide by 793.92 high, with ColumnWidth kept equal to the new
        /// width so there is one column per page.
        /// </summary>
        private void XpsDefaultPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1122.24;
                _richTextBox.Document.PageWidth = 1122.24;
                _richTextBox.Document.PageHeight = 793.92;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1122.24;
                _richTextBox.Document.PageWidth = 1122.24;
                _richTextBox.Document.PageHeight = 793.92;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 1632 by 1056, identical to XpsLedgerPaper2.
        /// </summary>
        private void XpsTabloidPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1632;
                _richTextBox.Document.PageWidth = 1632;
                _richTextBox.Document.PageHeight = 1056;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1632;
                _richTextBox.Document.PageWidth = 1632;
                _richTextBox.Document.PageHeight = 1056;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 816 by 528; default margins leave only 336 units of height per page.
        /// </summary>
        private void XpsStatementPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 816;
                _richTextBox.Document.PageWidth = 816;
                _richTextBox.Document.PageHeight = 528;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 816;
                _richTextBox.Document.PageWidth = 816;
                _richTextBox.Document.PageHeight = 528;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape, about 1039.68 by 813.12.
        /// </summary>
        private void XpsQuartoPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1039.68;
                _richTextBox.Document.PageWidth = 1039.68;
                _richTextBox.Document.PageHeight = 813.1200000000001;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1039.68;
                _richTextBox.Document.PageWidth = 1039.68;
                _richTextBox.Document.PageHeight = 813.1200000000001;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 1056 by 816, identical to XpsLetterPaper2.
        /// </summary>
        private void XpsNotePaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1056;
                _richTextBox.Document.PageWidth = 1056;
                _richTextBox.Document.PageHeight = 816;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1056;
                _richTextBox.Document.PageWidth = 1056;
                _richTextBox.Document.PageHeight = 816;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 1056 by 816 (11 by 8.5 inches).
        /// </summary>
        private void XpsLetterPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1056;
                _richTextBox.Document.PageWidth = 1056;
                _richTextBox.Document.PageHeight = 816;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1056;
                _richTextBox.Document.PageWidth = 1056;
                _richTextBox.Document.PageHeight = 816;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 1344 by 816 (14 by 8.5 inches).
        /// </summary>
        private void XpsLegalPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1344;
                _richTextBox.Document.PageWidth = 1344;
                _richTextBox.Document.PageHeight = 816;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1344;
                _richTextBox.Document.PageWidth = 1344;
                _richTextBox.Document.PageHeight = 816;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 1632 by 1056, identical to XpsTabloidPaper2.
        /// </summary>
        private void XpsLedgerPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1632;
                _richTextBox.Document.PageWidth = 1632;
                _richTextBox.Document.PageHeight = 1056;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1632;
                _richTextBox.Document.PageWidth = 1632;
                _richTextBox.Document.PageHeight = 1056;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 559.68 by 378.24; default margins leave 186.24 units of height.
        /// </summary>
        private void XpsJapanesePostPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 559.6800000000001;
                _richTextBox.Document.PageWidth = 559.6800000000001;
                _richTextBox.Document.PageHeight = 378.24;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 559.6800000000001;
                _richTextBox.Document.PageWidth = 559.6800000000001;
                _richTextBox.Document.PageHeight = 378.24;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 1248 by 816, identical to XpsFolioPaper2.
        /// </summary>
        private void XpsGermanLegalPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1248;
                _richTextBox.Document.PageWidth = 1248;
                _richTextBox.Document.PageHeight = 816;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1248;
                _richTextBox.Document.PageWidth = 1248;
                _richTextBox.Document.PageHeight = 816;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 1248 by 816 (13 by 8.5 inches).
        /// </summary>
        private void XpsFolioPaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1248;
                _richTextBox.Document.PageWidth = 1248;
                _richTextBox.Document.PageHeight = 816;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1248;
                _richTextBox.Document.PageWidth = 1248;
                _richTextBox.Document.PageHeight = 816;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 869.76 by 415.68.
        /// </summary>
        private void XpsEnvelopePaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 869.76;
                _richTextBox.Document.PageWidth = 869.76;
                _richTextBox.Document.PageHeight = 415.68;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 869.76;
                _richTextBox.Document.PageWidth = 869.76;
                _richTextBox.Document.PageHeight = 415.68;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 1008 by 696 (10.5 by 7.25 inches).
        /// </summary>
        private void XpsExecutivePaper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1008;
                _richTextBox.Document.PageWidth = 1008;
                _richTextBox.Document.PageHeight = 696;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1008;
                _richTextBox.Document.PageWidth = 1008;
                _richTextBox.Document.PageHeight = 696;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 971.52 by about 688.32.
        /// </summary>
        private void XpsB5Paper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 971.52;
                _richTextBox.Document.PageWidth = 971.52;
                _richTextBox.Document.PageHeight = 688.3199999999999;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 971.52;
                _richTextBox.Document.PageWidth = 971.52;
                _richTextBox.Document.PageHeight = 688.3199999999999;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 1375.68 by 971.52.
        /// </summary>
        private void XpsB4Paper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1375.68;
                _richTextBox.Document.PageWidth = 1375.68;
                _richTextBox.Document.PageHeight = 971.52;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1375.68;
                _richTextBox.Document.PageWidth = 1375.68;
                _richTextBox.Document.PageHeight = 971.52;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 793.92 by 559.68.
        /// </summary>
        private void XpsA5Paper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 793.92;
                _richTextBox.Document.PageWidth = 793.92;
                _richTextBox.Document.PageHeight = 559.6800000000001;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 793.92;
                _richTextBox.Document.PageWidth = 793.92;
                _richTextBox.Document.PageHeight = 559.6800000000001;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 1122.24 by 793.92, the same as XpsDefaultPaper2.
        /// </summary>
        private void XpsA4Paper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1122.24;
                _richTextBox.Document.PageWidth = 1122.24;
                _richTextBox.Document.PageHeight = 793.92;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1122.24;
                _richTextBox.Document.PageWidth = 1122.24;
                _richTextBox.Document.PageHeight = 793.92;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Landscape 1587.84 by 1122.24, the widest page here.
        /// </summary>
        private void XpsA3Paper2(TextBox iBox1, TextBox iBox2, RichTextBox _richTextBox)
        {
            try
            {
                _richTextBox.Document.ColumnWidth = 1587.84;
                _richTextBox.Document.PageWidth = 1587.84;
                _richTextBox.Document.PageHeight = 1122.24;
                Color BGColor = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color BColor = (Color)ColorConverter.ConvertFromString(iBox2.Text);
            }
            catch
            {
                _richTextBox.Document.ColumnWidth = 1587.84;
                _richTextBox.Document.PageWidth = 1587.84;
                _richTextBox.Document.PageHeight = 1122.24;
            }
            GetDocumentMargin(_richTextBox);
        }
        /// <summary>
        /// Public, so callers can refresh the padding without resizing. Every paper method in this
        /// class calls it after setting the size. It reads four margin strings from the registry,
        /// parses them as numbers in device-independent units, and writes them into PagePadding in
        /// one assignment.
        /// </summary>
        public void GetDocumentMargin(RichTextBox _richTextBox)
        {
            // A fixed en-US culture makes '.' the decimal mark on every machine, so "72.5" is 72.5
            // whatever the user's locale. A comma is read as a thousands separator, so "72,5"
            // becomes 725.
            var c = new CultureInfo("en-US");
            // These TextBoxes only hold strings between reading and parsing, and like any WPF
            // control they need an STA thread.
            var MarginTop = new TextBox();
            var MarginBottom = new TextBox();
            var MarginRight = new TextBox();
            var MarginLeft = new TextBox();
            // Same path as the orientation setting, opened or created under HKEY_CURRENT_USER.
            RegistryKey pRegistryKey = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\" + "SelbeTix");
            // With no key the padding keeps its current value; in the print methods printing still
            // goes ahead.
            if (pRegistryKey == null) return;
            // Each missing value defaults to "96", which is one inch at 96 units per inch. A value
            // stored in a non-string registry type makes the cast throw.
            MarginTop.Text = (string)pRegistryKey.GetValue("marginTop", "96");
            MarginBottom.Text = (string)pRegistryKey.GetValue("marginBottom", "96");
            MarginRight.Text = (string)pRegistryKey.GetValue("marginRight", "96");
            MarginLeft.Text = (string)pRegistryKey.GetValue("marginLeft", "96");
            // Thickness takes left, top, right, bottom in that order, matching the names parsed.
            // Example: marginLeft "48" with the other three missing gives Thickness(48, 96, 96,
            // 96). Empty or non-numeric text throws FormatException from double.Parse, which is
            // not caught here, and the padding stays unchanged.
            _richTextBox.Document.PagePadding = new Thickness(
                   double.Parse(MarginLeft.Text, c),
                   double.Parse(MarginTop.Text, c),
                   double.Parse(MarginRight.Text, c),
                   double.Parse(MarginBottom.Text, c));
        }
    }
}
