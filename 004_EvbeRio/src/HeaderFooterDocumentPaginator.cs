/*
 * Decorates another DocumentPaginator so that each page it returns carries header and footer text
 * in the page margins. The constructor reads the placement, number style and font style once from
 * the current user's registry, and it fixes the date and file name for the whole job. GetPage gets
 * the page from the wrapped paginator, gathers the texts by position, draws them into a separate
 * visual and stacks that visual over the original page. Page count, size and source pass straight
 * through to the wrapped paginator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.Win32;

namespace EvbeRio
{
    /// <summary>
    /// Wraps a document's paginator and draws a header above and a footer below each of its pages.
    /// What goes where is read from the settings LanlavioHeadFooter stores; the header and footer
    /// strings given here fill the header and footer centre when no setting places anything there.
    /// </summary>
    public class HeaderFooterDocumentPaginator : DocumentPaginator
    {
        /// <summary>
        /// These names are the drawing order and the dictionary keys in GetPage. DrawText reads
        /// their Header/Footer prefix and their Left/Center/Right suffix. A stored position that is
        /// not in this list is placed but never drawn.
        /// </summary>
        private static readonly string[] Positions = { "HeaderLeft", "HeaderCenter", "HeaderRight", "FooterLeft", "FooterCenter", "FooterRight" };

        private DocumentPaginator _paginator;
        private string _header;
        private string _footer;
        private Typeface _typeface;
        private Brush _brush;
        private string _numberPosition;
        private string _datePosition;
        private string _filePosition;
        private string _userPosition;
        private string _numberStyle;
        private string _userString;
        private string _date;
        private string _fileName;

        public HeaderFooterDocumentPaginator(DocumentPaginator paginator, FlowDocument document, string header, string footer, double pageHeight, double pageWidth)
        {
            _paginator = paginator;
            _header = header;
            _footer = footer;
            // If either size is NaN, the wrapped paginator keeps its own page size.
            if (!double.IsNaN(pageWidth) && !double.IsNaN(pageHeight))
                _paginator.PageSize = new Size(pageWidth, pageHeight);

            // The defaults are the Tags of the items LanlavioHeadFooter selects when nothing is stored.
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Syreren Eldatra Brisator\\EvbeRio");
            // OpenSubKey gives null when the key does not exist, and ReadSetting then returns each
            // default. With no settings, the page number goes top right, the file name top left,
            // the user text bottom left and the date bottom right.
            _numberPosition = ReadSetting(key, "PageNumber", "HeaderRight");
            _datePosition = ReadSetting(key, "DateTime", "FooterRight");
            _filePosition = ReadSetting(key, "FileName", "HeaderLeft");
            _userPosition = ReadSetting(key, "UserDefined", "FooterLeft");
            _userString = ReadSetting(key, "UserString", "Syreren Eldatra Brisator");
            _numberStyle = ReadSetting(key, "NumberStyle", "Page");
            string style = ReadSetting(key, "StyleHF", "Normal");
            if (key != null)
                key.Close();

            // "Bold" and "Italic" each set one flag and "BoldItalic" sets both; any other value
            // gives normal upright text.
            _typeface = new Typeface(document.FontFamily,
                style == "Italic" || style == "BoldItalic" ? FontStyles.Italic : FontStyles.Normal,
                style == "Bold" || style == "BoldItalic" ? FontWeights.Bold : FontWeights.Normal,
                FontStretches.Normal);
            _brush = document.Foreground;
            // "g" is the current culture's short date and short time. It is taken once, so every
            // page shows the same moment.
            _date = DateTime.Now.ToString("g");
            _fileName = GetFileName();
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            DocumentPage page = _paginator.GetPage(pageNumber);
            // A DocumentPage.Missing from the wrapped paginator is passed on without a header or
            // footer.
            if (page == DocumentPage.Missing)
                return page;

            Dictionary<string, string> texts = new Dictionary<string, string>();
            // pageNumber is zero-based, so the first page is numbered 1.
            Place(texts, _numberPosition, GetNumberText(pageNumber + 1));
            Place(texts, _datePosition, _date);
            Place(texts, _filePosition, _fileName);
            Place(texts, _userPosition, _userString);
            // The caller's header and footer fill only the centres that no setting claimed. An
            // item placed in a centre replaces them rather than joining them.
            if (!texts.ContainsKey("HeaderCenter"))
                texts["HeaderCenter"] = _header;
            if (!texts.ContainsKey("FooterCenter"))
                texts["FooterCenter"] = _footer;

            DrawingVisual textVisual = new DrawingVisual();
            double pixelsPerDip = VisualTreeHelper.GetDpi(textVisual).PixelsPerDip;
            using (DrawingContext context = textVisual.RenderOpen())
            {
                foreach (string position in Positions)
                {
                    string text;
                    // Empty or null texts are skipped, such as the file name when no file is open.
                    if (texts.TryGetValue(position, out text) && !string.IsNullOrEmpty(text))
                        DrawText(context, position, text, page, pixelsPerDip);
                }
            }

            ContainerVisual newPage = new ContainerVisual();
            // The original visual goes in first, so the header and footer are drawn over it. The
            // size, bleed box and content box are kept, so the new page is laid out like the old
            // one.
            newPage.Children.Add(page.Visual);
            newPage.Children.Add(textVisual);
            return new DocumentPage(newPage, page.Size, page.BleedBox, page.ContentBox);
        }

        /// <summary>
        /// These overrides forward to the wrapped paginator, so the decoration does not change
        /// counting, sizing or source.
        /// </summary>
        public override bool IsPageCountValid
        {
            get { return _paginator.IsPageCountValid; }
        }

        public override int PageCount
        {
            get { return _paginator.PageCount; }
        }

        public override Size PageSize
        {
            get { return _paginator.PageSize; }
            set { _paginator.PageSize = value; }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return _paginator.Source; }
        }

        private static string ReadSetting(RegistryKey key, string name, string defaultValue)
        {
            if (key == null)
                return defaultValue;
            // GetValue returns the default when the name is absent from the key.
            return (string)key.GetValue(name, defaultValue);
        }

        // Several items set to the same position share it, one after the other.
        private static void Place(Dictionary<string, string> texts, string position, string text)
        {
            // If both the number and the date are set to FooterRight, page 3 shows "Page 3   "
            // followed by the date. Items join in the order of the Place calls: number, date,
            // file, user.
            if (texts.ContainsKey(position))
                texts[position] += "   " + text;
            else
                texts[position] = text;
        }

        private string GetNumberText(int number)
        {
            // For page 3 of 10: "Number" gives "3", "PageOf" gives "Page 3 of 10", "Dash" gives "-
            // 3 -", and "Page" or any unknown style gives "Page 3".
            switch (_numberStyle)
            {
                case "Number":
                    return number.ToString();
                case "PageOf":
                    // PageOf needs the total, so the first call makes the wrapped paginator
                    // paginate the whole document. Later pages find the count already valid.
                    if (!_paginator.IsPageCountValid)
                        _paginator.ComputePageCount();
                    return "Page " + number + " of " + _paginator.PageCount;
                case "Dash":
                    return "- " + number + " -";
                default:
                    return "Page " + number;
            }
        }

        // The header sits in the middle of the top margin, the footer in the middle of the bottom
        // margin, aligned to the left edge, the centre or the right edge of the page's content.
        private void DrawText(DrawingContext context, string position, string text, DocumentPage page, double pixelsPerDip)
        {
            // The text is a fixed 12 DIPs in the document's font family with the stored style, and
            // it runs left to right whatever the document's direction.
            FormattedText formatted = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, _typeface, 12, _brush, pixelsPerDip);
            Rect content = page.ContentBox;
            double x = content.Left;
            // Take content from 96 to 720 (width 624) and text 100 wide. Center gives x = 96 +
            // (624 - 100) / 2 = 358, and Right gives 720 - 100 = 620.
            if (position.EndsWith("Center"))
                x = content.Left + (content.Width - formatted.Width) / 2;
            else if (position.EndsWith("Right"))
                x = content.Right - formatted.Width;
            double y;
            // With content top 96 and text height 16, a header gets y = 40. On a page 1056 high
            // with content bottom 960, a footer gets 960 + (96 - 16) / 2 = 1000.
            if (position.StartsWith("Header"))
                y = (content.Top - formatted.Height) / 2;
            else
                y = content.Bottom + (page.Size.Height - content.Bottom - formatted.Height) / 2;
            context.DrawText(formatted, new Point(x, y));
        }

        // The printed document is the one open in the program's main window: EvbeRio's reader keeps
        // its file in MainWindow.fileName, SelbeTix's editor in Document.FileName (Document is
        // internal to SelbeTix, so it is read by name). Empty when no file is open.
        private static string GetFileName()
        {
            // The first matching window wins. A reader is recognised by its type and the editor
            // only by its full type name string.
            foreach (Window window in Application.Current.Windows)
            {
                MainWindow reader = window as MainWindow;
                if (reader != null)
                    return Path.GetFileName(reader.fileName);
                if (window.GetType().FullName == "SelbeTix.LanlavioEditor")
                {
                    // Public and non-public instance properties are both searched. A missing
                    // property or a null anywhere along the chain ends in an empty name.
                    PropertyInfo documentProperty = window.GetType().GetProperty("Document", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                    object document = documentProperty == null ? null : documentProperty.GetValue(window, null);
                    PropertyInfo fileProperty = document == null ? null : document.GetType().GetProperty("FileName");
                    string fileName = fileProperty == null ? null : fileProperty.GetValue(document, null) as string;
                    return string.IsNullOrEmpty(fileName) ? "" : Path.GetFileName(fileName);
                }
            }
            // With no reader or editor window, the name is empty, and GetPage leaves it undrawn.
            return "";
        }
    }
}
