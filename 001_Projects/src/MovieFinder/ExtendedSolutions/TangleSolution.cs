/*
 * Takes the v= id from the URL, lowercases it and downloads an XML player feed from a second host;
 * the first file element in that feed is the movie address. Title and description come from the
 * page's og:title and og:description meta tags, fall back to "Unknown", and pass through
 * ExtendedFinder.CleanString. There is no try/catch, so network and XML errors, and a feed with no
 * file element, propagate to the caller as exceptions instead of returning null.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;

namespace MovieFinder.ExtendedSolutions
{
    /// <summary>
    /// Solution for the Tangle site.
    /// </summary>
    public class TangleSolution : IExtendedSiteSolution
    {
        /// <summary>
        /// A URL ending in "watch?v=AbC123&amp;x=1" yields "AbC123", because \S+? stops at the
        /// first &amp; or at the end.
        /// </summary>
        private static readonly Regex idRegex = new Regex("v=(\\S+?)(?:$|&)", RegexOptions.Compiled);
        /// <summary>
        /// Singleline lets the content value span line breaks. The property attribute must come
        /// before content, as in the pattern.
        /// </summary>
        private static readonly Regex titleRegex = new Regex("<meta\\s+?property=\"og:title\"\\s+?content=\"(.+?)\"\\s*?/>", RegexOptions.Singleline | RegexOptions.Compiled);
        private static readonly Regex descriptionRegex = new Regex("<meta\\s+?property=\"og:description\"\\s+?content=\"(.+?)\"\\s*?/>", RegexOptions.Singleline | RegexOptions.Compiled);

        public Movie GetMovie(string url, string pageContent, bool hdIfPossible)
        {
            var match = idRegex.Match(url);

            // No id - no movie :(
            if (!match.Success)
                return null;

            string id = match.Groups[1].Value;

            // Retrieve RSS with movie url from GodTube just because
            // Tangle embedded it as source.

            const string RSS_MASK = "http://www.godtube.com/resource/mediaplayer/{0}.xml";
            // The feed name is the lowercased id, so "AbC123" requests ".../abc123.xml".
            string rss = string.Format(RSS_MASK, id.ToLower());

            var document = new XmlDocument();
            var request = (HttpWebRequest)WebRequest.Create(rss);
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            // Load reads the whole stream before the using block disposes the response.
            using (WebResponse response = request.GetResponse())
                document.Load(response.GetResponseStream());

            // All Is Well.  Return the movie.
            var result = new Movie();
            result.MovieUrl = document.GetElementsByTagName("file")[0].InnerText;

            match = titleRegex.Match(pageContent);
            result.Name = match.Success ? match.Groups[1].Value : "Unknown";
            if (string.IsNullOrEmpty(result.Name))
                result.Name = "Unknown";
            // CleanString is applied to the "Unknown" fallback as well as to matched text.
            result.Name = ExtendedFinder.CleanString(result.Name);

            match = descriptionRegex.Match(pageContent);
            result.Description = match.Success ? match.Groups[1].Value : "Unknown";
            if (string.IsNullOrEmpty(result.Description))
                result.Description = "Unknown";
            result.Description = ExtendedFinder.CleanString(result.Description);

            return result;
        }
    }
}
