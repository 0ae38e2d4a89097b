/*
 * Builds collapsible note panels and places them in whichever document the window is showing, and
 * copies picked media and picture files into folders under the user's Documents folder. Most
 * Do…Command handlers create an Expander holding a three-tab TabControl made of rich text boxes,
 * images, an ink canvas or a media grid taken from the window's resources. Most also copy the
 * document's colors onto the text and ink tabs. The Expander is then inserted at SelectionStart in
 * the rich text box, or appended in a new paragraph to the reader's document. The media builders
 * run a file dialog first and, when no media source results, restore their menu entries and drop
 * the note. The media pickers share one flow: read the element's previous path, let the user pick
 * a file, copy it through SetMediaDirectory and GetFreeFileName, point the element at the copy,
 * then delete the old stored file when its name differs.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Microsoft.Win32;
using System.IO.IsolatedStorage;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Speech;
using System.Speech.Recognition;
using System.Speech.Synthesis;
using System.Windows.Threading;
using System.Windows.Ink;
using System.Windows.Documents;
using System.Windows.Automation.Peers;
using System.Windows.Markup;
using System.Windows.Resources;


namespace EvbeRio
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
    //Expander

        void DoExpTextInkCommand(Object sender, ExecutedRoutedEventArgs e)
        {
           
            // The Expander is built the same way even when neither host is in textBoxHostingPanel.
            // In that case it is put nowhere, but the menu is still disabled and SetExpInkText
            // still runs.
            Expander expander = new Expander();
          
            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            TabItem tabItem3 = new TabItem();

            RichTextBox expText1 = new RichTextBox();
            RichTextBox expText2 = new RichTextBox();

            // The ink canvas comes from the window's resource dictionary under "ExpInkText".
            expInkText = (InkCanvas)_mainWindow.Resources["ExpInkText"];
            
            // The menu entry for this command is switched off once the note is built, and nothing
            // in this method turns it back on.
            _expTextInkMenu.IsEnabled = false;


            tabItem1.Header = "Text Note 1";
            tabItem2.Header = "Text Note 2";
            tabItem3.Header = "Ink Note";

            tabItem1.Content = expText1;
            tabItem2.Content = expText2;
            // The canvas taken from resources becomes the third tab's content and stays reachable
            // through the expInkText field after this method returns.
            tabItem3.Content = expInkText;


            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
     

            expander.Content = tabControl;
            // Every builder in this file passes its Expander to SetExpanderShadow before inserting
            // it into a document.
            SetExpanderShadow(expander);

            // The rich text box is checked first, so if both hosts were children of the panel the
            // note would go into the rich text box.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Both text notes take the document's background and foreground. InkCanvas has no
                // Foreground, so the ink tab only gets the background.
                expText1.Background = _richTextBox.Document.Background;
                expText1.Foreground = _richTextBox.Document.Foreground;
                expText2.Background = _richTextBox.Document.Background;
                expText2.Foreground = _richTextBox.Document.Foreground;
                expInkText.Background = _richTextBox.Document.Background;


                FlowDocument curDoc = _richTextBox.Document;
                // An InlineUIContainer built with a TextPointer inserts itself at that position,
                // so the new object need not be kept. The position lies SelectionStart symbols
                // past ContentStart, and element edges count as symbols as well as characters; for
                // example, a SelectionStart of 12 places the note 12 symbols in.
                new InlineUIContainer(expander, curDoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument curDoc = _docReader.Document;
                expText1.Background = curDoc.Background;
                expText1.Foreground = curDoc.Foreground;
                expText2.Background = curDoc.Background;
                expText2.Foreground = curDoc.Foreground;
                expInkText.Background = curDoc.Background;

            
                // For the reader, the note always goes at the end: a new paragraph is appended
                // after the last block, and the Expander, wrapped by InlineCollection.Add, is its
                // only inline.
                Paragraph doc = new Paragraph();
                curDoc.Blocks.Add(doc);
                doc.Inlines.Add(expander);
            }
            
            // SetExpInkText runs after the insertion attempt, including when neither host was
            // found.
            SetExpInkText();
          
        }

        /// <summary>
        /// Builds two text tabs and a picture tab. No menu is disabled here, and the note is
        /// inserted after GetImage1 returns, with no check on the image it set.
        /// </summary>
        void DoExpTextImageCommand(Object sender, ExecutedRoutedEventArgs e)
        {

            Expander expander = new Expander();
            
            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            TabItem tabItem3 = new TabItem();

            RichTextBox expText1 = new RichTextBox();
            RichTextBox expText2 = new RichTextBox();

           // _image1 is a field, so each call points it at a new Image. An Image created by an
           // earlier call stays in its own note's tab.
           _image1 = new Image();


            
            tabItem1.Header = "Text Note 1";
            tabItem2.Header = "Text Note 2";
            tabItem3.Header = "Image";

            tabItem1.Content = expText1;
            tabItem2.Content = expText2;
            tabItem3.Content = _image1;


            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
           
          

            expander.Content = tabControl;
            SetExpanderShadow(expander);
            // GetImage1 gets the new Image while the note is still detached, before it is placed
            // in any document.
            GetImage1(_image1);
            
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                expText1.Background = _richTextBox.Document.Background;
                expText1.Foreground = _richTextBox.Document.Foreground;
                expText2.Background = _richTextBox.Document.Background;
                expText2.Foreground = _richTextBox.Document.Foreground;
      

                FlowDocument curDoc = _richTextBox.Document;
                new InlineUIContainer(expander, curDoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument curDoc = _docReader.Document;
                expText1.Background = curDoc.Background;
                expText1.Foreground = curDoc.Foreground;
                expText2.Background = curDoc.Background;
                expText2.Foreground = curDoc.Foreground;

                
                Paragraph doc = new Paragraph();
                curDoc.Blocks.Add(doc);
                doc.Inlines.Add(expander);
            }

         
            
        }

       /// <summary>
       /// Unlike the text-and-image builder, this one inserts the note only when a media source was
       /// set.
       /// </summary>
       void DoExpTextMediaCommand(Object sender, ExecutedRoutedEventArgs e)
        {

            Expander expander = new Expander();

            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            TabItem tabItem3 = new TabItem();

            RichTextBox expText1 = new RichTextBox();
            RichTextBox expText2 = new RichTextBox();

            // Five objects come from resources: the Grid shown in the media tab, two buttons, the
            // MediaElement and a speed Slider. Each is stored in a field before the argument-less
            // SetUIExpMediaText runs.
            expGridText = (Grid)_mainWindow.Resources["ExpGridText"];
            // The grid behind the media is set to black on every call, whatever the resource
            // defined.
            expGridText.Background = Brushes.Black;

            buttonExpText = (Button)_mainWindow.Resources["ButtonExpText"];

            changeExpText = (Button)_mainWindow.Resources["ChangeExpText"];

            expMediaText = (MediaElement)_mainWindow.Resources["ExpMediaText"];

            expSpeedText = (Slider)_mainWindow.Resources["ExpSpeedText"];
            SetUIExpMediaText();


            tabItem1.Header = "Text Note 1";
            tabItem2.Header = "Text Note 2";
            tabItem3.Header = "Media";
            
            tabItem1.Content = expText1;
            tabItem2.Content = expText2;
            tabItem3.Content = expGridText;
           
            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
           

            expander.Content = tabControl;
            SetExpanderShadow(expander);
            
            // The menu entry is swapped for its reverse entry before the file is chosen. This
            // swap is undone when the method returns early below.
            _expTextMediaMenu.IsEnabled = false;
            // Hidden keeps the entry's layout space while the reverse entry is shown.
            _expTextMediaMenu.Visibility = Visibility.Hidden;
            _expTextMediaMenuRev.Visibility = Visibility.Visible;
         
            // GetMediaExpText shows the file dialog. On OK it copies the file and sets
            // expMediaText.Source; on cancel it leaves Source as it was.
            GetMediaExpText(expMediaText);

            // A null Source here means no media was set. The menu swap is reversed, with the
            // reverse entry Collapsed rather than Hidden so it gives up its layout space, and the
            // method returns before insertion and before SetExpMediaText.
            if (expMediaText.Source == null)
            {
                _expTextMediaMenu.IsEnabled = true;
                _expTextMediaMenu.Visibility = Visibility.Visible;
                _expTextMediaMenuRev.Visibility = Visibility.Collapsed;
                return;
            }

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                expText1.Background = _richTextBox.Document.Background;
                expText1.Foreground = _richTextBox.Document.Foreground;
                expText2.Background = _richTextBox.Document.Background;
                expText2.Foreground = _richTextBox.Document.Foreground;
               

                FlowDocument curDoc = _richTextBox.Document;
                new InlineUIContainer(expander, curDoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument curDoc = _docReader.Document;
                expText1.Background = curDoc.Background;
                expText1.Foreground = curDoc.Foreground;
                expText2.Background = curDoc.Background;
                expText2.Foreground = curDoc.Foreground;
              

           
                Paragraph doc = new Paragraph();
                curDoc.Blocks.Add(doc);
                doc.Inlines.Add(expander);
            }
            // SetExpMediaText is reached only after the media check passed.
            SetExpMediaText();
        }

        /// <summary>
        /// Both pictures are requested, first image then second, before insertion. Only the ink tab
        /// takes the document's background, because the picture tabs have no colors to match.
        /// </summary>
        void DoExpImageInkCommand(Object sender, ExecutedRoutedEventArgs e)
        {

            Expander expander = new Expander();
           
            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            TabItem tabItem3 = new TabItem();
   
            // Both image fields are replaced by new Image objects, so afterwards they refer to
            // this note's first two tabs.
            _image1 = new Image();
            _image2 = new Image();
            expInkImage = (InkCanvas)_mainWindow.Resources["ExpInkImage"];
            
            // As with the text-and-ink builder, the menu is disabled and this method never
            // re-enables it.
            _expImageInkMenu.IsEnabled = false;
          

            tabItem1.Header = "Image 1";
            tabItem2.Header = "Image 2";
            tabItem3.Header = "Ink Note";

            tabItem1.Content = _image1;
            tabItem2.Content = _image2;
            tabItem3.Content = expInkImage;


            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);

            expander.Content = tabControl;
            SetExpanderShadow(expander);
            GetImage1(_image1);
            GetImage2(_image2);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                expInkImage.Background = _richTextBox.Document.Background;
     
                FlowDocument curDoc = _richTextBox.Document;
                new InlineUIContainer(expander, curDoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument curDoc = _docReader.Document;
                expInkImage.Background = curDoc.Background;

                Paragraph doc = new Paragraph();
                curDoc.Blocks.Add(doc);
                doc.Inlines.Add(expander);
            }

            // SetExpInkImage runs after the insertion attempt, whether or not a host was found.
            SetExpInkImage();
          
        }

        /// <summary>
        /// Same layout as the image-and-ink builder, but the third tab is a single rich text note.
        /// No menu is disabled, and nothing runs after insertion.
        /// </summary>
        void DoExpImageTextCommand(Object sender, ExecutedRoutedEventArgs e)
        {

            Expander expander = new Expander();

            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            TabItem tabItem3 = new TabItem();

            _image1 = new Image();
            _image2 = new Image();
            RichTextBox expText1 = new RichTextBox();


            tabItem1.Header = "Image 1";
            tabItem2.Header = "Image 2";
          
            tabItem3.Header = "Text Note";

            tabItem1.Content = _image1;
            tabItem2.Content = _image2;
            tabItem3.Content = expText1;
           

            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);
           

            expander.Content = tabControl;
            SetExpanderShadow(expander);
            GetImage1(_image1);
            GetImage2(_image2);

            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                // Only the one text note copies the document's background and foreground.
                expText1.Background = _richTextBox.Document.Background;
                expText1.Foreground = _richTextBox.Document.Foreground;
       

                FlowDocument curDoc = _richTextBox.Document;
                new InlineUIContainer(expander, curDoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument curDoc = _docReader.Document;
                expText1.Background = curDoc.Background;
                expText1.Foreground = curDoc.Foreground;
       

                Paragraph doc = new Paragraph();
                curDoc.Blocks.Add(doc);
                doc.Inlines.Add(expander);
            }
        }

        /// <summary>
        /// Two picture tabs plus the media grid. The note is dropped when no media is chosen, as in
        /// the text-and-media builder.
        /// </summary>
        void DoExpImageMediaCommand(Object sender, ExecutedRoutedEventArgs e)
        {

            Expander expander = new Expander();

            TabControl tabControl = new TabControl();
            TabItem tabItem1 = new TabItem();
            TabItem tabItem2 = new TabItem();
            TabItem tabItem3 = new TabItem();
            _image1 = new Image();
            _image2 = new Image();
            
            // Same resource fetching as the text-and-media builder, but from the image-specific
            // keys and fields, before the argument-less SetUIExpMediaImage runs.
            expGridImage = (Grid)_mainWindow.Resources["ExpGridImage"];
            expGridImage.Background = Brushes.Black;

            buttonExpImage = (Button)_mainWindow.Resources["ButtonExpImage"];

            changeExpImage = (Button)_mainWindow.Resources["ChangeExpImage"];

            expMediaImage = (MediaElement)_mainWindow.Resources["ExpMediaImage"];

            expSpeedImage = (Slider)_mainWindow.Resources["ExpSpeedImage"];
            SetUIExpMediaImage();

            tabItem1.Header = "Image 1";
            tabItem2.Header = "Image 2";
           
            tabItem3.Header = "Media";

            tabItem1.Content = _image1;
            tabItem2.Content = _image2;
            tabItem3.Content = expGridImage;
          

            tabControl.Items.Add(tabItem1);
            tabControl.Items.Add(tabItem2);
            tabControl.Items.Add(tabItem3);


            expander.Content = tabControl;
            SetExpanderShadow(expander);
            // The menu is swapped before the three file dialogs run, and swapped back when no
            // media gets chosen.
            _expImageMediaMenu.IsEnabled = false;
            _expImageMediaMenu.Visibility = Visibility.Hidden;
            _expImageMediaMenuRev.Visibility = Visibility.Visible;

            // Both picture requests run before the media dialog. If the media is then cancelled,
            // the note is dropped after those requests have already run.
            GetImage1(_image1);
            GetImage2(_image2);
            GetMediaExpImage(expMediaImage);

            // Same rollback as the text-and-media builder: restore the entry, collapse its
            // reverse, and return without inserting.
            if (expMediaImage.Source == null)
            {
                _expImageMediaMenu.IsEnabled = true;
                _expImageMediaMenu.Visibility = Visibility.Visible;
                _expImageMediaMenuRev.Visibility = Visibility.Collapsed;
                return;
            }

            // No document colors are copied here, since none of this note's tabs are text or ink.
            if (textBoxHostingPanel.Children.Contains(_richTextBox))
            {
                FlowDocument curDoc = _richTextBox.Document;
                new InlineUIContainer(expander, curDoc.ContentStart.GetPositionAtOffset(SelectionStart));
            }
            else if (textBoxHostingPanel.Children.Contains(_docReader))
            {
                FlowDocument curDoc = _docReader.Document;

                Paragraph doc = new Paragraph();
                curDoc.Blocks.Add(doc);
                doc.Inlines.Add(expander);
            }
            // SetExpMediaImage runs only after the media check passed.
            SetExpMediaImage();

        }

        void DoExpMediaInkCommand(Object sender, ExecutedRoutedEventArgs e)
        {
        }

        void DoExpMediaTextCommand(Object sender, ExecutedRoutedEventArgs e)
        {
        }

        void DoExpMediaImageCommand(Object sender, ExecutedRoutedEventArgs e)
        {
        }

        public void ResetMedia()
        {
        }

        /// <summary>
        /// Copies the file picked in openDlg into a Pictures subfolder of the Documents folder and
        /// returns the path the copy is meant to have. The name is the text after the last
        /// backslash; for example, C:\Photos\cat.png gives cat.png and a result ending in
        /// /Pictures/cat.png. The path is returned even when the copy fails, because both the
        /// directory creation and the copy swallow every exception.
        /// </summary>
        private string SetImageDirectory(OpenFileDialog openDlg)
        {

            string filepath = openDlg.FileName;
            int i = filepath.LastIndexOf('\\') + 1;
            string fileName = filepath.Substring(i);

            string _fileTitle = fileName.Remove(fileName.LastIndexOf('.')) + " - ";


            // SpecialFolder.Personal resolves to the user's Documents folder. The path mixes its
            // backslashes with forward slashes, which Windows file APIs accept.
            string destPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/Lanlavio Resources/Pictures";
            try
            {
                // CreateDirectory does nothing when the folder already exists, so calling it every
                // time is harmless.
                System.IO.Directory.CreateDirectory(destPath);
            }
            catch
            {
            }


            try
            {
                // File.Copy does not overwrite. If a different file of the same name is already
                // there, a numbered name is used so the chosen file is still copied.
                fileName = GetFreeFileName(destPath, fileName, openDlg.FileName);
                System.IO.File.Copy(openDlg.FileName, destPath + "/" + fileName);
            }
            catch
            {
            }

            // Built from the possibly renumbered fileName, so the caller gets the numbered name
            // when GetFreeFileName chose one.
            string destLocation = destPath + "/" + fileName;
            return destLocation;
        }

        /// <summary>
        /// Same as SetImageDirectory but targets a Multimedia subfolder. The media pickers cut the
        /// returned path at its last '/' to learn the stored file name.
        /// </summary>
        private string SetMediaDirectory(OpenFileDialog openDlg)
        {
            string filepath = openDlg.FileName;
            int i = filepath.LastIndexOf('\\') + 1;
            string fileName = filepath.Substring(i);

            string _fileTitle = fileName.Remove(fileName.LastIndexOf('.')) + " - ";

            string destPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/Lanlavio Resources/Multimedia";
            try
            {
                System.IO.Directory.CreateDirectory(destPath);
            }
            catch
            {
            }


            try
            {
                // If the picked file already sits in the Multimedia folder, GetFreeFileName
                // returns its own name. File.Copy then throws because the target exists, and the
                // swallowed exception leaves the returned path pointing at that existing file.
                fileName = GetFreeFileName(destPath, fileName, openDlg.FileName);
                System.IO.File.Copy(openDlg.FileName, destPath + "/" + fileName);
            }
            catch
            {
            }

            string destLocation = destPath + "/" + fileName;
            return destLocation;

        }

        /// <summary>
        /// Returns a name in destPath that is free, or that already is the source file itself.
        /// </summary>
        private string GetFreeFileName(string destPath, string fileName, string sourcePath)
        {
            string name = fileName;
            int n = 1;
            // Stops at the first name that is unused, or that resolves to sourcePath itself after
            // GetFullPath normalizes both paths, compared ignoring case. Example: copying
            // D:\a\cat.png when cat.png and cat - 1.png already exist gives cat - 2.png.
            while (System.IO.File.Exists(destPath + "/" + name) && !string.Equals(System.IO.Path.GetFullPath(destPath + "/" + name), System.IO.Path.GetFullPath(sourcePath), StringComparison.OrdinalIgnoreCase))
            {
                // Each candidate is built from the original fileName, not the previous candidate,
                // so numbers do not pile up: cat - 1.png, then cat - 2.png.
                name = System.IO.Path.GetFileNameWithoutExtension(fileName) + " - " + n + System.IO.Path.GetExtension(fileName);
                n++;
            }
            return name;
        }

        /// <summary>
        /// Deletes the named file from the Multimedia folder. File.Delete does not throw for a
        /// missing file, and any other failure, such as the file being in use, is swallowed.
        /// </summary>
        private void DeleteMedia(string mtitle)
        {
            try
            {
               
                string photoPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/Lanlavio Resources/Multimedia";
                System.IO.File.Delete(photoPath + "/" + mtitle);
            }
            catch
            {
            }
        }

        //////////////Video bruh/////////////
        private void GetVideoBrush(MediaElement _mElement)
        {
            // Replaces _mElement's media. The previous path comes from GetOldVideoBrush, the
            // chosen file is copied into the Multimedia folder, the element is pointed at the
            // copy, and the previously stored file is deleted when its name differs.
            string OldPath; string OldTitle;
            GetOldVideoBrush(_mElement, out OldPath, out OldTitle);

            // Whatever OldTitle came back is replaced by the text after the last '/' of OldPath.
            // With no '/', the index is -1 + 1 = 0 and the whole path is used.
            int l = OldPath.LastIndexOf('/') + 1;
            OldTitle = OldPath.Substring(l);
            
            OpenFileDialog openDlg = new OpenFileDialog();
            // A display name followed by one semicolon-separated pattern list forms a single
            // filter entry, so the dialog offers one choice covering every listed extension.
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            // ShowDialog returns bool?, so comparing with true treats both false and null as no
            // choice, and nothing changes.
            if (openDlg.ShowDialog() == true)
            {
                // The TextBox holds FileName only for the emptiness test below and is used for
                // nothing else.
                TextBox fp = new TextBox();
                fp.Text = openDlg.FileName;
                try
                {
                    if (fp.Text != "")
                    {
                        // Copying, setting Source and deleting share one try with an empty catch.
                        // A failure after Source is set leaves the element on the new file and
                        // keeps the old one.
                        string p = SetMediaDirectory(openDlg);
                        
                        // Source points at the copy in the Multimedia folder, not at the file the
                        // user picked.
                        _mElement.Source = new Uri(p, UriKind.RelativeOrAbsolute);

                        int i = p.LastIndexOf('/') + 1;
                        string mTitle = p.Substring(i);

                        // Contains is a substring test, so the old file is deleted unless the new
                        // stored name equals it or appears inside it. Example: stored song.mp3 and
                        // picked clip.mp4 deletes song.mp3. Picking another song.mp3 from
                        // elsewhere stores song - 1.mp3, which differs, so the old song.mp3 is
                        // deleted as well.
                        if (OldTitle.Contains(mTitle) == false)
                        {
                            DeleteMedia(OldTitle);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private void GetMediaExpAll(MediaElement expMediaAll)
        {
            // Same replace, copy and delete flow as GetVideoBrush, for expMediaAll, with the
            // previous path taken from GetOldMediaExpAll.
            string OldPath; string OldTitle;
            GetOldMediaExpAll(expMediaAll, out OldPath, out OldTitle);

            int l = OldPath.LastIndexOf('/') + 1;
            OldTitle = OldPath.Substring(l);

            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (openDlg.ShowDialog() == true)
            {
                TextBox fp = new TextBox();
                fp.Text = openDlg.FileName;
                try
                {
                    if (fp.Text != "")
                    {
                        string p = SetMediaDirectory(openDlg);
                        // The path from SetMediaDirectory is absolute, so RelativeOrAbsolute
                        // yields an absolute file URI.
                        expMediaAll.Source = new Uri(p, UriKind.RelativeOrAbsolute);

                        // SetMediaDirectory builds p as folder plus "/" plus the stored name, so
                        // the text after the last '/' is that name.
                        int i = p.LastIndexOf('/') + 1;
                        string mTitle = p.Substring(i);

                        if (OldTitle.Contains(mTitle) == false)
                        {
                            DeleteMedia(OldTitle);
                        }
                    }
                }
                catch
                {
                }
            }
        }

            private void GetMediaAll(MediaElement mediaAll)
        {
            string OldPath; string OldTitle;
            // Same flow for mediaAll, with the previous path from GetOldMediaAll.
            GetOldMediaAll(mediaAll, out OldPath, out OldTitle);

            int l = OldPath.LastIndexOf('/') + 1;
            OldTitle = OldPath.Substring(l);

             OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (openDlg.ShowDialog() == true)
            {
                TextBox fp = new TextBox();
                fp.Text = openDlg.FileName;
                try
                {
                    if (fp.Text != "")
                    {
                        // Source is set only after the copy attempt, and the copy path is returned
                        // even if the copy itself failed.
                        string p = SetMediaDirectory(openDlg);
                        mediaAll.Source = new Uri(p, UriKind.RelativeOrAbsolute);

                        int i = p.LastIndexOf('/') + 1;
                        string mTitle = p.Substring(i);

                        if (OldTitle.Contains(mTitle) == false)
                        {
                            DeleteMedia(OldTitle);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private void GetMediaExpImage(MediaElement expMediaImage)
        {
            string OldPath; string OldTitle;
            // Called by DoExpImageMediaCommand. A cancelled dialog leaves expMediaImage.Source
            // unchanged, and that command then tests it for null.
            GetOldMediaExpImage(expMediaImage, out OldPath, out OldTitle);

            int l = OldPath.LastIndexOf('/') + 1;
            OldTitle = OldPath.Substring(l);

            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (openDlg.ShowDialog() == true)
            {
                TextBox fp = new TextBox();
                fp.Text = openDlg.FileName;
                try
                {
                    if (fp.Text != "")
                    {
                        string p = SetMediaDirectory(openDlg);
                        expMediaImage.Source = new Uri(p, UriKind.RelativeOrAbsolute);

                        int i = p.LastIndexOf('/') + 1;
                        // Example: p ending in /Multimedia/talk - 1.wav gives mTitle talk - 1.wav.
                        // An OldTitle of talk.wav does not contain it, so talk.wav is deleted.
                        string mTitle = p.Substring(i);

                        if (OldTitle.Contains(mTitle) == false)
                        {
                            DeleteMedia(OldTitle);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private void GetMediaExpText(MediaElement expMediaText)
        {
            string OldPath; string OldTitle;
            // Called by DoExpTextMediaCommand. A cancelled dialog leaves expMediaText.Source
            // unchanged, and that command then tests it for null.
            GetOldMediaExpText(expMediaText, out OldPath, out OldTitle);

            int l = OldPath.LastIndexOf('/') + 1;
            OldTitle = OldPath.Substring(l);

            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (openDlg.ShowDialog() == true)
            {
                TextBox fp = new TextBox();
                fp.Text = openDlg.FileName;
                try
                {
                    if (fp.Text != "")
                    {
                        string p = SetMediaDirectory(openDlg);
                        expMediaText.Source = new Uri(p, UriKind.RelativeOrAbsolute);

                        int i = p.LastIndexOf('/') + 1;
                        // If the user re-picks the very file already stored, the copy fails
                        // silently, mTitle equals OldTitle, and nothing is deleted.
                        string mTitle = p.Substring(i);

                        if (OldTitle.Contains(mTitle) == false)
                        {
                            DeleteMedia(OldTitle);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private void GetMediaExpInk(MediaElement expMediaInk)
        {
            string OldPath; string OldTitle;
            // Same flow for expMediaInk, with the previous path from GetOldMediaExpInk.
            GetOldMediaExpInk(expMediaInk, out OldPath, out OldTitle);

            int l = OldPath.LastIndexOf('/') + 1;
            OldTitle = OldPath.Substring(l);

            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (openDlg.ShowDialog() == true)
            {
                TextBox fp = new TextBox();
                fp.Text = openDlg.FileName;
                try
                {
                    if (fp.Text != "")
                    {
                        string p = SetMediaDirectory(openDlg);
                        expMediaInk.Source = new Uri(p, UriKind.RelativeOrAbsolute);

                        int i = p.LastIndexOf('/') + 1;
                        string mTitle = p.Substring(i);

                        // Only the stored name is compared, so a file kept under the same name is
                        // never deleted by its own replacement.
                        if (OldTitle.Contains(mTitle) == false)
                        {
                            DeleteMedia(OldTitle);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private void GetMediaExpTab(MediaElement expMediaTab)
        {
            string OldPath; string OldTitle;
            // Same flow for expMediaTab, with the previous path from GetOldMediaExpTab.
            GetOldMediaExpTab(expMediaTab, out OldPath, out OldTitle);

            int l = OldPath.LastIndexOf('/') + 1;
            OldTitle = OldPath.Substring(l);

            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (openDlg.ShowDialog() == true)
            {
                TextBox fp = new TextBox();
                fp.Text = openDlg.FileName;
                try
                {
                    if (fp.Text != "")
                    {
                        // The copy lands in the shared Multimedia folder used by every picker in
                        // this file, so numbered names from GetFreeFileName keep one element's
                        // file from overwriting another's.
                        string p = SetMediaDirectory(openDlg);
                        expMediaTab.Source = new Uri(p, UriKind.RelativeOrAbsolute);

                        int i = p.LastIndexOf('/') + 1;
                        string mTitle = p.Substring(i);

                        if (OldTitle.Contains(mTitle) == false)
                        {
                            DeleteMedia(OldTitle);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private void GetMediaExpStdr(MediaElement expMediaStandard)
        {
            string OldPath; string OldTitle;
            // Same flow for expMediaStandard, with the previous path from GetOldMediaExpStrd.
            GetOldMediaExpStrd(expMediaStandard, out OldPath, out OldTitle);

            int l = OldPath.LastIndexOf('/') + 1;
            OldTitle = OldPath.Substring(l);

            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (openDlg.ShowDialog() == true)
            {
                TextBox fp = new TextBox();
                fp.Text = openDlg.FileName;
                try
                {
                    if (fp.Text != "")
                    {
                        string p = SetMediaDirectory(openDlg);
                        expMediaStandard.Source = new Uri(p, UriKind.RelativeOrAbsolute);

                        int i = p.LastIndexOf('/') + 1;
                        string mTitle = p.Substring(i);

                        if (OldTitle.Contains(mTitle) == false)
                        {
                            // DeleteMedia looks only in the Multimedia folder, so an old path
                            // outside it leads to no deletion there under that name.
                            DeleteMedia(OldTitle);
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }
}
