using System;
using System.Windows.Forms;

namespace Converter
{
    public partial class FormMain : Form
    {
        enum StatusLabelText
        {
            Downloading,
            Converting,
            Idle,
            FindingMovie
        }

        #region Auto Generated

        private System.ComponentModel.IContainer components = null;

        private StatusStrip statusStripMain;
        private ToolStripProgressBar toolStripProgressBar;
        private ToolStripStatusLabel toolStripStatusLabel;
        private NotifyIcon notifyIconMain;
        private ContextMenuStrip contextMenuStripNotify;
        private ToolStripMenuItem toolStripMenuItemExit;
        private RibbonPanel ribbonPanel1;
        private Ribbon mainRibbon;
        private RibbonTab ribbonTabDownload;
        private RibbonPanel ribbonPanelActions;
        private RibbonButton ribbonButtonStartDownload;
        private RibbonButton ribbonButton1;
        private RibbonTab ribbonTabConvert;
        private RibbonPanel ribbonPanelFormats;
        private RibbonButton ribbonButtonDownloadFormats;
        private RibbonPanel ribbonPanelSettings;
        private RibbonTextBox ribbonTextBox1;
        private RibbonTextBox ribbonTextBoxDownloadsSaveIn;
        private RibbonButton ribbonButtonChangeDownloadFolder;
        private RibbonButton ribbonButtonAutostartDownload;
        private RibbonSeparator ribbonSeparator1;
        private RibbonSeparator ribbonSeparator2;
        private RibbonComboBox ribbonComboBoxQuality;
        private Panel panelDownload;
        private Panel panelConvert;
        private Office2007Button.SpecialButton officeButtonAddToList;
        private Label labelClipUrl;
        private TextBox textBoxClipUrl;
        private DataGridView dataGridViewDownloadList;
        private Converter.Components.DataGrid.DataGrid dataGridViewFiles;
        private Label labelConvQueu;
        private RibbonPanel ribbonPanelFilesActions;
        private RibbonButton ribbonButtonStartConvert;
        private RibbonPanel ribbonPanelFilesFormats;
        private RibbonButton ribbonButtonFilesFormats;
        private RibbonPanel ribbonPanelFilesSettings;
        private RibbonButton ribbonButtonAutostartConvert;
        private RibbonSeparator ribbonSeparator3;
        private RibbonTextBox ribbonTextBoxFilesSaveTo;
        private RibbonButton ribbonButtonChangeConversionFolder;
        private RibbonComboBox ribbonComboBoxFilesQuality;
        private RibbonSeparator ribbonSeparator4;
        private ContextMenuStrip contextMenuStripFilesGrid;
        private ContextMenuStrip contextMenuStripDownloadsGrid;
        private RibbonButton ribbonButtonAddFile;
        private RibbonButton ribbonButton2;
        private RibbonButton ribbonButtonClearList;
        private RibbonButton ribbonButtonReset;
        private RibbonSeparator ribbonSeparator5;
        private RibbonSeparator ribbonSeparator6;
        private RibbonButton ribbonButtonRemoveDownload;
        private RibbonButton ribbonButtonClearDownloads;
        private RibbonButton ribbonButtonStopConverting;
        private RibbonButton ribbonButtonStopDownloading;
        private RibbonTab ribbonTabAbout;
        private RibbonPanel ribbonPanelAboutActions;
        private RibbonButton ribbonButtonHelp;
        private Panel panelAbout;
        private Label labelNotice;
        private Label labelVersion;
        private Label labelApplicationName;
        private RibbonButton ribbonCheckBoxHd;
        private RibbonButton ribbonButtonHdYes;
        private RibbonButton ribbonButtonHdNo;
        private RibbonTab ribbonTabUpgrade;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
      
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.notifyIconMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStripNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.ribbonPanel1 = new System.Windows.Forms.RibbonPanel();
            this.mainRibbon = new System.Windows.Forms.Ribbon();
            this.ribbonTabDownload = new System.Windows.Forms.RibbonTab();
            this.ribbonPanelActions = new System.Windows.Forms.RibbonPanel();
            this.ribbonButtonStartDownload = new System.Windows.Forms.RibbonButton();
            this.ribbonButtonStopDownloading = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator6 = new System.Windows.Forms.RibbonSeparator();
            this.ribbonButtonRemoveDownload = new System.Windows.Forms.RibbonButton();
            this.ribbonButtonClearDownloads = new System.Windows.Forms.RibbonButton();
            this.ribbonPanelFormats = new System.Windows.Forms.RibbonPanel();
            this.ribbonButtonDownloadFormats = new System.Windows.Forms.RibbonButton();
            this.ribbonPanelSettings = new System.Windows.Forms.RibbonPanel();
            this.ribbonButtonAutostartDownload = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator1 = new System.Windows.Forms.RibbonSeparator();
            this.ribbonTextBoxDownloadsSaveIn = new System.Windows.Forms.RibbonTextBox();
            this.ribbonButtonChangeDownloadFolder = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator2 = new System.Windows.Forms.RibbonSeparator();
            this.ribbonComboBoxQuality = new System.Windows.Forms.RibbonComboBox();
            this.ribbonCheckBoxHd = new System.Windows.Forms.RibbonButton();
            this.ribbonButtonHdYes = new System.Windows.Forms.RibbonButton();
            this.ribbonButtonHdNo = new System.Windows.Forms.RibbonButton();
            this.ribbonTabUpgrade = new System.Windows.Forms.RibbonTab();
            this.ribbonTabConvert = new System.Windows.Forms.RibbonTab();
            this.ribbonPanelFilesActions = new System.Windows.Forms.RibbonPanel();
            this.ribbonButtonStartConvert = new System.Windows.Forms.RibbonButton();
            this.ribbonButtonStopConverting = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator5 = new System.Windows.Forms.RibbonSeparator();
            this.ribbonButtonAddFile = new System.Windows.Forms.RibbonButton();
            this.ribbonButton2 = new System.Windows.Forms.RibbonButton();
            this.ribbonButtonClearList = new System.Windows.Forms.RibbonButton();
            this.ribbonButtonReset = new System.Windows.Forms.RibbonButton();
            this.ribbonPanelFilesFormats = new System.Windows.Forms.RibbonPanel();
            this.ribbonButtonFilesFormats = new System.Windows.Forms.RibbonButton();
            this.ribbonPanelFilesSettings = new System.Windows.Forms.RibbonPanel();
            this.ribbonButtonAutostartConvert = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator3 = new System.Windows.Forms.RibbonSeparator();
            this.ribbonTextBoxFilesSaveTo = new System.Windows.Forms.RibbonTextBox();
            this.ribbonButtonChangeConversionFolder = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator4 = new System.Windows.Forms.RibbonSeparator();
            this.ribbonComboBoxFilesQuality = new System.Windows.Forms.RibbonComboBox();
            this.ribbonTabAbout = new System.Windows.Forms.RibbonTab();
            this.ribbonPanelAboutActions = new System.Windows.Forms.RibbonPanel();
            this.ribbonButtonHelp = new System.Windows.Forms.RibbonButton();
            this.ribbonTextBox1 = new System.Windows.Forms.RibbonTextBox();
            this.panelDownload = new System.Windows.Forms.Panel();
            this.officeButtonAddToList = new Office2007Button.SpecialButton();
            this.labelClipUrl = new System.Windows.Forms.Label();
            this.textBoxClipUrl = new System.Windows.Forms.TextBox();
            this.dataGridViewDownloadList = new System.Windows.Forms.DataGridView();
            this.contextMenuStripDownloadsGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panelConvert = new System.Windows.Forms.Panel();
            this.dataGridViewFiles = new Converter.Components.DataGrid.DataGrid();
            this.contextMenuStripFilesGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.labelConvQueu = new System.Windows.Forms.Label();
            this.panelAbout = new System.Windows.Forms.Panel();
            this.labelApplicationName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelNotice = new System.Windows.Forms.Label();
            this.ribbonButton1 = new System.Windows.Forms.RibbonButton();
            this.statusStripMain.SuspendLayout();
            this.contextMenuStripNotify.SuspendLayout();
            this.panelDownload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDownloadList)).BeginInit();
            this.panelConvert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFiles)).BeginInit();
            this.panelAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar,
            this.toolStripStatusLabel});
            this.statusStripMain.Location = new System.Drawing.Point(0, 522);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(1028, 22);
            this.statusStripMain.SizingGrip = false;
            this.statusStripMain.TabIndex = 3;
            this.statusStripMain.Text = "Downloading";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // notifyIconMain
            // 
            this.notifyIconMain.ContextMenuStrip = this.contextMenuStripNotify;
            this.notifyIconMain.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconMain.Icon")));
            this.notifyIconMain.Visible = true;
            this.notifyIconMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.NotifyIconMainMouseClickHandler);
            // 
            // contextMenuStripNotify
            // 
            this.contextMenuStripNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemExit});
            this.contextMenuStripNotify.Name = "contextMenuStripNotify";
            this.contextMenuStripNotify.Size = new System.Drawing.Size(103, 28);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(102, 24);
            this.toolStripMenuItemExit.Text = "Exit";
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.Tag = null;
            this.ribbonPanel1.Text = null;
            // 
            // mainRibbon
            // 
            this.mainRibbon.BackColor = System.Drawing.SystemColors.Control;
            this.mainRibbon.Location = new System.Drawing.Point(0, 0);
            this.mainRibbon.Minimized = false;
            this.mainRibbon.Name = "mainRibbon";
            this.mainRibbon.Size = new System.Drawing.Size(1028, 115);
            this.mainRibbon.TabIndex = 5;
            this.mainRibbon.Tabs.Add(this.ribbonTabDownload);
            this.mainRibbon.Tabs.Add(this.ribbonTabUpgrade);
            this.mainRibbon.Tabs.Add(this.ribbonTabConvert);
            this.mainRibbon.Tabs.Add(this.ribbonTabAbout);
            this.mainRibbon.TabSpacing = 6;
            this.mainRibbon.Text = "ribbon1";
            // 
            // ribbonTabDownload
            // 
            this.ribbonTabDownload.Panels.Add(this.ribbonPanelActions);
            this.ribbonTabDownload.Panels.Add(this.ribbonPanelFormats);
            this.ribbonTabDownload.Panels.Add(this.ribbonPanelSettings);
            this.ribbonTabDownload.Tag = null;
            this.ribbonTabDownload.Text = "Video Downloader";
            this.ribbonTabDownload.TabActivated += new System.EventHandler(this.TabActivatedHandler);
            // 
            // ribbonPanelActions
            // 
            this.ribbonPanelActions.ButtonMoreVisible = false;
            this.ribbonPanelActions.Items.Add(this.ribbonButtonStartDownload);
            this.ribbonPanelActions.Items.Add(this.ribbonButtonStopDownloading);
            this.ribbonPanelActions.Items.Add(this.ribbonSeparator6);
            this.ribbonPanelActions.Items.Add(this.ribbonButtonRemoveDownload);
            this.ribbonPanelActions.Items.Add(this.ribbonButtonClearDownloads);
            this.ribbonPanelActions.Tag = null;
            this.ribbonPanelActions.Text = "Actions";
            // 
            // ribbonButtonStartDownload
            // 
            this.ribbonButtonStartDownload.AltKey = null;
            this.ribbonButtonStartDownload.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonStartDownload.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonStartDownload.Image")));
            this.ribbonButtonStartDownload.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonButtonStartDownload.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonButtonStartDownload.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonStartDownload.SmallImage")));
            this.ribbonButtonStartDownload.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonStartDownload.Tag = null;
            this.ribbonButtonStartDownload.Text = "Start";
            this.ribbonButtonStartDownload.ToolTip = null;
            this.ribbonButtonStartDownload.ToolTipImage = null;
            this.ribbonButtonStartDownload.ToolTipTitle = null;
            this.ribbonButtonStartDownload.Click += new System.EventHandler(this.ButtonStartClickHandler);
            // 
            // ribbonButtonStopDownloading
            // 
            this.ribbonButtonStopDownloading.AltKey = null;
            this.ribbonButtonStopDownloading.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonStopDownloading.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonStopDownloading.Image")));
            this.ribbonButtonStopDownloading.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonStopDownloading.SmallImage")));
            this.ribbonButtonStopDownloading.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonStopDownloading.Tag = null;
            this.ribbonButtonStopDownloading.Text = "Stop";
            this.ribbonButtonStopDownloading.ToolTip = null;
            this.ribbonButtonStopDownloading.ToolTipImage = null;
            this.ribbonButtonStopDownloading.ToolTipTitle = null;
            this.ribbonButtonStopDownloading.Click += new System.EventHandler(this.ButtonStopDownloadingClickHandler);
            // 
            // ribbonSeparator6
            // 
            this.ribbonSeparator6.AltKey = null;
            this.ribbonSeparator6.Image = null;
            this.ribbonSeparator6.Tag = null;
            this.ribbonSeparator6.Text = null;
            this.ribbonSeparator6.ToolTip = null;
            this.ribbonSeparator6.ToolTipImage = null;
            this.ribbonSeparator6.ToolTipTitle = null;
            // 
            // ribbonButtonRemoveDownload
            // 
            this.ribbonButtonRemoveDownload.AltKey = null;
            this.ribbonButtonRemoveDownload.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonRemoveDownload.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonRemoveDownload.Image")));
            this.ribbonButtonRemoveDownload.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonButtonRemoveDownload.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonRemoveDownload.SmallImage")));
            this.ribbonButtonRemoveDownload.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonRemoveDownload.Tag = null;
            this.ribbonButtonRemoveDownload.Text = "Remove";
            this.ribbonButtonRemoveDownload.ToolTip = "Remove from download list";
            this.ribbonButtonRemoveDownload.ToolTipImage = null;
            this.ribbonButtonRemoveDownload.ToolTipTitle = null;
            this.ribbonButtonRemoveDownload.Click += new System.EventHandler(this.DeleteDownloadClickHandler);
            // 
            // ribbonButtonClearDownloads
            // 
            this.ribbonButtonClearDownloads.AltKey = null;
            this.ribbonButtonClearDownloads.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonClearDownloads.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonClearDownloads.Image")));
            this.ribbonButtonClearDownloads.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonButtonClearDownloads.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonClearDownloads.SmallImage")));
            this.ribbonButtonClearDownloads.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonClearDownloads.Tag = null;
            this.ribbonButtonClearDownloads.Text = "Clear";
            this.ribbonButtonClearDownloads.ToolTip = "Clear downloads list";
            this.ribbonButtonClearDownloads.ToolTipImage = null;
            this.ribbonButtonClearDownloads.ToolTipTitle = null;
            this.ribbonButtonClearDownloads.Click += new System.EventHandler(this.ButtonClearClickHandler);
            // 
            // ribbonPanelFormats
            // 
            this.ribbonPanelFormats.ButtonMoreVisible = false;
            this.ribbonPanelFormats.Items.Add(this.ribbonButtonDownloadFormats);
            this.ribbonPanelFormats.Tag = null;
            this.ribbonPanelFormats.Text = "Select format";
            // 
            // ribbonButtonDownloadFormats
            // 
            this.ribbonButtonDownloadFormats.AltKey = null;
            this.ribbonButtonDownloadFormats.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonDownloadFormats.Image = null;
            this.ribbonButtonDownloadFormats.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonButtonDownloadFormats.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonDownloadFormats.SmallImage")));
            this.ribbonButtonDownloadFormats.Style = System.Windows.Forms.RibbonButtonStyle.DropDown;
            this.ribbonButtonDownloadFormats.Tag = null;
            this.ribbonButtonDownloadFormats.Text = "MP4";
            this.ribbonButtonDownloadFormats.ToolTip = null;
            this.ribbonButtonDownloadFormats.ToolTipImage = null;
            this.ribbonButtonDownloadFormats.ToolTipTitle = null;
            // 
            // ribbonPanelSettings
            // 
            this.ribbonPanelSettings.ButtonMoreVisible = false;
            this.ribbonPanelSettings.Items.Add(this.ribbonButtonAutostartDownload);
            this.ribbonPanelSettings.Items.Add(this.ribbonSeparator1);
            this.ribbonPanelSettings.Items.Add(this.ribbonTextBoxDownloadsSaveIn);
            this.ribbonPanelSettings.Items.Add(this.ribbonButtonChangeDownloadFolder);
            this.ribbonPanelSettings.Items.Add(this.ribbonSeparator2);
            this.ribbonPanelSettings.Items.Add(this.ribbonComboBoxQuality);
            this.ribbonPanelSettings.Items.Add(this.ribbonCheckBoxHd);
            this.ribbonPanelSettings.Tag = null;
            this.ribbonPanelSettings.Text = "Settings";
            // 
            // ribbonButtonAutostartDownload
            // 
            this.ribbonButtonAutostartDownload.AltKey = null;
            this.ribbonButtonAutostartDownload.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonAutostartDownload.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonAutostartDownload.Image")));
            this.ribbonButtonAutostartDownload.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonAutostartDownload.SmallImage")));
            this.ribbonButtonAutostartDownload.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonAutostartDownload.Tag = null;
            this.ribbonButtonAutostartDownload.Text = "Enable auto-start";
            this.ribbonButtonAutostartDownload.ToolTip = null;
            this.ribbonButtonAutostartDownload.ToolTipImage = null;
            this.ribbonButtonAutostartDownload.ToolTipTitle = null;
            this.ribbonButtonAutostartDownload.Click += new System.EventHandler(this.CheckBoxAutoStartCheckedChangedHandler);
            // 
            // ribbonSeparator1
            // 
            this.ribbonSeparator1.AltKey = null;
            this.ribbonSeparator1.Image = null;
            this.ribbonSeparator1.Tag = null;
            this.ribbonSeparator1.Text = null;
            this.ribbonSeparator1.ToolTip = null;
            this.ribbonSeparator1.ToolTipImage = null;
            this.ribbonSeparator1.ToolTipTitle = null;
            // 
            // ribbonTextBoxDownloadsSaveIn
            // 
            this.ribbonTextBoxDownloadsSaveIn.AltKey = null;
            this.ribbonTextBoxDownloadsSaveIn.Image = null;
            this.ribbonTextBoxDownloadsSaveIn.Tag = null;
            this.ribbonTextBoxDownloadsSaveIn.Text = "Save to:";
            this.ribbonTextBoxDownloadsSaveIn.TextBoxText = null;
            this.ribbonTextBoxDownloadsSaveIn.TextBoxWidth = 250;
            this.ribbonTextBoxDownloadsSaveIn.ToolTip = null;
            this.ribbonTextBoxDownloadsSaveIn.ToolTipImage = null;
            this.ribbonTextBoxDownloadsSaveIn.ToolTipTitle = null;
            // 
            // ribbonButtonChangeDownloadFolder
            // 
            this.ribbonButtonChangeDownloadFolder.AltKey = null;
            this.ribbonButtonChangeDownloadFolder.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonChangeDownloadFolder.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonChangeDownloadFolder.Image")));
            this.ribbonButtonChangeDownloadFolder.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonChangeDownloadFolder.SmallImage")));
            this.ribbonButtonChangeDownloadFolder.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonChangeDownloadFolder.Tag = null;
            this.ribbonButtonChangeDownloadFolder.Text = "Browse";
            this.ribbonButtonChangeDownloadFolder.ToolTip = null;
            this.ribbonButtonChangeDownloadFolder.ToolTipImage = null;
            this.ribbonButtonChangeDownloadFolder.ToolTipTitle = null;
            this.ribbonButtonChangeDownloadFolder.Click += new System.EventHandler(this.ButtonChangeSaveInClickHandler);
            // 
            // ribbonSeparator2
            // 
            this.ribbonSeparator2.AltKey = null;
            this.ribbonSeparator2.Image = null;
            this.ribbonSeparator2.Tag = null;
            this.ribbonSeparator2.Text = null;
            this.ribbonSeparator2.ToolTip = null;
            this.ribbonSeparator2.ToolTipImage = null;
            this.ribbonSeparator2.ToolTipTitle = null;
            // 
            // ribbonComboBoxQuality
            // 
            this.ribbonComboBoxQuality.AllowTextEdit = false;
            this.ribbonComboBoxQuality.AltKey = null;
            this.ribbonComboBoxQuality.Image = null;
            this.ribbonComboBoxQuality.Tag = null;
            this.ribbonComboBoxQuality.Text = "Screen size and quality:";
            this.ribbonComboBoxQuality.TextBoxText = null;
            this.ribbonComboBoxQuality.TextBoxWidth = 150;
            this.ribbonComboBoxQuality.ToolTip = null;
            this.ribbonComboBoxQuality.ToolTipImage = null;
            this.ribbonComboBoxQuality.ToolTipTitle = null;
            // 
            // ribbonCheckBoxHd
            // 
            this.ribbonCheckBoxHd.AltKey = null;
            this.ribbonCheckBoxHd.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonCheckBoxHd.DropDownItems.Add(this.ribbonButtonHdYes);
            this.ribbonCheckBoxHd.DropDownItems.Add(this.ribbonButtonHdNo);
            this.ribbonCheckBoxHd.Image = ((System.Drawing.Image)(resources.GetObject("ribbonCheckBoxHd.Image")));
            this.ribbonCheckBoxHd.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.DropDown;
            this.ribbonCheckBoxHd.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.DropDown;
            this.ribbonCheckBoxHd.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonCheckBoxHd.SmallImage")));
            this.ribbonCheckBoxHd.Style = System.Windows.Forms.RibbonButtonStyle.SplitDropDown;
            this.ribbonCheckBoxHd.Tag = null;
            this.ribbonCheckBoxHd.Text = "Normal";
            this.ribbonCheckBoxHd.ToolTip = null;
            this.ribbonCheckBoxHd.ToolTipImage = null;
            this.ribbonCheckBoxHd.ToolTipTitle = null;
            // 
            // ribbonButtonHdYes
            // 
            this.ribbonButtonHdYes.AltKey = null;
            this.ribbonButtonHdYes.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonHdYes.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonHdYes.Image")));
            this.ribbonButtonHdYes.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonHdYes.SmallImage")));
            this.ribbonButtonHdYes.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonHdYes.Tag = null;
            this.ribbonButtonHdYes.Text = "HD / HQ";
            this.ribbonButtonHdYes.ToolTip = null;
            this.ribbonButtonHdYes.ToolTipImage = null;
            this.ribbonButtonHdYes.ToolTipTitle = null;
            // 
            // ribbonButtonHdNo
            // 
            this.ribbonButtonHdNo.AltKey = null;
            this.ribbonButtonHdNo.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonHdNo.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonHdNo.Image")));
            this.ribbonButtonHdNo.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonHdNo.SmallImage")));
            this.ribbonButtonHdNo.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonHdNo.Tag = null;
            this.ribbonButtonHdNo.Text = "Normal";
            this.ribbonButtonHdNo.ToolTip = null;
            this.ribbonButtonHdNo.ToolTipImage = null;
            this.ribbonButtonHdNo.ToolTipTitle = null;
            // 
            // ribbonTabUpgrade
            // 
            this.ribbonTabUpgrade.Tag = null;
            this.ribbonTabUpgrade.Text = "Upgrade to PRO for FREE";
            this.ribbonTabUpgrade.TabActivated += new System.EventHandler(this.TabActivatedHandler);
            // 
            // ribbonTabConvert
            // 
            this.ribbonTabConvert.Panels.Add(this.ribbonPanelFilesActions);
            this.ribbonTabConvert.Panels.Add(this.ribbonPanelFilesFormats);
            this.ribbonTabConvert.Panels.Add(this.ribbonPanelFilesSettings);
            this.ribbonTabConvert.Tag = null;
            this.ribbonTabConvert.Text = "Video Converter";
            this.ribbonTabConvert.TabActivated += new System.EventHandler(this.TabActivatedHandler);
            // 
            // ribbonPanelFilesActions
            // 
            this.ribbonPanelFilesActions.ButtonMoreVisible = false;
            this.ribbonPanelFilesActions.Items.Add(this.ribbonButtonStartConvert);
            this.ribbonPanelFilesActions.Items.Add(this.ribbonButtonStopConverting);
            this.ribbonPanelFilesActions.Items.Add(this.ribbonSeparator5);
            this.ribbonPanelFilesActions.Items.Add(this.ribbonButtonAddFile);
            this.ribbonPanelFilesActions.Items.Add(this.ribbonButton2);
            this.ribbonPanelFilesActions.Items.Add(this.ribbonButtonClearList);
            this.ribbonPanelFilesActions.Items.Add(this.ribbonButtonReset);
            this.ribbonPanelFilesActions.Tag = null;
            this.ribbonPanelFilesActions.Text = "Actions";
            // 
            // ribbonButtonStartConvert
            // 
            this.ribbonButtonStartConvert.AltKey = null;
            this.ribbonButtonStartConvert.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonStartConvert.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonStartConvert.Image")));
            this.ribbonButtonStartConvert.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonStartConvert.SmallImage")));
            this.ribbonButtonStartConvert.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonStartConvert.Tag = null;
            this.ribbonButtonStartConvert.Text = "Start";
            this.ribbonButtonStartConvert.ToolTip = null;
            this.ribbonButtonStartConvert.ToolTipImage = null;
            this.ribbonButtonStartConvert.ToolTipTitle = null;
            this.ribbonButtonStartConvert.Click += new System.EventHandler(this.ButtonFilesStartClickHandler);
            // 
            // ribbonButtonStopConverting
            // 
            this.ribbonButtonStopConverting.AltKey = null;
            this.ribbonButtonStopConverting.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonStopConverting.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonStopConverting.Image")));
            this.ribbonButtonStopConverting.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonStopConverting.SmallImage")));
            this.ribbonButtonStopConverting.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonStopConverting.Tag = null;
            this.ribbonButtonStopConverting.Text = "Stop";
            this.ribbonButtonStopConverting.ToolTip = null;
            this.ribbonButtonStopConverting.ToolTipImage = null;
            this.ribbonButtonStopConverting.ToolTipTitle = null;
            this.ribbonButtonStopConverting.Click += new System.EventHandler(this.ButtonFilesStopClickHandler);
            // 
            // ribbonSeparator5
            // 
            this.ribbonSeparator5.AltKey = null;
            this.ribbonSeparator5.Image = null;
            this.ribbonSeparator5.Tag = null;
            this.ribbonSeparator5.Text = null;
            this.ribbonSeparator5.ToolTip = null;
            this.ribbonSeparator5.ToolTipImage = null;
            this.ribbonSeparator5.ToolTipTitle = null;
            // 
            // ribbonButtonAddFile
            // 
            this.ribbonButtonAddFile.AltKey = null;
            this.ribbonButtonAddFile.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonAddFile.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonAddFile.Image")));
            this.ribbonButtonAddFile.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonButtonAddFile.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonAddFile.SmallImage")));
            this.ribbonButtonAddFile.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonAddFile.Tag = null;
            this.ribbonButtonAddFile.Text = "Add file";
            this.ribbonButtonAddFile.ToolTip = "Add file to convert";
            this.ribbonButtonAddFile.ToolTipImage = null;
            this.ribbonButtonAddFile.ToolTipTitle = null;
            this.ribbonButtonAddFile.Click += new System.EventHandler(this.ButtonAddToFilesListClickHandler);
            // 
            // ribbonButton2
            // 
            this.ribbonButton2.AltKey = null;
            this.ribbonButton2.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButton2.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton2.Image")));
            this.ribbonButton2.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonButton2.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton2.SmallImage")));
            this.ribbonButton2.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButton2.Tag = null;
            this.ribbonButton2.Text = "Remove";
            this.ribbonButton2.ToolTip = "Remove selected files from the list";
            this.ribbonButton2.ToolTipImage = null;
            this.ribbonButton2.ToolTipTitle = null;
            this.ribbonButton2.Click += new System.EventHandler(this.DeleteFileClickHandler);
            // 
            // ribbonButtonClearList
            // 
            this.ribbonButtonClearList.AltKey = null;
            this.ribbonButtonClearList.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonClearList.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonClearList.Image")));
            this.ribbonButtonClearList.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonButtonClearList.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonClearList.SmallImage")));
            this.ribbonButtonClearList.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonClearList.Tag = null;
            this.ribbonButtonClearList.Text = "Clear";
            this.ribbonButtonClearList.ToolTip = "Clear files list";
            this.ribbonButtonClearList.ToolTipImage = null;
            this.ribbonButtonClearList.ToolTipTitle = null;
            this.ribbonButtonClearList.Click += new System.EventHandler(this.ButtonClearFilesListClickHandler);
            // 
            // ribbonButtonReset
            // 
            this.ribbonButtonReset.AltKey = null;
            this.ribbonButtonReset.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonReset.Image = null;
            this.ribbonButtonReset.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonButtonReset.SmallImage = global::Converter.Properties.Resources.Refresh;
            this.ribbonButtonReset.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonReset.Tag = null;
            this.ribbonButtonReset.Text = "Reset";
            this.ribbonButtonReset.ToolTip = "Reset selected to 0%";
            this.ribbonButtonReset.ToolTipImage = null;
            this.ribbonButtonReset.ToolTipTitle = null;
            this.ribbonButtonReset.Click += new System.EventHandler(this.ResetFileToZero);
            // 
            // ribbonPanelFilesFormats
            // 
            this.ribbonPanelFilesFormats.ButtonMoreVisible = false;
            this.ribbonPanelFilesFormats.Items.Add(this.ribbonButtonFilesFormats);
            this.ribbonPanelFilesFormats.Tag = null;
            this.ribbonPanelFilesFormats.Text = "Select format";
            // 
            // ribbonButtonFilesFormats
            // 
            this.ribbonButtonFilesFormats.AltKey = null;
            this.ribbonButtonFilesFormats.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonFilesFormats.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonFilesFormats.Image")));
            this.ribbonButtonFilesFormats.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonFilesFormats.SmallImage")));
            this.ribbonButtonFilesFormats.Style = System.Windows.Forms.RibbonButtonStyle.DropDown;
            this.ribbonButtonFilesFormats.Tag = null;
            this.ribbonButtonFilesFormats.Text = "MP4";
            this.ribbonButtonFilesFormats.ToolTip = null;
            this.ribbonButtonFilesFormats.ToolTipImage = null;
            this.ribbonButtonFilesFormats.ToolTipTitle = null;
            // 
            // ribbonPanelFilesSettings
            // 
            this.ribbonPanelFilesSettings.ButtonMoreVisible = false;
            this.ribbonPanelFilesSettings.Items.Add(this.ribbonButtonAutostartConvert);
            this.ribbonPanelFilesSettings.Items.Add(this.ribbonSeparator3);
            this.ribbonPanelFilesSettings.Items.Add(this.ribbonTextBoxFilesSaveTo);
            this.ribbonPanelFilesSettings.Items.Add(this.ribbonButtonChangeConversionFolder);
            this.ribbonPanelFilesSettings.Items.Add(this.ribbonSeparator4);
            this.ribbonPanelFilesSettings.Items.Add(this.ribbonComboBoxFilesQuality);
            this.ribbonPanelFilesSettings.Tag = null;
            this.ribbonPanelFilesSettings.Text = "Settings";
            // 
            // ribbonButtonAutostartConvert
            // 
            this.ribbonButtonAutostartConvert.AltKey = null;
            this.ribbonButtonAutostartConvert.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonAutostartConvert.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonAutostartConvert.Image")));
            this.ribbonButtonAutostartConvert.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonAutostartConvert.SmallImage")));
            this.ribbonButtonAutostartConvert.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonAutostartConvert.Tag = null;
            this.ribbonButtonAutostartConvert.Text = "Enable auto-start";
            this.ribbonButtonAutostartConvert.ToolTip = null;
            this.ribbonButtonAutostartConvert.ToolTipImage = null;
            this.ribbonButtonAutostartConvert.ToolTipTitle = null;
            this.ribbonButtonAutostartConvert.Click += new System.EventHandler(this.CheckBoxStartFileConversionAutomaticallyCheckedChangedHandler);
            // 
            // ribbonSeparator3
            // 
            this.ribbonSeparator3.AltKey = null;
            this.ribbonSeparator3.Image = null;
            this.ribbonSeparator3.Tag = null;
            this.ribbonSeparator3.Text = null;
            this.ribbonSeparator3.ToolTip = null;
            this.ribbonSeparator3.ToolTipImage = null;
            this.ribbonSeparator3.ToolTipTitle = null;
            // 
            // ribbonTextBoxFilesSaveTo
            // 
            this.ribbonTextBoxFilesSaveTo.AltKey = null;
            this.ribbonTextBoxFilesSaveTo.Image = null;
            this.ribbonTextBoxFilesSaveTo.Tag = null;
            this.ribbonTextBoxFilesSaveTo.Text = "Save to:";
            this.ribbonTextBoxFilesSaveTo.TextBoxText = null;
            this.ribbonTextBoxFilesSaveTo.TextBoxWidth = 200;
            this.ribbonTextBoxFilesSaveTo.ToolTip = null;
            this.ribbonTextBoxFilesSaveTo.ToolTipImage = null;
            this.ribbonTextBoxFilesSaveTo.ToolTipTitle = null;
            // 
            // ribbonButtonChangeConversionFolder
            // 
            this.ribbonButtonChangeConversionFolder.AltKey = null;
            this.ribbonButtonChangeConversionFolder.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonChangeConversionFolder.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonChangeConversionFolder.Image")));
            this.ribbonButtonChangeConversionFolder.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonChangeConversionFolder.SmallImage")));
            this.ribbonButtonChangeConversionFolder.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonChangeConversionFolder.Tag = null;
            this.ribbonButtonChangeConversionFolder.Text = "Browse";
            this.ribbonButtonChangeConversionFolder.ToolTip = null;
            this.ribbonButtonChangeConversionFolder.ToolTipImage = null;
            this.ribbonButtonChangeConversionFolder.ToolTipTitle = null;
            this.ribbonButtonChangeConversionFolder.Click += new System.EventHandler(this.ButtonChangeFilesSaveInClickHandler);
            // 
            // ribbonSeparator4
            // 
            this.ribbonSeparator4.AltKey = null;
            this.ribbonSeparator4.Image = null;
            this.ribbonSeparator4.Tag = null;
            this.ribbonSeparator4.Text = null;
            this.ribbonSeparator4.ToolTip = null;
            this.ribbonSeparator4.ToolTipImage = null;
            this.ribbonSeparator4.ToolTipTitle = null;
            // 
            // ribbonComboBoxFilesQuality
            // 
            this.ribbonComboBoxFilesQuality.AllowTextEdit = false;
            this.ribbonComboBoxFilesQuality.AltKey = null;
            this.ribbonComboBoxFilesQuality.Image = null;
            this.ribbonComboBoxFilesQuality.Tag = null;
            this.ribbonComboBoxFilesQuality.Text = "Screen size and quality:";
            this.ribbonComboBoxFilesQuality.TextBoxText = null;
            this.ribbonComboBoxFilesQuality.TextBoxWidth = 150;
            this.ribbonComboBoxFilesQuality.ToolTip = null;
            this.ribbonComboBoxFilesQuality.ToolTipImage = null;
            this.ribbonComboBoxFilesQuality.ToolTipTitle = null;
            // 
            // ribbonTabAbout
            // 
            this.ribbonTabAbout.Panels.Add(this.ribbonPanelAboutActions);
            this.ribbonTabAbout.Tag = null;
            this.ribbonTabAbout.Text = "About";
            this.ribbonTabAbout.TabActivated += new System.EventHandler(this.TabActivatedHandler);
            // 
            // ribbonPanelAboutActions
            // 
            this.ribbonPanelAboutActions.Items.Add(this.ribbonButtonHelp);
            this.ribbonPanelAboutActions.Tag = null;
            this.ribbonPanelAboutActions.Text = "Actions";
            // 
            // ribbonButtonHelp
            // 
            this.ribbonButtonHelp.AltKey = null;
            this.ribbonButtonHelp.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonHelp.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonHelp.Image")));
            this.ribbonButtonHelp.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonHelp.SmallImage")));
            this.ribbonButtonHelp.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonHelp.Tag = null;
            this.ribbonButtonHelp.Text = "Get Help";
            this.ribbonButtonHelp.ToolTip = null;
            this.ribbonButtonHelp.ToolTipImage = null;
            this.ribbonButtonHelp.ToolTipTitle = null;
            this.ribbonButtonHelp.Click += new System.EventHandler(this.ButtonHelpClickHandler);
            // 
            // ribbonTextBox1
            // 
            this.ribbonTextBox1.AltKey = null;
            this.ribbonTextBox1.Checked = true;
            this.ribbonTextBox1.Image = null;
            this.ribbonTextBox1.Tag = null;
            this.ribbonTextBox1.Text = "sdfsdf";
            this.ribbonTextBox1.TextBoxText = "sdfsdfsdf";
            this.ribbonTextBox1.ToolTip = null;
            this.ribbonTextBox1.ToolTipImage = null;
            this.ribbonTextBox1.ToolTipTitle = null;
            // 
            // panelDownload
            // 
            this.panelDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDownload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.panelDownload.Controls.Add(this.officeButtonAddToList);
            this.panelDownload.Controls.Add(this.labelClipUrl);
            this.panelDownload.Controls.Add(this.textBoxClipUrl);
            this.panelDownload.Controls.Add(this.dataGridViewDownloadList);
            this.panelDownload.Location = new System.Drawing.Point(0, 115);
            this.panelDownload.Name = "panelDownload";
            this.panelDownload.Size = new System.Drawing.Size(1028, 404);
            this.panelDownload.TabIndex = 6;
            this.panelDownload.Visible = false;
            // 
            // officeButtonAddToList
            // 
            this.officeButtonAddToList.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.officeButtonAddToList.BackColor = System.Drawing.Color.Transparent;
            this.officeButtonAddToList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.officeButtonAddToList.Location = new System.Drawing.Point(884, 5);
            this.officeButtonAddToList.Name = "officeButtonAddToList";
            this.officeButtonAddToList.PressedButton = false;
            this.officeButtonAddToList.Size = new System.Drawing.Size(94, 24);
            this.officeButtonAddToList.TabIndex = 16;
            this.officeButtonAddToList.Text = "Add to list";
            this.officeButtonAddToList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.officeButtonAddToList.Click += new System.EventHandler(this.ButtonAddToListClickHandler);
            // 
            // labelClipUrl
            // 
            this.labelClipUrl.AutoSize = true;
            this.labelClipUrl.Location = new System.Drawing.Point(13, 10);
            this.labelClipUrl.Name = "labelClipUrl";
            this.labelClipUrl.Size = new System.Drawing.Size(52, 13);
            this.labelClipUrl.TabIndex = 13;
            this.labelClipUrl.Text = "Clip URL:";
            // 
            // textBoxClipUrl
            // 
            this.textBoxClipUrl.AllowDrop = true;
            this.textBoxClipUrl.Location = new System.Drawing.Point(71, 7);
            this.textBoxClipUrl.Name = "textBoxClipUrl";
            this.textBoxClipUrl.Size = new System.Drawing.Size(800, 20);
            this.textBoxClipUrl.TabIndex = 12;
            // 
            // dataGridViewDownloadList
            // 
            this.dataGridViewDownloadList.AllowDrop = true;
            this.dataGridViewDownloadList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewDownloadList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewDownloadList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDownloadList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewDownloadList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDownloadList.ContextMenuStrip = this.contextMenuStripDownloadsGrid;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDownloadList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewDownloadList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewDownloadList.Location = new System.Drawing.Point(0, 37);
            this.dataGridViewDownloadList.Name = "dataGridViewDownloadList";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDownloadList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewDownloadList.Size = new System.Drawing.Size(1028, 367);
            this.dataGridViewDownloadList.TabIndex = 11;
            this.dataGridViewDownloadList.DragDrop += new System.Windows.Forms.DragEventHandler(this.DataGridViewDownloadListDragDropHandler);
            this.dataGridViewDownloadList.DragEnter += new System.Windows.Forms.DragEventHandler(this.DataGridViewDownloadListDragEnterHandler);
            this.dataGridViewDownloadList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridViewDownloadListKeyDownHandler);
            // 
            // contextMenuStripDownloadsGrid
            // 
            this.contextMenuStripDownloadsGrid.Name = "contextMenuStripDownloadsGrid";
            this.contextMenuStripDownloadsGrid.Size = new System.Drawing.Size(61, 4);
            // 
            // panelConvert
            // 
            this.panelConvert.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelConvert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.panelConvert.Controls.Add(this.dataGridViewFiles);
            this.panelConvert.Controls.Add(this.labelConvQueu);
            this.panelConvert.Location = new System.Drawing.Point(0, 115);
            this.panelConvert.Name = "panelConvert";
            this.panelConvert.Size = new System.Drawing.Size(1028, 404);
            this.panelConvert.TabIndex = 7;
            this.panelConvert.Visible = false;
            // 
            // dataGridViewFiles
            // 
            this.dataGridViewFiles.AllowDrop = true;
            this.dataGridViewFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));            
            this.dataGridViewFiles.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewFiles.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewFiles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFiles.ContextMenuStrip = this.contextMenuStripFilesGrid;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewFiles.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewFiles.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewFiles.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewFiles.Name = "dataGridViewFiles";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewFiles.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFiles.Size = new System.Drawing.Size(1028, 404);
            this.dataGridViewFiles.TabIndex = 19;
            this.dataGridViewFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.DataGridViewFilesDragDropHandler);
            this.dataGridViewFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.DataGridViewFilesDragEnterHandler);
            this.dataGridViewFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridViewConversionListKeyDownHandler);
            // 
            // contextMenuStripFilesGrid
            // 
            this.contextMenuStripFilesGrid.Name = "contextMenuStripFilesGrid";
            this.contextMenuStripFilesGrid.Size = new System.Drawing.Size(61, 4);
            // 
            // labelConvQueu
            // 
            this.labelConvQueu.AutoSize = true;
            this.labelConvQueu.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelConvQueu.Location = new System.Drawing.Point(-33, -26);
            this.labelConvQueu.Name = "labelConvQueu";
            this.labelConvQueu.Size = new System.Drawing.Size(144, 18);
            this.labelConvQueu.TabIndex = 18;
            this.labelConvQueu.Text = "Conversion queue";
            // 
            // panelAbout
            // 
            this.panelAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAbout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.panelAbout.Controls.Add(this.labelApplicationName);
            this.panelAbout.Controls.Add(this.labelVersion);
            this.panelAbout.Controls.Add(this.labelNotice);
            this.panelAbout.Location = new System.Drawing.Point(0, 115);
            this.panelAbout.Name = "panelAbout";
            this.panelAbout.Size = new System.Drawing.Size(1028, 404);
            this.panelAbout.TabIndex = 20;
            // 
            // labelApplicationName
            // 
            this.labelApplicationName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelApplicationName.AutoSize = true;
            this.labelApplicationName.Location = new System.Drawing.Point(419, 179);
            this.labelApplicationName.Name = "labelApplicationName";
            this.labelApplicationName.Size = new System.Drawing.Size(87, 13);
            this.labelApplicationName.TabIndex = 2;
            this.labelApplicationName.Text = "ApplicationName";
            // 
            // labelVersion
            // 
            this.labelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(419, 196);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(41, 13);
            this.labelVersion.TabIndex = 1;
            this.labelVersion.Text = "version";
            // 
            // labelNotice
            // 
            this.labelNotice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNotice.AutoSize = true;
            this.labelNotice.Location = new System.Drawing.Point(419, 160);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.Size = new System.Drawing.Size(133, 13);
            this.labelNotice.TabIndex = 0;
            this.labelNotice.Text = "All Rights Reserved - 2013";
            // 
            // ribbonButton1
            // 
            this.ribbonButton1.AltKey = null;
            this.ribbonButton1.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButton1.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.Image")));
            this.ribbonButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.SmallImage")));
            this.ribbonButton1.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButton1.Tag = null;
            this.ribbonButton1.Text = null;
            this.ribbonButton1.ToolTip = null;
            this.ribbonButton1.ToolTipImage = null;
            this.ribbonButton1.ToolTipTitle = null;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 544);
            this.Controls.Add(this.panelAbout);
            this.Controls.Add(this.panelConvert);
            this.Controls.Add(this.panelDownload);
            this.Controls.Add(this.mainRibbon);
            this.Controls.Add(this.statusStripMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.Text = "FLV Converter";
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.contextMenuStripNotify.ResumeLayout(false);
            this.panelDownload.ResumeLayout(false);
            this.panelDownload.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDownloadList)).EndInit();
            this.panelConvert.ResumeLayout(false);
            this.panelConvert.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFiles)).EndInit();
            this.panelAbout.ResumeLayout(false);
            this.panelAbout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
