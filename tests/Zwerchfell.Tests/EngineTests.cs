/*
 * Exercises both engines with test doubles for time and for the external reading.
 * AnimatedEngineTests steps a TestTimer forward and checks state and message against the Calm
 * cycle, including restarts by the reset command and by a new current profile. ExternalEngineTests
 * sets readings on a TestStateProvider and checks the mapping onto 0..1, bounds taken from
 * readings through the view model commands, and equal bounds.
 */
using Xunit;
using Zwerchfell.Config;
using Zwerchfell.Engines;
using Zwerchfell.ViewModels;

namespace Zwerchfell.Tests
{
	/// <summary>
	/// The shipped Calm profile: inhale 4000 ms, exhale 6000 ms, pause 2000 ms.
	/// </summary>
	public class AnimatedEngineTests
	{
		private readonly ZwerchfellConfig _config = new ZwerchfellConfig(ShippedConfig.Copy());
		/// <summary>
		/// Because the start reading is not zero, the results show that the engine counts from
		/// Reset and not from zero.
		/// </summary>
		private readonly TestTimer _timer = new TestTimer { Ticks = 5000000 };
		private readonly AnimatedEngine _engine;
		private StateChangeEventArgs _raised;

		public AnimatedEngineTests()
		{
			_engine = new AnimatedEngine(_config, _timer);
			_engine.StateChanged += (sender, e) => _raised = e;
		}

		private void TickAfter(int milliseconds)
		{
			_timer.AdvanceMilliseconds(milliseconds);
			_engine.Tick();
		}

		/// <summary>
		/// Calm's breath is 12000 ms. At 2000 the inhale is half done; 4000 is the top and the
		/// start of the exhale; 7000 is halfway through the 6000 ms exhale; 11000 is in the pause;
		/// 13000 is 1000 ms into the next breath.
		/// </summary>
		[Theory]
		[InlineData(2000, 0.5, "Inhale")]
		[InlineData(4000, 1, "Exhale")]
		[InlineData(7000, 0.5, "Exhale")]
		[InlineData(11000, 0, "Pause")]
		[InlineData(13000, 0.25, "Inhale")]
		public void BreathesInExhalesAndPausesThenAgain(int milliseconds, double state, string message)
		{
			TickAfter(milliseconds);

			Assert.Equal(state, _raised.NewState, 6);
			Assert.Equal(message, _raised.NewStateMessage);
			Assert.Equal(state, _engine.State, 6);
			Assert.Equal(message, _engine.StateMessage);
		}

		[Fact]
		public void ResetCommandStartsTheBreathAnew()
		{
			AnimatedEngineViewModel view = new AnimatedEngineViewModel(new Resolver(_config, _engine, new TestConfirmation()), _engine);
			// The reset comes at 3000 ms, so 1000 ms later the Calm inhale is a quarter done
			// rather than at 4000 ms.
			TickAfter(3000);

			view.ResetCommand.Execute(null);
			TickAfter(1000);

			Assert.Equal(0.25, _engine.State, 6);
		}

		[Fact]
		public void NewCurrentProfileStartsTheBreathAnewOnIt()
		{
			TickAfter(3000);

			// Changing the profile resets the engine through CurrentProfileChanged, so the 1000 ms
			// count from here.
			_config.CurrentProfile = _config.Profiles["Quick"];
			TickAfter(1000);

			// Quick breathes in over 2000 ms
			Assert.Equal(0.5, _engine.State, 6);
		}

		[Fact]
		public void NoProfileOrOnlyZeroLengthsKeepStateAtZero()
		{
			_config.CurrentProfile = null;
			TickAfter(1000);
			Assert.Equal(0, _engine.State);

			// A fresh element has lengths 0, so the breath is 0 and Tick takes the pause branch.
			ProfileElement empty = new ProfileElement();
			empty.Name = "Empty";
			_config.Profiles.Add(empty);
			_config.CurrentProfile = empty;
			TickAfter(1000);
			Assert.Equal(0, _engine.State);
			Assert.Equal("Pause", _engine.StateMessage);
		}
	}

	/// <summary>
	/// The shipped belt bounds: 0 to 1000.
	/// </summary>
	public class ExternalEngineTests
	{
		private readonly TestStateProvider _belt = new TestStateProvider();
		private readonly ExternalEngine _engine;
		private readonly ExternalEngineViewModel _view;

		public ExternalEngineTests()
		{
			ZwerchfellConfig config = new ZwerchfellConfig(ShippedConfig.Copy());
			_engine = new ExternalEngine(config, _belt);
			_view = new ExternalEngineViewModel(new Resolver(config, _engine, new TestConfirmation()), _engine);
		}

		private double StateAt(int reading)
		{
			_belt.Reading = reading;
			_engine.Tick();
			return _engine.State;
		}

		[Fact]
		public void MapsTheReadingOntoZeroToOneAndSaysWhichWayItGoes()
		{
			Assert.Equal(0.25, StateAt(250));
			Assert.Equal("Inhale", _engine.StateMessage);
			// Falling from 0.25 to 0.1 switches the message to Exhale.
			Assert.Equal(0.1, StateAt(100));
			Assert.Equal("Exhale", _engine.StateMessage);
			Assert.Equal(1, StateAt(1500));
			Assert.Equal(0, StateAt(-20));
		}

		[Fact]
		public void ApplyCommandsTakeTheReadingAsBoundsUntilReset()
		{
			_belt.Reading = 200;
			_view.ApplyLowerBoundCommand.Execute(null);
			_belt.Reading = 600;
			_view.ApplyUpperBoundCommand.Execute(null);

			// With bounds 200..600, a reading of 400 is halfway.
			Assert.Equal(0.5, StateAt(400));

			int resets = _belt.Resets;
			// Activating the view resets the provider once, as the count shows, and the bounds
			// return to 0..1000, so 400 maps to 0.4.
			_view.Activate();
			Assert.Equal(resets + 1, _belt.Resets);
			Assert.Equal(0.4, StateAt(400));
		}

		[Fact]
		public void EqualBoundsGiveZero()
		{
			_belt.Reading = 500;
			_view.ApplyLowerBoundCommand.Execute(null);
			_view.ApplyUpperBoundCommand.Execute(null);

			// Equal bounds skip the division and give 0.
			Assert.Equal(0, StateAt(500));
		}
	}
}
