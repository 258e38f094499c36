/*
 * Both constructors build the same fields through Vytvor: two date pickers, a check box, a
 * description and three colour buttons added by the base form. The new-break constructor seeds
 * them from a date and the element's break colours. The edit constructor reads one break from the
 * element's data by its position. The getters read the controls back, dropping the time of day,
 * and Zkontroluj rejects an end date earlier than the start date.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Harmonogramy.Prvky;

namespace AspeClient.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Dialog vlastností přerušení prvku (řádek r_polozky_preruseni): nové přerušení od data, nebo úprava přerušení
    /// s daným pořadím v datech prvku. Po OK čte volající Od, Do, preruseni (přerušuje práci = typ 0), popis, barvy
    /// a u úpravy kod a razitko (BaseItem.ZalozPreruseni, ZmenPreruseni).
    /// </summary>
    public class PreruseniVlastnosti : VlastnostiForm
    {
        private readonly DateTimePicker dtpOd = new DateTimePicker();
        private readonly DateTimePicker dtpDo = new DateTimePicker();
        private readonly CheckBox cbPreruseni = new CheckBox();
        private readonly TextBox tbPopis = new TextBox();
        private Button btnRamecek;
        private Button btnText;
        private Button btnVypln;

        public int kod;
        public byte[] razitko;

        public PreruseniVlastnosti(DateTime datum, BaseItem prvek)
        {
            // A new break covers the single given day and interrupts work by default. The frame
            // and text both take the element's frame colour, kod stays 0 and razitko stays null.
            Vytvor(datum.Date, datum.Date, true, "", prvek.BarvaRamuPreruseni, prvek.BarvaRamuPreruseni, prvek.BarvaPozadiPreruseni);
        }

        public PreruseniVlastnosti(int poradi, BaseItem prvek)
        {
            // poradi indexes both the table rows and the parallel Preruseni_ arrays, so the two
            // must list breaks in the same order. An index out of range throws.
            DataRow radek = prvek.dsData.Tables["r_polozky_preruseni"].Rows[poradi];
            kod = prvek.Preruseni_Kod[poradi];
            razitko = prvek.Preruseni_Razitko[poradi];
            // typ_preruseni is unboxed as a byte, so the column must hold a byte and not DBNull. A
            // value of 0 ticks the check box; any other value leaves it clear. A null description
            // becomes an empty string.
            Vytvor(prvek.Preruseni_Od[poradi], prvek.Preruseni_Do[poradi], (byte)radek["typ_preruseni"] == 0,
                   radek["popis"] == DBNull.Value ? "" : radek["popis"].ToString(),
                   prvek.Preruseni_Barva_ram[poradi], prvek.Preruseni_Barva_text[poradi], prvek.Preruseni_Barva_vypln[poradi]);
        }

        private void Vytvor(DateTime od, DateTime @do, bool prerusit, string text, Color ram, Color pismo, Color vypln)
        {
            Text = "Přerušení";
            dtpOd.Format = DateTimePickerFormat.Short;
            dtpDo.Format = DateTimePickerFormat.Short;
            dtpOd.Value = od;
            dtpDo.Value = @do;
            cbPreruseni.Text = "Přerušit práci";
            cbPreruseni.Checked = prerusit;
            tbPopis.Text = text;
            PridejRadek("Od", dtpOd);
            PridejRadek("Do", dtpDo);
            PridejRadek(null, cbPreruseni);
            PridejRadek("Popis", tbPopis);
            btnRamecek = PridejBarvu("Barva rámečku", ram);
            btnText = PridejBarvu("Barva textu", pismo);
            btnVypln = PridejBarvu("Barva výplně", vypln);
        }

        public DateTime Od { get { return dtpOd.Value.Date; } }
        public DateTime Do { get { return dtpDo.Value.Date; } }
        public bool preruseni { get { return cbPreruseni.Checked; } }
        public string popis { get { return tbPopis.Text; } }
        public Color barva_ram { get { return btnRamecek.BackColor; } }
        public Color barva_text { get { return btnText.BackColor; } }
        public Color barva_vypln { get { return btnVypln.BackColor; } }

        /// <summary>Přerušení nesmí končit dřív, než začíná.</summary>
        protected override bool Zkontroluj()
        {
            // Equal dates pass, so a one-day break is allowed. Od of 5 March with Do of 4 March
            // shows the message and returns false.
            if (Do < Od)
            {
                MessageBox.Show(this, "Datum Do nesmí být před datem Od.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }
    }
}
