/*
 * A user control pairing two MonthCalendar controls, the left setting the start and the right the
 * end of a date interval, with an arrow image marking the active side. A pick in either calendar
 * updates zacatek or konec and may move the other calendar so the right day is not before the
 * left. Both handlers share the vybrana counter: the first pick increments it, and the second
 * hides the parent container and resets it.
 */
using System;
using System.Windows.Forms;

#pragma warning disable 1591

namespace AspeClient.SdileneCtrls.DoubleCalendar
{
    public partial class Dvojkalendar : UserControl
    {
        DateTime zacatek; //pocatek vybraneho svatku
        DateTime konec;   //konec vybraneho svatku
        int vybrana;      //promenna oznacujici, ktery ze dvou kalendaru byl kliknut

        public Dvojkalendar()
        {
            InitializeComponent();
            // DateSelected is wired here, not in InitializeComponent; until a pick arrives,
            // Zacatek and Konec both read as today.
            this.monthCalendar1.DateSelected += new DateRangeEventHandler(this.monthCalendar1_DateSelected);
            this.monthCalendar2.DateSelected += new DateRangeEventHandler(this.monthCalendar2_DateSelected);
            this.zacatek = DateTime.Today;
            this.konec = DateTime.Today;
            this.vybrana = 0;
        }

        /// <summary>
        /// The setter stores the value only; neither calendar's selection changes, unlike with
        /// NastavKalendar.
        /// </summary>
        public DateTime Zacatek
        {
            get
            {
                return this.zacatek;
            }
            set
            {
                this.zacatek = value;
            }
        }

        public DateTime Konec
        {
            get
            {
                return this.konec;
            }
            set
            {
                this.konec = value;
            }
        }

        //funkce nastavuji dny v kalendari
        public void NastavKalendar(DateTime levy, DateTime pravy)
        {
            // Bounds are stored as given, with no order check; the right calendar is set to the
            // single day pravy.
            this.zacatek = levy;
            this.konec = pravy;
            this.monthCalendar1.SelectionRange.Start = levy;
            this.monthCalendar1.SelectionRange.End = pravy;
            this.monthCalendar2.SelectionRange = new SelectionRange(pravy, pravy);
            this.monthCalendar1.SelectionEnd = pravy;
            this.monthCalendar1.SelectionStart = levy;
            
        }

        //funkce volana pravym textboxem v SvatkyFcePopup
        public void VolanoPravymTextBoxem(bool pravy)
        {
            // Both arrow images lie at the same spot, so one is brought to front and the other
            // hidden; true marks and focuses the right calendar, false the left.
            if (pravy)
            {
                this.pictureBoxRight.BringToFront();
                this.pictureBoxLeft.Hide();
                this.pictureBoxRight.Show();
                this.pravyKalendar.Focus();
            }
            else
            {
                this.pictureBoxLeft.BringToFront();
                this.pictureBoxRight.Hide();
                this.pictureBoxLeft.Show();
                this.levyKalendar.Focus();
            }
        }

        private void monthCalendar2_DateSelected(object sender, DateRangeEventArgs e)
        {
            // The end becomes e.End when a range arrives, otherwise the single clicked day, which
            // is also copied into the left calendar.
            if (e.End > e.Start)    //pokud jsou vybrane dva datumy
            {
                this.konec = e.End;
            }
            else                    //pokud byl v pravem kalendari vybran jeden datum
            {
                this.konec = e.Start;
                this.monthCalendar1.SelectionStart = e.Start;
                this.monthCalendar1.SelectionEnd = e.Start;
            }

            //pokud byl kliknut jeden kalendar, celu dvojkalendar se skryje
            if (vybrana >= 1)
            {
                // On the second pick since the last reset, the parent container is hidden, so a
                // parent must exist, and the counter returns to zero.
                this.Parent.Hide();
                vybrana = 0;
            }
            else
            {
                vybrana++;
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

        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Example: the right calendar is on the 10th and the user clicks the 15th on the left.
            // That is not earlier, so zacatek becomes the 15th and the right calendar jumps to the
            // 15th too. Clicking the 5th instead only sets zacatek.
            if (e.Start < this.monthCalendar2.SelectionStart) //pokud je prvni vybrany datum v levem kalendari mensi nez prvni vybrany datum v pravem kalendari
            {
                this.zacatek = e.Start;
            }
            else //kliknuti na datum, ktery je v levem kalendari pote, co uz je vybrany datum v pravem kalendari    
            {
                this.zacatek = e.End;
                this.monthCalendar2.SelectionStart = e.End;
                this.monthCalendar2.SelectionEnd = e.End;
            }

            if (vybrana >= 1)
            {
                this.Parent.Hide();
                vybrana = 0;
            }
            else
            {
                vybrana++;
            }
        }

        public MonthCalendar levyKalendar
        {
            get
            {
                return this.monthCalendar1;
            }
        }

        public MonthCalendar pravyKalendar
        {
            get
            {
                return this.monthCalendar2;
            }
        }

        private void monthCalendar1_MouseDown(object sender, MouseEventArgs e)
        {
           
        }

        private void monthCalendar2_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
   
        }
    }
}
