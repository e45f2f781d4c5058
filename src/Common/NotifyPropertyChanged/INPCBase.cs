using System.ComponentModel;

namespace Aldario.Common.NotifyPropertyChanged {

	/// <summary>
	/// An object that tells its listeners when one of its properties changes.
	/// </summary>
	public interface INPCBase : INotifyPropertyChanged
	{
	}

}
