/*
 * Turns elapsed time into a breathing state for the current profile. The constructor takes the
 * profile from the config and subscribes to CurrentProfileChanged, so a new profile replaces
 * _profile and restarts the cycle. Each Tick measures milliseconds since the last Reset, places
 * them within one breath and raises StateChanged. State and StateMessage keep the last values
 * between ticks.
 */
using System;
using Zwerchfell.Config;
using Zwerchfell.Properties;

namespace Zwerchfell.Engines
{
    /// <summary>
    /// Breathes on the current profile: State rises from 0 to 1 over Inhale ms, falls back to 0
    /// over Exhale ms and stays 0 over Pause ms, then the breath starts again.
    /// </summary>
    public class AnimatedEngine : IResettableEngine
    {
        private readonly ITimer _timer;
        private ProfileElement _profile;
        /// <summary>
        /// Timer reading at the last Reset. It is treated as DateTime ticks, since Tick divides by
        /// TimeSpan.TicksPerMillisecond.
        /// </summary>
        private long _startTicks;
        private double _state;
        private string _stateMessage;

        public event EventHandler<StateChangeEventArgs> StateChanged;

        public AnimatedEngine(IAnimatedEngineConfig config, ITimer timer)
        {
            _timer = timer;
            _profile = config.CurrentProfile;
            config.CurrentProfileChanged += config_CurrentProfileChanged;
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
        /// Without a profile, or with lengths that are all 0, State stays 0.
        /// </summary>
        public void Tick()
        {
            ProfileElement profile = _profile;
            long elapsed = (_timer.Ticks - _startTicks) / TimeSpan.TicksPerMillisecond;
            int inhale = profile != null ? profile.Inhale : 0;
            int exhale = profile != null ? profile.Exhale : 0;
            int breath = profile != null ? inhale + exhale + profile.Pause : 0;
            // A zero breath skips the modulo, which would otherwise divide by zero. Example with
            // Calm (4000, 6000, 2000): the breath is 12000, so 13000 ms elapsed gives time 1000,
            // which is in the inhale, and State is 0.25.
            long time = breath > 0 ? elapsed % breath : 0;

            // With inhale 0 this branch never matches, since time is not negative. The next branch
            // matches only when exhale exceeds time minus inhale, so neither division divides by a
            // zero length.
            if (time < inhale)
            {
                _state = (double)time / inhale;
                _stateMessage = Resources.Inhale;
            }
            else if (time < inhale + exhale)
            {
                // Example with Calm at 7000 ms: 1 - 3000 / 6000 = 0.5.
                _state = 1 - (double)(time - inhale) / exhale;
                _stateMessage = Resources.Exhale;
            }
            else
            {
                _state = 0;
                _stateMessage = Resources.Pause;
            }

            if (StateChanged != null)
                StateChanged(this, new StateChangeEventArgs(_state, _stateMessage));
        }

        /// <summary>
        /// StateMessage is left as it was; the next Tick sets it.
        /// </summary>
        public void Reset()
        {
            _startTicks = _timer.Ticks;
            _state = 0;
        }

        /// <summary>
        /// Takes the new profile, which may be null, and restarts the breath from the present timer
        /// reading.
        /// </summary>
        private void config_CurrentProfileChanged(object sender, ProfileEventArgs e)
        {
            _profile = e.Profile;
            Reset();
        }
    }
}
