/*
 * Builds Unity containers for two scenarios and resolves dependencies from the one chosen by
 * Scenario. A parent container holds the registrations both scenarios share. Each scenario gets a
 * child container that adds its own engine, engine config and views, so resolving through a child
 * also finds the shared types. Scenario starts as Animated and can be switched at any time.
 * Container and Resolve read it on each call, so only later resolves come from the newly chosen
 * child.
 */
using System.Collections.Generic;
using Unity;
using Unity.Lifetime;
using Evlevio.MVVM.WPF;

namespace Zwerchfell
{
	public class ScenarioConfiguration : IDependencyResolver
	{
		public enum Scenarios
		{
			Animated,
			ExternallyControlled
		}

		private readonly IUnityContainer _parentContainer;
		private readonly Dictionary<Scenarios, IUnityContainer> _containers;
		
		public Scenarios Scenario { get; set; }

		public IUnityContainer Container
		{
			// Each enum member gets a container in the constructor, so the dictionary lookup finds
			// an entry for both defined scenarios.
			get { return _containers[Scenario]; }
		}

		public ScenarioConfiguration()
		{
			_parentContainer = new UnityContainer();
			_containers = new Dictionary<Scenarios, IUnityContainer>();

			Scenario = Scenarios.Animated;

			SetupParentContainer();
			SetupAnimated();
			SetupExternal();
		}

		public T Resolve<T>()
		{
			return Container.Resolve<T>();
		}

		private void SetupParentContainer()
		{
			// Registering this object means classes that take an IDependencyResolver resolve
			// through whichever child the current Scenario selects, not through the parent.
			_parentContainer.RegisterInstance<IDependencyResolver>(this);
			// ZwerchfellConfig itself is the one singleton; each interface maps to it without a
			// lifetime manager of its own, so every interface, in the children too, gets that object.
			_parentContainer.RegisterType<Config.ZwerchfellConfig>(new ContainerControlledLifetimeManager());
			_parentContainer.RegisterType<Config.IZwerchfellViewConfig, Config.ZwerchfellConfig>();
			_parentContainer.RegisterType<Config.IAppConfig, Config.ZwerchfellConfig>();
			// Bounds and points are singletons in the parent, so all resolves share one pair.
			// ZwerchfellViewModel has no lifetime manager, so each resolve builds a new instance.
			_parentContainer.RegisterType<Models.IZwerchfellBounds, Models.ZwerchfellBounds>(new ContainerControlledLifetimeManager());
			_parentContainer.RegisterType<Models.IZwerchfellPoints, Models.ZwerchfellPoints>(new ContainerControlledLifetimeManager());
			_parentContainer.RegisterType<Services.IConfirmation, Views.Confirmation>(new ContainerControlledLifetimeManager());
			_parentContainer.RegisterType<ViewModels.MainWindowViewModel>(new ContainerControlledLifetimeManager());
			_parentContainer.RegisterType<ViewModels.ZwerchfellViewModel>();
			_parentContainer.RegisterType<ViewModels.ZwerchfellOptionsViewModel>(new ContainerControlledLifetimeManager());
		}

		/// <summary>
		/// ITimer and IResettableEngine are registered only in this child, along with the animated
		/// engine's config, view models and view.
		/// </summary>
		private void SetupAnimated()
		{
			var animatedContainer = _parentContainer.CreateChildContainer();
			animatedContainer.RegisterType<Config.IAnimatedEngineConfig, Config.ZwerchfellConfig>();
		    animatedContainer.RegisterType<Engines.ITimer, Engines.SystemTimeProvider>(new ContainerControlledLifetimeManager());
			// The engine class is the singleton and both interfaces map to it, so the timer ticks the
			// engine that Reset resets.
			animatedContainer.RegisterType<Engines.AnimatedEngine>(new ContainerControlledLifetimeManager());
			animatedContainer.RegisterType<Engines.IEngine, Engines.AnimatedEngine>();
			animatedContainer.RegisterType<Engines.IResettableEngine, Engines.AnimatedEngine>();
			animatedContainer.RegisterType<ViewModels.AnimatedEngineOptionsViewModel>(new ContainerControlledLifetimeManager());
			animatedContainer.RegisterType<ViewModels.AnimatedEngineViewModel>(new ContainerControlledLifetimeManager());
			animatedContainer.RegisterType<Views.AnimatedEngineView>(new ContainerControlledLifetimeManager());

			// Each child is stored under its scenario. Dictionary.Add throws if the same key is
			// added twice.
			_containers.Add(Scenarios.Animated, animatedContainer);
		}

		private void SetupExternal()
		{
			// Mirrors the animated setup: ExternalEngine is the singleton behind both IEngine and
			// IExternalEngine, next to a BeltStateProvider singleton registered as
			// IExternalStateProvider.
			var externalContainer = _parentContainer.CreateChildContainer();
			externalContainer.RegisterType<Config.IExternalEngineConfig, Config.ZwerchfellConfig>();
			externalContainer.RegisterType<Engines.IExternalStateProvider, BeltAdapter.BeltStateProvider>(new ContainerControlledLifetimeManager());
			externalContainer.RegisterType<Engines.ExternalEngine>(new ContainerControlledLifetimeManager());
			externalContainer.RegisterType<Engines.IEngine, Engines.ExternalEngine>();
			externalContainer.RegisterType<Engines.IExternalEngine, Engines.ExternalEngine>();
			externalContainer.RegisterType<ViewModels.ExternalEngineViewModel>(new ContainerControlledLifetimeManager());
			externalContainer.RegisterType<Views.ExternalEngineView>(new ContainerControlledLifetimeManager());

			_containers.Add(Scenarios.ExternallyControlled, externalContainer);
		}
	}
}
