/*
 * A fixed dialog that lists the resolutions in the order it was given them, so list item i stands
 * for resolutions[i]. The OK button or a double-click closes it with OK, and Selection maps the
 * chosen index back to the array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MovieFinder;

namespace ClipExtractor.Business.Controls {
    /// <summary>
    /// Asks which of the resolutions the site offers to download.
    /// </summary>
    public class ResolutionSelectorPopup : Form {
        private ListBox listBoxResolutions = new ListBox();
        private ExtendedFinder.Resolution[] resolutions;

        public ResolutionSelectorPopup(ExtendedFinder.Resolution[] resolutions) {
            this.resolutions = resolutions;
            Text = "Select the video quality";
            ClientSize = new Size(240, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;

            Button buttonOk = new Button();
            buttonOk.Text = "OK";
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Dock = DockStyle.Bottom;
            AcceptButton = buttonOk;

            listBoxResolutions.Dock = DockStyle.Fill;
            foreach (ExtendedFinder.Resolution resolution in resolutions) {
                // W1280H720 reads "1280 x 720"
                listBoxResolutions.Items.Add(resolution.ToString().Replace("W", "").Replace("H", " x "));
            }
            // Setting index 0 throws on an empty array, so at least one resolution must be passed.
            listBoxResolutions.SelectedIndex = 0;
            // Setting DialogResult on a modal form closes it, so a double-click acts like pressing
            // OK.
            listBoxResolutions.DoubleClick += delegate { DialogResult = DialogResult.OK; };

            // Docking is laid out in reverse of the order controls are added, so the button takes
            // the bottom first and the list fills the rest; adding them the other way round would
            // let the list run under the button.
            Controls.Add(listBoxResolutions);
            Controls.Add(buttonOk);
        }

        /// <summary>
        /// The chosen resolution (the first until another is chosen).
        /// </summary>
        public ExtendedFinder.Resolution Selection {
            get {
                return resolutions[listBoxResolutions.SelectedIndex];
            }
        }
    }
}
