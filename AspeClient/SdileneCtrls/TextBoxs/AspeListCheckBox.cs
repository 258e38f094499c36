using System.Collections;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.TextBoxs
{
    /// <summary>
    /// Seznam zaškrtávacích položek s nadpisem (výběr dodatků v 019 frmKarat, výběr zobrazených sloupců v 028
    /// SynchroSeznamProStromCerpani). Položky jsou zaškrtávací pole (Items[i] je Control s Text), ItemCheck hlásí
    /// změnu zaškrtnutí položky (Index, NewValue). Napsáno podle volajících.
    /// </summary>
    public class AspeListCheckBox : UserControl
    {
        public delegate void ItemCheckedEventHandler(object sender, ItemCheckEventArgs e);

        /// <summary>
        /// Zaškrtnutí položky se změnilo
        /// </summary>
        public event ItemCheckedEventHandler ItemCheck;

        private readonly Label nadpis;
        private readonly FlowLayoutPanel polozky;

        public AspeListCheckBox()
        {
            polozky = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            nadpis = new Label { Dock = DockStyle.Top, Height = 18, Visible = false, Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold) };
            Controls.Add(polozky);
            Controls.Add(nadpis);
        }

        /// <summary>
        /// Nadpis seznamu
        /// </summary>
        public string HeaderText
        {
            get { return nadpis.Text; }
            set { nadpis.Text = value; }
        }

        /// <summary>
        /// Zobrazit nadpis
        /// </summary>
        public bool videtPanel
        {
            get { return nadpis.Visible; }
            set { nadpis.Visible = value; }
        }

        /// <summary>
        /// Položky (zaškrtávací pole) v pořadí přidání
        /// </summary>
        public Control.ControlCollection Items
        {
            get { return polozky.Controls; }
        }

        /// <summary>
        /// Zaškrtnuté položky
        /// </summary>
        public IList CheckedItems
        {
            get
            {
                ArrayList zaskrtnute = new ArrayList();
                foreach (CheckBox cb in polozky.Controls)
                    if (cb.Checked) zaskrtnute.Add(cb);
                return zaskrtnute;
            }
        }

        /// <summary>
        /// Přidá nezaškrtnutou položku
        /// </summary>
        public void Add(string text)
        {
            Add(text, false);
        }

        /// <summary>
        /// Přidá položku
        /// </summary>
        public void Add(string text, bool zaskrtnuto)
        {
            CheckBox cb = new CheckBox { Text = text, Checked = zaskrtnuto, AutoSize = true };
            cb.CheckedChanged += polozka_CheckedChanged;
            polozky.Controls.Add(cb);
        }

        public bool GetItemChecked(int index)
        {
            return ((CheckBox)polozky.Controls[index]).Checked;
        }

        public void SetItemChecked(int index, bool zaskrtnuto)
        {
            ((CheckBox)polozky.Controls[index]).Checked = zaskrtnuto;
        }

        private void polozka_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            CheckState nova = cb.Checked ? CheckState.Checked : CheckState.Unchecked;
            CheckState puvodni = cb.Checked ? CheckState.Unchecked : CheckState.Checked;
            ItemCheckedEventHandler h = ItemCheck;
            if (h != null) h(this, new ItemCheckEventArgs(polozky.Controls.IndexOf(cb), nova, puvodni));
        }
    }
}
