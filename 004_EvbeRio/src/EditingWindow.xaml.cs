using System.Windows;

namespace EvbeRio
{
	/// <summary>
	/// Interaction logic for EditingWindow.xaml
	/// </summary>
	public partial class EditingWindow : Window
	{
		public EditingWindow()
		{
			InitializeComponent();
		}
	}
}
