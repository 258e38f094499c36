/*
 * Saves or discards the edits held by the details control behind the selected tree node, then
 * brings the tree back in line with what was stored. UlozeniAktUzlu pauses the background refresh,
 * drops out early when nothing is selected or ZadnaZmena reports false, and turns a Yes answer
 * into No when the user lacks rights or database writing is blocked. A Yes answer branches on the
 * node type to the matching details control held in ucBaseStrongRef, writes through the variant
 * interfaces and re-sorts the node by its new text. A No answer rejects or reloads the edits. A
 * finally block restores focus, cursor, toolbar and refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AspeClient.Rozpocet.ucUdaje;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.Harmonogramy;
using AspeClient.Rozpocet.ucUdaje.PR;
using AspeClient.SdileneCtrls;

namespace AspeClient.Rozpocet
{
    public partial class RozpocetStrom : QuareNia.SdileneCtrls.Harmonogramy.TreeViewACasOsa
    {
        /// <summary>
        /// Returns true when the Yes or No path runs to its end without an AspeException reaching
        /// the outer catch. It returns false when nothing is selected, when ZadnaZmena reports
        /// false, when a type-specific step stops the save, or when the outer catch runs. Any
        /// dialog result other than Yes and No skips both branches and still returns true. For a
        /// new item split by specification, the method calls itself with Yes once for each chosen
        /// specification line.
        /// </summary>
        public bool UlozeniAktUzlu(DialogResult dlgRes)
        {
            // Holds what WaitingCursor returned when it was switched on, so the finally block
            // switches it off only in that case. The local name hides the control's Cursor
            // property inside this method.
            bool Cursor = false;
            // The refresh thread stays paused for the whole save while nodes are removed and
            // reinserted. Each exit after this point reopens it: the two early returns below do
            // this themselves, and the finally block covers everything inside the try.
            UzavriRefreshThread();
            this.Focus();
            // Result of the call. It stays false until both dialog branches have run without an
            // exception, so every return inside the item branch before that point gives false.
            bool vratitUlozeni = false;
            // With no selection there is nothing to save. This return sits before the try, so the
            // refresh thread has to be reopened here by hand rather than by the finally block.
            if (this.SelectedNode == null)
            {
                OtevriRefreshThread();
                return false;
            }
            // The selected node's Tag must hold a Uzel. Its TypUzlu picks the branch below, and
            // its KodRStrom tells a node still to be created apart from one already stored.
            Uzel uzelSelectedNode = (Uzel)this.SelectedNode.Tag;
            // This test runs before the rights checks and before the waiting cursor. A node that
            // fails it therefore gets no message and no toolbar update, and, like the empty
            // selection, it has to reopen the refresh thread itself.
            if (ZadnaZmena(SelectedNode, uzelSelectedNode, false) == false)//kdyz neni na adt zadna zmena, pak se pouze vrati bool false jako by se ulozni povedlo, aby se mohlo pouzit pozdeji v editu cen a nedochazelo k falesnemu refreshi prvku rozpoctu
            {
                OtevriRefreshThread();
                return false;
            }

            #region kontrola, zda má uživatel právo na zápis
            // Only a Yes answer is checked. Writing needs the variant's write right, and object
            // nodes, building part nodes and item nodes each also need their own edit flag.
            if (dlgRes == DialogResult.Yes)
            {
                // Example: a user who has variant write access but no pravoObjEdit answers Yes on
                // an object node. The user sees the message, and the save then runs as a discard.
                if (!AktualniV.Varianta.IVar.PravoAktualnihoUzivaka_Zapis ||
                    (uzelSelectedNode.TypUzlu == TYP_UZLU.r_objekty && !pravoObjEdit) ||
                    ((uzelSelectedNode.TypUzlu == TYP_UZLU.r_stavebni_dily || uzelSelectedNode.TypUzlu == TYP_UZLU.r_ps) && !pravoSDaPREdit)
                    )
                {
                    MessageBox.Show(StringResource.VratString("modulAspeStrings", "strYouHaventWriteAccess"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Turning the answer into No sends control to the discard branch below. The
                    // node's edits are rejected instead of being stored, and the node is not left
                    // in a changed state.
                    dlgRes = DialogResult.No;
                }

            }
            #endregion
            #region kontrola, zda není dočasné přerušen zápis do DB
            // A refused user already has dlgRes set to No, so this condition is false and that
            // user sees only one message. A write block coming from the server likewise turns a
            // Yes into a discard.
            if (dlgRes == DialogResult.Yes && !modulAspe.GlobalObj.PravoZapisu)
            {
                //zápis do DB je z důvoldů probíhání serverových úloh omezen, proto nelze vykonat agendu
                MessageBox.Show(modulAspe.GlobalObj.PravoHlaska, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // As with missing rights, the edits are thrown away rather than stored, and the
                // method still returns true.
                dlgRes = DialogResult.No;
            }
            #endregion

            // Everything that touches data sits inside this try. An AspeException from any branch,
            // including the validation throws with ChybaUdaje, ends in a single message box and
            // then in the finally block.
            try
            {
                // The cursor is switched on inside the try, so the finally block always runs after
                // this call and can switch it off.
                Cursor = WaitingCursor(this, true);
                if (dlgRes == DialogResult.Yes)
                {
                    // Without a details control there is nothing to write. In that case the Yes
                    // branch only lets the result become true.
                    if (ucBaseStrongRef != null)
                    {
                        #region Magie zapisu
                        // EndEdit runs on the shared base control before the type switch, so
                        // whatever it completes is in place before any branch reads the control's
                        // data.
                        if (ucBaseStrongRef is ucUdajeBase)
                            (ucBaseStrongRef as ucUdajeBase).EndEdit();
                        // Each case casts ucBaseStrongRef to the control type that belongs to its
                        // node type and reads the edited row from that control's VetaDS.
                        switch (uzelSelectedNode.TypUzlu)
                        {
                            case TYP_UZLU.r_zakazky:
                                #region Zakazka
                                // The contract case stores three things in order: the VELNEVIO
                                // settings, then the change-of-construction data, then the
                                // contract data itself. Each is stored only when its control, or
                                // its selected tab, is present.
                                modulAspe.UdajeZakazka _udajeZakazka = ucBaseStrongRef as modulAspe.UdajeZakazka;

                                ///pokud se jedná o zkušenost, pak je nutné před uložením prvku harmonogramu
                                ///uložit také nastavení VELNEVIO
                                if (_udajeZakazka != null && _udajeZakazka.ucVELNEVIOControl != null && _udajeZakazka.StojimNaVELNEVIO)
                                {
                                    ///uložit změny v nastavení obalu
                                    _udajeZakazka.ucVELNEVIOControl.Uloz(false);
                                }

                                // The change-of-construction data is saved only while its tab is
                                // the one selected in the contract control's tab control.
                                if (_udajeZakazka != null && _udajeZakazka.UdajeZakazka_ZmenaStavby != null && _udajeZakazka.tabControlZakazka.SelectedTab == _udajeZakazka.tabPageZmenaStavby)
                                {
                                    _udajeZakazka.UdajeZakazka_ZmenaStavby.vyvolejSaveZmenaStavby();
                                }
                                if (_udajeZakazka != null)
                                {
                                    // Either change flag, one for the contract and one for the
                                    // variant, triggers the save. With neither flag set, nothing
                                    // is written for the contract and no date message appears.
                                    if (_udajeZakazka._boolJeZmena || _udajeZakazka._boolJeZmenaVar)
                                    {
                                        // The start and end values are captured before SaveUdaje,
                                        // because afterwards the pickers are compared with these
                                        // values to choose which date-change message to show.
                                        DateTime a = (DateTime)_udajeZakazka.udajeZakazka_Udaje1.c1dateTimePickerZahajeniVarianta.Value;
                                        DateTime b = (DateTime)_udajeZakazka.udajeZakazka_Udaje1.c1dateTimePickerDokonceniVarianta.Value;
                                        // SaveUdaje's result replaces the dialog answer. It is not
                                        // read again later in this method.
                                        dlgRes = _udajeZakazka.SaveUdaje(false);
                                        // The contract node's text is rebuilt from the variant
                                        // here. The shared text update after the switch skips
                                        // contract nodes, so this is the only refresh they get.
                                        this.SelectedNode.Text = _udajeZakazka._var.VratPopisDoStromu();
                                        // A changed sorting of the budgets requires the whole tree
                                        // to be refreshed, not just this node's text.
                                        if (_udajeZakazka.ZmenaSetrideniRozpocty())
                                            RefresniStrom();
                                        // Message rule with a as the start and b as the end. In
                                        // the wrapper mode only a start change is reported.
                                        // Otherwise, when both changed, one combined message
                                        // appears, and when only one changed, its own message
                                        // appears. Example: only the end moved, so the last branch
                                        // shows just the end-date message.
                                        if ((AktualniV.Varianta.IVar as IPrvekHarmonogram).VratHgmJakoObalKrovka())
                                        {
                                            if (a != (DateTime)_udajeZakazka.udajeZakazka_Udaje1.c1dateTimePickerZahajeniVarianta.Value)
                                                MessageBox.Show(StringResource.GetString("strZmenaDatumuZah"));
                                        }
                                        else if (a != (DateTime)_udajeZakazka.udajeZakazka_Udaje1.c1dateTimePickerZahajeniVarianta.Value
                                                && b != (DateTime)_udajeZakazka.udajeZakazka_Udaje1.c1dateTimePickerDokonceniVarianta.Value)
                                            MessageBox.Show(StringResource.GetString("strZmenaDatumuOba"));

                                        else
                                        {
                                            if (a != (DateTime)_udajeZakazka.udajeZakazka_Udaje1.c1dateTimePickerZahajeniVarianta.Value)
                                                MessageBox.Show(StringResource.GetString("strZmenaDatumuZah"));

                                            if (b != (DateTime)_udajeZakazka.udajeZakazka_Udaje1.c1dateTimePickerDokonceniVarianta.Value)
                                                MessageBox.Show(StringResource.GetString("strZmenaDatumuDok"));
                                        }
                                    }
                                }
                                break;
                                #endregion Zakazka
                            case TYP_UZLU.r_objekty:
                                #region Objekt
                                {
                                    // The object is fetched by its tree code and parent code. For
                                    // a new node it is asked to create the row; for an existing
                                    // node it is asked to store the edited properties.
                                    IEtapa aktualniObjekt = AktualniV.Varianta.IVar.VratEtapu(uzelSelectedNode.KodRStrom, uzelSelectedNode.KodPredchudceRStrom);
                                    // The node and its parent are kept in locals because
                                    // SelectedNode is cleared while the node is removed and
                                    // reinserted.
                                    TreeNode actNode = SelectedNode;
                                    TreeNode actParent = SelectedNode.Parent;
                                    // The form dates are captured before saving. At the end of
                                    // this case they are compared by calendar day with what the
                                    // reloaded form shows.
                                    DateTime stavZahajeni = (ucBaseStrongRef as ucObjektUdaje).FrmZahajeni;
                                    DateTime stavDokonceni = (ucBaseStrongRef as ucObjektUdaje).FrmDokonceni;

                                    // A node carrying the new-item code has no database row yet.
                                    // VytvorNovouPolozku creates it, and the first row it returns
                                    // becomes the node's new Uzel tag.
                                    if (uzelSelectedNode.KodRStrom == ConstDef.NOVAPOLOZKA)
                                    {
                                        DataSet novaDS = aktualniObjekt.VytvorNovouPolozku((ucBaseStrongRef as ucObjektUdaje).VetaDS, (ucBaseStrongRef as ucObjektUdaje).VratDataKVaSRproSave());
                                        // Supplements are stored only when the supplement control
                                        // exists. Here their result does not stop the save, unlike
                                        // the existing-object path.
                                        if ((ucBaseStrongRef as ucObjektUdaje).dodatky1 != null) (ucBaseStrongRef as ucObjektUdaje).UlozDodatky();
                                        (ucBaseStrongRef as ucObjektUdaje).AktivujJeZmena(false);
                                        SelectedNode.Tag = new Uzel(novaDS.Tables[0].Rows[0]);
                                        actNode.Text = (ucBaseStrongRef as ucObjektUdaje).VratPopisPolozkyDoStromu();

                                        // Repositioning pattern shared by every case: compute the
                                        // alphabetical index among the siblings, raise
                                        // SuspendBeforeSelect, clear the selection, remove the
                                        // node and insert it at the index, select it again and
                                        // lower the flag. The true argument is used for nodes just
                                        // created.
                                        int inserPosition = PridejUzelSAbecednimPoradim(actParent.Nodes, actNode.Text, true);
                                        // Clearing the selection before removal keeps the tree
                                        // from moving the selection to a neighbour while the
                                        // selected node is taken out and put back.
                                        SuspendBeforeSelect = true;
                                        this.SelectedNode = null;
                                        actParent.Nodes.Remove(actNode);
                                        actParent.Nodes.Insert(inserPosition, actNode);
                                        this.SelectedNode = actNode;
                                        SuspendBeforeSelect = false;
                                        (ucBaseStrongRef as ucObjektUdaje).NactiZnovu(SelectedNode);
                                        (ucBaseStrongRef as ucObjektUdaje)._PovolZakladaniDodatku = true;
                                        (ucBaseStrongRef as ucObjektUdaje).AktualizujTypPkvProSave();
                                    }
                                    else
                                    {
                                        (ucBaseStrongRef as ucObjektUdaje).AktualizujDatumyTELDAREL();
                                        (ucBaseStrongRef as ucObjektUdaje).AktualizujDatumy();
                                        (ucBaseStrongRef as ucObjektUdaje).AktualizujTypPkvProSave();
                                        (ucBaseStrongRef as ucObjektUdaje).ZmenaDodavatele();
                                        // A failed supplement save stops the object save before
                                        // its properties are written. The finally block still
                                        // restores the cursor, toolbar and refresh.
                                        if ((ucBaseStrongRef as ucObjektUdaje).dodatky1 != null && !(ucBaseStrongRef as ucObjektUdaje).UlozDodatky())
                                        {
                                            return false;
                                        }
                                        (ucBaseStrongRef as ucObjektUdaje).VlozTypCerpani();
                                        (ucBaseStrongRef as ucObjektUdaje).VlozTypSdruzeni();
                                        (ucBaseStrongRef as ucObjektUdaje).VlozDefAktivita();

                                        // Sub-object dates are checked only when the variant's
                                        // typ_hgm is not the boxed byte 1. Object.Equals also
                                        // compares the type, so an int 1 would not match here.
                                        if (!Object.Equals((AktualniV.Varianta.IVar as IRstrom).VratVlastnost("typ_hgm"), (byte)1)) //textbox goodwill kod 2744
                                        {
                                            // The stored dates and the form dates are compared by
                                            // calendar day only, so a difference in the time part
                                            // alone does not count.
                                            DataSet dsDatumy = ((IPrvek)aktualniObjekt).VratVlastnosti("zahajeni", "dokonceni");
                                            if (((DateTime)dsDatumy.Tables[0].Rows[0]["zahajeni"]).Date != ((DateTime)(ucBaseStrongRef as ucObjektUdaje).VetaDS.Tables[0].Rows[0]["zahajeni"]).Date
                                                    || ((DateTime)dsDatumy.Tables[0].Rows[0]["dokonceni"]).Date != ((DateTime)(ucBaseStrongRef as ucObjektUdaje).VetaDS.Tables[0].Rows[0]["dokonceni"]).Date)
                                            {
                                                // AktualizujDatumyPodobjektu is first called with
                                                // true. Only when that returns true and the user
                                                // agrees is it called again with false and the same
                                                // dates. Answering No copies the stored dates back
                                                // into the form row, so the update below keeps them.
                                                if (AktualniV.Varianta.IVar.AktualizujDatumyPodobjektu(true, aktualniObjekt.KodVety, (int)TYP_UZLU.r_objekty, (DateTime)(ucBaseStrongRef as ucObjektUdaje).VetaDS.Tables["r_etapy_var"].Rows[0]["zahajeni"], (DateTime)(ucBaseStrongRef as ucObjektUdaje).VetaDS.Tables["r_etapy_var"].Rows[0]["dokonceni"]))
                                                {
                                                    if (MessageBox.Show(StringResource.GetString("strZmenaDatumuDotazObjekt"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                                        AktualniV.Varianta.IVar.AktualizujDatumyPodobjektu(false, aktualniObjekt.KodVety, (int)TYP_UZLU.r_objekty, (DateTime)(ucBaseStrongRef as ucObjektUdaje).VetaDS.Tables["r_etapy_var"].Rows[0]["zahajeni"], (DateTime)(ucBaseStrongRef as ucObjektUdaje).VetaDS.Tables["r_etapy_var"].Rows[0]["dokonceni"]);
                                                    else
                                                    {
                                                        (ucBaseStrongRef as ucObjektUdaje).VetaDS.Tables["r_etapy_var"].Rows[0]["zahajeni"] = (DateTime)dsDatumy.Tables[0].Rows[0]["zahajeni"];
                                                        (ucBaseStrongRef as ucObjektUdaje).VetaDS.Tables["r_etapy_var"].Rows[0]["dokonceni"] = (DateTime)dsDatumy.Tables[0].Rows[0]["dokonceni"];
                                                    }
                                                }
                                            }
                                        }
                                        // Writes the object row together with the data from
                                        // VratDataKVaSRproSave. It runs after the date handling,
                                        // so any dates copied back above are the ones written.
                                        aktualniObjekt.UpdateVlastnosti((ucBaseStrongRef as ucObjektUdaje).VetaDS, (ucBaseStrongRef as ucObjektUdaje).VratDataKVaSRproSave());
                                        // GetChanges returns null when the data set holds no
                                        // pending changes, and then the SPP comparison is skipped.
                                        if (Tools.SdileneObjekty.ModulASPESpravce.TELDAREL && (ucBaseStrongRef as ucObjektUdaje).VetaDS.GetChanges() != null)
                                        {
                                            // A copy is used so that RejectChanges restores the
                                            // original values without touching VetaDS. Comparing
                                            // the copy with the current row shows whether
                                            // k_teldarel_spp_v changed.
                                            DataTable oldSaveRecord = (ucBaseStrongRef as ucObjektUdaje).VetaDS.Tables["r_etapy_var"].Copy();
                                            oldSaveRecord.RejectChanges();
                                            if (!Object.Equals(oldSaveRecord.Rows[0]["k_teldarel_spp_v"], (ucBaseStrongRef as ucObjektUdaje).VetaDS.Tables["r_etapy_var"].Rows[0]["k_teldarel_spp_v"]))
                                                MessageBox.Show(StringResource.GetString("strZmenaSPPHotovo"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        // The contract variant row is looked up with typ_ceny 2
                                        // and the variant code joined into the filter. With no
                                        // such row, the frmNahrazeniVadnychPKVaPSR dialog runs;
                                        // otherwise the prime prices are refreshed directly.
                                        if (AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_zakazky_var", new string[] { "kod" }, "kod = " + (AktualniV.Varianta.IVar as IRstrom).KodVety + " AND typ_ceny = 2").Tables[0].Rows.Count == 0)
                                        {
                                            // The form is disposed by the using block once
                                            // ShowDialog3 returns.
                                            using (modulAspe.UzitecneTridy.frmNahrazeniVadnychPKVaPSR frRep = new modulAspe.UzitecneTridy.frmNahrazeniVadnychPKVaPSR(AktualniV.Varianta.IVar))
                                            {
                                                frRep.KontrolaPredZavrenim = true;
                                                // The starting values are overwritten at once by the
                                                // variant's k_sr and k_kv properties, which are then
                                                // passed in kv, sr order.
                                                int kod_sr = -1;
                                                int kod_kv = -1;

                                                kod_sr = (int)(AktualniV.Varianta.IVar as IRstrom).VratVlastnost("k_sr");
                                                kod_kv = (int)(AktualniV.Varianta.IVar as IRstrom).VratVlastnost("k_kv");
                                                frRep.ShowDialog3(kod_kv, kod_sr);
                                            }
                                        }
                                        else AktualniV.Varianta.IVar.AktualizujPRPrimeCeny();

                                        (ucBaseStrongRef as ucObjektUdaje).AktivujJeZmena(false);
                                        // The change flag is cleared before the node text is
                                        // rebuilt. The existing object is then moved like a new
                                        // one, but with false passed where the new-item path
                                        // passes true.
                                        actNode.Text = (ucBaseStrongRef as ucObjektUdaje).VratPopisPolozkyDoStromu();
                                        int inserPosition = PridejUzelSAbecednimPoradim(actParent.Nodes, actNode.Text, false);
                                        SuspendBeforeSelect = true;
                                        this.SelectedNode = null;
                                        actParent.Nodes.Remove(actNode);
                                        actParent.Nodes.Insert(inserPosition, actNode);
                                        this.SelectedNode = actNode;
                                        SuspendBeforeSelect = false;
                                        (ucBaseStrongRef as ucObjektUdaje).NactiZnovu(SelectedNode);
                                    }

                                    // Same message rule as for the contract. It compares the
                                    // calendar days captured before the save with the dates the
                                    // reloaded form now shows.
                                    if ((AktualniV.Varianta.IVar as IPrvekHarmonogram).VratHgmJakoObalKrovka())
                                    {
                                        if (stavZahajeni.Date != (ucBaseStrongRef as ucObjektUdaje).FrmZahajeni.Date)
                                            MessageBox.Show(StringResource.GetString("strZmenaDatumuZah"));
                                    }
                                    else if (stavZahajeni.Date != (ucBaseStrongRef as ucObjektUdaje).FrmZahajeni.Date
                                                && stavDokonceni.Date != (ucBaseStrongRef as ucObjektUdaje).FrmDokonceni.Date)
                                        MessageBox.Show(StringResource.GetString("strZmenaDatumuOba"));

                                    else
                                    {
                                        if (stavZahajeni.Date != (ucBaseStrongRef as ucObjektUdaje).FrmZahajeni.Date)
                                            MessageBox.Show(StringResource.GetString("strZmenaDatumuZah"));

                                        if (stavDokonceni.Date != (ucBaseStrongRef as ucObjektUdaje).FrmDokonceni.Date)
                                            MessageBox.Show(StringResource.GetString("strZmenaDatumuDok"));
                                    }
                                    // In TELDAREL mode, outside the Zakazka module, the node is
                                    // coloured red with a tooltip when KontrolaSPP fails, and set
                                    // back to black when it passes.
                                    if (Tools.SdileneObjekty.ModulASPESpravce.TELDAREL && Tools.SdileneObjekty.BeziciModul != Tools.TYP_MODULU.Zakazka)
                                    {
                                        if ((ucBaseStrongRef as ucObjektUdaje).KontrolaSPP())
                                        {
                                            actNode.ForeColor = Color.Black;
                                            actNode.ToolTipText = "";
                                        }
                                        else
                                        {
                                            actNode.ForeColor = Color.Red;
                                            actNode.ToolTipText = StringResource.GetString("strSPPneprirazeno");
                                        }
                                    }
                                }
                                #endregion Objekt
                                break;
                            case TYP_UZLU.r_stavebni_dily:
                                #region Stavebni dil
                                {
                                    // The building part is fetched before validation, but nothing
                                    // is written until both required fields are filled.
                                    IStavebniDil stDil = AktualniV.Varianta.IVar.VratStavebniDil(uzelSelectedNode.KodRStrom, uzelSelectedNode.KodPredchudceRStrom);
                                    TreeNode actNode = SelectedNode;
                                    TreeNode actParent = SelectedNode.Parent;
                                    // A missing znacka or k_typ_sr throws ChybaUdaje. The outer
                                    // catch shows it as an error box, the method returns false,
                                    // and the edits stay in the form.
                                    if ((ucBaseStrongRef as ucSDudaje).VetaDS.Tables[0].Rows[0]["znacka"] == DBNull.Value)
                                    {
                                        throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.ChybaUdaje, StringResource.GetString("strVyplnitUdaj"));
                                    }
                                    if ((ucBaseStrongRef as ucSDudaje).VetaDS.Tables[0].Rows[0]["k_typ_sr"] == DBNull.Value)
                                    {
                                        throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.ChybaUdaje, StringResource.GetString("strVypnitTypSR"));
                                    }

                                    // A new part is created first and then moved. An existing part
                                    // is moved first and then written.
                                    if (uzelSelectedNode.KodRStrom == ConstDef.NOVAPOLOZKA)
                                    {
                                        DataSet novaDS = stDil.VytvorNovouPolozku((ucBaseStrongRef as ucSDudaje).VetaDS);
                                        SelectedNode.Tag = new Uzel(novaDS.Tables[0].Rows[0]);
                                        // NodeFont is set back to the tree's own font once the
                                        // node has a real row.
                                        SelectedNode.NodeFont = this.Font;
                                        actNode.Text = (ucBaseStrongRef as ucSDudaje).VratPopisPolozkyDoStromu();

                                        int inserPosition = PridejUzelSAbecednimPoradim(actParent.Nodes, actNode.Text, true);
                                        SuspendBeforeSelect = true;
                                        this.SelectedNode = null;
                                        actParent.Nodes.Remove(actNode);
                                        actParent.Nodes.Insert(inserPosition, actNode);
                                        this.SelectedNode = actNode;
                                        SuspendBeforeSelect = false;
                                        (ucBaseStrongRef as ucSDudaje).NactiZnovu(SelectedNode);
                                    }
                                    else
                                    {
                                        actNode.Text = (ucBaseStrongRef as ucSDudaje).VratPopisPolozkyDoStromu();
                                        int inserPosition = PridejUzelSAbecednimPoradim(actParent.Nodes, actNode.Text, false);
                                        SuspendBeforeSelect = true;
                                        this.SelectedNode = null;
                                        actParent.Nodes.Remove(actNode);
                                        actParent.Nodes.Insert(inserPosition, actNode);
                                        this.SelectedNode = actNode;
                                        SuspendBeforeSelect = false;
                                        // UpdateVlastnosti writes the part's row after the node
                                        // has been re-sorted under its new text.
                                        stDil.UpdateVlastnosti((ucBaseStrongRef as ucSDudaje).VetaDS);

                                        // The cover-sheet change flag is read before NactiZnovu
                                        // reloads the control. It decides whether to offer passing
                                        // the cover sheet type down to subordinate items, and it
                                        // is cleared only after that question.
                                        bool kryciList = (ucBaseStrongRef as ucSDudaje)._BylaZmenaKL;
                                        (ucBaseStrongRef as ucSDudaje).NacitamUdaje = true; //goodwill kod 3730
                                        (ucBaseStrongRef as ucSDudaje).NactiZnovu(SelectedNode);
                                        (ucBaseStrongRef as ucSDudaje).NacitamUdaje = false;
                                        if (kryciList)
                                        {
                                            if (MessageBox.Show(StringResource.GetString("strBylZmenenTypKricihoListu"), "Aspe", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                stDil.UpdateKLNaPodrizenychPolozkach(((ucSDudaje)ucBaseStrongRef).VetaDS);
                                            (ucBaseStrongRef as ucSDudaje)._BylaZmenaKL = false;
                                        }
                                    }
                                }
                                #endregion Stavebni dil
                                break;
                            case TYP_UZLU.r_ps:
                                #region Polozka rozpoctu
                                {
                                    // varPR is the current variant. It supplies the item objects,
                                    // the part objects and the SQL access used by the DZ check.
                                    IVarianta varPR = AktualniV.Varianta.IVar;

                                    IPolozkaRozpoctu aktualniPR = null;

                                    //pokud je přítomen sloupec, pak dojde k chybě při ukládání
                                    if (((ucBaseStrongRef as ucPRUdaje).VetaDS.Tables[0].Columns.Contains("jecerpZP-1")))
                                        (ucBaseStrongRef as ucPRUdaje).VetaDS.Tables[0].Columns.Remove("jecerpZP-1");

                                    (ucBaseStrongRef as ucPRUdaje).NastavAktivituPolozky();

                                    //před uložením ještě provedu kontrolu PRvOC při tvorbě nové řádky, pokud se jedná o externího dodavatele, viz. set_cerp.sql ->   SELECT * FROM dbo.uf_KontrolaVkladaniPRvociDZ (8894519, '1090', 'NM') kod vet, znacka polozky, dz
                                    if (uzelSelectedNode.KodRStrom == ConstDef.NOVAPOLOZKA || (ucBaseStrongRef as ucPRUdaje).ZmenaZnacky)
                                    {
                                        // The DZ check runs only for a new item or a changed
                                        // znacka, and only when the row names a dz. The result row
                                        // supplies vkladani_povoleno, bez_upozorneni and
                                        // k_polozka_dz.
                                        DataRow polozkaDR = (ucBaseStrongRef as ucPRUdaje).VetaDS.Tables[0].Rows[0];
                                        if (polozkaDR["dz"] != DBNull.Value)
                                        {

                                            // znacka and dz are placed inside quoted SQL literals,
                                            // with each single quote doubled as SQL string
                                            // literals require.
                                            DataSet potomciSetrid = varPR.ProvedPrikazVracejiciData(string.Format("select * from dbo.uf_KontrolaVkladaniPRvociDZ({0}, '{1}', '{2}')",
                                                                                ((IRstrom)varPR).KodVety,
                                                                                polozkaDR["znacka"].ToString().Replace("'", "''"),
                                                                                polozkaDR["dz"].ToString().Replace("'", "''")));
                                            // This is the same typ_ceny 2 lookup as for objects.
                                            // When such a row exists, k_typ_pkv is cleared and the
                                            // prime prices are refreshed before the DZ result is
                                            // evaluated.
                                            if (AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_zakazky_var", new string[] { "kod" }, "kod = " + (AktualniV.Varianta.IVar as IRstrom).KodVety + " AND typ_ceny = 2").Tables[0].Rows.Count > 0)
                                            {
                                                ///pokud existuje databáze prvků výkazu výměr, pak je třeba pozdeji aktualizovat PRvOC, pokud je typ PKV nastaven na Zásobník, nebo JKSO+
                                                /// toto se ale týká pouze PS, protože PR získané z DZ má typ ceny definován ve vlastnosti prvku v DZu
                                                polozkaDR["k_typ_pkv"] = DBNull.Value;
                                                AktualniV.Varianta.IVar.AktualizujPRPrimeCeny();
                                            }

                                            // Only the first row of the function result is read.
                                            // An empty or missing result skips the DZ warning, and
                                            // the item is saved.
                                            if (potomciSetrid != null && potomciSetrid.Tables.Count > 0 && potomciSetrid.Tables[0].Rows.Count > 0)
                                            {
                                                bool vkladaniPovoleno = (bool)potomciSetrid.Tables[0].Rows[0]["vkladani_povoleno"];

                                                bool bez_upozorneni = Convert.ToBoolean(potomciSetrid.Tables[0].Rows[0]["bez_upozorneni"]);

                                                //není přítomna záznam DZ
                                                if (potomciSetrid.Tables[0].Rows[0]["k_polozka_dz"] == DBNull.Value)
                                                {
                                                    // Cases where the DZ has no matching record: a new
                                                    // item with insertion not allowed is refused with an
                                                    // error and false. Otherwise only a warning appears,
                                                    // unless bez_upozorneni is set. Example: a new item
                                                    // with vkladani_povoleno false gets the error; a
                                                    // renamed existing item with the same values gets
                                                    // the warning and is saved.
                                                    if (!vkladaniPovoleno && uzelSelectedNode.KodRStrom == ConstDef.NOVAPOLOZKA)
                                                    {
                                                        MessageBox.Show(string.Format(StringResource.GetString("strPolozkaMimoDZ") + " \n\n " + StringResource.GetString("strPRNoSave"), polozkaDR["znacka"], polozkaDR["dz"]), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        // Returning here leaves ZmenaZnacky set, since it is
                                                        // cleared only after this block.
                                                        return false;

                                                    }
                                                    else
                                                    {
                                                        if (!bez_upozorneni)
                                                        {
                                                            MessageBox.Show(string.Format(StringResource.GetString("strPolozkaMimoDZ"), polozkaDR["znacka"], polozkaDR["dz"]), StringResource.GetString("strCaution"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                        }
                                                    }
                                                }
                                            }

                                            ((ucPRUdaje)ucBaseStrongRef).ZmenaZnacky = false;
                                        }
                                    }

                                    // When the realizace tab was the last one shown, only the
                                    // realizace data are written. The method then returns without
                                    // the checks and tree moves below.
                                    if ((ucBaseStrongRef as ucPRUdaje).oldTabPage == (ucBaseStrongRef as ucPRUdaje).tpRealizace)
                                    {
                                        aktualniPR = varPR.VratPolozkuRozpoctu(uzelSelectedNode.KodRStrom, uzelSelectedNode.KodPredchudceRStrom);

                                        // These starting values are compared only when
                                        // _ZobrazeniBezSD is set, and in that case they are first
                                        // replaced by the realizace form dates.
                                        DateTime stavZ = DateTime.MinValue;
                                        DateTime stavK = DateTime.MaxValue;
                                        if (_ZobrazeniBezSD)
                                        {
                                            stavZ = (ucBaseStrongRef as ucPRUdaje).ucPRRealizace.FrmZahajeni;
                                            stavK = (ucBaseStrongRef as ucPRUdaje).ucPRRealizace.FrmDokonceni;
                                        }

                                        try
                                        {
                                            // A PspravaDat error is shown under the save-failed
                                            // title, and other AspeExceptions go to ZpracujChybu.
                                            // In both cases the realizace control is reloaded
                                            // after the catch.
                                            aktualniPR.UpdateVlastnosti((ucBaseStrongRef as ucPRUdaje).ucPRRealizace.VetaDSSave());
                                        }
                                        catch (AspeSdilene.AspeException aex)
                                        {
                                            if (aex.ID == ErrorID.PspravaDat)
                                                MessageBox.Show(aex.Message, StringResource.GetString("strErrorCannotSaveRecord"));
                                            else
                                                modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(aex));
                                        }

                                        (ucBaseStrongRef as ucPRUdaje).ucPRRealizace.NactiDataucUdaje(SelectedNode);
                                        (ucBaseStrongRef as ucPRUdaje).ucPRRealizace.NactiZnovu(SelectedNode);

                                        // Both dates changed gives one combined message; otherwise
                                        // each changed date gets its own. These dates are compared
                                        // with their time part, unlike the object case.
                                        if (_ZobrazeniBezSD)
                                        {
                                            if (stavZ != (ucBaseStrongRef as ucPRUdaje).ucPRRealizace.FrmZahajeni && stavK != (ucBaseStrongRef as ucPRUdaje).ucPRRealizace.FrmDokonceni)
                                                MessageBox.Show(StringResource.GetString("strZmenaDatumuOba"));

                                            else
                                            {
                                                if (stavZ != (ucBaseStrongRef as ucPRUdaje).ucPRRealizace.FrmZahajeni)
                                                    MessageBox.Show(StringResource.GetString("strZmenaDatumuZah"));

                                                if (stavK != (ucBaseStrongRef as ucPRUdaje).ucPRRealizace.FrmDokonceni)
                                                    MessageBox.Show(StringResource.GetString("strZmenaDatumuDok"));
                                            }
                                        }

                                        // vratitUlozeni is still false here, so this path returns
                                        // false even after a successful write. The finally block
                                        // still runs.
                                        return vratitUlozeni;
                                    }

                                    // An item node whose control is not ucPRUdaje returns false
                                    // here without writing.
                                    if (!(ucBaseStrongRef is ucPRUdaje))
                                    {
                                        return vratitUlozeni;
                                    }
                                    // The parent's tag decides where a new item may be placed and
                                    // whether k_typ_sr is required.
                                    Uzel predch = (Uzel)SelectedNode.Parent.Tag;

                                    if (aktualniPR == null)
                                    {
                                        aktualniPR = varPR.VratPolozkuRozpoctu(uzelSelectedNode.KodRStrom, uzelSelectedNode.KodPredchudceRStrom);
                                    }

                                    // k_typ_sr is required only when the item sits directly under
                                    // a building part.
                                    if ((ucBaseStrongRef as ucPRUdaje).VetaDS.Tables[0].Rows[0]["k_typ_sr"] == DBNull.Value && (predch.TypUzlu == TYP_UZLU.r_stavebni_dily))
                                    {
                                        throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.ChybaUdaje, StringResource.GetString("strGBitemMustBeFilled"));
                                    }
                                    if ((ucBaseStrongRef as ucPRUdaje).VetaDS.Tables[0].Rows[0]["znacka"] == DBNull.Value)
                                    {
                                        throw new AspeSdilene.AspeException(ErrorID.ChybaUdaje, StringResource.GetString("strSymbolFieldMustBeFilled"));
                                    }

                                    // The unit check gives -1 when it finds nothing. Any other
                                    // value is used as a c_mj row code, whose znacka goes into the
                                    // error text.
                                    object kodRadkyDuplMJ = (ucBaseStrongRef as ucPRUdaje).ProvedKontroluMJnaShodnychPolozkachStavby();
                                    if (!Object.Equals(kodRadkyDuplMJ, -1))
                                    {
                                        throw new AspeSdilene.AspeException(ErrorID.ChybaUdaje, string.Format(StringResource.GetString("strRozpocetMernouJNelzePouzit"), aktualniPR.VratHodnotuZJineTabulky((int)kodRadkyDuplMJ, "c_mj", "znacka")));
                                    }

                                    // Walks up from the parent until it reaches an object node.
                                    // That object limits the duplicate check and is the target
                                    // when a new item is created together with a building part.
                                    TreeNode actNode = SelectedNode.Parent;
                                    Uzel uzelStavebnihoDilu = (Uzel)actNode.Tag;
                                    bool pretahujPopRadkyPriZmene = false;
                                    while (uzelStavebnihoDilu.TypUzlu != TYP_UZLU.r_objekty)
                                    {
                                        actNode = actNode.Parent;
                                        uzelStavebnihoDilu = (Uzel)actNode.Tag;
                                    }

                                    // The duplicate check gives 0 when no other item in the object
                                    // has the same znacka. The two messages differ only by the
                                    // view without building parts.
                                    object kodRadkyDuplicity = (ucBaseStrongRef as ucPRUdaje).ProvedKontroluDuplicitNaPolozkachStavby(uzelStavebnihoDilu);
                                    if (!Object.Equals(kodRadkyDuplicity, 0))
                                    {//nalezeni PS s duplicitni znackou
                                        if (_ZobrazeniBezSD)
                                            throw new AspeSdilene.AspeException(ErrorID.ChybaUdaje, StringResource.GetString("strJinaPRMaStejnouZnackuVarAgr"));
                                        else
                                            throw new AspeSdilene.AspeException(ErrorID.ChybaUdaje, StringResource.GetString("strJinaPRMaStejnouZnackuVar"));
                                    }


                                    // Raised here for the whole item save. The outer finally block
                                    // lowers it again whichever path is taken.
                                    SuspendBeforeSelect = true;

                                    // Form dates are captured only in the view without building
                                    // parts and outside the Planovani module, which is the same
                                    // condition that later shows the date messages.
                                    DateTime stavZahajeni = DateTime.MinValue;
                                    DateTime stavDokonceni = DateTime.MaxValue;
                                    if (_ZobrazeniBezSD && Tools.SdileneObjekty.BeziciModul != Tools.TYP_MODULU.Planovani)
                                    {
                                        stavZahajeni = (ucBaseStrongRef as ucPRUdaje).FrmZahajeni;
                                        stavDokonceni = (ucBaseStrongRef as ucPRUdaje).FrmDokonceni;
                                    }

                                    // New item: either it is created under the selected parent, or
                                    // it is created together with a building part under the object
                                    // found above.
                                    if (uzelSelectedNode.KodRStrom == ConstDef.NOVAPOLOZKA)
                                    {
                                        // tvorPS comes from the variant's priraz_pr_sd option.
                                        // Null or DBNull leaves it false, and only a boxed true
                                        // turns it on.
                                        bool tvorPS = false;
                                        if (varPR != null)
                                        {
                                            object aa = varPR.VratVlastnost("priraz_pr_sd");
                                            if (aa != null && aa != DBNull.Value)
                                            {
                                                if (Object.Equals(aa, true))
                                                {
                                                    tvorPS = true; // od verze 7.3k je možnost nastavit ve volbách rozpočtu,zda se má automaticky tvořit PS, když se vytváří nová PR
                                                }
                                                else
                                                {
                                                    tvorPS = false;
                                                }
                                            }
                                        }

                                        // Plain creation under the selected parent happens when
                                        // tvorPS is off and the parent is a part or an item, or
                                        // when tvorPS is on and the parent is an item. Example:
                                        // tvorPS on with a building part as parent takes the
                                        // VytvorNovouPolozkuSeSD path instead.
                                        if ((!tvorPS && (predch.TypUzlu == TYP_UZLU.r_stavebni_dily || predch.TypUzlu == TYP_UZLU.r_ps))
                                            ||
                                            (tvorPS && predch.TypUzlu == TYP_UZLU.r_ps)
                                            )//ověřím zda stavební díl nemá podřízené díly a nepřirazuji PR do stavebního dílu 
                                        {
                                            // The first row returned becomes the node tag, and its
                                            // Kod is handed to KodyProVykazVymer.
                                            DataSet novaDS = aktualniPR.VytvorNovouPolozku((ucBaseStrongRef as ucPRUdaje).VetaDS);
                                            SelectedNode.Tag = new Uzel(novaDS.Tables[0].Rows[0]);
                                            Uzel _prNodeTag = (Uzel)SelectedNode.Tag;
                                            (ucBaseStrongRef as ucPRUdaje).KodyProVykazVymer(_prNodeTag.Kod);

                                            SelectedNode.NodeFont = Font;

                                            TreeNode actPolozka = SelectedNode;
                                            TreeNode actPredchudce = SelectedNode.Parent;

                                            actPolozka.Text = (ucBaseStrongRef as ucPRUdaje).VratPopisPolozkyDoStromu();
                                            // This call uses the overload that takes only the node
                                            // list and the text.
                                            int inserPosition = PridejUzelSAbecednimPoradim(actPredchudce.Nodes, actPolozka.Text);

                                            // SuspendBeforeSelect was already raised for the item
                                            // save, so it is not set again around this move.
                                            this.SelectedNode = null;
                                            actPredchudce.Nodes.Remove(actPolozka);
                                            actPredchudce.Nodes.Insert(inserPosition, actPolozka);
                                            this.SelectedNode = actPolozka;
                                            (ucBaseStrongRef as ucPRUdaje).NactiZnovu(SelectedNode);
                                        }
                                        else
                                        {
                                            // pretriditRostry and filtrovatRostry come back from
                                            // VytvorNovouPolozkuSeSD. The result's row 0 is the
                                            // new item, and row 1 is the building part it was
                                            // placed in.
                                            bool pretriditRostry = false;
                                            bool filtrovatRostry = true;
                                            DataSet newDs = aktualniPR.VytvorNovouPolozkuSeSD((ucBaseStrongRef as ucPRUdaje).VetaDS, uzelStavebnihoDilu.KodRStrom, uzelStavebnihoDilu.KodPredchudceRStrom
                                                                                              , out pretriditRostry, out filtrovatRostry);
                                            Uzel _prNodeTag = new Uzel(newDs.Tables[0].Rows[0]);
                                            (ucBaseStrongRef as ucPRUdaje).KodyProVykazVymer(_prNodeTag.Kod);

                                            actNode.Expand();
                                            (ucBaseStrongRef as ucPRUdaje).IgnoreAllChanges();

                                            SelectedNode.Tag = new Uzel(newDs.Tables[0].Rows[0]);
                                            // Row 1's kod and k_predch identify the building part
                                            // node that has to be found or created in the tree.
                                            int kodSD = (int)newDs.Tables[0].Rows[1]["kod"];
                                            int pred = (int)newDs.Tables[0].Rows[1]["k_predch"];
                                            IStavebniDil tempStDil = varPR.VratStavebniDil(kodSD, pred);

                                            // With pretriditRostry set and parts shown, a new part
                                            // node is added under the object. The new-item node
                                            // that started the save is removed, and the selection
                                            // moves to the part's only child.
                                            if (pretriditRostry)
                                            {
                                                if (!_ZobrazeniBezSD)
                                                {
                                                    TreeNode node1 = actNode.Nodes.Add(tempStDil.VratPopisUzlu());
                                                    node1.Tag = new Uzel(tempStDil.KodVety, tempStDil.KodRStrom, tempStDil.KodPredchudceRStrom, TYP_UZLU.r_stavebni_dily);
                                                    PriradIkonu(node1, TYP_UZLU.r_stavebni_dily);
                                                    // A single × child with a null tag is the shape that
                                                    // the isNoSDTag test further down recognises.
                                                    node1.Nodes.Add(@"×");
                                                    node1.Nodes[0].Tag = null;
                                                    node1.Expand();
                                                    // The old node is removed only after the selection
                                                    // has moved, so a removed node is never the selected
                                                    // one.
                                                    TreeNode actSDAfterClass = SelectedNode;
                                                    this.SelectedNode = node1.Nodes[0];
                                                    if (actSDAfterClass != null)
                                                        actSDAfterClass.Remove();

                                                    (ucBaseStrongRef as ucPRUdaje).IgnoreAllChanges();

                                                    // When filtrovatRostry comes back false, the user
                                                    // may pick an SR code in frmNahradaPKL, and
                                                    // ZmenPolozkyKL applies it. Cancel or an empty KodX
                                                    // leaves the part unchanged.
                                                    if (!filtrovatRostry)
                                                    {
                                                        using (frmNahradaPKL frm = new frmNahradaPKL())
                                                        {
                                                            if (frm.ShowDialog() == DialogResult.OK)
                                                            {
                                                                if (frm.ucAutoLookSR.likeTextBox.KodX != DBNull.Value)
                                                                {
                                                                    tempStDil.ZmenPolozkyKL(aktualniPR, (int)frm.ucAutoLookSR.likeTextBox.KodX);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // In the view without parts, the selected node
                                                    // itself is renamed and re-sorted under the object,
                                                    // with the flags passed to
                                                    // PridejUzelSAbecednimPoradim depending on the view.
                                                    SelectedNode.NodeFont = Font;
                                                    TreeNode SDNode = SelectedNode;
                                                    SDNode.Text = (ucBaseStrongRef as ucPRUdaje).VratPopisPolozkyDoStromu();
                                                    int inserPosition1 = 0;
                                                    if (!_ZobrazeniBezSD)
                                                        inserPosition1 = PridejUzelSAbecednimPoradim(actNode.Nodes, SDNode.Text, true);
                                                    else
                                                        inserPosition1 = PridejUzelSAbecednimPoradim(actNode.Nodes, SDNode.Text, false, true);

                                                    this.SelectedNode = null;
                                                    actNode.Nodes.Remove(SDNode);
                                                    actNode.Nodes.Insert(inserPosition1, SDNode);
                                                    this.SelectedNode = SDNode;
                                                }
                                            }
                                            else
                                            {
                                                // Without re-sorting, the target is the object node
                                                // itself in the view without parts. Otherwise it is
                                                // the part child whose KodRStrom and
                                                // KodPredchudceRStrom equal row 1's kod and
                                                // k_predch.
                                                TreeNode NodeVyberu = null;
                                                if (_ZobrazeniBezSD)
                                                {
                                                    NodeVyberu = actNode;
                                                }
                                                else
                                                {
                                                    foreach (TreeNode SDNode in actNode.Nodes)
                                                    {
                                                        Uzel nodeTag = (Uzel)SDNode.Tag;
                                                        if (nodeTag.KodRStrom == kodSD && nodeTag.KodPredchudceRStrom == pred)
                                                        {
                                                            NodeVyberu = SDNode;
                                                            break;
                                                        }
                                                    }
                                                }

                                                if (NodeVyberu != null)
                                                {
                                                    TreeNode deleteSD = SelectedNode;
                                                    // When the target has only the × child, no item node
                                                    // is built here. After Expand, the loop below
                                                    // searches the target's children for the new item's
                                                    // codes and selects the match, if one exists.
                                                    bool isNoSDTag = NodeVyberu.Nodes.Count == 1 && NodeVyberu.Nodes[0].Text == "×";

                                                    if (!NodeVyberu.IsExpanded)
                                                        NodeVyberu.Expand();

                                                    // Row 0 supplies the new item's codes for building
                                                    // or finding its node.
                                                    int KodPS = (int)newDs.Tables[0].Rows[0]["kod"];
                                                    int predPS = (int)newDs.Tables[0].Rows[0]["k_predch"];

                                                    if (!isNoSDTag)
                                                    {
                                                        IPolozkaRozpoctu newPr = varPR.VratPolozkuRozpoctu(KodPS, predPS);
                                                        TreeNode PRnode = new TreeNode((ucBaseStrongRef as ucPRUdaje).VratPopisPolozkyDoStromu());
                                                        PRnode.Tag = new Uzel(newPr.KodVety, newPr.KodRStrom, newPr.KodPredchudceRStrom, TYP_UZLU.r_ps);
                                                        // An item whose pol_dod is true is drawn in the
                                                        // supplement colour.
                                                        if (Object.Equals((ucBaseStrongRef as ucPRUdaje).VetaDS.Tables[0].Rows[0]["pol_dod"], true))
                                                            PRnode.ForeColor = QuareNia.SdileneCtrls.Barvy.PRZalozenaDodatkem;
                                                        PriradIkonu(PRnode, TYP_UZLU.r_ps);
                                                        // In the view without parts the computed index is
                                                        // shifted by one before inserting; with parts shown
                                                        // it is used as returned.
                                                        int inserPosition = 0;
                                                        if (!_ZobrazeniBezSD)
                                                            inserPosition = PridejUzelSAbecednimPoradim(NodeVyberu.Nodes, PRnode.Text, true);
                                                        else
                                                            inserPosition = PridejUzelSAbecednimPoradim(NodeVyberu.Nodes, PRnode.Text, false, true) + 1;
                                                        NodeVyberu.Nodes.Insert(inserPosition, PRnode);

                                                        this.SelectedNode = PRnode;
                                                    }
                                                    else
                                                    {
                                                        foreach (TreeNode PRnode in NodeVyberu.Nodes)
                                                        {
                                                            Uzel nodeTag = (Uzel)PRnode.Tag;
                                                            if (nodeTag.KodRStrom == KodPS && nodeTag.KodPredchudceRStrom == predPS)
                                                            {
                                                                this.SelectedNode = PRnode;
                                                                break;
                                                            }
                                                        }
                                                    }

                                                    // The new-item node that started the save is removed
                                                    // after the real item node has been selected.
                                                    if (deleteSD != null)
                                                        deleteSD.Remove();
                                                    (ucBaseStrongRef as ucPRUdaje).IgnoreAllChanges();
                                                }
                                                else
                                                {
                                                    // When no target node is found, the message is shown
                                                    // and the original node stays, although
                                                    // VytvorNovouPolozkuSeSD has already created the
                                                    // rows.
                                                    MessageBox.Show(StringResource.VratString("strCannotClassifyNewKnot"));
                                                }
                                            }

                                            (ucBaseStrongRef as ucPRUdaje).UlozDodatky();
                                            (ucBaseStrongRef as ucPRUdaje).NactiZnovu(SelectedNode);
                                        }

                                        // After creation, an item with typ_ciselniku 1 whose
                                        // parent is not an item, and whose k_pol_dz is positive,
                                        // is offered a choice of specification lines.
                                        DataRow polozkaDR = (ucBaseStrongRef as ucPRUdaje).VetaDS.Tables["r_polozky"].Rows[0];
                                        if (polozkaDR["typ_ciselniku"] != DBNull.Value && Convert.ToByte(polozkaDR["typ_ciselniku"]) == 1)
                                        {
                                            object objParent = SelectedNode.Parent.Tag;
                                            if (objParent != null && objParent is Uzel && ((Uzel)objParent).TypUzlu != TYP_UZLU.r_ps)
                                            {
                                                if (polozkaDR["k_pol_dz"] != DBNull.Value && (int)polozkaDR["k_pol_dz"] > 0)
                                                {
                                                    // The DZ module is released right after the lookup,
                                                    // before the specification form is opened.
                                                    DataSet spec = Tools.SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny().VratDohledaniPolozkySpecifikace((int)polozkaDR["k_pol_dz"]);
                                                    Tools.SdileneObjekty.ModulASPESpravce.UvolniModulDZ();

                                                    if (spec.Tables.Count > 0 && spec.Tables[0].Rows.Count > 0)
                                                    {
                                                        PS.vyberSpecifikace vsForm = new PS.vyberSpecifikace(spec);
                                                        try
                                                        {
                                                            // For each chosen code, the spec row's koeficient
                                                            // (default 1) multiplies the captured quantity. The
                                                            // result is written to mnozstvi and mnozstvi_puv and
                                                            // saved by a recursive call with Yes. Example:
                                                            // quantity 12 and koeficient 0.5 give 6 for that
                                                            // line.
                                                            if (vsForm.ShowDialog() == DialogResult.OK)
                                                            {
                                                                int[] kody = vsForm._Kody;
                                                                int kodDz = (int)spec.Tables[0].Rows[0]["k_dz"];
                                                                // Falls back to mnozstvi_puv when mnozstvi is
                                                                // DBNull. The quantity is read once, before the
                                                                // loop, so every line starts from the same base.
                                                                decimal mnozstvi = polozkaDR["mnozstvi"] == DBNull.Value ?
                                                                                    (decimal)polozkaDR["mnozstvi_puv"] : (decimal)polozkaDR["mnozstvi"];

                                                                // The node selected when the loop starts is passed
                                                                // to PrebraniZDZaZalozeniPR for every code.
                                                                TreeNode pridaneVetve = SelectedNode;

                                                                foreach (int kod in kody)
                                                                {
                                                                    // The filter picks the spec row whose kod equals the
                                                                    // chosen code. With no match, the factor stays 1.
                                                                    DataRow[] dr = spec.Tables[0].Select("kod =" + kod);
                                                                    decimal koeficient = 1;
                                                                    if (dr.Length > 0 && dr[0]["koeficient"] != DBNull.Value)
                                                                        koeficient = (decimal)dr[0]["koeficient"];

                                                                    SdileneCtrls.PS.RuzneDefinice.PrebiraniArg arg =
                                                                        new SdileneCtrls.PS.RuzneDefinice.PrebiraniArg(kodDz, new int[] { kod }, TYP_UZLU.r_ps_dz, 0, SdileneCtrls.PS.RuzneDefinice.PrebiraniAkce.NovaPrace);

                                                                    // The DZ data are pulled into the control only when
                                                                    // this returns true. The quantities are set and the
                                                                    // save repeated in either case.
                                                                    bool prebiraj = PrebraniZDZaZalozeniPR(arg, pridaneVetve, false);

                                                                    ucPRUdaje ucPR = ucBaseStrongRef as ucPRUdaje;
                                                                    if (prebiraj)
                                                                        ucPR.PretahovaniZDZ(arg);

                                                                    DataRow novaDR = ucPR.VetaDS.Tables["r_polozky"].Rows[0];
                                                                    novaDR["typ_mnozstvi"] = 0; // pevna mnozstvi nebude nastavena pomoci vyberu specifikace
                                                                    novaDR["mnozstvi"] = mnozstvi * koeficient;
                                                                    novaDR["mnozstvi_puv"] = mnozstvi * koeficient;
                                                                    // The recursive call goes through the whole method
                                                                    // again, including the rights checks and its own
                                                                    // finally block, and its result is not read.
                                                                    UlozeniAktUzlu(DialogResult.Yes);
                                                                }
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            // Any exception from the specification loop is shown
                                                            // as its full text and then swallowed, so the outer
                                                            // save still counts as done.
                                                            MessageBox.Show(ex.ToString());
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Existing item: exceptions here are handled locally and
                                        // make the method return false, so they never reach the
                                        // outer AspeException catch.
                                        try
                                        {
                                            TreeNode selNode = SelectedNode;
                                            TreeNode pretridThePS = null;
                                            bool reloadKodNadrazenehoSD;
                                            //1)testnu zda se zmenilo typ.sr na udajich pr
                                            int zmenenyKodSR = (ucBaseStrongRef as ucPRUdaje).ZjistiJeZmenuSDNaUdajiPR();
                                            //      inicializace
                                            if (zmenenyKodSR != -1)
                                            {
                                                // A changed part code moves the item. Its new parent
                                                // is the sibling of the current parent whose
                                                // KodRStrom equals the returned code, and the
                                                // current parent is kept when none matches.
                                                reloadKodNadrazenehoSD = true;
                                                pretridThePS = SelectedNode.Parent;
                                                foreach (TreeNode nodePS in pretridThePS.Parent.Nodes)
                                                {
                                                    if (((Uzel)nodePS.Tag).KodRStrom == zmenenyKodSR)
                                                    {
                                                        pretridThePS = nodePS;
                                                        break;
                                                    }
                                                }
                                                // The target part is fully expanded so the moved
                                                // node is inserted among its loaded children.
                                                pretridThePS.ExpandAll();
                                            }
                                            else
                                            {
                                                reloadKodNadrazenehoSD = false;
                                                pretridThePS = SelectedNode.Parent; //potomek pro prerazeni = rodic vybraneho uzlu
                                            }

                                            selNode.Text = (ucBaseStrongRef as ucPRUdaje).VratPopisPolozkyDoStromu();
                                            // The third argument is true only when the item
                                            // changes parent.
                                            int inserPosition = PridejUzelSAbecednimPoradim(pretridThePS.Nodes, selNode.Text, reloadKodNadrazenehoSD);
                                            this.SelectedNode = null;
                                            pretridThePS.Nodes.Remove(selNode);
                                            pretridThePS.Nodes.Insert(inserPosition, selNode);
                                            this.SelectedNode = selNode;

                                            //2)pokud se zmenilo kod.kl  a v he jsou potomci, pak zeptat jestli chce zmenit i potomky
                                            if ((ucBaseStrongRef as ucPRUdaje).ZjistiJeZmenuKLNaUdajiPR() != -1 && aktualniPR.PocetNasledniku(TYP_UZLU.r_ps) > 0)
                                            {
                                                // Answering Yes adds a TypKL entry to the data set's
                                                // extended properties, which is passed with VetaDS
                                                // into UpdateVlastnosti.
                                                if (MessageBox.Show(StringResource.GetString("strZmenitPolKL"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                                { //tohle odpada pokud zmena na obyc. pr
                                                    ((ucPRUdaje)ucBaseStrongRef).VetaDS.ExtendedProperties.Add("TypKL", "true");
                                                }
                                            }
                                            // Only in the view without parts: when the item has a
                                            // nonlinear spread, its dates and amounts are listed
                                            // for confirmation, and No stops the save before
                                            // anything is written.
                                            if (_ZobrazeniBezSD)
                                            {
                                                DataSet dsNelin = aktualniPR.VratNelinRozpoc();
                                                if (dsNelin != null && dsNelin.Tables.Count > 0 && dsNelin.Tables[0].Rows.Count > 0)
                                                {
                                                    string znakaMeny = "";
                                                    // A second table, when present, gives the currency
                                                    // symbol from its first cell.
                                                    if (dsNelin.Tables.Count > 1)
                                                    {
                                                        znakaMeny = dsNelin.Tables[1].Rows[0][0].ToString().Trim();
                                                    }
                                                    string dotazPS = "";
                                                    foreach (DataRow row in dsNelin.Tables[0].Rows)
                                                    {
                                                        // Each line holds the date in short format with
                                                        // spaces removed, then the amount and the currency
                                                        // symbol, followed by a line break.
                                                        dotazPS += ((DateTime)row["datum"]).ToString("d").Replace(" ", "") + "  -  "
                                                                  + row["cena"].ToString() + " " + znakaMeny + "\n";
                                                    }
                                                    dotazPS = string.Format(StringResource.GetString("strNelinRozPosun2"), dotazPS);

                                                    if (MessageBox.Show(dotazPS, "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                                    {
                                                        // No write has happened yet, but the node has
                                                        // already been renamed and moved above.
                                                        return false;
                                                    }
                                                }
                                                // The current and original versions of mnozstvi and
                                                // joc are compared. A change in either one sets
                                                // pretahujPopRadkyPriZmene for the price check after
                                                // the save.
                                                decimal novyInvestObSloupec = (decimal)(ucBaseStrongRef as ucPRUdaje).VetaDS.Tables["r_polozky"].Rows[0]["mnozstvi", System.Data.DataRowVersion.Current];
                                                decimal puvInvestObSloupec = (decimal)(ucBaseStrongRef as ucPRUdaje).VetaDS.Tables["r_polozky"].Rows[0]["mnozstvi", System.Data.DataRowVersion.Original];
                                                decimal novyJOCInvestSloupec = (decimal)(ucBaseStrongRef as ucPRUdaje).VetaDS.Tables["r_polozky"].Rows[0]["joc", System.Data.DataRowVersion.Current];
                                                decimal puvJOCInvestSloupec = (decimal)(ucBaseStrongRef as ucPRUdaje).VetaDS.Tables["r_polozky"].Rows[0]["joc", System.Data.DataRowVersion.Original];
                                                if (novyInvestObSloupec != puvInvestObSloupec || novyJOCInvestSloupec != puvJOCInvestSloupec)
                                                {
                                                    pretahujPopRadkyPriZmene = true;
                                                }
                                            }

                                            (ucBaseStrongRef as ucPRUdaje).VetaDS.Tables["r_polozky"].Rows[0]["vymera"] = (ucBaseStrongRef as ucPRUdaje).vratVymer();

                                            // vymera was filled from vratVymer just before this
                                            // call, so the written row includes it.
                                            aktualniPR.UpdateVlastnosti((ucBaseStrongRef as ucPRUdaje).VetaDS);

                                            // After the write, a moved item is re-hung in the
                                            // stored tree under the new part, and its tag gets the
                                            // new parent code, so later lookups by tag find it.
                                            if (zmenenyKodSR != -1)
                                            {
                                                (((ucBaseStrongRef as ucPRUdaje).Aktualni_IPrvek) as IPolozkaRozpoctu).ZmenaPolohyVeStromu(((Uzel)SelectedNode.Tag).KodRStrom, ((Uzel)SelectedNode.Tag).KodPredchudceRStrom, ((Uzel)pretridThePS.Tag).KodRStrom);
                                                ((Uzel)SelectedNode.Tag).KodPredchudceRStrom = zmenenyKodSR; //zmena kodu predchudce
                                            }
                                            if (Tools.SdileneObjekty.ModulASPESpravce.TELDAREL && (ucBaseStrongRef as ucPRUdaje).VetaDS.GetChanges() != null)
                                            {
                                                // As with the object, a copy with its changes
                                                // rejected supplies the previous k_teldarel_spp_v for the
                                                // comparison.
                                                DataTable oldSaveRecord = (ucBaseStrongRef as ucPRUdaje).VetaDS.Tables["r_polozky"].Copy();
                                                oldSaveRecord.RejectChanges();
                                                if (!Object.Equals(oldSaveRecord.Rows[0]["k_teldarel_spp_v"], (ucBaseStrongRef as ucPRUdaje).VetaDS.Tables["r_polozky"].Rows[0]["k_teldarel_spp_v"]))
                                                    MessageBox.Show(StringResource.GetString("strZmenaSPPHotovo"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            }
                                            (ucBaseStrongRef as ucPRUdaje).UlozDodatky();
                                            (ucBaseStrongRef as ucPRUdaje).NactiZnovu(SelectedNode);

                                            // Kalkulace.Instance stores the calculated quantity
                                            // after the item and its supplements are written.
                                            Kalkulace.Instance.UlozRozpocitaneMnozstvi();
                                            //změním barvu posledně vybraného uzlu
                                            if (selNode.ForeColor != QuareNia.SdileneCtrls.Barvy.PRZalozenaDodatkem)
                                            {
                                                // Items drawn in the supplement colour keep it.
                                                // Other items are coloured by whether the item has
                                                // supplement lines.
                                                if (aktualniPR.VratPocetPolozekDodatku() > 0)
                                                {
                                                    selNode.ForeColor = QuareNia.SdileneCtrls.Barvy.PRCerpanaDodatkovana;
                                                }
                                                else
                                                {
                                                    selNode.ForeColor = QuareNia.SdileneCtrls.Barvy.PRObycejna;
                                                }
                                            }
                                        }
                                        catch (DeletedRowInaccessibleException err)
                                        {
                                            // A deleted row in VetaDS is reported through
                                            // ZpracujChybu, and the method ends with false.
                                            modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(err));
                                            return false;
                                        }
                                        catch (AspeSdilene.AspeException aex)
                                        {
                                            // PspravaDat shows its own text under the save-failed
                                            // title. Other AspeExceptions go to ZpracujChybu, and
                                            // both end with false.
                                            if (aex.ID == ErrorID.PspravaDat)
                                                MessageBox.Show(aex.Message, StringResource.GetString("strErrorCannotSaveRecord"));
                                            else
                                                modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(aex));
                                            return false;
                                        }
                                        catch (Exception ex)
                                        {
                                            modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ex));
                                            return false;
                                        }
                                    }
                                    // Runs for both new and existing items, under the same
                                    // condition as the date capture.
                                    if (_ZobrazeniBezSD && Tools.SdileneObjekty.BeziciModul != Tools.TYP_MODULU.Planovani)
                                    {
                                        if (stavZahajeni != (ucBaseStrongRef as ucPRUdaje).FrmZahajeni && stavDokonceni != (ucBaseStrongRef as ucPRUdaje).FrmDokonceni)
                                            MessageBox.Show(StringResource.GetString("strZmenaDatumuOba"));

                                        else
                                        {
                                            if (stavZahajeni != (ucBaseStrongRef as ucPRUdaje).FrmZahajeni)
                                                MessageBox.Show(StringResource.GetString("strZmenaDatumuZah"));

                                            if (stavDokonceni != (ucBaseStrongRef as ucPRUdaje).FrmDokonceni)
                                                MessageBox.Show(StringResource.GetString("strZmenaDatumuDok"));

                                        }
                                        // When mnozstvi or joc changed, the new OC is compared
                                        // with the total of the nonlinear spread. Example: a
                                        // spread totalling 1000 with a new OC of 800 gives the
                                        // warning, and the save itself stands.
                                        if (pretahujPopRadkyPriZmene)
                                        {
                                            decimal soucetCenNelin = aktualniPR.VratCelkCenuNelinRozpoc();
                                            if ((ucBaseStrongRef as ucPRUdaje).OC < soucetCenNelin)
                                            {
                                                MessageBox.Show(StringResource.GetString("strNelinRozpisCena"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                        }
                                    }
                                    (ucBaseStrongRef as ucPRUdaje).ZmenaRozpadu = false;
                                }
                                #endregion Polozka rozpoctu
                                break;
                            case TYP_UZLU.r_milniky:
                                #region Milnik
                                // Milestone: a missing or empty znacka is refused before anything
                                // is written.
                                IMilnik aktualniMil = AktualniV.Varianta.IVar.VratMilnik(uzelSelectedNode.KodRStrom, uzelSelectedNode.KodPredchudceRStrom);
                                if ((ucBaseStrongRef as ucMilnik).VetaDS.Tables[0].Rows[0]["znacka"] == DBNull.Value || (ucBaseStrongRef as ucMilnik).VetaDS.Tables[0].Rows[0]["znacka"].ToString().Length == 0)
                                {
                                    throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.ChybaUdaje, StringResource.GetString("strVyplnitUdaj"));
                                }
                                TreeNode milNode = SelectedNode;
                                TreeNode milParent = SelectedNode.Parent;
                                // The form date is captured before the save. Any difference after
                                // the reload shows one date message.
                                DateTime milStavDatum = (ucBaseStrongRef as ucMilnik).FrmDatum;

                                if (uzelSelectedNode.KodRStrom == ConstDef.NOVAPOLOZKA)
                                {
                                    DataSet novaDS = aktualniMil.VytvorNovouPolozku((ucBaseStrongRef as ucMilnik).VetaDS);
                                    SelectedNode.Tag = new Uzel(novaDS.Tables[0].Rows[0]);
                                    SelectedNode.NodeFont = this.Font;
                                    milNode.Text = (ucBaseStrongRef as ucMilnik).VratPopisPolozkyDoStromu();
                                    int inserPosition = PridejUzelSAbecednimPoradim(milParent.Nodes, milNode.Text, true);
                                    SuspendBeforeSelect = true;
                                    this.SelectedNode = null;
                                    milParent.Nodes.Remove(milNode);
                                    milParent.Nodes.Insert(inserPosition, milNode);
                                    this.SelectedNode = milNode;
                                    SuspendBeforeSelect = false;
                                    (ucBaseStrongRef as ucMilnik).NactiZnovu(SelectedNode);
                                }
                                else
                                {
                                    ((IPrvek)aktualniMil).UlozVlastnosti((ucBaseStrongRef as ucMilnik).VetaDS);
                                    // Unlike the other types, an existing milestone is stored
                                    // through IPrvek.UlozVlastnosti before its node is moved.
                                    milNode.Text = (ucBaseStrongRef as ucMilnik).VratPopisPolozkyDoStromu();
                                    int inserPosition = PridejUzelSAbecednimPoradim(milParent.Nodes, milNode.Text, false);
                                    SuspendBeforeSelect = true;
                                    this.SelectedNode = null;
                                    milParent.Nodes.Remove(milNode);
                                    milParent.Nodes.Insert(inserPosition, milNode);
                                    this.SelectedNode = milNode;
                                    SuspendBeforeSelect = false;
                                    (ucBaseStrongRef as ucMilnik).NactiZnovu(SelectedNode);
                                }
                                if (milStavDatum != (ucBaseStrongRef as ucMilnik).FrmDatum)
                                    MessageBox.Show(StringResource.GetString("strZmenaDatumu"));

                                #endregion Milnik
                                break;
                            default:
                                break;
                        }
                        // After every type except the contract, the node text is taken again from
                        // the control through the ucUdajeBase cast.
                        if ((uzelSelectedNode.TypUzlu != TYP_UZLU.r_zakazky) && (this.SelectedNode != null))
                        {
                            this.SelectedNode.Text = (ucBaseStrongRef as ucUdajeBase).VratPopisPolozkyDoStromu();
                        }
                        // NodeChangedFlag is set after any Yes save that reaches the end of the
                        // switch.
                        NodeChangedFlag = true;
                        #endregion
                    }


                }
                else if (dlgRes == DialogResult.No)//stornuji zmeny v prvku rozpoctu
                {
                    // Discard path: on object controls, creating supplements is allowed again.
                    if (ucBaseStrongRef is ucObjektUdaje)
                        (ucBaseStrongRef as ucObjektUdaje)._PovolZakladaniDodatku = true;
                    // A node with code -1 exists only in the tree, so discarding it removes the
                    // node. Other nodes get VetaDS.RejectChanges, or a full reload for the
                    // contract control.
                    if (uzelSelectedNode.KodRStrom == -1)
                    {
                        SuspendBeforeSelect = true;
                        // After the removal, the tag of whichever node is now selected is read.
                        // When it is an item or VV node in the list view, the item control reloads
                        // from it.
                        this.SelectedNode.Remove();
                        SuspendBeforeSelect = false;
                        //goodwill kod 3417 
                        if (_modulRozpocetControlRef.JeAktualniSeznam &&
                            (((Uzel)SelectedNode.Tag).TypUzlu == TYP_UZLU.r_ps
                            || ((Uzel)SelectedNode.Tag).TypUzlu == TYP_UZLU.r_vv)
                            && ucBaseStrongRef is ucPRUdaje)
                        {
                            (ucBaseStrongRef as ucPRUdaje).NactiZnovu(SelectedNode);
                        }
                    }
                    else
                    {
                        if (ucBaseStrongRef is ucUdajeBase)
                        {
                            (ucBaseStrongRef as ucUdajeBase).VetaDS.RejectChanges();
                        }
                        else if (ucBaseStrongRef is modulAspe.UdajeZakazka)
                        {
                            (ucBaseStrongRef as modulAspe.UdajeZakazka).RefreshVsechnaData();
                        }
                    }
                }
                // Reached after the Yes branch, after the No branch, or after any other answer
                // that took neither.
                vratitUlozeni = true;
            }
            catch (AspeSdilene.AspeException ex)
            {
                // Each ID gets its own message. ChybaUdaje carries the validation text thrown by
                // the branches above.
                vratitUlozeni = false;
                switch (ex.ID)
                {
                    case ErrorID.ChybaPriUkladaniDatDoDB:
                        // For ChybaPriUkladaniDatDoDB the exception text is not shown; a fixed
                        // resource text is shown instead.
                        MessageBox.Show(StringResource.GetString("strVybranaVetaNeexistuje"), StringResource.GetString("strNelzeUlozit"));

                        break;
                    case ErrorID.PspravaDat:
                        MessageBox.Show(ex.Message, StringResource.GetString("strErrorCannotSaveRecord"));
                        break;
                    case ErrorID.ChybaUdaje:
                        {
                            MessageBox.Show(ex.Message, StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                    default:
                        modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ex));
                        break;
                }
            }
            finally
            {
                // Lowered here as well, because the checks inside the item branch can throw while
                // it is raised.
                SuspendBeforeSelect = false;
                this.Focus();
            
                // Switched off only when switching it on returned true.
                if (Cursor) 
                    WaitingCursor(this, false);
                // Toolbar states are refreshed after every path through the try, and the refresh
                // thread is reopened last.
                UpdateToolBarButtonStates();
                OtevriRefreshThread();
            }
            return vratitUlozeni;
        }

    }
}
