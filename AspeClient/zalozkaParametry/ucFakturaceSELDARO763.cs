/*
 * Collects the print options of an invoice report from checkboxes and a header radio group, and
 * hands them to the caller as a one-row DataTable through the IParametrySestavy members. The
 * constructor builds the controls from resources and, outside the designer, sets the header panel
 * caption according to the company role. GetOptionalTab places the header panel and the date
 * checkbox on a separate Volitelne tab. DejParametry still reads those controls through the same
 * fields, so it works whether it is called before or after GetOptionalTab.
 */
#define JENTECH

using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Resources;
using ClientTools = AspeClient.Tools;
using System.ComponentModel;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.ZalozkaVolitelne;

using Enums = AspeSdilene.Enums;
using AspeClient.SdileneCtrls;
using AspeSdilene.Enums;

namespace AspeClient.zalozkaParametry
{
	public class ucFakturaceSELDARO763 : UserControl, IParametrySestavy
	{
        private System.ComponentModel.Container components;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cb_DatumCasVZahlavi;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBTisknoutVsechnyObjekty;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBPodpisy;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_zahlavi_fa;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rb_zahlavi_ze_stavby;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rb_zahlavi_z_utvaru;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rb_zahlavi_netisknout;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBPozastavka;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cBCombo;
        private System.Windows.Forms.Label cislo_sestavy;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZohlednitPredchFA;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBExportXLS;

		#region CTOR
        public ucFakturaceSELDARO763()
        {
            this.InitializeComponent();

            // GetService returns null outside the Windows Forms designer. This keeps the role
            // lookup and string resources from running at design time.
            if(this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                //zhotovitel vs. titul akce
                if(ClientTools.RoleFirmy.TypFirmy() == TYP_FIRMY.PRODEJCE)
                {
                    // Only the panel caption depends on the company role. The radio buttons inside
                    // the panel and the tiskniFirmu values they produce are the same for both
                    // roles.
                    this.asPanel_zahlavi_fa.Text = StringResource.GetString("strFirmavZahlaviFA");
                }
                else
                {
                    this.asPanel_zahlavi_fa.Text = StringResource.GetString("strZhotovitelVZahlaviFA");
                }
                // With index -1 the combo starts with no item selected.
                this.cBCombo.SelectedIndex = -1;
            }
        }
		#endregion

