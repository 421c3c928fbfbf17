/*
 * Base configuration contract with a single plain ConfigurationChanged event, inherited by several
 * config interfaces here.
 */
using System;

namespace Zwerchfell.Config
{
    public interface IConfig
    {
        event EventHandler ConfigurationChanged;
    }
}
