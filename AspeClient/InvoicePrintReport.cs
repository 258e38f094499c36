/*
 * Builds the invoice printout for an element of the tree. The element is stored in prvekVlastnost,
 * and the settings come from the base class's TabulkaNastaveni. ZalozkaNastaveniSestavy builds the
 * settings control once, after asking the database for the lowest object level of invoice items.
 * Report picks a Crystal Reports class from the Typ_sestavy setting. VytvorDataSet packs the
 * settings into an argument array for ModulASPESpravce.Tisk, reshapes the tables it gets back, and
 * appends TabulkaNastaveni to them. TabulkaNastaveni gains new columns and becomes a table of the
 * result, so each settings table supports one successful VytvorDataSet call.
 */
using System;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.CR_cz.Modul_07_Fakturace;
using AspeServer;
using AspeClient.zalozkaParametry;
using AspeSdilene;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.CR_cz;
using static AspeClient.Tools.SdileneObjekty;


namespace AspeClient
{
    [ModifyAttribute("AB", "5.1.2005", AspeSdilene.TypUpravy.OneChange, Popis = "client - Tisk faktur")]
    internal class InvoicePrintReport : ReportBase
    {

        /// <summary>
        /// Report number prefix set through CisloSestavy. The getter appends the current
        /// Typ_sestavy to it, so the stored value never includes the type.
        /// </summary>
        string _cisloSestavy = "";

        /// <summary>
        /// Only stores the inputs. Nothing is read from TabulkaNastaveni here, because the
        /// CisloSestavy setter just keeps the text in _cisloSestavy.
        /// </summary>
        public InvoicePrintReport(string cislo, IPrvek vstPrvek)
        {
            // Jmeno is the report kind that VytvorDataSet later passes as the first argument of
            // ModulASPESpravce.Tisk.
            Jmeno = TISK_TYP_SESTAVY.ZAKAZKA_FAKTURY;//= 41;
            prvekVlastnost = vstPrvek;

            // Goes through the overridden setter, which writes _cisloSestavy only. The getter is
            // not evaluated here, so an empty settings table does not matter yet.
            this.CisloSestavy = cislo;
        }

