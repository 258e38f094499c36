/*
 * Builds a two-column form from one DataRow. ZobrazAktualniData takes row 0 of
 * r_teldarel_stav_pripravy and adds a label and an editor for each column. VytvorEditor picks the
 * editor from the column's DataType and attaches a handler that sends every edit to Zapis. Zapis
 * writes into the shared row field and flags the order as changed through hlavni. The _hlavni
 * setter must be called before edits can raise that flag. While the initialization flag is set,
 * Zapis ignores all writes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    /// <summary>
    /// Záložka "Stav přípravy" údajů zakázky TELDAREL (UdajeZakazka_TELDAREL.InitStavPrip): řádek
    /// tabulky r_teldarel_stav_pripravy v _dsUdajeSave (CZakazka.VratStavPripravyTELDAREL). Každý
    /// sloupec kromě kod, k_zakazka a razitko má popisek a editor podle typu (CheckBox, DateTimePicker,
    /// TextBox); úprava se zapíše do řádku a označí zakázku jako změněnou (AktivujJeZmena), jako
    /// UdajeZakazka_TELDAREL_RizikaOpatreni.
    /// </summary>
    public class UdajeZakazka_TELDAREL_StavPrip : UserControl
    {
        /// <summary>
        /// True only while ZobrazAktualniData rebuilds the editors. During that time Zapis neither
        /// writes into the row nor calls AktivujJeZmena.
        /// </summary>
        private bool initialization = false;
        private modulAspe.UdajeZakazka hlavni;
        /// <summary>
        /// Row 0 of r_teldarel_stav_pripravy, shared by the handlers of all editors. It is null
        /// when the table is missing or empty, and then Zapis does nothing.
        /// </summary>
        private DataRow radek;
        private TableLayoutPanel tableLayoutPanel;

        public UdajeZakazka_TELDAREL_StavPrip()
        {
            // The first column is fixed at 220 px for the labels. The second column takes the
            // remaining width for the editors.
            tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2 };
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Controls.Add(tableLayoutPanel);
        }

        /// <summary>Plocha s poli (UdajeZakazka_TELDAREL na ni dává fokus).</summary>
        [Browsable(false)]
        public TableLayoutPanel TableLayout
        {
            get { return tableLayoutPanel; }
        }

        /// <summary>Nepřístupný designeru.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public modulAspe.UdajeZakazka _hlavni
        {
            set { hlavni = value; }
        }

        /// <summary>Naplní pole z řádku 0 tabulky r_teldarel_stav_pripravy.</summary>
        public void ZobrazAktualniData(DataSet ds)
        {
            // The flag is set before anything is rebuilt and cleared only after ResumeLayout. Any
            // value event raised while building is therefore ignored.
            initialization = true;
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanel.Controls.Clear();
            tableLayoutPanel.RowCount = 0;
            radek = null;
            // If the table is missing or has no rows, the panel stays empty and radek stays null.
            if (ds.Tables.Contains("r_teldarel_stav_pripravy") && ds.Tables["r_teldarel_stav_pripravy"].Rows.Count > 0)
            {
                radek = ds.Tables["r_teldarel_stav_pripravy"].Rows[0];
                foreach (DataColumn col in radek.Table.Columns)
                {
                    // kod, k_zakazka and razitko get no editor. Each other column adds one row
                    // holding its name as a label, with the editor in the second cell.
                    if (col.ColumnName == "kod" || col.ColumnName == "k_zakazka" || col.ColumnName == "razitko")
                        continue;
                    tableLayoutPanel.RowCount++;
                    tableLayoutPanel.Controls.Add(new Label { Text = col.ColumnName, AutoSize = true, Anchor = AnchorStyles.Left });
                    tableLayoutPanel.Controls.Add(VytvorEditor(col));
                }
            }
            tableLayoutPanel.ResumeLayout();
            initialization = false;
        }

        private Control VytvorEditor(DataColumn col)
        {
            // The value may be DBNull. Each branch below maps DBNull to its own empty state.
            object hodnota = radek[col];
            if (col.DataType == typeof(bool))
            {
                // A DBNull or non-bool value shows as unchecked. The first click writes true; a
                // later uncheck writes false, never DBNull.
                CheckBox chb = new CheckBox { Checked = hodnota is bool && (bool)hodnota, Tag = col.ColumnName };
                chb.CheckedChanged += delegate { Zapis(col.ColumnName, chb.Checked); };
                return chb;
            }
            if (col.DataType == typeof(DateTime))
            {
                // The picker's checkbox stands for a missing date. Unchecked writes DBNull;
                // checked writes the date with the time cut off by .Date.
                DateTimePicker dtp = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Tag = col.ColumnName };
                if (hodnota is DateTime)
                    dtp.Value = (DateTime)hodnota;
                // With DBNull, Value keeps the picker's default and only the unchecked box shows
                // that no date is stored.
                dtp.Checked = hodnota is DateTime;
                dtp.ValueChanged += delegate { Zapis(col.ColumnName, dtp.Checked ? (object)dtp.Value.Date : DBNull.Value); };
                return dtp;
            }
            // Every other type is edited as text. The edit is written only on Validating, that is,
            // when focus leaves the box.
            TextBox tb = new TextBox { Text = hodnota == DBNull.Value ? "" : hodnota.ToString(), Dock = DockStyle.Fill, Tag = col.ColumnName };
            tb.Validating += delegate
            {
                // Blank or whitespace-only text stores DBNull instead of trying a conversion.
                if (tb.Text.Trim().Length == 0)
                {
                    Zapis(col.ColumnName, DBNull.Value);
                    return;
                }
                try
                {
                    // Convert.ChangeType parses with the current culture into the column's type.
                    // For example, "abc" in an int column throws, and the catch below restores the
                    // stored text.
                    Zapis(col.ColumnName, Convert.ChangeType(tb.Text.Trim(), col.DataType));
                }
                catch (Exception)
                {
                    // Neplatná hodnota pro typ sloupce: pole ukáže znovu uloženou hodnotu.
                    tb.Text = radek[col] == DBNull.Value ? "" : radek[col].ToString();
                }
            };
            return tb;
        }

        private void Zapis(string sloupec, object hodnota)
        {
            // Equals compares the boxed values. Typing the same number or picking the same date
            // again does not mark the order as changed.
            if (initialization || radek == null || Equals(radek[sloupec], hodnota))
                return;
            radek[sloupec] = hodnota;
            // Without the _hlavni setter, the row still changes but the order is not flagged as
            // changed.
            if (hlavni != null)
                hlavni.AktivujJeZmena(true);
        }
    }
}
