/*
 * Finds the clip's video file URL in the page's player variables and its title in the page's title
 * tag. It returns null when no file URL is found; a page without a title still gives a clip named
 * "Unknown".
 */
using System;
using System.Text.RegularExpressions;

namespace MovieFinder.ExtendedSolutions {
    /// <summary>
    /// Solution for yuvutu.com: the player's file variable holds the video file.
    /// </summary>
    public class YuVuTuSolution : IExtendedSiteSolution {
        /// <summary>
        /// "file=" must follow "?", "&amp;", "&amp;amp;" or a quote, and the lazy match ends at the
        /// first ".flv" or ".mp4".
        /// </summary>
        private static readonly Regex fileRegex = new Regex(@"(?:\?|&|&amp;|"")file=(http\S+?\.(?:flv|mp4))", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex titleRegex = new Regex(@"<title>\s*(.+?)\s*</title>", RegexOptions.Singleline | RegexOptions.Compiled);

        public Movie GetMovie(string url, string pageContent, bool hdIfPossible) {
            Match match = fileRegex.Match(pageContent);
            if (!match.Success)
                return null;

            Movie result = new Movie();
            result.MovieUrl = Uri.UnescapeDataString(match.Groups[1].Value);

            match = titleRegex.Match(pageContent);
            result.Name = match.Success ? ExtendedFinder.CleanString(match.Groups[1].Value) : "Unknown";
            result.Description = result.Name;
            return result;
        }
    }
}
