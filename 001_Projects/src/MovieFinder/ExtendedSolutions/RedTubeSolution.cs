/*
 * Builds a Movie from a page by reading the player's flashvars string out of an embedded addParam
 * call, then taking the flv_h264_url and mp4_url parameters from that string. If both are present,
 * the flv_h264 address is used. A trailing encoded newline is removed and the address is
 * percent-decoded. The title comes from the page's videoTitle heading. Any missing step on the
 * address path returns null, while a missing title only falls back to "Unknown".
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MovieFinder.ExtendedSolutions
{
    /// <summary>
    /// Solution for the RedTube site.
    /// </summary>
    public class RedTubeSolution : IExtendedSiteSolution
    {
        /// <summary>
        /// Group 1 holds the flashvars value, the quoted argument that follows "flashvars" inside
        /// the addParam call.
        /// </summary>
        private static readonly Regex flashvarsRegex = new Regex("so\\.addParam\\(\\\"flashvars\\\",\\\"(.+?)\\\".+?\\)", RegexOptions.Compiled);
        /// <summary>
        /// The parameter name must follow ? or &amp;, so a longer name that merely ends in mp4_url
        /// is not taken. The value runs lazily to the next &amp; or to the end of the string.
        /// </summary>
        private static readonly Regex mp4UrlRegex = new Regex("(?:\\?|&)mp4_url=(\\S+?)(?:&|$)", RegexOptions.Compiled);
        private static readonly Regex flvh264UrlRegex = new Regex("(?:\\?|&)flv_h264_url=(\\S+?)(?:&|$)", RegexOptions.Compiled);
        private static readonly Regex titleRegex = new Regex("<h1 class=\"videoTitle\">(.*?)</h1>", RegexOptions.Compiled);

        public Movie GetMovie(string url, string pageContent, bool hdIfPossible)
        {
            var match = flashvarsRegex.Match(pageContent);
            if (!match.Success)
                return null;

            string flashVars = match.Groups[1].Value;
               
            if (string.IsNullOrEmpty(flashVars))
                return null;

            var dict = new Dictionary<string, string>();
            // Get urls from flashvars.
            match = mp4UrlRegex.Match(flashVars);
            if (match.Success && !String.IsNullOrEmpty(match.Groups[1].Value))
                dict.Add("mp4", match.Groups[1].Value);

            match = flvh264UrlRegex.Match(flashVars);
            if (match.Success && !String.IsNullOrEmpty(match.Groups[1].Value))
                dict.Add("flvh264", match.Groups[1].Value);

            // Nothing found.
            if (dict.Count == 0)
                return null;

            // Check for flv_h264 url first, then for mp4.
            string movieUrl = null;

            // The flv_h264 address wins whenever both were found, and hdIfPossible plays no part
            // in the choice.
            if (dict.ContainsKey("flvh264"))
                movieUrl = dict["flvh264"];
            else if (dict.ContainsKey("mp4"))
                movieUrl = dict["mp4"];

            // Still nothing found.
            if (String.IsNullOrEmpty(movieUrl))
                return null;

            // Removes a percent-encoded newline left at the end of the value, so "...clip.flv%0A"
            // becomes "...clip.flv".
            if (movieUrl.EndsWith("%0A"))
                movieUrl = movieUrl.Substring(0, movieUrl.Length - 3);

            // Decoding comes after the trim because, once decoded, %0A would be a real newline and
            // the EndsWith check would no longer see it.
            movieUrl = Uri.UnescapeDataString(movieUrl);

            // Get title.
            match = titleRegex.Match(pageContent);
            // A failed match gives an empty Groups[1].Value rather than throwing, so the name
            // falls back to "Unknown" below.
            string name = match.Groups[1].Value;

            // All Is Well.  Return the movie.
            var result = new Movie();
            result.MovieUrl = movieUrl;
            result.Name = string.IsNullOrEmpty(name) ? "Unknown" : name;
            result.Description = result.Name;

            return result;
        }
    }
}
