/*
 * Builds the main window's whole element tree in code rather than from markup. It loads a merged
 * resource dictionary, hooks window and drag events, and binds each command to its handler. It
 * then creates the menus, a tool bar of buttons and colour or width combo boxes, and a reader
 * above a status strip, and docks them in one root DockPanel. The small static helpers return the
 * item they fill, so calls nest inside Items.Add. Each named element lives in an internal field
 * that stays null until InitializeComponent has run.
 */
namespace EvbeRio
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Annotations;
    using System.Globalization;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Documents;
    using Microsoft.Win32;
    using System.Speech.Synthesis;
    using System.Collections;
    using System.Drawing.Printing;
    using System.Windows.Markup;
    using System.Windows.Controls;
    using System.Windows.Xps.Packaging;
    using System.Windows.Xps.Serialization;
    using System.Printing;
    using System.Windows.Media.Imaging;

    public partial class MainWindow : Window
    {
        // Named elements of the window layout
        internal MainWindow _mainWindow;
        internal MenuItem _openMenu;
        internal MenuItem _saveMenu;
        internal MenuItem _saveAsMenu;
        internal MenuItem _saveOtherMenu;
        internal MenuItem _previewMenu;
        internal MenuItem _setupMenu;
        internal MenuItem _printMenu;
        internal MenuItem SelectAllMenu;
        internal MenuItem _dropShadowMenu;
        internal MenuItem _pictureMenu;
        internal MenuItem _mediaMenu;
        /// <summary>
        /// Starts collapsed and is bound to ChangeMediaStdr, while _mediaMenu is bound to
        /// MediaCommand; MediaBar and MediaBarRev in the tool bar form the same pair.
        /// </summary>
        internal MenuItem _mediaMenuRev;
        internal MenuItem _checkMenu;
        internal MenuItem _inkMenuHost;
        internal MenuItem _inkMenu;
        internal MenuItem _inkMenuBorder;
        internal MenuItem _boxMenu;
        internal MenuItem _blockMenu;
        internal MenuItem _tabMenu;
        internal MenuItem _tabInkMenu;
        internal MenuItem _tabMediaMenu;
        internal MenuItem _tabMediaMenuRev;
        internal MenuItem _tabMediaMenuAll;
        internal MenuItem _tabMediaMenuAllRev;
        internal MenuItem _customMenu;
        internal MenuItem _tabInkMediaMenu;
        internal MenuItem _tabTextInkMenu;
        internal MenuItem _tabTextMediaMenu;
        internal MenuItem _tabTextMediaMenuRev;
        internal MenuItem _tabImageInkMenu;
        internal MenuItem _tabImageMediaMenu;
        internal MenuItem _tabImageMediaMenuRev;
        internal MenuItem _expMenu;
        internal MenuItem _expInkMenu;
        internal MenuItem _expMediaMenu;
        internal MenuItem _expMediaMenuRev;
        internal MenuItem _expCustomMenu;
        internal MenuItem _expInkMenuTab;
        internal MenuItem _expMediaMenuTab;
        internal MenuItem _expMediaMenuTabRev;
        internal MenuItem _expMediaMenuAll;
        internal MenuItem _expMediaMenuAllRev;
        internal MenuItem _expInkMediaMenu;
        internal MenuItem _expTextInkMenu;
        internal MenuItem _expTextMediaMenu;
        internal MenuItem _expTextMediaMenuRev;
        internal MenuItem _expImageInkMenu;
        internal MenuItem _expImageMediaMenu;
        internal MenuItem _expImageMediaMenuRev;
        internal MenuItem _spacingMenu;
        internal MenuItem _styleMenu;
        internal MenuItem _styleOneMenu;
        internal MenuItem _styleTwoMenu;
        internal MenuItem _styleThreeMenu;
        internal MenuItem _styleFourMenu;
        internal MenuItem _backImageMenu;
        internal MenuItem _readingMenu2;
        internal MenuItem _optimalMenu2;
        internal MenuItem _hypeMenu2;
        internal MenuItem _speakMenu;
        internal MenuItem _speechMenuStart;
        internal MenuItem _speechMenuPause;
        internal MenuItem _SpeechMenuResume;
        internal MenuItem _speechMenuStop;
        internal MenuItem _speechMenuInVol;
        internal MenuItem _speechMenuDeVol;
        /// <summary>
        /// Sits directly among the Speech menu items and runs from 0 to 100, starting at 100; it is
        /// a different control from VolumeSlider in the status strip.
        /// </summary>
        internal Slider SpeechVolumeSlider;
        internal MenuItem _speechMenuInSpd;
        internal MenuItem _speechMenuDeSpd;
        /// <summary>
        /// Runs from -10 to 10 and keeps the Slider default of 0, so it starts in the middle of its
        /// range.
        /// </summary>
        internal Slider SpeedSlider;
        internal MenuItem _speechMenuSave;
        internal MenuItem AboutMenu;
        internal Button OpenBar;
        internal Button SaveBar;
        internal Button PrintBar;
        internal Button PrintSetupBar;
        internal Button DocPreviewBar;
        /// <summary>
        /// Each item's Tag holds a hex colour string, and the selection handler reads that Tag;
        /// item 1 is this box's fallback, as noted where the items are added.
        /// </summary>
        internal ComboBox colorTopBox;
        internal ComboBox colorBottomBox;
        internal Menu PictureBar;
        internal Button MediaBar;
        internal Button MediaBarRev;
        internal Menu TabControlBar;
        internal Menu ExpanderBar;
        internal Button CutBar;
        internal Button CopyBar;
        internal Button PasteBar;
        internal ComboBox foregroundBox;
        internal ComboBox columnBrushBox;
        /// <summary>
        /// Here Tag and Content are the same width text, for example "300" and "300".
        /// </summary>
        internal ComboBox columnWidthBox;
        internal Button BoldBar;
        internal Button ItalicBar;
        internal Button AlignLeftBar;
        internal Button AlignCenterBar;
        internal Button AlignRightBar;
        internal Button JustifyBar;
        internal Button SpeechBar;
        internal Button StopSpeechBar;
        internal Button ColorBar;
        internal Button NoteBar;
        internal Button InkBar;
        internal Menu RemAnnBar;
        internal DockPanel textBoxHostingPanel;
        /// <summary>
        /// The Highlight, Note and Ink Note buttons and the Remove Annotations item all target this
        /// reader, so their annotation commands act on the shown document.
        /// </summary>
        internal FlowDocumentReader _docReader;
        internal TextBox iStateBox;
        internal TextBox SpeedBox;
        internal TextBox VolumeBox;
        internal TextBox ZoomBox;
        /// <summary>
        /// Bound to HyphenationCommand, the same command as the View menu's Hyphenation item.
        /// </summary>
        internal CheckBox _hypCheckBox;
        /// <summary>
        /// Unlike SpeechVolumeSlider, it runs from 0 to 1 with a LargeChange of 0.1 and raises
        /// VolumeSliderChanged whenever its value moves.
        /// </summary>
        internal Slider VolumeSlider;

        // Builds the window layout: menus, tool bar, reader and status boxes.
        private void InitializeComponent()
        {
            BeginInit();
            Resources.MergedDictionaries.Add((ResourceDictionary)Application.LoadComponent(new Uri("/EvbeRio;component/ElementResources.xaml", UriKind.Relative)));

            _mainWindow = this;
            AllowDrop = true;
            Closed += WindowClosed;
            Initialized += WindowInitialized;
            // The page handles drags itself and refuses a file (no drop effect), so the window
            // also takes the handled events and offers the file drop again while it moves.
            AddHandler(DragDrop.DropEvent, new DragEventHandler(WindowDragDrop), true);
            AddHandler(DragDrop.DragEnterEvent, new DragEventHandler(WindowDragEnter), true);
            AddHandler(DragDrop.DragOverEvent, new DragEventHandler(WindowDragEnter), true);
            Loaded += WindowLoaded;

            // Command bindings
            AddCommandBinding(ApplicationCommands.Save, DoSaveCommand);
            AddCommandBinding(ApplicationCommands.Open, DoOpenCommand);
            AddCommandBinding(ApplicationCommands.SaveAs, DoSaveAsCommand);
            AddCommandBinding(ApplicationCommands.Find, DoFindCommand);
            AddCommandBinding(ApplicationCommands.Help, DoHelpCommand);
            AddCommandBinding(SaveOtherCommand, DoSaveOtherCommand);
            AddCommandBinding(ApplicationCommands.Print, DoPrintCommand);
            AddCommandBinding(HyphenationCommand, DoHyphenationCommand);
            AddCommandBinding(OptimalParCommand, DoOptimalParCommand);
            AddCommandBinding(RightToLeftReadCommand, DoRightToLeftReadCommand);
            AddCommandBinding(ApplicationCommands.PrintPreview, DoPreviewCommand);
            AddCommandBinding(EditingCommands.ToggleBold, DoBoldCommand);
            AddCommandBinding(EditingCommands.ToggleItalic, DoItalicCommand);
            AddCommandBinding(EditingCommands.AlignLeft, DoAlignLeftCommand);
            AddCommandBinding(EditingCommands.AlignCenter, DoAlignCenterCommand);
            AddCommandBinding(EditingCommands.AlignRight, DoAlignRightCommand);
            AddCommandBinding(EditingCommands.AlignJustify, DoAlignJustifyCommand);
            AddCommandBinding(PageSetupCommand, DoPageSetupCommand);
            AddCommandBinding(PlayCommand, DoPlayCommand);
            AddCommandBinding(StopCommand, DoStopCommand);
            AddCommandBinding(ImageCommand1, DoImageCommand1);
            AddCommandBinding(ImageCommand2, DoImageCommand2);
            AddCommandBinding(MediaCommand, DoMediaCommand);
            AddCommandBinding(CheckBoxCommand, DoCheckBoxCommand);
            AddCommandBinding(InkCommand1, DoInkCommand1);
            AddCommandBinding(InkCommand2, DoInkCommand2);
            AddCommandBinding(TextCommand1, DoTextCommand1);
            AddCommandBinding(TextCommand2, DoTextCommand2);
            AddCommandBinding(BlockCommand, DoBlockCommand);
            AddCommandBinding(BackImageCommand, DoBackImageCommand);
            AddCommandBinding(TabInkCommand1, DoTabInkCommand1);
            AddCommandBinding(TabInkCommand2, DoTabInkCommand2);
            AddCommandBinding(TabInkCommand3, DoTabInkCommand3);
            AddCommandBinding(TabInkCommand4, DoTabInkCommand4);
            AddCommandBinding(TabInkCommand5, DoTabInkCommand5);
            AddCommandBinding(TabInkCommand6, DoTabInkCommand6);
            AddCommandBinding(TabRichCommand1, DoTabRichCommand1);
            AddCommandBinding(TabRichCommand2, DoTabRichCommand2);
            AddCommandBinding(TabRichCommand3, DoTabRichCommand3);
            AddCommandBinding(TabRichCommand4, DoTabRichCommand4);
            AddCommandBinding(TabRichCommand5, DoTabRichCommand5);
            AddCommandBinding(TabRichCommand6, DoTabRichCommand6);
            AddCommandBinding(TabImageCommand1, DoTabImageCommand1);
            AddCommandBinding(TabImageCommand2, DoTabImageCommand2);
            AddCommandBinding(TabImageCommand3, DoTabImageCommand3);
            AddCommandBinding(TabImageCommand4, DoTabImageCommand4);
            AddCommandBinding(TabImageCommand5, DoTabImageCommand5);
            AddCommandBinding(TabImageCommand6, DoTabImageCommand6);
            AddCommandBinding(TabMediaCommand1, DoTabMediaCommand1);
            AddCommandBinding(TabMediaCommand2, DoTabMediaCommand2);
            AddCommandBinding(TabMediaCommand3, DoTabMediaCommand3);
            AddCommandBinding(TabMediaCommand4, DoTabMediaCommand4);
            AddCommandBinding(TabMediaCommand5, DoTabMediaCommand5);
            AddCommandBinding(TabMediaCommand6, DoTabMediaCommand6);
            AddCommandBinding(AllOneCommand, DoAllOneCommand);
            AddCommandBinding(InkTextCommand, DoInkTextCommand);
            AddCommandBinding(InkImageCommand, DoInkImageCommand);
            AddCommandBinding(InkMediaCommand, DoInkMediaCommand);
            AddCommandBinding(TextInkCommand, DoTextInkCommand);
            AddCommandBinding(TextImageCommand, DoTextImageCommand);
            AddCommandBinding(TextMediaCommand, DoTextMediaCommand);
            AddCommandBinding(ImageInkCommand, DoImageInkCommand);
            AddCommandBinding(ImageTextCommand, DoImageTextCommand);
            AddCommandBinding(ImageMediaCommand, DoImageMediaCommand);
            AddCommandBinding(MediaInkCommand, DoMediaInkCommand);
            AddCommandBinding(MediaTextCommand, DoMediaTextCommand);
            AddCommandBinding(MediaImageCommand, DoMediaImageCommand);
            AddCommandBinding(ExpImageCommand, DoExpImageCommand);
            AddCommandBinding(ExpMediaCommand, DoExpMediaCommand);
            AddCommandBinding(ExpInkCommand, DoExpInkCommand);
            AddCommandBinding(ExpTextCommand, DoExpTextCommand);
            AddCommandBinding(ExpTabInkCommand1, DoExpTabInkCommand1);
            AddCommandBinding(ExpTabInkCommand2, DoExpTabInkCommand2);
            AddCommandBinding(ExpTabInkCommand3, DoExpTabInkCommand3);
            AddCommandBinding(ExpTabInkCommand4, DoExpTabInkCommand4);
            AddCommandBinding(ExpTabInkCommand5, DoExpTabInkCommand5);
            AddCommandBinding(ExpTabInkCommand6, DoExpTabInkCommand6);
            AddCommandBinding(ExpTabRichCommand1, DoExpTabRichCommand1);
            AddCommandBinding(ExpTabRichCommand2, DoExpTabRichCommand2);
            AddCommandBinding(ExpTabRichCommand3, DoExpTabRichCommand3);
            AddCommandBinding(ExpTabRichCommand4, DoExpTabRichCommand4);
            AddCommandBinding(ExpTabRichCommand5, DoExpTabRichCommand5);
            AddCommandBinding(ExpTabRichCommand6, DoExpTabRichCommand6);
            AddCommandBinding(ExpTabImageCommand1, DoExpTabImageCommand1);
            AddCommandBinding(ExpTabImageCommand2, DoExpTabImageCommand2);
            AddCommandBinding(ExpTabImageCommand3, DoExpTabImageCommand3);
            AddCommandBinding(ExpTabImageCommand4, DoExpTabImageCommand4);
            AddCommandBinding(ExpTabImageCommand5, DoExpTabImageCommand5);
            AddCommandBinding(ExpTabImageCommand6, DoExpTabImageCommand6);
            AddCommandBinding(ExpTabMediaCommand1, DoExpTabMediaCommand1);
            AddCommandBinding(ExpTabMediaCommand2, DoExpTabMediaCommand2);
            AddCommandBinding(ExpTabMediaCommand3, DoExpTabMediaCommand3);
            AddCommandBinding(ExpTabMediaCommand4, DoExpTabMediaCommand4);
            AddCommandBinding(ExpTabMediaCommand5, DoExpTabMediaCommand5);
            AddCommandBinding(ExpTabMediaCommand6, DoExpTabMediaCommand6);
            AddCommandBinding(ExpAllOneCommand, DoExpAllOneCommand);
            AddCommandBinding(ExpInkTextCommand, DoExpInkTextCommand);
            AddCommandBinding(ExpInkImageCommand, DoExpInkImageCommand);
            AddCommandBinding(ExpInkMediaCommand, DoExpInkMediaCommand);
            AddCommandBinding(ExpTextInkCommand, DoExpTextInkCommand);
            AddCommandBinding(ExpTextImageCommand, DoExpTextImageCommand);
            AddCommandBinding(ExpTextMediaCommand, DoExpTextMediaCommand);
            AddCommandBinding(ExpImageInkCommand, DoExpImageInkCommand);
            AddCommandBinding(ExpImageTextCommand, DoExpImageTextCommand);
            AddCommandBinding(ExpImageMediaCommand, DoExpImageMediaCommand);
            AddCommandBinding(ExpMediaInkCommand, DoExpMediaInkCommand);
            AddCommandBinding(ExpMediaTextCommand, DoExpMediaTextCommand);
            AddCommandBinding(ExpMediaImageCommand, DoExpMediaImageCommand);
            AddCommandBinding(BeginSpeechCommand, DoBeginSpeechCommand);
            AddCommandBinding(PauseSpeechCommand, DoPauseSpeechCommand);
            AddCommandBinding(ResumeSpeechCommand, DoResumeSpeechCommand);
            AddCommandBinding(StopSpeechCommand, DoStopSpeechCommand);
            AddCommandBinding(IncreaseVolumeCommand, DoIncreaseVolume);
            AddCommandBinding(DecreaseVolumeCommand, DoDecreaseVolume);
            AddCommandBinding(IncreaseSpeedCommand, DoIncreaseSpeed);
            AddCommandBinding(DecreaseSpeedCommand, DoDecreaseSpeed);
            AddCommandBinding(SaveSpeechCommand, DoSaveSpeech);
            AddCommandBinding(ChangeMediaStdr, DoChangeMediaStdr);
            AddCommandBinding(ChangeMediaTab, DoChangeMediaTab);
            AddCommandBinding(ChangeMediaInk, DoChangeMediaInk);
            AddCommandBinding(ChangeMediaText, DoChangeMediaText);
            AddCommandBinding(ChangeMediaImage, DoChangeMediaImage);
            AddCommandBinding(ChangeMediaAll, DoChangeMediaAll);
            AddCommandBinding(ChangeMediaExpStdr, DoChangeMediaExpStdr);
            AddCommandBinding(ChangeMediaExpTab, DoChangeMediaExpTab);
            AddCommandBinding(ChangeMediaExpInk, DoChangeMediaExpInk);
            AddCommandBinding(ChangeMediaExpText, DoChangeMediaExpText);
            AddCommandBinding(ChangeMediaExpImage, DoChangeMediaExpImage);
            AddCommandBinding(ChangeMediaExpAll, DoChangeMediaExpAll);

            // Menu items
            _openMenu = new MenuItem { Header = "_Open...", Command = ApplicationCommands.Open };
            _saveMenu = new MenuItem { Header = "_Save", Command = ApplicationCommands.Save };
            _saveAsMenu = new MenuItem { Header = "Save _As...", Command = ApplicationCommands.SaveAs };
            _saveOtherMenu = new MenuItem { Header = "Save _Other...", Command = SaveOtherCommand };
            _previewMenu = new MenuItem { Header = "Print Pre_view", Command = ApplicationCommands.PrintPreview };
            _setupMenu = new MenuItem { Header = "Page Set_up...", Command = PageSetupCommand };
            _printMenu = new MenuItem { Header = "_Print...", Command = ApplicationCommands.Print, CommandTarget = this };
            SelectAllMenu = new MenuItem { Header = "Select _All", Command = ApplicationCommands.SelectAll };
            _dropShadowMenu = new MenuItem { Header = "_Drop Shadow", IsCheckable = true };
            _pictureMenu = new MenuItem { Header = "_Picture" };
            _mediaMenu = new MenuItem { Header = "_Media Player", Command = MediaCommand };
            _mediaMenuRev = new MenuItem { Header = "Change _Media", Command = ChangeMediaStdr, Visibility = Visibility.Collapsed };
            _checkMenu = new MenuItem { Header = "_Check Box", Command = CheckBoxCommand };
            _inkMenuHost = new MenuItem { Header = "_Ink Note" };
            _inkMenu = new MenuItem { Header = "Ink Note", Command = InkCommand1 };
            _inkMenuBorder = new MenuItem { Header = "Bordered Ink Note", Command = InkCommand2 };
            _boxMenu = new MenuItem { Header = "_Text Note" };
            _blockMenu = new MenuItem { Header = "_Block", Command = BlockCommand };
            _tabMenu = new MenuItem { Header = "T_ab Panel" };
            _tabInkMenu = new MenuItem { Header = "Ink Note", Command = TabInkCommand1 };
            _tabMediaMenu = new MenuItem { Header = "Media Player", Command = TabMediaCommand1 };
            _tabMediaMenuRev = new MenuItem { Header = "Change Media", Command = ChangeMediaTab, Visibility = Visibility.Collapsed };
            _tabMediaMenuAll = new MenuItem { Header = "Media, Picture, Text and Ink", Command = AllOneCommand };
            _tabMediaMenuAllRev = new MenuItem { Header = "Change Media (Media, Picture, Text and Ink)", Command = ChangeMediaAll, Visibility = Visibility.Collapsed };
            _customMenu = new MenuItem { Header = "_Custom" };
            _tabInkMediaMenu = new MenuItem { Header = "Ink Notes and Media", Command = InkMediaCommand };
            _tabTextInkMenu = new MenuItem { Header = "Text Notes and Ink Note", Command = TextInkCommand };
            _tabTextMediaMenu = new MenuItem { Header = "Text Notes and Media", Command = TextMediaCommand };
            _tabTextMediaMenuRev = new MenuItem { Header = "Change Media (Text Notes)", Command = ChangeMediaText, Visibility = Visibility.Collapsed };
            _tabImageInkMenu = new MenuItem { Header = "Pictures and Ink Note", Command = ImageInkCommand };
            _tabImageMediaMenu = new MenuItem { Header = "Pictures and Media", Command = ImageMediaCommand };
            _tabImageMediaMenuRev = new MenuItem { Header = "Change Media (Pictures)", Command = ChangeMediaImage, Visibility = Visibility.Collapsed };
            _expMenu = new MenuItem { Header = "_Expander Panel" };
            _expInkMenu = new MenuItem { Header = "Ink Note", Command = ExpInkCommand };
            _expMediaMenu = new MenuItem { Header = "Media Player", Command = ExpMediaCommand };
            _expMediaMenuRev = new MenuItem { Header = "Change Media", Command = ChangeMediaExpStdr, Visibility = Visibility.Collapsed };
            _expCustomMenu = new MenuItem { Header = "_Custom" };
            _expInkMenuTab = new MenuItem { Header = "Ink Note Tab", Command = ExpTabInkCommand1 };
            _expMediaMenuTab = new MenuItem { Header = "Media Player Tab", Command = ExpTabMediaCommand1 };
            _expMediaMenuTabRev = new MenuItem { Header = "Change Media (Tab)", Command = ChangeMediaExpTab, Visibility = Visibility.Collapsed };
            _expMediaMenuAll = new MenuItem { Header = "Media, Picture, Text and Ink", Command = ExpAllOneCommand };
            _expMediaMenuAllRev = new MenuItem { Header = "Change Media (Media, Picture, Text and Ink)", Command = ChangeMediaExpAll, Visibility = Visibility.Collapsed };
            _expInkMediaMenu = new MenuItem { Header = "Ink Notes and Media", Command = ExpInkMediaCommand };
            _expTextInkMenu = new MenuItem { Header = "Text Notes and Ink Note", Command = ExpTextInkCommand };
            _expTextMediaMenu = new MenuItem { Header = "Text Notes and Media", Command = ExpTextMediaCommand };
            _expTextMediaMenuRev = new MenuItem { Header = "Change Media (Text Notes)", Command = ChangeMediaExpText, Visibility = Visibility.Collapsed };
            _expImageInkMenu = new MenuItem { Header = "Pictures and Ink Note", Command = ExpImageInkCommand };
            _expImageMediaMenu = new MenuItem { Header = "Pictures and Media", Command = ExpImageMediaCommand };
            _expImageMediaMenuRev = new MenuItem { Header = "Change Media (Pictures)", Command = ChangeMediaExpImage, Visibility = Visibility.Collapsed };
            _spacingMenu = new MenuItem { Header = "_Line Spacing" };
            _styleMenu = new MenuItem { Header = "Page _Style" };
            _styleOneMenu = new MenuItem { Header = "Style _1" };
            _styleOneMenu.Click += ChangeToStyleOneCommand;
            _styleTwoMenu = new MenuItem { Header = "Style _2" };
            _styleTwoMenu.Click += ChangeToStyleTwoCommand;
            _styleThreeMenu = new MenuItem { Header = "Style _3" };
            _styleThreeMenu.Click += ChangeToStyleThreeCommand;
            _styleFourMenu = new MenuItem { Header = "Style _4" };
            _styleFourMenu.Click += ChangeToStyleFourCommand;
            _backImageMenu = new MenuItem { Header = "_Background Image...", Command = BackImageCommand };
            _readingMenu2 = new MenuItem { Header = "_Right to Left Reading", Command = RightToLeftReadCommand };
            _optimalMenu2 = new MenuItem { Header = "_Optimal Paragraph", Command = OptimalParCommand };
            _hypeMenu2 = new MenuItem { Header = "_Hyphenation", Command = HyphenationCommand };
            _speakMenu = new MenuItem { Header = "Speak When a Document _Opens", IsCheckable = true };
            _speakMenu.Click += OpenSpeakCommand;
            _speechMenuStart = new MenuItem { Header = "_Start Speech", Command = BeginSpeechCommand };
            _speechMenuPause = new MenuItem { Header = "_Pause Speech", Command = PauseSpeechCommand };
            _SpeechMenuResume = new MenuItem { Header = "_Resume Speech", Command = ResumeSpeechCommand };
            _speechMenuStop = new MenuItem { Header = "S_top Speech", Command = StopSpeechCommand };
            _speechMenuInVol = new MenuItem { Header = "_Increase Volume", Command = IncreaseVolumeCommand };
            _speechMenuDeVol = new MenuItem { Header = "_Decrease Volume", Command = DecreaseVolumeCommand };
            SpeechVolumeSlider = new Slider();
            SpeechVolumeSlider.Minimum = 0;
            SpeechVolumeSlider.Maximum = 100;
            SpeechVolumeSlider.MinWidth = 100;
            SpeechVolumeSlider.Value = 100;
            _speechMenuInSpd = new MenuItem { Header = "Increase Spee_d", Command = IncreaseSpeedCommand };
            _speechMenuDeSpd = new MenuItem { Header = "Decrease Spe_ed", Command = DecreaseSpeedCommand };
            SpeedSlider = new Slider();
            SpeedSlider.Minimum = -10;
            SpeedSlider.Maximum = 10;
            SpeedSlider.MinWidth = 100;
            _speechMenuSave = new MenuItem { Header = "Save Speech to _WAV...", Command = SaveSpeechCommand };
            AboutMenu = new MenuItem { Header = "_About" };
            AboutMenu.Click += DoAboutCommand;

            _inkMenuHost.Items.Add(_inkMenu);
            _inkMenuHost.Items.Add(_inkMenuBorder);
            AddMenuItems(_pictureMenu, CreateMenuItem("Picture", ImageCommand1), CreateMenuItem("Bordered Picture", ImageCommand2));
            AddMenuItems(_boxMenu, CreateMenuItem("Text Note", TextCommand1), CreateMenuItem("Bordered Text Note", TextCommand2));
            AddMenuItems(_customMenu, CreateMenuItem("Ink Notes and Text Note", InkTextCommand), CreateMenuItem("Ink Notes and Picture", InkImageCommand),
                CreateMenuItem("Text Notes and Picture", TextImageCommand), CreateMenuItem("Pictures and Text Note", ImageTextCommand));
            AddMenuItems(_expCustomMenu, CreateMenuItem("Ink Notes and Text Note", ExpInkTextCommand), CreateMenuItem("Ink Notes and Picture", ExpInkImageCommand),
                CreateMenuItem("Text Notes and Picture", ExpTextImageCommand), CreateMenuItem("Pictures and Text Note", ExpImageTextCommand));

            AddMenuItems(_tabMenu, _tabInkMenu, _tabMediaMenu, _tabMediaMenuRev, _tabMediaMenuAll, _tabMediaMenuAllRev, _customMenu,
                _tabInkMediaMenu, _tabTextInkMenu, _tabTextMediaMenu, _tabTextMediaMenuRev, _tabImageInkMenu, _tabImageMediaMenu, _tabImageMediaMenuRev);

            AddMenuItems(_expMenu, _expInkMenu, CreateMenuItem("Picture", ExpImageCommand), CreateMenuItem("Text Note", ExpTextCommand),
                _expMediaMenu, _expMediaMenuRev, _expCustomMenu, _expInkMenuTab, _expMediaMenuTab,
                _expMediaMenuTabRev, _expMediaMenuAll, _expMediaMenuAllRev, _expInkMediaMenu, _expTextInkMenu, _expTextMediaMenu,
                _expTextMediaMenuRev, _expImageInkMenu, _expImageMediaMenu, _expImageMediaMenuRev);

            AddMenuItems(_spacingMenu,
                CreateMenuItem("Default", LineDefaultCommand),
                CreateMenuItem("20", DuaPuluhCommand),
                CreateMenuItem("21", DuaSatuCommand),
                CreateMenuItem("22", DuaDuaCommand),
                CreateMenuItem("23", DuaTigaCommand),
                CreateMenuItem("24", DuaEmpatCommand),
                CreateMenuItem("25", DuaLimaCommand),
                CreateMenuItem("26", DuaEnamCommand),
                CreateMenuItem("27", DuaTujuhCommand),
                CreateMenuItem("28", DuaDelapanCommand),
                CreateMenuItem("29", DuaSembilanCommand),
                CreateMenuItem("30", TigaPuluhCommand),
                CreateMenuItem("35", TigaLimaCommand),
                CreateMenuItem("40", EmpatPuluhCommand));

            AddMenuItems(_styleMenu, _styleOneMenu, _styleTwoMenu, _styleThreeMenu, _styleFourMenu);

            Menu mainMenu = new Menu();
            DockPanel.SetDock(mainMenu, Dock.Top);
            mainMenu.Items.Add(AddMenuItems(new MenuItem { Header = "_File" }, _openMenu, _saveMenu, _saveAsMenu, _saveOtherMenu, _previewMenu, _setupMenu, _printMenu, CreateMenuItem("E_xit", DoExitCommand)));
            mainMenu.Items.Add(AddMenuItems(new MenuItem { Header = "_Edit" }, SelectAllMenu, new MenuItem { Header = "_Find...", Command = ApplicationCommands.Find, CommandTarget = this }));
            mainMenu.Items.Add(AddMenuItems(new MenuItem { Header = "_Insert" }, _dropShadowMenu, _pictureMenu, _mediaMenu, _mediaMenuRev, _checkMenu, _inkMenuHost, _boxMenu, _blockMenu, _tabMenu, _expMenu));
            mainMenu.Items.Add(AddMenuItems(new MenuItem { Header = "F_ormat" }, _spacingMenu, _styleMenu, _backImageMenu));
            mainMenu.Items.Add(AddMenuItems(new MenuItem { Header = "_View" }, _readingMenu2, _optimalMenu2, _hypeMenu2, CreateMenuItem("_Editing Window", EditingCmd),
                CreateMenuItem("_Play All Media", PlayCommand), CreateMenuItem("P_ause All Media", StopCommand)));
            mainMenu.Items.Add(AddMenuItems(new MenuItem { Header = "_Speech" }, _speakMenu, _speechMenuStart, _speechMenuPause, _SpeechMenuResume, _speechMenuStop,
                _speechMenuInVol, _speechMenuDeVol, SpeechVolumeSlider, _speechMenuInSpd, _speechMenuDeSpd, SpeedSlider, _speechMenuSave));
            mainMenu.Items.Add(AddMenuItems(new MenuItem { Header = "_Help" },
                CreateMenuItem("_Help", ApplicationCommands.Help),
                CreateMenuItem("_Home Page", DoGoHomeCommand),
                CreateMenuItem("_Mail the Author", DoMailToCommand),
                CreateMenuItem("Check for _Updates", DoCheckUpdatesCommand),
                CreateMenuItem("_Support", DoSupportCommand),
                CreateMenuItem("_Pro Version", DoProCommand),
                CreateMenuItem("_Donate", DonateCommand),
                CreateMenuItem("_Register...", DoRegisterCommand),
                AboutMenu));

            // Tool bar
            OpenBar = new Button { Content = "Open", Command = ApplicationCommands.Open };
            SaveBar = new Button { Content = "Save", Command = ApplicationCommands.Save };
            PrintBar = new Button { Content = "Print", Command = ApplicationCommands.Print, CommandTarget = this };
            PrintSetupBar = new Button { Content = "Page Setup", Command = PageSetupCommand };
            DocPreviewBar = new Button { Content = "Preview", Command = ApplicationCommands.PrintPreview };
            colorTopBox = new ComboBox();
            colorTopBox.IsEnabledChanged += topBoxTrans;
            colorTopBox.SelectionChanged += ColorTopChanged;
            colorBottomBox = new ComboBox();
            colorBottomBox.IsEnabledChanged += bottomBoxTrans;
            colorBottomBox.SelectionChanged += ColorBottomChanged;
            PictureBar = new Menu();
            MediaBar = new Button { Content = "Media", Command = MediaCommand };
            MediaBarRev = new Button { Content = "Change Media", Command = ChangeMediaStdr, Visibility = Visibility.Collapsed };
            TabControlBar = new Menu();
            ExpanderBar = new Menu();
            CutBar = new Button { Content = "Cut", Command = ApplicationCommands.Cut };
            CopyBar = new Button { Content = "Copy", Command = ApplicationCommands.Copy };
            PasteBar = new Button { Content = "Paste", Command = ApplicationCommands.Paste };
            foregroundBox = new ComboBox();
            foregroundBox.IsEnabledChanged += foregroundBoxTrans;
            foregroundBox.SelectionChanged += foregroundColorChanged;
            columnBrushBox = new ComboBox();
            columnBrushBox.IsEnabledChanged += columnBrushBoxTrans;
            columnBrushBox.SelectionChanged += ColumnBrushChanged;
            columnWidthBox = new ComboBox();
            columnWidthBox.IsEnabledChanged += ColumnWidthBoxTrans;
            columnWidthBox.SelectionChanged += columnWidthChanged;
            BoldBar = new Button { Content = "Bold", Command = EditingCommands.ToggleBold };
            ItalicBar = new Button { Content = "Italic", Command = EditingCommands.ToggleItalic };
            AlignLeftBar = new Button { Content = "Left", Command = EditingCommands.AlignLeft };
            AlignCenterBar = new Button { Content = "Center", Command = EditingCommands.AlignCenter };
            AlignRightBar = new Button { Content = "Right", Command = EditingCommands.AlignRight };
            JustifyBar = new Button { Content = "Justify", Command = EditingCommands.AlignJustify };
            SpeechBar = new Button { Content = "Speak", Command = BeginSpeechCommand };
            StopSpeechBar = new Button { Content = "Stop Speech", Command = StopSpeechCommand };
            ColorBar = new Button { Content = "Highlight", Command = AnnotationService.CreateHighlightCommand };
            NoteBar = new Button { Content = "Note", Command = AnnotationService.CreateTextStickyNoteCommand };
            InkBar = new Button { Content = "Ink Note", Command = AnnotationService.CreateInkStickyNoteCommand };
            RemAnnBar = new Menu();
            PictureBar.Items.Add(AddMenuItems(new MenuItem { Header = "Picture" }, CreateMenuItem("Picture", ImageCommand1), CreateMenuItem("Bordered Picture", ImageCommand2)));
            TabControlBar.Items.Add(AddMenuItems(new MenuItem { Header = "Tab Panel" },
                CreateTabsMenu("Ink Notes", 2, TabInkCommand2, TabInkCommand3, TabInkCommand4, TabInkCommand5, TabInkCommand6),
                CreateTabsMenu("Text Notes", 1, TabRichCommand1, TabRichCommand2, TabRichCommand3, TabRichCommand4, TabRichCommand5, TabRichCommand6),
                CreateTabsMenu("Pictures", 1, TabImageCommand1, TabImageCommand2, TabImageCommand3, TabImageCommand4, TabImageCommand5, TabImageCommand6)));
            ExpanderBar.Items.Add(AddMenuItems(new MenuItem { Header = "Expander Panel" },
                CreateTabsMenu("Ink Notes", 2, ExpTabInkCommand2, ExpTabInkCommand3, ExpTabInkCommand4, ExpTabInkCommand5, ExpTabInkCommand6),
                CreateTabsMenu("Text Notes", 1, ExpTabRichCommand1, ExpTabRichCommand2, ExpTabRichCommand3, ExpTabRichCommand4, ExpTabRichCommand5, ExpTabRichCommand6),
                CreateTabsMenu("Pictures", 1, ExpTabImageCommand1, ExpTabImageCommand2, ExpTabImageCommand3, ExpTabImageCommand4, ExpTabImageCommand5, ExpTabImageCommand6)));

            // Item 1 is the default each colour box falls back to: white at the top, the olive tint at the bottom.
            string[] colors = { "Ivory", "#FFFFF0", "Light Yellow", "#FFFFE0", "Light Blue", "#ADD8E6", "Light Green", "#90EE90",
                "Light Gray", "#D3D3D3", "Blue Tint", "#3008", "Red Tint", "#3800", "Green Tint", "#3080" };
            AddComboItems(AddComboItems(colorTopBox, "Olive Tint", "#3880", "White", "#FFF"), colors);
            AddComboItems(AddComboItems(colorBottomBox, "White", "#FFF", "Olive Tint", "#3880"), colors);
            // Item 0 takes the open document's own colour (GetFlowForeground, GetColumnBrush).
            string[] inks = { "Blue", "#FF0000FF", "Black", "#FF000000", "Red", "#FFFF0000", "Green", "#FF008000",
                "Orange", "#FFFFA500", "Silver", "#FFC0C0C0", "Aqua", "#FF00FFFF" };
            AddComboItems(AddComboItems(foregroundBox, "Current", "#FF000000"), inks);
            AddComboItems(AddComboItems(columnBrushBox, "Current", "#FF0000FF"), inks);
            // Item 0 matches the saved default width of 260.
            AddComboItems(columnWidthBox, "260", "260", "150", "150", "200", "200", "300", "300", "350", "350", "400", "400", "500", "500");

            ToolBar toolBar = new ToolBar();
            DockPanel.SetDock(toolBar, Dock.Top);
            foreach (Control control in new Control[] { OpenBar, SaveBar, PrintBar, PrintSetupBar, DocPreviewBar, colorTopBox, colorBottomBox,
                PictureBar, MediaBar, MediaBarRev, TabControlBar, ExpanderBar, CutBar, CopyBar, PasteBar, foregroundBox, columnBrushBox,
                columnWidthBox, BoldBar, ItalicBar, AlignLeftBar, AlignCenterBar, AlignRightBar, JustifyBar, SpeechBar, StopSpeechBar,
                ColorBar, NoteBar, InkBar, RemAnnBar })
            {
                toolBar.Items.Add(control);
            }

            // Reader and status boxes
            textBoxHostingPanel = new DockPanel();
            _docReader = new FlowDocumentReader();
            ColorBar.CommandTarget = NoteBar.CommandTarget = InkBar.CommandTarget = _docReader;
            RemAnnBar.Items.Add(new MenuItem { Header = "Remove Annotations", Command = AnnotationService.DeleteAnnotationsCommand, CommandTarget = _docReader });
            iStateBox = new TextBox();
            SpeedBox = new TextBox();
            VolumeBox = new TextBox();
            ZoomBox = new TextBox();
            _hypCheckBox = new CheckBox { Content = "Hyphenation", Command = HyphenationCommand };
            _hypCheckBox.IsEnabledChanged += CheckHypeTrans;
            VolumeSlider = new Slider();
            VolumeSlider.Minimum = 0;
            VolumeSlider.Maximum = 1;
            VolumeSlider.LargeChange = 0.1;
            VolumeSlider.MinWidth = 100;
            VolumeSlider.ValueChanged += VolumeSliderChanged;

            StackPanel statusPanel = new StackPanel();
            statusPanel.Orientation = Orientation.Horizontal;
            DockPanel.SetDock(statusPanel, Dock.Bottom);
            statusPanel.Children.Add(iStateBox);
            statusPanel.Children.Add(SpeedBox);
            statusPanel.Children.Add(VolumeBox);
            statusPanel.Children.Add(ZoomBox);
            statusPanel.Children.Add(_hypCheckBox);
            statusPanel.Children.Add(VolumeSlider);

            textBoxHostingPanel.Children.Add(statusPanel);
            textBoxHostingPanel.Children.Add(_docReader);

            DockPanel root = new DockPanel();
            root.Children.Add(mainMenu);
            root.Children.Add(toolBar);
            root.Children.Add(textBoxHostingPanel);
            Content = root;

            EndInit();
        }

        private void AddCommandBinding(ICommand command, ExecutedRoutedEventHandler executed)
        {
            // Only an Executed handler is supplied; no CanExecute handler is attached here.
            CommandBindings.Add(new CommandBinding(command, executed));
        }

        /// <summary>
        /// Each call builds a new MenuItem, which lets the same labels, such as the Picture
        /// entries, appear under both the Insert menu and the tool bar; one MenuItem instance
        /// cannot sit under two parents.
        /// </summary>
        private static MenuItem CreateMenuItem(object header, RoutedEventHandler click)
        {
            MenuItem item = new MenuItem();
            item.Header = header;
            item.Click += click;
            return item;
        }

        private static MenuItem CreateMenuItem(object header, ICommand command)
        {
            MenuItem item = new MenuItem();
            item.Header = header;
            item.Command = command;
            return item;
        }

        /// <summary>
        /// A submenu of panels with one tab more per item, numbered from first.
        /// </summary>
        private static MenuItem CreateTabsMenu(object header, int first, params ICommand[] commands)
        {
            MenuItem parent = new MenuItem { Header = header };
            for (int i = 0; i < commands.Length; i++)
            {
                // The int is added to the suffix string. With first 2 and five commands the
                // headers are "2 Tabs" through "6 Tabs"; with first 1 the first item reads "1
                // Tab".
                parent.Items.Add(CreateMenuItem((first + i) + (first + i == 1 ? " Tab" : " Tabs"), commands[i]));
            }

            return parent;
        }

        /// <summary>
        /// Adds one ComboBoxItem per Content/Tag pair; the handlers read the Tag.
        /// </summary>
        private static ComboBox AddComboItems(ComboBox box, params string[] contentAndTags)
        {
            for (int i = 0; i < contentAndTags.Length; i += 2)
            {
                // Items are read in pairs, so an odd count makes i + 1 run past the end and throw.
                // Nesting two calls keeps the order: colorTopBox gets its two leading items, then
                // the eight shared colours, ten in all.
                box.Items.Add(new ComboBoxItem { Content = contentAndTags[i], Tag = contentAndTags[i + 1] });
            }

            return box;
        }

        /// <summary>
        /// Items may be any object. The Speech menu passes Sliders as well as MenuItems, and both
        /// are added unchanged.
        /// </summary>
        private static MenuItem AddMenuItems(MenuItem parent, params object[] items)
        {
            foreach (object item in items)
            {
                parent.Items.Add(item);
            }

            return parent;
        }
    }
}
