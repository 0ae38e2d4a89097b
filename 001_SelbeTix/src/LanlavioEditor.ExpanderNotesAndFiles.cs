/*
 * Builds collapsible note panels and places them in the editor. Each command handler puts two or
 * three tabs of rich text, ink, pictures or media into a TabControl inside an Expander. The panel
 * goes into whichever surface textBoxHostingPanel currently holds: at SelectionStart in
 * _richTextBox, or as a new last paragraph in _docReader's FlowDocument. Chosen media and pictures
 * are copied into folders under the user's Documents directory by SetMediaDirectory and
 * SetImageDirectory, which reuse an existing file with identical bytes (checked by
 * SameFileContent) or give the copy a numbered name. The Get... media methods read the element's
 * previous source through a matching GetOld... helper, open a file dialog, point the element at
 * the copy, and delete the previous copy when its name no longer matches. Ink canvases, media
 * grids, buttons and sliders are fetched from _mainWindow.Resources into fields, so the Set...
 * helpers that run after insertion see the same shared objects.
 */
namespace SelbeTix {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Printing;
    using System.Windows.Threading;
    using System.Windows.Resources;
    using Microsoft.Win32;
    using Microsoft.Win32.SafeHandles;

    /// <summary>
    /// Interaction logic for LanlavioEditor.xaml
    /// </summary>
    public partial class LanlavioEditor : System.Windows.Window {

        #region ExpTextInk Command Initialization

        ////////////////////////////////Exp Text Ink///////////////////////////////////////////

