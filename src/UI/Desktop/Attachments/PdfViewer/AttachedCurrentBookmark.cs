/*
 * Supplies an attached CurrentBookmark property for the PDF viewer control; each time its value
 * changes to a bookmark view model, the viewer navigates to that bookmark. The bookmark's action
 * wins over its destination: a URI action opens in the system's default handler, and any other
 * action or a plain destination scrolls to the target page. Setting null, a bookmark lacking its
 * model, or attaching to anything other than the viewer does nothing.
 */
using System;
using System.Diagnostics;
using System.Windows;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;

namespace Aldario.PdfViewer.UI.Desktop.Attachments.PdfViewer {
	using PdfViewer = Patagames.Pdf.Net.Controls.Wpf.PdfViewer;

	public class AttachedCurrentBookmark : DependencyObject
	{
		/// <summary>
		/// WPF calls the change handler only when the value actually differs, so selecting the same
		/// bookmark again does not navigate again.
		/// </summary>
		public static readonly DependencyProperty CurrentBookmarkProperty = DependencyProperty.RegisterAttached("CurrentBookmark", typeof(IBookmarkViewModel), typeof(AttachedCurrentBookmark), new PropertyMetadata(null, OnCurrentBookmarkChanged));

		public static IBookmarkViewModel GetCurrentBookmark(DependencyObject obj) => (IBookmarkViewModel)obj.GetValue(CurrentBookmarkProperty);

		public static void SetCurrentBookmark(DependencyObject obj, IBookmarkViewModel value) => obj.SetValue(CurrentBookmarkProperty, value);

		private static void OnCurrentBookmarkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is PdfViewer pdfViewer)
			{
				if (e.NewValue is IBookmarkViewModel viewModel)
				{
					// Covers both a missing bookmark model and a model without a bookmark.
					if (viewModel.PdfBookmarkModel?.PdfBookmark == null)
					{
						return;
					}

					// When both are present the action takes precedence and the bookmark's own
					// destination is ignored.
					if (viewModel.PdfBookmarkModel.PdfBookmark.Action != null)
					{
						processAction(pdfViewer, viewModel.PdfBookmarkModel.PdfBookmark.Action);
					}
					else if (viewModel.PdfBookmarkModel.PdfBookmark.Destination != null)
					{
						processDestination(pdfViewer, viewModel.PdfBookmarkModel.PdfBookmark.Destination);
					}
				}
			}
		}

		private static void processAction(PdfViewer pdfViewer, PdfAction pdfAction)
		{
			// A URI action never falls through to a destination, even when the address is
			// rejected.
			if (pdfAction.ActionType == ActionTypes.Uri)
			{
				// Only absolute http, https and mailto addresses are launched; anything else, such
				// as a file address, is silently ignored.
				if (Uri.TryCreate(pdfAction.ActionUrl, UriKind.Absolute, out Uri uri)
					&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto))
				{
					Process.Start(uri.AbsoluteUri);
				}
			}
			else if (pdfAction.Destination != null)
			{
				processDestination(pdfViewer, pdfAction.Destination);
			}
		}

		private static void processDestination(PdfViewer pdfViewer, PdfDestination pdfDestination)
		{
			// Only the page index is used; any position within the page carried by the destination
			// is not applied.
			pdfViewer.ScrollToPage(pdfDestination.PageIndex);
		}

	}

}
