/*
 * Shows a ZwerchfellViewModel as its content and resets the external engine each time this model
 * becomes active. Two commands tell the engine to apply its lower bound or its upper bound. It
 * sets no option page of its own, so OptionPages holds only the content's pages.
 */
using Zwerchfell.Engines;
using Evlevio.MVVM.WPF;
using System.Windows.Input;

namespace Zwerchfell.ViewModels
{
	public class ExternalEngineViewModel : ConfigurableViewModel
	{
		private IExternalEngine _engine;
		private ICommand _applyLowerBoundCommand;
		private ICommand _applyUpperBoundCommand;

		public ICommand ApplyLowerBoundCommand
		{
			get { return _applyLowerBoundCommand; }
		}

		public ICommand ApplyUpperBoundCommand
		{
			get { return _applyUpperBoundCommand; }
		}

		public ExternalEngineViewModel(IDependencyResolver resolver, IExternalEngine engine)
			: base(resolver)
		{
			_engine = engine;
			// Assigning the content here calls the child's Activate at once, during construction.
			ActiveViewModel = DependencyResolver.Resolve<ZwerchfellViewModel>();

			_applyLowerBoundCommand = new DelegateCommand(ApplyLowerBoundCommandExecute);
			_applyUpperBoundCommand = new DelegateCommand(ApplyUpperBoundCommandExecute);
		}

		public override void Activate()
		{
			_engine.Reset();
		}

		private void ApplyLowerBoundCommandExecute(object parameter)
		{
			_engine.ApplyLowerBound();
		}

		private void ApplyUpperBoundCommandExecute(object parameter)
		{
			_engine.ApplyUpperBound();
		}
	}
}
