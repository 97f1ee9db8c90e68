// Stand-in for Office2007Button.SpecialButton, an Office 2007 style button library that no package
// served here holds: a plain Button with the two properties the designer sets.
using System.Drawing;
using System.Windows.Forms;

namespace Office2007Button {
    public class SpecialButton : Button {
        public Point AdjustImageLocation { get; set; }

        public bool PressedButton { get; set; }
    }
}
