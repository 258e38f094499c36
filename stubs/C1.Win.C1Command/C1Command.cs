// Stand-in for ComponentOne C1.Win.C1Command (C1CommandHolder, C1Command, C1CommandMenu,
// C1ContextMenu, C1CommandLink, C1ToolBar, C1CommandDock), which no registry serves.
// Commands live in a holder; links put them on a toolbar (a ToolStrip) or in a context menu
// (a ContextMenuStrip). Clicking a button or menu item raises the command's Click with the
// command as sender. Only the members the client calls are here.
namespace C1.Win.C1Command
{
    using System;
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Imitates ComponentOne's command framework with Windows Forms strips. Each edit of a
    /// command's shown property raises Changed; links relay it, and a toolbar then refreshes the
    /// matching item. A toolbar rebuilds all its ToolStrip items when its link list reports a
    /// change. Menus raise Popup and build their items afresh each time a drop-down or context menu
    /// opens.
    /// </summary>
    public delegate void ClickEventHandler(object sender, ClickEventArgs e);

    public delegate void CommandClickEventHandler(object sender, CommandClickEventArgs e);

    public delegate void CheckedChangedEventHandler(object sender, CheckedChangedEventArgs e);

    public class ClickEventArgs : EventArgs
    {
        public static new readonly ClickEventArgs Empty = new ClickEventArgs(null);

        public ClickEventArgs(C1CommandLink callerLink)
        {
            CallerLink = callerLink;
        }

        // The link (toolbar button or menu item) the click came through; null for PerformClick.
        public C1CommandLink CallerLink { get; }
    }

    public class CommandClickEventArgs : ClickEventArgs
    {
        public CommandClickEventArgs(C1Command command, C1CommandLink callerLink) : base(callerLink)
        {
            Command = command;
        }

        public C1Command Command { get; }
    }

    public class CheckedChangedEventArgs : EventArgs
    {
    }

    [Flags]
    public enum ButtonLookFlags
    {
        Text = 1,
        Image = 2,
    }

    public enum LookAndFeelEnum
    {
        Office2003,
    }

    // Holds the designer's localised UI strings (kept, not shown).
    public class UIStrings
    {
        public string[] Content { get; set; } = new string[0];
    }

    public class C1CommandHolder : Component, ISupportInitialize
    {
        public C1CommandHolder()
        {
            Commands = new CommandCollection(this);
        }

        public CommandCollection Commands { get; }

        public Control Owner { get; set; }

        public ImageList ImageList { get; set; }

        /// <summary>
        /// Stored only: no colour of the images is made transparent here, whereas C1CommandHolder
        /// applies it to command images.
        /// </summary>
        public Color ImageTransparentColor { get; set; }

        /// <summary>
        /// Stored only, with a single value: the look of toolbars and menus stays that of plain
        /// ToolStrip controls, whereas ComponentOne changes their appearance with it.
        /// </summary>
        public LookAndFeelEnum LookAndFeel { get; set; }

        public UIStrings UIStrings { get; } = new UIStrings();

        // Raised after any command of this holder has raised its own Click.
        public event CommandClickEventHandler CommandClick;

        internal void OnCommandClick(C1Command command, C1CommandLink link)
        {
            CommandClick?.Invoke(this, new CommandClickEventArgs(command, link));
        }

        // Gives the control the menu as its right-click menu.
        public void SetC1ContextMenu(Control control, C1ContextMenu contextMenu)
        {
            control.ContextMenuStrip = contextMenu?.CreateStrip();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public class CommandCollection : Collection<C1Command>
        {
            private readonly C1CommandHolder holder;

            internal CommandCollection(C1CommandHolder holder)
            {
                this.holder = holder;
            }

            public void AddRange(C1Command[] commands)
            {
                foreach (C1Command command in commands)
                    Add(command);
            }

            protected override void InsertItem(int index, C1Command item)
            {
                base.InsertItem(index, item);
                item.CommandHolder = holder;
            }

            protected override void RemoveItem(int index)
            {
                this[index].CommandHolder = null;
                base.RemoveItem(index);
            }
        }
    }