        private AspeServer.Interface.IPrvek prvek;
        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return prvek; }
        }

        public Control GetOptionalTab()
        {
            Volitelne tab = new Volitelne();

            // Adding a control to the tab moves it out of this control, because a Windows Forms
            // control has only one parent. The header panel and the date checkbox then appear only
            // on the tab.
            tab.pridejControl(this.asPanel_zahlavi_fa, new Point(16, 16));
            // Puts the date checkbox in the right-hand column at y 64, below the tab's label at y
            // 16 and its combo at y 33, so the three do not overlap.
            tab.pridejControl(this.cb_DatumCasVZahlavi, new Point(221, 64));
            // Puts the tab's own label and combo in the right-hand column, next to the moved
            // panel.
            tab.label1.Location = new System.Drawing.Point(221, 16);
            tab.comboBox1.Location = new System.Drawing.Point(221, 33);

            return tab;
        }

        #region Components

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when the call comes from the finalizer. In that case only
            // base.Dispose runs, because other managed objects must not be used during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Each ApplyResources call loads a control's text, position and size from the resource
		/// file, keyed by the control's name. Renaming a control therefore also requires renaming
		/// its resource entries. SuspendLayout here and the matching ResumeLayout calls at the end
		/// stop layout from running again each time a control is added.
		/// </summary>
		private void InitializeComponent() 
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFakturaceSELDARO763));
			this.cb_DatumCasVZahlavi = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBTisknoutVsechnyObjekty = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBPodpisy = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.asPanel_zahlavi_fa = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rb_zahlavi_ze_stavby = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb_zahlavi_z_utvaru = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb_zahlavi_netisknout = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.chBPozastavka = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cBCombo = new System.Windows.Forms.ComboBox();
			this.cislo_sestavy = new System.Windows.Forms.Label();
			this.chBZohlednitPredchFA = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBExportXLS = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.asPanel_zahlavi_fa.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cb_DatumCasVZahlavi
			// 
			resources.ApplyResources(this.cb_DatumCasVZahlavi, "cb_DatumCasVZahlavi");
			this.cb_DatumCasVZahlavi.Name = "cb_DatumCasVZahlavi";
			// 
			// chBTisknoutVsechnyObjekty
			// 
			resources.ApplyResources(this.chBTisknoutVsechnyObjekty, "chBTisknoutVsechnyObjekty");
			this.chBTisknoutVsechnyObjekty.Name = "chBTisknoutVsechnyObjekty";
			this.chBTisknoutVsechnyObjekty.UseVisualStyleBackColor = true;
			// 
			// chBPodpisy
			// 
			resources.ApplyResources(this.chBPodpisy, "chBPodpisy");
			this.chBPodpisy.Name = "chBPodpisy";
			this.chBPodpisy.UseVisualStyleBackColor = true;
			// 
			// asPanel_zahlavi_fa
			// 
			this.asPanel_zahlavi_fa.BackColor = System.Drawing.Color.White;
			this.asPanel_zahlavi_fa.Controls.Add(this.rb_zahlavi_ze_stavby);
			this.asPanel_zahlavi_fa.Controls.Add(this.rb_zahlavi_z_utvaru);
			this.asPanel_zahlavi_fa.Controls.Add(this.rb_zahlavi_netisknout);
			resources.ApplyResources(this.asPanel_zahlavi_fa, "asPanel_zahlavi_fa");
			this.asPanel_zahlavi_fa.HeaderHeight = 24;
			this.asPanel_zahlavi_fa.HomeLocation = new System.Drawing.Point(452, 16);
			this.asPanel_zahlavi_fa.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.LightImage;
			this.asPanel_zahlavi_fa.Name = "asPanel_zahlavi_fa";
			// 
			// rb_zahlavi_ze_stavby
			// 
			resources.ApplyResources(this.rb_zahlavi_ze_stavby, "rb_zahlavi_ze_stavby");
			this.rb_zahlavi_ze_stavby.Name = "rb_zahlavi_ze_stavby";
			// 
			// rb_zahlavi_z_utvaru
			// 
			resources.ApplyResources(this.rb_zahlavi_z_utvaru, "rb_zahlavi_z_utvaru");
			this.rb_zahlavi_z_utvaru.Checked = true;
			this.rb_zahlavi_z_utvaru.Name = "rb_zahlavi_z_utvaru";
			this.rb_zahlavi_z_utvaru.TabStop = true;
			// 
			// rb_zahlavi_netisknout
			// 
			resources.ApplyResources(this.rb_zahlavi_netisknout, "rb_zahlavi_netisknout");
			this.rb_zahlavi_netisknout.Name = "rb_zahlavi_netisknout";
			// 
			// chBPozastavka
			// 
			resources.ApplyResources(this.chBPozastavka, "chBPozastavka");
			this.chBPozastavka.Name = "chBPozastavka";
			this.chBPozastavka.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cBCombo);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// cBCombo
			// 
			this.cBCombo.FormattingEnabled = true;
			this.cBCombo.Items.AddRange(new object[] {
            resources.GetString("cBCombo.Items"),
            resources.GetString("cBCombo.Items1")});
			resources.ApplyResources(this.cBCombo, "cBCombo");
			this.cBCombo.Name = "cBCombo";
			// 
			// cislo_sestavy
			// 
			resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
			this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.cislo_sestavy.Name = "cislo_sestavy";
			// 
			// chBZohlednitPredchFA
			// 
			resources.ApplyResources(this.chBZohlednitPredchFA, "chBZohlednitPredchFA");
			this.chBZohlednitPredchFA.Name = "chBZohlednitPredchFA";
			this.chBZohlednitPredchFA.UseVisualStyleBackColor = true;
			// 
			// chBExportXLS
			// 
			resources.ApplyResources(this.chBExportXLS, "chBExportXLS");
			this.chBExportXLS.Name = "chBExportXLS";
			this.chBExportXLS.UseVisualStyleBackColor = true;
			// 
			// ucFakturaceSELDARO763
			// 
			this.Controls.Add(this.chBExportXLS);
			this.Controls.Add(this.chBZohlednitPredchFA);
			this.Controls.Add(this.cislo_sestavy);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.chBPozastavka);
			this.Controls.Add(this.asPanel_zahlavi_fa);
			this.Controls.Add(this.chBPodpisy);
			this.Controls.Add(this.chBTisknoutVsechnyObjekty);
			this.Controls.Add(this.cb_DatumCasVZahlavi);
			this.Name = "ucFakturaceSELDARO763";
			resources.ApplyResources(this, "$this");
			this.asPanel_zahlavi_fa.ResumeLayout(false);
			this.asPanel_zahlavi_fa.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        #region Nastaveni parametru sestavy
        public DataTable DejParametry()
        {
            // Builds a one-row table. Consumers read the values by column name, so the names and
            // types must stay as they are.
            DataTable parametry =
                 new DataTable("Parametry")
                    {
                        Columns =
                            {
                                {"tiskniDatum", typeof(bool)},
                                {"tiskniVsechnyObjekty", typeof(bool)},
                                {"tiskniPodpisy", typeof(bool)},
                                {"tiskniFirmu", typeof(int)},
                                {"tiskniPozastavku", typeof(bool)},
                                {"ZohledniPredchFAvMes", typeof(bool)},
                                {"exportXLS", typeof(bool)}
                            }
                    };
            // NewRow returns a row with the table's columns that is not yet attached to it. Every
            // column starts as DBNull until it is assigned, and Rows.Add below attaches the row.
            DataRow o = parametry.NewRow();
            o["tiskniDatum"] = this.cb_DatumCasVZahlavi.Checked;
            o["tiskniPodpisy"] = this.chBPodpisy.Checked;
            // These two columns follow the state of chBPozastavka and
            // chBTisknoutVsechnyObjekty.
            o["tiskniPozastavku"] = this.chBPozastavka.Checked;
            o["tiskniVsechnyObjekty"] = this.chBTisknoutVsechnyObjekty.Checked;
            o["exportXLS"] = this.chBExportXLS.Checked;

            // The three checks map the header choice to 0 for netisknout, 1 for z_utvaru and 2 for
            // ze_stavby. z_utvaru is checked by default in the designer, so an untouched form
            // yields 1. If no button is checked, the column keeps the DBNull it got from NewRow.
            if (this.rb_zahlavi_netisknout.Checked == true) { o["tiskniFirmu"] = 0; }
            if (this.rb_zahlavi_z_utvaru.Checked == true) { o["tiskniFirmu"] = 1; }
            if (this.rb_zahlavi_ze_stavby.Checked == true) { o["tiskniFirmu"] = 2; }

            o["ZohledniPredchFAvMes"] = this.chBZohlednitPredchFA.Checked;

            parametry.Rows.Add(o);

            return parametry;
        }

        public bool PovolTisk()
        {
            // There are no conditions to check, so printing is always allowed.
            return true;
        }

        public string TextChyby
        {
            // Returns a resource key rather than display text.
            get { return "strNejsouParametry"; }
        }
        #endregion
    }
}
