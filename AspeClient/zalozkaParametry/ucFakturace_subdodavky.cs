/*
 * Builds the parameter form for a subcontract invoicing recapitulation report and returns the
 * user's choices as a one-row DataTable. The constructor lays out the controls; then, at runtime,
 * MyInit reads the node's invoice code and advance flag and applies defaults: type 1 checked, or
 * type 2 for an advance invoice, and today for both ends of the period. The five type buttons
 * share one panel, and their CheckedChanged handlers enable or disable the period, level and
 * option controls and show the matching report number. NaplnTabulku later reads those enabled and
 * checked states, so which columns get values follows the selected type.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.DoubleCalendar;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeServer.Interface;
using AspeSdilene;

namespace AspeClient.zalozkaParametry
{
  [Modify("AB", "10.1.2005")]
  public class ucFakturace_subdodavky : UserControl, IParametrySestavy
  {
    /// <summary>
    /// Invoice code from the node's "kod" property, set once in MyInit and written unchanged to the
    /// Zvoleno column.
    /// </summary>
    int kod_fak;
    private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTypSestavy;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
    private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
    private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
    private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
    private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton4;
    private AspeClient.SdileneCtrls.Expander.AspePanel asPanelObdobi;
    private AspeClient.SdileneCtrls.Expander.AspePanel asPanelUrovenObjektu;
    private System.Windows.Forms.ComboBox comboBox1;
    private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton5;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZaObjOdsouhl;
    private AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel doubleCalendarPanel1;
    private System.Windows.Forms.Label cislo_sestavy;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBBankSpoj;
    private System.ComponentModel.Container components;
    /// <summary>
    /// Node passed to the constructor; MyInit reads its type and properties, and VratPrvek hands it
    /// back as given.
    /// </summary>
    private IPrvek prvek;
    #region -- constructor -------------------------------------------------
    public ucFakturace_subdodavky(IPrvek prvek)
    {
      InitializeComponent();
      this.prvek = prvek;
      // The designer host is present only at design time, when no node is supplied, so
      // node-dependent setup runs only at runtime.
      if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
      {
        MyInit(prvek);
      }
    }
    #endregion -- constructor ------------------------------------------------

    #region -- public members ----------------------------------------------
    public IPrvek VratPrvek
    {
      get { return prvek; }
    }

    /// <summary>
    /// Always returns null, so this control supplies no optional tab.
    /// </summary>
    public Control GetOptionalTab()
    {
      return null;
    }
    #endregion -- public members ---------------------------------------------
    #region -- private members ---------------------------------------------

    /// <summary>
    /// Checking radioButton1 fires its CheckedChanged handler, so type 1's control states and
    /// report number are set before the node is read. If type 2 is checked afterwards, radioButton1
    /// unchecks and the same handler runs again to undo them. The controls must already exist,
    /// which is why the constructor calls InitializeComponent first.
    /// </summary>
    private void MyInit(IPrvek prvek)
    {
      ((RadioButton)radioButton1).Checked = true;
      // An advance invoice cannot use report type 1, so that option is disabled and type 2 becomes
      // the default.
      if (prvek.TypPrvku == AspeSdilene.Enums.TYP_UZLU.STAV_FAKTURY)
      {
        // Only these two named properties are requested; the first row supplies both the code and
        // the advance flag.
        DataSet dsVstup = prvek.VratVlastnosti("kod", "zalohova_f");
        // This expects at least one row with non-null "kod" and "zalohova_f"; otherwise the index
        // or the casts throw.
        kod_fak = (int)dsVstup.Tables[0].Rows[0]["kod"];
        if ((bool)dsVstup.Tables[0].Rows[0]["zalohova_f"])
        {
          radioButton1.Enabled = false;
          ((RadioButton)radioButton2).Checked = true;
        }
      }
      else
      {
        // Zero means the node is not an invoice state; it is passed on unchanged in "Zvoleno".
        kod_fak = 0;
      }
      // Today carries no time of day, so both ends of the range start at midnight of the current
      // date.
      DateTime jedna = DateTime.Today;
      // The start and end of the month range both default to today.
      doubleCalendarPanel1.dateTimeOd.Value = jedna;
      doubleCalendarPanel1.dateTimeDo.Value = jedna;
      NaplnUrovne();
      // The level panel is enabled only while type 5 is selected, matching its CheckedChanged
      // handler.
      asPanelUrovenObjektu.Enabled = ((RadioButton)radioButton5).Checked;
      // This shows the report number for whichever type button ends up checked after the defaults
      // above.
      foreach (Control cnt in asPanelTypSestavy.Controls)
      {
        if (cnt.GetType() == typeof(RadioButton))
        {
          if (((RadioButton)cnt).Checked)
          {
            NastavCisloSestavy(((RadioButton)cnt).Tag.ToString());
          }

        }
      }
    }

    /// <summary>
    /// This adds the twelve month names in calendar order, so index 0 is January.
    /// </summary>
    private void NaplnMesice(System.Windows.Forms.ComboBox combo)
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
    /// Clearing first keeps the four levels from doubling if this runs more than once.
    /// </summary>
    private void NaplnUrovne()
    {
      comboBox1.Items.Clear();
      comboBox1.Items.Add(StringResource.GetString("strPrvniUr"));
      comboBox1.Items.Add(StringResource.GetString("strDruhaUr"));
      comboBox1.Items.Add(StringResource.GetString("strTretiUr"));
      comboBox1.Items.Add(StringResource.GetString("strPosledniUr"));
      // Preselecting the first level keeps SelectedIndex in the range 0 to 3, never -1.
      comboBox1.SelectedIndex = 0;
    }
    #region -- Component Designer generated code ---------------------------
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the designer components container is disposed here; child controls are disposed by
      // the base class.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The five type buttons are all placed in asPanelTypSestavy, so checking one unchecks the
    /// others. Their Tag strings "1" to "5" are what NastavCisloSestavy appends to the report
    /// number. Each CheckedChanged handler is wired here, which is why they already fire during
    /// MyInit.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFakturace_subdodavky));
      this.asPanelTypSestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
      this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.radioButton5 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.asPanelObdobi = new AspeClient.SdileneCtrls.Expander.AspePanel();
      this.doubleCalendarPanel1 = new AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel();
      this.asPanelUrovenObjektu = new AspeClient.SdileneCtrls.Expander.AspePanel();
      this.comboBox1 = new System.Windows.Forms.ComboBox();
      this.chBZaObjOdsouhl = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.cislo_sestavy = new System.Windows.Forms.Label();
      this.chBBankSpoj = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.asPanelTypSestavy.SuspendLayout();
      this.asPanelObdobi.SuspendLayout();
      this.asPanelUrovenObjektu.SuspendLayout();
      this.SuspendLayout();
      // 
      // asPanelTypSestavy
      // 
      this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
      this.asPanelTypSestavy.Controls.Add(this.radioButton4);
      this.asPanelTypSestavy.Controls.Add(this.radioButton5);
      this.asPanelTypSestavy.Controls.Add(this.radioButton1);
      this.asPanelTypSestavy.Controls.Add(this.radioButton2);
      this.asPanelTypSestavy.Controls.Add(this.radioButton3);
      resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
      this.asPanelTypSestavy.HeaderHeight = 24;
      this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(8, 8);
      this.asPanelTypSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Star;
      this.asPanelTypSestavy.Name = "asPanelTypSestavy";
      // 
      // radioButton4
      // 
      resources.ApplyResources(this.radioButton4, "radioButton4");
      this.radioButton4.Name = "radioButton4";
      this.radioButton4.Tag = "4";
      this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
      // 
      // radioButton5
      // 
      resources.ApplyResources(this.radioButton5, "radioButton5");
      this.radioButton5.Name = "radioButton5";
      this.radioButton5.TabStop = true;
      this.radioButton5.Tag = "5";
      this.radioButton5.UseVisualStyleBackColor = true;
      this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
      // 
      // radioButton1
      // 
      resources.ApplyResources(this.radioButton1, "radioButton1");
      this.radioButton1.Name = "radioButton1";
      this.radioButton1.Tag = "1";
      this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
      // 
      // radioButton2
      // 
      resources.ApplyResources(this.radioButton2, "radioButton2");
      this.radioButton2.Name = "radioButton2";
      this.radioButton2.Tag = "2";
      this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
      // 
      // radioButton3
      // 
      resources.ApplyResources(this.radioButton3, "radioButton3");
      this.radioButton3.Name = "radioButton3";
      this.radioButton3.Tag = "3";
      this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
      // 
      // checkBox1
      // 
      resources.ApplyResources(this.checkBox1, "checkBox1");
      this.checkBox1.Name = "checkBox1";
      // 
      // asPanelObdobi
      // 
      this.asPanelObdobi.BackColor = System.Drawing.Color.White;
      this.asPanelObdobi.Controls.Add(this.doubleCalendarPanel1);
      resources.ApplyResources(this.asPanelObdobi, "asPanelObdobi");
      this.asPanelObdobi.HeaderHeight = 24;
      this.asPanelObdobi.HomeLocation = new System.Drawing.Point(246, 8);
      this.asPanelObdobi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Star;
      this.asPanelObdobi.Name = "asPanelObdobi";
      // 
      // doubleCalendarPanel1
      // 
      this.doubleCalendarPanel1.JenMesice = true;
      resources.ApplyResources(this.doubleCalendarPanel1, "doubleCalendarPanel1");
      this.doubleCalendarPanel1.Name = "doubleCalendarPanel1";
      this.doubleCalendarPanel1.ShowText = true;
      // 
      // asPanelUrovenObjektu
      // 
      this.asPanelUrovenObjektu.BackColor = System.Drawing.Color.White;
      this.asPanelUrovenObjektu.Controls.Add(this.comboBox1);
      resources.ApplyResources(this.asPanelUrovenObjektu, "asPanelUrovenObjektu");
      this.asPanelUrovenObjektu.HeaderHeight = 24;
      this.asPanelUrovenObjektu.HomeLocation = new System.Drawing.Point(246, 94);
      this.asPanelUrovenObjektu.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Star;
      this.asPanelUrovenObjektu.Name = "asPanelUrovenObjektu";
      // 
      // comboBox1
      // 
      resources.ApplyResources(this.comboBox1, "comboBox1");
      this.comboBox1.FormattingEnabled = true;
      this.comboBox1.Name = "comboBox1";
      // 
      // chBZaObjOdsouhl
      // 
      resources.ApplyResources(this.chBZaObjOdsouhl, "chBZaObjOdsouhl");
      this.chBZaObjOdsouhl.Name = "chBZaObjOdsouhl";
      this.chBZaObjOdsouhl.UseVisualStyleBackColor = true;
      // 
      // cislo_sestavy
      // 
      resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
      this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.cislo_sestavy.Name = "cislo_sestavy";
      // 
      // chBBankSpoj
      // 
      resources.ApplyResources(this.chBBankSpoj, "chBBankSpoj");
      this.chBBankSpoj.Name = "chBBankSpoj";
      this.chBBankSpoj.UseVisualStyleBackColor = true;
      // 
      // ucFakturace_subdodavky
      // 
      this.Controls.Add(this.chBBankSpoj);
      this.Controls.Add(this.cislo_sestavy);
      this.Controls.Add(this.chBZaObjOdsouhl);
      this.Controls.Add(this.asPanelUrovenObjektu);
      this.Controls.Add(this.asPanelObdobi);
      this.Controls.Add(this.checkBox1);
      this.Controls.Add(this.asPanelTypSestavy);
      this.Name = "ucFakturace_subdodavky";
      resources.ApplyResources(this, "$this");
      this.asPanelTypSestavy.ResumeLayout(false);
      this.asPanelTypSestavy.PerformLayout();
      this.asPanelObdobi.ResumeLayout(false);
      this.asPanelUrovenObjektu.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    #endregion -- private members -------------------------------------------
    #region -- implementation of IParametrySestavy -------------------------
    /// <summary>
    /// Each call builds a fresh table from the controls' current state; nothing is cached between
    /// calls.
    /// </summary>
    public System.Data.DataTable DejParametry()
    {
      return NaplnTabulku();
    }

    private System.Data.DataTable NaplnTabulku()
    {
      // Any column not assigned below holds DBNull in the returned row, e.g. Datum_od for type 1
      // or uroven for types 1 to 4.
      DataTable dtbTmpl = new DataTable("Parametry");

      dtbTmpl.Columns.Add("Typ_sestavy", typeof(int));
      dtbTmpl.Columns.Add("Datum_od", typeof(DateTime));
      dtbTmpl.Columns.Add("Datum_do", typeof(DateTime));
      dtbTmpl.Columns.Add("Investor", typeof(string));
      dtbTmpl.Columns.Add("Faktura", typeof(string));
      dtbTmpl.Columns.Add("Doklad", typeof(string));
      dtbTmpl.Columns.Add("Zvoleno", typeof(int));
      dtbTmpl.Columns.Add("V_zahlavi", typeof(string));
      dtbTmpl.Columns.Add("uroven", typeof(int));
      dtbTmpl.Columns.Add("ObjednOds", typeof(bool));
      dtbTmpl.Columns.Add("BankovniSpojeni", typeof(bool));

      DataRow drow = dtbTmpl.NewRow();
      // Type 1 disables the period panel, so its date columns stay DBNull.
      if (asPanelObdobi.Enabled)
      {
        drow["Datum_od"] = doubleCalendarPanel1.dateTimeOd.Value;
        drow["Datum_do"] = doubleCalendarPanel1.dateTimeDo.Value;
      }
      // These flags are stored as the strings "true" and "false", not as bool.
      drow["V_zahlavi"] = "true";
      drow["Investor"] = checkBox1.Checked ? "true" : "false";
      // Holds the invoice code read in MyInit, or 0 for other node types.
      drow["Zvoleno"] = kod_fak;

      // These two identifying strings are the same for every report type.
      drow["Faktura"] = "FAKTURA";
      drow["Doklad"] = "Rekapitulace subdodávek";

      // This stays 0 if no type button is checked.
      int cislo = 0;

      // zjisteni nazvu zvolene sestavy
      if (radioButton1.Checked)
      {
        cislo = 1;
      }
      else if (radioButton2.Checked)
      {
        cislo = 2;
      }
      else if (radioButton3.Checked)
      {
        cislo = 3;
      }
      else if (radioButton4.Checked)
      {
        cislo = 4;
      }
      else if (radioButton5.Checked)
      {
        cislo = 5;
        // The level is written only for type 5, as an index in the order NaplnUrovne adds the
        // items; for other types it stays DBNull.
        drow["uroven"] = comboBox1.SelectedIndex;
      }

      // The same number as the last part of the shown label, e.g. 2 and "7.3.2" when radioButton2
      // is checked.
      drow["Typ_sestavy"] = cislo;

      // A disabled checkbox leaves the column DBNull rather than false.
      if (chBZaObjOdsouhl.Enabled)
      {
        drow["ObjednOds"] = chBZaObjOdsouhl.Checked;
      }

      // Unlike the column above, this is always written, and a disabled checkbox gives false.
      drow["BankovniSpojeni"] = chBBankSpoj.Enabled && chBBankSpoj.Checked;

      // NewRow does not place the row in the table, so it is added here only after every column is
      // set.
      dtbTmpl.Rows.Add(drow);
      return dtbTmpl;
    }

    /// <summary>
    /// Printing is allowed only while the report type panel is enabled.
    /// </summary>
    public bool PovolTisk()
    {
      if (!asPanelTypSestavy.Enabled)
      {
        return false;
      }
      return true;
    }

    private void radioButton1_CheckedChanged(object sender, EventArgs e)
    {
      // Type 1 has no month range; it is the only type that offers checkBox1, which is cleared on
      // every change.
      asPanelObdobi.Enabled = !radioButton1.Checked;
      doubleCalendarPanel1.Enabled = !radioButton1.Checked;

      checkBox1.Enabled = radioButton1.Checked;
      checkBox1.Checked = false;

      if (radioButton1.Checked)
      {
        // These two checkboxes are enabled only here, so ObjednOds gets a value and
        // BankovniSpojeni can be true only while type 1 is selected.
        chBZaObjOdsouhl.Enabled = true;
        chBBankSpoj.Enabled = true;
        NastavCisloSestavy(radioButton1.Tag.ToString());
      }
      else
      {
        // Leaving type 1 clears the approved orders option, so it does not carry over when it is
        // enabled again.
        chBZaObjOdsouhl.Checked = false;
        chBZaObjOdsouhl.Enabled = false;
        chBBankSpoj.Enabled = false;
      }

    }

    /// <summary>
    /// Constant: the same key is returned whatever the state of the controls.
    /// </summary>
    public string TextChyby
    {
      // This returns a resource key, not the message text.
      get { return "strNejsouParametry"; }
    }

    #endregion

    /// <summary>
    /// Only this handler enables the level panel. Switching away disables it but keeps the chosen
    /// level, so returning to type 5 restores it.
    /// </summary>
    private void radioButton5_CheckedChanged(object sender, EventArgs e)
    {
      if (radioButton5.Checked)
      {
        asPanelUrovenObjektu.Enabled = true;
        NastavCisloSestavy(radioButton5.Tag.ToString());
      }
      else
      {
        asPanelUrovenObjektu.Enabled = false;
      }
    }

    private void NastavCisloSestavy(string cislo)
    {
      // The button Tag gives the last part, so Tag "3" shows "7.3.3".
      cislo_sestavy.Text = "7.3." + cislo;
    }

    /// <summary>
    /// The handlers for types 2 to 4 act only on the newly checked button. The button being
    /// unchecked fires too, and it must not overwrite the label.
    /// </summary>
    private void radioButton2_CheckedChanged(object sender, EventArgs e)
    {
      if (radioButton2.Checked)
      {
        NastavCisloSestavy(radioButton2.Tag.ToString());
      }
    }

    private void radioButton3_CheckedChanged(object sender, EventArgs e)
    {
      if (radioButton3.Checked)
      {
        NastavCisloSestavy(radioButton3.Tag.ToString());
      }
    }

    private void radioButton4_CheckedChanged(object sender, EventArgs e)
    {
      if (radioButton4.Checked)
      {
        NastavCisloSestavy(radioButton4.Tag.ToString());
      }
    }
  }
}
