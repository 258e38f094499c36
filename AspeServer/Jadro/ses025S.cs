/*
 * Builds the print data for a cost summary. It finds the variant above the element and has the
 * element compute the calculation dataset for the variant's k_sr. It then copies a fixed list of
 * summary marks from that dataset's POL table into a protisk table. If any mark is missing from
 * POL, the run ends with only protisk and chybova_hlaseni. Otherwise Kontrola_vzorce splits each
 * formula into a rate and a base, names come from c_sr_typy, and a varianta table and company rows
 * are added. Kontrola_vzorce reads the ds_vypocet field filled earlier in the same GenerujData
 * call.
 */
namespace AspeServer.Jadro
{
    using AspeServer.Interface;
    using AspeSdilene;
    using System;
    using System.Collections;
    using System.Data;
    using AspeShared.Vypocet_KVSR.SR;
    using AspeShared.Vypocet_KVSR;
    using AspeShared;

    /// <summary>
    /// Tiskový objekt pro SOUHRN NÁKLADŮ
    /// </summary>
    internal class ses025S : JednoduchaTrida, ITisk
    {

        #region ITisk Members
        /// <summary>
        /// Filled by SR_VytvorVypocetniDataset in GenerujData and read by Kontrola_vzorce, so
        /// Kontrola_vzorce only sees the right data after that call within the same print.
        /// </summary>
        VypocetniDataset_SR ds_vypocet;

