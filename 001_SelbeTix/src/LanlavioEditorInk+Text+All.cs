 /*
  * Sets up and drives four media regions of the flow document: ink, text, image and all. Each Get
  * method looks up its named MediaElement in flowDoc, swaps the visible media menu items, binds
  * the other named parts to fields and calls its Set method. The Set method puts the media under
  * manual control and adds a seek slider that shows on hover, a Change Media context menu, and the
  * play, pause and ended handlers. Play and pause are self-swapping handler pairs on the button
  * and on the media element, and each ended handler returns both pairs to play. The all region
  * also binds an ink canvas whose editing mode is chosen from its own context menu.
  */
 using Microsoft.Win32;
using System;
using System.IO.Packaging;
using System.Speech.Synthesis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Ink;
using System.Windows.Xps.Packaging;

namespace SelbeTix
{
    /// <summary>
    /// Interaction logic for LanlavioEditor.xaml
    /// </summary>
    public partial class LanlavioEditor : Window
    {
        // Media - Ink
        public void GetMediaElementInk()
        {
            try
            {
                // If no element is named mediaInk, FindName returns null and ToString throws, so
                // the catch runs instead of the set-up.
                string readMediaElement = flowDoc.FindName("mediaInk").ToString();
                if (readMediaElement.Contains("MediaElement"))
                {
                    // The ink region binds only its media element; it has no slider, button or
                    // grid.
                    _tabInkMediaMenu.IsEnabled = false;
                    mediaInk = flowDoc.FindName("mediaInk") as System.Windows.Controls.MediaElement;

                    SetMediaInk();
                }
            }
            catch
            {
                // Any exception, from the lookup or from SetMediaInk, leaves the ink media menu
                // item enabled.
                _tabInkMediaMenu.IsEnabled = true;
            }
        }

        //Media - Ink Method Setting
        private void SetMediaInk()
        {
            // Play, Pause and Stop need manual control of the MediaElement, so LoadedBehavior is
            // set to Manual before the first Pause.
            mediaInk.LoadedBehavior = MediaState.Manual;
            mediaInk.Pause();

            // The media's context menu holds a single item that runs the ChangeMediaInk command.
            cmInk = new ContextMenu();
            mediaInk.ContextMenu = cmInk;
            miInk = new MenuItem();
            miInk.Header = "Change Media";
            miInk.Command = ChangeMediaInk;
            cmInk.Items.Add(miInk);

            mediaInk.MediaEnded += new RoutedEventHandler(mediaInk_MediaEnded);
            // Only the play side of the click toggle is attached; the first click plays and swaps
            // in the pause handler.
            mediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(mediaInk_MouseLeftButtonDown);
        }

