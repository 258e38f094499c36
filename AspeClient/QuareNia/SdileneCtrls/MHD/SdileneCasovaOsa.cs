using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel.Design;

using System.ComponentModel;
using System.Windows.Forms;


using QuareNia.Tools;

using C1.Win.C1FlexGrid;


namespace QuareNia.SdileneCtrls.MHD
{
	/// <summary>
	/// Header strip with a row of years and a row of months. Pixel positions are counted from
	/// _dateTotalPocatek and are shifted by _iAktualniPozice when drawing.
	/// </summary>
	public class CasovaOsa : AldemexBaseControl
	{
	
#region DEKLARACE PROMENNYCH
        /// <summary>
        /// Promìnná komponenty
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Priznak, zda je control kompletne inicializovan - naplnen datovymi strukturami
        /// </summary>
        public bool _boolIsSet=false;


		//Zjednoduseni veci
        /// <summary>
        /// Aktualni vizualni rozliseni 
        /// ( v pixelech reprezentuje jeden pixel jeden den, jednu hodinu, jednu minutu nebo jednu sekundu )
        /// dependendace na zakladni casove jednotce x zobrazovana cas. jednotka
        /// </summary>
        private double _dAktualPixel=-1;
        /// <summary>
        /// aktualni vizualni rozliseni / 2 - pro zarovnani v pixelech
        /// </summary>
        private double _dAktualPixelPulka=-1;
        /// <summary>
        /// celociselna polovina rozliseni
        /// </summary>
        private int _iAktualPixelPulka=-1;

        /// <summary>
        /// DateTime pocatku rozsahu
        /// </summary>
        public DateTime _dateTotalPocatek;
        /// <summary>
        /// DateTime konce rozsahu
        /// </summary>
        public DateTime _dateTotalKonec;
        /// <summary>
        /// DateTime zobrazeny nejvice vlevo
        /// </summary>
        public DateTime _datePrvniViditelne;
        /// <summary>
        /// DateTime zobrazeny nejvice vpravo
        /// </summary>
        public DateTime _dateMaxViditelne;
        /// <summary>
        /// Datum na aktualni pozici vuci nastylovane poloze
        /// </summary>
        public DateTime _dateAktual;
        /// <summary>
        /// Posunuti vuci nastavene pozici
        /// </summary>
        public int _iAktualniPozice=0;
		/// <summary>
		/// Timespan jednotky
		/// </summary>
		private TimeSpan _spanZaklJednotky;

        /// <summary>
        /// Vyska radku
        /// </summary>
        public int _iVyskaRadku=16;
        /// <summary>
        /// Vyska fontu
        /// </summary>
        public int _iVyskaFontu=8;
        /// <summary>
        /// Zakladni casova jednotka
        /// </summary>
        public enumCasovaJednotka _enumZakladniCasovaJednotka=enumCasovaJednotka.den;
        /// <summary>
        /// Zobrazovana casova jednotka
        /// </summary>
        public enumCasovaJednotka _enumZobrazovanaCasovaJednotka=enumCasovaJednotka.mesic;
		/// <summary>
		/// Pobrezi kolem nastavene a virtualni pozice
		/// </summary>
		public int _iVizualniZarovnavaciKonstanta=80;

	    /// <summary>
	    /// tabulka prevodu
	    /// </summary>
        public double[,] _prevodyMeritek = {
								{20,0,0,0,0,0,0},
								{20,10,0,0,0,0,0},
								{20,10,10,0,0,0,0},
								{20,10,10,10,0,0,0},
								{0.1,0.5,2,2,10,0,0},
								{0,0,0,0,0,10,0},
								{0,0,0,0,360,60,10} };
	


		/// <summary>
		/// Kolekce objektu RadkaCasoveOsy
		/// </summary>
		public ArrayList Radky;
#endregion

		public CasovaOsa()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//Samotna definice radku

			//Pro design mode ( standardni TreeListView proto pote hlasi problemy )
			if(this.GetService(typeof(IDesignerHost))==null)
			{
				// Radky is only created outside the designer. In design mode it stays null, and
				// the Paint guard keeps it from being read.
				Radky = new ArrayList();
				this.Radky.Clear();

				RadkaCasoveOsy rTemp;

				rTemp = new RadkaCasoveOsy(enumCasovaJednotka.rok,0);
				this.Radky.Add(rTemp);
				rTemp = new RadkaCasoveOsy(enumCasovaJednotka.mesic,1);
				this.Radky.Add(rTemp);
			}
		}

