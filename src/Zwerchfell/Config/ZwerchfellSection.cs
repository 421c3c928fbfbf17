/*
 * Maps the attributes of the zwerchfell section onto typed properties, which ZwerchfellConfig
 * reads through. Each getter reads the base indexer under the attribute's name, so that string
 * must match the file exactly. Only StrokeThickness and CurrentProfile have setters; these are the
 * values ZwerchfellConfig writes back before it saves the file. Profiles is the nested collection
 * element that holds the named profiles.
 */
using System.Configuration;

namespace Zwerchfell.Config
{
    /// <summary>
    /// The zwerchfell section of Zwerchfell.exe.config.
    /// </summary>
    public class ZwerchfellSection : ConfigurationSection
    {
        [ConfigurationProperty("language")]
        public string Language
        {
            get { return (string)this["language"]; }
        }

        [ConfigurationProperty("marginRatio")]
        public double MarginRatio
        {
            get { return (double)this["marginRatio"]; }
        }

        [ConfigurationProperty("sizeRatio")]
        public double SizeRatio
        {
            get { return (double)this["sizeRatio"]; }
        }

        [ConfigurationProperty("contractionRatio")]
        public double ContractionRatio
        {
            get { return (double)this["contractionRatio"]; }
        }

        [ConfigurationProperty("expansionRatio")]
        public double ExpansionRatio
        {
            get { return (double)this["expansionRatio"]; }
        }

        [ConfigurationProperty("controlRatio")]
        public double ControlRatio
        {
            get { return (double)this["controlRatio"]; }
        }

        [ConfigurationProperty("strokeThickness")]
        public int StrokeThickness
        {
            get { return (int)this["strokeThickness"]; }
            set { this["strokeThickness"] = value; }
        }

        /// <summary>
        /// The bounds are read only when ExternalEngine resets. Its Apply methods override them for
        /// the session without writing here.
        /// </summary>
        [ConfigurationProperty("lowerBound")]
        public int LowerBound
        {
            get { return (int)this["lowerBound"]; }
        }

        [ConfigurationProperty("upperBound")]
        public int UpperBound
        {
            get { return (int)this["upperBound"]; }
        }

        /// <summary>
        /// Holds only a name. ZwerchfellConfig resolves it through Profiles, so a name that matches
        /// no profile yields no current profile. ZwerchfellConfig writes an empty string here when
        /// the current profile is cleared.
        /// </summary>
        [ConfigurationProperty("currentProfile")]
        public string CurrentProfile
        {
            get { return (string)this["currentProfile"]; }
            set { this["currentProfile"] = value; }
        }

        [ConfigurationProperty("profiles")]
        public ProfileCollection Profiles
        {
            get { return (ProfileCollection)this["profiles"]; }
        }
    }
}
