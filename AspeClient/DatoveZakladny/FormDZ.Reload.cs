/*
 * Rebuilds and repositions the data-base tree of FormDZ. nactiVrcholAgregaci fills treeView1 with
 * a root for each data base the user may add to or delete from, each with up to five section
 * children. nactiCenoveUrovne builds the price-level table that is handed to dzPrebirani1.
 * nactiNastaveniDZ picks the selected node according to _typInicializace, and zapamatujSiPozici
 * records the current position in fields. reload ties them together: it saves open editors,
 * records the position, rebuilds the tree, restores the selection from those fields, and then
 * walks the indexPozice path captured beforehand.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;

using System.Windows.Forms;


#region Namespace AspeClient.DatoveZakladny
namespace AspeClient.DatoveZakladny
{
    #region Class FormDZ
    /// <summary>
    /// Zakladni formular pro metodu GUI () v tride ModulDatoveZakladny_D.
    /// </summary>
    public partial class FormDZ : Tools.AspeBaseForm
    {
        #region Metody pro praci s jednotlivymi typy controlu

        #region Agregace

        #region -- Comboboxy --

        /// <summary>
        /// Clears and refills treeView1 with one root node per root data base, sorted by znacka,
        /// and rebuilds _hashDZ from the shown codes. A data base is added only when it is not in
        /// hideNodes and the current user has Add or Delete rights; read rights alone do not show
        /// it. Section children are added in the order agregation, materials, wages, machines,
        /// others. Each is added only when configured visible, or when it is the section being
        /// created for kodDZProTvorbuUzle.
        /// </summary>
        private void nactiVrcholAgregaci()
        {
            // BeginUpdate and EndUpdate bracket the whole rebuild, so the control does not repaint
            // for each added node. EndUpdate is also reached when the module is null, which leaves
            // the tree empty.
            treeView1.BeginUpdate();
            treeView1.Nodes.Clear();
            // Without the data-base module the tree stays empty, but the toolbar is still
            // refreshed at the end.
            if (SharedObjectsDZ.ModulDatoveZakladny != null)
            {
                DataSet ds = SharedObjectsDZ.ModulDatoveZakladny.VratKorenoveZakladny(AspeServer.Interface.PRAVA_VARIANTY.Read);
                // _hashDZ is cleared inside the module check, so with no module it keeps its
                // previous entries.
                _hashDZ.Clear();
                // An empty filter with sort "znacka" returns all rows ordered by that column, and
                // this gives the root order in the tree.
                foreach (DataRow dr in ds.Tables[0].Select("", "znacka"))
                {
                    object[] radek = dr.ItemArray;
                    // Rights are looked up per data base for KodAktualnihoUziv, so each root row
                    // costs one call to the administration module.
                    AspeServer.Interface.PRAVA_VARIANTY[] prava = Tools.SdileneObjekty.ModulASPESpravce.VratPravaPracovnika((int)dr["kod"],
                        AspeSdilene.Enums.TYP_UZLU.Datova_Zakladna, KodAktualnihoUziv);
                    bool canAddEditRow = Array.IndexOf(prava, AspeServer.Interface.PRAVA_VARIANTY.Add) > -1;
                    bool canDelRow = Array.IndexOf(prava, AspeServer.Interface.PRAVA_VARIANTY.Delete) > -1;
                    // A null hideNodes means nothing is hidden; otherwise it is matched against
                    // the code in the first column.
                    if (hideNodes == null || !hideNodes.Contains(radek[0]))
                    {
                        if (canDelRow || canAddEditRow)
                        {
                            // The first row of Tables[1] whose k_str_dz is this code and whose
                            // k_jazyk is _HlavniJazyk supplies the localized name. Without such a
                            // row, the third column of the root row is used instead.
                            DataRow[] d2 = ds.Tables[1].Select("k_str_dz = " + radek[0] + " and k_jazyk = " + this._HlavniJazyk);
                            // Example: a znacka of "DZ1" with a localized name "Base" gives the
                            // node text "DZ1 - Base". Both parts are trimmed before joining.
                            string text = radek[1].ToString().Trim();
                            if (d2.Length > 0)
                            {
                                text = text + " - " + d2[0]["nazev"].ToString().Trim();
                            }
                            else
                            {
                                text = text + " - " + radek[2].ToString().Trim();
                            }

                            // _hashDZ stores the same text as the node, keyed by the code, so only
                            // data bases that are shown get an entry.
                            _hashDZ.Add(radek[0], text);

                            TreeNode tn = treeView1.Nodes.Add(text);
                            // Columns 5 and 8 are lock flags, read as int. DBNull or any value
                            // other than 1 counts as unlocked. Either lock colors this node and
                            // every section child with ColorStavdataStrom.
                            bool isLockSSEL = (radek[5] != DBNull.Value) ? ((int)radek[5] == 1 ? true : false) : false;
                            bool isLockSS = (radek[8] != DBNull.Value) ? ((int)radek[8] == 1 ? true : false) : false;
                            if (isLockSSEL || isLockSS)
                            {
                                tn.ForeColor = ColorStavdataStrom;
                            }
                            // The root tag gets -1 as its second argument and
                            // _typUzlu.DatovaZakladna. The section children reuse the same code,
                            // texts and locks and differ only in the node type.
                            tn.Tag = new stNodAgr((int)radek[0], -1, radek[2].ToString(), radek[1].ToString(), radek[3].ToString(), _typUzlu.DatovaZakladna, isLockSSEL, isLockSS);
                            bool zobr1strom = false;
                            bool zobr2Hmoty = false;
                            bool zobr3Mzdy = false;
                            bool zobr4Stroje = false;
                            bool zobr5Ostatni = false;
                            // GetNodeVisibiality returns one flag per section, in an order that
                            // differs from the add order: 0 agregation, 1 materials, 2 others, 3
                            // machines, 4 wages. A null result hides every section except one
                            // being created.
                            bool[] konfStrom = GetNodeVisibiality((int)dr["kod"]);
                            if (konfStrom != null)
                            {
                                zobr1strom = konfStrom[0];
                                zobr2Hmoty = konfStrom[1];
                                zobr3Mzdy = konfStrom[4];
                                zobr4Stroje = konfStrom[3];
                                zobr5Ostatni = konfStrom[2];
                            }

                            // && binds tighter than ||. So a section is shown when it is
                            // configured visible, or when its vytvoritUzel flag is set and this
                            // data base is kodDZProTvorbuUzle.
                            if (zobr1strom || vytvoritUzelAgregace && (int)dr["kod"] == this.kodDZProTvorbuUzle)
                            {
                                //Strom Agregace
                                TreeNode tn2 = tn.Nodes.Add(StringResource.GetString("strAgregation"));
                                if (isLockSSEL || isLockSS)
                                {
                                    tn2.ForeColor = this.ColorStavdataStrom;
                                }
                                tn2.Tag = new stNodAgr((int)radek[0], -1, radek[2].ToString(), (radek[1].ToString()),
                                    radek[3].ToString(), _typUzlu.UzelAgregace, isLockSSEL, isLockSS);
                                // The agregation node always gets a "*" placeholder child, so it
                                // shows an expand button before any real children are present.
                                tn2.Nodes.Add("*");
                            }
                            if (zobr2Hmoty || vytvoritUzelHmoty && (int)dr["kod"] == this.kodDZProTvorbuUzle)
                            {

                                TreeNode tn3 = tn.Nodes.Add(StringResource.GetString("strMaterials"));
                                // Asks d_hmoty_strom for the top-level rows (k_predch is null) of
                                // this data base. The placeholder is added only when at least one
                                // exists, so an empty materials tree shows no expand button.
                                DataSet ds2 = SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("d_hmoty_strom",
                                    new string[] { "kod" }, "k_predch is null and k_dz = " + radek[0]);
                                if (ds2 != null && ds2.Tables.Count > 0 && ds2.Tables[0].Rows.Count > 0)
                                {
                                    tn3.Nodes.Add("*");
                                }
                                if (isLockSSEL || isLockSS)
                                {
                                    tn3.ForeColor = ColorStavdataStrom;
                                }
                                tn3.Tag = new stNodAgr((int)radek[0], -1, radek[2].ToString(), (radek[1].ToString()),
                                    radek[3].ToString(), _typUzlu.Hmoty, isLockSSEL, isLockSS);
                            }
                            if (zobr3Mzdy || vytvoritUzelProfese && (int)dr["kod"] == this.kodDZProTvorbuUzle)
                            {
                                //Strom Profese

                                TreeNode tn4 = tn.Nodes.Add(StringResource.GetString("strWages"));
                                // Wages, machines and others get the fixed image indexes 3, 4 and
                                // 5 and no placeholder child, so here they are leaves.
                                tn4.ImageIndex = 3;
                                tn4.SelectedImageIndex = 3;
                                if (isLockSSEL || isLockSS)
                                {
                                    tn4.ForeColor = ColorStavdataStrom;
                                }
                                tn4.Tag = new stNodAgr((int)radek[0], -1, radek[2].ToString(), (radek[1].ToString()),
                                    radek[3].ToString(), _typUzlu.Mzdy, isLockSSEL, isLockSS);
                            }
                            if (zobr4Stroje || vytvoritUzelStroje && (int)dr["kod"] == this.kodDZProTvorbuUzle)
                            {
                                //Strom Stroje
                                TreeNode tn5 = tn.Nodes.Add(StringResource.GetString("strMachines"));
                                tn5.ImageIndex = 4;
                                tn5.SelectedImageIndex = 4;
                                if (isLockSSEL || isLockSS)
                                {
                                    tn5.ForeColor = ColorStavdataStrom;
                                }
                                tn5.Tag = new stNodAgr((int)radek[0], -1, radek[2].ToString(), (radek[1].ToString()),
                                    radek[3].ToString(), _typUzlu.Stroje, isLockSSEL, isLockSS);
                            }
                            if (zobr5Ostatni || vytvoritUzelOstatni && (int)dr["kod"] == this.kodDZProTvorbuUzle)
                            {
                                TreeNode tn6 = tn.Nodes.Add(StringResource.GetString("strOthers"));
                                tn6.ImageIndex = 5;
                                tn6.SelectedImageIndex = 5;
                                if (isLockSSEL || isLockSS)
                                {
                                    tn6.ForeColor = ColorStavdataStrom;
                                }
                                tn6.Tag = new stNodAgr((int)radek[0], -1, radek[2].ToString(), (radek[1].ToString()),
                                    radek[3].ToString(), _typUzlu.Ostatni, isLockSSEL, isLockSS);
                            }
                        }
                    }
                }
            }
            
            treeView1.EndUpdate();
            // The toolbar is refreshed after the rebuild because the previous nodes were cleared.
            NastavTlacitkaToolbaru(false);
        }

        /// <summary>
        /// Builds the price-level table dtCU from the rows of the data-base node with code 0, keeps
        /// the raw result in dsCU, and passes the table to dzPrebirani1. OC and NC are typed
        /// decimal columns that are left DBNull here. Nothing changes when the module is null.
        /// </summary>
        private void nactiCenoveUrovne()
        {
            string[] vlastnosti = new string[3] { "kod", "znacka", "nazev" };
            if (SharedObjectsDZ.ModulDatoveZakladny != null)
            {
                // VratDatovouZakladnu with type Datova_Zakladna and code 0 returns the node whose
                // properties kod, znacka and nazev supply one row per level.
                DataSet ds = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.Datova_Zakladna,
                    0).VratVlastnosti(vlastnosti);
                this.dsCU = ds;
                DataSet d2 = new DataSet();
                d2.Tables.Add("cu");
                d2.Tables[0].Columns.Add("nazev", typeof(string));
                d2.Tables[0].Columns.Add("OC", typeof(decimal));
                d2.Tables[0].Columns.Add("NC", typeof(decimal));
                d2.Tables[0].Columns.Add("kod", typeof(int));
                // The active-level row with kod -1 is inserted before the loaded levels. It is
                // therefore the first entry, and the only one when ds is null or has no tables.
                d2.Tables[0].Rows.Add(StringResource.GetString("strActiveLevel"), System.DBNull.Value,
                    System.DBNull.Value, -1);
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string text = "";
                        // Example: znacka "CU1" and nazev "Base" give the entry "CU1 - Base",
                        // while the row keeps its own kod.
                        text = dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim();
                        d2.Tables[0].Rows.Add(text, System.DBNull.Value, System.DBNull.Value,
                            dr["kod"]);
                    }
                }
                // dtCU and dzPrebirani1.DtCU end up referencing the same table instance.
                dtCU = d2.Tables[0];
                dzPrebirani1.DtCU = dtCU;
            }
        }

        #endregion

        #region -- Stromy --

        /// <summary>
        /// na zaklade nastaveni MO a uzivatele provede akci na stromu
        /// </summary>
        private void nactiNastaveniDZ()
        {
            //Strom Agregace
            switch (_typInicializace)
            {
                // Mode 0 restores the selection saved in application settings under "Datove
                // Zakladny". FormDZ_treeDZKod is the root data base, FormDZ_treeTyp the node type
                // and FormDZ_treeKod the node code. smazFiltry is true while the selection is
                // being made.
                case 0:
                    smazFiltry = true;
                    object kodVybraneDZ = Tools.SdileneObjekty.AspeAppSettings.VratHodnotu
                        ("Datove Zakladny", "FormDZ_treeKod");
                    object typVybraneDZ = Tools.SdileneObjekty.AspeAppSettings.VratHodnotu
                        ("Datove Zakladny", "FormDZ_treeTyp");
                    object kodVybrDZ = Tools.SdileneObjekty.AspeAppSettings.VratHodnotu
                        ("Datove Zakladny", "FormDZ_treeDZKod");
                    // Without a saved data-base code nothing is selected, not even the first root.
                    if (kodVybrDZ != null)
                    {
                        TreeNode tredz = null;
                        // Every root is scanned, so with duplicate codes the last match wins. The
                        // cast assumes each root tag is an stNodAgr.
                        foreach (TreeNode tr in treeView1.Nodes)
                        {
                            if ((tr.Tag as stNodAgr).kod == (int)kodVybrDZ)
                            {
                                tredz = tr;
                            }
                        }

                        if (tredz != null)
                        {
                            // The stored type is unboxed straight to _typUzlu. The section cases
                            // select the child of that type; a type with no case leaves the
                            // selection unchanged.
                            switch ((_typUzlu)typVybraneDZ)
                            {
                                case _typUzlu.DatovaZakladna:

                                    treeView1.SelectedNode = tredz;
                                    break;

                                case _typUzlu.Hmoty:
                                    {
                                        foreach (TreeNode tr in tredz.Nodes)
                                        {
                                            if ((tr.Tag as stNodAgr).typ == _typUzlu.Hmoty)
                                            {
                                                treeView1.SelectedNode = tr;
                                            }
                                        }
                                    }
                                    break;

                                case _typUzlu.Mzdy:
                                    {
                                        foreach (TreeNode tr in tredz.Nodes)
                                        {
                                            if ((tr.Tag as stNodAgr).typ == _typUzlu.Mzdy)
                                            {
                                                treeView1.SelectedNode = tr;
                                            }
                                        }
                                    }
                                    break;

                                case _typUzlu.Stroje:
                                    {
                                        foreach (TreeNode tr in tredz.Nodes)
                                        {
                                            if ((tr.Tag as stNodAgr).typ == _typUzlu.Stroje)
                                            {
                                                treeView1.SelectedNode = tr;
                                            }
                                        }
                                    }
                                    break;

                                case _typUzlu.Ostatni:
                                    {
                                        foreach (TreeNode tr in tredz.Nodes)
                                        {
                                            if ((tr.Tag as stNodAgr).typ == _typUzlu.Ostatni)
                                            {
                                                treeView1.SelectedNode = tr;
                                            }
                                        }
                                    }
                                    break;

                                case _typUzlu.UzelAgregace:
                                    {
                                        if (kodVybraneDZ == kodVybrDZ)
                                        {
                                            foreach (TreeNode tr in tredz.Nodes)
                                            {
                                                if ((tr.Tag as stNodAgr).typ == _typUzlu.Agregace)
                                                {
                                                    treeView1.SelectedNode = tr;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Records the path from the saved agregation node up
                                            // toward its root. kody[0] is the node itself,
                                            // followed by each ancestor that still has a parent;
                                            // the parentless top node is not recorded. The array
                                            // holds up to 100 codes.
                                            int[] kody = new int[100];
                                            int poc = 0;
                                            // The saved node code is unboxed to int, so
                                            // FormDZ_treeKod must hold an int.
                                            AspeServer.Interface.IDatoveZakladny agr = SharedObjectsDZ.ModulDatoveZakladny.
                                                VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.UzelAgregace, (int)kodVybraneDZ);
                                            while (agr.Parent != null)
                                            {
                                                DataSet ds = agr.VratVlastnosti(new string[] { "kod" });
                                                // poc advances even when no row comes back, which
                                                // leaves 0 in that slot, so that level matches no
                                                // child.
                                                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                                {
                                                    kody[poc] = (int)ds.Tables[0].Rows[0][0];
                                                }
                                                poc++;
                                                agr = (AspeServer.Interface.IDatoveZakladny)agr.Parent;
                                            }
                                            // A data base without section children cannot hold the
                                            // path, so the top visible node is selected instead
                                            // and the break leaves this case.
                                            if (tredz.Nodes.Count == 0)
                                            {
                                                treeView1.SelectedNode = treeView1.TopNode;
                                                break;
                                            }
                                            // The descent starts at the first section child and
                                            // walks kody from the top ancestor down. Example: node
                                            // 7 under 5 under a parentless node gives kody {7, 5}
                                            // and poc 2; i=1 finds 5, then i=0 finds 7. If no
                                            // child matches, selnod stays put and the next code is
                                            // searched among the same children.
                                            TreeNode selnod = tredz.Nodes[0];
                                            for (int i = poc - 1; i >= 0; i--)
                                            {
                                                selnod.Expand();
                                                foreach (TreeNode tr in selnod.Nodes)
                                                {
                                                    if ((tr.Tag as stNodAgr).kod == kody[i])
                                                    {
                                                        selnod = tr;
                                                    }
                                                }
                                            }
                                            treeView1.SelectedNode = selnod;
                                        }
                                    }
                                    break;

                                case _typUzlu.UzelHmoty:
                                    {
                                        if (kodVybraneDZ == kodVybrDZ)
                                        {
                                            foreach (TreeNode tr in tredz.Nodes)
                                            {
                                                if ((tr.Tag as stNodAgr).typ == _typUzlu.Hmoty)
                                                {
                                                    treeView1.SelectedNode = tr;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The same path walk for a materials node. The first
                                            // query asks for k_predch before kod, while the
                                            // queries in the loop ask for kod first.
                                            int[] kody = new int[100];
                                            int poc = 0;
                                            AspeServer.Interface.IDatoveZakladny agr = SharedObjectsDZ.ModulDatoveZakladny.
                                                VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.UzelHmoty, (int)kodVybraneDZ);
                                            DataSet ds = agr.VratVlastnosti(new string[] { "k_predch", "kod" });
                                            while (agr.Parent != null)
                                            {
                                                ds = agr.VratVlastnosti(new string[] { "kod", "k_predch" });
                                                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                                {
                                                    kody[poc] = (int)ds.Tables[0].Rows[0][0];
                                                }
                                                poc++;
                                                agr = (AspeServer.Interface.IDatoveZakladny)agr.Parent;
                                            }

                                            // After the loop, ds belongs to the last node that had
                                            // a parent, with columns kod, k_predch, so column 1 is
                                            // its k_predch and becomes the topmost code. If the
                                            // loop never ran, ds still holds the first query,
                                            // whose column 1 is kod.
                                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                            {
                                                kody[poc] = (int)ds.Tables[0].Rows[0][1];
                                                poc++;
                                            }
                                            // Precondition: the data base needs at least one
                                            // section child, because Nodes[0] is read without a
                                            // count check.
                                            TreeNode selnod = tredz.Nodes[0];
                                            for (int i = poc - 1; i >= 0; i--)
                                            {
                                                // Each level is expanded before its children are
                                                // searched, as in the agregation branch.
                                                selnod.Expand();
                                                foreach (TreeNode tr in selnod.Nodes)
                                                {
                                                    if ((tr.Tag as stNodAgr).kod == kody[i])
                                                    {
                                                        selnod = tr;
                                                    }
                                                }
                                            }
                                            treeView1.SelectedNode = selnod;
                                        }

                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // A saved data base that is no longer in the tree falls back to the
                            // first root, if there is one.
                            if (treeView1.Nodes.Count > 0)
                            {
                                treeView1.SelectedNode = treeView1.Nodes[0];
                            }
                        }
                    }
                    smazFiltry = false;
                    break;
                // Mode 1, used by reload, restores the position that zapamatujSiPozici recorded in
                // _vybranyTypPolozky, _vybranaPolozka and _vybranyUzel. It loads the recorded item
                // to find its data base, then selects the root, then the section child, then the
                // nested nodes.
                case 1:
                    AspeServer.Interface.IDatoveZakladny uzel = null;
                    switch (_vybranyTypPolozky)
                    {
                        case AspeSdilene.Enums.TYP_UZLU.Hmoty_polozka:
                            uzel = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu
                                (AspeSdilene.Enums.TYP_UZLU.Hmoty_polozka, _vybranaPolozka);
                            break;
                        case AspeSdilene.Enums.TYP_UZLU.Mzda:
                            uzel = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu
                                (AspeSdilene.Enums.TYP_UZLU.Mzda, _vybranaPolozka);
                            break;
                        case AspeSdilene.Enums.TYP_UZLU.Stroj:
                            uzel = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu
                                (AspeSdilene.Enums.TYP_UZLU.Stroj, _vybranaPolozka);
                            break;
                        case AspeSdilene.Enums.TYP_UZLU.Ostatni:
                            uzel = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu
                                (AspeSdilene.Enums.TYP_UZLU.Ostatni, _vybranaPolozka);
                            break;
                        case AspeSdilene.Enums.TYP_UZLU.Agregace:
                            uzel = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu
                                (AspeSdilene.Enums.TYP_UZLU.Agregace, _vybranaPolozka);
                            break;
                        // A data-base entry is looked up as an agregation node with the recorded
                        // code.
                        case AspeSdilene.Enums.TYP_UZLU.Datova_Zakladna:
                            uzel = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu
                                (AspeSdilene.Enums.TYP_UZLU.UzelAgregace, _vybranaPolozka);
                            break;
                        case AspeSdilene.Enums.TYP_UZLU.UzelHmoty:
                            uzel = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu
                                (AspeSdilene.Enums.TYP_UZLU.UzelHmoty, _vybranaPolozka);
                            break;
                    }
                    // When no item loads, _vybranaDZ keeps its previous value.
                    if (uzel != null)
                    {
                        // For a data-base entry the code comes from the topmost ancestor. For
                        // every other type, the item's own k_dz column gives the data base.
                        if (_vybranyTypPolozky == AspeSdilene.Enums.TYP_UZLU.Datova_Zakladna)
                        {
                            while (uzel.Parent != null)
                            {
                                uzel = (AspeServer.Interface.IDatoveZakladny)uzel.Parent;
                            }
                            // If the top node returns no row, _vybranaDZ is not updated.
                            DataSet ds = uzel.VratVlastnosti(new string[] { "kod" });
                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                _vybranaDZ = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                            }
                        }
                        else
                        {
                            DataSet ds = uzel.VratVlastnosti(new string[] { "k_dz" });
                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                _vybranaDZ = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                            }
                        }
                    }
                    TreeNode tdz = null;
                    foreach (TreeNode tr in treeView1.Nodes)
                    {
                        // All roots are compared, so with duplicate codes the last matching root
                        // is used.
                        if ((tr.Tag as stNodAgr).kod == _vybranaDZ)
                        {
                            tdz = tr;
                        }
                    }
                    // If the data base is gone, the first root is used, so a node is still
                    // selected whenever the tree has roots.
                    if (tdz == null && treeView1.Nodes.Count > 0)
                    {
                        tdz = treeView1.Nodes[0];
                    }
                    if (tdz != null)
                    {
                        switch (_vybranyTypPolozky)
                        {
                            case AspeSdilene.Enums.TYP_UZLU.Datova_Zakladna:
                                {
                                    treeView1.SelectedNode = tdz;
                                }
                                break;
                            // Both a material item and a material node select the materials
                            // section child.
                            case AspeSdilene.Enums.TYP_UZLU.Hmoty_polozka:
                            case AspeSdilene.Enums.TYP_UZLU.UzelHmoty:
                                {
                                    foreach (TreeNode tr in tdz.Nodes)
                                    {
                                        if ((tr.Tag as stNodAgr).typ == _typUzlu.Hmoty)
                                        {
                                            treeView1.SelectedNode = tr;
                                        }
                                    }
                                }
                                break;

                            case AspeSdilene.Enums.TYP_UZLU.Mzda:
                                {
                                    foreach (TreeNode tr in tdz.Nodes)
                                    {
                                        if ((tr.Tag as stNodAgr).typ == _typUzlu.Mzdy)
                                        {
                                            treeView1.SelectedNode = tr;
                                        }
                                    }
                                }
                                break;

                            case AspeSdilene.Enums.TYP_UZLU.Stroj:
                                {
                                    foreach (TreeNode tr in tdz.Nodes)
                                    {
                                        if ((tr.Tag as stNodAgr).typ == _typUzlu.Stroje)
                                        {
                                            treeView1.SelectedNode = tr;
                                        }
                                    }
                                }
                                break;

                            case AspeSdilene.Enums.TYP_UZLU.Ostatni:
                                {
                                    foreach (TreeNode tr in tdz.Nodes)
                                    {
                                        if ((tr.Tag as stNodAgr).typ == _typUzlu.Ostatni)
                                        {
                                            treeView1.SelectedNode = tr;
                                        }
                                    }
                                }
                                break;

                            case AspeSdilene.Enums.TYP_UZLU.Agregace:
                                {
                                    foreach (TreeNode tr in tdz.Nodes)
                                    {
                                        if ((tr.Tag as stNodAgr).typ == _typUzlu.Agregace)
                                        {
                                            treeView1.SelectedNode = tr;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    // _vybranyUzel lists codes from the selected node upward, so walking it
                    // backwards descends from the level just below the root. Each step expands the
                    // current node and moves to the first child with a matching code. With no
                    // match the selection stays, and the next code is tried among the same
                    // children.
                    if (_vybranyUzel != null)
                    {
                        for (int i = _vybranyUzel.Count - 1; i >= 0; i--)
                        {
                            if (treeView1.SelectedNode != null)
                            {
                                treeView1.SelectedNode.Expand();
                                foreach (TreeNode tr in treeView1.SelectedNode.Nodes)
                                {
                                    if ((tr.Tag as stNodAgr).kod == (int)_vybranyUzel[i])
                                    {
                                        treeView1.SelectedNode = tr;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // On the grid tab, the recorded item becomes the grid's current row.
                    if (this.tabControlMain.SelectedTab == tabPage2)
                    {
                        xGrid1.KodVybranehoRadku = _vybranaPolozka;
                    }
                    break;
                // Mode 2 selects a section child by fixed position and then filters the grid by
                // symbol with _likeString. Positions 0 to 4 match the add order agregation,
                // materials, wages, machines, others when all five sections are shown.
                case 2:
                    TreeNode tdz2 = null;
                    foreach (TreeNode tr in treeView1.Nodes)
                    {
                        if ((tr.Tag as stNodAgr).kod == _vybranaDZ)
                        {
                            tdz2 = tr;
                        }
                    }
                    if (tdz2 != null)
                    {
                        switch (_vybranyTypPolozky)
                        {
                            case AspeSdilene.Enums.TYP_UZLU.Datova_Zakladna:
                                {
                                    treeView1.SelectedNode = tdz2;
                                }
                                break;
                            case AspeSdilene.Enums.TYP_UZLU.Hmoty_polozka:
                                {
                                    treeView1.SelectedNode = tdz2.Nodes[1];
                                }
                                break;
                            case AspeSdilene.Enums.TYP_UZLU.Mzda:
                                {
                                    treeView1.SelectedNode = tdz2.Nodes[2];
                                }
                                break;

                            case AspeSdilene.Enums.TYP_UZLU.Stroj:
                                {
                                    treeView1.SelectedNode = tdz2.Nodes[3];
                                }
                                break;

                            case AspeSdilene.Enums.TYP_UZLU.Ostatni:
                                {
                                    treeView1.SelectedNode = tdz2.Nodes[4];
                                }
                                break;

                            case AspeSdilene.Enums.TYP_UZLU.Agregace:
                                {
                                    treeView1.SelectedNode = tdz2.Nodes[0];
                                }
                                break;
                        }

                        // The filter calls run in the order clear, set the symbol filter, apply.
                        // They are skipped when the data base is not in the tree.
                        this.xGrid1.SmazFiltry();
                        this.xGrid1.NastavFiltr(StringResource.GetString("strSymbol"), this._likeString);
                        this.xGrid1.PouzijFiltry();
                    }
                    break;
                // Mode 3 reads typ_ciselniku of the c_kv_typy row _vybranyTypPKV and selects the
                // section at that type minus one, so 1 gives Nodes[0] and 5 gives Nodes[4]. Any
                // other value selects the root itself.
                case 3:
                    TreeNode tdz3 = null;
                    foreach (TreeNode tr in treeView1.Nodes)
                    {
                        if ((tr.Tag as stNodAgr).kod == this._vybranaDZ)
                        {
                            tdz3 = tr;
                        }
                    }
                    if (tdz3 != null)
                    {
                        DataSet ds = SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("c_kv_typy",
                            new string[] { "typ_ciselniku" }, string.Format("kod={0}", this._vybranyTypPKV));
                        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 &&
                            ds.Tables[0].Rows[0]["typ_ciselniku"] != null && (ds.Tables[0].Rows[0]["typ_ciselniku"] != DBNull.Value))
                        {
                            // The column value is unboxed as byte, so the table must return it as
                            // a byte.
                            int typ = (byte)ds.Tables[0].Rows[0]["typ_ciselniku"];
                            switch (typ)
                            {
                                case 1:
                                    {
                                        treeView1.SelectedNode = tdz3.Nodes[0];
                                    }
                                    break;
                                case 2:
                                    {
                                        treeView1.SelectedNode = tdz3.Nodes[1];
                                    }
                                    break;
                                case 3:
                                    {
                                        treeView1.SelectedNode = tdz3.Nodes[2];
                                    }
                                    break;
                                case 4:
                                    {
                                        treeView1.SelectedNode = tdz3.Nodes[3];
                                    }
                                    break;
                                case 5:
                                    {
                                        treeView1.SelectedNode = tdz3.Nodes[4];
                                    }
                                    break;
                                default:
                                    {
                                        treeView1.SelectedNode = tdz3;
                                    }
                                    break;
                            }
                        }
                    }
                    break;

            }
            // cmNode follows the final selection whichever mode ran, and is null when nothing is
            // selected.
            this.cmNode = this.treeView1.SelectedNode;
            NastavTlacitkaToolbaru(false);

        }

        /// <summary>
        /// na zaklade posledniho zobrazeni si poznamena aktualni pozici ve stromu nebo v gridu pro reload
        /// </summary>
        [AspeSdilene.ModifyAttribute("HO", "6.10.2004", AspeSdilene.TypUpravy.Oprava, Popis = "oprava padani pri reloadu na prazdnym gridu")]

        private void zapamatujSiPozici()
        {
            // The loop assigns _vybranaDZ at every level that has a parent and stops at the root.
            // It therefore ends with the code of the node just below the root; a selected root
            // leaves it unchanged.
            if (treeView1.SelectedNode != null)
            {
                TreeNode tdz = treeView1.SelectedNode;
                while (tdz.Parent != null)
                {
                    _vybranaDZ = (tdz.Tag as stNodAgr).kod;
                    tdz = tdz.Parent;
                }
                _vybranaPolozka = -1;
                // poleDat is created once, from the selected node's tag and xGrid1, and is reused
                // on later calls. A null Value keeps _vybranaPolozka at -1.
                if (poleDat == null)
                    poleDat = new iterData(treeView1.SelectedNode.Tag as stNodAgr, xGrid1);

                // Maps the tree node type to the item type that nactiNastaveniDZ expects. Sections
                // and agregation nodes record the code of poleDat.Value, while data-base and
                // material nodes record the node's own code. UzelAgregace is recorded as Agregace,
                // and any unlisted type sets both codes to -1.
                switch ((treeView1.SelectedNode.Tag as stNodAgr).typ)
                {
                    case _typUzlu.DatovaZakladna:
                        if (poleDat.Value != null)
                        {
                            _vybranaPolozka = (treeView1.SelectedNode.Tag as stNodAgr).kod;
                        }
                        _vybranyTypPolozky = AspeSdilene.Enums.TYP_UZLU.Datova_Zakladna;
                        break;
                    case _typUzlu.Hmoty:
                        if (poleDat.Value != null)
                        {
                            _vybranaPolozka = poleDat.Value.kod;
                        }
                        _vybranyTypPolozky = AspeSdilene.Enums.TYP_UZLU.Hmoty_polozka;
                        break;
                    case _typUzlu.Mzdy:
                        if (poleDat.Value != null)
                        {
                            _vybranaPolozka = poleDat.Value.kod;
                        }
                        _vybranyTypPolozky = AspeSdilene.Enums.TYP_UZLU.Mzda;
                        break;
                    case _typUzlu.Stroje:
                        if (poleDat.Value != null)
                        {
                            _vybranaPolozka = poleDat.Value.kod;
                        }
                        _vybranyTypPolozky = AspeSdilene.Enums.TYP_UZLU.Stroj;
                        break;
                    case _typUzlu.Ostatni:
                        if (poleDat.Value != null)
                        {
                            _vybranaPolozka = poleDat.Value.kod;
                        }
                        _vybranyTypPolozky = AspeSdilene.Enums.TYP_UZLU.Ostatni;
                        break;
                    case _typUzlu.UzelAgregace:
                        if (poleDat.Value != null)
                        {
                            _vybranaPolozka = poleDat.Value.kod;
                        }
                        _vybranyTypPolozky = AspeSdilene.Enums.TYP_UZLU.Agregace;
                        break;
                    case _typUzlu.UzelHmoty:
                        if (poleDat.Value != null)
                        {
                            _vybranaPolozka = (treeView1.SelectedNode.Tag as stNodAgr).kod;
                        }
                        _vybranyTypPolozky = AspeSdilene.Enums.TYP_UZLU.UzelHmoty;
                        break;
                    default:
                        _vybranaDZ = -1;
                        _vybranaPolozka = -1;
                        break;
                }
            }
            // _vybranyUzel is rebuilt on every call and stays empty when nothing is selected. It
            // lists the selected node and each ancestor except the root, nearest first, which mode
            // 1 walks in reverse.
            _vybranyUzel = new ArrayList();
            if (treeView1.SelectedNode != null)
            {
                TreeNode tdz = treeView1.SelectedNode;
                while (tdz.Parent != null)
                {
                    _vybranaDZ = (tdz.Tag as stNodAgr).kod;
                    _vybranyUzel.Add((tdz.Tag as stNodAgr).kod);
                    tdz = tdz.Parent;
                }
            }
        }

        #endregion

        #region -- Reload --

        /// <summary>
        /// na zaklade posledniho zobrazeni provede reload stromu a nasledne zobrazeni detailu a nebo gridu
        /// </summary>
        [AspeSdilene.ModifyAttribute("HO", "6.10.2004", AspeSdilene.TypUpravy.Uprava, Popis = "oprava padani pri reloadu na prazdnym strome")]
        private void reload()
        {
            // A tree that has roots but no selection is pointed at its first root, so the position
            // can be recorded.
            if (this.treeView1.SelectedNode == null && treeView1.Nodes != null && treeView1.Nodes.Count > 0)
            {
                this.treeView1.SelectedNode = this.treeView1.Nodes[0];
            }
            // The position and type are read before anything is saved or rebuilt, because the tree
            // is cleared later. With an empty tree SelectedNode stays null, so an empty position
            // and the data base type are used.
            string nodePos = this.treeView1.SelectedNode != null ? ((stNodAgr)this.treeView1.SelectedNode.Tag).indexPozice : "";
            _typUzlu selT = this.treeView1.SelectedNode != null ? ((stNodAgr)this.treeView1.SelectedNode.Tag).typ : _typUzlu.DatovaZakladna;
            #region uloz
            // Each open editor is asked to save with forceUloz(false). If any one refuses, reload
            // returns before the tree or the recorded position is touched. The six slots are cast
            // to fixed editor types in the order data base, materials, wages, machines, others,
            // agregation.
            if (upravControls[0] != null && !(upravControls[0] as fDatovaZakladna).forceUloz(false))
            {
                return;
            }
            if (upravControls[1] != null && !(upravControls[1] as fHmoty).forceUloz(false))
            {
                return;
            }
            if (upravControls[2] != null && !(upravControls[2] as fMzdy).forceUloz(false))
            {
                return;
            }
            if (upravControls[3] != null && !(upravControls[3] as fStroje).forceUloz(false))
            {
                return;
            }
            if (upravControls[4] != null && !(upravControls[4] as fOstatni).forceUloz(false))
            {
                return;
            }
            if (upravControls[5] != null && !(upravControls[5] as fAgregace).forceUloz(false))
            {
                return;
            }
            #endregion
            // This outer BeginUpdate brackets the inner BeginUpdate/EndUpdate pair in
            // nactiVrcholAgregaci and all the repositioning that follows.
            treeView1.BeginUpdate();
            this.reloaded = true;
            // The grid index is saved before the rebuild and written back afterwards; -1 means
            // there was no poleDat to restore. _vybranyIndexReload holds it during reload and is
            // reset to -1 at the end.
            int ind = -1;
            if (poleDat != null)
                ind = poleDat.Index;
            this._vybranyIndexReload = ind;
            // _typInicializace is switched to 1 so nactiNastaveniDZ restores from the recorded
            // fields, and is set back to its earlier value afterwards.
            int ucil = this._typInicializace;

            this._typInicializace = 1;
            this._treeInit = true;
            // The order matters. The position is recorded from the old tree before
            // nactiVrcholAgregaci clears it, and nactiNastaveniDZ runs after the rebuild so it
            // selects nodes in the new tree.
            zapamatujSiPozici();
            nactiCenoveUrovne();
            nactiVrcholAgregaci();
            ZrusOvladanoGridem();
            nactiNastaveniDZ();
            this._typInicializace = ucil;
            if (ind != -1)
            {
                // poleDat is set here, because ind only differs from -1 when poleDat existed
                // before the rebuild.
                poleDat.Index = ind;
            }
            treeView1.EndUpdate();
            _treeInit = false;
            scroll = true;
            // scroll is true only while zmenFormular runs, and the finally block resets it even if
            // that call throws.
            try
            {
                zmenFormular();
            }
            finally
            {
                scroll = false;
            }
            // On tabPage1 the grid row follows the code of the selected node.
            if (this.tabControlMain.SelectedTab == this.tabPage1)
            {
                if (treeView1.SelectedNode != null)
                    this.xGrid1.KodVybranehoRadku = (treeView1.SelectedNode.Tag as stNodAgr).kod;
            }
            ZobrazVybrane();
            NastavTlacitkaToolbaru(false);
            reloaded = false;
            this._vybranyIndexReload = -1;

            // Second positioning pass: reloading is true while the selection is rebuilt from the
            // indexPozice captured at the start. The first dot-separated segment names the root by
            // its indexPozice; an empty position gives a single empty segment.
            reloading = true;
            treeView1.SuspendLayout();
            string[] ar = nodePos.Split('.');
            foreach (TreeNode t in treeView1.Nodes)
            {
                // Roots are compared by their indexPozice string, and the first match is selected
                // and expanded.
                if (((stNodAgr)t.Tag).indexPozice == ar[0])
                {
                    treeView1.SelectedNode = t;
                    treeView1.SelectedNode.Expand();
                    break;
                }
            }
            // A data-base selection stops at the root, with the layout resumed and reloading
            // cleared before returning.
            if (selT == _typUzlu.DatovaZakladna)
            {

                treeView1.ResumeLayout();
                reloading = false;
                return;
            }
            // Maps the captured type to an enum name, which is compared with typ.ToString(). Both
            // agregation types map to "UzelAgregace" and both material types to "Hmoty". An
            // unlisted type leaves an empty string, which no enum name equals.
            string selTyp = "";
            switch (selT)
            {
                case _typUzlu.UzelAgregace:
                    selTyp = "UzelAgregace";
                    break;
                case _typUzlu.UzelHmoty:
                    selTyp = "Hmoty";
                    break;
                case _typUzlu.Agregace:
                    selTyp = "UzelAgregace";
                    break;
                case _typUzlu.Hmoty:
                    selTyp = "Hmoty";
                    break;
                case _typUzlu.Mzdy:
                    selTyp = "Mzdy";
                    break;
                case _typUzlu.Stroje:
                    selTyp = "Stroje";
                    break;
                case _typUzlu.Ostatni:
                    selTyp = "Ostatni";
                    break;
            }


            // The section node is the first child of the selected root with kodDz 0, kodPredch -1
            // and the mapped type name. If none matches, the root stays selected. This loop needs
            // treeView1.SelectedNode to be set at this point.
            foreach (TreeNode tn in treeView1.SelectedNode.Nodes)
            {
                if (((stNodAgr)tn.Tag).kodDz == 0 && ((stNodAgr)tn.Tag).kodPredch == -1 && ((stNodAgr)tn.Tag).typ.ToString() == selTyp)
                {
                    treeView1.SelectedNode = tn;
                    treeView1.SelectedNode.Expand();
                    break;
                }


            }
            // The remaining segments are child indexes below the section node. Example: nodePos
            // "2.0.3" selects the root with indexPozice "2", then its section node, then that
            // node's Nodes[0], then that node's Nodes[3], expanding each one. Every segment must
            // parse as an integer within the current node's child count.
            for (int i = 1; i < ar.Length; i++)
            {
                treeView1.SelectedNode = treeView1.SelectedNode.Nodes[int.Parse(ar[i])];
                treeView1.SelectedNode.Expand();
            }
            treeView1.ResumeLayout();
            reloading = false;
        }

        #endregion


        #endregion

        #endregion
    }

    #endregion

}
#endregion
