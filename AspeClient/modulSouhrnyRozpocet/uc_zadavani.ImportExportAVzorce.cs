/*
 * Handles formula editing in the c1FlexGrid2 grid, launches the XML import and export, register,
 * balance, Excel and KL wizards, and toggles the ZF flag on a clicked cell. Formula edits flow
 * from StartEdit, which records puvodniString and opens _myEditor or _myCleanEditor, through
 * ValidateEdit to AfterEdit, which compares against puvodniString and stores the formula and its
 * coefficients with Vzorec.AktualizujHashtableVzorcu. The AKTUALIZE_VZ flag is raised after
 * formula edits and cleared by NactiNoveVzorce once the grid matches stored data. The import and
 * report actions first offer to save pending changes when AKTUALIZE_DB is set on the first tab,
 * then reload the shared _hlavni tree and grids.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient.Tools;
using System.IO;
using static AspeClient.Tools.SdileneObjekty;
using Aspose;
using AspeClient.modulAspe.UzitecneTridy.KVSR;
using AspeClient.modulAspe.UzitecneTridy;
using System.Text;
using System.Resources;
using System.Xml.Serialization;
using System.Runtime.Remoting.Messaging;

namespace AspeClient.modulSouhrnyRozpocet
{
    public partial class uc_zadavani : AspeBaseControl, AspeClient.modulAspe.UzitecneTridy.ISkeletAfter
    {
        #region struktura sloupce gridu
        /// <summary>
        /// Describes one grid column's layout: its name, id, width, text alignment, data type and
        /// visibility; marked Serializable so its values can go through .NET serialization.
        /// </summary>
        [System.Serializable]
        private struct SloupecGridu
        {
            public String nazev_sloupce;
            public String id;
            public int iSirkaSloupce;
            public C1.Win.C1FlexGrid.TextAlignEnum TextAlign;
            public Type DataType;
            public bool visible;
        }
        #endregion

        #region Eventy
        /// <summary>
        /// events - tlacitko v bunce - editace vzorce s koeficienty
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1FlexGrid2_CellButtonClick(object sender, RowColEventArgs e)
        {
            // Formula editing through the cell button is only allowed from the first tab; on the
            // second tab the click is cancelled without any message.
            if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[1])
            {
                e.Cancel = true;
                return;
            }
            // Users without write permission get a message and the click is cancelled before any
            // data is loaded.
            if (!_hlavni.PravoZapisu)
            {
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNematePrava"));
                e.Cancel = true;
                return;
            }
            // The dialog only opens when the node selected in treeView3 is a root node, i.e. it
            // has no parent.
            if (_hlavni.ucStromIR1 != null && _hlavni.ucStromIR1.treeView3.SelectedNode.Parent == null)
            {
                string znacka = string.Format("{0}", c1FlexGrid2[e.Row, "znacka"].ToString());
                // For a row that is not a node row, kodVzorce stays 0, so the coefficients for
                // code 0 are requested.
                int kodVzorce = 0;
                if (c1FlexGrid2.Rows[e.Row].IsNode)
                {
                    kodVzorce = (int)((DataRow)c1FlexGrid2.Rows[e.Row].UserData)["kod"];
                }
                DataSet koeficienty = Vzorec.VratKoeficienty(kodVzorce, _hlavni._kodVarianty);
                if (koeficienty.Tables.Count > 0)
                {
                    // The table is renamed so it can be fetched by name when handed to the dialog
                    // below.
                    koeficienty.Tables[0].TableName = "Koeficienty";
                    for (int i = 0; i < koeficienty.Tables[0].Rows.Count; i++)
                    {
                        // Deleted rows are skipped because writing a field of a deleted DataRow
                        // throws DeletedRowInaccessibleException.
                        if (koeficienty.Tables[0].Rows[i].RowState != DataRowState.Deleted)
                        {
                            // Each remaining coefficient row is stamped with the formula code, so
                            // the table belongs to this formula when it is saved back.
                            koeficienty.Tables[0].Rows[i]["k_vzorec"] = kodVzorce;
                        }
                    }
                }
                frmSR_Vzorec dialogVzorec = new frmSR_Vzorec(ds_vzorce, znacka, (ImageListIntelligent)null);
                if (c1FlexGrid2[e.Row, c1FlexGrid2.Cols["vzorec"].Index] != null)
                {
                    dialogVzorec.Vzorec = c1FlexGrid2[e.Row, "vzorec"].ToString();
                }
                dialogVzorec.DATA = koeficienty.Tables["Koeficienty"];
                dialogVzorec.ShowDialog(this);
                // A null or empty formula from the dialog leaves the grids and the stored formulas
                // unchanged.
                if (dialogVzorec.Vzorec != null && !dialogVzorec.Vzorec.Equals(string.Empty))
                {
                    string vzorec = dialogVzorec.Vzorec;
                    // With coefficient rows present, the grid shows the formula with the
                    // coefficient values substituted; with none, the raw formula text is shown.
                    if (dialogVzorec.DATA.Rows.Count > 0)
                    {
                        vzorec = Vzorec.DosadKoeficientyDoVzorce(dialogVzorec.Vzorec, dialogVzorec.DATA);
                    }
                    // The same row is updated in both ucZadavani1 and ucZadavani2, which keeps the
                    // two grids showing the same formula at index e.Row.
                    _hlavni.ucZadavani1.c1FlexGrid2[e.Row, "vzorec"] = vzorec;
                    _hlavni.ucZadavani2.c1FlexGrid2[e.Row, "vzorec"] = vzorec;
                    for (int i = 0; i < dialogVzorec.DATA.Rows.Count; i++)
                    {
                        if (dialogVzorec.DATA.Rows[i].RowState == DataRowState.Deleted)
                        {
                            dialogVzorec.DATA.Rows.RemoveAt(i);
                        }
                    }
                    // AcceptChanges commits the remaining rows so the table passed on carries no
                    // pending row states.
                    dialogVzorec.DATA.AcceptChanges();
                    // The hashtable receives the raw formula from the dialog, not the substituted
                    // display text, together with the coefficient table.
                    Vzorec.AktualizujHashtableVzorcu(kodVzorce, dialogVzorec.Vzorec, dialogVzorec.DATA);
                    AKTUALIZE_VZ = true;
                }
            }
        }

        /// <summary>
        /// Opens the export wizard modally for the main form.
        /// </summary>
        public void ZobrazSaveDialogXml()
        {
            WizardExport dialogexportxml = new WizardExport(_hlavni);
            dialogexportxml.ShowDialog();
        }
        /// <summary>
        /// Same as ZobrazSaveDialogXml, but passes true to the wizard to select the XC4 export
        /// variant.
        /// </summary>
        public void ZobrazSaveDialogXmlXC4()
        {
            WizardExport dialogexportxml = new WizardExport(_hlavni, true);
            dialogexportxml.ShowDialog();
        }

        /// <summary>
        /// Offers to save pending changes, runs the import wizard, and on OK reloads the budget,
        /// grids and trees; any exception from the wizard or the reload is caught and reported as
        /// an unsuccessful import.
        /// </summary>
        public void ImportXml()
        {
            // The save prompt only appears on the first tab and only when AKTUALIZE_DB marks
            // unsaved data; answering No goes on to the import without saving.
            if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
            {
                if (AKTUALIZE_DB)
                {
                    if (System.Windows.Forms.MessageBox.Show(this, StringResource.GetString("strMBSave"), "Aspe", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        SaveAktual(_hlavni.ucStromIR1.ROK, _hlavni.ucStromIR1.INVESTOR, _hlavni.ucStromIR1.OBJEKT);
                    }
                }
            }
            try
            {
                WizardImport dialogimport = new WizardImport(_hlavni);
                dialogimport.ShowDialog();
                if (dialogimport.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The investment budget is fetched again because the import may have changed
                    // it, and the grids are refreshed from it before the trees are reloaded.
                    _hlavni._invRozpocet = modulSRControl.AktualniModulSR.VratInvRozpocet(_hlavni._kodVarianty);
                    AktualizujGridy(true);
                    // FIRST stays true while objects, investors and periods are reloaded and the
                    // check boxes are set, and is reset once that is done.
                    _hlavni.ucStromIR1.FIRST = true;
                    _hlavni.ucStromIR1.LoadObjecty();
                    _hlavni.ucStromIR1.LoadInvestori();
                    _hlavni.ucStromIR1.LoadObdobi();
                    // On the first tab only the first investor and first period node are checked;
                    // on the other tab every node in both trees is checked.
                    if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
                    {
                        _hlavni.ucStromIR1.treeView1.Nodes[0].Nodes[0].Checked = true;
                        _hlavni.ucStromIR1.treeView2.Nodes[0].Nodes[0].Checked = true;
                    }
                    else
                    {
                        foreach (TreeNode item in _hlavni.ucStromIR1.treeView1.Nodes[0].Nodes)
                        {
                            item.Checked = true;
                        }
                        foreach (TreeNode item in _hlavni.ucStromIR1.treeView2.Nodes[0].Nodes)
                        {
                            item.Checked = true;
                        }
                    }
                    _hlavni.ucStromIR1.FIRST = false;
                    System.Windows.Forms.MessageBox.Show(this, StringResource.GetString("strImportSucc"));
                }
                else if (dialogimport.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strImportPrer"));
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(this, StringResource.GetString("strImportNonSucc"));
            }
        }


        /// <summary>
        /// Identical to ImportXml() except that XC4 is passed on to the import wizard, choosing the
        /// XC4 import variant.
        /// </summary>
        public void ImportXml(bool XC4)
        {
            if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
            {
                if (AKTUALIZE_DB)
                {
                    if (System.Windows.Forms.MessageBox.Show(this, StringResource.GetString("strMBSave"), "Aspe", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        SaveAktual(_hlavni.ucStromIR1.ROK, _hlavni.ucStromIR1.INVESTOR, _hlavni.ucStromIR1.OBJEKT);
                    }
                }
            }
            try
            {
                WizardImport dialogimport = new WizardImport(_hlavni, XC4);
                dialogimport.ShowDialog();
                if (dialogimport.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    _hlavni._invRozpocet = modulSRControl.AktualniModulSR.VratInvRozpocet(_hlavni._kodVarianty);
                    AktualizujGridy(true);
                    _hlavni.ucStromIR1.FIRST = true;
                    _hlavni.ucStromIR1.LoadObjecty();
                    _hlavni.ucStromIR1.LoadInvestori();
                    _hlavni.ucStromIR1.LoadObdobi();
                    if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
                    {
                        _hlavni.ucStromIR1.treeView1.Nodes[0].Nodes[0].Checked = true;
                        _hlavni.ucStromIR1.treeView2.Nodes[0].Nodes[0].Checked = true;
                    }
                    else
                    {
                        foreach (TreeNode item in _hlavni.ucStromIR1.treeView1.Nodes[0].Nodes)
                        {
                            item.Checked = true;
                        }
                        foreach (TreeNode item in _hlavni.ucStromIR1.treeView2.Nodes[0].Nodes)
                        {
                            item.Checked = true;
                        }
                    }
                    _hlavni.ucStromIR1.FIRST = false;
                    System.Windows.Forms.MessageBox.Show(this, StringResource.GetString("strImportSucc"));
                }
                else if (dialogimport.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strImportPrer"));
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(this, StringResource.GetString("strImportNonSucc"));
            }
        }

        /// <summary>
        /// Offers to save pending changes on the first tab, then prints the action register.
        /// </summary>
        public void RegistrAkci()
        {
            if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
            {
                if (AKTUALIZE_DB)
                {
                    if (System.Windows.Forms.MessageBox.Show(this, StringResource.GetString("strMBSave"), "Aspe", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        SaveAktual(_hlavni.ucStromIR1.ROK, _hlavni.ucStromIR1.INVESTOR, _hlavni.ucStromIR1.OBJEKT);
                    }
                }
            }
            RegistrAkci eks = new RegistrAkci(_hlavni);
            eks.TiskniRegistrAkci();
        }

       
        /// <summary>
        /// Offers to save pending changes on the first tab, then exports the balance to Excel.
        /// </summary>
        public void Bilance()
        {
            if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
            {
                if (AKTUALIZE_DB)
                {
                    if (System.Windows.Forms.MessageBox.Show(this, StringResource.GetString("strMBSave"), "Aspe", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        SaveAktual(_hlavni.ucStromIR1.ROK, _hlavni.ucStromIR1.INVESTOR, _hlavni.ucStromIR1.OBJEKT);
                    }
                }
            }
            ExportBilanceDoExcel eks = new ExportBilanceDoExcel(_hlavni);
            eks.TiskniBilanci();
        }

        /// <summary>
        /// Asks for export options first; Cancel ends the method with no export.
        /// </summary>
        public void ExportExcel()
        {
            using (checkboxtisice dd = new checkboxtisice())
            {
                dd.ShowDialog();
                if (dd.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                // The checkbox state, path and filter chosen in the dialog are passed straight to
                // the export; the dialog is disposed only after the export finishes.
                ExportExcel eks = new ExportExcel(_hlavni, dd.checkBox1.Checked, dd.Path, dd.Filtr);
                eks.TiskniExportExcel();
            }
        }

        /// <summary>
        /// events - button na toolbar - importskl
        /// </summary>
        public void ImportKL()
        {
            if (_hlavni.ucStromIR1.treeView3.Nodes[0].Nodes.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNoObject"));
                return;
            }

            // pom collects the distinct stage codes (k_etapa) that have a future owner without an
            // investor and also no investor row with a set k_investor.
            ArrayList pom = new ArrayList();
            DataSet notExist = new DataSet();
            DataTable dtNotExist = new DataTable();
            dtNotExist.Columns.Add("znacka", typeof(String));
            dtNotExist.Columns.Add("nazev", typeof(String));
            // Future-owner rows with a null k_investor are the candidates; when there are none,
            // notExist stays an empty DataSet with no tables.
            DataRow[] dr = modulSRControl.AktualniModulSR.VratBudouciMajitelePodleObjektuVarianty(_hlavni._kodVarianty).Tables[0].Select("k_investor is null");
            if (dr.Length > 0)
            {
                DataSet _invFull = modulSRControl.AktualniModulSR.VratInvestoryPodleObjektuVarianty(_hlavni._kodVarianty);
                foreach (DataRow item in dr)
                {
                    // A stage counts as missing only when no row with the same k_etapa and a
                    // non-null k_investor exists in the full investor list; Contains keeps each
                    // code once.
                    if (_invFull.Tables[0].Select("k_etapa = " + item["k_etapa"] + " and k_investor is not null").Length == 0)
                    {
                        if (!pom.Contains(item["k_etapa"]))
                        {
                            pom.Add(item["k_etapa"]);
                        }
                    }
                }
                if (pom.Count > 0)
                {
                    // For each missing stage the object with the matching kod supplies znacka and
                    // nazev for the table shown by the wizard.
                    DataSet _objFull = modulSRControl.AktualniModulSR.VratObjektyVarianty(_hlavni._kodVarianty);
                    for (int i = 0; i < pom.Count; i++)
                    {
                        DataRow rowData = dtNotExist.NewRow();
                        rowData["znacka"] = _objFull.Tables[0].Select("kod = " + pom[i])[0]["znacka"];
                        rowData["nazev"] = _objFull.Tables[0].Select("kod = " + pom[i])[0]["nazev"]; ;
                        dtNotExist.Rows.Add(rowData);
                    }
                    notExist.Tables.Add(dtNotExist);
                }
                else
                {
                    // Candidates exist but every stage already has an investor, so the wizard
                    // receives null rather than an empty table.
                    notExist = null;
                }
            }

            // WizardKL thus receives null, an empty DataSet, or a DataSet with one table of stages
            // lacking an investor.
            using (WizardKL dialogskl = new WizardKL(_hlavni, notExist))
            {
                // Before the wizard opens, the checked investors (by Tag) and checked years (by
                // the node text parsed as an int) are recorded in selNode1 and selNode2.
                _hlavni.ucStromIR1.selNode1 = new ArrayList();
                _hlavni.ucStromIR1.selNode2 = new ArrayList();
                foreach (TreeNode item in _hlavni.ucStromIR1.treeView1.Nodes[0].Nodes)
                {
                    if (item.Checked)
                    {
                        _hlavni.ucStromIR1.selNode1.Add(Convert.ToInt32(item.Tag));
                    }
                }
                foreach (TreeNode item in _hlavni.ucStromIR1.treeView2.Nodes[0].Nodes)
                {
                    if (item.Checked)
                    {
                        _hlavni.ucStromIR1.selNode2.Add(Convert.ToInt32(item.Text.ToString().Trim()));
                    }
                }
                dialogskl.ShowDialog();
                if (dialogskl.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // UILOAD is true for the whole reload and is cleared just before the data is
                    // loaded into the grid.
                    _hlavni.UILOAD = true;
                    _hlavni.ucStromIR1.LoadInvestori();
                    _hlavni.ucStromIR1.LoadObdobi();
                    DataSet rozpocet;
                    // On the first tab the budget is loaded for just the current INVESTOR and ROK;
                    // on the other tab every investor and year is checked and loaded.
                    if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
                    {
                        // vnitrni is true only while check boxes are set from code, then reset.
                        _hlavni.ucStromIR1.vnitrni = true;
                        foreach (TreeNode item in _hlavni.ucStromIR1.treeView1.Nodes[0].Nodes)
                        {
                            if (Convert.ToInt32(item.Tag) == _hlavni.ucStromIR1.INVESTOR)
                            {
                                item.Checked = true;
                            }
                        }
                        foreach (TreeNode item in _hlavni.ucStromIR1.treeView2.Nodes[0].Nodes)
                        {
                            if (Convert.ToInt32(item.Text.ToString().Trim()) == _hlavni.ucStromIR1.ROK)
                            {
                                item.Checked = true;
                            }
                        }
                        _hlavni.ucStromIR1.vnitrni = false;
                        ArrayList el1 = new ArrayList();
                        el1.Add(_hlavni.ucStromIR1.INVESTOR);
                        ArrayList el2 = new ArrayList();
                        el2.Add(_hlavni.ucStromIR1.ROK);

                        // Single-element lists carry the current investor and year; the last
                        // argument is true on this path and false on the other one.
                        rozpocet = modulSRControl.AktualniModulSR.VratDataRozpoctuProNovuTabulku(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], el1, el2, _hlavni.ucStromIR1.OBJEKT, true);
                    }
                    else
                    {
                        _hlavni.ucStromIR1.vnitrni = true;
                        // The selection lists are rebuilt so they hold every node, matching the
                        // check boxes set in the same loops.
                        _hlavni.ucStromIR1.selNode1 = new ArrayList();
                        _hlavni.ucStromIR1.selNode2 = new ArrayList();
                        foreach (TreeNode item in _hlavni.ucStromIR1.treeView1.Nodes[0].Nodes)
                        {
                            item.Checked = true;
                            _hlavni.ucStromIR1.selNode1.Add(Convert.ToInt32(item.Tag));
                        }
                        foreach (TreeNode item in _hlavni.ucStromIR1.treeView2.Nodes[0].Nodes)
                        {
                            item.Checked = true;
                            _hlavni.ucStromIR1.selNode2.Add(Convert.ToInt32(item.Text.ToString().Trim()));
                        }
                        _hlavni.ucStromIR1.vnitrni = false;
                        rozpocet = modulSRControl.AktualniModulSR.VratDataRozpoctuProNovuTabulku(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], _hlavni.ucStromIR1.selNode1, _hlavni.ucStromIR1.selNode2, _hlavni.ucStromIR1.OBJEKT, false);
                    }
                    _hlavni.UILOAD = false;
                    // The loaded budget data goes into NactiDataSR after UILOAD has been reset.
                    NactiDataSR(rozpocet);
                }
            }
        } 
        #endregion

        #region Edit vzorce
        private void textBox1_Enter(object sender, EventArgs e)
        {
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any change of the text box foreground color sets the ForeColor of the whole control to
        /// black.
        /// </summary>
        private void textBox1_ForeColorChanged(object sender, EventArgs e)
        {
            this.ForeColor = Color.Black;
        }


        /// <summary>
        /// clientovska validace data v gridu - upravena verze pro vzorce
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="novyText"></param>
        /// <param name="opravenyText"></param>
        /// <returns></returns>
        public Boolean AfterEdit(int row, int col, string novyText, out string opravenyText)
        {
            // Returns false when the formula column text changed and true otherwise; opravenyText
            // gets the corrected formula for format "0-" rows and the new text unchanged in every
            // other case.
            string novyT = novyText;
            bool bRes = true;
            // puvodniString is the cell text recorded when editing began in c1FlexGrid2_StartEdit;
            // unchanged text skips all processing.
            if (novyText != puvodniString)
            {
                if (col == c1FlexGrid2.Cols["vzorec"].Index)
                {
                    Hashtable dataTableVzorec = null;
                    bRes = false;
                    // For rows with format "0-", the editor corrects the formula and updates its
                    // coefficient table, and the corrected text becomes the result.
                    if ((((DataRow)c1FlexGrid2.Rows[row].UserData)["format"]).ToString().Trim() == "0-")
                    {
                        novyT = _myEditor.ProvedKorekciVzorceAUpdateKoefTabulky(out dataTableVzorec);
                        // The coefficients are parsed from the text as typed: pole[0] holds the
                        // formula string and pole[1] the coefficient DataTable, both stored under
                        // the row's kod.
                        ArrayList pole = Vzorec.VytvorKoeficientyZVzorce(novyText);
                        Vzorec.AktualizujHashtableVzorcu((int)((DataRow)c1FlexGrid2.Rows[row].UserData)["kod"], (string)pole[0], (DataTable)pole[1]);
                    }
                    else
                    {
                        ArrayList pole = Vzorec.VytvorKoeficientyZVzorce(novyText);
                        Vzorec.AktualizujHashtableVzorcu((int)((DataRow)c1FlexGrid2.Rows[row].UserData)["kod"], (string)pole[0], (DataTable)pole[1]);
                    }
                }
            }
            opravenyText = novyT;
            // AKTUALIZE_VZ is raised on every call, even when the text did not change.
            AKTUALIZE_VZ = true;
            return bRes;
        }

        /// <summary>
        /// validace dat v gridu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1FlexGrid2_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            // Only the formula column is validated here; other columns pass through untouched.
            if (e.Col == c1FlexGrid2.Cols["vzorec"].Index)
            {
                e.Cancel = true;
                string novyT;
                // Since AfterEdit returns true for unchanged text, an unchanged edit is cancelled,
                // while a changed one goes ahead and the cell gets the corrected text.
                e.Cancel = AfterEdit(e.Row, e.Col, c1FlexGrid2[e.Row, e.Col].ToString(), out novyT);
                if (!e.Cancel)
                {
                    c1FlexGrid2[e.Row, e.Col] = novyT;
                }
            }
        }

        /// <summary>
        /// Reloads the stored coefficients of every formula row and rewrites the displayed
        /// formulas; nothing happens when polozkyDS is null or has no tables.
        /// </summary>
        public void NactiNoveVzorce(int var, int sr, int obj)
        {
            if (polozkyDS != null && polozkyDS.Tables.Count > 0)
            {
                // An obj below 1 loads the variant-level coefficients; a positive obj uses the
                // overload that also takes the object.
                if (obj < 1)
                {
                    // Only structure rows with typ_vypoctu = 0 and typ_psr = 0 are treated as
                    // formula rows.
                    DataRow[] jen_vzorce = dsStruktura.Tables[0].Select("typ_vypoctu = 0 and typ_psr = 0");
                    foreach (DataRow row in jen_vzorce)
                    {
                        DataSet ds_vzorec = modulSRControl.AktualniModulSR.VratKoeficienty_pro_polozku(var, (int)row["kod"]);
                        // The hashtable keeps the raw formula with its coefficient table, while
                        // the grid gets the text with the values substituted.
                        Vzorec.AktualizujHashtableVzorcu((int)row["kod"], row["vzorec"].ToString(), ds_vzorec.Tables[0]);
                        string vzorec = Vzorec.DosadKoeficientyDoVzorce(row["vzorec"].ToString(), ds_vzorec.Tables[0]);
                        int key = FindKey(row["znacka"].ToString().Trim());
                        // The row found by znacka is written only when key is above 0 and below
                        // the row count, so row 0 and keys not found in the grid are skipped.
                        if (key > 0 && key < c1FlexGrid2.Rows.Count)
                        {
                            c1FlexGrid2.SetData(key, "vzorec", vzorec);
                        }
                    }
                }
                else
                {
                    DataRow[] jen_vzorce = dsStruktura.Tables[0].Select("typ_vypoctu = 0 and typ_psr = 0");
                    foreach (DataRow row in jen_vzorce)
                    {
                        DataSet ds_vzorec = modulSRControl.AktualniModulSR.VratKoeficienty_pro_polozku(var, obj, (int)row["kod"]);
                        Vzorec.AktualizujHashtableVzorcu((int)row["kod"], row["vzorec"].ToString(), ds_vzorec.Tables[0]);
                        string vzorec = Vzorec.DosadKoeficientyDoVzorce(row["vzorec"].ToString(), ds_vzorec.Tables[0]);
                        int key = FindKey(row["znacka"].ToString().Trim());
                        if (key > 0 && key < c1FlexGrid2.Rows.Count)
                        {
                            c1FlexGrid2.SetData(key, "vzorec", vzorec);
                        }
                    }
                }
                // The grid now matches the stored formulas, so the change flag is cleared.
                AKTUALIZE_VZ = false;
            }
        }

        /// <summary>
        /// zacatek editace - exapndovani zobrazeni - hledani koeficientu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1FlexGrid2_StartEdit(object sender, RowColEventArgs e)
        {
            if (e.Col == c1FlexGrid2.Cols["vzorec"].Index)
            {
                e.Cancel = false;
                // Only formula column edits are handled here: the grid's built-in editor is
                // replaced by one of the two custom editors.
                DataRow rowData = (DataRow)c1FlexGrid2.Rows[e.Row].UserData;
                // The starting text is kept for AfterEdit, which compares it with the edited text.
                puvodniString = Convert.ToString(c1FlexGrid2.GetData(e.Row, e.Col));

                // Rows with format "0+" or "0D" are edited as plain left-aligned text with the
                // cell's current value.
                if ((((DataRow)c1FlexGrid2.Rows[e.Row].UserData)["format"]).ToString().Trim() == "0+" || (((DataRow)c1FlexGrid2.Rows[e.Row].UserData)["format"]).ToString().Trim() == "0D")
                {
                    _myCleanEditor.TextAlign = HorizontalAlignment.Left;
                    _myCleanEditor.Reinit(puvodniString);
                    _myCleanEditor.StartEditing(e.Row, e.Col);
                }
                else
                {
                    // Other rows open the formula editor with the raw formula from the row data
                    // and a hashtable of its coefficients looked up by the row's kod.
                    _myEditor.Reinit(Convert.ToString(rowData["vzorec"]), Vzorec.PripravHashTabkeKoef(Vzorec.VratKoeficienty_c_sr_koef((int)rowData["kod"])));
                    _myEditor.StartEditing(e.Row, e.Col);
                }
                // Cancelling the start suppresses the grid's own editor, so only the custom editor
                // that was just started is shown.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1FlexGrid2_AfterScroll(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            // Visible editors are moved after a scroll so they stay over the cell being edited.
            if (_myEditor.Visible)
            {
                _myEditor.UpdatePosition();
            }
            if (_myCleanEditor.Visible)
            {
                _myCleanEditor.UpdatePosition();
            }
        }
        /// <summary>
        /// events - pokud gridcontrol Zadavani zobrazi EDITOR na vzorce
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1FlexGrid2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys typed while the formula editor is visible are passed to it via SetPendingKey.
            if (_myEditor.Visible)
                _myEditor.SetPendingKey(e.KeyChar);
        }

        /// <summary>
        /// click event - zakanchuji edit boolean hodnoty ve flexgridu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1FlexGrid2_Click(object sender, EventArgs e)
        {
            // The ZF toggle only works when ModulASPESpravce.TELDAREL is set. Otherwise a click does
            // nothing.
            if (ModulASPESpravce.TELDAREL)
            {
                // Only a click in the ZF column toggles the flag; the ZF cell value is cleared so
                // the cell shows just the image.
                if (c1FlexGrid2.Col == c1FlexGrid2.Cols["ZF"].Index)
                {
                    AKTUALIZACE_FZ = true;
                    c1FlexGrid2[c1FlexGrid2.Row, c1FlexGrid2.Cols["ZF"].Index] = DBNull.Value;
                    // The state is kept in hodnotaZF: 0 becomes 1 with image 1, 1 becomes 0 with
                    // image 0, and 2 becomes 1 with image 1.
                    if (c1FlexGrid2[c1FlexGrid2.Row, c1FlexGrid2.Cols["hodnotaZF"].Index] is int)
                    {
                        if ((int)c1FlexGrid2[c1FlexGrid2.Row, c1FlexGrid2.Cols["hodnotaZF"].Index] == 0)
                        {
                            c1FlexGrid2.SetCellImage(c1FlexGrid2.Row, c1FlexGrid2.Col, imgList.Images[1]);
                            c1FlexGrid2[c1FlexGrid2.Row, c1FlexGrid2.Cols["hodnotaZF"].Index] = 1;
                        }
                        else if ((int)c1FlexGrid2[c1FlexGrid2.Row, c1FlexGrid2.Cols["hodnotaZF"].Index] == 1)
                        {
                            c1FlexGrid2.SetCellImage(c1FlexGrid2.Row, c1FlexGrid2.Col, imgList.Images[0]);
                            c1FlexGrid2[c1FlexGrid2.Row, c1FlexGrid2.Cols["hodnotaZF"].Index] = 0;
                        }
                        else if ((int)c1FlexGrid2[c1FlexGrid2.Row, c1FlexGrid2.Cols["hodnotaZF"].Index] == 2)
                        {
                            c1FlexGrid2.SetCellImage(c1FlexGrid2.Row, c1FlexGrid2.Col, imgList.Images[1]);
                            c1FlexGrid2[c1FlexGrid2.Row, c1FlexGrid2.Cols["hodnotaZF"].Index] = 1;
                        }
                        // Any other int value leaves the state and image unchanged, but the row is
                        // still marked as edited and written.
                        CoByloEditovano = 3; // zprava pro uc1 ze zaznam byl zmenen - 3 = soucasny sloupec
                        // Nothing is written when hodnotaZF does not hold an int, for example
                        // DBNull.
                        ZapisRadek(c1FlexGrid2.Row, c1FlexGrid2.Col);
                    }
                }
            }
        }
        #endregion
        
    }
}
