/*
 * Checks the main window view model's maximize toggle and Escape handling through its events.
 * Maximizing asks to hold off the screensaver and restoring asks to allow it again. Escape first
 * restores a maximized window and closes only on a second press.
 */
using System.Collections.Generic;
using Xunit;
using Zwerchfell.ViewModels;

namespace Zwerchfell.Tests
{
	public class MainWindowViewModelTests
	{
		private readonly MainWindowViewModel _main = new MainWindowViewModel();
		/// <summary>
		/// One entry per RequestToggleScreensaver, recording its Value in order.
		/// </summary>
		private readonly List<bool> _screensaverHeldOff = new List<bool>();
		private int _closeRequests;

		public MainWindowViewModelTests()
		{
			_main.RequestToggleScreensaver += (sender, e) => _screensaverHeldOff.Add(e.Value);
			_main.RequestClose += (sender, e) => _closeRequests++;
		}

		[Fact]
		public void FullscreenHoldsOffTheScreensaverOnlyWhileMaximized()
		{
			_main.ToggleMaximizeCommand.Execute(null);
			Assert.True(_main.IsMaximized);
			_main.ToggleMaximizeCommand.Execute(null);

			Assert.False(_main.IsMaximized);
			Assert.Equal(new[] { true, false }, _screensaverHeldOff);
		}

		[Fact]
		public void EscapeRestoresAMaximizedWindowBeforeItCloses()
		{
			_main.ToggleMaximizeCommand.Execute(null);

			_main.EscapeCommand.Execute(null);
			Assert.False(_main.IsMaximized);
			Assert.Equal(new[] { true, false }, _screensaverHeldOff);
			Assert.Equal(0, _closeRequests);

			_main.EscapeCommand.Execute(null);
			Assert.Equal(1, _closeRequests);
		}
	}
}
