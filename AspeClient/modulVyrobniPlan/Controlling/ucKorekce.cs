/*
 * A WinForms user control that lets the user pick a date range from two combo boxes filled from
 * table 0 of GlobalObj.dsControlling. It shows the tree ucStromPKV1 beside two tabs, ucPlan1 and
 * ucSkutecnost1. Init must run first: it fills the periods, enables both split panels only when at
 * least one usable period exists, builds the tree from table 1 and attaches the child handlers.
 * Any change of period, tree row or correction reloads the views from tables 2 and 3 for the
 * selected range. UlozPozici and NastavPosledniZnamouPozici store and restore the dates and tree
 * item, and ClearData detaches what Init attached.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace AspeClient.modulVyrobniPlan.Controlling {
  /// <summary>
  /// Summary description for ucKorekce.
  /// </summary>
  public class ucKorekce : System.Windows.Forms.UserControl {
    /// <summary>
    /// The list passed to Init or ZobrazData, forwarded unchanged to the tree and both child views
    /// on every refresh.
    /// </summary>
    private ArrayList	kodyObj;
    /// <summary>
    /// True only after naplnObdobi added at least one period; it guards the methods that cast the
    /// combo SelectedItem to DateTime.
    /// </summary>
    private bool		dataLoaded;
    /// <summary>
    /// Saved by UlozPozici and stay DateTime.MinValue until then; NastavPosledniZnamouPozici leaves
    /// a combo unchanged when none of its items equals the saved value.
    /// </summary>
    private DateTime	dtOd = DateTime.MinValue, dtDo = DateTime.MinValue;
    /// <summary>
    /// The tree's kTypPKV captured by UlozPozici, -1 until the first save, and handed back to
    /// VyberPolozkuKV on restore.
    /// </summary>
    private int			typPKV = -1;
    // Controlling
    public bool DataLoaded		{ get { return dataLoaded; } }
    /// <summary>
    /// Raised again from ucSkutecnost1_SaveNeeded with the same correction key and value.
    /// </summary>
    public event ucSkutecnost.OnSaveNeeded	SaveNeeded;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel panelTools;
    private System.Windows.Forms.ComboBox cbDo;
    private System.Windows.Forms.ComboBox cbOd;
    private System.Windows.Forms.Label lblVarBezObdobi;
    private System.Windows.Forms.Label lblDo;
    private System.Windows.Forms.Label lblOd;
    private System.Windows.Forms.Label lblObdobi;
    private System.Windows.Forms.SplitContainer splitControlling;
    private ucStromPKV ucStromPKV1;
    private AspeClient.Tools.TabControlCrown tcKorekce;
    private Crownwood.Magic.Controls.TabPage tpPlan;
    private ucPlan ucPlan1;
    private Crownwood.Magic.Controls.TabPage tpSkutecnost;
    private ucSkutecnost ucSkutecnost1;

    public ucKorekce() {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    /// <summary>
    /// Each call attaches the three child handlers once more, and ClearData removes one set of
    /// them.
    /// </summary>
    public void Init(ArrayList alKody) {
      kodyObj = alKody;
      
      naplnObdobi();
      if (dataLoaded) {
        // Nulování formulá³e
        splitControlling.Panel1.Enabled = true;
        splitControlling.Panel2.Enabled = true;
        // Naètení dat do stromu
        ucStromPKV1.VytvorStromKV(GlobalObj.dsControlling.Tables[1]);
      }
      else {
        splitControlling.Panel1.Enabled = false;
        splitControlling.Panel2.Enabled = false;
      }
      // Handlers are attached even when no period was loaded and the panels are disabled.
      ucStromPKV1.AfterRowSelected	+= new ucStromPKV.OnRowSelected(ucStromPKV1_AfterRowSelected);
      ucStromPKV1.BeforeRowSelect		+= new ucStromPKV.OnBeforeRowSelect(ucStromPKV1_BeforeRowSelect);
      ucSkutecnost1.SaveNeeded		+= new ucSkutecnost.OnSaveNeeded(ucSkutecnost1_SaveNeeded);
    }

    /// <summary>
    /// Does nothing without loaded periods. The tree prices are refilled first, then both tabs read
    /// the tree's current kTypPKV, Ikona, typVypoctu and editKorekce; the last argument is true
    /// unless the tree's typPKV is NEHIERARCHICKY.
    /// </summary>
    public void ZobrazData(ArrayList kodyObjektu) {
      if (dataLoaded) {
        kodyObj = kodyObjektu;
        // Zobrazení výsledku (plán)
        ucStromPKV1.NaplnCenyDoStromuKV((DateTime)cbOd.SelectedItem, (DateTime)cbDo.SelectedItem, kodyObj, GlobalObj.dsControlling.Tables[2], GlobalObj.dsControlling.Tables[3]);
        ucPlan1.ZobrazData((DateTime)cbOd.SelectedItem, (DateTime)cbDo.SelectedItem, kodyObj, GlobalObj.dsControlling.Tables[2], ucStromPKV1.kTypPKV, ucStromPKV1.Ikona, ucStromPKV1.typVypoctu != 0);
        // Zobrazení korekcí pro PKV
        ucSkutecnost1.ZobrazData((DateTime)cbOd.SelectedItem, (DateTime)cbDo.SelectedItem, GlobalObj.dsControlling.Tables[3], kodyObj, ucStromPKV1.kTypPKV, ucStromPKV1.Ikona, ucStromPKV1.typVypoctu != 0, ucStromPKV1.editKorekce, (ucStromPKV1.typPKV != AspeEnums.enPKVyberPol.NEHIERARCHICKY));
      }
    }

    /// <summary>
    /// The combo handlers stay attached here, so each SelectedIndex change below triggers a full
    /// reload through them; the first matching date wins.
    /// </summary>
    public void NastavPosledniZnamouPozici() {
      if (dataLoaded) {
        for (int i = 0; i < cbOd.Items.Count; i++) {
          if ((DateTime)cbOd.Items[i] == dtOd) {
            cbOd.SelectedIndex = i;
            break;
          }
        }
        for (int i = 0; i < cbDo.Items.Count; i++) {
          if ((DateTime)cbDo.Items[i] == dtDo) {
            cbDo.SelectedIndex = i;
            break;
          }
        }
        // Najít polo¾ku ve stromu
        ucStromPKV1.VyberPolozkuKV(typPKV);
      }
    }

    /// <summary>
    /// Takes a snapshot that NastavPosledniZnamouPozici can later restore.
    /// </summary>
    public void UlozPozici() {
      if (dataLoaded) {
        dtOd = (DateTime)cbOd.SelectedItem;
        dtDo = (DateTime)cbDo.SelectedItem;
        typPKV = ucStromPKV1.kTypPKV;
      }
    }

    /// <summary>
    /// Uloí nezapsaná data (databáze plánování vıroby).
    /// </summary>
    public bool SaveData(bool dotaz) {
      // Saving is delegated only while tpSkutecnost is the selected tab, always with true; on
      // tpPlan the result is true.
      bool rtnValue = true;
      if (tcKorekce.SelectedTab == tpSkutecnost) {
        rtnValue = ucSkutecnost1.SaveData(true);
      }
      return rtnValue;
    }

    /// <summary>
    /// Empties the combos and child views without resetting dataLoaded; Init refills them.
    /// </summary>
    public void ClearData() {
      ucStromPKV1.AfterRowSelected	-= new ucStromPKV.OnRowSelected(ucStromPKV1_AfterRowSelected);
      ucStromPKV1.BeforeRowSelect		-= new ucStromPKV.OnBeforeRowSelect(ucStromPKV1_BeforeRowSelect);
      ucSkutecnost1.SaveNeeded		-= new ucSkutecnost.OnSaveNeeded(ucSkutecnost1_SaveNeeded);

      cbOd.Items.Clear();
      cbDo.Items.Clear();
      ucStromPKV1.ClearData();
      ucPlan1.ClearData();      
      ucSkutecnost1.ClearData();
    }

    /// <summary>
    /// Rows whose od or do is not a DateTime (for example DBNull) are skipped as a pair, keeping
    /// both combos aligned by index. Dates are cut to their date part.
    /// </summary>
    private void naplnObdobi() {
      // Plánovací období
      cbOd.Items.Clear();
      cbDo.Items.Clear();
      dataLoaded = false;
      if (GlobalObj.dsControlling != null && GlobalObj.dsControlling.Tables.Count > 0 &&	GlobalObj.dsControlling.Tables[0].Rows.Count > 0) {
        lblVarBezObdobi.Visible = false;
        foreach (DataRow dr in GlobalObj.dsControlling.Tables[0].Rows) {
          if (dr["od"] is DateTime && dr["do"] is DateTime) {
            cbOd.Items.Add(((DateTime)dr["od"]).Date);
            cbDo.Items.Add(((DateTime)dr["do"]).Date);
          }
        }
        // Detached so the initial selection does not trigger a reload before Init has built the
        // tree.
        cbOd.SelectedIndexChanged -= new EventHandler(cbOd_SelectedIndexChanged);
        cbDo.SelectedIndexChanged -= new EventHandler(cbDo_SelectedIndexChanged);
        try {
          // Selects the widest range: with three valid rows cbOd gets index 0 and cbDo index 2.
          if (cbOd.Items.Count > 0) {
            cbOd.SelectedIndex = 0;
            cbDo.SelectedIndex = cbDo.Items.Count - 1;
          }
        }
        finally {
          cbOd.SelectedIndexChanged += new EventHandler(cbOd_SelectedIndexChanged);
          cbDo.SelectedIndexChanged += new EventHandler(cbDo_SelectedIndexChanged);
        }
    	
        // Povolení datové èásti
        dataLoaded = cbOd.Items.Count > 0;
      }
      // Obsluha editaèních polí a nastavení dat pro PKV
      cbOd.Enabled = dataLoaded;
      cbDo.Enabled = dataLoaded;
      lblVarBezObdobi.Visible = !dataLoaded;
    }

    /// <summary>
    /// Moves the end forward until it is not earlier than the start, or it is the last item.
    /// Example: start 1 Mar with ends [31 Jan, 28 Feb, 31 Mar] at index 0 steps to index 2.
    /// </summary>
    private void cbOd_SelectedIndexChanged(object sender, System.EventArgs e) {
      // Úprava data do
      cbDo.SelectedIndexChanged -= new EventHandler(cbDo_SelectedIndexChanged);
      try {
        while ((DateTime)cbDo.Items[cbDo.SelectedIndex] < (DateTime)cbOd.Items[cbOd.SelectedIndex]) {
          if (cbDo.SelectedIndex >= cbDo.Items.Count - 1) {
            break;
          }
          cbDo.SelectedIndex++;
        }
      }
      finally {
        // The refresh sits in finally, so it runs once after the loop even if the loop throws.
        cbDo.SelectedIndexChanged += new EventHandler(cbDo_SelectedIndexChanged);

        // Naplnìní dat do stromu pro data PKV
        ucStromPKV1.NaplnCenyDoStromuKV((DateTime)cbOd.SelectedItem, (DateTime)cbDo.SelectedItem, kodyObj, GlobalObj.dsControlling.Tables[2], GlobalObj.dsControlling.Tables[3]);
        ucPlan1.ZobrazData((DateTime)cbOd.SelectedItem, (DateTime)cbDo.SelectedItem, kodyObj, GlobalObj.dsControlling.Tables[2], ucStromPKV1.kTypPKV, ucStromPKV1.Ikona, ucStromPKV1.typVypoctu != 0);
        ucSkutecnost1.ZobrazData((DateTime)cbOd.SelectedItem, (DateTime)cbDo.SelectedItem, GlobalObj.dsControlling.Tables[3], kodyObj, ucStromPKV1.kTypPKV, ucStromPKV1.Ikona, ucStromPKV1.typVypoctu != 0, ucStromPKV1.editKorekce, (ucStromPKV1.typPKV != AspeEnums.enPKVyberPol.NEHIERARCHICKY));
      }
    }

    /// <summary>
    /// Mirror of the start handler: it moves the start back until it is not later than the end, or
    /// index 0 is reached.
    /// </summary>
    private void cbDo_SelectedIndexChanged(object sender, System.EventArgs e) {
      // Úprava data od
      cbOd.SelectedIndexChanged -= new EventHandler(cbOd_SelectedIndexChanged);
      try {
        while ((DateTime)cbDo.Items[cbDo.SelectedIndex] < (DateTime)cbOd.Items[cbOd.SelectedIndex]) {
          if (cbOd.SelectedIndex <= 0) {
            break;
          }
          cbOd.SelectedIndex--;
        }
      }
      finally {
        cbOd.SelectedIndexChanged += new EventHandler(cbOd_SelectedIndexChanged);

        // Naplnìní dat do stromu pro data PKV
        ucStromPKV1.NaplnCenyDoStromuKV((DateTime)cbOd.SelectedItem, (DateTime)cbDo.SelectedItem, kodyObj, GlobalObj.dsControlling.Tables[2], GlobalObj.dsControlling.Tables[3]);
        ucPlan1.ZobrazData((DateTime)cbOd.SelectedItem, (DateTime)cbDo.SelectedItem, kodyObj, GlobalObj.dsControlling.Tables[2], ucStromPKV1.kTypPKV, ucStromPKV1.Ikona, ucStromPKV1.typVypoctu != 0);
        ucSkutecnost1.ZobrazData((DateTime)cbOd.SelectedItem, (DateTime)cbDo.SelectedItem, GlobalObj.dsControlling.Tables[3], kodyObj, ucStromPKV1.kTypPKV, ucStromPKV1.Ikona, ucStromPKV1.typVypoctu != 0, ucStromPKV1.editKorekce, (ucStromPKV1.typPKV != AspeEnums.enPKVyberPol.NEHIERARCHICKY));
      }
    }

    /// <summary>
    /// A row change redisplays both tabs for the new tree selection; the tree prices themselves are
    /// not refilled.
    /// </summary>
    private void ucStromPKV1_AfterRowSelected() {
      ucPlan1.ZobrazData((DateTime)cbOd.SelectedItem, (DateTime)cbDo.SelectedItem, kodyObj, GlobalObj.dsControlling.Tables[2], ucStromPKV1.kTypPKV, ucStromPKV1.Ikona, ucStromPKV1.typVypoctu != 0);
      ucSkutecnost1.ZobrazData((DateTime)cbOd.SelectedItem, (DateTime)cbDo.SelectedItem, GlobalObj.dsControlling.Tables[3], kodyObj, ucStromPKV1.kTypPKV, ucStromPKV1.Ikona, ucStromPKV1.typVypoctu != 0, ucStromPKV1.editKorekce, (ucStromPKV1.typPKV != AspeEnums.enPKVyberPol.NEHIERARCHICKY));
    }

    /// <summary>
    /// After notifying the owner, the tree prices are reloaded from tables 2 and 3 so the changed
    /// correction shows in the tree.
    /// </summary>
    private void ucSkutecnost1_SaveNeeded(int k_korekce, decimal korekce) {
      if (SaveNeeded != null) {
        SaveNeeded(k_korekce, korekce);
      }      
      // Naplnìní dat do stromu pro data PKV
      ucStromPKV1.NaplnCenyDoStromuKV((DateTime)cbOd.SelectedItem, (DateTime)cbDo.SelectedItem, kodyObj, GlobalObj.dsControlling.Tables[2], GlobalObj.dsControlling.Tables[3]);
    }

    /// <summary>
    /// Row changes are cancelled whenever ucSkutecnost1 refuses to save, whichever tab is selected.
    /// </summary>
    private void ucStromPKV1_BeforeRowSelect(CancelEventArgs e) {
      e.Cancel = !ucSkutecnost1.SaveData(true);
    }

    /// <summary>
    /// A tab switch is allowed only if SaveData succeeds, which checks only while tpSkutecnost is
    /// selected.
    /// </summary>
    private bool tcKorekce_OnPovolSelectZalozky(Crownwood.Magic.Controls.TabPage tp) {
      return SaveData(true);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // Only the designer container is disposed here; child controls are disposed by the base
      // Control.
      if (disposing) {
        if (components != null) {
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
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucKorekce));
      this.splitControlling = new System.Windows.Forms.SplitContainer();
      this.ucStromPKV1 = new AspeClient.modulVyrobniPlan.Controlling.ucStromPKV();
      this.tcKorekce = new AspeClient.Tools.TabControlCrown();
      this.tpPlan = new Crownwood.Magic.Controls.TabPage();
      this.ucPlan1 = new AspeClient.modulVyrobniPlan.Controlling.ucPlan();
      this.tpSkutecnost = new Crownwood.Magic.Controls.TabPage();
      this.ucSkutecnost1 = new AspeClient.modulVyrobniPlan.Controlling.ucSkutecnost();
      this.panelTools = new System.Windows.Forms.Panel();
      this.cbDo = new System.Windows.Forms.ComboBox();
      this.cbOd = new System.Windows.Forms.ComboBox();
      this.lblVarBezObdobi = new System.Windows.Forms.Label();
      this.lblDo = new System.Windows.Forms.Label();
      this.lblOd = new System.Windows.Forms.Label();
      this.lblObdobi = new System.Windows.Forms.Label();
      this.splitControlling.Panel1.SuspendLayout();
      this.splitControlling.Panel2.SuspendLayout();
      this.splitControlling.SuspendLayout();
      this.tcKorekce.SuspendLayout();
      this.tpPlan.SuspendLayout();
      this.tpSkutecnost.SuspendLayout();
      this.panelTools.SuspendLayout();
      this.SuspendLayout();
      // 
      // splitControlling
      // 
      resources.ApplyResources(this.splitControlling, "splitControlling");
      this.splitControlling.Name = "splitControlling";
      // 
      // splitControlling.Panel1
      // 
      this.splitControlling.Panel1.Controls.Add(this.ucStromPKV1);
      // 
      // splitControlling.Panel2
      // 
      this.splitControlling.Panel2.Controls.Add(this.tcKorekce);
      // 
      // ucStromPKV1
      // 
      resources.ApplyResources(this.ucStromPKV1, "ucStromPKV1");
      this.ucStromPKV1.Name = "ucStromPKV1";
      // 
      // tcKorekce
      // 
      resources.ApplyResources(this.tcKorekce, "tcKorekce");
      this.tcKorekce.IDEPixelArea = true;
      this.tcKorekce.Name = "tcKorekce";
      this.tcKorekce.PositionTop = true;
      this.tcKorekce.SelectedIndex = 0;
      this.tcKorekce.SelectedTab = this.tpPlan;
      this.tcKorekce.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
            this.tpPlan,
            this.tpSkutecnost});
      this.tcKorekce.OnPovolSelectZalozky += new AspeClient.Tools.TabControlCrown.PovolSelectZalozky(this.tcKorekce_OnPovolSelectZalozky);
      // 
      // tpPlan
      // 
      this.tpPlan.Controls.Add(this.ucPlan1);
      resources.ApplyResources(this.tpPlan, "tpPlan");
      this.tpPlan.Name = "tpPlan";
      // 
      // ucPlan1
      // 
      resources.ApplyResources(this.ucPlan1, "ucPlan1");
      this.ucPlan1.Name = "ucPlan1";
      // 
      // tpSkutecnost
      // 
      this.tpSkutecnost.Controls.Add(this.ucSkutecnost1);
      resources.ApplyResources(this.tpSkutecnost, "tpSkutecnost");
      this.tpSkutecnost.Name = "tpSkutecnost";
      this.tpSkutecnost.Selected = false;
      // 
      // ucSkutecnost1
      // 
      resources.ApplyResources(this.ucSkutecnost1, "ucSkutecnost1");
      this.ucSkutecnost1.Name = "ucSkutecnost1";
      // 
      // panelTools
      // 
      this.panelTools.Controls.Add(this.cbDo);
      this.panelTools.Controls.Add(this.cbOd);
      this.panelTools.Controls.Add(this.lblVarBezObdobi);
      this.panelTools.Controls.Add(this.lblDo);
      this.panelTools.Controls.Add(this.lblOd);
      this.panelTools.Controls.Add(this.lblObdobi);
      resources.ApplyResources(this.panelTools, "panelTools");
      this.panelTools.Name = "panelTools";
      // 
      // cbDo
      // 
      this.cbDo.FormattingEnabled = true;
      resources.ApplyResources(this.cbDo, "cbDo");
      this.cbDo.Name = "cbDo";
      this.cbDo.SelectedIndexChanged += new System.EventHandler(this.cbDo_SelectedIndexChanged);
      // 
      // cbOd
      // 
      this.cbOd.FormattingEnabled = true;
      resources.ApplyResources(this.cbOd, "cbOd");
      this.cbOd.Name = "cbOd";
      this.cbOd.SelectedIndexChanged += new System.EventHandler(this.cbOd_SelectedIndexChanged);
      // 
      // lblVarBezObdobi
      // 
      this.lblVarBezObdobi.ForeColor = System.Drawing.Color.Red;
      resources.ApplyResources(this.lblVarBezObdobi, "lblVarBezObdobi");
      this.lblVarBezObdobi.Name = "lblVarBezObdobi";
      // 
      // lblDo
      // 
      resources.ApplyResources(this.lblDo, "lblDo");
      this.lblDo.Name = "lblDo";
      // 
      // lblOd
      // 
      resources.ApplyResources(this.lblOd, "lblOd");
      this.lblOd.Name = "lblOd";
      // 
      // lblObdobi
      // 
      resources.ApplyResources(this.lblObdobi, "lblObdobi");
      this.lblObdobi.Name = "lblObdobi";
      // 
      // ucKorekce
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.splitControlling);
      this.Controls.Add(this.panelTools);
      this.Name = "ucKorekce";
      this.splitControlling.Panel1.ResumeLayout(false);
      this.splitControlling.Panel2.ResumeLayout(false);
      this.splitControlling.ResumeLayout(false);
      this.tcKorekce.ResumeLayout(false);
      this.tpPlan.ResumeLayout(false);
      this.tpSkutecnost.ResumeLayout(false);
      this.panelTools.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
