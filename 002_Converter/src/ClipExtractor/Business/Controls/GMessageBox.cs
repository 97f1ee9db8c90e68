/*
 * Shows message boxes whose title comes from the appName application setting. ShowQuestion turns
 * the dialog result into Result, where only Yes gives YES.
 */
using System.Configuration;
using System.Windows.Forms;

namespace ClipExtractor.Business.Controls {
    /// <summary>
    /// The program's message boxes, titled with its name.
    /// </summary>
    public static class GMessageBox {
        public enum Result {
            YES,
            NO
        }

        public static void ShowError(string message) {
            Show(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowExclamation(string message) {
            Show(message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static void ShowInfo(string message) {
            Show(message, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static Result ShowQuestion(string message) {
            // Any result other than Yes, however the box was closed, counts as NO.
            return Show(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes ? Result.YES : Result.NO;
        }

        private static DialogResult Show(string message, MessageBoxButtons buttons, MessageBoxIcon icon) {
            // A missing appName key gives a null caption rather than an error.
            return MessageBox.Show(message, ConfigurationManager.AppSettings["appName"], buttons, icon);
        }
    }
}
