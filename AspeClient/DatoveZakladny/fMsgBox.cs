/*
 * A yes/no dialog that shows two lines of text under a given title and leaves the user's choice in
 * the public result field. When a positive timeout is given, the load handler starts a one-second
 * timer that counts down on a label and closes the form as No when the count runs out.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient.Tools;

namespace AspeClient.DatoveZakladny
{
	public class fMsgBox : AspeBaseForm
	{
		private System.Windows.Forms.Button btYes;
		/// <summary>
		/// Callers read this after the form closes; it starts as No, so closing the form any other
		/// way also yields No.
		/// </summary>
		public System.Windows.Forms.DialogResult result = DialogResult.No;
		private System.Windows.Forms.Button btNo;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		private bool autoclose = false;
		private System.Windows.Forms.Label lbText1;
		private System.Windows.Forms.Label lbZavrit;
		private System.Windows.Forms.Label lbText2;
		private int repeat;



		public fMsgBox(string text1,string text2,string title,int timeClose)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Skips filling in the texts while the form is open in the designer.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				lbText1.Text = text1;
				lbText2.Text = text2;
				this.Text = title;
				// A zero or negative timeClose leaves autoclose false, so the timer never starts.
				if (timeClose > 0)
				{
					repeat = timeClose;
					autoclose = true;
				}
			}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMsgBox));
			this.lbText1 = new System.Windows.Forms.Label();
			this.btYes = new System.Windows.Forms.Button();
			this.btNo = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.lbText2 = new System.Windows.Forms.Label();
			this.lbZavrit = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// lbText1
			// 
			resources.ApplyResources(this.lbText1, "lbText1");
			this.lbText1.Name = "lbText1";
			this.toolTip.SetToolTipTitle(this.lbText1, resources.GetString("lbText1.ToolTipTitle"));
			// 
			// btYes
			// 
			resources.ApplyResources(this.btYes, "btYes");
			this.btYes.Name = "btYes";
			this.toolTip.SetToolTipTitle(this.btYes, resources.GetString("btYes.ToolTipTitle"));
			this.btYes.Click += new System.EventHandler(this.btYes_Click);
			// 
			// btNo
			// 
			resources.ApplyResources(this.btNo, "btNo");
			this.btNo.Name = "btNo";
			this.toolTip.SetToolTipTitle(this.btNo, resources.GetString("btNo.ToolTipTitle"));
			this.btNo.Click += new System.EventHandler(this.btNo_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// lbText2
			// 
			resources.ApplyResources(this.lbText2, "lbText2");
			this.lbText2.Name = "lbText2";
			this.lbText2.Tag = "";
			this.toolTip.SetToolTipTitle(this.lbText2, resources.GetString("lbText2.ToolTipTitle"));
			// 
			// lbZavrit
			// 
			resources.ApplyResources(this.lbZavrit, "lbZavrit");
			this.lbZavrit.Name = "lbZavrit";
			this.lbZavrit.Tag = "";
			this.toolTip.SetToolTipTitle(this.lbZavrit, resources.GetString("lbZavrit.ToolTipTitle"));
			// 
			// fMsgBox
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.lbZavrit);
			this.Controls.Add(this.lbText2);
			this.Controls.Add(this.btNo);
			this.Controls.Add(this.btYes);
			this.Controls.Add(this.lbText1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "fMsgBox";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Load += new System.EventHandler(this.fMsgBox_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void fMsgBox_Load(object sender, System.EventArgs e)
		{
			if (this.autoclose)
			{
				timer1.Start();
			}
		}

		private void btYes_Click(object sender, System.EventArgs e)
		{
			// Stopping the timer first means a later tick cannot reset result to No.
			timer1.Stop();
			result = DialogResult.Yes;
			this.Close();
		}

		private void btNo_Click(object sender, System.EventArgs e)
		{
			timer1.Stop();
			result = DialogResult.No;
			this.Close();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// With timeClose 3, the first three ticks show 3, 2 and 1. The fourth tick finds
			// repeat at 0 and closes the form, about four seconds in. The label update below still
			// runs on that tick and shows 0.
			if (repeat <= 0)
			{
				timer1.Stop();
				result = DialogResult.No;
				this.Close();
			}
			lbZavrit.Text = String.Format(StringResource.GetString("strImpPrerusAut"),repeat);
			this.Refresh();
			repeat--;			
		}
	}
}
