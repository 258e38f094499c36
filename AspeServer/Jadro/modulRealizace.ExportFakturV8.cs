/*
 * Gathers invoice data for an export into one DataSet of named tables, built from SQL run through
 * the shared AspeTabulky helper. VratDataProExportF8 reads each requested invoice with its partner
 * names, instalments and per-partner breakdown. It then adds the contract of the first invoice's
 * variant, the invoice items with their suppliers, the association invoices and the variant's
 * structure, plus the z_zjist_prot data and association members when asked. Draw totals (cerpano)
 * are summed from three base columns at invoice, item and association-invoice level.
 * VratKategorieZBVFaktura separately merges per-invoice category rows from a stored procedure, but
 * only when a probe table answers with a row.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using AspeSdilene;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public partial class modulRealizace : Modul, ImodulRealizace
    {
        /// <summary>
        /// Vracení dat pro export FaktuTORLADOR-08 R
        /// </summary>
        public DataSet VratDataProExportF8(IVarianta varianta, ArrayList kody, ArrayList kodySdruzeni, bool SeZP)
        {
            // Without invoice codes there is nothing to export and the caller gets null, not an
            // empty DataSet.
            if (kody.Count == 0)
                return null;

            string sqlCmd = "";

            DataSet ds = new DataSet();
            DataTable dtFa = null;
            DataTable dtFaSdr = null;
            // Per-partner breakdown rows of all invoices, tied back to their invoice through
            // kod_fakt; filled in the main loop and added to the result near the end.
            DataTable polRozp = new DataTable();
            polRozp.TableName = "RozpFakturacePolozek";
            polRozp.Columns.Add("kod_fakt", typeof(int));
            polRozp.Columns.Add("ID_psr", typeof(string));
            polRozp.Columns.Add("kod_partnera", typeof(string));
            polRozp.Columns.Add("ID_partner", typeof(string));
            polRozp.Columns.Add("cena", typeof(decimal));
            polRozp.Columns.Add("k_splatka", typeof(int));

            // Instalments of all invoices are collected with ImportRow, which matches columns by
            // name, so these five columns must keep the names selected from f_inv_splatky.
            DataTable Splatky = new DataTable();
            Splatky.TableName = "Splatky";
            Splatky.Columns.Add("kod", typeof(int));
            Splatky.Columns.Add("nazev", typeof(string));
            Splatky.Columns.Add("datum", typeof(DateTime));
            Splatky.Columns.Add("cena", typeof(decimal));
            Splatky.Columns.Add("k_faktura", typeof(int));

            // ZJ_klice gets the kod of every z_zjist_prot row of the invoices and ClenoveSdruzeni
            // the distinct k_zp_sdruzeni values; both are filled only when SeZP is set and are
            // passed on to VratDataProEzportZPDo8.
            ArrayList ZJ_klice = new ArrayList();
            ArrayList ClenoveSdruzeni = new ArrayList();

            foreach (int kod_faktury in kody)
            {
                if (SeZP)
                {
                    foreach (DataRow dr in ((DataSet)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from z_zjist_prot where k_faktura = " + kod_faktury)).Tables[0].Rows)
                    {
                        ZJ_klice.Add(dr["kod"]);
                        // Member keys are kept only when association invoices were requested; the
                        // is int test skips DBNull, and Contains keeps each key once, so two rows
                        // with member 7 add 7 a single time.
                        if (kodySdruzeni.Count > 0 && dr["k_zp_sdruzeni"] is int && !ClenoveSdruzeni.Contains((int)dr["k_zp_sdruzeni"]))
                        {
                            ClenoveSdruzeni.Add((int)dr["k_zp_sdruzeni"]);
                        }
                    }
                }
                sqlCmd = "select f.*, p.znacka as objednavatel from f_faktury f left outer join c_partneri p on f.k_investor = p.kod where f.kod = {0}";

                DataSet dsFa = (DataSet)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(sqlCmd, kod_faktury));
                // The two name columns are added before the first copy below, so the faktury table
                // gets them in its schema and later ItemArray rows line up with it.
                dsFa.Tables[0].Columns.Add("dodavatel", typeof(String));
                dsFa.Tables[0].Columns.Add("id_ucet_obj2", typeof(String));
                // Reads the single row for this code without a count check, so the code must match
                // an f_faktury row.
                DataRow drFa = dsFa.Tables[0].Rows[0];
                if (drFa["k_dodavatel"] != DBNull.Value)
                {
                    // Supplier and second account keys are resolved to their trimmed znacka text;
                    // when a key is DBNull its name column stays DBNull.
                    drFa["dodavatel"] = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select znacka from c_partneri where kod = {0}", drFa["k_dodavatel"])).ToString().Trim();
                }
                if (drFa["k_ucet_obj2"] != DBNull.Value)
                {
                    drFa["id_ucet_obj2"] = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select znacka from c_partneri_bu where kod = {0}", drFa["k_ucet_obj2"])).ToString().Trim();
                }

                // The first invoice's table is copied to fix the schema of faktury; each later
                // invoice adds its row by value order, which lines up because the same query
                // yields the same columns.
                if (dtFa == null) { dtFa = dsFa.Tables[0].Copy(); dtFa.TableName = "faktury"; ds.Tables.Add(dtFa); }
                else if (dsFa.Tables[0].Rows.Count > 0) dtFa.Rows.Add(dsFa.Tables[0].Rows[0].ItemArray);

                sqlCmd = String.Format("select kod,nazev,datum,cena, k_faktura from f_inv_splatky where k_faktura = {0}", kod_faktury);

                foreach (DataRow drSpl in ((DataSet)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlCmd)).Tables[0].Rows)
                {
                    Splatky.ImportRow(drSpl);
                }

                // Left joins keep breakdown rows whose type or partner is missing, leaving IDPSR,
                // kod_partnera and IDPArtner as DBNull in the copied row.
                sqlCmd = String.Format("select s.znacka as IDPSR,p.kod as kod_partnera,p.znacka as IDPArtner,f.cena as cena,f.k_faktura as faktura,f.k_splatka as k_splatka " +
                    "from (f_inv_rozpis f left join c_sr_typy s on f.k_typ_sr=s.kod) left join c_partneri p on  f.k_partner = p.kod where k_faktura = {0}", kod_faktury);

                foreach (DataRow drPolRozp in ((DataSet)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlCmd)).Tables[0].Rows)
                {
                    DataRow newDr = polRozp.NewRow();
                    newDr["kod_fakt"] = kod_faktury;
                    newDr["ID_psr"] = drPolRozp["IDPSR"];
                    newDr["ID_partner"] = drPolRozp["IDPArtner"];
                    newDr["cena"] = drPolRozp["cena"];
                    newDr["kod_partnera"] = drPolRozp["kod_partnera"];
                    newDr["k_splatka"] = drPolRozp["k_splatka"];

                    polRozp.Rows.Add(newDr);
                }
            }

            // Reached with at least one invoice read; an empty faktury table also makes the whole
            // result null.
            if (dtFa == null || dtFa.Rows.Count == 0)
                return null;

            dtFa.Columns.Add("cerpano", typeof(decimal));
            // cerpano sums whichever of the three base columns hold a decimal, DBNull counting as
            // nothing: 100, DBNull and 25.5 give 125.5; all three DBNull give 0.
            foreach (DataRow df in dtFa.Rows)
            {
                df["cerpano"] = 0;
                if (df["cerpano_zaklad1"] is decimal)
                {
                    df["cerpano"] = (decimal)df["cerpano"] + (decimal)df["cerpano_zaklad1"];
                }
                if (df["cerpano_zaklad2"] is decimal)
                {
                    df["cerpano"] = (decimal)df["cerpano"] + (decimal)df["cerpano_zaklad2"];
                }
                if (df["cerpano_zaklad3"] is decimal)
                {
                    df["cerpano"] = (decimal)df["cerpano"] + (decimal)df["cerpano_zaklad3"];
                }
            }

            // Contract and variant data come from the k_varianta of the first invoice only; the
            // variants of the other invoices are not read here.
            DataSet dsZakazka = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                String.Format(@"select z.kod, z.znacka, z.typ_obdobi_cerpani, z.cerpani_dodatku, z.sazba1, z.sazba2, z.sazba3, v.dat_uzaverky,v.dat_uzaverky_fa, v.termin_cerpani from r_zakazky z inner join r_zakazky_var v 
                        on z.kod = v.k_zakazka where v.kod = {0}", (int)dtFa.Rows[0]["k_varianta"]));

            if (dsZakazka != null && dsZakazka.Tables.Count > 0 && dsZakazka.Tables[0].Rows.Count > 0)
            {
                // faktury is the first table in ds, so the copied contract table lands at index 1
                // and is renamed there; without a contract row the whole export is null.
                ds.Tables.Add(dsZakazka.Tables[0].Copy());
                ds.Tables[1].TableName = "zakazka";
            }
            else
                return null;

            DataTable dtPolozky = null;
            foreach (DataRow dr in dtFa.Rows)
            {
                sqlCmd = "select p.*, e.znacka as etapa, b.znacka as id_psr from (f_faktury_polozky p left outer join r_etapy_var e on e.kod = p.k_etapa) left outer join c_sr_typy b on p.k_typ_psr = b.kod where p.k_faktura = {0} ";

                DataSet dsPolozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(sqlCmd, dr["kod"]));

                // The polozky table takes its schema from the first invoice's items even when that
                // invoice has none, so it is in the result whenever invoices were found.
                if (dtPolozky == null) { dtPolozky = dsPolozky.Tables[0].Copy(); dtPolozky.TableName = "polozky"; ds.Tables.Add(dtPolozky); }
                else foreach (DataRow dr2 in dsPolozky.Tables[0].Rows) dtPolozky.Rows.Add(dr2.ItemArray);
            }

            if (dtPolozky != null && dtPolozky.Rows.Count > 0)
            {
                DataTable dtSubd = null;
                foreach (DataRow dr in dtPolozky.Rows)
                {
                    // k_dodavatel is joined both to c_partneri and to c_utvary; which of the two
                    // names becomes subdodavatel is decided below by the supplier type.
                    sqlCmd = @"select s.*, t.typ_pkv as typ_dodavatele, p.znacka as partner, u.znacka as utvar,z.znacka as id_pkv from f_faktury_subd s left join c_kv_typy t on s.k_typ_pkv = t.kod 
left join c_partneri p on s.k_dodavatel = p.kod 
left join c_utvary u on s.k_dodavatel = u.kod
left join c_kv_typy z on s.k_typ_pkv = z.kod
where s.k_faktura_polozka = {0}";

                    DataSet dsSubd = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(sqlCmd, dr["kod"]));

                    if (dtSubd == null) { dtSubd = dsSubd.Tables[0].Copy(); dtSubd.TableName = "dodavatele"; ds.Tables.Add(dtSubd); }
                    else foreach (DataRow dr2 in dsSubd.Tables[0].Rows) dtSubd.Rows.Add(dr2.ItemArray);
                }

                dtPolozky.Columns.Add("cerpano", typeof(decimal));
                // The extra supplier columns are added only when supplier rows exist, since dtSubd
                // stays null when no item was read.
                bool bSubd = dtSubd != null && dtSubd.Rows.Count > 0;
                if (bSubd)
                {
                    dtSubd.Columns.Add("k_faktura", typeof(int));
                    dtSubd.Columns.Add("k_etapa", typeof(int));
                    dtSubd.Columns.Add("etapa", typeof(string));
                    dtSubd.Columns.Add("subdodavatel", typeof(String));
                }
                foreach (DataRow dr in dtPolozky.Rows)
                {
                    dr["cerpano"] = 0;
                    if (dr["cerpano_zaklad1"] is decimal)
                    {
                        dr["cerpano"] = (decimal)dr["cerpano"] + (decimal)dr["cerpano_zaklad1"];
                    }
                    if (dr["cerpano_zaklad2"] is decimal)
                    {
                        dr["cerpano"] = (decimal)dr["cerpano"] + (decimal)dr["cerpano_zaklad2"];
                    }
                    if (dr["cerpano_zaklad3"] is decimal)
                    {
                        dr["cerpano"] = (decimal)dr["cerpano"] + (decimal)dr["cerpano_zaklad3"];
                    }

                    // Each supplier row is found by its item key and gets the item's invoice,
                    // stage key and stage mark copied onto it.
                    if (bSubd)
                        foreach (DataRow drSubd in dtSubd.Select(String.Format("k_faktura_polozka = {0}", dr["kod"])))
                        {
                            drSubd["k_faktura"] = dr["k_faktura"];
                            drSubd["k_etapa"] = dr["k_etapa"];
                            drSubd["etapa"] = dr["etapa"];
                            // Only a byte type is evaluated: EKS takes the c_utvary name, while
                            // Subdodavatel and any other value take the partner name and are
                            // stored as Subdodavatel; a DBNull type is also stored as
                            // Subdodavatel.
                            if (drSubd["typ_dodavatele"] is byte)
                            {
                                switch (Convert.ToInt32(drSubd["typ_dodavatele"]))
                                {
                                    case (int)KatSubdodavatele.Subdodavatel:
                                        drSubd["subdodavatel"] = drSubd["partner"];
                                        drSubd["typ_dodavatele"] = (int)KatSubdodavatele.Subdodavatel;
                                        break;
                                    case (int)KatSubdodavatele.EKS:
                                        drSubd["subdodavatel"] = drSubd["utvar"];
                                        drSubd["typ_dodavatele"] = (int)KatSubdodavatele.EKS;
                                        break;
                                    default:
                                        drSubd["subdodavatel"] = drSubd["partner"];
                                        drSubd["typ_dodavatele"] = (int)KatSubdodavatele.Subdodavatel;
                                        break;
                                }
                            }
                            else
                            {
                                drSubd["subdodavatel"] = drSubd["partner"];
                                drSubd["typ_dodavatele"] = (int)KatSubdodavatele.Subdodavatel;
                            }
                        }
                }
            }

            // Association invoices get the same name lookups and schema-from-first-copy pattern as
            // the main invoices and end up in faktury_sdruzeni.
            foreach (int kod_fakturySdruzeni in kodySdruzeni)
            {
                sqlCmd = "select f.*, p.znacka as objednavatel from f_faktury_sdruzeni f left outer join c_partneri p on f.k_investor = p.kod where f.kod = {0}";

                DataSet dsFaSdr = (DataSet)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(sqlCmd, kod_fakturySdruzeni));
                dsFaSdr.Tables[0].Columns.Add("dodavatel", typeof(String));
                dsFaSdr.Tables[0].Columns.Add("id_ucet_obj2", typeof(String));
                DataRow drFa = dsFaSdr.Tables[0].Rows[0];
                if (drFa["k_dodavatel"] != DBNull.Value)
                {
                    drFa["dodavatel"] = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select znacka from c_partneri where kod = {0}", drFa["k_dodavatel"])).ToString().Trim();
                }
                if (drFa["k_ucet_obj2"] != DBNull.Value)
                {
                    drFa["id_ucet_obj2"] = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select znacka from c_partneri_bu where kod = {0}", drFa["k_ucet_obj2"])).ToString().Trim();
                }

                if (dtFaSdr == null) { dtFaSdr = dsFaSdr.Tables[0].Copy(); dtFaSdr.TableName = "faktury_sdruzeni"; ds.Tables.Add(dtFaSdr); }
                else if (dsFaSdr.Tables[0].Rows.Count > 0) dtFaSdr.Rows.Add(dsFaSdr.Tables[0].Rows[0].ItemArray);
            }
            if (dtFaSdr != null && dtFaSdr.Rows.Count > 0)
            {
                // Same three-column cerpano sum as for the main invoices, with DBNull columns
                // skipped.
                dtFaSdr.Columns.Add("cerpano", typeof(decimal));
                foreach (DataRow df in dtFaSdr.Rows)
                {
                    df["cerpano"] = 0;
                    if (df["cerpano_zaklad1"] is decimal)
                    {
                        df["cerpano"] = (decimal)df["cerpano"] + (decimal)df["cerpano_zaklad1"];
                    }
                    if (df["cerpano_zaklad2"] is decimal)
                    {
                        df["cerpano"] = (decimal)df["cerpano"] + (decimal)df["cerpano_zaklad2"];
                    }
                    if (df["cerpano_zaklad3"] is decimal)
                    {
                        df["cerpano"] = (decimal)df["cerpano"] + (decimal)df["cerpano_zaklad3"];
                    }
                }
            }
            // The structure comes from the variant passed in, not from the invoices' k_varianta;
            // it is copied because a DataTable can belong to only one DataSet.
            DataTable dtStruktura = VratObjektovuStrukturuVarianty(varianta.KodRStrom).Tables[0].Copy();

            ds.Tables.Add(polRozp);
            ds.Tables.Add(Splatky);
            ds.Tables.Add(dtStruktura);
            if (SeZP)
            {
                foreach (DataTable dt in VratDataProEzportZPDo8(varianta, ZJ_klice, ClenoveSdruzeni).Tables)
                {
                    // objektova_struktura is skipped so the only structure table is the one from
                    // VratObjektovuStrukturuVarianty; every other table is copied so it can leave
                    // its own DataSet.
                    if (dt.TableName != "objektova_struktura")
                        ds.Tables.Add(dt.Copy());
                }
            }

            // Members are added unless the ZP data already supplied that table, and only when
            // association invoices were requested or the contract's sdruzeni flag is set; isnull
            // turns a DBNull flag into 0, which converts to false.
            if (!ds.Tables.Contains("r_zakazky_clenove_sdruzeni") && (kodySdruzeni.Count > 0 || Convert.ToBoolean(((IZakazka)varianta.Parent).VratVlastnost("isnull(sdruzeni,0) as sdruzeni"))))
            {
                DataSet dsCS = varianta.VratClenoveSdruzeni(varianta.KodVety);
                // The table is renamed in its source DataSet before copying, so the copy carries
                // the expected name.
                dsCS.Tables[0].TableName = "r_zakazky_clenove_sdruzeni";
                ds.Tables.Add(dsCS.Tables[0].Copy());
            }
            return ds;
        }

        /// <summary>
        /// Merges the category rows that usp_fa_ktg_zbv returns for each invoice into one table;
        /// when the probe table cannot be read, Chyby receives a message and the returned DataSet
        /// has no tables.
        /// </summary>
        public DataSet VratKategorieZBVFaktura(ArrayList kody, out string Chyby)
        {
            DataSet ds = new DataSet();
            DataTable dtZBV = null;
            int tabExists = 0;
            Chyby = "";
            try
            {
                // A probe on the category table, which does not exist in every database; if the
                // table exists but is empty the value is not an int and counts as 0.
                tabExists = (modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 1 from MIP_cerpani_po_kategoriich_TORLADOR") as int?) ?? 0;
            }
            catch(AspeSdilene.AspeException ex)
            {
                // Only a server-side error from the probe becomes a Chyby message with an empty
                // DataSet returned; any other exception propagates to the caller.
                if (ex.ID == AspeSdilene.ErrorID.AspeServer)
                {
                    Chyby += StringResource.LoadStringCLI("strNeniTabMIP_cerpani_po_kategoriich_TORLADOR") + "\n";
                }
                else
                    throw;
            }
            catch (Exception)
            {
                throw;
            }
            // tabExists is 1 only when the probe table has at least one row; otherwise no
            // procedure is called.
            if (tabExists == 1)
            {
                foreach (int kod_fa in kody)
                {
                    // The parameter set is requested anew for each invoice, and its first
                    // parameter receives the invoice code.
                    SqlParameter[] parms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_fa_ktg_zbv");
                    parms[0].Value = kod_fa;
                    // The procedure is executed once to check that it returns any table and again
                    // to read the first table of its result.
                    if (modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_fa_ktg_zbv", parms).Tables.Count > 0)
                    {
                        DataTable dtc = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_fa_ktg_zbv", parms).Tables[0];
                        // The first result is copied to give dtZBV its schema; later results are
                        // merged with ImportRow, which matches columns by name.
                        if (dtZBV == null)
                        {
                            dtZBV = dtc.Copy();
                        }
                        else
                        {
                            foreach (DataRow dr in dtc.Rows)
                            {
                                dtZBV.ImportRow(dr);
                            }
                        }
                    }
                }
                // With no results the DataSet stays empty rather than holding an empty table.
                if (dtZBV != null)
                    ds.Tables.Add(dtZBV);
            }
            return ds;
        }
    }
}
