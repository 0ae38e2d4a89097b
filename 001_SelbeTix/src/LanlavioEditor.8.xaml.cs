using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
namespace SelbeTix
{
	public partial class LanlavioEditor : Window
	{
		internal LanlavioEditor _mainWindow;
		internal Menu _mainMenu;
		internal MenuItem _fileMenu;
		internal MenuItem SaveMenu;
		internal MenuItem SaveAsMenu;
		internal MenuItem SaveOtherMenu;
		internal MenuItem ConvertToMenu;
		internal MenuItem MenuSignature;
		internal MenuItem MenuProperty;
		internal MenuItem PreviewMenu;
		internal MenuItem PrintSetupMenu;
		internal MenuItem PrintMenuItem;
		internal MenuItem _editMenu;
		internal MenuItem _undo;
		internal MenuItem _redo;
		internal MenuItem _cut;
		internal MenuItem _copy;
		internal MenuItem _paste;
		internal MenuItem _delete;
		internal MenuItem _find;
		internal MenuItem _findNext;
		internal MenuItem _replace;
		internal MenuItem _goTo;
		internal MenuItem TimeDateMenu;
		internal MenuItem _formatMenu;
		internal MenuItem _wordWrapMenu;
		internal MenuItem _styleMenu;
		internal MenuItem _styleOneMenu;
		internal MenuItem _styleTwoMenu;
		internal MenuItem _styleThreeMenu;
		internal MenuItem _styleFourMenu;
		internal MenuItem _richTextMenu;
		internal MenuItem headFooterMenu;
		internal MenuItem _InsertMenu;
		internal MenuItem _dropShadowMenu;
		internal MenuItem _pictureMenu;
		internal MenuItem _mediaMenu;
		internal MenuItem _mediaMenuRev;
		internal MenuItem _checkMenu;
		internal MenuItem _inkMenuHost;
		internal MenuItem _inkMenu;
		internal MenuItem _inkMenuBorder;
		internal MenuItem _boxMenu;
		internal MenuItem _tableMenu;
		internal MenuItem _customTableMenu;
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
		internal MenuItem _floaterMenu;
		internal MenuItem _figureMenu;
		internal MenuItem _spacingMenu;
		internal MenuItem _backImageMenu;
		internal MenuItem _videoBackMenu;
		internal MenuItem _viewMenu;
		internal MenuItem _statusBarMenu;
		internal MenuItem _headerFooterMenu;
		internal MenuItem _fontMenu;
		internal MenuItem _spellChecked;
		internal MenuItem masterVolumeMenu;
		internal Slider VolumeSlider;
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
		internal Button NewBar;
		internal Button OpenBar;
		internal Button SaveBar;
		internal Button PrintBar;
		internal Button PrintSetupBar;
		internal Button DocPreviewBar;
		internal Button CutBar;
		internal Button CopyBar;
		internal Button PasteBar;
		internal Button UndoBar;
		internal Button RedoBar;
		internal Button GrowBar;
		internal Button ShrinkBar;
		internal Menu PictureBar;
		internal Button MediaBar;
		internal Button PlayBar;
		internal Button PauseBar;
		internal ComboBox colorTopBox;
		internal ComboBox colorBottomBox;
		internal ToolBar toolBar1;
		internal ComboBox fontFamilyBox;
		internal ComboBox fontSizeBox;
		internal ComboBox fontColorBox;
		internal ComboBox richColorBox;
		internal ComboBox columnBrushBox;
		internal Button BoldBar;
		internal Button ItalicBar;
		internal Button UnderBar;
		internal Button AlignLeftBar;
		internal Button AlignCenterBar;
		internal Button AlignRightBar;
		internal Button JustifyBar;
		internal Button BulletsBar;
		internal Button NumberingBar;
		internal Button IncreaseBar;
		internal Button DecreaseBar;
		internal Button FontBar;
		internal CheckBox _richCheckBox;
		internal TextBox fFamilytextBox;
		internal TextBox fSizetextBox;
		internal TextBox fGroundtextBox;
		internal TextBox rSelectiontextBox;
		internal DockPanel textBoxHostingPanel;
		internal StatusBar STATUS_BAR;
		internal TextBlock _statusBarText;
		internal TextBox SpeedBox;
		internal TextBox VolumeBox;
		internal Grid _headersPrintPanel;
		internal TextBox _headerText;
		internal TextBox _footerText;
		internal TextBox iStateBox;

