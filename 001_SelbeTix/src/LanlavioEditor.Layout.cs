/*
 * Builds the editor window's whole interface in code: a menu bar, a tray of two toolbars, and a
 * hosting panel with a status bar, header and footer boxes and a state box, all inside one
 * DockPanel that becomes the window's Content. InitializeComponent does this in a fixed order: it
 * merges the element resources, hooks the window's lifetime and drag-and-drop events, registers
 * every command binding, then builds the three parts. Most menu items and toolbar buttons carry
 * routed commands, and the handlers for those commands are bound once on the window in
 * BindCommands. A few items use Click handlers instead. Small helpers create each item and append
 * it to its parent, and the internal fields keep the controls that must be reached after
 * construction; those fields stay null until InitializeComponent has run.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
namespace SelbeTix
{
	public partial class LanlavioEditor : Window
	{
		/// <summary>
		/// Assigned this at the start of InitializeComponent, and the window's own event hookups go
		/// through it, so it is the window itself and not a second one.
		/// </summary>
		internal LanlavioEditor _mainWindow;
		/// <summary>
		/// The menu bar is the first child of the root DockPanel and is docked at the top, so it
		/// sits above the toolbar tray.
		/// </summary>
		internal Menu _mainMenu;
		internal MenuItem _fileMenu;
		internal MenuItem SaveMenu;
		internal MenuItem SaveAsMenu;
		/// <summary>
		/// Unlike their neighbours, these two items carry no command. They run SerializeCommand and
		/// SerializeReaderCommand from Click, so no CanExecute handler governs whether they are
		/// enabled.
		/// </summary>
		internal MenuItem SaveOtherMenu;
		internal MenuItem ConvertToMenu;
		internal MenuItem MenuSignature;
		internal MenuItem MenuProperty;
		internal MenuItem PreviewMenu;
		internal MenuItem PrintSetupMenu;
		internal MenuItem PrintMenuItem;
		/// <summary>
		/// Undo, redo, cut, copy and paste have no binding in BindCommands, so whether these items
		/// are enabled depends on the element that has the focus.
		/// </summary>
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
		/// <summary>
		/// Under this menu, the four page style items run Click handlers, while word wrap, rich
		/// text mode and header/footer raise commands.
		/// </summary>
		internal MenuItem _formatMenu;
		internal MenuItem _wordWrapMenu;
		internal MenuItem _styleMenu;
		internal MenuItem _styleOneMenu;
		internal MenuItem _styleTwoMenu;
		internal MenuItem _styleThreeMenu;
		internal MenuItem _styleFourMenu;
		/// <summary>
		/// Raises RichTextModeCommand, the same command as the toolbar's _richCheckBox, so both
		/// controls reach DoRichTextModeCommand.
		/// </summary>
		internal MenuItem _richTextMenu;
		internal MenuItem headFooterMenu;
		internal MenuItem _InsertMenu;
		internal MenuItem _dropShadowMenu;
		internal MenuItem _pictureMenu;
		internal MenuItem _mediaMenu;
		/// <summary>
		/// Each field ending in Rev is a Change Media item. It is created collapsed, directly after
		/// the insert item it pairs with, for example _mediaMenu with _mediaMenuRev or
		/// _tabMediaMenuAll with _tabMediaMenuAllRev; there are ten such pairs.
		/// </summary>
		internal MenuItem _mediaMenuRev;
		internal MenuItem _checkMenu;
		/// <summary>
		/// A submenu parent with no command. _inkMenu and _inkMenuBorder are its two items and
		/// raise InkCommand1 and InkCommand2.
		/// </summary>
		internal MenuItem _inkMenuHost;
		internal MenuItem _inkMenu;
		internal MenuItem _inkMenuBorder;
		/// <summary>
		/// Holds the two text note inserts, TextCommand1 and TextCommand2; those items are not kept
		/// in fields.
		/// </summary>
		internal MenuItem _boxMenu;
		internal MenuItem _tableMenu;
		/// <summary>
		/// Ends the table submenu, placed after the twelve numbered tables, and raises
		/// CustomTableCommand.
		/// </summary>
		internal MenuItem _customTableMenu;
		internal MenuItem _blockMenu;
		/// <summary>
		/// Only some of the tab panel's items have fields. The Ink Notes, Text Notes and Pictures
		/// submenus that AddTabsItem builds are reachable only through the menu tree.
		/// </summary>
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
		/// <summary>
		/// Built like _tabMenu but with the Exp commands; its mixed entries sit under
		/// _expCustomMenu.
		/// </summary>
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
		/// <summary>
		/// The only item of this submenu is VolumeSlider.
		/// </summary>
		internal MenuItem masterVolumeMenu;
		internal Slider VolumeSlider;
		/// <summary>
		/// The speech items, in menu order. The two sliders sit between them: SpeechVolumeSlider
		/// after the volume items and SpeedSlider after the speed items.
		/// </summary>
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
		/// <summary>
		/// The buttons carry commands, not Click handlers, so they share the window's bindings with
		/// any menu item that raises the same command.
		/// </summary>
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
		/// <summary>
		/// A Menu rather than a Button, so the toolbar can drop down the same two picture inserts
		/// as _pictureMenu.
		/// </summary>
		internal Menu PictureBar;
		internal Button MediaBar;
		internal Button PlayBar;
		internal Button PauseBar;
		/// <summary>
		/// Background colour lists. Each item's Tag holds a colour string. Both boxes list the same
		/// colours but begin with White and Olive Tint in opposite order.
		/// </summary>
		internal ComboBox colorTopBox;
		internal ComboBox colorBottomBox;
		internal ToolBar toolBar1;
		internal ComboBox fontFamilyBox;
		internal ComboBox fontSizeBox;
		internal ComboBox fontColorBox;
		internal ComboBox richColorBox;
		/// <summary>
		/// The only colour or font box in the second toolbar without an IsEnabledChanged handler;
		/// it reacts only to SelectionChanged.
		/// </summary>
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
		/// <summary>
		/// Four text boxes in the second toolbar, each with an IsEnabledChanged handler. Only
		/// fGroundtextBox and rSelectiontextBox also react to TextChanged.
		/// </summary>
		internal TextBox fFamilytextBox;
		internal TextBox fSizetextBox;
		internal TextBox fGroundtextBox;
		internal TextBox rSelectiontextBox;
		/// <summary>
		/// Fills the root panel below the menu and toolbars, because it is the root's last child
		/// and a DockPanel fills its remaining space with its last child by default.
		/// </summary>
		internal DockPanel textBoxHostingPanel;
		internal StatusBar STATUS_BAR;
		internal TextBlock _statusBarText;
		internal TextBox SpeedBox;
		internal TextBox VolumeBox;
		/// <summary>
		/// A two-row grid docked at the top of the hosting panel, with the header box in row 0 and
		/// the footer box in row 1.
		/// </summary>
		internal Grid _headersPrintPanel;
		internal TextBox _headerText;
		internal TextBox _footerText;
		/// <summary>
		/// Added last to the hosting panel; BuildHostingPanel shows the space this takes.
		/// </summary>
		internal TextBox iStateBox;

		/// <summary>
		/// Builds the window in code. Event hookups, command bindings and the content tree are all
		/// set up here, and Content is replaced by the new root. BeginInit and EndInit frame it as
		/// the XAML parser would, so Initialized (WindowInitialized) fires at EndInit.
		/// </summary>
		public void InitializeComponent()
		{
			BeginInit();
			// The elements that the inserts take with Resources["..."] (grids, buttons, players,
			// sliders, ink canvases), shared with the reader.
			Resources.MergedDictionaries.Add((ResourceDictionary)Application.LoadComponent(new Uri("/EvbeRio;component/ElementResources.xaml", UriKind.Relative)));

			_mainWindow = this;
			_mainWindow.Activated += WindowActivated;
			_mainWindow.Loaded += WindowLoaded;
			_mainWindow.Closing += WindowClosing;
			_mainWindow.Closed += WindowClosed;
			_mainWindow.SizeChanged += UpdateSizeCommand;
			// A text box handles drags itself and refuses a file (no drop effect), so the window
			// also takes the handled events and offers the file drop again while it moves.
			_mainWindow.AddHandler(DragDrop.DropEvent, new DragEventHandler(WindowDrop), true);
			_mainWindow.AddHandler(DragDrop.DragEnterEvent, new DragEventHandler(WindowDragEnter), true);
			_mainWindow.AddHandler(DragDrop.DragOverEvent, new DragEventHandler(WindowDragEnter), true);
			_mainWindow.Initialized += WindowInitialized;

			BindCommands();

			DockPanel root = new DockPanel();
			root.Children.Add(BuildMenu());
			root.Children.Add(BuildToolBars());
			root.Children.Add(BuildHostingPanel());
			Content = root;

			EndInit();
		}

		/// <summary>
		/// Registers every editor action as a command binding on the window. Routed commands look
		/// for bindings along the element tree, so one binding here covers commands raised from any
		/// element inside the window. Each binding is made for the static command (LanlavioEditor.Commands.cs)
		/// or the standard command that the menus, buttons, keys and context menus raise.
		/// </summary>
		private void BindCommands()
		{
			// A focused element with its own class binding for one of these standard commands,
			// such as a text box or a page viewer, answers before the route reaches these window
			// bindings.
			AddCommand(ApplicationCommands.New, DoNewCommand);
			AddCommand(ApplicationCommands.Save, DoSaveCommand);
			AddCommand(ApplicationCommands.Open, DoOpenCommand);
			AddCommand(ApplicationCommands.Help, DoHelpCommand);
			AddCommand(ApplicationCommands.Print, DoPrintCommand);
			// Delete, Find and Find Next are the only commands here with a CanExecute handler; the
			// menu items that raise them follow its answer.
			AddCommand(ApplicationCommands.Delete, DoDeleteCommand, CanExecuteDeleteCommand);
			AddCommand(ApplicationCommands.SaveAs, DoSaveAsCommand);
			AddCommand(ApplicationCommands.SelectAll, DoSelectAllCommand);
			AddCommand(ApplicationCommands.Find, DoFindCommand, CanExecuteFindCommand);
			// FindNextCommand shares CanExecuteFindCommand with Find, so the two Edit items are
			// enabled or disabled together.
			AddCommand(FindNextCommand, DoFindNextCommand, CanExecuteFindCommand);
			AddCommand(ApplicationCommands.Replace, DoReplaceCommand);
			// From here on the commands are the editor's own static commands, except
			// ApplicationCommands.PrintPreview below.
			AddCommand(GotoCommand, DoGotoCommand);
			AddCommand(DateTimeCommand, DoTimeDateCommand);
			AddCommand(EscapeToCCommand, DoEscapeToCCommand);
			AddCommand(EscapeToXmlCommand, DoEscapeToXmlCommand);
			AddCommand(PageSetupCommand, DoPageSetupCommand);
			AddCommand(ExitCommand, DoExitCommand);
			AddCommand(WordWrapCommand, DoWordWrapCommand);
			AddCommand(FontCommand, DoFontCommand);
			AddCommand(ShowStatusBarCommand, DoShowStatusBarCommand);
			AddCommand(ShowHeaderFooterCommand, DoShowHeaderFooterCommand);
			AddCommand(FileAssociationsCommand, DoFileAssociationsCommand);
			AddCommand(AboutCommand, DoAboutCommand);
			AddCommand(SpellCheckCommand, DoSpellCheckCommand);
			AddCommand(RichTextModeCommand, DoRichTextModeCommand);
			AddCommand(RightToLeftReadCommand, DoRightToLeftReadCommand);
			AddCommand(ThumbnailsCommand, DoThumbnailsCommand);
			AddCommand(PreviousCommand, DoPreviousCommand);
			AddCommand(NextCommand, DoNextCommand);
			AddCommand(SignatureCommand, DoSignatureCommand);
			AddCommand(PropertyCommand, DoPropertyCommand);
			// Raised by the items of the Speech submenu.
			AddCommand(BeginSpeechCommand, DoBeginSpeechCommand);
			AddCommand(PauseSpeechCommand, DoPauseSpeechCommand);
			AddCommand(ResumeSpeechCommand, DoResumeSpeechCommand);
			AddCommand(StopSpeechCommand, DoStopSpeechCommand);
			AddCommand(IncreaseVolumeCommand, DoIncreaseVolume);
			AddCommand(DecreaseVolumeCommand, DoDecreaseVolume);
			AddCommand(IncreaseSpeedCommand, DoIncreaseSpeed);
			AddCommand(DecreaseSpeedCommand, DoDecreaseSpeed);
			AddCommand(SaveSpeechCommand, DoSaveSpeech);
			AddCommand(ApplicationCommands.PrintPreview, DoPreviewCommand);
			AddCommand(BoldCommand, DoBoldCommand);
			AddCommand(ItalicCommand, DoItalicCommand);
			AddCommand(AlignLeftCommand, DoAlignLeftCommand);
			AddCommand(AlignCenterCommand, DoAlignCenterCommand);
			AddCommand(AlignRightCommand, DoAlignRightCommand);
			AddCommand(AlignJustifyCommand, DoAlignJustifyCommand);
			AddCommand(ShowColBrushCommand, DoShowColBrushCommand);
			AddCommand(HyphenationCommand, DoHyphenationCommand);
			AddCommand(OptimalParCommand, DoOptimalParCommand);
			AddCommand(IncreaseFontSizeCommand, DoIncreaseFontSizeCommand);
			AddCommand(DecreaseFontSizeCommand, DoDecreaseFontSizeCommand);
			// Raised by the Play All and Pause All toolbar buttons.
			AddCommand(PlayCommand, DoPlayCommand);
			AddCommand(PauseCommand, DoPauseCommand);
			AddCommand(ImageCommand1, DoImageCommand1);
			AddCommand(ImageCommand2, DoImageCommand2);
			AddCommand(MediaCommand, DoMediaCommand);
			AddCommand(CheckBoxCommand, DoCheckBoxCommand);
			AddCommand(InkCommand1, DoInkCommand1);
			AddCommand(InkCommand2, DoInkCommand2);
			AddCommand(TextCommand1, DoTextCommand1);
			AddCommand(TextCommand2, DoTextCommand2);
			AddCommand(BlockCommand, DoBlockCommand);
			AddCommand(BackImageCommand, DoBackImageCommand);
			AddCommand(BackVideoCommand, DoBackVideoCommand);
			// Twelve table commands, matched by index to the tableHeaders array in BuildMenu.
			AddCommand(TableCommand1, DoTableCommand1);
			AddCommand(TableCommand2, DoTableCommand2);
			AddCommand(TableCommand3, DoTableCommand3);
			AddCommand(TableCommand4, DoTableCommand4);
			AddCommand(TableCommand5, DoTableCommand5);
			AddCommand(TableCommand6, DoTableCommand6);
			AddCommand(TableCommand7, DoTableCommand7);
			AddCommand(TableCommand8, DoTableCommand8);
			AddCommand(TableCommand9, DoTableCommand9);
			AddCommand(TableCommand10, DoTableCommand10);
			AddCommand(TableCommand11, DoTableCommand11);
			AddCommand(TableCommand12, DoTableCommand12);
			AddCommand(CustomTableCommand, DoCustomTableCommand);
			// Nine print and nine view figure commands. The number suffix picks the row of the
			// placement grid built in BuildMenu, and Left, Center or Right picks the column.
			AddCommand(PrintFigureLeftCommand1, DoPrintFigureLeftCommand1);
			AddCommand(PrintFigureCenterCommand1, DoPrintFigureCenterCommand1);
			AddCommand(PrintFigureRightCommand1, DoPrintFigureRightCommand1);
			AddCommand(PrintFigureLeftCommand2, DoPrintFigureLeftCommand2);
			AddCommand(PrintFigureCenterCommand2, DoPrintFigureCenterCommand2);
			AddCommand(PrintFigureRightCommand2, DoPrintFigureRightCommand2);
			AddCommand(PrintFigureLeftCommand3, DoPrintFigureLeftCommand3);
			AddCommand(PrintFigureCenterCommand3, DoPrintFigureCenterCommand3);
			AddCommand(PrintFigureRightCommand3, DoPrintFigureRightCommand3);
			AddCommand(ViewFigureLeftCommand1, DoViewFigureLeftCommand1);
			AddCommand(ViewFigureCenterCommand1, DoViewFigureCenterCommand1);
			AddCommand(ViewFigureRightCommand1, DoViewFigureRightCommand1);
			AddCommand(ViewFigureLeftCommand2, DoViewFigureLeftCommand2);
			AddCommand(ViewFigureCenterCommand2, DoViewFigureCenterCommand2);
			AddCommand(ViewFigureRightCommand2, DoViewFigureRightCommand2);
			AddCommand(ViewFigureLeftCommand3, DoViewFigureLeftCommand3);
			AddCommand(ViewFigureCenterCommand3, DoViewFigureCenterCommand3);
			AddCommand(ViewFigureRightCommand3, DoViewFigureRightCommand3);
			AddCommand(FloaterCommand, DoFloaterCommand);
			// For the Ink Notes, Text Notes and Pictures submenus, the suffix equals the tab count
			// in the menu label: TabRichCommand3 is the "3 Tabs" item and TabInkCommand2 is "2
			// Tabs".
			AddCommand(TabInkCommand1, DoTabInkCommand1);
			AddCommand(TabInkCommand2, DoTabInkCommand2);
			AddCommand(TabInkCommand3, DoTabInkCommand3);
			AddCommand(TabInkCommand4, DoTabInkCommand4);
			AddCommand(TabInkCommand5, DoTabInkCommand5);
			AddCommand(TabInkCommand6, DoTabInkCommand6);
			AddCommand(TabRichCommand1, DoTabRichCommand1);
			AddCommand(TabRichCommand2, DoTabRichCommand2);
			AddCommand(TabRichCommand3, DoTabRichCommand3);
			AddCommand(TabRichCommand4, DoTabRichCommand4);
			AddCommand(TabRichCommand5, DoTabRichCommand5);
			AddCommand(TabRichCommand6, DoTabRichCommand6);
			AddCommand(TabImageCommand1, DoTabImageCommand1);
			AddCommand(TabImageCommand2, DoTabImageCommand2);
			AddCommand(TabImageCommand3, DoTabImageCommand3);
			AddCommand(TabImageCommand4, DoTabImageCommand4);
			AddCommand(TabImageCommand5, DoTabImageCommand5);
			AddCommand(TabImageCommand6, DoTabImageCommand6);
			AddCommand(TabMediaCommand1, DoTabMediaCommand1);
			AddCommand(TabMediaCommand2, DoTabMediaCommand2);
			AddCommand(TabMediaCommand3, DoTabMediaCommand3);
			AddCommand(TabMediaCommand4, DoTabMediaCommand4);
			AddCommand(TabMediaCommand5, DoTabMediaCommand5);
			AddCommand(TabMediaCommand6, DoTabMediaCommand6);
			// Mixed tab panel commands. Those with a menu item sit in the tab panel's Custom
			// submenu; for example, InkTextCommand is "Ink Notes and Text Note".
			AddCommand(AllOneCommand, DoAllOneCommand);
			AddCommand(InkTextCommand, DoInkTextCommand);
			AddCommand(InkImageCommand, DoInkImageCommand);
			AddCommand(InkMediaCommand, DoInkMediaCommand);
			AddCommand(TextInkCommand, DoTextInkCommand);
			AddCommand(TextImageCommand, DoTextImageCommand);
			AddCommand(TextMediaCommand, DoTextMediaCommand);
			AddCommand(ImageInkCommand, DoImageInkCommand);
			AddCommand(ImageTextCommand, DoImageTextCommand);
			AddCommand(ImageMediaCommand, DoImageMediaCommand);
			AddCommand(MediaInkCommand, DoMediaInkCommand);
			AddCommand(MediaTextCommand, DoMediaTextCommand);
			AddCommand(MediaImageCommand, DoMediaImageCommand);
			// The Exp commands repeat the tab panel set above for the expander panel menu.
			AddCommand(ExpImageCommand, DoExpImageCommand);
			AddCommand(ExpMediaCommand, DoExpMediaCommand);
			AddCommand(ExpInkCommand, DoExpInkCommand);
			AddCommand(ExpTextCommand, DoExpTextCommand);
			AddCommand(ExpTabInkCommand1, DoExpTabInkCommand1);
			AddCommand(ExpTabInkCommand2, DoExpTabInkCommand2);
			AddCommand(ExpTabInkCommand3, DoExpTabInkCommand3);
			AddCommand(ExpTabInkCommand4, DoExpTabInkCommand4);
			AddCommand(ExpTabInkCommand5, DoExpTabInkCommand5);
			AddCommand(ExpTabInkCommand6, DoExpTabInkCommand6);
			AddCommand(ExpTabRichCommand1, DoExpTabRichCommand1);
			AddCommand(ExpTabRichCommand2, DoExpTabRichCommand2);
			AddCommand(ExpTabRichCommand3, DoExpTabRichCommand3);
			AddCommand(ExpTabRichCommand4, DoExpTabRichCommand4);
			AddCommand(ExpTabRichCommand5, DoExpTabRichCommand5);
			AddCommand(ExpTabRichCommand6, DoExpTabRichCommand6);
			AddCommand(ExpTabImageCommand1, DoExpTabImageCommand1);
			AddCommand(ExpTabImageCommand2, DoExpTabImageCommand2);
			AddCommand(ExpTabImageCommand3, DoExpTabImageCommand3);
			AddCommand(ExpTabImageCommand4, DoExpTabImageCommand4);
			AddCommand(ExpTabImageCommand5, DoExpTabImageCommand5);
			AddCommand(ExpTabImageCommand6, DoExpTabImageCommand6);
			AddCommand(ExpTabMediaCommand1, DoExpTabMediaCommand1);
			AddCommand(ExpTabMediaCommand2, DoExpTabMediaCommand2);
			AddCommand(ExpTabMediaCommand3, DoExpTabMediaCommand3);
			AddCommand(ExpTabMediaCommand4, DoExpTabMediaCommand4);
			AddCommand(ExpTabMediaCommand5, DoExpTabMediaCommand5);
			AddCommand(ExpTabMediaCommand6, DoExpTabMediaCommand6);
			AddCommand(ExpAllOneCommand, DoExpAllOneCommand);
			AddCommand(ExpInkTextCommand, DoExpInkTextCommand);
			AddCommand(ExpInkImageCommand, DoExpInkImageCommand);
			AddCommand(ExpInkMediaCommand, DoExpInkMediaCommand);
			AddCommand(ExpTextInkCommand, DoExpTextInkCommand);
			AddCommand(ExpTextImageCommand, DoExpTextImageCommand);
			AddCommand(ExpTextMediaCommand, DoExpTextMediaCommand);
			AddCommand(ExpImageInkCommand, DoExpImageInkCommand);
			AddCommand(ExpImageTextCommand, DoExpImageTextCommand);
			AddCommand(ExpImageMediaCommand, DoExpImageMediaCommand);
			AddCommand(ExpMediaInkCommand, DoExpMediaInkCommand);
			AddCommand(ExpMediaTextCommand, DoExpMediaTextCommand);
			AddCommand(ExpMediaImageCommand, DoExpMediaImageCommand);
			// Each collapsed Change Media item built in BuildMenu raises one of these.
			AddCommand(ChangeMediaStdr, DoChangeMediaStdr);
			AddCommand(ChangeMediaTab, DoChangeMediaTab);
			AddCommand(ChangeMediaInk, DoChangeMediaInk);
			AddCommand(ChangeMediaText, DoChangeMediaText);
			AddCommand(ChangeMediaImage, DoChangeMediaImage);
			AddCommand(ChangeMediaAll, DoChangeMediaAll);
			AddCommand(ChangeMediaExpStdr, DoChangeMediaExpStdr);
			AddCommand(ChangeMediaExpTab, DoChangeMediaExpTab);
			AddCommand(ChangeMediaExpInk, DoChangeMediaExpInk);
			AddCommand(ChangeMediaExpText, DoChangeMediaExpText);
			AddCommand(ChangeMediaExpImage, DoChangeMediaExpImage);
			AddCommand(ChangeMediaExpAll, DoChangeMediaExpAll);
		}

		/// <summary>
		/// canExecute is optional; passing null gives the binding only an Executed handler.
		/// </summary>
		private void AddCommand(ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute = null)
		{
			// The binding answers exactly this command instance, wherever in the window it is
			// raised.
			CommandBinding binding = new CommandBinding(command);
			binding.Executed += executed;
			// Without a CanExecute handler, a CommandBinding reports its command as executable as
			// long as it has an Executed handler. Such items stay enabled whenever the route
			// reaches the window.
			if (canExecute != null)
			{
				binding.CanExecute += canExecute;
			}
			// Added to the window's own CommandBindings, which a routed command consults only
			// after every element between its source and the window.
			CommandBindings.Add(binding);
		}

		/// <summary>
		/// Creates an item with its text and, where given, the command it raises, and appends it to
		/// the parent. Menu order therefore follows call order, so reordering calls reorders the
		/// visible menu.
		/// </summary>
		private static MenuItem AddItem(ItemsControl parent, object header, ICommand command = null)
		{
			MenuItem item = new MenuItem();
			// A string header becomes access text: the character after an underscore is the access
			// key. So "_File" opens with Alt+F, and "Table 1_0" underlines the 0.
			item.Header = header;
			// A null command suits submenu parents and items that get a Click handler from the
			// caller instead.
			item.Command = command;
			parent.Items.Add(item);
			return item;
		}

		/// <summary>
		/// A submenu of panels with one tab more per item, numbered from first.
		/// </summary>
		private static MenuItem AddTabsItem(ItemsControl parent, object header, int first, params ICommand[] commands)
		{
			// Returns the submenu parent; the numbered children are appended to it, not to parent.
			MenuItem item = AddItem(parent, header);
			for (int i = 0; i < commands.Length; i++)
			{
				// (first + i) is an int, so + with the string concatenates. For example, first 2
				// with five commands gives "2 Tabs" to "6 Tabs", and first 1 gives "1 Tab" for
				// commands[0], then "2 Tabs" onward.
				AddItem(item, (first + i) + (first + i == 1 ? " Tab" : " Tabs"), commands[i]);
			}
			return item;
		}

		/// <summary>
		/// A ToolBar is a focus scope. If no binding on the route from the button up to the window
		/// handles the command, WPF retries it at the element focused in the window's scope; that
		/// is how Cut, Copy and the EditingCommands reach the text box.
		/// </summary>
		private static Button AddButton(ToolBar toolBar, object content, ICommand command)
		{
			Button button = new Button();
			button.Content = content;
			button.Command = command;
			toolBar.Items.Add(button);
			return button;
		}

		/// <summary>
		/// Adds one ComboBoxItem per Content/Tag pair; the colour handlers read the Tag string.
		/// </summary>
		private static ComboBox AddComboItems(ComboBox box, params string[] contentAndTags)
		{
			// Steps by two, so the array must hold an even count; with an odd count the last i + 1
			// reads past the end and throws IndexOutOfRangeException. Example: ("White", "#FFF")
			// adds one item shown as White with Tag "#FFF".
			for (int i = 0; i < contentAndTags.Length; i += 2)
			{
				box.Items.Add(new ComboBoxItem { Content = contentAndTags[i], Tag = contentAndTags[i + 1] });
			}
			// Returning the box lets calls nest, so the inner call's leading items come before the
			// outer call's shared list.
			return box;
		}

		/// <summary>
		/// Builds the menu bar top down: each submenu is filled right after its parent item is
		/// created.
		/// </summary>
		private Menu BuildMenu()
		{
			_mainMenu = new Menu();
			// Read by the root DockPanel. The menu is its first child, so it takes the top edge
			// before the toolbar tray.
			DockPanel.SetDock(_mainMenu, Dock.Top);

			_fileMenu = AddItem(_mainMenu, "_File");
			AddItem(_fileMenu, "_New", ApplicationCommands.New);
			AddItem(_fileMenu, "_Open...", ApplicationCommands.Open);
			SaveMenu = AddItem(_fileMenu, "_Save", ApplicationCommands.Save);
			SaveAsMenu = AddItem(_fileMenu, "Save _As...", ApplicationCommands.SaveAs);
			SaveOtherMenu = AddItem(_fileMenu, "Save _Other...");
			SaveOtherMenu.Click += SerializeCommand;
			ConvertToMenu = AddItem(_fileMenu, "_Convert To...");
			ConvertToMenu.Click += SerializeReaderCommand;
			MenuSignature = AddItem(_fileMenu, "Si_gnature...", SignatureCommand);
			MenuProperty = AddItem(_fileMenu, "P_roperties...", PropertyCommand);
			PreviewMenu = AddItem(_fileMenu, "Print Pre_view", ApplicationCommands.PrintPreview);
			PrintSetupMenu = AddItem(_fileMenu, "Page Set_up...", PageSetupCommand);
			PrintMenuItem = AddItem(_fileMenu, "_Print...", ApplicationCommands.Print);
			// Raised on the window itself, so a page viewer that has the focus does not print the
			// document with its own Print instead of the editor's.
			PrintMenuItem.CommandTarget = this;
			AddItem(_fileMenu, "E_xit", ExitCommand);

			_editMenu = AddItem(_mainMenu, "_Edit");
			// Undo, redo, cut, copy and paste are carried out by the text box that has the focus.
			_undo = AddItem(_editMenu, "_Undo", ApplicationCommands.Undo);
			_redo = AddItem(_editMenu, "_Redo", ApplicationCommands.Redo);
			_cut = AddItem(_editMenu, "Cu_t", ApplicationCommands.Cut);
			_copy = AddItem(_editMenu, "_Copy", ApplicationCommands.Copy);
			_paste = AddItem(_editMenu, "_Paste", ApplicationCommands.Paste);
			// Unlike the five items above, Delete and Select All also have window bindings in
			// BindCommands, which answer when the focused element does not handle them first.
			_delete = AddItem(_editMenu, "De_lete", ApplicationCommands.Delete);
			AddItem(_editMenu, "Select _All", ApplicationCommands.SelectAll);
			_find = AddItem(_editMenu, "_Find...", ApplicationCommands.Find);
			_findNext = AddItem(_editMenu, "Find _Next", FindNextCommand);
			_replace = AddItem(_editMenu, "R_eplace...", ApplicationCommands.Replace);
			_goTo = AddItem(_editMenu, "_Go To...", GotoCommand);
			TimeDateMenu = AddItem(_editMenu, "Time/_Date", DateTimeCommand);
			AddItem(_editMenu, "Escape to _C", EscapeToCCommand);
			AddItem(_editMenu, "Escape to _XML", EscapeToXmlCommand);

			_formatMenu = AddItem(_mainMenu, "F_ormat");
			_wordWrapMenu = AddItem(_formatMenu, "_Word Wrap", WordWrapCommand);
			_styleMenu = AddItem(_formatMenu, "Page _Style");
			// Each style item has its own ChangeToStyle Click handler and no command, so no
			// CanExecute check disables it.
			_styleOneMenu = AddItem(_styleMenu, "Style _1");
			_styleOneMenu.Click += ChangeToStyleOneCommand;
			_styleTwoMenu = AddItem(_styleMenu, "Style _2");
			_styleTwoMenu.Click += ChangeToStyleTwoCommand;
			_styleThreeMenu = AddItem(_styleMenu, "Style _3");
			_styleThreeMenu.Click += ChangeToStyleThreeCommand;
			_styleFourMenu = AddItem(_styleMenu, "Style _4");
			_styleFourMenu.Click += ChangeToStyleFourCommand;
			_richTextMenu = AddItem(_formatMenu, "_Rich Text Mode", RichTextModeCommand);
			headFooterMenu = AddItem(_formatMenu, "_Header and Footer...", ShowHeaderFooterCommand);

			_InsertMenu = AddItem(_mainMenu, "_Insert");
			// The inserts read this check when they give the new element its shadow.
			_dropShadowMenu = AddItem(_InsertMenu, "_Drop Shadow");
			// With IsCheckable set, each click flips IsChecked without any handler; no Click or
			// command is attached to this item.
			_dropShadowMenu.IsCheckable = true;
			_pictureMenu = AddItem(_InsertMenu, "_Picture");
			AddItem(_pictureMenu, "Picture...", ImageCommand1);
			AddItem(_pictureMenu, "Bordered Picture...", ImageCommand2);
			// Each "Change Media" item stays hidden until its player is in the document; the insert
			// then hides the insert item and shows this one.
			_mediaMenu = AddItem(_InsertMenu, "_Media Player", MediaCommand);
			_mediaMenuRev = AddItem(_InsertMenu, "Change _Media", ChangeMediaStdr);
			// Collapsed, not Hidden, so the item takes no room in the menu until it is shown.
			_mediaMenuRev.Visibility = Visibility.Collapsed;
			_checkMenu = AddItem(_InsertMenu, "_Check Box", CheckBoxCommand);
			_inkMenuHost = AddItem(_InsertMenu, "I_nk Note");
			_inkMenu = AddItem(_inkMenuHost, "Ink Note", InkCommand1);
			_inkMenuBorder = AddItem(_inkMenuHost, "Bordered Ink Note", InkCommand2);
			_boxMenu = AddItem(_InsertMenu, "_Text Note");
			AddItem(_boxMenu, "Text Note", TextCommand1);
			AddItem(_boxMenu, "Bordered Text Note", TextCommand2);
			_tableMenu = AddItem(_InsertMenu, "T_able");
			// Tables 1 to 5 have six columns and six to ten rows, tables 7 to 12 are samples of
			// nine to fourteen columns.
			ICommand[] tableCommands =
			{
				TableCommand1, TableCommand2, TableCommand3, TableCommand4, TableCommand5, TableCommand6,
				TableCommand7, TableCommand8, TableCommand9, TableCommand10, TableCommand11, TableCommand12
			};
			string[] tableHeaders =
			{
				"Table _1: 6 columns, 6 rows", "Table _2: 6 columns, 7 rows", "Table _3: 6 columns, 8 rows",
				"Table _4: 6 columns, 9 rows", "Table _5: 6 columns, 10 rows", "Table _6",
				"Table _7: 9 columns", "Table _8: 10 columns", "Table _9: 11 columns",
				"Table 1_0: 12 columns", "Table 11: 13 columns", "Table 12: 14 columns"
			};
			// tableCommands and tableHeaders are parallel arrays of twelve, paired by index, so i
			// = 9 puts "Table 1_0: 12 columns" on TableCommand10. Reordering one array without the
			// other mislabels the tables.
			for (int i = 0; i < tableCommands.Length; i++)
			{
				AddItem(_tableMenu, tableHeaders[i], tableCommands[i]);
			}
			// Added after the loop, so it ends the table submenu.
			_customTableMenu = AddItem(_tableMenu, "_Custom Table...", CustomTableCommand);
			_blockMenu = AddItem(_InsertMenu, "_Block", BlockCommand);

			_tabMenu = AddItem(_InsertMenu, "Ta_b Panel");
			_tabInkMenu = AddItem(_tabMenu, "Ink Note", TabInkCommand1);
			// Starts at 2 because the single-tab ink panel is the separate "Ink Note" item above,
			// which raises TabInkCommand1.
			AddTabsItem(_tabMenu, "Ink Notes", 2, TabInkCommand2, TabInkCommand3, TabInkCommand4, TabInkCommand5, TabInkCommand6);
			// Starts at 1, so TabRichCommand1 is "1 Tab" and TabRichCommand6 is "6 Tabs".
			AddTabsItem(_tabMenu, "Text Notes", 1, TabRichCommand1, TabRichCommand2, TabRichCommand3, TabRichCommand4, TabRichCommand5, TabRichCommand6);
			AddTabsItem(_tabMenu, "Pictures", 1, TabImageCommand1, TabImageCommand2, TabImageCommand3, TabImageCommand4, TabImageCommand5, TabImageCommand6);
			_tabMediaMenu = AddItem(_tabMenu, "Media Player", TabMediaCommand1);
			_tabMediaMenuRev = AddItem(_tabMenu, "Change Media", ChangeMediaTab);
			_tabMediaMenuRev.Visibility = Visibility.Collapsed;
			_tabMediaMenuAll = AddItem(_tabMenu, "Media, Picture, Text and Ink", AllOneCommand);
			_tabMediaMenuAllRev = AddItem(_tabMenu, "Change Media (Media, Picture, Text and Ink)", ChangeMediaAll);
			_tabMediaMenuAllRev.Visibility = Visibility.Collapsed;
			_customMenu = AddItem(_tabMenu, "_Custom");
			AddItem(_customMenu, "Ink Notes and Text Note", InkTextCommand);
			AddItem(_customMenu, "Ink Notes and Picture", InkImageCommand);
			_tabInkMediaMenu = AddItem(_customMenu, "Ink Notes and Media", InkMediaCommand);
			_tabTextInkMenu = AddItem(_customMenu, "Text Notes and Ink Note", TextInkCommand);
			AddItem(_customMenu, "Text Notes and Picture", TextImageCommand);
			_tabTextMediaMenu = AddItem(_customMenu, "Text Notes and Media", TextMediaCommand);
			_tabTextMediaMenuRev = AddItem(_customMenu, "Change Media (Text Notes)", ChangeMediaText);
			_tabTextMediaMenuRev.Visibility = Visibility.Collapsed;
			_tabImageInkMenu = AddItem(_customMenu, "Pictures and Ink Note", ImageInkCommand);
			AddItem(_customMenu, "Pictures and Text Note", ImageTextCommand);
			_tabImageMediaMenu = AddItem(_customMenu, "Pictures and Media", ImageMediaCommand);
			_tabImageMediaMenuRev = AddItem(_customMenu, "Change Media (Pictures)", ChangeMediaImage);
			_tabImageMediaMenuRev.Visibility = Visibility.Collapsed;

			_expMenu = AddItem(_InsertMenu, "_Expander Panel");
			_expInkMenu = AddItem(_expMenu, "Ink Note", ExpInkCommand);
			AddItem(_expMenu, "Picture", ExpImageCommand);
			AddItem(_expMenu, "Text Note", ExpTextCommand);
			_expMediaMenu = AddItem(_expMenu, "Media Player", ExpMediaCommand);
			_expMediaMenuRev = AddItem(_expMenu, "Change Media", ChangeMediaExpStdr);
			_expMediaMenuRev.Visibility = Visibility.Collapsed;
			// The same layout as the tab panel's Ink Notes, starting at 2. ExpTabInkCommand1
			// appears instead as "Ink Note Tab" under Custom.
			AddTabsItem(_expMenu, "Ink Notes", 2, ExpTabInkCommand2, ExpTabInkCommand3, ExpTabInkCommand4, ExpTabInkCommand5, ExpTabInkCommand6);
			AddTabsItem(_expMenu, "Text Notes", 1, ExpTabRichCommand1, ExpTabRichCommand2, ExpTabRichCommand3, ExpTabRichCommand4, ExpTabRichCommand5, ExpTabRichCommand6);
			AddTabsItem(_expMenu, "Pictures", 1, ExpTabImageCommand1, ExpTabImageCommand2, ExpTabImageCommand3, ExpTabImageCommand4, ExpTabImageCommand5, ExpTabImageCommand6);
			_expCustomMenu = AddItem(_expMenu, "_Custom");
			_expInkMenuTab = AddItem(_expCustomMenu, "Ink Note Tab", ExpTabInkCommand1);
			_expMediaMenuTab = AddItem(_expCustomMenu, "Media Player Tab", ExpTabMediaCommand1);
			_expMediaMenuTabRev = AddItem(_expCustomMenu, "Change Media (Tab)", ChangeMediaExpTab);
			_expMediaMenuTabRev.Visibility = Visibility.Collapsed;
			_expMediaMenuAll = AddItem(_expCustomMenu, "Media, Picture, Text and Ink", ExpAllOneCommand);
			_expMediaMenuAllRev = AddItem(_expCustomMenu, "Change Media (Media, Picture, Text and Ink)", ChangeMediaExpAll);
			_expMediaMenuAllRev.Visibility = Visibility.Collapsed;
			AddItem(_expCustomMenu, "Ink Notes and Text Note", ExpInkTextCommand);
			AddItem(_expCustomMenu, "Ink Notes and Picture", ExpInkImageCommand);
			_expInkMediaMenu = AddItem(_expCustomMenu, "Ink Notes and Media", ExpInkMediaCommand);
			_expTextInkMenu = AddItem(_expCustomMenu, "Text Notes and Ink Note", ExpTextInkCommand);
			AddItem(_expCustomMenu, "Text Notes and Picture", ExpTextImageCommand);
			_expTextMediaMenu = AddItem(_expCustomMenu, "Text Notes and Media", ExpTextMediaCommand);
			_expTextMediaMenuRev = AddItem(_expCustomMenu, "Change Media (Text Notes)", ChangeMediaExpText);
			_expTextMediaMenuRev.Visibility = Visibility.Collapsed;
			_expImageInkMenu = AddItem(_expCustomMenu, "Pictures and Ink Note", ExpImageInkCommand);
			AddItem(_expCustomMenu, "Pictures and Text Note", ExpImageTextCommand);
			_expImageMediaMenu = AddItem(_expCustomMenu, "Pictures and Media", ExpImageMediaCommand);
			_expImageMediaMenuRev = AddItem(_expCustomMenu, "Change Media (Pictures)", ChangeMediaExpImage);
			_expImageMediaMenuRev.Visibility = Visibility.Collapsed;

			_floaterMenu = AddItem(_InsertMenu, "_Floater", FloaterCommand);
			_figureMenu = AddItem(_InsertMenu, "Fi_gure");
			// Suffix 1, 2 and 3 of the figure commands is the top, center and bottom of the page;
			// the Print figures are placed on the whole page, the View figures inside the margins.
			string[] figurePlaces =
			{
				"Top Left", "Top Center", "Top Right", "Center Left", "Center", "Center Right",
				"Bottom Left", "Bottom Center", "Bottom Right"
			};
			// Both command arrays follow figurePlaces, three places per row: index i uses suffix i
			// / 3 + 1 and column i % 3. For example, i = 3 is "Center Left", with
			// PrintFigureLeftCommand2 and ViewFigureLeftCommand2.
			ICommand[] printFigureCommands =
			{
				PrintFigureLeftCommand1, PrintFigureCenterCommand1, PrintFigureRightCommand1,
				PrintFigureLeftCommand2, PrintFigureCenterCommand2, PrintFigureRightCommand2,
				PrintFigureLeftCommand3, PrintFigureCenterCommand3, PrintFigureRightCommand3
			};
			ICommand[] viewFigureCommands =
			{
				ViewFigureLeftCommand1, ViewFigureCenterCommand1, ViewFigureRightCommand1,
				ViewFigureLeftCommand2, ViewFigureCenterCommand2, ViewFigureRightCommand2,
				ViewFigureLeftCommand3, ViewFigureCenterCommand3, ViewFigureRightCommand3
			};
			MenuItem printFigureMenu = AddItem(_figureMenu, "On the _Page (Print)");
			MenuItem viewFigureMenu = AddItem(_figureMenu, "In the _Margins (View)");
			// One pass fills both submenus with the same nine labels, so the Print and View lists
			// match item for item.
			for (int i = 0; i < figurePlaces.Length; i++)
			{
				AddItem(printFigureMenu, figurePlaces[i], printFigureCommands[i]);
				AddItem(viewFigureMenu, figurePlaces[i], viewFigureCommands[i]);
			}
			_spacingMenu = AddItem(_InsertMenu, "_Line Spacing");
			// The order of this array is the order of the line-spacing menu, with the default
			// entry first. There are fourteen entries, each headed by the line height its handler
			// sets (in 1/96 inch), and each item is reachable only through its handler because no
			// field keeps it.
			RoutedEventHandler[] spacingHandlers =
			{
				LineDefaultCommand, DuaPuluhCommand, DuaSatuCommand, DuaDuaCommand, DuaTigaCommand,
				DuaEmpatCommand, DuaLimaCommand, DuaEnamCommand, DuaTujuhCommand, DuaDelapanCommand,
				DuaSembilanCommand, TigaPuluhCommand, TigaLimaCommand, EmpatPuluhCommand
			};
			// Parallel to spacingHandlers, fourteen entries each; for example, i = 12 puts "35" on
			// TigaLimaCommand.
			string[] spacingHeaders =
			{
				"Default", "20", "21", "22", "23", "24", "25", "26", "27", "28", "29", "30", "35", "40"
			};
			for (int i = 0; i < spacingHandlers.Length; i++)
			{
				// Each item gets only a Click handler and no command, so no CanExecute check
				// disables any of them.
				AddItem(_spacingMenu, spacingHeaders[i]).Click += spacingHandlers[i];
			}
			_backImageMenu = AddItem(_InsertMenu, "Background _Image...", BackImageCommand);
			_videoBackMenu = AddItem(_InsertMenu, "Background _Video...", BackVideoCommand);

			_viewMenu = AddItem(_mainMenu, "_View");
			// A click toggles the check of the status bar and spelling items along with the state
			// their handlers toggle; the spelling handler saves the new check.
			_statusBarMenu = AddItem(_viewMenu, "_Status Bar", ShowStatusBarCommand);
			_statusBarMenu.IsCheckable = true;
			_headerFooterMenu = AddItem(_viewMenu, "_Header and Footer...", ShowHeaderFooterCommand);
			// Not kept in a field; this item runs EditingCmd on Click.
			AddItem(_viewMenu, "_Editing Window").Click += EditingCmd;
			_fontMenu = AddItem(_viewMenu, "_Font...", FontCommand);
			_spellChecked = AddItem(_viewMenu, "S_pell Check", SpellCheckCommand);
			_spellChecked.IsCheckable = true;
			AddItem(_viewMenu, "_Thumbnails", ThumbnailsCommand);
			AddItem(_viewMenu, "P_revious Page", PreviousCommand);
			AddItem(_viewMenu, "_Next Page", NextCommand);
			AddItem(_viewMenu, "File _Associations...", FileAssociationsCommand);
			masterVolumeMenu = AddItem(_viewMenu, "Master _Volume");
			// A Slider is not a MenuItem, so the menu wraps it in its own container item. It shows
			// as a row inside the submenu, not as a menu entry. It sets the volume of every player
			// in the document, which runs from 0 to 1.
			VolumeSlider = new Slider();
			VolumeSlider.Minimum = 0;
			VolumeSlider.Maximum = 1;
			// Slider's default LargeChange is 1, the whole 0 to 1 range, so a click on the track
			// would jump straight to an end; 0.1 makes it step by a tenth.
			VolumeSlider.LargeChange = 0.1;
			// Keeps the slider wide enough to drag inside the narrow submenu; the speech sliders
			// use the same 100.
			VolumeSlider.MinWidth = 100;
			// Hooked after the range is set. Value starts at its default of 0, the bottom of the
			// range.
			VolumeSlider.ValueChanged += VolumeSliderChanged;
			masterVolumeMenu.Items.Add(VolumeSlider);

			// Kept only in a local variable; its items and sliders are reached through their own
			// fields.
			MenuItem speechMenu = AddItem(_viewMenu, "Spee_ch");
			// Checkable and handled on Click by OpenSpeakCommand, not through a command binding.
			_speakMenu = AddItem(speechMenu, "Speak When a Document _Opens");
			_speakMenu.IsCheckable = true;
			_speakMenu.Click += OpenSpeakCommand;
			_speechMenuStart = AddItem(speechMenu, "_Start Speech", BeginSpeechCommand);
			_speechMenuPause = AddItem(speechMenu, "_Pause Speech", PauseSpeechCommand);
			_SpeechMenuResume = AddItem(speechMenu, "_Resume Speech", ResumeSpeechCommand);
			_speechMenuStop = AddItem(speechMenu, "S_top Speech", StopSpeechCommand);
			_speechMenuInVol = AddItem(speechMenu, "_Increase Volume", IncreaseVolumeCommand);
			_speechMenuDeVol = AddItem(speechMenu, "_Decrease Volume", DecreaseVolumeCommand);
			// This slider and the speed slider below are placed among the speech items. Their
			// position in the list depends on the order in which they are added. The synthesizer
			// takes a volume of 0 to 100 and a rate of -10 to 10.
			SpeechVolumeSlider = new Slider();
			SpeechVolumeSlider.Minimum = 0;
			SpeechVolumeSlider.Maximum = 100;
			SpeechVolumeSlider.MinWidth = 100;
			// Starts at 100, the top of its range.
			SpeechVolumeSlider.Value = 100;
			speechMenu.Items.Add(SpeechVolumeSlider);
			_speechMenuInSpd = AddItem(speechMenu, "Increase Spee_d", IncreaseSpeedCommand);
			_speechMenuDeSpd = AddItem(speechMenu, "Decrease Spe_ed", DecreaseSpeedCommand);
			// Value stays at the Slider default of 0, the middle of -10 to 10.
			SpeedSlider = new Slider();
			SpeedSlider.Minimum = -10;
			SpeedSlider.Maximum = 10;
			SpeedSlider.MinWidth = 100;
			speechMenu.Items.Add(SpeedSlider);
			// Added after SpeedSlider, so the save item ends the speech submenu.
			_speechMenuSave = AddItem(speechMenu, "Save Speech to _WAV...", SaveSpeechCommand);

			// The middle items run Click handlers, while Help and About raise commands bound on
			// the window.
			MenuItem helpMenu = AddItem(_mainMenu, "_Help");
			AddItem(helpMenu, "_Help", ApplicationCommands.Help);
			AddItem(helpMenu, "_Home Page").Click += GoHomeCommand;
			AddItem(helpMenu, "_Mail the Author").Click += MailToCommand;
			AddItem(helpMenu, "Check for _Updates").Click += CheckUpdatesCommand;
			AddItem(helpMenu, "_Support").Click += SupportCommand;
			AddItem(helpMenu, "_Pro Version").Click += GoProCommand;
			AddItem(helpMenu, "_Donate").Click += DonateCommand;
			AddItem(helpMenu, "_Register...").Click += DoRegisterCommand;
			AboutMenu = AddItem(helpMenu, "_About", AboutCommand);

			return _mainMenu;
		}

		/// <summary>
		/// The tray is the root's second child, docked at the top, so it sits under the menu. It
		/// holds toolBar, then toolBar1, in the order they are added.
		/// </summary>
		private ToolBarTray BuildToolBars()
		{
			ToolBarTray toolBarTray = new ToolBarTray();
			DockPanel.SetDock(toolBarTray, Dock.Top);

			ToolBar toolBar = new ToolBar();
			toolBarTray.ToolBars.Add(toolBar);
			NewBar = AddButton(toolBar, "New", ApplicationCommands.New);
			OpenBar = AddButton(toolBar, "Open", ApplicationCommands.Open);
			SaveBar = AddButton(toolBar, "Save", ApplicationCommands.Save);
			PrintBar = AddButton(toolBar, "Print", ApplicationCommands.Print);
			// The same CommandTarget as PrintMenuItem, for the same reason.
			PrintBar.CommandTarget = this;
			PrintSetupBar = AddButton(toolBar, "Page Setup", PageSetupCommand);
			DocPreviewBar = AddButton(toolBar, "Preview", ApplicationCommands.PrintPreview);
			CutBar = AddButton(toolBar, "Cut", ApplicationCommands.Cut);
			CopyBar = AddButton(toolBar, "Copy", ApplicationCommands.Copy);
			PasteBar = AddButton(toolBar, "Paste", ApplicationCommands.Paste);
			UndoBar = AddButton(toolBar, "Undo", ApplicationCommands.Undo);
			RedoBar = AddButton(toolBar, "Redo", ApplicationCommands.Redo);
			GrowBar = AddButton(toolBar, "Grow Font", IncreaseFontSizeCommand);
			ShrinkBar = AddButton(toolBar, "Shrink Font", DecreaseFontSizeCommand);
			PictureBar = new Menu();
			MenuItem pictureBarItem = AddItem(PictureBar, "Picture");
			AddItem(pictureBarItem, "Picture...", ImageCommand1);
			AddItem(pictureBarItem, "Bordered Picture...", ImageCommand2);
			toolBar.Items.Add(PictureBar);
			MediaBar = AddButton(toolBar, "Media", MediaCommand);
			PlayBar = AddButton(toolBar, "Play All", PlayCommand);
			PauseBar = AddButton(toolBar, "Pause All", PauseCommand);

			// Filling a ComboBox's Items leaves SelectedIndex at -1, so the SelectionChanged
			// handlers hooked in this method do not run during construction.
			colorTopBox = new ComboBox();
			colorTopBox.IsEnabledChanged += toBoxTrans;
			colorTopBox.SelectionChanged += ColorTopChanged;
			toolBar.Items.Add(colorTopBox);

			colorBottomBox = new ComboBox();
			colorBottomBox.IsEnabledChanged += boBoxTrans;
			colorBottomBox.SelectionChanged += ColorBottomChanged;
			toolBar.Items.Add(colorBottomBox);

			// The lists of the reader and of the page setup, so an index saved or copied by one
			// names the same colour in the other. Item 1 is the default a saved index falls back
			// to: white at the top, the olive tint at the bottom.
			string[] colors = { "Ivory", "#FFFFF0", "Light Yellow", "#FFFFE0", "Light Blue", "#ADD8E6", "Light Green", "#90EE90",
				"Light Gray", "#D3D3D3", "Blue Tint", "#3008", "Red Tint", "#3800", "Green Tint", "#3080" };
			// colorTopBox ends up with Olive Tint at 0, White at 1, then Ivory to Green Tint at 2
			// to 9. colorBottomBox has White at 0 and Olive Tint at 1, then the same eight
			// colours.
			AddComboItems(AddComboItems(colorTopBox, "Olive Tint", "#3880", "White", "#FFF"), colors);
			AddComboItems(AddComboItems(colorBottomBox, "White", "#FFF", "Olive Tint", "#3880"), colors);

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

			columnBrushBox = new ComboBox();
			columnBrushBox.SelectionChanged += ColumnBrushChanged;
			toolBar1.Items.Add(columnBrushBox);

			// Item 0 of the font colour and column brush boxes takes the current colour: black in
			// the text modes (SetTextMode), the open layout's own foreground or column rule brush
			// otherwise (GetFlowForeground, GetColumnBrush). The selection colour box is cleared
			// after each choice and has no such item.
			string[] inks = { "Blue", "#FF0000FF", "Black", "#FF000000", "Red", "#FFFF0000", "Green", "#FF008000",
				"Orange", "#FFFFA500", "Silver", "#FFC0C0C0", "Aqua", "#FF00FFFF" };
			// fontColorBox holds Current at 0 and Blue to Aqua at 1 to 7. richColorBox has no
			// Current item, so Blue is at 0 there; the same index names different colours in the
			// two boxes.
			AddComboItems(AddComboItems(fontColorBox, "Current", "#FF000000"), inks);
			AddComboItems(richColorBox, inks);
			// The Current item here carries a blue Tag, whereas the one in fontColorBox carries
			// black.
			AddComboItems(AddComboItems(columnBrushBox, "Current", "#FF0000FF"), inks);

			// Bold, italic and alignment go through the editor's own handlers; underline, bullets,
			// numbering and indentation are carried out by the rich text box itself.
			BoldBar = AddButton(toolBar1, "Bold", BoldCommand);
			ItalicBar = AddButton(toolBar1, "Italic", ItalicCommand);
			// These EditingCommands have no binding in BindCommands, so their buttons are enabled
			// only when the focused element handles them.
			UnderBar = AddButton(toolBar1, "Underline", EditingCommands.ToggleUnderline);
			AlignLeftBar = AddButton(toolBar1, "Left", AlignLeftCommand);
			AlignCenterBar = AddButton(toolBar1, "Center", AlignCenterCommand);
			AlignRightBar = AddButton(toolBar1, "Right", AlignRightCommand);
			JustifyBar = AddButton(toolBar1, "Justify", AlignJustifyCommand);
			BulletsBar = AddButton(toolBar1, "Bullets", EditingCommands.ToggleBullets);
			NumberingBar = AddButton(toolBar1, "Numbering", EditingCommands.ToggleNumbering);
			IncreaseBar = AddButton(toolBar1, "Indent", EditingCommands.IncreaseIndentation);
			DecreaseBar = AddButton(toolBar1, "Outdent", EditingCommands.DecreaseIndentation);
			FontBar = AddButton(toolBar1, "Font", FontCommand);

			// The rich text mode handler sets the check to the mode it has switched to.
			_richCheckBox = new CheckBox();
			_richCheckBox.Content = "Rich Text";
			// A click first toggles IsChecked, then executes the command.
			_richCheckBox.Command = RichTextModeCommand;
			toolBar1.Items.Add(_richCheckBox);

			fFamilytextBox = new TextBox();
			fFamilytextBox.IsEnabledChanged += fFamilyTrans;
			toolBar1.Items.Add(fFamilytextBox);

			fSizetextBox = new TextBox();
			fSizetextBox.IsEnabledChanged += fSizeTrans;
			toolBar1.Items.Add(fSizetextBox);

			fGroundtextBox = new TextBox();
			fGroundtextBox.IsEnabledChanged += fGroundTrans;
			// Hooked while Text is still empty, so the handler first runs on a later change.
			fGroundtextBox.TextChanged += fGroundChanged;
			toolBar1.Items.Add(fGroundtextBox);

			rSelectiontextBox = new TextBox();
			rSelectiontextBox.IsEnabledChanged += rSelectionTrans;
			rSelectiontextBox.TextChanged += rSelectionChanged;
			toolBar1.Items.Add(rSelectiontextBox);

			return toolBarTray;
		}

		/// <summary>
		/// Order matters here: the status bar is added first, then the header grid, then iStateBox,
		/// and a DockPanel gives each child its edge in the order it was added.
		/// </summary>
		private DockPanel BuildHostingPanel()
		{
			textBoxHostingPanel = new DockPanel();

			STATUS_BAR = new StatusBar();
			// Added first, so it takes the very bottom edge, and any later bottom-docked child
			// sits above it.
			DockPanel.SetDock(STATUS_BAR, Dock.Bottom);
			_statusBarText = new TextBlock();
			// The status bar items run left to right in the order they are added: the text, then
			// SpeedBox, then VolumeBox.
			STATUS_BAR.Items.Add(_statusBarText);
			SpeedBox = new TextBox();
			STATUS_BAR.Items.Add(SpeedBox);
			VolumeBox = new TextBox();
			STATUS_BAR.Items.Add(VolumeBox);
			textBoxHostingPanel.Children.Add(STATUS_BAR);

			_headersPrintPanel = new Grid();
			DockPanel.SetDock(_headersPrintPanel, Dock.Top);
			// Each RowDefinition defaults to a height of one star, so the two rows split the
			// grid's height equally between the header and footer boxes.
			_headersPrintPanel.RowDefinitions.Add(new RowDefinition());
			_headersPrintPanel.RowDefinitions.Add(new RowDefinition());
			_headerText = new TextBox();
			Grid.SetRow(_headerText, 0);
			_headersPrintPanel.Children.Add(_headerText);
			_footerText = new TextBox();
			Grid.SetRow(_footerText, 1);
			_headersPrintPanel.Children.Add(_footerText);
			textBoxHostingPanel.Children.Add(_headersPrintPanel);

			// While it is the last child, LastChildFill (on by default) makes iStateBox fill the
			// space between the header grid and the status bar, despite its Bottom dock.
			iStateBox = new TextBox();
			DockPanel.SetDock(iStateBox, Dock.Bottom);
			textBoxHostingPanel.Children.Add(iStateBox);

			return textBoxHostingPanel;
		}
	}
}
