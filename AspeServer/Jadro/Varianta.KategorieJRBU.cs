/*
 * Runs the database work behind one project variant. It creates measurement protocols and their
 * items, recalculates subcontractor prices through the KV calculation dataset, and deletes or
 * detaches construction changes. It also saves JRBU category records with their items, builds grid
 * descriptors, and loads and filters the initial data for a form. Most methods either format SQL
 * text with the variant's code (KodVety or _kod) or fill a stored procedure's parameter array by
 * position, then run it through AspeTabulky or the inherited ProvedPrikaz helpers. Some steps
 * depend on order: a protocol header is inserted and then read back by stage and mark before an
 * item can reference it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Data;
using AspeServer.Interface;
using AspeSdilene.Enums;
using System.Data.SqlClient;
using System.Runtime.Caching;
using AspeShared;

namespace AspeServer.Jadro
{
    /// <summary>
    /// popisuje jeden řádek úrovní varianty stavebního objektu
    /// </summary>
    public partial class Varianta : Trida, Interface.IVarianta, Interface.IRstrom, Interface.IPrvek, Interface.ISeleGrid, Interface.IDatasety_KVSR
    {
        private void zalozZPSCerpanim(DataRow row, decimal mnozstvi, int k_polozka)
        {
            System.Globalization.NumberFormatInfo numberInfo = new System.Globalization.NumberFormatInfo();
            numberInfo.NumberDecimalSeparator = ".";

            // The short date pattern d/M/yyyy puts day before month, which matches SET DATEFORMAT
            // dmy in the insert below, so the server reads the issue date in the same order it was
            // written.
            System.Globalization.DateTimeFormatInfo dfi = new System.Globalization.DateTimeFormatInfo();
            dfi.ShortDatePattern = "d/M/yyyy";

            // Looks for a protocol that already exists for this stage and mark; the stored mark is
            // right-trimmed, so trailing spaces do not prevent a match, and quotes in the mark are
            // doubled so it stays inside the SQL literal.
            string prikaz = "select kod from z_zjist_prot where k_etapa = {0} and rtrim(znacka) = '{1}'";
            object exist_etapa_se_znackou = ProvedPrikazVracejiciHodnotu(string.Format(prikaz, (int)row["k_etapa"], row["znacka"].ToString().Replace("'", "''")));

            // A found protocol code comes back as int and is reused. Anything else, such as null,
            // means no protocol exists yet, so a header is created first.
            if (exist_etapa_se_znackou is int)
            {
                vlozPolozkuDoZP(mnozstvi, k_polozka, (int)exist_etapa_se_znackou);
            }
            else
            {
                // Builds the header from the stage row e, its variant v and the contract z; each
                // isnull prefers the stage's value and falls back to the contract's, the exchange
                // rate comes from the variant and typ_zp is fixed at 0.
                prikaz = @"SET DATEFORMAT dmy;
						insert into z_zjist_prot
						(k_etapa, znacka, mesic, rok, vystaveni, k_investor, k_dodavatel, misto_stavby, okres,smlouva, smlouva_objednatel,
							za_zhotovitele, za_objednatele, za_zhot_f, za_obje_f, za_zhotov2, za_objedn2, za_zhot_f2, za_obje_f2, kde, kurz,
							typ_pozastavka, typ_zp, ing_popis_f, k_ing_st, ing_stavby, ing_funkce, k_varianta)

						select {0}, '{1}', '{2}', '{3}', '{4}', isnull(e.k_investor, z.k_investor), isnull(e.k_dodavatel, z.k_dodavatel),
							z.misto_stavby, z.okres, z.smlouva, z.smlouva_objednatel, e.za_zhotovitele, e.za_objednatele, e.za_zhot_f,
							e.za_obje_f, e.za_zhotov2, e.za_objedn2, e.za_zhot_f2, e.za_obje_f2, isnull(e.kde, z.kde), v.kurz, z.typ_pozastavka,
							0, isnull(e.ing_popis_f, z.ing_popis_f), isnull(e.k_ing_st, z.k_ing_st), isnull(e.ing_stavby, z.ing_stavby),
							isnull(e.ing_funkce, z.ing_funkce), v.kod
						from r_etapy_var e
						inner join r_zakazky_var v on v.kod = dbo.uf_vratvariantustrom(dbo.uf_vratkodrstrom(e.kod, 'r_etapy_var'))
						inner join r_zakazky z on z.kod = v.k_zakazka	
						where e.kod = {0}";

                ProvedObecnyPrikaz(string.Format(prikaz, (int)row["k_etapa"], row["znacka"].ToString().Replace("'", "''"), row["mesic"].ToString(), row["rok"].ToString(), ((DateTime)row["vystaveni"]).ToString("d", dfi)), "z_zjist_prot");

                // The insert returns no key here, so the new header is found again by the same
                // stage and mark; if that lookup still finds nothing, no item is added.
                prikaz = "select kod from z_zjist_prot where k_etapa = {0} and rtrim(znacka) = '{1}'";
                object newId = ProvedPrikazVracejiciHodnotu(string.Format(prikaz, (int)row["k_etapa"], row["znacka"].ToString().Replace("'", "''")));

                if (newId is int)
                {
                    vlozPolozkuDoZP(mnozstvi, k_polozka, (int)newId);
                }
            }
        }

        /// <summary>
        /// Adds one budget item to a protocol, copying the item's rate type from r_polozky. If the
        /// item has no row or its typ_sazby is not returned as a byte, nothing is inserted and no
        /// error is raised.
        /// </summary>
        private void vlozPolozkuDoZP(decimal mnozstvi, int k_polozka, int k_zjist_protokol)
        {
            string prikaz = "select typ_sazby from r_polozky where kod = {0}";
            object typ_sazby = ProvedPrikazVracejiciHodnotu(string.Format(prikaz, k_polozka));

            if (typ_sazby is Byte)
            {
                // The same quantity fills both mnozstvi and provedeno, so a new protocol line
                // starts as fully done.
                prikaz = @"insert into z_polozky
						(k_zjist_protokol, k_polozka, mnozstvi, provedeno, typ_sazby)
						values ({0}, {1}, {2}, {2}, {3})";

                // The decimal is formatted with the current culture and any comma becomes a dot,
                // so 12,5 is written as the SQL literal 12.5.
                ProvedObecnyPrikaz(string.Format(prikaz, k_zjist_protokol, k_polozka, mnozstvi.ToString().Replace(',', '.'), (byte)typ_sazby), "z_polozky");
            }
        }


        #region IVarianta Members
        /// <summary>
        /// zjisti, zda je varianta schvalena (zda obsahuje alespon jednu schvalenou polozku)
        /// </summary>
        /// <returns>true pokud je alespon jedna polozka schvalena</returns>
        public bool ObsahujeSchvalenePolozky()
        {
            bool temp = false;
            // The inner query returns 1 when at least one item of the variant has prozatimni_cena
            // = 2; IsNULL turns "no such item" into 0, so the result is 0 or 1.
            string prikaz ="SELECT IsNULL( (\r\n\t\t\t\t\t\t\tSELECT top 1 1  FROM r_polozky p WHERE\r\n\t\t\t\t\t\t\tk_varianta = {0}\r\n\t\t\t\t\t\t\tAND\r\n\t\t\t\t\t\t\tp.prozatimni_cena = 2  \r\n\t\t\t\t\t\t\t), 0)";

            object result = ProvedPrikazVracejiciHodnotu(string.Format(prikaz, KodVety));
            if (result is int) 
                temp = (int)result > 0;

            return temp;
        }


        /// <summary>
        /// Each read creates a fresh classifier object; the variant's table name is filled in only
        /// when the new object has no table set yet.
        /// </summary>
        public Iza3dovac VratZa3dovac
        {
            get
            {
                Iza3dovac result = new Za3dovac_class();
                if (result.ZatridovanaTabulka == null)
                {
                    result.ZatridovanaTabulka = NazevTabulky;
                }
                return result;
            }
        }

        /// <summary>
        /// Recalculates OC and NC for every row of the first table in ds, working in place and
        /// returning the same dataset. The KV structure, coefficients and tree structure are loaded
        /// once; each row then loads its own coefficients, places its price on one calculation
        /// line, recalculates and reads the results back.
        /// </summary>
        public DataSet PrepocetProSubd(DataSet ds)
        {
            AspeShared.Vypocet_KVSR.CVypocet_KVSR vypocet = new AspeShared.Vypocet_KVSR.CVypocet_KVSR();

            int k_kv = (int)this.VratVlastnost("k_kv");

            AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV ds_kv = new AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV();

            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(ds_kv, k_kv, this.KodVety);
            DataSet allKoef = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiVsechnyKoeficienty(ds_kv, KodVety); //protoze kv je validni v ramci zakazka_var, mohu volat metodu ze zakazky
            DataTable ALL_struktura = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(this);


            // These extended properties pass the partner code, all coefficients and the structure
            // into the calculation. Add throws on a duplicate key, which is why this runs once on
            // the freshly created ds_kv.
            ds_kv.ExtendedProperties.Add("KodPartnera", null);
            ds_kv.ExtendedProperties.Add("AllKoef", allKoef);
            ds_kv.ExtendedProperties.Add("Struktura", ALL_struktura);

            TypCeny_Varianta typCeny = this.TypCeny;

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                //montuji dataset do KL, tak jak to dělá varianta, je připojena jen jedna KL!!

                if (row["k_dodavatel"] != DBNull.Value)
                {
                    // typ_subd decides which partner slot the supplier goes to: 3 fills the first,
                    // 4 the second, and any other type with a supplier skips the row, leaving its
                    // OC and NC untouched.
                    byte sk = (byte)row["typ_subd"];


                    if (sk == 3)
                    {
                        modulAspeServer.modulAspeSpravce.AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(ds_kv, row["k_dodavatel"], null, (int)row["k_r_strom_etapy_var"]);
                    }
                    else if (sk == 4)
                    {
                        modulAspeServer.modulAspeSpravce.AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(ds_kv, null, row["k_dodavatel"], (int)row["k_r_strom_etapy_var"]);
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    // Rows without a supplier load coefficients with no partner at all.
                    modulAspeServer.modulAspeSpravce.AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(ds_kv, null, null, (int)row["k_r_strom_etapy_var"]);
                }

                
                //vynuluji všechny PKV
                foreach (AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV.POLRow pol in ds_kv.Tables["POL"].Rows)
                {
                    // The same ds_kv is reused for every row, so prices left from the previous row
                    // must be cleared or they would feed into this row's result.
                    pol.CENA = 0;
                }

                //nastavím cenu pro k_typ_pkv
                DataRow[] rows = ds_kv.POL.Select(string.Format("k_typ_pkv = {0}", (int)row["k_typ_pkv"]));
                // Only the first calculation line whose k_typ_pkv equals the row's value receives
                // the row's price; for a row with k_typ_pkv 7 the filter is "k_typ_pkv = 7".
                if (rows.Length != 0)
                {
                    rows[0]["CENA"] = (decimal)row["cena"];
                }

                //To spustím pro obě kalk Pouze v případě druhué komponenty něco změním
                if (typCeny == TypCeny_Varianta.Pouze_v_1_Komponente)
                {
                    vypocet.Prepocet_KVSR(ds_kv, null, AspeShared.Vypocet_KVSR.ZpusobVypoctu.Z_PP_U_IsVs, AspeShared.Vypocet_KVSR.ZpusobVypoctu.Z_PP_U_Vs);
                }
                else
                {
                    vypocet.Prepocet_KVSR(ds_kv, null, AspeShared.Vypocet_KVSR.ZpusobVypoctu.Z_PP_U_Is, AspeShared.Vypocet_KVSR.ZpusobVypoctu.Z_PP_U_Vs);
                }


                DataRow res_oc = null;
                string filter = string.Format("typ_pkv = {0}", (byte)AspeSdilene.Sloupce_DB_Enum.PolozkyKalkulace.OC);
                rows = ds_kv.POL.Select(filter);
                if ((rows != null) && (rows.Length > 0))
                {
                    res_oc = rows[0];
                }

                row["OC"] = res_oc["CENA"];

                // NC starts out as the OC line, so when no NC line exists the row's NC gets the
                // same price as OC.
                DataRow res_nc = res_oc;
                filter = string.Format("typ_pkv = {0}", (byte)AspeSdilene.Sloupce_DB_Enum.PolozkyKalkulace.NC);
                rows = ds_kv.POL.Select(filter);
                if ((rows != null) && (rows.Length > 0))
                {
                    res_nc = rows[0];
                }


                row["NC"] = res_nc["CENA"];

            }

            return ds;
        }

        public void UlozHodnotyObjektuObjektoveVarianty(DataSet ds_hodnoty)
        {
            // The first table is renamed so that ZalozNovouVetu writes to r_sr_hodnoty; the
            // caller's dataset keeps the new name.
            ds_hodnoty.Tables[0].TableName = "r_sr_hodnoty";

            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_hodnoty);
        }
#endregion

        /// <summary>
        /// Deletes construction changes together with their addenda. Passing -1 means every change
        /// of this variant; any other value means that single change.
        /// </summary>
        public void SmazZmenyStavbyVcetneZmenNaObjektech(int kodZmenyStavby)
        {
            DataSet dsZmeny;
            IDodatek dodatek;

            if(kodZmenyStavby == -1)
            {
                dsZmeny = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT * FROM r_zmeny_stavby WHERE k_varianta = " + KodVety);


                // Each addendum is opened and deleted through SmazPrvek before the change rows are
                // removed, so addenda are deleted along with their own dependent data, not just
                // unlinked.
                foreach (DataRow drZmena in dsZmeny.Tables[0].Rows)
                {
                    DataSet dsDod = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT * FROM r_dodatky WHERE k_zmena_stavby = " + (int)drZmena["kod"]);
                    foreach (DataRow drDod in dsDod.Tables[0].Rows)
                    {
                        dodatek = modulAspeServer.modulAspeSpravce.AspeRozpocet.OtevriDodatek((int)drDod["kod"]);
                        dodatek.SmazPrvek();
                    }
                }
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_zmeny_stavby WHERE k_varianta = " + this.KodVety, "r_zmeny_stavby");
            }
            else
            {
                dsZmeny = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT * FROM r_dodatky WHERE k_zmena_stavby = " + kodZmenyStavby );

                foreach (DataRow drZmena in dsZmeny.Tables[0].Rows)
                {
                    dodatek = modulAspeServer.modulAspeSpravce.AspeRozpocet.OtevriDodatek((int)drZmena["kod"]);
                    dodatek.SmazPrvek();
                }
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_zmeny_stavby WHERE kod = " + kodZmenyStavby, "r_zmeny_stavby");
            }
        }

        /// <summary>
        /// Unlike the method above, this one keeps the addenda: it clears their k_zmena_stavby link
        /// and then deletes the change rows. -1 again selects every change of the variant.
        /// </summary>
        public void SmazZmenyStavby(int kodZmenyStavby)
        {
            DataSet dsZmeny;
            if (kodZmenyStavby == -1)
            {
                dsZmeny = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT * FROM r_zmeny_stavby WHERE k_varianta = " + KodVety);

                foreach (DataRow drZmena in dsZmeny.Tables[0].Rows)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky SET k_zmena_stavby = null WHERE k_zmena_stavby = " + (int)drZmena["kod"], "r_dodatky");
                }
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_zmeny_stavby WHERE k_varianta = " + this.KodVety, "r_zmeny_stavby");
            }
            else
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky SET k_zmena_stavby = null WHERE k_zmena_stavby = " + kodZmenyStavby, "r_dodatky");
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_zmeny_stavby WHERE kod = " + kodZmenyStavby, "r_zmeny_stavby");
            }
        }



        public DataSet VratSeznamKategorie()
        {
            // zn_naz joins the trimmed mark and name with a dash, so "01" and "Name" become
            // "01-Name"; rows are ordered by dbo.uf_padl applied to the mark.
            return this.ProvedPrikazVracejiciData("select kod, znacka, nazev, ltrim(rtrim(znacka))+'-'+ltrim(rtrim(nazev)) as zn_naz from c_kateg_dod order by dbo.uf_padl(znacka,2,' ')");
        }



        public DataSet VratStromPolozekPodleKateg(int kodKateg)
        {
            // Parameters are filled by position: the first is the variant code, the second the
            // category code.
            SqlParameter[] spars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratStromPolozekKategorii");

            spars[0].Value = _kod;
            spars[1].Value = kodKateg;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratStromPolozekKategorii", spars);

        }

        /// <summary>
        /// Saves JRBU category items and returns a status. If dsUloz has r_jrbu rows, a new JRBU
        /// record is created and its code is returned, or -1 when the mark is already used in the
        /// variant. If dsUloz is null, items are added to the existing JRBU named in each row and 0
        /// is returned. Both paths return -2 and delete the JRBU record when it ends up with no
        /// items. A non-null dsUloz without r_jrbu rows returns 0 and saves nothing. pocitadlo sums
        /// the integer results of the item procedure.
        /// </summary>
        public int UlozJrbuKategZalozenouVetu(DataSet dsUloz, DataTable dt, out int pocitadlo)
        {
            int KodLastRecordJRB = 0;
            pocitadlo = 0;

            if (dsUloz != null) //zalozena vetad jrbu
            {
                if (dsUloz.Tables.Contains("r_jrbu") && dsUloz.Tables["r_jrbu"].Rows.Count > 0)
                {
                    DataSet dsJRBU = new DataSet();
                    dsJRBU.Tables.Add(dsUloz.Tables["r_jrbu"].Copy());

                    int k_var = (int)dsUloz.Tables["r_jrbu"].Rows[0]["k_varianta"];
                    // -1 is passed as the record to exclude, because the new record has no code
                    // yet.
                    if (KontrolaZnackyJRBUkateg(k_var, dsUloz.Tables["r_jrbu"].Rows[0]["znacka"].ToString(), -1))
                    {
                        // The first cell of the insert result holds the code of the new r_jrbu
                        // row, and every item below is linked to it.
                        KodLastRecordJRB = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsJRBU, true)[0][0];
                        string kateg = dt.Rows[0]["k_kategorie"].ToString().Trim();

                        foreach (DataRow row in dt.Rows) //ulozeni polozek
                        {
                            SqlParameter[] spars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZalozPolozkuJRBU");

                            spars[0].Value = k_var; //varianta
                            spars[1].Value = KodLastRecordJRB; //r_jrbu
                            spars[2].Value = row["k_dodatek"];
                            spars[3].Value = row["k_polozka"];
                            spars[4].Value = row["k_kategorie"];

                            object result = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_ZalozPolozkuJRBU", spars);
                            // Results that are not int, such as null, add nothing to the counter.
                            pocitadlo += (result is int) ? Convert.ToInt32(result) : 0;
                        }
                    }
                    else
                    {
                        return -1;
                    }

                    //kontrola, ze u polozek v JRBU je alespon jedna povolena ('Nepodporovaná informace')          
                    if ((int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT COUNT(*) FROM r_polozky_jrbu WHERE k_jrbu = " + KodLastRecordJRB).Tables[0].Rows[0][0] == 0)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_jrbu WHERE kod = " + KodLastRecordJRB, "r_jrbu");

                        return -2;
                    }
                }
            }
            else // zadne novy radek
            {
                foreach (DataRow row in dt.Rows)
                {
                    SqlParameter[] spars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZalozPolozkuJRBU");

                    spars[0].Value = row["k_varianta"];
                    spars[1].Value = row["k_jrbu"];
                    // Each row's own k_jrbu is used for its insert, but the emptiness check below
                    // looks only at the k_jrbu of the last row.
                    KodLastRecordJRB = Convert.ToInt32(row["k_jrbu"]);
                    spars[2].Value = row["k_dodatek"];
                    spars[3].Value = row["k_polozka"];
                    spars[4].Value = row["k_kategorie"];

                    object result = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_ZalozPolozkuJRBU", spars);
                    pocitadlo += (result is int) ? Convert.ToInt32(result) : 0;
                }

                //kontrola, ze JRBU obsahuje alepsh jednu polozku                
                if ((int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT COUNT(*) FROM r_polozky_jrbu WHERE k_jrbu = " + KodLastRecordJRB).Tables[0].Rows[0][0] == 0)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_jrbu WHERE kod = " + KodLastRecordJRB, "r_jrbu");

                    return -2;
                }

                return 0;
            }

            return KodLastRecordJRB;
        }

        public void SmazPolozkyJRBU(ArrayList ArrKodyMazani)
        {
            // Runs one delete per code; each entry is converted with Convert.ToInt32 and written
            // in invariant format. An empty list deletes nothing.
            foreach (var itemKod in ArrKodyMazani)
            {
                int kodPolozky = Convert.ToInt32(itemKod);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("delete from r_polozky_jrbu where kod=" + kodPolozky.ToString(System.Globalization.CultureInfo.InvariantCulture), "r_polozky_jrbu");
            }
        }

        public bool KontrolaZnackyJRBUkateg(int kodVar, string znacka, int kodJRBU)
        {
           // Counts other JRBU records of the variant with the same mark; kodJRBU excludes the
           // record being edited, and a null kod is compared as -1000. A null mark is searched as
           // an empty string.
           object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select count(*) from r_jrbu where isnull(kod,-1000)<>" + kodJRBU + " and k_varianta=" + kodVar + " and znacka='" + (znacka ?? string.Empty).Replace("'", "''") + "'");
           // Returns false when the mark is taken and true when it is free or the count is not
           // returned as int.
           if (o is int && (int)o > 0)
               return false;

           return true;
        }


        /// <summary>
        /// Each grid factory below creates a grid bound to a fixed layout name and sets only the
        /// keys that grid filters on.
        /// </summary>
        public Ixgrid VratIXGridSeznamNO(int varianta)
        {
            SeznamNOXGrid result = new SeznamNOXGrid("NO_Seznam");
            result.KodVarianty = varianta;
            return result;
        }

        public Ixgrid VratIXGridPolozkyNO(int k_strom, int k_no)
        {
            PolozkyNOXGrid result = new PolozkyNOXGrid("NO_Polozky_21012020");
            result.KStrom = k_strom;
            result.KNO = k_no;
            return result;
        }

        public Ixgrid VratIXGridJRBUkategPol(int k_strom, int k_jrbu)
        {
            JRBUkategPolGrid result = new JRBUkategPolGrid("JRBUkateg_polozky");
            result.KStrom = k_strom;
            result.KJRBU = k_jrbu;

            return result;
        }

        public Ixgrid VratIXGridDodatky(int kRStrom)
        {
            DodatkyNOXGrid result = new DodatkyNOXGrid("RozpocetSeznamDod4");
            result.KodRStrom = kRStrom;
            return result;
        }

        public string VratUrlTELDAREL(string typ, string id)
        {
            string result = "";
            // Takes the URL template for the given type, or an empty string when none exists. The
            // first row's %ID% placeholder is replaced, so "x%ID%y" with id "42" gives "x42y".
            DataSet ds = this.ProvedPrikazVracejiciData(string.Format("select url from c_teldarel_dms where typ = '{0}'", (typ ?? string.Empty).Replace("'", "''")));

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                result = ds.Tables[0].Rows[0][0].ToString();
                result = result.Replace("%ID%", id);
            }

            return result;
        }


        public int VratPocetZPDodatku(int kodDodatku)
        {
            // Returns 1 when a measurement protocol refers to the addendum directly. This check
            // runs first, so it wins over the item check below.
            object result = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select count(*) from z_zjist_prot where k_dodatek =" + kodDodatku);
            if ((int)result > 0)
                return 1;

            // Returns 2 when no protocol refers to the addendum itself but at least one of its
            // items appears in a protocol item; 0 means neither case holds.
            result = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format("select count(*) from r_polozky_dod D inner join r_polozky R on D.k_polozka = R.kod and  R.k_dodatek = {0} inner join z_polozky Z on R.kod = Z.k_polozka", kodDodatku));
            if ((int)result > 0)
                return 2;

            return 0;
        }

        public DataSet KontrolaSehranychNabidek(int kod, int k_sr)
        {
            // Parameters are positional: the first is the record code, the second the k_sr code.
            SqlParameter[] spars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KontrolaZmenyKL");
            spars[0].Value = kod;
            spars[1].Value = k_sr;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_KontrolaZmenyKL", spars);
        }

        public string VratSPPprvek(int kod)
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("select znacka, spec from c_teldarel_spp_v where kod = {0}", kod));
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                // Joins mark and specification as "mark - spec"; returns an empty string when no
                // row exists.
                return string.Format("{0} - {1}", ds.Tables[0].Rows[0][0], ds.Tables[0].Rows[0][1]);
            }
            return "";
        }


        public DataSet VratDataInitPR(byte cis, int k_rstrom, int k_predch_rstrom)
        {
            // One flag covers both TELDAREL and NDSZAK; it is sent to the procedure and also
            // decides how the returned tables are named.
            bool TELDAREL_ANO = modulAspeServer.modulAspeSpravce.TELDAREL || modulAspeServer.modulAspeSpravce.NDSZAK;


            SqlParameter[] spars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_InitPR");

            spars[0].Value = this.KodVety;
            spars[1].Value = modulAspeServer.modulAspeSpravce.JazykClientaAktualnihoUzivatele;
            spars[2].Value = cis;
            spars[3].Value = Convert.ToByte(TELDAREL_ANO);
            spars[4].Value = k_rstrom;
            spars[5].Value = k_predch_rstrom;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_InitPR", spars);

            int idTable = 0;

            // Tables are named purely by position in the procedure's result. The three TELDAREL
            // tables are expected only when the flag is set, and the two lookup tables only when
            // cis > 0, so the procedure and this naming must agree on both conditions.
            if (ds != null && ds.Tables.Count > 0)
            {
                ds.Tables[idTable++].TableName = "varianta";
                ds.Tables[idTable++].TableName = "DZ";
                ds.Tables[idTable++].TableName = "zatrideni";
                ds.Tables[idTable++].TableName = "r_etapy_var";
                ds.Tables[idTable++].TableName = "SD";
                ds.Tables[idTable++].TableName = "r_etapy_var_popis";
                ds.Tables[idTable++].TableName = "r_dodatky";
                ds.Tables[idTable++].TableName = "typ_mnozstvi";

                if (TELDAREL_ANO)
                {
                    ds.Tables[idTable++].TableName = "uzamceno";
                    ds.Tables[idTable++].TableName = "teldarel_klasicikace";
                    ds.Tables[idTable++].TableName = "komentar";

                }

                if (cis > 0)
                {
                    ds.Tables[idTable++].TableName = "typ_ciselniku";
                    ds.Tables[idTable++].TableName = "typ_ceny";
                }


            }
            else
            {
                throw new Exception("Chyba dat: nepodarilo sa dotiahnut data z DB");
            }

            DataRow row;
            // Walks DZ backwards so that removing a row does not shift rows that have not been
            // visited yet.
            for (int i = ds.Tables["DZ"].Rows.Count - 1; i >= 0; i--)
            {
                row = ds.Tables["DZ"].Rows[i];
                PRAVA_VARIANTY[] pole = AspeSpravce.VratPravaPracovnika((int)row["hodnota"], TYP_UZLU.TUZ_Datova_zakazka, AspeSpravce.KodAktualnihoUzivatele);

                // A data order is kept only if the current user holds the VARIANTA_HLAVNI right on
                // it.
                if (Array.IndexOf(pole, PRAVA_VARIANTY.VARIANTA_HLAVNI) < 0)
                {
                    ds.Tables["DZ"].Rows.Remove(row);
                }
                else
                {
                    // Rows with an empty typ_dz are kept without further checks. A URS type is
                    // kept only when its vazba equals the licence hash. Any other type is kept
                    // only if it is TSPSK or OTSKP69.
                    if (row["typ_dz"] != null && row["typ_dz"] != DBNull.Value && row["typ_dz"].ToString().Trim() != string.Empty)
                    {
                        if (modulAspeServer.JeToURS(row["typ_dz"].ToString().Trim()))
                        {
                            if (row["vazba"] == null || row["vazba"] == DBNull.Value || modulAspeServer.LicenseHash() != row["vazba"].ToString().Trim())
                            {
                                ds.Tables["DZ"].Rows.Remove(row);
                            }
                        }
                        else if (modulAspeServer.JeToTSPSK(row["typ_dz"].ToString().Trim()) == false && modulAspeServer.JeToOTSKP69(row["typ_dz"].ToString().Trim()) == false)
                        {
                            ds.Tables["DZ"].Rows.Remove(row);
                        }
                    }
                }
            }

            // typ_dz and vazba served only the filtering above and are removed before the data is
            // returned.
            ds.Tables["DZ"].Columns.Remove("typ_dz");
            ds.Tables["DZ"].Columns.Remove("vazba");

            // A placeholder row with a null value and localized text is inserted at index 0, so
            // the list always offers "no data order link" first.
            row = ds.Tables["DZ"].NewRow();
            row["hodnota"] = DBNull.Value;
            row["popis"] = StringResource.LoadStringCLI("strBezVazbyNaDZ");
            ds.Tables["DZ"].Rows.InsertAt(row, 0);


            return ds;
        }

        public DataSet KontrolaID_TELDAREL(DataTable dt)
        {

            if (dt != null && dt.Rows.Count > 0)
            {
                // Collects every ID into one list parameter so the procedure checks all of them in
                // a single call; a null or empty table returns null without calling it.
                SQLVarcharListCreator SQLvc = new SQLVarcharListCreator();
                foreach (DataRow row in dt.Rows)
                {
                    SQLvc.AddValue(row["ID"]);
                }

                SqlParameter[] spars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KontrolaID");
                spars[0].Value = SQLvc.GetList();

                return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_KontrolaID", spars);
            }

            return null;
        }

        public DataSet KontrolaZnacky_ImportFA()
        {
            SqlParameter[] spars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KontrolaZnackyFA");
            spars[0].Value = _kod;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_KontrolaZnackyFA", spars);
        }

        public DataSet VratDataExportExcelOHL(DataTable dt)
        {
            // Only rows marked with vyber are exported; their k_vety codes become an integer list
            // passed with the variant code.
            DataRow[] drows = dt.Select("vyber = true");
            SQLIntListCreator SQLic = new SQLIntListCreator();

            foreach (DataRow row in drows)
            {
                SQLic.AddValue((int)row["k_vety"]);
            }

            SqlParameter[] spars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ExpExcOHL");
            spars[0].Value = this.KodVety;
            spars[1].Value = SQLic.GetList();

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ExpExcOHL", spars);
        }

        public DataSet VratData_DoplneniRozpadu_strom(object k_typ_pkv)
        {
            SqlParameter[] spars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratStromASPE_prava");
            spars[0].Value = modulAspeServer.modulAspeSpravce.KodAktualnihoUzivatele;

            spars[2].Value = modulAspeServer.modulAspeSpravce.JeToSingl;
            spars[3].Value = modulAspeServer.modulAspeSpravce.PouzivatPravaNaUtvary;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratStromASPE_prava", spars);

            // Exactly three result tables are expected, otherwise an exception is thrown. The
            // primary key on ikony lets the later Merge calls update matching icon rows instead of
            // adding duplicates.
            if (ds != null && ds.Tables.Count == 3)
            {
                ds.Tables[0].TableName = "c_utvary";
                ds.Tables[1].TableName = "r_zakazky";
                ds.Tables[2].TableName = "ikony";
                ds.Tables["ikony"].PrimaryKey = new DataColumn[] { ds.Tables[2].Columns["k_ikona"] };
            }
            else
            {
                throw new Exception("Zle data");
            }

            ds.Merge(VratData_DoplneniRozpadu(null, k_typ_pkv));
            // Adds the k_provadi value of the contract this variant belongs to.
            ds.Merge(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(@"	select zak.k_provadi
																				from r_zakazky_var var
																				join r_zakazky  zak on var.k_zakazka = zak.kod
																				where var.kod = {0}"
                                                                                , KodVety)));

            return ds;
        }

        public int VratKodCKvTypDleZnacky(string znacka)
        {
            // Returns the code of the KV type with this mark, or -1 when there is no match or the
            // value is not an int; a null mark is searched as an empty string.
            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format("select kod from c_kv_typy where znacka = '{0}'", (znacka ?? string.Empty).Replace("'", "''")));
            if (o == null || o == DBNull.Value || !(o is int))
            {
                o = -1;
            }
            return (int)o;
        }

        public int VratKodMJDleZnacky(string znacka)
        {
            // Same lookup as above for units of measure: the code of the unit with this mark, or
            // -1.
            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format("select kod from c_mj where znacka = '{0}'", (znacka ?? string.Empty).Replace("'", "''")));
            if (o == null || o == DBNull.Value || !(o is int))
            {
                o = -1;
            }
            return (int)o;
        }

        public DataSet VratTabulkuMJ()
        {
            // Returns the unit table limited to the kod, znacka and nazev columns.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_mj", "kod", "znacka", "nazev");
        }

    }
}
