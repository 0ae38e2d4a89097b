/*
 * Attaches controls to the player named mediaText in the flow document once it is found. The
 * controls are manual playback, a play/pause button, a left-click toggle on the player, a
 * hover-revealed millisecond seek slider and a "Change Media" context menu. Both toggles swap
 * their own handlers on each click. MediaOpened sizes the slider to the clip and shows or hides
 * the buttons depending on whether the media has video, and MediaEnded restores the play state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Input;

namespace EvbeRio
{
    public partial class MainWindow : Window
    {
        #region Media Element Text

        public void GetMediaElementText()
        {
            try
            {
                // FindName returns null for an unknown name, so ToString throws and the catch
                // keeps the Text menu entry enabled.
                string _txtB = flowDoc.FindName("mediaText").ToString();
                if (_txtB.Contains("MediaElement"))
                {
                    _tabTextMediaMenu.IsEnabled = false;
                    _tabTextMediaMenu.Visibility = Visibility.Collapsed;
                    _tabTextMediaMenuRev.Visibility = Visibility.Visible;

                    // A wrong element type makes a cast throw, which the same catch handles.
                    gridText = (Grid)(flowDoc.FindName("gridText"));
                    buttonText = (Button)(flowDoc.FindName("buttonText"));
                    changeText = (Button)(flowDoc.FindName("changeText"));
                    mediaText = (MediaElement)(flowDoc.FindName("mediaText"));
                    speedText = (Slider)(flowDoc.FindName("speedText"));
                    SetMediaText();
                }
            }
            catch
            {
                _tabTextMediaMenu.IsEnabled = true;
                _tabTextMediaMenu.Visibility = Visibility.Visible;
                _tabTextMediaMenuRev.Visibility = Visibility.Collapsed;
            }
        }

        private void SetMediaText()
        {
            changeText.Visibility = Visibility.Visible;
            buttonText.Visibility = Visibility.Visible;

            // Must precede the Pause call and the toggle handlers, since code can drive playback
            // only in Manual mode.
            mediaText.LoadedBehavior = MediaState.Manual;
            mediaText.MediaOpened += new RoutedEventHandler(mediaText_MediaOpened);
            mediaText.Pause();
            
            buttonText.Content = "Play";
            // The slider is zeroed before its ValueChanged handler exists, so no seek occurs.
            speedText.Value = 0;
            
            // Hovering the player or the slider shows the slider at 0.7 opacity; leaving either
            // hides it again.
            mediaText.MouseEnter += new MouseEventHandler(speedText_MouseEnter);
            mediaText.MouseLeave += new MouseEventHandler(speedText_MouseLeave);
            speedText.MouseEnter += new MouseEventHandler(speedText_MouseEnter);
            speedText.MouseLeave += new MouseEventHandler(speedText_MouseLeave);
            speedText.ValueChanged += new RoutedPropertyChangedEventHandler<double>(speedText_ValueChanged);
            
            cmText = new ContextMenu();
            mediaText.ContextMenu = cmText;

            miText = new MenuItem();
            miText.Header = "Change Media";
            // The same ChangeMediaText command is also bound to the change button in
            // SetMediaTextEvent.
            miText.Command = ChangeMediaText;
            cmText.Items.Add(miText);    

            SetMediaTextEvent();
            InitializePropertyVolumeValues();
        }

        /// <summary>
        /// Converts the slider value, in milliseconds, to a position; the int cast truncates, so
        /// 3000.5 seeks to 3 s.
        /// </summary>
        private void speedText_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int sliderValue = (int)speedText.Value;
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, sliderValue);
            mediaText.Position = ts;
        }

        private void speedText_MouseLeave(object sender, MouseEventArgs e)
        {
            speedText.Opacity = 0;
        }

        private void speedText_MouseEnter(object sender, MouseEventArgs e)
        {
            speedText.Opacity = .7;
        }

        private void SetMediaTextEvent()
        {
            mediaText.MediaEnded += new RoutedEventHandler(mediaText_MediaEnded);
            mediaText.MouseLeftButtonDown += new MouseButtonEventHandler(mediaText_MouseLeftButtonDown);
            buttonText.Click += new RoutedEventHandler(buttonText_Click);
            changeText.Command = ChangeMediaText;
        }

        /// <summary>
        /// Plays, then replaces itself with the Rev handler so the next click pauses; delegate
        /// equality lets a new instance remove the attached one.
        /// </summary>
        private void mediaText_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaText.Play();
                mediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaText_MouseLeftButtonDown);
                mediaText.MouseLeftButtonDown += new MouseButtonEventHandler(mediaText_MouseLeftButtonDownRev);
            }
            catch { }
        }

        /// <summary>
        /// Pauses and swaps back, so clicks alternate play and pause.
        /// </summary>
        private void mediaText_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaText.Pause();
                mediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaText_MouseLeftButtonDownRev);
                mediaText.MouseLeftButtonDown += new MouseButtonEventHandler(mediaText_MouseLeftButtonDown);
            }
            catch { }
        }

        private void mediaText_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaText.Stop();
                // The label is reset and the Click and mouse handlers are swapped back to play.
                buttonText.Content = "Play";
                // Removing both handlers first covers either state at the end of the clip, because
                // removing an absent one is a no-op.
                buttonText.Click -= new RoutedEventHandler(buttonText_ClickRev);
                buttonText.Click -= new RoutedEventHandler(buttonText_Click);
                buttonText.Click += new RoutedEventHandler(buttonText_Click);
                mediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaText_MouseLeftButtonDownRev);
                mediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaText_MouseLeftButtonDown);
                mediaText.MouseLeftButtonDown += new MouseButtonEventHandler(mediaText_MouseLeftButtonDown);
                // This fires ValueChanged and seeks to 0, unless the slider already reads 0, in
                // which case no change event fires.
                speedText.Value = 0;
            }
            catch { }
        }

        /// <summary>
        /// Plays, relabels the button to Pause and swaps in ClickRev; the button's state is
        /// independent of the player's click toggle.
        /// </summary>
        private void buttonText_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaText.Play();
                buttonText.Content = "Pause";
                buttonText.Click -= new RoutedEventHandler(buttonText_Click);
                buttonText.Click += new RoutedEventHandler(buttonText_ClickRev);
            }
            catch { }
        }

        /// <summary>
        /// Pauses, relabels the button to Play and restores the play handler.
        /// </summary>
        private void buttonText_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaText.Pause();
                buttonText.Content = "Play";
                buttonText.Click -= new RoutedEventHandler(buttonText_ClickRev);
                buttonText.Click += new RoutedEventHandler(buttonText_Click);
            }
            catch { }
        }

        private void mediaText_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Audio-only media keeps both buttons shown; video hides them, so the player is
                // then controlled by clicks and its context menu.
                if (mediaText.HasVideo == false)
                {
                    changeText.Visibility = Visibility.Visible;
                    buttonText.Visibility = Visibility.Visible;
                }
                else
                {
                    changeText.Visibility = Visibility.Collapsed;
                    buttonText.Visibility = Visibility.Collapsed;
                }
            }
            catch { }

            try
            {
                // NaturalDuration.TimeSpan throws when no duration is known, leaving Maximum
                // unchanged; the separate try keeps the visibility step unaffected.
                speedText.Maximum = mediaText.NaturalDuration.TimeSpan.TotalMilliseconds;
                speedText.Value = 0;
            }
            catch { }
        }
        #endregion
    }
}
