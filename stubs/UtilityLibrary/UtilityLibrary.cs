// Stand-in for UtilityLibrary (assembly UtilityLibrary: UtilityLibrary.CommandBars ToolBarEx,
// ToolBarItem and ReBar, UtilityLibrary.General ColorUtil, UtilityLibrary.Win32 WindowsAPI), which
// no registry serves. A ToolBarEx is a Windows Forms ToolStrip; each ToolBarItem is a button whose
// click runs its handler (also from its shortcut key). Only the members the client calls are here.
namespace UtilityLibrary.CommandBars
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;

    public enum BarType
    {
        ToolBar,
        BAR_TYP_RADA,
    }

    public enum ToolBarItemStyle
    {
        PushButton,
        BUTTON_DROPDOWNENABLED,
    }

    public class ToolBarItem
    {
        private ToolBarItemStyle style;

        public ToolBarItem(Image image, EventHandler clickHandler, Keys shortcut, string toolTip)
        {
            Image = image;
            Shortcut = shortcut;
            ToolTip = toolTip;
            if (clickHandler != null)
                Click += clickHandler;
        }

        public Image Image { get; }

        public Keys Shortcut { get; }

        public string ToolTip { get; }

        public ToolBarItemStyle Style
        {
            get => style;
            set { style = value; StyleChanged?.Invoke(this, EventArgs.Empty); }
        }

        public bool Enabled
        {
            get => enabled;
            set { enabled = value; StyleChanged?.Invoke(this, EventArgs.Empty); }
        }

        private bool enabled = true;

        public event EventHandler Click;

        internal event EventHandler StyleChanged;

        internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ToolBarItemCollection : Collection<ToolBarItem>
    {
        internal event EventHandler Changed;

        public void AddRange(ToolBarItem[] items)
        {
            foreach (ToolBarItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, ToolBarItem item)
        {
            base.InsertItem(index, item);
            item.StyleChanged += OnChanged;
            OnChanged(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            this[index].StyleChanged -= OnChanged;
            base.RemoveItem(index);
            OnChanged(this, EventArgs.Empty);
        }

        protected override void SetItem(int index, ToolBarItem item)
        {
            this[index].StyleChanged -= OnChanged;
            base.SetItem(index, item);
            item.StyleChanged += OnChanged;
            OnChanged(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            foreach (ToolBarItem item in this)
                item.StyleChanged -= OnChanged;
            base.ClearItems();
            OnChanged(this, EventArgs.Empty);
        }

        private void OnChanged(object sender, EventArgs e)
        {
            Changed?.Invoke(this, e);
        }
    }

    // The band host of the toolbars.
    public static class ReBar
    {
        private static readonly System.Collections.Generic.List<WeakReference> bars = new System.Collections.Generic.List<WeakReference>();

        internal static void Register(ToolBarEx bar)
        {
            lock (bars)
            {
                bars.RemoveAll(w => !w.IsAlive);
                bars.Add(new WeakReference(bar));
            }
        }

        // Repaints every toolbar in the current system colours (hooked to SystemColorsChanged).
        public static void UpdateBandsColors(object sender, EventArgs e)
        {
            lock (bars)
            {
                foreach (WeakReference w in bars)
                    if (w.Target is ToolBarEx bar && !bar.IsDisposed)
                        bar.Invalidate();
            }
        }
    }

    public class ToolBarEx : ToolStrip
    {
        public ToolBarEx(BarType barType, bool placeHolder)
        {
            ReBar.Register(this);
            BarType = barType;
            GripStyle = ToolStripGripStyle.Hidden;
            Items = new ToolBarItemCollection();
            Items.Changed += (s, e) => RebuildButtons();
        }

        public BarType BarType { get; }

        public new ToolBarItemCollection Items { get; }

        private void RebuildButtons()
        {
            base.Items.Clear();
            foreach (ToolBarItem item in Items)
            {
                if (item == null)
                    continue;
                ToolStripItem button = item.Style == ToolBarItemStyle.BUTTON_DROPDOWNENABLED
                    ? new ToolStripSplitButton()
                    : (ToolStripItem)new ToolStripButton();
                button.Image = item.Image;
                button.ToolTipText = item.ToolTip;
                button.DisplayStyle = item.Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
                button.Text = item.ToolTip;
                button.Enabled = item.Enabled;
                ToolBarItem target = item;
                if (button is ToolStripSplitButton split)
                    split.ButtonClick += (s, e) => target.RaiseClick();
                else
                    button.Click += (s, e) => target.RaiseClick();
                base.Items.Add(button);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            foreach (ToolBarItem item in Items)
            {
                if (item != null && item.Shortcut != Keys.None && item.Shortcut == keyData)
                {
                    item.RaiseClick();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}

namespace UtilityLibrary.General
{
    using System.Drawing;

    public class ColorUtil
    {
        // The light control colour of the VS.NET look: the control colour blended towards white.
        public static Color VSNetControlColor
        {
            get
            {
                Color c = SystemColors.Control;
                Color w = SystemColors.Window;
                return Color.FromArgb((c.R * 195 + w.R * 60) / 255, (c.G * 195 + w.G * 60) / 255, (c.B * 195 + w.B * 60) / 255);
            }
        }
    }
}

namespace UtilityLibrary.Win32
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential)]
    public struct DLLVERSIONINFO
    {
        public int cbSize;
        public int dwMajorVersion;
        public int dwMinorVersion;
        public int dwBuildNumber;
        public int dwPlatformID;
    }

    public static class WindowsAPI
    {
        [DllImport("comctl32.dll", EntryPoint = "DllGetVersion")]
        private static extern int DllGetVersion(ref DLLVERSIONINFO version);

        // Fills in the version of the common controls library; a non-zero result (and the
        // version left as it was) where that library does not exist, as off Windows.
        public static int GetCommonControlDLLVersion(ref DLLVERSIONINFO dvi)
        {
            try
            {
                return DllGetVersion(ref dvi);
            }
            catch (DllNotFoundException)
            {
                return -1;
            }
            catch (EntryPointNotFoundException)
            {
                return -1;
            }
        }
    }
}
