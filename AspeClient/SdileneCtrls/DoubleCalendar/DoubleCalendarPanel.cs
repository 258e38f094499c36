/*
 * Lets the user pick a date range with two CalenTextBox fields for start and end and a popup under
 * them that holds either a day-level double calendar or a month/year double calendar, chosen by
 * JenMesice. A click on either field's calendar button opens or closes the popup and bolds every
 * day between the two dates. A date picked in either calendar is written back into a field, and
 * then zajistiProhozeni reconciles the two fields with the calendar's Zacatek and Konec so the
 * start never follows the end. The fields' ValueChanged handlers keep Zacatek and Konec in step.
 * The popup exists only after JenMesice has been assigned, so that must happen before any button
 * click, and JenRoky must be set after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using QuareNia.SdileneCtrls.DoubleCalendar;

namespace AspeClient.SdileneCtrls.DoubleCalendar
{
    /// <summary>
    /// Dvoji kalendar.
    /// </summary>
    public class DoubleCalendarPanel : UserControl
    {
        /// <summary>
        /// host wraps the day calendar and host2 the month/year calendar; each JenMesice assignment
        /// builds a fresh popup around one of them.
        /// </summary>
        private ToolStripControlHost host;
        private ToolStripControlHost host2;
        private bool showText;
        private bool jenRoky;
        private bool jenMesice;

        /// <summary>
        /// Created only in the JenMesice setter; null until then.
        /// </summary>
        private ToolStripDropDown popup;

        private IContainer components;
        private Dvojkalendar dvojkalendar1;
        private CalenTextBox calenTextBox1;
        private CalenTextBox calenTextBox2;
        private dvojkalendarRok dvojkalendarRok1;
        private Label label2;
        private Label label1;

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleCalendarPanel"/> class.
        /// </summary>
        public DoubleCalendarPanel()
        {
            InitializeComponent();

            // Handlers go on the buttons inside the fields; InitializeComponent also wires
            // calenTextBox1's own MouseClick to the same handler.
            calenTextBox1.btnCalendar.MouseClick += calenTextBox1_MouseClick;
            calenTextBox2.btnCalendar.MouseClick += calenTextBox2_MouseClick;

            //datePicker zajistujici proklikavani dni
            dvojkalendar1.levyKalendar.DateSelected += levyMesiceSelected;
            dvojkalendar1.pravyKalendar.DateSelected += pravyMesiceSelected;

            //kalendar zajistujici proklikavani roku
            dvojkalendarRok1.levyKalendar.DateSelected += levyRokySelected;
            dvojkalendarRok1.pravyKalendar.DateSelected += pravyRokySelected;

            //nezobrazit na startu ani jeden kalendar v dolni casti
            dvojkalendar1.Visible = false;
            dvojkalendarRok1.Visible = false;

            //nastaveni startovni hodnoty okna
            calenTextBox1.Value = DateTime.Today;
            calenTextBox2.Value = DateTime.Today;
        }

        private void levyRokySelected(object sender, DateRangeEventArgs e)
        {
            calenTextBox1.Value = dvojkalendarRok1.Zacatek;
            // The flag says which side was edited last; zajistiProhozeni keeps that side when the
            // two dates cross.
            zajistiProhozeni(false);
        }

        private void pravyRokySelected(object sender, DateRangeEventArgs e)
        {
            calenTextBox2.Value = dvojkalendarRok1.Konec;
            zajistiProhozeni(true);
        }

        private void pravyMesiceSelected(object sender, DateRangeEventArgs e)
        {
            calenTextBox2.Value = e.End;
            zajistiProhozeni(true);
        }

        private void levyMesiceSelected(object sender, DateRangeEventArgs e)
        {
            calenTextBox1.Value = e.Start;
            zajistiProhozeni(false);
        }

        /// <summary>
        /// Provadi zobrazeni a sktryti popisku.
        /// </summary>
        [Browsable(true)]
        public bool ShowText
        {
            get { return showText; }

            set
            {
                // Shows or hides both labels together; the layout stays as it is.
                showText = value;
                if (showText)
                {
                    label1.Show();
                    label2.Show();
                }
                else
                {
                    label1.Hide();
                    label2.Hide();
                }

                Invalidate();
            }
        }

        /// <summary>
        /// Zda skutecne je kalendar jen roky - typicky zobrazeni dni znepristupni, zobrazeni roky zneplatnni.
        /// </summary>
        [DefaultValue(false)]
        public bool JenRoky
        {
            get { return jenRoky; }

            set
            {
                // Only allowed in month mode. Otherwise a localized message appears and the flag
                // reverts to false. When on, the year calendar works in years and both fields show
                // "yyyy"; when turned off in month mode, they go back to "MMMM yyyy". The fields
                // use CustomFormat only once JenMesice has set their Format to Custom.
                jenRoky = value;
                if (jenRoky)
                {
                    if (jenMesice)
                    {
                        dvojkalendarRok1.JenRoky = true;
                        calenTextBox1.CustomFormat = "yyyy";
                        calenTextBox2.CustomFormat = "yyyy";
                    }
                    else
                    {
                        MessageBox.Show(StringResource.LoadString("nelzeZvolitZmoduDniRoky"));
                        jenRoky = false;
                    }
                }
                else
                {
                    if (jenMesice)
                    {
                        dvojkalendarRok1.JenRoky = false;
                        calenTextBox1.CustomFormat = "MMMM yyyy";
                        calenTextBox2.CustomFormat = "MMMM yyyy";
                    }
                }
            }
        }

        /// <summary>
        /// Zda skutecne je kalendar jen mesice - typicky zobrazeni dni znepristupni, zobrazeni mesicu zneplatni.
        /// </summary>
        [Browsable(true)]
        public bool JenMesice
        {
            get { return jenMesice; }

            set
            {
                // Month mode gives both fields a "MMMM yyyy" format, hosts the year calendar and
                // moves each date to the first day of its month, e.g. day 17 becomes day 1 of the
                // same month and year. Day mode uses the Short format and hosts the day calendar
                // with AutoSize off, so the popup takes exactly the calendar's size.
                jenMesice = value;
                if (jenMesice)
                {
                    popup = new ToolStripDropDown();
                    popup.VisibleChanged += popup_VisibleChanged;

                    this.calenTextBox1.Format = DateTimePickerFormat.Custom;
                    this.calenTextBox1.CustomFormat = "MMMM yyyy";
                    this.calenTextBox2.Format = DateTimePickerFormat.Custom;
                    this.calenTextBox2.CustomFormat = "MMMM yyyy";

                    popup.Margin = Padding.Empty;
                    popup.Padding = Padding.Empty;

                    dvojkalendarRok1.Location = new System.Drawing.Point(0, 0);
                    host2 = new ToolStripControlHost(dvojkalendarRok1)
                    {
                        Margin = Padding.Empty,
                        Padding = Padding.Empty,
                        Dock = DockStyle.Top
                    };
                    popup.DropShadowEnabled = false;
                    popup.Items.Add(host2);

                    if (host != null)
                    {
                        popup.Items.Remove(host);
                    }

                    popup.Size = dvojkalendarRok1.Size;

                    // Both fields must hold a date here: an empty field's Value is null, and the
                    // unboxing cast throws.
                    DateTime d1 = (DateTime)calenTextBox1.Value;
                    DateTime d2 = (DateTime)calenTextBox2.Value;

                    calenTextBox1.Value = new DateTime(d1.Year, d1.Month, 1);
                    calenTextBox2.Value = new DateTime(d2.Year, d2.Month, 1);
                }
                else
                {
                    popup = new ToolStripDropDown();
                    popup.VisibleChanged += popup_VisibleChanged;

                    this.calenTextBox1.Format = DateTimePickerFormat.Short;
                    this.calenTextBox2.Format = DateTimePickerFormat.Short;

                    popup.Margin = Padding.Empty;
                    popup.Padding = Padding.Empty;

                    host = new ToolStripControlHost(dvojkalendar1)
                    {
                        Margin = Padding.Empty,
                        Padding = Padding.Empty,
                        Dock = DockStyle.Top
                    };
                    popup.DropShadowEnabled = false;
                    popup.Items.Add(host);

                    if (host2 != null)
                        popup.Items.Remove(host2);

                    popup.AutoSize = false;

                    host.Size = dvojkalendar1.Size;
                    popup.Size = dvojkalendar1.Size;
                }
            }
        }

        /// <summary>
        /// Convert.ToDateTime turns an empty field's null into DateTime.MinValue, so it counts as
        /// the earliest date. Assigning a field's Value raises its ValueChanged through the inner
        /// picker when the date changes, and that updates Zacatek or Konec.
        /// </summary>
        public void zajistiProhozeni(bool PosledniSeEditovalPravy)
        {
            if (!jenMesice) //timto " if "ten tu vzdy uz byl
            {
                //zajisteni ze pokud se to nema zobrazit ( zrovna se edituje textbox)
                if (!dvojkalendar1.Visible)
                {
                    dvojkalendar1.Vybrana = 0; //odznaceni obdodniku
                }

                // In order: both fields are rewritten from the calendar's Zacatek and Konec, then
                // the calendar and its selection are set to them. Crossed: the field just edited
                // is copied onto the other, e.g. left set to day 20 while right holds day 10 makes
                // both day 20.
                if (Convert.ToDateTime(calenTextBox1.Value) <= Convert.ToDateTime(calenTextBox2.Value))
                {
                    //textbox nechat testbox,a in kalendar zobrazit zacatek a konec

                    calenTextBox1.Value = dvojkalendar1.Zacatek;
                    calenTextBox2.Value = dvojkalendar1.Konec;
                    dvojkalendar1.NastavKalendar(Convert.ToDateTime(calenTextBox1.Value),
                        Convert.ToDateTime(calenTextBox2.Value));
                    NastavRozmeziDat(dvojkalendar1.Zacatek, dvojkalendar1.Konec);
                }
                else if (Convert.ToDateTime(calenTextBox1.Value) > Convert.ToDateTime(calenTextBox2.Value))
                {
                    //textbox prohodit textboxy a v kalendariku zobrazit promenou datumu

                    if (PosledniSeEditovalPravy)
                    {
                        calenTextBox1.Value = calenTextBox2.Value;
                    }
                    else
                    {
                        calenTextBox2.Value = calenTextBox1.Value;
                    }


                    dvojkalendar1.NastavKalendar(Convert.ToDateTime(calenTextBox1.Value), Convert.ToDateTime(calenTextBox2.Value));
                    // NastavRozmeziDat puts the earlier date first itself, so this swapped
                    // argument order does not change the selection.
                    NastavRozmeziDat(dvojkalendar1.Konec, dvojkalendar1.Zacatek);

                }
            }
            else if (!dvojkalendarRok1.Visible && jenMesice)
            {
                //zajisteni ze pokud se to nema zobrazit ( zrovna se edituje textbox)
                dvojkalendarRok1.Vybrana = 0; //odznaceni obdodniku

                // Month mode runs only while the year calendar is hidden. The earlier of Zacatek
                // and Konec goes to the left field and the later to the right; when they are
                // equal, both fields get the same date.
                if (dvojkalendarRok1.Zacatek < dvojkalendarRok1.Konec)
                {
                    //textbox nechat testbox,a in kalendar zobrazit zacatek a konec

                    calenTextBox1.Value = dvojkalendarRok1.Zacatek;
                    calenTextBox2.Value = dvojkalendarRok1.Konec;
                }
                else if (dvojkalendarRok1.Zacatek > dvojkalendarRok1.Konec)
                {
                    //textbox prohodit textboxy a v kalendariku zobrazit promenou datumu

                    calenTextBox2.Value = dvojkalendarRok1.Zacatek;
                    calenTextBox1.Value = dvojkalendarRok1.Konec;
                }
                else
                {
                    calenTextBox2.Value = dvojkalendarRok1.Zacatek;
                    calenTextBox1.Value = dvojkalendarRok1.Konec;
                }
            }
        }

        private void popup_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void calenTextBox1_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the day calendar's start in step with the left field; an empty field gives
            // DateTime.MinValue.
            dvojkalendar1.Zacatek = Convert.ToDateTime(calenTextBox1.Value);
        }

        private void calenTextBox2_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the day calendar's end in step with the right field.
            dvojkalendar1.Konec = Convert.ToDateTime(calenTextBox2.Value);
        }

        private void calenTextBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // Tells both calendars that the left field opened them. If the day calendar is
            // visible, the popup closes and the calendar's range is copied back into the fields.
            // Otherwise the popup opens 34 px below the left field and the current range is
            // bolded.
            dvojkalendar1.VolanoPravymTextBoxem(false);
            dvojkalendarRok1.VolanoPravymTextBoxem(false);

            if (dvojkalendar1.Visible)
            {
                popup.Hide();
                this.calenTextBox1.Value = dvojkalendar1.Zacatek;
                this.calenTextBox2.Value = dvojkalendar1.Konec;
            }
            else
            {
                popup.Show(this, calenTextBox1.Location.X, calenTextBox1.Location.Y + 34);
                zvyrazniDataUkaz(Convert.ToDateTime(calenTextBox1.Value), Convert.ToDateTime(calenTextBox2.Value));
            }
        }

        private void calenTextBox2_MouseClick(object sender, MouseEventArgs e)
        {
            // Same toggle as the left field with the flag set to true; the popup is still placed
            // under the left field.
            dvojkalendar1.VolanoPravymTextBoxem(true);
            dvojkalendarRok1.VolanoPravymTextBoxem(true);

            if (dvojkalendar1.Visible)
            {
                popup.Hide();
                this.calenTextBox1.Value = dvojkalendar1.Zacatek;
                this.calenTextBox2.Value = dvojkalendar1.Konec;
            }
            else
            {
                popup.Show(this, calenTextBox1.Location.X, calenTextBox1.Location.Y + 34);
                zvyrazniDataUkaz(Convert.ToDateTime(calenTextBox1.Value), Convert.ToDateTime(calenTextBox2.Value));
            }
        }

        /// <summary>
        /// Vraci left calenTextBox.
        /// </summary>
        public CalenTextBox dateTimeOd { get { return calenTextBox1; } set { calenTextBox1 = value; } }

        /// <summary>
        /// Vraci right calenTextBox.
        /// </summary>
        public CalenTextBox dateTimeDo { get { return calenTextBox2; } }

        private void NastavRozmeziDat(DateTime start, DateTime end)
        {
            // Both month calendars get the same selection with the earlier date first. Equal dates
            // take the else branch and select one day.
            if (start < end)
            {
                dvojkalendar1.levyKalendar.SelectionStart = start;
                dvojkalendar1.levyKalendar.SelectionEnd = end;
                dvojkalendar1.pravyKalendar.SelectionStart = start;
                dvojkalendar1.pravyKalendar.SelectionEnd = end;
            }
            else
            {
                dvojkalendar1.levyKalendar.SelectionStart = end; //start
                dvojkalendar1.levyKalendar.SelectionEnd = start; //end
                dvojkalendar1.pravyKalendar.SelectionStart = end;
                dvojkalendar1.pravyKalendar.SelectionEnd = start;
            }
        }

        /// <summary>
        /// Bolds each day between the two dates, inclusive. Example: start on day 3, end on day 5
        /// of one month gives diffInDays 2, so the loop adds days 4 and 5 after day 3. TotalDays is
        /// truncated, so a partial day does not add an extra step.
        /// </summary>
        private void zvyrazniDataUkaz(DateTime start, DateTime end)
        {
            if (start < end)
            {
                var diffInDays = (int)((end - start).TotalDays);

                var days = new List<DateTime>(diffInDays + 1);

                days.Add(start);

                for (int i = 0; i < diffInDays; i++)
                {
                    start = start.AddDays(1);
                    days.Add(start);
                }

                days.Add(end);

                // Both calendars get the same dates, so the range shows in bold whichever months
                // they display.
                dvojkalendar1.levyKalendar.BoldedDates = days.ToArray();
                dvojkalendar1.pravyKalendar.BoldedDates = days.ToArray();
            }
            else
            {
                // When start is not before end, counting starts from end; for equal dates rozdil
                // is 0 and the check stops a second copy of the same day being added.
                int rozdil = (int)((start - end).TotalDays);
                var days = new List<DateTime>(rozdil + 1);

                days.Add(end);

                for (int i = 0; i < rozdil; i++)
                {
                    end = end.AddDays(1);
                    days.Add(end);
                }

                if (end != start)
                {
                    days.Add(start);
                }

                dvojkalendar1.levyKalendar.BoldedDates = days.ToArray();
                dvojkalendar1.pravyKalendar.BoldedDates = days.ToArray();
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.Control and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned here, so base.Dispose alone disposes the child
            // calendars and fields.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies localized resources, wires ValueChanged on both
        /// fields and MouseClick on the left field, and adds everything to Controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DoubleCalendarPanel));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dvojkalendarRok1 = new dvojkalendarRok();
            this.dvojkalendar1 = new Dvojkalendar();
            this.calenTextBox1 = new CalenTextBox();
            this.calenTextBox2 = new CalenTextBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dvojkalendarRok1
            // 
            resources.ApplyResources(this.dvojkalendarRok1, "dvojkalendarRok1");
            this.dvojkalendarRok1.JenRoky = false;
            this.dvojkalendarRok1.Name = "dvojkalendarRok1";
            this.dvojkalendarRok1.Vybrana = 0;
            // 
            // dvojkalendar1
            // 
            resources.ApplyResources(this.dvojkalendar1, "dvojkalendar1");
            this.dvojkalendar1.Konec = new System.DateTime(2016, 2, 16, 0, 0, 0, 0);
            this.dvojkalendar1.Name = "dvojkalendar1";
            this.dvojkalendar1.Vybrana = 0;
            this.dvojkalendar1.Zacatek = new System.DateTime(2016, 2, 16, 0, 0, 0, 0);
            // 
            // calenTextBox1
            // 
            resources.ApplyResources(this.calenTextBox1, "calenTextBox1");
            this.calenTextBox1.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.calenTextBox1.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.calenTextBox1.CustomFormat = null;
            this.calenTextBox1.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.calenTextBox1.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.calenTextBox1.Name = "calenTextBox1";
            this.calenTextBox1.ReadOnly = false;
            this.calenTextBox1.Value = new System.DateTime(2015, 1, 6, 10, 55, 49, 560);
            this.calenTextBox1.ValueChanged += new System.EventHandler(this.calenTextBox1_ValueChanged);
            this.calenTextBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.calenTextBox1_MouseClick);
            // 
            // calenTextBox2
            // 
            resources.ApplyResources(this.calenTextBox2, "calenTextBox2");
            this.calenTextBox2.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.calenTextBox2.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.calenTextBox2.CustomFormat = null;
            this.calenTextBox2.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.calenTextBox2.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.calenTextBox2.Name = "calenTextBox2";
            this.calenTextBox2.ReadOnly = false;
            this.calenTextBox2.Value = new System.DateTime(2015, 1, 6, 10, 55, 49, 571);
            this.calenTextBox2.ValueChanged += new System.EventHandler(this.calenTextBox2_ValueChanged);
            // 
            // DoubleCalendarPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dvojkalendarRok1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dvojkalendar1);
            this.Controls.Add(this.calenTextBox1);
            this.Controls.Add(this.calenTextBox2);
            this.Controls.Add(this.label1);
            this.Name = "DoubleCalendarPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
