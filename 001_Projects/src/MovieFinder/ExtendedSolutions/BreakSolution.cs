/*
 * Rebuilds a media link from player script variables in the page: a base file name, a path suffix
 * added to it and an icon value, each tried first in single and then in double quotes. They are
 * joined as base + path + "?" + icon. When no path is found but the page has a ytvideoid, the work
 * goes to YouTubeSolution with this instance's selector. Missing pieces return null, but nothing
 * is caught, so an error while fetching the YouTube page reaches the caller.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using MovieFinder.Tools;

namespace MovieFinder.ExtendedSolutions {
    public class BreakSolution : IExtendedSiteSolution, IResolutionProvider {
        public Movie GetMovie(string url, string pageContent, bool hdIfPossible){
            Movie result = new Movie();
            // The same variable can be written with single or double quotes, so both forms are
            // tried in turn.
            Match match = new Regex("sGlobalFileName\\s*?=\\s*?'(.+?)'").Match(pageContent);
            if (!match.Success){
                match = new Regex("sGlobalFileName\\s*?=\\s*?\"(.+?)\"").Match(pageContent);
            }
            if (!match.Success) {
                return null;
            }
            string sGlobalFileName = match.Groups[1].Value;

            // Matches only the declaration "var videoPath = sGlobalFileName + '<suffix>';" and
            // captures the suffix.
            match = new Regex("var\\s+?videoPath\\s*?=\\s*?sGlobalFileName\\s*?\\+\\s*?'(.+?)'\\s*?;").Match(pageContent);
            if (!match.Success) {
                match = new Regex("var\\s+?videoPath\\s*?=\\s*?sGlobalFileName\\s*?\\+\\s*?\"(.+?)\"\\s*?;").Match(pageContent);
            }
            if (!match.Success) {
                //Если видеофайл находится на youtube                
                match = youtubeIdRegex.Match(pageContent);
                if (match.Success) {
                    string youtubeUrl = YouTubeSolution.GetUrlById(match.Groups[1].Value);
                    return new YouTubeSolution{SelectResolution = selectResolution}
                        .GetMovie(youtubeUrl, WebHelper.GetResponseString(youtubeUrl), hdIfPossible);
                }
                else return null;
            }

            string videoPath = match.Groups[1].Value;
            match = new Regex("flashVars.icon\\s*?=\\s*?\"(.+?)\"").Match(pageContent);
            if (!match.Success) {
                match = new Regex("flashVars.icon\\s*?=\\s*?'(.+?)'").Match(pageContent);
            }
            // Without the icon value no link is built, even if the base and path were found.
            if (!match.Success) {
                return null;
            }
            string flashVars = match.Groups[1].Value;
            result.MovieUrl = sGlobalFileName + videoPath + "?" + flashVars;
            // The lazy capture stops before an optional trailing " Video" or "&nbsp;Video", so
            // "<title>Funny Cat Video</title>" gives "Funny Cat".
            match = new Regex("<title>(.+?)(?:&nbsp;Video|\\sVideo)?</title>").Match(pageContent);
            result.Name = match.Success ? match.Groups[1].Value : "Unknown";
            match = new Regex("<meta\\s+name\\s*=\\s*\"description\"\\s+content\\s*=\\s*\"(.+?)\"\\s*/?>").Match(pageContent);
            result.Description = match.Success ? match.Groups[1].Value : "Unknown";

            // Only these three entities are decoded; others stay in the text.
            result.Description = result.Description.Replace("&eacute;", "e").Replace("&#39;","'").Replace("&quot;","\"");
            //Замена ссылок на простой текст
            result.Description = Regex.Replace(result.Description, "<a.+?>(.+?)</a>",
                    delegate(Match match1){
                        // Keeps only the link text, so "<a href='x'>clip</a>" becomes "clip".
                        return match1.Groups[1].Value;
                    });
            return result;
        }

        #region IResolutionProvider Members

        /// <summary>
        /// Used only when the video is handed over to YouTubeSolution.
        /// </summary>
        public ExtendedFinder.ResolutionSelector SelectResolution {
            get {
                return selectResolution;
            } 
            set {
                selectResolution = value;
            }
        }

        #endregion

        #region RegExs

        /// <summary>
        /// Captures a non-space id between single or double quotes in "ytvideoid = '...';".
        /// </summary>
        private static readonly Regex youtubeIdRegex 
            = new Regex(@"ytvideoid\s*?=\s*?(?:'|"")(\S+?)(?:'|"")\s*?;", RegexOptions.Compiled);

        #endregion

        #region Private fields
        private ExtendedFinder.ResolutionSelector selectResolution;
        #endregion

    }
}
