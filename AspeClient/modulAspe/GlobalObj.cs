using System;

using System.Collections;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Command;

using System.Threading;
using System.Globalization;

using MathExpr;

using AspeClient.modulAspe.UzitecneTridy.cache;
using AspeServer.Interface;


namespace AspeClient.modulAspe
{
	/// Zakladni pojmenovane konstanty
	public class GlobalObj
	{
		public static SqlConnection dataConnection = null;
		public static SqlCommand dataCommand = null;

		public static int iPosledniUrovenUtvaru = 0;


		public static Bitmap prazdnaBitmapa16x16 = new Bitmap(16, 16);


		public static int indexVarHarm = -1;
		public static int indexZakHarm = -1;


		public static ImodulAspe modulAspeI = null;			//toto jsou spojeni a reference na zalozky a okna modulu aspe
		public static modulAspeControl hlavniAspeControl = null;


		public static string csCestaKObrazkum;
							
		public static ImageList imageListContextGlobal = null;


		public static ArrayList BarvaUtvaruDleUrovne;
		

		/// Vsechny odkazy z a na tuto zalozku jsou ulozeny zde
		public static Zalozka aktivniZalozka;


		public static NumberFormatInfo nfi;

		public static string _znackaProOddelovani = ",";
		public static string _znackaProOddelovaniNahrazovana = ".";
		public static string _znackaProOddelovaniTisicu = " ";
		public static string _znackaProOddelovaniTisicuNahrada = " ";


        public static AspeTreeCache aspeTreeCache = null;
		
        public static Evaluator _eva = new Evaluator();
		public static Parser _par = new Parser();


		/// <summary>
		/// Position in each label array is its index, so reordering the entries changes which label
		/// a given index shows.
		/// </summary>
		public static string[] Zakazky_typ_stav = new string[] { StringResource.GetString ("strMoznaZak"), StringResource.GetString ("strProvadenaStavba"), 
			StringResource.GetString ("strDokoncena"), StringResource.GetString ("strNeziskamnaZakazka") };


		public static string[] Zakazky_VAR_typ_stav = new string[] {StringResource.GetString ("strNedefin"), StringResource.GetString ("strNabidka"), 
																	StringResource.GetString ("strVitizenaNabidka"), StringResource.GetString ("strRealizace"), 
																	StringResource.GetString ("strOPorovnani"), StringResource.GetString ("strVysledna") };


		public static string[] Zakazky_VAR_typ_vp = new string[] {StringResource.GetString ("strNedefin"), StringResource.GetString ("strVolnaEditaceTab"), StringResource.GetString ("strRucneZadanieDod"), 
																	StringResource.GetString ("strPrevzetiZRozpoctu"), StringResource.GetString ("strPrevzetiZHGMU") };

		public static string[] Zakazky_VAR_typ_vp_skut = new string[] { StringResource.GetString("strNedefin"), StringResource.GetString("strVolnaEditaceTab"), 
                                                                  StringResource.GetString("strOperativniPlan"), StringResource.GetString("strZSV") };

		public static string[] Zakazky_VAR_typ_tvorba = new string[] {StringResource.GetString ("strNedefin"), StringResource.GetString ("strVP"), 
																	StringResource.GetString ("strRozpocet"), StringResource.GetString ("strPriprava") };


		public static string[] Zakazky_typ_valorizace = new string[] {StringResource.GetString ("strNedefin"), StringResource.GetString ("strProcentoNaZJProtokolu"), 
																	StringResource.GetString ("strValorizacnyObjekt") };

		public static string[] Zakazky_typ_pozastavka = new string[] {StringResource.GetString ("strNedefin"), StringResource.GetString ("strSDPH"), 
																	  StringResource.GetString ("strBezDPH") };


		//_AktivniZalozkaVpravo:: ukazatel na to, jaka je v prave casti aktualne zobrazena zalozka (detail nebo tvurce sestav)
		public static EnumZalozkyVpravo _AktivniZalozkaVpravo;


        public static string FormatujCisloNaText(double dCislo, int iPocetMist, bool boolOddelovatNuly)
        {
            // nfi is shared and null until a GlobalObj is constructed; each call sets its own
            // digit count before formatting.
            nfi.NumberDecimalDigits = iPocetMist;

            return dCislo.ToString("N", nfi);
        }

        public static string FormatujCisloNaText(decimal decCislo, int iPocetMist, bool boolOddelovatNuly)
        {
            nfi.NumberDecimalDigits = iPocetMist;
            return decCislo.ToString("N", nfi);
        }


