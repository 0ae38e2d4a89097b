/*
 * Declares the window's routed commands as public static fields, each a RoutedCommand built from a
 * name string and MainWindow as its owner type. A RoutedCommand holds no action of its own.
 * Executing one raises routed CanExecute and Executed events that travel from the target element
 * until a CommandBinding for that same command object handles them, so each field does something
 * only where such a binding is registered. Because the fields are static, each is created once for
 * the type and shared by every MainWindow instance, which lets XAML reach them through x:Static.
 * The using aliases make Color, Brush, PointF and Image refer to their WPF types.
 */
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Speech.Synthesis;
using System.Windows.Markup;
using System.Windows.Xps.Serialization;
using System.Windows.Xps.Packaging;
using Microsoft.Win32;
using System.Printing;
using System.Windows.Documents.Serialization;
using Color = System.Windows.Media.Color;
using Brush = System.Windows.Media.Brush;
using PointF = System.Windows.Point;
using Image = System.Windows.Controls.Image;


namespace EvbeRio
{
    public partial class MainWindow : Window
    {
        // Create Commands
        public static RoutedCommand HyphenationCommand = new RoutedCommand("DoHyphenation", typeof(MainWindow));
        /// <summary>
        /// The string passed to the constructor is only a label, and it often differs from the
        /// field name (DoHyphenation for HyphenationCommand, RightLeft here). Bindings match the
        /// command object itself, so editing a string leaves bindings intact, while assigning a new
        /// object to a field leaves earlier bindings attached to the old one.
        /// </summary>
        public static RoutedCommand RightToLeftReadCommand = new RoutedCommand("RightLeft", typeof(MainWindow));
        public static RoutedCommand OptimalParCommand = new RoutedCommand("DoOptimal", typeof(MainWindow));

        /// <summary>
        /// Page and output commands start this group. When no CommandBinding on the route handles a
        /// command, CanExecute reports false, so any button or menu item using it shows as disabled
        /// until a binding exists.
        /// </summary>
        public static RoutedCommand PageSetupCommand = new RoutedCommand("PageSetup", typeof(MainWindow));
        public static RoutedCommand PreviewCommand = new RoutedCommand("DoPreview", typeof(MainWindow));
        /// <summary>
        /// These are new command objects, separate from the built-in EditingCommands.ToggleBold and
        /// ToggleItalic. A RichTextBox's own handling of the built-in commands does not apply to
        /// them; they work only through bindings made for these fields.
        /// </summary>
        public static RoutedCommand BoldCommand = new RoutedCommand("DoBold", typeof(MainWindow));
        public static RoutedCommand ItalicCommand = new RoutedCommand("DoItalic", typeof(MainWindow));
        /// <summary>
        /// The four alignment commands are likewise distinct from EditingCommands.AlignLeft,
        /// AlignCenter, AlignRight and AlignJustify and need their own bindings.
        /// </summary>
        public static RoutedCommand AlignLeftCommand = new RoutedCommand("DoLeft", typeof(MainWindow));
        public static RoutedCommand AlignCenterCommand = new RoutedCommand("DoCenter", typeof(MainWindow));
        public static RoutedCommand AlignRightCommand = new RoutedCommand("DoRight", typeof(MainWindow));
        public static RoutedCommand AlignJustifyCommand = new RoutedCommand("DoJustify", typeof(MainWindow));
        /// <summary>
        /// Print and SaveOther are plain RoutedCommands, not ApplicationCommands.Print or SaveAs,
        /// so standard key gestures such as Ctrl+P do not reach them unless an InputBinding is
        /// added for them.
        /// </summary>
        public static RoutedCommand PrintCommand = new RoutedCommand("DoPrint", typeof(MainWindow));
        public static RoutedCommand SaveOtherCommand = new RoutedCommand("DoSaveOther", typeof(MainWindow));
        /// <summary>
        /// Play and Stop are a pair of separate commands; a handler cannot run for one when the
        /// other is invoked.
        /// </summary>
        public static RoutedCommand PlayCommand = new RoutedCommand("DoPlay", typeof(MainWindow));
        public static RoutedCommand StopCommand = new RoutedCommand("DoStop", typeof(MainWindow));

