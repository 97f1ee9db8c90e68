using System.Collections.Generic;
using System.Net;

namespace ClipExtractor.Shared.Data {
    /// <summary>
    /// What the finder knows of a supported site: which URLs are its, and how to read its pages.
    /// </summary>
    public class SiteSolution {
        private int id;
        private string solutionName;
        private string siteUrlRegEx;
        private bool extendedSolutionRequired = true;
        private List<string> requiredHtmlParameters = new List<string>();
        private List<Cookie> siteCookies = new List<Cookie>();

        /// <summary>
        /// The site's SolutionsManager.SourceSites value.
        /// </summary>
        public int Id {
            get { return id; }
            set { id = value; }
        }

        public string SolutionName {
            get { return solutionName; }
            set { solutionName = value; }
        }

        /// <summary>
        /// The pattern of the site's video page URLs.
        /// </summary>
        public string SiteUrlRegEx {
            get { return siteUrlRegEx; }
            set { siteUrlRegEx = value; }
        }

        public bool ExtendedSolutionRequired {
            get { return extendedSolutionRequired; }
            set { extendedSolutionRequired = value; }
        }

        /// <summary>
        /// Query parameters added to the page URL before it is read.
        /// </summary>
        public List<string> RequiredHtmlParameters {
            get { return requiredHtmlParameters; }
            set { requiredHtmlParameters = value; }
        }

        /// <summary>
        /// Cookies sent with the page request.
        /// </summary>
        public List<Cookie> SiteCookies {
            get { return siteCookies; }
            set { siteCookies = value; }
        }
    }
}
