/*
 * Carries an engine's state, from 0 to 1, and its message to StateChanged handlers. Both engines
 * create a new instance on each Tick.
 */
using System;

namespace Zwerchfell.Engines
{
    public class StateChangeEventArgs : EventArgs
    {
        public double NewState { get; set; }

        public string NewStateMessage { get; set; }

        public StateChangeEventArgs(double newState, string newStateMessage)
        {
            NewState = newState;
            NewStateMessage = newStateMessage;
        }
    }
}