        /// <summary>
        /// Image, ink and text commands come in pairs numbered 1 and 2. Each number is a separate
        /// object needing its own binding; a CommandParameter from the invoking control is the
        /// other way to tell otherwise alike invocations apart.
        /// </summary>
        public static RoutedCommand ImageCommand1 = new RoutedCommand("DoImage1", typeof(MainWindow));
        public static RoutedCommand ImageCommand2 = new RoutedCommand("DoImage2", typeof(MainWindow));
        public static RoutedCommand InkCommand1 = new RoutedCommand("DoInk1", typeof(MainWindow));
        public static RoutedCommand InkCommand2 = new RoutedCommand("DoInk2", typeof(MainWindow));
        public static RoutedCommand TextCommand1 = new RoutedCommand("DoText1", typeof(MainWindow));
        public static RoutedCommand TextCommand2 = new RoutedCommand("DoText2", typeof(MainWindow));
        /// <summary>
        /// Four single commands follow, one each for CheckBox, Media, Block and BackImage; none has
        /// a numbered twin.
        /// </summary>
        public static RoutedCommand CheckBoxCommand = new RoutedCommand("DoCheckBox", typeof(MainWindow));
        public static RoutedCommand MediaCommand = new RoutedCommand("DoMedia", typeof(MainWindow));
        public static RoutedCommand BlockCommand = new RoutedCommand("DoBlock", typeof(MainWindow));
        public static RoutedCommand BackImageCommand = new RoutedCommand("DoBackImage", typeof(MainWindow));
        /// <summary>
        /// Six TabRich commands, numbered 1 to 6. A single handler bound to all six has to compare
        /// e.Command against these fields to learn which one was invoked.
        /// </summary>
        public static RoutedCommand TabRichCommand1 = new RoutedCommand("TabRich1", typeof(MainWindow));
        public static RoutedCommand TabRichCommand2 = new RoutedCommand("TabRich2", typeof(MainWindow));
        public static RoutedCommand TabRichCommand3 = new RoutedCommand("TabRich3", typeof(MainWindow));
        public static RoutedCommand TabRichCommand4 = new RoutedCommand("TabRich4", typeof(MainWindow));
        public static RoutedCommand TabRichCommand5 = new RoutedCommand("TabRich5", typeof(MainWindow));
        public static RoutedCommand TabRichCommand6 = new RoutedCommand("TabRich6", typeof(MainWindow));
        
        /// <summary>
        /// Six TabInk commands, numbered 1 to 6 like the TabRich block above them.
        /// </summary>
        public static RoutedCommand TabInkCommand1 = new RoutedCommand("TabInk1", typeof(MainWindow));
        public static RoutedCommand TabInkCommand2 = new RoutedCommand("TabInk2", typeof(MainWindow));
        public static RoutedCommand TabInkCommand3 = new RoutedCommand("TabInk3", typeof(MainWindow));
        public static RoutedCommand TabInkCommand4 = new RoutedCommand("TabInk4", typeof(MainWindow));
        public static RoutedCommand TabInkCommand5 = new RoutedCommand("TabInk5", typeof(MainWindow));
        public static RoutedCommand TabInkCommand6 = new RoutedCommand("TabInk6", typeof(MainWindow));

        /// <summary>
        /// Six TabImage commands, numbered 1 to 6 in the same pattern.
        /// </summary>
        public static RoutedCommand TabImageCommand1 = new RoutedCommand("TabImage1", typeof(MainWindow));
        public static RoutedCommand TabImageCommand2 = new RoutedCommand("TabImage2", typeof(MainWindow));
        public static RoutedCommand TabImageCommand3 = new RoutedCommand("TabImage3", typeof(MainWindow));
        public static RoutedCommand TabImageCommand4 = new RoutedCommand("TabImage4", typeof(MainWindow));
        public static RoutedCommand TabImageCommand5 = new RoutedCommand("TabImage5", typeof(MainWindow));
        public static RoutedCommand TabImageCommand6 = new RoutedCommand("TabImage6", typeof(MainWindow));

