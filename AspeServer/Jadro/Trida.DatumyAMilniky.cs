/*
 * Reads and derives schedule dates for the tree nodes held in the dsHarm DataSet, and manages the
 * labels and milestones attached to the current node. A node's r_strom row is mapped by its
 * k_typ_uzlu and k_vety to a detail row, whose start and end columns (preferring the *_new values
 * when filled) give its dates. A node whose detail row has empty dates takes its predecessor's
 * dates and writes them back into that row, so later reads find them stored. Shift helpers turn
 * date changes into day offsets, and the milestone-move loops keep adjusting a milestone date
 * against its links to successor rows until a full pass changes nothing. The public methods read
 * and write r_popisy, r_milniky and r_strom records through modulAspeSpravce.AspeTabulky.
 */
using AspeSdilene.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using AspeServer.Interface;
namespace AspeServer.Jadro
{
    public abstract partial class Trida : RemotingObject, IPrvekHarmonogram
    {
        #region Datove atributy

        #region Datum uzavreni
        /// <summary>
        /// Sets dat_uzaverky and TypVarianty for this node. When dsHarm holds a r_zakazky_var row,
        /// the variant from its first row is used; otherwise the node walks up its Parent chain. A
        /// parent whose typ_stav is the byte 0 gives type 0 and the minimum date; any other state
        /// gives type 1 and the stored closing date.
        /// </summary>
        void VratDatumUzaverky()
        {
            // DateTime(1,1,1) equals DateTime.MinValue; it stays the result whenever no date is
            // found below, for example when no ZAKAZKA node exists above this one.
            dat_uzaverky = new DateTime(1, 1, 1);
            object datum = null;
            if (dsHarm.Tables["r_zakazky_var"].Rows.Count > 0)
            {
                IVarianta varianta = modulAspeServer.modulAspeSpravce.VratVariantu((int)dsHarm.Tables["r_zakazky_var"].Rows[0]["kod"]);
                // The variant's Parent is cast straight to CZakazka, so a variant whose parent is
                // of another type makes this cast throw.
                object typStav = ((CZakazka)((IPrvek)varianta).Parent).VratVlastnost("typ_stav");
                // typ_stav counts as state 0 only when it comes back boxed as a byte; a null or
                // any other numeric type falls through to the stored-date branch.
                if (typStav is byte && (byte)typStav == 0)
                {
                    datum = new DateTime(1, 1, 1);
                    TypVarianty = 0;
                }
                else
                {
                    datum = dsHarm.Tables["r_zakazky_var"].Rows[0]["dat_uzaverky"];
                    TypVarianty = 1;
                }
                // The lock-to-today override is applied only when the TELDAREL flag is set, and it
                // replaces whatever date was chosen above.
                if (modulAspeServer.modulAspeSpravce.TELDAREL)
                {
                    object zamcen = ((IRstrom)varianta).VratVlastnost("hgm_zamcen_k_dnesku");
                    // The variant's own property wins when it holds a bool. Only when it does not
                    // is the column on the r_zakazky_var row consulted, and a DBNull there means
                    // "not locked".
                    if (zamcen is bool)
                    {
                        if ((bool)zamcen)
                            datum = DateTime.Now.AddDays(-1);
                    }
                    else if (dsHarm.Tables["r_zakazky_var"].Rows[0]["hgm_zamcen_k_dnesku"] != DBNull.Value
                        && (bool)dsHarm.Tables["r_zakazky_var"].Rows[0]["hgm_zamcen_k_dnesku"])
                    {
                        datum = DateTime.Now.AddDays(-1);
                    }
                }
            }
            else
            {
                // Without a r_zakazky_var row, the first ancestor (or this node itself) whose
                // TypPrvku is ZAKAZKA is found. Its Parent is the one whose typ_stav is checked,
                // and its own properties supply the date and the lock flag.
                IPrvek prvekVarianty = (IPrvek)this;
                while (prvekVarianty != null && prvekVarianty.TypPrvku != AspeSdilene.Enums.TYP_UZLU.ZAKAZKA)
                    prvekVarianty = prvekVarianty.Parent;
                if (prvekVarianty != null)
                {
                    IPrvek zakazka = prvekVarianty.Parent;
                    if (zakazka != null)
                    {
                        object typStav = ((CZakazka)zakazka).VratVlastnost("typ_stav");
                        if (typStav is byte && (byte)typStav == 0)
                        {
                            dat_uzaverky = new DateTime(1, 1, 1);
                            TypVarianty = 0;
                            // This early return sets the minimum date directly and so skips the
                            // null check and the OrezDatum call at the end.
                            return;
                        }
                    }
                    datum = ((Trida)prvekVarianty).VratVlastnost("dat_uzaverky");
                    TypVarianty = 1;
                    // Here the lock flag is honoured without checking the TELDAREL flag, unlike
                    // the branch above.
                    object zamcen = ((Trida)prvekVarianty).VratVlastnost("hgm_zamcen_k_dnesku");
                    if (zamcen is bool && (bool)zamcen)
                        datum = DateTime.Now.AddDays(-1);
                }
            }
            // datum stays null when no ZAKAZKA ancestor is found, and it may be DBNull from the
            // data row. In both cases dat_uzaverky keeps its earlier value, and TypVarianty may
            // not have been set on this call.
            if (datum != null && datum != DBNull.Value)
            {
                dat_uzaverky = (DateTime)datum;
                dat_uzaverky = AspeSpravce.Kalendar.OrezDatum(dat_uzaverky);
            }
        }
        #endregion
        #endregion

