/*
 * Shows a drop-down tree of SR rows; a confirmed pick writes k_typ_sr into the owner C1TextBox.
 * Each time the drop-down opens, the tree is rebuilt from one of three sources. These are a fixed
 * k_sr passed to the constructor, the stage above the node in uzelPredchVybrane (split into SO or
 * PS parts when the variant asks for it), or the full list. ShowFromFlexGrid instead shows the
 * form as a borderless popup at a grid cell. It turns ShowAsDialog off, so the click, key and
 * deactivation handlers close the form themselves.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Input;
using AspeSdilene.Enums;
using AspeSdilene;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.CombaPKVaSR;

namespace AspeClient.Rozpocet.ucUdaje
{
	public class DropDownT4 : C1.Win.C1Input.DropDownForm
	{
		public AspeClient.SdileneCtrls.CombaPKVaSR.SRStromRO treeView1;

		/// <summary>
		/// Boxed k_sr from the int constructor; null after the parameterless constructor, which
		/// lets Open fall back to the node-based or full tree.
		/// </summary>
		object obj_k_sr;
        private IContainer components;
		/// <summary>
		/// Tree node whose stage decides the SR list; only read when no k_sr was given.
		/// </summary>
		public Uzel uzelPredchVybrane;
        /// <summary>
        /// Stays true until ShowFromFlexGrid runs; false makes handlers close the form themselves.
        /// </summary>
        bool ShowAsDialog = true;

		public DropDownT4()
		{
			InitializeComponent();
		}
		public DropDownT4(int k_sr)
		{
			InitializeComponent();
			this.obj_k_sr = k_sr;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DropDownT4));
            this.treeView1 = new AspeClient.SdileneCtrls.CombaPKVaSR.SRStromRO();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ImgIndexes = null;
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowLines = false;
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.ShowRootLines = false;
            this.treeView1.Click += new System.EventHandler(this.treeView1_Click);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            // 
            // DropDownT4
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.treeView1);
            this.FocusControl = this.treeView1;
            this.Name = "DropDownT4";
            this.PostChanges += new System.EventHandler(this.DropDown1_PostChanges);
            this.Open += new System.EventHandler(this.DropDownT4_Open);
            this.Deactivate += new System.EventHandler(this.DropDown1_Deactivate);
            this.Load += new System.EventHandler(this.DropDown1_Load);
            this.ResumeLayout(false);

		}
		#endregion
		#region Datove metody
		/// <summary>
		/// Aligns the form's left edge with the cell and puts its bottom 16 pixels above the cell's
		/// bottom. For example, a cell bottom of 500 and a Height of 200 give Y 284. The form is
		/// shown modeless, and then the node whose k_typ_sr equals TreeSelectedNode is selected.
		/// DBNull skips that search, and any other value must be a boxed int.
		/// </summary>
		public void ShowFromFlexGrid(C1.Win.C1FlexGrid.C1FlexGrid grid, Object TreeSelectedNode, int row, int col)
		{
            ShowAsDialog = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.StartPosition = FormStartPosition.Manual;
			Rectangle tmp_rect = grid.GetCellRect(row, col, true);
			tmp_rect = grid.RectangleToScreen(tmp_rect);
            this.Location = new System.Drawing.Point(tmp_rect.Left, tmp_rect.Bottom - this.Height-16);
			Show();
            if (TreeSelectedNode != System.DBNull.Value)
            {
                this.treeView1.FindAndSelectByColumnValue("k_typ_sr", (int)TreeSelectedNode);
            }
		}

		#endregion

		#region Eventy a handlery eventu
		/// <summary>
		/// Writes only on OK with a selected node, taking k_typ_sr from the DataRow in the node's
		/// Tag.
		/// </summary>
		private void DropDown1_PostChanges(object sender, EventArgs e)
		{
			if (this.DialogResult == DialogResult.OK && treeView1.SelectedNode != null)
			{
				DataRow dr = (DataRow)treeView1.SelectedNode.Tag;
                (this.OwnerControl as C1TextBox).Value = dr["k_typ_sr"];
			}
		}
		private void DropDown1_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// In popup mode the click also sends an Enter keystroke, so the Enter handling closes the
		/// form; if SendKeys throws a SecurityException, it is ignored and the form stays open.
		/// </summary>
		private void treeView1_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
            if (!ShowAsDialog)
            {
                try
                {
                    SendKeys.Send("{Enter}");
                }
                catch (System.Security.SecurityException)
                { }
            }
		}

		private void treeView1_KeyDown(object sender, KeyEventArgs e)
		{
			Keys key = e.KeyCode;
			// Tab, Enter and left or right confirm; Escape is marked handled and cancels, so
			// PostChanges writes nothing.
			switch (key)
			{
				case Keys.Tab :
				case Keys.Enter :
				case Keys.Left :
				case Keys.Right:
					this.DialogResult = DialogResult.OK;
                    if (!ShowAsDialog)
                        this.Close();
					break;
				case Keys.Escape:
					e.Handled = true;
					this.DialogResult = DialogResult.Cancel;
                    if (!ShowAsDialog)
                        this.Close();
					break;
			}
		}
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.KeyChar == 13) // enter
            {
                this.DialogResult = DialogResult.OK;
                if (!ShowAsDialog)
                    this.Close(); 
            }
        }

        /// <summary>
        /// In popup mode, losing activation closes the form with DialogResult None, so clicking
        /// elsewhere drops the pick.
        /// </summary>
        private void DropDown1_Deactivate(object sender, EventArgs e)
        {
                if (!ShowAsDialog)
                {
                    this.DialogResult = DialogResult.None;
                    this.Close();
                }
        }

        /// <summary>
        /// Rebuilds the tree on every open, so the list follows the current uzelPredchVybrane or
        /// k_sr.
        /// </summary>
        private void DropDownT4_Open(object sender, EventArgs e)
        {
            if (obj_k_sr == null && this.uzelPredchVybrane != null)
            {
                IEtapa TmpEtapa = null;
                Object TypObjektu;
                // For a node of type D, the stage is found in two steps: first its dodatek, then
                // that dodatek's E-level parent, found from the predecessor code and the k_predch
                // read for it from the r_strom table.
                if (uzelPredchVybrane.TypUzlu == TYP_UZLU.D)
                {
                    IDodatek dodatek = AktualniV.Varianta.IVar.ParentSpecif(TYP_UZLU.D, uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom) as IDodatek;
                    Object k_predch = dodatek.VratHodnotuZJineTabulky(uzelPredchVybrane.KodPredchudceRStrom, "r_strom", "k_predch");
                    TmpEtapa = dodatek.ParentSpecif(TYP_UZLU.E, uzelPredchVybrane.KodPredchudceRStrom, (int)k_predch) as IEtapa;
                }
                else
                {
                    TmpEtapa = AktualniV.Varianta.IVar.ParentSpecif(TYP_UZLU.E, uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom) as IEtapa;
                }

                // When the variant splits by PS and SO, an SO stage gets VratUdajeStromSR2(false,
                // true) and any other type gets (true, false); otherwise the unsplit list is
                // built.
                bool RozdelitAutPsSo = (bool)AktualniV.Varianta.IVar.VratVlastnost("rozdelit_aut_PS_SO");
                TypObjektu = TmpEtapa.VratVlastnost("typ_objektu");
                if (RozdelitAutPsSo) // pokud má figurovat jako zvlášť pro SO a PS i v rekapitulaci...
                {
                    if (object.Equals(TypObjektu, (byte)AspeSdilene.Enums.TYP_OBJEKTU.SO))
                        this.treeView1.VytvorStrom(AktualniV.Varianta.IVar.VratUdajeStromSR2(false, true));
                    else
                        this.treeView1.VytvorStrom(AktualniV.Varianta.IVar.VratUdajeStromSR2(true, false));
                }
                else
                {
                    this.treeView1.VytvorStrom(AktualniV.Varianta.IVar.VratUdajeStromSR2());
                }
            }
            else
            {
                // nahrada pkl na SR
                if (obj_k_sr != null)
                {
                    // A fixed k_sr goes to the int overload; with neither k_sr nor a node, the
                    // full list is built.
                    this.treeView1.VytvorStrom(AktualniV.Varianta.IVar.VratUdajeStromSR2((int)obj_k_sr));
                }
                else
                    this.treeView1.VytvorStrom(AktualniV.Varianta.IVar.VratUdajeStromSR2());
            }
        }
		#endregion
	}
}
