/*
 * Shows a ZwerchfellViewModel as its content and puts its own options page before the content's
 * pages. It resets the engine both when it is activated and through ResetCommand.
 */
using Zwerchfell.Engines;
using Evlevio.MVVM.WPF;
using System.Windows.Input;

namespace Zwerchfell.ViewModels
{
	public class AnimatedEngineViewModel : ConfigurableViewModel
	{
		private IResettableEngine _engine;
		private ICommand _resetCommand;

		public ICommand ResetCommand
		{
			get { return _resetCommand; }
		}

		public AnimatedEngineViewModel(IDependencyResolver resolver, IResettableEngine engine)
			: base(resolver)
		{
			_engine = engine;
			// Setting ActiveViewModel here already calls the child's Activate.
			ActiveViewModel = DependencyResolver.Resolve<ZwerchfellViewModel>();
			OwnOptionPage = DependencyResolver.Resolve<AnimatedEngineOptionsViewModel>();

			_resetCommand = new DelegateCommand(OnResetCommandExecuted);
		}

		public override void Activate()
		{
			_engine.Reset();
		}

		private void OnResetCommandExecuted(object parameter)
		{
			_engine.Reset();
		}
	}
}
