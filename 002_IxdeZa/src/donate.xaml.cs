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
    }
}
