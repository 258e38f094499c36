/*
 * Shows the role hierarchy from the security module's role table as a checkable tree and keeps the
 * checkboxes consistent. Checking a role also checks its ancestors, and unchecking it clears its
 * descendants and any ancestor left with no checked child. Fixed pairs of roles are also linked,
 * so an edit role pulls in its coefficient role. The CheckEvent flag stops AfterCheck from
 * re-running propagation while code sets Checked itself, and ulozit_role records that something
 * changed. Buttons check or clear the whole tree or go through role template dialogs, and
 * VybraneRole returns the checked codes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeSdilene;

namespace AspeClient.Spravce
{
    /// <summary>
    /// Summary description for RightsCtrl.
    /// </summary>
    public class RightsCtrl : AspeClient.SdileneCtrls.Expander.AspePanel
    {
        /// <summary>
        /// Codes of the roles that are linked together in CheckNode, looked up by role name in
        /// NactiStromPrav; they stay -1 when no row has that role name.
        /// </summary>
        private int k_kv_edit = -1;
        private int k_kv_koef = -1;
        private int k_sr_edit = -1;
        private int k_sr_koef = -1;
        private int k_ZAK_ROZP_CEF_edit = -1;
        private int k_ZAK_ROZP_CEF2_edit = -1;
        /// <summary>
        /// Set while code changes Checked values, so that tvSecurity_AfterCheck does not start a
        /// second propagation for each node it touches.
        /// </summary>
        private bool CheckEvent;

        /// <summary>
        /// Set to true by CheckNode and CheckAllChilds on every change; nothing in this class sets
        /// it back to false.
        /// </summary>
        public bool ulozit_role;

        private Button bDeselect;
        private Button bSelect;
        private Button bUlozitSablonu;
        private Button bNacistSablonu;
        private TreeView tvSecurity;

        public RightsCtrl()
        {
          DesignerSafe_InitializeComponent();
          this.NactiStromPrav();
        }

        public RightsCtrl(bool trideni)
        {
            DesignerSafe_InitializeComponent();
            // Turns off alphabetical sorting, so nodes stay in the order the rows are inserted.
            tvSecurity.Sorted = false;
            this.NactiStromPrav();
        }

        /// <summary>
        /// Incializace
        /// </summary>
        private void DesignerSafe_InitializeComponent()
        {
            this.bDeselect = new System.Windows.Forms.Button();
            this.bSelect = new System.Windows.Forms.Button();
            this.bUlozitSablonu = new System.Windows.Forms.Button();
            this.bNacistSablonu = new System.Windows.Forms.Button();
            this.tvSecurity = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // rightCtrl
            // 
            this.Controls.Add(this.bDeselect);
            this.Controls.Add(this.bSelect);
            this.Controls.Add(this.bUlozitSablonu);
            this.Controls.Add(this.bNacistSablonu);
            this.Controls.Add(this.tvSecurity);
            this.Location = new System.Drawing.Point(0, 112);
            this.Name = "rightCtrl";
            this.Size = new System.Drawing.Size(600, 335);
            this.TabIndex = 12;
            this.TabStop = false;
            this.HeaderText = StringResource.GetString("strRights");
            this.Padding = new Padding(4);
            this.SizeChanged += new EventHandler(this_OnSizeChanged);
            // 
            // bDeselect
            // 
            this.bDeselect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bDeselect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bDeselect.Location = new System.Drawing.Point(152, 304);
            this.bDeselect.Name = "bDeselect";
            this.bDeselect.Size = new System.Drawing.Size(136, 23);
            this.bDeselect.TabIndex = 2;
            this.bDeselect.Text = StringResource.GetString("strUnselect");
            this.bDeselect.Click += new System.EventHandler(this.bDeselect_Click);
            // 
            // bSelect
            // 
            this.bSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bSelect.Location = new System.Drawing.Point(8, 304);
            this.bSelect.Name = "bSelect";
            this.bSelect.Size = new System.Drawing.Size(136, 23);
            this.bSelect.TabIndex = 1;
            this.bSelect.Text = StringResource.GetString("strSelectAll");
             this.bSelect.Click += new System.EventHandler(this.bSelect_Click);
            // 
            // bUlozitSablonu
            // 
            this.bUlozitSablonu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bUlozitSablonu.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bUlozitSablonu.Location = new System.Drawing.Point(440, 304);
            this.bUlozitSablonu.Name = "bUlozitSablonu";
            this.bUlozitSablonu.Size = new System.Drawing.Size(136, 23);
            this.bUlozitSablonu.TabIndex = 4;
            this.bUlozitSablonu.Text = StringResource.GetString("strSaveAsTemplate");
            this.bUlozitSablonu.Click += new System.EventHandler(this.bUlozitSablonu_Click);
            // 
            // bNacistSablonu
            // 
            this.bNacistSablonu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bNacistSablonu.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bNacistSablonu.Location = new System.Drawing.Point(296, 304);
            this.bNacistSablonu.Name = "bNacistSablonu";
            this.bNacistSablonu.Size = new System.Drawing.Size(136, 23);
            this.bNacistSablonu.TabIndex = 3;
            this.bNacistSablonu.Text = StringResource.GetString("strLoadFromTemplate");
            this.bNacistSablonu.Click += new System.EventHandler(this.bNacistSablonu_Click);
            // 
            // tvSecurity
            // 
            this.tvSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvSecurity.CheckBoxes = true;
            this.tvSecurity.ImageIndex = -1;
            this.tvSecurity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvSecurity.Location = new System.Drawing.Point(8, 32);
            this.tvSecurity.Name = "tvSecurity";
            this.tvSecurity.SelectedImageIndex = -1;
            this.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.tvSecurity.Size = new System.Drawing.Size(588, 264);
            this.tvSecurity.Sorted = true;
            this.tvSecurity.TabIndex = 0;
            this.tvSecurity.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvSecurity_AfterCheck);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Oznaci vsechny polozky
        /// </summary>
        /// <param name="bCheck">true - oznacit, false - odznacit</param>
        public void CheckAllNodes(bool bCheck)
        {
          // With the flag set, the AfterCheck events raised inside CheckNode are ignored, and
          // CheckNode does all the propagation itself.
          CheckEvent = true;
          foreach (TreeNode node in this.tvSecurity.Nodes)
            CheckNode(node, bCheck);
          CheckEvent = false;
        }

        /// <summary>
        /// Oznaci vsechny nalezene role
        /// </summary>
        /// <param name="role">Pole kodu roli</param>
        public void CheckRights(int[] role)
        {
          // No flag is set here, so each Checked = true raises AfterCheck, which runs CheckNode
          // and checks the ancestors and linked roles too. Codes that are not in the tree are
          // skipped.
          foreach (int kod in role)
          {
            TreeNode node = FindNode(kod, null);
            if (node != null)
              node.Checked = true;
          }
        }

        /// <summary>
        /// Vrati node, ktery ma pozadovany kod
        /// </summary>
        /// <param name="kod">Hledany kod polozky</param>
        /// <param name="parent">NULL = prohledavame cely strom, NE NULL = prohledavame potomky dane polozky</param>
        /// <returns>Nalezena polozka / null</returns>
        private TreeNode FindNode(int kod, TreeNode parent)
        {
          // Depth-first, pre-order search that returns the first match. Every Tag must hold a
          // boxed int, or the cast fails.
          TreeNodeCollection nodes = parent == null ? this.tvSecurity.Nodes : parent.Nodes;
          foreach (TreeNode node in nodes)
          {
            if ((int)node.Tag == kod)
              return node;
            TreeNode foundChild = FindNode(kod, node);
            if (foundChild != null)
              return foundChild;
          }
          return null;
        }

        /// <summary>
        /// Prida node do stromu
        /// </summary>
        /// <param name="kod">Kod polozky</param>
        /// <param name="k_predchudce">Kod predchudce polozky</param>
        /// <param name="text">Text polozky</param>
        private void InsertNode(int kod, int k_predchudce, string text)
        {
            TreeNode node = new TreeNode(text);
            node.Tag = kod;
          // -1 marks a root row. Otherwise the parent must already be in the tree, so rows must
          // come parent before child.
          if (k_predchudce == -1)
            this.tvSecurity.Nodes.Add(node);
          else
          {
            TreeNode parent = FindNode(k_predchudce, null);
            // A row whose parent code is not found yet is dropped without an error.
            if (parent != null)
              parent.Nodes.Add(node);
          }
        }

        /// <summary>
        /// Nacte strom prav
        /// </summary>
        public void NactiStromPrav()
        {
          // Each row needs the kod, kod_predchudce, popis and role columns; a DBNull predecessor
          // makes the node a root.
          foreach (DataRow row in ((ISecurity)SdileneObjekty.ModulASPESpravce).SeznamRoli.Tables[0].Rows)
          {
            this.InsertNode((int)row["kod"], 
                            row["kod_predchudce"] == DBNull.Value ? -1 : (int)row["kod_predchudce"],
                            DbStringResource.LoadString(row["popis"].ToString()));

            // If two rows carry the same role name, the later row's code is kept.
            switch (row["role"].ToString().Trim())
            {
              case "ZAK_VAR_KV_edit" : k_kv_edit = (int)row["kod"]; break;
              case "ZAK_VAR_KV_koef" : k_kv_koef = (int)row["kod"]; break;
              case "ZAK_VAR_SR_edit" : k_sr_edit = (int)row["kod"]; break;
              case "ZAK_VAR_SR_koef" : k_sr_koef = (int)row["kod"]; break;
              case "ZAK_ROZP_CEF_edit" : k_ZAK_ROZP_CEF_edit = (int)row["kod"]; break;
              case "ZAK_ROZP_CEF2_edit": k_ZAK_ROZP_CEF2_edit = (int)row["kod"]; break;
              default: break;
            }
          }
          //rozbalit strom, aby se prava zobrazili i s disablovanymi rolemi
          tvSecurity.ExpandAll();
          if (tvSecurity.Nodes.Count > 0)
            tvSecurity.SelectedNode = tvSecurity.Nodes[0];
        }

        /// <summary>
        /// Zmena stavu chceckboxu polozky
        /// </summary>
        private void tvSecurity_AfterCheck(object sender, TreeViewEventArgs e)
        {
          // Reacts only to changes made while the flag is clear, such as a user's click or
          // CheckRights.
          if (CheckEvent == false)
          {
            CheckEvent = true;
            CheckNode(e.Node, e.Node.Checked);
            CheckEvent = false;
          }
        }

        /// <summary>
        /// Zasrkne/Odskrkne danou polozky - role + jejich privlastky (potomky, predky)
        /// </summary>
        /// <param name="node">Polozka, kterou je treba zaskrknout/odzaskrknout</param>
        /// <param name="check">true= prvek je treba zaskrknout; false= prvek je treba odskrknout</param>
        private void CheckNode(TreeNode node, bool check)
        {
          if (node != null)
          {
            //doslo ke zmene => doslo ke zmene roli => je treba ulozit!!!
            this.ulozit_role = true;
            // This assignment raises AfterCheck, which the caller's CheckEvent flag makes a no-op.
            node.Checked = check;
            int kod = (int)node.Tag;
            //pokud je -EDIT v roli je automaticke vyzadovana role -KOEF
            if (kod == k_kv_edit && node.Checked) FindNode(k_kv_koef, node.Parent).Checked = true;
            if (kod == k_kv_koef && !node.Checked) FindNode(k_kv_edit, node.Parent).Checked = false;
            if (kod == k_sr_edit && node.Checked) FindNode(k_sr_koef, node.Parent).Checked = true;
            if (kod == k_sr_koef && !node.Checked) FindNode(k_sr_edit, node.Parent).Checked = false;
            // This pair works the other way round: checking CEF2_edit requires CEF_edit, and
            // unchecking CEF_edit clears CEF2_edit.
            if (kod == k_ZAK_ROZP_CEF_edit && !node.Checked) FindNode(k_ZAK_ROZP_CEF2_edit, node.Parent).Checked = false;
            if (kod == k_ZAK_ROZP_CEF2_edit && node.Checked) FindNode(k_ZAK_ROZP_CEF_edit, node.Parent).Checked = true;

            if (check == true)
            {
              //byla oznacena role - vynuceni vyberu rodicu
              CheckParent(node, check);              
            }
            else
            {
              //Role byla odznacena - vynuceni odznaceni jejich potomku
              CheckAllChilds(node, check);
              //a zkontroluju i jejich rodice
              CheckParent(node, check);
            }
          }
        }
        /// <summary>
        /// Rekurzivne oznaci vsechny potomky v dane roli (pouziva se pri koznaceni dane role)
        /// </summary>
        /// <param name="node">Aktualni rola</param>
        /// <param name="check">true=role je zaskrknuta; false= role je odskrknuta</param>
        private void CheckAllChilds(TreeNode node, bool check)
        {
          if (node != null)
          {
            // Post-order: the whole subtree is set before the node itself.
            foreach (TreeNode child in node.Nodes)
              CheckAllChilds(child, check);
            node.Checked = check;
            //doslo ke zmene => doslo ke zmene roli => je treba ulozit!!!
            this.ulozit_role = true;
          }
        }
        /// <summary>
        /// Rekurzivne oznaci vsechny predky v dane roli
        /// </summary>
        /// <param name="node">Aktualni rola</param>
        /// <param name="check">true zaskrknute; false= odskrknute</param>
        private void CheckParent(TreeNode node, bool check)
        {
          if (node != null)
          {
            // Recursing before the assignment sets the chain from the root down, so every ancestor
            // and the node itself end up checked.
            if (check == true)
            {
              //pri zaskrknuti se vynucuji role nadrazene
              CheckParent(node.Parent, check);
              node.Checked = true;
            }
            else
            {
              //pri odzaskrknuti se vynucuje odskrknuti role, pokud zadna z podrazenych neni zaskrknuta
              if (node.Nodes.Count > 0 && NumSelectedChilds(node) == 0) node.Checked = false;
              CheckParent(node.Parent, check);
            }
          }
        }

        /// <summary>
        /// Spocte kolik ma node rozpisu zaskrklych roli
        /// </summary>
        /// <param name="node">Kolik danaz role uvnitr ma zaskrklych roli</param>
        /// <returns>Pocet zaskrklych roli v podrazene urovni</returns>
        private int NumSelectedChilds(TreeNode node)
        {
          int num = 0;
          foreach (TreeNode child in node.Nodes)
            if (child.Checked) num++;
          return num;
        }
      
        /// <summary>
        /// Udalost tlacitka pro vyber vsech roli
        /// </summary>
        private void bSelect_Click(object sender, EventArgs e)
        {
          // Checks every node directly, without CheckNode, so the linked-role rules are not run;
          // they are not needed when every node ends up checked.
          CheckEvent = true;
          foreach (TreeNode node in this.tvSecurity.Nodes)
            CheckAllChilds(node, true);
          CheckEvent = false;
        }
        /// <summary>
        /// Udalost tlacitka pro odznaceni vsech roli
        /// </summary>
        private void bDeselect_Click(object sender, EventArgs e)
        {
          // Unchecking each root clears its whole subtree through CheckAllChilds.
          CheckAllNodes(false);
        }

        private void bNacistSablonu_Click(object sender, EventArgs e)
        {
            using (frmSablonyRoliLoad frm = new frmSablonyRoliLoad())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    //nejprve smazat nastavene role
                    CheckEvent = true;
                    // Clears the tree first, so only the template's roles stay checked.
                    foreach (TreeNode node in this.tvSecurity.Nodes)
                        CheckNode(node, false);
                    CheckEvent = false;
                    //pak nastavit vybrane role
                    for (int i = 0; i < frm.Role.Count; i++)
                    {
                        // Template entries are cast to int, and codes missing from the tree are
                        // skipped.
                        TreeNode node = FindNode((int)frm.Role[i], null);
                        if (node == null)
                            continue;
                        // With the flag set, only this node is checked: no ancestors or linked
                        // roles are added, so the template has to list them itself.
                        CheckEvent = true;
                        node.Checked = true;
                        CheckEvent = false;
                    }
                }
            }
        }

        //najde podle Tagu Node v hloubi stromu Nodu a vrati ho
        private TreeNode NajdiNode(TreeNode node, Guid guid)
        {
            TreeNode nodeVracena=null;
            // Casts Tag to Guid, so it only works on nodes whose tags are Guids. In the loop, a
            // direct child match stops the search; otherwise each child's subtree result is
            // assigned in turn, and the last child's result is the one kept.
            if ((Guid)node.Tag == guid)
                nodeVracena = node;
            else
            {
                foreach (TreeNode n in node.Nodes)
                {
                    if ((Guid)n.Tag == guid)
                    {
                        nodeVracena = n;
                        break;
                    }
                    else
                        nodeVracena = NajdiNode(n, guid);
                }

            }            
            return nodeVracena;
        }

        private void bUlozitSablonu_Click(object sender, EventArgs e)
        {
            using (frmSablonyRoli frm = new frmSablonyRoli())
            {
                // Collects the checked nodes' Tag values (boxed ints) in tree pre-order and hands
                // them to the save dialog.
                System.Collections.ArrayList al = new System.Collections.ArrayList();
                this.SeznamZaskrtlychRoli(null, ref al);
                frm.Role = al;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Prohleda stromem rozpisu a vybra vsechny role (kody) a vrati v listu
        /// </summary>
        /// <param name="parent">NULL = prohledavame cely strom, NE NULL = prohledavame danou polozku a jeji potomky</param>
        /// <param name="role">Seznam kodu zaskrtlych roli</param>
        private void SeznamZaskrtlychRoli(TreeNode parent, ref ArrayList role)
        {
            if (parent == null)
            {
                //prohledavam cel strom - prvni vstup bez treenodu
                foreach (TreeNode node in this.tvSecurity.Nodes)
                  SeznamZaskrtlychRoli(node, ref role);
            }
            else
            {
                // A checked node is collected even when its parent is unchecked, because the
                // search always goes down into the children.
                if (parent.Checked)
                  role.Add(parent.Tag);
                //prohledam takto
                foreach (TreeNode node in parent.Nodes)
                  SeznamZaskrtlychRoli(node, ref role);
            }
        }

        private void KodyZaskrtlichRoli(ref ArrayList kody, TreeNode parent)
        {
          TreeNodeCollection nodes = parent == null ? this.tvSecurity.Nodes : parent.Nodes;
          foreach (TreeNode node in nodes)
          {
            // Same walk as FindNode: each checked node is added as an int, then its subtree is
            // searched.
            if (node.Checked) kody.Add((int)node.Tag);
            KodyZaskrtlichRoli(ref kody, node);
          }
        }

        public int[] VybraneRole
        {
            get
            {
                int[] role = null;
                ArrayList kody = new ArrayList();
                this.KodyZaskrtlichRoli(ref kody, null);
                // Returns null rather than an empty array when nothing is checked, so callers must
                // test for null.
                if (kody.Count > 0)
                {                  
                  role = new int[kody.Count];
                  kody.CopyTo(role);
                }
                return role;
            }
        }


    public void this_OnSizeChanged(object sender, EventArgs e)
        {
            int xMargin = 8;
            // Four equal buttons share the width with five margins. For example, a width of 600
            // gives (600 - 40) / 4 = 140, and the buttons start at x = 8, 156, 304 and 452
            // (select, deselect, load, save). Their Y position and height are kept.
            int buttonWidth = (this.Width - 5 * xMargin) / 4;
            
            bSelect.Location = new Point(xMargin, bSelect.Location.Y);
            bSelect.Size = new Size(buttonWidth, bSelect.Size.Height);

            bDeselect.Location = new Point(2 * xMargin + buttonWidth, bDeselect.Location.Y);
            bDeselect.Size = new Size(buttonWidth, bDeselect.Size.Height);

            bNacistSablonu.Location = new Point(3 * xMargin + 2 * buttonWidth, bNacistSablonu.Location.Y);
            bNacistSablonu.Size = new Size(buttonWidth, bNacistSablonu.Size.Height);

            bUlozitSablonu.Location = new Point(4 * xMargin + 3 * buttonWidth, bUlozitSablonu.Location.Y);
            bUlozitSablonu.Size = new Size(buttonWidth, bUlozitSablonu.Size.Height);
        }
    }
}
