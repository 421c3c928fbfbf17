/*
 * Base for one options page: Header names it, IsValid reports its input state, and InitValues and
 * ApplyValues load and store values.
 */
using Evlevio.MVVM.WPF;

namespace Zwerchfell.ViewModels
{
	public class OptionPageViewModel : ViewModelBase
	{
		private bool _isValid = true;

		public string Header { get; protected set; }

		public bool IsValid
		{
			get { return _isValid; }
			protected set
			{
				_isValid = value;
				OnPropertyChanged("IsValid");
			}
		}

		public virtual void InitValues()
		{
		}

		public virtual void ApplyValues()
		{
		}
	}
}
