/*
 * A process-wide singleton that, once its Form is assigned, disables every ribbon tab named in
 * FunctionalityManager's ExcludedTabs. It then activates the download tab, or the convert tab if
 * download is excluded. NoDownloader and NoConverter read that same exclusion list. Tab lookups go
 * through Form.ExistingTabs, so Form must be set before ApplyApplicationSettings runs.
 */
using System;
using System.Windows.Forms;

namespace Converter {
    /// <summary>
    /// Shows or hides the application's ribbon tabs according to the excluded functionality.
    /// </summary>
    public class ApplicationsManager {
        private const string DOWNLOAD_TAB_NAME = "ribbonTabDownload";
        private const string CONVERT_TAB_NAME = "ribbonTabConvert";

        /// <summary>
        /// Created eagerly with the type, and the private constructor leaves Current as the only
        /// instance.
        /// </summary>
        private static ApplicationsManager current = new ApplicationsManager();

        private FormMain form;

        private ApplicationsManager() {
        }

        public static ApplicationsManager Current {
            get {
                return current;
            }
        }

        /// <summary>
        /// Disables the excluded tabs and activates the first available one.
        /// </summary>
        public void ApplyApplicationSettings() {
            foreach (string tabName in SystemUtilities.FunctionalityManager.Current.ExcludedTabs) {
                Form.DisableTab(GetTabByName(tabName));
            }

            // When both tabs are excluded, neither branch runs and no tab is activated.
            if (!NoDownloader) {
                Form.ActivateTab(GetTabByName(DOWNLOAD_TAB_NAME));
            } else if (!NoConverter) {
                Form.ActivateTab(GetTabByName(CONVERT_TAB_NAME));
            }
        }

        public FormMain Form {
            get {
                return form;
            }
            set {
                form = value;
            }
        }

        public bool NoDownloader {
            get {
                return !TabIsActive(DOWNLOAD_TAB_NAME);
            }
        }

        public bool NoConverter {
            get {
                return !TabIsActive(CONVERT_TAB_NAME);
            }
        }

        /// <summary>
        /// Only the exclusion list is consulted, not the form, so this answers correctly even
        /// before Form is set.
        /// </summary>
        private bool TabIsActive(string tabName) {
            foreach (string excludedTab in SystemUtilities.FunctionalityManager.Current.ExcludedTabs) {
                if (excludedTab == tabName) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Linear search by name that returns null when no entry matches; callers pass that null on
        /// to DisableTab or ActivateTab unchecked.
        /// </summary>
        private RibbonTab GetTabByName(string tabName) {
            foreach (RibbonTabInfo tabInfo in Form.ExistingTabs) {
                if (tabName == tabInfo.Name) {
                    return tabInfo.Tab;
                }
            }

            return null;
        }
    }
}