        /// <summary>
        /// Six TabMedia commands, numbered 1 to 6, which complete the four tab blocks of six, 24
        /// commands in all.
        /// </summary>
        public static RoutedCommand TabMediaCommand1 = new RoutedCommand("TabMedia1", typeof(MainWindow));
        public static RoutedCommand TabMediaCommand2 = new RoutedCommand("TabMedia2", typeof(MainWindow));
        public static RoutedCommand TabMediaCommand3 = new RoutedCommand("TabMedia3", typeof(MainWindow));
        public static RoutedCommand TabMediaCommand4 = new RoutedCommand("TabMedia4", typeof(MainWindow));
        public static RoutedCommand TabMediaCommand5 = new RoutedCommand("TabMedia5", typeof(MainWindow));
        public static RoutedCommand TabMediaCommand6 = new RoutedCommand("TabMedia6", typeof(MainWindow));

        /// <summary>
        /// Exp-prefixed commands follow; the prefix appears in both the field name and the name
        /// string. This first block has one command each for Media, Image, Ink and Text, where the
        /// plain Image, Ink and Text commands above come in numbered pairs.
        /// </summary>
        public static RoutedCommand ExpMediaCommand = new RoutedCommand("ExpDoMedia", typeof(MainWindow));
        public static RoutedCommand ExpImageCommand = new RoutedCommand("ExpDoImage", typeof(MainWindow));
        public static RoutedCommand ExpInkCommand = new RoutedCommand("ExpDoInk", typeof(MainWindow));
        public static RoutedCommand ExpTextCommand = new RoutedCommand("ExpDoText", typeof(MainWindow));

        /// <summary>
        /// Six ExpTabRich commands, which mirror TabRich 1 to 6 one for one.
        /// </summary>
        public static RoutedCommand ExpTabRichCommand1 = new RoutedCommand("ExpTabRich1", typeof(MainWindow));
        public static RoutedCommand ExpTabRichCommand2 = new RoutedCommand("ExpTabRich2", typeof(MainWindow));
        public static RoutedCommand ExpTabRichCommand3 = new RoutedCommand("ExpTabRich3", typeof(MainWindow));
        public static RoutedCommand ExpTabRichCommand4 = new RoutedCommand("ExpTabRich4", typeof(MainWindow));
        public static RoutedCommand ExpTabRichCommand5 = new RoutedCommand("ExpTabRich5", typeof(MainWindow));
        public static RoutedCommand ExpTabRichCommand6 = new RoutedCommand("ExpTabRich6", typeof(MainWindow));

        /// <summary>
        /// Six ExpTabInk commands, which mirror TabInk 1 to 6.
        /// </summary>
        public static RoutedCommand ExpTabInkCommand1 = new RoutedCommand("ExpTabInk1", typeof(MainWindow));
        public static RoutedCommand ExpTabInkCommand2 = new RoutedCommand("ExpTabInk2", typeof(MainWindow));
        public static RoutedCommand ExpTabInkCommand3 = new RoutedCommand("ExpTabInk3", typeof(MainWindow));
        public static RoutedCommand ExpTabInkCommand4 = new RoutedCommand("ExpTabInk4", typeof(MainWindow));
        public static RoutedCommand ExpTabInkCommand5 = new RoutedCommand("ExpTabInk5", typeof(MainWindow));
        public static RoutedCommand ExpTabInkCommand6 = new RoutedCommand("ExpTabInk6", typeof(MainWindow));

        /// <summary>
        /// Six ExpTabImage commands, which mirror TabImage 1 to 6.
        /// </summary>
        public static RoutedCommand ExpTabImageCommand1 = new RoutedCommand("ExpTabImage1", typeof(MainWindow));
        public static RoutedCommand ExpTabImageCommand2 = new RoutedCommand("ExpTabImage2", typeof(MainWindow));
        public static RoutedCommand ExpTabImageCommand3 = new RoutedCommand("ExpTabImage3", typeof(MainWindow));
        public static RoutedCommand ExpTabImageCommand4 = new RoutedCommand("ExpTabImage4", typeof(MainWindow));
        public static RoutedCommand ExpTabImageCommand5 = new RoutedCommand("ExpTabImage5", typeof(MainWindow));
        public static RoutedCommand ExpTabImageCommand6 = new RoutedCommand("ExpTabImage6", typeof(MainWindow));

