/*
 * Builds a tree view from property rows in which each row becomes one node, sorted by setrid and
 * hung under the row whose kod equals its k_predch. VytvorStrom loads the rows for one k_kv
 * through the code-list module, while VytvorStrom2 takes a table that is already filled. Both fill
 * the image list from the KV types module first, then rebuild all nodes recursively from the root
 * level. IsEditable decides per node from the typ_pkv value of the node's type.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeClient.modulCiselniky.ucCis
{
	public class PKVStrom : KV_SRStrom
    {
        /// <summary> 
        /// Vyžaduje se proměnná návrháře.
        /// </summary>
        private IContainer components = null;
        
        public PKVStrom()
        {
            //
            // Povinné pro podporu Konstruktor formuláře Windows.Forms
            //
            InitializeComponent();

            // Sets the base class column name for the node type to k_typ_pkv and its default for
            // _DefaultVyscitanoZNizsich to 2.
            SLOUPECSTYPY = "k_typ_pkv";
            _DefaultVyscitanoZNizsich = 2;

        }

        /// <summary> 
        /// Uvolněte všechny používané prostředky.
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
        #region Kód vygenerovaný pomocí Návrháře Windows Form


        /// <summary> 
        /// Metoda vyžadovaná pro podporu Návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
        private DataSet ds_Save;

        public void VytvorStrom2(ImodulCiselnik _modulCiselnik, DataTable _dt)
        {
            modulCiselnik = _modulCiselnik;
            dt = _dt;
            // The types module is released in finally, so it is handed back even when filling the
            // image list throws.
            var modulKVTypy = SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVTypy();
            try
            {
                NaplnImageListZDb(modulKVTypy);
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikKVTypy();
            }

            // Layout is suspended while the tree is cleared and rebuilt, so the control is not
            // laid out again for each added node.
            this.SuspendLayout();
            Nodes.Clear();
            VytvorPodvetve(0, null);
            this.ResumeLayout();
        }

        public void VytvorStrom(ImodulCiselnik _modulCiselnik, int kod)
        {
            modulCiselnik = _modulCiselnik;

            var modulKVTypy = SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVTypy();
            try
            {
                NaplnImageListZDb(modulKVTypy);
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikKVTypy();
            }

            string[] sloupce = new string[] { "*" };
            // The sort clause travels inside the filter string, so kod 5 gives "k_kv=5 ORDER by
            // setrid".
            string filtr = String.Format("k_kv={0} ORDER by setrid", kod);
            DataSet ds = modulCiselnik.VratVlastnosti(sloupce, filtr);
            dt = ds.Tables[0];

            this.SuspendLayout();
            Nodes.Clear();

            VytvorPodvetve(0, null);

            this.ResumeLayout();
            // Marks the loaded rows as unchanged, so only edits made after loading count as
            // pending changes.
            dt.AcceptChanges();
        }

        protected virtual void VytvorPodvetve(int iParent, TreeNode pNode)
        {
            DataView dv = new DataView(dt);
            // Root rows have k_predch null or 0, and other levels take rows whose k_predch equals
            // the parent kod. The links must form a tree, because a row that is its own ancestor
            // would recurse without end.
            dv.RowFilter = (iParent == 0) ? "IsNull(k_predch, 0) = 0" : "[k_predch] = " + iParent;
            dv.Sort = "setrid";
            foreach (DataRowView row in dv)
            {
                // Trailing spaces are trimmed from the mark only, so mark "A1  " and name "Wall"
                // give "[A1] - Wall".
                string textPolozky = String.Format("[{0}] - {1}", row["k_typ_pkv-c_kv_typy-znacka"].ToString().TrimEnd(' '), row["k_typ_pkv-c_kv_typy-nazev"]);
                TreeNode newNode = new TreeNode(textPolozky);
                newNode.Tag = row.Row;

                if (ImgIndexes != null)
                {
                    // A missing icon code falls back to 1. ImgIndexes maps stored codes to image
                    // list positions, so with [1, 4, 7] icon 7 gets index 2, and a code that is
                    // not listed leaves the node on its default image.
                    int origImageIndex = (row["k_typ_pkv-c_kv_typy-k_ikona"] != DBNull.Value) ? (int)row["k_typ_pkv-c_kv_typy-k_ikona"] : 1;
                    int imageIndex = ImgIndexes.IndexOf(origImageIndex);
                    if (imageIndex >= 0)
                    {
                        newNode.ImageIndex = imageIndex;
                        newNode.SelectedImageIndex = imageIndex;
                    }
                }

                if (pNode == null)
                {
                    Nodes.Add(newNode);
                    // Recursing with this row's kod attaches the row's children under the new
                    // node.
                    VytvorPodvetve((int)row["kod"], newNode);
                }
                else
                {
                    pNode.Nodes.Add(newNode);
                    VytvorPodvetve((int)row["kod"], newNode);
                }
            }
        }

        private void RemoveNodesRecursive(TreeNode treeNode)
        {
            // Remove each child node.
            DataRow dr = (DataRow)treeNode.Tag;
            dr.Delete();
            foreach (TreeNode tn in treeNode.Nodes)
            {
                RemoveNodesRecursive(tn);
            }
        }

        protected override bool IsEditable(TreeNode tn)
        {
            // Looks up the typ_pkv of the c_kv_typy row that the node's k_typ_pkv points to. A
            // null value makes the node read-only, and otherwise the stored byte is read as the
            // enum.
            object typpkv = ((DataRow)tn.Tag)["k_typ_pkv"];
            object _typpkv = modulCiselnik.VratHodnotuPodleKodu((int)typpkv, "c_kv_typy", "typ_pkv");

            TypPKV_C_KV_TYPY tpkv;
            if (_typpkv != DBNull.Value)
            {
                tpkv = (TypPKV_C_KV_TYPY)((byte)_typpkv);
            }
            else
            {
                return false;
            }
            // Only the Prikl, Valec and plat types are editable.
            return TypPKV_C_KV_TYPY.Prikl == tpkv || TypPKV_C_KV_TYPY.Valec == tpkv || tpkv ==  TypPKV_C_KV_TYPY.plat;
        }

 
    }
}
