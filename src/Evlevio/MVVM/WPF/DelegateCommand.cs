/*
 * Adapts a required action and an optional predicate to ICommand, so a bound control runs the
 * action on Execute and asks the predicate, when given, whether it is enabled.
 */
using System;
using System.Windows.Input;

namespace Evlevio.MVVM.WPF
{
	public class DelegateCommand : ICommand
	{
		private Action<object> _execute;
		private Predicate<object> _canExecute;

		public DelegateCommand(Action<object> execute)
			: this(execute, null)
		{ }

		public DelegateCommand(Action<object> execute, Predicate<object> canExecute)
		{
			if (execute == null)
			{
				throw new ArgumentNullException("execute", "Execution action may not be null");
			}

			_execute = execute;
			_canExecute = canExecute;
		}

		#region ICommand Members

		public bool CanExecute(object parameter)
		{
			// With no predicate the command reports itself always enabled.
			if (_canExecute == null) return true;
			return _canExecute(parameter);
		}

		public event EventHandler CanExecuteChanged;

		public void Execute(object parameter)
		{
			_execute(parameter);
		}

		#endregion
	}
}
