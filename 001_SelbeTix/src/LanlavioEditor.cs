 /*
  * Controls play, pause, seeking and end of playback for the standard media element, and binds the
  * experimental standard media parts found in the flow document. Play and pause are pairs of
  * handlers that swap themselves after each click. The button and the media element each have
  * their own pair, and both start from the play side attached in SetMediaStandardEvent. The ended
  * handler puts both pairs back on the play side. The slider is read as milliseconds and written
  * to the media position, and its range comes from the media's natural duration once the media has
  * opened.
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
        // Standard Slider Event
        private void speedStandard_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider works in milliseconds and the cast truncates: a value of 2500.9 becomes
            // 2500, a position of 2.5 seconds.
            int time = (int)speedStandard.Value;
            TimeSpan t = new TimeSpan(0, 0, 0, 0, time);
            mediaStandard.Position = t;
        }

        // Standard Media Event
        private void SetMediaStandardEvent()
        {
            // Only the play side of each toggle is attached here; each play handler swaps in its
            // pause partner on the first click.
            mediaStandard.MediaEnded += new RoutedEventHandler(mediaStandard_MediaEnded);
            mediaStandard.MouseLeftButtonDown += new MouseButtonEventHandler(mediaStandard_MouseLeftButtonDown);
            buttonStandard.Click += new RoutedEventHandler(buttonStandard_Click);
            changeStandard.Command = ChangeMediaStdr;
        }

        // Button - Standard
        private void buttonStandard_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If Play throws, the label change and the handler swap below are skipped, so the
                // button stays on its play handler.
                mediaStandard.Play();
                buttonStandard.Content = "Pause";
                // A new delegate over the same method and instance equals the attached one, so
                // this removal detaches it.
                buttonStandard.Click -= new RoutedEventHandler(buttonStandard_Click);
                buttonStandard.Click += new RoutedEventHandler(buttonStandard_ClickRev);
            }
            catch { }
        }
        private void buttonStandard_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaStandard.Pause();
                buttonStandard.Content = "Play";
                buttonStandard.Click -= new RoutedEventHandler(buttonStandard_ClickRev);
                buttonStandard.Click += new RoutedEventHandler(buttonStandard_Click);
            }
            catch { }
        }


        // Media - Standard
        private void mediaStandard_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Audio-only media shows the change and play buttons; media with video hides them.
                if (!mediaStandard.HasVideo)
                {
                    changeStandard.Visibility = Visibility.Visible;
                    buttonStandard.Visibility = Visibility.Visible;
                }
                else
                {
                    changeStandard.Visibility = Visibility.Hidden;
                    buttonStandard.Visibility = Visibility.Hidden;
                }

            }
            catch { }
            // A separate try: when the duration holds no time span, reading TimeSpan throws, and
            // the catch leaves the slider range and value as they were.
            try
            {
                // Example: a 90 second clip sets Maximum to 90000.
                speedStandard.Maximum = mediaStandard.NaturalDuration.TimeSpan.TotalMilliseconds;
                speedStandard.Value = 0;
            }
            catch { }
        }

        // Standard Media Method Play
        private void mediaStandard_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaStandard.Play();
                buttonStandard.Content = "Pause";
                mediaStandard.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaStandard_MouseLeftButtonDown);
                mediaStandard.MouseLeftButtonDown += new MouseButtonEventHandler(mediaStandard_MouseLeftButtonDownRev);
            }
            catch { }
        }
        // Standard Media Method Pause
        private void mediaStandard_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaStandard.Pause();
                buttonStandard.Content = "Play";
                mediaStandard.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaStandard_MouseLeftButtonDownRev);
                mediaStandard.MouseLeftButtonDown += new MouseButtonEventHandler(mediaStandard_MouseLeftButtonDown);
            }
            catch { }
        }

        // Standard Media Method Stop
        private void mediaStandard_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaStandard.Stop();
                buttonStandard.Content = "Play";
                speedStandard.Value = 0;
                // Both handlers of a pair are removed because either may be attached, depending on
                // the last click. Removing one that is not attached does nothing, so exactly one
                // play handler remains.
                buttonStandard.Click -= new RoutedEventHandler(buttonStandard_ClickRev);
                buttonStandard.Click -= new RoutedEventHandler(buttonStandard_Click);
                buttonStandard.Click += new RoutedEventHandler(buttonStandard_Click);
                mediaStandard.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaStandard_MouseLeftButtonDownRev);
                mediaStandard.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaStandard_MouseLeftButtonDown);
                mediaStandard.MouseLeftButtonDown += new MouseButtonEventHandler(mediaStandard_MouseLeftButtonDown);
            }
            catch { }
        }

        //-------------- Standard Media Methods  - End --------------//
        //-----------------------------------------------------------//


        //---------- Experimental Media Methods  - Start -------------//

        // Media - Experimental - Standard
        public void GetMediaElementExpStrd()
        {
            try
            {
                // FindName returns null when no element has this name, and ToString on null
                // throws, which lands in the catch below.
                string readMediaElement = flowDoc.FindName("expMediaStandard").ToString();
                if (readMediaElement.Contains("MediaElement"))
                {
                    // While the media is present, its add item is disabled and hidden and the
                    // counterpart item is shown; the catch reverses all three.
                    _expMediaMenu.IsEnabled = false;
                    _expMediaMenu.Visibility = Visibility.Hidden;
                    _expMediaMenuRev.Visibility = Visibility.Visible;

                    // The as casts give null for a missing or differently typed element instead of
                    // throwing.
                    expGridStandard = flowDoc.FindName("expGridStandard") as System.Windows.Controls.Grid;
                    buttonExpStandard = flowDoc.FindName("buttonExpStandard") as System.Windows.Controls.Button;
                    changeExpStandard = flowDoc.FindName("changeExpStandard") as System.Windows.Controls.Button;
                    expSpeedStandard = flowDoc.FindName("expSpeedStandard") as System.Windows.Controls.Slider;
                    expMediaStandard = flowDoc.FindName("expMediaStandard") as System.Windows.Controls.MediaElement;

                    // This call is inside the try, so an exception from it also restores the menu
                    // state.
                    SetExpMediaStandard();
                }
            }
            catch
            {
                _expMediaMenu.IsEnabled = true;
                _expMediaMenu.Visibility = Visibility.Visible;
                _expMediaMenuRev.Visibility = Visibility.Hidden;
            }
        }
    }
}
