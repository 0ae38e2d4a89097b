/*
 * Reader start-up that shows a splash window, builds the main window and fills it from a document
 * path given on the command line. Main creates the App, InitializeComponent hooks AppStartup to
 * Startup, and Run raises that event. PrepareGetFile picks a loader by file extension. A .xaml
 * file is parsed directly. A .dxaml, .rtf or .txt file is read into a scratch RichTextBox, written
 * out as XAML and parsed back into a FlowDocument. Each loader then runs the same chain of
 * MainWindow setup calls, and every path closes the splash, whether it succeeds or fails.
 */
#pragma warning disable 1591

using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;

namespace EvbeRio {
    
    
    /// <summary>
    /// App
    /// </summary>
    public class App : System.Windows.Application {
        // Peer Variables
        public MainWindow _mainWindow;
        /// <summary>
        /// Kept as a field so the splash can be closed from whichever branch of PrepareGetFile ends
        /// the load.
        /// </summary>
        public Splash _splash;
        /// <summary>
        /// Shared by the .dxaml, .rtf and .txt branches, each of which opens it and closes it right
        /// after TextRange.Load.
        /// </summary>
        private System.IO.FileStream _stream;
        private App _thisApp = (App)Current;
        
        /// <summary>
        /// Guards InitializeComponent so the Startup handler is added and app.xaml is loaded at
        /// most once.
        /// </summary>
        private bool _contentLoaded;
        
        /// Application Constructor
        public App() {
        }
        
        /// <summary>
        /// The splash is shown before any file work so it is visible while the document loads;
        /// PrepareGetFile is responsible for closing it.
        /// </summary>
        private void AppStartup(object sender, System.Windows.StartupEventArgs args) {
			
            _splash = new Splash();
            _splash.Show();

			PrepareGetFile(args);
		}

