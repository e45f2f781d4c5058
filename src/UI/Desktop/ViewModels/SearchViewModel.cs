/*
 * Runs text searches over the main view model's current document and collects the hits as bindable
 * result items. A search splits the term on " OR ", starts one PDF search per part with flags
 * built from the case and whole-word options, and receives hits through an event. Each hit is
 * posted to the UI dispatcher and kept only if it belongs to the newest search and its document is
 * still open. The main view model also reads and prunes SearchResults when a document closes.
 */
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.UI.Desktop.Models;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using ALDARIO.WPFLibrary.Utils;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.EventArguments;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels
{
    public class SearchViewModel : NPCBase, ISearchViewModel
    {
        #region Private fields

        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        private bool _wholeWord;

        private bool _caseSensitive;

        private string _searchTerm;

        /// <summary>
        /// Number of the latest search, starting at 1 for the first; each StartSearch increments it
        /// and captures the new value, which the hit handlers compare against.
        /// </summary>
        private int _searchNumber;

        #endregion Private fields

        #region Constructors

        public SearchViewModel(IMainViewModel mainViewModel)
        {
            MainViewModel = mainViewModel;

            SearchResults = new ObservableCollection<ISearchResultItemViewModel>();

            StartSearchCommand = new SimpleCommand(
                execute: param => StartSearch(),
                canExecute: param => canStartSearch());

            // Only empties the list; the search number stays the same, so hits still arriving from
            // the running search can show up afterwards.
            ClearSearchResultsCommand = new SimpleCommand(
                execute: param => SearchResults.Clear());
        }

        #endregion Constructors

        #region Public properties

        public IMainViewModel MainViewModel { get; }

        public bool WholeWord
        {
            get => _wholeWord;
            set
            {
                if (SetProperty(ref _wholeWord, value))
                {
                    _logger.Debug("WholeWord = {0}", value);
                }
            }
        }

        public bool CaseSensitive
        {
            get => _caseSensitive;
            set
            {
                if (SetProperty(ref _caseSensitive, value))
                {
                    _logger.Debug("CaseSensitive = {0}", value);
                }
            }
        }

        public string SearchTerm
        {
            get => _searchTerm;
            set
            {
                if (SetProperty(ref _searchTerm, value))
                {
                    _logger.Debug("SearchTerm = '{0}'", value ?? "(null)");
                }
            }
        }

        /// <summary>
        /// Added to only on the UI thread through the dispatcher, emptied by a new search or the
        /// clear command, and pruned by the main view model when a document closes.
        /// </summary>
        public ObservableCollection<ISearchResultItemViewModel> SearchResults { get; }

        #endregion Public properties

        #region Public commands

        #region StartSearchCommand

        public ICommand StartSearchCommand { get; }

        public void StartSearch()
        {
            _logger.Trace("ENTER {0}()", nameof(StartSearch));

            if (!canStartSearch())
            {
                return;
            }

            _logger.Info("A new search operation shall be executed.");

            // Results of an earlier search are dropped, including those from other documents, and
            // its later hits are ignored.
            SearchResults.Clear();
            var searchNumber = ++_searchNumber;
            var pdfDocumentModel = MainViewModel.CurrentDocument.PdfDocumentModel;

            var findFlags = getFindFlags(CaseSensitive, WholeWord);

            _logger.Debug("findFlags = {0}", findFlags);

            // "cat OR dog" gives ["cat", "dog"]. The separator is case-sensitive and needs its
            // spaces, so "cat or dog" stays one term; " OR dog" gives just ["dog"]; a null or
            // empty term gives no parts and so no search.
            var singleSearchTerms = (SearchTerm ?? string.Empty).Split(new[] { " OR " }, StringSplitOptions.RemoveEmptyEntries);

            _logger.Debug("singleSearchTerms = '{0}'", singleSearchTerms);

            foreach (var singleSearchTerm in singleSearchTerms)
            {
                // Each part gets its own PdfSearch over the same document, so hits from all parts
                // land in one list in the order their events are handled.
                var pdfSearch = new PdfSearch(pdfDocumentModel.PdfDocument);

                // The lambda captures this run's document model and number, so a later switch of
                // current document doesn't change which document a hit is tagged with.
                pdfSearch.FoundTextAdded += (sender, e) => PdfSearch_FoundTextAdded(e, pdfDocumentModel, searchNumber);
                pdfSearch.Start(singleSearchTerm, findFlags);
            }

            _logger.Info("The search operation has been executed.");
            _logger.Trace("EXIT {0}()", nameof(StartSearch));
        }

        /// <summary>
        /// Only needs a current document; an empty term still passes, clears the results and starts
        /// no search.
        /// </summary>
        private bool canStartSearch()
            => MainViewModel.CurrentDocument != null;

        #endregion StartSearchCommand

        #region ClearSearchResultsCommand

        public ICommand ClearSearchResultsCommand { get; }

        #endregion ClearSearchResultsCommand

        #endregion Public commands

        #region Private methods

        /// <summary>
        /// The hit is added through the dispatcher because SearchResults is bound to the UI and
        /// this handler may not run on the UI thread. The hit keeps the searched document.
        /// </summary>
        private void PdfSearch_FoundTextAdded(FoundTextAddedEventArgs e, PdfDocumentModel pdfDocumentModel, int searchNumber)
        {
            _logger.Debug("Found '{0}'.", e.FoundText);

            if (Application.Current.Dispatcher != null)
            {
                // Hits of an earlier search, or of a document closed since, are dropped.
                Application.Current.Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        // Checked on the UI thread when the posted action runs, not when the hit
                        // arrived, e.g. a hit of search 3 handled after search 4 began is dropped
                        // because _searchNumber is then 4.
                        if (searchNumber == _searchNumber
                            && MainViewModel.OpenDocuments.Any(doc => doc.PdfDocumentModel == pdfDocumentModel))
                        {
                            SearchResults.Add(
                                new SearchResultItemViewModel(
                                        new SearchResultItemModel(
                                                e.FoundText,
                                                pdfDocumentModel)));
                        }
                    }));
            }
            else
            {
                _logger.Error("Application.Current.Dispatcher is null!");
            }
        }

        private static FindFlags getFindFlags(bool caseSensitive, bool wholeWord)
        {
            // Starts from the zero value and ORs in each chosen option, so with both options off
            // no flags are set.
            var findFlags = default(FindFlags);

            if (caseSensitive) findFlags |= FindFlags.MatchCase;
            if (wholeWord) findFlags |= FindFlags.MatchWholeWord;

            return findFlags;
        }

        #endregion Private methods
    }
}