        /// <summary>
        /// Six ExpTabMedia commands, which mirror TabMedia 1 to 6. The four Exp tab blocks add
        /// another 24 commands.
        /// </summary>
        public static RoutedCommand ExpTabMediaCommand1 = new RoutedCommand("ExpTabMedia1", typeof(MainWindow));
        public static RoutedCommand ExpTabMediaCommand2 = new RoutedCommand("ExpTabMedia2", typeof(MainWindow));
        public static RoutedCommand ExpTabMediaCommand3 = new RoutedCommand("ExpTabMedia3", typeof(MainWindow));
        public static RoutedCommand ExpTabMediaCommand4 = new RoutedCommand("ExpTabMedia4", typeof(MainWindow));
        public static RoutedCommand ExpTabMediaCommand5 = new RoutedCommand("ExpTabMedia5", typeof(MainWindow));
        public static RoutedCommand ExpTabMediaCommand6 = new RoutedCommand("ExpTabMedia6", typeof(MainWindow));

        /// <summary>
        /// One command for each ordered pair drawn from Ink, Text, Image and Media: four kinds,
        /// each paired with the three others, gives 12. They are grouped by first name, here Ink
        /// with Text, Image and Media, and InkText is a different object from TextInk.
        /// </summary>
        public static RoutedCommand InkTextCommand = new RoutedCommand("InkText", typeof(MainWindow));
        public static RoutedCommand InkImageCommand = new RoutedCommand("InkImage", typeof(MainWindow));
        public static RoutedCommand InkMediaCommand = new RoutedCommand("InkMedia", typeof(MainWindow));

        /// <summary>
        /// Text paired with Ink, Image and Media, in that order.
        /// </summary>
        public static RoutedCommand TextInkCommand = new RoutedCommand("TextInk", typeof(MainWindow));
        public static RoutedCommand TextImageCommand = new RoutedCommand("TextImage", typeof(MainWindow));
        public static RoutedCommand TextMediaCommand = new RoutedCommand("TextMedia", typeof(MainWindow));

        /// <summary>
        /// Image paired with Ink, Text and Media.
        /// </summary>
        public static RoutedCommand ImageInkCommand = new RoutedCommand("ImageInk", typeof(MainWindow));
        public static RoutedCommand ImageTextCommand = new RoutedCommand("ImageText", typeof(MainWindow));
        public static RoutedCommand ImageMediaCommand = new RoutedCommand("ImageMedia", typeof(MainWindow));

        /// <summary>
        /// Media paired with Ink, Text and Image, completing the twelve pairs.
        /// </summary>
        public static RoutedCommand MediaInkCommand = new RoutedCommand("MediaInk", typeof(MainWindow));
        public static RoutedCommand MediaTextCommand = new RoutedCommand("MediaText", typeof(MainWindow));
        public static RoutedCommand MediaImageCommand = new RoutedCommand("MediaImage", typeof(MainWindow));

        /// <summary>
        /// The same twelve pairs again with the Exp prefix, in the same order, so each block lines
        /// up with its plain counterpart above.
        /// </summary>
        public static RoutedCommand ExpInkTextCommand = new RoutedCommand("ExpInkText", typeof(MainWindow));
        public static RoutedCommand ExpInkImageCommand = new RoutedCommand("ExpInkImage", typeof(MainWindow));
        public static RoutedCommand ExpInkMediaCommand = new RoutedCommand("ExpInkMedia", typeof(MainWindow));

        /// <summary>
        /// Exp Text paired with Ink, Image and Media.
        /// </summary>
        public static RoutedCommand ExpTextInkCommand = new RoutedCommand("ExpTextInk", typeof(MainWindow));
        public static RoutedCommand ExpTextImageCommand = new RoutedCommand("ExpTextImage", typeof(MainWindow));
        public static RoutedCommand ExpTextMediaCommand = new RoutedCommand("ExpTextMedia", typeof(MainWindow));

        /// <summary>
        /// Exp Image paired with Ink, Text and Media.
        /// </summary>
        public static RoutedCommand ExpImageInkCommand = new RoutedCommand("ExpImageInk", typeof(MainWindow));
        public static RoutedCommand ExpImageTextCommand = new RoutedCommand("ExpImageText", typeof(MainWindow));
        public static RoutedCommand ExpImageMediaCommand = new RoutedCommand("ExpImageMedia", typeof(MainWindow));

        /// <summary>
        /// Exp Media paired with Ink, Text and Image.
        /// </summary>
        public static RoutedCommand ExpMediaInkCommand = new RoutedCommand("ExpMediaInk", typeof(MainWindow));
        public static RoutedCommand ExpMediaTextCommand = new RoutedCommand("ExpMediaText", typeof(MainWindow));
        public static RoutedCommand ExpMediaImageCommand = new RoutedCommand("ExpMediaImage", typeof(MainWindow));

