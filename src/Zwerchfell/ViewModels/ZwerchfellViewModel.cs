/*
 * Exposes the animated shape's points to the view as change-notifying properties. SetBounds pushes
 * a new size into the shared bounds and recalculates the shared points. It then copies the fixed
 * top corners and derives the moving bottom and control points from the engine's current state.
 * After that, each engine StateChanged event moves only those four points and updates
 * EngineMessage. Every setter raises PropertyChanged only when the value actually differs, so
 * unchanged values send no notification.
 */
using System.Windows;
using Evlevio.MVVM.WPF;
using Zwerchfell.Config;
using Zwerchfell.Engines;
using Zwerchfell.Models;

namespace Zwerchfell.ViewModels
{
    public class ZwerchfellViewModel : ConfigurableViewModel
    {
        private readonly IZwerchfellPoints _points;
        private readonly IEngine _engine;
        private readonly IZwerchfellBounds _bounds;
        private readonly IZwerchfellViewConfig _config;

        private Point _topLeft;
        private Point _topRight;

        private Point _bottomLeft;
        private Point _bottomRight;
        private Point _ctrlLeft;
        private Point _ctrlRight;

        private string _engineMessage;

        public Point TopLeft
        {
            get { return _topLeft; }
            set
            {
                if (_topLeft != value)
                {
                    _topLeft = value;
                    OnPropertyChanged("TopLeft");
                }
            }
        }

        public Point TopRight
        {
            get { return _topRight; }
            set
            {
                if (_topRight != value)
                {
                    _topRight = value;
                    OnPropertyChanged("TopRight");
                }
            }
        }

        public Point BottomLeft
        {
            get { return _bottomLeft; }
            set
            {
                if (_bottomLeft != value)
                {
                    _bottomLeft = value;
                    OnPropertyChanged("BottomLeft");
                }
            }
        }

        public Point BottomRight
        {
            get { return _bottomRight; }
            set
            {
                if (_bottomRight != value)
                {
                    _bottomRight = value;
                    OnPropertyChanged("BottomRight");
                }
            }
        }

        public Point CtrlLeft
        {
            get { return _ctrlLeft; }
            set
            {
                if (_ctrlLeft != value)
                {
                    _ctrlLeft = value;
                    OnPropertyChanged("CtrlLeft");
                }
            }
        }

        public Point CtrlRight
        {
            get { return _ctrlRight; }
            set
            {
                if (_ctrlRight != value)
                {
                    _ctrlRight = value;
                    OnPropertyChanged("CtrlRight");
                }
            }
        }

        public string EngineMessage
        {
            get { return _engineMessage; }
            private set
            {
                if (_engineMessage != value)
                {
                    _engineMessage = value;
                    OnPropertyChanged("EngineMessage");
                }
            }
        }

        public int StrokeThickness
        {
            get { return _config.StrokeThickness; }
        }

        public ZwerchfellViewModel(
            IDependencyResolver resolver,
            IZwerchfellPoints points,
            IEngine engine,
            IZwerchfellBounds bounds,
            IZwerchfellViewConfig config)
            : base(resolver)
        {
            _points = points;
            _engine = engine;
            _bounds = bounds;
            _config = config;

            // The options page is pulled through the resolver rather than injected. Because of its
            // singleton registration, every instance shares one options view model.
            OwnOptionPage = resolver.Resolve<ZwerchfellOptionsViewModel>();

            // Both subscriptions last for the object's lifetime. The config handler only
            // re-announces StrokeThickness, whose getter reads the config each time.
            engine.StateChanged += engine_StateChanged;
            config.ConfigurationChanged += (sender, e) => OnPropertyChanged("StrokeThickness");
        }

        /// <summary>
        /// Both sizes are set before the points recalculate, because each bounds setter recomputes
        /// the derived sizes on its own and the points read those sizes.
        /// </summary>
        public void SetBounds(int width, int height)
        {
            _bounds.AvailableWidth = width;
            _bounds.AvailableHeight = height;

            _points.Recalculate();

            // The top corners do not depend on engine state, so only SetBounds updates them.
            TopLeft = _points.TopLeft;
            TopRight = _points.TopRight;

            CalcAnimatedPoints(_engine.State);
        }

        private void CalcAnimatedPoints(double state)
        {
            // State scales the motion. At 0 the bottom corners stay ContractedWidth apart; at 1
            // each moves out by half the difference, ending ExpandedWidth apart. For example,
            // contracted 100 and expanded 270 give 85 per side.
            var diff = (_bounds.ExpandedWidth - _bounds.ContractedWidth) / 2;
            var mod = state * diff;
            // At state 1, the control points move down by their full distance to the bottom
            // corners, reaching the bottom line.
            var yMod = state * (_points.BottomLeft.Y - _points.CtrlLeft.Y);

            BottomLeft = new Point(_points.BottomLeft.X - mod, _points.BottomLeft.Y);
            BottomRight = new Point(_points.BottomRight.X + mod, _points.BottomRight.Y);
            CtrlLeft = new Point(_points.CtrlLeft.X, _points.CtrlLeft.Y + yMod);
            CtrlRight = new Point(_points.CtrlRight.X, _points.CtrlRight.Y + yMod);
        }

        /// <summary>
        /// Offsets are always applied to the cached base points, so repeated events do not
        /// accumulate movement.
        /// </summary>
        private void engine_StateChanged(object sender, StateChangeEventArgs e)
        {
            CalcAnimatedPoints(e.NewState);
            EngineMessage = e.NewStateMessage;
        }
    }
}
