/*
 * A mutable holder of default choices for the download and conversion sides: each has a video
 * format index, a quality index, an output folder and an auto-start flag. Values are stored
 * exactly as given, with no range check on indexes and no change to paths. The parameterless
 * constructor leaves the indexes at 0, the paths null and the flags false.
 */
using System;

namespace Converter {
    public class DefaultSettings {
        /// <summary>
        /// Download-side defaults, each exposed by the matching property below.
        /// </summary>
        int downloadVideoFormatIndex;
        int downloadQualityIndex;
        string downloadSaveInPath;
        bool downloadAutoStart;

        /// <summary>
        /// Conversion-side defaults, with the same four kinds of value as the download group.
        /// </summary>
        int conversionVideoFormatIndex;
        int conversionQualityIndex;
        string conversionSaveInPath;
        bool conversionAutoStart;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultSettings"/> class.
        /// </summary>
        public DefaultSettings() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultSettings"/> class.
        /// </summary>
        /// <param name="downloadVideoFormatIndex">Index of the download video format.</param>
        /// <param name="downloadQualityIndex">Index of the download quality.</param>
        /// <param name="conversionVideoFormatIndex">Index of the conversion video format.</param>
        /// <param name="conversionQualityIndex">Index of the conversion quality.</param>
        public DefaultSettings(int downloadVideoFormatIndex, int downloadQualityIndex, string downloadSaveInPath, bool downloadAutoStart, int conversionVideoFormatIndex, int conversionQualityIndex, string conversionSaveInPath, bool conversionAutoStart) {
            // Assigned through the property setter, unlike the other fields, but the setter only
            // stores the value, so the effect is the same.
            this.DownloadVideoFormatIndex = downloadVideoFormatIndex;
            this.downloadQualityIndex = downloadQualityIndex;
            this.downloadSaveInPath = downloadSaveInPath;
            this.downloadAutoStart = downloadAutoStart;

            this.conversionVideoFormatIndex = conversionVideoFormatIndex;
            this.conversionQualityIndex = conversionQualityIndex;
            this.conversionSaveInPath = conversionSaveInPath;
            this.conversionAutoStart = conversionAutoStart;
        }

        /// <summary>
        /// Stored as given, and nothing checks it against the size of any format list, so a
        /// negative or too-large index is kept.
        /// </summary>
        public int DownloadVideoFormatIndex {
            get {
                return downloadVideoFormatIndex;
            }
            set {
                downloadVideoFormatIndex = value;
            }
        }
        /// <summary>
        /// The quality index is stored unchecked in the same way.
        /// </summary>
        public int DownloadQualityIndex {
            get {
                return downloadQualityIndex;
            }
            set {
                downloadQualityIndex = value;
            }
        }
        /// <summary>
        /// The folder path is kept verbatim, so trailing separators and null pass through
        /// unchanged.
        /// </summary>
        public string DownloadSaveInPath {
            get {
                return downloadSaveInPath;
            }
            set {
                downloadSaveInPath = value;
            }
        }

        /// <summary>
        /// A plain flag that is false after the parameterless constructor.
        /// </summary>
        public bool DownloadAutoStart {
            get {
                return downloadAutoStart;
            }
            set {
                downloadAutoStart = value;
            }
        }

        /// <summary>
        /// The conversion counterpart of DownloadVideoFormatIndex, equally unchecked.
        /// </summary>
        public int ConversionVideoFormatIndex {
            get {
                return conversionVideoFormatIndex;
            }
            set {
                conversionVideoFormatIndex = value;
            }
        }
        public int ConversionQualityIndex {
            get {
                return conversionQualityIndex;
            }
            set {
                conversionQualityIndex = value;
            }
        }
        /// <summary>
        /// Kept verbatim, like DownloadSaveInPath.
        /// </summary>
        public string ConversionSaveInPath {
            get {
                return conversionSaveInPath;
            }
            set {
                conversionSaveInPath = value;
            }
        }

        public bool ConversionAutoStart {
            get {
                return conversionAutoStart;
            }
            set {
                conversionAutoStart = value;
            }
        }
    }
}
