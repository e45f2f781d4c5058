using System;
using System.Windows.Input;

namespace ALDARIO.WPFLibrary.Utils
{
    /// <summary>
    /// Command that runs a delegate, optionally guarded by another.
    /// </summary>
    public class SimpleCommand : ICommand
    {
        #region Private fields

        private readonly Action<object> _execute;

        private readonly Func<object, bool> _canExecute;

        #endregion Private fields

        #region Constructors

        public SimpleCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        #endregion Constructors

        #region ICommand

        /// <summary>
        /// Follows CommandManager.RequerySuggested, so bound controls ask again when WPF suggests it.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        /// <summary>
        /// True when no guard was given or the guard allows the parameter.
        /// </summary>
        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(parameter);

        /// <summary>
        /// Runs the command's action.
        /// </summary>
        public void Execute(object parameter) => _execute(parameter);

        #endregion ICommand
    }
}