        // Ink Media Method Play
        private void mediaInk_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                // Exactly one of the mediaInk pair is attached at a time. A new delegate over the
                // same method matches the one to remove.
                mediaInk.Play();
                mediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaInk_MouseLeftButtonDown);
                mediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(mediaInk_MouseLeftButtonDownRev);
            }
            catch { }
        }
        // Ink Media Method Pause
        private void mediaInk_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                // Mirror of the play handler: pauses and hands the next click back to
                // mediaInk_MouseLeftButtonDown.
                mediaInk.Pause();
                mediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaInk_MouseLeftButtonDownRev);
                mediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(mediaInk_MouseLeftButtonDown);
            }
            catch { }
        }

        // Ink Media Method Stop
        private void mediaInk_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Stop rewinds to the start. The click handler pair is reset, so the next click
                // plays.
                mediaInk.Stop();
                mediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaInk_MouseLeftButtonDownRev);
                mediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaInk_MouseLeftButtonDown);
                mediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(mediaInk_MouseLeftButtonDown);
            }
            catch { }
        }
        //------------ Ink Media Methods - End  --------------------//
        //----------------------------------------------------------//


        //-------- Media Element - Text Method - Start --------------//

        // Media - Text
        public void GetMediaElementText()
        {
            try
            {
                string readMediaElement = flowDoc.FindName("mediaText").ToString();
                if (readMediaElement.Contains("MediaElement"))
                {
                    // With the text media present, its add item is disabled and hidden and the
                    // counterpart item is shown; the catch below reverses all three.
                    _tabTextMediaMenu.IsEnabled = false;
                    _tabTextMediaMenu.Visibility = Visibility.Hidden;
                    _tabTextMediaMenuRev.Visibility = Visibility.Visible;

                    // The as casts give null for a missing or differently typed part rather than
                    // throwing, so a missing part surfaces later as an exception inside
                    // SetMediaText.
                    gridText = flowDoc.FindName("gridText") as System.Windows.Controls.Grid;
                    buttonText = flowDoc.FindName("buttonText") as System.Windows.Controls.Button;
                    changeText = flowDoc.FindName("changeText") as System.Windows.Controls.Button;
                    mediaText = flowDoc.FindName("mediaText") as System.Windows.Controls.MediaElement;
                    speedText = flowDoc.FindName("speedText") as System.Windows.Controls.Slider;

                    // SetMediaText runs inside this try, so an exception from it also lands in the
                    // catch.
                    SetMediaText();
                }
            }
            catch
            {
                _tabTextMediaMenu.IsEnabled = true;
                _tabTextMediaMenu.Visibility = Visibility.Visible;
                _tabTextMediaMenuRev.Visibility = Visibility.Hidden;
            }
        }

        //Media - Text Method Setting
        private void SetMediaText()
        {
            // Both buttons start visible; mediaText_MediaOpened hides them again if the opened
            // media has video.
            changeText.Visibility = Visibility.Visible;
            buttonText.Visibility = Visibility.Visible;

            // Manual loaded behavior is needed before Pause, Play and Stop can be called on the
            // element.
            mediaText.LoadedBehavior = MediaState.Manual;
            // This handler sets the slider range once the media has opened and its duration can be
            // read.
            mediaText.MediaOpened += new RoutedEventHandler(mediaText_MediaOpened);
            mediaText.Pause();
            buttonText.Content = "Play";
            // ValueChanged is not yet attached at this point, so this reset moves the slider
            // without seeking.
            speedText.Value = 0;

            // Hovering over either the media or the slider shows the slider, so it stays usable
            // while the pointer moves from one onto the other.
            mediaText.MouseEnter += new MouseEventHandler(speedText_MouseEnter);
            mediaText.MouseLeave += new MouseEventHandler(speedText_MouseLeave);

            speedText.MouseEnter += new MouseEventHandler(speedText_MouseEnter);
            speedText.MouseLeave += new MouseEventHandler(speedText_MouseLeave);
            // From here on every change of Value, including ones made in code, seeks the media.
            speedText.ValueChanged += new RoutedPropertyChangedEventHandler<double>(speedText_ValueChanged);

            // The media's context menu holds a single Change Media item bound to the
            // ChangeMediaText command.
            cmText = new ContextMenu();
            mediaText.ContextMenu = cmText;
            miText = new MenuItem();
            miText.Header = "Change Media";
            miText.Command = ChangeMediaText;
            cmText.Items.Add(miText);

            // Attaches the ended handler and the play side of both click toggles.
            SetMediaTextEvent();

            InitializePropertyVolumeValues();
        }

        // Text Slider Event
        private void speedText_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Slider values are milliseconds truncated to whole numbers: 61250.6 becomes 61250, a
            // position of 1 minute 1.25 seconds.
            int time = (int)speedText.Value;
            TimeSpan t = new TimeSpan(0, 0, 0, 0, time);
            mediaText.Position = t;
        }

        // Text Slider Event - Mouse Leave
        void speedText_MouseLeave(object sender, MouseEventArgs e)
        {
            // Opacity 0 hides the slider while keeping it in layout and hit-testable, which lets
            // its own MouseEnter show it again.
            speedText.Opacity = 0;
        }

        // Text Slider Event - Mouse Enter
        void speedText_MouseEnter(object sender, MouseEventArgs e)
        {
            // At 0.7 the slider stays partly see-through over the media.
            speedText.Opacity = 0.7;
        }

        // Media - Text Event
        private void SetMediaTextEvent()
        {
            mediaText.MediaEnded += new RoutedEventHandler(mediaText_MediaEnded);
            mediaText.MouseLeftButtonDown += new MouseButtonEventHandler(mediaText_MouseLeftButtonDown);
            buttonText.Click += new RoutedEventHandler(buttonText_Click);
            // The change button runs ChangeMediaText, the same command as the context menu item.
            changeText.Command = ChangeMediaText;
        }

        // Text Media Method Play
        private void mediaText_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                // This pair is independent of the button's pair; each swaps only its own handlers.
                mediaText.Play();
                mediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaText_MouseLeftButtonDown);
                mediaText.MouseLeftButtonDown += new MouseButtonEventHandler(mediaText_MouseLeftButtonDownRev);
            }
            catch { }
        }
        // Text Media Method Pause
        private void mediaText_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pauses and returns the next media click to mediaText_MouseLeftButtonDown.
                mediaText.Pause();
                mediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaText_MouseLeftButtonDownRev);
                mediaText.MouseLeftButtonDown += new MouseButtonEventHandler(mediaText_MouseLeftButtonDown);
            }
            catch { }
        }

        // Text Media Method Stop
        private void mediaText_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Resetting Value also triggers speedText_ValueChanged, which seeks to 0. The
                // click handler pairs are reset to play.
                mediaText.Stop();
                buttonText.Content = "Play";
                speedText.Value = 0;
                // Both sides of each pair are removed because either may be attached. Removing one
                // that is not attached does nothing, so exactly one play handler is left.
                buttonText.Click -= new RoutedEventHandler(buttonText_ClickRev);
                buttonText.Click -= new RoutedEventHandler(buttonText_Click);
                buttonText.Click += new RoutedEventHandler(buttonText_Click);
                mediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaText_MouseLeftButtonDownRev);
                mediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaText_MouseLeftButtonDown);
                mediaText.MouseLeftButtonDown += new MouseButtonEventHandler(mediaText_MouseLeftButtonDown);
            }
            catch { }
        }

        // Button - Text
        private void buttonText_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If Play throws, the label change and handler swap are skipped and the button
                // stays on play.
                mediaText.Play();
                buttonText.Content = "Pause";
                // A new delegate over the same method and instance equals the attached one, so
                // this removes it.
                buttonText.Click -= new RoutedEventHandler(buttonText_Click);
                buttonText.Click += new RoutedEventHandler(buttonText_ClickRev);
            }
            catch { }
        }
        private void buttonText_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pauses, relabels the button Play and hands the next click back to
                // buttonText_Click.
                mediaText.Pause();
                buttonText.Content = "Play";
                buttonText.Click -= new RoutedEventHandler(buttonText_ClickRev);
                buttonText.Click += new RoutedEventHandler(buttonText_Click);
            }
            catch { }
        }

        // Media - Text
        private void mediaText_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Audio-only media keeps the change and play buttons visible; media with video
                // hides them.
                if (!mediaText.HasVideo)
                {
                    changeText.Visibility = Visibility.Visible;
                    buttonText.Visibility = Visibility.Visible;
                }
                else
                {
                    changeText.Visibility = Visibility.Hidden;
                    buttonText.Visibility = Visibility.Hidden;
                }

            }
            catch { }
            // A separate try, so a failure here does not undo the visibility change above. When
            // the duration holds no time span, reading TimeSpan throws and the slider keeps its
            // range.
            try
            {
                // Example: a 3 minute clip sets Maximum to 180000. Setting Value to 0 afterwards
                // seeks back to the start through speedText_ValueChanged when the value was not
                // already 0.
                speedText.Maximum = mediaText.NaturalDuration.TimeSpan.TotalMilliseconds;
                speedText.Value = 0;
            }
            catch { }
        }

        //-------------- Text Media Methods  - End --------------//
        //-------------------------------------------------------//

        //-------------- Image Media Methods  - Start -----------//

        // Media - Image
        public void GetMediaElementImage()
        {
            try
            {
                // A missing mediaImage makes FindName return null and ToString throw, which sends
                // control to the catch.
                string readMediaElement = flowDoc.FindName("mediaImage").ToString();
                if (readMediaElement.Contains("MediaElement"))
                {
                    // As in the text region, the image media item is disabled and hidden and its
                    // counterpart is shown; the catch reverses this.
                    _tabImageMediaMenu.IsEnabled = false;
                    _tabImageMediaMenu.Visibility = Visibility.Hidden;
                    _tabImageMediaMenuRev.Visibility = Visibility.Visible;

                    // Parts not found or of another type become null here and fail later inside
                    // SetMediaImage, within the same try.
                    gridImage = flowDoc.FindName("gridImage") as System.Windows.Controls.Grid;
                    buttonImage = flowDoc.FindName("buttonImage") as System.Windows.Controls.Button;
                    changeImage = flowDoc.FindName("changeImage") as System.Windows.Controls.Button;
                    mediaImage = flowDoc.FindName("mediaImage") as System.Windows.Controls.MediaElement;
                    speedImage = flowDoc.FindName("speedImage") as System.Windows.Controls.Slider;

                    SetMediaImage();
                }
            }
            catch
            {
                _tabImageMediaMenu.IsEnabled = true;
                _tabImageMediaMenu.Visibility = Visibility.Visible;
                _tabImageMediaMenuRev.Visibility = Visibility.Hidden;
            }
        }

        //Media - Image Method Setting
        private void SetMediaImage()
        {
            // Both buttons start visible until mediaImage_MediaOpened decides by HasVideo.
            changeImage.Visibility = Visibility.Visible;
            buttonImage.Visibility = Visibility.Visible;

            // Manual control must be set before the Pause call below and any later Play or Stop.
            mediaImage.LoadedBehavior = MediaState.Manual;
            mediaImage.MediaOpened += new RoutedEventHandler(mediaImage_MediaOpened);
            mediaImage.Pause();
            buttonImage.Content = "Play";
            // This reset happens before ValueChanged is attached, so it does not seek.
            speedImage.Value = 0;

            // Entering either the media or the slider raises the slider's opacity; leaving either
            // drops it to 0.
            mediaImage.MouseEnter += new MouseEventHandler(speedImage_MouseEnter);
            mediaImage.MouseLeave += new MouseEventHandler(speedImage_MouseLeave);

            speedImage.MouseEnter += new MouseEventHandler(speedImage_MouseEnter);
            speedImage.MouseLeave += new MouseEventHandler(speedImage_MouseLeave);
            // From here on, code that sets Value, such as mediaImage_MediaEnded, also seeks the
            // media.
            speedImage.ValueChanged += new RoutedPropertyChangedEventHandler<double>(speedImage_ValueChanged);

            // A one-item context menu on the media runs ChangeMediaImage.
            cmImage = new ContextMenu();
            mediaImage.ContextMenu = cmImage;
            miImage = new MenuItem();
            miImage.Header = "Change Media";
            miImage.Command = ChangeMediaImage;
            cmImage.Items.Add(miImage);

            SetMediaImageEvent();

            InitializePropertyVolumeValues();
        }

        // Image Slider Event
        private void speedImage_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Milliseconds, truncated: 999.99 becomes 999, so the seek lands just under one
            // second.
            int time = (int)speedImage.Value;
            TimeSpan t = new TimeSpan(0, 0, 0, 0, time);
            mediaImage.Position = t;
        }

        // Image Slider Event - Mouse Leave
        void speedImage_MouseLeave(object sender, MouseEventArgs e)
        {
            // Opacity 0 keeps the slider hit-testable, so hovering over it brings it back.
            speedImage.Opacity = 0;
        }

        // Image Slider Event - Mouse Enter
        void speedImage_MouseEnter(object sender, MouseEventArgs e)
        {
            speedImage.Opacity = 0.7;
        }

        // Media - Image Event
        private void SetMediaImageEvent()
        {
            mediaImage.MediaEnded += new RoutedEventHandler(mediaImage_MediaEnded);
            mediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(mediaImage_MouseLeftButtonDown);
            buttonImage.Click += new RoutedEventHandler(buttonImage_Click);
            changeImage.Command = ChangeMediaImage;
        }

        // Image Media Method Play
        private void mediaImage_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaImage.Play();
                // Swaps only the media-click pair; the button pair is separate.
                mediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaImage_MouseLeftButtonDown);
                mediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(mediaImage_MouseLeftButtonDownRev);
            }
            catch { }
        }
        // Image Media Method Pause
        private void mediaImage_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaImage.Pause();
                mediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaImage_MouseLeftButtonDownRev);
                mediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(mediaImage_MouseLeftButtonDown);
            }
            catch { }
        }

        // Image Media Method Stop
        private void mediaImage_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting Value to 0 also seeks via speedImage_ValueChanged. The handler pairs are
                // reset to play.
                mediaImage.Stop();
                buttonImage.Content = "Play";
                speedImage.Value = 0;
                // Either handler of each pair may be attached, so both are removed before the play
                // handler is re-added; removing one that is absent does nothing.
                buttonImage.Click -= new RoutedEventHandler(buttonImage_ClickRev);
                buttonImage.Click -= new RoutedEventHandler(buttonImage_Click);
                buttonImage.Click += new RoutedEventHandler(buttonImage_Click);
                mediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaImage_MouseLeftButtonDownRev);
                mediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaImage_MouseLeftButtonDown);
                mediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(mediaImage_MouseLeftButtonDown);
            }
            catch { }
        }

        // Button - Image
        private void buttonImage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If Play throws, the swap below does not happen and the button stays on play.
                mediaImage.Play();
                buttonImage.Content = "Pause";
                buttonImage.Click -= new RoutedEventHandler(buttonImage_Click);
                buttonImage.Click += new RoutedEventHandler(buttonImage_ClickRev);
            }
            catch { }
        }
        private void buttonImage_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pauses and puts the play handler back for the next click.
                mediaImage.Pause();
                buttonImage.Content = "Play";
                buttonImage.Click -= new RoutedEventHandler(buttonImage_ClickRev);
                buttonImage.Click += new RoutedEventHandler(buttonImage_Click);
            }
            catch { }
        }

        // Media - Image
        private void mediaImage_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Audio-only media shows the change and play buttons; video media hides them.
                if (!mediaImage.HasVideo)
                {
                    changeImage.Visibility = Visibility.Visible;
                    buttonImage.Visibility = Visibility.Visible;
                }
                else
                {
                    changeImage.Visibility = Visibility.Hidden;
                    buttonImage.Visibility = Visibility.Hidden;
                }

            }
            catch { }
            // Separate try: a duration without a time span makes TimeSpan throw, leaving the
            // slider range unchanged.
            try
            {
                speedImage.Maximum = mediaImage.NaturalDuration.TimeSpan.TotalMilliseconds;
                speedImage.Value = 0;
            }
            catch { }
        }

        //-------------- Image Media Methods  - End -------------//
        //-------------------------------------------------------//

        //----------- Media All and Ink Method  - Start --------------//

        // Media - All
        public void GetMediaElementAll()
        {
            try
            {
                // A missing mediaAll makes FindName return null and ToString throw, which sends
                // control to the catch.
                string readMediaElement = flowDoc.FindName("mediaAll").ToString();
                if (readMediaElement.Contains("MediaElement"))
                {
                    _tabMediaMenuAll.IsEnabled = false;
                    _tabMediaMenuAll.Visibility = Visibility.Hidden;
                    _tabMediaMenuAllRev.Visibility = Visibility.Visible;

                    gridAll = flowDoc.FindName("gridAll") as System.Windows.Controls.Grid;
                    buttonAll = flowDoc.FindName("buttonAll") as System.Windows.Controls.Button;
                    changeAll = flowDoc.FindName("changeAll") as System.Windows.Controls.Button;
                    // The all region also binds an ink canvas, set up by SetInkAll below.
                    inkAll = flowDoc.FindName("inkAll") as System.Windows.Controls.InkCanvas;
                    mediaAll = flowDoc.FindName("mediaAll") as System.Windows.Controls.MediaElement;
                    speedAll = flowDoc.FindName("speedAll") as System.Windows.Controls.Slider;

                    // Media set-up runs first; if it throws, SetInkAll is skipped and the catch
                    // restores the menu items.
                    SetMediaAll();
                    SetInkAll();
                }
            }
            catch
            {
                _tabMediaMenuAll.IsEnabled = true;
                _tabMediaMenuAll.Visibility = Visibility.Visible;
                _tabMediaMenuAllRev.Visibility = Visibility.Hidden;
            }
        }
        // Method Ink - All
        private void SetInkAll()
        {
            // The canvas gets its own context menu, separate from the one SetMediaAll puts on the
            // media.
            cmiAll = new ContextMenu();
            inkAll.ContextMenu = cmiAll;

            miiAll1 = new MenuItem();
            miiAll1.Header = "Ink";
            miiAll1.Click += new RoutedEventHandler(miiAll1_Click);

            miiAll2 = new MenuItem();
            miiAll2.Header = "Ink and Gesture";
            miiAll2.Click += new RoutedEventHandler(miiAll2_Click);

            Separator separator1 = new Separator();

            miiAll3 = new MenuItem();
            miiAll3.Header = "Select";
            miiAll3.Click += new RoutedEventHandler(miiAll3_Click);

            Separator separator2 = new Separator();

            miiAll4 = new MenuItem();
            miiAll4.Header = "Erase by Point";
            miiAll4.Click += new RoutedEventHandler(miiAll4_Click);

            miiAll5 = new MenuItem();
            miiAll5.Header = "Erase by Stroke";
            miiAll5.Click += new RoutedEventHandler(miiAll5_Click);

            // Items are added in display order: the two ink modes, a separator, Select, a
            // separator, then the two erase modes.
            cmiAll.Items.Add(miiAll1);
            cmiAll.Items.Add(miiAll2);
            cmiAll.Items.Add(separator1);
            cmiAll.Items.Add(miiAll3);
            cmiAll.Items.Add(separator2);
            cmiAll.Items.Add(miiAll4);
            cmiAll.Items.Add(miiAll5);
        }
        // Ink - All
        private void miiAll2_Click(object sender, RoutedEventArgs e)
        {
            // InkAndGesture draws ink and also lets the canvas recognise gestures.
            inkAll.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }
        private void miiAll1_Click(object sender, RoutedEventArgs e)
        {
            inkAll.EditingMode = InkCanvasEditingMode.Ink;
        }
        private void miiAll5_Click(object sender, RoutedEventArgs e)
        {
            // EraseByStroke removes whole strokes that are touched, while EraseByPoint in
            // miiAll4_Click erases only the touched points.
            inkAll.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }
        private void miiAll3_Click(object sender, RoutedEventArgs e)
        {
            // Select lets strokes and elements on the canvas be picked and moved.
            inkAll.EditingMode = InkCanvasEditingMode.Select;
        }
        private void miiAll4_Click(object sender, RoutedEventArgs e)
        {
            inkAll.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }

        // Media - All Method Setting
        private void SetMediaAll()
        {
            changeAll.Visibility = Visibility.Visible;
            buttonAll.Visibility = Visibility.Visible;

            // Manual control is set before the Pause call, because Play, Pause and Stop require
            // it.
            mediaAll.LoadedBehavior = MediaState.Manual;
            mediaAll.MediaOpened += new RoutedEventHandler(mediaAll_MediaOpened);
            mediaAll.Pause();
            buttonAll.Content = "Play";
            // The reset comes before ValueChanged is attached, so it does not seek.
            speedAll.Value = 0;

            // Hovering over the media or the slider shows the slider; leaving either hides it
            // again.
            mediaAll.MouseEnter += new MouseEventHandler(speedAll_MouseEnter);
            mediaAll.MouseLeave += new MouseEventHandler(speedAll_MouseLeave);

            speedAll.MouseEnter += new MouseEventHandler(speedAll_MouseEnter);
            speedAll.MouseLeave += new MouseEventHandler(speedAll_MouseLeave);
            // After this, every change of Value, whether from the user or from code, seeks
            // mediaAll.
            speedAll.ValueChanged += new RoutedPropertyChangedEventHandler<double>(speedAll_ValueChanged);
           
            // The context menu on the media has one item bound to ChangeMediaAll; the ink canvas
            // has its own.
            cmAll = new ContextMenu();
            mediaAll.ContextMenu = cmAll;

            miAll = new MenuItem();
            miAll.Header = "Change Media";
            miAll.Command = ChangeMediaAll;

            cmAll.Items.Add(miAll);

            SetMediaAllEvent();

            InitializePropertyVolumeValues();
        }

        // Media Slider - All
        private void speedAll_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Milliseconds, truncated: 4000.5 becomes 4000, a position of 4 seconds.
            int time = (int)speedAll.Value;
            TimeSpan t = new TimeSpan(0, 0, 0, 0, time);
            mediaAll.Position = t;
        }

        // Media Slider - All -  Mouse Leave
        void speedAll_MouseLeave(object sender, MouseEventArgs e)
        {
            // Opacity 0 hides the slider but keeps it hit-testable, so its MouseEnter still fires.
            speedAll.Opacity = 0;
        }

        // Media Slider - All - Mouse Enter
        void speedAll_MouseEnter(object sender, MouseEventArgs e)
        {
            speedAll.Opacity = 0.7;
        }

        // Media All Event
        private void SetMediaAllEvent()
        {
            mediaAll.MediaEnded += new RoutedEventHandler(mediaAll_MediaEnded);
            mediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(mediaAll_MouseLeftButtonDown);
            buttonAll.Click += new RoutedEventHandler(buttonAll_Click);
            // The change button and the context menu item share the ChangeMediaAll command.
            changeAll.Command = ChangeMediaAll;
        }

        // All Media Method Play
        private void mediaAll_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                // This pair swaps independently of the button's pair.
                mediaAll.Play();
                mediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaAll_MouseLeftButtonDown);
                mediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(mediaAll_MouseLeftButtonDownRev);
            }
            catch { }
        }
        // All Media Method Pause
        private void mediaAll_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaAll.Pause();
                mediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaAll_MouseLeftButtonDownRev);
                mediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(mediaAll_MouseLeftButtonDown);
            }
            catch { }
        }

        // All Media Method Stop
        private void mediaAll_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting Value to 0 also seeks via speedAll_ValueChanged. The handler pairs are
                // reset to play.
                mediaAll.Stop();
                buttonAll.Content = "Play";
                speedAll.Value = 0;
                // Removing both sides of each pair and then adding the play side leaves exactly
                // one play handler, whichever side was attached.
                buttonAll.Click -= new RoutedEventHandler(buttonAll_ClickRev);
                buttonAll.Click -= new RoutedEventHandler(buttonAll_Click);
                buttonAll.Click += new RoutedEventHandler(buttonAll_Click);
                mediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaAll_MouseLeftButtonDownRev);
                mediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaAll_MouseLeftButtonDown);
                mediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(mediaAll_MouseLeftButtonDown);
            }
            catch { }
        }

        // Media - All
        private void mediaAll_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Audio-only media keeps the change and play buttons; media with video hides them.
                if (!mediaAll.HasVideo)
                {
                    changeAll.Visibility = Visibility.Visible;
                    buttonAll.Visibility = Visibility.Visible;
                }
                else
                {
                    changeAll.Visibility = Visibility.Hidden;
                    buttonAll.Visibility = Visibility.Hidden;
                }

            }
            catch { }
            // Separate try: a duration with no time span makes TimeSpan throw, and the slider
            // range stays as it was.
            try
            {
                // Example: a 45 second clip sets Maximum to 45000.
                speedAll.Maximum = mediaAll.NaturalDuration.TimeSpan.TotalMilliseconds;
                speedAll.Value = 0;
            }
            catch { }
        }

        // Button - All
        private void buttonAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If Play throws, the label change and the swap are skipped and the button stays
                // on play.
                mediaAll.Play();
                buttonAll.Content = "Pause";
                buttonAll.Click -= new RoutedEventHandler(buttonAll_Click);
                buttonAll.Click += new RoutedEventHandler(buttonAll_ClickRev);
            }
            catch { }
        }
        private void buttonAll_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pauses, relabels the button Play and hands the next click back to
                // buttonAll_Click.
                mediaAll.Pause();
                buttonAll.Content = "Play";
                buttonAll.Click -= new RoutedEventHandler(buttonAll_ClickRev);
                buttonAll.Click += new RoutedEventHandler(buttonAll_Click);
            }
            catch { }
        }

        //---------------- Media All and Ink and - End --------------//
        //-----------------------------------------------------------//
    }
}
