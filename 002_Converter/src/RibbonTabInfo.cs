using System.Windows.Forms;

namespace Converter {
    /// <summary>
    /// A ribbon tab with the name App.config's excluded tabs know it by.
    /// </summary>
    public class RibbonTabInfo {
        private RibbonTab tab;
        private string name;

        public RibbonTabInfo(RibbonTab tab, string name) {
            this.tab = tab;
            this.name = name;
        }

        public RibbonTab Tab {
            get {
                return tab;
            }
        }

        public string Name {
            get {
                return name;
            }
        }
    }
}
