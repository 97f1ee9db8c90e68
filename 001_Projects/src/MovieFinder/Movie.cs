namespace MovieFinder {
    /// <summary>
    /// A clip found on a web page: where its video file is, and how it is listed.
    /// </summary>
    public class Movie {
        private string name;
        private string description;
        private string imageUrl;
        private string movieUrl;
        private string targetFilePath;
        private int progress;
        private string size;

        public string Name {
            get { return name; }
            set { name = value; }
        }

        public string Description {
            get { return description; }
            set { description = value; }
        }

        public string ImageUrl {
            get { return imageUrl; }
            set { imageUrl = value; }
        }

        /// <summary>
        /// The URL of the video file (or the path of a local file to convert).
        /// </summary>
        public string MovieUrl {
            get { return movieUrl; }
            set { movieUrl = value; }
        }

        /// <summary>
        /// The file the clip is saved to once downloaded and converted.
        /// </summary>
        public string TargetFilePath {
            get { return targetFilePath; }
            set { targetFilePath = value; }
        }

        /// <summary>
        /// Download and conversion progress, 0..100.
        /// </summary>
        public int Progress {
            get { return progress; }
            set { progress = value; }
        }

        public string Size {
            get { return size; }
            set { size = value; }
        }
    }

    public delegate void FinderEventHandler(object sender, System.EventArgs e);
}
