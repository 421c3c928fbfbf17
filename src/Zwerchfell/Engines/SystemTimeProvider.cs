using System;

namespace Zwerchfell.Engines
{
    /// <summary>
    /// The system clock in DateTime ticks of 100 ns.
    /// </summary>
    public class SystemTimeProvider : ITimer
    {
        public long Ticks
        {
            get { return DateTime.UtcNow.Ticks; }
        }
    }
}
