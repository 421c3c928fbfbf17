using System.Windows;
using Zwerchfell.ViewModels;
using System;
using System.Windows.Interop;
using System.Threading;
using System.Globalization;
using System.Windows.Threading;
using Zwerchfell.Config;
using System.Timers;
using Unity;

namespace Zwerchfell
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		#region Constants
		private const int WM_SYSCOMMAND = 0x112;
		private const int SC_SCREENSAVE = 0xF140;
		private const int SC_MONITORPOWER = 0xF170;
		#endregion

		#region Fields
		private ScenarioConfiguration _config;
		private System.Timers.Timer _animationTimer;
		private HwndSource _source;
		#endregion

		#region Properties
		private HwndSource Source
		{
			get
			{
				if (_source == null)
					_source = (HwndSource)PresentationSource.FromVisual(Navigator.Window);
				return _source;
			}
		}
		#endregion

		#region Event Handlers
		private void Application_Startup(object sender, StartupEventArgs e)
		{
			_config = new ScenarioConfiguration();

			// create a culture that is not localized
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

			// set the dynamic resource culture for the localized references according to the config file
			IAppConfig appConfig = _config.Container.Resolve<IAppConfig>();
			try
			{
				// An invalid or unsupported language value throws; the message is shown and the
				// default UI culture stays in place.
				Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(appConfig.Language);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
			}

			// this timer is used so WPF rendering can occur in other threads without letting the main thread freeze
			_animationTimer = new System.Timers.Timer();
			// 20 ms gives about 50 ticks per second.
			_animationTimer.Interval = 20;
			_animationTimer.Elapsed += _animationTimer_Tick;

			// setup navigator before the views are created since they may want to use it
			Navigator.Configuration = _config;
			Navigator.MainViewModel = _config.Container.Resolve<MainWindowViewModel>();
			Navigator.MainViewModel.RequestClose += MainViewModel_RequestClose;
			Navigator.MainViewModel.RequestOptions += MainViewModel_RequestOptions;
			Navigator.MainViewModel.RequestToggleScreensaver += MainViewModel_RequestToggleScreensaver;
			Navigator.Window = new MainWindow();
			Navigator.Window.DataContext = Navigator.MainViewModel;
			Current.MainWindow = Navigator.Window;

			// start
			Navigator.NavigateTo(typeof(AnimatedEngineViewModel));
			Current.MainWindow.Show();
			// The timer starts only after the window is shown, so the first tick comes after the
			// initial view model is active.
			_animationTimer.Start();
		}

		void _animationTimer_Tick(object sender, EventArgs e)
		{
			// create animations for the next step
			_config.Container.Resolve<Engines.IEngine>().Tick();
		}

		private void MainViewModel_RequestClose(object sender, EventArgs e)
		{
			Application.Current.Shutdown();
		}

		private void MainViewModel_RequestOptions(object sender, EventArgs e)
		{
			OptionsViewModel optionsViewModel = _config.Container.Resolve<OptionsViewModel>();
			optionsViewModel.AlwaysOnTop = Navigator.MainViewModel.IsOnTop;
			// OptionPages builds a new list each time it is read, so the dialog gets a snapshot of
			// the current page set.
			optionsViewModel.OptionPages = Navigator.MainViewModel.OptionPages;
			optionsViewModel.SelectedPage = 0;
			OptionsWindow optionsView = new OptionsWindow();
			optionsView.DataContext = optionsViewModel;
			optionsView.Owner = Navigator.Window;
			optionsViewModel.RequestClose += delegate(object s, EventArgs a) { optionsView.Close(); };
			// Init runs before ShowDialog so the pages hold their current values when the dialog
			// appears.
			optionsViewModel.Init();
			optionsView.ShowDialog();
		}

		/// <summary>
		/// The hook is added when maximized and removed when restored; events come in pairs so it
		/// is not added twice.
		/// </summary>
		void MainViewModel_RequestToggleScreensaver(object sender, BoolEventArgs e)
		{
			if (e.Value)
				Source.AddHook(NoScreensaverHook);
			else
				Source.RemoveHook(NoScreensaverHook);
		}
		#endregion

		#region Internal Methods
		private static IntPtr NoScreensaverHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			if (msg == WM_SYSCOMMAND)
			{
				// The low four bits of wParam are used by the system, so they are masked off
				// before comparing with the command codes.
				if (((long)wParam & 0xfff0) == SC_SCREENSAVE ||
					((long)wParam & 0xfff0) == SC_MONITORPOWER)
				{
					// Marking the message handled keeps the default window procedure from starting
					// the screensaver or turning off the monitor.
					handled = true;
				}
			}
			return IntPtr.Zero;
		}

		private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			string message = "";
			// Shows the innermost exception message; when there is no inner exception the outer
			// message is used.
			Exception ex = e.Exception.InnerException;
			while (ex != null)
			{
				if (ex.InnerException == null)
					message = ex.Message;
				ex = ex.InnerException;
			}
			MessageBox.Show(message != "" ? message : e.Exception.Message, "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
			// Once the main window shows, the program goes on after the box; an error before that,
			// at the start, still ends it rather than leave it running without a window.
			e.Handled = MainWindow != null && MainWindow.IsVisible;
		}
		#endregion
	}
}