		/// <summary>
		/// Builds the window in code. Event hookups, command bindings and the content tree are all
		/// set up here, and Content is replaced by the new root.
		/// </summary>
		public void InitializeComponent()
		{
			_mainWindow = this;
			_mainWindow.Activated += WindowActivated;
			_mainWindow.Loaded += WindowLoaded;
			_mainWindow.Closing += WindowClosing;
			_mainWindow.Closed += WindowClosed;
			_mainWindow.SizeChanged += UpdateSizeCommand;
			_mainWindow.AddHandler(DragDrop.DropEvent, new DragEventHandler(WindowDrop));
			_mainWindow.AddHandler(DragDrop.DragEnterEvent, new DragEventHandler(WindowDragEnter));
			_mainWindow.Initialized += WindowInitialized;

			BindCommands();

			DockPanel root = new DockPanel();
			root.Children.Add(BuildMenu());
			root.Children.Add(BuildToolBars());
			root.Children.Add(BuildHostingPanel());
			Content = root;
		}

		/// <summary>
		/// Registers every editor action as a command binding on the window. Routed commands look
		/// for bindings along the element tree, so one binding here covers commands raised from any
		/// element inside the window.
		/// </summary>
		private void BindCommands()
		{
			AddCommand("New", DoNewCommand);
			AddCommand("Save", DoSaveCommand);
			AddCommand("Open", DoOpenCommand);
			AddCommand("Help", DoHelpCommand);
			AddCommand("Print", DoPrintCommand);
			AddCommand("Delete", DoDeleteCommand, CanExecuteDeleteCommand);
			AddCommand("SaveAs", DoSaveAsCommand);
			AddCommand("SelectAll", DoSelectAllCommand);
			// Find and FindNext share one CanExecute handler, so both are enabled and disabled
			// together.
			AddCommand("Find", DoFindCommand, CanExecuteFindCommand);
			AddCommand("FindNext", DoFindNextCommand, CanExecuteFindCommand);
			AddCommand("Replace", DoReplaceCommand);
			AddCommand("Goto", DoGotoCommand);
			AddCommand("TimeDate", DoTimeDateCommand);
			AddCommand("EscapeToC", DoEscapeToCCommand);
			AddCommand("EscapeToXml", DoEscapeToXmlCommand);
			AddCommand("PageSetup", DoPageSetupCommand);
			AddCommand("Exit", DoExitCommand);
			AddCommand("WordWrap", DoWordWrapCommand);
			AddCommand("Font", DoFontCommand);
			AddCommand("ShowStatusBar", DoShowStatusBarCommand);
			AddCommand("ShowHeaderFooter", DoShowHeaderFooterCommand);
			AddCommand("FileAssociations", DoFileAssociationsCommand);
			AddCommand("About", DoAboutCommand);
			AddCommand("SpellCheck", DoSpellCheckCommand);
			AddCommand("RichTextMode", DoRichTextModeCommand);
			AddCommand("RightToLeftRead", DoRightToLeftReadCommand);
			AddCommand("Thumbnails", DoThumbnailsCommand);
			AddCommand("Previous", DoPreviousCommand);
			AddCommand("Next", DoNextCommand);
			AddCommand("Signature", DoSignatureCommand);
			AddCommand("Property", DoPropertyCommand);
			AddCommand("BeginSpeech", DoBeginSpeechCommand);
			AddCommand("PauseSpeech", DoPauseSpeechCommand);
			AddCommand("ResumeSpeech", DoResumeSpeechCommand);
			AddCommand("StopSpeech", DoStopSpeechCommand);
			AddCommand("IncreaseVolume", DoIncreaseVolume);
			AddCommand("DecreaseVolume", DoDecreaseVolume);
			AddCommand("IncreaseSpeed", DoIncreaseSpeed);
			AddCommand("DecreaseSpeed", DoDecreaseSpeed);
			AddCommand("SaveSpeech", DoSaveSpeech);
			AddCommand("Preview", DoPreviewCommand);
			AddCommand("Bold", DoBoldCommand);
			AddCommand("Italic", DoItalicCommand);
			AddCommand("AlignLeft", DoAlignLeftCommand);
			AddCommand("AlignCenter", DoAlignCenterCommand);
			AddCommand("AlignRight", DoAlignRightCommand);
			AddCommand("AlignJustify", DoAlignJustifyCommand);
			AddCommand("ShowColBrush", DoShowColBrushCommand);
			AddCommand("Hyphenation", DoHyphenationCommand);
			AddCommand("OptimalPar", DoOptimalParCommand);
			AddCommand("IncreaseFontSize", DoIncreaseFontSizeCommand);
			AddCommand("DecreaseFontSize", DoDecreaseFontSizeCommand);
			AddCommand("Play", DoPlayCommand);
			AddCommand("Pause", DoPauseCommand);
			AddCommand("Image1", DoImageCommand1);
			AddCommand("Image2", DoImageCommand2);
			AddCommand("Media", DoMediaCommand);
			AddCommand("CheckBox", DoCheckBoxCommand);
			AddCommand("Ink1", DoInkCommand1);
			AddCommand("Ink2", DoInkCommand2);
			AddCommand("Text1", DoTextCommand1);
			AddCommand("Text2", DoTextCommand2);
			AddCommand("Block", DoBlockCommand);
			AddCommand("BackImage", DoBackImageCommand);
			AddCommand("BackVideo", DoBackVideoCommand);
			AddCommand("Table1", DoTableCommand1);
			AddCommand("Table2", DoTableCommand2);
			AddCommand("Table3", DoTableCommand3);
			AddCommand("Table4", DoTableCommand4);
			AddCommand("Table5", DoTableCommand5);
			AddCommand("Table6", DoTableCommand6);
			AddCommand("Table7", DoTableCommand7);
			AddCommand("Table8", DoTableCommand8);
			AddCommand("Table9", DoTableCommand9);
			AddCommand("Table10", DoTableCommand10);
			AddCommand("Table11", DoTableCommand11);
			AddCommand("Table12", DoTableCommand12);
			AddCommand("CustomTable", DoCustomTableCommand);
			AddCommand("PrintFigureLeft1", DoPrintFigureLeftCommand1);
			AddCommand("PrintFigureCenter1", DoPrintFigureCenterCommand1);
			AddCommand("PrintFigureRight1", DoPrintFigureRightCommand1);
			AddCommand("PrintFigureLeft2", DoPrintFigureLeftCommand2);
			AddCommand("PrintFigureCenter2", DoPrintFigureCenterCommand2);
			AddCommand("PrintFigureRight2", DoPrintFigureRightCommand2);
			AddCommand("PrintFigureLeft3", DoPrintFigureLeftCommand3);
			AddCommand("PrintFigureCenter3", DoPrintFigureCenterCommand3);
			AddCommand("PrintFigureRight3", DoPrintFigureRightCommand3);
			AddCommand("ViewFigureLeft1", DoViewFigureLeftCommand1);
			AddCommand("ViewFigureCenter1", DoViewFigureCenterCommand1);
			AddCommand("ViewFigureRight1", DoViewFigureRightCommand1);
			AddCommand("ViewFigureLeft2", DoViewFigureLeftCommand2);
			AddCommand("ViewFigureCenter2", DoViewFigureCenterCommand2);
			AddCommand("ViewFigureRight2", DoViewFigureRightCommand2);
			AddCommand("ViewFigureLeft3", DoViewFigureLeftCommand3);
			AddCommand("ViewFigureCenter3", DoViewFigureCenterCommand3);
			AddCommand("ViewFigureRight3", DoViewFigureRightCommand3);
			AddCommand("Floater", DoFloaterCommand);
			AddCommand("TabInk1", DoTabInkCommand1);
			AddCommand("TabInk2", DoTabInkCommand2);
			AddCommand("TabInk3", DoTabInkCommand3);
			AddCommand("TabInk4", DoTabInkCommand4);
			AddCommand("TabInk5", DoTabInkCommand5);
			AddCommand("TabInk6", DoTabInkCommand6);
			AddCommand("TabRich1", DoTabRichCommand1);
			AddCommand("TabRich2", DoTabRichCommand2);
			AddCommand("TabRich3", DoTabRichCommand3);
			AddCommand("TabRich4", DoTabRichCommand4);
			AddCommand("TabRich5", DoTabRichCommand5);
			AddCommand("TabRich6", DoTabRichCommand6);
			AddCommand("TabImage1", DoTabImageCommand1);
			AddCommand("TabImage2", DoTabImageCommand2);
			AddCommand("TabImage3", DoTabImageCommand3);
			AddCommand("TabImage4", DoTabImageCommand4);
			AddCommand("TabImage5", DoTabImageCommand5);
			AddCommand("TabImage6", DoTabImageCommand6);
			AddCommand("TabMedia1", DoTabMediaCommand1);
			AddCommand("TabMedia2", DoTabMediaCommand2);
			AddCommand("TabMedia3", DoTabMediaCommand3);
			AddCommand("TabMedia4", DoTabMediaCommand4);
			AddCommand("TabMedia5", DoTabMediaCommand5);
			AddCommand("TabMedia6", DoTabMediaCommand6);
			AddCommand("AllOne", DoAllOneCommand);
			AddCommand("InkText", DoInkTextCommand);
			AddCommand("InkImage", DoInkImageCommand);
			AddCommand("InkMedia", DoInkMediaCommand);
			AddCommand("TextInk", DoTextInkCommand);
			AddCommand("TextImage", DoTextImageCommand);
			AddCommand("TextMedia", DoTextMediaCommand);
			AddCommand("ImageInk", DoImageInkCommand);
			AddCommand("ImageText", DoImageTextCommand);
			AddCommand("ImageMedia", DoImageMediaCommand);
			AddCommand("MediaInk", DoMediaInkCommand);
			AddCommand("MediaText", DoMediaTextCommand);
			AddCommand("MediaImage", DoMediaImageCommand);
			AddCommand("ExpImage", DoExpImageCommand);
			AddCommand("ExpMedia", DoExpMediaCommand);
			AddCommand("ExpInk", DoExpInkCommand);
			AddCommand("ExpText", DoExpTextCommand);
			AddCommand("ExpTabInk1", DoExpTabInkCommand1);
			AddCommand("ExpTabInk2", DoExpTabInkCommand2);
			AddCommand("ExpTabInk3", DoExpTabInkCommand3);
			AddCommand("ExpTabInk4", DoExpTabInkCommand4);
			AddCommand("ExpTabInk5", DoExpTabInkCommand5);
			AddCommand("ExpTabInk6", DoExpTabInkCommand6);
			AddCommand("ExpTabRich1", DoExpTabRichCommand1);
			AddCommand("ExpTabRich2", DoExpTabRichCommand2);
			AddCommand("ExpTabRich3", DoExpTabRichCommand3);
			AddCommand("ExpTabRich4", DoExpTabRichCommand4);
			AddCommand("ExpTabRich5", DoExpTabRichCommand5);
			AddCommand("ExpTabRich6", DoExpTabRichCommand6);
			AddCommand("ExpTabImage1", DoExpTabImageCommand1);
			AddCommand("ExpTabImage2", DoExpTabImageCommand2);
			AddCommand("ExpTabImage3", DoExpTabImageCommand3);
			AddCommand("ExpTabImage4", DoExpTabImageCommand4);
			AddCommand("ExpTabImage5", DoExpTabImageCommand5);
			AddCommand("ExpTabImage6", DoExpTabImageCommand6);
			AddCommand("ExpTabMedia1", DoExpTabMediaCommand1);
			AddCommand("ExpTabMedia2", DoExpTabMediaCommand2);
			AddCommand("ExpTabMedia3", DoExpTabMediaCommand3);
			AddCommand("ExpTabMedia4", DoExpTabMediaCommand4);
			AddCommand("ExpTabMedia5", DoExpTabMediaCommand5);
			AddCommand("ExpTabMedia6", DoExpTabMediaCommand6);
			AddCommand("ExpAllOne", DoExpAllOneCommand);
			AddCommand("ExpInkText", DoExpInkTextCommand);
			AddCommand("ExpInkImage", DoExpInkImageCommand);
			AddCommand("ExpInkMedia", DoExpInkMediaCommand);
			AddCommand("ExpTextInk", DoExpTextInkCommand);
			AddCommand("ExpTextImage", DoExpTextImageCommand);
			AddCommand("ExpTextMedia", DoExpTextMediaCommand);
			AddCommand("ExpImageInk", DoExpImageInkCommand);
			AddCommand("ExpImageText", DoExpImageTextCommand);
			AddCommand("ExpImageMedia", DoExpImageMediaCommand);
			AddCommand("ExpMediaInk", DoExpMediaInkCommand);
			AddCommand("ExpMediaText", DoExpMediaTextCommand);
			AddCommand("ExpMediaImage", DoExpMediaImageCommand);
			AddCommand("ChangeMediaStdr", DoChangeMediaStdr);
			AddCommand("ChangeMediaTab", DoChangeMediaTab);
			AddCommand("ChangeMediaInk", DoChangeMediaInk);
			AddCommand("ChangeMediaText", DoChangeMediaText);
			AddCommand("ChangeMediaImage", DoChangeMediaImage);
			AddCommand("ChangeMediaAll", DoChangeMediaAll);
			AddCommand("ChangeMediaExpStdr", DoChangeMediaExpStdr);
			AddCommand("ChangeMediaExpTab", DoChangeMediaExpTab);
			AddCommand("ChangeMediaExpInk", DoChangeMediaExpInk);
			AddCommand("ChangeMediaExpText", DoChangeMediaExpText);
			AddCommand("ChangeMediaExpImage", DoChangeMediaExpImage);
			AddCommand("ChangeMediaExpAll", DoChangeMediaExpAll);
		}

