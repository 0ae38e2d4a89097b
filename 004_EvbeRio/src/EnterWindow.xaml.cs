/*
 * Registration dialog. It copies the name and company fields into scratch text boxes and derives
 * an 18-character uppercase key from them. It accepts only when the key field's text contains that
 * derived key, and then stores name, company and key under a current-user registry key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Win32;

namespace EvbeRio
{
	/// <summary>
	/// Interaction logic for EnterWindow.xaml
	/// </summary>
	public partial class EnterWindow : Window
	{
		public EnterWindow()
		{
			InitializeComponent();
		}
		
		private void Exit (object sender, RoutedEventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Order matters: the scratch boxes must be filled before the key is derived, and the key
		/// must be in box3 before SwitchString compares it; the key is derived even when a field is
		/// empty.
		/// </summary>
		private void ValidateCommand (object sender, RoutedEventArgs e)
		{
			TextBox box1, box2, box3;
			SetTextBox (out box1, out box2, out box3);
			GetStringBuilder (box1, box2, box3);
			SwitchString (box1, box2, box3);
		}

		/// <summary>
		/// An empty name or company stops with a warning before any key check; because Contains is
		/// used, extra text around the derived key in the entered field is still accepted.
		/// </summary>
		private void SwitchString (TextBox box1, TextBox box2, TextBox box3)
		{
			string message, caption = "Lanlavio Studio";
			if (nameBox.Text == "") {
				message = "Please enter your name";
				MessageBox.Show (message, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return;
			}
			if (companyBox.Text == "") {
				message = "Please enter your company name";
				MessageBox.Show (message, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return;
			}
			if (numberBox.Text.Contains (box3.Text)) {
				message = "Thank you for purchasing Lanlavio Studio, now you get full support from Syreren Eldatra Brisator. Please backup your registration data for use later if you re-install the software";
				MessageBox.Show (message, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
				// CreateSubKey opens the key or creates it; on null nothing is written and the
				// window stays open.
				RegistryKey key1 = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\Lanlavio Studio");
				if (key1 == null) {
					return;
				}	
				key1.SetValue("Name", box1.Text.ToString(), RegistryValueKind.String);
				key1.SetValue("Company", box2.Text.ToString(), RegistryValueKind.String);
				key1.SetValue("Key", box3.Text.ToString(), RegistryValueKind.String);
				Close();
				return;
			}
			message = "Sory, invalid registration data. Please try again";
			MessageBox.Show (message, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
		}
		
		/// <summary>
		/// Example with name "Al" and company "Co": _nam and _com are "2"; _in is 26 characters,
		/// four parts of 2, 8, 9 and 7; _fin joins a 42- and a 33-character copy, 75 in all, so
		/// _finb is "75" and _finc "7o5".
		/// </summary>
		private static void GetStringBuilder (TextBox box1, TextBox box2, TextBox box3)
		{
			string _nam, _com, _in, _fin, _finb, _finc, _out;
			int lenName = box1.Text.Length;
			_nam = lenName.ToString();
			int lenCom = box2.Text.Length;
			_com = lenCom.ToString();
			_in = box1.Text.ToLower() + "Brisator" + box2.Text.Insert(0, "Eldatra").ToLower() + "Syreren";
			_fin = _in.Insert(7, "Eldatra Brisator") + _in.Insert(3, "Syreren");
			_finb = _fin.Length.ToString();
			_finc = _finb.Insert(1, "o");
			_out = GetChar (_nam, _com, _fin, _finc);
			// The fixed words keep the GetChar result well past 18 characters, so Remove(18)
			// always has enough to keep the first 18.
			box3.Text = _out.ToUpperInvariant().Remove(18);			
		}

		/// <summary>
		/// The caller passes its _fin as _in and its _finc as _fin. Each Replace runs over the
		/// whole buffer in turn, so later ones rewrite earlier output: 'q' becomes 'a', then 'k',
		/// then 'r'. Uppercase letters pass unchanged, and each Insert index counts in the
		/// already-lengthened string.
		/// </summary>
		private static string GetChar (string _nam, string _com, string _in, string _fin)
		{
			StringBuilder builder = new StringBuilder();
			string outStr = builder.Append(_in)
				.Replace ('q', 'a').Replace('w', 'b').Replace('e', 'c').Replace('r', 'd').Replace('t', 'e').Replace('y', 'f')
				.Replace ('u', 'g').Replace('i', 'h').Replace('o', 'i').Replace('p', 'j').Replace('a', 'k').Replace('s', 'l')
				.Replace ('d', 'm').Replace('f', 'n').Replace('g', 'o').Replace('h', 'p').Replace('j', 'q').Replace('k', 'r')
				.Replace ('l', 's').Replace('z', 't').Replace('x', 'u').Replace('c', 'v').Replace('v', 'w').Replace('b', 'x')
				.Replace ('n', 'y').Replace('m', 'z').Replace(' ', 'f').Replace('_', '8').Replace('-', 'x').Replace('=', 'u')
				.Replace ('+', '1').Replace('@', 'w').Replace('<', 'e').Replace('>', 'z').Replace(',', 'd').Replace('.', 'a')
				.Replace ('"', '3').Replace('$', '7').Replace('&', 'q').Replace('*', 'c')				
				.Insert(7, _nam).Insert(3, _com).Insert(13, _fin).ToString();
			return (outStr);
		}
		
		/// <summary>
		/// The scratch boxes are not in the window; box3 starts empty until GetStringBuilder fills
		/// it.
		/// </summary>
		private void SetTextBox (out TextBox box1, out TextBox box2, out TextBox box3)
		{
			box1 = new TextBox();
			box2 = new TextBox();
			box3 = new TextBox();
			box1.Text = nameBox.Text;
			box2.Text = companyBox.Text;
		}
	}
}
