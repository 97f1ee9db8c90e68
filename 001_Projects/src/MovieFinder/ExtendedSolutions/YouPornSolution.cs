/*
 * Reads the movie address from a single-quoted video_url entry in the page's script and turns each
 * %26 back into &. Name and description come from the description meta tag via
 * ExtendedFinder.GetRegExResult, with three HTML entities replaced. When the text contains the
 * marker phrase, the name is the part before it. No video_url returns null, and no description
 * gives "Unknown" for both.
 */
using System;
using System.Text.RegularExpressions;

namespace MovieFinder.ExtendedSolutions
{
    /// <summary>
    /// Solution for youporn.com
    /// </summary>
    public class YouPornSolution : IExtendedSiteSolution
    {
        /// <summary>
        /// The value must sit in single quotes and contain no whitespace.
        /// </summary>
        private static readonly Regex videoUrlRegex = new Regex("'video_url'\\s*?:\\s*?'(\\S+?)'");

        public Movie GetMovie(string url, string pageContent, bool hdIfPossible)
        {
            var match = videoUrlRegex.Match(pageContent);
            if (!match.Success)
                return null;

            string movieUrl = match.Groups[1].Value;

            string description = ExtendedFinder.GetRegExResult("<meta\\s+?name\\s*?=\\s*?\"description\"\\s+?content\\s*?=\\s*?\"(.+?)\"\\s*?/>", pageContent, true);

            // All Is Well.  Return the movie.
            var mv = new Movie();
            // Only %26 is decoded. Any other percent escapes stay in the address.
            mv.MovieUrl = movieUrl.Replace("%26", "&");
            if (string.IsNullOrEmpty(description))
            {
                mv.Name = "Unknown";
                mv.Description = "Unknown";
            }
            else
            {
                // &eacute; becomes a plain e, so the accent is dropped.
                description = description.Replace("&eacute;", "e").Replace("&#39;", "'").Replace("&quot;", "\"");

                if (description.Contains("Watch Free Porn"))
                {
                    // "My Clip. " followed by the marker phrase gives "My Clip. ", and the trim
                    // below turns it into "My Clip". The description keeps the full text.
                    mv.Name = description.Substring(0, description.IndexOf("Watch Free Porn", StringComparison.Ordinal));
                    if (mv.Name.EndsWith(". "))
                    {
                        mv.Name = mv.Name.Substring(0, mv.Name.Length - 2);                        
                    }
                    mv.Description = description;
                }
                else
                {
                    mv.Name = description;
                    mv.Description = description;
                }
            }

            return mv;
        }
    }
}