		private void AddCommand(string name, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute = null)
		{
			// Each call creates a new RoutedUICommand that is kept nowhere but in this binding, so
			// the binding only answers that one instance. Calling this twice with the same name
			// gives two separate commands, not one shared one.
			CommandBinding binding = new CommandBinding(new RoutedUICommand(name, name, typeof(LanlavioEditor)));
			binding.Executed += executed;
			// With no CanExecute handler, WPF treats a binding that has an Executed handler as
			// always executable. Only commands given a handler here can ever show as disabled.
			if (canExecute != null)
			{
				binding.CanExecute += canExecute;
			}
			CommandBindings.Add(binding);
		}

		/// <summary>
		/// Creates an empty item and appends it to the parent. Menu order therefore follows call
		/// order, so reordering calls reorders the visible menu.
		/// </summary>
		private static MenuItem AddItem(ItemsControl parent)
		{
			MenuItem item = new MenuItem();
			parent.Items.Add(item);
			return item;
		}

		/// <summary>
		/// Appends in call order, so toolbar button order follows the order of the calls below.
		/// </summary>
		private static Button AddButton(ToolBar toolBar)
		{
			Button button = new Button();
			toolBar.Items.Add(button);
			return button;
		}

		/// <summary>
		/// Builds the whole menu tree. Only items stored in fields can be changed later, while
		/// items created inline can only be reached through their handlers.
		/// </summary>
		private Menu BuildMenu()
		{
			_mainMenu = new Menu();
			DockPanel.SetDock(_mainMenu, Dock.Top);

			_fileMenu = AddItem(_mainMenu);
			SaveMenu = AddItem(_fileMenu);
			SaveAsMenu = AddItem(_fileMenu);
			SaveOtherMenu = AddItem(_fileMenu);
			ConvertToMenu = AddItem(_fileMenu);
			ConvertToMenu.Click += SerializeReaderCommand;
			MenuSignature = AddItem(_fileMenu);
			MenuProperty = AddItem(_fileMenu);
			PreviewMenu = AddItem(_fileMenu);
			PrintSetupMenu = AddItem(_fileMenu);
			PrintMenuItem = AddItem(_fileMenu);

			_editMenu = AddItem(_mainMenu);
			_undo = AddItem(_editMenu);
			_redo = AddItem(_editMenu);
			_cut = AddItem(_editMenu);
			_copy = AddItem(_editMenu);
			_paste = AddItem(_editMenu);
			_delete = AddItem(_editMenu);
			_find = AddItem(_editMenu);
			_findNext = AddItem(_editMenu);
			_replace = AddItem(_editMenu);
			_goTo = AddItem(_editMenu);
			TimeDateMenu = AddItem(_editMenu);

			_formatMenu = AddItem(_mainMenu);
			_wordWrapMenu = AddItem(_formatMenu);
			_styleMenu = AddItem(_formatMenu);
			_styleOneMenu = AddItem(_styleMenu);
			_styleOneMenu.Click += ChangeToStyleOneCommand;
			_styleTwoMenu = AddItem(_styleMenu);
			_styleTwoMenu.Click += ChangeToStyleTwoCommand;
			_styleThreeMenu = AddItem(_styleMenu);
			_styleThreeMenu.Click += ChangeToStyleThreeCommand;
			_styleFourMenu = AddItem(_styleMenu);
			_styleFourMenu.Click += ChangeToStyleFourCommand;
			_richTextMenu = AddItem(_formatMenu);
			headFooterMenu = AddItem(_formatMenu);

			_InsertMenu = AddItem(_mainMenu);
			_dropShadowMenu = AddItem(_InsertMenu);
			_pictureMenu = AddItem(_InsertMenu);
			_mediaMenu = AddItem(_InsertMenu);
			_mediaMenuRev = AddItem(_InsertMenu);
			_checkMenu = AddItem(_InsertMenu);
			_inkMenuHost = AddItem(_InsertMenu);
			_inkMenu = AddItem(_inkMenuHost);
			_inkMenuBorder = AddItem(_inkMenuHost);
			_boxMenu = AddItem(_InsertMenu);
			_tableMenu = AddItem(_InsertMenu);
			_customTableMenu = AddItem(_tableMenu);
			_blockMenu = AddItem(_InsertMenu);

			_tabMenu = AddItem(_InsertMenu);
			_tabInkMenu = AddItem(_tabMenu);
			_tabMediaMenu = AddItem(_tabMenu);
			_tabMediaMenuRev = AddItem(_tabMenu);
			_tabMediaMenuAll = AddItem(_tabMenu);
			_tabMediaMenuAllRev = AddItem(_tabMenu);
			_customMenu = AddItem(_tabMenu);
			_tabInkMediaMenu = AddItem(_customMenu);
			_tabTextInkMenu = AddItem(_customMenu);
			_tabTextMediaMenu = AddItem(_customMenu);
			_tabTextMediaMenuRev = AddItem(_customMenu);
			_tabImageInkMenu = AddItem(_customMenu);
			_tabImageMediaMenu = AddItem(_customMenu);
			_tabImageMediaMenuRev = AddItem(_customMenu);

			_expMenu = AddItem(_InsertMenu);
			_expInkMenu = AddItem(_expMenu);
			_expMediaMenu = AddItem(_expMenu);
			_expMediaMenuRev = AddItem(_expMenu);
			_expCustomMenu = AddItem(_expMenu);
			_expInkMenuTab = AddItem(_expCustomMenu);
			_expMediaMenuTab = AddItem(_expCustomMenu);
			_expMediaMenuTabRev = AddItem(_expCustomMenu);
			_expMediaMenuAll = AddItem(_expCustomMenu);
			_expMediaMenuAllRev = AddItem(_expCustomMenu);
			_expInkMediaMenu = AddItem(_expCustomMenu);
			_expTextInkMenu = AddItem(_expCustomMenu);
			_expTextMediaMenu = AddItem(_expCustomMenu);
			_expTextMediaMenuRev = AddItem(_expCustomMenu);
			_expImageInkMenu = AddItem(_expCustomMenu);
			_expImageMediaMenu = AddItem(_expCustomMenu);
			_expImageMediaMenuRev = AddItem(_expCustomMenu);

			_floaterMenu = AddItem(_InsertMenu);
			_figureMenu = AddItem(_InsertMenu);
			_spacingMenu = AddItem(_InsertMenu);
			// The order of this array is the order of the line-spacing menu, with the default
			// entry first. There are fourteen entries, and each item is reachable only through its
			// handler because no field keeps it.
			RoutedEventHandler[] spacingHandlers =
			{
				LineDefaultCommand, DuaPuluhCommand, DuaSatuCommand, DuaDuaCommand, DuaTigaCommand,
				DuaEmpatCommand, DuaLimaCommand, DuaEnamCommand, DuaTujuhCommand, DuaDelapanCommand,
				DuaSembilanCommand, TigaPuluhCommand, TigaLimaCommand, EmpatPuluhCommand
			};
			foreach (RoutedEventHandler handler in spacingHandlers)
			{
				AddItem(_spacingMenu).Click += handler;
			}
			_backImageMenu = AddItem(_InsertMenu);
			_videoBackMenu = AddItem(_InsertMenu);

			_viewMenu = AddItem(_mainMenu);
			_statusBarMenu = AddItem(_viewMenu);
			_headerFooterMenu = AddItem(_viewMenu);
			// This item is stored nowhere, so later code can't change its header or state.
			AddItem(_viewMenu).Click += EditingCmd;
			_fontMenu = AddItem(_viewMenu);
			_spellChecked = AddItem(_viewMenu);
			masterVolumeMenu = AddItem(_viewMenu);
			// A Slider is not a MenuItem, so the menu wraps it in its own container item. It shows
			// as a row inside the submenu, not as a menu entry.
			VolumeSlider = new Slider();
			VolumeSlider.ValueChanged += VolumeSliderChanged;
			masterVolumeMenu.Items.Add(VolumeSlider);

			_speakMenu = AddItem(_viewMenu);
			_speakMenu.Click += OpenSpeakCommand;
			_speechMenuStart = AddItem(_speakMenu);
			_speechMenuPause = AddItem(_speakMenu);
			_SpeechMenuResume = AddItem(_speakMenu);
			_speechMenuStop = AddItem(_speakMenu);
			_speechMenuInVol = AddItem(_speakMenu);
			_speechMenuDeVol = AddItem(_speakMenu);
			// This slider and the speed slider below are placed among the speech items. Their
			// position in the list depends on the order in which they are added.
			SpeechVolumeSlider = new Slider();
			_speakMenu.Items.Add(SpeechVolumeSlider);
			_speechMenuInSpd = AddItem(_speakMenu);
			_speechMenuDeSpd = AddItem(_speakMenu);
			SpeedSlider = new Slider();
			_speakMenu.Items.Add(SpeedSlider);
			_speechMenuSave = AddItem(_speakMenu);

			// The help menu and all but its last item are local only. Their click handlers are
			// their sole link to the rest of the editor.
			MenuItem helpMenu = AddItem(_mainMenu);
			AddItem(helpMenu).Click += GoHomeCommand;
			AddItem(helpMenu).Click += MailToCommand;
			AddItem(helpMenu).Click += CheckUpdatesCommand;
			AddItem(helpMenu).Click += SupportCommand;
			AddItem(helpMenu).Click += GoProCommand;
			AddItem(helpMenu).Click += DonateCommand;
			AboutMenu = AddItem(helpMenu);

			return _mainMenu;
		}

