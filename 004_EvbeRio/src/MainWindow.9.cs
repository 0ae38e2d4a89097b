namespace EvbeRio
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows;
    using System.Windows.Ink;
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
        internal Slider SpeechVolumeSlider;
        internal MenuItem _speechMenuInSpd;
        internal MenuItem _speechMenuDeSpd;
        internal Slider SpeedSlider;
        internal MenuItem _speechMenuSave;
        internal MenuItem AboutMenu;
        internal Button OpenBar;
        internal Button SaveBar;
        internal Button PrintBar;
        internal Button PrintSetupBar;
        internal Button DocPreviewBar;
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
        internal FlowDocumentReader _docReader;
        internal TextBox iStateBox;
        internal TextBox SpeedBox;
        internal TextBox VolumeBox;
        internal TextBox ZoomBox;
        internal CheckBox _hypCheckBox;
        internal Slider VolumeSlider;

        // Builds the window layout: menus, tool bar, reader and status boxes.
        private void InitializeComponent()
        {
            BeginInit();

            _mainWindow = this;
            AllowDrop = true;
            Closed += WindowClosed;
            Initialized += WindowInitialized;
            AddHandler(DragDrop.DropEvent, new DragEventHandler(WindowDragDrop));
            AddHandler(DragDrop.DragEnterEvent, new DragEventHandler(WindowDragEnter));
            Loaded += WindowLoaded;

            // Command bindings
            AddCommandBinding(ApplicationCommands.Save, DoSaveCommand);
            AddCommandBinding(ApplicationCommands.Open, DoOpenCommand);
            AddCommandBinding(ApplicationCommands.SaveAs, DoSaveAsCommand);
            AddCommandBinding(ApplicationCommands.Find, DoFindCommand);
            AddCommandBinding(ApplicationCommands.Help, DoHelpCommand);
            AddCommandBinding("SaveOther", DoSaveOtherCommand);
            AddCommandBinding(ApplicationCommands.Print, DoPrintCommand);
            AddCommandBinding("Hyphenation", DoHyphenationCommand);
            AddCommandBinding("OptimalPar", DoOptimalParCommand);
            AddCommandBinding("RightToLeftRead", DoRightToLeftReadCommand);
            AddCommandBinding(ApplicationCommands.PrintPreview, DoPreviewCommand);
            AddCommandBinding(EditingCommands.ToggleBold, DoBoldCommand);
            AddCommandBinding(EditingCommands.ToggleItalic, DoItalicCommand);
            AddCommandBinding(EditingCommands.AlignLeft, DoAlignLeftCommand);
            AddCommandBinding(EditingCommands.AlignCenter, DoAlignCenterCommand);
            AddCommandBinding(EditingCommands.AlignRight, DoAlignRightCommand);
            AddCommandBinding(EditingCommands.AlignJustify, DoAlignJustifyCommand);
            AddCommandBinding("PageSetup", DoPageSetupCommand);
            AddCommandBinding("Play", DoPlayCommand);
            AddCommandBinding("Stop", DoStopCommand);
            AddCommandBinding("Image1", DoImageCommand1);
            AddCommandBinding("Image2", DoImageCommand2);
            AddCommandBinding("Media", DoMediaCommand);
            AddCommandBinding("CheckBox", DoCheckBoxCommand);
            AddCommandBinding("Ink1", DoInkCommand1);
            AddCommandBinding("Ink2", DoInkCommand2);
            AddCommandBinding("Text1", DoTextCommand1);
            AddCommandBinding("Text2", DoTextCommand2);
            AddCommandBinding("Block", DoBlockCommand);
            AddCommandBinding("BackImage", DoBackImageCommand);
            AddCommandBinding("TabInk1", DoTabInkCommand1);
            AddCommandBinding("TabInk2", DoTabInkCommand2);
            AddCommandBinding("TabInk3", DoTabInkCommand3);
            AddCommandBinding("TabInk4", DoTabInkCommand4);
            AddCommandBinding("TabInk5", DoTabInkCommand5);
            AddCommandBinding("TabInk6", DoTabInkCommand6);
            AddCommandBinding("TabRich1", DoTabRichCommand1);
            AddCommandBinding("TabRich2", DoTabRichCommand2);
            AddCommandBinding("TabRich3", DoTabRichCommand3);
            AddCommandBinding("TabRich4", DoTabRichCommand4);
            AddCommandBinding("TabRich5", DoTabRichCommand5);
            AddCommandBinding("TabRich6", DoTabRichCommand6);
            AddCommandBinding("TabImage1", DoTabImageCommand1);
            AddCommandBinding("TabImage2", DoTabImageCommand2);
            AddCommandBinding("TabImage3", DoTabImageCommand3);
            AddCommandBinding("TabImage4", DoTabImageCommand4);
            AddCommandBinding("TabImage5", DoTabImageCommand5);
            AddCommandBinding("TabImage6", DoTabImageCommand6);
            AddCommandBinding("TabMedia1", DoTabMediaCommand1);
            AddCommandBinding("TabMedia2", DoTabMediaCommand2);
            AddCommandBinding("TabMedia3", DoTabMediaCommand3);
            AddCommandBinding("TabMedia4", DoTabMediaCommand4);
            AddCommandBinding("TabMedia5", DoTabMediaCommand5);
            AddCommandBinding("TabMedia6", DoTabMediaCommand6);
            AddCommandBinding("AllOne", DoAllOneCommand);
            AddCommandBinding("InkText", DoInkTextCommand);
            AddCommandBinding("InkImage", DoInkImageCommand);
            AddCommandBinding("InkMedia", DoInkMediaCommand);
            AddCommandBinding("TextInk", DoTextInkCommand);
            AddCommandBinding("TextImage", DoTextImageCommand);
            AddCommandBinding("TextMedia", DoTextMediaCommand);
            AddCommandBinding("ImageInk", DoImageInkCommand);
            AddCommandBinding("ImageText", DoImageTextCommand);
            AddCommandBinding("ImageMedia", DoImageMediaCommand);
            AddCommandBinding("MediaInk", DoMediaInkCommand);
            AddCommandBinding("MediaText", DoMediaTextCommand);
            AddCommandBinding("MediaImage", DoMediaImageCommand);
            AddCommandBinding("ExpImage", DoExpImageCommand);
            AddCommandBinding("ExpMedia", DoExpMediaCommand);
            AddCommandBinding("ExpInk", DoExpInkCommand);
            AddCommandBinding("ExpText", DoExpTextCommand);
            AddCommandBinding("ExpTabInk1", DoExpTabInkCommand1);
            AddCommandBinding("ExpTabInk2", DoExpTabInkCommand2);
            AddCommandBinding("ExpTabInk3", DoExpTabInkCommand3);
            AddCommandBinding("ExpTabInk4", DoExpTabInkCommand4);
            AddCommandBinding("ExpTabInk5", DoExpTabInkCommand5);
            AddCommandBinding("ExpTabInk6", DoExpTabInkCommand6);
            AddCommandBinding("ExpTabRich1", DoExpTabRichCommand1);
            AddCommandBinding("ExpTabRich2", DoExpTabRichCommand2);
            AddCommandBinding("ExpTabRich3", DoExpTabRichCommand3);
            AddCommandBinding("ExpTabRich4", DoExpTabRichCommand4);
            AddCommandBinding("ExpTabRich5", DoExpTabRichCommand5);
            AddCommandBinding("ExpTabRich6", DoExpTabRichCommand6);
            AddCommandBinding("ExpTabImage1", DoExpTabImageCommand1);
            AddCommandBinding("ExpTabImage2", DoExpTabImageCommand2);
            AddCommandBinding("ExpTabImage3", DoExpTabImageCommand3);
            AddCommandBinding("ExpTabImage4", DoExpTabImageCommand4);
            AddCommandBinding("ExpTabImage5", DoExpTabImageCommand5);
            AddCommandBinding("ExpTabImage6", DoExpTabImageCommand6);
            AddCommandBinding("ExpTabMedia1", DoExpTabMediaCommand1);
            AddCommandBinding("ExpTabMedia2", DoExpTabMediaCommand2);
            AddCommandBinding("ExpTabMedia3", DoExpTabMediaCommand3);
            AddCommandBinding("ExpTabMedia4", DoExpTabMediaCommand4);
            AddCommandBinding("ExpTabMedia5", DoExpTabMediaCommand5);
            AddCommandBinding("ExpTabMedia6", DoExpTabMediaCommand6);
            AddCommandBinding("ExpAllOne", DoExpAllOneCommand);
            AddCommandBinding("ExpInkText", DoExpInkTextCommand);
            AddCommandBinding("ExpInkImage", DoExpInkImageCommand);
            AddCommandBinding("ExpInkMedia", DoExpInkMediaCommand);
            AddCommandBinding("ExpTextInk", DoExpTextInkCommand);
            AddCommandBinding("ExpTextImage", DoExpTextImageCommand);
            AddCommandBinding("ExpTextMedia", DoExpTextMediaCommand);
            AddCommandBinding("ExpImageInk", DoExpImageInkCommand);
            AddCommandBinding("ExpImageText", DoExpImageTextCommand);
            AddCommandBinding("ExpImageMedia", DoExpImageMediaCommand);
            AddCommandBinding("ExpMediaInk", DoExpMediaInkCommand);
            AddCommandBinding("ExpMediaText", DoExpMediaTextCommand);
            AddCommandBinding("ExpMediaImage", DoExpMediaImageCommand);
            AddCommandBinding("BeginSpeech", DoBeginSpeechCommand);
            AddCommandBinding("PauseSpeech", DoPauseSpeechCommand);
            AddCommandBinding("ResumeSpeech", DoResumeSpeechCommand);
            AddCommandBinding("StopSpeech", DoStopSpeechCommand);
            AddCommandBinding("IncreaseVolume", DoIncreaseVolume);
            AddCommandBinding("DecreaseVolume", DoDecreaseVolume);
            AddCommandBinding("IncreaseSpeed", DoIncreaseSpeed);
            AddCommandBinding("DecreaseSpeed", DoDecreaseSpeed);
            AddCommandBinding("SaveSpeech", DoSaveSpeech);
            AddCommandBinding("ChangeMediaStdr", DoChangeMediaStdr);
            AddCommandBinding("ChangeMediaTab", DoChangeMediaTab);
            AddCommandBinding("ChangeMediaInk", DoChangeMediaInk);
            AddCommandBinding("ChangeMediaText", DoChangeMediaText);
            AddCommandBinding("ChangeMediaImage", DoChangeMediaImage);
            AddCommandBinding("ChangeMediaAll", DoChangeMediaAll);
            AddCommandBinding("ChangeMediaExpStdr", DoChangeMediaExpStdr);
            AddCommandBinding("ChangeMediaExpTab", DoChangeMediaExpTab);
            AddCommandBinding("ChangeMediaExpInk", DoChangeMediaExpInk);
            AddCommandBinding("ChangeMediaExpText", DoChangeMediaExpText);
            AddCommandBinding("ChangeMediaExpImage", DoChangeMediaExpImage);
            AddCommandBinding("ChangeMediaExpAll", DoChangeMediaExpAll);

            // Menu items
            _openMenu = new MenuItem();
            _saveMenu = new MenuItem();
            _saveAsMenu = new MenuItem();
            _saveOtherMenu = new MenuItem();
            _previewMenu = new MenuItem();
            _setupMenu = new MenuItem();
            _printMenu = new MenuItem();
            SelectAllMenu = new MenuItem();
            _dropShadowMenu = new MenuItem();
            _pictureMenu = new MenuItem();
            _mediaMenu = new MenuItem();
            _mediaMenuRev = new MenuItem();
            _checkMenu = new MenuItem();
            _inkMenuHost = new MenuItem();
            _inkMenu = new MenuItem();
            _inkMenuBorder = new MenuItem();
            _boxMenu = new MenuItem();
            _blockMenu = new MenuItem();
            _tabMenu = new MenuItem();
            _tabInkMenu = new MenuItem();
            _tabMediaMenu = new MenuItem();
            _tabMediaMenuRev = new MenuItem();
            _tabMediaMenuAll = new MenuItem();
            _tabMediaMenuAllRev = new MenuItem();
            _customMenu = new MenuItem();
            _tabInkMediaMenu = new MenuItem();
            _tabTextInkMenu = new MenuItem();
            _tabTextMediaMenu = new MenuItem();
            _tabTextMediaMenuRev = new MenuItem();
            _tabImageInkMenu = new MenuItem();
            _tabImageMediaMenu = new MenuItem();
            _tabImageMediaMenuRev = new MenuItem();
            _expMenu = new MenuItem();
            _expInkMenu = new MenuItem();
            _expMediaMenu = new MenuItem();
            _expMediaMenuRev = new MenuItem();
            _expCustomMenu = new MenuItem();
            _expInkMenuTab = new MenuItem();
            _expMediaMenuTab = new MenuItem();
            _expMediaMenuTabRev = new MenuItem();
            _expMediaMenuAll = new MenuItem();
            _expMediaMenuAllRev = new MenuItem();
            _expInkMediaMenu = new MenuItem();
            _expTextInkMenu = new MenuItem();
            _expTextMediaMenu = new MenuItem();
            _expTextMediaMenuRev = new MenuItem();
            _expImageInkMenu = new MenuItem();
            _expImageMediaMenu = new MenuItem();
            _expImageMediaMenuRev = new MenuItem();
            _spacingMenu = new MenuItem();
            _styleMenu = new MenuItem();
            _styleOneMenu = new MenuItem();
            _styleOneMenu.Click += ChangeToStyleOneCommand;
            _styleTwoMenu = new MenuItem();
            _styleTwoMenu.Click += ChangeToStyleTwoCommand;
            _styleThreeMenu = new MenuItem();
            _styleThreeMenu.Click += ChangeToStyleThreeCommand;
            _styleFourMenu = new MenuItem();
            _styleFourMenu.Click += ChangeToStyleFourCommand;
            _backImageMenu = new MenuItem();
            _readingMenu2 = new MenuItem();
            _optimalMenu2 = new MenuItem();
            _hypeMenu2 = new MenuItem();
            _speakMenu = new MenuItem();
            _speakMenu.Click += OpenSpeakCommand;
            _speechMenuStart = new MenuItem();
            _speechMenuPause = new MenuItem();
            _SpeechMenuResume = new MenuItem();
            _speechMenuStop = new MenuItem();
            _speechMenuInVol = new MenuItem();
            _speechMenuDeVol = new MenuItem();
            SpeechVolumeSlider = new Slider();
            SpeechVolumeSlider.Minimum = 0;
            SpeechVolumeSlider.Maximum = 100;
            SpeechVolumeSlider.MinWidth = 100;
            _speechMenuInSpd = new MenuItem();
            _speechMenuDeSpd = new MenuItem();
            SpeedSlider = new Slider();
            SpeedSlider.Minimum = -10;
            SpeedSlider.Maximum = 10;
            SpeedSlider.MinWidth = 100;
            _speechMenuSave = new MenuItem();
            AboutMenu = new MenuItem();
            AboutMenu.Click += DoAboutCommand;

            _inkMenuHost.Items.Add(_inkMenu);
            _inkMenuHost.Items.Add(_inkMenuBorder);

            AddMenuItems(_tabMenu, _tabInkMenu, _tabMediaMenu, _tabMediaMenuRev, _tabMediaMenuAll, _tabMediaMenuAllRev, _customMenu,
                _tabInkMediaMenu, _tabTextInkMenu, _tabTextMediaMenu, _tabTextMediaMenuRev, _tabImageInkMenu, _tabImageMediaMenu, _tabImageMediaMenuRev);

            AddMenuItems(_expMenu, _expInkMenu, _expMediaMenu, _expMediaMenuRev, _expCustomMenu, _expInkMenuTab, _expMediaMenuTab,
                _expMediaMenuTabRev, _expMediaMenuAll, _expMediaMenuAllRev, _expInkMediaMenu, _expTextInkMenu, _expTextMediaMenu,
                _expTextMediaMenuRev, _expImageInkMenu, _expImageMediaMenu, _expImageMediaMenuRev);

            AddMenuItems(_spacingMenu,
                CreateMenuItem(LineDefaultCommand),
                CreateMenuItem(DuaPuluhCommand),
                CreateMenuItem(DuaSatuCommand),
                CreateMenuItem(DuaDuaCommand),
                CreateMenuItem(DuaTigaCommand),
                CreateMenuItem(DuaEmpatCommand),
                CreateMenuItem(DuaLimaCommand),
                CreateMenuItem(DuaEnamCommand),
                CreateMenuItem(DuaTujuhCommand),
                CreateMenuItem(DuaDelapanCommand),
                CreateMenuItem(DuaSembilanCommand),
                CreateMenuItem(TigaPuluhCommand),
                CreateMenuItem(TigaLimaCommand),
                CreateMenuItem(EmpatPuluhCommand));

            AddMenuItems(_styleMenu, _styleOneMenu, _styleTwoMenu, _styleThreeMenu, _styleFourMenu);

            Menu mainMenu = new Menu();
            DockPanel.SetDock(mainMenu, Dock.Top);
            mainMenu.Items.Add(AddMenuItems(new MenuItem(), _openMenu, _saveMenu, _saveAsMenu, _saveOtherMenu, _previewMenu, _setupMenu, _printMenu, CreateMenuItem(DoExitCommand)));
            mainMenu.Items.Add(AddMenuItems(new MenuItem(), SelectAllMenu));
            mainMenu.Items.Add(AddMenuItems(new MenuItem(), _dropShadowMenu, _pictureMenu, _mediaMenu, _mediaMenuRev, _checkMenu, _inkMenuHost, _boxMenu, _blockMenu, _tabMenu, _expMenu));
            mainMenu.Items.Add(AddMenuItems(new MenuItem(), _spacingMenu, _styleMenu, _backImageMenu));
            mainMenu.Items.Add(AddMenuItems(new MenuItem(), _readingMenu2, _optimalMenu2, _hypeMenu2, CreateMenuItem(EditingCmd)));
            mainMenu.Items.Add(AddMenuItems(_speakMenu, _speechMenuStart, _speechMenuPause, _SpeechMenuResume, _speechMenuStop,
                _speechMenuInVol, _speechMenuDeVol, SpeechVolumeSlider, _speechMenuInSpd, _speechMenuDeSpd, SpeedSlider, _speechMenuSave));
            mainMenu.Items.Add(AddMenuItems(new MenuItem(),
                CreateMenuItem(DoGoHomeCommand),
                CreateMenuItem(DoMailToCommand),
                CreateMenuItem(DoCheckUpdatesCommand),
                CreateMenuItem(DoSupportCommand),
                CreateMenuItem(DoProCommand),
                CreateMenuItem(DonateCommand),
                AboutMenu));

            // Tool bar
            OpenBar = new Button();
            SaveBar = new Button();
            PrintBar = new Button();
            PrintSetupBar = new Button();
            DocPreviewBar = new Button();
            colorTopBox = new ComboBox();
            colorTopBox.IsEnabledChanged += topBoxTrans;
            colorTopBox.SelectionChanged += ColorTopChanged;
            colorBottomBox = new ComboBox();
            colorBottomBox.IsEnabledChanged += bottomBoxTrans;
            colorBottomBox.SelectionChanged += ColorBottomChanged;
            PictureBar = new Menu();
            MediaBar = new Button();
            MediaBarRev = new Button();
            TabControlBar = new Menu();
            ExpanderBar = new Menu();
            CutBar = new Button();
            CopyBar = new Button();
            PasteBar = new Button();
            foregroundBox = new ComboBox();
            foregroundBox.IsEnabledChanged += foregroundBoxTrans;
            foregroundBox.SelectionChanged += foregroundColorChanged;
            columnBrushBox = new ComboBox();
            columnBrushBox.IsEnabledChanged += columnBrushBoxTrans;
            columnBrushBox.SelectionChanged += ColumnBrushChanged;
            columnWidthBox = new ComboBox();
            columnWidthBox.IsEnabledChanged += ColumnWidthBoxTrans;
            columnWidthBox.SelectionChanged += columnWidthChanged;
            BoldBar = new Button();
            ItalicBar = new Button();
            AlignLeftBar = new Button();
            AlignCenterBar = new Button();
            AlignRightBar = new Button();
            JustifyBar = new Button();
            SpeechBar = new Button();
            StopSpeechBar = new Button();
            ColorBar = new Button();
            NoteBar = new Button();
            InkBar = new Button();
            RemAnnBar = new Menu();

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
            iStateBox = new TextBox();
            SpeedBox = new TextBox();
            VolumeBox = new TextBox();
            ZoomBox = new TextBox();
            _hypCheckBox = new CheckBox();
            _hypCheckBox.IsEnabledChanged += CheckHypeTrans;
            VolumeSlider = new Slider();
            VolumeSlider.Minimum = 0;
            VolumeSlider.Maximum = 100;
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
            CommandBindings.Add(new CommandBinding(command, executed));
        }

        private void AddCommandBinding(string name, ExecutedRoutedEventHandler executed)
        {
            // Each call creates a new RoutedCommand owned by MainWindow. The name is only a label,
            // so two bindings with the same name are still separate commands.
            AddCommandBinding(new RoutedCommand(name, typeof(MainWindow)), executed);
        }

        private static MenuItem CreateMenuItem(RoutedEventHandler click)
        {
            MenuItem item = new MenuItem();
            item.Click += click;
            return item;
        }

        /// <summary>
        /// Returns the parent so the calls can nest when building submenus inline.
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
