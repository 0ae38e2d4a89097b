/*
 * Configures the player named mediaInk with a reduced control set: manual playback, a "Change
 * Media" context menu and a left-click play/pause toggle. It has no button, slider or MediaOpened
 * handling. Each click handler removes itself and adds its counterpart, and MediaEnded resets the
 * toggle to play.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace EvbeRio
{
    public partial class MainWindow : Window
    {
        #region Media Element Ink

        private void SetMediaInk()
        {
            // Manual mode is what allows the click handlers to call Play and Pause from code.
            mediaInk.LoadedBehavior = MediaState.Manual;
            mediaInk.Pause();

            cmInk = new ContextMenu();
            mediaInk.ContextMenu = cmInk;

            miInk = new MenuItem();
            miInk.Header = "Change Media";
            // The menu item runs ChangeMediaInk when chosen.
            miInk.Command = ChangeMediaInk;
            cmInk.Items.Add(miInk);

            mediaInk.MediaEnded += new RoutedEventHandler(mediaInk_MediaEnded);
            mediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(mediaInk_MouseLeftButtonDown);
        }

        /// <summary>
        /// Plays, then swaps itself for the Rev handler so the next left click pauses.
        /// </summary>
        private void mediaInk_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaInk.Play();
                mediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaInk_MouseLeftButtonDown);
                mediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(mediaInk_MouseLeftButtonDownRev);
            }
            catch { }
        }

        /// <summary>
        /// Pauses and restores the play handler, so clicks alternate between play and pause.
        /// </summary>
        private void mediaInk_MouseLeftButtonDownRev(object sender, RoutedEventArgs e)
        {
            try
            {
                mediaInk.Pause();
                mediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaInk_MouseLeftButtonDownRev);
                mediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(mediaInk_MouseLeftButtonDown);
            }
            catch { }
        }

        private void mediaInk_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                // After Stop the click handler is reset, so the next click plays.
                mediaInk.Stop();
                // Either handler may be attached when the clip ends; removing an absent one does
                // nothing, so exactly the play handler is attached afterwards.
                mediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaInk_MouseLeftButtonDownRev);
                mediaInk.MouseLeftButtonDown -= new MouseButtonEventHandler(mediaInk_MouseLeftButtonDown);
                mediaInk.MouseLeftButtonDown += new MouseButtonEventHandler(mediaInk_MouseLeftButtonDown);
            }
            catch { }
        }
        #endregion
    }
}
