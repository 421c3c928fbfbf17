/*
 * Static navigation hub. Configuration, MainViewModel and Window are set from outside; NavigateTo
 * then resolves a view model type from the configuration's container and makes it the main view
 * model's active child. Two attached properties let a MenuItem do the same from XAML: setting
 * NavigateToViewModel hooks the item's Click, and a click first stores the item's Scenario in the
 * configuration and then navigates to the type.
 */
using System;
using Zwerchfell.ViewModels;
using System.Windows;
using System.Windows.Controls;
using Unity;

namespace Zwerchfell
{
	public class Navigator
	{
		public static ScenarioConfiguration Configuration { get; set; }
		public static MainWindowViewModel MainViewModel { get; set; }
		public static MainWindow Window { get; set; }

		public static readonly DependencyProperty NavigateToViewModelProperty =
			DependencyProperty.RegisterAttached("NavigateToViewModel", typeof(Type), typeof(Navigator), new UIPropertyMetadata(null, new PropertyChangedCallback(OnNavigateToViewModelChanged)));

		/// <summary>
		/// This property has no change callback; it is read only when the item is clicked.
		/// </summary>
		public static readonly DependencyProperty ScenarioProperty =
			DependencyProperty.RegisterAttached("Scenario", typeof(ScenarioConfiguration.Scenarios), typeof(Navigator), new UIPropertyMetadata());

		public static Type GetNavigateToViewModel(MenuItem obj)
		{
			return (Type)obj.GetValue(NavigateToViewModelProperty);
		}

		public static void SetNavigateToViewModel(MenuItem obj, Type value)
		{
			obj.SetValue(NavigateToViewModelProperty, value);
		}

		public static ScenarioConfiguration.Scenarios GetScenario(MenuItem obj)
		{
			return (ScenarioConfiguration.Scenarios)obj.GetValue(ScenarioProperty);
		}

		public static void SetScenario(MenuItem obj, ScenarioConfiguration.Scenarios value)
		{
			obj.SetValue(ScenarioProperty, value);
		}

		public static void NavigateTo(Type viewModelType)
		{
			// A null configuration, main view model or type makes the call do nothing; only a type
			// that does not implement IConfigurableViewModel throws.
			if (Configuration != null && MainViewModel != null && viewModelType != null)
			{
				if (!typeof(IConfigurableViewModel).IsAssignableFrom(viewModelType))
					throw new InvalidOperationException("Can only navigate to descendants of IConfigurableViewModel");
				IConfigurableViewModel viewModel = (IConfigurableViewModel)Configuration.Container.Resolve(viewModelType);
				MainViewModel.ActiveViewModel = viewModel;
			}
		}

		/// <summary>
		/// Removing the handler before adding it keeps exactly one Click subscription, however
		/// often the property changes. The cast throws if the property is set on anything but a
		/// MenuItem.
		/// </summary>
		private static void OnNavigateToViewModelChanged(DependencyObject obj, System.Windows.DependencyPropertyChangedEventArgs e)
		{
			((MenuItem)obj).Click -= new RoutedEventHandler(Navigator_Click);
			((MenuItem)obj).Click += new RoutedEventHandler(Navigator_Click);
		}

		private static void Navigator_Click(object sender, RoutedEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			Type vmType = GetNavigateToViewModel(item);
			// If the item has no Scenario set, this returns the enum's default, zero value.
			ScenarioConfiguration.Scenarios scenario = GetScenario(item);
			Configuration.Scenario = scenario;
			NavigateTo(vmType);
		}
	}
}
