/*
 * Holds the data behind the calculation-formula grid of one object or stage, for the control
 * referenced by hlavni. InitData loads the items of a formula list and the server's formulas and
 * coefficients. It then gets a calculation dataset (_vypocetDataSetKV): built by the server, by
 * the current element, or, for a new element, on the client, depending on the element and the
 * variant's price type. VratDataStromu turns these into the tree dataset shown in the grid and
 * stores the labels of the OC and NC items, which the cursor, highlight and click handlers compare
 * with the grid's first column. OsetritZmenuVzorce writes edited coefficients into both datasets
 * and starts a recalculation, and SaveData queues the differences from the copy taken at load.
 * hlavni must be assigned before InitData, and InitData must run before the other methods, because
 * they all read its datasets.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeClient.SdileneCtrls;
using AspeClient.modulAspe;
using AspeClient.modulAspe.UzitecneTridy.KVSR;

using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeShared;

using System.Collections;

using AspeShared.Vypocet_KVSR.KV;
using AspeClient.modulAspe.UzitecneTridy.Subdodavky;
using AspeClient.modulAspe.UzitecneTridy.DropDownFormInKV;




namespace AspeClient.Rozpocet.ucUdaje.Obj
{
    /// <summary>
    /// Grid data object for formula calculation; nearly every member reads the owning control
    /// hlavni, so that field must be set before any call.
    /// </summary>
    public class objDataKV : IKV_Control_Data, IKVSR_Control_Data, IDalsiFceFlexu
    {
        /// <summary>
        /// Code of the formula list being shown; set by InitData and passed to the server whenever
        /// the calculation set is built or recalculated.
        /// </summary>
        public int _iKod_do_C_KV_SEZNAM;
        /// <summary>
        /// dataset ze serveru s informacemi o pøiøazených vzorcích do KV a o vzorcích, které budou moci být použity v daném KV
        /// </summary>
        private DataSet _datasetVzorceAKoef;
        /// <summary>
        /// slouží pro porovnaní pøi save s aktualnim stavem
        /// </summary>
        private DataSet _OLD_datasetVzorceAKoef;

        /// <summary>
        /// Items of the current list from c_kv_pkv (kod, k_predch, k_typ_pkv, setrid, typ_vypoctu,
        /// poradi_vypoctu), ordered by setrid; each row becomes one tree item and one POL row.
        /// </summary>
        private DataSet _dsKV;

        /// <summary>
        /// Owning control; supplies the current element, the variant's price type, price totals and
        /// the sibling controls that are updated after recalculation.
        /// </summary>
        public ucObjektUdaje hlavni;
        /// <summary>
        /// Kód obchodní cenyn nebo NAvrhové objektu, name nevím to jak nazyva, na poèátku se naète a pak se nemìní
        /// </summary>
        private string znackaOC;
        /// <summary>
        /// Kód Vlastní cenyn nebo NAvrhové objektu, name nevím to jak nazyva, na poèátku se naète a pak se nemìní
        /// </summary>
        private string znackaNC;

        /// <summary>
        /// Calculation dataset with the POL, r_kv_vzorce and r_kv_koef tables; VratDataStromu and
        /// VratAktualniCeny read it, and it is replaced on every InitData and on recalculation
        /// after a coefficient edit.
        /// </summary>
        public VypocetniDataset_KV _vypocetDataSetKV;


        /// <summary>
        /// Set by SaveData when formulas or coefficients changed; the next InitData passes it to
        /// the server builder for target or proposed prices and then clears it, so the
        /// recalculation is requested once.
        /// </summary>
        public bool _boolProvestPriNacteniSavePrepoctu;




        /// <summary>
        /// Set to true only after a coefficient edit under the proposed price type; nothing in this
        /// class clears it.
        /// </summary>
        public bool _boolZmenaKV;

        public objDataKV()
        {
        }

        /// <summary>
        /// Reloads everything for one formula list; boolJeToZakladani is passed to the server with
        /// the formula query.
        /// </summary>
        public void InitData(int iKod_do_C_KV_SEZNAM, int iKodVarianty, int iKodObjektu,
                bool boolJeToZakladani)
        {
            _iKod_do_C_KV_SEZNAM = iKod_do_C_KV_SEZNAM;

            string[] strPoleVlastnosti = new string[] {"kod","k_predch", "k_typ_pkv","setrid"
                                                      , "typ_vypoctu", "poradi_vypoctu"};
            string pozadavky = string.Format("k_kv={0} ORDER by setrid", iKod_do_C_KV_SEZNAM);

            // The three datasets are loaded together, so a non-null _dsKV is taken to mean the two
            // formula datasets exist and must be disposed too.
            if (_dsKV != null)
            {
                _dsKV.Dispose();

                _datasetVzorceAKoef.Dispose();
                _OLD_datasetVzorceAKoef.Dispose();
            }
            _dsKV = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_pkv", strPoleVlastnosti, pozadavky);

            // Result-tree codes of the stage and its predecessor: from the edited stage, or, when
            // creating, from the previously selected node; they go to the server query and, for a
            // new element, pick where the coefficient walk starts.
            object kod_rstrom = null;
            object kod_predchudce_rstrom = null;
            if (!hlavni.isNew())
            {
                IEtapa v = hlavni.Aktualni_IPrvek as IEtapa;
                kod_predchudce_rstrom = v.KodPredchudceRStrom;
                kod_rstrom = v.KodRStrom;
            }
            else
            {
                kod_predchudce_rstrom = hlavni.uzelPredchVybrane.KodPredchudceRStrom;
                kod_rstrom = hlavni.uzelPredchVybrane.KodRStrom;
            }
            //uklid nový
            if (hlavni._dsAllKoef_Puvodni != null)
            {
                hlavni._dsAllKoef_Puvodni.Dispose();
                hlavni._dsAllKoef_Puvodni = null;
                hlavni._dsAllKoef_Save.Dispose();
                hlavni._dsAllKoef_Save = null;
            }
            _datasetVzorceAKoef = GlobalObj.modulAspeI.VratVzorceAKoefProVariantu3(iKod_do_C_KV_SEZNAM
                , iKodVarianty, iKodObjektu, null, null, kod_rstrom, kod_predchudce_rstrom, boolJeToZakladani);

            // Baseline copy, taken before any edit, that SaveData compares against to find new,
            // changed and deleted rows.
            _OLD_datasetVzorceAKoef = _datasetVzorceAKoef.Copy();
            if (_vypocetDataSetKV != null)
                _vypocetDataSetKV.Dispose();

            if (!hlavni.isNew())
            {
                IEtapa objekt_r = (hlavni.Aktualni_IPrvek as IEtapa);

                // Target price: the server builds the formula and summary sets and intermediate
                // sums. Promotional price: the element builds both. Proposed price: the server
                // builds the formula set only. Any other type: the element builds it and control
                // reaches the subcontract step at the end, which the returning branches skip.
                if (hlavni._typCenyVar == TypCeny_Varianta.AkcniCena || hlavni._typCenyVar == TypCeny_Varianta.TargetCena)
                {
                    if (hlavni._typCenyVar == TypCeny_Varianta.TargetCena)
                    {
                        hlavni._dsMeziSoucty = GlobalObj.modulAspeI.KVSR_VytvorVypocetniDataset(out _vypocetDataSetKV
                        , out hlavni.ucSouhrnRozp1.AllDataSR._vypocetDataSetSR
                        , _iKod_do_C_KV_SEZNAM
                        , hlavni.ucSouhrnRozp1._iKod_do_C_SR_SEZNAM
                        , iKodVarianty
                        , hlavni.Aktualni_IPrvek, _boolProvestPriNacteniSavePrepoctu, true);

                        // The recalculation request has been handed over, so it is cleared to
                        // avoid repeating it on the next load.
                        _boolProvestPriNacteniSavePrepoctu = false;
                        //uklid nový
                        hlavni._dsAllKoef_Puvodni = GlobalObj.modulAspeI.KV_NactiVsechnyKoeficienty(_vypocetDataSetKV, iKodVarianty);
                        // The save snapshot starts equal to the original, so later differences
                        // between the two are the user's edits.
                        hlavni._dsAllKoef_Save = hlavni._dsAllKoef_Puvodni.Copy();
                        return;
                    }
                    else
                    {
                        (objekt_r as IDatasety_KVSR).KVSR_VytvorVypocetniDataset(out _vypocetDataSetKV
                         , out hlavni.ucSouhrnRozp1.AllDataSR._vypocetDataSetSR
                         , _iKod_do_C_KV_SEZNAM
                         , hlavni.ucSouhrnRozp1._iKod_do_C_SR_SEZNAM, iKodVarianty
                         );
                        _boolProvestPriNacteniSavePrepoctu = false;
                        //uklid nový
                        hlavni._dsAllKoef_Puvodni = GlobalObj.modulAspeI.KV_NactiVsechnyKoeficienty(_vypocetDataSetKV, iKodVarianty);
                        hlavni._dsAllKoef_Save = hlavni._dsAllKoef_Puvodni.Copy();
                        return;
                    }
                }
                else
                {
                    if (hlavni._typCenyVar == TypCeny_Varianta.NavrhovaCena)
                    {
                        hlavni._dsMeziSoucty = GlobalObj.modulAspeI.KV_VytvorVypocetniDataset(out _vypocetDataSetKV
                          , _iKod_do_C_KV_SEZNAM
                          , iKodVarianty
                          , hlavni.Aktualni_IPrvek, _boolProvestPriNacteniSavePrepoctu, true);
                        _boolProvestPriNacteniSavePrepoctu = false;
                        //uklid nový
                        hlavni._dsAllKoef_Puvodni = GlobalObj.modulAspeI.KV_NactiVsechnyKoeficienty(_vypocetDataSetKV, iKodVarianty);
                        hlavni._dsAllKoef_Save = hlavni._dsAllKoef_Puvodni.Copy();
                        return;
                    }
                    else
                    {
                        (objekt_r as IDatasety_KVSR).KV_VytvorVypocetniDataset(out _vypocetDataSetKV
                            , _iKod_do_C_KV_SEZNAM, iKodVarianty);
                    }
                }
            }
            else
            {
                // New element: no stored calculation exists, so the set is built here from the
                // loaded items, with every price starting at zero.
                _vypocetDataSetKV = new VypocetniDataset_KV();
                DataRow dr = null;
                DataRow[] drs = null;
                string[] strPoleVlastnostKV = new string[] { "znacka", "typ_pkv" };
                DataRow drKV = null;

                // Each item gets one POL row; k_vzorec is taken from the first formula row whose
                // k_pkv matches the item, and items without a formula leave it unset.
                foreach (DataRow row in _dsKV.Tables[0].Rows)
                {
                    dr = _vypocetDataSetKV.POL.NewPOLRow();
                    dr["kod"] = (int)row["kod"];
                    dr["k_predch"] = row["k_predch"];
                    dr["typ_vypoctu"] = Convert.ToInt32(row["typ_vypoctu"]);

                    drs = _datasetVzorceAKoef.Tables["r_kv_vzorce"].Select(string.Format("k_pkv = {0}", (int)row["kod"]));
                    if (drs != null && drs.Length > 0)
                        dr["k_vzorec"] = (int)drs[0]["kod"];
                    dr["poradi_vypoctu"] = Convert.ToInt32(row["poradi_vypoctu"]);
                    dr["CENA"] = 0m;

                    // Mark and type come from the item type in c_kv_typy, fetched with one server
                    // call per item.
                    drKV = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", (int)row["k_typ_pkv"], strPoleVlastnostKV).Tables[0].Rows[0];
                    dr["znacka"] = (string)drKV["znacka"];
                    dr["typ_pkv"] = Convert.ToInt32(drKV["typ_pkv"]);
                    dr["k_typ_pkv"] = (int)row["k_typ_pkv"];
                    _vypocetDataSetKV.Tables["POL"].Rows.Add(dr);
                }

                foreach (DataRow row in _datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows)
                {
                    dr = _vypocetDataSetKV.r_kv_vzorce.Newr_kv_vzorceRow();
                    dr["kod"] = (int)row["kod"];
                    dr["vzorec"] = (string)row["vzorec"];
                    _vypocetDataSetKV.Tables["r_kv_vzorce"].Rows.Add(dr);
                }

                IPrvek prvek;

                //APPB-1758
                if (hlavni.isNew())
                {
                    if ((int)kod_rstrom != hlavni.AktVarianta.KodRStrom)
                    {
                        prvek = hlavni.AktVarianta.VratEtapu((int)kod_rstrom, (int)kod_predchudce_rstrom);
                    }
                    else
                    {
                        prvek = hlavni.AktVarianta;
                    }
                }
                else
                {
                    prvek = hlavni.Aktualni_IPrvek;
                }

                // Walks from the start element up through its parents to the variant. Because a
                // coefficient is skipped once one with the same formula and trimmed mark exists,
                // the nearest level wins. Example: mark A of formula 5 is 1.1 at stage 12 and 1.0
                // at the variant; starting at stage 12, 1.1 is added first and the variant row is
                // skipped.
                while (prvek != null)
                {
                    foreach (DataRow row in _datasetVzorceAKoef.Tables["r_kv_koef"].Rows)
                    {
                        if (prvek.TypPrvku == TYP_UZLU.ETAPA)
                        {
                            // At a stage, only rows stored for that stage's KodVety are
                            // considered.
                            if (row["k_etapa"] != DBNull.Value && (int)row["k_etapa"] == (prvek as IEtapa).KodVety)
                                if (_vypocetDataSetKV.r_kv_koef.Select(string.Format("k_vzorec = {0} AND TRIM(znacka) = '{1}'", ((int)row["k_vzorec"]).ToString(), ((string)row["znacka"]).Trim())).Length == 0)
                                {
                                    dr = _vypocetDataSetKV.r_kv_koef.Newr_kv_koefRow();
                                    dr["k_vzorec"] = (int)row["k_vzorec"];
                                    dr["koef"] = (decimal)row["koef"];
                                    dr["znacka"] = (string)row["znacka"];
                                    _vypocetDataSetKV.r_kv_koef.Rows.Add(dr);
                                }
                        }
                        else
                        {
                            // At the variant level only rows without a stage are taken, and only
                            // when no coefficient with the same formula and trimmed mark is already
                            // in the calculation set, so a stage value on the path wins.
                            if (row["k_etapa"] == DBNull.Value)
                            {
                                if (_vypocetDataSetKV.r_kv_koef.Select(string.Format("k_vzorec = {0} AND TRIM(znacka) = '{1}'", ((int)row["k_vzorec"]).ToString(), ((string)row["znacka"]).Trim())).Length == 0)
                                {
                                    dr = _vypocetDataSetKV.r_kv_koef.Newr_kv_koefRow();
                                    dr["k_vzorec"] = (int)row["k_vzorec"];
                                    dr["koef"] = (decimal)row["koef"];
                                    dr["znacka"] = (string)row["znacka"];
                                    _vypocetDataSetKV.r_kv_koef.Rows.Add(dr);
                                }
                            }
                        }
                    }
                    // The walk ends at the variant, or earlier if a parent is null.
                    if (prvek.TypPrvku == TYP_UZLU.VARIANTA)
                        break;
                    prvek = prvek.Parent;
                }
            }

            ((AspeClient.modulAspe.UzitecneTridy.Subdodavky.Subdodavky)hlavni.ucDodavatele1.udajeZakazka_Subdodavky1).DoplnAktSubdodavkyDoVypocetnihoDatasetu(_vypocetDataSetKV);
        }

        /// <summary>
        /// Has no body, so the calls made after recalculation change nothing here.
        /// </summary>
        public void UpdateVysledekVypoctuDoTabulkyHodnot()
        {
        }

        /// <summary>
        /// Builds the tree, formula and coefficient tables for the grid and sets the OC and NC
        /// labels as a side effect; it must run before the cursor, highlight and click handlers,
        /// which compare against those labels.
        /// </summary>
        public KVSR_Dataset VratDataStromu()
        {
            KVSR_Dataset returnDataSet = new KVSR_Dataset();

            string[] strPoleVlastnostKV = new string[] { "znacka", "nazev", "k_ikona", "typ_pkv" };

            DataRow drKV = null;
            DataRow[] drs = null;
            // Labels are reset first, so a list without an OC or NC item leaves them empty.
            znackaNC = "";
            znackaOC = "";
            foreach (DataRow row in _dsKV.Tables[0].Rows)
            {

                drKV = AspeClient.modulAspe.GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", (int)row["k_typ_pkv"], strPoleVlastnostKV).Tables[0].Rows[0];

                DataRow dr = null;
                dr = returnDataSet.PolozkyStromu.NewRow();
                dr["kod"] = (int)row["kod"];
                dr["k_predch"] = row["k_predch"];
                dr["znacka"] = (string)drKV["znacka"];
                dr["popis"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(drKV["nazev"]);
                dr["infocislo"] = Convert.ToInt32(row["poradi_vypoctu"]);
                dr["k_ikona"] = (int)drKV["k_ikona"];
                returnDataSet.PolozkyStromu.Rows.Add(dr);
                // The label is the trimmed mark in brackets, a dash and the trimmed name, e.g.
                // mark "X " and name "Y" give "[X] - Y"; the grid's column 0 must show exactly
                // this text for the handlers to match.
                if (Convert.ToInt32(drKV["typ_pkv"]) == (int)TypPKV_C_KV_TYPY.Oc)
                {
                    znackaOC = "[" + dr["znacka"].ToString().Trim() + "] - " + dr["popis"].ToString().Trim();
                }
                else
                {
                    if (Convert.ToInt32(drKV["typ_pkv"]) == (int)TypPKV_C_KV_TYPY.Nc)
                    {
                        znackaNC = "[" + dr["znacka"].ToString().Trim() + "] - " + dr["popis"].ToString().Trim();
                    }
                }

                // As in InitData, the item is linked to the first formula row whose k_pkv matches.
                drs = _datasetVzorceAKoef.Tables["r_kv_vzorce"].Select(string.Format("k_pkv = {0}", (int)row["kod"]));
                if (drs != null && drs.Length > 0)
                    dr["k_vzorec"] = ((int)drs[0]["kod"]);


            }

            // Formulas come from the server dataset, but coefficients come from the calculation
            // set, i.e. the values merged along the element path.
            foreach (DataRow row in _datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows)
            {
                returnDataSet.Vzorce.AddVzorceRow((int)row["kod"], ((string)row["vzorec"]));
            }

            foreach (DataRow row in _vypocetDataSetKV.r_kv_koef.Rows)
            {
                DataRow dr = null;
                dr = returnDataSet.Koeficienty.NewRow();
                dr["k_vzorec"] = (int)row["k_vzorec"];
                dr["koef"] = (decimal)row["koef"];
                dr["znacka"] = (string)row["znacka"];
                returnDataSet.Koeficienty.Rows.Add(dr);
            }

            return returnDataSet;
        }

        /// <summary>
        /// Metoda pro reagování na zmìnu Vzorce provedenou uživatelem
        /// </summary>
        public void OsetritZmenuVzorce(int iKodVzorce, string novyVzorec,
                                            Hashtable tableKoef)
        {
            DataRow[] drs = _datasetVzorceAKoef.Tables["r_kv_vzorce"].Select(string.Format("kod = {0}", iKodVzorce.ToString()));
            if (drs == null || drs.Length == 0)
                return;


            DataRow[] drsCopy = null;
            string klic;
            DataRow drCopy;
            IDictionaryEnumerator myEnumerator = tableKoef.GetEnumerator();
            while (myEnumerator.MoveNext())
            {
                klic = ((string)myEnumerator.Key).Trim();
                string sFilter = string.Format("k_vzorec = {0} AND TRIM(ZNACKA)='{1}'", iKodVzorce, klic.Trim());
                drsCopy = _vypocetDataSetKV.r_kv_koef.Select(sFilter);
                drCopy = drsCopy[0];
                if ((decimal)drCopy["koef"] != (decimal)myEnumerator.Value)
                {
                    drCopy["koef"] = (decimal)myEnumerator.Value;
                    // Only the row bound to this object's stage is touched, so values inherited
                    // from a parent stage or the variant stay unchanged on the server.
                    sFilter = string.Format("k_vzorec = {0} AND TRIM(ZNACKA)='{1}' AND k_etapa = {2}", iKodVzorce, klic.Trim(), (int)hlavni._KodObjektu);
                    drsCopy = _datasetVzorceAKoef.Tables["r_kv_koef"].Select(sFilter);
                    if (drsCopy.Length == 0)
                    {
                        drCopy = _datasetVzorceAKoef.Tables["r_kv_koef"].NewRow();
                        drCopy["k_vzorec"] = iKodVzorce;
                        drCopy["koef"] = (decimal)myEnumerator.Value;
                        drCopy["znacka"] = klic;
                        drCopy["k_etapa"] = (int)hlavni._KodObjektu;
                        _datasetVzorceAKoef.Tables["r_kv_koef"].Rows.Add(drCopy);
                    }
                    else
                        drsCopy[0]["koef"] = (decimal)myEnumerator.Value;
                }
            }
            // Changes are accepted at once, so the edits are not visible through row states;
            // SaveData finds them by comparing with _OLD_datasetVzorceAKoef.
            _datasetVzorceAKoef.Tables["r_kv_koef"].AcceptChanges();
            _vypocetDataSetKV.r_kv_koef.AcceptChanges();
            if (hlavni._typCenyVar == TypCeny_Varianta.TargetCena ||
                hlavni._typCenyVar == TypCeny_Varianta.AkcniCena)
                hlavni.AktivujJeZmena(true);

            // Target and promotional prices are recalculated through hlavni. Proposed prices zero
            // every POL price and let the server recompute both the formula and summary sets from
            // the edited coefficients, replacing _vypocetDataSetKV.
            if (hlavni._typCenyVar == TypCeny_Varianta.TargetCena || hlavni._typCenyVar == TypCeny_Varianta.AkcniCena)
            {
                hlavni.NastavCeny();
                hlavni.OsetriZmenuHodnotySR2();
                UpdateVysledekVypoctuDoTabulkyHodnot();

            }
            else if (hlavni._typCenyVar == TypCeny_Varianta.NavrhovaCena)
            {
                hlavni.AktivujJeZmena(true);
                _boolZmenaKV = true;

                foreach (DataRow item in _vypocetDataSetKV.Tables["POL"].Rows)
                {
                    item["cena"] = 0;
                }


                hlavni._dsMeziSoucty = GlobalObj.modulAspeI.KVSR_PREPOCET_kalkulovane_ceny_PO_Zmene_koeficienta(
                    out _vypocetDataSetKV, _vypocetDataSetKV, out hlavni.ucSouhrnRozp1.AllDataSR._vypocetDataSetSR,
                    hlavni.ucSouhrnRozp1.AllDataSR._vypocetDataSetSR, _iKod_do_C_KV_SEZNAM
                    , hlavni.ucSouhrnRozp1._iKod_do_C_SR_SEZNAM, hlavni.ucKalkVzorec1._iKodVarianty, hlavni.Aktualni_IPrvek
                    , -2);

                hlavni.OsetriZmenuHodnotySR2();

                UpdateVysledekVypoctuDoTabulkyHodnot();

            }
        }

        /// <summary>
        /// Metoda existuje pouze v informativním smyslu
        /// </summary>
        public bool JePovolenaEditace(int iKodRadku, int iIndexSloupce)
        {
            DataRow[] drs = null;
            if (iIndexSloupce == 2)
            {
                drs = _dsKV.Tables["c_kv_pkv"].Select(string.Format("kod = {0}", iKodRadku));
                if (drs.Length > 0)
                {
                    if (Convert.ToInt32(drs[0]["typ_vypoctu"]) == (int)TypVypoctuKV.Vzorec)
                        return true;
                }
            }
            else
                return false;

            return false;
        }

        /// <summary>
        /// Metoda pro ukládání dat dodaných od tøídy zdìdící od ucObjekt
        /// </summary>
        public DataSet SaveData()
        {
            return null;
        }

        /// <summary>
        /// Queues formula and coefficient changes into MultiSejvik, but only when the load baseline
        /// had at least one formula row. Any new, changed or deleted row in either table sets
        /// _boolProvestPriNacteniSavePrepoctu for the next load. If an exception escapes, the
        /// finally block clears everything queued in MultiSejvik before the exception continues.
        /// </summary>
        public void SaveData(CSaveMultiPriprava MultiSejvik)
        {
            bool _boolOK = false;
            try
            {
                //Save vzorcù a koeficientù
                if (_OLD_datasetVzorceAKoef != null)
                    if (_OLD_datasetVzorceAKoef.Tables["r_kv_vzorce"] != null)
                        if (_OLD_datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows.Count > 0)
                        {

                            CPrvekSaveMultiPriprava prvek;
                            prvek = MultiSejvik.NovyPrvek("r_kv_vzorce");

                            prvek.PridatTabulkuPorovnanim(_OLD_datasetVzorceAKoef.Tables["r_kv_vzorce"], _datasetVzorceAKoef.Tables["r_kv_vzorce"]);
                            // Coefficient rows refer to their formula through k_vzorec, and this
                            // link is registered with the saver.
                            prvek.PridejVazbuNaJinyPrvek("r_kv_koef", "k_vzorec");

                            if ((prvek._tabulkaChange != null && prvek._tabulkaChange.Rows.Count > 0) || (prvek._tabulkaDelete != null && prvek._tabulkaDelete.Rows.Count > 0) || (prvek._tabulkaNew != null && prvek._tabulkaNew.Rows.Count > 0))
                                _boolProvestPriNacteniSavePrepoctu = true;

                            prvek = MultiSejvik.NovyPrvek("r_kv_koef");
                            DataRow dr;
                            // Coefficients with a null or blank mark are removed before the
                            // comparison, so they never reach the save.
                            for (int x = 0; x < _datasetVzorceAKoef.Tables["r_kv_koef"].Rows.Count; x++)
                            {
                                dr = null;
                                dr = _datasetVzorceAKoef.Tables["r_kv_koef"].Rows[x];
                                string znacka;
                                if (dr["znacka"] == System.DBNull.Value)
                                    znacka = "";
                                else
                                    znacka = ((string)dr["znacka"]).Trim();
                                if (znacka == "")
                                {
                                    dr.Delete();
                                }
                            }

                            _datasetVzorceAKoef.Tables["r_kv_koef"].AcceptChanges();

                            prvek.PridatTabulkuPorovnanim(_OLD_datasetVzorceAKoef.Tables["r_kv_koef"], _datasetVzorceAKoef.Tables["r_kv_koef"]);

                            if ((prvek._tabulkaChange != null && prvek._tabulkaChange.Rows.Count > 0) || (prvek._tabulkaDelete != null && prvek._tabulkaDelete.Rows.Count > 0) || (prvek._tabulkaNew != null && prvek._tabulkaNew.Rows.Count > 0))
                                _boolProvestPriNacteniSavePrepoctu = true;
                        }
                _boolOK = true;
            }
            finally
            {
                if (!_boolOK)
                {
                    MultiSejvik.RemoveAllData();
                }
            }
        }

        /// <summary>
        /// Metoda slouží pro inicializaci v pøípadì, že už je u konkretního Flexu otevøin DropDownForm
        /// </summary>
        public void InicializujDropDownForm(int iKodRadku, int iIndexSloupce, DropDownFormInKV dropik, int iKodVzorce)
        {
        }


        /// <summary>
        /// Returns the code and price of every POL row of the calculation set.
        /// </summary>
        public KV_Dataset VratAktualniCeny()
        {
            KV_Dataset returnDS = new KV_Dataset();

            DataRow dr = null;
            foreach (DataRow row in _vypocetDataSetKV.Tables["POL"].Rows)
            {
                dr = returnDS.CENY.NewRow();
                dr["kod"] = (int)row["kod"];
                dr["CENA"] = (decimal)row["CENA"];
                returnDS.CENY.Rows.Add(dr);
            }

            return returnDS;
        }

        public void OsetritZmenuCeny(int kodRadku, decimal NovaCena)
        {

        }


        /// <summary>
        /// Returns the Struktura table only when the builder of the current calculation set added
        /// one; otherwise it returns null, as it does before InitData.
        /// </summary>
        public DataTable VratStrukturuObjektu()
        {
            if (_vypocetDataSetKV != null)
            {
                if (_vypocetDataSetKV.Tables.Contains("Struktura"))
                    return _vypocetDataSetKV.Tables["Struktura"];
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Only column 4 of the OC or NC row can react, and only when the price on hlavni differs
        /// from the formula price as text from FormatujCisloNaText with two decimals, so values
        /// that format alike count as equal. Then the hand cursor is returned and TextBalon holds
        /// both prices; otherwise null and empty text.
        /// </summary>
        public Cursor VybratCursorNadCellem(int row, int col, out string TextBalon)
        {
            bool boolMaHandCursor = false;
            TextBalon = "";
            if (col == 4)
            {
                // Column 0 is compared with the label stored by VratDataStromu; the NC test runs
                // only when the row is not the OC row.
                if (((C1.Win.C1FlexGrid.C1FlexGridBase)hlavni.ucKalkVzorec1.kV_Control1.FlexGrid1).GetData(row, 0).ToString().Trim() == znackaOC) //znacka OC
                {
                    if (GlobalObj.FormatujCisloNaText(hlavni._decOC, 2, true) != GlobalObj.FormatujCisloNaText(hlavni._decOC_KV, 2, true))//znaccka_OC
                    {
                        TextBalon = string.Format(StringResource.GetString("strDifferentPrices_CrazySentences"), GlobalObj.FormatujCisloNaText(hlavni._decOC, 2, true), GlobalObj.FormatujCisloNaText(hlavni._decOC_KV, 2, true));
                        boolMaHandCursor = true;
                    }
                }
                else
                {
                    if (((C1.Win.C1FlexGrid.C1FlexGridBase)hlavni.ucKalkVzorec1.kV_Control1.FlexGrid1).GetData(row, 0).ToString().Trim() == znackaNC) //znacka NC
                    {
                        if (GlobalObj.FormatujCisloNaText(hlavni._decNC, 2, true) != GlobalObj.FormatujCisloNaText(hlavni._decNC_KV, 2, true))
                        {
                            TextBalon = string.Format(StringResource.GetString("strDifferentPrices_CrazySentences2"), GlobalObj.FormatujCisloNaText(hlavni._decNC, 2, true), GlobalObj.FormatujCisloNaText(hlavni._decNC_KV, 2, true));
                            boolMaHandCursor = true;
                        }
                    }
                }
                if (boolMaHandCursor)
                {
                    return Cursors.Hand;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same condition as VybratCursorNadCellem and returns true for cells to
        /// highlight; these two methods and ProvedAkciProStiskMouse must be kept in step.
        /// </summary>
        public bool ZvyraznitCell(int row, int col)
        {
            if (col == 4)
            {
                bool boolZobrazitJakoBalon = false;
                if (((C1.Win.C1FlexGrid.C1FlexGridBase)hlavni.ucKalkVzorec1.kV_Control1.FlexGrid1).GetData(row, 0).ToString().Trim() == znackaOC) //znacka OC
                {
                    if (GlobalObj.FormatujCisloNaText(hlavni._decOC, 2, true) != GlobalObj.FormatujCisloNaText(hlavni._decOC_KV, 2, true))//znaccka_OC
                    {
                        boolZobrazitJakoBalon = true;
                    }
                }
                else
                {
                    if (((C1.Win.C1FlexGrid.C1FlexGridBase)hlavni.ucKalkVzorec1.kV_Control1.FlexGrid1).GetData(row, 0).ToString().Trim() == znackaNC) //znacka NC
                    {
                        if (GlobalObj.FormatujCisloNaText(hlavni._decNC, 2, true) != GlobalObj.FormatujCisloNaText(hlavni._decNC_KV, 2, true))
                        {
                            boolZobrazitJakoBalon = true;
                        }
                    }
                }
                if (boolZobrazitJakoBalon)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// On a click in a highlighted cell, opens the context menu from hlavni below the cell's
        /// bottom-left corner, converted to screen coordinates; clicks elsewhere, or a null menu,
        /// do nothing.
        /// </summary>
        public void ProvedAkciProStiskMouse(int row, int col)
        {
            bool mohToBudesBalon = false;
            if (col == 4)
            {
                if (((C1.Win.C1FlexGrid.C1FlexGridBase)hlavni.ucKalkVzorec1.kV_Control1.FlexGrid1).GetData(row, 0).ToString().Trim() == znackaOC) //znacka OC
                {
                    if (GlobalObj.FormatujCisloNaText(hlavni._decOC, 2, true) != GlobalObj.FormatujCisloNaText(hlavni._decOC_KV, 2, true))//znaccka_OC
                    {
                        mohToBudesBalon = true;
                    }
                }
                else
                {
                    if (((C1.Win.C1FlexGrid.C1FlexGridBase)hlavni.ucKalkVzorec1.kV_Control1.FlexGrid1).GetData(row, 0).ToString().Trim() == znackaNC) //znacka NC
                    {
                        if (GlobalObj.FormatujCisloNaText(hlavni._decNC, 2, true) != GlobalObj.FormatujCisloNaText(hlavni._decNC_KV, 2, true))
                        {
                            mohToBudesBalon = true;
                        }
                    }
                }
                if (!mohToBudesBalon)
                    return;
            }
            if (mohToBudesBalon)
            {
                Crownwood.Magic.Menus.PopupMenu menu = hlavni.GenerujContextMenuNapravnaAkce();
                if (menu != null)
                {
                    Rectangle rct = ((C1.Win.C1FlexGrid.C1FlexGridBase)hlavni.ucKalkVzorec1.kV_Control1.FlexGrid1).GetCellRect(row, col, false);
                    menu.TrackPopup(hlavni.ucKalkVzorec1.kV_Control1.FlexGrid1.PointToScreen(new Point(rct.Left, rct.Bottom)));
                }
            }
        }

    }
}
