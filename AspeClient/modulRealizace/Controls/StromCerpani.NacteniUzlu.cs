/*
 * Builds child nodes of a tree control on demand, from DataSets and from DataTable caches that
 * this partial class keeps. Objects and building parts come from a DataSet table, and each row is
 * also cached in dtCacheObjekty or dtCacheStavebniDily. Budget items are read from
 * dtCachePolozkyRozpoctu. PridejPolozkyZPDoCache fills that cache from dsAktZPExpand, and
 * VratPRProExpand adds the rows of a stage. An empty child node serves as a placeholder that shows
 * the expand sign, and VratDataProExpand clears it when it loads the real children. The caches and
 * the filter flags on _hlavni are shared, so items must be cached before NactiStavebniDily or
 * VratDataProExpand reads them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeSdilene;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
using System.Xml.Serialization;
using System.Collections.Generic;
using AspeClient.modulAspe;

namespace AspeClient.modulRealizace.Controls
{
    public partial class StromCerpani : AspeClient.Tools.AspeBaseControl,AspeClient.modulAspe.Komponenty.IntefaceProAktualizaciPoSkonceniSkrolu
    {
        #region private metody

        /// <summary>
        /// Adds one OBJEKT node under uzel for each row of ds.Tables[iTab], gives it a placeholder
        /// child when it can be expanded, and caches the object row. Every row is cached, including
        /// rows whose node is not attached.
        /// </summary>
        private void NactiObjekty(DataSet ds, int iTab, TreeNode uzel, Font font)
        {

            NODEDATA nd = (NODEDATA)uzel.Tag;
            NODEDATA ndNode = null;
            TreeNode newUzel;
            foreach (DataRow dr in ds.Tables[iTab].Rows)
            {
                // kod is the object code. It is used both in the node's NODEDATA and as the key
                // that dtCacheObjekty.Rows.Find looks up below.
                int iKod = Convert.ToInt32(dr["kod"]);

                newUzel = new TreeNode();
                ndNode = new NODEDATA(TYP_UZLU.OBJEKT, iKod);
                ndNode.KodRStrom = Convert.ToInt32(dr["kod_rs"]);
                ndNode.KodRStromPredchudce = Convert.ToInt32(dr["k_predch_rs"]);
                newUzel.Tag = ndNode;
                newUzel.NodeFont = font;
                newUzel.Text = dr["popis"].ToString();

                // The node is attached only if object filtering is off, the row grants rights,
                // UzelManadSebouZP is set, or the parent is a ZJIST_PROTOKOL node. Otherwise the
                // node is still built, cached and possibly given a placeholder, but it never
                // enters the tree.
                if (!FiltrujObjekty || Convert.ToBoolean(dr["Prava"]) || UzelManadSebouZP || ((NODEDATA)uzel.Tag).TypDatUzlu == TYP_UZLU.ZJIST_PROTOKOL)
                {
                    // With FiltCerpCerpane set, testNaCerpanePolozky decides for each node whether
                    // it is attached. The same add-or-skip pattern is repeated for every kind of
                    // node in this file.
                    if (_hlavni.FiltCerpCerpane)
                    {
                        if (testNaCerpanePolozky(newUzel))
                            uzel.Nodes.Add(newUzel);
                        else
                            uzel.Nodes.Remove(newUzel);
                    }
                    else
                        uzel.Nodes.Add(newUzel);
                    // The icon is assigned inside the attach branch, so a node rejected by
                    // testNaCerpanePolozky still receives an icon.
                    PriradIkonu(newUzel, ndNode.TypDatUzlu);
                }

                // Direct successors give a placeholder only under the same rights conditions as
                // above. The ZJIST_PROTOKOL parent exception does not apply here.
                if (Convert.ToBoolean(dr["existNasledniky"]) && (!FiltrujObjekty || Convert.ToBoolean(dr["Prava"]) || UzelManadSebouZP))
                    newUzel.Nodes.Add(new TreeNode());
                else if(Convert.ToBoolean(dr["ExistNaslednikySD"]))
                    { // jeste projit jeho rodice az po koren
                        // When the object has only building-part successors, the walk starts at
                        // uzel itself and climbs until it reaches the ROOT node. The first
                        // ZJIST_PROTOKOL or HARMONOGRAM node found on the way adds the
                        // placeholder; if none is found, the object stays a leaf.
                        TreeNode tn = uzel;
                        while (((NODEDATA)tn.Tag).TypDatUzlu != TYP_UZLU.ROOT)
                        {
                            if (((NODEDATA)tn.Tag).TypDatUzlu == TYP_UZLU.ZJIST_PROTOKOL || ((NODEDATA)tn.Tag).TypDatUzlu == TYP_UZLU.HARMONOGRAM)
                            { // jen pokud je rodic zjistovaci protokol nebo harmonogram
                                newUzel.Nodes.Add(new TreeNode());
                                break;
                            }
                            tn = tn.Parent;
                        }
                    }



                // teď přidávám do cache jakožto že si pamatuje i objekt
                DataRow drCacheO = dtCacheObjekty.Rows.Find(iKod);
                // Rows.Find needs a primary key on dtCacheObjekty. An object is cached once, so
                // later loads do not overwrite its rights or TELDAREL code.
                if (drCacheO==null)
                {
                    drCacheO = dtCacheObjekty.NewRow();
                    drCacheO["kod"] = iKod;
                    drCacheO["znacka"] = modulAspe.GlobalObj.VratJakoTextIDBnull(dr["znacka"]);
                    drCacheO["nazev"] = modulAspe.GlobalObj.VratJakoTextIDBnull(dr["nazev"]);
                    drCacheO["prava"] = dr["prava"];
                    // k_teldarel_spp_v is copied only in TELDAREL mode and only when the source
                    // value is not DBNull. Otherwise the cached column keeps its unset value, and
                    // the colour test below then paints the node red.
                    if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
                    {
                        if(!(dr["k_teldarel_spp_v"] == DBNull.Value))
                            drCacheO["k_teldarel_spp_v"] = dr["k_teldarel_spp_v"];
                    }
                    dtCacheObjekty.Rows.Add(drCacheO);
                }
                // In TELDAREL mode an object without an TELDAREL code is shown red. The check reads the
                // cached row, so a code cached earlier still counts when the current row lacks it.
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
                {
                    if ((drCacheO["k_teldarel_spp_v"] != DBNull.Value))
                        newUzel.ForeColor = Color.Black;
                    else
                        newUzel.ForeColor = Color.Red;
                }

            }
        }

        /// <summary>
        /// Adds one SD node under uzel for each row of ds.Tables[iTab] that has matching budget
        /// items in dtCachePolozkyRozpoctu, and caches every row in dtCacheStavebniDily. Because of
        /// that check, the items must be cached before this runs, or every building part is left
        /// out.
        /// </summary>
        private void NactiStavebniDily(DataSet ds, int iTab, TreeNode uzel, Font font)
        {
            NODEDATA nd = (NODEDATA)uzel.Tag;
            NODEDATA ndNode = null;
            TreeNode newUzel;
            string sFiltr="";
            foreach (DataRow dr in ds.Tables[iTab].Rows)
            {
                int iKod = Convert.ToInt32(dr["kod"]);

                // test jestli na tomto SD existují polozky rozpoctu 
                sFiltr = "k_zjist_protokol =" + KodZPNadSD + " and  k_stav_dil=" + iKod;
                // Example filter: with KodZPNadSD 12, building part 345 and budget items hidden,
                // the filter is "k_zjist_protokol =12 and  k_stav_dil=345 and JePolZP =1". When
                // items are shown and FiltCerpKCerpani is set, the last term becomes "patri_ZP =1"
                // instead.
                if (_boolZobrazovatPolozkyRozpoctuVeStromu == false)
                {
                    sFiltr += " and JePolZP =1";
                }
                else if (_hlavni.FiltCerpKCerpani)
                {
                    sFiltr += " and patri_ZP =1";
                }
                // The part is shown only if at least one cached item for this protocol and part
                // passes the filter. A part whose items are all filtered out gets no node at all.
                if (dtCachePolozkyRozpoctu.Select(sFiltr).Length != 0)
                {
                    newUzel = new TreeNode(dr["popis"].ToString());

                    ndNode = new NODEDATA(TYP_UZLU.SD, iKod);
                    ndNode.KodRStrom = Convert.ToInt32(dr["kod_rs"]);
                    ndNode.KodRStromPredchudce = Convert.ToInt32(dr["k_predch_rs"]);
                    newUzel.Tag = ndNode;
                    if (_hlavni.FiltCerpCerpane)
                    {
                        if (testNaCerpanePolozky(newUzel))
                            uzel.Nodes.Add(newUzel);
                        else
                            uzel.Nodes.Remove(newUzel);
                    }
                    else
                        uzel.Nodes.Add(newUzel);
                    PriradIkonu(newUzel, ndNode.TypDatUzlu);

                    // Every shown building part gets a placeholder without a further check,
                    // because the cache test above has already found items for it.
                    newUzel.Nodes.Add(new TreeNode());
                }
           

                // The part is cached whether or not its node was created. A row cached earlier is
                // kept, so the first load of a code wins.
                DataRow drCache = dtCacheStavebniDily.Rows.Find(iKod);
                if (drCache == null)
                {
                    drCache = dtCacheStavebniDily.NewRow();
                    drCache["kod"] = iKod;
                    drCache["znacka"] = modulAspe.GlobalObj.VratJakoTextIDBnull(dr["znacka"]);
                    drCache["nazev"] = modulAspe.GlobalObj.VratJakoTextIDBnull(dr["nazev"]);
                    // je potřeba si pamatovat kód objektu, protože se nepřivádějí do tabulky
                    drCache["k_objekt"] = dr["k_predch_rs"];
                    dtCacheStavebniDily.Rows.Add(drCache);
                }
            }
        }


        /// <summary>
        /// Expands a stage node. It reads the stage's successor rows through VratDSNaslednikuEtHgm,
        /// caches the ones not yet cached, then builds POLOZKA nodes from the cached top-level rows
        /// of that stage.
        /// </summary>
        private void VratPRProExpand(TreeNode uzel)
        {

            TreeNode tnODUZataRSX = uzel;
            NODEDATA nd = (NODEDATA)tnODUZataRSX.Tag;
            NODEDATA ndNode = nd;

            ///Otevřít etapu.

            IEtapa etapa = _var.VratEtapu(ndNode.KodRStrom, ndNode.KodRStromPredchudce);
            // The result of VratEtapu is used without a null check. If ds is null or its first
            // table is empty, drs stays null and no children are added.
            DataSet ds = etapa.VratDSNaslednikuEtHgm();

            DataRow[] drs = null;

            bool bSetrideniPodleCisla = false;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // These columns are added to the returned table only; the rows copied into the
                // item cache take k_stav_dil from the stage code and -1 as k_polozka_parent.
                ds.Tables[0].Columns.Add("k_stav_dil", typeof(int));
                ds.Tables[0].Columns.Add("k_polozka_parent",typeof(int));
                ds.AcceptChanges();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // test zda EtHgm v cache neexistuje
                    DataRow[] drsCache = dtCachePolozkyRozpoctu.Select("kod=" + (int)dr["k_vety"]+" and k_zjist_protokol is null");
                    if (drsCache.Length != 0)
                    { // je v cache, končím
                        continue;
                    }
                    // teď budu přidávat - jedná se dle definice o etapu vyšší nez SD, tzn. že o stavebním dílu nemam informace
                    DataRow drNew = dtCachePolozkyRozpoctu.NewRow();
                    // The new row leaves k_zjist_protokol unset. The "is null" tests in this
                    // method rely on that to tell stage rows apart from protocol rows.
                    drNew["kod"] = (int)dr["k_vety"];
                    drNew["k_strom"] = (int)dr["kod"];
                    drNew["k_strom_predchudce"] = (int)dr["k_predch"];
                    drNew["znacka"] = modulAspe.GlobalObj.VratJakoTextIDBnull(dr["znacka"]);
                    drNew["nazev"] = modulAspe.GlobalObj.VratJakoTextIDBnull(dr["nazev"]);
                    // A varianta that is not a string, such as DBNull, is stored as an empty
                    // string. The label then reads like "101. - name".
                    if (dr["varianta"] is string)
                    {
                        drNew["varianta"] = dr["varianta"].ToString().TrimEnd();
                    }
                    else
                    {
                        drNew["varianta"] = string.Empty;
                    }
                    drNew["por_cislo"] = modulAspe.GlobalObj.VratJakoIntIDBnull(dr["por_cislo"]);
                    // Cached stage rows are stored as top-level rows of the stage, so the Select
                    // below (k_stav_dil = stage code, k_polozka_parent = -1) finds them.
                    drNew["k_stav_dil"] = etapa.KodVety;
                    drNew["k_polozka_parent"] = -1;
                    dtCachePolozkyRozpoctu.Rows.Add(drNew);
                }

                // When the project property typ_setrideni_cerpani converts to true, rows are
                // sorted by por_cislo and labels get a number prefix. Otherwise they are sorted by
                // znacka.
                object oSetrideni = this._var.VratVlastnost("typ_setrideni_cerpani");
                string sOrder = "znacka";
                if (Convert.ToBoolean(oSetrideni))
                {
                    sOrder = "por_cislo";
                    bSetrideniPodleCisla = true;
                }

                // vraceni datarow array ktere odpovidaji predchazejicimu vypoctu
                drs = dtCachePolozkyRozpoctu.Select("k_stav_dil = " + etapa.KodVety +" AND k_polozka_parent = -1 and k_zjist_protokol is null",sOrder);

            }


            if (drs != null)
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    TreeNode newUzel;

                    // Example: znacka "101", varianta "A", nazev "Beton" and por_cislo 3 give
                    // "(3)101.A - Beton" when sorting by number, and "101.A - Beton" otherwise.
                    if (bSetrideniPodleCisla)
                        newUzel = new TreeNode(string.Format("({3}){0}.{1} - {2}", drs[i]["znacka"].ToString().Trim(), drs[i]["varianta"].ToString().TrimEnd(), drs[i]["nazev"].ToString().Trim(), drs[i]["por_cislo"].ToString().Trim()));
                    else
                        newUzel = new TreeNode(string.Format("{0}.{1} - {2}", drs[i]["znacka"].ToString().Trim(), drs[i]["varianta"].ToString().TrimEnd(), drs[i]["nazev"].ToString().Trim()));

                    nd = new NODEDATA(TYP_UZLU.POLOZKA, (int)drs[i]["kod"]);
                    newUzel.Tag = nd;
                    nd.boolNacteno = (etapa != null);    // pokud jde o etapu tak je rovnou nactena
                    nd.boolJeFiktivni = false;
                    nd.KodRStrom = (int)drs[i]["k_strom"];
                    nd.KodRStromPredchudce = (int)drs[i]["k_strom_predchudce"];

                    // Stage items always get the plain colour cPRobyc. None of the protocol-based
                    // colouring in VratDataProExpand applies here.
                    newUzel.ForeColor = cPRobyc;
                    
                    if (_hlavni.FiltCerpCerpane)
                    {
                        if (testNaCerpanePolozky(newUzel))
                            uzel.Nodes.Add(newUzel);
                        else
                            uzel.Nodes.Remove(newUzel);
                    }
                    else
                        uzel.Nodes.Add(newUzel);
                    PriradIkonu(newUzel, nd.TypDatUzlu);

                    if (etapa == null) // pokud už nemam etapu, tak je to SD, tzn. mam přidat uzel
                        newUzel.Nodes.Add(new TreeNode());
                }
            }
                        
        }


        /// <summary>
        /// Rebuilds the children of uzel from dtCachePolozkyRozpoctu. It finds the nearest item, SD
        /// and OBJEKT ancestors, selects the matching cached rows for the protocol code, then
        /// colours, filters and attaches POLOZKA nodes. An SD node left without children is
        /// removed, and ByloMazani reports that to the caller.
        /// </summary>
        private void VratDataProExpand(TreeNode uzel)
        {
            // ByloMazani is reset first, so the caller sees true only when this call removed uzel.
            ByloMazani = false;


            NODEDATA nd1, nd;
            NODEDATA nodeNaZjistProto = null;
            NODEDATA nodeNaEtape = null;
            NODEDATA nodeNaSD = null;
            NODEDATA nodeNaPolozceRozp = null;


            TreeNode tnODUZataRSX = uzel;
            IStavebniDil sd = null;
            IZjistovaciProtokol zp = null;
            IPolozkaRozpoctu pr = null;
            IEtapa etapa = null;
            DataRow[] drs = new DataRow[0];

            // Clearing removes the placeholder and any earlier children, so each expansion
            // rebuilds the list from the cache.
            uzel.Nodes.Clear();
            nd1 = (NODEDATA)uzel.Tag;
            nd1.boolNacteno = true;

            // An SD node with no parent is a harmonogram entry point. Nothing is loaded for it and
            // it is left with no children.
            if (nd1.TypDatUzlu == TYP_UZLU.SD && uzel.Parent == null)
            {
                // to je pro harmonogram - pokud je zapisovan SD skrz ktery se mam dostat do navazujicich dat
                // nepotrebuji je donacitat, uz jsem u nich
            }
            else
            {
                #region vyhledani uzlu pro nalezeni polozek
                // uzly k nalezeni
                // doavej se na nadrizeny dokud je parent not null a najdi
                while (tnODUZataRSX != null)
                {
                    // The walk starts at uzel itself and keeps the nearest ancestor of each kind.
                    // An OBJEKT node supplies the stage, and either item type supplies the budget
                    // item.
                    nd = (NODEDATA)tnODUZataRSX.Tag;

                    // testování, pokud jde o natavebni dil polozkyrozp nebo zjprotoka
                    if (nodeNaZjistProto == null && nd.TypDatUzlu == TYP_UZLU.ZJIST_PROTOKOL)
                        nodeNaZjistProto = nd;

                    if (nodeNaEtape == null && nd.TypDatUzlu == TYP_UZLU.OBJEKT)
                        nodeNaEtape = nd;

                    if (nodeNaSD == null && nd.TypDatUzlu == TYP_UZLU.SD)
                        nodeNaSD = nd;

                    if (nodeNaPolozceRozp == null && (nd.TypDatUzlu == TYP_UZLU.POLOZKA || nd.TypDatUzlu == TYP_UZLU.POLOZKA_ZJIST_PROTOKOL))
                        nodeNaPolozceRozp = nd;

                    tnODUZataRSX = tnODUZataRSX.Parent;
                }
                if (nodeNaZjistProto != null)
                    zp = _ImodulAspe.OtevriZjistovaciProtokol(nodeNaZjistProto.kod);
                if (nodeNaEtape != null)
                    etapa = _var.VratEtapu(nodeNaEtape.KodRStrom, nodeNaEtape.KodRStromPredchudce);
                if (nodeNaSD != null)
                    sd = _var.VratStavebniDil(nodeNaSD.KodRStrom, nodeNaSD.KodRStromPredchudce);
                if (nodeNaPolozceRozp != null)
                    pr = _var.VratPolozkuRozpoctu(nodeNaPolozceRozp.KodRStrom, nodeNaPolozceRozp.KodRStromPredchudce);

                #endregion
                DataRow[] drsPomALL = null;

                #region druhy dotaz do cache - ziskani kodu zjist prot
                int kodNadrazen = int.MaxValue;
                drsPomALL = null;
                // kodNadrazen selects the cache rows of one protocol. It must match the
                // k_zjist_protokol value that PridejPolozkyZPDoCache stored for those rows.
                kodNadrazen = ZjistiKodZjistovakuZUzlu(uzel);
                #endregion

                //SETRIDENI DAT A NACITANI PO ZMENE KODU
                string strOrder = "";
                bool bSetrideniPodleCisla = false;

                object oSetrideni = this._var.VratVlastnost("typ_setrideni_cerpani");
                if (Convert.ToBoolean(oSetrideni))
                {
                    strOrder = "por_cislo";
                    bSetrideniPodleCisla = true;
                }
                else
                    strOrder = "znacka";

                // The nearest item wins over an SD, and an SD wins over a stage. Under an item,
                // its children are listed by k_polozka_parent. Example: item 77 and protocol 12
                // give "k_polozka_parent = 77 and k_zjist_protokol = 12".
                if (pr != null)
                { // jedna se o pojezd s PR nad etapou
                    string sFiltr = string.Format("k_polozka_parent = {0} and k_zjist_protokol = {1}", pr.KodVety,kodNadrazen);
                    if (_boolZobrazovatPolozkyRozpoctuVeStromu == false)
                    {
                        sFiltr += " and JePolZP =1";
                    }
                    else if (_hlavni.FiltCerpKCerpani)
                    {
                        sFiltr += " and patri_ZP =1";
                    }

                    drsPomALL = dtCachePolozkyRozpoctu.Select(sFiltr, strOrder);
                }
                else if (sd != null)
                {
                    // Only top-level rows (k_polozka_parent = -1) of this part are listed. The "or
                    // Podrizena" clauses keep a parent whose subordinate items qualify, so the
                    // path down to a qualifying item stays visible.
                    string sFiltr = string.Format("k_stav_dil = {0}  AND (k_polozka_parent = -1) and k_zjist_protokol= {1}", sd.KodVety,kodNadrazen);
                    if (_boolZobrazovatPolozkyRozpoctuVeStromu == false)
                    {
                        sFiltr += " and ((JePolZP =1) or(PodrizenaCerpana =1))";
                    }
                    else if (_hlavni.FiltCerpKCerpani)
                    {
                        sFiltr += " and ((patri_ZP =1)or(PodrizenaPatri =1) )";
                    }

                    drsPomALL = dtCachePolozkyRozpoctu.Select(sFiltr, strOrder);
                }
                else if (etapa != null)
                {
                    int kodVety = etapa.KodVety;
                    int kodStromu = etapa.KodRStrom;

                    string sFiltr = string.Format("k_stav_dil = {0} AND (k_polozka_parent = -1)  and k_zjist_protokol = {1} ", etapa.KodVety, kodNadrazen);
                    if (_boolZobrazovatPolozkyRozpoctuVeStromu == false)
                    {
                        sFiltr += " and ((JePolZP =1)or(PodrizenaCerpana =1) )";
                    }
                    else if (_hlavni.FiltCerpKCerpani)
                    {
                        sFiltr += " and ((patri_ZP =1) or(PodrizenaPatri =1))";
                    }

                    drsPomALL = dtCachePolozkyRozpoctu.Select(sFiltr, strOrder);
                }

                // drsPomALL is null when no item, SD or stage ancestor was found. Then nothing is
                // added, and an SD node is removed by the check at the end.
                if (drsPomALL != null)
                {

                    #region vraceni treenode ktere v sobe uchovava informace o prave stromu


                    for (int i = 0; i < drsPomALL.Length; i++)
                    {
                        TreeNode newUzel;

                        if (bSetrideniPodleCisla)
                            newUzel = new TreeNode(string.Format("({3}){0}.{1} - {2}", drsPomALL[i]["znacka"].ToString().Trim(), drsPomALL[i]["varianta"].ToString().TrimEnd(), drsPomALL[i]["nazev"].ToString().Trim(), drsPomALL[i]["por_cislo"].ToString().Trim()));
                        else
                            newUzel = new TreeNode(string.Format("{0}.{1} - {2}", drsPomALL[i]["znacka"].ToString().Trim(), drsPomALL[i]["varianta"].ToString().TrimEnd(), drsPomALL[i]["nazev"].ToString().Trim()));

                        nd = new NODEDATA(TYP_UZLU.POLOZKA, (int)drsPomALL[i]["kod"]);
                        newUzel.Tag = nd;
                        // boolNacteno is true only when expanding under a budget item, whatever
                        // the trailing remark says.
                        nd.boolNacteno = (pr != null);    // pokud jde o etapu tak je rovnou nactena
                        nd.boolJeFiktivni = false;
                        nd.KodRStrom = (int)drsPomALL[i]["k_strom"];
                        nd.kod = (int)drsPomALL[i]["kod"]; // pravda, v DataRow taky je klic polozky, ale je potreba testovat i na podrizenou
                        nd.KodRStromPredchudce = (int)drsPomALL[i]["k_strom_predchudce"];
                        // pokud jeste neni nacten detail, nactu ho
                        if (!Convert.ToBoolean(drsPomALL[i]["nactenoDetailne"]))
                        {
                            // The detail is loaded only for rows whose nactenoDetailne flag is
                            // false. PridejPolozkyZPDoCache clears that flag when it refreshes a
                            // row.
                            NactiDetail(newUzel, drsPomALL[i]);      // nacítám normálně detail
                        }


                        /// nastaveni barvy PP
                        if (Convert.ToBoolean(drsPomALL[i]["patri_ZP"]))
                        {
                            // A row that belongs to the protocol and is a protocol item is drawn
                            // in cPRcer. It also turns red and bold when mn_fakturovano_zbyva has
                            // the opposite sign to mnozstvi. Example: mnozstvi 5 with zbyva -2
                            // turns red; 0 with 0 does not.
                            if (Convert.ToBoolean(drsPomALL[i]["JePolZP"]))
                            {  // barevně se vyrazí jestli je to polozka Zjist protokolu nebo původní (dle jePolZP)
                                newUzel.ForeColor = cPRcer;

                                // test na fakturaci -227816 a FZ=0 - červeně a tučně
                                decimal decTemp = -1;
                                if (drsPomALL[i]["mn_fakturovano_zbyva"] is decimal)
                                {
                                    decTemp = (decimal)drsPomALL[i]["mn_fakturovano_zbyva"];
                                    if ((GlobalObj.VratJakoDecimalIDBnull(drsPomALL[i]["mnozstvi"]) >= 0 && decTemp < 0)
                                        || (GlobalObj.VratJakoDecimalIDBnull(drsPomALL[i]["mnozstvi"]) < 0 && decTemp > 0))
                                    {
                                        // barvi cervene a tucne
                                        newUzel.NodeFont = new Font("Times New Roman", 10, FontStyle.Bold);
                                        newUzel.ForeColor = Color.Red;
                                    }
                                    else
                                    {
                                        newUzel.NodeFont = Font;
                                    }
                                }

                                // The node becomes a protocol item, and nd.kod switches to
                                // kod_polozkyZP. The successor lookup further down still uses the
                                // row's own kod.
                                nd.TypDatUzlu = TYP_UZLU.POLOZKA_ZJIST_PROTOKOL;
                                nd.kod = (int)drsPomALL[i]["kod_polozkyZP"];

                                PriradIkonu(newUzel, nd.TypDatUzlu);
                            }
                            else
                            {
                                newUzel.ForeColor = cPRobyc;

                                // test na fakturaci -227816 a FZ=0 - červeně a tučně
                                decimal decTemp = -1;
                                // A row that belongs to the protocol but is an original budget
                                // item uses cPRobyc. The same sign test applies, this time against
                                // mn_fakturovano_akt instead of mnozstvi.
                                if (drsPomALL[i]["mn_fakturovano_zbyva"] is decimal)
                                {
                                    decTemp = (decimal)drsPomALL[i]["mn_fakturovano_zbyva"];
                                    if ((GlobalObj.VratJakoDecimalIDBnull(drsPomALL[i]["mn_fakturovano_akt"]) >= 0 && decTemp < 0)
                                        || (GlobalObj.VratJakoDecimalIDBnull(drsPomALL[i]["mn_fakturovano_akt"]) < 0 && decTemp > 0))
                                    {
                                        // barvi cervene a tucne
                                        newUzel.NodeFont = new Font("Times New Roman", 10, FontStyle.Bold);
                                        newUzel.ForeColor = Color.Red;
                                    }
                                    else
                                    {
                                        newUzel.NodeFont = Font;
                                    }
                                }
                            }
                        }
                        else
                        {
                            newUzel.NodeFont = Font;
                            // Items that do not belong to the protocol are drawn light grey in the
                            // control's normal font.
                            newUzel.ForeColor = Color.FromArgb(195, 195, 195);

                            ((DataRow)drsPomALL[i])["patri_ZP"] = false;
                        }


                        // test, testuju pokud existuje zjistovak a ja chci brat zobrazovat i polozkyrozpoctu, testuju PodrizenaCerpana jinak testuju PZ
                        if (_boolZobrazovatPolozkyRozpoctuVeStromu == false && (((NODEDATA)newUzel.Tag).TypDatUzlu == TYP_UZLU.POLOZKA && Convert.ToBoolean(drsPomALL[i]["PodrizenaCerpana"]) == false))
                        {
                            // je to polozka, ktera neni cerpana ani castecne
                            continue;
                        }

                        // testy reagující na nastavení "filtr cerpano k cerpani", vyhodím vše co z filtru vypadá
                        if (_hlavni.FiltCerpKCerpani == true && Convert.ToBoolean(drsPomALL[i]["PodrizenaPatri"]) == false && ((newUzel.ForeColor != cPRobyc && newUzel.ForeColor != Color.Red) && ((NODEDATA)newUzel.Tag).TypDatUzlu == TYP_UZLU.POLOZKA))
                        {
                            // With FiltCerpKCerpani set, a plain item is dropped when no
                            // subordinate belongs to the protocol and its colour is neither
                            // cPRobyc nor red, which covers the light-grey rows above.
                            continue;
                        }
                        // puvodni test na zmenu barvy
                        if (_hlavni.FiltCerpKCerpani == true && Convert.ToBoolean(drsPomALL[i]["PodrizenaPatri"]) == true && Convert.ToBoolean(drsPomALL[i]["patri_ZP"]) == false)
                        {
                            // patri aktualnimu ZP jen pres podrizene polozky - seda barva
                            newUzel.ForeColor = Color.Gray;
                        }
                        else
                            if (_boolZobrazovatPolozkyRozpoctuVeStromu == false && Convert.ToBoolean(drsPomALL[i]["PodrizenaCerpana"]) == true && Convert.ToBoolean(drsPomALL[i]["JePolZP"]) == false)
                            {
                                // cerpana jen pres podrizene polozky - seda barva
                                newUzel.ForeColor = Color.Gray;

                            } 

                        // Only rows that passed both skip tests reach this point. The test before
                        // this one drops plain items that have no drawn subordinates whenever
                        // budget items are hidden.
                        if (_hlavni.FiltCerpCerpane)
                        {
                            if (testNaCerpanePolozky(newUzel))
                                uzel.Nodes.Add(newUzel);
                            else
                                uzel.Nodes.Remove(newUzel);
                        }
                        else
                            uzel.Nodes.Add(newUzel);
                        PriradIkonu(newUzel, nd.TypDatUzlu);

                        //Test na harmonogramový příznak, potřebný k tvorbě znaku expanzi plus
                        if (Convert.ToBoolean(drsPomALL[i]["existNasledniky"]))
                        {
                            // A placeholder is added only if dsAktZPExpand actually holds a
                            // successor that passes the same filter. That table names its column
                            // patriZP, while the cache names it patri_ZP. Example: "predch_pol=77
                            // and JePolZP =1".
                            string sFiltr="predch_pol=" + drsPomALL[i]["kod"];
                            if (_boolZobrazovatPolozkyRozpoctuVeStromu == false)
                            {
                                sFiltr += " and JePolZP =1";
                            }
                            else if (_hlavni.FiltCerpKCerpani)
                            {
                                sFiltr += " and patriZP =1";
                            }
                            DataRow[] drsNasl = dsAktZPExpand.Tables[0].Select(sFiltr);
                            if (drsNasl.Length != 0)
                                newUzel.Nodes.Add(new TreeNode());
                        }
                    }
                    #endregion


                }


                // An SD node left with no children is taken out of the tree, and ByloMazani is set
                // so the caller knows the node is gone.
                if (uzel.Nodes.Count == 0 && nd1.TypDatUzlu == TYP_UZLU.SD)
                {
                    uzel.Remove();
                    ByloMazani = true;
                }
            }
        }


        // Vložení položek aktualizovaného zjist protokolu do cache
        private void PridejPolozkyZPDoCache(TreeNode uzel)
        {
            // Does nothing when dsAktZPExpand has no rows. Each row is either inserted into the
            // item cache or, when already present, refreshed.
            if (dsAktZPExpand.Tables[0].Rows.Count > 0)
            {
                //#4084
                int kodNadrazen = ZjistiKodZjistovakuZUzlu(uzel);

                foreach (DataRow dr in dsAktZPExpand.Tables[0].Rows)
                {
                    // Rows are keyed by item code together with protocol code, so the same item
                    // can be cached once for each protocol.
                    DataRow[] drs = dtCachePolozkyRozpoctu.Select("kod=" + (int)dr["kod"] + " and k_zjist_protokol=" + kodNadrazen);
                    if (drs.Length != 0)
                    { // uz je nactena v cache, aktualizuje se jen pri zmene zobrazeni
                        // An existing row is refreshed only when BylaZmenaZobrazeniPR is set.
                        // znacka, nazev, varianta and por_cislo are never refreshed.
                        if (BylaZmenaZobrazeniPR)
                        {
                            // The flag is reset before NactiDetail below fills the row again.
                            drs[0]["nactenoDetailne"] = false;
                            drs[0]["kod"] = (int)dr["kod"];
                            drs[0]["k_strom"] = (int)dr["kod_Strom"];// toto se pak na expandu vyhledava - reg #2242
                            drs[0]["k_strom_predchudce"] = (int)dr["k_predch"];
                            drs[0]["JePolZP"] = dr["JePolZP"];
                            drs[0]["patri_ZP"] = dr["patriZP"];
                            drs[0]["PodrizenaPatri"] = dr["PodrizenaPatri"];
                            drs[0]["PodrizenaCerpana"] = dr["PodrizenaCerpana"];
                            drs[0]["kod_polozkyZP"] = dr["k_polZP"];
                            if (_hlavni.Harmonogram)
                            {
                                // k_stav_dil takes OBJKod in harmonogram mode or when
                                // _ZobrazeniBezSD is set, and SDKod otherwise. This is the value
                                // the SD and stage filters match against.
                                drs[0]["k_stav_dil"] = (int)dr["OBJKod"];
                            }
                            else
                            {
                                drs[0]["k_stav_dil"] = _ZobrazeniBezSD == true ? (int)dr["OBJKod"] : (int)dr["SDKod"];
                            }
                            //#4084 - pomocny filtr
                            drs[0]["k_zjist_protokol"] = kodNadrazen;

                            drs[0]["existNasledniky"] = Convert.ToBoolean(dr["existNasledniky"]);
                            // predch_pol becomes k_polozka_parent. Rows where it is -1 are the
                            // top-level rows that the SD and stage filters select.
                            drs[0]["k_polozka_parent"] = dr["predch_pol"];
                            NactiDetail((int)dr["kod"], TYP_UZLU.POLOZKA, drs[0]);
                        }

                    }
                    else
                    { // polozka v cache jeste neni, pridam ji
                        // Source columns are mapped onto cache columns as follows: kod_Strom to
                        // k_strom, patriZP to patri_ZP, and k_polZP to kod_polozkyZP.
                        DataRow drNew = dtCachePolozkyRozpoctu.NewRow();
                        drNew["kod"] = (int)dr["kod"];
                        drNew["k_strom"] = (int)dr["kod_Strom"];
                        drNew["k_strom_predchudce"] = (int)dr["k_predch"];
                        drNew["JePolZP"] = dr["JePolZP"];
                        drNew["patri_ZP"] = dr["patriZP"];
                        drNew["PodrizenaPatri"] = dr["PodrizenaPatri"];
                        drNew["PodrizenaCerpana"] = dr["PodrizenaCerpana"];
                        drNew["kod_polozkyZP"] = dr["k_polZP"];
                        if (_hlavni.Harmonogram)
                        {
                            drNew["k_stav_dil"] = (int)dr["OBJKod"];
                        }
                        else
                        {
                            drNew["k_stav_dil"] = _ZobrazeniBezSD == true ? (int)dr["OBJKod"] : (int)dr["SDKod"];
                        }
                        drNew["znacka"] = modulAspe.GlobalObj.VratJakoTextIDBnull(dr["znacka"]);
                        drNew["nazev"] = modulAspe.GlobalObj.VratJakoTextIDBnull(dr["nazev"]);
                        if (dr["varianta"] is string)
                        {
                            drNew["varianta"] = dr["varianta"].ToString().TrimEnd();
                        }
                        else
                        {
                            drNew["varianta"] = string.Empty;
                        }
                        drNew["por_cislo"] = modulAspe.GlobalObj.VratJakoIntIDBnull(dr["por_cislo"]);
                        drNew["k_zjist_protokol"] = kodNadrazen;
                        drNew["existNasledniky"] = Convert.ToBoolean(dr["existNasledniky"]);
                        drNew["k_polozka_parent"] = dr["predch_pol"];
                        dtCachePolozkyRozpoctu.Rows.Add(drNew);
                        // NactiDetail runs only after the row has been added to
                        // dtCachePolozkyRozpoctu.
                        NactiDetail((int)dr["kod"], TYP_UZLU.POLOZKA, drNew);
                    }
                }
            }
        }
        #endregion
    }
}
