/*
 * Part of the Varianta class that reads and writes budget-tree data through the AspeTabulky layer
 * reached via modulAspeServer.modulAspeSpravce, mostly by building SQL text with concatenation or
 * string.Format and running it with ProvedPrikazVracejiciData, ProvedPrikazVracejiciHodnotu or
 * ProvedObecnyPrikaz. One group loads and saves r_rv_rozpust rows and r_kv_koef coefficients (the
 * latter followed by a KVSR recalculation) and maintains this node's c_zatrideni links. Another
 * group lists change-order items and approves items flagged prozatimni_cena = 1. An undrawn item
 * is updated in place, while a drawn one is split into two copies carrying the remaining and the
 * drawn quantity. Many methods depend on tables and columns arriving at fixed indexes or names.
 */
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid,IDatasety_KVSR
	{
        /// <summary>
        /// Returns false as soon as some item of this variant has more than one child item node in
        /// r_strom (type 15 under type 15), otherwise true; a variant with no such children returns
        /// true.
        /// </summary>
        public bool PolozkyNaVarianteObsahujiMaxJednuPodpolozku()
        {
            // Each result row is one child item node, carrying the code of its parent item, so a
            // parent with two child nodes yields its code twice.
            var ds = modulAspeServer.modulAspeSpravce.AspeTabulky
                .ProvedPrikazVracejiciData(
                "SELECT rp.kod FROM r_polozky rp " +
                "INNER JOIN r_strom rs1 ON rs1.k_vety = rp.kod AND rs1.k_typ_uzlu = 15 " +
                "INNER JOIN r_strom rs2 ON rs2.k_predch = rs1.kod AND rs2.k_typ_uzlu = 15" +
                "WHERE rp.k_varianta = " + KodVety);
            // Each code is compared with the previous row's code; -1 is the start value, so the
            // first row never counts as a repeat. Rows 7, 8, 8 return false on the third row; rows
            // 7, 8, 9 return true.
            int prev = -1;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if ((int) row[0] == prev)
                    return false;
                prev = (int) row[0];
            }
            return true;
        }

        /// <summary>
        /// Returns the code of each r_polozky_procento_sdruzeni row whose member belongs to
        /// contract kodZak, together with that member's partner.
        /// </summary>
        public DataSet VratPolozkyProcSdruzeniSPartnery(int kodZak)
        {
            return ProvedPrikazVracejiciData("SELECT rpps.kod, rzcs.k_partner FROM r_polozky_procento_sdruzeni rpps " +
                                             "INNER JOIN r_zakazky_clenove_sdruzeni rzcs ON rzcs.kod = rpps.k_clen " +
                                             "WHERE rzcs.k_zakazka = " + kodZak);
        }

        /// <summary>
        /// Deletes every r_polozky_procento_sdruzeni row whose member belongs to contract kodZak;
        /// the second argument names the table the command touches.
        /// </summary>
        public void SmazPolozkyProcSdruzeniNaZak(int kodZak)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky
                .ProvedObecnyPrikaz("DELETE FROM r_polozky_procento_sdruzeni WHERE k_clen IN " +
                                    "(SELECT kod FROM r_zakazky_clenove_sdruzeni WHERE k_zakazka = " + kodZak + ")",
                    "r_polozky_procento_sdruzeni");
        }

        /// <summary>
        /// Builds a two-table DataSet: the z_zjist_prot record with code kod_zp as "ZP" and the
        /// type 12 tree nodes of its k_etapa as "Objekt".
        /// </summary>
        public DataSet VratDataProNacteniZP(int kod_zp)
        {
            DataSet dsZp = ProvedPrikazVracejiciData("SELECT * from z_zjist_prot where kod = " + kod_zp);
            dsZp.Tables[0].TableName = "ZP";
            
            // Rows[0] assumes the record exists; an unknown kod_zp throws here, as does a null
            // k_etapa on the unboxing cast.
            DataSet dsObjekt = ProvedPrikazVracejiciData("SELECT * from r_strom where k_typ_uzlu = 12 and k_vety = " + (int)dsZp.Tables[0].Rows[0]["k_etapa"]);
            dsObjekt.Tables[0].TableName = "Objekt";

            // Copies are added because a DataTable that already belongs to a DataSet cannot be
            // added to another one.
            DataSet dsVysledek = new DataSet() {Tables = {dsZp.Tables[0].Copy(), dsObjekt.Tables[0].Copy()}};
            return dsVysledek;
        }

        /// <summary>
        /// Runs usp_VratDataProAkciRozpusteni for the given live and auxiliary tree node and KV
        /// codes, naming its seven result sets by position. When al is given, it adds an eighth
        /// table of sums for the listed codes.
        /// </summary>
        public DataSet VratDataProAkciRozpusteni(int k_r_strom_ostra, int k_r_strom_pomocna, int k_kv_ostra, int k_kv_pomocna, ArrayList al)
        {
		    // Parameter values are set by index, so the order here must match the parameter array
		    // returned for the procedure.
		    SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratDataProAkciRozpusteni");
            parametry[0].Value = k_r_strom_ostra;
            parametry[1].Value = k_r_strom_pomocna;
            parametry[2].Value = k_kv_ostra;
            parametry[3].Value = k_kv_pomocna;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratDataProAkciRozpusteni",parametry);
            // The names are assigned by position, so the procedure must return at least seven
            // result sets in this order or the indexer throws.
            ds.Tables[0].TableName = "PKV1ostre";
            ds.Tables[1].TableName = "PKV0ostre";
            ds.Tables[2].TableName = "PKV0pomocne";
            ds.Tables[3].TableName = "CENYostre";
            ds.Tables[4].TableName = "CENYpomocne";
            ds.Tables[5].TableName = "KoefPKVostre";
            ds.Tables[6].TableName = "Vzorceostre";

            if (al != null)
            {
                parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DataPecuchetovyFCE");
                // The codes in al are joined into one list value passed as a single procedure
                // parameter; every element must be an int or the foreach cast throws.
                SQLIntListCreator sqlStr = new SQLIntListCreator();
                foreach (int kod in al)
                    sqlStr.AddValue(kod);
                parametry[0].Value = k_r_strom_ostra;
                parametry[1].Value = sqlStr.GetList();
                DataSet dsSoucty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DataPecuchetovyFCE", parametry);
                DataTable souctyPKV = dsSoucty.Tables[0];
                // The table is detached from dsSoucty first because a DataTable can belong to only
                // one DataSet at a time.
                dsSoucty.Tables.Remove(souctyPKV);
                ds.Tables.Add(souctyPKV);
                // The appended table lands at index 7, directly after the seven named above.
                ds.Tables[7].TableName = "SouctyPKVZaVybrane";
            }
            return ds;
        }

        //operace nad rozpuštěním

        public DataSet NactiRozpusteni(Object k_varianty, int k_kv)
        {
            // The filter selects rows for one variant and KV. Any k_varianty that is not a boxed
            // int, null included, selects rows with no variant.
            string filtr = string.Empty;
            if (k_varianty is int)
            {
                // For k_varianty = 5 and k_kv = 3 the filter is "k_varianta = 5 and k_kv = 3".
                filtr = String.Format("k_varianta = {0} and k_kv = {1}",k_varianty, k_kv);
            }
            else
            {
                // Only {1} is referenced, so the k_varianty argument has no effect on this string.
                filtr = String.Format("k_varianta is null and k_kv = {1}", k_varianty, k_kv);
            }
            // The vzorec column is an empty-string expression rather than stored data; it is
            // filled later on the client.
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_rv_rozpust",new string[]{"kod","razitko","k_typ_pkv","'' as vzorec","delenec","delitel","k_varianta","k_kv"},filtr);
            //doplníme dalsi sloupce
            ds.Tables[0].Columns.Add("edituj",typeof(int));
            // The edituj and koef columns exist only in memory; UlozRozpusteni removes them again,
            // together with vzorec, before saving.
            ds.Tables[0].Columns.Add("koef", typeof(decimal));

            return ds;
        }

        /// <summary>
        /// With zobrazitOdZBV false, returns the type 17 change-order nodes under k_predch_r_strom.
        /// With true, returns one row per item linked to such an order through r_polozky_dod.
        /// pouzeUzavrene keeps only orders with uzavren = 1 and a non-null schvaleno.
        /// </summary>
        public DataSet NactiDataZmenaStavby(int k_predch_r_strom, bool pouzeUzavrene, bool zobrazitOdZBV)
        {
            if (zobrazitOdZBV == false)
            {
                // Closed-and-approved variant of the plain change-order list.
                if(pouzeUzavrene)
                    return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                        "SELECT rd.kod, rd.znacka, rd.nazev, rd.k_zmena_stavby " +
                        "FROM r_dodatky rd INNER JOIN r_strom rs ON (rd.kod = rs.k_vety) " +
                        "WHERE rs.k_typ_uzlu = 17 AND rd.uzavren = 1 AND rd.schvaleno is not null AND rs.k_predch = " + k_predch_r_strom);

                // All change orders under the node, whatever their state.
                return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "SELECT rd.kod, rd.znacka, rd.nazev, rd.k_zmena_stavby " +
                    "FROM r_dodatky rd INNER JOIN r_strom rs ON (rd.kod = rs.k_vety) " +
                    "WHERE rs.k_typ_uzlu = 17 AND rs.k_predch = " + k_predch_r_strom);
            }

            // The construction part is taken from the item's parent node when that is type 14,
            // otherwise from the grandparent. The r_polozky_* columns are filled only when the
            // parent is itself an item node (type 15). Because of the inner join to rs3, items
            // without a grandparent node are left out.
            if (pouzeUzavrene)
                return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "SELECT rd.kod, rd.znacka, rd.nazev, rd.k_zmena_stavby, rp.znacka as znacka_pol, rp.nazev as nazev_pol, rs2.k_typ_uzlu, " +
                    "rp.kod as kod_pol, case when rs2.k_typ_uzlu = 14 then rs2.k_vety " +
					"else rs3.k_vety end as stavebni_dil_kod, case when rs2.k_typ_uzlu = 14 then(SELECT znacka FROM R_STAV_DILY WHERE kod = rs2.k_vety) " +
					"else (SELECT znacka FROM R_STAV_DILY WHERE kod = rs3.k_vety) end as stavebni_dil_znacka, " +
					"case when rs2.k_typ_uzlu = 14 then(SELECT nazev FROM R_STAV_DILY WHERE kod = rs2.k_vety) else " +
					"(SELECT nazev FROM R_STAV_DILY WHERE kod = rs3.k_vety) end as stavebni_dil_nazev, " +
					"case when rs2.k_typ_uzlu = 15 then(SELECT znacka FROM r_polozky WHERE kod = rs2.k_vety) else null end as r_polozky_znacka, " +
					"case when rs2.k_typ_uzlu = 15 then(SELECT nazev FROM r_polozky WHERE kod = rs2.k_vety) " +
					"else null end as r_polozky_nazev, case when rs2.k_typ_uzlu = 15 then rs2.k_vety " +
					"else null end as r_polozky_kod " +
                    "FROM r_dodatky rd INNER JOIN r_strom rsDod ON (rd.kod = rsDod.k_vety) " +
                    "INNER JOIN r_polozky_dod rpd ON rpd.k_dodatek = rd.kod " +
                    "INNER JOIN r_polozky rp ON rp.kod = rpd.k_polozka " +
                    "INNER JOIN r_strom rs1 ON rs1.k_typ_uzlu = 15 and rs1.k_vety = rpd.k_polozka " +
                    "INNER JOIN r_strom rs2 ON rs2.kod = rs1.k_predch " +
                    "INNER JOIN r_strom rs3 ON rs3.kod = rs2.k_predch " +
                    "WHERE rsDod.k_typ_uzlu = 17 AND rd.uzavren = 1 AND rd.schvaleno is not null AND rsDod.k_predch = " + k_predch_r_strom +
				    " ORDER BY rd.znacka, stavebni_dil_znacka, znacka_pol");

                // Same item-level query without the uzavren and schvaleno conditions.
                return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "SELECT rd.kod, rd.znacka, rd.nazev, rd.k_zmena_stavby, rp.znacka as znacka_pol, rp.nazev as nazev_pol, rs2.k_typ_uzlu, " +
                    "rp.kod as kod_pol, case when rs2.k_typ_uzlu = 14 then rs2.k_vety " +
					"else rs3.k_vety end as stavebni_dil_kod, case when rs2.k_typ_uzlu = 14 then(SELECT znacka FROM R_STAV_DILY WHERE kod = rs2.k_vety) " +
					"else (SELECT znacka FROM R_STAV_DILY WHERE kod = rs3.k_vety) end as stavebni_dil_znacka, " +
					"case when rs2.k_typ_uzlu = 14 then(SELECT nazev FROM R_STAV_DILY WHERE kod = rs2.k_vety) else " +
					"(SELECT nazev FROM R_STAV_DILY WHERE kod = rs3.k_vety) end as stavebni_dil_nazev, " +
					"case when rs2.k_typ_uzlu = 15 then(SELECT znacka FROM r_polozky WHERE kod = rs2.k_vety) else null end as r_polozky_znacka, " +
					"case when rs2.k_typ_uzlu = 15 then(SELECT nazev FROM r_polozky WHERE kod = rs2.k_vety) " +
					"else null end as r_polozky_nazev, case when rs2.k_typ_uzlu = 15 then rs2.k_vety " +
					"else null end as r_polozky_kod " +
                    "FROM r_dodatky rd INNER JOIN r_strom rsDod ON (rd.kod = rsDod.k_vety) " +
                    "INNER JOIN r_polozky_dod rpd ON rpd.k_dodatek = rd.kod " +
                    "INNER JOIN r_polozky rp ON rp.kod = rpd.k_polozka " +
                    "INNER JOIN r_strom rs1 ON rs1.k_typ_uzlu = 15 and rs1.k_vety = rpd.k_polozka " +
                    "INNER JOIN r_strom rs2 ON rs2.kod = rs1.k_predch " +
                    "INNER JOIN r_strom rs3 ON rs3.kod = rs2.k_predch " +
                    "WHERE rsDod.k_typ_uzlu = 17 AND rsDod.k_predch = " + k_predch_r_strom +
				    " ORDER BY rd.znacka, stavebni_dil_znacka, znacka_pol");
        }


        /// <summary>
        /// Saves in-memory changes to r_rv_rozpust rows in one transaction: modified rows, then
        /// deleted, then added. It edits the caller's DataSet and expects the vzorec, edituj and
        /// koef columns that NactiRozpusteni adds; if any is missing, Remove throws before the
        /// transaction starts.
        /// </summary>
        public void UlozRozpusteni(DataSet dsRozpusteni)
        {
            dsRozpusteni.Tables[0].Columns.Remove("vzorec");
            dsRozpusteni.Tables[0].Columns.Remove("edituj");
            dsRozpusteni.Tables[0].Columns.Remove("koef");
            // The table is renamed to the database table before its changed rows are handed to the
            // save calls.
            dsRozpusteni.Tables[0].TableName = "r_rv_rozpust";
            try
            {
                DataTable dtRozpusteni = dsRozpusteni.Tables[0];
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                //modifikované
                DataSet dsMod = new DataSet();
                // GetChanges returns null when no row is in the requested state, hence each null
                // check.
                DataTable dtModif = dtRozpusteni.GetChanges(DataRowState.Modified);
                if (dtModif != null)
                {
                    dsMod.Tables.Add(dtModif.Copy());
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsMod, false);
                }
                //smazane
                DataSet dsDel = new DataSet();
                DataTable dtDel = dtRozpusteni.GetChanges(DataRowState.Deleted);
                if (dtDel != null)
                {
                    // Deleted rows expose no current values; RejectChanges restores them as
                    // ordinary rows so SmazVety can read their kod and razitko.
                    dtDel.RejectChanges();
                    dsDel.Tables.Add(dtDel.Copy());
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsDel, false);
                }
                //pridane
                DataSet dsAdd = new DataSet();
                DataTable dtAdd = dtRozpusteni.GetChanges(DataRowState.Added);
                if (dtAdd != null)
                {
                    dsAdd.Tables.Add(dtAdd.Copy());
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsAdd, false);
                }
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

            }
            catch (AspeException e)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw new AspeException(ErrorID.err_PredavanaChyba, e.Message, 0);
            }
        }

        /// <summary>
        /// Saves KV coefficients to r_kv_koef. Rows without kod are inserted first, rows still
        /// without kod afterwards are dropped, and the rest are updated. Then the KVSR
        /// recalculation runs for this variant.
        /// </summary>
        public void UlozeniKoefRozpusteniAPrepocet(DataSet dsKoef_copy)
        {
            dsKoef_copy.Tables[0].TableName="r_kv_koef";
            // These columns come from joined lookups (named table-column) and are removed so the
            // table holds only r_kv_koef columns.
            dsKoef_copy.Tables[0].Columns.Remove("c_kv_pkv-k_typ_pkv");
            dsKoef_copy.Tables[0].Columns.Remove("r_kv_vzorce-k_pkv");
            dsKoef_copy.Tables[0].Columns.Remove("r_kv_vzorce-kod");

            DataView dvKoefPrirust =new DataView( dsKoef_copy.Tables[0]);
            dvKoefPrirust.RowFilter="kod is null";
            // The view passes only the rows whose kod is still null, i.e. those not yet in the
            // database.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dvKoefPrirust,true);

            //mohou se vytvořit prázdné - tyto se smažou
            for (int i = dsKoef_copy.Tables[0].Rows.Count-1; i >= 0; i--)
            {
                DataRow drow = dsKoef_copy.Tables[0].Rows[i];
                if(drow.RowState!=DataRowState.Deleted && drow["kod"]==System.DBNull.Value)
                {
                    drow.Delete();
                }
            }
            // AcceptChanges drops the rows deleted above, so they never reach AktualizujVety.
            dsKoef_copy.Tables[0].AcceptChanges();

            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsKoef_copy);
            //KVSR prepocet
            modulAspeServer.modulAspeSpravce.VratModulAspe().KVSR_PrepocetSeSejvem(this);
			// The module obtained from VratModulAspe for the recalculation is handed back here
			// with UvolniModulAspe.
			modulAspeServer.modulAspeSpravce.UvolniModulAspe();
		}

        /// <summary>
        /// Returns the k_veta2 values linked to this node's KodRStrom in c_zatrideni under the
        /// system classification type with typ_zatrideni = 17. When that type is not found, the
        /// list is empty.
        /// </summary>
        public ArrayList VratObjektyProZatrideniVRozpusteni()
        {
            ArrayList  alObjekty= new ArrayList();
            string filtr = "system = 1 and typ_zatrideni = 17"; //zobrazit_objekty
            object k_typ_zatrideni = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_typy_zatrideni", filtr);
            if (k_typ_zatrideni is int)
            {
                int k_typ_zatrideni_int = (int)k_typ_zatrideni;
                filtr = String.Format("k_veta1 =  {0} and k_typ_zatrideni = {1}", KodRStrom, k_typ_zatrideni_int);
                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_zatrideni", new string[] { "k_veta2" }, filtr);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Values are added as stored objects, so a null k_veta2 would appear as
                    // DBNull.
                    alObjekty.Add(row["k_veta2"]);
                }
            }
            return alObjekty;
        }

        /// <summary>
        /// Replaces this node's links of the same classification type with one row per code in al.
        /// An empty al only deletes the links; a missing classification type leaves everything
        /// unchanged.
        /// </summary>
        public void UlozeniObjektuProRozpusteni(ArrayList al)
        {
            string filtr = "system = 1 and typ_zatrideni = 17";
            object k_typ_zatrideni = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_typy_zatrideni", filtr);
            if (k_typ_zatrideni is int)
            {
                int kTypZatrideniVarianta = (int)k_typ_zatrideni;
                filtr = String.Format("k_veta1 =  {0} and k_typ_zatrideni = {1}", KodRStrom, kTypZatrideniVarianta);
                DataSet dsZatrided= modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_zatrideni", new string[] { "kod", "razitko" }, filtr);
                // All existing links are deleted first, so the result is exactly the set in al,
                // without duplicates being checked against old rows.
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsZatrided, true);

                dsZatrided = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_zatrideni"); 
                // VytvorDefaultniVetu supplies the c_zatrideni schema together with one default
                // row; that row is cleared so only the rows built below are inserted.
                dsZatrided.Tables[0].Rows.Clear(); //je tam jedna govnina
                // Each element of al is unboxed as int; any other element type throws
                // InvalidCastException.
                foreach (int k_firma in al)
                {
                    DataRow drow = dsZatrided.Tables[0].NewRow();
                    drow["k_typ_zatrideni"] = kTypZatrideniVarianta;
                    drow["k_veta1"] = KodRStrom;
                    drow["k_veta2"] = k_firma;
                    dsZatrided.Tables[0].Rows.Add(drow);
                }
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZatrided);                
            }
        }

		/// <summary>
		/// True only when the stored prozatimni_cena property is a Boolean with value true; null or
		/// any other type yields false.
		/// </summary>
		public bool ProzatimniCeny
		{
			get
			{
				object hodnota = VratVlastnost("prozatimni_ceny");
                return (hodnota is Boolean && ((Boolean)hodnota) == true);
			}
		}

        /// <summary>
        /// Lists items of change order k_dodatek that lie below tree node k_var_r_strom and still
        /// have prozatimni_cena = 1. Each row carries the two type 12 ancestors and the type 14
        /// ancestor found by uf_VratPredchudceStrom, resolved to mark and name in the outer select,
        /// plus the item mark, variant, unit and joc price.
        /// </summary>
        public DataSet VratPolozkyProSchvaleniTORLADOR(int k_var_r_strom, int k_dodatek)
        {
            string sqlStrPolozky = @"select s.k_polozka, 
						(select znacka from r_etapy_var where kod = s.obj1) as obj1_znacka,
						(select nazev from r_etapy_var where kod = s.obj1) as obj1_nazev,
						(select znacka from r_etapy_var where kod = s.obj2) as obj2_znacka,
						(select nazev from r_etapy_var where kod = s.obj2) as obj2_nazev,
						(select znacka from r_stav_dily where kod = s.sd) as sd_znacka,
						(select nazev from r_stav_dily where kod = s.sd) as sd_nazev,
						s.dod_znacka, s.dod_nazev, s.pol_znacka, s.pol_nazev, s.pol_varianta, s.mj_znacka, s.cena
						from
						(
							select p.kod as k_polozka, dbo.uf_VratPredchudceStrom(n.kod, 12, null, 1) as obj1, 
							dbo.uf_VratPredchudceStrom(n.kod, 12, null, 0) as obj2, 
							dbo.uf_VratPredchudceStrom(n.kod, 14, null, 0) as sd, d.znacka as dod_znacka, d.nazev as dod_nazev, 
							p.znacka as pol_znacka, p.nazev as pol_nazev, p.varianta as pol_varianta, m.znacka as mj_znacka, p.joc as cena
							from r_polozky p
							inner join uf_nasledniky({0}, 15) n on n.k_vety = p.kod
							left join r_dodatky d on d.kod = p.k_dodatek
							left join c_mj m on m.kod = p.k_mj
							where p.prozatimni_cena = 1 and p.k_dodatek = {1}
						) s";
            return ProvedPrikazVracejiciData(string.Format(sqlStrPolozky, k_var_r_strom, k_dodatek));
        }

        /// <summary>
        /// Returns the k_polozka of each row whose proposed nova_var would clash with a sibling
        /// item under the same parent node that has the same mark and variant. Item 10 marked A1
        /// with nova_var B is reported if a sibling item 11 is A1 / B.
        /// </summary>
        public ArrayList KontrolaDuplicitPolozekProSchvaleniTORLADOR(DataSet ds)
        {
            ArrayList alduplicity = new ArrayList();
            string sqlStr = @"select count(k_vety) from r_strom s
							inner join r_polozky p on p.kod = s.k_vety
							where k_predch = (select k_predch from r_strom where k_vety = {0} and k_typ_uzlu = 15)
							and k_typ_uzlu = 15
							and k_vety <> {0}
							and p.znacka = '{1}'
							and p.varianta = '{2}'";
            object returnValue;
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                // Single quotes are doubled because the mark and variant are placed inside SQL
                // string literals; the rows need k_polozka, pol_znacka and nova_var columns.
                returnValue = ProvedPrikazVracejiciHodnotu(string.Format(sqlStr, (int)r["k_polozka"], r["pol_znacka"].ToString().Replace("'", "''"), r["nova_var"].ToString().Replace("'", "''")));
                if (returnValue != null && returnValue is Int32 && (int)returnValue > 0)
                {
                    alduplicity.Add((int)r["k_polozka"]);
                }
            }
            return alduplicity;
        }

        /// <summary>
        /// Approves each row of table 0. A row with diff 0, or one whose item has no positive drawn
        /// quantity in z_polozky, is approved in place; otherwise the item is split by
        /// schvalCerpanouPolozku. The first row of an optional second table is passed along as the
        /// ZP record.
        /// </summary>
        public void SchvaleniPolozekTORLADOR(DataSet ds)
        {
            string sqlStr = "select sum(mnozstvi) from z_polozky where k_polozka = {0}";
            object returnValue;
            DataRow drowZP = null;
            if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
            {
                drowZP = ds.Tables[1].Rows[0];
            }
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                // diff must be a non-null decimal, or this unboxing cast throws.
                if ((decimal)r["diff"] == 0)
                {
                    schvalNecerpanouPolozku(r);
                }
                else
                {
                    returnValue = ProvedPrikazVracejiciHodnotu(string.Format(sqlStr, (int)r["k_polozka"]));
                    // SUM over no rows returns NULL, so an item never drawn also takes the
                    // in-place path. Rows with diff 12.5 and a drawn sum of 30 go to
                    // schvalCerpanouPolozku with 30.
                    if (returnValue != null && returnValue is System.Decimal && (decimal)returnValue > 0)
                    {
                        schvalCerpanouPolozku(r, (decimal)returnValue, drowZP);
                    }
                    else
                    {
                        schvalNecerpanouPolozku(r);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false if an activity with exactly the mark znackyCin already exists, otherwise
        /// true; an empty result also gives true. When varianta is true, activities are matched by
        /// k_varianta = kodKam, otherwise by k_predch = kodKam. The comparison is ordinal and
        /// case-sensitive.
        /// </summary>
        public bool KontrolaDuplicitCinnostiTM(string znackyCin, int kodKam, bool varianta)
        {
            DataSet dsKontrola;
            if (varianta)
                dsKontrola = ProvedPrikazVracejiciData("SELECT znacka FROM tm_cinnosti WHERE k_varianta = " + kodKam);
            else
                dsKontrola = ProvedPrikazVracejiciData("SELECT znacka FROM tm_cinnosti WHERE k_predch = " + kodKam);

            if (dsKontrola.Tables.Count < 1 || dsKontrola.Tables[0].Rows.Count < 1)
                return true;

            foreach (DataRow row in dsKontrola.Tables[0].Rows)
            {
                if (znackyCin == row["znacka"].ToString())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Updates the item in place: sets variant nova_var and price def_cena, marks
        /// prozatimni_cena = 2, and sets fix_cena = 1.
        /// </summary>
        private void schvalNecerpanouPolozku(DataRow row)
        {
            string sqlStr = "update r_polozky set varianta = '{0}', joc = {1}, prozatimni_cena = 2, fix_cena = 1 where kod = {2}";
            // decimal.ToString uses the current culture, so a comma decimal separator is turned
            // into a dot for the SQL literal, e.g. 12,5 becomes 12.5.
            ProvedObecnyPrikaz(string.Format(sqlStr, row["nova_var"].ToString().Trim().Replace("'", "''"), 
                ((decimal)row["def_cena"]).ToString().Replace(',', '.'), (int)row["k_polozka"]),"r_polozky");
        }

        /// <summary>
        /// Splits a drawn item of quantity M with drawn part C. A copy with variant nova_var under
        /// the same parent gets M - C at def_cena. Under that copy's node, an "R" copy gets C at
        /// price diff, and the original item node is moved there and cut to C. With M = 100 and C =
        /// 30, the new-variant copy holds 70 and both the R copy and the original hold 30.
        /// </summary>
        private void schvalCerpanouPolozku(DataRow row, decimal mnozstvi_cerp, DataRow rowZP)
        {
            string sqlStr = @"select s.kod, s.k_predch, p.mnozstvi, p.k_dodatek
						from r_strom s
						inner join r_polozky p on p.kod = s.k_vety
						where k_vety = {0} and k_typ_uzlu = 15";

            DataSet ds = ProvedPrikazVracejiciData(string.Format(sqlStr, (int)row["k_polozka"]));
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // kod here is the tree node code, not the item code;
                // KopirujObjektBezKontrolyDuplicit is given the node.
                int k_polozka = (int)ds.Tables[0].Rows[0]["kod"];
                int k_predch = (int)ds.Tables[0].Rows[0]["k_predch"];
                int k_predch_final = k_predch;
                // The unboxing casts require the item to have a change order and a quantity; a
                // null in either throws.
                int k_dodatek = (int)ds.Tables[0].Rows[0]["k_dodatek"];
                decimal mnozstvi = (decimal)ds.Tables[0].Rows[0]["mnozstvi"];
                // Reads the parent of the item's parent node; it is passed to the copy call as
                // k_varianta.
                object returnValue = ProvedPrikazVracejiciHodnotu(string.Format("select k_predch from r_strom where kod = {0}",k_predch));
                if (returnValue is Int32)
                {
                    int k_varianta = (int)returnValue;
                    bool isDuplity = false;

                    ImodulRozpocet modulRozpocet = modulAspeServer.modulAspeSpravce.VratModulRozpocet();
                    modulRozpocet.KopirujObjektBezKontrolyDuplicit(k_polozka, k_predch, k_predch_final, k_varianta,
                        row["pol_znacka"].ToString().Trim(), row["pol_nazev"].ToString().Trim(),
                        row["nova_var"].ToString().Trim(), null, out isDuplity);

                    // ds is reused for the new copy's lookup, so from here on ds.Tables[0].Rows[0]
                    // means the copy's node, not the original item.
                    ds = vratUdajeNovePolozky(k_predch_final, row["pol_znacka"].ToString().Trim(), row["nova_var"].ToString().Trim());
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        // The copy is looked up before this call because vratUdajeNovePolozky
                        // matches only prozatimni_cena = 1 and zmenDataPolozky sets it to 2.
                        zmenDataPolozky((decimal)row["def_cena"], mnozstvi - mnozstvi_cerp, k_dodatek, (int)ds.Tables[0].Rows[0]["k_vety"]);
                        rozdelMnozstvi(mnozstvi - mnozstvi_cerp, (int)ds.Tables[0].Rows[0]["k_vety"]);
                        // The second copy is placed under the first copy's node (its kod) with
                        // variant "R".
                        modulRozpocet.KopirujObjektBezKontrolyDuplicit(k_polozka, k_predch, (int)ds.Tables[0].Rows[0]["kod"], 
                            (int)ds.Tables[0].Rows[0]["k_predch"], row["pol_znacka"].ToString().Trim(), row["pol_nazev"].ToString().Trim(),
                            "R", null, out isDuplity);
                        DataSet dsNPCerp = vratUdajeNovePolozky((int)ds.Tables[0].Rows[0]["kod"], row["pol_znacka"].ToString().Trim(), "R");

                        if (dsNPCerp != null && dsNPCerp.Tables.Count > 0 && dsNPCerp.Tables[0].Rows.Count > 0)
                        {
                            zmenDataPolozky((decimal)row["diff"], mnozstvi_cerp, k_dodatek, (int)dsNPCerp.Tables[0].Rows[0]["k_vety"]);
                            // Only variants whose TypCeny is Rozpoctova have the R copy's price
                            // breakdown reset by zmenDataPolozkyR.
                            if (TypCeny == TypCeny_Varianta.Rozpoctova)
                            {
                                zmenDataPolozkyR((int)dsNPCerp.Tables[0].Rows[0]["k_vety"], (byte)dsNPCerp.Tables[0].Rows[0]["typ_ceny"]);
                            }

                            rozdelMnozstvi(mnozstvi_cerp, (int)dsNPCerp.Tables[0].Rows[0]["k_vety"]);
                            if(rowZP != null)
                                zalozZPSCerpanim(rowZP, mnozstvi_cerp, (int)dsNPCerp.Tables[0].Rows[0]["k_vety"]);
                        }

                        // Moves the original item node under the new copy's node.
                        sqlStr = "update r_strom set k_predch = {0} where k_vety = {1} and k_typ_uzlu = 15";
                        ProvedObecnyPrikaz(string.Format(sqlStr, (int)ds.Tables[0].Rows[0]["kod"], (int)row["k_polozka"]), "r_strom");

                        // The three-argument overload takes quantity, item and change order in
                        // that order, unlike the four-argument one above that starts with the
                        // price.
                        zmenDataPolozky(mnozstvi_cerp, (int)row["k_polozka"], k_dodatek);
                        rozdelMnozstvi(mnozstvi_cerp, (int)row["k_polozka"]);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the item node under k_predch with the given mark and variant that still has
        /// prozatimni_cena = 1; ordering by kod descending puts the highest node code first, and
        /// callers read only that row. Null strings are treated as empty.
        /// </summary>
        private DataSet vratUdajeNovePolozky(int k_predch, string znacka, string varianta)
        {
            string sqlStr = @"select s.k_vety, s.kod, s.k_predch, p.typ_ceny
						from r_strom s
						inner join r_polozky p on p.kod = s.k_vety and s.k_typ_uzlu = 15
						where s.k_predch = {0} and p.znacka = '{1}' and p.varianta = '{2}' and p.prozatimni_cena = 1
						order by s.kod desc";
            return ProvedPrikazVracejiciData(string.Format(sqlStr, k_predch, (znacka ?? string.Empty).Replace("'", "''"), (varianta ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Sets price, quantity, change order and the flags prozatimni_cena = 2, fix_cena = 1,
        /// pol_dod = 1, mnozstvi_puv = 0. It then inserts a new r_polozky_dod row whose mnozstvi
        /// and mnozstvi_prov both equal mnozstvi, so calling it twice for one item adds two rows.
        /// </summary>
        private void zmenDataPolozky(decimal joc, decimal mnozstvi, int k_dodatek, int k_polozka)
        {
            string sqlStr = @"update r_polozky
						set prozatimni_cena = 2, fix_cena = 1, joc = {0}, mnozstvi = {1}, mnozstvi_puv = 0, pol_dod = 1, k_dodatek = {2}
						where kod = {3}";
            ProvedObecnyPrikaz(string.Format(sqlStr,
                joc.ToString().Replace(',', '.'),
                mnozstvi.ToString().Replace(',', '.'),
                k_dodatek,
                k_polozka), "r_polozky");

            sqlStr = @"insert into r_polozky_dod
					(k_polozka, k_dodatek, mnozstvi, mnozstvi_prov)
					values ({0}, {1}, {2}, {2})";
            ProvedObecnyPrikaz(string.Format(sqlStr,
                k_polozka, k_dodatek, mnozstvi.ToString().Replace(',', '.')), "r_polozky_dod");

        }

        /// <summary>
        /// Only sets the item quantity and prozatimni_cena = 2, and updates the existing
        /// r_polozky_dod row for this item and change order; it inserts nothing.
        /// </summary>
        private void zmenDataPolozky(decimal mnozstvi, int k_polozka, int k_dodatek)
        {
            string sqlStr = @"update r_polozky
						set prozatimni_cena = 2, mnozstvi = {0}
						where kod = {1}";
            ProvedObecnyPrikaz(string.Format(sqlStr,
                mnozstvi.ToString().Replace(',', '.'),
                k_polozka), "r_polozky");

            sqlStr = @"update r_polozky_dod
					set mnozstvi = {0}, mnozstvi_prov = {0}
					where k_polozka = {1} and k_dodatek = {2}";
            ProvedObecnyPrikaz(string.Format(sqlStr,
                mnozstvi.ToString().Replace(',', '.'),
                k_polozka,
                k_dodatek), "r_polozky_dod");

        }
        /// <summary>
        /// Resets the price breakdown of an item. Rozpocet_zaklad loses its r_kv_hodnoty and
        /// Rozpocet_kalk loses its calculation rows. Both get typ_ceny 0 and one zero-price
        /// r_kv_hodnoty row for the DodavkaMat price type when that type resolves. HSV only zeroes
        /// its jc values.
        /// </summary>
        private void zmenDataPolozkyR(int k_polozka, byte typCeny)
        {
            string sqlStr = string.Empty;

            if (typCeny == (byte)TypCeny_Polozky.Rozpocet_zaklad || typCeny == (byte)TypCeny_Polozky.Rozpocet_kalk)
            {
                sqlStr = "update r_polozky set typ_ceny = 0 where kod = {0}";
                ProvedObecnyPrikaz(string.Format(sqlStr, k_polozka), "r_polozky");

                if (typCeny == (byte)TypCeny_Polozky.Rozpocet_zaklad)
                {
                    sqlStr = "delete from r_kv_hodnoty where k_polozka = {0}";
                    ProvedObecnyPrikaz(string.Format(sqlStr, k_polozka), "r_kv_hodnoty");
                }
                if (typCeny == (byte)TypCeny_Polozky.Rozpocet_kalk)
                {
                    // The rozpis rows are deleted first because their subquery finds them through
                    // r_polozky_kalk; deleting r_polozky_kalk first would leave the subquery
                    // empty.
                    sqlStr = "delete from r_polozky_kalk_rozpis where k_polozka_kalk in (select kod from r_polozky_kalk where k_polozka = {0})";
                    ProvedObecnyPrikaz(string.Format(sqlStr, k_polozka), "r_polozky_kalk_rozpis");
                    sqlStr = "delete from r_polozky_kalk where k_polozka = {0}";
                    ProvedObecnyPrikaz(string.Format(sqlStr, k_polozka), "r_polozky_kalk");
                }

                object returnValue = KalkVzorec.Vrat_k_typ_pkv((int)PolozkaKalkVzorce.DodavkaMat);
                if (returnValue is Int32)
                {
                    sqlStr = "insert into r_kv_hodnoty (k_polozka, k_typ_pkv, jc, jc_puv) values ({0}, {1}, 0, 0)";
                    ProvedObecnyPrikaz(string.Format(sqlStr, k_polozka, (int)returnValue), "r_kv_hodnoty");
                }
            }
            else if (typCeny == (byte)TypCeny_Polozky.HSV)
            {
                sqlStr = "update r_kv_hodnoty set jc = 0 where k_polozka = {0}";
                ProvedObecnyPrikaz(string.Format(sqlStr, k_polozka), "r_kv_hodnoty");
            }
            
            // Whatever the price type, the subdivision prices and the item's jnc are set to zero.
            sqlStr = "update r_polozky_subd set jc = 0 where k_polozka = {0}";
            ProvedObecnyPrikaz(string.Format(sqlStr, k_polozka), "r_polozky_subd");

            sqlStr = "update r_polozky set jnc = 0 where kod = {0}";
            ProvedObecnyPrikaz(string.Format(sqlStr, k_polozka), "r_polozky");
        }

        /// <summary>
        /// Sets each r_polozky_subd row of the item to its percentage share of mnozstvi; e.g. 30
        /// with procento 40 gives 12. An item without subdivisions is left unchanged.
        /// </summary>
        private void rozdelMnozstvi(decimal mnozstvi, int k_polozka)
        {
            string sqlStr = @"select kod, procento
						from r_polozky_subd
						where k_polozka = {0}";
            DataSet ds = ProvedPrikazVracejiciData(string.Format(sqlStr, k_polozka));

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                sqlStr = @"update r_polozky_subd
						set mnozstvi = {0}
						where kod = {1}";
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    // procento must be non-null, or this unboxing cast throws; the shares are not
                    // rounded, so they sum to mnozstvi only when the percentages total 100.
                    ProvedObecnyPrikaz(string.Format(sqlStr, ((decimal)r["procento"] * mnozstvi / 100).ToString().Replace(',', '.'), (int)r["kod"])
                                        , "r_polozky_subd");

                }
            }
        }
	}
}
