/*
 * Builds a dialog that lets the user pick a new type state for one IZakazka or a list of them, and
 * choose two variants for some of the options. The constructor runs MyInit, which writes the
 * descriptions, reads the TELDAREL and licence flags, fills the variant combos through naplnComba,
 * and then enables a subset of the type options based on the current typ_stav. The radio handlers
 * store the picked type in _Typ_Stav and decide whether OK (button2) is enabled. The combo
 * handlers turn the selected index into a variant code through kodyVar. Results are read through
 * the public properties after the form closes.
 */
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeSdilene;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Enums = AspeSdilene.Enums;

namespace AspeClient.modulAspe.Akce
{

    /// <summary>
    /// Modal form whose results are Typ_Stav, TELDAREL_Vpredcasom, k_vynosova_var, k_nakladova_var,
    /// AktivSeznam and KodyTridene; OK and Cancel only set DialogResult and close.
    /// </summary>
    public class frmZmenaTypuStavby : AspeBaseForm
    {
        private Container components = null;
        private AspeRadioButton radioButton1;
        private AspeRadioButton radioButton2;
        private AspeRadioButton radioButton3;
        private AspeRadioButton radioButton4;
        private RichTextBox richTextBox1;
        private Panel panel1;

        private const byte pRB = 4;
        AspeServer.Interface.IZakazka zak;
        DataTable dtTyp;
        byte typ_zak;
        DataSet dsVar;
        /// <summary>
        /// Variant codes kept in the same order as the items of cbVynos and cbNaklad, so a combo
        /// index maps straight to a code; naplnComba clears and refills all three together.
        /// </summary>
        ArrayList kodyVar = new ArrayList();

        Button button1;
        Button button2;
        AspeRadioButton[] rb;
        Label labelNaklad;
        Label labelVynos;
        ComboBox cbNaklad;
        ComboBox cbVynos;
        private AspePanel asPanelVyrPlan;

        byte _Typ_Stav;
        bool _TELDAREL_Vpredcasom;

        public byte Typ_Stav { get { return _Typ_Stav; } }


        /// <summary>
        /// -1 means no variant is chosen; the combo handlers reset the code to -1 when their
        /// selection is cleared.
        /// </summary>
        int _k_vynosova_var = -1;
        int _k_nakladova_var = -1;
        public int k_vynosova_var { get { return _k_vynosova_var; } }
        public int k_nakladova_var { get { return _k_nakladova_var; } }



        private AspeRadioButton radioButton5;
        private AspeRadioButton rbVPredcasUziv;


        /// <summary>
        /// Starts true and is read by radioButton2's handler to enable OK; the combo handlers
        /// change it only while radioButton2 is checked, so a missing variant keeps OK off when
        /// that option is re-selected.
        /// </summary>
        bool povolZmenu = true;
        bool povolZmenuTELDAREL = true;
        bool vyrPlanPovolen;

        bool isNDSvpredcasnomUzivani;
        bool typZakNDSvpredcasnom;

        GroupBox groupBox1;
        AspeRadioButton rbOznacena;
        AspeRadioButton rbSeznam;
        ArrayList seznam;

        public bool TELDAREL_Vpredcasom { get { return _TELDAREL_Vpredcasom; } }

        /// <summary>
        /// Jedna holds the single description and Mnoho the newline-joined list;
        /// rbOznacena_CheckedChanged_1 swaps the text box between them.
        /// </summary>
        string Jedna = string.Empty;
        string Mnoho = string.Empty;


        /// <summary>
        /// Codes in the same order as the lines of Mnoho, so the sorted list and its codes stay
        /// aligned.
        /// </summary>
        public ArrayList KodyTridene = new ArrayList();
        public frmZmenaTypuStavby(AspeServer.Interface.IZakazka _zak, System.Collections.ArrayList _Seznam)
        {

            InitializeComponent();
            // MyInit talks to the server through zak and SdileneObjekty, so it is skipped when the
            // designer creates the form.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                MyInit(_zak, _Seznam);

        }

        public Boolean AktivSeznam { get; set; }

