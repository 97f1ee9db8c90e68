namespace ClipExtractor.Business.Multimedia {
    /// <summary>
    /// An output format: the ffmpeg encoders and the file extension.
    /// </summary>
    public class Format {
        int id;
        string caption;
        string codec;
        string audioCodec;
        string extension;

        /// <param name="codec">The video encoder with its ffmpeg options, or null for the container's default.</param>
        /// <param name="audioCodec">The audio encoder with its ffmpeg options, or null for the container's default.</param>
        /// <param name="extension">The file extension without the dot.</param>
        public Format(int id, string caption, string codec, string audioCodec, string extension) {
            this.id = id;
            this.caption = caption;
            this.codec = codec;
            this.audioCodec = audioCodec;
            this.extension = "." + extension;
        }

        public int Id {
            get { return id; }
        }

        public string Caption {
            get { return caption; }
        }

        public string Codec {
            get { return codec; }
        }

        public string AudioCodec {
            get { return audioCodec; }
        }

        /// <summary>
        /// The file extension with the dot (".mp4").
        /// </summary>
        public string Extension {
            get { return extension; }
        }
    }
}
