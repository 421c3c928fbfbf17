/*
 * Adds a parameterless Reset to IEngine; IExternalEngine builds on this contract.
 */
namespace Zwerchfell.Engines
{
    public interface IResettableEngine : IEngine
    {
        void Reset();
    }

}