		/// <summary>
		/// Nastavi / definuje prevody - merika
		/// </summary>
		/// <param name="enumZakladniCasovaJednotka"></param>
		/// <param name="enumZobrazovanaCasovaJednotka"></param>
		/// <param name="datePocatek"></param>
		/// <param name="dateKonec"></param>
		/// <param name="datePozice"></param>
		public void NastavAktualniPixel_Jednotky_Rozsah_Pozice(enumCasovaJednotka enumZakladniCasovaJednotka, enumCasovaJednotka enumZobrazovanaCasovaJednotka, 
																		DateTime datePocatek, DateTime dateKonec, DateTime datePozice)
		{
			this._enumZakladniCasovaJednotka=enumZakladniCasovaJednotka;
			this._enumZobrazovanaCasovaJednotka=enumZobrazovanaCasovaJednotka;

			//Vratim v jakem pixel pomeru ma byt zobrazenej usek dat
			//to znamena, ze jeden den/hodinu/minutu/sekundu(podle enumZobrazovanaCasovaJednotka) 
			//se bude zobrazovat 
			//  10,20 pixelu
			_dAktualPixel=(double)this._prevodyMeritek[(int)this._enumZakladniCasovaJednotka,(int)this._enumZobrazovanaCasovaJednotka];
			
			//Tento udaj budu potrebovat k vypocetu 
			//  10/2 = 5             stran horizontalniho meritka,
			_dAktualPixelPulka=this._dAktualPixel/2;
			// Convert.ToInt32 rounds halves to even, so a scale of 20 gives 10, a scale of 2 gives
			// 1, and 0.5 gives 0.25, which becomes 0.
			_iAktualPixelPulka = System.Convert.ToInt32(_dAktualPixelPulka);

			// The flag is raised before the range dates are stored, but nothing between here and
			// DefinujRadky raises an event, so Paint and Resize never see the flag without the
			// dates.
			_boolIsSet = true;

			this._dateTotalPocatek=datePocatek;
			this._dateTotalKonec=dateKonec;
			this._dateAktual=datePozice;

			this.DefinujRadky();

			//FUNGUJE TAK ZE VE VIRTUALNIM PROSTORU "KRESLI" - dobre nazvano, tzn. priradi prvni 
			//datum, ktere ne musi byt az prvni pocatek
			//tedy podle zakladni casove jednotky
			//a v tomto pripade datum zobrazi 

			switch(this._enumZakladniCasovaJednotka)
			{
				case enumCasovaJednotka.den:
					// Both branches give one day, so the unit span is always one day.
					this._spanZaklJednotky = new TimeSpan(1,0,0,0,0);
					break;

				default:
					this._spanZaklJednotky = new TimeSpan(1,0,0,0,0);
					break;
			}


			// This runs last because it needs the scale, the range start and the unit span.
			// _iAktualniPozice is set from datePozice here, so the previous scroll offset is replaced.
			this.NastavPozici(datePozice);
		}

