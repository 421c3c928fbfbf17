/*
 * Supplies an integer current state and can be reset; it does not extend IEngine.
 */
namespace Zwerchfell.Engines
{
    public interface IExternalStateProvider
    {

        void Reset();


        int GetCurrentState();
    }

}
