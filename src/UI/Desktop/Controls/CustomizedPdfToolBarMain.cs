/*
 * Replaces the toolbar's open action with one that asks the user for a single file and hands its
 * path to the bound main view model, which loads it. The view model comes in through a dependency
 * property so it can be bound, and until it is set, clicking open does nothing.
 */
using Aldario.PdfViewer.Properties;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using Microsoft.Win32;
using Patagames.Pdf.Net.Controls.Wpf.ToolBars;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Aldario.PdfViewer.UI.Desktop.Controls
{
    /// <summary>
    /// This tool-bar overrides the 'Open ...' logic.
    /// </summary>
    public class CustomizedPdfToolBarMain : PdfToolBarMain
    {
        /// <summary>
        /// Registered with a null default, which keeps the open button inert until a view model is
        /// bound.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty =
            DependencyProperty.Register(
                nameof(MainViewModel),
                typeof(IMainViewModel),
                typeof(CustomizedPdfToolBarMain),
                new PropertyMetadata(default(IMainViewModel)));

        protected override void OnOpenClick(Button item)
        {
            if (MainViewModel == null)
            {
                // The MainViewModel must be assigned first.
                return;
            }

            var openFileDialog = new OpenFileDialog
            {
                Multiselect = false,
                Filter = Properties.Resources.OpenDialogFilter
            };
            // Only true counts as a choice; cancelling or closing the dialog yields false or null
            // and leaves everything unchanged.
            bool? result = openFileDialog.ShowDialog();

            if (result == true)
            {
                try
                {
                    MainViewModel.OpenDocument(openFileDialog.FileName);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, Properties.Resources.ErrorHeader, MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }

        public IMainViewModel MainViewModel
        {
            get => (IMainViewModel) GetValue(MainViewModelProperty);
            set => SetValue(MainViewModelProperty, value);
        }
    }
}