        /// <summary>
        /// metoda formatuje cislo dle nastaveni CultureInfo a pokud se na konci textove podoby
        /// nachazi nuly, tak se nejprve odstrani a potom se odstrani i desetinny oddelovac
        /// </summary>
        /// <param name="dCislo">cislo ktere chceme prevodit na text</param>
        /// <param name="iPocetMist">pocet desetinnych mist cisla</param>
        /// <param name="boolOddelovatNuly">vraceny text bude bez konecnych nul a desetinneho oddelovace</param>
        /// <returns>prevede</returns>
        public static string FormatujCisloNaTextBezNul(double dCislo, int iPocetMist, bool boolOddelovatNuly)
        {
            nfi.NumberDecimalDigits = iPocetMist;


            
            string str = dCislo.ToString("N", nfi);

            // Zeros are trimmed only when the decimal separator is present, so "100", and "1,000"
            // with a comma group separator, keep their zeros. With two places, 12.5 gives "12,50" and then "12,5", and 3 gives
            // "3,00" and then "3".
            if (str.IndexOf(nfi.NumberDecimalSeparator) != -1)
            {
                str = str.TrimEnd('0');
                str = str.TrimEnd(nfi.NumberDecimalSeparator.ToCharArray());
            }

            return str;
        }


        public static int VratCtvrtleti(int iMesic)
        {
            // Month 0 or below returns 1, and anything from 10 up returns 4; for example, month 5
            // gives 2.
            if (iMesic < 4)
                return 1;
            else if (iMesic < 7)
                return 2;
            else if (iMesic < 10)
                return 3;
            else
                return 4;
        }



        /// <summary>
        /// vraci posledni den v mesici k zadanemu datu
        /// </summary>
        /// <param name="dateDatum">datum na urceni posledniho dne</param>
        /// <returns>DateTime posleniho dne v zadanem mesici</returns>
        public static DateTime VratKonecMesiceDleDatumu(DateTime dateDatum)
        {
            int iMesic = dateDatum.Month;
            int iRok = dateDatum.Year;

            // Taking the first day of the next month and stepping back one day handles 28 to 31
            // day months and leap Februaries. The result is at midnight, and December of year 9999
            // throws because year 10000 cannot be built.
            iMesic++;
            if (iMesic == 13)
            {
                iMesic = 1;
                iRok++;
            }

            dateDatum = new DateTime(iRok, iMesic, 1);
            return dateDatum.AddDays(-1);
        }


        public static int VratDatumJakoIntRokMesic(DateTime datum)
        {
            // This counts months continuously, so adjacent months differ by 1 even across a year
            // end: month 12 of year 10 gives 132 and month 1 of year 11 gives 133.
            return datum.Year * 12 + datum.Month;
        }


        public static void NaplnImageList()
        {
            imageListContextGlobal = new System.Windows.Forms.ImageList();

            // Images get indexes 0, 1 and 2 in the order they are added.
            imageListContextGlobal.Images.Add(Tools.Resource.VratIkonu("modulAspe", "icNovy"));
            imageListContextGlobal.Images.Add(Tools.Resource.VratIkonu("modulAspe", "icOdstranit"));
            imageListContextGlobal.Images.Add(Tools.Resource.VratIkonu("modulAspe", "icNavrat"));
        }


        public static bool PravoZapisu = true;
        public static string PravoHlaska = string.Empty;

        #region PREVODY CISEL A TEXTU

        /// <summary>
        /// Prevod textu na cislo
        /// </summary>
        /// <param name="sCislo"></param>
        /// <returns></returns>
        public static double FormatujTextNaDouble(string sCislo)    
        {
			// A null argument throws here. Only FormatException is turned into 0, so an
			// out-of-range value still throws OverflowException.
			sCislo = sCislo.TrimStart();
			sCislo = sCislo.TrimEnd();

			if (sCislo == "")
				return 0;

			try
			{
				nfi.NumberDecimalDigits = 6;
				return Convert.ToDouble(sCislo, nfi);
			}
			catch (FormatException)
			{
				return 0;
			}
        }


		/// <summary>
        /// Prevod textu na cislo
        /// </summary>
        /// <param name="sCislo"></param>
        /// <returns></returns>
        public static decimal FormatujTextNaDecimal(string sCislo)    
        {
			// A null argument throws here. Only FormatException is turned into 0, so a value
			// beyond the decimal range still throws OverflowException.
			sCislo = sCislo.TrimStart();
			sCislo = sCislo.TrimEnd();

			if (sCislo == "")
				return 0;

			try
			{
				nfi.NumberDecimalDigits = 6;
				return Convert.ToDecimal(sCislo, nfi);
			}
			catch (FormatException)
			{
				return 0;
			}
        }
        #endregion


		public GlobalObj()
        {
			
			_AktivniZalozkaVpravo = EnumZalozkyVpravo.Detail;
			NaplnImageList ();

			// With useUserOverride false, the user's own Control Panel separators are ignored and
			// only the culture defaults apply. A newly created culture has a writable
			// NumberFormat, so the formatters can set NumberDecimalDigits on it.
			nfi = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name, false).NumberFormat;

            _znackaProOddelovani = nfi.NumberDecimalSeparator;
            _znackaProOddelovaniTisicu = nfi.NumberGroupSeparator;

