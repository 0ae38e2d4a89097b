using System;
using System.Windows;

namespace SelbeTix
{
    /// <summary>
    /// Interaction logic for GoToDialog.xaml
    /// </summary>
    public partial class GoToDialog : Window
    {
        // Raised each time the dialog is activated, so the editor can put the current caret line
        // back in the box.
        public event EventHandler GotoActivate;

        private int _maxLineNumber = int.MaxValue;

        public GoToDialog()
        {
            InitializeComponent();
        }

        // The 1-based line typed in the box; 0 when the box holds no number.
        public int LineNumber
        {
            get
            {
                int line;
                return int.TryParse(lineNumberBox.Text, out line) ? line : 0;
            }
            set
            {
                lineNumberBox.Text = value.ToString();
                lineNumberBox.SelectAll();
            }
        }

        public int MaxLineNumber
        {
            get { return _maxLineNumber; }
            set { _maxLineNumber = value; }
        }

        private void WindowActivated(object sender, EventArgs e)
        {
            if (GotoActivate != null) GotoActivate(this, EventArgs.Empty);
        }

        // Only a line between 1 and MaxLineNumber closes the dialog with OK.
        private void OkClick(object sender, RoutedEventArgs e)
        {
            int line = LineNumber;
            if (line < 1 || line > MaxLineNumber)
            {
                MessageBox.Show(this, "The line number is beyond the total number of lines.", "SelbeTix - Go To Line",
                                MessageBoxButton.OK, MessageBoxImage.Information);
                lineNumberBox.Focus();
                lineNumberBox.SelectAll();
                return;
            }
            DialogResult = true;
        }
    }
}
