/*
 * Takes the video value from the page and places it, together with the page URL, into a query for
 * a player-data handler. It downloads the XML reply and escapes bare ampersands inside non-CDATA
 * title elements so that XmlDocument can parse the reply. It then reads the media path, title and
 * description. The host inside the media path is rewritten before use. Any missing value or
 * failure returns null.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;

namespace MovieFinder.ExtendedSolutions
{
    /// <summary>
    /// Solution for streetfire.net.
    /// </summary>
    public class StreetFireSolution : IExtendedSiteSolution
    {
        public Movie GetMovie(string url, string pageContent, bool hdIfPossible)
        {
            try
            {
                // The match is lazy up to the first &. Without a match the value is empty and
                // GenerateMovie returns null.
                var rg = new Regex("video=(.+?)&");
                string video = rg.Match(pageContent).Groups[1].Value;

                return GenerateMovie(video, url);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public Movie GenerateMovie(string video, string url)
        {
            if (string.IsNullOrEmpty(video))
            {
                return null;
            }

            try
            {
                var mv = new Movie();

                // The fixed parts are already percent-encoded (%20 for a space, %27 for a quote).
                // The video value is inserted raw, and so is the page URL, which appears twice, as
                // conurl and condomain.
                string adr = "http://videos.streetfire.net/handlers/SFAsysPlayer_GetData.ashx?playerinfo={%20id:%27null%27,%20mode:%27stdvideo_from_id%27,%20note:%27true%27,%20pno:%27-1%27,%20cfg:%274482%27,%20playlistid:%27-1%27,%20video:%27" + video + "%27,%20album:%27null%27,%20photo:%27null%27,%20overlay:%27null%27,%20conurl:%27" + url + "%27,%20condomain:%27" + url + "%27,%20watchedlist:%27%27%20}";

                var document = new XmlDocument();
                var request = (HttpWebRequest)WebRequest.Create(adr);
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                var stream = new StreamReader(request.GetResponse().GetResponseStream());
                string content = stream.ReadToEnd();
                stream.Close();

                // The negative lookahead skips titles that open with a CDATA section, where & is
                // legal. "<title>Tom & Jerry</title>" becomes "<title>Tom &amp; Jerry</title>".
                content = Regex.Replace(content, "<title>(?!<\\!\\[CDATA).*?&.*?</title>", m => m.Value.Replace("&", "&amp;"));

                document.LoadXml(content);

                // If no such element exists, the list indexer gives null, InnerText throws, and
                // the catch returns null. The same holds for the title and description lookups
                // below.
                mv.MovieUrl = document.GetElementsByTagName("sf:mediapath")[0].InnerText;
                // Every occurrence of the host text is replaced, not only the one in the host part
                // of the address.
                mv.MovieUrl = mv.MovieUrl.Replace("streetfire.net", "sfstatic.com");

                mv.Name = document.GetElementsByTagName("media:title")[0].InnerText;
                mv.Name = ExtendedFinder.CleanString(mv.Name);

                mv.Description = document.GetElementsByTagName("media:description")[0].InnerText;
                mv.Description = ExtendedFinder.CleanString(mv.Description);

                return mv;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
