/*
 * Reads the user_id, clip_id, video_id and swfURL values that the page passes to its player
 * through addVariable calls. It posts the first three as a form to a lookup endpoint and reads the
 * filename parameter from the reply. The movie address is swfURL with that filename appended. Name
 * and description are always "unknown". A missing value, an empty filename or any exception
 * returns null.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.IO;

namespace MovieFinder.ExtendedSolutions
{
    /// <summary>
    /// Solution for xtube.com
    /// </summary>
    public class XTubeSolution : IExtendedSiteSolution
    {
        public Movie GetMovie(string url, string pageContent, bool hdIfPossible)
        {
            
            try
            {                
                // Each value must be a run of non-space characters between quotes. When a pattern
                // does not match, the value is empty and GenerateMovie's guard returns null.
                string userID = new Regex("so_s\\.addVariable\\(\\\"user_id\\\",\\s\\\"(\\S+?)\\\"\\);").Match(pageContent).Groups[1].Value;
                string clipID = new Regex("so_s\\.addVariable\\(\\\"clip_id\\\",\\s\\\"(\\S+?)\\\"\\);").Match(pageContent).Groups[1].Value;
                string videoID = new Regex("so_s\\.addVariable\\(\\\"video_id\\\",\\s\\\"(\\S+?)\\\"\\);").Match(pageContent).Groups[1].Value;
                string swfURL  = new Regex("so_s\\.addVariable\\(\\\"swfURL\\\",\\s\\\"(\\S+?)\\\"\\);").Match(pageContent).Groups[1].Value;

                return GenerateMovie(userID, clipID, videoID, swfURL);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public Movie GenerateMovie(string userID, string clipID, string videoID, string swfURL)
        {
            // swfURL is not posted, but it is still required because it becomes the prefix of the
            // movie address.
            if (string.IsNullOrEmpty(userID) || string.IsNullOrEmpty(clipID) || string.IsNullOrEmpty(videoID) || string.IsNullOrEmpty(swfURL))
            {
                return null;
            }

            try
            {
                var mv = new Movie();

                var request = (HttpWebRequest)WebRequest.Create("http://video2.xtube.com/find_video.php");
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

                // The body has to be written and the writer closed, which closes the request
                // stream, before GetResponse sends the request.
                var stream = new StreamWriter(request.GetRequestStream());
                // The values go into the form without URL-encoding. They contain no whitespace
                // because of the \S+? captures.
                stream.Write(String.Format("user_id={0}&clip_id={1}&video_id={2}", userID, clipID, videoID));
                stream.Close();

                string result;
                using (var reader = new StreamReader(request.GetResponse().GetResponseStream()))
                    result = reader.ReadToEnd();

                // The reply is read as query-style text. For example,
                // "status=1&filename=v/1.flv&x=2" gives "v/1.flv".
                string filename = new Regex("filename=(.+?)(?:&|$)").Match(result).Groups[1].Value;

                if (string.IsNullOrEmpty(filename))
                {
                    return null;
                }

                // The two parts are joined with no separator, so swfURL must already end where the
                // filename begins.
                mv.MovieUrl = swfURL + filename;
                mv.Name = "unknown";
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
