using System;
using System.IO;
using System.Xml;

namespace KeywordAnalyzer
{
    /// <summary>
    /// Keeps settings in one XML file per application under the application-data folder, the
    /// user's own or, with allUsers, the one shared by all users. Keys may be any text, such as
    /// Base64, so section and key are stored as attribute values:
    /// &lt;settings&gt;&lt;setting section="..." key="..." value="..." /&gt;&lt;/settings&gt;
    /// </summary>
    public class XMLSettings
    {
        private Environment.SpecialFolder m_folder;

        public XMLSettings(bool allUsers)
        {
            m_folder = allUsers ? Environment.SpecialFolder.CommonApplicationData : Environment.SpecialFolder.ApplicationData;
        }

        /// <summary>
        /// A missing file or key gives defaultValue.
        /// </summary>
        public string GetSetting(string app, string section, string key, string defaultValue)
        {
            XmlDocument doc = Load(app);
            XmlElement setting = Find(doc, section, key);
            return setting != null ? setting.GetAttribute("value") : defaultValue;
        }

        public void SaveSetting(string app, string section, string key, string value)
        {
            XmlDocument doc = Load(app);
            XmlElement setting = Find(doc, section, key);
            if (setting == null)
            {
                setting = doc.CreateElement("setting");
                setting.SetAttribute("section", section);
                setting.SetAttribute("key", key);
                doc.DocumentElement.AppendChild(setting);
            }
            setting.SetAttribute("value", value);
            string path = GetPath(app);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            doc.Save(path);
        }

        private string GetPath(string app)
        {
            return Path.Combine(Environment.GetFolderPath(m_folder), app, "settings.xml");
        }

        private XmlDocument Load(string app)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            string path = GetPath(app);
            if (File.Exists(path))
            {
                doc.Load(path);
            }
            else
            {
                doc.AppendChild(doc.CreateElement("settings"));
            }
            return doc;
        }

        private static XmlElement Find(XmlDocument doc, string section, string key)
        {
            foreach (XmlElement setting in doc.DocumentElement.ChildNodes)
            {
                if (setting.GetAttribute("section") == section && setting.GetAttribute("key") == key)
                {
                    return setting;
                }
            }
            return null;
        }
    }
}
