/*
 * Shows a drop-down tree of PKV rows of type Subdodavka for a C1 text box. The tree is filled on
 * Load. Clicks or keys set DialogResult, and PostChanges then writes the chosen row's k_typ_pkv
 * into the owner C1TextBox and keeps that row in GetActuallySelectedRow. With ShowAsDialog true,
 * handlers only set DialogResult and leave closing to the drop-down. When it is false, each
 * handler also closes the form, and losing activation closes it with no result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1Input;
using System.Data;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.CombaPKVaSR;

namespace AspeClient.Rozpocet.ucUdaje
{
	public class DropDownKV_Subd : C1.Win.C1Input.DropDownForm
	{
        private AspeClient.SdileneCtrls.CombaPKVaSR.PKVStromRO treeView1;
        private IContainer components;
        private bool m_I_Subdodavky = false;
        protected bool m_Zobraz_VV = false;
		/// <summary>
		/// Row from the last confirmed PostChanges; null when the inserted top node, which has no
		/// Tag, was chosen.
		/// </summary>
		private System.Data.DataRow m_GetActuallySelectedRow;
        /// <summary>
        /// Chooses how handlers end a pick: true only sets DialogResult, false also calls Close.
        /// </summary>
        bool ShowAsDialog = true;

		public DropDownKV_Subd()
		{
			InitializeComponent();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DropDownKV_Subd));
            this.treeView1 = new AspeClient.SdileneCtrls.CombaPKVaSR.PKVStromRO();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.f_enabled_test_typ_vypoctu = true;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ImgIndexes = null;
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowLines = false;
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.ShowRootLines = false;
            this.treeView1.Click += new System.EventHandler(this.treeView1_DoubleClick);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            // 
            // DropDownKV_Subd
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.treeView1);
            this.FocusControl = this.treeView1;
            this.Name = "DropDownKV_Subd";
            this.PostChanges += new System.EventHandler(this.DropDown1_PostChanges);
            this.Deactivate += new System.EventHandler(this.DropDownKV_T0_Deactivate);
            this.Load += new System.EventHandler(this.DropDown1_Load);
            this.ResumeLayout(false);

		}
		#endregion
		#region Datove metody
		/// <summary>
		/// Fills the tree from the current variant's data; an AspeException goes to the module's
		/// error handler instead of leaving the Load handler.
		/// </summary>
		private void TreeConstruct()
		{
			try
			{
                this.treeView1.VytvorStrom(AktualniV.Varianta.IVar.VratUdajeStromKVSubd(), (byte)AspeSdilene.Enums.TypPKV.Subdodavka);
                // The extra node goes in at index 0 with no Tag, which PostChanges turns into an
                // empty choice and writes DBNull.
                if (m_Zobraz_VV) // pokud se ma zobrazit v zrovna aktivni VV
                    this.treeView1.Nodes.Insert(0, new TreeNode( StringResource.GetString("strOwnOutput")));                
			}
			catch (AspeSdilene.AspeException ex)
			{
				modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ex));
			}
		}
		public bool I_Subdodavky
		{
			get {return m_I_Subdodavky;}
			set {m_I_Subdodavky = value;}
		}
		public bool Zobraz_VV
		{
			get {return this.m_Zobraz_VV;}
			set {this.m_Zobraz_VV = value;}
		}
		#endregion

		#region Eventy a handlery eventu
		/// <summary>
		/// Runs when the drop-down commits; nothing is written unless DialogResult is OK and a node
		/// is selected, so Cancel or None leaves the owner value as it was.
		/// </summary>
		private void DropDown1_PostChanges(object sender, EventArgs e)
		{
			if (this.DialogResult == DialogResult.OK && treeView1.SelectedNode != null)
			{
				if (treeView1.SelectedNode.Tag == null)
				{
					m_GetActuallySelectedRow = null;
                    (this.OwnerControl as C1TextBox).Value = System.DBNull.Value;
					return;
				}
				DataRow dr = (DataRow)treeView1.SelectedNode.Tag;
				m_GetActuallySelectedRow = dr;
				(this.OwnerControl as C1TextBox).Value = dr["k_typ_pkv"];
			}
		}
		private void DropDown1_Load(object sender, EventArgs e)
		{
			// IDesignerHost is only offered at design time, so live data is loaded only at run
			// time.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				this.TreeConstruct();
			}
		}
		/// <summary>
		/// Wired to the tree's single Click, so one click confirms the current node.
		/// </summary>
		private void treeView1_DoubleClick(object sender, EventArgs e)
		{
            if (!ShowAsDialog)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
		}
		/// <summary>
		/// Vrací řádek, který reprezentuje aktuálně označenou položku
		/// </summary>
		public System.Data.DataRow GetActuallySelectedRow
		{
			get {return m_GetActuallySelectedRow;}
			set {m_GetActuallySelectedRow = value;}
		}

		/// <summary>
		/// Only a selection made with the mouse confirms the pick; selections from keys or code
		/// just move the highlight.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (e.Action == TreeViewAction.ByMouse)
			{
                if (!ShowAsDialog)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                }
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
        private void treeView1_KeyDown(object sender, KeyEventArgs e)
		{
			Keys key = e.KeyCode;
			// Tab, Enter and the left and right arrows all confirm the highlighted node, while
			// Escape is marked handled and cancels, so PostChanges writes nothing; other keys keep
			// moving through the tree.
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

        /// <summary>
        /// In the non-dialog mode, leaving the form closes it with DialogResult None, so
        /// PostChanges does not write a value.
        /// </summary>
        private void DropDownKV_T0_Deactivate(object sender, EventArgs e)
        {

                if (!ShowAsDialog)
                {
                    this.DialogResult = DialogResult.None;
                    this.Close();
                }
 
        }
		#endregion
	}
}
