/*
 * Drives the options dialog over a list of pages that the caller sets. Init must follow setting
 * OptionPages; it lets each page load its values. Ok and Apply both go through Apply, which checks
 * every page's IsValid before applying any, so one invalid page blocks all of them. Ok closes only
 * after a successful apply, Cancel closes without applying, and the actual closing is left to
 * whoever handles RequestClose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Evlevio.MVVM.WPF;

namespace Zwerchfell.ViewModels
{
	/// <summary>
	/// The options dialog: its pages are applied together, and only when every page is valid.
	/// </summary>
	public class OptionsViewModel : ViewModelBase
	{
		private readonly ICommand _okCommand;
		private readonly ICommand _applyCommand;
		private readonly ICommand _cancelCommand;

		public bool AlwaysOnTop { get; set; }

		public IList<OptionPageViewModel> OptionPages { get; set; }

		public int SelectedPage { get; set; }

		public ICommand OkCommand
		{
			get { return _okCommand; }
		}

		public ICommand ApplyCommand
		{
			get { return _applyCommand; }
		}

		public ICommand CancelCommand
		{
			get { return _cancelCommand; }
		}

		public event EventHandler RequestClose;

		public OptionsViewModel()
		{
			_okCommand = new DelegateCommand(OkCommandExecute);
			_applyCommand = new DelegateCommand(ApplyCommandExecute);
			_cancelCommand = new DelegateCommand(CancelCommandExecute);
		}

		public void Init()
		{
			foreach (OptionPageViewModel page in OptionPages)
				page.InitValues();
		}

		/// <summary>
		/// Returns false, and applies nothing, while a page is invalid.
		/// </summary>
		private bool Apply()
		{
			// Checked before the loop, so no page is applied while another is invalid.
			if (!OptionPages.All(page => page.IsValid))
				return false;
			foreach (OptionPageViewModel page in OptionPages)
				page.ApplyValues();
			return true;
		}

		private void FireRequestClose()
		{
			if (RequestClose != null)
				RequestClose(this, EventArgs.Empty);
		}

		private void OkCommandExecute(object parameter)
		{
			if (Apply())
				FireRequestClose();
		}

		private void ApplyCommandExecute(object parameter)
		{
			// The result is ignored: when a page is invalid, nothing is applied and the dialog
			// simply stays open.
			Apply();
		}

		private void CancelCommandExecute(object parameter)
		{
			FireRequestClose();
		}
	}
}
