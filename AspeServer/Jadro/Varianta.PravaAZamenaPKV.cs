/*
 * Holds the parts of a variant that change calculation item categories, check the current user's
 * read, write and delete rights, swap price-list items (PKV) and return lookup data sets. The
 * category methods build one SQL batch. The batch collects every descendant of the variant's stage
 * nodes into a table variable and then updates the matching item rows. The three rights properties
 * share a cached rights array, `pravaAktualnihoUzivaka`, which is reloaded when it is empty or
 * when `akt_uzivatel_old` no longer matches the logged-in user. Both `ZamenPKV` overloads wrap
 * `zamenPKVinternal` in one transaction. The remaining readers return `DataSet`s from stored
 * procedures or inline queries.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;

using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        public void SapNastavKategoriiHmot(int kodNO, string znacka, object mj, object kategorie, object novaKategorie)
        {
            // The batch ends with the update's WHERE clause and a trailing space, so the unit and
            // category filters appended below extend that clause. Quotes in the mark are doubled,
            // so O'K becomes 'O''K', and a null mark matches an empty trimmed mark.
            string sqlCmd = string.Format(
                @"declare @SoucTab table (kod int)
					declare NaslCursor Cursor Local
					for select kod from r_strom 
					where k_vety = any(select k_etapa from v_etapy_no where k_no = {0}) and k_typ_uzlu = 12

					declare @b int
					open NaslCursor --otevreni kurzoru
					fetch next from NaslCursor into @b
					while @@fetch_status = 0
					begin 
						insert into @SoucTab select k_vety from uf_Nasledniky(@b, 15)
						fetch next from NaslCursor into @b
					end

					update r_polozky_kalk 
					set k_kategorie = {2}
					where k_polozka = any(select kod from @SoucTab)
					and rtrim(znacka) = '{1}'
					and k_typ_pkv = any(select kod from c_kv_typy where typ_pkv <> 3 and typ_pkv <> 4) ",
                kodNO, (znacka ?? string.Empty).Replace("'", "''"), sqlKategorie(novaKategorie));

            // Only a boxed `int` counts as a unit; null, DBNull or any other numeric type produces
            // the `is null` filter. Example: mj = 5 and kategorie = null append " and k_mj = 5 and
            // k_kategorie is null".
            if (mj is int)
            {
                sqlCmd += " and k_mj = " + mj.ToString();
            }
            else
            {
                sqlCmd += " and k_mj is null";
            }

            // The current category is matched exactly, so only rows still holding the old value
            // are changed.
            if (kategorie is int)
            {
                sqlCmd += " and k_kategorie = " + kategorie.ToString();
            }
            else
            {
                sqlCmd += " and k_kategorie is null";
            }

            // The batch runs as a single command; its returned data is not used.
            ProvedPrikazVracejiciData(sqlCmd);
        }

        /// <summary>
        /// Renders the new category as a SQL literal: null or DBNull gives the text null, so the
        /// SET clears the column. Anything else goes through `Convert.ToInt32` with the invariant
        /// culture, so "7" gives 7 and 7.6 gives 8. A value that cannot be converted throws before
        /// any SQL runs.
        /// </summary>
        private static string sqlKategorie(object hodnota)
        {
            if (hodnota == null || hodnota is DBNull)
                return "null";
            return Convert.ToInt32(hodnota, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Applies the same category change as `SapNastavKategoriiHmot`, but only for PKV types
        /// whose `typ_pkv` is 3 or 4. It updates `r_polozky_subd` rows first and then
        /// `r_polozky_kalk` rows. The filters are built before the batch because each one is
        /// inserted in two places.
        /// </summary>
        public void SapNastavKategoriiSubdodavek(int kodNO, string znacka, object mj, object kategorie, object novaKategorie)
        {
            string mjEx = "";
            string kategorieEx = "";
            if (mj is int)
            {
                mjEx = " and k_mj = " + mj.ToString();
            }
            else
            {
                mjEx = " and k_mj is null";
            }

            if (kategorie is int)
            {
                kategorieEx = " and k_kategorie = " + kategorie.ToString();
            }
            else
            {
                kategorieEx = " and k_kategorie is null";
            }

            // In the first update `{3}` sits inside the `r_polozky` subquery, so the unit filter
            // applies to the parent item while `{4}` filters the `r_polozky_subd` row. In the
            // second update both filters apply to `r_polozky_kalk` itself.
            string sqlCmd = string.Format(
                @"declare @SoucTab table (kod int)
					declare NaslCursor Cursor Local
					for select kod from r_strom 
					where k_vety = any(select k_etapa from v_etapy_no where k_no = {0}) and k_typ_uzlu = 12

					declare @b int
					open NaslCursor --otevreni kurzoru
					fetch next from NaslCursor into @b
					while @@fetch_status = 0
					begin 
						insert into @SoucTab select k_vety from uf_Nasledniky(@b, 15)
						fetch next from NaslCursor into @b
					end

					update r_polozky_subd 
					set k_kategorie = {2}
					where k_polozka = any(select kod from r_polozky where kod = any(select kod from @SoucTab) and rtrim(znacka) = '{1}'
					{3})
					{4}
					and k_typ_pkv = any(select kod from c_kv_typy where typ_pkv = 3 or typ_pkv = 4)

					update r_polozky_kalk 
					set k_kategorie = {2}
					where k_polozka = any(select kod from r_polozky where kod = any(select kod from @SoucTab)) and rtrim(znacka) = '{1}'
					{3}
					{4}
					and k_typ_pkv = any(select kod from c_kv_typy where typ_pkv = 3 or typ_pkv = 4) ",
                kodNO, (znacka ?? string.Empty).Replace("'", "''"), sqlKategorie(novaKategorie), mjEx, kategorieEx);
            ProvedPrikazVracejiciData(sqlCmd);
        }

        /// <summary>
        /// pravo aktualniho uzivatele na zapis
        /// </summary>
        public bool PravoAktualnihoUzivaka_Zapis
        {
            // Reloads rights for this variant when the cache is empty or another user has logged
            // in, so rights for a previous user are never reused.
            get
            {
                if (pravaAktualnihoUzivaka.Length == 0
                    || akt_uzivatel_old != AspeSpravce.KodAktualnihoUzivatele)
                {
                    pravaAktualnihoUzivaka = AspeSpravce.VratPravaPracovnika(KodVety, TYP_UZLU.VARIANTA, AspeSpravce.KodAktualnihoUzivatele);
                }
                // Records which user the cache belongs to, so the next read by the same user skips
                // the reload.
                akt_uzivatel_old = AspeSpravce.KodAktualnihoUzivatele;
                foreach (PRAVA_VARIANTY p in pravaAktualnihoUzivaka)
                {
                    // The variant's write right alone is not enough; the unit check below must
                    // also pass. That check runs only when `Zapsat` is found.
                    if (p == PRAVA_VARIANTY.Zapsat &&
                        pravoZapisuZUtvaru())
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Decides whether the unit that carries out the variant's contract lets the current user
        /// write. Single-user mode always allows it. A contract without an integer `k_provadi`
        /// always denies it.
        /// </summary>
        private bool pravoZapisuZUtvaru()
        {
            if(modulAspeServer.modulAspeSpravce.JeToSingl)
                return true;
            string sqlZjistiKUa = "select k_provadi from r_zakazky where kod in (select k_zakazka from r_zakazky_var where kod = {0})";
            object uaZak = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sqlZjistiKUa, KodVety));
            if (uaZak is int)
            {
                int zakUa = (int)uaZak;
                ArrayList arNadrUtvary;
                // Without unit-level rights, the user may write when their own unit is the
                // contract's unit or any ancestor of it. Example: contract unit 40 has parent 12,
                // and unit 12 has no parent, so the chain is [40, 12]. A user in unit 12 passes
                // and a user in unit 7 does not.
                if (!modulAspeServer.modulAspeSpravce.PouzivatPravaNaUtvary)//kontroluji jen dane zak. nevyzaduji dalsi pravo
                {
                    arNadrUtvary = new ArrayList();
                    string sqlKUParent = "select k_predch from c_utvary where kod = {0}";
                    // Climbs `c_utvary.k_predch`. The loop stops once the lookup returns something
                    // other than an int, such as DBNull for a unit without a parent.
                    while (uaZak is int)
                    {
                        arNadrUtvary.Add((int)uaZak);
                        uaZak = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sqlKUParent, (int)uaZak));
                    }
                    return arNadrUtvary.Contains(AspeSpravce.KodUtvaruAktualnihoUzivatele);
                }

                // With unit-level rights on, the unit's rights for the user decide. The returned
                // array must have at least one element, because element 0 is read directly.
                PRAVA_VARIANTY[] userPermitions = AspeSpravce.VratPravaPracovnika(zakUa,TYP_UZLU.UTVAR, AspeSpravce.KodAktualnihoUzivatele, true);
                PRAVA_VARIANTY userPerm = userPermitions[0];
                // A first entry of `Nemeni` or `Zadne_pravo` denies write access even if `Zapsat`
                // appears later in the array.
                if(userPerm == PRAVA_VARIANTY.Nemeni || userPerm== PRAVA_VARIANTY.Zadne_pravo) return false;
                foreach (PRAVA_VARIANTY p in  userPermitions)
                {
                    if (p== PRAVA_VARIANTY.Zapsat) return true;
                }
                return false;
                
            }
            return false;
        }
        /// <summary>
        /// pravo aktualniho uzivaka na cteni
        /// </summary>
        public bool PravoAktualnihoUzivaka_Cteni
        {
            // Uses the same cache refresh as the write property, but needs only `Cist`; no unit
            // check applies to reading.
            get
            {
                if (pravaAktualnihoUzivaka.Length == 0
                    || akt_uzivatel_old != AspeSpravce.KodAktualnihoUzivatele)
                {
                    pravaAktualnihoUzivaka = AspeSpravce.VratPravaPracovnika(KodVety, TYP_UZLU.VARIANTA, AspeSpravce.KodAktualnihoUzivatele);
                }
                akt_uzivatel_old = AspeSpravce.KodAktualnihoUzivatele;
                foreach (PRAVA_VARIANTY p in pravaAktualnihoUzivaka)
                {
                    if (p == PRAVA_VARIANTY.Cist)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// pravo aktualniho uzivaka na mazani
        /// </summary>
        public bool PravoAktualnihoUzivaka_Mazani
        {
            // Needs only `Smazat` in the cached variant rights; no unit check applies to deleting.
            get
            {
                if (pravaAktualnihoUzivaka.Length == 0
                    || akt_uzivatel_old != AspeSpravce.KodAktualnihoUzivatele)
                {
                    pravaAktualnihoUzivaka = AspeSpravce.VratPravaPracovnika(KodVety, TYP_UZLU.VARIANTA, AspeSpravce.KodAktualnihoUzivatele);
                }
                akt_uzivatel_old=AspeSpravce.KodAktualnihoUzivatele;
                foreach (PRAVA_VARIANTY p in pravaAktualnihoUzivaka)
                {
                    if (p == PRAVA_VARIANTY.Smazat)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Replaces items for every code in `co_kody` inside one transaction, so a failure on any
        /// code rolls back the codes already processed. Each element must be a boxed `int`. The
        /// method returns true or throws: on any error the transaction is rolled back and a new,
        /// empty `Exception` is thrown instead of the original one.
        /// </summary>
        public bool ZamenPKV(ArrayList co_kody, TYP_UZLU co_typ, string co_znacka, int co_k_mj, decimal co_jc, int co_typ_ciselniku, TYP_UZLU cim_typ, int cim_kod, decimal koef, ArrayList alOldPKV, ArrayList alNewPKV, bool zArchivu)
        {
            bool pom = false;
            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                for (int i = 0; i < co_kody.Count; i++)
                {
                    zamenPKVinternal((int)co_kody[i], co_typ, co_znacka, co_k_mj, co_jc, co_typ_ciselniku, cim_typ, cim_kod, koef, alOldPKV, alNewPKV, zArchivu);
                }
                pom = true;
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw new Exception();
            }

            return pom;

        }

        /// <summary>
        /// Single-code form of the method above, with the same transaction, rollback and rethrow
        /// behaviour.
        /// </summary>
        public bool ZamenPKV(int co_kod, TYP_UZLU co_typ, string co_znacka, int co_k_mj, decimal co_jc, int co_typ_ciselniku, TYP_UZLU cim_typ, int cim_kod, decimal koef, ArrayList alOldPKV, ArrayList alNewPKV, bool zArchivu)
        {
            bool pom = false;
            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                zamenPKVinternal(co_kod, co_typ, co_znacka, co_k_mj, co_jc, co_typ_ciselniku, cim_typ, cim_kod, koef, alOldPKV, alNewPKV, zArchivu);
                pom = true;
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw new Exception();
            }

            return pom;
        }

        /// <summary>
        /// Fills the parameters of `usp_VratDataProZamenuPKV_Akce` by position. The index order
        /// must match the procedure's parameter list as returned by `VratStoredParams`.
        /// </summary>
        private void zamenPKVinternal(int co_kod, TYP_UZLU co_typ, string co_znacka, int co_k_mj, decimal co_jc, int co_typ_ciselniku, TYP_UZLU cim_typ, int cim_kod, decimal koef, ArrayList alOldPKV, ArrayList alNewPKV, bool zArchivu)
        {

            string nazevProcedure = "usp_VratDataProZamenuPKV_Akce";
            SqlParameter[] parameters = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(nazevProcedure);
            parameters[0].Value = co_typ_ciselniku;
            parameters[1].Value = co_kod;
            parameters[2].Value = (int)co_typ;
            parameters[3].Value = co_znacka;
            parameters[4].Value = co_k_mj;
            // Maps the replacement node type to a number from 0 to 5. Any other `cim_typ` leaves
            // parameter 5 with whatever value `VratStoredParams` supplied.
            switch (cim_typ)
            {
                case TYP_UZLU.KVP_HMOTY:
                    parameters[5].Value = 0;
                    break;
                case TYP_UZLU.KVP_PROFESE:
                    parameters[5].Value = 1;
                    break;
                case TYP_UZLU.KVP_STROJE:
                    parameters[5].Value = 2;
                    break;
                case TYP_UZLU.KVP_OSTATNI:
                    parameters[5].Value = 3;
                    break;
                case TYP_UZLU.KVP_SUBD:
                    parameters[5].Value = 4;
                    break;
                case TYP_UZLU.KVP_Dod_Skupina:
                    parameters[5].Value = 5;
                    break;
            }
            parameters[6].Value = cim_kod;
            parameters[7].Value = koef;
            parameters[8].Value = co_jc;

            // The old and new PKV lists are passed only when the old list has entries, so
            // `alNewPKV` is never read when `alOldPKV` is empty. Both lists must hold boxed
            // `int`s.
            if (alOldPKV.Count > 0)
            {
                SQLIntListCreator slc = new SQLIntListCreator();
                for (int i = 0; i < alOldPKV.Count; i++)
                {
                    slc.AddValue((int)alOldPKV[i]);
                }
                parameters[9].Value = slc.GetList();

                slc = new SQLIntListCreator();
                for (int i = 0; i < alNewPKV.Count; i++)
                {
                    slc.AddValue((int)alNewPKV[i]);
                }
                parameters[10].Value = slc.GetList();
            }
            parameters[11].Value = zArchivu;
            AspeSpravce.AspeTabulky.ProvedProceduru(nazevProcedure, parameters);
        }

        /// <summary>
        /// Returns the selection data for a PKV swap on node `kod`. Note that `grupovat` is
        /// inverted when it is passed: true sends 0 and false sends 1.
        /// </summary>
        public DataSet VratDataProZmenuPKV(int kod, TYP_UZLU typ_uzlu, int typ_ciselniku, bool grupovat)
        {
            string nazevProcedure = "usp_VratDataProZamenuPKV_Vybery";

            SqlParameter[] parameters = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(nazevProcedure);
            parameters[0].Value = kod;
            parameters[1].Value = (int)typ_uzlu;
            parameters[2].Value = typ_ciselniku;
            parameters[3].Value = grupovat ? 0 : 1;


            return AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(nazevProcedure, parameters);


        }

        /// <summary>
        /// Unlike the parameterless readers below, this one uses the variant code it is given
        /// rather than this variant's `_kod`.
        /// </summary>
        public DataSet VratDodavatele(int k_varianta)
        {
            SqlParameter[] parameters = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ses_dodavatele");
            parameters[0].Value = k_varianta;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ses_dodavatele", parameters);
        }

        public DataSet VratDodavateleZP()
        {
            int local_kod = this._kod;
            string nazevProcedure = "usp_VratDodavateleZP";
            SqlParameter[] parameters = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(nazevProcedure);
            parameters[0].Value = local_kod;
            return AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(nazevProcedure, parameters);
        }

        public DataSet VratObjednateleZP()
        {
            int local_kod = this._kod;
            string nazevProcedure = "usp_VratObjednateleZP";
            SqlParameter[] parameters = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(nazevProcedure);
            parameters[0].Value = local_kod;
            return AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(nazevProcedure, parameters);
        }


        /// <summary>
        /// Passes this variant's tree node code (`KodRStrom`), not its record code `_kod`, to the
        /// procedure.
        /// </summary>
        public DataSet VratMJVarianty()
        {
            int local_kod = this.KodRStrom;
            string nazevProcedure = "usp_VratMJVar";
            SqlParameter[] parameters = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(nazevProcedure);
            parameters[0].Value = local_kod;
            return AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(nazevProcedure, parameters);
        }

        public DataSet VratDodavateleFA()
        {
            int local_kod = this._kod;
            string nazevProcedure = "usp_VratDodavateleFA";
            SqlParameter[] parameters = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(nazevProcedure);
            parameters[0].Value = local_kod;
            return AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(nazevProcedure, parameters);
        }

        public DataSet VratObjednateleFA()
        {
            int local_kod = this._kod;
            string nazevProcedure = "usp_VratObjednateleFA";
            SqlParameter[] parameters = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(nazevProcedure);
            parameters[0].Value = local_kod;
            return AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(nazevProcedure, parameters);
        }

        /// <summary>
        /// Returns two tables: the group list `ciselnikZBV`, and the stored descriptions of
        /// addendum `kodDodatek` as `popisZBV`. `popisZBV` includes a `zmena` column that always
        /// starts at 0.
        /// </summary>
        public DataSet VratPopisSkupinyZBV(int kodDodatek)
        {
            DataSet ds = new DataSet();
            try
            {
                DataSet dsCiselnik = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, znacka, nazev FROM c_skupiny_dod ORDER BY znacka");
                DataSet dsPopisy = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, k_skupina, k_dodatek, popis, 0 as zmena FROM r_dodatky_popis_skupin WHERE k_dodatek = " + kodDodatek.ToString());
                dsCiselnik.Tables[0].TableName = "ciselnikZBV";
                dsPopisy.Tables[0].TableName = "popisZBV";

                // The tables are copied because a `DataTable` that still belongs to one `DataSet`
                // cannot be added to another.
                ds.Tables.Add(dsCiselnik.Tables[0].Copy());
                ds.Tables.Add(dsPopisy.Tables[0].Copy());
            }
            catch (IndexOutOfRangeException)
            {
                // A query that returns no table makes `Tables[0]` throw
                // `IndexOutOfRangeException`, which is reported as the `NajitOdstrane` error.
                throw new AspeException(ErrorID.NajitOdstrane, AspeServer.SdileneObjekty.ChyboveHlaseni(ErrorID.NajitOdstrane));
            }

            return ds;
        }

        public DataSet VratPopisSkupinyZBVSZ()
        {
            DataSet ds = new DataSet();
            try
            {
                // Builds the label from the value plus one and the description, so value 0 with
                // description X becomes "1 - X". The `STR` padding is trimmed away.
                DataSet dsCiselnik = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT hodnota, LTRIM(RTRIM(STR(hodnota + 1))) + ' - ' + popis as popis, poznamka FROM s__vyctove_typy WHERE tabulka = 'r_dodatky' AND sloupec = 'typ_SZ_typologie' ORDER BY poradi");
                dsCiselnik.Tables[0].TableName = "ciselnikZBV";

                ds.Tables.Add(dsCiselnik.Tables[0].Copy());
            }
            catch (IndexOutOfRangeException)
            {
                throw new AspeException(ErrorID.NajitOdstrane, AspeServer.SdileneObjekty.ChyboveHlaseni(ErrorID.NajitOdstrane));
            }

            return ds;
        }

        public DataSet VratZaznamySkupinyZBV()
        {
            // Numeric marks sort by their integer value, so "10" follows "9". Non-numeric marks
            // get NULL, which SQL Server sorts first, and ties are ordered by the mark text.
            // Example: "10", "2", "A" are returned as "A", "2", "10".
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, znacka, nazev FROM c_skupiny_dod ORDER BY CASE ISNUMERIC(znacka) WHEN 1 THEN CAST(CAST(znacka AS MONEY) AS INT) ELSE NULL END, znacka");
        }

        /// <summary>
        /// Finds the tree node of type 17 for addendum `kodZBV` and takes its parent. It reads that
        /// parent's path from this variant's descendant list and appends "/[mark - name]". Example:
        /// path "/A/B", mark "Z1" and name "Zmena" give "/A/B/[Z1 - Zmena]".
        /// </summary>
        public string VratObjCestuZBV(int kodZBV)
        {
            DataSet dataCesta = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT cesta + '/[' + (SELECT RTRIM(LTRIM(ISNULL(znacka, ''))) + ' - ' + RTRIM(LTRIM(ISNULL(nazev, ''))) FROM r_dodatky WHERE kod = " + kodZBV.ToString() + ") + ']' FROM uf__kVAR_VsechnyNaslednikySCestou(" + KodRStrom + ") WHERE kod = (SELECT k_predch FROM r_strom WHERE k_typ_uzlu = 17 and k_vety = " + kodZBV.ToString() + ")");
            // Returns null when there is no matching parent row, and also when the addendum row is
            // missing, because the NULL subquery makes the concatenated value NULL.
            if (dataCesta != null && dataCesta.Tables.Count > 0 && dataCesta.Tables[0].Rows.Count > 0 && !dataCesta.Tables[0].Rows[0][0].Equals(DBNull.Value))
            {
                return dataCesta.Tables[0].Rows[0][0].ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Lists top-level data bases (`k_predch` null) into an empty copy of the same schema. Rows
        /// with a blank `typ_dz` are always kept. Other rows are kept only when they pass one of
        /// the type checks below.
        /// </summary>
        public DataSet VratSeznamDZ()
        {
            string[] pole = { "*" };
            DataSet dsDZSeznam = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz", pole, "k_predch is null");
            DataSet dsDZFilter = dsDZSeznam.Clone();
            if (dsDZSeznam != null && dsDZSeznam.Tables.Count > 0)
            {
                foreach (DataRow row in dsDZSeznam.Tables[0].Rows)
                {
                    if (row["typ_dz"] == null || row["typ_dz"] == DBNull.Value || row["typ_dz"].ToString().Trim() == string.Empty)
                    {
                        dsDZFilter.Tables[0].Rows.Add(row.ItemArray);
                    }
                    else
                    {
                        // A URS row is kept only when its `vazba` equals the installation's
                        // license hash. OTSKP69 and TSPSK rows are kept without that condition.
                        if (modulAspeServer.JeToURS(row["typ_dz"].ToString().Trim()) && row["vazba"] != null && row["vazba"] != DBNull.Value && modulAspeServer.LicenseHash() == row["vazba"].ToString().Trim())
                        {
                            dsDZFilter.Tables[0].Rows.Add(row.ItemArray);
                        }
                        if (modulAspeServer.JeToOTSKP69(row["typ_dz"].ToString().Trim()))
                        {
                            dsDZFilter.Tables[0].Rows.Add(row.ItemArray);
                        }
                        if (modulAspeServer.JeToTSPSK(row["typ_dz"].ToString().Trim()))
                        {
                            dsDZFilter.Tables[0].Rows.Add(row.ItemArray);
                        }
                    }
                }
                // The filter columns are removed so callers never receive the type or license
                // binding.
                dsDZFilter.Tables[0].Columns.Remove("typ_dz");
                dsDZFilter.Tables[0].Columns.Remove("vazba");
                return dsDZFilter;
            }
            else
            {
                return null;
            }           
        }
        /// <summary>
        /// Returns a single top-level data base by code, without the type and license filtering of
        /// the parameterless overload.
        /// </summary>
        public DataSet VratSeznamDZ(int kod)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT * FROM d_str_dz WHERE k_predch is NULL and kod =" + kod.ToString() + " ORDER BY znacka");
        }

        /// <summary>
        /// Returns one calculation item with its unit mark, PKV type mark and supplier mark and
        /// name resolved through left joins. The lookup columns are null when the references are
        /// missing.
        /// </summary>
        public DataSet VratPolozkuKalkulace(int kod)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rpk.znacka, rpk.nazev, rpk.mnozstvi, rpk.jc, rpk.jc_puv, rpk.k_mj, rpk.k_dodavatel, rpk.k_typ_pkv, rpk.varianta, rpk.jhm1, rpk.jhm2, rpk.dz, cm.znacka as mj, cp.znacka as dodavatel, cp.nazev as dodavatel_nazev, ckt.znacka as znacka_pkv FROM r_polozky_kalk rpk LEFT JOIN c_mj cm ON (cm.kod = rpk.k_mj) LEFT JOIN c_kv_typy ckt ON (ckt.kod = rpk.k_typ_pkv) LEFT JOIN c_partneri cp ON (cp.kod = rpk.k_dodavatel) WHERE rpk.kod = " + kod);
        }

        /// <summary>
        /// Chooses the source table by `kodPKV`: 1 is `d_agregace`, 2 `d_hmoty`, 3 `d_profese`, 4
        /// `d_stroje` and 5 `d_ostatni`. Every branch returns the same column list, so callers can
        /// read any result the same way. Columns a table lacks come back as null, for example the
        /// supplier for `d_stroje`. Any other value returns null.
        /// </summary>
        public DataSet VratPolozkuDatZakladny(int kodPol, int kodPKV)
        {
            switch (kodPKV)
            {
                case 1:
                    return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT da.znacka, da.nazev, null as mnozstvi, da.jnc as jc, da.k_mj, da.k_dodavatel, da.k_typ_pkv, da.varianta, da.jhm1, da.jhm2, dsdz.znacka as dz, cm.znacka as mj, cp.znacka as dodavatel, cp.nazev as dodavatel_nazev, ckt.znacka as znacka_pkv FROM d_agregace da LEFT JOIN c_mj cm ON (cm.kod = da.k_mj) LEFT JOIN c_kv_typy ckt ON (ckt.kod = da.k_typ_pkv) LEFT JOIN c_partneri cp ON (cp.kod = da.k_dodavatel) LEFT JOIN d_str_dz dsdz ON (dsdz.kod = da.k_dz) WHERE da.kod = " + kodPol);
                case 2:
                    return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dh.znacka, dh.nazev, null as mnozstvi, dh.jc, dh.k_mj, dh.k_dodavatel, dh.k_typ_pkv, null as varianta, dh.jhm1, dh.jhm2, dsdz.znacka as dz, cm.znacka as mj, cp.znacka as dodavatel, cp.nazev as dodavatel_nazev, ckt.znacka as znacka_pkv FROM d_hmoty dh LEFT JOIN c_mj cm ON (cm.kod = dh.k_mj) LEFT JOIN c_kv_typy ckt ON (ckt.kod = dh.k_typ_pkv) LEFT JOIN c_partneri cp ON (cp.kod = dh.k_dodavatel) LEFT JOIN d_str_dz dsdz ON (dsdz.kod = dh.k_dz) WHERE dh.kod = " + kodPol);
                case 3:
                    return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dp.znacka, dp.nazev, null as mnozstvi, dp.jc, dp.k_mj, dp.k_dodavatel, dp.k_typ_pkv, null as varianta, null as jhm1, null as jhm2, dsdz.znacka as dz, cm.znacka as mj, cp.znacka as dodavatel, cp.nazev as dodavatel_nazev, ckt.znacka as znacka_pkv FROM d_profese dp LEFT JOIN c_mj cm ON (cm.kod = dp.k_mj) LEFT JOIN c_kv_typy ckt ON (ckt.kod = dp.k_typ_pkv) LEFT JOIN c_partneri cp ON (cp.kod = dp.k_dodavatel) LEFT JOIN d_str_dz dsdz ON (dsdz.kod = dp.k_dz) WHERE dp.kod = " + kodPol);
                case 4:
                    return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT ds.znacka, ds.nazev, null as mnozstvi, ds.jc, ds.k_mj, null as k_dodavatel, ds.k_typ_pkv, null as varianta, null as jhm1, null as jhm2, dsdz.znacka as dz, cm.znacka as mj, null as dodavatel, null as dodavatel_nazev, ckt.znacka as znacka_pkv FROM d_stroje ds LEFT JOIN c_mj cm ON (cm.kod = ds.k_mj) LEFT JOIN c_kv_typy ckt ON (ckt.kod = ds.k_typ_pkv) LEFT JOIN d_str_dz dsdz ON (dsdz.kod = ds.k_dz) WHERE ds.kod = " + kodPol);
                case 5:
                    return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT do.znacka, do.nazev, null as mnozstvi, do.jc, do.k_mj, do.k_dodavatel, do.k_typ_pkv, null as varianta, null as jhm1, null as jhm2, dsdz.znacka as dz, cm.znacka as mj, cp.znacka as dodavatel, cp.nazev as dodavatel_nazev, ckt.znacka as znacka_pkv FROM d_ostatni do LEFT JOIN c_mj cm ON (cm.kod = do.k_mj) LEFT JOIN c_kv_typy ckt ON (ckt.kod = do.k_typ_pkv) LEFT JOIN c_partneri cp ON (cp.kod = do.k_dodavatel) LEFT JOIN d_str_dz dsdz ON (dsdz.kod = do.k_dz) WHERE do.kod = " + kodPol);
                default:
                    return null;
            }

        }


        /// <summary>
        /// Asks `usp_VratMozneObjednatele` for this variant's possible orderers in the invoice
        /// context, which is selected by `SERVER_KOD.FAKTURA`.
        /// </summary>
        public DataSet VratObjednateleZFaktur()
        {
            int local_kod = this._kod;
            string nazevProcedure = "usp_VratMozneObjednatele";
            SqlParameter[] parameters = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(nazevProcedure);
            parameters[0].Value = local_kod;
            parameters[1].Value = (int)SERVER_KOD.FAKTURA;
            return AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(nazevProcedure, parameters);

        }

        /// <summary>
        /// Returns the rows of `uf__min_uroven_OBJEKTU_pol_v_FA` for invoice `kod_fa`. The function
        /// is called with the code inlined into the query.
        /// </summary>
        public DataSet Vrat_min_uroven_OBJEKTU_pol_v_FA(int kod_fa)
        {
            DataSet minU = null;
            minU = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT * FROM dbo.uf__min_uroven_OBJEKTU_pol_v_FA ("+kod_fa+") ");
            return minU;

        }

    }
}
