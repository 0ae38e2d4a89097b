/*
 * Gives each named InkCanvas in the loaded flow document a right-click menu for switching its
 * editing mode, and sets up the window for the current document: which commands are enabled,
 * column settings kept in the registry, speech, annotation storage and the window title. Each Get
 * method looks up a canvas by name in flowDoc and then calls its Set method, which builds the
 * menu; the click handlers read the canvas field when clicked. Most methods here read flowDoc or
 * _docReader directly, so they need a document to be loaded first. SetMenuSettings is the
 * exception and handles the no-document case itself. SetAnnotations shuts down any earlier
 * annotation service before opening a new store, so it can be called again each time a file opens.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Printing;
using System.Speech.Synthesis;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Annotations.Storage;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Xps.Packaging;
using Microsoft.Win32;

namespace EvbeRio
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        //................................................. MENU INK CANVAS TEXT .....................................//
        //....................................... Ink Canvas Text Menu ........................................//
        private void SetInkText()
        {
            // Each call builds a new context menu for inkText and replaces any earlier menu and
            // item fields. The five items map one-to-one to InkCanvasEditingMode values, and two
            // separators split drawing, selecting and erasing.
            cmiText = new ContextMenu();
            inkText.ContextMenu = cmiText;

            miiText1 = new MenuItem();
            miiText1.Header = "Ink";
            // Each item has its own handler. The handlers below are declared in a different order
            // from the items, but the number in each handler name matches the item it serves.
            miiText1.Click += miiText1_Click;

            miiText2 = new MenuItem();
            miiText2.Header = "Ink and Gesture";
            miiText2.Click += miiText2_Click;

            Separator sep1 = new Separator();

            miiText3 = new MenuItem();
            miiText3.Header = "Select";
            miiText3.Click += miiText3_Click;

            Separator sep2 = new Separator();

            miiText4 = new MenuItem();
            miiText4.Header = "Erase by Point";
            miiText4.Click += miiText4_Click;

            miiText5 = new MenuItem();
            miiText5.Header = "Erase by Stroke";
            miiText5.Click += miiText5_Click;

            // The order of insertion is the order the user sees: Ink, Ink and Gesture, separator,
            // Select, separator, Erase by Point, Erase by Stroke.
            cmiText.Items.Add(miiText1);
            cmiText.Items.Add(miiText2);
            cmiText.Items.Add(sep1);
            cmiText.Items.Add(miiText3);
            cmiText.Items.Add(sep2);
            cmiText.Items.Add(miiText4);
            cmiText.Items.Add(miiText5);

        }

        /// <summary>
        /// A handler only changes EditingMode. Strokes already on the canvas are kept, and the mode
        /// stays until another item is picked.
        /// </summary>
        void miiText2_Click(object sender, RoutedEventArgs e)
        {
            inkText.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }
        void miiText1_Click(object sender, RoutedEventArgs e)
        {
            inkText.EditingMode = InkCanvasEditingMode.Ink;
        }
        void miiText5_Click(object sender, RoutedEventArgs e)
        {
            inkText.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }
        void miiText3_Click(object sender, RoutedEventArgs e)
        {
            inkText.EditingMode = InkCanvasEditingMode.Select;
        }
        void miiText4_Click(object sender, RoutedEventArgs e)
        {
            inkText.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }

        //............................................... MENU INK CANVAS IMAGE ....................................//
        //....................................... Ink Canvas Image Menu .....................................//
        public void GetInkImage()
        {
            try
            {
                // FindName returns null when the document's name scope has no element named
                // inkImage. Calling ToString on null then throws, and the catch turns the tab menu
                // on. For an InkCanvas the inherited ToString gives the full type name, which
                // contains "InkCanvas".
                string name = flowDoc.FindName("inkImage").ToString();
                if (name.Contains("InkCanvas"))
                {
                    // When the canvas exists, the tab menu is turned off and the canvas gets its
                    // own context menu. If an element of another type has that name, IsEnabled
                    // stays as it was and no menu is built.
                    _tabImageInkMenu.IsEnabled = false;
                    // The lookup is repeated for the cast. The inkImage field is only assigned
                    // here, so SetInkImage and the image handlers depend on this branch having
                    // run.
                    inkImage = (InkCanvas)flowDoc.FindName("inkImage");
                    SetInkImage();
                }
            }
            catch
            {
                // Any exception in the try block ends here, not only a missing element: a failed
                // cast or an error while building the menu also turns the tab menu on.
                _tabImageInkMenu.IsEnabled = true;
            }
        }
        private void SetInkImage()
        {
            // Uses the same layout as the inkText menu, built for inkImage. It reads the field set
            // by GetInkImage, so calling it first throws on a null canvas.
            cmiImage = new ContextMenu();
            inkImage.ContextMenu = cmiImage;

            miiImage1 = new MenuItem();
            miiImage1.Header = "Ink";
            miiImage1.Click += miiImage1_Click;

            miiImage2 = new MenuItem();
            miiImage2.Header = "Ink and Gesture";
            miiImage2.Click += miiImage2_Click;

            Separator sep1 = new Separator();

            miiImage3 = new MenuItem();
            miiImage3.Header = "Select";
            miiImage3.Click += miiImage3_Click;

            Separator sep2 = new Separator();

            miiImage4 = new MenuItem();
            miiImage4.Header = "Erase by Point";
            miiImage4.Click += miiImage4_Click;

            miiImage5 = new MenuItem();
            miiImage5.Header = "Erase by Stroke";
            miiImage5.Click += miiImage5_Click;

            cmiImage.Items.Add(miiImage1);
            cmiImage.Items.Add(miiImage2);
            cmiImage.Items.Add(sep1);
            cmiImage.Items.Add(miiImage3);
            cmiImage.Items.Add(sep2);
            cmiImage.Items.Add(miiImage4);
            cmiImage.Items.Add(miiImage5);

        }
        /// <summary>
        /// The handlers read the inkImage field when the user clicks, not when the menu is built. A
        /// menu still attached to an older canvas therefore changes whichever canvas the field
        /// holds now.
        /// </summary>
        void miiImage2_Click(object sender, RoutedEventArgs e)
        {
            inkImage.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }
        void miiImage1_Click(object sender, RoutedEventArgs e)
        {
            inkImage.EditingMode = InkCanvasEditingMode.Ink;
        }
        void miiImage5_Click(object sender, RoutedEventArgs e)
        {
            inkImage.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }
        void miiImage3_Click(object sender, RoutedEventArgs e)
        {
            inkImage.EditingMode = InkCanvasEditingMode.Select;
        }
        void miiImage4_Click(object sender, RoutedEventArgs e)
        {
            inkImage.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }

        //.............................................. MENU EXP INK CANVAS STANDARD VERSION .................................//
        public void GetExpInkStandard()
        {
            try
            {
                // Probes the same way as GetInkImage, for the element named expInkStandard. If the
                // element is missing, control ends in the catch and _expInkMenu is enabled.
                string name = flowDoc.FindName("expInkStandard").ToString();
                if (name.Contains("InkCanvas"))
                {
                    // A canvas that is found disables _expInkMenu and receives the menu built by
                    // SetExpInkStandard.
                    _expInkMenu.IsEnabled = false;
                    expInkStandard = (InkCanvas)flowDoc.FindName("expInkStandard");
                    SetExpInkStandard();
                }
            }

            catch
            {
                _expInkMenu.IsEnabled = true;
            }

        }
        //....................................... Exp Ink Canvas Standard Menu ................................//
        private void SetExpInkStandard()
        {
            // Needs expInkStandard to have been assigned by GetExpInkStandard. The item order and
            // separators match the other canvas menus.
            cmiExpStandard = new ContextMenu();
            expInkStandard.ContextMenu = cmiExpStandard;

            miiExpStandard1 = new MenuItem();
            miiExpStandard1.Header = "Ink";
            miiExpStandard1.Click += miiExpStandard1_Click;

            miiExpStandard2 = new MenuItem();
            miiExpStandard2.Header = "Ink and Gesture";
            miiExpStandard2.Click += miiExpStandard2_Click;

            Separator sep1 = new Separator();

            miiExpStandard3 = new MenuItem();
            miiExpStandard3.Header = "Select";
            miiExpStandard3.Click += miiExpStandard3_Click;

            Separator sep2 = new Separator();

            miiExpStandard4 = new MenuItem();
            miiExpStandard4.Header = "Erase by Point";
            miiExpStandard4.Click += miiExpStandard4_Click;

            miiExpStandard5 = new MenuItem();
            miiExpStandard5.Header = "Erase by Stroke";
            miiExpStandard5.Click += miiExpStandard5_Click;

            cmiExpStandard.Items.Add(miiExpStandard1);
            cmiExpStandard.Items.Add(miiExpStandard2);
            cmiExpStandard.Items.Add(sep1);
            cmiExpStandard.Items.Add(miiExpStandard3);
            cmiExpStandard.Items.Add(sep2);
            cmiExpStandard.Items.Add(miiExpStandard4);
            cmiExpStandard.Items.Add(miiExpStandard5);

        }
        /// <summary>
        /// Like the other handler sets, each of these only sets EditingMode on the canvas held in
        /// the field at click time.
        /// </summary>
        void miiExpStandard2_Click(object sender, RoutedEventArgs e)
        {
            expInkStandard.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }
        void miiExpStandard1_Click(object sender, RoutedEventArgs e)
        {
            expInkStandard.EditingMode = InkCanvasEditingMode.Ink;
        }
        void miiExpStandard5_Click(object sender, RoutedEventArgs e)
        {
            expInkStandard.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }
        void miiExpStandard3_Click(object sender, RoutedEventArgs e)
        {
            expInkStandard.EditingMode = InkCanvasEditingMode.Select;
        }
        void miiExpStandard4_Click(object sender, RoutedEventArgs e)
        {
            expInkStandard.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }

        //........................................ MENU EXP INK CANVAS TAB ITEM EXPANDER VERSION ..........................//
        public void GetExpInkTab()
        {
            try
            {
                // Looks up expInkTab in flowDoc. A null result throws in ToString, and the catch
                // leaves _expInkMenuTab enabled.
                string name = flowDoc.FindName("expInkTab").ToString();
                if (name.Contains("InkCanvas"))
                {
                    _expInkMenuTab.IsEnabled = false;
                    expInkTab = (InkCanvas)flowDoc.FindName("expInkTab");
                    SetExpInkTab();
                }
            }

            catch
            {
                _expInkMenuTab.IsEnabled = true;
            }
        }
        //................................ Expand Ink Canvas Tab Item Expander Menu ...........................//
        private void SetExpInkTab()
        {
            // Needs expInkTab to have been assigned by GetExpInkTab. It replaces any menu this
            // canvas had before.
            cmiExpTab = new ContextMenu();
            expInkTab.ContextMenu = cmiExpTab;

            miiExpTab1 = new MenuItem();
            miiExpTab1.Header = "Ink";
            miiExpTab1.Click += miiExpTab1_Click;

            miiExpTab2 = new MenuItem();
            miiExpTab2.Header = "Ink and Gesture";
            miiExpTab2.Click += miiExpTab2_Click;

            Separator sep1 = new Separator();

            miiExpTab3 = new MenuItem();
            miiExpTab3.Header = "Select";
            miiExpTab3.Click += miiExpTab3_Click;

            Separator sep2 = new Separator();

            miiExpTab4 = new MenuItem();
            miiExpTab4.Header = "Erase by Point";
            miiExpTab4.Click += miiExpTab4_Click;

            miiExpTab5 = new MenuItem();
            miiExpTab5.Header = "Erase by Stroke";
            miiExpTab5.Click += miiExpTab5_Click;

            cmiExpTab.Items.Add(miiExpTab1);
            cmiExpTab.Items.Add(miiExpTab2);
            cmiExpTab.Items.Add(sep1);
            cmiExpTab.Items.Add(miiExpTab3);
            cmiExpTab.Items.Add(sep2);
            cmiExpTab.Items.Add(miiExpTab4);
            cmiExpTab.Items.Add(miiExpTab5);

        }
        /// <summary>
        /// These handlers change only expInkTab's editing mode; the other canvases keep their own
        /// modes.
        /// </summary>
        void miiExpTab2_Click(object sender, RoutedEventArgs e)
        {
            expInkTab.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }
        void miiExpTab1_Click(object sender, RoutedEventArgs e)
        {
            expInkTab.EditingMode = InkCanvasEditingMode.Ink;
        }
        void miiExpTab5_Click(object sender, RoutedEventArgs e)
        {
            expInkTab.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }
        void miiExpTab3_Click(object sender, RoutedEventArgs e)
        {
            expInkTab.EditingMode = InkCanvasEditingMode.Select;
        }
        void miiExpTab4_Click(object sender, RoutedEventArgs e)
        {
            expInkTab.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }

        //.................................. MENU EXPANSION INK CANVAS TEXT ..........................................................//
        public void GetExpInkText()
        {
            try
            {
                // Looks up expInkText in flowDoc. If it is missing, the catch enables
                // _expTextInkMenu; if it is found as an InkCanvas, that menu is disabled.
                string name = flowDoc.FindName("expInkText").ToString();
                if (name.Contains("InkCanvas"))
                {
                    _expTextInkMenu.IsEnabled = false;
                    expInkText = (InkCanvas)flowDoc.FindName("expInkText");
                    SetExpInkText();
                }
            }

            catch
            {
                _expTextInkMenu.IsEnabled = true;
            }
        }
        //...............................Expand Ink Canvas Text Menu.........................................//
        private void SetExpInkText()
        {
            // Needs expInkText to have been assigned by GetExpInkText.
            cmiExpText = new ContextMenu();
            expInkText.ContextMenu = cmiExpText;

            miiExpText1 = new MenuItem();
            miiExpText1.Header = "Ink";
            miiExpText1.Click += miiExpText1_Click;

            miiExpText2 = new MenuItem();
            miiExpText2.Header = "Ink and Gesture";
            miiExpText2.Click += miiExpText2_Click;

            Separator sep1 = new Separator();

            miiExpText3 = new MenuItem();
            miiExpText3.Header = "Select";
            miiExpText3.Click += miiExpText3_Click;

            Separator sep2 = new Separator();

            miiExpText4 = new MenuItem();
            miiExpText4.Header = "Erase by Point";
            miiExpText4.Click += miiExpText4_Click;

            miiExpText5 = new MenuItem();
            miiExpText5.Header = "Erase by Stroke";
            miiExpText5.Click += miiExpText5_Click;

            cmiExpText.Items.Add(miiExpText1);
            cmiExpText.Items.Add(miiExpText2);
            cmiExpText.Items.Add(sep1);
            cmiExpText.Items.Add(miiExpText3);
            cmiExpText.Items.Add(sep2);
            cmiExpText.Items.Add(miiExpText4);
            cmiExpText.Items.Add(miiExpText5);

        }
        /// <summary>
        /// Each click sets one editing mode on expInkText.
        /// </summary>
        void miiExpText2_Click(object sender, RoutedEventArgs e)
        {
            expInkText.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }
        void miiExpText1_Click(object sender, RoutedEventArgs e)
        {
            expInkText.EditingMode = InkCanvasEditingMode.Ink;
        }
        void miiExpText5_Click(object sender, RoutedEventArgs e)
        {
            expInkText.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }
        void miiExpText3_Click(object sender, RoutedEventArgs e)
        {
            expInkText.EditingMode = InkCanvasEditingMode.Select;
        }
        void miiExpText4_Click(object sender, RoutedEventArgs e)
        {
            expInkText.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }

        //.............................. MENU EXPANSION INK CANVAS TEXT IMAGE  .....................................................//
        public void GetExpInkImage()
        {
            try
            {
                // Looks up expInkImage in flowDoc. If it is missing, the catch enables
                // _expImageInkMenu.
                string name = flowDoc.FindName("expInkImage").ToString();
                if (name.Contains("InkCanvas"))
                {
                    _expImageInkMenu.IsEnabled = false;
                    expInkImage = (InkCanvas)flowDoc.FindName("expInkImage");
                    SetExpInkImage();
                }
            }

            catch
            {
                _expImageInkMenu.IsEnabled = true;
            }
        }
        //...........................Expand Ink Canvas Image Menu..............................//
        private void SetExpInkImage()
        {
            // Needs expInkImage to have been assigned by GetExpInkImage. The layout matches every
            // other canvas menu here.
            cmiExpImage = new ContextMenu();
            expInkImage.ContextMenu = cmiExpImage;

            miiExpImage1 = new MenuItem();
            miiExpImage1.Header = "Ink";
            miiExpImage1.Click += miiExpImage1_Click;

            miiExpImage2 = new MenuItem();
            miiExpImage2.Header = "Ink and Gesture";
            miiExpImage2.Click += miiExpImage2_Click;

            Separator sep1 = new Separator();

            miiExpImage3 = new MenuItem();
            miiExpImage3.Header = "Select";
            miiExpImage3.Click += miiExpImage3_Click;

            Separator sep2 = new Separator();

            miiExpImage4 = new MenuItem();
            miiExpImage4.Header = "Erase by Point";
            miiExpImage4.Click += miiExpImage4_Click;

            miiExpImage5 = new MenuItem();
            miiExpImage5.Header = "Erase by Stroke";
            miiExpImage5.Click += miiExpImage5_Click;

            cmiExpImage.Items.Add(miiExpImage1);
            cmiExpImage.Items.Add(miiExpImage2);
            cmiExpImage.Items.Add(sep1);
            cmiExpImage.Items.Add(miiExpImage3);
            cmiExpImage.Items.Add(sep2);
            cmiExpImage.Items.Add(miiExpImage4);
            cmiExpImage.Items.Add(miiExpImage5);

        }
        /// <summary>
        /// Each click sets one editing mode on expInkImage.
        /// </summary>
        void miiExpImage2_Click(object sender, RoutedEventArgs e)
        {
            expInkImage.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }
        void miiExpImage1_Click(object sender, RoutedEventArgs e)
        {
            expInkImage.EditingMode = InkCanvasEditingMode.Ink;
        }
        void miiExpImage5_Click(object sender, RoutedEventArgs e)
        {
            expInkImage.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }
        void miiExpImage3_Click(object sender, RoutedEventArgs e)
        {
            expInkImage.EditingMode = InkCanvasEditingMode.Select;
        }
        void miiExpImage4_Click(object sender, RoutedEventArgs e)
        {
            expInkImage.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }

        //........................ MOUSE DOUBLE CLICK EVENT TO REPLACE A DOCUMENT IMAGE.........................//
        private void _docReader_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click before any document is loaded does nothing.
            if (flowDoc == null)
            {
                return;
            }
            GetHitTestResult(sender, e);

            return;
        }
        //............................. Double Mouse Click Hit Test Visual  Result Method....................//
        private void GetHitTestResult(object sender, MouseButtonEventArgs e)
        {
            // A new Image is created on every double-click and serves only as a carrier. GetImage1
            // receives it, and its Source is read back afterwards.
            _image1 = new Image();

            // The point is measured relative to sender and then hit-tested against _docReader. The
            // coordinates line up when sender is the reader itself.
            Point pnt = e.GetPosition((UIElement)sender);

            // HitTest returns the topmost visual under the point, or null when nothing is hit.
            HitTestResult result = VisualTreeHelper.HitTest(_docReader, pnt);

            // The type comparison is exact, so only a visual whose runtime type is Image itself
            // qualifies. A subclass of Image, or any other element under the pointer, leaves the
            // document unchanged.
            if (result != null && result.VisualHit.GetType() == typeof(Image))
            {
                GetImage1(_image1);

                // If Source is still null after GetImage1, the method returns and the image in the
                // document keeps its old picture.
                if (_image1.Source == null)
                {
                    return;
                }
                // The new source is set through the dependency property on the image that was hit.
                // The picture changes in place without rebuilding the document.
                result.VisualHit.SetValue(Image.SourceProperty, _image1.Source);
            }
        }

        //.............................Get ColumnWidth ........................................//
        public void GetColumnWidth()
        {
            // The en-US culture makes parsing use '.' as the decimal separator whatever the user's
            // regional settings are. For example, "260.5" reads as 260.5 and not as 2605 on a
            // locale that treats '.' as a group separator.
            CultureInfo ci = new CultureInfo("en-US");
            //..........................Registry Key .........................
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\EvbeRio");

            // CreateSubKey opens the key or creates it. If it returns null, nothing is applied and
            // the document keeps its own column width.
            if (key == null)
            {
                return;
            }
            // The stored value is cast to int, so it must be a DWORD. When the value is missing,
            // the default 0 selects the first entry.
            columnWidthBox.SelectedIndex = (int)key.GetValue("iColumnWidth", 0);
            string quan1;

            //...........................Get Column Width in ColumnBox..........................//
            quan1 = (string)key.GetValue("ColumnWidth", "260");

            // With no stored value the width is 260 device-independent units. A stored string that
            // is not a number makes Parse throw, and nothing in this method catches it.
            flowDoc.ColumnWidth = double.Parse(quan1, ci);
        }

        //............................. SET SPEECH METHODS  ................................//
        public void SetSpeechMethods()
        {
            if (flowDoc == null)
            {
                return;
            }

            if (_speakMenu.IsChecked)
            {
                // All pending and current speech is cancelled first, so a new reading replaces an
                // earlier one instead of queuing behind it.
                _speechSynth.SpeakAsyncCancelAll();

                // InitializePropertyValues runs before SpeakAsync, so anything it sets on the
                // synthesizer is in place for this reading.
                InitializePropertyValues();

                // The text comes from _docReader.Document, not from flowDoc. The range from
                // ContentStart to ContentEnd gives all of that document's text as plain text,
                // without formatting.
                FlowDocument _flowdoc = _docReader.Document;
                TextRange text = new TextRange(_flowdoc.ContentStart, _flowdoc.ContentEnd);

                // SpeakAsync returns at once and the reading continues in the background. The stop
                // button is enabled so that reading can be cancelled.
                _speechSynth.SpeakAsync(text.Text);
                StopSpeechBar.IsEnabled = true;
            }

        }

        //................................... Set Menu Settings .........................//
        public void SetMenuSettings()
        {
            // With no document, every document command and toolbar button is disabled and the
            // volume slider is dimmed to 0.2 opacity. The return skips the enabling half below.
            if (flowDoc == null)
            {
                _saveMenu.IsEnabled = false;
                _saveAsMenu.IsEnabled = false;
                _printMenu.IsEnabled = false;
                _readingMenu2.IsEnabled = false;
                _optimalMenu2.IsEnabled = false;
                _hypeMenu2.IsEnabled = false;
                _blockMenu.IsEnabled = false;
                _tabMenu.IsEnabled = false;
                _expMenu.IsEnabled = false;
                _expCustomMenu.IsEnabled = false;
                _customMenu.IsEnabled = false;
                _boxMenu.IsEnabled = false;
                _checkMenu.IsEnabled = false;
                _previewMenu.IsEnabled = false;
                _setupMenu.IsEnabled = false;
                _printMenu.IsEnabled = false;

                //#................... MS Word QAT... ..
                PrintBar.IsEnabled = false;
                PrintSetupBar.IsEnabled = false;
                DocPreviewBar.IsEnabled = false;
                SaveBar.IsEnabled = false;
                CopyBar.IsEnabled = false;
                BoldBar.IsEnabled = false;
                ItalicBar.IsEnabled = false;
                AlignLeftBar.IsEnabled = false;
                AlignCenterBar.IsEnabled = false;
                AlignRightBar.IsEnabled = false;
                JustifyBar.IsEnabled = false;
                _speechMenuStart.IsEnabled = false;
                _speechMenuPause.IsEnabled = false;
                _SpeechMenuResume.IsEnabled = false;
                _speechMenuStop.IsEnabled = false;
                _speechMenuDeSpd.IsEnabled = false;
                _speechMenuDeVol.IsEnabled = false;
                _speechMenuInSpd.IsEnabled = false;
                _speechMenuInVol.IsEnabled = false;
                _speechMenuSave.IsEnabled = false;
                //...................Column Color Box
                colorBottomBox.IsEnabled = false;
                colorTopBox.IsEnabled = false;
                foregroundBox.IsEnabled = false;
                columnBrushBox.IsEnabled = false;
                _backImageMenu.IsEnabled = false;
                PictureBar.IsEnabled = false;
                MediaBar.IsEnabled = false;
                _saveOtherMenu.IsEnabled = false;

                columnWidthBox.IsEnabled = false;
                SpeechBar.IsEnabled = false;
                _hypCheckBox.IsEnabled = false;
                RemAnnBar.IsEnabled = false;
                ExpanderBar.IsEnabled = false;
                TabControlBar.IsEnabled = false;
                _inkMenuHost.IsEnabled = false;
                SelectAllMenu.IsEnabled = false;
                _spacingMenu.IsEnabled = false;
                _pictureMenu.IsEnabled = false;
                _mediaMenu.IsEnabled = false;
                _styleMenu.IsEnabled = false;
                _dropShadowMenu.IsEnabled = false;
                VolumeSlider.IsEnabled = false;
                VolumeSlider.Opacity = 0.2;
                return;
            }
            // With a document loaded, most commands are enabled. Some stay off here: the tab,
            // expander and custom menus, speech save, the media and style menus, MediaBar, the
            // other-save menu, ExpanderBar and TabControlBar.
            _saveMenu.IsEnabled = true;
            _saveAsMenu.IsEnabled = true;
            _printMenu.IsEnabled = true;
            _readingMenu2.IsEnabled = true;
            _optimalMenu2.IsEnabled = true;
            _hypeMenu2.IsEnabled = true;
            _blockMenu.IsEnabled = true;
            _tabMenu.IsEnabled = false;
            _expMenu.IsEnabled = false;
            _expCustomMenu.IsEnabled = false;
            _customMenu.IsEnabled = false;
            _boxMenu.IsEnabled = true;
            _checkMenu.IsEnabled = true;
            _previewMenu.IsEnabled = true;
            _setupMenu.IsEnabled = true;
            _printMenu.IsEnabled = true;

            //#................... MS Word QAT... ..
            PrintBar.IsEnabled = true;
            PrintSetupBar.IsEnabled = true;
            DocPreviewBar.IsEnabled = true;
            SaveBar.IsEnabled = true;
            CopyBar.IsEnabled = true;
            BoldBar.IsEnabled = true;
            ItalicBar.IsEnabled = true;
            AlignLeftBar.IsEnabled = true;
            AlignCenterBar.IsEnabled = true;
            AlignRightBar.IsEnabled = true;
            JustifyBar.IsEnabled = true;
            _speechMenuStart.IsEnabled = true;
            _speechMenuPause.IsEnabled = true;
            _SpeechMenuResume.IsEnabled = true;
            _speechMenuStop.IsEnabled = true;
            _speechMenuDeSpd.IsEnabled = true;
            _speechMenuDeVol.IsEnabled = true;
            _speechMenuInSpd.IsEnabled = true;
            _speechMenuInVol.IsEnabled = true;
            _speechMenuSave.IsEnabled = false;
            //...................Column Color Box
            colorBottomBox.IsEnabled = true;
            colorTopBox.IsEnabled = true;
            foregroundBox.IsEnabled = true;
            columnBrushBox.IsEnabled = true;
            _backImageMenu.IsEnabled = true;
            PictureBar.IsEnabled = true;
            MediaBar.IsEnabled = false;
            _saveOtherMenu.IsEnabled = false;

            columnWidthBox.IsEnabled = true;
            SpeechBar.IsEnabled = true;
            _hypCheckBox.IsEnabled = true;
            RemAnnBar.IsEnabled = true;
            ExpanderBar.IsEnabled = false;
            TabControlBar.IsEnabled = false;
            _inkMenuHost.IsEnabled = true;
            SelectAllMenu.IsEnabled = true;
            _spacingMenu.IsEnabled = true;
            _pictureMenu.IsEnabled = true;
            _mediaMenu.IsEnabled = false;
            _styleMenu.IsEnabled = false;
            _dropShadowMenu.IsEnabled = true;
            VolumeSlider.IsEnabled = true;
            // Full opacity gives the slider back its normal look after the dimmed no-document
            // state.
            VolumeSlider.Opacity = 1;
        }

        //.......................... Set Other Settings in MainWindow Setup ....................................//
        public void SetOtherSettings()
        {
            //..................Columns Reading Direction ...................
            if (flowDoc.FlowDirection == System.Windows.FlowDirection.RightToLeft)
            {
                // Reads flowDoc directly, so a document must be loaded. The checks in this method
                // are only ever set to true, never cleared.
                _readingMenu2.IsChecked = true;
            }
            //..................Optimal Paragraph menu ......................
            if (flowDoc.IsOptimalParagraphEnabled == true)
            {
                _optimalMenu2.IsChecked = true;
            }
            //....................Hyphenation menu... .....................
            if (flowDoc.IsHyphenationEnabled == true)
            {
                // The hyphenation state is shown in two places, the menu item and the check box.
                _hypeMenu2.IsChecked = true;
                _hypCheckBox.IsChecked = true;
            }
            /////.......................Column Rule Width
            flowDoc.ColumnRuleWidth = 0.5;
            //......................Enable Column Width Flexible ...............
            flowDoc.IsColumnWidthFlexible = true;
        }
        public void GetColumnBrush()
        {
            // The empty catch covers every failure: no items, a first item that is not a
            // ComboBoxItem (cbi is then null), or no rule brush. In each case the box stays as it
            // was.
            try
            {
                // The first item holds the document's current rule brush as text in its Tag. For a
                // SolidColorBrush that text is the colour in hex, for example "#FF000000" for
                // opaque black. Selecting index 0 then makes that item current.
                ComboBoxItem cbi = columnBrushBox.Items[0] as ComboBoxItem;
                cbi.Tag = flowDoc.ColumnRuleBrush.ToString();
                columnBrushBox.SelectedIndex = 0;

            }
            catch
            {
            }
        }
        public void GetFlowForeground()
        {
            try
            {
                // Uses the same pattern for the document foreground. Its text lands in the first
                // item's Tag, and any failure is ignored by the empty catch.
                ComboBoxItem cbi = foregroundBox.Items[0] as ComboBoxItem;

                cbi.Tag = flowDoc.Foreground.ToString();
                foregroundBox.SelectedIndex = 0;
            }
            catch
            {
            }
        }

        //.......................... Reset Color Reader ..............................//
        public void ResetColorReader()
        {
            // Opens or creates the same registry key that GetColumnWidth reads.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Syreren Eldatra Brisator\EvbeRio");

            if (key == null)
            {
                return;
            }
            //.....................Color =  1...........................
            const int color1 = 1;
            const int color2 = 1;
            // Both values are written as the DWORD 1. Registry value names are case-insensitive,
            // so "iCOlor2R" addresses the same value as any other casing of that name.
            key.SetValue("iColor1R", color1, RegistryValueKind.DWord);
            key.SetValue("iCOlor2R", color2, RegistryValueKind.DWord);
        }

        //............................................. SET ANNOTATIONS.............................................//
        public void SetAnnotations(string fileName)
        {
            //........Try to Close Anotation .Service
            try
            {
                // On the first call the fields are still null and this throws at once. The empty
                // catch makes this teardown best effort, and the setup block runs either way. The
                // fields are cleared only if both Disable and Close succeed.
                _annService.Disable();
                _annStream.Close();
                _annService = null;
                _annStream = null;
            }
            catch
            {
            }
            //...............Try
            try
            {
                // GetService returns the annotation service attached to the reader, or null when
                // none is attached.
                _annService = AnnotationService.GetService(_docReader);
                _annFile = fileName;

                //................................Create annotation file
                if (_annService == null)
                {
                    // Annotations are stored beside the document, in fileName plus
                    // ".annotations.xml". For example, "C:\Docs\Report.xaml" gives
                    // "C:\Docs\Report.xaml.annotations.xml". OpenOrCreate keeps annotations
                    // already in the file and creates the file on first use.
                    _annStream = new FileStream(_annFile + ".annotations.xml", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    _annService = new AnnotationService(_docReader);
                    _annStore = new XmlStreamStore(_annStream);

                    // Enable connects the service to the store. With AutoFlush on, each annotation
                    // change is written to the stream straight away, without waiting for a manual
                    // Flush.
                    _annService.Enable(_annStore);
                    _annService.Store.AutoFlush = true;
                }
                else
                {
                    // When a service is already attached, the store and then the stream are
                    // flushed before Close, so pending annotations are written out before the
                    // service is disabled and rebuilt.
                    _annStore.Flush();
                    _annStream.Flush();
                    _annStream.Close();
                    _annStore = null;

                    _annService.Disable();
                    _annStream = null;
                    // The stream is reopened on the path for the current fileName, so a new
                    // document gets its own annotation file.
                    _annStream = new FileStream(_annFile + ".annotations.xml", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    _annService = new AnnotationService(_docReader);
                    _annStore = new XmlStreamStore(_annStream);

                    _annService.Enable(_annStore);
                    _annService.Store.AutoFlush = true;

                }
            }
            //.................... Catch
            catch (UnauthorizedAccessException)
            {
                // Reached when the file cannot be opened for writing, for example in a folder
                // without write access. The annotation file then goes to a folder under the user's
                // Documents folder.
                try
                {
                    int _length = fileName.LastIndexOf('\\') + 1;
                    string _fName = fileName.Substring(_length);
                    _fName.Remove(_fName.LastIndexOf('.'));

                    _annService = AnnotationService.GetService(_docReader);

                    // Environment.SpecialFolder.Personal is the Documents folder. Windows path
                    // APIs accept forward slashes as well as backslashes.
                    string _folder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                                     @"/Lanlavio Resources/Annotations";

                    // Only the text after the last backslash of fileName is kept. For example,
                    // "C:\Docs\Report.xaml" gives the file "Report.xaml.annotations.xml" in
                    // "Lanlavio Resources/Annotations" under Documents.
                    _annFile = _folder + @"/" + _fName;

                    try
                    {
                        // CreateDirectory does nothing when the folder already exists. A failure
                        // here is ignored and shows up when the FileStream below cannot be opened,
                        // which the enclosing catch swallows.
                        Directory.CreateDirectory(_folder);
                    }
                    catch
                    {
                    }
                    //................................Create annotation file
                    if (_annService == null)
                    {
                        _annStream = new FileStream(_annFile + ".annotations.xml", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        _annService = new AnnotationService(_docReader);
                        _annStore = new XmlStreamStore(_annStream);

                        _annService.Enable(_annStore);
                        _annService.Store.AutoFlush = true;
                    }
                    else
                    {
                        _annStore.Flush();
                        _annStream.Flush();
                        _annStream.Close();
                        _annStore = null;

                        _annService.Disable();
                        _annStream = null;
                        _annStream = new FileStream(_annFile + ".annotations.xml", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        _annService = new AnnotationService(_docReader);
                        _annStore = new XmlStreamStore(_annStream);

                        _annService.Enable(_annStore);
                        _annService.Store.AutoFlush = true;

                    }
                }
                catch
                {
                }

                // Whether or not the fallback works, the method ends here without reporting an
                // error.
                return;

            }
            catch
            {
                // Any other exception ends the method silently. Annotations stay in whatever state
                // the earlier steps left them.
                return;
            }
        }

        //....................................Get Window Title Per FileName......................................//
        public void GetWindowTitle(string fileName, Window _mainWindow)
        {
            // The title uses only the file name: characters after the last backslash, minus the
            // extension, e.g. "C:\\Docs\\Report.xaml" gives "Report - EvbeRio". A name with no '.'
            // makes Remove throw.
            int idx = fileName.LastIndexOf('\\') + 1;

            // A path with no backslash makes LastIndexOf return -1, so idx is 0 and the whole
            // string is used. For example, "docs/a.xaml" gives "docs/a - EvbeRio".
            string nameRead = fileName.Substring(idx);
            var fnameRead = nameRead.Remove(nameRead.LastIndexOf('.')) + " - ";

            _mainWindow.Title = fnameRead + "EvbeRio";
        }

        //................................. GET RICHTEXTBOX SELECTED CONTENT IN SYNCHRONOUS SELECTION WHEN USING SPEECH .........//
        //................................. Selection Start ...................................//
        private int SelectionStart
        {
            // The getter counts symbols from the start of the document to the start of the
            // selection. In a FlowDocument this count includes element start and end tags, so it
            // is not a character index into the plain text.
            get { return _richTextBox.Document.ContentStart.GetOffsetToPosition(_richTextBox.Selection.Start); }
            set
            {
                // The setter walks the same symbol offset from the start and collapses the
                // selection to a caret at that point. GetPositionAtOffset returns null when the
                // offset lies outside the document.
                TextPointer tx = _richTextBox.Document.ContentStart;
                tx = tx.GetPositionAtOffset(value);
                _richTextBox.Selection.Select(tx, tx);
            }
        }

        //....................... DRAG A FILE INTO THE WINDOW ...............//
        private void WindowDragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are given an effect. Other data keeps whatever Effects value the
            // event arrived with.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // DragDropEffects.All accepts copy, move or link, whichever the drag source
                // offers.
                e.Effects = DragDropEffects.All;
            }
        }
    }
}
