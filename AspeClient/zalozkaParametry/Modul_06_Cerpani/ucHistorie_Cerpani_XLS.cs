/*
 * Collects print parameters for one of three report variants exported to Excel and hands them to
 * the host as a one-row DataTable. The constructor builds the controls and, outside the designer,
 * sets the month pickers to the current month and loads the object tree for the element's KodVety.
 * Switching the report radio button enables, disables or hides the options that variant uses,
 * updates the report number label and tells _hlavni to disable output. PovolTisk reads the checked
 * tree objects into alObjekty. NaplnTabulku, reached through DejParametry, reuses that list while
 * copying the controls' state into the row.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

using Aspose.Cells;

using AspeServer;
using AspeServer.Interface;

using AspeClient;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.ZalozkaVolitelne;
using AspeClient.zalozkaParametry;

/// <summary>
/// VÝPIS HISTORIE ČERPÁNÍ
/// </summary>

using AspeClient.zalozkaParametry.obecne;

namespace AspeClient.zalozkaParametry.Modul_06_Cerpani
{
    /// <summary>
    /// The host should call PovolTisk before DejParametry, because DejParametry sends the object
    /// list that PovolTisk stored in alObjekty whenever that list is non-empty.
    /// </summary>
    public class ucHistorie_Cerpani_XLS : AspeBaseControl, IParametrySestavy, IParamXLS
    {
        #region Deklarace

        /// <summary>
        /// Set only through NastavHlavni. This control calls only NastavEnabledVystupu(false) on
        /// it, once for each report switch.
        /// </summary>
        private IPArametryTiskXLS _hlavni;
        private IPrvek prvek;

        /// <summary>
        /// Holds the Tag of the checked report button, 0 to 2. It selects the switch case and, plus
        /// one, gives the number shown in cislo_sestavy.
        /// </summary>
        int x_cislo_sestavy;
        private int typTisku;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Shared by PovolTisk and NaplnTabulku. It holds the tree's checked items from the most
        /// recent read, and each item is expected to be a NODEETAPA.
        /// </summary>
        ArrayList alObjekty = new ArrayList();

        #endregion Deklarace

        #region TISKNOUT

        /// <summary>
        /// MyInit runs only outside the designer, because it needs a real element that implements
        /// IVarianta and a live object tree.
        /// </summary>
        public ucHistorie_Cerpani_XLS(IPrvek _prvek)
        {
            // Must run before MyInit, because MyInit writes to the pickers and the tree that this
            // call creates.
            InitializeComponent();

            prvek = _prvek;

            // GetService returns null when the control is not sited in a designer host, which is
            // the case at run time.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit(prvek);
            }
        }



        ////////////////////
        //     VLASTNOSTI

        ///<summary>
        /// HLAVNI
        ///<summary> 
        public IPArametryTiskXLS NastavHlavni { set { _hlavni = value; } }

        ///<summary>
        /// GetOptionalTab
        ///<summary> 
        public Control GetOptionalTab()
        {
            // The sort panel is moved onto the optional tab. The combo box and label are shifted
            // right so they sit beside it.
            Volitelne volitelne = new Volitelne();
            volitelne.pridejControl(asPanelTridPolPod, new System.Drawing.Point(16, 16));
            volitelne.comboBox1.Location = new System.Drawing.Point(228, 33);
            volitelne.label1.Location = new System.Drawing.Point(228, 16);
            return volitelne;
        }


        ////////////////////
        #region IZalozkaParametry 

        ///<summary>
        /// VratPrvek
        ///<summary> 
        public IPrvek VratPrvek { get { return prvek; } }

        ///<summary>
        /// TextChyby
        ///<summary> 
        public string TextChyby { get { return "strNejsouParametry"; } }

        #endregion

        ///<summary>
        /// PovolTisk
        ///<summary> 
        public bool PovolTisk()
        {
            // The tree is re-read on every call, so unchecking all objects after an earlier print
            // leaves alObjekty empty and blocks printing for tags 0 and 2.
            alObjekty = ucStromObjektu1.GetCheckedObjects();
            // With no checked objects, printing is allowed only for the report whose object tree
            // is hidden (tag 1).
            return (alObjekty.Count > 0) || (rbZAporneCerpaniXLS.Checked == true);
        }

        ///<summary>
        /// DejParametry
        ///<summary> 
        public DataTable DejParametry()
        {
            // Each call builds a new table, so the host gets a snapshot of the controls as they
            // are at that moment.
            return NaplnTabulku();
        }
        #endregion TISKNOUT




        /// <summary>
        /// METODY
        /// </summary>

        ///<summary>
        /// MyInit
        ///<summary> 
        private void MyInit(IPrvek prvek)
        {
            // The designer stores these Tags as strings ("0", "1") and rbRekapCerpani keeps "2".
            // Convert.ToInt32 accepts either form, so the switch always receives 0, 1 or 2.
            rbHistorieCerpaniXLS.Tag = 0;
            rbZAporneCerpaniXLS.Tag = 1;

            //INICIALIZACE POLE
            this.dtpObdobiDo.box.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // Both pickers start on day 1 of the current month. With the period ticked and nothing
            // changed, the row gets RokOd equal to RokDo and MesicOd equal to MesicDo, a single
            // month.
            this.dtpObdobiOd.box.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // The pickers can be edited only while the period checkbox is ticked.
            // chBObdobi_CheckedChanged keeps them in step afterwards.
            dtpObdobiDo.box.ReadOnly = dtpObdobiOd.box.ReadOnly = !chBObdobiPXLS.Checked;



            //INICIALIZACE STROMU OBJEKTU
            var varianta = prvek as IVarianta;
            // The element passed in must implement IVarianta. Otherwise the cast yields null and
            // this line throws.
            int kodRadyVypoctu = varianta.KodVety;
            // The tree is loaded for the variant's KodVety, so the objects it offers depend on the
            // element given to the constructor.
            this.ucStromObjektu1.MyInit(kodRadyVypoctu);
        }

        ///<summary>
        /// NaplnTabulku
        ///<summary> 
        private DataTable NaplnTabulku()
        {
            // Exactly one row is built and returned, and the host reads every parameter from that
            // row.
            DataTable tabulka = new DataTable("Parametry");
            // Each column name is the key the printing module reads, so renaming one breaks that
            // lookup.
            tabulka.Columns.Add("Typ_sestavy", typeof(int)); // druhy sestaev
            tabulka.Columns.Add("Trideni", typeof(int)); // tifnuta popol a trid 
            tabulka.Columns.Add("Zvyraz_zapor_cerp", typeof(bool));
            // The whole int[] is stored as a single cell value, not spread over several rows.
            tabulka.Columns.Add("Seznam_vybranych_OBJEKTU", typeof(int[]));  // po ktery objekty budeme tisknout

            tabulka.Columns.Add("TiskObdobi", typeof(bool));
            tabulka.Columns.Add("RokOd", typeof(int));
            tabulka.Columns.Add("MesicOd", typeof(int));
            tabulka.Columns.Add("RokDo", typeof(int));
            tabulka.Columns.Add("MesicDo", typeof(int));

            tabulka.Columns.Add("VzhledTDI", typeof(bool));
            tabulka.Columns.Add("TiskObjCestu", typeof(bool));



            // The row is detached until Rows.Add at the end, so its cells can be assigned in any
            // order before then.
            DataRow drParametry = tabulka.NewRow();
            // This stays 0 only if no report button is checked. Otherwise it is 1, 2 or 3, one
            // higher than the button's Tag.
            drParametry["Typ_sestavy"] = 0;

            // Columns a branch does not set stay DBNull. VzhledTDI is filled only for type 1,
            // TiskObdobi and TiskObjCestu only for type 3, and the month range is never set for
            // type 2.
            if (rbHistorieCerpaniXLS.Checked == true)
            {
                drParametry["Typ_sestavy"] = 1;
                drParametry["VzhledTDI"] = chkBVzhledTDIXLSHC.Checked;

                if (chBObdobiPXLS.Checked == true)
                {
                    // Only year and month are passed, so the day in the pickers has no effect.
                    drParametry["RokOd"] = Convert.ToDateTime(dtpObdobiOd.box.Value).Year;
                    drParametry["MesicOd"] = Convert.ToDateTime(dtpObdobiOd.box.Value).Month;
                    drParametry["RokDo"] = Convert.ToDateTime(dtpObdobiDo.box.Value).Year;
                    drParametry["MesicDo"] = Convert.ToDateTime(dtpObdobiDo.box.Value).Month;
                
                }
                else
                {
                    // With the period unchecked, this wide fixed range from 1/1800 to 12/2220
                    // takes in every month. The printing module gets a range either way.
                    drParametry["RokOd"] = 1800;
                    drParametry["MesicOd"] = 1;
                    drParametry["RokDo"] = 2220;
                    drParametry["MesicDo"] = 12;

                }


            }

            // These are separate ifs, not else-ifs. The three buttons share asPaneltypSestavy, so
            // normally only one is checked, and the last matching branch decides Typ_sestavy.
            if (rbZAporneCerpaniXLS.Checked == true)
            {
                drParametry["Typ_sestavy"] = 2;
            }

            if (rbRekapCerpani.Checked == true)
            {
                drParametry["Typ_sestavy"] = 3;
                // Unlike type 1, type 3 also passes the checkbox state, so the row alone tells a
                // picked range apart from the fixed wide one.
                drParametry["TiskObdobi"] = chBObdobiPXLS.Checked;
                drParametry["TiskObjCestu"] = chBTiskCesty.Checked;


                // This uses the same period handling as the type 1 branch, so a change to one must
                // be mirrored in the other.
                if (chBObdobiPXLS.Checked == true)
                {
                    drParametry["RokOd"] = Convert.ToDateTime(dtpObdobiOd.box.Value).Year;
                    drParametry["MesicOd"] = Convert.ToDateTime(dtpObdobiOd.box.Value).Month;
                    drParametry["RokDo"] = Convert.ToDateTime(dtpObdobiDo.box.Value).Year;
                    drParametry["MesicDo"] = Convert.ToDateTime(dtpObdobiDo.box.Value).Month;
              
                }
                else
                {
                    drParametry["RokOd"] = 1800;
                    drParametry["MesicOd"] = 1;
                    drParametry["RokDo"] = 2220;
                    drParametry["MesicDo"] = 12;

                }
            }
            



            // Written for every type. For tag 2 the checkbox is disabled, but its last Checked
            // state is still passed.
            drParametry["Zvyraz_zapor_cerp"] = chB_zaporna_cerpaniZv.Checked;
            // If neither sort button is checked, Trideni stays DBNull. The designer checks
            // rB_TriditDleZnackyHSX by default.
            if (rB_TriditDleZnackyHSX.Checked == true)
            {
                drParametry["Trideni"] = 0;
            }
            // Trideni is written even for tag 2, where asPanelTridPolPod is disabled, so the last
            // sort choice still reaches the row.
            if (rB_TriditDlePoradCislaHSXL.Checked == true)
            {
                drParametry["Trideni"] = 1;
            }

            // This reuses the list that PovolTisk read. The tree is re-read only when that list is
            // missing or empty, so it may be empty for type 2.
            if ((alObjekty == null) || (alObjekty.Count <= 0))
            {
                alObjekty = ucStromObjektu1.GetCheckedObjects();
            }
            // The array length equals the list count, so i never goes past its bounds.
            int[] seznamObjektu = new int[alObjekty.Count];
            int i = 0;
            // Every checked item must be a NODEETAPA, or the foreach cast throws
            // InvalidCastException.
            foreach (NODEETAPA var in alObjekty)
            {
                // Only each node's Kod is passed, and the nodes themselves stay in alObjekty.
                seznamObjektu[i] = var.Kod;
                i++;
            }
            // The codes keep the tree's checked order, and an empty selection gives a zero-length
            // array, not null.
            drParametry["Seznam_vybranych_OBJEKTU"] = seznamObjektu;

            tabulka.Rows.Add(drParametry);

            return tabulka;
        }

        ///<summary>
        /// radioButton_CheckedChanged
        ///<summary> 
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button being unchecked and the one being checked.
            // Acting only on the checked one makes the panel update once per switch.
            if ((sender as RadioButton).Checked)
            {
                // _hlavni must be set through NastavHlavni before the user switches report type.
                // The designer sets rbHistorieCerpaniXLS.Checked before it attaches this handler,
                // so the handler does not fire during InitializeComponent.
                _hlavni.NastavEnabledVystupu(false);
                // The result runs 1..3 and matches the Typ_sestavy value that NaplnTabulku writes
                // for the same button.
                typTisku = Convert.ToInt32((sender as RadioButton).Tag) + 1;
              
                // Everything report-specific is first disabled or hidden, and each case re-enables
                // only what it uses. A new control must be reset here, or it keeps the state from
                // the previous report.
                chB_zaporna_cerpaniZv.Enabled = false;
                // The tree is hidden and disabled here. Only cases 0 and 2 show it again, so tag 1
                // prints without an object tree.
                this.ucStromObjektu1.Enabled = false;
                this.ucStromObjektu1.Visible = false;
                
                x_cislo_sestavy = Convert.ToInt32((sender as RadioButton).Tag);
                // Shown again only in case 2, which matches type 3, the only report that writes
                // TiskObjCestu.
                chBTiskCesty.Visible = false;

                // A Tag outside 0 to 2 matches no case. That leaves the reset state: tree hidden,
                // highlight checkbox disabled and the label unchanged.
                switch (x_cislo_sestavy)
                {
                    // pObdobi, chkBVzhledTDIXLSHC and asPanelTridPolPod are not reset above, so
                    // every case must set all three explicitly.
                    case 0:
                        chB_zaporna_cerpaniZv.Enabled = true;
                        this.ucStromObjektu1.Visible = true;
                        this.ucStromObjektu1.Enabled = true;
                        pObdobi.Enabled = true;
                        chkBVzhledTDIXLSHC.Enabled = true;
                        asPanelTridPolPod.Enabled = true;
			            Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 1:
                        chB_zaporna_cerpaniZv.Enabled = true;
                        // The period panel is disabled because the type 2 branch of NaplnTabulku
                        // writes no month range.
                        pObdobi.Enabled = false;
                        chkBVzhledTDIXLSHC.Enabled = false;
                        asPanelTridPolPod.Enabled = true;
			            Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 2: // RekapCerpani
                        chB_zaporna_cerpaniZv.Enabled = false;
                        this.ucStromObjektu1.Visible = true;
                        this.ucStromObjektu1.Enabled = true;
                        chkBVzhledTDIXLSHC.Enabled = false;
                        pObdobi.Enabled = true;
                        asPanelTridPolPod.Enabled = false;
			            Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        chBTiskCesty.Visible = true;
                        break;
                }
            }
        }

        ///<summary>
        /// Zobrazeni_cisla_Sestavy
        ///<summary> 
        private void Zobrazeni_cisla_Sestavy(int cislo)
        {
            // Tag 0 is shown as "6.12.1", tag 2 as "6.12.3".
            cislo = cislo + 1;
            this.cislo_sestavy.Text = "6.12." + cislo.ToString();
        }

        ///<summary>
        /// chBObdobi_CheckedChanged
        ///<summary> 
        private void chBObdobi_CheckedChanged(object sender, EventArgs e)
        {
            dtpObdobiDo.box.ReadOnly = dtpObdobiOd.box.ReadOnly = !chBObdobiPXLS.Checked;
        }

        ///<summary>
        /// Dispose
        ///<summary> 
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing from code and it is non-null.
            // base.Dispose then releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }





        #region Kód vygenerovaný pomocí Návrháře komponent

        // <summary> 
        // Metoda vyžadovaná pro podporu návrháře - neupravovat 
        // obsah této metody v editoru kódu.
        // </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucHistorie_Cerpani_XLS));
			this.cislo_sestavy = new System.Windows.Forms.Label();
			this.asPaneltypSestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rbRekapCerpani = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbZAporneCerpaniXLS = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbHistorieCerpaniXLS = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.chB_zaporna_cerpaniZv = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.asPanelTridPolPod = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rB_TriditDlePoradCislaHSXL = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rB_TriditDleZnackyHSX = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.pObdobi = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.label2 = new System.Windows.Forms.Label();
			this.dtpObdobiDo = new AspeClient.SdileneCtrls.MesicRokKalendar.MonthPicker2();
			this.label1 = new System.Windows.Forms.Label();
			this.dtpObdobiOd = new AspeClient.SdileneCtrls.MesicRokKalendar.MonthPicker2();
			this.chBObdobiPXLS = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chkBVzhledTDIXLSHC = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.ucStromObjektu1 = new AspeClient.zalozkaParametry.obecne.ucStromObjektuNew();
			this.chBTiskCesty = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.asPaneltypSestavy.SuspendLayout();
			this.asPanelTridPolPod.SuspendLayout();
			this.pObdobi.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// cislo_sestavy
			// 
			resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
			this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.cislo_sestavy.Name = "cislo_sestavy";
			this.helpProvider.SetShowHelp(this.cislo_sestavy, ((bool)(resources.GetObject("cislo_sestavy.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cislo_sestavy, resources.GetString("cislo_sestavy.ToolTipTitle"));
			// 
			// asPaneltypSestavy
			// 
			this.asPaneltypSestavy.BackColor = System.Drawing.Color.White;
			this.asPaneltypSestavy.Controls.Add(this.rbRekapCerpani);
			this.asPaneltypSestavy.Controls.Add(this.rbZAporneCerpaniXLS);
			this.asPaneltypSestavy.Controls.Add(this.rbHistorieCerpaniXLS);
			resources.ApplyResources(this.asPaneltypSestavy, "asPaneltypSestavy");
			this.asPaneltypSestavy.HeaderHeight = 24;
			this.asPaneltypSestavy.HomeLocation = new System.Drawing.Point(12, 12);
			this.asPaneltypSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.asPaneltypSestavy.Name = "asPaneltypSestavy";
			this.helpProvider.SetShowHelp(this.asPaneltypSestavy, ((bool)(resources.GetObject("asPaneltypSestavy.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.asPaneltypSestavy, resources.GetString("asPaneltypSestavy.ToolTipTitle"));
			// 
			// rbRekapCerpani
			// 
			resources.ApplyResources(this.rbRekapCerpani, "rbRekapCerpani");
			this.rbRekapCerpani.Name = "rbRekapCerpani";
			this.helpProvider.SetShowHelp(this.rbRekapCerpani, ((bool)(resources.GetObject("rbRekapCerpani.ShowHelp"))));
			this.rbRekapCerpani.Tag = "2";
			this.toolTip.SetToolTipTitle(this.rbRekapCerpani, resources.GetString("rbRekapCerpani.ToolTipTitle"));
			this.rbRekapCerpani.UseVisualStyleBackColor = true;
			this.rbRekapCerpani.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// rbZAporneCerpaniXLS
			// 
			resources.ApplyResources(this.rbZAporneCerpaniXLS, "rbZAporneCerpaniXLS");
			this.rbZAporneCerpaniXLS.Name = "rbZAporneCerpaniXLS";
			this.helpProvider.SetShowHelp(this.rbZAporneCerpaniXLS, ((bool)(resources.GetObject("rbZAporneCerpaniXLS.ShowHelp"))));
			this.rbZAporneCerpaniXLS.Tag = "1";
			this.toolTip.SetToolTipTitle(this.rbZAporneCerpaniXLS, resources.GetString("rbZAporneCerpaniXLS.ToolTipTitle"));
			this.rbZAporneCerpaniXLS.UseVisualStyleBackColor = true;
			this.rbZAporneCerpaniXLS.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// rbHistorieCerpaniXLS
			// 
			resources.ApplyResources(this.rbHistorieCerpaniXLS, "rbHistorieCerpaniXLS");
			this.rbHistorieCerpaniXLS.Checked = true;
			this.rbHistorieCerpaniXLS.Name = "rbHistorieCerpaniXLS";
			this.helpProvider.SetShowHelp(this.rbHistorieCerpaniXLS, ((bool)(resources.GetObject("rbHistorieCerpaniXLS.ShowHelp"))));
			this.rbHistorieCerpaniXLS.TabStop = true;
			this.rbHistorieCerpaniXLS.Tag = "0";
			this.toolTip.SetToolTipTitle(this.rbHistorieCerpaniXLS, resources.GetString("rbHistorieCerpaniXLS.ToolTipTitle"));
			this.rbHistorieCerpaniXLS.UseVisualStyleBackColor = true;
			this.rbHistorieCerpaniXLS.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// chB_zaporna_cerpaniZv
			// 
			resources.ApplyResources(this.chB_zaporna_cerpaniZv, "chB_zaporna_cerpaniZv");
			this.chB_zaporna_cerpaniZv.Name = "chB_zaporna_cerpaniZv";
			this.helpProvider.SetShowHelp(this.chB_zaporna_cerpaniZv, ((bool)(resources.GetObject("chB_zaporna_cerpaniZv.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chB_zaporna_cerpaniZv, resources.GetString("chB_zaporna_cerpaniZv.ToolTipTitle"));
			this.chB_zaporna_cerpaniZv.UseVisualStyleBackColor = true;
			// 
			// asPanelTridPolPod
			// 
			this.asPanelTridPolPod.BackColor = System.Drawing.Color.White;
			this.asPanelTridPolPod.Controls.Add(this.rB_TriditDlePoradCislaHSXL);
			this.asPanelTridPolPod.Controls.Add(this.rB_TriditDleZnackyHSX);
			resources.ApplyResources(this.asPanelTridPolPod, "asPanelTridPolPod");
			this.asPanelTridPolPod.HeaderHeight = 24;
			this.asPanelTridPolPod.HomeLocation = new System.Drawing.Point(563, 218);
			this.asPanelTridPolPod.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.asPanelTridPolPod.Name = "asPanelTridPolPod";
			this.helpProvider.SetShowHelp(this.asPanelTridPolPod, ((bool)(resources.GetObject("asPanelTridPolPod.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.asPanelTridPolPod, resources.GetString("asPanelTridPolPod.ToolTipTitle"));
			// 
			// rB_TriditDlePoradCislaHSXL
			// 
			resources.ApplyResources(this.rB_TriditDlePoradCislaHSXL, "rB_TriditDlePoradCislaHSXL");
			this.rB_TriditDlePoradCislaHSXL.Name = "rB_TriditDlePoradCislaHSXL";
			this.helpProvider.SetShowHelp(this.rB_TriditDlePoradCislaHSXL, ((bool)(resources.GetObject("rB_TriditDlePoradCislaHSXL.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.rB_TriditDlePoradCislaHSXL, resources.GetString("rB_TriditDlePoradCislaHSXL.ToolTipTitle"));
			// 
			// rB_TriditDleZnackyHSX
			// 
			resources.ApplyResources(this.rB_TriditDleZnackyHSX, "rB_TriditDleZnackyHSX");
			this.rB_TriditDleZnackyHSX.Checked = true;
			this.rB_TriditDleZnackyHSX.Name = "rB_TriditDleZnackyHSX";
			this.helpProvider.SetShowHelp(this.rB_TriditDleZnackyHSX, ((bool)(resources.GetObject("rB_TriditDleZnackyHSX.ShowHelp"))));
			this.rB_TriditDleZnackyHSX.TabStop = true;
			this.toolTip.SetToolTipTitle(this.rB_TriditDleZnackyHSX, resources.GetString("rB_TriditDleZnackyHSX.ToolTipTitle"));
			// 
			// pObdobi
			// 
			this.pObdobi.BackColor = System.Drawing.Color.White;
			this.pObdobi.Controls.Add(this.label2);
			this.pObdobi.Controls.Add(this.dtpObdobiDo);
			this.pObdobi.Controls.Add(this.label1);
			this.pObdobi.Controls.Add(this.dtpObdobiOd);
			this.pObdobi.Controls.Add(this.chBObdobiPXLS);
			resources.ApplyResources(this.pObdobi, "pObdobi");
			this.pObdobi.HeaderHeight = 24;
			this.pObdobi.HomeLocation = new System.Drawing.Point(304, 12);
			this.pObdobi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.pObdobi.Name = "pObdobi";
			this.helpProvider.SetShowHelp(this.pObdobi, ((bool)(resources.GetObject("pObdobi.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.pObdobi, resources.GetString("pObdobi.ToolTipTitle"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
			// 
			// dtpObdobiDo
			// 
			this.dtpObdobiDo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			resources.ApplyResources(this.dtpObdobiDo, "dtpObdobiDo");
			this.dtpObdobiDo.Name = "dtpObdobiDo";
			this.helpProvider.SetShowHelp(this.dtpObdobiDo, ((bool)(resources.GetObject("dtpObdobiDo.ShowHelp"))));
			this.dtpObdobiDo.Tag = "";
			this.toolTip.SetToolTipTitle(this.dtpObdobiDo, resources.GetString("dtpObdobiDo.ToolTipTitle"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// dtpObdobiOd
			// 
			this.dtpObdobiOd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			resources.ApplyResources(this.dtpObdobiOd, "dtpObdobiOd");
			this.dtpObdobiOd.Name = "dtpObdobiOd";
			this.helpProvider.SetShowHelp(this.dtpObdobiOd, ((bool)(resources.GetObject("dtpObdobiOd.ShowHelp"))));
			this.dtpObdobiOd.Tag = "";
			this.toolTip.SetToolTipTitle(this.dtpObdobiOd, resources.GetString("dtpObdobiOd.ToolTipTitle"));
			// 
			// chBObdobiPXLS
			// 
			resources.ApplyResources(this.chBObdobiPXLS, "chBObdobiPXLS");
			this.chBObdobiPXLS.Name = "chBObdobiPXLS";
			this.helpProvider.SetShowHelp(this.chBObdobiPXLS, ((bool)(resources.GetObject("chBObdobiPXLS.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBObdobiPXLS, resources.GetString("chBObdobiPXLS.ToolTipTitle"));
			this.chBObdobiPXLS.UseVisualStyleBackColor = true;
			this.chBObdobiPXLS.CheckedChanged += new System.EventHandler(this.chBObdobi_CheckedChanged);
			// 
			// chkBVzhledTDIXLSHC
			// 
			resources.ApplyResources(this.chkBVzhledTDIXLSHC, "chkBVzhledTDIXLSHC");
			this.chkBVzhledTDIXLSHC.Name = "chkBVzhledTDIXLSHC";
			this.helpProvider.SetShowHelp(this.chkBVzhledTDIXLSHC, ((bool)(resources.GetObject("chkBVzhledTDIXLSHC.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chkBVzhledTDIXLSHC, resources.GetString("chkBVzhledTDIXLSHC.ToolTipTitle"));
			this.chkBVzhledTDIXLSHC.UseVisualStyleBackColor = true;
			// 
			// ucStromObjektu1
			// 
			resources.ApplyResources(this.ucStromObjektu1, "ucStromObjektu1");
			this.ucStromObjektu1.Name = "ucStromObjektu1";
			this.helpProvider.SetShowHelp(this.ucStromObjektu1, ((bool)(resources.GetObject("ucStromObjektu1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucStromObjektu1, resources.GetString("ucStromObjektu1.ToolTipTitle"));
			// 
			// chBTiskCesty
			// 
			resources.ApplyResources(this.chBTiskCesty, "chBTiskCesty");
			this.chBTiskCesty.Name = "chBTiskCesty";
			this.toolTip.SetToolTipTitle(this.chBTiskCesty, resources.GetString("chBTiskCesty.ToolTipTitle"));
			// 
			// ucHistorie_Cerpani_XLS
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chBTiskCesty);
			this.Controls.Add(this.chkBVzhledTDIXLSHC);
			this.Controls.Add(this.pObdobi);
			this.Controls.Add(this.asPanelTridPolPod);
			this.Controls.Add(this.ucStromObjektu1);
			this.Controls.Add(this.chB_zaporna_cerpaniZv);
			this.Controls.Add(this.asPaneltypSestavy);
			this.Controls.Add(this.cislo_sestavy);
			this.Name = "ucHistorie_Cerpani_XLS";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.asPaneltypSestavy.ResumeLayout(false);
			this.asPaneltypSestavy.PerformLayout();
			this.asPanelTridPolPod.ResumeLayout(false);
			this.asPanelTridPolPod.PerformLayout();
			this.pObdobi.ResumeLayout(false);
			this.pObdobi.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label cislo_sestavy;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPaneltypSestavy;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbZAporneCerpaniXLS;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbHistorieCerpaniXLS;
        private SdileneCtrls.TextBoxs.AspeCheckBox chB_zaporna_cerpaniZv;
        private zalozkaParametry.obecne.ucStromObjektuNew ucStromObjektu1;
        /// <summary>
        /// GetOptionalTab places this panel on another container, but the report handler still
        /// enables or disables it through this field.
        /// </summary>
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTridPolPod;
        private SdileneCtrls.TextBoxs.AspeRadioButton rB_TriditDlePoradCislaHSXL;
        private SdileneCtrls.TextBoxs.AspeRadioButton rB_TriditDleZnackyHSX;
        private AspeClient.SdileneCtrls.Expander.AspePanel pObdobi;
        /// <summary>
        /// Its Checked state decides whether the pickers are editable and whether NaplnTabulku uses
        /// their values or the fixed range.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeCheckBox chBObdobiPXLS;
        private System.Windows.Forms.Label label2;
        private SdileneCtrls.MesicRokKalendar.MonthPicker2 dtpObdobiDo;
        private System.Windows.Forms.Label label1;
        private SdileneCtrls.MesicRokKalendar.MonthPicker2 dtpObdobiOd;
        private SdileneCtrls.TextBoxs.AspeCheckBox chkBVzhledTDIXLSHC;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbRekapCerpani;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBTiskCesty;



    }
}