            if (_znackaProOddelovani == ",")
                _znackaProOddelovaniNahrazovana = ".";
            else
                _znackaProOddelovaniNahrazovana = ",";

            if (_znackaProOddelovaniTisicu == ",")
                _znackaProOddelovaniTisicuNahrada = " ";
            else
                _znackaProOddelovaniTisicuNahrada = " ";

			BarvaUtvaruDleUrovne = new ArrayList();
        }


        ~GlobalObj()
        {
        }



    

        /// <summary>
        /// metoda overuje, zda obsah objektu v danem datasetu NEni NULL, 
        /// v pripade ze by NULL byl vraci se misto neho prazdy string ("")
        /// pokud je navratova hodnota v poradku, vraci se prevedena na string a triminfg mezer
        /// na prazdne pozice
        /// </summary>
        /// <param name="bunka">bunka datasetu, kterou chceme prevest na string</param>
        /// <returns>funkce vraci string (vcetne overeni)</returns>
        public static string VratJakoTextIDBnull(object bunka)
        {
            if (bunka != null && bunka != System.DBNull.Value)
                return ((string)bunka).Trim();

            return "";
        }



        /// <summary>
        /// metoda overuje, zda obsah objektu v danem datasetu NEni DBNULL, 
        /// v pripade ze by NULL byl vraci se misto neho 0
        /// </summary>
        /// <param name="bunka">bunka datasetu, kterou chceme prevest na int</param>
        /// <returns>funkce vraci int (vcetne overeni)</returns>
        public static int VratJakoIntIDBnull(object bunka)
        {
            if (bunka != null && bunka != DBNull.Value)
                return System.Convert.ToInt32(bunka);

            return 0;
        }



        /// <summary>
        /// metoda overuje, zda obsah objektu v danem datasetu NEni NULL, 
        /// v pripade ze by NULL byl vraci se misto neho 0
        /// </summary>
        /// <param name="bunka">bunka datasetu, kterou chceme prevest na decimal</param>
        /// <returns>funkce vraci decimal (vcetne overeni)</returns>
        public static decimal VratJakoDecimalIDBnull(object bunka)
        {
            if (bunka == null || bunka == System.DBNull.Value)
            {
                return 0;
            }

            // This replaces the shared nfi, so any NumberDecimalDigits a formatter set earlier is
            // lost and the next formatter sets its own again.
            nfi = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name, false).NumberFormat;

            string separator = nfi.NumberDecimalSeparator;     //nacte a ulozi desetinny oddelovac aktualni CultureInfo
            string groupseparator = nfi.NumberGroupSeparator;   //nacte a ulozi separator pro tisice aktualni CultureInfo

            // Database text uses '.' and spaces; mapping them onto the culture's separators lets
            // "1 234.5" parse under a culture with a decimal comma.
            bunka = bunka.ToString().Replace(".", separator);       //nahrazena . za desetinny oddelovac
            bunka = bunka.ToString().Replace(" ", groupseparator);  //nahrazeny mezery za separator pro tisice

            //prevedena hodnota jako cislo v aktualni Culture
            try
            {
                return Convert.ToDecimal(bunka, nfi);
            }
            catch
            {
                //formatexception : nedokazalo zajistit konverzi (pokud nema presny format, ktery ocekava)
                //overflowexccception je-li vysledna hodnota mimo rozsah datoveho typu
                return 0;
            }
        }




        /// <summary>
        /// metoda overuje, zda je v danem radku dane pole mozne prevest na Null,
        /// pokud ne tak je vraceno 0, pokud je overeni OK, tak je vraceno cislo
        /// </summary>
        /// <param name="radek">soucasny radek datasetu</param>
        /// <param name="nazevPole">nazev pole, se kterym chceme pracovat</param>
        /// <returns>pokud je overeni OK, tak je vraceno cislo, v opacnem pripade 0</returns>
        public static decimal OsetriDecimalNaDBNull(DataRow radek, string nazevPole)
        {
            if (radek[nazevPole] == DBNull.Value)
                radek[nazevPole] = 0m;

            return ((decimal)(radek[nazevPole]));
        }

        /// <summary>
        /// metoda projde jednotlive objekty daneho radku a pokud je v nem hodnota DBNull, tak ji nastavi odpovedajici
        /// hodnotu v dany datovem typu
        /// </summary>
        /// <param name="radek">radek datasetu, ktery chceme upravit</param>
        public static void OsetriRadekNaDBNull(DataRow radek)
        {
            foreach (DataColumn typ in radek.Table.Columns)
            {
                if (radek[typ] == System.DBNull.Value)
                {
                    // Only decimal and string columns get a default; columns of any other type
                    // keep DBNull.
                    if (typ.DataType == typeof(decimal))
                        radek[typ] = 0m;
                    else if (typ.DataType == typeof(string))
                        radek[typ] = "";
                }
            }
        }
    }
}
