/*
 * Finds a named media element in the flow document and, if found, swaps its menu entry for the
 * reverse entry and attaches a set of controls to it. The controls are manual playback, a
 * play/pause button, a left-click toggle on the player, a seek slider that appears on hover, and a
 * "Change Media" context menu. Both toggles work by each handler removing itself and adding its
 * opposite, so clicks alternate between play and pause. MediaOpened sizes the slider to the clip
 * length in milliseconds. MediaEnded puts both toggles back to their play state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvbeRio
{
    public partial class MainWindow : Window
    {
        #region Media Element Exp Standard

        public void GetMediaElementExpStrd()
        {
            try
            {
                // FindName returns null when no element has that name, so ToString throws and the
                // catch below re-enables the menu; otherwise the element's string form is tested
                // for "MediaElement".
                string _txtExpStd = flowDoc.FindName("expMediaStandard").ToString();
                if (_txtExpStd.Contains("MediaElement"))
                {
                    // The normal entry is disabled and hidden and the reverse entry shown, which
                    // marks this player as set up.
                    _expMediaMenu.IsEnabled = false;
                    _expMediaMenu.Visibility = Visibility.Collapsed;
                    _expMediaMenuRev.Visibility = Visibility.Visible;

                    // Each cast throws if the named element has another type, and that failure
                    // also lands in the catch.
                    expGridStandard = (Grid)(flowDoc.FindName("expGridStandard"));
                    buttonExpStandard = (Button)(flowDoc.FindName("buttonExpStandard"));
                    changeExpStandard = (Button)(flowDoc.FindName("changeExpStandard"));
                    expSpeedStandard = (Slider)(flowDoc.FindName("expSpeedStandard"));
                    expMediaStandard = (MediaElement)(flowDoc.FindName("expMediaStandard"));
                    // Setup runs only after all five fields are assigned, because it uses each of
                    // them.
                    SetExpMediaStandard();
                }
            }
            catch
            {
                // Any failure in the try, including one thrown inside SetExpMediaStandard,
                // restores the menu to its not-set-up state; fields assigned before the failure
                // keep their values.
                _expMediaMenu.IsEnabled = true;
                _expMediaMenu.Visibility = Visibility.Visible;
                _expMediaMenuRev.Visibility = Visibility.Collapsed;
            }
        }

        private void SetExpMediaStandard()
        {
            // Both buttons start visible; MediaOpened collapses them later if the media turns out
            // to have video.
            changeExpStandard.Visibility = Visibility.Visible;
            buttonExpStandard.Visibility = Visibility.Visible;

            // WPF lets code call Play, Pause and Stop only when LoadedBehavior is Manual, so this
            // must come before the Pause call and before any toggle handler can run.
            expMediaStandard.LoadedBehavior = MediaState.Manual;
            expMediaStandard.MediaOpened += new RoutedEventHandler(expMediaStandard_MediaOpened);
            expMediaStandard.Pause();

            buttonExpStandard.Content = "Play";
            // The slider is zeroed before ValueChanged is subscribed, so this reset causes no
            // seek.
            expSpeedStandard.Value = 0;

            // Hovering either the player or the slider shows the slider at 0.7 opacity, and
            // leaving either one hides it again at opacity 0.
            expMediaStandard.MouseEnter += new MouseEventHandler(expSpeedStandard_MouseEnter);
            expMediaStandard.MouseLeave += new MouseEventHandler(expSpeedStandard_MouseLeave);
            expSpeedStandard.MouseEnter += new MouseEventHandler(expSpeedStandard_MouseEnter);
            expSpeedStandard.MouseLeave += new MouseEventHandler(expSpeedStandard_MouseLeave);
            expSpeedStandard.ValueChanged += new RoutedPropertyChangedEventHandler<double>(expSpeedStandard_ValueChanged);

            // The context menu item and the change button wired in SetMediaExpStandardEvent share
            // the same ChangeMediaExpStdr command.
            cmExpStandard = new ContextMenu();
            expMediaStandard.ContextMenu = cmExpStandard;

            miExpStandard = new MenuItem();
            miExpStandard.Header = "Change Media";
            miExpStandard.Command = ChangeMediaExpStdr;
            cmExpStandard.Items.Add(miExpStandard);

            SetMediaExpStandardEvent();
            InitializePropertyVolumeValues();
        }

        /// <summary>
        /// The slider value is read as milliseconds, since MediaOpened sets Maximum to the clip
        /// length in milliseconds. The int cast drops the fraction, so 2500.9 becomes 2500 ms and
        /// seeks to 2.5 s.
        /// </summary>
        private void expSpeedStandard_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int sliderValue = (int)expSpeedStandard.Value;
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, sliderValue);
            expMediaStandard.Position = ts;
        }

        private void expSpeedStandard_MouseLeave(object sender, MouseEventArgs e)
        {
            expSpeedStandard.Opacity = 0;
        }

        private void expSpeedStandard_MouseEnter(object sender, MouseEventArgs e)
        {
            expSpeedStandard.Opacity = .7;
        }

        private void SetMediaExpStandardEvent()
        {
            expMediaStandard.MediaEnded += new RoutedEventHandler(expMediaStandard_MediaEnded);
            expMediaStandard.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDown);
            buttonExpStandard.Click += new RoutedEventHandler(buttonExpStandard_Click);
            changeExpStandard.Command = ChangeMediaExpStdr;
        }

        /// <summary>
        /// Starts playback, then replaces itself with the Rev handler so the next left click
        /// pauses. The removal works because delegates with the same target and method compare
        /// equal even when they are new instances.
        /// </summary>
        private void expMediaStandard_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaStandard.Play();
                expMediaStandard.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDown);
                expMediaStandard.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDownRev);
            }
            catch { }
        }

        /// <summary>
        /// Mirror of the play handler: it pauses and swaps back, so clicks on the player alternate
        /// play, pause, play.
        /// </summary>
        private void expMediaStandard_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaStandard.Pause();
                expMediaStandard.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDownRev);
                expMediaStandard.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDown);
            }
            catch { }
        }
       
        /// <summary>
        /// Resetting the slider fires ValueChanged and seeks to 0. The click handlers are set
        /// back so the next click plays.
        /// </summary>
        private void expMediaStandard_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaStandard.Stop();
                buttonExpStandard.Content = "Play";
                // Either toggle handler may be attached when the clip ends. Each event first has
                // both removed, which is a no-op for an absent one, and then only the play handler
                // added back.
                buttonExpStandard.Click -= new RoutedEventHandler(buttonExpStandard_ClickRev);
                buttonExpStandard.Click -= new RoutedEventHandler(buttonExpStandard_Click);
                buttonExpStandard.Click += new RoutedEventHandler(buttonExpStandard_Click);
                expMediaStandard.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDownRev);
                expMediaStandard.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDown);
                expMediaStandard.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDown);
                expSpeedStandard.Value = 0;
            }
            catch { }
        }

        /// <summary>
        /// Button counterpart of the click toggle: it plays, relabels the button to Pause and swaps
        /// in ClickRev. Its state is separate from the player's click toggle, so clicking the
        /// player does not change the button label.
        /// </summary>
        private void buttonExpStandard_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaStandard.Play();
                buttonExpStandard.Content = "Pause";
                buttonExpStandard.Click -= new RoutedEventHandler(buttonExpStandard_Click);
                buttonExpStandard.Click += new RoutedEventHandler(buttonExpStandard_ClickRev);
            }
            catch { }
        }

        /// <summary>
        /// Pauses, relabels the button to Play and swaps Click back in for the next press.
        /// </summary>
        private void buttonExpStandard_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaStandard.Pause();
                buttonExpStandard.Content = "Play";
                buttonExpStandard.Click -= new RoutedEventHandler(buttonExpStandard_ClickRev);
                buttonExpStandard.Click += new RoutedEventHandler(buttonExpStandard_Click);
            }
            catch { }
        }

        private void expMediaStandard_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Audio-only media keeps both buttons visible. Video collapses them, leaving the
                // left click and the context menu on the player as its controls.
                if (expMediaStandard.HasVideo == false)
                {
                    changeExpStandard.Visibility = Visibility.Visible;
                    buttonExpStandard.Visibility = Visibility.Visible;
                }
                else
                {
                    changeExpStandard.Visibility = Visibility.Collapsed;
                    buttonExpStandard.Visibility = Visibility.Collapsed;
                }
            }
            catch { }

            try
            {
                // NaturalDuration.TimeSpan throws when the duration is not known, leaving Maximum
                // unchanged; the separate try keeps that failure from undoing the visibility step
                // above.
                expSpeedStandard.Maximum = expMediaStandard.NaturalDuration.TimeSpan.TotalMilliseconds;
                // Zeroing seeks to the start through ValueChanged, unless the value was already 0,
                // in which case no change event fires.
                expSpeedStandard.Value = 0;
            }
            catch { }
        }
        #endregion
    }
}
