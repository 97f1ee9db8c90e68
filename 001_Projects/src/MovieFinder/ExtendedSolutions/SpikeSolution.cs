/*
 * Resolves a page to a Movie by collecting the distinct ifilmId numbers in the markup and using
 * the first one to download two XML documents from the site. The mediagen document supplies the
 * stream address and the config document supplies the title. If the config has no title, the
 * page's title meta tag is used, with two numeric entities turned back into quote characters. Any
 * exception in either method yields null. A missing title becomes "unknown", and the description
 * is always "unknown".
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;

namespace MovieFinder.ExtendedSolutions
{
    /// <summary>
    /// Solution for spike.com.
    /// </summary>
    public class SpikeSolution : IExtendedSiteSolution
    {
        public Movie GetMovie(string url, string pageContent, bool hdIfPossible)
        {
            try
            {
                var rg = new Regex("ifilmId=(\\d+)");

                // Ids are kept in order of first appearance and only the first is used, so a page
                // with ids 123, 456, 123 resolves to 123.
                Match match; List<string> idsList = new List<string>();
                for (match = rg.Match(pageContent); match.Success; match = match.NextMatch())
                {
                    if (!idsList.Contains(match.Groups[1].Value))
                    {
                        idsList.Add(match.Groups[1].Value);
                    }
                }

                if (idsList.Count == 0)
                {
                    return null;
                }

                string curId = idsList[0];

                return GenerateMovie(curId, pageContent);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Public and callable with a known id. pageContent is read only for the fallback title.
        /// </summary>
        public Movie GenerateMovie(string id, string pageContent)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            try
            {
                var mv = new Movie();

                var document = new XmlDocument();
                var config = new XmlDocument();

                // The id is appended without encoding. Coming from GetMovie it is all digits
                // because of the \d+ capture.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://www.spike.com/ui/xml/mediaplayer/mediagen.groovy?videoId=" + id);
                HttpWebRequest configRequest = (HttpWebRequest)WebRequest.Create("http://www.spike.com/ui/xml/mediaplayer/config.groovy?ifilmId=" + id);
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                configRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

                // Both downloads are synchronous and run one after the other. A network or XML
                // error on either one reaches the outer catch and returns null.
                document.Load(request.GetResponse().GetResponseStream());
                config.Load(configRequest.GetResponse().GetResponseStream());

                // XmlNode's name indexer returns null for a missing child, so a missing video,
                // item, rendition or src element throws here and the method returns null.
                mv.MovieUrl = document.GetElementsByTagName("video")[0]["item"]["rendition"]["src"].InnerText;

                string name = null;
                // The title lookup has its own try so that a config without this element path
                // keeps the stream address already found.
                try
                {
                    name = config.GetElementsByTagName("configuration")[0]["gui"]["share"]["embed"]["title"].InnerText;
                }
                catch (Exception)
                {
                }

                if (string.IsNullOrEmpty(name))
                {
                    try
                    {
                        // If the meta tag is absent the value is empty and the name becomes
                        // "unknown". Content "Bob&#039;s Clip" becomes "Bob's Clip".
                        name = new Regex("<meta name=\"title\" content=\"(.+?)\" />").Match(pageContent).Groups[1].Value.Replace("&#039;", "'").Replace("&#034;", "\"");
                    }
                    catch (Exception)
                    {
                    }
                }

                mv.Name = string.IsNullOrEmpty(name) ? "unknown" : name;
                mv.Description = "unknown";

                return mv;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
