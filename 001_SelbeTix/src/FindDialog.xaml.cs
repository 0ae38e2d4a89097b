using System;
using System.ComponentModel;
using System.Windows;

namespace SelbeTix
{
    /// <summary>
    /// Interaction logic for FindDialog.xaml
    /// The editor keeps one modeless instance and shows it again for Find and Replace, so closing
    /// only hides it. The buttons raise events; the editor reads FindWhat, ReplaceWith, MatchCase
    /// and SearchUp in its handlers and does the searching itself.
    /// </summary>
    public partial class FindDialog : Window
    {
        public event EventHandler FindNext;
        public event EventHandler Replace;
        public event EventHandler ReplaceAll;

        public FindDialog()
        {
            InitializeComponent();
            ShowReplace = false;
        }

        public string FindWhat
        {
            get { return findWhatBox.Text; }
            set { findWhatBox.Text = value; findWhatBox.SelectAll(); }
        }

        public string ReplaceWith
        {
            get { return replaceWithBox.Text; }
            set { replaceWithBox.Text = value; }
        }

        public bool MatchCase
        {
            get { return matchCaseBox.IsChecked == true; }
            set { matchCaseBox.IsChecked = value; }
        }

        public bool SearchUp
        {
            get { return upButton.IsChecked == true; }
            set { upButton.IsChecked = value; downButton.IsChecked = !value; }
        }

        // The replace line and the Replace buttons are only shown for Replace.
        public bool ShowReplace
        {
            get { return replaceWithBox.Visibility == Visibility.Visible; }
            set
            {
                Visibility v = value ? Visibility.Visible : Visibility.Collapsed;
                replaceWithLabel.Visibility = replaceWithBox.Visibility = v;
                replaceButton.Visibility = replaceAllButton.Visibility = v;
            }
        }

        private void FindNextClick(object sender, RoutedEventArgs e)
        {
            if (FindNext != null) FindNext(this, EventArgs.Empty);
        }

        private void ReplaceClick(object sender, RoutedEventArgs e)
        {
            if (Replace != null) Replace(this, EventArgs.Empty);
        }

        private void ReplaceAllClick(object sender, RoutedEventArgs e)
        {
            if (ReplaceAll != null) ReplaceAll(this, EventArgs.Empty);
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        // A closed window cannot be shown again, so the close box hides it instead. When the
        // owner closes, WPF closes owned windows without honouring Cancel.
        private void WindowClosing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }
    }
}
