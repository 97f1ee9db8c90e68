/*
 * Builds a media link from a seven-digit video id. The id comes from the URL or, failing that,
 * from a playlist looked up with the page's fpl number. GenerateMovie loads a details XML for the
 * id and builds the media host from its m attribute. The path comes from the p attribute, and the
 * name and description from the t and d attributes. Any failure returns null.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;

namespace MovieFinder.ExtendedSolutions {

    public class CrackleSolution : IExtendedSiteSolution {
        public Movie GetMovie(string url, string pageContent, bool hdIfPossible) {
            Regex idRegex = new Regex(@"\d{7}");
            // Value is empty when there is no match; otherwise it is the first seven digits of the
            // first run of at least seven, so ".../12345678" gives "1234567".
            string id = idRegex.Match(url).Value;
            if (string.IsNullOrEmpty(id)) {
                //Если идентификатора в строке нет, то это ссылка на список, а не на файл
                string fpl = new Regex("fpl=(\\d+?)\\D").Match(pageContent).Groups[1].Value;
                if (!string.IsNullOrEmpty(fpl)) id = GetId(fpl);
                return string.IsNullOrEmpty(id) ? null : GenerateMovie("id=" + id);
            }
            else return GenerateMovie("id=" + id);
        }

        private static string GetId(string fpl) {
            try {
                XmlDocument doc = new XmlDocument();
                // With no resolver, no external DTDs or entities are fetched while loading.
                doc.XmlResolver = null;
                using (WebClient wc = new WebClient())
                using (Stream stream = wc.OpenRead("http://crackle.com/app/Playlist.ashx?id=" + fpl))
                    doc.Load(stream);
                // Reads attributes from the document's second child node; a missing node or
                // attribute throws, and the catch turns that into null.
                string tnAttributeValue = doc.ChildNodes[1].Attributes["tn"].Value;
                string currentFileId = new Regex(@"\d{7}").Match(tnAttributeValue).Value;
                return currentFileId;
            }
            catch (Exception) { return null; }
        }

        public Movie GenerateMovie(string idParam) {
            if (string.IsNullOrEmpty(idParam)) {
                return null;
            }
            else {
                try {
                    Movie result = new Movie();
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    using (WebClient wc = new WebClient())
                    using (Stream stream = wc.OpenRead("http://crackle.com/App/VidDetails.ashx?flags=-1&" + idParam))
                        doc.Load(stream);
                    // The server number is m plus one, padded to two digits: m "4" gives
                    // "media05", m "11" gives "media12".
                    int m = int.Parse(doc.ChildNodes[1].Attributes["m"].Value) + 1;
                    // The file is always the "c400.flv" variant under the path from attribute p.
                    result.MovieUrl = "http://media" + (m > 9 ? m.ToString() : "0" + m.ToString()) + ".crackle.com/"
                                 + doc.ChildNodes[1].Attributes["p"].Value + "c400.flv";
                    result.Name = doc.ChildNodes[1].Attributes["t"].Value;
                    result.Description = doc.ChildNodes[1].Attributes["d"].Value;
                    return result;
                }
                catch(Exception) {return null;}
            }
        }
    }

}
