using System.Drawing;

namespace Converter.Properties {
    /// <summary>
    /// The program's images; the missing art is a blank placeholder.
    /// </summary>
    internal static class Resources {
        internal static Bitmap Refresh {
            get {
                return new Bitmap(16, 16);
            }
        }
    }
}
