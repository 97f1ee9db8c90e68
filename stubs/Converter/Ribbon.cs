// Stand-in for the Office 2007 style ribbon control that FormMain.Designer.cs builds, which no package
// served here holds. It shows the tab headers and, under them, the active tab's panels with their items
// as plain WinForms controls; only the members the designer and FormMain use are here.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms {
    public enum RibbonButtonStyle {
        Normal,
        DropDown,
        SplitDropDown
    }

    public enum RibbonElementSizeMode {
        None,
        Overflow,
        DropDown,
        Compact,
        Medium,
        Large
    }

    public class Ribbon : Control {
        private readonly FlowLayoutPanel headers = new FlowLayoutPanel();
        private readonly FlowLayoutPanel body = new FlowLayoutPanel();
        private readonly RibbonTabCollection tabs;
        private RibbonTab activeTab;

        public Ribbon() {
            tabs = new RibbonTabCollection(this);
            headers.Dock = DockStyle.Top;
            headers.Height = 28;
            body.Dock = DockStyle.Fill;
            body.WrapContents = false;
            Controls.Add(body);
            Controls.Add(headers);
        }

        public RibbonTabCollection Tabs {
            get { return tabs; }
        }

        /// <summary>
        /// The tab shown; setting it shows the tab and raises its TabActivated.
        /// </summary>
        public RibbonTab ActiveTab {
            get { return activeTab; }
            set {
                activeTab = value;
                RefreshTabs();
                if (value != null) {
                    value.OnTabActivated();
                }
            }
        }

        /// <summary>
        /// Minimized and TabSpacing are only stored in this stub, and RefreshTabs shows the active
        /// tab's panels whatever they hold, unlike the library ribbon, which collapses its panels
        /// when minimized and spaces its tab headers by TabSpacing.
        /// </summary>
        public bool Minimized { get; set; }

        public int TabSpacing { get; set; }

        internal void RefreshTabs() {
            headers.Controls.Clear();
            foreach (RibbonTab tab in tabs) {
                tab.Header.BackColor = tab == activeTab ? SystemColors.Window : SystemColors.Control;
                headers.Controls.Add(tab.Header);
            }
            body.Controls.Clear();
            if (activeTab != null && tabs.Contains(activeTab)) {
                foreach (RibbonPanel panel in activeTab.Panels) {
                    body.Controls.Add(panel.View);
                }
            }
        }
    }

    public class RibbonTabCollection : Collection<RibbonTab> {
        private readonly Ribbon owner;

        internal RibbonTabCollection(Ribbon owner) {
            this.owner = owner;
        }

        protected override void InsertItem(int index, RibbonTab item) {
            base.InsertItem(index, item);
            item.Header.Click += delegate { owner.ActiveTab = item; };
            owner.RefreshTabs();
        }

        protected override void RemoveItem(int index) {
            base.RemoveItem(index);
            owner.RefreshTabs();
        }
    }

    public class RibbonTab {
        internal readonly Button Header = new Button();
        private readonly Collection<RibbonPanel> panels = new Collection<RibbonPanel>();

        public RibbonTab() {
            Header.AutoSize = true;
            Header.FlatStyle = FlatStyle.Flat;
        }

        public event EventHandler TabActivated;

        public Collection<RibbonPanel> Panels {
            get { return panels; }
        }

        public string Text {
            get { return Header.Text; }
            set { Header.Text = value; }
        }

        public object Tag { get; set; }

        internal void OnTabActivated() {
            if (TabActivated != null) {
                TabActivated(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A captioned group of items, laid out in columns within the ribbon's height.
    /// </summary>
    public class RibbonPanel {
        private readonly GroupBox box = new GroupBox();
        private readonly RibbonItemCollection items;

        public RibbonPanel() {
            box.Height = 84;
            box.Layout += delegate { Arrange(); };
            items = new RibbonItemCollection(box);
        }

        public RibbonItemCollection Items {
            get { return items; }
        }

        public string Text {
            get { return box.Text; }
            set { box.Text = value; }
        }

        public object Tag { get; set; }

        /// <summary>
        /// ButtonMoreVisible is only stored here; the library ribbon draws a small button in the
        /// panel's caption when it is set.
        /// </summary>
        public bool ButtonMoreVisible { get; set; }

        internal Control View {
            get { return box; }
        }

        private void Arrange() {
            int x = 6, y = 18, columnWidth = 0;
            foreach (Control control in box.Controls) {
                if (y > 18 && y + control.Height > box.Height - 4) {
                    x += columnWidth + 4;
                    y = 18;
                    columnWidth = 0;
                }
                control.Location = new Point(x, y);
                y += control.Height + 2;
                columnWidth = Math.Max(columnWidth, control.Width);
            }
            box.Width = Math.Max(x + columnWidth + 6, TextRenderer.MeasureText(box.Text, box.Font).Width + 12);
        }
    }

    public class RibbonItemCollection : Collection<RibbonItem> {
        private readonly Control host;

        internal RibbonItemCollection(Control host) {
            this.host = host;
        }

        protected override void InsertItem(int index, RibbonItem item) {
            base.InsertItem(index, item);
            if (host != null && item.View != null) {
                host.Controls.Add(item.View);
            }
        }
    }

    public abstract class RibbonItem {
        private readonly RibbonItemCollection dropDownItems = new RibbonItemCollection(null);
        private string text;
        private Image image;
        private Image smallImage;
        private bool enabled = true;
        private bool isChecked;

        public event EventHandler Click;

        public string Text {
            get { return text; }
            set { text = value; Refresh(); }
        }

        public Image Image {
            get { return image; }
            set { image = value; Refresh(); }
        }

        public Image SmallImage {
            get { return smallImage; }
            set { smallImage = value; Refresh(); }
        }

        public bool Enabled {
            get { return enabled; }
            set { enabled = value; Refresh(); }
        }

        public bool Checked {
            get { return isChecked; }
            set { isChecked = value; Refresh(); }
        }

        public RibbonItemCollection DropDownItems {
            get { return dropDownItems; }
        }

        public object Tag { get; set; }

        public string AltKey { get; set; }

        /// <summary>
        /// AltKey and the three ToolTip properties are stored but never shown in this stub, whereas
        /// the library ribbon shows the tooltip when the mouse rests on an item.
        /// </summary>
        public string ToolTip { get; set; }

        public string ToolTipTitle { get; set; }

        public Image ToolTipImage { get; set; }

        internal virtual Control View {
            get { return null; }
        }

        public void PerformClick() {
            if (Click != null) {
                Click(this, EventArgs.Empty);
            }
        }

        protected virtual void Refresh() {
        }

        /// <summary>
        /// Opens the items as a menu under the control; picking an entry hands its item to picked.
        /// </summary>
        internal static void ShowDropDown(Control control, RibbonItemCollection items, Action<RibbonItem> picked) {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (RibbonItem item in items) {
                RibbonItem current = item;
                menu.Items.Add(item.Text, item.SmallImage ?? item.Image, delegate { picked(current); }).Enabled = item.Enabled;
            }
            menu.Show(control, new Point(0, control.Height));
        }
    }

    /// <summary>
    /// A separator has no View, so RibbonItemCollection adds nothing to the panel for it in this
    /// stub, while the library ribbon draws a dividing line.
    /// </summary>
    public class RibbonSeparator : RibbonItem {
    }

    public class RibbonButton : RibbonItem {
        private readonly CheckBox button = new CheckBox();
        private RibbonButtonStyle style;

        public RibbonButton() {
            button.Appearance = Appearance.Button;
            button.AutoCheck = false;
            button.AutoSize = true;
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
            button.Click += delegate {
                if (style != RibbonButtonStyle.Normal || DropDownItems.Count > 0) {
                    ShowDropDown(button, DropDownItems, delegate(RibbonItem item) { item.PerformClick(); });
                } else {
                    PerformClick();
                }
            };
        }

        public RibbonButtonStyle Style {
            get { return style; }
            set { style = value; Refresh(); }
        }

        /// <summary>
        /// DropDownArrowSize and both size modes are ignored here: the button is always auto-sized
        /// with a 16x16 image, while the library ribbon lays items out large, medium or compact by
        /// these modes.
        /// </summary>
        public Size DropDownArrowSize { get; set; }

        public RibbonElementSizeMode MaxSizeMode { get; set; }

        public RibbonElementSizeMode MinSizeMode { get; set; }

        internal override Control View {
            get { return button; }
        }

        protected override void Refresh() {
            button.Text = Text + (style != RibbonButtonStyle.Normal ? " \u25BE" : "");
            Image shown = Image ?? SmallImage;
            button.Image = shown != null ? new Bitmap(shown, 16, 16) : null;
            button.Enabled = Enabled;
            button.Checked = Checked;
        }
    }

    /// <summary>
    /// A caption and an edit box; what is typed becomes TextBoxText at EndEdit.
    /// </summary>
    public class RibbonTextBox : RibbonItem {
        private readonly Panel row = new Panel();
        private readonly Label label = new Label();
        protected readonly TextBox textBox = new TextBox();
        private string textBoxText;

        public RibbonTextBox() {
            label.AutoSize = true;
            row.Layout += delegate {
                int x = 0, height = 0;
                foreach (Control control in row.Controls) {
                    control.Location = new Point(x, control == label ? 3 : 0);
                    x += control.Width + 2;
                    height = Math.Max(height, control.Height);
                }
                row.Size = new Size(x, height);
            };
            textBox.Leave += delegate { EndEdit(); };
            row.Controls.Add(label);
            row.Controls.Add(textBox);
        }

        public string TextBoxText {
            get { return textBoxText; }
            set {
                textBoxText = value;
                textBox.Text = value;
            }
        }

        public int TextBoxWidth {
            get { return textBox.Width; }
            set { textBox.Width = value; }
        }

        public void StartEdit() {
            textBox.Focus();
        }

        public void EndEdit() {
            textBoxText = textBox.Text;
        }

        internal override Control View {
            get { return row; }
        }

        protected override void Refresh() {
            label.Text = Text;
            row.Enabled = Enabled;
        }
    }

    /// <summary>
    /// A text box whose drop-down items open as a list; picking one shows its text, then raises its Click.
    /// </summary>
    public class RibbonComboBox : RibbonTextBox {
        private readonly Button arrow = new Button();

        public RibbonComboBox() {
            arrow.Text = "\u25BE";
            arrow.AutoSize = true;
            arrow.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            arrow.Click += delegate {
                ShowDropDown(arrow, DropDownItems, delegate(RibbonItem item) {
                    TextBoxText = item.Text;
                    item.PerformClick();
                });
            };
            View.Controls.Add(arrow);
        }

        public bool AllowTextEdit {
            get { return !textBox.ReadOnly; }
            set { textBox.ReadOnly = !value; }
        }
    }
}
