/*
 * Sets the line spacing of the rich-text document `flowDoc` to one of several fixed heights, and
 * pushes one volume slider's value to ten media players. Each line-spacing handler follows the
 * same order: it resets both the document and every block to automatic height (`Double.NaN`), then
 * applies its own fixed value to both. The two volume methods run the same ten assignments, so a
 * change to the list of players must be made in both.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;

namespace EvbeRio
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Sets a line height of 25 on the document and on each block in its content.
        /// </summary>
        private void DuaLimaCommand(object sender, RoutedEventArgs e)
        {
            // Any exception is swallowed, so if a step throws, the steps before it stay applied
            // and nothing reports the failure.
            try
            {
                // In WPF, `Double.NaN` means automatic line height, so this pass clears any
                // earlier fixed spacing.
                flowDoc.LineHeight = Double.NaN;
                // The range runs from `ContentStart` to `ContentEnd`, so `ApplyPropertyValue`
                // reaches every block. A block keeps its own local value over the one it would
                // inherit from the document, which is why blocks are set as well as `flowDoc`.
                TextRange textRange = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                // After the reset, the document-level value is set to the new fixed height.
                flowDoc.LineHeight = 25;
                // A new range over the same full span carries the fixed height onto each block.
                // The final state is 25 on the document and on every block.
                TextRange textRange1 = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 25d);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 25d);
            }
            catch
            {
            }

        }
        /// <summary>
        /// Same reset-then-apply sequence as `DuaLimaCommand`, ending with a line height of 26.
        /// </summary>
        private void DuaEnamCommand(object sender, RoutedEventArgs e)
        {

            try
            {
                flowDoc.LineHeight = Double.NaN;
                TextRange textRange = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                flowDoc.LineHeight = 26;
                TextRange textRange1 = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 26d);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 26d);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same sequence, ending with 27 on the document and every block.
        /// </summary>
        private void DuaTujuhCommand(object sender, RoutedEventArgs e)
        {

            try
            {
                flowDoc.LineHeight = Double.NaN;
                TextRange textRange = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                flowDoc.LineHeight = 27;
                TextRange textRange1 = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 27d);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 27d);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same sequence, ending with 28 on the document and every block.
        /// </summary>
        private void DuaDelapanCommand(object sender, RoutedEventArgs e)
        {

            try
            {
                flowDoc.LineHeight = Double.NaN;
                TextRange textRange = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                flowDoc.LineHeight = 28;
                TextRange textRange1 = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 28d);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 28d);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same sequence, ending with 29 on the document and every block.
        /// </summary>
        private void DuaSembilanCommand(object sender, RoutedEventArgs e)
        {

            try
            {
                flowDoc.LineHeight = Double.NaN;
                TextRange textRange = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                flowDoc.LineHeight = 29;
                TextRange textRange1 = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 29d);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 29d);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same sequence, ending with 30 on the document and every block.
        /// </summary>
        private void TigaPuluhCommand(object sender, RoutedEventArgs e)
        {

            try
            {
                flowDoc.LineHeight = Double.NaN;
                TextRange textRange = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                flowDoc.LineHeight = 30;
                TextRange textRange1 = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 30d);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 30d);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same sequence, ending with 35 on the document and every block.
        /// </summary>
        private void TigaLimaCommand(object sender, RoutedEventArgs e)
        {

            try
            {
                flowDoc.LineHeight = Double.NaN;
                TextRange textRange = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                flowDoc.LineHeight = 35;
                TextRange textRange1 = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 35d);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 35d);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same sequence, ending with 40 on the document and every block.
        /// </summary>
        private void EmpatPuluhCommand(object sender, RoutedEventArgs e)
        {

            try
            {
                flowDoc.LineHeight = Double.NaN;
                TextRange textRange = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                textRange.ApplyPropertyValue(Block.LineHeightProperty, Double.NaN);
                flowDoc.LineHeight = 40;
                TextRange textRange1 = new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 40d);
                textRange1.ApplyPropertyValue(Block.LineHeightProperty, 40d);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs when the slider value changes, but it reads `VolumeSlider.Value` directly instead
        /// of the event arguments. All ten players receive the same value.
        /// </summary>
        private void VolumeSliderChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Each assignment has its own try block. If one player is null or throws, its failure
            // is dropped and the remaining players still get the volume.
            try { mediaStandard.Volume = (double)VolumeSlider.Value; } catch { }
            try { mediaTab.Volume = (double)VolumeSlider.Value; } catch { }
            try { mediaText.Volume = (double)VolumeSlider.Value; } catch { }
            try { mediaImage.Volume = (double)VolumeSlider.Value; } catch { }
            try { mediaAll.Volume = (double)VolumeSlider.Value; } catch { }
            // The `expMedia*` players are updated with the same value as the `media*` players, so
            // all ten stay at one level.
            try { expMediaStandard.Volume = (double)VolumeSlider.Value; } catch { }
            try { expMediaTab.Volume = (double)VolumeSlider.Value; } catch { }
            try { expMediaText.Volume = (double)VolumeSlider.Value; } catch { }
            try { expMediaImage.Volume = (double)VolumeSlider.Value; } catch { }
            try { expMediaAll.Volume = (double)VolumeSlider.Value; } catch { }
        }
        /// <summary>
        /// Copies the slider's current value to the same ten players whenever it is called. This
        /// lets them match the slider without waiting for a change event.
        /// </summary>
        private void InitializePropertyVolumeValues()
        {


            // Uses the same per-player try blocks as `VolumeSliderChanged`, so one failing player
            // does not stop the rest.
            try { mediaStandard.Volume = (double)VolumeSlider.Value; } catch { }
            try { mediaTab.Volume = (double)VolumeSlider.Value; } catch { }
            try { mediaText.Volume = (double)VolumeSlider.Value; } catch { }
            try { mediaImage.Volume = (double)VolumeSlider.Value; } catch { }
            try { mediaAll.Volume = (double)VolumeSlider.Value; } catch { }
            try { expMediaStandard.Volume = (double)VolumeSlider.Value; } catch { }
            try { expMediaTab.Volume = (double)VolumeSlider.Value; } catch { }
            try { expMediaText.Volume = (double)VolumeSlider.Value; } catch { }
            try { expMediaImage.Volume = (double)VolumeSlider.Value; } catch { }
            try { expMediaAll.Volume = (double)VolumeSlider.Value; } catch { }
        }
    }


}
