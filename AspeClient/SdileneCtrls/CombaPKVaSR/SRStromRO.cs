/*
 * Builds the same kind of expanded, non-collapsible tree as SRStromInv from a DataTable whose rows
 * are linked through kod and k_predch, with each node tagged by its DataRow and icons loaded by
 * the inherited NaplnImageListZDb. Both VytvorStrom overloads clear and rebuild the whole tree;
 * the second also stores the jenPS flag. Only rows that have a non-null k_predch and a typ_vypoctu
 * equal to the byte 2 can be selected. Other nodes are grayed and refused, and they are skipped
 * when the user moves with the arrow keys recorded by TreeViewDL.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace AspeClient.SdileneCtrls.CombaPKVaSR
{
    public class SRStromRO : TreeViewDL
    {
        private System.ComponentModel.IContainer components;
        public DataTable dt;
        private bool jenPS;

        public SRStromRO()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            this.FullRowSelect = true;
            // HideSelection false keeps the chosen node highlighted when focus moves elsewhere.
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

        public virtual void VytvorStrom(DataTable _dt)
        {
            dt = _dt;

            // naplnit ImageList 
            AspeServer.Interface.ImodulCiselnik modulCiselnik =
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikSRTypy();
            // Releasing in finally returns the codebook module even if icon loading throws.
            try
            {
                NaplnImageListZDb(modulCiselnik);
            }
            finally
            {
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikSRTypy();
            }

            // Layout is suspended while Nodes are cleared and refilled, so the control is not
            // relaid out for each added node.
            this.SuspendLayout();
            this.Nodes.Clear();
            VytvorPodvetve(0, null); //0 - nul - hodnota predchoziHo!!!!
            this.ResumeLayout();
            // ExpandAll must run here, since every collapse is cancelled afterwards and the tree
            // is never opened any other way.
            this.ExpandAll();

            //**************************
            this.BeforeCollapse += new TreeViewCancelEventHandler(SRStromRO_BeforeCollapse);
            this.BeforeSelect += new TreeViewCancelEventHandler(SRStromRO_BeforeSelect);
        }

        public virtual void VytvorStrom(DataTable _dt, bool jenPS)
        {
            dt = _dt;
            this.jenPS = jenPS;
            // naplnit ImageList 
            AspeServer.Interface.ImodulCiselnik modulCiselnik =
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikSRTypy();
            try
            {
                // The icon list is rebuilt on every call, replacing the ImgIndexes and ImageList
                // from any earlier build.
                NaplnImageListZDb(modulCiselnik);
            }
            finally
            {
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikSRTypy();
            }

            this.SuspendLayout();
            this.Nodes.Clear();
            VytvorPodvetve(0, null); //0 - nul - hodnota predchoziHo!!!!
            this.ResumeLayout();
            this.ExpandAll();

            //**************************
            this.BeforeCollapse += new TreeViewCancelEventHandler(SRStromRO_BeforeCollapse);
            this.BeforeSelect += new TreeViewCancelEventHandler(SRStromRO_BeforeSelect);
        }

        protected virtual void VytvorPodvetve(int iParent, TreeNode pNode)
        {
            DataView dataView = new DataView(dt);
            // Top-level rows are those with k_predch DBNull or 0. Deeper levels match k_predch
            // against the parent's kod, e.g. iParent 5 gives "[k_predch] = 5".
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
                        // Only a boxed Int32 unboxes. A DBNull or any other numeric type raises
                        // InvalidCastException and selects icon id 1 instead.
                        k_ikona = (Int32)kluciRowView["k_ikona"];
                    }
                    catch (System.InvalidCastException) // Pokud je DBNULL
                    {
                        k_ikona = 1;
                    }
                    int zarazeniIkony = 0;
                    // IndexOf returns the id's position in ImgIndexes, which becomes the image
                    // index: with ids [2, 4] and k_ikona 4 the index is 1. A result of -1 leaves
                    // the image unset.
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
                // The node's children are built right away from its kod, so the tree is filled
                // depth-first.
                VytvorPodvetve((Int32)kluciRowView["kod"], node);
            }
        }

        private bool IsNodeSelectable(TreeNode tn)
        {
            // A node with no DataRow tag is selectable. Otherwise a DBNull k_predch fails at once,
            // so a row with k_predch 0 is still tested further. typ_vypoctu must be a boxed byte
            // 2, since an int 2 is not equal under object.Equals.
            DataRow dRow = (DataRow)tn.Tag;
            bool retVal = true;
            if (dRow != null)
            {
                object obj = (byte)2; //Výpočty

                //Neni povolne vybrat Rozpocet (== DBNULL POdrizene modely)
                if (dRow["k_predch"] == System.DBNull.Value || (!object.Equals(dRow["typ_vypoctu"], obj)))
                {
                    retVal = false;
                }
            }
            return retVal;
        }

        private void SRStromRO_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Moving the selection inside the handler re-enters it for the neighbour with the same
            // stored arrow, so consecutive gray nodes are passed over. stored_keycode is reset
            // only after that chain returns.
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

        private void SRStromRO_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Every collapse is refused, so ExpandAll's state is permanent.
            e.Cancel = true;
        }

    }
    
}
