/*
 * Collects print parameters for a drawdown recapitulation report and returns them as a one-row
 * DataTable. The constructor builds the controls and fills the customer combo from the passed
 * DataSet. It then walks up from the given element to its STAVBA node and reads two settings from
 * that node's parent contract. Outside the designer, it also restores the saved date range from
 * configuration. After that, edits to either date picker save the range back to configuration. The
 * Nacitase flag keeps loading code from triggering those writes. DejParametry turns the current
 * control states into the parameter row, PovolTisk checks the dates, and
 * radioButton_CheckedChanged enables or disables groups of controls according to the chosen radio
 * button's Tag.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.DoubleCalendar;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeClient.ZalozkaVolitelne;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.zalozkaParametry;

public class ucFENMERENCerpaniRekapitulace : UserControl, IParametrySestavy
{
    private AspePanel gb_Obdobi_Od;
    private AspePanel gb_Objednatel;
    private AspeCheckBox cbTiskVMene;
    private ComboBox cbObjednatel;
    private ucObecnyStromKV strom;
    private DataTable dtParametry;
    /// <summary>
    /// Holds the chosen radio button's Tag plus one; Zobrazeni_Nazvu_Sestavy builds a title only
    /// for the values 2 and 13.
    /// </summary>
    private int typTisku;
    private IPrvek prvek;
    private DataSet DS_ZP_investori;
    /// <summary>
    /// Holds the chosen radio button's Tag; the value 15 re-enables the period, customer and
    /// check-box options.
    /// </summary>
    private int x_cislo_sestavy;
    private AspeCheckBox cbDatumCasVZahlavi;
    private AspeCheckBox chBZadrzne;
    private Label cislo_sestavy;
    private GroupBox gb_Obdobi_Do;
    private Panel panelStrom;
    private AspeRadioButton rbPodleZnacky;
    private AspeRadioButton rbPodlePorCislo;
    private AspePanel asPanelTriditPolPod;
    private AspeRadioButton rb_jazyk_APO;
    private AspeRadioButton rb_jazyk_BPO;
    private AspeRadioButton rb_jazyk_CPO;
    private AspePanel asPanelDvojJazyk;
    private AspeRadioButton rbNetiknout;
    private AspeRadioButton rbZKorene;
    private AspeRadioButton rBZestavby;
    private AspePanel asPanelZhotVZahl;
    private AspeTextBox tBNazev;
    private AspeRadioButton rBPuvodni;
    private AspeRadioButton rBvolitelny;
    private AspePanel asPanelNadpis;
    private DoubleCalendarPanel doubleCalendarPanel1;
    private Panel panel1;
    private Container components;
    /// <summary>
    /// Read from the contract; when it is 1, PovolTisk skips both date checks.
    /// </summary>
    private int typ_obdobi_cerpani;
    /// <summary>
    /// Rows of table 0 supply the combo entries (znacka, nazev) and the kod written to the
    /// Objednatel parameter.
    /// </summary>
    private DataSet dsZaloha6216;
    private bool Oddelene_cerpani;
    private DataTable dtPovoleneUrovne;
    /// <summary>
    /// Set to true while controls are filled from code, so dateTimeOd_ValueChanged does not write
    /// configuration during loading.
    /// </summary>
    private bool Nacitase;

    /// <summary>
    /// Goes into the Nazev_Sestavy column; it stays empty unless Zobrazeni_Nazvu_Sestavy sets it.
    /// </summary>
    private string Nazev_Sestavy = "";
    private ArrayList Kod_OBJ_OS = new ArrayList();
    private string x_txt_mesic_01 = StringResource.GetString("strLeden");
    private string x_txt_mesic_02 = StringResource.GetString("strUnor");
    private string x_txt_mesic_03 = StringResource.GetString("strBrezen");
    private string x_txt_mesic_04 = StringResource.GetString("strDuben");
    private string x_txt_mesic_05 = StringResource.GetString("strKveten");
    private string x_txt_mesic_06 = StringResource.GetString("strCerven");
    private string x_txt_mesic_07 = StringResource.GetString("strCervenec");
    private string x_txt_mesic_08 = StringResource.GetString("strSrpen");
    private string x_txt_mesic_09 = StringResource.GetString("strZari");
    private string x_txt_mesic_10 = StringResource.GetString("strRijen");
    private string x_txt_mesic_11 = StringResource.GetString("strListopad");
    private string x_txt_mesic_12 = StringResource.GetString("strProsinec");

    public ucFENMERENCerpaniRekapitulace(IPrvek _prvek, DataSet x_DS_ZP_6216)
    {
        // Stays true until the end of the constructor, so no date change during setup is saved to
        // configuration.
        Nacitase = true;
        InitializeComponent();
        // Both pickers share one handler, and that handler saves both values, so a change to
        // either one stores the whole range.
        doubleCalendarPanel1.dateTimeOd.ValueChanged += dateTimeOd_ValueChanged;
        doubleCalendarPanel1.dateTimeDo.ValueChanged += dateTimeOd_ValueChanged;
        prvek = _prvek;
        dsZaloha6216 = x_DS_ZP_6216;
        cBOX_Objednatel();
        cBOX_NaplnMesice();

        // Precondition: _prvek must have a node of type STAVBA at or above it, and that node's
        // parent must be an IZakazka.
        IPrvek uzel = _prvek;
        while (uzel.TypPrvku != TYP_UZLU.STAVBA)
            uzel = uzel.Parent;

        IZakazka zakazka = (IZakazka)uzel.Parent;
        typ_obdobi_cerpani = GlobalObj.VratJakoIntIDBnull(zakazka.VratVlastnost("typ_obdobi_cerpani"));
        // Only the exact value 1 counts as true; any other number gives false.
        Oddelene_cerpani = GlobalObj.VratJakoIntIDBnull(zakazka.VratVlastnost("cerpani_dodatku")) == 1;

        // A designer host is present only when the control is hosted in the forms designer; there,
        // configuration and resource lookups are skipped.
        if (GetService(typeof(IDesignerHost)) == null)
            MyInit(prvek);

        Nacitase = false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ucFENMERENCerpaniRekapitulace));
        cislo_sestavy = new Label();
        gb_Obdobi_Do = new GroupBox();
        panelStrom = new Panel();
        gb_Objednatel = new AspePanel();
        cbObjednatel = new ComboBox();
        asPanelNadpis = new AspePanel();
        rBPuvodni = new AspeRadioButton();
        tBNazev = new AspeTextBox();
        rBvolitelny = new AspeRadioButton();
        asPanelZhotVZahl = new AspePanel();
        rBZestavby = new AspeRadioButton();
        rbZKorene = new AspeRadioButton();
        rbNetiknout = new AspeRadioButton();
        asPanelDvojJazyk = new AspePanel();
        rb_jazyk_CPO = new AspeRadioButton();
        rb_jazyk_BPO = new AspeRadioButton();
        rb_jazyk_APO = new AspeRadioButton();
        chBZadrzne = new AspeCheckBox();
        cbDatumCasVZahlavi = new AspeCheckBox();
        asPanelTriditPolPod = new AspePanel();
        rbPodlePorCislo = new AspeRadioButton();
        rbPodleZnacky = new AspeRadioButton();
        cbTiskVMene = new AspeCheckBox();
        gb_Obdobi_Od = new AspePanel();
        doubleCalendarPanel1 = new DoubleCalendarPanel();
        panel1 = new Panel();
        gb_Objednatel.SuspendLayout();
        asPanelNadpis.SuspendLayout();
        asPanelZhotVZahl.SuspendLayout();
        asPanelDvojJazyk.SuspendLayout();
        asPanelTriditPolPod.SuspendLayout();
        gb_Obdobi_Od.SuspendLayout();
        panel1.SuspendLayout();
        SuspendLayout();
        //
        // cislo_sestavy
        //
        resources.ApplyResources(cislo_sestavy, "cislo_sestavy");
        cislo_sestavy.ForeColor = Color.FromArgb(192, 0, 0);
        cislo_sestavy.Name = "cislo_sestavy";
        //
        // gb_Obdobi_Do
        //
        resources.ApplyResources(gb_Obdobi_Do, "gb_Obdobi_Do");
        gb_Obdobi_Do.Name = "gb_Obdobi_Do";
        gb_Obdobi_Do.TabStop = false;
        //
        // panelStrom
        //
        resources.ApplyResources(panelStrom, "panelStrom");
        panelStrom.Name = "panelStrom";
        //
        // gb_Objednatel
        //
        gb_Objednatel.BackColor = Color.White;
        gb_Objednatel.Controls.Add(cbObjednatel);
        resources.ApplyResources(gb_Objednatel, "gb_Objednatel");
        gb_Objednatel.HeaderHeight = 24;
        gb_Objednatel.HomeLocation = new Point(16, 94);
        gb_Objednatel.HotTrackStyle = HotTrackStyle.None;
        gb_Objednatel.Name = "gb_Objednatel";
        //
        // cbObjednatel
        //
        resources.ApplyResources(cbObjednatel, "cbObjednatel");
        cbObjednatel.Name = "cbObjednatel";
        cbObjednatel.Tag = "X";
        //
        // asPanelNadpis
        //
        asPanelNadpis.BackColor = Color.White;
        asPanelNadpis.Controls.Add(rBPuvodni);
        asPanelNadpis.Controls.Add(tBNazev);
        asPanelNadpis.Controls.Add(rBvolitelny);
        resources.ApplyResources(asPanelNadpis, "asPanelNadpis");
        asPanelNadpis.HeaderHeight = 24;
        asPanelNadpis.HomeLocation = new Point(0, 0);
        asPanelNadpis.HotTrackStyle = HotTrackStyle.None;
        asPanelNadpis.Name = "asPanelNadpis";
        //
        // rBPuvodni
        //
        resources.ApplyResources(rBPuvodni, "rBPuvodni");
        rBPuvodni.Checked = true;
        rBPuvodni.Name = "rBPuvodni";
        rBPuvodni.TabStop = true;
        rBPuvodni.UseVisualStyleBackColor = true;
        //
        // tBNazev
        //
        tBNazev.BackColor = Color.FromArgb(204, 204, 204);
        tBNazev.BorderColor = Color.FromArgb(204, 204, 204);
        tBNazev.CharacterCasing = CharacterCasing.Normal;
        tBNazev.EmptyORFull = true;
        resources.ApplyResources(tBNazev, "tBNazev");
        tBNazev.ForeColor = SystemColors.WindowText;
        tBNazev.MaxLength = 32767;
        tBNazev.Multiline = false;
        tBNazev.Name = "tBNazev";
        tBNazev.PasswordChar = '\0';
        tBNazev.PovinnePole = false;
        tBNazev.ReadOnly = false;
        tBNazev.SelectionStart = 0;
        tBNazev.TextAlign = HorizontalAlignment.Left;
        tBNazev.TextBoxColor = SystemColors.Window;
        //
        // rBvolitelny
        //
        resources.ApplyResources(rBvolitelny, "rBvolitelny");
        rBvolitelny.Name = "rBvolitelny";
        rBvolitelny.UseVisualStyleBackColor = true;
        //
        // asPanelZhotVZahl
        //
        asPanelZhotVZahl.BackColor = Color.White;
        asPanelZhotVZahl.Controls.Add(rBZestavby);
        asPanelZhotVZahl.Controls.Add(rbZKorene);
        asPanelZhotVZahl.Controls.Add(rbNetiknout);
        resources.ApplyResources(asPanelZhotVZahl, "asPanelZhotVZahl");
        asPanelZhotVZahl.HeaderHeight = 24;
        asPanelZhotVZahl.HomeLocation = new Point(0, 111);
        asPanelZhotVZahl.HotTrackStyle = HotTrackStyle.None;
        asPanelZhotVZahl.Name = "asPanelZhotVZahl";
        //
        // rBZestavby
        //
        resources.ApplyResources(rBZestavby, "rBZestavby");
        rBZestavby.Name = "rBZestavby";
        //
        // rbZKorene
        //
        resources.ApplyResources(rbZKorene, "rbZKorene");
        rbZKorene.Checked = true;
        rbZKorene.Name = "rbZKorene";
        rbZKorene.TabStop = true;
        //
        // rbNetiknout
        //
        resources.ApplyResources(rbNetiknout, "rbNetiknout");
        rbNetiknout.Name = "rbNetiknout";
        //
        // asPanelDvojJazyk
        //
        asPanelDvojJazyk.BackColor = Color.White;
        asPanelDvojJazyk.Controls.Add(rb_jazyk_CPO);
        asPanelDvojJazyk.Controls.Add(rb_jazyk_BPO);
        asPanelDvojJazyk.Controls.Add(rb_jazyk_APO);
        resources.ApplyResources(asPanelDvojJazyk, "asPanelDvojJazyk");
        asPanelDvojJazyk.HeaderHeight = 24;
        asPanelDvojJazyk.HomeLocation = new Point(60, 221);
        asPanelDvojJazyk.HotTrackStyle = HotTrackStyle.None;
        asPanelDvojJazyk.Name = "asPanelDvojJazyk";
        //
        // rb_jazyk_CPO
        //
        resources.ApplyResources(rb_jazyk_CPO, "rb_jazyk_CPO");
        rb_jazyk_CPO.Name = "rb_jazyk_CPO";
        //
        // rb_jazyk_BPO
        //
        resources.ApplyResources(rb_jazyk_BPO, "rb_jazyk_BPO");
        rb_jazyk_BPO.Name = "rb_jazyk_BPO";
        //
        // rb_jazyk_APO
        //
        resources.ApplyResources(rb_jazyk_APO, "rb_jazyk_APO");
        rb_jazyk_APO.Checked = true;
        rb_jazyk_APO.Name = "rb_jazyk_APO";
        rb_jazyk_APO.TabStop = true;
        //
        // chBZadrzne
        //
        resources.ApplyResources(chBZadrzne, "chBZadrzne");
        chBZadrzne.Name = "chBZadrzne";
        //
        // cbDatumCasVZahlavi
        //
        resources.ApplyResources(cbDatumCasVZahlavi, "cbDatumCasVZahlavi");
        cbDatumCasVZahlavi.Name = "cbDatumCasVZahlavi";
        //
        // asPanelTriditPolPod
        //
        asPanelTriditPolPod.BackColor = Color.White;
        asPanelTriditPolPod.Controls.Add(rbPodlePorCislo);
        asPanelTriditPolPod.Controls.Add(rbPodleZnacky);
        resources.ApplyResources(asPanelTriditPolPod, "asPanelTriditPolPod");
        asPanelTriditPolPod.HeaderHeight = 24;
        asPanelTriditPolPod.HomeLocation = new Point(164, 111);
        asPanelTriditPolPod.HotTrackStyle = HotTrackStyle.None;
        asPanelTriditPolPod.Name = "asPanelTriditPolPod";
        //
        // rbPodlePorCislo
        //
        resources.ApplyResources(rbPodlePorCislo, "rbPodlePorCislo");
        rbPodlePorCislo.Name = "rbPodlePorCislo";
        //
        // rbPodleZnacky
        //
        resources.ApplyResources(rbPodleZnacky, "rbPodleZnacky");
        rbPodleZnacky.Checked = true;
        rbPodleZnacky.Name = "rbPodleZnacky";
        rbPodleZnacky.TabStop = true;
        //
        // cbTiskVMene
        //
        resources.ApplyResources(cbTiskVMene, "cbTiskVMene");
        cbTiskVMene.Name = "cbTiskVMene";
        //
        // gb_Obdobi_Od
        //
        gb_Obdobi_Od.BackColor = Color.White;
        gb_Obdobi_Od.Controls.Add(doubleCalendarPanel1);
        resources.ApplyResources(gb_Obdobi_Od, "gb_Obdobi_Od");
        gb_Obdobi_Od.HeaderHeight = 24;
        gb_Obdobi_Od.HomeLocation = new Point(16, 14);
        gb_Obdobi_Od.HotTrackStyle = HotTrackStyle.None;
        gb_Obdobi_Od.Name = "gb_Obdobi_Od";
        gb_Obdobi_Od.Tag = "";
        //
        // doubleCalendarPanel1
        //
        doubleCalendarPanel1.JenMesice = false;
        resources.ApplyResources(doubleCalendarPanel1, "doubleCalendarPanel1");
        doubleCalendarPanel1.Name = "doubleCalendarPanel1";
        doubleCalendarPanel1.ShowText = true;
        //
        // panel1
        //
        panel1.Controls.Add(asPanelNadpis);
        panel1.Controls.Add(asPanelTriditPolPod);
        panel1.Controls.Add(asPanelZhotVZahl);
        panel1.Controls.Add(asPanelDvojJazyk);
        resources.ApplyResources(panel1, "panel1");
        panel1.Name = "panel1";
        //
        // ucFENMERENCerpaniRekapitulace
        //
        Controls.Add(panel1);
        Controls.Add(panelStrom);
        Controls.Add(gb_Obdobi_Do);
        Controls.Add(gb_Objednatel);
        Controls.Add(cislo_sestavy);
        Controls.Add(chBZadrzne);
        Controls.Add(cbDatumCasVZahlavi);
        Controls.Add(cbTiskVMene);
        Controls.Add(gb_Obdobi_Od);
        Name = "ucFENMERENCerpaniRekapitulace";
        resources.ApplyResources(this, "$this");
        gb_Objednatel.ResumeLayout(false);
        asPanelNadpis.ResumeLayout(false);
        asPanelNadpis.PerformLayout();
        asPanelZhotVZahl.ResumeLayout(false);
        asPanelZhotVZahl.PerformLayout();
        asPanelDvojJazyk.ResumeLayout(false);
        asPanelDvojJazyk.PerformLayout();
        asPanelTriditPolPod.ResumeLayout(false);
        asPanelTriditPolPod.PerformLayout();
        gb_Obdobi_Od.ResumeLayout(false);
        panel1.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    public Control GetOptionalTab()
    {
        // Builds the optional tab and places the language panel, the title and header panels, and
        // the two header check boxes at fixed coordinates on it.
        Volitelne volitelne = new Volitelne
        {
            comboBox1 = { Location = new Point(379, 153) },
            label1 = { Location = new Point(379, 136) }
        };
        volitelne.pridejControl(asPanelDvojJazyk, new Point(379, 16));
        volitelne.pridejControl(panel1, new Point(16, 16));
        volitelne.pridejControl(cbDatumCasVZahlavi, new Point(395, 186));
        volitelne.pridejControl(cbTiskVMene, new Point(395, 207));
        return volitelne;
    }

    private void dateTimeOd_ValueChanged(object sender, EventArgs e)
    {
        // Ignores changes made while values are being loaded or reset from code.
        if (Nacitase)
            return;
        Konfigurace.ZapisKonfiguraci("DatumOd62", doubleCalendarPanel1.dateTimeOd.Value, true);
        Konfigurace.ZapisKonfiguraci("DatumDo62", doubleCalendarPanel1.dateTimeDo.Value, true);
    }

    public IPrvek VratPrvek => prvek;

    private void MyInit(IPrvek prvek)
    {
        // The designer leaves JenMesice false; it is switched on only at run time.
        doubleCalendarPanel1.JenMesice = true;
        gb_Obdobi_Od.Text = StringResource.GetString("strObdobiOd");
        if (RoleFirmy.TypFirmy() == TYP_FIRMY.INVESTOR)
            asPanelZhotVZahl.Text = StringResource.GetString("strZahlaviInv");
        else
            asPanelZhotVZahl.Text = StringResource.GetString("strZahlaviDod");

        // The handler is detached and the flag is set, so restoring the saved values below does
        // not immediately write them back.
        Nacitase = true;
        doubleCalendarPanel1.dateTimeOd.ValueChanged -= dateTimeOd_ValueChanged;

        // A null result means nothing was saved yet, and the picker keeps its default; a saved
        // value is expected to be a DateTime.
        object hodnota = Konfigurace.VratKonfiguraci("DatumOd62", true);
        if (hodnota != null)
            doubleCalendarPanel1.dateTimeOd.Value = (DateTime)hodnota;

        hodnota = Konfigurace.VratKonfiguraci("DatumDo62", true);
        if (hodnota != null)
            doubleCalendarPanel1.dateTimeDo.Value = (DateTime)hodnota;

        Nacitase = false;
        doubleCalendarPanel1.dateTimeOd.ValueChanged += dateTimeOd_ValueChanged;
    }

    /// <summary>
    /// Builds a single-row table named Parametry. Any column not assigned below stays DBNull. This
    /// includes Str_po_obj, Fakturacni_misto, tisk_za_akt_objekt, tisk_s_DPH and pouze_cerpane_pol.
    /// It also includes the four period columns when the period panel is disabled.
    /// </summary>
    private DataTable NaplnTabulku()
    {
        DataTable tabulka = new DataTable("Parametry");
        tabulka.Columns.Add("Typ_sestavy", typeof(int));
        tabulka.Columns.Add("Jazyk", typeof(int));
        tabulka.Columns.Add("V_mene", typeof(string));
        tabulka.Columns.Add("Str_po_obj", typeof(string));
        tabulka.Columns.Add("Objednatel", typeof(int));
        tabulka.Columns.Add("Rok", typeof(int));
        tabulka.Columns.Add("Mesic", typeof(int));
        tabulka.Columns.Add("Rok_do", typeof(int));
        tabulka.Columns.Add("Mesic_do", typeof(int));
        tabulka.Columns.Add("Fakturacni_misto", typeof(string));
        tabulka.Columns.Add("Zahlavi", typeof(string));
        tabulka.Columns.Add("typ_struktury_obj", typeof(int));
        tabulka.Columns.Add("tisk_za_akt_objekt", typeof(bool));
        tabulka.Columns.Add("tisk_s_DPH", typeof(bool));
        tabulka.Columns.Add("TiskZadrzne", typeof(bool));
        tabulka.Columns.Add("Tisknout_podpisy", typeof(bool));
        tabulka.Columns.Add("Nazev_Sestavy", typeof(string));
        tabulka.Columns.Add("ZhotovitelVZahlavi", typeof(int));
        tabulka.Columns.Add("pouze_cerpane_pol", typeof(bool));
        tabulka.Columns.Add("teldarel_FazaProtokolu", typeof(int));

        DataRow radek = tabulka.NewRow();
        radek["Typ_sestavy"] = 16;
        radek["TiskZadrzne"] = chBZadrzne.Checked;

        string kultura = Thread.CurrentThread.CurrentCulture.Name;
        // Jazyk is set only for the Czech and Slovak cultures: APO gives 0, BPO gives 1, and
        // anything else gives 2. Other cultures leave it DBNull.
        if (kultura == "sk-SK" || kultura == "cs-CZ")
        {
            if (rb_jazyk_APO.Checked)
                radek["Jazyk"] = 0;
            else if (rb_jazyk_BPO.Checked)
                radek["Jazyk"] = 1;
            else
                radek["Jazyk"] = 2;
        }

        // These columns are typed as string, so the flags are sent as the text "true" or "false".
        radek["V_mene"] = cbTiskVMene.Checked ? "true" : "false";
        radek["Zahlavi"] = cbDatumCasVZahlavi.Checked ? "true" : "false";
        radek["typ_struktury_obj"] = 0;

        // Combo index 0 is the entry with no distinction of manager, so it maps to 0. Index n maps
        // to row n-1 of table 0; for example, SelectedIndex 3 reads kod from row 2. An index of -1
        // also gives 0.
        if (gb_Objednatel.Enabled)
        {
            int index = cbObjednatel.SelectedIndex;
            if (index > 0)
            {
                index--;
                radek["Objednatel"] = dsZaloha6216.Tables[0].Rows[index]["kod"];
            }
            else
            {
                radek["Objednatel"] = 0;
            }
        }
        else
        {
            radek["Objednatel"] = 0;
        }

        // Only the year and month of each picker are sent, and the day is dropped. For example, a
        // From value in March gives Mesic 3.
        if (gb_Obdobi_Od.Enabled)
        {
            DateTime od = (DateTime)doubleCalendarPanel1.dateTimeOd.Value;
            DateTime doData = (DateTime)doubleCalendarPanel1.dateTimeDo.Value;
            radek["Rok"] = od.Year;
            radek["Mesic"] = od.Month;
            radek["Rok_do"] = doData.Year;
            radek["Mesic_do"] = doData.Month;
        }

        radek["Tisknout_podpisy"] = false;
        radek["Nazev_Sestavy"] = Nazev_Sestavy;

        // The three checks are independent. If none of these radios is checked, ZhotovitelVZahlavi
        // stays DBNull.
        if (rbNetiknout.Checked)
            radek["ZhotovitelVZahlavi"] = 0;
        if (rbZKorene.Checked)
            radek["ZhotovitelVZahlavi"] = 1;
        if (rBZestavby.Checked)
            radek["ZhotovitelVZahlavi"] = 2;

        radek["teldarel_FazaProtokolu"] = 0;
        tabulka.Rows.Add(radek);
        return tabulka;
    }

    /// <summary>
    /// Expects sender to be a RadioButton whose Tag is an int. When it becomes checked, most
    /// options are first disabled. For Czech or Slovak culture, the language labels are relabelled
    /// and reset to APO. A Tag of 15 then re-enables the period, customer and check-box options.
    /// </summary>
    private void radioButton_CheckedChanged(object sender, EventArgs e)
    {
        Nacitase = true;
        doubleCalendarPanel1.Visible = true;
        doubleCalendarPanel1.Tag = true;

        RadioButton radio = sender as RadioButton;
        if (radio.Checked)
        {
            typTisku = (int)radio.Tag + 1;
            cbDatumCasVZahlavi.Enabled = false;
            chBZadrzne.Enabled = false;
            cbTiskVMene.Enabled = false;
            panelStrom.Visible = false;
            doubleCalendarPanel1.JenMesice = true;
            gb_Obdobi_Od.Enabled = false;
            gb_Obdobi_Do.Enabled = false;
            asPanelTriditPolPod.Enabled = false;
            gb_Objednatel.Enabled = false;
            panelStrom.Enabled = false;
            asPanelZhotVZahl.Enabled = true;
            asPanelNadpis.Enabled = false;
            // Refilling the combo resets the selection to the first entry with no distinction of
            // manager.
            cBOX_Objednatel();

            string kultura = Thread.CurrentThread.CurrentCulture.Name;
            if (kultura == "sk-SK")
            {
                rb_jazyk_APO.Text = StringResource.GetString("strSK");
                rb_jazyk_BPO.Text = StringResource.GetString("strENSK");
                rb_jazyk_CPO.Text = StringResource.GetString("strSKEN");
                asPanelDvojJazyk.Enabled = true;
                rb_jazyk_APO.Checked = true;
                rb_jazyk_APO.Enabled = true;
                rb_jazyk_BPO.Enabled = true;
                rb_jazyk_CPO.Enabled = true;
            }
            if (kultura == "cs-CZ")
            {
                rb_jazyk_APO.Text = StringResource.GetString("strCZ");
                rb_jazyk_BPO.Text = StringResource.GetString("strENCZ");
                rb_jazyk_CPO.Text = StringResource.GetString("strCZEN");
                asPanelDvojJazyk.Enabled = true;
                rb_jazyk_APO.Checked = true;
                rb_jazyk_APO.Enabled = true;
                rb_jazyk_BPO.Enabled = true;
                rb_jazyk_CPO.Enabled = true;
            }

            x_cislo_sestavy = (int)radio.Tag;
            if (x_cislo_sestavy == 15)
            {
                gb_Obdobi_Od.Enabled = true;
                gb_Obdobi_Do.Enabled = true;
                chBZadrzne.Enabled = true;
                cbDatumCasVZahlavi.Enabled = true;
                gb_Objednatel.Enabled = true;
                cbTiskVMene.Enabled = true;
                Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
            }
        }
        Nacitase = false;
    }

    public DataTable DejParametry()
    {
        return NaplnTabulku();
    }

    /// <summary>
    /// When typ_obdobi_cerpani is not 1, each enabled date picker must hold a year of at least 1
    /// before printing is allowed.
    /// </summary>
    public bool PovolTisk()
    {
        if (typ_obdobi_cerpani != 1)
        {
            if (gb_Obdobi_Od.Enabled && ((DateTime)doubleCalendarPanel1.dateTimeOd.Value).Year < 1)
                return false;
            if (gb_Obdobi_Do.Enabled && ((DateTime)doubleCalendarPanel1.dateTimeDo.Value).Year < 1)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Returns a resource key, not a message text. The first key applies only when the tree panel
    /// is enabled and the Zvoleno int array in the first parameter row is empty.
    /// </summary>
    public string TextChyby
    {
        get
        {
            if (panelStrom.Enabled && ((int[])dtParametry.Rows[0]["Zvoleno"]).Length == 0)
                return "strZadnyPKV";
            return "strNejsouParametry";
        }
    }

    /// <summary>
    /// Whatever number is passed in, the label is set to the same fixed report number.
    /// </summary>
    private void Zobrazeni_cisla_Sestavy(int cislo)
    {
        cislo++;
        cislo_sestavy.Text = "6.15.2";
    }

    /// <summary>
    /// Composes the report title from the culture and the language radios. APO gives the local
    /// title alone. BPO puts the English part first, and CPO puts it last, joined with " / ". For
    /// cultures other than cs-CZ and sk-SK, Nazev_Sestavy is left unchanged.
    /// </summary>
    private void Zobrazeni_Nazvu_Sestavy()
    {
        string nazevCZ = " ";
        string nazevSK = " ";
        string nazevEN = " ";
        string priponaCZ = " ";
        string priponaSK = " ";

        if (typTisku == 2)
        {
            nazevCZ = "Rekapitulace čerpání čerpaných objektů za období" + priponaCZ;
            nazevSK = "Rekapitulácia čerpania čerpaných objektov za obdobie" + priponaSK;
        }
        if (typTisku == 13)
        {
            nazevCZ = "Rekapitulace čerpání rozpočtu" + priponaCZ;
            nazevSK = "Rekapitulácia čerpania rozpočtu" + priponaSK;
        }

        string kultura = Thread.CurrentThread.CurrentCulture.Name;
        if (kultura == "cs-CZ")
        {
            if (rb_jazyk_APO.Checked)
                Nazev_Sestavy = nazevCZ;
            if (rb_jazyk_BPO.Checked)
                Nazev_Sestavy = nazevEN + " / " + nazevCZ;
            if (rb_jazyk_CPO.Checked)
                Nazev_Sestavy = nazevCZ + " / " + nazevEN;
        }
        if (kultura == "sk-SK")
        {
            if (rb_jazyk_APO.Checked)
                Nazev_Sestavy = nazevSK;
            if (rb_jazyk_BPO.Checked)
                Nazev_Sestavy = nazevEN + " / " + nazevSK;
            if (rb_jazyk_CPO.Checked)
                Nazev_Sestavy = nazevSK + " / " + nazevEN;
        }
    }

    /// <summary>
    /// Fills the combo in a fixed order: first the entry with no distinction, then one "znacka -
    /// nazev" line per row of table 0. NaplnTabulku's index offset depends on that first entry. The
    /// group header reads supplier or customer depending on the company role.
    /// </summary>
    private void cBOX_Objednatel()
    {
        cbObjednatel.Items.Clear();
        if (RoleFirmy.TypFirmy() == TYP_FIRMY.INVESTOR)
            gb_Objednatel.HeaderText = StringResource.GetString("strDodavatel");
        else
            gb_Objednatel.HeaderText = StringResource.GetString("strObjednatel");

        cbObjednatel.Items.Add("Bez rozlišení správce");
        gb_Objednatel.Text = StringResource.GetString("strSpravce");

        // A null DataSet, or one with no tables or no rows, leaves only the entry with no
        // distinction.
        if (dsZaloha6216 != null && dsZaloha6216.Tables.Count > 0 && dsZaloha6216.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow radek in dsZaloha6216.Tables[0].Rows)
                cbObjednatel.Items.Add(radek["znacka"].ToString().Trim() + " - " + radek["nazev"].ToString().Trim());

            if (cbObjednatel.Items.Count > 0)
                cbObjednatel.SelectedIndex = 0;
        }

        gb_Objednatel.Visible = true;
        cbObjednatel.Visible = true;
        if (cbObjednatel.Items.Count > 0)
            cbObjednatel.SelectedIndex = 0;
    }

    private void cBOX_NaplnMesice()
    {
    }

    /// <summary>
    /// Shows the report number; the argument does not change the text that appears.
    /// </summary>
    private void k_aktual_dni_CheckedChanged(object sender, EventArgs e)
    {
        Zobrazeni_cisla_Sestavy(7);
    }

    private void ComBox_OD_mesic_test(object sender, CancelEventArgs e)
    {
    }

    private void ComBox_DO_mesic_test(object sender, CancelEventArgs e)
    {
    }
}
