/*
 * Builds the options dialog against a fresh copy of the shipped config and drives it through its
 * pages. The tests check which pages appear in each mode, that Ok applies and closes, that Apply
 * applies and stays open, and that Cancel closes without applying. They also check that a negative
 * value on any page blocks every page, that stroke thickness reaches the shape, and that profile
 * edits, additions and deletions are saved and the selected profile runs.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zwerchfell.Config;
using Zwerchfell.Engines;
using Zwerchfell.ViewModels;

namespace Zwerchfell.Tests
{
	public class OptionsTests
	{
		private readonly string _path = ShippedConfig.Copy();
		private readonly ZwerchfellConfig _config;
		private readonly TestTimer _timer = new TestTimer();
		private readonly AnimatedEngine _engine;
		private readonly TestConfirmation _confirmation = new TestConfirmation();
		private readonly MainWindowViewModel _main = new MainWindowViewModel();
		private readonly AnimatedEngineViewModel _animated;
		private readonly OptionsViewModel _dialog = new OptionsViewModel();
		private readonly ZwerchfellOptionsViewModel _display;
		private readonly AnimatedEngineOptionsViewModel _animation;
		private int _closeRequests;

		/// <summary>
		/// Opens the dialog as App does in the animated mode.
		/// </summary>
		public OptionsTests()
		{
			_config = new ZwerchfellConfig(_path);
			_engine = new AnimatedEngine(_config, _timer);
			_animated = new AnimatedEngineViewModel(new Resolver(_config, _engine, _confirmation), _engine);
			_main.ActiveViewModel = _animated;
			// The pages come from the main view model, which chooses them by the active mode; Init
			// then loads each one.
			_dialog.OptionPages = _main.OptionPages;
			_dialog.RequestClose += (sender, e) => _closeRequests++;
			_dialog.Init();
			// In the animated mode, Animation is the first page and Display the second.
			_animation = (AnimatedEngineOptionsViewModel)_dialog.OptionPages[0];
			_display = (ZwerchfellOptionsViewModel)_dialog.OptionPages[1];
		}

		[Fact]
		public void PagesFollowTheMode()
		{
			Assert.Equal(new[] { "Animation", "Display" }, _dialog.OptionPages.Select(p => p.Header));

			ExternalEngine external = new ExternalEngine(_config, new TestStateProvider());
			_main.ActiveViewModel = new ExternalEngineViewModel(new Resolver(_config, external, _confirmation), external);
			// Switching to the external mode drops the Animation page.
			Assert.Equal(new[] { "Display" }, _main.OptionPages.Select(p => p.Header));
		}

		[Fact]
		public void OkAppliesEveryPageAndCloses()
		{
			_display.StrokeThickness = 9;
			// Edits the copy of the selected profile, Calm; Ok copies it into the config.
			_animation.Inhale = 1000;

			_dialog.OkCommand.Execute(null);

			Assert.Equal(9, _config.StrokeThickness);
			Assert.Equal(1000, _config.CurrentProfile.Inhale);
			Assert.Equal(1, _closeRequests);
		}

		[Fact]
		public void ApplyAppliesAndStaysOpenCancelClosesAndAppliesNothing()
		{
			_display.StrokeThickness = 9;
			_dialog.ApplyCommand.Execute(null);
			Assert.Equal(9, _config.StrokeThickness);
			Assert.Equal(0, _closeRequests);

			// Cancel discards the 2 left on the page, so the config keeps the applied 9.
			_display.StrokeThickness = 2;
			_dialog.CancelCommand.Execute(null);
			Assert.Equal(9, _config.StrokeThickness);
			Assert.Equal(1, _closeRequests);
		}

		[Fact]
		public void NegativeValuesMakeTheirPageInvalidAndNothingIsApplied()
		{
			_display.StrokeThickness = -1;
			Assert.Equal("Must not be less than zero", _display["StrokeThickness"]);
			Assert.False(_display.IsValid);
			// While the Display page is invalid, neither command applies anything, and Ok does not
			// close.
			_dialog.ApplyCommand.Execute(null);
			_dialog.OkCommand.Execute(null);
			Assert.Equal(4, _config.StrokeThickness);
			Assert.Equal(0, _closeRequests);

			_display.StrokeThickness = 0;
			Assert.Null(_display["StrokeThickness"]);
			// A valid Display page is not enough: the negative Pause on the Animation page blocks
			// both pages, so StrokeThickness stays 4 although 0 was entered.
			_animation.Pause = -1;
			Assert.Equal("Must not be less than zero", _animation["Pause"]);
			// Inhale has no error for its column, yet the page stays invalid because IsValid
			// covers every length.
			Assert.Null(_animation["Inhale"]);
			Assert.False(_animation.IsValid);
			_dialog.OkCommand.Execute(null);
			Assert.Equal(4, _config.StrokeThickness);
			Assert.Equal(2000, _config.CurrentProfile.Pause);
		}

		[Fact]
		public void LineWidthReachesTheShape()
		{
			// The animated view model's active view model is the shape, which should pick up the
			// applied line width.
			ZwerchfellViewModel shape = (ZwerchfellViewModel)_animated.ActiveViewModel;
			List<string> changed = new List<string>();
			shape.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

			_display.StrokeThickness = 9;
			_dialog.OkCommand.Execute(null);

			Assert.Equal(9, shape.StrokeThickness);
			Assert.Contains("StrokeThickness", changed);
		}

		[Fact]
		public void NewAndEditedProfilesAreSavedAndTheSelectedOneRuns()
		{
			_animation.NewCommand.Execute(null);
			_animation.NewCommand.Execute(null);
			// The two new profiles take the first free numbers, 1 and 2, and the second one is
			// selected.
			Assert.Equal("Profile 2", _animation.SelectedProfile.Name);
			_animation.Inhale = 1000;
			_animation.Exhale = 1000;
			_animation.SelectedProfile = _animation.Profiles.First(p => p.Name == "Quick");
			_animation.Exhale = 2500;
			_animation.SelectedProfile = _animation.Profiles.First(p => p.Name == "Profile 2");
			// Nothing reaches the config before Ok, so it still holds its two shipped profiles.
			Assert.Equal(0, _config.Profiles.Count - 2);

			_dialog.OkCommand.Execute(null);

			ZwerchfellConfig nextStart = new ZwerchfellConfig(_path);
			Assert.Equal(new[] { "Calm", "Quick", "Profile 1", "Profile 2" }, nextStart.Profiles.Cast<ProfileElement>().Select(p => p.Name));
			Assert.Equal(2500, nextStart.Profiles["Quick"].Exhale);
			Assert.Equal("Profile 2", nextStart.CurrentProfile.Name);
			Assert.Equal(1000, nextStart.CurrentProfile.Inhale);
			_timer.AdvanceMilliseconds(500);
			_engine.Tick();
			// The engine restarted on Profile 2 when it was applied, so 500 ms into its 1000 ms
			// inhale gives 0.5.
			Assert.Equal(0.5, _engine.State, 6);
		}

		[Fact]
		public void DeleteRemovesTheProfileOnlyWhenConfirmed()
		{
			// The first request is refused, so both profiles remain, but the question and title
			// are still recorded.
			_animation.DeleteCommand.Execute(null);
			Assert.Equal("Are you sure you want to delete this profile?", _confirmation.Question);
			Assert.Equal("Confirm", _confirmation.Title);
			Assert.Equal(2, _animation.Profiles.Count);

			_confirmation.Answer = true;
			_animation.DeleteCommand.Execute(null);
			// Calm, the selected profile, is deleted, and the first remaining profile becomes the
			// selection.
			Assert.Equal(new[] { "Quick" }, _animation.Profiles.Select(p => p.Name));
			Assert.Equal("Quick", _animation.SelectedProfile.Name);

			_dialog.OkCommand.Execute(null);
			ZwerchfellConfig nextStart = new ZwerchfellConfig(_path);
			Assert.Equal(new[] { "Quick" }, nextStart.Profiles.Cast<ProfileElement>().Select(p => p.Name));
			// Quick becomes current because it is the selected profile when Ok runs.
			Assert.Equal("Quick", nextStart.CurrentProfile.Name);
		}
	}
}
