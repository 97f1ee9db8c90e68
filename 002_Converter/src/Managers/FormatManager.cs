using System;
using System.Windows.Forms;
using ClipExtractor.Business.Multimedia;
using Converter.Formats;

namespace Converter.Managers {
    /// <summary>
    /// Fills the ribbon's format and quality choices.
    /// </summary>
    public class FormatManager {
        private static FormatManager current = new FormatManager();

        private FormatManager() {
        }

        public static FormatManager Current {
            get {
                return current;
            }
        }

        /// <summary>
        /// Adds one drop-down entry per format to the button; the entry's Tag is the format.
        /// </summary>
        public void FillInFormats(RibbonButton button, EventHandler formatClickHandler) {
            foreach (AdvancedFormat format in AdvancedFormatCollection.Instance) {
                RibbonButton item = new RibbonButton();
                item.Text = format.Caption;
                item.Image = format.Image;
                item.SmallImage = format.SmallImage;
                item.Tag = format;
                item.Click += formatClickHandler;
                button.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Replaces the combo box's entries with the resolutions (Tag = the resolution) and shows the first as chosen.
        /// </summary>
        public void FillInResolutions(Resolution[] resolutions, RibbonComboBox comboBox, EventHandler resolutionClickHandler) {
            comboBox.DropDownItems.Clear();
            foreach (Resolution resolution in resolutions) {
                RibbonButton item = new RibbonButton();
                item.Text = resolution.Caption;
                item.Tag = resolution;
                item.Click += resolutionClickHandler;
                comboBox.DropDownItems.Add(item);
            }
            comboBox.TextBoxText = comboBox.DropDownItems[0].Text;
            comboBox.Tag = comboBox.DropDownItems[0].Tag;
        }
    }

    public static class RibbonUtilities {
        /// <summary>
        /// The index of the entry the combo box shows, 0 when it shows none of them.
        /// </summary>
        public static int GetRibbonComboboxSelectedIndex(RibbonComboBox comboBox) {
            for (int i = 0; i < comboBox.DropDownItems.Count; i++) {
                if (comboBox.DropDownItems[i].Text == comboBox.TextBoxText) {
                    return i;
                }
            }
            return 0;
        }
    }
}
