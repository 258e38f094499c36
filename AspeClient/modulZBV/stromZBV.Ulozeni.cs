/*
 * Saves the record that the panel beside the tree is editing, choosing one of five branches by the
 * runtime type of zvoleneUdaje: UdajeZakazka, ucObjektUdaje, DodatkyTabsUdaje, ucSDudaje or
 * ucPRUdaje. Each branch first detects a change and checks pravoZapisu, then
 * GlobalObj.PravoZapisu. When dialog is true it asks Yes/No/Cancel. It then writes through the
 * variant's interfaces and brings the tree in line, either by relabeling and moving nodes or by
 * clearing the tree, refilling it with ParentControl.naplnStrom and reopening the nodes that were
 * expanded. Node tags hold either a Znacka or an Uzel, and the code converts between the two
 * throughout. Most tree edits run with treeView_BeforeSelect detached.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Rozpocet;
using AspeClient.Rozpocet.PS;
using AspeClient.Rozpocet.ucUdaje;
using AspeClient.Rozpocet.ucUdaje.PR;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeClient.modulAspe.Komponenty;
using AspeClient.modulCiselniky;
using AspeClient.modulRealizace.Dodatky;
using AspeClient.MR.dodatky;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using NodeType = AspeSdilene.Enums.TYP_UZLU;

#endregion

namespace AspeClient.modulZBV
{
    public partial class stromZBV : global::AspeClient.Tools.AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
    #region Implementation of IntefaceProAktualizaciPoSkonceniSkrolu

        /// <summary>
        /// Returns true only when the user picks Cancel in a save confirmation or an AspeException
        /// reaches the outer catch. Every completed save, refused right, declined prompt and silent
        /// stop returns false, so a caller cannot tell a finished save from a skipped one by the
        /// result alone. With dialog false the save confirmation is skipped and a detected change
        /// is written at once. Other question, information and warning boxes further down can still
        /// appear.
        /// </summary>
        public bool SaveComponent(bool dialog)
        {
            bool pravoZapisu = false;
            bool zaznamOK = false;
            string sText = "";
            // While tabPageSynchroSeznamGrid is the selected main tab and
            // priznakZakladaniZeSynchra is not set, the method stops before the try and returns
            // false. Nothing is checked, prompted or written, and pending edits stay in their
            // panels.
            if (ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageSynchroSeznamGrid && !ParentControl.priznakZakladaniZeSynchra)
            {
                return false;
            }
            try
            {
                pravoZapisu = false;
                // Without a Varianta the variant-level right stays false. Any branch that then
                // finds a change ends in NemasPravoUkladat and returns false. Branches that find
                // no change never read it.
                if (ParentControl.Varianta != null)
                    pravoZapisu = ParentControl.Varianta.PravoAktualnihoUzivaka_Zapis;
                // zaznamOK starts true, and only a No answer to a save prompt turns it false. Each
                // branch reads false as "do not write". Some branches then discard the edits with
                // IgnoreAllChanges, others just skip the write.
                zaznamOK = true;
                sText = StringResource.GetString("strObject_RNT") + StringResource.GetString("strRN_WasChanged_N");
                if (zvoleneUdaje is UdajeZakazka)
                {
                    // The VELNEVIO panel and the building-change tab save themselves. This happens
                    // before and independently of the rights check below, and only when they are
                    // the visible part of the project panel.
                    if (udaje != null && udaje.ucVELNEVIOControl != null)
                    {
                        if (udaje.StojimNaVELNEVIO)
                            udaje.ucVELNEVIOControl.Uloz(dialog);
                    }

                    if (udaje != null && udaje.UdajeZakazka_ZmenaStavby != null)
                    {
                        if (udaje.tabControlZakazka.SelectedTab == udaje.tabPageZmenaStavby)
                        {
                            // The flag passed here is the inverse of dialog. A call with dialog
                            // true gives vyvolejSaveZmenaStavby false, and a call with dialog
                            // false gives it true.
                            udaje.UdajeZakazka_ZmenaStavby.vyvolejSaveZmenaStavby(!dialog);
                        }
                    }

                    // Only the project-level change flags (_boolJeZmena, _boolJeZmenaVar) trigger
                    // the rights check and the save. Edits saved above by the VELNEVIO or
                    // building-change tabs do not count here.
                    if (udaje != null && (udaje._boolJeZmena || udaje._boolJeZmenaVar))
                    {
                        // The two rights checks always run in this order. The variant-level right
                        // comes first and is reported through NemasPravoUkladat. The global right
                        // comes second and is reported with GlobalObj.PravoHlaska. Both stop with
                        // false before any prompt, leaving the edits in the panel. Every branch
                        // below repeats the same pair.
                        if (!pravoZapisu)
                        {
                            NemasPravoUkladat();
                            return false;
                        }
                        if (!GlobalObj.PravoZapisu)
                        {
                            MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"),
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        // Cancel returns true with nothing written and the change flags still set.
                        // No only clears zaznamOK, so this branch skips SaveUdaje without calling
                        // anything that discards the edits. The object and building-part branches
                        // differ here: they call IgnoreAllChanges after No.
                        if (dialog)
                        {
                            sText = StringResource.GetString("strStavbaCe");
                            DialogResult result = System.Windows.Forms.MessageBox.Show(
                                sText + "\n ..." + StringResource.GetString("strZR"),
                                StringResource.GetString("strUkladanivarST"),
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            if (result == DialogResult.Cancel) return true;

                            if (result == DialogResult.No)
                            {
                                zaznamOK = false;
                            }
                        }
                        if (zaznamOK)
                        {
                            // After SaveUdaje, only the selected node's text is refreshed, from
                            // udaje._var.VratPopisDoStromu. The node keeps its position and its
                            // tag unless the rebuild below replaces the whole tree.
                            udaje.SaveUdaje(false);

                            Strom.SelectedNode.Text = udaje._var.VratPopisDoStromu();

                            if (udaje.ZmenaSetrideniRozpocty()) //pokud doslo ke zmene slozeni variant v zakazce, budu znovu generovat strom s obsahem
                            {
                                // A full rebuild. All nodes are listed first and the expanded ones
                                // kept, because Strom.Nodes.Clear discards every node. The
                                // BeforeSelect handler is detached across the clear and refill, so
                                // assigning SelectedNode does not run it. naplnStrom must produce
                                // at least one root, since Strom.Nodes[0] is read straight after.
                                // That root is selected, and expandujRekurzivne receives the list
                                // of nodes that were open before the clear.
                                ArrayList seznamZatim = VytvorSeznamVsechUzlu();
                                ArrayList expanded = new ArrayList();
                                foreach (TreeNode wagon in seznamZatim)
                                {
                                    if (wagon.IsExpanded)
                                        expanded.Add(wagon);
                                }
                                treeView.BeforeSelect -= treeView_BeforeSelect;
                                Strom.Nodes.Clear();
                                ParentControl.naplnStrom(false);
                                TreeNode pom = treeView.SelectedNode = Strom.Nodes[0];
                                ParentControl.expandujRekurzivne(pom, expanded);
                                treeView.BeforeSelect += treeView_BeforeSelect;
                            }
                        }
                    }
                }
                else if (zvoleneUdaje is ucObjektUdaje)
                {
                    // The object panel is reached through the obj field cast to ucUdajeBase.
                    // Nothing else in this branch runs unless Changed() reports edits, so an
                    // unchanged object returns false with no prompt and no rights check.
                    if (((ucUdajeBase)obj).Changed())
                    {
                        if (!pravoZapisu)
                        {
                            NemasPravoUkladat();
                            return false;
                        }
                        if (!GlobalObj.PravoZapisu)
                        {
                            MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"),
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        if (dialog)
                        {
                            DialogResult result = System.Windows.Forms.MessageBox.Show(
                                StringResource.GetString("strObject_RNT") + treeView.SelectedNode.Text +
                                StringResource.GetString("strRN_WasChanged_N"),
                                StringResource.GetString("strObjectSave"),
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            if (result == DialogResult.Cancel) return true;
                            if (result == DialogResult.No)
                                zaznamOK = false;
                        }
                        if (zaznamOK)
                        {
                            // pozadovanaZmena is read before UlozDodatky and AktivujJeZmena(false)
                            // run. The later choice to rebuild the tree therefore depends on
                            // whether amendment data were changed at the moment the save began.
                            bool pozadovanaZmena = false;
                            if (obj.Changed_Dodatky())
                                pozadovanaZmena = true;

                            // The open nodes are listed whether or not a rebuild follows. The list
                            // is only read when pozadovanaZmena is true.
                            ArrayList seznamZatim = VytvorSeznamVsechUzlu();
                            ArrayList expanded = new ArrayList();
                            foreach (TreeNode wagon in seznamZatim)
                            {
                                if (wagon.IsExpanded)
                                    expanded.Add(wagon);
                            }
                            treeView.BeforeSelect -= treeView_BeforeSelect;

                            IEtapa etapa;
                            // The etapa is looked up by the codes in the znacka field, not by the
                            // selected node's tag. VlozTypSdruzeni runs before UpdateVlastnosti,
                            // which receives both the panel's VetaDS and the data from
                            // VratDataKVaSRproSave. The amendments are written after the main
                            // record, and AktivujJeZmena(false) is the last write step before the
                            // label is refreshed.
                            etapa = ParentControl.Varianta.VratEtapu(znacka._KodRStrom, znacka._KodPredchRStrom);
                            obj.VlozTypSdruzeni();

                            etapa.UpdateVlastnosti(((ucUdajeBase)obj).VetaDS, obj.VratDataKVaSRproSave());
                            obj.UlozDodatky();
                            obj.AktivujJeZmena(false);
                            #region nastaveni data pro popsani uzlu ve stromu

                            _PopisUzlu = ((ucUdajeBase)obj).VratPopisPolozkyDoStromu();

                            #endregion

                            // Only a change in the amendment data rebuilds the tree; a plain
                            // property edit leaves the nodes untouched. After the rebuild the
                            // first root is passed to expandujRekurzivne with the saved expansion
                            // list. Unlike the project branch, this branch does not assign
                            // SelectedNode.
                            if (pozadovanaZmena)
                            {
                                Strom.Nodes.Clear();

                                ParentControl.naplnStrom(false);
                                TreeNode pom = Strom.Nodes[0];
                                ParentControl.expandujRekurzivne(pom, expanded);
                                VytvorSeznamVsechUzlu();
                            }
                            treeView.BeforeSelect += treeView_BeforeSelect;
                        }
                        else
                        {
                            ((ucUdajeBase)obj).IgnoreAllChanges();
                        }
                    }
                }
                else if (zvoleneUdaje is DodatkyTabsUdaje)
                {
                    DataSet data_pom = new DataSet();
                    // _DataZmenena reports whether the amendment panel holds edits and hands back
                    // the data to save through data_pom. That out value replaces the empty DataSet
                    // created just before. It is null when the edits were rejected in the panel.
                    if (ucDod._DataZmenena(out data_pom))
                    {
                        if (!pravoZapisu)
                        {
                            NemasPravoUkladat();
                            return false;
                        }
                        if (!GlobalObj.PravoZapisu)
                        {
                            MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"),
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                        if (data_pom != null)
                        {
                            // A first row whose kod is DBNull marks an amendment not yet stored.
                            // KodDodatku is set to -1 for it, and the decline path later tests
                            // KodDodatku < 1 to remove the node made for it. The type check runs
                            // before the prompt, so a wrong type stops with an error box and no
                            // question is asked.
                            if (data_pom.Tables[0].Rows[0]["kod"] == DBNull.Value)
                            {
                                ucDod.KodDodatku = -1;
                            }
                            if (!ucDod.ZkontrolujTypDodatku(data_pom))
                            {
                                MessageBox.Show(StringResource.GetString("strDodSpatnyTyp"),
                                    StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                        if (dialog)
                        {
                            DialogResult result = System.Windows.Forms.MessageBox.Show(
                                StringResource.GetString("strZBVWithColon") + treeView.SelectedNode.Text.Trim() + " " +
                                StringResource.GetString("strChangedZBV"),
                                StringResource.GetString("strZBVChangeCaption"),
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            if (result == DialogResult.Cancel) return true;
                            if (result == DialogResult.No)
                            {
                                zaznamOK = false;
                            }
                        }

                        if (data_pom == null) //v pripade odmitnuti zmen se data_pom nastavi na null
                        {
                            // With null data the method always returns false here. When zaznamOK
                            // still holds, _UlozDodatek is called with the null data_pom.
                            if (zaznamOK)
                            {
                                ucDod._UlozDodatek(data_pom, _VratKodPredchudce);
                            }
                            return false;
                        }
                        // An amendment that already has a kod is written only when KontrolaZnacky
                        // returns false; when it returns true, nothing is written and this method
                        // shows no message. dataZeZBVModulu is swapped to the data being saved
                        // during _UlozDodatek and put back when the call returns -1, so a failed
                        // save leaves the earlier data in place. On success the label is "znacka -
                        // nazev" with znacka trimmed: znacka "D1 " and nazev "Prace" give "D1 -
                        // Prace".
                        if (zaznamOK && data_pom.Tables[0].Rows[0]["kod"] != DBNull.Value)
                        {
                            if (!ucDod.KontrolaZnacky(_VratKodPredchudce))
                            {
                                DataSet data_pomPom = ucDod.dataZeZBVModulu;
                                ucDod.dataZeZBVModulu = data_pom;

                                int result = ucDod._UlozDodatek(data_pom, _VratKodPredchudce);
                                if (result == -1)
                                {
                                    ucDod.dataZeZBVModulu = data_pomPom;
                                    return false;
                                }

                                _ZmenaDod = true;
                                DataRow RadekZapsany = data_pom.Tables[0].Rows[0];
                                _PopisUzlu = $"{RadekZapsany["znacka"].ToString().Trim()} - {RadekZapsany["nazev"]}";
                            }
                        }
                        else if (zaznamOK)
                        {
                            DataSet data_pomPom = ucDod.dataZeZBVModulu;
                            ucDod.dataZeZBVModulu = data_pom;

                            int result = ucDod._UlozDodatek(data_pom, _VratKodPredchudce);
                            if (result == -1)
                            {
                                ucDod.dataZeZBVModulu = data_pomPom;
                                return false;
                            }

                            DataRow RadekZapsany = data_pom.Tables[0].Rows[0];
                            string popisNovehoUzlu = $"{RadekZapsany["znacka"].ToString().Trim()} - {RadekZapsany["nazev"]}".TrimEnd();
                            _ZmenaDod = true;
                            treeView.BeforeSelect -= treeView_BeforeSelect;
                            Strom.SelectedNode.Parent.Collapse();
                            treeView.SelectedNode.Expand();
                            foreach (TreeNode t in treeView.SelectedNode.Nodes)
                            {
                                string val = t.Text.Trim();
                                string popisNovehoUzluTrim = popisNovehoUzlu.Trim();
                                if (val == popisNovehoUzluTrim)
                                {
                                    treeView.SelectedNode = t;
                                    break;
                                }
                            }
                            treeView.BeforeSelect += treeView_BeforeSelect;
                        }
                        else
                        {
                            ucDod._OdmitniDodatek();
                            if (ucDod.KodDodatku < 1)
                            {
                                Strom.SelectedNode.Parent.Nodes.Remove(Strom.SelectedNode);
                            }
                        }
                    }
                }
                else if (zvoleneUdaje is ucSDudaje)
                {
                    IStavebniDil stavebniDil;
                    // stavebniDil is looked up by the znacka field before the change check. It is
                    // used only when an existing building part is updated. A new one is created
                    // through a separate lookup by the current node's own codes.
                    stavebniDil = ParentControl.Varianta.VratStavebniDil(znacka._KodRStrom, znacka._KodPredchRStrom);
                    sText = StringResource.GetString("strBuildingPart");
                    if (((ucUdajeBase)stavDil).Changed())
                    {
                        if (!pravoZapisu)
                        {
                            NemasPravoUkladat();
                            return false;
                        }
                        if (!GlobalObj.PravoZapisu)
                        {
                            MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"),
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        if (dialog)
                        {
                            DialogResult result = System.Windows.Forms.MessageBox.Show(
                                sText + " " + _PopisUzlu + StringResource.GetString("strRN_WasChanged_N"),
                                StringResource.GetString("strBuildingPart"), MessageBoxButtons.YesNoCancel,
                                MessageBoxIcon.Question);
                            if (result == DialogResult.Cancel) return true;

                            if (result == DialogResult.No)
                            {
                                zaznamOK = false;
                            }
                        }
                        if (zaznamOK)
                        {
                            Znacka Pom = null;
                            // Without a current node the save stops with false, even after the
                            // prompt was answered Yes. The tag may be a Znacka or an Uzel. An Uzel
                            // is copied into a new Znacka with the same four values, so the rest
                            // of the branch reads one type.
                            if (_VratAktualniUzel == null)
                                return false;
                            if (_VratAktualniUzel.Tag is Znacka)
                            {
                                Pom = _VratAktualniUzel.Tag as Znacka;
                            }
                            else
                            {
                                Pom = new Znacka((_VratAktualniUzel.Tag as Uzel).Kod,
                                    (_VratAktualniUzel.Tag as Uzel).KodRStrom,
                                    (_VratAktualniUzel.Tag as Uzel).KodPredchudceRStrom,
                                    (_VratAktualniUzel.Tag as Uzel).TypUzlu);
                            }

                            //zkontroluji jestli je vyplnen udaj zakladajici SD
                            if ((zvoleneUdaje as ucSDudaje).VetaDS.Tables[0].Rows[0]["znacka"] == DBNull.Value)
                            {
                                // These throws land in the outer catch, which shows the message
                                // and returns true. A missing znacka or k_typ_sr therefore ends
                                // the save the same way Cancel does, and the edits stay in the
                                // panel.
                                throw new AspeException(ErrorID.strRozpocet, StringResource.GetString("strVyplnitUdaj"));
                            }
                            if ((zvoleneUdaje as ucSDudaje).VetaDS.Tables[0].Rows[0]["k_typ_sr"] == DBNull.Value)
                            {
                                throw new AspeException(ErrorID.strRozpocet,
                                    StringResource.GetString("strVypnitTypSR"));
                            }
                            // ConstDef.NOVAPOLOZKA in _KodRStrom marks a node with no stored
                            // record yet. Creation needs a Znacka tag on the parent node, whose
                            // _KodPredchRStrom is passed as the predecessor. With any other parent
                            // tag the method returns false and nothing is created.
                            if (Pom._KodRStrom == ConstDef.NOVAPOLOZKA)
                            {
                                //Zde vytvarime nove SD
                                IStavebniDil SDEditovany = AktualniV.Varianta.IVar.VratStavebniDil(Pom._KodRStrom,
                                    Pom._KodPredchRStrom);
                                Znacka ZnackaProVytvoreniNovePolozky = null;
                                if (_VratAktualniUzel.Parent.Tag is Znacka)
                                    ZnackaProVytvoreniNovePolozky = _VratAktualniUzel.Parent.Tag as Znacka;
                                if (ZnackaProVytvoreniNovePolozky == null)
                                {
                                    return false;
                                }
                                DataSet ovet = SDEditovany.VytvorNovouPolozkuSDvZBV(
                                    (zvoleneUdaje as ucSDudaje).VetaDS, ZnackaProVytvoreniNovePolozky._KodPredchRStrom);
                                // After creation, the parent of the selected node is collapsed and
                                // the selected node expanded. Among its children, the one whose
                                // Znacka._KodRStrom equals the kod in the first row of ovet is
                                // selected. Children tagged with an Uzel are skipped by that
                                // search, and the cast expects kod to be an int column.
                                treeView.BeforeSelect -= treeView_BeforeSelect;
                                _PopisUzlu = stavDil.VratPopisPolozkyDoStromu();
                                Strom.SelectedNode.Parent.Collapse();
                                treeView.SelectedNode.Expand();
                                foreach (TreeNode t in treeView.SelectedNode.Nodes)
                                {
                                    if (t.Tag is Znacka)
                                    {
                                        Pom = t.Tag as Znacka;
                                        if (Pom._KodRStrom == (int) ovet.Tables[0].Rows[0]["kod"])
                                        {
                                            treeView.SelectedNode = t;
                                            break;
                                        }
                                    }
                                }

                                treeView.BeforeSelect += treeView_BeforeSelect;
                            }
                            else
                            {
                                // An existing building part is updated from stavDil.VetaDS through
                                // the object found earlier by the znacka field, and _PopisUzlu is
                                // refreshed. The node is not moved or relabeled here.
                                treeView.BeforeSelect -= treeView_BeforeSelect;
                                stavebniDil.UpdateVlastnosti(stavDil.VetaDS);
                                _PopisUzlu = stavDil.VratPopisPolozkyDoStromu();
                                treeView.BeforeSelect += treeView_BeforeSelect;
                            }
                        }
                        else
                        {
                            ((ucUdajeBase)stavDil).IgnoreAllChanges();
                        }
                    }
                }
                else if (zvoleneUdaje is ucPRUdaje)
                {
                    // EndEdit is called before any change flag or VetaDS value of the item panel
                    // is read.
                    polozka.EndEdit();
                    Znacka Pom = null;
                    if (_VratAktualniUzel == null)
                        return false;
                    if (_VratAktualniUzel.Tag is Znacka)
                    {
                        Pom = _VratAktualniUzel.Tag as Znacka;
                    }
                    else
                    {
                        Pom = new Znacka((_VratAktualniUzel.Tag as Uzel).Kod, (_VratAktualniUzel.Tag as Uzel).KodRStrom,
                            (_VratAktualniUzel.Tag as Uzel).KodPredchudceRStrom,
                            (_VratAktualniUzel.Tag as Uzel).TypUzlu);
                    }
                    // Four conditions send the item to the full save path: a new item, a changed
                    // znacka, a changed name or a changed variant. Any other edit goes to the
                    // lighter path in the else branch. ZmenaNazvu and ZmenaVarianty are cleared at
                    // once, before the rights checks, so a refused or cancelled save does not
                    // bring the item back here for those two flags alone. ZmenaZnacky is cleared
                    // only after the DZ check.
                    if (Pom._KodRStrom == ConstDef.NOVAPOLOZKA || polozka.ZmenaZnacky || polozka.ZmenaNazvu || polozka.ZmenaVarianty)
                    {
                        polozka.ZmenaNazvu = false;
                        polozka.ZmenaVarianty = false;
                        if (!pravoZapisu)
                        {
                            NemasPravoUkladat();
                            return false;
                        }
                        if (!GlobalObj.PravoZapisu)
                        {
                            MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"),
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        if (dialog)
                        {
                            DialogResult result = System.Windows.Forms.MessageBox.Show(
                                (string.Format(StringResource.GetString("strZmenaPOl"), _PopisUzlu.Trim())),
                                StringResource.GetString("StrUloyeniPOl"), MessageBoxButtons.YesNoCancel,
                                MessageBoxIcon.Question);
                            if (result == DialogResult.Cancel) return true;

                            // No behaves differently here than in the other branches. The selected
                            // node is removed from the tree and the method returns false at once,
                            // whether the item is new or already stored.
                            if (result == DialogResult.No)
                            {
                                zaznamOK = false;
                                treeView.SelectedNode.Remove();
                                return false;
                            }
                        }
                        string popisPolozky = polozka.VratPopisPolozkyDoStromu();
                        IVarianta varianta = AktualniV.Varianta.IVar;
                        IPolozkaRozpoctu polozkaR = null;
                        // The column jecerpZP-1 is dropped from the first table when present. This
                        // happens before NastavAktivituPolozky and before any update receives
                        // VetaDS.
                        if (polozka.VetaDS.Tables[0].Columns.Contains("jecerpZP-1"))
                        {
                            polozka.VetaDS.Tables[0].Columns.Remove("jecerpZP-1");
                        }

                        polozka.NastavAktivituPolozky();

                        // The DZ check runs only for a new item or a changed znacka, and only when
                        // dz is filled. Both values are embedded in the SQL text with single
                        // quotes doubled, so a znacka of A'1 is sent as 'A''1'.
                        if (Pom._KodRStrom == ConstDef.NOVAPOLOZKA || polozka.ZmenaZnacky)
                        {
                            DataRow row = polozka.VetaDS.Tables[0].Rows[0];
                            if (row["dz"] != DBNull.Value)
                            {
                                DataSet dsKontrola = varianta.ProvedPrikazVracejiciData($"select * from dbo.uf_KontrolaVkladaniPRvociDZ({varianta.KodVety}, '{row["znacka"].ToString().Replace("'", "''")}', '{row["dz"].ToString().Replace("'", "''")}')");
                                // The variant row is read filtered on typ_ceny = 2. When it
                                // exists, k_typ_pkv is cleared in the item row and
                                // AktualizujPRPrimeCeny runs. This happens before the DZ result is
                                // evaluated, so it has already taken effect even when the
                                // insertion is refused a few steps later.
                                DataSet dsVarPrimaCena = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_zakazky_var", new[] { "kod" }, "kod = " + AktualniV.Varianta.IVar.KodVety + " AND typ_ceny = 2");
                                if (dsVarPrimaCena.Tables[0].Rows.Count != 0)
                                {
                                    row["k_typ_pkv"] = DBNull.Value;
                                    AktualniV.Varianta.IVar.AktualizujPRPrimeCeny();
                                }
                                // The result is used only when a row came back. A DBNull
                                // k_polozka_dz means the item was not found. A new item is then
                                // refused outright when vkladani_povoleno is false; any other
                                // not-found case goes on, with a warning unless bez_upozorneni is
                                // set. Example: an existing item with a changed znacka,
                                // vkladani_povoleno false and bez_upozorneni false gets the
                                // warning and is saved. vkladani_povoleno is cast straight to
                                // bool, while bez_upozorneni goes through Convert.ToBoolean and so
                                // also accepts numeric values.
                                if ((dsKontrola != null) && (dsKontrola.Tables.Count > 0) && (dsKontrola.Tables[0].Rows.Count > 0))
                                {
                                    bool vkladaniPovoleno = (bool)dsKontrola.Tables[0].Rows[0]["vkladani_povoleno"];
                                    bool bezUpozorneni = Convert.ToBoolean(dsKontrola.Tables[0].Rows[0]["bez_upozorneni"]);
                                    if (dsKontrola.Tables[0].Rows[0]["k_polozka_dz"] == DBNull.Value) // nenalezena polozka, ktera se vklada
                                    {
                                        if (!vkladaniPovoleno && (Pom._KodRStrom == ConstDef.NOVAPOLOZKA))   // vkladani nepovoleno
                                        {
                                            // The inner Format joins the two resource strings with
                                            // "{0} \n\n {1}". The outer Format then fills the
                                            // placeholders inside those strings with znacka and
                                            // dz.
                                            MessageBox.Show(string.Format(string.Format("{0} \n\n {1}", StringResource.GetString("strPolozkaMimoDZ"), StringResource.GetString("strPRNoSave")), row["znacka"], row["dz"]),
                                            StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                            return false;
                                        }
                                        if (!bezUpozorneni) // nenastaven flag bez upozorneni
                                        {
                                            MessageBox.Show(string.Format(StringResource.GetString("strPolozkaMimoDZ"), row["znacka"], row["dz"]),
                                            StringResource.GetString("strCaution"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }
                                }
                                // ZmenaZnacky is cleared only inside the dz block. A changed
                                // znacka with an empty dz keeps the flag set after this save.
                                polozka.ZmenaZnacky = false;
                            }
                        }
                        // When tpRealizace was the last page shown, only the realizace data are
                        // written. The method then returns false without the validations, tree
                        // moves or amendment save of the main path. Start and end dates are
                        // captured only with _ZobrazeniBezSD set; otherwise the MinValue and
                        // MaxValue defaults stay and are never compared.
                        if (polozka.oldTabPage == polozka.tpRealizace)
                        {
                            polozkaR = varianta.VratPolozkuRozpoctu(Pom._KodRStrom, Pom._KodPredchRStrom);
                            DateTime staryZacatek = DateTime.MinValue;
                            DateTime StaryKonec = DateTime.MaxValue;
                            if (_ZobrazeniBezSD)
                            {
                                staryZacatek = polozka.ucPRRealizace.FrmZahajeni;
                                StaryKonec = polozka.ucPRRealizace.FrmDokonceni;
                            }
                            try
                            {
                                // Save errors are handled here and not rethrown. A NovyZaznam
                                // error shows its message, any other goes to ZpracujChybu, and the
                                // reload below still runs.
                                polozkaR.UpdateVlastnosti(polozka.ucPRRealizace.VetaDSSave());
                            }
                            catch (AspeException exUpdateVlast)
                            {
                                if (exUpdateVlast.ID == ErrorID.NovyZaznam)
                                {
                                    MessageBox.Show(exUpdateVlast.Message, StringResource.GetString("strErrorCannotSaveRecord"));
                                }
                                else
                                    modulRozpocetControl.ZpracujChybu(this,
                                        new System.Threading.ThreadExceptionEventArgs(exUpdateVlast));
                            }

                            TreeNode ty = _VratAktualniUzel;
                            // The node tag is replaced by an Uzel built from its Znacka before
                            // both reload calls receive the node.
                            ty.Tag =
                                new Uzel((_VratAktualniUzel.Tag as Znacka)._Kod,
                                    (_VratAktualniUzel.Tag as Znacka)._KodRStrom,
                                    (_VratAktualniUzel.Tag as Znacka)._KodPredchRStrom,
                                    (_VratAktualniUzel.Tag as Znacka)._Typ);
                            polozka.ucPRRealizace.NactiDataucUdaje(ty);
                            polozka.ucPRRealizace.NactiZnovu(ty);
                            // When both dates changed, one combined message appears; otherwise
                            // each changed date gives its own. Example: if only the end moved,
                            // strZmenaDatumuDok alone is shown.
                            if (_ZobrazeniBezSD)
                            {
                                if (staryZacatek != polozka.ucPRRealizace.FrmZahajeni &&
                                    StaryKonec != polozka.ucPRRealizace.FrmDokonceni)
                                {
                                    MessageBox.Show(StringResource.GetString("strZmenaDatumuOba"));
                                }
                                else
                                {
                                    if (staryZacatek != polozka.ucPRRealizace.FrmZahajeni)
                                    {
                                        MessageBox.Show(StringResource.GetString("strZmenaDatumuZah"));
                                    }

                                    if (StaryKonec != polozka.ucPRRealizace.FrmDokonceni)
                                    {
                                        MessageBox.Show(StringResource.GetString("strZmenaDatumuDok"));
                                    }
                                }
                            }
                            return false;
                        }
                        else
                        {
                            if (polozka == null) return false;

                            // The parent tag is converted to Uzel on the tree node itself. The
                            // cast below therefore holds, and later code sees an Uzel there.
                            TreeNode nadrazenyStrom = _VratAktualniUzel.Parent;
                            if (nadrazenyStrom.Tag is Znacka)
                            {
                                nadrazenyStrom.Tag =
                                    new Uzel((_VratAktualniUzel.Parent.Tag as Znacka)._Kod,
                                        (_VratAktualniUzel.Parent.Tag as Znacka)._KodRStrom,
                                        (_VratAktualniUzel.Parent.Tag as Znacka)._KodPredchRStrom,
                                        (_VratAktualniUzel.Parent.Tag as Znacka)._Typ);
                            }

                            Uzel nadrazena = (Uzel) nadrazenyStrom.Tag;

                            // polozkaR is assigned only on the realizace path, which has already
                            // returned, so here it is always fetched by Pom's codes.
                            if (polozkaR == null)
                            {
                                polozkaR = varianta.VratPolozkuRozpoctu(Pom._KodRStrom, Pom._KodPredchRStrom);
                            }
                            // These validations throw AspeException, which the outer catch turns
                            // into a message and a true result. The item record itself has not
                            // been updated yet, because UpdateVlastnosti or VytvorNovouPolozka
                            // come later.
                            if ((polozka.VetaDS.Tables[0].Rows[0]["k_typ_sr"] == DBNull.Value) &&
                                nadrazena.TypUzlu == NodeType.SD)
                            {
                                throw new AspeException(ErrorID.strRozpocet,
                                    StringResource.GetString("strGBitemMustBeFilled"));
                            }

                            if (polozka.VetaDS.Tables[0].Rows[0]["znacka"] == DBNull.Value)
                            {
                                throw new AspeException(ErrorID.strRozpocet,
                                    StringResource.GetString("strSymbolFieldMustBeFilled"));
                            }
                            // ProvedKontroluMJnaShodnychPolozkachStavby returns -1 when the check
                            // passes. Any other value is used as a c_mj key whose znacka goes into
                            // the message. Example: a result of 7 puts the znacka of c_mj row 7
                            // into strRozpocetMernouJNelzePouzit.
                            var vysl =
                                polozka.ProvedKontroluMJnaShodnychPolozkachStavby();
                            if (!vysl.Equals(-1))
                            {
                                throw new AspeException(ErrorID.strRozpocet,
                                    string.Format(StringResource.GetString("strRozpocetMernouJNelzePouzit"),
                                        polozkaR.VratHodnotuZJineTabulky((int) vysl, "c_mj", "znacka")));
                            }
                            // The walk goes up from the selected node until it reaches a node of
                            // type R. pomWegon ends on that node, and the SD handling below adds
                            // or searches nodes under it. An R ancestor is required: without one,
                            // Parent becomes null inside the loop and it throws.
                            TreeNode pomWegon = treeView.SelectedNode;
                            Uzel pomNode;
                            if (pomWegon.Tag is Uzel)
                            {
                                pomNode = (Uzel) pomWegon.Tag;
                            }
                            else
                            {
                                pomNode = new Uzel((pomWegon.Tag as Znacka)._Kod, (pomWegon.Tag as Znacka)._KodRStrom,
                                    (pomWegon.Tag as Znacka)._KodPredchRStrom, (pomWegon.Tag as Znacka)._Typ);
                            }
                            while (pomNode.TypUzlu != NodeType.R)
                            {
                                pomWegon = pomWegon.Parent;
                                if (pomWegon.Tag is Uzel)
                                {
                                    pomNode = (Uzel) pomWegon.Tag;
                                }
                                else
                                {
                                    pomNode = new Uzel((pomWegon.Tag as Znacka)._Kod,
                                        (pomWegon.Tag as Znacka)._KodRStrom, (pomWegon.Tag as Znacka)._KodPredchRStrom,
                                        (pomWegon.Tag as Znacka)._Typ);
                                }
                            }
                            // A second walk starts at the parent and stops at the first node of
                            // type RO; that node goes to kontrolaDuplicitNaPolozkachStavby. The
                            // parent itself counts, so an item directly under an RO node passes
                            // its parent.
                            TreeNode ZacatekPodstromuNody = nadrazenyStrom;
                            Uzel pomUzelProKontrolu = nadrazena;
                            bool zmenaVCeneRozpocitanePolozky = false;
                            while (pomUzelProKontrolu.TypUzlu != NodeType.RO)
                            {
                                ZacatekPodstromuNody = ZacatekPodstromuNody.Parent;
                                if (ZacatekPodstromuNody.Tag is Uzel)
                                {
                                    pomUzelProKontrolu = (Uzel) ZacatekPodstromuNody.Tag;
                                }
                                else
                                {
                                    pomUzelProKontrolu = new Uzel((ZacatekPodstromuNody.Tag as Znacka)._Kod,
                                        (ZacatekPodstromuNody.Tag as Znacka)._KodRStrom,
                                        (ZacatekPodstromuNody.Tag as Znacka)._KodPredchRStrom,
                                        (ZacatekPodstromuNody.Tag as Znacka)._Typ);
                                }
                            }
                            kontrolaDuplicitNaPolozkachStavby(ParentControl.Varianta, polozkaR, pomUzelProKontrolu);

                            // Dates are captured only with _ZobrazeniBezSD set and a running
                            // module other than VardatySpravce. The same condition later decides
                            // whether the date messages appear.
                            DateTime staryZacatek = DateTime.MinValue;
                            DateTime StaryKonec = DateTime.MaxValue;
                            if (_ZobrazeniBezSD && SdileneObjekty.BeziciModul != TYP_MODULU.VardatySpravce)
                            {
                                staryZacatek = polozka.FrmZahajeni;
                                StaryKonec = polozka.FrmDokonceni;
                            }
                            if (Pom._KodRStrom == ConstDef.NOVAPOLOZKA)
                            {
                                #region Pokud jde o novou polozku slouzi tento kousek kodu

                                // vlozitNovou is true only when priraz_pr_sd equals a boxed true.
                                // Null, DBNull and false all leave it false.
                                bool vlozitNovou = false;
                                if (varianta != null)
                                {
                                    var Vysl = varianta.VratVlastnost("priraz_pr_sd");
                                    if (Vysl != null && Vysl != DBNull.Value)
                                    {
                                        if (object.Equals(Vysl, true))
                                        {
                                            vlozitNovou = true;
                                        }
                                        else vlozitNovou = false;
                                    }
                                }
                                // This chooses the creation path. With vlozitNovou false, an SD or
                                // PR parent creates the item straight under it; with vlozitNovou
                                // true, only a PR parent does. Everything else goes to
                                // VytvorNovouPolozkuSeSD. Example: vlozitNovou true with an SD
                                // parent takes that second path, and so does vlozitNovou false
                                // with an RO parent.
                                if ((!vlozitNovou && (nadrazena.TypUzlu == NodeType.SD || nadrazena.TypUzlu == NodeType.PR)) ||(vlozitNovou && nadrazena.TypUzlu == NodeType.PR))
                                {
                                    // The new row's Znacka replaces the node tag, its _Kod goes to
                                    // KodyProVykazVymer, and the node is relabeled and moved to
                                    // its alphabetical position. The position is computed while
                                    // the node is still in the collection. SelectedNode is set to
                                    // null before the node is removed and reinserted, and only
                                    // then selected again.
                                    DataSet vet = polozkaR.VytvorNovouPolozku(polozka.VetaDS);
                                    _VratAktualniUzel.Tag =
                                        new Znacka(vet.Tables[0].Rows[0]);

                                    Znacka poz = (Znacka) _VratAktualniUzel.Tag;
                                    polozka.KodyProVykazVymer(poz._Kod);

                                    _VratAktualniUzel.NodeFont = Font;
                                    TreeNode selected = _VratAktualniUzel;
                                    TreeNode parentNode = _VratAktualniUzel.Parent;
                                    selected.Text = popisPolozky;
                                    int pos = PridejUzelSAbecednimPoradim(parentNode.Nodes, selected.Text, false);
                                    treeView.SelectedNode = null;
                                    parentNode.Nodes.Remove(selected);
                                    parentNode.Nodes.Insert(pos, selected);
                                    treeView.SelectedNode = selected;
                                    TreeNode pom = treeView.SelectedNode;
                                    // After reselection the tag becomes an Uzel before NactiZnovu
                                    // reloads the panel from the node.
                                    if (!(treeView.SelectedNode.Tag is Uzel))
                                        pom.Tag = new Uzel((_VratAktualniUzel.Tag as Znacka)._Kod, (_VratAktualniUzel.Tag as Znacka)._KodRStrom, (_VratAktualniUzel.Tag as Znacka)._KodPredchRStrom, (_VratAktualniUzel.Tag as Znacka)._Typ);
                                    polozka.NactiZnovu(_VratAktualniUzel);
                                }
                                else
                                {
                                    bool pridaneSD = false;
                                    bool pridaneSDUzNeznate = true;
                                    // The parent is read again from the current selection, and the
                                    // walk climbs to the RO node, whose codes are passed with the
                                    // new item.
                                    nadrazenyStrom = treeView.SelectedNode.Parent;
                                    if (nadrazenyStrom.Tag is Uzel)
                                        nadrazena = (Uzel)nadrazenyStrom.Tag;
                                    else if (nadrazenyStrom.Tag is Znacka)
                                        nadrazena = new Uzel((nadrazenyStrom.Tag as Znacka)._Kod, (nadrazenyStrom.Tag as Znacka)._KodRStrom, (nadrazenyStrom.Tag as Znacka)._KodPredchRStrom, (nadrazenyStrom.Tag as Znacka)._Typ);
                                    while (nadrazena.TypUzlu != NodeType.RO)
                                    {
                                        nadrazenyStrom = nadrazenyStrom.Parent;
                                        if (nadrazenyStrom.Tag is Uzel)
                                            nadrazena = (Uzel)nadrazenyStrom.Tag;
                                        else if (nadrazenyStrom.Tag is Znacka)
                                            nadrazena = new Uzel((nadrazenyStrom.Tag as Znacka)._Kod, (nadrazenyStrom.Tag as Znacka)._KodRStrom, (nadrazenyStrom.Tag as Znacka)._KodPredchRStrom, (nadrazenyStrom.Tag as Znacka)._Typ);
                                    }

                                    // VytvorNovouPolozkuSeSD returns the new item in row 0 and its
                                    // SD in row 1, so at least two rows are expected.
                                    // pridaneSDUzNeznate is read only when pridaneSD is true and
                                    // _ZobrazeniBezSD is not set.
                                    DataSet vet = polozkaR.VytvorNovouPolozkuSeSD(polozka.VetaDS, nadrazena.KodRStrom, nadrazena.KodPredchudceRStrom, out pridaneSD, out pridaneSDUzNeznate);

                                    Uzel novaPol = new Uzel(vet.Tables[0].Rows[0]);
                                    polozka.KodyProVykazVymer(novaPol.Kod);
                                    nadrazenyStrom.Expand();
                                    polozka.IgnoreAllChanges();
                                    _VratAktualniUzel.Tag = new Znacka(vet.Tables[0].Rows[0]);
                                    int utvKod = (int)vet.Tables[0].Rows[1]["kod"];
                                    int utvKodPredch = (int)vet.Tables[0].Rows[1]["k_predch"];
                                    IStavebniDil utvar = varianta.VratStavebniDil(utvKod, utvKodPredch);

                                    TreeNode najdeno = null;
                                    if (pridaneSD) //pridavame SD (bud novy, nebo existujici)
                                    {
                                        // With an SD added and _ZobrazeniBezSD not set, a new SD
                                        // node is created under the R node found earlier, holding
                                        // a single znacka_nepouzito child. That child is selected
                                        // and takes over the tag of the node being edited, and the
                                        // old node is removed, so the item's tag now sits under
                                        // the new SD node.
                                        if (!_ZobrazeniBezSD)//Pridavame SD
                                        {
                                            TreeNode node = pomWegon.Nodes.Add(utvar.VratPopisUzlu());
                                            node.Tag = new Uzel(utvar.KodVety, utvar.KodRStrom, utvar.KodPredchudceRStrom, NodeType.SD);
                                            node.BackColor = SdileneObjekty.AspeColors.StavebniDil.BackColor;
                                            treeView.BeforeSelect -= treeView_BeforeSelect;
                                            node.Nodes.Add(znacka_nepouzito);
                                            node.Nodes[0].Tag = null;
                                            node.Expand();
                                            TreeNode aktualniUzel = treeView.SelectedNode;

                                            treeView.SelectedNode = node.Nodes[0];
                                            najdeno = node.Nodes[0];
                                            najdeno.Tag = aktualniUzel.Tag;

                                            if (aktualniUzel != null)
                                            {
                                                aktualniUzel.Remove();
                                            }
                                            polozka.IgnoreAllChanges();
                                            treeView.BeforeSelect += treeView_BeforeSelect;

                                            // When pridaneSDUzNeznate is false, frmNahradaPKL is
                                            // shown. Only an OK with a non-DBNull KodX calls
                                            // ZmenPolozkyKL with that code, and the using block
                                            // disposes the form either way.
                                            if (!pridaneSDUzNeznate)
                                            {
                                                using (var frm = new frmNahradaPKL())
                                                {
                                                    if (frm.ShowDialog() == DialogResult.OK && frm.ucAutoLookSR.likeTextBox.KodX != DBNull.Value)
                                                    {
                                                        utvar.ZmenPolozkyKL(polozkaR, (int)frm.ucAutoLookSR.likeTextBox.KodX);
                                                    }
                                                }
                                            }


                                        }
                                        else
                                        {
                                            // With _ZobrazeniBezSD set, the node stays under the
                                            // RO node and is only relabeled and moved to its
                                            // alphabetical place. The selected node's tag is then
                                            // replaced with an Uzel of type RO, with -1 for the
                                            // first two codes and the KodRStrom of the tag read at
                                            // the start of this block.
                                            _VratAktualniUzel.NodeFont = Font;
                                            Uzel utvarNode = (treeView.SelectedNode.Tag as Uzel);
                                            TreeNode selected = _VratAktualniUzel;
                                            selected.Text = popisPolozky;
                                            int pos = 0;
                                            if (!_ZobrazeniBezSD)
                                                pos = PridejUzelSAbecednimPoradim(nadrazenyStrom.Nodes, selected.Text, true);
                                            else
                                                pos = PridejUzelSAbecednimPoradim(nadrazenyStrom.Nodes, selected.Text, false, true);
                                            nadrazenyStrom.Nodes.Remove(selected);
                                            nadrazenyStrom.Nodes.Insert(pos, selected);
                                            najdeno = selected;
                                            polozka.NactiZnovu(treeView.SelectedNode);
                                            treeView.SelectedNode.Tag = new Uzel(-1, -1, utvarNode.KodRStrom, NodeType.RO);
                                        }
                                    }
                                    else
                                    {
                                        // When no SD was added, the item goes under an existing
                                        // node. With _ZobrazeniBezSD set, the R node itself takes
                                        // it. Otherwise the child of the R node whose codes equal
                                        // row 1 of the result is used. If none matches, only
                                        // strCannotClassifyNewKnot is shown and the edited node
                                        // stays in place.
                                        TreeNode kompNode = null;
                                        if (_ZobrazeniBezSD) kompNode = pomWegon;
                                        else
                                            foreach (TreeNode node in pomWegon.Nodes)
                                            {
                                                Uzel pomUzel;
                                                if (node.Tag is Uzel)
                                                {
                                                    pomUzel = (Uzel)node.Tag;
                                                }
                                                else
                                                {
                                                    pomUzel = new Uzel((node.Tag as Znacka)._Kod, (node.Tag as Znacka)._KodRStrom, (node.Tag as Znacka)._KodPredchRStrom, (node.Tag as Znacka)._Typ);
                                                }

                                                if (pomUzel.KodRStrom == utvKod && pomUzel.KodPredchudceRStrom == utvKodPredch)
                                                {
                                                    kompNode = node;
                                                    break;
                                                }
                                            }

                                        if (kompNode != null)
                                        {
                                            TreeNode puvodni = _VratAktualniUzel;


                                            // existujePrazdny is true when the target holds just
                                            // the znacka_nepouzito child. Otherwise a new PR node
                                            // is inserted at its alphabetical position, one slot
                                            // further with _ZobrazeniBezSD set, and coloured
                                            // PRZalozenaDodatkem when pol_dod is true. If
                                            // selecting it does not take, the first child of
                                            // whichever node ended up selected is chosen.
                                            bool existujePrazdny =
                                                kompNode.Nodes.Count == 1 && kompNode.Nodes[0].Text == znacka_nepouzito;
                                            if (kompNode.IsExpanded == false) kompNode.Expand();
                                            int kodNoveSR = (int)vet.Tables[0].Rows[0]["kod"];
                                            int kodpredchudceNoveSR = (int)vet.Tables[0].Rows[0]["k_predch"];
                                            if (!existujePrazdny)
                                            {
                                                IPolozkaRozpoctu novaPoloz = varianta.VratPolozkuRozpoctu(kodNoveSR, kodpredchudceNoveSR);
                                                TreeNode novyNode = new TreeNode(popisPolozky);
                                                novyNode.Tag = new Uzel(novaPoloz.KodVety, novaPoloz.KodRStrom, novaPoloz.KodPredchudceRStrom, NodeType.PR);

                                                if (object.Equals((polozka.VetaDS.Tables[0].Rows[0]["pol_dod"]), true))
                                                    novyNode.ForeColor = QuareNia.SdileneCtrls.Barvy.PRZalozenaDodatkem;
                                                najdeno = novyNode;

                                                int pos = 0;
                                                if (!_ZobrazeniBezSD)
                                                    pos = PridejUzelSAbecednimPoradim(kompNode.Nodes, novyNode.Text, true);
                                                else
                                                    pos = PridejUzelSAbecednimPoradim(kompNode.Nodes, novyNode.Text, false, true) + 1;
                                                kompNode.Nodes.Insert(pos, novyNode);

                                                treeView.BeforeSelect -= treeView_BeforeSelect;
                                                Strom.SelectedNode = novyNode;
                                                if (Strom.SelectedNode != novyNode)
                                                {
                                                    Strom.SelectedNode = Strom.SelectedNode.Nodes[0];
                                                    najdeno = Strom.SelectedNode;
                                                }

                                                treeView.BeforeSelect += treeView_BeforeSelect;
                                            }
                                            else
                                            {
                                                // When only the placeholder was there, the target is
                                                // expanded first and its children are searched for
                                                // the new item's codes. The matching node is
                                                // selected with zDodatku cleared.
                                                foreach (TreeNode node in kompNode.Nodes)
                                                {

                                                    Uzel pomUzel;
                                                    if (node.Tag is Uzel)
                                                    {
                                                        pomUzel = (Uzel)node.Tag;
                                                    }
                                                    else
                                                    {
                                                        pomUzel = new Uzel((node.Tag as Znacka)._Kod, (node.Tag as Znacka)._KodRStrom, (node.Tag as Znacka)._KodPredchRStrom, (node.Tag as Znacka)._Typ);
                                                    }

                                                    if (pomUzel.KodRStrom == kodNoveSR && pomUzel.KodPredchudceRStrom == kodpredchudceNoveSR)
                                                    {
                                                        treeView.BeforeSelect -= treeView_BeforeSelect;
                                                        zDodatku = false;
                                                        Strom.SelectedNode = node;
                                                        treeView.BeforeSelect += treeView_BeforeSelect;
                                                        najdeno = treeView.SelectedNode;
                                                        break;
                                                    }

                                                }
                                            }

                                            // The edited node is removed whenever a target was
                                            // found, and IgnoreAllChanges is called on the panel.
                                            if (puvodni != null)
                                            {
                                                puvodni.Remove();
                                            }
                                            polozka.IgnoreAllChanges();
                                        }
                                        else
                                        {
                                            MessageBox.Show(StringResource.GetString("strCannotClassifyNewKnot"));
                                        }
                                    }
                                    // Amendments are saved after the tree work. The node to reload
                                    // is the one found above, or the current selection when none
                                    // was. Both that node and its parent get Uzel tags before
                                    // NactiZnovu.
                                    polozka.UlozDodatky();
                                    TreeNode nalezenaNode = najdeno;
                                    if (nalezenaNode == null) nalezenaNode = treeView.SelectedNode;
                                    if (nalezenaNode.Tag as Znacka != null)
                                    {
                                        nalezenaNode.Tag = new Uzel((nalezenaNode.Tag as Znacka)._Kod, (nalezenaNode.Tag as Znacka)._KodRStrom, (nalezenaNode.Tag as Znacka)._KodPredchRStrom, (nalezenaNode.Tag as Znacka)._Typ);
                                    }

                                    if (nalezenaNode.Parent.Tag as Uzel == null)
                                    {
                                        nalezenaNode.Parent.Tag = new Uzel((nalezenaNode.Parent.Tag as Znacka)._Kod, (nalezenaNode.Parent.Tag as Znacka)._KodRStrom, (nalezenaNode.Parent.Tag as Znacka)._KodPredchRStrom, (nalezenaNode.Parent.Tag as Znacka)._Typ);
                                    }
                                    polozka.NactiZnovu(nalezenaNode);
                                }


                                #region Konverze Cizelnických položek

                                // The codebook conversion runs only when typ_ciselniku is 1, the
                                // parent tag is a Znacka not of type PR, and k_pol_dz is positive.
                                // The DZ module is released right after the lookup, before any
                                // dialog opens. A non-empty result opens vyberSpecifikace, and on
                                // OK every chosen code is pulled in with PretahovaniZDZ.
                                var sdrow = polozka.VetaDS.Tables["r_polozky"].Rows[0];

                                if (sdrow["typ_ciselniku"] != DBNull.Value &&
                                    Convert.ToByte(sdrow["typ_ciselniku"]) == 1)
                                {
                                    object parentNadrazenyUzel = _VratAktualniUzel.Parent.Tag;
                                    if (parentNadrazenyUzel != null &&
                                        parentNadrazenyUzel is Znacka &&
                                        (parentNadrazenyUzel as Znacka)._Typ != NodeType.PR &&
                                        sdrow["k_pol_dz"] != DBNull.Value &&
                                        (int)sdrow["k_pol_dz"] > 0)
                                    {
                                        var ds =
                                            SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny().
                                                VratDohledaniPolozkySpecifikace((int)sdrow["k_pol_dz"]);
                                        SdileneObjekty.ModulASPESpravce.UvolniModulDZ();
                                        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                        {
                                            var specifikaceVybrano = new vyberSpecifikace(ds);
                                            try
                                            {
                                                if (specifikaceVybrano.ShowDialog() == DialogResult.OK)
                                                {
                                                    int[] kody = specifikaceVybrano._Kody;
                                                    int kodDz = (int)ds.Tables[0].Rows[0]["k_dz"];
                                                    // The base quantity is mnozstvi, or mnozstvi_puv
                                                    // when mnozstvi is DBNull. It is read once before
                                                    // the loop, so every chosen code scales the same
                                                    // base. Each pass sets typ_mnozstvi to 0 and both
                                                    // quantity columns to base times koeficient, which
                                                    // is 1 when missing. Example: mnozstvi DBNull,
                                                    // mnozstvi_puv 10 and koeficient 2.5 give 25 in both
                                                    // columns.
                                                    decimal mnozstvi = sdrow["mnozstvi"] == DBNull.Value
                                                        ? (decimal)sdrow["mnozstvi_puv"]
                                                        : (decimal)sdrow["mnozstvi"];
                                                    foreach (var kodPolDz in kody)
                                                    {
                                                        var dr = ds.Tables[0].Select("kod =" + kodPolDz);
                                                        decimal koef = 1;
                                                        if (dr.Length != 0 && dr[0]["koeficient"] != DBNull.Value)
                                                        {
                                                            koef = (decimal)dr[0]["koeficient"];
                                                        }

                                                        int[] a = { kodPolDz };
                                                        var prejmout = new SdileneCtrls.PS.RuzneDefinice.PrebiraniArg(kodDz, a, NodeType.x, 0, SdileneCtrls.PS.RuzneDefinice.PrebiraniAkce.PretahnoutPRZDZ);
                                                        ucPRUdaje ucpr = polozka;
                                                        if (zaznamOK)
                                                            ucpr.PretahovaniZDZ(prejmout);
                                                        DataRow dataNew = ucpr.VetaDS.Tables["r_polozky"].Rows[0];
                                                        dataNew["typ_mnozstvi"] = 0;
                                                        dataNew["mnozstvi"] = mnozstvi * koef;
                                                        dataNew["mnozstvi_puv"] = mnozstvi * koef;
                                                    }
                                                }                                                    
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show(ex.ToString());
                                            }
                                        }
                                    }
                                }

                                #endregion

                                // After any creation the tree is rebuilt. The edited node's codes
                                // are kept, the open nodes listed, and the tree cleared and
                                // refilled. The first node whose KodRStrom and KodPredchudceRStrom
                                // match the kept codes is then selected; with no match, the first
                                // root stays selected.
                                Uzel nalUzel = null;
                                ArrayList seznamZatim = VytvorSeznamVsechUzlu();
                                TreeNode puvodniNode = _VratAktualniUzel;
                                if (puvodniNode.Tag is Uzel)
                                    nalUzel = puvodniNode.Tag as Uzel;
                                else if (puvodniNode.Tag is Znacka)
                                    nalUzel = new Uzel((puvodniNode.Tag as Znacka)._Kod, (puvodniNode.Tag as Znacka)._KodRStrom,
                                        (puvodniNode.Tag as Znacka)._KodPredchRStrom, (puvodniNode.Tag as Znacka)._Typ);
                                ArrayList expanded = new ArrayList();
                                foreach (TreeNode wagon in seznamZatim)
                                {
                                    if (wagon.IsExpanded)
                                        expanded.Add(wagon);
                                }
                                treeView.BeforeSelect -= treeView_BeforeSelect;

                                Strom.Nodes.Clear();

                                ParentControl.naplnStrom(false);
                                TreeNode prvniUzel = treeView.SelectedNode = Strom.Nodes[0];
                                ParentControl.expandujRekurzivne(prvniUzel, expanded);
                                seznamZatim = VytvorSeznamVsechUzlu();


                                foreach (TreeNode nod in seznamZatim)
                                {
                                    Uzel nod_node = null;
                                    if (nod.Tag is Uzel)
                                        nod_node = nod.Tag as Uzel;
                                    else if (nod.Tag is Znacka)
                                        nod_node = new Uzel((nod.Tag as Znacka)._Kod,
                                            (nod.Tag as Znacka)._KodRStrom,
                                            (nod.Tag as Znacka)._KodPredchRStrom, (nod.Tag as Znacka)._Typ);
                                    if (nod_node.KodRStrom == nalUzel.KodRStrom &&
                                        nod_node.KodPredchudceRStrom == nalUzel.KodPredchudceRStrom)
                                    {
                                        Strom.SelectedNode = nod;
                                        break;
                                    }
                                }
                                treeView.BeforeSelect += treeView_BeforeSelect;

                                #endregion
                            }
                            else
                            {
                                #region Pokud nejde o novou polozku

                                try
                                {
                                    #region Vyhledani uzlu Strom ve kterem je polozka umistena

                                    TreeNode puvodniUzel = _VratAktualniUzel;
                                    TreeNode nadrazenyUzel = null;

                                    bool expand = false;
                                    // ZjistiJeZmenuSDNaUdajiPR returns -1 when the item stays
                                    // under its parent; otherwise it returns the new parent's
                                    // KodRStrom. The new parent is searched among the siblings of
                                    // the current parent, and if none matches, the current parent
                                    // is kept. expand records that a move was requested and goes
                                    // to the sort helper.
                                    int kodRStromNovehoNadrazenehoUzlu = polozka.ZjistiJeZmenuSDNaUdajiPR();
                                    if (kodRStromNovehoNadrazenehoUzlu != -1)
                                    {
                                        expand = true;

                                        nadrazenyUzel = _VratAktualniUzel.Parent;
                                        foreach (TreeNode nasourozenci in nadrazenyUzel.Parent.Nodes)
                                        {
                                            // Each sibling must carry an Uzel or a Znacka tag. An
                                            // Uzel is compared by KodRStrom, and anything else is
                                            // cast to Znacka.
                                            if (nasourozenci.Tag is Uzel ? ((Uzel) nasourozenci.Tag).KodRStrom == kodRStromNovehoNadrazenehoUzlu : ((Znacka) nasourozenci.Tag)._KodRStrom == kodRStromNovehoNadrazenehoUzlu)
                                            {
                                                nadrazenyUzel = nasourozenci;
                                                break;
                                            }
                                        }
                                        nadrazenyUzel.ExpandAll();
                                    }
                                    else
                                    {
                                        expand = false;
                                        nadrazenyUzel = _VratAktualniUzel.Parent;
                                    }

                                    #endregion
                                    // A changed KL on an item with PR successors asks once. Yes
                                    // adds the TypKL extended property to VetaDS before the
                                    // update, so it is part of the data set passed to
                                    // UpdateVlastnosti.
                                    if (polozka.ZjistiJeZmenuKLNaUdajiPR() != -1 && (polozkaR as IRstrom).PocetNasledniku(NodeType.PR) > 0)
                                    {
                                        if (MessageBox.Show(StringResource.GetString("strZmenitPolKL"), StringResource.GetString("strAspe"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            polozka.VetaDS.ExtendedProperties.Add("TypKL", "true");
                                        }
                                    }

                                    if (_ZobrazeniBezSD)
                                    {
                                        #region Zjistime jestli jsou na polozce nelin rozpisy

                                        // With _ZobrazeniBezSD set, the item's nelin rows are
                                        // listed one line each as date, cena and the value from
                                        // the second table when present. No returns false before
                                        // the item is written.
                                        DataSet ds = polozkaR.VratNelinRozpoc();
                                        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                        {
                                            string jedn = "";
                                            if (ds.Tables.Count > 1)
                                                jedn = ds.Tables[1].Rows[0][0].ToString().Trim();
                                            string hlaska = "";
                                            foreach (DataRow r in ds.Tables[0].Rows)
                                                hlaska += ((DateTime)r["datum"]).ToString("d").Replace(" ", "") + "  -  " + r["cena"].ToString() + " " + jedn + "\n";
                                            hlaska = string.Format(StringResource.GetString("strNelinRozPosun2"), hlaska);
                                            if (MessageBox.Show(hlaska, StringResource.GetString("strAspe"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                            {
                                                return false;
                                            }
                                        }

                                        #endregion

                                        //kontrola editovaneho mnozstvi
                                        decimal Mn1 = (decimal)polozka.VetaDS.Tables["r_polozky"].Rows[0]["mnozstvi", DataRowVersion.Current];
                                        decimal Mn2 = (decimal)polozka.VetaDS.Tables["r_polozky"].Rows[0]["mnozstvi", DataRowVersion.Original];
                                        decimal joc1 = (decimal)polozka.VetaDS.Tables["r_polozky"].Rows[0]["joc", DataRowVersion.Current];
                                        decimal joc2 = (decimal)polozka.VetaDS.Tables["r_polozky"].Rows[0]["joc", DataRowVersion.Original];

                                        // Quantity or joc changes are found by comparing the
                                        // Current and Original versions of the row. The flag only
                                        // drives the price warning after the save. Reading the
                                        // Original version needs a row that has one; a newly added
                                        // row throws, and the generic catch below hands that to
                                        // ZpracujChybu.
                                        if (Mn1 != Mn2 || joc1 != joc2)
                                            zmenaVCeneRozpocitanePolozky = true;
                                    }

                                    // vymera is refreshed from vratVymer before UpdateVlastnosti,
                                    // so the written row carries it.
                                    polozka.VetaDS.Tables["r_polozky"].Rows[0]["vymera"] = polozka.vratVymer();
                                    polozkaR.UpdateVlastnosti(polozka.VetaDS);
                                    // When the item moves to another building part, the move is
                                    // done after the property update. The node tag then takes the
                                    // new predecessor code.
                                    if (kodRStromNovehoNadrazenehoUzlu != -1)
                                    {
                                        (polozka.Aktualni_IPrvek as IPolozkaRozpoctu).ZmenaPolohyVeStromu(((Znacka)puvodniUzel.Tag)._KodRStrom, ((Znacka)puvodniUzel.Tag)._KodPredchRStrom, nadrazenyUzel.Tag is Uzel ? ((Uzel)nadrazenyUzel.Tag).KodRStrom : ((Znacka)nadrazenyUzel.Tag)._KodRStrom);

                                        puvodniUzel.Tag = new Znacka(((Znacka)puvodniUzel.Tag)._Kod, ((Znacka)puvodniUzel.Tag)._KodRStrom, kodRStromNovehoNadrazenehoUzlu, ((Znacka)puvodniUzel.Tag)._Typ);
                                    }

                                    // With TELDAREL on, a copy with its changes rejected gives the
                                    // original k_teldarel_spp_v. A different value only triggers an
                                    // informational message.
                                    if (SdileneObjekty.ModulASPESpravce.TELDAREL && polozka.VetaDS.GetChanges() != null)
                                    {
                                        DataTable orig = polozka.VetaDS.Tables["r_polozky"].Copy();
                                        orig.RejectChanges();
                                        if (!object.Equals(orig.Rows[0]["k_teldarel_spp_v"],
                                            polozka.VetaDS.Tables["r_polozky"].Rows[0]["k_teldarel_spp_v"]))
                                        {
                                            MessageBox.Show(StringResource.GetString("strTELDARELZmenaSPP"), StringResource.GetString("strAspe"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                    }
                                    // Amendments are saved after the item. The node is then
                                    // relabeled and moved to its alphabetical place under
                                    // nadrazenyUzel, which is the new parent after a move.
                                    // SelectedNode is cleared before the remove and insert and set
                                    // again afterwards.
                                    polozka.UlozDodatky();
                                    puvodniUzel.Text = popisPolozky;
                                    int pos = PridejUzelSAbecednimPoradim(nadrazenyUzel.Nodes, puvodniUzel.Text, expand);
                                    treeView.SelectedNode = null;
                                    nadrazenyUzel.Nodes.Remove(puvodniUzel);
                                    nadrazenyUzel.Nodes.Insert(pos, puvodniUzel);
                                    treeView.SelectedNode = puvodniUzel;

                                    // NactiZnovu receives Uzel tags without any change to the real
                                    // node. When the node still carries a Znacka, a detached
                                    // "Actual" node with an Uzel copy is hung under a detached
                                    // "Parent" node. That parent's tag is the real parent's Uzel,
                                    // or an Uzel made from its Znacka. Otherwise the real node is
                                    // passed.
                                    TreeNode pom = _VratAktualniUzel;
                                    TreeNode nal_node = new TreeNode("Actual");
                                    if (pom.Tag is Znacka)
                                    {
                                        nal_node.Tag = new Uzel((pom.Tag as Znacka)._Kod, (pom.Tag as Znacka)._KodRStrom,
                                            (pom.Tag as Znacka)._KodPredchRStrom, (pom.Tag as Znacka)._Typ);
                                        TreeNode parent_uzel = new TreeNode("Parent");
                                        if (pom.Parent.Tag is Znacka)
                                            parent_uzel.Tag = new Uzel((pom.Parent.Tag as Znacka)._Kod,
                                                (pom.Parent.Tag as Znacka)._KodRStrom,
                                                (pom.Parent.Tag as Znacka)._KodPredchRStrom,
                                                (pom.Parent.Tag as Znacka)._Typ);
                                        else parent_uzel.Tag = pom.Parent.Tag;
                                        parent_uzel.Nodes.Add(nal_node);
                                    }
                                    else nal_node = pom;

                                    polozka.NactiZnovu(nal_node);

                                    // Kalkulace.Instance.UlozRozpocitaneMnozstvi runs after the
                                    // panel reload, on every existing-item save that got this far.
                                    Kalkulace.Instance.UlozRozpocitaneMnozstvi();

                                    // Nodes coloured PRZalozenaDodatkem keep their colour. Other
                                    // nodes become PRCerpanaDodatkovana when the item has
                                    // amendment entries and PRObycejna when it has none.
                                    if (puvodniUzel.ForeColor != QuareNia.SdileneCtrls.Barvy.PRZalozenaDodatkem)
                                    {
                                        if (polozkaR.VratPocetPolozekDodatku() > 0)
                                        {
                                            puvodniUzel.ForeColor = QuareNia.SdileneCtrls.Barvy.PRCerpanaDodatkovana;
                                        }
                                        else
                                        {
                                            puvodniUzel.ForeColor = QuareNia.SdileneCtrls.Barvy.PRObycejna;
                                        }
                                    }
                                    #endregion
                                }
                                catch (DeletedRowInaccessibleException ex)
                                {
                                    // Errors in the existing-item save are reported here and not
                                    // rethrown. Even an AspeException therefore ends with false
                                    // after the date checks, not with true from the outer catch. A
                                    // NovyZaznam error shows only its message.
                                    modulRozpocetControl.ZpracujChybu(this,
                                        new System.Threading.ThreadExceptionEventArgs(ex));
                                }
                                catch (AspeException ex)
                                {
                                    if (ex.ID == ErrorID.NovyZaznam)
                                    {
                                        MessageBox.Show(ex.Message, StringResource.GetString("strErrorCannotSaveRecord"));
                                    }
                                    else
                                        modulRozpocetControl.ZpracujChybu(this,
                                            new System.Threading.ThreadExceptionEventArgs(ex));
                                }
                                catch (Exception ex)
                                {
                                    modulRozpocetControl.ZpracujChybu(this,
                                        new System.Threading.ThreadExceptionEventArgs(ex));
                                }
                            }

                            // The date messages follow the same rule as on the realizace path. The
                            // price warning then compares the item's OC with the nelin total, and
                            // only when quantity or joc changed. Example: OC 900 against a total
                            // of 1000 shows strNelinRozpisCena, while OC 1000 does not.
                            if (_ZobrazeniBezSD && SdileneObjekty.BeziciModul != TYP_MODULU.VardatySpravce)
                            {
                                if (staryZacatek != polozka.FrmZahajeni && StaryKonec != polozka.FrmDokonceni)
                                {
                                    MessageBox.Show(StringResource.GetString("strZmenaDatumuOba"));
                                }
                                else
                                {
                                    if (staryZacatek != polozka.FrmZahajeni)
                                    {
                                        MessageBox.Show(StringResource.GetString("strZmenaDatumuZah"));
                                    }

                                    if (StaryKonec != polozka.FrmDokonceni)
                                    {
                                        MessageBox.Show(StringResource.GetString("strZmenaDatumuDok"));
                                    }
                                }
                                if (zmenaVCeneRozpocitanePolozky)
                                {
                                    decimal NelinCenaCelkem = polozkaR.VratCelkCenuNelinRozpoc();
                                    if (polozka.OC < NelinCenaCelkem)
                                    {
                                        MessageBox.Show(StringResource.GetString("strNelinRozpisCena"), StringResource.GetString("strAspe"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }

                            // ZmenaRozpadu is cleared after the create or the update path,
                            // including when the update path caught an error.
                            polozka.ZmenaRozpadu = false;
                        }
                    }
                    else
                    {
                        znacka = Strom.SelectedNode.Tag as Znacka;
                        // A Uzel tag of the same node was already converted into Pom above.
                        if (znacka == null)
                            znacka = Pom;
                        // The lighter path handles edits that set no structural flag. polozRozp is
                        // fetched by the codes of the selected node. A failed jeChybaVeVykazuVymer
                        // check only warns. _KontrolaPrecerpani returning false stops with false
                        // before the change check, and this method shows no message for it.
                        IPolozkaRozpoctu polozRozp =
                            ParentControl.Varianta.VratPolozkuRozpoctu(znacka._KodRStrom, znacka._KodPredchRStrom);

                        if (polozka.jeChybaVeVykazuVymer())
                        {
                            MessageBox.Show(StringResource.GetString("strVypocetVVObsahujeChybu"), StringResource.GetString("strUpozorneni"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        if (!polozka._KontrolaPrecerpani())
                        {
                            return false;
                        }
                        if (((ucUdajeBase)polozka).Changed())
                        {
                            if (!pravoZapisu)
                            {
                                NemasPravoUkladat();
                                return false;
                            }
                            if (!GlobalObj.PravoZapisu)
                            {
                                MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            if (dialog)
                            {
                                DialogResult result = System.Windows.Forms.MessageBox.Show(
                                    (string.Format(StringResource.GetString("strZmenaPOl"), _PopisUzlu.Trim())),
                                    StringResource.GetString("StrUloyeniPOl"), MessageBoxButtons.YesNoCancel,
                                    MessageBoxIcon.Question);
                                if (result == DialogResult.Cancel) return true;

                                if (result == DialogResult.No)
                                {
                                    zaznamOK = false;
                                }
                            }
                            if (zaznamOK)
                            {
                                if (polozka == null) return false;

                                // The same parent conversion, validations and two ancestor walks
                                // as on the full path run here, ending with
                                // kontrolaDuplicitNaPolozkachStavby for the RO node. Any throw
                                // reaches the outer catch, which returns true.
                                TreeNode nadrazenyStrom = _VratAktualniUzel.Parent;
                                if (nadrazenyStrom.Tag is Znacka)
                                {
                                    nadrazenyStrom.Tag =
                                        new Uzel((_VratAktualniUzel.Parent.Tag as Znacka)._Kod,
                                            (_VratAktualniUzel.Parent.Tag as Znacka)._KodRStrom,
                                            (_VratAktualniUzel.Parent.Tag as Znacka)._KodPredchRStrom,
                                            (_VratAktualniUzel.Parent.Tag as Znacka)._Typ);
                                }

                                Uzel nadrazena = (Uzel) nadrazenyStrom.Tag;

                                if ((polozka.VetaDS.Tables[0].Rows[0]["k_typ_sr"] == DBNull.Value) &&
                                    nadrazena.TypUzlu == NodeType.SD)
                                {
                                    throw new AspeException(ErrorID.strRozpocet,
                                        StringResource.GetString("strGBitemMustBeFilled"));
                                }

                                if (polozka.VetaDS.Tables[0].Rows[0]["znacka"] == DBNull.Value)
                                {
                                    throw new AspeException(ErrorID.strRozpocet,
                                        StringResource.GetString("strSymbolFieldMustBeFilled"));
                                }
                                var vysl =
                                    polozka.ProvedKontroluMJnaShodnychPolozkachStavby();
                                if (!vysl.Equals(-1))
                                {
                                    throw new AspeException(ErrorID.strRozpocet,
                                        string.Format(StringResource.GetString("strRozpocetMernouJNelzePouzit"),
                                            polozRozp.VratHodnotuZJineTabulky((int) vysl, "c_mj", "znacka")));
                                }

                                TreeNode pomWegon = treeView.SelectedNode;
                                Uzel pomNode;
                                if (pomWegon.Tag is Uzel)
                                {
                                    pomNode = (Uzel) pomWegon.Tag;
                                }
                                else
                                {
                                    pomNode = new Uzel((pomWegon.Tag as Znacka)._Kod, (pomWegon.Tag as Znacka)._KodRStrom,
                                        (pomWegon.Tag as Znacka)._KodPredchRStrom, (pomWegon.Tag as Znacka)._Typ);
                                }
                                while (pomNode.TypUzlu != NodeType.R)
                                {
                                    pomWegon = pomWegon.Parent;
                                    if (pomWegon.Tag is Uzel)
                                    {
                                        pomNode = (Uzel) pomWegon.Tag;
                                    }
                                    else
                                    {
                                        pomNode = new Uzel((pomWegon.Tag as Znacka)._Kod,
                                            (pomWegon.Tag as Znacka)._KodRStrom, (pomWegon.Tag as Znacka)._KodPredchRStrom,
                                            (pomWegon.Tag as Znacka)._Typ);
                                    }
                                }
                                TreeNode ZacatekPodstromuNody = nadrazenyStrom;
                                Uzel pomUzelProKontrolu = nadrazena;
                                while (pomUzelProKontrolu.TypUzlu != NodeType.RO)
                                {
                                    ZacatekPodstromuNody = ZacatekPodstromuNody.Parent;
                                    if (ZacatekPodstromuNody.Tag is Uzel)
                                    {
                                        pomUzelProKontrolu = (Uzel) ZacatekPodstromuNody.Tag;
                                    }
                                    else
                                    {
                                        pomUzelProKontrolu = new Uzel((ZacatekPodstromuNody.Tag as Znacka)._Kod,
                                            (ZacatekPodstromuNody.Tag as Znacka)._KodRStrom,
                                            (ZacatekPodstromuNody.Tag as Znacka)._KodPredchRStrom,
                                            (ZacatekPodstromuNody.Tag as Znacka)._Typ);
                                    }
                                }
                                kontrolaDuplicitNaPolozkachStavby(ParentControl.Varianta, polozRozp, pomUzelProKontrolu);

                                object typSetrideniRozpocty =  ParentControl.Varianta.VratVlastnost("typ_setrideni_rozpocty");
                                if (typSetrideniRozpocty != DBNull.Value && typSetrideniRozpocty != null)
                                    Convert.ToBoolean(typSetrideniRozpocty);

                                // vymera is refreshed and NastavAktivituPolozky runs before the
                                // update. The full path calls them in the reverse order.
                                polozka.VetaDS.Tables["r_polozky"].Rows[0]["vymera"] = polozka.vratVymer();

                                polozka.NastavAktivituPolozky();

                                TreeNode ty = _VratAktualniUzel;
                                TreeNode nadrazenyUzel = null;
                                bool expand = false;
                                // A move to another parent is found the same way as on the full
                                // path, and the parent search and ExpandAll run before the update
                                // is written.
                                int kodRStromNovehoNadrazenehoUzlu =
                                    polozka.ZjistiJeZmenuSDNaUdajiPR();
                                if (kodRStromNovehoNadrazenehoUzlu != -1)
                                {
                                    expand = true;

                                    nadrazenyUzel = _VratAktualniUzel.Parent;
                                    foreach (TreeNode nasourozenci in nadrazenyUzel.Parent.Nodes)
                                    {
                                        if (nasourozenci.Tag is Uzel ? ((Uzel) nasourozenci.Tag).KodRStrom == kodRStromNovehoNadrazenehoUzlu : ((Znacka) nasourozenci.Tag)._KodRStrom == kodRStromNovehoNadrazenehoUzlu)
                                        {
                                            nadrazenyUzel = nasourozenci;
                                            break;
                                        }
                                    }
                                    nadrazenyUzel.ExpandAll();
                                }
                                else
                                {
                                    expand = false;
                                    nadrazenyUzel = _VratAktualniUzel.Parent;
                                }
                                // The item is written first and then moved with
                                // ZmenaPolohyVeStromu. An Uzel tag has its KodPredchudceRStrom
                                // changed in place, while a Znacka tag is replaced with a new one
                                // carrying the new predecessor code. Only a moved item is
                                // relabeled and repositioned; an edit without a move keeps the
                                // node's text and place.
                                polozRozp.UpdateVlastnosti(polozka.VetaDS);
                                if (kodRStromNovehoNadrazenehoUzlu != -1)
                                {
                                    if (_VratAktualniUzel.Tag is Uzel)
                                    {
                                        (polozka.Aktualni_IPrvek as IPolozkaRozpoctu).ZmenaPolohyVeStromu(((Uzel) _VratAktualniUzel.Tag).KodRStrom, ((Uzel) _VratAktualniUzel.Tag).KodPredchudceRStrom,
        nadrazenyUzel.Tag is Uzel
            ? ((Uzel)nadrazenyUzel.Tag).KodRStrom
            : ((Znacka)nadrazenyUzel.Tag)._KodRStrom);

                                        (_VratAktualniUzel.Tag as Uzel).KodPredchudceRStrom = kodRStromNovehoNadrazenehoUzlu;
                                    }
                                    else
                                    {
                                        (polozka.Aktualni_IPrvek as IPolozkaRozpoctu).ZmenaPolohyVeStromu(((Znacka) _VratAktualniUzel.Tag)._KodRStrom, ((Znacka) _VratAktualniUzel.Tag)._KodPredchRStrom,
                            nadrazenyUzel.Tag is Uzel
        ? ((Uzel)nadrazenyUzel.Tag).KodRStrom
        : ((Znacka)nadrazenyUzel.Tag)._KodRStrom);

                                        _VratAktualniUzel.Tag = new Znacka(((Znacka)_VratAktualniUzel.Tag)._Kod, ((Znacka)_VratAktualniUzel.Tag)._KodRStrom, kodRStromNovehoNadrazenehoUzlu, ((Znacka)_VratAktualniUzel.Tag)._Typ);
                                    }
                                    ty.Text = polozka.VratPopisPolozkyDoStromu();
                                    int pos = PridejUzelSAbecednimPoradim(nadrazenyUzel.Nodes, ty.Text, expand);
                                    treeView.SelectedNode = null;
                                    nadrazenyUzel.Nodes.Remove(ty);
                                    nadrazenyUzel.Nodes.Insert(pos, ty);
                                    treeView.SelectedNode = ty;
                                }
                                // Amendments are saved last. provedAfterSelect then runs for the
                                // current selection, so the panel goes through the same handling
                                // as after a selection.
                                polozka.UlozDodatky();
                                provedAfterSelect(new TreeViewEventArgs(Strom.SelectedNode));
                            }
                            else
                            {
                                polozka.IgnoreAllChanges();
                            }

                            // The colour is set whenever the panel reported changes, including
                            // after a No answer. A pol_dod of false gives PRCerpanaDodatkovana
                            // when vvFakt or vvProv is nonzero and PRObycejna otherwise. A DBNull
                            // or true pol_dod leaves the colour unchanged.
                            if (((ucUdajeBase)polozka).VetaDS.Tables["r_polozky"].Rows[0]["pol_dod"] != DBNull.Value &&
                                !(bool) ((ucUdajeBase)polozka).VetaDS.Tables["r_polozky"].Rows[0]["pol_dod"])
                            {
                                if (polozka.vvFakt != 0 || polozka.vvProv != 0)
                                {
                                    _VratAktualniUzel.ForeColor = QuareNia.SdileneCtrls.Barvy.PRCerpanaDodatkovana;
                                }
                                else
                                {
                                    _VratAktualniUzel.ForeColor = QuareNia.SdileneCtrls.Barvy.PRObycejna;
                                }
                            }
                        }
                    }
                }
            }
            catch (AspeException ex)
            {
                // Every AspeException that no inner catch handled ends here, including the
                // validation throws. The message is shown and true is returned, as with Cancel,
                // and nothing here discards the panel's edits.
                System.Windows.Forms.MessageBox.Show(ex.Message, StringResource.GetString("strAspe"),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return true;
            }

            // Reached after any branch finishes without its own return. This includes when
            // zvoleneUdaje matches none of the five types and when a branch found no change.
            return false;
        }

    #endregion
    }
}
