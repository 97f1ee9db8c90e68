/*
 * Turns a page into a Movie by cutting the embedded player config out of the page and reading the
 * video id and title, the available qualities, the signature and the timestamp from it. These
 * values form a play_redirect request, sent without following redirects, and the movie address is
 * that response's Location header. Signature, timestamp, id and the Location header are required,
 * and each missing one returns null. The files section only guides the quality choice. The title
 * falls back to "Unknown" and also serves as the description.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace MovieFinder.ExtendedSolutions
{
    /// <summary>
    /// Solution for vimeo.com site movies.
    /// </summary>
    public class VimeoSolution : IExtendedSiteSolution
    {
        /// <summary>
        /// Singleline lets the config span lines. Capture stops at the first "};".
        /// </summary>
        private static readonly Regex configSectionRegex = new Regex("{config:(.+?)};", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Capture ends at the first '}' after the opening brace, so only keys that appear before
        /// any nested object in a section are seen.
        /// </summary>
        private static readonly Regex filesSectionRegex = new Regex("\"files\":{(.+?)}", RegexOptions.Compiled);
        private static readonly Regex videoSectionRegex = new Regex("\"video\":{(.+?)}", RegexOptions.Compiled);
        /// <summary>
        /// Signature and timestamp are searched in the whole config, whereas id and title are
        /// searched only inside the video section.
        /// </summary>
        private static readonly Regex signatureRegex = new Regex("\"signature\":\"(.+?)\"", RegexOptions.Compiled);
        private static readonly Regex timestampRegex = new Regex("\"timestamp\":(\\d+)", RegexOptions.Compiled);
        private static readonly Regex idRegex = new Regex("\"id\":(\\d+)", RegexOptions.Compiled);
        private static readonly Regex titleRegex = new Regex("\"title\":\"(.+?)\"", RegexOptions.Compiled);

        public Movie GetMovie(string url, string pageContent, bool hdIfPossible)
        {
            var match = configSectionRegex.Match(pageContent);
            if (!match.Success) return null;
            string config = match.Groups[1].Value;

            // Empty config
            if (string.IsNullOrEmpty(config)) return null;

            // Get a "video" section string.
            match = videoSectionRegex.Match(config);
            if (!match.Success) return null;
            string video = match.Groups[1].Value;

            if (string.IsNullOrEmpty(video))
                return null;

            // Files section is not required.  Used to obtain quality.
            string files = null;
            match = filesSectionRegex.Match(config);
            if (match.Success) files = match.Groups[1].Value;

            // Signature value.
            string signature = null;
            match = signatureRegex.Match(config);
            if (match.Success) signature = match.Groups[1].Value;

            if (string.IsNullOrEmpty(signature))
                return null;

            // Timestamp value.
            string timestamp = null;
            match = timestampRegex.Match(config);
            if (match.Success) timestamp = match.Groups[1].Value;

            if (string.IsNullOrEmpty(timestamp))
                return null;

            // Id value.
            string id = null;
            match = idRegex.Match(video);
            if (match.Success) id = match.Groups[1].Value;

            if (string.IsNullOrEmpty(id))
                return null;

            // Determine quality
            bool hd, sd;
            string quality = null;
            // With hdIfPossible true, hd is used if listed, otherwise sd. With it false, sd is
            // used if listed, otherwise hd. For example, files listing only "hd" with hdIfPossible
            // false still gives "hd". The check is a substring test for the quoted key.
            if (!string.IsNullOrEmpty(files))
            {
                hd = files.Contains("\"hd\"");
                sd = files.Contains("\"sd\"");

                if (hd || sd)
                {
                    if (hdIfPossible)
                        quality = hd ? "hd" : "sd";
                    else
                        quality = sd ? "sd" : "hd";
                }
            }
            
            // No files section, or one naming neither quality, means the requested quality is sent
            // unchecked.
            if (quality == null)
                quality = hdIfPossible ? "hd" : "sd";

            // Title.
            string name = null;
            match = titleRegex.Match(video);
            if (match.Success) name = match.Groups[1].Value;

            // Get a movie link.
            string playRedirectUrl = String.Format("http://player.vimeo.com/play_redirect?clip_id={0}&sig={1}&time={2}&quality={3}&type=moogaloop_local&embed_location=", id, signature, timestamp, quality);

            string link = null;

            if (string.IsNullOrEmpty(playRedirectUrl))
                return null;

            try
            {
                var request = (HttpWebRequest)WebRequest.Create(playRedirectUrl);
                // Next(0, 2) returns 0 or 1 because the upper bound is exclusive, so each call
                // picks one of the two fixed User-Agent strings.
                var rnd = new Random();
                request.UserAgent = rnd.Next(0, 2) == 0 ? "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; WOW64; Trident/4.0; GTB6.6; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0; InfoPath.2; .NET4.0C; .NET4.0E; FDM)" : "Mozilla/5.0 (Windows; U; Windows NT 6.1; ru; rv:1.9.2.11) Gecko/20101012 Firefox/3.6.11;";
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                // With redirects off, GetResponse returns the redirect response itself, so its
                // Location header can be read instead of the media being downloaded.
                request.AllowAutoRedirect = false;
                request.Accept = "*/*";

                var response = (HttpWebResponse)request.GetResponse();

                var realLink = response.Headers[HttpResponseHeader.Location];
                // A response without a Location header leaves link null, and the method returns
                // null below.
                if (!string.IsNullOrEmpty(realLink))
                    link = realLink;

                response.Close();
            }
            catch (Exception)
            {
                return null;
            }

            if (string.IsNullOrEmpty(link))
                return null;

            // All Is Well.  Return the movie.
            var result = new Movie();
            result.MovieUrl = link;
            result.Name = !String.IsNullOrEmpty(name) ? name : "Unknown";

            // Fix broken symbols in title.
            result.Name = result.Name.Replace("\\u2019", "'").Replace("\\u2013", "-").Replace("\\u2122", " TM");

            result.Description = result.Name;

            return string.IsNullOrEmpty(result.MovieUrl) ? null : result;
        }
    }
}