		/// <summary>
		/// Promenny zobrazovani - pro dalsi podporu muze obsahovat - jsou pro ruzna zobrazovani
		/// </summary>
		public void DefinujRadky()
		{
			Rectangle rect=this.Bounds;
			// Two rows of 16 px give a height of 33. The extra pixel keeps the bottom border line
			// drawn at y=32 inside the control.
			if(rect.Height != this.Radky.Count*this._iVyskaRadku+1)
			{
				rect.Height = this.Radky.Count*this._iVyskaRadku+1;
				// SetBounds can raise Resize, and because _boolIsSet is already true,
				// CasovaOsa_Resize then recalculates _dateMaxViditelne with the dates assigned
				// just above.
				this.SetBounds(rect.X,rect.Y,rect.Width,rect.Height);
			}
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion



		#region InitializeComponent
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CasovaOsa));

			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CasovaOsa";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

			this.Resize += new System.EventHandler(this.CasovaOsa_Resize);
			this.Load += new System.EventHandler(this.CasovaOsa_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.CasovaOsa_Paint);

		}
		#endregion


		#region Kresleni

		private void CasovaOsa_Load(object sender, System.EventArgs e)
		{
		}

        private void CasovaOsa_Paint(object sender, PaintEventArgs e)
	    {
		    if(!_boolIsSet) 
			    return;
		    this.Kresli(e.Graphics);
	    }


        /// <summary>
        /// Kresli rezim casove osy
        /// </summary>
        /// <param name="g"></param>
        private void Kresli(Graphics g)
	    {
		    Font font = new Font("Microsoft Sans Serif",this._iVyskaFontu);
		    Brush penMasterLine = Brushes.Blue;

		    StringFormat sfCommon = new StringFormat();
		    sfCommon.Alignment= StringAlignment.Near;
		    sfCommon.LineAlignment = StringAlignment.Center;

		    // Using <= draws Count+1 lines, so every row gets both its top and its bottom border.
		    for(int i=0;i<=this.Radky.Count;i++)
		    {
                g.DrawLine(System.Drawing.Pens.Black, 0, this._iVyskaRadku * i, this.Size.Width, this._iVyskaRadku * i);
            }

            this.KresliRadky(g);
        }

        /// <summary>
        /// Kresleni jake casove jednotky chci zobrazit
        /// </summary>
        /// <param name="g"></param>
        private void KresliRadky(Graphics g)
        {
            // Only the den base unit draws any labels. Other units leave just the grid lines.
            switch (this._enumZakladniCasovaJednotka)
            {
                case enumCasovaJednotka.den:
                    this.KresliRadkyProCasovouJenotkuDen(g);
                    break;
            }
        }

        /// <summary>
        /// Kresleni ...
        /// </summary>
        /// <param name="g"></param>
        public void KresliRadkyProCasovouJenotkuDen(Graphics g)
        {
	        Font font = new Font("Microsoft Sans Serif",this._iVyskaFontu);
	        Brush brush = Brushes.Black;

	        StringFormat sfCommon = new StringFormat();
	        sfCommon.Alignment= StringAlignment.Center;
	        sfCommon.LineAlignment = StringAlignment.Center;		

        	DateTime dat;
	        // The drawing starts at the year and month of the current position, not at the range
	        // start.
	        dat = this._dateAktual;
	        int year = dat.Year;
	        int month = dat.Month;//nastavuju sloupec pro den = cislo mesice

	        //V tomto casove jedntce se provadi jen pocitani a blbe se to tu opisuje
	        DateTime dateOdkud,dateOdkMesicemPotrebujuVedet;
	        int iPos;
	        int iLoPos;


	        for (int r=0;r<this.Radky.Count;r++)
	        {
		        RadkaCasoveOsy rco = (RadkaCasoveOsy)this.Radky[r];
		        // This is the vertical centre of the row. Row 1 gives 16 + 8 = 24.
		        iPos= rco._iCisloRadku*this._iVyskaRadku + this._iVyskaRadku/2; //jsem uprostred radku
		        //V teto casove jednotce se provadi jen pocitani a blbe se to tu opisuje
		        switch(rco._enumJednotka)
		        {
					case enumCasovaJednotka.rok://tady musim pocitat
						int year_1=dat.Year;
						int year_2 = this._dateMaxViditelne.Year;
						for(int i=year_1;i<=year_2;i++)
						{
							dateOdkMesicemPotrebujuVedet=new DateTime(i,1,1);//hledam rozptyl
							dateOdkud = new DateTime(i+1,1,1);

							iLoPos=this.VratPoziciDleDatumu(dateOdkud);
							iLoPos = iLoPos - this._iAktualniPozice;
							//pokud je iPos mense nez nula pak nemam co kreslit 
							//pokud je iPos el. 0000 jedna porotoze  horizontalni cara
							g.DrawLine(System.Drawing.Pens.Black,iLoPos,iPos-this._iVyskaRadku/2,iLoPos,iPos+this._iVyskaRadku/2);

							// The label sits mid-year. A 365-day year gives 182 days, and the
							// label is then moved left by half a day's pixels.
							TimeSpan n=dateOdkud-dateOdkMesicemPotrebujuVedet;

							int iPulka=n.Days/2;
							dateOdkMesicemPotrebujuVedet = dateOdkMesicemPotrebujuVedet.AddDays(System.Convert.ToDouble(iPulka));
							iLoPos=this.VratPoziciDleDatumu(dateOdkMesicemPotrebujuVedet);
							iLoPos = iLoPos - (this._iAktualniPozice+this._iAktualPixelPulka);

							g.DrawString(i.ToString(),font,brush,
										new Point(iLoPos,iPos),sfCommon);
						}
						break;

					case enumCasovaJednotka.mesic://tady musim pocitat:::
						//globalni udaje o dnu a roce byly zmeneny - tak je vsechno v nejakym cajsi
						//--mesice
						//asi nepocitam spravne se zaciatkom rozsahu - zaruci ze mi to roste po theoremu

						int month_2 = _dateMaxViditelne.Year;
						// Only the first year starts at the current month. From the next year on,
						// month_4 is reset to 1.
						int month_4 = month;
						for (int yy = year; yy <= month_2 ; yy++)
						{
							for (int mm = month_4 ; mm <= 12; mm++)
							{
								dateOdkMesicemPotrebujuVedet = new DateTime(yy, mm, 1);

                                int year11 = yy;
								int month11 = mm;

                                // December rolls over to January 1 of the following year to mark
                                // the month's end.
                                if (mm == 12)
								{
									month11 = 1;
									year11++;
								}
								else
								{
									month11 ++;
								}

                                dateOdkud = new DateTime(year11,month11,1);

                                iLoPos = this.VratPoziciDleDatumu(dateOdkud);
								iLoPos = iLoPos - this._iAktualniPozice;
								g.DrawLine(System.Drawing.Pens.Black,iLoPos,iPos-this._iVyskaRadku/2,iLoPos,iPos+this._iVyskaRadku/2);

                                TimeSpan n = dateOdkud - dateOdkMesicemPotrebujuVedet;

                                // Example: a 31-day or 30-day month puts the label 16 days in, and
                                // February with 28 days puts it 15 days in.
                                int iPulka=n.Days/2 + 1;
								dateOdkMesicemPotrebujuVedet = dateOdkMesicemPotrebujuVedet.AddDays(System.Convert.ToDouble(iPulka));
								iLoPos=this.VratPoziciDleDatumu(dateOdkMesicemPotrebujuVedet);
								iLoPos = iLoPos - (this._iAktualniPozice+this._iAktualPixelPulka);
								g.DrawString(mm.ToString(),font,brush,
											new Point(iLoPos,iPos),sfCommon);
							}
							month_4 = 1;
						}
						break;

					default:
						// An unknown row unit returns from the method, so any rows after it are
						// not drawn either.
						return;
				}
			}

		}//KresliRadkyCasoveJednotkyDen

