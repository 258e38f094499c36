/*
 * Refreshes and saves the detail panel that matches the node selected in the drawing tree.
 * RefreshAktual looks at the selected node's TypDatUzlu and reloads the matching panel. Before it
 * reloads a protocol panel, it saves that panel's pending changes, and it stops if BylCancel was
 * set during that save. OsetriSortUzlu puts the selection back after a protocol number changes.
 * SaveAktual saves only when write rights exist; otherwise it warns the user and drops the
 * pending-change flag.
 */
using System.Windows.Forms;

using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.Rozpocet;
using AspeClient.Rozpocet.ucUdaje;

namespace AspeClient.modulRealizace.Controls
{
    using System.Text;
    using System.Windows.Forms;

    using AspeClient.Tools;
    using AspeSdilene.Enums;
    using AspeServer.Interface;

    public partial class StromCerpani : AspeBaseControl, AspeClient.modulAspe.Komponenty.IntefaceProAktualizaciPoSkonceniSkrolu
    {
        public void RefreshAktual()
        {
            // Reset here so the check after the save below only sees a cancel raised during this
            // call.
            BylCancel = false;
            //pokud jsou jiné zál.v TabControl, tak se nic nesmí stát
            ((TabControl)_hlavni.TabControlHlavni).SelectedTab.Focus();

            // With no selected node there is nothing to refresh, so the method returns before
            // reading any node data.
            TreeNode writeNode = ((TreeView)treeView1).SelectedNode;
            if (writeNode == null)
                return;

            NODEDATA usNode = writeNode.Tag as NODEDATA;

            switch (usNode.TypDatUzlu)
            {
                case TYP_UZLU.VARIANTA:
                    if (_hlavni.ucVar != null)
                    {
                        _hlavni.ucVar.RefreshVsechnaData();
                    }
                    break;
                case TYP_UZLU.POLOZKA_ZJISTOVACIHO_PROTOKOLU:
                    if (ucZjistovaciProkol != null)
                    {
                        // Unsaved edits are saved first with SaveAktual(true, true), so the reload
                        // below does not overwrite them.
                        if (ucZjistovaciProkol._boolJeZmena)
                        {

                            SaveAktual(true, true);
                        }

                        // If the save was cancelled, the flag is cleared and the reload is
                        // skipped, so the user's edits stay in the panel.
                        if (BylCancel)
                        {
                            BylCancel = false;
                            break;
                        }

                        if (ucZjistovaciProkol != null) ucZjistovaciProkol.RefreshVsechnaData();
                    }
                    break;
                // This node type and the protocol-item data type below both reload the same
                // ucPolozkaZP panel.
                case TYP_UZLU.ZAPIS_DAT_DO_POLOZKY_ZJISTOVACIHO_PROTOKOLU:
                    if (ucPolozkaZP != null)
                    {
                        ucPolozkaZP.RefreshVsechnaData();
                    }
                    break;
                case TYP_UZLU.POLOZKA_ZJISTOVACIHO_PROTOKOLU_DATA:
                    if (ucPolozkaZP != null)
                    {
                        ucPolozkaZP.RefreshVsechnaData();
                    }
                    break;
                case TYP_UZLU.OBJEKT:
                    if (_hlavni.ucOb != null)
                    {
                        // The stage is looked up by the node's tree codes. Its parent decides what
                        // the panel gets as the second node.
                        IEtapa etapa = _var.VratEtapu(usNode.KodRStrom, usNode.KodRStromPredchudce);
                        IPrvek etapaParent = etapa.Parent;
                        Rozpocet.Uzel oUzel = new Rozpocet.Uzel(usNode.kod, usNode.KodRStrom, usNode.KodRStromPredchudce, TYP_UZLU.OBJEKT);
                        Rozpocet.Uzel eUzel;
                        // A stage directly under the variant gets the variant as its second node.
                        // Otherwise the parent stage is used, and it is typed OBJEKT.
                        if (etapaParent.TypPrvku == TYP_UZLU.VARIANTA)
                        {
                            eUzel = new Rozpocet.Uzel(_var.KodVety, _var.KodRStrom, _var.KodPredchudceRStrom, TYP_UZLU.VARIANTA);
                        }
                        else
                        {
                            etapa = etapaParent as IEtapa;
                            eUzel = new Rozpocet.Uzel(etapa.KodVety, etapa.KodRStrom, etapa.KodPredchudceRStrom, TYP_UZLU.OBJEKT);
                        }
                        ((ucUdajeBase)_hlavni.ucOb).AktVarianta = _var;
                        ((ucUdajeBase)_hlavni.ucOb).Zobraz(oUzel, eUzel);
                    }
                    break;
                case TYP_UZLU.SOUPIS_ZDROJU_KALK:
                    if (_hlavni.ucSD != null)
                    {
                        // The resource-list node's parent tree node supplies the second node,
                        // typed OBJEKT.
                        var parentNode = writeNode.Parent;
                        NODEDATA pUsNode = parentNode.Tag as NODEDATA;
                        Rozpocet.Uzel m_UzelInfo = new Rozpocet.Uzel(usNode.kod, usNode.KodRStrom, usNode.KodRStromPredchudce, TYP_UZLU.SOUPIS_ZDROJU_KALK);
                        Rozpocet.Uzel parentUzel = new Rozpocet.Uzel(pUsNode.kod, pUsNode.KodRStrom, pUsNode.KodRStromPredchudce, TYP_UZLU.OBJEKT);
                        ((ucUdajeBase)_hlavni.ucSD).AktVarianta = _var;
                        ((ucUdajeBase)_hlavni.ucSD).Zobraz(m_UzelInfo, parentUzel);
                    }
                    break;
                // Resource nodes have no panel to refresh here.
                case TYP_UZLU.ZDROJ:
                    break;
            }
        }

