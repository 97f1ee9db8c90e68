/*
 * Runs the main window, which has two work lists. One is a download list: pasted or dropped page
 * URLs are resolved into Movie entries and fetched one at a time. The other is a conversion list
 * of local files, converted one at a time into a chosen format. Each list is a List<Movie> behind
 * its own BindingSource, and each Movie's Progress drives the work: 0 means pending and 100 means
 * done. A run starts from a Start button or from auto-start, handles the first pending row, and
 * continues from the worker's completion callback, which re-enters the run loop on the UI thread.
 * Stop and exit only set flags that the next progress callback acts on, and closing the window
 * hides it unless an exit was requested.
 */
using ClipExtractor.Business.Controls;
using ClipExtractor.Business.Multimedia.ClipConverting.Util;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using ClipExtractor.Business.Multimedia;
using MovieFinder;
using ClipExtractor.Shared.Utilities;
using ClipExtractor.Business.Controls.DataGridView;
using ClipExtractor.Business.Tools;
using ClipExtractor.Business.Multimedia.ClipConverting;
using Update.Framework;
using Converter.Managers;
using Converter.Components.DataGrid;
using Converter.Formats;

namespace Converter
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Page URL given at start-up or through AddUrl; an empty string means there is nothing to
        /// look up.
        /// </summary>
        private string url;
        /// <summary>
        /// One-shot update check: created on Load and disposed by its own first callback.
        /// </summary>
        private System.Threading.Timer updatesTimer;
        /// <summary>
        /// Set only by SafeExitHandler; while it is false, FormClosingHandler cancels every close
        /// and hides the window instead.
        /// </summary>
        private bool close = false;
        /// <summary>
        /// Set when an exit is asked for while a download or conversion is running. The stop path
        /// in IsDownloadStopped or StopConversionWorked then closes the form once the worker has
        /// been stopped, and the status label is not reset to Idle.
        /// </summary>
        private bool canExitSafely = false;
        /// <summary>
        /// Settings read on Load; a null value makes the Set...Defaults methods fall back to the
        /// first format and the personal folder.
        /// </summary>
        private DefaultSettings dSettings;
        /// <summary>
        /// Download target folder, kept in step with the Save to box by SetFilePathInTextBox, the
        /// Browse dialog and the Start button.
        /// </summary>
        private string currentPath;

        #region Download Tab

        /// <summary>
        /// True from the start of a download run until it finishes, is stopped or meets a missing
        /// folder; while it is true, auto-start does not launch a second run.
        /// </summary>
        private bool downloadInProgress = false;
        /// <summary>
        /// Stop request only; SetProgress checks it on the UI thread, and that is where the
        /// download is actually stopped.
        /// </summary>
        private bool downloadStopPressed = false;
        private bool automaticallyStartDownload = false;
        /// <summary>
        /// Binds the download grid to a List&lt;Movie&gt;; a List&lt;T&gt; raises no change events,
        /// so every change to it is followed by ResetBindings.
        /// </summary>
        private BindingSource bs = new BindingSource();
        /// <summary>
        /// Row the running Downloader reports on; SetProgress and NonCriticalStopDownloadHandler
        /// write to this Movie and not to the line index they receive.
        /// </summary>
        private Movie downloadingMovie;
        /// <summary>
        /// First format until SetDownloadDefaults applies the saved index.
        /// </summary>
        private AdvancedFormat selectedFormat = AdvancedFormatCollection.Instance[0];

        #endregion
        #region Convert Tab

        /// <summary>
        /// Conversion counterparts of the three download flags above, with the same meaning.
        /// </summary>
        private bool conversionInProgress = false;
        private bool conversionStopPressed = false;
        private bool automaticallyStartConversion = false;

        /// <summary>
        /// Binding source for the conversion grid, used the same way as bs.
        /// </summary>
        private BindingSource fs = new BindingSource();
        private AdvancedFormat selectedFilesFormat = AdvancedFormatCollection.Instance[0];

        /// <summary>
        /// Converter passed in by the last completion callback that arrived off the UI thread; the
        /// replayed call on the UI thread reads it.
        /// </summary>
        private Converter11 backConverter = null;
        /// <summary>
        /// Output folder for conversions, passed to each ConversionProcessor.
        /// </summary>
        private string currentFilesPath;
        #endregion

       

        #region === Public ===

        /// <summary>
        /// Entry point for a URL that arrives after the form exists. An empty URL while the form is
        /// hidden only shows a tray balloon; any other URL is looked up in the same way as at
        /// start-up.
        /// </summary>
        public void AddUrl(string url)
        {
            this.url = url;
            if (url == "")
            {
                if (!this.Visible)
                {
                    ShowBalloon(ConfigurationManager.AppSettings["appName"] + " is running in background mode. Click the icon in the system tray to activate.");
                }
            }
            // Returns at once for an empty URL, so in that case the balloon is the only effect.
            AddUrlFromArguments();
        }

        /// <summary>
        /// The Load handler is attached before InitializeComponent, so all grid, format and
        /// settings setup in FormMainLoadHandler runs once the designer controls exist. The tray
        /// Exit item is wired here and not in the designer.
        /// </summary>
        public FormMain(string url)
        {
            this.url = url;
            Load += new EventHandler(FormMainLoadHandler);
            FormClosing += new FormClosingEventHandler(FormClosingHandler);
            InitializeComponent();
            toolStripMenuItemExit.Click += new EventHandler(ToolStripMenuItemExitClickHandler);
        }

        /// <summary>
        /// Starts with no URL to look up.
        /// </summary>
        public FormMain()
            : this("")
        { }

        #endregion

        #region === Private ===

        /// <summary>
        /// A left click on the tray icon brings the hidden window back; a right click is left to
        /// the icon's context menu.
        /// </summary>
        private void NotifyIconMainMouseClickHandler(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Visible = true;
            }
        }
     
        private void ToolStripMenuItemExitClickHandler(object sender, EventArgs e)
        {
            ExitApplication(sender, e);
        }
    
        /// <summary>
        /// Exit path shared by the tray menu and the session-end message. With no work running, the
        /// form closes at once. Otherwise both stop requests are raised and canExitSafely is set,
        /// so the close waits for the next progress report from the running worker, which stops it
        /// and then calls SafeExitHandler.
        /// </summary>
        public void ExitApplication(object sender, EventArgs e)
        {
            ShowBalloon("Exiting the application. Please wait...");
            if (downloadInProgress || conversionInProgress)
            {                
                // Both stops are requested even if only one list is busy; each stop handler
                // ignores the request when its own list is idle.
                canExitSafely = true;
                ButtonStopDownloadingClickHandler(sender, e);
                ButtonFilesStopClickHandler(sender, e);
            }
            else
            {
                SafeExitHandler();
            }  
        }

        /// <summary>
        /// Setting close before Close lets FormClosingHandler allow the close instead of hiding the
        /// window.
        /// </summary>
        public void SafeExitHandler()
        {            
            close = true;
            Close();
        }

        /// <summary>
        /// Settings are saved on every close attempt, including the attempts that end as a hide.
        /// Without the close flag, the close is cancelled and the window only becomes invisible;
        /// the tray icon stays and can bring it back.
        /// </summary>
        private void FormClosingHandler(object sender, FormClosingEventArgs e)
        {
            SaveDefaultSettings();

            if (!close)
            {
                e.Cancel = true;
                Visible = false;
            }
        }     

        #region QueryEndSesion

        /// <summary>
        /// Windows message that is sent when the user session is ending, at log off or shut down.
        /// </summary>
        private static int WM_QUERYENDSESSION = 0x11;
  
        /// <summary>
        /// At session end, the normal exit path runs before the message is passed on to the base
        /// handler, so running work gets its stop request.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_QUERYENDSESSION)
            {
                ExitApplication(null, EventArgs.Empty);
            }
            base.WndProc(ref m);
        }

        #endregion

        #endregion

        #region Init app

        /// <summary>
        /// Setup on Load. The grids, the format menus and ReadDefaultSettings come before the
        /// Set...Defaults calls, which read dSettings and the format collection.
        /// AddUrlFromArguments comes last, so a clip that is found has a bound list to join.
        /// </summary>
        private void FormMainLoadHandler(object sender, EventArgs e)
        {
            this.Text = ConfigurationManager.AppSettings["appName"];
            
            ApplicationsManager.Current.Form = this;
            ApplicationsManager.Current.ApplyApplicationSettings();
                        
            CustomizeDownloadGrid();
            CustomizeFilesGrid();
            FormatManager.Current.FillInFormats(ribbonButtonDownloadFormats, RibbonDownloadFormatClickHandler);
            FormatManager.Current.FillInFormats(ribbonButtonFilesFormats, RibbonFilesFormatClickHandler);
            ReadDefaultSettings();
            SetDownloadDefaults();
            SetFilesDefaults();
            SetVersionNumber();
            AddUrlFromArguments();

            // The first check comes after 10 seconds. The 30-second period never repeats, because
            // CheckForUpdates disposes the timer. The callback runs on a thread-pool thread, not
            // on the UI thread.
            updatesTimer = new System.Threading.Timer(new TimerCallback(CheckForUpdates), null, 10000, 30000);
        }

        /// <summary>
        /// Each read builds a new array that pairs every ribbon tab with its field name as text.
        /// </summary>
        public RibbonTabInfo[] ExistingTabs
        {
            get
            {
                return new RibbonTabInfo[]
                {
                    new RibbonTabInfo(this.ribbonTabAbout, "ribbonTabAbout"),
                    new RibbonTabInfo(this.ribbonTabConvert, "ribbonTabConvert"),
                    new RibbonTabInfo(this.ribbonTabDownload, "ribbonTabDownload"),
                    new RibbonTabInfo(this.ribbonTabUpgrade, "ribbonTabUpgrade")
                };
            }
        }

        /// <summary>
        /// Disposes the timer first, so the periodic timer acts as a one-shot, then runs the update
        /// check for the configured project name on the timer's thread.
        /// </summary>
        private void CheckForUpdates(object s)
        {
            updatesTimer.Dispose();

            UpdateManager updateManager =
                new UpdateManager(ConfigurationManager.AppSettings["projectName"]);

            updateManager.CheckForUpdates();
        }

        /// <summary>
        /// Skips empty URLs and URLs that point at the configured recovery site; otherwise it shows
        /// a waiting balloon and starts the background lookup.
        /// </summary>
        private void AddUrlFromArguments()
        {
            if (url != "" && NotHomePage())
            {
                ShowBalloon("Please wait while getting the movie information...");
                GetMovieFromUrl(url);
            }
        }

        private bool NotHomePage()
        {
            string recoveryAppUrl = ConfigurationManager.AppSettings["RecoverySerialURL"];
            try
            {
                Uri uri = new Uri(recoveryAppUrl);
                if (url.Contains(uri.Host.Replace("www.", "")))
                {
                    return false;
                }                
            }
            catch
            {
                //nothing to do. Something happened to the url var, maybe it is null or is bad configured
            }

            return true;
        }
        
        /// <summary>
        /// Shows the configured app name and the version of the form's assembly in the About panel.
        /// </summary>
        private void SetVersionNumber()
        {            
            labelApplicationName.Text = ConfigurationManager.AppSettings["appName"];
            labelVersion.Text = "Version: " + GetType().Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// The balloon timeout is given in milliseconds, so 10000 is ten seconds; the configured
        /// app name is the title.
        /// </summary>
        private void ShowBalloon(string message)
        {
            notifyIconMain.ShowBalloonTip(10000, ConfigurationManager.AppSettings.Get("appName"), message, ToolTipIcon.Info);
        }

        #endregion

        #region Menu

        public void ActivateTab(RibbonTab activetab)
        {
            mainRibbon.ActiveTab = activetab;
        }

        /// <summary>
        /// The three panels share one location, so each tab makes exactly one of them visible. The
        /// upgrade tab opens the configured upgrade link and then shows the About panel; if
        /// Process.Start throws, the catch leaves the panels as they were.
        /// </summary>
        private void ShowPanel(RibbonTab activetab)
        {
            if (activetab == ribbonTabDownload)
            {
                panelDownload.Visible = true;
                panelConvert.Visible = false;
                panelAbout.Visible = false;                
            }
            else if (activetab == ribbonTabConvert)
            {
                panelDownload.Visible = false;
                panelAbout.Visible = false;
                panelConvert.Visible = true;
            }
            else if (activetab == ribbonTabAbout)
            {
                panelDownload.Visible = false;
                panelAbout.Visible = true;
                panelConvert.Visible = false;
            }
            else if (activetab == ribbonTabUpgrade)
            {
                try
                {
                    Process.Start(ConfigurationManager.AppSettings["upgradeLink"]);
                    panelDownload.Visible = false;
                    panelAbout.Visible = true;
                    panelConvert.Visible = false;
                }
                catch
                {
                    //could not open the URL
                }
            }
        }

        /// <summary>
        /// Removes the tab from the ribbon altogether.
        /// </summary>
        public void DisableTab(RibbonTab tab)
        {
            mainRibbon.Tabs.Remove(tab);
        }

        /// <summary>
        /// Shared TabActivated handler for all four tabs; the sender is the tab that was activated.
        /// </summary>
        private void TabActivatedHandler(object sender, EventArgs e)
        {
            ShowPanel(((RibbonTab)sender));
        }
        #endregion

        #region Default Settings

        private void ReadDefaultSettings()
        {
            // A null result is allowed: the Set...Defaults methods and SaveDefaultSettings each
            // check for it.
            dSettings = XmlUtilities.GetDefaultSettings();
        }

        /// <summary>
        /// Builds a new DefaultSettings when none were loaded, then copies the current state of
        /// both tabs: the auto-start flags, the selected quality indexes, the save folders and the
        /// format indexes.
        /// </summary>
        private void SaveDefaultSettings()
        {
            if (dSettings == null)
            {
                dSettings = new DefaultSettings();
            }

            dSettings.DownloadAutoStart = this.AutomaticallyStartDownload;
            dSettings.DownloadQualityIndex = RibbonUtilities.GetRibbonComboboxSelectedIndex(ribbonComboBoxQuality);
            dSettings.DownloadSaveInPath = this.currentPath;
            // The format is stored as its position in AdvancedFormatCollection, and
            // SetDownloadDefaults indexes back into the collection with it.
            dSettings.DownloadVideoFormatIndex = GetSelectedFormatIndex();

            dSettings.ConversionAutoStart = this.AutomaticallyStartConversion;
            dSettings.ConversionQualityIndex = RibbonUtilities.GetRibbonComboboxSelectedIndex(ribbonComboBoxFilesQuality);
            dSettings.ConversionSaveInPath = this.currentFilesPath;
            dSettings.ConversionVideoFormatIndex = GetSelectedFilesFormatIndex();

            XmlUtilities.SaveDefaultSettings(dSettings);
        }
        #endregion

        #region Download

        /// <summary>
        /// Applies the saved download settings. SetSelectedFormat must run first: it refills the
        /// quality combo, and the saved quality index then selects from that combo's DropDownItems.
        /// With no settings, index 0 picks the first entry. The HD drop-down handlers are attached
        /// here, and each further call would add another pair.
        /// </summary>
        private void SetDownloadDefaults()
        {
            int index = 0;
            if (dSettings != null)
            {
                this.SetSelectedFormat(AdvancedFormatCollection.Instance[dSettings.DownloadVideoFormatIndex]);
                
                this.ribbonButtonAutostartDownload.Checked = dSettings.DownloadAutoStart;
                // Brings the button text and the AutomaticallyStartDownload property in line with
                // the restored check state.
                ChangeRibbonAutostartDownloadState(this.ribbonButtonAutostartDownload.Checked);

                SetFilePathInTextBox(dSettings.DownloadSaveInPath);
                index = dSettings.DownloadQualityIndex;
            }
            else
            {
                SetFilePathInTextBox();
                SetSelectedFormat(AdvancedFormatCollection.Instance[0]);
            }

            // Shows the chosen entry's text and stores its Tag, which is the Resolution that
            // GetResolution later reads.
            ribbonComboBoxQuality.TextBoxText = ribbonComboBoxQuality.DropDownItems[index].Text;
            ribbonComboBoxQuality.Tag = ribbonComboBoxQuality.DropDownItems[index].Tag;
            

            ribbonButtonHdYes.Click += new EventHandler(SetHdHandler);
            ribbonButtonHdNo.Click += new EventHandler(SetHdHandler); 

        }

        /// <summary>
        /// Wires the grid's edit and link-click events, maps its columns, adds the context menu
        /// items and binds the empty Movie list, in that order. Users cannot add rows themselves;
        /// rows come only from AddClipToDownloadList.
        /// </summary>
        private void CustomizeDownloadGrid()
        {
            dataGridViewDownloadList.CellEndEdit += new DataGridViewCellEventHandler(DataGridViewDownloadCellEndEditHandler);
            dataGridViewDownloadList.AllowUserToAddRows = false;
            dataGridViewDownloadList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewDownloadList.CellContentClick += new DataGridViewCellEventHandler(DataGridViewDownloadListCellContentClickHandler);


            MapColumnsInDownloadGrid();
            InitializeDownloadsContextMenus();
            InitializeDownloadDataSource();
        }

        /// <summary>
        /// Opens the finished file when the Open link is clicked. A negative row index comes from
        /// the header and is ignored. The row index is used as a position in the bound list, which
        /// relies on the grid rows being in list order.
        /// </summary>
        private void DataGridViewDownloadListCellContentClickHandler(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridViewDownloadList.Columns[e.ColumnIndex].Name == "OpenFile")
            {
                if (e.RowIndex < 0)
                {
                    return;
                }
                string path = ((List<Movie>)bs.DataSource)[e.RowIndex].TargetFilePath;
                // Only a non-empty path on a row at 100 is opened; any other row gets a message
                // that the file is not ready yet.
                if (path != "" && path != null && ((List<Movie>)bs.DataSource)[e.RowIndex].Progress == 100)
                {
                    try
                    {
                        Process.Start(path);
                    }
                    catch (Exception)
                    {
                        GMessageBox.ShowError("There was an error while opening the media file.");
                    }
                }
                else
                {
                    GMessageBox.ShowExclamation("Looks like the media file doesn't exist yet. This may happen if its conversion or download is not yet finished.");
                }
            }
        }

        private void InitializeDownloadsContextMenus()
        {
            contextMenuStripDownloadsGrid.Items.Add("Rename", null, RenameDownloadMovieItemHandler);
            contextMenuStripDownloadsGrid.Items.Add("Remove selected", null, DeleteDownloadClickHandler);
        }

        /// <summary>
        /// The designer sets the grid's edit mode to EditProgrammatically, so renaming can only
        /// happen here: the Name cell of the first selected row becomes the current cell, and an
        /// edit starts on it.
        /// </summary>
        private void RenameDownloadMovieItemHandler(object sender, EventArgs e)
        {
            if (dataGridViewDownloadList.SelectedRows.Count == 0)
            {
                return;
            }

            // Highlight first item etc.
            dataGridViewDownloadList.CurrentCell = dataGridViewDownloadList[dataGridViewDownloadList.Columns["Name"].Index, dataGridViewDownloadList.SelectedRows[0].Index];

            // Manually focus grid and call BeginEdit.
            dataGridViewDownloadList.BeginEdit(false);
        }

        /// <summary>
        /// Asks once, then removes the selected rows whose Progress is 0 or 100, so a row that is
        /// part-way through stays in the list. Each row's Index is used as a position in the bound
        /// list.
        /// </summary>
        private void DeleteDownloadClickHandler(object sender, EventArgs e)
        {
            if (dataGridViewDownloadList.SelectedRows.Count == 0)
            {
                return;
            }

            if (GMessageBox.ShowQuestion("Are you sure you want to remove the selected items?") == GMessageBox.Result.NO)
            {
                return;
            }

            Movie movie;
            foreach (DataGridViewRow row in dataGridViewDownloadList.SelectedRows)
            {
                movie = ((List<Movie>)this.bs.DataSource)[row.Index];
                if (movie.Progress == 100 || movie.Progress == 0)
                {
                    bs.Remove(movie);
                }
            }
        }

        /// <summary>
        /// Every edited value goes through MakeFileNameSafe, because the Name later becomes the
        /// output file name in DownloadMoviesOnList.
        /// </summary>
        private void DataGridViewDownloadCellEndEditHandler(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewDownloadList[e.ColumnIndex, e.RowIndex].Value = FileManager.MakeFileNameSafe((string)dataGridViewDownloadList[e.ColumnIndex, e.RowIndex].Value);
        }

        /// <summary>
        /// Builds the visible columns (name, size, progress bar and Open link) and hidden columns
        /// that keep the other Movie properties bound. Each column binds by DataPropertyName,
        /// except the link column, which has none.
        /// </summary>
        private void MapColumnsInDownloadGrid()
        {
            var Name = new DataGridViewTextBoxColumn();
            Name.DataPropertyName = "Name";
            Name.Name = "Name";
            Name.HeaderText = "File name (right-click to rename)";
            dataGridViewDownloadList.Columns.Add(Name);

            var Size = new DataGridViewTextBoxColumn();
            Size.Width = 100;
            Size.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Size.DataPropertyName = "Size";
            Size.Name = "Size";
            Size.HeaderText = "File size";
            dataGridViewDownloadList.Columns.Add(Size);

            var Progress = new DataGridViewProgressColumn();
            Progress.Width = 100;
            Progress.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Progress.DataPropertyName = "Progress";
            Progress.Name = "Progress";
            Progress.HeaderText = "Progress";
            dataGridViewDownloadList.Columns.Add(Progress);

            var OpenFile = new DataGridViewLinkColumn();
            OpenFile.Name = "OpenFile";
            OpenFile.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewDownloadList.Columns.Add(OpenFile);
            OpenFile.UseColumnTextForLinkValue = true;
            OpenFile.Text = "Open";
            // The link column has no bound property, so every cell in it is given the text Open
            // while it is formatted.
            dataGridViewDownloadList.CellFormatting += (sender, e) => { if (e.ColumnIndex == OpenFile.Index) e.Value = OpenFile.Text; };
            OpenFile.Width = 100;
            OpenFile.HeaderText = "Action";

            // Hidden path column; the click handler reads the path from the list, not from this
            // cell.
            var Path = new DataGridViewTextBoxColumn();
            Path.DataPropertyName = "TargetFilePath";
            Path.Name = "TargetFilePath";
            Path.Visible = false;
            Path.HeaderText = "TargetFilePath";
            dataGridViewDownloadList.Columns.Add(Path);

            var Url = new DataGridViewTextBoxColumn();
            Url.DataPropertyName = "MovieUrl";
            Url.Name = "Url";
            Url.Visible = false;
            Url.HeaderText = "Clip Url";
            dataGridViewDownloadList.Columns.Add(Url);

            var Description = new DataGridViewTextBoxColumn();
            Description.DataPropertyName = "Description";
            Description.Name = "Description";
            Description.Visible = false;
            Description.HeaderText = "Description";
            dataGridViewDownloadList.Columns.Add(Description);

            var ImageUrl = new DataGridViewTextBoxColumn();
            ImageUrl.DataPropertyName = "ImageUrl";
            ImageUrl.Name = "ImageUrl";
            ImageUrl.HeaderText = "Image Url";
            ImageUrl.Visible = false;
            dataGridViewDownloadList.Columns.Add(ImageUrl);
        }

        /// <summary>
        /// A new empty list. Other code casts bs.DataSource back to List&lt;Movie&gt;, so the
        /// source must stay of this type.
        /// </summary>
        private void InitializeDownloadDataSource()
        {
            bs.DataSource = new List<Movie>();
            dataGridViewDownloadList.DataSource = bs;
        }

        /// <summary>
        /// Delete goes through the same confirm-and-remove path as the ribbon button; other keys
        /// keep their default handling.
        /// </summary>
        private void DataGridViewDownloadListKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                e.Handled = true;
                DeleteDownloadClickHandler(sender, EventArgs.Empty);
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Dropped text is taken as a page URL and looked up like a typed one.
        /// </summary>
        private void DataGridViewDownloadListDragDropHandler(object sender, DragEventArgs e)
        {
            GetMovieFromUrl(e.Data.GetData(DataFormats.Text).ToString());
        }

        /// <summary>
        /// Only text drops are accepted, and they show the link cursor.
        /// </summary>
        private void DataGridViewDownloadListDragEnterHandler(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Adds a clip that the finder resolved. The name is made file-name safe first, so the
        /// duplicate check compares the names that files will get. A duplicate name, matched
        /// exactly and case-sensitively, is refused with a message. A new clip starts a run when
        /// auto-start is on and no run is active.
        /// </summary>
        private void AddClipToDownloadList(Movie clip)
        {
            clip.Name = FileManager.MakeFileNameSafe(clip.Name);

            if (IsDuplicateFileName(clip.Name, (List<Movie>)bs.DataSource))
            {
                GMessageBox.ShowExclamation("This item is already in the list.");
            }
            else
            {
                ((List<Movie>)bs.DataSource).Add(clip);
                bs.ResetBindings(false);
                if (AutomaticallyStartDownload && !downloadInProgress)
                {
                    DownloadMoviesOnList();
                }
                ShowBalloon("Clip added to list");
            }
        }

        /// <summary>
        /// Starts a background lookup of a page URL; empty text gets a message and nothing else.
        /// The status label and a marquee bar show the search while a new thread runs
        /// ThreadedMovieFinder.Find. Results come back through MovieFoundHandler or
        /// MovieFindingErrorHandler, which move the work back to the UI thread.
        /// </summary>
        private void GetMovieFromUrl(string url)
        {
            if (url == "")
            {
                GMessageBox.ShowExclamation("Please specify the URL of the movie.");
                return;
            }

            SetStatusLabelText(StatusLabelText.FindingMovie);
            StartAbstractAnimatingCommonProgressBar();

            // The https scheme is first rewritten to http. limitedVersion is always false here,
            // and the HD choice is read from the ribbon at this moment.
            Thread thread = new Thread(new ThreadedMovieFinder(CheckForHttps(url), MovieFoundHandler, false, IsHdSelected(), MovieFindingErrorHandler).Find);
            thread.Start();
        }

        private string CheckForHttps(string url)
        {
            if (url.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase))
            {
                url = "http://" + url.Remove(0,8);
            }

            return url;
        }

        /// <summary>
        /// Carries the lookup arguments onto the worker thread; Find is the thread's entry point.
        /// </summary>
        class ThreadedMovieFinder
        {
            private string url;
            private FinderEventHandler foundHandler;
            private bool limitedVersion;
            private bool hdIfPossible;
            private EventHandler errorFindingHandler;

            public ThreadedMovieFinder(string url, FinderEventHandler foundHandler, bool limitedVersion, bool hdIfPossible, EventHandler errorFindingHandler)
            {
                this.url = url;
                this.foundHandler = foundHandler;
                this.limitedVersion = limitedVersion;
                this.hdIfPossible = hdIfPossible;
                this.errorFindingHandler = errorFindingHandler;
            }

            /// <summary>
            /// Given to the finder only when HD is wanted. With more than one resolution, the user
            /// picks one in a modal popup shown from the worker thread; with exactly one, it is
            /// returned without asking.
            /// </summary>
            private ExtendedFinder.Resolution SelectResolutionHandler(ExtendedFinder.Resolution[] resolutions)
            {
                if (resolutions.Length > 1)
                {
                    ResolutionSelectorPopup popup = new ResolutionSelectorPopup(resolutions);
                    popup.ShowDialog();
                    return popup.Selection;
                }
                else
                {
                    return resolutions[0];
                }
            }

            /// <summary>
            /// Builds the finder, subscribes the found handler and runs the lookup. Any exception
            /// goes to the error handler as its sender, which is how MovieFindingErrorHandler
            /// receives it.
            /// </summary>
            public void Find()
            {
                try
                {
  				    ExtendedFinder finder = new ExtendedFinder(limitedVersion, hdIfPossible);
                    finder.MovieFound += foundHandler;
                    if (hdIfPossible)
                    {
                        finder.SelectResolution = SelectResolutionHandler;
                    }
                    finder.FindByUrl(url);
                }
                catch (Exception e)
                {
                    errorFindingHandler.Invoke(e, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Called from the finder's thread. BeginInvoke posts the same call onto the UI thread, and
        /// that second pass does the work. The sender is the finder; its Result becomes the new
        /// download row, and then the status and the bar are reset.
        /// </summary>
        private void MovieFoundHandler(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(MovieFoundHandler), sender, e); 
            }
            else
            {
                ExtendedFinder finder = sender as ExtendedFinder;

                Movie clip = finder.Result;

                AddClipToDownloadList(clip);

                SetStatusLabelText(StatusLabelText.Idle);
                StopAbstractAnimatingCommonProgressBar();
            }
        }

        /// <summary>
        /// Also posted back to the UI thread. The sender is the exception caught in
        /// ThreadedMovieFinder.Find. Only the exact SiteIsNotSupportedException type, not a
        /// subclass, since GetType is compared, offers the suggestion link. Every other error gets
        /// a generic not-found message, and the status and bar are reset in both cases.
        /// </summary>
        private void MovieFindingErrorHandler(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(MovieFindingErrorHandler), sender, e);
            }
            else
            {
                Exception ex = (Exception)sender;

                if (ex.GetType().Equals(typeof(SiteIsNotSupportedException)))
                {
                    if (GMessageBox.ShowQuestion("Sorry, this site is not supported. Would you like to suggest it into our list?") == GMessageBox.Result.YES)
                    {
                        LinksMaster.OpenLink(LinksMaster.LinkTypes.SuggestYourWebsite);
                    }
                }
                else
                {
                    GMessageBox.ShowExclamation("Movie not found. Please enter correct url.");
                }

                SetStatusLabelText(StatusLabelText.Idle);
                StopAbstractAnimatingCommonProgressBar();
            }
        }

        /// <summary>
        /// The box is cleared straight away; GetMovieFromUrl has already handed the URL to the
        /// lookup thread.
        /// </summary>
        private void ButtonAddToListClickHandler(object sender, EventArgs e)
        {
            GetMovieFromUrl(textBoxClipUrl.Text);
            textBoxClipUrl.Text = string.Empty;
        }

        /// <summary>
        /// An empty list is skipped without a question; after Yes, the list is cleared in place and
        /// the grid is rebound.
        /// </summary>
        private void ButtonClearClickHandler(object sender, EventArgs e)
        {
            if (((List<Movie>)bs.DataSource).Count == 0)
            {
                return;
            }

            if (GMessageBox.ShowQuestion("Are you sure you want to clear the download list?") == GMessageBox.Result.YES)
            {
                ((List<Movie>)bs.DataSource).Clear();
                bs.ResetBindings(false);
            }
        }
        /// <summary>
        /// EndEdit commits any text still being typed in the ribbon box before it is read. Only an
        /// existing folder becomes currentPath and starts the run; otherwise an error is shown and
        /// the box goes back into edit mode.
        /// </summary>
        private void ButtonStartClickHandler(object sender, EventArgs e)
        {
            ribbonTextBoxDownloadsSaveIn.EndEdit();
            if (Directory.Exists(ribbonTextBoxDownloadsSaveIn.TextBoxText))
            {
                currentPath = ribbonTextBoxDownloadsSaveIn.TextBoxText;
                DownloadMoviesOnList();
            }
            else
            {
                GMessageBox.ShowError(
                    "The folder where you want to save your files doesn't exist. Please use the \"Browse\" button to select another folder.");
                ribbonTextBoxDownloadsSaveIn.StartEdit();
            }
        }

        /// <summary>
        /// One step of the download run. It walks the list from the top, starts a Downloader for
        /// the first row at Progress 0 and returns. ConversionCompleteHandler calls it again when
        /// that download ends, so each call starts at most one download. Rows between 1 and 99 that
        /// come before it are set to 100. When no row is at 0, the run ends with a message and the
        /// flags and buttons are reset.
        /// </summary>
        private void DownloadMoviesOnList()
        {
            downloadStopPressed = false;
            downloadInProgress = true;
            ribbonButtonStartDownload.Enabled = false;
            ribbonButtonClearDownloads.Enabled = false;
            // Index of the current row; it is still -1 after the loop only when the list is empty.
            int i = -1;
            
            foreach (Movie movie in (List<Movie>)bs.DataSource)
            {

                i++;
                if (movie.Progress == 0)
                {
                    // For example, currentPath C:\Videos, name clip and extension .mp4 give the
                    // joined path C:\Videos\clip.mp4, which splits into the folder C:\Videos and
                    // the name clip.
                    string path = FileManager.GetFileFolder(currentPath + Path.DirectorySeparatorChar + movie.Name + selectedFormat.Extension);
                    string name = FileManager.GetFileNameWithoutFolderNorExtension(currentPath + Path.DirectorySeparatorChar + movie.Name + selectedFormat.Extension);
                    
                    // A missing folder ends the run without a message and leaves the row at 0.
                    if (path == string.Empty || !Directory.Exists(path))
                    {
                        downloadInProgress = false;
                        ribbonButtonClearDownloads.Enabled = true;
                        ribbonButtonStartDownload.Enabled = !AutomaticallyStartDownload;
                        return;
                    }                    

                    SetStatusLabelText(StatusLabelText.Downloading);
                    downloadingMovie = movie;
                    // An initial progress of 1 with no downloader shows the row as started and
                    // sets the Downloading state before any bytes arrive.
                    SetProgress(1, i, null, 0); 

                    // Stored so that the Open link can find the file once the row reaches 100.
                    movie.TargetFilePath = path + Path.DirectorySeparatorChar + name + selectedFormat.Extension;

                    // The row index i goes to the Downloader, which passes it back to SetProgress
                    // and NonCriticalStopDownloadHandler.
                    new Downloader(movie.MovieUrl, selectedFormat, GetResolution(), path, name, SetProgress, ConversionCompleteHandler, i, NonCriticalStopDownloadHandler).Start();
                    
                    return;
                }
                
                // A row left part-way through is set to 100 and not retried; only rows at 0 are
                // downloaded.
                if (movie.Progress < 100) //this row has no file
                {                    
                    movie.Progress = 100;
                    bs.ResetBindings(false); 
                }
            }
            if (i > -1)
            {
                GMessageBox.ShowInfo("Download completed");
            }
            else
            {
                GMessageBox.ShowExclamation("There is no items in the list.");
            }

            // Reached only when no row at 0 remains.
            toolStripProgressBar.Value = 0;
            downloadInProgress = false;
            ribbonButtonClearDownloads.Enabled = true;

            if (!AutomaticallyStartDownload)
            {
                ribbonButtonStartDownload.Enabled = true;
            }
        }

        /// <summary>
        /// Only records the request; the next SetProgress call stops the Downloader.
        /// </summary>
        private void ButtonStopDownloadingClickHandler(object sender, EventArgs e)
        {
            if (downloadInProgress)
            {                                
                downloadStopPressed = true;
            }
        }

        /// <summary>
        /// Completion callback given to each Downloader. It may arrive on another thread, so it
        /// posts itself to the UI thread and then continues the run with the next row at 0.
        /// </summary>
        private void ConversionCompleteHandler(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(ConversionCompleteHandler), sender, e);
            }
            else
            {
                SetStatusLabelText(StatusLabelText.Idle);
                DownloadMoviesOnList();    
            }            
        }
    
        /// <summary>
        /// Finds the position of selectedFormat in AdvancedFormatCollection by reference
        /// comparison. When the format is not found, the loop runs out and the value returned
        /// equals the number of formats in the collection.
        /// </summary>
        private int GetSelectedFormatIndex()
        {
            int i = 0;
            foreach (var format in AdvancedFormatCollection.Instance)
            {
                if (format == selectedFormat)
                {
                    return i;
                }
                i++;
            }

            return i;
        }

        /// <summary>
        /// Order matters: the quality list is rebuilt for the new format before the ribbon button
        /// shows that format.
        /// </summary>
        private void SetSelectedFormat(AdvancedFormat format)
        {            
            selectedFormat = format;
            FillResolutionsList();
            SetRibbonFormatState(format);
        }

        /// <summary>
        /// The clicked menu item's Tag is cast to AdvancedFormat, so every item in the format
        /// drop-down needs a format in its Tag.
        /// </summary>
        private void RibbonDownloadFormatClickHandler(object sender, EventArgs e)
        {
            SetSelectedFormat((AdvancedFormat)((RibbonButton)sender).Tag);
        }

        /// <summary>
        /// Tag keeps the format itself, while the text and image show its short name and icon.
        /// </summary>
        private void SetRibbonFormatState(AdvancedFormat format)
        {
            ribbonButtonDownloadFormats.Tag = format;
            ribbonButtonDownloadFormats.Text = format.ShortText;
            ribbonButtonDownloadFormats.Image = format.Image;   
        }

        /// <summary>
        /// Chooses the quality entries by format id. 3GP gets the 3GP sizes. WP7 and
        /// MP4WindowsMobile get the WP7 sizes, with the last one preselected. FLV, MP3 and WMA get
        /// only the first entry of ResolutionCollection.Instance. Every other format gets the HD
        /// list.
        /// </summary>
        private void FillResolutionsList()
        {
            AdvancedFormat format = selectedFormat;
            if (format.Id == (int)AdvancedFormatCollection.FormatTypes.ThreeGPForMobile)
            {
                FormatManager.Current.FillInResolutions(ResolutionCollection.Instance3gp.ToArray(), ribbonComboBoxQuality, DownloadResolutionSelectedHandler);
            }
            else if (format.Id == (int)AdvancedFormatCollection.FormatTypes.WP7 || format.Id == (int)AdvancedFormatCollection.FormatTypes.MP4WindowsMobile)
            {
                FormatManager.Current.FillInResolutions(ResolutionCollection.InstanceWP7.ToArray(), ribbonComboBoxQuality, DownloadResolutionSelectedHandler);

                // Preselects the last entry: with four entries, for example, index 3 is shown and
                // its Resolution is stored in Tag.
                int index = ribbonComboBoxQuality.DropDownItems.Count - 1;
                ribbonComboBoxQuality.Tag = ribbonComboBoxQuality.DropDownItems[index].Tag;
                ribbonComboBoxQuality.TextBoxText = ribbonComboBoxQuality.DropDownItems[index].Text;
            }
            else if (format.Id == (int)AdvancedFormatCollection.FormatTypes.FlashVideo || format.Id == (int)AdvancedFormatCollection.FormatTypes.MP3 || format.Id == (int)AdvancedFormatCollection.FormatTypes.WMA)
            {
                FormatManager.Current.FillInResolutions(new Resolution[1]{ ResolutionCollection.Instance[0]} , ribbonComboBoxQuality, DownloadResolutionSelectedHandler);
            }
            else 
            {
                FormatManager.Current.FillInResolutions(ResolutionCollection.InstanceHD.ToArray(), ribbonComboBoxQuality, DownloadResolutionSelectedHandler);
            }
        }

        /// <summary>
        /// The combo's Tag holds the Resolution of the item clicked last; GetResolution reads it
        /// from there.
        /// </summary>
        private void DownloadResolutionSelectedHandler(object sender, EventArgs e)
        {
            ribbonComboBoxQuality.Tag = ((RibbonItem)sender).Tag;
        }

        /// <summary>
        /// Null when nothing has been chosen; otherwise the Resolution stored in Tag.
        /// </summary>
        private Resolution GetResolution()
        {
            if (ribbonComboBoxQuality.Tag == null)
            {
                return null;
            }

            return (Resolution)ribbonComboBoxQuality.Tag;
        }

        /// <summary>
        /// Shared by both HD menu items: the split button takes the chosen item's text and keeps a
        /// bool in its Tag.
        /// </summary>
        private void SetHdHandler(object sender, EventArgs e)
        {
            if (sender == ribbonButtonHdYes)
            {
                ribbonCheckBoxHd.Text = ribbonButtonHdYes.Text;
                ribbonCheckBoxHd.Tag = true;
            }
            else if (sender == ribbonButtonHdNo)
            {
                ribbonCheckBoxHd.Text = ribbonButtonHdNo.Text;
                ribbonCheckBoxHd.Tag = false;
            }
        }

        /// <summary>
        /// Tag stays null until the user picks an HD option, and that counts as not HD.
        /// </summary>
        private bool IsHdSelected()
        {
            if (ribbonCheckBoxHd.Tag == null)
            {
                return false;
            }
            else
            {
                if ((bool)ribbonCheckBoxHd.Tag)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Opens the folder picker at the current Save to text. OK updates both currentPath and the
        /// box, and cancel changes nothing. If the dialog throws, the message is shown and the
        /// folder falls back to the personal folder.
        /// </summary>
        private void ButtonChangeSaveInClickHandler(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();

            dialog.SelectedPath = ribbonTextBoxDownloadsSaveIn.TextBoxText;
            try
            {                
                if (dialog.ShowDialog() == DialogResult.OK)
                { 
                    currentPath = dialog.SelectedPath; 
                    ribbonTextBoxDownloadsSaveIn.TextBoxText = currentPath;
                }
            }
            catch (Exception ex)
            {
                GMessageBox.ShowExclamation(ex.Message);
                SetFilePathInTextBox();
            }
        }

        /// <summary>
        /// Falls back to the user's personal documents folder.
        /// </summary>
        private void SetFilePathInTextBox()
        {
            SetFilePathInTextBox(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
        }

        /// <summary>
        /// Sets the box first and reads the value back, so currentPath matches what the box holds.
        /// </summary>
        private void SetFilePathInTextBox(string path)
        {
            ribbonTextBoxDownloadsSaveIn.TextBoxText = path;
            currentPath = ribbonTextBoxDownloadsSaveIn.TextBoxText;
        }

        /// <summary>
        /// The ribbon button works as a checkbox: each click flips Checked and then updates the
        /// text and the auto-start flag.
        /// </summary>
        private void CheckBoxAutoStartCheckedChangedHandler(object sender, EventArgs e)
        {
            ribbonButtonAutostartDownload.Checked = !ribbonButtonAutostartDownload.Checked;
            ChangeRibbonAutostartDownloadState(ribbonButtonAutostartDownload.Checked);
        }

        private void ChangeRibbonAutostartDownloadState(bool isChecked)
        {
            if (isChecked)
            {
                ribbonButtonAutostartDownload.Text = "Disable auto-start";
            }
            else
            {
                ribbonButtonAutostartDownload.Text = "Enable auto-start";
            }

            AutomaticallyStartDownload = isChecked;
        }

        /// <summary>
        /// Setting this also disables the Start button while auto-start is on, since
        /// AddClipToDownloadList then starts runs by itself.
        /// </summary>
        private bool AutomaticallyStartDownload
        {
            get
            {
                return this.automaticallyStartDownload;
            }
            set
            {
                this.automaticallyStartDownload = value;
                ribbonButtonStartDownload.Enabled = !automaticallyStartDownload;
            }
        }

        /// <summary>
        /// Called when a download ends without completing. It resets the bar, status, flags and
        /// buttons, and sets the current row back to 0 so a later run tries it again. lineIndex is
        /// used only to post the call to the UI thread.
        /// </summary>
        private void NonCriticalStopDownloadHandler(int lineIndex)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Downloader.NonCriticalErrorHandler(NonCriticalStopDownloadHandler), lineIndex);
            }
            else
            {
                SetStatusLabelText(StatusLabelText.Idle);
                toolStripProgressBar.Value = 0;
                downloadInProgress = false;
                ribbonButtonClearDownloads.Enabled = true;

                if (!automaticallyStartDownload)
                {
                    ribbonButtonStartDownload.Enabled = true;
                }
                downloadingMovie.Progress = 0;
                bs.ResetBindings(false); 
            }
        }

        /// <summary>
        /// Progress callback from the Downloader, posted to the UI thread. A pending stop request
        /// is handled first, and progress of 0 or less is ignored. Otherwise the current row gets
        /// the percentage and, when totalBytes is known, a size in kilobytes. The status bar shows
        /// the average over all rows only while the download panel is visible.
        /// </summary>
        private void SetProgress(int e, int lineIndex, Downloader downloader, int totalBytes)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Downloader.DownloadProgressHandler(SetProgress), e, lineIndex, downloader, totalBytes);
            }
            else
            {
                if (IsDownloadStopped(downloader, downloadingMovie))
                {
                    if(!canExitSafely)
                    {
                        SetStatusLabelText(StatusLabelText.Idle);
                    }
                    return;
                }

                if (e <= 0)
                {
                    return; //avoid exception                
                }

                dataGridViewDownloadList.SuspendLayout();
                downloadingMovie.Progress = e;
                if (totalBytes > 0)
                {
                    // Integer division and then the N format: 2,560,000 bytes gives 2500, shown as
                    // 2,500.00 Kb with the separators of the current culture.
                    downloadingMovie.Size = (totalBytes / 1024).ToString("N") + " Kb";
                }
                dataGridViewDownloadList.ResumeLayout();
               
                bs.ResetBindings(false);

                if (panelDownload.Visible)
                {
                    toolStripProgressBar.Value = GetCommonProgress();

                    // Above 85 percent, the status label reads Converting instead of Downloading.
                    if (e > 85)
                    {
                        SetStatusLabelText(StatusLabelText.Converting);
                    }
                }                
            }
        }

        /// <summary>
        /// On a pending stop, the row goes back to 0 and the bar is cleared. With a real
        /// downloader, the download is stopped, the run state is reset and any requested exit
        /// completes. With the null downloader of the first progress call, only the row is reset
        /// and downloadInProgress stays true. Returns whether a stop was pending.
        /// </summary>
        private bool IsDownloadStopped(Downloader downloader, Movie clip)
        {
            if (downloadStopPressed)
            {
                clip.Progress = 0;
                bs.ResetBindings(false);
                toolStripProgressBar.Value = 0;

                if (downloader != null)
                {
                    downloader.StopDownloading();
                    downloadInProgress = false;
                    ribbonButtonClearDownloads.Enabled = true;

                    if (!automaticallyStartDownload)
                    {
                        ribbonButtonStartDownload.Enabled = true;
                    }
                    
                    if (canExitSafely)
                    {
                        SafeExitHandler();
                    }
                }
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// Average Progress of all rows in whole percent: rows at 100, 50 and 0 give 150 / 3 = 50.
        /// </summary>
        private int GetCommonProgress()
        {
            List<Movie> list = (List<Movie>)this.bs.DataSource;
            int total = 0;
            foreach (Movie item in list)
            {
                total += item.Progress;
            }
            return total / list.Count;
        }

        /// <summary>
        /// Marquee style animates the bar without a value while a lookup runs; Blocks brings back
        /// the normal value display.
        /// </summary>
        private void StartAbstractAnimatingCommonProgressBar()
        {
            toolStripProgressBar.Style = ProgressBarStyle.Marquee;
        }

        private void StopAbstractAnimatingCommonProgressBar()
        {
            toolStripProgressBar.Style = ProgressBarStyle.Blocks;
        }

        /// <summary>
        /// The first three states show the enum name itself; FindingMovie shows a longer message.
        /// </summary>
        private void SetStatusLabelText(StatusLabelText text)
        {
            switch (text)
            {
                case StatusLabelText.Downloading:
                    toolStripStatusLabel.Text = StatusLabelText.Downloading.ToString();
                    break;
                case StatusLabelText.Converting:
                    toolStripStatusLabel.Text = StatusLabelText.Converting.ToString();
                    break;
                case StatusLabelText.Idle:
                    toolStripStatusLabel.Text = StatusLabelText.Idle.ToString();
                    break;
                case StatusLabelText.FindingMovie:
                    toolStripStatusLabel.Text = "Finding movie... Please wait...";
                    break;
                default:
                    break;
            } 
        }

        #endregion

        #region Convert

        /// <summary>
        /// The same checkbox-style toggle as the download auto-start button, for the conversion
        /// list.
        /// </summary>
        private void CheckBoxStartFileConversionAutomaticallyCheckedChangedHandler(object sender, EventArgs e)
        {
            ribbonButtonAutostartConvert.Checked = !ribbonButtonAutostartConvert.Checked;
            ChangeRibbonAutostartConversionState(ribbonButtonAutostartConvert.Checked);
        }

        private void ChangeRibbonAutostartConversionState(bool isChecked)
        {
            if (isChecked)
            {
                ribbonButtonAutostartConvert.Text = "Disable auto-start";
            }
            else
            {
                ribbonButtonAutostartConvert.Text = "Enable auto-start";
            }

            AutomaticallyStartConversion = isChecked;
        }

        /// <summary>
        /// Setting this also disables the Start conversion button while auto-start is on, since
        /// AddClipToFilesList then starts runs by itself.
        /// </summary>
        public bool AutomaticallyStartConversion
        {
            get
            {
                return this.automaticallyStartConversion;
            }
            set
            {
                this.automaticallyStartConversion = value;
                ribbonButtonStartConvert.Enabled = !automaticallyStartConversion;
            }
        }

        /// <summary>
        /// The same commit-and-check as the download Start button; the folder it accepts becomes
        /// currentFilesPath, the output folder passed to each conversion.
        /// </summary>
        private void ButtonFilesStartClickHandler(object sender, EventArgs e)
        {
            ribbonTextBoxFilesSaveTo.EndEdit();
            if (Directory.Exists(ribbonTextBoxFilesSaveTo.TextBoxText))
            {
                currentFilesPath = ribbonTextBoxFilesSaveTo.TextBoxText;
                ConvertMoviesOnList();
            }
            else
            {
                GMessageBox.ShowError("The folder where you want to save your files doesn't exist. Please use the \"Browse\" button to select another folder.");
                ribbonTextBoxFilesSaveTo.StartEdit();
            }
        }

        /// <summary>
        /// Only records the request; ConversionProgressHandler acts on it at the next report.
        /// </summary>
        private void ButtonFilesStopClickHandler(object sender, EventArgs e)
        {
            if (conversionInProgress)
            {
                conversionStopPressed = true;
            }
        }

        /// <summary>
        /// One step of the conversion run: it starts a ConversionProcessor for the first row at
        /// Progress 0 and returns, and ConversionFilesCompleteHandler calls it again when that file
        /// is done. Unlike the download loop, rows between 1 and 99 are left as they are. With no
        /// row at 0, the run ends with a message and the flags and buttons are reset.
        /// </summary>
        private void ConvertMoviesOnList()
        {
            conversionStopPressed = false;
            conversionInProgress = true;
            ribbonButtonStartConvert.Enabled = false;
            ribbonButtonClearList.Enabled = false;
            int i = -1;

            foreach (Movie movie in (List<Movie>)fs.DataSource)
            {
                i++;
                if (movie.Progress == 0)
                {
                    // Folder of the input file: for C:\in\a.avi, the .avi is replaced by the
                    // target extension, giving C:\in\a.mp4, whose folder is C:\in. A missing
                    // folder ends the run without a message.
                    string path = FileManager.GetFileFolder(movie.MovieUrl.Replace(new FileInfo(movie.MovieUrl).Extension, "") + selectedFilesFormat.Extension);
                    string name = movie.Name;

                    if (path == string.Empty || !Directory.Exists(path))
                    {
                        conversionInProgress = false;
                        ribbonButtonClearList.Enabled = true;
                        ribbonButtonStartConvert.Enabled = !AutomaticallyStartConversion;
                        return;
                    }

                    SetStatusLabelText(StatusLabelText.Converting);
                    // Reports a start value of 1 with no converter, using the bare file name as
                    // the key.
                    ConversionProgressHandler(1, FileManager.GetFileNameWithoutFolderNorExtension(movie.MovieUrl), null);
                    // The processor receives the movie, the input folder and bare name, the row
                    // name, the output folder, the selected format and quality, and both
                    // callbacks.
                    new ConversionProcessor(movie, path, FileManager.GetFileNameWithoutFolderNorExtension(movie.MovieUrl), name, currentFilesPath, ConversionFilesCompleteHandler, selectedFilesFormat, GetFilesResolution(), ConversionProgressHandler).Start();
                    return;
                }
            }
            if (i > -1)
            {
                GMessageBox.ShowInfo("Conversion completed");
            }
            else
            {
                GMessageBox.ShowExclamation("There is no items in the list.");
            }

            toolStripProgressBar.Value = 0;
            conversionInProgress = false;
            ribbonButtonClearList.Enabled = true;

            if (!AutomaticallyStartConversion)
            {
                ribbonButtonStartConvert.Enabled = true;
            }
        }

        /// <summary>
        /// Progress callback from the converter, posted to the UI thread. It updates the row whose
        /// MovieUrl equals fileName, handling a pending stop first. While the convert panel is
        /// visible, the bar shows finished files plus this file's share. With 3 files, one finished
        /// and this one at 60, that is 100 / 3 + 60 / 3 = 33 + 20 = 53. Values outside 1 to 100 are
        /// not shown.
        /// </summary>
        private void ConversionProgressHandler(int progress, string fileName, Converter11 converter)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Conversion11ProgressDelegate(ConversionProgressHandler), progress, fileName, converter);
            }
            else
            {
                foreach (Movie movie in (List<Movie>)fs.DataSource)
                {
                    if (movie.MovieUrl == fileName)
                    {
                        if (StopConversionWorked(movie, converter ))
                        {
                            if (!canExitSafely)
                            {
                                SetStatusLabelText(StatusLabelText.Idle);
                            }
                            return;
                        }
                        movie.Progress = progress;
                        fs.ResetBindings(false);
                        if (panelConvert.Visible)
                        {
                            int totalCommonProgress = GetTotalFilesConversionProgress() + (progress / ((List<Movie>)fs.DataSource).Count);
                            if (totalCommonProgress > 0 && totalCommonProgress < 101)
                            {
                                toolStripProgressBar.Value = totalCommonProgress;
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Any pending stop resets the row and the bar. Only with a real converter does it stop the
        /// conversion, reset the run state, complete a requested exit and return true. With a null
        /// converter it returns false, and the caller still writes the reported progress.
        /// </summary>
        private bool StopConversionWorked(Movie clip, Converter11 converter)
        {
            if (conversionStopPressed)
            {
                clip.Progress = 0;
                fs.ResetBindings(false);
                toolStripProgressBar.Value = 0;
            }

            if (conversionStopPressed && converter != null)
            {
                converter.StopConversion();
                conversionInProgress = false;
                ribbonButtonClearList.Enabled = true;
                if (!AutomaticallyStartConversion)
                {
                    ribbonButtonStartConvert.Enabled = true;
                }

                if (canExitSafely)
                {
                    SafeExitHandler();
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Completion callback from the converter. Off the UI thread, the converter is kept in
        /// backConverter and the call is posted to the UI thread. On the UI thread, the row for
        /// that converter is marked done, the bar is set from finished files, and the next row is
        /// started. While backConverter is still null, the UI-thread call does nothing.
        /// </summary>
        private void ConversionFilesCompleteHandler(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                backConverter = (Converter11)sender;
                this.BeginInvoke(new EventHandler(ConversionFilesCompleteHandler), sender, e);
            }
            else
            {
                if (backConverter == null)
                {
                    return;
                }

                ChangeFileStatus(backConverter);

                toolStripProgressBar.Value = GetTotalFilesConversionProgress();
                SetStatusLabelText(StatusLabelText.Idle);
                ConvertMoviesOnList();
            }
        }

        /// <summary>
        /// Counts only finished rows, as 100 each: 2 of 4 done gives 200 / 4 = 50. Rows part-way
        /// through add nothing.
        /// </summary>
        private int GetTotalFilesConversionProgress()
        {
            int totalProgress = 0;
            foreach (Movie movie in (List<Movie>)fs.DataSource)
            {
                if (movie.Progress == 100)
                {
                    totalProgress += 100;
                }
            }

            int totalFiles = ((List<Movie>)fs.DataSource).Count;
            if (totalFiles == 0)
            {
                //avoid division by zero. It should never happen, but if list is cleared while processing, the code continues, and the list is empty
                totalFiles = 1;
            }
            int commonProgress = totalProgress / totalFiles;

            return commonProgress;
        }

        /// <summary>
        /// Matches the row by input path, sets it to 100 and Complete, and stores the output path
        /// that the Open link uses.
        /// </summary>
        private void ChangeFileStatus(Converter11 converter)
        {
            foreach (Movie movie in (List<Movie>)fs.DataSource)
            {
                if (movie.MovieUrl == converter.InputFile)
                {
                    movie.Progress = 100;
                    movie.Description = "Complete";
                    movie.TargetFilePath = converter.OutputFile;
                    fs.ResetBindings(false);
                    break;
                }
            }
        }

        /// <summary>
        /// Conversion counterpart of SetDownloadDefaults, with the same order: the format comes
        /// first, so the quality combo has items before the saved index selects one.
        /// </summary>
        private void SetFilesDefaults()
        {
            int index = 0;
            if (dSettings != null)
            {
                this.SetSelectedFilesFormat(AdvancedFormatCollection.Instance[dSettings.ConversionVideoFormatIndex]);

                this.ribbonButtonAutostartConvert.Checked = dSettings.ConversionAutoStart;
                ChangeRibbonAutostartConversionState(this.ribbonButtonAutostartConvert.Checked);

                SetFilesPathInTextBox(dSettings.ConversionSaveInPath);                
                index = dSettings.ConversionQualityIndex;
            }
            else
            {
                SetFilesPathInTextBox();
                SetSelectedFilesFormat(AdvancedFormatCollection.Instance[0]);
            }

            ribbonComboBoxFilesQuality.TextBoxText = ribbonComboBoxFilesQuality.DropDownItems[index].Text;
            ribbonComboBoxFilesQuality.Tag = ribbonComboBoxFilesQuality.DropDownItems[index].Tag;
        }

        /// <summary>
        /// The same setup as the download grid, applied to the files grid.
        /// </summary>
        private void CustomizeFilesGrid()
        {
            dataGridViewFiles.CellEndEdit += new DataGridViewCellEventHandler(DataGridViewFilesCellEndEditHandler);
            dataGridViewFiles.AllowUserToAddRows = false;
            dataGridViewFiles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewFiles.CellContentClick += new DataGridViewCellEventHandler(DataGridViewFilesCellContentClickHandler);

            MapColumnsInFilesGrid();
            InitializeFilesContextMenus();
            InitializeFilesDataSource();
        }

        /// <summary>
        /// Column 2 is the Open link, given the column order in MapColumnsInFilesGrid (name,
        /// progress, link), so reordering those columns changes what this check picks up. Unlike in
        /// the download grid, any non-empty TargetFilePath is opened, whatever the row's progress.
        /// </summary>
        private void DataGridViewFilesCellContentClickHandler(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2)
            {
                if (e.RowIndex < 0)
                {
                    return;
                }
                string path = ((List<Movie>)fs.DataSource)[e.RowIndex].TargetFilePath;
                if (path != "" && path != null)
                {
                    try
                    {
                        Process.Start(path);
                    }
                    catch (Exception)
                    {
                        GMessageBox.ShowError("There was an error while opening the media file.");
                    }
                    
                }
                else
                {
                    GMessageBox.ShowExclamation("Looks like the media file doesn't exist yet. This may happen if its conversion is not yet finished.");
                }
            }
        }

        /// <summary>
        /// The menu entries reuse the ribbon handlers, so both routes behave the same way.
        /// </summary>
        private void InitializeFilesContextMenus()
        {
            contextMenuStripFilesGrid.Items.Add("Add file to convert", null, ButtonAddToFilesListClickHandler);
            contextMenuStripFilesGrid.Items.Add("Reset selected to 0%", null, ResetFileToZero);
            contextMenuStripFilesGrid.Items.Add("Rename", null, RenameFileMovieItemHandler);
            contextMenuStripFilesGrid.Items.Add("Remove selected", null, DeleteFileClickHandler);
        }        

        /// <summary>
        /// The same programmatic rename as in the download grid.
        /// </summary>
        private void RenameFileMovieItemHandler(object sender, EventArgs e)
        {
            if (dataGridViewFiles.SelectedRows.Count == 0)
            {
                return;
            }

            // Highlight first item etc.
            dataGridViewFiles.CurrentCell = dataGridViewFiles[dataGridViewFiles.Columns["Name"].Index, dataGridViewFiles.SelectedRows[0].Index];

            // Manually focus grid and call BeginEdit.
            dataGridViewFiles.BeginEdit(false);
        }

        /// <summary>
        /// The same confirm-and-remove rule as for the download list: only rows at 0 or 100 leave
        /// the list.
        /// </summary>
        private void DeleteFileClickHandler(object sender, EventArgs e)
        {
            if (dataGridViewFiles.SelectedRows.Count == 0)
            {
                return;
            }

            if (GMessageBox.ShowQuestion("Are you sure you want to remove the selected items?") == GMessageBox.Result.NO)
            {
                return;
            }
            Movie movie;
            foreach (DataGridViewRow row in dataGridViewFiles.SelectedRows)
            {
                movie = ((List<Movie>)this.fs.DataSource)[row.Index];
                if (movie.Progress == 100 || movie.Progress == 0)
                {
                    fs.Remove(movie);
                }
            }
        }

        /// <summary>
        /// Sets finished rows back to 0 so that the next run converts them again; rows at 0 or
        /// part-way through are not touched, and no confirmation is asked.
        /// </summary>
        private void ResetFileToZero(object sender, EventArgs e)
        {
            Movie movie;
            foreach (DataGridViewRow row in dataGridViewFiles.SelectedRows)
            {
                movie = ((List<Movie>)this.fs.DataSource)[row.Index];
                if (movie.Progress == 100)
                {
                    movie.Progress = 0;
                }
            }
            this.fs.ResetBindings(false);
        }

        /// <summary>
        /// Renamed names are made file-name safe, since the row name is passed to
        /// ConversionProcessor.
        /// </summary>
        private void DataGridViewFilesCellEndEditHandler(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewFiles[e.ColumnIndex, e.RowIndex].Value = FileManager.MakeFileNameSafe((string)dataGridViewFiles[e.ColumnIndex, e.RowIndex].Value);
        }

        /// <summary>
        /// The same layout as the download grid without the size and path columns; the link column
        /// must stay third for DataGridViewFilesCellContentClickHandler.
        /// </summary>
        private void MapColumnsInFilesGrid()
        {
            var Name = new DataGridViewTextBoxColumn();
            Name.DataPropertyName = "Name";
            Name.Name = "Name";
            Name.HeaderText = "File name (right-click to rename)";
            dataGridViewFiles.Columns.Add(Name);

            var Progress = new DataGridViewProgressColumn();
            Progress.DataPropertyName = "Progress";
            Progress.Name = "Progress";
            Progress.HeaderText = "Progress";
            Progress.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Progress.Width = 100;
            dataGridViewFiles.Columns.Add(Progress);

            var OpenFile = new DataGridViewLinkColumn();
            OpenFile.Name = "OpenFile";
            OpenFile.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewFiles.Columns.Add(OpenFile);
            OpenFile.UseColumnTextForLinkValue = true;
            OpenFile.Text = "Open";
            dataGridViewFiles.CellFormatting += (sender, e) => { if (e.ColumnIndex == OpenFile.Index) e.Value = OpenFile.Text; };
            OpenFile.Width = 100;
            OpenFile.HeaderText = "Action";

            var Url = new DataGridViewTextBoxColumn();
            Url.DataPropertyName = "MovieUrl";
            Url.Name = "Url";
            Url.Visible = false;
            Url.HeaderText = "Clip Url";
            dataGridViewFiles.Columns.Add(Url);

            var Description = new DataGridViewTextBoxColumn();
            Description.DataPropertyName = "Description";
            Description.Name = "Description";
            Description.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Description.HeaderText = "Description";
            Description.Width = 100;
            Description.Visible = false;
            dataGridViewFiles.Columns.Add(Description);

            var ImageUrl = new DataGridViewTextBoxColumn();
            ImageUrl.DataPropertyName = "ImageUrl";
            ImageUrl.Name = "ImageUrl";
            ImageUrl.HeaderText = "Image Url";
            ImageUrl.Visible = false;
            dataGridViewFiles.Columns.Add(ImageUrl);
        }

        /// <summary>
        /// Must stay a List&lt;Movie&gt;, because every handler casts fs.DataSource to that type.
        /// </summary>
        private void InitializeFilesDataSource()
        {
            fs.DataSource = new List<Movie>();
            dataGridViewFiles.DataSource = fs;
        }
        
        /// <summary>
        /// The picker's filter covers every format extension plus .mpeg and .mkv. The chosen file's
        /// bare name becomes the row name. Its full path goes into MovieUrl, which later serves as
        /// the input path and as the key for matching progress and completion reports.
        /// </summary>
        private void ButtonAddToFilesListClickHandler(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = GetFileDialogFilter();

            try
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Movie clip = new Movie();
                    clip.Name = FileManager.GetFileNameWithoutFolderNorExtension(dialog.FileName);
                    clip.MovieUrl = dialog.FileName;
                    AddClipToFilesList(clip);
                }
            }
            catch (Exception ex)
            {
                GMessageBox.ShowExclamation(ex.Message);
            }
        }

        /// <summary>
        /// Compares only Name, exactly and case-sensitively, so two files with the same name in
        /// different folders count as duplicates.
        /// </summary>
        private bool IsDuplicateFileName(string outputFileName, List<Movie> list)
        {
            foreach (Movie clip in list)
            {
                if (clip.Name == outputFileName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a single filter entry. For example, two formats with the extensions .mp4 and .avi
        /// give All supported types | *.mp4;*.avi;*.mpeg;*.mkv.
        /// </summary>
        private string GetFileDialogFilter()
        {
            string description = "All supported types";
            string patterns = " | ";
            int i = 0;
            foreach (AdvancedFormat format in AdvancedFormatCollection.Instance)
            {
                if (i != 0)
                {
                    patterns += ";*" + format.Extension;    
                }
                else
                {
                    patterns += "*" + format.Extension;
                }
                i++;
            }

            patterns += ";*.mpeg;*.mkv";

            return description + patterns;            
        }

        /// <summary>
        /// Works like AddClipToDownloadList with an added extension check: an unsupported extension
        /// returns without a message, while a duplicate name gets one.
        /// </summary>
        private void AddClipToFilesList(Movie clip)
        {
            clip.Name = FileManager.MakeFileNameSafe(clip.Name);

            if (IsDuplicateFileName(clip.Name, (List<Movie>)fs.DataSource))
            {
                GMessageBox.ShowExclamation("This item is already in the list.");
            }
            else
            {
                if (!FileIsCorrect(new FileInfo(clip.MovieUrl).Extension))
                {
                    return;
                }

                ((List<Movie>)fs.DataSource).Add(clip);
                fs.ResetBindings(false);
                if (AutomaticallyStartConversion && !conversionInProgress)
                {
                    ConvertMoviesOnList();
                }
                ShowBalloon("File added to list");
            }
        }
        /// <summary>
        /// FileInfo extensions include the dot, so the check compares values such as .mp4. The
        /// extension is lowercased before the comparison, so the format list has to hold lowercase
        /// extensions for the match to ignore case. .mkv and .mpeg are accepted in addition to the
        /// format list.
        /// </summary>
        public bool FileIsCorrect(string extension)
        {
            foreach (AdvancedFormat format in AdvancedFormatCollection.Instance)
            {
                if (format.Extension == extension.ToLower())
                {
                    return true;
                }
            }
            if (extension.ToLower().Equals(".mkv") || extension.ToLower().Equals(".mpeg"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// An empty list is skipped without a question; after Yes, the list is cleared in place and
        /// the grid is rebound.
        /// </summary>
        private void ButtonClearFilesListClickHandler(object sender, EventArgs e)
        {
            if (((List<Movie>)fs.DataSource).Count == 0)
            {
                return;
            }

            if (GMessageBox.ShowQuestion("Are you sure you want to clear the files list?") == GMessageBox.Result.YES)
            {
                ((List<Movie>)fs.DataSource).Clear();
                fs.ResetBindings(false);
            }
        }

        /// <summary>
        /// Delete goes through the same confirm-and-remove path as the ribbon button; other keys
        /// keep their default handling.
        /// </summary>
        private void DataGridViewConversionListKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                e.Handled = true;
                DeleteFileClickHandler(sender, EventArgs.Empty);
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// The same lookup as GetSelectedFormatIndex, for the conversion format; when the format is
        /// not found, it also returns the number of formats in the collection.
        /// </summary>
        private int GetSelectedFilesFormatIndex()
        {
            int i = 0;
            foreach (var format in AdvancedFormatCollection.Instance)
            {
                if (format == selectedFilesFormat)
                {
                    return i;
                }
                i++;
            }

            return i;
        }

        /// <summary>
        /// The same order as SetSelectedFormat: the quality list is rebuilt before the ribbon
        /// button changes.
        /// </summary>
        private void SetSelectedFilesFormat(AdvancedFormat format)
        {
            selectedFilesFormat = format;
            FillFilesResolutionsList();
            SetFilesRibbonFormatState(format);
        }

        private void SetFilesRibbonFormatState(AdvancedFormat format)
        {
            ribbonButtonFilesFormats.Tag = format;
            ribbonButtonFilesFormats.Text = format.ShortText;
            ribbonButtonFilesFormats.Image = format.Image;   
        }

        /// <summary>
        /// The clicked item's Tag is cast to AdvancedFormat, just as in the download format menu.
        /// </summary>
        private void RibbonFilesFormatClickHandler(object sender, EventArgs e)
        {
            SetSelectedFilesFormat((AdvancedFormat)((RibbonButton)sender).Tag);
        }

        /// <summary>
        /// The same rules for choosing quality entries as FillResolutionsList, applied to the
        /// conversion quality combo.
        /// </summary>
        private void FillFilesResolutionsList()
        {
            AdvancedFormat format = selectedFilesFormat;
            if (format.Id == (int)AdvancedFormatCollection.FormatTypes.ThreeGPForMobile)
            {
                FormatManager.Current.FillInResolutions(ResolutionCollection.Instance3gp.ToArray(), ribbonComboBoxFilesQuality, FilesResolutionSelectedHandler);
            }
            else if (format.Id == (int)AdvancedFormatCollection.FormatTypes.WP7 || format.Id == (int)AdvancedFormatCollection.FormatTypes.MP4WindowsMobile)
            {
                FormatManager.Current.FillInResolutions(ResolutionCollection.InstanceWP7.ToArray(), ribbonComboBoxFilesQuality, FilesResolutionSelectedHandler);

                int index = ribbonComboBoxFilesQuality.DropDownItems.Count - 1;
                ribbonComboBoxFilesQuality.Tag = ribbonComboBoxFilesQuality.DropDownItems[index].Tag;
                ribbonComboBoxFilesQuality.TextBoxText = ribbonComboBoxFilesQuality.DropDownItems[index].Text;
            }
            else if (format.Id == (int)AdvancedFormatCollection.FormatTypes.FlashVideo || format.Id == (int)AdvancedFormatCollection.FormatTypes.MP3 || format.Id == (int)AdvancedFormatCollection.FormatTypes.WMA)
            {
                FormatManager.Current.FillInResolutions(new Resolution[1] { ResolutionCollection.Instance[0] }, ribbonComboBoxFilesQuality, FilesResolutionSelectedHandler);
            }
            else
            {
                FormatManager.Current.FillInResolutions(ResolutionCollection.InstanceHD.ToArray(), ribbonComboBoxFilesQuality, FilesResolutionSelectedHandler);
            }
        }

        private void FilesResolutionSelectedHandler(object sender, EventArgs e)
        {
            ribbonComboBoxFilesQuality.Tag = ((RibbonItem)sender).Tag;
        }

        /// <summary>
        /// Null until a quality has been chosen; otherwise the Resolution stored in the combo's
        /// Tag.
        /// </summary>
        private Resolution GetFilesResolution()
        {
            if (ribbonComboBoxFilesQuality.Tag == null)
            {
                return null;
            }

            return (Resolution)ribbonComboBoxFilesQuality.Tag;
        }

        /// <summary>
        /// Folder picker for the conversion output; an exception resets the folder to the personal
        /// folder.
        /// </summary>
        private void ButtonChangeFilesSaveInClickHandler(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();

            dialog.SelectedPath = ribbonTextBoxFilesSaveTo.TextBoxText;
            try
            {                
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    currentFilesPath = dialog.SelectedPath;
                    ribbonTextBoxFilesSaveTo.TextBoxText = currentFilesPath;
                }
            }
            catch (Exception ex)
            {
                GMessageBox.ShowExclamation(ex.Message);
                SetFilesPathInTextBox();
            }
        }

        private void SetFilesPathInTextBox()
        {
            SetFilesPathInTextBox(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
        }

        /// <summary>
        /// Sets the box first and reads it back, so currentFilesPath matches the box.
        /// </summary>
        private void SetFilesPathInTextBox(string path)
        {
            ribbonTextBoxFilesSaveTo.TextBoxText = path;
            currentFilesPath = ribbonTextBoxFilesSaveTo.TextBoxText;
        }

        /// <summary>
        /// Adds every dropped file that has an accepted extension through AddClipToFilesList, and
        /// shows one balloon if any file was rejected.
        /// </summary>
        private void DataGridViewFilesDragDropHandler(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                GMessageBox.ShowError("Only video files can be dropped here!");
            }

            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            bool fileRejected = false;

            foreach (string f in files)
            {
                if (IsFileAllowedForDrop(f))
                {
                    Movie clip = new Movie();
                    clip.Name = FileManager.GetFileNameWithoutFolderNorExtension(f);
                    clip.MovieUrl = f;
                    AddClipToFilesList(clip);
                }
                else
                {
                    fileRejected = true;
                }                
            }
            if (fileRejected)
            {
                ShowBalloon("Not all files were added.");
            }
        }

        /// <summary>
        /// Drops use the same extension rule as the Add file dialog.
        /// </summary>
        private bool IsFileAllowedForDrop(string file)
        {            
            return FileIsCorrect(new FileInfo(file).Extension);
        }

        /// <summary>
        /// Only file drops get an effect; for anything else, the effect is left as it arrived.
        /// </summary>
        private void DataGridViewFilesDragEnterHandler(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
                e.Effect = DragDropEffects.All;
        }

        #endregion

        /// <summary>
        /// Opens the configured help link with its associated program.
        /// </summary>
        private void ButtonHelpClickHandler(object sender, EventArgs e)
        {
            Process.Start(ConfigurationManager.AppSettings["helpLink"]);           
        }       
    }
}
