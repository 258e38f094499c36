/*
 * Dialog that shows the category flagged vychozi_akce2 = 1 in c_kateg_dod and, on OK, calls
 * varianta.ParovaniKategorieZatrideniVarianta. The constructor loads localized texts, queries the
 * variant for that category and shows its code and name. If no category is found, OK stays
 * disabled. The OK handler makes that call once, shows any error, and then closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.Expander;
using System.Data.SqlClient;
using C1.Win.C1FlexGrid;
using System.Text;
using System.Xml.Schema;

namespace AspeClient.SdileneCtrls.Akce
{
	public class frmParovaniKategZatridAkce2 : AspeBaseForm
	{
		#region designer
		private AspeServer.Interface.IVarianta varianta;
	
		private System.ComponentModel.IContainer components;
	
		private System.Windows.Forms.Panel groupBox1;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelKateg;
	
		private System.Windows.Forms.Button bStorno;
		private System.Windows.Forms.Button bOK;
		private RTFLabel rtfLabel1;
		private Label lVybranaKategorie;
	
		public frmParovaniKategZatridAkce2(AspeServer.Interface.IVarianta varianta)
		{
			InitializeComponent();

			Text = StringResource.LoadString("strParovaniZatrideniAkce2");

			// Placeholder text that remains when the query finds no category.
			lVybranaKategorie.Text = StringResource.LoadString("strParZatridNeniVybranaKateg");
			asPanelKateg.Text = StringResource.LoadString("strParZatridVybranaKateg");

			this.varianta = varianta;

			// TOP 1 means that only the first returned row is used, even if several categories
			// carry the flag.
			DataSet ds = this.varianta.ProvedPrikazVracejiciData("SELECT TOP 1 znacka, nazev FROM c_kateg_dod WHERE vychozi_akce2 = 1");

			rtfLabel1.AppendBold(StringResource.LoadString("strParZatridVzajemnyZapAkce2") + " ");
			rtfLabel1.AppendRegular(StringResource.LoadString("strParZatridJadnaSePolAkce2"));

			// With no row, OK is disabled so the pairing cannot be started without a flagged
			// category.
			if (ds.Tables[0].Rows.Count > 0)
				lVybranaKategorie.Text = ds.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables[0].Rows[0]["nazev"].ToString().Trim();
			else
				bOK.Enabled = false;
		}

		private void bStorno_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void bOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				varianta.ParovaniKategorieZatrideniVarianta();
			}
			catch (Exception ex)
			{
				// Prefers the inner exception's message, so an error wrapped by the call shows its
				// underlying text.
				MessageBox.Show(this, (ex.InnerException ?? ex).Message, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            finally
            {
				// Runs after both success and failure, so the dialog never stays open after OK.
				Close();
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParovaniKategZatridAkce2));
			this.groupBox1 = new System.Windows.Forms.Panel();
			this.rtfLabel1 = new AspeClient.Tools.RTFLabel();
			this.asPanelKateg = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.lVybranaKategorie = new System.Windows.Forms.Label();
			this.bStorno = new System.Windows.Forms.Button();
			this.bOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.asPanelKateg.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rtfLabel1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
			// 
			// rtfLabel1
			// 
			this.rtfLabel1.BackColor = System.Drawing.SystemColors.Control;
			this.rtfLabel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.rtfLabel1, "rtfLabel1");
			this.rtfLabel1.Name = "rtfLabel1";
			this.rtfLabel1.ReadOnly = true;
			this.toolTip.SetToolTipTitle(this.rtfLabel1, resources.GetString("rtfLabel1.ToolTipTitle"));
			// 
			// asPanelKateg
			// 
			this.asPanelKateg.BackColor = System.Drawing.Color.White;
			this.asPanelKateg.Controls.Add(this.lVybranaKategorie);
			resources.ApplyResources(this.asPanelKateg, "asPanelKateg");
			this.asPanelKateg.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.asPanelKateg.HeaderHeight = 24;
			this.asPanelKateg.HomeLocation = new System.Drawing.Point(16, 86);
			this.asPanelKateg.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
			this.asPanelKateg.Name = "asPanelKateg";
			this.toolTip.SetToolTipTitle(this.asPanelKateg, resources.GetString("asPanelKateg.ToolTipTitle"));
			// 
			// lVybranaKategorie
			// 
			resources.ApplyResources(this.lVybranaKategorie, "lVybranaKategorie");
			this.lVybranaKategorie.Name = "lVybranaKategorie";
			this.helpProvider.SetShowHelp(this.lVybranaKategorie, ((bool)(resources.GetObject("lVybranaKategorie.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lVybranaKategorie, resources.GetString("lVybranaKategorie.ToolTipTitle"));
			// 
			// bStorno
			// 
			resources.ApplyResources(this.bStorno, "bStorno");
			this.bStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bStorno.Name = "bStorno";
			this.helpProvider.SetShowHelp(this.bStorno, ((bool)(resources.GetObject("bStorno.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.bStorno, resources.GetString("bStorno.ToolTipTitle"));
			this.bStorno.Click += new System.EventHandler(this.bStorno_Click);
			// 
			// bOK
			// 
			resources.ApplyResources(this.bOK, "bOK");
			this.bOK.Name = "bOK";
			this.helpProvider.SetShowHelp(this.bOK, ((bool)(resources.GetObject("bOK.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.bOK, resources.GetString("bOK.ToolTipTitle"));
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// frmParovaniKategZatridAkce2
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.bStorno);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.asPanelKateg);
			this.Controls.Add(this.groupBox1);
			this.Name = "frmParovaniKategZatridAkce2";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.asPanelKateg.ResumeLayout(false);
			this.asPanelKateg.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
