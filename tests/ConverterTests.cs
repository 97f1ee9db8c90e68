/*
 * Runs xUnit tests that drive the download and conversion classes against real ffmpeg output. Each
 * test gets a fresh temp folder, which the constructor creates and Dispose deletes with everything
 * in it. The tests make test-pattern clips with ffmpeg's lavfi testsrc source and check the
 * results with ffprobe, so both programs must be on PATH. The download test serves its clip bytes
 * from a LocalWeb page table. It then waits on events set by handlers that the classes call from
 * other threads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ClipExtractor.Business.Multimedia;
using Converter;
using Converter.Formats;
using MovieFinder;
using Xunit;

namespace Tests {
    public class ConverterTests : IDisposable {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "converter-tests-" + Guid.NewGuid().ToString("N"));

        public ConverterTests() {
            Directory.CreateDirectory(folder);
        }

        public void Dispose() {
            Directory.Delete(folder, true);
        }

        internal static string Run(string program, string arguments) {
            ProcessStartInfo startInfo = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(startInfo)) {
                // Reading all output before WaitForExit keeps a child that fills the pipe from
                // blocking forever. Trimming drops ffprobe's trailing newline so results compare
                // as plain strings.
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return output;
            }
        }

        internal static string MakeClip(string path, int seconds) {
            // -y overwrites an existing file and -v error keeps the log quiet; ffmpeg picks the
            // container from the extension of path, so clip.avi and source.flv give different
            // files from the same source.
            Run("ffmpeg", "-v error -y -f lavfi -i testsrc=duration=" + seconds + ":size=320x240 \"" + path + "\"");
            return path;
        }

        private static string FrameSize(string path) {
            // Prints the first video stream's width and height as "width,height", for example
            // "320,240" for a MakeClip file.
            return Run("ffprobe", "-v error -select_streams v:0 -show_entries stream=width,height -of csv=p=0 \"" + path + "\"");
        }

        private static AdvancedFormat FormatById(int id) {
            return AdvancedFormatCollection.Instance.Find(delegate(AdvancedFormat f) { return f.Id == id; });
        }

        [Fact]
        public void ConversionProcessor_ConvertsTheFileToTheChosenFormatAndSize() {
            string clip = MakeClip(Path.Combine(folder, "clip.avi"), 1);
            string output = Path.Combine(folder, "out");
            Directory.CreateDirectory(output);
            ManualResetEvent ended = new ManualResetEvent(false);
            object endedSender = null;
            List<int> progress = new List<int>();
            Movie movie = new Movie { Name = "converted", MovieUrl = clip };

            // A 320x240 clip is converted with format 12 and resolution entry 3. The assertions
            // below expect converted.mp4 of 640x480 in the output folder, and the end handler's
            // sender to be the Converter11 that read the clip. The progress handler also checks
            // that every report names the input file.
            new ConversionProcessor(movie, folder, "clip", "converted", output,
                delegate(object sender, EventArgs e) { endedSender = sender; ended.Set(); },
                FormatById(12), ResolutionCollection.Instance[3],
                delegate(int p, string file, Converter11 converter) { Assert.Equal(clip, file); progress.Add(p); }).Start();

            // The end and progress handlers run on another thread, so the test waits up to a
            // minute on the event before it reads what they stored.
            Assert.True(ended.WaitOne(60000));
            Assert.Equal(clip, ((Converter11)endedSender).InputFile);
            Assert.Equal("640,480", FrameSize(Path.Combine(output, "converted.mp4")));
            Assert.Equal(100, progress[progress.Count - 1]);
        }

        [Fact]
        public void Downloader_DownloadsIntoTheFolderAndConvertsAtTheSourceSize() {
            byte[] clip = File.ReadAllBytes(MakeClip(Path.Combine(folder, "source.flv"), 1));
            List<int> progress = new List<int>();
            ManualResetEvent completed = new ManualResetEvent(false);
            using (LocalWeb web = new LocalWeb()) {
                web.Pages.Add("cdn.example.com/clip.flv", clip);
                // With format 3 and a null resolution, the test expects the downloaded bytes kept
                // unchanged as clip.flv and a converted clip.mp4 at the source's 320x240. Progress
                // handlers may run on several threads, hence the lock around the list.
                new Downloader("http://cdn.example.com/clip.flv", FormatById(3), null, folder, "clip",
                    delegate(int percents, int line, Downloader d, int total) { lock (progress) progress.Add(percents); },
                    delegate { completed.Set(); }, 0, delegate { }).Start();
                Assert.True(completed.WaitOne(60000));
            }

            Assert.Equal(clip, File.ReadAllBytes(Path.Combine(folder, "clip.flv")));
            Assert.Equal("320,240", FrameSize(Path.Combine(folder, "clip.mp4")));
            // The reports must include 85 somewhere and must end at 100.
            Assert.Contains(85, progress);
            Assert.Equal(100, progress[progress.Count - 1]);
        }

        [Fact]
        public void Downloader_StoppedBeforeItsClientIsMade_DoesNotThrow() {
            new Downloader("http://cdn.example.com/clip.flv", FormatById(3), null, folder, "clip", delegate { }, delegate { }, 0, delegate { }).StopDownloading();
        }

        [Fact]
        public void Converter11_SameFileInAndOut_EndsAtOnceWithoutTouchingIt() {
            string clip = MakeClip(Path.Combine(folder, "clip.flv"), 1);
            DateTime written = File.GetLastWriteTimeUtc(clip);
            bool ended = false;
            // When InputFile and OutputFile are the same path, Convert(false) must raise
            // ConvertationEnded before it returns and leave the file's write time unchanged.
            Converter11 converter = new Converter11 { Format = FormatById(6), InputFile = clip, OutputFile = clip };
            converter.ConvertationEnded += delegate { ended = true; };

            converter.Convert(false);

            Assert.True(ended);
            Assert.Equal(written, File.GetLastWriteTimeUtc(clip));
        }

        [Fact]
        public void Converter11_Stopped_EndsFfmpegAndRaisesNoEnd() {
            // A 60-second clip converted to WMV at an HD resolution runs long enough to be stopped
            // midway. The first progress report shows that ffmpeg is working. After StopConversion
            // the converting thread must finish within 10 seconds, and ConvertationEnded must not
            // fire.
            string clip = MakeClip(Path.Combine(folder, "long.avi"), 60);
            ManualResetEvent progressed = new ManualResetEvent(false);
            bool ended = false;
            Converter11 converter = new Converter11 {
                Format = FormatById(9), Resolution = ResolutionCollection.InstanceHD[5], InputFile = clip, OutputFile = Path.Combine(folder, "long.wmv"),
                ProgressHandler = delegate { progressed.Set(); }
            };
            converter.ConvertationEnded += delegate { ended = true; };

            Thread thread = new Thread(delegate() { converter.Convert(false); });
            thread.Start();
            Assert.True(progressed.WaitOne(60000));
            converter.StopConversion();

            Assert.True(thread.Join(10000));
            Assert.False(ended);
        }
    }
}
