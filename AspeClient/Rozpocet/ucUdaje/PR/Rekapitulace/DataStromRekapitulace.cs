/*
 * Supplies the recapitulation tree grid with its data. InitData loads the cost-structure rows
 * (c_kv_pkv) for one KV list and the formulas and coefficients for the variant, object and
 * enclosing etapa. For an existing element the calculation dataset comes from that element; for
 * one still being created it is built here from those rows. VratDataStromu turns the same data
 * into the tree dataset, PredejVysledkyKalkulaceDoRekapitulace stores calculated results, and
 * VratAktualniCeny pairs those results with the calculation rows. InitData must run before every
 * reader, since they all use the datasets it fills. The editing callbacks do nothing.
 */
namespace AspeClient.Rozpocet.ucUdaje.PR.Rekapitulace
{
    using AspeClient.modulAspe;
    using AspeClient.modulAspe.UzitecneTridy.DropDownFormInKV;
    using AspeClient.modulAspe.UzitecneTridy.KVSR;
    using AspeServer.Interface;
    using AspeShared.Vypocet_KVSR;
    using AspeShared.Vypocet_KVSR.KV;
    using C1.Win.C1Input;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    public class DataStromRekapitulace : IKV_Control_Data, IKVSR_Control_Data
    {
        public int _iKod_do_C_KV_SEZNAM;
        /// <summary>
        /// Formulas (r_kv_vzorce) and coefficients (r_kv_koef) returned for the variant, object and
        /// etapa; in the new-element path it is the raw source that the coefficient walk resolves
        /// from.
        /// </summary>
        private DataSet _datasetVzorceAKoef;
        /// <summary>
        /// Copy of the formula and coefficient data taken right after loading, before anything else
        /// touches it.
        /// </summary>
        private DataSet _OLD_datasetVzorceAKoef;
        /// <summary>
        /// Cost-structure rows of the KV list sorted by setrid; their order drives the row order of
        /// both the POL table and the tree.
        /// </summary>
        private DataSet _dsKV;
        public ucPRUdaje hlavni;
        public int m_TypPotreby;
        public DataTable r_kv_hodnoty;
        /// <summary>
        /// Calculation dataset whose POL rows line up by position with the result table in
        /// VratAktualniCeny.
        /// </summary>
        public VypocetniDataset_KV _vypocetDataSetKV;
        /// <summary>
        /// Result table handed in after calculation; read by row index, not by key.
        /// </summary>
        private System.Data.DataTable tab_kv_CenyRekapitulaci;

        public DataStromRekapitulace()
        {
        }

        /// <summary>
        /// Reloading replaces all datasets; hlavni must already be set, because its selected parent
        /// node decides the etapa and whether the element is new.
        /// </summary>
        public void InitData(int iKod_do_C_KV_SEZNAM, int iKodVarianty, int iKodObjektu, bool boolJeToZakladani)
        {
            this._iKod_do_C_KV_SEZNAM = iKod_do_C_KV_SEZNAM;
            string[] my_fields = new string[] { "kod", "k_predch", "k_typ_pkv", "setrid", "typ_vypoctu", "poradi_vypoctu" };
            string myFilter = string.Format("k_kv={0} ORDER by setrid", iKod_do_C_KV_SEZNAM);

            if (this._dsKV != null)
            {
                // The three datasets are created together below, so a non-null _dsKV means the
                // other two also exist from the previous load.
                this._dsKV.Dispose(); this._datasetVzorceAKoef.Dispose(); this._OLD_datasetVzorceAKoef.Dispose();
            }

            this._dsKV = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_pkv", my_fields, myFilter);

            object k_ETAPA = null;
            object k_ETAPA_PRED = null; 
                        
            //nejprve vždy najít i etapu vrcholu stromu k_etapa  !!!!!
            IEtapa etapa = (IEtapa)AktualniV.Varianta.IVar.ParentSpecif(AspeSdilene.Enums.TYP_UZLU.Etapa, hlavni.uzelPredchVybrane.KodRStrom, hlavni.uzelPredchVybrane.KodPredchudceRStrom);

            // The etapa code and its parent code narrow the formula and coefficient query to the
            // branch that holds the selected node.
            k_ETAPA_PRED = etapa.KodPredchudceRStrom;
            k_ETAPA = etapa.KodRStrom;

            this._datasetVzorceAKoef = GlobalObj.modulAspeI.VratVzorceAKoefProVariantu3(iKod_do_C_KV_SEZNAM, iKodVarianty, iKodObjektu, null, null, k_ETAPA, k_ETAPA_PRED, boolJeToZakladani);

            this._OLD_datasetVzorceAKoef = this._datasetVzorceAKoef.Copy();

            if (this._vypocetDataSetKV != null) this._vypocetDataSetKV.Dispose();

            // An element that is already saved builds its own calculation dataset; a new one is
            // not in the database yet, so its POL, formula and coefficient tables are filled here
            // from the loaded rows.
            if (!this.hlavni.isNew()) ((IDatasety_KVSR)this.hlavni.Aktualni_IPrvek).KV_VytvorVypocetniDataset(out this._vypocetDataSetKV, this._iKod_do_C_KV_SEZNAM, iKodVarianty);
            else
            {
                this._vypocetDataSetKV = new VypocetniDataset_KV();

                DataRow dr_pol = null;
                DataRow[] dr_vzorce = null;

                //tyto udaje jsou potreba jen prvek je ZAKLADANY z databaze ji nemá natažené !!!!!
                string[] fields2 = { "znacka", "typ_pkv" };
                DataRow dr_c_kv_typy = null;

                //Zatím SE JEDNÁ I O NOVÉ ROZPISY ZE CO C Kalkulace !!! ale novì zakládany prvek se jeste neuklada do databaze takze se postupuje jako u formulovany !!!!
                //naplnit _vypocetDataSetKV 
                foreach (DataRow dr in _dsKV.Tables[0].Rows)
                {

                    dr_pol = _vypocetDataSetKV.POL.NewPOLRow();

                    dr_pol["kod"] = (int)dr["kod"];

                    dr_pol["k_predch"] = dr["k_predch"];

                    dr_pol["typ_vypoctu"] = Convert.ToInt32(dr["typ_vypoctu"]);


                    //filtr pro všechny potomky 
                    dr_vzorce = this._datasetVzorceAKoef.Tables["r_kv_vzorce"].Select(string.Format("k_pkv = {0}", (int)dr["kod"]));
                    // Only the first matching formula is linked; a row with no formula keeps
                    // k_vzorec unset.
                    if (dr_vzorce != null && dr_vzorce.Length > 0)
                    {
                        dr_pol["k_vzorec"] = (int)dr_vzorce[0]["kod"];
                    }

                    dr_pol["poradi_vypoctu"] = Convert.ToInt32(dr["poradi_vypoctu"]);

                    // Prices start at zero and are filled in only by the later calculation.
                    dr_pol["CENA"] = 0M;

                    // One lookup per row; the first returned row of c_kv_typy is taken, so a
                    // missing type row would fail here.
                    dr_c_kv_typy = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", (int)dr["k_typ_pkv"], fields2).Tables[0].Rows[0];

                    dr_pol["znacka"] = (string)dr_c_kv_typy["znacka"];

                    dr_pol["typ_pkv"] = Convert.ToInt32(dr_c_kv_typy["typ_pkv"]);

                    dr_pol["k_typ_pkv"] = (int)dr["k_typ_pkv"];


                    this._vypocetDataSetKV.Tables["POL"].Rows.Add(dr_pol);
                }

                // plneni tabulky s vzorci
                foreach (DataRow dr in _datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows)
                {
                    dr_pol = this._vypocetDataSetKV.r_kv_vzorce.Newr_kv_vzorceRow();
                    dr_pol["kod"] = (int)dr["kod"];
                    dr_pol["vzorec"] = (string)dr["vzorec"];

                    this._vypocetDataSetKV.Tables["r_kv_vzorce"].Rows.Add(dr_pol);
                }

                IPrvek akt_prvek = null;
                // This branch runs only for new elements, so the etapa or, when the etapa is the
                // tree root, the variant itself is the start of the walk.
                if (!hlavni.isNew()) akt_prvek = hlavni.Aktualni_IPrvek;
                else
                {
                    //je to novy zakladany prvek
                    if ((int)k_ETAPA != AktualniV.Varianta.IVar.KodRStrom) akt_prvek = AktualniV.Varianta.IVar.VratEtapu((int)k_ETAPA, (int)k_ETAPA_PRED);
                    else akt_prvek = AktualniV.Varianta.IVar;
                }

                // Walks from the start element up through its parents and stops on reaching the
                // variant, which is not visited. When the walk starts at the variant, no
                // coefficients are copied.
                while (akt_prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
                {
                    //filtr pro konkretního potomka
                    foreach (DataRow dr2 in _datasetVzorceAKoef.Tables["r_kv_koef"].Rows)
                    {
                        if (akt_prvek.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Etapa)
                        {
                           if (dr2["k_etapa"] != System.DBNull.Value)
                            {
                                // Coefficients bound to an etapa are taken only at that etapa's
                                // own level.
                                if ((int)dr2["k_etapa"] == ((IEtapa)akt_prvek).KodVety)
                                {

                                    System.Data.DataRow[] rowsDasFilter = _vypocetDataSetKV.r_kv_koef.Select(String.Format("k_vzorec = {0} AND TRIM(znacka) = '{1}'", ((int)dr2["k_vzorec"]).ToString(), ((string)dr2["znacka"]).Trim()));

                                    // Because the walk runs upward, the nearest etapa supplies a
                                    // mark first and higher etapas cannot override it; marks are
                                    // compared trimmed.
                                    if (rowsDasFilter.Length == 0)
                                    { 
                                      dr_pol = _vypocetDataSetKV.r_kv_koef.Newr_kv_koefRow();
                                      dr_pol["k_vzorec"] = (int)dr2["k_vzorec"];
                                      dr_pol["koef"] = (decimal)dr2["koef"];
                                     dr_pol["znacka"] = (string)dr2["znacka"];

                                     _vypocetDataSetKV.Tables["r_kv_koef"].Rows.Add(dr_pol);
                                    }
                                }
                            }
                        }
                        else
                        { 
                            //dàny konkretní prvek v daném PARENTOVI


                            if (dr2["k_etapa"] == System.DBNull.Value)
                            {

                                // A global coefficient is skipped when the source also holds an
                                // etapa-bound row with the same formula and mark. Example: rows
                                // (formula 5, "A", etapa 7, 1.2) and (formula 5, "A", no etapa,
                                // 1.0) leave only 1.2 from this step.
                                System.Data.DataRow[] rowsDasFilter = _datasetVzorceAKoef.Tables["r_kv_koef"].Select(String.Format("k_vzorec = {0} AND isnull(k_etapa,0)<>0 AND znacka = '{1}'", ((int)dr2["k_vzorec"]).ToString(), (string)dr2["znacka"]));
                                // koeficienty, které nepatøí do etap ):
                                if (rowsDasFilter.Length == 0)
                                {
                                    dr_pol = _vypocetDataSetKV.r_kv_koef.Newr_kv_koefRow();
                                    dr_pol["k_vzorec"] = (int)dr2["k_vzorec"];
                                    dr_pol["koef"] = (decimal)dr2["koef"];

                                    dr_pol["znacka"] = (string)dr2["znacka"];

                                    _vypocetDataSetKV.Tables["r_kv_koef"].Rows.Add(dr_pol);
                                }
                            }

                        }
                    }


                    akt_prvek = akt_prvek.Parent;
                }
            }
        }

        public void OsetritZmenuCeny(int kodRadku, decimal NovaCena)
        {
        }

        public void PredejVysledkyKalkulaceDoRekapitulace(DataTable _tab_kv_CenyRekapitulaci)
        {
            DataSet ds = new DataSet();

            // The table is placed into a local DataSet; only the stored reference is used later.
            ds.Tables.Add(_tab_kv_CenyRekapitulaci);

            this.tab_kv_CenyRekapitulaci = _tab_kv_CenyRekapitulaci;

        }

        /// <summary>
        /// Pairs POL row n with result row n, putting jc into CENA and cena into CENA2. The result
        /// table needs at least as many rows as POL, in the same order.
        /// </summary>
        public KV_Dataset VratAktualniCeny()
        {
            KV_Dataset dataset = new KV_Dataset();

            DataColumn cd = new DataColumn("CENA2", typeof(decimal));

            // The extra CENA2 column defaults to 0 so that rows get a value even if it is not
            // assigned.
            cd.DefaultValue = 0M;

            dataset.Tables["CENY"].Columns.Add(cd);

            DataRow row = null;

            int index = 0;

            foreach (DataRow dr in this._vypocetDataSetKV.Tables["POL"].Rows)
            {
                row = dataset.CENY.NewRow();

                row["kod"] = (int)dr["kod"];

                    row["CENA"] = this.tab_kv_CenyRekapitulaci.Rows[index]["jc"];
                    row["CENA2"] = this.tab_kv_CenyRekapitulaci.Rows[index]["cena"];

                dataset.CENY.Rows.Add(row);

                index++;
            }

            return dataset;
        }

        public DataTable VratStrukturuObjektu()
        {
            // Returns null before InitData or when the calculation dataset has no Struktura table.
            if (this._vypocetDataSetKV != null && this._vypocetDataSetKV.Tables.Contains("Struktura"))
            {
                return this._vypocetDataSetKV.Tables["Struktura"];
            }
            return null;

        }

        public DataSet SaveData()
        {

            return null;
        }

        /// <summary>
        /// Builds the tree from the cost-structure rows with type names and icons, using
        /// poradi_vypoctu as the info number. The formulas are copied from the loaded data, and the
        /// coefficients come from the calculation dataset.
        /// </summary>
        public KVSR_Dataset VratDataStromu()
        {

            KVSR_Dataset ds_stromu = new KVSR_Dataset();

            string[] fields = { "znacka", "nazev", "k_ikona", "typ_pkv" };

            DataRow dr_c_kv_typy = null;
            DataRow[] dr_vzorce = null;

            foreach (DataRow dr in this._dsKV.Tables[0].Rows)
            {

                dr_c_kv_typy = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", (int)dr["k_typ_pkv"], fields).Tables[0].Rows[0];

                DataRow dr_pol = null;
                dr_pol = ds_stromu.PolozkyStromu.NewRow();
                dr_pol["kod"] = (int)dr["kod"];
                dr_pol["k_predch"] = dr["k_predch"];
                dr_pol["znacka"] = (string)dr_c_kv_typy["znacka"];
                dr_pol["popis"] = (string)dr_c_kv_typy["nazev"];
                dr_pol["infocislo"] = Convert.ToInt32(dr["poradi_vypoctu"]);
                dr_pol["k_ikona"] = (int)dr_c_kv_typy["k_ikona"];

                ds_stromu.PolozkyStromu.Rows.Add(dr_pol);

                //filtr pro všechny potomky 
                dr_vzorce = this._datasetVzorceAKoef.Tables["r_kv_vzorce"].Select(string.Format("k_pkv = {0}", (int)dr["kod"]));
                if (dr_vzorce != null && dr_vzorce.Length > 0)
                {
                    // The row is already in the table, so setting k_vzorec here still lands in the
                    // tree data.
                    dr_pol["k_vzorec"] = (int)dr_vzorce[0]["kod"];
                }

            }//foreach dr in this._dsKV.Tables[0].Rows

            // plneni tabulky s vzorci
            foreach (DataRow dr in this._datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows)
            {
                ds_stromu.Vzorce.AddVzorceRow((int)dr["kod"], (string)dr["vzorec"]);

            }

            // Coefficients come from the calculation dataset, so a new element shows the set
            // resolved by the etapa walk rather than every loaded row.
            foreach (DataRow dr in this._vypocetDataSetKV.r_kv_koef.Rows)
            {

                DataRow dr_pol = null;

                dr_pol = ds_stromu.Koeficienty.NewRow();

                dr_pol["k_vzorec"] = (int)dr["k_vzorec"];
                dr_pol["koef"] = (decimal)dr["koef"];

                dr_pol["znacka"] = (string)dr["znacka"];

                ds_stromu.Koeficienty.Rows.Add(dr_pol);

            }//foreach dr in this._vypocetDataSetKV.r_kv_koef.Rows
            return ds_stromu;

        }


        public void OsetritZmenuVzorce(int iKodVzorce, string novyVzorec, Hashtable tableKoef)
        {
        }

        /// <summary>
        /// Every cell is read-only in the recapitulation.
        /// </summary>
        public bool JePovolenaEditace(int iKodRadku, int iIndexSloupce)
        {
            return false;
        }

        public void InicializujDropDownForm(int iKodRadku, int iIndexSloupce, DropDownFormInKV dropik, int iKodVzorce)
        {
        }
    }
}
