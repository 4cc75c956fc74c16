/*
 * Persists the group list as XML in Settings.xml under the current working directory using
 * XmlSerializer. Load returns an empty Settings when the file is absent, the deserialized object
 * when reading works, and null after writing any read or parse exception to the console. Save
 * ignores null and replaces any existing file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace QuickLaunch
{
    public class Settings
    {
        public static string GetSettingsFileName()
        {
            return Path.Combine(Directory.GetCurrentDirectory(), "Settings.xml");
        }

        public static Settings Load()
        {
            if(!File.Exists(GetSettingsFileName()))
            {
                return new Settings();
            }

            try
            {
                using (var rd = new StreamReader(GetSettingsFileName()))
                {
                    var xs = new XmlSerializer(typeof(Settings));

                    return xs.Deserialize(rd) as Settings;
                }
            }
            catch(Exception ex)
            {
                Console.Write(ex);
            }

            return null;
        }

        public static void Save(Settings value)
        {
            if(value==null)
            {
                return;
            }

            if(File.Exists(GetSettingsFileName()))
            {
                File.Delete(GetSettingsFileName());
            }

            using(var wr=new StreamWriter(GetSettingsFileName()))
            {
                var xs = new XmlSerializer(typeof(Settings));

                xs.Serialize(wr, value);
            }
        }

        /// <summary>
        /// Order matters: item Group values index into this list, and index 0 means the page of all
        /// groups.
        /// </summary>
        public List<Group> Groups = new List<Group>();
    }
}