        void MyInit(AspeServer.Interface.IZakazka _zak, System.Collections.ArrayList _Seznam)
        {
             zak = _zak;
             seznam = _Seznam;


            richTextBox1.Clear();
            Jedna = _zak.VratPopisDoStromu();
            richTextBox1.AppendText(Jedna);

            // pridat seznam
            if (seznam != null)
            {
                DataSet setr = SdileneObjekty.ModulASPESpravce.VratPopisySetrideneZakazek(seznam);

                if (setr != null)
                {
                    // Keeps only rows with kod > 0 and orders them by znacka, ascending.
                    DataView napvSeznVychoz = new DataView(setr.Tables[0], "kod>0", "znacka ASC", System.Data.DataViewRowState.CurrentRows);

                    foreach (DataRowView dr in napvSeznVychoz)
                    {
                        // The first description is added without a separator so the list has no
                        // leading empty line.
                        if (Mnoho == string.Empty)
                            Mnoho += dr["popis"].ToString();
                        else
                            Mnoho += "\n" + dr["popis"].ToString();

                        KodyTridene.Add(dr["kod"]);
                    }
                    // Checking rbSeznam fires rbSeznam_CheckedChanged, which already sets
                    // AktivSeznam and the variant panel state.
                    rbSeznam.Enabled = true;
                    rbSeznam.Checked = true;
                    rbSeznam.Text += " (" + seznam.Count.ToString() + " ve výběru)";
                }
            }
            else
            {
                // The button is enabled only long enough to append the count, then disabled,
                // leaving single mode as the only choice.
                rbSeznam.Enabled = true;
                rbSeznam.Text += " (0 ve výběru)";
                rbOznacena.Checked = true;
                rbSeznam.Enabled = false;
            }
            // When no list was passed, rbSeznam stays unchecked, so the && stops before
            // _Seznam.Count is read; a non-empty list is also required.
            AktivSeznam = rbSeznam.Checked && _Seznam.Count > 0;

           
            typ_zak = (byte)zak.TypStav;
            // OK starts disabled; a radio handler or the combo handlers enable it later.
            button2.Enabled = false; 

            // Without TELDAREL the option is hidden and isNDSvpredcasnomUzivani stays false.
            if (!SdileneObjekty.ModulASPESpravce.TELDAREL)
                rbVPredcasUziv.Visible = false;
            else
            {

                // One row with a non-null teldarel_vpredcasnom is enough to set the flag. The flag then
                // changes which options the switch offers for type 1.
                foreach (DataRow rUziti in zak.VratNDSvpredcasom().Tables[0].Rows)
                {
                    if (rUziti["teldarel_vpredcasnom"] != DBNull.Value)
                        isNDSvpredcasnomUzivani = true;
                }
            }

            // True when the licence count for the module is above zero; it gates the variant panel
            // in the radio handlers.
            vyrPlanPovolen = (SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ILicence).NactiPocetLicenciModulu((int)AspeSdilene.Enums.ModulyHWKlice.VyrobniPlan, "") > 0;

            // Selecting stored variants here fires the combo handlers, which set button2.Enabled
            // again, so OK can be on before any option is picked when both stored variants are
            // found.
            naplnComba();
            switch (typ_zak)
            {

                case 0://  "Projekční příprava (vývoj)";

                    // radioButton1 is offered only when the current variant is in the
                    // Vezkusnym_provozu state; otherwise radioButton5 is offered in its place.
                    if (zak.VratAktualniVariantu().TypStav == Enums.Zakazky_VAR_typ_stav.Vezkusnym_provozu)
                    {
                        radioButton1.Enabled = true;
                        radioButton2.Enabled = true;
                        radioButton3.Enabled = false;
                        radioButton4.Enabled = true;
                        radioButton5.Enabled = false;
                    }
                    else
                    {
                        radioButton1.Enabled = false;
                        radioButton2.Enabled = true;
                        radioButton3.Enabled = false;
                        radioButton4.Enabled = true;
                        radioButton5.Enabled = true;
                    }
                    rbVPredcasUziv.Enabled = false;
                    break;

                case 1://  "Stavba v provozu";

                    // With the flag set, radioButton2 is offered and rbVPredcasUziv is not;
                    // without it, the reverse.
                    if (isNDSvpredcasnomUzivani)
                    {
                        radioButton1.Enabled = true;
                        radioButton2.Enabled = true;
                        radioButton3.Enabled = true;
                        radioButton4.Enabled = false;
                        radioButton5.Enabled = false;
                        rbVPredcasUziv.Enabled = false;
                        typZakNDSvpredcasnom = true;
                    }
                    else
                    {
                        radioButton1.Enabled = true;
                        radioButton2.Enabled = false;
                        radioButton3.Enabled = true;
                        radioButton4.Enabled = false;
                        radioButton5.Enabled = false;
                        rbVPredcasUziv.Enabled = true;
                    }
                    break;

                case 2://  "Rozpracovaný projekt";

                    radioButton1.Enabled = false;
                    radioButton2.Enabled = true;
                    radioButton3.Enabled = false;
                    radioButton4.Enabled = false;
                    radioButton5.Enabled = false;
                    rbVPredcasUziv.Enabled = true;
                    break;

                case 3://  "Archivní zdroj"

                    radioButton1.Enabled = true;
                    radioButton2.Enabled = false;
                    radioButton3.Enabled = false;
                    radioButton4.Enabled = false;
                    radioButton5.Enabled = false;
                    rbVPredcasUziv.Enabled = false;
                    break;

                // Any other type disables every option, so no radio handler can enable OK.
                default:
                    radioButton1.Enabled = false;
                    radioButton2.Enabled = false;
                    radioButton3.Enabled = false;
                    radioButton4.Enabled = false;
                    radioButton5.Enabled = false;
                    rbVPredcasUziv.Enabled = false;
                    break;
            }
        }





      
        /// <summary>
        /// Appends text and styles only the new part by selecting from the old length to the end.
        /// Example: with "abc" in the box, appending "de" selects start 3, length 2.
        /// </summary>
        void NastaveVzhledTextu(string text,Color barva,FontStyle font)
        {
            int delka = richTextBox1.Text.Length;
            richTextBox1.SuspendLayout();
            richTextBox1.AppendText(text);
            richTextBox1.SelectionStart = delka;
            richTextBox1.SelectionLength = richTextBox1.Text.Length - delka;

            richTextBox1.SelectionFont = new Font(Control.DefaultFont.FontFamily, Control.DefaultFont.Size, font);
            richTextBox1.SelectionColor = barva;
            richTextBox1.ResumeLayout();
        }

