using System;
using System.Configuration;

namespace Zwerchfell.Config
{
    /// <summary>
    /// Reads the zwerchfell section of the program's config file and saves what the options change.
    /// One instance serves all four interfaces.
    /// </summary>
    public class ZwerchfellConfig : IZwerchfellViewConfig, IAppConfig, IAnimatedEngineConfig, IExternalEngineConfig
    {
        private readonly Configuration _configuration;
        private readonly ZwerchfellSection _section;

        public event EventHandler ConfigurationChanged;
        public event EventHandler<ProfileEventArgs> CurrentProfileChanged;

        /// <summary>
        /// Uses Zwerchfell.exe.config beside the program.
        /// </summary>
        public ZwerchfellConfig()
            : this(typeof(ZwerchfellConfig).Assembly.Location + ".config")
        {
        }

        /// <summary>
        /// Uses the given config file of the same form.
        /// </summary>
        public ZwerchfellConfig(string configFile)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = configFile;
            _configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            _section = (ZwerchfellSection)_configuration.GetSection("zwerchfell");
        }

        public string Language
        {
            get { return _section.Language; }
        }

        public double MarginRatio
        {
            get { return _section.MarginRatio; }
        }

        public double SizeRatio
        {
            get { return _section.SizeRatio; }
        }

        public double ContractionRatio
        {
            get { return _section.ContractionRatio; }
        }

        public double ExpansionRatio
        {
            get { return _section.ExpansionRatio; }
        }

        public double ControlRatio
        {
            get { return _section.ControlRatio; }
        }

        public int StrokeThickness
        {
            get { return _section.StrokeThickness; }
            set
            {
                _section.StrokeThickness = value;
                _configuration.Save(ConfigurationSaveMode.Full);
                if (ConfigurationChanged != null)
                    ConfigurationChanged(this, EventArgs.Empty);
            }
        }

        public int LowerBound
        {
            get { return _section.LowerBound; }
        }

        public int UpperBound
        {
            get { return _section.UpperBound; }
        }

        public ProfileCollection Profiles
        {
            get { return _section.Profiles; }
        }

        /// <summary>
        /// The profile named in the settings; null when none has that name. Setting it saves the
        /// profiles too.
        /// </summary>
        public ProfileElement CurrentProfile
        {
            get { return Profiles[_section.CurrentProfile]; }
            set
            {
                _section.CurrentProfile = value != null ? value.Name : "";
                _configuration.Save(ConfigurationSaveMode.Full);
                if (CurrentProfileChanged != null)
                    CurrentProfileChanged(this, new ProfileEventArgs(value));
            }
        }
    }
}
