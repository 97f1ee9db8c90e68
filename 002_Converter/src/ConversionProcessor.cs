using System;
using System.Text;
using System.Threading;
using System.IO;
using MovieFinder;
using ClipExtractor.Business.Multimedia;

namespace Converter {
    /// <summary>
    /// Converts one clip on its own thread. The input is filePath + inputFileName + source
    /// extension, and the output is currentFilesPath + fileName + the format's extension.
    /// </summary>
    public class ConversionProcessor {
        private Movie clip;
        
        private string filePath;
        private string fileName;
        private string inputFileName;
        private string currentFilesPath;

        private ClipExtractor.Business.Multimedia.Converter.ConvertEventHandler conversionEndedHandler;
        private Format selectedFilesFormat;
        private Resolution resolution;
        private Conversion11ProgressDelegate progressHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConversionProcessor"/> class.
        /// </summary>
        /// <param name="clip">The clip.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="currentFilesPath">The current files path.</param>
        /// <param name="conversionEndedHandler">The conversion ended handler.</param>
        /// <param name="selectedFilesFormat">The selected format for the file.</param>
        public ConversionProcessor(Movie clip, string filePath, string inputFileName, string fileName, string currentFilesPath, ClipExtractor.Business.Multimedia.Converter.ConvertEventHandler conversionEndedHandler, Format selectedFilesFormat, Resolution resolution, Conversion11ProgressDelegate progressHandler) {
            this.clip = clip;
            this.filePath = filePath;
            this.fileName = fileName;
            this.inputFileName = inputFileName;
            this.currentFilesPath = currentFilesPath;
            this.conversionEndedHandler = conversionEndedHandler;
            this.selectedFilesFormat = selectedFilesFormat;
            this.resolution = resolution;
            this.progressHandler = progressHandler;
        }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public void Start() {
            // Start returns at once. The converter is built and the handlers are attached on this
            // worker thread rather than the caller's.
            Thread threadConvert = new Thread(ConvertAsync);
            threadConvert.Start();
        }

        /// <summary>
        /// Converts the clip in a new thread.
        /// </summary>
        private void ConvertAsync() {
            Converter11 converter = new Converter11();
            // A delegate of one type cannot be added to an event of another delegate type even
            // when the signatures match, so the handler's Invoke method is wrapped. A null handler
            // throws here.
            converter.ConvertationEnded += new Converter11.ConvertEventHandler(conversionEndedHandler.Invoke);
            converter.Format = selectedFilesFormat;
            converter.Resolution = resolution;
            converter.ProgressHandler = progressHandler;

            // Ensures a separator between folder and name: "C:\Clips" + "a" gives "C:\Clips\a"
            // instead of "C:\Clipsa".
            if (!filePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                filePath += Path.DirectorySeparatorChar;
            }

            converter.InputFile = filePath + inputFileName + GetSourceFileExtension();

            if (!currentFilesPath.EndsWith(Path.DirectorySeparatorChar.ToString())){
                currentFilesPath += Path.DirectorySeparatorChar;
            }

            converter.OutputFile = currentFilesPath + fileName + selectedFilesFormat.Extension;
            converter.Convert(false);
        }

        /// <summary>
        /// Gets the extension of the source file.
        /// </summary>
        /// <returns></returns>
        private string GetSourceFileExtension() {
            // A local file keeps its own extension, dot included. Anything else is taken to be a
            // downloaded clip, which Downloader saves as .flv.
            if (File.Exists(clip.MovieUrl)) { // If passed file.
                FileInfo fi = new FileInfo(clip.MovieUrl);
                return fi.Extension;
            }

            return ".flv";
        }
    }
}
