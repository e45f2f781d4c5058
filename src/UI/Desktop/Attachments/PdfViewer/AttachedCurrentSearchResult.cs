/*
 * Supplies an attached CurrentSearchResult property for the PDF viewer control that highlights and
 * scrolls to the chosen search hit. Every change clears the previous highlight first, so setting
 * null simply removes it. A new hit is highlighted in aqua, then the view moves to its page and
 * character and is nudged one line up and one line left.
 */
using Aldario.PdfViewer.UI.Desktop.Models;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using System.Windows;
using System.Windows.Media;

namespace Aldario.PdfViewer.UI.Desktop.Attachments.PdfViewer {
	using PdfViewer = Patagames.Pdf.Net.Controls.Wpf.PdfViewer;

	public class AttachedCurrentSearchResult : DependencyObject
	{
		public static readonly DependencyProperty CurrentSearchResultProperty = DependencyProperty.RegisterAttached("CurrentSearchResult", typeof(ISearchResultItemViewModel), typeof(AttachedCurrentSearchResult), new PropertyMetadata(null, OnCurrentSearchResultChanged));

		public static ISearchResultItemViewModel GetCurrentSearchResult(DependencyObject obj) => (ISearchResultItemViewModel)obj.GetValue(CurrentSearchResultProperty);

		public static void SetCurrentSearchResult(DependencyObject obj, ISearchResultItemViewModel value) => obj.SetValue(CurrentSearchResultProperty, value);

		private static void OnCurrentSearchResultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is PdfViewer pdfViewer)
			{
				// Clearing happens before the type check on the new value, so a stale highlight
				// never survives a change.
				pdfViewer.RemoveHighlightFromText();
				if (e.NewValue is ISearchResultItemViewModel searchResultItemViewModel)
				{
					var model = searchResultItemViewModel.SearchResultItemModel;
					// Items without a model or found text only clear the highlight.
					if (model?.PdfSearchFoundText != null)
					{
						var pdfSearchFoundText = model.PdfSearchFoundText;
						pdfViewer.HighlightText(
							pdfSearchFoundText.PageIndex,
							pdfSearchFoundText.CharIndex,
							pdfSearchFoundText.CharsCount, Colors.Aqua);
						// Page then character: the character scroll takes an index within the
						// page, so the page must be current first.
						pdfViewer.ScrollToPage(pdfSearchFoundText.PageIndex);
						pdfViewer.ScrollToChar(pdfSearchFoundText.CharIndex);
						pdfViewer.LineUp();
						pdfViewer.LineLeft();
					}
				}
			}
		}

	}

}