        /// <summary>
        /// param[0] is the element whose summary is printed, and param[1] is an int that selects
        /// the mark set. A null param array or a non-IPrvek element raises CHYBA_482.
        /// </summary>
        public DataSet GenerujData(params Object[] param)
        {
            if (param != null)
            {
                IPrvek obj = param[0] as IPrvek;

                if (obj != null)
                {
                    // nalezí variantu
                    IPrvek obj_n = obj.Parent;
                    // The walk starts at the parent, so the element itself is never taken as the
                    // variant.
                    while (!(obj_n is IVarianta))
                        obj_n = obj_n.Parent;

                    IVarianta varianta = (IVarianta)obj_n;
                    // The variant's k_sr and kod select the summary and the variant for the
                    // calculation dataset built next. The element must implement IDatasety_KVSR;
                    // otherwise the as-cast yields null and the call throws.
                    int C_SR = (int)((IRstrom)varianta).VratVlastnost("k_sr");
                    int k_varianty = (int)((IRstrom)varianta).VratVlastnost("kod");
                    ((obj as IDatasety_KVSR)).SR_VytvorVypocetniDataset(out ds_vypocet, C_SR, k_varianty);

                    // protisk holds one row per found mark, and chybova_hlaseni collects marks
                    // that could not be found or evaluated.
                    DataSet ds_vypocet_SR = new DataSet();
                    ds_vypocet_SR.Tables.Add("protisk");
                    ds_vypocet_SR.Tables["protisk"].Columns.Add("kod", typeof(int));
                    ds_vypocet_SR.Tables["protisk"].Columns.Add("znacka");
                    ds_vypocet_SR.Tables["protisk"].Columns.Add("celkem", typeof(decimal));
                    ds_vypocet_SR.Tables["protisk"].Columns.Add("vzorec");
                    ds_vypocet_SR.Tables["protisk"].Columns.Add("indiv_kalk", typeof(decimal));
                    ds_vypocet_SR.Tables["protisk"].Columns.Add("sazba", typeof(decimal));
                    ds_vypocet_SR.Tables["protisk"].Columns.Add("nazev");
                    ds_vypocet_SR.Tables["protisk"].Columns.Add("zaklad", typeof(decimal));

                    ds_vypocet_SR.Tables.Add("chybova_hlaseni");
                    ds_vypocet_SR.Tables["chybova_hlaseni"].Columns.Add("znacka");
                    ds_vypocet_SR.Tables["chybova_hlaseni"].Columns.Add("chyba");

                    ArrayList znacky = new ArrayList(8);
                    // A value of 0 selects the eight B.1 marks plus A.5.3.1.1; any other value
                    // selects the seven B.2 marks plus A.5.3.1.2.
                    if ((int)param[1] == 0)
                    {
                        znacky.Add("B.1.1.2.1");
                        znacky.Add("B.1.1.2.2");
                        znacky.Add("B.1.1.3");
                        znacky.Add("B.1.1.4");
                        znacky.Add("B.1.1.5");
                        znacky.Add("B.1.1.6");
                        znacky.Add("B.1.1.7");
                        znacky.Add("A.5.3.1.1");
                    }
                    else
                    {
                        znacky.Add("B.2.1.2.1");
                        znacky.Add("B.2.1.2.2");
                        znacky.Add("B.2.1.3");
                        znacky.Add("B.2.1.4");
                        znacky.Add("B.2.1.5");
                        znacky.Add("B.2.1.6");
                        znacky.Add("A.5.3.1.2");
                    }

                    for (int i = 0; i < znacky.Count; i++)
                    {
                        DataRow drptr = ds_vypocet_SR.Tables["protisk"].NewRow();
                        // A mark absent from POL yields null, so its fresh row is dropped and an
                        // error row naming the mark is added instead.
                        if ((drptr = Vrat_DR_s_vypoctem(drptr, ds_vypocet, znacky[i].ToString())) != null)
                            ds_vypocet_SR.Tables["protisk"].Rows.Add(drptr);
                        else
                        {
                            DataRow drptr_ch = ds_vypocet_SR.Tables["chybova_hlaseni"].NewRow();
                            drptr_ch["znacka"] = znacky[i].ToString();
                            drptr_ch["chyba"] = StringResource.LoadString("strChybiZnackaVestruktureMatrice");
                            ds_vypocet_SR.Tables["chybova_hlaseni"].Rows.Add(drptr_ch);
                        }
                    }

                    // pokud obsahují data chybová hlášení nebudu je plnit
                    if (ds_vypocet_SR.Tables["chybova_hlaseni"].Rows.Count != 0)
                        return ds_vypocet_SR;

                    // pokud jsem úspěšně provedl předchozí blok je možné plnit koeficienty a zjistit sazbu
                    DataSet ds_sr_typy = ((IVarianta)varianta).VratVlastnostiZTabulky("c_sr_typy", new string[] { "znacka", "nazev" }, "kod>0");

                    foreach (DataRow drptr in ds_vypocet_SR.Tables["protisk"].Rows)
                    {

                        if (drptr["vzorec"].ToString().Trim() != "" && drptr["vzorec"] != null && drptr["vzorec"] != DBNull.Value)
                        {
                            // Kontrola_vzorce writes into and returns the same row, so drptr_rtrn
                            // is drptr. It always sets sazba to the coefficient, 1 or 0, and the
                            // next step scales that to a percentage; for example, a coefficient of
                            // 2 becomes 200.
                            DataRow drptr_rtrn = Kontrola_vzorce(drptr);

                            if (drptr["sazba"] != DBNull.Value)
                                drptr["sazba"] = Convert.ToDecimal(drptr_rtrn["sazba"]) * 100;

                            // A formula that does not evaluate leaves zaklad DBNull and records an
                            // error holding the formula text. Unlike a missing mark, this does not
                            // stop the print.
                            if (drptr_rtrn["zaklad"] != DBNull.Value)
                                drptr["zaklad"] = drptr_rtrn["zaklad"];
                            else
                            {
                                DataRow drptr_ch = ds_vypocet_SR.Tables["chybova_hlaseni"].NewRow();
                                drptr_ch["znacka"] = drptr["znacka"];
                                drptr_ch["chyba"] = StringResource.LoadString("strChybaKV") + drptr["vzorec"].ToString();
                                ds_vypocet_SR.Tables["chybova_hlaseni"].Rows.Add(drptr_ch);
                            }
                        }

                        // The row's name is taken from c_sr_typy by its trimmed mark; a mark
                        // absent there makes the [0] index throw.
                        drptr["nazev"] = ds_sr_typy.Tables[0].Select("znacka='" + drptr["znacka"].ToString().Trim() + "'")[0]["nazev"];
                    }

                    // doplnění tabulek pro tiskové listy
                    ds_vypocet_SR.Tables.Add("varianta");
                    ds_vypocet_SR.Tables["varianta"].Columns.Add("kod_varianty");
                    ds_vypocet_SR.Tables["varianta"].Columns.Add("nazev_varianty");
                    ds_vypocet_SR.Tables["varianta"].Columns.Add("kod_obj");
                    ds_vypocet_SR.Tables["varianta"].Columns.Add("nazev_obj");
                    DataRow drvarianta = ds_vypocet_SR.Tables["varianta"].NewRow();

                    // The element's mark and name go to kod_obj and nazev_obj, with DBNull
                    // becoming an empty string.
                    DataSet ds_param = obj.VratVlastnosti(new string[] { "znacka", "nazev" });
                    if (ds_param.Tables[0].Rows[0]["znacka"] != System.DBNull.Value)
                        drvarianta["kod_obj"] = ds_param.Tables[0].Rows[0]["znacka"];
                    else
                        drvarianta["kod_obj"] = "";

                    if (ds_param.Tables[0].Rows[0]["nazev"] != System.DBNull.Value)
                        drvarianta["nazev_obj"] = ds_param.Tables[0].Rows[0]["nazev"];
                    else
                        drvarianta["nazev_obj"] = "";

                    // The variant's parent, cast to IZakazka, supplies kod_varianty and
                    // nazev_varianty, so these columns carry that parent's mark and name rather
                    // than the variant's.
                    obj = (IPrvek)((IZakazka)((IPrvek)varianta).Parent);

                    ds_param = ((IPrvek)obj).VratVlastnosti(new string[] { "znacka", "nazev" });
                    if (ds_param.Tables[0].Rows[0]["znacka"] != System.DBNull.Value)
                        drvarianta["kod_varianty"] = ds_param.Tables[0].Rows[0]["znacka"];
                    else
                        drvarianta["kod_varianty"] = "";
                    
                    if (ds_param.Tables[0].Rows[0]["nazev"] != System.DBNull.Value)
                        drvarianta["nazev_varianty"] = ds_param.Tables[0].Rows[0]["nazev"];
                    else
                        drvarianta["nazev_varianty"] = "";

                    ds_vypocet_SR.Tables["varianta"].Rows.Add(drvarianta);

                    ds_vypocet_SR = pridejFirmu(ds_vypocet_SR);

                    // Firma rows from index 1 onward are deleted so that the first row stands for
                    // the company.
                    if (ds_vypocet_SR.Tables["Firma"].Rows.Count > 1)
                        for (int idx = 1; idx < ds_vypocet_SR.Tables["Firma"].Rows.Count; idx++)
                            ds_vypocet_SR.Tables["Firma"].Rows[idx].Delete();


                    return ds_vypocet_SR;

                }
                else
                    throw new AspeException(ErrorID.CHYBA_482, SdileneObjekty.ChyboveHlaseni(ErrorID.CHYBA_482));
            }
            else
                throw new AspeException(ErrorID.CHYBA_482, SdileneObjekty.ChyboveHlaseni(ErrorID.CHYBA_482));
        }