        /// <summary>
        /// Creates the main window, then either loads each command-line path or, with no arguments,
        /// just shows the empty window; the only way out of a failure is an error box followed by a
        /// return.
        /// </summary>
        private void PrepareGetFile(System.Windows.StartupEventArgs args)
        {
            // Created before the argument check, so both the file path and the no-argument path
            // work on the same window instance.
            _mainWindow = new MainWindow();

			//Getting file names from the command line
            if (args.Args.Length > 0)
            {
                // Arguments are turned into absolute paths first, so the Uri built from arg below
                // is an absolute file URI and the name shown in the title is the full path.
                foreach (string arg in Array.ConvertAll(args.Args, Path.GetFullPath))
				
                {
                    // Shown on every pass, before the extension is checked, so the window is
                    // visible even when the extension matches no branch.
                    _mainWindow.Show();

					//Checking if it's a .xaml file
					if (arg.EndsWith(".xaml"))
                    {
                        // The extension test uses EndsWith with no comparison option, so it is
                        // case-sensitive: "Book.XAML" falls through to the final else branch.
                        try
                        {
                            //General preparation
                            FileStream file = new FileStream(arg, FileMode.Open, FileAccess.Read, FileShare.Read);
                            ParserContext context = new ParserContext();
                            // Using the file itself as BaseUri lets relative references inside the
                            // XAML resolve against the file's folder.
                            context.BaseUri = new Uri(arg);

							LanlavioSaver.CheckFlowContent(file);
							// The "as" cast yields null when the root element of the XAML is not a
							// FlowDocument, and that null is then given to the reader.
							_mainWindow.flowDoc = System.Windows.Markup.XamlReader.Load(file, context) as FlowDocument;
							file.Close();
							// The document must be assigned to the reader before the settings
							// calls below, because they work on the window's current document.
							_mainWindow._docReader.Document = _mainWindow.flowDoc;
                            // These setup calls run in the same order in all four loaders; only
                            // the .xaml branch also runs the media and ink getters below.
                            _mainWindow.SetOtherSettings(); _mainWindow.SetMenuSettings(); _mainWindow.SetSpeechMethods();
                            _mainWindow.GetColumnBrush(); _mainWindow.GetFlowForeground(); _mainWindow.ResetColorReader(); _mainWindow.GetColumnWidth();
                            _mainWindow.fileName = arg; _mainWindow.GetWindowTitle(arg, _mainWindow);
                            // The splash closes once the document is in place and the title is
                            // set; annotations and media setup run after it is gone.
                            _splash.Close();
							
                            _mainWindow.SetAnnotations(arg);
                            // The media-element and ink getters run only for .xaml input; .dxaml,
                            // .rtf and .txt documents skip them.
                            _mainWindow.GetMediaElementStrd(); _mainWindow.GetMediaElementTab(); _mainWindow.GetMediaElementInk(); _mainWindow.GetMediaElementText(); _mainWindow.GetMediaElementImage(); _mainWindow.GetMediaElementAll();
                            _mainWindow.GetMediaElementExpStrd(); _mainWindow.GetMediaElementExpTab(); _mainWindow.GetMediaElementExpInk(); _mainWindow.GetMediaElementExpText(); _mainWindow.GetMediaElementExpImage(); _mainWindow.GetMediaElementExpAll();
                            _mainWindow.GetInkStandard(); _mainWindow.GetInkTab(); _mainWindow.GetInkText(); _mainWindow.GetExpInkImage(); _mainWindow.GetExpInkStandard(); _mainWindow.GetExpInkTab(); _mainWindow.GetExpInkText();_mainWindow.GetInkImage();
						}
                        catch (XamlParseException xx)
                        {
                            _splash.Close();
                            string caption = "EvbeRio";
							MessageBox.Show("Invalid Xaml File. Could not be parsed.\n\n" + "Reported eror: " + xx.Message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                            // The return leaves PrepareGetFile, so any command-line paths after
                            // the failing one are never opened.
                            return;
                        }
                        catch (UnauthorizedAccessException ua)
                        {
                            _splash.Close();
                            string caption = "EvbeRio";
                            MessageBox.Show("You need administrator privileges.\n\n" + "Reported eror: " + ua.Message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }
                        catch (Exception ex)
                        {
                            _splash.Close();
                            string caption = "LanlavioXAML Reader";
							MessageBox.Show("Cannot open the file. The file may already in use.\n\n" + "Reported error: " + ex.Message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
							return; 
						}
                    }
					//Checking if it's a .dxaml file
                    else if (arg.EndsWith(".dxaml"))
                    {
                        try
                        {
							//General preparation
							_stream = new FileStream(arg, FileMode.Open, FileAccess.Read, FileShare.Read);
                            // The RichTextBox is never shown. It only supplies a FlowDocument that
                            // TextRange.Load can fill from the package format.
                            RichTextBox box = new RichTextBox();
                            TextRange textRange = new TextRange(box.Document.ContentStart, box.Document.ContentEnd);
                            // The TextRange covers the whole empty document, so the loaded package
                            // replaces all of its content.
                            textRange.Load(_stream, DataFormats.XamlPackage);
                            _stream.Close();
                            MemoryStream memStream = new MemoryStream();
                            // Serialising box.Document and parsing it back gives the main window
                            // its own FlowDocument instance instead of the one owned by the
                            // scratch RichTextBox.
                            XamlWriter.Save(box.Document, memStream);
                            // Rewinding is required: after Save the position is at the end, and
                            // XamlReader.Load would otherwise read nothing.
                            memStream.Seek(0, System.IO.SeekOrigin.Begin);
                            ParserContext context = new ParserContext();
                            // The trailing slash makes the current directory act as a folder base,
                            // so a relative "img.png" resolves inside it rather than replacing its
                            // last path segment.
                            context.BaseUri = new Uri(System.Environment.CurrentDirectory + "/");

							_mainWindow.flowDoc = System.Windows.Markup.XamlReader.Load(memStream, context) as FlowDocument;
							_mainWindow._docReader.Document = _mainWindow.flowDoc;
                            memStream.Close();

							//Setting colors
							Color c1 = (Color)ColorConverter.ConvertFromString("#FFF");
							// c1 and c2 are the two gradient stops; the checked style menu decides
							// their order and direction.
							Color c2 = (Color)ColorConverter.ConvertFromString("#3880");
							
                            // The branches are checked in order and only the first checked style
                            // applies. If none is checked, Background keeps whatever came through
                            // the XAML round trip.
                            if (_mainWindow._styleOneMenu.IsChecked)
							{
								// Start (0,0) to end (0,1) is a top-to-bottom gradient: c1 at the
								// top fading to c2 at the bottom. Style two swaps the stops.
								_mainWindow.flowDoc.Background = new LinearGradientBrush(c1, c2, new Point(0, 0), new Point(0, 1));
							}
							else if (_mainWindow._styleTwoMenu.IsChecked)
                            {
								_mainWindow.flowDoc.Background = new LinearGradientBrush(c2, c1, new Point(0, 0), new Point(0, 1));
							}
							else if (_mainWindow._styleThreeMenu.IsChecked)
                            {
								// Start (0,0) to end (1,0) is a left-to-right gradient: c1 on the
								// left, c2 on the right. Style four swaps the stops.
								_mainWindow.flowDoc.Background = new LinearGradientBrush(c1, c2, new Point(0, 0), new Point(1, 0));
							}
							else if (_mainWindow._styleFourMenu.IsChecked)
                            {
								_mainWindow.flowDoc.Background = new LinearGradientBrush(c2, c1, new Point(0, 0), new Point(1, 0));
							}
							// Foreground and alignment are copied from the loaded document onto
							// the displayed one before the setup calls below read them.
							_mainWindow.flowDoc.Foreground = box.Document.Foreground;
							_mainWindow.flowDoc.TextAlignment = box.Document.TextAlignment;

							//Other setting methods
							_mainWindow.SetOtherSettings(); _mainWindow.SetMenuSettings(); _mainWindow.SetSpeechMethods();
							_mainWindow.GetColumnBrush(); _mainWindow.GetFlowForeground(); _mainWindow.ResetColorReader(); _mainWindow.GetColumnWidth();
							_mainWindow.fileName = arg; _mainWindow.GetWindowTitle(arg, _mainWindow);
							_splash.Close();
							
                            _mainWindow.SetAnnotations(arg);
						}
                        catch (Exception ex)
                        {
                            _splash.Close();
                            string caption = "LanlavioXAML Reader";
							MessageBox.Show("Cannot open the file. The file may already in use.\n\n" + "Reported error: " + ex.Message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
							return; 
						}
                    }
					//Checking if it's a .rtf file
                    else if (arg.EndsWith(".rtf"))
                    {
                        // Same pipeline as the .dxaml branch; only the data format passed to
                        // TextRange.Load differs.
                        try
                        {
							//General preparation
							_stream = new FileStream(arg, FileMode.Open, FileAccess.Read, FileShare.Read);
							RichTextBox box = new RichTextBox();
							TextRange textRange = new TextRange(box.Document.ContentStart, box.Document.ContentEnd);
							// Rtf makes TextRange parse the file as rich text, so its formatting
							// becomes FlowDocument content before the XAML round trip.
							textRange.Load(_stream, DataFormats.Rtf);
                            _stream.Close();
							MemoryStream memStream = new MemoryStream();
							XamlWriter.Save(box.Document, memStream);
							memStream.Seek(0, System.IO.SeekOrigin.Begin);
                            ParserContext context = new ParserContext();
                            context.BaseUri = new Uri(System.Environment.CurrentDirectory + "/");

							_mainWindow.flowDoc = System.Windows.Markup.XamlReader.Load(memStream, context) as FlowDocument;
							_mainWindow._docReader.Document = _mainWindow.flowDoc;
							memStream.Close();

							//Setting colors
							Color c1 = (Color)ColorConverter.ConvertFromString("#FFF");
							Color c2 = (Color)ColorConverter.ConvertFromString("#3880");
							if (_mainWindow._styleOneMenu.IsChecked)
							{
								_mainWindow.flowDoc.Background = new LinearGradientBrush(c1, c2, new Point(0, 0), new Point(0, 1));
							}
							else if (_mainWindow._styleTwoMenu.IsChecked)
							{
								_mainWindow.flowDoc.Background = new LinearGradientBrush(c2, c1, new Point(0, 0), new Point(0, 1));
							}
							else if (_mainWindow._styleThreeMenu.IsChecked)
							{
								_mainWindow.flowDoc.Background = new LinearGradientBrush(c1, c2, new Point(0, 0), new Point(1, 0));
							}
							else if (_mainWindow._styleFourMenu.IsChecked)
							{
								_mainWindow.flowDoc.Background = new LinearGradientBrush(c2, c1, new Point(0, 0), new Point(1, 0));
							}
							_mainWindow.flowDoc.Foreground = box.Document.Foreground;
							_mainWindow.flowDoc.TextAlignment = box.Document.TextAlignment;

							//Other setting methods.
							_mainWindow.SetOtherSettings(); _mainWindow.SetMenuSettings(); _mainWindow.SetSpeechMethods();
							_mainWindow.GetColumnBrush(); _mainWindow.GetFlowForeground(); _mainWindow.ResetColorReader(); _mainWindow.GetColumnWidth();
							_mainWindow.fileName = arg; _mainWindow.GetWindowTitle(arg, _mainWindow);
							_splash.Close();
							
                            _mainWindow.SetAnnotations(arg);
						}
                        catch (Exception ex)
                        {
                            _splash.Close();
                            string caption = "LanlavioXAML Reader";
							MessageBox.Show("Cannot open the file. The file may already in use.\n\n" + "Reported error: " + ex.Message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                    }
					//Checking if it's a .txt file
					else if (arg.EndsWith(".txt"))
                    {
                        // Same pipeline again, for plain text input.
                        try
                        {
							//General preparation
							_stream = new FileStream(arg, FileMode.Open, FileAccess.Read, FileShare.Read);
							RichTextBox box = new RichTextBox();
							TextRange textRange = new TextRange(box.Document.ContentStart, box.Document.ContentEnd);
							// With DataFormats.Text the whole file becomes unformatted paragraphs,
							// so the copied Foreground and TextAlignment come from the scratch
							// document's defaults.
							textRange.Load(_stream, DataFormats.Text);
                            _stream.Close();
							MemoryStream memStream = new MemoryStream();
							XamlWriter.Save(box.Document, memStream);
							memStream.Seek(0, System.IO.SeekOrigin.Begin);
                            ParserContext context = new ParserContext();
                            context.BaseUri = new Uri(System.Environment.CurrentDirectory + "/");

                            _mainWindow.flowDoc = System.Windows.Markup.XamlReader.Load(memStream, context) as FlowDocument;
                            _mainWindow._docReader.Document = _mainWindow.flowDoc;
                            memStream.Close();

                            //Setting colors
                            Color c1 = (Color)ColorConverter.ConvertFromString("#FFF");
							Color c2 = (Color)ColorConverter.ConvertFromString("#3880");
							if (_mainWindow._styleOneMenu.IsChecked)
							{
								_mainWindow.flowDoc.Background = new LinearGradientBrush(c1, c2, new Point(0, 0), new Point(0, 1));
							}
							else if (_mainWindow._styleTwoMenu.IsChecked)
							{
								_mainWindow.flowDoc.Background = new LinearGradientBrush(c2, c1, new Point(0, 0), new Point(0, 1));
							}
							else if (_mainWindow._styleThreeMenu.IsChecked)
							{
								_mainWindow.flowDoc.Background = new LinearGradientBrush(c1, c2, new Point(0, 0), new Point(1, 0));
							}
							else if (_mainWindow._styleFourMenu.IsChecked)
							{
								_mainWindow.flowDoc.Background = new LinearGradientBrush(c2, c1, new Point(0, 0), new Point(1, 0));
							}
							_mainWindow.flowDoc.Foreground = box.Document.Foreground;
							_mainWindow.flowDoc.TextAlignment = box.Document.TextAlignment;

							//Other setting methods
							_mainWindow.SetOtherSettings(); _mainWindow.SetMenuSettings(); _mainWindow.SetSpeechMethods();
							_mainWindow.GetColumnBrush(); _mainWindow.GetFlowForeground(); _mainWindow.ResetColorReader(); _mainWindow.GetColumnWidth();
							_mainWindow.fileName = arg; _mainWindow.GetWindowTitle(arg, _mainWindow);
							_splash.Close();
							
                            _mainWindow.SetAnnotations(arg);
						}
                        catch (Exception ex)
                        {
                            _splash.Close();
                            string caption = "LanlavioXAML Reader";
							MessageBox.Show("Cannot open the file. The file may already in use.\n\n" + "Reported error: " + ex.Message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                    }
                    else
                    {
                        // For an unrecognised extension only the splash closes; the window,
                        // already shown, stays without a document, and the loop goes on to the
                        // next argument.
                        _splash.Close();
					}
                }
            }
            else
            {
		
				_mainWindow.Show();

                // Show has just been called, so this test normally passes and the splash closes at
                // once.
                if (_mainWindow.Visibility == Visibility.Visible)
				{
                    _splash.Close();
				}

			}

		}

		/// InitializeComponent
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            this.Startup += new System.Windows.StartupEventHandler(this.AppStartup);
            System.Uri resourceLocater = new System.Uri("/EvbeRio;component/app.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
		}
        
        /// Application Entry Point.
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.STAThreadAttribute()]
        public static void Main() {
            // The entry point is marked STAThread because WPF windows must be created on a
            // single-threaded apartment thread.
            EvbeRio.App app = new EvbeRio.App();
            // This must run before Run, so that AppStartup is attached to Startup before Run
            // raises that event.
            app.InitializeComponent();
            // Run blocks until the application shuts down; Startup fires first and drives the
            // whole loading sequence.
            app.Run();
        }
    }
}

#pragma warning restore 1591
