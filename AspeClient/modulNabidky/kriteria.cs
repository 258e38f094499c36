/*
 * Shows a list of criteria in a grid on one tab and edits one criterion's mark and name on the
 * other. Init must run before the form loads, because it fills kritDT from the current offer
 * module, and RefreshSeznam binds the grid to that table. Three flags carry the edit state between
 * handlers: saved marks unsaved edits, new_click marks a record not yet in storage, and
 * programova_zmena hides text changes made by code. UlozData and SmazData call the offer module
 * and refresh kritDT. Tab switches, toolbar buttons and closing all pass through UlozData so that
 * pending edits are saved or dropped first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;
using AspeClient.Tools;
using ToolBarButton = System.Windows.Forms.ToolBarButton;

namespace AspeClient.modulNabidky
{
	public class kriteria : AspeBaseForm
	{
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton tbSave;
		private System.Windows.Forms.ToolBarButton tbOK;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage udaje;
		private System.Windows.Forms.TabPage seznam;
		private System.Windows.Forms.TextBox nazev;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox znacka;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolBarButton tbNew;
    private System.ComponentModel.IContainer components;
		/// <summary>
		/// Bound to kritDT by RefreshSeznam; the "kod" column of the current row picks the record
		/// that is updated or deleted.
		/// </summary>
		C1.Win.C1FlexGrid.C1FlexGrid krit_fg;
    /// <summary>
    /// Replaced by the table each create or update call returns, so the grid must be rebound after
    /// each save.
    /// </summary>
    private System.Data.DataTable kritDT;
    private SampleWizard _hlavni;
    /// <summary>
    /// True while the detail tab holds a record that does not exist in storage yet, so saving
    /// creates it and deleting only drops the flags.
    /// </summary>
    private bool new_click;
    /// <summary>
    /// Despite its name, true means the detail tab has edits that are not saved yet; UlozData does
    /// nothing while it is false.
    /// </summary>
    private bool saved;
    /// <summary>
    /// Set around text assignments made by code so that znacka_TextChanged does not mark them as
    /// user edits.
    /// </summary>
    private bool programova_zmena = false;
    private ToolBarButton tbDel;
		public kriteria()
		{
			InitializeComponent();
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.kriteria_FormClosing);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(kriteria));
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.tbNew = new System.Windows.Forms.ToolBarButton();
			this.tbSave = new System.Windows.Forms.ToolBarButton();
			this.tbDel = new System.Windows.Forms.ToolBarButton();
			this.tbOK = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.udaje = new System.Windows.Forms.TabPage();
			this.nazev = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.znacka = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.seznam = new System.Windows.Forms.TabPage();
			this.krit_fg = new C1.Win.C1FlexGrid.C1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.udaje.SuspendLayout();
			this.seznam.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.krit_fg)).BeginInit();
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbNew,
            this.tbSave,
            this.tbDel,
            this.tbOK});
			resources.ApplyResources(this.toolBar1, "toolBar1");
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Name = "toolBar1";
			this.helpProvider.SetShowHelp(this.toolBar1, ((bool)(resources.GetObject("toolBar1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.toolBar1, resources.GetString("toolBar1.ToolTipTitle"));
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// tbNew
			// 
			resources.ApplyResources(this.tbNew, "tbNew");
			this.tbNew.Name = "tbNew";
			// 
			// tbSave
			// 
			resources.ApplyResources(this.tbSave, "tbSave");
			this.tbSave.Name = "tbSave";
			this.tbSave.Tag = "0";
			// 
			// tbDel
			// 
			resources.ApplyResources(this.tbDel, "tbDel");
			this.tbDel.Name = "tbDel";
			this.tbDel.Tag = "2";
			// 
			// tbOK
			// 
			resources.ApplyResources(this.tbOK, "tbOK");
			this.tbOK.Name = "tbOK";
			this.tbOK.Tag = "1";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "aspe-ikony_11.png");
			this.imageList1.Images.SetKeyName(5, "aspe-ikony_13.png");
			this.imageList1.Images.SetKeyName(6, "aspe-ikony_15_1.png");
			this.imageList1.Images.SetKeyName(7, "Ok_Icon.png");
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.udaje);
			this.tabControl1.Controls.Add(this.seznam);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.ImageList = this.imageList1;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// udaje
			// 
			this.udaje.Controls.Add(this.nazev);
			this.udaje.Controls.Add(this.label2);
			this.udaje.Controls.Add(this.znacka);
			this.udaje.Controls.Add(this.label1);
			resources.ApplyResources(this.udaje, "udaje");
			this.udaje.Name = "udaje";
			this.helpProvider.SetShowHelp(this.udaje, ((bool)(resources.GetObject("udaje.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.udaje, resources.GetString("udaje.ToolTipTitle"));
			// 
			// nazev
			// 
			resources.ApplyResources(this.nazev, "nazev");
			this.nazev.Name = "nazev";
			this.helpProvider.SetShowHelp(this.nazev, ((bool)(resources.GetObject("nazev.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.nazev, resources.GetString("nazev.ToolTipTitle"));
			this.nazev.TextChanged += new System.EventHandler(this.znacka_TextChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
			// 
			// znacka
			// 
			resources.ApplyResources(this.znacka, "znacka");
			this.znacka.Name = "znacka";
			this.helpProvider.SetShowHelp(this.znacka, ((bool)(resources.GetObject("znacka.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.znacka, resources.GetString("znacka.ToolTipTitle"));
			this.znacka.TextChanged += new System.EventHandler(this.znacka_TextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// seznam
			// 
			this.seznam.Controls.Add(this.krit_fg);
			resources.ApplyResources(this.seznam, "seznam");
			this.seznam.Name = "seznam";
			this.helpProvider.SetShowHelp(this.seznam, ((bool)(resources.GetObject("seznam.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.seznam, resources.GetString("seznam.ToolTipTitle"));
			// 
			// krit_fg
			// 
			this.krit_fg.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.krit_fg, "krit_fg");
			this.krit_fg.Name = "krit_fg";
			this.helpProvider.SetShowHelp(this.krit_fg, ((bool)(resources.GetObject("krit_fg.ShowHelp"))));
			this.krit_fg.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
			this.toolTip.SetToolTipTitle(this.krit_fg, resources.GetString("krit_fg.ToolTipTitle"));
			this.krit_fg.Click += new System.EventHandler(this.krit_fg_Click);
			// 
			// kriteria
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.toolBar1);
			this.Name = "kriteria";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Closed += new System.EventHandler(this.kriteria_Closed);
			this.Load += new System.EventHandler(this.kriteria_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.udaje.ResumeLayout(false);
			this.udaje.PerformLayout();
			this.seznam.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.krit_fg)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

    public void Init(SampleWizard hlavni)
      {
        _hlavni = hlavni;
        // Loads the criteria table once; RefreshSeznam and every Select filter below read it.
        kritDT = modulNabidkyControl.AktualniModulNabidky.Vrat_c_kriteria();
      }


    private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
      {
        System.Windows.Forms.DialogResult res;
        switch (e.Button.Name)
          {
            case "tbSave":
              // A save from the list tab would write the grid's current row with stale field
              // values, so it is ignored.
              if (tabControl1.SelectedIndex != 0) break; //pokud je vybran seznam, nejde nic uložit
              UlozData(false);
              // Called with a null argument to reload the boxes from the grid's current row now
              // that new_click is false.
              tabControl1_SelectedIndexChanged(sender, null);
              break;
              
            case "tbOK":
              res = System.Windows.Forms.DialogResult.Yes;
              if (tabControl1.SelectedIndex == 0)
                res = UlozData(true);

              // Cancel keeps the form open with its edits; Yes or No go on to refresh the parent
              // and close.
              if (res == DialogResult.Cancel) break;

              _hlavni.AktualizujKriteria(true, false);
              this.Close();
              break;

            case "tbDel":
              if (SmazData() == DialogResult.Cancel) break;

              // After a delete on the detail tab, switching to the list shows the result, since
              // the boxes still hold the deleted values.
              if (tabControl1.SelectedIndex == 0)
                tabControl1.SelectedIndex = 1;
              else
                krit_fg.Refresh(); ;
              break;

            case "tbNew":
              // Switching tabs runs tabControl1_SelectedIndexChanged before the dirty check below.
              if (tabControl1.SelectedIndex == 1) tabControl1.SelectedIndex = 0;
              if (saved)
              {
                if (UlozData(true) == DialogResult.Cancel)
                {
                  return;
                }
              }

              ZalozKrit();
              break;
          }
      }

    private void ZalozKrit()
      {
        // The empty record counts as unsaved at once, so a later save, tab change or close asks
        // about it.
        saved = new_click = true;
        programova_zmena = true;
        
        nazev.Text = string.Empty; ;
        znacka.Text = string.Empty;

        programova_zmena = false;
      }

    #region Smazat a uložit údaje z BD
    /// <summary>
    /// Smaze zaznam z BD
    /// </summary>
    private DialogResult SmazData()
      {
        // Returns Yes when something was deleted or a new record was discarded, No when nothing
        // happened or the delete failed, and Cancel only from the prompt.
        DialogResult res = DialogResult.No;
        //pokud se jedná o nový kód, nemaže se nic v BD a je vymazán pouze z tabulky
        if (new_click)
          {
            res = DialogResult.Yes;
            saved = new_click = false;
          }
        else
        {
          if (krit_fg.Row <= 0) return res; //pokud není vybrán žádný řádek tak ani neni co mazat
          
          res = MessageBox.Show(this, StringResource.GetString("strChceteSmazatKriterium"),
                                      StringResource.GetString("strSmazat"),
                                      MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
          if (DialogResult.Yes == res)
          {
            int kod = (int)krit_fg[krit_fg.Row, "kod"];
            if (modulNabidkyControl.AktualniModulNabidky.SmazKriterium(kod))
            {
              saved = new_click = false;
              // Delete only marks the row, and Select skips deleted rows, so the grid and the
              // duplicate check below no longer see it.
              DataRow[] arr = kritDT.Select("kod = " + kod);
              if (arr.Length!=0)
                arr[0].Delete();
            }
            else
            {
              MessageBox.Show(this, StringResource.GetString("strKriteriumNelzeSmazat"), StringResource.GetString("strChyba"), 
                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
              // Failure returns No rather than Cancel, so the caller still goes on after a failed
              // delete.
              res = DialogResult.No;
            }
          }
        }
        return res;
      }

    /// <summary>
    /// Uloží údaje zadané do formuláře do DataTable
    /// </summary>
    /// <param name="dotaz">true = pred ulozenim pokud jsou neulozena data se zeptat na jejich ulozeni</param>
    private System.Windows.Forms.DialogResult UlozData(bool dotaz)
    {
      // Returns Yes without asking when there is nothing to save. After a prompt, No drops the
      // pending edits and Cancel leaves the flags as they are for the caller.
      DialogResult res = System.Windows.Forms.DialogResult.Yes;
      if (saved)
      {
        if (dotaz) 
             res = MessageBox.Show(this, StringResource.GetString("strChceteUlozitKriterium"), StringResource.GetString("Ulozit"), 
                                                  MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

        if (DialogResult.Yes == res) 
        {
          if (kritDT.Rows.Count == 0) new_click = true;//pokud neni ulozen zadny zaznam v seznamu tak musi vytvorit novy
          
          if (new_click)
          {
            // Single quotes are doubled for the filter syntax, e.g. mark O'K becomes znacka =
            // 'O''K'. On a duplicate only the warning is shown, and the steps below still run.
            if (kritDT.Select("znacka = '" + znacka.Text.Replace("'", "''") + "'").Length != 0)
                MessageBox.Show(this, StringResource.GetString("strKriteriumExistuje"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
              kritDT = modulNabidkyControl.AktualniModulNabidky.VytvorKriterium(znacka.Text, nazev.Text);
          }
          else
          {
            int kod = (int)krit_fg[krit_fg.Row, "kod"];
            kritDT = modulNabidkyControl.AktualniModulNabidky.UlozKriterium(kod, znacka.Text, nazev.Text);
          }

          RefreshSeznam();
          saved = new_click = false;
        }
        else if (res == DialogResult.No) saved = new_click = false;
      }
      return res;
    }

    #endregion

    private void kriteria_Load(object sender, System.EventArgs e)
      {
        // Designer hosting has no data, so the list is only loaded at run time.
        if (GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
          {
            // Selecting the list tab fires SelectedIndexChanged, which runs UlozData(true); it
            // returns at once because saved is still false.
            tabControl1.SelectedTab = tabControl1.TabPages[1];
            RefreshSeznam();
          }
      }

    /// <summary>
    /// aktualizuje stranku kde je seznam kriterii
    /// </summary>
    private void RefreshSeznam()
    {
      krit_fg.DataSource = kritDT;
      // The key column stays hidden but keeps the value that krit_fg[row, "kod"] reads.
      krit_fg.Cols["kod"].Visible = false;
      krit_fg.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
      krit_fg.Cols["nazev"].Caption = StringResource.GetString("strNazev");
    }

    private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
      {
        if (tabControl1.SelectedTab == tabControl1.TabPages[0])
          {
            if (kritDT.Rows.Count == 0)
            {
              // programova_zmena is only true here when the change comes from code inside
              // ZalozKrit or while loading a row.
              if (programova_zmena) ZalozKrit();
            }
            else if (!new_click)
            {
              programova_zmena = true;
              int index = krit_fg.Row;
              // Values below 1 mean no data row is current, so the boxes keep their text.
              if (index > 0)
              {
                nazev.Text = krit_fg[index, "nazev"].ToString();
                znacka.Text = krit_fg[index, "znacka"].ToString();
              }
              programova_zmena = false;
            }
          }
        else
          {
            UlozData(true);
            // The flags are cleared even after Cancel, so pending edits are dropped once the list
            // tab is shown.
            new_click = saved = false;
          }
      }

    private void krit_fg_Click(object sender, System.EventArgs e)
      {
      }

    private void kriteria_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
      {
        // Cancel from the save prompt stops the close, so the form and its edits remain.
        if (UlozData(true) == DialogResult.Cancel) e.Cancel = true;
      }

    private void kriteria_Closed(object sender, System.EventArgs e)
      {
        // Pending edits were already resolved in kriteria_FormClosing.
        _hlavni.AktualizujKriteria(true, false);
      }

    /// <summary>
    /// Shared by both text boxes, so typing in either one marks the record as unsaved.
    /// </summary>
    private void znacka_TextChanged(object sender, EventArgs e)
      {
        if (!programova_zmena) saved = true;
      }
    
  }

}