        #region Prekryte
        /// <summary>
        /// Creates the settings control lazily and caches it in _zalozka. Later reads return the
        /// same instance, even if prvekVlastnost data has changed since.
        /// </summary>
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {

                    IPrvek prvek;
                    //najdu variantu, podle ktere si najdu zakazku pro cislo faktury
                    prvek = prvekVlastnost;

                    // The code is read from prvekVlastnost itself, before the walk up to the
                    // variant. It is taken from the first row of the first table returned by
                    // VratVlastnosti.
                    string kodVarianty = prvek.VratVlastnosti(new string[] { "kod" }).Tables[0].Rows[0]["kod"].ToString();
                    // Climbs Parent links until an element implementing IVarianta is found. The
                    // database query needs a variant, and the starting element may sit below one.
                    while (!(prvek is IVarianta))
                        prvek = prvek.Parent;
                    // Defaults used when the query returns nothing usable: minimum object level 1
                    // and structure type 0.
                    int minNajVObjektu = 1;
                    int tipStrukturyObj = 0;
                    // The code is concatenated into the SQL text as the function argument, so it
                    // must be a plain numeric code. For example, code 57 gives a call with
                    // argument (57).
                    DataSet minUrovenOS = ((IVarianta)prvek).ProvedPrikazVracejiciData("SELECT * FROM dbo.uf__min_uroven_OBJEKTU_pol_v_FA (" + kodVarianty + ") ");
                    // The defaults are kept when the result is null, has no table, has no rows, or
                    // has DBNull in the second column of the first row. Otherwise both values are
                    // read by column name.
                    if (minUrovenOS != null && minUrovenOS.Tables.Count > 0 && minUrovenOS.Tables[0].Rows.Count > 0 && minUrovenOS.Tables[0].Rows[0][1] != DBNull.Value)
                    {
                        minNajVObjektu = Convert.ToInt32(minUrovenOS.Tables[0].Rows[0]["MIN_FA_POL_OBJEKT"]);
                        tipStrukturyObj = Convert.ToInt32(minUrovenOS.Tables[0].Rows[0]["typ_struktury_obj"]);
                    }
                    // The control receives the original element rather than the variant, together
                    // with the two values resolved above.
                    _zalozka = new ucFakturace(prvekVlastnost, minNajVObjektu, tipStrukturyObj);
                }
                return _zalozka;
            }
        }

        //report se nastaví podle hodnoty v combu
        public override ReportClass Report
        {

            get
            {
                // The report is chosen only when none was assigned earlier. Once set, the
                // Typ_sestavy setting is no longer consulted, even if it changes.
                if (_report == null) //jestli nebyl z venku rucne nastaven
                {
                    // An unboxing cast: Typ_sestavy must hold a non-null Int32, or an
                    // InvalidCastException is thrown.
                    int typ = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    // Types 1, 2, 3, 4 and 6 all get the same invoice class. Type 5 gets the
                    // advance variant, 9 and 10 share one class, and 11, 12 and 13 each get their
                    // own. Any other value, such as 7 or 8, falls through to CR_Prazdny.
                    if (typ == 1)
                    {
                        _report = new CR_cz.Modul_07_Fakturace.CR_Fakturace();
                    }
                    else if (typ == 2 || typ == 3 || typ == 4 || typ == 6)
                    {
                        _report = new CR_cz.Modul_07_Fakturace.CR_Fakturace();
                    }
                    else if (typ == 5)
                    {
                        _report = new CR_cz.Modul_07_Fakturace.CR_Fakturace_Zalohova();
                    }
                    else if (typ == 9 || typ == 10)
                    {
                        _report = new CR_cz.Modul_07_Fakturace.CR_Fakturace_TORTENIX();
                    }
                    else if (typ == 11)
                    {
                        _report = new CR_cz.Modul_07_Fakturace.CR_Fakturace_Valor();
                    }
                    else if (typ == 12)
                    {
                        _report = new CR_cz.Modul_07_Fakturace.CR_Rekapitulace_FA_OMI();
                    }
                    else if (typ == 13)
                    {
                        _report = new CR_cz.Modul_07_Fakturace.CR_Fakturace_TORTENIXDanDoklad();
                    }
                    else
                    {
                        _report = new CR_cz.CR_Prazdny();
                    }

                }

                // Set on every read, not only when the report is first created. Callers that read
                // Report always see this dataset name.
                JmenoDataSetu = "fakturace";
                return _report;
            }
        }


        /// <summary>
        /// The report number combines the stored prefix and the current type. For example, prefix
        /// "41" with Typ_sestavy 5 gives "41.5".
        /// </summary>
        public override string CisloSestavy
        {

            get
            {
                // Trim removes padding from the string form of the value, so the suffix contains
                // only the type digits.
                string cislo = TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString().Trim();
                cislo = this._cisloSestavy + "." + cislo; //typ_sestavy
                return cislo;
            }
            // Stores the prefix only. The type suffix is added on each read.
            set { this._cisloSestavy = value; }

        }


        /// <summary>
        /// Returns null when the chosen invoice has no investor for types 1 to 6, 11 and 12, or
        /// when Tisk returns nothing or no Faktura rows. Otherwise it returns the reshaped DataSet.
        /// Types 12, and 9, 10 and 13, leave early and skip the later steps. Every successful
        /// return calls UpdateReportObjectsLocalization and AcceptChanges first.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            
            DataSet ds = null; //zde je vstupni dataset pro tisk

            // Slot 0 holds the element, and slots 1 to 25 hold the settings in the fixed order
            // assigned below. Moving a value to another index changes what Tisk receives at that
            // position.
            object[] args = new object[26];

            args[0] = prvekVlastnost;
            // The int and bool reads are unboxing casts. These columns must hold non-null values
            // of exactly that type, while the string settings go through ToString and accept
            // anything.
            int Typ_sestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
            int typ_zahlavi_fa = (int)TabulkaNastaveni.Rows[0]["typ_zahlavi_fa"];
            int typ_hlavicky = (int)TabulkaNastaveni.Rows[0]["typ_hlavicky"];
            string fakturace = TabulkaNastaveni.Rows[0]["Faktura"].ToString();
            string dobropis = TabulkaNastaveni.Rows[0]["Doklad"].ToString();
            string vzatiZahlavi = TabulkaNastaveni.Rows[0]["V_zahlavi"].ToString();
            string fak_objekty = TabulkaNastaveni.Rows[0]["Nefak_objekty"].ToString();
            string investor = TabulkaNastaveni.Rows[0]["Investor"].ToString();
            string sumAll = TabulkaNastaveni.Rows[0]["Sum_all_sloup"].ToString();
            int fakZvolena = (int)TabulkaNastaveni.Rows[0]["Zvoleno"];
            string rok = TabulkaNastaveni.Rows[0]["Rok"].ToString();
            int zal_vraceni = (int)TabulkaNastaveni.Rows[0]["typ_ses_zal"];
            bool uc_doklad = (bool)TabulkaNastaveni.Rows[0]["uc_doklad"];
            string adr_pro_doruc = TabulkaNastaveni.Rows[0]["adr_pro_doruc"].ToString();
            string TiskZadrzneho = TabulkaNastaveni.Rows[0]["TiskZadrzneho"].ToString();
            bool TiskZalohy = (bool)TabulkaNastaveni.Rows[0]["ZapocitavatZalohu"];
            bool TiskZalohy_NEDPH = (bool)TabulkaNastaveni.Rows[0]["NeDPHZal"];
            int min_Naj_Vuroven = (int)TabulkaNastaveni.Rows[0]["ObjektSkladba"];
            int min_FA_pol_OBJ = (int)TabulkaNastaveni.Rows[0]["ObjektSkladba_min_FA_pol_OBJ"];
            int typ_OS = (int)TabulkaNastaveni.Rows[0]["ObjektSkladba_typ_OS"];
            bool TiskObjPrvniUrovne = (bool)TabulkaNastaveni.Rows[0]["TiskObjPrvniUrovne"];
            bool mtsStredisko = (bool)TabulkaNastaveni.Rows[0]["stredisko_MTS"];
            bool vzhledOMI = (bool)TabulkaNastaveni.Rows[0]["vzhled_OMI"];
            bool podle_por_cisla = (bool)TabulkaNastaveni.Rows[0]["podle_por_cisla"];
            bool bankovni_spojeni = (bool)TabulkaNastaveni.Rows[0]["BankovniSpojeni"];

            // DataColumnCollection.Add throws DuplicateNameException for a name that already
            // exists. These three columns must therefore be absent from TabulkaNastaveni when the
            // method starts.
            TabulkaNastaveni.Columns.Add("pl_dph", typeof(bool));
            TabulkaNastaveni.Columns.Add("prenes_dph", typeof(bool));
            TabulkaNastaveni.Columns.Add("zp_prohlaseni", typeof(string));

            // The value is copied from the first row of the first table of the global parameters,
            // so that table must have at least one row.
            DataSet pl_sazby = ModulASPESpravce.VratGParam();
            TabulkaNastaveni.Rows[0]["pl_dph"] = pl_sazby.Tables[0].Rows[0]["pl_dph"];



            // Types 9, 10 and 13 are not in this list and are printed even when the invoice has no
            // investor.
            if (Typ_sestavy == 11 || Typ_sestavy == 1 || Typ_sestavy == 2 || Typ_sestavy == 3 || Typ_sestavy == 4 || Typ_sestavy == 5 || Typ_sestavy == 6 || Typ_sestavy == 12)
            {
                IPrvek prvek = prvekVlastnost;
                while (!(prvek is IVarianta))
                    prvek = prvek.Parent;
                // The chosen invoice code is placed into the query. Reading row 0 requires that
                // invoice to exist in f_faktury.
                if (((IVarianta)prvek).ProvedPrikazVracejiciData("SELECT k_investor FROM f_faktury WHERE kod = " + fakZvolena).Tables[0].Rows[0]["k_investor"] == DBNull.Value)
                {
                    MessageBox.Show(AspeClient.Tools.Resource.VratString("ReportyStrings", "strChybiInvestorDva"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning null after the message ends the method before Tisk is called, so
                    // nothing is printed.
                    return null;
                }
            }
                

            args[1] = Typ_sestavy;
            args[2] = typ_zahlavi_fa;
            args[3] = typ_hlavicky;
            args[4] = fakturace;
            args[5] = dobropis;
            args[6] = vzatiZahlavi;
            args[7] = fak_objekty;
            args[8] = investor;
            args[9] = sumAll;
            args[10] = fakZvolena;
            args[11] = rok;
            args[12] = zal_vraceni; // 0 nejsou zalohové, 1 ...
            args[13] = uc_doklad;//true - uc_doklad na f_faktury je ucetni doklad
            args[14] = adr_pro_doruc;
            args[15] = TiskZadrzneho;
            args[16] = TiskZalohy;
            args[17] = TiskZalohy_NEDPH;
            args[18] = min_Naj_Vuroven;
            args[19] = min_FA_pol_OBJ; //0, pokud je 0, bere se v úvahu ObjektSkladba_typ_OS
            args[20] = typ_OS;
            // The bool setting is passed as 0 or 1 rather than as a bool: false gives 0 and true
            // gives 1.
            if (TiskObjPrvniUrovne== false)
                args[21] = 0; //false then 0; //Rekapitulace objekt do prvku nad 1. úrovní => 1; //Rozpisovat budou jen objekty 1. úrovně
            else
                args[21] = 1; // else 1

            args[22] = mtsStredisko; //true - bude zobrazeno středisko MTS, false - středisko bude "ve zpracování - XYZ" 
            args[23] = vzhledOMI;
            args[24] = podle_por_cisla;
            args[25] = bankovni_spojeni;

            // Everything after this line reshapes the tables returned here: Faktura, Objednatel,
            // Investor, Firma, Zakazka and, for some types, Faktura_polozky.
            ds = ModulASPESpravce.Tisk(Jmeno, args);


            // An invoice list with no rows is treated like a failed call, and null is returned.
            if (TabulkaNastaveni == null || ds == null || ds.Tables["Faktura"].Rows.Count == 0)
            {
                ds = null;
                return ds;
            }

            // tady si upravím datset pro uživatelský report       
            if (TabulkaNastaveni != null /*= Parametry */ && ds != null)
            {

                // These columns are added before TabulkaNastaveni joins ds. They are later read
                // through the table name Parametry.
                TabulkaNastaveni.Columns.Add("za_zhotovitele", typeof(string));
                TabulkaNastaveni.Columns.Add("za_objednavatele", typeof(string));
                // Takes the first Faktura row whose kod equals the chosen invoice. The column name
                // is matched case-insensitively with Zvoleno. If no row matches, the [0] index
                // throws.
                DataRow vybFa = ds.Tables["Faktura"].Select("kod =" + TabulkaNastaveni.Rows[0]["zvoleno"].ToString())[0];

                // Type 11 narrows Objednatel and Investor to one row each. Each loop deletes one
                // row per pass, and AcceptChanges removes it so that Count drops.
                if (Typ_sestavy == 11)
                {
                    // Trace with kods 4, 7 and 9 and investor 7. Row 0 (4) does not match and is
                    // deleted, leaving 7 and 9. Row 0 now matches, so row 1 (9) is deleted,
                    // leaving 7. When nothing matches, only the last row survives.
                    while (ds.Tables["Objednatel"].Rows.Count > 1)
                    {
                        if (Convert.ToInt32(ds.Tables["Objednatel"].Rows[0]["kod"]) != Convert.ToInt32(vybFa["k_investor"]))
                        {

                            ds.Tables["Objednatel"].Rows[0].Delete();
                        }
                        else
                        {
                            ds.Tables["Objednatel"].Rows[1].Delete();
                        }

                        ds.Tables["Objednatel"].AcceptChanges();
                    }

                    while (ds.Tables["Investor"].Rows.Count > 1)
                    {
                        if (Convert.ToInt32(ds.Tables["Investor"].Rows[0]["kod"]) != Convert.ToInt32(vybFa["k_investor"]))
                        {

                            ds.Tables["Investor"].Rows[0].Delete();
                        }
                        else
                        {
                            ds.Tables["Investor"].Rows[1].Delete();
                        }

                        ds.Tables["Investor"].AcceptChanges();
                    }
                }
                // The person's name and function are joined with a newline so that the report
                // prints them on two lines.
                TabulkaNastaveni.Rows[0]["za_zhotovitele"] = vybFa["za_zhotovitele"] + "\n" + vybFa["fce_zhotovitel"];
                TabulkaNastaveni.Rows[0]["za_objednavatele"] = vybFa["za_objednatele"] + "\n" + vybFa["fce_objednatel"];
                // If several Faktura rows share the chosen code, the values from the last one
                // remain.
                foreach (DataRow f in ds.Tables["Faktura"].Select("kod=" + fakZvolena))
                {
                    // Reverse charge is true only when prenes_DPH is stored as a byte equal to 1.
                    // DBNull, or any other stored type, yields false. The column name is matched
                    // case-insensitively with prenes_dph.
                    TabulkaNastaveni.Rows[0]["prenes_DPH"] = (byte)(f["prenes_DPH"] is byte ? (byte)f["prenes_DPH"] : (byte)0) == 1;

                    // The declaration text is copied only when the investor code is an int and a
                    // matching Investor row exists. The Investor table must also have a
                    // prohlaseni_DPH column. In every other case the text is empty.
                    if (f["k_investor"] is int)
                    {
                        DataRow[] rs = ds.Tables["Investor"].Select("kod=" + f["k_investor"]);
                        if (rs.Length > 0 && ds.Tables["Investor"].Columns.Contains("prohlaseni_DPH"))
                            TabulkaNastaveni.Rows[0]["zp_prohlaseni"] = rs[0]["prohlaseni_DPH"].ToString().Trim();
                        else
                            TabulkaNastaveni.Rows[0]["zp_prohlaseni"] = "";
                    }
                    else
                        TabulkaNastaveni.Rows[0]["zp_prohlaseni"] = "";
                }

                // From here the settings table is part of ds. A DataTable can belong to only one
                // DataSet, so this call throws if it already belongs to another.
                ds.Tables.Add(TabulkaNastaveni);


                // Climbs to the REGION element. Its Parent is then cast with as. If that parent is
                // not an IZakazka, the cast gives null and the next statement throws a
                // NullReferenceException.
                IPrvek prvek = prvekVlastnost;
                while (prvek.TypPrvku != TYP_UZLU.REGION)
                    prvek = prvek.Parent;

                ds.Tables["Parametry"].Columns.Add("pocetdesmist", typeof(int));
                // The decimal-places property is converted to int and stored in the new
                // pocetdesmist column of the settings row.
                ds.Tables["Parametry"].Rows[0]["pocetdesmist"] = Convert.ToInt32((prvek.Parent as IZakazka).VratVlastnost("pocet_des_celk_oc_pr_cerp"));



                // Type 12 stops here. Its result has no Renvevo, typ_pozastavka or prohlaseni
                // columns and keeps the party tables as Tisk returned them.
                if (Typ_sestavy == 12)//OMI varianta
                {
                    ds.AcceptChanges();
                    UpdateReportObjectsLocalization();
                    return ds;
                }




                // Renvevo is the text "True" or "False". It matches the string form of the
                // TiskZadrzneho setting, which equals "True" only for a boolean true.
                if (ds.Tables.Contains("Zakazka"))
                {
                    ds.Tables["Zakazka"].Columns.Add("Renvevo", typeof(string));
                    ds.Tables["Zakazka"].Rows[0]["Renvevo"] = "False";
                    if (ds.Tables["Parametry"].Rows[0]["TiskZadrzneho"].ToString() == "True")
                    {
                        ds.Tables["Zakazka"].Rows[0]["Renvevo"] = "True";
                        ds.AcceptChanges();
                    }
                }

                // Types 9, 10 and 13 return from this block and skip the later handling of the
                // Firma, Objednatel and Investor tables.
                if (Typ_sestavy == 9 || Typ_sestavy == 10 || Typ_sestavy == 13)
                {
                    var verzeSermer = Tools.SdileneObjekty.AspeServer.VerzeServeru.ToString();
                    // The version text must have at least six characters, or Substring throws.
                    // Only its first six characters are compared with the two listed values.
                    verzeSermer = verzeSermer.Substring(0, 6);
                    // For the listed server versions, each invoice item gets the name of its
                    // parent stage. Other versions return without the nazev_etapa_nad column.
                    if (verzeSermer == "8.5.18" || verzeSermer == "8.5.19")
                    {
                        ds.Tables["Faktura_polozky"].Columns.Add("nazev_etapa_nad", typeof(string));

                        int k_etapa;
                        IPrvek prvekVar = prvekVlastnost;
                        while (!(prvekVar is IVarianta))
                            prvekVar = prvekVar.Parent;

                        // One query is sent to the database for each invoice item row.
                        for (int i = 0; i < ds.Tables["Faktura_polozky"].Rows.Count; i++)
                        {
                            // An unboxing cast: k_etapa_nad must hold a non-null Int32 in every
                            // row.
                            k_etapa = (int)ds.Tables["Faktura_polozky"].Rows[i]["k_etapa_nad"];

                            // When a stage is not found, the new column stays DBNull for that row.
                            DataSet rs = ((IVarianta)prvekVar).ProvedPrikazVracejiciData(string.Format("select nazev from r_etapy_var where kod = {0}", k_etapa));

                            if (rs != null && rs.Tables.Count > 0 && rs.Tables[0].Rows.Count > 0)
                            {
                                ds.Tables["Faktura_polozky"].Rows[i]["nazev_etapa_nad"] = rs.Tables[0].Rows[0]["nazev"];
                            }
                        }
                    }
                    // Commits the added column and names so that the report sees the rows as
                    // unchanged.
                    ds.AcceptChanges();
                    UpdateReportObjectsLocalization();
                    return ds;
                }

                // Empty accounting document numbers are replaced with an empty string so that the
                // report finds text instead of DBNull. This needs a column type that accepts a
                // string.
                if (ds.Tables.Contains("Faktura"))
                {
                    foreach (DataRow ss in ds.Tables["Faktura"].Rows)
                    {
                        if (ss["uc_doklad"] == DBNull.Value) ss["uc_doklad"] = "";
                    }
                }

                //zde dataset vypadá nově jako tisk v reportu
                if (ds != null)
                {
                    // In both branches the company's short mark is overwritten with its trimmed
                    // full name. Only the Zhotovitel and Objednatel branch then rearranges the
                    // party data.
                    if (ModulASPESpravce.TypFirmy == TYP_FIRMY.Dodavatel)
                    {
                        if (ds.Tables.Contains("Firma"))
                        {
                            ds.Tables["Firma"].Rows[0]["znacka"] = ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                        }
                    }
                    else if (ModulASPESpravce.TypFirmy == TYP_FIRMY.Zhotovitel || ModulASPESpravce.TypFirmy == TYP_FIRMY.Objednatel)
                    {
                        // The Firma and Objednatel rows are exchanged for the chosen invoice. The
                        // Firma row must exist, because row 0 is used without a check.
                        if (ds.Tables.Contains("Firma"))
                        {
                            ds.Tables["Firma"].Rows[0]["znacka"] = ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                            if (ds.Tables.Contains("Objednatel"))
                            {
                                // This variable first holds the chosen invoice code and is then
                                // reassigned to that invoice's investor code.
                                int k_investor = Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Zvoleno"]);
                                DataRow[] rsFaktura = ds.Tables["Faktura"].Select((string.Format("kod = {0}", k_investor)));
                                // The rearrangement runs only when exactly one Faktura row matches
                                // the chosen code. With zero or several matches, the tables stay
                                // as they are.
                                if (rsFaktura.Length == 1)
                                {
                                    // If the invoice has an investor, the Firma data goes to that
                                    // investor's row. If it has none, every Objednatel row is
                                    // replaced by a single row built from Firma.
                                    if (rsFaktura[0]["k_investor"] != DBNull.Value)
                                    {
                                        k_investor = Convert.ToInt32(rsFaktura[0]["k_investor"]);
                                        DataRow[] rsObjednatel = ds.Tables["Objednatel"].Select((string.Format("kod = {0}", k_investor)));
                                        // With exactly one matching Objednatel row, the 13 fields
                                        // are swapped between that row and Firma. With zero or
                                        // several matches, a new row is appended instead.
                                        if (rsObjednatel.Length == 1)
                                        {                                            
                                                // The Firma values are copied out first because the
                                                // next assignments overwrite them before they can be
                                                // written to the Objednatel row. DBNull fields
                                                // become an empty string.
                                                string[] tempOldFirma = new string[13] { "", "", "", "", "", "", "", "", "", "", "", "","" };
                                                //ďábelsky tajný reverz
                                                if (ds.Tables["Firma"].Rows[0]["nazev"] != DBNull.Value)
                                                    tempOldFirma[0] = ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                                                if (ds.Tables["Firma"].Rows[0]["ico"] != DBNull.Value)
                                                    tempOldFirma[1] = ds.Tables["Firma"].Rows[0]["ico"].ToString().Trim();
                                                if (ds.Tables["Firma"].Rows[0]["dic"] != DBNull.Value)
                                                    tempOldFirma[2] = ds.Tables["Firma"].Rows[0]["dic"].ToString().Trim();
                                                if (ds.Tables["Firma"].Rows[0]["ulice"] != DBNull.Value)
                                                    tempOldFirma[3] = ds.Tables["Firma"].Rows[0]["ulice"].ToString().Trim();
                                                if (ds.Tables["Firma"].Rows[0]["mesto"] != DBNull.Value)
                                                    tempOldFirma[4] = ds.Tables["Firma"].Rows[0]["mesto"].ToString().Trim();
                                                if (ds.Tables["Firma"].Rows[0]["psc"] != DBNull.Value)
                                                    tempOldFirma[5] = ds.Tables["Firma"].Rows[0]["psc"].ToString().Trim();
                                                if (ds.Tables["Firma"].Rows[0]["ucet"] != DBNull.Value)
                                                    tempOldFirma[6] = ds.Tables["Firma"].Rows[0]["ucet"].ToString().Trim();
                                                if (ds.Tables["Firma"].Rows[0]["kod_banky"] != DBNull.Value)
                                                    tempOldFirma[7] = ds.Tables["Firma"].Rows[0]["kod_banky"].ToString().Trim();
                                                if (ds.Tables["Firma"].Rows[0]["znacka_banky"] != DBNull.Value)
                                                    tempOldFirma[8] = ds.Tables["Firma"].Rows[0]["znacka_banky"].ToString().Trim();
                                                if (ds.Tables["Firma"].Rows[0]["nazev_banky"] != DBNull.Value)
                                                    tempOldFirma[9] = ds.Tables["Firma"].Rows[0]["nazev_banky"].ToString().Trim();
                                                if (ds.Tables["Firma"].Rows[0]["icdph"] != DBNull.Value)
                                                    tempOldFirma[10] = ds.Tables["Firma"].Rows[0]["icdph"].ToString().Trim();

                                            if (ds.Tables["Firma"].Rows[0]["registr1"] != DBNull.Value)
                                                tempOldFirma[11] = ds.Tables["Firma"].Rows[0]["registr1"].ToString().Trim();
                                            if (ds.Tables["Firma"].Rows[0]["registr2"] != DBNull.Value)
                                                tempOldFirma[12] = ds.Tables["Firma"].Rows[0]["registr2"].ToString().Trim();

                                                // Firma takes the investor's values as they are,
                                                // including any DBNull.
                                                ds.Tables["Firma"].Rows[0]["nazev"] = rsObjednatel[0]["nazev"];
                                                ds.Tables["Firma"].Rows[0]["ico"] = rsObjednatel[0]["ico"];
                                                ds.Tables["Firma"].Rows[0]["dic"] = rsObjednatel[0]["dic"];
                                                ds.Tables["Firma"].Rows[0]["ulice"] = rsObjednatel[0]["ulice"];
                                                ds.Tables["Firma"].Rows[0]["mesto"] = rsObjednatel[0]["mesto"];
                                                ds.Tables["Firma"].Rows[0]["psc"] = rsObjednatel[0]["psc"];
                                                ds.Tables["Firma"].Rows[0]["ucet"] = rsObjednatel[0]["ucet"];
                                                ds.Tables["Firma"].Rows[0]["kod_banky"] = rsObjednatel[0]["kod_banky"];
                                                ds.Tables["Firma"].Rows[0]["znacka_banky"] = rsObjednatel[0]["znacka_banky"];
                                                ds.Tables["Firma"].Rows[0]["nazev_banky"] = rsObjednatel[0]["nazev_banky"];
                                                ds.Tables["Firma"].Rows[0]["icdph"] = rsObjednatel[0]["icdph"];
                                            ds.Tables["Firma"].Rows[0]["registr1"] = rsObjednatel[0]["registr1"];
                                            ds.Tables["Firma"].Rows[0]["registr2"] = rsObjednatel[0]["registr2"];

                                            // The saved Firma values are written back into the
                                            // Objednatel row, which completes the exchange.
                                            rsObjednatel[0]["nazev"] = tempOldFirma[0];
                                                rsObjednatel[0]["ico"] = tempOldFirma[1];
                                                rsObjednatel[0]["dic"] = tempOldFirma[2];
                                                rsObjednatel[0]["ulice"] = tempOldFirma[3];
                                                rsObjednatel[0]["mesto"] = tempOldFirma[4];
                                                rsObjednatel[0]["psc"] = tempOldFirma[5];
                                                rsObjednatel[0]["ucet"] = tempOldFirma[6];
                                                rsObjednatel[0]["kod_banky"] = tempOldFirma[7];
                                                rsObjednatel[0]["znacka_banky"] = tempOldFirma[8];
                                                rsObjednatel[0]["nazev_banky"] = tempOldFirma[9];
                                                rsObjednatel[0]["icdph"] = tempOldFirma[10];
                                            rsObjednatel[0]["registr1"] = tempOldFirma[11];
                                            rsObjednatel[0]["registr2"] = tempOldFirma[12];
                                        }
                                        else
                                        {
                                            // The new row uses the investor code as kod, so later
                                            // lookups by the invoice's k_investor find it. Firma
                                            // fields that are DBNull leave the new row's column at
                                            // its default.
                                            DataRow newRow = ds.Tables["Objednatel"].NewRow();
                                            newRow["kod"] = k_investor;
                                            if(ds.Tables["Firma"].Rows[0]["nazev"]!=DBNull.Value)
                                            newRow["nazev"] = ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                                            if (ds.Tables["Firma"].Rows[0]["ico"] != DBNull.Value)
                                                newRow["ico"] = ds.Tables["Firma"].Rows[0]["ico"].ToString().Trim();
                                            if (ds.Tables["Firma"].Rows[0]["dic"] != DBNull.Value)
                                                newRow["dic"] = ds.Tables["Firma"].Rows[0]["dic"].ToString().Trim();
                                            if (ds.Tables["Firma"].Rows[0]["ulice"] != DBNull.Value)
                                                newRow["ulice"] = ds.Tables["Firma"].Rows[0]["ulice"].ToString().Trim();
                                            if (ds.Tables["Firma"].Rows[0]["mesto"] != DBNull.Value)
                                                newRow["mesto"] = ds.Tables["Firma"].Rows[0]["mesto"].ToString().Trim();
                                            if (ds.Tables["Firma"].Rows[0]["psc"] != DBNull.Value)
                                                newRow["psc"] = ds.Tables["Firma"].Rows[0]["psc"].ToString().Trim();
                                            if (ds.Tables["Firma"].Rows[0]["ucet"] != DBNull.Value)
                                                newRow["ucet"] = ds.Tables["Firma"].Rows[0]["ucet"].ToString().Trim();
                                            if (ds.Tables["Firma"].Rows[0]["kod_banky"] != DBNull.Value)
                                                newRow["kod_banky"] = ds.Tables["Firma"].Rows[0]["kod_banky"].ToString().Trim();
                                            if (ds.Tables["Firma"].Rows[0]["znacka_banky"] != DBNull.Value)
                                                newRow["znacka_banky"] = ds.Tables["Firma"].Rows[0]["znacka_banky"].ToString().Trim();
                                            if (ds.Tables["Firma"].Rows[0]["nazev_banky"] != DBNull.Value)
                                                newRow["nazev_banky"] = ds.Tables["Firma"].Rows[0]["nazev_banky"].ToString().Trim();
                                            if (ds.Tables["Firma"].Rows[0]["icdph"] != DBNull.Value)
                                                newRow["icdph"] = ds.Tables["Firma"].Rows[0]["icdph"].ToString().Trim();
                                            if (ds.Tables["Firma"].Rows[0]["registr1"] != DBNull.Value)
                                                newRow["registr1"] = ds.Tables["Firma"].Rows[0]["registr1"].ToString().Trim();
                                            if (ds.Tables["Firma"].Rows[0]["registr2"] != DBNull.Value)
                                                newRow["registr2"] = ds.Tables["Firma"].Rows[0]["registr2"].ToString().Trim();

                                            // After the row is appended, every listed Firma field
                                            // is blanked, so the company data appears only as the
                                            // ordering party.
                                            ds.Tables["Objednatel"].Rows.Add(newRow);

                                            ds.Tables["Firma"].Rows[0]["nazev"] = "";
                                            ds.Tables["Firma"].Rows[0]["ico"] = "";
                                            ds.Tables["Firma"].Rows[0]["dic"] = "";
                                            ds.Tables["Firma"].Rows[0]["ulice"] = "";
                                            ds.Tables["Firma"].Rows[0]["mesto"] = "";
                                            ds.Tables["Firma"].Rows[0]["psc"] = "";
                                            ds.Tables["Firma"].Rows[0]["ucet"] = "";
                                            ds.Tables["Firma"].Rows[0]["kod_banky"] = "";
                                            ds.Tables["Firma"].Rows[0]["znacka_banky"] = "";
                                            ds.Tables["Firma"].Rows[0]["nazev_banky"] = "";
                                            ds.Tables["Firma"].Rows[0]["icdph"] = "";
                                            ds.Tables["Firma"].Rows[0]["registr1"] = "";
                                            ds.Tables["Firma"].Rows[0]["registr2"] = "";
                                        }
                                    }
                                    else
                                    {

                                        // Delete marks these rows, and they are removed at a later
                                        // AcceptChanges. A row that was only marked still counts
                                        // in Rows until then.
                                        foreach (var row in ds.Tables["Objednatel"].Rows)
                                        {
                                            ((DataRow)row).Delete();
                                        }
                                        // The fallback party gets kod 1. The invoice's k_investor
                                        // is set to 1 as well, so the two link up.
                                        DataRow newRow = ds.Tables["Objednatel"].NewRow();
                                        newRow["kod"] = 1;
                                        rsFaktura[0]["k_investor"] = 1;

                                        if (ds.Tables["Firma"].Rows[0]["nazev"] != DBNull.Value)
                                            newRow["nazev"] = ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                                        if (ds.Tables["Firma"].Rows[0]["ico"] != DBNull.Value)
                                            newRow["ico"] = ds.Tables["Firma"].Rows[0]["ico"].ToString().Trim();
                                        if (ds.Tables["Firma"].Rows[0]["dic"] != DBNull.Value)
                                            newRow["dic"] = ds.Tables["Firma"].Rows[0]["dic"].ToString().Trim();
                                        if (ds.Tables["Firma"].Rows[0]["ulice"] != DBNull.Value)
                                            newRow["ulice"] = ds.Tables["Firma"].Rows[0]["ulice"].ToString().Trim();
                                        if (ds.Tables["Firma"].Rows[0]["mesto"] != DBNull.Value)
                                            newRow["mesto"] = ds.Tables["Firma"].Rows[0]["mesto"].ToString().Trim();
                                        if (ds.Tables["Firma"].Rows[0]["psc"] != DBNull.Value)
                                            newRow["psc"] = ds.Tables["Firma"].Rows[0]["psc"].ToString().Trim();
                                        if (ds.Tables["Firma"].Rows[0]["ucet"] != DBNull.Value)
                                            newRow["ucet"] = ds.Tables["Firma"].Rows[0]["ucet"].ToString().Trim();
                                        if (ds.Tables["Firma"].Rows[0]["kod_banky"] != DBNull.Value)
                                            newRow["kod_banky"] = ds.Tables["Firma"].Rows[0]["kod_banky"].ToString().Trim();
                                        if (ds.Tables["Firma"].Rows[0]["znacka_banky"] != DBNull.Value)
                                            newRow["znacka_banky"] = ds.Tables["Firma"].Rows[0]["znacka_banky"].ToString().Trim();
                                        if (ds.Tables["Firma"].Rows[0]["nazev_banky"] != DBNull.Value)
                                            newRow["nazev_banky"] = ds.Tables["Firma"].Rows[0]["nazev_banky"].ToString().Trim();
                                        if (ds.Tables["Firma"].Rows[0]["icdph"] != DBNull.Value)
                                            newRow["icdph"] = ds.Tables["Firma"].Rows[0]["icdph"].ToString().Trim();
                                        if (ds.Tables["Firma"].Rows[0]["registr1"] != DBNull.Value)
                                            newRow["registr1"] = ds.Tables["Firma"].Rows[0]["registr1"].ToString().Trim();
                                        if (ds.Tables["Firma"].Rows[0]["registr2"] != DBNull.Value)
                                            newRow["registr2"] = ds.Tables["Firma"].Rows[0]["registr2"].ToString().Trim();

                                        ds.Tables["Objednatel"].Rows.Add(newRow);
                                        ds.Tables["Firma"].Rows[0]["nazev"] = "";
                                        ds.Tables["Firma"].Rows[0]["ico"] = "";
                                        ds.Tables["Firma"].Rows[0]["dic"] = "";
                                        ds.Tables["Firma"].Rows[0]["ulice"] = "";
                                        ds.Tables["Firma"].Rows[0]["mesto"] = "";
                                        ds.Tables["Firma"].Rows[0]["psc"] = "";
                                        ds.Tables["Firma"].Rows[0]["ucet"] = "";
                                        ds.Tables["Firma"].Rows[0]["kod_banky"] = "";
                                        ds.Tables["Firma"].Rows[0]["znacka_banky"] = "";
                                        ds.Tables["Firma"].Rows[0]["nazev_banky"] = "";
                                        ds.Tables["Firma"].Rows[0]["icdph"] = "";
                                        ds.Tables["Firma"].Rows[0]["registr1"] = "";
                                        ds.Tables["Firma"].Rows[0]["registr2"] = "";
                                    }
                                }
                            }
                        }
                    }
                }
                // Rewrites every Objednatel and Investor row and the third signature text from
                // fresh queries, replacing what Tisk returned and the rearrangement above.
                if (ds != null & vzhledOMI == true)//OMI ne vsude
                {
                    // Row counts are taken before the queries. The loops below overwrite exactly
                    // this many rows in each table.
                    int i, indObj = ds.Tables["Objednatel"].Rows.Count, indInv = ds.Tables["Investor"].Rows.Count;
                    int kodFak = fakZvolena;
                    int kodZ;
                    // Each field starts as a single space, so a missing query result still writes
                    // a non-null value that prints as blank.
                    string objedNazev = " ", objedUlice = " ", objedPsc = " ", objedMesto = " ", objedIcdph = " ", objedIco = " ", objedDic = " ", objedNazevBanky = " ", objedUcet = " ", objedKodBanky = " ", registrObjed1 = " ", registrObjed2 = " ";
                    string investNazev = " ", investUlice = " ", investPsc = " ", investMesto = " ", investIcdph = " ", investIco = " ", investDic = " ", investNazevBanky = " ", investUcet = " ", investKodBanky = " ", registrInvest1 = " ", registrInvest2 = " ";
                    string nazevGLP = " ";
                    IPrvek prvekRegion = prvekVlastnost;
                    // The region ancestor is then used as a variant. Its kod, read by an unboxing
                    // cast, keys the order queries.
                    prvekRegion = VratPredchudceTypu(prvekVlastnost, TYP_UZLU.REGION);
                    DataSet rs = prvekRegion.VratVlastnosti(new string[] { "kod" });
                    if (rs.Tables[0].Rows[0]["kod"] != DBNull.Value)
                    {
                        kodZ = (int)rs.Tables[0].Rows[0]["kod"];
                        // Loads the order's investor, linked through the variant's order, with its
                        // default bank account. LEFT JOINs keep the partner row when it has no
                        // account or bank, leaving those fields null.
                        DataSet ds2 = ((IVarianta)prvekRegion).ProvedPrikazVracejiciData(" SELECT	" +
                       " c_partneri.nazev, " +
                       " c_partneri.ulice, " +
                       " c_partneri.psc, " +
                       " c_partneri.mesto, " +
                       " c_partneri.icdph, " +
                       " c_partneri.ico, " +
                       " c_partneri.dic, " +
                       " c_banky.nazev as nazev_banky, " +
                       " c_partneri_bu.znacka as ucet, " +
                       " c_banky.kod_banky, c_partneri.registr1, c_partneri.registr2 " +
                           " FROM	r_zakazky_var" +
                           " INNER JOIN	r_zakazky" +
                                     " ON (r_zakazky_var.k_zakazka = r_zakazky.kod) " +
                             "  	" +
                             " INNER JOIN	c_partneri" +
                                     " ON (c_partneri.kod = r_zakazky.k_investor) " +
                             "  " +
                             " LEFT JOIN	c_partneri_bu" +
                                 " ON (c_partneri_bu.kod = c_partneri.def_k_bank_ucet ) " +
                             " LEFT JOIN	c_banky" +
                                 " ON (c_banky.kod  = c_partneri_bu.k_banka ) " +
                           " WHERE	r_zakazky_var.kod = " + kodZ);

                        // Builds one text from the construction engineer partner's name and the
                        // order's two engineer fields. Each is followed by char(10), and ISNULL
                        // drops null parts. For example, name A, a null second field and a third
                        // field B give A, newline, B, newline.
                        DataSet ds3 = ((IVarianta)prvekRegion).ProvedPrikazVracejiciData(" SELECT	" +
                        " (" +
                         " IsNULL(c_partneri.nazev" +
                                 " + char(10),'') +  " +
                             " IsNULL(r_zakazky.ing_stavby" +
                                 " + char(10),'') + " +
                             " IsNULL(r_zakazky.ing_funkce" +
                                 " + char(10),'') " +
                         " ) as zapati_treti_podpis_PAGE_n " +
                           " FROM	r_zakazky_var" +
                           " INNER JOIN	r_zakazky" +
                                     " ON (r_zakazky_var.k_zakazka = r_zakazky.kod) " +
                             " 			" +
                             " INNER JOIN	c_partneri" +
                                     " ON (c_partneri.kod = r_zakazky.k_ing_st) " +
                           " WHERE	r_zakazky_var.kod = " + kodZ);


                        // The investor block is filled with the investor of the chosen invoice,
                        // whose code comes from the chosen invoice code.
                        DataSet ds4 = ((IVarianta)prvekRegion).ProvedPrikazVracejiciData("	SELECT	" +
                       " c_partneri.nazev, " +
                       " c_partneri.ulice, " +
                       " c_partneri.psc, " +
                       " c_partneri.mesto, " +
                       " c_partneri.icdph, " +
                       " c_partneri.ico, " +
                       " c_partneri.dic, " +
                       " c_banky.nazev as nazev_banky, " +
                       " c_partneri_bu.znacka as ucet, " +
                       " c_banky.kod_banky, c_partneri.registr1, c_partneri.registr2 " +
                           " FROM	f_faktury" +
                           " INNER JOIN	c_partneri" +
                               " ON (c_partneri.kod = f_faktury.k_investor) " +
                             " 			" +
                           " LEFT JOIN	c_partneri_bu" +
                               " ON (c_partneri_bu.kod = c_partneri.def_k_bank_ucet ) " +
                           " LEFT JOIN	c_banky" +
                               " ON (c_banky.kod  = c_partneri_bu.k_banka ) " +
                           " WHERE	f_faktury.kod=" + kodFak);






                        // Each field is copied only when the query returned a row and that field
                        // is not DBNull. Otherwise the single-space default stays.
                        if (ds2 != null && ds2.Tables.Count > 0 && ds2.Tables[0].Rows.Count > 0)
                        {
                            if (ds2.Tables[0].Rows[0]["nazev"] != DBNull.Value)
                                objedNazev = ds2.Tables[0].Rows[0]["nazev"].ToString();
                            if (ds2.Tables[0].Rows[0]["ulice"] != DBNull.Value)
                                objedUlice = ds2.Tables[0].Rows[0]["ulice"].ToString();
                            if (ds2.Tables[0].Rows[0]["psc"] != DBNull.Value)
                                objedPsc = ds2.Tables[0].Rows[0]["psc"].ToString();
                            if (ds2.Tables[0].Rows[0]["mesto"] != DBNull.Value)
                                objedMesto = ds2.Tables[0].Rows[0]["mesto"].ToString();
                            if (ds2.Tables[0].Rows[0]["icdph"] != DBNull.Value)
                                objedIcdph = ds2.Tables[0].Rows[0]["icdph"].ToString();
                            if (ds2.Tables[0].Rows[0]["ico"] != DBNull.Value)
                                objedIco = ds2.Tables[0].Rows[0]["ico"].ToString();
                            if (ds2.Tables[0].Rows[0]["dic"] != DBNull.Value)
                                objedDic = ds2.Tables[0].Rows[0]["dic"].ToString();
                            if (ds2.Tables[0].Rows[0]["nazev_banky"] != DBNull.Value)
                                objedNazevBanky = ds2.Tables[0].Rows[0]["nazev_banky"].ToString();
                            if (ds2.Tables[0].Rows[0]["ucet"] != DBNull.Value)
                                objedUcet = ds2.Tables[0].Rows[0]["ucet"].ToString();
                            if (ds2.Tables[0].Rows[0]["kod_banky"] != DBNull.Value)
                                objedKodBanky = ds2.Tables[0].Rows[0]["kod_banky"].ToString();
                            if (ds2.Tables[0].Rows[0]["registr1"] != DBNull.Value)
                                registrObjed1 = ds2.Tables[0].Rows[0]["registr1"].ToString();
                        if (ds2.Tables[0].Rows[0]["registr2"] != DBNull.Value)
                            registrObjed2 = ds2.Tables[0].Rows[0]["registr2"].ToString();
                        }

                        // The same defaulting applies to the invoice investor, which is looked up
                        // by the chosen invoice code rather than through the order.
                        if (ds4 != null && ds4.Tables.Count > 0 && ds4.Tables[0].Rows.Count > 0)
                        {
                            if (ds4.Tables[0].Rows[0]["nazev"] != DBNull.Value)
                                investNazev = ds4.Tables[0].Rows[0]["nazev"].ToString();
                            if (ds4.Tables[0].Rows[0]["ulice"] != DBNull.Value)
                                investUlice = ds4.Tables[0].Rows[0]["ulice"].ToString();
                            if (ds4.Tables[0].Rows[0]["psc"] != DBNull.Value)
                                investPsc = ds4.Tables[0].Rows[0]["psc"].ToString();
                            if (ds4.Tables[0].Rows[0]["mesto"] != DBNull.Value)
                                investMesto = ds4.Tables[0].Rows[0]["mesto"].ToString();
                            if (ds4.Tables[0].Rows[0]["icdph"] != DBNull.Value)
                                investIcdph = ds4.Tables[0].Rows[0]["icdph"].ToString();
                            if (ds4.Tables[0].Rows[0]["ico"] != DBNull.Value)
                                investIco = ds4.Tables[0].Rows[0]["ico"].ToString();
                            if (ds4.Tables[0].Rows[0]["dic"] != DBNull.Value)
                                investDic = ds4.Tables[0].Rows[0]["dic"].ToString();
                            if (ds4.Tables[0].Rows[0]["nazev_banky"] != DBNull.Value)
                                investNazevBanky = ds4.Tables[0].Rows[0]["nazev_banky"].ToString();
                            if (ds4.Tables[0].Rows[0]["ucet"] != DBNull.Value)
                                investUcet = ds4.Tables[0].Rows[0]["ucet"].ToString();
                            if (ds4.Tables[0].Rows[0]["kod_banky"] != DBNull.Value)
                                investKodBanky = ds4.Tables[0].Rows[0]["kod_banky"].ToString();
                            if (ds4.Tables[0].Rows[0]["registr1"] != DBNull.Value)
                                registrInvest1 = ds4.Tables[0].Rows[0]["registr1"].ToString();
                            if (ds4.Tables[0].Rows[0]["registr2"] != DBNull.Value)
                                registrInvest2 = ds4.Tables[0].Rows[0]["registr2"].ToString();

                    }
                        // The text is taken from the first column of the first row only when it is
                        // not DBNull.
                        if (ds3 != null && ds3.Tables.Count > 0 && ds3.Tables[0].Rows.Count > 0 && ds3.Tables[0].Rows[0][0] != DBNull.Value)
                        {
                            nazevGLP = ds3.Tables[0].Rows[0][0].ToString();

                        }
                   }



                    // Every Objednatel row gets the same values, so each row printed shows the
                    // order's investor.
                    for (i = 0; i <= indObj - 1; i++)
                    {
                        ds.Tables["Objednatel"].Rows[i]["nazev"] = objedNazev;
                        ds.Tables["Objednatel"].Rows[i]["ulice"] = objedUlice;
                        ds.Tables["Objednatel"].Rows[i]["psc"] = objedPsc;
                        ds.Tables["Objednatel"].Rows[i]["mesto"] = objedMesto;
                        ds.Tables["Objednatel"].Rows[i]["icdph"] = objedIcdph;
                        ds.Tables["Objednatel"].Rows[i]["ico"] = objedIco;
                        ds.Tables["Objednatel"].Rows[i]["dic"] = objedDic;
                        ds.Tables["Objednatel"].Rows[i]["nazev_banky"] = objedNazevBanky;
                        ds.Tables["Objednatel"].Rows[i]["ucet"] = objedUcet;
                        ds.Tables["Objednatel"].Rows[i]["kod_banky"] = objedKodBanky;
                    ds.Tables["Objednatel"].Rows[i]["registr1"] = registrObjed1;
                    ds.Tables["Objednatel"].Rows[i]["registr2"] = registrObjed2;
                }
                    ds.Tables["Objednatel"].AcceptChanges();

                    // Every Investor row gets the same values from the chosen invoice's investor.
                    for (i = 0; i <= indInv - 1; i++)
                    {
                        ds.Tables["Investor"].Rows[i]["nazev"] = investNazev;
                        ds.Tables["Investor"].Rows[i]["ulice"] = investUlice;
                        ds.Tables["Investor"].Rows[i]["psc"] = investPsc;
                        ds.Tables["Investor"].Rows[i]["mesto"] = investMesto;
                        ds.Tables["Investor"].Rows[i]["icdph"] = investIcdph;
                        ds.Tables["Investor"].Rows[i]["ico"] = investIco;
                        ds.Tables["Investor"].Rows[i]["dic"] = investDic;
                        ds.Tables["Investor"].Rows[i]["nazev_banky"] = investNazevBanky;
                        ds.Tables["Investor"].Rows[i]["ucet"] = investUcet;
                        ds.Tables["Investor"].Rows[i]["kod_banky"] = investKodBanky;
                    ds.Tables["Investor"].Rows[i]["registr1"] = registrInvest1;
                    ds.Tables["Investor"].Rows[i]["registr2"] = registrInvest2;
                }
                    ds.Tables["Investor"].AcceptChanges();
                    // Overwrites the signature text built earlier from the invoice's
                    // za_objednatele and fce_objednatel with the engineer text.
                    ds.Tables["Parametry"].Rows[0]["za_objednavatele"] = nazevGLP;
                    ds.Tables["Parametry"].AcceptChanges();

                }


            }


            // This step runs for every type except 12, and 9, 10 and 13, which have already
            // returned. It needs a Zakazka table, because it is not checked here.
            IPrvek prvekTypuRegion = prvekVlastnost;
            while (prvekTypuRegion.TypPrvku != TYP_UZLU.REGION)
                prvekTypuRegion = prvekTypuRegion.Parent;
            // The order's retention type is stored once in Zakazka and then copied to invoices
            // that have none.
            ds.Tables["Zakazka"].Columns.Add("typ_pozastavka", typeof(int));
            // Any failure, such as a region without an IZakazka parent or a value that cannot be
            // converted, stores 0.
            try
            {
                ds.Tables["Zakazka"].Rows[0]["typ_pozastavka"] = Convert.ToInt32((prvekTypuRegion.Parent as IZakazka).VratVlastnost("typ_pozastavka"));
            }
            catch
            {
                ds.Tables["Zakazka"].Rows[0]["typ_pozastavka"] = 0;
            }

            // Only Faktura rows whose typ_pozastavka is null inherit the order's value. Rows with
            // their own value keep it.
            foreach (DataRow r in ds.Tables["Faktura"].Select("typ_pozastavka is null"))
            {
                r["typ_pozastavka"] = ds.Tables["Zakazka"].Rows[0]["typ_pozastavka"];
            }

            // The declaration text comes from the variant and falls back to g_param when the
            // variant's value is null.
            TabulkaNastaveni.Columns.Add("prohlaseni", typeof(string));
            // Below the region, the code walks up to it. When prvekVlastnost already is the
            // region, it is queried directly. Both branches run the same query with the region's
            // KodVety.
            if (prvekVlastnost.TypPrvku != TYP_UZLU.REGION)
            {
                IPrvek _prvek = prvekVlastnost;
                while (_prvek.TypPrvku != TYP_UZLU.REGION)
                    _prvek = _prvek.Parent;
                // The comma joins g_param with the chosen r_zakazky_var row, and the first row's
                // result is taken and trimmed. A missing variant row makes the [0] index throw.
                TabulkaNastaveni.Rows[0]["prohlaseni"] = ((IVarianta)_prvek).ProvedPrikazVracejiciData("select isnull(v.fa_prohlaseni, g.fa_prohlaseni) as fa_prohlaseni from g_param g, r_zakazky_var v where v.kod = " + ((IVarianta)_prvek).KodVety).Tables[0].Rows[0]["fa_prohlaseni"].ToString().Trim();
            }
            else // jsme nahore, bereme to z zakazky/ miniexploreru na zakazku
                TabulkaNastaveni.Rows[0]["prohlaseni"] = ((IVarianta)prvekVlastnost).ProvedPrikazVracejiciData("select isnull(v.fa_prohlaseni, g.fa_prohlaseni) as fa_prohlaseni from g_param g, r_zakazky_var v where v.kod = " + ((IVarianta)prvekVlastnost).KodVety).Tables[0].Rows[0]["fa_prohlaseni"].ToString().Trim();

            // Commits every edit and removes the rows that were marked as deleted, so the report
            // sees only the final rows.
            ds.AcceptChanges();
            UpdateReportObjectsLocalization();
            return ds;
        }
        #endregion 
    }
}
