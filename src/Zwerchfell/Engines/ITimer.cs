/*
 * Exposes a single read-only long Ticks value and nothing else.
 */
namespace Zwerchfell.Engines
{
    public interface ITimer
    {
        long Ticks { get; }
    }
}
