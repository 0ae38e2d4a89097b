using System.Windows;

namespace EvbeRio
{
	/// <summary>
	/// The splash screen shown while a program of the suite starts.
	/// </summary>
	public partial class Splash : Window
	{
		public Splash()
		{
			InitializeComponent();
		}
	}
}
