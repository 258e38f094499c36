/*
 * A user control pairing two YearCalendar controls, the left giving the start and the right the
 * end of a date interval, with an arrow image marking the active side. Each selection stores a
 * bound and counts picks in vybrana, and the second pick hides the parent container. The counter
 * is cleared, after vycistiButtony is called on both calendars, whenever this control's visibility
 * changes. JenRoky passes its flag to both calendars.
 */
using System;
using System.Windows.Forms;

#pragma warning disable 1591

namespace AspeClient.SdileneCtrls.DoubleCalendar
{
    public partial class dvojkalendarRok : UserControl
    {
        bool jenRoky = false;       //pokud jsou vybrane roky, True
        DateTime zacatek;           //zacatek intervalu dat
        DateTime konec;             //konec intervalu dat
        int vybrana;                //indikace, ktery kalenad je klinuty

        public dvojkalendarRok()
        {
            InitializeComponent();
            // YearCalendar raises its own DateSelected delegate carrying DateRangeEventArgs; both
            // bounds start as today.
            levyCalendar.DateSelected += new YearCalendar.OnDateSelectedHandler(this.levyCalendar_DateSelected);
            pravyCalendar.DateSelected += new YearCalendar.OnDateSelectedHandler(this.pravyCalendar_DateSelected);
            this.zacatek = DateTime.Today;
            this.konec = DateTime.Today;
            this.vybrana = 0;
        }

        private void pravyCalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            // konec always takes the later of e.Start and e.End: Start 3 March with End 7 March
            // gives 7 March, and equal dates give that day.
            if (e.End > e.Start)    //pokud jsou ruzne datumy - vybrano vice dni
            {
                this.konec = e.End;
            }
            else                  //pokud je vybrano v kalendari jen jednen den
            {
                this.konec = e.Start;
            }

            // Unlike Dvojkalendar, the counter is not reset here; that happens in
            // dvojkalendarRok_VisibleChanged, and a parent must exist when the second pick
            // arrives.
            if (vybrana >= 1)
            {
                this.Parent.Hide();
            }
            else
            {
                vybrana++;
            }
            this.pravyCalendar.zvyrazni();
        }

        //funkce volana pravym textboxem v SvatkyFcePopup
        public void VolanoPravymTextBoxem(bool pravy)
        {
            // Only swaps the arrow images, which sit at the same location; no calendar is focused.
            if (pravy)
            {
                this.pictureBoxRight.BringToFront();
                this.pictureBoxLeft.Hide();
                this.pictureBoxRight.Show();
            }
            else
            {
                this.pictureBoxLeft.BringToFront();
                this.pictureBoxRight.Hide();
                this.pictureBoxLeft.Show();
            }
        }

        private void levyCalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            // zacatek always takes the earlier of the two dates, mirroring how the right handler
            // picks the later one.
            if (e.Start < e.End)    //pokud je vybarno vice neiz jeden den, byly pouzity sipky
            {
                this.zacatek = e.Start;
            }
            else
            {
                this.zacatek = e.End;
            }

            if (vybrana >= 1)
            {
                this.Parent.Hide();
            }
            else
            {
                vybrana++;
            }
            this.levyCalendar.zvyrazni();
        }

        public bool JenRoky
        {
            get
            {
                return this.jenRoky;
            }
            set
            {
                // Keeps the Roky flag of both calendars equal to JenRoky.
                this.jenRoky = value;
                if (jenRoky)                        //pokud jsou vybrane roky, nastvi se promena v YearCalendar.cs
                {
                    this.levyCalendar.Roky = true;
                    this.pravyCalendar.Roky = true;
                }
                else
                {
                    this.levyCalendar.Roky = false;
                    this.pravyCalendar.Roky = false;
                }
            }
        }
        
        /// <summary>
        /// Read-only here; the bounds change only through the two DateSelected handlers.
        /// </summary>
        public DateTime Zacatek
        {
            get
            {
                return this.zacatek;
            }
        }

        public DateTime Konec
        {
            get
            {
                return this.konec;
            }
        }

        public int Vybrana
        {
            get
            {
                return vybrana;
            }
            set
            {
                vybrana = value;
            }
        }

        public YearCalendar levyKalendar
        {
            get
            {
                return levyCalendar;
            }
        }

        public YearCalendar pravyKalendar
        {
            get
            {
                return pravyCalendar;
            }
        }

        private void dvojkalendarRok_VisibleChanged(object sender, EventArgs e)
        {
            // Also raised when the parent is shown or hidden, so each opening starts with a pick
            // count of zero.
            levyCalendar.vycistiButtony();
            pravyCalendar.vycistiButtony();
            this.vybrana = 0;
        }       
    }
}
