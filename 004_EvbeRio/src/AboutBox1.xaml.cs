using System.Reflection;
using System.Windows;

namespace EvbeRio
{
	/// <summary>
	/// Shows the product, version, copyright and company of the running program.
	/// </summary>
	public partial class AboutBox1 : Window
	{
		public AboutBox1()
		{
			InitializeComponent();
			// The entry assembly is the started program, so these details describe the program
			// even if this window lives in another assembly.
			Assembly assembly = Assembly.GetEntryAssembly();
			AssemblyProductAttribute product = (AssemblyProductAttribute)assembly.GetCustomAttribute(typeof(AssemblyProductAttribute));
			AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)assembly.GetCustomAttribute(typeof(AssemblyCopyrightAttribute));
			AssemblyCompanyAttribute company = (AssemblyCompanyAttribute)assembly.GetCustomAttribute(typeof(AssemblyCompanyAttribute));
			Title = "About " + assembly.GetName().Name;
			productLabel.Content = product == null ? assembly.GetName().Name : product.Product;
			versionLabel.Content = "Version " + assembly.GetName().Version;
			copyrightLabel.Content = copyright == null ? "" : copyright.Copyright;
			companyLabel.Content = company == null ? "" : company.Company;
		}

		private void OkButtonClicked(object sender, RoutedEventArgs e)
		{
			Close();
		}
	}
}
