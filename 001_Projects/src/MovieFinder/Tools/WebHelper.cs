/*
 * Reads a page with one GET and returns its body as text; an error status makes GetResponse throw.
 */
using System.IO;
using System.Net;

namespace MovieFinder.Tools {
    public static class WebHelper {
        /// <summary>
        /// Reads the page at the URL as text.
        /// </summary>
        public static string GetResponseString(string url) {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // This also asks the server for compressed content, so the body must be decompressed
            // here before it is read as text.
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream())) {
                return reader.ReadToEnd();
            }
        }
    }
}
