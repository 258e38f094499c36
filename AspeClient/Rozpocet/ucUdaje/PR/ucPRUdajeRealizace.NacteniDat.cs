/*
 * Fills the realization tab of one item with figures that are derived rather than edited. It
 * combines values from the owning ucPRUdaje (Zahajeni, Dokonceni, JNC, JOC and the quantity on its
 * price tab) with figures queried from the module control. It counts working days between the
 * stored dates with AspeSdilene.Kalendar, subtracting the interruption rows in VetaDS, and from
 * these gets durations, performance, planned quantity and the price and margin boxes. Init must
 * run before DoDatabindings, because it stores ucPr and the dates that the calculation reads.
 * VetaDSSave copies the two editable fields back into ucPr, and the Validated handlers keep the
 * remaining duration and performance consistent with each other.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using QuareNia.Tools;
using AspeClient.Tools.Resources;
using AspeClient.Tools;
using AspeServer.Interface;
using C1.Win.C1Input;
using System.ComponentModel;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    public partial class ucPRUdajeRealizace:ucUdajeBase
    {
        /// <summary>
        /// Set through SetmodulRozpocetControlRef. While it is null, DoDatabindings puts 0 into the
        /// done boxes and null into the invoiced and margin boxes, rather than querying.
        /// </summary>
        modulRozpocetControl _modulRozpocetControlRef;
        //obsah ucPRTabCen
        ucPRUdaje ucPr;

        #region DateTimePickery
        /// <summary>
        /// Set in Init, falling back to the variant's "zahajeni" when the property is null or
        /// DBNull. DoDatabindings raises it to one day before ucPr.Zahajeni if it is earlier, and
        /// the raised value stays in the field.
        /// </summary>
        DateTime termin_cerpani;       //    ze zakazky
        /// <summary>
        /// Set in Init, falling back to the variant's "dokonceni" when null or DBNull. It is
        /// clamped the same way as termin_cerpani, and its next day starts the period and plan
        /// windows.
        /// </summary>
        DateTime datum_uzaverky;       //     ze zakazky
        #endregion

        /// <summary>
        /// Reset to false at the end of Init.
        /// </summary>
        public bool _boolJeZmena;
        /// <summary>
        /// True while DoDatabindings writes values into the boxes, and false again just before
        /// binding resumes.
        /// </summary>
        public bool _boolProbihaInit;
        /// <summary>
        /// Working days of interruptions that overlap the window from the day after datum_uzaverky
        /// to ucPr.Dokonceni. It is recomputed on every DoDatabindings.
        /// </summary>
        int PreruseniDatUzDok;
        /// <summary>
        /// Working days of interruptions that overlap the window from the day after termin_cerpani
        /// to ucPr.Dokonceni.
        /// </summary>
        int PreruseniZaTerminemCerpani;
        /// <summary>
        /// Working days of interruptions up to termin_cerpani. This is subtracted from the total
        /// duration counted from ucPr.Zahajeni.
        /// </summary>
        int PreruseniZahTerCerp;

        #region Controls
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.SplitContainer splitContainer1;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelRealizaceCinnosti;
        private System.Windows.Forms.Label labelMJ;
        public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookMJ;
        private System.Windows.Forms.Label labelMnozstvi;
        public c1TextBoxMyExt c1BoxMnozstvi;
        private System.Windows.Forms.Label labelProvedeno;
        public c1TextBoxMyExt c1BoxProvedenoCelkem;
        private System.Windows.Forms.Label labelZbyva;
        public c1TextBoxMyExt c1BoxProvedenoZbyva;
        public c1TextBoxMyExt c1BoxVykonZbyva;
        public c1TextBoxMyExt c1BoxDobaZbyva;
        private System.Windows.Forms.Label labelDoba;
        public System.Windows.Forms.PictureBox pbVarning;
        public c1TextBoxMyExt c1BoxCenaCelkem;
        public c1TextBoxMyExt c1BoxCenaZbyva;
        private QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox checkBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        public c1TextBoxMyExt c1BoxProvedenoObdobi;
        private System.Windows.Forms.Label label3;
        public c1TextBoxMyExt c1BoxProvedenoPlan;
        public c1TextBoxMyExt c1BoxVykonObdobi;
        public c1TextBoxMyExt c1BoxVykonCelkem;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        public c1TextBoxMyExt c1BoxVykonPlan;
        public c1TextBoxMyExt c1BoxDobaPlan;
        public c1TextBoxMyExt c1BoxDobaObdobi;
        public c1TextBoxMyExt c1BoxDobaCelkem;
        public c1TextBoxMyExt c1BoxCenaPlan;
        public c1TextBoxMyExt c1BoxCenaObdobi;
        public c1TextBoxMyExt c1BoxDobaZaTerminem;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel groupBox2;
        public System.Windows.Forms.PictureBox pbError;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelCenovaKalkulace;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        public c1TextBoxMyExt c1BoxCelkMarzeP;
        public c1TextBoxMyExt c1BoxZbyvaMarzeP;
        public c1TextBoxMyExt c1BoxDosudMarzeP;
        public c1TextBoxMyExt c1BoxJedMarzeP;
        public c1TextBoxMyExt c1BoxCelkMarze;
        public c1TextBoxMyExt c1BoxZbyvaMarze;
        public c1TextBoxMyExt c1BoxDosudMarze;
        public c1TextBoxMyExt c1BoxJedMarze;
        public c1TextBoxMyExt c1BoxCelkNaklady;
        public c1TextBoxMyExt c1BoxZbyvaNaklady;
        public c1TextBoxMyExt c1BoxDosudNaklady;
        public c1TextBoxMyExt c1BoxJedNaklady;
        public c1TextBoxMyExt c1BoxCelkFakturace;
        public c1TextBoxMyExt c1BoxZbyvaFakturace;
        public c1TextBoxMyExt c1BoxDosudFakturace;
        public c1TextBoxMyExt c1BoxJedFakturace;
        public c1TextBoxMyExt c1BoxOdbytCelkem;
        private System.Windows.Forms.Label label7;
        public c1TextBoxMyExt c1BoxOdbytObdobi;
        public c1TextBoxMyExt c1BoxOdbytZbyva;
        public c1TextBoxMyExt c1BoxOdbytPlan;
        #endregion

        #region Get/Set

        /// <summary>
        /// Forwards ucPr.FrmZahajeni, so ucPr must already have been set by Init.
        /// </summary>
        public DateTime FrmZahajeni
        {
            get { return ucPr.FrmZahajeni; }
        }
        /// <summary>
        /// Forwards ucPr.Dokonceni, not a separate form value.
        /// </summary>
        public DateTime FrmDokonceni
        {
            get { return ucPr.Dokonceni; }
        }

        /// <summary>
        /// Y coordinate just below the realization panel, with a 2 pixel gap, for placing content
        /// beneath it.
        /// </summary>
        public int TopDatumy
        {
            get
            {
                return asPanelRealizaceCinnosti.Top + asPanelRealizaceCinnosti.Height+2;
            }
        }

        /// <summary>
        /// Copies produktivita and dodrzovat_vykon from this control's first row into ucPr's first
        /// row. It then accepts the changes and returns a copy of that table in a new DataSet. A
        /// copy is needed because a DataTable that already belongs to a DataSet cannot be added to
        /// another one. Both tables must have a row 0.
        /// </summary>
        public DataSet VetaDSSave()
        {
            DataSet ds = new DataSet();
            ucPr.VetaDT.Rows[0]["produktivita"] = VetaDT.Rows[0]["produktivita"];
            ucPr.VetaDT.Rows[0]["dodrzovat_vykon"] = VetaDT.Rows[0]["dodrzovat_vykon"];
            ucPr.VetaDT.AcceptChanges();
            ds.Tables.Add(ucPr.VetaDT.Copy());
            return ds;

        }

        #endregion

        /// <summary>
        /// Defaults only. Init overwrites both with the price tab's settings, and the JOC count
        /// sets the decimal places of the price calculation boxes.
        /// </summary>
        int PocetDesMistCOC = 2;
        int PocetDesMistJOC = 2;

        #region Constructor

        /// <summary>
        /// Calls Init only at run time. At design time no designer host may be present and the
        /// license usage mode must not be Designtime, so Init's variant and ucPr calls are skipped
        /// in the designer.
        /// </summary>
        public ucPRUdajeRealizace(IVarianta var, ucPRUdaje ucPR)
            :
            base(var)
        {
            InitializeComponent();
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
            {
                object x = AktVarianta.VratVlastnost("typ_hgm");
                // Restores the splitter position before Init fills the boxes.
                InicializujSplitter();
                if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                {
                    Init(var, ucPR);
                }
            }
        }
        #endregion

        /// <summary>
        /// Must be called before the next DoDatabindings for the done, invoiced and margin figures
        /// to be loaded instead of zeroed or nulled.
        /// </summary>
        public void SetmodulRozpocetControlRef(modulRozpocetControl mrcref)
        {
            _modulRozpocetControlRef = mrcref;
        }

        /// <summary>
        /// The base Init runs first, then the two dates are read, then ucPr is stored. The format
        /// copying below reads ucPr.ucPRTabCen, so ucPr must be assigned before it.
        /// </summary>
        public void Init(IVarianta var, ucPRUdaje ucPR)
        {
            Init(var);
            
            // A missing termin_cerpani means the zahajeni value is used, which is cast directly to
            // DateTime and must therefore be a date.
            object termin_cerpaniOBJ = var.VratVlastnost("termin_cerpani");
            if (termin_cerpaniOBJ == null || termin_cerpaniOBJ == System.DBNull.Value)
              termin_cerpani = (DateTime)var.VratVlastnost("zahajeni");
            else
              termin_cerpani = (DateTime)termin_cerpaniOBJ;

            // A missing dat_uzaverky falls back to dokonceni in the same way.
            object datum_uzaverkyOBJ = var.VratVlastnost("dat_uzaverky");
            if (datum_uzaverkyOBJ == null || datum_uzaverkyOBJ == System.DBNull.Value)
              datum_uzaverky = (DateTime)var.VratVlastnost("dokonceni");
            else
              datum_uzaverky = (DateTime)datum_uzaverkyOBJ;

            // Every box gets the custom format of the price tab's quantity box, so quantities and
            // amounts here display like the price tab.
            ucPr = ucPR;
            //nastavení formátu boxů dle boxů v tabulce cen
            //mnozstvi
            c1BoxVykonZbyva.CustomFormat = c1BoxDobaZbyva.CustomFormat =
            c1BoxProvedenoZbyva.CustomFormat = c1BoxProvedenoCelkem.CustomFormat = c1BoxProvedenoObdobi.CustomFormat =
            c1BoxProvedenoPlan.CustomFormat = c1BoxCenaCelkem.CustomFormat = c1BoxOdbytCelkem.CustomFormat =
            c1BoxVykonCelkem.CustomFormat = c1BoxVykonObdobi.CustomFormat = c1BoxVykonPlan.CustomFormat = c1BoxDobaCelkem.CustomFormat =
            c1BoxDobaObdobi.CustomFormat = c1BoxDobaPlan.CustomFormat = c1BoxCenaZbyva.CustomFormat = c1BoxDobaZaTerminem.CustomFormat =
            c1BoxOdbytZbyva.CustomFormat = c1BoxOdbytPlan.CustomFormat = c1BoxOdbytObdobi.CustomFormat = c1BoxCenaObdobi.CustomFormat =
            c1BoxCenaPlan.CustomFormat = c1BoxCenaObdobi.CustomFormat = c1BoxMnozstvi.CustomFormat = ucPr.ucPRTabCen.c1BoxMnozstvi.CustomFormat;

            // FormatType must be CustomFormat, or the CustomFormat string set above is not
            // applied.
            c1BoxVykonZbyva.FormatType = c1BoxDobaZbyva.FormatType =
            c1BoxProvedenoZbyva.FormatType = c1BoxProvedenoCelkem.FormatType = c1BoxProvedenoObdobi.FormatType =
            c1BoxProvedenoPlan.FormatType = c1BoxCenaCelkem.FormatType = c1BoxOdbytCelkem.FormatType =
            c1BoxVykonCelkem.FormatType = c1BoxVykonObdobi.FormatType = c1BoxVykonPlan.FormatType = c1BoxDobaCelkem.FormatType =
            c1BoxDobaObdobi.FormatType = c1BoxDobaPlan.FormatType = c1BoxCenaZbyva.FormatType = c1BoxDobaZaTerminem.FormatType =
            c1BoxOdbytZbyva.FormatType = c1BoxOdbytPlan.FormatType = c1BoxOdbytObdobi.FormatType = c1BoxCenaObdobi.FormatType =
            c1BoxCenaPlan.FormatType = c1BoxCenaObdobi.FormatType = c1BoxMnozstvi.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;

            // Only the JOC count is applied below, to all sixteen price calculation boxes.
            PocetDesMistCOC = ucPr.ucPRTabCen.PocetDesMistCOC;
            PocetDesMistJOC = ucPr.ucPRTabCen.PocetDesMistJOC;
            // Sets the decimal places through each box's own CultureInfo number format.
            c1BoxJedFakturace.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxJedNaklady.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxJedMarze.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxJedMarzeP.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxCelkFakturace.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxCelkNaklady.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxCelkMarze.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxCelkMarzeP.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxDosudFakturace.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxDosudNaklady.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxDosudMarze.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxDosudMarzeP.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxZbyvaFakturace.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxZbyvaNaklady.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxZbyvaMarze.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            c1BoxZbyvaMarzeP.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;

            // Filling boxes during Init is not treated as a user change.
            _boolJeZmena = false;
        }


        /// <summary>
        /// Reloading is delegated entirely to the owning ucPRUdaje for the given tree node.
        /// </summary>
        public void NactiDataucUdaje(TreeNode tn)
        {
            ucPr.NactiZnovu(tn);
        }
        /// <summary>
        /// načti splitter distance
        /// </summary>
        void InicializujSplitter()
        {
            // The position is read from application settings under MODULROZPOCET, the same key
            // InnerControlStop writes. The stored object must be a boxed int for the cast to
            // succeed.
            object obj = SdileneObjekty.AspeAppSettings.VratHodnotu("MODULROZPOCET", "splitContainer1.SplitterDistance");
            if (obj != null)
            {
                splitContainer1.SplitterDistance =(int) obj;
            }
        }
        
        /// <summary>
        /// Saves the splitter position so that InicializujSplitter can restore it next time.
        /// </summary>
        public override void InnerControlStop()
        {
            SdileneObjekty.AspeAppSettings.NastavHodnotu("MODULROZPOCET", "splitContainer1.SplitterDistance", splitContainer1.SplitterDistance);
        }


        /// <summary>
        /// Metoda nacte data z CastiRSTrom do databindsource 
        /// </summary>
        protected override bool DoDatabindings(bool JenRefresh)
        {
            // The base call runs first, so VetaDS and VetaDT are available to the code below.
            base.DoDatabindings(JenRefresh);
            // On a full load a new Aktualni.PolRozp is built for the selected node from the
            // variant's budget item and VetaDS.
            if (!JenRefresh)
            {
                //alokace aktualni.PoleroProzpu
                Aktualni.PolRozp = new Aktualni(AktVarianta.VratPolozkuRozpoctu(uzelVybrane.KodRStrom, uzelVybrane.KodPredchudceRStrom), VetaDS);
                
            }
            //jinak je při resetu mode je použito staré VetaDS,které po předchozím aktualizačním režimu zůstalo naplněné aktuálními daty a v hgm se z nich bere schválně
            else
            {
                // On refresh the dataset is replaced by a copy. The same copy is assigned to both
                // this control and Aktualni.PolRozp, and VetaDT is re-pointed at its first table.
                var vdsrefresh = VetaDS.Copy();
                VetaDS = Aktualni.PolRozp.VetaDS = vdsrefresh;
                VetaDT = VetaDS.Tables[0];
            }
            _boolProbihaInit = true;
            //načtu provedeno
            if (_modulRozpocetControlRef!=null)
            {
                // VratProvedenoObdobi covers the days from the day after datum_uzaverky through
                // termin_cerpani. It runs before the clamp below, so on a first load it sees the
                // unclamped dates.
                c1BoxProvedenoCelkem.Value = _modulRozpocetControlRef.VratProvedeno(ucPr.KodVety);
                   c1BoxProvedenoObdobi.Value = _modulRozpocetControlRef.VratProvedenoObdobi(ucPr.KodVety, datum_uzaverky.AddDays(1), termin_cerpani);
            }
            //jinak reset nebo před zobrazením první nodu
            else
            {
                // The boxes are given decimal zeros because the arithmetic below casts them to
                // decimal.
                c1BoxProvedenoCelkem.Value = 0m;
                c1BoxProvedenoObdobi.Value = 0m;
            }

            // A date before ucPr.Zahajeni becomes the day before it, so the working-day windows
            // that start the next day begin at Zahajeni.
            if (datum_uzaverky < ucPr.Zahajeni)
            {
                datum_uzaverky = ucPr.Zahajeni.AddDays(-1);
            }
            if (termin_cerpani < ucPr.Zahajeni)
            {
                termin_cerpani = ucPr.Zahajeni.AddDays(-1);
            }

            #region dny od uzavery do dokonceni + brání záporným datumům pro dokoncení
            // Each interruption row is tested against the window S..D, where S is the day after
            // datum_uzaverky and D is ucPr.Dokonceni. If the row covers the whole window, S..D is
            // counted. If the row lies inside it, od.._do is counted. If the row starts before S
            // and ends inside the window, S.._do is counted. The rows' od and do must be non-null
            // dates.
            PreruseniDatUzDok = 0;
            if ((VetaDS != null) && (VetaDS.Tables.Contains("r_polozky_preruseni")) && (VetaDS.Tables["r_polozky_preruseni"].Rows.Count > 0))
            {
                foreach (DataRow row in VetaDS.Tables["r_polozky_preruseni"].Rows)
                {
                    DateTime od = (DateTime)row["od"];
                    DateTime _do = (DateTime)row["do"];
                    if (((datum_uzaverky.AddDays(1) >= od) && (ucPr.Dokonceni <= _do)))
                    {
                        PreruseniDatUzDok += AspeSdilene.Kalendar.Instance.PocetPracovnichDni(datum_uzaverky.AddDays(1), ucPr.Dokonceni);
                    }
                    else if ((datum_uzaverky.AddDays(1) <= od) && (ucPr.Dokonceni >= _do))
                    {
                        PreruseniDatUzDok += AspeSdilene.Kalendar.Instance.PocetPracovnichDni(od, _do);
                    }
                    else if ((datum_uzaverky.AddDays(1) > od) && (datum_uzaverky.AddDays(1) <= _do) && (ucPr.Dokonceni >= _do))
                    {
                        PreruseniDatUzDok += AspeSdilene.Kalendar.Instance.PocetPracovnichDni(datum_uzaverky.AddDays(1), _do);
                    }
                }
            }

            // The same three-case overlap test is applied, with the window starting the day after
            // termin_cerpani.
            PreruseniZaTerminemCerpani = 0;
            if ((VetaDS != null) && (VetaDS.Tables.Contains("r_polozky_preruseni")) && (VetaDS.Tables["r_polozky_preruseni"].Rows.Count > 0))
            {
                foreach (DataRow row in VetaDS.Tables["r_polozky_preruseni"].Rows)
                {
                    DateTime od = (DateTime)row["od"];
                    DateTime _do = (DateTime)row["do"];
                    if (((termin_cerpani.AddDays(1) >= od) && (ucPr.Dokonceni <= _do)))
                    {
                        PreruseniZaTerminemCerpani += AspeSdilene.Kalendar.Instance.PocetPracovnichDni(termin_cerpani.AddDays(1), ucPr.Dokonceni);
                    }
                    else if ((termin_cerpani.AddDays(1) <= od) && (ucPr.Dokonceni >= _do))
                    {
                        PreruseniZaTerminemCerpani += AspeSdilene.Kalendar.Instance.PocetPracovnichDni(od, _do);
                    }
                    else if ((termin_cerpani.AddDays(1) > od) && (termin_cerpani.AddDays(1) <= _do) && (ucPr.Dokonceni >= _do))
                    {
                        PreruseniZaTerminemCerpani += AspeSdilene.Kalendar.Instance.PocetPracovnichDni(termin_cerpani.AddDays(1), _do);
                    }
                }
            }

            // A row ending on or before termin_cerpani counts in full. A row that spans
            // termin_cerpani counts od through termin_cerpani.
            PreruseniZahTerCerp = 0;
            if ((VetaDS != null) && (VetaDS.Tables.Contains("r_polozky_preruseni")) && (VetaDS.Tables["r_polozky_preruseni"].Rows.Count > 0))
            {
                foreach (DataRow row in VetaDS.Tables["r_polozky_preruseni"].Rows)
                {
                    DateTime od = (DateTime)row["od"];
                    DateTime _do = (DateTime)row["do"];
                    if (_do <= termin_cerpani)
                    {
                        PreruseniZahTerCerp += AspeSdilene.Kalendar.Instance.PocetPracovnichDni(od, _do);
                    }
                    else if (od <= termin_cerpani && _do >= termin_cerpani)
                    {
                        PreruseniZahTerCerp += AspeSdilene.Kalendar.Instance.PocetPracovnichDni(od, termin_cerpani);
                    }
                }
            }
            #endregion
            //tabulka z levé záložky-TAB CEN:musím zde císt datasource,protože pokud jsou otevřné dvě záložky-tabulkaCen a tahle,tak zatímco tu nahrazuju
            //databindings,tak levá tab se načítá ze zobrazené tabulky-kde se ještě nestihlo dodělat
            decimal mnozstvi = (ucPr.ucPRTabCen.c1BoxMnozstvi.Value is decimal) ? (decimal)ucPr.ucPRTabCen.c1BoxMnozstvi.Value : (decimal)((DataTable)ucPr.ucPRTabCen.c1BoxMnozstvi.DataSource).Rows[0]["mnozstvi"];
            
            
            // The quantity is taken from the price tab's box when it holds a decimal; otherwise it
            // comes from row 0 of that box's data source.
            c1BoxMnozstvi.Value = mnozstvi;

            //POZN.---chyba-nebraly se udaje do vettad
            BindControl(checkBox1, "Checked", VetaDT, "dodrzovat_vykon");
            // Both values must already be decimals; without the control reference the done
            // boxes hold 0.
            c1BoxProvedenoZbyva.Value = ((decimal)c1BoxMnozstvi.Value - (decimal)c1BoxProvedenoCelkem.Value);

            //tohle nechceme editovat-jen nastavit z výsledku vyššího kalkulu
            c1BoxProvedenoZbyva.JeZmenen = false;

            // The total duration is the working days from ucPr.Zahajeni to termin_cerpani, minus
            // the interruptions up to termin_cerpani.
            c1BoxDobaCelkem.Value = AspeSdilene.Kalendar.Instance.PocetPracovnichDni(ucPr.Zahajeni, termin_cerpani) - PreruseniZahTerCerp;
            // Interruptions after datum_uzaverky minus those after termin_cerpani leaves those
            // between the two dates. For example, with 5 and 2 interruption days, 3 days are
            // subtracted.
            c1BoxDobaObdobi.Value = AspeSdilene.Kalendar.Instance.PocetPracovnichDni(datum_uzaverky.AddDays(1), termin_cerpani) - (PreruseniDatUzDok - PreruseniZaTerminemCerpani);
            c1BoxDobaPlan.Value = AspeSdilene.Kalendar.Instance.PocetPracovnichDni(datum_uzaverky.AddDays(1), termin_cerpani) - (PreruseniDatUzDok - PreruseniZaTerminemCerpani);
            // Binding produktivita fills c1BoxVykonZbyva, which is read straight after and must
            // therefore hold a decimal.
            BindControl(c1BoxVykonZbyva, "Value", VetaDT, "produktivita");
            decimal prod = (decimal)Row0["produktivita"];
            // Zero performance gives a zero remaining duration instead of dividing by zero.
            if ((decimal)c1BoxVykonZbyva.Value == 0)
            {
                c1BoxDobaZbyva.Value = 0;
            }
            else
            {
                // The remaining duration is rounded up to whole days. For example, 10 remaining at
                // 3 per day gives 3.33, which becomes 4.
                c1BoxDobaZbyva.Value = Math.Ceiling(((decimal)c1BoxProvedenoZbyva.Value / (decimal)c1BoxVykonZbyva.Value));
            }

            //výkon se dopočítává
            if ((decimal)c1BoxDobaCelkem.Value == 0)
            {
                // Performance over the total and the period is done quantity divided by working
                // days, or 0 when there are no days.
                c1BoxVykonCelkem.Value = 0;
            }
            else
            {
                c1BoxVykonCelkem.Value = (decimal)c1BoxProvedenoCelkem.Value / (decimal)c1BoxDobaCelkem.Value;
            }
            if ((decimal)c1BoxDobaObdobi.Value == 0)
            {
                c1BoxVykonObdobi.Value = 0;

            }
            else
            {
                c1BoxVykonObdobi.Value = (decimal)c1BoxProvedenoObdobi.Value / (decimal)c1BoxDobaObdobi.Value;
            }

            // The working days from the day after datum_uzaverky to ucPr.Dokonceni, minus the
            // interruptions in that window, form the base for spreading the plan.
            int DobaTotPlaPro = AspeSdilene.Kalendar.Instance.PocetPracovnichDni(datum_uzaverky.AddDays(1), ucPr.Dokonceni) - PreruseniDatUzDok;
            if (DobaTotPlaPro == 0)
            {
                // With no plan days, the planned quantity and everything derived from it is left
                // empty.
                c1BoxProvedenoPlan.Value = null;
            }
            else
            {
                // The quantity still open at the period start is spread evenly over the plan days
                // and scaled to c1BoxDobaPlan. For example, with mnozstvi 100, done total 40 and
                // period 10, 70 is open; over 35 days with DobaPlan 10 this gives 70 / 35 × 10 =
                // 20.
                c1BoxProvedenoPlan.Value = ((((decimal)c1BoxMnozstvi.Value - (decimal)c1BoxProvedenoCelkem.Value + (decimal)c1BoxProvedenoObdobi.Value) / DobaTotPlaPro) * (decimal)c1BoxDobaPlan.Value);
            }
            // The null planned quantity is not read when DobaTotPlaPro is 0, because that check
            // comes before the division.
            if ((decimal)c1BoxDobaPlan.Value == 0 || DobaTotPlaPro == 0)
            {
                c1BoxVykonPlan.Value = null;
            }
            else
            {
                c1BoxVykonPlan.Value = (decimal)c1BoxProvedenoPlan.Value / (decimal)c1BoxDobaPlan.Value;
            }
            // The working days from the day after termin_cerpani to ucPr.Dokonceni, minus the
            // interruptions in that window.
            c1BoxDobaZaTerminem.Value = AspeSdilene.Kalendar.Instance.PocetPracovnichDni(termin_cerpani.AddDays(1), ucPr.Dokonceni) - PreruseniZaTerminemCerpani;

            #region Podklady k plánu a ekonomice
            //přeneseno z detailu,takže se členské promenné nemusí posílat a nebudou již reloadovány v detailu,k nahrání ceny budeme potřebovat info o id zakazky a id varianty zakazky
            if (_modulRozpocetControlRef != null)
            {
                // The module's NC invoice amount is added to JNC times the period's done quantity,
                // and the next line does the same with the OC amount and JOC.
                c1BoxCenaCelkem.Value = _modulRozpocetControlRef.VratCenuFakturyNC(ucPr.KodVety) + ucPr.JNC * (decimal)c1BoxProvedenoObdobi.Value;

                c1BoxOdbytCelkem.Value = _modulRozpocetControlRef.VratCenuFakturyOC(ucPr.KodVety) + ucPr.JOC * (decimal)c1BoxProvedenoObdobi.Value;
            }
            //jinak null,abychom nebrali co náhodou bylo v ucPR naposledy uloženo
            else
            {
                // These boxes are set to null rather than left holding values from the previous
                // item.
                c1BoxCenaCelkem.Value = null;

                c1BoxOdbytCelkem.Value = null;
            }
            // Each remaining price box is the unit price times the matching quantity box, for the
            // period, the plan and the remainder.
            c1BoxCenaObdobi.Value = ucPr.JNC * (decimal)c1BoxProvedenoObdobi.Value;
            c1BoxOdbytObdobi.Value = ucPr.JOC * (decimal)c1BoxProvedenoObdobi.Value;
            if (DobaTotPlaPro == 0)
            {
                c1BoxCenaPlan.Value = null;
                c1BoxOdbytPlan.Value = null;
            }
            else
            {
                c1BoxCenaPlan.Value = ucPr.JNC * (decimal)c1BoxProvedenoPlan.Value;
                c1BoxOdbytPlan.Value = ucPr.JOC * (decimal)c1BoxProvedenoPlan.Value;
            }
            c1BoxCenaZbyva.Value = ucPr.JNC * (decimal)c1BoxProvedenoZbyva.Value;
            c1BoxOdbytZbyva.Value = ucPr.JOC * (decimal)c1BoxProvedenoZbyva.Value;

            #endregion

            #region Cenová kalkulace
            // JOC and JNC are shown as unit values, and their difference is shown as the unit
            // margin.
            c1BoxJedFakturace.Value = ucPr.JOC;
            c1BoxJedNaklady.Value = ucPr.JNC;
            c1BoxJedMarze.Value = (ucPr.JOC - ucPr.JNC);
            // The margin percentage is taken relative to JOC. For example, JOC 200 and JNC 150
            // give 25. When JOC is 0 the box is null, to avoid dividing by zero.
            if (ucPr.JOC != 0)
            {
                c1BoxJedMarzeP.Value = (ucPr.JOC - ucPr.JNC) / ucPr.JOC * 100;
            }
            else
            {
                c1BoxJedMarzeP.Value = null;
            }
            if (_modulRozpocetControlRef != null)
            {
                // VratCerpano's quantity times JOC fills the Dosud invoicing box, while Dosud
                // costs reuse c1BoxCenaCelkem, which is set in the same non-null branch above.
                decimal dosud = _modulRozpocetControlRef.VratCerpano(ucPr.KodVety);
                c1BoxDosudFakturace.Value = dosud * ucPr.JOC;
                c1BoxDosudNaklady.Value = c1BoxCenaCelkem.Value;
                c1BoxDosudMarze.Value = (decimal)c1BoxDosudFakturace.Value - (decimal)c1BoxDosudNaklady.Value;
                if ((decimal)c1BoxDosudFakturace.Value != 0)
                    c1BoxDosudMarzeP.Value = (decimal)c1BoxDosudMarze.Value / (decimal)c1BoxDosudFakturace.Value * 100;
                else c1BoxDosudMarzeP.Value = null;

                // dosud is reused for mnozstvi minus the drawn quantity, which feeds the Zbyva
                // invoicing. Zbyva costs reuse c1BoxCenaZbyva.
                dosud = (decimal)c1BoxMnozstvi.Value - dosud;
                c1BoxZbyvaFakturace.Value = dosud * ucPr.JOC;
                c1BoxZbyvaNaklady.Value = c1BoxCenaZbyva.Value;
                c1BoxZbyvaMarze.Value = (decimal)c1BoxZbyvaFakturace.Value - (decimal)c1BoxZbyvaNaklady.Value;
                if ((decimal)c1BoxZbyvaFakturace.Value != 0)
                    c1BoxZbyvaMarzeP.Value = (decimal)c1BoxZbyvaMarze.Value / (decimal)c1BoxZbyvaFakturace.Value * 100;
                else c1BoxZbyvaMarzeP.Value = null;
            }
            else
            {
                // Without the module control, none of the Dosud or Zbyva figures can be computed,
                // so all of them are cleared.
                c1BoxDosudFakturace.Value = null;
                c1BoxDosudNaklady.Value = null;
                c1BoxDosudMarze.Value = null;
                c1BoxDosudMarzeP.Value = null;
                c1BoxZbyvaFakturace.Value = null;
                c1BoxZbyvaNaklady.Value = null;
                c1BoxZbyvaMarze.Value = null;
                c1BoxZbyvaMarzeP.Value = null;
            }
            // The totals use the whole quantity times JOC and JNC. The percentage is left null
            // when the total invoicing is 0.
            c1BoxCelkFakturace.Value = mnozstvi * ucPr.JOC;
            c1BoxCelkNaklady.Value = mnozstvi * ucPr.JNC;
            c1BoxCelkMarze.Value = (decimal)c1BoxCelkFakturace.Value - (decimal)c1BoxCelkNaklady.Value;
            if ((decimal)c1BoxCelkFakturace.Value != 0)
                c1BoxCelkMarzeP.Value = (decimal)c1BoxCelkMarze.Value / (decimal)c1BoxCelkFakturace.Value * 100;
            else c1BoxCelkMarzeP.Value = null;
            #endregion

            #region info o aktual kalendari

            // Binding is suspended while the unit and currency labels are rebuilt, and it is
            // resumed once the init flag is cleared.
            myMgr.SuspendBinding(); 


            BindControl(ucAutoLookMJ.likeTextBox, "KodX", VetaDT, "k_mj");
            // Each label's Tag is a format string whose {0} placeholder receives the unit text now
            // bound in the lookup box.
            label1.Text = string.Format(label1.Tag.ToString(), ucAutoLookMJ.likeTextBox.Text);
            label4.Text = string.Format(label4.Tag.ToString(), ucAutoLookMJ.likeTextBox.Text);
            DataTable _zaktabulka = AktVarianta.VratUdajeZeZakazky();
            // The literal default is kept when the variant returns no contract table. When there
            // is a table, its first row must exist, and a DBNull menaznacka is replaced with the
            // strCZK resource.
            string znacka = "Kč";
            if (_zaktabulka != null)
            {
                if (_zaktabulka.Rows[0]["menaznacka"] != DBNull.Value)
                    znacka = string.Format("{0}", _zaktabulka.Rows[0]["menaznacka"]);
                else znacka = StringResource.GetString("strCZK") ;
            }
            znacka = znacka.Trim();
            label5.Text = string.Format(label5.Tag.ToString(), znacka);
            label7.Text = string.Format(label7.Tag.ToString(), znacka);

            #region restore old bindings
            // The checkbox is bound to dodrzovat_vykon again here, after the first binding made
            // earlier in this method.
            BindControl(checkBox1, "Checked", VetaDT, "dodrzovat_vykon");
            #endregion

            _boolProbihaInit = false;
            myMgr.ResumeBinding();
            #endregion

            //takze to co se tady  nastavilo prejde nastaví přes UCELt vetaDs,toje případné změně kalendare,ktera proběha třeba v glob ,editPR kalenadri-mody update,reset,,obc.krajský je blokovaný
            VetaDS.AcceptChanges();        

            // NastavObrProDobu is run once the computed values are in place, the same way the
            // Validated handlers run it after each recalculation.
            NastavObrProDobu(this, EventArgs.Empty);

            // The owner's dataset is also marked unchanged, so loading this tab does not leave
            // pending changes in ucPr.
            ucPr.VetaDS.AcceptChanges();
            return true;
        }
        #region controls
        
        /// <summary>
        /// Recomputes the remaining duration from the edited performance. It uses the same ceiling
        /// rule as DoDatabindings, with zero performance giving a duration of 0.
        /// </summary>
        void c1BoxVykon_Validated(object sender, EventArgs e)
        {
            if ((decimal)c1BoxVykonZbyva.Value == 0)
            {
                c1BoxDobaZbyva.Value = 0;
            }
            else
            {
                //zaokrouhleni nahoru
                c1BoxDobaZbyva.Value = Math.Ceiling(((decimal)c1BoxProvedenoZbyva.Value/ (decimal)c1BoxVykonZbyva.Value));
            }
            NastavObrProDobu(this, EventArgs.Empty);
        }
        /// <summary>
        /// The inverse of c1BoxVykon_Validated: performance becomes the remaining quantity divided
        /// by the edited duration, without rounding. For example, 10 remaining over 4 days gives
        /// 2.5, and a duration of 0 gives 0.
        /// </summary>
        void c1BoxDoba_Validated(object sender, EventArgs e)
        {
            if ((decimal)c1BoxDobaZbyva.Value == 0)
            {
                c1BoxVykonZbyva.Value = 0;
            }
            else
            {
                c1BoxVykonZbyva.Value = ((decimal)c1BoxProvedenoZbyva.Value / (decimal)c1BoxDobaZbyva.Value);
            }
            NastavObrProDobu(this, EventArgs.Empty);

        }
        #endregion
        
    }

}
