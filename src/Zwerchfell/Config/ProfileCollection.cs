using System.Configuration;

namespace Zwerchfell.Config
{
    /// <summary>
    /// The profiles of the settings file, found by name.
    /// </summary>
    public class ProfileCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Null when no profile has that name.
        /// </summary>
        public new ProfileElement this[string name]
        {
            get { return (ProfileElement)BaseGet(name); }
        }

        public void Add(ProfileElement profile)
        {
            BaseAdd(profile);
        }

        public void Clear()
        {
            BaseClear();
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new ProfileElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ProfileElement)element).Name;
        }
    }
}
