/// <summary>
/// Allows binding to an ICommand from a DataTemplate or Freezable
/// </summary>

using System;
using System.Windows;
using System.Windows.Input;

namespace Evlevio.MVVM.WPF
{
	/// <summary>
	/// Wraps the bound Command. CanExecute and Execute forward to it, and while Command is null
	/// CanExecute returns false and Execute does nothing.
	/// </summary>
	public class CommandProxy : Freezable, ICommand
	{
		public static readonly DependencyProperty CommandProperty =
			DependencyProperty.Register("Command", typeof(ICommand), typeof(CommandProxy));

		public event EventHandler Executed;

		public ICommand Command
		{
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		/// <summary>
		/// Freezable needs this factory to clone itself, so it returns a new, empty proxy.
		/// </summary>
		protected override Freezable CreateInstanceCore()
		{
			return new CommandProxy();
		}

		public bool CanExecute(object parameter)
		{
			return Command != null && Command.CanExecute(parameter);
		}

		public event EventHandler CanExecuteChanged;

		public void Execute(object parameter)
		{
			if (Command != null)
			{
				Command.Execute(parameter);
				// Executed fires only when a Command is set, and only after its Execute has
				// returned without throwing.
				if (Executed != null)
					Executed(this, EventArgs.Empty);
			}
		}
	}
}
