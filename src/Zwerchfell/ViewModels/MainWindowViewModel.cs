/*
 * Holds the main window's maximized and always-on-top state and turns commands into events that
 * the host handles: close, show options and toggle the screensaver. Maximizing asks to suppress
 * the screensaver, and leaving the maximized state asks to allow it again. It passes null to the
 * base, so it has no resolver.
 */
using System;
using Evlevio.MVVM.WPF;
using System.Windows.Input;

namespace Zwerchfell.ViewModels
{
	/// <summary>
	/// Carries one flag; for RequestToggleScreensaver, true means suppress the screensaver.
	/// </summary>
	public class BoolEventArgs : EventArgs
	{
		public bool Value { get; set; }

		public BoolEventArgs(bool value)
		{
			Value = value;
		}
	}

	public class MainWindowViewModel : ConfigurableViewModel
	{
		private readonly ICommand _toggleMaximizeCommand;
		private readonly ICommand _escapeCommand;
		private readonly ICommand _toggleOnTopCommand;
		private readonly ICommand _closeCommand;
		private readonly ICommand _showOptionsCommand;
		private bool _isMaximized;
		private bool _isOnTop;

		public ICommand ToggleMaximizeCommand
		{
			get { return _toggleMaximizeCommand; }
		}

		public ICommand EscapeCommand
		{
			get { return _escapeCommand; }
		}

		public ICommand ToggleOnTopCommand
		{
			get { return _toggleOnTopCommand; }
		}

		public ICommand CloseCommand
		{
			get { return _closeCommand; }
		}

		public ICommand ShowOptionsCommand
		{
			get { return _showOptionsCommand; }
		}

		public bool IsMaximized
		{
			get { return _isMaximized; }
			set
			{
				if (_isMaximized != value)
				{
					_isMaximized = value;
					OnPropertyChanged("IsMaximized");
				}
			}
		}

		public bool IsOnTop
		{
			get { return _isOnTop; }
			set
			{
				if (_isOnTop != value)
				{
					_isOnTop = value;
					OnPropertyChanged("IsOnTop");
				}
			}
		}

		public bool ExternalEngineEnabled
		{
			get { return false; }
		}

		public event EventHandler RequestClose;
		public event EventHandler RequestOptions;
		public event EventHandler<BoolEventArgs> RequestToggleScreensaver;

		public MainWindowViewModel()
			: base(null)
		{
			// The field is set directly, so the window starts always-on-top without raising
			// PropertyChanged during construction.
			_isOnTop = true;
			_toggleMaximizeCommand = new DelegateCommand(ToggleMaximizeCommandExecute);
			_escapeCommand = new DelegateCommand(EscapeCommandExecute);
			_toggleOnTopCommand = new DelegateCommand(ToggleOnTopCommandExecute);
			_closeCommand = new DelegateCommand(CloseCommandExecute);
			_showOptionsCommand = new DelegateCommand(ShowOptionsCommandExecute);
		}

		private void FireRequestClose()
		{
			if (RequestClose != null)
				RequestClose(this, EventArgs.Empty);
		}

		private void FireRequestToggleScreensaver(bool disable)
		{
			// With no subscriber the request is dropped.
			if (RequestToggleScreensaver != null)
			{
				RequestToggleScreensaver(this, new BoolEventArgs(disable));
			}
		}

		private void ToggleMaximizeCommandExecute(object parameter)
		{
			IsMaximized = !IsMaximized;
			// The event is raised after IsMaximized changes, so it carries the new state: going
			// from false to true sends true, which suppresses the screensaver.
			FireRequestToggleScreensaver(IsMaximized);
		}

		private void EscapeCommandExecute(object parameter)
		{
			// Escape is two-stage: when maximized it restores the window and allows the
			// screensaver again; only when the window is already normal does it request close.
			if (IsMaximized)
			{
				IsMaximized = false;
				FireRequestToggleScreensaver(false);
			}
			else
				FireRequestClose();
		}

		private void ToggleOnTopCommandExecute(object parameter)
		{
			IsOnTop = !IsOnTop;
		}

		private void CloseCommandExecute(object parameter)
		{
			FireRequestClose();
		}

		private void ShowOptionsCommandExecute(object parameter)
		{
			// With no handler attached, the options request does nothing.
			if (RequestOptions != null)
				RequestOptions(this, EventArgs.Empty);
		}
	}
}
