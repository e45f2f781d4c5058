/*
 * Coordinates the viewer's open documents and the current selection shared by the bookmarks and
 * search panels. It owns the list of open documents and the current document, bookmark and search
 * result, and the child view models it creates observe or write these. Opening reuses an already
 * open path or loads a new document and makes it current; closing disposes the document, picks a
 * neighbour as current and drops search hits that point to it. Choosing a search hit from another
 * document switches the current document to that one.
 */
using Aldario.Common.BaseTypeExtensions;
using Aldario.Common.CollectionExtensions;
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.Logic.Services;
using Aldario.PdfViewer.Properties;
using Aldario.PdfViewer.UI.Desktop.Models;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using ALDARIO.WPFLibrary.Utils;
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels
{
    public class MainViewModel : NPCBase, IMainViewModel
    {
        #region Private fields

        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        private IPdfDocumentViewModel _currentDocument;

        /// <summary>
        /// Written by the bookmarks view model when the user selects a bookmark; this class only
        /// stores and logs it.
        /// </summary>
        private IBookmarkViewModel _currentBookmark;

        private ISearchResultItemViewModel _currentSearchResult;

        private GridLength _bookmarksViewWidth;

        private GridLength _searchViewWidth;

        #endregion Private fields

        #region Constructors

        public MainViewModel()
        {
            // FORWARD DECLARATIONS
            BookmarksViewModel = new BookmarksViewModel(this);
            // The child view models get this instance before OpenDocuments and the commands exist;
            // BookmarksViewModel reads CurrentDocument at once, which is still null, so it starts
            // with an empty list.
            SearchViewModel = new SearchViewModel(this);

            // COMPOSITIONS
            OpenDocuments = new ObservableCollection<IPdfDocumentViewModel>();

            // Command parameters that are not document view models become null, so both canExecute
            // and execute treat them as not allowed.
            CloseDocumentCommand = new SimpleCommand(
                execute: param => closeDocument(param as IPdfDocumentViewModel),
                canExecute: param => canCloseDocument(param as IPdfDocumentViewModel));

            SaveDocumentAsCommand = new SimpleCommand(
                execute: param => saveDocumentAs(param as IPdfDocumentViewModel),
                canExecute: param => canSaveDocumentAs(param as IPdfDocumentViewModel));

            // Has no canExecute and only raises AboutButtonClicked; what happens next depends
            // entirely on its subscribers.
            AboutButtonCommand = new SimpleCommand(
                execute: param => OnAboutButtonClicked(EventArgs.Empty));

            // ASSOCIATIONS
            SetBookmarksViewWidth(300);
            // Both side panels start at a fixed width of 300.
            SetSearchViewWidth(300);
        }

        protected virtual void OnAboutButtonClicked(EventArgs eventArgs)
        {
            AboutButtonClicked?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Saving is allowed only for the document that is currently shown, compared by reference.
        /// </summary>
        private bool canSaveDocumentAs(IPdfDocumentViewModel pdfDocumentViewModel) =>
            pdfDocumentViewModel != null && pdfDocumentViewModel == CurrentDocument;

        private void saveDocumentAs(IPdfDocumentViewModel pdfDocumentViewModel)
        {
            _logger.Trace("ENTER {0}()", nameof(saveDocumentAs));

            // Checked again because execute can be reached without a prior canExecute call.
            if (!canSaveDocumentAs(pdfDocumentViewModel))
            {
                return;
            }

            _logger.Info("The current document shall be saved as a new file.");
            _logger.Debug("Current document = '{0}'", pdfDocumentViewModel.FileName);

            // The dialog starts in the user's documents folder and proposes the document's current
            // file name.
            var saveFileDialog = new SaveFileDialog
            {
                Filter = Resources.OpenDialogFilter,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                FileName = pdfDocumentViewModel.FileName
            };

            bool? result = saveFileDialog.ShowDialog();

            if (result == true)
            {
                _logger.Debug("New file destination = '{0}'", saveFileDialog.FileName);

                try
                {
                    // Copies the file on disk rather than writing the loaded document, so the copy
                    // matches the file as last stored. An existing file is overwritten, as the
                    // dialog has already asked.
                    File.Copy(pdfDocumentViewModel.PdfDocumentModel.Path, saveFileDialog.FileName, true);
                    _logger.Info("Document has been saved as a new file.");
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                    MessageBox.Show(e.GetFullMessage(" "), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            else
            {
                _logger.Info("The 'Save as ...' dialog was cancelled by the user.");
            }

            _logger.Trace("EXIT {0}()", nameof(saveDocumentAs));
        }

        private bool canCloseDocument(IPdfDocumentViewModel pdfDocumentViewModel)
            => pdfDocumentViewModel != null && pdfDocumentViewModel == CurrentDocument;

        /// <summary>
        /// Order matters: the document is disposed and a new current document chosen before the
        /// closed one leaves OpenDocuments, and each change of CurrentDocument makes the bookmarks
        /// panel rebuild for the new document.
        /// </summary>
        private void closeDocument(IPdfDocumentViewModel pdfDocumentViewModel)
        {
            _logger.Trace("ENTER {0}()", nameof(closeDocument));

            if (!canCloseDocument(pdfDocumentViewModel))
            {
                return;
            }

            _logger.Info("A document shall be closed.");

            // Remove all dependencies to the specific document
            CurrentDocument?.PdfDocumentModel.PdfDocument.Dispose();

            // Neighbour choice, e.g. with [A, B, C]: closing B (index 1) makes A current, closing
            // A (index 0) makes B current, and closing the only document leaves none.
            var currentDocumentIndex = OpenDocuments.IndexOf(CurrentDocument);

            _logger.Debug("currentDocumentIndex = {0}", currentDocumentIndex);

            // A current document missing from the list is only unset here; it is not removed and
            // its search hits stay.
            if (currentDocumentIndex == -1)
            {
                CurrentDocument = null;
                return;
            }
            else if (currentDocumentIndex == 0)
            {
                if (OpenDocuments.Count > 1)
                {
                    CurrentDocument = OpenDocuments[1];
                }
                else
                {
                    CurrentDocument = null;
                }
            }
            else
            {
                CurrentDocument = OpenDocuments[currentDocumentIndex - 1];
            }

            OpenDocuments.Remove(pdfDocumentViewModel);

            // The selected hit is dropped only if it belongs to the closed document; setting it to
            // null never changes CurrentDocument.
            if (CurrentSearchResult != null
                && CurrentSearchResult.SearchResultItemModel.PdfDocumentModel == pdfDocumentViewModel.PdfDocumentModel)
            {
                CurrentSearchResult = null;
            }

            // Hits are matched to the closed document by its model reference, the same test used
            // for the selected hit above.
            SearchViewModel.SearchResults.Remove(
                searchResultItemViewModel =>
                    searchResultItemViewModel.SearchResultItemModel.PdfDocumentModel
                    == pdfDocumentViewModel.PdfDocumentModel);

            _logger.Info("Document has been closed.");
            _logger.Trace("EXIT {0}()", nameof(closeDocument));
        }

        #endregion Constructors

        #region Public properties

        public IBookmarksViewModel BookmarksViewModel { get; }

        public GridLength BookmarksViewWidth
        {
            get => _bookmarksViewWidth;
            set => SetProperty(ref _bookmarksViewWidth, value);
        }

        public ISearchViewModel SearchViewModel { get; }

        public GridLength SearchViewWidth
        {
            get => _searchViewWidth;
            set => SetProperty(ref _searchViewWidth, value);
        }

        public ObservableCollection<IPdfDocumentViewModel> OpenDocuments { get; }

        /// <summary>
        /// Changes here make the bookmarks panel rebuild its list; the search panel reads it when a
        /// search starts.
        /// </summary>
        public IPdfDocumentViewModel CurrentDocument
        {
            get => _currentDocument;
            set
            {
                if (SetProperty(ref _currentDocument, value))
                {
                    _logger.Debug("CurrentDocument = '{0}'", value?.FileName ?? "(null)");
                }
            }
        }

        public IBookmarkViewModel CurrentBookmark
        {
            get => _currentBookmark;
            set
            {
                if (SetProperty(ref _currentBookmark, value))
                {
                    _logger.Debug("CurrentBookmark = '{0}'", value?.PdfBookmarkModel?.PdfBookmark?.Title ?? "(null)");
                }
            }
        }

        public ISearchResultItemViewModel CurrentSearchResult
        {
            get => _currentSearchResult;
            set
            {
                if (SetProperty(ref _currentSearchResult, value))
                {
                    _logger.Debug("CurrentSearchResult = '{0}'",
                                  value == null
                                      ? "(null)"
                                      : value.PrefixText + " " + value.FoundText + " " + value.SuffixText);

                    // When the chosen hit is not in the shown document, the current document
                    // switches to the open document holding it; if none holds it, CurrentDocument
                    // becomes null.
                    if (CurrentSearchResult != null)
                    {
                        // Amounts to: no current document, a current document without a model, or
                        // a model that differs from the hit's.
                        if (CurrentDocument?.PdfDocumentModel == null
                            || (CurrentDocument != null
                                && CurrentDocument.PdfDocumentModel != CurrentSearchResult.SearchResultItemModel.PdfDocumentModel))
                        {
                            CurrentDocument =
                                OpenDocuments.FirstOrDefault(
                                    doc => doc.PdfDocumentModel == CurrentSearchResult.SearchResultItemModel.
                                               PdfDocumentModel);
                        }
                    }
                }
            }
        }

        #endregion Public properties

        #region Public commands

        #region CloseDocumentCommand

        public ICommand CloseDocumentCommand { get; }

        #endregion CloseDocumentCommand

        #region SaveDocumentAsCommand

        public ICommand SaveDocumentAsCommand { get; }

        #endregion SaveDocumentAsCommand

        #region AboutButtonCommand

        public ICommand AboutButtonCommand { get; }

        public event EventHandler AboutButtonClicked;

        #endregion AboutButtonCommand

        #endregion Public commands

        #region Public methods

        /// <summary>
        /// Exceptions from loading are caught and shown here, so callers such as the toolbar never
        /// see them; a failed load leaves OpenDocuments and CurrentDocument unchanged.
        /// </summary>
        public void OpenDocument(string path)
        {
            _logger.Trace("ENTER {0}()", nameof(OpenDocument));
            _logger.Info("A document shall be opened.");

            try
            {
                // Paths are compared as exact strings, so opening the same path again just makes
                // the existing entry current instead of loading it twice.
                var pdfDocumentViewModel = OpenDocuments.FirstOrDefault(doc => doc.PdfDocumentModel.Path == path);

                if (pdfDocumentViewModel == null)
                {
                    // A new PdfDocumentService loads the file; the path is kept in the model for
                    // later lookups and for Save as.
                    pdfDocumentViewModel = new PdfDocumentViewModel(
                        new PdfDocumentModel(
                            path,
                            new PdfDocumentService().CreatePdfDocument(path)));

                    OpenDocuments.Add(pdfDocumentViewModel);
                }

                CurrentDocument = pdfDocumentViewModel;

                _logger.Info("The document has been opened.");
            }
            catch (Exception e)
            {
                _logger.Error(e);
                MessageBox.Show(e.GetFullMessage(" "), Resources.ErrorHeader, MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            _logger.Trace("EXIT {0}()", nameof(OpenDocument));
        }

        public void SetBookmarksViewWidth(int value)
        {
            // Wraps the integer as an absolute pixel GridLength, e.g. 300 gives a fixed width of
            // 300 WPF units.
            BookmarksViewWidth = new GridLength(value);
        }

        public void SetSearchViewWidth(int value)
        {
            SearchViewWidth = new GridLength(value);
        }

        #endregion Public methods
    }
}
