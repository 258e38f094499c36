/*
 * Builds a fully expanded, non-collapsible tree from a DataTable whose rows are identified by kod
 * and point to their parent through k_predch. VytvorStromInv stores the table in dt, loads icons
 * through the inherited NaplnImageListZDb, and then VytvorPodvetve recursively adds nodes, each
 * tagged with its DataRow. Only rows whose typ_vypoctu is the byte 1 can be selected; the others
 * are grayed, and BeforeSelect refuses them. PKVInvTreeNode is a separate node type holding a
 * caption with kod, k_predch and k_urovne.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace AspeClient.SdileneCtrls.CombaPKVaSR
{
    public class SRStromInv : TreeViewDL
    {
        private System.ComponentModel.IContainer components;
        public DataTable dt;
        public SRStromInv()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            this.FullRowSelect = true;
            // With HideSelection off, the selected node stays highlighted after the control loses
            // focus.
            this.HideSelection = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
        }
        #endregion

        public virtual void VytvorStromInv(DataTable _dt)
        {
            dt = _dt;
            // naplnit ImageList 
            AspeServer.Interface.ImodulCiselnik modulCiselnik = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikSRTypy();
            // The finally releases the codebook module even when loading the icons throws.
            try
            {
                NaplnImageListZDb(modulCiselnik);
            }
            finally
            {
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikSRTypy();
            }

            this.SuspendLayout();
            this.Nodes.Clear();
            VytvorPodvetve(0, null); //0 - null - hodnota predchoziHo!!!!
            this.ResumeLayout();
            // Expanding here is what keeps every node visible, because the BeforeCollapse handler
            // cancels every later collapse.
            this.ExpandAll();

            //**************************
            this.BeforeCollapse += new TreeViewCancelEventHandler(SRStromInv_BeforeCollapse);
            this.BeforeSelect += new TreeViewCancelEventHandler(SRStromInv_BeforeSelect);
        }

        protected virtual void VytvorPodvetve(int iParent, TreeNode pNode)
        {
            
            DataView dataView = new DataView(dt);
            // IsNull(k_predch, 0) = 0 makes both DBNull and zero parents top level. Otherwise the
            // filter matches the children of one parent; for example, kod 12 selects the rows with
            // k_predch 12.
            dataView.RowFilter = (iParent == 0) ? "IsNull(k_predch, 0) = 0" : ("[k_predch] = " + iParent);
            int k_ikona;
            foreach (DataRowView kluciRowView in dataView)
            {
                TreeNode node = new TreeNode(String.Format("[{0}] - {1}"
                      , kluciRowView["znacka"].ToString().TrimEnd(new char[] { ' ' })
                      , kluciRowView["nazev"]));

                node.Tag = kluciRowView.Row;
                //Předefinování obrázku
                if (this.ImgIndexes != null)
                {
                    try
                    {
                        // The unboxing cast succeeds only for an Int32. DBNull or any other type
                        // throws InvalidCastException, and the row falls back to icon id 1.
                        k_ikona = (Int32)kluciRowView["k_ikona"];
                    }
                    catch (System.InvalidCastException) // Pokud je DBNULL
                    {
                        k_ikona = 1;
                    }
                    int zarazeniIkony = 0;
                    // The image index is the position of the icon id in ImgIndexes. With [3, 7, 9]
                    // and k_ikona 7, the node gets image 1. An id that is not in the list leaves
                    // the default image.
                    if ((zarazeniIkony = this.ImgIndexes.IndexOf(k_ikona)) >= 0)
                    {
                        node.ImageIndex = zarazeniIkony;
                        node.SelectedImageIndex = zarazeniIkony;
                    }
                }
                //*************************
                if (!IsNodeSelectable(node))
                {
                    node.ForeColor = System.Drawing.Color.Gray;
                }


                if (pNode == null)
                {
                    this.Nodes.Add(node);
                }
                else
                {
                    pNode.Nodes.Add(node);
                }
                // Recursion is depth-first: each node's whole subtree is added before its next
                // sibling, with this row's kod as the parent filter.
                VytvorPodvetve((Int32)kluciRowView["kod"], node);
            }
        }
        
        private bool IsNodeSelectable(TreeNode tn)
        {
            // A node without a DataRow tag counts as selectable. object.Equals compares type as
            // well as value, so an int 1 or a DBNull in typ_vypoctu yields false.
            DataRow dRow = (DataRow)tn.Tag;
            bool retVal = true;
            if (dRow != null)
            {
                object obj = (byte)1; //Metoda

                if (!object.Equals(dRow["typ_vypoctu"], obj))
                {
                    retVal = false;
                }
            }
            return retVal;
        }

        private void SRStromInv_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {          
            // Setting SelectedNode raises BeforeSelect again for the neighbour while
            // stored_keycode still holds the arrow key. A run of gray nodes is therefore skipped
            // in one direction, and the key is cleared only afterwards. Without a recorded arrow
            // key, the selection is simply cancelled.
            if (!IsNodeSelectable(e.Node))
            {
                e.Cancel = true;
                switch (stored_keycode)
                {
                    case Keys.Up:
                        this.SelectedNode = e.Node.PrevVisibleNode;
                        stored_keycode = Keys.None;
                        break;
                    case Keys.Down:
                        this.SelectedNode = e.Node.NextVisibleNode;
                        stored_keycode = Keys.None;
                        break;
                    default:
                        break;
                }
            }
        }
           
        private void SRStromInv_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = true;
        }       
    }
    
    public class PKVInvTreeNode : TreeNode
    {
        private int m_kod;
        private object m_k_predch;
        private int m_k_urovne;

        public PKVInvTreeNode(string str)
        {
            this.Text = str;
            m_kod = 0;
            m_k_predch = 0;
            m_k_urovne = 0;
        }
        /// <summary>
        /// The caption is "[znacka] nazev" with no dash, unlike the nodes that VytvorPodvetve
        /// builds.
        /// </summary>
        public PKVInvTreeNode(string nazev, string znacka, int kod, object k_predch, int k_urovne)
       {
            this.Text = String.Format("[{0}] {1}", (znacka).TrimEnd(new char[]{' '}),nazev);
            m_kod = kod;
            m_k_predch = k_predch;
            m_k_urovne = k_urovne;
        }

        public int kod
        {
            set { m_kod = value; }
            get { return m_kod; }
        }
        public object k_predch
        {
            set { m_k_predch = value; }
            get { return m_k_predch; }
        }

        public int k_urovne
        {
            set { m_k_urovne = value; }
            get { return m_k_urovne; }
        }
    }
}
