/*
 * Builds WPF Table blocks filled with placeholder text and inserts them into a RichTextBox's
 * FlowDocument at the caret. Every method follows the same pattern: create a Table and place it
 * next to the paragraph that holds the selection start. If that placement throws, it shows a
 * warning box and stops; otherwise it styles the table and fills one TableRowGroup with rows whose
 * role (title, heading, body, footer) is chosen by row index. GetTable1, 2, 3, 4 and 6 take the
 * column count, row count and colours as strings and parse them. GetTable5 and 7 to 12 build a
 * fixed four-row layout that differs only in column count. The methods share no state, so they can
 * be called in any order.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Annotations;
using System.Globalization;

namespace SelbeTix
{
	/// <summary>
	/// Has no fields; each method works only on the RichTextBox passed to it, so one instance can
	/// serve any number of insertions.
	/// </summary>
	class LanlavioTable
	{
		/// <summary>
		/// Builds a title row and a footer row that each span the table, one heading row, and body
		/// rows in between. totalColumn and totalRow must parse as integers, and every colour
		/// string must be one ColorConverter accepts, such as a named colour or a "#RRGGBB" value.
		/// hfBackground is parsed before insertion. Any other bad value throws after the table is
		/// already in the document, which leaves it partly built.
		/// </summary>
		public void GetTable1(Table _table1, RichTextBox _richTextBox, string totalColumn, string totalRow, string borderBrush, string headingBG, string headingFG, string hfBackground, string cellBack1, string cellBack2, string cellBack3)
		{
			// Fixed culture, so the border thickness string below parses the same way whatever the
			// user's regional settings are.
			CultureInfo culture = new CultureInfo("en-US");
			_table1 = new Table();

			// Converted once up front because both the title row and the footer row reuse it; an
			// unknown colour here throws before anything touches the document.
			Color headingFooter = (Color)ColorConverter.ConvertFromString(hfBackground);

			// Document is the live FlowDocument shown by the box, so inserting into its Blocks
			// changes the editor content at once.
			FlowDocument fd1 = _richTextBox.Document;
			TextSelection t = _richTextBox.Selection;

			// A paragraph holding one space that goes above the table. The final order is this
			// paragraph, the table, then the paragraph that held the caret, so typing continues
			// below the table.
			Paragraph _paraGraph1 = new Paragraph(new Run(" "));

			try
			{
				// t.Start.Paragraph is null when the caret is not inside a paragraph. InsertBefore
				// also throws when that paragraph is not a direct block of the document, as inside
				// a list item or table cell. The two calls must run in this order because
				// InsertAfter needs the spacer to be in the collection already.
				fd1.Blocks.InsertBefore(t.Start.Paragraph, _paraGraph1);
				fd1.Blocks.InsertAfter(_paraGraph1, _table1);
			}
			catch
			{
				// Any exception from the two inserts lands here; the user sees a warning and the
				// method returns before any styling or rows are added.
				string caption = "SelbeTix"; MessageBoxButton button = MessageBoxButton.OK; MessageBoxImage icon = MessageBoxImage.Warning;
				MessageBox.Show("Cannot add table to an element", caption, button, icon);
				return;
			}

			// Parsed below into a uniform thickness of 1 device-independent unit on every side.
			string brdThikness = "1";
			// Zero spacing makes neighbouring cell borders touch instead of leaving gaps between
			// them.
			_table1.CellSpacing = 0;
			// Column and row backgrounds set below are drawn over this white.
			_table1.Background = Brushes.White;

			// These matter only when the document is paginated, for example when printed, where
			// the table then starts on a new column and a new page.
			_table1.BreakColumnBefore = true;
			_table1.BreakPageBefore = true;

			// Colouring example

			Color btBorder = (Color)ColorConverter.ConvertFromString(borderBrush);
			// This brush is shared by the title, footer and body cells below, so all those borders
			// use one colour.
			_table1.BorderBrush = new SolidColorBrush(btBorder);

			_table1.BorderThickness = new Thickness(Double.Parse(brdThikness, culture));

			// int.Parse uses the current culture and throws on text such as "abc"; zero or a
			// negative count skips the loop and leaves the table without columns.
			int numColumn = int.Parse(totalColumn);
			for (int x = 0; x < numColumn; x++)
			{
				_table1.Columns.Add(new TableColumn());
				// All three strings are parsed on the first pass, so a bad cellBack2 or cellBack3
				// throws even when only one column is requested.
				Color cellBackground1 = (Color)ColorConverter.ConvertFromString(cellBack1);
				Color cellBackground2 = (Color)ColorConverter.ConvertFromString(cellBack2);
				Color cellBackground3 = (Color)ColorConverter.ConvertFromString(cellBack3);

				//cellBackground
				if (x % 2 == 0)
				{
					_table1.Columns[x].Background = new SolidColorBrush(cellBackground2);
				}
				else
				{
					_table1.Columns[x].Background = new SolidColorBrush(cellBackground3);
				}

				// The first and last columns are overwritten with cellBack1 after the even/odd
				// choice. With five columns the order is cellBack1, cellBack3, cellBack2,
				// cellBack3, cellBack1, and a single column is both first and last, so it gets
				// cellBack1.
				int num = numColumn - 1;
				if (x == 0 || x == num)
				{
					_table1.Columns[x].Background = new SolidColorBrush(cellBackground1);
				}
			}

			// Only group 0 is ever used, and each loop index x below is also that row's index
			// inside this group.
			_table1.RowGroups.Add(new TableRowGroup());
			// Zero or negative rows skip the loop, which also keeps the x % num tests below from
			// ever dividing by zero.
			int numrow = int.Parse(totalRow);
			for (int x = 0; x < numrow; x++)
			{
				_table1.RowGroups[0].Rows.Add(new TableRow());
				// Reading back by x works because exactly one row is added per pass, so the new
				// row always sits at index x.
				TableRow currentRow = _table1.RowGroups[0].Rows[x];
				// x always lies between 0 and numrow - 1, so x % num equals x and the tests below
				// amount to x == 0, x == numrow - 1 and x == 1, checked in that order.
				int num = numrow;
				// Order decides overlaps. One row gives the title only, and with two rows the
				// second is the footer, so no heading appears. Three rows give title, heading,
				// footer; five rows give title, heading, two body rows, footer.
				if (x % num == 0)
				{
					// Header
					currentRow.Background = new SolidColorBrush(headingFooter);
					// Font settings on the row are inherited by the text of its cell.
					currentRow.FontSize = 30;
					currentRow.Foreground = Brushes.Black;
					TableCell tc = new TableCell(new Paragraph(new Run("Jane Example ")));

					// Tune the Cell
					tc.BorderThickness = _table1.BorderThickness;
					tc.BorderBrush = _table1.BorderBrush;
					// The title cell gets 7.3 on every side, more vertical room than the 2.3 used
					// by the other rows.
					tc.Padding = new Thickness(7.3);

					currentRow.Cells.Add(tc);
					// ColumnSpan stretches the lone cell across all numColumn columns; it is set
					// after Cells.Add because Cells[0] exists only once the cell is added.
					currentRow.Cells[0].ColumnSpan = numColumn;
				}
				else if (x % num == (numrow - 1))
				{
					// Footer
					currentRow.Background = new SolidColorBrush(headingFooter);
					// The footer repeats the title styling apart from a smaller font and the
					// tighter padding below.
					currentRow.FontSize = 18;
					currentRow.Foreground = Brushes.Black;
					TableCell tc = new TableCell(new Paragraph(new Run("Created with SelbeTix ")));

					// Tune the Cell
					tc.BorderThickness = _table1.BorderThickness;
					tc.BorderBrush = _table1.BorderBrush;
					// Left and right padding 7.3, top and bottom 2.3, the same values the heading
					// and body cells use.
					tc.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);

					currentRow.Cells.Add(tc);
					currentRow.Cells[0].ColumnSpan = numColumn;
				}
				else if (x % num == 1)
				{
					// Heading
					Color bgHeading = (Color)ColorConverter.ConvertFromString(headingBG);
					// Heading colours are parsed only when a heading row is reached, so with two
					// rows or fewer a bad headingBG or headingFG never throws.
					Color fgHeading = (Color)ColorConverter.ConvertFromString(headingFG);
					currentRow.Background = new SolidColorBrush(bgHeading);
					currentRow.Foreground = new SolidColorBrush(fgHeading);
					currentRow.FontSize = 18;

					for (int y = 0, numCol = numColumn; y < numCol; y++)
					{
						// Labels run from "Heading 1" to "Heading numColumn", one cell per column,
						// so the row fills the table width.
						TableCell tc = new TableCell(new Paragraph(new Run("Heading " + (y + 1))));

						// Tune the Cell
						tc.BorderThickness = _table1.BorderThickness;
						// Heading cell borders take the heading foreground colour rather than the
						// table border colour, so they match the heading text.
						tc.BorderBrush = new SolidColorBrush(fgHeading);
						tc.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);

						currentRow.Cells.Add(tc);
					}
				}
				else
				{
					// Body
					currentRow.FontSize = 16;
					// Body rows set no background, so the column colours chosen above show
					// through.
					currentRow.FontWeight = FontWeights.Normal;
					currentRow.Foreground = Brushes.Black;

					for (int y = 0, numCol = numColumn; y < numCol; y++)
					{
						// Each body row gets the same labels, "Cell 1" to "Cell numColumn", and
						// every cell uses the table border brush and the shared padding.
						TableCell tc = new TableCell(new Paragraph(new Run("Cell " + (y + 1))));

						// Tune the Cell
						tc.BorderThickness = _table1.BorderThickness;
						tc.BorderBrush = _table1.BorderBrush;
						tc.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);

						currentRow.Cells.Add(tc);
					}
				}
			}
		}

		/// <summary>
		/// Same setup and column colouring as GetTable1, but the rows are only a heading row at
		/// index 0 followed by body rows; no title or footer row is built.
		/// </summary>
		public void GetTable2(Table _table1, RichTextBox _richTextBox, string totalColumn, string totalRow, string borderBrush, string headingBG, string headingFG, string hfBackground, string cellBack1, string cellBack2, string cellBack3)
		{
			CultureInfo culture = new CultureInfo("en-US");
			_table1 = new Table();

			Color headingFooter = (Color)ColorConverter.ConvertFromString(hfBackground);

			FlowDocument fd1 = _richTextBox.Document;
			TextSelection t = _richTextBox.Selection;

			Paragraph _paraGraph1 = new Paragraph(new Run(" "));

			try
			{
				// Same placement as GetTable1: spacer paragraph first, then the table after it,
				// ahead of the caret's paragraph.
				fd1.Blocks.InsertBefore(t.Start.Paragraph, _paraGraph1);
				fd1.Blocks.InsertAfter(_paraGraph1, _table1);
			}
			catch
			{
				string caption = "SelbeTix"; MessageBoxButton button = MessageBoxButton.OK; MessageBoxImage icon = MessageBoxImage.Warning;
				MessageBox.Show("Cannot add table to an element", caption, button, icon);
				return;
			}

			string brdThikness = "1";
			_table1.CellSpacing = 0;
			_table1.Background = Brushes.White;

			_table1.BreakColumnBefore = true;
			_table1.BreakPageBefore = true;

			// Colouring example

			Color btBorder = (Color)ColorConverter.ConvertFromString(borderBrush);
			_table1.BorderBrush = new SolidColorBrush(btBorder);

			_table1.BorderThickness = new Thickness(Double.Parse(brdThikness, culture));

			int numColumn = int.Parse(totalColumn);
			for (int x = 0; x < numColumn; x++)
			{
				_table1.Columns.Add(new TableColumn());
				Color cellBackground1 = (Color)ColorConverter.ConvertFromString(cellBack1);
				Color cellBackground2 = (Color)ColorConverter.ConvertFromString(cellBack2);
				Color cellBackground3 = (Color)ColorConverter.ConvertFromString(cellBack3);

				//cellBackground
				if (x % 2 == 0)
				{
					_table1.Columns[x].Background = new SolidColorBrush(cellBackground2);
				}
				else
				{
					_table1.Columns[x].Background = new SolidColorBrush(cellBackground3);
				}

				int num = numColumn - 1;
				if (x == 0 || x == num)
				{
					_table1.Columns[x].Background = new SolidColorBrush(cellBackground1);
				}
			}

			_table1.RowGroups.Add(new TableRowGroup());
			int numrow = int.Parse(totalRow);
			for (int x = 0; x < numrow; x++)
			{
				_table1.RowGroups[0].Rows.Add(new TableRow());
				TableRow currentRow = _table1.RowGroups[0].Rows[x];
				int num = numrow;
				// x % num equals x here, so only row 0 becomes the heading. One row gives just the
				// heading; four rows give a heading and three body rows.
				if (x % num == 0)
				{
					// Heading
					Color bgHeading = (Color)ColorConverter.ConvertFromString(headingBG);
					// These colours are converted only in this branch, which runs for row 0 of any
					// non-empty table, so a bad headingBG or headingFG throws whenever totalRow is
					// at least 1.
					Color fgHeading = (Color)ColorConverter.ConvertFromString(headingFG);
					currentRow.Background = new SolidColorBrush(bgHeading);
					currentRow.Foreground = new SolidColorBrush(fgHeading);
					currentRow.FontSize = 18;

					for (int y = 0, numCol = numColumn; y < numCol; y++)
					{
						TableCell tc = new TableCell(new Paragraph(new Run("Heading " + (y + 1))));

						// Tune the Cell
						tc.BorderThickness = _table1.BorderThickness;
						tc.BorderBrush = new SolidColorBrush(fgHeading);
						tc.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);

						currentRow.Cells.Add(tc);
					}
				}
				else
				{
					// Body
					currentRow.FontSize = 16;
					currentRow.FontWeight = FontWeights.Normal;
					currentRow.Foreground = Brushes.Black;

					for (int y = 0, numCol = numColumn; y < numCol; y++)
					{
						TableCell tc = new TableCell(new Paragraph(new Run("Cell " + (y + 1))));

						// Tune the Cell
						tc.BorderThickness = _table1.BorderThickness;
						tc.BorderBrush = _table1.BorderBrush;
						tc.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);

						currentRow.Cells.Add(tc);
					}
				}
			}
		}

		/// <summary>
		/// Same as GetTable1 without the footer: a spanning title row, a heading row, then body
		/// rows to the end.
		/// </summary>
		public void GetTable3(Table _table1, RichTextBox _richTextBox, string totalColumn, string totalRow, string borderBrush, string headingBG, string headingFG, string hfBackground, string cellBack1, string cellBack2, string cellBack3)
		{
			CultureInfo culture = new CultureInfo("en-US");
			_table1 = new Table();

			Color headingFooter = (Color)ColorConverter.ConvertFromString(hfBackground);

			FlowDocument fd1 = _richTextBox.Document;
			TextSelection t = _richTextBox.Selection;

			Paragraph _paraGraph1 = new Paragraph(new Run(" "));

			try
			{
				fd1.Blocks.InsertBefore(t.Start.Paragraph, _paraGraph1);
				fd1.Blocks.InsertAfter(_paraGraph1, _table1);
			}
			catch
			{
				string caption = "SelbeTix"; MessageBoxButton button = MessageBoxButton.OK; MessageBoxImage icon = MessageBoxImage.Warning;
				MessageBox.Show("Cannot add table to an element", caption, button, icon);
				return;
			}

			string brdThikness = "1";
			_table1.CellSpacing = 0;
			_table1.Background = Brushes.White;

			_table1.BreakColumnBefore = true;
			_table1.BreakPageBefore = true;

			// Colouring example

			Color btBorder = (Color)ColorConverter.ConvertFromString(borderBrush);
			_table1.BorderBrush = new SolidColorBrush(btBorder);

			_table1.BorderThickness = new Thickness(Double.Parse(brdThikness, culture));

			int numColumn = int.Parse(totalColumn);
			for (int x = 0; x < numColumn; x++)
			{
				_table1.Columns.Add(new TableColumn());
				Color cellBackground1 = (Color)ColorConverter.ConvertFromString(cellBack1);
				Color cellBackground2 = (Color)ColorConverter.ConvertFromString(cellBack2);
				Color cellBackground3 = (Color)ColorConverter.ConvertFromString(cellBack3);

				//cellBackground
				if (x % 2 == 0)
				{
					_table1.Columns[x].Background = new SolidColorBrush(cellBackground2);
				}
				else
				{
					_table1.Columns[x].Background = new SolidColorBrush(cellBackground3);
				}

				int num = numColumn - 1;
				if (x == 0 || x == num)
				{
					_table1.Columns[x].Background = new SolidColorBrush(cellBackground1);
				}
			}

			_table1.RowGroups.Add(new TableRowGroup());
			int numrow = int.Parse(totalRow);
			for (int x = 0; x < numrow; x++)
			{
				_table1.RowGroups[0].Rows.Add(new TableRow());
				TableRow currentRow = _table1.RowGroups[0].Rows[x];
				int num = numrow;
				// The title wins at row 0 and the heading at row 1, and every later row is body.
				// Three rows give title, heading and one body row; a single row gives only the
				// title.
				if (x % num == 0)
				{
					// Header
					currentRow.Background = new SolidColorBrush(headingFooter);
					currentRow.FontSize = 30;
					currentRow.Foreground = Brushes.Black;
					TableCell tc = new TableCell(new Paragraph(new Run("Jane Example ")));

					// Tune the Cell
					tc.BorderThickness = _table1.BorderThickness;
					tc.BorderBrush = _table1.BorderBrush;
					tc.Padding = new Thickness(7.3);

					currentRow.Cells.Add(tc);
					// Set after the add, since Cells[0] is the cell just added; the span covers
					// every column so the title spans the table.
					currentRow.Cells[0].ColumnSpan = numColumn;
				}
				else if (x % num == 1)
				{
					// Heading
					Color bgHeading = (Color)ColorConverter.ConvertFromString(headingBG);
					Color fgHeading = (Color)ColorConverter.ConvertFromString(headingFG);
					currentRow.Background = new SolidColorBrush(bgHeading);
					currentRow.Foreground = new SolidColorBrush(fgHeading);
					currentRow.FontSize = 18;

					for (int y = 0, numCol = numColumn; y < numCol; y++)
					{
						TableCell tc = new TableCell(new Paragraph(new Run("Heading " + (y + 1))));

						// Tune the Cell
						tc.BorderThickness = _table1.BorderThickness;
						tc.BorderBrush = new SolidColorBrush(fgHeading);
						tc.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);

						currentRow.Cells.Add(tc);
					}
				}
				else
				{
					// Body
					currentRow.FontSize = 16;
					currentRow.FontWeight = FontWeights.Normal;
					currentRow.Foreground = Brushes.Black;

					for (int y = 0, numCol = numColumn; y < numCol; y++)
					{
						TableCell tc = new TableCell(new Paragraph(new Run("Cell " + (y + 1))));

						// Tune the Cell
						tc.BorderThickness = _table1.BorderThickness;
						tc.BorderBrush = _table1.BorderBrush;
						tc.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);

						currentRow.Cells.Add(tc);
					}
				}
			}
		}

		/// <summary>
		/// Same as GetTable1 without the title: a heading row, body rows, and a spanning footer row
		/// at the end.
		/// </summary>
		public void GetTable4(Table _table1, RichTextBox _richTextBox, string totalColumn, string totalRow, string borderBrush, string headingBG, string headingFG, string hfBackground, string cellBack1, string cellBack2, string cellBack3)
		{
			CultureInfo culture = new CultureInfo("en-US");
			_table1 = new Table();

			Color headingFooter = (Color)ColorConverter.ConvertFromString(hfBackground);

			FlowDocument fd1 = _richTextBox.Document;
			TextSelection t = _richTextBox.Selection;

			Paragraph _paraGraph1 = new Paragraph(new Run(" "));

			try
			{
				fd1.Blocks.InsertBefore(t.Start.Paragraph, _paraGraph1);
				fd1.Blocks.InsertAfter(_paraGraph1, _table1);
			}
			catch
			{
				string caption = "SelbeTix"; MessageBoxButton button = MessageBoxButton.OK; MessageBoxImage icon = MessageBoxImage.Warning;
				MessageBox.Show("Cannot add table to an element", caption, button, icon);
				return;
			}

			string brdThikness = "1";
			_table1.CellSpacing = 0;
			_table1.Background = Brushes.White;

			_table1.BreakColumnBefore = true;
			_table1.BreakPageBefore = true;

			// Colouring example

			Color btBorder = (Color)ColorConverter.ConvertFromString(borderBrush);
			_table1.BorderBrush = new SolidColorBrush(btBorder);

			_table1.BorderThickness = new Thickness(Double.Parse(brdThikness, culture));

			int numColumn = int.Parse(totalColumn);
			for (int x = 0; x < numColumn; x++)
			{
				_table1.Columns.Add(new TableColumn());
				Color cellBackground1 = (Color)ColorConverter.ConvertFromString(cellBack1);
				Color cellBackground2 = (Color)ColorConverter.ConvertFromString(cellBack2);
				Color cellBackground3 = (Color)ColorConverter.ConvertFromString(cellBack3);

				//cellBackground
				if (x % 2 == 0)
				{
					_table1.Columns[x].Background = new SolidColorBrush(cellBackground2);
				}
				else
				{
					_table1.Columns[x].Background = new SolidColorBrush(cellBackground3);
				}

				int num = numColumn - 1;
				if (x == 0 || x == num)
				{
					_table1.Columns[x].Background = new SolidColorBrush(cellBackground1);
				}
			}

			_table1.RowGroups.Add(new TableRowGroup());
			int numrow = int.Parse(totalRow);
			for (int x = 0; x < numrow; x++)
			{
				_table1.RowGroups[0].Rows.Add(new TableRow());
				TableRow currentRow = _table1.RowGroups[0].Rows[x];
				int num = numrow;
				// The footer test comes first, so with one row that row is the footer and no
				// heading is built. Two rows give heading and footer; four rows give heading, two
				// body rows, footer.
				if (x % num == (numrow - 1))
				{
					// Footer
					currentRow.Background = new SolidColorBrush(headingFooter);
					currentRow.FontSize = 18;
					currentRow.Foreground = Brushes.Black;
					// The footer text sits in a single cell that is made to span all numColumn
					// columns once added.
					TableCell tc = new TableCell(new Paragraph(new Run("Created with SelbeTix ")));

					// Tune the Cell
					tc.BorderThickness = _table1.BorderThickness;
					tc.BorderBrush = _table1.BorderBrush;
					tc.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);

					currentRow.Cells.Add(tc);
					currentRow.Cells[0].ColumnSpan = numColumn;
				}
				else if (x % num == 0)
				{
					// Heading
					Color bgHeading = (Color)ColorConverter.ConvertFromString(headingBG);
					Color fgHeading = (Color)ColorConverter.ConvertFromString(headingFG);
					currentRow.Background = new SolidColorBrush(bgHeading);
					currentRow.Foreground = new SolidColorBrush(fgHeading);
					currentRow.FontSize = 18;

					for (int y = 0, numCol = numColumn; y < numCol; y++)
					{
						TableCell tc = new TableCell(new Paragraph(new Run("Heading " + (y + 1))));

						// Tune the Cell
						tc.BorderThickness = _table1.BorderThickness;
						tc.BorderBrush = new SolidColorBrush(fgHeading);
						tc.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);

						currentRow.Cells.Add(tc);
					}
				}
				else
				{
					// Body
					currentRow.FontSize = 16;
					currentRow.FontWeight = FontWeights.Normal;
					currentRow.Foreground = Brushes.Black;

					for (int y = 0, numCol = numColumn; y < numCol; y++)
					{
						TableCell tc = new TableCell(new Paragraph(new Run("Cell " + (y + 1))));

						// Tune the Cell
						tc.BorderThickness = _table1.BorderThickness;
						tc.BorderBrush = _table1.BorderBrush;
						tc.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);

						currentRow.Cells.Add(tc);
					}
				}
			}
		}

		/// <summary>
		/// Builds a fixed seven-column table with a title row, a heading row, one body row and a
		/// footer row, all using hard-coded text and named brushes. Nothing is parsed, so the only
		/// failure path is the placement below.
		/// </summary>
		public void GetTable5(Table _table1, RichTextBox _richTextBox)
		{
			_table1 = new Table();
			FlowDocument _flowDocument1 = _richTextBox.Document;
			TextSelection _textSelection = _richTextBox.Selection;
			try
			{
				// No spacer paragraph is added here: the table goes straight in front of the
				// caret's paragraph, so with the caret in the first paragraph the table becomes
				// the document's first block.
				_flowDocument1.Blocks.InsertBefore(_textSelection.Start.Paragraph, _table1);
			}
			catch
			{
				string caption = "SelbeTix"; MessageBoxButton button = MessageBoxButton.OK; MessageBoxImage icon = MessageBoxImage.Warning;
				MessageBox.Show("Cannot add table to an element", caption, button, icon);
				return;
			}
			// Ten units of spacing leave visible gaps between cells; this method leaves the page
			// and column break flags at their defaults.
			_table1.CellSpacing = 10;
			_table1.Background = Brushes.White;
			_table1.BorderBrush = Brushes.Black;
			_table1.BorderThickness = new Thickness(1);
			//Add columns to the table
			for (int x = 0; x < 7; x++)
			{
				_table1.Columns.Add(new TableColumn());

				//set alternating column background colors
				if ((x % 2) == 0)
				{
					_table1.Columns[x].Background = Brushes.Beige;
				}
				else
				{
					_table1.Columns[x].Background = Brushes.LightSteelBlue;
				}
				// With seven columns, x % 6 is zero only for x = 0 and x = 6. After the
				// alternation the colours run White, LightSteelBlue, Beige, LightSteelBlue, Beige,
				// LightSteelBlue, White.
				if ((x % 6) == 0)
				{
					//make the first and last columns white
					_table1.Columns[x].Background = Brushes.White;
				}
			}

			//add a new TableRowGroup to the table
			//this is REQUIRED because rows and cells are children of the RowGroup, not the
			//Table itself.
			_table1.RowGroups.Add(new TableRowGroup());

			// Each row is read back by a fixed index right after it is added, so the four rows
			// must be added in this order for indices 0 to 3 to match.
			_table1.RowGroups[0].Rows.Add(new TableRow());
			TableRow currentRow = _table1.RowGroups[0].Rows[0];

			//global formatting for the title row
			currentRow.Background = Brushes.LightGray;
			currentRow.FontSize = 40;
			currentRow.FontWeight = FontWeights.Bold;

			//Add cells with content to the row. The Add() method requires Block content, which is
			//why a paragraph is used.
			currentRow.Cells.Add(new TableCell(new Paragraph(new Run("2008 Sales Project"))));
			//Have this cell span all 7 columns
			currentRow.Cells[0].ColumnSpan = 7;

			// Add a header row

			_table1.RowGroups[0].Rows.Add(new TableRow());
			// Index 1 is the row just added, since the group held only the title row before it.
			currentRow = _table1.RowGroups[0].Rows[1];

			//global formatting for the header row
			currentRow.FontSize = 18;
			currentRow.FontWeight = FontWeights.Bold;

			//add the header row with content
			for (int x = 0; x < 7; x++)
			{
				// Seven heading cells, one per column, so this row fills the table width without a
				// span.
				currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Heading " + (x + 1)))));
			}

			// Add a body row
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[2];

			//global formatting for the body row
			currentRow.FontSize = 12;
			currentRow.FontWeight = FontWeights.Normal;

			//add the body row with content
			for (int x = 0; x < 7; x++)
			{
				currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Cell " + (x + 1)))));
			}
			//change the formatting for the first cell only
			currentRow.Cells[0].FontWeight = FontWeights.Bold;

			//add a row, make it formatted and contain a single cell with note about
			//Projected 2008 Revenue

			_table1.RowGroups[0].Rows.Add(new TableRow());
			// Fourth row, index 3; its single cell is made to span all seven columns like the
			// title.
			currentRow = _table1.RowGroups[0].Rows[3];

			//global formatting for the footer row
			currentRow.Background = Brushes.LightGray;
			currentRow.FontSize = 18;
			currentRow.FontWeight = FontWeights.Normal;

			//add the footer row with content
			currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Projected 2008 Revenue: $810,000"))));
			currentRow.Cells[0].ColumnSpan = 7;
		}

		/// <summary>
		/// Chooses title, heading, body and footer rows by index as GetTable1 does. The column
		/// colours and the title and footer backgrounds are fixed named brushes, so only the border
		/// and heading colours come from the caller.
		/// </summary>
		public void GetTable6(Table _table1, RichTextBox _richTextBox, string totalColumn, string totalRow, string borderBrush, string headingBG, string headingFG)
		{
			CultureInfo culture = new CultureInfo("en-US");
			_table1 = new Table();

			FlowDocument fd1 = _richTextBox.Document;
			TextSelection t = _richTextBox.Selection;

			Paragraph _paraGraph1 = new Paragraph(new Run(" "));

			try
			{
				fd1.Blocks.InsertBefore(t.Start.Paragraph, _paraGraph1);
				fd1.Blocks.InsertAfter(_paraGraph1, _table1);
			}
			catch
			{
				string caption = "SelbeTix"; MessageBoxButton button = MessageBoxButton.OK; MessageBoxImage icon = MessageBoxImage.Warning;
				MessageBox.Show("Cannot add table to an element", caption, button, icon);
				return;
			}

			string brdThikness = "1";
			_table1.CellSpacing = 0;
			_table1.Background = Brushes.White;

			_table1.BreakColumnBefore = true;
			_table1.BreakPageBefore = true;

			// Colouring example

			Color btBorder = (Color)ColorConverter.ConvertFromString(borderBrush);
			_table1.BorderBrush = new SolidColorBrush(btBorder);

			_table1.BorderThickness = new Thickness(Double.Parse(brdThikness, culture));

			int numColumn = int.Parse(totalColumn);
			for (int x = 0; x < numColumn; x++)
			{
				_table1.Columns.Add(new TableColumn());
				//cellBackground
				if (x % 2 == 0)
				{
					_table1.Columns[x].Background = Brushes.Beige;
				}
				else
				{
					_table1.Columns[x].Background = Brushes.LightSteelBlue;
				}
				int num = numColumn - 1;
				if (x == 0 || x == num)
				{
					// A single column counts as both first and last and ends up White.
					_table1.Columns[x].Background = Brushes.White;
				}
			}

			_table1.RowGroups.Add(new TableRowGroup());
			int numrow = int.Parse(totalRow);
			for (int x = 0; x < numrow; x++)
			{
				_table1.RowGroups[0].Rows.Add(new TableRow());
				TableRow currentRow = _table1.RowGroups[0].Rows[x];
				int num = numrow;
				// As in GetTable1, x % num reduces to x: row 0 is the title, the last row the
				// footer and row 1 the heading. With two rows there is only a title and a footer.
				if (x % num == 0)
				{
					// Header
					currentRow.Background = Brushes.LightGray;
					currentRow.FontSize = 30;
					currentRow.Foreground = Brushes.Black;
					TableCell tc = new TableCell(new Paragraph(new Run("Jane Example ")));

					// Tune the Cell
					tc.BorderThickness = _table1.BorderThickness;
					tc.BorderBrush = _table1.BorderBrush;
					tc.Padding = new Thickness(7.3);

					currentRow.Cells.Add(tc);
					currentRow.Cells[0].ColumnSpan = numColumn;
				}
				else if (x % num == (numrow - 1))
				{
					// Footer
					currentRow.Background = Brushes.LightGray;
					currentRow.FontSize = 18;
					currentRow.Foreground = Brushes.Black;
					TableCell tc = new TableCell(new Paragraph(new Run("Created with SelbeTix ")));

					// Tune the Cell
					tc.BorderThickness = _table1.BorderThickness;
					tc.BorderBrush = _table1.BorderBrush;
					tc.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);

					currentRow.Cells.Add(tc);
					currentRow.Cells[0].ColumnSpan = numColumn;
				}
				else if (x % num == 1)
				{
					// Heading
					Color bgHeading = (Color)ColorConverter.ConvertFromString(headingBG);
					Color fgHeading = (Color)ColorConverter.ConvertFromString(headingFG);
					currentRow.Background = new SolidColorBrush(bgHeading);
					currentRow.Foreground = new SolidColorBrush(fgHeading);
					currentRow.FontSize = 18;

					for (int y = 0, numCol = numColumn; y < numCol; y++)
					{
						TableCell tc = new TableCell(new Paragraph(new Run("Heading " + (y + 1))));

						// Tune the Cell
						tc.BorderThickness = _table1.BorderThickness;
						tc.BorderBrush = new SolidColorBrush(fgHeading);
						tc.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);

						currentRow.Cells.Add(tc);
					}
				}
				else
				{
					// Body
					currentRow.FontSize = 16;
					currentRow.FontWeight = FontWeights.Normal;
					currentRow.Foreground = Brushes.Black;

					for (int y = 0, numCol = numColumn; y < numCol; y++)
					{
						TableCell tc = new TableCell(new Paragraph(new Run("Cell " + (y + 1))));

						// Tune the Cell
						tc.BorderThickness = _table1.BorderThickness;
						tc.BorderBrush = _table1.BorderBrush;
						tc.Padding = new Thickness(7.3, 2.3, 7.3, 2.3);

						currentRow.Cells.Add(tc);
					}
				}
			}
		}

		/// <summary>
		/// Same four-row table as GetTable5, widened to nine columns; numcol drives the column
		/// loop, the heading and body cell counts, and both spans.
		/// </summary>
		public void GetTable7(Table _table1, RichTextBox _richTextBox)
		{
			_table1 = new Table();
			FlowDocument _flowDocument1 = _richTextBox.Document;
			TextSelection _textSelection = _richTextBox.Selection;
			try
			{
				_flowDocument1.Blocks.InsertBefore(_textSelection.Start.Paragraph, _table1);
			}
			catch
			{
				string caption = "SelbeTix"; MessageBoxButton button = MessageBoxButton.OK; MessageBoxImage icon = MessageBoxImage.Warning;
				MessageBox.Show("Cannot add table to an element", caption, button, icon);
				return;
			}
			_table1.CellSpacing = 10;
			_table1.Background = Brushes.White;
			_table1.BorderBrush = Brushes.Black;
			_table1.BorderThickness = new Thickness(1);
			// Changing this one value resizes the whole table, because every loop and ColumnSpan
			// below reads numcol.
			int numcol = 9;
			for (int x = 0; x < numcol; x++)
			{
				_table1.Columns.Add(new TableColumn());
				//cellBackground
				if (x % 2 == 0)
				{
					_table1.Columns[x].Background = Brushes.Beige;
				}
				else
				{
					_table1.Columns[x].Background = Brushes.LightSteelBlue;
				}
				int num = numcol - 1;
				// num is 8, and x % 8 is zero only at x = 0 and x = 8 because x stays below 9.
				// Exactly the first and last columns are forced to White; column 8 is even and was
				// first set to Beige.
				if (x % num == 0)
				{
					_table1.Columns[x].Background = Brushes.White;
				}
			}
			_table1.RowGroups.Add(new TableRowGroup());
			_table1.RowGroups[0].Rows.Add(new TableRow());
			TableRow currentRow = _table1.RowGroups[0].Rows[0];
			currentRow.Background = Brushes.LightGray;
			currentRow.FontSize = 40;
			currentRow.FontWeight = FontWeights.Bold;
			currentRow.Cells.Add(new TableCell(new Paragraph(new Run("2008 Sales Project"))));
			// The title cell spans all nine columns.
			currentRow.Cells[0].ColumnSpan = numcol;
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[1];
			currentRow.FontSize = 18;
			currentRow.FontWeight = FontWeights.Bold;
			for (int x = 0, numCol = numcol; x < numCol; x++)
			{
				currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Heading " + (x + 1)))));
			}
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[2];
			currentRow.FontSize = 12;
			currentRow.FontWeight = FontWeights.Normal;
			for (int x = 0, numCol = numcol; x < numCol; x++)
			{
				currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Cell " + (x + 1)))));
			}
			// Only the first body cell is bold; the row's normal weight applies to the rest.
			currentRow.Cells[0].FontWeight = FontWeights.Bold;
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[3];
			currentRow.Background = Brushes.LightGray;
			currentRow.FontSize = 18;
			currentRow.FontWeight = FontWeights.Normal;
			currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Projected 2008 Revenue: $810,000"))));
			currentRow.Cells[0].ColumnSpan = numcol;
		}

		/// <summary>
		/// Ten-column version of the GetTable7 layout, otherwise identical.
		/// </summary>
		public void GetTable8(Table _table1, RichTextBox _richTextBox)
		{
			_table1 = new Table();
			FlowDocument _flowDocument1 = _richTextBox.Document;
			TextSelection _textSelection = _richTextBox.Selection;
			try
			{
				_flowDocument1.Blocks.InsertBefore(_textSelection.Start.Paragraph, _table1);
			}
			catch
			{
				string caption = "SelbeTix"; MessageBoxButton button = MessageBoxButton.OK; MessageBoxImage icon = MessageBoxImage.Warning;
				MessageBox.Show("Cannot add table to an element", caption, button, icon);
				return;
			}
			_table1.CellSpacing = 10;
			_table1.Background = Brushes.White;
			_table1.BorderBrush = Brushes.Black;
			_table1.BorderThickness = new Thickness(1);
			int numcol = 10;
			for (int x = 0; x < numcol; x++)
			{
				_table1.Columns.Add(new TableColumn());
				//cellBackground
				if (x % 2 == 0)
				{
					_table1.Columns[x].Background = Brushes.Beige;
				}
				else
				{
					_table1.Columns[x].Background = Brushes.LightSteelBlue;
				}
				int num = numcol - 1;
				// num is 9, and x = 0 and x = 9 are the only indices below 10 divisible by 9, so
				// those two columns end White. Column 9 is odd and was LightSteelBlue before the
				// override.
				if (x % num == 0)
				{
					_table1.Columns[x].Background = Brushes.White;
				}
			}
			_table1.RowGroups.Add(new TableRowGroup());
			_table1.RowGroups[0].Rows.Add(new TableRow());
			TableRow currentRow = _table1.RowGroups[0].Rows[0];
			currentRow.Background = Brushes.LightGray;
			currentRow.FontSize = 40;
			currentRow.FontWeight = FontWeights.Bold;
			currentRow.Cells.Add(new TableCell(new Paragraph(new Run("2008 Sales Project"))));
			currentRow.Cells[0].ColumnSpan = numcol;
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[1];
			currentRow.FontSize = 18;
			currentRow.FontWeight = FontWeights.Bold;
			for (int x = 0, numCol = numcol; x < numCol; x++)
			{
				currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Heading " + (x + 1)))));
			}
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[2];
			currentRow.FontSize = 12;
			currentRow.FontWeight = FontWeights.Normal;
			for (int x = 0, numCol = numcol; x < numCol; x++)
			{
				currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Cell " + (x + 1)))));
			}
			currentRow.Cells[0].FontWeight = FontWeights.Bold;
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[3];
			currentRow.Background = Brushes.LightGray;
			currentRow.FontSize = 18;
			currentRow.FontWeight = FontWeights.Normal;
			currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Projected 2008 Revenue: $810,000"))));
			currentRow.Cells[0].ColumnSpan = numcol;
		}

		/// <summary>
		/// Eleven-column version of the GetTable7 layout.
		/// </summary>
		public void GetTable9(Table _table1, RichTextBox _richTextBox)
		{
			_table1 = new Table();
			FlowDocument _flowDocument1 = _richTextBox.Document;
			TextSelection _textSelection = _richTextBox.Selection;
			try
			{
				_flowDocument1.Blocks.InsertBefore(_textSelection.Start.Paragraph, _table1);
			}
			catch
			{
				string caption = "SelbeTix"; MessageBoxButton button = MessageBoxButton.OK; MessageBoxImage icon = MessageBoxImage.Warning;
				MessageBox.Show("Cannot add table to an element", caption, button, icon);
				return;
			}
			_table1.CellSpacing = 10;
			_table1.Background = Brushes.White;
			_table1.BorderBrush = Brushes.Black;
			_table1.BorderThickness = new Thickness(1);
			int numcol = 11;
			for (int x = 0; x < numcol; x++)
			{
				_table1.Columns.Add(new TableColumn());
				//cellBackground
				if (x % 2 == 0)
				{
					_table1.Columns[x].Background = Brushes.Beige;
				}
				else
				{
					_table1.Columns[x].Background = Brushes.LightSteelBlue;
				}
				int num = numcol - 1;
				// num is 10, which selects x = 0 and x = 10; both are even, so they go Beige first
				// and then White.
				if (x % num == 0)
				{
					_table1.Columns[x].Background = Brushes.White;
				}
			}
			_table1.RowGroups.Add(new TableRowGroup());
			_table1.RowGroups[0].Rows.Add(new TableRow());
			TableRow currentRow = _table1.RowGroups[0].Rows[0];
			currentRow.Background = Brushes.LightGray;
			currentRow.FontSize = 40;
			currentRow.FontWeight = FontWeights.Bold;
			currentRow.Cells.Add(new TableCell(new Paragraph(new Run("2008 Sales Project"))));
			currentRow.Cells[0].ColumnSpan = numcol;
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[1];
			currentRow.FontSize = 18;
			currentRow.FontWeight = FontWeights.Bold;
			for (int x = 0, numCol = numcol; x < numCol; x++)
			{
				currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Heading " + (x + 1)))));
			}
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[2];
			currentRow.FontSize = 12;
			currentRow.FontWeight = FontWeights.Normal;
			for (int x = 0, numCol = numcol; x < numCol; x++)
			{
				currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Cell " + (x + 1)))));
			}
			currentRow.Cells[0].FontWeight = FontWeights.Bold;
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[3];
			currentRow.Background = Brushes.LightGray;
			currentRow.FontSize = 18;
			currentRow.FontWeight = FontWeights.Normal;
			currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Projected 2008 Revenue: $810,000"))));
			currentRow.Cells[0].ColumnSpan = numcol;
		}

		/// <summary>
		/// Twelve-column version of the GetTable7 layout.
		/// </summary>
		public void GetTable10(Table _table1, RichTextBox _richTextBox)
		{
			_table1 = new Table();
			FlowDocument _flowDocument1 = _richTextBox.Document;
			TextSelection _textSelection = _richTextBox.Selection;
			try
			{
				_flowDocument1.Blocks.InsertBefore(_textSelection.Start.Paragraph, _table1);
			}
			catch
			{
				string caption = "SelbeTix"; MessageBoxButton button = MessageBoxButton.OK; MessageBoxImage icon = MessageBoxImage.Warning;
				MessageBox.Show("Cannot add table to an element", caption, button, icon);
				return;
			}
			_table1.CellSpacing = 10;
			_table1.Background = Brushes.White;
			_table1.BorderBrush = Brushes.Black;
			_table1.BorderThickness = new Thickness(1);
			int numcol = 12;
			for (int x = 0; x < numcol; x++)
			{
				_table1.Columns.Add(new TableColumn());
				//cellBackground
				if (x % 2 == 0)
				{
					_table1.Columns[x].Background = Brushes.Beige;
				}
				else
				{
					_table1.Columns[x].Background = Brushes.LightSteelBlue;
				}
				int num = numcol - 1;
				// num is 11, selecting x = 0 and x = 11; the last column is odd and changes from
				// LightSteelBlue to White.
				if (x % num == 0)
				{
					_table1.Columns[x].Background = Brushes.White;
				}
			}
			_table1.RowGroups.Add(new TableRowGroup());
			_table1.RowGroups[0].Rows.Add(new TableRow());
			TableRow currentRow = _table1.RowGroups[0].Rows[0];
			currentRow.Background = Brushes.LightGray;
			currentRow.FontSize = 40;
			currentRow.FontWeight = FontWeights.Bold;
			currentRow.Cells.Add(new TableCell(new Paragraph(new Run("2008 Sales Project"))));
			currentRow.Cells[0].ColumnSpan = numcol;
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[1];
			currentRow.FontSize = 18;
			currentRow.FontWeight = FontWeights.Bold;
			for (int x = 0, numCol = numcol; x < numCol; x++)
			{
				currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Heading " + (x + 1)))));
			}
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[2];
			currentRow.FontSize = 12;
			currentRow.FontWeight = FontWeights.Normal;
			for (int x = 0, numCol = numcol; x < numCol; x++)
			{
				currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Cell " + (x + 1)))));
			}
			currentRow.Cells[0].FontWeight = FontWeights.Bold;
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[3];
			currentRow.Background = Brushes.LightGray;
			currentRow.FontSize = 18;
			currentRow.FontWeight = FontWeights.Normal;
			currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Projected 2008 Revenue: $810,000"))));
			currentRow.Cells[0].ColumnSpan = numcol;
		}

		/// <summary>
		/// Thirteen-column version of the GetTable7 layout.
		/// </summary>
		public void GetTable11(Table _table1, RichTextBox _richTextBox)
		{
			_table1 = new Table();
			FlowDocument _flowDocument1 = _richTextBox.Document;
			TextSelection _textSelection = _richTextBox.Selection;
			try
			{
				_flowDocument1.Blocks.InsertBefore(_textSelection.Start.Paragraph, _table1);
			}
			catch
			{
				string caption = "SelbeTix"; MessageBoxButton button = MessageBoxButton.OK; MessageBoxImage icon = MessageBoxImage.Warning;
				MessageBox.Show("Cannot add table to an element", caption, button, icon);
				return;
			}
			_table1.CellSpacing = 10;
			_table1.Background = Brushes.White;
			_table1.BorderBrush = Brushes.Black;
			_table1.BorderThickness = new Thickness(1);
			int numcol = 13;
			for (int x = 0; x < numcol; x++)
			{
				_table1.Columns.Add(new TableColumn());
				//cellBackground
				if (x % 2 == 0)
				{
					_table1.Columns[x].Background = Brushes.Beige;
				}
				else
				{
					_table1.Columns[x].Background = Brushes.LightSteelBlue;
				}
				int num = numcol - 1;
				// num is 12, selecting x = 0 and x = 12; both are even and go from Beige to White.
				if (x % num == 0)
				{
					_table1.Columns[x].Background = Brushes.White;
				}
			}
			_table1.RowGroups.Add(new TableRowGroup());
			_table1.RowGroups[0].Rows.Add(new TableRow());
			TableRow currentRow = _table1.RowGroups[0].Rows[0];
			currentRow.Background = Brushes.LightGray;
			currentRow.FontSize = 40;
			currentRow.FontWeight = FontWeights.Bold;
			currentRow.Cells.Add(new TableCell(new Paragraph(new Run("2008 Sales Project"))));
			currentRow.Cells[0].ColumnSpan = numcol;
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[1];
			currentRow.FontSize = 18;
			currentRow.FontWeight = FontWeights.Bold;
			for (int x = 0, numCol = numcol; x < numCol; x++)
			{
				currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Heading " + (x + 1)))));
			}
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[2];
			currentRow.FontSize = 12;
			currentRow.FontWeight = FontWeights.Normal;
			for (int x = 0, numCol = numcol; x < numCol; x++)
			{
				currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Cell " + (x + 1)))));
			}
			currentRow.Cells[0].FontWeight = FontWeights.Bold;
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[3];
			currentRow.Background = Brushes.LightGray;
			currentRow.FontSize = 18;
			currentRow.FontWeight = FontWeights.Normal;
			currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Projected 2008 Revenue: $810,000"))));
			currentRow.Cells[0].ColumnSpan = numcol;
		}
		/// <summary>
		/// Fourteen-column version of the GetTable7 layout.
		/// </summary>
		public void GetTable12(Table _table1, RichTextBox _richTextBox)
		{
			_table1 = new Table();
			FlowDocument _flowDocument1 = _richTextBox.Document;
			TextSelection _textSelection = _richTextBox.Selection;
			try
			{
				_flowDocument1.Blocks.InsertBefore(_textSelection.Start.Paragraph, _table1);
			}
			catch
			{
				string caption = "SelbeTix"; MessageBoxButton button = MessageBoxButton.OK; MessageBoxImage icon = MessageBoxImage.Warning;
				MessageBox.Show("Cannot add table to an element", caption, button, icon);
				return;
			}
			_table1.CellSpacing = 10;
			_table1.Background = Brushes.White;
			_table1.BorderBrush = Brushes.Black;
			_table1.BorderThickness = new Thickness(1);
			int numcol = 14;
			for (int x = 0; x < numcol; x++)
			{
				_table1.Columns.Add(new TableColumn());
				//cellBackground
				if (x % 2 == 0)
				{
					_table1.Columns[x].Background = Brushes.Beige;
				}
				else
				{
					_table1.Columns[x].Background = Brushes.LightSteelBlue;
				}
				int num = numcol - 1;
				// num is 13, and indices 0 and 13 are the only multiples of 13 below 14, so these
				// are the two white columns.
				if (x % num == 0)
				{
					_table1.Columns[x].Background = Brushes.White;
				}
			}
			_table1.RowGroups.Add(new TableRowGroup());
			_table1.RowGroups[0].Rows.Add(new TableRow());
			TableRow currentRow = _table1.RowGroups[0].Rows[0];
			currentRow.Background = Brushes.LightGray;
			currentRow.FontSize = 40;
			currentRow.FontWeight = FontWeights.Bold;
			currentRow.Cells.Add(new TableCell(new Paragraph(new Run("2008 Sales Project"))));
			currentRow.Cells[0].ColumnSpan = numcol;
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[1];
			currentRow.FontSize = 18;
			currentRow.FontWeight = FontWeights.Bold;
			for (int x = 0, numCol = numcol; x < numCol; x++)
			{
				currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Heading " + (x + 1)))));
			}
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[2];
			currentRow.FontSize = 12;
			currentRow.FontWeight = FontWeights.Normal;
			for (int x = 0, numCol = numcol; x < numCol; x++)
			{
				currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Cell " + (x + 1)))));
			}
			currentRow.Cells[0].FontWeight = FontWeights.Bold;
			_table1.RowGroups[0].Rows.Add(new TableRow());
			currentRow = _table1.RowGroups[0].Rows[3];
			currentRow.Background = Brushes.LightGray;
			currentRow.FontSize = 18;
			currentRow.FontWeight = FontWeights.Normal;
			currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Projected 2008 Revenue: $810,000"))));
			// The footer cell spans all fourteen columns, closing the table.
			currentRow.Cells[0].ColumnSpan = numcol;
		}
	}
}
