/*
 * Turns a ComboBox into a multi-select drop-down. A borderless CheckedListBox sits in a
 * ToolStripControlHost inside a ToolStripDropDown. That drop-down opens under the box on a left
 * click, Alt+Down or F4, in place of the native list. Each check change in the hosted list
 * rebuilds the box text from the checked items joined by ValueSeparator, then re-raises ItemCheck
 * with this control as sender. Typed characters are swallowed, so the text changes only through
 * checking.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.Ja
{
    /// <summary>
    /// Rozbalovací pole, jehož seznam má u položek zaškrtávátka (výběr více položek). Items a
    /// CheckedIndices jsou seznamu se zaškrtávátky; text pole tvoří zaškrtnuté položky oddělené
    /// ValueSeparator. Psát do pole nelze.
    /// </summary>
    public class CheckedComboBox : ComboBox
    {
        /// <summary>
        /// Left-button down and double-click messages are caught in WndProc so that the native
        /// drop-down list never opens.
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_LBUTTONDBLCLK = 0x203;

        private readonly CheckedListBox seznam;
        private readonly ToolStripControlHost hostitel;
        private readonly ToolStripDropDown rozbaleni;

        /// <summary>Změna zaškrtnutí položky (po ní se obnoví text pole).</summary>
        public event ItemCheckEventHandler ItemCheck;

        public CheckedComboBox()
        {
            seznam = new CheckedListBox();
            seznam.BorderStyle = BorderStyle.None;
            seznam.IntegralHeight = false;
            seznam.ItemCheck += seznam_ItemCheck;
            hostitel = new ToolStripControlHost(seznam);
            // AutoSize is off so the host keeps the size that UkazSeznam gives it.
            hostitel.AutoSize = false;
            hostitel.Margin = Padding.Empty;
            hostitel.Padding = Padding.Empty;
            rozbaleni = new ToolStripDropDown();
            rozbaleni.Padding = Padding.Empty;
            rozbaleni.Items.Add(hostitel);
            ValueSeparator = ", ";
        }

        /// <summary>Oddělovač zaškrtnutých položek v textu pole.</summary>
        public string ValueSeparator { get; set; }

        /// <summary>Zaškrtnutí už prvním kliknutím na položku.</summary>
        public bool CheckOnClick
        {
            get { return seznam.CheckOnClick; }
            set { seznam.CheckOnClick = value; }
        }

        /// <summary>Položky seznamu (Add(položka, zaškrtnuto)).</summary>
        public new CheckedListBox.ObjectCollection Items
        {
            get { return seznam.Items; }
        }

        public CheckedListBox.CheckedIndexCollection CheckedIndices
        {
            get { return seznam.CheckedIndices; }
        }

        public CheckedListBox.CheckedItemCollection CheckedItems
        {
            get { return seznam.CheckedItems; }
        }

        protected override void WndProc(ref Message m)
        {
            // On a disabled box the click falls through to the base handler. On an enabled box the
            // message is consumed after the list opens, so base.WndProc never sees it.
            if ((m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK) && Enabled)
            {
                Focus();
                UkazSeznam();
                return;
            }
            base.WndProc(ref m);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Marking every key press as handled blocks typing into the box.
            e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // && binds tighter than ||, so this means (Alt+Down) or F4 alone.
            if (e.KeyCode == Keys.Down && e.Alt || e.KeyCode == Keys.F4)
            {
                UkazSeznam();
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        private void UkazSeznam()
        {
            // The font is copied before the size is computed, because ItemHeight follows the
            // list's font.
            seznam.Font = Font;
            // The height is DropDownHeight but at least two item heights; for example,
            // DropDownHeight 20 with ItemHeight 15 gives 30.
            Size velikost = new Size(Width, Math.Max(DropDownHeight, seznam.ItemHeight * 2));
            seznam.Size = velikost;
            hostitel.Size = velikost;
            // The point is relative to this control, so (0, Height) is its bottom-left corner.
            rozbaleni.Show(this, new Point(0, Height));
            seznam.Focus();
        }

        private void seznam_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck přichází před změnou: zaškrtnuté položky se berou i s právě měněnou.
            List<string> texty = new List<string>();
            for (int i = 0; i < seznam.Items.Count; i++)
            {
                // For example, if item 0 is checked and item 2 is being checked, items 0 and 2
                // make up the text, even though GetItemChecked(2) is still false.
                bool zaskrtnuto = i == e.Index ? e.NewValue == CheckState.Checked : seznam.GetItemChecked(i);
                if (zaskrtnuto)
                    texty.Add(seznam.GetItemText(seznam.Items[i]));
            }
            // A null separator joins with nothing, and no checked items gives an empty text.
            Text = string.Join(ValueSeparator ?? "", texty.ToArray());
            if (ItemCheck != null)
                ItemCheck(this, e);
        }
    }
}
