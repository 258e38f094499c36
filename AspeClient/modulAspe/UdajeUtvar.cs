/*
 * A user control that wraps a ucCisUtvary editor to load, create and save one organisational unit
 * record bound to a tree node. NastavUtvar loads an existing record by its code. ZalozNovouVetu
 * instead starts an unsaved child record under the current unit and marks it as fictitious.
 * SaveUdaje later checks rights, optionally asks the user, validates the record, then updates or
 * inserts it and refreshes the tree node and tree cache. _uzelUt must be set before SaveUdaje is
 * called, because its Tag supplies the node data.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.modulCiselniky.ucCis;
using AspeClient.modulAspe.Komponenty;


namespace AspeClient.modulAspe
{
    public class UdajeUtvar : AspeBaseControl
    {
        public ucCisUtvary ucCisUtvary1;
        private Container components;
        /// <summary>
        /// -1 means no unit is loaded yet; while a new record is being created it holds the parent
        /// unit's code until the first save replaces it.
        /// </summary>
        public int _iKodUtvaru = -1;

        /// <summary>
        /// Set between ZalozNovouVetu and the first successful save; while true, SaveUdaje inserts
        /// the new unit into the tree cache.
        /// </summary>
        public bool _boolJeFiktivni;

        private Panel panel1;
        private Panel panel2;

        /// <summary>
        /// Its Tag is read as NODEDATA in SaveUdaje, so it must be assigned before saving.
        /// </summary>
        public TreeNode _uzelUt;

        //*****************************************************************************
        public UdajeUtvar()
        {
            InitializeComponent();
        }

        //*****************************************************************************
        public void NastavUtvar(int kodUtvaru)
        {
            if (ucCisUtvary1 != null)
            {
                _iKodUtvaru = kodUtvaru;
                _boolJeFiktivni = false;

                ucCisUtvary1.zobrazButtonARES();
                ucCisUtvary1.ZobrazVetu(kodUtvaru, false);
            }
        }

        //*****************************************************************************
        public bool ZalozNovouVetu(TreeNode uzel)
        {
            if (!ucCisUtvary1.U_Práva.NovaVeta) return false;

            // The current unit's level is the first index searched in the type array. For example,
            // with level 2 and four types, only indices 2 and 3 are tried; with level 4, the check
            // below returns false immediately.
            int kodVety, uroven = GlobalObj.modulAspeI.OtevriUtvar(_iKodUtvaru).VratUroven();

            ITypUtvaru[] typyUtvaru = GlobalObj.modulAspeI.VratVsechnyTypyUtvaru();
            if (uroven >= typyUtvaru.Length) return false;

            //Existuje další úroveň
            //hledám první smysluplnou
            for (int m = uroven; m < typyUtvaru.Length; m++)
            {
                // A KodVety of -1 marks a type that cannot be used, so it is skipped and deeper
                // levels are tried.
                if (typyUtvaru[m].KodVety != -1)
                {
                    kodVety = typyUtvaru[m].KodVety;

                    // The node icon index is the chosen type's index, so the icon reflects the new
                    // unit's type.
                    uzel.ImageIndex = uzel.SelectedImageIndex = m;
                    ucCisUtvary1.ZalozNovouVetu(_iKodUtvaru, kodVety);
                    _boolJeFiktivni = true;

                    ucCisUtvary1.nastavVisibilityProButtonVELNEVIO(false);

                    return true;
                }
            }

            return false;
        }

        //*****************************************************************************
        public DialogResult SaveUdaje(bool boolVyvolatDialog, bool kontrolaZmeny)
        {
            NODEDATA ndUtvar = _uzelUt.Tag as NODEDATA;

            // Pending edits are committed first so that HasChanges also sees the value currently
            // being typed.
            ucCisUtvary1.EndEdit();

            bool boolOpravduModifi = false;
            if (kontrolaZmeny)
                boolOpravduModifi = ucCisUtvary1.HasChanges();

            // A node code of -1 means the record is not stored yet, so creating it needs the
            // NovaVeta right instead of Zapis.
            if (ndUtvar.kod == -1)
            {
                if (!ucCisUtvary1.U_Práva.NovaVeta) return DialogResult.No;
            }
            else
            {
                if (!ucCisUtvary1.U_Práva.Zapis) return DialogResult.No;
            }

            if (!GlobalObj.PravoZapisu)
            {
                MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DialogResult.No;
            }

            // Answering No clears the modified flag so the same changes are not offered again;
            // Cancel returns without clearing it.
            if (boolVyvolatDialog || boolOpravduModifi)
                {
                    DialogResult drAns = MessageBox.Show(StringResource.GetString("strDivisionWasChanged_Save_N"), StringResource.GetString("strSavingDivision"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (drAns != DialogResult.Yes)
                    {
                        if (drAns == DialogResult.No)        // Pokud nebudu ukládat znak - ResetPriznakuModifikovano
                        {
                            ucCisUtvary1.ResetPriznakuModifikovano();
                            return drAns;
                        }

                        return drAns;
                    }
                }
                
            // Reaching this point means either no prompt was shown or the user chose Yes.
            DialogResult drAnsCash = DialogResult.Yes;

            // The mark is read from the first row of the first table; a null, DBNull or
            // whitespace-only value stops the save with Cancel.
            object oZnacka = ucCisUtvary1.VetaDS.Tables[0].Rows[0]["znacka"];
            if (oZnacka == null || oZnacka == DBNull.Value || oZnacka.ToString().Trim().Equals(string.Empty))
            {
                MessageBox.Show(StringResource.GetString("strUtvarZnackaError"), StringResource.GetString("strASPE"));
                return DialogResult.Cancel;
            }

            if (ndUtvar.kod != -1)
                ucCisUtvary1.UpdateVety();
            else
            {
                // The code returned by the insert replaces -1 both in the node and in _iKodUtvaru,
                // so the unit opened below is the new record.
                ndUtvar.kod = ucCisUtvary1.ZapisNovouVetu();
                _iKodUtvaru = ndUtvar.kod;
                ndUtvar.uzel.ForeColor = Control.DefaultForeColor;
                ndUtvar.boolJeFiktivni = false;
            }

            IUtvar utvar = GlobalObj.modulAspeI.OtevriUtvar(_iKodUtvaru);
            if (utvar != null)
            {
                if (_boolJeFiktivni)
                {
                    // nParentLevel + 1 is simply the unit's own level, which is passed to the
                    // cache insert.
                    int nParentLevel = utvar.VratUroven() - 1;
                    GlobalObj.aspeTreeCache.VlozitNovyDoTree_Utvar(-1, -1, _iKodUtvaru, nParentLevel + 1);
                    _boolJeFiktivni = false;
                }

                ndUtvar.uzel.Text = utvar.VratPopisDoStromu();
                
                // Re-sorting only happens when the node is attached to a tree, because its
                // position may change after the text update.
                if (ndUtvar.uzel.TreeView != null)
                {
                    (ndUtvar.uzel.TreeView as TreeViewScroll).OsetriSortUzlu(ndUtvar.uzel, false);
                }
                
                ndUtvar.kod = _iKodUtvaru;
                _boolJeFiktivni = false;
            }

            return drAnsCash;
        }

        //*****************************************************************************
        public void StartujUtvar()
        {
            if (ucCisUtvary1 != null)
            {
                ucCisUtvary1.StartModul();
            }
        }

        //*****************************************************************************
        public void Ukonci()
        {
            if (ucCisUtvary1 != null)
            {
                ucCisUtvary1.StopModul();
            }
        }

        //*****************************************************************************
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing) 
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        //*****************************************************************************
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeUtvar));
            this.ucCisUtvary1 = new AspeClient.modulCiselniky.ucCis.ucCisUtvary();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ucCisUtvary1
            // 
            resources.ApplyResources(this.ucCisUtvary1, "ucCisUtvary1");
            this.ucCisUtvary1.Name = "ucCisUtvary1";
            this.ucCisUtvary1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.ucCisUtvary1, ((bool)(resources.GetObject("ucCisUtvary1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucCisUtvary1, resources.GetString("ucCisUtvary1.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // UdajeUtvar
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.ucCisUtvary1);
            this.Controls.Add(this.panel1);
            this.Name = "UdajeUtvar";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
