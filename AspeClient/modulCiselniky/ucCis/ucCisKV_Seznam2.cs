/*
 * Edits one record whose kod, znacka, nazev, sablona and typ_kv fields are bound to the controls
 * of this user control. The constructor fills the type combo at run time. ZobrazVetu then sets the
 * module, and the base class loads the record through it. DoDatabindings binds row 0 of the table
 * and sets whether the template checkbox can be used. The link label opens a modal
 * frmVyskytyVzorce dialog for the current record code.
 */
namespace AspeClient.modulCiselniky.ucCis
{
    using AspeServer.Interface;
    using AspeSdilene;
    using static AspeClient.Tools.SdileneObjekty;
    using System;
    using System.Data;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ucCisKV_Seznam2 : ucCisBase
	{
		private System.Windows.Forms.Label lblznacka;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editznacka;
		private System.Windows.Forms.Label lblnazev;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editnazev;
		private System.Windows.Forms.Label lblkod;
		private System.Windows.Forms.Label lbltyp_pkv;
		private AspeClient.SdileneCtrls.ASPEdbCombo cmbTypKV;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chkSablona;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.ComponentModel.IContainer components;

		public ucCisKV_Seznam2() : base()
		{   

			InitializeComponent();
            // The enum list is only fetched at run time; in the designer there is no server to
            // ask, so the combo stays empty.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // These are the choices for the enum column typ_kv of c_kv_seznam. The combo's
                // SelectedValue is later bound to that same column, so the bound value is chosen
                // from this list.
                DataTable tblTypyKV = ModulASPESpravce.VratSeznamVyctovychTypu("c_kv_seznam", "typ_kv");
                cmbTypKV.FillCombo(tblTypyKV);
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
		#region Kód vygenerovaný v Návrháři komponent
		/// <summary>
		/// Metoda vyžadovaná pro podporu Návrháře - neupravovat
		/// obsah této metody v editoru kódu.
		/// </summary>
		private void InitializeComponent()
		{
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisKV_Seznam2));
            this.lblznacka = new Label();
            this.editznacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lblnazev = new Label();
            this.editnazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lblkod = new Label();
            this.lbltyp_pkv = new Label();
            this.cmbTypKV = new AspeClient.SdileneCtrls.ASPEdbCombo(components);
            this.chkSablona = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblznacka
            // 
            resources.ApplyResources(this.lblznacka, "lblznacka");
            this.lblznacka.Name = "lblznacka";
            this.helpProvider.SetShowHelp(this.lblznacka, ((bool)(resources.GetObject("lblznacka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblznacka, resources.GetString("lblznacka.ToolTipTitle"));
            // 
            // editznacka
            // 
            this.editznacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editznacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editznacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editznacka.EmptyORFull = true;
            resources.ApplyResources(this.editznacka, "editznacka");
            this.editznacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.editznacka.MaxLength = 10;
            this.editznacka.Multiline = false;
            this.editznacka.Name = "editznacka";
            this.editznacka.PasswordChar = '\0';
            this.editznacka.ReadOnly = false;
            this.editznacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editznacka, ((bool)(resources.GetObject("editznacka.ShowHelp"))));
            this.editznacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editznacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.editznacka, resources.GetString("editznacka.ToolTipTitle"));
            // 
            // lblnazev
            // 
            resources.ApplyResources(this.lblnazev, "lblnazev");
            this.lblnazev.Name = "lblnazev";
            this.helpProvider.SetShowHelp(this.lblnazev, ((bool)(resources.GetObject("lblnazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblnazev, resources.GetString("lblnazev.ToolTipTitle"));
            // 
            // editnazev
            // 
            this.editnazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editnazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editnazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editnazev.EmptyORFull = true;
            resources.ApplyResources(this.editnazev, "editnazev");
            this.editnazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.editnazev.MaxLength = 60;
            this.editnazev.Multiline = false;
            this.editnazev.Name = "editnazev";
            this.editnazev.PasswordChar = '\0';
            this.editnazev.ReadOnly = false;
            this.editnazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editnazev, ((bool)(resources.GetObject("editnazev.ShowHelp"))));
            this.editnazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editnazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.editnazev, resources.GetString("editnazev.ToolTipTitle"));
            // 
            // lblkod
            // 
            resources.ApplyResources(this.lblkod, "lblkod");
            this.lblkod.Name = "lblkod";
            this.helpProvider.SetShowHelp(this.lblkod, ((bool)(resources.GetObject("lblkod.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblkod, resources.GetString("lblkod.ToolTipTitle"));
            // 
            // lbltyp_pkv
            // 
            resources.ApplyResources(this.lbltyp_pkv, "lbltyp_pkv");
            this.lbltyp_pkv.Name = "lbltyp_pkv";
            this.helpProvider.SetShowHelp(this.lbltyp_pkv, ((bool)(resources.GetObject("lbltyp_pkv.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lbltyp_pkv, resources.GetString("lbltyp_pkv.ToolTipTitle"));
            // 
            // cmbTypKV
            // 
            this.cmbTypKV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbTypKV, "cmbTypKV");
            this.cmbTypKV.Name = "cmbTypKV";
            this.helpProvider.SetShowHelp(this.cmbTypKV, ((bool)(resources.GetObject("cmbTypKV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cmbTypKV, resources.GetString("cmbTypKV.ToolTipTitle"));
            // 
            // chkSablona
            // 
            resources.ApplyResources(this.chkSablona, "chkSablona");
            this.chkSablona.Name = "chkSablona";
            this.helpProvider.SetShowHelp(this.chkSablona, ((bool)(resources.GetObject("chkSablona.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chkSablona, resources.GetString("chkSablona.ToolTipTitle"));
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.helpProvider.SetShowHelp(this.linkLabel1, ((bool)(resources.GetObject("linkLabel1.ShowHelp"))));
            this.linkLabel1.TabStop = true;
            this.toolTip.SetToolTipTitle(this.linkLabel1, resources.GetString("linkLabel1.ToolTipTitle"));
            this.linkLabel1.UseCompatibleTextRendering = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            // 
            // ucCisKV_Seznam2
            // 
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.chkSablona);
            this.Controls.Add(this.lbltyp_pkv);
            this.Controls.Add(this.cmbTypKV);     
            this.Controls.Add(this.lblkod);
            this.Controls.Add(this.lblznacka);
            this.Controls.Add(this.editznacka);
            this.Controls.Add(this.lblnazev);
            this.Controls.Add(this.editnazev);
            this.Name = "ucCisKV_Seznam2";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

		[Modify("XY", "18.10.2004", TypUpravy.Chceno, Popis = "chk sablona, nova stored procedura pro oznaceni vybraneho kv jako default - usp_NastavKVZeSeznamuJakoDefault")]
		public override void DoDatabindings(DataTable dt)
		{
            // A value that trims to empty is written back trimmed, so a blank fixed-width code
            // holds no padding spaces before it is bound.
            if (dt.Rows[0]["znacka"].ToString().Trim() == "")
            {
                dt.Rows[0]["znacka"] = dt.Rows[0]["znacka"].ToString().Trim();
            }

			// Every binding reads row 0 of dt. The code kod is shown in a label, so it is
			// displayed but not edited.
			BindThis(this.lblkod, "Text", dt, "kod");
			// The editors limit input to 10 characters for znacka and 60 for nazev, through the
			// MaxLength values set in InitializeComponent.
			BindFixedCharAsTextBox(this.editznacka, "Text", dt, "znacka");
			BindFixedCharAsTextBox(this.editnazev, "Text", dt, "nazev");
			BindThis(this.chkSablona, "Checked", dt, "sablona");
			BindThis(this.cmbTypKV, "SelectedValue", dt, "typ_kv");
			base.DoDatabindings(dt);

            // This reads the bound dataset rather than dt, so it relies on base.DoDatabindings
            // having run first.
            if (VetaDS.Tables[0].Rows[0]["sablona"].Equals(true))
			{
				// A record already marked as the template cannot be unmarked here; otherwise the
				// checkbox follows the user's write right.
				this.chkSablona.Enabled = false;
			}
			else
			{
				// When the user has no write right, the checkbox stays disabled even for a record
				// that is not a template.
				this.chkSablona.Enabled = _U_Práva.Zapis;
			}
		}

		#region Zobrazeni Dat
		/// <summary>
		/// The calculation-formula list module must be set before the base loads the record, since
		/// the base reads through modulCiselnik.
		/// </summary>
		public override void ZobrazVetu(int Kod, bool nenacitej)
		{
			this.modulCiselnik = ModulASPESpravce.VratModulCiselnikKVSeznam();
			base.ZobrazVetu(Kod, nenacitej);
		}
		#endregion

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog is disposed on close; it gets the current record code and the module cast
            // to the formula-list interface.
            using (frmVyskytyVzorce frm = new frmVyskytyVzorce(modulCiselnik as ImodulCiselnikKVSeznam, this.KodVety))
            {
                // Passing this control as the owner keeps the dialog modal over its window until
                // the dialog closes.
                frm.ShowDialog(this);
            }
        }

    }
}
