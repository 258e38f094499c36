// Stand-in for the Magic Library (assembly MagicLibrary) controls, namespace Crownwood.Magic.Controls:
// TabControl/TabPage and WizardControl/WizardPage, which no registry serves. The tab control is
// the Windows Forms TabControl, so selecting a page really switches pages; the wizard is a page
// area with a title header and Back/Next/Finish/Cancel/Close buttons that move between its pages.
// Only the members the client calls are here.
namespace Crownwood.Magic.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class TabPage : System.Windows.Forms.TabPage
    {
        public enum Property
        {
            Title,
            Selected,
        }

        public delegate void PropChangeHandler(TabPage page, Property prop, object oldValue);

        public event PropChangeHandler PropertyChanged;

        public TabPage()
        {
        }

        public TabPage(string title) : base(title)
        {
        }

        // The caption on the page's tab.
        public string Title
        {
            get => Text;
            set
            {
                string old = Text;
                Text = value;
                PropertyChanged?.Invoke(this, Property.Title, old);
            }
        }

        // True while the page is the shown one of its tab control; setting it shows the page.
        public bool Selected
        {
            get => Parent is System.Windows.Forms.TabControl tc ? tc.SelectedTab == this : selectedBeforeParent;
            set
            {
                bool old = Selected;
                if (Parent is System.Windows.Forms.TabControl tc)
                {
                    if (value)
                        tc.SelectedTab = this;
                }
                else
                {
                    selectedBeforeParent = value;
                }
                if (old != value)
                    PropertyChanged?.Invoke(this, Property.Selected, old);
            }
        }

        private bool selectedBeforeParent;

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (selectedBeforeParent && Parent is System.Windows.Forms.TabControl tc)
            {
                selectedBeforeParent = false;
                tc.SelectedTab = this;
            }
        }
    }

    // The pages of a TabControl, read straight from the Windows Forms tab control that shows them.
    public class TabPageCollection : IEnumerable<TabPage>
    {
        private readonly System.Windows.Forms.TabControl owner;

        internal TabPageCollection(System.Windows.Forms.TabControl owner)
        {
            this.owner = owner;
        }

        public int Count => owner.TabPages.Count;

        public TabPage this[int index] => owner.TabPages[index] as TabPage;

        // The page with this title (or name), or null.
        public TabPage this[string title]
        {
            get
            {
                foreach (TabPage page in this)
                    if (page.Title == title)
                        return page;
                foreach (TabPage page in this)
                    if (page.Name == title)
                        return page;
                return null;
            }
        }

        public void Add(TabPage page)
        {
            owner.TabPages.Add(page);
        }

        public void AddRange(TabPage[] pages)
        {
            foreach (TabPage page in pages)
                Add(page);
        }

        public void Remove(TabPage page)
        {
            owner.TabPages.Remove(page);
        }

        public bool Contains(TabPage page)
        {
            return owner.TabPages.Contains(page);
        }

        public IEnumerator<TabPage> GetEnumerator()
        {
            foreach (System.Windows.Forms.TabPage page in owner.TabPages)
                if (page is TabPage magicPage)
                    yield return magicPage;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TabControl : System.Windows.Forms.TabControl
    {
        public TabControl()
        {
            TabPages = new Crownwood.Magic.Controls.TabPageCollection(this);
        }

        // (Qualified: the base class has a nested TabPageCollection of its own.)
        public new Crownwood.Magic.Controls.TabPageCollection TabPages { get; }

        /// <summary>
        /// In this stub IDEPixelArea and IDEPixelBorder, like BoldSelectedPage below, only store
        /// the value and nothing in the drawing uses it, so the tabs look like plain Windows Forms
        /// tabs; in the Magic Library these settings change how the tab control and its selected
        /// tab are drawn.
        /// </summary>
        public bool IDEPixelArea { get; set; }

        public bool IDEPixelBorder { get; set; }

        // The shown page's tab caption is drawn bold.
        public bool BoldSelectedPage { get; set; }

        // Tabs above the pages (true) or below them.
        public bool PositionTop
        {
            get => Alignment == TabAlignment.Top;
            set => Alignment = value ? TabAlignment.Top : TabAlignment.Bottom;
        }

        public bool AutoScroll { get; set; }

        public Size AutoScrollMargin { get; set; }

        public Size AutoScrollMinSize { get; set; }

        // Raised when another page is shown.
        public event EventHandler SelectionChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectionChanged?.Invoke(this, e);
        }

        // The page whose tab is under the point (client coordinates), or null.
        public TabPage TabPageFromPoint(Point mousePos)
        {
            for (int i = 0; i < base.TabPages.Count; i++)
                if (GetTabRect(i).Contains(mousePos))
                    return (TabPage)base.TabPages[i];
            return null;
        }
    }

    public class WizardPage : TabPage
    {
        // A full page hides the wizard's title header.
        public bool FullPage { get; set; }

        public string SubTitle { get; set; } = string.Empty;

        public string CaptionTitle { get; set; } = string.Empty;
    }

    public class WizardPageCollection : Collection<WizardPage>
    {
        private readonly WizardControl owner;

        internal WizardPageCollection(WizardControl owner)
        {
            this.owner = owner;
        }

        private System.Windows.Forms.TabControl.TabPageCollection Pages => ((System.Windows.Forms.TabControl)owner.TabControl).TabPages;

        public void AddRange(WizardPage[] pages)
        {
            foreach (WizardPage page in pages)
                Add(page);
        }

        protected override void InsertItem(int index, WizardPage item)
        {
            base.InsertItem(index, item);
            Pages.Insert(index, item);
            owner.UpdateControls();
        }

        protected override void RemoveItem(int index)
        {
            Pages.Remove(this[index]);
            base.RemoveItem(index);
            owner.UpdateControls();
        }

        protected override void SetItem(int index, WizardPage item)
        {
            Pages[index] = item;
            base.SetItem(index, item);
            owner.UpdateControls();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Pages.Clear();
            owner.UpdateControls();
        }
    }

    public class WizardControl : UserControl
    {
        // Show*/Enable* setting: Default lets the wizard decide from the page position.
        public enum Status
        {
            Default,
            Yes,
            No,
            // Other names the client gives the same two settings.
            Enabled = Yes,
            Enable = Yes,
            True = Yes,
            Disabled = No,
            Disable = No,
            Hidden = No,
        }

        public delegate void WizardPageHandler(WizardPage wp, WizardControl wc);

        private readonly Panel header = new Panel();
        private readonly Label titleLabel = new Label();
        private readonly Label subTitleLabel = new Label();
        private readonly PictureBox pictureBox = new PictureBox();
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel();
        private readonly Button backButton = new Button();
        private readonly Button nextButton = new Button();
        private readonly Button finishButton = new Button();
        private readonly Button cancelButton = new Button();
        private readonly Button closeButton = new Button();
        private bool bold;
        private Status showBack, showNext, showFinish, showCancel, showClose;
        private Status enableBack, enableNext, enableFinish, enableCancel, enableClose, enableHelp;
        private int lastIndex = -1;
        private string title = string.Empty;

        public WizardControl()
        {
            TabControl = new TabControl { Dock = DockStyle.Fill };
            // The page tabs are not shown: the buttons move between pages.
            TabControl.Appearance = TabAppearance.FlatButtons;
            TabControl.ItemSize = new Size(0, 1);
            TabControl.SizeMode = TabSizeMode.Fixed;
            TabControl.SelectionChanged += OnTabSelectionChanged;
            WizardPages = new WizardPageCollection(this);

            titleLabel.Dock = DockStyle.Top;
            titleLabel.Font = new Font(Font, FontStyle.Bold);
            subTitleLabel.Dock = DockStyle.Fill;
            pictureBox.Dock = DockStyle.Right;
            pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            header.Dock = DockStyle.Top;
            header.Height = 64;
            header.BackColor = SystemColors.Window;
            header.Controls.Add(subTitleLabel);
            header.Controls.Add(pictureBox);
            header.Controls.Add(titleLabel);

            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            backButton.Text = "< Back";
            nextButton.Text = "Next >";
            finishButton.Text = "Finish";
            cancelButton.Text = "Cancel";
            closeButton.Text = "Close";
            buttons.Controls.AddRange(new Control[] { closeButton, cancelButton, finishButton, nextButton, backButton });
            backButton.Click += (s, e) => OnBackClick();
            nextButton.Click += (s, e) => OnNextClick();
            finishButton.Click += (s, e) => FinishClick?.Invoke(this, EventArgs.Empty);
            cancelButton.Click += (s, e) => CancelClick?.Invoke(this, EventArgs.Empty);
            closeButton.Click += (s, e) => CloseClick?.Invoke(this, EventArgs.Empty);

            Controls.Add(TabControl);
            Controls.Add(header);
            Controls.Add(buttons);
            UpdateControls();
        }

        public TabControl TabControl { get; }

        public WizardPageCollection WizardPages { get; }

        public Button BackButton => backButton;

        public Button NextButton => nextButton;

        public Button FinishButton => finishButton;

        public new Button CancelButton => cancelButton;

        public int SelectedIndex
        {
            get => TabControl.SelectedIndex;
            set
            {
                if (value >= 0 && value < WizardPages.Count)
                    TabControl.SelectedIndex = value;
            }
        }

        public string Title
        {
            get => title;
            set { title = value ?? string.Empty; UpdateControls(); }
        }

        public Image Picture
        {
            get => pictureBox.Image;
            set => pictureBox.Image = value;
        }

        public bool AssignDefaultButton { get; set; }

        public string ButtonBackText { get => backButton.Text; set => backButton.Text = value; }

        public string ButtonNextText { get => nextButton.Text; set => nextButton.Text = value; }

        public string ButtonFinishText { get => finishButton.Text; set => finishButton.Text = value; }

        public string ButtonCancelText { get => cancelButton.Text; set => cancelButton.Text = value; }

        public string ButtonCloseText { get => closeButton.Text; set => closeButton.Text = value; }

        public Status ShowBackButton { get => showBack; set { showBack = value; UpdateControls(); } }

        public Status ShowNextButton { get => showNext; set { showNext = value; UpdateControls(); } }

        public Status ShowFinishButton { get => showFinish; set { showFinish = value; UpdateControls(); } }

        public Status ShowCancelButton { get => showCancel; set { showCancel = value; UpdateControls(); } }

        public Status ShowCloseButton { get => showClose; set { showClose = value; UpdateControls(); } }

        public Status EnableBackButton { get => enableBack; set { enableBack = value; UpdateControls(); } }

        public Status EnableNextButton { get => enableNext; set { enableNext = value; UpdateControls(); } }

        public Status EnableFinishButton { get => enableFinish; set { enableFinish = value; UpdateControls(); } }

        public Status EnableCancelButton { get => enableCancel; set { enableCancel = value; UpdateControls(); } }

        public Status EnableCloseButton { get => enableClose; set { enableClose = value; UpdateControls(); } }

        /// <summary>
        /// Unlike the other Enable settings, this setter does not call UpdateControls, and the stub
        /// has no Help button, so the value is only stored; the Magic Library wizard has a Help
        /// button that this setting enables or disables.
        /// </summary>
        public Status EnableHelpButton { get => enableHelp; set => enableHelp = value; }

        // Raised before going back / forward; Cancel keeps the current page.
        public event CancelEventHandler BackClick;

        public event CancelEventHandler NextClick;

        public event EventHandler FinishClick;

        public event EventHandler CancelClick;

        public event EventHandler CloseClick;

        public event EventHandler SelectionChanged;

        public event WizardPageHandler WizardPageEnter;

        public event WizardPageHandler WizardPageLeave;

        private void OnBackClick()
        {
            var e = new CancelEventArgs();
            BackClick?.Invoke(this, e);
            if (!e.Cancel && SelectedIndex > 0)
                SelectedIndex--;
        }

        private void OnNextClick()
        {
            var e = new CancelEventArgs();
            NextClick?.Invoke(this, e);
            if (!e.Cancel && SelectedIndex < WizardPages.Count - 1)
                SelectedIndex++;
        }

        private void OnTabSelectionChanged(object sender, EventArgs e)
        {
            if (lastIndex >= 0 && lastIndex < WizardPages.Count)
                WizardPageLeave?.Invoke(WizardPages[lastIndex], this);
            lastIndex = SelectedIndex;
            UpdateControls();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            if (lastIndex >= 0 && lastIndex < WizardPages.Count)
                WizardPageEnter?.Invoke(WizardPages[lastIndex], this);
        }

        internal void UpdateControls()
        {
            int index = SelectedIndex;
            int count = WizardPages.Count;
            WizardPage page = index >= 0 && index < count ? WizardPages[index] : null;
            header.Visible = page == null || !page.FullPage;
            titleLabel.Text = page != null && page.Title.Length > 0 ? page.Title : title;
            subTitleLabel.Text = page?.SubTitle ?? string.Empty;
            backButton.Visible = Decide(showBack, true);
            nextButton.Visible = Decide(showNext, true);
            finishButton.Visible = Decide(showFinish, true);
            cancelButton.Visible = Decide(showCancel, true);
            closeButton.Visible = Decide(showClose, false);
            backButton.Enabled = Decide(enableBack, index > 0);
            nextButton.Enabled = Decide(enableNext, index < count - 1);
            finishButton.Enabled = Decide(enableFinish, count > 0 && index == count - 1);
            cancelButton.Enabled = Decide(enableCancel, true);
            closeButton.Enabled = Decide(enableClose, true);
        }

        private static bool Decide(Status status, bool byDefault)
        {
            return status == Status.Default ? byDefault : status == Status.Yes;
        }
    }
}
