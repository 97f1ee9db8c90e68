/*
 * Runs xUnit tests of FormMain in-process, the way Program starts it, plus one test that starts
 * Converter.exe twice under mono. Each test points XDG_CONFIG_HOME at a fresh temp folder so saved
 * settings begin empty and are not shared. A WinForms timer answers every open message box with
 * the current answer and logs its text in messages. Private controls and handlers are reached by
 * reflection through Get and Call. WaitFor pumps the message loop until a condition holds, and
 * LocalWeb serves the pages and clip bytes the form fetches.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClipExtractor.Business.Multimedia;
using ClipExtractor.Business.Multimedia.ClipConverting.Util;
using ClipExtractor.Shared.Utilities;
using Converter;
using Converter.Formats;
using MovieFinder;
using Xunit;

namespace Tests {
    /// <summary>
    /// The program's window as Program starts it, under the X display; its settings are kept in a folder of the test's own.
    /// </summary>
    public class FormMainTests : IDisposable {
        /// <summary>
        /// A watch page whose stream map offers one medium-quality clip; the URL-encoded address is
        /// the one AddUrl_AddsTheFoundClipOnce expects as the movie's MovieUrl,
        /// cdn.example.com/clip.flv?itag=18.
        /// </summary>
        private static readonly string Page = MovieFinderTests.YouTubePage("Found clip",
            @"quality=medium\u0026url=http%3A%2F%2Fcdn.example.com%2Fclip.flv%3Fitag%3D18");
        private readonly string folder = Path.Combine(Path.GetTempPath(), "formmain-tests-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> messages = new List<string>();
        private readonly System.Windows.Forms.Timer dialogCloser = new System.Windows.Forms.Timer();
        /// <summary>
        /// The reply the timer gives every message box; a test sets it before the box it expects,
        /// for example No to refuse a removal.
        /// </summary>
        private DialogResult answer = DialogResult.Yes;

        public FormMainTests() {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            // Answers the program's message boxes, keeping what they said.
            dialogCloser.Interval = 100;
            // The timer ticks on the UI thread even while a modal box runs its own message loop,
            // so it can answer boxes opened by the code the test called.
            dialogCloser.Tick += delegate {
                // The open forms are copied first because setting DialogResult closes a modal box,
                // and that changes Application.OpenForms during the loop.
                foreach (Form form in new List<Form>(EnumerateForms())) {
                    // A form that shows a message box keeps its text in a private msgbox_text
                    // field; forms without that field are left alone.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null && form.Visible) {
                        messages.Add((string)text.GetValue(form));
                        form.DialogResult = answer;
                    }
                }
            };
            dialogCloser.Start();
        }

        public void Dispose() {
            dialogCloser.Dispose();
            // Clearing the variable and deleting the folder keeps one test's settings from
            // reaching the next.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Directory.Delete(folder, true);
        }

        private static IEnumerable<Form> EnumerateForms() {
            foreach (Form form in Application.OpenForms) yield return form;
        }

        /// <summary>
        /// Throws NullReferenceException when FormMain has no such private instance field, and
        /// InvalidCastException when T is not the field's type.
        /// </summary>
        private static T Get<T>(FormMain form, string name) {
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Reflection wraps any exception the handler throws in a TargetInvocationException.
        /// </summary>
        private static void Call(FormMain form, string handler, params object[] arguments) {
            typeof(FormMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, arguments);
        }

        private static FormMain Open() {
            FormMain form = new FormMain("");
            form.Show();
            // DoEvents lets Load and the first layout run before the test touches the controls.
            Application.DoEvents();
            return form;
        }

        private static void WaitFor(Func<bool> condition) {
            // Polls for up to 60 seconds, pumping messages so BeginInvoke posts and timer ticks
            // reach the form. The final assert checks the condition once more, so a timeout fails
            // the test.
            DateTime deadline = DateTime.Now.AddSeconds(60);
            while (!condition() && DateTime.Now < deadline) {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        private static List<Movie> Downloads(FormMain form) {
            // The download grid's BindingSource bs holds a List<Movie>. Tests change that list
            // directly and then call ResetBindings so the grid shows the change.
            return (List<Movie>)Get<BindingSource>(form, "bs").DataSource;
        }

        [Fact]
        public void Start_ShowsTheDownloadTabFilledFromTheFormatsAndAppConfig() {
            FormMain form = Open();
            try {
                Ribbon ribbon = Get<Ribbon>(form, "mainRibbon");
                Assert.Equal("FLV Converter", form.Text);
                // With App.config's excludedTabs empty, all four tabs stay and the download tab is
                // active with its panel shown. The format and quality drop-downs hold one entry
                // per AdvancedFormatCollection.Instance and ResolutionCollection.InstanceHD item.
                Assert.Equal(4, ribbon.Tabs.Count);
                Assert.Same(Get<RibbonTab>(form, "ribbonTabDownload"), ribbon.ActiveTab);
                Assert.True(Get<Panel>(form, "panelDownload").Visible);
                Assert.Equal(AdvancedFormatCollection.Instance.Count, Get<RibbonButton>(form, "ribbonButtonDownloadFormats").DropDownItems.Count);
                Assert.Equal(ResolutionCollection.InstanceHD.Count, Get<RibbonComboBox>(form, "ribbonComboBoxQuality").DropDownItems.Count);
                Assert.Equal("FLV Converter", Get<Label>(form, "labelApplicationName").Text);
                Assert.StartsWith("Version: 1.0.0", Get<Label>(form, "labelVersion").Text);
            } finally {
                // Each test ends its form in finally, so a failed assert still leaves no window
                // for the next test.
                form.SafeExitHandler();
            }
        }

        [Fact]
        public void Settings_SavedWhenTheWindowIsClosed_ComeBackAtTheNextStart() {
            FormMain form = Open();
            // Picking drop-down entry 4 records that format in the button's Tag, which the second
            // form must restore.
            Get<RibbonButton>(form, "ribbonButtonDownloadFormats").DropDownItems[4].PerformClick();
            RibbonComboBox quality = Get<RibbonComboBox>(form, "ribbonComboBoxQuality");
            // The combo's own arrow sets TextBoxText and then raises the entry's Click, so the
            // test does both; PerformClick alone leaves the text unchanged.
            quality.TextBoxText = quality.DropDownItems[2].Text;
            quality.DropDownItems[2].PerformClick();
            Get<RibbonButton>(form, "ribbonButtonAutostartConvert").PerformClick();
            Get<RibbonTextBox>(form, "ribbonTextBoxFilesSaveTo").TextBoxText = folder;
            Get<RibbonButton>(form, "ribbonButtonStartConvert").PerformClick();

            // Close only hides the window, as the Visible assert shows, and ExitApplication is
            // what disposes it. The settings are checked after a new FormMain opens, so one of
            // these two steps has saved them.
            form.Close();
            Assert.False(form.Visible);
            form.ExitApplication(null, EventArgs.Empty);
            Assert.True(form.IsDisposed);

            form = Open();
            try {
                Assert.Same(AdvancedFormatCollection.Instance[4], Get<RibbonButton>(form, "ribbonButtonDownloadFormats").Tag);
                Assert.Same(ResolutionCollection.InstanceHD[2], Get<RibbonComboBox>(form, "ribbonComboBoxQuality").Tag);
                Assert.True(Get<RibbonButton>(form, "ribbonButtonAutostartConvert").Checked);
                Assert.Equal(folder, Get<RibbonTextBox>(form, "ribbonTextBoxFilesSaveTo").TextBoxText);
            } finally {
                form.SafeExitHandler();
            }
        }

        /// <summary>
        /// Mono's configuration system reads the file once (RefreshSection does nothing): drop what it read.
        /// </summary>
        private static void ReloadConfiguration() {
            // Clearing the private cfg field of ConfigurationManager's internal configuration
            // system makes the next AppSettings read load the file again.
            object system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(system, null);
        }

        [Fact]
        public void ExcludedTabs_AreRemovedAtStart() {
            string config = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            string original = File.ReadAllText(config);
            // The Replace changes nothing unless App.config holds excludedTabs with an empty
            // value. The comma-and-space list is trimmed by FunctionalityManager.ExcludedTabs, so
            // two of the four tabs go.
            File.WriteAllText(config, original.Replace("\"excludedTabs\" value=\"\"", "\"excludedTabs\" value=\"ribbonTabUpgrade, ribbonTabDownload\""));
            ReloadConfiguration();
            FormMain form = Open();
            try {
                Ribbon ribbon = Get<Ribbon>(form, "mainRibbon");
                Assert.Equal(2, ribbon.Tabs.Count);
                Assert.DoesNotContain(Get<RibbonTab>(form, "ribbonTabUpgrade"), ribbon.Tabs);
                // With the download tab removed, the convert tab becomes the active one.
                Assert.Same(Get<RibbonTab>(form, "ribbonTabConvert"), ribbon.ActiveTab);
            } finally {
                // The file and the cached configuration are restored before the form ends, so
                // later tests see all four tabs again.
                File.WriteAllText(config, original);
                ReloadConfiguration();
                form.SafeExitHandler();
            }
        }

        [Fact]
        public void AddUrl_AddsTheFoundClipOnce_AndTellsWhatIsWrong() {
            FormMain form = Open();
            try {
                using (LocalWeb web = new LocalWeb()) {
                    web.Pages.Add("www.youtube.com/watch?v=abc", Page);
                    form.AddUrl("http://www.youtube.com/watch?v=abc");
                    // AddUrl's results arrive later, so each step waits by pumping messages. The
                    // first URL adds the found clip with the name and stream address from Page.
                    WaitFor(() => Downloads(form).Count == 1);
                    Assert.Equal("Found clip", Downloads(form)[0].Name);
                    Assert.Equal("http://cdn.example.com/clip.flv?itag=18", Downloads(form)[0].MovieUrl);

                    // The same URL again must give the already-in-list message and no second row.
                    form.AddUrl("http://www.youtube.com/watch?v=abc");
                    WaitFor(() => messages.Contains("This item is already in the list."));
                    // An unsupported site asks whether to suggest it; answering No refuses that. A
                    // vimeo address that finds nothing gives the not-found message. After all four
                    // calls, the list still holds only the one clip.
                    answer = DialogResult.No;
                    form.AddUrl("http://example.org/clip");
                    WaitFor(() => messages.Contains("Sorry, this site is not supported. Would you like to suggest it into our list?"));
                    form.AddUrl("http://vimeo.com/1");
                    WaitFor(() => messages.Contains("Movie not found. Please enter correct url."));
                    Assert.Single(Downloads(form));
                }
            } finally {
                form.SafeExitHandler();
            }
        }

        [Fact]
        public void DownloadList_StartDownloadsAndConvertsEachClipIntoTheFolder() {
            byte[] clip = File.ReadAllBytes(ConverterTests.MakeClip(Path.Combine(folder, "source.avi"), 1));
            FormMain form = Open();
            try {
                using (LocalWeb web = new LocalWeb()) {
                    web.Pages.Add("www.youtube.com/watch?v=abc", Page);
                    web.Pages.Add("cdn.example.com/clip.flv?itag=18", clip);
                    form.AddUrl("http://www.youtube.com/watch?v=abc");
                    WaitFor(() => Downloads(form).Count == 1);
                    Get<RibbonButton>(form, "ribbonButtonDownloadFormats").DropDownItems[3].PerformClick();
                    RibbonTextBox saveIn = Get<RibbonTextBox>(form, "ribbonTextBoxDownloadsSaveIn");

                    // A save folder that does not exist must stop Start with the Browse message.
                    // No WaitFor comes before the assert, so the box is shown and answered during
                    // PerformClick itself.
                    saveIn.TextBoxText = Path.Combine(folder, "missing");
                    Get<RibbonButton>(form, "ribbonButtonStartDownload").PerformClick();
                    Assert.Contains("The folder where you want to save your files doesn't exist. Please use the \"Browse\" button to select another folder.", messages);

                    saveIn.TextBoxText = folder;
                    // The rows become "done" (Progress 100, no URL), "Found clip" and "next", a
                    // second copy of the found clip. This checks that Start passes over a finished
                    // row and fetches the others.
                    Downloads(form).Insert(0, new Movie { Name = "done", Progress = 100 });
                    Downloads(form).Add(new Movie { Name = "next", MovieUrl = Downloads(form)[1].MovieUrl });
                    Get<BindingSource>(form, "bs").ResetBindings(false);
                    Get<RibbonButton>(form, "ribbonButtonStartDownload").PerformClick();
                    DataGridView grid = Get<DataGridView>(form, "dataGridViewDownloadList");
                    // Removing row 0 ("done") while the downloads run, answered Yes, leaves "Found
                    // clip" at index 0 for the checks below.
                    grid.ClearSelection();
                    grid.Rows[0].Selected = true;
                    Get<RibbonButton>(form, "ribbonButtonRemoveDownload").PerformClick();
                    WaitFor(() => messages.Contains("Download completed"));
                }
                Movie movie = Downloads(form)[0];
                Assert.Equal(100, movie.Progress);
                // The target is named after the movie in the save folder, with the extension of
                // drop-down entry 3, here .mp4.
                Assert.Equal(Path.Combine(folder, "Found clip.mp4"), movie.TargetFilePath);
                Assert.True(new FileInfo(movie.TargetFilePath).Length > 0);
                Assert.True(File.Exists(Downloads(form)[1].TargetFilePath));
            } finally {
                form.SafeExitHandler();
            }
        }

        [Fact]
        public void DownloadList_RemoveAndClearAskFirst() {
            FormMain form = Open();
            try {
                // Adding rows to the list and calling ResetBindings shows them in the grid.
                // DoEvents lets the grid build its rows before one of them is selected.
                Downloads(form).AddRange(new[] { new Movie { Name = "a" }, new Movie { Name = "b" } });
                Get<BindingSource>(form, "bs").ResetBindings(false);
                Application.DoEvents();
                DataGridView grid = Get<DataGridView>(form, "dataGridViewDownloadList");
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                // Removal asks first: answered No, both rows stay; answered Yes, the selected row
                // "b" goes. Clearing asks a third time, hence three logged messages.
                answer = DialogResult.No;
                Get<RibbonButton>(form, "ribbonButtonRemoveDownload").PerformClick();
                Assert.Equal(2, Downloads(form).Count);
                answer = DialogResult.Yes;
                Get<RibbonButton>(form, "ribbonButtonRemoveDownload").PerformClick();
                Assert.Equal("a", Downloads(form)[0].Name);
                Assert.Single(Downloads(form));
                Get<RibbonButton>(form, "ribbonButtonClearDownloads").PerformClick();
                Assert.Empty(Downloads(form));
                Assert.Equal(3, messages.Count);
            } finally {
                form.SafeExitHandler();
            }
        }

        [Fact]
        public void DownloadList_OpenLinkOfAnUnfinishedClip_SaysTheFileIsNotThereYet() {
            FormMain form = Open();
            try {
                Downloads(form).Add(new Movie { Name = "a" });
                Get<BindingSource>(form, "bs").ResetBindings(false);
                Application.DoEvents();
                DataGridView grid = Get<DataGridView>(form, "dataGridViewDownloadList");
                // The OpenFile cell of a movie with no finished file shows "Open".
                DataGridViewCell open = grid.Rows[0].Cells["OpenFile"];
                Assert.Equal("Open", open.FormattedValue);
                Rectangle cell = grid.GetCellDisplayRectangle(open.ColumnIndex, 0, false);
                // The cell rectangle plus the ContentBounds offset gives the grid coordinates of
                // the button's centre. The click is sent through the protected OnMouseClick,
                // because only a click on the button content makes the grid treat it as a press of
                // the link.
                Point click = new Point(cell.X + open.ContentBounds.X + open.ContentBounds.Width / 2, cell.Y + open.ContentBounds.Y + open.ContentBounds.Height / 2);
                typeof(DataGridView).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, click.X, click.Y, 0) });
                Assert.Contains("Looks like the media file doesn't exist yet. This may happen if its conversion or download is not yet finished.", messages);
            } finally {
                form.SafeExitHandler();
            }
        }

        [Fact]
        public void ConvertFiles_DroppedFilesOfSupportedTypesAreConvertedIntoTheFolder() {
            string clip = ConverterTests.MakeClip(Path.Combine(folder, "clip.avi"), 1);
            string mpeg = ConverterTests.MakeClip(Path.Combine(folder, "old.mpeg"), 1);
            string output = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;
            FormMain form = Open();
            try {
                Get<RibbonButton>(form, "ribbonButtonFilesFormats").DropDownItems[4].PerformClick();
                Get<RibbonTextBox>(form, "ribbonTextBoxFilesSaveTo").TextBoxText = output;
                // The drop handler is called directly with a FileDrop of three paths. Only the avi
                // and the mpeg become list rows, so notes.txt is left out by its type, though it
                // does not even exist.
                DataObject files = new DataObject(DataFormats.FileDrop, new[] { clip, mpeg, Path.Combine(folder, "notes.txt") });
                Call(form, "DataGridViewFilesDragDropHandler", form, new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                List<Movie> list = (List<Movie>)Get<BindingSource>(form, "fs").DataSource;
                Assert.Equal(2, list.Count);

                Get<RibbonButton>(form, "ribbonButtonStartConvert").PerformClick();
                WaitFor(() => messages.Contains("Conversion completed"));
                Assert.Equal(100, list[0].Progress);
                // Each output keeps the input's base name with the chosen format's extension in
                // the chosen folder, so clip.avi gives out/clip.mp4 and old.mpeg gives
                // out/old.mp4.
                Assert.Equal(Path.Combine(output, "clip.mp4"), list[0].TargetFilePath);
                Assert.True(File.Exists(list[0].TargetFilePath));
                Assert.True(File.Exists(Path.Combine(output, "old.mp4")));
            } finally {
                form.SafeExitHandler();
            }
        }

        [Fact]
        public void Lists_FolderGoneBeforeItsTurn_StopWithStartAndClearReady() {
            // The saved defaults make downloads start on their own into a folder that does not
            // exist. When the found clip's turn comes, the download list must stop and leave Clear
            // enabled.
            XmlUtilities.SaveDefaultSettings(new DefaultSettings { DownloadAutoStart = true, DownloadSaveInPath = Path.Combine(folder, "gone"), ConversionSaveInPath = folder });
            FormMain form = Open();
            try {
                using (LocalWeb web = new LocalWeb()) {
                    web.Pages.Add("www.youtube.com/watch?v=abc", Page);
                    form.AddUrl("http://www.youtube.com/watch?v=abc");
                    WaitFor(() => Downloads(form).Count == 1);
                }
                Assert.True(Get<RibbonButton>(form, "ribbonButtonClearDownloads").Enabled);

                // For the convert list, a dropped file inside the missing folder must likewise
                // leave Clear List and Start Convert enabled after Start is pressed.
                DataObject files = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(folder, "gone", "clip.avi") });
                Call(form, "DataGridViewFilesDragDropHandler", form, new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                Get<RibbonButton>(form, "ribbonButtonStartConvert").PerformClick();
                Assert.True(Get<RibbonButton>(form, "ribbonButtonClearList").Enabled);
                Assert.True(Get<RibbonButton>(form, "ribbonButtonStartConvert").Enabled);
            } finally {
                form.SafeExitHandler();
            }
        }

        [Fact]
        public void DataGrid_PeriodGrouping_HeaderClicksRegroupEachSortWithoutLosingRows() {
            using (Form form = new Form()) {
                Converter.Components.DataGrid.DataGrid grid = new Converter.Components.DataGrid.DataGrid { AllowUserToAddRows = false, Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                grid.Columns.Add(new DataGridViewTextBoxColumn { ValueType = typeof(DateTime), SortMode = DataGridViewColumnSortMode.Automatic });
                // Jan 1 and Jan 2 share a period and Feb 1 starts another, so three dates give
                // five rows once grouped.
                foreach (DateTime date in new[] { new DateTime(2026, 1, 1), new DateTime(2026, 1, 2), new DateTime(2026, 2, 1) }) grid.Rows.Add(date);
                form.Show();
                // EnablePeriodGrouping(0) puts a row with a null cell, printed "-", before each
                // period's dates in column 0.
                grid.EnablePeriodGrouping(0);
                Func<string> rows = delegate {
                    List<string> dates = new List<string>();
                    foreach (DataGridViewRow row in grid.Rows) dates.Add(row.Cells[0].Value == null ? "-" : ((DateTime)row.Cells[0].Value).ToString("M.d"));
                    return string.Join(",", dates);
                };
                // Row index -1 gives the column header's rectangle, and its centre is where each
                // click lands.
                Rectangle header = grid.GetCellDisplayRectangle(0, -1, false);
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, header.X + header.Width / 2, header.Y + header.Height / 2, 0);
                // The first click sorts ascending, the second descending and the third ascending
                // again. Each order must rebuild exactly one header row per period and keep all
                // three dates.
                foreach (string expected in new[] { "-,1.1,1.2,-,2.1", "-,2.1,-,1.2,1.1", "-,1.1,1.2,-,2.1" }) {
                    // The grid sorts only after a full press, so each click is sent as down, up
                    // and click.
                    foreach (string handler in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                        typeof(DataGridView).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { click });
                    Assert.Equal(expected, rows());
                }
            }
        }

        [Fact]
        public void MakeFileNameSafe_ReplacesWhatAFileNameMayNotHold() {
            // Each of \ / : * ? " < > | becomes an underscore and the leading space is dropped,
            // while the inner space stays: " a\b/c: d*e?f"g<h>i|" becomes "a_b_c_ d_e_f_g_h_i_".
            Assert.Equal("a_b_c_ d_e_f_g_h_i_", FileManager.MakeFileNameSafe(" a\\b/c: d*e?f\"g<h>i|"));
        }

        [Fact]
        public void SecondStart_HandsItsUrlToTheRunningWindow() {
            string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Converter.exe");
            int port = int.Parse(ConfigurationManager.AppSettings["instancePort"]);
            using (LocalWeb web = new LocalWeb())
            using (Process first = Start(program, "", web)) {
                try {
                    // The first instance is ready once its listener accepts on instancePort. Each
                    // probe opens and closes a connection, which Program hands to AddUrl as an
                    // empty string.
                    WaitFor(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
                    // The second start finds the port taken, sends its URL and must exit within 30
                    // seconds. The first process then fetches that page through the proxy, and
                    // LocalWeb records the request in Requested under a lock.
                    using (Process second = Start(program, "http://www.youtube.com/watch?v=second", web)) {
                        Assert.True(second.WaitForExit(30000));
                    }
                    WaitFor(() => { lock (web.Requested) return web.Requested.Contains("www.youtube.com/watch?v=second"); });
                    Assert.False(first.HasExited);
                } finally {
                    // The first instance never exits by itself, so it is killed even when an
                    // assert fails.
                    first.Kill();
                }
            }
        }

        private Process Start(string program, string url, LocalWeb web) {
            // Runs the program under mono with the URL as its only argument, or none when url is
            // empty. http_proxy points at LocalWeb so the program's web requests reach the test's
            // pages.
            ProcessStartInfo startInfo = new ProcessStartInfo("mono", "\"" + program + "\" " + url) { UseShellExecute = false };
            startInfo.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:" + web.Port;
            return Process.Start(startInfo);
        }
    }
}