		/// <summary>
		/// Builds two toolbars in one tray, and the order in which they are added to the tray is
		/// the order they appear in.
		/// </summary>
		private ToolBarTray BuildToolBars()
		{
			ToolBarTray toolBarTray = new ToolBarTray();
			DockPanel.SetDock(toolBarTray, Dock.Top);

			ToolBar toolBar = new ToolBar();
			toolBarTray.ToolBars.Add(toolBar);
			NewBar = AddButton(toolBar);
			OpenBar = AddButton(toolBar);
			SaveBar = AddButton(toolBar);
			PrintBar = AddButton(toolBar);
			PrintSetupBar = AddButton(toolBar);
			DocPreviewBar = AddButton(toolBar);
			CutBar = AddButton(toolBar);
			CopyBar = AddButton(toolBar);
			PasteBar = AddButton(toolBar);
			UndoBar = AddButton(toolBar);
			RedoBar = AddButton(toolBar);
			GrowBar = AddButton(toolBar);
			ShrinkBar = AddButton(toolBar);
			// A Menu rather than a Button, so the picture entry can open a drop-down list of
			// choices from inside the toolbar.
			PictureBar = new Menu();
			toolBar.Items.Add(PictureBar);
			MediaBar = AddButton(toolBar);
			PlayBar = AddButton(toolBar);
			PauseBar = AddButton(toolBar);

			// Each box below has its own IsEnabledChanged handler in addition to its selection
			// handler, so enabling or disabling a box runs code, not just a change of look.
			colorTopBox = new ComboBox();
			colorTopBox.IsEnabledChanged += toBoxTrans;
			colorTopBox.SelectionChanged += ColorTopChanged;
			toolBar.Items.Add(colorTopBox);

			colorBottomBox = new ComboBox();
			colorBottomBox.IsEnabledChanged += boBoxTrans;
			colorBottomBox.SelectionChanged += ColorBottomChanged;
			toolBar.Items.Add(colorBottomBox);

			toolBar1 = new ToolBar();
			toolBarTray.ToolBars.Add(toolBar1);

			fontFamilyBox = new ComboBox();
			fontFamilyBox.IsEnabledChanged += familyBoxTrans;
			fontFamilyBox.SelectionChanged += fontFamilyChanged;
			toolBar1.Items.Add(fontFamilyBox);

			fontSizeBox = new ComboBox();
			fontSizeBox.IsEnabledChanged += sizeBoxTrans;
			fontSizeBox.SelectionChanged += fontSizeChanged;
			toolBar1.Items.Add(fontSizeBox);

			fontColorBox = new ComboBox();
			fontColorBox.IsEnabledChanged += colorBoxTrans;
			fontColorBox.SelectionChanged += fontColorChanged;
			toolBar1.Items.Add(fontColorBox);

			richColorBox = new ComboBox();
			richColorBox.IsEnabledChanged += selBoxTrans;
			richColorBox.SelectionChanged += richColorChanged;
			toolBar1.Items.Add(richColorBox);

			// Unlike the other boxes, this one has no IsEnabledChanged handler.
			columnBrushBox = new ComboBox();
			columnBrushBox.SelectionChanged += ColumnBrushChanged;
			toolBar1.Items.Add(columnBrushBox);

			BoldBar = AddButton(toolBar1);
			ItalicBar = AddButton(toolBar1);
			UnderBar = AddButton(toolBar1);
			AlignLeftBar = AddButton(toolBar1);
			AlignCenterBar = AddButton(toolBar1);
			AlignRightBar = AddButton(toolBar1);
			JustifyBar = AddButton(toolBar1);
			BulletsBar = AddButton(toolBar1);
			NumberingBar = AddButton(toolBar1);
			IncreaseBar = AddButton(toolBar1);
			DecreaseBar = AddButton(toolBar1);
			FontBar = AddButton(toolBar1);

			_richCheckBox = new CheckBox();
			toolBar1.Items.Add(_richCheckBox);

			// These text boxes sit in the toolbar next to the combo boxes. The two with
			// TextChanged handlers react to every edit, including ones made from code.
			fFamilytextBox = new TextBox();
			fFamilytextBox.IsEnabledChanged += fFamilyTrans;
			toolBar1.Items.Add(fFamilytextBox);

			fSizetextBox = new TextBox();
			fSizetextBox.IsEnabledChanged += fSizeTrans;
			toolBar1.Items.Add(fSizetextBox);

			fGroundtextBox = new TextBox();
			fGroundtextBox.IsEnabledChanged += fGroundTrans;
			fGroundtextBox.TextChanged += fGroundChanged;
			toolBar1.Items.Add(fGroundtextBox);

			rSelectiontextBox = new TextBox();
			rSelectiontextBox.IsEnabledChanged += rSelectionTrans;
			rSelectiontextBox.TextChanged += rSelectionChanged;
			toolBar1.Items.Add(rSelectiontextBox);

			return toolBarTray;
		}

