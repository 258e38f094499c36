/*
 * Exposes server-side data access to the client: most public methods pass their arguments straight
 * to the static AspeTabulky layer, and the rest build SQL text, call stored procedures and shape
 * the returned DataSets into selection lists for imports. The selection-list methods share a
 * common shape. They first load organisational units of the highest level, then add a second table
 * renamed "r_zakazky", and finally drop rows according to the current user's rights as reported by
 * modulAspeSpravce. Writes may run inside an explicit transaction, opened with ZacniTransakci and
 * closed with PotvrdTransakci or ZrusTransakci, as ZapisDataPR does for its two writes. The only
 * instance state is the caller's user code, captured when the object is constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;

using AspeServer;
using AspeServer.Interface;
using AspeSdilene.Enums;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Trida na klientu
    /// tyto metody, by v uplne idealnim pripade mely byt ukryte v servisni vrstve (coz sem sem nemuzu pouzit - 
    /// predpoklada to databazovou ulohu)
    /// </summary>
    public class ImportHelper : RemotingObject, IImportHelper
    {
        /// <summary>
        /// Set only in the constructor and never refreshed, so it keeps the code of the user who
        /// created the instance. The rights checks further down read KodAktualnihoUzivatele, not
        /// this field.
        /// </summary>
        private int _kod_uzivatele;
        public int KodUzivatele
        {
            get
            {
                return _kod_uzivatele;
            }

        }
        /// <summary>
        /// konstruktor- naplni dulezita data o aktualnim uzivateli
        /// </summary>
        public ImportHelper()
        {
            // Read at the moment of construction from SdileneObjekty, so the value reflects the
            // calling user at that time.
            _kod_uzivatele = SdileneObjekty.KodVolajicihoUzivatele;
        }

        #region metody volane klientem
        public void ProvedObecnyPrikaz(string prikaz, string nazev_tabulky)
        {
            AspeTabulky.ProvedObecnyPrikaz(prikaz, nazev_tabulky);
        }

        public System.Data.DataSet ProvedPrikazVracejiciData(string prikaz)
        {
            return AspeTabulky.ProvedPrikazVracejiciData(prikaz);
        }

        public System.Data.DataSet VytvorDefaultniVetu(string nazev_tabulky)
        {
            return AspeTabulky.VytvorDefaultniVetu(nazev_tabulky);
        }

        /// <summary>
        /// NovaTransakce is passed through unchanged, so the caller decides whether the update
        /// takes part in a transaction the caller has already opened.
        /// </summary>
        public void AktualizujVety(System.Data.DataSet ds_hodnoty, bool NovaTransakce)
        {
            AspeTabulky.AktualizujVety(ds_hodnoty, NovaTransakce);
        }

        /// <summary>
        /// The jagged result comes from AspeTabulky unchanged; VratKodZakSubd and VratKodEtaSubd
        /// read element [0][0] of the same kind of result as the code of the single row they
        /// insert.
        /// </summary>
        public int[][] ZalozNovouVetu(System.Data.DataSet ds_hodnoty, bool NovaTransakce)
        {
            return AspeTabulky.ZalozNovouVetu(ds_hodnoty, NovaTransakce);
        }

        public int[] ZalozNovouVetu(DataView dv, bool NovaTransakce)
        {
            return AspeTabulky.ZalozNovouVetu(dv, NovaTransakce);
        }

        public int[][] ZalozNoveVetySRelaci(DataSet ds_hodnoty, bool NovaTransakce)
        {
            return AspeTabulky.ZalozNoveVetySRelaci(ds_hodnoty, NovaTransakce);
        }

        /// <summary>
        /// dtParam is read by column position, not by name, and must have at least seven columns.
        /// Each column is gathered into its own list in row order, so position i in every list
        /// belongs to row i. For example, two parameter rows produce seven lists of two values
        /// each, and the first value in each list comes from the first row.
        /// </summary>
        public DataSet VratCenyProOceneniExcel(DataTable dtParam, int kodVar, int typTransakce)
        {
            SQLIntListCreator ilist_k_nabidky = new SQLIntListCreator();
            SQLVarcharListCreator ilist_typ_poradky= new SQLVarcharListCreator();
            SQLVarcharListCreator ilist_typ_koef = new SQLVarcharListCreator();
            SQLVarcharListCreator ilist_typ_zohleneni = new SQLVarcharListCreator();
            SQLVarcharListCreator ilist_typ_mat_prace = new SQLVarcharListCreator();
            SQLIntListCreator ilist_k_zohled = new SQLIntListCreator();
            SQLIntListCreator ilist_k_materialu = new SQLIntListCreator();
            foreach (DataRow row in dtParam.Rows)
            {
                // Columns 0, 5 and 6 go into integer lists and columns 1 to 4 into varchar lists,
                // so the column order of dtParam must match this layout.
                ilist_k_nabidky.AddValue(row[0]);
                ilist_typ_poradky.AddValue(row[1]);
                ilist_typ_koef.AddValue(row[2]);
                ilist_typ_zohleneni.AddValue(row[3]);
                ilist_typ_mat_prace.AddValue(row[4]);
                ilist_k_zohled.AddValue(row[5]);
                ilist_k_materialu.AddValue(row[6]);
            }
            // The argument order of the function call is typTransakce, kodVar, then the seven
            // lists in column order. It must match the parameter order of
            // dbo.uf_VratCenyOcenenyExcel.
            return AspeTabulky.ProvedPrikazVracejiciData("SELECT * FROM dbo.uf_VratCenyOcenenyExcel(" + typTransakce.ToString() + ","
                                                                                                    + kodVar.ToString() + ","
                                                                                                    + ilist_k_nabidky.ToString() + ","
                                                                                                    + ilist_typ_poradky.ToString() + ","
                                                                                                    + ilist_typ_koef.ToString() + ","
                                                                                                    + ilist_typ_zohleneni.ToString() + ","
                                                                                                    + ilist_typ_mat_prace.ToString() + ","
                                                                                                    + ilist_k_zohled.ToString() + ","
                                                                                                    + ilist_k_materialu.ToString() + ")");
        }

        public DataSet VratDataTabulky(string nazev_tabulky, string[] pole, string where)
        {
            return AspeTabulky.VratDataTabulky(nazev_tabulky, pole, where);
        }

        /// <summary>
        /// Returns the c_kv_pkv rows for the given k_kv as a SortedList from kod to k_typ_pkv,
        /// ordered by kod. If the query yields a null DataSet, the list comes back empty.
        /// </summary>
        public SortedList PouzitePKV(int k_kv)
        {
            object key = k_kv;
            SortedList ret = new SortedList();
            if(key != DBNull.Value)
            {
                
                DataSet ds = AspeTabulky.VratDataTabulky("c_kv_pkv", new string[] { "kod", "k_typ_pkv" }, "k_kv = " + key.ToString());                
                if(ds != null)
                {
                    foreach(DataRow row in ds.Tables[0].Rows)
                    {
                        // SortedList.Add throws ArgumentException on a duplicate key, so each kod
                        // may occur only once in the result.
                        ret.Add(row["kod"], row["k_typ_pkv"]);
                    }
                }              
            }
            return ret;

        }

        public object VratHodnotu(string pole, string tabulka, string podminka)
        {
            return AspeTabulky.VratHodnotu(pole, tabulka, podminka);
        }

        /// <summary>
        /// Callers pair this with exactly one of PotvrdTransakci or ZrusTransakci, as ZapisDataPR
        /// does.
        /// </summary>
        public void ZacniTransakci()
        {
            AspeTabulky.ZacniTransakci();
        }

        public void ZrusTransakci()
        {
            AspeTabulky.ZrusTransakci();
        }

        public void PotvrdTransakci()
        {
            AspeTabulky.PotvrdTransakci();
        }

        /// <summary>
        /// Gets or creates the vp_zak_subd row for a variant and a PKV type that has no
        /// k_dodavatel. For example, kodVar 5 and kodTypPKV 2 query "k_varianta = 5 and k_typ_pkv =
        /// 2". If no integer code comes back, a row with those two values is inserted, and its new
        /// code is returned.
        /// </summary>
        public int VratKodZakSubd(int kodVar, int kodTypPKV)
        {
            string sql = string.Format("select kod from vp_zak_subd where k_varianta = {0} and k_typ_pkv = {1} and k_dodavatel is null", kodVar, kodTypPKV);
            object kod = AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
            // Any result that is not a boxed int, such as null or DBNull when no row matches,
            // leads into the insert branch.
            if(kod is int)
            {
                return (int)kod;
            }
            else
            {
                DataSet ds = new DataSet();
                // The DataTable name selects the target table for ZalozNovouVetu, so it must be
                // exactly "vp_zak_subd". Only k_varianta and k_typ_pkv are supplied; no
                // k_dodavatel column is sent.
                DataTable dt = new DataTable("vp_zak_subd");

                dt.Columns.Add("k_varianta", typeof(int));
                dt.Columns.Add("k_typ_pkv", typeof(int));

                dt.Rows.Add(new object[] { kodVar, kodTypPKV });
                ds.Tables.Add(dt);

                return AspeTabulky.ZalozNovouVetu(ds)[0][0];                
            }

        }

        /// <summary>
        /// Same get-or-create pattern as VratKodZakSubd, keyed by stage and PKV type in
        /// vp_eta_subd.
        /// </summary>
        public int VratKodEtaSubd(int kodEta, int kodTypPKV)
        {
            string sql = string.Format("select kod from vp_eta_subd where k_etapa = {0} and k_typ_pkv = {1} and k_dodavatel is null", kodEta, kodTypPKV);
            object kod = AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
            if (kod is int)
            {
                return (int)kod;
            }
            else
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable("vp_eta_subd");

                dt.Columns.Add("k_etapa", typeof(int));
                dt.Columns.Add("k_typ_pkv", typeof(int));

                dt.Rows.Add(new object[] { kodEta, kodTypPKV });
                ds.Tables.Add(dt);

                return AspeTabulky.ZalozNovouVetu(ds)[0][0];
            }
        }

        public void SmazVety(DataSet ds_vety)
        {
            AspeTabulky.SmazVety(ds_vety);
        }

        public int NovyKod_RStrom()
        {
            return AspeTabulky.NovyKod_RStrom();
        }

        public int NovyKod_RStrom(int posun)
        {
            return AspeTabulky.NovyKod_RStrom(posun);
        }

        /// <summary>
        /// Removes from the "r_zakazky" table every row whose integer "hodnota" names a variant
        /// that the current user may not write. Rows whose hodnota is not an int are kept. A row
        /// whose variant lookup throws is also kept, because the exception is caught and the row is
        /// never marked. A null DataSet, a missing table or a missing column leaves everything
        /// unchanged.
        /// </summary>
        private void promazVariantyPodlePrav(DataSet ds)
        {
            if (ds != null)
            {
                if (ds.Tables.Contains("r_zakazky"))
                {
                    if (ds.Tables["r_zakazky"].Columns.Contains("hodnota"))
                    {
                        ArrayList badRows = new ArrayList();
                        foreach (System.Data.DataRow row in ds.Tables["r_zakazky"].Rows)
                        {
                            if (row["hodnota"] is int)
                            {
                                int kod_var = (int)row["hodnota"];
                                try { 
                                    if(!modulAspeSpravce.VratVariantu(kod_var).PravoAktualnihoUzivaka_Zapis)
                                    {
                                        badRows.Add(row);
                                    }
                                }
                                catch (System.Exception ) { }
                            }
                        }
                        // Rows are removed in a second pass, because removing rows from the
                        // collection during the first foreach would make the enumerator throw
                        // InvalidOperationException.
                        foreach (System.Data.DataRow row in badRows)
                        {
                            ds.Tables["r_zakazky"].Rows.Remove(row);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Builds the offer-import choices. The first table holds units of the level whose uroven
        /// is the maximum, and a second "r_zakazky" table holds variants joined to their orders.
        /// The variants are limited to those referenced by r_strom nodes of type 11, whose own
        /// typ_stav is not 1 and whose typ_ceny is 2 or 3. If the level lookup returns null, the
        /// method returns null.
        /// </summary>
        public DataSet VratDSVolebImportuNabid()
        {
            DataSet ds_volby = null;

            object _k_uroven = AspeTabulky.VratHodnotu("kod AS k_uroven", "c_typy_utvaru", "(uroven =  (SELECT     MAX(uroven) FROM  c_typy_utvaru))");
            if (_k_uroven != null)
            {
                int k_uroven = (int)_k_uroven;
                // popis joins the trimmed mark and the name; for example, znacka "U1 " and nazev
                // "Stred" give "U1 - Stred".
                string[] pole_ut = new string[] { "kod as hodnota", "RTRIM(ISNULL(znacka,''))+' - '+ ISNULL(nazev,'') as popis", "znacka", "nazev" };
                string where_ut = "k_uroven = " + k_uroven.ToString();

                ds_volby = AspeTabulky.VratDataTabulky("c_utvary", pole_ut, where_ut);

                // Here hodnota is the variant code. For example, order mark "Z1 ", name "Most" and
                // variant mark "V2" give popis "[Z1]Most : V2".
                string sql = "select r_zakazky.kod,r_zakazky.znacka,r_zakazky.nazev,r_zakazky_var.kod as hodnota,r_zakazky_var.znacka,r_zakazky_var.nazev,"
                    + "'[' + RTRIM(ISNULL(r_zakazky.znacka,''))+ ']'+ ISNULL(r_zakazky.nazev,'') + ' : '+ RTRIM(ISNULL(r_zakazky_var.znacka,'')) as popis"
                    + " from   r_zakazky_var INNER JOIN r_zakazky ON  r_zakazky_var.k_zakazka = r_zakazky.kod"
                    + " where r_zakazky_var.kod in (select k_vety from r_strom where k_typ_uzlu = 11) and  r_zakazky_var.typ_stav <> 1 and ( (r_zakazky_var.typ_ceny = 2) OR (r_zakazky_var.typ_ceny = 3))" +
                    " order by r_zakazky.znacka ";

                DataSet ds_zakazky = AspeTabulky.ProvedPrikazVracejiciData(sql);
                ds_zakazky.Tables[0].TableName = "r_zakazky";
                // A DataTable can belong to only one DataSet, so a copy is added instead of the
                // table that is still owned by ds_zakazky.
                ds_volby.Tables.Add(ds_zakazky.Tables[0].Copy());

            }
            // The variant filter runs last, so it sees the finished "r_zakazky" table with hodnota
            // as the variant code.
            promazVariantyPodlePrav(ds_volby);
            return ds_volby;
        }

        /// <summary>
        /// Unlike the parameterless overload, this one filters on the order's typ_stav instead of
        /// the variant's. If typ_stav is anything other than 1, only orders with typ_stav 0 are
        /// listed. If it is 1, orders with typ_stav 1 are also listed, provided none of their
        /// variants has typ_stav 1.
        /// </summary>
        public DataSet VratDSVolebImportuNabid(int typ_stav)
        {
            DataSet ds_volby = null;

            object _k_uroven = AspeTabulky.VratHodnotu("kod AS k_uroven", "c_typy_utvaru", "(uroven =  (SELECT     MAX(uroven) FROM  c_typy_utvaru))");
            if (_k_uroven != null)
            {
                int k_uroven = (int)_k_uroven;
                string[] pole_ut = new string[] { "kod as hodnota", "RTRIM(ISNULL(znacka,''))+' - '+ ISNULL(nazev,'') as popis", "znacka", "nazev" };
                string where_ut = "k_uroven = " + k_uroven.ToString();

                ds_volby = AspeTabulky.VratDataTabulky("c_utvary", pole_ut, where_ut);

                string sql = string.Empty;
                if (typ_stav != 1)
                {
                    sql = "select r_zakazky.kod,r_zakazky.znacka,r_zakazky.nazev,r_zakazky_var.kod as hodnota,r_zakazky_var.znacka,r_zakazky_var.nazev,"
                        + "'[' + RTRIM(ISNULL(r_zakazky.znacka,''))+ ']'+ ISNULL(r_zakazky.nazev,'') + ' : '+ RTRIM(ISNULL(r_zakazky_var.znacka,'')) as popis"
                        + " from   r_zakazky_var INNER JOIN r_zakazky ON  r_zakazky_var.k_zakazka = r_zakazky.kod"
                        + " where r_zakazky_var.kod in (select k_vety from r_strom where k_typ_uzlu = 11) and r_zakazky.typ_stav = 0 and ( (r_zakazky_var.typ_ceny = 2) OR (r_zakazky_var.typ_ceny = 3))" +
                        " order by r_zakazky.znacka ";
                }
                else
                {
                    sql = "select r_zakazky.kod,r_zakazky.znacka,r_zakazky.nazev,r_zakazky_var.kod as hodnota,r_zakazky_var.znacka,r_zakazky_var.nazev,"
                        + "'[' + RTRIM(ISNULL(r_zakazky.znacka,''))+ ']'+ ISNULL(r_zakazky.nazev,'') + ' : '+ RTRIM(ISNULL(r_zakazky_var.znacka,'')) as popis"
                        + " from   r_zakazky_var INNER JOIN r_zakazky ON  r_zakazky_var.k_zakazka = r_zakazky.kod"
                        + " where r_zakazky_var.kod in (select k_vety from r_strom where k_typ_uzlu = 11) and (r_zakazky.typ_stav =0 or r_zakazky.kod in (select kod from r_zakazky where kod not in (select k_zakazka from r_zakazky_var where typ_stav = 1) and typ_stav = 1)) and ( (r_zakazky_var.typ_ceny = 2) OR (r_zakazky_var.typ_ceny = 3)) " +
                        " order by r_zakazky.znacka ";
                }

                DataSet ds_zakazky = AspeTabulky.ProvedPrikazVracejiciData(sql);
                ds_zakazky.Tables[0].TableName = "r_zakazky";
                ds_volby.Tables.Add(ds_zakazky.Tables[0].Copy());
            }

            promazVariantyPodlePrav(ds_volby);
            return ds_volby;
        }

        /// <summary>
        /// Returns the orders for a supply-quantity import by calling the stored procedure with
        /// znacka. On a single-user client (JeToSingl) the procedure result is returned as is.
        /// Otherwise, rows are kept only if the user passes both the unit check and the variant
        /// rights check.
        /// </summary>
        public DataSet VratDSVolebImportuClenskeMn(string znacka)
        {
            bool hasRightForUtvar = false;
            ArrayList currentUserUtvary = new ArrayList();
            // Collects the unit codes the user may see. Without unit rights (PouzivatPravaNaUtvary
            // false), every unit from uv_utvary_last is collected. With unit rights, a unit is
            // collected only when the user's rights on it include Cteni.
            if (!modulAspeSpravce.JeToSingl)
            {
                // nezavol se pri singlovem klientovi, ale pak to nereserializuje zarizeni
                DataSet ds_utvary = AspeTabulky.ProvedPrikazVracejiciData("select * from uv_utvary_last");
                foreach (DataRow row in ds_utvary.Tables[0].Rows)
                {
                    if (!modulAspeSpravce.PouzivatPravaNaUtvary)
                    {
                        currentUserUtvary.Add(row["kod"]);
                    }
                    else
                    {
                        if (modulAspeSpravce.PouzivatPravaNaUtvary)
                        {
                            AspeServer.Interface.PRAVA_VARIANTY[] aRights = modulAspeSpravce.VratPravaPracovnika(Convert.ToInt32(row["kod"]), TYP_UZLU.UTVAR, KodAktualnihoUzivatele, true);
                            foreach (AspeServer.Interface.PRAVA_VARIANTY aRight in aRights)
                            {                               
                                if (aRight == AspeServer.Interface.PRAVA_VARIANTY.Cteni)
                                {
                                    currentUserUtvary.Add(row["kod"]);                                 
                                }
                            }
                        }
                    }
                }
            }


            // The parameter array comes from the procedure's own definition, and its first entry
            // receives znacka.
            SqlParameter[] parameters = AspeTabulky.VratStoredParams("dbo.usp_VratZakazkyProImportDodMnozstvi");
            parameters[0].Value = znacka;
            DataSet dsOut = AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratZakazkyProImportDodMnozstvi", parameters);
            //predelano kvuli rychlosti (v mysql se pouzivala funkce), ktera mela na vstupu variantu a vratila jakoby kompletni zakazku s nejak pojmenovanymi materialy a cenou zasobovatele.

            
            if (!modulAspeSpravce.JeToSingl)
            {
                // Clone copies the schema without data, and ImportRow then copies each accepted
                // row together with its values into the returned table.
                DataSet dsReturn = dsOut.Clone();
                foreach (System.Data.DataRow row in dsOut.Tables[0].Rows)
                {
                    // hasRightForUtvar is set again for every row, so one row's result never
                    // carries over to the next. The row's k_provadi must be one of the unit codes
                    // collected above.
                    if (modulAspeSpravce.PouzivatPravaNaUtvary)
                    {
                        if (currentUserUtvary.Contains(row["k_provadi"]))
                        {
                            hasRightForUtvar = true;
                        }
                        else hasRightForUtvar = false;
                    }
                    else hasRightForUtvar = true;
                    if (hasRightForUtvar)
                    {
                        // The row's hodnota serves as the variant code, both for the rights lookup
                        // and for finding the order.
                        AspeServer.Interface.PRAVA_VARIANTY[] aRights = modulAspeSpravce.VratPravaPracovnika(Convert.ToInt32(row["hodnota"]), AspeSdilene.Enums.TYP_UZLU.VARIANTA, KodAktualnihoUzivatele, true);
                        AspeServer.Interface.IZakazka zak = modulAspeSpravce.VratZakazku(Convert.ToInt32(row["hodnota"]));
                        // An order administrator (JeSpravce) also gets rows granted by
                        // PlnyPristup. Other users get rows only for Cteni or ZapisBezHR.
                        if (zak.JeSpravce(KodAktualnihoUzivatele))
                        {
                            foreach (AspeServer.Interface.PRAVA_VARIANTY aRight in aRights)
                            {
                                switch (aRight)
                                {
                                    case AspeServer.Interface.PRAVA_VARIANTY.Cteni:
                                    case AspeServer.Interface.PRAVA_VARIANTY.PlnyPristup:
                                    case AspeServer.Interface.PRAVA_VARIANTY.ZapisBezHR:
                                        dsReturn.Tables[0].ImportRow(row); break;
                                }
                            }
                        }
                        else
                        {
                            foreach (AspeServer.Interface.PRAVA_VARIANTY aRight in aRights)
                            {
                                if (aRight == AspeServer.Interface.PRAVA_VARIANTY.Cteni || aRight == AspeServer.Interface.PRAVA_VARIANTY.ZapisBezHR)
                                {
                                    dsReturn.Tables[0].ImportRow(row);
                                }
                            }
                        }
                    }
                }
                return dsReturn;
            }
            else return dsOut;
        }

        /// <summary>
        /// This variant of the choice lists applies no rights filter and no r_strom or typ_stav
        /// restriction. Here hodnota is the order code, and k_var_zakl is included as an extra
        /// column. Because of the join, an order with several variants of typ_ceny 2 or 3 appears
        /// once per such variant, with the same hodnota. If the level lookup returns null, the
        /// method returns null.
        /// </summary>
        public DataSet VratDSVolebImportu()
        {
            DataSet ds_volby = null;

            object _k_uroven = AspeTabulky.VratHodnotu("kod AS k_uroven", "c_typy_utvaru", "(uroven =  (SELECT     MAX(uroven) FROM  c_typy_utvaru))");
            if (_k_uroven != null)
            {
                int k_uroven = (int)_k_uroven;
                string[] pole_ut = new string[] { "kod as hodnota", "RTRIM(ISNULL(znacka,''))+' - '+ ISNULL(nazev,'') as popis", "znacka", "nazev" };
                string where_ut = "k_uroven = " + k_uroven.ToString();

                ds_volby = AspeTabulky.VratDataTabulky("c_utvary", pole_ut, where_ut);

                string[] pole_z = new string[] { "r_zakazky.kod as hodnota", "'[' + RTRIM(ISNULL(r_zakazky.znacka,''))+ ']'+ ISNULL(r_zakazky.nazev,'') + ' : '+ RTRIM(ISNULL(r_zakazky_var.znacka,'')) as popis", "r_zakazky.znacka", "r_zakazky.nazev","r_zakazky.k_var_zakl" };
                string from_z ="r_zakazky INNER JOIN r_zakazky_var ON  r_zakazky_var.k_zakazka = r_zakazky.kod";
                // pouzivatel tuto zakazku pred sebou nikdy neuvidi, nicmene pokud se nedostane do DB,tak se neprovede ani propocet.
                
                string where_z = "( (r_zakazky_var.typ_ceny = 2) OR (r_zakazky_var.typ_ceny = 3)) order by r_zakazky.znacka";

                DataSet ds_zakazky = AspeTabulky.VratDataTabulky(from_z, pole_z, where_z);
                ds_zakazky.Tables[0].TableName = "r_zakazky";
                ds_volby.Tables.Add(ds_zakazky.Tables[0].Copy());

            }
            return ds_volby;
        }

        /// <summary>
        /// Follows the same pattern as VratDSVolebImportuClenskeMn, but the stored procedure takes
        /// typ_stav instead of an order mark. The unit check uses k_provadi, and the variant rights
        /// check uses hodnota.
        /// </summary>
        public DataSet VratDSVolebImportuVar(int typ_stav)
        {
            bool hasRightForUtvar = false;
            ArrayList currentUserUtvary = new ArrayList();
            if (!modulAspeSpravce.JeToSingl)
            {
                // nezavol se pri singlovem klientovi, ale pak to nereserializuje zarizeni
                DataSet ds_utvary = AspeTabulky.ProvedPrikazVracejiciData("select * from uv_utvary_last");
                foreach (DataRow row in ds_utvary.Tables[0].Rows)
                {
                    if (!modulAspeSpravce.PouzivatPravaNaUtvary)
                    {
                        currentUserUtvary.Add(row["kod"]);
                    }
                    else
                    {
                        if (modulAspeSpravce.PouzivatPravaNaUtvary)
                        {
                            AspeServer.Interface.PRAVA_VARIANTY[] aRights = modulAspeSpravce.VratPravaPracovnika(Convert.ToInt32(row["kod"]), TYP_UZLU.UTVAR, KodAktualnihoUzivatele, true);
                            foreach (AspeServer.Interface.PRAVA_VARIANTY aRight in aRights)
                            {
                                if (aRight == AspeServer.Interface.PRAVA_VARIANTY.Cteni)
                                {
                                    currentUserUtvary.Add(row["kod"]);
                                }
                            }
                        }
                    }
                }
            }

            SqlParameter[] pars = AspeTabulky.VratStoredParams("usp_VratDSimportVar");
            pars[0].Value = typ_stav;
            // The first entry of the parameter array, as defined by usp_VratDSimportVar, receives
            // typ_stav.
            DataSet dsOut = AspeTabulky.ProvedProceduruVracejiciData("usp_VratDSimportVar", pars);
            if(!modulAspeSpravce.JeToSingl)
            {
                DataSet dsReturn = dsOut.Clone();
                foreach (System.Data.DataRow row in dsOut.Tables[0].Rows)
                {
                    if (modulAspeSpravce.PouzivatPravaNaUtvary)
                    {                        
                        if (currentUserUtvary.Contains(row["k_provadi"]))
                        {
                            hasRightForUtvar = true;
                        }
                        else hasRightForUtvar = false;
                    }
                    else hasRightForUtvar = true;
                    if (hasRightForUtvar)
                    {
                        AspeServer.Interface.PRAVA_VARIANTY[] aRights = modulAspeSpravce.VratPravaPracovnika(Convert.ToInt32(row["hodnota"]), AspeSdilene.Enums.TYP_UZLU.VARIANTA, KodAktualnihoUzivatele, true);
                        AspeServer.Interface.IZakazka zak = modulAspeSpravce.VratZakazku(Convert.ToInt32(row["hodnota"]));
                        // An order administrator also gets rows granted by PlnyPristup. Other
                        // users get rows only for Cteni or ZapisBezHR.
                        if (zak.JeSpravce(KodAktualnihoUzivatele))
                        {
                            foreach (AspeServer.Interface.PRAVA_VARIANTY aRight in aRights)
                            {
                                switch (aRight)
                                {
                                    case AspeServer.Interface.PRAVA_VARIANTY.Cteni:
                                    case AspeServer.Interface.PRAVA_VARIANTY.PlnyPristup:
                                    case AspeServer.Interface.PRAVA_VARIANTY.ZapisBezHR:
                                        dsReturn.Tables[0].ImportRow(row); break;
                                }
                            }
                        }
                        else
                        {
                            foreach(AspeServer.Interface.PRAVA_VARIANTY aRight in aRights)
                            {
                                if (aRight == AspeServer.Interface.PRAVA_VARIANTY.Cteni || aRight == AspeServer.Interface.PRAVA_VARIANTY.ZapisBezHR)
                                {
                                    dsReturn.Tables[0].ImportRow(row);
                                }
                            }
                        }
                    }

                }
                return dsReturn;
            } else return dsOut;
        }
        #endregion

        /// <summary>
        /// Runs three SELECTs in one batch and names the result tables by position. The first
        /// statement adds kod_root and the category path, with CHAR(215) replaced by '~', in front
        /// of all C_KATEGORIE columns. Changing the order of the statements would mislabel the
        /// tables.
        /// </summary>
        public DataSet VratDataProImportZatrideni()
        {
            DataSet dsOut = AspeTabulky.ProvedPrikazVracejiciData("select dbo.uf_VratRootKategorie(kod) as kod_root, " +
                "REPLACE(dbo.uf_VratCestuKategorie(kod), CHAR(215),'~') as cesta,* from C_KATEGORIE; " +
                "select * from c_typy_zatrideni;" +
                "select * from c_zatrideni");
            dsOut.Tables[0].TableName = "c_kategorie";
            dsOut.Tables[1].TableName = "c_typy_zatrideni";
            dsOut.Tables[2].TableName = "c_zatrideni";
            return dsOut;
        }

        /// <summary>
        /// Writes the related rows of ds_PR and the rows of ds_DodatkMnozstvi in a single
        /// transaction, so they are committed together or rolled back together.
        /// </summary>
        public void ZapisDataPR(DataSet ds_PR, DataSet ds_DodatkMnozstvi)
        {
            AspeTabulky.ZacniTransakci();
            try
            {
                // Both writes pass false for NovaTransakce and run inside the transaction opened
                // just above.
                AspeTabulky.ZalozNoveVetySRelaci(ds_PR, false);
                AspeTabulky.ZalozNovouVetu(ds_DodatkMnozstvi, false);
                AspeTabulky.PotvrdTransakci();
            }
            catch(AspeSdilene.AspeException)
            {
                // Only AspeException triggers the rollback. The bare throw then rethrows it with
                // its original stack trace, while other exception types propagate without a
                // ZrusTransakci call here.
                AspeTabulky.ZrusTransakci();
                throw;
            }
        }
    }
}
