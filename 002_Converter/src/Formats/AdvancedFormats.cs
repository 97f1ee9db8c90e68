/*
 * A catalogue of output formats. AdvancedFormat extends the library's Format with a large image, a
 * small image and a short label. AdvancedFormatCollection is a single shared list, filled once
 * when the type is initialized, holding every format offered. Entries are in a fixed order that
 * differs from id order, so anything holding a list index rather than an id depends on that order.
 * FormatTypes names the ids numerically.
 */
using System;
using System.Collections.Generic;
using ClipExtractor.Business.Multimedia;
using System.Drawing;
using ClipExtractor.Shared.Utilities;

namespace Converter.Formats {
    public class AdvancedFormat:Format {
        Image image; // 32*32
        Image smallImage; // 16*16
        string shortText;

        /// <summary>
        /// The first five arguments go to Format unchanged, and only the two images and the short
        /// label are kept here.
        /// </summary>
        public AdvancedFormat(int id, string caption, string codec, string audioCodec, string extension, Image image, string shortText, Image smallImage) :
            base(id, caption, codec, audioCodec, extension){
            this.image = image;
            this.shortText = shortText;
            this.smallImage = smallImage;
        }

        public Image Image {
            get {
                return image;
            }
            set {
                image = value;
            }
        }
        public Image SmallImage{
            get {
                return smallImage;
            }
            set {
                smallImage = value;
            }
        }

        public string ShortText {
            get {
                return shortText;
            }
            set {
                shortText = value;
            }
        }
    }

    public class AdvancedFormatCollection
      : List<AdvancedFormat> {
        /// <summary>
        /// Member values equal the ids passed to the constructor below; id 8 has no member, so it
        /// can only be matched by number.
        /// </summary>
        public enum FormatTypes {
            AVIForWindows = 1,
            MOVForMac = 2,
            MP4forIPodPSP = 3,
            MP4WindowsMobile = 4,
            ThreeGPForMobile = 5,
            FlashVideo = 6,
            MP3 = 7,
            WMV = 9,
            WMA = 10,
            MPG = 11,
            iPad = 12,
            WP7 = 13,
        }

        // Singleton pattern implemented by instantiating objects here
        private static readonly AdvancedFormatCollection instance = new AdvancedFormatCollection();

        /// <summary>
        /// Every caller shares this list, and because it derives from List, any entry added or
        /// removed through it changes it for all callers.
        /// </summary>
        public static AdvancedFormatCollection Instance {
            get {
                return instance;
            }
        }

        /// <summary>
        /// Entries are added in an order that is not id order (8 follows 1; 12 and 13 follow 3), so
        /// list index and id must not be confused.
        /// </summary>
        private AdvancedFormatCollection() {
            // A null codec or audio codec is passed to Format unchanged, and its meaning is
            // decided there. Extensions are given without a leading dot.
            this.Add(new AdvancedFormat(1, "AVI for Windows", "libxvid", null, "avi", 
                FileManager.GetResourceIcon("Converter.Icons.avi-32.png"), "AVI", FileManager.GetResourceIcon("Converter.Icons.avi-16.png")));

			// Shares the AVI icon pair and extension with id 1, so the two entries differ only by
			// caption and codecs.
			this.Add(new AdvancedFormat(8, "AVI for DVD player", "msmpeg4", "mp2", "avi", 
                FileManager.GetResourceIcon("Converter.Icons.avi-32.png"), "AVI", FileManager.GetResourceIcon("Converter.Icons.avi-16.png")));
			
			this.Add(new AdvancedFormat(2, "QuickTime (MOV)", null, "aac -strict experimental", "mov", 
                FileManager.GetResourceIcon("Converter.Icons.mov-32.png"), "MOV", FileManager.GetResourceIcon("Converter.Icons.mov-16.png")));
            
			this.Add(new AdvancedFormat(3, "MP4 for iPod/PSP", null, "aac -strict experimental", "mp4", 
                FileManager.GetResourceIcon("Converter.Icons.mp4-32.png"), "iPod MP4", FileManager.GetResourceIcon("Converter.Icons.mp4-16.png")));
            
			// Ids 3, 12, 13 and 4 all use the same MP4 icons and extension and are told apart by
			// caption and short label.
			this.Add(new AdvancedFormat(12, "MP4 for iPhone/iPad (H.264 + AAC)", "libx264", "aac -strict experimental", "mp4", 
                FileManager.GetResourceIcon("Converter.Icons.mp4-32.png"), "iPad MP4", FileManager.GetResourceIcon("Converter.Icons.mp4-16.png")));
            
			this.Add(new AdvancedFormat(13, "MP4 for Windows Phone 7 (H.264 + AAC)", "libx264", "aac -strict experimental", "mp4", 
                FileManager.GetResourceIcon("Converter.Icons.mp4-32.png"), "WP7 MP4", FileManager.GetResourceIcon("Converter.Icons.mp4-16.png")));
            
			// Some codec strings carry extra option text after the codec name, as here and in the
			// 3GP and WMA audio codecs. That text travels inside the same string.
			this.Add(new AdvancedFormat(4, "MP4 for Windows Mobile", "libx264 -b 650k", "aac -strict experimental", "mp4", 
                FileManager.GetResourceIcon("Converter.Icons.mp4-32.png"), "WM MP4", FileManager.GetResourceIcon("Converter.Icons.mp4-16.png")));
            
			this.Add(new AdvancedFormat(5, "3GP for Mobile", null, "aac -strict experimental -ac 1", "3gp", 
                FileManager.GetResourceIcon("Converter.Icons.3gp-32.png"), "3GP", FileManager.GetResourceIcon("Converter.Icons.3gp-16.png")));
            
			this.Add(new AdvancedFormat(6, "Flash video", "flv", null, "flv", 
                FileManager.GetResourceIcon("Converter.Icons.flv-32.png"), "FLV", FileManager.GetResourceIcon("Converter.Icons.flv-16.png")));
            
			// MP3 and MPEG are the only entries with both codecs null.
			this.Add(new AdvancedFormat(7, "MP3 (audio only)", null, null, "mp3", 
                FileManager.GetResourceIcon("Converter.Icons.mp3-32.png"), "MP3", FileManager.GetResourceIcon("Converter.Icons.mp3-16.png")));
            
			this.Add(new AdvancedFormat(9, "Windows Media Video", "wmv2", "wmav2", "wmv", 
                FileManager.GetResourceIcon("Converter.Icons.wmv-32.png"), "WMV", FileManager.GetResourceIcon("Converter.Icons.wmv-16.png")));

			this.Add(new AdvancedFormat(10, "Windows Media Audio", null, "wmav2 -vn", "wma", 
                FileManager.GetResourceIcon("Converter.Icons.wma-32.png"), "WMA", FileManager.GetResourceIcon("Converter.Icons.wma-16.png")));
			
			this.Add(new AdvancedFormat(11, "MPEG Video", null, null, "mpg", 
                FileManager.GetResourceIcon("Converter.Icons.mpg-32.png"), "MPEG", FileManager.GetResourceIcon("Converter.Icons.mpg-16.png")));
        }
    }
}
