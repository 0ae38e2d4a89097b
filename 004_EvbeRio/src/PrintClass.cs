/*
 * Sizes and pads a WPF FlowDocument for printing or XPS output, using a paper name and settings
 * stored in the current user's registry. SelectXpsPaper reads the stored orientation, matches the
 * paper name against a fixed set of strings and hands off to one sizing method per paper and
 * orientation. Each sizing method writes PageWidth, PageHeight and a ColumnWidth equal to the page
 * width, then tries to convert the two color strings, then calls GetDocumentMargin.
 * GetDocumentMargin reads four margins from the same registry key and sets them as PagePadding.
 * All sizes are WPF device-independent units of 1/96 inch, so 96 is one inch. The methods create
 * TextBox controls, so they must run on a WPF UI thread.
 */
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Xps;
using Microsoft.Win32;
using System.Windows;
using System.Globalization;

namespace EvbeRio
{
    /// <summary>
    /// Holds no fields, and every call reads the registry again, so a changed orientation or margin
    /// value takes effect on the next call with no reset needed.
    /// </summary>
    class PrintClass
    {
        /// <summary>
        /// Dispatches on the paper name in box and on the stored orientation. iBox1 and iBox2 are
        /// passed through as the text and background color strings. Matching is exact and
        /// case-sensitive, so "a4" or " A4" matches nothing. If the name matches no branch, or the
        /// orientation is neither "Portrait" nor "Landscape", the method returns without touching
        /// flowDoc, so neither page size nor margins change. An empty name selects the default
        /// size, which has the same dimensions as A4.
        /// </summary>
        public void SelectXpsPaper(TextBox box, TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            // Scratch TextBox that only holds the orientation string; nothing displays it.
            TextBox orientation = new TextBox();
            RegistryKey registry;
            // CreateSubKey opens the key if it exists and creates it otherwise, so a first run
            // with no saved settings still gets a key and falls back to the defaults below.
            // GetDocumentMargin reads the same key path.
            registry = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio"); // Create a new key or Open registry key

            // Without a key there is no orientation to choose from, so flowDoc is left as it is
            // and margins are not applied either.
            if (registry == null)
            {
                return;
            }
            else
            {
                // A missing Orientation value yields "Portrait". The cast expects a string value;
                // a value stored as another registry type makes the cast throw
                // InvalidCastException, and nothing here catches it.
                orientation.Text = (string)registry.GetValue("Orientation", "Portrait");
            }

            // Portrait branch: every method called from here sets a page that is taller than it is
            // wide.
            if (orientation.Text == "Portrait")
            {
                // Branches are tested in order and each returns straight after its sizing call, so
                // at most one sizing method runs per call.
                if (box.Text == "A3")
                {
                    XpsA3Paper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "A4")
                {
                    XpsA4Paper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "A5")
                {
                    XpsA5Paper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "B4(JIS)")
                {
                    XpsB4Paper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "B5(JIS)")
                {
                    XpsB5Paper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Executive")
                {
                    XpsExecutivePaper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Envelope")
                {
                    XpsEnvelopePaper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Folio")
                {
                    XpsFolioPaper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "German Legal Fanfold")
                {
                    XpsGermanLegalPaper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Japanese Postcard")
                {
                    XpsJapanesePostPaper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Ledger")
                {
                    XpsLedgerPaper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Legal")
                {
                    XpsLegalPaper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Letter")
                {
                    XpsLetterPaper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Note")
                {
                    XpsNotePaper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Quarto")
                {
                    XpsQuartoPaper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Statement")
                {
                    XpsStatementPaper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Tabloid")
                {
                    XpsTabloidPaper(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "")
                {
                    // An empty paper name, such as when nothing has been chosen yet, falls back to
                    // the portrait default of 793.92 by 1122.24, the A4 size.
                    XpsDefaultPaper(iBox1, iBox2, flowDoc);
                    return;
                }
            }
            else if (orientation.Text == "Landscape")
            {
                // Landscape branch: the same names map to methods ending in 2. These use the
                // portrait dimensions with width and height swapped, so Letter becomes 1056 wide
                // by 816 tall.
                if (box.Text == "A3")
                {
                    XpsA3Paper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "A4")
                {
                    XpsA4Paper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "A5")
                {
                    XpsA5Paper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "B4(JIS)")
                {
                    XpsB4Paper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "B5(JIS)")
                {
                    XpsB5Paper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Executive")
                {
                    XpsExecutivePaper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Envelope")
                {
                    XpsEnvelopePaper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Folio")
                {
                    XpsFolioPaper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "German Legal Fanfold")
                {
                    XpsGermanLegalPaper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Japanese Postcard")
                {
                    XpsJapanesePostPaper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Ledger")
                {
                    XpsLedgerPaper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Legal")
                {
                    XpsLegalPaper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Letter")
                {
                    XpsLetterPaper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Note")
                {
                    XpsNotePaper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Quarto")
                {
                    XpsQuartoPaper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Statement")
                {
                    XpsStatementPaper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "Tabloid")
                {
                    XpsTabloidPaper2(iBox1, iBox2, flowDoc);
                    return;
                }
                else if (box.Text == "")
                {
                    // An empty name in landscape gives 1122.24 by 793.92, the landscape A4 size.
                    XpsDefaultPaper2(iBox1, iBox2, flowDoc);
                    return;
                }
            }
        }

        /// <summary>
        /// Portrait default of 793.92 by 1122.24 units, the same as XpsA4Paper. Like every sizing
        /// method, it writes the size before converting the colors. A color string that
        /// ColorConverter cannot read throws and jumps to the catch, but the size is already set.
        /// The catch writes the same three values again and execution continues to the margins.
        /// </summary>
        private void XpsDefaultPaper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                // A ColumnWidth equal to the page width leaves room for only one column per page,
                // so FlowDocument does not split the text into side-by-side columns.
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageHeight = 1122.24;
                flowDoc.PageWidth = 793.92;
                // The text color string comes from iBox1 and the background color from iBox2; an
                // unreadable string throws here, after the page size has been assigned.
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                // Same values as in the try block, so the page ends up the same size whether or
                // not the color conversion succeeded.
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageHeight = 1122.24;
                flowDoc.PageWidth = 793.92;
            }
            // Runs after both paths, so margins are applied even when a color string is invalid. A
            // non-numeric margin in the registry throws from inside this call, and this method
            // does not catch it.
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait Tabloid is 1056 by 1632 units, which is 11 by 17 inches at 96 units per inch.
        /// XpsLedgerPaper sets the same values.
        /// </summary>
        private void XpsTabloidPaper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageHeight = 1632;
                flowDoc.PageWidth = 1056;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color                
            }
            catch
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageHeight = 1632;
                flowDoc.PageWidth = 1056;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait Statement is 528 by 816 units, or 5.5 by 8.5 inches.
        /// </summary>
        private void XpsStatementPaper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 528;
                flowDoc.PageHeight = 816;
                flowDoc.PageWidth = 528;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color          
            }
            catch
            {
                flowDoc.ColumnWidth = 528;
                flowDoc.PageHeight = 816;
                flowDoc.PageWidth = 528;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait Quarto is 813.12 by 1039.68 units; dividing each by 96 gives about 8.47 by
        /// 10.83 inches.
        /// </summary>
        private void XpsQuartoPaper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 813.12;
                flowDoc.PageHeight = 1039.68;
                flowDoc.PageWidth = 813.12;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color          
            }
            catch
            {
                flowDoc.ColumnWidth = 813.12;
                flowDoc.PageHeight = 1039.68;
                flowDoc.PageWidth = 813.12;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait Note is 816 by 1056, the same as Letter, so the two names give identical pages.
        /// </summary>
        private void XpsNotePaper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1056;
                flowDoc.PageWidth = 816;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color     
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1056;
                flowDoc.PageWidth = 816;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait Letter is 816 by 1056 units: 8.5 × 96 = 816 and 11 × 96 = 1056.
        /// </summary>
        private void XpsLetterPaper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1056;
                flowDoc.PageWidth = 816;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1056;
                flowDoc.PageWidth = 816;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait Legal is 816 by 1344 units, or 8.5 by 14 inches; only the height differs from
        /// Letter.
        /// </summary>
        private void XpsLegalPaper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1344;
                flowDoc.PageWidth = 816;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1344;
                flowDoc.PageWidth = 816;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait Ledger uses the same 1056 by 1632 as Tabloid.
        /// </summary>
        private void XpsLedgerPaper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageHeight = 1632;
                flowDoc.PageWidth = 1056;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageHeight = 1632;
                flowDoc.PageWidth = 1056;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait Japanese Postcard is 378.24 by 559.68 units: 378.24 / 96 is about 3.94 inches
        /// wide and 559.68 / 96 is about 5.83 inches tall.
        /// </summary>
        private void XpsJapanesePostPaper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 378.24;
                flowDoc.PageHeight = 559.68;
                flowDoc.PageWidth = 378.24;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 378.24;
                flowDoc.PageHeight = 559.68;
                flowDoc.PageWidth = 378.24;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait German Legal Fanfold is 816 by 1248 units, or 8.5 by 13 inches; XpsFolioPaper
        /// uses the same values.
        /// </summary>
        private void XpsGermanLegalPaper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1248;
                flowDoc.PageWidth = 816;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1248;
                flowDoc.PageWidth = 816;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait Folio uses the same 816 by 1248 as German Legal Fanfold.
        /// </summary>
        private void XpsFolioPaper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1248;
                flowDoc.PageWidth = 816;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageHeight = 1248;
                flowDoc.PageWidth = 816;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait Envelope is 415.68 by 869.76 units, about 4.33 by 9.06 inches.
        /// </summary>
        private void XpsEnvelopePaper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 415.68;
                flowDoc.PageHeight = 869.76;
                flowDoc.PageWidth = 415.68;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 415.68;
                flowDoc.PageHeight = 869.76;
                flowDoc.PageWidth = 415.68;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait Executive is 696 by 1008 units, or 7.25 by 10.5 inches.
        /// </summary>
        private void XpsExecutivePaper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 696;
                flowDoc.PageHeight = 1008;
                flowDoc.PageWidth = 696;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 696;
                flowDoc.PageHeight = 1008;
                flowDoc.PageWidth = 696;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait B5 is 688.32 by 971.52 units. Its height of 971.52 is also the width XpsB4Paper
        /// uses, so B5's height equals B4's width.
        /// </summary>
        private void XpsB5Paper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 688.32;
                flowDoc.PageHeight = 971.52;
                flowDoc.PageWidth = 688.32;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 688.32;
                flowDoc.PageHeight = 971.52;
                flowDoc.PageWidth = 688.32;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait B4 is 971.52 by 1375.68 units, about 10.12 by 14.33 inches.
        /// </summary>
        private void XpsB4Paper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 971.52;
                flowDoc.PageHeight = 1375.68;
                flowDoc.PageWidth = 971.52;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 971.52;
                flowDoc.PageHeight = 1375.68;
                flowDoc.PageWidth = 971.52;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait A5 is 559.68 by 793.92 units; its height equals A4's width.
        /// </summary>
        private void XpsA5Paper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 559.68;
                flowDoc.PageHeight = 793.92;
                flowDoc.PageWidth = 559.68;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 559.68;
                flowDoc.PageHeight = 793.92;
                flowDoc.PageWidth = 559.68;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait A4 is 793.92 by 1122.24 units, about 8.27 by 11.69 inches; XpsDefaultPaper sets
        /// the same values.
        /// </summary>
        private void XpsA4Paper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageHeight = 1122.24;
                flowDoc.PageWidth = 793.92;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageHeight = 1122.24;
                flowDoc.PageWidth = 793.92;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait A3 is 1122.24 by 1587.84 units. Its width equals A4's height, so the A sizes
        /// chain: A5 height = A4 width and A4 height = A3 width.
        /// </summary>
        private void XpsA3Paper(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageHeight = 1587.84;
                flowDoc.PageWidth = 1122.24;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageHeight = 1587.84;
                flowDoc.PageWidth = 1122.24;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape default is 1122.24 wide by 793.92 tall, the portrait default turned sideways
        /// and the same as XpsA4Paper2. The try/catch and the margin call work as in the portrait
        /// methods.
        /// </summary>
        private void XpsDefaultPaper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                // Width is set before height here, the reverse of the portrait methods; the order
                // has no effect because the two properties are set independently.
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageWidth = 1122.24;
                flowDoc.PageHeight = 793.92;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageWidth = 1122.24;
                flowDoc.PageHeight = 793.92;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape Tabloid is 1632 by 1056, or 17 by 11 inches; XpsLedgerPaper2 matches it.
        /// </summary>
        private void XpsTabloidPaper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1632;
                flowDoc.PageWidth = 1632;
                flowDoc.PageHeight = 1056;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color                
            }
            catch
            {
                flowDoc.ColumnWidth = 1632;
                flowDoc.PageWidth = 1632;
                flowDoc.PageHeight = 1056;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape Statement is 816 by 528, or 8.5 by 5.5 inches.
        /// </summary>
        private void XpsStatementPaper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageWidth = 816;
                flowDoc.PageHeight = 528;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color          
            }
            catch
            {
                flowDoc.ColumnWidth = 816;
                flowDoc.PageWidth = 816;
                flowDoc.PageHeight = 528;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape Quarto is 1039.68 by 813.12, the portrait values swapped.
        /// </summary>
        private void XpsQuartoPaper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1039.68;
                flowDoc.PageWidth = 1039.68;
                flowDoc.PageHeight = 813.12;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color          
            }
            catch
            {
                flowDoc.ColumnWidth = 1039.68;
                flowDoc.PageWidth = 1039.68;
                flowDoc.PageHeight = 813.12;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape Note is 1056 by 816, the same as XpsLetterPaper2.
        /// </summary>
        private void XpsNotePaper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageWidth = 1056;
                flowDoc.PageHeight = 816;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color     
            }
            catch
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageWidth = 1056;
                flowDoc.PageHeight = 816;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape Letter is 1056 by 816, or 11 by 8.5 inches.
        /// </summary>
        private void XpsLetterPaper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageWidth = 1056;
                flowDoc.PageHeight = 816;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 1056;
                flowDoc.PageWidth = 1056;
                flowDoc.PageHeight = 816;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape Legal is 1344 by 816, or 14 by 8.5 inches.
        /// </summary>
        private void XpsLegalPaper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1344;
                flowDoc.PageWidth = 1344;
                flowDoc.PageHeight = 816;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 1344;
                flowDoc.PageWidth = 1344;
                flowDoc.PageHeight = 816;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape Ledger is 1632 by 1056, the same as landscape Tabloid.
        /// </summary>
        private void XpsLedgerPaper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1632;
                flowDoc.PageWidth = 1632;
                flowDoc.PageHeight = 1056;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 1632;
                flowDoc.PageWidth = 1632;
                flowDoc.PageHeight = 1056;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape Japanese Postcard is 559.68 by 378.24, the smallest landscape page in both
        /// width and height.
        /// </summary>
        private void XpsJapanesePostPaper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 559.68;
                flowDoc.PageWidth = 559.68;
                flowDoc.PageHeight = 378.24;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 559.68;
                flowDoc.PageWidth = 559.68;
                flowDoc.PageHeight = 378.24;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape German Legal Fanfold is 1248 by 816, or 13 by 8.5 inches; XpsFolioPaper2 uses
        /// the same values.
        /// </summary>
        private void XpsGermanLegalPaper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1248;
                flowDoc.PageWidth = 1248;
                flowDoc.PageHeight = 816;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 1248;
                flowDoc.PageWidth = 1248;
                flowDoc.PageHeight = 816;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape Folio is 1248 by 816, the same as landscape German Legal Fanfold.
        /// </summary>
        private void XpsFolioPaper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1248;
                flowDoc.PageWidth = 1248;
                flowDoc.PageHeight = 816;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 1248;
                flowDoc.PageWidth = 1248;
                flowDoc.PageHeight = 816;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape Envelope is 869.76 by 415.68, a strip about 2.09 times as wide as it is tall.
        /// </summary>
        private void XpsEnvelopePaper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 869.76;
                flowDoc.PageWidth = 869.76;
                flowDoc.PageHeight = 415.68;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 869.76;
                flowDoc.PageWidth = 869.76;
                flowDoc.PageHeight = 415.68;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape Executive is 1008 by 696, or 10.5 by 7.25 inches.
        /// </summary>
        private void XpsExecutivePaper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1008;
                flowDoc.PageWidth = 1008;
                flowDoc.PageHeight = 696;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 1008;
                flowDoc.PageWidth = 1008;
                flowDoc.PageHeight = 696;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape B5 is 971.52 by 688.32, the portrait values swapped.
        /// </summary>
        private void XpsB5Paper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 971.52;
                flowDoc.PageWidth = 971.52;
                flowDoc.PageHeight = 688.32;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 971.52;
                flowDoc.PageWidth = 971.52;
                flowDoc.PageHeight = 688.32;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape B4 is 1375.68 by 971.52; its height equals landscape B5's width.
        /// </summary>
        private void XpsB4Paper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1375.68;
                flowDoc.PageWidth = 1375.68;
                flowDoc.PageHeight = 971.52;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 1375.68;
                flowDoc.PageWidth = 1375.68;
                flowDoc.PageHeight = 971.52;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape A5 is 793.92 by 559.68; its width equals landscape A4's height.
        /// </summary>
        private void XpsA5Paper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageWidth = 793.92;
                flowDoc.PageHeight = 559.68;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 793.92;
                flowDoc.PageWidth = 793.92;
                flowDoc.PageHeight = 559.68;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape A4 is 1122.24 by 793.92; XpsDefaultPaper2 uses the same values.
        /// </summary>
        private void XpsA4Paper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageWidth = 1122.24;
                flowDoc.PageHeight = 793.92;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 1122.24;
                flowDoc.PageWidth = 1122.24;
                flowDoc.PageHeight = 793.92;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape A3 is 1587.84 by 1122.24, or about 16.54 by 11.69 inches.
        /// </summary>
        private void XpsA3Paper2(TextBox iBox1, TextBox iBox2, FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1587.84;
                flowDoc.PageWidth = 1587.84;
                flowDoc.PageHeight = 1122.24;
                Color eObColor = (Color)(ColorConverter.ConvertFromString(iBox1.Text)); //Text Color
                Color eObColor2 = (Color)ColorConverter.ConvertFromString(iBox2.Text); //Background color    
            }
            catch
            {
                flowDoc.ColumnWidth = 1587.84;
                flowDoc.PageWidth = 1587.84;
                flowDoc.PageHeight = 1122.24;
            }
            GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Public, so a caller can reapply margins without resizing; every sizing method also ends
        /// with it. Reads four margin strings from the same key that SelectXpsPaper uses and sets
        /// them as PagePadding. Each missing value defaults to "96", one inch, so a new key gives
        /// one-inch margins on all sides.
        /// </summary>
        public void GetDocumentMargin(FlowDocument flowDoc)
        {
            // Parsing with en-US means stored strings need a dot as the decimal separator whatever
            // the user's regional settings. "72.5" gives 72.5, while "72,5" reads the comma as a
            // thousands separator and gives 725.
            CultureInfo ci = new CultureInfo("en-US");

            // Scratch TextBoxes that only hold the four strings between the registry read and the
            // parse.
            TextBox marginTop = new TextBox();
            TextBox marginBottom = new TextBox();
            TextBox marginRight = new TextBox();
            TextBox marginLeft = new TextBox();

            RegistryKey registry;
            registry = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio"); // Buat atau baca dari registry

            // Without a key the method returns, and PagePadding keeps whatever value flowDoc
            // already had.
            if (registry == null)
            {
                return;
            }
            else
            {
                // Each value must be stored as a string, or the cast throws. A value that is
                // present but empty or non-numeric reaches double.Parse below and throws
                // FormatException, which this method does not catch.
                marginTop.Text = (string)registry.GetValue("marginTop", "96");
                marginBottom.Text = (string)registry.GetValue("marginBottom", "96");
                marginRight.Text = (string)registry.GetValue("marginRight", "96");
                marginLeft.Text = (string)registry.GetValue("marginLeft", "96");
            }

            // Values use the same 1/96-inch units as the page size, so 96 on each side takes 192
            // units off an 816-wide Letter page and leaves 624 for text. The four parses run in
            // argument order, so if more than one value is bad, the left margin's error is the one
            // raised.
            flowDoc.PagePadding = new Thickness(double.Parse(marginLeft.Text, ci), double.Parse(marginTop.Text, ci), double.Parse(marginRight.Text, ci), double.Parse(marginBottom.Text, ci)); // Margin per document start by Left,Top,Right,Bottom
        }
    }
}
