using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Aldario.Common.NotifyPropertyChanged {

	/// <summary>
	/// Base class whose properties raise PropertyChanged through SetProperty.
	/// </summary>
	public abstract class NPCBase : INPCBase
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Stores the value and raises PropertyChanged; returns true only when the value changed.
		/// </summary>
		protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return false;
			}
			field = value;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			return true;
		}
	}

}
