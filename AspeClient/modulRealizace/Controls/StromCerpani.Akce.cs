/*
 * Runs the actions that the tree's menu or toolbar requests through the SeznamAkciCerpani value
 * given to ProvedAkci, and holds the helpers for document links, new protocol nodes, moving
 * through the tree and filtering. Most actions open a modal dialog and then update the tree or the
 * main window _hlavni. The import-style actions first set tnSelect (for ZP8, XC4, TELDAREL and XDC
 * it is moved up to the enclosing ZP node), save a list of visible nodes in ViditelneUzly and set
 * bylProvedenImport after the dialog closes. Protocol nodes hold their type and database code in a
 * NODEDATA Tag, and most branches read that Tag to decide what to open. ZalozitZjiProPodUzel adds
 * an unsaved ZP node with code -1 that later code recognises by its flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ToolBarButton = AspeClient.Tools.ToolBarButton;
using System.Data;
using System.Resources;
using C1.Win.C1FlexGrid;
using System.Collections.Generic;
using AspeClient.modulAspe.Komponenty;
using AspeServer;
using AspeSdilene.Enums;
using AspeClient.Tools;

using System.Text;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using System.Diagnostics;
using System.Data.SqlClient;
using AspeServer.Interface;
using GemBox.Spreadsheet;
namespace AspeClient.modulRealizace.Controls {
    public partial class StromCerpani : AspeClient.Tools.AspeBaseControl, AspeClient.modulAspe.Komponenty.IntefaceProAktualizaciPoSkonceniSkrolu {

        /// <summary>
        /// Each action is a separate if on akce, and only the branch whose value equals akce does
        /// any work. Only the ProvedenePrace branch uses uzel; every other branch works from
        /// treeView1.SelectedNode or from _hlavni.
        /// </summary>
        public void ProvedAkci(System.Windows.Forms.TreeNode uzel, SeznamAkciCerpani akce) {
            if (akce == SeznamAkciCerpani.ProvedenePrace) {
                // Reads three date properties through _var, and only the first row of the first
                // table is used. If the DataSet is null or has no rows, nothing happens and no
                // message is shown. The three columns must hold values, because the DateTime casts
                // below throw on DBNull.
                DataSet dsDoKdy = _var.VratVlastnosti("dokonceni,dat_uzaverky,termin_cerpani");
                if (dsDoKdy != null && dsDoKdy.Tables.Count > 0 && dsDoKdy.Tables[0].Rows.Count > 0) {
                    DataRow dr = dsDoKdy.Tables[0].Rows[0];
                    // The dialog opens only when dokonceni is strictly later than dat_uzaverky and
                    // not earlier than termin_cerpani. For example, if dokonceni equals
                    // dat_uzaverky, the first test fails and the branch below shows
                    // strNejdeUzavrit1.
                    if ((DateTime)dr["dokonceni"] > (DateTime)dr["dat_uzaverky"] && (DateTime)dr["dokonceni"] >= (DateTime)dr["termin_cerpani"]) {
                        using (AspeClient.modulRealizace.Akce.Cerpani.frmAkceProvedenePrace frm = new AspeClient.modulRealizace.Akce.Cerpani.frmAkceProvedenePrace(_var)) {
                            frm.ShowDialog();
                            NODEDATA _Data06 = uzel.Tag as NODEDATA;
                            if (frm.BylSave) {
                                // All data in ucVar is reloaded only when the dialog reports a
                                // save, so closing it without saving leaves the view unchanged.
                                _hlavni.ucVar.RefreshVsechnaData();
                            }
                        }
                    } else {
                        // The dat_uzaverky test comes first, so when dokonceni fails both tests,
                        // the user sees only strNejdeUzavrit1.
                        if ((DateTime)dr["dokonceni"] <= (DateTime)dr["dat_uzaverky"])
                            System.Windows.Forms.MessageBox.Show(StringResource.VratString("strNejdeUzavrit1"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        else if ((DateTime)dr["dokonceni"] < (DateTime)dr["termin_cerpani"])
                            System.Windows.Forms.MessageBox.Show(StringResource.VratString("strNejdeUzavrit2"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        else
                            System.Windows.Forms.MessageBox.Show(StringResource.VratString("strNejdeUzavrit"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }
            if (akce == SeznamAkciCerpani.Export) {
                // The export dialog gets the variant and the module, and the tree is not touched
                // after it closes.
                using (modulRealizace.Controls.Export.frmExportZP frm = new AspeClient.modulRealizace.Controls.Export.frmExportZP(_var, _hlavni.modulRealizace)) {
                    frm.ShowDialog();

                }
            }
            if (akce == SeznamAkciCerpani.Import) {
                using (modulRealizace.Controls.Export.frmImportZP frm = new AspeClient.modulRealizace.Controls.Export.frmImportZP(_hlavni, _hlavni.modulRealizace)) {
                    frm.ShowDialog();
                    // After the import dialog closes, the root is collapsed, its boolNacteno flag
                    // is cleared and it is expanded again. The expand then sees the root as not
                    // yet loaded, and this happens whether or not anything was imported.
                    treeView1.Nodes[0].Collapse();
                    ((NODEDATA)treeView1.Nodes[0].Tag).boolNacteno = false;
                    treeView1.Nodes[0].Expand();
                }
            }
            if (akce == SeznamAkciCerpani.ExportZP8) {
                using (modulRealizace.Controls.Export.ExportZP8 frm = new AspeClient.modulRealizace.Controls.Export.ExportZP8(_hlavni)) {
                    frm.ShowDialog();
                }
            }
            if (akce == SeznamAkciCerpani.ImportZP8) {
                tnSelect = treeView1.SelectedNode;
                // Only structure and building-part nodes are moved up. The loop climbs Parent
                // until it reaches a ZP node, so such a node must have a ZP ancestor; if it
                // doesn't, Parent turns null and reading its Tag throws. A selected node must
                // exist, since its Tag is read at once.
                if (((NODEDATA)tnSelect.Tag).TypDatUzlu == TYP_UZLU.Z_struktura || ((NODEDATA)tnSelect.Tag).TypDatUzlu == TYP_UZLU.Z_stavebni_dil) {
                    while (((NODEDATA)tnSelect.Tag).TypDatUzlu != TYP_UZLU.ZP)
                        tnSelect = tnSelect.Parent;
                }

                // The visible nodes are recorded before the dialog can change the tree.
                ViditelneUzly = VytvorSeznamViditelnychUzlu();
                using (modulRealizace.Controls.Export.ImportZP8 frm = new AspeClient.modulRealizace.Controls.Export.ImportZP8(_hlavni)) {
                    frm.ShowDialog();
                }
                // The flag is set however the dialog was closed, including on cancel.
                bylProvedenImport = true;
            }
            if (akce == SeznamAkciCerpani.ImprotXC4) {
                tnSelect = treeView1.SelectedNode;
                if (((NODEDATA)tnSelect.Tag).TypDatUzlu == TYP_UZLU.Z_struktura || ((NODEDATA)tnSelect.Tag).TypDatUzlu == TYP_UZLU.Z_stavebni_dil) {
                    while (((NODEDATA)tnSelect.Tag).TypDatUzlu != TYP_UZLU.ZP)
                        tnSelect = tnSelect.Parent;
                }

                // Gets the visible-node list in the same way as the plain ZP8 import above.
                ViditelneUzly = VytvorSeznamViditelnychUzlu();
                // The three flags choose the import variant. Here they are true,false,false; TELDAREL
                // uses true,true,false and XDC uses true,false,true. The plain ZP8 import uses the
                // parameterless form.
                using (modulRealizace.Controls.Export.ImportZP8 frm = new AspeClient.modulRealizace.Controls.Export.ImportZP8(_hlavni, true, false, false)) {
                    frm.ShowDialog();
                }
                bylProvedenImport = true;
            }
            if (akce == SeznamAkciCerpani.ImportTELDAREL) {
                tnSelect = treeView1.SelectedNode;
                if (((NODEDATA)tnSelect.Tag).TypDatUzlu == TYP_UZLU.Z_struktura || ((NODEDATA)tnSelect.Tag).TypDatUzlu == TYP_UZLU.Z_stavebni_dil) {
                    while (((NODEDATA)tnSelect.Tag).TypDatUzlu != TYP_UZLU.ZP)
                        tnSelect = tnSelect.Parent;
                }

                // The steps match the XC4 branch; only the flags passed to ImportZP8 differ.
                ViditelneUzly = VytvorSeznamViditelnychUzlu();
                using (modulRealizace.Controls.Export.ImportZP8 frm = new AspeClient.modulRealizace.Controls.Export.ImportZP8(_hlavni, true, true, false)) {
                    frm.ShowDialog();
                }
                bylProvedenImport = true;
            }
            if (akce == SeznamAkciCerpani.ImportXDC) {
                tnSelect = treeView1.SelectedNode;
                if (((NODEDATA)tnSelect.Tag).TypDatUzlu == TYP_UZLU.Z_struktura || ((NODEDATA)tnSelect.Tag).TypDatUzlu == TYP_UZLU.Z_stavebni_dil) {
                    while (((NODEDATA)tnSelect.Tag).TypDatUzlu != TYP_UZLU.ZP)
                        tnSelect = tnSelect.Parent;
                }

                // The steps match the XC4 branch; only the flags passed to ImportZP8 differ.
                ViditelneUzly = VytvorSeznamViditelnychUzlu();
                using (modulRealizace.Controls.Export.ImportZP8 frm = new AspeClient.modulRealizace.Controls.Export.ImportZP8(_hlavni, true, false, true)) {
                    frm.ShowDialog();
                }
                bylProvedenImport = true;
            }
            if (akce == SeznamAkciCerpani.ExportXC4) {
                // The Transformace value picks the output format of ExportZP8. The ExportZP8
                // action uses the constructor without it.
                using (modulRealizace.Controls.Export.ExportZP8 frm = new AspeClient.modulRealizace.Controls.Export.ExportZP8(_hlavni, Transformace.XC4)) {
                    frm.ShowDialog();
                }
            }
            if (akce == SeznamAkciCerpani.ExportTELDAREL) {
                using (modulRealizace.Controls.Export.ExportZP8 frm = new AspeClient.modulRealizace.Controls.Export.ExportZP8(_hlavni, Transformace.TELDAREL)) {
                    frm.ShowDialog();
                }
            }
            if (akce == SeznamAkciCerpani.ExportXDC) {
                using (modulRealizace.Controls.Export.ExportZP8 frm = new AspeClient.modulRealizace.Controls.Export.ExportZP8(_hlavni, Transformace.XDC)) {
                    frm.ShowDialog();
                }
            }
            if (akce == SeznamAkciCerpani.RozpusteniZPMetro) {
                tnSelect = treeView1.SelectedNode;
                // The stored procedure runs only for a ZP node and only when its code is positive.
                // For code 57 the command is "exec usp_RozpusteniZPMetro 57". An exception while
                // reading the code is written to debug output, kod stays 0 and nothing runs.
                if (((NODEDATA)tnSelect.Tag).TypDatUzlu == TYP_UZLU.ZP) {
                    int kod = 0;
                    try {
                        kod = ((NODEDATA)tnSelect.Tag).kod;
                    } catch (Exception ex) {
                        System.Diagnostics.Debug.Write("rozpusteni ZP testovic /n" + ex.Message);
                    }
                    // The unsaved nodes made by ZalozitZjiProPodUzel carry kod -1, so this test
                    // skips them.
                    if (kod > 0) {
                        string strSQLsab1 = string.Format("exec usp_RozpusteniZPMetro {0}", ((NODEDATA)tnSelect.Tag).kod);
                        DataSet dsSQLsab1 = _var.ProvedPrikazVracejiciData(strSQLsab1);
                    }
                }
            }
            if (akce == SeznamAkciCerpani.NastaveniZPJakoStornoDPH) {
                // The user confirms first. On Yes, the selected node's code is passed to
                // _ImodulAspe, a confirmation is shown and the current view is refreshed by
                // RefreshAktual. The node type is not checked here.
                if (MessageBox.Show(StringResource.GetString("strNastaviStorno"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo) == DialogResult.Yes) {
                    TreeNode tn = treeView1.SelectedNode;
                    _ImodulAspe.NastaveniZPJakoStornoDPH(((NODEDATA)tn.Tag).kod);

                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strPolozkaNastavena"),
                        StringResource.GetString("strASPE"),
                        MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                    RefreshAktual();
                }
            }
            if (akce == SeznamAkciCerpani.NastaveniZPJakoStornoDPHv2) {
                // Same flow as the previous branch, but it calls the v2 method on _ImodulAspe.
                if (MessageBox.Show(StringResource.GetString("strNastaviStorno"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo) == DialogResult.Yes) {
                    TreeNode tn = treeView1.SelectedNode;
                    _ImodulAspe.NastaveniZPJakoStornoDPHv2(((NODEDATA)tn.Tag).kod);

                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strPolozkaNastavena"),
                        StringResource.GetString("strASPE"),
                        MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                    RefreshAktual();
                }
            }
            if (akce == SeznamAkciCerpani.HromadnaZmenaZP) {
                Form zmZP = null;
                // The form's constructor depends on the selected node type. Stavba passes no code,
                // R_etapy passes its own kod, and ZP passes its parent's kod on the data tab or
                // true on the list tab. Every variant gets the grid rows marked through
                // vyberVratOznacene and the JeVetevValorizace flag.
                switch (((NODEDATA)treeView1.SelectedNode.Tag).TypDatUzlu) {
                    case TYP_UZLU.Stavba:
                        zmZP = new AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.HromadnaZmenaZP(_var, _hlavni.xGrid1.vyberVratOznacene(), JeVetevValorizace, false);
                        break;
                    case TYP_UZLU.R_etapy:
                        zmZP = new AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.HromadnaZmenaZP(_var, _hlavni.xGrid1.vyberVratOznacene(), JeVetevValorizace, false, ((NODEDATA)treeView1.SelectedNode.Tag).kod);
                        break;
                    case TYP_UZLU.ZP:
                        if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.tabPageVpravo_Udaje)
                            zmZP = new AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.HromadnaZmenaZP(_var, _hlavni.xGrid1.vyberVratOznacene(), JeVetevValorizace, false, ((NODEDATA)treeView1.SelectedNode.Parent.Tag).kod);
                        else if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.tabPageVpravo_Seznam)
                            zmZP = new AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.HromadnaZmenaZP(_var, _hlavni.xGrid1.vyberVratOznacene(), JeVetevValorizace, true);
                        break;
                    default:
                        zmZP = new AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.HromadnaZmenaZP(_var, _hlavni.xGrid1.vyberVratOznacene(), JeVetevValorizace);
                        break;
                }
                // The view is refreshed after the dialog whatever its result.
                zmZP.ShowDialog();
                RefreshAktual();

            }
            if (akce == SeznamAkciCerpani.HromadnaZmenaObjektu) {
                TreeNode tnn = treeView1.SelectedNode;
                // The form gets the selected node's type and code, and the tree is not refreshed
                // afterwards.
                Form zmObj = new AspeClient.Rozpocet.Oceneni.HromadnaZmenaObjektu(((NODEDATA)tnn.Tag).TypDatUzlu, ((NODEDATA)tnn.Tag).kod);
                zmObj.ShowDialog();
            }
            if (akce == SeznamAkciCerpani.ExportKROSS) {
                using (AspeClient.modulRealizace.Controls.Export.frmExportZPKROSS frm = new AspeClient.modulRealizace.Controls.Export.frmExportZPKROSS()) {
                    // This form receives _var through its ShowDialog overload rather than through
                    // its constructor.
                    frm.ShowDialog(_var);
                }
            }
            if (akce == SeznamAkciCerpani.HromadneVytvoreniZP) {
                // Unlike the import branches, tnSelect stays on the selected node and is not moved
                // up to a ZP node.
                tnSelect = treeView1.SelectedNode;

                ViditelneUzly = VytvorSeznamViditelnychUzlu();
                using (modulRealizace.Akce.frmHromadnaGeneraceZPHGM frm = new AspeClient.modulRealizace.Akce.frmHromadnaGeneraceZPHGM(_var, _hlavni.modulRealizace, imgList, _ImodulAspe)) {
                    frm.ShowDialog();
                }
                bylProvedenImport = true;
            }
            if (akce == SeznamAkciCerpani.PrehledSpolecnychZP) {
                tnSelect = treeView1.SelectedNode;

                ViditelneUzly = VytvorSeznamViditelnychUzlu();
                // The form receives this control, so it can work on the tree directly.
                using (modulRealizace.Akce.frmPrehledSpolecnychZP frm = new AspeClient.modulRealizace.Akce.frmPrehledSpolecnychZP(this)) {
                    frm.ShowDialog();
                }
                bylProvedenImport = true;
            }
            if (akce == SeznamAkciCerpani.SpolecnyZP) {
                tnSelect = treeView1.SelectedNode;

                ViditelneUzly = VytvorSeznamViditelnychUzlu();
                using (modulRealizace.Akce.TvorbaSpolecnehoProtokolu frm = new AspeClient.modulRealizace.Akce.TvorbaSpolecnehoProtokolu(this)) {
                    frm.ShowDialog();
                    // Here bylProvedenImport is set only when the dialog returns OK, unlike the
                    // branches above, which set it unconditionally.
                    if (frm.DialogResult == DialogResult.OK) {
                        bylProvedenImport = true;
                    }
                }

            }
            if (akce == SeznamAkciCerpani.SchvalovaniZP) {
                SchvalovaniZP();
            }
            if (akce == SeznamAkciCerpani.FiltCerpVse) {
                // The three filter actions keep exactly one of FiltCerpVse, FiltCerpCerpane and
                // FiltCerpKCerpani true on _hlavni. A filter that is already active is skipped, so
                // choosing it again does nothing. Only "all" reports the filter as inactive.
                if (_hlavni.FiltCerpVse == false) {
                    _hlavni.FiltCerpVse = true;
                    _hlavni.FiltCerpCerpane = false;
                    _hlavni.FiltCerpKCerpani = false;
                    filterCerpani(true);
                    _hlavni.IsFiltrCerpActive(false);
                }
            }
            if (akce == SeznamAkciCerpani.FiltCerpCerpane) {
                if (_hlavni.FiltCerpCerpane == false) {
                    _hlavni.FiltCerpVse = false;
                    _hlavni.FiltCerpCerpane = true;
                    _hlavni.FiltCerpKCerpani = false;
                    // This is the only filter that passes false, so budget items are hidden from
                    // the tree.
                    filterCerpani(false);
                    _hlavni.IsFiltrCerpActive(true);
                }
            }
            if (akce == SeznamAkciCerpani.FiltCerpKCerpani) {
                if (_hlavni.FiltCerpKCerpani == false) {
                    _hlavni.FiltCerpVse = false;
                    _hlavni.FiltCerpCerpane = false;
                    _hlavni.FiltCerpKCerpani = true;
                    filterCerpani(true);
                    _hlavni.IsFiltrCerpActive(true);
                }
            }
            if (akce == SeznamAkciCerpani.RefDok) {
                referencovaneDokumenty();
            }
        }

        /// <summary>
        /// Opens the documents linked to the selected node in the DMS module. The general licence
        /// check comes first, and each node type then logs in to the module again. The node type
        /// chooses the table name given to ReferencovaneDokumenty: Stavba uses r_zakazky_var,
        /// R_etapy r_etapy_var, ZP z_zjist_prot, R_stav_dily r_stav_dily and Z_stavebni_dil
        /// r_polozky. Z_ceny and any other type open nothing.
        /// </summary>
        private void referencovaneDokumenty() {
            if (AspeClient.modulDMS.wpfModulDMSControl.Licensed() == false) {
                MessageBox.Show("Nemáte licenci pro přístup do modulu DMS", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // This method reads strom, not treeView1. With no selection, or a selection without a
            // Tag, it returns silently.
            if (strom.SelectedNode == null || strom.SelectedNode.Tag == null)
                return;
            if (strom.SelectedNode.Tag is NODEDATA) {
                NODEDATA data = strom.SelectedNode.Tag as NODEDATA;
                TYP_UZLU typ = data.TypDatUzlu;
                int idDatUzlu = data.kod;

                // The label shown defaults to the node text, and only Stavba replaces it with the
                // value _var returns.
                string znacka = strom.SelectedNode.Text;

                switch (typ) {
                    case TYP_UZLU.Stavba:
                        znacka = _var.VratZnackaNazevAktStavby();
                        if (AspeClient.modulDMS.wpfModulDMSControl.PrihlaseniLicenceModulu()) {
                            AspeClient.modulDMS.Akce.ReferencovaneDokumenty rd = new AspeClient.modulDMS.Akce.ReferencovaneDokumenty("r_zakazky_var", idDatUzlu, true, znacka);
                            rd.showWindow();
                        } else {
                            System.Windows.Forms.MessageBox.Show("Nemáte dostupnou licenci pro přístup do modulu DMS", "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        break;
                    case TYP_UZLU.R_etapy:
                        if (AspeClient.modulDMS.wpfModulDMSControl.PrihlaseniLicenceModulu()) {
                            AspeClient.modulDMS.Akce.ReferencovaneDokumenty rd = new AspeClient.modulDMS.Akce.ReferencovaneDokumenty("r_etapy_var", idDatUzlu, true, znacka);
                            rd.showWindow();
                        } else {
                            System.Windows.Forms.MessageBox.Show("Nemáte dostupnou licenci pro přístup do modulu DMS", "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        break;
                    case TYP_UZLU.ZP:
                        if (AspeClient.modulDMS.wpfModulDMSControl.PrihlaseniLicenceModulu()) {
                            AspeClient.modulDMS.Akce.ReferencovaneDokumenty rd = new AspeClient.modulDMS.Akce.ReferencovaneDokumenty("z_zjist_prot", idDatUzlu, true, znacka);
                            rd.showWindow();
                        } else {
                            System.Windows.Forms.MessageBox.Show("Nemáte dostupnou licenci pro přístup do modulu DMS", "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        break;
                    case TYP_UZLU.R_stav_dily:
                        if (AspeClient.modulDMS.wpfModulDMSControl.PrihlaseniLicenceModulu()) {
                            AspeClient.modulDMS.Akce.ReferencovaneDokumenty rd = new AspeClient.modulDMS.Akce.ReferencovaneDokumenty("r_stav_dily", idDatUzlu, true, znacka);
                            rd.showWindow();
                        } else {
                            System.Windows.Forms.MessageBox.Show("Nemáte dostupnou licenci pro přístup do modulu DMS", "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        break;
                    case TYP_UZLU.Z_stavebni_dil:
                        if (AspeClient.modulDMS.wpfModulDMSControl.PrihlaseniLicenceModulu()) {
                            AspeClient.modulDMS.Akce.ReferencovaneDokumenty rd = new AspeClient.modulDMS.Akce.ReferencovaneDokumenty("r_polozky", idDatUzlu, true, znacka);
                            rd.showWindow();
                        } else {
                            System.Windows.Forms.MessageBox.Show("Nemáte dostupnou licenci pro přístup do modulu DMS", "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        break;
                    case TYP_UZLU.Z_ceny:

                        break;
                }
            }
        }

        #region refresh dat zjistovaciho protokolu
        /// <summary>
        /// ZP valorizační
        /// </summary>
        /// <param name="rodicProZjiPro"></param>
        public void ZalozitValorizacniZP(System.Windows.Forms.TreeNode rodicProZjiPro) {
            // On OK, the right side switches to the data tab. If the given node is itself a
            // valorization protocol, its parent is collapsed and expanded so its children are
            // rebuilt. Otherwise the node is expanded and loaded with NactiZPValorizace. Either
            // way the new protocol is then selected by looking up kodZalozenehoValorZP among
            // Valorizacni_protokol nodes.
            AspeClient.modulRealizace.Akce.TvorbaValorizacnihoProtokolu frm = new AspeClient.modulRealizace.Akce.TvorbaValorizacnihoProtokolu(this);
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK) {
                _hlavni.TabControlHlavni.SelectedTab = _hlavni.tabPageVpravo_Udaje;

                if ((rodicProZjiPro.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.Valorizacni_protokol) {
                    rodicProZjiPro.Parent.Collapse();
                    rodicProZjiPro.Parent.Expand();
                    treeView1.SelectedNode = NAjdi_UzelPodleKOdu(kodZalozenehoValorZP, TYP_UZLU.Valorizacni_protokol);
                }
                else {
                    if (rodicProZjiPro.IsExpanded == false) {
                        rodicProZjiPro.Expand();
                    }
                    NactiZPValorizace(rodicProZjiPro);
                    treeView1.SelectedNode = NAjdi_UzelPodleKOdu(kodZalozenehoValorZP, TYP_UZLU.Valorizacni_protokol);
                }
            }
        }

        public void ZalozitSpolecnyZP(System.Windows.Forms.TreeNode rodicProZjiPro) {
            AspeClient.modulRealizace.Akce.TvorbaSpolecnehoProtokolu frm = new AspeClient.modulRealizace.Akce.TvorbaSpolecnehoProtokolu(this);
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK) {
            }
        }

        /// <summary>
        /// Adds an unsaved ZP node under an etapa, or beside an existing ZP, and selects it.
        /// Unsaved edits in ucZjistovaciProkol are saved first.
        /// </summary>
        public void ZalozitZjiProPodUzel(System.Windows.Forms.TreeNode rodicProZjiPro) {
            DialogResult result = DialogResult.No;
            // Without write permission, only an error is shown and result stays No, so the new
            // node is still created.
            if (ucZjistovaciProkol != null && ucZjistovaciProkol._boolJeZmena == true) {
                if (AspeClient.modulAspe.GlobalObj.PravoZapisu == false) {
                    System.Windows.Forms.MessageBox.Show(AspeClient.modulAspe.GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                else {
                    result = ucZjistovaciProkol.SaveUdaje(true);
                }
            }
            // Yes or No from SaveUdaje lets the method go on, and any other result, such as
            // Cancel, stops it with the tree unchanged.
            if (result == DialogResult.Yes || result == System.Windows.Forms.DialogResult.No) {
                _hlavni.TabControlHlavni.SelectedTab = _hlavni.tabPageVpravo_Udaje;
                NODEDATA Data = null;
                System.Windows.Forms.TreeNode tn1;
                System.Windows.Forms.TreeNode tnStred11;
                tnStred11 = rodicProZjiPro;
                NODEDATA Data22Sta = tnStred11.Tag as NODEDATA;
                if (Data22Sta.TypDatUzlu == TYP_UZLU.R_etapy) {
                    // An etapa with no children gets an empty node and is collapsed, so it has a
                    // child and can be expanded by the Expand call that follows.
                    if (tnStred11.Nodes.Count == 0) {
                        tnStred11.Nodes.Add(new System.Windows.Forms.TreeNode());
                        tnStred11.Collapse();
                    }
                    tnStred11.Expand();
                }
                string text;

                text = StringResource.VratString("strNewDeclaratoryProtocol");
                tn1 = new System.Windows.Forms.TreeNode(text);
                treeView1.BeginUpdate();
                // The unsaved node has type ZP and kod -1. It is marked as loaded, so it is not
                // filled from data, and as fictitious through boolJeFiktivni. It is then drawn red
                // with the ZP icon.
                Data = new NODEDATA(TYP_UZLU.ZP, -1);
                Data.boolNacteno = true;
                Data.uzel = tn1;
                Data.kod = -1;
                Data.boolJeFiktivni = true;
                tn1.Tag = Data;
                if (Data22Sta.TypDatUzlu == TYP_UZLU.R_etapy) {
                    tnStred11.Nodes.Add(tn1);
                    System.Windows.Forms.TreeNode tnRodicProDil;
                    tnRodicProDil = tn1.Parent;
                    NODEDATA DataTemp = null;
                    // Moves every R_etapy child of the etapa under the new node, and repeats the
                    // pass until one moves nothing. For example, an etapa holding protocol A and
                    // sub-etapa E1 ends up holding A and the new node, with E1 under the new node.
                    // The new node is of type ZP, so it is never moved itself.
                    while (true) {
                        bool bTmp = true;
                        foreach (System.Windows.Forms.TreeNode tn in tnRodicProDil.Nodes) {
                            if (tn != null) {
                                DataTemp = tn.Tag as NODEDATA;
                                if (DataTemp.TypDatUzlu == TYP_UZLU.R_etapy) {
                                    tnRodicProDil.Nodes.Remove(tn);
                                    tn1.Nodes.Add(tn);
                                    bTmp = false;
                                }
                            }
                        }
                        if (bTmp)
                            break;
                    }
                }
                else if (Data22Sta.TypDatUzlu == TYP_UZLU.ZP) {
                    // When the given node is a ZP, the new node is added as the last sibling. The
                    // given node must be an R_etapy or a ZP node, because tn1.Parent is read right
                    // after this.
                    tnStred11.Parent.Nodes.Add(tn1);
                }
                string strPom = "kod=" + ((((System.Windows.Forms.TreeNode)tn1.Parent).Tag) as NODEDATA).kod;
                NODEDATA dataPom3 = tn1.Parent.Tag as NODEDATA;
                tn1.ForeColor = System.Drawing.Color.FromName("Red");
                PriradIkonu(tn1, TYP_UZLU.ZP);
                // BeginUpdate and EndUpdate wrap the node moves so the tree repaints once, and the
                // new node is selected only after that.
                treeView1.EndUpdate();
                treeView1.SelectedNode = tn1;
                staryParent = null;
            }
        }
        #endregion
        #region pohybPoStromu
        /// <summary>
        /// Next and previous move across visible nodes at any level. First and last stay among the
        /// current node's siblings and do nothing on a top-level node, which has no Parent. A node
        /// must be selected.
        /// </summary>
        public void PohybPoStromu(AspeClient.Tools.ToolBarButton tbb) {
            treeView1.Focus();
            System.Windows.Forms.TreeNode pom = treeView1.SelectedNode;
            switch (tbb) {
                case ToolBarButton.stromcerpani_dalsi: if (pom.NextVisibleNode != null) treeView1.SelectedNode = pom.NextVisibleNode; break;
                case ToolBarButton.stromcerpani_predchozi: if (pom.PrevVisibleNode != null) treeView1.SelectedNode = pom.PrevVisibleNode; break;
                case ToolBarButton.stromcerpani_prvni: if (pom.Parent != null) treeView1.SelectedNode = pom.Parent.FirstNode; break;
                case ToolBarButton.stromcerpani_posledni: if (pom.Parent != null) treeView1.SelectedNode = pom.Parent.LastNode; break;
            }
        }
        #endregion

        private void filterCerpani(bool boolZobrazujVcetnePolozekRozpoctu) {
            _boolZobrazovatPolozkyRozpoctuVeStromu = boolZobrazujVcetnePolozekRozpoctu;
            // The condition reduces to !(MazuPolozkuBezSelect &&
            // boolZobrazujVcetnePolozekRozpoctu) || BylaZmenaZobrazeniPR. For example, with
            // MazuPolozkuBezSelect true and the argument false, the tree reloads. With both true,
            // it reloads only when BylaZmenaZobrazeniPR is set. The reload starts at the root
            // node.
            if (!(MazuPolozkuBezSelect == true && (MazuPolozkuBezSelect == false || boolZobrazujVcetnePolozekRozpoctu == true)) || BylaZmenaZobrazeniPR) {
                NactiStavebniDilyPrepnutiStrom(treeView1.Nodes[0]);
            }
        }
    }
}
