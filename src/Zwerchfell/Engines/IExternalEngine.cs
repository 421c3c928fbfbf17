/*
 * Resettable engine that adds two parameterless calls, one applying the lower bound and one the
 * upper.
 */
namespace Zwerchfell.Engines
{
    public interface IExternalEngine : IResettableEngine
    {
        void ApplyLowerBound();

        void ApplyUpperBound();
    }

}
