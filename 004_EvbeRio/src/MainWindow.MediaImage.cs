/*
 * Attaches controls to the player named mediaImage in the flow document. The controls are manual
 * playback, a play/pause button, a left-click toggle on the player, a hover-revealed seek slider
 * and a "Change Media" context menu. Each toggle handler removes itself and adds its counterpart,
 * so successive clicks alternate between play and pause. MediaOpened sizes the slider to the clip
 * length in milliseconds, and MediaEnded rewinds the player and returns both toggles to play.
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
        #region Media Element Image

        public void GetMediaElementImage()
        {
            try
            {
                // A missing element gives null, and ToString on it throws into the catch, which
                // leaves the menu entry enabled.
                string _txtB = flowDoc.FindName("mediaImage").ToString();
                if (_txtB.Contains("MediaElement"))
                {
                    _tabImageMediaMenu.IsEnabled = false;
                    _tabImageMediaMenu.Visibility = Visibility.Collapsed;
                    _tabImageMediaMenuRev.Visibility = Visibility.Visible;

                    // A cast to the wrong type also throws here and is handled by the same catch.
                    gridImage = (Grid)(flowDoc.FindName("gridImage"));
                    buttonImage = (Button)(flowDoc.FindName("buttonImage"));
                    changeImage = (Button)(flowDoc.FindName("changeImage"));
                    mediaImage = (MediaElement)(flowDoc.FindName("mediaImage"));
                    speedImage = (Slider)(flowDoc.FindName("speedImage"));
                    // Runs only after all five fields are set, because setup touches each of them.
                    SetMediaImage();
                }
            }
            catch
            {
                _tabImageMediaMenu.IsEnabled = true;
                _tabImageMediaMenu.Visibility = Visibility.Visible;
                _tabImageMediaMenuRev.Visibility = Visibility.Collapsed;
            }
        }

        private void SetMediaImage()
        {
            changeImage.Visibility = Visibility.Visible;
            buttonImage.Visibility = Visibility.Visible;

            // Setting Manual first is what allows the Pause call below and the later Play and
            // Pause calls from the handlers.
            mediaImage.LoadedBehavior = MediaState.Manual;
            mediaImage.MediaOpened += new RoutedEventHandler(mediaImage_MediaOpened);
            mediaImage.Pause();

            buttonImage.Content = "Play";
            // Done before ValueChanged is attached, so this reset does not move the player.
            speedImage.Value = 0;

            // While the pointer is over the player or the slider, the slider shows at 0.7 opacity;
            // it hides at 0 once the pointer leaves.
            mediaImage.MouseEnter += new MouseEventHandler(speedImage_MouseEnter);
            mediaImage.MouseLeave += new MouseEventHandler(speedImage_MouseLeave);
            speedImage.MouseEnter += new MouseEventHandler(speedImage_MouseEnter);
            speedImage.MouseLeave += new MouseEventHandler(speedImage_MouseLeave);
            speedImage.ValueChanged += new RoutedPropertyChangedEventHandler<double>(speedImage_ValueChanged);

            cmImage = new ContextMenu();
            mediaImage.ContextMenu = cmImage;

            miImage = new MenuItem();
            miImage.Header = "Change Media";
            // Shared with the change button, which SetMediaImageEvent binds to the same
            // ChangeMediaImage command.
            miImage.Command = ChangeMediaImage;
            cmImage.Items.Add(miImage);

            SetMediaImageEvent();
            InitializePropertyVolumeValues();
        }

        /// <summary>
        /// The slider counts milliseconds and the cast drops fractions: a value of 1999.6 becomes
        /// 1999 ms and seeks to just under 2 s.
        /// </summary>
        private void speedImage_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int sliderValue = (int)speedImage.Value;
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, sliderValue);
            mediaImage.Position = ts;
        }

        private void speedImage_MouseLeave(object sender, MouseEventArgs e)
        {
            speedImage.Opacity = 0;
        }

        private void speedImage_MouseEnter(object sender, MouseEventArgs e)
        {
            speedImage.Opacity = .7;
        }

        private void SetMediaImageEvent()
        {
            mediaImage.MediaEnded += new RoutedEventHandler(mediaImage_MediaEnded);
            mediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(mediaImage_MouseLeftButtonDown);
            buttonImage.Click += new RoutedEventHandler(buttonImage_Click);
            changeImage.Command = ChangeMediaImage;
        }

        /// <summary>
        /// Plays, then swaps itself for the Rev handler so the next left click pauses.
        /// </summary>
        private void mediaImage_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaImage.Play();
                mediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaImage_MouseLeftButtonDown);
                mediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(mediaImage_MouseLeftButtonDownRev);
            }
            catch { }
        }

        /// <summary>
        /// Pauses and puts the play handler back, so clicks keep alternating.
        /// </summary>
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

        /// <summary>
        /// Resetting the slider fires ValueChanged and seeks to 0. Both handler pairs are reset to
        /// play.
        /// </summary>
        private void mediaImage_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaImage.Stop();
                buttonImage.Content = "Play";
                // Unlike the other sections, the slider is reset before the handlers are swapped,
                // so the seek to 0 runs right after Stop.
                speedImage.Value = 0;
                // Both Click handlers are removed because either may be attached; removing an
                // absent one is a no-op, and then only the play handler is added.
                buttonImage.Click -= new RoutedEventHandler(buttonImage_ClickRev);
                buttonImage.Click -= new RoutedEventHandler(buttonImage_Click);
                buttonImage.Click += new RoutedEventHandler(buttonImage_Click);
                mediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaImage_MouseLeftButtonDownRev);
                mediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaImage_MouseLeftButtonDown);
                mediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(mediaImage_MouseLeftButtonDown);
            }
            catch { }
        }

        /// <summary>
        /// Plays, relabels the button to Pause and swaps in ClickRev; the button keeps its own play
        /// state apart from the player's click toggle.
        /// </summary>
        private void buttonImage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaImage.Play();
                buttonImage.Content = "Pause";
                buttonImage.Click -= new RoutedEventHandler(buttonImage_Click);
                buttonImage.Click += new RoutedEventHandler(buttonImage_ClickRev);
            }
            catch { }
        }

        /// <summary>
        /// Pauses, relabels the button to Play and swaps the play handler back.
        /// </summary>
        private void buttonImage_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaImage.Pause();
                buttonImage.Content = "Play";
                buttonImage.Click -= new RoutedEventHandler(buttonImage_ClickRev);
                buttonImage.Click += new RoutedEventHandler(buttonImage_Click);
            }
            catch { }
        }

        private void mediaImage_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // For audio-only media both buttons stay visible; for video they collapse, leaving
                // the player's click and context menu as its controls.
                if (mediaImage.HasVideo == false)
                {
                    changeImage.Visibility = Visibility.Visible;
                    buttonImage.Visibility = Visibility.Visible;
                }
                else
                {
                    changeImage.Visibility = Visibility.Collapsed;
                    buttonImage.Visibility = Visibility.Collapsed;
                }
            }
            catch { }

            try
            {
                // NaturalDuration.TimeSpan throws when the duration is unknown, leaving Maximum
                // unchanged without affecting the visibility step above.
                speedImage.Maximum = mediaImage.NaturalDuration.TimeSpan.TotalMilliseconds;
                speedImage.Value = 0;
            }
            catch { }
        }
        #endregion
    }
}
