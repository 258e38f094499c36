/*
 * A report-parameter panel for choosing a year and a code from a drop-down list. When the year in
 * rokProTisk changes, the combo is refilled with codes fetched from the VELNEVIO module for that
 * year, and picking an entry stores it in SelectedISPROFIN. A pop-up year calendar,
 * dvojkalendarRok1, opens from the picker's button, writes January 1 of the chosen year back into
 * the picker and then closes. On Load, every control of the enclosing PrintForm, except the
 * calendar and the picker, is wired to hide that pop-up when clicked. The chosen year and code are
 * exposed through properties, not through DejParametry.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeServer.Interface;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.SdileneCtrls.DoubleCalendar;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Summary description for ucRozpisAkciVELNEVIO.
    /// </summary>
    public class ucRozpisAkciVELNEVIO : UserControl, IParametrySestavy
    {
        private Panel panel3;
        private AspeDateTimePicker rokProTisk;
        private ComboBox cb_isprofinProTisk;
        private Label label2;
        private Label cislo_sestavy;
        private Label label1;
        private IPrvek prvek;
        /// <summary>
        /// This is the year used to filter the codes, and it stays 0 when the picker value cannot
        /// be read.
        /// </summary>
        private int rok;
        private dvojkalendarRok dvojkalendarRok1;
        /// <summary>
        /// This field is empty until an entry is chosen and is reset each time the list is
        /// reloaded.
        /// </summary>
        private string selectedText = "";

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        public string SelectedISPROFIN
        {
            get { return selectedText; }
            // Setting this property also moves the combo's selection, so code that sets it keeps
            // the UI and the field in step.
            set
            {
                selectedText = value;
                cb_isprofinProTisk.SelectedItem = value;
            }
        }

        public int SelectedYEAR
        {
            get { return rok; }
            set { rok = value; }
        }

        /// <summary>
        /// These handlers are attached to sub-controls of the picker and the calendar, so they can
        /// only be added after InitializeComponent has created them.
        /// </summary>
        public ucRozpisAkciVELNEVIO()
        {
            InitializeComponent();
            rokProTisk.btnCalendar.Click += BtnCalendar_Click;
            dvojkalendarRok1.levyKalendar.DateSelected += LevyKalendar_DateSelected;
        }

        /// <summary>
        /// Items are cleared and reloaded, so only codes for the current year are listed when the
        /// year changes.
        /// </summary>
        private void addItemsToComboISPROFIN()
        {
            string[] pole = { "k_isprofond" };
            // The year is reset first so that, if reading the picker value throws
            // NullReferenceException, the query runs with year 0.
            SelectedYEAR = 0;
            try
            {
                SelectedYEAR = ((DateTime)rokProTisk.Value).Year;
            }
            catch (NullReferenceException){}

            cb_isprofinProTisk.Items.Clear();
            // The field is cleared directly rather than through SelectedISPROFIN, so the
            // just-emptied combo is not touched again.
            selectedText = "";
            // Each returned row's first column is parsed as an int and looked up for its znacka,
            // which means one module call per row. The filter is built by concatenation, so year
            // 2016 gives "rok = 2016". Empty marks are skipped, and so are duplicates, so two rows
            // with the same mark add one item.
            foreach (DataRow item in ModulASPESpravce.VratModulAspeVELNEVIOUtvar().VratVlastnosti("r_zakazky_zarad_plan_utvar", pole, "rok = " + SelectedYEAR).Tables[0].Rows)
            {
                int i = int.Parse(item[0].ToString());
                string j = ModulASPESpravce.VratModulAspeVELNEVIOUtvar().VratHodnotu("znacka", "c_isprofond", "kod = " + i).ToString();
                if (!string.IsNullOrEmpty(j) && !cb_isprofinProTisk.Items.Contains(j))
                {
                    cb_isprofinProTisk.Items.Add(j);
                }
            }
        }

        /// <summary>
        /// This walks the control tree depth-first but skips the calendar and the picker together
        /// with their children, so clicks inside them do not close the pop-up.
        /// </summary>
        private void nastavVsemClick(Control.ControlCollection controls)
        {
            foreach (Control item in controls)
            {
                if (!(item is dvojkalendarRok || item is AspeDateTimePicker))
                {
                    addClick(item);
                    if (item.HasChildren)
                    {
                        nastavVsemClick(item.Controls);
                    }
                }
            }
        }

        private void addClick(Control c)
        {
            c.Click += delegate(object ss, EventArgs ee)
            {
                if (dvojkalendarRok1.Visible)
                {
                    dvojkalendarRok1.Visible = false;
                }
            };
        }

        private void ucRozpisAkciVELNEVIO_Load(object sender, System.EventArgs e)
        {
            rokProTisk.box.CustomFormat = "yyyy";
            rokProTisk.CustomFormat = "yyyy";
            rokProTisk.Value = DateTime.Now;

            // The control must be hosted inside a PrintForm, because this loop climbs Parent until
            // it finds one.
            Control c = this;
            while (!(c is PrintForm))
            {
                c = c.Parent;
            }
            (c as PrintForm).Nahled.Visible = false;
            // The form itself and every descendant it reaches receive the click handler that hides
            // the calendar.
            addClick(c);
            nastavVsemClick(c.Controls);
        }

        private void rokProTisk_ValueChanged(object sender, EventArgs e)
        {
            addItemsToComboISPROFIN();
        }

        private void cb_isprofinProTisk_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedISPROFIN = cb_isprofinProTisk.SelectedItem.ToString();
        }

        void LevyKalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Only the year chosen in levyKalendar is used, and the text is January 1 of that year
            // in the current culture's default DateTime format.
            DateTime d = new DateTime(dvojkalendarRok1.levyKalendar.ChosenYear, 1, 1);
            rokProTisk.box.Text = d.ToString();
            dvojkalendarRok1.Visible = false;
        }

        private void BtnCalendar_Click(object sender, EventArgs e)
        {
            // pravyKalendar is hidden and disabled, which leaves levyKalendar as the only calendar
            // the user can pick from.
            Focus();
            dvojkalendarRok1.Visible = true;
            dvojkalendarRok1.pravyKalendar.Enabled = dvojkalendarRok1.pravyKalendar.Visible = false;
        }

        public Control GetOptionalTab()
        {
            return null;
        }

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        private DataTable NaplnTabulku()
        {
            var parametry = new DataTable("Parametry")
            {
                Columns = {
                    {"TiskNulPolozky", typeof (string)}
                }
            };
            var row = parametry.NewRow();
            parametry.Rows.Add(row);
            return parametry;
        }

        public bool PovolTisk()
        {
            // No input blocks printing from this panel.
            return true;
        }

        public string TextChyby { get { return "strRozsahDatumu"; } }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The design-time Value set below is replaced in the Load handler by the current date.
        /// MinDate and MaxDate bound the years the picker accepts, and the picker's ValueChanged
        /// event is wired to rokProTisk_ValueChanged, which refills the combo.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRozpisAkciVELNEVIO));
            this.panel3 = new System.Windows.Forms.Panel();
            this.dvojkalendarRok1 = new dvojkalendarRok();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.rokProTisk = new AspeDateTimePicker();
            this.cb_isprofinProTisk = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rokProTisk)).BeginInit();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.dvojkalendarRok1);
            this.panel3.Controls.Add(this.cislo_sestavy);
            this.panel3.Controls.Add(this.rokProTisk);
            this.panel3.Controls.Add(this.cb_isprofinProTisk);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // dvojkalendarRok1
            // 
            this.dvojkalendarRok1.JenRoky = true;
            resources.ApplyResources(this.dvojkalendarRok1, "dvojkalendarRok1");
            this.dvojkalendarRok1.Name = "dvojkalendarRok1";
            this.dvojkalendarRok1.Vybrana = 0;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // rokProTisk
            // 
            this.rokProTisk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.rokProTisk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.rokProTisk.Checked = true;
            this.rokProTisk.CustomFormat = "yyyy";
            resources.ApplyResources(this.rokProTisk, "rokProTisk");
            this.rokProTisk.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.rokProTisk.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.rokProTisk.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.rokProTisk.Name = "rokProTisk";
            this.rokProTisk.NullValue = " ";
            this.rokProTisk.ReadOnly = false;
            this.rokProTisk.Value = new System.DateTime(2016, 12, 22, 9, 26, 20, 520);
            this.rokProTisk.ValueChanged += new System.EventHandler(this.rokProTisk_ValueChanged);
            // 
            // cb_isprofinProTisk
            // 
            this.cb_isprofinProTisk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_isprofinProTisk.FormattingEnabled = true;
            resources.ApplyResources(this.cb_isprofinProTisk, "cb_isprofinProTisk");
            this.cb_isprofinProTisk.Name = "cb_isprofinProTisk";
            this.cb_isprofinProTisk.SelectedIndexChanged += new System.EventHandler(this.cb_isprofinProTisk_SelectedIndexChanged);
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
            // ucRozpisAkciVELNEVIO
            // 
            this.Controls.Add(this.panel3);
            this.Name = "ucRozpisAkciVELNEVIO";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.ucRozpisAkciVELNEVIO_Load);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rokProTisk)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
