using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SelbeTix
{
	/// <summary>
	/// Inserts a figure at the caret of the rich text box. The View figures are placed against the
	/// content area (inside the page margins) that the reader sees; the Print figures are placed
	/// against the whole page. The anchors take effect when the document is paginated (page
	/// viewer, preview, print); the rich text box itself shows the figure in the flow.
	/// </summary>
	class LanlavioFigure
	{
		public void GetViewFigureTopLeft(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.ContentLeft, FigureVerticalAnchor.ContentTop, FigureUnitType.Content);
		}

		public void GetViewFigureTopCenter(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.ContentCenter, FigureVerticalAnchor.ContentTop, FigureUnitType.Content);
		}

		public void GetViewFigureTopRight(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.ContentRight, FigureVerticalAnchor.ContentTop, FigureUnitType.Content);
		}

		public void GetViewFigureCenterLeft(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.ContentLeft, FigureVerticalAnchor.ContentCenter, FigureUnitType.Content);
		}

		public void GetViewFigureCenterCenter(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.ContentCenter, FigureVerticalAnchor.ContentCenter, FigureUnitType.Content);
		}

		public void GetViewFigureCenterRight(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.ContentRight, FigureVerticalAnchor.ContentCenter, FigureUnitType.Content);
		}

		public void GetViewFigureBottomLeft(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.ContentLeft, FigureVerticalAnchor.ContentBottom, FigureUnitType.Content);
		}

		public void GetViewFigureBottomCenter(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.ContentCenter, FigureVerticalAnchor.ContentBottom, FigureUnitType.Content);
		}

		public void GetViewFigureBottomRight(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.ContentRight, FigureVerticalAnchor.ContentBottom, FigureUnitType.Content);
		}

		public void GetPrintFigureTopLeft(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.PageLeft, FigureVerticalAnchor.PageTop, FigureUnitType.Page);
		}

		public void GetPrintFigureTopCenter(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.PageCenter, FigureVerticalAnchor.PageTop, FigureUnitType.Page);
		}

		public void GetPrintFigureTopRight(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.PageRight, FigureVerticalAnchor.PageTop, FigureUnitType.Page);
		}

		public void GetPrintFigureCenterLeft(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.PageLeft, FigureVerticalAnchor.PageCenter, FigureUnitType.Page);
		}

		public void GetPrintFigureCenterCenter(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.PageCenter, FigureVerticalAnchor.PageCenter, FigureUnitType.Page);
		}

		public void GetPrintFigureCenterRight(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.PageRight, FigureVerticalAnchor.PageCenter, FigureUnitType.Page);
		}

		public void GetPrintFigureBottomLeft(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.PageLeft, FigureVerticalAnchor.PageBottom, FigureUnitType.Page);
		}

		public void GetPrintFigureBottonCenter(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.PageCenter, FigureVerticalAnchor.PageBottom, FigureUnitType.Page);
		}

		public void GetPrintFigureBottomRight(RichTextBox _richTextBox)
		{
			InsertFigure(_richTextBox, FigureHorizontalAnchor.PageRight, FigureVerticalAnchor.PageBottom, FigureUnitType.Page);
		}

		private void InsertFigure(RichTextBox _richTextBox, FigureHorizontalAnchor horizontal, FigureVerticalAnchor vertical, FigureUnitType unit)
		{
			// Placeholder text shown inside the figure until the user replaces it.
			Paragraph para = new Paragraph(new Run("You can insert other element here!"));
			para.FontStyle = FontStyles.Italic;

			// The Figure constructor with a TextPointer inserts itself at that spot.
			Figure figure = new Figure(para, _richTextBox.CaretPosition);
			figure.HorizontalAnchor = horizontal;
			figure.VerticalAnchor = vertical;
			// A third of the content or page width, so that left, center and right differ.
			figure.Width = new FigureLength(1.0 / 3.0, unit);
		}
	}
}
