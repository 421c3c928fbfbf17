/*
 * Turns readings from an external state provider into a state between 0 and 1. Reset resets the
 * provider and reloads the bounds from the config. ApplyLowerBound and ApplyUpperBound replace a
 * bound with the present reading until the next Reset. Each Tick normalises the reading against
 * the bounds, picks the message by comparing with the previous state, and raises StateChanged.
 */
using System;
using Zwerchfell.Config;
using Zwerchfell.Properties;

namespace Zwerchfell.Engines
{
    /// <summary>
    /// Maps the external reading from [lower bound, upper bound] onto State 0..1.
    /// </summary>
    public class ExternalEngine : IExternalEngine
    {
        private readonly IExternalEngineConfig _config;
        private readonly IExternalStateProvider _provider;
        /// <summary>
        /// Working copies of the bounds; the Apply methods change only these, never the config.
        /// </summary>
        private int _lowerBound;
        private int _upperBound;
        private double _state;
        private string _stateMessage;

        public event EventHandler<StateChangeEventArgs> StateChanged;

        public ExternalEngine(IExternalEngineConfig config, IExternalStateProvider provider)
        {
            _config = config;
            _provider = provider;
            Reset();
        }

        public double State
        {
            get { return _state; }
        }

        public string StateMessage
        {
            get { return _stateMessage; }
        }

        /// <summary>
        /// State is clamped to 0..1; equal bounds give 0. The message says Inhale while State rises
        /// and Exhale while it falls.
        /// </summary>
        public void Tick()
        {
            int reading = _provider.GetCurrentState();
            double state = 0;
            if (_upperBound != _lowerBound)
                state = Math.Max(0, Math.Min(1, (double)(reading - _lowerBound) / (_upperBound - _lowerBound)));

            // An unchanged state keeps the previous message, so a held position still shows the
            // last direction.
            if (state > _state)
                _stateMessage = Resources.Inhale;
            else if (state < _state)
                _stateMessage = Resources.Exhale;
            _state = state;

            if (StateChanged != null)
                StateChanged(this, new StateChangeEventArgs(_state, _stateMessage));
        }

        public void Reset()
        {
            _provider.Reset();
            _lowerBound = _config.LowerBound;
            _upperBound = _config.UpperBound;
            _state = 0;
            // Starting with Inhale means the message is set even when the first Tick leaves the
            // state at 0.
            _stateMessage = Resources.Inhale;
        }

        public void ApplyLowerBound()
        {
            // Takes effect on the next Tick. Reset restores the config value.
            _lowerBound = _provider.GetCurrentState();
        }

        public void ApplyUpperBound()
        {
            _upperBound = _provider.GetCurrentState();
        }
    }
}
