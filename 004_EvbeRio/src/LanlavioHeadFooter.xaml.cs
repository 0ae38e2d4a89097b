/*
 * Header and footer options dialog that keeps every choice in one registry key under the current
 * user. Each combo box change handler stores the selected item's Tag string together with its
 * index. WindowLoaded reads the indices back, using fixed defaults when a value is missing, and
 * WindowClosed saves all indices and the free text again whichever way the window is closed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace EvbeRio
{
	/// <summary>
	/// Interaction logic for LanlavioHeadFooter.xaml
	/// </summary>
	public partial class LanlavioHeadFooter : Window
	{
		public LanlavioHeadFooter()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Shared pattern of every change handler: the selected ComboBoxItem's Tag, read as a
		/// string, goes under one value name, and the selected position goes as a DWord under the
		/// same name ending in Index.
		/// </summary>
		private void numberBoxChanged (object sender, SelectionChangedEventArgs e)
		{
			ComboBox combo = (ComboBox)sender;
			ComboBoxItem item = (ComboBoxItem)combo.SelectedValue;
			string output = (string)item.Tag;
			// CreateSubKey opens the key or creates it; when it yields null the handler returns
			// without writing anything.
			RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");
			if (key == null) {
				return;
			}
			key.SetValue ("PageNumber", output, RegistryValueKind.String);
			key.SetValue ("PageNumberIndex", numberBox.SelectedIndex, RegistryValueKind.DWord);
		}
		
		private void dateBoxChanged (object sender, SelectionChangedEventArgs e)
		{
			ComboBox combo = (ComboBox)sender;
			ComboBoxItem item = (ComboBoxItem)combo.SelectedValue;
			string output = (string)item.Tag;
			RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");
			if (key == null) {
				return;
			}
			key.SetValue ("DateTime", output, RegistryValueKind.String);
			key.SetValue ("DateTimeIndex", dateBox.SelectedIndex, RegistryValueKind.DWord);
		}
		
		private void fileBoxChanged (object sender, SelectionChangedEventArgs e)
		{
			ComboBox combo = (ComboBox)sender;
			ComboBoxItem item = (ComboBoxItem)combo.SelectedValue;
			string output = (string)item.Tag;
			RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");
			if (key == null) {
				return;
			}
			key.SetValue ("FileName", output, RegistryValueKind.String);
			key.SetValue ("FileNameIndex", fileBox.SelectedIndex, RegistryValueKind.DWord);
		}
		
		private void userBoxChanged (object sender, SelectionChangedEventArgs e)
		{
			ComboBox combo = (ComboBox)sender;
			ComboBoxItem item = (ComboBoxItem)combo.SelectedValue;
			string output = (string)item.Tag;
			RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");
			if (key == null) {
				return;
			}
			key.SetValue ("UserDefined", output, RegistryValueKind.String);	
			key.SetValue ("UserDefinedIndex", userBox.SelectedIndex, RegistryValueKind.DWord);	
		}
		
		/// <summary>
		/// Close raises the Closed event, so WindowClosed writes the user text a second time,
		/// together with all the indices.
		/// </summary>
		private void OkButtonClicked (object sender, RoutedEventArgs e)
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");
			if (key == null) {
				return;
			}
			key.SetValue ("UserString", userText.Text, RegistryValueKind.String);
			Close();
		}
		
		/// <summary>
		/// Setting SelectedIndex to a different value raises SelectionChanged, so restoring the
		/// indices here also rewrites each Tag value through the change handlers.
		/// </summary>
		private void WindowLoaded (object sender, RoutedEventArgs e)
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");
			if (key == null) {
				return;
			}
			// Defaults when nothing is stored: page number 3, date 6, file name 1, user defined 4,
			// style 0, number style 1. DWord values come back as int, so the casts hold for values
			// these handlers wrote.
			numberBox.SelectedIndex = (int)key.GetValue ("PageNumberIndex", 3);
			dateBox.SelectedIndex = (int)key.GetValue ("DateTimeIndex", 6);
			fileBox.SelectedIndex = (int)key.GetValue ("FileNameIndex", 1);
			userBox.SelectedIndex = (int)key.GetValue ("UserDefinedIndex", 4);			
			userText.Text = (string)key.GetValue ("UserString", "Syreren Eldatra Brisator");	
			styleBox.SelectedIndex = (int)key.GetValue ("StyleIndex", 0);
			numStyleBox.SelectedIndex = (int)key.GetValue ("NumberStyleIndex", 1);			
		}
		
		/// <summary>
		/// Only indices and the user text are saved here; the Tag strings were already written by
		/// the change handlers at the moment each selection changed.
		/// </summary>
		private void WindowClosed (object sender, EventArgs e)
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");
			if (key == null) {
				return;
			}
			key.SetValue ("UserString", userText.Text, RegistryValueKind.String);
			key.SetValue ("UserDefinedIndex", userBox.SelectedIndex, RegistryValueKind.DWord);	
			key.SetValue ("FileNameIndex", fileBox.SelectedIndex, RegistryValueKind.DWord);	
			key.SetValue ("DateTimeIndex", dateBox.SelectedIndex, RegistryValueKind.DWord);	
			key.SetValue ("PageNumberIndex", numberBox.SelectedIndex, RegistryValueKind.DWord);	
			key.SetValue ("StyleIndex", styleBox.SelectedIndex, RegistryValueKind.DWord);	
			key.SetValue ("NumberStyleIndex", numStyleBox.SelectedIndex, RegistryValueKind.DWord);	
		}
		
		/// <summary>
		/// Same pattern, but the Tag goes under StyleHF, while the index goes under StyleIndex, the
		/// name WindowLoaded and WindowClosed use.
		/// </summary>
		private void styleBoxChanged (object sender, SelectionChangedEventArgs e)
		{
			ComboBox combo = (ComboBox)sender;
			ComboBoxItem item = (ComboBoxItem)combo.SelectedValue;
			string output = (string)item.Tag;
			RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");
			if (key == null) {
				return;
			}
			key.SetValue ("StyleHF", output, RegistryValueKind.String);	
			key.SetValue ("StyleIndex", styleBox.SelectedIndex, RegistryValueKind.DWord);	
		}
		
		/// <summary>
		/// The index is stored as NumberStyleIndex, matching the name that WindowLoaded reads back
		/// and WindowClosed writes.
		/// </summary>
		private void numStyleChanged (object sender, SelectionChangedEventArgs e)
		{
			ComboBox combo = (ComboBox)sender;
			ComboBoxItem item = (ComboBoxItem)combo.SelectedValue;
			string output = (string)item.Tag;
			RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");
			if (key == null) {
				return;
			}
			key.SetValue ("NumberStyle", output, RegistryValueKind.String);	
			key.SetValue ("NumberStyleIndex", numStyleBox.SelectedIndex, RegistryValueKind.DWord);
		}
	}
}
