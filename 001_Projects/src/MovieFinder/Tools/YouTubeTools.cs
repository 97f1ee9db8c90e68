using ClipExtractor.Shared.Resolutions;

namespace MovieFinder.Tools {
    public static class YouTubeTools {
        /// <summary>
        /// The get_video query of the clip, as YouTubeSolution builds it from the id and token.
        /// </summary>
        public static string GetQueryUrl(YoutubeMovie movie) {
            return string.Format("http://www.youtube.com/get_video?video_id={0}&t={1}", movie.VideoId, movie.Token);
        }
    }
}
