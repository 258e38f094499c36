/*
 * A WinForms user control that gathers print options for a budget report and hands them over as a
 * one-row DataTable. The constructor builds the controls. When the element is a wrapping object,
 * MyInit also reads the object type and two dates from it, then climbs to the variant root to load
 * the object tree. GetOptionalTab places the sorting panel and the date/time checkbox on a
 * separate optional tab. DejParametry reads the controls' states at the moment it is called. The
 * export checkbox calls the host set through NastavHlavni, so that host must be assigned before
 * the checkbox changes.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeSdilene;

namespace AspeClient.zalozkaParametry
{
    public class ucRozpocetSELDARO_f5 : UserControl, IParametrySestavy, IParamXLS
    {
        AspeCheckBox checkBox1;
        AspeCheckBox checkBox2;
        AspeCheckBox checkBox3;
        System.ComponentModel.Container components;
        AspeCheckBox checkBox4;
        SdileneCtrls.Expander.AspePanel asPanelTrideni;
        AspeRadioButton rbPorCislo;
        AspeRadioButton rbZnacka;
        AspeCheckBox chbTiskNavazujicich;
        AspeCheckBox chbDatumCas;
        SdileneCtrls.Expander.AspePanel groupBox2;
        /// <summary>
        /// Stays 0 unless MyInit reads a non-null value; any failure while reading it also leaves
        /// 0.
        /// </summary>
        int typ_objektu;
        AspeClient.zalozkaParametry.obecne.ucStromObjektu ucStromObjektu1;
        AspeCheckBox chbExport;
        AspeClient.SdileneCtrls.Expander.AspePanel dbNadpis;
        TextBox tbVolitelnyNazev;
        AspeRadioButton rBNazevVolitelny;
        AspeRadioButton rBNazevPuv;
        Label cislo_sestavy;
        AspeServer.Interface.IPrvek prvek;

        /// <summary>
        /// Assigned only through NastavHlavni; chbExport_CheckedChanged uses it directly.
        /// </summary>
        AspeClient.SdileneCtrls.IPArametryTiskXLS _hlavni;

        /* IParametrySestavy Members */
        public ArrayList GetCheckedObjects()
        {
            return ucStromObjektu1.GetCheckedObjects();
        }

        public Control GetOptionalTab()
        {
            AspeClient.ZalozkaVolitelne.Volitelne ctrl = new AspeClient.ZalozkaVolitelne.Volitelne();
            ctrl.pridejControl(asPanelTrideni, new Point(16 , 16));
            ctrl.pridejControl(chbDatumCas, new Point(188, 61));
            ctrl.label1.Location = new Point(188, 16);
            ctrl.comboBox1.Location = new Point(188, 33);
            return ctrl;
        }

        public ucRozpocetSELDARO_f5(AspeServer.Interface.IPrvek prvek)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            this.prvek = prvek;
            // Other element types keep the defaults: typ_objektu 0 and empty date strings.
            if (prvek.TypPrvku == AspeSdilene.Enums.TYP_UZLU.ObalovaciObjekt)
            {
                MyInit(prvek);
            }
            // Makes the text box state match the radio buttons from the start; rBNazevPuv begins
            // checked, so the custom name box begins read-only.
            tbVolitelnyNazev.ReadOnly = !rBNazevVolitelny.Checked;
        }
        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return this.prvek; }
        }

        /// <summary>
        /// Dates are kept as short-date strings in the current culture ("d" format), or stay empty
        /// when the property is null.
        /// </summary>
        string zhotovitel_dat = "";
        string vypracoval_dat = "";

        private void MyInit(AspeServer.Interface.IPrvek p)
        {
            try
            {
                DataSet tds = p.VratVlastnosti(new string[] { "typ_objektu" });
                // Skips the value when there is no row or it is DBNull; any exception in this
                // block sets the type to 0.
                if (tds.Tables[0].Rows.Count != 0 && tds.Tables[0].Rows[0]["typ_objektu"] != DBNull.Value)
                {
                    this.typ_objektu = Convert.ToInt32(tds.Tables[0].Rows[0]["typ_objektu"]);
                }
            }
            catch { this.typ_objektu = 0; }

            DataSet ds = p.VratVlastnosti(new string[] { "dat_zadani", "dat_nabidky" });
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                // dat_zadani fills vypracoval_dat and dat_nabidky fills zhotovitel_dat; both casts
                // expect DateTime values.
                if (ds.Tables[0].Rows[0]["dat_zadani"] != DBNull.Value) vypracoval_dat = ((DateTime)ds.Tables[0].Rows[0]["dat_zadani"]).ToString("d");
                if (ds.Tables[0].Rows[0]["dat_nabidky"] != DBNull.Value) zhotovitel_dat = ((DateTime)ds.Tables[0].Rows[0]["dat_nabidky"]).ToString("d");
            }


            // hledam kmen abych nasel parametry
            AspeServer.Interface.IPrvek pp = p;
            // Walks up through Parent until it reaches a node of type KmenVarianty, because the
            // report parameters are found on that node.
            while ((pp.TypPrvku != AspeSdilene.Enums.TYP_UZLU.KmenVarianty))
            {
                pp = pp.Parent;
            }
            // The object tree is loaded only when the node found is a variant, using its KodVety
            // through the IRstrom cast.
            if (pp is AspeServer.Interface.IVarianta)
            {
                this.ucStromObjektu1.MyInit(((pp as AspeServer.Interface.IVarianta) as AspeServer.Interface.IRstrom).KodVety);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            { if (components != null) { components.Dispose(); } }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRozpocetSELDARO_f5));
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelTrideni = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbPorCislo = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chbTiskNavazujicich = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbDatumCas = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chbExport = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dbNadpis = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.tbVolitelnyNazev = new System.Windows.Forms.TextBox();
            this.rBNazevVolitelny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBNazevPuv = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.ucStromObjektu1 = new AspeClient.zalozkaParametry.obecne.ucStromObjektu();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanelTrideni.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.dbNadpis.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Name = "checkBox4";
            // 
            // asPanelTrideni
            // 
            resources.ApplyResources(this.asPanelTrideni, "asPanelTrideni");
            this.asPanelTrideni.BackColor = System.Drawing.Color.White;
            this.asPanelTrideni.Controls.Add(this.rbZnacka);
            this.asPanelTrideni.Controls.Add(this.rbPorCislo);
            this.asPanelTrideni.HeaderHeight = 24;
            this.asPanelTrideni.HomeLocation = new System.Drawing.Point(114, 337);
            this.asPanelTrideni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelTrideni.Name = "asPanelTrideni";
            // 
            // rbZnacka
            // 
            resources.ApplyResources(this.rbZnacka, "rbZnacka");
            this.rbZnacka.Name = "rbZnacka";
            // 
            // rbPorCislo
            // 
            resources.ApplyResources(this.rbPorCislo, "rbPorCislo");
            this.rbPorCislo.Checked = true;
            this.rbPorCislo.Name = "rbPorCislo";
            this.rbPorCislo.TabStop = true;
            // 
            // chbTiskNavazujicich
            // 
            resources.ApplyResources(this.chbTiskNavazujicich, "chbTiskNavazujicich");
            this.chbTiskNavazujicich.Name = "chbTiskNavazujicich";
            // 
            // chbDatumCas
            // 
            resources.ApplyResources(this.chbDatumCas, "chbDatumCas");
            this.chbDatumCas.Name = "chbDatumCas";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.chbExport);
            this.groupBox2.Controls.Add(this.checkBox2);
            this.groupBox2.Controls.Add(this.checkBox3);
            this.groupBox2.Controls.Add(this.checkBox4);
            this.groupBox2.Controls.Add(this.checkBox1);
            this.groupBox2.Controls.Add(this.chbTiskNavazujicich);
            this.groupBox2.HeaderHeight = 24;
            this.groupBox2.HomeLocation = new System.Drawing.Point(14, 112);
            this.groupBox2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox2.Name = "groupBox2";
            // 
            // chbExport
            // 
            resources.ApplyResources(this.chbExport, "chbExport");
            this.chbExport.Name = "chbExport";
            this.chbExport.UseVisualStyleBackColor = true;
            this.chbExport.CheckedChanged += new System.EventHandler(this.chbExport_CheckedChanged);
            // 
            // dbNadpis
            // 
            resources.ApplyResources(this.dbNadpis, "dbNadpis");
            this.dbNadpis.BackColor = System.Drawing.Color.White;
            this.dbNadpis.Controls.Add(this.tbVolitelnyNazev);
            this.dbNadpis.Controls.Add(this.rBNazevVolitelny);
            this.dbNadpis.Controls.Add(this.rBNazevPuv);
            this.dbNadpis.HeaderHeight = 24;
            this.dbNadpis.HomeLocation = new System.Drawing.Point(14, 13);
            this.dbNadpis.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.dbNadpis.Name = "dbNadpis";
            // 
            // tbVolitelnyNazev
            // 
            resources.ApplyResources(this.tbVolitelnyNazev, "tbVolitelnyNazev");
            this.tbVolitelnyNazev.Name = "tbVolitelnyNazev";
            // 
            // rBNazevVolitelny
            // 
            resources.ApplyResources(this.rBNazevVolitelny, "rBNazevVolitelny");
            this.rBNazevVolitelny.Name = "rBNazevVolitelny";
            this.rBNazevVolitelny.UseVisualStyleBackColor = true;
            this.rBNazevVolitelny.CheckedChanged += new System.EventHandler(this.rBNazevVolitelny_CheckedChanged);
            // 
            // rBNazevPuv
            // 
            resources.ApplyResources(this.rBNazevPuv, "rBNazevPuv");
            this.rBNazevPuv.Checked = true;
            this.rBNazevPuv.Name = "rBNazevPuv";
            this.rBNazevPuv.TabStop = true;
            this.rBNazevPuv.UseVisualStyleBackColor = true;
            // 
            // ucStromObjektu1
            // 
            resources.ApplyResources(this.ucStromObjektu1, "ucStromObjektu1");
            this.ucStromObjektu1.Name = "ucStromObjektu1";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucRozpocetSELDARO_f5
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.dbNadpis);
            this.Controls.Add(this.ucStromObjektu1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.asPanelTrideni);
            this.Controls.Add(this.chbDatumCas);
            this.Name = "ucRozpocetSELDARO_f5";
            this.asPanelTrideni.ResumeLayout(false);
            this.asPanelTrideni.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.dbNadpis.ResumeLayout(false);
            this.dbNadpis.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        private DataTable NaplnTabulku()
        {
            // Most flags are stored as "true"/"false" strings, but ExportXLS and PuvNazev are real
            // bools and typ_objektu and trideni are ints.
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("vykaz", typeof(string));
            dt.Columns.Add("bez_cen", typeof(string));
            dt.Columns.Add("specifikace", typeof(string));
            dt.Columns.Add("typ_objektu", typeof(int));
            dt.Columns.Add("dopln_popis", typeof(string));
            dt.Columns.Add("trideni", typeof(int));
            dt.Columns.Add("navazujici", typeof(string));
            dt.Columns.Add("datum_cas", typeof(string));
            dt.Columns.Add("zhotovitel_dat", typeof(string));
            dt.Columns.Add("vypracoval_dat", typeof(string));
            dt.Columns.Add("ExportXLS", typeof(bool));
            dt.Columns.Add("PuvNazev", typeof(bool));
            dt.Columns.Add("Nazev", typeof(string));
            DataRow row;
            row = dt.NewRow();
            // The checkboxes do not map in declaration order: checkBox1 is bez_cen and checkBox2
            // is vykaz.
            row["bez_cen"] = checkBox1.Checked ? "true" : "false";
            row["vykaz"] = checkBox2.Checked ? "true" : "false";
            row["specifikace"] = checkBox3.Checked ? "true" : "false";
            row["typ_objektu"] = this.typ_objektu;
            row["dopln_popis"] = checkBox4.Checked ? "true" : "false";
            // 1 when rbPorCislo is checked, otherwise 2 (rbZnacka).
            row["trideni"] = rbPorCislo.Checked ? 1 : 2;
            row["navazujici"] = chbTiskNavazujicich.Checked ? "true" : "false";
            row["datum_cas"] = chbDatumCas.Checked ? "true" : "false";
            row["zhotovitel_dat"] = this.zhotovitel_dat;
            row["vypracoval_dat"] = this.vypracoval_dat;
            row["ExportXLS"] = chbExport.Checked;
            row["PuvNazev"] = rBNazevPuv.Checked;
            row["Nazev"] = tbVolitelnyNazev.Text;
            dt.Rows.Add(row);
            return dt;
        }

        public bool PovolTisk()
        {
            // Printing is always allowed, so TextChyby is never needed to block it.
            return true;
        }

        public string TextChyby
        {
            get { return "strNejsouParametry"; }
        }

        private void rBNazevVolitelny_CheckedChanged(object sender, EventArgs e)
        {
            // The custom name can be typed only while the custom-name option is selected.
            tbVolitelnyNazev.ReadOnly = !rBNazevVolitelny.Checked;
        }

        #region IParamXLS Members

        public bool NastavEnabledTisk
        {
            // The value is ignored.
            set { }
        }

        public SdileneCtrls.IPArametryTiskXLS NastavHlavni
        {
            set { _hlavni = value; }
        }

        #endregion

        private void chbExport_CheckedChanged(object sender, EventArgs e)
        {
            // Passes the negated state, so checking export switches the host's other output off,
            // and unchecking it switches that output back on.
            _hlavni.NastavEnabledVystupu(!chbExport.Checked);
        }
    }
}
