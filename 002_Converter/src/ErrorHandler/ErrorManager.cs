using System;
using System.Diagnostics;
using ClipExtractor.Business.Controls;

namespace Converter.ErrorHandler {
    public class ErrorManager {
        private static ErrorManager current = new ErrorManager();

        private ErrorManager() {
        }

        public static ErrorManager Current {
            get {
                return current;
            }
        }

        /// <summary>
        /// Logs the error and tells the user; a critical error ends the program.
        /// </summary>
        public void HandleError(string stackTrace, string message, bool critical) {
            Trace.TraceError(message + Environment.NewLine + stackTrace);
            GMessageBox.ShowError(message);
            if (critical) {
                Environment.Exit(1);
            }
        }
    }
}
