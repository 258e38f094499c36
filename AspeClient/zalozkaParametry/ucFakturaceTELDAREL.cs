/*
 * A WinForms panel of report parameters. Two groups of three radio buttons and a checkbox are read
 * into a one-row DataTable, which DejParametry returns to the caller. The constructor builds the
 * controls. It then shows both radio groups only when ModulASPESpravce.TypFirmy is FIRMA. In any
 * other case the groups stay hidden and NaplnTabulku writes 0 for both choices. GetOptionalTab
 * places panel1 and checkBox1 on a new Volitelne control, so the caller can show these settings
 * elsewhere.
 */
#region

using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.ZalozkaVolitelne;
using AspeServer.Interface;

#endregion

namespace AspeClient.zalozkaParametry
{
	public class ucFakturaceTELDAREL : UserControl, IParametrySestavy
	{
	    private AspePanel asPanel_zhotovitel_hlav;
	    private AspeRadioButton rb_zhotovitel_ze_stavby_h;
	    private AspeRadioButton rb_zhotovitel_z_utvaru_h;
	    private AspeRadioButton rb_zhotovitel_netisknout_h;
	    private AspeRadioButton rb_zahlavi_ze_stavby;
	    private AspeRadioButton rb_zahlavi_netisknout;
	    private AspePanel asPanel_zahlavi_fa;
	    private AspeRadioButton rb_zahlavi_z_utvaru;
	    private Container components;
		private Panel panel1;
	    private Label cislo_sestavy;
	    private AspeCheckBox checkBox1;
	    private ArrayList Kod_OBJ_OS = new ArrayList();
		
        public ucFakturaceTELDAREL()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// GetService returns null when the control is not hosted in a designer, so MyInit runs
			// only at runtime.
			if (GetService(typeof(IDesignerHost)) == null)
				MyInit();


            // Visibility is decided once, here. A later change of TypFirmy does not update the
            // panels, although NaplnTabulku checks TypFirmy again on every call.
            if (ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.FIRMA)
            {
                this.asPanel_zahlavi_fa.Visible = true;
                this.asPanel_zhotovitel_hlav.Visible = true;
            }
            else
            {
                this.asPanel_zahlavi_fa.Visible = false;
                this.asPanel_zhotovitel_hlav.Visible = false;
            }
		}

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        private IPrvek prvek;

	    /// <summary>
        /// Vrací control nastavení ovládacích prvků
        /// </summary>
        public Control GetOptionalTab()
        {
            // Panel1 is placed in a left column at (16,16). The checkbox goes in a right column at
            // x=232, below the Volitelne label and combo box, which are moved to that column too.
            Volitelne volitelne = new Volitelne();
            volitelne.pridejControl(this.panel1, new Point(16, 16));
            volitelne.pridejControl(this.checkBox1, new Point(232, 64));
            volitelne.label1.Location = new Point(232, 16);
            volitelne.comboBox1.Location = new Point(232, 33);
            return volitelne;
        }