        /// <summary>
        /// AllOne and its Exp counterpart stand alone, with no numbered or paired variants.
        /// </summary>
        public static RoutedCommand AllOneCommand = new RoutedCommand("AllOne", typeof(MainWindow));
        public static RoutedCommand ExpAllOneCommand = new RoutedCommand("ExpAllOne", typeof(MainWindow));

        /// <summary>
        /// Nine speech commands: begin, pause, resume, stop, two volume steps, two speed steps and
        /// save. The file imports System.Speech.Synthesis, whose SpeechSynthesizer accepts Volume
        /// only from 0 to 100 and Rate only from -10 to 10, the ranges any volume or speed step has
        /// to stay within.
        /// </summary>
        public static RoutedCommand BeginSpeechCommand = new RoutedCommand("StartSpeech", typeof(MainWindow));
        public static RoutedCommand PauseSpeechCommand = new RoutedCommand("PauseSpeech", typeof(MainWindow));
        public static RoutedCommand ResumeSpeechCommand = new RoutedCommand("ResumeSpeech", typeof(MainWindow));
        public static RoutedCommand StopSpeechCommand = new RoutedCommand("StopSpeech", typeof(MainWindow));
        /// <summary>
        /// Increase and decrease are separate commands rather than one command with a signed
        /// parameter. Their name strings shorten Volume and Speed to Vol and Spd.
        /// </summary>
        public static RoutedCommand IncreaseVolumeCommand = new RoutedCommand("IncreaseVol", typeof(MainWindow));
        public static RoutedCommand DecreaseVolumeCommand = new RoutedCommand("DecreaseVol", typeof(MainWindow));
        public static RoutedCommand IncreaseSpeedCommand = new RoutedCommand("IncreaseSpd", typeof(MainWindow));
        public static RoutedCommand DecreaseSpeedCommand = new RoutedCommand("DecreaseSpd", typeof(MainWindow));
        /// <summary>
        /// SaveSpeech is separate from SaveOtherCommand, so binding one does not enable the other.
        /// </summary>
        public static RoutedCommand SaveSpeechCommand = new RoutedCommand("SaveSpeech", typeof(MainWindow));


        /// <summary>
        /// These six fields drop the Command suffix used elsewhere, and their name strings begin
        /// with DoChange. The suffixes Stdr, Tab, Ink, Text, Image and All are kept as they stand.
        /// </summary>
        public static RoutedCommand ChangeMediaStdr = new RoutedCommand("DoChangeStdr", typeof(MainWindow));
        public static RoutedCommand ChangeMediaTab = new RoutedCommand("DoChangeTab", typeof(MainWindow));
        public static RoutedCommand ChangeMediaInk = new RoutedCommand("DoChangeInk", typeof(MainWindow));
        public static RoutedCommand ChangeMediaText = new RoutedCommand("DoChangeText", typeof(MainWindow));
        public static RoutedCommand ChangeMediaImage = new RoutedCommand("DoChangeImage", typeof(MainWindow));
        public static RoutedCommand ChangeMediaAll = new RoutedCommand("DoChangeAll", typeof(MainWindow));

        /// <summary>
        /// The Exp versions of the six ChangeMedia commands, in the same order of suffixes, so a
        /// binding table can pair each one with its plain counterpart by position.
        /// </summary>
        public static RoutedCommand ChangeMediaExpStdr = new RoutedCommand("DoChangeExpStdr", typeof(MainWindow));
        public static RoutedCommand ChangeMediaExpTab = new RoutedCommand("DoChangeExpTab", typeof(MainWindow));
        public static RoutedCommand ChangeMediaExpInk = new RoutedCommand("DoChangeExpInk", typeof(MainWindow));
        public static RoutedCommand ChangeMediaExpText = new RoutedCommand("DoChangeExpText", typeof(MainWindow));
        public static RoutedCommand ChangeMediaExpImage = new RoutedCommand("DoChangeExpImage", typeof(MainWindow));
        public static RoutedCommand ChangeMediaExpAll = new RoutedCommand("DoChangeExpAll", typeof(MainWindow));
    }
}
