using System.Windows;

namespace Aldario.PdfViewer.UI.Desktop.Views
{
    /// <summary>
    /// The main window; all its parts are bound to the MainViewModel in XAML.
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Constructors

        public MainWindow()
        {
            InitializeComponent();
        }

        #endregion Constructors
    }
}
