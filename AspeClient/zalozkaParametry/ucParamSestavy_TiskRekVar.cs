/*
 * Collects the print options for a variant's recap report in a WinForms user control and returns
 * them as a one-row DataTable for the report engine. The constructor climbs from the given element
 * to its variant, reads three flags from it, fills the level combo and applies the enable rules
 * for the default recap. CheckedChanged handlers keep the options consistent. The recap-type
 * handler first re-enables every option and then disables what the chosen type forbids. The
 * Excel-export handler moves the recap choice away from types that forbid export and adds its own
 * restrictions. DejParametry reads whatever state the controls hold at call time. Kod_OBJ_OS turns
 * the combo's selected index into a level code, so its order must match the combo items.
 */
using AspeClient.SdileneCtrls.TextBoxs;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Nový vzhled pro nabídku volby parametrů srovnávací sostavy
    /// </summary>
    public class ucParamSestavy_TiskRekVar : System.Windows.Forms.UserControl, SdileneCtrls.IParametrySestavy, SdileneCtrls.IParametrySestavyNastaveni
    {
        /// <summary>
        /// Five recap radio buttons share asPanelRekapitulace: rb_PoObjektech, rb_PoRozpoctech,
        /// rButtonSes3, rBVicePraceMenePrace and rbFinanocvaniCEF. NaplnTabulku maps them to
        /// Typ_sestavy 1 to 5.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rb_PoObjektech;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelRekapitulace;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chB_ZaokrouhlitNaCelouMenou;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chB_TiskVmene;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chB_TiskKlauzuleTORLADOR;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rb_PoRozpoctech;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chB_ObjektovaCesta;
        /// <summary>
        /// asPanelCeny holds four price options: cost, selling, cost with margin and selling, and
        /// percent. Because they share one panel, picking one clears the others, and the designer
        /// preselects selling price.
        /// </summary>
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelCeny;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rb_NakladovaCena;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rb_OdbytovaCena;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rb_NC_marze_OC;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chB_TiskDPH;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chB_TiskBezCen;
        private System.Windows.Forms.Label label1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chB_TiskDatumAcas;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chB_RozdelitNa_SO_PS;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chB_ExportDoExcelu;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_OBJ_Skladba;
        /// <summary>
        /// Holds the four calculation levels added by Napln_CB_Objekty. Its selected index is
        /// looked up in Kod_OBJ_OS.
        /// </summary>
        private System.Windows.Forms.ComboBox CB_OBJ;
        private System.ComponentModel.Container components = null;

        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbTiskOBJAbecedne;
        /// <summary>
        /// Holds boxed level codes 1, 2, 3 and 99, appended once in Napln_CB_Objekty. NaplnTabulku
        /// therefore converts the entry with Convert.ToInt32.
        /// </summary>
        private System.Collections.ArrayList Kod_OBJ_OS = new System.Collections.ArrayList();
        /// <summary>
        /// Red label that shows the recap number "3.1.n" for the current recap type.
        /// Zobrazeni_cisla_Sestavy sets it.
        /// </summary>
        private System.Windows.Forms.Label cislo_sestavy;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chB_Soucty_SO_PS;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rButtonSes3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBTiskStDilu;
        /// <summary>
        /// Its three radio buttons choose how the contractor appears in the report header and map
        /// to ZhotovitelVZahlavi 0, 1 and 2. The constructor sets its caption from the firm's role.
        /// </summary>
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_Zhotovitel_v_zahlavi;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyZ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneZ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutZ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbProcento;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBVicePraceMenePrace;
        /// <summary>
        /// The nearest VARIANTA ancestor of the element given to the constructor. It is read only
        /// in the constructor, to load the variant flags.
        /// </summary>
        private AspeServer.Interface.IVarianta var = null;
        private Panel panelVolitelne;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbFinanocvaniCEF;



        /// <summary>
        /// Decides which amendment label NaplnTabulku puts in the Dodatek column.
        /// </summary>
        private bool pouzivat_zmeny_stavby;
        /// <summary>
        /// Together with cerpZapocitatelne, this decides whether the CEF recap button is enabled.
        /// </summary>
        private bool financovaniCEF;
        private bool cerpZapocitatelne;
        /// <summary>
        /// The element passed to the constructor, returned unchanged by VratPrvek.
        /// </summary>
        private AspeServer.Interface.IPrvek prvek;
        #region pokus o dic usecontroly pro volitelné prvky
        /// <summary>
        /// Moves panelVolitelne, with the header, currency and date options, onto the shared
        /// optional tab. The label and combo are placed to the right of the moved panel.
        /// </summary>
        public Control GetOptionalTab()
        {
            // A new tab control is built on each call. panelVolitelne is placed at (16,16) inside
            // it, and the label and combo are then positioned in the column at x 178.
            ZalozkaVolitelne.Volitelne control = new ZalozkaVolitelne.Volitelne();
            control.pridejControl(this.panelVolitelne, new System.Drawing.Point(16, 16));
            control.label1.Location = new System.Drawing.Point(178, 16);
            control.comboBox1.Location = new System.Drawing.Point(178, 33);
            return control;
        }
        #endregion

        #region IParametrySestavyNastaveni Members

        /// <summary>
        /// Restores the default recap. Checking the button fires rb_tiskSestava_CheckedChanged,
        /// which reapplies the enable rules.
        /// </summary>
        public void NastavDefaultTisk()
        {
            rb_PoObjektech.Checked = true;
        }

        #endregion


        /// <summary>
        /// Order matters here. Controls exist only after InitializeComponent. The variant flags
        /// must be read before the CEF button's Enabled state is set. The closing call to
        /// rb_tiskSestava_CheckedChanged runs last so the rules see all the defaults.
        /// </summary>
        public ucParamSestavy_TiskRekVar(AspeServer.Interface.IPrvek _prvek)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // +-------------------------+
            // | Naplneni CB_OBJ         |
            // +-------------------------+
            Napln_CB_Objekty();

            // +-------------------------+
            // | Definice práv           |
            // +-------------------------+
            this.prvek = _prvek;
            IPrvek tmpPrvek = _prvek;
            // Climb from the passed element to the nearest ancestor of type VARIANTA. The report
            // settings below are read from that variant, so the element must have one somewhere
            // above it.
            while (tmpPrvek.TypPrvku != TYP_UZLU.VARIANTA)
                tmpPrvek = tmpPrvek.Parent;
            // The cast assumes that a node reporting TYP_UZLU.VARIANTA implements IVarianta. If it
            // does not, the cast throws InvalidCastException.
            this.var = (AspeServer.Interface.IVarianta)tmpPrvek;

            // The isnull wrappers return 0 instead of NULL for the two CEF columns.
            // pouzivat_zmeny_stavby has no wrapper, so it can still come back as DBNull.
            DataSet ds = var.VratVlastnosti(new string[] { "pouzivat_zmeny_stavby", "isnull(financovani_cef,0) as financovani_cef", "isnull(cerp_zapocitatelne,0) as cerp_zapocitatelne" });
            // Only the first row of the first table is used. The Rows indexer throws if the query
            // returns no row for the variant.
            object o = ds.Tables[0].Rows[0]["pouzivat_zmeny_stavby"];
            // Any value that is not a bool, including DBNull, counts as false. This keeps the
            // panel usable when a column is unset.
            pouzivat_zmeny_stavby = o is bool ? Convert.ToBoolean(o) : false;  

            o = ds.Tables[0].Rows[0]["financovani_cef"];
            financovaniCEF= o is bool ? Convert.ToBoolean(o) : false;

            o = ds.Tables[0].Rows[0]["cerp_zapocitatelne"];
            cerpZapocitatelne= o is bool ? Convert.ToBoolean(o) : false;

            // The CEF recap can be chosen only when the variant has both CEF financing and counted
            // drawings switched on.
            rbFinanocvaniCEF.Enabled = cerpZapocitatelne && financovaniCEF;


            // +-------------------------+
            // | Definice systému        |
            // +-------------------------+
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // Outside the designer no IDesignerHost service is found, so these steps run only
                // at run time. They default currency printing to on and set the header caption
                // from resources.
                this.chB_TiskVmene.Checked = true;

                // An investor firm gets the "strZahlaviInv" caption. Any other firm type gets
                // "strZahlaviDod".
                if (Tools.RoleFirmy.TypFirmy() == TYP_FIRMY.INVESTOR)
                    this.asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviInv");
                else
                    this.asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviDod");
            }

            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
                this.chB_TiskVmene.Checked = true;

            if (Tools.SdileneObjekty.ModulASPESpravce.TORLADOR == true)
                rb_PoRozpoctech.Text = StringResource.GetString("strPoRozpoctechSZBV");
            else
                rb_PoRozpoctech.Text = StringResource.GetString("strPoRozpoctechSZBV");


            // Apply the enable rules for the designer default (by objects) once, before the user
            // touches anything. The handler ignores sender and e, so nulls are fine.
            rb_tiskSestava_CheckedChanged(null, null);
        }

        /// <summary>
        /// Returns the element the control was created for, not the variant found by climbing its
        /// parents.
        /// </summary>
        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container when disposing explicitly. The base class
            // then disposes the child controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region IParametrySestavy Members

        /// <summary>
        /// Each call builds a new single-row table from the current control state.
        /// </summary>
        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        /// <summary>
        /// Naplni tabulku parametry
        /// </summary>
        private DataTable NaplnTabulku()
        {
            // Column names and types form the contract with the report engine. Renaming or
            // retyping any of them changes what the engine reads.
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("Typ_sestavy", typeof(System.Int32));
            dt.Columns.Add("ZaokrouhlitNaCelouMenou", typeof(System.Boolean));
            dt.Columns.Add("TiskMena", typeof(System.Boolean));
            dt.Columns.Add("TiskKlauzuleTORLADOR", typeof(System.Boolean));
            dt.Columns.Add("TiskObjektoveCesty", typeof(System.Boolean));
            dt.Columns.Add("NakladovaCena", typeof(System.Boolean));
            dt.Columns.Add("OdbytovaCena", typeof(System.Boolean));
            dt.Columns.Add("ExportXLS", typeof(System.Boolean));
            dt.Columns.Add("obe_ceny", typeof(System.Boolean));
            dt.Columns.Add("TiskDPH", typeof(System.Boolean));
            dt.Columns.Add("TiskBezCen", typeof(System.Boolean));
            dt.Columns.Add("TiskniDatum", typeof(System.Boolean));
            dt.Columns.Add("Rozdelit_SO_PS", typeof(System.Boolean));
            dt.Columns.Add("ObjektSkladba", typeof(System.Int32));
            dt.Columns.Add("Tisknout_OBJ_Abecedne", typeof(System.Boolean));
            dt.Columns.Add("Soucty_za_OBJ", typeof(System.Boolean));
            dt.Columns.Add("StDily", typeof(System.Boolean));
            dt.Columns.Add("ZhotovitelVZahlavi", typeof(System.Int32));
            dt.Columns.Add("TiskProcento", typeof(System.Boolean));
            dt.Columns.Add("Dodatek", typeof(System.String));

            // Any column not assigned below stays DBNull in this row.
            DataRow dr = dt.NewRow();
            // The amendment label goes to the report as Dodatek. TORLADOR mode uses "ZBV". A variant
            // that uses building changes takes the trimmed zmena_nazev3 from the global parameters
            // when it is a string. Everything else falls back to "Dodatek".
            if (Tools.SdileneObjekty.ModulASPESpravce.TORLADOR == true)
                dr["Dodatek"] = "ZBV";
            else if(this.pouzivat_zmeny_stavby)
            {
                // The global parameters are read fresh on every call, and only the first row of
                // the first table is used.
                DataSet ds = Tools.SdileneObjekty.ModulASPESpravce.VratGParam();
                // The value is used only when it is a string. For example, a stored " Change "
                // becomes "Change". DBNull or any other type falls back to "Dodatek".
                dr["Dodatek"] = ds.Tables[0].Rows[0]["zmena_nazev3"] is string ? ds.Tables[0].Rows[0]["zmena_nazev3"].ToString().Trim() : "Dodatek";
            }
            else
                dr["Dodatek"] = "Dodatek";

            // +--------------------+
            // | Ostatni parametry  |
            // +--------------------+
            dr["Typ_sestavy"] = 1;
            // All five recap radio buttons sit in one panel, so at most one is checked and the
            // later ifs never compete. The number matches the one shown by
            // Zobrazeni_cisla_Sestavy, so by budgets gives 2 and "3.1.2".
            if (rb_PoRozpoctech.Checked)
                dr["Typ_sestavy"] = 2;

            if (rButtonSes3.Checked)
                dr["Typ_sestavy"] = 3;

            if (rBVicePraceMenePrace.Checked)
                dr["Typ_sestavy"] = 4;
            
            if(this.rbFinanocvaniCEF.Checked)
                dr["Typ_sestavy"] = 5;
            
            dr["ZaokrouhlitNaCelouMenou"] = chB_ZaokrouhlitNaCelouMenou.Checked;
            dr["TiskMena"] = chB_TiskVmene.Checked;
            dr["TiskKlauzuleTORLADOR"] = chB_TiskKlauzuleTORLADOR.Checked;
            dr["TiskObjektoveCesty"] = chB_ObjektovaCesta.Checked;
            dr["NakladovaCena"] = rb_NakladovaCena.Checked;
            dr["OdbytovaCena"] = rb_OdbytovaCena.Checked;
            // The more-work/less-work recap (type 4) never reports Excel export, whatever the
            // checkbox holds.
            dr["ExportXLS"] = rBVicePraceMenePrace.Checked?false:(chB_ExportDoExcelu.Checked);
            // The four price radio buttons share one panel. With rbProcento checked, all three
            // radio-based price columns are false at this point, until obe_ceny is forced to true
            // just below.
            dr["obe_ceny"] = rb_NC_marze_OC.Checked;
            dr["TiskDPH"] = chB_TiskDPH.Checked;
            dr["TiskBezCen"] = chB_TiskBezCen.Checked;
            dr["TiskniDatum"] = chB_TiskDatumAcas.Checked;
            dr["Rozdelit_SO_PS"] = chB_RozdelitNa_SO_PS.Checked;

            // Percent mode also asks for both prices, so the engine receives obe_ceny = true
            // together with TiskProcento = true.
            if (rbProcento.Checked)
                dr["obe_ceny"] = true;

            // With no selection, level 1 is sent. Otherwise the index maps through Kod_OBJ_OS, so
            // index 3 (last level) sends 99, not 4.
            if (CB_OBJ.SelectedIndex < 0 || CB_OBJ.SelectedIndex > 4)
                dr["ObjektSkladba"] = 1;
            else
                dr["ObjektSkladba"] = Convert.ToInt32(Kod_OBJ_OS[CB_OBJ.SelectedIndex]);

            // The remaining checkboxes are copied as they stand. A box that a handler disabled
            // still reports its last Checked value unless that handler also cleared it.
            dr["Tisknout_OBJ_Abecedne"] = cbTiskOBJAbecedne.Checked;
            dr["Soucty_za_OBJ"] = chB_Soucty_SO_PS.Checked;
            dr["StDily"] = chBTiskStDilu.Checked;
            dr["TiskProcento"] = rbProcento.Checked;
            // Exactly one of the three header options is normally checked, and the designer
            // defaults to rBZKoreneZ, which gives 1. If none were checked the cell would stay
            // DBNull.
            if (rbNetiknoutZ.Checked)
                dr["ZhotovitelVZahlavi"] = 0;
            if (rBZKoreneZ.Checked)
                dr["ZhotovitelVZahlavi"] = 1;
            if (rBZeStavbyZ.Checked)
                dr["ZhotovitelVZahlavi"] = 2;

            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// This panel never blocks printing, so TextChyby is not shown to the user here.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }

        /// <summary>
        /// Returns the literal "strNejsouParametry", in the same form as the keys passed to
        /// StringResource.GetString elsewhere in this file.
        /// </summary>
        public string TextChyby
        {
            get { return "strNejsouParametry"; }
        }
        #endregion

        /// <summary>
        /// Metoda slouzi k inicializaci komponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucParamSestavy_TiskRekVar));
            this.chB_ZaokrouhlitNaCelouMenou = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chB_TiskVmene = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chB_TiskKlauzuleTORLADOR = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.rb_PoObjektech = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelRekapitulace = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbFinanocvaniCEF = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBVicePraceMenePrace = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rButtonSes3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_PoRozpoctech = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chB_ObjektovaCesta = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelCeny = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbProcento = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_NC_marze_OC = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_OdbytovaCena = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_NakladovaCena = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chB_TiskDPH = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chB_TiskBezCen = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chB_TiskDatumAcas = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chB_RozdelitNa_SO_PS = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chB_ExportDoExcelu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanel_OBJ_Skladba = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.CB_OBJ = new System.Windows.Forms.ComboBox();
            this.cbTiskOBJAbecedne = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.chB_Soucty_SO_PS = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBTiskStDilu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanel_Zhotovitel_v_zahlavi = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBZeStavbyZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetiknoutZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panelVolitelne = new System.Windows.Forms.Panel();
            this.asPanelRekapitulace.SuspendLayout();
            this.asPanelCeny.SuspendLayout();
            this.asPanel_OBJ_Skladba.SuspendLayout();
            this.asPanel_Zhotovitel_v_zahlavi.SuspendLayout();
            this.panelVolitelne.SuspendLayout();
            this.SuspendLayout();
            // 
            // chB_ZaokrouhlitNaCelouMenou
            // 
            resources.ApplyResources(this.chB_ZaokrouhlitNaCelouMenou, "chB_ZaokrouhlitNaCelouMenou");
            this.chB_ZaokrouhlitNaCelouMenou.Name = "chB_ZaokrouhlitNaCelouMenou";
            // 
            // chB_TiskVmene
            // 
            resources.ApplyResources(this.chB_TiskVmene, "chB_TiskVmene");
            this.chB_TiskVmene.Name = "chB_TiskVmene";
            // 
            // chB_TiskKlauzuleTORLADOR
            // 
            resources.ApplyResources(this.chB_TiskKlauzuleTORLADOR, "chB_TiskKlauzuleTORLADOR");
            this.chB_TiskKlauzuleTORLADOR.Name = "chB_TiskKlauzuleTORLADOR";
            this.chB_TiskKlauzuleTORLADOR.Tag = "X";
            this.chB_TiskKlauzuleTORLADOR.CheckedChanged += new System.EventHandler(this.chB_Tisk_klauzule_TORLADOR_CheckedChandged);
            // 
            // rb_PoObjektech
            // 
            resources.ApplyResources(this.rb_PoObjektech, "rb_PoObjektech");
            this.rb_PoObjektech.Checked = true;
            this.rb_PoObjektech.Name = "rb_PoObjektech";
            this.rb_PoObjektech.TabStop = true;
            this.rb_PoObjektech.CheckedChanged += new System.EventHandler(this.rb_tiskSestava_CheckedChanged);
            // 
            // asPanelRekapitulace
            // 
            this.asPanelRekapitulace.BackColor = System.Drawing.Color.White;
            this.asPanelRekapitulace.Controls.Add(this.rbFinanocvaniCEF);
            this.asPanelRekapitulace.Controls.Add(this.rBVicePraceMenePrace);
            this.asPanelRekapitulace.Controls.Add(this.rButtonSes3);
            this.asPanelRekapitulace.Controls.Add(this.rb_PoRozpoctech);
            this.asPanelRekapitulace.Controls.Add(this.rb_PoObjektech);
            resources.ApplyResources(this.asPanelRekapitulace, "asPanelRekapitulace");
            this.asPanelRekapitulace.HeaderHeight = 24;
            this.asPanelRekapitulace.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelRekapitulace.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.asPanelRekapitulace.Name = "asPanelRekapitulace";
            // 
            // rbFinanocvaniCEF
            // 
            resources.ApplyResources(this.rbFinanocvaniCEF, "rbFinanocvaniCEF");
            this.rbFinanocvaniCEF.Name = "rbFinanocvaniCEF";
            this.rbFinanocvaniCEF.TabStop = true;
            this.rbFinanocvaniCEF.Tag = "N";
            this.rbFinanocvaniCEF.UseVisualStyleBackColor = true;
            // 
            // rBVicePraceMenePrace
            // 
            resources.ApplyResources(this.rBVicePraceMenePrace, "rBVicePraceMenePrace");
            this.rBVicePraceMenePrace.Name = "rBVicePraceMenePrace";
            this.rBVicePraceMenePrace.TabStop = true;
            this.rBVicePraceMenePrace.UseVisualStyleBackColor = true;
            this.rBVicePraceMenePrace.CheckedChanged += new System.EventHandler(this.rb_tiskSestava_CheckedChanged);
            // 
            // rButtonSes3
            // 
            resources.ApplyResources(this.rButtonSes3, "rButtonSes3");
            this.rButtonSes3.Name = "rButtonSes3";
            this.rButtonSes3.TabStop = true;
            this.rButtonSes3.UseVisualStyleBackColor = true;
            this.rButtonSes3.CheckedChanged += new System.EventHandler(this.rb_tiskSestava_CheckedChanged);
            // 
            // rb_PoRozpoctech
            // 
            resources.ApplyResources(this.rb_PoRozpoctech, "rb_PoRozpoctech");
            this.rb_PoRozpoctech.Name = "rb_PoRozpoctech";
            this.rb_PoRozpoctech.CheckedChanged += new System.EventHandler(this.rb_tiskSestava_CheckedChanged);
            // 
            // chB_ObjektovaCesta
            // 
            resources.ApplyResources(this.chB_ObjektovaCesta, "chB_ObjektovaCesta");
            this.chB_ObjektovaCesta.Name = "chB_ObjektovaCesta";
            // 
            // asPanelCeny
            // 
            this.asPanelCeny.BackColor = System.Drawing.Color.White;
            this.asPanelCeny.Controls.Add(this.rbProcento);
            this.asPanelCeny.Controls.Add(this.rb_NC_marze_OC);
            this.asPanelCeny.Controls.Add(this.rb_OdbytovaCena);
            this.asPanelCeny.Controls.Add(this.rb_NakladovaCena);
            resources.ApplyResources(this.asPanelCeny, "asPanelCeny");
            this.asPanelCeny.HeaderHeight = 24;
            this.asPanelCeny.HomeLocation = new System.Drawing.Point(265, 16);
            this.asPanelCeny.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.asPanelCeny.Name = "asPanelCeny";
            // 
            // rbProcento
            // 
            resources.ApplyResources(this.rbProcento, "rbProcento");
            this.rbProcento.Name = "rbProcento";
            this.rbProcento.TabStop = true;
            this.rbProcento.UseVisualStyleBackColor = true;
            this.rbProcento.CheckedChanged += new System.EventHandler(this.rbProcento_CheckedChanged);
            // 
            // rb_NC_marze_OC
            // 
            resources.ApplyResources(this.rb_NC_marze_OC, "rb_NC_marze_OC");
            this.rb_NC_marze_OC.Name = "rb_NC_marze_OC";
            this.rb_NC_marze_OC.CheckedChanged += new System.EventHandler(this.rb_MarzeChanged);
            // 
            // rb_OdbytovaCena
            // 
            resources.ApplyResources(this.rb_OdbytovaCena, "rb_OdbytovaCena");
            this.rb_OdbytovaCena.Checked = true;
            this.rb_OdbytovaCena.Name = "rb_OdbytovaCena";
            this.rb_OdbytovaCena.TabStop = true;
            this.rb_OdbytovaCena.CheckedChanged += new System.EventHandler(this.rb_OdbytovaCenaChanged);
            // 
            // rb_NakladovaCena
            // 
            resources.ApplyResources(this.rb_NakladovaCena, "rb_NakladovaCena");
            this.rb_NakladovaCena.Name = "rb_NakladovaCena";
            this.rb_NakladovaCena.CheckedChanged += new System.EventHandler(this.rb_NakladovaCenaChanged);
            // 
            // chB_TiskDPH
            // 
            resources.ApplyResources(this.chB_TiskDPH, "chB_TiskDPH");
            this.chB_TiskDPH.Name = "chB_TiskDPH";
            // 
            // chB_TiskBezCen
            // 
            resources.ApplyResources(this.chB_TiskBezCen, "chB_TiskBezCen");
            this.chB_TiskBezCen.Name = "chB_TiskBezCen";
            this.chB_TiskBezCen.CheckedChanged += new System.EventHandler(this.chB_TiskBezCen_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chB_TiskDatumAcas
            // 
            resources.ApplyResources(this.chB_TiskDatumAcas, "chB_TiskDatumAcas");
            this.chB_TiskDatumAcas.Checked = true;
            this.chB_TiskDatumAcas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chB_TiskDatumAcas.Name = "chB_TiskDatumAcas";
            this.chB_TiskDatumAcas.CheckedChanged += new System.EventHandler(this.chB_TiskDatumAcas_CheckedChanged);
            // 
            // chB_RozdelitNa_SO_PS
            // 
            resources.ApplyResources(this.chB_RozdelitNa_SO_PS, "chB_RozdelitNa_SO_PS");
            this.chB_RozdelitNa_SO_PS.Name = "chB_RozdelitNa_SO_PS";
            this.chB_RozdelitNa_SO_PS.CheckedChanged += new System.EventHandler(this.chB_RozdelitNa_CheckedChandged);
            // 
            // chB_ExportDoExcelu
            // 
            resources.ApplyResources(this.chB_ExportDoExcelu, "chB_ExportDoExcelu");
            this.chB_ExportDoExcelu.Name = "chB_ExportDoExcelu";
            this.chB_ExportDoExcelu.UseVisualStyleBackColor = true;
            this.chB_ExportDoExcelu.CheckedChanged += new System.EventHandler(this.chB_ExportDoExcelu_CheckedChanged);
            // 
            // asPanel_OBJ_Skladba
            // 
            this.asPanel_OBJ_Skladba.BackColor = System.Drawing.Color.White;
            this.asPanel_OBJ_Skladba.Controls.Add(this.CB_OBJ);
            resources.ApplyResources(this.asPanel_OBJ_Skladba, "asPanel_OBJ_Skladba");
            this.asPanel_OBJ_Skladba.HeaderHeight = 24;
            this.asPanel_OBJ_Skladba.HomeLocation = new System.Drawing.Point(468, 16);
            this.asPanel_OBJ_Skladba.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.asPanel_OBJ_Skladba.Name = "asPanel_OBJ_Skladba";
            // 
            // CB_OBJ
            // 
            this.CB_OBJ.FormattingEnabled = true;
            resources.ApplyResources(this.CB_OBJ, "CB_OBJ");
            this.CB_OBJ.Name = "CB_OBJ";
            // 
            // cbTiskOBJAbecedne
            // 
            resources.ApplyResources(this.cbTiskOBJAbecedne, "cbTiskOBJAbecedne");
            this.cbTiskOBJAbecedne.Name = "cbTiskOBJAbecedne";
            this.cbTiskOBJAbecedne.UseVisualStyleBackColor = true;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // chB_Soucty_SO_PS
            // 
            resources.ApplyResources(this.chB_Soucty_SO_PS, "chB_Soucty_SO_PS");
            this.chB_Soucty_SO_PS.Name = "chB_Soucty_SO_PS";
            this.chB_Soucty_SO_PS.UseVisualStyleBackColor = true;
            this.chB_Soucty_SO_PS.CheckedChanged += new System.EventHandler(this.chB_SouctyZaObjekty_CheckedChandged);
            // 
            // chBTiskStDilu
            // 
            resources.ApplyResources(this.chBTiskStDilu, "chBTiskStDilu");
            this.chBTiskStDilu.Name = "chBTiskStDilu";
            this.chBTiskStDilu.UseVisualStyleBackColor = true;
            // 
            // asPanel_Zhotovitel_v_zahlavi
            // 
            this.asPanel_Zhotovitel_v_zahlavi.BackColor = System.Drawing.Color.White;
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZeStavbyZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZKoreneZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rbNetiknoutZ);
            resources.ApplyResources(this.asPanel_Zhotovitel_v_zahlavi, "asPanel_Zhotovitel_v_zahlavi");
            this.asPanel_Zhotovitel_v_zahlavi.HeaderHeight = 24;
            this.asPanel_Zhotovitel_v_zahlavi.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanel_Zhotovitel_v_zahlavi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.asPanel_Zhotovitel_v_zahlavi.Name = "asPanel_Zhotovitel_v_zahlavi";
            // 
            // rBZeStavbyZ
            // 
            resources.ApplyResources(this.rBZeStavbyZ, "rBZeStavbyZ");
            this.rBZeStavbyZ.Name = "rBZeStavbyZ";
            // 
            // rBZKoreneZ
            // 
            resources.ApplyResources(this.rBZKoreneZ, "rBZKoreneZ");
            this.rBZKoreneZ.Checked = true;
            this.rBZKoreneZ.Name = "rBZKoreneZ";
            this.rBZKoreneZ.TabStop = true;
            // 
            // rbNetiknoutZ
            // 
            resources.ApplyResources(this.rbNetiknoutZ, "rbNetiknoutZ");
            this.rbNetiknoutZ.Name = "rbNetiknoutZ";
            // 
            // panelVolitelne
            // 
            this.panelVolitelne.Controls.Add(this.asPanel_Zhotovitel_v_zahlavi);
            this.panelVolitelne.Controls.Add(this.chB_TiskVmene);
            this.panelVolitelne.Controls.Add(this.chB_TiskDatumAcas);
            resources.ApplyResources(this.panelVolitelne, "panelVolitelne");
            this.panelVolitelne.Name = "panelVolitelne";
            // 
            // ucParamSestavy_TiskRekVar
            // 
            this.Controls.Add(this.panelVolitelne);
            this.Controls.Add(this.chBTiskStDilu);
            this.Controls.Add(this.chB_Soucty_SO_PS);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.cbTiskOBJAbecedne);
            this.Controls.Add(this.asPanel_OBJ_Skladba);
            this.Controls.Add(this.chB_ExportDoExcelu);
            this.Controls.Add(this.chB_RozdelitNa_SO_PS);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chB_TiskBezCen);
            this.Controls.Add(this.chB_TiskDPH);
            this.Controls.Add(this.asPanelCeny);
            this.Controls.Add(this.chB_ObjektovaCesta);
            this.Controls.Add(this.asPanelRekapitulace);
            this.Controls.Add(this.chB_TiskKlauzuleTORLADOR);
            this.Controls.Add(this.chB_ZaokrouhlitNaCelouMenou);
            this.Name = "ucParamSestavy_TiskRekVar";
            resources.ApplyResources(this, "$this");
            this.asPanelRekapitulace.ResumeLayout(false);
            this.asPanelRekapitulace.PerformLayout();
            this.asPanelCeny.ResumeLayout(false);
            this.asPanelCeny.PerformLayout();
            this.asPanel_OBJ_Skladba.ResumeLayout(false);
            this.asPanel_Zhotovitel_v_zahlavi.ResumeLayout(false);
            this.asPanel_Zhotovitel_v_zahlavi.PerformLayout();
            this.panelVolitelne.ResumeLayout(false);
            this.panelVolitelne.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Naplni ComboBox objekty dle zadaneho OS
		/// </summary>
        private void Napln_CB_Objekty()
        {
            // The panel caption comes from resources, so the combo's heading follows the UI
            // language.
            asPanel_OBJ_Skladba.Text = StringResource.GetString("strCB_OBJ_NadpisUrovenVypoctu");

            // Only the combo items are cleared. Kod_OBJ_OS is appended to, so index and code stay
            // aligned only while this runs once, as it does from the constructor.
            CB_OBJ.Items.Clear();

            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven"));
            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_DruhaUroven"));
            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_TretiUroven"));

            // The last-level item sits at index 3, and its code, added below, is 99 rather than 4.
            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PosledniUroven"));

            // These codes must stay in the same order as the combo items above, because
            // NaplnTabulku looks codes up by the combo's selected index.
            Kod_OBJ_OS.Add(1);
            Kod_OBJ_OS.Add(2);
            Kod_OBJ_OS.Add(3);
            Kod_OBJ_OS.Add(99);

            // Preselect the first level so the parameter table carries level 1 until the user
            // changes it.
            CB_OBJ.SelectedIndex = 0;

            // Shows the level panel and combo, so they are visible whatever state the designer
            // left them in.
            asPanel_OBJ_Skladba.Visible = true;
            CB_OBJ.Visible = true;

        }

        /// <summary>
        /// Zobrazuje cislo sestavy podle typu
        /// </summary>
        private void Zobrazeni_cisla_Sestavy(int cislo)
        {
            // For example, cislo 4 displays "3.1.4".
            cislo_sestavy.Text = "3.1." + cislo.ToString();
        }

        #region Posudková část

        /// <summary>
        /// Podmínkuje selekci radioboxu
        /// </summary>
        private void rb_tiskSestava_CheckedChanged(object sender, EventArgs e)
        {
            // Re-enable everything first, so each recap branch below only has to disable what it
            // forbids. This keeps switching recap types from leaving controls greyed out by a
            // previous choice.
            rb_NakladovaCena.Enabled = true;
            rbProcento.Enabled = true;
            rb_NC_marze_OC.Enabled = true;
            chBTiskStDilu.Enabled = true;
            asPanel_OBJ_Skladba.Enabled = true;
            chB_RozdelitNa_SO_PS.Enabled = true;
            chB_TiskKlauzuleTORLADOR.Enabled = true;
            chB_ObjektovaCesta.Enabled = true;
            cbTiskOBJAbecedne.Enabled = true;
            chB_Soucty_SO_PS.Enabled = true;
            rb_NakladovaCena.Enabled = true;
            rb_NC_marze_OC.Enabled = true;
            rbProcento.Enabled = true;
            chBTiskStDilu.Enabled = true;
            chB_ExportDoExcelu.Enabled = true;
            chB_TiskBezCen.Enabled = true;
            chB_ZaokrouhlitNaCelouMenou.Enabled = true;
            // VAT printing is not simply reset to enabled. It follows the price choice, because
            // only selling price allows it.
            chB_TiskDPH.Enabled = rb_OdbytovaCena.Checked;

            // By objects (type 1) keeps all price options and the level panel. It forbids standard
            // parts and Excel export.
            if (rb_PoObjektech.Checked == true)
            {
                this.chBTiskStDilu.Enabled = false;
                // Uncheck before disabling, otherwise a hidden checked state would still be read
                // by NaplnTabulku.
                this.chB_ExportDoExcelu.Checked = false;
                this.chB_ExportDoExcelu.Enabled = false;

                Zobrazeni_cisla_Sestavy(1);
            }
            if (rb_PoRozpoctech.Checked == true)
            {
                this.rb_NakladovaCena.Enabled = false;
                rb_NC_marze_OC.Enabled = false;
                this.rbProcento.Enabled = false;
                // The by-budgets recap supports only the selling price. Forcing it also fires
                // rb_OdbytovaCenaChanged, which re-enables VAT and currency printing.
                this.rb_OdbytovaCena.Checked = true;
                this.chBTiskStDilu.Enabled = false;
               
                // Setting rb_OdbytovaCena above does not show number 2. Each branch calls
                // Zobrazeni_cisla_Sestavy itself.
                Zobrazeni_cisla_Sestavy(2);
                // This block mirrors the by-budgets branch in chB_ExportDoExcelu_CheckedChanged.
                // Both must impose the same restrictions, whichever control the user changes last.
                if (this.chB_ExportDoExcelu.Checked)
                {
                    chB_TiskDPH.Enabled = true;
                    rb_OdbytovaCena.Enabled = true;
                    rb_OdbytovaCena.Checked = true;
                    rb_NakladovaCena.Enabled = false;
                    rb_NakladovaCena.Checked = false;
                    rb_NC_marze_OC.Enabled = false;
                    rb_NC_marze_OC.Checked = false;
                    this.rbProcento.Enabled = false;
                    this.rbProcento.Checked = false;
                    chB_ObjektovaCesta.Enabled = false;
                    chB_ObjektovaCesta.Checked = false;
                    chB_TiskDatumAcas.Enabled = false;
                    chB_TiskDatumAcas.Checked = false;
                    chB_RozdelitNa_SO_PS.Enabled = false;
                    chB_RozdelitNa_SO_PS.Checked = false;
                    chB_TiskKlauzuleTORLADOR.Enabled = false;
                    chB_TiskKlauzuleTORLADOR.Checked = false;
                }
                else
                {
                    // Without export, the options that an earlier export choice disabled are given
                    // back. rb_PoObjektech is included because the export handler had disabled it.
                    chB_ObjektovaCesta.Enabled = true;
                    chB_TiskDatumAcas.Enabled = true;
                    this.rb_PoObjektech.Enabled = true;
                    chB_RozdelitNa_SO_PS.Enabled = true;
                    chB_TiskKlauzuleTORLADOR.Enabled = true;
                }
            }
            // Type 3 is the only recap that enables standard parts. It disables the level panel,
            // the SO/PS options, the object path and the non-selling prices, and forces selling
            // price.
            if (rButtonSes3.Checked)
            {
                this.chBTiskStDilu.Enabled = true;
                asPanel_OBJ_Skladba.Enabled = false;
                chB_RozdelitNa_SO_PS.Enabled = false;
                chB_TiskKlauzuleTORLADOR.Enabled = false;
                chB_ObjektovaCesta.Enabled = false;
                rb_NakladovaCena.Enabled = false;
                rb_NC_marze_OC.Enabled = false;
                rbProcento.Enabled = false;
                rb_OdbytovaCena.Checked = true;

                cbTiskOBJAbecedne.Enabled = false;
                chB_Soucty_SO_PS.Enabled = false;
                

                // With export on, type 3 also disables date printing and printing without prices.
                // With export off, both are enabled again.
                if (this.chB_ExportDoExcelu.Checked)
                {
                    chB_TiskDatumAcas.Enabled = false;
                    chB_TiskBezCen.Enabled = false;
                }
                else
                {
                    chB_TiskDatumAcas.Enabled = true;
                    chB_TiskBezCen.Enabled = true;
                }

                Zobrazeni_cisla_Sestavy(3);
            }
            // The CEF recap shares the rules of the more-work/less-work recap, except that VAT and
            // rounding are disabled only for CEF.
            if (rBVicePraceMenePrace.Checked || rbFinanocvaniCEF.Checked)
            {
                this.chBTiskStDilu.Enabled = false;
                asPanel_OBJ_Skladba.Enabled = true;
                chB_RozdelitNa_SO_PS.Enabled = false;
                chB_TiskKlauzuleTORLADOR.Enabled = false;
                chB_ObjektovaCesta.Enabled = true;
                rb_NakladovaCena.Enabled = false;
                rb_NC_marze_OC.Enabled = false;
                rbProcento.Enabled = false;
                rb_OdbytovaCena.Checked = true;

                cbTiskOBJAbecedne.Enabled = true;
                // The SO/PS totals are not allowed here, while the level panel and alphabetical
                // order stay usable.
                chB_Soucty_SO_PS.Enabled = false;
                // Export is cleared before being disabled, for the same reason as in the
                // by-objects branch.
                this.chB_ExportDoExcelu.Checked = false;
                this.chB_ExportDoExcelu.Enabled = false;

                // Printing without prices is not offered for types 4 and 5, but date printing is.
                chB_TiskBezCen.Enabled = false;
                chB_TiskDatumAcas.Enabled = true;
                this.chB_ExportDoExcelu.Checked = false;
                this.chB_ExportDoExcelu.Enabled = false;
                
                // The more-work/less-work recap shows 3.1.4, and CEF shows 3.1.5.
                if (rBVicePraceMenePrace.Checked)
                    Zobrazeni_cisla_Sestavy(4);
                else
                    Zobrazeni_cisla_Sestavy(5);
                
                this.chB_TiskDPH.Enabled = !this.rbFinanocvaniCEF.Checked;
                this.chB_ZaokrouhlitNaCelouMenou.Enabled = !this.rbFinanocvaniCEF.Checked;
            }
        }

        private void rb_PoRozpoctech_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_PoRozpoctech.Checked == true)
            {
                rb_NakladovaCena.Enabled = false;
                rb_NC_marze_OC.Enabled = false;
                this.rbProcento.Enabled = false;
                rb_OdbytovaCena.Checked = true;
            }
            else
            {
                rb_NakladovaCena.Enabled = true;
                this.rbProcento.Enabled = true;
                rb_NC_marze_OC.Enabled = true;
            }
            Zobrazeni_cisla_Sestavy(2);
        }

        /// <summary>
        /// Metoda na podminkovani TiskDPH
        /// </summary>
        private void rb_OdbytovaCena_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_OdbytovaCena.Checked == true)
            {
                chB_TiskDPH.Enabled = true;
            }
            else
            {
                chB_TiskDPH.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// Metoda pro De/Selekci controlu pro export do excelu a jeje reference
        /// </summary>
        private void chB_ExportDoExcelu_CheckedChanged(object sender, EventArgs e)
        {
            if (chB_ExportDoExcelu.Checked == true)
            {
                // By objects does not allow export, so turning export on moves the selection to by
                // budgets.
                if (this.rb_PoObjektech.Checked)
                {
                    // By objects is cleared first, and then by budgets is checked. Checking it
                    // raises rb_tiskSestava_CheckedChanged while export is already on, so that
                    // handler runs its export block for by budgets.
                    this.rb_PoObjektech.Checked = false;
                    this.rb_PoRozpoctech.Enabled = true;
                    this.rb_PoRozpoctech.Checked = true;
                }

                // The more-work/less-work recap also forbids export, so it moves to by budgets
                // too. Type 3 and CEF keep their selection.
                if (this.rBVicePraceMenePrace.Checked)
                {
                    this.rb_PoRozpoctech.Enabled = true;
                    this.rb_PoRozpoctech.Checked = true;
                }

                // While export is on, the recap types that forbid it cannot be chosen.
                this.rb_PoObjektech.Enabled = false;
                this.rBVicePraceMenePrace.Enabled = false;

                // Same restrictions as the export branch of rb_tiskSestava_CheckedChanged for by
                // budgets. Keep the two in step.
                if (rb_PoRozpoctech.Checked == true)
                {
                    chB_TiskDPH.Enabled = true;
                    rb_OdbytovaCena.Enabled = true;
                    rb_OdbytovaCena.Checked = true;
                    rb_NakladovaCena.Enabled = false;
                    rb_NakladovaCena.Checked = false;
                    rb_NC_marze_OC.Enabled = false;
                    rb_NC_marze_OC.Checked = false;
                    this.rbProcento.Enabled = false;
                    this.rbProcento.Checked = false;
                    chB_ObjektovaCesta.Enabled = false;
                    chB_ObjektovaCesta.Checked = false;
                    chB_TiskDatumAcas.Enabled = false;
                    chB_TiskDatumAcas.Checked = false;
                    chB_RozdelitNa_SO_PS.Enabled = false;
                    chB_RozdelitNa_SO_PS.Checked = false;
                    chB_TiskKlauzuleTORLADOR.Enabled = false;
                    chB_TiskKlauzuleTORLADOR.Checked = false;
                }
                // With export on, type 3 keeps standard parts but loses the level panel, the SO/PS
                // options, the object path, the non-selling prices, date printing and printing
                // without prices.
                if (this.rButtonSes3.Checked == true)
                {
                    this.chBTiskStDilu.Enabled = true;
                    asPanel_OBJ_Skladba.Enabled = false;
                    chB_RozdelitNa_SO_PS.Enabled = false;
                    chB_TiskKlauzuleTORLADOR.Enabled = false;
                    chB_ObjektovaCesta.Enabled = false;
                    rb_NakladovaCena.Enabled = false;
                    rb_NC_marze_OC.Enabled = false;
                    this.rbProcento.Enabled = false;
                    rb_OdbytovaCena.Checked = true;

                    cbTiskOBJAbecedne.Enabled = false;
                    chB_Soucty_SO_PS.Enabled = false;

                    chB_TiskDatumAcas.Enabled = false;
                    chB_TiskBezCen.Enabled = false;
                    // Leave immediately, so nothing after this block overrides the type 3 export
                    // restrictions.
                    return;
                }

            }
            else
            {
                // Turning export off makes the excluded recap types selectable again and restores
                // the options that export had disabled.
                rb_PoObjektech.Enabled = true;
                rBVicePraceMenePrace.Enabled = true;
                
                // By budgets gets back the path, date, split and clause options that export had
                // taken away.
                if(rb_PoRozpoctech.Checked == true)
                {
                    chB_ObjektovaCesta.Enabled = true;
                    chB_TiskDatumAcas.Enabled = true;
                    this.rb_PoObjektech.Enabled = true;
                    chB_RozdelitNa_SO_PS.Enabled = true;
                    chB_TiskKlauzuleTORLADOR.Enabled = true;

                }
                // Type 3 gets back date printing and printing without prices, which export had
                // disabled.
                if (rButtonSes3.Checked == true)
                {
                    chB_TiskDatumAcas.Enabled = true;
                    chB_TiskBezCen.Enabled = true;
                }
                // The early exit mirrors the type 3 branch above, so neither path reaches code
                // after the if/else.
                return;
            }

        }

        #region Metody pro textovou část

        /// <summary>
        /// Checked is not tested here, so any change of the selling-price button re-enables VAT and
        /// currency printing.
        /// </summary>
        private void rb_OdbytovaCenaChanged(object sender, EventArgs e)
        {

            // Only selling prices allow VAT and currency printing. This re-enables them but leaves
            // them unchecked.
            chB_TiskDPH.Enabled = true;
            chB_TiskVmene.Enabled = true;
        }

        private void rb_NakladovaCenaChanged(object sender, EventArgs e)
        {
            // Cost prices cannot print VAT or currency. Clear the boxes as well, so a stale tick
            // is not sent to the report.
            chB_TiskDPH.Enabled = false;
            chB_TiskDPH.Checked = false;
            chB_TiskVmene.Enabled = false;
            chB_TiskVmene.Checked = false;
        }
        private void rb_MarzeChanged(object sender, EventArgs e)
        {
            // The cost + margin + selling price option follows the same VAT and currency rule as
            // cost price.
            chB_TiskDPH.Enabled = false;
            chB_TiskDPH.Checked = false;
            chB_TiskVmene.Enabled = false;
            chB_TiskVmene.Checked = false;
        }
        #endregion

        /// <summary>
        /// Metoda, pro nastaveni chB_TiskKlauzuleTORLADOR podle chB_RozdelitNa_SO_PS
        /// </summary>
        private void chB_RozdelitNa_CheckedChandged(object sender, EventArgs e)
        {
            if (chB_RozdelitNa_SO_PS.Checked == true)
            {
                chB_TiskKlauzuleTORLADOR.Enabled = false;
                chB_TiskKlauzuleTORLADOR.Checked = false;
            }
            chB_TiskKlauzuleTORLADOR.Enabled = true;
            chB_TiskKlauzuleTORLADOR.Checked = false;
        }
        /// <summary>
        /// Metoda nastaveni Rozdeleni podle TiskKlauzuleTORLADOR
        /// </summary>
        private void chB_Tisk_klauzule_TORLADOR_CheckedChandged(object sender, EventArgs e)
        {
            // The TORLADOR clause and the SO/PS split exclude each other. Ticking the clause clears the
            // split.
            if (chB_TiskKlauzuleTORLADOR.Checked == true)
            {
                chB_RozdelitNa_SO_PS.Checked = false;
            }
        }

        /// <summary>
        /// Wired to chB_Soucty_SO_PS but has no body. NaplnTabulku reads the checkbox directly as
        /// Soucty_za_OBJ.
        /// </summary>
        private void chB_SouctyZaObjekty_CheckedChandged(object sender, EventArgs e)
        {
        }

        private void rbProcento_CheckedChanged(object sender, EventArgs e)
        {
            // Percent output has no VAT or currency, so both are disabled and cleared.
            chB_TiskDPH.Enabled = false;
            chB_TiskDPH.Checked = false;
            chB_TiskVmene.Enabled = false;
            chB_TiskVmene.Checked = false;
        }

        /// <summary>
        /// Wired to the date checkbox but has no body. Its state reaches the report only through
        /// TiskniDatum in NaplnTabulku.
        /// </summary>
        private void chB_TiskDatumAcas_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Wired to the print-without-prices checkbox but has no body. Its Enabled state is managed
        /// by the recap and export handlers, and NaplnTabulku reads it as TiskBezCen.
        /// </summary>
        private void chB_TiskBezCen_CheckedChanged(object sender, EventArgs e)
        {
            
        }


    }
}
