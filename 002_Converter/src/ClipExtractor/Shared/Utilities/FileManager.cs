using System.Drawing;
using System.IO;
using System.Reflection;

namespace ClipExtractor.Shared.Utilities {
    public static class FileManager {
        private const string UNSAFE_CHARACTERS = "\\/:*?\"<>|";

        /// <summary>
        /// The image embedded in the program under the name, or null.
        /// </summary>
        public static Image GetResourceIcon(string name) {
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
            return stream != null ? Image.FromStream(stream) : null;
        }

        /// <summary>
        /// The name with each character a file name may not hold replaced by "_".
        /// </summary>
        public static string MakeFileNameSafe(string name) {
            if (name == null) {
                return null;
            }
            foreach (char c in UNSAFE_CHARACTERS) {
                name = name.Replace(c, '_');
            }
            return name.Trim();
        }

        /// <summary>
        /// The folder of the path, or an empty string when it has none.
        /// </summary>
        public static string GetFileFolder(string path) {
            return Path.GetDirectoryName(path) ?? string.Empty;
        }

        public static string GetFileNameWithoutFolderNorExtension(string path) {
            return Path.GetFileNameWithoutExtension(path);
        }
    }
}
