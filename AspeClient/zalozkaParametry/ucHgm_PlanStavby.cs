/*
 * Gathers report parameters: grouping by objects, whether to show prices and durations, whether
 * prices use the variant's own currency, and a start and end date. The constructor stores the
 * element and, at runtime, MyInit fills the date range from it when it is a variant, keeping that
 * variant in iVar. DejParametry then builds a one-row table from the checkboxes, the calendar and,
 * when iVar is set, details and a currency symbol read through the variant and its parent. Two
 * buttons reset each date to the variant's own value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.DoubleCalendar;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Summary description for ucHgm_PlanStavby.
    /// </summary>
    public class ucHgm_PlanStavby : System.Windows.Forms.UserControl, IParametrySestavy
    {
        
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZoskupovanie;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        /// <summary>
        /// Set only by MyInit when the element is a variant. Otherwise it stays null, the reset
        /// buttons do nothing, and the variant columns stay empty.
        /// </summary>
        private IVarianta iVar;
        private Panel panel1;
        private SdileneCtrls.Expander.AspePanel asPanelZobrazenie;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbCeny;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbTrvani;
        private SdileneCtrls.Expander.AspePanel asPanelObdobi;
        private Button button4;
        private Button button3;
        private Panel panel2;
        private Panel panel3;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbVMene;
        private DoubleCalendarPanel doubleCalendarPanel1;
        private Label label1;
        private Label cislo_sestavy;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        private IPrvek prvek;


        public Control GetOptionalTab()
        {
            return null;
        }

        public ucHgm_PlanStavby( IPrvek prvek)
        {
            InitializeComponent();
            this.prvek = prvek;
            // MyInit reads live data from prvek, so it is skipped while the designer hosts the
            // control.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit(prvek);
            }
        }

        public IPrvek VratPrvek
        {
            get { return this.prvek; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucHgm_PlanStavby));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.asPanelZobrazenie = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chbVMene = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbTrvani = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbCeny = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.asPanelZoskupovanie = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelObdobi = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.doubleCalendarPanel1 = new AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.asPanelZobrazenie.SuspendLayout();
            this.panel2.SuspendLayout();
            this.asPanelZoskupovanie.SuspendLayout();
            this.asPanelObdobi.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Name = "panel1";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.asPanelZobrazenie);
            this.panel3.Name = "panel3";
            // 
            // asPanelZobrazenie
            // 
            resources.ApplyResources(this.asPanelZobrazenie, "asPanelZobrazenie");
            this.asPanelZobrazenie.BackColor = System.Drawing.Color.White;
            this.asPanelZobrazenie.Controls.Add(this.chbVMene);
            this.asPanelZobrazenie.Controls.Add(this.chbTrvani);
            this.asPanelZobrazenie.Controls.Add(this.chbCeny);
            this.asPanelZobrazenie.HeaderHeight = 24;
            this.asPanelZobrazenie.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelZobrazenie.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Normal;
            this.asPanelZobrazenie.Name = "asPanelZobrazenie";
            // 
            // chbVMene
            // 
            resources.ApplyResources(this.chbVMene, "chbVMene");
            this.chbVMene.Name = "chbVMene";
            // 
            // chbTrvani
            // 
            resources.ApplyResources(this.chbTrvani, "chbTrvani");
            this.chbTrvani.Name = "chbTrvani";
            // 
            // chbCeny
            // 
            resources.ApplyResources(this.chbCeny, "chbCeny");
            this.chbCeny.Name = "chbCeny";
            this.chbCeny.CheckedChanged += new System.EventHandler(this.chbCeny_CheckedChanged);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.asPanelZoskupovanie);
            this.panel2.Name = "panel2";
            // 
            // asPanelZoskupovanie
            // 
            resources.ApplyResources(this.asPanelZoskupovanie, "asPanelZoskupovanie");
            this.asPanelZoskupovanie.BackColor = System.Drawing.Color.White;
            this.asPanelZoskupovanie.Controls.Add(this.checkBox1);
            this.asPanelZoskupovanie.HeaderHeight = 24;
            this.asPanelZoskupovanie.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelZoskupovanie.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Normal;
            this.asPanelZoskupovanie.Name = "asPanelZoskupovanie";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            // 
            // asPanelObdobi
            // 
            resources.ApplyResources(this.asPanelObdobi, "asPanelObdobi");
            this.asPanelObdobi.BackColor = System.Drawing.Color.White;
            this.asPanelObdobi.Controls.Add(this.doubleCalendarPanel1);
            this.asPanelObdobi.Controls.Add(this.button4);
            this.asPanelObdobi.Controls.Add(this.button3);
            this.asPanelObdobi.Controls.Add(this.label1);
            this.asPanelObdobi.HeaderHeight = 24;
            this.asPanelObdobi.HomeLocation = new System.Drawing.Point(0, 116);
            this.asPanelObdobi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Normal;
            this.asPanelObdobi.Name = "asPanelObdobi";
            // 
            // doubleCalendarPanel1
            // 
            resources.ApplyResources(this.doubleCalendarPanel1, "doubleCalendarPanel1");
            this.doubleCalendarPanel1.JenMesice = false;
            this.doubleCalendarPanel1.Name = "doubleCalendarPanel1";
            this.doubleCalendarPanel1.ShowText = true;
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucHgm_PlanStavby
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelObdobi);
            this.Controls.Add(this.panel1);
            this.Name = "ucHgm_PlanStavby";
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.asPanelZobrazenie.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.asPanelZoskupovanie.ResumeLayout(false);
            this.asPanelObdobi.ResumeLayout(false);
            this.asPanelObdobi.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        void MyInit(IPrvek prvek)
        {
            // Only a variant supplies start and end dates; for any other element type the calendar
            // keeps its default values.
            if (prvek.TypPrvku == TYP_UZLU.VARIANTA)
            {
                this.iVar = (prvek as IVarianta);

                // The casts require both properties to hold DateTime values; null or any other
                // type throws here.
                this.doubleCalendarPanel1.dateTimeOd.Value = (DateTime)this.iVar.VratVlastnost("zahajeni");
                this.doubleCalendarPanel1.dateTimeDo.Value = (DateTime)this.iVar.VratVlastnost("dokonceni");
                // Sets the initial state of the currency checkbox, because chbCeny_CheckedChanged
                // only runs on later changes.
                this.chbVMene.Enabled = this.chbCeny.Checked;
            }
            
        }

        #region IParametrySestavy Members

        public DataTable DejParametry()
        {
            // A new one-row table is built on each call. Columns not filled below stay DBNull,
            // which is the case for every variant column when iVar is null.
            DataTable tabulka = new System.Data.DataTable("Parametry") { 
                        Columns = {
                                        {"PoObjektech",typeof(bool)},
                                        {"Struktura", typeof(int)},
                                        {"Varianta",typeof(int)},
                                        {"Ceny",typeof(bool)},
                                        {"Trvani", typeof(bool)},
                                        {"Zahajeni",typeof(DateTime)},
                                        {"Dokonceni",typeof(DateTime)},
                                        {"Var",typeof(string)},
                                        {"VarZahajeni", typeof(DateTime)},
                                        {"VarDokonceni", typeof(DateTime)},
                                        {"Stavba", typeof(string)},
                                        {"Mena", typeof(string)},
                                        {"VMene", typeof(bool)}
                                    }
            };
            DataRow dr = tabulka.NewRow();
            dr["PoObjektech"] = this.checkBox1.Checked;
            dr["Ceny"] = this.chbCeny.Checked;
            // The column is declared as VMene; DataColumnCollection falls back to a
            // case-insensitive name match, so this line fills it.
            dr["vMene"] = this.chbVMene.Checked;
            dr["Trvani"] = this.chbTrvani.Checked;
            if (this.iVar != null)
            {
                dr["Varianta"] = this.iVar.KodVety;
                dr["Var"] = this.iVar.VratPopisDoStromu();
                dr["VarZahajeni"] = (DateTime)this.iVar.VratVlastnost("Zahajeni");
                dr["VarDokonceni"] = (DateTime)this.iVar.VratVlastnost("Dokonceni");
                // Requires the variant's parent to be an IZakazka: otherwise the as-cast gives
                // null and the call throws. Struktura below relies on the same parent.
                dr["Stavba"] = (this.iVar.Parent as IZakazka).VratPopisDoStromu();
                System.Data.DataSet data = null;
                // An empty currency stays when the lookup returns no table or no row.
                dr["Mena"] = "";
                dr["Struktura"] = Convert.ToInt32((this.iVar.Parent as IZakazka).VratVlastnost("typ_struktury_obj"));
                // With chbVMene checked, the currency comes from this variant's r_zakazky_var row,
                // keyed by KodVety; otherwise it comes from g_param.
                if (this.chbVMene.Checked)
                {
                    data = this.iVar.ProvedPrikazVracejiciData(String.Format("select znacka from c_meny where kod in (select k_mena from r_zakazky_var where kod = {0})", this.iVar.KodVety));
                }
                else
                {
                    data = this.iVar.ProvedPrikazVracejiciData("select znacka from c_meny where kod in (select k_mena from g_param)");
                }
                if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
                {
                    // Only the first row is used, with padding trimmed, e.g. a stored "EUR  "
                    // becomes "EUR".
                    dr["Mena"] = data.Tables[0].Rows[0]["znacka"].ToString().Trim();
                }
            }
            // The date range always comes from the calendar, whether or not a variant is set, so
            // dates the user edits take precedence over the variant's stored dates.
            dr["Zahajeni"] = this.doubleCalendarPanel1.dateTimeOd.Value;
            dr["Dokonceni"] = this.doubleCalendarPanel1.dateTimeDo.Value;
            tabulka.Rows.Add(dr);
            return tabulka;
        }

        public bool PovolTisk()
        {
            // Printing is always allowed; there is no check here.
            return true;
        }

        /// <summary>
        /// Resets the start date to the variant's stored start date; does nothing when the element
        /// was not a variant.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (this.iVar != null)
            {
                this.doubleCalendarPanel1.dateTimeOd.Value = (DateTime)this.iVar.VratVlastnost("zahajeni");
            }
        }

        /// <summary>
        /// Resets the end date to the variant's stored end date; does nothing when iVar is null.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (this.iVar != null)
            {
                this.doubleCalendarPanel1.dateTimeDo.Value = (DateTime)this.iVar.VratVlastnost("dokonceni");
            }
        }

        #endregion


        private void chbCeny_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps chbVMene enabled only while chbCeny is checked. Its checked state is not
            // cleared, so DejParametry can still report VMene true with Ceny false.
            this.chbVMene.Enabled = this.chbCeny.Checked;
        }

        public string TextChyby
        {
            // Returns a fixed key regardless of state.
            get { return "err"; }
        }

        
    }
}
