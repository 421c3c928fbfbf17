using System.IO;
using System.Windows;
using Xunit;
using Zwerchfell.Config;
using Zwerchfell.Engines;
using Zwerchfell.ViewModels;

namespace Zwerchfell.Tests
{
	/// <summary>
	/// The shape fits the window and follows the engine, on the shipped ratios: margin 0.05, size 1,
	/// contraction 0.6, expansion 1.2, control 0.5.
	/// </summary>
	public class ShapeTests
	{
		private readonly TestTimer _timer = new TestTimer();
		private readonly AnimatedEngine _engine;
		private readonly ZwerchfellViewModel _shape;

		public ShapeTests()
		{
			ZwerchfellConfig config = new ZwerchfellConfig(ShippedConfig.Copy());
			_engine = new AnimatedEngine(config, _timer);
			_shape = new Resolver(config, _engine, new TestConfirmation()).Resolve<ZwerchfellViewModel>();
		}

		[Fact]
		public void WideWindowFitsTheShapeToItsHeight()
		{
			// margin 30, inner 740 x 540: top 450 wide, bottom 270, full height 540
			_shape.SetBounds(800, 600);

			Assert.Equal(new Point(175, 30), _shape.TopLeft);
			Assert.Equal(new Point(625, 30), _shape.TopRight);
			Assert.Equal(new Point(265, 570), _shape.BottomLeft);
			Assert.Equal(new Point(535, 570), _shape.BottomRight);
			Assert.Equal(new Point(265, 300), _shape.CtrlLeft);
			Assert.Equal(new Point(535, 300), _shape.CtrlRight);
		}

		[Fact]
		public void TallWindowFitsTheShapeToItsWidthAndCentresIt()
		{
			// margin 15, inner 270 x 570: top 225 wide, bottom 135, full height 270 from y 150
			_shape.SetBounds(300, 600);

			Assert.Equal(new Point(37.5, 165), _shape.TopLeft);
			Assert.Equal(new Point(262.5, 165), _shape.TopRight);
			Assert.Equal(new Point(82.5, 435), _shape.BottomLeft);
			Assert.Equal(new Point(217.5, 435), _shape.BottomRight);
			Assert.Equal(new Point(82.5, 300), _shape.CtrlLeft);
		}

		[Fact]
		public void WideWindowFitsAFlatShapeToItsWidth()
		{
			// sizeRatio 0.5, inner 740 x 540: fully breathed in, the bottom is 740 wide, at y 30 + 270 + 185
			string path = ShippedConfig.Copy();
			File.WriteAllText(path, File.ReadAllText(path).Replace("sizeRatio=\"1\"", "sizeRatio=\"0.5\""));
			ZwerchfellConfig config = new ZwerchfellConfig(path);
			AnimatedEngine engine = new AnimatedEngine(config, _timer);
			ZwerchfellViewModel shape = new Resolver(config, engine, new TestConfirmation()).Resolve<ZwerchfellViewModel>();
			shape.SetBounds(800, 600);

			_timer.AdvanceMilliseconds(4000);
			engine.Tick();

			Assert.Equal(30, shape.BottomLeft.X, 6);
			Assert.Equal(770, shape.BottomRight.X, 6);
			Assert.Equal(485, shape.BottomLeft.Y, 6);
		}

		[Fact]
		public void EngineStateWidensTheBottomAndShowsTheMessage()
		{
			_shape.SetBounds(800, 600);

			// half of the Calm profile's 4000 ms inhale
			_timer.AdvanceMilliseconds(2000);
			_engine.Tick();

			Assert.Equal(new Point(197.5, 570), _shape.BottomLeft);
			Assert.Equal(new Point(602.5, 570), _shape.BottomRight);
			Assert.Equal(new Point(265, 435), _shape.CtrlLeft);
			Assert.Equal("Inhale", _shape.EngineMessage);
		}
	}
}
