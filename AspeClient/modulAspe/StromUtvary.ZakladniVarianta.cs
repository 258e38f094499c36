/*
 * Handles tree actions for variant and house nodes: opening a licensed transfer dialog, making a
 * variant the current one and reloading the tree. Each action reads the NODEDATA stored in the
 * node's Tag and works through GlobalObj.modulAspeI. It then rebuilds or refreshes the tree so the
 * displayed nodes match the changed data.
 */
using System.Data;
using System.Windows.Forms;
using AspeClient.modulAspe.Komponenty;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using C1.Win.C1List;
using C1.Win.C1TrueDBGrid;

namespace AspeClient.modulAspe
{
    public partial class StromUtvary : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        /// <summary>
        /// Logs in the DataIScene module licence before the dialog opens and logs it out after the
        /// dialog closes; if the login fails, the method shows a message and returns.
        /// </summary>
        public void PrenosKarat(TreeNode uzel, SeznamAkci akce)
        {
            //kontrola licencí :
            if (!((ILicence)SdileneObjekty.ModulASPESpravce).PrihlasLicenciModulu(ModulyHWKlice.DataIScene))
            {
                MessageBox.Show(StringResource.GetString("strYouHaventLicenceToIS"));
                return;
            }

            NODEDATA Prvek = uzel.Tag as NODEDATA;
            frmKarat frmKarat = new frmKarat();

            //pokud je to varianta, pøedávám do formuláře i položku
            if (Prvek.TypDatUzlu == TYP_UZLU.Varianta || Prvek.TypDatUzlu == TYP_UZLU.RodinnyDum)
            {
                int KodVarianty = -1;
                IZakazka Zakazka = null;
                // KodVarianty is given the parent IZakazka's KodVety, which opens the order. A kod
                // of -1, or a variant that fails to open, leaves Zakazka null, so the dialog gets
                // no order.
                if (Prvek.kod != -1)
                {
                    IVarianta Varianta = GlobalObj.modulAspeI.OtevriVariantu(Prvek.kod);
                    if (Varianta != null)
                    {
                        KodVarianty = ((IZakazka)Varianta.Parent).KodVety;
                        Zakazka = GlobalObj.modulAspeI.OtevriZakazku(KodVarianty);
                    }
                }
                frmKarat.Init(Zakazka, akce);
            }
            else
                frmKarat.Init(null, akce);
            // The tree is reloaded only when the dialog returns OK.
            if (frmKarat.ShowDialog() == DialogResult.OK)
            {
                //reload stromu - tohleje tu proto, že v tomto pøípadì by jinak zùstalo v treeview, že je prvek zamèný
                GlobalObj.hlavniAspeControl.RefreshStromuAspe();
            }
            ((ILicence)SdileneObjekty.ModulASPESpravce).OdhlasLicenciModulu(ModulyHWKlice.DataIScene);
        }

        public void NastavitVariantuJakoZakladni(TreeNode uzel)
        {

            NODEDATA pData = uzel.Tag as NODEDATA;
            try
            {
                // Only Varianta nodes go on; every other node type returns without change.
                switch (pData.TypDatUzlu)
                {
                    case TYP_UZLU.Varianta:
                    break;
                    default:
                    return;
                }
                IZakazka zakazka = GlobalObj.modulAspeI.OtevriVariantu(pData.kod).Parent as IZakazka;
                // Marks the variant as current in its order and then updates the cached tree for
                // that order, so the cache points at the new variant.
                zakazka.NastavAktualniVariantu(pData.kod, true);
                GlobalObj.aspeTreeCache.UpdatePrvekVTree_Stavba(zakazka.KodVety, pData.kod); //cachovaný strom zakázky
                TreeNode parent = null;

                treeUtvary.BeginUpdate();

                parent = uzel.Parent;
                parent.Collapse();
                parent.Nodes.Clear();
                // The parent node's data is pointed at the chosen variant and marked as not loaded
                // and not fictitious, so the expand handler reloads its cleared children.
                NODEDATA StavbaData = (NODEDATA)parent.Tag;
                StavbaData.kod = pData.kod;
                StavbaData.boolNacteno = false;
                StavbaData.boolJeFiktivni = false;

                TreeViewEventArgs ev = new TreeViewEventArgs(parent);
                treeUtvary.SelectedNode = parent;
                // Calls the expand handler directly with built event args to refill the parent
                // before Expand shows it.
                treeUtvary_AfterExpand(treeUtvary, ev);
                parent.Expand();
                treeUtvary.EndUpdate();

                ArgumentyEventuZmenyStromu args = new ArgumentyEventuZmenyStromu(parent);
                if (ObsluhaZmenyStromu != null)
                    ObsluhaZmenyStromu(this, args); //nutno zajistit zmìnu náhledù soubo


            }
            finally
            {
                // Runs even when an exception is thrown, so tree redrawing always resumes.
                treeUtvary.EndUpdate();
            }

        }

        public void refreshStrom()
        {
            // Acts only when the current item is a variant. The order is taken before NactiStrom
            // reloads the tree. The RodinnyDum node with the order's current variant code is then
            // selected; if it is not found, the selection stays unchanged.
            object prvek = AktualniPrvekStromu();
            if (prvek is IVarianta)
            {
                IZakazka zakazka = ((IVarianta)prvek).Parent as IZakazka;
                NactiStrom();
                //najdi vetev s kodem  skutecne aktualni varianty :
                int KodAktualni = zakazka.VratAktualniVariantu().KodVety;
                NodeLocator locator = new NodeLocator(treeUtvary);
                TreeNode AktualniVetev = locator.Hledej2(TYP_UZLU.RodinnyDum, KodAktualni);
                if (AktualniVetev != null)
                    treeUtvary.SelectedNode = AktualniVetev;
            }
        }

        //metoda pro poslani prikazu do stromu - wrapper
        public void ProvedAkci(TreeNode uzel, SeznamAkci VybranaAkce)
        {
            // Passes null as the third argument of the fuller overload.
            this.ProvedAkci(uzel, VybranaAkce, null);
        }

        public bool HromadnaZmena { get; set; }

    }
}
