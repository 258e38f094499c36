/*
 * Fills the tree from rows in which "k_predch" holds the "kod" of the parent row, ordered by
 * "setrid". Each node shows a "[znacka] nazev" label and an icon. Before building, the image list
 * is loaded from the SR-types module, which is taken from ModulASPESpravce and released in a
 * finally block. The constructor sets the type column to "k_typ_sr" and the value written for rows
 * with children to 3. IsEditable is narrowed so that nodes at NodeLevel 0 or 1 get the warning
 * prompt before deletion.
 */
namespace AspeClient.modulCiselniky.ucCis
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
    using AspeSdilene;
    using AspeClient.SdileneCtrls;
    using static AspeClient.Tools.SdileneObjekty;
    using AspeServer.Interface;
    using System.Data;

    public class SRStrom : KV_SRStrom
	{
		private System.ComponentModel.IContainer components;
		public SRStrom() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			SLOUPECSTYPY = "k_typ_sr";
            this._DefaultVyscitanoZNizsich = 3;

		}

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        #region Metody

        #region VytvorStrom
        /// <summary>
        /// Loads every column of the rows with this "k_sr" from the module, keeps the table in `dt`
        /// and builds the tree from it.
        /// </summary>
        public void VytvorStrom(ImodulCiselnik _modulCiselnik, int kod)
        {
            this.modulCiselnik = _modulCiselnik;
            ImodulCiselnik c_sr_typy = ModulASPESpravce.VratModulCiselnikSRTypy();

            try
            {
                // The types module is released even when filling the image list throws.
                this.NaplnImageListZDb(c_sr_typy);
            }
            finally
            {
                ModulASPESpravce.UvolniModulCiselnikSRTypy();
            }
            string[] sloupceDo = new string[] { "*" };
            string podminka = string.Format("k_sr={0}  ORDER by setrid", kod);

            DataTable t = this.modulCiselnik.VratVlastnosti(sloupceDo, podminka).Tables[0];
            this.dt = t;
            this.SuspendLayout();
            this.Nodes.Clear();
            this.VytvorPodvetve(0, null);
            
            this.ResumeLayout();
            // Marks the loaded rows unchanged, so DSjeZmenen reports only edits made after
            // loading.
            this.dt.AcceptChanges();
        }
		#endregion

		#region VytvorStrom2
		/// <summary>
		/// Builds the tree from a table given by the caller; AcceptChanges is not called here, so
		/// the rows keep the states they already have.
		/// </summary>
		public void VytvorStrom2(ImodulCiselnik _modulCiselnik, DataTable _dt)
		{
			this.modulCiselnik = _modulCiselnik;
			this.dt = _dt;

            ImodulCiselnik c_sr_typy = ModulASPESpravce.VratModulCiselnikSRTypy();

            try
            {
			    this.NaplnImageListZDb(c_sr_typy);
            }
            finally
            {
                ModulASPESpravce.UvolniModulCiselnikSRTypy();
            }

			this.SuspendLayout();
			this.Nodes.Clear();
			this.VytvorPodvetve(0, null);
			this.ResumeLayout();
		}		
		#endregion

		#region VytvorPodvetve
		/// <summary>
		/// Adds the rows whose parent is iParent as nodes under pNode, or at the root when pNode is
		/// null, and recurses into each new node depth-first.
		/// </summary>
		protected void VytvorPodvetve(int iParent, TreeNode pNode)
		{
			DataView dv = new DataView(dt);			
			if (iParent == 0)
			{
				// The root level takes rows whose "k_predch" is null or 0, so kod 0 cannot be used
				// as a real parent.
				dv.RowFilter = "IsNull(k_predch, 0) = 0";
			}
			else
			{
				dv.RowFilter = "[k_predch] = " + iParent;
			}
			dv.Sort = "setrid";

			foreach (DataRowView drv in dv)
			{
                TreeNode t = new TreeNode(string.Format(("[{0}] {1}"), drv["k_typ_psr-c_sr_typy-znacka"].ToString().TrimEnd(' '), drv["k_typ_psr-c_sr_typy-nazev"]));

				t.Tag = drv.Row;
                if (ImgIndexes != null)
                {
                    // A row without an icon key uses key 1; the node gets an image only if that
                    // key is in ImgIndexes, and otherwise keeps the default image.
                    int im = (drv["k_typ_psr-c_sr_typy-k_ikona"] == DBNull.Value)
                        ? 1
                        : (int)drv["k_typ_psr-c_sr_typy-k_ikona"];
                    int idx;
                    if ((idx = ImgIndexes.IndexOf(im)) >= 0)
                    {
                        t.ImageIndex = idx;
                        t.SelectedImageIndex = idx;
                    }
                }
				if (pNode == null)
				{
					this.Nodes.Add(t);
					
					this.VytvorPodvetve((int)drv["kod"], t);
				}
				else
				{
					pNode.Nodes.Add(t);
					
					this.VytvorPodvetve((int)drv["kod"], t);
				}
			}
		}
		#endregion

		#region IsEditable
		/// <summary>
		/// Only nodes whose NodeLevel is greater than 1 count as editable.
		/// </summary>
		protected override bool IsEditable(TreeNode tn)
		{
            if (NodeLevel(tn) > 1) return true;
            return false;
		}
		#endregion
		#endregion
    }
}
