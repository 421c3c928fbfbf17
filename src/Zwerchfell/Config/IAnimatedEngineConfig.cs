/*
 * Extends IConfig with a profile collection, a settable current profile and a
 * CurrentProfileChanged event carrying ProfileEventArgs.
 */
using System;

namespace Zwerchfell.Config
{
    public interface IAnimatedEngineConfig : IConfig
    {
        event EventHandler<ProfileEventArgs> CurrentProfileChanged;

        ProfileCollection Profiles { get; }

        ProfileElement CurrentProfile { get; set; }
    }
}
