/*
 * Keeps the budget-item and protocol cache tables in step with changes to the tree, colours
 * matching item nodes, links dragged documents to tree nodes, and rebuilds or re-expands the tree.
 * Cache rows in dtCachePolozkyRozpoctu join a budget item (kod) to a protocol (k_zjist_protokol)
 * and an optional protocol item (kod_polozkyZP, -1 when none). Flags JePolZP and NactenoDetailne
 * tell NactiDetail what to reload. Documents are linked in a fixed order:
 * initProDragAndDropDokumentu hooks the tree events, setZdrojeProDragDropDokumentu fills
 * lbDokumenty and lbiDokument, beforePripojDokument asks for confirmation, and pripojDokument
 * saves the link. RefreshStrom keeps the selected path across a reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Controls;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeClient.modulAspe;
using AspeServer.Interface;
using AspeClient.modulRealizace.Akce;
using AspeClient.modulRealizace.Controls.ZjistovaciProtokoly;
using C1.Win.C1FlexGrid;

using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.DataTransferObjects;
using AspeClient.modulDMS;
using AspeClient.modulDMS.Resources;
using System.Web.Services;

namespace AspeClient.modulRealizace.Controls {
    public partial class StromCerpani : AspeBaseControl, modulAspe.Komponenty.IntefaceProAktualizaciPoSkonceniSkrolu {

        /// <summary>
        /// Colours red (cervenit true) or resets to cPRobyc every visible node that points at the
        /// same budget item as the selected node. Only nodes whose protocol has the same k_dodatek
        /// as protocol k_zjistovak are changed.
        /// </summary>
        public void ZabarviStejnePolZP(int kod, bool cervenit, int k_zjistovak) {
            if (treeView1.SelectedNode == null) return;
            // Only nodes in the visible-node list are searched, so collapsed branches keep their
            // colour.
            ArrayList pole = VytvorSeznamViditelnychUzlu();
            IEnumerable<System.Windows.Forms.TreeNode> query = from TreeNode x in pole select x;
            // The selected node's kod is read as a z_polozky key, and its k_polozka is the budget
            // item used for matching.
            DataSet ds = _var.ProvedPrikazVracejiciData("select k_polozka from z_polozky where kod = " + (treeView1.SelectedNode.Tag as NODEDATA).kod);
            // ds1 holds the k_dodatek that every candidate protocol is compared with.
            DataSet ds1 = _var.ProvedPrikazVracejiciData("select k_dodatek from z_zjist_prot where kod = " + k_zjistovak);

            // When the selected kod has no z_polozky row, nothing is coloured.
            if (ds.Tables[0].Rows.Count > 0) {
                int kodPR = ((int)ds.Tables[0].Rows[0][0]);
                // polozky is a deferred query, so it is evaluated again inside each later loop. It
                // keeps only detailed item nodes whose kod equals the parameter kod.
                var polozky = query.Where(
                x => ((x.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.utPOL_ROZ_PODROBNA && (x.Tag as NODEDATA).kod == kod)).AsEnumerable();

                // predchudci are plain budget-item nodes for the same budget item kodPR.
                var predchudci = query.Where(
                x => ((x.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.utRSTR_POL_ROZPOCTOVA && (x.Tag as NODEDATA).kod == kodPR)).AsEnumerable();

                foreach (TreeNode p in predchudci) {
                    TreeNode ff = p.Parent;
                    // Climbs to the nearest protocol ancestor. The loop relies on every such node
                    // having one.
                    while ((ff.Tag as NODEDATA).TypDatUzlu != TYP_UZLU.utZIST_PROTOKOL) {
                        ff = ff.Parent;
                    }
                    DataSet ds2 = _var.ProvedPrikazVracejiciData("select k_dodatek from z_zjist_prot where kod = " + (ff.Tag as NODEDATA).kod);

                    // Object.Equals is used, so two DBNull values count as equal, as do two equal
                    // boxed ints.
                    if (Object.Equals(ds1.Tables[0].Rows[0][0], ds2.Tables[0].Rows[0][0])) {
                        if (cervenit) {
                            p.ForeColor = System.Drawing.Color.Red;
                        } else p.ForeColor = cPRobyc;
                    }
                }

                // Lists every protocol item of the budget item, each with its protocol.
                DataTable dtProtocolKod = _var.ProvedPrikazVracejiciData("select kod, k_zjist_protokol from z_polozky where k_polozka = " + kodPR).Tables[0];
                foreach (DataRow row in dtProtocolKod.Rows) {
                    // Reads the k_dodatek of the protocol that owns this row.
                    DataSet dtDodatek = _var.ProvedPrikazVracejiciData("select k_dodatek from z_zjist_prot where kod = " + (int)(row[1]));

                    // polozky already holds only nodes with kod equal to the parameter kod, so
                    // only that row yields nodes. For example, with kod 15 and rows 15 and 16,
                    // only row 15 colours anything.
                    var towork = polozky.Where(
                         x => (x.Tag as NODEDATA).kod == Convert.ToInt32(row[0]));
                    foreach (TreeNode tn in towork) {
                        if (Object.Equals(ds1.Tables[0].Rows[0][0], dtDodatek.Tables[0].Rows[0][0])) {
                            if (cervenit) {
                                tn.ForeColor = System.Drawing.Color.Red;
                            } else tn.ForeColor = cPRobyc;
                        }
                    }
                }


            }
        }

        /// <summary>
        /// Registers a new protocol item in the budget-item cache. If the item cannot be opened
        /// (null), the cache is left alone.
        /// </summary>
        public void NovouPolozkuZPVlozitDoCache(int kodPolozkyZP) {
            IPolozkaZP oPolozkaZP = _ImodulAspe.OtevriPolozkuZP(kodPolozkyZP);
            if (oPolozkaZP != null) {
                // First looks for a cache row that is already mapped to this protocol item.
                DataRow[] drPolozkyNal = dtCachePolozkyRozpoctu.Select("kod_polozkyZP=" + kodPolozkyZP);
                if (drPolozkyNal.Length > 0) {
                    // An existing row is only marked for a detail reload when it is flagged as a
                    // protocol item.
                    if ((bool)drPolozkyNal[0]["JePolZP"] == true) {
                        drPolozkyNal[0]["NactenoDetailne"] = false; //pokud uz existuje PZP se stejnym k_polozkyZP, nastavi se nactenoDetailne==false
                    }
                } else {
                    // Otherwise the item's own protocol and budget-item keys locate the plain
                    // cache row to convert.
                    System.Data.DataSet dsPolVlastnosti = ((IPrvek)oPolozkaZP).VratVlastnosti(new string[] { "k_zjist_protokol", "k_polozka" });
                    // Expects a cache row for that budget item in that protocol, and uses the
                    // first one.
                    drPolozkyNal = dtCachePolozkyRozpoctu.Select("kod=" + dsPolVlastnosti.Tables[0].Rows[0]["k_polozka"] + " and k_zjist_protokol=" + dsPolVlastnosti.Tables[0].Rows[0]["k_zjist_protokol"]);
                    // The row becomes a protocol-item row. NactenoDetailne false makes its detail
                    // load again later.
                    drPolozkyNal[0]["JePolZP"] = true;
                    drPolozkyNal[0]["kod_polozkyZP"] = kodPolozkyZP;
                    drPolozkyNal[0]["k_zjist_protokol"] = dsPolVlastnosti.Tables[0].Rows[0]["k_zjist_protokol"];
                    drPolozkyNal[0]["kod"] = dsPolVlastnosti.Tables[0].Rows[0]["k_polozka"];
                    drPolozkyNal[0]["NactenoDetailne"] = false;
                }
            }
        }

        /// <summary>
        /// After a child node changes, rebuilds the parent node and the parent's cache row.
        /// Depending on whether any detailed child is left, the parent stays a protocol item, turns
        /// back into a budget item, or becomes a protocol item.
        /// </summary>
        public void RefresProNadrizenuPolozku(System.Windows.Forms.TreeNode uzelPodr) {
            System.Windows.Forms.TreeNode uzelNadr = uzelPodr.Parent;
            (uzelNadr.Tag as NODEDATA).boolNacteno = false;
            // Parent is currently a protocol item (detailed node).
            if ((uzelNadr.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.utPOL_ROZ_PODROBNA) {

                bool bRozpoctovaPolPodrizena = false;
                // Looks for at least one child that is still a detailed item.
                foreach (System.Windows.Forms.TreeNode tn in uzelNadr.Nodes) {
                    if ((tn.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.utPOL_ROZ_PODROBNA) {
                        bRozpoctovaPolPodrizena = true;
                        break;
                    }
                }
                // The parent keeps its type; only its cache row is reset and its detail reloaded.
                if (bRozpoctovaPolPodrizena) {
                    Int32 iKodPolozkyZP = (uzelNadr.Tag as NODEDATA).kod;
                    DataRow rPolozkaZp = dtCachePolozkyRozpoctu.Select("kod_polozkyZP =" + iKodPolozkyZP)[0];
                    rPolozkaZp["nactenoDetailne"] = false;
                    NactiDetail(iKodPolozkyZP, TYP_UZLU.utPOL_ROZ_PODROBNA, rPolozkaZp);
                    
                } else {
                    // No detailed child is left, so the parent is turned back into a plain budget
                    // item.
                    Int32 iKodPolozkyZP = (uzelNadr.Tag as NODEDATA).kod;
                    DataRow rPolozkaZp = dtCachePolozkyRozpoctu.Select("kod_polozkyZP =" + iKodPolozkyZP)[0];
                    Int32 iKodpolozkyRoz = (int)rPolozkaZp["k_polozka"];
                    Int32 iZjistovakKod = (int)rPolozkaZp["k_zjist_protokol"];
                    // Colour, font and icon go back to the plain budget-item look before the
                    // node's type and kod are switched.
                    uzelNadr.ForeColor = cPRobyc;
                    uzelNadr.NodeFont = this.Font;
                    PriradIkonu(uzelNadr, TYP_UZLU.utRSTR_POL_ROZPOCTOVA);
                    (uzelNadr.Tag as NODEDATA).TypDatUzlu = TYP_UZLU.utRSTR_POL_ROZPOCTOVA;
                    (uzelNadr.Tag as NODEDATA).kod = iKodpolozkyRoz;
                    // Mapovani na ZMenena polozka                                            
                    rPolozkaZp["kod_polozkyZP"] = -1;
                    // The row is unmapped: kod_polozkyZP -1 and JePolZP false mark it as a budget
                    // item without a protocol item.
                    rPolozkaZp["JePolZP"] = false;
                    rPolozkaZp["nactenoDetailne"] = false;
                    // The detail reload is still called with the old protocol-item kod.
                    NactiDetail(iKodPolozkyZP, TYP_UZLU.utRSTR_POL_ROZPOCTOVA, rPolozkaZp);
                    // Every cache row of the same budget item is reloaded as a detailed item, and
                    // each row's current kod_polozkyZP is passed.
                    DataRow[] drPolRozp = dtCachePolozkyRozpoctu.Select(String.Format("kod = {0}", iKodpolozkyRoz));
                    foreach (DataRow dr in drPolRozp) {
                        dr["nactenoDetailne"] = false;
                        NactiDetail((int)dr["kod_polozkyZP"], TYP_UZLU.utPOL_ROZ_PODROBNA, dr);
                    }
                }
            } else {                 // Nadrizena Polozka je položka rozpočtová
                // Parent is a plain budget item; it is only changed when a detailed child exists.
                if ((uzelNadr.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.utRSTR_POL_ROZPOCTOVA) {
                    bool bRozpoctovaPolPodrizena = false;
                    foreach (System.Windows.Forms.TreeNode tn in uzelNadr.Nodes) {
                        if ((tn.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.utPOL_ROZ_PODROBNA) {
                            bRozpoctovaPolPodrizena = true;
                            break;
                        }
                    }
                    if (bRozpoctovaPolPodrizena) {

                        // The child's cache row supplies the protocol the parent should now belong
                        // to.
                        DataRow drRozp = dtCachePolozkyRozpoctu.Select("kod_polozkyZP=" + (uzelPodr.Tag as NODEDATA).kod)[0];
                        Int32 iZjistProtKod = GlobalObj.VratJakoIntIDBnull(drRozp["k_zjist_protokol"]);
                        Int32 iKodPolRozp = (uzelNadr.Tag as NODEDATA).kod;
                        // Finds the z_polozky item for that protocol and budget item. Its kod
                        // becomes the parent's new kod.
                        Int32 iKodPolozkyZp = GlobalObj.VratJakoIntIDBnull(_ImodulAspe.VratHodnotu("kod", "z_polozky", "k_zjist_protokol =" + iZjistProtKod + " and k_polozka =" + iKodPolRozp.ToString().Trim()));

                        (uzelNadr.Tag as NODEDATA).TypDatUzlu = TYP_UZLU.utPOL_ROZ_PODROBNA;
                        (uzelNadr.Tag as NODEDATA).kod = iKodPolozkyZp;
                        // Mapovani na ZMenena polozka                       
                        DataRow drPolozkyZP = dtCachePolozkyRozpoctu.Select("kod_polozkyZP =" + iKodPolozkyZp).FirstOrDefault();
                        // When no cache row is mapped to that item yet, the method stops here. The
                        // node keeps the type and kod set above.
                        if (drPolozkyZP == null) return;
                        drPolozkyZP["kod_polozkyZP"] = iKodPolozkyZp;
                        drPolozkyZP["nactenoDetailne"] = false;
                        drPolozkyZP["k_zjist_protokol"] = iZjistProtKod;
                        drPolozkyZP["JePolZP"] = true;
                        // cPRcer marks the parent as a protocol item.
                        uzelNadr.ForeColor = cPRcer;
                        (uzelNadr.Tag as NODEDATA).TypDatUzlu = TYP_UZLU.utPOL_ROZ_PODROBNA;
                        NactiDetail(iKodPolozkyZp, TYP_UZLU.utPOL_ROZ_PODROBNA, drPolozkyZP);
                        // Reloads the rows whose kod_polozkyZP equals the budget-item kod, passing
                        // each row's kod column.
                        DataRow[] drM = dtCachePolozkyRozpoctu.Select(String.Format("kod_polozkyZP = {0}", iKodPolRozp));
                        foreach (DataRow dr in drM) {
                            dr["nactenoDetailne"] = false;
                            NactiDetail((int)dr["kod"], TYP_UZLU.utPOL_ROZ_PODROBNA, dr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a protocol row to dtCacheZjistovaciProtokoly only once. Rows.Find needs kod as the
        /// table's primary key.
        /// </summary>
        public void PridejProtokolDoCache(int iKodZjistProtokolu) {
            if (dtCacheZjistovaciProtokoly.Rows.Find(iKodZjistProtokolu) == null) {
                var tableRow = dtCacheZjistovaciProtokoly.NewRow();
                tableRow["kod"] = iKodZjistProtokolu;
                IZjistovaciProtokol zjistProt = _ImodulAspe.OtevriZjistovaciProtokol(iKodZjistProtokolu);
                DataSet ds = ((IPrvek)zjistProt).VratVlastnosti(new string[] { "znacka", "mesic", "rok" });
                DataRow r = ds.Tables[0].Rows[0];

                tableRow["znacka"] = GlobalObj.VratJakoTextIDBnull(r["znacka"]);
                // nazev is "month - year", with the month padded to two digits, so month 3 shows
                // as "03".
                tableRow["nazev"] = string.Format("{0} - {1}", Convert.ToInt32(r["mesic"]).ToString("d2"), Convert.ToInt32(r["rok"]).ToString());
                dtCacheZjistovaciProtokoly.Rows.Add(tableRow);
            }
        }


        // #506468, nove drag and drop dokumentu
        //------------------------------------------------------------------------------------

        #region DRAG AND DROP DOKUMENTU
        // DRAG & DROP 
        private void Strom_DragEnter(object sender, DragEventArgs e) {
            // Reacts only while DragDropDokumentDto reports a document drag in progress; other
            // drags are ignored.
            if (DragDropDokumentDto.InProgress) {
                // Refreshes lbDokumenty and lbiDokument from the drag source before deciding the
                // effect.
                setZdrojeProDragDropDokumentu();

                // Copy is offered only when a list item is known and the data carries text
                // (conversion allowed).
                if (lbiDokument == null || !e.Data.GetDataPresent(DataFormats.Text, true))
                    e.Effect = DragDropEffects.None;
                else
                    e.Effect = DragDropEffects.Copy;
            }
        }

        private void Strom_DragDrop(object sender, DragEventArgs e) {
            if (DragDropDokumentDto.InProgress) {
                // e.X and e.Y are screen coordinates; DragDropDokumentu converts them.
                DragDropDokumentu(e.X, e.Y);
            }
        }

        /// <summary>
        /// Handles DragDropDokumentDto.ClickAddDokToRefDok, which UdalostiUnRegister unsubscribes.
        /// It links the dragged document to the current node without a drop.
        /// </summary>
        public void AddDokumentToRefDokDto_ClickAddDokToRefDok() {
            if (DragDropDokumentDto.InProgress) {
                setZdrojeProDragDropDokumentu();
                beforePripojDokument();
            }
        }

        /// <summary>
        /// Must run before any drop can reach the tree, because it enables AllowDrop and subscribes
        /// both handlers.
        /// </summary>
        private void initProDragAndDropDokumentu() {
            treeView1.AllowDrop = true;

            this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.Strom_DragDrop);
            this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.Strom_DragEnter);
        }

        /// <summary>
        /// Otestuje podminky a zeptat se na Potvrzeni pripojeni.
        /// </summary>
        private void beforePripojDokument() {
            // The node is read before the document check, so the confirmation text and the link
            // use the same node.
            NODEDATA node = _VratAktualniUzel.Tag as NODEDATA;
            // Only list items whose DataContext is a DocumentRowDto can be linked; any other item
            // does nothing.
            if (((System.Windows.Controls.ListBoxItem)lbiDokument).DataContext is DocumentRowDto) {
                DocumentRowDto dokRowDto = ((System.Windows.Controls.ListBoxItem)lbiDokument).DataContext as DocumentRowDto;
                int kodDok = dokRowDto.Code;
                string nameDok = dokRowDto.Name;
                string nameUzel = _VratAktualniUzel.Text;
                System.Windows.Forms.DialogResult dlgRes = System.Windows.Forms.MessageBox.Show(
                 String.Format("Připojit dokument {0} k {1}?", nameDok, nameUzel), "Aspe", System.Windows.Forms.MessageBoxButtons.YesNo);

                // The link is saved only on Yes.
                if (dlgRes == System.Windows.Forms.DialogResult.Yes)
                    pripojDokument(node, kodDok);
            }
        }


        private void DragDropDokumentu(int posX, int posY) {
            // Converts the screen drop point to tree coordinates.
            Point ClientPoint = treeView1.PointToClient(new Point(posX, posY));
            // Selects the node under the drop point. GetNodeAt returns null over empty space.
            treeView1.SelectedNode = treeView1.GetNodeAt(ClientPoint);
            beforePripojDokument();
        }
        /// <summary>
        /// Links document kodDokumentu to the record behind node u, using the table that matches
        /// the node type.
        /// </summary>
        private void pripojDokument(NODEDATA u, int kodDokumentu) {

            AspeSdilene.Enums.TYP_UZLU typUz = u.TypDatUzlu;
            int refKod = u.kod;
            string refTable = String.Empty;

            // Only five node types map to a reference table. Any other type leaves refTable empty,
            // and nothing is saved.
            switch (typUz) {
                case AspeSdilene.Enums.TYP_UZLU.utZAKAZKA: //"r_zakazky_var"  
                    refTable = "r_zakazky_var";
                    break;                    
                case AspeSdilene.Enums.TYP_UZLU.utETAPA: //"r_etapy_var"
                    refTable = "r_etapy_var";
                    break;
                case AspeSdilene.Enums.TYP_UZLU.utZIST_PROTOKOL: //"z_zjist_prot"                    
                    refTable = "z_zjist_prot";
                    break;
                case AspeSdilene.Enums.TYP_UZLU.utRSTR_STAV_DILu: //"r_stav_dily"
                    refTable = "r_stav_dily";
                    break;
                case AspeSdilene.Enums.TYP_UZLU.utRSTR_POL_ROZPOCTOVA: //"r_polozky"
                    refTable = "r_polozky";
                    break;
            }

            if (!refTable.Equals(String.Empty)) {
                int tableCode = 0;
                // If the table code cannot be fetched, a message is shown and tableCode stays 0,
                // so the method returns.
                try {
                    tableCode = DragDropDokumentDto.getReferenceTableCode(refTable);
                } catch (Exception) {
                    System.Windows.Forms.MessageBox.Show("Chybová hláška...");
                }
                if (tableCode == 0) return;

                // A new link has code -1 and state Added; it points the document at record refKod
                // in table tableCode.
                NewLinkDto linkDto = new NewLinkDto(-1, ObjectState.Added, String.Empty);
                linkDto.DocumentCode = kodDokumentu;
                linkDto.RecordCode = refKod;
                linkDto.TableCode = tableCode;

                NewLinkDtoList linkDtoList = new NewLinkDtoList();
                linkDtoList.Items.Add(linkDto);

                // Saves the single link. Any result other than Saved opens the error dialog with
                // every result.
                System.Collections.Generic.List<SaveResultDto> saveResults = CommunicationsContainer.NewLinksSave(linkDtoList);
                if (saveResults.Any(r => r.Result != SaveResult.Saved))
                    errorSavingReferences(saveResults.ToList());
            }
        }

        private void errorSavingReferences(List<SaveResultDto> saveResults) {
            string message, header;

            // An internal error takes priority, and the first one's text goes into the message.
            // Any other failed result is reported as a duplicate reference.
            if (saveResults.Any(r => r.Result == SaveResult.InternalError)) {
                message = String.Format(DokumentyStrings.strReferencovaneDokumenty_ErrorSavingReferencesMessage,
                    saveResults.First(r => r.Result == SaveResult.InternalError).InternalError, System.Environment.NewLine);
                header = DokumentyStrings.strReferencovaneDokumenty_ErrorSavingReferencesHeader;
            } else {
                message = String.Format(DokumentyStrings.strReferencovaneDokumenty_DuplicateReferencesMessage,
                    System.Environment.NewLine);
                header = DokumentyStrings.strReferencovaneDokumenty_DuplicateReferencesHeader;
            }
            
            System.Windows.Forms.MessageBox.Show(message, header, System.Windows.Forms.MessageBoxButtons.OK);
        }
        
        private void setZdrojeProDragDropDokumentu() {
            // lbDokumenty comes from the drag source. The dragged item is read from the list box's
            // Tag, not from its selection.
            lbDokumenty = DragDropDokumentDto.getSources();
            lbiDokument = ((System.Windows.Controls.ListBox)lbDokumenty).Tag as System.Windows.Controls.ListBoxItem;
        }
        #endregion
        //------------------------------------------------------------------------------------


        public void UdalostiUnRegister() {
            // soucasti flow je i ulozeni protokolu
            SaveAktual(true, true);
            // Each toolbar handler is removed and its field nulled, so a second call skips it.
            if (eventToolBarButtonMenuExpandingEvent != null) {
                AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= eventToolBarButtonMenuExpandingEvent;
                eventToolBarButtonMenuExpandingEvent = null;
            }
            if (eventProToolBarButtonClicked != null) {
                AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= eventProToolBarButtonClicked;
                eventProToolBarButtonClicked = null;
            }
            // A new delegate for the same target and method equals the subscribed one, so this
            // removes the earlier subscription.
            DragDropDokumentDto.ClickAddDokToRefDok -= new DragDropDokumentDto.ClickAddDokToRefDokHandler(this.AddDokumentToRefDokDto_ClickAddDokToRefDok);
        }

        /// <summary>
        /// Turns a protocol-item node back into a plain budget-item node. It deletes the protocol
        /// item, unmaps its cache row and reloads the detail.
        /// </summary>
        public void PrevedPZPnaPR(TreeNode tn) {
            NODEDATA node = tn.Tag as NODEDATA;
            if (node.TypDatUzlu == TYP_UZLU.utPOL_ROZ_PODROBNA) {
                IPrvek polZp = (IPrvek)_ImodulAspe.OtevriPolozkuZP(node.kod);
                // The protocol item is deleted before the cache and node are updated.
                polZp.SmazPrvek();
                DataRow[] polKP = dtCachePolozkyRozpoctu.Select("kod_polozkyZP =" + node.kod);
                // The cache row keeps its budget-item kod but loses its protocol-item mapping
                // (-1).
                if (polKP.Length > 0) {
                    tn.ForeColor = cPRobyc;
                    polKP[0]["JePolZP"] = false;
                    polKP[0]["kod_polozkyZP"] = -1;
                }
                node.TypDatUzlu = TYP_UZLU.utRSTR_POL_ROZPOCTOVA;
                node.boolNacteno = false;
                // The node takes the budget-item kod from the cache row, replacing the deleted
                // item's kod.
                node.kod = (int)polKP[0]["kod"];
                if (polKP.Length > 0)
                    NactiDetail(tn, polKP[0]);
            }
        }

        /// <summary>
        /// Opens the bulk-drawing dialog for the nearest protocol of the selected node, or for the
        /// selected node itself. After OK it reloads the tree and selects the new item.
        /// </summary>
        private void polozkyZRozp(object sender, System.EventArgs e) {
            System.Windows.Forms.TreeNode tn = treeView1.SelectedNode;
            // Climbs until a protocol or budget node is reached, or the root.
            while (((NODEDATA)tn.Tag).TypDatUzlu != TYP_UZLU.utZIST_PROTOKOL
                 && ((NODEDATA)tn.Tag).TypDatUzlu != TYP_UZLU.utROZPOCET
                 && tn.Parent != null)
                tn = tn.Parent;
            // If the climb did not end on a protocol, the selected node itself is used.
            if (tn != null && (((NODEDATA)tn.Tag).TypDatUzlu != TYP_UZLU.utZIST_PROTOKOL))
                tn = treeView1.SelectedNode;
            // A protocol with unsaved changes must be saved first; any answer other than Yes
            // cancels.
            if (((NODEDATA)tn.Tag).TypDatUzlu == TYP_UZLU.utZIST_PROTOKOL && ucZjistovaciProkol != null) {
                if (ucZjistovaciProkol._boolJeFiktivni || ucZjistovaciProkol._boolJeZmena) {
                    if (ucZjistovaciProkol.SaveUdaje(true) != DialogResult.Yes) {
                        return;
                    }
                }
            }
            frmHromadneCerpani frno = new frmHromadneCerpani();
            // The two Init calls differ only in the schedule flag taken from _hlavni.Harmonogram.
            if (_hlavni.Harmonogram) {
                frno.Init(_hlavni.varianta, _hlavni.modulRealizace, ((NODEDATA)tn.Tag).TypDatUzlu, ((NODEDATA)tn.Tag).kod, true);
            } else {
                frno.Init(_hlavni.varianta, _hlavni.modulRealizace, ((NODEDATA)tn.Tag).TypDatUzlu, ((NODEDATA)tn.Tag).kod, false);
            }
            DialogResult res = frno.ShowDialog();
            // Cancel leaves the tree untouched; OK reloads it and navigates to the new object.
            if (res == DialogResult.OK) {
                int kodObjektu = frno.KodObjektu;
                int kodZP      = frno.KodZP;
                _LastEditVar = null;
                NactiStrom();
                // Looks up the r_strom node of the created object.
                string sql = String.Format("select kod from r_strom where k_vety = {0} and k_typ_uzlu = 12", kodObjektu);
                DataSet ds = _var.ProvedPrikazVracejiciData(sql);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
                    // uf_Predchudci lists ancestor r_strom rows, read here from the object (index
                    // 0) up to the root (last row).
                    sql = String.Format("select * from uf_Predchudci({0})", (int)ds.Tables[0].Rows[0]["kod"]);
                    ds = _var.ProvedPrikazVracejiciData(sql);
                    TreeNode foundNode = null;
                    TreeNode tn2 = treeView1.Nodes[0];
                    // The last row is skipped because it is treated as the root node Nodes[0]. The
                    // loop then descends one level per row. For 3 rows, i runs 1 then 0, and row
                    // 0's node becomes foundNode.
                    for (int i = ds.Tables[0].Rows.Count - 2; i >= 0; i--) {
                        foreach (TreeNode tn3 in tn2.Nodes) {
                            if (((NODEDATA)tn3.Tag).KodRStrom == (int)ds.Tables[0].Rows[i]["kod"]) {
                                tn2 = tn3;
                                tn2.Expand();
                                if (i == 0)
                                    foundNode = tn2;
                                break;
                            }
                        }
                    }
                    // Within the found object node, selects the child whose kod equals the
                    // returned protocol-item code.
                    if (foundNode != null) {
                        foreach (TreeNode tn3 in foundNode.Nodes) {
                            if (((NODEDATA)tn3.Tag).kod == kodZP) {
                                treeView1.SelectedNode = tn3;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// expandingByKey stays true for the whole expand-all, until OnEndExpandAll clears it.
        /// </summary>
        private void treeView1_OnStartExpandAll(object sender, EventArgs e) {
            expandingByKey = true;
        }

        /// <summary>
        /// The flag is cleared first; the list is then synchronised only when its tab is active.
        /// </summary>
        private void treeView1_OnEndExpandAll(object sender, EventArgs e) {
            expandingByKey = false;
            //#464306, synchronizace seznamu jen pri aktivni zalozce seznamu
            if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.tabPageSynchroSeznamGrid) {
                NastavSynchroData();
            }
        }

        /// <summary>
        /// Collapses the node for a list row without running treeView1_AfterCollapse. The finally
        /// block re-subscribes the handler even if the lookup or collapse throws.
        /// </summary>
        private void ucSynchroSeznam_MyCollapse(int radek) {
            this.treeView1.AfterCollapse -= new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
            try {
                System.Windows.Forms.TreeNode tn = NajitUzelPodleRadku(radek);
                tn.Collapse();
            }
            finally {
                this.treeView1.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
            }
            NastavSynchroData();
        }

        /// <summary>
        /// expandingByKey is set during ExpandAll and always cleared in finally. The list is then
        /// synchronised once.
        /// </summary>
        private void ucSynchroSeznam_MyExpand(int radek) {
            System.Windows.Forms.TreeNode tn = NajitUzelPodleRadku(radek);
            expandingByKey = true;
            try {
                tn.ExpandAll();
            }
            finally {
                expandingByKey = false;
            }
            NastavSynchroData();
        }

        /// <summary>
        /// After approval of items with provisional prices, the main form refreshes both the
        /// amendment tree and the drawing tree.
        /// </summary>
        private void ucOb_AfterSchvaleniPolozekSProzatimniCenou(object sender, EventArgs e) {
            _hlavni.RefreshStromDodatkyACerpani();
        }
        /// <summary>
        /// Only stores the filter flag; the tree is not reloaded here.
        /// </summary>
        public void NastavFiltr(bool ZapniFiltr) {

            FiltrujObjekty = ZapniFiltr;
        }

        /// <summary>
        /// Reloads the tree and tries to reopen the previously selected path. Then it selects the
        /// old node again by kod and type, and passes that node to the protocol control.
        /// </summary>
        public void RefreshStrom() {
            System.Windows.Forms.TreeNode uzVyberOld = null;
            System.Windows.Forms.TreeNode uzVyber = null;
            // The stack stores the path root-last while climbing: protocol nodes push their kod,
            // other nodes their KodRStrom. Popping then goes from the root down.
            Stack cesta = new Stack();
            if (treeView1.SelectedNode != null) {
                uzVyber = treeView1.SelectedNode;
                uzVyberOld = treeView1.SelectedNode;
                while (uzVyber != null) {
                    if (uzVyber.Tag != null && uzVyber.Tag is NODEDATA) {
                        if ((uzVyber.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.utZIST_PROTOKOL) {
                            cesta.Push((uzVyber.Tag as NODEDATA).kod);
                        } else {
                            cesta.Push((uzVyber.Tag as NODEDATA).KodRStrom);
                        }
                    } else {
                        // A node without NODEDATA discards the whole path, so only the
                        // re-selection by kod applies.
                        cesta.Clear();
                        break;
                    }
                    uzVyber = uzVyber.Parent;
                }
            }
            // bylProvedenImport is set before NactiStrom.
            bylProvedenImport = true;
            NactiStrom();
            System.Windows.Forms.TreeNode firstRootNode = null;
            if (treeView1.Nodes.Count > 0 && cesta.Count > 0) {
                uzVyber = treeView1.Nodes[0];
                // The root is compared by KodRStrom; if it does not match, no node is expanded.
                int v = (int)cesta.Pop();
                if (((NODEDATA)uzVyber.Tag).KodRStrom == v) {
                    if (uzVyber.IsExpanded == false) uzVyber.Expand();

                    while (cesta.Count > 0) {
                        v = (int)cesta.Pop();
                        foreach (System.Windows.Forms.TreeNode uzSyn in uzVyber.Nodes) {
                            // Protocol children are never matched. When no child matches, uzVyber
                            // stays put and the next popped value is compared against the same
                            // children.
                            if (((NODEDATA)uzSyn.Tag).KodRStrom == v && ((NODEDATA)uzSyn.Tag).TypDatUzlu != TYP_UZLU.utZIST_PROTOKOL) {
                                uzVyber = uzSyn;
                                if (uzVyber.IsExpanded == false) uzVyber.Expand();
                                break;
                            }
                        }
                        if (uzVyber == firstRootNode) {
                            break;
                        }
                    }
                }
            }
            // After expansion the old selection is found again by its kod and node type, when a
            // node was selected before the refresh.
            if (uzVyberOld != null)
                treeView1.SelectedNode = NAjdi_UzelPodleKOdu(((NODEDATA)uzVyberOld.Tag).kod, ((NODEDATA)uzVyberOld.Tag).TypDatUzlu);
            // The protocol control gets the newly selected node, which can be null if the lookup
            // fails.
            if (ucZjistovaciProkol != null)
                ucZjistovaciProkol._uzelZP = treeView1.SelectedNode;
        }
    }
}
