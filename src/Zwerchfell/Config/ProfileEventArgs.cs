/*
 * Carries the new current profile, which may be null, to CurrentProfileChanged handlers such as
 * AnimatedEngine.
 */
using System;

namespace Zwerchfell.Config
{
    public class ProfileEventArgs : EventArgs
    {
        public ProfileElement Profile { get; set; }

        public ProfileEventArgs(ProfileElement profile)
        {
            Profile = profile;
        }
    }
}
