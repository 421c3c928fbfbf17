/*
 * One breathing profile entry of the settings file. Its name is the key by which ProfileCollection
 * finds it, and its three lengths drive AnimatedEngine's cycle and the Animation options page.
 * Each property reads and writes the base indexer under its attribute name.
 */
using System.Configuration;

namespace Zwerchfell.Config
{
    /// <summary>
    /// One breathing profile of the settings file; the lengths are in milliseconds.
    /// </summary>
    public class ProfileElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsKey = true, IsRequired = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        /// <summary>
        /// No default value is given, so an unset length reads as 0. That is how a profile made by
        /// the options page starts.
        /// </summary>
        [ConfigurationProperty("inhale")]
        public int Inhale
        {
            get { return (int)this["inhale"]; }
            set { this["inhale"] = value; }
        }

        [ConfigurationProperty("exhale")]
        public int Exhale
        {
            get { return (int)this["exhale"]; }
            set { this["exhale"] = value; }
        }

        [ConfigurationProperty("pause")]
        public int Pause
        {
            get { return (int)this["pause"]; }
            set { this["pause"] = value; }
        }
    }
}
