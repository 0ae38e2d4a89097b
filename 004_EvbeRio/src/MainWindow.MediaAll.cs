/*
 * Sets up the player named mediaAll together with an ink canvas found beside it in the flow
 * document. The player gets the same controls as the other media sections: manual playback, a
 * play/pause button whose Click handler is swapped on each press, a left-click toggle on the
 * player, a seek slider in milliseconds that appears on hover, and a "Change Media" context menu.
 * The ink canvas gets its own context menu, where each of the five items sets one InkCanvas
 * editing mode. MediaOpened sizes the slider and shows or hides the buttons depending on whether
 * the media has video. MediaEnded returns both toggles to play.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvbeRio
{
    public partial class MainWindow : Window
    {
        #region Media Element Video

        //---- Media Element All
        public void GetMediaElementAll()
        {
            try
            {
                // A null result from FindName makes ToString throw, so an absent player goes
                // straight to the catch.
                string _txtA = flowDoc.FindName("mediaAll").ToString();
                if (_txtA.Contains("MediaElement"))
                {
                    // Hiding the normal entry and showing its reverse marks this section as set
                    // up.
                    _tabMediaMenuAll.IsEnabled = false;
                    _tabMediaMenuAll.Visibility = Visibility.Collapsed;
                    _tabMediaMenuAllRev.Visibility = Visibility.Visible;

                    gridAll = (Grid)(flowDoc.FindName("gridAll"));
                    buttonAll = (Button)(flowDoc.FindName("buttonAll"));
                    changeAll = (Button)(flowDoc.FindName("changeAll"));
                    inkAll = (InkCanvas)(flowDoc.FindName("inkAll"));
                    mediaAll = (MediaElement)(flowDoc.FindName("mediaAll"));
                    speedAll = (Slider)(flowDoc.FindName("speedAll"));
                    // SetMediaAll runs before SetInkAll, so if it throws, the ink menu is never
                    // built and the catch restores the menu entry.
                    SetMediaAll();
                    SetInkAll();
                }
            }
            catch
            {
                // Reached on any failure in the try, including a failed cast or an exception from
                // either setup call; fields assigned before the failure keep their values.
                _tabMediaMenuAll.IsEnabled = true;
                _tabMediaMenuAll.Visibility = Visibility.Visible;
                _tabMediaMenuAllRev.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Builds the ink context menu with seven entries in this order: Ink, Ink and Gesture, a
        /// separator, Select, a second separator, then the two erase modes.
        /// </summary>
        private void SetInkAll()
        {
            cmiAll = new ContextMenu();
            inkAll.ContextMenu = cmiAll;

            miiAll1 = new MenuItem();
            miiAll1.Header = "Ink";
            miiAll1.Click += new RoutedEventHandler(miiAll1_Click);
            miiAll2 = new MenuItem();
            miiAll2.Header = "Ink and Gesture";
            miiAll2.Click += new RoutedEventHandler(miiAll2_Click);
            Separator sepAll1 = new Separator();
            miiAll3 = new MenuItem();
            miiAll3.Header = "Select";
            miiAll3.Click += new RoutedEventHandler(miiAll3_Click);
            Separator sepAll2 = new Separator();
            miiAll4 = new MenuItem();
            miiAll4.Header = "Erase by Point";
            miiAll4.Click += new RoutedEventHandler(miiAll4_Click);
            miiAll5 = new MenuItem();
            miiAll5.Header = "Erase by Stroke";
            miiAll5.Click += new RoutedEventHandler(miiAll5_Click);

            cmiAll.Items.Add(miiAll1);
            cmiAll.Items.Add(miiAll2);
            cmiAll.Items.Add(sepAll1);
            cmiAll.Items.Add(miiAll3);
            cmiAll.Items.Add(sepAll2);
            cmiAll.Items.Add(miiAll4);
            cmiAll.Items.Add(miiAll5);
        }

        /// <summary>
        /// Each of the five menu handlers only sets EditingMode; the canvas applies the chosen mode
        /// to later pen or mouse input.
        /// </summary>
        private void miiAll2_Click(object sender, RoutedEventArgs e)
        {
            inkAll.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }

        private void miiAll1_Click(object sender, RoutedEventArgs e)
        {
            inkAll.EditingMode = InkCanvasEditingMode.Ink;
        }

        private void miiAll5_Click(object sender, RoutedEventArgs e)
        {
            inkAll.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }

        private void miiAll3_Click(object sender, RoutedEventArgs e)
        {
            inkAll.EditingMode = InkCanvasEditingMode.Select;
        }

        private void miiAll4_Click(object sender, RoutedEventArgs e)
        {
            inkAll.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }

        private void SetMediaAll()
        {
            changeAll.Visibility = Visibility.Visible;
            buttonAll.Visibility = Visibility.Visible;

            // Manual mode is required before Pause and the toggle handlers, since WPF only accepts
            // Play, Pause and Stop from code in that mode.
            mediaAll.LoadedBehavior = MediaState.Manual;
            mediaAll.MediaOpened += new RoutedEventHandler(mediaAll_MediaOpened);
            mediaAll.Pause();

            buttonAll.Content = "Play";
            // The slider is zeroed before ValueChanged is subscribed, so this reset does not seek.
            speedAll.Value = 0;
            
            // Hovering the player or the slider shows the slider at 0.7 opacity; leaving either
            // sets it back to 0.
            mediaAll.MouseEnter += new MouseEventHandler(speedAll_MouseEnter);
            mediaAll.MouseLeave += new MouseEventHandler(speedAll_MouseLeave);
            speedAll.MouseEnter += new MouseEventHandler(speedAll_MouseEnter);
            speedAll.MouseLeave += new MouseEventHandler(speedAll_MouseLeave);
            speedAll.ValueChanged += new RoutedPropertyChangedEventHandler<double>(speedAll_ValueChanged);
            
            cmAll = new ContextMenu();
            mediaAll.ContextMenu = cmAll;

            miAll = new MenuItem();
            miAll.Header = "Change Media";
            // The same ChangeMediaAll command is also bound to the change button in
            // SetMediaAllEvent.
            miAll.Command = ChangeMediaAll;
            cmAll.Items.Add(miAll);

            SetMediaAllEvent();
            InitializePropertyVolumeValues();
        }

        /// <summary>
        /// Reads the slider as milliseconds to match the Maximum set in MediaOpened. The int cast
        /// truncates, so 61000.8 seeks to 61 s.
        /// </summary>
        private void speedAll_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int sliderValue = (int)speedAll.Value;
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, sliderValue);
            mediaAll.Position = ts;
        }

        private void speedAll_MouseLeave(object sender, MouseEventArgs e)
        {
            speedAll.Opacity = 0;
        }

        private void speedAll_MouseEnter(object sender, MouseEventArgs e)
        {
            speedAll.Opacity = .7;
        }

        private void SetMediaAllEvent()
        {
            mediaAll.MediaEnded += new RoutedEventHandler(mediaAll_MediaEnded);
            mediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(mediaAll_MouseLeftButtonDown);
            buttonAll.Click += new RoutedEventHandler(buttonAll_Click);
            changeAll.Command = ChangeMediaAll;
        }

        /// <summary>
        /// Plays, then replaces itself with the Rev handler; removing a new delegate instance works
        /// because delegates with equal target and method compare equal.
        /// </summary>
        private void mediaAll_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaAll.Play();
                mediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaAll_MouseLeftButtonDown);
                mediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(mediaAll_MouseLeftButtonDownRev);
            }
            catch { }
        }

        /// <summary>
        /// Pauses and swaps the play handler back, so left clicks alternate between playing and
        /// pausing.
        /// </summary>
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

        /// <summary>
        /// Stop rewinds the player, and the slider reset seeks to 0. The Click handlers are
        /// swapped back to play.
        /// </summary>
        private void mediaAll_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaAll.Stop();
                buttonAll.Content = "Play";
                // Either Click handler may be attached at the end of the clip, so both are removed
                // before the play handler is added; removing an absent handler does nothing.
                buttonAll.Click -= new RoutedEventHandler(buttonAll_ClickRev);
                buttonAll.Click -= new RoutedEventHandler(buttonAll_Click);
                buttonAll.Click += new RoutedEventHandler(buttonAll_Click);
                mediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaAll_MouseLeftButtonDownRev);
                mediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaAll_MouseLeftButtonDown);
                mediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(mediaAll_MouseLeftButtonDown);
                // Fires ValueChanged and seeks to 0 only if the slider was not already at 0.
                speedAll.Value = 0;
            }
            catch { }
        }

        /// <summary>
        /// Plays, relabels the button to Pause and swaps in ClickRev. This state is kept apart from
        /// the player's own click toggle.
        /// </summary>
        private void buttonAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaAll.Play();
                buttonAll.Content = "Pause";
                buttonAll.Click -= new RoutedEventHandler(buttonAll_Click);
                buttonAll.Click += new RoutedEventHandler(buttonAll_ClickRev);
            }
            catch { }
        }

        /// <summary>
        /// Pauses, relabels the button to Play and restores the play handler for the next press.
        /// </summary>
        private void buttonAll_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaAll.Pause();
                buttonAll.Content = "Play";
                buttonAll.Click -= new RoutedEventHandler(buttonAll_ClickRev);
                buttonAll.Click += new RoutedEventHandler(buttonAll_Click);
            }
            catch { }
        }

        private void mediaAll_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Audio-only media keeps both buttons visible; video collapses them, leaving
                // clicks and the context menu on the player.
                if (mediaAll.HasVideo == false)
                {
                    changeAll.Visibility = Visibility.Visible;
                    buttonAll.Visibility = Visibility.Visible;
                }
                else
                {
                    changeAll.Visibility = Visibility.Collapsed;
                    buttonAll.Visibility = Visibility.Collapsed;
                }
            }
            catch { }

            try
            {
                // NaturalDuration.TimeSpan throws if the duration is not yet known; this separate
                // try keeps that failure from affecting the visibility step.
                speedAll.Maximum = mediaAll.NaturalDuration.TimeSpan.TotalMilliseconds;
                speedAll.Value = 0;
            }
            catch { }
        }
        #endregion
    }
}