        /// <summary>
        /// Copies kod, znacka and oc (as celkem) from the first POL row with the given mark into
        /// dr, and fills the other columns according to typ_vypoctu. Returns null when no POL row
        /// matches, leaving dr unused.
        /// </summary>
        private DataRow Vrat_DR_s_vypoctem(DataRow dr, DataSet dt, string znacka)
        {
            DataRow[] drptr = dt.Tables["POL"].Select("znacka='" + znacka + "'");
            if (drptr.Length != 0)
            {
                dr["kod"] = (int)drptr[0]["kod"];
                dr["znacka"] = drptr[0]["znacka"];
                dr["celkem"] = drptr[0]["oc"];
                //Typ výpočtu       =     Opis    =     Akce TISK =    Poznámka
                //  0                 Normová čísla        U koeficienty    (formát 0,000)
                //  1                 Indiv. kalkulace     U sazba          (formát 0,00)
                //  2                 Zakalk. objekty      zákaz 
                //  3                 Jiné položky         zákaz            výpočet Kalkulační tabulky
                //  4                 Popis                U položka popis

                if (Object.Equals(drptr[0]["typ_vypoctu"], 0))
                {
                    // Type 0 leaves sazba and zaklad DBNull, for Kontrola_vzorce to fill from the
                    // formula copied here.
                    dr["indiv_kalk"] = 0;
                    dr["vzorec"] = drptr[0]["Vzorec"];
                }
                // Object.Equals compares with a boxed Int32, so these branches match only when
                // typ_vypoctu holds an Int32; with any other value none of them applies and the
                // row keeps just kod, znacka and celkem.
                if (Object.Equals(drptr[0]["typ_vypoctu"], 1))
                {
                    // Type 1 carries the total into indiv_kalk, with zero rate and zero base.
                    dr["indiv_kalk"] = drptr[0]["oc"];
                    dr["sazba"] = 0;
                    dr["zaklad"] = 0;
                }
                if (Object.Equals(drptr[0]["typ_vypoctu"], 2) || Object.Equals(drptr[0]["typ_vypoctu"], 3))
                {
                    dr["indiv_kalk"] = 0;
                    dr["sazba"] = 0;
                    dr["zaklad"] = 0;
                }
                if (Object.Equals(drptr[0]["typ_vypoctu"], 4))
                {
                    // Type 4 also blanks celkem, so the row prints without amounts.
                    dr["celkem"] = DBNull.Value;
                    dr["indiv_kalk"] = DBNull.Value;
                    dr["sazba"] = DBNull.Value;
                    dr["zaklad"] = DBNull.Value;
                }

                return dr;
            }
            return null;
        }
        /// <summary>
        /// Splits the row's formula into a numeric coefficient beside a '*' (the sazba) and the
        /// rest. It substitutes each [mark] with that mark's oc from ds_vypocet.POL and evaluates
        /// the result as zaklad with CVypocet_KVSR.Vrat_vyscitany_vyraz. Both values are written
        /// into dr_vz, and that same row is returned.
        /// </summary>
        private DataRow Kontrola_vzorce(DataRow dr_vz)
        {
            string vzorec = dr_vz["vzorec"].ToString().Trim();
            string sazba = null;
            string zaklad = null;

            int indx_mul_1 = vzorec.IndexOf("*");
            int indx_mul_2 = vzorec.LastIndexOf("*");

            // The last '*' is tried first; the first '*' is tried only if that fails, which makes
            // a difference only when there are two or more.
            if (indx_mul_2 != -1)
            {
                bool true_do_nebo_po_predpokladu;
                string koef;
                // For "[X]*3" the last '*' is at index 3. The left side is not a number but the
                // right side "3" is, so sazba becomes "3", the flag stays false, and the formula
                // is cut to "[X]".
                koef = KOEF(vzorec, indx_mul_2, out true_do_nebo_po_predpokladu);
                if (koef != null && sazba == null)
                {
                    sazba = koef;
                    // True means the coefficient stood left of the '*', so everything up to and
                    // including the '*' is removed; otherwise the '*' and the coefficient after it
                    // are removed.
                    if (true_do_nebo_po_predpokladu == true)
                        vzorec = vzorec.Remove(0, indx_mul_2 + 1);
                    else
                        vzorec = vzorec.Remove(indx_mul_2, vzorec.Length - indx_mul_2);
                }
                else if (indx_mul_1 != -1)
                {
                    koef = KOEF(vzorec, indx_mul_1, out true_do_nebo_po_predpokladu);
                    if (koef != null && sazba == null)
                    {
                        sazba = koef;
                        if (true_do_nebo_po_predpokladu == true)
                            vzorec = vzorec.Remove(0, indx_mul_1 + 1);
                        else
                            vzorec = vzorec.Remove(indx_mul_1, vzorec.Length - indx_mul_1);
                    }
                }
            }

            ArrayList alznacky = new ArrayList();

            int pos = 0;
            int pos_znacky = vzorec.IndexOf("[");

            // Collects each name between a '[' and the next ']'; for example, "[X]+[Y]" gives X
            // and Y. A '[' in the very last position is ignored.
            while (pos_znacky != -1 && pos_znacky < vzorec.Length - 1)
            {
                pos = vzorec.IndexOf("]", pos_znacky);
                if (pos != -1 && pos_znacky != pos && pos_znacky != -1)
                    alznacky.Add(vzorec.Substring(pos_znacky + 1, pos - pos_znacky - 1));
                pos_znacky = vzorec.IndexOf("[", pos);
            }

            for (int i = 0, j = alznacky.Count; i < j; i++)
            {
                // Each name is replaced by its POL oc converted with decimal.ToString, which
                // follows the current culture; a name missing from POL makes the [0] index throw.
                string dosaz = ((decimal)ds_vypocet.POL.Select("znacka='" + ((string)alznacky[i]) + "'")[0]["oc"]).ToString();
                vzorec = vzorec.Replace("[" + ((string)alznacky[i]) + "]", dosaz);
            }

            zaklad = CVypocet_KVSR.Vrat_vyscitany_vyraz(vzorec);

            // The rate ends up as the coefficient if one was found; otherwise it is 1 when the
            // base evaluates and 0 when it does not. A null result from Vrat_vyscitany_vyraz
            // leaves zaklad DBNull.
            if (sazba != null)
                dr_vz["sazba"] = sazba;
            else
                dr_vz["sazba"] = 0;

            if (zaklad != null)
            {
                dr_vz["zaklad"] = zaklad;
                if (sazba == null)
                    dr_vz["sazba"] = 1;
            }
            else
                dr_vz["zaklad"] = DBNull.Value;

            return dr_vz;
        }
        private string KOEF(string st, int index, out bool do_nebo_po)
        {
            do_nebo_po = false;
            string strd = st.Substring(0, index);
            string stri = st.Substring(index + 1, st.Length - index - 1);

            strd = strd.Replace("{", "");
            strd = strd.Replace("}", "");
            stri = stri.Replace("{", "");
            stri = stri.Replace("}", "");
            try
            {
                Convert.ToDouble(strd);
                do_nebo_po = !do_nebo_po;
                return strd;
            }
            catch
            {
                try
                {
                    Convert.ToDouble(stri);
                    return stri;
                }
                catch
                {
                    return null;
                }
            }
        }
        #endregion
    }
}
