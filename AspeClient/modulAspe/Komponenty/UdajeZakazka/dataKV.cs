/*
 * Supplies the data side of a KV grid and tree for one order variant. InitData must run first,
 * with hlavni already set: it reads the c_kv_pkv items of a KV list and a working copy of the
 * r_kv_vzorce and r_kv_koef tables, keeps an untouched snapshot of them, and builds
 * _vypocetDataSetKV either through a GlobalObj.modulAspeI call or locally from those rows. Formula
 * edits are written both to the working copy and to _vypocetDataSetKV, after which the variant is
 * flagged as changed and prices and the test button are refreshed. SaveData compares the working
 * copy with the snapshot to queue r_kv_vzorce and r_kv_koef elements into a multi-save batch. The
 * IDalsiFceFlexu members mark and act on the grid rows whose znacka matches the OC or NC tags that
 * VratDataStromu sets.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.modulAspe.UzitecneTridy.KVSR;
using AspeClient.SdileneCtrls;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeShared;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.KV;
using Crownwood.Magic.Menus;
using AspeClient.modulAspe.UzitecneTridy.DropDownFormInKV;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    /// <summary>
    /// Implements the KV and KVSR control data interfaces and the extra grid hooks, so every member
    /// reads or writes state on hlavni and must not be used before hlavni is assigned.
    /// </summary>
    public class dataKV : IKV_Control_Data, IKVSR_Control_Data, IDalsiFceFlexu
    {
        /// <summary>
        /// Key of the KV list, used in the k_kv filter when the items are read and when the
        /// formulas and coefficients are loaded.
        /// </summary>
        public int _iKod_do_C_KV_SEZNAM;
        /// <summary>
        /// Working copy holding the r_kv_vzorce and r_kv_koef tables; OsetritZmenuVzorce edits it
        /// and SaveData compares it against the snapshot below.
        /// </summary>
        private DataSet _datasetVzorceAKoef;
        /// <summary>
        /// Snapshot copied right after loading; SaveData uses it as the "before" side of every
        /// comparison.
        /// </summary>
        private DataSet _OLD_datasetVzorceAKoef;
        /// <summary>
        /// Items of the KV list (kod, k_predch, k_typ_pkv, setrid, typ_vypoctu, poradi_vypoctu)
        /// ordered by setrid; these rows are the source of both POL rows and tree nodes.
        /// </summary>
        private DataSet _dsKV;
        public AspeClient.modulAspe.UdajeZakazka hlavni;
        /// <summary>
        /// Calculation dataset with POL, r_kv_vzorce and r_kv_koef tables; replaced on every
        /// InitData.
        /// </summary>
        public VypocetniDataset_KV _vypocetDataSetKV;

        /// <summary>
        /// Chooses which prompt SaveData shows when coefficients changed; SaveData resets it after
        /// the prompt step.
        /// </summary>
        public bool bylaZmenaCeny;

        /// <summary>
        /// Formatted as "[znacka] - popis" by VratDataStromu and compared with grid column 0 by the
        /// grid hooks; both stay empty until VratDataStromu runs.
        /// </summary>
        public string znackaOC = "";
        public string znackaNC = "";

        public dataKV()
        {
        }

        /// <summary>
        /// Reloads all data for a KV list and variant. The server-built path returns early and so
        /// skips the subdodavky fill at the end; only the local build reaches it.
        /// </summary>
        public void InitData(int iKod_do_C_KV_SEZNAM, int iKodVarianty, bool boolJeToZakladani)
        {
            _iKod_do_C_KV_SEZNAM = iKod_do_C_KV_SEZNAM;

            #region ZJISTENI_PREDCHUDCU

            // Columns of c_kv_pkv that the POL rows and tree nodes are built from.
            string[] asPole = {"kod", "k_predch", "k_typ_pkv", "setrid", "typ_vypoctu", "poradi_vypoctu"};

            string sUslovne = string.Format("k_kv={0} ORDER by setrid", _iKod_do_C_KV_SEZNAM);

            // Only the _dsKV null check guards the three disposals, so the code relies on all
            // three datasets having been created together by an earlier InitData.
            if (_dsKV != null)
            {
                _dsKV.Dispose();
                _datasetVzorceAKoef.Dispose();
                _OLD_datasetVzorceAKoef.Dispose();
            }

            // Fresh item list for the new KV key, replacing the one disposed above.
            _dsKV = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_pkv", asPole, sUslovne);

            #endregion

            // Clears the coefficient datasets held on hlavni; only the server-built branches below
            // fill them again, so after a local build they stay null.
            if (hlavni._dsAllKoef_Puvodni != null)
            {
                hlavni._dsAllKoef_Puvodni.Dispose();
                hlavni._dsAllKoef_Puvodni = null;

                hlavni._dsAllKoef_Save.Dispose();
                hlavni._dsAllKoef_Save = null;
            }

            _datasetVzorceAKoef = GlobalObj.modulAspeI.VratVzorceAKoefProVariantu3(_iKod_do_C_KV_SEZNAM, iKodVarianty,
                                                                                   null, null, null, null, null,
                                                                                   boolJeToZakladani);
            // Taken before anything edits the working copy, so SaveData sees every later change as
            // a difference from this state.
            _OLD_datasetVzorceAKoef = _datasetVzorceAKoef.Copy();

            if (_vypocetDataSetKV != null)
            {
                _vypocetDataSetKV.Dispose();
            }

            // The server build is used only for a non-fictive variant whose price type is one of
            // the three listed and whose saved k_kv equals the current k_kv. Any other case, or a
            // caught AspeException in the first two branches, falls through to the local build.
            if (!hlavni._boolJeFiktivniVar &&
                    ((hlavni._typCenyVar == TypCeny_Varianta.OS_A_VZ_CENY_KV) ||
                     (hlavni._typCenyVar == TypCeny_Varianta.OS_VZ_CENY) ||
                     (hlavni._typCenyVar == TypCeny_Varianta.OS_A_VZ_CENY_KSR)) &&
                (int) hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_kv"] ==
                (int) hlavni._dsUdajeVar.Tables[0].Rows[0]["k_kv"])
            {
                // OS_A_VZ_CENY_KV and OS_A_VZ_CENY_KSR run the same calls; both also fill the SR
                // calculation dataset of the summary-budget control through the second out
                // argument.
                if (hlavni._typCenyVar == TypCeny_Varianta.OS_A_VZ_CENY_KV)
                {
                    try
                    {
                        // _boolProvestPriNacteniSavePrepoctu is passed in and then cleared, so a
                        // recalculation request set by SaveData is consumed by one load only.
                        hlavni._dsMeziSoucty = GlobalObj.modulAspeI.KVSR_VytvorVypocetniDataset(
                            out _vypocetDataSetKV, out hlavni.udajeZakazka_SouhrnnyRozpocet21.AllDataSR._vypocetDataSetSR,
                            _iKod_do_C_KV_SEZNAM, (int) hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_sr"],
                            iKodVarianty, hlavni._var, hlavni._boolProvestPriNacteniSavePrepoctu, true);
                        hlavni._boolProvestPriNacteniSavePrepoctu = false;
                        hlavni._dsAllKoef_Puvodni = GlobalObj.modulAspeI.KV_NactiVsechnyKoeficienty(
                            _vypocetDataSetKV, iKodVarianty);
                        // _dsAllKoef_Save starts as an independent copy, so edits made to it leave
                        // _dsAllKoef_Puvodni unchanged.
                        hlavni._dsAllKoef_Save = hlavni._dsAllKoef_Puvodni.Copy();
                        // Returning here leaves _vypocetDataSetKV as built by the call and skips
                        // the local build.
                        return;
                    }
                    catch (AspeException ex)
                    {
                        // Only an external-component error with DoplnujiciKod 1 is shown to the
                        // user. Every AspeException falls back to the local build.
                        if (ex.ID == ErrorID.NaExterniKomponente && ex.DoplnujiciKod == 1)
                        {
                            // Any other AspeException is swallowed silently before the fallback;
                            // exceptions of other types still propagate.
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
                else if (hlavni._typCenyVar == TypCeny_Varianta.OS_A_VZ_CENY_KSR)
                {
                    try
                    {
                        // Same sequence as the OS_A_VZ_CENY_KV branch, including the fallback to
                        // the local build on AspeException.
                        hlavni._dsMeziSoucty = GlobalObj.modulAspeI.KVSR_VytvorVypocetniDataset(
                            out _vypocetDataSetKV, out hlavni.udajeZakazka_SouhrnnyRozpocet21.AllDataSR._vypocetDataSetSR,
                            _iKod_do_C_KV_SEZNAM, (int) hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_sr"],
                            iKodVarianty, hlavni._var, hlavni._boolProvestPriNacteniSavePrepoctu, true);
                        hlavni._boolProvestPriNacteniSavePrepoctu = false;
                        hlavni._dsAllKoef_Puvodni =
                            GlobalObj.modulAspeI.KV_NactiVsechnyKoeficienty(_vypocetDataSetKV, iKodVarianty);
                        hlavni._dsAllKoef_Save = hlavni._dsAllKoef_Puvodni.Copy();
                        return;
                    }
                    catch (AspeException ex)
                    {
                        if (ex.ID == ErrorID.NaExterniKomponente && ex.DoplnujiciKod == 1)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
                else
                {
                    // OS_VZ_CENY builds only the KV dataset and has no catch, so a failure here
                    // propagates out of InitData instead of falling back.
                    hlavni._dsMeziSoucty = GlobalObj.modulAspeI.KV_VytvorVypocetniDataset(out _vypocetDataSetKV,
                                                                                          _iKod_do_C_KV_SEZNAM,
                                                                                          iKodVarianty, hlavni._var,
                                                                                          hlavni._boolProvestPriNacteniSavePrepoctu,
                                                                                          true);
                    hlavni._boolProvestPriNacteniSavePrepoctu = false;
                    hlavni._dsAllKoef_Puvodni =
                        GlobalObj.modulAspeI.KV_NactiVsechnyKoeficienty(_vypocetDataSetKV, iKodVarianty);
                    hlavni._dsAllKoef_Save = hlavni._dsAllKoef_Puvodni.Copy();
                    return;
                }
            }

            {
                // Local build: copies items, formulas and coefficients into a new calculation
                // dataset with CENA left at zero for every item.
                _vypocetDataSetKV = new VypocetniDataset_KV();

                DataRow NewRow = null;
                DataRow[] Polozky;

                // One POL row per c_kv_pkv item, in setrid order.
                foreach (DataRow dr in _dsKV.Tables[0].Rows)
                {
                    NewRow = _vypocetDataSetKV.POL.NewPOLRow();
                    NewRow["kod"] = (int) dr["kod"];
                    NewRow["k_predch"] = dr["k_predch"];
                    NewRow["typ_vypoctu"] = Convert.ToInt32(dr["typ_vypoctu"]);

                    // Links the item to the first formula whose k_pkv is the item's kod; with no
                    // match k_vzorec stays unset on the POL row.
                    Polozky = _datasetVzorceAKoef.Tables["r_kv_vzorce"].Select(string.Format("k_pkv = {0}", (int) dr["kod"]));

                    if (Polozky != null && Polozky.Length > 0)
                    {
                        NewRow["k_vzorec"] = (int) Polozky[0]["kod"];
                    }

                    NewRow["poradi_vypoctu"] = dr["poradi_vypoctu"];
                    // Prices start at zero here.
                    NewRow["CENA"] = 0;
                    NewRow["k_typ_pkv"] = (int) dr["k_typ_pkv"];

                    #region DOPLNENI ZNACKY A TYPU

                    string[] asPoleTypy = {"znacka", "typ_pkv"};

                    // One lookup per item; Rows[0] assumes c_kv_typy returns a row for every
                    // k_typ_pkv.
                    DataRow NewRow2 = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", (int) dr["k_typ_pkv"], asPoleTypy).Tables[0].Rows[0];
                    NewRow["znacka"] = (string) NewRow2["znacka"];
                    NewRow["typ_pkv"] = Convert.ToInt32(NewRow2["typ_pkv"]);

                    #endregion

                    _vypocetDataSetKV.Tables["POL"].Rows.Add(NewRow);
                }

                foreach (DataRow dr in _datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows)
                {
                    NewRow = _vypocetDataSetKV.r_kv_vzorce.Newr_kv_vzorceRow();
                    NewRow["kod"] = (int) dr["kod"];


                    // The empty string is written back into the working copy as well, so that row
                    // holds "" rather than DBNull from here on.
                    if (dr["vzorec"] == DBNull.Value)
                    {
                        dr["vzorec"] = "";
                    }

                    NewRow["vzorec"] = (string) dr["vzorec"];

                    _vypocetDataSetKV.Tables["r_kv_vzorce"].Rows.Add(NewRow);
                }

                // The koef, znacka and k_vzorec casts require those columns to be non-null in
                // every coefficient row.
                foreach (DataRow dr in _datasetVzorceAKoef.Tables["r_kv_koef"].Rows)
                {
                    NewRow = _vypocetDataSetKV.r_kv_koef.Newr_kv_koefRow();
                    NewRow["k_vzorec"] = (int) dr["k_vzorec"];
                    NewRow["koef"] = (decimal) dr["koef"];
                    NewRow["znacka"] = (string) dr["znacka"];

                    _vypocetDataSetKV.r_kv_koef.Rows.Add(NewRow);
                }
            }

            // doplneni ceny subdodavek do vypocetniho datasetu subdodavek
            hlavni.ucDodavatele1.udajeZakazka_Subdodavky1.DoplnAktSubdodavkyDoVypocetnihoDatasetu(_vypocetDataSetKV);
        }

        /// <summary>
        /// Called after every formula change but has no body, so it changes nothing.
        /// </summary>
        public void UpdateVysledekVypoctuDoTabulkyHodnot()
        {
        }

        /// <summary>
        /// Builds the tree dataset from the items, formulas and coefficients, and sets the OC and
        /// NC tags as a side effect. Both tags are cleared first, so a list with no typ_pkv 1 or 2
        /// item leaves them empty.
        /// </summary>
        public KVSR_Dataset VratDataStromu()
        {
            KVSR_Dataset ds = new KVSR_Dataset();

            string[] asPole = {"znacka", "nazev", "k_ikona", "typ_pkv"};

            znackaNC = "";
            znackaOC = "";

            DataRow Odkaz = null;
            DataRow[] Polozky;

            foreach (DataRow dr in _dsKV.Tables[0].Rows)
            {
                // One c_kv_typy query per item supplies the mark, name, icon and typ_pkv for the
                // node.
                Odkaz = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", (int) dr["k_typ_pkv"], asPole).Tables[0].Rows[0];

                DataRow NewRow = null;
                NewRow = ds.PolozkyStromu.NewRow();
                NewRow["kod"] = (int) dr["kod"];
                NewRow["k_predch"] = dr["k_predch"];
                NewRow["znacka"] = (string) Odkaz["znacka"];
                NewRow["popis"] = GlobalObj.VratJakoTextIDBnull(Odkaz["nazev"]);

                // If several items share a typ_pkv, the last one in setrid order sets the tag;
                // e.g. znacka " A1 " and nazev "Cena" give "[A1] - Cena".
                if (Convert.ToInt32(Odkaz["typ_pkv"]) == 2)
                {
                    znackaOC = "[" + NewRow["znacka"].ToString().Trim() + "] - " + NewRow["popis"].ToString().Trim();
                }

                if (Convert.ToInt32(Odkaz["typ_pkv"]) == 1)
                {
                    znackaNC = "[" + NewRow["znacka"].ToString().Trim() + "] - " + NewRow["popis"].ToString().Trim();
                }

                // The tree shows poradi_vypoctu as the node's info number.
                NewRow["infocislo"] = dr["poradi_vypoctu"];
                NewRow["k_ikona"] = (int) Odkaz["k_ikona"];

                ds.PolozkyStromu.Rows.Add(NewRow);

                #region DOPLNENI VZORCE


                // Same first-match rule as the local build; setting k_vzorec after Rows.Add still
                // updates the node because it is the same row object.
                Polozky = _datasetVzorceAKoef.Tables["r_kv_vzorce"].Select(string.Format("k_pkv = {0}", (int) dr["kod"]));
                if (Polozky != null && Polozky.Length > 0)
                {
                    NewRow["k_vzorec"] = (int) Polozky[0]["kod"];
                }

                #endregion
            }

            foreach (DataRow dr in _datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows)
            {
                // A null formula is passed to the tree as an empty string.
                ds.Vzorce.AddVzorceRow((int) dr["kod"], dr["vzorec"] == DBNull.Value ? "" : (string) dr["vzorec"]);
            } 

            // Coefficients go over unchanged; the casts require non-null values.
            foreach(DataRow dr in _datasetVzorceAKoef.Tables["r_kv_koef"].Rows)
            {
                DataRow NewRow = null;
                NewRow = ds.Koeficienty.NewRow();
                NewRow["k_vzorec"] = (int)dr["k_vzorec"];
                NewRow["koef"] = (decimal)dr["koef"];
                NewRow["znacka"] = (string)dr["znacka"];
                ds.Koeficienty.Rows.Add(NewRow);
            }

            return ds;
        }

        /// <summary>
        /// Runs the formula check on a copy of the KV control's calculation dataset so the check
        /// cannot alter the live data. It then styles the test button by the result: system look
        /// and normal text on success, red background, yellow bold text and the error caption on
        /// failure.
        /// </summary>
        public void OsetriTlacitkoTest()
        {
            ResultDatasetKontroly kontrolaVzorcu;
            DataSet dsTemp = hlavni.udajeZakazka_KalkulacniVzorec21.AllDataKV._vypocetDataSetKV.Copy();
            kontrolaVzorcu = hlavni.vypocetKVSR.ProvedKontroluVzorce(dsTemp, hlavni._zpusobVypoctuKV);

            // Only the last dtStatus row decides; an empty dtStatus table would make the index -1
            // and throw.
            if ((bool) kontrolaVzorcu.Tables["dtStatus"].Rows[kontrolaVzorcu.Tables["dtStatus"].Rows.Count - 1]["kontrola_uspesna"])
            {
                hlavni.udajeZakazka_KalkulacniVzorec21.buttonTestVzorce.FlatStyle = FlatStyle.System;
                hlavni.udajeZakazka_KalkulacniVzorec21.buttonTestVzorce.ForeColor = SystemColors.ControlText;
                hlavni.udajeZakazka_KalkulacniVzorec21.buttonTestVzorce.BackColor = SystemColors.Control;
                Font font1 = hlavni.udajeZakazka_KalkulacniVzorec21.buttonTestVzorce.Font;
                // Clearing the Bold bit keeps any other style bits the font had.
                hlavni.udajeZakazka_KalkulacniVzorec21.buttonTestVzorce.Font = new Font(font1, font1.Style & ~FontStyle.Bold);
                hlavni.udajeZakazka_KalkulacniVzorec21.buttonTestVzorce.Text = StringResource.GetString("strFormulaTest");
            }
            else
            {
                hlavni.udajeZakazka_KalkulacniVzorec21.buttonTestVzorce.FlatStyle = FlatStyle.Standard;
                hlavni.udajeZakazka_KalkulacniVzorec21.buttonTestVzorce.ForeColor = Color.Yellow;
                hlavni.udajeZakazka_KalkulacniVzorec21.buttonTestVzorce.BackColor = Color.Red;
                Font font1 = hlavni.udajeZakazka_KalkulacniVzorec21.buttonTestVzorce.Font;
                hlavni.udajeZakazka_KalkulacniVzorec21.buttonTestVzorce.Font = new Font(font1, font1.Style | FontStyle.Bold);
                hlavni.udajeZakazka_KalkulacniVzorec21.buttonTestVzorce.Text = StringResource.GetString("strERROR_TestFormula");
            }
        }

        /// <summary>
        /// Applies an edited formula and its coefficient set, passed as mark-to-value pairs. It
        /// updates the working copy first, then rebuilds the matching rows of the calculation
        /// dataset from that copy, and finally flags the variant as changed and recalculates
        /// prices. An unknown formula code returns before anything changes.
        /// </summary>
        public void OsetritZmenuVzorce(int iKodVzorce, string novyVzorec, Hashtable tableKoef)
        {
            #region ZAPSAXI DO DATASETU TEST. VYPOCTU

            DataRow[] dr;


            dr = _datasetVzorceAKoef.Tables["r_kv_vzorce"].Select(string.Format("kod = {0}", iKodVzorce.ToString()));
            if (dr == null || dr.Length == 0)
            {
                return;
            }
            // The working copy stores the trimmed text, while the calculation dataset below gets
            // novyVzorec as passed.
            dr[0]["vzorec"] = novyVzorec.Trim();
            // AcceptChanges here only resets row states; SaveData still sees the edit because it
            // compares against the separate snapshot.
            _datasetVzorceAKoef.Tables["r_kv_vzorce"].AcceptChanges();

            DataRow[] foundRows;
            DataRow drD;

            foundRows = _datasetVzorceAKoef.Tables["r_kv_koef"].Select(string.Format("k_vzorec = {0}", iKodVzorce.ToString()));
            if (foundRows == null)
            {
                return;
            }

            // First pass: a coefficient row whose mark is in tableKoef gets the new value, and any
            // other row is deleted. For example, rows A and B with tableKoef {A: 1.5, C: 2} leave
            // A at 1.5 and delete B; the second pass then adds C.
            for (int i = 0; i < foundRows.Length; i++)
            {
                DataRow dr1 = foundRows[i];
                bool nasel = false;

                IDictionaryEnumerator enumerator = tableKoef.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if ((string) dr1["znacka"] == (string) enumerator.Key)
                    {
                        // The cast needs every Hashtable value to be a boxed decimal; any other
                        // type throws InvalidCastException.
                        dr1["koef"] = (decimal) enumerator.Value;
                        nasel = true;
                        break;
                    }
                }
                if (nasel == false)
                {
                    dr1.Delete();
                }
            }
            // Removes the rows deleted above, so the next Select returns only the rows that were
            // kept.
            _datasetVzorceAKoef.Tables["r_kv_koef"].AcceptChanges();

            foundRows = _datasetVzorceAKoef.Tables["r_kv_koef"].Select(string.Format("k_vzorec = {0}", iKodVzorce.ToString()));

            // Second pass: every mark in tableKoef that has no row yet is added with this
            // formula's code.
            IDictionaryEnumerator enumerator2 = tableKoef.GetEnumerator();
            while (enumerator2.MoveNext())
            {
                bool nasel = false;
                for (int i = 0; i < foundRows.Length; i++)
                {
                    DataRow dr2 = foundRows[i];
                    if ((string) dr2["znacka"] == (string) enumerator2.Key)
                    {
                        nasel = true;
                        break;
                    }
                }
                if (nasel == false)
                {
                    DataRow dr2 = _datasetVzorceAKoef.Tables["r_kv_koef"].NewRow();
                    dr2["k_vzorec"] = iKodVzorce;
                    dr2["znacka"] = (string) enumerator2.Key;
                    dr2["koef"] = (decimal) enumerator2.Value;
                    _datasetVzorceAKoef.Tables["r_kv_koef"].Rows.Add(dr2);
                }
            }
            _datasetVzorceAKoef.Tables["r_kv_koef"].AcceptChanges();

            #endregion

            #region ZAPSANI DO VYPOCETNIHO DATASETU

            // The calculation dataset is updated only when it has a row for this formula;
            // otherwise the text change is skipped there.
            dr = _vypocetDataSetKV.r_kv_vzorce.Select(string.Format("kod = {0}", iKodVzorce.ToString()));
            if (dr.Length > 0)
            {
                dr[0]["vzorec"] = novyVzorec;
            }

            _vypocetDataSetKV.r_kv_vzorce.AcceptChanges();

            #region ODSTRANENI STARYCH KOEF 

            //najde a vymaze
            foundRows = _vypocetDataSetKV.r_kv_koef.Select(string.Format("k_vzorec = {0}", iKodVzorce.ToString()));
            // Every coefficient of this formula is deleted and then recreated from the working
            // copy, so both datasets end up with the same set of marks.
            if (foundRows != null && foundRows.Length > 0)
            {
                for (int i = 0; i < foundRows.Length; i++)
                {
                    foundRows[i].Delete();
                }
            }
            _vypocetDataSetKV.r_kv_koef.AcceptChanges();

            #endregion
            //a znovu ho naplni novejma
            foundRows = _datasetVzorceAKoef.Tables["r_kv_koef"].Select(string.Format("k_vzorec = {0}", iKodVzorce.ToString()));
            // Copies the kept and added coefficients of this formula into the calculation dataset.
            for (int i = 0; i < foundRows.Length; i++)
            {
                DataRow NewRow = foundRows[i];
                drD = _vypocetDataSetKV.r_kv_koef.Newr_kv_koefRow();
                drD["k_vzorec"] = (int) NewRow["k_vzorec"];
                drD["koef"] = (decimal) NewRow["koef"];
                drD["znacka"] = (string) NewRow["znacka"];

                _vypocetDataSetKV.r_kv_koef.Rows.Add(drD);
            }

            _vypocetDataSetKV.r_kv_koef.AcceptChanges();

            #endregion

        // vyvolani zmeny variany:
           hlavni.AktivujJeZmenaVar(true); 

            // Prices are recalculated only after both datasets hold the new formula, and the test
            // button is restyled last so it reflects the new data.
            hlavni.NastavCeny();

            UpdateVysledekVypoctuDoTabulkyHodnot();

            OsetriTlacitkoTest();
        }

        /// <summary>
        /// Allows editing only in column 2, only when the price type is OS_VZ_CENY, and only for an
        /// item whose typ_vypoctu is 1. For example, column 2 with OS_VZ_CENY and typ_vypoctu 1
        /// returns true; any other column returns false.
        /// </summary>
        public bool JePovolenaEditace(int iKodRadku, int iIndexSloupce)
        {
            DataRow[] dR = null;

            if (iIndexSloupce == 2)
            {
                if (hlavni._typCenyVar == TypCeny_Varianta.OS_VZ_CENY)
                {
                    dR = _dsKV.Tables["c_kv_pkv"].Select(string.Format("kod = {0}", iKodRadku));
                    if (dR.Length > 0 && Convert.ToInt32(dR[0]["typ_vypoctu"]) == 1)
                    {
                        return true;
                    }
                }
                else return false;

            }
            else
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// This overload returns null; saving goes through the overload that takes a batch.
        /// </summary>
        public DataSet SaveData()
        {
            return null;
        }

        /// <summary>
        /// Queues the formula and coefficient changes into the batch. Any exception, or the Cancel
        /// return below, leaves uspech false, so the finally block clears the whole batch with
        /// RemoveAllData.
        /// </summary>
        public void SaveData(CSaveMultiPriprava MultiSejvik)
        {
            bool uspech = false;
            try
            {
                CPrvekSaveMultiPriprava PrvekKonkretni = null;

                #region VZORCE

                // Only when the snapshot has formula rows; otherwise neither element is added,
                // coefficients included.
                if (_OLD_datasetVzorceAKoef != null &&
                    _OLD_datasetVzorceAKoef.Tables["r_kv_vzorce"] != null &&
                    _OLD_datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows.Count > 0)
                {
                    PrvekKonkretni = MultiSejvik.NovyPrvek("r_kv_vzorce");
                    PrvekKonkretni.PridatTabulkuPorovnanim(_OLD_datasetVzorceAKoef.Tables["r_kv_vzorce"],
                                                           _datasetVzorceAKoef.Tables["r_kv_vzorce"]);
                    // Links the coefficient element to this one through k_vzorec.
                    PrvekKonkretni.PridejVazbuNaJinyPrvek("r_kv_koef", "k_vzorec");

                    // Any changed, deleted or new formula row sets the flag that the next
                    // server-built InitData passes on and then clears.
                    if ((PrvekKonkretni._tabulkaChange != null && PrvekKonkretni._tabulkaChange.Rows.Count > 0) ||
                        (PrvekKonkretni._tabulkaDelete != null && PrvekKonkretni._tabulkaDelete.Rows.Count > 0) ||
                        (PrvekKonkretni._tabulkaNew != null && PrvekKonkretni._tabulkaNew.Rows.Count > 0))
                    {
                        hlavni._boolProvestPriNacteniSavePrepoctu = true;
                    }

                    #region KOEF

                    // Created before the prompts below, so the loops over _PrvkySave can find it
                    // and set its Tag.
                    PrvekKonkretni = MultiSejvik.NovyPrvek("r_kv_koef");

                    // Blank or null marks are deleted before the comparison that follows. Rows
                    // that were Added become Detached, and the rest become Deleted, which the loop
                    // over Rows below skips.
                    for (int i = 0; i < _datasetVzorceAKoef.Tables["r_kv_koef"].Rows.Count; i++)
                    {
                        DataRow row = _datasetVzorceAKoef.Tables["r_kv_koef"].Rows[i];
                        //problem - grid v tabulce da nekdy nezadane hodnoty do datasetu jsou to jine hodnoty - downcastuji
                        // tu se odstrani vse co se nezadalo v gridu = -zustanou puvodni = stare koeficienty z c_kv_pkv
                        string str;
                        if (row["znacka"] == DBNull.Value)
                        {
                            str = "";
                        }
                        else
                        {
                            str = ((string) row["znacka"]).Trim();
                        }

                        if (str == "")
                        {
                            row.Delete();
                        }
                    }

                  
                    // Gathers the k_vzorec of every coefficient whose mark exists in the snapshot
                    // with a different value; marks that are new are not counted. For example,
                    // snapshot (5, "A", 1.0) and current (5, "A", 1.2) give "5,", and a formula
                    // with two changed marks appears twice.
                    bool zmenSeKoef = false;
                    string staryKody = string.Empty;

                   

                            #region TESTOVANI zda muze zmenit kV ve vsech objektech
                            //jestli se nekoeficienty nezmenily a jestli muze rekuperovat do ostatnich objektu

                             foreach (DataRow dr in _datasetVzorceAKoef.Tables["r_kv_koef"].Rows)
                             {
                                 if (dr.RowState == DataRowState.Deleted)
                                 {
                                     continue;
                                 }
                                 // Doubling apostrophes keeps a mark containing a quote valid
                                 // inside the Select filter string.
                                 DataRow[] rows = _OLD_datasetVzorceAKoef.Tables["r_kv_koef"].Select(
                                     string.Format("k_vzorec = {0} and znacka = '{1}'", dr["k_vzorec"],
                                                   dr["znacka"].ToString().Replace("'", "''")));
                                 // Decimal Equals compares values, so 1.0 and 1.00 do not count as
                                 // a change.
                                 if (rows.Length > 0 && !dr["koef"].Equals(rows[0]["koef"]))
                                 {
                                     zmenSeKoef = true;
                                     staryKody += dr["k_vzorec"] + ",";
                                    
                                 }
                             }

                             // Reset on every save, so KVCancel reports only the outcome of this
                             // call.
                             hlavni.KVCancel = false;

                             if (zmenSeKoef )
                             {
                                 // Drops the trailing comma, turning "5,7," into "5,7".
                                 staryKody = staryKody.Substring(0, staryKody.Length - 1);

                                 // The prompts appear only when TestExKoef_Obj returns true for
                                 // the collected codes; otherwise the save continues with no Tag
                                 // set.
                                 if (GlobalObj.modulAspeI.TestExKoef_Obj(staryKody))
                                 {
                                     // With bylaZmenaCeny set, the OK/Cancel prompt can stop the
                                     // save; without it, the Yes/No prompt only decides whether
                                     // the Tag is set.
                                     if(bylaZmenaCeny)
                                     {
                                         if (MessageBox.Show(StringResource.GetString("strNastaveniKoefKVVsechnyObjekty"), StringResource.GetString("strASPE"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                                         {
                                             // Puts the code list on every r_kv_koef element in
                                             // the batch, including ones queued before this call.
                                             for (int i = 0; i < MultiSejvik._PrvkySave.Count; i++)
                                             {
                                                 if (((CPrvekSaveMultiPriprava) MultiSejvik._PrvkySave[i])._csNazevTabulkyPrvku.Equals("r_kv_koef"))
                                                 {
                                                     ((CPrvekSaveMultiPriprava) MultiSejvik._PrvkySave[i]).Tag = staryKody;
                                                 }
                                             }
                                         }
                                         else 
                                         { 
                                             hlavni.KVCancel = true;
                                             // Returning from inside the try leaves uspech false,
                                             // so the finally block also clears everything queued
                                             // so far.
                                             return;
                                         }
                                     
                                     }

                                     else

                                     if (MessageBox.Show(StringResource.GetString("strNastaveniKoefKV"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                     {
                                         for (int i = 0; i < MultiSejvik._PrvkySave.Count; i++)
                                         {
                                             if (((CPrvekSaveMultiPriprava) MultiSejvik._PrvkySave[i])._csNazevTabulkyPrvku.Equals("r_kv_koef"))
                                             {
                                                 ((CPrvekSaveMultiPriprava) MultiSejvik._PrvkySave[i]).Tag = staryKody;
                                             }
                                         }
                                     }

                                     // Reset only on the TestExKoef_Obj branch that was not
                                     // cancelled.
                                     bylaZmenaCeny = false;
                                 }

                                

                               
                             }
                    #endregion
                       
                        

                     // Removes the rows deleted for blank marks, so the comparison sees them as
                     // absent rather than as Deleted rows.
                     _datasetVzorceAKoef.Tables["r_kv_koef"].AcceptChanges();
                    PrvekKonkretni.PridatTabulkuPorovnanim(_OLD_datasetVzorceAKoef.Tables["r_kv_koef"],
                                                           _datasetVzorceAKoef.Tables["r_kv_koef"]);


                    // Coefficient differences request a recalculation on the next load in the same
                    // way as formula differences.
                    if ((PrvekKonkretni._tabulkaChange != null && PrvekKonkretni._tabulkaChange.Rows.Count > 0) ||
                        (PrvekKonkretni._tabulkaDelete != null && PrvekKonkretni._tabulkaDelete.Rows.Count > 0) ||
                        (PrvekKonkretni._tabulkaNew != null && PrvekKonkretni._tabulkaNew.Rows.Count > 0))
                    {
                        hlavni._boolProvestPriNacteniSavePrepoctu = true;
                    }

                    #endregion
                }

                #endregion

                // Set only when the whole body finished without an early return.
                uspech = true;
            }
            finally
            {
                if (!uspech)
                {
                    // Clears the whole batch, including elements other code queued before this
                    // call.
                    MultiSejvik.RemoveAllData();
                }
            }
        }

        /// <summary>
        /// No drop-down setup is done for KV rows.
        /// </summary>
        public void InicializujDropDownForm(int iKodRadku, int iIndexSloupce, DropDownFormInKV dropik, int iKodVzorce)
        {
        }

        /// <summary>
        /// Returns kod and CENA for every POL row; the decimal cast requires CENA to be non-null,
        /// which the local build ensures by starting it at zero.
        /// </summary>
        public KV_Dataset VratAktualniCeny()
        {
            KV_Dataset ds = new KV_Dataset();

            DataRow NewRow = null;
            foreach (DataRow dr in _vypocetDataSetKV.Tables["POL"].Rows)
            {
                NewRow = ds.CENY.NewRow();
                NewRow["kod"] = (int) dr["kod"];
                NewRow["CENA"] = (decimal) dr["CENA"];
                ds.CENY.Rows.Add(NewRow);
            }

            return ds;
        }

        /// <summary>
        /// Only marks the variant as changed; the row code and new price are not stored here.
        /// </summary>
        public void OsetritZmenuCeny(int kodRadku, decimal NovaCena)
        {
            // vyvolani zmeny variany:

            hlavni.AktivujJeZmenaVar(true);

        }

        /// <summary>
        /// Returns null when there is no calculation dataset or it has no Struktura table.
        /// </summary>
        public DataTable VratStrukturuObjektu()
        {
            if (_vypocetDataSetKV != null && _vypocetDataSetKV.Tables.Contains("Struktura"))
            {
                return _vypocetDataSetKV.Tables["Struktura"];
            }
            return null;
        }

        #region Members of  IDalsiFceFlexu

        /**
           * Metoda pro vkladani vlastni funkcionality do mista pod kurzorem v C1FlexGrid. 
           * Prida se jen v pripade, ze se v tetu balonu nebo v referenci na cursor vrati
           * neco ruzne od null
         */


        public Cursor VybratCursorNadCellem(int row, int col, out string TextBalon)
        {
            // Acts only on column 4. When the row's mark equals the OC or NC tag and the price in
            // hlavni.Souhrn differs from the matching KV price, it fills the balloon text and
            // returns the hand cursor. The prices are compared as text formatted with two
            // decimals, so values that format the same count as equal.
            TextBalon = "";

            if (col == 4)
            {
                bool zverit = false;

                // Column 0 holds the mark that is compared with the tags; while both tags are
                // empty, an empty mark matches the OC branch.
                string kod = hlavni.udajeZakazka_KalkulacniVzorec21.kV_Control1.FlexGrid1.GetData(row, 0).ToString().Trim();

                if (kod == znackaOC)
                {
                    if (GlobalObj.FormatujCisloNaText(Convert.ToDecimal(hlavni.Souhrn.Rows[0]["oc"]), 2, true) != GlobalObj.FormatujCisloNaText(hlavni._decOC_KV, 2, true))
                    {
                        TextBalon = string.Format(StringResource.GetString("strSellingPriceIsDifferent"),
                            (GlobalObj.FormatujCisloNaText(Convert.ToDecimal(hlavni.Souhrn.Rows[0]["oc"]), 2, true)),
                            (GlobalObj.FormatujCisloNaText(hlavni._decOC_KV, 2, true)),
                            StringResource.GetString("strOC"));

                        zverit = true;
                    }
                    
                }
                else if (kod == znackaNC)
                {
                    if (GlobalObj.FormatujCisloNaText(Convert.ToDecimal(hlavni.Souhrn.Rows[0]["nc"]), 2, true) != GlobalObj.FormatujCisloNaText(hlavni._decNC_KV, 2, true))
                    {
                        TextBalon = string.Format(StringResource.GetString("strSellingPriceIsDifferent"),
                            (GlobalObj.FormatujCisloNaText(Convert.ToDecimal(hlavni.Souhrn.Rows[0]["nc"]), 2, true)),
                            (GlobalObj.FormatujCisloNaText(hlavni._decNC_KV, 2, true)),
                            StringResource.GetString("strNC"));

                        zverit = true;
                    }
                }

                if (zverit)
                {
                    return System.Windows.Forms.Cursors.Hand;
                }
           
                      
                
            }

            return null;
        }

        /**
        * Tato metoda se vola v pripade, ze funkce VybratCursorNadCellem vratila jinou hodnotu nez null.
        * Jinak ji FlexGrid neovolava. Provede se tedy prave jen tehdy, pokud je v danem miste FlexGridu definovano
        * neco dalsiho nad ramec ciste datovych operaci
        */

        public bool ZvyraznitCell(int row, int col)
        {
            // Uses the same column, tag and formatted-price test as VybratCursorNadCellem but only
            // reports whether to highlight the cell.
            if (col == 4)
            {
                bool zverit = false;

                string kod = hlavni.udajeZakazka_KalkulacniVzorec21.kV_Control1.FlexGrid1.GetData(row, 0).ToString().Trim();

                if (kod == znackaOC)
                {
                    if (GlobalObj.FormatujCisloNaText(Convert.ToDecimal(hlavni.Souhrn.Rows[0]["oc"]), 2, true) != GlobalObj.FormatujCisloNaText(hlavni._decOC_KV, 2, true))
                    {
                        zverit = true;
                    }

                }
                else if (kod == znackaNC)
                {
                    if (GlobalObj.FormatujCisloNaText(Convert.ToDecimal(hlavni.Souhrn.Rows[0]["nc"]), 2, true) != GlobalObj.FormatujCisloNaText(hlavni._decNC_KV, 2, true))
                    {
                            zverit = true;
                    }
                }

                if (zverit)
                {
                    return true;
                }
            }


            return false;
        }

        /**
         * Docasna metoda, ktera ma za ukol obsluhu stisku mysi nad specifickym prostorem FlexGridu
         */

        public void ProvedAkciProStiskMouse(int row, int col)
        {
            // For column 4 this compares hlavni._decOC and _decNC, not the hlavni.Souhrn values
            // the other two hooks use, so the menu can depend on different numbers than the
            // highlight. Any other column leaves zverit false and nothing happens.
            bool zverit = false;

            if (col == 4)
            {
                string kod =
                    hlavni.udajeZakazka_KalkulacniVzorec21.kV_Control1.FlexGrid1.GetData(row, 0).ToString().Trim();

                if (kod == znackaOC)
                {
                    if (GlobalObj.FormatujCisloNaText(hlavni._decOC, 2, true) != GlobalObj.FormatujCisloNaText(hlavni._decOC_KV, 2, true))
                    {
                        
                        zverit = true;
                    }
                }
                else if (kod == znackaNC)
                {
                    if (GlobalObj.FormatujCisloNaText(hlavni._decNC, 2, true) != GlobalObj.FormatujCisloNaText(hlavni._decNC_KV, 2, true))
                    {
                            zverit = true;
                    }
                }

                if (!zverit)
                {
                    return;
                }
            }

            if (zverit)
            {
                // Opens the corrective-action menu at the cell's lower-left corner, converted to
                // screen coordinates; a null menu shows nothing.
                PopupMenu contextMenu = hlavni.GenerujContextMenuNapravnaAkce();

                if (contextMenu != null)
                {
                    System.Drawing.Rectangle rect = this.hlavni.udajeZakazka_KalkulacniVzorec21.kV_Control1.FlexGrid1.GetCellRect(row, col, false);
                    contextMenu.TrackPopup(this.hlavni.udajeZakazka_KalkulacniVzorec21.kV_Control1.FlexGrid1.PointToScreen(new System.Drawing.Point(rect.Left, rect.Bottom)));
                }
            }
        }

        #endregion
    }
}
