/*
 * Shows a dialog with a tree built from the data set returned by _var.VratUdajeStromTechObj(): one
 * bold root row from table 1, then its descendants from table 0, linked by k_predch to the
 * parent's kod and ordered by znacka. Gray text marks a node that cannot be changed, and it is
 * inherited downward. Checking a node cascades to its editable descendants. On Nastavit, every
 * editable node below the root has its k_etapa tag put into the checked list (procObj) or the
 * unchecked list (techObj), and both lists go to _var.UlozObjektySdruzeni.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulAspe.Akce
{
    public class frmNastaveniTechnObj : AspeBaseForm
    {
        /// <summary>
        /// Tree view whose checkbox clicks react the same on a double click as on a single click.
        /// </summary>
        public class MyTreeView : TreeView
        {
            protected override void WndProc(ref Message m)
            {
                // When a mouse message of this kind arrives over the checkbox state image, it is
                // rewritten to another message before normal handling.
                if (m.Msg == 0x203 && this.CheckBoxes)
                {
                    Point pos = this.PointToClient(Cursor.Position);
                    if (this.HitTest(pos).Location == TreeViewHitTestLocations.StateImage)
                    {
                        m.Msg = 0x201;
                    }
                }
                base.WndProc(ref m);
            }
        }

        private string znZakazka = string.Empty;
        private string nzZakazka = string.Empty;
        private ArrayList techObj = new ArrayList();
        private ArrayList procObj = new ArrayList();
        private ImageList ImageList;
        private IVarianta _var;
        private IContainer components;
        private AspeExpander aspeExpander2;
        private MyTreeView treeView1;
        private DataSet dsObjekty;
        private bool PridaniPolozek;
        private DataSet dsData;
        private Button btnNastavit;
        private Button btnStrono;
        private DataRow drZakazka;
        private Font F;

        public frmNastaveniTechnObj(IVarianta varianta)
        {
            InitializeComponent();
            _var = varianta;
            dsObjekty = _var.VratUdajeStromTechObj();
            vytvorStrom();
        }

        private void vytvorStrom()
        {
            // Expects table 1 to have at least one row; only its first row becomes the root.
            drZakazka = dsObjekty.Tables[1].Rows[0];
            treeView1.Nodes.Clear();
            TreeNode tnZakazka = new TreeNode(drZakazka["v_znacka"].ToString().TrimEnd() + "-" + drZakazka["v_nazev"].ToString().TrimEnd());
            F = new Font(treeView1.Font.FontFamily, treeView1.Font.Size, FontStyle.Bold);
            tnZakazka.NodeFont = F;
            treeView1.Nodes.Add(tnZakazka);
            // Only the root's direct children start in bold; each row's kod is then used as the
            // k_predch filter for the next level down.
            foreach (DataRow drEtapa in dsObjekty.Tables[0].Select("k_predch =" + drZakazka["kodStrom"], "znacka ASC"))
            {
                TreeNode tnEtapa = new TreeNode(drEtapa["znacka"].ToString().TrimEnd() + "-" + drEtapa["nazev"].ToString().TrimEnd());
                tnEtapa.Tag = drEtapa["k_etapa"];
                tnEtapa.NodeFont = F;
                bool MuzuMenit = Convert.ToBoolean(drEtapa["muzu_menit"]);
                if (!MuzuMenit)
                {
                    tnEtapa.ForeColor = Color.Gray;
                }
                if (Convert.ToBoolean(drEtapa["typ_sdruzeni"]))
                {
                    tnEtapa.Checked = true;
                }
                tnZakazka.Nodes.Add(tnEtapa);
                NactiPodvetve(tnEtapa, (int)drEtapa["kod"], MuzuMenit);
            }
            treeView1.ExpandAll();
        }

        /// <summary>
        /// Recursively adds every row whose k_predch equals kod under tn, sorted by znacka.
        /// </summary>
        private void NactiPodvetve(TreeNode tn, int kod, bool MuzuMEnitNadr)
        {
            foreach (DataRow dr in dsObjekty.Tables[0].Select("k_predch =" + kod, "znacka ASC"))
            {
                TreeNode tnObjekt = new TreeNode(dr["znacka"].ToString().TrimEnd() + "-" + dr["nazev"].ToString().TrimEnd());
                // A node is editable only if it and all its ancestors are; for example, under a
                // parent with muzu_menit false, a child with true is still gray.
                bool MuzuMenit = Convert.ToBoolean(dr["muzu_menit"]) && MuzuMEnitNadr;
                if (!MuzuMenit)
                {
                    tnObjekt.ForeColor = Color.Gray;
                }
                if (Convert.ToBoolean(dr["typ_sdruzeni"]))
                {
                    tnObjekt.Checked = true;
                }
                tnObjekt.Tag = dr["k_etapa"];
                tn.Nodes.Add(tnObjekt);
                NactiPodvetve(tnObjekt, (int)dr["kod"], MuzuMenit);
            }
        }

        private void treeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Gray text is the only marker of a locked node, so this check blocks both user clicks
            // and cascaded changes on it.
            if (e.Node.ForeColor == Color.Gray)
            {
                e.Cancel = true;
            }
        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            NastavPovetve(e.Node, e.Node.Checked);
        }
        
        private void btnStrono_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnNastavit_Click(object sender, EventArgs e)
        {
            UkladejData();
            Close();
        }

        /// <summary>
        /// Setting Checked on a child raises the check events again, so the cascade also goes
        /// through treeView1_AfterCheck. Gray children and their subtrees are left unchanged.
        /// </summary>
        private void NastavPovetve(TreeNode tn, bool Check)
        {
            foreach (TreeNode tnT in tn.Nodes)
            {
                if (tnT.ForeColor != Color.Gray)
                {
                    tnT.Checked = Check;
                    NastavPovetve(tnT, Check);
                }
            }
        }

        /// <summary>
        /// Rebuilds both lists on each save, so a repeated save sends only the current state. The
        /// root node itself is never collected.
        /// </summary>
        private void UkladejData()
        {
            techObj = new ArrayList();
            procObj = new ArrayList();
            VyberObjekty(treeView1.Nodes[0]);
            _var.UlozObjektySdruzeni(techObj, procObj);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Recurses into gray nodes too, but adds no gray node to either list. Because gray is
        /// inherited, their descendants are gray as well.
        /// </summary>
        private void VyberObjekty(TreeNode tn)
        {
            foreach (TreeNode tnT in tn.Nodes)
            {
                if (tnT.ForeColor != Color.Gray)
                {
                    if (tnT.Checked)
                        procObj.Add(tnT.Tag);
                    else
                        techObj.Add(tnT.Tag);
                }
                VyberObjekty(tnT);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Designer layout: the tree fills the expander, and both buttons stay anchored to the
        /// bottom left.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNastaveniTechnObj));
            this.aspeExpander2 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.treeView1 = new AspeClient.modulAspe.Akce.frmNastaveniTechnObj.MyTreeView();
            this.btnNastavit = new System.Windows.Forms.Button();
            this.btnStrono = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.aspeExpander2.SuspendLayout();
            this.SuspendLayout();
            // 
            // aspeExpander2
            // 
            this.aspeExpander2.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander2.ActionIcon")));
            this.aspeExpander2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aspeExpander2.Controls.Add(this.treeView1);
            this.aspeExpander2.EnableExpand = false;
            this.aspeExpander2.ExpandedHeight = 583;
            this.aspeExpander2.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander2.ExpandIcon")));
            this.aspeExpander2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspeExpander2.HeaderText = "Nastavení vybraných objektů na dělení procentem";
            this.aspeExpander2.Location = new System.Drawing.Point(8, 8);
            this.aspeExpander2.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.aspeExpander2.Name = "aspeExpander2";
            this.helpProvider.SetShowHelp(this.aspeExpander2, true);
            this.aspeExpander2.Size = new System.Drawing.Size(726, 583);
            this.aspeExpander2.TabIndex = 9;
            this.toolTip.SetToolTipTitle(this.aspeExpander2, "");
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.CheckBoxes = true;
            this.treeView1.Location = new System.Drawing.Point(3, 24);
            this.treeView1.Name = "treeView1";
            this.helpProvider.SetShowHelp(this.treeView1, true);
            this.treeView1.Size = new System.Drawing.Size(720, 556);
            this.treeView1.TabIndex = 3;
            this.toolTip.SetToolTipTitle(this.treeView1, "");
            this.treeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // btnNastavit
            // 
            this.btnNastavit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNastavit.Location = new System.Drawing.Point(267, 607);
            this.btnNastavit.Name = "btnNastavit";
            this.btnNastavit.Size = new System.Drawing.Size(75, 23);
            this.btnNastavit.TabIndex = 10;
            this.btnNastavit.Text = "Nastavit";
            this.toolTip.SetToolTipTitle(this.btnNastavit, "");
            this.btnNastavit.UseVisualStyleBackColor = true;
            this.btnNastavit.Click += new System.EventHandler(this.btnNastavit_Click);
            // 
            // btnStrono
            // 
            this.btnStrono.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStrono.Location = new System.Drawing.Point(362, 607);
            this.btnStrono.Name = "btnStrono";
            this.btnStrono.Size = new System.Drawing.Size(75, 23);
            this.btnStrono.TabIndex = 11;
            this.btnStrono.Text = "Storno";
            this.toolTip.SetToolTipTitle(this.btnStrono, "");
            this.btnStrono.UseVisualStyleBackColor = true;
            this.btnStrono.Click += new System.EventHandler(this.btnStrono_Click);
            // 
            // frmNastaveniTechnObj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(730, 642);
            this.Controls.Add(this.btnStrono);
            this.Controls.Add(this.btnNastavit);
            this.Controls.Add(this.aspeExpander2);
            this.MinimumSize = new System.Drawing.Size(746, 680);
            this.Name = "frmNastaveniTechnObj";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Nastavení objektů";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.aspeExpander2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
