/*
 * Six WPF Point values: four corners and left and right control points, plus a parameterless
 * Recalculate method.
 */
using System.Windows;

namespace Zwerchfell.Models
{
    public interface IZwerchfellPoints
    {
        Point TopLeft { get; }

        Point TopRight { get; }

        Point BottomLeft { get; }

        Point BottomRight { get; }

        Point CtrlLeft { get; }

        Point CtrlRight { get; }

        void Recalculate();
    }
}
