/*
 * A small window with two buttons: the donate button passes a fixed web address string to
 * Process.Start, which lets the operating system's shell choose the program that opens it, and the
 * other button closes this window.
 */
using System.Diagnostics;
using System.Windows;

namespace IxdeZa
{
    /// <summary>
    /// Interaction logic for donate.xaml
    /// </summary>
    public partial class donate : Window
    {
        public donate()
        {
            InitializeComponent();
        }
        /*----------------------------------------------
         * Open the donate page
         ----------------------------------------------*/
        private void DonateLink_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("www.vendor.example/?q=donate");
        }
        /*----------------------------------------------
         * Close
         ----------------------------------------------*/
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