        #region metody
        #region Param
        #region Datum predchudce
        /// <summary>
        /// Gives the dates of the r_strom predecessor (k_predch) of drrs and returns true only if
        /// VratDatumy could find them. Because VratDatumy calls back here when a node has no stored
        /// dates, the two methods walk up the predecessor chain until they reach a node that has
        /// dates or a ZAKAZKA node.
        /// </summary>
        bool VratDatumyPredchudce(DataRow drrs, out DateTime zah, out DateTime dok)
        {
            bool ret = false;
            zah = DateTime.Now;
            dok = DateTime.Now;
            // ZAKAZKA nodes are the top of the chain: they never look further up and return false
            // with the current time as both dates.
            if ((int)drrs["k_typ_uzlu"] != (int)AspeSdilene.Enums.TYP_UZLU.ZAKAZKA)
            {
                // Rows.Find looks up by primary key, so r_strom in dsHarm must have one. A missing
                // predecessor row leaves ret false with the current time.
                DataRow drPred = dsHarm.Tables["r_strom"].Rows.Find((int)drrs["k_predch"]);
                if (drPred != null)
                {
                    // A POLOZKA predecessor is skipped by one level, so its own predecessor
                    // supplies the dates. Only one level is skipped, and if that second lookup
                    // finds nothing, drPred is null when it is passed on.
                    if ((int)drPred["k_typ_uzlu"] == (int)DbEnums.TYP_UZLU_BASIC.POLOZKA)
                        drPred = dsHarm.Tables["r_strom"].Rows.Find((int)drPred["k_predch"]);
                    if (VratDatumy(drPred, out zah, out dok))
                        ret = true;
                }
            }
            // Both dates go through the calendar's OrezDatum even when nothing was found, so
            // callers always get dates processed the same way.
            zah = AspeSpravce.Kalendar.OrezDatum(zah);
            dok = AspeSpravce.Kalendar.OrezDatum(dok);
            return ret;
        }
        #endregion
        #region Datum puvodni
        /// <summary>
        /// Gives the original dates of a node, ignoring the *_new columns. The order is: the
        /// zah_nutne/dok_nutne pair when DATUMY_NUTNE is set and both values are filled, then
        /// zahajeni/dokonceni, then the single datum column. Returns false when there is no detail
        /// row or none of these columns exist.
        /// </summary>
        bool VratDatumyPuvodni(DataRow drrs, out DateTime zah, out DateTime dok)
        {
            zah = DateTime.Now;
            dok = DateTime.Now;
            bool nastaveno = false;
            // VratRadek returns null for unknown node types or for tables that dsHarm does not
            // contain; the current time is then returned with false.
            DataRow drmc_stav = VratRadek(drrs);
            if (drmc_stav != null)
            {
                if (DATUMY_NUTNE)
                {
                    if (drmc_stav.Table.Columns.Contains("zah_nutne")
                        && drmc_stav.Table.Columns.Contains("dok_nutne")
                        && drmc_stav["zah_nutne"] != DBNull.Value
                        && drmc_stav["dok_nutne"] != DBNull.Value)
                    {
                        zah = (DateTime)drmc_stav["zah_nutne"];
                        dok = (DateTime)drmc_stav["dok_nutne"];
                        nastaveno = true;
                    }
                }
                if (!nastaveno)
                { //pokud zustaly nulove datumy...jedna se o polozku FC ze SE krome na "FC" polozku se pouzivali i "hodnotove" polozky(provoz, prace aj.), ktere v tabulce RFC_STAV nemely zadne zaznamy
                    if (drmc_stav.Table.Columns.Contains("zahajeni")
                    && drmc_stav.Table.Columns.Contains("dokonceni"))
                    {
                        // An empty start or end fills both dates from the predecessor and stores
                        // them in the detail row. The stored values are changes made to the
                        // in-memory DataSet rows.
                        if (drmc_stav["zahajeni"] == DBNull.Value || drmc_stav["dokonceni"] == DBNull.Value)
                        {
                            VratDatumyPredchudce(drrs, out zah, out dok);
                            drmc_stav["zahajeni"] = zah;
                            drmc_stav["dokonceni"] = dok;
                        }
                        else
                        {
                            zah = (DateTime)drmc_stav["zahajeni"];
                            dok = (DateTime)drmc_stav["dokonceni"];
                        }

                        nastaveno = true;
                    }
                }

                if (!nastaveno)
                {
                    // Single-date rows (such as milestones) use datum for both the start and the
                    // end.
                    if (drmc_stav.Table.Columns.Contains("datum"))
                    {
                        if (drmc_stav["datum"] == DBNull.Value)
                        {
                            VratDatumyPredchudce(drrs, out zah, out dok);
                            drmc_stav["datum"] = zah;
                            drmc_stav["datum"] = zah;
                        }
                        zah = (DateTime)drmc_stav["datum"];
                        dok = (DateTime)drmc_stav["datum"];
                        nastaveno = true;
                    }
                }
            }
            zah = AspeSpravce.Kalendar.OrezDatum(zah);
            dok = AspeSpravce.Kalendar.OrezDatum(dok);
            return nastaveno;
        }
        #endregion
        #region Datum aktualni
        /// <summary>
        /// Gives the current dates of a node. It takes the same column order as VratDatumyPuvodni,
        /// but a non-null zahajeni_new/dokonceni_new (or datum_new) overrides each stored value on
        /// its own. Empty stored dates are filled from the predecessor and written back before the
        /// override is applied.
        /// </summary>
        bool VratDatumy(DataRow drrs, out DateTime zah, out DateTime dok)
        {
            zah = DateTime.Now;
            dok = DateTime.Now;
            // drmc_stav is the detail row found by node type and k_vety. When it is null, every
            // block is skipped and the final fallback to the predecessor decides the result.
            DataRow drmc_stav = VratRadek(drrs);

            bool nastaveno = false;
            if (drmc_stav != null)
            {
                if (DATUMY_NUTNE)
                {
                    if (drmc_stav.Table.Columns.Contains("dok_nutne")
                        && drmc_stav.Table.Columns.Contains("zah_nutne")
                        && drmc_stav["zah_nutne"] != DBNull.Value
                        && drmc_stav["dok_nutne"] != DBNull.Value)
                    {
                        // Each of start and end is overridden on its own. For example, a filled
                        // zahajeni_new with an empty dokonceni_new gives the new start together
                        // with the dok_nutne end.
                        zah = drmc_stav["zahajeni_new"] == DBNull.Value ? (DateTime)drmc_stav["zah_nutne"] : (DateTime)drmc_stav["zahajeni_new"];
                        dok = drmc_stav["dokonceni_new"] == DBNull.Value ? (DateTime)drmc_stav["dok_nutne"] : (DateTime)drmc_stav["dokonceni_new"];
                        nastaveno = true;
                    }
                }
                if (!nastaveno)
                {
                    //pokud zustaly nulove datumy...jedna se o polozku FC ze SE krome na "FC" polozku se pouzivali i "hodnotove" polozky(provoz, prace aj.), ktere v tabulce RFC_STAV nemely zadne zaznamy
                    if (drmc_stav.Table.Columns.Contains("zahajeni")
                        && drmc_stav.Table.Columns.Contains("dokonceni")
                        && drmc_stav.Table.Columns.Contains("zahajeni_new")
                        && drmc_stav.Table.Columns.Contains("dokonceni_new"))
                    {
                        if (drmc_stav["zahajeni"] == DBNull.Value ||
                            drmc_stav["dokonceni"] == DBNull.Value)            //polozky nefci mohou mit prazdne datumy
                        {
                            // The values written back are the predecessor's already processed
                            // dates, so the next call reads them directly instead of walking the
                            // chain again.
                            VratDatumyPredchudce(drrs, out zah, out dok);
                            drmc_stav["zahajeni"] = zah;
                            drmc_stav["dokonceni"] = dok;
                        }
                        zah = drmc_stav["zahajeni_new"] == DBNull.Value ? (DateTime)drmc_stav["zahajeni"] : (DateTime)drmc_stav["zahajeni_new"];
                        dok = drmc_stav["dokonceni_new"] == DBNull.Value ? (DateTime)drmc_stav["dokonceni"] : (DateTime)drmc_stav["dokonceni_new"];
                        nastaveno = true;
                    }
                }
                if (!nastaveno)
                {
                    //pokud zustaly nulove datumy...jedna se o polozku FC ze SE krome na "FC" polozku se pouzivali i "hodnotove" polozky(provoz, prace aj.), ktere v tabulce RFC_STAV nemely zadne zaznamy
                    if (drmc_stav.Table.Columns.Contains("zahajeni")
                        && drmc_stav.Table.Columns.Contains("dokonceni")
                        && drmc_stav.Table.Columns.Contains("zahajeni_new")
                        && drmc_stav.Table.Columns.Contains("dokonceni_new"))
                    {
                        if (drmc_stav["zahajeni"] == DBNull.Value ||
                            drmc_stav["dokonceni"] == DBNull.Value)            //polozky nefci mohou mit prazdne datumy
                        {
                            VratDatumyPredchudce(drrs, out zah, out dok);
                            drmc_stav["zahajeni"] = zah;
                            drmc_stav["dokonceni"] = dok;
                        }
                        zah = drmc_stav["zahajeni_new"] == DBNull.Value ? (DateTime)drmc_stav["zahajeni"] : (DateTime)drmc_stav["zahajeni_new"];
                        dok = drmc_stav["dokonceni_new"] == DBNull.Value ? (DateTime)drmc_stav["dokonceni"] : (DateTime)drmc_stav["dokonceni_new"];
                        nastaveno = true;
                    }
                }
                if (!nastaveno)
                {
                    if (drmc_stav.Table.Columns.Contains("datum"))
                    {
                        if (drmc_stav["datum"] == DBNull.Value)
                        {
                            VratDatumyPredchudce(drrs, out zah, out dok);
                            drmc_stav["datum"] = zah;
                            drmc_stav["datum"] = zah;
                        }
                        // For milestone-like rows, dok always equals zah, so the node is treated
                        // as lasting one day.
                        zah = drmc_stav["datum_new"] == DBNull.Value ? (DateTime)drmc_stav["datum"] : (DateTime)drmc_stav["datum_new"];
                        dok = zah;
                        nastaveno = true;
                    }
                }
            }
            // When nothing was found, the predecessor's result and dates are returned as they are;
            // that path already passed them through OrezDatum.
            if (!nastaveno)
            {
                return VratDatumyPredchudce(drrs, out zah, out dok);
            }
            zah = AspeSpravce.Kalendar.OrezDatum(zah);
            dok = AspeSpravce.Kalendar.OrezDatum(dok);
            return nastaveno;
        }
        #endregion
        #region Datum preruseni
        /// <summary>
        /// Reads an interruption period from the od and do columns of drrs. A null row gives the
        /// current time for both. A DBNull in either column makes the cast throw.
        /// </summary>
        void VratDatumyPreruseni(DataRow drrs, out DateTime zah, out DateTime dok)
        {
            zah = DateTime.Now;
            dok = DateTime.Now;

            if (drrs != null)
            {
                zah = (DateTime)drrs["od"];
                dok = (DateTime)drrs["do"];
            }
            zah = AspeSpravce.Kalendar.OrezDatum(zah);
            dok = AspeSpravce.Kalendar.OrezDatum(dok);
        }
        #endregion

