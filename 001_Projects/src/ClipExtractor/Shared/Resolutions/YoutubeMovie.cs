namespace ClipExtractor.Shared.Resolutions {
    /// <summary>
    /// What a YouTube page tells of its clip.
    /// </summary>
    public class YoutubeMovie {
        private string videoId;
        private string token;
        private string fmtUrlMap;
        private string title;
        private string description;
        private bool mp4Present;

        public string VideoId {
            get { return videoId; }
            set { videoId = value; }
        }

        public string Token {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// The format to URL map of the clip's files.
        /// </summary>
        public string FmtUrlMap {
            get { return fmtUrlMap; }
            set { fmtUrlMap = value; }
        }

        public string Title {
            get { return title; }
            set { title = value; }
        }

        public string Description {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Whether the clip is served as MP4 (format 18).
        /// </summary>
        public bool Mp4Present {
            get { return mp4Present; }
            set { mp4Present = value; }
        }
    }
}
