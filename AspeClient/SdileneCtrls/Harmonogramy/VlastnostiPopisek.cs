/*
 * Shows a label's properties dialog that edits a BasePopiskyNew. It is either a new object
 * carrying only the given date, or an existing label. The constructor copies the label's values
 * into text boxes, a date picker, a 1–11 spinner and three colour buttons. VratPopisku copies the
 * control values back into the same object and returns it.
 */
using System;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Harmonogramy.Popisky;

namespace AspeClient.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Dialog vlastností popisku: nový popisek k datu, nebo úprava stávajícího. Umístění je směr k textu jako na
    /// ciferníku (1–11, BasePopiskyNew.Typ). VratPopisku vrací zadané údaje (BaseItem.ZalozPopisku, UpgradePopisku).
    /// </summary>
    public class VlastnostiPopisek : VlastnostiForm
    {
        private readonly BasePopiskyNew popisek;
        private readonly TextBox tbNazev = new TextBox();
        private readonly TextBox tbPopis = new TextBox();
        private readonly DateTimePicker dtpDatum = new DateTimePicker();
        private readonly NumericUpDown nudTyp = new NumericUpDown();
        private readonly Button btnRamecek;
        private readonly Button btnPismo;
        private readonly Button btnVypln;

        /// <summary>
        /// A new label starts with only Datum set. Every other field keeps its BasePopiskyNew
        /// default.
        /// </summary>
        public VlastnostiPopisek(DateTime datum) : this(new BasePopiskyNew { Datum = datum })
        {
        }

        public VlastnostiPopisek(BasePopiskyNew popisek)
        {
            this.popisek = popisek;
            Text = "Popisek";
            dtpDatum.Format = DateTimePickerFormat.Short;
            nudTyp.Minimum = 1;
            nudTyp.Maximum = 11;
            tbNazev.Text = popisek.Nazev;
            tbPopis.Text = popisek.Popis;
            // The time part is dropped, both here and when the date is written back.
            dtpDatum.Value = popisek.Datum.Date;
            // The value is clamped because NumericUpDown throws for a value outside 1–11. For
            // example, Typ 0 shows as 1 and Typ 15 as 11, and those clamped values are stored on
            // return.
            nudTyp.Value = Math.Max(1, Math.Min(11, popisek.Typ));
            PridejRadek("Název", tbNazev);
            PridejRadek("Text", tbPopis);
            PridejRadek("Datum", dtpDatum);
            PridejRadek("Umístění (hodiny)", nudTyp);
            // Each colour button holds its colour in BackColor. PridejBarvu's picker changes that
            // colour, and VratPopisku reads it back.
            btnRamecek = PridejBarvu("Barva rámečku", popisek.BarvaRamecku);
            btnPismo = PridejBarvu("Barva písma", popisek.BarvaPisma);
            btnVypln = PridejBarvu("Barva výplně", popisek.BarvaVyplne);
        }

        /// <summary>
        /// Each call overwrites all seven fields of the edited object from the controls, even ones
        /// the user left unchanged.
        /// </summary>
        public IPopisky VratPopisku()
        {
            popisek.Nazev = tbNazev.Text;
            popisek.Popis = tbPopis.Text;
            popisek.Datum = dtpDatum.Value.Date;
            popisek.Typ = (int)nudTyp.Value;
            popisek.BarvaRamecku = btnRamecek.BackColor;
            popisek.BarvaPisma = btnPismo.BackColor;
            popisek.BarvaVyplne = btnVypln.BackColor;
            return popisek;
        }
    }
}
