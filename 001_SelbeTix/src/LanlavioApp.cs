// LanlavioApp.cs
// Contains the definition for the LanlavioApp class
// and the main function for SelbeTix

using System;
using System.Linq;
using System.Windows;
using EvbeRio;

namespace SelbeTix
{
	/// <summary>
	/// Interaction logic for LanlavioApp.xaml
	/// </summary>
	public partial class LanlavioApp : Application
	{
		#region Private Members

		private EditingMode _currentEditingMode;

		#endregion

		#region Public Members

		/// <summary>
		/// The LanlavioEditor.
		/// </summary>
		public LanlavioEditor editor;

		/// <summary>
		/// The SelbeTix Splash screen.
		/// </summary>
		public Splash _splash; 

		/// <summary>
		/// Represents the current LanlavioEditor editing mode.
		/// </summary>
		public EditingMode CurrentEditingMode
		{
			get { return _currentEditingMode; }
			set { _currentEditingMode = value; }
		}

		#endregion


		protected override void OnStartup(StartupEventArgs e)
		{
			// Build a Splash screen.
			_splash = new Splash();
			_splash.Show();

			// Plain by default.
			CurrentEditingMode = EditingMode.Plain;

			// Build an Editor.
			editor = new LanlavioEditor();
			
			// Command line arguments present.
			if (e.Args.Length > 0) {
				string document = null;
				bool printCommand = false;
				
				foreach (string arg in e.Args) {
					// Each non-switch argument overwrites the document name, so the last file name
					// wins, and switches may come before or after it.
					GetFileArgs(ref document, ref printCommand, arg);
				}

				// The document is loaded before PrintArgs so that printing or showing uses it.
				SetDocument(document);
				PrintArgs(document, printCommand);
				
				// Returning skips the default show below, since PrintArgs already shows the editor
				// when not printing.
				return;
			}
			
			// Display the editor.
			editor.Show();
			// The splash stays open unless the editor actually became visible.
			if (editor.Visibility == Visibility.Visible)
				_splash.Close();
		}


		/// <summary>
		/// Builds a new LanlavioDocument from command line args if a
		/// valid file name was given.
		/// </summary>
		/// <param name="document">
		/// The file name of the document.
		/// </param>
		private void SetDocument(string document)
		{
			if (document != null) {
				editor.Document = new LanlavioDocument(document);
				if (editor.Visibility == Visibility.Visible)
					_splash.Close();
			}
		}


		/// <summary>
		/// Sets up and shuts down printing.
		/// </summary>
		/// <param name="document">
		/// The file name of the document.
		/// </param>
		/// <param name="printCommand">
		/// Boolean determining if you have selected the print command.
		/// </param>
		private void PrintArgs(string document, bool printCommand)
		{
			if (printCommand) {
				// Printing passes the registration check that every shown start passes; a failed
				// check closes the editor, and then nothing is printed.
				bool registered = true;
				editor.Closed += delegate { registered = false; };
				editor.checkSerialCommand();
				if(document != null && registered) {
					editor.SetUpPrintDialog();
					editor.PrintDocument();
				}
				
				// The print path exits without showing the editor, even when no file name was
				// given.
				Shutdown();
			} else {
				editor.Show();
				if(editor.Visibility == Visibility.Visible)
					_splash.Close();
			}
		}


		/// <summary>
		/// Sets up the arguments.
		/// </summary>
		/// <param name="document">
		/// The file name of the document.
		/// </param>
		/// <param name="printCommand">
		/// Boolean determining if you have selected the print command.
		/// </param>
		/// <param name="arg">
		/// Command line argument.
		/// </param>
		private static void GetFileArgs(ref string document, ref bool printCommand, string arg)
		{
			// Switch arguments.
			if (arg[0] == '-' || arg[0] == '/') {
				if (arg.Length > 1) {
					// Only the character after the prefix is checked, so "-p", "/P" and "-print"
					// all turn on printing; any other switch is ignored.
					switch (arg[1]) {
						case 'p':
						case 'P':
							printCommand = true;
							break;
					}
				}
			} else {
				// There should just be one file argument.
				document = arg;
			}
		}
	}
}
