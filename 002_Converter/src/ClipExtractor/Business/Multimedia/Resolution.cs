using System.Collections.Generic;

namespace ClipExtractor.Business.Multimedia {
    /// <summary>
    /// A frame size to convert to; none (0 x 0) keeps the source's size.
    /// </summary>
    public class Resolution {
        string caption;
        int width;
        int height;

        public Resolution(string caption, int width, int height) {
            this.caption = caption;
            this.width = width;
            this.height = height;
        }

        public string Caption {
            get { return caption; }
        }

        public int Width {
            get { return width; }
        }

        public int Height {
            get { return height; }
        }

        public override string ToString() {
            return caption;
        }
    }

    /// <summary>
    /// The sizes offered for each kind of format.
    /// </summary>
    public static class ResolutionCollection {
        /// <summary>
        /// The standard sizes; the first keeps the source's size.
        /// </summary>
        public static readonly List<Resolution> Instance = new List<Resolution>(new Resolution[] {
            new Resolution("Same as source", 0, 0),
            new Resolution("320 x 240", 320, 240),
            new Resolution("480 x 360", 480, 360),
            new Resolution("640 x 480", 640, 480)
        });

        /// <summary>
        /// The standard sizes and the HD ones.
        /// </summary>
        public static readonly List<Resolution> InstanceHD = new List<Resolution>(Instance.ToArray()) {
            new Resolution("1280 x 720 (HD)", 1280, 720),
            new Resolution("1920 x 1080 (Full HD)", 1920, 1080)
        };

        /// <summary>
        /// The sizes 3GP's H.263 encoder accepts.
        /// </summary>
        public static readonly List<Resolution> Instance3gp = new List<Resolution>(new Resolution[] {
            new Resolution("176 x 144", 176, 144),
            new Resolution("352 x 288", 352, 288)
        });

        /// <summary>
        /// Phone screen sizes, the largest last.
        /// </summary>
        public static readonly List<Resolution> InstanceWP7 = new List<Resolution>(new Resolution[] {
            new Resolution("320 x 240", 320, 240),
            new Resolution("480 x 272", 480, 272),
            new Resolution("640 x 480", 640, 480),
            new Resolution("800 x 480", 800, 480)
        });
    }
}
