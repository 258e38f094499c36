/*
 * Recalculates an invoice held in a DataSet in place: Tables[0].Rows[0] is the header row that
 * receives totals, Tables[1] holds the item rows and Tables[2] the subdelivery rows.
 * PrepocitejFakturu works in a fixed order: a top-down discount change is first spread over the
 * items, then each item's subdelivery sums are filled and each item is recomputed through a
 * Vypocet. After that the header amounts are zeroed, summed back from the items with percentages
 * rederived, and the header is recomputed last. The ds and htPKVTyp fields are set per call and
 * read by the private helpers.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;

namespace AspeShared.Fakturace
{
    public class PrepocetFaktury
    {
        #region atributy
        /// <summary>
        /// The DataSet being recalculated; assigned at the start of PrepocitejFakturu and changed
        /// in place by every helper.
        /// </summary>
        private DataSet ds;
        
        private Conf conf;
        /// <summary>
        /// Maps a subdelivery's k_typ_pkv value to its type as a byte; sectiSubdodavky reads it to
        /// split internal from external amounts.
        /// </summary>
        private Hashtable htPKVTyp;
        #endregion atributy

        #region metody

        /// <summary>
        /// sender's Name tells which control started the recalculation. With _pocitatZhora set, a
        /// discount control change is spread into the items first, and the header's valorizace,
        /// sleva, pozastavka, zadrzne and their percentages are not zeroed before summing. The
        /// returned DataSet is the same object as _ds.
        /// </summary>
        public DataSet PrepocitejFakturu(object sender, bool _pocitatZhora, bool prepoctiDPHnaPOlozkach
            , bool PozastavkaSDPH,bool ZaokrDPH, int zaokrMn,int zaokrCena, DataSet _ds
            , Hashtable _htPKVTyp, Conf conf,bool ValorFA, byte prenes_DPH
            ,bool SlevaBezValorizace)
        {
            // Both fields must be set before any helper runs, because the helpers read them
            // instead of taking parameters.
            ds = _ds;
            htPKVTyp = _htPKVTyp;
            string nazev = "";
            // typ_zadani is read from the header row before any table check, so Tables[0] must
            // hold at least one row.
            int typ_zadani = Convert.ToInt32(ds.Tables[0].Rows[0]["typ_zadani"]);

            // A sender that is not a Control leaves nazev empty, and the Vypocet objects then get
            // an empty name.
            if ((sender != null) && (sender is Control))
            {
                nazev = ((Control)sender).Name;
            }

            if (ds != null && ds.Tables.Count > 0)
            {
                if (ds.Tables.Count > 1)
                {
                    if (sender is Control)
                    {
                        // Only c1procentoSleva or c1Sleva together with _pocitatZhora spread the
                        // header discount into the items; checkBox2 passes the outer test but not
                        // the inner one.
                        if (((Control)sender).Name == "c1procentoSleva" || ((Control)sender).Name == "c1Sleva" || ((Control)sender).Name == "checkBox2")
                        {
                            if ((sender is Control && (((Control)sender).Name == "c1procentoSleva"
                                || ((Control)sender).Name == "c1Sleva"))
                                & _pocitatZhora)
                            {
                                rozpocitejHodnotuDoPolozek(sender, SlevaBezValorizace);
                            }
                        }
                    }
                    #region subd
                    // Subdelivery sums are written into each item before the items are recomputed
                    // and before the header sums subd_int and subd_ext, so this step must stay
                    // ahead of both.
                    if (ds.Tables.Count > 2)
                    {
                        if (ds.Tables[2].Rows.Count > 0)
                        {
                            //Tables[2] jsou subdodavky, Tables[1] jsou polozky
                            foreach (DataRow row in ds.Tables[1].Rows)
                            {
                                // Deleted rows are skipped throughout because reading a Deleted
                                // DataRow's current values throws. If every subdelivery row is
                                // deleted, the items keep their previous subd_int and subd_ext.
                                if ((row.RowState != DataRowState.Deleted) && existujiNesmazaneRows(ds.Tables[2]))
                                {
                                    sectiSubdodavky(row);
                                }
                            }
                        }
                    }
                    #endregion
                    if (existujiNesmazaneRows(ds.Tables[1]))
                    {
                        foreach (DataRow row in ds.Tables[1].Rows)
                        {
                            if (row.RowState != DataRowState.Deleted)
                            {

                                // Each item gets its own Vypocet over its row. The second argument
                                // of prepocti is 2 after a top-down discount change, 0 when
                                // prepoctiDPHnaPOlozkach is false, and 1 otherwise.
                                Vypocet vypocet = 
                                    new Vypocet(nazev, conf, ZaokrDPH, row, PozastavkaSDPH, zaokrMn,
                                    zaokrCena,ValorFA,prenes_DPH, SlevaBezValorizace,typ_zadani);

                                if ((sender is Control && (((Control)sender).Name == "c1procentoSleva"
                                    || ((Control)sender).Name == "c1Sleva"))
                                    & _pocitatZhora)
                                {
                                    vypocet.prepocti(2, 2, sender);
                                }
                                else if (!prepoctiDPHnaPOlozkach)
                                {
                                    vypocet.prepocti(2, 0, sender);
                                }
                                else 
                                {
                                    vypocet.prepocti(2, 1, sender);
                                }
                            }
                        }
                    }
                }

                //Kdyz jsou nejake polozky...
                if (existujiNesmazaneRows(ds.Tables[1]))
                {
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        DataRow specRow = ds.Tables[0].Rows[0];

                        // Header totals are zeroed so the loop below can accumulate into them.
                        // Under _pocitatZhora, valorizace, sleva, pozastavka, zadrzne and their _p
                        // percentages keep their current header values instead.
                        specRow["cerpano_zaklad1"] = 0;
                        specRow["cerpano_zaklad2"] = 0;
                        specRow["cerpano_zaklad3"] = 0;
                        specRow["cerpano_valor1"] = 0;
                        specRow["cerpano_valor2"] = 0;
                        specRow["cerpano_valor3"] = 0;
                        if (!_pocitatZhora)
                        {
                            specRow["valorizace_p"] = 0;
                            specRow["valorizace"] = 0;
                            specRow["pozastavka"] = 0;
                            specRow["pozastavka_p"] = 0;
                            specRow["zadrzne"] = 0;
                            specRow["zadrzne_p"] = 0;
                            specRow["sleva"] = 0;
                            specRow["sleva_p"] = 0;
                        }
                        specRow["zaklad1"] = 0;
                        specRow["zaklad2"] = 0;
                        specRow["zaklad3"] = 0;
                        specRow["dph1"] = 0;
                        specRow["dph2"] = 0;
                        specRow["dph3"] = 0;
                        specRow["celkem"] = 0;
                        specRow["subd_int"] = 0;
                        specRow["subd_ext"] = 0;

                        // Percentages are recomputed on every pass from the running totals, so
                        // only the values left after the last item hold the full-invoice figures.
                        foreach (DataRow row in ds.Tables[1].Rows)
                        {
                            if (row.RowState != DataRowState.Deleted)
                            {
                                // With ValorFA the items' cerpano_valor columns are summed and the
                                // header cerpano_zaklad columns stay at zero; otherwise the
                                // reverse.
                                if (ValorFA)
                                {

                                    specRow["cerpano_valor1"] =
                                        sectiObjekty(specRow["cerpano_valor1"], row["cerpano_valor1"]);
                                    specRow["cerpano_valor2"] =
                                        sectiObjekty(specRow["cerpano_valor2"], row["cerpano_valor2"]);
                                    specRow["cerpano_valor3"] =
                                        sectiObjekty(specRow["cerpano_valor3"], row["cerpano_valor3"]);
                                }
                                else
                                {
                                    specRow["cerpano_zaklad1"] =
                                        sectiObjekty(specRow["cerpano_zaklad1"], row["cerpano_zaklad1"]);
                                    specRow["cerpano_zaklad2"] =
                                        sectiObjekty(specRow["cerpano_zaklad2"], row["cerpano_zaklad2"]);
                                    specRow["cerpano_zaklad3"] =
                                        sectiObjekty(specRow["cerpano_zaklad3"], row["cerpano_zaklad3"]);
                                }
                                object imp;
                                object imp2 = null;
                                // imp is the percentage base: the sum of the header cerpano_zaklad
                                // columns. With ValorFA, imp is a boxed int 0, which sectiObjekty
                                // treats as absent, and imp2 takes that sum instead.
                                if (ValorFA)
                                {
                                    imp = 0;
                                    imp2 = sectiObjekty(specRow["cerpano_zaklad1"],
                                        specRow["cerpano_zaklad2"]);
                                    imp2 = sectiObjekty(imp2,
                                        specRow["cerpano_zaklad3"]);
                                }
                                else
                                {
                                    imp = sectiObjekty(specRow["cerpano_zaklad1"],
                                        specRow["cerpano_zaklad2"]);
                                    imp = sectiObjekty(imp,
                                        specRow["cerpano_zaklad3"]);
                                }

                                if (!_pocitatZhora)
                                {
                                    specRow["valorizace"] = sectiObjekty(specRow["valorizace"], row["valorizace"]);
                                    specRow["sleva"] = sectiObjekty(specRow["sleva"], row["sleva"]);
                                    if (ValorFA)
                                    {
                                        // With SlevaBezValorizace set, sleva_p is measured against
                                        // the base alone; otherwise against base plus valorizace.
                                        // Example: base 1000, valorizace 100 and sleva 55 give 5.5
                                        // or 5.
                                        specRow["valorizace_p"] = zjistiProcento(imp2, specRow["valorizace"]);
                                        if (SlevaBezValorizace)
                                        {
                                            specRow["sleva_p"] = zjistiProcento(imp2, specRow["sleva"]);
                                        }
                                        else
                                        {
                                            specRow["sleva_p"] = zjistiProcento(sectiObjekty(imp2, specRow["valorizace"]), specRow["sleva"]);
                                        }
                                    }
                                    else
                                    {
                                        specRow["valorizace_p"] = zjistiProcento(imp, specRow["valorizace"]);
                                        if (SlevaBezValorizace)
                                        {
                                            specRow["sleva_p"] = zjistiProcento(imp, specRow["sleva"]);
                                        }
                                        else
                                        {
                                            specRow["sleva_p"] = zjistiProcento(sectiObjekty(imp, specRow["valorizace"]), specRow["sleva"]);
                                        }
                                    }
                                }
                                specRow["zaklad1"] = sectiObjekty(specRow["zaklad1"], row["zaklad1"]);
                                specRow["zaklad2"] = sectiObjekty(specRow["zaklad2"], row["zaklad2"]);
                                specRow["zaklad3"] = sectiObjekty(specRow["zaklad3"], row["zaklad3"]);
                                specRow["dph1"] = sectiObjekty(specRow["dph1"], row["dph1"]);
                                specRow["dph2"] = sectiObjekty(specRow["dph2"], row["dph2"]);
                                specRow["dph3"] = sectiObjekty(specRow["dph3"], row["dph3"]);

                                // imp3 is the base for the pozastavka and zadrzne percentages: imp
                                // plus valorizace minus sleva, plus the three dph sums when
                                // PozastavkaSDPH is set. Example: 1000 + 50 - 100 = 950, so
                                // pozastavka 95 gives pozastavka_p 10.
                                object imp3 = sectiObjekty(imp, specRow["valorizace"]);
                                imp3 = odectiObjekty(imp3, specRow["sleva"]);
                                if (PozastavkaSDPH)
                                {
                                    imp3 = sectiObjekty(imp3, specRow["dph1"]);
                                    imp3 = sectiObjekty(imp3, specRow["dph2"]);
                                    imp3 = sectiObjekty(imp3, specRow["dph3"]);
                                }
                                
                                specRow["pozastavka"] = sectiObjekty(specRow["pozastavka"], row["pozastavka"]);
                                specRow["pozastavka_p"] =
                                    zjistiProcento(imp3,
                                    specRow["pozastavka"]);
                                specRow["zadrzne"] = sectiObjekty(specRow["zadrzne"], row["zadrzne"]);
                                specRow["zadrzne_p"] = 
                                    zjistiProcento(imp3, 
                                    specRow["zadrzne"]);
                                specRow["celkem"] = sectiObjekty(specRow["celkem"], row["celkem"]);
                                specRow["subd_int"] = sectiObjekty(specRow["subd_int"], row["subd_int"]);
                                specRow["subd_ext"] = sectiObjekty(specRow["subd_ext"], row["subd_ext"]);
                            }
                        }

                        // Once all items are summed, the header is recomputed with no sender name
                        // and prepocti(1, 1, null).
                        Vypocet vypocet =
                            new Vypocet((string)null, conf, ZaokrDPH,
                            specRow, PozastavkaSDPH, zaokrMn, zaokrCena, ValorFA,prenes_DPH
                            ,SlevaBezValorizace,typ_zadani);
                        vypocet.prepocti(1, 1, null);
                    } //a kdyz nejsou, tak je to ze zaloh...
                    else
                    {
                        Vypocet vypocet =
                            new Vypocet(nazev, conf,
                            ZaokrDPH, ds.Tables[0].Rows[0], PozastavkaSDPH, zaokrMn,
                            zaokrCena, ValorFA,prenes_DPH, SlevaBezValorizace
                            ,typ_zadani);
                        vypocet.prepocti(1, 2, null);
                    }
                }
                else if (ds.Tables[0].Rows.Count > 0)
                {
                    Vypocet vypocet = new Vypocet(nazev, conf, ZaokrDPH
                        , ds.Tables[0].Rows[0], PozastavkaSDPH,zaokrMn,zaokrCena, ValorFA,prenes_DPH
                        , SlevaBezValorizace,typ_zadani);
                    vypocet.prepocti(1, 2, null);
                }
            }
            else if (ds.Tables[0].Rows.Count > 0)
            {
                Vypocet vypocet = new Vypocet(nazev, conf, ZaokrDPH
                    , ds.Tables[0].Rows[0], PozastavkaSDPH, zaokrMn, zaokrCena, ValorFA,prenes_DPH
                    , SlevaBezValorizace,typ_zadani);
                vypocet.prepocti(1, 2, null);
            }

            return ds;
        }

        /// <summary>
        /// Spreads the header discount over the non-deleted items in proportion to each item's
        /// base. A c1Sleva change starts from the header sleva amount, and a c1procentoSleva change
        /// turns sleva_p into an amount. Header values that are not decimal count as zero.
        /// </summary>
        private void rozpocitejHodnotuDoPolozek(object sender, bool SlevaBezValorizace)
        {
            // Runs only for a Control sender and when an item table exists.
            if (sender is Control && ds.Tables.Count > 1)
            {
                string nazev = ((Control)sender).Name;
                decimal dphNaPoloz = 0;
                decimal cenaPoloz = 0;
                DataRow row = ds.Tables[0].Rows[0];
                decimal procSleva = row["sleva_p"] is decimal ? (decimal)row["sleva_p"] : decimal.Zero;
                decimal sleva = row["sleva"] is decimal ? (decimal)row["sleva"] : decimal.Zero;

                if (nazev == "c1procentoSleva" || nazev == "c1Sleva")
                {
                    #region zjisteni soucinu dphNaPoloz cenaPoloz

                    object zakladSValorizaci = null;
                    object zakladBezValorizace = null;
                    // sectiObjekty skips non-decimal cells, so items with null amounts add nothing
                    // to either total.
                    foreach (DataRow rowy in ds.Tables[1].Rows)
                    {
                        if (rowy.RowState != DataRowState.Deleted)
                        {
                            zakladSValorizaci = sectiObjekty(zakladSValorizaci, rowy["cerpano_zaklad1"]);
                            zakladSValorizaci = sectiObjekty(zakladSValorizaci, rowy["cerpano_zaklad2"]);
                            zakladSValorizaci = sectiObjekty(zakladSValorizaci, rowy["cerpano_zaklad3"]);
                            // zakladBezValorizace is the running base without valorisation.
                            // zakladSValorizaci holds the same total with valorisation added.
                            zakladBezValorizace = sectiObjekty(zakladBezValorizace, rowy["cerpano_zaklad1"]);
                            zakladBezValorizace = sectiObjekty(zakladBezValorizace, rowy["cerpano_zaklad2"]);
                            zakladBezValorizace = sectiObjekty(zakladBezValorizace, rowy["cerpano_zaklad3"]);
                            zakladSValorizaci = sectiObjekty(zakladSValorizaci, rowy["valorizace"]);
                        }
                    }
                    dphNaPoloz = zakladSValorizaci is decimal ? (decimal)zakladSValorizaci : decimal.Zero;
                    cenaPoloz = zakladBezValorizace is decimal ? (decimal)zakladBezValorizace : decimal.Zero;
                    // The discount is spread over the plain base or over base plus valorisation.
                    decimal zakladSlevy = SlevaBezValorizace ? cenaPoloz : dphNaPoloz;

                    decimal slevaDoPolozek = 0;

                    if (nazev == "c1Sleva")
                    {
                        // The zero check tests the total with valorisation. When
                        // SlevaBezValorizace is set, the plain base is checked as well.
                        if (dphNaPoloz == decimal.Zero || zakladSlevy == decimal.Zero)
                        {
                            procSleva = decimal.Zero;
                        }
                        else
                        {
                            // Example: sleva 110 over zakladSlevy 1100 gives procSleva 10.
                            procSleva = sleva / zakladSlevy * 100;
                        }
                        slevaDoPolozek = sleva;
                    }
                    else
                    {
                        // Example: procSleva 10 over zakladSlevy 1100 gives sleva 110.
                        sleva = zakladSlevy * (procSleva / 100);
                        slevaDoPolozek = sleva;
                    }

                    #endregion

                    #region nastaveni slevy do polozek zaloh

                    // base_nastav is the share of the base taken as discount (0.1 in the example).
                    // It is 0 when the base is zero, so nothing is divided by zero.
                    decimal base_nastav = zakladSlevy != decimal.Zero ? slevaDoPolozek / zakladSlevy : decimal.Zero;

                    object slevaCelkem = decimal.Zero;
                    foreach (DataRow rowy in ds.Tables[1].Rows)
                    {
                        if (rowy.RowState != DataRowState.Deleted)
                        {
                            // Each item's sums restart from 0. An item with no decimal base or
                            // valorizace keeps that int seed, fails the decimal test and gets no
                            // new discount.
                            zakladSValorizaci = 0;
                            zakladBezValorizace = 0;
                            zakladSValorizaci = sectiObjekty(zakladSValorizaci, rowy["cerpano_zaklad1"]);
                            zakladSValorizaci = sectiObjekty(zakladSValorizaci, rowy["cerpano_zaklad2"]);
                            zakladSValorizaci = sectiObjekty(zakladSValorizaci, rowy["cerpano_zaklad3"]);
                            zakladBezValorizace = zakladSValorizaci;
                            zakladSValorizaci = sectiObjekty(zakladSValorizaci, rowy["valorizace"]);
                            if (zakladSValorizaci is decimal)
                            {
                                if (SlevaBezValorizace)
                                {
                                    // Example: items with base 600, and base 400 plus valorizace
                                    // 100, with SlevaBezValorizace off and base_nastav 0.1, get
                                    // sleva 60 and 50, and each sleva_p is 10.
                                    rowy["sleva"] = base_nastav * (decimal)zakladBezValorizace;
                                    rowy["sleva_p"] = (decimal)zakladBezValorizace != decimal.Zero ? (decimal)rowy["sleva"] / (decimal)zakladBezValorizace * 100 : decimal.Zero;
                                }
                                else
                                {
                                    rowy["sleva"] = base_nastav * (decimal)zakladSValorizaci;
                                    rowy["sleva_p"] = (decimal)zakladSValorizaci != decimal.Zero ? (decimal)rowy["sleva"] / (decimal)zakladSValorizaci * 100 : decimal.Zero;
                                }
                                // Only items given a discount here count toward the header total.
                                slevaCelkem = sectiObjekty(slevaCelkem, rowy["sleva"]);
                            }
                        }
                    }
                    // The header sleva is replaced by the sum of the item discounts, so header and
                    // items agree even where base_nastav is not an exact decimal.
                    ds.Tables[0].Rows[0]["sleva"] = slevaCelkem;

                    #endregion
                }
            }
        }

        /// <summary>
        /// Adds two boxed values and treats non-decimal ones such as DBNull or null as absent:
        /// decimal plus decimal gives the sum, a non-decimal a1 gives a2, and a non-decimal a2
        /// gives a1 unchanged. This lets a null seed start a running total.
        /// </summary>
        private object sectiObjekty(object a1, object a2)
        {
            if (a2 is decimal)
            {
                if (a1 is decimal)
                {
                    return (decimal)a1 + (decimal)a2;
                }
                else
                {
                    return a2;
                }
            }
            else
            {
                return a1;
            }
        }

        [AspeSdilene.Modify("XY", "6.12.2004")]
        private void sectiSubdodavky(DataRow row)
        {
            if (ds.Tables.Count > 2)
            {
                decimal castkaINT;
                castkaINT = 0;
                decimal castkaEXT;
                castkaEXT = 0;

                // An item whose kod is not an int gets zero subdelivery sums.
                if (row["kod"] is int)
                {
                    // Subdelivery rows are matched to the item by k_faktura_polozka equal to its
                    // kod.
                    DataRow[] subd_polozky = ds.Tables[2].Select(
                        String.Format("k_faktura_polozka={0}", row["kod"]));
                    if (subd_polozky.Length > 0)
                    {
                        //typ_pkv == 4 - interni subdodavka
                        foreach (DataRow typ_subd in subd_polozky)
                        {
                            // Rows with a non-decimal cena, or with a k_typ_pkv missing from
                            // htPKVTyp or mapped to a non-byte, are skipped.
                            if (typ_subd["cena"] is decimal && htPKVTyp[typ_subd["k_typ_pkv"]] is byte)
                            {
                                if ((byte)htPKVTyp[typ_subd["k_typ_pkv"]] == 4)
                                {
                                    castkaINT = castkaINT + (decimal)typ_subd["cena"];
                                }
                                else
                                {
                                    castkaEXT = castkaEXT + (decimal)typ_subd["cena"];
                                }
                            }
                        }
                    }

                }
                // Both sums are always written, replacing earlier values, so the step can be
                // repeated.
                row["subd_int"] = castkaINT;
                row["subd_ext"] = castkaEXT;
            }
        }

        [AspeSdilene.Modify("XY", "13.12.2004")]
        private bool existujiNesmazaneRows(DataTable table)
        {
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        #region vypocty obecne
        /// <summary>
        /// Subtracts the way sectiObjekty adds: a non-decimal a1 counts as zero, so null minus 5
        /// gives -5, and a non-decimal a2 leaves a1 unchanged.
        /// </summary>
        private object odectiObjekty(object a1, object a2)
        {
            if (a2 is decimal)
            {
                if (a1 is decimal)
                {
                    return (decimal)a1 - (decimal)a2;
                }
                else
                {
                    return decimal.Zero - (decimal)a2;
                }
            }
            else
            {
                return a1;
            }
        }

        /// <summary>
        /// Returns a2 as a percentage of a1, so 50 of 1000 gives 5. A zero or non-decimal a1 gives
        /// 0, and a non-decimal a2 is returned as is, so a DBNull amount stays DBNull.
        /// </summary>
        private object zjistiProcento(object a1, object a2)
        {
            if (a2 is decimal)
            {
                if (a1 is decimal)
                {
                    if ((decimal)a1 != decimal.Zero)
                    {
                        return ((decimal)a2 / (decimal)a1) * 100;
                    }
                    else
                    {
                        return decimal.Zero;
                    }
                }
                else
                {
                    return decimal.Zero;
                }
            }
            else
            {
                return a2;
            }
        }

        #endregion vypocty obecne

        #endregion metody
    }
}
