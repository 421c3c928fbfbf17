/*
 * Layout measurements: available width and height are the only settable inputs, while margin,
 * inner, top, contracted, expanded and full sizes are read-only.
 */
namespace Zwerchfell.Models
{
    public interface IZwerchfellBounds
    {
        double ControlRatio { get; }

        double AvailableWidth { get; set; }

        double AvailableHeight { get; set; }

        bool AdjustByHeight { get; }

        double Margin { get; }

        double InnerWidth { get; }

        double InnerHeight { get; }

        double TopWidth { get; }

        double ContractedWidth { get; }

        double ExpandedWidth { get; }

        double FullHeight { get; }
    }
}
