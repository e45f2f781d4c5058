using Aldario.PdfViewer.Logic.Services;
using Aldario.PdfViewer.UI.Desktop.Models;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels
{
    /// <summary>
    /// The idea of this view model is, to combine the
    /// <see cref="PdfSearchService" /> with the
    /// <see cref="SearchResultItemModel" />.
    /// 
    /// This is a bit easier to use in the user interface.
    /// 
    /// It is not possible to get the prefix and suffix
    /// text from within a XAML declaration.
    /// </summary>
    public class SearchResultItemViewModel :
        ISearchResultItemViewModel
    {
        #region Constructors

        /// <summary>
        /// The prefix, found and suffix texts are computed once here, so the XAML can bind to plain
        /// properties.
        /// </summary>
        public SearchResultItemViewModel(SearchResultItemModel searchResultItemModel)
        {
            SearchResultItemModel = searchResultItemModel;

            var pdfSearchService = new PdfSearchService();

            PrefixText = pdfSearchService.GetPrefixText(searchResultItemModel);
            FoundText = pdfSearchService.GetFoundText(searchResultItemModel);
            SuffixText = pdfSearchService.GetSuffixText(searchResultItemModel);
        }

        #endregion Constructors

        #region Public properties

        public SearchResultItemModel SearchResultItemModel { get; }

        /// <summary>
        /// The setters are public but the values are only filled in by the constructor.
        /// </summary>
        public string PrefixText { get; set; }

        public string FoundText { get; set; }

        public string SuffixText { get; set; }

        #endregion Public properties
    }
}
