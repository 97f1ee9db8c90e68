using System.Configuration;
using System.Diagnostics;

namespace ClipExtractor.Business.Tools {
    /// <summary>
    /// Opens the links App.config names.
    /// </summary>
    public static class LinksMaster {
        public enum LinkTypes {
            SuggestYourWebsite
        }

        public static void OpenLink(LinkTypes linkType) {
            try {
                switch (linkType) {
                    case LinkTypes.SuggestYourWebsite:
                        Process.Start(ConfigurationManager.AppSettings["suggestYourWebsiteLink"]);
                        break;
                }
            } catch {
                //could not open the URL, as the Upgrade tab
            }
        }
    }
}
