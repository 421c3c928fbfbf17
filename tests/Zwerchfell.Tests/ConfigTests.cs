/*
 * Checks that ZwerchfellConfig reads the shipped settings and writes back stroke thickness and
 * current profile so that a new instance sees them. It also checks that both events are raised,
 * and that unknown or cleared profile names give no current profile. Each test gets its own path
 * from ShippedConfig.Copy(), because xUnit builds a new instance per test.
 */
using System.Linq;
using Xunit;
using Zwerchfell.Config;

namespace Zwerchfell.Tests
{
	public class ConfigTests
	{
		private readonly string _path = ShippedConfig.Copy();

		[Fact]
		public void ReadsTheShippedSettings()
		{
			ZwerchfellConfig config = new ZwerchfellConfig(_path);

			Assert.Equal("en-US", config.Language);
			Assert.Equal(0.05, config.MarginRatio);
			Assert.Equal(1, config.SizeRatio);
			Assert.True(config.ContractionRatio < config.ExpansionRatio);
			Assert.Equal(0.5, config.ControlRatio);
			Assert.Equal(4, config.StrokeThickness);
			Assert.Equal(0, config.LowerBound);
			Assert.Equal(1000, config.UpperBound);
			Assert.Equal(new[] { "Calm", "Quick" }, config.Profiles.Cast<ProfileElement>().Select(p => p.Name));
			Assert.Equal("Calm", config.CurrentProfile.Name);
			Assert.Equal(new[] { 4000, 6000, 2000 }, new[] { config.CurrentProfile.Inhale, config.CurrentProfile.Exhale, config.CurrentProfile.Pause });
		}

		[Fact]
		public void SavesLineWidthAndCurrentProfileAndAnnouncesThem()
		{
			ZwerchfellConfig config = new ZwerchfellConfig(_path);
			int changes = 0;
			ProfileElement announced = null;
			config.ConfigurationChanged += (sender, e) => changes++;
			config.CurrentProfileChanged += (sender, e) => announced = e.Profile;

			config.StrokeThickness = 7;
			config.CurrentProfile = config.Profiles["Quick"];

			// Only StrokeThickness raises ConfigurationChanged; the CurrentProfile setter raises
			// only CurrentProfileChanged, so the count is 1.
			Assert.Equal(1, changes);
			Assert.Equal("Quick", announced.Name);
			// A second instance rereads the file, which shows that both setters saved it.
			ZwerchfellConfig nextStart = new ZwerchfellConfig(_path);
			Assert.Equal(7, nextStart.StrokeThickness);
			Assert.Equal("Quick", nextStart.CurrentProfile.Name);
			Assert.Equal(2000, nextStart.CurrentProfile.Inhale);
		}

		[Fact]
		public void AnUnknownProfileNameIsNoCurrentProfile()
		{
			ZwerchfellConfig config = new ZwerchfellConfig(_path);

			Assert.Null(config.Profiles["Unknown"]);
			// Setting null writes an empty name, which finds no profile on reload.
			config.CurrentProfile = null;
			Assert.Null(new ZwerchfellConfig(_path).CurrentProfile);
		}
	}
}
