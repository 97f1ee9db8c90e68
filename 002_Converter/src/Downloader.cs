/*
 * Downloads one clip with WebClient on a worker thread into path, separator, outputFile and
 * ".flv". After a successful download it runs Converter11 to turn that file into the chosen format
 * in the same folder. Both phases report through one DownloadProgressHandler tagged with
 * lineIndex: the download is scaled into 0-85 unless the target extension equals ".flv", and
 * conversion maps into 85-100. downloadCompleted is raised only from the converter's
 * ConvertationEnded. StopDownloading cancels whichever phase is active.
 */
using System;
using System.Text;
using System.Threading;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;
using ClipExtractor.Business.Multimedia;
using MovieFinder;

namespace Converter {
	/// <summary>
	/// Downloads a clip.
	/// </summary>
	public class Downloader {
		/// <summary>
		/// Downloads the progress handler. To update the UI.
		/// </summary>
		/// <param name="percents">The progress.</param>
		/// <param name="lineIndex">Index of the line.</param>
		public delegate void DownloadProgressHandler(int percents, int lineIndex, Downloader downloader, int totalBytes);
		/// <summary>
		/// Receives the row's lineIndex after a failed download, so the caller can mark that row.
		/// </summary>
		public delegate void NonCriticalErrorHandler(int lineIndex);

		/// <summary>
		/// Every download is saved with this extension whatever the target format, and the
		/// converter then reads that file.
		/// </summary>
		private string extension = ".flv";
		
		private string url;
		
		/// <summary>
		/// The downloader's format.
		/// </summary>
		private Format format;
		private string path;

		/// <summary>
		/// The chosen video resolution.
		/// </summary>
		private Resolution resolution;
		private string outputFile;

		/// <summary>
		/// Kept so that StopDownloading can cancel the request in flight.
		/// </summary>
		private WebClient downloadClient;
		private DateTime startTime;

		private DownloadProgressHandler downloadProgressDelegate;
		private EventHandler downloadCompleted;
		private int lineIndex;
		private Converter11 converter;
		/// <summary>
		/// Set once conversion begins, and decides whether StopDownloading targets the web client
		/// or the converter.
		/// </summary>
		private bool isConverting = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="Downloader"/> class.
		/// </summary>
		/// <param name="url">The URL.</param>
		/// <param name="format">The output format.</param>
		/// <param name="resolution">The download resolution.</param>
		/// <param name="path">The path.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="downloadProgressDelegate">The download progress delegate.</param>
		/// <param name="downloadCompleted">The download completed.</param>
		/// <param name="lineIndex">Index of the line.</param>
		public Downloader(
			string url,
			Format format,
			Resolution resolution,
			string path, 
			string fileName, 
			DownloadProgressHandler downloadProgressDelegate, 
			EventHandler downloadCompleted, 
			int lineIndex,
			NonCriticalErrorHandler nonCriticalErrorHandler) {

			this.url = url;
			this.format = format;
			this.path = path;
			this.outputFile = fileName;
			this.resolution = resolution;
			this.downloadProgressDelegate = downloadProgressDelegate;
			this.downloadCompleted = downloadCompleted;
			this.lineIndex = lineIndex;
			this.nonCriticalErrorHandler = nonCriticalErrorHandler;
		}

		/// <summary>
		/// Starts this instance.
		/// </summary>
		public void Start() {
			// DownloadAsync runs on a new thread so that Start returns at once.
			Thread downloadingThread = new Thread(DownloadAsync);
			downloadingThread.Start();
		}

		/// <summary>
		/// Downloads the clip in a new thread.
		/// </summary>
		public void DownloadAsync() {
			downloadProgressDelegate(0, 0, this, 0);
			
			using (WebClient webClient = new WebClient()) {
				this.downloadClient = webClient;
				this.startTime = DateTime.Now;

				webClient.Headers.Add(HttpRequestHeader.UserAgent, "Mozilla/5.0 (Windows; U; MSIE 9.0; WIndows NT 9.0; en-US))");
				webClient.Headers.Add(HttpRequestHeader.Accept, "text/xml,application/xml,application/xhtml+xml,text/html;q=0.9,text/plain;q=0.8,image/png,*/*;q=0.5");
				webClient.Headers.Add(HttpRequestHeader.KeepAlive, "true");
				webClient.Headers.Add(HttpRequestHeader.ContentType, "application/x-www-form-urlencoded");
				webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(DownloadProgressChanged);
				webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(DownloadFileCompleted);
				// The saved file name is rebuilt in DownloadFileCompleted as the converter's
				// input, so the two must stay in step. Completion arrives through the handlers
				// attached above.
				webClient.DownloadFileAsync(new Uri(url), path + System.IO.Path.DirectorySeparatorChar + outputFile + extension);
			}
		}
		NonCriticalErrorHandler nonCriticalErrorHandler;
		
		private void DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e) {
			// A cancelled download falls through both branches, so neither conversion nor
			// downloadCompleted follows.
			if (!e.Cancelled && e.Error == null) {
				converter = new Converter11();
				converter.ConvertationEnded += new Converter11.ConvertEventHandler(ConvertationEnded);
				converter.Format = format;
				converter.Resolution = resolution;
				converter.InputFile = path + System.IO.Path.DirectorySeparatorChar + outputFile + extension; 
				// The output keeps the same base name in the same folder, with format.Extension
				// appended directly.
				converter.OutputFile = path + System.IO.Path.DirectorySeparatorChar + outputFile + format.Extension; 
				converter.ProgressHandler = new Conversion11ProgressDelegate(ConversionProgressChanged);
				
				converter.Convert();
				isConverting = true;
			} else if (e.Error != null && !e.Cancelled) {
				// Besides logging, the error passes this row's index to nonCriticalErrorHandler,
				// and downloadCompleted is not raised.
				ErrorHandler.ErrorManager.Current.HandleError(e.Error.StackTrace, e.Error.Message + " This may happen if your computer is protected by a firewall. Please make sure to put the application on the exceptions list.", false);
				nonCriticalErrorHandler(lineIndex);
			}
		}

		private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e) {
			// For a target other than ".flv", 40 percent downloaded reports (int)(40 * 0.85) = 34,
			// leaving 85-100 for conversion.
			if (format.Extension == ".flv") {
				downloadProgressDelegate(e.ProgressPercentage, lineIndex, this, (int)e.TotalBytesToReceive);
			} else {
				downloadProgressDelegate((int)(e.ProgressPercentage * 0.85), lineIndex, this, (int)e.TotalBytesToReceive);
			}
		}

		private void ConversionProgressChanged(int progress, string fileName, Converter11 converter) {
			// Conversion progress of 50 gives (int)(85 + 7.5) = 92, and total bytes is sent as 0
			// in this phase.
			downloadProgressDelegate(
				(int)(85 + progress * 0.15), 
				lineIndex, 
				this, 
				0);
		}

		/// <summary>
		/// Completion is forwarded with the converter as the sender.
		/// </summary>
		private void ConvertationEnded(object sender, EventArgs e) {
			downloadCompleted(sender, e);
		}

		/// <summary>
		/// Stops the downloading.
		/// </summary>
		public void StopDownloading(){
			// A cancel before conversion ends in DownloadFileCompleted with Cancelled set, which
			// does nothing. If neither a client nor a converter exists, the call has no effect.
			if( !isConverting && downloadClient != null ){
				downloadClient.CancelAsync();
			} else if (converter != null) {
				converter.StopConversion();
			}
		}
	}
}
