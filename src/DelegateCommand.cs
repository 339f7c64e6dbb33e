/*
 * Wraps an action and an optional predicate as a WPF ICommand. Execute calls the action;
 * CanExecute calls the predicate, or returns true when none was given.
 */
using System;
using System.Windows.Input;

namespace ObriRa.Common
{
    public class DelegateCommand : ICommand
    {
        private Predicate<object> _canExecute;
        private Action<object> _execute;
        public DelegateCommand(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Handlers join CommandManager.RequerySuggested, so WPF re-queries CanExecute on its own
        /// input events and nothing here ever raises the event by hand.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            if (_canExecute == null)
            {
                return true;
            }
            else
            {
                return _canExecute(parameter);
            }
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