        public void OsetriSortUzlu(TreeNode uzel)
        {
            if (ucZjistovaciProkol != null)
            {
                // Runs only after a protocol number change. The flag is cleared at once, so one
                // change is handled only once.
                if (ucZjistovaciProkol.udaje_ZjistovaciProtokol_Udaje1.ZmenaCisla)
                {
                    ucZjistovaciProkol.udaje_ZjistovaciProtokol_Udaje1.ZmenaCisla = false;
                    int kod = ((NODEDATA)uzel.Tag).kod;
                    // A code below 1 falls back to the code of the protocol currently shown in the
                    // panel.
                    if (kod < 1)
                        kod = ucZjistovaciProkol._iAktualKodZjistovacihoProtokolu;
                    TreeNode parent = uzel.Parent;
                    TreeNode selNode = ((TreeView)treeView1).SelectedNode;
                    if (parent != null)
                    {
                        // Collapsing and then expanding the parent shows its child nodes again, so
                        // they reflect the changed number.
                        parent.Collapse();
                        parent.Expand();
                    }
                    // The protocol-item node with this code is searched for under the currently
                    // selected node.
                    TreeNode uzelPolZP = NajitUzelPodleKOduPodVetvi(kod, TYP_UZLU.POLOZKA_ZJISTOVACIHO_PROTOKOLU, ((TreeView)treeView1).SelectedNode);

                    if (uzelPolZP != null)
                    {
                        // If the found node is the one that was selected, it is simply selected
                        // again.
                        if (selNode == uzelPolZP)
                            ((TreeView)treeView1).SelectedNode = uzelPolZP;
                        else
                        {
                            // Otherwise, if the selected node is itself a protocol item, a node
                            // with that item's own code is looked up and selected.
                            if (((NODEDATA)selNode.Tag).TypDatUzlu == TYP_UZLU.POLOZKA_ZJISTOVACIHO_PROTOKOLU)
                            {
                                kod = ((NODEDATA)selNode.Tag).kod;
                                uzelPolZP = NajitUzelPodleKOduPodVetvi(kod, TYP_UZLU.POLOZKA_ZJISTOVACIHO_PROTOKOLU, ((TreeView)treeView1).SelectedNode);
                                ((TreeView)treeView1).SelectedNode = uzelPolZP;
                            }
                        }
                    }
                    else
                        ((TreeView)treeView1).SelectedNode = selNode;
                }
            }
        }

        #region SaveAktual(bool boolDotaz)

        /// <summary>
        /// Uloží aktuální záložku na hlavním panelu
        /// Pokud je nastaveno že nastala změna v controlu, tak se do jeho objektu přenesou data z controlu a provede se save
        /// </summary>
        /// <param name="boolDotaz">Bude či nebude se pokládat dotaz</param>
        public void SaveAktual(bool boolDotaz)
        {
            staryParent = null;
            // With write rights, the save runs with the caller's boolDotaz and false as the second
            // argument, unlike the true passed from RefreshAktual.
            if (AspeClient.modulAspe.GlobalObj.PravoZapisu)
            {
                SaveAktual(boolDotaz, false);
            }
            else
            {
                // Without write rights, the message depends on whether the variant's parent order
                // is finished. The change flag is then cleared so the warning does not repeat.
                if (_hlavni.ucVar._boolJeZmena)
                {
                    IPrvek prvek = _hlavni.varianta.Parent;
                    if ((prvek as IZakazka).TypStav == Zakazky_typ_stav.DOKONCENA)
                        MessageBox.Show(StringResource.GetString("strDokoncenaStavbaNelzeMenit"), StringResource.GetString("strError1"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    else
                        MessageBox.Show(StringResource.GetString("strLawWrite"), StringResource.GetString("strError1"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    _hlavni.ucVar._boolJeZmena = false;
                }
            }
        }
        #endregion
    }
}
