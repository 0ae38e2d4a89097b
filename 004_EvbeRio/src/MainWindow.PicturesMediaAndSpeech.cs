/*
 * Lets the user load media and image files into the window's MediaElement and Image controls, read
 * aloud or record the text of the document in _docReader, and print, preview or format that
 * document. Each media picker first reads the element's current Source through a matching GetOld*
 * helper, then gets the new path from SetMediaDirectory, and passes the old file name to
 * DeleteMedia when the names differ. The speech handlers share the _speechSynth field.
 * InitializePropertyValues replaces that field with a new instance and wires it to the volume and
 * speed sliders. Printing and the speak option read and write values under one registry key in the
 * current-user hive, and most handlers swallow exceptions, so a failed step shows no error.
 */
namespace EvbeRio
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Shapes;
    using System.Windows.Documents;
    using System.Windows.Media.Imaging;
    using System.Windows.Ink;
    using System.Windows.Automation;
    using System.Windows.Threading;
    using System.Printing;
    using System.IO;
    using System.IO.Packaging;
    using System.Windows.Xps.Packaging;
    using System.Windows.Xps.Serialization;
    using Microsoft.Win32;
    using System.Speech.Synthesis;
    using System.Windows.Markup;
    using System.Data;

    using System.IO.Compression;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Video Process

        /// <summary>
        /// Replaces the media in mediaImage with a file the user picks. The old file name is the
        /// text after the last '/' of the current source: a source ending in "/media/clip.wmv"
        /// gives "clip.wmv". When there is no source, LastIndexOf returns -1, the index becomes 0
        /// and the whole (empty) string is taken. Cancelling the dialog changes nothing.
        /// </summary>
        void GetMediaImage(MediaElement mediaImage)
        {
            string oldMedia = "";
            string mtitle = "";
            // GetOldMediaImage always returns mtitle as an empty string, so the name is rebuilt
            // from oldMedia on the next two lines.
            GetOldMediaImage(mediaImage, out oldMedia, out mtitle);
            int indx = oldMedia.LastIndexOf('/') + 1;
            mtitle = oldMedia.Substring(indx);
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";
            if (dlg.ShowDialog() == true)
            {
                // The chosen path is copied into a TextBox that is created here and never added to
                // the window; only its Text is tested below.
                TextBox txt = new TextBox();
                txt.Text = dlg.FileName;  //tampilin dlmTextbox 
                try
                {

                    // Returning here happens before SetMediaDirectory runs, so the element's
                    // source and the old file both stay as they were.
                    if (txt.Text == "")
                    {
                        return;
                    }


                    // The new source is whatever string SetMediaDirectory returns for the dialog,
                    // not dlg.FileName itself, so the element plays the path that method produces.
                    string source = SetMediaDirectory(dlg);
                    mediaImage.Source = new Uri(source, UriKind.RelativeOrAbsolute);
                    int indx1 = source.LastIndexOf('/') + 1;
                    string mtitle1 = source.Substring(indx1);
                    // The old file is deleted only when the new name does not occur inside the old
                    // name. For example, old "clip.wmv" and new "clip.wmv" keeps the file, while
                    // new "intro.mp4" passes "clip.wmv" to DeleteMedia. The source is assigned
                    // first, so an exception in DeleteMedia still leaves the new media playing.
                    if (!mtitle.Contains(mtitle1))
                    {
                        DeleteMedia(mtitle);
                    }


                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same flow as GetMediaImage for mediaText, reading the old value through GetOldMediaText.
        /// The filter, the split on '/' and the delete rule are identical in all five pickers, so a
        /// change to one usually needs to be made in the others as well.
        /// </summary>
        void GetMediaText(MediaElement mediaText)
        {
            string oldMedia = "";
            string mtitle = "";
            GetOldMediaText(mediaText, out oldMedia, out mtitle);
            int indx = oldMedia.LastIndexOf('/') + 1;
            mtitle = oldMedia.Substring(indx);
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";
            if (dlg.ShowDialog() == true)
            {
                TextBox txt = new TextBox();
                txt.Text = dlg.FileName;  //tampilin dlmTextbox 
                try
                {

                    if (txt.Text == "")
                    {
                        return;
                    }


                    // mediaText switches to the new path before the names are compared, so a
                    // failure during deletion is swallowed without undoing the switch.
                    string source = SetMediaDirectory(dlg);
                    mediaText.Source = new Uri(source, UriKind.RelativeOrAbsolute);
                    int indx1 = source.LastIndexOf('/') + 1;
                    string mtitle1 = source.Substring(indx1);
                    if (!mtitle.Contains(mtitle1))
                    {
                        DeleteMedia(mtitle);
                    }


                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same steps as GetMediaImage, applied to mediaInk.
        /// </summary>
        void GetMediaInk(MediaElement mediaInk)
        {
            string oldMedia = "";
            string mtitle = "";
            // The out mtitle from GetOldMediaInk is discarded and recomputed from the path, as in
            // the other pickers.
            GetOldMediaInk(mediaInk, out oldMedia, out mtitle);
            int indx = oldMedia.LastIndexOf('/') + 1;
            mtitle = oldMedia.Substring(indx);
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";
            if (dlg.ShowDialog() == true)
            {
                TextBox txt = new TextBox();
                txt.Text = dlg.FileName;  //tampilin dlmTextbox 
                try
                {

                    if (txt.Text == "")
                    {
                        return;
                    }



                    string source = SetMediaDirectory(dlg);
                    mediaInk.Source = new Uri(source, UriKind.RelativeOrAbsolute);
                    int indx1 = source.LastIndexOf('/') + 1;
                    string mtitle1 = source.Substring(indx1);
                    // For example, with old "a.mp3" and new "b.mp3", "a.mp3" does not contain
                    // "b.mp3", so DeleteMedia("a.mp3") runs after mediaInk already points at the
                    // new file.
                    if (!mtitle.Contains(mtitle1))
                    {
                        DeleteMedia(mtitle);
                    }

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Picker for mediaTab. The GetOld* helper must read the same element that is passed in
        /// here; otherwise the name sent to DeleteMedia would belong to another element's file.
        /// </summary>
        void GetMediaTab(MediaElement mediaTab)
        {
            string oldMedia = "";
            string mtitle = "";
            GetOldMediaTab(mediaTab, out oldMedia, out mtitle);
            int indx = oldMedia.LastIndexOf('/') + 1;
            mtitle = oldMedia.Substring(indx);
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (dlg.ShowDialog() == true)
            {
                TextBox txt = new TextBox();
                txt.Text = dlg.FileName;  //tampilin dlmTextbox 
                try
                {

                    if (txt.Text == "")
                    {
                        return;
                    }


                    string source = SetMediaDirectory(dlg);
                    mediaTab.Source = new Uri(source, UriKind.RelativeOrAbsolute);
                    int indx1 = source.LastIndexOf('/') + 1;

                    string mtitle1 = source.Substring(indx1);
                    if (!mtitle.Contains(mtitle1))
                    {
                        DeleteMedia(mtitle);
                    }


                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Picker for mediaStandard. Its old source comes from GetOldMediaStrd, and the steps after
        /// that match GetMediaImage.
        /// </summary>
        void GetMediaStdr(MediaElement mediaStandard)
        {
            string oldMedia = "";
            string mtitle = "";
            GetOldMediaStrd(mediaStandard, out oldMedia, out mtitle);
            int indx = oldMedia.LastIndexOf('/') + 1;
            mtitle = oldMedia.Substring(indx);
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "All Media Files|*.wmv;*.avi;*.mpeg;*.divx;*.3gp;*.rm;*.mp3;*.mp4;*.wvx;*.wma;*.wax;*.wav;*.qt;*.pls;*.oggm;*.ogg;*.mpg;*.mpe;*.mpc;*.mov;*.mkv;*.mka;*.midi;*.mid;*.m4a;*.m3u;*.flac;*.asx;*.asf;*.ape;*.aif;*.vcd;*.vob;*.dat;*.flv;*.mod;*.mpa;*.mpe;*.m4a;*.m4b;*.m4v;*.3g2;*.3gp2;*.3gpp";

            if (dlg.ShowDialog() == true)
            {
                TextBox txt = new TextBox();
                txt.Text = dlg.FileName;  //tampilin dlmTextbox 
                try
                {

                    if (txt.Text == "")
                    {
                        return;
                    }


                    string source = SetMediaDirectory(dlg);
                    mediaStandard.Source = new Uri(source, UriKind.RelativeOrAbsolute);
                    int indx1 = source.LastIndexOf('/') + 1;
                    string mtitle1 = source.Substring(indx1);
                    if (!mtitle.Contains(mtitle1))
                    {
                        DeleteMedia(mtitle);
                    }


                }
                catch
                {
                }
            }
        }



        #endregion

        #region Image Process
        /// <summary>
        /// Each GetOld* helper returns an element's Source as text. Both outputs start empty. A
        /// null Source makes ToString throw a NullReferenceException, which is swallowed, so
        /// oldMedia stays empty. mtitle is never filled in, which is why callers work out the title
        /// themselves.
        /// </summary>
        void GetOldVideoBrush(MediaElement _mElement, out string oldMedia, out string mtitle)
        {
            oldMedia = "";
            mtitle = "";
            try
            {
                oldMedia = _mElement.Source.ToString();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Called by GetMediaStdr. Returns mediaStandard.Source as a string, or an empty string
        /// when reading it throws.
        /// </summary>
        void GetOldMediaStrd(MediaElement mediaStandard, out string oldMedia, out string mtitle)
        {
            oldMedia = "";
            mtitle = "";
            try
            {
                oldMedia = mediaStandard.Source.ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called by GetMediaTab, with the same contract for mediaTab.
        /// </summary>
        void GetOldMediaTab(MediaElement mediaTab, out string oldMedia, out string mtitle)
        {
            oldMedia = "";
            mtitle = "";
            try
            {
                oldMedia = mediaTab.Source.ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called by GetMediaInk, with the same contract for mediaInk.
        /// </summary>
        void GetOldMediaInk(MediaElement mediaInk, out string oldMedia, out string mtitle)
        {
            oldMedia = "";
            mtitle = "";
            try
            {
                oldMedia = mediaInk.Source.ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called by GetMediaText, with the same contract for mediaText.
        /// </summary>
        void GetOldMediaText(MediaElement mediaText, out string oldMedia, out string mtitle)
        {
            oldMedia = "";
            mtitle = "";
            try
            {
                oldMedia = mediaText.Source.ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called by GetMediaImage, with the same contract for mediaImage.
        /// </summary>
        void GetOldMediaImage(MediaElement mediaImage, out string oldMedia, out string mtitle)
        {
            oldMedia = "";
            mtitle = "";
            try
            {
                oldMedia = mediaImage.Source.ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same contract for expMediaStandard: its Source as a string, or empty when there is none.
        /// </summary>
        void GetOldMediaExpStrd(MediaElement expMediaStandard, out string oldMedia, out string mtitle)
        {
            oldMedia = "";
            mtitle = "";
            try
            {
                oldMedia = expMediaStandard.Source.ToString();
            }
            catch
            {
            }
        }

        void GetOldMediaExpTab(MediaElement expMediaTab, out string oldMedia, out string mtitle)
        {
            oldMedia = "";
            mtitle = "";
            try
            {
                oldMedia = expMediaTab.Source.ToString();
            }
            catch
            {
            }
        }

        void GetOldMediaExpInk(MediaElement expMediaInk, out string oldMedia, out string mtitle)
        {
            oldMedia = "";
            mtitle = "";
            try
            {
                oldMedia = expMediaInk.Source.ToString();
            }
            catch
            {
            }
        }
        void GetOldMediaExpText(MediaElement expMediaText, out string oldMedia, out string mtitle)
        {
            oldMedia = "";
            mtitle = "";
            try
            {
                oldMedia = expMediaText.Source.ToString();
            }
            catch
            {
            }
        }
        void GetOldMediaExpImage(MediaElement expMediaImage, out string oldMedia, out string mtitle)
        {
            oldMedia = "";
            mtitle = "";
            try
            {
                oldMedia = expMediaImage.Source.ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same contract for mediaAll. The expMediaAll variant below differs only in the element it
        /// reads.
        /// </summary>
        void GetOldMediaAll(MediaElement mediaAll, out string oldMedia, out string mtitle)
        {
            oldMedia = "";
            mtitle = "";
            try
            {
                oldMedia = mediaAll.Source.ToString();
            }
            catch
            {
            }
        }

        void GetOldMediaExpAll(MediaElement expMediaAll, out string oldMedia, out string mtitle)
        {
            oldMedia = "";
            mtitle = "";
            try
            {
                oldMedia = expMediaAll.Source.ToString();
            }
            catch
            {
            }
        }



        /// <summary>
        /// Loads a picked image into _image6. SetImageDirectory runs before the try, so an
        /// exception it raises is not caught here. Only errors while building the bitmap are
        /// swallowed, and in that case the Image keeps its previous source.
        /// </summary>
        void GetImage6(Image _image6)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All Image Format |*.jpg;*.bmp;*.png;*.tiff;*.tif;*.gif;";
            if (ofd.ShowDialog() == true)
            {
                string _source = SetImageDirectory(ofd);

                try
                {
                    // A BitmapImage accepts property changes only between BeginInit and EndInit.
                    // Setting UriSource after EndInit would throw, so the order here is required.
                    BitmapImage bm = new BitmapImage();
                    bm.BeginInit();
                    // If you want to set the image as a image source
                    bm.UriSource = new Uri(_source, UriKind.RelativeOrAbsolute);
                    bm.EndInit();
                    _image6.Source = bm;
                }
                catch
                {
                }

            }
        }
        /// <summary>
        /// Same steps for _image5. Cancelling the dialog returns before SetImageDirectory is
        /// called.
        /// </summary>
        void GetImage5(Image _image5)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All Image Format |*.jpg;*.bmp;*.png;*.tiff;*.tif;*.gif;";
            if (ofd.ShowDialog() == true)
            {

                string _source = SetImageDirectory(ofd);

                try
                {
                    BitmapImage bm = new BitmapImage();
                    bm.BeginInit();
                    // If you want to set the image as a image source
                    bm.UriSource = new Uri(_source, UriKind.RelativeOrAbsolute);
                    bm.EndInit();
                    _image5.Source = bm;
                }
                catch
                {
                }

            }
        }
        /// <summary>
        /// Same steps for _image4.
        /// </summary>
        void GetImage4(Image _image4)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All Image Format |*.jpg;*.bmp;*.png;*.tiff;*.tif;*.gif;";
            if (ofd.ShowDialog() == true)
            {
                string _source = SetImageDirectory(ofd);

                try
                {
                    BitmapImage bm = new BitmapImage();
                    bm.BeginInit();
                    // If you want to set the image as a image source
                    bm.UriSource = new Uri(_source, UriKind.RelativeOrAbsolute);
                    bm.EndInit();
                    _image4.Source = bm;
                }
                catch
                {
                }

            }
        }
        /// <summary>
        /// Same steps for _image3.
        /// </summary>
        void GetImage3(Image _image3)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All Image Format |*.jpg;*.bmp;*.png;*.tiff;*.tif;*.gif;";
            if (ofd.ShowDialog() == true)
            {

                string _source = SetImageDirectory(ofd);

                try
                {
                    BitmapImage bm = new BitmapImage();
                    bm.BeginInit();
                    // If you want to set the image as a image source
                    bm.UriSource = new Uri(_source, UriKind.RelativeOrAbsolute);
                    bm.EndInit();
                    _image3.Source = bm;
                }
                catch
                {
                }

            }
        }
        /// <summary>
        /// Same steps for _image2.
        /// </summary>
        void GetImage2(Image _image2)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All Image Format |*.jpg;*.bmp;*.png;*.tiff;*.tif;*.gif;";
            if (ofd.ShowDialog() == true)
            {
                string _source = SetImageDirectory(ofd);

                try
                {
                    BitmapImage bm = new BitmapImage();
                    bm.BeginInit();
                    // If you want to set the image as a image source
                    bm.UriSource = new Uri(_source, UriKind.RelativeOrAbsolute);
                    bm.EndInit();
                    _image2.Source = bm;
                }
                catch
                {
                }

            }
        }
        /// <summary>
        /// Same steps for _image1. A bitmap that fails to decode leaves the old picture in place.
        /// </summary>
        void GetImage1(Image _image1)
        {

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All Image Format |*.jpg;*.bmp;*.png;*.tiff;*.tif;*.gif;";
            if (ofd.ShowDialog() == true)
            {

                string _source = SetImageDirectory(ofd);

                try
                {
                    BitmapImage bm = new BitmapImage();
                    bm.BeginInit();
                    // If you want to set the image as a image source
                    bm.UriSource = new Uri(_source, UriKind.RelativeOrAbsolute);
                    bm.EndInit();


                    _image1.Source = bm;

                }
                catch
                {
                }

            }


        }
        #endregion




        #region Speech


        //Methods
        void DoBeginSpeechCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Speech starts only when flowDoc is set, yet the text is read from
            // _docReader.Document, so both must refer to a loaded document.
            if (flowDoc != null)
            {
                // Cancelling on the current instance must come first: the next call replaces
                // _speechSynth, and the old instance would otherwise keep talking with nothing
                // left to stop it.
                _speechSynth.SpeakAsyncCancelAll();
                InitializePropertyValues();
                FlowDocument doc = _docReader.Document;
                // A TextRange from ContentStart to ContentEnd gives the plain text of every block,
                // so reading always starts from the top of the document.
                TextRange text = new TextRange(doc.ContentStart, doc.ContentEnd);
                _speechSynth.SpeakAsync(text.Text);
                // The stop control is enabled only after speech is queued; DoStopSpeechCommand
                // disables it again.
                StopSpeechBar.IsEnabled = true;
            }
        }

        void DoPauseSpeechCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Pause and resume act on whatever instance _speechSynth holds now. After a slider
            // change or a save, that is the newest synthesizer.
            _speechSynth.Pause();
        }

        void DoResumeSpeechCommand(object sender, ExecutedRoutedEventArgs e)
        {
            _speechSynth.Resume();
        }

        void DoStopSpeechCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Cancels all queued speech on the current instance, and disabling the bar matches the
            // enable in DoBeginSpeechCommand.
            _speechSynth.SpeakAsyncCancelAll();
            StopSpeechBar.IsEnabled = false;
        }

        void DoIncreaseVolume(object sender, ExecutedRoutedEventArgs e)
        {
            // Changes the slider rather than the synthesizer, so any subscribed ValueChanged
            // handler applies the value and restarts speech. WPF coerces the value into the
            // slider's Minimum to Maximum range, so repeated presses stop at the ends.
            SpeechVolumeSlider.Value += 1;
        }

        void DoDecreaseVolume(object sender, ExecutedRoutedEventArgs e)
        {
            SpeechVolumeSlider.Value -= 1;
        }

        void DoIncreaseSpeed(object sender, ExecutedRoutedEventArgs e)
        {
            // Same for speed. One press moves Rate by one step once the handler has cast the
            // value.
            SpeedSlider.Value += 1;
        }

        void DoDecreaseSpeed(object sender, ExecutedRoutedEventArgs e)
        {
            SpeedSlider.Value -= 1;
        }

        /// <summary>
        /// Any volume change restarts reading from the beginning with the new value. For example, a
        /// slider at 73.6 sets Volume to 73 because the cast truncates. SpeechSynthesizer.Volume
        /// accepts 0 to 100, so the slider's range must stay within that.
        /// </summary>
        void VolumeSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            _speechSynth.SpeakAsyncCancelAll();
            _speechSynth.Volume = (int)SpeechVolumeSlider.Value;
            FlowDocument doc = _docReader.Document;
            TextRange text = new TextRange(doc.ContentStart, doc.ContentEnd);
            _speechSynth.SpeakAsync(text.Text);
        }

        /// <summary>
        /// Rate accepts -10 to 10. A slider value of -2.9 becomes -2, because the int cast
        /// truncates toward zero.
        /// </summary>
        void SpeedSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            _speechSynth.SpeakAsyncCancelAll();
            _speechSynth.Rate = (int)SpeedSlider.Value;
            FlowDocument doc = _docReader.Document;
            TextRange text = new TextRange(doc.ContentStart, doc.ContentEnd);
            _speechSynth.SpeakAsync(text.Text);
        }

        /// <summary>
        /// Creates a new synthesizer with default output and copies both slider values into it
        /// before anything is spoken. Each call subscribes both slider handlers once more, and a
        /// handler subscribed twice runs twice per slider change.
        /// </summary>
        void InitializePropertyValues()
        {
            _speechSynth = new SpeechSynthesizer();
            _speechSynth.Volume = (int)SpeechVolumeSlider.Value;
            _speechSynth.Rate = (int)SpeedSlider.Value;
            SpeechVolumeSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(VolumeSlider_ValueChanged);
            SpeedSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(SpeedSlider_ValueChanged);
            _speechSynth.SpeakAsyncCancelAll();
        }

        void DoSaveSpeech(object sender, ExecutedRoutedEventArgs e)
        {
            if (flowDoc != null)
            {
                // Stops any playback on the current instance before it is redirected to a file.
                _speechSynth.SpeakAsyncCancelAll();
                Microsoft.Win32.SaveFileDialog saveDoc = new Microsoft.Win32.SaveFileDialog();
                saveDoc.OverwritePrompt = true;
                saveDoc.Filter = "Wave Files (*.wav)|*.wav";
                if (saveDoc.ShowDialog() == true)
                {
                    // From here on, this instance writes to the chosen wave file instead of the
                    // speakers.
                    _speechSynth.SetOutputToWaveFile(saveDoc.FileName);
                    // Releases the wave file once this instance has finished or been cancelled.
                    SpeechSynthesizer fileSynth = _speechSynth;
                    // The local copy matters: the lambda must dispose this file-writing instance,
                    // not whatever _speechSynth holds when speaking finishes.
                    fileSynth.SpeakCompleted += (s, args) => fileSynth.Dispose();
                    FlowDocument doc = _docReader.Document;
                    TextRange text = new TextRange(doc.ContentStart, doc.ContentEnd);
                    _speechSynth.SpeakAsync(text.Text);
                    // Replaces _speechSynth right after queuing the file write. Later playback and
                    // slider changes therefore go to a new speaker-output instance while the old
                    // one finishes writing in the background.
                    InitializePropertyValues();
                }
            }
        }

        #endregion



        #region Command Method
        void OpenSpeakCommand(object sender, RoutedEventArgs e)
        {
            // CreateSubKey opens the key, or creates it if it is missing.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");

            if (rk == null) return;

            // Stores the menu item's checked state as the DWORD iSpeak, 1 or 0, then reads it back
            // so the menu item mirrors what was saved. A missing value reads as 0, which means
            // unchecked.
            rk.SetValue("iSpeak", _speakMenu.IsChecked ? 1 : 0, Microsoft.Win32.RegistryValueKind.DWord);
            _speakMenu.IsChecked = ((int)rk.GetValue("iSpeak", 0) == 1) ? true : false;
        }

        void DoPreviewCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Shows the preview modally with this window as owner. If ShowDialog throws, the
            // preview is closed and a warning box replaces it.
            LanlavioPreview _dPreview = new LanlavioPreview();
            try
            {
                _dPreview.Owner = this;
                _dPreview.ShowDialog();
            }
            catch
            {
                _dPreview.Close();
                string _title = "EvbeRio";
                MessageBox.Show("The document contain error, fix the document first then try again.", _title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        void DoPageSetupCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Shows PrintSetup as a modal child of this window, and control returns only after it
            // closes.
            PrintSetup _pSet = new PrintSetup();
            _pSet.Owner = this;
            _pSet.ShowDialog();
        }


        void DoPrintCommand(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Printing works on a copy, so the paper and page settings below never touch the
                // document being edited.
                FlowDocumentPageViewer _docDisplay = new FlowDocumentPageViewer();
                FlowDocument doc = new FlowDocument();

                // The copy is made by saving the document as XAML and loading it back. The seek to
                // position 0 is needed because saving leaves the stream at its end, and loading
                // from there would read nothing.
                MemoryStream stream = new MemoryStream();
                XamlWriter.Save(_docReader.Document, stream);
                stream.Seek(0, SeekOrigin.Begin);
                doc = XamlReader.Load(stream) as FlowDocument;
                _docDisplay.Document = doc;

                System.Windows.Controls.TextBox _tPaper = new TextBox();
                System.Windows.Controls.TextBox _tColor1 = new TextBox();
                System.Windows.Controls.TextBox _tColor2 = new TextBox();

                RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");

                // If the registry key cannot be opened, the handler returns and nothing is
                // printed.
                if (rk == null)
                    return;

                // Missing values fall back to the defaults given here. The three TextBoxes only
                // carry these strings into SelectXpsPaper.
                _tPaper.Text = (string)rk.GetValue("Paper", "A4");
                _tColor1.Text = (string)rk.GetValue("Color1", "#FFF");
                _tColor2.Text = (string)rk.GetValue("Color2", "#3880");

                // PageHeight and PageWidth are read after this call, so whatever page size it
                // leaves on the copy is the size the paginator receives.
                _printClass.SelectXpsPaper(_tPaper, _tColor1, _tColor2, doc);

                //Create a paginator 
                HeaderFooterDocumentPaginator _headerFooterPageSource = new HeaderFooterDocumentPaginator(((IDocumentPaginatorSource)doc).DocumentPaginator, doc, "Syreren Eldatra Brisator", "Syreren Eldatra Brisator", doc.PageHeight, doc.PageWidth);


                // Printing happens only when the user confirms the dialog, and any exception on
                // the way is swallowed without a message.
                PrintDialog printer = new PrintDialog();
                if (printer.ShowDialog() == true)
                { printer.PrintDocument(_headerFooterPageSource, "EvbeRio"); }

            }
            catch
            {
            }
        }

        void DoAlignCenterCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // TextAlignment set on the document is inherited by its blocks, so blocks with their
            // own local alignment keep it.
            if (flowDoc != null)
                flowDoc.TextAlignment = TextAlignment.Center;

        }

        void DoAlignLeftCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (flowDoc != null)
                flowDoc.TextAlignment = TextAlignment.Left;
        }

        void DoAlignRightCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (flowDoc != null)
                flowDoc.TextAlignment = TextAlignment.Right;
        }

        void DoAlignJustifyCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (flowDoc != null)
                flowDoc.TextAlignment = TextAlignment.Justify;
        }

        void DoBoldCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (flowDoc != null)
            {
                // Toggles the document-level weight only: Bold becomes Normal, and any other
                // weight, such as SemiBold, becomes Bold. Text with its own local weight is
                // unaffected.
                if (flowDoc.FontWeight == FontWeights.Bold)
                    flowDoc.FontWeight = FontWeights.Normal;

                else
                    flowDoc.FontWeight = FontWeights.Bold;
            }
        }

        void DoItalicCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (flowDoc != null)
            {
                // Only Italic toggles back to Normal; Oblique or Normal becomes Italic.
                if (flowDoc.FontStyle == FontStyles.Italic)
                    flowDoc.FontStyle = FontStyles.Normal;

                else
                    flowDoc.FontStyle = FontStyles.Italic;
            }
        }
        //Line Spacing Default
        void LineDefaultCommand(object sender, RoutedEventArgs e)
        {
            try
            {
                // NaN is WPF's automatic line height. It is set on the document and on every
                // paragraph in the range, replacing explicit paragraph heights that would
                // otherwise override the document value. If flowDoc is null, the exception is
                // caught and nothing changes.
                flowDoc.LineHeight = Double.NaN;

                TextRange dd = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                dd.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                dd.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
            }
            catch
            {

            }

        }

        void DuaPuluhCommand(object sender, RoutedEventArgs e)
        {
            try
            {

                // Resets everything to automatic first, so every paragraph starts from the same
                // state before the fixed value is applied.
                flowDoc.LineHeight = Double.NaN;
                TextRange dd = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                dd.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                dd.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);

                // Sets 20 device-independent units (1/96 inch each) on the document and on every
                // paragraph. The 20.0 literal keeps the applied value a double, the type of
                // LineHeightProperty.
                flowDoc.LineHeight = 20;
                TextRange dd0 = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                dd0.ApplyPropertyValue(Block.LineHeightProperty, 20.0);
                dd0.ApplyPropertyValue(Block.LineHeightProperty, 20.0);
            }
            catch
            {

            }
        }

        void DuaSatuCommand(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same reset as DuaPuluhCommand, so earlier spacing choices do not linger.
                flowDoc.LineHeight = Double.NaN;
                TextRange dd = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                dd.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                dd.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);

                // Fixed height of 21 units, applied to the document and then to each paragraph.
                flowDoc.LineHeight = 21;
                TextRange dd0 = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                dd0.ApplyPropertyValue(Block.LineHeightProperty, 21.0);
                dd0.ApplyPropertyValue(Block.LineHeightProperty, 21.0);
            }
            catch
            {

            }
        }

        void DuaDuaCommand(object sender, RoutedEventArgs e)
        {
            try
            {

                // Resets to automatic before the fixed value.
                flowDoc.LineHeight = Double.NaN;
                TextRange dd = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                dd.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                dd.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);

                // Fixed height of 22 units; the 22.0 literal is a double, like the property.
                flowDoc.LineHeight = 22;
                TextRange dd0 = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                dd0.ApplyPropertyValue(Block.LineHeightProperty, 22.0);
                dd0.ApplyPropertyValue(Block.LineHeightProperty, 22.0);
            }
            catch
            {

            }
        }

        void DuaTigaCommand(object sender, RoutedEventArgs e)
        {
            try
            {

                // Resets to automatic before the fixed value.
                flowDoc.LineHeight = Double.NaN;
                TextRange dd = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                dd.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                dd.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);

                // Fixed height of 23 units, applied the same way.
                flowDoc.LineHeight = 23;
                TextRange dd0 = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                dd0.ApplyPropertyValue(Block.LineHeightProperty, 23.0);
                dd0.ApplyPropertyValue(Block.LineHeightProperty, 23.0);
            }
            catch
            {

            }

        }

        void DuaEmpatCommand(object sender, RoutedEventArgs e)
        {
            try
            {
                // Resets to automatic before the fixed value.
                flowDoc.LineHeight = Double.NaN;
                TextRange dd = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                dd.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                dd.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);

                // Fixed height of 24 units, which is a quarter inch at 96 units per inch.
                flowDoc.LineHeight = 24;
                TextRange dd0 = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                dd0.ApplyPropertyValue(Block.LineHeightProperty, 24.0);
                dd0.ApplyPropertyValue(Block.LineHeightProperty, 24.0);
            }
            catch
            {

            }
        }
        #endregion


    }
}
