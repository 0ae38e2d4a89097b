/*
 * Declares the window's routed commands as public static fields, plus a fixed, ascending table of
 * font sizes. Every field is initialized once, when LanlavioEditor's static state is first
 * touched, so all open editor windows share the same command objects and the same array. A command
 * is matched by object reference, so each window needs its own CommandBinding pointing at the same
 * static instance, and a handler has to use its sender or target to tell which window invoked it.
 * Bindings, gestures and handlers are not set up here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace SelbeTix
{
    public partial class LanlavioEditor : Window
    {
        /// <summary>
        /// Each command is created with no input gestures, so none of them has a keyboard shortcut
        /// of its own. A shortcut only exists where a KeyBinding or an added InputGesture maps a
        /// key to the command. A command also does nothing until a CommandBinding for that exact
        /// instance sits on the element that receives it or on one of its ancestors. Without such a
        /// binding, CanExecute reports false and menu items or buttons bound to it stay disabled.
        /// The owner type passed here is LanlavioEditor for every command in this file.
        /// </summary>
        public static RoutedCommand FindCommand = new RoutedCommand("Find", typeof(LanlavioEditor));
        /// <summary>
        /// The string given to RoutedCommand sets only its Name property. Routing and
        /// CommandBinding matching compare the command object, so two commands with equal names
        /// would still be separate, and renaming one of these strings does not break a binding that
        /// refers to the field. The constructor rejects a null or empty name and a null owner type.
        /// An exception there would surface as a TypeInitializationException on the first use of
        /// any static member of LanlavioEditor.
        /// </summary>
        public static RoutedCommand FindNextCommand = new RoutedCommand("FindNext", typeof(LanlavioEditor));
        public static RoutedCommand ReplaceCommand = new RoutedCommand("Replace", typeof(LanlavioEditor));
        public static RoutedCommand GotoCommand = new RoutedCommand("Goto", typeof(LanlavioEditor));
        public static RoutedCommand DateTimeCommand = new RoutedCommand("DateTime", typeof(LanlavioEditor));
        /// <summary>
        /// EscapeToC and EscapeToXml are two separate instances, so each one needs its own
        /// CommandBinding and handler. Binding one does not enable the other.
        /// </summary>
        public static RoutedCommand EscapeToCCommand = new RoutedCommand("EscapeToC", typeof(LanlavioEditor));
        public static RoutedCommand EscapeToXmlCommand = new RoutedCommand("EscapeToXml", typeof(LanlavioEditor));
        public static RoutedCommand PageSetupCommand = new RoutedCommand("PageSetup", typeof(LanlavioEditor));
        /// <summary>
        /// ExitCommand is a new instance, separate from ApplicationCommands.Close. A binding for
        /// the built-in command does not handle this one, and the reverse holds too.
        /// </summary>
        public static RoutedCommand ExitCommand = new RoutedCommand("Exit", typeof(LanlavioEditor));
        public static RoutedCommand WordWrapCommand = new RoutedCommand("WordWrap", typeof(LanlavioEditor));
        public static RoutedCommand FontCommand = new RoutedCommand("Font", typeof(LanlavioEditor));
        public static RoutedCommand ShowStatusBarCommand = new RoutedCommand("ShowStatusBar", typeof(LanlavioEditor));
        public static RoutedCommand ShowHeaderFooterCommand = new RoutedCommand("ShowHeaderFooter", typeof(LanlavioEditor));
        public static RoutedCommand AboutCommand = new RoutedCommand("About", typeof(LanlavioEditor));
        public static RoutedCommand FileAssociationsCommand = new RoutedCommand("FileAssociations", typeof(LanlavioEditor));
        public static RoutedCommand SpellCheckCommand = new RoutedCommand("SpellCheck", typeof(LanlavioEditor));
        /// <summary>
        /// These three are separate instances. A binding for RichTextModeCommand does not enable
        /// either reading-direction command.
        /// </summary>
        public static RoutedCommand RichTextModeCommand = new RoutedCommand("RichTextMode", typeof(LanlavioEditor));
        public static RoutedCommand RightToLeftReadCommand = new RoutedCommand("RightToLeftRead", typeof(LanlavioEditor));
        public static RoutedCommand RichRightToLeftReadCommand = new RoutedCommand("RichRightToLeftRead", typeof(LanlavioEditor));
        public static RoutedCommand ViewerCommand = new RoutedCommand("Viewer", typeof(LanlavioEditor));
        /// <summary>
        /// The field is named WriterCommand but its Name is "Ink". Code that looks commands up by
        /// Name, such as through a custom converter or logging, has to use "Ink", not the field
        /// name.
        /// </summary>
        public static RoutedCommand WriterCommand = new RoutedCommand("Ink", typeof(LanlavioEditor));
        public static RoutedCommand ThumbnailsCommand = new RoutedCommand("Thumbnails", typeof(LanlavioEditor));
        /// <summary>
        /// PreviousCommand and NextCommand are separate from NavigationCommands.PreviousPage and
        /// NextPage. Controls that handle those built-in commands do not react to these.
        /// </summary>
        public static RoutedCommand PreviousCommand = new RoutedCommand("Previous", typeof(LanlavioEditor));
        public static RoutedCommand NextCommand = new RoutedCommand("Next", typeof(LanlavioEditor));
        public static RoutedCommand SignatureCommand = new RoutedCommand("Signature", typeof(LanlavioEditor));
        public static RoutedCommand PropertyCommand = new RoutedCommand("Property", typeof(LanlavioEditor));
        /// <summary>
        /// Begins the speech group, which runs through SaveSpeechCommand nine fields below.
        /// BeginSpeechCommand's Name is "StartSpeech", which differs from its field name.
        /// </summary>
        public static RoutedCommand BeginSpeechCommand = new RoutedCommand("StartSpeech", typeof(LanlavioEditor));
        public static RoutedCommand PauseSpeechCommand = new RoutedCommand("PauseSpeech", typeof(LanlavioEditor));
        public static RoutedCommand ResumeSpeechCommand = new RoutedCommand("ResumeSpeech", typeof(LanlavioEditor));
        public static RoutedCommand StopSpeechCommand = new RoutedCommand("StopSpeech", typeof(LanlavioEditor));
        /// <summary>
        /// The volume and speed commands use shortened Names ("IncreaseVol", "DecreaseSpd" and so
        /// on). Any lookup by Name has to use those exact strings.
        /// </summary>
        public static RoutedCommand IncreaseVolumeCommand = new RoutedCommand("IncreaseVol", typeof(LanlavioEditor));
        public static RoutedCommand DecreaseVolumeCommand = new RoutedCommand("DecreaseVol", typeof(LanlavioEditor));
        public static RoutedCommand IncreaseSpeedCommand = new RoutedCommand("IncreaseSpd", typeof(LanlavioEditor));
        public static RoutedCommand DecreaseSpeedCommand = new RoutedCommand("DecreaseSpd", typeof(LanlavioEditor));
        public static RoutedCommand SaveSpeechCommand = new RoutedCommand("SaveSpeech", typeof(LanlavioEditor));

        /// <summary>
        /// Starts a block whose Names mostly carry a "Do" prefix. PrintCommand and PreviewCommand
        /// are separate from ApplicationCommands.Print and PrintPreview, so bindings for the
        /// built-in ones do not fire for these.
        /// </summary>
        public static RoutedCommand PrintCommand = new RoutedCommand("DoPrint", typeof(LanlavioEditor));
        public static RoutedCommand PreviewCommand = new RoutedCommand("DoPreview", typeof(LanlavioEditor));
        /// <summary>
        /// BoldCommand and ItalicCommand are not EditingCommands.ToggleBold or ToggleItalic. A
        /// RichTextBox handles the EditingCommands through its own class bindings, but it leaves
        /// these alone unless the window adds a CommandBinding for them.
        /// </summary>
        public static RoutedCommand BoldCommand = new RoutedCommand("DoBold", typeof(LanlavioEditor));
        public static RoutedCommand ItalicCommand = new RoutedCommand("DoItalic", typeof(LanlavioEditor));
        /// <summary>
        /// There are four alignment commands, each a separate instance from the
        /// EditingCommands.AlignLeft family. Each one needs its own binding to become enabled.
        /// </summary>
        public static RoutedCommand AlignLeftCommand = new RoutedCommand("DoLeft", typeof(LanlavioEditor));
        public static RoutedCommand AlignCenterCommand = new RoutedCommand("DoCenter", typeof(LanlavioEditor));
        public static RoutedCommand AlignRightCommand = new RoutedCommand("DoRight", typeof(LanlavioEditor));
        public static RoutedCommand AlignJustifyCommand = new RoutedCommand("DoJustify", typeof(LanlavioEditor));
        public static RoutedCommand ShowColBrushCommand = new RoutedCommand("DoShowBrush", typeof(LanlavioEditor));
        public static RoutedCommand HyphenationCommand = new RoutedCommand("DoHyphenation", typeof(LanlavioEditor));
        public static RoutedCommand OptimalParCommand = new RoutedCommand("DoOptimal", typeof(LanlavioEditor));
        /// <summary>
        /// These size commands are separate from EditingCommands.IncreaseFontSize and
        /// DecreaseFontSize. A text box's built-in handling of those does not reach these.
        /// </summary>
        public static RoutedCommand IncreaseFontSizeCommand = new RoutedCommand("DoIncrease", typeof(LanlavioEditor));
        public static RoutedCommand DecreaseFontSizeCommand = new RoutedCommand("DoDecrease", typeof(LanlavioEditor));
        /// <summary>
        /// PlayCommand and PauseCommand are separate from MediaCommands.Play and Pause. A media
        /// element or control bound to the built-in ones does not respond to these.
        /// </summary>
        public static RoutedCommand PlayCommand = new RoutedCommand("DoPlay", typeof(LanlavioEditor));
        public static RoutedCommand PauseCommand = new RoutedCommand("DoPause", typeof(LanlavioEditor));

        /// <summary>
        /// Nine print-figure commands form a three-by-three grid: Left, Center and Right, each
        /// numbered 1 to 3. The Name is "DoPrint" + position + digit, so PrintFigureCenterCommand2
        /// is "DoPrintCenter2". Each cell is its own instance needing its own binding.
        /// </summary>
        public static RoutedCommand PrintFigureLeftCommand1 = new RoutedCommand("DoPrintLeft1", typeof(LanlavioEditor));
        public static RoutedCommand PrintFigureCenterCommand1 = new RoutedCommand("DoPrintCenter1", typeof(LanlavioEditor));
        public static RoutedCommand PrintFigureRightCommand1 = new RoutedCommand("DoPrintRight1", typeof(LanlavioEditor));
        public static RoutedCommand PrintFigureLeftCommand2 = new RoutedCommand("DoPrintLeft2", typeof(LanlavioEditor));
        public static RoutedCommand PrintFigureCenterCommand2 = new RoutedCommand("DoPrintCenter2", typeof(LanlavioEditor));
        public static RoutedCommand PrintFigureRightCommand2 = new RoutedCommand("DoPrintRight2", typeof(LanlavioEditor));
        public static RoutedCommand PrintFigureLeftCommand3 = new RoutedCommand("DoPrintLeft3", typeof(LanlavioEditor));
        public static RoutedCommand PrintFigureCenterCommand3 = new RoutedCommand("DoPrintCenter3", typeof(LanlavioEditor));
        public static RoutedCommand PrintFigureRightCommand3 = new RoutedCommand("DoPrintRight3", typeof(LanlavioEditor));
        /// <summary>
        /// The view-figure commands follow the same grid, with "DoView" in place of "DoPrint". For
        /// example, ViewFigureRightCommand3 is named "DoViewRight3".
        /// </summary>
        public static RoutedCommand ViewFigureLeftCommand1 = new RoutedCommand("DoViewLeft1", typeof(LanlavioEditor));
        public static RoutedCommand ViewFigureCenterCommand1 = new RoutedCommand("DoViewCenter1", typeof(LanlavioEditor));
        public static RoutedCommand ViewFigureRightCommand1 = new RoutedCommand("DoViewRight1", typeof(LanlavioEditor));
        public static RoutedCommand ViewFigureLeftCommand2 = new RoutedCommand("DoViewLeft2", typeof(LanlavioEditor));
        public static RoutedCommand ViewFigureCenterCommand2 = new RoutedCommand("DoViewCenter2", typeof(LanlavioEditor));
        public static RoutedCommand ViewFigureRightCommand2 = new RoutedCommand("DoViewRight2", typeof(LanlavioEditor));
        public static RoutedCommand ViewFigureLeftCommand3 = new RoutedCommand("DoViewLeft3", typeof(LanlavioEditor));
        public static RoutedCommand ViewFigureCenterCommand3 = new RoutedCommand("DoViewCenter3", typeof(LanlavioEditor));
        public static RoutedCommand ViewFigureRightCommand3 = new RoutedCommand("DoViewRight3", typeof(LanlavioEditor));
        /// <summary>
        /// ImageCommand, InkCommand and TextCommand each come in a numbered pair, 1 and 2. The
        /// digit is part of both the field name and the Name, and each number is a distinct
        /// instance.
        /// </summary>
        public static RoutedCommand ImageCommand1 = new RoutedCommand("DoImage1", typeof(LanlavioEditor));
        public static RoutedCommand ImageCommand2 = new RoutedCommand("DoImage2", typeof(LanlavioEditor));
        public static RoutedCommand InkCommand1 = new RoutedCommand("DoInk1", typeof(LanlavioEditor));
        public static RoutedCommand InkCommand2 = new RoutedCommand("DoInk2", typeof(LanlavioEditor));
        public static RoutedCommand TextCommand1 = new RoutedCommand("DoText1", typeof(LanlavioEditor));
        public static RoutedCommand TextCommand2 = new RoutedCommand("DoText2", typeof(LanlavioEditor));
        public static RoutedCommand CheckBoxCommand = new RoutedCommand("DoCheckBox", typeof(LanlavioEditor));
        public static RoutedCommand MediaCommand = new RoutedCommand("DoMedia", typeof(LanlavioEditor));
        public static RoutedCommand BlockCommand = new RoutedCommand("DoBlock", typeof(LanlavioEditor));
        public static RoutedCommand BackImageCommand = new RoutedCommand("DoBack", typeof(LanlavioEditor));
        public static RoutedCommand BackVideoCommand = new RoutedCommand("DoVideo", typeof(LanlavioEditor));
        public static RoutedCommand FloaterCommand = new RoutedCommand("DoFloater", typeof(LanlavioEditor));
        /// <summary>
        /// Twelve numbered table commands run from TableCommand1 ("DoTable1") to TableCommand12
        /// ("DoTable12"), with CustomTableCommand after them. The number in the field name matches
        /// the number in its Name in every case.
        /// </summary>
        public static RoutedCommand TableCommand1 = new RoutedCommand("DoTable1", typeof(LanlavioEditor));
        public static RoutedCommand TableCommand2 = new RoutedCommand("DoTable2", typeof(LanlavioEditor));
        public static RoutedCommand TableCommand3 = new RoutedCommand("DoTable3", typeof(LanlavioEditor));
        public static RoutedCommand TableCommand4 = new RoutedCommand("DoTable4", typeof(LanlavioEditor));
        public static RoutedCommand TableCommand5 = new RoutedCommand("DoTable5", typeof(LanlavioEditor));
        public static RoutedCommand TableCommand6 = new RoutedCommand("DoTable6", typeof(LanlavioEditor));
        public static RoutedCommand TableCommand7 = new RoutedCommand("DoTable7", typeof(LanlavioEditor));
        public static RoutedCommand TableCommand8 = new RoutedCommand("DoTable8", typeof(LanlavioEditor));
        public static RoutedCommand TableCommand9 = new RoutedCommand("DoTable9", typeof(LanlavioEditor));
        public static RoutedCommand TableCommand10 = new RoutedCommand("DoTable10", typeof(LanlavioEditor));
        public static RoutedCommand TableCommand11 = new RoutedCommand("DoTable11", typeof(LanlavioEditor));
        public static RoutedCommand TableCommand12 = new RoutedCommand("DoTable12", typeof(LanlavioEditor));
        public static RoutedCommand CustomTableCommand = new RoutedCommand("DoCustomTable", typeof(LanlavioEditor));
        /// <summary>
        /// Four kinds (Rich, Ink, Image and Media) each get six numbered Tab commands, 24 fields in
        /// all through TabMediaCommand6. Field name and Name differ only by the word "Command"
        /// between the kind and the digit, so TabInkCommand4 is named "TabInk4".
        /// </summary>
        public static RoutedCommand TabRichCommand1 = new RoutedCommand("TabRich1", typeof(LanlavioEditor));
        public static RoutedCommand TabRichCommand2 = new RoutedCommand("TabRich2", typeof(LanlavioEditor));
        public static RoutedCommand TabRichCommand3 = new RoutedCommand("TabRich3", typeof(LanlavioEditor));
        public static RoutedCommand TabRichCommand4 = new RoutedCommand("TabRich4", typeof(LanlavioEditor));
        public static RoutedCommand TabRichCommand5 = new RoutedCommand("TabRich5", typeof(LanlavioEditor));
        public static RoutedCommand TabRichCommand6 = new RoutedCommand("TabRich6", typeof(LanlavioEditor));
        public static RoutedCommand TabInkCommand1 = new RoutedCommand("TabInk1", typeof(LanlavioEditor));
        public static RoutedCommand TabInkCommand2 = new RoutedCommand("TabInk2", typeof(LanlavioEditor));
        public static RoutedCommand TabInkCommand3 = new RoutedCommand("TabInk3", typeof(LanlavioEditor));
        public static RoutedCommand TabInkCommand4 = new RoutedCommand("TabInk4", typeof(LanlavioEditor));
        public static RoutedCommand TabInkCommand5 = new RoutedCommand("TabInk5", typeof(LanlavioEditor));
        public static RoutedCommand TabInkCommand6 = new RoutedCommand("TabInk6", typeof(LanlavioEditor));
        public static RoutedCommand TabImageCommand1 = new RoutedCommand("TabImage1", typeof(LanlavioEditor));
        public static RoutedCommand TabImageCommand2 = new RoutedCommand("TabImage2", typeof(LanlavioEditor));
        public static RoutedCommand TabImageCommand3 = new RoutedCommand("TabImage3", typeof(LanlavioEditor));
        public static RoutedCommand TabImageCommand4 = new RoutedCommand("TabImage4", typeof(LanlavioEditor));
        public static RoutedCommand TabImageCommand5 = new RoutedCommand("TabImage5", typeof(LanlavioEditor));
        public static RoutedCommand TabImageCommand6 = new RoutedCommand("TabImage6", typeof(LanlavioEditor));
        public static RoutedCommand TabMediaCommand1 = new RoutedCommand("TabMedia1", typeof(LanlavioEditor));
        public static RoutedCommand TabMediaCommand2 = new RoutedCommand("TabMedia2", typeof(LanlavioEditor));
        public static RoutedCommand TabMediaCommand3 = new RoutedCommand("TabMedia3", typeof(LanlavioEditor));
        public static RoutedCommand TabMediaCommand4 = new RoutedCommand("TabMedia4", typeof(LanlavioEditor));
        public static RoutedCommand TabMediaCommand5 = new RoutedCommand("TabMedia5", typeof(LanlavioEditor));
        public static RoutedCommand TabMediaCommand6 = new RoutedCommand("TabMedia6", typeof(LanlavioEditor));
        /// <summary>
        /// These four single "Exp" commands have Names of the form "ExpDo" + kind. They are
        /// separate instances from MediaCommand, ImageCommand and the other non-Exp fields above.
        /// </summary>
        public static RoutedCommand ExpMediaCommand = new RoutedCommand("ExpDoMedia", typeof(LanlavioEditor));
        public static RoutedCommand ExpImageCommand = new RoutedCommand("ExpDoImage", typeof(LanlavioEditor));
        public static RoutedCommand ExpInkCommand = new RoutedCommand("ExpDoInk", typeof(LanlavioEditor));
        public static RoutedCommand ExpTextCommand = new RoutedCommand("ExpDoText", typeof(LanlavioEditor));
        /// <summary>
        /// This mirrors the 24 Tab commands above with an "Exp" prefix on both field name and Name.
        /// ExpTabRichCommand1 and TabRichCommand1 are unrelated objects, so binding one leaves the
        /// other disabled.
        /// </summary>
        public static RoutedCommand ExpTabRichCommand1 = new RoutedCommand("ExpTabRich1", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabRichCommand2 = new RoutedCommand("ExpTabRich2", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabRichCommand3 = new RoutedCommand("ExpTabRich3", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabRichCommand4 = new RoutedCommand("ExpTabRich4", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabRichCommand5 = new RoutedCommand("ExpTabRich5", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabRichCommand6 = new RoutedCommand("ExpTabRich6", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabInkCommand1 = new RoutedCommand("ExpTabInk1", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabInkCommand2 = new RoutedCommand("ExpTabInk2", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabInkCommand3 = new RoutedCommand("ExpTabInk3", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabInkCommand4 = new RoutedCommand("ExpTabInk4", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabInkCommand5 = new RoutedCommand("ExpTabInk5", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabInkCommand6 = new RoutedCommand("ExpTabInk6", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabImageCommand1 = new RoutedCommand("ExpTabImage1", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabImageCommand2 = new RoutedCommand("ExpTabImage2", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabImageCommand3 = new RoutedCommand("ExpTabImage3", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabImageCommand4 = new RoutedCommand("ExpTabImage4", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabImageCommand5 = new RoutedCommand("ExpTabImage5", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabImageCommand6 = new RoutedCommand("ExpTabImage6", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabMediaCommand1 = new RoutedCommand("ExpTabMedia1", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabMediaCommand2 = new RoutedCommand("ExpTabMedia2", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabMediaCommand3 = new RoutedCommand("ExpTabMedia3", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabMediaCommand4 = new RoutedCommand("ExpTabMedia4", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabMediaCommand5 = new RoutedCommand("ExpTabMedia5", typeof(LanlavioEditor));
        public static RoutedCommand ExpTabMediaCommand6 = new RoutedCommand("ExpTabMedia6", typeof(LanlavioEditor));
        /// <summary>
        /// These twelve commands cover every ordered pair of two different kinds among Ink, Text,
        /// Image and Media (4 × 3 = 12). Order matters: InkTextCommand and TextInkCommand are
        /// separate commands, and no kind is paired with itself.
        /// </summary>
        public static RoutedCommand InkTextCommand = new RoutedCommand("InkText", typeof(LanlavioEditor));
        public static RoutedCommand InkImageCommand = new RoutedCommand("InkImage", typeof(LanlavioEditor));
        public static RoutedCommand InkMediaCommand = new RoutedCommand("InkMedia", typeof(LanlavioEditor));
        public static RoutedCommand TextInkCommand = new RoutedCommand("TextInk", typeof(LanlavioEditor));
        public static RoutedCommand TextImageCommand = new RoutedCommand("TextImage", typeof(LanlavioEditor));
        public static RoutedCommand TextMediaCommand = new RoutedCommand("TextMedia", typeof(LanlavioEditor));
        public static RoutedCommand ImageInkCommand = new RoutedCommand("ImageInk", typeof(LanlavioEditor));
        public static RoutedCommand ImageTextCommand = new RoutedCommand("ImageText", typeof(LanlavioEditor));
        public static RoutedCommand ImageMediaCommand = new RoutedCommand("ImageMedia", typeof(LanlavioEditor));
        public static RoutedCommand MediaInkCommand = new RoutedCommand("MediaInk", typeof(LanlavioEditor));
        public static RoutedCommand MediaTextCommand = new RoutedCommand("MediaText", typeof(LanlavioEditor));
        public static RoutedCommand MediaImageCommand = new RoutedCommand("MediaImage", typeof(LanlavioEditor));
        /// <summary>
        /// This repeats the same twelve ordered pairs with an "Exp" prefix. ExpImageMediaCommand is
        /// named "ExpImageMedia" and is a separate object from ImageMediaCommand.
        /// </summary>
        public static RoutedCommand ExpInkTextCommand = new RoutedCommand("ExpInkText", typeof(LanlavioEditor));
        public static RoutedCommand ExpInkImageCommand = new RoutedCommand("ExpInkImage", typeof(LanlavioEditor));
        public static RoutedCommand ExpInkMediaCommand = new RoutedCommand("ExpInkMedia", typeof(LanlavioEditor));
        public static RoutedCommand ExpTextInkCommand = new RoutedCommand("ExpTextInk", typeof(LanlavioEditor));
        public static RoutedCommand ExpTextImageCommand = new RoutedCommand("ExpTextImage", typeof(LanlavioEditor));
        public static RoutedCommand ExpTextMediaCommand = new RoutedCommand("ExpTextMedia", typeof(LanlavioEditor));
        public static RoutedCommand ExpImageInkCommand = new RoutedCommand("ExpImageInk", typeof(LanlavioEditor));
        public static RoutedCommand ExpImageTextCommand = new RoutedCommand("ExpImageText", typeof(LanlavioEditor));
        public static RoutedCommand ExpImageMediaCommand = new RoutedCommand("ExpImageMedia", typeof(LanlavioEditor));
        public static RoutedCommand ExpMediaInkCommand = new RoutedCommand("ExpMediaInk", typeof(LanlavioEditor));
        public static RoutedCommand ExpMediaTextCommand = new RoutedCommand("ExpMediaText", typeof(LanlavioEditor));
        public static RoutedCommand ExpMediaImageCommand = new RoutedCommand("ExpMediaImage", typeof(LanlavioEditor));
        /// <summary>
        /// AllOneCommand and ExpAllOneCommand close the pair block. As with the other Exp fields,
        /// each one is bound independently.
        /// </summary>
        public static RoutedCommand AllOneCommand = new RoutedCommand("AllOne", typeof(LanlavioEditor));
        public static RoutedCommand ExpAllOneCommand = new RoutedCommand("ExpAllOne", typeof(LanlavioEditor));

        /// <summary>
        /// These fields drop the "Command" suffix that the others use, and their Names start with
        /// "DoChange". There are six of them (Stdr, Tab, Ink, Text, Image and All), and each is
        /// matched by reference like every other command here.
        /// </summary>
        public static RoutedCommand ChangeMediaStdr = new RoutedCommand("DoChangeStdr", typeof(LanlavioEditor));
        public static RoutedCommand ChangeMediaTab = new RoutedCommand("DoChangeTab", typeof(LanlavioEditor));
        public static RoutedCommand ChangeMediaInk = new RoutedCommand("DoChangeInk", typeof(LanlavioEditor));
        public static RoutedCommand ChangeMediaText = new RoutedCommand("DoChangeText", typeof(LanlavioEditor));
        public static RoutedCommand ChangeMediaImage = new RoutedCommand("DoChangeImage", typeof(LanlavioEditor));
        public static RoutedCommand ChangeMediaAll = new RoutedCommand("DoChangeAll", typeof(LanlavioEditor));
        /// <summary>
        /// This repeats the six ChangeMedia commands with "Exp" inserted in both field name and
        /// Name. ChangeMediaExpAll is named "DoChangeExpAll".
        /// </summary>
        public static RoutedCommand ChangeMediaExpStdr = new RoutedCommand("DoChangeExpStdr", typeof(LanlavioEditor));
        public static RoutedCommand ChangeMediaExpTab = new RoutedCommand("DoChangeExpTab", typeof(LanlavioEditor));
        public static RoutedCommand ChangeMediaExpInk = new RoutedCommand("DoChangeExpInk", typeof(LanlavioEditor));
        public static RoutedCommand ChangeMediaExpText = new RoutedCommand("DoChangeExpText", typeof(LanlavioEditor));
        public static RoutedCommand ChangeMediaExpImage = new RoutedCommand("DoChangeExpImage", typeof(LanlavioEditor));
        public static RoutedCommand ChangeMediaExpAll = new RoutedCommand("DoChangeExpAll", typeof(LanlavioEditor));

        /// <summary>
        /// Holds 76 sizes in strictly ascending order, from 3.0 at index 0 to 640.0 at index 75.
        /// The gap between neighbours grows as the sizes grow: 1 up to 6, then 0.5 up to 14, 1 up
        /// to 20, 2 up to 40, 4 up to 80, 8 up to 160, 16 up to 320, and 32 up to 640. Any caller
        /// that uses Array.BinarySearch depends on that order. For example, searching for 21.0
        /// returns ~26, because 20.0 sits at index 25 and 22.0 at index 26. The array is public and
        /// mutable and shared by every window, so a change to it is seen by all of them.
        /// </summary>
        public static double[] CommonFontSizes = new double[]{3.0,4.0,5.0,6.0,6.5,7.0,7.5,8.0,8.5,
            9.0,9.5,10.0,10.5,11.0,11.5,12.0,12.5,13.0,13.5,14.0,15.0,16.0,17.0,18.0,19.0,20.0,22.0,
            24.0,26.0,28.0,30.0,32.0,34.0,36.0,38.0,40.0,44.0,48.0,52.0,56.0,60.0,64.0,68.0,72.0,
            76.0,80.0,88.0,96.0,104.0,112.0,120.0,128.0,136.0,144.0,152.0,160.0,176.0,192.0,208.0,
            224.0,240.0,256.0,272.0,288.0,304.0,320.0,352.0,384.0,416.0,448.0,480.0,512.0,544.0,
            576.0,608.0,640.0 };
    }
}
