using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.IO.IsolatedStorage;
using AspeSdilene;
using AspeServer.Jadro;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
    public partial class ImportRozpoctuV8_v2
    {
        public ImportCteniXMLA8_v2 importCteni;
        FileStream fs;
        IsolatedStorageFile TmpFile;
        string jmenoDocasSouboru, _verze = string.Empty;
        public bool ZdrojEsticon;
        DataTable dt_Temp; // matrice pro důlčí KV
        DataTable dt_polozky; // matrice položek pro důlčí KV
        DataSet dsVoleb;
        Byte _typ_ceny_VXML;
        AspeSdilene.Enums.TYP_UZLU odkud;
        int KodUzlu;
        bool ImportVarianty;
        bool ImportMMR;
        bool ImportJenKategDod;
        bool ImportJenSkupinyDod;
        int jcau = 1;
        ArrayList _KodySmazanenychObjektu = new ArrayList();
        ArrayList NeimportovanePOlozky = new ArrayList();
        ArrayList NeimportovaneBankSpojeni = new ArrayList();
        ArrayList NeimportovanyDodatek = new ArrayList();


        public ImportRozpoctuV8_v2(byte[] zip_buff)
        {
            srXML(zip_buff);
        }
        /// <summary>
        /// Vyhledá matrici podobnou hledané matrici.
        /// </summary>
        /// <param name="ds_hledany">Matrice, která se bude hledat.</param>
        /// <returns>Vrací kód podobné matrice, nebo null, pokud nebyla nalezena.</returns>
        public object VratKodPodobneMatrice(DataSet ds_hledany, AspeShared.Common_enum.Typy_Matric typ_matrice)
        {
            object kod = null;
            DataRow drTemp = ds_hledany.Tables[0].Rows[0];
            string hledanaMatrice = string.Empty;
            string p_1 = string.Empty;
            string p_2 = string.Empty;

            switch (typ_matrice)
            {
                case AspeShared.Common_enum.Typy_Matric.AJDKV:
                    hledanaMatrice = string.Format("select * from c_kv_seznam where typ_kv = {0}", VratCeleCislo(drTemp["typ_kv"]));
                    p_1 = "c_kv_pkv";
                    p_2 = "c_kv_typy";
                    break;
                case AspeShared.Common_enum.Typy_Matric.AJDSR:
                    hledanaMatrice = string.Format("select * from c_sr_seznam where typ_inv_dod = {0} and typ_sr = {1}", VratCeleCislo(drTemp["typ_inv_dod"]), VratCeleCislo(drTemp["typ_sr"]));
                    p_1 = "c_sr_pol";
                    p_2 = "c_sr_typy";
                    break;
                case AspeShared.Common_enum.Typy_Matric.INVDOD:
                    hledanaMatrice = string.Format("select * from c_sr_seznam where typ_inv_dod = {0}", VratCeleCislo(drTemp["typ_inv_dod"]));
                    p_1 = "c_sr_pol";
                    p_2 = "c_sr_typy";
                    break;
                default:
                    break;
            }

            if(drTemp["znacka"] == DBNull.Value)
            {
                hledanaMatrice += " and znacka is null";

            }
            else
            {
                hledanaMatrice += String.Format(" and rtrim(znacka) = '{0}'", drTemp["znacka"].ToString().Trim().Replace("'", "''")); ;
            }

            DataSet dsMatrice = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledanaMatrice);

            // A layout with the same type and mark is only a candidate. It is accepted only when
            // its items form the same tree, compared by path keys built from item marks and
            // calculation types rather than by codes, because codes differ between databases.
            if (dsMatrice != null && dsMatrice.Tables.Count > 0 && dsMatrice.Tables[0].Rows.Count > 0)
            {
                // matrice k nalezeni
                dt_Temp = ds_hledany.Tables[p_1].Copy();
                dt_polozky = ds_hledany.Tables[p_2].Copy();
                dt_Temp.Columns.Add("klic", typeof(string));

                // Keys start at the root items (k_predch is null). VytvorKlic then extends them
                // down the tree, so each key is the full path of marks from the root, for example
                // "A-1;B-2" for child B under root A.
                foreach (DataRow dr in dt_Temp.Select("k_predch is null"))
                {
                    //tady řešim berozmerné položky abu jsem je nemusel v každé edici řešit dvakrát 
                    DataRow drAllTyps = null;
                    switch (typ_matrice)
                    {
                        case AspeShared.Common_enum.Typy_Matric.AJDKV:
                            // Throws if the item type code is missing from the imported type
                            // table. Every item must reference a type that is present in p_2.
                            drAllTyps = dt_polozky.Select("kod=" + dr["k_typ_pkv"].ToString().Trim())[0];
                            break;
                        case AspeShared.Common_enum.Typy_Matric.AJDSR:
                            drAllTyps = dt_polozky.Select("kod=" + dr["k_typ_sr"].ToString().Trim())[0];
                            break;
                        case AspeShared.Common_enum.Typy_Matric.INVDOD:
                            drAllTyps = dt_polozky.Select("kod=" + dr["k_typ_sr"].ToString().Trim())[0];
                            break;
                        default:
                            break;
                    }

                    // For INVDOD the key also carries nepocitat_skutecnost, so two layouts that
                    // differ only in that flag do not match.
                    if (typ_matrice == AspeShared.Common_enum.Typy_Matric.INVDOD)
                    {
                        dr["klic"] = drAllTyps["znacka"].ToString().Trim() + "-" + dr["typ_vypoctu"].ToString().Trim() + "-" + dr["nepocitat_skutecnost"];
                        VytvorKlic(dr, typ_matrice);
                    }
                    else
                    {
                        dr["klic"] = drAllTyps["znacka"].ToString().Trim() + "-" + dr["typ_vypoctu"].ToString().Trim();
                        VytvorKlic(dr, typ_matrice);
                    }
                }

                // The keys of the sought layout are kept here, because dt_Temp is reused for each
                // candidate below.
                DataTable dt_hledana = dt_Temp.Copy();
                dt_polozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from " + p_2).Tables[0];

                foreach (DataRow drMatric in dsMatrice.Tables[0].Rows)
                {
                    switch (typ_matrice)
                    {
                        case AspeShared.Common_enum.Typy_Matric.AJDKV:
                            hledanaMatrice = "select * from c_kv_pkv where k_kv = " + drMatric["kod"].ToString();
                            break;
                        case AspeShared.Common_enum.Typy_Matric.AJDSR:
                        case AspeShared.Common_enum.Typy_Matric.INVDOD:
                            hledanaMatrice = "select * from c_sr_pol where k_sr = " + drMatric["kod"].ToString();
                            break;
                        default:
                            break;
                    }

                    DataSet dsMatrice2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledanaMatrice);
                    // nejdrive musime positat posice
                    if (ds_hledany.Tables[p_1].Rows.Count == dsMatrice2.Tables[0].Rows.Count)
                    {
                        // VytvorKlic reads dt_Temp, so the candidate's items must be placed there
                        // before keys are built.
                        dt_Temp = dsMatrice2.Tables[0];
                        dt_Temp.Columns.Add("klic", typeof(string));

                        foreach (DataRow dr in dt_Temp.Select("k_predch is null"))
                        {
                            DataRow drAllTyps = null;
                            switch (typ_matrice)
                            {
                                case AspeShared.Common_enum.Typy_Matric.AJDKV:
                                    // Candidate items are resolved against the type table from the
                                    // database, because type codes differ from the imported data.
                                    drAllTyps = dt_polozky.Select("kod=" + dr["k_typ_pkv"])[0];
                                    break;
                                case AspeShared.Common_enum.Typy_Matric.AJDSR:
                                    drAllTyps = dt_polozky.Select("kod=" + dr["k_typ_sr"])[0];
                                    break;
                                case AspeShared.Common_enum.Typy_Matric.INVDOD:
                                    drAllTyps = dt_polozky.Select("kod=" + dr["k_typ_sr"])[0];
                                    break;
                                default:
                                    break;
                            }
                            // z důvodů různých kódů je třeba využit jako klič znaçku 
                            if (typ_matrice == AspeShared.Common_enum.Typy_Matric.INVDOD)
                            {
                                dr["klic"] = drAllTyps["znacka"].ToString().Trim() + "-" + dr["typ_vypoctu"].ToString().Trim() + "-" + dr["nepocitat_skutecnost"];
                                VytvorKlic(dr, typ_matrice);
                            }
                            else
                            {
                                dr["klic"] = drAllTyps["znacka"].ToString().Trim() + "-" + dr["typ_vypoctu"].ToString().Trim();
                                VytvorKlic(dr, typ_matrice);
                            }
                        }
                        DataTable dt_Hledana = dt_Temp.Copy();
                        if (Proved_Kontrolu(dt_hledana, dt_Hledana) == true)
                        {
                            // The first candidate that matches wins. Later candidates are not
                            // checked.
                            kod = drMatric["kod"];
                            break;
                        }
                    }
                }
            }
            return kod;
        }

        /// <summary>
        /// Values are trimmed and parsed with the invariant culture. DBNull gives an empty string,
        /// and Convert then throws FormatException.
        /// </summary>
        private static int VratCeleCislo(object hodnota)
        {
            return Convert.ToInt32(hodnota.ToString().Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Rekurzivně prochází matrici pro důlčí KV a zakládá klič, který zajistí, jestli se jedná o tutéž matrici.
        /// </summary>
        /// <param name="dr">Nadřazený řádek.</param>
        private void VytvorKlic(DataRow dr, AspeShared.Common_enum.Typy_Matric typ_matrice)
        {
            // Depth-first walk over the children of dr. A child's key is its parent's key plus ";"
            // plus its own mark and calculation type. A cycle in k_predch would recurse without
            // end.
            foreach (DataRow dzRow in dt_Temp.Select("k_predch = " + dr["kod"]))
            {
                DataRow drNadrazeny = null;
                switch (typ_matrice)
                {
                    case AspeShared.Common_enum.Typy_Matric.AJDKV:
                        drNadrazeny = dt_polozky.Select("kod=" + dzRow["k_typ_pkv"])[0];
                        break;
                    case AspeShared.Common_enum.Typy_Matric.AJDSR:
                        drNadrazeny = dt_polozky.Select("kod=" + dzRow["k_typ_sr"])[0];
                        break;
                    case AspeShared.Common_enum.Typy_Matric.INVDOD:
                        drNadrazeny = dt_polozky.Select("kod=" + dzRow["k_typ_sr"])[0];
                        break;
                    default:
                        break;
                }

                if (typ_matrice == AspeShared.Common_enum.Typy_Matric.INVDOD)
                {
                    dzRow["klic"] = dr["klic"].ToString().Trim() + ";" + drNadrazeny["znacka"].ToString().Trim() + "-" + dzRow["typ_vypoctu"].ToString().Trim() + "-" + dzRow["nepocitat_skutecnost"];
                }
                else
                {
                    dzRow["klic"] = dr["klic"].ToString().Trim() + ";" + drNadrazeny["znacka"].ToString().Trim() + "-" + dzRow["typ_vypoctu"].ToString().Trim();
                }
                VytvorKlic(dzRow, typ_matrice);
            }
        }

        /// <summary>
        /// Provede kontrolu dvou matric. 
        /// </summary>
        /// <param name="dt_Hledana">Tabulka s hledaným nastavením.</param>
        /// <param name="dt_Najdena">Tabulka s nalezeným nastavením</param>
        /// <returns>Vrací true v případě shody.</returns>
        private bool Proved_Kontrolu(DataTable dt_Hledana, DataTable dt_Najdena)
        {
            // Only checks that every sought key exists among the found keys. Find on a view sorted
            // by klic needs an exact match, and duplicate keys are not counted.
            bool nalezeno = true;
            DataView dv_Hledana = new DataView(dt_Hledana);
            DataView dv_Najdena = new DataView(dt_Najdena);
            dv_Hledana.Sort = "klic ASC";
            dv_Najdena.Sort = "klic ASC";

            for (int i = 0; i < dv_Hledana.Count; i++)
            {
                DataRowView drv = dv_Hledana[i];
                if (dv_Najdena.Find(drv["klic"]) < 0)
                {
                    // Nikde jsem nenasel prvek se stejnou pozici, tedy tenhle prvek je prvek navc, a tedy matice je jina
                    nalezeno = false;
                    break;
                }
            }
            return nalezeno;
        }

        private void srXML(byte[] zip_buff)
        {
            // The timestamp in the name keeps separate imports from overwriting each other's
            // temporary file. The "hh" format is a 12-hour clock, so morning and afternoon times
            // can give the same name.
            jmenoDocasSouboru = "importR " + DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + ".xml";
            TmpFile = IsolatedStorageFile.GetUserStoreForDomain();
            using (IsolatedStorageFileStream fs = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Create, TmpFile))
            {
                // For an empty or null buffer the file is still created, but it stays empty.
                if (zip_buff != null && zip_buff.Length > 0)
                {
                    zipDekomprimuj(zip_buff, fs);
                    fs.Close();
                    zip_buff = null;
                }
            }
        }

        /// <summary>
        /// Načte pouze konstrukce, bez rozpočtové části a typů cen (pro jejich zapsání při vytvoření zakázky)
        /// </summary>
        public DataSet ImportujPouzeUtvary()
        {
            importCteni = new ImportCteniXMLA8_v2();
            importCteni.OnBeforeStavbaRead += new ImportCteniXMLA8_v2.BeforeStavbaReadEventHandler(importCteni_OnBeforeStavbaRead_PU);
            importCteni.OnAfterTypCenyStavbyRead += new ImportCteniXMLA8_v2.AfterTypCenyStavbyReadEventHandler(importCteni_OnAfterTypCenyStavbyRead);
            // This reopens the temporary file written by the constructor, in the same domain
            // store. The stream is kept in a field and is not closed here.
            fs = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Open, TmpFile);

            importCteni.RunCteniUtvaru(fs);
            ZdrojEsticon = importCteni.ZdrojEstiCon;
            // The price type is captured after reading, because the later import steps use it.
            _typ_ceny_VXML = importCteni._typ_ceny;
            return importCteni.A8_ds;
        }

        public DataSet ImportujPouzeUtvary(bool ImportVarianty)
        {
            importCteni = new ImportCteniXMLA8_v2();
            importCteni.OnBeforeStavbaRead += new ImportCteniXMLA8_v2.BeforeStavbaReadEventHandler(importCteni_OnBeforeStavbaRead_PU);
            importCteni.OnAfterTypCenyStavbyRead += new ImportCteniXMLA8_v2.AfterTypCenyStavbyReadEventHandler(importCteni_OnAfterTypCenyStavbyRead);
            fs = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Open, TmpFile);

            importCteni.RunCteniUtvaru(fs, ImportVarianty);
            ZdrojEsticon = importCteni.ZdrojEstiCon;
            _typ_ceny_VXML = importCteni._typ_ceny;
            return importCteni.A8_ds;
        }
        
        /// <summary>
        /// Vrací pouze vybrané verze pro import a jejich pořadí (sekvenci) ve formě SortedListu pro pozdější pořadí importovaných verzí
        /// </summary>
        private SortedList VratZvolene()
        {
            SortedList list = new SortedList();
            // The list is keyed by seq, so the chosen versions come out in sequence order. A
            // duplicate seq keeps only the last mark.
            foreach (DataRow dr in dsVoleb.Tables["r_etapy_var"].Rows)
            {
                if ((bool)dr["vyber"])
                    list[dr["seq"]] = dr["znacka"];
            }
            // pridam jeste dodatky      
            if (object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["bez_dodatku"], false) && dsVoleb.Tables.Contains("r_dodatky") && dsVoleb.Tables["r_dodatky"].Rows.Count > 0)
            {
                foreach (DataRow dr in dsVoleb.Tables["r_dodatky"].Rows)
                {
                    // Object.Equals is used so that DBNull in vyber counts as not selected,
                    // whereas the cast above would throw.
                    if (Object.Equals(dr["vyber"], true))
                        list[dr["seq"]] = dr["znacka"];
                }
            }
            return list;
        }

        /// <summary>
        /// Vrací pouze vybrané dodatky JRBU pro import.
        /// </summary>        
        private SortedList VratZvoleneJRBU()
        {
            SortedList list = new SortedList();

            // Nothing is returned unless bez_dodatku is explicitly false.
            if (object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["bez_dodatku"], false))
            {
                foreach (DataRow dr in dsVoleb.Tables["r_dodatky_jrbu"].Rows)
                {
                    if ((bool)dr["vyber"])
                    {
                        // JRBU addenda are keyed by their mark, while regular addenda below are
                        // keyed by seq. Both kinds share one SortedList, so the key types must be
                        // comparable with each other, or SortedList throws.
                        list[dr["znacka"]] = dr["znacka"];
                    }
                }

                // tím, že jsme uživatelům v dodatcích zpřístupnili importovat i dodatky z JRBU, mírně přeorganizuji kód: 
                // pokud by šlo klasický dodatek spojený s JRBU, pak se do importu původního dodatku nedostanu a musím tedy v tomto cyklu zařadit i existující dodatky: 
                // (v ostatních případech nejsou v r_dodatky žádné záznamy a nemusím tedy kontrolovat, zda se jedná o existující dodatky)
                if (dsVoleb.Tables.Contains("r_dodatky") && dsVoleb.Tables["r_dodatky"].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsVoleb.Tables["r_dodatky"].Rows)
                    {
                        // Only regular addenda linked to a JRBU addendum (k_dodatek_jrbu set to an
                        // int) are taken here.
                        if (Object.Equals(dr["vyber"], true) && dr["k_dodatek_jrbu"] is int)
                        {
                            list[dr["seq"]] = dr["znacka"];
                        }
                    }
                }
            }
            return list;
        }

        public void OpravHodnotySR(int kod_r_strom_var, int k_sr)
        {
            // Correction runs only for a real variant code. Zero or a negative value does nothing.
            if (kod_r_strom_var > 0)
            {
                SqlParameter[] _param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_OpravaHodnotInvPoImportu");
                // Parameters are set by position, so the order must follow the stored procedure's
                // parameter list: k_sr first, then the variant.
                _param[0].Value = k_sr;
                _param[1].Value = kod_r_strom_var;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_OpravaHodnotInvPoImportu", _param);
            }
        }
        private Boolean JsouZmenyNaStavajiciVar = false;
        private Boolean ImportujZmenyStavby = false;
        private AspeServer.Interface.IZakazka _zak;
        private AspeServer.Interface.IVarianta _var;
        bool XC4;
        /// <summary>
        /// Metoda pro uložení dat. Data se mohou uložit jako nově vložená varianta, pokud ve verzi není žádná varianta, která by byla označena jako vybudována. Pokud je ve stavbě varianta, která je jiného typu stavu (případně není nastavena), bude vložena jako nová varianta. Pokud je ve stavbě vybudovaná varianta, jsou podle zvolených položek importována data. U vybudované varianty existuje nastavení měření v základu (index >=0), na který se odkazují pod. Varianty. Ty jsou v základu nastaveny na -1. Pokud se nastaví vybudovaná varianta na index 0, znamená to, že pod. varianty mají být wk ve vybudované variantě a klikem je možno je otevřít. Obdobně pokud je ve varinatě odkaz na základ v levé straně položky KSO, je ve vybudované variantě také wk otevřit a tato vybudovaná varianta by se měla importovat na místo této varianty.
        /// </summary>
        /// <param name="odkud">odkud se importuje?</param>
        /// <param name="KodUzlu">zvolený uzel, nebo uzel zakázky</param>
        /// <param name="zeStavby">pokud false, jde o konstrukce</param>
        /// <param name="dsVoleb">Volby importu.</param>
        /// <param name="buffLog">log, pokud není null</param>
        public int Importuj(AspeSdilene.Enums.TYP_UZLU odkud, int KodUzlu, bool zeStavby, DataSet dsVoleb, out byte[] buffLog, Boolean ImportVarianty, out ArrayList ImportPOlDodOK)
        {
            Int32[] OS;
            this.ImportVarianty = ImportVarianty;
            ImportPOlDodOK = new ArrayList();
            return Importuj(odkud, KodUzlu, zeStavby, dsVoleb, out buffLog, out OS, false, out ImportPOlDodOK);
        }
    }
}
