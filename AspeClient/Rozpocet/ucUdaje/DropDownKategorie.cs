/*
 * Drop-down picker that lists categories as flat nodes in treeView1 and writes the chosen
 * category's kod back into the owning input control. On Load at runtime, TreeConstruct adds one
 * node per category row and stores the DataRow in the node's Tag. A mouse selection, a click, or
 * Enter, Tab, Left or Right sets DialogResult to OK, and Escape sets it to Cancel. The clear
 * button empties the selection and then confirms. When changes are posted with OK, the selected
 * row goes into GetActuallySelectedRow and its kod into OwnerControl.Value, or DBNull when there
 * is no selection.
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
    public class DropDownKategorie : DropDownForm
    {
        private PKVStromRO treeView1;
        private Panel panel1;
        private Button button1;
        private IContainer components;

        protected bool m_Zobraz_VV = false;
        /// <summary>
        /// Holds the row confirmed with OK most recently, or null after a cleared or empty choice.
        /// </summary>
        private DataRow m_GetActuallySelectedRow;
        /// <summary>
        /// When true, confirming keys and clicks only set DialogResult. When false, they also call
        /// Close, and losing activation closes the form with DialogResult.None.
        /// </summary>
        private bool ShowAsDialog = true;

        public DropDownKategorie()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vlastni design
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DropDownKategorie));
            this.treeView1 = new AspeClient.SdileneCtrls.CombaPKVaSR.PKVStromRO();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.AllowDrop = true;
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.f_enabled_test_typ_vypoctu = true;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ImgIndexes = null;
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowLines = false;
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.ShowRootLines = false;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.Click += new System.EventHandler(this.treeView1_DoubleClick);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.button1);
            this.panel1.Name = "panel1";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Image = AspeClient.Rozpocet.Properties.Resources.aspe_ikony_13;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // DropDownKategorie
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeView1);
            this.FocusControl = this.treeView1;
            this.Name = "DropDownKategorie";
            this.PostChanges += new System.EventHandler(this.DropDown1_PostChanges);
            this.Deactivate += new System.EventHandler(this.DropDownKV_T0_Deactivate);
            this.Load += new System.EventHandler(this.DropDown1_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Vlastni zakladni billings funkce

        #region private void TreeConstruct()
        private void TreeConstruct()
        {
            try
            {
                // Only rows whose k_predch is the k_kategorie of a classification with
                // typ_zatrideni 9 are read. An empty result leaves the tree empty.
                DataTable dtKategorie =
                    AktualniV.Varianta.IVar.VratVlastnostiZTabulky("c_kategorie", new [] { "znacka", "nazev", "kod" },
                    "k_predch in (select k_kategorie from c_typy_zatrideni where typ_zatrideni=9)").Tables[0]; // jen kategorie jsou v kategoriich

                foreach (DataRow dr in dtKategorie.Rows)
                {
                    // The label is the trimmed znacka and nazev joined by a dash, so " A1 " and
                    // "Beton " give "A1 - Beton". Every node is added at root level with no
                    // children.
                    TreeNode trNode = new TreeNode(string.Format("{0} - {1}", dr["znacka"].ToString().Trim(), dr["nazev"].ToString().Trim()));
                    // The whole row is kept in Tag so that DropDown1_PostChanges can read its kod
                    // column later.
                    trNode.Tag = dr;
                    this.treeView1.Nodes.Add(trNode);
                }
            }
            catch (AspeSdilene.AspeException ex)
            {
                // Only AspeException goes to the module's error handler, and any nodes added
                // before the failure stay in the tree.
                modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ex));
            }
        }
        #endregion private void TreeConstruct()

        #region public bool Zobraz_VV
        public bool Zobraz_VV
        {
            get { return m_Zobraz_VV; }
            set { m_Zobraz_VV = value; }
        }
        #endregion public bool Zobraz_VV

        private void DropDown1_PostChanges(object sender, EventArgs e)
        {
            // A Cancel or None result leaves both OwnerControl.Value and the stored row unchanged.
            if (DialogResult == DialogResult.OK)
            {
                if (this.treeView1.SelectedNode != null)
                {
                    // A node without a Tag counts as no selection and clears the owner's value.
                    if (this.treeView1.SelectedNode.Tag == null)
                    {
                        this.m_GetActuallySelectedRow = null;
                        this.OwnerControl.Value = DBNull.Value;     // do textu vrati null 
                        return;
                    }
                    DataRow dr = (DataRow)this.treeView1.SelectedNode.Tag;

                    this.m_GetActuallySelectedRow = dr;
                    // The owner receives the kod column, not the text shown in the node.
                    this.OwnerControl.Value = dr["kod"];
                }
                else
                {
                    // This branch is reached after button1 clears the selection, so confirming
                    // with no node writes DBNull into the owner.
                    this.m_GetActuallySelectedRow = null;
                    this.OwnerControl.Value = DBNull.Value;
                }
            }
        }

        // chyba pri DesignMode
        private void DropDown1_Load(object sender, EventArgs e)
        {
            // The category query in TreeConstruct runs only at runtime, not when the designer
            // loads the form.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)        // neni DesignMode
            {
                this.TreeConstruct();
            }
        }

        /// <summary>
        /// This handler is bound to the tree's Click event, so a single click confirms whichever
        /// node is selected at that moment.
        /// </summary>
        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            if (!ShowAsDialog)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }
        #endregion Vlastni zakladni billings funkce

        #region public DataRow GetActuallySelectedRow
        public DataRow GetActuallySelectedRow
        {
            get { return this.m_GetActuallySelectedRow; }
            set { this.m_GetActuallySelectedRow = value; }
        }
        #endregion public DataRow GetActuallySelectedRow

        #region Eventy

        #region private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only a selection made with the mouse confirms. Arrow keys move the selection without
            // confirming, and treeView1_KeyDown handles the confirming keys.
            if (e.Action == TreeViewAction.ByMouse)
            {
                if (!this.ShowAsDialog)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
            }
        }
        #endregion private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)

        #region override void OnKeyPress(KeyPressEventArgs e)
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // (char)Keys.Enter is the carriage-return character 13.
            if (e.KeyChar == (char)Keys.Enter)
            {
                DialogResult = DialogResult.OK;
                if (!this.ShowAsDialog)
                    Close();
            }
        }
        #endregion  override void OnKeyPress(KeyPressEventArgs e)

        #region private void treeView1_KeyDown(object sender, KeyEventArgs e)
        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                case Keys.Tab:
                // The nodes built by TreeConstruct have nothing to expand or collapse, and here
                // Left and Right confirm just like Enter.
                case Keys.Right:
                case Keys.Left:
                    DialogResult = DialogResult.OK;
                    if (!this.ShowAsDialog)
                        Close();
                    break;
                default:
                    // Escape is marked handled and gives Cancel, which DropDown1_PostChanges
                    // ignores. Any other key is left to the tree.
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

        private void DropDownKV_T0_Deactivate(object sender, EventArgs e)
        {
            if (!this.ShowAsDialog)
            {
                // None makes DropDown1_PostChanges write nothing, so losing focus drops the
                // pending choice.
                DialogResult = DialogResult.None;
                Close(); ;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // zruseni aktualniho vyberu
            this.treeView1.SelectedNode = null;
            // With SelectedNode null, DropDown1_PostChanges sets the owner's value to DBNull and
            // clears the stored row.
            DialogResult = DialogResult.OK;
        }
    }
}