		private void MyInit()
		{
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if (disposing && (components != null))
            {
                components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFakturaceTELDAREL));
            this.asPanel_zahlavi_fa = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rb_zahlavi_ze_stavby = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_zahlavi_z_utvaru = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_zahlavi_netisknout = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanel_zhotovitel_hlav = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rb_zhotovitel_ze_stavby_h = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_zhotovitel_z_utvaru_h = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_zhotovitel_netisknout_h = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanel_zahlavi_fa.SuspendLayout();
            this.asPanel_zhotovitel_hlav.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanel_zahlavi_fa
            // 
            this.asPanel_zahlavi_fa.BackColor = System.Drawing.Color.White;
            this.asPanel_zahlavi_fa.Controls.Add(this.rb_zahlavi_ze_stavby);
            this.asPanel_zahlavi_fa.Controls.Add(this.rb_zahlavi_z_utvaru);
            this.asPanel_zahlavi_fa.Controls.Add(this.rb_zahlavi_netisknout);
            resources.ApplyResources(this.asPanel_zahlavi_fa, "asPanel_zahlavi_fa");
            this.asPanel_zahlavi_fa.HeaderHeight = 24;
            this.asPanel_zahlavi_fa.HomeLocation = new System.Drawing.Point(0, 119);
            this.asPanel_zahlavi_fa.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanel_zahlavi_fa.Name = "asPanel_zahlavi_fa";
            this.asPanel_zahlavi_fa.Tag = "";
            // 
            // rb_zahlavi_ze_stavby
            // 
            resources.ApplyResources(this.rb_zahlavi_ze_stavby, "rb_zahlavi_ze_stavby");
            this.rb_zahlavi_ze_stavby.Name = "rb_zahlavi_ze_stavby";
            this.rb_zahlavi_ze_stavby.Tag = "";
            // 
            // rb_zahlavi_z_utvaru
            // 
            resources.ApplyResources(this.rb_zahlavi_z_utvaru, "rb_zahlavi_z_utvaru");
            this.rb_zahlavi_z_utvaru.Checked = true;
            this.rb_zahlavi_z_utvaru.Name = "rb_zahlavi_z_utvaru";
            this.rb_zahlavi_z_utvaru.TabStop = true;
            this.rb_zahlavi_z_utvaru.Tag = "";
            // 
            // rb_zahlavi_netisknout
            // 
            resources.ApplyResources(this.rb_zahlavi_netisknout, "rb_zahlavi_netisknout");
            this.rb_zahlavi_netisknout.Name = "rb_zahlavi_netisknout";
            this.rb_zahlavi_netisknout.Tag = "";
            // 
            // asPanel_zhotovitel_hlav
            // 
            this.asPanel_zhotovitel_hlav.BackColor = System.Drawing.Color.White;
            this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_ze_stavby_h);
            this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_z_utvaru_h);
            this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_netisknout_h);
            resources.ApplyResources(this.asPanel_zhotovitel_hlav, "asPanel_zhotovitel_hlav");
            this.asPanel_zhotovitel_hlav.HeaderHeight = 24;
            this.asPanel_zhotovitel_hlav.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanel_zhotovitel_hlav.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanel_zhotovitel_hlav.Name = "asPanel_zhotovitel_hlav";
            // 
            // rb_zhotovitel_ze_stavby_h
            // 
            resources.ApplyResources(this.rb_zhotovitel_ze_stavby_h, "rb_zhotovitel_ze_stavby_h");
            this.rb_zhotovitel_ze_stavby_h.Name = "rb_zhotovitel_ze_stavby_h";
            this.rb_zhotovitel_ze_stavby_h.Tag = "";
            // 
            // rb_zhotovitel_z_utvaru_h
            // 
            resources.ApplyResources(this.rb_zhotovitel_z_utvaru_h, "rb_zhotovitel_z_utvaru_h");
            this.rb_zhotovitel_z_utvaru_h.Checked = true;
            this.rb_zhotovitel_z_utvaru_h.Name = "rb_zhotovitel_z_utvaru_h";
            this.rb_zhotovitel_z_utvaru_h.TabStop = true;
            // 
            // rb_zhotovitel_netisknout_h
            // 
            resources.ApplyResources(this.rb_zhotovitel_netisknout_h, "rb_zhotovitel_netisknout_h");
            this.rb_zhotovitel_netisknout_h.Name = "rb_zhotovitel_netisknout_h";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.asPanel_zhotovitel_hlav);
            this.panel1.Controls.Add(this.asPanel_zahlavi_fa);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucFakturaceTELDAREL
            // 
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.panel1);
            this.Name = "ucFakturaceTELDAREL";
            resources.ApplyResources(this, "$this");
            this.asPanel_zahlavi_fa.ResumeLayout(false);
            this.asPanel_zahlavi_fa.PerformLayout();
            this.asPanel_zhotovitel_hlav.ResumeLayout(false);
            this.asPanel_zhotovitel_hlav.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region Methods

		public DataTable DejParametry()
		{
			return NaplnTabulku();
		}

		public bool PovolTisk()
		{
			bool ok = true;
			return ok;
		}

		public string TextChyby
		{
			get
			{
                // Returns the same fixed string whatever the control's state. PovolTisk never
                // fails, so callers that check it first do not get here from this control.
                return "strNejsouParametry";
			}
		}

		#endregion

		#region Methods

		private DataTable NaplnTabulku()
		{
			DataTable tab = new DataTable("Parametry");
			tab.Columns.Add(new DataColumn("Typ_sestavy", typeof (int)));
			tab.Columns.Add(new DataColumn("typ_zahlavi_fa", typeof (int)));
			tab.Columns.Add(new DataColumn("typ_hlavicky", typeof (int)));
			tab.Columns.Add(new DataColumn("V_zahlavi", typeof (string)));

			// The table always has exactly one row, and Typ_sestavy is fixed at 1.
			DataRow row = tab.NewRow();
			row["Typ_sestavy"] = 1;

            // The mapping is netisknout → 0, ze_stavby → 1, z_utvaru → 2. With the designer
            // default (z_utvaru checked) and a FIRMA company, the column gets 2. If no button is
            // checked, or the company type is not FIRMA, the value stays 0.
            int typZahlavi = 0;
            if (ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.FIRMA)
            {
                if (rb_zahlavi_netisknout.Checked)
                    typZahlavi = 0;
                else if (rb_zahlavi_z_utvaru.Checked)
                    typZahlavi = 2;
                else if (rb_zahlavi_ze_stavby.Checked)
                    typZahlavi = 1;
            }
            row["typ_zahlavi_fa"] = typZahlavi;

            // The header group uses the same 0/1/2 mapping as the title group above, and its
            // designer default also yields 2.
            int typHlavicky = 0;
            if (ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.FIRMA)
            {
                if (rb_zhotovitel_netisknout_h.Checked)
                    typHlavicky = 0;
                else if (rb_zhotovitel_z_utvaru_h.Checked)
                    typHlavicky = 2;
                else if (rb_zhotovitel_ze_stavby_h.Checked)
                    typHlavicky = 1;
            }
            row["typ_hlavicky"] = typHlavicky;


            // The flag is stored as the text "true" or "false", because the column is typed
            // string, not bool.
            row["V_zahlavi"] = checkBox1.Checked ? "true" : "false";
            tab.Rows.Add(row);
            return tab;
        }
		#endregion
	}
}
