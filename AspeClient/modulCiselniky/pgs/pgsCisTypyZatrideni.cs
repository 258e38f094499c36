/*
 * Shows the classification-types codebook page on top of pgsCisBs, with ucCisTypyZatrideni1 as the
 * record editor on the data tab. StartModul first takes its codebook module from ModulASPESpravce,
 * runs the base start, fills the editor's table-name combos and then adds the grid. StopModul runs
 * the base stop before releasing that module. SetXGridDS binds the grid to the named grid source
 * from the module.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;

namespace AspeClient.modulCiselniky.pgs
{
	/// <summary>
	/// Summary description for pgsCisTypyZatrideni.
	/// </summary>
	public class pgsCisTypyZatrideni : pgsCisBs
	{
		private AspeClient.modulCiselniky.ucCis.ucCisTypyZatrideni ucCisTypyZatrideni1;
		private System.ComponentModel.IContainer components ;

		public pgsCisTypyZatrideni() 
		{
			InitializeComponent();
            // A designer host is only found at design time, so there _ucBase stays unset and the
            // base page does not drive the embedded control.
            if (null == this.GetService(typeof(IDesignerHost)))
            {// if not design time set ucBase
                _ucBase = ucCisTypyZatrideni1;
            }	
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisTypyZatrideni));
			this.ucCisTypyZatrideni1 = new AspeClient.modulCiselniky.ucCis.ucCisTypyZatrideni();
			this.tabControl1.SuspendLayout();
			this.tabPageUdaje.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// panel11
			// 
			this.helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
			resources.ApplyResources(this.panel11, "panel11");
			this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
			// 
			// tabPageUdaje
			// 
			this.tabPageUdaje.Controls.Add(this.ucCisTypyZatrideni1);
			this.helpProvider.SetShowHelp(this.tabPageUdaje, ((bool)(resources.GetObject("tabPageUdaje.ShowHelp"))));
			resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
			this.toolTip.SetToolTipTitle(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
			// 
			// tabPageSeznam
			// 
			this.helpProvider.SetShowHelp(this.tabPageSeznam, ((bool)(resources.GetObject("tabPageSeznam.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));
			// 
			// statusBar1
			// 
			this.helpProvider.SetShowHelp(this.statusBar1, ((bool)(resources.GetObject("statusBar1.ShowHelp"))));
			resources.ApplyResources(this.statusBar1, "statusBar1");
			this.toolTip.SetToolTipTitle(this.statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
			// 
			// toolBarCisBs
			// 
			this.helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
			resources.ApplyResources(this.toolBarCisBs, "toolBarCisBs");
			this.toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
			// 
			// ucCisTypyZatrideni1
			// 
			resources.ApplyResources(this.ucCisTypyZatrideni1, "ucCisTypyZatrideni1");
			this.ucCisTypyZatrideni1.Name = "ucCisTypyZatrideni1";
			this.ucCisTypyZatrideni1.ReadOnly = false;
			this.helpProvider.SetShowHelp(this.ucCisTypyZatrideni1, ((bool)(resources.GetObject("ucCisTypyZatrideni1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucCisTypyZatrideni1, resources.GetString("ucCisTypyZatrideni1.ToolTipTitle"));
			// 
			// pgsCisTypyZatrideni
			// 
            this.Name = "pgsCisTypyZatrideni";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.tabControl1.ResumeLayout(false);
            this.tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Overriden methods

		public override void StartModul() 
		{
			// pripojime objekt ModulCiselnik			
			modulCiselnik = ModulASPESpravce.VratModulCiselnikTypyZatrideni();

			// volame base.StartModul(), kde se zalozi UserControl
			base.StartModul();

			ucCisTypyZatrideni1.NaplnCombaJmenyTabulek();

			PridejXGrid();
		}

		public override void StopModul() 
		{	
			base.StopModul();

			// uvolnime ModulCiselnik
			ModulASPESpravce.UvolniModulCiselnikTypyZatrideni();
		}

		#endregion

		#region Abstract base implementation
		protected override void SetXGridDS() 
		{
			CisXGrid = modulCiselnik.VratICisXGrid("CiselnikTypyZatrideniXGrid");
			// A null or empty GridWhere leaves the grid source's own filter in place; any other
			// value replaces it.
			if (GridWhere != null && GridWhere != "")  {
				CisXGrid.GridWhere = GridWhere;
			}

			xGrid.NastavArgumenty(CisXGrid, "CiselnikTypyZatrideniXGrid");
		}
		#endregion
	}
}
