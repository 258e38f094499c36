/*
 * A dialog with five check boxes whose states are read from and written back to a Hashtable keyed
 * by each box's Tag string. The constructor loads the values and VratNastaveni writes the current
 * states back into the caller's table. All five boxes share one CheckedChanged handler that keeps
 * at least one box checked. OK sets DialogResult.OK, and Storno is the cancel button.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using AspeClient.Tools;

namespace AspeClient.modulVyrobniPlan.Ostatni
{
	/// <summary>
	/// Summary description for frmPopisky.
	/// </summary>
	public class frmPopisky : Tools.AspeBaseForm
	{
		private System.Windows.Forms.CheckBox cbPuvCena;
		private System.Windows.Forms.CheckBox cbDodatky;
		private System.Windows.Forms.CheckBox cbCelkem;
		private System.Windows.Forms.CheckBox cbSubd;
		private System.Windows.Forms.CheckBox cbOCNCc;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnStorno;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// True only while the constructor loads values, so the at-least-one rule does not act on
		/// the stored settings.
		/// </summary>
		private bool initialize;

		#region Konstruktor a metody formuláře
		public frmPopisky(Hashtable ht)
		{
			InitializeComponent();

			initialize = true;
			// Every Tag key must be present and hold a bool; a missing key gives null and the bool
			// cast throws.
			cbPuvCena.Checked = (bool)ht[cbPuvCena.Tag];
			cbDodatky.Checked = (bool)ht[cbDodatky.Tag];
			cbCelkem.Checked = (bool)ht[cbCelkem.Tag];
			cbSubd.Checked = (bool)ht[cbSubd.Tag];
			cbOCNCc.Checked = (bool)ht[cbOCNCc.Tag];
			initialize = false;
		}

		/// <summary>
		/// Keys come from the same Tag strings, so the constructor and this method read and write
		/// the same entries.
		/// </summary>
		public void VratNastaveni(ref Hashtable ht)
		{
			ht[cbPuvCena.Tag] = cbPuvCena.Checked;
			ht[cbDodatky.Tag] = cbDodatky.Checked;
			ht[cbCelkem.Tag] = cbCelkem.Checked;
			ht[cbSubd.Tag] = cbSubd.Checked;
			ht[cbOCNCc.Tag] = cbOCNCc.Checked;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPopisky));
			this.cbPuvCena = new System.Windows.Forms.CheckBox();
			this.cbDodatky = new System.Windows.Forms.CheckBox();
			this.cbCelkem = new System.Windows.Forms.CheckBox();
			this.cbSubd = new System.Windows.Forms.CheckBox();
			this.cbOCNCc = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnStorno = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// cbPuvCena
			// 
			resources.ApplyResources(this.cbPuvCena, "cbPuvCena");
			this.cbPuvCena.Name = "cbPuvCena";
			this.helpProvider.SetShowHelp(this.cbPuvCena, ((bool)(resources.GetObject("cbPuvCena.ShowHelp"))));
			this.cbPuvCena.Tag = "PuvCena";
			this.cbPuvCena.UseVisualStyleBackColor = true;
			this.cbPuvCena.CheckedChanged += new System.EventHandler(this.cbPuvCena_CheckedChanged);
			// 
			// cbDodatky
			// 
			resources.ApplyResources(this.cbDodatky, "cbDodatky");
			this.cbDodatky.Name = "cbDodatky";
			this.helpProvider.SetShowHelp(this.cbDodatky, ((bool)(resources.GetObject("cbDodatky.ShowHelp"))));
			this.cbDodatky.Tag = "Dodatky";
			this.cbDodatky.UseVisualStyleBackColor = true;
			this.cbDodatky.CheckedChanged += new System.EventHandler(this.cbPuvCena_CheckedChanged);
			// 
			// cbCelkem
			// 
			resources.ApplyResources(this.cbCelkem, "cbCelkem");
			this.cbCelkem.Name = "cbCelkem";
			this.helpProvider.SetShowHelp(this.cbCelkem, ((bool)(resources.GetObject("cbCelkem.ShowHelp"))));
			this.cbCelkem.Tag = "Celkem";
			this.cbCelkem.UseVisualStyleBackColor = true;
			this.cbCelkem.CheckedChanged += new System.EventHandler(this.cbPuvCena_CheckedChanged);
			// 
			// cbSubd
			// 
			resources.ApplyResources(this.cbSubd, "cbSubd");
			this.cbSubd.Name = "cbSubd";
			this.helpProvider.SetShowHelp(this.cbSubd, ((bool)(resources.GetObject("cbSubd.ShowHelp"))));
			this.cbSubd.Tag = "Subdodavky";
			this.cbSubd.UseVisualStyleBackColor = true;
			this.cbSubd.CheckedChanged += new System.EventHandler(this.cbPuvCena_CheckedChanged);
			// 
			// cbOCNCc
			// 
			resources.ApplyResources(this.cbOCNCc, "cbOCNCc");
			this.cbOCNCc.Name = "cbOCNCc";
			this.helpProvider.SetShowHelp(this.cbOCNCc, ((bool)(resources.GetObject("cbOCNCc.ShowHelp"))));
			this.cbOCNCc.Tag = "OCNCc";
			this.cbOCNCc.UseVisualStyleBackColor = true;
			this.cbOCNCc.CheckedChanged += new System.EventHandler(this.cbPuvCena_CheckedChanged);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnStorno, "btnStorno");
			this.btnStorno.Name = "btnStorno";
			this.helpProvider.SetShowHelp(this.btnStorno, ((bool)(resources.GetObject("btnStorno.ShowHelp"))));
			this.btnStorno.UseVisualStyleBackColor = true;
			// 
			// frmPopisky
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnStorno;
			this.Controls.Add(this.btnStorno);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cbOCNCc);
			this.Controls.Add(this.cbSubd);
			this.Controls.Add(this.cbCelkem);
			this.Controls.Add(this.cbDodatky);
			this.Controls.Add(this.cbPuvCena);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmPopisky";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Události komponent
		private void cbPuvCena_CheckedChanged(object sender, EventArgs e)
		{
			if (initialize) return;

			// Example: if only cbSubd is checked and the user clears it, all five are false, so
			// cbSubd is checked again; that re-check raises the event once more, but one box is
			// then checked and nothing changes.
			if (!cbPuvCena.Checked && !cbDodatky.Checked && !cbCelkem.Checked && !cbSubd.Checked && !cbOCNCc.Checked)
			{
				((CheckBox)sender).Checked = true;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}
		#endregion

	}
}