        /// <summary>
        /// Fills both combos with the same labels, "znacka - nazev", for each variant of zak whose
        /// typ_stav is not 1, recording each code in kodyVar. It then preselects the variants
        /// stored in zak's properties.
        /// </summary>
        void naplnComba()
        {
            // All three lists are cleared together so indexes stay aligned on a refill.
            if (cbVynos.Items.Count > 0)
                cbVynos.Items.Clear();
            if (cbNaklad.Items.Count > 0)
                cbNaklad.Items.Clear();
            kodyVar.Clear();
              dsVar= zak.ProvedPrikazVracejiciData(string.Format("select kod, znacka, nazev, typ_stav from r_zakazky_var where k_zakazka = {0}",zak.KodVety));
            foreach (DataRow row in dsVar.Tables[0].Rows)
            {
                // The unboxing cast needs the column to hold a byte; another numeric type would
                // throw.
                if ((byte)row["typ_stav"] != 1)
                {
                    string iretezec = row["znacka"].ToString().Trim() + " - " + row["nazev"].ToString().Trim();

                    kodyVar.Add((int)row["kod"]);
                    cbVynos.Items.Add(iretezec);
                    cbNaklad.Items.Add(iretezec);
                }
            }

            DataSet dsVlastDefinVar =(zak as AspeServer.Interface.IPrvek).VratVlastnosti(new string[] { "k_varianta_vynos", "k_varianta_naklad" });

            if (dsVlastDefinVar != null && dsVlastDefinVar.Tables.Count > 0 && dsVlastDefinVar.Tables[0].Rows.Count > 0)
            {
                // The is int test skips DBNull and other types, leaving the combo unselected.
                if (dsVlastDefinVar.Tables[0].Rows[0]["k_varianta_vynos"] is int)
                {
                    int k_varVynos = (int)dsVlastDefinVar.Tables[0].Rows[0]["k_varianta_vynos"];

                    // Finds the position of the stored code. Example: kodyVar [12, 15, 20] and
                    // stored 15 give index 1. A code that is not in the list leaves the combo
                    // unselected and the variant at -1.
                    for (int i = 0; i < kodyVar.Count; i++)
                    {
                        if ((int)kodyVar[i] == k_varVynos)
                        {
                            cbVynos.SelectedIndex = i;
                            break;
                        }
                    }


                   
                }
                if (dsVlastDefinVar.Tables[0].Rows[0]["k_varianta_naklad"] is int)
                {
                    int k_varNaklad = (int)dsVlastDefinVar.Tables[0].Rows[0]["k_varianta_naklad"];

                    for (int i = 0; i < kodyVar.Count; i++)
                    {
                        if ((int)kodyVar[i] == k_varNaklad)
                        {
                            cbNaklad.SelectedIndex = i;
                            break;
                        }
                    }
                }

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
        }
        /// <summary>
        /// Designer layout: it wires every CheckedChanged and Click handler and starts with
        /// rbOznacena checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZmenaTypuStavby));
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.labelNaklad = new System.Windows.Forms.Label();
            this.labelVynos = new System.Windows.Forms.Label();
            this.cbNaklad = new System.Windows.Forms.ComboBox();
            this.cbVynos = new System.Windows.Forms.ComboBox();
            this.asPanelVyrPlan = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton5 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbVPredcasUziv = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbOznacena = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbSeznam = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.asPanelVyrPlan.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.errorProvider.SetIconAlignment(this.radioButton1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton1.IconAlignment"))));
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.errorProvider.SetIconAlignment(this.radioButton2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton2.IconAlignment"))));
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.errorProvider.SetIconAlignment(this.radioButton3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton3.IconAlignment"))));
            this.radioButton3.Name = "radioButton3";
            this.helpProvider.SetShowHelp(this.radioButton3, ((bool)(resources.GetObject("radioButton3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton3, resources.GetString("radioButton3.ToolTipTitle"));
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.errorProvider.SetIconAlignment(this.radioButton4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton4.IconAlignment"))));
            this.radioButton4.Name = "radioButton4";
            this.helpProvider.SetShowHelp(this.radioButton4, ((bool)(resources.GetObject("radioButton4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton4, resources.GetString("radioButton4.ToolTipTitle"));
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.errorProvider.SetIconAlignment(this.richTextBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("richTextBox1.IconAlignment"))));
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            resources.ApplyResources(this.panel1, "panel1");
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.errorProvider.SetIconAlignment(this.button2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button2.IconAlignment"))));
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.errorProvider.SetIconAlignment(this.button1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button1.IconAlignment"))));
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // labelNaklad
            // 
            this.errorProvider.SetIconAlignment(this.labelNaklad, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelNaklad.IconAlignment"))));
            resources.ApplyResources(this.labelNaklad, "labelNaklad");
            this.labelNaklad.Name = "labelNaklad";
            this.helpProvider.SetShowHelp(this.labelNaklad, ((bool)(resources.GetObject("labelNaklad.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelNaklad, resources.GetString("labelNaklad.ToolTipTitle"));
            // 
            // labelVynos
            // 
            this.errorProvider.SetIconAlignment(this.labelVynos, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelVynos.IconAlignment"))));
            resources.ApplyResources(this.labelVynos, "labelVynos");
            this.labelVynos.Name = "labelVynos";
            this.helpProvider.SetShowHelp(this.labelVynos, ((bool)(resources.GetObject("labelVynos.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelVynos, resources.GetString("labelVynos.ToolTipTitle"));
            // 
            // cbNaklad
            // 
            this.errorProvider.SetIconAlignment(this.cbNaklad, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbNaklad.IconAlignment"))));
            resources.ApplyResources(this.cbNaklad, "cbNaklad");
            this.cbNaklad.Name = "cbNaklad";
            this.helpProvider.SetShowHelp(this.cbNaklad, ((bool)(resources.GetObject("cbNaklad.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbNaklad, resources.GetString("cbNaklad.ToolTipTitle"));
            this.cbNaklad.SelectedIndexChanged += new System.EventHandler(this.cbNaklad_SelectedIndexChanged);
            // 
            // cbVynos
            // 
            this.errorProvider.SetIconAlignment(this.cbVynos, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbVynos.IconAlignment"))));
            resources.ApplyResources(this.cbVynos, "cbVynos");
            this.cbVynos.Name = "cbVynos";
            this.helpProvider.SetShowHelp(this.cbVynos, ((bool)(resources.GetObject("cbVynos.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbVynos, resources.GetString("cbVynos.ToolTipTitle"));
            this.cbVynos.SelectedIndexChanged += new System.EventHandler(this.cbVynos_SelectedIndexChanged);
            // 
            // asPanelVyrPlan
            // 
            resources.ApplyResources(this.asPanelVyrPlan, "asPanelVyrPlan");
            this.asPanelVyrPlan.BackColor = System.Drawing.Color.White;
            this.asPanelVyrPlan.Controls.Add(this.cbNaklad);
            this.asPanelVyrPlan.Controls.Add(this.labelVynos);
            this.asPanelVyrPlan.Controls.Add(this.labelNaklad);
            this.asPanelVyrPlan.Controls.Add(this.cbVynos);
            this.asPanelVyrPlan.HeaderHeight = 24;
            this.asPanelVyrPlan.HomeLocation = new System.Drawing.Point(290, 131);
            this.asPanelVyrPlan.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.asPanelVyrPlan, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelVyrPlan.IconAlignment"))));
            this.asPanelVyrPlan.Name = "asPanelVyrPlan";
            this.helpProvider.SetShowHelp(this.asPanelVyrPlan, ((bool)(resources.GetObject("asPanelVyrPlan.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelVyrPlan, resources.GetString("asPanelVyrPlan.ToolTipTitle"));
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.errorProvider.SetIconAlignment(this.radioButton5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton5.IconAlignment"))));
            this.radioButton5.Name = "radioButton5";
            this.helpProvider.SetShowHelp(this.radioButton5, ((bool)(resources.GetObject("radioButton5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton5, resources.GetString("radioButton5.ToolTipTitle"));
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // rbVPredcasUziv
            // 
            resources.ApplyResources(this.rbVPredcasUziv, "rbVPredcasUziv");
            this.errorProvider.SetIconAlignment(this.rbVPredcasUziv, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbVPredcasUziv.IconAlignment"))));
            this.rbVPredcasUziv.Name = "rbVPredcasUziv";
            this.helpProvider.SetShowHelp(this.rbVPredcasUziv, ((bool)(resources.GetObject("rbVPredcasUziv.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbVPredcasUziv, resources.GetString("rbVPredcasUziv.ToolTipTitle"));
            this.rbVPredcasUziv.UseVisualStyleBackColor = true;
            this.rbVPredcasUziv.CheckedChanged += new System.EventHandler(this.rbVPredcasUziv_CheckedChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.rbOznacena);
            this.groupBox1.Controls.Add(this.rbSeznam);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // rbOznacena
            // 
            resources.ApplyResources(this.rbOznacena, "rbOznacena");
            this.rbOznacena.Checked = true;
            this.errorProvider.SetIconAlignment(this.rbOznacena, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbOznacena.IconAlignment"))));
            this.rbOznacena.Name = "rbOznacena";
            this.helpProvider.SetShowHelp(this.rbOznacena, ((bool)(resources.GetObject("rbOznacena.ShowHelp"))));
            this.rbOznacena.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbOznacena, resources.GetString("rbOznacena.ToolTipTitle"));
            this.rbOznacena.CheckedChanged += new System.EventHandler(this.rbOznacena_CheckedChanged_1);
            // 
            // rbSeznam
            // 
            resources.ApplyResources(this.rbSeznam, "rbSeznam");
            this.errorProvider.SetIconAlignment(this.rbSeznam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbSeznam.IconAlignment"))));
            this.rbSeznam.Name = "rbSeznam";
            this.helpProvider.SetShowHelp(this.rbSeznam, ((bool)(resources.GetObject("rbSeznam.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbSeznam, resources.GetString("rbSeznam.ToolTipTitle"));
            this.rbSeznam.CheckedChanged += new System.EventHandler(this.rbSeznam_CheckedChanged);
            // 
            // frmZmenaTypuStavby
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.rbVPredcasUziv);
            this.Controls.Add(this.radioButton5);
            this.Controls.Add(this.asPanelVyrPlan);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.radioButton4);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Name = "frmZmenaTypuStavby";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.asPanelVyrPlan.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();

        }

        /// <summary>
        /// OK only closes; the caller reads the chosen values from the properties.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Each type handler fires on both check and uncheck and writes _Typ_Stav without testing
        /// Checked.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
      
            // OK stays off only for typ_zak 0 when the current variant is not in
            // Vezkusnym_provozu; any other type enables it.
            button2.Enabled = (typ_zak != 0 || zak.VratAktualniVariantu().TypStav == Enums.Zakazky_VAR_typ_stav.Vezkusnym_provozu);
            _Typ_Stav =(byte)AspeSdilene.Enums.Zakazky_typ_stav.Projekcni_priprava;
        }



        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            button2.Enabled = povolZmenu;

            // The variant panel opens only in single mode, with the licence, and while this option
            // is checked and enabled.
            asPanelVyrPlan.Enabled = !AktivSeznam && radioButton2.Checked&& vyrPlanPovolen && radioButton2.Enabled;

            _Typ_Stav = (byte)AspeSdilene.Enums.Zakazky_typ_stav.Stavba_v_provozu;
        }



        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            // When the type is already 2, this option keeps OK disabled.
            button2.Enabled = !(typ_zak == 2);
            _Typ_Stav = (byte)AspeSdilene.Enums.Zakazky_typ_stav.Rozpracovany_projekt; 
        }

  
        private void radioButton4_CheckedChanged(object sender, EventArgs e)
            {
            // When the type is already 3, this option keeps OK disabled.
            button2.Enabled = !(typ_zak == 3);
            _Typ_Stav = (byte)AspeSdilene.Enums.Zakazky_typ_stav.Archivni_zdroj; 
        }

        private void cbVynos_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbVynos.SelectedIndex > -1)
                _k_vynosova_var = (int)kodyVar[cbVynos.SelectedIndex];
            else
                _k_vynosova_var = -1;

            // OK requires both variants, whichever option is checked.
            button2.Enabled = _k_nakladova_var > -1 && _k_vynosova_var > -1;
       
        
                // The result is remembered per option, so re-selecting radioButton2 or
                // rbVPredcasUziv restores the matching OK state.
                if (radioButton2.Checked)
                    povolZmenu = _k_nakladova_var > -1 && _k_vynosova_var > -1;

                if (rbVPredcasUziv.Checked)
                    povolZmenuTELDAREL = _k_nakladova_var > -1 && _k_vynosova_var > -1;
        }

        private void cbNaklad_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index maps to a code only because kodyVar mirrors the combo items.
            if (cbNaklad.SelectedIndex > -1)
                _k_nakladova_var = (int)kodyVar[cbNaklad.SelectedIndex];
            else
                _k_nakladova_var = -1;

            button2.Enabled = _k_nakladova_var > -1 && _k_vynosova_var > -1;

            if (radioButton2.Checked)
                povolZmenu = _k_nakladova_var > -1 && _k_vynosova_var > -1;

            if (rbVPredcasUziv.Checked)
                povolZmenuTELDAREL = _k_nakladova_var > -1 && _k_vynosova_var > -1;
        }


        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            // OK is disabled only when typ_zak is 6.
            button2.Enabled = !(typ_zak == 6);
            _Typ_Stav = (byte)AspeSdilene.Enums.Zakazky_typ_stav.Vezkusnym_provozu;
        }

        private void rbVPredcasUziv_CheckedChanged(object sender, EventArgs e)
        {
            // OK follows the variant check made by the combo handlers while this option was
            // checked, and is true until then.
            button2.Enabled = povolZmenuTELDAREL;

            asPanelVyrPlan.Enabled = (rbVPredcasUziv.Checked && vyrPlanPovolen && rbVPredcasUziv.Enabled);
            _Typ_Stav = (byte)AspeSdilene.Enums.Zakazky_typ_stav.Stavba_v_provozu;
            // The type is the same as for radioButton2; only this flag tells the two apart. It
            // follows the button, so choosing another option afterwards clears it.
            _TELDAREL_Vpredcasom = rbVPredcasUziv.Checked;
        }

        private void vyberObjektu2_Load(object sender, EventArgs e)
        {

        }

        private void rbOznacena_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rbSeznam_CheckedChanged(object sender, EventArgs e)
        {
            AktivSeznam = rbSeznam.Checked;
            // The variant panel is disabled whenever the list mode is active; in single-contract mode
            // it is enabled on the same terms as in radioButton2's and rbVPredcasUziv's handlers.
            asPanelVyrPlan.Enabled = !AktivSeznam && vyrPlanPovolen
                && (radioButton2.Checked && radioButton2.Enabled || rbVPredcasUziv.Checked && rbVPredcasUziv.Enabled);
        }

        /// <summary>
        /// This handler fires when rbOznacena is checked and when it is unchecked, so it alone
        /// switches the text between the single description and the sorted list.
        /// </summary>
        private void rbOznacena_CheckedChanged_1(object sender, EventArgs e)
        {
            richTextBox1.Clear();
            if (rbOznacena.Checked)
                richTextBox1.AppendText(Jedna);
            else
                richTextBox1.AppendText(Mnoho);
        }
    }
}
