/*
 * Static helpers that place controls on a parent at given coordinates and pack the chosen values
 * into a one-row Parametry table. Panels call the factory methods in their constructors, keep the
 * returned controls, and later read them back through Zvoleny, ZvolenyKod and Tabulka. Combo items
 * wrap a code and a display text in Polozka, so the list shows znacka and nazev while ZvolenyKod
 * returns the code.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Společné kreslení jednoduchých záložek parametrů sestav (popisek, volba, přepínač, číslo, výběr ze seznamu
    /// a řádek tabulky "Parametry"), které píší záložky napsané podle svých sestav (ucPorovnaniVariant, ucFakturace…).
    /// </summary>
    internal static class ParametryOvladace
    {
        /// <summary>
        /// This is the row pitch in pixels; panels multiply it by a row count to stack controls.
        /// </summary>
        public const int Radek = 24;

        public static Label Popisek(Control rodic, string text, int x, int y, int sirka)
        {
            Label l = new Label();
            l.Text = text;
            // The label is shifted 3 pixels down so its text lines up with a 20-pixel control at
            // the same y.
            l.SetBounds(x, y + 3, sirka, 18);
            rodic.Controls.Add(l);
            return l;
        }

        public static CheckBox Volba(Control rodic, string text, int x, int y, bool zaskrtnuto)
        {
            CheckBox chB = new CheckBox();
            chB.Text = text;
            chB.Checked = zaskrtnuto;
            chB.SetBounds(x, y, 260, 20);
            rodic.Controls.Add(chB);
            return chB;
        }

        public static RadioButton Prepinac(Control rodic, string text, int x, int y, bool zvoleno)
        {
            RadioButton rb = new RadioButton();
            rb.Text = text;
            rb.Checked = zvoleno;
            rb.SetBounds(x, y, 260, 20);
            rodic.Controls.Add(rb);
            return rb;
        }

        public static NumericUpDown Cislo(Control rodic, int x, int y, int min, int max, int hodnota)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.Minimum = min;
            nud.Maximum = max;
            // The start value is clamped into the range before it is assigned, because
            // NumericUpDown throws when Value is out of range. For example, min 0, max 9 and
            // hodnota 12 give 9.
            nud.Value = Math.Max(min, Math.Min(max, hodnota));
            nud.SetBounds(x, y, 70, 20);
            rodic.Controls.Add(nud);
            return nud;
        }

        /// <summary>Skupina přepínačů typu sestavy; vrací přepínače v pořadí textů.</summary>
        public static RadioButton[] TypySestavy(Control rodic, string nadpis, string[] texty, int x, int y)
        {
            GroupBox gb = new GroupBox();
            gb.Text = nadpis;
            // The height fits the header plus one Radek per option, so three texts give 24 + 72 =
            // 96.
            gb.SetBounds(x, y, 300, 24 + texty.Length * Radek);
            RadioButton[] rb = new RadioButton[texty.Length];
            for (int i = 0; i < texty.Length; i++)
                rb[i] = Prepinac(gb, texty[i], 10, 20 + i * Radek, i == 0);
            rodic.Controls.Add(gb);
            return rb;
        }

        /// <summary>Pořadí zvoleného přepínače (od 0), -1 když žádný.</summary>
        public static int Zvoleny(RadioButton[] rb)
        {
            for (int i = 0; i < rb.Length; i++)
                if (rb[i].Checked) return i;
            // This is reached only when every button is unchecked; the first button starts
            // checked, so -1 needs the selection cleared.
            return -1;
        }

        /// <summary>Výběr ze seznamu (kód ve sloupci kod, text ze sloupců znacka a nazev, jsou-li).</summary>
        public static ComboBox Seznam(Control rodic, DataTable data, int x, int y, int sirka)
        {
            ComboBox cb = new ComboBox();
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cb.SetBounds(x, y, sirka, 21);
            rodic.Controls.Add(cb);
            // Without a kod column the combo stays empty, so ZvolenyKod returns DBNull.
            if (data != null && data.Columns.Contains("kod"))
            {
                foreach (DataRow dr in data.Rows)
                    cb.Items.Add(new Polozka(dr["kod"], TextRadku(dr)));
                if (cb.Items.Count > 0)
                    cb.SelectedIndex = 0;
            }
            return cb;
        }

        /// <summary>Kód zvolený v seznamu, nebo DBNull.</summary>
        public static object ZvolenyKod(ComboBox cb)
        {
            Polozka p = cb.SelectedItem as Polozka;
            // This one test covers an empty combo, no selection, and a row whose DBNull kod
            // Polozka stored as null.
            return p == null || p.Kod == null ? DBNull.Value : p.Kod;
        }

        private static string TextRadku(DataRow dr)
        {
            string text = "";
            if (dr.Table.Columns.Contains("znacka") && dr["znacka"] != DBNull.Value)
                text = dr["znacka"].ToString().Trim();
            if (dr.Table.Columns.Contains("nazev") && dr["nazev"] != DBNull.Value)
                text = text.Length > 0 ? text + " - " + dr["nazev"].ToString().Trim() : dr["nazev"].ToString().Trim();
            return text.Length > 0 ? text : dr["kod"].ToString();
        }

        /// <summary>Jednořádková tabulka "Parametry" se sloupci (jméno, typ) a hodnotami v tomtéž pořadí.</summary>
        public static DataTable Tabulka(object[] sloupce, object[] hodnoty)
        {
            DataTable dt = new DataTable("Parametry");
            // sloupce alternates names and types, so its length is twice the column count; hodnoty
            // is matched by position.
            for (int i = 0; i < sloupce.Length; i += 2)
                dt.Columns.Add((string)sloupce[i], (Type)sloupce[i + 1]);
            DataRow dr = dt.NewRow();
            for (int i = 0; i < hodnoty.Length; i++)
                dr[i] = hodnoty[i] ?? DBNull.Value;
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>Nejbližší varianta nad prvkem (nebo prvek sám), null když žádná není.</summary>
        public static AspeServer.Interface.IVarianta Varianta(AspeServer.Interface.IPrvek prvek)
        {
            AspeServer.Interface.IPrvek p = prvek;
            // Stops at the first element that implements IVarianta, including the element itself;
            // the result is null when the chain ends.
            while (p != null && !(p is AspeServer.Interface.IVarianta))
                p = p.Parent;
            return p as AspeServer.Interface.IVarianta;
        }

        private class Polozka
        {
            public readonly object Kod;
            private readonly string text;

            public Polozka(object kod, string text)
            {
                // A DBNull code is stored as null so that ZvolenyKod treats it like no selection.
                Kod = kod == DBNull.Value ? null : kod;
                this.text = text;
            }

            public override string ToString()
            {
                // The combo shows each item through ToString, so this is the visible text.
                return text;
            }
        }
    }
}
