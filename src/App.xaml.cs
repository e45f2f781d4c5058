/*
 * Builds one MainViewModel and shares it for the whole run. Startup restores the saved layout into
 * it and then shows the window bound to it. After that it opens, or opens and searches, what the
 * command line gives. On exit the view model's current layout is written back to the same XML
 * file. The About handler reads the running assembly's identity and the licence status.
 */
using Aldario.PdfViewer.Logic.API;
using Aldario.PdfViewer.Logic.Services;
using Aldario.PdfViewer.Logic.Services.Layouts;
using Aldario.PdfViewer.UI.Desktop.Models.Layouts;
using Aldario.PdfViewer.UI.Desktop.ViewModels;
using Aldario.PdfViewer.UI.Desktop.Views;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Serialization;

namespace Aldario.PdfViewer
{
    /// <summary>
    /// Starts the program: shows the main window, keeps the panel widths between runs and opens
    /// what the command line names.
    /// </summary>
    public partial class App : Application
    {
        #region Private fields

        /// <summary>
        /// The file lives in a per-user folder. OnStartup only reads it when it already exists, so
        /// the first run keeps the view model's own defaults.
        /// </summary>
        private static readonly string _layoutPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Aldario.PdfViewer", "MainViewLayout.xml");

        /// <summary>
        /// A single serializer for both directions, so the XML written in OnExit has the shape
        /// OnStartup reads next time.
        /// </summary>
        private readonly XmlSerializer _layoutSerializer = new XmlSerializer(typeof(MainViewLayoutModel));

        private MainViewModel _mainViewModel;

        #endregion Private fields

        #region Application

        /// <summary>
        /// Arguments: none for an empty window, a file to open it, a file and terms to open and
        /// search it.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Created first so that the restored layout, the window bindings and OnExit all work
            // on this one instance.
            _mainViewModel = new MainViewModel();
            _mainViewModel.AboutButtonClicked += mainViewModelAboutButtonClicked;

            if (File.Exists(_layoutPath))
            {
                using (var stream = File.OpenRead(_layoutPath))
                {
                    // Applied before the window is created, so the window's first bindings already
                    // see the restored values.
                    new MainViewLayoutService().ApplyLayout((MainViewLayoutModel)_layoutSerializer.Deserialize(stream), _mainViewModel);
                }
            }

            new MainWindow { DataContext = _mainViewModel }.Show();

            var pdfViewerApi = new PdfViewerApi();
            // For example, no arguments leave the window empty, ["a.pdf"] opens a.pdf, and
            // ["a.pdf", "fox", "dog"] opens a.pdf and searches for fox and dog.
            if (e.Args.Length == 1)
            {
                pdfViewerApi.OpenDocument(_mainViewModel, e.Args[0]);
            }
            else if (e.Args.Length > 1)
            {
                // Skip(1) passes every argument after the file, in order, as search terms.
                pdfViewerApi.OpenAndSearchDocument(_mainViewModel, _mainViewModel.SearchViewModel, e.Args[0], e.Args.Skip(1).ToArray());
            }
        }

        /// <summary>
        /// Stores the panel widths for the next run.
        /// </summary>
        protected override void OnExit(ExitEventArgs e)
        {
            var layout = new MainViewLayoutModel();
            // A fresh model is filled from the view model's state, and the old file is then
            // overwritten with it.
            new MainViewLayoutService().ApplyViewModel(_mainViewModel, layout);
            // Needed on the first run because File.Create does not create missing folders. It does
            // nothing when the folder exists.
            Directory.CreateDirectory(Path.GetDirectoryName(_layoutPath));
            using (var stream = File.Create(_layoutPath))
            {
                _layoutSerializer.Serialize(stream, layout);
            }

            base.OnExit(e);
        }

        #endregion Application

        #region Event handlers

        private void mainViewModelAboutButtonClicked(object sender, EventArgs e)
        {
            // Name and Version come from the assembly that holds App.
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            MessageBox.Show(
                $"{assemblyName.Name}\nVersion {assemblyName.Version}\nLicence: {new LicenseService().GetStatus()}",
                "About", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        #endregion Event handlers
    }
}
