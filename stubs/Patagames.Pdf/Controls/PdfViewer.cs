// Stand-in for the Patagames SDK's WPF viewer control (no registry serves the SDK). A renderer is
// not rebuilt: the control keeps the page and highlight it is asked for and draws nothing.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Patagames.Pdf.Net.Controls.Wpf {

	/// <summary>
	/// Shows a document.
	/// </summary>
	public class PdfViewer : Control
	{
		public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
			nameof(Document), typeof(PdfDocument), typeof(PdfViewer), new PropertyMetadata(null, onDocumentChanged));

		/// <summary>
		/// The document shown; setting one raises DocumentLoaded.
		/// </summary>
		public PdfDocument Document
		{
			get { return (PdfDocument)GetValue(DocumentProperty); }
			set { SetValue(DocumentProperty, value); }
		}

		public event EventHandler DocumentLoaded;

		/// <summary>
		/// The page last scrolled to.
		/// </summary>
		public int CurrentPageIndex { get; private set; }

		/// <summary>
		/// The character last scrolled to.
		/// </summary>
		public int CurrentCharIndex { get; private set; }

		/// <summary>
		/// The text highlighted last, null when none is.
		/// </summary>
		public PdfSearch.FoundText Highlight { get; private set; }

		public Color HighlightColor { get; private set; }

		public void ScrollToPage(int pageIndex) => CurrentPageIndex = pageIndex;

		public void ScrollToChar(int charIndex) => CurrentCharIndex = charIndex;

		public void HighlightText(int pageIndex, int charIndex, int charsCount, Color color)
		{
			Highlight = new PdfSearch.FoundText(pageIndex, charIndex, charsCount);
			HighlightColor = color;
		}

		public void RemoveHighlightFromText() => Highlight = null;

		/// <summary>
		/// Scrolls up one line; nothing is drawn, so there is nothing to move.
		/// </summary>
		public void LineUp()
		{
		}

		/// <summary>
		/// Scrolls left one line; nothing is drawn, so there is nothing to move.
		/// </summary>
		public void LineLeft()
		{
		}

		private static void onDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue != null)
			{
				((PdfViewer)d).DocumentLoaded?.Invoke(d, EventArgs.Empty);
			}
		}
	}

}
