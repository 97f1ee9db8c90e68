/*
 * Turns a page URL into a Movie with a direct media link. FindByUrl normalises the URL and picks
 * the first SiteSolution whose SiteUrlRegEx matches. It fetches the page through GetPageContent
 * and passes the URL and HTML to a per-site IExtendedSiteSolution that GetWithExtendedSolution
 * chooses by solution Id. If no media URL comes back, WebFinder.Current is tried instead, in its
 * HQ or standard form depending on the HD flag. The accepted movie is stored in Result and
 * announced through MovieFound. A ResolutionSelector set on this instance is handed to each
 * per-site solution that implements IResolutionProvider.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using ClipExtractor.Business.SitesParsing;
using ClipExtractor.Shared.Data;
using MovieFinder.ExtendedSolutions;
using MovieFinder.External;
using MovieFinder.Tools;

namespace MovieFinder {
    /// <summary>
    /// One instance covers one lookup session: the two flags are fixed at construction, and Result
    /// and alreadyFound persist across FindByUrl calls.
    /// </summary>
    public class ExtendedFinder : ExtendedSolutions.IResolutionProvider {
        /// <summary>
        /// Raised with EventArgs.Empty right after Result is assigned; handlers read the movie from
        /// Result.
        /// </summary>
        public event FinderEventHandler MovieFound;
        private Movie result;
        public Movie Result {
            get { return result; }
        }

        /// <summary>
        /// Becomes true only when MovieFound had at least one handler; with no handler attached it
        /// stays false, so every later successful call overwrites result.
        /// </summary>
        private bool alreadyFound;
        /// <summary>
        /// Passed unchanged to every per-site GetMovie, and also chooses FindHQ over Find in the
        /// WebFinder fallback.
        /// </summary>
        private readonly bool downloadHDIfPossible;
        /// <summary>
        /// When true, only the YOUTUBE solution is allowed; any other matched solution raises
        /// LimitException before a request is made.
        /// </summary>
        private readonly bool limitEnabled;

        public ExtendedFinder(bool limitEnabled, bool hdIfPossible){
            this.downloadHDIfPossible = hdIfPossible;
            this.limitEnabled = limitEnabled;
        }

        public void FindByUrl(string url) {
            url = url.Trim();
            if (!url.ToLower().StartsWith("http://") && !url.ToLower().StartsWith("https://")) {
                url = "http://" + url;
            }
            try {
                SiteSolution currentSolution = this.ChooseSolution(url);
                

                // An unmatched URL fails here, before any network request.
                if (currentSolution == null) throw new SiteIsNotSupportedException();
                if (limitEnabled) {
                    if (currentSolution.Id != ((int)SolutionsManager.SourceSites.YOUTUBE)) {
                        // The rejected solution's name travels in the exception's Data under the
                        // key "solutionName".
                        throw new LimitException() { Data = { { "solutionName", currentSolution.SolutionName } } };
                    }
                }
                // For some solutions GetPageContent returns an empty string without fetching
                // anything, because those solutions make their own requests.
                string pageContent = GetPageContent(url, currentSolution);
                Movie movie = FindMovie(url, pageContent, currentSolution);
                // The fallback runs only when FindMovie returns normally; a NotSupportedException
                // from FindMovie for a solution without ExtendedSolutionRequired propagates and
                // skips it.
                if (movie == null || (string.IsNullOrEmpty(movie.MovieUrl))) {
                    movie = downloadHDIfPossible ? WebFinder.Current.FindHQ(url)  : WebFinder.Current.Find(url);
                    if (movie == null || string.IsNullOrEmpty( movie.MovieUrl))
                        throw new MovieNotFoundException();
                }
                // Once an earlier call has raised MovieFound, later calls still do all their work
                // but leave result and the event untouched.
                if (alreadyFound) return;
                result = movie;
                if (MovieFound != null) {
                    MovieFound(this, EventArgs.Empty);
                    alreadyFound = true;
                }
            }
            
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Walks GetAllSolutions in list order and returns the first solution whose pattern
        /// matches, ignoring case, so list order decides between overlapping patterns; returns null
        /// when none match. A new Regex is built for each solution on every call.
        /// </summary>
        public SiteSolution ChooseSolution(string url) {
            List<SiteSolution> solutions = SolutionsManager.GetAllSolutions();
            foreach (SiteSolution solution in solutions) {
                Regex siteRegEx = new Regex(solution.SiteUrlRegEx, RegexOptions.IgnoreCase);
                if (siteRegEx.IsMatch(url)) {
                    return solution;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null for a null solution and throws NotSupportedException for a solution that
        /// does not require an extended solution; only a null or empty url skips trimming.
        /// </summary>
        public Movie FindMovie(string url, string pageContent, SiteSolution currentSolution) {
            if (!string.IsNullOrEmpty(url)) url = url.Trim();
            if (currentSolution != null) {
                if (currentSolution.ExtendedSolutionRequired)
                    return GetWithExtendedSolution(currentSolution, url, pageContent);
                else throw new NotSupportedException();
            }
            return null;
        }

        /// <summary>
        /// Creates a fresh per-site solution for each call, keyed by currentSolution.Id; any Id not
        /// listed throws a plain Exception that names the solution.
        /// </summary>
        private Movie GetWithExtendedSolution(SiteSolution currentSolution, string url, string pageContent) {
            IExtendedSiteSolution extendedSolution;
            switch (currentSolution.Id) {
                case (int)SolutionsManager.SourceSites.BLIPTV:
                    extendedSolution = new BlipTVSolution();
                    break;
                case (int)SolutionsManager.SourceSites.YUVUTU:
                    extendedSolution = new YuVuTuSolution();
                    break;

                case (int)SolutionsManager.SourceSites.IAND:
                    extendedSolution = new IanandSolution();
                    break;

                case (int)SolutionsManager.SourceSites.YOUTUBE:
                    extendedSolution = new YouTubeSolution();
                    break;

                case (int)SolutionsManager.SourceSites.GOOGLEVIDEO:
                    extendedSolution = new GoogleVideoSolution();
                    break;
                case (int)SolutionsManager.SourceSites.YOUPORN:
                    extendedSolution = new YouPornSolution();
                    break;
                    
                case (int)SolutionsManager.SourceSites.XVIDEOS:
                    extendedSolution = new XVideosSolution();
                    break;

                case (int)SolutionsManager.SourceSites.BREAK:
                    extendedSolution = new BreakSolution();
                    break;

                case (int)SolutionsManager.SourceSites.SPIKE:
                    extendedSolution = new SpikeSolution();
                    break;

                case (int)SolutionsManager.SourceSites.METACAFE:
                    extendedSolution = new MetacafeSolution();
                    break;

                case (int)SolutionsManager.SourceSites.CRACKLE:
                    extendedSolution = new CrackleSolution();
                    break;

                case (int)SolutionsManager.SourceSites.MYSPACE:                                        
                    extendedSolution = new MySpaceSolution();
                    break;

                case (int)SolutionsManager.SourceSites.COLLEGEHUMOR:
                    extendedSolution = new CollegeHumorSolution();
                    break;

                case (int)SolutionsManager.SourceSites.MEGAVIDEO:
                    extendedSolution = new MegaVideoSolution();
                    break;
                case (int)SolutionsManager.SourceSites.TANGLE:
                    extendedSolution = new TangleSolution();
                    break;
                case (int)SolutionsManager.SourceSites.XTUBE:
                    extendedSolution = new XTubeSolution();
                    break;
                case (int)SolutionsManager.SourceSites.STREETFIRE:
                    extendedSolution = new StreetFireSolution();
                    break;
                case (int)SolutionsManager.SourceSites.VIMEO:
                    extendedSolution = new VimeoSolution();
                    break;
                case (int)SolutionsManager.SourceSites.REDTUBE:
                    extendedSolution = new RedTubeSolution();
                    break;
                case ((int)SolutionsManager.SourceSites.YOUTUBE_FROM_METACAFE):
                    // This case builds no solution object: it extracts a YouTube URL, fetches that
                    // page with the YOUTUBE solution and recurses. The pageContent passed in is
                    // not used here (GetPageContent returns empty for this Id), and null is
                    // returned when no URL is found.
                    string youtubeUrl = new YoutubeFromMetacafeSolution().GetYouTubeUrl(url);
                    if (!string.IsNullOrEmpty(youtubeUrl)) {
                        SiteSolution solution = SolutionsManager.GetSolution(SolutionsManager.SourceSites.YOUTUBE);
                        return this.GetWithExtendedSolution(solution, youtubeUrl, GetPageContent(youtubeUrl, solution));
                    } else return null;
                case (int)SolutionsManager.SourceSites.DAILYMOTION:
                    extendedSolution = new DailyMotionSolution();
                    break;
                default: throw new Exception(string.Format("Solution {0} doesn't support extended solution",
                    currentSolution.SolutionName));
            }

            // Only solutions implementing IResolutionProvider receive the selector. The delegate
            // is copied at this point, so a later change to SelectResolution does not reach a
            // solution that is already running.
            IResolutionProvider resolutionProvider = extendedSolution as IResolutionProvider;
            if (resolutionProvider != null) resolutionProvider.SelectResolution = SelectResolution;
            return extendedSolution.GetMovie(url, pageContent, downloadHDIfPossible);
        }

        #region RegexHelper

        /// <summary>
        /// Returns group 1 of the first match, or "Unknown" when nothing matches; e.g. pattern
        /// "id=(\d+)" on "x?id=42&amp;y" gives "42".
        /// </summary>
        public static string GetRegExResult(string regEx, string pageContent) {
            return GetRegExResult(regEx, pageContent, false);
        }

        /// <summary>
        /// With allowNull true a failed match returns null instead of "Unknown", so callers can
        /// tell a miss from a real value.
        /// </summary>
        public static string GetRegExResult(string regEx, string pageContent, bool allowNull) {
            return GetRegExResult(regEx, pageContent, allowNull, RegexOptions.None);
        }

        /// <summary>
        /// Compiles the pattern on every call. A pattern without a capture group yields an empty
        /// string on a match, because Groups[1] is then an unsuccessful group.
        /// </summary>
        public static string GetRegExResult(string regEx, string pageContent, bool allowNull, RegexOptions options) {
            Regex regex = new Regex(regEx, options);
            Match match = regex.Match(pageContent);
            return match.Success ? match.Groups[1].Value : (allowNull ? null : "Unknown");
        }
         

        #endregion

        #region String methods

      

        /// <summary>
        /// Decodes only these ten uppercase percent escapes; lowercase forms such as "%2f" and any
        /// other escape stay as they are. E.g. "a%3Fb%3D1" becomes "a?b=1". No replacement produces
        /// a '%', so nothing is decoded twice.
        /// </summary>
        public static string DecodeString(string encodedString) {
            return encodedString.Replace("%2F", "/").Replace("%3F", "?")
                            .Replace("%3D", "=").Replace("%40", "@")
                            .Replace("%7C", "|").Replace("%3A", ":")
                            .Replace("%2C", ",").Replace("%27", "'")
                            .Replace("%0D", "\r").Replace("%0A", "\n");

        }

        /// <summary>
        /// Order matters: decoding first turns %0D and %0A into CR and LF, which RemoveRNTSymbols
        /// then turns into spaces before runs of spaces are collapsed and tags are stripped.
        /// </summary>
        public static string CleanString(string sourceString) {
            sourceString = ExtendedFinder.DecodeString(sourceString);

            sourceString = RemoveRNTSymbols(sourceString);

            sourceString = CleanDoubleSpaces(sourceString);
            sourceString = CleanTags(sourceString);
            return sourceString;
        }

        public static string CleanTags(string sourceString) {
            // Matches a '<' up to the next '>' with no other '<' in between; each matched text is
            // removed from the whole string, so "<b>hi</b>" becomes "hi".
            Regex tagRegex = new Regex(@"<[^<]+>");
            Match tagMatch = tagRegex.Match(sourceString);
            while (tagMatch.Success) {
                sourceString = sourceString.Replace(tagMatch.Groups[0].Value, "");
                tagMatch = tagMatch.NextMatch();
            }
            // Removing tags can leave neighbouring spaces, so runs are collapsed again.
            return CleanDoubleSpaces(sourceString);
        }

        /// <summary>
        /// Each CR, LF and tab becomes one space, so "\r\n" leaves two spaces for CleanDoubleSpaces
        /// to merge.
        /// </summary>
        public static string RemoveRNTSymbols(string sourceString) {
            sourceString = sourceString.Replace("\r", " ");
            sourceString = sourceString.Replace("\n", " ");
            sourceString = sourceString.Replace("\t", " ");
            return sourceString;
        }

        /// <summary>
        /// Repeats because one Replace pass only halves a run: five spaces become three, then two,
        /// then one.
        /// </summary>
        public static string CleanDoubleSpaces(string sourceString) {
            while (true) {
                if (sourceString.Contains("  "))
                    sourceString = sourceString.Replace("  ", " ");
                else break;
            }
            return sourceString;
        }

        
        #endregion

        /// <summary>
        /// Возвращает содержимое страницы
        /// </summary>
        public string GetPageContent(string url, SiteSolution currentSolution) {
            // A null or empty url returns null before currentSolution is used; for any other url
            // currentSolution must be non-null, because its Id is read on the next line.
            if (string.IsNullOrEmpty(url)) return null;
            url = url.Trim();
            // These solutions fetch their own data, so they get an empty string without a request.
            // CRACKLE is included only when the URL already holds a seven-digit id; otherwise
            // CrackleSolution needs the page to find its playlist number.
            if ((currentSolution.Id == (int)SolutionsManager.SourceSites.CRACKLE && new Regex(@"\d{7}").IsMatch(url))
                || currentSolution.Id == (int)SolutionsManager.SourceSites.GOOGLEVIDEO
                || currentSolution.Id == (int)SolutionsManager.SourceSites.YOUTUBE_FROM_METACAFE
                || currentSolution.Id == (int)SolutionsManager.SourceSites.DAILYMOTION){

                return string.Empty; 
            }
            if (currentSolution.Id == (int)SolutionsManager.SourceSites.YOUTUBE) {
                // The "#!" form places the video id in the fragment, which is not sent to the
                // server, so it is rewritten into a query string.
                if (url.ToLower().Contains("/watch#!v=")) {
                    url = url.Replace("/watch#!v=", "/watch?v=");
                }
            }
            try {
                if (currentSolution.RequiredHtmlParameters != null && currentSolution.RequiredHtmlParameters.Count != 0) {
                    foreach (string reqParam in currentSolution.RequiredHtmlParameters) {
                        if (!url.Contains("&" + reqParam)  && !url.Contains("?" + reqParam)) {
                            if (url.Contains("?")) {
                                url += "&";
                            } else {
                                url += "?";
                            }
                            url += reqParam;
                        }
                    }
                }

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.UserAgent = "Mozilla/5.0 (Windows; U; MSIE 9.0; WIndows NT 9.0; en-US))";
                // Lets the body be read as text even when the server compresses it with gzip or
                // deflate.
                req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                // A cookie container is created only when the solution defines cookies, and all of
                // them are sent with the request.
                if (currentSolution.SiteCookies != null && currentSolution.SiteCookies.Count != 0) {
                    req.CookieContainer = new CookieContainer();
                    foreach (Cookie siteCookie in currentSolution.SiteCookies) {
                        req.CookieContainer.Add(siteCookie);
                    }
                }
                // The response is disposed by the using block. The body is read with
                // StreamReader's default UTF-8 decoding, and a null stream raises
                // InvalidOperationException.
                using (WebResponse response = req.GetResponse()) {
                    Stream dataStream = response.GetResponseStream();
                    if (dataStream == null) throw new InvalidOperationException();
                    StreamReader streamReader = new StreamReader(dataStream);
                    string result = streamReader.ReadToEnd();
                    streamReader.Close();
                    dataStream.Close();
                    return result;
                }
            }
            catch (Exception) { throw; }
        }

        #region IResolutionProvider Members
        /// <summary>
        /// Holds the caller's chooser, which GetWithExtendedSolution hands to each resolution-aware
        /// solution; it may be left null.
        /// </summary>
        public ResolutionSelector SelectResolution {
            get {
                return selectResolution;
            }
            set {
                selectResolution = value;
            }
        }

        /// <summary>
        /// Member names give width and height, e.g. W1280H720 is 1280×720; Unknown is the zero
        /// default.
        /// </summary>
        public enum Resolution {
            Unknown,
            W1920H1080,
            W640H360,
            W854H480,
            W1280H720,
            W400H226
        }

        /// <summary>
        /// Gets the resolutions on offer and returns the one to download.
        /// </summary>
        public delegate Resolution ResolutionSelector(Resolution[] resolutions);
        #endregion

        #region Private fields
        ResolutionSelector selectResolution;
        #endregion
    }

}
