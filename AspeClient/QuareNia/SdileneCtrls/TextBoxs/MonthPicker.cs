/*
 * Lets the user pick a month, or a year in year mode, and shows it in a CalenTextBox with a custom
 * format. The constructor builds a shadowless ToolStripDropDown that hosts a dvojkalendarRok, and
 * only its levyKalendar is used. The calendar button opens the popup below the box. A date chosen
 * there puts ChosenMonth into the text box and closes the popup, while zmenRoky switches mode and
 * format together.
 */
using System;
using System.Windows.Forms;
using QuareNia.SdileneCtrls.DoubleCalendar;
using AspeClient.SdileneCtrls.DoubleCalendar;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace QuareNia.SdileneCtrls.TextBoxs
{
    public partial class MonthPicker : UserControl
    {

        public MonthPicker()
        {

            InitializeComponent();

            // The right calendar is hidden and given zero width; the DateSelected handler is
            // attached to levyKalendar, which alone drives the value.
            yearCalendar1 = new dvojkalendarRok();
            yearCalendar1.pravyKalendar.Visible = false;
            yearCalendar1.levyKalendar.DateSelected += new YearCalendar.OnDateSelectedHandler(pravyKalendar_DateSelected);
            yearCalendar1.pravyKalendar.Width = 0;

            calenTextBox1.Format = DateTimePickerFormat.Custom;
            calenTextBox1.CustomFormat = "MMMM yyyy";

            popup = new ToolStripDropDown();
            popup.DropShadowEnabled = false;
            host2 = new ToolStripControlHost(yearCalendar1);
            host2.Margin = Padding.Empty;
            host2.Padding = Padding.Empty;
            host2.Dock = DockStyle.Top;
            popup.Margin = Padding.Empty;
            popup.Padding = Padding.Empty;
            popup.Items.Add(host2);

            calenTextBox1.btnCalendar.MouseClick += new MouseEventHandler(btnCalendar_MouseClick);


            yearCalendar1.levyKalendar.odemkniMesice();

            // With AutoSize off, explicit sizes hold; btnCalendar_MouseClick sets 160 by 166
            // before each show, replacing this width.
            popup.AutoSize = false;
            popup.Width = 110;



        }



        private ToolStripDropDown popup;
        private ToolStripControlHost host2;
        private dvojkalendarRok yearCalendar1;

        #region ==Vlastnosti==
        public CalenTextBox box
        {
            get { return this.calenTextBox1; }
            set { this.calenTextBox1 = value; }
        }


        private bool roky;
        public bool Roky
        {
            get
            {
                return this.roky;
            }
        }

        /// <summary>
        /// MinDate and MaxDate are write-only; each setter stores the value and forwards it to
        /// levyKalendar.
        /// </summary>
        private DateTime minDate = DateTime.MaxValue;
        public DateTime MinDate
        {
            set { this.yearCalendar1.levyKalendar.MinDate = this.minDate = value; }
        }

        private DateTime maxDate = DateTime.MaxValue;
        public DateTime MaxDate
        {
            set { this.yearCalendar1.levyKalendar.MaxDate = this.maxDate = value; }
        }
        

        /// <summary>
        /// Flips levyKalendar's year flag and mirrors it into roky. Year mode shows yyyy in 75
        /// pixels, and month mode shows the month name and year in 150 pixels.
        /// </summary>
        public void  zmenRoky()
        {
            this.yearCalendar1.levyKalendar.Roky = !this.yearCalendar1.levyKalendar.Roky;
            this.roky = this.yearCalendar1.levyKalendar.Roky;
            if (this.roky)
            {
                this.calenTextBox1.CustomFormat = "yyyy";
                this.calenTextBox1.Width = 75;
            }
            else
            {
                this.calenTextBox1.CustomFormat = "MMMM yyyy";
                this.calenTextBox1.Width = 150;
            }
        }

        /// <summary>
        /// Sets the mode explicitly and changes the format, but leaves the width unchanged.
        /// </summary>
        public void zmenRoky(bool naCo)
        {
            this.yearCalendar1.levyKalendar.Roky = naCo;
            this.roky = this.yearCalendar1.levyKalendar.Roky;
            if (this.roky)
                this.calenTextBox1.CustomFormat = "yyyy";
            else
                this.calenTextBox1.CustomFormat = "MMMM yyyy";
        
        }



        private void pravyKalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            this.calenTextBox1.Value = this.yearCalendar1.levyKalendar.ChosenMonth;
            popup.Hide();


        }

        public DateTime Value
        {
            set { this.calenTextBox1.Value = value; }
            get
            {
                return (DateTime)this.calenTextBox1.Value;
            }
        }

        #endregion
        #region ==Události==
        private void btnCalendar_MouseClick(object sender, MouseEventArgs e)
        {
            popup.Width = 160; 
            popup.Height = 166;             
            // Position is relative to this control, 28 pixels below the text box's top.
            popup.Show(this, calenTextBox1.Location.X, calenTextBox1.Location.Y +28);     
        }

        #endregion

    }
}
