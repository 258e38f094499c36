/*
 * Builds a tree of PKV types from server data, offers it as a drop-down for an owner input control
 * and writes the confirmed choice back. Every Open rebuilds the tree from ZpusobZobrazeni and the
 * optional k_kv, then selects the node that matches the owner's current value. Clicks and the
 * accept keys set DialogResult to OK, and Escape sets Cancel. PostChanges then copies the selected
 * row's k_typ_pkv into the owner, but only on OK. While ShowAsDialog is true, the handlers only
 * set DialogResult and leave closing to the host.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeSdilene;

using C1.Win.C1Input;
using AspeClient.SdileneCtrls.CombaPKVaSR;

namespace AspeClient.Rozpocet.ucUdaje
{
    /// <summary>
    /// Drop-down tree whose confirmed node writes its k_typ_pkv into the owner. The content depends
    /// on ZpusobZobrazeni and on an optional k_kv.
    /// </summary>
    public class DropDownKV_T0 : DropDownForm
    {
        /// <summary>
        /// Filled by VytvorStrom in TreeConstruct and searched by FindAndSelectByColumnValue in the
        /// Open handler.
        /// </summary>
        public PKVStromRO treeView1;
        private IContainer components;
        /// <summary>
        /// Holds the boxed int from the second constructor. TreeConstruct unboxes it with an int
        /// cast, so nothing else may be stored here.
        /// </summary>
        private object obj_k_kv;
        /// <summary>
        /// Controls whether the handlers close the form or leave that to the host. It starts true
        /// and nothing in this class changes it.
        /// </summary>
        private bool ShowAsDialog = true;

        #region Enumeratory
        /// <summary>
        /// Members are passed to VratUdajeStromKV0 as int (0, 1, 2), so their order must not
        /// change.
        /// </summary>
        public enum StromZpusobZobrazeni
        {
            typ_vypoctu_0,
            typ_vypoctu_0_a_subd,
            vsechno,
            // režimy, které volají limitky, nahrazení PKV a kopie rozpadu; procedura usp_VratStrukturuKeKVTypum0,
            // která je čte, ve stromu není: nové hodnoty za dosavadními
            Typ,
            PodleId,
            Jen_Dodavky,
            Jen_Dodavky_A_Primo,
            Jen_Subdodavky_Dodavky_Nepridatelne_PKV,
            Razeni_Prip,
            KV_Typy_seskupene_s_podrizenymi_KVTypy_P_SR_DLE_CISELNIKU
        }
        #endregion

        #region Konstruktor a destruktor

        public DropDownKV_T0()
        {
            InitializeComponent();
        }

        /// <summary>
        /// obj_k_kv stays null with the parameterless constructor, which selects the
        /// VratUdajeStromKV0 overload without k_kv.
        /// </summary>
        public DropDownKV_T0(int k_kv)
        {
            InitializeComponent();
            this.obj_k_kv = k_kv;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Vlastni design
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DropDownKV_T0));
            this.treeView1 = new AspeClient.SdileneCtrls.CombaPKVaSR.PKVStromRO();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.f_enabled_test_typ_vypoctu = true;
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
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.treeView1);
            this.FocusControl = this.treeView1;
            this.Name = "DropDownKV_T0";
            this.PostChanges += new System.EventHandler(this.DropDown1_PostChanges);
            this.Open += new System.EventHandler(this.DropDownKV_T0_Open);
            this.Deactivate += new System.EventHandler(this.DropDownKV_T0_Deactivate);
            this.ResumeLayout(false);

        }
        #endregion

        #region Vlastni zakladni billings funkce
        /// <summary>
        /// If ZpusobZobrazeni is never set, this keeps the default typ_vypoctu_0, which is passed
        /// to the server as 0.
        /// </summary>
        private StromZpusobZobrazeni m_ZpusobZobrazeni;

        [ModifyAttribute("AS", "18.11.2004", TypUpravy.Zmenen, Popis = "")]
        public StromZpusobZobrazeni ZpusobZobrazeni
        {
            get { return this.m_ZpusobZobrazeni; }
            set { this.m_ZpusobZobrazeni = value; }
        }

        #region private void TreeConstruct(object sender)
        /// <summary>
        /// The display mode is sent as its integer value, so vsechno becomes 2. When a k_kv is
        /// present it is sent first, before the mode.
        /// </summary>
        private void TreeConstruct(object sender)
        {
            if (this.obj_k_kv == null)
            {
                treeView1.VytvorStrom(AktualniV.Varianta.IVar.VratUdajeStromKV0((int)this.ZpusobZobrazeni), 2);
                return;
            }
            treeView1.VytvorStrom(AktualniV.Varianta.IVar.VratUdajeStromKV0((int)this.obj_k_kv, (int)this.ZpusobZobrazeni), 2);
        }
        #endregion private void TreeConstruct(object sender)

        private void DropDown1_PostChanges(object sender, EventArgs e)
        {
            // Cancel and None fall through this check, so the owner keeps its previous value.
            if (DialogResult == DialogResult.OK)
            {
                if (this.treeView1.SelectedNode != null)
                {
                    // The cast expects every node's Tag to be a DataRow with a k_typ_pkv column.
                    // Unlike DropDownKategorie, no selection leaves the owner value unchanged.
                    DataRow dr = (DataRow)this.treeView1.SelectedNode.Tag;
                    // The owner's Value receives the cell as stored in the row, which can include
                    // DBNull if the column allows it.
                    OwnerControl.Value = dr["k_typ_pkv"];
                }
            }
        }
        #endregion Vlastni zakladni billings funkce

        #region Eventy

        #region private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.ByMouse)
            {
                DialogResult = DialogResult.OK;
                if (!this.ShowAsDialog)
                {
                    try
                    {
                        // Confirms through the Enter key path. A SecurityException is swallowed,
                        // so the selection stays but nothing is posted.
                        SendKeys.Send("{Enter}");
                    }
                    catch (System.Security.SecurityException) { }
                }
            }
        }
        #endregion private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)

        #region private void treeView1_Click(object sender, EventArgs e)
        /// <summary>
        /// Any click in the tree, including one on the node that is already selected, confirms
        /// whatever node is currently selected.
        /// </summary>
        private void treeView1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            if (!this.ShowAsDialog)
            {
                try
                {
                    SendKeys.Send("{Enter}");
                }
                catch (System.Security.SecurityException) { }
            }
        }
        #endregion private void treeView1_Click(object sender, EventArgs e)

        #region override void OnKeyPress(KeyPressEventArgs e)
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // Keys.Enter cast to char is 13, the carriage return, so this matches the same key as
            // the numeric checks in the other drop-downs.
            if (e.KeyChar == (char)Keys.Enter)
            {
                DialogResult = DialogResult.OK;
                if (!this.ShowAsDialog)
                    Close();
            }
        }
        #endregion override void OnKeyPress(KeyPressEventArgs e)

        #region private void treeView1_KeyDown(object sender, KeyEventArgs e)
        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Tab, Enter and the horizontal arrows confirm the choice. Escape cancels and marks
            // the key handled. All other keys, including the vertical arrows, only move within the
            // tree.
            switch (e.KeyCode)
            {
                case Keys.Enter:
                case Keys.Tab:
                case Keys.Right:
                case Keys.Left:
                    DialogResult = DialogResult.OK;
                    if (!this.ShowAsDialog)
                        Close();
                    break;
                default:
                    if (e.KeyCode == Keys.Escape)
                    {
                        e.Handled = true;
                        DialogResult = DialogResult.Cancel;
                        if (!this.ShowAsDialog)
                            Close();
                    }
                    break;
            }
        }
        #endregion private void treeView1_KeyDown(object sender, KeyEventArgs e)
        #endregion Eventy

        /// <summary>
        /// When not in dialog mode, losing focus closes the form with None, so PostChanges writes
        /// nothing to the owner.
        /// </summary>
        private void DropDownKV_T0_Deactivate(object sender, EventArgs e)
        {
            if (!this.ShowAsDialog)
            {
                DialogResult = DialogResult.None;
                Close(); ;
            }
        }

        /// <summary>
        /// The tree is rebuilt on every Open, so it reflects the current ZpusobZobrazeni and data.
        /// The owner's existing value is then reselected.
        /// </summary>
        private void DropDownKV_T0_Open(object sender, EventArgs e)
        {
            // The tree is rebuilt before reselection, because the search below only looks through
            // the nodes of the newly built tree.
            TreeConstruct(sender);

            // Null, DBNull and empty text skip reselection. Any other non-numeric text makes
            // Convert.ToInt32 throw.
            if (this.OwnerControl.Value != null && this.OwnerControl.Value != DBNull.Value &&
                this.OwnerControl.Value.ToString() != "")
            {
                int k_typ_pkv = Convert.ToInt32(this.OwnerControl.Value);

                // Selects the node whose row has this k_typ_pkv. The tree keeps the selection that
                // VytvorStrom left if no row matches.
                this.treeView1.FindAndSelectByColumnValue("k_typ_pkv", k_typ_pkv);
            }
        }
    }
}
