using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace SelbeTix
{
    /// <summary>
    /// Interaction logic for FileAssociationsDialog.xaml
    /// Each checked extension is given to this program for the current user under
    /// HKCU\Software\Classes with the ProgID "SelbeTix" + extension (e.g. SelbeTix.dxaml). Its
    /// Open verb passes the file to the editor and its Print verb uses the "-p" switch.
    /// Unchecking an extension that points to SelbeTix removes the association.
    /// </summary>
    public partial class FileAssociationsDialog : Window
    {
        private const string ClassesKey = @"Software\Classes\";

        [DllImport("shell32.dll")]
        private static extern void SHChangeNotify(int eventId, uint flags, IntPtr item1, IntPtr item2);
        private const int SHCNE_ASSOCCHANGED = 0x08000000;

        public FileAssociationsDialog()
        {
            InitializeComponent();
            foreach (CheckBox box in extensionPanel.Children)
            {
                box.IsChecked = IsAssociated((string)box.Tag);
            }
        }

        private static string ProgId(string extension)
        {
            return "SelbeTix" + extension;
        }

        private static bool IsAssociated(string extension)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ClassesKey + extension))
            {
                return key != null && ProgId(extension).Equals(key.GetValue("") as string);
            }
        }

        private void OkClick(object sender, RoutedEventArgs e)
        {
            string exe = Assembly.GetExecutingAssembly().Location;
            foreach (CheckBox box in extensionPanel.Children)
            {
                string extension = (string)box.Tag;
                string progId = ProgId(extension);
                if (box.IsChecked == true)
                {
                    // The description is the check box text after the extension.
                    string description = ((string)box.Content).Substring(extension.Length + 3);
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ClassesKey + progId))
                    {
                        key.SetValue("", description);
                        using (RegistryKey icon = key.CreateSubKey("DefaultIcon"))
                            icon.SetValue("", "\"" + exe + "\",0");
                        using (RegistryKey open = key.CreateSubKey(@"shell\open\command"))
                            open.SetValue("", "\"" + exe + "\" \"%1\"");
                        using (RegistryKey print = key.CreateSubKey(@"shell\print\command"))
                            print.SetValue("", "\"" + exe + "\" -p \"%1\"");
                    }
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ClassesKey + extension))
                    {
                        key.SetValue("", progId);
                    }
                }
                else if (IsAssociated(extension))
                {
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ClassesKey + extension, true))
                    {
                        key.DeleteValue("", false);
                    }
                    Registry.CurrentUser.DeleteSubKeyTree(ClassesKey + progId, false);
                }
            }
            // Lets Explorer pick up the new icons and verbs.
            SHChangeNotify(SHCNE_ASSOCCHANGED, 0, IntPtr.Zero, IntPtr.Zero);
            DialogResult = true;
        }
    }
}