		/// <summary>
		/// Builds the area below the toolbars, holding the status bar, the header and footer panel,
		/// and the filling box. The order in which children are added decides how they are laid
		/// out.
		/// </summary>
		private DockPanel BuildHostingPanel()
		{
			textBoxHostingPanel = new DockPanel();

			// Added first, so the status bar sits at the very bottom edge, below everything that
			// docks later.
			STATUS_BAR = new StatusBar();
			DockPanel.SetDock(STATUS_BAR, Dock.Bottom);
			_statusBarText = new TextBlock();
			STATUS_BAR.Items.Add(_statusBarText);
			SpeedBox = new TextBox();
			STATUS_BAR.Items.Add(SpeedBox);
			VolumeBox = new TextBox();
			STATUS_BAR.Items.Add(VolumeBox);
			textBoxHostingPanel.Children.Add(STATUS_BAR);

			// Docked to the top, so the header and footer panel sits above the filling child and
			// below whatever the main window docks above this panel.
			_headersPrintPanel = new Grid();
			DockPanel.SetDock(_headersPrintPanel, Dock.Top);
			// Both rows use the default star height, so the header and footer boxes split the
			// panel's height equally.
			_headersPrintPanel.RowDefinitions.Add(new RowDefinition());
			_headersPrintPanel.RowDefinitions.Add(new RowDefinition());
			_headerText = new TextBox();
			Grid.SetRow(_headerText, 0);
			_headersPrintPanel.Children.Add(_headerText);
			_footerText = new TextBox();
			Grid.SetRow(_footerText, 1);
			_headersPrintPanel.Children.Add(_footerText);
			textBoxHostingPanel.Children.Add(_headersPrintPanel);

			// This is the last child of the hosting panel, so with DockPanel's default fill it
			// takes all the remaining space, and its Bottom dock has no effect. Anything added
			// after it would take over that role.
			iStateBox = new TextBox();
			DockPanel.SetDock(iStateBox, Dock.Bottom);
			textBoxHostingPanel.Children.Add(iStateBox);

			return textBoxHostingPanel;
		}
	}
}
