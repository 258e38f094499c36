/*
 * Collects the print parameters for a set of invoice recapitulation reports and returns them as a
 * one-row DataTable. At construction, MyInit walks up the prvek tree and loads the client list
 * into dsDodavatele and comboBox1. It then sets the control defaults and runs vyberTisku for the
 * checked report type. vyberTisku is the shared CheckedChanged handler of the report-type radios.
 * It decides which panels are enabled and sets the report number label. NaplnTabulku then reads
 * mostly the enabled panels, so the enabled state works as the contract between the two. PovolTisk
 * is expected to pass before DejParametry runs, because NaplnTabulku indexes dsDodavatele by the
 * combo selection and casts the range pickers without checks.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TextBoxs;
using TYP_FIRMY = AspeSdilene.Enums.TYP_FIRMY;
using TYP_UZLU = AspeSdilene.Enums.TYP_UZLU;
using AspeSdilene;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// The interface members read only control state and dsDodavatele. None of them calls the
    /// server again after MyInit.
    /// </summary>
    public class ucFakturace_Rekapitulace : UserControl, SdileneCtrls.IParametrySestavy
    {
        public ucFakturace_Rekapitulace(AspeServer.Interface.IPrvek prvek)
        {
            // InitializeComponent must run first, because MyInit sets properties on the controls
            // it creates.
            InitializeComponent();

            // GetService returns a designer host only inside the Visual Studio designer. MyInit
            // needs a live prvek and server data, so it runs only at run time.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit(prvek);
            }
        }

        /// <summary>
        /// This is filled once in MyInit. In table 0, the znacka and nazev columns give the combo
        /// text and the kod column gives the value written as Objednatel.
        /// </summary>
        private DataSet dsDodavatele;
        private AspeServer.Interface.IPrvek prvek;

        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return prvek; }
        }

        /// <summary>
        /// This is read once from the contract node in MyInit. It only decides whether the rbpuvZBV
        /// sort option can be chosen.
        /// </summary>
        private bool cerpatDodatek;

        /// <summary>
        /// The header, company and date/time controls are moved onto the shared optional tab at
        /// fixed positions. The tab's own label and combo are placed beside them.
        /// </summary>
        public Control GetOptionalTab()
        {
            ZalozkaVolitelne.Volitelne zalVol = new ZalozkaVolitelne.Volitelne();

            zalVol.pridejControl(asPanel_Zhotovitel_v_zahlavi, new System.Drawing.Point(16, 16));
            zalVol.pridejControl(asPanelhlavicka, new System.Drawing.Point(182, 16));
            zalVol.pridejControl(checkBoxDateTime, new System.Drawing.Point(348, 66));
            zalVol.label1.Location = new System.Drawing.Point(348, 16);
            zalVol.comboBox1.Location = new System.Drawing.Point(348, 33);

            // The moved panels are still fields of this control, so NaplnTabulku keeps reading
            // their Enabled and Checked state wherever they are shown.
            return zalVol;
        }

        /// <summary>
        /// This talks to the server twice: once for the clients on the variant node and once for
        /// the flag on its parent. Everything after that only sets control state.
        /// </summary>
        private void MyInit(AspeServer.Interface.IPrvek prvek)
        {
            // The user cannot pick this report type, because the radio is disabled here and
            // nothing in this control enables it again.
            rBFaMetro.Enabled = false;

            AspeServer.Interface.IPrvek aktZakazka = prvek;
            // This climbs parents until it reaches the VARIANTARYPOCTU node. The contract
            // properties are then read from that node's parent, which must be an IZakazka.
            while (aktZakazka.TypPrvku != TYP_UZLU.VARIANTARYPOCTU)
                aktZakazka = aktZakazka.Parent;

            // dsDodavatele is filled from the VARIANTARYPOCTU node reached above. The client loop
            // below and the Objednatel lookup in NaplnTabulku both rely on it being set.
            dsDodavatele = ((AspeServer.Interface.IVarianta)aktZakazka).VratObjednateleZFaktur();

            // isnull(...,0) turns a missing value into 0, so an unset flag reads as false. In that
            // case rbpuvZBV stays disabled.
            cerpatDodatek = Convert.ToBoolean(((AspeServer.Interface.IZakazka)aktZakazka.Parent).VratVlastnost("isnull(cerpani_dodatku,0)"));

            // rbRokMesicCislo is checked before rbpuvZBV may be disabled, so the sort group still
            // has a selection when the second option is unavailable.
            rbRokMesicCislo.Checked = true;
            rbpuvZBV.Enabled = cerpatDodatek;

            // The combo items are added in the same order as the table rows. This keeps
            // SelectedIndex usable as a row index when the client code is read back in
            // NaplnTabulku.
            foreach (DataRow row in dsDodavatele.Tables[0].Rows)
            {
                comboBox1.Items.Add(row["znacka"].ToString().Trim() + " - " + row["nazev"].ToString().Trim());
            }
            // All three month pickers start on the first day of the current month.
            DateTime datum = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            aspeDateTimePicker1.Datum = datum;
            DatOd.Datum = datum;
            DatDo.Datum = datum;
            // rBFaNaStavbu is not checked by the designer, so setting this raises CheckedChanged
            // and runs vyberTisku now. The loop at the end of MyInit then runs it again for the
            // same button.
            rBFaNaStavbu.Checked = true;
            // radioButton6 is the default recapitulation kind. NaplnTabulku writes it as DejBer 0.
            radioButton6.Checked = true;
            asPanelOdDo.Enabled = chBVzhledMTS.Checked;
            // Only the panel titles depend on the company role. The values the radio buttons write
            // are the same for both roles.
            if (AspeClient.Tools.RoleFirmy.TypFirmy() == TYP_FIRMY.INVESTOR)
            {
                asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviInv");
                asPanelhlavicka.Text = StringResource.GetString("strFirmaVHlavicce");
            }
            else
            {
                asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviDod");
                asPanelhlavicka.Text = StringResource.GetString("strZhotovitelVHlavicce");
            }

            // This re-runs vyberTisku for whichever report type is checked, so the enabled panels
            // and the report number match that type. It overrides the asPanelOdDo state set just
            // above.
            foreach (Control con in asPanelTypSestavy.Controls)
            {
                // The exact type comparison tests only AspeRadioButton children. chBVzhledMTS sits
                // in the same panel and is skipped.
                if (con.GetType() == typeof (AspeRadioButton) && ((AspeRadioButton) con).Checked)
                {
                    vyberTisku(con, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Adds twelve month-name resources in a fixed order and keeps any existing items, so
        /// calling it twice on one combo gives 24 items.
        /// </summary>
        private void NaplnMesice(ComboBox combo)
        {
            combo.Items.Add(StringResource.GetString("strLeden"));
            combo.Items.Add(StringResource.GetString("strUnor"));
            combo.Items.Add(StringResource.GetString("strBrezen"));
            combo.Items.Add(StringResource.GetString("strDuben"));
            combo.Items.Add(StringResource.GetString("strKveten"));
            combo.Items.Add(StringResource.GetString("strCerven"));
            combo.Items.Add(StringResource.GetString("strCervenec"));
            combo.Items.Add(StringResource.GetString("strSrpen"));
            combo.Items.Add(StringResource.GetString("strZari"));
            combo.Items.Add(StringResource.GetString("strRijen"));
            combo.Items.Add(StringResource.GetString("strListopad"));
            combo.Items.Add(StringResource.GetString("strProsinec"));
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here. The child controls are disposed by
            // base.Dispose through the Controls collection.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFakturace_Rekapitulace));
            this.asPanel_Zhotovitel_v_zahlavi = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBZeStavbyZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetiknoutZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelhlavicka = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbNetiknoutH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZeStavbyH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelTypRekapitulace = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton8 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton7 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton6 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelObjednatel = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chBBankSpoj = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.asPanelTypSestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBrakapFaSeSlevou = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZalohFA = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBprenosDPHOBJ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBPrenosDPH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chBVzhledMTS = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.rBRekapZaloh = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBFaMetro = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBFAStavbaObjednatelObdobi = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBFANaStavbuZAObj = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBFaNaStavbu = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelOdDo = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.DatDo = new AspeClient.SdileneCtrls.MesicRokKalendar.MonthPicker2();
            this.DatOd = new AspeClient.SdileneCtrls.MesicRokKalendar.MonthPicker2();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.asPanelObdobi = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.aspeDateTimePicker1 = new AspeClient.SdileneCtrls.MesicRokKalendar.MonthPicker2();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.PRazeniFA = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbpuvZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbRokMesicCislo = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBoxDateTime = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanel_Zhotovitel_v_zahlavi.SuspendLayout();
            this.asPanelhlavicka.SuspendLayout();
            this.asPanelTypRekapitulace.SuspendLayout();
            this.asPanelObjednatel.SuspendLayout();
            this.asPanelTypSestavy.SuspendLayout();
            this.asPanelOdDo.SuspendLayout();
            this.asPanelObdobi.SuspendLayout();
            this.PRazeniFA.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanel_Zhotovitel_v_zahlavi
            // 
            this.asPanel_Zhotovitel_v_zahlavi.BackColor = System.Drawing.Color.White;
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZeStavbyZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZKoreneZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rbNetiknoutZ);
            resources.ApplyResources(this.asPanel_Zhotovitel_v_zahlavi, "asPanel_Zhotovitel_v_zahlavi");
            this.asPanel_Zhotovitel_v_zahlavi.HeaderHeight = 24;
            this.asPanel_Zhotovitel_v_zahlavi.HomeLocation = new System.Drawing.Point(584, 533);
            this.asPanel_Zhotovitel_v_zahlavi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Background;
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
            // asPanelhlavicka
            // 
            this.asPanelhlavicka.BackColor = System.Drawing.Color.White;
            this.asPanelhlavicka.Controls.Add(this.rbNetiknoutH);
            this.asPanelhlavicka.Controls.Add(this.rBZeStavbyH);
            this.asPanelhlavicka.Controls.Add(this.rBZKoreneH);
            resources.ApplyResources(this.asPanelhlavicka, "asPanelhlavicka");
            this.asPanelhlavicka.HeaderHeight = 24;
            this.asPanelhlavicka.HomeLocation = new System.Drawing.Point(750, 533);
            this.asPanelhlavicka.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Background;
            this.asPanelhlavicka.Name = "asPanelhlavicka";
            // 
            // rbNetiknoutH
            // 
            resources.ApplyResources(this.rbNetiknoutH, "rbNetiknoutH");
            this.rbNetiknoutH.Name = "rbNetiknoutH";
            this.rbNetiknoutH.TabStop = true;
            this.rbNetiknoutH.UseVisualStyleBackColor = true;
            // 
            // rBZeStavbyH
            // 
            resources.ApplyResources(this.rBZeStavbyH, "rBZeStavbyH");
            this.rBZeStavbyH.Name = "rBZeStavbyH";
            // 
            // rBZKoreneH
            // 
            resources.ApplyResources(this.rBZKoreneH, "rBZKoreneH");
            this.rBZKoreneH.Checked = true;
            this.rBZKoreneH.Name = "rBZKoreneH";
            this.rBZKoreneH.TabStop = true;
            // 
            // asPanelTypRekapitulace
            // 
            this.asPanelTypRekapitulace.BackColor = System.Drawing.Color.White;
            this.asPanelTypRekapitulace.Controls.Add(this.radioButton8);
            this.asPanelTypRekapitulace.Controls.Add(this.radioButton7);
            this.asPanelTypRekapitulace.Controls.Add(this.radioButton6);
            resources.ApplyResources(this.asPanelTypRekapitulace, "asPanelTypRekapitulace");
            this.asPanelTypRekapitulace.HeaderHeight = 24;
            this.asPanelTypRekapitulace.HomeLocation = new System.Drawing.Point(328, 12);
            this.asPanelTypRekapitulace.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Background;
            this.asPanelTypRekapitulace.Name = "asPanelTypRekapitulace";
            // 
            // radioButton8
            // 
            resources.ApplyResources(this.radioButton8, "radioButton8");
            this.radioButton8.Name = "radioButton8";
            // 
            // radioButton7
            // 
            resources.ApplyResources(this.radioButton7, "radioButton7");
            this.radioButton7.Name = "radioButton7";
            // 
            // radioButton6
            // 
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.radioButton6.Name = "radioButton6";
            // 
            // asPanelObjednatel
            // 
            this.asPanelObjednatel.BackColor = System.Drawing.Color.White;
            this.asPanelObjednatel.Controls.Add(this.chBBankSpoj);
            this.asPanelObjednatel.Controls.Add(this.comboBox1);
            resources.ApplyResources(this.asPanelObjednatel, "asPanelObjednatel");
            this.asPanelObjednatel.HeaderHeight = 24;
            this.asPanelObjednatel.HomeLocation = new System.Drawing.Point(12, 274);
            this.asPanelObjednatel.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Background;
            this.asPanelObjednatel.Name = "asPanelObjednatel";
            // 
            // chBBankSpoj
            // 
            resources.ApplyResources(this.chBBankSpoj, "chBBankSpoj");
            this.chBBankSpoj.Name = "chBBankSpoj";
            this.chBBankSpoj.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            // 
            // asPanelTypSestavy
            // 
            this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
            this.asPanelTypSestavy.Controls.Add(this.rBrakapFaSeSlevou);
            this.asPanelTypSestavy.Controls.Add(this.rBZalohFA);
            this.asPanelTypSestavy.Controls.Add(this.rBprenosDPHOBJ);
            this.asPanelTypSestavy.Controls.Add(this.rBPrenosDPH);
            this.asPanelTypSestavy.Controls.Add(this.chBVzhledMTS);
            this.asPanelTypSestavy.Controls.Add(this.rBRekapZaloh);
            this.asPanelTypSestavy.Controls.Add(this.rBFaMetro);
            this.asPanelTypSestavy.Controls.Add(this.rBFAStavbaObjednatelObdobi);
            this.asPanelTypSestavy.Controls.Add(this.rBFANaStavbuZAObj);
            this.asPanelTypSestavy.Controls.Add(this.rBFaNaStavbu);
            resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
            this.asPanelTypSestavy.HeaderHeight = 24;
            this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelTypSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Background;
            this.asPanelTypSestavy.Name = "asPanelTypSestavy";
            // 
            // rBrakapFaSeSlevou
            // 
            resources.ApplyResources(this.rBrakapFaSeSlevou, "rBrakapFaSeSlevou");
            this.rBrakapFaSeSlevou.Name = "rBrakapFaSeSlevou";
            this.rBrakapFaSeSlevou.TabStop = true;
            this.rBrakapFaSeSlevou.Tag = "9";
            this.rBrakapFaSeSlevou.UseVisualStyleBackColor = true;
            this.rBrakapFaSeSlevou.CheckedChanged += new System.EventHandler(this.vyberTisku);
            // 
            // rBZalohFA
            // 
            resources.ApplyResources(this.rBZalohFA, "rBZalohFA");
            this.rBZalohFA.Name = "rBZalohFA";
            this.rBZalohFA.TabStop = true;
            this.rBZalohFA.Tag = "8";
            this.rBZalohFA.UseVisualStyleBackColor = true;
            this.rBZalohFA.CheckedChanged += new System.EventHandler(this.vyberTisku);
            // 
            // rBprenosDPHOBJ
            // 
            resources.ApplyResources(this.rBprenosDPHOBJ, "rBprenosDPHOBJ");
            this.rBprenosDPHOBJ.Name = "rBprenosDPHOBJ";
            this.rBprenosDPHOBJ.TabStop = true;
            this.rBprenosDPHOBJ.Tag = "7";
            this.rBprenosDPHOBJ.UseVisualStyleBackColor = true;
            this.rBprenosDPHOBJ.CheckedChanged += new System.EventHandler(this.vyberTisku);
            // 
            // rBPrenosDPH
            // 
            resources.ApplyResources(this.rBPrenosDPH, "rBPrenosDPH");
            this.rBPrenosDPH.Name = "rBPrenosDPH";
            this.rBPrenosDPH.TabStop = true;
            this.rBPrenosDPH.Tag = "6";
            this.rBPrenosDPH.UseVisualStyleBackColor = true;
            this.rBPrenosDPH.CheckedChanged += new System.EventHandler(this.vyberTisku);
            // 
            // chBVzhledMTS
            // 
            resources.ApplyResources(this.chBVzhledMTS, "chBVzhledMTS");
            this.chBVzhledMTS.Name = "chBVzhledMTS";
            this.chBVzhledMTS.UseVisualStyleBackColor = true;
            this.chBVzhledMTS.CheckedChanged += new System.EventHandler(this.chBVzhledMTS_CheckedChanged);
            // 
            // rBRekapZaloh
            // 
            resources.ApplyResources(this.rBRekapZaloh, "rBRekapZaloh");
            this.rBRekapZaloh.Name = "rBRekapZaloh";
            this.rBRekapZaloh.Tag = "5";
            this.rBRekapZaloh.CheckedChanged += new System.EventHandler(this.vyberTisku);
            // 
            // rBFaMetro
            // 
            resources.ApplyResources(this.rBFaMetro, "rBFaMetro");
            this.rBFaMetro.Name = "rBFaMetro";
            this.rBFaMetro.Tag = "4";
            this.rBFaMetro.CheckedChanged += new System.EventHandler(this.vyberTisku);
            // 
            // rBFAStavbaObjednatelObdobi
            // 
            resources.ApplyResources(this.rBFAStavbaObjednatelObdobi, "rBFAStavbaObjednatelObdobi");
            this.rBFAStavbaObjednatelObdobi.Name = "rBFAStavbaObjednatelObdobi";
            this.rBFAStavbaObjednatelObdobi.Tag = "3";
            this.rBFAStavbaObjednatelObdobi.CheckedChanged += new System.EventHandler(this.vyberTisku);
            // 
            // rBFANaStavbuZAObj
            // 
            resources.ApplyResources(this.rBFANaStavbuZAObj, "rBFANaStavbuZAObj");
            this.rBFANaStavbuZAObj.Name = "rBFANaStavbuZAObj";
            this.rBFANaStavbuZAObj.Tag = "2";
            this.rBFANaStavbuZAObj.CheckedChanged += new System.EventHandler(this.vyberTisku);
            // 
            // rBFaNaStavbu
            // 
            resources.ApplyResources(this.rBFaNaStavbu, "rBFaNaStavbu");
            this.rBFaNaStavbu.Name = "rBFaNaStavbu";
            this.rBFaNaStavbu.Tag = "1";
            this.rBFaNaStavbu.CheckedChanged += new System.EventHandler(this.vyberTisku);
            // 
            // asPanelOdDo
            // 
            this.asPanelOdDo.BackColor = System.Drawing.Color.White;
            this.asPanelOdDo.Controls.Add(this.DatDo);
            this.asPanelOdDo.Controls.Add(this.DatOd);
            this.asPanelOdDo.Controls.Add(this.label2);
            this.asPanelOdDo.Controls.Add(this.label1);
            resources.ApplyResources(this.asPanelOdDo, "asPanelOdDo");
            this.asPanelOdDo.HeaderHeight = 24;
            this.asPanelOdDo.HomeLocation = new System.Drawing.Point(328, 110);
            this.asPanelOdDo.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Background;
            this.asPanelOdDo.Name = "asPanelOdDo";
            // 
            // DatDo
            // 
            this.DatDo.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            resources.ApplyResources(this.DatDo, "DatDo");
            this.DatDo.Name = "DatDo";
            // 
            // DatOd
            // 
            this.DatOd.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            resources.ApplyResources(this.DatOd, "DatOd");
            this.DatOd.Name = "DatOd";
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
            // asPanelObdobi
            // 
            this.asPanelObdobi.BackColor = System.Drawing.Color.White;
            this.asPanelObdobi.Controls.Add(this.aspeDateTimePicker1);
            resources.ApplyResources(this.asPanelObdobi, "asPanelObdobi");
            this.asPanelObdobi.HeaderHeight = 24;
            this.asPanelObdobi.HomeLocation = new System.Drawing.Point(328, 191);
            this.asPanelObdobi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Background;
            this.asPanelObdobi.Name = "asPanelObdobi";
            // 
            // aspeDateTimePicker1
            // 
            this.aspeDateTimePicker1.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            resources.ApplyResources(this.aspeDateTimePicker1, "aspeDateTimePicker1");
            this.aspeDateTimePicker1.Name = "aspeDateTimePicker1";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.BackColor = System.Drawing.SystemColors.Control;
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // PRazeniFA
            // 
            this.PRazeniFA.BackColor = System.Drawing.Color.White;
            this.PRazeniFA.Controls.Add(this.rbpuvZBV);
            this.PRazeniFA.Controls.Add(this.rbRokMesicCislo);
            resources.ApplyResources(this.PRazeniFA, "PRazeniFA");
            this.PRazeniFA.HeaderHeight = 24;
            this.PRazeniFA.HomeLocation = new System.Drawing.Point(328, 274);
            this.PRazeniFA.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Background;
            this.PRazeniFA.Name = "PRazeniFA";
            this.PRazeniFA.Tag = "X";
            // 
            // rbpuvZBV
            // 
            resources.ApplyResources(this.rbpuvZBV, "rbpuvZBV");
            this.rbpuvZBV.Name = "rbpuvZBV";
            this.rbpuvZBV.Tag = "X";
            // 
            // rbRokMesicCislo
            // 
            resources.ApplyResources(this.rbRokMesicCislo, "rbRokMesicCislo");
            this.rbRokMesicCislo.Checked = true;
            this.rbRokMesicCislo.Name = "rbRokMesicCislo";
            this.rbRokMesicCislo.TabStop = true;
            this.rbRokMesicCislo.Tag = "X";
            // 
            // checkBoxDateTime
            // 
            resources.ApplyResources(this.checkBoxDateTime, "checkBoxDateTime");
            this.checkBoxDateTime.Checked = true;
            this.checkBoxDateTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDateTime.Name = "checkBoxDateTime";
            this.checkBoxDateTime.UseVisualStyleBackColor = true;
            // 
            // ucFakturace_Rekapitulace
            // 
            this.Controls.Add(this.checkBoxDateTime);
            this.Controls.Add(this.PRazeniFA);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelOdDo);
            this.Controls.Add(this.asPanel_Zhotovitel_v_zahlavi);
            this.Controls.Add(this.asPanelhlavicka);
            this.Controls.Add(this.asPanelTypRekapitulace);
            this.Controls.Add(this.asPanelObjednatel);
            this.Controls.Add(this.asPanelTypSestavy);
            this.Controls.Add(this.asPanelObdobi);
            this.Name = "ucFakturace_Rekapitulace";
            resources.ApplyResources(this, "$this");
            this.asPanel_Zhotovitel_v_zahlavi.ResumeLayout(false);
            this.asPanel_Zhotovitel_v_zahlavi.PerformLayout();
            this.asPanelhlavicka.ResumeLayout(false);
            this.asPanelhlavicka.PerformLayout();
            this.asPanelTypRekapitulace.ResumeLayout(false);
            this.asPanelTypRekapitulace.PerformLayout();
            this.asPanelObjednatel.ResumeLayout(false);
            this.asPanelObjednatel.PerformLayout();
            this.asPanelTypSestavy.ResumeLayout(false);
            this.asPanelTypSestavy.PerformLayout();
            this.asPanelOdDo.ResumeLayout(false);
            this.asPanelOdDo.PerformLayout();
            this.asPanelObdobi.ResumeLayout(false);
            this.PRazeniFA.ResumeLayout(false);
            this.PRazeniFA.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The Tag values of the report-type radios, "1" to "9", feed the report number label
        /// directly. NaplnTabulku also remaps them into Typ_sestavy.
        /// </summary>
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTypSestavy;
        private AspeRadioButton rBFaNaStavbu;
        private AspeRadioButton rBFANaStavbuZAObj;
        private AspeRadioButton rBFAStavbaObjednatelObdobi;
        private AspeRadioButton rBFaMetro;
        private AspeRadioButton rBRekapZaloh;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelObjednatel;
        private ComboBox comboBox1;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTypRekapitulace;
        private AspeRadioButton radioButton6;
        private AspeRadioButton radioButton7;
        private AspeRadioButton radioButton8;
        private AspeCheckBox chBVzhledMTS;
        private AspeRadioButton rBprenosDPHOBJ;
        private AspeRadioButton rBPrenosDPH;
        private AspeRadioButton rBZalohFA;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelhlavicka;
        private AspeRadioButton rbNetiknoutH;
        private AspeRadioButton rBZeStavbyH;
        private AspeRadioButton rBZKoreneH;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_Zhotovitel_v_zahlavi;
        private AspeRadioButton rBZeStavbyZ;
        private AspeRadioButton rBZKoreneZ;
        private AspeRadioButton rbNetiknoutZ;
        private AspeRadioButton rBrakapFaSeSlevou;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelOdDo;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelObdobi;
        private Label cislo_sestavy;
        private SdileneCtrls.MesicRokKalendar.MonthPicker2 aspeDateTimePicker1;
        private AspeClient.SdileneCtrls.Expander.AspePanel PRazeniFA;
        private AspeRadioButton rbpuvZBV;
        private AspeRadioButton rbRokMesicCislo;
        private Label label2;
        private Label label1;
        private SdileneCtrls.MesicRokKalendar.MonthPicker2 DatDo;
        private SdileneCtrls.MesicRokKalendar.MonthPicker2 DatOd;
        private AspeCheckBox chBBankSpoj;
        private AspeCheckBox checkBoxDateTime;
        private System.ComponentModel.Container components;
        #endregion

        #region IParametrySestavy Members

        /// <summary>
        /// A new table is built on every call and nothing is cached, so each result reflects the
        /// controls at that moment.
        /// </summary>
        public System.Data.DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        /// <summary>
        /// Builds a one-row table of print parameters. Columns whose panel is disabled or whose
        /// report type does not use them are never assigned, so they stay DBNull.
        /// </summary>
        private System.Data.DataTable NaplnTabulku()
        {
            System.Data.DataTable tabulka = new System.Data.DataTable("Parametry")
            {
                Columns =
                {
                    {"Typ_sestavy", typeof (int)},
                    {"Objednatel", typeof (int)},
                    {"Datum", typeof (DateTime)},
                    {"MesicOd", typeof (string)},
                    {"RokOd", typeof (string)},
                    {"MesicDo", typeof (string)},
                    {"RokDo", typeof (string)},
                    {"DejBer", typeof (int)},
                    {"zhotovitel_typ", typeof (int)},
                    {"ZhotovitelVZahlavi", typeof (int)},
                    {"tridDOD", typeof (bool)},
                    {"BankovniSpojeni", typeof (bool)},
                    {"TiskDatumuACasu", typeof (bool)}
                }
            };
            System.Data.DataRow novy = tabulka.NewRow();


            if (asPanelTypRekapitulace.Enabled)
            {
                // radioButton6/7/8 map to 0/1/2. If none of them is checked, the value is 3.
                novy["DejBer"] = radioButton6.Checked ? 0 : radioButton7.Checked ? 1 : radioButton8.Checked ? 2 : 3;
            }

            if (asPanelObdobi.Enabled)
            {
                novy["Datum"] = aspeDateTimePicker1.Vysledek;
            }

            if (asPanelObjednatel.Enabled)
            {
                // The row index comes straight from SelectedIndex. PovolTisk returns false while
                // this panel is enabled and nothing is selected (-1), so printing is expected to
                // be blocked before this runs.
                novy["Objednatel"] = dsDodavatele.Tables[0].Rows[comboBox1.SelectedIndex]["kod"];
            }

            // Typ_sestavy does not always equal the radio Tag. Tag "1" gives 1, or 6 when the MTS
            // look is checked. Tags "6" to "9" give 7 to 10. Tags "2" to "5" keep their value. If
            // no type is checked, the value stays 0.
            int param = 0;
            if (rBFaNaStavbu.Checked)
            {
                if (chBVzhledMTS.Checked)
                {
                    param = 6;
                }
                else
                {
                    param = 1;
                }

                // Months below 10 are zero-padded, so March becomes "03". Months 10 to 12 are
                // stored as an int, which the string column converts to "10" to "12", so both the
                // From and To months are always two characters.
                if (((DateTime) DatOd.Vysledek).Month < 10)
                {
                    novy["MesicOd"] = ("0" + ((DateTime) DatOd.Vysledek).Month.ToString());
                }
                else
                {
                    novy["MesicOd"] = ((DateTime) DatOd.Vysledek).Month;
                }

                // Every digit of a four-digit year is a significant digit, so 2024 gives "2024".
                novy["RokOd"] = ((DateTime) DatOd.Vysledek).Year.ToString("############");

                if (((DateTime) DatDo.Vysledek).Month < 10)
                {
                    novy["MesicDo"] = ("0" + ((DateTime) DatDo.Vysledek).Month.ToString());
                }
                else
                {
                    novy["MesicDo"] = ((DateTime) DatDo.Vysledek).Month;
                }

                novy["RokDo"] = ((DateTime) DatDo.Vysledek).Year.ToString("############");
            }
            else if (rBFANaStavbuZAObj.Checked)
            {
                param = 2;
            }
            else if (rBFAStavbaObjednatelObdobi.Checked)
            {
                param = 3;
            }
            else if (rBFaMetro.Checked)
            {
                param = 4;
            }
            else if (rBRekapZaloh.Checked)
            {
                param = 5;
            }
            else if (rBPrenosDPH.Checked)
            {
                param = 7;
            }
            else if (rBprenosDPHOBJ.Checked)
            {
                param = 8;
            }
            else if (rBZalohFA.Checked)
            {
                param = 9;
            }
            else if (rBrakapFaSeSlevou.Checked)
            {
                param = 10;
            }
            // Worked example: with rBZalohFA checked (Tag "8"), Typ_sestavy is 9, while the label
            // shows 7.4.8.
            novy["Typ_sestavy"] = param;

            // While the header panel is disabled, the type is forced to 0. When it is enabled, the
            // checked radio button sets it: from site 2, none 0, from root 1.
            if (asPanelhlavicka.Enabled == false)
            {
                novy["zhotovitel_typ"] = 0;
            }
            else
            {
                // These three checks are independent. Radio grouping leaves at most one of them
                // checked, so at most one assignment runs. If none is checked, the column stays
                // DBNull.
                if (rBZeStavbyH.Checked)
                {
                    novy["zhotovitel_typ"] = 2;
                }
                if (rbNetiknoutH.Checked)
                {
                    novy["zhotovitel_typ"] = 0;
                }
                if (rBZKoreneH.Checked)
                {
                    novy["zhotovitel_typ"] = 1;
                }
            }

            // This value is written whether or not its panel is enabled. The designer default
            // (rBZKoreneZ checked) therefore gives 1.
            if (rbNetiknoutZ.Checked)
            {
                novy["ZhotovitelVZahlavi"] = 0;
            }
            if (rBZKoreneZ.Checked)
            {
                novy["ZhotovitelVZahlavi"] = 1;
            }
            if (rBZeStavbyZ.Checked)
            {
                novy["ZhotovitelVZahlavi"] = 2;
            }

            // This is written even while PRazeniFA is disabled. A checked rbpuvZBV therefore still
            // sends true when the MTS look is on.
            novy["tridDOD"] = rbpuvZBV.Checked;
            // Bank details are sent only when the report type left the checkbox enabled. A checked
            // but disabled box counts as false.
            novy["BankovniSpojeni"] = chBBankSpoj.Enabled && chBBankSpoj.Checked;
            // The checkbox is checked by default, so this is true unless the user clears it on the
            // optional tab.
            novy["TiskDatumuACasu"] = checkBoxDateTime.Checked;

            tabulka.Rows.Add(novy);

            return tabulka;
        }
        
        /// <summary>
        /// This gates printing. A client must be picked whenever the client panel is active, and
        /// both range pickers must hold a DateTime for the on-site report, because NaplnTabulku
        /// casts them directly.
        /// </summary>
        public bool PovolTisk()
        {
            // The panel check comes first, so a missing client blocks printing for every report
            // type that enables the client panel.
            if (asPanelObjednatel.Enabled)
            {
                if (comboBox1.SelectedIndex == -1)
                {
                    return false;
                }
            }
            if (rBFaNaStavbu.Checked)
            {
                // The is-pattern rejects any result that is not a DateTime, including null.
                if (!(DatDo.Vysledek is DateTime) || !(DatOd.Vysledek is DateTime))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The same key is returned whichever check in PovolTisk failed.
        /// </summary>
        public string TextChyby
        {
            // This returns a resource key, not display text.
            get { return "strNejsouParametry"; }
        }

        #endregion

        /// <summary>
        /// Only the rBFaNaStavbu branch of vyberTisku enables chBVzhledMTS. The user can therefore
        /// toggle it, and the sort panel with it, only for that report type.
        /// </summary>
        private void chBVzhledMTS_CheckedChanged(object sender, EventArgs e)
        {
            // Sort order is not offered while the MTS look is chosen.
            PRazeniFA.Enabled = !chBVzhledMTS.Checked;
        }

        /// <summary>
        /// Shared CheckedChanged handler for every report-type radio button. It first disables
        /// every optional panel, then enables only the panels the selected type uses.
        /// </summary>
        private void vyberTisku(object sender, EventArgs e)
        {
            // CheckedChanged fires for both the button being unchecked and the one being checked.
            // Only the newly checked button drives the layout.
            if (((AspeRadioButton) sender).Checked)
            {
                // Every panel is reset first, so switching types leaves nothing enabled from the
                // previous type. chBBankSpoj is not reset here, so each named case sets it itself.
                asPanelTypRekapitulace.Enabled = false;
                asPanelObjednatel.Enabled = false;
                asPanelObdobi.Enabled = false;
                asPanelOdDo.Enabled = false;
                chBVzhledMTS.Enabled = false;
                asPanelhlavicka.Enabled = false;
                asPanel_Zhotovitel_v_zahlavi.Enabled = false;
                PRazeniFA.Enabled = false;
                // The switch keys on the control's Name string. A radio whose Name matches no case
                // falls to the default, which leaves every panel disabled.
                switch (((AspeRadioButton)sender).Name)
                {
                    // Only this type uses the From/To range, which is why PovolTisk checks DatOd
                    // and DatDo for it alone.
                    case "rBFaNaStavbu":
                        chBVzhledMTS.Enabled = true;
                        if (!rBFaNaStavbu.Checked)
                        {
                            chBVzhledMTS.Checked = false;
                        }
                        // The sort panel follows the MTS checkbox, in step with
                        // chBVzhledMTS_CheckedChanged.
                        PRazeniFA.Enabled = !chBVzhledMTS.Checked;
                        asPanelOdDo.Enabled = true;
                        chBVzhledMTS.Enabled = true;
                        chBBankSpoj.Enabled = false;
                        if (rBFaNaStavbu.Checked)
                        {
                            NastavCisloSestavy(rBFaNaStavbu.Tag.ToString());
                        }
                        break;
                    // This type needs a client and offers the header choice and bank details, but
                    // no period.
                    case "rBFANaStavbuZAObj":
                        asPanelhlavicka.Enabled = true;
                        asPanelObjednatel.Enabled = true;
                        chBBankSpoj.Enabled = true;
                        if (rBFANaStavbuZAObj.Checked)
                        {
                            NastavCisloSestavy(rBFANaStavbuZAObj.Tag.ToString());
                        }
                        break;
                    // Worked example: this type enables the recapitulation kind, period, client
                    // and header panels. NaplnTabulku then fills DejBer, Datum and Objednatel and
                    // reads zhotovitel_typ from the radios, and Typ_sestavy becomes 3.
                    case "rBFAStavbaObjednatelObdobi":
                        asPanelTypRekapitulace.Enabled = true;
                        asPanelhlavicka.Enabled = true;
                        asPanelTypRekapitulace.Enabled = true;
                        asPanelObdobi.Enabled = true;
                        asPanelObjednatel.Enabled = true;
                        chBBankSpoj.Enabled = true;
                        if (rBFAStavbaObjednatelObdobi.Checked)
                        {
                            NastavCisloSestavy(rBFAStavbaObjednatelObdobi.Tag.ToString());
                        }
                        break;
                    // Every panel stays disabled for this type.
                    case "rBFaMetro":
                        chBBankSpoj.Enabled = false;
                        break;
                    // These are the same panels as the period recapitulation, without the
                    // recapitulation kind, so DejBer stays DBNull.
                    case "rBRekapZaloh":
                        asPanelObjednatel.Enabled = true;
                        asPanelObdobi.Enabled = true;
                        asPanelhlavicka.Enabled = true;
                        chBBankSpoj.Enabled = true;
                        if (rBRekapZaloh.Checked)
                        {
                            NastavCisloSestavy(rBRekapZaloh.Tag.ToString());
                        }
                        break;
                    // Every panel stays disabled, so PovolTisk passes without a client being
                    // selected.
                    case "rBPrenosDPH":
                        chBBankSpoj.Enabled = false;
                        if (rBPrenosDPH.Checked)
                        {
                            NastavCisloSestavy(rBPrenosDPH.Tag.ToString());
                        }
                        break;
                    // A client is required, but bank details are not offered.
                    case "rBprenosDPHOBJ":
                        asPanelObjednatel.Enabled = true;
                        asPanelhlavicka.Enabled = true;
                        chBBankSpoj.Enabled = false;
                        if (rBprenosDPHOBJ.Checked)
                        {
                            NastavCisloSestavy(rBprenosDPHOBJ.Tag.ToString());
                        }
                        break;
                    // No panel is enabled. The report number comes from the shared call after the
                    // switch.
                    case "rBZalohFA":
                        chBBankSpoj.Enabled = false;
                        break;
                    // This is the only case that enables asPanel_Zhotovitel_v_zahlavi. Even so,
                    // NaplnTabulku writes ZhotovitelVZahlavi for every type.
                    case "rBrakapFaSeSlevou":
                        asPanel_Zhotovitel_v_zahlavi.Enabled = true;
                        chBBankSpoj.Enabled = false;
                        break;
                    default:
                        break;
                }
                // The report number label is always taken from the sender's Tag, so Tag "3" shows
                // "7.4.3". This repeats what the case branches set.
                NastavCisloSestavy(((AspeRadioButton)sender).Tag.ToString());
            }
        }
        
        /// <summary>
        /// Any string is accepted as it is. With the Tag values used here, the label ranges from
        /// 7.4.1 to 7.4.9.
        /// </summary>
        private void NastavCisloSestavy(string cislo)
        {
            // The prefix is fixed. Only the final part comes from the radio button's Tag.
            cislo_sestavy.Text = "7.4." + cislo;
        }


    }
}
