/*
 * A settings panel for printing a report list: it fills a combo box with languages from the server
 * and, on request, packs the user's choices into a one-row DataTable. Both constructors run INIT
 * first. The three-argument constructor then shows or hides the technical-spec and attribute check
 * boxes depending on the report id. When tiskSeznamAgregaci is true, a pair of radio buttons picks
 * between the first two entries of vstupni_param. Three change handlers keep a red info label in
 * step with those choices, and DejParametry reads the final state of the controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using AspeServer.Interface;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// vstupni_param     - vstupní parametry pro tisk seznamu (lze použít libovolně)
	/// _parametr         - id sestavy s daty 
	/// tiskSeznamAgregaci- z tříd FrmParametr_2 a FrmParametr_4 musí být vstupní hodnota konverzí z(Cislo == 2)
    /// </summary>
    public class ucSeznamyDatovek : UserControl, IParametrySestavy
	{
        private ComboBox comboBox1;
        private Label label1;
        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox1;
        private TextBoxs.AspeRadioButton rbDatovka;
        private TextBoxs.AspeRadioButton rbUzelAgr;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Runs for every instance, before any constructor body. NaplnJazyky and DejParametry both
        /// read its first table through the columns "nazev", "id" and "kod".
        /// </summary>
        private System.Data.DataSet ds = AspeClient.Tools.SdileneObjekty.AspeServer.SeznamJazyku();
        private object[] param;

        private TextBoxs.AspeCheckBox cbTiskDoplnPodpis;
        private TextBoxs.AspeCheckBox cbTiskTechSpec;
        private TextBoxs.AspeCheckBox cbTiskAtributu;
        private Expander.AspePanel groupBox2;
        private Label info_label;

        private Label cisloSestavy;

        /// <summary>
        /// When true, DejParametry casts param[0] and param[1] to int and param[2] and param[3] to
        /// string, so vstupni_param must have that shape.
        /// </summary>
        bool tiskSeznamAgregaci=false;
        public UserControl DoPanelu { get { return this; } }
        private IPrvek prvek;

        #region INIT
        /// <summary>
        /// _parametr             - id sestavy s daty 
        /// tiskSeznamAgregaci    - z tříd FrmParametr_2 a FrmParametr_4 musí být vstupní hodnota konverzí z(Cislo == 2)
        /// </summary>
        private void INIT(bool tiskSeznamAgregaci, object[] vstupni_param)
        {
            // Must come first, because every control field stays null until the designer code
            // creates it.
            InitializeComponent();

            //naplnit seznam jazyků po vytvoření
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // in runtime mode
                NaplnJazyky();
            }
            this.tiskSeznamAgregaci = tiskSeznamAgregaci;
            this.param = vstupni_param;
         


            if (!tiskSeznamAgregaci)
            {


                groupBox1.Visible = false;
                groupBox1.Enabled = false;

                this.cbTiskDoplnPodpis.Visible = false;
                this.cbTiskDoplnPodpis.Enabled = false;
            }
            else
            {
                groupBox1.Enabled = true;
                groupBox1.Visible = true;

                this.cbTiskDoplnPodpis.Visible = true;
                this.cbTiskDoplnPodpis.Enabled = true;
                // The radio choice is locked only for a four-element array whose second entry is
                // the int 0. In that case rbUzelAgr is disabled and rbDatovka is forced on, so
                // DejParametry then always takes param[0].
                if (param != null && param.Length == 4)
                    if (param[1] is int)
                        if ((int)param[1] == 0)
                        {
                            rbUzelAgr.Enabled = false;
                            rbDatovka.Checked = true;
                        }

                
            }
        }
        #endregion
        public ucSeznamyDatovek(bool tiskSeznamAgregaci, object[] vstupni_param)
        {
            INIT(tiskSeznamAgregaci, vstupni_param);
            
        }
        public Control GetOptionalTab()
        {

            return null;
        }
        /// <summary>
        /// Builds the same panel as the two-argument constructor and also shows _parametr in
        /// cisloSestavy. Only the exact string "5.6" reveals the check-box group.
        /// </summary>
        public ucSeznamyDatovek(bool tiskSeznamAgregaci, object[] vstupni_param,String _parametr ) 
        {
            INIT(tiskSeznamAgregaci, vstupni_param);

            if (_parametr == "5.6")
            {
                cbTiskTechSpec.Visible = true;
                cbTiskAtributu.Visible = true;
                cbTiskAtributu.Enabled = true;
                groupBox2.Visible = true;
                groupBox2.Enabled = true;


                // InitializeComponent checks rbDatovka, and the radio buttons share groupBox1, so
                // at this point rbUzelAgr is normally unchecked. The else branch therefore
                // disables and clears cbTiskTechSpec.
                if (rbUzelAgr.Checked)
                {
                    cbTiskTechSpec.Enabled = true;
                }
                else
                {
                    cbTiskTechSpec.Enabled = false;
                    cbTiskTechSpec.Checked = false;
                }



                // Uses the same condition as the three change handlers below: the label shows only
                // while rbDatovka is on and at least one of the two boxes is ticked. The
                // non-short-circuit & gives the same result as && here.
                if ((rbDatovka.Checked) &
                   (cbTiskAtributu.Checked || cbTiskTechSpec.Checked))
                {

                    info_label.Visible = true;
                    info_label.Enabled = true;
                }
                else
                {
                    info_label.Visible = false;
                    info_label.Enabled = false;


                }


            }
            else
            {
                // With these boxes disabled, DejParametry reports "false" for both flags whatever
                // their Checked state.
                cbTiskTechSpec.Visible = false;
                cbTiskTechSpec.Enabled = false;
                cbTiskAtributu.Visible = false;
                cbTiskAtributu.Enabled = false;
                groupBox2.Visible = false;
                groupBox2.Enabled = false;
                info_label.Visible = false;
                info_label.Enabled = false;

            }
            cisloSestavy.Text = _parametr;


        }
        public IPrvek VratPrvek { get { return prvek; } }
        /// <summary>
        /// Do comboBoxu 'seznam jazyků' naplní jazyky, které se používají v Aspe
        /// </summary>
        private void NaplnJazyky()
        {
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {

                comboBox1.Items.Add(ds.Tables[0].Rows[i]["nazev"].ToString());

                // Compares only the first two characters of the current culture name with the row
                // id. For example, culture "cs-CZ" matches an id starting with "cs". The matching
                // name is written into the combo's text area.
                if (string.Compare(System.Windows.Forms.Application.CurrentCulture.Name, 0, ds.Tables[0].Rows[i]["id"].ToString(), 0, 2) == 0)
                {
                    comboBox1.SelectedText = ds.Tables[0].Rows[i]["nazev"].ToString();
                };

            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }//Dispose
        /// <summary>
        /// pokud je možnost 'tisk seznamu za uzel-agregaci' DataTabulka bude obsahovat kromě výběru jazyka ještě další informace 
        /// </summary>
        public DataTable DejParametry()
        {
            // The first three columns are always present. The other five are added only in
            // aggregation mode, so callers must not read them otherwise.
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("Jazyk_kod", typeof(int));
            dt.Columns.Add("TiskTechSpec", typeof(string));
            dt.Columns.Add("TiskAtributu", typeof(string));
            if (tiskSeznamAgregaci)
            {
                dt.Columns.Add("kod_uzlu", typeof(int));
                dt.Columns.Add("tisk_za_uzel", typeof(int));
                dt.Columns.Add("datofka", typeof(String));
                dt.Columns.Add("uzel", typeof(String));

                dt.Columns.Add("tisk_dopln_podpis", typeof(string));
            }


            DataRow nr = dt.NewRow();

            // SelectAll makes SelectedText return the whole text typed or preset in the combo, not
            // just a highlighted part.
            this.comboBox1.SelectAll();
            string kod_jazyka = this.comboBox1.SelectedText;
            int kod = 0;

           
            // Looks up the language code by exact name match. If nothing matches, kod stays 0. If
            // names repeat, the last matching row wins. The unboxing cast requires the "kod"
            // column to hold int values.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (ds.Tables[0].Rows[i]["nazev"].ToString() == kod_jazyka)
                {
                    kod = (int)ds.Tables[0].Rows[i]["kod"];

                }

            }
            nr["Jazyk_kod"] = kod;
            if (tiskSeznamAgregaci)
            {
                // Example: param {17, 42, "A", "B"} with rbDatovka checked gives kod_uzlu 17 and
                // tisk_za_uzel 0. With rbUzelAgr checked it gives 42 and 1.
                nr["kod_uzlu"] = (rbDatovka.Checked ? (int)param[0] : (int)param[1]);
                nr["tisk_za_uzel"] = rbDatovka.Checked ? 0 : 1;
                nr["datofka"] = (string)param[2];
                nr["uzel"] = (string)param[3];
                // The flags are stored as the strings "true"/"false". A tick counts only while its
                // box is enabled, so a box that is ticked but disabled reads as "false".
                nr["tisk_dopln_podpis"] = (cbTiskDoplnPodpis.Enabled && cbTiskDoplnPodpis.Checked) ? "true" : "false";
            }

            nr["TiskTechSpec"] = (this.cbTiskTechSpec.Enabled && this.cbTiskTechSpec.Checked) ? "true" : "false";
            nr["TiskAtributu"] = (this.cbTiskAtributu.Enabled && this.cbTiskAtributu.Checked) ? "true" : "false";

            dt.Rows.Add(nr);
            return dt;
        }

        /// <summary>
        /// Printing is never blocked by this panel.
        /// </summary>
        public bool PovolTisk()
        {
            return true;

        }

        #region TextChyby
        /// <summary>
        /// text, pokud neni zaskrtnuto ani jedno z nastaveni
        /// </summary>
        public String TextChyby
        {
            // Returns the same fixed string on every call.
            get { return "strNejsouParametry"; }
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSeznamyDatovek));
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbUzelAgr = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbDatovka = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cbTiskDoplnPodpis = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbTiskTechSpec = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbTiskAtributu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.info_label = new System.Windows.Forms.Label();
            this.cisloSestavy = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.rbUzelAgr);
            this.groupBox1.Controls.Add(this.rbDatovka);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.HeaderHeight = 24;
            this.groupBox1.HomeLocation = new System.Drawing.Point(12, 44);
            this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
            this.groupBox1.Name = "groupBox1";
            // 
            // rbUzelAgr
            // 
            resources.ApplyResources(this.rbUzelAgr, "rbUzelAgr");
            this.rbUzelAgr.Name = "rbUzelAgr";
            this.rbUzelAgr.CheckedChanged += new System.EventHandler(this.rbUzelAgr_CheckedChanged);

            // 
            // rbDatovka
            // 
            resources.ApplyResources(this.rbDatovka, "rbDatovka");
            this.rbDatovka.Checked = true;
            this.rbDatovka.Name = "rbDatovka";
            this.rbDatovka.TabStop = true;
            this.rbDatovka.CheckedChanged += new System.EventHandler(this.rb_Datovka);
            // 
            // cbTiskDoplnPodpis
            // 
            resources.ApplyResources(this.cbTiskDoplnPodpis, "cbTiskDoplnPodpis");
            this.cbTiskDoplnPodpis.Name = "cbTiskDoplnPodpis";
            // 
            // cbTiskTechSpec
            // 
            resources.ApplyResources(this.cbTiskTechSpec, "cbTiskTechSpec");
            this.cbTiskTechSpec.Name = "cbTiskTechSpec";
            this.cbTiskTechSpec.CheckStateChanged += new System.EventHandler(this.cb_TiskTechSpec_change);
            // 
            // cbTiskAtributu
            // 
            resources.ApplyResources(this.cbTiskAtributu, "cbTiskAtributu");
            this.cbTiskAtributu.Name = "cbTiskAtributu";
            this.cbTiskAtributu.CheckStateChanged += new System.EventHandler(this.cb_TiskAtrib_change);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.info_label);
            this.groupBox2.Controls.Add(this.cbTiskTechSpec);
            this.groupBox2.Controls.Add(this.cbTiskAtributu);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.HeaderHeight = 24;
            this.groupBox2.HomeLocation = new System.Drawing.Point(200, 44);
            this.groupBox2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
            this.groupBox2.Name = "groupBox2";
            // 
            // info_label
            // 
            this.info_label.BackColor = System.Drawing.SystemColors.Control;
            this.info_label.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.info_label, "info_label");
            this.info_label.Name = "info_label";
            this.info_label.Click += new System.EventHandler(this.info_label_Click);
            // 
            // cisloSestavy
            // 
            resources.ApplyResources(this.cisloSestavy, "cisloSestavy");
            this.cisloSestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cisloSestavy.Name = "cisloSestavy";
            // 
            // ucSeznamyDatovek
            // 
            this.Controls.Add(this.cisloSestavy);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cbTiskDoplnPodpis);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Name = "ucSeznamyDatovek";
            resources.ApplyResources(this, "$this");
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Shows the info label when attributes are ticked while rbDatovka is selected. The same
        /// condition appears in the constructor and the other two handlers, so a change to one must
        /// be copied to all four.
        /// </summary>
        private void cb_TiskAtrib_change(object sender, EventArgs e)
        {
            if ((rbDatovka.Checked) &
                    (cbTiskAtributu.Checked || cbTiskTechSpec.Checked))
            {

                info_label.Visible = true;
                info_label.Enabled = true;
            }
            else
            {
                info_label.Visible = false;
                info_label.Enabled = false;


            }
        }

        /// <summary>
        /// Repeats the info-label rule for changes to the technical-spec box.
        /// </summary>
        private void cb_TiskTechSpec_change(object sender, EventArgs e)
        {
            if ((rbDatovka.Checked) &
                    (cbTiskAtributu.Checked || cbTiskTechSpec.Checked))
            {

                info_label.Visible = true;
                info_label.Enabled = true;
            }
            else
            {
                info_label.Visible = false;
                info_label.Enabled = false;


            }
        }

        /// <summary>
        /// Fires on any change of rbDatovka, including when it is unchecked by selecting rbUzelAgr.
        /// This keeps the label in step with the radio choice.
        /// </summary>
        private void rb_Datovka(object sender, EventArgs e)
        {
            if ((rbDatovka.Checked) &
                    (cbTiskAtributu.Checked || cbTiskTechSpec.Checked))
            {

                info_label.Visible = true;
                info_label.Enabled = true;
            }
            else
            {
                info_label.Visible = false;
                info_label.Enabled = false;


            }
        }

        private void info_label_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only toggles Enabled and leaves any tick in place, unlike the constructor, which also
        /// clears it. The stale tick is ignored by DejParametry because it checks Enabled too.
        /// </summary>
        private void rbUzelAgr_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUzelAgr.Checked)
            {
                cbTiskTechSpec.Enabled = true;
            }
            else
            {
                cbTiskTechSpec.Enabled = false;
            }
        }
    }
}
