/*
 * Adds a load action to the inherited role-template list. Selecting a template enables bNacist.
 * Clicking it, or double-clicking a row, asks the security module for that template's role IDs,
 * stores them in Role and confirms the parent form. InitializeComponent wires these events.
 */
#region : Using Directives

using System;
using System.Windows.Forms;
using System.Collections;
using AspeClient.Tools;

#endregion : end Using Directives
namespace AspeClient.Spravce
{
	public class ctrlSablonyRoliLoad : ctrlSablonyRoli
	{
      public Button bNacist;
      private System.ComponentModel.IContainer components;

		public ctrlSablonyRoliLoad()
		{
			// Creates bNacist and subscribes every handler, so it must run before the control is
			// used.
			InitializeComponent();
		}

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
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlSablonyRoliLoad));
            this.bNacist = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // nNavrat
            // 
            this.nNavrat.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.nNavrat, "nNavrat");
            this.helpProvider.SetShowHelp(this.nNavrat, ((bool)(resources.GetObject("nNavrat.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.nNavrat, resources.GetString("nNavrat.ToolTipTitle"));
            // 
            // bSmazat
            // 
            this.helpProvider.SetShowHelp(this.bSmazat, ((bool)(resources.GetObject("bSmazat.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bSmazat, resources.GetString("bSmazat.ToolTipTitle"));
            resources.ApplyResources(this.bSmazat, "bSmazat");
            // 
            // bUlozitNovou
            // 
            this.helpProvider.SetShowHelp(this.bUlozitNovou, ((bool)(resources.GetObject("bUlozitNovou.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bUlozitNovou, resources.GetString("bUlozitNovou.ToolTipTitle"));
            resources.ApplyResources(this.bUlozitNovou, "bUlozitNovou");
            // 
            // bPrepsat
            // 
            this.helpProvider.SetShowHelp(this.bPrepsat, ((bool)(resources.GetObject("bPrepsat.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bPrepsat, resources.GetString("bPrepsat.ToolTipTitle"));
            resources.ApplyResources(this.bPrepsat, "bPrepsat");
            // 
            // lvSablony
            // 
            this.helpProvider.SetShowHelp(this.lvSablony, ((bool)(resources.GetObject("lvSablony.ShowHelp"))));
            resources.ApplyResources(this.lvSablony, "lvSablony");
            this.toolTip.SetToolTipTitle(this.lvSablony, resources.GetString("lvSablony.ToolTipTitle"));
            this.lvSablony.SelectedIndexChanged += new System.EventHandler(this.lvSablony_SelectedIndexChanged);
            this.lvSablony.DoubleClick += new System.EventHandler(this.lvSablony_DoubleClick);
            // 
            // bNacist
            // 
            resources.ApplyResources(this.bNacist, "bNacist");
            this.bNacist.Name = "bNacist";
            this.helpProvider.SetShowHelp(this.bNacist, ((bool)(resources.GetObject("bNacist.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bNacist, resources.GetString("bNacist.ToolTipTitle"));
            this.bNacist.Click += new System.EventHandler(this.bNacist_Click);
            // 
            // ctrlSablonyRoliLoad
            // 
            this.Controls.Add(this.bNacist);
            this.Name = "ctrlSablonyRoliLoad";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Controls.SetChildIndex(this.bPrepsat, 0);
            this.Controls.SetChildIndex(this.bNacist, 0);
            this.Controls.SetChildIndex(this.lvSablony, 0);
            this.Controls.SetChildIndex(this.bUlozitNovou, 0);
            this.Controls.SetChildIndex(this.bSmazat, 0);
            this.Controls.SetChildIndex(this.nNavrat, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

		}
		#region : Private Event Handlers
      private void bNacist_Click(object sender, System.EventArgs e)
      {
         // No selection check is needed because the button is enabled only while an item is
         // selected.
         NacteniVybraneSablony();
      }

      private void lvSablony_DoubleClick(object sender, System.EventArgs e)
      {
         // A double-click can happen with nothing selected, and SelectedItems[0] would then throw.
         if(lvSablony.SelectedItems.Count > 0)
            NacteniVybraneSablony();
      }
		#endregion : end Private Event Handlers

		private void NacteniVybraneSablony()
		{
			ArrayList poleRoli = new ArrayList();
         // Needs a selected item whose Tag is a boxed int. Otherwise the index or the cast throws.
         int[] vRole = (SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).SeznamRoliSablony((int)lvSablony.SelectedItems[0].Tag);
			// A null result still assigns an empty list, so Role is never left null here.
			if (vRole != null)
				foreach(int idr in vRole)
					poleRoli.Add(idr);
			// Role is set before DialogResult, so code reading it once the dialog returns sees the
			// loaded list.
			Role = poleRoli;
         // Setting the parent form's result closes the modal dialog as confirmed.
         ParentForm.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void lvSablony_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Disables the button whenever the selection is empty, which bNacist_Click relies on.
			bNacist.Enabled = lvSablony.SelectedItems.Count != 0;
		}
	}
}
