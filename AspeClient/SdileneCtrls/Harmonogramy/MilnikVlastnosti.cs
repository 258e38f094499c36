/*
 * Edits a BaseMilnik through text boxes, a date picker and three colour buttons added by the base
 * form. The fields are filled from the milestone when the form is built, and VratMilnik writes
 * them back into the same object, reading each colour from its button's BackColor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Harmonogramy.Prvky;

namespace AspeClient.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Dialog vlastností milníku: nový milník k datu, nebo úprava stávajícího. VratMilnik vrací zadané údaje
    /// (BaseItem.ZalozMilnik, UpgradeMilniku).
    /// </summary>
    public class MilnikVlastnosti : VlastnostiForm
    {
        private readonly BaseMilnik milnik;
        private readonly TextBox tbNazev = new TextBox();
        private readonly TextBox tbPopis = new TextBox();
        private readonly TextBox tbZnacka = new TextBox();
        private readonly DateTimePicker dtpDatum = new DateTimePicker();
        private readonly Button btnRamecek;
        private readonly Button btnPismo;
        private readonly Button btnVypln;

        /// <summary>
        /// A new milestone starts with the BaseMilnik defaults: empty texts, white fill, black
        /// frame and text, and Kod 0.
        /// </summary>
        public MilnikVlastnosti(DateTime datum) : this(new BaseMilnik { Datum = datum })
        {
        }

        public MilnikVlastnosti(BaseMilnik milnik)
        {
            this.milnik = milnik;
            Text = "Milník";
            dtpDatum.Format = DateTimePickerFormat.Short;
            tbNazev.Text = milnik.Nazev;
            tbPopis.Text = milnik.Popis;
            tbZnacka.Text = milnik.Znacka;
            dtpDatum.Value = milnik.Datum.Date;
            PridejRadek("Název", tbNazev);
            PridejRadek("Popis", tbPopis);
            PridejRadek("Značka", tbZnacka);
            PridejRadek("Datum", dtpDatum);
            btnRamecek = PridejBarvu("Barva rámečku", milnik.BarvaRamecku);
            btnPismo = PridejBarvu("Barva písma", milnik.BarvaPisma);
            btnVypln = PridejBarvu("Barva výplně", milnik.BarvaVyplne);
        }

        public IMilnik VratMilnik()
        {
            // Changes the object passed to the constructor in place, so when editing, the caller's
            // milestone already holds the new values once this returns. Kod and TypPozice are left
            // unchanged.
            milnik.Nazev = tbNazev.Text;
            milnik.Popis = tbPopis.Text;
            milnik.Znacka = tbZnacka.Text;
            // The time of day is dropped here and when loading, so a date saved from this dialog
            // has no time part.
            milnik.Datum = dtpDatum.Value.Date;
            milnik.BarvaRamecku = btnRamecek.BackColor;
            milnik.BarvaPisma = btnPismo.BackColor;
            milnik.BarvaVyplne = btnVypln.BackColor;
            return milnik;
        }
    }
}
