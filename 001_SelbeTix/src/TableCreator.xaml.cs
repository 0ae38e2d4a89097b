/*
 * Builds a dialog where the user picks a column count, a row count and seven named colours, shows
 * a live FlowDocument preview of a styled table in myTable, and on confirm hands the same settings
 * to one of four LanlavioTable builders. Colour choices are saved as combo box indices under a
 * per-user registry key, and LoadSettings restores them when the window opens. The selection
 * handlers keep the colour-name fields current and restyle the existing preview through
 * GetTablePreviewUpdates. Count changes instead clear and rebuild the preview through
 * RebuildPreview and GetTablePreview. All settings live in string fields, which the preview
 * methods and the builders parse on every use.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Documents;
using System.Windows.Media;

using Microsoft.Win32;
using System.Globalization;

namespace SelbeTix
{
    /// <summary>
    /// Interaction logic for TableCreator.xaml
    /// </summary>
    public partial class TableCreator : Window
    {
        /// <summary>
        /// Windows Forms spinners hosted in the WPF window through Host1 and Host2. The constructor
        /// sets their ranges and wires their ValueChanged events, and makes their text read-only so
        /// values change only through the arrows.
        /// </summary>
        System.Windows.Forms.NumericUpDown columnUpDown = new System.Windows.Forms.NumericUpDown();
        System.Windows.Forms.NumericUpDown rowUpDown = new System.Windows.Forms.NumericUpDown();

        /// <summary>
        /// The running application is cast to LanlavioApp so button1_Click can reach its editor's
        /// rich text box; the cast throws if Application.Current is of any other type.
        /// </summary>
        LanlavioApp _thisApp = (LanlavioApp)System.Windows.Application.Current;
        LanlavioTable _lanlavioTable = new LanlavioTable();

        /// <summary>
        /// Passed to the LanlavioTable builders on confirm; the on-screen preview is myTable, not
        /// this instance.
        /// </summary>
        Table _table1 = new Table();

        /// <summary>
        /// Colour name taken from the border combo box's Tag and parsed by ColorConverter in the
        /// preview. It stays empty until TabelBorderChanged runs, and an empty name makes that
        /// conversion throw.
        /// </summary>
        string borderBrush = "";
        /// <summary>
        /// Column and row counts are kept as strings because the LanlavioTable builders and the
        /// preview both take them in that form and parse them.
        /// </summary>
        string totalColumn = "";
        string totalRow = "";
        /// <summary>
        /// These six follow the same rule as borderBrush, each filled by its own selection handler.
        /// They hold the heading background and foreground, the title and footer row background,
        /// and three column colours: cellBack1 for the first and last columns, cellBack2 for even
        /// ones and cellBack3 for odd ones.
        /// </summary>
        string headingBG = "";
        string headingFG = "";
        string hfBackground = "";
        string cellBack1 = "";
        string cellBack2 = "";
        string cellBack3 = "";
            
        public TableCreator()
        {
            InitializeComponent();
            // The seven colour boxes list the named colours in name order, each name also its Tag;
            // LoadSettings selects them by index.
            string[] colourNames = Array.ConvertAll(typeof(Colors).GetProperties(), p => p.Name);
            // Ordinal sorting fixes the item order. The indices saved in the registry and the
            // defaults in LoadSettings point into this order, so changing the list or its sort
            // changes which colour a stored index selects.
            Array.Sort(colourNames, StringComparer.Ordinal);
            // Each box gets its own ComboBoxItem instances because a WPF element can belong to
            // only one items collection.
            foreach (ComboBox box in new ComboBox[] { tabelBorderBox, headingBackBox, headingForeBox, hfBackBox, cellBackBox1, cellBackBox2, cellBackBox3 })
                foreach (string name in colourNames)
                    box.Items.Add(new ComboBoxItem { Tag = name, Content = name });
            Host1.Child = columnUpDown;
            Host2.Child = rowUpDown;

            // Minimum is set before the handler is attached, so any clamping of the initial value
            // here does not run the handler.
            columnUpDown.Minimum = 2;
            columnUpDown.Maximum = 100;
            columnUpDown.ReadOnly = true;
            columnUpDown.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            columnUpDown.ValueChanged += new EventHandler(columnUpDown_ValueChanged);

            // A minimum of four rows leaves room for the title, heading and footer rows with at
            // least one body row between them. It also keeps the last-row index from ever
            // equalling 1, the heading index.
            rowUpDown.Minimum = 4;
            rowUpDown.Maximum = 100;
            rowUpDown.ReadOnly = true;
            rowUpDown.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            rowUpDown.ValueChanged += new EventHandler(rowUpDown_ValueChanged);

            // Setting these values runs the ValueChanged handlers, which store the counts.
            // RebuildPreview returns at once because myTable has no columns before LoadSettings
            // builds it, so the first full build happens only in LoadSettings.
            columnUpDown.Value = 6;
            rowUpDown.Value = 5;
            LoadSettings();

            // Re-reads the counts so the fields match the spinners whether or not a change event
            // ran.
            totalColumn = columnUpDown.Value.ToString();
            totalRow = rowUpDown.Value.ToString();
        }

        /// <summary>
        /// Stores the new count as text and rebuilds; this and the column handler are the only
        /// paths that change how many rows or columns the preview has.
        /// </summary>
        private void rowUpDown_ValueChanged(object sender, EventArgs e)
        {
            totalRow = rowUpDown.Value.ToString();
            RebuildPreview();
        }
        private void columnUpDown_ValueChanged(object sender, EventArgs e)
        {
            totalColumn = columnUpDown.Value.ToString();
            RebuildPreview();
        }

        // Rebuilds the preview with the current counts once LoadSettings has built it the first time.
        private void RebuildPreview()
        {
            if (myTable.Columns.Count == 0) { return; }
            // Both columns and row groups must be cleared because GetTablePreview only adds;
            // rebuilding without clearing would append a second set of columns and a second row
            // group.
            myTable.Columns.Clear();
            myTable.RowGroups.Clear();
            GetTablePreview();
        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
        }

        //BORDER BRUSH
        private void TabelBorderChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Each colour handler reads the colour name from the selected item's Tag, saves the
            // index under its own value name in HKCU, then updates its field and restyles the
            // preview. CreateSubKey opens the key, or creates it if missing. A null key ends the
            // handler before the field changes.
            ComboBox colorComboBox = (ComboBox)sender;
            ComboBoxItem backgroundItem = (ComboBoxItem)colorComboBox.SelectedValue;
            string backgroundColor = (string)backgroundItem.Tag;

            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
            if (key == null) { return; }
            key.SetValue("iTabelBorder", tabelBorderBox.SelectedIndex, RegistryValueKind.DWord);

            borderBrush = backgroundColor;
            // The empty catch lets a selection change pass silently when it arrives before the
            // preview exists or while another colour field is still empty. GetTablePreviewUpdates
            // indexes existing columns and rows and parses every colour field, so either case
            // would throw.
            try { GetTablePreviewUpdates(); } catch { }
        }
        // HEADING BACKGROUND
        private void HeadingBackgroundChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBox colorComboBox = (ComboBox)sender;
            ComboBoxItem backgroundItem = (ComboBoxItem)colorComboBox.SelectedValue;
            string backgroundColor = (string)backgroundItem.Tag;

            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
            if (key == null) { return; }
            key.SetValue("iHeadingBack", this.headingBackBox.SelectedIndex, RegistryValueKind.DWord);

            headingBG = backgroundColor;
            try { GetTablePreviewUpdates(); } catch { }
        }

        // HEADING FOREGROUND
        private void HeadingForegroundChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBox colorComboBox = (ComboBox)sender;
            ComboBoxItem backgroundItem = (ComboBoxItem)colorComboBox.SelectedValue;
            string backgroundColor = (string)backgroundItem.Tag;

            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
            if (key == null) { return; }
            key.SetValue("iHeadingFore", this.headingForeBox.SelectedIndex, RegistryValueKind.DWord);

            headingFG = backgroundColor;
            try { GetTablePreviewUpdates(); } catch { }
        }

        //buat TABEL
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            //checkBox1 = Header / Footer
            //checkbox2 = Alternate Row Color
            string alternateRowColor;
            // Builds a key from the two check boxes' states as "True"/"False" text. Both checked
            // gives "TrueTrue" and GetTable1, neither gives GetTable2, only checkBox1 gives
            // GetTable3, and only checkBox2 gives GetTable4. Every builder gets the same counts
            // and colour names as the preview.
            alternateRowColor = checkBox1.IsChecked.Value.ToString() + checkBox2.IsChecked.Value.ToString();

            if (alternateRowColor == "TrueTrue") { 
                _lanlavioTable.GetTable1(_table1, _thisApp.editor._richTextBox, totalColumn, totalRow, borderBrush, headingBG, headingFG, hfBackground, cellBack1, cellBack2, cellBack3);
            }
            else if (alternateRowColor == "FalseFalse") { 
                _lanlavioTable.GetTable2(_table1, _thisApp.editor._richTextBox, totalColumn, totalRow, borderBrush, headingBG, headingFG, hfBackground, cellBack1, cellBack2, cellBack3);
            }
            else if (alternateRowColor == "TrueFalse") { 
                _lanlavioTable.GetTable3(_table1, _thisApp.editor._richTextBox, totalColumn, totalRow, borderBrush, headingBG, headingFG, hfBackground, cellBack1, cellBack2, cellBack3);
            }
            else if (alternateRowColor == "FalseTrue") { 
                _lanlavioTable.GetTable4(_table1, _thisApp.editor._richTextBox, totalColumn, totalRow, borderBrush, headingBG, headingFG, hfBackground, cellBack1, cellBack2, cellBack3);
            }
            
            // The dialog closes after the builder call, whichever branch ran.
            this.Close();

        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void WindowInitialized(object sender, EventArgs e)
        {

        }

        //########
        // MELOAD DATA TERAKHIR YANG DIGUNAKAN
        //########

        private void LoadSettings()
        {

            // CreateSubKey also creates the key on first run, so GetValue then returns the given
            // default for each missing value. The values were written as DWORDs, which come back
            // as int for the casts.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
            if (key == null) { return; }

            // Default indices are positions in the sorted colour list built in the constructor.
            // Setting a SelectedIndex runs the matching selection handler if one is attached, and
            // those handlers fill the colour fields that GetTablePreview parses. That is why the
            // selections come before the call below.
            tabelBorderBox.SelectedIndex = (int)key.GetValue("iTabelBorder", 80);
            headingBackBox.SelectedIndex = (int)key.GetValue("iHeadingBack", 116);
            headingForeBox.SelectedIndex = (int)key.GetValue("iHeadingFore", 137);

            hfBackBox.SelectedIndex = (int)key.GetValue("hfBackground", 59);

            cellBackBox1.SelectedIndex = (int)key.GetValue("cellBack1", 137);
            cellBackBox2.SelectedIndex = (int)key.GetValue("cellBack2", 137);
            cellBackBox3.SelectedIndex = (int)key.GetValue("cellBack3", 137);

            // First full build of the preview, using the counts already stored by the
            // constructor's spinner handlers.
            GetTablePreview();
        }


        private void hfBackgroundChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBox colorComboBox = (ComboBox)sender;
            ComboBoxItem backgroundItem = (ComboBoxItem)colorComboBox.SelectedValue;
            string backgroundColor = (string)backgroundItem.Tag;

            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
            if (key == null) { return; }
            key.SetValue("hfBackground", this.hfBackBox.SelectedIndex, RegistryValueKind.DWord);

            hfBackground = backgroundColor;
            try { GetTablePreviewUpdates(); } catch { }
        }

        private void CellBackground1Changed(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBox colorComboBox = (ComboBox)sender;
            ComboBoxItem backgroundItem = (ComboBoxItem)colorComboBox.SelectedValue;
            string backgroundColor = (string)backgroundItem.Tag;

            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
            if (key == null) { return; }
            key.SetValue("cellBack1", cellBackBox1.SelectedIndex, RegistryValueKind.DWord);

            cellBack1 = backgroundColor;
            try { GetTablePreviewUpdates(); } catch { }
        }

        private void CellBackground2Changed(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBox colorComboBox = (ComboBox)sender;
            ComboBoxItem backgroundItem = (ComboBoxItem)colorComboBox.SelectedValue;
            string backgroundColor = (string)backgroundItem.Tag;

            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
            if (key == null) { return; }
            key.SetValue("cellBack2", cellBackBox2.SelectedIndex, RegistryValueKind.DWord);

            cellBack2 = backgroundColor;
            try { GetTablePreviewUpdates(); } catch { }
        }

        private void CellBackground3Changed(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBox colorComboBox = (ComboBox)sender;
            ComboBoxItem backgroundItem = (ComboBoxItem)colorComboBox.SelectedValue;
            string backgroundColor = (string)backgroundItem.Tag;

            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\SelbeTix");
            if (key == null) { return; }
            key.SetValue("cellBack3", cellBackBox3.SelectedIndex, RegistryValueKind.DWord);

            cellBack3 = backgroundColor;
            try { GetTablePreviewUpdates(); } catch { }
        }



        //########
        // TAMPILAN TABEL PREVIEW
        //########

        void GetTablePreview()
        {
            // Builds myTable from scratch: table-wide style first, then one column per counted
            // column with its background, then one row group whose rows are filled by position. It
            // must run on an empty table since it only adds, and the counts and every colour field
            // must already parse. The en-US culture parses the stroke text "1" as thickness 1
            // whatever the user's culture.
            var usCulture = new CultureInfo("en-US");

            System.Windows.Media.Color hBg = (System.Windows.Media.Color)ColorConverter.ConvertFromString(hfBackground);

            string tableStroke = "1";
            myTable.CellSpacing = 0;
            myTable.Background = System.Windows.Media.Brushes.White;
            myTable.BreakColumnBefore = true;
            myTable.BreakPageBefore = true;
            System.Windows.Media.Color toBorder = (System.Windows.Media.Color)ColorConverter.ConvertFromString(borderBrush);
            myTable.BorderBrush = new SolidColorBrush(toBorder);
            myTable.BorderThickness = new Thickness(Double.Parse(tableStroke, usCulture));

            int totalKolom = int.Parse(totalColumn);

            //BUAT KOLOM
            for (var i = 0; i < totalKolom; i++)
            {
                myTable.Columns.Add(new TableColumn());

                System.Windows.Media.Color borCell = (System.Windows.Media.Color)ColorConverter.ConvertFromString(cellBack1);
                System.Windows.Media.Color cellBg1 = (System.Windows.Media.Color)ColorConverter.ConvertFromString(cellBack2);
                System.Windows.Media.Color cellBg2 = (System.Windows.Media.Color)ColorConverter.ConvertFromString(cellBack3);

                // Even indices take cellBack2 and odd ones cellBack3, then the check below
                // overwrites the first and last columns with cellBack1. With 6 columns ckk is 5,
                // so columns 0 and 5 get cellBack1, 2 and 4 get cellBack2, and 1 and 3 get
                // cellBack3. With the minimum of 2 columns ckk is 1, and both columns get
                // cellBack1.
                if (i % 2 == 0)
                {
                    myTable.Columns[i].Background = new SolidColorBrush(cellBg1);
                }
                else
                {
                    myTable.Columns[i].Background = new SolidColorBrush(cellBg2);
                }

                int ckk = totalKolom - 1;

                if (i % ckk == 0)
                {
                    myTable.Columns[i].Background = new SolidColorBrush(borCell);
                }

            }

            myTable.RowGroups.Add(new TableRowGroup());

            int cC = int.Parse(totalRow);
            //BUAT BARIS
            for (var i = 0; i < cC; i++)
            {
                myTable.RowGroups[0].Rows.Add(new TableRow());
                var tableRow = myTable.RowGroups[0].Rows[i];
                // Because i is always less than cC, i % cC2 equals i, so the branches test the row
                // index itself. Index 0 is the title row, cC - 1 the footer, 1 the heading, and
                // the rest are body rows. With 5 rows that gives title 0, heading 1, body 2 and 3,
                // footer 4. The footer test comes first, so a two-row table would have no heading
                // row.
                int cC2 = cC;

                //BARIS 1
                if (i % cC2 == 0)
                { //row 1
                    tableRow.Background = new SolidColorBrush(hBg);
                    tableRow.FontSize = 30;

                    // The title and footer rows each hold a single cell that spans every column
                    // and copies the table's border brush and thickness.
                    var tileTitle = new TableCell(new Paragraph(new Run("ValleLix ")));
                    tileTitle.BorderThickness = myTable.BorderThickness;
                    tileTitle.BorderBrush = myTable.BorderBrush;
                    tileTitle.Padding = new Thickness(7.3);
                    tableRow.Cells.Add(tileTitle);
                    tableRow.Cells[0].ColumnSpan = totalKolom;
                }
                else if (i % cC2 == (cC - 1))
                {//row 5
                    tableRow.Background = new SolidColorBrush(hBg);
                    tableRow.FontSize = 18;

                    var created_info = new TableCell(new Paragraph(new Run("Created with SelbeTix ")));
                    created_info.BorderThickness = myTable.BorderThickness;
                    created_info.BorderBrush = myTable.BorderBrush;
                    created_info.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);
                    tableRow.Cells.Add(created_info);
                    tableRow.Cells[0].ColumnSpan = totalKolom;
                }
                else if (i % cC2 == 1)
                {//row 2
                    System.Windows.Media.Color elHB = (System.Windows.Media.Color)ColorConverter.ConvertFromString(headingBG);
                    System.Windows.Media.Color elHF = (System.Windows.Media.Color)ColorConverter.ConvertFromString(headingFG);

                    tableRow.Background = new SolidColorBrush(elHB);
                    tableRow.Foreground = new SolidColorBrush(elHF);
                    tableRow.FontSize = 18;

                    for (var j = 0; j < totalKolom; j++)
                    {
                        // Heading cells take the heading foreground colour for their borders, not
                        // the table border brush.
                        var cell = new TableCell(new Paragraph(new Run("Heading " + (j + 1))));
                        cell.BorderThickness = myTable.BorderThickness;
                        cell.BorderBrush = new SolidColorBrush(elHF);
                        cell.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);
                        tableRow.Cells.Add(cell);
                    }
                }
                else
                {//row 3 dan row 4
                    tableRow.FontSize = 16;
                    tableRow.FontWeight = FontWeights.Normal;

                    for (var j = 0; j < totalKolom; j++)
                    {
                        var cell = new TableCell(new Paragraph(new Run("Cell " + (j + 1))));

                        cell.BorderThickness = myTable.BorderThickness;
                        cell.BorderBrush = myTable.BorderBrush;
                        cell.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);
                        tableRow.Cells.Add(cell);
                    }
                }
            }
        }

        /// <summary>
        /// Restyles the existing preview in place without adding or removing anything, reapplying
        /// table style, column backgrounds and row and cell formatting from the current fields. It
        /// indexes Columns[i], Rows[i] and Cells[j] directly. The preview must therefore already
        /// hold exactly totalColumn columns and totalRow rows built by GetTablePreview, which is
        /// why count changes go through RebuildPreview instead. Cell text is left as it is.
        /// </summary>
        void GetTablePreviewUpdates()
        {
            var usCulture = new CultureInfo("en-US");

            System.Windows.Media.Color hBg = (System.Windows.Media.Color)ColorConverter.ConvertFromString(hfBackground);

            string tableStroke = "1";
            myTable.CellSpacing = 0;
            myTable.Background = System.Windows.Media.Brushes.White;
            myTable.BreakColumnBefore = true;
            myTable.BreakPageBefore = true;
            System.Windows.Media.Color toBorder = (System.Windows.Media.Color)ColorConverter.ConvertFromString(borderBrush);
            myTable.BorderBrush = new SolidColorBrush(toBorder);
            myTable.BorderThickness = new Thickness(Double.Parse(tableStroke, usCulture));

            int totalKolom = int.Parse(totalColumn);

            //BUAT KOLOM
            for (var i = 0; i < totalKolom; i++)
            {
             // Column colours follow the same rule as in GetTablePreview: first and last columns,
             // then even and odd.
             System.Windows.Media.Color borCell = (System.Windows.Media.Color)ColorConverter.ConvertFromString(cellBack1);
                System.Windows.Media.Color cellBg1 = (System.Windows.Media.Color)ColorConverter.ConvertFromString(cellBack2);
                System.Windows.Media.Color cellBg2 = (System.Windows.Media.Color)ColorConverter.ConvertFromString(cellBack3);

                if (i % 2 == 0)
                {
                    myTable.Columns[i].Background = new SolidColorBrush(cellBg1);
                }
                else
                {
                    myTable.Columns[i].Background = new SolidColorBrush(cellBg2);
                }

                int ckk = totalKolom - 1;

                if (i % ckk == 0)
                {
                    myTable.Columns[i].Background = new SolidColorBrush(borCell);
                }

            }

            int cC = int.Parse(totalRow);
            //BUAT BARIS
            for (var i = 0; i < cC; i++)
            {
                // Rows are matched by the same index rule as when they were built. Title and
                // footer rows have one cell, so only Cells[0] is touched there.
                TableRow tableRow = myTable.RowGroups[0].Rows[i];
                int cC2 = cC;

                //BARIS 1
                if (i % cC2 == 0)
                { //row 1
                    tableRow.Background = new SolidColorBrush(hBg);
                    tableRow.FontSize = 30;
                    tableRow.Cells[0].ColumnSpan = totalKolom;
                    tableRow.Cells[0].BorderBrush = myTable.BorderBrush;
                    tableRow.Cells[0].BorderThickness = myTable.BorderThickness;
                    tableRow.Cells[0].Padding = new Thickness(7.3);
                }
                else if (i % cC2 == (cC - 1))
                {//row 5
                    tableRow.Background = new SolidColorBrush(hBg);
                    tableRow.FontSize = 18;
                    tableRow.Cells[0].ColumnSpan = totalKolom;
                    tableRow.Cells[0].BorderBrush = myTable.BorderBrush;
                    tableRow.Cells[0].BorderThickness = myTable.BorderThickness;
                    tableRow.Cells[0].Padding = new Thickness(7.3, 2.3, 7.3, 2.3);
                }
                else if (i % cC2 == 1)
                {//row 2
                    System.Windows.Media.Color elHB = (System.Windows.Media.Color)ColorConverter.ConvertFromString(headingBG);
                    System.Windows.Media.Color elHF = (System.Windows.Media.Color)ColorConverter.ConvertFromString(headingFG);

                    tableRow.Background = new SolidColorBrush(elHB);
                    tableRow.Foreground = new SolidColorBrush(elHF);
                    tableRow.FontSize = 18;

                    for (var j = 0; j < totalKolom; j++)
                    {
                        tableRow.Cells[j].BorderBrush = new SolidColorBrush(elHF);
                        tableRow.Cells[j].BorderThickness = myTable.BorderThickness;
                        tableRow.Cells[j].Padding = new Thickness(7.3, 2.3, 7.3, 2.3);
                    }
                }
                else
                {//row 3 dan row 4
                    tableRow.FontSize = 16;
                    tableRow.FontWeight = FontWeights.Normal;

                    for (var j = 0; j < totalKolom; j++)
                    {
                        tableRow.Cells[j].BorderBrush = myTable.BorderBrush;
                        tableRow.Cells[j].BorderThickness = myTable.BorderThickness;
                        tableRow.Cells[j].Padding = new Thickness(7.3, 2.3, 7.3, 2.3);
                    }
                }
            }
        }
    }
}
