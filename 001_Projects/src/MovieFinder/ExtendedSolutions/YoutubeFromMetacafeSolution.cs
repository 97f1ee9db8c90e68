namespace MovieFinder.ExtendedSolutions
{
    using System.Text.RegularExpressions;

    /// <summary>
    /// Solution for renewing Youtube links which are hosted in Metacafe.
    /// </summary>
    public class YoutubeFromMetacafeSolution
    {
        public string GetYouTubeUrl(string metacafeUrl)
        {
            // Captures from the first "yt-" up to the next slash; "/yt-abc/x" yields id "abc".
            var rg = new Regex("yt-(.+?)/");
            Match match = rg.Match(metacafeUrl);

            if (match.Success)
            {
                return "http://www.youtube.com/watch?v=" + match.Groups[1].Value;
            }

            // Empty, not null, when no id matches.
            return "";
        }
    }
}