    public class C1Command : Component
    {
        private string text = string.Empty;
        private bool enabled = true;
        private bool visible = true;
        private bool isChecked;
        private bool pressed;
        private Image image;
        private int imageIndex = -1;

        public string Name { get; set; } = string.Empty;

        public string Text
        {
            get => text;
            set { text = value ?? string.Empty; OnChanged(); }
        }

        public bool Enabled
        {
            get => enabled;
            set { enabled = value; OnChanged(); }
        }

        public bool Visible
        {
            get => visible;
            set { visible = value; OnChanged(); }
        }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                OnChanged();
                CheckedChanged?.Invoke(this, new CheckedChangedEventArgs());
            }
        }

        // When true a click flips Checked before Click is raised.
        public bool CheckAutoToggle { get; set; }

        public bool Pressed
        {
            get => pressed;
            set { pressed = value; OnChanged(); }
        }

        public Image Image
        {
            get => image;
            set { image = value; OnChanged(); }
        }

        public int ImageIndex
        {
            get => imageIndex;
            set { imageIndex = value; OnChanged(); }
        }

        /// <summary>
        /// Used here only when a menu builds its items, as a menu item's ShortcutKeys, so a command
        /// shown only on a toolbar gets no key, whereas C1CommandHolder handles command shortcuts
        /// on its owner form.
        /// </summary>
        public Shortcut Shortcut { get; set; }

        public string ToolTipText { get; set; } = string.Empty;

        public object UserData { get; set; }

        public string Category { get; set; } = string.Empty;

        // A menu shown on a toolbar gets a button of its own beside the drop-down arrow.
        public bool DropDown { get; set; }

        internal C1CommandHolder CommandHolder { get; set; }

        public event ClickEventHandler Click;

        public event CheckedChangedEventHandler CheckedChanged;

        // Raised when a shown property changes, so toolbar buttons and menu items follow it.
        internal event EventHandler Changed;

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal Image ResolveImage()
        {
            if (image != null)
                return image;
            ImageList list = CommandHolder?.ImageList;
            if (list != null && imageIndex >= 0 && imageIndex < list.Images.Count)
                return list.Images[imageIndex];
            return null;
        }

        // A click through a link: toggles a check command, raises Click, then the holder's CommandClick.
        internal void Invoke(C1CommandLink link)
        {
            if (!enabled)
                return;
            if (CheckAutoToggle)
                Checked = !Checked;
            Click?.Invoke(this, new ClickEventArgs(link));
            CommandHolder?.OnCommandClick(this, link);
        }

