using System;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Xps.Packaging;

namespace SelbeTix
{
    /// <summary>
    /// Interaction logic for PropertiesDialog.xaml
    /// Shows and edits the core properties of the open XPS package. The package writes them to
    /// the file when it is closed.
    /// </summary>
    public partial class PropertiesDialog : Window
    {
        private PackageProperties _properties;

        public PropertiesDialog(XpsDocument xpsDocument)
        {
            InitializeComponent();
            _properties = xpsDocument.CoreDocumentProperties;
            titleBox.Text = _properties.Title;
            subjectBox.Text = _properties.Subject;
            creatorBox.Text = _properties.Creator;
            keywordsBox.Text = _properties.Keywords;
            descriptionBox.Text = _properties.Description;
        }

        // Only changed values are written, so OK on a read-only document with nothing changed
        // does not fail. A refused write closes the dialog and goes on to the editor.
        private void OkClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (titleBox.Text != (_properties.Title ?? "")) _properties.Title = titleBox.Text;
                if (subjectBox.Text != (_properties.Subject ?? "")) _properties.Subject = subjectBox.Text;
                if (creatorBox.Text != (_properties.Creator ?? "")) _properties.Creator = creatorBox.Text;
                if (keywordsBox.Text != (_properties.Keywords ?? "")) _properties.Keywords = keywordsBox.Text;
                if (descriptionBox.Text != (_properties.Description ?? "")) _properties.Description = descriptionBox.Text;
            }
            catch
            {
                Close();
                throw;
            }
            DialogResult = true;
        }
    }
}
