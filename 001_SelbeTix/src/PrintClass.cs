/*
 * Sizes a WPF FlowDocument for printing, using settings stored under a key in the current user's
 * registry. SelectXpsPaper reads the stored orientation and matches the paper name in a text box
 * against a fixed set of names. It then hands off to one sizing method per name and orientation:
 * portrait methods make the page taller than wide, and the methods whose names end in 2 swap the
 * two values. Each sizing method writes PageWidth, PageHeight and ColumnWidth in WPF
 * device-independent units of 1/96 inch, tries to parse two color strings, and then calls
 * GetDocumentMargin. GetDocumentMargin reads four margin values from the same key and applies them
 * as PagePadding. The document is changed in place and nothing is returned.
 */
using System;
using System.Globalization;
using System.Printing;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;


namespace SelbeTix
{
    /// <summary>
    /// Has no fields, so an instance carries no state between calls. Every method works only on its
    /// arguments and on the registry key it opens itself.
    /// </summary>
    class PrintClass
    {
        /// <summary>
        /// Picks a sizing method from the stored orientation and the exact text of box. The string
        /// comparison is ordinal and case-sensitive, so "a4" or " A4" match nothing. If the
        /// orientation is neither "Portrait" nor "Landscape", or the paper text matches none of the
        /// names, the method returns without touching flowDoc, and the earlier page size and
        /// margins stay. iBox1 and iBox2 are passed unchanged to whichever sizing method runs.
        /// </summary>
        public void SelectXpsPaper(System.Windows.Controls.TextBox box, System.Windows.Controls.TextBox iBox1,
                System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc        
            )
        {
            // This TextBox only holds the orientation string read below. It is a local object and
            // is never attached to any window.
            System.Windows.Controls.TextBox orientTxtBox = new System.Windows.Controls.TextBox();
            // CreateSubKey opens the key, or creates it if it does not exist yet. On a first run
            // the key is empty and the default value below applies. If the call yields null, the
            // method returns and flowDoc is left as it was.
            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            if (key == null)
                return;
            // A missing Orientation value yields "Portrait". A value stored with a non-string
            // registry type makes this cast throw InvalidCastException, and nothing in this method
            // catches it.
            orientTxtBox.Text = (string)key.GetValue("Orientation", "Portrait");

            // Each branch tests the names in turn and returns as soon as one matches. At most one
            // sizing method runs per call, and so GetDocumentMargin runs at most once.
            switch (orientTxtBox.Text)
            {
                case "Portrait":
                    // For example, Portrait with "A3" calls XpsA3Paper, which sets a page of
                    // 1122.24 by 1587.84 units, about 11.69 by 16.54 inches.
                    if (box.Text == "A3")
                    {
                        this.XpsA3Paper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "A4")
                    {
                        this.XpsA4Paper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "A5")
                    {
                        this.XpsA5Paper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "B4(JIS)")
                    {
                        this.XpsB4Paper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "B5(JIS)")
                    {
                        this.XpsB5Paper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Executive")
                    {
                        this.XpsExecutivePaper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Envelope")
                    {
                        this.XpsEnvelopePaper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Folio")
                    {
                        this.XpsFolioPaper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "German Legal Fanfold")
                    {
                        this.XpsGermanLegalPaper(iBox1, iBox2, flowDoc);
                        return;
                    }

                    // A postcard name gives the smallest portrait page here: 378.24 by 559.68
                    // units.
                    if (box.Text == "Japanese Postcard")
                    {
                        this.XpsJapanesePostPaper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Ledger")
                    {
                        this.XpsLedgerPaper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Legal")
                    {
                        this.XpsLegalPaper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Letter")
                    {
                        this.XpsLetterPaper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Note")
                    {
                        this.XpsNotePaper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Quarto")
                    {
                        this.XpsQuartoPaper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Statement")
                    {
                        this.XpsStatementPaper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Tabloid")
                    {
                        this.XpsTabloidPaper(iBox1, iBox2, flowDoc);
                        return;
                    }
                    // An empty paper name selects the default sizing. In portrait that uses the
                    // same 793.92 by 1122.24 values as the A4 method.
                    if (box.Text == "")
                    {
                        this.XpsDefaultPaper(iBox1, iBox2, flowDoc);
                        return;
                    }

                    // Reaching this break means no paper name matched, so no size and no margins
                    // are applied.
                    break;
                // Uses the same names as the portrait branch. Each one goes to the method with the
                // 2 suffix, which puts the longer side in PageWidth.
                case "Landscape":
                    if (box.Text == "A3")
                    {
                        this.XpsA3Paper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "A4")
                    {
                        this.XpsA4Paper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "A5")
                    {
                        this.XpsA5Paper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "B4(JIS)")
                    {
                        this.XpsB4Paper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "B5(JIS)")
                    {
                        this.XpsB5Paper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Executive")
                    {
                        this.XpsExecutivePaper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Envelope")
                    {
                        this.XpsEnvelopePaper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Folio")
                    {
                        this.XpsFolioPaper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "German Legal Fanfold")
                    {
                        this.XpsGermanLegalPaper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Japanese Postcard")
                    {
                        this.XpsJapanesePostPaper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Ledger")
                    {
                        this.XpsLedgerPaper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Legal")
                    {
                        this.XpsLegalPaper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Letter")
                    {
                        this.XpsLetterPaper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Note")
                    {
                        this.XpsNotePaper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Quarto")
                    {
                        this.XpsQuartoPaper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Statement")
                    {
                        this.XpsStatementPaper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    if (box.Text == "Tabloid")
                    {
                        this.XpsTabloidPaper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    // An empty name in landscape gives 1122.24 wide by 793.92 high, the A4
                    // landscape values.
                    if (box.Text == "")
                    {
                        this.XpsDefaultPaper2(iBox1, iBox2, flowDoc);
                        return;
                    }
                    // As in the portrait branch, an unmatched name falls through here and flowDoc
                    // keeps its previous layout.
                    break;
            }
        }

        /// <summary>
        /// Portrait page for an empty paper name: 793.92 by 1122.24 units, which at 96 per inch is
        /// 8.27 by 11.69 inches, the same as XpsA4Paper.
        /// </summary>
        private void XpsDefaultPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                // ColumnWidth is set equal to PageWidth, so the content flows as one column
                // spanning the page and is not split into several narrower columns.
                flowDoc.ColumnWidth = 793.9200;
                flowDoc.PageHeight = 1122.2400;
                flowDoc.PageWidth = 793.9200;

                // ColorConverter.ConvertFromString throws for text it cannot read as a color. When
                // that happens, control jumps to the catch block after the size has already been
                // set.
                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                // Sets the same three values as the try block. The page size is therefore the same
                // whether or not either color string parses.
                flowDoc.ColumnWidth = 793.9200;
                flowDoc.PageHeight = 1122.2400;
                flowDoc.PageWidth = 793.9200;
                
            }

            // Margins are applied outside the try. A bad margin value in the registry therefore
            // throws out of this method and out of SelectXpsPaper.
            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 1056 by 1632 units, which is 11 by 17 inches (1056 / 96 = 11, 1632 / 96 = 17).
        /// XpsLedgerPaper uses the same values.
        /// </summary>
        private void XpsTabloidPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1056.0000;
                flowDoc.PageHeight = 1632.0000;
                flowDoc.PageWidth = 1056.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 1056.0000;
                flowDoc.PageHeight = 1632.0000;
                flowDoc.PageWidth = 1056.0000;
                

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 528 by 816 units, which is 5.5 by 8.5 inches. The landscape twin,
        /// XpsStatementPaper2, uses 816 by 528.
        /// </summary>
        private void XpsStatementPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 528.0000;
                flowDoc.PageHeight = 816.0000;
                flowDoc.PageWidth = 528.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 528.0000;
                flowDoc.PageHeight = 816.0000;
                flowDoc.PageWidth = 528.0000;
                
            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 813.12 by 1039.68 units, which is 8.47 by 10.83 inches (813.12 / 96 = 8.47).
        /// </summary>
        private void XpsQuartoPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 813.1200;
                flowDoc.PageHeight = 1039.6800;
                flowDoc.PageWidth = 813.1200;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 813.1200;
                flowDoc.PageHeight = 1039.6800;
                flowDoc.PageWidth = 813.1200;
                

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 816 by 1056 units, which is 8.5 by 11 inches. These are the same values as
        /// XpsLetterPaper, so the two names give identical pages.
        /// </summary>
        private void XpsNotePaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                
                flowDoc.ColumnWidth = 816.0000;
                flowDoc.PageHeight = 1056.0000;
                flowDoc.PageWidth = 816.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                
                flowDoc.ColumnWidth = 816.0000;
                flowDoc.PageHeight = 1056.0000;
                flowDoc.PageWidth = 816.0000;
                

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 816 by 1056 units (8.5 by 11 inches), identical to XpsNotePaper. After the size
        /// is set, the same color parse and margin step follow.
        /// </summary>
        private void XpsLetterPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 816.0000;
                flowDoc.PageHeight = 1056.0000;
                flowDoc.PageWidth = 816.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 816.0000;
                flowDoc.PageHeight = 1056.0000;
                flowDoc.PageWidth = 816.0000;
                

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 816 by 1344 units, which is 8.5 by 14 inches. The width matches Letter and only
        /// the height differs.
        /// </summary>
        private void XpsLegalPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 816.0000;
                flowDoc.PageHeight = 1344.0000;
                flowDoc.PageWidth = 816.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 816.0000;
                flowDoc.PageHeight = 1344.0000;
                flowDoc.PageWidth = 816.0000;
                

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 1056 by 1632 units (11 by 17 inches), the same as XpsTabloidPaper. The
        /// landscape twin swaps them to 1632 by 1056.
        /// </summary>
        private void XpsLedgerPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1056.0000;
                flowDoc.PageHeight = 1632.0000;
                flowDoc.PageWidth = 1056.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 1056.0000;
                flowDoc.PageHeight = 1632.0000;
                flowDoc.PageWidth = 1056.0000;
                

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 378.24 by 559.68 units, which is 3.94 by 5.83 inches. The landscape twin uses
        /// 559.68 by 378.24.
        /// </summary>
        private void XpsJapanesePostPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 378.2400;
                flowDoc.PageHeight = 559.6800;
                flowDoc.PageWidth = 378.2400;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);


            }
            catch
            {
                flowDoc.ColumnWidth = 378.2400;
                flowDoc.PageHeight = 559.6800;
                flowDoc.PageWidth = 378.2400;

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 816 by 1248 units, which is 8.5 by 13 inches. These are the same values as
        /// XpsFolioPaper.
        /// </summary>
        private void XpsGermanLegalPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {

                flowDoc.ColumnWidth = 816.0000;
                flowDoc.PageHeight = 1248.0000;
                flowDoc.PageWidth = 816.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 816.0000;
                flowDoc.PageHeight = 1248.0000;
                flowDoc.PageWidth = 816.0000;

              
            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 816 by 1248 units (8.5 by 13 inches), identical to XpsGermanLegalPaper. Any
        /// change meant for only one of these names must be made in that method alone.
        /// </summary>
        private void XpsFolioPaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 816.0000;
                flowDoc.PageHeight = 1248.0000;
                flowDoc.PageWidth = 816.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 816.0000;
                flowDoc.PageHeight = 1248.0000;
                flowDoc.PageWidth = 816.0000;
                

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 415.68 by 869.76 units, which is 4.33 by 9.06 inches. This is the narrowest
        /// portrait page here apart from the postcard.
        /// </summary>
        private void XpsEnvelopePaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 415.6800;
                flowDoc.PageHeight = 869.7600;
                flowDoc.PageWidth = 415.6800;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                

            }
            catch
            {
                flowDoc.ColumnWidth = 415.6800;
                flowDoc.PageHeight = 869.7600;
                flowDoc.PageWidth = 415.6800;

               
            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 696 by 1008 units, which is 7.25 by 10.5 inches (696 / 96 = 7.25, 1008 / 96 =
        /// 10.5).
        /// </summary>
        private void XpsExecutivePaper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 696.0000;
                flowDoc.PageHeight = 1008.0000;
                flowDoc.PageWidth = 696.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 696.0000;
                flowDoc.PageHeight = 1008.0000;
                flowDoc.PageWidth = 696.0000;
                

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 688.32 by 971.52 units, which is 7.17 by 10.12 inches. The height equals the
        /// width set by XpsB4Paper.
        /// </summary>
        private void XpsB5Paper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 688.3200;
                flowDoc.PageHeight = 971.5200;
                flowDoc.PageWidth = 688.3200;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                

            }
            catch
            {
                flowDoc.ColumnWidth = 688.3200;
                flowDoc.PageHeight = 971.5200;
                flowDoc.PageWidth = 688.3200;
                
            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 971.52 by 1375.68 units, which is 10.12 by 14.33 inches.
        /// </summary>
        private void XpsB4Paper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 971.5200;
                flowDoc.PageHeight = 1375.6800;
                flowDoc.PageWidth = 971.5200;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                

            }
            catch
            {
                flowDoc.ColumnWidth = 971.5200;
                flowDoc.PageHeight = 1375.6800;
                flowDoc.PageWidth = 971.5200;
               

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 559.68 by 793.92 units, which is 5.83 by 8.27 inches. The height equals the A4
        /// width. This method has no access modifier, so it is private by default, like the others.
        /// </summary>
        void XpsA5Paper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 559.6800;
                flowDoc.PageHeight = 793.9200;
                flowDoc.PageWidth = 559.6800;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                

            }
            catch
            {
                flowDoc.ColumnWidth = 559.6800;
                flowDoc.PageHeight = 793.9200;
                flowDoc.PageWidth = 559.6800;

                
            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 793.92 by 1122.24 units, which is 8.27 by 11.69 inches. The A3 width and the A5
        /// height reuse these same numbers.
        /// </summary>
        private void XpsA4Paper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 793.9200;
                flowDoc.PageHeight = 1122.2400;
                flowDoc.PageWidth = 793.9200;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                

            }
            catch
            {
                flowDoc.ColumnWidth = 793.9200;
                flowDoc.PageHeight = 1122.2400;
                flowDoc.PageWidth = 793.9200;
                

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Portrait 1122.24 by 1587.84 units, which is 11.69 by 16.54 inches. This is the largest
        /// portrait page set in this class.
        /// </summary>
        private void XpsA3Paper(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1122.2400;
                flowDoc.PageHeight = 1587.8400;
                flowDoc.PageWidth = 1122.2400;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                

            }
            catch
            {
                flowDoc.ColumnWidth = 1122.2400;
                flowDoc.PageHeight = 1587.8400;
                flowDoc.PageWidth = 1122.2400;
                

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape page for an empty paper name: 1122.24 wide by 793.92 high, the same as
        /// XpsA4Paper2. The landscape methods set PageWidth before PageHeight, but the final values
        /// do not depend on that order.
        /// </summary>
        private void XpsDefaultPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                // ColumnWidth follows the new, longer width, so landscape content still flows as a
                // single full-width column.
                flowDoc.ColumnWidth = 1122.2400;
                flowDoc.PageWidth = 1122.2400;
                flowDoc.PageHeight = 793.9200;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 1122.2400;
                flowDoc.PageWidth = 1122.2400;
                flowDoc.PageHeight = 793.9200;


            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 1632 by 1056 units (17 by 11 inches), the swapped Tabloid size.
        /// XpsLedgerPaper2 uses the same values.
        /// </summary>
        private void XpsTabloidPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1632.0000;
                flowDoc.PageWidth = 1632.0000;
                flowDoc.PageHeight = 1056.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 1632.0000;
                flowDoc.PageWidth = 1632.0000;
                flowDoc.PageHeight = 1056.0000;


            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 816 by 528 units (8.5 by 5.5 inches), the portrait Statement values with width
        /// and height exchanged.
        /// </summary>
        private void XpsStatementPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {

            try
            {
                flowDoc.ColumnWidth = 816.0000;
                flowDoc.PageWidth = 816.0000;
                flowDoc.PageHeight = 528.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 816.0000;
                flowDoc.PageWidth = 816.0000;
                flowDoc.PageHeight = 528.0000;


            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 1039.68 by 813.12 units (10.83 by 8.47 inches), the swapped Quarto size.
        /// </summary>
        private void XpsQuartoPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1039.6800;
                flowDoc.PageWidth = 1039.6800;
                flowDoc.PageHeight = 813.1200;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 1039.6800;
                flowDoc.PageWidth = 1039.6800;
                flowDoc.PageHeight = 813.1200;


            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 1056 by 816 units (11 by 8.5 inches), identical to XpsLetterPaper2.
        /// </summary>
        private void XpsNotePaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1056.0000;
                flowDoc.PageWidth = 1056.0000;
                flowDoc.PageHeight = 816.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 1056.0000;
                flowDoc.PageWidth = 1056.0000;
                flowDoc.PageHeight = 816.0000;


            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 1056 by 816 units (11 by 8.5 inches). The try and the catch both leave this
        /// size, and the margins follow.
        /// </summary>
        private void XpsLetterPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1056.0000;
                flowDoc.PageWidth = 1056.0000;
                flowDoc.PageHeight = 816.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 1056.0000;
                flowDoc.PageWidth = 1056.0000;
                flowDoc.PageHeight = 816.0000;


            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 1344 by 816 units (14 by 8.5 inches), the swapped Legal size.
        /// </summary>
        private void XpsLegalPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1344.0000;
                flowDoc.PageWidth = 1344.0000;
                flowDoc.PageHeight = 816.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 1344.0000;
                flowDoc.PageWidth = 1344.0000;
                flowDoc.PageHeight = 816.0000;


            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 1632 by 1056 units (17 by 11 inches), identical to XpsTabloidPaper2.
        /// </summary>
        private void XpsLedgerPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1632.0000;
                flowDoc.PageWidth = 1632.0000;
                flowDoc.PageHeight = 1056.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 1632.0000;
                flowDoc.PageWidth = 1632.0000;
                flowDoc.PageHeight = 1056.0000;


            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 559.68 by 378.24 units (5.83 by 3.94 inches). This is the smallest landscape
        /// page here.
        /// </summary>
        private void XpsJapanesePostPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 559.6800;
                flowDoc.PageWidth = 559.6800;
                flowDoc.PageHeight = 378.2400;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                

            }
            catch
            {
                flowDoc.ColumnWidth = 559.6800;
                flowDoc.PageWidth = 559.6800;
                flowDoc.PageHeight = 378.2400;

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 1248 by 816 units (13 by 8.5 inches), identical to XpsFolioPaper2.
        /// </summary>
        private void XpsGermanLegalPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1248.0000;
                flowDoc.PageWidth = 1248.0000;
                flowDoc.PageHeight = 816.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 1248.0000;
                flowDoc.PageWidth = 1248.0000;
                flowDoc.PageHeight = 816.0000;


            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 1248 by 816 units (13 by 8.5 inches), identical to XpsGermanLegalPaper2.
        /// </summary>
        private void XpsFolioPaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1248.0000;
                flowDoc.PageWidth = 1248.0000;
                flowDoc.PageHeight = 816.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 1248.0000;
                flowDoc.PageWidth = 1248.0000;
                flowDoc.PageHeight = 816.0000;


            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 869.76 by 415.68 units (9.06 by 4.33 inches). With the default margins of 96
        /// on each side, only 223.68 units of height are left for content (415.68 - 96 - 96).
        /// </summary>
        private void XpsEnvelopePaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {

                flowDoc.ColumnWidth = 869.7600;
                flowDoc.PageWidth = 869.7600;
                flowDoc.PageHeight = 415.6800;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                

            }
            catch
            {
                flowDoc.ColumnWidth = 869.7600;
                flowDoc.PageWidth = 869.7600;
                flowDoc.PageHeight = 415.6800;


            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 1008 by 696 units (10.5 by 7.25 inches), the swapped Executive size.
        /// </summary>
        private void XpsExecutivePaper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1008.0000;
                flowDoc.PageWidth = 1008.0000;
                flowDoc.PageHeight = 696.0000;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                

            }
            catch
            {
                flowDoc.ColumnWidth = 1008.0000;
                flowDoc.PageWidth = 1008.0000;
                flowDoc.PageHeight = 696.0000;


            }

            this.GetDocumentMargin(flowDoc);
        }


        /// <summary>
        /// Landscape 971.52 by 688.32 units (10.12 by 7.17 inches), the swapped B5 size.
        /// </summary>
        private void XpsB5Paper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 971.5200;
                flowDoc.PageWidth = 971.5200;
                flowDoc.PageHeight = 688.3200;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 971.5200;
                flowDoc.PageWidth = 971.5200;
                flowDoc.PageHeight = 688.3200;

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 1375.68 by 971.52 units (14.33 by 10.12 inches), the swapped B4 size.
        /// </summary>
        private void XpsB4Paper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1375.6800;
                flowDoc.PageWidth = 1375.6800;
                flowDoc.PageHeight = 971.5200;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 1375.6800;
                flowDoc.PageWidth = 1375.6800;
                flowDoc.PageHeight = 971.5200;

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 793.92 by 559.68 units (8.27 by 5.83 inches), the swapped A5 size.
        /// </summary>
        private void XpsA5Paper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 793.9200;
                flowDoc.PageWidth = 793.9200;
                flowDoc.PageHeight = 559.6800;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 793.9200;
                flowDoc.PageWidth = 793.9200;
                flowDoc.PageHeight = 559.6800;


            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 1122.24 by 793.92 units (11.69 by 8.27 inches). XpsDefaultPaper2 sets the same
        /// size.
        /// </summary>
        private void XpsA4Paper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1122.2400;
                flowDoc.PageWidth = 1122.2400;
                flowDoc.PageHeight = 793.9200;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 1122.2400;
                flowDoc.PageWidth = 1122.2400;
                flowDoc.PageHeight = 793.9200;

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Landscape 1587.84 by 1122.24 units (16.54 by 11.69 inches). This is the largest page set
        /// in this class.
        /// </summary>
        private void XpsA3Paper2(System.Windows.Controls.TextBox iBox1, System.Windows.Controls.TextBox iBox2, System.Windows.Documents.FlowDocument flowDoc)
        {
            try
            {
                flowDoc.ColumnWidth = 1587.8400;
                flowDoc.PageWidth = 1587.8400;
                flowDoc.PageHeight = 1122.2400;

                Color c1 = (Color)ColorConverter.ConvertFromString(iBox1.Text);
                Color c2 = (Color)ColorConverter.ConvertFromString(iBox2.Text);
                
            }
            catch
            {
                flowDoc.ColumnWidth = 1587.8400;
                flowDoc.PageWidth = 1587.8400;
                flowDoc.PageHeight = 1122.2400;

            }

            this.GetDocumentMargin(flowDoc);
        }

        /// <summary>
        /// Reads four margin strings from the registry and applies them as the document's
        /// PagePadding. It is public and also runs at the end of every sizing method, so padding is
        /// always refreshed after a size change. With all four defaults the padding is 96 units,
        /// one inch, on every side. For example, on 816 by 1056 units this leaves 624 by 864 for
        /// content.
        /// </summary>
        public void GetDocumentMargin(System.Windows.Documents.FlowDocument flowDoc)
        {
            // A fixed en-US culture makes the parse expect a period as the decimal separator on
            // any system locale. For example, "72.5" is read as 72.5, and "72,5" is not accepted
            // as a decimal.
            CultureInfo ci = new CultureInfo("en-US");

            // These TextBoxes only hold the strings read from the registry; none of them is
            // displayed.
            TextBox marginTop = new TextBox();
            TextBox marginBottom = new TextBox();
            TextBox marginRight = new TextBox();
            TextBox marginLeft = new TextBox();

            // Opens the same key that SelectXpsPaper reads, creating it if needed. If the call
            // yields null, the method returns and the existing PagePadding stays.
            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\SelbeTix");
            if (key == null)
                return;
                     
            // Each missing value defaults to "96". A value stored with a non-string registry type
            // makes its cast throw InvalidCastException.
            marginTop.Text = (string)key.GetValue("marginTop", "96");
            marginBottom.Text = (string)key.GetValue("marginBottom", "96");
            marginRight.Text = (string)key.GetValue("marginRight", "96");
            marginLeft.Text = (string)key.GetValue("marginLeft", "96");


            // Thickness takes left, top, right, bottom in that order, which is why the left margin
            // is parsed first. Text that Double.Parse cannot read throws FormatException, and it
            // is not caught here, so no padding is set.
            flowDoc.PagePadding = new System.Windows.Thickness(Double.Parse(marginLeft.Text, ci),
            Double.Parse(marginTop.Text, ci),
            Double.Parse(marginRight.Text, ci),
            Double.Parse(marginBottom.Text, ci));
        }
    }
}
