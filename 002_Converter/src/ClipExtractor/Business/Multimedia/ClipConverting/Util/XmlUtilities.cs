/*
 * Loads and saves the user's DefaultSettings as XML in DefaultSettings.xml, in a folder named by
 * appName under the user's application-data folder. Both methods get the path from
 * GetSettingsPath, so they always use the same file.
 */
using System;
using System.Configuration;
using System.IO;
using System.Xml.Serialization;
using Converter;

namespace ClipExtractor.Business.Multimedia.ClipConverting.Util {
    /// <summary>
    /// Keeps the user's DefaultSettings as XML in the application-data folder.
    /// </summary>
    public static class XmlUtilities {
        /// <summary>
        /// The saved settings, or null when none were saved yet.
        /// </summary>
        public static DefaultSettings GetDefaultSettings() {
            string path = GetSettingsPath();
            if (!File.Exists(path)) {
                // Returns null instead of throwing when nothing has been saved, so callers must
                // handle null.
                return null;
            }
            using (FileStream stream = File.OpenRead(path)) {
                // A damaged or foreign file makes Deserialize throw InvalidOperationException.
                return (DefaultSettings)new XmlSerializer(typeof(DefaultSettings)).Deserialize(stream);
            }
        }

        public static void SaveDefaultSettings(DefaultSettings settings) {
            string path = GetSettingsPath();
            // The folder does not exist before the first save; CreateDirectory does nothing when
            // it is already there.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // File.Create overwrites an earlier file completely.
            using (FileStream stream = File.Create(path)) {
                new XmlSerializer(typeof(DefaultSettings)).Serialize(stream, settings);
            }
        }

        private static string GetSettingsPath() {
            // Without an appName setting, Path.Combine gets null and throws ArgumentNullException.
            return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                ConfigurationManager.AppSettings["appName"]), "DefaultSettings.xml");
        }
    }
}
