/*
 * Drives play and pause for the expMediaAll element. Gives eight ink canvases, found by name in
 * flowDoc, a right-click menu of editing modes, and handles the help and play-all commands. Play
 * and pause work by swapping handlers: each handler acts, then detaches itself and attaches its
 * counterpart, so the button and the media surface each hold one handler for the next action until
 * MediaEnded puts both back to play. Each GetInk method finds a canvas, stores it in a field,
 * disables a matching menu element and calls its Set method, whose items write
 * InkCanvasEditingMode to that field. A failed lookup re-enables the element.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Speech.Synthesis;
using System.Speech.Recognition;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using Microsoft.Win32;

namespace SelbeTix
{
    public partial class LanlavioEditor : System.Windows.Window
    {
        /// <summary>
        /// Attaches the starting handlers for expMediaAll: the play handlers on both the surface
        /// and buttonExpAll, plus MediaEnded for the reset. Call it once per element. A second call
        /// attaches each play handler twice, and since a multicast invocation runs every entry in
        /// its list, one click would then play and swap twice, leaving two pause handlers attached.
        /// </summary>
        private void SetMediaExpAllEvent()
        {
            // Without this handler, the surface and button would stay in whatever state they had
            // when playback ended.
            this.expMediaAll.MediaEnded += new RoutedEventHandler(expMediaAll_MediaEnded);
            // The handler declares RoutedEventArgs, and delegate contravariance lets it stand in
            // for a MouseButtonEventHandler. The element starts in the play state, and
            // expMediaAll_MouseLeftButtonDownRev takes over after the first click.
            this.expMediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(this.expMediaAll_MouseLeftButtonDown);

            this.buttonExpAll.Click += new RoutedEventHandler(this.buttonExpAll_Click);

            // changeExpAll runs the ChangeMediaExpAll command instead of a Click handler, so what
            // it does is decided wherever that command is bound.
            this.changeExpAll.Command = ChangeMediaExpAll;
        }

        /// <summary>
        /// Plays, then trades itself for the pause handler on the same event. Removal with a
        /// freshly created delegate works because delegates compare equal by target and method. If
        /// Play throws, the catch skips the swap, so the surface stays in the play state.
        /// </summary>
        private void expMediaAll_MouseLeftButtonDown(Object sender, RoutedEventArgs e)
        {
            try
            {
              this.expMediaAll.Play();
              // These two lines must stay together after Play. Removing without adding leaves the
              // surface deaf to clicks. Adding without removing makes the next click run both
              // handlers, playing and then pausing at once.
              this.expMediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(this.expMediaAll_MouseLeftButtonDown);
              this.expMediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(this.expMediaAll_MouseLeftButtonDownRev);   
            }
            catch { }
        }

        /// <summary>
        /// Mirror of the play handler. It pauses and reattaches the play handler, so clicks
        /// alternate play, pause, play. Pause keeps the position, so the next Play resumes there
        /// rather than from the start.
        /// </summary>
        private void expMediaAll_MouseLeftButtonDownRev(Object sender, RoutedEventArgs e)
        {
            try
            {
              this.expMediaAll.Pause();
              this.expMediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(this.expMediaAll_MouseLeftButtonDownRev);
              this.expMediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(this.expMediaAll_MouseLeftButtonDown);
            }
            catch { }
        }

        /// <summary>
        /// Returns the element, its button and its slider to the starting state when playback
        /// reaches the end.
        /// </summary>
        private void expMediaAll_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
              // Unlike Pause, Stop moves the position back to the start, so the next Play begins
              // from zero.
              this.expMediaAll.Stop();
              // The label and both handler pairs are reset here, so the next click plays.
              this.buttonExpAll.Content = "Play";
              // Puts the slider at its left end, matching the position that Stop just set. The
              // slider's range runs from 0 to the clip length set in expMediaAll_MediaOpened.
              this.expSpeedAll.Value = 0;
              // At the end, either button handler may be attached. Removing a handler that is not
              // attached does nothing, so removing both before adding guarantees exactly one
              // buttonExpAll_Click, whichever state the button was in.
              this.buttonExpAll.Click -= new RoutedEventHandler(buttonExpAll_ClickRev);
              this.buttonExpAll.Click -= new RoutedEventHandler(buttonExpAll_Click);
              this.buttonExpAll.Click += new RoutedEventHandler(buttonExpAll_Click);
              // Same pattern for the surface. Without the first removal, a leftover pause handler
              // would pause on the next click. Without the second, the play handler could end up
              // attached twice.
              this.expMediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(this.expMediaAll_MouseLeftButtonDownRev);
              this.expMediaAll.MouseLeftButtonDown -= new MouseButtonEventHandler(this.expMediaAll_MouseLeftButtonDown);
              this.expMediaAll.MouseLeftButtonDown += new MouseButtonEventHandler(this.expMediaAll_MouseLeftButtonDown);
            }
            catch { }
        }

        /// <summary>
        /// Button counterpart of the surface toggle. It plays, labels the button Pause for the next
        /// action, and swaps to buttonExpAll_ClickRev. The button and the surface track their
        /// states separately, so clicking one does not change which handler the other holds.
        /// </summary>
        private void buttonExpAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
              this.expMediaAll.Play();
              this.buttonExpAll.Content = "Pause";
              this.buttonExpAll.Click -= new RoutedEventHandler(buttonExpAll_Click);
              this.buttonExpAll.Click += new RoutedEventHandler(buttonExpAll_ClickRev);
            }
            catch { }
        }

        /// <summary>
        /// Pauses, restores the Play label and reattaches the play handler, so the button
        /// alternates between its two handlers on each click.
        /// </summary>
        private void buttonExpAll_ClickRev(object sender, RoutedEventArgs e)
        {
            try
            {
              this.expMediaAll.Pause();
              this.buttonExpAll.Content = "Play";
              this.buttonExpAll.Click -= new RoutedEventHandler(buttonExpAll_ClickRev);
              this.buttonExpAll.Click += new RoutedEventHandler(buttonExpAll_Click);
            }
            catch { }
        }


        /// <summary>
        /// Fits the controls to the media once it has loaded.
        /// </summary>
        private void expMediaAll_MediaOpened(Object sender, RoutedEventArgs e)
        {
            try
            {
              // Audio without a video track shows changeExpAll and buttonExpAll. With video they
              // are collapsed, which leaves clicks on the media surface as the way to play and
              // pause.
              if (expMediaAll.HasVideo == false)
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

            // Kept in its own try, so a failure in either step still leaves the other step done.
            try
            {
              // The slider range is the clip length in milliseconds; a clip of 2 min 30 s gives
              // 150000. Duration.TimeSpan throws when the media has no known length. The catch
              // then leaves Maximum unchanged and also skips the reset on the next line.
              this.expSpeedAll.Maximum = this.expMediaAll.NaturalDuration.TimeSpan.TotalMilliseconds;
              this.expSpeedAll.Value = 0;
            }
            catch { }
        }
        //------------------------------------------------------------------//

        public void GetInkStandard()
        {
            // FindName yields null when nothing has this name, and ToString on null throws, so the
            // catch re-enables both ink menu elements. When a canvas is found, both are disabled
            // and the canvas gets its own context menu instead. If an object with that name exists
            // but its text lacks InkCanvas, neither branch runs and both menu elements keep their
            // earlier state.
            try
            {
                // The type test is made on the found object's ToString text, which must contain
                // InkCanvas for the setup to run.
                string found = this.flowDoc.FindName("inkStandard").ToString();
                if (found.Contains("InkCanvas"))
                {
                    _inkMenu.IsEnabled = false;
                    _inkMenuBorder.IsEnabled = false;
                    // The field must be assigned before SetInkStandard runs, because that method
                    // attaches the menu to it and its item handlers write to it.
                    inkStandard = (InkCanvas)this.flowDoc.FindName("inkStandard");
                    SetInkStandard();
                }
            }
            catch
            {
                _inkMenu.IsEnabled = true;
                _inkMenuBorder.IsEnabled = true;
            }
        }

        private void SetInkStandard()
        {
            // A new ContextMenu is built on every call and replaces any earlier one on the canvas,
            // so repeated calls do not stack duplicate items.
            cmiStandard = new ContextMenu();
            inkStandard.ContextMenu = cmiStandard;

            miiStandard1 = new MenuItem();
            miiStandard1.Header = "Ink";
            miiStandard2 = new MenuItem();
            miiStandard2.Header = "Ink and Gesture";
            // The separators are locals because nothing refers to them after they are added. Only
            // the five mode items are kept in fields.
            Separator miiStandardSepa1 = new Separator();
            miiStandard3 = new MenuItem();
            miiStandard3.Header = "Select";
            Separator miiStandardSepa2 = new Separator();
            miiStandard4 = new MenuItem();
            miiStandard4.Header = "Erase by Point";
            miiStandard5 = new MenuItem();
            miiStandard5.Header = "Erase by Stroke";

            miiStandard1.Click += new RoutedEventHandler(miiStandard1_Click);
            miiStandard2.Click += new RoutedEventHandler(miiStandard2_Click);
            miiStandard3.Click += new RoutedEventHandler(miiStandard3_Click);
            miiStandard4.Click += new RoutedEventHandler(miiStandard4_Click);
            miiStandard5.Click += new RoutedEventHandler(miiStandard5_Click);

            // Add order sets the visible order: Ink, Ink and Gesture, separator, Select,
            // separator, Erase by Point, Erase by Stroke. The field numbers 1 to 5 follow that
            // order, skipping the separators.
            cmiStandard.Items.Add(miiStandard1);
            cmiStandard.Items.Add(miiStandard2);
            cmiStandard.Items.Add(miiStandardSepa1);
            cmiStandard.Items.Add(miiStandard3);
            cmiStandard.Items.Add(miiStandardSepa2);
            cmiStandard.Items.Add(miiStandard4);
            cmiStandard.Items.Add(miiStandard5);
        }

        /// <summary>
        /// Each item handler maps one item number to one mode: 1 Ink, 2 InkAndGesture, 3 Select, 4
        /// EraseByPoint, 5 EraseByStroke. The handlers are declared out of number order, but each
        /// is wired by name, so declaration order has no effect.
        /// </summary>
        void miiStandard2_Click(object sender, RoutedEventArgs e)
        {
            inkStandard.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }

        void miiStandard1_Click(object sender, RoutedEventArgs e)
        {
            inkStandard.EditingMode = InkCanvasEditingMode.Ink;
        }

        /// <summary>
        /// EraseByStroke removes every whole stroke the eraser touches.
        /// </summary>
        void miiStandard5_Click(object sender, RoutedEventArgs e)
        {
            inkStandard.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }

        void miiStandard3_Click(object sender, RoutedEventArgs e)
        {
            inkStandard.EditingMode = InkCanvasEditingMode.Select;
        }

        /// <summary>
        /// EraseByPoint cuts away only the parts of strokes under the eraser, which can split one
        /// stroke into two.
        /// </summary>
        void miiStandard4_Click(object sender, RoutedEventArgs e)
        {
            inkStandard.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }

        //------------------------------------------------------------------//

        public void GetInkTab()
        {
            // Same lookup as GetInkStandard for the inkTab canvas, but it toggles only
            // _tabInkMenu. The element is disabled when the canvas is found and enabled when the
            // lookup throws.
            try
            {
                string found = this.flowDoc.FindName("inkTab").ToString();
                if (found.Contains("InkCanvas"))
                {
                    _tabInkMenu.IsEnabled = false;
                    // Assigned before SetInkTab, whose menu and item handlers all work on this
                    // field.
                    inkTab = (InkCanvas)this.flowDoc.FindName("inkTab");
                    SetInkTab();
                }
            }
            catch { _tabInkMenu.IsEnabled = true; }
        }

        private void SetInkTab()
        {
            // Same layout and fresh-menu-per-call rule as SetInkStandard; these items change only
            // inkTab.
            cmiTab = new ContextMenu();
            inkTab.ContextMenu = cmiTab;

            miiTab1 = new MenuItem();
            miiTab1.Header = "Ink";
            miiTab2 = new MenuItem();
            miiTab2.Header = "Ink and Gesture";
            Separator miiTabSepa1 = new Separator();
            miiTab3 = new MenuItem();
            miiTab3.Header = "Select";
            Separator miiTabSepa2 = new Separator();
            miiTab4 = new MenuItem();
            miiTab4.Header = "Erase by Point";
            miiTab5 = new MenuItem();
            miiTab5.Header = "Erase by Stroke";

            miiTab1.Click += new RoutedEventHandler(miiTab1_Click);
            miiTab2.Click += new RoutedEventHandler(miiTab2_Click);
            miiTab3.Click += new RoutedEventHandler(miiTab3_Click);
            miiTab4.Click += new RoutedEventHandler(miiTab4_Click);
            miiTab5.Click += new RoutedEventHandler(miiTab5_Click);

            cmiTab.Items.Add(miiTab1);
            cmiTab.Items.Add(miiTab2);
            cmiTab.Items.Add(miiTabSepa1);
            cmiTab.Items.Add(miiTab3);
            cmiTab.Items.Add(miiTabSepa2);
            cmiTab.Items.Add(miiTab4);
            cmiTab.Items.Add(miiTab5);
        }

        /// <summary>
        /// Same number-to-mode mapping as the inkStandard handlers, applied to inkTab.
        /// </summary>
        void miiTab2_Click(object sender, RoutedEventArgs e)
        {
            inkTab.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }

        void miiTab1_Click(object sender, RoutedEventArgs e)
        {
            inkTab.EditingMode = InkCanvasEditingMode.Ink;
        }

        void miiTab5_Click(object sender, RoutedEventArgs e)
        {
            inkTab.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }

        void miiTab3_Click(object sender, RoutedEventArgs e)
        {
            inkTab.EditingMode = InkCanvasEditingMode.Select;
        }

        void miiTab4_Click(object sender, RoutedEventArgs e)
        {
            inkTab.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }
        //------------------------------------------------------------------//

        public void GetInkText()
        {
            // Lookup for the inkText canvas. A missing name makes ToString throw, so
            // _tabTextInkMenu is enabled; a found canvas disables it and gets the menu.
            try
            {
                string found = this.flowDoc.FindName("inkText").ToString();
                if (found.Contains("InkCanvas"))
                {
                    _tabTextInkMenu.IsEnabled = false;
                    // Must be set before SetInkText, which attaches the menu to this canvas.
                    inkText = (InkCanvas)this.flowDoc.FindName("inkText");
                    SetInkText();
                }
            }
            catch { _tabTextInkMenu.IsEnabled = true; }
        }

        private void SetInkText()
        {
            // Replaces any earlier menu on inkText, with the same seven entries as the other ink
            // canvases.
            cmiText = new ContextMenu();
            inkText.ContextMenu = cmiText;

            miiText1 = new MenuItem();
            miiText1.Header = "Ink";
            miiText2 = new MenuItem();
            miiText2.Header = "Ink and Gesture";
            Separator miiTextSepa1 = new Separator();
            miiText3 = new MenuItem();
            miiText3.Header = "Select";
            Separator miiTextSepa2 = new Separator();
            miiText4 = new MenuItem();
            miiText4.Header = "Erase by Point";
            miiText5 = new MenuItem();
            miiText5.Header = "Erase by Stroke";

            miiText1.Click += new RoutedEventHandler(miiText1_Click);
            miiText2.Click += new RoutedEventHandler(miiText2_Click);
            miiText3.Click += new RoutedEventHandler(miiText3_Click);
            miiText4.Click += new RoutedEventHandler(miiText4_Click);
            miiText5.Click += new RoutedEventHandler(miiText5_Click);

            cmiText.Items.Add(miiText1);
            cmiText.Items.Add(miiText2);
            cmiText.Items.Add(miiTextSepa1);
            cmiText.Items.Add(miiText3);
            cmiText.Items.Add(miiTextSepa2);
            cmiText.Items.Add(miiText4);
            cmiText.Items.Add(miiText5);
        }

        /// <summary>
        /// Same number-to-mode mapping, applied to inkText.
        /// </summary>
        void miiText2_Click(object sender, RoutedEventArgs e)
        {
            inkText.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }

        void miiText1_Click(object sender, RoutedEventArgs e)
        {
            inkText.EditingMode = InkCanvasEditingMode.Ink;
        }

        void miiText5_Click(object sender, RoutedEventArgs e)
        {
            inkText.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }

        void miiText3_Click(object sender, RoutedEventArgs e)
        {
            inkText.EditingMode = InkCanvasEditingMode.Select;
        }

        void miiText4_Click(object sender, RoutedEventArgs e)
        {
            inkText.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }
        //------------------------------------------------------------------//

        public void GetInkImage()
        {
            // Lookup for the inkImage canvas. It disables _tabImageInkMenu on success and enables
            // it when the name is missing and ToString throws.
            try
            {
                string found = this.flowDoc.FindName("inkImage").ToString();
                if (found.Contains("InkCanvas"))
                {
                    _tabImageInkMenu.IsEnabled = false;
                    inkImage = (InkCanvas)this.flowDoc.FindName("inkImage");
                    SetInkImage();
                }
            }
            catch { _tabImageInkMenu.IsEnabled = true; }
        }

        private void SetInkImage()
        {
            // Fresh menu for inkImage. Its item handlers read the inkImage field, which was
            // assigned just before this call.
            cmiImage = new ContextMenu();
            inkImage.ContextMenu = cmiImage;

            miiImage1 = new MenuItem();
            miiImage1.Header = "Ink";
            miiImage2 = new MenuItem();
            miiImage2.Header = "Ink and Gesture";
            Separator miiImageSepa1 = new Separator();
            miiImage3 = new MenuItem();
            miiImage3.Header = "Select";
            Separator miiImageSepa2 = new Separator();
            miiImage4 = new MenuItem();
            miiImage4.Header = "Erase by Point";
            miiImage5 = new MenuItem();
            miiImage5.Header = "Erase by Stroke";

            miiImage1.Click += new RoutedEventHandler(miiImage1_Click);
            miiImage2.Click += new RoutedEventHandler(miiImage2_Click);
            miiImage3.Click += new RoutedEventHandler(miiImage3_Click);
            miiImage4.Click += new RoutedEventHandler(miiImage4_Click);
            miiImage5.Click += new RoutedEventHandler(miiImage5_Click);

            cmiImage.Items.Add(miiImage1);
            cmiImage.Items.Add(miiImage2);
            cmiImage.Items.Add(miiImageSepa1);
            cmiImage.Items.Add(miiImage3);
            cmiImage.Items.Add(miiImageSepa2);
            cmiImage.Items.Add(miiImage4);
            cmiImage.Items.Add(miiImage5);
        }

        /// <summary>
        /// Same number-to-mode mapping, applied to inkImage.
        /// </summary>
        void miiImage2_Click(object sender, RoutedEventArgs e)
        {
            inkImage.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }

        void miiImage1_Click(object sender, RoutedEventArgs e)
        {
            inkImage.EditingMode = InkCanvasEditingMode.Ink;
        }

        void miiImage5_Click(object sender, RoutedEventArgs e)
        {
            inkImage.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }

        void miiImage3_Click(object sender, RoutedEventArgs e)
        {
            inkImage.EditingMode = InkCanvasEditingMode.Select;
        }

        void miiImage4_Click(object sender, RoutedEventArgs e)
        {
            inkImage.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }


        //---------------- Expander View Content ---------------//

        //-------------------- GetExpInkStandard ------------------//

        public void GetExpInkStandard()
        {
            // Expander-view counterpart of GetInkStandard for expInkStandard. It toggles only
            // _expInkMenu, not a border element.
            try
            {
                string found = this.flowDoc.FindName("expInkStandard").ToString();
                if (found.Contains("InkCanvas"))
                {
                    _expInkMenu.IsEnabled = false;
                    expInkStandard = (InkCanvas)this.flowDoc.FindName("expInkStandard");
                    SetExpInkStandard();
                }
            }
            catch { _expInkMenu.IsEnabled = true; }
        }

        private void SetExpInkStandard()
        {
            // Same seven-entry menu, attached to expInkStandard and replaced on each call.
            cmiExpStandard = new ContextMenu();
            expInkStandard.ContextMenu = cmiExpStandard;

            miiExpStandard1 = new MenuItem();
            miiExpStandard1.Header = "Ink";
            miiExpStandard2 = new MenuItem();
            miiExpStandard2.Header = "Ink and Gesture";
            Separator miiExpStandardSepa1 = new Separator();
            miiExpStandard3 = new MenuItem();
            miiExpStandard3.Header = "Select";
            Separator miiExpStandardSepa2 = new Separator();
            miiExpStandard4 = new MenuItem();
            miiExpStandard4.Header = "Erase by Point";
            miiExpStandard5 = new MenuItem();
            miiExpStandard5.Header = "Erase by Stroke";

            miiExpStandard1.Click += new RoutedEventHandler(miiExpStandard1_Click);
            miiExpStandard2.Click += new RoutedEventHandler(miiExpStandard2_Click);
            miiExpStandard3.Click += new RoutedEventHandler(miiExpStandard3_Click);
            miiExpStandard4.Click += new RoutedEventHandler(miiExpStandard4_Click);
            miiExpStandard5.Click += new RoutedEventHandler(miiExpStandard5_Click);

            cmiExpStandard.Items.Add(miiExpStandard1);
            cmiExpStandard.Items.Add(miiExpStandard2);
            cmiExpStandard.Items.Add(miiExpStandardSepa1);
            cmiExpStandard.Items.Add(miiExpStandard3);
            cmiExpStandard.Items.Add(miiExpStandardSepa2);
            cmiExpStandard.Items.Add(miiExpStandard4);
            cmiExpStandard.Items.Add(miiExpStandard5);
        }

        /// <summary>
        /// Same number-to-mode mapping, applied to expInkStandard.
        /// </summary>
        void miiExpStandard2_Click(object sender, RoutedEventArgs e)
        {
            expInkStandard.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }

        void miiExpStandard1_Click(object sender, RoutedEventArgs e)
        {
            expInkStandard.EditingMode = InkCanvasEditingMode.Ink;
        }

        void miiExpStandard5_Click(object sender, RoutedEventArgs e)
        {
            expInkStandard.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }

        void miiExpStandard3_Click(object sender, RoutedEventArgs e)
        {
            expInkStandard.EditingMode = InkCanvasEditingMode.Select;
        }

        void miiExpStandard4_Click(object sender, RoutedEventArgs e)
        {
            expInkStandard.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }
        //-------------------- GetExpInkTab ------------------//

        public void GetExpInkTab()
        {
            // Lookup for expInkTab, with _expInkMenuTab disabled on success and enabled when the
            // lookup throws.
            try
            {
                string found = this.flowDoc.FindName("expInkTab").ToString();
                if (found.Contains("InkCanvas"))
                {
                    _expInkMenuTab.IsEnabled = false;
                    expInkTab = (InkCanvas)this.flowDoc.FindName("expInkTab");
                    SetExpInkTab();
                }
            }
            catch { _expInkMenuTab.IsEnabled = true; }
        }

        private void SetExpInkTab()
        {
            // Same seven-entry menu, attached to expInkTab.
            cmiExpTab = new ContextMenu();
            expInkTab.ContextMenu = cmiExpTab;

            miiExpTab1 = new MenuItem();
            miiExpTab1.Header = "Ink";
            miiExpTab2 = new MenuItem();
            miiExpTab2.Header = "Ink and Gesture";
            Separator miiExpTabSepa1 = new Separator();
            miiExpTab3 = new MenuItem();
            miiExpTab3.Header = "Select";
            Separator miiExpTabSepa2 = new Separator();
            miiExpTab4 = new MenuItem();
            miiExpTab4.Header = "Erase by Point";
            miiExpTab5 = new MenuItem();
            miiExpTab5.Header = "Erase by Stroke";

            miiExpTab1.Click += new RoutedEventHandler(miiExpTab1_Click);
            miiExpTab2.Click += new RoutedEventHandler(miiExpTab2_Click);
            miiExpTab3.Click += new RoutedEventHandler(miiExpTab3_Click);
            miiExpTab4.Click += new RoutedEventHandler(miiExpTab4_Click);
            miiExpTab5.Click += new RoutedEventHandler(miiExpTab5_Click);

            cmiExpTab.Items.Add(miiExpTab1);
            cmiExpTab.Items.Add(miiExpTab2);
            cmiExpTab.Items.Add(miiExpTabSepa1);
            cmiExpTab.Items.Add(miiExpTab3);
            cmiExpTab.Items.Add(miiExpTabSepa2);
            cmiExpTab.Items.Add(miiExpTab4);
            cmiExpTab.Items.Add(miiExpTab5);
        }

        /// <summary>
        /// Same number-to-mode mapping, applied to expInkTab.
        /// </summary>
        void miiExpTab2_Click(object sender, RoutedEventArgs e)
        {
            expInkTab.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }

        void miiExpTab1_Click(object sender, RoutedEventArgs e)
        {
            expInkTab.EditingMode = InkCanvasEditingMode.Ink;
        }

        void miiExpTab5_Click(object sender, RoutedEventArgs e)
        {
            expInkTab.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }

        void miiExpTab3_Click(object sender, RoutedEventArgs e)
        {
            expInkTab.EditingMode = InkCanvasEditingMode.Select;
        }

        void miiExpTab4_Click(object sender, RoutedEventArgs e)
        {
            expInkTab.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }
        //-------------------- GetExpInkText ------------------//

        public void GetExpInkText()
        {
            // Lookup for expInkText, with _expTextInkMenu disabled on success and enabled when the
            // lookup throws.
            try
            {
                string found = this.flowDoc.FindName("expInkText").ToString();
                if (found.Contains("InkCanvas"))
                {
                    _expTextInkMenu.IsEnabled = false;
                    expInkText = (InkCanvas)this.flowDoc.FindName("expInkText");
                    SetExpInkText();
                }
            }
            catch { _expTextInkMenu.IsEnabled = true; }
        }

        private void SetExpInkText()
        {
            // Same seven-entry menu, attached to expInkText.
            cmiExpText = new ContextMenu();
            expInkText.ContextMenu = cmiExpText;

            miiExpText1 = new MenuItem();
            miiExpText1.Header = "Ink";
            miiExpText2 = new MenuItem();
            miiExpText2.Header = "Ink and Gesture";
            Separator miiExpTextSepa1 = new Separator();
            miiExpText3 = new MenuItem();
            miiExpText3.Header = "Select";
            Separator miiExpTextSepa2 = new Separator();
            miiExpText4 = new MenuItem();
            miiExpText4.Header = "Erase by Point";
            miiExpText5 = new MenuItem();
            miiExpText5.Header = "Erase by Stroke";

            miiExpText1.Click += new RoutedEventHandler(miiExpText1_Click);
            miiExpText2.Click += new RoutedEventHandler(miiExpText2_Click);
            miiExpText3.Click += new RoutedEventHandler(miiExpText3_Click);
            miiExpText4.Click += new RoutedEventHandler(miiExpText4_Click);
            miiExpText5.Click += new RoutedEventHandler(miiExpText5_Click);

            cmiExpText.Items.Add(miiExpText1);
            cmiExpText.Items.Add(miiExpText2);
            cmiExpText.Items.Add(miiExpTextSepa1);
            cmiExpText.Items.Add(miiExpText3);
            cmiExpText.Items.Add(miiExpTextSepa2);
            cmiExpText.Items.Add(miiExpText4);
            cmiExpText.Items.Add(miiExpText5);
        }

        /// <summary>
        /// Same number-to-mode mapping, applied to expInkText.
        /// </summary>
        void miiExpText2_Click(object sender, RoutedEventArgs e)
        {
            expInkText.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }

        void miiExpText1_Click(object sender, RoutedEventArgs e)
        {
            expInkText.EditingMode = InkCanvasEditingMode.Ink;
        }

        void miiExpText5_Click(object sender, RoutedEventArgs e)
        {
            expInkText.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }

        void miiExpText3_Click(object sender, RoutedEventArgs e)
        {
            expInkText.EditingMode = InkCanvasEditingMode.Select;
        }

        void miiExpText4_Click(object sender, RoutedEventArgs e)
        {
            expInkText.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }
        //-------------------- GetExpInkImage ------------------//

        public void GetExpInkImage()
        {
            // Lookup for expInkImage, with _expImageInkMenu disabled on success and enabled when
            // the lookup throws.
            try
            {
                string found = this.flowDoc.FindName("expInkImage").ToString();
                if (found.Contains("InkCanvas"))
                {
                    _expImageInkMenu.IsEnabled = false;
                    expInkImage = (InkCanvas)this.flowDoc.FindName("expInkImage");
                    SetExpInkImage();
                }
            }
            catch { _expImageInkMenu.IsEnabled = true; }
        }

        private void SetExpInkImage()
        {
            // Same seven-entry menu, attached to expInkImage.
            cmiExpImage = new ContextMenu();
            expInkImage.ContextMenu = cmiExpImage;

            miiExpImage1 = new MenuItem();
            miiExpImage1.Header = "Ink";
            miiExpImage2 = new MenuItem();
            miiExpImage2.Header = "Ink and Gesture";
            Separator miiExpImageSepa1 = new Separator();
            miiExpImage3 = new MenuItem();
            miiExpImage3.Header = "Select";
            Separator miiExpImageSepa2 = new Separator();
            miiExpImage4 = new MenuItem();
            miiExpImage4.Header = "Erase by Point";
            miiExpImage5 = new MenuItem();
            miiExpImage5.Header = "Erase by Stroke";

            miiExpImage1.Click += new RoutedEventHandler(miiExpImage1_Click);
            miiExpImage2.Click += new RoutedEventHandler(miiExpImage2_Click);
            miiExpImage3.Click += new RoutedEventHandler(miiExpImage3_Click);
            miiExpImage4.Click += new RoutedEventHandler(miiExpImage4_Click);
            miiExpImage5.Click += new RoutedEventHandler(miiExpImage5_Click);

            cmiExpImage.Items.Add(miiExpImage1);
            cmiExpImage.Items.Add(miiExpImage2);
            cmiExpImage.Items.Add(miiExpImageSepa1);
            cmiExpImage.Items.Add(miiExpImage3);
            cmiExpImage.Items.Add(miiExpImageSepa2);
            cmiExpImage.Items.Add(miiExpImage4);
            cmiExpImage.Items.Add(miiExpImage5);
        }

        /// <summary>
        /// Same number-to-mode mapping, applied to expInkImage.
        /// </summary>
        void miiExpImage2_Click(object sender, RoutedEventArgs e)
        {
            expInkImage.EditingMode = InkCanvasEditingMode.InkAndGesture;
        }

        void miiExpImage1_Click(object sender, RoutedEventArgs e)
        {
            expInkImage.EditingMode = InkCanvasEditingMode.Ink;
        }

        void miiExpImage5_Click(object sender, RoutedEventArgs e)
        {
            expInkImage.EditingMode = InkCanvasEditingMode.EraseByStroke;
        }

        void miiExpImage3_Click(object sender, RoutedEventArgs e)
        {
            expInkImage.EditingMode = InkCanvasEditingMode.Select;
        }

        void miiExpImage4_Click(object sender, RoutedEventArgs e)
        {
            expInkImage.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }

        // Function And Methods //

        private void DoHelpCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The help file is looked up beside the running assembly, not in the current working
            // folder.
            Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            // Strips the file name from the assembly path to get its folder, so
            // "D:\Apps\Editor.exe" becomes "D:\Apps" and then "D:\Apps\LanlavioLibrary.chm".
            // Location must contain a backslash; otherwise LastIndexOf gives -1 and Remove throws.
            string path = System.IO.Path.Combine(
                a.Location.Remove(a.Location.LastIndexOf('\\')), "LanlavioLibrary.chm");
            // Only an existing file is started; otherwise an error box is shown, so a missing help
            // file never reaches Process.Start.
            if (System.IO.File.Exists(path))
            {
                // Process.Start receives a document path rather than an executable, so opening it
                // depends on the system's association for .chm files.
                System.Diagnostics.Process.Start(path);
            }
            else
            {
                string warninig = "Lanlavio Studio";
                System.Windows.MessageBox.Show("Cannot locate component. Reinstall the software may can fix this problems.",
                    warninig, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void DoPlayCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Starts all twelve media elements in a fixed order. Each has its own try, so one
            // element that is missing or cannot play does not stop the rest.
            try
            {
                try
                {
                    // MediaElement throws from Play, Pause and Stop unless LoadedBehavior is
                    // Manual, so it is set first. The value stays Manual afterward, so later Play
                    // and Pause calls on the element can work.
                    this.mediaStandard.LoadedBehavior = MediaState.Manual;
                    this.mediaStandard.Play();
                }
                catch { }
                try
                {
                    this.mediaTab.LoadedBehavior = MediaState.Manual;
                    this.mediaTab.Play();
                }
                catch { }
                try
                {
                    this.mediaInk.LoadedBehavior = MediaState.Manual;
                    this.mediaInk.Play();
                }
                catch { }
                try
                {
                    this.mediaText.LoadedBehavior = MediaState.Manual;
                    this.mediaText.Play();
                }
                catch { }
                try
                {
                    this.mediaImage.LoadedBehavior = MediaState.Manual;
                    this.mediaImage.Play();
                }
                catch { }

                // Second group: the five media elements of the expander view, handled the same
                // way.
                try
                {
                    this.expMediaStandard.LoadedBehavior = MediaState.Manual;
                    this.expMediaStandard.Play();
                }
                catch { }
                try
                {
                    this.expMediaTab.LoadedBehavior = MediaState.Manual;
                    this.expMediaTab.Play();
                }
                catch { }
                try
                {
                    this.expMediaInk.LoadedBehavior = MediaState.Manual;
                    this.expMediaInk.Play();
                }
                catch { }
                try
                {
                    this.expMediaText.LoadedBehavior = MediaState.Manual;
                    this.expMediaText.Play();
                }
                catch { }
                try
                {
                    this.expMediaImage.LoadedBehavior = MediaState.Manual;
                    this.expMediaImage.Play();
                }
                catch { }

                // Last come the two All elements, which are also covered by the play-all command.
                try
                {
                    this.mediaAll.LoadedBehavior = MediaState.Manual;
                    this.mediaAll.Play();
                }
                catch { }
                try
                {
                    // Playing expMediaAll here leaves its click handlers untouched. If the surface
                    // and button were in the play state, they stay there, and their next click
                    // calls Play again rather than Pause.
                    this.expMediaAll.LoadedBehavior = MediaState.Manual;
                    this.expMediaAll.Play();
                }
                catch { }
            }
            catch { }
        }
    }
}
