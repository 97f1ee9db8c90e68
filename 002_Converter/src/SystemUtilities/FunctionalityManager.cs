using System;
using System.Configuration;

namespace Converter.SystemUtilities {
    /// <summary>
    /// The functionality App.config turns off.
    /// </summary>
    public class FunctionalityManager {
        private static FunctionalityManager current = new FunctionalityManager();

        private FunctionalityManager() {
        }

        public static FunctionalityManager Current {
            get {
                return current;
            }
        }

        /// <summary>
        /// The names of the ribbon tabs to remove ("excludedTabs", comma-separated).
        /// </summary>
        public string[] ExcludedTabs {
            get {
                string tabs = ConfigurationManager.AppSettings["excludedTabs"] ?? string.Empty;
                string[] names = tabs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < names.Length; i++) {
                    names[i] = names[i].Trim();
                }
                return names;
            }
        }
    }
}
