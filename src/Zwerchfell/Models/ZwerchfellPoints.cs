/*
 * Computes the corner and control points of the shape from the shared bounds, in coordinates of
 * the whole available area. The points are cached and change only when Recalculate runs, which
 * must follow the bounds receiving both available dimensions. Top corners are TopWidth apart and
 * bottom corners ContractedWidth apart, both centred horizontally in the inner area. Each control
 * point shares the X of its bottom corner.
 */
using System.Windows;
using Zwerchfell.Config;

namespace Zwerchfell.Models
{
    public class ZwerchfellPoints : IZwerchfellPoints
    {
        private IZwerchfellBounds _bounds;
        private Point _topLeft;
        private Point _topRight;
        private Point _bottomLeft;
        private Point _bottomRight;
        private Point _ctrlLeft;
        private Point _ctrlRight;

        public ZwerchfellPoints(IZwerchfellBounds bounds)
        {
            _bounds = bounds;
        }

        public Point TopLeft
        {
            get { return _topLeft; }
        }

        public Point TopRight
        {
            get { return _topRight; }
        }

        public Point BottomLeft
        {
            get { return _bottomLeft; }
        }

        public Point BottomRight
        {
            get { return _bottomRight; }
        }

        public Point CtrlLeft
        {
            get { return _ctrlLeft; }
        }

        public Point CtrlRight
        {
            get { return _ctrlRight; }
        }

        public void Recalculate() 
	{
            // When height limits the shape, it spans the inner height from 0 to InnerHeight, so no
            // vertical centring is needed.
            if (_bounds.AdjustByHeight)
            {
                _topLeft = new Point(_bounds.InnerWidth / 2 - _bounds.TopWidth / 2, 0);
                _topRight = new Point(_bounds.InnerWidth / 2 + _bounds.TopWidth / 2, 0);
                _bottomLeft = new Point(
                    _bounds.InnerWidth / 2 - _bounds.ContractedWidth / 2,
                    _bounds.InnerHeight);
                _bottomRight = new Point(
                    _bounds.InnerWidth / 2 + _bounds.ContractedWidth / 2,
                    _bounds.InnerHeight);
                // ControlRatio places the control points down the shape. For example, 0.5 with an
                // inner height of 270 puts them at 135.
                var ctrlY = _bounds.InnerHeight * _bounds.ControlRatio;
                _ctrlLeft = new Point(_bottomLeft.X, ctrlY);
                _ctrlRight = new Point(_bottomRight.X, ctrlY);
            }
            else
            {
                // When width limits the shape, FullHeight is centred vertically. An inner height
                // of 300 with a full height of 200 puts the top at 50 and the bottom at 250.
                var bottomY = _bounds.InnerHeight / 2 + _bounds.FullHeight / 2;
                _bottomLeft = new Point(
                    _bounds.InnerWidth / 2 - _bounds.ContractedWidth / 2,
                    bottomY);
                _bottomRight = new Point(
                    _bounds.InnerWidth / 2 + _bounds.ContractedWidth / 2,
                    bottomY);
                var topY = _bounds.InnerHeight / 2 - _bounds.FullHeight / 2;
                _topLeft = new Point(_bounds.InnerWidth / 2 - _bounds.TopWidth / 2, topY);
                _topRight = new Point(_bounds.InnerWidth / 2 + _bounds.TopWidth / 2, topY);
                var ctrlY = topY + _bounds.FullHeight * _bounds.ControlRatio;
                _ctrlLeft = new Point(_bottomLeft.X, ctrlY);
                _ctrlRight = new Point(_bottomRight.X, ctrlY);
            }
            // Points are computed within the inner area, so each one shifts by Margin on both
            // axes. Point is a struct, and calling Offset on these fields changes the stored
            // values themselves.
            _topLeft.Offset(_bounds.Margin, _bounds.Margin);
            _topRight.Offset(_bounds.Margin, _bounds.Margin);
            _bottomLeft.Offset(_bounds.Margin, _bounds.Margin);
            _bottomRight.Offset(_bounds.Margin, _bounds.Margin);
            _ctrlLeft.Offset(_bounds.Margin, _bounds.Margin);
            _ctrlRight.Offset(_bounds.Margin, _bounds.Margin);
        }
    }
}
