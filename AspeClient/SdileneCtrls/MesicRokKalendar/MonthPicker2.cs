/*
 * Combines a date text box with a drop-down month calendar so a month can be typed or picked.
 * Pressing the box's calendar button opens a popup that hosts the calendar just below the box.
 * Picking a date copies the calendar's chosen month into the box and closes the popup, while edits
 * in the box flow back through its ValueChanged handler to keep the calendar's month and year in
 * step. A year mode, switched by zmenRoky, shows years alone as "yyyy" instead of "MM.yyyy".
 */
namespace AspeClient.SdileneCtrls.MesicRokKalendar
{
    using AspeClient.SdileneCtrls.DoubleCalendar;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class MonthPicker2 : UserControl
    {
        private System.Windows.Forms.ToolStripDropDown popup;
        private System.Windows.Forms.ToolStripControlHost host2;
        private SinglkalendarRok yearCalendar1;
        private bool roky;
        private System.ComponentModel.IContainer components;
        private QuareNia.SdileneCtrls.DoubleCalendar.CalenTextBox calenTextBox1;
        private DateTime minDate = DateTime.MaxValue;
        private DateTime maxDate = DateTime.MaxValue;

        public MonthPicker2()
        {
            // Must run first: it creates calenTextBox1, which the following lines format and
            // subscribe to.
            InitializeComponent();

            yearCalendar1 = new SinglkalendarRok();
            // This subscription is the only path from a pick in the calendar back to the text box.
            yearCalendar1.Kalendar.DateSelected += new YearCalendar2.OnDateSelectedHandler(Kalendar_DateSelected);
            yearCalendar1.Width = 150;
            yearCalendar1.Kalendar.Roky = false;
            calenTextBox1.Format = DateTimePickerFormat.Custom;
            calenTextBox1.CustomFormat = "MM.yyyy";
            popup = new ToolStripDropDown();
            popup.DropShadowEnabled = false;
            // Wrapping the calendar in a ToolStripControlHost lets the ToolStripDropDown show it
            // as an item; the empty margins and padding keep the popup flush with the calendar.
            host2 = new ToolStripControlHost(yearCalendar1);
            host2.Margin = Padding.Empty;
            host2.Padding = Padding.Empty;
            host2.Dock = DockStyle.Fill;
            popup.Margin = Padding.Empty;
            popup.Padding = Padding.Empty;
            popup.Items.Add(host2);
            calenTextBox1.btnCalendar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnCalendar_MouseClick);

            this.popup.AutoSize = true;
            this.popup.Width = 110;
        }

        public QuareNia.SdileneCtrls.DoubleCalendar.CalenTextBox box
        {
            get
            {
                return calenTextBox1;
            }
            set
            {
                calenTextBox1 = value;
            }
        }

        public bool Roky
        {
            get
            {
                return this.roky;
            }
        }

        public DateTime MinDate
        {
            set
            {
                // One assignment chain stores the limit both in the calendar and in the local
                // field.
                yearCalendar1.Kalendar.MinDate = this.minDate = value;
            }
        }

        public DateTime MaxDate
        {
            set
            {
                yearCalendar1.Kalendar.MaxDate = this.maxDate = value;
            }
        }

        public void zmenRoky()
        {
            // Flips the calendar's year mode and mirrors it in roky so Roky reports it; year mode
            // narrows the box to 75, month mode widens it to 150.
            yearCalendar1.Kalendar.Roky = !yearCalendar1.Kalendar.Roky;
            this.roky = yearCalendar1.Kalendar.Roky;
            if (roky)
            {
                this.calenTextBox1.CustomFormat = "yyyy";
                this.calenTextBox1.Width = 75;
            }
            else
            {
                this.calenTextBox1.CustomFormat = "MM.yyyy";
                this.calenTextBox1.Width = 150;
            }
        }

        public void zmenRoky(bool naCo)
        {
            // Sets the mode directly instead of toggling, and changes only the display format,
            // leaving the box width as it was.
            yearCalendar1.Kalendar.Roky = naCo;
            this.roky = yearCalendar1.Kalendar.Roky;
            if (roky)
            {
                this.calenTextBox1.CustomFormat = "yyyy";
            }
            else
            {
                this.calenTextBox1.CustomFormat = "MM.yyyy";
            }
        }

        private void Kalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Copies the calendar's ChosenMonth, not the event's date range, into the box and then
            // closes the popup.
            this.calenTextBox1.Value = this.yearCalendar1.Kalendar.ChosenMonth;
            popup.Hide();
        }

        public object Datum
        {
            set
            {
                // Any other value, including null or DBNull, empties the box and resets the
                // calendar to today's month and year.
                if (value is DateTime)
                {
                    yearCalendar1.Kalendar.ChosenMonth = (DateTime)value;
                    yearCalendar1.Kalendar.ChosenYear = ((DateTime)value).Year;
                    calenTextBox1.Value = value;
                }
                else
                {
                    calenTextBox1.Value = DBNull.Value;
                    yearCalendar1.Kalendar.ChosenMonth = DateTime.Today;
                    yearCalendar1.Kalendar.ChosenYear = DateTime.Today.Year;
                }
            }
        }

        public object Vysledek
        {
            get
            {
                // An empty box yields DBNull.Value rather than null.
                if (calenTextBox1.Value is DateTime)
                {
                    return calenTextBox1.Value;
                }
                return DBNull.Value;
            }
        }

        private void btnCalendar_MouseClick(object sender, MouseEventArgs e)
        {
            // Size is reapplied on every open; the offset of 28 places the popup just under the
            // 22-pixel-tall box.
            this.popup.Width = 160;
            this.popup.Height = 166;

            popup.Show(this, calenTextBox1.Location.X, calenTextBox1.Location.Y + 28);
        }

        private void calenTextBox1_ValueChanged(object sender, EventArgs e)
        {
            // An empty box leaves the calendar on its previous month.
            if (calenTextBox1.Value is DateTime)
            {
                yearCalendar1.Kalendar.ChosenMonth = (DateTime)calenTextBox1.Value;
                yearCalendar1.Kalendar.ChosenYear = ((DateTime)calenTextBox1.Value).Year;
            }
        }

        #region "Code suppressed"

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.calenTextBox1 = new QuareNia.SdileneCtrls.DoubleCalendar.CalenTextBox();
            this.SuspendLayout();
            // 
            // calenTextBox1
            // 
            this.calenTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.calenTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.calenTextBox1.CustomFormat = null;
            this.calenTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calenTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.calenTextBox1.Location = new System.Drawing.Point(0, 0);
            this.calenTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.calenTextBox1.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.calenTextBox1.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.calenTextBox1.Name = "calenTextBox1";
            this.calenTextBox1.Padding = new System.Windows.Forms.Padding(1);
            this.calenTextBox1.ReadOnly = false;
            this.calenTextBox1.Size = new System.Drawing.Size(127, 22);
            this.calenTextBox1.TabIndex = 1;
            this.calenTextBox1.Value = new System.DateTime(2016, 10, 7, 8, 20, 3, 952);
            this.calenTextBox1.ValueChanged += new System.EventHandler(this.calenTextBox1_ValueChanged);
            // 
            // MonthPicker2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.calenTextBox1);
            this.Name = "MonthPicker2";
            this.Size = new System.Drawing.Size(127, 22);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
