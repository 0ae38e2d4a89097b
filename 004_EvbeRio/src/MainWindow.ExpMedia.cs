/*
 * Connects playback, seeking and ink-editing controls to elements inside the flow document
 * flowDoc, finding each one by name and attaching handlers to it. Each Get method checks that
 * FindName returned an element of the expected kind. It then disables the menu entry for that
 * element, stores the element in a window field and calls a Set method that builds context menus
 * and attaches event handlers. Play and pause work by swapping handlers: each click handler acts,
 * then detaches itself and attaches its opposite, so the next click does the reverse. MediaEnded
 * handlers put each cycle back on its start handler, and MediaOpened sizes each seek slider in
 * milliseconds so its ValueChanged handler can turn the slider value straight into a position.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace EvbeRio
{
    public partial class MainWindow : Window
    {
        #region "Continue Ex-Tab Media Controls"
        /// <summary>
        /// Pauses the tab player on a left click and hands the next click back to the start
        /// handler. If Pause throws, the catch swallows it before the swap, so the handlers stay as
        /// they were.
        /// </summary>
        private void expMediaTab_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaTab.Pause();
                // The pause handler is removed first, so only the start handler stays attached.
                expMediaTab.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDownRev);
                expMediaTab.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDown);
            }
            catch { }
        }
        /// <summary>
        /// Returns the tab player to its start state at the end of playback: Stop rewinds, the
        /// button reads Play and the slider goes back to 0. Either button handler may be attached
        /// at this moment. Removing a handler that is not attached does nothing, so removing both
        /// and then adding buttonExpTab_Click leaves one start handler whichever state the button
        /// was in. The mouse handlers are reset the same way, so the next click plays from the
        /// beginning.
        /// </summary>
        private void expMediaTab_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaTab.Stop();
                buttonExpTab.Content = "Play";
                expSpeedTab.Value = 0;
                buttonExpTab.Click -= new RoutedEventHandler(buttonExpTab_ClickRev);
                buttonExpTab.Click -= new RoutedEventHandler(buttonExpTab_Click);
                buttonExpTab.Click += new RoutedEventHandler(buttonExpTab_Click);
                expMediaTab.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDownRev);
                expMediaTab.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDown);
                expMediaTab.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaTab_MouseLeftButtonDown);
            }
            catch { }
        }
        /// <summary>
        /// Starts the tab player and turns the button into a pause control: the label becomes Pause
        /// and this handler is replaced by buttonExpTab_ClickRev, so the next click pauses.
        /// </summary>
        private void buttonExpTab_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaTab.Play();
                buttonExpTab.Content = "Pause";
                // Removing a handler while it is running does not cut short the current call; the
                // change only affects the next Click.
                buttonExpTab.Click -= new RoutedEventHandler(buttonExpTab_Click);
                buttonExpTab.Click += new RoutedEventHandler(buttonExpTab_ClickRev);
            }
            catch { }
        }
        /// <summary>
        /// Reverse of buttonExpTab_Click, so clicks alternate Play, Pause, Play. Pause keeps the
        /// current position, unlike Stop in the MediaEnded handler, which rewinds to the start.
        /// </summary>
        private void buttonExpTab_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaTab.Pause();
                buttonExpTab.Content = "Play";
                buttonExpTab.Click -= new RoutedEventHandler(buttonExpTab_ClickRev);
                buttonExpTab.Click += new RoutedEventHandler(buttonExpTab_Click);
            }
            catch { }
        }
        /// <summary>
        /// Runs once the tab player has opened a source. The play and change buttons are shown when
        /// the source has no video and collapsed when it has video. The two steps sit in separate
        /// try blocks, so a failure while sizing the slider does not stop the visibility step.
        /// </summary>
        private void expMediaTab_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                if (expMediaTab.HasVideo != true)
                {
                    changeExpTab.Visibility = Visibility.Visible;
                    buttonExpTab.Visibility = Visibility.Visible;
                }
                else
                {
                    changeExpTab.Visibility = Visibility.Collapsed;
                    buttonExpTab.Visibility = Visibility.Collapsed;
                }
            }
            catch { }
            try
            {
                // The slider spans the media length in milliseconds, the unit that slider values
                // are turned into positions in: a 90 second clip gives Maximum 90000.
                // NaturalDuration.TimeSpan throws when the duration has no time span, and the
                // catch then leaves Maximum and Value unchanged.
                expSpeedTab.Maximum = this.expMediaTab.NaturalDuration.TimeSpan.TotalMilliseconds;
                expSpeedTab.Value = 0;
            }
            catch { }
        }
        #endregion
        #region "Ex 2nd Grid Ink Controls"
        /// <summary>
        /// Looks up expMediaInk in flowDoc and, when its ToString text names MediaElement, disables
        /// _expInkMediaMenu, stores the element and sets it up. If no element has that name,
        /// FindName returns null, ToString throws NullReferenceException and the catch enables the
        /// menu again. Unlike the text, image and combined variants, this one changes only
        /// IsEnabled and fetches no buttons or slider.
        /// </summary>
        public void GetMediaElementExpInk()
        {
            try
            {
                string _expInkMedia = flowDoc.FindName("expMediaInk").ToString();
                if (_expInkMedia.Contains("MediaElement") == true)
                {
                    _expInkMediaMenu.IsEnabled = false;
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
        /// Prepares the ink-area player, which has no slider or buttons, so clicking the player is
        /// its only play control. The player gets a one-item context menu bound to
        /// ChangeMediaExpInk, and handlers for the end of playback and for clicks. Each call adds
        /// another copy of each handler.
        /// </summary>
        private void SetExpMediaInk()
        {
          // MediaElement throws InvalidOperationException from Play, Pause and Stop unless
          // LoadedBehavior is Manual, so this line has to come before the Pause call.
          expMediaInk.LoadedBehavior = MediaState.Manual;
          expMediaInk.Pause();
          cmExpInk = new ContextMenu();
          expMediaInk.ContextMenu = this.cmExpInk;
          miExpInk = new MenuItem();
          miExpInk.Header = "Change Media";
          miExpInk.Command = ChangeMediaExpInk;
          cmExpInk.Items.Add(miExpInk);
          expMediaInk.MediaEnded += new RoutedEventHandler(expMediaInk_MediaEnded);
          expMediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDown);
        }
        /// <summary>
        /// A click on the ink player starts playback and replaces this handler with the Rev
        /// handler, so clicks on the player alternate between play and pause.
        /// </summary>
        private void expMediaInk_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
          try
          {
            expMediaInk.Play();
            expMediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDown);
            expMediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDownRev);
          }
          catch { }
        }

        /// <summary>
        /// Pauses the ink player and swaps back to the start handler. Pause keeps the position, so
        /// the next click resumes from the same point.
        /// </summary>
        private void expMediaInk_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
          try
          {
            expMediaInk.Pause();
            expMediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDownRev);
            expMediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDown);
          }
          catch { }
        }
        /// <summary>
        /// Stop rewinds the ink player. Both mouse handlers are removed, which is harmless for
        /// whichever one is not attached, and the start handler is added, so the first click after
        /// the end plays from the beginning.
        /// </summary>
        private void expMediaInk_MediaEnded(object sender, RoutedEventArgs e)
        {
          try
          {
            expMediaInk.Stop();
            expMediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDownRev);
            expMediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDown);
            expMediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaInk_MouseLeftButtonDown);
          }
          catch { }
        }
        #endregion

        #region "Ex 2nd Grid Text Controls"
        /// <summary>
        /// Same lookup as the ink player, for the text-area player, but it also swaps which menu
        /// entry shows: _expTextMediaMenu is disabled and collapsed, and _expTextMediaMenuRev is
        /// shown. The grid, the two buttons and the slider are then fetched by name for
        /// SetExpMediaText. A wrong type makes a cast throw InvalidCastException; a missing element
        /// stays null and makes SetExpMediaText throw. Either way the catch restores the menus,
        /// even if some setup has already run.
        /// </summary>
        public void GetMediaElementExpText()
        {
            try
            {
                string _expTextMedia = flowDoc.FindName("expMediaText").ToString();
                if (_expTextMedia.Contains("MediaElement") == true)
                {
                    _expTextMediaMenu.IsEnabled = false;
                    _expTextMediaMenu.Visibility = Visibility.Collapsed;
                    _expTextMediaMenuRev.Visibility = Visibility.Visible;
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
                _expTextMediaMenu.IsEnabled = true;
                _expTextMediaMenu.Visibility = Visibility.Visible;
                _expTextMediaMenuRev.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Shows the text player's buttons, switches the player to manual control and attaches
        /// every handler it needs. The slider is reset to 0 before ValueChanged is attached, so
        /// that reset causes no seek. InitializePropertyVolumeValues runs last, after all of these
        /// elements are connected.
        /// </summary>
        private void SetExpMediaText()
        {
            changeExpText.Visibility = Visibility.Visible;
            buttonExpText.Visibility = Visibility.Visible;
            // Play, Pause and Stop throw InvalidOperationException unless LoadedBehavior is
            // Manual, so this has to precede the Pause call below.
            expMediaText.LoadedBehavior = MediaState.Manual;
            expMediaText.MediaOpened += new RoutedEventHandler(expMediaText_MediaOpened);
            expMediaText.Pause();
            buttonExpText.Content = "Play";
            expSpeedText.Value = 0;
            // The player and the slider share the same enter and leave handlers, so the slider
            // appears while the pointer is over either one.
            expMediaText.MouseEnter += new MouseEventHandler(expSpeedText_MouseEnter);
            expMediaText.MouseLeave += new MouseEventHandler(expSpeedText_MouseLeave);
            expSpeedText.MouseEnter += new MouseEventHandler(expSpeedText_MouseEnter);
            expSpeedText.MouseLeave += new MouseEventHandler(expSpeedText_MouseLeave);
            expSpeedText.ValueChanged += new RoutedPropertyChangedEventHandler<double>(expSpeedText_ValueChanged);
            cmExpText = new ContextMenu();
            expMediaText.ContextMenu = this.cmExpText;
            miExpText = new MenuItem();
            miExpText.Header = "Change Media";
            // The context menu and the change button below both use this player's own command.
            miExpText.Command = ChangeMediaExpText;
            cmExpText.Items.Add(miExpText);
            SetMediaExpTextEvent();
            InitializePropertyVolumeValues();
        }
        /// <summary>
        /// Seeks the text player to the slider value, read as milliseconds. The cast to int drops
        /// the fraction: 1500.9 seeks to 1500 ms, or 1.5 seconds. The handler also fires when code
        /// changes Value, so the Value = 0 resets in MediaOpened and MediaEnded move the position
        /// to the start.
        /// </summary>
        private void expSpeedText_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int SliderValue = (int)expSpeedText.Value;
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, SliderValue);
            expMediaText.Position = ts;
        }
        /// <summary>
        /// Hides the slider through opacity alone. At opacity 0 it keeps its space and still takes
        /// mouse input, so its own MouseEnter can bring it back.
        /// </summary>
        private void expSpeedText_MouseLeave(object sender, MouseEventArgs e)
        {
            expSpeedText.Opacity = 0.0;
        }
        /// <summary>
        /// Shows the slider at 70 percent opacity while the pointer is over the player or the
        /// slider.
        /// </summary>
        private void expSpeedText_MouseEnter(object sender, MouseEventArgs e)
        {
            expSpeedText.Opacity = 0.7;
        }
        /// <summary>
        /// Attaches only the start handlers of the two play/pause cycles, the player click and the
        /// button click; those handlers attach their Rev partners on the first click. The change
        /// button uses the same ChangeMediaExpText command as the context menu.
        /// </summary>
        private void SetMediaExpTextEvent()
        {
          expMediaText.MediaEnded += new RoutedEventHandler(expMediaText_MediaEnded);
          expMediaText.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaText_MouseLeftButtonDown);
          buttonExpText.Click += new RoutedEventHandler(buttonExpText_Click);
          changeExpText.Command = ChangeMediaExpText;
        }
        /// <summary>
        /// First click on the text player plays it and arms the Rev handler, so the next click
        /// pauses.
        /// </summary>
        private void expMediaText_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
          try
          {
            expMediaText.Play();
            expMediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaText_MouseLeftButtonDown);
            expMediaText.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaText_MouseLeftButtonDownRev);
          }
          catch { }
        }
        /// <summary>
        /// Pauses the text player and re-arms the start handler; the position is kept for the next
        /// play.
        /// </summary>
        private void expMediaText_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
          try
          {
            expMediaText.Pause();
            expMediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaText_MouseLeftButtonDownRev);
            expMediaText.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaText_MouseLeftButtonDown);
          }
          catch { }
        }
        /// <summary>
        /// Resets both play/pause cycles of the text player at the end of playback. For each cycle,
        /// both handlers are removed and the start handler is added, so one start handler stays
        /// attached whichever state each cycle was in.
        /// </summary>
        private void expMediaText_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaText.Stop();
                buttonExpText.Content = "Play";
                // If the slider was not already at 0, this raises ValueChanged, which sets
                // Position to zero, matching the rewind from Stop.
                expSpeedText.Value = 0;
                buttonExpText.Click -= new RoutedEventHandler(buttonExpText_ClickRev);
                buttonExpText.Click -= new RoutedEventHandler(buttonExpText_Click);
                buttonExpText.Click += new RoutedEventHandler(buttonExpText_Click);
                expMediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaText_MouseLeftButtonDownRev);
                expMediaText.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaText_MouseLeftButtonDown);
                expMediaText.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaText_MouseLeftButtonDown);
            }
            catch { }
        }
        /// <summary>
        /// Plays the text player, labels the button Pause and swaps in buttonExpText_ClickRev for
        /// the next click.
        /// </summary>
        private void buttonExpText_Click(object sender, RoutedEventArgs e)
        {
            try
            {
              expMediaText.Play();
              buttonExpText.Content = "Pause";
              buttonExpText.Click -= new RoutedEventHandler(buttonExpText_Click);
              buttonExpText.Click += new RoutedEventHandler(buttonExpText_ClickRev);
            }
            catch { }
        }
        /// <summary>
        /// Pauses the text player, labels the button Play and swaps buttonExpText_Click back in,
        /// keeping the two handlers alternating.
        /// </summary>
        private void buttonExpText_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
              expMediaText.Pause();
              buttonExpText.Content = "Play";
              buttonExpText.Click -= new RoutedEventHandler(buttonExpText_ClickRev);
              buttonExpText.Click += new RoutedEventHandler(buttonExpText_Click);
            }
            catch { }
        }
        /// <summary>
        /// Shows the text player's buttons only when the opened source has no video, then sizes the
        /// slider to the media length.
        /// </summary>
        private void expMediaText_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                if (expMediaText.HasVideo != true)
                {
                    changeExpText.Visibility = Visibility.Visible;
                    buttonExpText.Visibility = Visibility.Visible;
                }
                else
                {
                    changeExpText.Visibility = Visibility.Collapsed;
                    buttonExpText.Visibility = Visibility.Collapsed;
                }
            }
            catch { }
            try
            {
                // Example: a clip of 3 minutes 20 seconds has TotalMilliseconds 200000, so the
                // slider spans 0 to 200000 and a thumb at 50000 seeks to 50 seconds.
                expSpeedText.Maximum = this.expMediaText.NaturalDuration.TimeSpan.TotalMilliseconds;
                expSpeedText.Value = 0;
            }
            catch { }
        }
        #endregion
        #region "Ex 2nd Grid Image Controls"
        /// <summary>
        /// Image-area version of the text lookup: the menu entries swap visibility, the named grid,
        /// buttons, slider and player are fetched, and any exception restores the menus.
        /// </summary>
        public void GetMediaElementExpImage()
        {
          try
          {
            string _expImageMedia = this.flowDoc.FindName("expMediaImage").ToString();
            if (_expImageMedia.Contains("MediaElement") == true)
            {
              this._expImageMediaMenu.IsEnabled = false;
              this._expImageMediaMenu.Visibility = System.Windows.Visibility.Collapsed;
              this._expImageMediaMenuRev.Visibility = System.Windows.Visibility.Visible;
              this.expGridImage = (Grid)this.flowDoc.FindName("expGridImage");
              this.buttonExpImage = (Button)this.flowDoc.FindName("buttonExpImage");
              this.changeExpImage = (Button)this.flowDoc.FindName("changeExpImage");
              this.expSpeedImage = (Slider)this.flowDoc.FindName("expSpeedImage");
              this.expMediaImage = (MediaElement)this.flowDoc.FindName("expMediaImage");
              SetExpMediaImage();
            }
          }
          catch
          {
            this._expImageMediaMenu.IsEnabled = true;
            this._expImageMediaMenu.Visibility = System.Windows.Visibility.Visible;
            this._expImageMediaMenuRev.Visibility = System.Windows.Visibility.Collapsed;
          }
        }
        /// <summary>
        /// Same setup as SetExpMediaText, for the image player and its own controls, commands and
        /// handlers.
        /// </summary>
        private void SetExpMediaImage()
        {
          changeExpImage.Visibility = Visibility.Visible;
          buttonExpImage.Visibility = Visibility.Visible;
          // Manual mode is required before the Pause call below, or Pause throws.
          expMediaImage.LoadedBehavior = MediaState.Manual;
          expMediaImage.MediaOpened += new RoutedEventHandler(expMediaImage_MediaOpened);
          expMediaImage.Pause();
          this.buttonExpImage.Content = "Play";
          expSpeedImage.Value = 0;
          expMediaImage.MouseEnter += new MouseEventHandler(expSpeedImage_MouseEnter);
          expMediaImage.MouseLeave += new MouseEventHandler(expSpeedImage_MouseLeave);
          this.expSpeedImage.MouseEnter += new MouseEventHandler(expSpeedImage_MouseEnter);
          this.expSpeedImage.MouseLeave += new MouseEventHandler(expSpeedImage_MouseLeave);
          expSpeedImage.ValueChanged += new RoutedPropertyChangedEventHandler<double>(expSpeedImage_ValueChanged);
          this.cmExpImage = new ContextMenu();
          this.expMediaImage.ContextMenu = this.cmExpImage;
          this.miExpImage = new MenuItem();
          this.miExpImage.Header = "Change Media";
          // The menu entry is bound to this player's own command, as the button is in
          // SetMediaExpImageEvent.
          this.miExpImage.Command = ChangeMediaExpImage;
          this.cmExpImage.Items.Add(miExpImage);
          SetMediaExpImageEvent();
          InitializePropertyVolumeValues();
        }
        /// <summary>
        /// Runs for every change of Value, whether from a drag or from code, and seeks to the
        /// truncated number of milliseconds.
        /// </summary>
        private void expSpeedImage_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int SliderValue = (int)expSpeedImage.Value;
            // Overloaded constructor takes the arguments days, hours, minutes, seconds, milliseconds.
            // Create a TimeSpan with miliseconds equal to the slider value.
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, SliderValue);
            expMediaImage.Position = ts;
        }
        /// <summary>
        /// Opacity 0 leaves the slider in place and hit-testable, so hovering it shows it again.
        /// </summary>
        private void expSpeedImage_MouseLeave(object sender, MouseEventArgs e)
        {
            expSpeedImage.Opacity = 0.0;
        }
        /// <summary>
        /// Shows the image slider at 70 percent opacity whenever the pointer enters the player or
        /// the slider.
        /// </summary>
        private void expSpeedImage_MouseEnter(object sender, MouseEventArgs e)
        {
            expSpeedImage.Opacity = 0.7;
        }
        /// <summary>
        /// Attaches the start handlers for clicks on the image player and on its play button, and
        /// binds the change button to ChangeMediaExpImage.
        /// </summary>
        private void SetMediaExpImageEvent()
        {
          expMediaImage.MediaEnded += new RoutedEventHandler(expMediaImage_MediaEnded);
          expMediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDown);
          buttonExpImage.Click += new RoutedEventHandler(buttonExpImage_Click);
          changeExpImage.Command = ChangeMediaExpImage;
        }
        /// <summary>
        /// Plays the image player and arms the pause handler for the next click.
        /// </summary>
        private void expMediaImage_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
          try
          {
            expMediaImage.Play();
            expMediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDown);
            expMediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDownRev);
          }
          catch { }
        }
        /// <summary>
        /// Pauses the image player and arms the play handler again.
        /// </summary>
        private void expMediaImage_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
          try
          {
            expMediaImage.Pause();
            expMediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDownRev);
            expMediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDown);
          }
          catch { }
        }
        /// <summary>
        /// Rewinds the image player and its slider, resets the button label, and leaves only the
        /// start handler on both the button and the player.
        /// </summary>
        private void expMediaImage_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaImage.Stop();
                buttonExpImage.Content = "Play";
                expSpeedImage.Value = 0;
                buttonExpImage.Click -= new RoutedEventHandler(buttonExpImage_ClickRev);
                buttonExpImage.Click -= new RoutedEventHandler(buttonExpImage_Click);
                buttonExpImage.Click += new RoutedEventHandler(buttonExpImage_Click);
                expMediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDownRev);
                expMediaImage.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDown);
                expMediaImage.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaImage_MouseLeftButtonDown);
            }
            catch { }
        }
        /// <summary>
        /// Plays the image player and turns the next button click into a pause.
        /// </summary>
        private void buttonExpImage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
              expMediaImage.Play();
              buttonExpImage.Content = "Pause";
              buttonExpImage.Click -= new RoutedEventHandler(buttonExpImage_Click);
              buttonExpImage.Click += new RoutedEventHandler(buttonExpImage_ClickRev);
            }
            catch { }
        }
        /// <summary>
        /// Pauses the image player and turns the next button click back into a play.
        /// </summary>
        private void buttonExpImage_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
              expMediaImage.Pause();
              buttonExpImage.Content = "Play";
              buttonExpImage.Click -= new RoutedEventHandler(buttonExpImage_ClickRev);
              buttonExpImage.Click += new RoutedEventHandler(buttonExpImage_Click);
            }
            catch { }
        }
        /// <summary>
        /// The buttons stay visible only for sources without video; the slider range is the
        /// duration in milliseconds.
        /// </summary>
        private void expMediaImage_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                if (expMediaImage.HasVideo != true)
                {
                    changeExpImage.Visibility = Visibility.Visible;
                    buttonExpImage.Visibility = Visibility.Visible;
                }
                else
                {
                    changeExpImage.Visibility = Visibility.Collapsed;
                    buttonExpImage.Visibility = Visibility.Collapsed;
                }
            }
            catch { }
            try
            {
                expSpeedImage.Maximum = this.expMediaImage.NaturalDuration.TimeSpan.TotalMilliseconds;
                expSpeedImage.Value = 0;
            }
            catch { }
        }
        #endregion
        #region "Complex Ex 2nd All Grid Controls"
        /// <summary>
        /// Sets up the combined area, which holds a player and the InkCanvas expInkAll. Every
        /// lookup and cast runs before either setup call, so a wrong type stops everything before
        /// any handler is attached. The player is set up first, then the canvas menu; an exception
        /// from either setup call still reaches the catch, which restores the menu entries.
        /// </summary>
        public void GetMediaElementExpAll()
        {
            try
            {
                string _expAllMedia = flowDoc.FindName("expMediaAll").ToString();
                if (_expAllMedia.Contains("MediaElement") == true)
                {
                    _expMediaMenuAll.IsEnabled = false;
                    _expMediaMenuAll.Visibility = Visibility.Collapsed;
                    _expMediaMenuAllRev.Visibility = Visibility.Visible;
                    expInkAll = (InkCanvas)flowDoc.FindName("expInkAll");
                    expGridAll = (Grid)flowDoc.FindName("expGridAll");
                    buttonExpAll = (Button)flowDoc.FindName("buttonExpAll");
                    changeExpAll = (Button)flowDoc.FindName("changeExpAll");
                    expSpeedAll = (Slider)flowDoc.FindName("expSpeedAll");
                    expMediaAll = (MediaElement)flowDoc.FindName("expMediaAll");
                    SetExpMediaAll();
                    SetExpInkAll();
                }
            }
            catch
            {
                _expMediaMenuAll.IsEnabled = true;
                _expMediaMenuAll.Visibility = Visibility.Visible;
                _expMediaMenuAllRev.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Builds the canvas context menu with five editing modes in three groups: Ink and Ink and
        /// Gesture, then Select, then the two erase modes. Each entry's number matches its handler.
        /// Two Separator instances are needed because one element can have only one parent, so it
        /// can appear in the menu only once.
        /// </summary>
        private void SetExpInkAll()
        {
            cmiExpAll = new ContextMenu();
            expInkAll.ContextMenu = this.cmiExpAll;
            miiExpAll1 = new MenuItem();
            miiExpAll1.Header = "Ink";
            miiExpAll1.Click += new RoutedEventHandler(miiExpAll1_Click);
            miiExpAll2 = new MenuItem();
            miiExpAll2.Header = "Ink and Gesture";
            miiExpAll2.Click += new RoutedEventHandler(miiExpAll2_Click);
            Separator colourseparator9 = new Separator();
            miiExpAll3 = new MenuItem();
            miiExpAll3.Header = "Select";
            miiExpAll3.Click += new RoutedEventHandler(miiExpAll3_Click);
            Separator colourseparator8 = new Separator();
            miiExpAll4 = new MenuItem();
            miiExpAll4.Header = "Erase by Point";
            miiExpAll4.Click += new RoutedEventHandler(miiExpAll4_Click);
            miiExpAll5 = new MenuItem();
            miiExpAll5.Header = "Erase by Stroke";
            miiExpAll5.Click += new RoutedEventHandler(miiExpAll5_Click);
            cmiExpAll.Items.Add(miiExpAll1);
            cmiExpAll.Items.Add(miiExpAll2);
            cmiExpAll.Items.Add(colourseparator9);
            cmiExpAll.Items.Add(miiExpAll3);
            cmiExpAll.Items.Add(colourseparator8);
            cmiExpAll.Items.Add(miiExpAll4);
            cmiExpAll.Items.Add(miiExpAll5);
        }
        /// <summary>
        /// Each of these five handlers maps one menu entry to one InkCanvasEditingMode and leaves
        /// the menu untouched, so the chosen mode lasts until another entry is picked.
        /// InkAndGesture keeps ink and also checks strokes for gestures.
        /// </summary>
        private void miiExpAll2_Click(object sender, RoutedEventArgs e)
        {
            expInkAll.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }
        private void miiExpAll1_Click(object sender, RoutedEventArgs e)
        {
            expInkAll.EditingMode = InkCanvasEditingMode.Ink;
        }
        /// <summary>
        /// EraseByStroke removes any stroke the eraser touches as a whole, while EraseByPoint in
        /// miiExpAll4_Click removes only the parts under the eraser.
        /// </summary>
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
        /// Same player setup as the text and image areas, for the combined area's player, slider
        /// and buttons.
        /// </summary>
        private void SetExpMediaAll()
        {
          changeExpAll.Visibility = Visibility.Visible;
          buttonExpAll.Visibility = Visibility.Visible;
          // Has to come before the Pause call, since Play, Pause and Stop throw unless
          // LoadedBehavior is Manual.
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
          expMediaAll.ContextMenu = this.cmExpAll;
          miExpAll = new MenuItem();
          miExpAll.Header = "Change Media";
          miExpAll.Command = ChangeMediaExpAll;
          cmExpAll.Items.Add(miExpAll);
          SetMediaExpAllEvent();
          InitializePropertyVolumeValues();
        }
        /// <summary>
        /// Seeks the combined player to the slider value in milliseconds, dropping any fraction: a
        /// value of 2000.5 seeks to 2 seconds.
        /// </summary>
        private void expSpeedAll_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int SliderValue = (int)expSpeedAll.Value;
            // Overloaded constructor takes the arguments days, hours, minutes, seconds, milliseconds.
            // Create a TimeSpan with miliseconds equal to the slider value.
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, SliderValue);
            expMediaAll.Position = ts;
        }
        /// <summary>
        /// Hides the combined slider by opacity only, so it still takes mouse input.
        /// </summary>
        private void expSpeedAll_MouseLeave(object sender, MouseEventArgs e)
        {
            expSpeedAll.Opacity = 0.0;
        }
        /// <summary>
        /// Shows the combined slider while the pointer is over the player or the slider.
        /// </summary>
        private void expSpeedAll_MouseEnter(object sender, MouseEventArgs e)
        {
            expSpeedAll.Opacity = 0.7;
        }
        /// <summary>
        /// Attaches the start handlers only; the Rev handlers are attached by the first click of
        /// each cycle.
        /// </summary>
        private void SetMediaExpAllEvent()
        {
          expMediaAll.MediaEnded += new RoutedEventHandler(expMediaAll_MediaEnded);
          expMediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaAll_MouseLeftButtonDown);
          buttonExpAll.Click += new RoutedEventHandler(buttonExpAll_Click);
          changeExpAll.Command = ChangeMediaExpAll;
        }
        /// <summary>
        /// Plays the combined player and arms the pause handler for the next click on it.
        /// </summary>
        private void expMediaAll_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
          try
          {
            expMediaAll.Play();
            expMediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaAll_MouseLeftButtonDown);
            expMediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaAll_MouseLeftButtonDownRev);
          }
          catch { }
        }
        /// <summary>
        /// Pauses the combined player and arms the play handler again.
        /// </summary>
        private void expMediaAll_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
          try
          {
            expMediaAll.Pause();
            expMediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaAll_MouseLeftButtonDownRev);
            expMediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaAll_MouseLeftButtonDown);
          }
          catch { }
        }
        /// <summary>
        /// Rewinds the combined player, resets the slider and the button label, and leaves one
        /// start handler on both the button and the player.
        /// </summary>
        private void expMediaAll_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                expMediaAll.Stop();
                buttonExpAll.Content = "Play";
                expSpeedAll.Value = 0;
                buttonExpAll.Click -= new RoutedEventHandler(buttonExpAll_ClickRev);
                buttonExpAll.Click -= new RoutedEventHandler(buttonExpAll_Click);
                buttonExpAll.Click += new RoutedEventHandler(buttonExpAll_Click);
                expMediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaAll_MouseLeftButtonDownRev);
                expMediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(expMediaAll_MouseLeftButtonDown);
                expMediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(expMediaAll_MouseLeftButtonDown);
            }
            catch { }
        }
        /// <summary>
        /// Plays the combined player and swaps in the pause handler for the button.
        /// </summary>
        private void buttonExpAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
              expMediaAll.Play();
              buttonExpAll.Content = "Pause";
              buttonExpAll.Click -= new RoutedEventHandler(buttonExpAll_Click);
              buttonExpAll.Click += new RoutedEventHandler(buttonExpAll_ClickRev);
            }
            catch { }
        }
        /// <summary>
        /// Pauses the combined player and swaps the play handler back in for the button.
        /// </summary>
        private void buttonExpAll_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
              expMediaAll.Pause();
              buttonExpAll.Content = "Play";
              buttonExpAll.Click -= new RoutedEventHandler(buttonExpAll_ClickRev);
              buttonExpAll.Click += new RoutedEventHandler(buttonExpAll_Click);
            }
            catch { }
        }
        /// <summary>
        /// Shows the buttons only for sources without video, then sets the slider range in
        /// milliseconds; a source with no time span leaves the range unchanged.
        /// </summary>
        private void expMediaAll_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                if (expMediaAll.HasVideo != true)
                {
                    changeExpAll.Visibility = Visibility.Visible;
                    buttonExpAll.Visibility = Visibility.Visible;
                }
                else
                {
                    changeExpAll.Visibility = Visibility.Collapsed;
                    buttonExpAll.Visibility = Visibility.Collapsed;
                }
            }
            catch { }
            try
            {
                expSpeedAll.Maximum = this.expMediaAll.NaturalDuration.TimeSpan.TotalMilliseconds;
                expSpeedAll.Value = 0;
            }
            catch { }
        }
        #endregion
        #region "Load InkCanvas DOC"
        /// <summary>
        /// Checks that inkStandard exists and that its ToString text names InkCanvas. On success it
        /// disables both _inkMenu and _inkMenuBorder and builds the canvas menu; on any exception,
        /// including a missing element, both are enabled.
        /// </summary>
        public void GetInkStandard()
        {
            try
            {
                string _inkStandard = flowDoc.FindName("inkStandard").ToString();
                if (_inkStandard.Contains("InkCanvas") == true)
                {
                    _inkMenu.IsEnabled = false;
                    _inkMenuBorder.IsEnabled = false;
                    inkStandard = (InkCanvas)flowDoc.FindName("inkStandard");
                    SetInkStandard();
                }
            }
            catch
            {
                _inkMenu.IsEnabled = true;
                _inkMenuBorder.IsEnabled = true;
            }
        }
        /// <summary>
        /// Builds the same five-entry editing menu as SetExpInkAll, for inkStandard, with separate
        /// Separator instances because an element can sit in the menu only once.
        /// </summary>
        private void SetInkStandard()
        {
            cmiStandard = new ContextMenu();
            inkStandard.ContextMenu = this.cmiStandard;
            miiStandard1 = new MenuItem();
            miiStandard1.Header = "Ink";
            miiStandard1.Click += new RoutedEventHandler(miiStandard1_Click);
            miiStandard2 = new MenuItem();
            miiStandard2.Header = "Ink and Gesture";
            miiStandard2.Click += new RoutedEventHandler(miiStandard2_Click);
            Separator colourseparator9 = new Separator();
            miiStandard3 = new MenuItem();
            miiStandard3.Header = "Select";
            miiStandard3.Click += new RoutedEventHandler(miiStandard3_Click);
            Separator colourseparator8 = new Separator();
            miiStandard4 = new MenuItem();
            miiStandard4.Header = "Erase by Point";
            miiStandard4.Click += new RoutedEventHandler(miiStandard4_Click);
            miiStandard5 = new MenuItem();
            miiStandard5.Header = "Erase by Stroke";
            miiStandard5.Click += new RoutedEventHandler(miiStandard5_Click);
            cmiStandard.Items.Add(miiStandard1);
            cmiStandard.Items.Add(miiStandard2);
            cmiStandard.Items.Add(colourseparator9);
            cmiStandard.Items.Add(miiStandard3);
            cmiStandard.Items.Add(colourseparator8);
            cmiStandard.Items.Add(miiStandard4);
            cmiStandard.Items.Add(miiStandard5);
        }
        private void miiStandard2_Click(object sender, RoutedEventArgs e)
        {
            inkStandard.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }
        private void miiStandard1_Click(object sender, RoutedEventArgs e)
        {
            inkStandard.EditingMode = InkCanvasEditingMode.Ink;
        }
        /// <summary>
        /// Stroke erasing removes each touched stroke whole, and point erasing in
        /// miiStandard4_Click cuts away only the parts under the eraser.
        /// </summary>
        private void miiStandard5_Click(object sender, RoutedEventArgs e)
        {
            inkStandard.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }
        private void miiStandard3_Click(object sender, RoutedEventArgs e)
        {
            inkStandard.EditingMode = InkCanvasEditingMode.Select;
        }
        private void miiStandard4_Click(object sender, RoutedEventArgs e)
        {
            inkStandard.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }
        /// <summary>
        /// Same check as GetInkStandard for inkTab, but only _tabInkMenu is switched.
        /// </summary>
        public void GetInkTab()
        {
            try
            {
                string _tabInkMedia = flowDoc.FindName("inkTab").ToString();
                if (_tabInkMedia.Contains("InkCanvas") == true)
                {
                    _tabInkMenu.IsEnabled = false;
                    inkTab = (InkCanvas)flowDoc.FindName("inkTab");
                    SetInkTab();
                }
            }
            catch
            {
                _tabInkMenu.IsEnabled = true;
            }
        }
        /// <summary>
        /// Builds the five-entry editing menu for inkTab, whose handlers below each set one editing
        /// mode.
        /// </summary>
        private void SetInkTab()
        {
            cmiTab = new ContextMenu();
            inkTab.ContextMenu = this.cmiTab;
            miiTab1 = new MenuItem();
            miiTab1.Header = "Ink";
            miiTab1.Click += new RoutedEventHandler(miiTab1_Click);
            miiTab2 = new MenuItem();
            miiTab2.Header = "Ink and Gesture";
            miiTab2.Click += new RoutedEventHandler(miiTab2_Click);
            Separator colourseparator9 = new Separator();
            miiTab3 = new MenuItem();
            miiTab3.Header = "Select";
            miiTab3.Click += new RoutedEventHandler(miiTab3_Click);
            Separator colourseparator8 = new Separator();
            miiTab4 = new MenuItem();
            miiTab4.Header = "Erase by Point";
            miiTab4.Click += new RoutedEventHandler(miiTab4_Click);
            miiTab5 = new MenuItem();
            miiTab5.Header = "Erase by Stroke";
            miiTab5.Click += new RoutedEventHandler(miiTab5_Click);
            cmiTab.Items.Add(miiTab1);
            cmiTab.Items.Add(miiTab2);
            cmiTab.Items.Add(colourseparator9);
            cmiTab.Items.Add(miiTab3);
            cmiTab.Items.Add(colourseparator8);
            cmiTab.Items.Add(miiTab4);
            cmiTab.Items.Add(miiTab5);
        }
        private void miiTab2_Click(object sender, RoutedEventArgs e)
        {
            inkTab.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }
        private void miiTab1_Click(object sender, RoutedEventArgs e)
        {
            inkTab.EditingMode = InkCanvasEditingMode.Ink;
        }
        /// <summary>
        /// EraseByStroke removes whole strokes; EraseByPoint in miiTab4_Click removes only the
        /// parts under the eraser.
        /// </summary>
        private void miiTab5_Click(object sender, RoutedEventArgs e)
        {
            inkTab.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }
        private void miiTab3_Click(object sender, RoutedEventArgs e)
        {
            inkTab.EditingMode = InkCanvasEditingMode.Select;
        }
        private void miiTab4_Click(object sender, RoutedEventArgs e)
        {
            inkTab.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }
        /// <summary>
        /// Same check for inkText: on success _tabTextInkMenu is disabled and the canvas is passed
        /// to SetInkText; on any exception the menu is enabled.
        /// </summary>
        public void GetInkText()
        {
            try
            {
                string _tabTextInkMedia = flowDoc.FindName("inkText").ToString();
                if (_tabTextInkMedia.Contains("InkCanvas") == true)
                {
                    _tabTextInkMenu.IsEnabled = false;
                    inkText = (InkCanvas)flowDoc.FindName("inkText");
                    SetInkText();
                }
            }
            catch
            {
                _tabTextInkMenu.IsEnabled = true;
            }
        }
        #endregion
    }
}
