/*
 * Edits twelve text fields of the first row of the first table in hlavni._dsUdaje_Save. The
 * constructor lays out one label and one text box per column name in a two-column grid.
 * ZobrazAktualniData fills the boxes from that row with the nacitam flag raised, so loading is not
 * reported as an edit. UpdateUdajeDoDataSetu copies the texts back into the same row, and any user
 * edit after loading calls hlavni.AktivujJeZmena(true).
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.Udaje
{
    /// <summary>
    /// Záložka doplňujících údajů zjišťovacího protokolu (028 Udaje_ZjistovaciProtokol): kde, osoby a funkce za
    /// objednatele a zhotovitele (také pro soupis čerpání) a technický dozor (z_zjist_prot: kde, za_objednatele,
    /// za_obje_f, za_zhotovitele, za_zhot_f, za_objedn2, za_obje_f2, za_zhotov2, za_zhot_f2, ing_stavby,
    /// ing_funkce, ing_popis_f). ZobrazAktualniData čte a UpdateUdajeDoDataSetu zapisuje řádek
    /// hlavni._dsUdaje_Save jako sousední Udaje_ZjistovaciProtokol_Udaje; změna hlásí hlavni.AktivujJeZmena.
    /// Napsáno podle volajícího.
    /// </summary>
    public class Udaje_ZjistovaciProtokol_DoplnujiciUdaje : AspeBaseControl
    {
        public Udaje_ZjistovaciProtokol hlavni;
        public TextBox tbJmeno;
        private readonly TableLayoutPanel tableLayoutPanel1 = new TableLayoutPanel();
        /// <summary>
        /// sloupce and popisky are read together by index in the constructor, so the i-th caption
        /// labels the i-th column; both arrays must keep the same length and order.
        /// </summary>
        private readonly string[] sloupce = { "kde", "za_objednatele", "za_obje_f", "za_zhotovitele", "za_zhot_f",
            "za_objedn2", "za_obje_f2", "za_zhotov2", "za_zhot_f2", "ing_stavby", "ing_funkce", "ing_popis_f" };
        private readonly string[] popisky = { "Kde", "Za objednatele", "Funkce za objednatele", "Za zhotovitele", "Funkce za zhotovitele",
            "Soupis za objednatele", "Funkce (soupis, objednatel)", "Soupis za zhotovitele", "Funkce (soupis, zhotovitel)",
            "Technický dozor", "Funkce TD", "Popis funkce TD" };
        /// <summary>
        /// textBoxy[i] edits column sloupce[i]; both methods rely on this index match.
        /// </summary>
        private readonly TextBox[] textBoxy;
        /// <summary>
        /// True while ZobrazAktualniData writes into the boxes, so textBox_TextChanged does not
        /// flag a change.
        /// </summary>
        private bool nacitam = false;

        public Udaje_ZjistovaciProtokol_DoplnujiciUdaje()
        {
            textBoxy = new TextBox[sloupce.Length];
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.AutoScroll = true;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            for (int i = 0; i < sloupce.Length; i++)
            {
                textBoxy[i] = new TextBox();
                textBoxy[i].Dock = DockStyle.Fill;
                textBoxy[i].TextChanged += textBox_TextChanged;
                tableLayoutPanel1.Controls.Add(new Label() { Text = popisky[i], AutoSize = true }, 0, i);
                tableLayoutPanel1.Controls.Add(textBoxy[i], 1, i);
            }
            // The technical supervisor's name box, index 9 in sloupce, is also exposed on its own
            // as tbJmeno.
            tbJmeno = textBoxy[Array.IndexOf(sloupce, "ing_stavby")];
            Controls.Add(tableLayoutPanel1);
            Dock = DockStyle.Fill;
        }

        private DataRow Radek
        {
            get
            {
                // With no dataset, no table or an empty first table there is no row: display then
                // blanks every box and the update writes nothing.
                if (hlavni == null || hlavni._dsUdaje_Save == null || hlavni._dsUdaje_Save.Tables.Count == 0 || hlavni._dsUdaje_Save.Tables[0].Rows.Count == 0)
                    return null;
                return hlavni._dsUdaje_Save.Tables[0].Rows[0];
            }
        }

        public void ZobrazAktualniData()
        {
            DataRow radek = Radek;
            nacitam = true;
            for (int i = 0; i < sloupce.Length; i++)
                textBoxy[i].Text = radek != null && radek.Table.Columns.Contains(sloupce[i]) && radek[sloupce[i]] != DBNull.Value ? radek[sloupce[i]].ToString().TrimEnd() : "";
            nacitam = false;
        }

        public void UpdateUdajeDoDataSetu()
        {
            DataRow radek = Radek;
            if (radek == null)
                return;
            // Columns absent from the table are skipped; an empty box stores an empty string, not
            // DBNull.
            for (int i = 0; i < sloupce.Length; i++)
                if (radek.Table.Columns.Contains(sloupce[i]))
                    radek[sloupce[i]] = textBoxy[i].Text;
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // Ignored while loading or before the owning panel is set.
            if (!nacitam && hlavni != null)
                hlavni.AktivujJeZmena(true);
        }
    }
}
