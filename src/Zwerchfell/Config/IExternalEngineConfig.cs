/*
 * Read-only pair of integer bounds; it does not extend IConfig, so it exposes no change event.
 */
namespace Zwerchfell.Config
{
    public interface IExternalEngineConfig
    {
        int LowerBound { get; }

        int UpperBound { get; }
    }
}
