/*
 * Configures the Excel export dialog for the chosen export kind, and builds and maintains a
 * check-box tree of the variant's objects. Picking an entry in comboBox1 refills the output-type
 * list, then shows, hides, relabels and moves the option controls. It then clears the tree and
 * rebuilds it from ds_struk_obj, which nactiObjekty loads from the database. treeView1_AfterCheck
 * and the buttonVse, buttonNic and buttonInverze handlers share the _afterCheckBloked flag, so
 * their own nested Checked assignments do not run the propagation again. Each AfterCheck event
 * rebuilds kodyObjektu and enables or disables checkBox6 from its count.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;
using AspeServer.Interface;
using AspeClient.DatoveZakladny;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.MT;

namespace AspeClient.Rozpocet.in_ex
{
    public partial class frmExpExcel : Tools.AspeBaseForm
    {
        #region EvHand Buttony Stromy

        #region ComboBox1

        /// <summary>
        /// Switches the dialog to the export kind at comboBox1.SelectedIndex. Indices 0 to 6 each
        /// have a branch, and 4 and 5 share one. The branches for indices 0 to 6 all refill cbTyp
        /// and select its first entry, so the output type never keeps a value from the previous
        /// kind. The tree is rebuilt afterwards because vytvorStrom's layout depends on the
        /// selected index. Index -1 matches no case and only rebuilds the tree.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = comboBox1.SelectedIndex;
            switch (i)
            {
                // Index 0 takes its items from ZakladniITEM and hides most options. It also clears
                // checkBox5, checkBox6, chBVcSoupisuObj and chBZatrObj, so a hidden box does not
                // stay checked from an earlier kind.
                case 0:
                    #region Zakázky
                    cbTyp.Items.Clear();
                    foreach (string s in ZakladniITEM)
                        cbTyp.Items.Add(s);
                    cbTyp.SelectedIndex = 0;

                    panel2.Visible = true;
                    label1.Text = StringResource.GetString("strExportExcelFile");

                    checkBox1.Visible = true;
                    checkBox3.Visible = true;
                    checkBox2.Text = StringResource.GetString("strVcetneSpec");
                    checkBox1.Text = StringResource.GetString("strVcetneCerpani");
                    checkBox3.Text = StringResource.GetString("strUPolozekObjk");
                    checkBox4.Text = "Včetně poznámky (kalkulant)";
                    chbParametryObjektu.Text = StringResource.GetString("strTELDARELParamObj");
                    checkBox4.Enabled = true;
                    checkBox5.Visible = false;
                    checkBox6.Visible = false;
                    textBox2.Visible = false;
                    label4.Visible = false;
                    checkBox5.Checked = false;
                    checkBox6.Checked = false;
                    checkBoxVMene.Visible = false;
                    chBVcSoupisuObj.Checked = false;
                    chBVcSoupisuObj.Visible = false;
                    chBVykazVymer.Visible = false;
                    chBCenSoustava.Visible = false;
                    chBTechnSpecif.Visible = false;
                    chBezGrafEf.Visible = false;
                    chBZatrObj.Checked = false;
                    chBZatrObj.Visible = false;
                    cBZatridObj.Visible = false;
                    asPanel_Zhotovitel_v_zahlavi.Visible = false;
                    chBHmotnostSute.Visible = false;
                    chBVsechnyUrovneObj.Visible = false;
                    gbFormatovani.Visible = false;
                    panel3.Visible = false;

                    // With TELDAREL on, object parameters are both shown and checked by default.
                    // Otherwise they are hidden and cleared, so no hidden value is carried into
                    // the export.
                    if (ModulASPESpravce.TELDAREL)
                    {
                        chbParametryObjektu.Visible = chbParametryObjektu.Checked = true;
                    }
                    else
                    {
                        chbParametryObjektu.Visible = chbParametryObjektu.Checked = false;
                    }
                    #endregion
                    break;
                // Index 1 uses the SSZITEM list and shows the formatting group and panel3. It
                // moves label4, textBox2 and checkBox5 back to the positions it shares with index
                // 2, because indices 3 to 5 move them elsewhere.
                case 1:
                    #region Výkaz výměr
                    cbTyp.Items.Clear();
                    foreach (string s in SSZITEM)
                        cbTyp.Items.Add(s);
                    cbTyp.SelectedIndex = 0;

                    panel2.Visible = true;
                    label1.Text = StringResource.GetString("strExportExcelFile");

                    checkBox1.Visible = true;
                    checkBox2.Text = StringResource.GetString("strSetrid");
                    checkBox1.Text = StringResource.GetString("strBezCen");
                    chbParametryObjektu.Text = StringResource.GetString("strTELDARELParamObj");

                    label4.Location = new System.Drawing.Point(318, 109);
                    textBox2.Location = new System.Drawing.Point(359, 105);
                    checkBox5.Location = new System.Drawing.Point(88, 87);

                    checkBox3.Visible = false;
                    checkBox4.Enabled = true;
                    checkBox5.Visible = true;
                    checkBox6.Visible = true;
                    textBox2.Visible = true;
                    label4.Visible = true;
                    checkBoxVMene.Visible = true;
                    chBVcSoupisuObj.Checked = false;
                    chBVcSoupisuObj.Visible = true;
                    // chBVcSoupisuObj is usable only while checkBox6 is checked. It is unchecked
                    // just above, so the disabled state cannot hide a leftover tick.
                    chBVcSoupisuObj.Enabled = checkBox6.Checked;
                    checkBox4.Text = StringResource.GetString("strVcetneRekapObj");
                    chBVykazVymer.Visible = false;
                    chBCenSoustava.Visible = false;
                    chBTechnSpecif.Visible = false;
                    chBezGrafEf.Visible = true;
                    chBZatrObj.Checked = false;
                    chBZatrObj.Visible = false;
                    cBZatridObj.Visible = false;
                    asPanel_Zhotovitel_v_zahlavi.Visible = false;
                    chBHmotnostSute.Visible = false;
                    chBVsechnyUrovneObj.Visible = false;
                    gbFormatovani.Visible = true;
                    panel3.Visible = true;

                    if (ModulASPESpravce.TELDAREL)
                    {
                        chbParametryObjektu.Visible = chbParametryObjektu.Checked = true;
                    }
                    else
                    {
                        chbParametryObjektu.Visible = chbParametryObjektu.Checked = false;
                    }
                    #endregion
                    break;
                // Index 2 shows the widest set of options, including the pair chBZatrObj and
                // cBZatridObj. The combo starts on its first entry and disabled.
                case 2:
                    #region Soupis prací a dodávek
                    cbTyp.Items.Clear();
                    foreach (string s in ZakladniITEM)
                        cbTyp.Items.Add(s);
                    cbTyp.SelectedIndex = 0;

                    panel2.Visible = true;
                    label1.Text = StringResource.GetString("strExportExcelFile");

                    checkBox1.Visible = true;
                    checkBox2.Text = StringResource.GetString("strSetrid");
                    checkBox1.Text = StringResource.GetString("strBezCen");
                    checkBox4.Text = "Včetně závěrečné rekapitulace";

                    chbParametryObjektu.Text = StringResource.GetString("strTELDARELParamObj");

                    label4.Location = new System.Drawing.Point(318, 109);
                    textBox2.Location = new System.Drawing.Point(359, 105);
                    checkBox5.Location = new System.Drawing.Point(88, 87);

                    // These rows sit lower than in indices 3 to 5, which place chBZatrObj at y 66
                    // and cBZatridObj at y 64.
                    chBZatrObj.Location = new System.Drawing.Point(324, 129);
                    cBZatridObj.Location = new System.Drawing.Point(422, 127);

                    checkBox3.Visible = false;
                    checkBox4.Enabled = true;
                    checkBox5.Visible = true;
                    checkBox6.Visible = true;
                    textBox2.Visible = true;
                    label4.Visible = true;
                    checkBoxVMene.Visible = true;
                    chBVcSoupisuObj.Visible = true;
                    checkBox4.Text = StringResource.GetString("strVcetneZavRekap");
                    chBVcSoupisuObj.Enabled = checkBox6.Checked;
                    chBVykazVymer.Visible = true;
                    chBCenSoustava.Visible = true;
                    chBTechnSpecif.Visible = true;
                    chBezGrafEf.Visible = false;
                    chBZatrObj.Visible = true;
                    cBZatridObj.Visible = true;
                    cBZatridObj.SelectedIndex = 0;
                    cBZatridObj.Enabled = false;
                    asPanel_Zhotovitel_v_zahlavi.Visible = true;
                    chBHmotnostSute.Visible = true;
                    chBVsechnyUrovneObj.Visible = false;

                    // The header option's caption depends on the company type from RoleFirmy: one
                    // text for TYP_FIRMY.Firma and the other for every other type. Indices 3 to 6
                    // repeat the same choice.
                    if(RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.Firma)
                        asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strExpExcFirmaVZahlavi");
                    else
                        asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strExpExcZhotovitelVZahlavi");

                    if (ModulASPESpravce.TELDAREL)
                    {
                        chbParametryObjektu.Visible = chbParametryObjektu.Checked = true;
                    }
                    else
                    {
                        chbParametryObjektu.Visible = chbParametryObjektu.Checked = false;
                    }
                    gbFormatovani.Visible = false;
                    panel3.Visible = false;
                    #endregion
                    break;
                // Index 3 offers Excel only. It reuses chbParametryObjektu with the strBezTechSpec
                // caption and shows it whether or not TELDAREL is set.
                case 3:
                    #region Oceněný soupis prací a dodávek
                    cbTyp.Items.Clear();
                    cbTyp.Items.Add("Excel");
                    cbTyp.SelectedIndex = 0;

                    panel2.Visible = true;
                    label1.Text = StringResource.GetString("strExportExcelFile");

                    checkBox1.Visible = true;
                    checkBox2.Text = StringResource.GetString("strSetrid");
                    checkBox1.Text = StringResource.GetString("strBezCen");
                    checkBox4.Text = StringResource.GetString("strVcetneSoupisuObj");
                    checkBox4.Enabled = true;
                    checkBox3.Text = StringResource.GetString("strBezVV");
                    checkBox3.Visible = true;
                    checkBox5.Visible = true;
                    chbParametryObjektu.Text = StringResource.GetString("strBezTechSpec");
                    chbParametryObjektu.Visible = true;
                    chBZatrObj.Checked = false;
                    chBZatrObj.Visible = true;
                    cBZatridObj.Visible = true;

                    label4.Visible = true;
                    // Fewer options are visible here, so the rows are packed upward:
                    // chBVsechnyUrovneObj at y 45, checkBox5 at 66, and label4 and textBox2 at
                    // about 87.
                    label4.Location = new System.Drawing.Point(88, 89);
                    textBox2.Visible = true;
                    chBVsechnyUrovneObj.Visible = true;
                    textBox2.Location = new System.Drawing.Point(129, 87);
                    chBVsechnyUrovneObj.Location = new System.Drawing.Point(88, 45);
                    checkBox5.Location = new System.Drawing.Point(88, 66);
                    chBZatrObj.Location = new System.Drawing.Point(324, 66);
                    cBZatridObj.Location = new System.Drawing.Point(422, 64);
                    // chBZatrObj was unchecked a few lines above, so cBZatridObj always starts
                    // disabled in this branch.
                    cBZatridObj.Enabled = chBZatrObj.Checked;
                    // chBVsechnyUrovneObj is enabled only if checkBox4 is already checked when the
                    // kind changes.
                    if (this.checkBox4.Checked)
                        chBVsechnyUrovneObj.Enabled = true;
                    else
                        chBVsechnyUrovneObj.Enabled = false;
                    textBox2.Margin = new Padding(10, 10, 10, 10);
                    this.checkBox6.Visible = false;
                    this.checkBox6.Checked = false;
                    checkBoxVMene.Visible = false;
                    chBVcSoupisuObj.Checked = false;
                    chBVcSoupisuObj.Visible = false;
                    chBVykazVymer.Visible = false;
                    chBCenSoustava.Visible = true;
                    chBTechnSpecif.Visible = false;
                    chBezGrafEf.Visible = false;
                    chBHmotnostSute.Visible = false;
                    asPanel_Zhotovitel_v_zahlavi.Visible = true;

                    if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.Firma)
                        asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strExpExcFirmaVZahlavi");
                    else
                        asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strExpExcZhotovitelVZahlavi");
                    gbFormatovani.Visible = false;
                    panel3.Visible = false;
                    #endregion
                    break;
                // Indices 4 and 5 get identical settings. Only Excel is offered, and the price,
                // parameter and classification options are hidden and unchecked. checkBox5 moves
                // to y 45 and label4 and textBox2 to about 66.
                case 4:
                case 5:
                    #region Soupis prací a dodávek
                    cbTyp.Items.Clear();
                    cbTyp.Items.Add("Excel");
                    cbTyp.SelectedIndex = 0;

                    panel2.Visible = true;
                    label1.Text = StringResource.GetString("strExportExcelFile");
                    checkBox2.Text = StringResource.GetString("strSetrid");
                    checkBox1.Visible = false; checkBox1.Checked = false;
                    checkBox4.Text = StringResource.GetString("strVcetneSoupisuObj");
                    checkBox4.Enabled = true;
                    checkBox3.Visible = false; checkBox3.Checked = false;
                    checkBox5.Visible = true; checkBox5.Checked = false;
                    chbParametryObjektu.Visible = false; chbParametryObjektu.Checked = false;
                    chBZatrObj.Checked = false;
                    chBZatrObj.Visible = false;
                    cBZatridObj.Visible = false;

                    label4.Visible = true;
                    label4.Location = new System.Drawing.Point(88, 68);
                    textBox2.Visible = true;
                    textBox2.Location = new System.Drawing.Point(129, 66);
                    checkBox5.Location = new System.Drawing.Point(88, 45);
                    chBZatrObj.Location = new System.Drawing.Point(324, 66);
                    cBZatridObj.Location = new System.Drawing.Point(422, 64);
                    cBZatridObj.Enabled = chBZatrObj.Checked;

                    this.checkBox6.Visible = false;
                    this.checkBox6.Checked = false;
                    checkBoxVMene.Visible = false;
                    chBVcSoupisuObj.Checked = false;
                    chBVcSoupisuObj.Visible = false;
                    chBVykazVymer.Visible = false;
                    chBCenSoustava.Visible = false;
                    chBTechnSpecif.Visible = false;
                    chBezGrafEf.Visible = false;
                    chBHmotnostSute.Visible = false;
                    chBVsechnyUrovneObj.Visible = false;
                    asPanel_Zhotovitel_v_zahlavi.Visible = true;

                    if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.Firma)
                        asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strExpExcFirmaVZahlavi");
                    else
                        asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strExpExcZhotovitelVZahlavi");
                    gbFormatovani.Visible = false;
                    panel3.Visible = false;
                    #endregion
                    break;
                // Index 6 exports into a directory rather than a single file. panel2 and panel3
                // are hidden, and the option boxes inside them keep whatever state the previous
                // kind left.
                case 6:
                    #region Rozpočtová energetická bilance
                    cbTyp.Items.Clear();
                    cbTyp.Items.Add("Excel");
                    cbTyp.SelectedIndex = 0;

                    // A path already entered is cut down to its directory part, for example
                    // C:\Exports\rozpocet.xlsx becomes C:\Exports. An empty box is left as it is.
                    if (ucAutoLookUpTextBox2.likeTextBox.Text != "")
                        ucAutoLookUpTextBox2.likeTextBox.Text = System.IO.Path.GetDirectoryName(ucAutoLookUpTextBox2.likeTextBox.Text);

                    label1.Text = StringResource.GetString("strExportExcelDirectory");

                    panel2.Visible = false;
                    panel3.Visible = false;

                    asPanel_Zhotovitel_v_zahlavi.Visible = true;

                    if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.Firma)
                        asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strExpExcFirmaVZahlavi");
                    else
                        asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strExpExcZhotovitelVZahlavi");
                    #endregion
                    break;
            }

            // The tree is rebuilt on every switch. kodyObjektu is replaced by an empty list, so
            // codes collected under the previous layout are dropped.
            treeView1.Nodes.Clear();
            kodyObjektu = new System.Collections.ArrayList();
            // Builds from the data set last loaded into ds_struk_obj, starting from the variant's
            // root code as the parent.
            vytvorStrom(null, ds_struk_obj, varianta.KodRStrom);

            // The first root node is selected when the tree has any. If the variant has no
            // objects, the selection stays empty.
            if (treeView1.Nodes.Count > 0)
                treeView1.SelectedNode = treeView1.Nodes[0]; //přidáme odkrytí nodu při otevření formuláře
        }
        #endregion

        /// <summary>
        /// Loads the variant's objects into ds_struk_obj and rebuilds the tree from them.
        /// </summary>
        private void nactiObjekty()
        {
            // The join adds znacka and nazev from r_etapy_var to the rows from dbo.uf_Nasledniky
            // for the variant's root code. The k_predch and kod columns that vytvorStrom filters
            // and recurses on come from st.*.
            string sql = String.Format("select st.*, r_etapy_var.znacka, r_etapy_var.nazev from r_etapy_var inner join dbo.uf_Nasledniky({0},12) st on (r_etapy_var.kod = st.k_vety) order by r_etapy_var.znacka", varianta.KodRStrom);
            // This result also serves later rebuilds in comboBox1_SelectedIndexChanged until
            // nactiObjekty runs again.
            ds_struk_obj = varianta.ProvedPrikazVracejiciData(sql);

            // The tree is cleared first, so a reload replaces the nodes instead of adding a second
            // copy.
            treeView1.Nodes.Clear();
            vytvorStrom(null, ds_struk_obj, varianta.KodRStrom);
        }

        /// <summary>
        /// Adds one node, under nodeParent or at the root when nodeParent is null, for each row
        /// whose k_predch equals kPredch. Each node shows znacka and nazev, keeps its DataRow in
        /// Tag, gets image 6 and starts checked. For every export kind except index 0 (and -1) the
        /// method recurses with the row's kod, so the whole hierarchy appears sorted by znacka.
        /// Index 0 gets only the first level, with no spaces around the dash.
        /// </summary>
        private void vytvorStrom(TreeNode nodeParent, DataSet ds, int kPredch)
        {
            if (comboBox1.SelectedIndex > 0)
            {
                TreeNodeCollection nodeCollection = treeView1.Nodes;

                if (nodeParent != null)
                    nodeCollection = nodeParent.Nodes;

                // Example: with kPredch 1, rows (kod 5, k_predch 1) and (kod 7, k_predch 5) give a
                // root node for 5 and, through the recursive call, a child node for 7 under it.
                foreach (DataRow row in ds.Tables[0].Select("k_predch = " + kPredch, "znacka ASC"))
                {
                    TreeNode nodeNew = nodeCollection.Add(String.Format("{0} - {1}", row["znacka"].ToString().Trim(), row["nazev"].ToString().Trim()));
                    // The whole DataRow goes into Tag, so kod and the other columns can be read
                    // back from any node.
                    nodeNew.Tag = row;

                    nodeNew.ImageIndex = 6;
                    nodeNew.SelectedImageIndex = 6;
                    // New nodes start checked, so every object is selected by default.
                    nodeNew.Checked = true;

                    // Recursion stops at rows that have no children. It needs the k_predch links
                    // to form a tree: a kod that appears among its own ancestors would recurse
                    // without end.
                    vytvorStrom(nodeNew, ds, (int)row["kod"]);
                }
            }
            else
            {
                TreeNodeCollection nodeCollection = treeView1.Nodes;

                if (nodeParent != null)
                    nodeCollection = nodeParent.Nodes;

                // This branch neither sorts nor recurses, so deeper objects are left out and
                // siblings keep the row order of the data set.
                foreach (DataRow row in ds.Tables[0].Select("k_predch = " + kPredch))
                {
                    TreeNode nodeNew = nodeCollection.Add(String.Format("{0}-{1}", row["znacka"].ToString().Trim(), row["nazev"].ToString().Trim()));
                    nodeNew.Tag = row;

                    nodeNew.ImageIndex = 6;
                    nodeNew.SelectedImageIndex = 6;
                    nodeNew.Checked = true;
                }
            }
            // Runs at every level of the recursion, so the whole tree is expanded when the
            // outermost call returns.
            treeView1.ExpandAll();
        }

        /// <summary>
        /// Keeps ancestors and descendants in line with a node the user checked or unchecked, then
        /// rebuilds kodyObjektu. Checking a node checks its whole subtree and every ancestor.
        /// Unchecking clears only the subtree and leaves the ancestors checked.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked below can raise this event again. While the flag is set, those
            // nested calls skip the propagation and only refresh the object list.
            if (!_afterCheckBloked)
            {
                #region změna chcek boxů vzhledem ke zvoleným podřízeným uzlům

                if (e.Node.Checked) //Začíná zaškrtáváním aktuálního uzlu
                {
                    _afterCheckBloked = true; //bude opět odblokováno na konci bloku

                    //rozbalíme uzly stromu
                    e.Node.ExpandAll();
                    // nejprve udělám kontrolu všech rodičů, jestli jsou zaškrtnuty a doplním jim, když chybějí
                    AddParentNodes(e.Node); //rekurzivně doplním rodiče
                    // Example: in A > B > C, checking B checks A through AddParentNodes and then
                    // checks C here.
                    CheckUncheckSubNodes(e.Node.Nodes, true); //rekurzivně zaškrtnu podřízené

                    _afterCheckBloked = false; //odblokování eventů
                }
                else //začíná odškrtáváním, to znamená, že musím zrekurzivně odškrtnout všechny podřízené uzly
                {
                    // Example: in A > B > C, unchecking B clears C, while A stays checked.
                    _afterCheckBloked = true;
                    CheckUncheckSubNodes(e.Node.Nodes, false); //rekurzivně odškrtnu podřízené

                    _afterCheckBloked = false; //odblokování eventů
                }

                #endregion
            }

            #region Vytvoření nového kodyObjektu a odblokování funkce tisku odkazu, případně odebrání možnosti tisku odkazu
            // This part is outside the flag check. It runs for every nested event raised by the
            // propagation and by the Vše, Nic and Inverze buttons.
            VytvorArrayListObjektuStromu();

            // With one object or none selected, kind 2 leaves checkBox6 as it is, while every
            // other kind clears and disables it.
            if(kodyObjektu.Count > 1) //pokud je více objektů, tisk je možný a checkbox se zpřístupní
            {
                this.checkBox6.Enabled = true;
            }
            else
            {
                if (this.comboBox1.SelectedIndex != 2)
                {
                    this.checkBox6.Checked = false;
                    this.checkBox6.Enabled = false;
                }
            }
            #endregion
        }

        /// <summary>
        /// Checks every node. The flag stays set for the whole loop, so AfterCheck only refreshes
        /// the object list and does not propagate.
        /// </summary>
        private void buttonVse_Click(object sender, EventArgs e)
        {
            _afterCheckBloked = true;
            foreach (TreeNode rootNode in treeView1.Nodes)
            {
                rootNode.Checked = true;
                CheckUncheckSubNodes(rootNode.Nodes, true); //rekurzivně zaškrtnu podřízené
            }
            _afterCheckBloked = false;
        }

        /// <summary>
        /// Unchecks every node. As in buttonVse_Click, propagation is suppressed while the loop
        /// runs.
        /// </summary>
        private void buttonNic_Click(object sender, EventArgs e)
        {
            _afterCheckBloked = true;
            foreach (TreeNode rootNode in treeView1.Nodes)
            {
                rootNode.Checked = false;
                CheckUncheckSubNodes(rootNode.Nodes, false); //rekurzivně odškrtnu podřízené
            }
            _afterCheckBloked = false;
        }

        /// <summary>
        /// Inverts each root node, then gives its whole subtree the root's new state, so nodes
        /// below a root are not inverted one by one. Example: a checked root with one unchecked
        /// child ends with both unchecked.
        /// </summary>
        private void buttonInverze_Click(object sender, EventArgs e)
        {
            _afterCheckBloked = true;
            foreach (TreeNode rootNode in treeView1.Nodes)
            {
                bool val = !rootNode.Checked;

                rootNode.Checked = val;
                CheckUncheckSubNodes(rootNode.Nodes, val); //rekurzivně nastavím podřízené
            }
            _afterCheckBloked = false;
        }

        #region Funkce
        /// <summary>
        /// Walks from the node's parent up to the tree root and checks each ancestor that is not
        /// yet checked. For a root node the loop does nothing.
        /// </summary>
        private void AddParentNodes(TreeNode tn)
        {
            for (TreeNode parentNode = tn.Parent; parentNode != null; parentNode = parentNode.Parent)
            {
                if (!parentNode.Checked)
                {
                    parentNode.Checked = true;
                }
            }
        }
        /// <summary>
        /// Gives the state val to each node in nodes and, depth first, to all their descendants.
        /// Only nodes whose state differs are assigned. The recursion still continues through
        /// unchanged nodes, so mismatched nodes further down are corrected too.
        /// </summary>
        private void CheckUncheckSubNodes(TreeNodeCollection nodes, bool val)
        {
            foreach (TreeNode tn in nodes)
            {
                if (tn.Checked != val)
                {
                    tn.Checked = val;
                }
                CheckUncheckSubNodes(tn.Nodes, val);
            }
        }
        #endregion

        #endregion
    }

}
