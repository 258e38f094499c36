/*
 * Provides a WinForms parameter control for a report. Three radio buttons on a panel set the
 * tisk_zhotovitele_zahlavi option, and that panel is placed on the optional tab built by
 * GetOptionalTab. DejParametry reads the same buttons and returns their choice as a one-row
 * "Parametry" table.
 */
using System;
using System.Data;
using System.Windows.Forms;

using AspeSdilene;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;

namespace AspeClient.zalozkaParametry
{
	[Modify("AB", "23.03.2020", TypUpravy.Zmena, Popis = "pridani moznosti Tisk zahlavi")]
	public class ucSouhrnyRozpocetVarianta : UserControl, IParametrySestavy
	{
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZhotVZahl;
		private AspeRadioButton radioButton18;
		private AspeRadioButton radioButton20;
		private AspeRadioButton radioButton19;
        private IPrvek prvek;
        public IPrvek VratPrvek
        {
            get { return this.prvek; }
        }
        private Label cislo_sestavy;
		private System.ComponentModel.IContainer components;
		private int pocet_aktivit;

		#region IParametrySestavy Members
		public System.Windows.Forms.Control GetOptionalTab()
		{
			ZalozkaVolitelne.Volitelne control = new ZalozkaVolitelne.Volitelne();
			control.comboBox1.Size = new System.Drawing.Size(180, 21);
			control.comboBox1.Location = new System.Drawing.Point(233, 31);
			control.label1.Location = new System.Drawing.Point(233, 16);

			//vlozim dalsi panel s parametry
			control.pridejControl(this.asPanelZhotVZahl, new System.Drawing.Point(16, 16));
			return control;
		}

        private void NastavCisloSestavy()
        {
            this.cislo_sestavy.Text = "1.3";
        }

        public ucSouhrnyRozpocetVarianta()
		{
			InitializeComponent();

			// A designer host is found only at design time, so the red report number label is
			// filled in only at run time.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                NastavCisloSestavy();
			}
		}

		public System.Data.DataTable DejParametry()
		{
			return this.NaplnTabulku();
		}

		private System.Data.DataTable NaplnTabulku()
		{
			System.Data.DataTable tabulka = new System.Data.DataTable("Parametry");
			tabulka.Columns.Add("tisk_zhotovitele_zahlavi", Type.GetType("System.Int32"));
			
			System.Data.DataRow row = tabulka.NewRow();

			// For VEREJNA_SPRAVA the value is fixed at 1 whatever is checked. Otherwise
			// radioButton18 gives 0, radioButton19 gives 1 and radioButton20 gives 2. If none is
			// checked, the cell stays DBNull.
			if (AspeClient.Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.VEREJNA_SPRAVA)
            {
                row["tisk_zhotovitele_zahlavi"] = 1;
            }
            else
			{
				if (radioButton18.Checked)
				{ 
					row["tisk_zhotovitele_zahlavi"] = 0;
				}
				else
				{
					if (radioButton19.Checked)
					{ 
						row["tisk_zhotovitele_zahlavi"] = 1;
					}
					else
					{ 
						if (radioButton20.Checked)
						{ 
							row["tisk_zhotovitele_zahlavi"] = 2;
						}
					}
				}
			}
			tabulka.Rows.Add(row);

			return tabulka;
		}


		public bool PovolTisk()
		{
			return true;
		}

		public string TextChyby
		{
			get
			{
				return "strNejsouParametry";
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Texts and layout come from the resource file. radioButton19 starts checked, so by
		/// default the table carries 1.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSouhrnyRozpocetVarianta));
			this.asPanelZhotVZahl = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.radioButton20 = new AspeRadioButton();
			this.radioButton19 = new AspeRadioButton();
			this.radioButton18 = new AspeRadioButton();
			this.cislo_sestavy = new System.Windows.Forms.Label();
			this.asPanelZhotVZahl.SuspendLayout();
			this.SuspendLayout();
			// 
			// asPanelZhotVZahl
			// 
			this.asPanelZhotVZahl.BackColor = System.Drawing.Color.White;
			this.asPanelZhotVZahl.Controls.Add(this.radioButton20);
			this.asPanelZhotVZahl.Controls.Add(this.radioButton19);
			this.asPanelZhotVZahl.Controls.Add(this.radioButton18);
			resources.ApplyResources(this.asPanelZhotVZahl, "asPanelZhotVZahl");
			this.asPanelZhotVZahl.HeaderHeight = 24;
			this.asPanelZhotVZahl.HomeLocation = new System.Drawing.Point(1109, 45);
			this.asPanelZhotVZahl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.asPanelZhotVZahl.Name = "asPanelZhotVZahl";
			// 
			// radioButton20
			// 
			resources.ApplyResources(this.radioButton20, "radioButton20");
			this.radioButton20.Name = "radioButton20";
			// 
			// radioButton19
			// 
			resources.ApplyResources(this.radioButton19, "radioButton19");
			this.radioButton19.Checked = true;
			this.radioButton19.Name = "radioButton19";
			this.radioButton19.TabStop = true;
			// 
			// radioButton18
			// 
			resources.ApplyResources(this.radioButton18, "radioButton18");
			this.radioButton18.Name = "radioButton18";
			// 
			// cislo_sestavy
			// 
			resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
			this.cislo_sestavy.ForeColor = System.Drawing.Color.Red;
			this.cislo_sestavy.Name = "cislo_sestavy";
			// 
			// ucSouhrnyRozpocetVarianta
			// 
			this.Controls.Add(this.cislo_sestavy);
			this.Controls.Add(this.asPanelZhotVZahl);
			this.Name = "ucSouhrnyRozpocetVarianta";
			resources.ApplyResources(this, "$this");
			this.asPanelZhotVZahl.ResumeLayout(false);
			this.asPanelZhotVZahl.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
