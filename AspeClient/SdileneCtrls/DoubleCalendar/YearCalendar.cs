/*
 * A month picker for one year: a year label between two arrow buttons, with a 4×3 grid of month
 * buttons below. The arrows and the ChosenMonth and ChosenYear setters change the shown year and
 * call ZobrazRok, which relabels the year and enables only the months that overlap
 * MinDate..MaxDate. A click on a month goes through VyberMesic, which stores the month, highlights
 * it and raises DateSelected. The range it reports is the whole month, or the whole year when Roky
 * is set. Highlighting is set only by VyberMesic, zvyrazni and vycistiButtony.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.DoubleCalendar
{
    /// <summary>
    /// Roční kalendář dvojkalendáře: rok s šipkami a dvanáct tlačítek měsíců. Klik na měsíc
    /// vybere celý měsíc (při Roky celý rok) a ohlásí ho událostí DateSelected.
    /// </summary>
    public class YearCalendar : UserControl
    {
        public delegate void OnDateSelectedHandler(object sender, DateRangeEventArgs e);

        public event OnDateSelectedHandler DateSelected;

        private Label lblRok;
        private Button[] mesice = new Button[12];
        /// <summary>
        /// Always the first day of a month; every setter below keeps it so.
        /// </summary>
        private DateTime chosenMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

        public YearCalendar()
        {
            Size = new Size(168, 150);
            Button predchozi = new Button() { Text = "<", Location = new Point(2, 2), Size = new Size(24, 22) };
            Button dalsi = new Button() { Text = ">", Location = new Point(142, 2), Size = new Size(24, 22) };
            lblRok = new Label() { Location = new Point(28, 2), Size = new Size(112, 22), TextAlign = ContentAlignment.MiddleCenter };
            // The arrows step a whole year and go through the ChosenMonth setter so that the label
            // and the enabled months follow.
            predchozi.Click += (s, e) => { ChosenMonth = chosenMonth.AddYears(-1); };
            dalsi.Click += (s, e) => { ChosenMonth = chosenMonth.AddYears(1); };
            Controls.AddRange(new Control[] { predchozi, lblRok, dalsi });
            // Grid of 4 columns by 3 rows with a 41 px by 40 px pitch: for example i = 5 (June) is
            // in column 1, row 1, at (43, 68).
            for (int i = 0; i < 12; i++)
            {
                // Per-iteration copy: a C# for loop shares one i, so capturing i directly would
                // give every click handler the value i has after the loop.
                int mesic = i + 1;
                mesice[i] = new Button()
                {
                    Text = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(mesic),
                    Location = new Point(2 + (i % 4) * 41, 28 + (i / 4) * 40),
                    Size = new Size(40, 38),
                    FlatStyle = FlatStyle.Flat
                };
                mesice[i].Click += (s, e) => VyberMesic(mesic);
                Controls.Add(mesice[i]);
            }
            ZobrazRok();
        }

        /// <summary>Vybírají se celé roky místo měsíců.</summary>
        public bool Roky { get; set; }

        /// <summary>Den v měsíci, který vybraný měsíc zastupuje.</summary>
        public int ChosenDay { get; set; }

        /// <summary>Zobrazený (vybraný) měsíc.</summary>
        public DateTime ChosenMonth
        {
            get { return chosenMonth; }
            set
            {
                // Any day and time is cut back to the first of the month, so 17 May 14:30 becomes
                // 1 May.
                chosenMonth = new DateTime(value.Year, value.Month, 1);
                ZobrazRok();
            }
        }

        /// <summary>Zobrazený rok (měsíc zůstává).</summary>
        public int ChosenYear
        {
            get { return chosenMonth.Year; }
            set { ChosenMonth = new DateTime(value, chosenMonth.Month, 1); }
        }

        private DateTime minDate = DateTime.MinValue;
        private DateTime maxDate = DateTime.MaxValue;

        /// <summary>Nejdřívější volitelné datum; měsíce celé před ním nejdou vybrat.</summary>
        public DateTime MinDate
        {
            get { return minDate; }
            // Setting a bound at once enables or disables the month buttons of the shown year.
            set { minDate = value; ZobrazRok(); }
        }

        /// <summary>Nejpozdější volitelné datum; měsíce celé po něm nejdou vybrat.</summary>
        public DateTime MaxDate
        {
            get { return maxDate; }
            set { maxDate = value; ZobrazRok(); }
        }

        /// <summary>Zpřístupní všechny měsíce (zruší meze MinDate a MaxDate).</summary>
        public void odemkniMesice()
        {
            minDate = DateTime.MinValue;
            maxDate = DateTime.MaxValue;
            ZobrazRok();
        }

        private void ZobrazRok()
        {
            lblRok.Text = chosenMonth.Year.ToString();
            for (int i = 0; i < 12; i++)
            {
                // Slots not created yet are skipped.
                if (mesice[i] == null) continue;
                DateTime zacatek = new DateTime(chosenMonth.Year, i + 1, 1);
                // A month is enabled when it overlaps the range: it must end after MinDate and
                // start on or before MaxDate. With MinDate 15 March, March stays enabled (1 April
                // > 15 March) but February does not (1 March is not after 15 March).
                mesice[i].Enabled = zacatek.AddMonths(1) > minDate.Date && zacatek <= maxDate.Date;
            }
        }

        private void VyberMesic(int mesic)
        {
            // The year is kept and only the month changes, so the enabled states need no refresh.
            chosenMonth = new DateTime(chosenMonth.Year, mesic, 1);
            DateTime od = Roky ? new DateTime(chosenMonth.Year, 1, 1) : chosenMonth;
            // Last day of the month: for February 2024 this is 1 March − 1 day = 29 February. The
            // range is the whole month even when MinDate or MaxDate falls inside it.
            DateTime @do = Roky ? new DateTime(chosenMonth.Year, 12, 31) : chosenMonth.AddMonths(1).AddDays(-1);
            // The highlight is set before the event, so handlers see the new state.
            zvyrazni();
            if (DateSelected != null)
                DateSelected(this, new DateRangeEventArgs(od, @do));
        }

        /// <summary>Zvýrazní vybraný měsíc (při Roky všechny měsíce roku).</summary>
        public void zvyrazni()
        {
            // With Roky all twelve buttons are highlighted, which matches the whole-year range.
            for (int i = 0; i < 12; i++)
                mesice[i].BackColor = (Roky || i + 1 == chosenMonth.Month) ? SystemColors.Highlight : SystemColors.Control;
        }

        /// <summary>Zruší zvýraznění.</summary>
        public void vycistiButtony()
        {
            foreach (Button b in mesice)
                b.BackColor = SystemColors.Control;
        }
    }
}
