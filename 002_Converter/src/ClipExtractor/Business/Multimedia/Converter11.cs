using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ClipExtractor.Business.Multimedia {
    public delegate void Conversion11ProgressDelegate(int progress, string fileName, Converter11 converter);

    /// <summary>
    /// The converters' base: the handler of their ConvertationEnded event.
    /// </summary>
    public class Converter {
        public delegate void ConvertEventHandler(object sender, EventArgs e);
    }

    /// <summary>
    /// Converts InputFile to OutputFile in the Format and Resolution with ffmpeg.
    /// </summary>
    public class Converter11 : Converter {
        private static readonly Regex durationRegex = new Regex(@"Duration: (\d+):(\d+):(\d+(?:\.\d+)?)");
        private static readonly Regex timeRegex = new Regex(@"^out_time_us=(\d+)");

        private Process process;
        private bool stopped;

        public event ConvertEventHandler ConvertationEnded;

        public Format Format { get; set; }

        /// <summary>
        /// The frame size; null or one of no size keeps the source's.
        /// </summary>
        public Resolution Resolution { get; set; }

        public string InputFile { get; set; }

        public string OutputFile { get; set; }

        /// <summary>
        /// Told the progress, 0..100, with InputFile.
        /// </summary>
        public Conversion11ProgressDelegate ProgressHandler { get; set; }

        /// <summary>
        /// Starts the conversion on a new thread and returns.
        /// </summary>
        public void Convert() {
            Convert(true);
        }

        /// <summary>
        /// Converts, on a new thread or on the calling one; ConvertationEnded is raised when ffmpeg is done.
        /// </summary>
        public void Convert(bool inNewThread) {
            if (inNewThread) {
                Thread thread = new Thread(Run);
                thread.IsBackground = true;
                thread.Start();
            } else {
                Run();
            }
        }

        /// <summary>
        /// Ends ffmpeg; a stopped conversion raises no ConvertationEnded.
        /// </summary>
        public void StopConversion() {
            lock (this) {
                stopped = true;
                if (process != null && !process.HasExited) {
                    process.Kill();
                }
            }
        }

        private void Run() {
            // An FLV kept as FLV: the file is already what was asked for.
            if (Path.GetFullPath(InputFile) != Path.GetFullPath(OutputFile)) {
                ProcessStartInfo startInfo = new ProcessStartInfo("ffmpeg", GetArguments());
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardError = true;
                startInfo.CreateNoWindow = true;
                lock (this) {
                    if (stopped) return;
                    process = Process.Start(startInfo);
                }

                double duration = 0;
                string line;
                while ((line = process.StandardError.ReadLine()) != null) {
                    Match match = durationRegex.Match(line);
                    if (match.Success && duration == 0) {
                        duration = int.Parse(match.Groups[1].Value) * 3600 + int.Parse(match.Groups[2].Value) * 60
                            + double.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture);
                    }
                    match = timeRegex.Match(line);
                    if (match.Success && duration > 0) {
                        ReportProgress((int)Math.Min(100, long.Parse(match.Groups[1].Value) / (duration * 10000)));
                    } else if (line == "progress=end") {
                        ReportProgress(100);
                    }
                }
                process.WaitForExit();
                if (stopped) return;
            }

            if (ConvertationEnded != null) {
                ConvertationEnded(this, EventArgs.Empty);
            }
        }

        private void ReportProgress(int progress) {
            if (ProgressHandler != null && !stopped) {
                ProgressHandler(progress, InputFile, this);
            }
        }

        private string GetArguments() {
            StringBuilder arguments = new StringBuilder("-y -nostdin -nostats -progress pipe:2");
            arguments.AppendFormat(" -i \"{0}\"", InputFile);
            if (Format.Codec != null) {
                arguments.Append(" -vcodec ").Append(Format.Codec);
            }
            if (Format.AudioCodec != null) {
                arguments.Append(" -acodec ").Append(Format.AudioCodec);
            }
            if (Resolution != null && Resolution.Width > 0) {
                arguments.AppendFormat(" -s {0}x{1}", Resolution.Width, Resolution.Height);
            }
            arguments.AppendFormat(" \"{0}\"", OutputFile);
            return arguments.ToString();
        }
    }
}
