// Stand-in for the Blend SDK's System.Windows.Interactivity behaviours (no registry serves it).
// Behaviours are Freezables held in a FreezableCollection set on the element, so they share the
// element's DataContext and their bindings resolve.
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity {

	/// <summary>
	/// A piece of behaviour that can be attached to an element.
	/// </summary>
	public abstract class Behavior : Animatable
	{
		internal abstract void Attach(DependencyObject associatedObject);

		internal abstract void Detach();
	}

	/// <summary>
	/// A behaviour for elements of type T.
	/// </summary>
	public abstract class Behavior<T> : Behavior where T : DependencyObject
	{
		/// <summary>
		/// The element the behaviour is attached to, null while detached.
		/// </summary>
		protected T AssociatedObject { get; private set; }

		protected virtual void OnAttached()
		{
		}

		protected virtual void OnDetaching()
		{
		}

		internal override void Attach(DependencyObject associatedObject)
		{
			AssociatedObject = (T)associatedObject;
			OnAttached();
		}

		internal override void Detach()
		{
			OnDetaching();
			AssociatedObject = null;
		}

		protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
	}

	/// <summary>
	/// The behaviours of one element: added ones are attached to it, removed ones detached.
	/// </summary>
	public sealed class BehaviorCollection : FreezableCollection<Behavior>
	{
		private readonly DependencyObject _associatedObject;

		internal BehaviorCollection(DependencyObject associatedObject)
		{
			_associatedObject = associatedObject;
			((INotifyCollectionChanged)this).CollectionChanged += collectionChanged;
		}

		private void collectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			foreach (Behavior behavior in e.OldItems ?? (IList)Array.Empty<Behavior>())
			{
				behavior.Detach();
			}
			foreach (Behavior behavior in e.NewItems ?? (IList)Array.Empty<Behavior>())
			{
				behavior.Attach(_associatedObject);
			}
		}
	}

	/// <summary>
	/// Holds the Behaviors attached collection.
	/// </summary>
	public static class Interaction
	{
		// Registered under another name than the accessor's, so that XAML adds to the collection
		// that GetBehaviors creates instead of reading the empty property value.
		private static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
			"ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

		/// <summary>
		/// The element's behaviours, created on first use.
		/// </summary>
		public static BehaviorCollection GetBehaviors(DependencyObject obj)
		{
			var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
			if (behaviors == null)
			{
				behaviors = new BehaviorCollection(obj);
				obj.SetValue(BehaviorsProperty, behaviors);
			}
			return behaviors;
		}
	}

}
