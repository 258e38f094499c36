/*
 * Holds the data behind the SR grid of a variant. It loads the SR item rows and the variant's
 * formula, coefficient and value tables, builds the calculation dataset whose POL table the owner
 * recalculates, and gives tree and price datasets to the control. InitData must run first, with
 * hlavni already assigned, because every later method reads _dsSR, _datasetVzorceAKoef or
 * _vypocetDataSetSR. User edits arrive through OsetritZmenuCeny and OsetritZmenuVzorce. These mark
 * the variant changed, let the owner recalculate and copy the POL results back into r_sr_hodnoty
 * through UpdateVysledekVypoctuDoTabulkyHodnot. SaveData then registers the formula, coefficient
 * and value tables with the shared saver, comparing each with the snapshot taken at load time.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AspeSdilene.Enums;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.SR;
using AspeClient.modulAspe.UzitecneTridy.KVSR;
using AspeServer.Interface;
using AspeShared;
using AspeClient.modulAspe.UzitecneTridy.DropDownFormInKV;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka.SR
{
    public class dataSR : ISR_Control_Data, IKVSR_Control_Data, AspeClient.SdileneCtrls.IDalsiFceFlexu
    {
        #region ProzatimVerejne

        /// <summary>
        /// Code of the SR list this instance was initialized for. InitData sets it and passes it on
        /// when the variant is asked for a ready calculation dataset.
        /// </summary>
        public int _iKod_do_C_SR_SEZNAM;
        /// <summary>
        /// Working copy of the variant's formulas (r_sr_vzorce), coefficients (r_sr_koef) and
        /// values (r_sr_hodnoty). Edits and recalculated prices are written here in place, and
        /// SaveData compares it with the snapshot below.
        /// </summary>
        private DataSet _datasetVzorceAKoef;
        /// <summary>
        /// Snapshot copied right after loading in InitData and not edited afterwards, so SaveData
        /// can compare the working copy against it.
        /// </summary>
        private DataSet _OLD_datasetVzorceAKoef;
        /// <summary>
        /// SR item rows from c_sr_pol ordered by setrid. Their order pairs them by index with the
        /// POL rows in UpdateVysledekVypoctuDoTabulkyHodnot.
        /// </summary>
        private DataSet _dsSR;
        /// <summary>
        /// Price type given to InitData. JePovolenaEditace allows price editing only when it is
        /// Modul.
        /// </summary>
        TypCeny_Varianta _typCeny;

        /// <summary>
        /// Owning object. InitData dereferences it immediately, so it must be assigned before
        /// InitData is called.
        /// </summary>
        public AspeClient.modulAspe.UdajeZakazka hlavni;

        /// <summary>
        /// Calculation dataset. Its POL table holds one row per item of _dsSR in the same order,
        /// plus copies of the formulas and coefficients.
        /// </summary>
        public VypocetniDataset_SR _vypocetDataSetSR;

        #endregion

        public dataSR()
        { }

        /// <summary>
        /// Loads the item rows and the formula tables, then either takes a ready calculation
        /// dataset from the variant or builds one. The snapshot must be taken here, before any edit
        /// reaches _datasetVzorceAKoef, or SaveData would see no differences.
        /// </summary>
        public void InitData(int iKod_do_C_SR_SEZNAM, int iKodVarianty, TypCeny_Varianta typCeny, bool boolJeToZakladani)
        {
            this._iKod_do_C_SR_SEZNAM = iKod_do_C_SR_SEZNAM;
            _typCeny = typCeny;
            string[] properties = new string[] { "kod", "k_predch", "k_typ_sr", "setrid", "vzorec", "typ_vypoctu" };
            string strWhere = string.Format("k_sr={0} ORDER by setrid", iKod_do_C_SR_SEZNAM);
            this._dsSR = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_sr_pol", properties, strWhere);
            this._datasetVzorceAKoef = GlobalObj.modulAspeI.VratVzorceAKoefSRProVariantu2(iKod_do_C_SR_SEZNAM, iKodVarianty,null,-1,-1,boolJeToZakladani);
            this._OLD_datasetVzorceAKoef = _datasetVzorceAKoef.Copy();
            // Fast path for a real GrantAFinan variant whose saved k_sr still equals the current
            // one: the variant builds the calculation dataset itself. Any exception is swallowed
            // and control falls through to the rebuild below, which then runs because GrantAFinan
            // is neither NakupOC nor NakupNC.
            if (!this.hlavni._boolJeFiktivniVar)
                if (this.hlavni._typCenyVar == TypCeny_Varianta.GrantAFinan)
                    if ((int)this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_sr"] == (int)this.hlavni._dsUdajeVar.Tables[0].Rows[0]["k_sr"])
                        try
                        {
                            ((IDatasety_KVSR)hlavni._var).SR_VytvorVypocetniDataset(out this._vypocetDataSetSR, this._iKod_do_C_SR_SEZNAM, iKodVarianty);
                            return;
                        }
                        catch { }
            // The dataset is kept from the previous call only when all of these hold: the variant
            // is not fictive, the price type is NakupOC or NakupNC, a dataset already exists and
            // the saved k_kv equals the current one. Otherwise it is rebuilt. Because of
            // short-circuit evaluation, the k_kv columns are read only when every earlier test is
            // false.
            if (this.hlavni._boolJeFiktivniVar ||
                ((hlavni._typCenyVar != TypCeny_Varianta.NakupOC && hlavni._typCenyVar != TypCeny_Varianta.NakupNC) || _vypocetDataSetSR == null ||
                ((int)hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_kv"] != (int)hlavni._dsUdajeVar.Tables[0].Rows[0]["k_kv"])))
            {
                // The previous dataset is disposed and replaced with a fresh one rather than
                // cleared.
                if (_vypocetDataSetSR != null)
                    _vypocetDataSetSR.Dispose();
                _vypocetDataSetSR = new VypocetniDataset_SR();

                #region OBOHACENI_DATASETU_NA_VYPOCTY
                DataRow drZmena = null;
                DataRow[] drs = null;
                string[] propertiesTypy;

                //POL------
                propertiesTypy = new string[] { "znacka" };
                DataRow drP1 = null;
                // One view is reused for all items; its filter is reset for each row to find that
                // item type's stored prices.
                DataView dv = new DataView(_datasetVzorceAKoef.Tables["r_sr_hodnoty"]);
                try
                {
                    // POL rows are created in _dsSR order, which the index pairing in
                    // UpdateVysledekVypoctuDoTabulkyHodnot depends on.
                    foreach (DataRow dr in _dsSR.Tables[0].Rows)
                    {
                        drZmena = _vypocetDataSetSR.POL.NewPOLRow();
                        drZmena["kod"] = (int)dr["kod"];
                        drZmena["k_predch"] = dr["k_predch"];
                        drZmena["typ_vypoctu"] = Convert.ToInt32(dr["typ_vypoctu"]);
                        // Only the first formula whose k_psr equals the item's kod is linked; any
                        // others are ignored.
                        drs = _datasetVzorceAKoef.Tables["r_sr_vzorce"].Select(string.Format("k_psr = {0}", (int)dr["kod"]));
                        if (drs != null && drs.Length > 0)
                            drZmena["k_vzorec"] = (int)drs[0]["kod"];

                        dv.RowFilter = string.Format("k_typ_sr = {0}", (int)dr["k_typ_sr"]);
                        // With no r_sr_hodnoty row for this item type, the six price columns keep
                        // their defaults. With several matches, only the first view row is used.
                        if (dv.Count > 0)
                        {
                            drZmena["oc"] = (decimal)dv[0]["oc"];
                            drZmena["nc"] = (decimal)dv[0]["nc"];
                            drZmena["oc_mena"] = (decimal)dv[0]["oc_mena"];

                            drZmena["zaklad1"] = (decimal)dv[0]["zaklad1"];
                            drZmena["zaklad2"] = (decimal)dv[0]["zaklad2"];
                            drZmena["zaklad3"] = (decimal)dv[0]["zaklad3"];
                        }

                        drZmena["k_typ_sr"] = (int)dr["k_typ_sr"];
                        // znacka is fetched from c_sr_typy with a separate call for every item
                        // row.
                        drP1 = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_sr_typy", (int)dr["k_typ_sr"], propertiesTypy).Tables[0].Rows[0];
                        drZmena["znacka"] = (string)drP1["znacka"];

                        _vypocetDataSetSR.Tables["POL"].Rows.Add(drZmena);
                    }
                    //r_sr_vzorce------

                    foreach (DataRow dr in _datasetVzorceAKoef.Tables["r_sr_vzorce"].Rows)
                    {
                        // Formula rows are copied with only kod and vzorec.
                        drZmena = _vypocetDataSetSR.r_sr_vzorce.Newr_sr_vzorceRow();
                        drZmena["kod"] = (int)dr["kod"];
                        drZmena["vzorec"] = (string)dr["vzorec"];

                        _vypocetDataSetSR.Tables["r_sr_vzorce"].Rows.Add(drZmena);
                    }

                    //r_sr_koef------
                    foreach (DataRow dr in _datasetVzorceAKoef.Tables["r_sr_koef"].Rows)
                    {
                        drZmena = _vypocetDataSetSR.r_sr_koef.Newr_sr_koefRow();
                        drZmena["k_vzorec"] = (int)dr["k_vzorec"];
                        // A koef that is not a decimal, such as DBNull, is stored as 0.
                        drZmena["koef"] = (object)dr["koef"] is decimal ? (decimal)dr["koef"] : 0;
                        drZmena["znacka"] = (string)dr["znacka"];

                        ((DataTable)_vypocetDataSetSR.r_sr_koef).Rows.Add(drZmena);
                    }
                }
                catch (ConstraintException)
                {
                    // A ConstraintException stops all three copy loops at the failing row. Rows
                    // added before it stay in the dataset, and the method returns normally after
                    // the message.
                    MessageBox.Show(StringResource.GetString("str_Stejna_Znacka"));
                }

                #endregion
            }
        }

        /// <summary>
        /// Copies the current POL values back into r_sr_hodnoty. It reads _dsSR and POL with the
        /// same index i, so POL must have exactly the rows and order that InitData built. An
        /// existing r_sr_hodnoty row of the item's k_typ_sr is overwritten with all six values. If
        /// there is none, a new row is added only when at least one value is non-zero.
        /// </summary>
        public void UpdateVysledekVypoctuDoTabulkyHodnot()
        {
            DataRow drZeZnacek = null, drZmena = null, drHod = null;
            DataView dv = new DataView(_datasetVzorceAKoef.Tables["r_sr_hodnoty"]);

            for (int i = _dsSR.Tables[0].Rows.Count - 1; i >= 0; i--)
            {
                drZeZnacek = _dsSR.Tables[0].Rows[i];
                dv.RowFilter = string.Format(string.Format("k_typ_sr = {0}", ((int)drZeZnacek["k_typ_sr"]).ToString()));
                drZmena = _vypocetDataSetSR.POL.Rows[i];
                // Example: for type 7 with no stored row, a POL row with nc 120 and the rest 0
                // adds a type 7 row with nc 120. A POL row of all zeros adds nothing.
                if (dv.Count > 0)
                {
                    dv[0]["nc"] = (decimal)drZmena["nc"];
                    dv[0]["oc"] = (decimal)drZmena["oc"];
                    dv[0]["oc_mena"] = (decimal)drZmena["oc_mena"];

                    dv[0]["zaklad1"] = (decimal)drZmena["zaklad1"];
                    dv[0]["zaklad2"] = (decimal)drZmena["zaklad2"];
                    dv[0]["zaklad3"] = (decimal)drZmena["zaklad3"];

                }
                else if ((decimal)drZmena["nc"] != 0 || (decimal)drZmena["oc"] != 0 || (decimal)drZmena["oc_mena"] != 0
                    || (decimal)drZmena["zaklad1"] != 0 || (decimal)drZmena["zaklad2"] != 0 || (decimal)drZmena["zaklad3"] != 0)
                {
                    drHod = _datasetVzorceAKoef.Tables["r_sr_hodnoty"].NewRow();
                    drHod["k_typ_sr"] = (int)drZeZnacek["k_typ_sr"];
                    drHod["nc"] = (decimal)drZmena["nc"];
                    drHod["oc"] = (decimal)drZmena["oc"];
                    drHod["oc_mena"] = (decimal)drZmena["oc_mena"];

                    drHod["zaklad1"] = (decimal)drZmena["zaklad1"];
                    drHod["zaklad2"] = (decimal)drZmena["zaklad2"];
                    drHod["zaklad3"] = (decimal)drZmena["zaklad3"];

                    _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Rows.Add(drHod);
                }
            }
        }

        /// <summary>
        /// Returns a new SR_Dataset whose CENY table has one row per POL row, keyed by kod, with
        /// its six values. The column names here differ from POL only in letter case, which DataRow
        /// name lookup resolves when no exact match exists.
        /// </summary>
        public SR_Dataset VratAktualniCeny()
        {
            SR_Dataset resTable = new SR_Dataset();

            DataRow newRow = null;
            foreach (DataRow dr in _vypocetDataSetSR.Tables["POL"].Rows)
            {
                newRow = resTable.CENY.NewRow();
                newRow["kod"] = (int)dr["kod"];
                newRow["OC_mena"] = (decimal)dr["OC_mena"];
                newRow["OC"] = (decimal)dr["OC"];
                newRow["NC"] = (decimal)dr["NC"];
                newRow["Zaklad1"] = (decimal)dr["Zaklad1"];
                newRow["Zaklad2"] = (decimal)dr["Zaklad2"];
                newRow["Zaklad3"] = (decimal)dr["Zaklad3"];
                resTable.CENY.Rows.Add(newRow);
            }

            return resTable;
        }

        /// <summary>
        /// Handles a price edited in the grid. Columns without a mapping, such as Vzorec, return at
        /// once, so the variant is not marked changed.
        /// </summary>
        public void OsetritZmenuCeny(int iKodRadku, decimal decNoveCena, SloupceSR_Ext sloupecStromu)
        {
            enumTypZmeneneHodnotySR enTyp;
            switch (sloupecStromu)
            {
                case SloupceSR_Ext.OC_mena:
                    enTyp = enumTypZmeneneHodnotySR.OCjMENA;
                    break;

                case SloupceSR_Ext.OC:
                    enTyp = enumTypZmeneneHodnotySR.OC;

                    break;

                case SloupceSR_Ext.NC:
                    enTyp = enumTypZmeneneHodnotySR.NC;
                    break;

                case SloupceSR_Ext.Marze:
                    enTyp = enumTypZmeneneHodnotySR.OC_marz;

                    break;

                case SloupceSR_Ext.Zaklad1:
                    enTyp = enumTypZmeneneHodnotySR.Zaklad1;
                    break;
                case SloupceSR_Ext.Zaklad2:
                    enTyp = enumTypZmeneneHodnotySR.Zaklad2;
                    break;
                case SloupceSR_Ext.Zaklad3:
                    enTyp = enumTypZmeneneHodnotySR.Zaklad3;
                    break;

                default:
                    return;
            }

            // The change is flagged first and the owner recalculates with the new value. Only then
            // are the POL values copied into r_sr_hodnoty, so whatever the recalculation left in
            // POL is what gets stored.
            this.hlavni.AktivujJeZmenaVar(true);
            this.hlavni.ZmenaVybraneCenySR(decNoveCena, iKodRadku, enTyp);
            UpdateVysledekVypoctuDoTabulkyHodnot();
        }

        /// <summary>
        /// Builds the tree dataset for the control: one PolozkyStromu row per SR item in _dsSR
        /// order, followed by all formulas and all coefficients.
        /// </summary>
        public KVSR_Dataset VratDataStromu()
        {
            KVSR_Dataset resTable = new KVSR_Dataset();
            string[] properties = new string[] { "znacka", "nazev", "k_ikona" };

            DataRow drNactene = null;
            DataRow[] drs = null;

            foreach (DataRow dr in _dsSR.Tables[0].Rows)
            {
                // Name, znacka and icon come from c_sr_typy, with one call per item.
                drNactene = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_sr_typy", (int)dr["k_typ_sr"], properties).Tables[0].Rows[0];

                DataRow newDR = null;
                newDR = resTable.PolozkyStromu.NewRow();
                newDR["kod"] = (int)dr["kod"];
                newDR["k_predch"] = dr["k_predch"];
                newDR["znacka"] = (string)drNactene["znacka"];
                newDR["popis"] = GlobalObj.VratJakoTextIDBnull(drNactene["nazev"]);
                // infocislo carries typ_vypoctu as an integer, so the tree can tell item kinds
                // apart.
                newDR["infocislo"] = Convert.ToInt32(dr["typ_vypoctu"]);
                // An item type without an icon falls back to icon 1.
                if (drNactene["k_ikona"] == DBNull.Value)
                    newDR["k_ikona"] = 1;
                else
                    newDR["k_ikona"] = (int)drNactene["k_ikona"];

                resTable.PolozkyStromu.Rows.Add(newDR);

                //dohledání navazneho vzorce v POL
                drs = _datasetVzorceAKoef.Tables["r_sr_vzorce"].Select(string.Format("k_psr = {0}", (int)dr["kod"]));
                // k_vzorec is set on the row after it has been added. As in InitData, only the
                // first formula with a matching k_psr is linked.
                if (drs != null && drs.Length > 0)
                    newDR["k_vzorec"] = (int)drs[0]["kod"];
            }

            foreach (DataRow dr in _datasetVzorceAKoef.Tables["r_sr_vzorce"].Rows)
            {
                // ToString turns a DBNull formula text into an empty string.
                resTable.Vzorce.AddVzorceRow((int)dr["kod"], dr["vzorec"].ToString());
            }

            foreach (DataRow dr in _datasetVzorceAKoef.Tables["r_sr_koef"].Rows)
            {
                DataRow newCoefRow = null;
                newCoefRow = resTable.Koeficienty.NewRow();
                newCoefRow["k_vzorec"] = (int)dr["k_vzorec"];
                // Non-decimal koef values become 0, the same as in InitData.
                newCoefRow["koef"] = (object)dr["koef"] is decimal ? (decimal)dr["koef"] : 0;
                newCoefRow["znacka"] = (string)dr["znacka"];

                resTable.Koeficienty.Rows.Add(newCoefRow);
            }

            return resTable;
        }

        /// <summary>
        /// Runs the formula check on a copy of the calculation dataset held by the owner's SR
        /// control, so the check cannot alter the live data. It then restyles the test button
        /// according to the result.
        /// </summary>
        public void OsetriTlacitkoTest()
        {
            ResultDatasetKontroly rds;
            DataSet tempDataSetSchet = ((DataSet)hlavni.udajeZakazka_SouhrnnyRozpocet21.AllDataSR._vypocetDataSetSR).Copy();
            rds = this.hlavni.vypocetKVSR.ProvedKontroluVzorce(tempDataSetSchet, this.hlavni._zpusobVypoctuSR);

            // The verdict is read from kontrola_uspesna in the last dtStatus row.
            if ((bool)rds.Tables["dtStatus"].Rows[((DataTable)rds.Tables["dtStatus"]).Rows.Count - 1]["kontrola_uspesna"])
            {
                // On success the button gets the system look, a font with bold cleared and the
                // normal caption.
                this.hlavni.udajeZakazka_SouhrnnyRozpocet21.buttonTestVzorce.FlatStyle = FlatStyle.System;
                this.hlavni.udajeZakazka_SouhrnnyRozpocet21.buttonTestVzorce.ForeColor = SystemColors.ControlText;
                this.hlavni.udajeZakazka_SouhrnnyRozpocet21.buttonTestVzorce.BackColor = SystemColors.Control;
                Font font = this.hlavni.udajeZakazka_SouhrnnyRozpocet21.buttonTestVzorce.Font;
                this.hlavni.udajeZakazka_SouhrnnyRozpocet21.buttonTestVzorce.Font = new Font(font, font.Style & ~FontStyle.Bold);
                this.hlavni.udajeZakazka_SouhrnnyRozpocet21.buttonTestVzorce.Text = StringResource.GetString("strFormulaTest");
            }
            else
            {
                // On failure the button shows yellow bold text on red with the error caption. The
                // font is rebuilt from the current one with only the bold flag added.
                this.hlavni.udajeZakazka_SouhrnnyRozpocet21.buttonTestVzorce.FlatStyle = FlatStyle.Standard;
                this.hlavni.udajeZakazka_SouhrnnyRozpocet21.buttonTestVzorce.ForeColor = Color.Yellow;
                this.hlavni.udajeZakazka_SouhrnnyRozpocet21.buttonTestVzorce.BackColor = Color.Red;
                Font font = this.hlavni.udajeZakazka_SouhrnnyRozpocet21.buttonTestVzorce.Font;
                this.hlavni.udajeZakazka_SouhrnnyRozpocet21.buttonTestVzorce.Font = new Font(font, font.Style | FontStyle.Bold);
                this.hlavni.udajeZakazka_SouhrnnyRozpocet21.buttonTestVzorce.Text = StringResource.GetString("strERROR_TestFormula");
            }
        }

        /// <summary>
        /// Applies an edited formula and its coefficient table. An unknown formula kod returns
        /// silently. Changes are accepted immediately, because SaveData finds them by comparing
        /// with _OLD_datasetVzorceAKoef, not by row state.
        /// </summary>
        public void OsetritZmenuVzorce(int iKodVzorce, string novyVzorec, System.Collections.Hashtable tableKoef)
        {
            DataRow[] drs = _datasetVzorceAKoef.Tables["r_sr_vzorce"].Select(string.Format("kod = {0}", iKodVzorce.ToString()));
            if (drs == null || drs.Length == 0) return;
            drs[0]["vzorec"] = novyVzorec.Trim();
            _datasetVzorceAKoef.Tables["r_sr_vzorce"].AcceptChanges();

            #region Změnu koeficientů

            // Syncs this formula's coefficients with tableKoef by znacka, using case-sensitive
            // string equality. Rows with a matching key take the new value, other rows are
            // deleted, and keys with no row are added. Example: rows A and B with tableKoef {A: 2,
            // C: 5} end as A = 2 and C = 5, with B removed.
            drs = _datasetVzorceAKoef.Tables["r_sr_koef"].Select(string.Format("k_vzorec = {0}", iKodVzorce.ToString()));
            if (drs == null) return;

            DataRow dr;
            bool boolNalezenaDvojice;

            for (int i = 0; i < drs.Length; i++)
            {
                dr = drs[i];
                boolNalezenaDvojice = false;
                IDictionaryEnumerator myEnumerator = tableKoef.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    if ((string)dr["znacka"] == (string)myEnumerator.Key)
                    {
                        // Values in tableKoef must be boxed decimals, or this cast throws.
                        dr["koef"] = (decimal)myEnumerator.Value;
                        boolNalezenaDvojice = true;
                        break;
                    }
                }

                if (!boolNalezenaDvojice)
                {
                    //smazat řádek
                    dr.Delete();
                }
            }
            _datasetVzorceAKoef.Tables["r_sr_koef"].AcceptChanges();

            // Reselected after AcceptChanges so that deleted rows are gone and only the surviving
            // marks are checked for missing keys.
            drs = _datasetVzorceAKoef.Tables["r_sr_koef"].Select(string.Format("k_vzorec = {0}", iKodVzorce.ToString()));

            IDictionaryEnumerator myEnumerator2 = tableKoef.GetEnumerator();
            while (myEnumerator2.MoveNext())
            {
                boolNalezenaDvojice = false;

                for (int i = 0; i < drs.Length; i++)
                {
                    dr = drs[i];
                    if ((string)dr["znacka"] == (string)myEnumerator2.Key)
                    {
                        boolNalezenaDvojice = true;
                        break;
                    }
                }

                if (!boolNalezenaDvojice)
                {
                    //pridat radek
                    dr = _datasetVzorceAKoef.Tables["r_sr_koef"].NewRow();
                    dr["k_vzorec"] = iKodVzorce;
                    dr["znacka"] = (string)myEnumerator2.Key;
                    dr["koef"] = (decimal)myEnumerator2.Value;
                    _datasetVzorceAKoef.Tables["r_sr_koef"].Rows.Add(dr);
                }
            }
            _datasetVzorceAKoef.Tables["r_sr_koef"].AcceptChanges();

            #endregion

            // Precondition: the formula kod must also exist in the calculation dataset's
            // r_sr_vzorce, since drs[0] is used without a check.
            drs = _vypocetDataSetSR.r_sr_vzorce.Select(string.Format("kod = {0}", iKodVzorce.ToString()));
            drs[0]["vzorec"] = novyVzorec;
            _vypocetDataSetSR.r_sr_vzorce.AcceptChanges();

            #region Smazání všech koeficientů ve VypocetniDataset

            // Coefficients in the calculation dataset are replaced as a whole. All rows of this
            // formula are deleted and then copied again from the working copy, so both hold the
            // same set.
            drs = _vypocetDataSetSR.r_sr_koef.Select(string.Format("k_vzorec = {0}", iKodVzorce.ToString()));
            if (drs != null && drs.Length > 0)
                for (int i = 0; i < drs.Length; i++)
                    drs[i].Delete();
            _vypocetDataSetSR.r_sr_koef.AcceptChanges();

            #endregion

            #region Převedení všech koeficientů ve datasetu na vzorce do VypocetniDataset

            drs = _datasetVzorceAKoef.Tables["r_sr_koef"].Select(string.Format("k_vzorec = {0}", iKodVzorce.ToString()));
            DataRow drZmena;
            for (int i = 0; i < drs.Length; i++)
            {
                drZmena = _vypocetDataSetSR.r_sr_koef.Newr_sr_koefRow();
                drZmena["k_vzorec"] = (int)drs[i]["k_vzorec"];
                drZmena["koef"] = (decimal)drs[i]["koef"];
                drZmena["znacka"] = (string)drs[i]["znacka"];

                ((DataTable)_vypocetDataSetSR.r_sr_koef).Rows.Add(drZmena);
            }
            _vypocetDataSetSR.r_sr_koef.AcceptChanges();

            #endregion

            // The variant is flagged changed, the owner recalculates prices, the results go to
            // r_sr_hodnoty and the test button is refreshed, in that order.
            this.hlavni.AktivujJeZmenaVar(true);

            hlavni.NastavCeny();
            UpdateVysledekVypoctuDoTabulkyHodnot();
            OsetriTlacitkoTest();
        }

        /// <summary>
        /// Decides whether a grid cell may be edited, using the item's typ_vypoctu, the price type
        /// and the column index cast to SloupceSR_Ext. An unknown row kod gives false. Obdelnik is
        /// editable only without a parent, only for Modul, and only in OC_mena, OC and Zaklad1 to
        /// Zaklad3, not NC. Strom allows only the Vzorec column, whatever the price type.
        /// </summary>
        public bool JePovolenaEditace(int iKodRadku, int iIndexSloupce)
        {
            SloupceSR_Ext indexSloupce = (SloupceSR_Ext)iIndexSloupce;

            DataRow[] drs = _dsSR.Tables[0].Select(string.Format("kod = {0}", iKodRadku.ToString()));
            if (drs == null || drs.Length == 0)
                return false;

            TypVypoctuSR typeV = (TypVypoctuSR)Convert.ToInt32(drs[0]["typ_vypoctu"]);

            #region Umožnění editace

            // Polozka allows any of the six price columns, but only for Modul.
            if (typeV == TypVypoctuSR.Polozka)
            {
                //editace možná jen u Modulu
                if (_typCeny == TypCeny_Varianta.Modul)
                    if (indexSloupce == SloupceSR_Ext.OC_mena || indexSloupce == SloupceSR_Ext.OC || indexSloupce == SloupceSR_Ext.NC
                        || indexSloupce == SloupceSR_Ext.Zaklad1 || indexSloupce == SloupceSR_Ext.Zaklad2 || indexSloupce == SloupceSR_Ext.Zaklad3)
                        return true;
            }
            else if (typeV == TypVypoctuSR.Vzorec)
            {
                //editace u vzorce je možná jen u modulu v případě , že je jako další položka pouze vzorec
                if (_typCeny == TypCeny_Varianta.Modul)
                    if (indexSloupce == SloupceSR_Ext.OC_mena || indexSloupce == SloupceSR_Ext.OC || indexSloupce == SloupceSR_Ext.NC
                        || indexSloupce == SloupceSR_Ext.Zaklad1 || indexSloupce == SloupceSR_Ext.Zaklad2 || indexSloupce == SloupceSR_Ext.Zaklad3)
                    {
                        // Looks for siblings under the same parent; for a top-level item k_predch
                        // is null, so the siblings are the other items with no parent.
                        DataRow[] drsSourozenci = _dsSR.Tables[0].Select(drs[0]["k_predch"] == DBNull.Value ? "k_predch IS NULL" : string.Format("k_predch = {0}", drs[0]["k_predch"].ToString()));
                        if (drsSourozenci == null || drsSourozenci.Length == 0)
                            return false;
                        // Returns at the first Vzorec-type sibling that Select yields: editable if
                        // that sibling is another row, not editable if it is this one. The row
                        // itself is among its siblings, so the loop always returns here. Example:
                        // formula siblings X then Y give X false and Y true.
                        for (int i = 0; i < drsSourozenci.Length; i++)
                            if (typeV.Equals((TypVypoctuSR)Convert.ToInt32(drsSourozenci[i]["typ_vypoctu"])))
                            {
                                if (drs[0] != drsSourozenci[i])
                                    return true;
                                else
                                    return false;
                            }
                    }
            }
            else if (typeV == TypVypoctuSR.Obdelnik)
            {
                //editace u obdelniku je možná jen u modulu v případě, že obdelnik nemá otce
                if (drs[0]["k_predch"] == DBNull.Value)
                    if (_typCeny == TypCeny_Varianta.Modul)
                        if (indexSloupce == SloupceSR_Ext.OC_mena || indexSloupce == SloupceSR_Ext.OC ||
                            indexSloupce == SloupceSR_Ext.Zaklad1 || indexSloupce == SloupceSR_Ext.Zaklad2 || indexSloupce == SloupceSR_Ext.Zaklad3)
                            return true;
            }
            else if (typeV == TypVypoctuSR.Strom)
            {
                //editace u stromu je možná jen jedné úrovni jen při onkliku na znáčku vzorce
                if (indexSloupce == SloupceSR_Ext.Vzorec)
                    return true;
            }

            #endregion

            // Any other type, column or price type falls through to false.
            return false;
        }

        /// <summary>
        /// The parameterless overload returns no dataset; saving goes through the overload that
        /// takes the shared saver.
        /// </summary>
        public System.Data.DataSet SaveData()
        {
            return null;
        }

        /// <summary>
        /// Registers this SR's tables with the shared saver. On any exception the finally block
        /// calls RemoveAllData on the saver, and the exception then propagates because there is no
        /// catch.
        /// </summary>
        public void SaveData(AspeShared.CSaveMultiPriprava MultiSejvik, bool NepridavatHodnoty)
        {


            bool OK = false;
            try
            {
                CPrvekSaveMultiPriprava sejvik = null;

                #region r_sr_vzorce + r_sr_koef
                // Formulas and coefficients are registered only when the snapshot had formula
                // rows; otherwise neither table is saved.
                if (_OLD_datasetVzorceAKoef != null && _OLD_datasetVzorceAKoef.Tables["r_sr_vzorce"] != null
                    && _OLD_datasetVzorceAKoef.Tables["r_sr_vzorce"].Rows.Count > 0)
                {
                    sejvik = MultiSejvik.NovyPrvek("r_sr_vzorce");
                    // The snapshot table and the working table are passed together, and the
                    // r_sr_koef item is then linked through k_vzorec.
                    sejvik.PridatTabulkuPorovnanim(_OLD_datasetVzorceAKoef.Tables["r_sr_vzorce"], _datasetVzorceAKoef.Tables["r_sr_vzorce"]);

                    sejvik.PridejVazbuNaJinyPrvek("r_sr_koef", "k_vzorec");




                    // Before r_sr_koef is compared, coefficients whose znacka is DBNull, empty or
                    // only whitespace are deleted from the working copy itself, so they also
                    // disappear from memory.
                    sejvik = MultiSejvik.NovyPrvek("r_sr_koef");

                    //radky s prazdnou znackou musim pred updatem odstranit

                    for (int i = 0; i < _datasetVzorceAKoef.Tables["r_sr_koef"].Rows.Count; i++)
                    {
                        DataRow drObecny = null;
                        drObecny = _datasetVzorceAKoef.Tables["r_sr_koef"].Rows[i];
                        string strZnacka;
                        if (drObecny["znacka"] == System.DBNull.Value)
                            strZnacka = "";
                        else
                            strZnacka = ((string)drObecny["znacka"]).Trim();

                        if (strZnacka == "")
                        {
                            drObecny.Delete();
                        }
                    }
                    _datasetVzorceAKoef.Tables["r_sr_koef"].AcceptChanges();

                    sejvik.PridatTabulkuPorovnanim(_OLD_datasetVzorceAKoef.Tables["r_sr_koef"], _datasetVzorceAKoef.Tables["r_sr_koef"]);

                }
                #endregion

                #region [ r_sr_hodnoty]



                // Values are skipped when NepridavatHodnoty is true. Rows with oc and nc both zero
                // are removed first, whatever their zaklad columns hold; for example, oc 0, nc 0
                // and zaklad1 50 is dropped.
                if (_OLD_datasetVzorceAKoef != null && !NepridavatHodnoty)
                {
                    DataRow drOBHodnoty = null;

                    for (int i = 0; i < _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Rows.Count; i++)
                    {
                        drOBHodnoty = _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Rows[i];
                        if ((decimal)drOBHodnoty["oc"] == 0 && (decimal)drOBHodnoty["nc"] == 0)
                            _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Rows[i].Delete();

                    }

                    _datasetVzorceAKoef.Tables["r_sr_hodnoty"].AcceptChanges();


                    sejvik = MultiSejvik.NovyPrvek("r_sr_hodnoty");
                    //pri ukladani r_sr_hodnoty vazobne zachovavam znacky - je to hloupost, ale je to tak
                    sejvik.PridatTabulkuPorovnanimSeZachovanimPuvodnihoKodu(_OLD_datasetVzorceAKoef.Tables["r_sr_hodnoty"], _datasetVzorceAKoef.Tables["r_sr_hodnoty"], "k_typ_sr");
                }
                #endregion

                // Set only after every registration has succeeded; the finally block relies on it
                // to decide whether to clear the saver.
                OK = true;
            }
            finally
            {
                if (!OK)
                    MultiSejvik.RemoveAllData();
            }
        }

        /// <summary>
        /// SR cells get no drop-down form; the call does nothing.
        /// </summary>
        public void InicializujDropDownForm(int iKodRadku, int iIndexSloupce, DropDownFormInKV dropik, int iKodVzorce)
        { }

        #region IDalsiFceFlexu
        // Mřížka SR nemá nad rámec dat žádné zvýrazněné buňky (rozdíl cen OC/NC hlídá jen mřížka KV):
        // žádná buňka se nezvýrazní, kurzor zůstává výchozí a klik nic dalšího nespouští.

        public bool ZvyraznitCell(int row, int col)
        {
            return false;
        }

        public Cursor VybratCursorNadCellem(int row, int col, out string TextBalon)
        {
            TextBalon = "";
            return null;
        }

        public void ProvedAkciProStiskMouse(int row, int col)
        {
        }

        #endregion
    }

}
