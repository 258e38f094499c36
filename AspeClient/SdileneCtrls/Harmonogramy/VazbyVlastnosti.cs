/*
 * Shows a link's properties dialog built from VlastnostiForm rows. The one-argument constructor
 * adds the type and offset rows. The date constructor chains to it and then adds one milestone
 * combo per end, preselecting the milestone on the given date. The Vazba property writes the
 * chosen type and offset back into the object that was passed in. KodMilnikuOd and KodMilnikuK
 * turn the combo selections into milestone rs_kod values, with 0 for the item itself.
 */
using System;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Harmonogramy.Prvky;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Dialog vlastností vazby: typ (od začátku nebo od konce předchůdce k začátku následníka) a odstup ve dnech.
    /// U nové vazby lze místo prvku na kterémkoli konci zvolit jeho milník; předvolen je milník v datu, kde tažení
    /// začalo, resp. skončilo. Po OK je Vazba upravená a KodMilnikuOd/KodMilnikuK nesou rs_kod zvolených milníků (0 = prvek).
    /// </summary>
    public class VazbyVlastnosti : VlastnostiForm
    {
        /// <summary>
        /// This is the caller's own link object. The dialog edits it in place and does not copy it.
        /// </summary>
        private readonly BaseVazby vazba;
        private readonly ComboBox cbTyp = new ComboBox();
        private readonly NumericUpDown nudOdstup = new NumericUpDown();
        private readonly ComboBox cbMilnikOd = new ComboBox();
        private readonly ComboBox cbMilnikK = new ComboBox();

        /// <summary>
        /// Chaining first means the type and offset rows sit above the milestone rows.
        /// </summary>
        public VazbyVlastnosti(BaseVazby vazba, DateTime odDatum, DateTime kDatum) : this(vazba)
        {
            NaplnMilniky(cbMilnikOd, vazba.Od, odDatum);
            NaplnMilniky(cbMilnikK, vazba.K, kDatum);
            PridejRadek("Od milníku", cbMilnikOd);
            PridejRadek("K milníku", cbMilnikK);
        }

        public VazbyVlastnosti(BaseVazby vazba)
        {
            this.vazba = vazba;
            Text = "Vazba";
            cbTyp.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTyp.Items.Add("Od začátku k začátku");
            cbTyp.Items.Add("Od konce k začátku");
            // Any type other than Z_ZAHAJENI shows as index 1, so reading Vazba stores it back as
            // Z_DOKONCENI.
            cbTyp.SelectedIndex = vazba.Typ == (byte)TYP_VAZBY.Z_ZAHAJENI ? 0 : 1;
            // The bounds are set before Value because NumericUpDown throws
            // ArgumentOutOfRangeException for a value outside its range. An offset beyond ±99999
            // would throw here.
            nudOdstup.Minimum = -99999;
            nudOdstup.Maximum = 99999;
            nudOdstup.Value = vazba.Odstup;
            PridejRadek("Typ vazby", cbTyp);
            PridejRadek("Odstup (dny)", nudOdstup);
        }

        /// <summary>Vazba s typem a odstupem z dialogu.</summary>
        public BaseVazby Vazba
        {
            get
            {
                // Every read copies the control values into the link, so reading the property
                // after Storno would still apply them.
                vazba.Typ = cbTyp.SelectedIndex == 0 ? (byte)TYP_VAZBY.Z_ZAHAJENI : (byte)TYP_VAZBY.Z_DOKONCENI;
                vazba.Odstup = (int)nudOdstup.Value;
                return vazba;
            }
        }

        /// <summary>
        /// With the one-argument constructor the milestone combos stay empty. SelectedItem is then
        /// null, and both codes are 0.
        /// </summary>
        public int KodMilnikuOd { get { return VybranyMilnik(cbMilnikOd); } }
        public int KodMilnikuK { get { return VybranyMilnik(cbMilnikK); } }

        private static int VybranyMilnik(ComboBox combo)
        {
            PolozkaMilniku polozka = combo.SelectedItem as PolozkaMilniku;
            // The "(prvek)" entry is a plain string, not a PolozkaMilniku, so selecting it also
            // gives 0.
            return polozka != null ? polozka.Milnik.Rs_kod : 0;
        }

        private static void NaplnMilniky(ComboBox combo, BaseItem prvek, DateTime datum)
        {
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Items.Add("(prvek)");
            combo.SelectedIndex = 0;
            // A null end, or an end that is itself a Milnik, gets only the "(prvek)" choice.
            if (prvek == null || prvek is Milnik)
                return;
            foreach (BaseMilnik milnik in prvek.MilnikyPH)
            {
                int i = combo.Items.Add(new PolozkaMilniku(milnik));
                // Dates are compared without the time of day, and only the first match is
                // selected. With two milestones on the drag date, the earlier one in MilnikyPH
                // wins.
                if (milnik.Datum.Date == datum.Date && combo.SelectedIndex == 0)
                    combo.SelectedIndex = i;
            }
        }

        private class PolozkaMilniku
        {
            public readonly BaseMilnik Milnik;
            public PolozkaMilniku(BaseMilnik milnik) { Milnik = milnik; }
            /// <summary>
            /// This text is what the combo list shows for each milestone.
            /// </summary>
            public override string ToString() { return Milnik.Nazev + " (" + Milnik.Datum.ToShortDateString() + ")"; }
        }
    }
}