        public void PerformClick()
        {
            Invoke(null);
        }
    }

    public class C1CommandMenu : C1Command
    {
        public C1CommandMenu()
        {
            CommandLinks = new C1CommandLinks();
        }

        public C1CommandLinks CommandLinks { get; }

        // Raised before the menu's items are shown.
        public event EventHandler Popup;

        internal void OnPopup()
        {
            Popup?.Invoke(this, EventArgs.Empty);
        }

        // Fills a drop-down with one item per link (a separator before a link marked Delimiter).
        internal void FillItems(ToolStripItemCollection items)
        {
            items.Clear();
            foreach (C1CommandLink link in CommandLinks)
            {
                C1Command cmd = link.Command;
                if (cmd == null || !cmd.Visible)
                    continue;
                if (link.Delimiter && items.Count > 0)
                    items.Add(new ToolStripSeparator());
                var item = new ToolStripMenuItem(link.DisplayText, cmd.ResolveImage())
                {
                    Enabled = cmd.Enabled,
                    Checked = cmd.Checked,
                    ShortcutKeys = IsValidShortcut(cmd.Shortcut) ? (Keys)cmd.Shortcut : Keys.None,
                    ToolTipText = cmd.ToolTipText,
                };
                C1CommandLink caller = link;
                if (cmd is C1CommandMenu sub && sub.CommandLinks.Count > 0)
                {
                    item.DropDownItems.Add(new ToolStripSeparator());
                    item.DropDownOpening += (s, e) => { sub.OnPopup(); sub.FillItems(item.DropDownItems); };
                }
                else
                {
                    item.Click += (s, e) => cmd.Invoke(caller);
                }
                items.Add(item);
            }
        }

        private static bool IsValidShortcut(Shortcut shortcut)
        {
            return shortcut != Shortcut.None && ToolStripManager.IsValidShortcut((Keys)shortcut);
        }
    }

    public class C1ContextMenu : C1CommandMenu
    {
        internal ContextMenuStrip CreateStrip()
        {
            var strip = new ContextMenuStrip();
            strip.Items.Add(new ToolStripSeparator());
            strip.Opening += (s, e) =>
            {
                OnPopup();
                FillItems(strip.Items);
                e.Cancel = !Enabled || strip.Items.Count == 0;
            };
            return strip;
        }

        // Shows the menu at a point given in the control's coordinates.
        public void ShowContextMenu(Control control, Point pos)
        {
            CreateStrip().Show(control, pos);
        }
    }

    // A command that shows a control (a combo box, ...) on a toolbar.
    public class C1CommandControl : C1Command
    {
        public Control Control { get; set; }
    }

    // Base of the link types; the designer lists links under this type.
    public class C1CommandLinkBase : Component
    {
    }

    public class C1CommandLink : C1CommandLinkBase
    {
        private C1Command command;
        private string text;

        public C1CommandLink()
        {
        }

        public C1CommandLink(C1Command command)
        {
            Command = command;
        }

        public C1Command Command
        {
            get => command;
            set
            {
                if (command != null)
                    command.Changed -= OnCommandChanged;
                command = value;
                if (command != null)
                    command.Changed += OnCommandChanged;
                OnCommandChanged(this, EventArgs.Empty);
            }
        }

        // Own text of the link; the command's text when not set.
        public string Text
        {
            get => text ?? command?.Text ?? string.Empty;
            set { text = value; OnCommandChanged(this, EventArgs.Empty); }
        }

        // A separator goes before this link.
        public bool Delimiter { get; set; }

        public ButtonLookFlags ButtonLook { get; set; }

        internal string DisplayText => Text;

        internal event EventHandler Changed;

        private void OnCommandChanged(object sender, EventArgs e)
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    // The links of a menu or toolbar, in order (the client also reads them as an ArrayList).
    public class C1CommandLinks : ArrayList
    {
        internal event EventHandler ListChanged;

        public new C1CommandLink this[int index]
        {
            get => (C1CommandLink)base[index];
            set { base[index] = value; OnListChanged(); }
        }

        public override int Add(object value)
        {
            int index = base.Add((C1CommandLink)value);
            OnListChanged();
            return index;
        }

        public void AddRange(C1CommandLinkBase[] links)
        {
            foreach (C1CommandLinkBase link in links)
                base.Add((C1CommandLink)link);
            OnListChanged();
        }

        public override void Insert(int index, object value)
        {
            base.Insert(index, (C1CommandLink)value);
            OnListChanged();
        }

        public override void RemoveAt(int index)
        {
            base.RemoveAt(index);
            OnListChanged();
        }

        public override void Remove(object obj)
        {
            base.Remove(obj);
            OnListChanged();
        }

        public override void Clear()
        {
            base.Clear();
            OnListChanged();
        }

        private void OnListChanged()
        {
            ListChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    // A toolbar: one ToolStrip button per command link; a menu command gets a drop-down button.
    public class C1ToolBar : ToolStrip
    {
        private ButtonLookFlags buttonLookHorz = ButtonLookFlags.Image;

        public C1ToolBar()
        {
            CommandLinks = new C1CommandLinks();
            CommandLinks.ListChanged += (s, e) => RebuildItems();
            GripStyle = ToolStripGripStyle.Hidden;
        }

        public C1CommandLinks CommandLinks { get; }

        public C1CommandHolder CommandHolder { get; set; }

        /// <summary>
        /// Stored only: the toolbar cannot be dragged here, whereas a movable C1ToolBar can be
        /// moved within its dock.
        /// </summary>
        public bool Movable { get; set; } = true;

        public ButtonLookFlags ButtonLookHorz
        {
            get => buttonLookHorz;
            set { buttonLookHorz = value; RebuildItems(); }
        }

        private void RebuildItems()
        {
            foreach (ToolStripItem old in Items)
                if (old.Tag is C1CommandLink oldLink)
                    oldLink.Changed -= OnLinkChanged;
            Items.Clear();
            foreach (C1CommandLink link in CommandLinks)
            {
                C1Command cmd = link.Command;
                if (cmd == null)
                    continue;
                if (link.Delimiter && Items.Count > 0)
                    Items.Add(new ToolStripSeparator());
                ToolStripItem item;
                if (cmd is C1CommandControl cc && cc.Control != null)
                {
                    item = new ToolStripControlHost(cc.Control);
                }
                else if (cmd is C1CommandMenu menu)
                {
                    // With DropDown the button itself raises Click and its arrow opens the menu.
                    ToolStripDropDownItem dd;
                    if (menu.DropDown)
                    {
                        var split = new ToolStripSplitButton();
                        C1CommandLink caller = link;
                        split.ButtonClick += (s, e) => cmd.Invoke(caller);
                        dd = split;
                    }
                    else
                    {
                        dd = new ToolStripDropDownButton();
                    }
                    dd.DropDownItems.Add(new ToolStripSeparator());
                    dd.DropDownOpening += (s, e) => { menu.OnPopup(); menu.FillItems(dd.DropDownItems); };
                    item = dd;
                }
                else
                {
                    var button = new ToolStripButton();
                    C1CommandLink caller = link;
                    button.Click += (s, e) => cmd.Invoke(caller);
                    item = button;
                }
                item.Tag = link;
                link.Changed += OnLinkChanged;
                Items.Add(item);
                UpdateItem(item, link);
            }
        }

        private void OnLinkChanged(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in Items)
                if (item.Tag == sender)
                    UpdateItem(item, (C1CommandLink)sender);
        }

        private void UpdateItem(ToolStripItem item, C1CommandLink link)
        {
            C1Command cmd = link.Command;
            if (cmd == null)
                return;
            ButtonLookFlags look = link.ButtonLook != 0 ? link.ButtonLook : buttonLookHorz;
            Image image = cmd.ResolveImage();
            item.Text = link.DisplayText;
            item.Image = image;
            item.DisplayStyle = (look & ButtonLookFlags.Image) != 0 && image != null
                ? ((look & ButtonLookFlags.Text) != 0 ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image)
                : ToolStripItemDisplayStyle.Text;
            item.ToolTipText = string.IsNullOrEmpty(cmd.ToolTipText) ? link.DisplayText : cmd.ToolTipText;
            item.Enabled = cmd.Enabled;
            item.Visible = cmd.Visible;
            if (item is ToolStripButton button)
                button.Checked = cmd.Checked || cmd.Pressed;
        }
    }

    // The docking area toolbars sit in.
    public class C1CommandDock : Panel, ISupportInitialize
    {
        public C1CommandDock()
        {
            Dock = DockStyle.Top;
            AutoSize = true;
        }

        public int Id { get; set; }

        /// <summary>
        /// Stored only: this dock is a plain top-docked panel and toolbars never float from it,
        /// whereas C1CommandDock lets toolbars be dragged out to float.
        /// </summary>
        public bool AllowFloat { get; set; } = true;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