#endregion


		#region Udalosti Flexu
        private void CasovaOsa_Resize(object sender, EventArgs e)
        {
            if (!_boolIsSet)
            {
                return;
            }
            
            this.PrepocitejMezniHodnoty();
		    this.Invalidate();
	    }
		#endregion

		#region NUTNE PREPOCITAVACI FUNKCE MENICI SC_LEFT_RIGHT
		private void PrepocitejMezniHodnoty()
		{
			// With a width of 500 px and 20 px per day, the 580 px reach past the scroll offset
			// gives a last visible date 29 days after it.
			int iCeleRozmezi = this.Size.Width+this._iVizualniZarovnavaciKonstanta;

            //Vratim posledni datum
            this._dateMaxViditelne = this.VratDatumDlePozice(this._iAktualniPozice+iCeleRozmezi);
		}
		#endregion

		#region NASTAVOVANI POZIC
		/// <summary>
		/// Nastavovani aktualni pozice a s tim spojene prepocitavani a nastavovani dalsich promenny s pozicema
		/// </summary>
		/// <param name="iPozice"></param>
		public void NastavPozici(int iPozice)
		{
			this._iAktualniPozice=iPozice;
			// The date is derived from the pixel offset, so it is rounded to whole days.
			this._dateAktual = this.VratDatumDlePozice(this._iAktualniPozice);
			
			//Vyprec stranu zleva a zprava - pocet zobrazovanych
			this.PrepocitejMezniHodnoty();
		}

		/// <summary>
		/// Nastavovani aktualni pozice a s tim spojene prepocitavani a nastavovani dalsich promenny s pozicema
		/// </summary>
		/// <param name="datePozice"></param>
		public void NastavPozici(DateTime datePozice)
		{
			this._dateAktual = datePozice;
			// The date is kept exactly as given and is not snapped to the whole-day position.
			this._iAktualniPozice = VratPoziciDleDatumu(datePozice);
			
			//Vyprec stranu zleva a zprava - pocet zobrazovanych
			this.PrepocitejMezniHodnoty();
		}

		#endregion

		#region Vypocty

		/// <summary>
		/// Vypocet datumu v case dleasPozice
		/// Vypocet rovnou na prevod pixelu a casove jednotky /vypocet na prevod casove jednotky a pixelu neni implementovan/
		/// </summary>
		/// <param name="iPozice"></param>
		/// <returns></returns>
		public DateTime VratDatumDlePozice(int iPozice)
		{
            //posune datum o iPozice(v pixelech) doprava
			DateTime dateTemp = this._dateTotalPocatek;
			double dVypocet;

			//Cislo pozice je uz v pixelech
			dVypocet = System.Convert.ToDouble(iPozice);
            // The scale taken from the table must be nonzero. A zero scale makes this division
            // give infinity or NaN, and Convert.ToInt32 then throws OverflowException.
            dVypocet = dVypocet / this._dAktualPixel;

			TimeSpan span;
			switch(this._enumZakladniCasovaJednotka)
			{
                case enumCasovaJednotka.den:
					// Whole days are rounded to nearest with ties to even. At 20 px per day, 30 px
					// is 1.5 and becomes 2 days, while 50 px is 2.5 and also becomes 2.
					span = new TimeSpan(System.Convert.ToInt32(dVypocet),0,0,0,0);
				break;

                default:
					// For other base units the range start is returned unchanged.
					return dateTemp;
			}

			dateTemp = dateTemp + span;
            
			return dateTemp;
		}

		/// <summary>
		/// Vypocet datumu v case dleasPozice
		/// Vypocet rovnou na prevod pixelu a casove jednotky /vypocet na prevod casove jednotky a pixelu neni implementovan/
		/// 
		/// v pixelech odkud az dotad bez pixelu predchoziho - konecnej pro zoomovani
		/// 
		/// </summary>
		/// <param name="datePozice"></param>
		/// <returns></returns>
		public int VratPoziciDleDatumu(DateTime datePozice)
		{
			double dVypocet=0;
			System.TimeSpan span;

			switch(this._enumZakladniCasovaJednotka)
			{
				case enumCasovaJednotka.den:

					//vypocet timespanu zacatku meritka
					//Timespan vratim s rokem a mesicem
					span = datePozice - this._dateTotalPocatek;

					// span.Days drops any part of a day, so a time of day has no effect on the
					// position. Dates before the range start give negative positions.
					dVypocet = span.Days * this._dAktualPixel;
					break;

			}
			
			// For every base unit except den, dVypocet stays 0, so position 0 is returned.
			return System.Convert.ToInt32(dVypocet);
		}

		/// <summary>
		/// Vypocet datumu v case dleasPozice
		/// Vypocet rovnou na prevod pixelu a casove jednotky /vypocet na prevod casove jednotky a pixelu neni implementovan/
		/// 
		/// vzdycky densura + 1 a presne ne o kolik to zavisi na mistech, kde kres zacina a konci 
		/// -1 na konci je kvuli konecnejch kreslicich peru - pokud je kreslim az za hranici verchniho 
		///  a rovneho okraje pak je mi to zahozeno - rozmazane je to ze filtrem
		/// </summary>
		/// <param name="datePozice"></param>
		/// <returns></returns>

		public int VratPoziciDleDatumuEnd(DateTime datePozice)
		{
			double dVypocet=0;
			TimeSpan span;

            switch (this._enumZakladniCasovaJednotka)
            {
                case enumCasovaJednotka.den:

					//vypocet timespanu zacatku meritka
					span = datePozice - this._dateTotalPocatek;

					// The position is taken just after the day ends. At 20 px per day, day 0 ends
					// at 20, and subtracting 1 gives 19, the last pixel inside that day's column.
					dVypocet = (span.Days+1) * this._dAktualPixel;
					break;

			}

			return (System.Convert.ToInt32(dVypocet) - 1);

		}

		#endregion
	}


	/// <summary>
	/// Pairs a time unit with the row index that sets its vertical placement.
	/// </summary>
	public class RadkaCasoveOsy
	{

		/// <summary>
		/// Cislo radku
		/// </summary>
		public int _iCisloRadku;
		/// <summary>
		/// Casova jednotka kterou zobrazuji
		/// </summary>
		public enumCasovaJednotka _enumJednotka;

		/// <param name="enumJednotka"></param>
		/// <param name="iCisloRadku"></param>
		public RadkaCasoveOsy(enumCasovaJednotka enumJednotka,int iCisloRadku)
		{
			this._iCisloRadku = iCisloRadku;
			this._enumJednotka = enumJednotka;
		}//construct


	}//RadkaCasoveOsy

}//namespace
