/*
 * Creates, lists, merges, deletes and copies versions of a schedule variant through stored
 * procedures called via AspeTabulky. A variant's data is activities in tm_cinnosti plus the
 * related tables loaded with them. To create a version, the code loads the source variant's tables
 * into a DataSet and has usp_zalozVarinatu create a new variant. It then re-points activities and
 * break links to the new code, records the version through the UniData insert procedure, and
 * inserts the DataSet. MergeVerze chains these helpers in one transaction and sets the shared
 * static dontCommitTransaction flag, so the SmazVerziTM call inside it neither begins nor ends a
 * transaction. The copy methods return a DataSet for the caller to write, shaped by the copy flags
 * and by the duplicate-mark check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using AspeServer.Interface.SharedDTO;
using AspeSdilene.Enums;

using AspeServer.Jadro.UniData;

namespace AspeServer.Jadro.Rozpocty.VerzeTM
{
    /// <summary>
    /// The only shared state in the shown code is the static fields at the end of the class; the
    /// create, delete and merge methods all read dontCommitTransaction.
    /// </summary>
    public static class VerzeTM
    {
        /// <summary>
        /// Vytvoří novou verzi TM.
        /// </summary>
        /// <param name="k_zakazka">Kód zakázky.</param>
        /// <param name="k_var_puvodni">Kód původní varianty.</param>
        /// <param name="dto">Data vytvořené nové verze.</param>
        /// <returns>Kód nové varianty.</returns>
        public static int VytvorNovouVerziTM(int k_zakazka, int k_var_puvodni, TM_Verze_dto dto)
        {
            // The source data is read before the transaction starts. vratDataProVerziTM names the
            // result tables by position, so the lookups by name such as "tm_cinnosti" below depend
            // on it.
            DataSet ds = vratDataProVerziTM(k_var_puvodni);
            int k_nova_varianta = -1;            
            // When dontCommitTransaction is set, an outer caller owns the transaction, so this
            // method neither begins, commits nor rolls one back.
            if (!dontCommitTransaction)
                AspeTabulky.ZacniTransakci();
            try
            {
                // Calling usp_zalozVarinatu creates the new variant in the database already; the
                // first row's k_varianta column carries its code.
                DataSet dsVar = vratDefVar(k_zakazka, dto.Znacka, dto.Nazev);

                // A null DataSet, no tables and no rows all raise the same exception, which the
                // catch below turns into a rollback and a rethrow.
                if ((dsVar == null) || (dsVar.Tables.Count == 0) || (dsVar.Tables[0].Rows.Count == 0))
                {
                    throw new ArgumentNullException("Založení varianty nevrátilo žádná data");
                }
                else if (!Int32.TryParse(dsVar.Tables[0].Rows[0]["k_varianta"].ToString(), out k_nova_varianta))
                {
                    // The code is parsed from its text form, so DBNull or a non-numeric value ends
                    // here; the -1 placeholder is never returned, because every failure throws.
                    throw new ArgumentException("Založení varianty nevrátilo platný kód.");
                }
                else
                {
                    if (ds.Tables["tm_cinnosti"].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables["tm_cinnosti"].Rows)
                        {
                            // Every activity row is moved to the new variant, so InsertDataset
                            // writes copies under it instead of touching the source variant.
                            row["k_varianta"] = k_nova_varianta;
                        }
                    }

                    if (ds.Tables["p_preruseni_vazby"].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables["p_preruseni_vazby"].Rows)
                        {
                            // Break links with an empty k_varianta keep it empty. DBNull turns
                            // into "" via ToString and is skipped; only rows that name a variant
                            // are moved.
                            if (!string.IsNullOrWhiteSpace(row["k_varianta"].ToString()))
                                row["k_varianta"] = k_nova_varianta;
                        }
                    }


                    // The caller's DTO is changed in place, so after the call it carries the new
                    // variant code.
                    dto.KVariantaVerze = k_nova_varianta;
                    // An empty XML only skips the version record; the dataset below is still
                    // inserted.
                    var dtoXml = UniDataHelper.CreateXmlFromDto(dto, StavObjektu.NEZMENEN);
                    if (!string.IsNullOrWhiteSpace(dtoXml))
                    {
                        execUniData(KodAktualnihoUzivatele, dtoXml, "USP_LWC_UNIDATA__INSERT",
                            null);
                    }

                    // InsertDataset receives the renamed tables, including the ones whose rows
                    // were not re-pointed above.
                    UniDataHelper.InsertDataset(ds);
                }
                if (!dontCommitTransaction)
                    AspeTabulky.PotvrdTransakci();
            }
            catch (Exception ex)
            {
                if (!dontCommitTransaction)
                    AspeTabulky.ZrusTransakci();
                // The exception propagates after the rollback; nothing is returned on failure.
                throw ex;
            }
            return k_nova_varianta;
        }

        /// <summary>
        /// Vytvoří novou prázdnou verzi TM.
        /// </summary>
        /// <param name="k_zakazka">Kód zakázky.</param>
        /// <param name="dto">Data vytvořené nové verze.</param>
        /// <returns>Kód nové varianty.</returns>
        public static int VytvorNovouPrazdnouVerzi(int k_zakazka, TM_Verze_dto dto)
        {
            // Follows the same steps as VytvorNovouVerziTM except that no source data is loaded or
            // inserted. Only the variant and the version record are created, so the new version
            // starts with no activities.
            int k_nova_varianta = -1;
            if (!dontCommitTransaction)
                AspeTabulky.ZacniTransakci();
            try
            {
                DataSet dsVar = vratDefVar(k_zakazka, dto.Znacka, dto.Nazev);

                if ((dsVar == null) || (dsVar.Tables.Count == 0) || (dsVar.Tables[0].Rows.Count == 0))
                {
                    throw new ArgumentNullException("Založení varianty nevrátilo žádná data");
                }
                else if (!Int32.TryParse(dsVar.Tables[0].Rows[0]["k_varianta"].ToString(), out k_nova_varianta))
                {
                    throw new ArgumentException("Založení varianty nevrátilo platný kód.");
                }

                dto.KVariantaVerze = k_nova_varianta;
                var dtoXml = UniDataHelper.CreateXmlFromDto(dto, StavObjektu.NEZMENEN);
                if (!string.IsNullOrWhiteSpace(dtoXml))
                {
                    execUniData(KodAktualnihoUzivatele, dtoXml, "USP_LWC_UNIDATA__INSERT",
                        null);
                }

                if (!dontCommitTransaction)
                    AspeTabulky.PotvrdTransakci();
            }
            catch (Exception ex)
            {
                if (!dontCommitTransaction)
                    AspeTabulky.ZrusTransakci();
                throw ex;
            }
            return k_nova_varianta;
        }

        /// <summary>
        /// Vrátí všechny existující verze pro danou variantu.
        /// </summary>
        /// <param name="k_varianta_origin">Kód originální varianty.</param>
        /// <returns>Existující verze pro danou variantu.</returns>
        public static TM_Verze_ListDto VratSeznamVerzi(int k_varianta_origin)
        {
            // getDataSeznamVerzi names the three result tables by position as "varianta",
            // "versions" and "isCerp".
            DataSet dsVersions = getDataSeznamVerzi(k_varianta_origin);
            // With no data the result is an empty list, not null.
            if (dsVersions == null || dsVersions.Tables.Count == 0)
            {
                return new TM_Verze_ListDto();
            }

            TM_Verze_ListDto response = new TM_Verze_ListDto();
            bool zRotace = false;
            bool hasProtocols = false;

            // Both flags come from the first row of the "isCerp" table and default to false when
            // that table has no rows or holds null. Every item below then shares them.
            if (dsVersions.Tables[dtVarIsCerp].Rows.Count > 0)
            {
                zRotace = DataHelper.ValueToBool(dsVersions.Tables[dtVarIsCerp].Rows[0]["isCerp"]).GetValueOrDefault(false);
            }
            if (dsVersions.Tables[dtVarIsCerp].Rows.Count > 0)
            {
                hasProtocols = DataHelper.ValueToBool(dsVersions.Tables[dtVarIsCerp].Rows[0]["hasTMProtocols"]).GetValueOrDefault(false);
            }

            // The first row of the "varianta" table describes the origin variant itself.
            DataRow var = dsVersions.Tables[dtVariantaVerze].Rows[0];
            // One RZakazkyVarianta instance is shared by every item in the response.
            RZakazkyVarianta varianta = new RZakazkyVarianta(DataHelper.ValueToInt32(var["kod"]).Value, StavObjektu.NOVY, "")
            {
                Znacka = var["znacka"].ToString(),
                Nazev = var["nazev"].ToString()
            };

            // The origin is listed first with code -1, and its variant code serves as both origin
            // and version code. That is how it differs from real version rows.
            response.Items.Add(new TM_Verze_dto(-1, StavObjektu.NOVY, "")
            {
                Znacka = var["znacka"].ToString(),
                Nazev = var["nazev"].ToString(),
                DtmZalozeni = DataHelper.ValueToDateTime(var["zahajeni"]).Value,
                KVariantaOrigin = DataHelper.ValueToInt32(var["kod"]).Value,
                KVariantaVerze = DataHelper.ValueToInt32(var["kod"]).Value,
                IsCerp = zRotace,
                Varianta = varianta
            });

            // Each row of "versions" becomes one item. DtmMerged may be null. The other ValueTo...
            // results are read with .Value, which throws InvalidOperationException when the column
            // is null.
            foreach (DataRow row in dsVersions.Tables[dtSeznamVerzi].Rows)
            {
                TM_Verze_dto verze = new TM_Verze_dto(DataHelper.ValueToInt32(row["kod"]).Value, StavObjektu.NOVY, row["razitko"].ToString())
                {
                    KAutor = DataHelper.ValueToInt32(row["k_autor"]).Value,
                    JmenoAutora = row["jmeno"].ToString(),
                    KVariantaOrigin = DataHelper.ValueToInt32(row["k_varianta_puv"]).Value,
                    Nazev = row["nazev"].ToString(),
                    Znacka = row["znacka"].ToString(),
                    DtmMerged = DataHelper.ValueToDateTime(row["dtm_merged"]),
                    DtmZalozeni = DataHelper.ValueToDateTime(row["dtm_zalozeni"]).Value,
                    KVariantaVerze = DataHelper.ValueToInt32(row["k_varianta"]).Value,
                    IsMerged = DataHelper.ValueToBool(row["isMerged"]).Value,
                    IsCerp = zRotace,
                    HasProtocols = hasProtocols,
                    Varianta = varianta
                };
                response.Items.Add(verze);
            }
            return response;
        }

        /// <summary>
        /// Odstraní verzi TM.
        /// </summary>
        /// <param name="k_verze">Kód verze ke smazání.</param>
        public static void SmazVerziTM(int k_verze)
        {
            // Checking the flag lets MergeVerze call this method inside its own transaction.
            if (!dontCommitTransaction)
                AspeTabulky.ZacniTransakci();
            try
            {
                // The parameters are fetched by procedure name and filled by position; the first
                // one is the version code.
                SqlParameter[] ppSmazVerzi = AspeTabulky.VratStoredParams("usp_tm_del_verze");
                ppSmazVerzi[0].Value = k_verze;
                // The procedure's result set is not read.
                DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_tm_del_verze", ppSmazVerzi);

                if (!dontCommitTransaction)
                    AspeTabulky.PotvrdTransakci();
            }
            catch (Exception ex)
            {
                if (!dontCommitTransaction)
                    AspeTabulky.ZrusTransakci();
                throw ex;
            }
        }

        /// <summary>
        /// Sloučí verzi zpět do původní varianty.
        /// </summary>
        /// <param name="k_zakazka">Kód zakázky</param>
        /// <param name="dtoVerze">Data verze ke sloučení</param>
        /// <returns></returns>
        public static bool MergeVerze(int k_zakazka, TM_Verze_dto dtoVerze)
        {
            // Becomes true only after the commit; a failure surfaces as an exception, never as
            // false.
            bool result = false;
            // Setting the flag before the transaction starts makes the SmazVerziTM call at the end
            // join this transaction. The finally block clears the flag again.
            dontCommitTransaction = true;
            AspeTabulky.ZacniTransakci();
            try
            {
                // Both the version's data and the data of the variant in dtoVerze.Varianta are
                // loaded inside the transaction. The variant's rows must be read before
                // usp_tm_del_orig_data_verze removes them below.
                DataSet dsVersion = vratDataProVerziTM(dtoVerze.KVariantaVerze);
                dtoVerze.Stav = StavObjektu.NEZMENEN;
                int k_nova_varianta = -1;
                DataSet dsOriginData = vratDataProVerziTM(dtoVerze.Varianta.Kod);

                // This new variant is created with the original variant's mark and name. It
                // receives the original's current data and is recorded as a version.
                DataSet dsVar = vratDefVar(k_zakazka, dtoVerze.Varianta.Znacka, dtoVerze.Varianta.Nazev);

                if ((dsVar == null) || (dsVar.Tables.Count == 0) || (dsVar.Tables[0].Rows.Count == 0))
                {
                    throw new ArgumentNullException("Založení varianty nevrátilo žádná data");
                }
                else if (!Int32.TryParse(dsVar.Tables[0].Rows[0]["k_varianta"].ToString(), out k_nova_varianta))
                {
                    throw new ArgumentException("Založení varianty nevrátilo platný kód.");
                }
                else
                {
                    // The original's activities are moved to the new variant, which keeps the
                    // pre-merge state of the original.
                    if (dsOriginData.Tables["tm_cinnosti"].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsOriginData.Tables["tm_cinnosti"].Rows)
                        {
                            row["k_varianta"] = k_nova_varianta;
                        }
                    }

                    // The same empty-variant rule as in VytvorNovouVerziTM applies to break links.
                    if (dsOriginData.Tables["p_preruseni_vazby"].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsOriginData.Tables["p_preruseni_vazby"].Rows)
                        {
                            if (!string.IsNullOrWhiteSpace(row["k_varianta"].ToString()))
                                row["k_varianta"] = k_nova_varianta;
                        }
                    }

                    // The version's own mark and name are kept here, because dtoVerze is about to
                    // take the original's values. They are handed to the original variant further
                    // down.
                    var znacka = dtoVerze.Znacka;
                    var nazev = dtoVerze.Nazev;
                    // dtoVerze now describes the archive version: the new variant code with the
                    // original's mark and name.
                    dtoVerze.KVariantaVerze = k_nova_varianta;
                    dtoVerze.Znacka = dtoVerze.Varianta.Znacka;
                    dtoVerze.Nazev = dtoVerze.Varianta.Nazev;

                    var dtoXml = UniDataHelper.CreateXmlFromDto(dtoVerze, StavObjektu.NEZMENEN);
                    if (!string.IsNullOrWhiteSpace(dtoXml))
                    {
                        execUniData(KodAktualnihoUzivatele, dtoXml, "USP_LWC_UNIDATA__INSERT",
                            null);
                    }

                    // After this, the original variant's rows exist only in dsOriginData, which is
                    // re-inserted under the new variant below.
                    SqlParameter[] prms = AspeTabulky.VratStoredParams("usp_tm_del_orig_data_verze");
                    prms[0].Value = dtoVerze.Varianta.Kod;
                    DataSet dsDel = AspeTabulky.ProvedProceduruVracejiciData("usp_tm_del_orig_data_verze", prms);

                    if (dsVersion.Tables["tm_cinnosti"].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsVersion.Tables["tm_cinnosti"].Rows)
                        {
                            // Activities from the version move to the original variant code
                            // (KVariantaOrigin). Their break links further down follow them to the
                            // origin.
                            row["k_varianta"] = dtoVerze.KVariantaOrigin;
                        }
                    }
                    // The version's break links follow its activities to the origin code, with
                    // empty ones left untouched.
                    if (dsVersion.Tables["p_preruseni_vazby"].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsVersion.Tables["p_preruseni_vazby"].Rows)
                        {
                            if (!string.IsNullOrWhiteSpace(row["k_varianta"].ToString()))
                                row["k_varianta"] = dtoVerze.KVariantaOrigin;
                        }
                    }

                    // The original variant takes over the merged version's mark and name and is
                    // saved through the UniData update procedure.
                    dtoVerze.Varianta.Znacka = znacka;
                    dtoVerze.Varianta.Nazev = nazev;
                    dtoVerze.Varianta.Stav = StavObjektu.UPRAVEN;
                    var dtoXmlVarianta = UniDataHelper.CreateXmlFromDto(dtoVerze.Varianta, StavObjektu.UPRAVEN);

                    if (!string.IsNullOrWhiteSpace(dtoXmlVarianta))
                    {
                        execUniData(KodAktualnihoUzivatele, dtoXmlVarianta, "USP_LWC_UNIDATA__UPDATE",
                            null);
                    }

                    // Both datasets come from vratDataProVerziTM and share table names. Merging
                    // them lets one InsertDataset write both the moved version rows and the
                    // archived original rows. A table absent from dsVersion would be skipped.
                    foreach (DataTable dt in dsOriginData.Tables)
                    {
                        if (dsVersion.Tables.Contains(dt.TableName))
                        {
                            dsVersion.Tables[dt.TableName].Merge(dt);
                        }
                    }
                    // After AcceptChanges every row in dsVersion is in the Unchanged state.
                    dsVersion.AcceptChanges();

                    UniDataHelper.InsertDataset(dsVersion);

                    // Runs inside this transaction because the flag is set; it deletes the merged
                    // version by its own code.
                    SmazVerziTM(dtoVerze.Kod);
                }

                AspeTabulky.PotvrdTransakci();
                result = true;
            }
            catch (Exception ex)
            {
                AspeTabulky.ZrusTransakci();
                throw ex;
            }
            finally
            {
                // The flag is cleared even when the merge fails, so later standalone calls manage
                // their own transactions again.
                dontCommitTransaction = false;
            }
            return result;
        }

        /// <summary>
        /// Vrátí data pro porovnání verzí.
        /// </summary>
        /// <param name="k_varianta">Výchozí varianta verze.</param>
        /// <returns>Data pro porovnání verzí.</returns>
        public static List<TM_Verze_Data_Porovnani> GetDataProPorovnani(int k_varianta)
        {
            // The procedure takes the variant code as its first parameter.
            SqlParameter[] pp = AspeTabulky.VratStoredParams("usp_tm_data_porovnani_verzi_get");
            pp[0].Value = k_varianta;
            DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_tm_data_porovnani_verzi_get", pp);
            // Returns null, not an empty list, when no rows come back.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return vytvorDataProPorovnani(ds);
        }

        /// <summary>
        /// Vrátí strom činností.
        /// </summary>
        /// <param name="k_varianta">Kód varianty, pro kterou se má strom činností načíst.</param>
        /// <returns>Strom činností.</returns>
        public static List<TM_Verze_StromCinnosti> VratStromCinnosti(int k_varianta)
        {
            // Reads the activity tree through usp_tm_cin_copyWizard; the helper gives null when
            // the procedure returns no tables.
            DataSet ds = vratDataStromCinnosti(k_varianta);
            if (ds == null)
            {
                return new List<TM_Verze_StromCinnosti>();
            }
            List<TM_Verze_StromCinnosti> result = new List<TM_Verze_StromCinnosti>();
            foreach (DataRow dr in ds.Tables["tm_cinnosti"].Rows)
            {
                // ParenCode stays nullable, so activities without k_predch come out as roots with
                // a null parent.
                TM_Verze_StromCinnosti dto = new TM_Verze_StromCinnosti(DataHelper.ValueToInt32(dr["kod"]).Value, StavObjektu.NOVY, dr["razitko"].ToString())
                {
                    ParenCode = DataHelper.ValueToInt32(dr["k_predch"]),
                    Header = dr["popis"].ToString()
                };
                result.Add(dto);
            }
            return result;
        }

        /// <summary>
        /// Zkopíruje data verze do nové verze.
        /// </summary>
        /// <param name="dto">Parametry nové verze.</param>
        /// <returns></returns>
        public static DataSet ZkopirujDataVerzeDoNoveVerze(TM_KopieVerze_Dto dto)
        {
            // The source tables present depend on the copy flags; see vratDataProKopiiVerze.
            DataSet ds = vratDataProKopiiVerze(dto);
            // Both start dates are read outside the transaction. The cast throws if the variant
            // has no start value.
            var dtm_puvodni = (DateTime)AspeTabulky.ProvedPrikazVracejiciHodnotu("select zahajeni from r_zakazky_var where kod = " + dto.KVarOdkud);
            var dtm_nove = (DateTime)AspeTabulky.ProvedPrikazVracejiciHodnotu("select zahajeni from r_zakazky_var where kod = " + dto.KVarKam);
            AspeTabulky.ZacniTransakci();
            try
            {
                DataSet dsNewVer = null;
                int k_nova_varianta = -1;
                // Template with the current user, the current time, empty mark and name, and -1
                // codes, filled in below.
                TM_Verze_dto newVersionDto = getNewVersion();
                // Looks up the order that owns the target variant and that order's base variant.
                DataSet dsZakVar = (DataSet)AspeTabulky.ProvedPrikazVracejiciData("select z.kod, z.k_var_zakl from r_zakazky z inner join r_zakazky_var v on z.kod = v.k_zakazka where v.kod = " + dto.KVarKam);
                // A null DataSet and an empty first table each raise a generic Exception, which
                // the catch rolls back.
                if (dsZakVar == null)
                {
                    throw new Exception("Argument null exception...");
                }
                else if (dsZakVar.Tables.Count > 0 && dsZakVar.Tables[0].Rows.Count == 0)
                {
                    throw new Exception("No data exception...");
                }
                // The direct casts require both columns to hold non-null integers.
                int k_zakazka = (int)dsZakVar.Tables[0].Rows[0]["kod"];
                int k_var_zakl = (int)dsZakVar.Tables[0].Rows[0]["k_var_zakl"];
                // The new variant is created under the target variant's order, with the requested
                // mark and name.
                dsNewVer = vratDefVar(k_zakazka, dto.ZnackaNoveVerze, dto.NazevNoveVerze);

                if ((dsNewVer == null) || (dsNewVer.Tables.Count == 0) || (dsNewVer.Tables[0].Rows.Count == 0))
                {
                    throw new ArgumentNullException("Založení varianty nevrátilo žádná data");
                }
                else if (!Int32.TryParse(dsNewVer.Tables[0].Rows[0]["k_varianta"].ToString(), out k_nova_varianta))
                {
                    throw new ArgumentException("Založení varianty nevrátilo platný kód.");
                }
                // Adds a one-row table r_zakazky_var holding the new variant code, so the caller
                // can read that code from the returned DataSet.
                ds.Tables.Add("r_zakazky_var");
                ds.Tables["r_zakazky_var"].Columns.Add("kod", typeof(Int32));
                DataRow nvRow = ds.Tables["r_zakazky_var"].NewRow();
                nvRow["kod"] = k_nova_varianta;
                ds.Tables["r_zakazky_var"].Rows.Add(nvRow);
                newVersionDto.Znacka = dto.ZnackaNoveVerze;
                newVersionDto.Nazev = dto.NazevNoveVerze;
                // The version's origin is the order's base variant, not KVarKam.
                newVersionDto.KVariantaOrigin = k_var_zakl;
                newVersionDto.KVariantaVerze = k_nova_varianta;

                var tmVersionXml = UniDataHelper.CreateXmlFromDto(newVersionDto, StavObjektu.NEZMENEN);
                if (!string.IsNullOrWhiteSpace(tmVersionXml))
                {
                    execUniData(KodAktualnihoUzivatele, tmVersionXml, "USP_LWC_UNIDATA__INSERT",
                        null);
                }

                // The commit covers only the new variant and its version record. The copied rows
                // in ds are not written here; the caller receives them.
                AspeTabulky.PotvrdTransakci();
            }
            catch (Exception ex)
            {
                AspeTabulky.ZrusTransakci();
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// Zkopíruje data verze pod činnost v nové verzi.
        /// </summary>
        /// <param name="dto">Parametry kopie verze.</param>
        /// <param name="duplicitniZnacky">Duplicitní značky.</param>
        /// <returns></returns>
        public static DataSet ZkopirujDataVerzePodCinnostVerze(TM_KopieVerze_Dto dto, Dictionary<int, string> duplicitniZnacky)
        {
            // Same source data and start dates as in ZkopirujDataVerzeDoNoveVerze.
            DataSet ds = vratDataProKopiiVerze(dto);
            var dtm_puvodni = (DateTime)AspeTabulky.ProvedPrikazVracejiciHodnotu("select zahajeni from r_zakazky_var where kod = " + dto.KVarOdkud);
            var dtm_nove = (DateTime)AspeTabulky.ProvedPrikazVracejiciHodnotu("select zahajeni from r_zakazky_var where kod = " + dto.KVarKam);
            // This transaction covers the read of the anchor start and is closed right after it.
            AspeTabulky.ZacniTransakci();
            // Anchor date for the shift below: the target variant's start when KSelectedCinnost is
            // 0, otherwise the start of the selected activity.
            DateTime zacatekCinnosti;
            try
            {
            // KSelectedCinnost must have a value; a null is not 0, so it reaches .Value in the
            // else branch and throws.
            if (dto.KSelectedCinnost == 0)
                zacatekCinnosti = dtm_nove;
            else
                zacatekCinnosti = (DateTime)AspeTabulky.ProvedPrikazVracejiciHodnotu("select zahajeni from tm_cinnosti where kod = " + dto.KSelectedCinnost.Value);
                AspeTabulky.PotvrdTransakci();
            }
            catch (Exception ex)
            {
                AspeTabulky.ZrusTransakci();
                throw ex;
            }

            // With no activities, ds is returned unchanged.
            if (ds.Tables["tm_cinnosti"].Rows.Count > 0)
            {
                // Activities whose code is a key in duplicitniZnacky get the replacement mark
                // stored for that code; other marks stay as they are.
                if (duplicitniZnacky != null && duplicitniZnacky.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables["tm_cinnosti"].Rows)
                    {
                        if (duplicitniZnacky.ContainsKey(DataHelper.ValueToInt32(dr["kod"]).Value))
                        {
                            dr["znacka"] = duplicitniZnacky[DataHelper.ValueToInt32(dr["kod"]).Value];
                        }
                    }
                }

                foreach (DataRow row in ds.Tables["tm_cinnosti"].Rows)
                {
                    // Each start keeps its whole-day offset from the source variant's start. An
                    // activity starting 10 days after it lands 10 days after the anchor.
                    // TimeSpan.Days truncates, so an offset of 2.5 days becomes 2.
                    int rozdil = ((DateTime)row["zahajeni"] - dtm_puvodni).Days;
                    row["zahajeni"] = zacatekCinnosti.AddDays(rozdil);
                    row["k_varianta"] = dto.KVarKam;
                    // Activities with no predecessor are hung under the selected activity when one
                    // is chosen. With 0 they remain roots of the target variant.
                    if (row["k_predch"] == DBNull.Value)
                    {
                        if (dto.KSelectedCinnost.Value > 0)
                        {
                            row["k_predch"] = dto.KSelectedCinnost.Value;
                        }
                    }
                }
            }
            // The rows are only adjusted in memory; writing them is left to the caller.
            return ds;
        }

        /// <summary>
        /// Zkontroluje duplicity značek mezi verzí, do které se kopíruje, a zdrojovou verzí.
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static Tuple<Dictionary<int, string>, List<string>> ZkontrolujDuplicituZnacek(TM_KopieVerze_Dto dto)
        {
            // Item1 maps an activity code to its mark and feeds duplicitniZnacky in
            // ZkopirujDataVerzePodCinnostVerze; Item2 lists marks for comparison.
            var retVal = new Tuple<Dictionary<int, string>, List<string>>(new Dictionary<int, string>(), new List<string>());
            DataSet ds = zkontrolujDuplicituZnacek(dto.KVarOdkud, dto.KVarKam, dto.KSelectedCinnost);
            // A null result here means the procedure returned no tables; an empty tuple means no
            // duplicates.
            if (ds == null)
            {
                return null;
            }
            foreach (DataRow row in ds.Tables["duplicitniZnacky"].Rows)
            {
                // Dictionary.Add throws ArgumentException if the same activity code appears twice.
                retVal.Item1.Add(DataHelper.ValueToInt32(row["kod"]).Value, row["znacka"].ToString());
            }
            foreach (DataRow row in ds.Tables["znackyProPorovnani"].Rows)
            {
                retVal.Item2.Add(row["znacka"].ToString());
            }
            return retVal;
        }

        /// <summary>
        /// Fills the three parameters by position and names the first two result tables. The second
        /// table is named whenever at least one table exists.
        /// </summary>
        private static DataSet zkontrolujDuplicituZnacek(int k_var_odkud, int k_var_kam, int? k_selected_cin)
        {
            SqlParameter[] pp = AspeTabulky.VratStoredParams("usp_tm_duplicita_znacek_na_kopii");
            pp[0].Value = k_var_odkud;
            pp[1].Value = k_var_kam;
            pp[2].Value = k_selected_cin;
            DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_tm_duplicita_znacek_na_kopii", pp);
            if (ds != null && ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = "duplicitniZnacky";
                ds.Tables[1].TableName = "znackyProPorovnani";
            }
            else
            {
                return null;
            }
            return ds;
        }

        /// <summary>
        /// Template version DTO stamped with the current user and the current time. Codes are -1
        /// until the caller fills them.
        /// </summary>
        private static TM_Verze_dto getNewVersion()
        {
            return new TM_Verze_dto(-1, StavObjektu.NEZMENEN, "")
            {
                DtmZalozeni = DateTime.Now,
                KAutor = KodAktualnihoUzivatele,
                KVariantaOrigin = -1,
                KVariantaVerze = -1,
                Znacka = "",
                Nazev = "",
                DtmMerged = null
            };

        }

        #region Pomocné metody
        /// <summary>
        /// Vrací strom činností pro danou variantu/verzi.
        /// </summary>
        /// <param name="k_varianta">Kód varianty/verze, pro kterou se má strom činností načíst.</param>
        /// <returns></returns>
        private static DataSet vratDataStromCinnosti(int k_varianta)
        {
            // Only the first result table is used, and it is named tm_cinnosti for
            // VratStromCinnosti.
            SqlParameter[] pp = AspeTabulky.VratStoredParams("usp_tm_cin_copyWizard");
            pp[0].Value = k_varianta;
            DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_tm_cin_copyWizard", pp);

            if (ds != null && ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = "tm_cinnosti";
            }
            else
            {
                return null;
            }
            return ds;

        }

        /// <summary>
        /// Vytvoří data pro porovnání verzí.
        /// </summary>
        /// <param name="ds">Data z databáze.</param>
        /// <returns></returns>
        private static List<TM_Verze_Data_Porovnani> vytvorDataProPorovnani(DataSet ds)
        {            
            // KPredchudce may be null. The other ValueTo... values are read with .Value and need
            // non-null columns. TypUzlu is the integer column cast to the TYP_UZLU enum.
            List<TM_Verze_Data_Porovnani> result = new List<TM_Verze_Data_Porovnani>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                TM_Verze_Data_Porovnani tmVer = new TM_Verze_Data_Porovnani()
                {
                    Kod = DataHelper.ValueToInt32(row["kod"]).Value,
                    Znacka = row["znacka"].ToString(),
                    KPredchudce = DataHelper.ValueToInt32(row["k_predch"]),
                    KVarianta = DataHelper.ValueToInt32(row["k_varianta"]).Value,
                    Zahajeni = DataHelper.ValueToDateTime(row["zahajeni"]).Value,
                    Dokonceni = DataHelper.ValueToDateTime(row["dokonceni"]).Value,
                    TypUzlu = (TYP_UZLU)DataHelper.ValueToInt32(row["typ"]).Value,
                    Cesta = row["cesta"].ToString()
                };
                result.Add(tmVer);
            }
            return result;
        }


        /// <summary>
        /// vrátí data pro vytvoření nové verze -> TM
        /// </summary>
        /// <param name="k_varianta">kód varianty</param>
        /// <returns></returns>
        private static DataSet vratDataProVerziTM(int k_varianta)
        {
            // Expects eleven result tables in a fixed order and names them for the create and
            // merge methods. Only the presence of at least one table is checked before they are
            // named.
            SqlParameter[] pp = AspeTabulky.VratStoredParams("usp_tm_dataForNewVersion");
            pp[0].Value = k_varianta;
            DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_tm_dataForNewVersion", pp);
            if (ds != null && ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = "tm_cinnosti";
                ds.Tables[1].TableName = "tm_cinnosti_polozky";
                ds.Tables[2].TableName = "tm_potreby";
                ds.Tables[3].TableName = "tm_cinnosti_vazby";
                ds.Tables[4].TableName = "tm_potreby_kum";
                ds.Tables[5].TableName = "tm_preruseni_cinnosti";
                ds.Tables[6].TableName = "tm_preruseni_potreby";
                ds.Tables[7].TableName = "tm_fp_rozpis";
                ds.Tables[8].TableName = "p_preruseni_vazby";
                ds.Tables[9].TableName = "tm_pn_rozpis";
                ds.Tables[10].TableName = "tm_pn_ver_rozpis";
            }
            else
                return null;

            return ds;
        }

        /// <summary>
        /// Připraví data pro kopii činnosti z jedné verze do druhé.
        /// </summary>
        /// <param name="dto">Parametry kopírování.</param>
        /// <returns></returns>
        private static DataSet vratDataProKopiiVerze(TM_KopieVerze_Dto dto)
        {
            // Parameters are filled by position: the source variant first, then the eight copy
            // flags.
            SqlParameter[] pp = AspeTabulky.VratStoredParams("usp_tm_dataForCopyVersion");
            pp[0].Value = dto.KVarOdkud;
            pp[1].Value = dto.CopyVazby;
            pp[2].Value = dto.CopyTechPauza;
            pp[3].Value = dto.CopyOC;
            pp[4].Value = dto.CopyNC;
            pp[5].Value = dto.CopyMnozstvi;
            pp[6].Value = dto.CopyJednotky;
            pp[7].Value = dto.CopyHotovo;
            pp[8].Value = dto.CopyProstaveno;
            DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_tm_dataForCopyVersion", pp);
            if (ds != null && ds.Tables.Count > 0)
            {
                // Tables are named in the order they arrive, and only the ones the flags request
                // are named. With CopyVazby false and CopyTechPauza true, the second table becomes
                // tm_preruseni_cinnosti.
                int n = 0;
                ds.Tables[n++].TableName = "tm_cinnosti";
                if (dto.CopyVazby == true)
                    ds.Tables[n++].TableName = "tm_cinnosti_vazby";
                if (dto.CopyTechPauza == true)
                    ds.Tables[n++].TableName = "tm_preruseni_cinnosti";
            }
            else
                return null;

            return ds;
        }

        /// <summary>
        /// vrací výsledek volání uloženého postupu usp_zalozVarinatu
        /// 
        /// dataset obsahuje:
        /// k_varianta - kód nově založené rozpočtové varianty
        /// </summary>
        /// <param name="k_zakazka"></param>
        /// <param name="znacka"></param>
        /// <param name="nazev"></param>
        /// <returns></returns>
        private static DataSet vratDefVar(int k_zakazka, string znacka, string nazev)
        {
            // Creates a variant under the given order with the given mark and name. Every caller
            // runs it inside a transaction, so a rollback also removes the variant.
            SqlParameter[] pp = AspeTabulky.VratStoredParams("usp_zalozVarinatu");
            pp[0].Value = k_zakazka;
            pp[1].Value = znacka;
            pp[2].Value = nazev;
            return AspeTabulky.ProvedProceduruVracejiciData("usp_zalozVarinatu", pp);
        }

        /// <summary>
        /// Passes the XML as the second parameter and the caller code as the fifth. The first and
        /// fourth are DBNull and the sixth is true. The observer name goes through
        /// DataHelper.StringToValue; every caller in this class passes null for it.
        /// </summary>
        private static DataSet execUniData(int callerCode, string dataXml, string procedureName,
            string observerProcedureName)
        {
            var prms = AspeTabulky.VratStoredParams(procedureName);
            prms[0].Value = DBNull.Value;
            prms[1].Value = dataXml; //xml data
            prms[2].Value = DataHelper.StringToValue(observerProcedureName);
            prms[3].Value = DBNull.Value;
            prms[4].Value = callerCode;
            prms[5].Value = true;
            return AspeTabulky.ProvedProceduruVracejiciData(procedureName, prms);
        }

        /// <summary>
        /// Unlike the other helpers, this one returns the DataSet even when it is null or has no
        /// tables; VratSeznamVerzi checks for that.
        /// </summary>
        private static DataSet getDataSeznamVerzi(int k_varianta_origin)
        {
            SqlParameter[] pp = AspeTabulky.VratStoredParams("usp_tm_seznamVerzi_get");
            pp[0].Value = k_varianta_origin;
            DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_tm_seznamVerzi_get", pp);
            if (ds != null && ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = dtVariantaVerze;
                ds.Tables[1].TableName = dtSeznamVerzi;
                ds.Tables[2].TableName = dtVarIsCerp;
            }
            return ds;
        }
        #endregion

        /// <summary>
        /// Table names shared between getDataSeznamVerzi, which assigns them, and VratSeznamVerzi,
        /// which reads by them.
        /// </summary>
        static string dtVariantaVerze = "varianta";
        static string dtSeznamVerzi = "versions";
        static string dtVarIsCerp = "isCerp";
        /// <summary>
        /// Set only by MergeVerze for the length of its transaction. It is static, so it applies to
        /// every caller of this class while it is set.
        /// </summary>
        static bool dontCommitTransaction = false;
    }
}
