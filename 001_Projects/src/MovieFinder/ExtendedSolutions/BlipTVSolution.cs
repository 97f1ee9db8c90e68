/*
 * Finds a numeric feed id in the page, loads the RSS feed for it and gathers one media URL per
 * blip:role. The URL is chosen by a quality preference list that depends on hdIfPossible, and the
 * name and description come from the feed. Any failure, network or XML, gives null, so
 * ExtendedFinder moves on to its WebFinder fallback.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;
using MovieFinder.Tools;
using System.Collections.Generic;

namespace MovieFinder.ExtendedSolutions {
    public class BlipTVSolution : IExtendedSiteSolution {

        private const string rssUrlPrefix = @"http://blip.tv/rss/flash/";
        /// <summary>
        /// Group 1 is the digit run in an href of the form "/rss/flash/&lt;digits&gt;"; the first
        /// such link in the page is used.
        /// </summary>
        private static readonly Regex idRegex = new Regex(@"href=""/rss/flash/(\d+)""", RegexOptions.Compiled);
        /// <summary>
        /// Preference order when HD is wanted, best quality first.
        /// </summary>
        private static readonly string[] hiQualityFormats = new[] {
            "Source",
            "Blip HD 720",
            "Blip SD",
            "Blip LD"
        };

        /// <summary>
        /// Preference order otherwise, starting from the middle quality; e.g. with only "Source"
        /// and "Blip LD" present, HD picks "Source" and this list picks "Blip LD".
        /// </summary>
        private static readonly string[] mediumQualityFormats = new[] {
            "Blip SD",
            "Blip LD",
            "Blip HD 720",
            "Source"
        };

        public Movie GetMovie(string url, string pageContent, bool hdIfPossible) {
            try {
                Match idMatch = idRegex.Match(pageContent);
                if (!idMatch.Success) return null;
                string id = idMatch.Groups[1].Value;
                if (string.IsNullOrEmpty(id)) return null;

                string rssUrl = rssUrlPrefix + id;
                var doc = new XmlDocument();
                // DtdProcessing.Ignore lets a feed with a DOCTYPE load instead of throwing.
                using (XmlReader reader = XmlReader.Create(rssUrl, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore })) {
                    doc.Load(reader);
                }

                var nodes = doc.GetElementsByTagName("media:content");
                if (nodes.Count == 0) return null;
                var formats = new Dictionary<string, string>();
                foreach (XmlNode node in nodes) {
                    var urlAttr = XmlHelper.GetAttributeSafe(node, "url");
                    var roleAttr = XmlHelper.GetAttributeSafe(node, "blip:role");
                    // Entries lacking a role or a url are skipped; for a repeated role only the
                    // first url is kept.
                    if (string.IsNullOrEmpty(roleAttr) || string.IsNullOrEmpty(urlAttr)) continue;
                    if(!formats.ContainsKey(roleAttr))
                        formats.Add(roleAttr, urlAttr);
                }

                if (formats.Count == 0) return null;
                string[] chooseFormats = hdIfPossible ? hiQualityFormats : mediumQualityFormats;
                string downloadLink = null;
                // The first preferred role that is present wins.
                foreach (var chooseFormat in chooseFormats) {
                    if (!formats.ContainsKey(chooseFormat)) continue;
                    downloadLink = formats[chooseFormat];
                    break;
                }
                // When none of the listed roles appears, any collected URL is taken rather than
                // returning null.
                if (downloadLink == null)
                    foreach (var format in formats) {
                        downloadLink = format.Value;
                        break;
                    }

                Movie result = new Movie();
                result.MovieUrl = downloadLink;
                string[] titles = XmlHelper.GetContentDistinct(doc, "media:title");
                // Uses the first distinct media:title, or "Unknown" when none exists.
                result.Name = titles.Length > 0 ? titles[0] : "Unknown";

                string[] descriptions = XmlHelper.GetContentDistinct(doc, "blip:description");
                // Falls back from blip:description to blip:puredescription, and then to the name.
                if (descriptions.Length == 0)
                    descriptions = XmlHelper.GetContentDistinct(doc, "blip:puredescription");
                result.Description = descriptions.Length >0 ? descriptions[0] : result.Name;

                return result;
            }
            catch (Exception) {
                return null;
            }
        }
    }

}
