/*
 * Finds the stream address in the page using one of two patterns: a flv_url parameter pointing at
 * an mp4 or flv file and ending before "&amp;", or a quoted URL in an addVariable call. It
 * percent-decodes that address and takes the title from the title tag without the site suffix. No
 * address returns null. No title sets both name and description to "Unknown". Any exception
 * returns null.
 */
using System;
using System.Text.RegularExpressions;

namespace MovieFinder.ExtendedSolutions
{
    /// <summary>
    /// Solution for xvideos.com site movies.
    /// </summary>
    public class XVideosSolution : IExtendedSiteSolution
    {
        public Movie GetMovie(string url, string pageContent, bool hdIfPossible)
        {
            try
            {
                // Only one branch of the alternation takes part in a match, so group 1 is filled
                // by the parameter form and group 2 by the addVariable form.
                var movieUrlRegex = new Regex("flv_url=(http\\S+?\\.(?:mp4|flv).*?)&amp;|\\.addVariable\\(.flv_url.+?'(http\\S+?)'");
                var titleRegex = new Regex("<title>(.+?) - XVIDEOS\\.COM</title>");
                var movieMatch = movieUrlRegex.Match(pageContent);
                // With no match at all, both groups are empty and the method returns null below.
                string movieUrl = movieMatch.Groups[1].Success ? movieMatch.Groups[1].Value : movieMatch.Groups[2].Value;
                string name = titleRegex.Match(pageContent).Groups[1].Value;

                if (string.IsNullOrEmpty(movieUrl))
                {
                    return null;
                }

                var mv = new Movie();

                // The captured text must start with a literal "http". Escapes after that, such as
                // %3F, are decoded to characters like ?.
                mv.MovieUrl = Uri.UnescapeDataString(movieUrl);

                if (!string.IsNullOrEmpty(name))
                {
                    mv.Name = name;
                    mv.Description = name;
                }
                else
                {
                    mv.Name = "Unknown";
                    mv.Description = "Unknown";
                }

                return mv;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
