// Stand-in for the Magic Library (assembly MagicLibrary) menus and wizard dialog, namespaces
// Crownwood.Magic.Menus (MenuCommand, PopupMenu) and Crownwood.Magic.Forms (WizardDialog), which
// no registry serves. A popup menu is shown as a Windows Forms ContextMenuStrip; TrackPopup waits
// until the menu closes, raises the chosen command's Click and returns it. Only the members the
// client calls are here.
namespace Crownwood.Magic.Menus
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class MenuCommandCollection : Collection<MenuCommand>
    {
        // The side strip ("extra") text and look of the menu these commands make up.
        public string ExtraText { get; set; } = string.Empty;

        public Color ExtraTextColor { get; set; }

        public Font ExtraFont { get; set; }

        public Color ExtraBackColor { get; set; }

        public void AddRange(MenuCommand[] commands)
        {
            foreach (MenuCommand command in commands)
                Add(command);
        }
    }

    public class MenuCommand : Component
    {
        public MenuCommand()
        {
        }

        public MenuCommand(string text)
        {
            Text = text;
        }

        public MenuCommand(string text, EventHandler clickHandler) : this(text)
        {
            if (clickHandler != null)
                Click += clickHandler;
        }

        public MenuCommand(string text, ImageList imageList, int imageIndex) : this(text)
        {
            ImageList = imageList;
            ImageIndex = imageIndex;
        }

        public MenuCommand(string text, ImageList imageList, int imageIndex, Shortcut shortcut)
            : this(text, imageList, imageIndex)
        {
            Shortcut = shortcut;
        }

        public string Text { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Checked { get; set; }

        public string Description { get; set; } = string.Empty;

        public object Tag { get; set; }

        internal ImageList ImageList { get; }

        internal int ImageIndex { get; } = -1;

        internal Shortcut Shortcut { get; }

        public MenuCommandCollection MenuCommands { get; } = new MenuCommandCollection();

        public event EventHandler Click;

        internal void OnClick(EventArgs e)
        {
            Click?.Invoke(this, e);
        }

        internal Image ResolveImage()
        {
            if (ImageList != null && ImageIndex >= 0 && ImageIndex < ImageList.Images.Count)
                return ImageList.Images[ImageIndex];
            return null;
        }
    }

    public class PopupMenu : Component
    {
        private MenuCommand chosen;

        public MenuCommandCollection MenuCommands { get; } = new MenuCommandCollection();

        // Shows the menu at a screen point, waits until it closes and returns the chosen
        // command (null when the menu was dismissed).
        public MenuCommand TrackPopup(Point screenPos)
        {
            chosen = null;
            using (var strip = new ContextMenuStrip())
            {
                Fill(strip.Items, MenuCommands);
                if (strip.Items.Count == 0)
                    return null;
                bool open = true;
                strip.Closed += (s, e) => open = false;
                strip.Show(screenPos);
                while (open && strip.Visible)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            }
            // Click is raised once the menu has gone, as a menu item's action runs after the menu.
            chosen?.OnClick(EventArgs.Empty);
            return chosen;
        }

        private void Fill(ToolStripItemCollection items, MenuCommandCollection commands)
        {
            foreach (MenuCommand command in commands)
            {
                if (command.Text == "-")
                {
                    items.Add(new ToolStripSeparator());
                    continue;
                }
                var item = new ToolStripMenuItem(command.Text, command.ResolveImage())
                {
                    Enabled = command.Enabled,
                    Checked = command.Checked,
                    ToolTipText = command.Description,
                };
                if (command.Shortcut != Shortcut.None && ToolStripManager.IsValidShortcut((Keys)command.Shortcut))
                    item.ShortcutKeys = (Keys)command.Shortcut;
                if (command.MenuCommands.Count > 0)
                {
                    Fill(item.DropDownItems, command.MenuCommands);
                }
                else
                {
                    MenuCommand target = command;
                    item.Click += (s, e) => chosen = target;
                }
                items.Add(item);
            }
        }
    }
}

namespace Crownwood.Magic.Forms
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Crownwood.Magic.Controls;

    // A dialog holding one WizardControl; the wizard's button events go to the overridable handlers.
    public class WizardDialog : Form
    {
        protected WizardControl wizardControl;

        public WizardDialog()
        {
            wizardControl = new WizardControl { Dock = DockStyle.Fill };
            wizardControl.BackClick += OnBackClick;
            wizardControl.NextClick += OnNextClick;
            wizardControl.FinishClick += OnFinishClick;
            wizardControl.CancelClick += OnCancelClick;
            wizardControl.WizardPageEnter += OnWizardPageEnter;
            wizardControl.WizardPageLeave += OnWizardPageLeave;
            Controls.Add(wizardControl);
        }

        protected virtual void OnWizardPageEnter(WizardPage wp, WizardControl wc)
        {
        }

        protected virtual void OnWizardPageLeave(WizardPage wp, WizardControl wc)
        {
        }

        protected virtual void OnBackClick(object sender, CancelEventArgs e)
        {
        }

        protected virtual void OnNextClick(object sender, CancelEventArgs e)
        {
        }

        // Finish closes the dialog with OK, Cancel with Cancel.
        protected virtual void OnFinishClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        protected virtual void OnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
