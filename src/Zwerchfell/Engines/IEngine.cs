/*
 * Engine contract: a double State, a text StateMessage, a parameterless Tick method and a
 * StateChanged event.
 */
using System;

namespace Zwerchfell.Engines
{

    public interface IEngine

    {

        double State { get; }

        void Tick();


        string StateMessage { get; }

        event EventHandler<StateChangeEventArgs> StateChanged;

    }

}
