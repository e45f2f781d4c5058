/*
 * Mirrors a TreeView's selected item into a bindable SelectedItem dependency property, since the
 * TreeView's own SelectedItem is read-only. The flow is one-way: a selection in the tree updates
 * the property, but setting the property does not select anything in the tree.
 */
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Aldario.PdfViewer.UI.Desktop.Attachments.TreeView {
	public class BindableSelectedItemBehaviour : Behavior<System.Windows.Controls.TreeView>
	{
		public IBookmarkViewModel SelectedItem
		{
			get { return (IBookmarkViewModel)GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}

		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
			"SelectedItem", typeof(IBookmarkViewModel), typeof(BindableSelectedItemBehaviour), new PropertyMetadata(null));


		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.SelectedItemChanged += treeViewSelectedItemChanged;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			// Detaching is guarded against an associated object that is already gone.
			if (AssociatedObject != null)
			{
				AssociatedObject.SelectedItemChanged -= treeViewSelectedItemChanged;
			}
		}

		private void treeViewSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// A direct cast: null passes through, but an item that is not a bookmark view model
			// throws InvalidCastException.
			SelectedItem = (IBookmarkViewModel)e.NewValue;
		}
	}

}