        /// <summary>
        /// Declares the interaction logic for insert inkNote command
        /// </summary>
        private void DoExpTextInkCommand(object sender, ExecutedRoutedEventArgs e) {
            // Builds a panel with two rich text tabs and one ink tab. The ink tab does not get a
            // fresh canvas: it gets the single "ExpInkText" resource held by _mainWindow, so every
            // run of this command reuses that one object.
            System.Windows.Controls.Expander expander = new System.Windows.Controls.Expander();
            System.Windows.Controls.TabControl tabControlForText = new System.Windows.Controls.TabControl();
            System.Windows.Controls.TabItem tabItemtext1 = new System.Windows.Controls.TabItem();
            System.Windows.Controls.TabItem tabItemtext2 = new System.Windows.Controls.TabItem();
            System.Windows.Controls.TabItem tabItemInk = new System.Windows.Controls.TabItem();

            System.Windows.Controls.RichTextBox richTextBox1 = new System.Windows.Controls.RichTextBox();
            System.Windows.Controls.RichTextBox richTextBox2 = new System.Windows.Controls.RichTextBox();

            // The InkCanvas created here is replaced at once by the resource lookup, so the field
            // ends up holding the shared instance. If the key is missing, the indexer yields null
            // and the Background assignment further down throws NullReferenceException. If the
            // resource is not an InkCanvas, the cast throws InvalidCastException.
            expInkText = new System.Windows.Controls.InkCanvas();
            expInkText = (System.Windows.Controls.InkCanvas)this._mainWindow.Resources["ExpInkText"];

            // The menu item is turned off before the panel is built and is not turned back on
            // anywhere in this method, even when no editor surface is shown.
            this._expTextInkMenu.IsEnabled = false;

            tabItemtext1.Header = "Text Note 1";
            tabItemtext2.Header = "Text Note 2";
            tabItemInk.Header = "Ink Note";

            tabItemtext1.Content = richTextBox1;
            tabItemtext2.Content = richTextBox2;
            tabItemInk.Content = expInkText;

            tabControlForText.Items.Add(tabItemtext1);
            tabControlForText.Items.Add(tabItemtext2);
            tabControlForText.Items.Add(tabItemInk);

            expander.Content = tabControlForText;
            SetExpanderShadow(expander);

            // Which surface is a child of textBoxHostingPanel decides where the panel goes. If
            // neither surface is a child, the panel is built but never placed, and SetExpInkText
            // still runs. The note boxes and the canvas copy the host document's colours so the
            // panel blends with the text around it.
            if (textBoxHostingPanel.Children.Contains(_richTextBox) && true) {
                richTextBox1.Background = this._richTextBox.Document.Background;
                richTextBox1.Foreground = this._richTextBox.Document.Foreground;
                richTextBox2.Background = this._richTextBox.Document.Background;
                richTextBox2.Foreground = this._richTextBox.Document.Foreground;
                expInkText.Background = this._richTextBox.Document.Background;
                FlowDocument doc = this._richTextBox.Document;
                // The InlineUIContainer constructor that takes a TextPointer inserts itself at
                // that position, so creating it is what puts the expander into the document; the
                // local is never read. GetPositionAtOffset counts element edges as well as
                // characters. For a document holding one Paragraph with one Run "Hello", offset 1
                // is inside the paragraph, 2 is before 'H', and 5 falls between "Hel" and "lo".
                InlineUIContainer container = new InlineUIContainer(expander, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            } else if (textBoxHostingPanel.Children.Contains(_docReader) && true) {
                // The 'as' cast yields null when the reader holds a document that is not a
                // FlowDocument, and the Background read on the next line then throws.
                FlowDocument doc = this._docReader.Document as FlowDocument;
                richTextBox1.Background = doc.Background;
                richTextBox1.Foreground = doc.Foreground;
                richTextBox2.Background = doc.Background;
                richTextBox2.Foreground = doc.Foreground;
                expInkText.Background = doc.Background;
                // Adding a new Paragraph to Blocks makes it the last block, so in the reader the
                // panel always lands at the end of the document, whatever is selected. Inlines.Add
                // with a UIElement wraps the expander in an InlineUIContainer.
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }

            SetExpInkText();
        }
        #endregion


        #region ExpTextImage Command Initialization

        /// <summary>
        /// Declares the interaction logic for insert text and image note command
        /// </summary>
        private void DoExpTextImageCommand(object sender, ExecutedRoutedEventArgs e) {
            // Builds a panel with two text tabs and one picture tab. Unlike the ink command, it
            // uses a new Image each run, stored in _image1, and changes no menu item.
            System.Windows.Controls.Expander expander = new System.Windows.Controls.Expander();
            System.Windows.Controls.TabControl tabControlForText = new System.Windows.Controls.TabControl();
            System.Windows.Controls.TabItem tabItemtext1 = new System.Windows.Controls.TabItem();
            System.Windows.Controls.TabItem tabItemtext2 = new System.Windows.Controls.TabItem();
            System.Windows.Controls.TabItem tabItemImage = new System.Windows.Controls.TabItem();

            System.Windows.Controls.RichTextBox richTextBox1 = new System.Windows.Controls.RichTextBox();
            System.Windows.Controls.RichTextBox richTextBox2 = new System.Windows.Controls.RichTextBox();
            _image1 = new System.Windows.Controls.Image();

            tabItemtext1.Header = "Text Note 1";
            tabItemtext2.Header = "Text Note 2";
            tabItemImage.Header = "Image";

            tabItemtext1.Content = richTextBox1;
            tabItemtext2.Content = richTextBox2;
            tabItemImage.Content = _image1;

            tabControlForText.Items.Add(tabItemtext1);
            tabControlForText.Items.Add(tabItemtext2);
            tabControlForText.Items.Add(tabItemImage);

            expander.Content = tabControlForText;
            SetExpanderShadow(expander);
            // The picture is requested before the host check, so it is chosen even when neither
            // surface is shown and the panel is never placed.
            GetImage1(this._image1);

            if (textBoxHostingPanel.Children.Contains(_richTextBox) && true) {
                richTextBox1.Background = this._richTextBox.Document.Background;
                richTextBox1.Foreground = this._richTextBox.Document.Foreground;
                richTextBox2.Background = this._richTextBox.Document.Background;
                richTextBox2.Foreground = this._richTextBox.Document.Foreground;
                FlowDocument doc = this._richTextBox.Document;
                // Same insertion rule as the ink panel: the offset is counted from ContentStart of
                // the rich text box's own document.
                InlineUIContainer container = new InlineUIContainer(expander, doc.ContentStart.GetPositionAtOffset(SelectionStart));
                return;
            } else if (textBoxHostingPanel.Children.Contains(_docReader) && true) {
                FlowDocument doc = this._docReader.Document as FlowDocument;
                richTextBox1.Background = doc.Background;
                richTextBox1.Foreground = doc.Foreground;
                richTextBox2.Background = doc.Background;
                richTextBox2.Foreground = doc.Foreground;
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }


        }
        #endregion


        #region ExpTextMedia Command Initialization

        /// <summary>
        /// Declares the interaction logic for insert text and media note command
        /// </summary>
        private void DoExpTextMediaCommand(object sender, ExecutedRoutedEventArgs e) {
            // Builds a panel with two text tabs and a media tab. The media tab shows the shared
            // "ExpGridText" grid. The media element, speed slider and two buttons are fetched from
            // resources before SetUIExpMediaText is called. Whether the panel is placed at all
            // depends on the media pick further down.
            System.Windows.Controls.Expander expander = new System.Windows.Controls.Expander();
            System.Windows.Controls.TabControl tabControlForText = new System.Windows.Controls.TabControl();
            System.Windows.Controls.TabItem tabItemtext1 = new System.Windows.Controls.TabItem();
            System.Windows.Controls.TabItem tabItemtext2 = new System.Windows.Controls.TabItem();
            System.Windows.Controls.TabItem tabItemMedia = new System.Windows.Controls.TabItem();
            System.Windows.Controls.RichTextBox richTextBox1 = new System.Windows.Controls.RichTextBox();
            System.Windows.Controls.RichTextBox richTextBox2 = new System.Windows.Controls.RichTextBox();

            // Each new control is overwritten by its resource lookup, so all five fields refer to
            // shared window resources. The black background set here therefore changes the one
            // shared grid.
            expGridText = new System.Windows.Controls.Grid();
            expGridText = (System.Windows.Controls.Grid)this._mainWindow.Resources["ExpGridText"];
            expGridText.Background = System.Windows.Media.Brushes.Black;

            buttonExpText = new System.Windows.Controls.Button();
            buttonExpText = (System.Windows.Controls.Button)this._mainWindow.Resources["ButtonExpText"];
            changeExpText = new System.Windows.Controls.Button();
            changeExpText = (System.Windows.Controls.Button)this._mainWindow.Resources["ChangeExpText"];

            expMediaText = new System.Windows.Controls.MediaElement();
            expMediaText = (System.Windows.Controls.MediaElement)this._mainWindow.Resources["ExpMediaText"];

            expSpeedText = new System.Windows.Controls.Slider();
            expSpeedText = (System.Windows.Controls.Slider)this._mainWindow.Resources["ExpSpeedText"];

            // This runs only after all five fields above have been assigned from resources.
            SetUIExpMediaText();

            tabItemtext1.Header = "Text Note 1";
            tabItemtext2.Header = "Text Note 2";
            tabItemMedia.Header = "Media";
            tabItemtext1.Content = richTextBox1;
            tabItemtext2.Content = richTextBox2;
            tabItemMedia.Content = expGridText;
            tabControlForText.Items.Add(tabItemtext1);
            tabControlForText.Items.Add(tabItemtext2);
            tabControlForText.Items.Add(tabItemMedia);
            expander.Content = tabControlForText;
            SetExpanderShadow(expander);
            // Swaps the menu entries: the insert item is disabled and hidden, and the "Rev" item
            // is shown. The check after the pick reverses all three changes.
            this._expTextMediaMenu.IsEnabled = false;
            this._expTextMediaMenu.Visibility = Visibility.Collapsed;
            this._expTextMediaMenuRev.Visibility = Visibility.Visible;
            // The picker sets Source on expMediaText only when a file is chosen. Cancelling leaves
            // Source as it was, which is what the null check below relies on.
            GetMediaExpText(this.expMediaText);
            // If Source is still null after the pick, the method returns before inserting the
            // panel. The menu changes above are undone and SetExpMediaText is not called. A
            // Source left from an earlier pick passes this check.
            if (this.expMediaText.Source == null) {
                this._expTextMediaMenu.IsEnabled = true;
                this._expTextMediaMenu.Visibility = Visibility.Visible;
                this._expTextMediaMenuRev.Visibility = Visibility.Collapsed;
                return;
            }
            // Reached only with a media source in place. The colour copying matches the
            // text-and-ink panel; the media grid keeps its black background.
            if (textBoxHostingPanel.Children.Contains(_richTextBox) && true) {
                richTextBox1.Background = this._richTextBox.Document.Background;
                richTextBox1.Foreground = this._richTextBox.Document.Foreground;
                richTextBox2.Background = this._richTextBox.Document.Background;
                richTextBox2.Foreground = this._richTextBox.Document.Foreground;
                FlowDocument doc = this._richTextBox.Document;
                InlineUIContainer container = new InlineUIContainer(expander, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            } else if (textBoxHostingPanel.Children.Contains(_docReader) && true) {
                FlowDocument doc = this._docReader.Document as FlowDocument;
                richTextBox1.Background = doc.Background;
                richTextBox1.Foreground = doc.Foreground;
                richTextBox2.Background = doc.Background;
                richTextBox2.Foreground = doc.Foreground;
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }
            // Runs only when a source is set, whether or not a surface was found to place the
            // panel in.
            SetExpMediaText();
        }
        #endregion


        #region ExpImageInk Command Initialization

        /// <summary>
        /// Declares the interaction logic for insert image and inkNote command
        /// </summary>
        private void DoExpImageInkCommand(object sender, ExecutedRoutedEventArgs e) {
            // Builds a panel with two picture tabs and an ink tab. The ink tab uses the shared
            // "ExpInkImage" canvas, and the menu item is disabled the same way as for the
            // text-and-ink panel.
            System.Windows.Controls.Expander expander = new System.Windows.Controls.Expander();
            System.Windows.Controls.TabControl tabControlForImage = new System.Windows.Controls.TabControl();
            System.Windows.Controls.TabItem tabItemImage1 = new System.Windows.Controls.TabItem();
            System.Windows.Controls.TabItem tabItemImage2 = new System.Windows.Controls.TabItem();
            System.Windows.Controls.TabItem tabItemInk = new System.Windows.Controls.TabItem();

            _image1 = new System.Windows.Controls.Image();
            _image2 = new System.Windows.Controls.Image();

            // As with the text ink canvas, the new instance is discarded in favour of the window
            // resource. A missing key leaves the field null, and the Background assignment below
            // then throws.
            expInkImage = new System.Windows.Controls.InkCanvas();
            expInkImage = (System.Windows.Controls.InkCanvas)this._mainWindow.Resources["ExpInkImage"];
            this._expImageInkMenu.IsEnabled = false;

            tabItemImage1.Header = "Image 1";
            tabItemImage2.Header = "Image 2";
            tabItemInk.Header = "Ink Note";

            tabItemImage1.Content = this._image1;
            tabItemImage2.Content = this._image2;
            tabItemInk.Content = expInkImage;

            tabControlForImage.Items.Add(tabItemImage1);
            tabControlForImage.Items.Add(tabItemImage2);
            tabControlForImage.Items.Add(tabItemInk);

            expander.Content = tabControlForImage;
            SetExpanderShadow(expander);
            // Both pictures are requested one after the other before the host is checked.
            GetImage1(this._image1);
            GetImage2(this._image2);

            // In this panel only the ink canvas takes the host document's background. The picture
            // tabs get no colours.
            if (textBoxHostingPanel.Children.Contains(_richTextBox) && true) {
                expInkImage.Background = this._richTextBox.Document.Background;
                FlowDocument doc = this._richTextBox.Document;
                InlineUIContainer container = new InlineUIContainer(expander, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            } else if (textBoxHostingPanel.Children.Contains(_docReader) && true) {
                FlowDocument doc = this._docReader.Document as FlowDocument;
                
                expInkImage.Background = doc.Background;
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }
            // Runs after the if/else, so it is called even when no surface held the panel.
            SetExpInkImage();
        }
        #endregion


        #region ExpImageText Command Initialization

        /// <summary>
        /// Declares the interaction logic for insert image and text note command
        /// </summary>
        private void DoExpImageTextCommand(object sender, ExecutedRoutedEventArgs e) {
            // Builds a panel with two picture tabs and one rich text tab, all made fresh. It
            // changes no menu item and calls no setup helper after insertion.
            System.Windows.Controls.Expander expander = new System.Windows.Controls.Expander();
            System.Windows.Controls.TabControl tabControlForImage = new System.Windows.Controls.TabControl();
            System.Windows.Controls.TabItem tabItemImage1 = new System.Windows.Controls.TabItem();
            System.Windows.Controls.TabItem tabItemImage2 = new System.Windows.Controls.TabItem();
            System.Windows.Controls.TabItem tabItemText = new System.Windows.Controls.TabItem();

            _image1 = new System.Windows.Controls.Image();
            _image2 = new System.Windows.Controls.Image();
            System.Windows.Controls.RichTextBox richTextBox = new System.Windows.Controls.RichTextBox();

            tabItemImage1.Header = "Image 1";
            tabItemImage2.Header = "Image 2";
            tabItemText.Header = "Text Note";

            tabItemImage1.Content = this._image1;
            tabItemImage2.Content = this._image2;
            tabItemText.Content = richTextBox;

            tabControlForImage.Items.Add(tabItemImage1);
            tabControlForImage.Items.Add(tabItemImage2);
            tabControlForImage.Items.Add(tabItemText);

            expander.Content = tabControlForImage;
            SetExpanderShadow(expander);
            GetImage1(this._image1);
            GetImage2(this._image2);

            // The single note box copies the host colours before the expander is inserted at
            // SelectionStart.
            if (textBoxHostingPanel.Children.Contains(_richTextBox) && true) {
                richTextBox.Background = this._richTextBox.Document.Background;
                richTextBox.Foreground = this._richTextBox.Document.Foreground;
                FlowDocument doc = this._richTextBox.Document;
                InlineUIContainer container = new InlineUIContainer(expander, doc.ContentStart.GetPositionAtOffset(SelectionStart));
                return;
            } else if (textBoxHostingPanel.Children.Contains(_docReader) && true) {
                // In the reader, the new panel goes in its own trailing paragraph, as in every
                // other command here.
                FlowDocument doc = this._docReader.Document as FlowDocument;
                
                richTextBox.Background = doc.Background;
                richTextBox.Foreground = doc.Foreground;
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }
        }
        #endregion


        #region ExpImageMedia Command Initialization

        /// <summary>
        /// Declares the interaction logic for insert image and media note command
        /// </summary>
        private void DoExpImageMediaCommand(object sender, ExecutedRoutedEventArgs e) {
            // Builds a panel with two picture tabs and a media tab. The media tab reuses the
            // "ExpGridImage" grid, buttons, media element and slider from resources. It combines
            // the picture picks of the image commands with the menu swap and source check of the
            // text-and-media command.
            System.Windows.Controls.Expander expander = new System.Windows.Controls.Expander();
            System.Windows.Controls.TabControl tabControlForImage = new System.Windows.Controls.TabControl();
            System.Windows.Controls.TabItem tabItemImage1 = new System.Windows.Controls.TabItem();
            System.Windows.Controls.TabItem tabItemImage2 = new System.Windows.Controls.TabItem();
            System.Windows.Controls.TabItem tabItemMedia = new System.Windows.Controls.TabItem();

            _image1 = new System.Windows.Controls.Image();
            _image2 = new System.Windows.Controls.Image();

            // Every new control here is replaced by its shared resource, and the shared grid is
            // painted black.
            expGridImage = new System.Windows.Controls.Grid();
            expGridImage = (System.Windows.Controls.Grid)this._mainWindow.Resources["ExpGridImage"];
            expGridImage.Background = System.Windows.Media.Brushes.Black;

            buttonExpImage = new System.Windows.Controls.Button();
            buttonExpImage = (System.Windows.Controls.Button)this._mainWindow.Resources["ButtonExpImage"];
            changeExpImage = new System.Windows.Controls.Button();
            changeExpImage = (System.Windows.Controls.Button)this._mainWindow.Resources["ChangeExpImage"];

            expMediaImage = new System.Windows.Controls.MediaElement();
            expMediaImage = (System.Windows.Controls.MediaElement)this._mainWindow.Resources["ExpMediaImage"];

            expSpeedImage = new System.Windows.Controls.Slider();
            expSpeedImage = (System.Windows.Controls.Slider)this._mainWindow.Resources["ExpSpeedImage"];

            // Called once all the media fields above have been fetched.
            this.SetUIExpMediaImage();

            tabItemImage1.Header = "Image 1";
            tabItemImage2.Header = "Image 2";
            tabItemMedia.Header = "Media";

            tabItemImage1.Content = this._image1;
            tabItemImage2.Content = this._image2;
            tabItemMedia.Content = expGridImage;

            tabControlForImage.Items.Add(tabItemImage1);
            tabControlForImage.Items.Add(tabItemImage2);
            tabControlForImage.Items.Add(tabItemMedia);

            expander.Content = tabControlForImage;
            SetExpanderShadow(expander);
            this._expImageMediaMenu.IsEnabled = false;
            this._expImageMediaMenu.Visibility = Visibility.Collapsed;
            this._expImageMediaMenuRev.Visibility = Visibility.Visible;
            // The pictures are chosen before the media dialog opens. If the source check below
            // returns, a panel that already holds those pictures is not placed.
            GetImage1(this._image1);
            GetImage2(this._image2);
            GetMediaExpImage(this.expMediaImage);
            // Same rule as the text and media panel: with no source there is no panel, and
            // SetExpMediaImage is skipped, while the menu changes above are undone.
            if (this.expMediaImage.Source == null) {
                this._expImageMediaMenu.IsEnabled = true;
                this._expImageMediaMenu.Visibility = Visibility.Visible;
                this._expImageMediaMenuRev.Visibility = Visibility.Collapsed;
                return;
            }

            // Unlike the other panels, none of this panel's controls copy colours from the host
            // document.
            if (textBoxHostingPanel.Children.Contains(_richTextBox) && true) {
                FlowDocument doc = this._richTextBox.Document;
                InlineUIContainer container = new InlineUIContainer(expander, doc.ContentStart.GetPositionAtOffset(SelectionStart));
            } else if (textBoxHostingPanel.Children.Contains(_docReader) && true) {
                FlowDocument doc = this._docReader.Document as FlowDocument;
                Paragraph paragraph = new Paragraph();
                doc.Blocks.Add(paragraph);
                paragraph.Inlines.Add(expander);
            }
            this.SetExpMediaImage();
        }
        #endregion


        #region ExpMediaInk Command Initialization

        private void DoExpMediaInkCommand(object sender, ExecutedRoutedEventArgs e) {
        }
        #endregion


        #region ExpMediaText Command Initialization

        private void DoExpMediaTextCommand(object sender, ExecutedRoutedEventArgs e) {
        }
        #endregion


        #region ExpMediaImage Command Initialisation

        private void DoExpMediaImageCommand(object sender, ExecutedRoutedEventArgs e) {
        }
        #endregion

        public void ResetMedia() {
        }

        #region Tools for Ink, Community and Draggability

        /// <summary>
        /// Copies the chosen picture into the Pictures resource folder and returns the path of the
        /// copy. Errors while creating the folder or copying are ignored, so the returned path may
        /// name a file that is not there. For example, "C:\Pics\cat.png" gives FileName "cat.png"
        /// and PositionSubstr "cat - ".
        /// </summary>
        private string SetImageDirectory(Microsoft.Win32.OpenFileDialog openDlg) {
            string copyTo;
            string PositionSubstr;
            string myPictureFolder;

            string Addr = openDlg.FileName;
            // With no backslash in the path, LastIndexOf gives -1, the position becomes 0, and the
            // whole path is taken as the file name.
            int PositionFileName = Addr.LastIndexOf('\\') + 1;

            string FileName = Addr.Substring(PositionFileName);
            // Requires a '.' in the file name. With none, LastIndexOf gives -1, Remove(-1) throws
            // ArgumentOutOfRangeException, and nothing in this method catches it.
            PositionSubstr = FileName.Remove(FileName.LastIndexOf('.')) + " - ";

            // Pictures go to <Documents>/Lanlavio Resources/Pictures; the mixed separators resolve on
            // Windows.
            myPictureFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/Lanlavio Resources/Pictures";

            try {
                System.IO.Directory.CreateDirectory(myPictureFolder);
            } catch {
            }
            // As with media, an existing file of the same name is kept. If its content differs,
            // the copy gets a numbered name instead.
            copyTo = myPictureFolder + "/" + FileName;
            // The loop starts from the plain name. Each pass that finds an existing file with
            // other content tries the next number: "cat - 1.png", then "cat - 2.png", and so on.
            // It stops at the first name that is free or that holds identical bytes.
            for (int n = 1; System.IO.File.Exists(copyTo) && !SameFileContent(openDlg.FileName, copyTo); n++) {
                copyTo = myPictureFolder + "/" + PositionSubstr + n + FileName.Substring(FileName.LastIndexOf('.'));
            }
            try {
                // File.Copy without the overwrite flag throws when copyTo exists. That only
                // happens when the loop stopped on an identical file, so the exception is
                // swallowed and that existing file is used.
                System.IO.File.Copy(openDlg.FileName, copyTo);
            } catch {
            }
            return copyTo;
        }
        /// <summary>
        /// The same copy-and-name steps as for pictures, but into the Multimedia folder. Every
        /// Get... media method uses it, and the path it returns becomes the element's Source.
        /// </summary>
        private string SetMediaDirectory(Microsoft.Win32.OpenFileDialog openDlg) {
            string copyTo;
            string PositionSubstr;
            string myMultiMediaFolder;

            string Addr = openDlg.FileName;
            int PositionFileName = Addr.LastIndexOf('\\') + 1;

            string FileName = Addr.Substring(PositionFileName);
            PositionSubstr = FileName.Remove(FileName.LastIndexOf('.')) + " - ";

            // Windows accepts both '/' and '\\', so the mixed separators resolve. The copy lands
            // at <Documents>/Lanlavio Resources/Multimedia/clip.wmv.
            myMultiMediaFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/Lanlavio Resources/Multimedia";

            try {
                System.IO.Directory.CreateDirectory(myMultiMediaFolder);
            } catch {
            }
            // File.Copy does not overwrite. If a file of that name with the same content is
            // already in Multimedia, it is shared; if its content differs, the copy gets a
            // numbered name instead.
            copyTo = myMultiMediaFolder + "/" + FileName;
            // n starts at 1 and only grows while names clash. If both "clip.wmv" and "clip -
            // 1.wmv" exist with other content, the copy becomes "clip - 2.wmv".
            for (int n = 1; System.IO.File.Exists(copyTo) && !SameFileContent(openDlg.FileName, copyTo); n++) {
                copyTo = myMultiMediaFolder + "/" + PositionSubstr + n + FileName.Substring(FileName.LastIndexOf('.'));
            }
            try {
                System.IO.File.Copy(openDlg.FileName, copyTo);
            } catch {
            }
            return copyTo;
        }
        /// <summary>
        /// Deletes a file, given by bare name, from the Multimedia folder. File.Delete does nothing
        /// for a missing file, and any other error, such as a file in use, is swallowed, so the
        /// call never throws.
        /// </summary>
        private void DeleteMedia(string mtitle) {
            try {
                String myMultiMediaFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/Lanlavio Resources/Multimedia";
                System.IO.File.Delete(myMultiMediaFolder + "/" + mtitle);
            } catch {
            }
        }

        /// <summary>
        /// Compares two files byte by byte after a length check. Any exception, such as a missing
        /// or locked file, gives false, so the naming loops treat an unreadable existing file as
        /// different and move on to the next number.
        /// </summary>
        private static bool SameFileContent(string a, string b) {
            try {
                using (FileStream fa = File.OpenRead(a), fb = File.OpenRead(b)) {
                    if (fa.Length != fb.Length) {
                        return false;
                    }
                    // Both streams have the same length, so they reach the end together. ReadByte
                    // returns -1 at the end, and the loop exits only after comparing those two -1
                    // values. Two 3-byte files are read three times each, then -1 equals -1 and
                    // the result is true.
                    int x;
                    do {
                        x = fa.ReadByte();
                        if (x != fb.ReadByte()) {
                            return false;
                        }
                    } while (x != -1);
                    return true;
                }
            } catch {
                return false;
            }
        }


        /// <summary>
        /// media expBrush get video
        /// </summary>
        private void GetVideoBrush(System.Windows.Controls.MediaElement _mElement) {
            // Fills preImageTitle and myTitle through out parameters; myTitle is then overwritten
            // from preImageTitle. If preImageTitle comes back null, the LastIndexOf call below
            // throws before the dialog opens.
            string preImageTitle;
            string myTitle;
            this.GetOldVideoBrush(_mElement, out preImageTitle, out myTitle);

            // ExpMedia background
            int LastPosTitle = preImageTitle.LastIndexOf('/') + 1;
            // Only the part after the last '/' is kept. For example, "<Documents>/Lanlavio
            // Resources/Multimedia/clip.wmv" gives "clip.wmv". With no '/', LastIndexOf gives -1
            // and the whole string is kept.
            myTitle = preImageTitle.Substring(LastPosTitle);


            Microsoft.Win32.OpenFileDialog openDlg = new Microsoft.Win32.OpenFileDialog();
            // The filter has one label, followed by extensions separated by ';'. Files that match
            // none of them are hidden in the dialog.
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            // ShowDialog returns a nullable bool, and only true, meaning a file was accepted, goes
            // on. Cancelling or closing the dialog leaves Source untouched and deletes nothing.
            if (openDlg.ShowDialog() == true) {
                // The emptiness test reads the dialog's file name back through the Text of a new
                // TextBox that is never shown.
                TextBox sTextBox = new TextBox();
                sTextBox.Text = openDlg.FileName;
                try {
                    if (sTextBox.Text == "") {
                        return;
                    } else {
                        string copyTo;
                        // The path comes back even when the copy failed, because SetMediaDirectory
                        // ignores copy errors. Source may then point at nothing.
                        copyTo = SetMediaDirectory(openDlg);
                        // A rooted Windows path such as "C:\Users\..\Documents/Lanlavio
                        // Resources/Multimedia/clip.wmv" parses as an absolute file URI. Any
                        // exception from here on is swallowed by the catch below.
                        _mElement.Source = new System.Uri(copyTo, System.UriKind.RelativeOrAbsolute);
                        // copyTo is always joined with '/' by SetMediaDirectory, so the part after
                        // the last '/' is exactly the copy's file name.
                        int LastPosTitle2 = copyTo.LastIndexOf('/') + 1;
                        string myTitle2 = copyTo.Substring(LastPosTitle2);
                        // This is a containment test, not an equality test. Picking the same file
                        // again yields the same name, so nothing is deleted. An old "myclip.wmv"
                        // also survives a new "clip.wmv", because the old name contains the new
                        // one. Any other change deletes the old copy from Multimedia.
                        if (!myTitle.Contains(myTitle2)) {
                            DeleteMedia(myTitle);
                        }
                    }
                } catch {
                }
            }
        }

        #region ExpMedia Media

        /// <summary>
        /// expmedia open
        /// </summary>
        private void GetMediaExpAll(System.Windows.Controls.MediaElement expMediaAll) {
            // Same steps as GetVideoBrush, but the previous title comes from GetOldMediaExpAll and
            // the chosen copy is set on expMediaAll.
            string preImageTitle;
            string myTitle;
            this.GetOldMediaExpAll(expMediaAll, out preImageTitle, out myTitle);


            // ExpMedia background
            int LastPosTitle = preImageTitle.LastIndexOf('/') + 1;
            myTitle = preImageTitle.Substring(LastPosTitle);


            Microsoft.Win32.OpenFileDialog openDlg = new Microsoft.Win32.OpenFileDialog();
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            // On acceptance, the copy is made, Source is replaced, and the old copy may be
            // removed, all inside a catch that swallows every error.
            if (openDlg.ShowDialog() == true) {
                TextBox sTextBox = new TextBox();
                sTextBox.Text = openDlg.FileName;
                try {
                    if (sTextBox.Text == "") {
                        return;
                    } else {
                        string copyTo;
                        copyTo = SetMediaDirectory(openDlg);
                        expMediaAll.Source = new System.Uri(copyTo, System.UriKind.RelativeOrAbsolute);
                        int LastPosTitle2 = copyTo.LastIndexOf('/') + 1;
                        string myTitle2 = copyTo.Substring(LastPosTitle2);
                        if (!myTitle.Contains(myTitle2)) {
                            DeleteMedia(myTitle);
                        }
                    }
                } catch {
                }
            }
        }
        #endregion

        #region Media

        /// <summary>
        /// media open
        /// </summary>
        private void GetMediaAll(System.Windows.Controls.MediaElement mediaAll) {
            // Same pick-copy-replace steps, with the previous title taken from GetOldMediaAll and
            // the result set on mediaAll.
            string preImageTitle;
            string myTitle;
            this.GetOldMediaAll(mediaAll, out preImageTitle, out myTitle);

            // ExpMedia background
            int LastPosTitle = preImageTitle.LastIndexOf('/') + 1;
            myTitle = preImageTitle.Substring(LastPosTitle);


            Microsoft.Win32.OpenFileDialog openDlg = new Microsoft.Win32.OpenFileDialog();
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (openDlg.ShowDialog() == true) {
                TextBox sTextBox = new TextBox();
                sTextBox.Text = openDlg.FileName;
                try {
                    if (sTextBox.Text == "") {
                        return;
                    } else {
                        string copyTo;
                        // Within this method, SetMediaDirectory returns the copy's path whether or
                        // not the copy succeeded.
                        copyTo = this.SetMediaDirectory(openDlg);
                        mediaAll.Source = new System.Uri(copyTo, System.UriKind.RelativeOrAbsolute);
                        int LastPosTitle2 = copyTo.LastIndexOf('/') + 1;
                        string myTitle2 = copyTo.Substring(LastPosTitle2);
                        if (!myTitle.Contains(myTitle2)) {
                            DeleteMedia(myTitle);
                        }
                    }
                } catch {
                }
            }
        }
        #endregion

        #region ExpMediaImage Media

        /// <summary>
        /// expmediaimage open
        /// </summary>
        private void GetMediaExpImage(System.Windows.Controls.MediaElement expMediaImage) {
            // Called by DoExpImageMediaCommand with the expMediaImage field. The parameter hides
            // that field, so only the element passed in is changed.
            string preImageTitle;
            string myTitle;
            this.GetOldMediaExpImage(expMediaImage, out preImageTitle, out myTitle);

            // ExpMedia background
            int LastPosTitle = preImageTitle.LastIndexOf('/') + 1;
            myTitle = preImageTitle.Substring(LastPosTitle);


            Microsoft.Win32.OpenFileDialog openDlg = new Microsoft.Win32.OpenFileDialog();
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (openDlg.ShowDialog() == true) {
                TextBox sTextBox = new TextBox();
                sTextBox.Text = openDlg.FileName;
                try {
                    if (sTextBox.Text == "") {
                        return;
                    } else {
                        string copyTo;
                        copyTo = SetMediaDirectory(openDlg);
                        // The caller decides whether to place its panel by testing this Source for
                        // null once this method returns.
                        expMediaImage.Source = new System.Uri(copyTo, System.UriKind.RelativeOrAbsolute);
                        int LastPosTitle2 = copyTo.LastIndexOf('/') + 1;
                        string myTitle2 = copyTo.Substring(LastPosTitle2);
                        if (!myTitle.Contains(myTitle2)) {
                            DeleteMedia(myTitle);
                        }
                    }
                } catch {
                }
            }
        }
        #endregion

        #region ExpMediaText Media

        /// <summary>
        /// expmediatext open
        /// </summary>
        private void GetMediaExpText(System.Windows.Controls.MediaElement expMediaText) {
            // Called by DoExpTextMediaCommand with the expMediaText field. The parameter hides the
            // field of the same name, and the caller's null check depends on Source staying
            // unchanged when the dialog is cancelled.
            string preImageTitle;
            string myTitle;
            this.GetOldMediaExpText(expMediaText, out preImageTitle, out myTitle);

            // ExpMedia background
            int LastPosTitle = preImageTitle.LastIndexOf('/') + 1;
            myTitle = preImageTitle.Substring(LastPosTitle);


            Microsoft.Win32.OpenFileDialog openDlg = new Microsoft.Win32.OpenFileDialog();
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (openDlg.ShowDialog() == true) {
                TextBox sTextBox = new TextBox();
                sTextBox.Text = openDlg.FileName;
                try {
                    if (sTextBox.Text == "") {
                        return;
                    } else {
                        string copyTo;
                        copyTo = SetMediaDirectory(openDlg);
                        expMediaText.Source = new System.Uri(copyTo, System.UriKind.RelativeOrAbsolute);
                        int LastPosTitle2 = copyTo.LastIndexOf('/') + 1;
                        string myTitle2 = copyTo.Substring(LastPosTitle2);
                        // Deleting happens after Source already points at the new copy, so the
                        // element never refers to the removed file.
                        if (!myTitle.Contains(myTitle2)) {
                            DeleteMedia(myTitle);
                        }
                    }
                } catch {
                }
            }
        }
        #endregion

        #region ExpMediaInk Media

        /// <summary>
        /// expmediaink open
        /// </summary>
        private void GetMediaExpInk(System.Windows.Controls.MediaElement expMediaInk) {
            // Same steps for an ink-and-media element: the previous title comes from
            // GetOldMediaExpInk, and a new copy replaces the source.
            string preImageTitle;
            string myTitle;
            this.GetOldMediaExpInk(expMediaInk, out preImageTitle, out myTitle);

            // ExpMedia background
            int LastPosTitle = preImageTitle.LastIndexOf('/') + 1;
            myTitle = preImageTitle.Substring(LastPosTitle);


            Microsoft.Win32.OpenFileDialog openDlg = new Microsoft.Win32.OpenFileDialog();
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (openDlg.ShowDialog() == true) {
                TextBox sTextBox = new TextBox();
                sTextBox.Text = openDlg.FileName;
                try {
                    if (sTextBox.Text == "") {
                        return;
                    } else {
                        string copyTo;
                        copyTo = SetMediaDirectory(openDlg);
                        // The new source takes effect before the name test, which decides whether
                        // the previous file in Multimedia is removed.
                        expMediaInk.Source = new System.Uri(copyTo, System.UriKind.RelativeOrAbsolute);
                        int LastPosTitle2 = copyTo.LastIndexOf('/') + 1;
                        string myTitle2 = copyTo.Substring(LastPosTitle2);
                        if (!myTitle.Contains(myTitle2)) {
                            DeleteMedia(myTitle);
                        }
                    }
                } catch {
                }
            }
        }
        #endregion

        #region ExpMediaTab Media

        /// <summary>
        /// expmediatab open
        /// </summary>
        private void GetMediaExpTab(System.Windows.Controls.MediaElement expMediaTab) {
            // Same steps for a tab-media element, with the previous title taken from
            // GetOldMediaExpTab.
            string preImageTitle;
            string myTitle;
            this.GetOldMediaExpTab(expMediaTab, out preImageTitle, out myTitle);

            // ExpMedia background
            int LastPosTitle = preImageTitle.LastIndexOf('/') + 1;
            myTitle = preImageTitle.Substring(LastPosTitle);


            Microsoft.Win32.OpenFileDialog openDlg = new Microsoft.Win32.OpenFileDialog();
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (openDlg.ShowDialog() == true) {
                TextBox sTextBox = new TextBox();
                sTextBox.Text = openDlg.FileName;
                try {
                    if (sTextBox.Text == "") {
                        return;
                    } else {
                        string copyTo;
                        // The returned name may be numbered, such as "clip - 1.wmv", when a
                        // different file with the plain name is already in the folder.
                        copyTo = SetMediaDirectory(openDlg);
                        expMediaTab.Source = new System.Uri(copyTo, System.UriKind.RelativeOrAbsolute);
                        int LastPosTitle2 = copyTo.LastIndexOf('/') + 1;
                        string myTitle2 = copyTo.Substring(LastPosTitle2);
                        if (!myTitle.Contains(myTitle2)) {
                            DeleteMedia(myTitle);
                        }
                    }
                } catch {
                }
            }
        }
        #endregion

        #region ExpMediaStrd Media

        /// <summary>
        /// expmediastrd open
        /// </summary>
        private void GetMediaExpStdr(System.Windows.Controls.MediaElement expMediaStandard) {
            // Same steps for the element passed as expMediaStandard, with the previous title read
            // through GetOldMediaExpStrd.
            string preImageTitle;
            string myTitle;
            this.GetOldMediaExpStrd(expMediaStandard, out preImageTitle, out myTitle);

            // ExpMedia background
            int LastPosTitle = preImageTitle.LastIndexOf('/') + 1;
            myTitle = preImageTitle.Substring(LastPosTitle);


            Microsoft.Win32.OpenFileDialog openDlg = new Microsoft.Win32.OpenFileDialog();
            openDlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (openDlg.ShowDialog() == true) {
                TextBox sTextBox = new TextBox();
                sTextBox.Text = openDlg.FileName;
                try {
                    if (sTextBox.Text == "") {
                        return;
                    } else {
                        string copyTo;
                        copyTo = this.SetMediaDirectory(openDlg);
                        expMediaStandard.Source = new System.Uri(copyTo, System.UriKind.RelativeOrAbsolute);
                        int LastPosTitle2 = copyTo.LastIndexOf('/') + 1;
                        string myTitle2 = copyTo.Substring(LastPosTitle2);
                        // If the old copy's name contains the new name, it is kept, as in the
                        // other media pickers; otherwise it is removed from Multimedia.
                        if (!myTitle.Contains(myTitle2)) {
                            DeleteMedia(myTitle);
                        }
                    }
                } catch {
                }
            }
        }
        #endregion

        #endregion
    }
}
