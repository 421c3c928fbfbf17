/*
 * Extends IConfig with a read-only Language string, so implementers also raise
 * ConfigurationChanged.
 */
namespace Zwerchfell.Config
{
    public interface IAppConfig : IConfig
    {
        string Language { get; }
    }
}
