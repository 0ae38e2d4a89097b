/*
 * Wires six named elements of a flow document's expert-mode top panel to playback controls. Each
 * public Get method looks up a MediaElement by name in flowDoc, hides or disables the menu entry
 * that would insert it, stores the found controls in fields and calls its Set method; if the
 * lookup or a cast throws, the catch restores that menu entry instead. Each Set method switches
 * the player to manual control, pauses it, hooks hover, seek, open and end handlers and adds a
 * Change Media context menu bound to a command. Play and pause work by swapping which handler is
 * subscribed to a click, and each end-of-media handler forces the toggles back to their play
 * state. The last element also gets an ink context menu that sets its canvas editing mode.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Controls;

namespace SelbeTix
{
    public partial class LanlavioEditor : Window
    {
        #region Expert Mode - Top Panel Element 1 - Standard Media Element

        /// <summary>
        /// Prepares the standard player once its fields point at live controls. The buttons start
        /// visible and are hidden again by expMediaStandard_MediaOpened if the source turns out to
        /// have video. Every handler is added with +=, so running this twice on the same element
        /// subscribes each handler twice.
        /// </summary>
        private void SetExpMediaStandard()
        {
            changeExpStandard.Visibility = Visibility.Visible;
            buttonExpStandard.Visibility = Visibility.Visible;
            // Manual is required for the Play, Pause and Stop calls in this file to control the
            // element; under the other loaded behaviors those calls are refused and the element
            // drives playback itself.
            expMediaStandard.LoadedBehavior = MediaState.Manual;
            expMediaStandard.MediaOpened += new RoutedEventHandler(expMediaStandard_MediaOpened);
            expMediaStandard.Pause();
            // The label starts at Play to match buttonExpStandard_Click, the button handler that
            // SetMediaExpStandardEvent subscribes first.
            buttonExpStandard.Content = "Play";

            // The slider holds the playback position in milliseconds; its Maximum is set from the
            // media duration in expMediaStandard_MediaOpened.
            expSpeedStandard.Value = 0;
            // Hover handlers go on both the player and the slider so the slider stays shown while
            // the pointer moves from the picture onto it. A control at opacity 0 still receives
            // mouse input, so the hidden slider can still raise its own MouseEnter.
            expMediaStandard.MouseEnter += new MouseEventHandler(expSpeedStandard_MouseEnter);
            expMediaStandard.MouseLeave += new MouseEventHandler(expSpeedStandard_MouseLeave);
            expSpeedStandard.MouseEnter += new MouseEventHandler(expSpeedStandard_MouseEnter);
            expSpeedStandard.MouseLeave += new MouseEventHandler(expSpeedStandard_MouseLeave);
            expSpeedStandard.ValueChanged += new RoutedPropertyChangedEventHandler<double>(expSpeedStandard_ValueChanged);

            // A new menu is built on each call, holding one Change Media item that runs the same
            // command as the change button.
            cmExpStandard = new ContextMenu();
            expMediaStandard.ContextMenu = cmExpStandard;
            miExpStandard = new MenuItem();
            miExpStandard.Header = "Change Media";
            miExpStandard.Command = ChangeMediaExpStdr;
            cmExpStandard.Items.Add(miExpStandard);

            // Attaches the end, picture-click and button-click handlers, then
            // InitializePropertyVolumeValues runs after everything here is wired.
            SetMediaExpStandardEvent();
            InitializePropertyVolumeValues();
        }

        void expSpeedStandard_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider value is truncated to whole milliseconds and used as the new position, so
            // every value change, by drag or by code, seeks the player. For example, a value of
            // 83500.7 becomes 83500 ms, which TimeSpan normalizes to 1 minute 23.5 seconds.
            int waktu = (int)expSpeedStandard.Value;
            TimeSpan duration = new TimeSpan(0, 0, 0, 0, waktu);
            expMediaStandard.Position = duration;
        }

        void expSpeedStandard_MouseLeave(object sender, MouseEventArgs e)
        {
            // Hides the slider but leaves it hit-testable, so it reappears when the pointer comes
            // back onto it.
            expSpeedStandard.Opacity = 0;
        }

        void expSpeedStandard_MouseEnter(object sender, MouseEventArgs e)
        {
            // Shows the slider at 70 percent opacity while the pointer is over the player or the
            // slider.
            expSpeedStandard.Opacity = 0.7;
        }

        private void SetMediaExpStandardEvent()
        {
            // Subscribes the starting side of each toggle: the picture click begins with the play
            // handler and the button with buttonExpStandard_Click.
            expMediaStandard.MediaEnded += new RoutedEventHandler(expMediaStandard_MediaEnded);
            expMediaStandard.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDown);
            buttonExpStandard.Click += new RoutedEventHandler(buttonExpStandard_Click);
            // The change button and the context menu item share ChangeMediaExpStdr, so both routes
            // run the same media change.
            changeExpStandard.Command = ChangeMediaExpStdr;
        }

        void expMediaStandard_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                // The handler is declared with RoutedEventArgs and still fits
                // MouseButtonEventHandler through delegate parameter variance. The picture toggle
                // leaves the button label and button handler alone, so the button and the picture
                // keep their play state separately.
                expMediaStandard.Play();
                // Removing a newly created delegate works because delegates are equal when they
                // share target and method. The swap makes the next picture click pause instead of
                // calling Play again.
                expMediaStandard.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDown);
                expMediaStandard.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDownRev);
            }
            catch
            { }
        }

        /// <summary>
        /// Mirror of expMediaStandard_MouseLeftButtonDown: pauses, then hands the next click back to the
        /// play handler.
        /// </summary>
        void expMediaStandard_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                // If Pause throws, the swap below is skipped and this pause handler stays
                // subscribed for the next click.
                expMediaStandard.Pause();
                expMediaStandard.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDownRev);
                expMediaStandard.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDown);
            }
            catch
            { }
        }

        void expMediaStandard_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {

                // Stop returns the player to the start, and the label and slider go back to the
                // values SetExpMediaStandard gave them.
                expMediaStandard.Stop();
                buttonExpStandard.Content = "Play";
                // ValueChanged fires only if the slider was not already 0, in which case
                // expSpeedStandard_ValueChanged seeks to position zero.
                expSpeedStandard.Value = 0;
                // Both button handlers are removed before the play one is added back, because the
                // button could be in either state when the media ends. Removing a handler that is
                // not subscribed does nothing, so when at most one of the two was attached,
                // buttonExpStandard_Click is left as the one subscribed handler.
                buttonExpStandard.Click -= new RoutedEventHandler(buttonExpStandard_ClickRev);
                buttonExpStandard.Click -= new RoutedEventHandler(buttonExpStandard_Click);
                buttonExpStandard.Click += new RoutedEventHandler(buttonExpStandard_Click);
                // The same reset is applied to the picture toggle, so after the end the next click
                // on the picture plays.
                expMediaStandard.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDownRev);
                expMediaStandard.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDown);
                expMediaStandard.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaStandard_MouseLeftButtonDown);
            }
            catch
            {

            }
        }

        void buttonExpStandard_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Plays, relabels the button Pause and swaps in buttonExpStandard_ClickRev for the
                // next click. If Play throws, the label and handler stay as they were.
                expMediaStandard.Play();
                buttonExpStandard.Content = "Pause";
                buttonExpStandard.Click -= new RoutedEventHandler(buttonExpStandard_Click);
                buttonExpStandard.Click += new RoutedEventHandler(buttonExpStandard_ClickRev);
            }
            catch
            {

            }
        }

        void buttonExpStandard_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pauses, restores the Play label and hands the next button click back to
                // buttonExpStandard_Click.
                expMediaStandard.Pause();
                buttonExpStandard.Content = "Play";
                buttonExpStandard.Click -= new RoutedEventHandler(buttonExpStandard_ClickRev);
                buttonExpStandard.Click += new RoutedEventHandler(buttonExpStandard_Click);
            }
            catch
            {

            }
        }

        void expMediaStandard_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Audio-only sources keep the play and change buttons visible; when the source has
                // video they are hidden, leaving the picture click and the context menu as the
                // controls.
                if (expMediaStandard.HasVideo == false)
                {
                    changeExpStandard.Visibility = Visibility.Visible;
                    buttonExpStandard.Visibility = Visibility.Visible;

                }
                else
                {
                    changeExpStandard.Visibility = Visibility.Hidden;
                    buttonExpStandard.Visibility = Visibility.Hidden;
                }
            }
            catch
            { }

            // A separate try keeps a failure in the visibility step from skipping the slider
            // setup. NaturalDuration.TimeSpan throws when the duration has no time span, and then
            // Maximum is left as it was. A two-minute file gives Maximum 120000, matching the
            // millisecond unit used in expSpeedStandard_ValueChanged.
            try
            {
                expSpeedStandard.Maximum = expMediaStandard.NaturalDuration.TimeSpan.TotalMilliseconds;
                expSpeedStandard.Value = 0;
            }
            catch
            { }

        }
        #endregion

        #region Expert Mode - Top Panel Element 2 - Tab Interaction Media Element

        public void GetMediaElementExpTab()
        {
            try
            {
                // FindName returns null when no element has that name, and ToString on null
                // throws, so a missing element ends in the catch below.
                String name = flowDoc.FindName("expMediaTab").ToString();
                // The text from ToString is tested for MediaElement as a check on the found
                // object's type before the casts.
                if (name.Contains("MediaElement"))
                {
                    // When the element is present, the insert menu entry is disabled and hidden
                    // and its Rev counterpart is shown.
                    _expMediaMenuTab.IsEnabled = false;
                    _expMediaMenuTab.Visibility = Visibility.Hidden;
                    _expMediaMenuTabRev.Visibility = Visibility.Visible;

                    // A cast throws if a name maps to another kind of element, which also lands in
                    // the catch.
                    expGridTab = (Grid)flowDoc.FindName("expGridTab");
                    buttonExpTab = (Button)flowDoc.FindName("buttonExpTab");
                    changeExpTab = (Button)flowDoc.FindName("changeExpTab");
                    expSpeedTab = (Slider)flowDoc.FindName("expSpeedTab");
                    expMediaTab = (MediaElement)flowDoc.FindName("expMediaTab");

                    // The fields are filled first because SetExpMediaTab and its handlers read
                    // them directly.
                    SetExpMediaTab();
                }
            }
            catch
            {
                // Any failure above, including a missing element, re-enables and shows the insert
                // entry and hides the Rev entry.
                _expMediaMenuTab.IsEnabled = true;
                _expMediaMenuTab.Visibility = Visibility.Visible;
                _expMediaMenuTabRev.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Same setup as SetExpMediaStandard, applied to the tab player, its slider and buttons,
        /// with ChangeMediaExpTab as the change command.
        /// </summary>
        private void SetExpMediaTab()
        {
            changeExpTab.Visibility = Visibility.Visible;
            buttonExpTab.Visibility = Visibility.Visible;
            // Manual is required for the Play, Pause and Stop calls on this player.
            expMediaTab.LoadedBehavior = MediaState.Manual;
            expMediaTab.MediaOpened += new RoutedEventHandler(expMediaTab_MediaOpened);
            expMediaTab.Pause();
            buttonExpTab.Content = "Play";

            expSpeedTab.Value = 0;
            // Hover on either the player or the slider shows the tab slider; see the standard
            // section for why both are hooked.
            expMediaTab.MouseEnter += new MouseEventHandler(expSpeedTab_MouseEnter);
            expMediaTab.MouseLeave += new MouseEventHandler(expSpeedTab_MouseLeave);
            expSpeedTab.MouseEnter += new MouseEventHandler(expSpeedTab_MouseEnter);
            expSpeedTab.MouseLeave += new MouseEventHandler(expSpeedTab_MouseLeave);
            expSpeedTab.ValueChanged += new RoutedPropertyChangedEventHandler<double>(expSpeedTab_ValueChanged);

            cmExpTab = new ContextMenu();
            expMediaTab.ContextMenu = cmExpTab;
            miExpTab = new MenuItem();
            miExpTab.Header = "Change Media";
            miExpTab.Command = ChangeMediaExpTab;
            cmExpTab.Items.Add(miExpTab);

            SetMediaExpTabEvent();
            InitializePropertyVolumeValues();
        }

        void expSpeedTab_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Seeks the tab player to the slider value in whole milliseconds, the same conversion
            // as in expSpeedStandard_ValueChanged.
            int waktu = (int)expSpeedTab.Value;
            TimeSpan duration = new TimeSpan(0, 0, 0, 0, waktu);
            expMediaTab.Position = duration;
        }

        void expSpeedTab_MouseLeave(object sender, MouseEventArgs e)
        {
            expSpeedTab.Opacity = 0;
        }

        void expSpeedTab_MouseEnter(object sender, MouseEventArgs e)
        {
            expSpeedTab.Opacity = 0.7;
        }

        private void SetMediaExpTabEvent()
        {
            // Starts the tab picture toggle and the tab button toggle on their play handlers.
            expMediaTab.MediaEnded += new RoutedEventHandler(expMediaTab_MediaEnded);
            expMediaTab.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDown);
            buttonExpTab.Click += new RoutedEventHandler(buttonExpTab_Click);
            changeExpTab.Command = ChangeMediaExpTab;
        }

        /// <summary>
        /// Same alternating click toggle as expMediaStandard, for the tab player.
        /// </summary>
        void expMediaTab_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaTab.Play();
                expMediaTab.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDown);
                expMediaTab.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDownRev);
            }
            catch
            { }
        }

        void expMediaTab_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pauses and gives the next picture click back to expMediaTab_MouseLeftButtonDown.
                expMediaTab.Pause();
                expMediaTab.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDownRev);
                expMediaTab.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDown);
            }
            catch
            { }
        }

        void expMediaTab_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {

                // Stops the tab player and resets its label and slider to their initial state.
                expMediaTab.Stop();
                buttonExpTab.Content = "Play";
                expSpeedTab.Value = 0;
                // Removing both button handlers and then adding the play one resets the toggle
                // whichever handler was attached.
                buttonExpTab.Click -= new RoutedEventHandler(buttonExpTab_ClickRev);
                buttonExpTab.Click -= new RoutedEventHandler(buttonExpTab_Click);
                buttonExpTab.Click += new RoutedEventHandler(buttonExpTab_Click);
                // The tab picture toggle is reset the same way.
                expMediaTab.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDownRev);
                expMediaTab.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDown);
                expMediaTab.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDown);
            }
            catch
            {

            }
        }

        void buttonExpTab_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Plays, relabels the button Pause and swaps in buttonExpTab_ClickRev for the next
                // click.
                expMediaTab.Play();
                buttonExpTab.Content = "Pause";
                buttonExpTab.Click -= new RoutedEventHandler(buttonExpTab_Click);
                buttonExpTab.Click += new RoutedEventHandler(buttonExpTab_ClickRev);
            }
            catch
            {

            }
        }

        void buttonExpTab_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pauses, restores the Play label and swaps buttonExpTab_Click back in.
                expMediaTab.Pause();
                buttonExpTab.Content = "Play";
                buttonExpTab.Click -= new RoutedEventHandler(buttonExpTab_ClickRev);
                buttonExpTab.Click += new RoutedEventHandler(buttonExpTab_Click);
            }
            catch
            {

            }
        }

        void expMediaTab_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Buttons are shown for audio-only sources and hidden when the tab source has
                // video.
                if (expMediaTab.HasVideo == false)
                {
                    changeExpTab.Visibility = Visibility.Visible;
                    buttonExpTab.Visibility = Visibility.Visible;

                }
                else
                {
                    changeExpTab.Visibility = Visibility.Hidden;
                    buttonExpTab.Visibility = Visibility.Hidden;
                }
            }
            catch
            { }

            try
            {
                // Maximum is set in milliseconds and left unchanged when the duration has no time
                // span.
                expSpeedTab.Maximum = expMediaTab.NaturalDuration.TimeSpan.TotalMilliseconds;
                expSpeedTab.Value = 0;
            }
            catch
            { }

        }
        #endregion

        #region Expert Mode - Top Panel Element 3 - Ink Media Element

        public void GetMediaElementExpInk()
        {
            try
            {
                // The same lookup as the tab section, but only IsEnabled of the menu entry is
                // changed here, without the Visibility swap the other sections use.
                String name = flowDoc.FindName("expMediaInk").ToString();
                if (name.Contains("MediaElement"))
                {
                    _expInkMediaMenu.IsEnabled = false;
                    // Only the MediaElement is looked up for this section; it has no slider,
                    // buttons or grid fields.
                    expMediaInk = (MediaElement)flowDoc.FindName("expMediaInk");

                    SetExpMediaInk();
                }
            }
            catch
            {
                _expInkMediaMenu.IsEnabled = true;
            }
        }

        /// <summary>
        /// Playback is controlled only by clicking the picture, and the end of playback stops it
        /// and resets the click toggle to play.
        /// </summary>
        private void SetExpMediaInk()
        {
            // Manual is required for the Play, Pause and Stop calls on the ink player.
            expMediaInk.LoadedBehavior = MediaState.Manual;
            expMediaInk.Pause();

            // The Change Media item runs ChangeMediaExpInk.
            cmExpInk = new ContextMenu();
            expMediaInk.ContextMenu = cmExpInk;
            miExpInk = new MenuItem();
            miExpInk.Header = "Change Media";
            miExpInk.Command = ChangeMediaExpInk;
            cmExpInk.Items.Add(miExpInk);

            // No MediaOpened handler is attached for this player.
            expMediaInk.MediaEnded += new RoutedEventHandler(expMediaInk_MediaEnded);
            expMediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDown);
        }

        void expMediaInk_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same play-then-swap toggle as the other pictures: play now, then make the
                // next click pause.
                expMediaInk.Play();
                expMediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDown);
                expMediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDownRev);
            }
            catch
            { }
        }

        void expMediaInk_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pauses and hands the next click back to expMediaInk_MouseLeftButtonDown.
                expMediaInk.Pause();
                expMediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDownRev);
                expMediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDown);
            }
            catch
            { }
        }

        void expMediaInk_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaInk.Stop();
                // Both removals make the reset independent of which click handler was attached
                // when playback ended; there is no label or slider to reset here.
                expMediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDownRev);
                expMediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDown);
                expMediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDown);
            }
            catch
            {
            }
        }
        #endregion

        #region Expert Mode - Top Panel Element 4 - Text Interaction Media Element

        public void GetMediaElementExpText()
        {
            try
            {
                // The same lookup pattern as GetMediaElementExpTab, for the text element and its
                // controls.
                String name = flowDoc.FindName("expMediaText").ToString();
                if (name.Contains("MediaElement"))
                {
                    // When the element is present, the insert entry is disabled and hidden and the
                    // Rev entry shown.
                    _expTextMediaMenu.IsEnabled = false;
                    _expTextMediaMenu.Visibility = Visibility.Hidden;
                    _expTextMediaMenuRev.Visibility = Visibility.Visible;

                    // These fields must be set before SetExpMediaText, which reads them directly.
                    expGridText = (Grid)flowDoc.FindName("expGridText");
                    buttonExpText = (Button)flowDoc.FindName("buttonExpText");
                    changeExpText = (Button)flowDoc.FindName("changeExpText");
                    expSpeedText = (Slider)flowDoc.FindName("expSpeedText");
                    expMediaText = (MediaElement)flowDoc.FindName("expMediaText");

                    SetExpMediaText();
                }
            }
            catch
            {
                // A missing element or failed cast restores the insert entry and hides the Rev
                // entry.
                _expTextMediaMenu.IsEnabled = true;
                _expTextMediaMenu.Visibility = Visibility.Visible;
                _expTextMediaMenuRev.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Same setup as SetExpMediaStandard, for the text player, with ChangeMediaExpText as the
        /// change command; each call adds the handlers again.
        /// </summary>
        private void SetExpMediaText()
        {
            changeExpText.Visibility = Visibility.Visible;
            buttonExpText.Visibility = Visibility.Visible;
            // Manual is required for the Play, Pause and Stop calls on the text player.
            expMediaText.LoadedBehavior = MediaState.Manual;
            expMediaText.MediaOpened += new RoutedEventHandler(expMediaText_MediaOpened);
            expMediaText.Pause();
            buttonExpText.Content = "Play";

            expSpeedText.Value = 0;
            expMediaText.MouseEnter += new MouseEventHandler(expSpeedText_MouseEnter);
            expMediaText.MouseLeave += new MouseEventHandler(expSpeedText_MouseLeave);
            expSpeedText.MouseEnter += new MouseEventHandler(expSpeedText_MouseEnter);
            expSpeedText.MouseLeave += new MouseEventHandler(expSpeedText_MouseLeave);
            expSpeedText.ValueChanged += new RoutedPropertyChangedEventHandler<double>(expSpeedText_ValueChanged);

            cmExpText = new ContextMenu();
            expMediaText.ContextMenu = cmExpText;
            miExpText = new MenuItem();
            miExpText.Header = "Change Media";
            miExpText.Command = ChangeMediaExpText;
            cmExpText.Items.Add(miExpText);

            SetMediaExpTextEvent();
            InitializePropertyVolumeValues();
        }

        void expSpeedText_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Seeks the text player to the slider value truncated to whole milliseconds.
            int waktu = (int)expSpeedText.Value;
            TimeSpan duration = new TimeSpan(0, 0, 0, 0, waktu);
            expMediaText.Position = duration;
        }

        void expSpeedText_MouseLeave(object sender, MouseEventArgs e)
        {
            expSpeedText.Opacity = 0;
        }

        void expSpeedText_MouseEnter(object sender, MouseEventArgs e)
        {
            expSpeedText.Opacity = 0.7;
        }

        private void SetMediaExpTextEvent()
        {
            // Starts the text picture toggle and button toggle on their play handlers.
            expMediaText.MediaEnded += new RoutedEventHandler(expMediaText_MediaEnded);
            expMediaText.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaText_MouseLeftButtonDown);
            buttonExpText.Click += new RoutedEventHandler(buttonExpText_Click);
            changeExpText.Command = ChangeMediaExpText;
        }

        /// <summary>
        /// Same alternating click toggle as expMediaStandard, for the text player.
        /// </summary>
        void expMediaText_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaText.Play();
                expMediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaText_MouseLeftButtonDown);
                expMediaText.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaText_MouseLeftButtonDownRev);
            }
            catch
            { }
        }

        void expMediaText_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pauses and hands the next picture click back to
                // expMediaText_MouseLeftButtonDown.
                expMediaText.Pause();
                expMediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaText_MouseLeftButtonDownRev);
                expMediaText.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaText_MouseLeftButtonDown);
            }
            catch
            { }
        }

        void expMediaText_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {

                // Stops and resets the label and slider; the slider change seeks to zero if it was
                // not already there.
                expMediaText.Stop();
                buttonExpText.Content = "Play";
                expSpeedText.Value = 0;
                // Removing both button handlers before adding the play one resets the toggle from
                // either state.
                buttonExpText.Click -= new RoutedEventHandler(buttonExpText_ClickRev);
                buttonExpText.Click -= new RoutedEventHandler(buttonExpText_Click);
                buttonExpText.Click += new RoutedEventHandler(buttonExpText_Click);
                // The text picture toggle is reset the same way.
                expMediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaText_MouseLeftButtonDownRev);
                expMediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaText_MouseLeftButtonDown);
                expMediaText.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaText_MouseLeftButtonDown);
            }
            catch
            {

            }
        }

        void buttonExpText_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Plays, relabels the button Pause and swaps in buttonExpText_ClickRev.
                expMediaText.Play();
                buttonExpText.Content = "Pause";
                buttonExpText.Click -= new RoutedEventHandler(buttonExpText_Click);
                buttonExpText.Click += new RoutedEventHandler(buttonExpText_ClickRev);
            }
            catch
            {

            }
        }

        void buttonExpText_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pauses, restores the Play label and swaps buttonExpText_Click back in.
                expMediaText.Pause();
                buttonExpText.Content = "Play";
                buttonExpText.Click -= new RoutedEventHandler(buttonExpText_ClickRev);
                buttonExpText.Click += new RoutedEventHandler(buttonExpText_Click);
            }
            catch
            {

            }
        }

        void expMediaText_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Buttons are shown for audio-only sources and hidden when the text source has
                // video.
                if (expMediaText.HasVideo == false)
                {
                    changeExpText.Visibility = Visibility.Visible;
                    buttonExpText.Visibility = Visibility.Visible;

                }
                else
                {
                    changeExpText.Visibility = Visibility.Hidden;
                    buttonExpText.Visibility = Visibility.Hidden;
                }
            }
            catch
            { }

            try
            {
                // Maximum is set in milliseconds and left unchanged when the duration has no time
                // span.
                expSpeedText.Maximum = expMediaText.NaturalDuration.TimeSpan.TotalMilliseconds;
                expSpeedText.Value = 0;
            }
            catch
            { }

        }
        #endregion

        #region Expert Mode - Top Panel Element 5 - Image Interaction Media Element

        public void GetMediaElementExpImage()
        {
            try
            {
                // The same lookup pattern as GetMediaElementExpTab, for the image element and its
                // controls.
                String name = flowDoc.FindName("expMediaImage").ToString();
                if (name.Contains("MediaElement"))
                {
                    // When the element is present, the insert entry is disabled and hidden and the
                    // Rev entry shown.
                    _expImageMediaMenu.IsEnabled = false;
                    _expImageMediaMenu.Visibility = Visibility.Hidden;
                    _expImageMediaMenuRev.Visibility = Visibility.Visible;

                    // These fields must be set before SetExpMediaImage, which reads them directly.
                    expGridImage = (Grid)flowDoc.FindName("expGridImage");
                    buttonExpImage = (Button)flowDoc.FindName("buttonExpImage");
                    changeExpImage = (Button)flowDoc.FindName("changeExpImage");
                    expSpeedImage = (Slider)flowDoc.FindName("expSpeedImage");
                    expMediaImage = (MediaElement)flowDoc.FindName("expMediaImage");

                    SetExpMediaImage();
                }


            }
            catch
            {
                // A missing element or failed cast restores the insert entry and hides the Rev
                // entry.
                _expImageMediaMenu.IsEnabled = true;
                _expImageMediaMenu.Visibility = Visibility.Visible;
                _expImageMediaMenuRev.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Same setup as SetExpMediaStandard, for the image player, with ChangeMediaExpImage as the
        /// change command.
        /// </summary>
        private void SetExpMediaImage()
        {
            changeExpImage.Visibility = Visibility.Visible;
            buttonExpImage.Visibility = Visibility.Visible;
            // Manual is required for the Play, Pause and Stop calls on the image player.
            expMediaImage.LoadedBehavior = MediaState.Manual;
            expMediaImage.MediaOpened += new RoutedEventHandler(expMediaImage_MediaOpened);
            expMediaImage.Pause();
            buttonExpImage.Content = "Play";

            expSpeedImage.Value = 0;
            expMediaImage.MouseEnter += new MouseEventHandler(expSpeedImage_MouseEnter);
            expMediaImage.MouseLeave += new MouseEventHandler(expSpeedImage_MouseLeave);
            expSpeedImage.MouseEnter += new MouseEventHandler(expSpeedImage_MouseEnter);
            expSpeedImage.MouseLeave += new MouseEventHandler(expSpeedImage_MouseLeave);
            expSpeedImage.ValueChanged += new RoutedPropertyChangedEventHandler<double>(expSpeedImage_ValueChanged);

            cmExpImage = new ContextMenu();
            expMediaImage.ContextMenu = cmExpImage;
            miExpImage = new MenuItem();
            miExpImage.Header = "Change Media";
            miExpImage.Command = ChangeMediaExpImage;
            cmExpImage.Items.Add(miExpImage);

            SetMediaExpImageEvent();
            InitializePropertyVolumeValues();
        }

        void expSpeedImage_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Seeks the image player to the slider value truncated to whole milliseconds.
            int waktu = (int)expSpeedImage.Value;
            TimeSpan duration = new TimeSpan(0, 0, 0, 0, waktu);
            expMediaImage.Position = duration;
        }

        void expSpeedImage_MouseLeave(object sender, MouseEventArgs e)
        {
            expSpeedImage.Opacity = 0;
        }

        void expSpeedImage_MouseEnter(object sender, MouseEventArgs e)
        {
            expSpeedImage.Opacity = 0.7;
        }

        private void SetMediaExpImageEvent()
        {
            // Starts the image picture toggle and button toggle on their play handlers.
            expMediaImage.MediaEnded += new RoutedEventHandler(expMediaImage_MediaEnded);
            expMediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDown);
            buttonExpImage.Click += new RoutedEventHandler(buttonExpImage_Click);
            changeExpImage.Command = ChangeMediaExpImage;
        }

        /// <summary>
        /// Same alternating click toggle as expMediaStandard, for the image player.
        /// </summary>
        void expMediaImage_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaImage.Play();
                expMediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDown);
                expMediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDownRev);
            }
            catch
            { }
        }

        void expMediaImage_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pauses and hands the next picture click back to
                // expMediaImage_MouseLeftButtonDown.
                expMediaImage.Pause();
                expMediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDownRev);
                expMediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDown);
            }
            catch
            { }
        }

        void expMediaImage_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {

                // Stops and resets the label and slider; the slider change seeks to zero if it was
                // not already there.
                expMediaImage.Stop();
                buttonExpImage.Content = "Play";
                expSpeedImage.Value = 0;
                // Removing both button handlers before adding the play one resets the toggle from
                // either state.
                buttonExpImage.Click -= new RoutedEventHandler(buttonExpImage_ClickRev);
                buttonExpImage.Click -= new RoutedEventHandler(buttonExpImage_Click);
                buttonExpImage.Click += new RoutedEventHandler(buttonExpImage_Click);
                // The image picture toggle is reset the same way.
                expMediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDownRev);
                expMediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDown);
                expMediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDown);
            }
            catch
            {

            }
        }

        void buttonExpImage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Plays, relabels the button Pause and swaps in buttonExpImage_ClickRev.
                expMediaImage.Play();
                buttonExpImage.Content = "Pause";
                buttonExpImage.Click -= new RoutedEventHandler(buttonExpImage_Click);
                buttonExpImage.Click += new RoutedEventHandler(buttonExpImage_ClickRev);
            }
            catch
            {

            }
        }

        void buttonExpImage_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pauses, restores the Play label and swaps buttonExpImage_Click back in.
                expMediaImage.Pause();
                buttonExpImage.Content = "Play";
                buttonExpImage.Click -= new RoutedEventHandler(buttonExpImage_ClickRev);
                buttonExpImage.Click += new RoutedEventHandler(buttonExpImage_Click);
            }
            catch
            {

            }
        }

        void expMediaImage_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Buttons are shown for audio-only sources and hidden when the image source has
                // video.
                if (expMediaImage.HasVideo == false)
                {
                    changeExpImage.Visibility = Visibility.Visible;
                    buttonExpImage.Visibility = Visibility.Visible;

                }
                else
                {
                    changeExpImage.Visibility = Visibility.Hidden;
                    buttonExpImage.Visibility = Visibility.Hidden;
                }
            }
            catch
            { }

            try
            {
                // Maximum is set in milliseconds and left unchanged when the duration has no time
                // span.
                expSpeedImage.Maximum = expMediaImage.NaturalDuration.TimeSpan.TotalMilliseconds;
                expSpeedImage.Value = 0;
            }
            catch
            { }
        }
        #endregion

        #region Expert Mode - Top Panel Element 6 - All Media Element

        public void GetMediaElementExpAll()
        {
            try
            {
                // The same lookup pattern as the other sections, for the combined element.
                String name = flowDoc.FindName("expMediaAll").ToString();
                if (name.Contains("MediaElement"))
                {
                    _expMediaMenuAll.IsEnabled = false;
                    _expMediaMenuAll.Visibility = Visibility.Hidden;
                    _expMediaMenuAllRev.Visibility = Visibility.Visible;

                    // This section also looks up the ink canvas, which gets its own context menu
                    // from SetExpInkAll.
                    expInkAll = (InkCanvas)flowDoc.FindName("expInkAll");
                    expGridAll = (Grid)flowDoc.FindName("expGridAll");
                    buttonExpAll = (Button)flowDoc.FindName("buttonExpAll");
                    changeExpAll = (Button)flowDoc.FindName("changeExpAll");
                    expSpeedAll = (Slider)flowDoc.FindName("expSpeedAll");
                    expMediaAll = (MediaElement)flowDoc.FindName("expMediaAll");

                    // SetExpMediaAll runs before SetExpInkAll, so if the media setup throws, the
                    // ink menu is not built and the catch restores the insert entry.
                    SetExpMediaAll();
                    SetExpInkAll();

                }

            }
            catch
            {
                // A missing element or failed cast restores the insert entry and hides the Rev
                // entry.
                _expMediaMenuAll.IsEnabled = true;
                _expMediaMenuAll.Visibility = Visibility.Visible;
                _expMediaMenuAllRev.Visibility = Visibility.Hidden;
            }
        }

        private void SetExpInkAll()
        {
            // Builds the canvas menu in display order: the two drawing modes, a separator, Select,
            // a separator, then the two erase modes. A new menu replaces any earlier one on each
            // call.
            cmiExpAll = new ContextMenu();
            expInkAll.ContextMenu = cmiExpAll;
            miiExpAll1 = new MenuItem();
            miiExpAll1.Header = "Ink";
            miiExpAll1.Click += new RoutedEventHandler(miiExpAll1_Click);
            miiExpAll2 = new MenuItem();
            miiExpAll2.Header = "Ink and Gesture";
            miiExpAll2.Click += new RoutedEventHandler(miiExpAll2_Click);

            // The separators are locals because only the menu refers to them.
            Separator sep1 = new Separator();

            miiExpAll3 = new MenuItem();
            miiExpAll3.Header = "Select";
            miiExpAll3.Click += new RoutedEventHandler(miiExpAll3_Click);

            Separator sep2 = new Separator();

            miiExpAll4 = new MenuItem();
            miiExpAll4.Header = "Erase by Point";
            miiExpAll4.Click += new RoutedEventHandler(miiExpAll4_Click);
            miiExpAll5 = new MenuItem();
            miiExpAll5.Header = "Erase by Stroke";
            miiExpAll5.Click += new RoutedEventHandler(miiExpAll5_Click);
            cmiExpAll.Items.Add(miiExpAll1);
            cmiExpAll.Items.Add(miiExpAll2);
            cmiExpAll.Items.Add(sep1);
            cmiExpAll.Items.Add(miiExpAll3);
            cmiExpAll.Items.Add(sep2);
            cmiExpAll.Items.Add(miiExpAll4);
            cmiExpAll.Items.Add(miiExpAll5);
        }

        private void miiExpAll2_Click(object sender, RoutedEventArgs e)
        {
            // Each item handler only sets EditingMode; nothing records which item was chosen last,
            // and the canvas applies the mode to later pointer input.
            expInkAll.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }

        private void miiExpAll1_Click(object sender, RoutedEventArgs e)
        {
            expInkAll.EditingMode = InkCanvasEditingMode.Ink;
        }

        private void miiExpAll5_Click(object sender, RoutedEventArgs e)
        {
            expInkAll.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }

        private void miiExpAll3_Click(object sender, RoutedEventArgs e)
        {
            expInkAll.EditingMode = InkCanvasEditingMode.Select;
        }

        private void miiExpAll4_Click(object sender, RoutedEventArgs e)
        {
            expInkAll.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }

        /// <summary>
        /// Same setup as SetExpMediaStandard, for the combined player, with ChangeMediaExpAll as
        /// the change command.
        /// </summary>
        private void SetExpMediaAll()
        {
            changeExpAll.Visibility = Visibility.Visible;
            buttonExpAll.Visibility = Visibility.Visible;
            // Manual is required for Play, Pause and Stop to control the combined player.
            expMediaAll.LoadedBehavior = MediaState.Manual;
            expMediaAll.MediaOpened += new RoutedEventHandler(expMediaAll_MediaOpened);
            expMediaAll.Pause();
            buttonExpAll.Content = "Play";

            expSpeedAll.Value = 0;
            expMediaAll.MouseEnter += new MouseEventHandler(expSpeedAll_MouseEnter);
            expMediaAll.MouseLeave += new MouseEventHandler(expSpeedAll_MouseLeave);
            expSpeedAll.MouseEnter += new MouseEventHandler(expSpeedAll_MouseEnter);
            expSpeedAll.MouseLeave += new MouseEventHandler(expSpeedAll_MouseLeave);
            expSpeedAll.ValueChanged += new RoutedPropertyChangedEventHandler<double>(expSpeedAll_ValueChanged);

            cmExpAll = new ContextMenu();
            expMediaAll.ContextMenu = cmExpAll;
            miExpAll = new MenuItem();
            miExpAll.Header = "Change Media";
            miExpAll.Command = ChangeMediaExpAll;
            cmExpAll.Items.Add(miExpAll);

            SetMediaExpAllEvent();
            InitializePropertyVolumeValues();
        }

        void expSpeedAll_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Seeks the combined player to the slider value truncated to whole milliseconds;
            // 2500.9 becomes a position of 2.5 seconds.
            int waktu = (int)expSpeedAll.Value;
            TimeSpan duration = new TimeSpan(0, 0, 0, 0, waktu);
            expMediaAll.Position = duration;
        }

        void expSpeedAll_MouseLeave(object sender, MouseEventArgs e)
        {
            // Hides the combined slider but leaves it hit-testable, so the pointer can bring it
            // back.
            expSpeedAll.Opacity = 0;
        }

        void expSpeedAll_MouseEnter(object sender, MouseEventArgs e)
        {
            // Shows the combined slider at 70 percent opacity while the pointer is over the player
            // or the slider.
            expSpeedAll.Opacity = 0.7;
        }
        #endregion

    }
}
