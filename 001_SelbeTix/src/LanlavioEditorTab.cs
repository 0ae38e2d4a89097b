 /*
  * Sets up and drives the tab media region of the flow document. GetMediaElementTab finds the
  * named MediaElement, swaps the media menu items, binds the named grid, buttons and slider, and
  * calls SetMediaTab. SetMediaTab puts the media under manual control and attaches a
  * hover-revealed seek slider, a Change Media context menu and the playback handlers. Play and
  * pause are self-swapping handler pairs on the button and on the media element, and the ended
  * handler returns both to play and rewinds the slider.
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
        // Media - Tab
        public void GetMediaElementTab()
        {
            try
            {
                // If nothing is named mediaTab, FindName returns null and ToString throws, so
                // control goes to the catch.
                string readMediaElement = flowDoc.FindName("mediaTab").ToString();
                if (readMediaElement.Contains("MediaElement"))
                {
                    // With the media present, its add item is disabled and hidden and the
                    // counterpart is shown; the catch reverses all three.
                    _tabMediaMenu.IsEnabled = false;
                    _tabMediaMenu.Visibility = Visibility.Hidden;
                    _tabMediaMenuRev.Visibility = Visibility.Visible;;

                    // The as casts give null for missing parts, which then fail inside SetMediaTab
                    // within this same try.
                    gridTab = flowDoc.FindName("gridTab") as System.Windows.Controls.Grid;
                    buttonTab = flowDoc.FindName("buttonTab") as System.Windows.Controls.Button;
                    changeTab = flowDoc.FindName("changeTab") as System.Windows.Controls.Button;
                    mediaTab = flowDoc.FindName("mediaTab") as System.Windows.Controls.MediaElement;
                    speedTab = flowDoc.FindName("speedTab") as System.Windows.Controls.Slider;

                    SetMediaTab();
                }
            }
            catch
            {
                _tabMediaMenu.IsEnabled = true;
                _tabMediaMenu.Visibility = Visibility.Visible;
                _tabMediaMenuRev.Visibility = Visibility.Hidden;
            }
        }

        //Media - Tab Method Setting
        private void SetMediaTab()
        {
            changeTab.Visibility = Visibility.Visible;
            buttonTab.Visibility = Visibility.Visible;

            // Play, Pause and Stop need manual control, so this precedes the Pause call.
            mediaTab.LoadedBehavior = MediaState.Manual;
            mediaTab.MediaOpened += new RoutedEventHandler(mediaTab_MediaOpened);
            mediaTab.Pause();
            buttonTab.Content = "Play";
            // ValueChanged is attached only below, so this reset does not seek.
            speedTab.Value = 0;

            // Hovering over either the media or the slider shows the slider, keeping it usable as
            // the pointer crosses between them.
            mediaTab.MouseEnter += new MouseEventHandler(speedTab_MouseEnter);
            mediaTab.MouseLeave += new MouseEventHandler(speedTab_MouseLeave);

            speedTab.MouseEnter += new MouseEventHandler(speedTab_MouseEnter);
            speedTab.MouseLeave += new MouseEventHandler(speedTab_MouseLeave);
            // From here on every change of Value, including code setting it to 0, seeks mediaTab.
            speedTab.ValueChanged += new RoutedPropertyChangedEventHandler<double>(speedTab_ValueChanged);
          
            cmTab = new ContextMenu();
            mediaTab.ContextMenu = cmTab;
            miTab = new MenuItem();
            miTab.Header = "Change Media";
            miTab.Command = ChangeMediaTab;
            cmTab.Items.Add(miTab);

            SetMediaTabEvent();

            InitializePropertyVolumeValues();
        }

        // Tab Slider Event
        private void speedTab_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider holds milliseconds; the cast truncates 12345.8 to 12345, a position of
            // 12.345 seconds.
            int time = (int)speedTab.Value;
            TimeSpan t = new TimeSpan(0, 0, 0, 0, time);
            mediaTab.Position = t;
        }

        // Tab Slider Event - Mouse Leave
        void speedTab_MouseLeave(object sender, MouseEventArgs e)
        {
            // Opacity 0 keeps the slider hit-testable, so its own MouseEnter can show it again.
            speedTab.Opacity = 0;
        }

        // Tab Slider Event - Mouse Enter
        void speedTab_MouseEnter(object sender, MouseEventArgs e)
        {
            speedTab.Opacity = 0.7;
        }

        // Media - Tab Event
        private void SetMediaTabEvent()
        {
            mediaTab.MediaEnded += new RoutedEventHandler(mediaTab_MediaEnded);
            mediaTab.MouseLeftButtonDown += new MouseButtonEventHandler(mediaTab_MouseLeftButtonDown);
            buttonTab.Click += new RoutedEventHandler(buttonTab_Click);
            changeTab.Command = ChangeMediaTab;
        }

        // Button - Tab
        private void buttonTab_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If Play throws, the label change and the swap are skipped and the button stays
                // on play.
                mediaTab.Play();
                buttonTab.Content = "Pause";
                // A new delegate over the same method and instance equals the attached one, so
                // this removes it.
                buttonTab.Click -= new RoutedEventHandler(buttonTab_Click);
                buttonTab.Click += new RoutedEventHandler(buttonTab_ClickRev);
            }
            catch { }
        }
        private void buttonTab_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaTab.Pause();
                buttonTab.Content = "Play";
                buttonTab.Click -= new RoutedEventHandler(buttonTab_ClickRev);
                buttonTab.Click += new RoutedEventHandler(buttonTab_Click);
            }
            catch { }
        }

        // Media - Tab
        private void mediaTab_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Audio-only media keeps the change and play buttons; media with video hides them.
                if (!mediaTab.HasVideo)
                {
                    changeTab.Visibility = Visibility.Visible;
                    buttonTab.Visibility = Visibility.Visible;
                }
                else
                {
                    changeTab.Visibility = Visibility.Hidden;
                    buttonTab.Visibility = Visibility.Hidden;
                }

            }
            catch { }
            // Separate try: when the duration holds no time span, reading TimeSpan throws and the
            // slider range is left unchanged.
            try
            {
                // Example: a 2 minute clip sets Maximum to 120000.
                speedTab.Maximum = mediaTab.NaturalDuration.TimeSpan.TotalMilliseconds;
                speedTab.Value = 0;
            }
            catch { }
        }

        // Tab Media Method Play
        private void mediaTab_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaTab.Play();
                // Swaps only the media-click pair; the button's pair is separate.
                mediaTab.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaTab_MouseLeftButtonDown);
                mediaTab.MouseLeftButtonDown += new MouseButtonEventHandler(mediaTab_MouseLeftButtonDownRev);
            }
            catch { }
        }
        // Tab Media Method Pause
        private void mediaTab_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaTab.Pause();
                mediaTab.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaTab_MouseLeftButtonDownRev);
                mediaTab.MouseLeftButtonDown += new MouseButtonEventHandler(mediaTab_MouseLeftButtonDown);
            }
            catch { }
        }

        // Tab Media Method Stop
        private void mediaTab_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The play/pause handler pairs are reset, so the next click plays.
                mediaTab.Stop();
                buttonTab.Content = "Play";
                // Both sides of each pair are removed because either may be attached; only the
                // play side is re-added.
                buttonTab.Click -= new RoutedEventHandler(buttonTab_ClickRev);
                buttonTab.Click -= new RoutedEventHandler(buttonTab_Click);
                buttonTab.Click += new RoutedEventHandler(buttonTab_Click);
                mediaTab.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaTab_MouseLeftButtonDownRev);
                mediaTab.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaTab_MouseLeftButtonDown);
                mediaTab.MouseLeftButtonDown += new MouseButtonEventHandler(mediaTab_MouseLeftButtonDown);
                // Here the slider is reset after the handler swaps. Stop has already rewound, so
                // any seek this triggers through speedTab_ValueChanged goes to that same start.
                speedTab.Value = 0;
            }
            catch { }
        }
    }
}
