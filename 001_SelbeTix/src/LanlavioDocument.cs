using System;
using System.IO;
using System.Windows;
using Microsoft.Win32;

namespace SelbeTix
{
	/// <summary>
	/// The editor's document: the file name and the text read from or written to it.
	/// The editor shows the content by the file's extension (LanlavioEditor SetExtension)
	/// and writes it by extension (LanlavioEditor SaveFileAs, SerializeAs).
	/// </summary>
	class LanlavioDocument
	{
		private const string OpenFilter = "All Documents|*.txt;*.rtf;*.doc;*.dan;*.danx;*.dxaml;*.xaml;*.xps" +
			"|Text Document (*.txt)|*.txt|Rich Text Format (*.rtf)|*.rtf|Word Document (*.doc)|*.doc" +
			"|Lanlavio Document (*.dan)|*.dan|Lanlavio XML Document (*.danx)|*.danx|XAML Package (*.dxaml)|*.dxaml" +
			"|Flow Document (*.xaml)|*.xaml|XPS Document (*.xps)|*.xps|All Files (*.*)|*.*";
		private const string RichFilter = "Flow Document (*.xaml)|*.xaml|XAML Package (*.dxaml)|*.dxaml" +
			"|Rich Text Format (*.rtf)|*.rtf|Word Document (*.doc)|*.doc|Text Document (*.txt)|*.txt" +
			"|Word XML Document (*.xml)|*.xml|HTML Document (*.html)|*.html|XPS Document (*.xps)|*.xps";
		private const string PlainFilter = "Text Document (*.txt)|*.txt|All Files (*.*)|*.*";

		private string _fileName;
		private string _content;
		private bool _isDirty;
		private bool _isTextModeChanged;

		/// <summary>
		/// A new, empty document with no file yet.
		/// </summary>
		public LanlavioDocument()
		{
			_fileName = String.Empty;
			_content = String.Empty;
		}

		/// <summary>
		/// A document read from the given file (command line).
		/// </summary>
		public LanlavioDocument(string fileName)
		{
			_fileName = Path.GetFullPath(fileName);
			_content = ReadContent(_fileName);
		}

		/// <summary>
		/// The text of the file: plain text, RTF (.rtf, .doc, .dan) or XAML (.danx).
		/// Null when the file could not be read.
		/// </summary>
		public string Content
		{
			get { return _content; }
			set { _content = value; }
		}

		/// <summary>
		/// Full path of the file; empty for a new document.
		/// </summary>
		public string FileName
		{
			get { return _fileName; }
		}

		/// <summary>
		/// The window title: the file's name without extension, or "Untitled".
		/// </summary>
		public string DisplayName
		{
			get
			{
				string name = (_fileName.Length == 0) ? "Untitled" : Path.GetFileNameWithoutExtension(_fileName);
				return name + " - SelbeTix";
			}
		}

		/// <summary>
		/// True when the content changed since it was opened or saved.
		/// </summary>
		public bool IsDirty
		{
			get { return _isDirty; }
			set { _isDirty = value; }
		}

		/// <summary>
		/// True when the text mode was switched, so the next Save asks for a new file.
		/// </summary>
		public bool IsTextModeChanged
		{
			get { return _isTextModeChanged; }
			set { _isTextModeChanged = value; }
		}

		/// <summary>
		/// Asks for a file and reads it. False when cancelled or unreadable.
		/// </summary>
		public bool Open()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = OpenFilter;
			if (dlg.ShowDialog() != true)
				return false;

			string content = ReadContent(dlg.FileName);
			if (content == null)
				return false;

			_fileName = dlg.FileName;
			_content = content;
			_isDirty = false;
			return true;
		}

		/// <summary>
		/// Writes the document to its file, or asks for one when it has none yet.
		/// </summary>
		public bool Save()
		{
			if (_fileName.Length == 0)
				return SaveNew();

			Editor.SaveFileAs(_fileName);
			_isDirty = false;
			return true;
		}

		/// <summary>
		/// Asks for a new file name (formats of the current text mode) and writes the
		/// document there; it then belongs to that file. False when cancelled.
		/// </summary>
		public bool SaveNew()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = (App.CurrentEditingMode == EditingMode.Rich) ? RichFilter : PlainFilter;
			if (dlg.ShowDialog() != true)
				return false;

			_fileName = dlg.FileName;
			Editor.SaveFileAs(_fileName);
			_isDirty = false;
			return true;
		}

		/// <summary>
		/// Save Other / Convert: writes a copy of the rich document in another format.
		/// The document keeps its own file.
		/// </summary>
		public void SaveOther()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = RichFilter;
			if (dlg.ShowDialog() == true)
				Editor.SerializeAs(dlg.FileName);
		}

		private static LanlavioApp App
		{
			get { return (LanlavioApp)Application.Current; }
		}

		private static LanlavioEditor Editor
		{
			get { return App.editor; }
		}

		private static string ReadContent(string fileName)
		{
			try {
				return File.ReadAllText(fileName);
			} catch (Exception ex) {
				MessageBox.Show("Cannot open the file. The file may already in use, " +
								"or it may be corrupt.\n\nReported error: " +
								ex.Message, "SelbeTix", MessageBoxButton.OK,
								MessageBoxImage.Warning);
				return null;
			}
		}
	}
}
