/*
 * Base for nested view models. Each can hold an active child, whose Activate runs when it is
 * assigned. OptionPages puts this model's own page in front of the child's pages, so the list
 * collects pages from the whole chain of active children.
 */
using System.Collections.Generic;
using Evlevio.MVVM.WPF;

namespace Zwerchfell.ViewModels
{
	public class ConfigurableViewModel : ViewModelBase, IConfigurableViewModel
    {
		private IConfigurableViewModel _content;
		private IDependencyResolver _resolver;
		private OptionPageViewModel _ownOptionPage;

		public IConfigurableViewModel ActiveViewModel
		{
			get { return _content; }
			set
			{
				// Assigning the same instance again neither reactivates it nor raises
				// PropertyChanged.
				if (_content != value)
				{
					_content = value;
					if (_content != null)
						_content.Activate();
					OnPropertyChanged("ActiveViewModel");
				}
			}
		}

		protected IDependencyResolver DependencyResolver
		{
			get { return _resolver; }
		}

		public ConfigurableViewModel(IDependencyResolver resolver)
		{
			_resolver = resolver;
		}

		public IList<OptionPageViewModel> OptionPages
		{
			get
			{
				IList<OptionPageViewModel> pages;

				if (ActiveViewModel != null)
					pages = ActiveViewModel.OptionPages;
				else
					pages = new List<OptionPageViewModel>();

				// Insert changes the list the child returned. For example, a child list [A] with
				// own page P becomes [P, A].
				if (OwnOptionPage != null)
					pages.Insert(0, OwnOptionPage);

				return pages;
			}
		}

		public OptionPageViewModel OwnOptionPage
		{
			get { return _ownOptionPage; }
			set { _ownOptionPage = value; }
		}


		public virtual void Activate()
		{
		}
	}
}
