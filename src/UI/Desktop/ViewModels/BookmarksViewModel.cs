/*
 * Keeps a list of top-level bookmark nodes in step with the main view model's current document,
 * and passes the user's bookmark selection back to it. It listens to the main view model's
 * property changes and rebuilds the list whenever the current document changes, while each node
 * builds its own child subtree. Selection flows one way: setting SelectedBookmarkViewModel writes
 * CurrentBookmark on the main view model, but nothing here reads CurrentBookmark back.
 */
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.UI.Desktop.Models;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using Patagames.Pdf.Net;
using System.Collections.ObjectModel;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels
{
    public class BookmarksViewModel : NPCBase, IBookmarksViewModel
    {
        #region Private fields

        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        private IBookmarkViewModel _selectedBookmarkViewModel;

        #endregion Private fields

        #region Constructors

        public BookmarksViewModel(IMainViewModel mainViewModel)
        {
            MainViewModel = mainViewModel;

            BookmarkViewModels = new ObservableCollection<IBookmarkViewModel>();

            // There is no unsubscribe, so this view model receives changes for as long as the main
            // view model raises them.
            MainViewModel.PropertyChanged += mainViewModelPropertyChanged;

            // Note: The following statement had to be added since
            //       the „mainViewModelPropertyChanged“ event handler
            //       might have already missed the first property change (i.e.
            //       from null to some document or bookmark).
            handleMainViewModelPropertyChanged(nameof(MainViewModel.CurrentDocument));
        }

        #endregion Constructors

        #region Event handlers

        private void mainViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            => handleMainViewModelPropertyChanged(e.PropertyName);

        #endregion Event handlers

        #region Private methods

        /// <summary>
        /// Only a CurrentDocument change triggers work; every other property name falls through the
        /// switch.
        /// </summary>
        private void handleMainViewModelPropertyChanged(string propertyName)
        {
            _logger.Trace("ENTER {0}()", nameof(handleMainViewModelPropertyChanged));
            _logger.Debug("propertyName = {0}", propertyName);

            switch (propertyName)
            {
                case nameof(MainViewModel.CurrentDocument):
                    updateBookmarks();
                    break;
            }

            _logger.Trace("EXIT {0}()", nameof(handleMainViewModelPropertyChanged));
        }

        private void updateBookmarks()
        {
            _logger.Trace("ENTER {0}()", nameof(updateBookmarks));
            _logger.Info("The list of bookmarks is being updated.");

            // Cleared first so that a null current document, for example after closing the last
            // one, leaves an empty list instead of stale bookmarks.
            BookmarkViewModels.Clear();

            if (MainViewModel.CurrentDocument?.PdfDocumentModel?.PdfDocument != null)
            {
                foreach (var bookmark in MainViewModel.CurrentDocument.PdfDocumentModel.PdfDocument.Bookmarks)
                {
                    // Only top-level bookmarks are added here; each node's constructor builds its
                    // own children.
                    var bookmarkViewModel = new BookmarkViewModel(new PdfBookmarkModel(bookmark));

                    _logger.Debug("Adding bookmark '{0}' ...", bookmark.Title);
                    BookmarkViewModels.Add(bookmarkViewModel);
                }
            }
            else
            {
                _logger.Info("No bookmarks were found.");
            }

            _logger.Trace("EXIT {0}()", nameof(updateBookmarks));
        }

        #endregion Private methods

        #region Public properties

        public IMainViewModel MainViewModel { get; }

        public ObservableCollection<IBookmarkViewModel> BookmarkViewModels { get; }

        public IBookmarkViewModel SelectedBookmarkViewModel
        {
            get => _selectedBookmarkViewModel;
            set
            {
                // Only when SetProperty reports a change is the selection logged and forwarded as
                // the main view model's CurrentBookmark; null is forwarded too.
                if (SetProperty(ref _selectedBookmarkViewModel, value))
                {
                    _logger.Debug("SelectedBookmark = '{0}'", value?.PdfBookmarkModel?.PdfBookmark?.Title ?? "(null)");
                    MainViewModel.CurrentBookmark = value;
                }
            }
        }

        #endregion Public properties
    }
}
