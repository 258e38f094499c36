/*
 * Context-menu handlers for the budget control that change the supplier, the price type or the
 * price fixing of the selected items. Each handler first calls zajistiKodyPolozek, which rebuilds
 * the shared kody list from the current context: the grid when typKontextu is 1, or dgRozpocet
 * when it is 2. The handler then sends one bulk change for that list to AktualniV.Varianta.IVar.
 * Supplier changes are followed by a recalculation with save, either once for the whole variant or
 * once per item, depending on the variant's status. Every handler then refreshes whichever grid
 * views are visible, and the menu V handlers only delegate to other methods.
 */
using System;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.MR;
using AspeClient.modulCiselniky;
using System.Collections;
using System.Data;
using System.Xml.XPath;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using Aldemex.Dms.Shared;

namespace AspeClient.Rozpocet
{
    /// <summary>
    /// Root control modulu Rozpocet
    /// </summary>
    public partial class modulRozpocetControl : AspeControl, IAspeModul
    {

        #region menu, zmena SUBDU

        /// <summary>
        /// Metoda slouzici k zmene dodavatele u pozice z kontextoveho menu
        /// </summary>
        private void zmenDod(Object sender, EventArgs e)
        {
            // kody is a shared field that each handler overwrites, so it is rebuilt here before
            // the server check and the change both read it.
            zajistiKodyPolozek();

            // The server returns -1 when the supplier cannot be changed, and the else branch then
            // shows a message. Otherwise the result is compared with this.externi and
            // this.interni. Any other value matches neither branch, so nothing is changed and no
            // message appears.
            int tr = AktualniV.Varianta.IVar.zjistiZdaLzeZmenitDodavatele(kody);

            int subd = -1;
            if (tr != -1)
            {
                // dr is assigned inside both the external and internal branches before it is read,
                // so the compiler's definite-assignment rule is met.
                DialogResult dr;

                if (tr == this.externi)
                {
                    // The using block disposes the partner dialog, so KodVety has to be read
                    // inside it. It is read even when the user cancels, but subd is only used on
                    // OK.
                    using (frmCisPartneri partneri = new frmCisPartneri())
                    {
                        dr = partneri.ShowDialog();
                        subd = partneri.pgsCisPartneri1.KodVety;
                    }
                    if (dr == DialogResult.OK)
                    {
                        // Applies the new supplier kind (tr) and the chosen partner code to every
                        // code in kody.
                        AktualniV.Varianta.IVar.zmenSubdNaPolozkach(kody, tr, subd);
                        // For a variant whose status is not AKTUALNI, one recalculation of the
                        // whole variant covers all changed items. For an AKTUALNI variant, each
                        // item is recalculated on its own in the loop below.
                        if (AktualniV.Varianta.TypStav != Zakazky_VAR_typ_stav.AKTUALNI)
                        {
                            AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)AktualniV.Varianta.IVar);
                        }
                        else
                        {
                            foreach (Int32 koda in kody)
                            {
                                // The first row of the returned table supplies kod and k_predch,
                                // which identify the budget item passed to VratPolozkuRozpoctu.
                                // This call sits outside the try, so an exception it throws is not
                                // caught here.
                                DataSet ds = AktualniV.Varianta.IVar.vratUdajeRStrom(koda);
                                // An empty table makes Rows[0] throw, and the catch then
                                // recalculates the whole variant instead. This happens once per
                                // failing code, so three failing codes give three variant
                                // recalculations.
                                try
                                {
                                    AspeServer.Interface.IPolozkaRozpoctu rozp = AktualniV.Varianta.IVar.VratPolozkuRozpoctu(Convert.ToInt32(ds.Tables[0].Rows[0]["kod"]), Convert.ToInt32(ds.Tables[0].Rows[0]["k_predch"]));
                                    AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)rozp);
                                }
                                catch (System.Exception ex)
                                {
                                    AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)AktualniV.Varianta.IVar);
                                    // The exception is only written to the console and the loop
                                    // goes on with the next code.
                                    Console.WriteLine(ex.Message);
                                }
                            }
                        }
                    }
                    // Both refreshes run even when the dialog was cancelled and nothing was
                    // changed.
                    if ((grid != null) && (grid.Visible))
                    {
                        grid.Obnov();
                    }
                    if ((dgRozpocet != null) && (this.dgRozpocet.Visible))
                    {
                        this.linkNaStromRozpocet.AktualizujGrid();
                    }
                }
                else if (tr == this.interni)
                {
                    // Same flow as the external branch, but the choice comes from the
                    // organisational-unit dialog and its pgsCisUtvary1.KodVety.
                    using (frmCisUtvary utv = new frmCisUtvary())
                    {
                        dr = utv.ShowDialog();
                        subd = utv.pgsCisUtvary1.KodVety;
                    }
                    if (dr == DialogResult.OK)
                    {
                        // Stores tr (the internal kind) together with the chosen unit code as the
                        // new supplier of all codes in kody.
                        AktualniV.Varianta.IVar.zmenSubdNaPolozkach(kody, tr, subd);
                        if (AktualniV.Varianta.TypStav != Zakazky_VAR_typ_stav.AKTUALNI)
                        {
                            AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)AktualniV.Varianta.IVar);
                        }
                        else
                        {
                            foreach (Int32 koda in kody)
                            {
                                DataSet ds = AktualniV.Varianta.IVar.vratUdajeRStrom(koda);
                                try
                                {
                                    AspeServer.Interface.IPolozkaRozpoctu rozp = AktualniV.Varianta.IVar.VratPolozkuRozpoctu(Convert.ToInt32(ds.Tables[0].Rows[0]["kod"]), Convert.ToInt32(ds.Tables[0].Rows[0]["k_predch"]));
                                    AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)rozp);
                                }
                                catch (System.Exception ex)
                                {
                                    AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)AktualniV.Varianta.IVar);
                                    Console.WriteLine(ex.Message);
                                }
                            }
                        }
                    }

                    if ((grid != null) && (grid.Visible))
                    {
                        grid.Obnov();
                    }
                    if ((dgRozpocet != null) && (this.dgRozpocet.Visible))
                    {
                        this.linkNaStromRozpocet.AktualizujGrid();
                    }
                }
            }
            else
                MessageBox.Show(StringResource.GetString("strNelzeZmenDod"));
        }

        /// <summary>
        /// Metoda slouzici k zmene typu ceny u pozice z kontextoveho menu
        /// </summary>
        private void zmenTypCheckem(Object sender, EventArgs e)
        {
            // The list is rebuilt even when the sender is not a menu item and nothing is changed
            // afterwards.
            zajistiKodyPolozek();

            AspeServer.Interface.IVarianta iv = AktualniV.Varianta.IVar;
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem it = sender as ToolStripMenuItem;
                // The menu item's Tag is written as the new "typ_ceny" value for all codes in one
                // bulk call. Unlike the supplier handlers, no recalculation with save follows,
                // only a grid refresh.
                iv.HromadnaZmenaPR(AspeClient.Tools.SdileneObjekty.ClientGuid, this.kody, "typ_ceny", it.Tag);
                if ((grid != null) && (grid.Visible))
                {
                    grid.Obnov();
                }
                if ((dgRozpocet != null) && (this.dgRozpocet.Visible))
                {
                    this.linkNaStromRozpocet.AktualizujGrid();
                }
            }
        }

        /// <summary>
        /// Metoda slouzici k zmene dodavatele u pozice z kontextoveho menu na interni
        /// </summary>
        private void naInterni(Object sender, EventArgs e)
        {
            zajistiKodyPolozek();

            // The menu item's Tag carries the supplier kind, and it is converted to int before
            // being passed to the server.
            ToolStripMenuItem it = sender as ToolStripMenuItem;
            // -1 as the third argument means no specific unit is chosen; only the kind from the
            // Tag is set.
            AktualniV.Varianta.IVar.zmenSubdNaPolozkach(this.kody, Convert.ToInt32(it.Tag), -1);
            if (AktualniV.Varianta.TypStav != Zakazky_VAR_typ_stav.AKTUALNI)
            {
                AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)AktualniV.Varianta.IVar);
            }
            else
            {
                // Per-item recalculation for an AKTUALNI variant. It falls back to a whole-variant
                // recalculation for any code whose lookup fails, as in zmenDod.
                foreach (Int32 koda in kody)
                {
                    DataSet ds = AktualniV.Varianta.IVar.vratUdajeRStrom(koda);
                    try
                    {
                        AspeServer.Interface.IPolozkaRozpoctu rozp = AktualniV.Varianta.IVar.VratPolozkuRozpoctu(Convert.ToInt32(ds.Tables[0].Rows[0]["kod"]), Convert.ToInt32(ds.Tables[0].Rows[0]["k_predch"]));
                        AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)rozp);
                    }
                    catch (System.Exception ex)
                    {
                        AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)AktualniV.Varianta.IVar);
                        Console.WriteLine(ex.Message);
                    }
                }
            }
            if ((grid != null) && (grid.Visible))
            {
                grid.Obnov();
            }
            if ((dgRozpocet != null) && (this.dgRozpocet.Visible))
            {
                this.linkNaStromRozpocet.AktualizujGrid();
            }
        }

        /// <summary>
        /// Metoda slouzici k zmene dodavatele u pozice z kontextoveho menu na externi
        /// </summary>
        private void naExterni(Object sender, EventArgs e)
        {
            zajistiKodyPolozek();

            ToolStripMenuItem it = sender as ToolStripMenuItem;
            // kod stays -1, so the items get the external kind from the Tag without a particular
            // partner.
            int kod = -1;
            AktualniV.Varianta.IVar.zmenSubdNaPolozkach(kody, Convert.ToInt32(it.Tag), kod);
            if (AktualniV.Varianta.TypStav != Zakazky_VAR_typ_stav.AKTUALNI)
            {
                AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)AktualniV.Varianta.IVar);
            }
            else
            {
                foreach (Int32 koda in kody)
                {
                    DataSet ds = AktualniV.Varianta.IVar.vratUdajeRStrom(koda);
                    try
                    {
                        AspeServer.Interface.IPolozkaRozpoctu rozp = AktualniV.Varianta.IVar.VratPolozkuRozpoctu(Convert.ToInt32(ds.Tables[0].Rows[0]["kod"]), Convert.ToInt32(ds.Tables[0].Rows[0]["k_predch"]));
                        AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)rozp);
                    }
                    catch (System.Exception ex)
                    {
                        AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)AktualniV.Varianta.IVar);
                        Console.WriteLine(ex.Message);
                    }
                }
            }
            if ((grid != null) && (grid.Visible))
            {
                grid.Obnov();
            }
            if ((dgRozpocet != null) && (this.dgRozpocet.Visible))
            {
                this.linkNaStromRozpocet.AktualizujGrid();
            }
        }

        /// <summary>
        /// Metoda slouzici k zmene dodavatele u pozice z kontextoveho menu na vlastni vykon
        /// </summary>
        private void naVlastniVykon(Object sender, EventArgs e)
        {
            zajistiKodyPolozek();

            // Passing -1 for both the kind and the code marks the items as own work, with no
            // supplier of either kind.
            AktualniV.Varianta.IVar.zmenSubdNaPolozkach(kody, -1, -1);
            if (AktualniV.Varianta.TypStav != Zakazky_VAR_typ_stav.AKTUALNI)
            {
                AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)AktualniV.Varianta.IVar);
            }
            else
            {
                foreach (Int32 koda in kody)
                {
                    // Same per-item recalculation and fallback as the other supplier handlers.
                    DataSet ds = AktualniV.Varianta.IVar.vratUdajeRStrom(koda);
                    try
                    {
                        AspeServer.Interface.IPolozkaRozpoctu rozp = AktualniV.Varianta.IVar.VratPolozkuRozpoctu(Convert.ToInt32(ds.Tables[0].Rows[0]["kod"]), Convert.ToInt32(ds.Tables[0].Rows[0]["k_predch"]));
                        AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)rozp);
                    }
                    catch (System.Exception ex)
                    {
                        AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)AktualniV.Varianta.IVar);
                        Console.WriteLine(ex.Message);
                    }
                }
            }
            if ((grid != null) && (grid.Visible))
            {
                grid.Obnov();
            }
            if ((dgRozpocet != null) && (this.dgRozpocet.Visible))
            {
                this.linkNaStromRozpocet.AktualizujGrid();
            }
        }

        /// <summary>
        /// Naplni seznam kodu oznacenych polozek podle aktualniho kontextu
        /// </summary>
        private void zajistiKodyPolozek()
        {
            // A fresh list replaces the previous one on every call. When typKontextu is neither 1
            // nor 2, kody stays empty and the calling handler sends an empty bulk change.
            this.kody = new ArrayList();
            if (this.typKontextu == 2)
            {
                this.kody.Clear();
                // In the dgRozpocet context an OZ node is used directly as the single code. Any
                // other node type is expanded into the codes of its successors returned by
                // VratNaslednikyObecne.
                if (dgRozpocet.typUzlu == (int)TYP_UZLU.OZ)
                    this.kody.Add(dgRozpocet.kodObecny);
                else
                {
                    DataSet naslObecne = AktualniV.Varianta.IVar.VratNaslednikyObecne(dgRozpocet.kodObecny, (TYP_UZLU)dgRozpocet.typUzlu);
                    foreach (DataRow dr in naslObecne.Tables[0].Rows)
                    {
                        this.kody.Add(Convert.ToInt32(dr["kod"]));
                    }
                }
            }
            else if (this.typKontextu == 1)
            {
                this.kody.Clear();
                // In the tree context with an OZ node selected, the grid's marked rows already are
                // item codes, so the returned list replaces kody as it is.
                if ((tvRozpocet.SelectedNode.Tag as Uzel).TypUzlu == TYP_UZLU.OZ)
                    this.kody = grid.vyberVratOznacene();
                else
                {
                    // For O3, O2 and O1 nodes, each marked row is a higher-level code that must be
                    // expanded into its successor items. For example, two marked O2 rows with 3
                    // and 2 successors give 5 codes. Duplicates are not removed, and other node
                    // types leave kody empty.
                    ArrayList oznObecne = grid.vyberVratOznacene();
                    if ((tvRozpocet.SelectedNode.Tag as Uzel).TypUzlu == TYP_UZLU.O3)
                    {
                        foreach (int i in oznObecne)
                        {
                            DataSet naslObecne = AktualniV.Varianta.IVar.VratNaslednikyObecne(i, TYP_UZLU.O3);
                            foreach (DataRow dr in naslObecne.Tables[0].Rows)
                            {
                                this.kody.Add(Convert.ToInt32(dr["kod"]));
                            }
                        }
                    }
                    else if ((tvRozpocet.SelectedNode.Tag as Uzel).TypUzlu == TYP_UZLU.O2)
                    {
                        foreach (int i in oznObecne)
                        {
                            DataSet naslObecne = AktualniV.Varianta.IVar.VratNaslednikyObecne(i, TYP_UZLU.O2);
                            foreach (DataRow dr in naslObecne.Tables[0].Rows)
                            {
                                this.kody.Add(Convert.ToInt32(dr["kod"]));
                            }
                        }
                    }
                    else if ((tvRozpocet.SelectedNode.Tag as Uzel).TypUzlu == TYP_UZLU.O1)
                    {
                        foreach (int i in oznObecne)
                        {
                            DataSet naslObecne = AktualniV.Varianta.IVar.VratNaslednikyObecne(i, TYP_UZLU.O1);
                            foreach (DataRow dr in naslObecne.Tables[0].Rows)
                            {
                                this.kody.Add(Convert.ToInt32(dr["kod"]));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Metoda slouzici k zafixovani ceny u polozky z kontextoveho menu
        /// </summary>
        private void zafixuj(Object sender, EventArgs e)
        {
            zajistiKodyPolozek();
            // Sets "fix_cena" to true for every code in one bulk call. No recalculation follows,
            // only the grid refresh.
            AktualniV.Varianta.IVar.HromadnaZmenaPR(AspeClient.Tools.SdileneObjekty.ClientGuid, kody, "fix_cena", true);
            if ((grid != null) && (grid.Visible))
            {
                grid.Obnov();
            }
            if ((dgRozpocet != null) && (this.dgRozpocet.Visible))
            {
                this.linkNaStromRozpocet.AktualizujGrid();
            }
        }

        /// <summary>
        /// Metoda slouzici k odfixovani ceny u polozky z kontextoveho menu
        /// </summary>
        private void odfixuj(Object sender, EventArgs e)
        {
            zajistiKodyPolozek();
            // Same as zafixuj but writes false, releasing the fixed price on all listed items.
            AktualniV.Varianta.IVar.HromadnaZmenaPR(AspeClient.Tools.SdileneObjekty.ClientGuid, kody, "fix_cena", false);
            if ((grid != null) && (grid.Visible))
            {
                grid.Obnov();
            }
            if ((dgRozpocet != null) && (this.dgRozpocet.Visible))
            {
                this.linkNaStromRozpocet.AktualizujGrid();
            }
        }
        #endregion

        #region menu V

        /// <summary>
        /// Metoda slouzici ke zmene TYPU CENY polozky v Gridu
        /// </summary>
        private void zmenTypCeny(Object sender, EventArgs e)
        {
            // Only delegates to zmenaTypuCeny. Unlike zmenTypCheckem, this handler does not
            // rebuild kody first.
            zmenaTypuCeny();
        }

        /// <summary>
        /// Zmena kategorie
        /// </summary>
        private void zmenKat(Object sender, EventArgs e)
        {
            // Delegates the category change to zmenaKategorie without touching kody here.
            zmenaKategorie(); 
        }

        /// <summary>
        /// Zmena KL 
        /// </summary>
        private void zmenKL(Object sender, EventArgs e)
        {
            // Delegates to zmenaKL and does nothing else.
            zmenaKL();
        }

        /// <summary>
        /// Zmena PKV 
        /// </summary>
        private void zmenPKV(Object sender, EventArgs e)
        {
            // Delegates to hromadnaZmenaPKV, the bulk PKV change, and does nothing else.
            hromadnaZmenaPKV();
        }

        #endregion

    }

}
