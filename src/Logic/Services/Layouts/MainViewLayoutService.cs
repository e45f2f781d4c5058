/*
 * Copies the bookmarks and search pane widths between the integer layout model and the view
 * model's GridLength properties, one method for each direction.
 */
using Aldario.PdfViewer.UI.Desktop.Models.Layouts.Interfaces;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using NLog;
using System;

namespace Aldario.PdfViewer.Logic.Services.Layouts
{
	public class MainViewLayoutService
	{
		/// <summary>
		/// Layout to view model: both null checks run before any setter, so a null argument throws
		/// without changing anything.
		/// </summary>
		public void ApplyLayout(IMainViewLayoutModel layout, IMainViewModel viewModel)
		{
			_logger.Trace($"ENTER {nameof(ApplyLayout)}()");
			if (layout == null)
			{
				throw new ArgumentNullException(nameof(layout));
			}
			if (viewModel == null)
			{
				throw new ArgumentNullException(nameof(viewModel));
			}
			_logger.Debug("Applying layout model settings to view model ...");
			viewModel.SetBookmarksViewWidth(layout.BookmarksViewWidth);
			viewModel.SetSearchViewWidth(layout.SearchViewWidth);
			_logger.Debug("SearchViewWidth = {0}", layout.SearchViewWidth);
			_logger.Debug("BookmarksViewWidth = {0}", layout.BookmarksViewWidth);
			_logger.Trace($"EXIT {nameof(ApplyLayout)}()");
		}

		/// <summary>
		/// View model to layout: the argument order is reversed from ApplyLayout, so the first
		/// parameter is always the source.
		/// </summary>
		public void ApplyViewModel(IMainViewModel viewModel, IMainViewLayoutModel layout)
		{
			_logger.Trace($"ENTER {nameof(ApplyViewModel)}()");
			if (viewModel == null)
			{
				throw new ArgumentNullException(nameof(viewModel));
			}
			if (layout == null)
			{
				throw new ArgumentNullException(nameof(layout));
			}
			_logger.Debug("Applying view model settings to layout model ...");
			// The cast drops the fraction, so a width of 250.7 is stored as 250; GridLength.Value
			// is read whatever the unit type.
			layout.BookmarksViewWidth = (int)viewModel.BookmarksViewWidth.Value;
			layout.SearchViewWidth = (int)viewModel.SearchViewWidth.Value;
			_logger.Debug("SearchViewWidth = {0}", layout.SearchViewWidth);
			_logger.Debug("BookmarksViewWidth = {0}", layout.BookmarksViewWidth);
			_logger.Trace($"EXIT {nameof(ApplyViewModel)}()");
		}

		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

	}
}
