/*
 * Derives the layout sizes of the drawn shape from the available area and the ratios in the view
 * config. Setting AvailableWidth or AvailableHeight stores the value and at once recomputes every
 * derived field, so the getters only return cached results. While one dimension is still zero, the
 * results are based on that zero. ZwerchfellPoints reads these sizes to place its points, so both
 * dimensions should be set before the points are recalculated.
 */
using System;
using Zwerchfell.Config;

namespace Zwerchfell.Models
{
    public class ZwerchfellBounds : IZwerchfellBounds
    {
        private IZwerchfellViewConfig _config;

        private double _availableWidth;
        private double _availableHeight;

        private bool _adjustByHeight;
        private double _margin;
        private double _innerWidth;
        private double _innerHeight;
        private double _topWidth;
        private double _contractedWidth;
        private double _expandedWidth;
        private double _fullHeight;

        /// <summary>
        /// A null config throws NullReferenceException at the first check. SizeRatio and
        /// ExpansionRatio are divisors in Recalculate, and zero is refused for all three ratios
        /// checked here. MarginRatio and ControlRatio are not checked.
        /// </summary>
        public ZwerchfellBounds(IZwerchfellViewConfig config)
        {
            if (config.SizeRatio == 0)
            {
                throw new ArgumentException("SizeRatio cannot be 0");
            }
            if (config.ContractionRatio == 0)
            {
                throw new ArgumentException("ContractionRatio cannot be 0");
            }
            if (config.ExpansionRatio == 0)
            {
                throw new ArgumentException("ExpansionRatio cannot be 0");
            }
            _config = config;
        }

        public double ControlRatio
        {
            get { return _config.ControlRatio; }
        }

        public double AvailableWidth
        {
            get { return _availableWidth; }
            set
            {
                _availableWidth = value;
                Recalculate();
            }
        }

        public double AvailableHeight
        {
            get { return _availableHeight; }
            set
            {
                _availableHeight = value;
                Recalculate();
            }
        }

        public bool AdjustByHeight
        {
            get { return _adjustByHeight; }
        }

        public double Margin
        {
            get { return _margin; }
        }

        public double InnerWidth
        {
            get { return _innerWidth; }
        }

        public double InnerHeight
        {
            get { return _innerHeight; }
        }

        public double TopWidth
        {
            get { return _topWidth; }
        }

        public double ContractedWidth
        {
            get { return _contractedWidth; }
        }

        public double ExpandedWidth
        {
            get { return _expandedWidth; }
        }

        public double FullHeight
        {
            get { return _fullHeight; }
        }

        private void Recalculate()
        {
            // The margin is a fraction of the shorter side. For example, 400 by 300 with
            // MarginRatio 0.05 gives 15, leaving an inner area of 370 by 270.
            _margin = Math.Min(AvailableHeight, AvailableWidth) * _config.MarginRatio;
            _innerWidth = AvailableWidth - 2 * Margin;
            _innerHeight = AvailableHeight - 2 * Margin;

            // Height limits the shape when the width-based height would not fit.
            _adjustByHeight = InnerWidth * _config.SizeRatio > InnerHeight;

            // With SizeRatio 1, the 370 by 270 inner area gives 370 > 270, so height decides.
            // FullHeight is 270, and with ExpansionRatio 2 TopWidth is 270 / 1 / 2 = 135.
            if (AdjustByHeight)
            {
                _topWidth = InnerHeight / _config.SizeRatio / _config.ExpansionRatio;
                _fullHeight = InnerHeight;
            }
            else
            {
                // Width decides here: the widest extent equals InnerWidth, and FullHeight,
                // InnerWidth times SizeRatio, is known to fit within InnerHeight.
                _topWidth = InnerWidth / _config.ExpansionRatio;
                _fullHeight = InnerWidth * _config.SizeRatio;
            }

            // Because TopWidth was divided by ExpansionRatio, ExpandedWidth restores the full
            // width the limiting dimension allows. In the example above that is 135 * 2 = 270.
            _contractedWidth = TopWidth * _config.ContractionRatio;
            _expandedWidth = TopWidth * _config.ExpansionRatio;
        }
    }
}
