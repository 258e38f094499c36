/*
 * Keeps the amendment quantities of one item in two C1TrueDBGrid grids. The header grid is backed
 * by dataHead: row 0 holds the billable and executable totals in columns 2 and 3, and row 1 holds
 * the original quantity in the same columns. The data grid is backed by data, whose rows carry
 * "kod_dodatku", "mnozstvi", "mnozstvi_prov", "vymera", "uzavren", "muzunulovat" and
 * "zapocitatelne". The host passes flags and agents in through setters; setting _KodPolozky calls
 * Prepni with column-edit notifications suppressed. Change events go out through Generate methods
 * gated by suppress flags, edit flags are read and cleared by _DataZmenena, and column widths are
 * loaded from and saved to configuration under isoFile.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Threading;
using System.Data;
using System.Linq;

using AspeClient;
using AspeClient.Tools;

using AspeServer;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeShared.Dodatky;

using C1.Win.C1TrueDBGrid;
using C1.Win.C1Input;


#endregion

namespace AspeClient.SdileneCtrls.MR
{
    /// <summary>
    /// Ovladaci prvek pro vkladani odkazu na dodatky v Vykazu vymer
    /// </summary>    
	public partial class VykazVymerDodatky : AspeClient.Tools.AspeBaseControl
	{
        #region Events and Delegates

        /// <summary>
        /// event pro potlacen zaokrouhleni v comboboxu mnozstvi (fa nebo pr) pro dany
        /// dodatek, napr. kdyz se prepina na PRV a v datasetu je 0 a za 0 se zmeni combobox
        /// na % <=> fix, kvuli tomu by se hodnota zaokrouhlila na pocet desetin mist 
        /// v pp zatim jsou zakazany combobox pro jakekoli zmeny vykazu vymer dodatku
        /// </summary>   
        public event comboMnozstviChanged ComboMnozstviChanged;

        /// <summary>
        /// public bool property pro zpristupneni bool promenne RozlisovatZapocitatelne
        /// </summary>
        public bool _RozlisovatZapocitatelne
        {
            // Setter only; the flag changes which column layout CelkovaSirka sums and whether
            // _DataZmenena looks at dataZmenenaZapocitatelne.
            set { RozlisovatZapocitatelne = value; }
        }

        /// <summary>
        /// public bool property pro zpristupneni bool promenne Reklamace
        /// </summary>
        public bool _Reklamace
        {
            // Turning complaints on resets novyKodSkupinyZBV to -1, just as _SkupinyZBV does when
            // groups are turned on; turning it off leaves the code untouched.
            set {
                Reklamace = value;
                if (Reklamace)
                {
                    novyKodSkupinyZBV = -1;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// potvrzeni zmen v dataset nahrazuje accept changes, ktery byl volan z ASPESpravceV2
        /// pri kazdem ukladani
        /// </summary>   
        public void PotvrdZmeny()
        {
            // Commits every pending row change in data, so HasDSChanges in _DataZmenena sees no
            // change until the next edit.
            data.AcceptChanges();
        }

        /// <summary>
        /// Property pro nepovolit precerpani fakturovatelne
        /// </summary>   
        public bool _PovolitPrecerpaniFakt
        {
            set { PovolitPrecerpaniFakt = value; }
        }

        /// <summary>
        /// Property pro nepovolit precerpani proveditelne
        /// </summary>   
        public bool _PovolitPrecerpaniProv
        {
            set { PovolitPrecerpaniProv = value; }
        }

        /// <summary>
        /// property pro zpristupneni private promenne NeMuzuVynulovat
        /// </summary>
        public bool _NeMuzuVynulovat
        {
            // Setter only; writes the flag the control keeps about zeroing the current item.
            set { NeMuzuVynulovat = value; }
        }

        /// <summary>
        /// Property pro zpristupneni Zapocitatelne
        /// </summary>   
        public bool _Zapocitatelna_Polozka
        {
            get { return Zapocitatelna_Polozka; }
            set { Zapocitatelna_Polozka = value; }
        }

        /// <summary>
        /// Property pro zpristupneni Reklamace
        /// </summary>   
        public bool _Reklamace_Polozka
        {
            get { return Reklamace_Polozka; }
            set { Reklamace_Polozka = value; }
        }

        #endregion

        #region Inherited

        /// <summary>
        /// Klicove cislo polozky
        /// </summary>
        [AspeSdilene.Modify("XX", "8.3.2005", AspeSdilene.TypUpravy.Smazano, Popis = "if(this.kodPolozky != value) tato podminka odstranena")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _KodPolozky
        {
            // The new code is stored before Prepni runs. suppressDataAfterColEdit is set for the
            // switch so that _ZapocitatelnePuvPolChanged and _ReklamacePuvPolChanged are not
            // raised, and it is then restored to its earlier value rather than to false, so a
            // caller that already suppressed stays suppressed.
            get { return this.kodPolozky; }
            set
            {
                bool oldSS = this.suppressDataAfterColEdit;
                this.kodPolozky = value;
                this.suppressDataAfterColEdit = true;
                // Clears the original-quantity marker, so the next item starts without a
                // remembered original quantity.
                this.puvodniMnozstviPrirazeno = false;
                this.Prepni();
                this.suppressDataAfterColEdit = oldSS;
                // cursorPositionSetNotYet starts true; while it stays true, every item switch also
                // runs c1TrueDBGridHead_Enter with null arguments under the same suppression.
                if (cursorPositionSetNotYet)
                {
                    this.suppressDataAfterColEdit = true;
                    this.c1TrueDBGridHead_Enter(null, null);
                    this.suppressDataAfterColEdit = oldSS;
                }
            }
        }

        /// <summary>
        /// Predchozi polozka v racionalizacnim stromu
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _KodPolozkyPredchRStrom
        {
            set { this.kodPolozkyPredchRStrom = value; }
        }

        /// <summary>
        /// Predchozi polozka v racionalizacnim stromu
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _KodPolozkyRStrom
        {
            set { this.kodPolozkyRStrom = value; }
        }

        /// <summary>
        /// Pocet desetinnych mist cisel
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _PocetDesetinnychMist
        {
            get { return this.pocetDesetinnychMist; }
            set { this.pocetDesetinnychMist = value; }
        }

        /// <summary>
        /// property vrati pozici, v ktere se prave nachazi polozka v datasete dane pozice dodatku
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _PozicePolozky
        {
            get
            {
                if (this._FocusOnHead)
                {
                    // The first two display columns (type and name) are skipped, so column 2
                    // (billable quantity) gives position 0 and column 3 (executable quantity)
                    // gives 1, for whichever grid has focus.
                    return this.c1TrueDBGridHead.Col - 2;
                }
                else return this.c1TrueDBGridData.Col - 2;
            }
        }

        /// <summary>
        /// Kod objektu prace
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _KodObjektu
        {
            set { this.kodObjektu = value; }
        }

        /// <summary>
        /// Rozpocetovy agent
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AspeServer.Interface.ImodulRozpocet _IModulRozpocet
        {
            set { this.iModulRozpocet = value; }
        }

        /// <summary>
        /// Variant agent
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AspeServer.Interface.IVarianta _IVar
        {
            set { this.iVar = value; }
        }

        /// <summary>
        /// Vymera
        /// spravne by se mela mel volat pred _Vymera_pol 
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _Vymera
        {
            get
            {
                // Reads "vymera" of the current data-grid row. A null data, a row index past the
                // last row, or an empty value (DBNull turns into an empty string) all give
                // Znacky.XMLEmpty.
                string pom = (this.data == null ? null : (this.data.Tables[0].Rows.Count > this.c1TrueDBGridData.Row ?
                    this.data.Tables[0].Rows[this.c1TrueDBGridData.Row]["vymera"].ToString() : null));
                return (pom != null && pom != "") ? pom : Znacky.XMLEmpty;
            }
            set
            {
                // Empty text, or text that Znacky.VymeraPrazdna accepts, is stored as null. The
                // write is skipped when the row index is past the table and while ZmenaPOl is
                // true, which is the case while _PozicePolozkyChanged handlers run.
                string pom = (value == null || value == "" || Znacky.VymeraPrazdna(value)) ? null : value;
                if(this.data.Tables[0].Rows.Count > this.c1TrueDBGridData.Row && !this.ZmenaPOl)
                    this.data.Tables[0].Rows[this.c1TrueDBGridData.Row]["vymera"] = pom;               
            }
        }

        /// <summary>
        /// Zpracovana polozka
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _VymeraPol
        {
            get { return this.vymeraPol; }
            set { this.vymeraPol = value; }
        }

        /// <summary>
        /// property informuje, zda je focus na hlavickovem gridu
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _FocusOnHead
        {
            get { return this.focusOnHead; }
        }

        /// <summary>
        /// informuje, zda vybrany dodatek je je uzavren
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _DodatekUzavren
        {
            get
            {
                try
                {
                    // With focus on the header grid, the answer comes from the grid's row index
                    // alone: row 0 gives true and any other row gives false.
                    if (_FocusOnHead)
                    {
                        return !Convert.ToBoolean(this.c1TrueDBGridHead.Row);
                    }
                    else
                    {
                        // For the data grid it is the "uzavren" value of the current row, and
                        // false when the row index is past the last row.
                        if (this.data.Tables[0].Rows.Count > this.c1TrueDBGridData.Row)
                            return Convert.ToBoolean(this.data.Tables[0].Rows[this.c1TrueDBGridData.Row]["uzavren"]);
                        else return false;
                    }
                }
                catch (NullReferenceException)
                {
                    // A NullReferenceException, for instance when data or a grid is not set,
                    // reports the amendment as closed.
                    return true;
                }
            }
        }

        /// <summary>
        /// pocet dodatku
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _PocetDodatku
        {
            get { return this.pocetDodatku; }
        }

        /// <summary>
        /// aktualni pocet
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double _AktualniPocet
        {
            get
            {
                // Reads the data cell at the data grid's current row and column with no bounds
                // check, so a column that is not numeric or an index outside the table throws.
                return Convert.ToDouble(this.data.Tables[0].Rows[this.c1TrueDBGridData.Row][this.c1TrueDBGridData.Col]);
            }
            set
            {
                // NaN is stored as 0.
                if (double.IsNaN(value)) value = 0;

                if (this._FocusOnHead)
                {
                    // With focus on the header grid, the value goes to the original-quantity row
                    // through the _MnozstviPuvodni setter, which also recounts the headers.
                    this._MnozstviPuvodni = value;
                }
                else
                {
                    if (this.data.Tables[0].Rows.Count > this.c1TrueDBGridData.Row)
                    {
                        // The write is bracketed by the grid's before-edit and after-edit
                        // handlers, called with null arguments, and the headers are recounted
                        // before the after-edit handler runs.
                        this.c1TrueDBGridData_BeforeColEdit(null, null);
                        this.data.Tables[0].Rows[this.c1TrueDBGridData.Row]["mnozstvi"] = value;
                        // The executable quantity copies the value only when it is empty. Setting
                        // 5 on a row with null "mnozstvi_prov" gives 5 and 5; a row already
                        // holding 3 keeps 3.
                        if (this.data.Tables[0].Rows[this.c1TrueDBGridData.Row]["mnozstvi_prov"] == System.DBNull.Value
                            || this.data.Tables[0].Rows[this.c1TrueDBGridData.Row]["mnozstvi_prov"] == null)
                            this.data.Tables[0].Rows[this.c1TrueDBGridData.Row]["mnozstvi_prov"] = value;

                        this.RecountHeaders();
                        this.c1TrueDBGridData_AfterColEdit(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// paramet P_VSECHNY_DOD_ZAPOCT
        /// kdyz jsou vsechny dodatky zapocitatelne, tak by mel byt %fix co nejvic povoleno a kdyz ne, tak se s tim nemuze delat 
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _VsechnyDodatkyZapocitatelne
        {
            get
            {
                try
                {
                    // Returns true only when every row is countable; an empty table, or a table
                    // without the "zapocitatelne" column, gives false.
                    foreach (DataRow row in this.data.Tables[0].Rows)
                    {
                        // A DBNull cell is not a bool, so it does not make the result false.
                        if (row.Table.Columns.Contains("zapocitatelne"))
                            if (row["zapocitatelne"] is bool && !(bool)row["zapocitatelne"])
                                return false;
                    }
                    return this.data.Tables[0].Rows.Count > 0 && this.data.Tables[0].Columns.Contains("zapocitatelne");
                }
                catch (NullReferenceException)
                {
                    // A null data gives false.
                    return false;
                }
            }
        }

        /// <summary>
        /// obsah v poli mnozstvi fakturovatelne
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double _MnozstviFakturovatelne
        {
            get
            {
                // Row 0, column 2 (iMnF) of the header. Only a boxed double is read; DBNull,
                // decimal or int values give 0.
                double fakt = 0;

                if (this.dataHead.Tables[0].Rows[0][2] is double)
                    fakt = (double)this.dataHead.Tables[0].Rows[0][2];

                return fakt;
            }
        }

        /// <summary>
        /// obsah v poli mnozstvi proveditelne
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double _MnozstviProveditelne
        {
            get
            {
                double prov = 0;

                // Row 0, column 3 (iMnP) of the header, with the same rule that only a boxed
                // double counts.
                if (this.dataHead.Tables[0].Rows[0][3] is double)
                    prov = (double)this.dataHead.Tables[0].Rows[0][3];

                return prov;
            }
        }
        
        /// <summary>
        /// obsah v poli mnozstvi fakturovatelne dodatku
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal _MnozstviFakturovano
        {
            get
            {
                // Always the first data row, not the selected one; an empty table or DBNull gives
                // 0.
                if (this.data.Tables[0].Rows.Count > 0 && this.data.Tables[0].Rows[0]["mnozstvi"] != System.DBNull.Value)
                    return Convert.ToDecimal(this.data.Tables[0].Rows[0]["mnozstvi"]);
                else return 0M;
            }
        }

        /// <summary>
        /// obsah v poli mnozstvi provedeno dodatku
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal _MnozstviProvedeno
        {
            get
            {
                // Same rule as _MnozstviFakturovano, applied to "mnozstvi_prov" of the first data
                // row.
                if (this.data.Tables[0].Rows.Count > 0 && this.data.Tables[0].Rows[0]["mnozstvi_prov"] != System.DBNull.Value)
                    return Convert.ToDecimal(this.data.Tables[0].Rows[0]["mnozstvi_prov"]);
                else return 0M;
            }
        }

        /// <summary>
        /// obsah v poli mnozstvi puvodni
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double _MnozstviPuvodni
        {
            get
            {
                double puv = 0;

                // Row 1, column 2 of the header holds the original quantity; a value that is not a
                // double reads as 0.
                if (this.dataHead.Tables[0].Rows[1][2] is double) 
                    puv = (double)this.dataHead.Tables[0].Rows[1][2];

                return puv;
            }
            set
            {
                try
                {
                    if (Convert.ToDouble(this.dataHead.Tables[0].Rows[1][2]) != value) this.dataHead.Tables[0].Rows[1][2] = value;
                }
                catch (InvalidCastException)
                {
                    this.dataHead.Tables[0].Rows[1][2] = value;
                }
                catch (NullReferenceException)
                {
                }
                try
                {
                    if (Convert.ToDouble(this.dataHead.Tables[0].Rows[1][3]) != value) this.dataHead.Tables[0].Rows[1][3] = value;
                }
                catch (InvalidCastException)
                {
                    this.dataHead.Tables[0].Rows[1][3] = value;
                }
                catch (NullReferenceException)
                {
                }
                // Runs after both columns, whatever happened in the try blocks.
                this.RecountHeaders();
            }
        }

        /// <summary>
        /// public metoda pro pripad, kdy by bylo nutne pristupovat zvenicd k _MnozstviPuvodni
        /// </summary>
        public void _InitMnozstviPuvodni(double val)
        {
            // Unlike the setter, both columns of row 1 are overwritten with no comparison. A null
            // dataHead skips only the write, not the recount.
            if (this.dataHead != null)
                this.dataHead.Tables[0].Rows[1][3] = this.dataHead.Tables[0].Rows[1][2] = val;   
            bool ss = this.suppressMnozstviFakturovatelneChanged;
            // The recount runs with suppressMnozstviFakturovatelneChanged set, so
            // GenerateMnozstviFakturovatelneChanged raises nothing during it; the previous flag
            // value is restored afterwards.
            this.suppressMnozstviFakturovatelneChanged = true;
            this.RecountHeaders();
            this.suppressMnozstviFakturovatelneChanged = ss;    
        }

        /// <summary>
        /// Povoleni/Zakaz editace Mnozstvyi na radce "Puvodni pocet"
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _MoznyZapisDoMnozstvyNaPR
        {
            get
            {
                // True only when the combo's VybranaHodnota is exactly 0 and
                // Znacky.VymeraEditovatelna accepts the text in _VymeraPol.
                if (this.comboBox1.VybranaHodnota == 0 && Znacky.VymeraEditovatelna(this._VymeraPol))
                    return true;
                else return false;
            }
        }

        /// <summary>
        /// na false bude enable label provedeno
        /// </summary>
        public bool _ProvedEnable
        {
            get { return ProvedEnable; }
            set { ProvedEnable = value; }
        }

        /// <summary>
        /// Zakaz zmeny mnozstvi.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _ZakazatZmenuMnozstvi
        {
            get { return ZakazatZmenuMnozstvi; }
            set
            {
                // The combo is disabled while quantity changes are forbidden and enabled again
                // when the ban is lifted.
                ZakazatZmenuMnozstvi = value;
                this.comboBox1.Enabled = !value;
            }
        }


        /// <summary>
        /// celkova sirka mrizek se zohlednenim sirky splitru
        /// </summary>
        public int CelkovaSirka
        {
            get
            {
                // Width is the sum of configured widths from isd plus fixed widths of 18, 45 and
                // 110 for the extra columns. count is the column count passed to
                // CountGridDimension, and the header grid's record selector width is added on top.
                int count = 4;
                if (kategoriePolDod)
                {
                    if (RozlisovatZapocitatelne)
                    {
                        // When both groups and complaints are on, the complaint layout is used.
                        if (skupinyZBV || Reklamace)
                        {
                            if (Reklamace)
                            {
                                count = 12;
                                return this.CountGridDimension(isd.typ + isd.nazev + isd.mnozstvi +
                                    isd.mnozstviProv + isd.kategorieDod + 18 +
                                    45 + isd.skupinyZBV + 45 + 45 + 18, count, false)
                                    + this.c1TrueDBGridHead.Splits[0].RecordSelectorWidth;
                            }
                            else
                            {
                                count = 12;
                                return this.CountGridDimension(isd.typ + isd.nazev + isd.mnozstvi +
                                    isd.mnozstviProv + isd.kategorieDod + 18 +
                                    45 + isd.skupinyZBV + 18 +
                                    45 + 18 + 110, count, false)
                                    + this.c1TrueDBGridHead.Splits[0].RecordSelectorWidth;
                            }
                        }
                        else
                        {
                            count = 9;
                            return this.CountGridDimension(isd.typ + isd.nazev + isd.mnozstvi +
                                isd.mnozstviProv + isd.kategorieDod + 18 +
                                45 + 45 + 18, count, false)
                                + this.c1TrueDBGridHead.Splits[0].RecordSelectorWidth;
                        }
                    }
                    else
                    {
                        if (skupinyZBV || Reklamace)
                        {
                            if (Reklamace)
                            {
                                count = 11;
                                return this.CountGridDimension(isd.typ + isd.nazev + isd.mnozstvi +
                                    isd.mnozstviProv + isd.kategorieDod + 18 +
                                    45 + 45 + isd.skupinyZBV +
                                    18, count, false)
                                    + this.c1TrueDBGridHead.Splits[0].RecordSelectorWidth;
                            }
                            else
                            {
                                count = 11;
                                return this.CountGridDimension(isd.typ + isd.nazev + isd.mnozstvi +
                                    isd.mnozstviProv + isd.kategorieDod + 18 +
                                    45 + isd.skupinyZBV + 18 +
                                    18 + 110, count, false)
                                    + this.c1TrueDBGridHead.Splits[0].RecordSelectorWidth;
                            }
                        }
                        else
                        {
                            count = 8;
                            return this.CountGridDimension(isd.typ + isd.nazev + isd.mnozstvi +
                                isd.mnozstviProv + isd.kategorieDod + 18 +
                                45 + 18, count, false)
                                + this.c1TrueDBGridHead.Splits[0].RecordSelectorWidth;
                        }
                    }                  
                }
                else
                {
                    // Without categories, the column count depends on RozlisovatZapocitatelne: 9
                    // with it and 8 without it.
                    if (skupinyZBV || Reklamace)
                    {
                        if (RozlisovatZapocitatelne)
                        {
                            if (Reklamace)
                            {
                                count = 9;
                                return this.CountGridDimension(isd.typ + isd.nazev + isd.mnozstvi + isd.mnozstviProv +
                                    isd.skupinyZBV + 45 + 45 + 18, count, false)
                                    + this.c1TrueDBGridHead.Splits[0].RecordSelectorWidth;
                            }
                            else
                            {
                                count = 9;
                                return this.CountGridDimension(isd.typ + isd.nazev + isd.mnozstvi +
                                    isd.mnozstviProv + isd.skupinyZBV + 18 +
                                    45 + 18 + 110, count, false)
                                    + this.c1TrueDBGridHead.Splits[0].RecordSelectorWidth;
                            }
                        }
                        else
                        {
                            if (Reklamace)
                            {
                                count = 8;
                                return this.CountGridDimension(isd.typ + isd.nazev + isd.mnozstvi +
                                    isd.mnozstviProv + isd.skupinyZBV + 45 + 18, count, false)
                                    + this.c1TrueDBGridHead.Splits[0].RecordSelectorWidth;
                            }
                            else
                            {
                                count = 8;
                                return this.CountGridDimension(isd.typ + isd.nazev + isd.mnozstvi +
                                    isd.mnozstviProv + isd.skupinyZBV + 18 +
                                    18 + 110, count, false)
                                    + this.c1TrueDBGridHead.Splits[0].RecordSelectorWidth;
                            }
                        }
                    }
                    else
                    {
                        // Example: with no categories, groups or complaints, ZBVskupiny on and
                        // RozlisovatZapocitatelne on, count goes from 4 to 8 to 9, and the width
                        // is CountGridDimension(isd.celk_sirka + 45, 9, false) plus the selector
                        // width plus 18.
                        if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZBVskupiny) count = 8;
                        if (RozlisovatZapocitatelne)
                        {
                            ++count;
                            return this.CountGridDimension(isd.celk_sirka +
                                45, count, false) + 
                                this.c1TrueDBGridHead.Splits[0].RecordSelectorWidth + 18;
                        }
                        else
                        {
                            return this.CountGridDimension(isd.celk_sirka, count, false) + 
                                this.c1TrueDBGridHead.Splits[0].RecordSelectorWidth + 18;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// stav aktivni varianty
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Zakazky_VAR_typ_stav _StavVarianty
        {
            set { stavVarianty = value; }
        }

        /// <summary>
        /// nastavuje sirky sloupcu, ve ktere se ukazuji KD
        /// </summary>
        public bool _KategoriePolDod
        {
            set
            {
                // Enabling resets novaKodKategPolDod to -1; disabling keeps the old value.
                kategoriePolDod = value;
                if (kategoriePolDod)
                {
                    novaKodKategPolDod = -1;
                }
            }
        }

        /// <summary>
        /// nastavuje sirku sloupce, ve kterem se ukazuji KD
        /// </summary>
        public bool _SkupinyZBV
        {
            set
            {
                // Enabling resets novyKodSkupinyZBV to -1, as the _Reklamace setter does.
                skupinyZBV = value;
                if (skupinyZBV)
                {
                    novyKodSkupinyZBV = -1;
                }
            }
        }

        #endregion

        #region pozicePoloky - changed, changing

        /// <summary>
        /// event pro zmenu pozicepolozky
        /// </summary>
        public event EventHandler _PozicePolozkyChanged;
        private void GeneratePozicePolozkyChanged()
        {
            // ZmenaPOl is true only while this method runs, so the _Vymera setter ignores writes
            // made from _PozicePolozkyChanged handlers. The flag is toggled even when
            // suppressRowColChange blocks the event.
            ZmenaPOl = true;
            if (this._PozicePolozkyChanged != null && !this.suppressRowColChange)
            {
                System.EventArgs eA = new System.EventArgs();
                this._PozicePolozkyChanged(this, eA);
            }
            ZmenaPOl = false;
        }
        /// <summary>
        /// event pro zmenu pozicepolozky
        /// </summary>
        public event EventHandler _PozicePolozkyChanging;
        private void GeneratePozicePolozkyChanging()
        {

            // Blocked by the same suppressRowColChange flag, but ZmenaPOl is not set around it.
            if (this._PozicePolozkyChanging != null && !this.suppressRowColChange)
            {
                System.EventArgs eA = new System.EventArgs();
                this._PozicePolozkyChanging(this, eA);
            }
        }
        #endregion

        #region Zapocitatelne - Changing

        /// <summary>
        /// event pro zmenu puvodni polozky - zapocitatelnost dodatku
        /// </summary>
        public event EventHandler _ZapocitatelnePuvPolChanged;
        private void GenerateZapocitatelnePuvPolChanging()
        {
            // Nothing is raised while suppressDataAfterColEdit is set, for example during the item
            // switch in _KodPolozky.
            if (this._ZapocitatelnePuvPolChanged != null && !this.suppressDataAfterColEdit)
            {
                System.EventArgs eA = new System.EventArgs();
                this._ZapocitatelnePuvPolChanged(this, eA);
            }
        }

        #endregion

        #region Reklamace - Changing

        /// <summary>
        /// event pro zmenu puvodni polozky - reklamace dodatku
        /// </summary>
        public event EventHandler _ReklamacePuvPolChanged;
        private void GenerateReklamacePuvPolChanging()
        {
            // Gated by suppressDataAfterColEdit, the same flag as the countability event.
            if (this._ReklamacePuvPolChanged != null && !this.suppressDataAfterColEdit)
            {
                System.EventArgs eA = new System.EventArgs();
                this._ReklamacePuvPolChanged(this, eA);
            }
        }

        #endregion

        #region MnozstviPuvodni - Changed

        /// <summary>
        /// event pro zmenu puvodniho mnozstvi
        /// </summary>
        public event EventHandler _MnozstviPuvodniChanged;
        private void GenerateMnozstviPuvodniChanged()
        {
            // Raised only when the combo's VybranaHodnota is 0 or below; any positive selection
            // suppresses it.
            if (this.comboBox1.VybranaHodnota > 0)
                return;
            if (this._MnozstviPuvodniChanged != null)
            {
                System.EventArgs eA = new System.EventArgs();
                this._MnozstviPuvodniChanged(this, eA);
            }
        }

        #endregion

        #region MnozstviFakturovatelne-Changed

        /// <summary>
        /// event pro zmenu mnozstvi fakturovatelne
        /// </summary>
        public event EventHandler _MnozstviFakturovatelneChanged;
        private void GenerateMnozstviFakturovatelneChanged()
        {
            // Silenced by suppressMnozstviFakturovatelneChanged, which _InitMnozstviPuvodni sets
            // during its recount.
            if (this._MnozstviFakturovatelneChanged != null && !this.suppressMnozstviFakturovatelneChanged)
            {
                System.EventArgs eA = new System.EventArgs();
                this._MnozstviFakturovatelneChanged(this, eA);
            }
        }

        #endregion

        #region MnozstviProveditelne-Changed

        /// <summary>
        /// event pro zmenu mnozstvi provedena
        /// </summary>
        public event EventHandler _MnozstviProveditelneChanged;
        private void GenerateMnozstviProveditelneChanged()
        {
            // Has no suppress flag; it is raised whenever there is a subscriber.
            if (this._MnozstviProveditelneChanged != null)
            {
                System.EventArgs eA = new System.EventArgs();
                this._MnozstviProveditelneChanged(this, eA);
            }
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Column indexes of billable (2) and executable (3) quantity. They match the literal
        /// indexes the header quantity getters read and the offset of 2 in _PozicePolozky.
        /// </summary>
        private const byte iMnF = 2;
        private const byte iMnP = 3;

        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGridHead;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGridData;
        /// <summary>
        /// Public. Its VybranaHodnota gates GenerateMnozstviPuvodniChanged and
        /// _MoznyZapisDoMnozstvyNaPR, and _ZakazatZmenuMnozstvi enables or disables it.
        /// </summary>
        public ASPEdbCombo comboBox1;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Read by the _KodPolozky setter to decide whether to call c1TrueDBGridHead_Enter after
        /// each switch.
        /// </summary>
        private bool cursorPositionSetNotYet = true;
        private ToolTip tooltipKategorie = new ToolTip();
        private ToolTip tooltipSkupiny = new ToolTip();

        /// <summary>
        /// private bool promenna pro povolovani precerpani fakturovatelne
        /// </summary>
        private bool PovolitPrecerpaniFakt = true;
        /// <summary>
        /// private bool promenna pro povolovani precerpani provedeno
        /// </summary>
        private bool PovolitPrecerpaniProv = true;
        /// <summary>
        /// private bool promenna zapocitatelnosti polozky
        /// </summary>
        private bool Zapocitatelna_Polozka = true;
        /// <summary>
        /// private bool promenna reklamace polozky
        /// </summary>
        private bool Reklamace_Polozka = true;

        /// <summary>
        /// Reset to false by every _KodPolozky assignment.
        /// </summary>
        private bool puvodniMnozstviPrirazeno = false;
        private double puvodniMnozstviPuvodni = 0;

        /// <summary>
        /// promenna pro pamatovani mnozstvi fakturovatelne
        /// </summary>
        private double puvodniMnozstviFakturovatelne = 0;

        /// <summary>
        /// promenna pro pamatovani mnozstvi provedene
        /// </summary>
        private double puvodniMnozstviProveditelne = 0;

        /// <summary>
        /// suppressRowColChange blocks both position events, suppressDataAfterColEdit blocks the
        /// countability and complaint events, and suppressMnozstviFakturovatelneChanged blocks the
        /// billable-quantity event.
        /// </summary>
        private bool suppressRowColChange;
        private bool suppressDataAfterColEdit;
        private bool suppressHeadAfterColEdit;
        private bool suppressMnozstviFakturovatelneChanged;

        /// <summary>
        /// Item codes start at -1 until the host sets them through the setters.
        /// </summary>
        private int kodPolozky = -1;
        private int kodPolozkyPredchRStrom = -1;
        private int kodPolozkyRStrom = -1;
        /// <summary>
        /// Defaults to 2 decimal places until _PocetDesetinnychMist is set.
        /// </summary>
        private int pocetDesetinnychMist = 2;

        private int kodObjektu = -1;

        /// <summary>
        /// private promenna, na false bude enable label provedeno
        /// </summary>
        private bool ProvedEnable = true;

        /// <summary>
        /// soubor izolovaneho uloziste pro nastaveni sirek sloupcu
        /// </summary>
        private string isoFile = "VykazVymerDodatkyE.nastaveni";

        /// <summary>
        /// private int promenna pro uchovavani hodnoty kodu kategorie 0 
        /// </summary>
        private int kodKategNula = -2;

        /// <summary>
        /// private int promenna pro uchovavani hodnoty kodu kategorie 1 
        /// </summary>
        private int kodKategJedna = -2;

        /// <summary>
        /// private int promenna pro uchovavani hodnoty kodu kategorie 5
        /// </summary>
        private int kodKategPet = -2;

        private int vybranyDodatek = -1;

        /// <summary>
        /// private bool promenna pro rozliseni, zda se jedna o cerpani dodatku nebo ne
        /// </summary>
        private bool CerpaniDodatku = false;

        /// <summary>
        /// private bool promenna definujici, zda tabulka bude
        /// rozlisovat zapocitatelne pol od nezapocitatelnych
        /// </summary>
        private bool RozlisovatZapocitatelne = false;

        /// <summary>
        /// private bool promenna definujici, zda tabulka bude
        /// rozlisovat reklamace
        /// </summary>
        private bool Reklamace = false;

        /// <summary>
        /// private bool promenna pro rozliseni, zda se prave dana polozka jiz vynulovala nebo ne
        /// </summary>
        private bool NeMuzuVynulovat = false;

        /// <summary>
        /// private struct, ktery uchovava sirky sloupcu
        /// </summary>
        private VykazVymerDodatky.IsolatedStorageData isd;

        /// <summary>
        /// agent z rozpoctoveho modulu
        /// </summary>
        private ImodulRozpocet iModulRozpocet;

        /// <summary>
        /// agent z aktivni varianty
        /// </summary>
        private IVarianta iVar;

        /// <summary>
        /// Text read by _MoznyZapisDoMnozstvyNaPR through _VymeraPol.
        /// </summary>
        private string vymeraPol;

        /// <summary>
        /// bool promenna uchovavajici informaci, zda je fokus na headerovem gridu, nebo datovem
        /// </summary>
        private bool focusOnHead;

        /// <summary>
        /// pocet dodatku
        /// </summary>
        private int pocetDodatku; 

        /// <summary>
        /// zakaz zmeny mnozstvi
        /// </summary>
        private bool ZakazatZmenuMnozstvi = false;

        /// <summary>
        /// stav aktivni varianty
        /// </summary>
        private Zakazky_VAR_typ_stav stavVarianty;
        #endregion
	


        /// <summary>
        /// These two flags choose the column layout in CelkovaSirka and HejbnutoSplitrem and decide
        /// which edit flags _DataZmenena considers.
        /// </summary>
        private bool kategoriePolDod = false;
        private bool skupinyZBV = false;
        private bool uzJsemToDelal = false;

        /// <summary>
        /// dataHead backs the header grid (row 0 totals, row 1 original quantity); data backs the
        /// data grid, one row per kod_dodatku.
        /// </summary>
        private System.Data.DataSet dataHead;
        private System.Data.DataSet data;

        private System.Data.DataSet dataDodatek;
        private System.Data.DataSet dataPolozkyDod;
        private System.Data.DataTable dataZatrideniKateg;
        private System.Data.DataTable dataPolozkyMeneprace;

        /// <summary>
        /// Prirazene polozky s mnozstvim
        /// </summary>
        private System.Data.DataTable pametMnozstviSparovanePolozky;

        private System.Data.DataTable dataZatrideniSkupinyZBV;
        private System.Data.DataTable dataPolMenepraceSkupinyZBV;
        private System.Data.DataTable pametMnozstviSparovanePolSkupZBV;
        /// <summary>
        /// Edit flags that _DataZmenena reports and clears, and that RejectPriznakyProUkladani
        /// clears.
        /// </summary>
        private bool dataZmenenaKategorieDod = false;
        private bool dataZmenenaZapocitatelne = false;
        private bool dataZmenenaSouvislostKl = false;
        private bool dataZmenenaSkupinyZBV = false;
        private bool dataZmenenaReklamace = false;

        private bool povolButton;
        private bool povolButtonSkupZBV;

        /// <summary>
        /// Set to -1 by the _KategoriePolDod and _SkupinyZBV setters (and by _Reklamace for the
        /// group code) when the feature is turned on.
        /// </summary>
        private int novaKodKategPolDod;
        private int novyKodSkupinyZBV;

        private bool nepovolZavritFrmKategPolDod = false;
        private bool nepovolZavritFrmSkupinyZBV = false;

        private double? predHodnotaF;
        private double? predHodnotaP;
        private int predHodnotaCombo;
        private decimal predHodnotaComboSkupiny;
        /// <summary>
        /// Public, and true only while GeneratePozicePolozkyChanged is raising its event.
        /// </summary>
        public bool ZmenaPOl;
        private int oldSel;
        private bool breaknuti;
        private bool jeRealizace;

        #region Constructor, Dispose

        public VykazVymerDodatky()
        {
            InitializeComponent();
            // The culture setup and settings load run only when GetService finds no IDesignerHost.
            // A culture whose decimal separator is "," gets "." as the replaced mark; any other
            // separator gets ",".
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                _znackaProOddelovani = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name, false).NumberFormat.NumberDecimalSeparator;
                if (_znackaProOddelovani == ",")
                    _znackaProOddelovaniNahrazovana = ".";
                else
                    _znackaProOddelovaniNahrazovana = ",";
                // Loads column widths into isd, writing default widths first if no stored settings
                // are found.
                this.ISNactiNastaveni();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container before the base class cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region My methods

        /// <summary>
        /// nacteni sirek sloupcu z konfigurace
        /// </summary>
        private void ISNactiNastaveni()
        {
            object nastaveni = AspeClient.Tools.Konfigurace.VratKonfiguraci(this.isoFile);
            // Stored settings are used only if they are an IsolatedStorageData; a zero width for
            // the groups column is replaced by 60.
            if (nastaveni != null && nastaveni is VykazVymerDodatky.IsolatedStorageData)
            {
                this.isd = (VykazVymerDodatky.IsolatedStorageData)nastaveni;
                if (this.isd.skupinyZBV == 0)
                    this.isd.skupinyZBV = 60;
            }
            else
            {
                // Builds nine default widths (25, 80, then seven times 60) and saves them at once,
                // so the next load finds stored settings.
                this.isd = new VykazVymerDodatky.IsolatedStorageData(25, 80, 60, 60, 60, 60, 60, 60, 60);
                this.ISUlozNastaveni();
            }
        }

        /// <summary>
        /// ulozeni sirek sloupcu do konfigurace
        /// </summary>
        private void ISUlozNastaveni()
        {
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci(this.isoFile, this.isd, false);
        }

        /// <summary>
        /// zjisti, zda doslo ke zmene dat; priznaky zmen se pri tom nuluji
        /// </summary>
        public bool _DataZmenena()
        {
            // Validate runs validation on the focused child first, so a value still being edited
            // is included in the check.
            base.Validate();
            // Dataset changes are checked first and returned without touching the edit flags.
            if (this.data != null && AspeClient.Tools.SdileneObjekty.HasDSChanges(this.data))
                return true;

            // Each flag counts only while its feature is on. The first match clears the flags and
            // returns true, so a second call returns false unless the dataset has changes. For
            // example, with dataZmenenaZapocitatelne set and RozlisovatZapocitatelne off, the flag
            // neither reports nor clears.
            if (kategoriePolDod && dataZmenenaKategorieDod)
            {
                dataZmenenaKategorieDod = false;
                dataZmenenaZapocitatelne = false;
                dataZmenenaSkupinyZBV = false;
                dataZmenenaReklamace = false;
                return true;
            }
            // Only this branch also clears dataZmenenaSouvislostKl, which never makes the method
            // return true by itself.
            if ((skupinyZBV || Reklamace) && dataZmenenaSkupinyZBV)
            {
                dataZmenenaKategorieDod = false;
                dataZmenenaZapocitatelne = false;
                dataZmenenaSkupinyZBV = false;
                dataZmenenaReklamace = false;
                dataZmenenaSouvislostKl = false;
                return true;
            }
            if (RozlisovatZapocitatelne && dataZmenenaZapocitatelne)
            {
                dataZmenenaZapocitatelne = false;
                dataZmenenaKategorieDod = false;
                dataZmenenaSkupinyZBV = false;
                dataZmenenaReklamace = false;
                return true;
            }
            if (Reklamace && dataZmenenaReklamace)
            {
                dataZmenenaZapocitatelne = false;
                dataZmenenaKategorieDod = false;
                dataZmenenaSkupinyZBV = false;
                dataZmenenaReklamace = false;
                return true;
            }
            return false;
        }

        public void _RejectChanges()
        {
            // Rolls back every uncommitted row change in data; the edit flags are left as they
            // are.
            data.RejectChanges();
        }

        public void _AcceptChanges()
        {
            data.AcceptChanges();
        }

        /// <summary>
        /// vynulovani priznaku zmen pro ukladani
        /// </summary>
        public void RejectPriznakyProUkladani()
        {
            // Clears all five edit flags and leaves the dataset untouched.
            dataZmenenaKategorieDod = false;
            dataZmenenaZapocitatelne = false;
            dataZmenenaSkupinyZBV = false;
            dataZmenenaReklamace = false;
            dataZmenenaSouvislostKl = false;
        }

        /// <summary>
        /// nastavi mnozstvi fakturovane a provedene danemu dodatku
        /// </summary>
        public void SyncronizujMnozstvi(int k_dodatek, decimal mnozstvi1, decimal mnozstvi2)
        {
            // Only the first row matching the amendment code is updated; an unknown code changes
            // nothing.
            DataRow[] radky = this.data.Tables[0].Select("kod_dodatku = " + k_dodatek.ToString());
            if (radky == null || radky.Length == 0)
                return;
            // A zero billable quantity is refused when "muzunulovat" is false. For example, 0 with
            // false changes nothing, 0 with true writes both quantities, and a nonzero value is
            // always written.
            if (!Convert.ToBoolean(radky[0]["muzunulovat"]) && mnozstvi1 == 0M)
                return;
            radky[0]["mnozstvi"] = mnozstvi1;
            radky[0]["mnozstvi_prov"] = mnozstvi2;
        }

        /// <summary>
        /// prizpusobeni sirek sloupcu po posunu splitru a ulozeni nastaveni
        /// </summary>
        public void HejbnutoSplitrem()
        {
            // rozdil is the control width minus the computed grid width: positive means free space
            // and negative means the columns overflow.
            int rozdil = base.Width - this.CelkovaSirka;
            if (rozdil > 0)
            {
                // The free space goes to one column in both grids at index sloupec - 1. Example:
                // control 700, computed 650, no categories, groups on: sloupec becomes 5 and then
                // 6, display column 5 grows by 50, and isd.skupinyZBV grows by 50.
                int sloupec = 4;
                if (kategoriePolDod || skupinyZBV || Reklamace)
                    sloupec = 5;
                else if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZBVskupiny)
                    sloupec = 8;
                if (skupinyZBV)
                    ++sloupec;

                this.c1TrueDBGridHead.Splits[0].DisplayColumns[sloupec - 1].Width += rozdil;
                this.c1TrueDBGridData.Splits[0].DisplayColumns[sloupec - 1].Width += rozdil;

                // The saved width in isd gets the same increase, so the widened column survives
                // the save below.
                if (kategoriePolDod)
                    isd.kategorieDod += rozdil;
                else if (skupinyZBV || Reklamace)
                    isd.skupinyZBV += rozdil;
                else if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZBVskupiny)
                    isd.hodnotaPetKategorieDod += rozdil;
                else
                    isd.mnozstviProv += rozdil;
            }
            else if (rozdil < 0)
            {
                // When the columns overflow, ZmensujSloupce shrinks them and the resulting
                // header-grid widths are copied back into isd; category and group layouts keep the
                // fixed 18, 45 and 18 value widths.
                this.ZmensujSloupce();
                isd.typ = this.c1TrueDBGridHead.Splits[0].DisplayColumns[0].Width;
                isd.nazev = this.c1TrueDBGridHead.Splits[0].DisplayColumns[1].Width;
                isd.mnozstvi = this.c1TrueDBGridHead.Splits[0].DisplayColumns[2].Width;
                isd.mnozstviProv = this.c1TrueDBGridHead.Splits[0].DisplayColumns[3].Width;
                if (kategoriePolDod)
                {
                    isd.kategorieDod = this.c1TrueDBGridHead.Splits[0].DisplayColumns[4].Width;
                    isd.hodnotaKategorieDod = 18;
                    isd.hodnotaPrvniKategorieDod = 45;
                    isd.hodnotaPetKategorieDod = 18;
                    if (skupinyZBV || Reklamace)
                        isd.skupinyZBV = this.c1TrueDBGridHead.Splits[0].DisplayColumns[7].Width;
                }
                else if (skupinyZBV || Reklamace)
                {
                    isd.skupinyZBV = this.c1TrueDBGridHead.Splits[0].DisplayColumns[4].Width;
                    isd.hodnotaKategorieDod = 18;
                    isd.hodnotaPrvniKategorieDod = 45;
                    isd.hodnotaPetKategorieDod = 18;
                }
                else if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZBVskupiny)
                {
                    isd.kategorieDod = this.c1TrueDBGridHead.Splits[0].DisplayColumns[4].Width;
                    isd.hodnotaKategorieDod = this.c1TrueDBGridHead.Splits[0].DisplayColumns[5].Width;
                    isd.hodnotaPrvniKategorieDod = this.c1TrueDBGridHead.Splits[0].DisplayColumns[6].Width;
                    isd.hodnotaPetKategorieDod = this.c1TrueDBGridHead.Splits[0].DisplayColumns[7].Width;
                }
            }
            // Settings are saved on every call, including when rozdil is 0.
            this.ISUlozNastaveni();
        }

        #endregion

    }
}
