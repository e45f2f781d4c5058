/*
 * Attaches to the PDF viewer control, exposes a bindable MainViewModel property and listens to the
 * viewer's DocumentLoaded event for as long as the behaviour is attached.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;

namespace Aldario.PdfViewer.UI.Desktop.Attachments.PdfViewer {
	using PdfViewer = Patagames.Pdf.Net.Controls.Wpf.PdfViewer;

	public class BindableCurrentDocumentBehaviour : Behavior<PdfViewer>
	{
		public IMainViewModel MainViewModel
		{
			get { return (IMainViewModel)GetValue(MainViewModelProperty); }
			set { SetValue(MainViewModelProperty, value); }
		}

		public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(
			"MainViewModel", typeof(IMainViewModel), typeof(BindableCurrentDocumentBehaviour), new PropertyMetadata(null));


		protected override void OnAttached()
		{
			base.OnAttached();
			// Subscribes on attach and unsubscribes on detach, so the handler cannot keep firing
			// after the behaviour leaves the control.
			AssociatedObject.DocumentLoaded += documentLoaded;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			AssociatedObject.DocumentLoaded -= documentLoaded;
		}

		private void documentLoaded(object sender, EventArgs e)
		{

		}

	}

}