        #region PKV
        /// <summary>
        /// Starts from the parent dates zahPR/dokPR. When the calculation item has a k_predch, it
        /// replaces them with that predecessor's dates from r_polozky_kalk, which recurses through
        /// VratDatumyPKV up the chain.
        /// </summary>
        void VratDatumyPredchudcePKV(DataRow drPKV, DateTime zahPR, DateTime dokPR, out DateTime zahPKV, out DateTime dokPKV)
        {
            zahPKV = zahPR;
            dokPKV = dokPR;
            if (drPKV["k_predch"] != DBNull.Value)
            {
                DataRow drPred = dsHarm.Tables["r_polozky_kalk"].Rows.Find((int)drPKV["k_predch"]);
                if (drPred != null)
                    VratDatumyPKV(drPred, zahPR, dokPR, out zahPKV, out dokPKV);
            }
            zahPKV = AspeSpravce.Kalendar.OrezDatum(zahPKV);
            dokPKV = AspeSpravce.Kalendar.OrezDatum(dokPKV);
        }
        /// <summary>
        /// Dates a calculation item. With breakdown rows, it starts at the parent start plus odstup
        /// and lasts one calendar day per row. Without them, it inherits its predecessor's dates,
        /// but never starts before the parent start plus odstup.
        /// </summary>
        void VratDatumyPKV(DataRow drPKV, DateTime zahPR, DateTime dokPR, out DateTime zahPKV, out DateTime dokPKV)
        {
            zahPKV = zahPR;
            dokPKV = dokPR;
            // The filter is built by string concatenation of the integer kod, which is a valid
            // DataTable.Select expression for any int value.
            DataRow[] drRozpisy = dsHarm.Tables["r_polozky_kalk_rozpis"].Select("k_polozka_kalk = " + (int)drPKV["kod"]);
            // A DBNull odstup counts as 0 days.
            int odstup = drPKV["odstup"] == DBNull.Value ? 0 : (int)drPKV["odstup"];
            if (drRozpisy.Length == 0)
            {
                VratDatumyPredchudcePKV(drPKV, zahPR, dokPR, out zahPKV, out dokPKV);
                // Only the start is pushed forward here; the end keeps the predecessor's value. So
                // a late start can fall after the end.
                if (zahPR.AddDays(odstup) > zahPKV)
                    zahPKV = zahPR.AddDays(odstup);
            }
            else
            {
                // Example: zahPR of the 1st, odstup 2 and 3 breakdown rows give a start on the 3rd
                // and an end on the 3rd + 2 = the 5th, in calendar days before OrezDatum.
                zahPKV = AspeSpravce.Kalendar.OrezDatum(zahPR.AddDays(odstup));
                dokPKV = AspeSpravce.Kalendar.OrezDatum(zahPR.AddDays(odstup + drRozpisy.Length - 1));
            }
        }
        #endregion

