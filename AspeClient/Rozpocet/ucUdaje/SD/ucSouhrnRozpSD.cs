/*
 * Loads, shows and saves the SR price lines of the edited element in an SR_Control grid, and keeps
 * their data in objDataSR. The control takes the current variant from its owner ucSDudaje, and
 * objDataSR.InitData then reads the SR lines, the stored formulas, coefficients and values, and
 * builds the calculation dataset that the grid shows. New elements are recalculated before their
 * prices reach the grid. When a price change is reported through OsetritZmenuCeny, the calculated
 * results are written back into the value table. SaveData then records the differences against a
 * copy taken at load into a CSaveMultiPriprava. Both _hlavni here and objDataSR.hlavni must be set
 * before any load, because each side reads its own reference.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeClient.modulAspe.UzitecneTridy;
using AspeClient.modulAspe.UzitecneTridy.KVSR;
using AspeServer.Interface;
using AspeShared.Vypocet_KVSR.SR;
using AspeSdilene;
using AspeSdilene.Enums;
using UtilityLibrary;
using C1.Win.C1Command;

namespace AspeClient.Rozpocet.ucUdaje.SD
{
	/// <summary>
	/// Summary description for ucSouhrnRozpSD.
	/// </summary>
	public class ucSouhrnRozpSD : AspeBaseControl
	{
		/// <summary>
		/// Holds designer components and is disposed in Dispose; with no designer components it
		/// stays null, and Dispose checks for that.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Record code of the current variant, refreshed by ZobrazAktualniData before each load and
		/// passed to InitData as the variant code.
		/// </summary>
		public int _iKodVarianty;
		/// <summary>
		/// Owning control, which supplies the current variant, the price type, the object code, the
		/// exchange rate and the calculation object used for new elements.
		/// </summary>
		public ucSDudaje _hlavni;
		/// <summary>
		/// False while data are being reloaded; set to true only after the calculated prices have
		/// been pushed into the grid.
		/// </summary>
		public bool _boolJizNacteno = false;
        public SR_Control sR_Control1;
        /// <summary>
        /// Data behind the grid. Only the design-time-free branch of the constructor creates it, so
        /// in the designer it stays null.
        /// </summary>
        public objDataSR AllDataSR;
        /// <summary>
        /// Code of the SR list currently shown. It starts at -1 and is reused by
        /// ZobrazAktualniData, so a plain refresh keeps the last list chosen through
        /// AktualizujProVybranyKodSRZeSeznamu.
        /// </summary>
        public int _iKod_do_C_SR_SEZNAM = -1;

		public ucSouhrnRozpSD()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// GetService returns an IDesignerHost only when the control is hosted in a designer;
			// the data object and the extra grid column are created only at run time.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
                AllDataSR = new objDataSR();
                
                //Aby bylo možné editovat vzorec přímo v gridu, musíme editační sloupec vložit už 
                //v designtimu, protože pak na něho odkazuje click na tlačítko ve vzorci
                this.sR_Control1.FlexGrid1.Cols.InsertRange(3, 1);
			
                // The column is found by this name afterwards; it stays hidden and is only the
                // target of in-place formula editing.
                this.sR_Control1.FlexGrid1.Cols[3].Name = "Edit";
                ((C1.Win.C1FlexGrid.RowCol)this.sR_Control1.FlexGrid1.Cols["Edit"]).Visible = false;
			}
        }

		/// <summary>
		/// Reloads the currently selected SR list for the variant now active in the owner and shows
		/// a wait cursor during the load.
		/// </summary>
		public void ZobrazAktualniData()
		{
			this._boolJizNacteno = false;

			System.Windows.Forms.Cursor cur = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current= System.Windows.Forms.Cursors.WaitCursor;
			
			// Must happen before the reload, because InitData receives _iKodVarianty as the
			// variant code.
			this._iKodVarianty =((IRstrom)this._hlavni.AktVarianta).KodVety;

			// False marks this as a reload, not the founding of a new list.
			AktualizujProVybranyKodSRZeSeznamu(_iKod_do_C_SR_SEZNAM, false);

			System.Windows.Forms.Cursor.Current=cur;
		}

		/// <summary>
		/// Loads the given SR list into objDataSR, fills the grid, recalculates it for new elements
		/// and then labels the rate columns. The order matters: the tree has to exist in the grid
		/// before AktualizujCeny can place prices on its rows.
		/// </summary>
		public void AktualizujProVybranyKodSRZeSeznamu(int iKod_do_C_SR_SEZNAM, bool boolJeZakladan)
		{
            _iKod_do_C_SR_SEZNAM = iKod_do_C_SR_SEZNAM;
            // InitData depends on _iKodVarianty, so ZobrazAktualniData or another caller must set
            // it first.
            this.AllDataSR.InitData(_iKod_do_C_SR_SEZNAM, _iKodVarianty, _hlavni._typCenyVar, (int)_hlavni._KodObjektu, boolJeZakladan);

            this.sR_Control1.NactiStromFlexi(this.AllDataSR);

            // A new element has no stored results, so the KVSR calculation is run on the freshly
            // built calculation dataset, using the investor's exchange rate, before the prices are
            // read out.
            if (_hlavni.isNew() == true)
            {
                _hlavni.vypocetKVSR._decKurz = _hlavni.InvestorDrops.KurzNaV;
                _hlavni.vypocetKVSR.Prepocet_KVSR(null, AllDataSR._vypocetDataSetSR, _hlavni._zpusobVypoctuKV, _hlavni._zpusobVypoctuSR);
            }
            // VratAktualniCeny copies the prices of every calculation line, so the grid shows
            // either the stored values or the ones just calculated.
            this.sR_Control1.AktualizujCeny(this.AllDataSR.VratAktualniCeny(), true);

			this._boolJizNacteno = true;

            // The saved grid layout is applied after loading, and sorting is then turned off for
            // every column, so the rows keep the tree order that came from setrid.
            this.sR_Control1.FlexGrid1.NactiNastaveni("Rozpocet", "FlexiGridSR_Objekt");
            foreach (C1.Win.C1FlexGrid.Column column in this.sR_Control1.FlexGrid1.Cols)
            {
                column.AllowSorting = false;
            }

            double[] ret1;
            // Three rates from the order. Their first three entries label header columns 8, 9 and
            // 10 in that order.
            ret1 = AktualniV.Varianta.IVar.VratSazbyZeZakazky();
            // strPredZavorkou strips any earlier "(x%)" suffix first, so repeated reloads replace
            // the rate instead of appending another one; for example "Name (3%)" with a new rate
            // of 4 becomes "Name (4%)".
            this.sR_Control1.FlexGrid1[0, 8] = string.Format("{0} ({1}%)", strPredZavorkou(this.sR_Control1.FlexGrid1[0, 8].ToString()), ret1[0]);
            this.sR_Control1.FlexGrid1[0, 9] = string.Format("{0} ({1}%)", strPredZavorkou(this.sR_Control1.FlexGrid1[0, 9].ToString()), ret1[1]);
            this.sR_Control1.FlexGrid1[0, 10] = string.Format("{0} ({1}%)", strPredZavorkou(this.sR_Control1.FlexGrid1[0, 10].ToString()), ret1[2]);
        }

        /// <summary>
        /// Returns the text before the first opening bracket, minus one more character, which is
        /// the space before the bracket in the header format built above. For example "Name (3%)"
        /// has "(" at index 5 and yields the first 4 characters, "Name". A string without "(" or
        /// starting with "(" comes back whole.
        /// </summary>
        private string strPredZavorkou(string s1)
        {
            int pomi = s1.IndexOf("(");
            if (pomi > 0)
            {
                return s1.Substring(0, pomi - 1);
            }
            else
            {
                return s1;
            }

        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSouhrnRozpSD));
            this.sR_Control1 = new AspeClient.modulAspe.UzitecneTridy.KVSR.SR_Control();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // sR_Control1
            // 
            resources.ApplyResources(this.sR_Control1, "sR_Control1");
            this.sR_Control1.Name = "sR_Control1";
            this.sR_Control1.PouzivatPrava = false;
            this.helpProvider.SetShowHelp(this.sR_Control1, ((bool)(resources.GetObject("sR_Control1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.sR_Control1, resources.GetString("sR_Control1.ToolTipTitle"));
            this.sR_Control1.TypEditaceVzorce = AspeClient.modulAspe.UzitecneTridy.KVSR.TypEdituVzorce.EditaceVDialoguVybaveno;
            this.sR_Control1.TypKVneboSR = AspeClient.modulAspe.UzitecneTridy.KVSR.TypKVneboSR.SR;
            this.Controls.Add(this.sR_Control1);
            this.Name = "ucSouhrnRozpSD";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


	}

    /// <summary>
    /// Data source for the SR grid. It keeps the SR lines of the chosen list, the stored formulas,
    /// coefficients and values together with a load-time copy, and the calculation dataset built
    /// from them.
    /// </summary>
    public class objDataSR : ISR_Control_Data, IKVSR_Control_Data
    {
        /// <summary>
        /// Code of the SR list the loaded data belong to, written at the start of InitData.
        /// </summary>
        public int _iKod_do_C_SR_SEZNAM;

        #region objDataSR Members

        /// <summary>
        /// Working set of r_sr_vzorce, r_sr_koef and r_sr_hodnoty, changed by the update and save
        /// steps.
        /// </summary>
        private System.Data.DataSet _datasetVzorceAKoef;
        /// <summary>
        /// Copy taken right after loading; SaveData compares against it to find what changed.
        /// </summary>
        private System.Data.DataSet _OLD_datasetVzorceAKoef;
        /// <summary>
        /// SR lines of the list (kod, k_predch, k_typ_sr, setrid, vzorec, typ_vypoctu) ordered by
        /// setrid. The POL rows are built in this same order, and
        /// UpdateVysledekVypoctuDoTabulkyHodnot relies on that order.
        /// </summary>
        private System.Data.DataSet _dsSR;
        /// <summary>
        /// Owner that supplies the edited element, the selected predecessor node, the price type
        /// and whether the element is new; InitData and UpdateVysledekVypoctuDoTabulkyHodnot read
        /// it directly.
        /// </summary>
        public ucSDudaje hlavni;

        private TypCeny_Varianta _typCeny;
        /// <summary>
        /// Calculation dataset with POL, r_sr_vzorce and r_sr_koef tables; it is read by the grid
        /// and by the KVSR calculation.
        /// </summary>
        public VypocetniDataset_SR _vypocetDataSetSR;

        public objDataSR()
        {
        }
        /// <summary>
        /// Loads the SR lines and the stored formulas and coefficients for the element, then builds
        /// the calculation dataset. It uses the edited element for an existing item and the
        /// selected predecessor node for a new one.
        /// </summary>
        public void InitData(int iKod_do_C_SR_SEZNAM, int iKodVarianty, TypCeny_Varianta typCeny, int iKodObjektu, bool boolJeToZakladani)
        {
            this._iKod_do_C_SR_SEZNAM = iKod_do_C_SR_SEZNAM;
            _typCeny = typCeny;

            string[] arPole = { "kod", "k_predch", "k_typ_sr", "setrid", "vzorec", "typ_vypoctu" };
            // The filter uses the SR list code, and the lines come back ordered by setrid, which
            // becomes the row order of everything built from them.
            string pom_string = string.Format("k_sr={0} ORDER by setrid", iKod_do_C_SR_SEZNAM);
            _dsSR = AspeClient.modulAspe.GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_sr_pol", arPole, pom_string);
            int iKodRozpracovaneho = -1;
            int iKodPredchudceRozpracovaneho = -1;
            if (hlavni.isNew() == false)
            {
                IStavebniDil iRozpracovane = hlavni.Aktualni_IPrvek as IStavebniDil;
                iKodPredchudceRozpracovaneho = iRozpracovane.KodPredchudceRStrom;
                iKodRozpracovaneho = iRozpracovane.KodRStrom;
            }
            else
            {
                iKodPredchudceRozpracovaneho = hlavni.uzelPredchVybrane.KodPredchudceRStrom;
                iKodRozpracovaneho = hlavni.uzelPredchVybrane.KodRStrom;
            }

            _datasetVzorceAKoef = AspeClient.modulAspe.GlobalObj.modulAspeI.VratVzorceAKoefSRProVariantu2(iKod_do_C_SR_SEZNAM, iKodVarianty, iKodObjektu, iKodRozpracovaneho, iKodPredchudceRozpracovaneho, boolJeToZakladani);
            // Copy made before any change, so it serves as the baseline for SaveData.
            _OLD_datasetVzorceAKoef = _datasetVzorceAKoef.Copy();

            if (hlavni.isNew() == false)
            {
                // For an existing element with price type RucniZadani or AutomatickyVypocet, the
                // element builds the calculation dataset itself and nothing below runs.
                if ((hlavni._typCenyVar == TypCeny_Varianta.RucniZadani) || (hlavni._typCenyVar == TypCeny_Varianta.AutomatickyVypocet))
                {
                    IDatasety_KVSR ti = (hlavni.Aktualni_IPrvek as IStavebniDil) as IDatasety_KVSR;
                    ti.SR_VytvorVypocetniDataset(out _vypocetDataSetSR, _iKod_do_C_SR_SEZNAM, iKodVarianty);
                    return;
                }
            }

            // Reached by new elements and by existing ones whose price type is neither of the two
            // handled above; a previous calculation dataset is disposed before a new one replaces
            // it.
            if (hlavni.isNew()|| (hlavni._typCenyVar != TypCeny_Varianta.AutomatickyVypocet))
            {
                if (_vypocetDataSetSR != null)
                {
                    _vypocetDataSetSR.Dispose();
                }
				                
                _vypocetDataSetSR = new VypocetniDataset_SR();
                DataRow row = null;
                DataRow[] rowsVzorce = null;
                string[] arPoleTyp = { "znacka"};
                DataRow rowTyp = null;

                DataView dv1 = new DataView(_datasetVzorceAKoef.Tables["r_sr_hodnoty"]);

                // One POL row is created per SR line. It gets the line's first formula (matched by
                // k_psr), the stored prices of the first value row with the same k_typ_sr, and the
                // mark of its SR type.
                foreach (DataRow rowPomTab in (_dsSR.Tables[0]).Rows)
                {
                    row = _vypocetDataSetSR.POL.NewPOLRow();
                    row["kod"] = (int)rowPomTab["kod"];
                    row["k_predch"] = rowPomTab["k_predch"];

                    row["typ_vypoctu"] = Convert.ToInt32(rowPomTab["typ_vypoctu"]);

                    rowsVzorce = _datasetVzorceAKoef.Tables["r_sr_vzorce"].Select(string.Format("k_psr = {0}", (int)rowPomTab["kod"]));
                    if (rowsVzorce != null)
                        if (rowsVzorce.Length > 0)
                        {
                            row["k_vzorec"] = (int)rowsVzorce[0]["kod"];
                        }

                    dv1.RowFilter = string.Format("k_typ_sr = {0}", (int)rowPomTab["k_typ_sr"]);
                    if (dv1.Count > 0)
                    {
                        // Values are taken only when a stored row exists; otherwise the price
                        // columns are left as the new row has them.
                        row["oc"] = (decimal)dv1[0]["oc"];
                        row["nc"] = (decimal)dv1[0]["nc"];
                        row["oc_mena"] = (decimal)dv1[0]["oc_mena"];
                        row["zaklad1"] = (decimal)dv1[0]["zaklad1"];
                        row["zaklad2"] = (decimal)dv1[0]["zaklad2"];
                        row["zaklad3"] = (decimal)dv1[0]["zaklad3"];
                    }

                    // One lookup per line. It needs the type row to exist, since Rows[0] is read
                    // without a check.
                    rowTyp = modulAspe.GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_sr_typy", (int)rowPomTab["k_typ_sr"], arPoleTyp).Tables[0].Rows[0];

                    row["znacka"] = (string)rowTyp["znacka"];

               row["k_typ_sr"] = (int)rowPomTab["k_typ_sr"];

			   _vypocetDataSetSR.Tables["POL"].Rows.Add(row);
                }
               
                // All loaded formulas are copied so the calculation can resolve each line's
                // k_vzorec.
                foreach (DataRow rowPomTab in _datasetVzorceAKoef.Tables["r_sr_vzorce"].Rows)
                {
                    row = _vypocetDataSetSR.r_sr_vzorce.Newr_sr_vzorceRow();
                    row["kod"] = (int)rowPomTab["kod"];
                    row["vzorec"] = (string)rowPomTab["vzorec"];

                    _vypocetDataSetSR.Tables["r_sr_vzorce"].Rows.Add(row);
                }


                //Tady se projede strom směrem nahoru a koeficienty všech uzlů jsou přidány do dat pro výpočet.
                IPrvek iRozpr;
                if (this.hlavni.isNew() == false)
                {
                    iRozpr = this.hlavni.Aktualni_IPrvek;
                }
                else
                {
                    // For a new element the climb starts at the selected predecessor: at the
                    // variant itself when its code is the variant's root code, otherwise at the
                    // stage found by its code and parent code.
                    if (iKodRozpracovaneho != ((IRstrom)this.hlavni.AktVarianta).KodRStrom)
                    {
                        iRozpr = this.hlavni.AktVarianta.VratEtapu(iKodRozpracovaneho, iKodPredchudceRozpracovaneho);
                    }
                    else
                    {
                        iRozpr = this.hlavni.AktVarianta;
                    }
                }

                // Climbs from the edited node up to the order; each level adds
                // coefficients, and a coefficient taken at a lower level is not added again, so
                // the nearest definition wins.
                while (iRozpr.TypPrvku != TYP_UZLU.Zakazka)
                {
                    foreach (System.Data.DataRow rowPomTab in _datasetVzorceAKoef.Tables["r_sr_koef"].Rows)
                    {
                        // At an object level, only coefficient rows of type Etapa_r_etapy_var
                        // whose k_vety is that object's record code are taken.
                        if (iRozpr.TypPrvku == TYP_UZLU.Objekt)
                        {
                            //objekt
                            if (Convert.ToInt32(rowPomTab["typ_vety"]) == (int)TypVety_R_SR_KOEF.Etapa_r_etapy_var && (int)rowPomTab["k_vety"] == ((IEtapa)iRozpr).KodVety)
                            {
                                //Tady řeším to, že ne v každém objektu může být nadefinován stejný koeficient, ale mohou v nich být rozdílne koeficienty
                                if (_vypocetDataSetSR.r_sr_koef.Select(string.Format("k_vzorec = {0} AND TRIM(znacka) = '{1}'",
                                  (int)rowPomTab["k_vzorec"], ((string)rowPomTab["znacka"]).Trim())).Length <= 0)
                                {
                                    row = _vypocetDataSetSR.r_sr_koef.Newr_sr_koefRow();
                                    row["k_vzorec"] = (int)rowPomTab["k_vzorec"];
                                    row["koef"] = (decimal)rowPomTab["koef"];
                                    row["znacka"] = (string)rowPomTab["znacka"];
                                    _vypocetDataSetSR.r_sr_koef.Rows.Add(row);
                                }
                            }
                        }
                        else
                        {
                            // At any level that is neither object nor order, global
                            // Zakazka_r_zakazky rows are offered. They are skipped when the source
                            // already has an Etapa_r_etapy_var row for the same formula and mark,
                            // for any k_vety, or when the calculation set already has one. For
                            // example, a global K=1.1 and an object K=1.2 on formula 5 leave only
                            // 1.2.
                            if (Convert.ToInt32(rowPomTab["typ_vety"]) == (int)TypVety_R_SR_KOEF.Zakazka_r_zakazky)
                            {
                                //globální
                                if (_datasetVzorceAKoef.Tables["r_sr_koef"].Select(string.Format("k_vzorec = {0} AND typ_vety = {1} AND znacka = '{2}'",
                                   (int)rowPomTab["k_vzorec"], (int)TypVety_R_SR_KOEF.Etapa_r_etapy_var, (string)rowPomTab["znacka"])).Length <= 0
                                   && _vypocetDataSetSR.r_sr_koef.Select(string.Format("k_vzorec = {0} AND TRIM(znacka) = '{1}'",
                                   (int)rowPomTab["k_vzorec"], ((string)rowPomTab["znacka"]).Trim())).Length <= 0)
                                {
                                    row = _vypocetDataSetSR.r_sr_koef.Newr_sr_koefRow();
                                    row["k_vzorec"] = (int)rowPomTab["k_vzorec"];
                                    row["koef"] = (decimal)rowPomTab["koef"];
                                    row["znacka"] = (string)rowPomTab["znacka"];
                                    _vypocetDataSetSR.r_sr_koef.Rows.Add(row);
                                }
                            }
                        }
                    }

                    // Moves one level up; the loop ends at the order node, so every path is
                    // expected to reach one.
                    iRozpr = iRozpr.Parent;
                }
            }
        }

        /// <summary>
        /// Writes the calculated prices of the POL rows back into r_sr_hodnoty, or removes the
        /// stored value of a line whose prices are not to be kept. POL row i is taken as the result
        /// for _dsSR row i, so both must be in the same order.
        /// </summary>
        public void UpdateVysledekVypoctuDoTabulkyHodnot()
        {
            DataRow rowPomTab = null;
            DataRow rowNove = null;
            DataRow rowModifikovany = null;

            DataView dv1 = new DataView(_datasetVzorceAKoef.Tables["r_sr_hodnoty"]); 

            for (int inkreRowPom = _dsSR.Tables[0].Rows.Count - 1; inkreRowPom >= 0; --inkreRowPom)
            {
                rowPomTab = (_dsSR.Tables[0]).Rows[inkreRowPom];
                dv1.RowFilter = string.Format(string.Format("k_typ_sr = {0}", (int)rowPomTab["k_typ_sr"]));


                // Matched by position, not by kod.
                rowModifikovany = this._vypocetDataSetSR.Tables["POL"].Rows[inkreRowPom];

                // A line keeps stored prices when the variant price type is RezijniCena or
                // CenaPridana, or when the line itself is computed as ProjektovaSR; every other case
                // falls through to removal below.
                if ((hlavni._typCenyVar == TypCeny_Varianta.RezijniCena) || (hlavni._typCenyVar == TypCeny_Varianta.CenaPridana) || ((int)rowModifikovany["typ_vypoctu"] == (int)TypVypoctuSR.ProjektovaSR))
                {
                    // SeZadaniDilKalkul lines are never stored and fall through to removal.
                    if ((int)rowModifikovany["typ_vypoctu"] != (int)TypVypoctuSR.SeZadaniDilKalkul)
                    {
                        // TaktovanaPrace lines are stored only when they have no k_predch, that is
                        // only at the top of the tree.
                        if (((int)rowModifikovany["typ_vypoctu"] != (int)TypVypoctuSR.TaktovanaPrace) ||
                            ((int)rowModifikovany["typ_vypoctu"] == (int)TypVypoctuSR.TaktovanaPrace && rowModifikovany["k_predch"] == System.DBNull.Value))
                        {
                            //Kontrola, jestli nové hodnoty už nějaké existují. 
                            if ((int)dv1.Count > 0)
                            {
                                dv1[0]["nc"] = (decimal)rowModifikovany["nc"];
                                dv1[0]["oc"] = (decimal)rowModifikovany["oc"];
                                dv1[0]["oc_mena"] = (decimal)rowModifikovany["oc_mena"];
                                dv1[0]["zaklad1"] = (decimal)rowModifikovany["zaklad1"];
                                dv1[0]["zaklad2"] = (decimal)rowModifikovany["zaklad2"];
                                dv1[0]["zaklad3"] = (decimal)rowModifikovany["zaklad3"];
                            }
                            else
                            {
                                //Ne-neexistuje, ale nemusíme ukládat prázdný řádku.
                                if ((decimal)rowModifikovany["nc"] == System.Decimal.Zero && (decimal)rowModifikovany["oc"] == System.Decimal.Zero
                                    && (decimal)rowModifikovany["oc_mena"] == System.Decimal.Zero && (decimal)rowModifikovany["zaklad1"] == System.Decimal.Zero
                                    && (decimal)rowModifikovany["zaklad2"] == System.Decimal.Zero && (decimal)rowModifikovany["zaklad3"] == System.Decimal.Zero)
                                {
                                }
                                else
                                {
                                    rowNove = _datasetVzorceAKoef.Tables["r_sr_hodnoty"].NewRow();
                                    rowNove["k_typ_sr"] = (int)rowPomTab["k_typ_sr"];
                                    rowNove["nc"] = (decimal)rowModifikovany["nc"];
                                    rowNove["oc"] = (decimal)rowModifikovany["oc"];
                                    rowNove["oc_mena"] = (decimal)rowModifikovany["oc_mena"];
                                    rowNove["zaklad1"] = (decimal)rowModifikovany["zaklad1"];
                                    rowNove["zaklad2"] = (decimal)rowModifikovany["zaklad2"];
                                    rowNove["zaklad3"] = (decimal)rowModifikovany["zaklad3"];
                                    _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Rows.Add(rowNove);
                                }
                            }
                            // Skips the removal below for lines whose value was just stored.
                            continue;
                        }
                    }
                }

                //Jinak je potřeba položku při uložení naopak odebrat.
                DataRow[] rowPom2 = _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Select(string.Format(" k_typ_sr = {0}", (rowPomTab["k_typ_sr"])));
                // Only the first matching value row is removed, and only if one exists.
                if (rowPom2.Length > 0)
                {
                    DataRow row;
                    row = (DataRow)rowPom2[0];
                    _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Rows.Remove(row);
                }
            }

        }

        /// <summary>
        /// Ignores which row and column changed and rewrites the whole value table from the current
        /// calculation results.
        /// </summary>
        public void OsetritZmenuCeny(int iKodRadku, decimal decNoveCena, SloupceSR_Ext sloupecStromu)
        {
            UpdateVysledekVypoctuDoTabulkyHodnot();

        }
        /// <summary>
        /// Returns a new SR_Dataset whose CENY table holds kod and the six price columns of every
        /// POL row. DataTable column lookup is case-insensitive when unambiguous, so "OC_mena"
        /// finds the oc_mena column.
        /// </summary>
        public SR_Dataset VratAktualniCeny()
        {
            SR_Dataset dataObj = new SR_Dataset();
            DataRow row = null;
            foreach (System.Data.DataRow rowPomTab in _vypocetDataSetSR.Tables["POL"].Rows)
            {
                row = dataObj.CENY.NewRow();
                row["kod"] = (int)rowPomTab["kod"];
                row["OC_mena"] = (decimal)rowPomTab["OC_mena"];
                row["OC"] = (decimal)rowPomTab["OC"];
                row["NC"] = (decimal)rowPomTab["NC"];
                row["Zaklad1"] = (decimal)rowPomTab["Zaklad1"];
                row["Zaklad2"] = (decimal)rowPomTab["Zaklad2"];
                row["Zaklad3"] = (decimal)rowPomTab["Zaklad3"];
                dataObj.CENY.Rows.Add(row);
            }
            return dataObj;
        }
        #endregion

        #region ISR_Control_Data Members

        /// <summary>
        /// Always returns null; saving goes through the overload that takes a CSaveMultiPriprava.
        /// </summary>
        public System.Data.DataSet SaveData()
        {
            return null;
        }
        /// <summary>
        /// Adds the changes to formulas, coefficients and values to the multi-save. If anything
        /// throws before the end, the finally block clears all data gathered in MultiSejvik, and
        /// the exception still propagates.
        /// </summary>
        public void SaveData(AspeShared.CSaveMultiPriprava MultiSejvik)
        {
            bool boolOK = false;
            try
            {
                AspeShared.CPrvekSaveMultiPriprava iPrvek = null;
                // Formulas and coefficients are compared only when the baseline has at least one
                // formula row; otherwise only values are saved.
                if ((_OLD_datasetVzorceAKoef != null) && (_OLD_datasetVzorceAKoef.Tables["r_sr_vzorce"] != null)
                    && (_OLD_datasetVzorceAKoef.Tables["r_sr_vzorce"].Rows.Count > 0))
                {

                    iPrvek = MultiSejvik.NovyPrvek("r_sr_vzorce");
                    iPrvek.PridatTabulkuPorovnanim(_OLD_datasetVzorceAKoef.Tables["r_sr_vzorce"], _datasetVzorceAKoef.Tables["r_sr_vzorce"]);
                    // Links coefficient rows to the saved formulas through k_vzorec.
                    iPrvek.PridejVazbuNaJinyPrvek("r_sr_koef", "k_vzorec");


                    iPrvek = MultiSejvik.NovyPrvek("r_sr_koef");
                    //Smazání položek bez značky
                    for (int iPom = 0; iPom < (_datasetVzorceAKoef.Tables["r_sr_koef"].Rows.Count); iPom++)
                    {
                        DataRow row = null;
                        string b;
                        row = _datasetVzorceAKoef.Tables["r_sr_koef"].Rows[iPom];
                        // A mark that is null, empty or only whitespace counts as missing, and
                        // such coefficient rows are deleted.
                        if (row["znacka"] == System.DBNull.Value)
                        {
                            b = "";
                        }
                        else
                        {
                            b = ((string)row["znacka"]).Trim();
                        }
                        if (b == "")
                        {
                            row.Delete();
                        }
                        
                    }

// Accepting the changes removes the deleted rows from the working table, so the comparison with
// the baseline sees them as gone.
_datasetVzorceAKoef.Tables["r_sr_koef"].AcceptChanges();


                    iPrvek.PridatTabulkuPorovnanim(_OLD_datasetVzorceAKoef.Tables["r_sr_koef"], _datasetVzorceAKoef.Tables["r_sr_koef"]);
                }

				if (_OLD_datasetVzorceAKoef != null) 
				{
					// Value rows whose oc and nc are both zero are dropped, even if the other
					// columns are not zero.
					for (int iPom = 0; iPom < (_datasetVzorceAKoef.Tables["r_sr_hodnoty"].Rows.Count); iPom++)
					{
                        DataRow rowTest;
                        rowTest = _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Rows[iPom];
                        if (((decimal)rowTest["oc"] == Decimal.Zero) && ((decimal)rowTest["nc"] == Decimal.Zero))
                        {
                            _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Rows[iPom].Delete();
                        }
					}
					_datasetVzorceAKoef.Tables["r_sr_hodnoty"].AcceptChanges();

					iPrvek = MultiSejvik.NovyPrvek("r_sr_hodnoty");
					// Values are compared by k_typ_sr, and the codes of existing rows are kept.
					iPrvek.PridatTabulkuPorovnanimSeZachovanimPuvodnihoKodu(_OLD_datasetVzorceAKoef.Tables["r_sr_hodnoty"], _datasetVzorceAKoef.Tables["r_sr_hodnoty"], "k_typ_sr");
				}
				boolOK = true;
			}

			finally 
			{
				if (boolOK == false) 
				{
					MultiSejvik.RemoveAllData();
				}
			}
        }
        /// <summary>
        /// Builds the tree shown by the grid: one item per SR line with its type's mark, name and
        /// icon (icon 1 when none is set), typ_vypoctu as infocislo, and the line's first formula.
        /// Then all formulas follow, then the coefficients resolved in the calculation dataset, not
        /// the raw stored ones.
        /// </summary>
        public KVSR_Dataset VratDataStromu()
        {
            KVSR_Dataset returnDataset = new KVSR_Dataset();


            string[] polePole = { "znacka", "nazev", "k_ikona" };
            DataRow row;
            DataRow[] rowsVzorce;

            foreach (System.Data.DataRow rowPomTab in (_dsSR.Tables[0]).Rows)
            {

                row = modulAspe.GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_sr_typy", (int)rowPomTab["k_typ_sr"], polePole).Tables[0].Rows[0];

                DataRow rowPridani = null;
                rowPridani = returnDataset.PolozkyStromu.NewRow();
                rowPridani["kod"] = (int)rowPomTab["kod"];
                rowPridani["k_predch"] = rowPomTab["k_predch"];
                rowPridani["znacka"] = (string)row["znacka"];
                rowPridani["popis"] = modulAspe.GlobalObj.VratJakoTextIDBnull(row["nazev"]);

                rowPridani["infocislo"] = Convert.ToInt32(rowPomTab["typ_vypoctu"]);
                if (row["k_ikona"] == System.DBNull.Value)
                {
                    rowPridani["k_ikona"] = 1;
                }
                else
                {
                    rowPridani["k_ikona"] = (int)row["k_ikona"];
                }

                returnDataset.PolozkyStromu.Rows.Add(rowPridani);
				
                rowsVzorce = _datasetVzorceAKoef.Tables["r_sr_vzorce"].Select(string.Format("k_psr = {0}", (int)rowPomTab["kod"]));
                if (rowsVzorce != null)
                    if (rowsVzorce.Length > 0)
                    {
                        // Set after the row is added, which still updates the added row.
                        rowPridani["k_vzorec"] = (int)rowsVzorce[0]["kod"];
                    }
            }

            foreach (DataRow rowPomTab in _datasetVzorceAKoef.Tables["r_sr_vzorce"].Rows)
            {
                returnDataset.Vzorce.AddVzorceRow((int)rowPomTab["kod"],
                    (string)rowPomTab["vzorec"]);
            }

            foreach (DataRow rowPomTab in _vypocetDataSetSR.r_sr_koef.Rows)
            {
                DataRow rowPridani = null;
                rowPridani = returnDataset.Koeficienty.NewRow();
                rowPridani["k_vzorec"] = (int)rowPomTab["k_vzorec"];
                rowPridani["koef"] = (decimal)rowPomTab["koef"];
                rowPridani["znacka"] = (string)rowPomTab["znacka"];
                returnDataset.Koeficienty.Rows.Add(rowPridani);
            }

            return returnDataset;
        }



        /// <summary>
        /// Empty: formula changes reported by the grid are not handled here.
        /// </summary>
        public void OsetritZmenuVzorce(int iKodVzorce, string novyVzorec, Hashtable tableKoef)
        {
        }

        #endregion

        #region IKVSR_Control_Data Members

        /// <summary>
        /// Always false, so no cell of the grid is editable through this data object.
        /// </summary>
        public bool JePovolenaEditace(int iKodRadku, int iIndexSloupce)
        {
            return false;

        }

        /// <summary>
        /// Empty: no drop-down form is prepared for any cell.
        /// </summary>
        public void InicializujDropDownForm(int iKodRadku, int iIndexSloupce, modulAspe.UzitecneTridy.DropDownFormInKV.DropDownFormInKV dropik, int iKodVzorce)
        {
        }


	#endregion
    }
}
