/*
 * Keeps client settings in one XML document that is loaded lazily from disk and shared by every
 * reader. ConfigFile.Element walks a path of elements below the root, creating any that are
 * missing. Changes stay in memory until Save writes the whole document. EntityList reads the
 * contact list's TopMost flag once, when its singleton is built, and writes it back on SaveConfig.
 * ContactSettingConfig reads the default category on every get and saves the file on every set.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace PELDEBEX.Client.Config
{
    /// <summary>
    /// The client's own settings: one XML file, by default PELDEBEX/config.xml in the user's
    /// application-data folder.
    /// </summary>
    public static class ConfigFile
    {
        private static string _path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PELDEBEX", "config.xml");
        private static XDocument _document;

        public static string Path
        {
            get => _path;
            set
            {
                _path = value;
                // Dropping the document makes the next Element call load from the new path, and
                // unsaved changes to the old document are lost.
                _document = null;
            }
        }

        /// <summary>The element at that path below the root, created when missing.</summary>
        internal static XElement Element(params string[] names)
        {
            if (_document == null)
            {
                // A missing file starts an empty Config document; only Save creates the file.
                // Malformed XML in an existing file throws here.
                _document = File.Exists(_path) ? XDocument.Load(_path) : new XDocument(new XElement("Config"));
            }
            XElement element = _document.Root;
            foreach (string name in names)
            {
                XElement child = element.Element(name);
                if (child == null)
                {
                    // Missing elements are added even on a read, so the in-memory document grows.
                    // They reach disk only at the next Save.
                    element.Add(child = new XElement(name));
                }
                element = child;
            }
            return element;
        }

        internal static void Save()
        {
            // Creates the folder first because the default folder may not exist yet. Save needs an
            // earlier Element call, since the document is loaded only there.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(_path)));
            _document.Save(_path);
        }
    }

    public class EntityList
    {
        private static EntityList _instance;
        /// <summary>
        /// Read once, when the singleton is first built; a missing element or attribute means
        /// false. Later edits to the file do not reach this copy.
        /// </summary>
        private readonly EntityListConfig _contact = new EntityListConfig { TopMost = (bool?)ConfigFile.Element("EntityList", "Contact").Attribute("TopMost") ?? false };

        private EntityList()
        {
        }

        public static EntityListConfig Contact => InstanceOf()._contact;

        /// <summary>
        /// The singleton is created on first use, and the config is read at that moment.
        /// </summary>
        public static EntityList InstanceOf() => _instance ?? (_instance = new EntityList());

        public void SaveConfig()
        {
            // Writes the in-memory flag into the shared document and then saves the whole file,
            // including any other pending changes.
            ConfigFile.Element("EntityList", "Contact").SetAttributeValue("TopMost", _contact.TopMost);
            ConfigFile.Save();
        }
    }

    public class EntityListConfig
    {
        public bool TopMost { get; set; }
    }

    public class ContactSettingConfig
    {
        private static readonly ContactSettingConfig _instance = new ContactSettingConfig();

        private ContactSettingConfig()
        {
        }

        public static ContactSettingConfig InstanceOf() => _instance;

        /// <summary>The category new contacts get; Guid.Empty for none. Setting it saves the file.</summary>
        public Guid DefaultCategoryId
        {
            // Read from the document on each get. A value that is not a Guid makes the cast throw.
            get => (Guid?)ConfigFile.Element("ContactSetting").Attribute("DefaultCategoryId") ?? Guid.Empty;
            set
            {
                ConfigFile.Element("ContactSetting").SetAttributeValue("DefaultCategoryId", value);
                ConfigFile.Save();
            }
        }
    }
}