        #region Milnik
        /// <summary>
        /// Finds the r_vazby links between a milestone (drM, whose r_strom code is rs_kod) and node
        /// drrs. It first looks for milestone-to-node links. If there are none, it looks for
        /// node-to-milestone links and sets k_milniku to true, so the flag means the node is the
        /// link's source. Null inputs give an empty array with false.
        /// </summary>
        DataRow[] VratVazbuSMilnikem(DataRow drrs, DataRow drM, out bool k_milniku)
        {
            DataRow[] vazby = new DataRow[0];
            k_milniku = false;
            if (drrs != null && drM != null)
            {
                string strWhere = string.Format("k_strom_od = {0} AND k_strom_do = {1}", drM["rs_kod"], drrs["kod"]);
                vazby = dsHarm.Tables["r_vazby"].Select(strWhere);
                if (vazby.Length == 0)
                {
                    // The {1} and {0} placeholders are swapped on purpose to reverse the
                    // direction. k_milniku becomes true even when this second search also finds
                    // nothing.
                    strWhere = string.Format("k_strom_od = {1} AND k_strom_do = {0}", drM["rs_kod"], drrs["kod"]);
                    vazby = dsHarm.Tables["r_vazby"].Select(strWhere);
                    k_milniku = true;
                }
            }
            return vazby;
        }
        /// <summary>
        /// Returns the first r_milniky row with the given kod, or null when the table is absent
        /// from dsHarm or nothing matches.
        /// </summary>
        DataRow VratRadekMilniku(int kod)
        {
            if (dsHarm.Tables.Contains("r_milniky"))
            {
                DataRow[] drms = dsHarm.Tables["r_milniky"].Select(" kod =" + kod);
                if (drms.Length > 0)
                {
                    return drms[0];
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the milestones whose rs_k_predch equals the node's kod, meaning those hanging
        /// under it in the tree. The result is empty when dsHarm has no r_milniky table.
        /// </summary>
        DataRow[] VratMilniky(DataRow drrs)
        {
            DataRow[] drms = new DataRow[0];
            if (dsHarm.Tables.Contains("r_milniky"))
            {
                int kod = (int)drrs["kod"];
                drms = dsHarm.Tables["r_milniky"].Select(" rs_k_predch = " + kod);
            }
            return drms;
        }
        /// <summary>
        /// Loads, from the database rather than dsHarm, this node's r_strom children of type
        /// MILNIK. Each row is joined to r_milniky through k_vety = kod to add the znacka and nazev
        /// columns, and the rows are sorted by znacka.
        /// </summary>
        public DataSet VratMilniky()
        {
            string strWhere = String.Format("k_predch = {0} AND k_typ_uzlu = {1}", _kod_r_strom, (int)TYP_UZLU.MILNIK);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratData("r_strom",
                        new AspeSdilene.Struct.POLE_TABULKY[]{
                        new AspeSdilene.Struct.POLE_TABULKY("r_strom.kod", ""),
                        new AspeSdilene.Struct.POLE_TABULKY("r_strom.k_predch", ""),
                        new AspeSdilene.Struct.POLE_TABULKY("r_strom.k_typ_uzlu", ""),
                        new AspeSdilene.Struct.POLE_TABULKY("r_strom.k_vety", ""),
                        new AspeSdilene.Struct.POLE_TABULKY("r_strom.razitko", ""),
                        new AspeSdilene.Struct.POLE_TABULKY("r_milniky.znacka", ""),
                        new AspeSdilene.Struct.POLE_TABULKY("r_milniky.nazev", "")
                        },
                new AspeSdilene.Struct.VAZBA_TABULEK[]{new AspeSdilene.Struct.VAZBA_TABULEK("r_strom.k_vety", "r_milniky.kod")},
             strWhere, "r_milniky.znacka", -1);
        }

        /// <summary>
        /// Returns the milestones under the predecessor of drrs, skipping a POLOZKA predecessor by
        /// one level as VratDatumyPredchudce does. The result is empty when k_predch is DBNull, not
        /// positive, or not found.
        /// </summary>
        DataRow[] VratMilnikyPredchudce(DataRow drrs)
        {
            DataRow[] drms = new DataRow[0];
            if (dsHarm.Tables.Contains("r_milniky") && drrs != null
                && drrs["k_predch"] != DBNull.Value && (int)drrs["k_predch"] > 0)
            {
                DataRow drm = dsHarm.Tables["r_strom"].Rows.Find((int)drrs["k_predch"]);
                if (drm != null)
                {
                    if ((int)drm["k_typ_uzlu"] == (int)DbEnums.TYP_UZLU_BASIC.POLOZKA)
                    {
                        drm = dsHarm.Tables["r_strom"].Rows.Find((int)drm["k_predch"]);
                    }
                    if (drm != null)
                    {
                        int kod = (int)drm["kod"];
                        drms = dsHarm.Tables["r_milniky"].Select(" rs_k_predch = " + kod);
                    }
                }
            }
            return drms;
        }
        #endregion

        /// <summary>
        /// Maps an r_strom row to its detail row: k_typ_uzlu chooses the table, and k_vety is the
        /// primary key searched in it. It returns null when the row lacks those columns, the type
        /// has no table, or the key is not found.
        /// </summary>
        DataRow VratRadek(DataRow drrs)
        {
            DataRow dr = null;
            if (drrs != null && drrs.Table.Columns.Contains("k_vety")
                && drrs.Table.Columns.Contains("k_typ_uzlu"))
            {
                string strTab = VratJmenoTabulkyPodleTypuUzlu((int)drrs["k_typ_uzlu"]);
                if (dsHarm.Tables.Contains(strTab))
                    dr = dsHarm.Tables[strTab].Rows.Find((int)drrs["k_vety"]);
            }
            return dr;
        }
        /// <summary>
        /// Same lookup as the DataRow overload, taking the key and the node type directly.
        /// </summary>
        DataRow VratRadek(int kod, int k_typ_uzlu)
        {
            DataRow dr = null;
            string strTab = VratJmenoTabulkyPodleTypuUzlu(k_typ_uzlu);
            if (dsHarm.Tables.Contains(strTab))
                dr = dsHarm.Tables[strTab].Rows.Find((int)kod);
            return dr;
        }

        /// <summary>
        /// Only POLOZKA, ETAP, ZAKAZKA and MILNIK have a table. Any other type gets an empty name,
        /// which the callers check with Tables.Contains before use.
        /// </summary>
        string VratJmenoTabulkyPodleTypuUzlu(int typ)
        {
            string strTab = "";
            switch (typ)
            {
                case (int)TYP_UZLU.POLOZKA:
                    {
                        return "r_polozky";
                    }
                case (int)TYP_UZLU.ETAP:
                    {
                        return "r_etapy_var";
                    }
                case (int)TYP_UZLU.ZAKAZKA:
                    {
                        return "r_zakazky_var";
                    }
                case (int)TYP_UZLU.MILNIK:
                    {
                        return "r_milniky";
                    }
            }
            return strTab;
        }

        #region Rozpocet
        /// <summary>
        /// Returns the rows of r_strom1 (not r_strom) whose k_predch is the node's kod, or an empty
        /// array for a null row.
        /// </summary>
        DataRow[] VratNaslednikyRozpoctu(DataRow drrs)
        {
            DataRow[] drS = new DataRow[0];
            if (drrs != null)
            {
                int kod = (int)drrs["kod"];
                drS = dsHarm.Tables["r_strom1"].Select(" k_predch = " + kod);
            }
            return drS;
        }
        #endregion
        /// <summary>
        /// Classifies a pair of day shifts by which of them is non-zero. For example, dA = 3 and dB
        /// = 0 give ZAH, dA = 0 and dB = -2 give DOK, both non-zero give ZAH_DOK, and both zero
        /// give NIC.
        /// </summary>
        ZMENY_DATUMU OJakouJdeZmenu(int dA, int dB)
        {
            if (dA != 0 && dB == 0)
                return ZMENY_DATUMU.ZAH;
            else if (dA == 0 && dB != 0)
                return ZMENY_DATUMU.DOK;
            else if (dA != 0 && dB != 0)
                return ZMENY_DATUMU.ZAH_DOK;
            return ZMENY_DATUMU.NIC;
        }


        /// <summary>
        /// Turns original and current start/end dates into day shifts dA (start) and dB (end),
        /// according to the change type in akce. Types that match no case leave both shifts at 0.
        /// pocetD, the number of working days in the original span, is used to keep the duration
        /// when one side is recomputed from the other.
        /// </summary>
        void PrepoctiDatumyNastavAkceAposuny(DateTime zah_puv, DateTime dok_puv, DateTime zah_akt, DateTime dok_akt,
        ref ZMENY_DATUMU akce, out int dA, out int dB)
        {
            int pocetD = AspeSpravce.Kalendar.PocetPracovnichDni(zah_puv, dok_puv);
            dA = 0;
            dB = 0;
            switch (akce)
            {
                case ZMENY_DATUMU.OBA_POS_ZAH:
                    dB = dA = VratRozdilVeDnech(zah_akt, zah_puv);
                    break;
                case ZMENY_DATUMU.ZAH:
                    dA = VratRozdilVeDnech(zah_akt, zah_puv);
                    break;
                case ZMENY_DATUMU.DOK:
                    dB = VratRozdilVeDnech(dok_akt, dok_puv);
                    break;
                // Both shifts are measured, and akce is narrowed from them. ZAH and DOK keep those
                // measured values. ZAH_DOK recurses once into the case below, which recomputes dB
                // from the duration. NIC matches no case on recursion and gives 0 and 0, so the
                // recursion is at most one level deep.
                case ZMENY_DATUMU.ZAH_I_DOK:
                    dB = VratRozdilVeDnech(dok_akt, dok_puv);
                    dA = VratRozdilVeDnech(zah_akt, zah_puv);
                    akce = OJakouJdeZmenu(dA, dB);
                    if (akce != ZMENY_DATUMU.ZAH && akce != ZMENY_DATUMU.DOK)
                        PrepoctiDatumyNastavAkceAposuny(zah_puv, dok_puv, zah_akt, dok_akt, ref akce, out dA, out dB);
                    break;
                case ZMENY_DATUMU.POS_DOK:
                case ZMENY_DATUMU.OBA_POS_DOK:
                    // Moving the end keeps the duration: the start is recomputed as pocetD working
                    // days back from the new end. The start shift is set only when that start
                    // differs from the original by at least one working day.
                    dB = VratRozdilVeDnech(dok_akt, dok_puv);
                    zah_akt = AspeSpravce.Kalendar.VratZahajeni(dok_akt, pocetD);
                    if (AspeSpravce.Kalendar.PocetPracovnichDniMeziZahajenimi(zah_puv, zah_akt) != 0)
                        dA = VratRozdilVeDnech(zah_akt, zah_puv);
                    break;
                case ZMENY_DATUMU.ZAH_DOK:
                case ZMENY_DATUMU.POS_ZAH:
                    // Moving the start keeps the duration: the end is recomputed pocetD working
                    // days from the new start. dB is then 0 if the end stays on the same working
                    // day, dA if shifting the old end by the same calendar days lands on the same
                    // working day, and the plain calendar difference otherwise.
                    dA = VratRozdilVeDnech(zah_akt, zah_puv);
                    dok_akt = AspeSpravce.Kalendar.VratDokonceni(zah_akt, pocetD);
                    if (AspeSpravce.Kalendar.PocetPracovnichDniMeziDokoncenimi(dok_puv, dok_akt) == 0)
                    {
                        dB = 0;
                    }
                    else if (AspeSpravce.Kalendar.PocetPracovnichDniMeziDokoncenimi(dok_puv.AddDays(dA), dok_akt) == 0)
                    {
                        dB = dA;
                    }
                    else
                        dB = VratRozdilVeDnech(dok_akt, dok_puv);
                    break;
            }
        }
        #region vazby

        /// <summary>
        /// Loads r_vazby links that involve this node, each identified by the pair of its own
        /// r_strom code and its predecessor's code. typ 0 matches the link's source side, 1 the
        /// target side, and any other value either side.
        /// </summary>
        public virtual DataSet VratSouvisejiciVazby(int typ)
        {
            string strWhere;
            if (typ == 0)//jako od
                strWhere = "(k_strom_od =" + (KodRStrom) + " AND k_strom_predch_od =" + (KodPredchudceRStrom) + ")";
            else if (typ == 1)//jako do
                strWhere = "(k_strom_do =" + (KodRStrom) + " AND k_strom_predch_do =" + (KodPredchudceRStrom) + ")";
            else
                strWhere = "(k_strom_od =" + (KodRStrom) + " AND k_strom_predch_od =" + (KodPredchudceRStrom) + ") OR " +
                            "(k_strom_do =" + (KodRStrom) + " AND k_strom_predch_do =" + (KodPredchudceRStrom) + ")";

            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_vazby", new string[] { "*" }, strWhere);

        }
        #endregion

        #region popisky
        public virtual DataSet VratDefaultniPopisku()
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_popisy");
        }
        /// <summary>
        /// Saves label rows for this node. Every row is stamped with this node's r_strom codes,
        /// then all rows are inserted or all are updated. An empty DataSet or table does nothing.
        /// </summary>
        public virtual void UlozPopisku(DataSet ds)
        {
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].TableName = "r_popisy";
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    dr["k_strom_predch"] = KodPredchudceRStrom;
                    dr["k_strom"] = KodRStrom;
                }
                // Only the first row's kod decides between insert and update. A DBNull, 0 or -1
                // there means the rows are new.
                if (ds.Tables[0].Rows[0]["kod"] == DBNull.Value || (int)ds.Tables[0].Rows[0]["kod"] == 0 || (int)ds.Tables[0].Rows[0]["kod"] == -1)
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, true);
                else
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, true);

            }
        }
        /// <summary>
        /// Moves an existing label, found by its kod, to this node and to the given date, then
        /// updates the stored record. The select expects exactly the label's row to come back at
        /// index 0.
        /// </summary>
        public virtual void PresunPopisku(int kod, DateTime datum)
        {
            string strSQL = "select * from r_popisy where kod =" + kod;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
            ds.Tables[0].TableName = "r_popisy";
            ds.Tables[0].Rows[0]["k_strom_predch"] = KodPredchudceRStrom;
            ds.Tables[0].Rows[0]["k_strom"] = KodRStrom;
            ds.Tables[0].Rows[0]["datum"] = datum;
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, true);
        }
        public virtual void SmazPopisku(int kod)
        {
            // Only kod and razitko are loaded because they are all the delete call is given to
            // work with.
            string strSQL = "select kod,razitko from r_popisy where kod =" + kod;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
            ds.Tables[0].TableName = "r_popisy";
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds, false);
        }
        #endregion
        #region milniky
        public virtual DataSet VratDefaultniMilnik()
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_milniky");
        }
        /// <summary>
        /// Saves a milestone. A new one (kod DBNull or below 1) is inserted together with a r_strom
        /// node of type MILNIK under this node, inside one transaction; an existing one is only
        /// updated.
        /// </summary>
        public virtual void UlozMilnik(DataSet ds)
        {
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].TableName = "r_milniky";
                // rs_kod and rs_k_predch are tree columns carried on milestone rows in dsHarm.
                // They are removed so only the r_milniky record itself is written.
                if (ds.Tables[0].Columns.Contains("rs_kod"))
                    ds.Tables[0].Columns.Remove("rs_kod");
                if (ds.Tables[0].Columns.Contains("rs_k_predch"))
                    ds.Tables[0].Columns.Remove("rs_k_predch");

                if (ds.Tables[0].Rows[0]["kod"] == DBNull.Value || (int)ds.Tables[0].Rows[0]["kod"] < 1)
                {
                    try
                    {
                        // The order matters: the milestone must be inserted first, because the new
                        // r_strom row's k_vety takes the milestone's generated id from idS[0][0].
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                        int[][] idS = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, false);
                        ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                        int kod_rstrom = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                        ds.Tables[0].Rows[0]["kod"] = kod_rstrom;
                        ds.Tables[0].Rows[0]["k_predch"] = KodRStrom;
                        ds.Tables[0].Rows[0]["k_typ_uzlu"] = (int)TYP_UZLU.MILNIK;
                        ds.Tables[0].Rows[0]["k_vety"] = idS[0][0];
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, false);
                        modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                    }
                    catch (Exception ex)
                    {
                        // Any failure rolls back both inserts and is rethrown as an AspeException
                        // with the full exception text.
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                        throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.JE, ex.ToString(),0);
                    }
                }
                else
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, true);
            }
        }
        #region zmena milniku
        /// <summary>
        /// Moves milestone drM from its previous date dMp towards the requested datum, adjusting
        /// datum against each linked successor row in drN. The successor's allowed shift comes back
        /// from KontrolaAZmena. Passes repeat while any successor changes datum, and the
        /// successors' dates are refreshed through ProcistiDatumyVsechNasledniku after each pass.
        /// </summary>
        void PresouvamMilnik(DataRow drrs, DataRow drM, DateTime dMp, DataRow[] drN, ref DateTime datum)
        {
            DateTime zah, dok;
            TYP_VAZBY typV;
            int odstup;
            DataRow[] drevvazby;
            int noveDatum, stareDatum, dni;
            bool cont = true;
            bool staraZahOdStred;
            while (cont)
            {
                cont = false;
                foreach (DataRow dr in drN)
                {
                    // ro is recomputed for every row because datum may have changed earlier in the
                    // same pass. Once it reaches zero, the break leaves only the foreach, and the
                    // while ends unless an earlier row set cont.
                    int ro = VratRozdilVeDnech(datum, dMp);
                    if (ro == 0)
                        break;
                    if (VratDatumy(dr, out zah, out dok))
                    {
                        // staraZahOdStred is the k_milniku flag, true when the row is the link's
                        // source and the milestone its target.
                        drevvazby = VratVazbuSMilnikem(dr, drM, out staraZahOdStred);
                        if (drevvazby.Length > 0)
                        {
                            odstup = (int)drevvazby[0]["odstup"];
                            typV = (TYP_VAZBY)drevvazby[0]["typ_vazby"];
                            if (staraZahOdStred && ro < 0)//nove datum je dal jak stare datum
                            {
                                // ZZ case example: a row starting on the 10th with odstup 2 allows
                                // the milestone from the 12th on. A datum of the 11th meets the
                                // condition, and the gap is passed to KontrolaAZmena as a shift of
                                // the row.
                                if (typV == TYP_VAZBY.ZZ && zah.AddDays(odstup) > datum)
                                {
                                    dni = VratRozdilVeDnech(datum, zah.AddDays(odstup));
                                    noveDatum = stareDatum = dni;
                                    dni = stareDatum;
                                    ZMENY_DATUMU typ = ZMENY_DATUMU.ZAH_DOK;
                                    KontrolaAZmena(dr, ref noveDatum, ref dni, zah, dok, typ);
                                    // When KontrolaAZmena changes the shift, the milestone date is
                                    // re-derived from the row's start plus odstup plus the
                                    // accepted shift, and another pass is requested.
                                    if (noveDatum != stareDatum)//pokud doslo k nejake zmene v posunu
                                    {
                                        cont = true;
                                        datum = zah.AddDays(odstup + noveDatum);
                                    }
                                }
                                else if (typV == TYP_VAZBY.KK && dok.AddDays(odstup + 1) > datum)
                                {
                                    dni = VratRozdilVeDnech(datum, dok.AddDays(odstup + 1));
                                    noveDatum = stareDatum = dni;
                                    dni = stareDatum;
                                    KontrolaAZmena(dr, ref dni, ref noveDatum, zah, dok, ZMENY_DATUMU.POS_DOK);
                                    if (noveDatum != stareDatum)//pokud doslo k nejake zmene v posunu
                                    {
                                        cont = true;
                                        datum = dok.AddDays(odstup + noveDatum + 1);
                                    }
                                }
                            }
                            else if (!staraZahOdStred && ro > 0)//nove datum je drive jak predchozi
                            {
                                // Here the milestone is the source. plus is 0 for ZZ and 1 for any
                                // other link type, so the row's start must lie at least odstup +
                                // plus days after datum.
                                int plus = typV == TYP_VAZBY.ZZ ? 0 : 1;
                                if (datum.AddDays(odstup + plus) > zah)
                                {
                                    dni = VratRozdilVeDnech(datum.AddDays(odstup + plus), zah);
                                    noveDatum = stareDatum = dni;
                                    dni = stareDatum;
                                    KontrolaAZmena(dr, ref noveDatum, ref dni, zah, dok, ZMENY_DATUMU.ZAH_DOK);
                                    // Only a smaller shift counts as a change in this direction;
                                    // an equal or larger one leaves datum as requested.
                                    if (noveDatum < stareDatum)//pokud doslo k nejake zmene v posunu ZAH
                                    {
                                        cont = true;
                                        datum = zah.AddDays(-odstup + noveDatum - plus);
                                    }
                                }
                            }
                        }
                    }
                }
                // Runs once per pass, including the pass that ends the loop, with the node row
                // drrs rather than the milestone.
                ProcistiDatumyVsechNasledniku(drrs);
            }
        }
        /// <summary>
        /// Same iteration as PresouvamMilnik, with each successor's shift checked through
        /// KontrolaAZmena2 instead of KontrolaAZmena.
        /// </summary>
        void PresouvamMilnik2(DataRow drrs, DataRow drM, DateTime dMp, DataRow[] drN, ref DateTime datum)
        {
            DateTime zah, dok;
            TYP_VAZBY typV;
            int odstup;
            DataRow[] drevvazby;
            int noveDatum, stareDatum, dni;
            bool cont = true;
            bool staraZahOdStred;
            while (cont)
            {
                cont = false;
                foreach (DataRow dr in drN)
                {
                    // As in PresouvamMilnik, a zero difference between datum and dMp ends the
                    // current pass at once.
                    int ro = VratRozdilVeDnech(datum, dMp);
                    if (ro == 0)
                        break;
                    if (VratDatumy(dr, out zah, out dok))
                    {
                        drevvazby = VratVazbuSMilnikem(dr, drM, out staraZahOdStred);
                        if (drevvazby.Length > 0)
                        {
                            odstup = (int)drevvazby[0]["odstup"];
                            typV = (TYP_VAZBY)drevvazby[0]["typ_vazby"];
                            if (staraZahOdStred && ro < 0)//nove datum je dal jak stare datum
                            {
                                if (typV == TYP_VAZBY.ZZ && zah.AddDays(odstup) > datum)
                                {
                                    dni = VratRozdilVeDnech(datum, zah.AddDays(odstup));
                                    noveDatum = stareDatum = dni;
                                    dni = stareDatum;
                                    ZMENY_DATUMU typ = ZMENY_DATUMU.ZAH_DOK;
                                    KontrolaAZmena2(dr, ref noveDatum, ref dni, zah, dok, typ);
                                    if (noveDatum != stareDatum)//pokud doslo k nejake zmene v posunu
                                    {
                                        cont = true;
                                        datum = zah.AddDays(odstup + noveDatum);
                                    }
                                }
                                else if (typV == TYP_VAZBY.KK && dok.AddDays(odstup + 1) > datum)
                                {
                                    dni = VratRozdilVeDnech(datum, dok.AddDays(odstup + 1));
                                    noveDatum = stareDatum = dni;
                                    dni = stareDatum;
                                    KontrolaAZmena2(dr, ref dni, ref noveDatum, zah, dok, ZMENY_DATUMU.POS_DOK);
                                    if (noveDatum != stareDatum)//pokud doslo k nejake zmene v posunu
                                    {
                                        cont = true;
                                        datum = dok.AddDays(odstup + noveDatum + 1);
                                    }
                                }
                            }
                            else if (!staraZahOdStred && ro > 0)//nove datum je drive jak predchozi
                            {
                                int plus = typV == TYP_VAZBY.ZZ ? 0 : 1;
                                if (datum.AddDays(odstup + plus) > zah)
                                {
                                    dni = VratRozdilVeDnech(datum.AddDays(odstup + plus), zah);
                                    noveDatum = stareDatum = dni;
                                    dni = stareDatum;
                                    KontrolaAZmena2(dr, ref noveDatum, ref dni, zah, dok, ZMENY_DATUMU.ZAH_DOK);
                                    if (noveDatum < stareDatum)//pokud doslo k nejake zmene v posunu ZAH
                                    {
                                        cont = true;
                                        datum = zah.AddDays(-odstup + noveDatum - plus);
                                    }
                                }
                            }
                        }
                    }
                }
                // Called after every pass, just like the final call in PresouvamMilnik.
                ProcistiDatumyVsechNasledniku(drrs);
            }
        }
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
