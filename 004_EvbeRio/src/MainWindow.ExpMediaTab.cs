/*
 * Does the same setup as the standard player, but for the elements whose names end in Tab. It
 * locates the named media element, swaps its menu entry, and binds a play/pause button, a
 * millisecond seek slider and a "Change Media" context menu. Left clicks on the player toggle
 * playback by swapping handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvbeRio
{
    public partial class MainWindow : Window
    {
        #region Media Element Exp Tab

        public void GetMediaElementExpTab()
        {
            try
            {
                // A missing element makes ToString throw on null, which sends control to the catch
                // and leaves the Tab menu entry enabled.
                string _txtExpTB = flowDoc.FindName("expMediaTab").ToString();
                if (_txtExpTB.Contains("MediaElement"))
                {
                    _expMediaMenuTab.IsEnabled = false;
                    _expMediaMenuTab.Visibility = Visibility.Collapsed;
                    _expMediaMenuTabRev.Visibility = Visibility.Visible;

                    // A cast to the wrong type throws here and is handled by the same catch.
                    expGridTab = (Grid)(flowDoc.FindName("expGridTab"));
                    buttonExpTab = (Button)(flowDoc.FindName("buttonExpTab"));
                    changeExpTab = (Button)(flowDoc.FindName("changeExpTab"));
                    expSpeedTab = (Slider)(flowDoc.FindName("expSpeedTab"));
                    expMediaTab = (MediaElement)(flowDoc.FindName("expMediaTab"));
                    SetExpMediaTab();
                }
            }
            catch
            {
                _expMediaMenuTab.IsEnabled = true;
                _expMediaMenuTab.Visibility = Visibility.Visible;
                _expMediaMenuTabRev.Visibility = Visibility.Collapsed;
            }
        }

        private void SetExpMediaTab()
        {
            changeExpTab.Visibility = Visibility.Visible;
            buttonExpTab.Visibility = Visibility.Visible;

            // Manual mode must be set before Pause and before the toggle handlers run, because
            // code may only drive playback in that mode.
            expMediaTab.LoadedBehavior = MediaState.Manual;
            expMediaTab.MediaOpened += new RoutedEventHandler(expMediaTab_MediaOpened);
            expMediaTab.Pause();

            buttonExpTab.Content = "Play";
            // Zeroed before ValueChanged is attached, so no seek happens here.
            expSpeedTab.Value = 0;

            // The slider is shown at 0.7 opacity while the pointer is over the player or the
            // slider, and hidden at 0 when it leaves either.
            expMediaTab.MouseEnter += new MouseEventHandler(expSpeedTab_MouseEnter);
            expMediaTab.MouseLeave += new MouseEventHandler(expSpeedTab_MouseLeave);
            expSpeedTab.MouseEnter += new MouseEventHandler(expSpeedTab_MouseEnter);
            expSpeedTab.MouseLeave += new MouseEventHandler(expSpeedTab_MouseLeave);
            expSpeedTab.ValueChanged += new RoutedPropertyChangedEventHandler<double>(expSpeedTab_ValueChanged);

            cmExpTab = new ContextMenu();
            expMediaTab.ContextMenu = cmExpTab;

            miExpTab = new MenuItem();
            miExpTab.Header = "Change Media";
            // Shares ChangeMediaExpTab with the change button wired in SetMediaExpTabEvent.
            miExpTab.Command = ChangeMediaExpTab;
            cmExpTab.Items.Add(miExpTab);

            SetMediaExpTabEvent();
            InitializePropertyVolumeValues();
        }

        /// <summary>
        /// Truncates the slider value to whole milliseconds and seeks there; for example, 750.4
        /// seeks to 0.75 s.
        /// </summary>
        private void expSpeedTab_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int sliderValue = (int)expSpeedTab.Value;
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, sliderValue);
            expMediaTab.Position = ts;
        }

        private void expSpeedTab_MouseLeave(object sender, MouseEventArgs e)
        {
            expSpeedTab.Opacity = 0;
        }

        private void expSpeedTab_MouseEnter(object sender, MouseEventArgs e)
        {
            expSpeedTab.Opacity = .7;
        }

        private void SetMediaExpTabEvent()
        {
            expMediaTab.MediaEnded += new RoutedEventHandler(expMediaTab_MediaEnded);
            expMediaTab.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDown);
            buttonExpTab.Click += new RoutedEventHandler(buttonExpTab_Click);
            changeExpTab.Command = ChangeMediaExpTab;
        }

        /// <summary>
        /// Plays, then swaps itself for the Rev handler so the next left click is routed there
        /// instead.
        /// </summary>
        private void expMediaTab_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaTab.Play();
                expMediaTab.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDown);
                expMediaTab.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDownRev);
            }
            catch { }
        }
        #endregion
    }
}
