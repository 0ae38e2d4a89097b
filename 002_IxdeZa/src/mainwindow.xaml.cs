/*
 * Runs a media player window that plays entries of a playlist in myMediaElement, walking a view of
 * that playlist sorted by VideoTitle. The seek slider follows playback through the MyProp property
 * and a 100 ms timer. The window switches between a framed normal layout and a chromeless
 * maximized layout, keeps its bounds, volume and always-on-top flag under the current user's
 * registry, and can hide to a tray icon whose menu repeats the main commands. On load it derives a
 * code from the registered name and company and compares it with the stored key; on a mismatch it
 * shows the registration dialog and then closes. StartHere must run before any playlist handler,
 * because myCollectionView stays null until then. The view's current item decides what plays, and
 * _stopped and _failedCount carry playback state between the handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Media;

using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.ComponentModel;
using System.Text;

using Microsoft.Win32;
using System.Windows.Forms;

using Binding = System.Windows.Data.Binding;
using TextBox = System.Windows.Controls.TextBox;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using DataFormats = System.Windows.DataFormats;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

using EvbeRio;

namespace IxdeZa
{   /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public sealed partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Casts the running application object to app when the window is constructed, so it throws
        /// InvalidCastException if the current Application is of another type.
        /// </summary>
        private app _thisApp = (app)System.Windows.Application.Current;

        /// <summary>
        /// The same object that the view wraps, assigned in StartHere. Additions, folder loads
        /// through Path, and Clear go through this field, while navigation and the choice of what
        /// plays go through myCollectionView.
        /// </summary>
        public VideosCollection _videos;
        public Videos myVideos;
        /// <summary>
        /// Null until StartHere runs. Its CurrentItem decides what plays; every handler turns that
        /// item into a URI by calling ToString() on it.
        /// </summary>
        public ListCollectionView myCollectionView;
        public FileInfo info;
        /// <summary>
        /// Replaced with a new icon by SetTheComponent_NotifyIcon each time the window goes to the
        /// tray. The tray handlers only hide it again.
        /// </summary>
        public NotifyIcon notifyIcon;

        /// <summary>
        /// Fifteen routed commands owned by MainWindow. Each one has a matching Do...Command
        /// handler below that carries out its action.
        /// </summary>
        public static RoutedCommand OpenCommand = new RoutedCommand("AddFile", typeof(MainWindow));
        public static RoutedCommand BrowseCommand = new RoutedCommand("FromFolder", typeof(MainWindow));
        public static RoutedCommand PlaylistCommand = new RoutedCommand("ShowPlaylist", typeof(MainWindow));
        public static RoutedCommand FullScreenCommand = new RoutedCommand("FullScreen", typeof(MainWindow));
        public static RoutedCommand PreviousCommand = new RoutedCommand("Previous", typeof(MainWindow));
        public static RoutedCommand PlayCommand = new RoutedCommand("Play", typeof(MainWindow));
        public static RoutedCommand PauseCommand = new RoutedCommand("Pause", typeof(MainWindow));
        public static RoutedCommand StopCommand = new RoutedCommand("Stop", typeof(MainWindow));
        public static RoutedCommand NextCommand = new RoutedCommand("Next", typeof(MainWindow));
        public static RoutedCommand MuteCommand = new RoutedCommand("Mute", typeof(MainWindow));
        public static RoutedCommand ClearCommand = new RoutedCommand("ClearVideo", typeof(MainWindow));
        public static RoutedCommand DecreaseCommand = new RoutedCommand("Decrease", typeof(MainWindow));
        public static RoutedCommand IncreaseCommand = new RoutedCommand("Increase", typeof(MainWindow));
        public static RoutedCommand ScrollUpCommand = new RoutedCommand("ScrollUp", typeof(MainWindow));
        public static RoutedCommand ScrollDownCommand = new RoutedCommand("ScrollDown", typeof(MainWindow));

        /// <summary>
        /// InitializeComponent has to come first, because LoadSetting and InitializePropertyValues
        /// write to named elements that it creates. LoadSetting runs before
        /// InitializePropertyValues copies VolumeSlider's value to the player.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            LoadSetting();
            InitializePropertyValues();
            mainWindow.Focus();
        }
                                  /*----------------------------------------------
                                   * Getting Start Data form XAML.
                                   * 
                                   * point started here
                                   ----------------------------------------------*/
        public void StartHere(object sender, DependencyPropertyChangedEventArgs args)
        {
            // The cast requires the default view to be a ListCollectionView, which WPF creates for
            // an IList source; any other view type throws InvalidCastException.
            myCollectionView =
                (ListCollectionView)CollectionViewSource.GetDefaultView(rootElement.DataContext);

            // Because of this sort, MoveCurrentToFirst, MoveCurrentToNext and
            // MoveCurrentToPrevious walk in ascending title order, not in the order items were
            // added.
            myCollectionView.SortDescriptions.Add(new SortDescription("VideoTitle", ListSortDirection.Ascending));
            _videos = (VideosCollection)rootElement.DataContext;
        }
                                  /*----------------------------------------------
                                   * Getting Start Data form MediaElement.
                                   * Binding to SeekSlider.Value property, and load a timer
                                   ----------------------------------------------*/
        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            Binding myBinding = new Binding();
            myBinding.Source = this;
            myBinding.Path = new PropertyPath("MyProp");

            // The binding is made in code with this window as its source, so the slider reads and
            // writes MyProp, which works in milliseconds.
            BindingOperations.SetBinding(SeekSlider, Slider.ValueProperty, myBinding);

            // The timer is only created here and is not started. MediaOpened_Click starts it, and
            // the empty-playlist branches of the navigation handlers stop it. It must exist before
            // either of those runs.
            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            timer.Tick += new EventHandler(timer_Tick);

            TextBox t1 = new TextBox();

            RegistryKey keyCreate = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\Lanlavio Studio");
            // Runs last, after the binding and timer are set up, because a failed check closes the
            // window.
            checkSerialCommand();
        }
        /// <summary>
        /// Reads the registered Name, Company and Key values from the vendor registry key and
        /// rebuilds the expected code from name and company. SwitchString then compares that code
        /// with the stored key. The TextBoxes only carry strings between the helper methods.
        /// </summary>
        private void checkSerialCommand()
        {
            TextBox t1, t2, t3, tname, tcomp, tnum;

            // Fills all six out parameters with new, empty TextBoxes, so the helpers below can
            // write their Text.
            SetTextBox(out t1, out t2, out t3, out tname, out tcomp, out tnum);

            RegistryKey keyCreate = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\Lanlavio Studio");
            // CreateSubKey opens the key, or creates it if it is missing. A null result makes the
            // method return with nothing checked.
            if (keyCreate == null)
                return;

            // Leaves the stored key in tnum and the 18-character derived code in t3.
            GetStringBuilder(t1, t2, t3, tname, tcomp, tnum, keyCreate);
            // Must run after GetStringBuilder, because it compares t3 with tnum.
            SwitchString(t3, tnum);
        }
        /// <summary>
        /// Accepts the stored key when its text contains the derived code as a substring; the
        /// comparison is case-sensitive. Otherwise it shows the registration dialog modally and
        /// closes this window once the dialog returns.
        /// </summary>
        private void SwitchString(TextBox box3, TextBox boxnum)                                            // Check valid number
        {
            // The derived code is upper case, so a stored key passes only if it holds the
            // upper-case form.
            if (boxnum.Text.Contains(box3.Text))
            {
                return;
            }
            else
            {   RegistryKey keyIxdeZa = Registry.CurrentUser.CreateSubKey("Software\\Rafi Tomas Wenger\\IxdeZa");
                if (keyIxdeZa == null)
                    return;
                // The current Topmost flag is saved as a 1 or 0 DWORD, so it can be restored after
                // the dialog. The same save, clear, show and restore sequence appears in every
                // handler here that opens a modal window.
                keyIxdeZa.SetValue("AlwaysOnTop", ((mainWindow.Topmost == true) ? 1 : 0), RegistryValueKind.DWord);
                if (mainWindow.Topmost == true)
                {   mainWindow.Topmost = false;
                }
                // ShowDialog blocks until EnterWindow closes.
                EnterWindow enterwindow = new EnterWindow();
                enterwindow.ShowDialog();
                // Reads back the value written just above; the cast to int works because it was
                // stored as a DWORD.
                mainWindow.Topmost = (((int)keyIxdeZa.GetValue("AlwaysOnTop", 0) == 1) ? true : false);
                // Runs once the dialog has returned, whatever the dialog did.
                this.Close();
            }
        }
        /// <summary>
        /// Builds two strings from the name and company and passes them to GetChar. The _fin made
        /// here arrives in GetChar's _in parameter, and _fina arrives in GetChar's _fin parameter,
        /// so the names swap meaning across the call.
        /// </summary>
        private static void GetStringBuilder(TextBox box1, TextBox box2, TextBox box3, TextBox boxname, TextBox boxcomp, TextBox boxnum, RegistryKey key)  // get stringbuilder
        {
            // The three casts give null for a registry value that does not exist.
            boxname.Text = (string)key.GetValue("Name");
            boxcomp.Text = (string)key.GetValue("Company");
            boxnum.Text = (string)key.GetValue("Key");
            box1.Text = boxname.Text;
            box2.Text = boxcomp.Text;

            string _nam, _com, _in, _fin, _count, _fina;
            // Decimal text of each length; a five-character name gives "5".
            _nam = (box1.Text.Length).ToString();
            _com = (box2.Text.Length).ToString();
            // _in has name length + company length + 22 characters. The prefix is inserted into
            // the company before lower-casing, so the whole piece is lower case.
            _in = box1.Text.ToLower() + "Brisator" + box2.Text.Insert(0, "Eldatra").ToLower() + "Syreren";
            // Both inserts need _in to have at least 7 characters, which the 22 fixed characters
            // ensure. The result is 2 × (name + company) + 67 long, so 3 and 2 give 77.
            _fin = _in.Insert(7, "Eldatra Brisator") + _in.Insert(3, "Syreren");
            _count = (_fin.Length).ToString();
            // An "o" goes after the first digit, so a count of 77 gives "7o7". The count always
            // has two or more digits because it is at least 67.
            _fina = _count.Insert(1, "o");

            // GetChar writes the final code into box3.Text, which checkSerialCommand later passes
            // to SwitchString.
            GetChar(box3, _nam, _com, _fin, _fina);
        }
        /// <summary>
        /// Pushes _in through a character substitution, inserts the three length strings,
        /// upper-cases the result and keeps its first 18 characters.
        /// </summary>
        private static void GetChar(TextBox box3, string _nam, string _com, string _in, string _fin)     // get charakter in 19 long string
        {
            StringBuilder stringBuild = new StringBuilder();
            // The Replace calls run one after another on the same buffer. A character produced by
            // an earlier Replace can therefore be changed again by a later one in the chain. After
            // the substitution, _nam goes in at index 7. _com then goes in at index 3, which moves
            // _nam four or more places right, and _fin goes in at index 13 of the buffer as it
            // stands by then.
            string _rpcode = stringBuild.
                                Append(_in).Replace('q', 'a').Replace('w', 'b').Replace('e', 'c').Replace('r', 'd').
                                Replace('t', 'e').Replace('y', 'f').Replace('u', 'g').Replace('i', 'h').Replace('o', 'i').
                                Replace('p', 'j').Replace('a', 'k').Replace('s', 'l').Replace('d', 'm').Replace('f', 'n').
                                Replace('g', 'o').Replace('h', 'p').Replace('j', 'q').Replace('k', 'r').Replace('l', 's').
                                Replace('z', 't').Replace('x', 'u').Replace('c', 'v').Replace('v', 'w').Replace('b', 'x').
                                Replace('n', 'y').Replace('m', 'z').Replace(' ', 'f').Replace('_', '8').Replace('-', 'x').
                                Replace('=', 'u').Replace('+', '1').Replace('@', 'w').Replace('<', 'e').Replace('>', 'z').
                                Replace(',', 'd').Replace('.', 'a').Replace('"', '3').Replace('$', '7').Replace('&', 'q').
                                Replace('*', 'c').
                                Insert(7, _nam).Insert(3, _com).Insert(13, _fin).ToString();
            // Remove(18) keeps the first 18 characters. The buffer is always longer than that,
            // because the caller's _fin is at least 67 characters before the inserts. Upper-casing
            // means the stored key must hold the upper-case form to match.
            box3.Text = _rpcode.ToUpperInvariant().Remove(18);
        }
        /// <summary>
        /// Only creates the TextBoxes; none of them is shown anywhere. Their Text properties carry
        /// strings between the registration helpers.
        /// </summary>
        private static void SetTextBox(out TextBox box1, out TextBox box2, out TextBox box3, out TextBox boxname, out TextBox boxcomp, out TextBox boxnum)
        {
            box1 = new TextBox(); box2 = new TextBox(); box3 = new TextBox(); boxname = new TextBox(); boxcomp = new TextBox(); boxnum = new TextBox();
        }

        /// <summary>
        /// Ticks every 100 ms while media is open, so the slider picks up the position about ten
        /// times a second.
        /// </summary>
        private DispatcherTimer timer;
        // Failures in a row since media last opened; reset when a file opens or playback stops.
        private int _failedCount = 0;
        // Set by Stop and cleared by Play: a file that opens after Stop opens stopped.
        private bool _stopped;
        /// <summary>
        /// Position of myMediaElement in milliseconds, the unit of SeekSlider.Maximum. SeekSlider
        /// is bound here, and Slider.Value binds two-way by default, so moving the slider writes
        /// back through the setter.
        /// </summary>
        public double MyProp
        {
            get
            {
                // The slider uses the same milliseconds unit; one minute into playback this
                // returns 60000.
                return myMediaElement.Position.TotalMilliseconds;
            }
            set
            {
                // One millisecond is 10,000 TimeSpan ticks, so a slider value of 1500.5 becomes
                // 15,005,000 ticks, or 1.5005 s. Floor drops anything below one tick.
                myMediaElement.Position = new TimeSpan((long)Math.Floor(value * 10000));
                // Raised after the seek so the binding re-reads the new time.
                OnPropertyChanged("MyProp");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when something has subscribed, as the binding on SeekSlider
        /// does once OnLoaded has run.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        /// <summary>
        /// Raises the change notification without setting anything, so the bound slider reads the
        /// getter and moves to the current position.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            OnPropertyChanged("MyProp");
        }
                                /*----------------------------------------------
                                 * On Media Changed State
                                 ----------------------------------------------*/
        private void mc_CurrentTimeInvalidated(object sender, EventArgs e)
        {
            StatusBar.Text = "CurrentStateInvalidated";
        }
        /// <summary>
        /// Maps a TimeSpan to a slider position. Only the TimeSpan's Milliseconds component, 0 to
        /// 999, is used, scaled by the ratio between SeekSlider.Maximum and the natural duration of
        /// myMediaElement.Clock. Clock has to be set, or the access throws.
        /// </summary>
        public object Convert(object o, Type type, object param, CultureInfo cul)
        {
            TimeSpan time = (TimeSpan)o;
            double milliseconds = time.Milliseconds;
            // For 2.25 s, Milliseconds is 250. With a 10000 ms duration and a Maximum of 10000,
            // the result is 250 / 10000 × 10000 = 250.
            double position = milliseconds / myMediaElement.Clock.NaturalDuration.TimeSpan.TotalMilliseconds * SeekSlider.Maximum;
            return position;
        }
        public object ConvertBack(object o, Type type, object param, CultureInfo cul)
        {
            return null;
        }
                                /*--------------------------------------------*/
        public class PositionConverter : IValueConverter
        {
            // convert time 
            public object Convert(object o, Type type,
                object param, CultureInfo cul)
            {
                // Seconds is the 0 to 59 part, so 1:05 gives 5 and 2:05 also gives 5.
                return ((TimeSpan)o).Seconds;
            }
            public object ConvertBack(object o,
                Type type, object param,
                CultureInfo cul)
            {
                return null;
            }
        }
                                /*----------------------------------------------
                                 * If Media Open, 
                                 * 
                                 * SeekSlider == MaxValue ,
                                 * Playing == true
                                 ----------------------------------------------*/
        private void MediaOpened_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The slider range is the length in milliseconds, matching MyProp.
            // NaturalDuration.TimeSpan throws InvalidOperationException when the media reports no
            // time span.
            SeekSlider.Maximum = myMediaElement.NaturalDuration.TimeSpan.TotalMilliseconds;
            _failedCount = 0;

            // From this point timer_Tick keeps the slider moving.
            timer.Start();

            // Stop and Pause become usable only once media has opened. Track changes disable them
            // until this event fires again. Play stays usable for a file that opened stopped.
            StopButton.IsEnabled = true;
            PauseButton.IsEnabled = true;
            // Play is enabled only when the file opened while stopped; after a Next during
            // playback, _stopped is false and Play stays disabled.
            PlayButton.IsEnabled = _stopped;
            ResumeButton.IsEnabled = false;

            // For audio-only media the action depends on the window state: Normal enables the
            // full-screen menu, and Maximized and Minimized change nothing.
            if (myMediaElement.HasVideo == false)
            {
                switch (WindowState)
                {
                    case WindowState.Normal :
                        HasVideoFalse_InNormal();
                        break;
                    case WindowState.Maximized:
                        HasVideoFalse_InMaximize();
                        break;
                    default:
                        break;
                }
            }
            else
            {   FullscreenContextMenu.IsEnabled = true;
            }
        }
        /*----------------------------------------------
         * If has video false, in Maximized state
         ----------------------------------------------*/
        private void HasVideoFalse_InMaximize()
        {   
        }
        /*----------------------------------------------
         * If has video false, in Normal state
         ----------------------------------------------*/
        private void HasVideoFalse_InNormal()
        {   
            FullscreenContextMenu.IsEnabled = true;
        }
                                /*----------------------------------------------
                                 * If Media Ended
                                 * 
                                 * Move Current Collection to Next, 
                                 * Disable buttons (stop, pause, & play),
                                 * 
                                 * Chek if CurrentItem == false, set media source to null,
                                 * bring current view to first,
                                 * open, then play
                                 * 
                                 * Chek if still no CurrentItem, stop media element and timer
                                 ----------------------------------------------*/
        private void MediaEnded_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Puts the slider back at the start before the next source is loaded.
            SeekSlider.Value = 0;
            // Moving past the last entry leaves CurrentItem null, which is what sends control to
            // the wrap branch below.
            myCollectionView.MoveCurrentToNext();
            PlayButton.IsEnabled = false;
            StopButton.IsEnabled = false;
            PauseButton.IsEnabled = false;

            if (myCollectionView.CurrentItem != null)
            {
                string path = myCollectionView.CurrentItem.ToString();
                myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
            }
            else
            {
                myCollectionView.MoveCurrentToFirst();
                if (myCollectionView.CurrentItem != null)
                {   myMediaElement.Source = null;
                    string path = myCollectionView.CurrentItem.ToString();
                    myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                }
                else
                {
                    // The view has no items, so there is nothing to wrap to.
                    myMediaElement.Stop();
                    timer.Stop();
                }
            }
        }
                                /*----------------------------------------------
                                 * If Media Failed 
                                 * (eg: damaged file, format not found etc)
                                 * 
                                 * Move Next, Disable buttons (stop, pause, & play),
                                 * 
                                 * Chek if CurrentItem == false, move to first,
                                 * set media source to null, it failed before,
                                 * open, then play
                                 * 
                                 * Chek if CurrentItem == true, 
                                 * set media source to null, it failed before,
                                 * open, then play
                                 ----------------------------------------------*/
        private void MediaFailed_Click(object sender, ExceptionRoutedEventArgs e)
        {
            _failedCount++;
            // With three entries that all fail, the first two failures advance and the third makes
            // the count 3, which is at least 3, so playback stops. An empty view stops on its
            // first failure, because 1 is at least 0.
            if (_failedCount >= myCollectionView.Count)
            {
                // Every item has failed in turn, so playback stops instead of cycling.
                _failedCount = 0;
                myMediaElement.Stop();
                timer.Stop();
                return;
            }
            myCollectionView.MoveCurrentToNext();
            PlayButton.IsEnabled = false;
            StopButton.IsEnabled = false;
            PauseButton.IsEnabled = false;

            if (myCollectionView.CurrentItem != null)
            {
                // Clearing Source first makes a re-assigned URI count as a new source.
                myMediaElement.Source = null;
                string path = myCollectionView.CurrentItem.ToString();
                myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
            }
            else
            {   myMediaElement.Source = null;
                myCollectionView.MoveCurrentToFirst();
                if (myCollectionView.CurrentItem != null)
                {   
                    string path = myCollectionView.CurrentItem.ToString();
                    myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                }
                else
                {
                    myMediaElement.Stop();
                    timer.Stop();
                }
            }
        }
                                /*----------------------------------------------
                                 * Volume Slider, from a -> b, equals x -> y
                                 ----------------------------------------------*/
        private void VolumeSlider_Click(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            myMediaElement.Volume = (double)VolumeSlider.Value;
        }
                                /*----------------------------------------------   
                                 * Seek Slider, from a -> b, equals x -> y
                                 ----------------------------------------------*/
        private void SeekSlider_Click(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int SliderValue = (int)SeekSlider.Value;
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, SliderValue);
            myMediaElement.Position = ts;
        }
                                /*----------------------------------------------
                                 * Initialize component value
                                 ----------------------------------------------*/
        private void InitializePropertyValues()
        {
            this.myMediaElement.Volume = (double)VolumeSlider.Value;
        }
                                /*----------------------------------------------
                                 * CommandBinding Section
                                 *  
                                 * Previous
                                 ----------------------------------------------*/
        private void DoPreviousCommand(object sender, ExecutedRoutedEventArgs e)
        {   

            // Stepping back from the first entry leaves CurrentItem null. The three buttons stay
            // disabled until MediaOpened_Click enables them again for the new file.
            myCollectionView.MoveCurrentToPrevious();
            PlayButton.IsEnabled = false;
            StopButton.IsEnabled = false;
            PauseButton.IsEnabled = false;
            
            if (myCollectionView.CurrentItem != null)
            {   myMediaElement.Source = null;
                
                string path = myCollectionView.CurrentItem.ToString();
                myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                // The new entry plays unless the player was stopped; LoadedBehavior is Manual, so it
                // would otherwise keep a Pause.
                if (_stopped == false)
                { myMediaElement.Play(); }
            }
            else
            {   myMediaElement.Source = null;
                // Wrapping backwards lands on the last entry, the highest title in sort order.
                myCollectionView.MoveCurrentToLast();

                if (myCollectionView.CurrentItem != null)
                {                   
                    string path = myCollectionView.CurrentItem.ToString();
                    myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                    if (_stopped == false)
                    { myMediaElement.Play(); }
                }
                else
                {
                    // Reached only when the view has no items.
                    myMediaElement.Stop();
                    timer.Stop();
                }
            }
        }
        /*----------------------------------------------
         * Play
         ----------------------------------------------*/
        private void DoPlayCommand(object sender, ExecutedRoutedEventArgs e)
        {   myMediaElement.Play();
            _stopped = false;
            // Play and Resume share one place; after Play, Resume is shown but disabled until
            // Pause enables it.
            PlayButton.Visibility = Visibility.Hidden;
            ResumeButton.Visibility = Visibility.Visible;

            PauseButton.IsEnabled = true;
            ResumeButton.IsEnabled = false;
        }
        /*----------------------------------------------
         * Pause
         ----------------------------------------------*/
        private void DoPauseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            myMediaElement.Pause();
            PlayButton.Visibility = Visibility.Hidden;
            ResumeButton.Visibility = Visibility.Visible;

            PauseButton.IsEnabled = false;
            ResumeButton.IsEnabled = true;
        }
        /*----------------------------------------------
         * Stop
         ----------------------------------------------*/
        private void DoStopCommand(object sender, ExecutedRoutedEventArgs e)
        {
            myMediaElement.Stop();
            _stopped = true;
            PlayButton.Visibility = Visibility.Visible;
            ResumeButton.Visibility = Visibility.Hidden;

            PauseButton.IsEnabled = false;
            PlayButton.IsEnabled = true;
        }
        /*----------------------------------------------
         * Next
         ----------------------------------------------*/
        private void DoNextCommand(object sender, ExecutedRoutedEventArgs e)
        {
            myCollectionView.MoveCurrentToNext();
            PlayButton.IsEnabled = false;
            StopButton.IsEnabled = false;
            PauseButton.IsEnabled = false;

            if (myCollectionView.CurrentItem != null)
            {
                myMediaElement.Source = null;
                string path = myCollectionView.CurrentItem.ToString();
                myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                // The new entry plays unless the player was stopped; LoadedBehavior is Manual, so it
                // would otherwise keep a Pause.
                if (_stopped == false)
                { myMediaElement.Play(); }
            }
            else
            {   myMediaElement.Source = null;

                // Past the last entry CurrentItem is null, so the view goes back to the first
                // entry in title order.
                myCollectionView.MoveCurrentToFirst();

                if (myCollectionView.CurrentItem != null)
                {                    
                    string path = myCollectionView.CurrentItem.ToString();
                    myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                    if (_stopped == false)
                    { myMediaElement.Play(); }
                }
                else
                {   
                    myMediaElement.Stop();
                    timer.Stop();
                }
            }
        }
        /*----------------------------------------------
         * Mute
         ----------------------------------------------*/
        private void DoMuteCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (myMediaElement.IsMuted == true)
            { myMediaElement.IsMuted = false; }
            else
            { myMediaElement.IsMuted = true; }
        }
        /// <summary>
        /// Seeks to the slider value when a mouse button is released, using the same
        /// whole-millisecond cut as SeekSlider_Click.
        /// </summary>
        private void SeekSnap_Click(object sender, MouseButtonEventArgs e)
        {
            int SliderValue = (int)SeekSlider.Value;
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, SliderValue);
            myMediaElement.Position = ts;
        }
        /// <summary>
        /// Seeks once a thumb drag finishes. The value is cut to whole milliseconds, so 4000.7
        /// seeks to 4000 ms.
        /// </summary>
        private void myDrag(object sender, DragCompletedEventArgs e)
        {
            int SliderValue = (int)SeekSlider.Value;
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, SliderValue);
            myMediaElement.Position = ts;
        }
        /// <summary>
        /// Plays whatever the list has made current and clears _stopped. Nothing happens when no
        /// item is current.
        /// </summary>
        private void OnVideosClick(object sender, MouseButtonEventArgs e)
        {
            if (myCollectionView.CurrentItem == null)
                return;
            myMediaElement.Source = null;
            string path = myCollectionView.CurrentItem.ToString();
            myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);

            myMediaElement.Play();
            _stopped = false;
        }
                    /*----------------------------------------------
                     * Click to max
                     ----------------------------------------------*/
                    
        private void Max_Click(object sender, MouseButtonEventArgs e)
        {
            switch (this.WindowState) 
            {
                case WindowState.Maximized:
                    DoubleClick_InMaximize();
                    break;
                default :
                    DoubleClick_InNormal();
                    break;
            }
        }
        /*----------------------------------------------
         * If double click in mode normal state
         ----------------------------------------------*/
        private void DoubleClick_InNormal()
        {
            // Both branches give a zero margin, so the video fills the maximized window whether or
            // not the expander is open.
            if (myExpander.IsExpanded == true)
            { FullScreen.Margin = new Thickness(0, 0, 0, 0); }
            else
            { FullScreen.Margin = new Thickness(0, 0, 0, 0); }
            this.WindowState = WindowState.Maximized;

            PlaylistBox.Visibility = Visibility.Collapsed;
            ToolBarMenu.Visibility = Visibility.Collapsed;

            PlaylistHidden.Visibility = Visibility.Visible;
            HidePlaylistContext.Visibility = Visibility.Collapsed;
            PlayerToolMenu.Opacity = 0;
            FullscreenContextMenu.Visibility = Visibility.Collapsed;
            ExitFullScreenContext.Visibility = Visibility.Visible;

            ExitContextMenu.Visibility = Visibility.Collapsed;

            CloseBar.Visibility = Visibility.Collapsed;
            MiniBar.Visibility = Visibility.Collapsed;
            MinimizeBar.Visibility = Visibility.Collapsed;
            VideoBar.Visibility = Visibility.Collapsed;

            VideoLabel.Visibility = Visibility.Visible;

            // The style is None in both layouts, so the window never gets a system frame; its own
            // bars stand in for one.
            this.WindowStyle = WindowStyle.None;
        }
        /*----------------------------------------------
         * If double click in state maximize
         ----------------------------------------------*/
        private void DoubleClick_InMaximize()
        {
            if (myExpander.IsExpanded == true)
            {
                if (myCollectionView.CurrentItem == null)
                {
                    FullScreen.Margin = new Thickness(25, 50, 80, 90);
                }
                else
                {
                    FullScreen.Margin = new Thickness(25, 50, 248, 90);
                }
            }
            else
            {
                FullScreen.Margin = new Thickness(25, 50, 50, 90);
            }

            this.WindowState = WindowState.Normal;

            PlaylistBox.Visibility = Visibility.Visible;
            ToolBarMenu.Visibility = Visibility.Visible;

            PlayerToolMenu.Opacity = 1;
            PlaylistHidden.Visibility = Visibility.Hidden;
            HidePlaylistContext.Visibility = Visibility.Visible;
            FullscreenContextMenu.Visibility = Visibility.Visible;
            ExitFullScreenContext.Visibility = Visibility.Hidden;

            ExitContextMenu.Visibility = Visibility.Visible;

            CloseBar.Visibility = Visibility.Visible;
            MiniBar.Visibility = Visibility.Visible;
            MinimizeBar.Visibility = Visibility.Visible;
            VideoBar.Visibility = Visibility.Visible;

            VideoLabel.Visibility = Visibility.Hidden;

            this.WindowStyle = WindowStyle.None;
        }
                    /*----------------------------------------------
                     * Move with button pressed
                     ----------------------------------------------*/
        private void Move_Click(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
                    /*----------------------------------------------
                    * Browsing Dialog to get folder (DoBrowseCommand)
                    ----------------------------------------------*/

        private void DoBrowseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            FolderBrowserDialog browser = new FolderBrowserDialog();
            browser.Description = "You can drag folder from here to create playlist.";
            browser.ShowNewFolderButton = false;
            browser.RootFolder = Environment.SpecialFolder.MyComputer;

            if (browser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {   PrepareOpenFolder();
                GetTheMediaFolder(browser);
            }
        }
        /*----------------------------------------------
         * Prepare to get folder
         ----------------------------------------------*/
        private void PrepareOpenFolder()
        {
            switch (this.WindowState)
            {
                default :
                    
                    if (myExpander.IsExpanded == true)
                        { FullScreen.Margin = new Thickness(25, 50, 248, 90); }
                    else
                        { FullScreen.Margin = new Thickness(25, 50, 50, 90); }
                    PlaylistBox.Visibility = Visibility.Visible;

                    PlaylistHidden.Visibility = Visibility.Hidden;
                    HidePlaylistContext.Visibility = Visibility.Visible;
                    break;
                case WindowState.Maximized: 
                    PlaylistBox.Visibility = Visibility.Visible;
                    PlaylistHidden.Visibility = Visibility.Hidden;
                    HidePlaylistContext.Visibility = Visibility.Visible;
                    FullScreen.Margin = new Thickness(0, 0, 0, 0);
                    break;
            }
        }
        /*----------------------------------------------
         * Get folder, if CurrentCollection != null,
         * get full path as query for getting files
         ----------------------------------------------*/
        private void GetTheMediaFolder(FolderBrowserDialog browser)
        {   

            // A null current item means nothing is playing, so the folder's first entry can start.
            if (myCollectionView.CurrentItem == null)
            {
                VideosDir.Text = browser.SelectedPath;
                _videos.Path = VideosDir.Text;
                myCollectionView.MoveCurrentToFirst();
                if (myCollectionView.CurrentItem != null)
                {   
                    string path = myCollectionView.CurrentItem.ToString();
                    myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                    myMediaElement.Play();
                    _stopped = false;
                }
            }
            else
            {
                // Only the path is assigned here, and playback continues.
                VideosDir.Text = browser.SelectedPath;
                _videos.Path = VideosDir.Text;
            }
        }
                    /*----------------------------------------------
                     * Exit apps
                     ----------------------------------------------*/
        private void Exit_Click(object sender, RoutedEventArgs e)
        {   
            this.Close();
        }
                    /*----------------------------------------------
                     * Show About
                     ----------------------------------------------*/
        private void About_Click(object sender, RoutedEventArgs e)
        {
            RegistryKey keyAbout = Registry.CurrentUser.CreateSubKey("Software\\Rafi Tomas Wenger\\IxdeZa");
            if (keyAbout == null)
            { return; }
            keyAbout.SetValue("AlwaysOnTop", ((this.mainWindow.Topmost == true) ? 1 : 0), RegistryValueKind.DWord);
            if (mainWindow.Topmost == true)
            {
                mainWindow.Topmost = false;
            }
            AboutBox1 window = new AboutBox1();
            window.ShowDialog();
            mainWindow.Topmost = (((int)keyAbout.GetValue("AlwaysOnTop", 0) == 1) ? true : false);
        }
                    /*----------------------------------------------
                     * Show Hidden Playlist
                     ----------------------------------------------*/
        private void DoPlaylistCommand(object sender, ExecutedRoutedEventArgs e)
        {
            switch (PlaylistBox.Visibility)
            {
                case Visibility.Visible:
                    ShowHiddenPlaylist_IfVisible();
                    break;
                default :
                    ShowHiddenPlaylist_IfInvisible();
                    break;
            }
        }
        /// <summary>
        /// Hides the playlist. In a normal window the video gets a right margin of 25, the
        /// narrowest of the layouts, since no panel needs room. Maximized uses zero margins, and
        /// Minimized is left alone.
        /// </summary>
        private void ShowHiddenPlaylist_IfVisible()
        {
            switch (this.WindowState)
            {
                case WindowState.Normal :
                    PlaylistBox.Visibility = Visibility.Hidden;
                    PlaylistHidden.Visibility = Visibility.Visible;
                    HidePlaylistContext.Visibility = Visibility.Hidden;
                    FullScreen.Margin = new Thickness(25, 50, 25, 90);
                    break;
                case WindowState.Maximized:
                    PlaylistBox.Visibility = Visibility.Hidden;
                    PlaylistHidden.Visibility = Visibility.Visible;
                    HidePlaylistContext.Visibility = Visibility.Hidden;
                    FullScreen.Margin = new Thickness(0, 0, 0, 0);
                    break;
                default:
                    
                    break;
            }
        }
        /// <summary>
        /// Shows the playlist. In a normal window the right margin is 248 with the expander open
        /// and 50 with it closed; maximized keeps zero margins.
        /// </summary>
        private void ShowHiddenPlaylist_IfInvisible()
        {
            switch (this.WindowState)
            {
                case WindowState.Normal :
                    
                    PlaylistBox.Visibility = Visibility.Visible;
                    PlaylistHidden.Visibility = Visibility.Hidden;
                    HidePlaylistContext.Visibility = Visibility.Visible;
                    if (myExpander.IsExpanded == true)
                    { FullScreen.Margin = new Thickness(25, 50, 248, 90); }
                    else
                    { FullScreen.Margin = new Thickness(25, 50, 50, 90); }
                    break;
                case WindowState.Maximized:
                    PlaylistBox.Visibility = Visibility.Visible;
                    PlaylistHidden.Visibility = Visibility.Hidden;
                    HidePlaylistContext.Visibility = Visibility.Visible;
                    FullScreen.Margin = new Thickness(0, 0, 0, 0);
                    break;
                default :
                    break;
            }
        }
                    /*----------------------------------------------
                     * Fullscreen command
                     ----------------------------------------------*/
        private void DoFullScreenCommand(object sender, ExecutedRoutedEventArgs e)
        {
            switch (this.WindowState)
            {
                case WindowState.Maximized :

                    if (myExpander.IsExpanded == true)
                    {
                        if (myCollectionView.CurrentItem == null)
                        { FullScreen.Margin = new Thickness(25, 50, 80, 90); }
                        else
                        { FullScreen.Margin = new Thickness(25, 50, 248, 90); }
                    }
                    else
                    { FullScreen.Margin = new Thickness(25, 50, 50, 90); }

                    this.WindowState = WindowState.Normal;

                    PlaylistBox.Visibility = Visibility.Visible;
                    ToolBarMenu.Visibility = Visibility.Visible;

                    PlayerToolMenu.Opacity = 1;

                    PlaylistHidden.Visibility = System.Windows.Visibility.Hidden;
                    HidePlaylistContext.Visibility = System.Windows.Visibility.Visible;
                    FullscreenContextMenu.Visibility = System.Windows.Visibility.Visible;
                    ExitFullScreenContext.Visibility = System.Windows.Visibility.Hidden;

                    ExitContextMenu.Visibility = System.Windows.Visibility.Visible;

                    CloseBar.Visibility = System.Windows.Visibility.Visible;
                    MiniBar.Visibility = System.Windows.Visibility.Visible;
                    MinimizeBar.Visibility = System.Windows.Visibility.Visible;
                    VideoBar.Visibility = System.Windows.Visibility.Visible;

                    VideoLabel.Visibility = System.Windows.Visibility.Hidden;

                    this.WindowStyle = System.Windows.WindowStyle.None;
                    break;
                default :

                    this.WindowState = System.Windows.WindowState.Maximized;

                    PlaylistBox.Visibility = Visibility.Collapsed;
                    ToolBarMenu.Visibility = Visibility.Collapsed;

                    PlayerToolMenu.Opacity = 0;
                    FullScreen.Margin = new Thickness(0, 0, 0, 0);
                    PlaylistHidden.Visibility = System.Windows.Visibility.Visible;
                    HidePlaylistContext.Visibility = System.Windows.Visibility.Collapsed;
                    FullscreenContextMenu.Visibility = System.Windows.Visibility.Collapsed;
                    ExitFullScreenContext.Visibility = System.Windows.Visibility.Visible;

                    ExitContextMenu.Visibility = System.Windows.Visibility.Collapsed;

                    CloseBar.Visibility = System.Windows.Visibility.Collapsed;
                    MiniBar.Visibility = System.Windows.Visibility.Collapsed;
                    MinimizeBar.Visibility = System.Windows.Visibility.Collapsed;
                    VideoBar.Visibility = System.Windows.Visibility.Collapsed;

                    VideoLabel.Visibility = System.Windows.Visibility.Visible;

                    this.WindowStyle = System.Windows.WindowStyle.None;
                    break;
                        
            }
        }
                    /*----------------------------------------------
                     * Load media file
                     ----------------------------------------------*/
        private void DoOpenCommand(object sender, ExecutedRoutedEventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            // One filter entry lists every accepted extension, separated by semicolons.
            fileDialog.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.rmi;*.ram;*.ra;*.qt;*.pls;*.ogm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.mks;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.669;*.aif;*.amf;*.ams;*.au;*.dbm;*.dmf;*.far;*.ifo;*.ims;*.it;*.kar;*.mdl;*.med;*.mod;*.mp2;*.mt2;*.mtm;*.okt;*.ptm;*.s3m;*.snd;*.spx;*.ult;*.umx;*.vcd;*.vob;*.xm;*.dat;*.flv;*.dvr-ms;*.m1v;*.m2v;*.mod;*.mpa;*.mpe;*.ifo;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp;*.mpp;*.mp+;*.ofr;*.ofs;*.wv;*.snd;*.au;*.aif;*.aiff;*.wm;*.wmd";
            fileDialog.Multiselect = true;
            fileDialog.Title = "You can drag files or folder from here";

            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                PrepareOpenFile();

                // Each file is handled on its own, and GetTheOpenFile catches its own errors, so
                // one unreadable file does not stop the others from being added.
                foreach (string file in fileDialog.FileNames)
                {
                    GetTheOpenFile(file);
                }
            }
        }
        /*----------------------------------------------
         * Prepare to get file
         ----------------------------------------------*/
        private void PrepareOpenFile()
        {
            switch (this.WindowState)
            {
                default:
                    if (myExpander.IsExpanded == true)
                    { FullScreen.Margin = new Thickness(25, 50, 248, 90); }
                    else
                    { FullScreen.Margin = new Thickness(25, 50, 50, 90); }
                    PlaylistBox.Visibility = Visibility.Visible;

                    PlaylistHidden.Visibility = Visibility.Hidden;
                    HidePlaylistContext.Visibility = Visibility.Visible;
                    break;
                case WindowState.Maximized:
                    PlaylistBox.Visibility = Visibility.Visible;
                    PlaylistHidden.Visibility = Visibility.Hidden;
                    HidePlaylistContext.Visibility = Visibility.Visible;
                    FullScreen.Margin = new Thickness(0, 0, 0, 0);
                    break;
            }
        }
        /*----------------------------------------------
         * Get file
         ----------------------------------------------*/
        private void GetTheOpenFile(string file)
        {
            try
            {
                if (myCollectionView.CurrentItem == null)
                {
                    FileInfo info = new FileInfo(file);
                    _videos.Add(new Videos(info.FullName, info.Name));

                    // Picks the first entry in title order, which is the new file when the
                    // playlist was empty.
                    myCollectionView.MoveCurrentToFirst();

                    string path = myCollectionView.CurrentItem.ToString();
                    myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                    myMediaElement.Play();
                    _stopped = false;
                }
                else
                {
                    FileInfo info = new FileInfo(file);
                    _videos.Add(new Videos(info.FullName, info.Name));
                }
            }
            catch (Exception exec)
            {
                // The name shown runs from the last backslash, so "C:\Media\a.mp4" appears as
                // "\a.mp4".
                System.Windows.MessageBox.Show("Cannot display the media: " + file.Substring(file.LastIndexOf('\\')) + ". You may not have permission to read the file, or it may be corrupt.\n\nReported error: " + exec.Message, "IxdeZa", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
                    /*----------------------------------------------
                     * Clear playlist
                     ----------------------------------------------*/
        private void DoClearCommand(object sender, ExecutedRoutedEventArgs e)
        {
            _videos.Clear();
            VideosCleared();
        }
        /*----------------------------------------------
         * If playlist cleared
         ----------------------------------------------*/
        private void VideosCleared()
        {
            if (this.WindowState == WindowState.Maximized)
            { FullScreen.Margin = new Thickness(0, 0, 0, 0); }
            else if (myExpander.IsExpanded == true)
            { FullScreen.Margin = new Thickness(25, 50, 80, 90); }
            else
            { FullScreen.Margin = new Thickness(25, 50, 50, 90); }
            PlayButton.Visibility = Visibility.Hidden;
            ResumeButton.Visibility = Visibility.Visible;
        }
                    /*----------------------------------------------
                     * Show About
                     ----------------------------------------------*/
        private void AboutPlayer_Click(object sender, RoutedEventArgs e)
        {
            RegistryKey keyAbout = Registry.CurrentUser.CreateSubKey("Software\\Rafi Tomas Wenger\\IxdeZa");
            if (keyAbout == null)
            { return; }
            keyAbout.SetValue("AlwaysOnTop", ((this.mainWindow.Topmost == true) ? 1 : 0), RegistryValueKind.DWord);
            if (mainWindow.Topmost == true)
            {
                mainWindow.Topmost = false;
            }
            AboutBox1 window = new AboutBox1();
            window.ShowDialog();
            mainWindow.Topmost = (((int)keyAbout.GetValue("AlwaysOnTop", 0) == 1) ? true : false);
        }
                    /*----------------------------------------------
                     * Show Donate
                     ----------------------------------------------*/
        private void Donate_Click(object sender, RoutedEventArgs e)
        {
            RegistryKey keyDonate = Registry.CurrentUser.CreateSubKey("Software\\Rafi Tomas Wenger\\IxdeZa");
            if (keyDonate == null)
            { return; }
            keyDonate.SetValue("AlwaysOnTop", ((this.mainWindow.Topmost == true) ? 1 : 0), RegistryValueKind.DWord);
            if (mainWindow.Topmost == true)
            { 
                mainWindow.Topmost = false;
            }
            donate window = new donate();
            window.ShowDialog();
            mainWindow.Topmost = (((int)keyDonate.GetValue("AlwaysOnTop", 0) == 1) ? true : false);
        }
                    /*----------------------------------------------
                     * Check for updates
                     ----------------------------------------------*/
        private void CheckUpdatesCommand(object sender, RoutedEventArgs e)
        {
            Process.Start("www.vendor.example/?q=updates");          
        }
                    /*----------------------------------------------
                     * Enabled&disabled
                     ----------------------------------------------*/
        private void PlayButtonEnabled_Click(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (PlayButton.IsEnabled == false)
            { PlayButton.Opacity = .7; }
            else
            { PlayButton.Opacity = 1; }
        }

        private void ResumeButtonEnabled_Click(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (ResumeButton.IsEnabled == false)
            { ResumeButton.Opacity = .7; }
            else
            { ResumeButton.Opacity = 1; }
        }

        private void PauseButtonEnabled_Click(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (PauseButton.IsEnabled == false)
            { PauseButton.Opacity = .7; }
            else
            { PauseButton.Opacity = 1; }
        }

        private void StopButtonEnabled_Click(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StopButton.IsEnabled == false)
            { StopButton.Opacity = .7; }
            else
            { StopButton.Opacity = 1; }
        }
                    /*----------------------------------------------
                     * Drag and Drop file/folder to this window to 
                     * get it playing
                     ----------------------------------------------*/
        private void WindowDragDrop(object sender, System.Windows.DragEventArgs e)
        {
            // The drop is marked handled before the data check, so no other element gets it even
            // when it holds no files.
            e.Handled = true;
            if (e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop, true))
            {   PrepareOpenFolder();
                PrepareGetFileFolder(e);
            }
        }
        /*----------------------------------------------
         * Prepare to get file and folder
         ----------------------------------------------*/
        private void PrepareGetFileFolder(System.Windows.DragEventArgs e)
        {   
            foreach (string file in e.Data.GetData(DataFormats.FileDrop, true) as string[])
            {   FileInfo info = new FileInfo(file);
                // FileInfo.Exists is false for a directory, so folders, and any path that no
                // longer exists, go to GetTheFolderDroped.
                if (info.Exists)
                {   GetTheFileDroped(file, info);
                }
                else 
                {   GetTheFolderDroped(file);  
                }
            }
        }
        /*----------------------------------------------
         * Get file drag drop
         ----------------------------------------------*/
        private void GetTheFileDroped(string file, FileInfo info)
        {
            try
            {
                if (myCollectionView.CurrentItem == null)
                {
                    _videos.Add(new Videos(info.FullName, info.Name));

                    myCollectionView.MoveCurrentToFirst();

                    string path = myCollectionView.CurrentItem.ToString();
                    myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                    myMediaElement.Play();
                    _stopped = false;
                }
                else
                {   _videos.Add(new Videos(info.FullName, info.Name));
                }
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show("Cannot display the image: " + file.Substring(file.LastIndexOf('\\')) + ". You may not have permission to read the file, or it may be corrupt.\n\nReported error: " + e.Message);
            }
        }
        /*----------------------------------------------
         * Get folder drag drop
         ----------------------------------------------*/
        private void GetTheFolderDroped(string file)
        {
            if (myCollectionView.CurrentItem == null)
            {
                VideosDir.Text = file;
                _videos.Path = VideosDir.Text;
                myCollectionView.MoveCurrentToFirst();
                if (myCollectionView.CurrentItem != null)
                {   string path = myCollectionView.CurrentItem.ToString();
                    myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                    myMediaElement.Play();
                    _stopped = false;
                    // Applies the slider volume again after the new source has been set.
                    this.InitializePropertyValues();
                }
                else
                {   myMediaElement.Source = null;   }
            }
            else
            {
                VideosDir.Text = file;
                _videos.Path = VideosDir.Text;
                this.InitializePropertyValues();
            }
        }
                    /*----------------------------------------------
                     * Drag and over the player when draging files and
                     * folder through player window
                     ----------------------------------------------*/
        private void WindowDrag(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent("FileDrop"))
                e.Effects = System.Windows.DragDropEffects.All;
        }
                    /*----------------------------------------------
                     * Application closing event, saving setting
                     ----------------------------------------------*/
        private void WindowClosed(object sender, EventArgs e)
        {   
            SaveSetting();
        }
                    /*----------------------------------------------
                     * Save setting
                     ----------------------------------------------*/
        private void SaveSetting()
        {
            RegistryKey keyLanlavioClose = Registry.CurrentUser.CreateSubKey("Software\\Rafi Tomas Wenger\\IxdeZa");
            if (keyLanlavioClose == null)
            { return; }

            // Bounds are written only in the Normal state, so a window closed maximized or
            // minimized keeps the last normal position and size for the next start.
            switch (this.Visibility)
            {
                case Visibility.Visible :
                    switch (this.WindowState)
                    {
                        case WindowState.Normal:
                            // Position and size are doubles stored as DWORDs, so only whole
                            // device-independent units survive.
                            keyLanlavioClose.SetValue("iWindowPosX", mainWindow.Left, RegistryValueKind.DWord);
                            keyLanlavioClose.SetValue("iWindowPosY", mainWindow.Top, RegistryValueKind.DWord);
                            keyLanlavioClose.SetValue("iWindowPosDX", mainWindow.ActualWidth, RegistryValueKind.DWord);
                            keyLanlavioClose.SetValue("iWindowPosDY", mainWindow.ActualHeight, RegistryValueKind.DWord);
                            keyLanlavioClose.SetValue("iVolume", volumeValue.Text, RegistryValueKind.String);
                            keyLanlavioClose.SetValue("AlwaysOnTop", ((this.mainWindow.Topmost == true) ? 1 : 0), RegistryValueKind.DWord);
                            break;
                        case WindowState.Maximized:
                            keyLanlavioClose.SetValue("iVolume", volumeValue.Text, RegistryValueKind.String);
                            keyLanlavioClose.SetValue("AlwaysOnTop", ((this.mainWindow.Topmost == true) ? 1 : 0), RegistryValueKind.DWord);
                            break;
                        case WindowState.Minimized:
                            keyLanlavioClose.SetValue("iVolume", volumeValue.Text, RegistryValueKind.String);
                            keyLanlavioClose.SetValue("AlwaysOnTop", ((this.mainWindow.Topmost == true) ? 1 : 0), RegistryValueKind.DWord);
                            break;
                    }
                    break;
                default :
                    break;
            }
        }
                    /*----------------------------------------------
                     * Load setting
                     ----------------------------------------------*/
        private void LoadSetting()
        {
            string os = Assembly.GetExecutingAssembly().Location;
            double volume = this.VolumeSlider.Value;
                    
            RegistryKey keyLanlavioOpen = Registry.CurrentUser.CreateSubKey("Software\\Rafi Tomas Wenger\\IxdeZa");
            if (keyLanlavioOpen == null)
            { return; }
            // Writes the assembly path plus .ico, as in ...\IxdeZa.exe.ico. Mini_Click
            // overwrites this value before PrepareNotifyIcon reads it.
            keyLanlavioOpen.SetValue("NotifyIcon", os + ".ico", RegistryValueKind.String);
            // On first run the window opens at 248, 230 with a size of 650 × 515. The int casts
            // depend on SaveSetting having stored these values as DWORDs.
            mainWindow.Left = (int)keyLanlavioOpen.GetValue("iWindowPosX", 248);
            mainWindow.Top = (int)keyLanlavioOpen.GetValue("iWindowPosY", 230);
            mainWindow.Width = (int)keyLanlavioOpen.GetValue("iWindowPosDX", 650);
            mainWindow.Height = (int)keyLanlavioOpen.GetValue("iWindowPosDY", 515);
            // Volume is kept as text, defaulting to "0.5", halfway along MediaElement's 0 to 1
            // range.
            volumeValue.Text = (string)keyLanlavioOpen.GetValue("iVolume", "0.5");
            // Stored 1 means on top, and anything else means not on top.
            mainWindow.Topmost = (((int)keyLanlavioOpen.GetValue("AlwaysOnTop", 0) == 1) ? true : false);
            SetAlwaysOnTop();
        }
        /// <summary>
        /// Makes the menu check mark match Topmost after it has been loaded.
        /// </summary>
        private void SetAlwaysOnTop()
        {
            if (mainWindow.Topmost == true)
            {
                OnTopMenu.IsChecked = true; 
            }
            else 
            {
                OnTopMenu.IsChecked = false;
            }                
        }
                    /*----------------------------------------------
                     * Expander Event
                     * 
                     * if state is collapsed margin is ...,
                     * if state is normal margin is ...
                     ----------------------------------------------*/
        private void ExpanderCollaps_Click(object sender, RoutedEventArgs e)
        {
            if (myExpander.IsExpanded == false)
            { ExpanderCollapsed(); }
        }
        /*----------------------------------------------
         * When Expander collapsed
         ----------------------------------------------*/
        private void ExpanderCollapsed()
        {   switch (this.WindowState)
            {
                case WindowState.Normal:
                    ExpanderCollapsed_InNormal();
                    break;
                case WindowState.Maximized:
                    ExpanderCollapsed_InMaximize();
                    break;
                default:
                    break;
            }
        }
        /*----------------------------------------------
         * When Expander collapsed in NormalState
         ----------------------------------------------*/
        private void ExpanderCollapsed_InNormal()
        {
            if (myExpander.IsExpanded == false)
            { FullScreen.Margin = new Thickness(25, 50, 50, 90); }
            else
            { FullScreen.Margin = new Thickness(25, 50, 248, 90); }
        }
        /*----------------------------------------------
         * When Expander collapsed in MaximizeState
         ----------------------------------------------*/
        private void ExpanderCollapsed_InMaximize()
        {
            if (myExpander.IsExpanded == false)
            { FullScreen.Margin = new Thickness(0, 0, 0, 0); }
            else
            { FullScreen.Margin = new Thickness(0, 0, 0, 0); }
        }
                    /*----------------------------------------------
                     * Expander Expan
                     ----------------------------------------------*/
        private void ExpanderExpanded_Click(object sender, RoutedEventArgs e)
        {
            if (myExpander.IsExpanded == true)
            { ExpanderExpanded(); }
        }
        /*----------------------------------------------
         * When Expander expanded
         ----------------------------------------------*/
        private void ExpanderExpanded()
        {   
            switch (this.WindowState)
            {
                case WindowState.Normal:
                    Expanded_InNormal();
                    break;
                case WindowState.Maximized:
                    Expanded_InMaximize();
                    break;
                default:
                    break;
            }
        }
        /*----------------------------------------------
         * When Expander expanded in Normal State
         ----------------------------------------------*/
        private void Expanded_InNormal()
        {
            if (myExpander.IsExpanded == true)
            {
                if (myCollectionView.CurrentItem == null)
                { FullScreen.Margin = new Thickness(25, 50, 80, 90); }
                else
                { FullScreen.Margin = new Thickness(25, 50, 248, 90); }
            }
            else
            { FullScreen.Margin = new Thickness(25, 50, 50, 90); }
        }
        /*----------------------------------------------
         * When Expander expanded in Maximize State
         ----------------------------------------------*/
        private void Expanded_InMaximize()
        {
            if (myExpander.IsExpanded == false)
            { FullScreen.Margin = new Thickness(0, 0, 0, 0); }
            else
            { FullScreen.Margin = new Thickness(0, 0, 0, 0); }
        }
                    /*----------------------------------------------
                     * On top menu
                     ----------------------------------------------*/
        private void OnTopMenu_Click(object sender, RoutedEventArgs e)
        {
            if (OnTopMenu.IsChecked == true)
            {   this.Topmost = true; }
            else
            {   this.Topmost = false; }                 
        }
                    /*----------------------------------------------
                     * Command built in operation
                     ----------------------------------------------*/
        private void DoDecreaseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            myExpander.IsExpanded = true;
        }
        private void DoIncreaseCommand(object sender, ExecutedRoutedEventArgs e)
        {   myExpander.IsExpanded = false;
        }
        /// <summary>
        /// Pages the scroll viewer one viewport up; the handler below pages it down.
        /// </summary>
        private void DoScrollUpCommand(object sender, ExecutedRoutedEventArgs e)
        {   myScrollViewer.PageUp();
        }
        private void DoScrollDownCommand(object sender, ExecutedRoutedEventArgs e)
        {   myScrollViewer.PageDown();
        }
                    /*----------------------------------------------
                     * Sizing Changed
                     ----------------------------------------------*/
        private void SizeChangedCommand(object sender, System.Windows.SizeChangedEventArgs e)
        {
            switch (this.Visibility)
            {
                case Visibility.Visible :
                    switch (this.WindowState)
                    {
                        case WindowState.Normal :
                            if (myExpander.IsExpanded == true)
                            {
                                // Uses the list's item count, not the current item, so a non-empty
                                // playlist with nothing selected still gets the 248 margin.
                                if (VideosListBox.Items.Count == 0)
                                {
                                    FullScreen.Margin = new Thickness(25, 50, 80, 90);
                                }
                                else
                                {
                                    FullScreen.Margin = new Thickness(25, 50, 248, 90);
                                }
                            }
                            else
                            {
                                FullScreen.Margin = new Thickness(25, 50, 50, 90);
                            }

                            // Assigning the state the window is already in does not change it.
                            this.WindowState = WindowState.Normal;

                            PlaylistBox.Visibility = Visibility.Visible;
                            ToolBarMenu.Visibility = Visibility.Visible;

                            PlayerToolMenu.Opacity = 1;
                            PlaylistHidden.Visibility = Visibility.Hidden;
                            HidePlaylistContext.Visibility = Visibility.Visible;
                            FullscreenContextMenu.Visibility = Visibility.Visible;
                            ExitFullScreenContext.Visibility = Visibility.Hidden;

                            ExitContextMenu.Visibility = Visibility.Visible;

                            CloseBar.Visibility = Visibility.Visible;
                            MiniBar.Visibility = Visibility.Visible;
                            MinimizeBar.Visibility = Visibility.Visible;
                            VideoBar.Visibility = Visibility.Visible;

                            VideoLabel.Visibility = Visibility.Hidden;

                            this.WindowStyle = WindowStyle.None;
                            break;
                        case WindowState.Maximized:

                            this.WindowState = WindowState.Maximized;
                            PlaylistBox.Visibility = Visibility.Collapsed;
                            ToolBarMenu.Visibility = Visibility.Collapsed;

                            PlayerToolMenu.Opacity = 0;
                            FullScreen.Margin = new Thickness(0, 0, 0, 0);
                            PlaylistHidden.Visibility = Visibility.Visible;
                            HidePlaylistContext.Visibility = Visibility.Collapsed;
                            FullscreenContextMenu.Visibility = Visibility.Collapsed;
                            ExitFullScreenContext.Visibility = Visibility.Visible;

                            ExitContextMenu.Visibility = Visibility.Collapsed;

                            CloseBar.Visibility = Visibility.Collapsed;
                            MiniBar.Visibility = Visibility.Collapsed;
                            MinimizeBar.Visibility = Visibility.Collapsed;
                            VideoBar.Visibility = Visibility.Collapsed;

                            VideoLabel.Visibility = Visibility.Visible;

                            this.WindowStyle = WindowStyle.None;
                            break;
                    }
                    break;
                default :
                    break;
            }
        }
                    /*----------------------------------------------
                     * WindowMinimize state
                     ----------------------------------------------*/
        private void Minimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }
                    /*----------------------------------------------
                     * Player tool
                     ----------------------------------------------*/
        private void ShowPlayerTool(object sender, MouseEventArgs e)
        {
            switch (this.Visibility)
            {
                case Visibility.Visible :
                    switch (this.WindowState)
                    {
                        case WindowState.Normal:
                            PlayerToolMenu.Opacity = 1;
                            myMediaElement.Cursor = System.Windows.Input.Cursors.Arrow;
                            break;
                        case WindowState.Maximized:
                            PlayerToolMenu.Opacity = 1;
                            myMediaElement.Cursor = System.Windows.Input.Cursors.None;
                            break;
                        default:
                            break;
                    }
                    break;
                default :
                    break;
            }
        }
        /// <summary>
        /// Hides the tool menu only when maximized, so the video is left uncovered; a normal window
        /// keeps it visible.
        /// </summary>
        private void HidePlayerTool(object sender, MouseEventArgs e)
        {   switch (this.Visibility)
            {
                case Visibility.Visible :
                    switch (this.WindowState)
                    {
                        case WindowState.Normal:
                            PlayerToolMenu.Opacity = 1;
                            myMediaElement.Cursor = System.Windows.Input.Cursors.Arrow;
                            break;
                        case WindowState.Maximized:
                            PlayerToolMenu.Opacity = 0;
                            myMediaElement.Cursor = System.Windows.Input.Cursors.None;
                            break;
                        default:
                            break;
                    }
                    break;
                default :
                    break;
            }
        }
        /*----------------------------------------------
         * mouse enter/leave
         ----------------------------------------------*/
        private void MouseEnter_Window(object sender, MouseEventArgs e)
        {
            switch (this.Visibility)
            {
                case Visibility.Visible :
                    switch (this.WindowState)
                    {
                        case WindowState.Normal:
                            PlayerToolMenu.Opacity = 1;
                            myMediaElement.Cursor = System.Windows.Input.Cursors.Arrow;
                            break;
                        case WindowState.Maximized:
                            PlayerToolMenu.Opacity = 1;
                            myMediaElement.Cursor = System.Windows.Input.Cursors.None;                            
                            break;
                        default:
                            break;
                    }
                    break;
                default :
                    break;
            }
        }
        /// <summary>
        /// Unlike HidePlayerTool, leaving the window keeps the tool menu visible in both states.
        /// </summary>
        private void MouseLeave_Window(object sender, MouseEventArgs e)
        {
            switch (this.Visibility)
            {
                case Visibility.Visible :
                    switch (this.WindowState)
                    {
                        case WindowState.Normal:
                            PlayerToolMenu.Opacity = 1;
                            myMediaElement.Cursor = System.Windows.Input.Cursors.Arrow;
                            break;
                        case WindowState.Maximized:
                            PlayerToolMenu.Opacity = 1;
                            myMediaElement.Cursor = System.Windows.Input.Cursors.None;
                            break;
                        default:
                            break;
                    }
                    break;
                default :
                    break;
            }
        }
                    /*----------------------------------------------
                     * Registration Event
                     ----------------------------------------------*/
        private void RegistrationCommand(object sender, RoutedEventArgs e)
        {
            RegistryKey keyReg = Registry.CurrentUser.CreateSubKey("Software\\Rafi Tomas Wenger\\IxdeZa");
            if (keyReg == null)
            { return; }
            keyReg.SetValue("AlwaysOnTop", ((this.mainWindow.Topmost == true) ? 1 : 0), RegistryValueKind.DWord);
            if (mainWindow.Topmost == true)
            {
                mainWindow.Topmost = false;
            }
            EnterWindow window = new EnterWindow();
            window.ShowDialog();
            mainWindow.Topmost = (((int)keyReg.GetValue("AlwaysOnTop", 0) == 1) ? true : false);
        }
                    /*----------------------------------------------
                     * Help Command
                     ----------------------------------------------*/
        private void DoHelpCommand(object sender, ExecutedRoutedEventArgs e)
        {
            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            // Cutting the location at its last backslash leaves the folder, so "C:\App\IxdeZa.exe"
            // gives "C:\App\LanlavioLibrary.chm".
            string file = System.IO.Path.Combine(thisExe.Location.Remove(thisExe.Location.LastIndexOf('\\')), "LanlavioLibrary.chm");

            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
            else
            {
                System.Windows.MessageBox.Show("Cannot locate component. Reinstall the software may can fix this problems.", "Lanlavio Studio", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
                    /*----------------------------------------------
                     * On Tray
                     ----------------------------------------------*/
        private void Mini_Click(object sender, RoutedEventArgs e)
        {            
            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            string file = System.IO.Path.Combine(thisExe.Location.Remove(thisExe.Location.LastIndexOf('\\')), "Data/IxdeZa.ico");

            RegistryKey keyMini = Registry.CurrentUser.CreateSubKey("Software\\Rafi Tomas Wenger\\IxdeZa");
            if (keyMini == null)
            { return; }
            // PrepareNotifyIcon reads the icon path back from this value, so the write has to come
            // first; it replaces the path LoadSetting wrote.
            keyMini.SetValue("NotifyIcon", file, RegistryValueKind.String);

            PrepareNotifyIcon(keyMini);
            mainWindow.Hide();
        }
        /*----------------------------------------------
         * Prepare notify icon
         ----------------------------------------------*/
        private void PrepareNotifyIcon(RegistryKey key)
        {
            ContextMenuStrip cMenu = SetTheContextMenu_InTrayMode();
            string myIcon = (string)key.GetValue("NotifyIcon");
            SetTheComponent_NotifyIcon(cMenu, myIcon);            
        }
        /*----------------------------------------------
         * Set the component
         ----------------------------------------------*/
        private void SetTheComponent_NotifyIcon(ContextMenuStrip cMenu, string myIcon)
        {
            WindowState = WindowState.Minimized;
            notifyIcon = new NotifyIcon();
            notifyIcon.BalloonTipText = "IxdeZa";
            notifyIcon.Text = "IxdeZa";
            // System.Drawing.Icon throws if the file does not exist or is not an icon, so the path
            // saved by Mini_Click must point to a real file.
            notifyIcon.Icon = new System.Drawing.Icon(myIcon);
            notifyIcon.Visible = true;
            notifyIcon.ContextMenuStrip = cMenu;
            // A double-click restores the window only when it is minimized; see
            // notifyIcon_DoubleClick.
            notifyIcon.DoubleClick += new EventHandler(notifyIcon_DoubleClick);
        }
        /*----------------------------------------------
         * Set the ContextMenu in TrayMode
         ----------------------------------------------*/
        private ContextMenuStrip SetTheContextMenu_InTrayMode()
        {
            ContextMenuStrip cMenu = new ContextMenuStrip();
            ToolStripMenuItem itemA;
            itemA = new ToolStripMenuItem();
            itemA.Text = "Restore";
            cMenu.Items.Add(itemA);
            itemA.Click += new System.EventHandler(mih_Click);

            ToolStripSeparator itemS1 = new ToolStripSeparator(); 
            cMenu.Items.Add(itemS1);

            ToolStripMenuItem itemB;
            itemB = new ToolStripMenuItem();
            itemB.Text = "Add File(s)";
            cMenu.Items.Add(itemB);
            itemB.Click += new System.EventHandler(mia_Click);

            ToolStripMenuItem itemC;
            itemC = new ToolStripMenuItem();
            itemC.Text = "Playlist from Folder";
            cMenu.Items.Add(itemC);
            itemC.Click += new System.EventHandler(mib_Click);

            ToolStripMenuItem itemD;
            itemD = new ToolStripMenuItem();
            itemD.Text = "Clear Playlist";
            cMenu.Items.Add(itemD);
            itemD.Click += new System.EventHandler(mii_Click);

            ToolStripSeparator itemS2 = new ToolStripSeparator();
            cMenu.Items.Add(itemS2);

            ToolStripMenuItem itemE;
            itemE = new ToolStripMenuItem();
            itemE.Text = "Play Previous";
            cMenu.Items.Add(itemE);
            itemE.Click += new System.EventHandler(mif_Click);

            ToolStripMenuItem itemF;
            itemF = new ToolStripMenuItem();
            itemF.Text = "Play Next";
            cMenu.Items.Add(itemF);
            itemF.Click += new System.EventHandler(mig_Click);

            ToolStripSeparator itemS3 = new ToolStripSeparator();
            cMenu.Items.Add(itemS3);

            ToolStripMenuItem itemG;
            itemG = new ToolStripMenuItem();
            itemG.Text = "Check for Updates";
            cMenu.Items.Add(itemG);
            itemG.Click += new System.EventHandler(mie_Click);

            ToolStripMenuItem itemH;
            itemH = new ToolStripMenuItem();
            itemH.Text = "About IxdeZa";
            cMenu.Items.Add(itemH);
            itemH.Click += new System.EventHandler(mid_Click);

            ToolStripSeparator itemS4 = new ToolStripSeparator();
            cMenu.Items.Add(itemS4);

            ToolStripMenuItem itemI;
            itemI = new ToolStripMenuItem();
            itemI.Text = "Exit Player";
            cMenu.Items.Add(itemI);
            itemI.Click += new System.EventHandler(mic_Click);

            return cMenu;
        }
                    /*----------------------------------------------
                     * Event Double Click in TrayMode
                     ----------------------------------------------*/
        private void notifyIcon_DoubleClick(Object Sender, EventArgs e)
        {
            if (this.WindowState == WindowState.Minimized)
            {                
                mainWindow.Show();
                this.WindowState = WindowState.Normal;
                notifyIcon.Visible = false;
            }
        }
                    /*----------------------------------------------
                     * Event when tray mode
                     * add file
                     ----------------------------------------------*/
        private void mia_Click(object sender, EventArgs e)
        {
            PrepareOpenFile_InTrayMode();

            PlaylistBox.Visibility = Visibility.Visible;
            PlaylistHidden.Visibility = Visibility.Hidden;
            HidePlaylistContext.Visibility = Visibility.Visible;

            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.rmi;*.ram;*.ra;*.qt;*.pls;*.ogm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.mks;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.669;*.aif;*.amf;*.ams;*.au;*.dbm;*.dmf;*.far;*.ifo;*.ims;*.it;*.kar;*.mdl;*.med;*.mod;*.mp2;*.mt2;*.mtm;*.okt;*.ptm;*.s3m;*.snd;*.spx;*.ult;*.umx;*.vcd;*.vob;*.xm;*.dat;*.flv;*.dvr-ms;*.m1v;*.m2v;*.mod;*.mpa;*.mpe;*.ifo;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp;*.mpp;*.mp+;*.ofr;*.ofs;*.wv;*.snd;*.au;*.aif;*.aiff;*.wm;*.wmd";
            fileDialog.Multiselect = true;

            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {   GetFileOpen_InTrayMode(fileDialog);
            }
        }
        /*----------------------------------------------
         * Prepare to get file in trayMode
         ----------------------------------------------*/
        private void PrepareOpenFile_InTrayMode()
        {
            switch (this.WindowState)
            {
                case WindowState.Maximized:
                    PlaylistBox.Visibility = Visibility.Visible;
                    PlaylistHidden.Visibility = Visibility.Hidden;
                    HidePlaylistContext.Visibility = Visibility.Visible;
                    FullScreen.Margin = new Thickness(0, 0, 0, 0);
                    break;
                default:
                    if (myExpander.IsExpanded == true)
                    { FullScreen.Margin = new Thickness(25, 50, 248, 90); }
                    else
                    { FullScreen.Margin = new Thickness(25, 50, 50, 90); }
                    PlaylistBox.Visibility = Visibility.Visible;

                    PlaylistHidden.Visibility = Visibility.Hidden;
                    HidePlaylistContext.Visibility = Visibility.Visible;
                    break;
            }
        }
        /*----------------------------------------------
         * Get file in trayMode
         ----------------------------------------------*/
        private void GetFileOpen_InTrayMode(OpenFileDialog openDlg)
        {
            foreach (string file in openDlg.FileNames)
            {
                try
                {
                    if (myCollectionView.CurrentItem == null)
                    {
                        FileInfo info = new FileInfo(file);
                        _videos.Add(new Videos(info.FullName, info.Name));

                        myCollectionView.MoveCurrentToFirst();

                        string path = myCollectionView.CurrentItem.ToString();
                        myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                        myMediaElement.Play();
                        _stopped = false;
                    }
                    else
                    {
                        FileInfo info = new FileInfo(file);
                        _videos.Add(new Videos(info.FullName, info.Name));
                    }
                }
                catch (Exception exec)
                {
                    System.Windows.MessageBox.Show("Cannot display the media: " + file.Substring(file.LastIndexOf('\\')) + ". You may not have permission to read the file, or it may be corrupt.\n\nReported error: " + exec.Message);
                }
            }
        }
                    /*----------------------------------------------
                     * Event when trying browse
                     ----------------------------------------------*/
        private void mib_Click(object sender, EventArgs e)
        {
            PrepareOpenFolder_InTrayMode();
            FolderBrowserDialog browse = new FolderBrowserDialog();
            browse.ShowNewFolderButton = false;
            browse.RootFolder = Environment.SpecialFolder.MyComputer;

            if (browse.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {   GetFolder_InTrayMode(browse);
            }
        }
        /*----------------------------------------------
         * Prepare to get file in trayMode
         ----------------------------------------------*/
        private void PrepareOpenFolder_InTrayMode()
        {
            switch (this.WindowState)
            {
                case WindowState.Maximized :
                    PlaylistBox.Visibility = Visibility.Visible;
                    PlaylistHidden.Visibility = Visibility.Hidden;
                    HidePlaylistContext.Visibility = Visibility.Visible;
                    FullScreen.Margin = new Thickness(0, 0, 0, 0);
                    break;
                default :
                    if (myExpander.IsExpanded == true)
                    { FullScreen.Margin = new Thickness(25, 50, 248, 90); }
                    else
                    { FullScreen.Margin = new Thickness(25, 50, 50, 90); }
                    PlaylistBox.Visibility = Visibility.Visible;

                    PlaylistHidden.Visibility = Visibility.Hidden;
                    HidePlaylistContext.Visibility = Visibility.Visible;
                    break;
            }
        }
        /*----------------------------------------------
         * Get folder in trayMode
         ----------------------------------------------*/
        private void GetFolder_InTrayMode(FolderBrowserDialog browser)
        {   
            if (myCollectionView.CurrentItem == null)
            {
                VideosDir.Text = browser.SelectedPath;
                _videos.Path = VideosDir.Text;
                myCollectionView.MoveCurrentToFirst();
                if (myCollectionView.CurrentItem != null)
                {   
                    string path = myCollectionView.CurrentItem.ToString();
                    myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                    myMediaElement.Play();
                    _stopped = false;
                }
            }
            else
            {
                VideosDir.Text = browser.SelectedPath;
                _videos.Path = VideosDir.Text;
            }
        }
                    /*----------------------------------------------
                     * Exit application in trayMode
                     ----------------------------------------------*/
        private void mic_Click(Object Sender, EventArgs e)
        {
            mainWindow.Show();
            this.WindowState = WindowState.Normal;
            notifyIcon.Visible = false;
            this.Close();
        }
                    /*----------------------------------------------
                     * Event when open about box in trayMode
                     ----------------------------------------------*/
        private void mid_Click(Object Sender, EventArgs e)
        {
            RegistryKey keyAbout = Registry.CurrentUser.CreateSubKey("Software\\Rafi Tomas Wenger\\IxdeZa");
            if (keyAbout == null)
            { return; }
            keyAbout.SetValue("AlwaysOnTop", ((this.mainWindow.Topmost == true) ? 1 : 0), RegistryValueKind.DWord);
            if (mainWindow.Topmost == true)
            {
                mainWindow.Topmost = false;
            }
            AboutBox1 window = new AboutBox1();
            window.ShowDialog();
            mainWindow.Topmost = (((int)keyAbout.GetValue("AlwaysOnTop", 0) == 1) ? true : false);
        }
                    /*----------------------------------------------
                     * Event to show updates
                     ----------------------------------------------*/
        private void mie_Click(object Sender, EventArgs e)
        {
            Process.Start("www.vendor.example");
        }
                    /*----------------------------------------------
                     * Previous
                     ----------------------------------------------*/
        private void mif_Click(Object Sender, EventArgs e)
        {
            myCollectionView.MoveCurrentToPrevious();
            PlayButton.IsEnabled = false;
            StopButton.IsEnabled = false;
            PauseButton.IsEnabled = false;

            if (myCollectionView.CurrentItem != null)
            {   myMediaElement.Source = null;
                string path = myCollectionView.CurrentItem.ToString();
                myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                // The new entry plays unless the player was stopped; LoadedBehavior is Manual, so it
                // would otherwise keep a Pause.
                if (_stopped == false)
                { myMediaElement.Play(); }
            }
            else
            {   myMediaElement.Source = null;
                myCollectionView.MoveCurrentToLast();

                if (myCollectionView.CurrentItem != null)
                {                    
                    string path = myCollectionView.CurrentItem.ToString();
                    myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                    if (_stopped == false)
                    { myMediaElement.Play(); }
                }
                else
                {
                    myMediaElement.Stop();
                    timer.Stop();
                }
            }
        }
                    /*----------------------------------------------
                     * Next
                     ----------------------------------------------*/
        private void mig_Click(Object Sender, EventArgs e)
        {
            myCollectionView.MoveCurrentToNext();
            PlayButton.IsEnabled = false;
            StopButton.IsEnabled = false;
            PauseButton.IsEnabled = false;

            if (myCollectionView.CurrentItem != null)
            {
                myMediaElement.Source = null;
                string path = myCollectionView.CurrentItem.ToString();
                myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                // The new entry plays unless the player was stopped; LoadedBehavior is Manual, so it
                // would otherwise keep a Pause.
                if (_stopped == false)
                { myMediaElement.Play(); }
            }
            else
            {   myMediaElement.Source = null;

                myCollectionView.MoveCurrentToFirst();

                if (myCollectionView.CurrentItem != null)
                {                    
                    string path = myCollectionView.CurrentItem.ToString();
                    myMediaElement.Source = new System.Uri(path, System.UriKind.RelativeOrAbsolute);
                    if (_stopped == false)
                    { myMediaElement.Play(); }
                }
                else
                {   
                    myMediaElement.Stop();
                    timer.Stop();
                }
            }
        }
                    /*----------------------------------------------
                     * Restore application
                     ----------------------------------------------*/
        private void mih_Click(Object Sender, EventArgs e)
        {   
            mainWindow.Show();
            this.WindowState = WindowState.Normal;
            notifyIcon.Visible = false;
        }
                    /*----------------------------------------------
                     * Clear playlist in trayMode
                     ----------------------------------------------*/
        private void mii_Click(Object Sender, EventArgs e)
        {
            _videos.Clear();   
            VideosCleared_InTrayMode();
        }
        /*----------------------------------------------
         * Videos Cleared in trayMode
         ----------------------------------------------*/
        private void VideosCleared_InTrayMode()
        {
            if (this.WindowState == WindowState.Maximized)
            { FullScreen.Margin = new Thickness(0, 0, 0, 0); }
            else if (myExpander.IsExpanded == true)
            { FullScreen.Margin = new Thickness(25, 50, 80, 90); }
            else
            { FullScreen.Margin = new Thickness(25, 50, 50, 90); }
            PlayButton.Visibility = Visibility.Hidden;
            ResumeButton.Visibility = Visibility.Visible;
        }
    }
}
