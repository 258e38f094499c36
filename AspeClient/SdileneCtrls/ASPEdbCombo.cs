using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Výběrové pole naplněné tabulkou ze serveru: hodnota ve sloupci "hodnota", text ve sloupci
    /// "popis" (FillComboZnNazevKod: "znacka - nazev"). VybranaHodnota je hodnota vybraného řádku,
    /// -1 když není nic vybráno.
    /// </summary>
    public class ASPEdbCombo : ComboBox
    {
        private const string SLOUPEC_HODNOTA = "hodnota";
        private const string SLOUPEC_POPIS = "popis";
        private const string SLOUPEC_ZN_NAZEV = "zn_nazev";

        public ASPEdbCombo()
        {
        }

        public ASPEdbCombo(IContainer container)
            : this()
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>Naplní pole řádky tabulky (text ze sloupce "popis", jinak z prvního textového sloupce).</summary>
        public void FillCombo(DataTable tabulka)
        {
            string text = SLOUPEC_POPIS;
            if (tabulka != null && !tabulka.Columns.Contains(text))
            {
                foreach (DataColumn c in tabulka.Columns)
                {
                    if (c.DataType == typeof(string))
                    {
                        text = c.ColumnName;
                        break;
                    }
                }
            }
            Napln(tabulka, text);
        }

        /// <summary>Naplní pole řádky tabulky s textem "znacka - nazev".</summary>
        public void FillComboZnNazevKod(DataTable tabulka)
        {
            if (tabulka != null && !tabulka.Columns.Contains(SLOUPEC_ZN_NAZEV))
                tabulka.Columns.Add(SLOUPEC_ZN_NAZEV, typeof(string), "ISNULL(znacka, '') + ' - ' + ISNULL(nazev, '')");
            Napln(tabulka, SLOUPEC_ZN_NAZEV);
        }

        /// <summary>Vyprázdní pole: bez zdroje dat, bez položek a bez výběru.</summary>
        public void CleanCombo()
        {
            DataSource = null;
            Items.Clear();
            SelectedIndex = -1;
            Text = string.Empty;
        }

        private void Napln(DataTable tabulka, string text)
        {
            DataSource = null;
            if (tabulka == null)
                return;
            DisplayMember = text;
            ValueMember = tabulka.Columns.Contains(SLOUPEC_HODNOTA) ? SLOUPEC_HODNOTA : text;
            DataSource = tabulka;
        }

        /// <summary>Hodnota vybraného řádku; -1 když není vybrán žádný.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int VybranaHodnota
        {
            get
            {
                if (SelectedIndex < 0 || SelectedValue == null || SelectedValue == DBNull.Value)
                    return -1;
                try
                {
                    return Convert.ToInt32(SelectedValue);
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }

        /// <summary>Hodnota vybraného řádku tak, jak je v tabulce; DBNull, když není vybrán žádný.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object VybranaHodnotaIDBNUll
        {
            get { return SelectedIndex < 0 || SelectedValue == null ? DBNull.Value : SelectedValue; }
        }

        /// <summary>Vybere první řádek, jehož sloupec pole má danou hodnotu (jinak nic).</summary>
        public void ZvolPodlePoleVTab(string pole, object hodnota)
        {
            DataTable tabulka = DataSource as DataTable;
            if (tabulka == null)
                return;
            for (int i = 0; i < tabulka.DefaultView.Count; i++)
            {
                if (Equals(Convert.ToString(tabulka.DefaultView[i][pole]), Convert.ToString(hodnota)))
                {
                    SelectedIndex = i;
                    return;
                }
            }
            SelectedIndex = -1;
        }
    }
}
