/*
 * Base for view models; subclasses raise PropertyChanged by property name through
 * OnPropertyChanged.
 */
using System.ComponentModel;

namespace Evlevio.MVVM.WPF
{
	public class ViewModelBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string property)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(property));
		}
	}
}
