/*
 * Converts a decimal amount into Czech or English words joined with no spaces, optionally with
 * crown and heller unit words. PrevedCisloNaText rounds to two places, splits the integer part
 * into three-digit groups and pads the fraction into one more group. It passes each group with its
 * order to Prevod3, which spells the hundreds, tens, units or teens and appends the scale or unit
 * word. The static field mena is shared by all calls: the four-argument overload stores its
 * argument in upper case, and every other overload reads whatever was last stored, starting as KČ.
 * Language codes other than CZE and ENG produce no number words.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using static AspeSdilene.Tools;

namespace AspeClient.SdileneCtrls
{
	#region Reporty
	/// <summary>
	/// Popis:
	///     Statická Helper class pro funkce se sdílenim reportu
	///
	/// </summary>
	public class Reporty
	{
		#region konstruktor
		public Reporty()
		{
		}
		#endregion

		#region static metody
			/// <summary>
			/// Přede číslo na jeho textovou podobu
			/// </summary>
			/// <param name="_vstup">číslo</param>
			/// <param name="_jazyk">jazyk ktery má být použit pro převod</param>
			/// <returns> textový řetězec - čísla slovy</returns>
			public static string PrevedCisloNaText(decimal _vstup, string _jazyk)
			{
                return PrevedCisloNaText(_vstup, _jazyk, 0);
            }

			/// <summary>
			/// Shortcut for version 0 of the wording.
			/// </summary>
			public static string Prevod3(string trojice, int rad, string jazyk)
			{
                return Prevod3(trojice, rad, jazyk, 0);
            }


			/// <summary>
			/// Přede číslo na jeho textovou podobu
			/// </summary>
			/// <param name="_vstup">číslo</param>
			/// <param name="_jazyk">jazyk ktery má být použit pro převod</param>
			/// <param name="_verze">verze textu</param>
			/// <param name="_mena">kč</param>
			/// <returns> textový řetězec - čísla slovy</returns>
			public static string PrevedCisloNaText(decimal _vstup, string _jazyk, int _verze, string _mena)
			{
				// Upper-casing lets a lower-case currency code match the KČ comparisons; the value
				// stays in the static field after the call, so it also affects later calls of the
				// other overloads.
				mena = string.Empty;
				foreach(char c in _mena) {
					mena += Char.ToUpper(c);
				}
				return PrevedCisloNaText(_vstup, _jazyk, _verze);
			}

    		/// <summary>
			/// Přede číslo na jeho textovou podobu
			/// </summary>
			/// <param name="_vstup">číslo</param>
			/// <param name="_jazyk">jazyk ktery má být použit pro převod</param>
			/// <returns> textový řetězec - čísla slovy</returns>
			public static string PrevedCisloNaText(decimal _vstup, string _jazyk, int _verze)
			{
				string str="";
  
				int rozdil;
				int DelkaCisla;

				#region jsou-li vstupni cisla nulova
				// An exact zero returns here; for any other language it falls through and ends as
				// an empty string.
				if (_vstup==0 && _jazyk =="CZE")
				{
					if (mena == "KČ")
						return "nulakorun";
					else
						return "nula";
				}
				if (_vstup==0 && _jazyk =="ENG")
				{
					if (mena == "KČ")
						return "zerocrown";
					else
						return "zero";
				}
				#endregion
                // Math.Round on decimal rounds half to even by default, so 2.345 becomes 2.34 and
                // 2.355 becomes 2.36.
                _vstup=Math.Round(_vstup,2);
				#region je-li číslo zaporné, převede se na kladné a bool se nastaví na true
				bool cisloJeZaporne = false;
				if (_vstup<0)
				{
					cisloJeZaporne= true;
					_vstup = -_vstup ;
				}
				#endregion

				#region činnost převodu
				// The custom format ".00" prints no leading zero, so 0.5 becomes ".50" and the
				// integer part is empty; the separator is looked up from the current culture
				// because ToString formats with it.
				string castPred=_vstup.ToString(".00");
				int pozicebodu;
				pozicebodu=castPred.IndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
				string celeCislo=castPred.Substring(0,pozicebodu);
				string des=castPred.Substring(pozicebodu+1,castPred.Length-pozicebodu-1);
				// Prefixing 0 turns the two fraction digits into a three-digit group, so 50
				// becomes 050 and Prevod3 sees a zero hundreds digit.
				des= "0"+des;
				#region doplnění celé části nulami na násobek tří číslic
				// Left-pads with zeros until the length divides by three: 1234 has length 4,
				// becomes 001234 and delka ends at 6, giving two groups.
				int delka = celeCislo.Length;
				rozdil = delka % 3;
				// An empty integer part becomes 000 but delka stays 0, so the group loop runs no
				// times and the fraction branch writes the zero word itself.
				if (celeCislo=="")
				{
					celeCislo="000";
				}
				else
				{
					while(rozdil!=0)
					{
						celeCislo="0"+celeCislo;
						delka++;
						rozdil = delka % 3;
					}
				}
				#endregion
				int start=0;
				DelkaCisla = delka/3;
				string radek="";
				int radmax=0;
				// A value such as 0.001 passes the exact-zero check above but rounds to all zeros
				// and returns here.
				if(celeCislo=="000" && des=="000" && _jazyk =="CZE")
				{
					if (mena == "KČ")
						return "nulakorun";
                    else
                        return "nula";
				}
				if(celeCislo=="000" && des=="000" && _jazyk =="ENG")
				{
					if (mena == "KČ")
						return "zerocrown";
					else
						return "zero";
				}

					#region metoda
					if (cisloJeZaporne==true)
					{
                    	   if(_jazyk =="ENG")
                                   str= "minus ";
                        	else str= "minus ";
					}
				// Groups are read left to right with rad counting down to 1, so 001234 gives 001
				// at rad 2 (thousands) and 234 at rad 1 (units with the currency word).
				for(int i=0;i<DelkaCisla;i++)
				{
					radmax = DelkaCisla - i  ;
					radek = celeCislo.Substring(start,3);
					start += 3;
					str+=Prevod3(radek,radmax, _jazyk, 0);
				}
				// For CZE, version 0, mena KČ and 1234.50 the groups give jedentisíc and
				// dvěstětřicetčtyřikorun, then a plus the fraction 050 gives apadesáthaléřů, so
				// the result is jedentisícdvěstětřicetčtyřikorunapadesáthaléřů.
				if (des!="000")
				{
					if(_jazyk =="CZE")
					{
						// With no integer words written, the zero word is spelled here before the
						// fraction: version 0 writes nulakoruna, version 1 nulakorun.
						if(celeCislo =="000")
						{
							if(_verze ==0)
                            {
								if (mena == "KČ")
									str+="nulakoruna"+Prevod3(des,10, _jazyk, 0);
								else
									str+="nula"+Prevod3(des,10, _jazyk, 0);
                            }
							if(_verze ==1)
							{
								if (mena == "KČ")
									str+="nulakorun"+Prevod3(des,10, _jazyk, 1);
								else
									str+="nula"+Prevod3(des,10, _jazyk, 1);
                            }
						}
						else
						{
							// Version 1 adds the fraction with no connecting word, and Prevod3
							// spells it as hundredths instead of hellers.
							if(_verze ==0)
								str+="a"+Prevod3(des,10, _jazyk, 0);
                            if(_verze ==1)
                                str+=Prevod3(des,10, _jazyk, 1);

						}
					}
					// English follows the Czech structure, with and as the connector, and passes
					// _verze on to Prevod3.
					if(_jazyk =="ENG")
					{
						if(celeCislo =="000")
						{
							if(_verze ==0)
                            {
								if (mena == "KČ")
									str+="zerocrownand"+Prevod3(des,10, _jazyk, _verze);
								else
									str+="zero"+Prevod3(des,10, _jazyk, _verze);
							}
							if(_verze ==1)
							{
								if (mena == "KČ")
									str+="zerocrown"+Prevod3(des,10, _jazyk, _verze);
								else
									str+="zero"+Prevod3(des,10, _jazyk, _verze);
							}
						}
						else
						{
							if(_verze ==0)
								str+="and"+Prevod3(des,10, _jazyk, _verze);
							if(_verze ==1)
								str+=Prevod3(des,10, _jazyk, _verze);
						}
					}
				}
				return str;
				#endregion
				#endregion
			}

 		/// <summary>
 		/// Spells one three-digit group, then a scale word chosen by rad: 1 units with currency, 2
 		/// thousands, 3 millions, 4 billions, 10 the fraction. trojice must be exactly three
 		/// digits, or Substring throws; verze only changes the Czech forms of one and two and the
 		/// fraction unit words.
 		/// </summary>
 		public static string Prevod3(string trojice, int rad, string jazyk, int verze)
		{
			#region nastavení promenych
			string str1 ="";
			// An all-zero group above the units order adds nothing, not even its scale word:
			// 1000000 in CZE with KČ gives jedenmiliónkorun, with no thousands word for the middle
			// 000 group.
			int covedo = Convert.ToInt32(trojice);
			
			//pokud je trojice nulová a nejde o řád jednotek
			if (covedo ==0 && rad >1)
				return "";

			#region stovky
			// English hundreds end in and unless the tens and units are both zero, so 105 gives
			// onehundredandfive.
			string str=trojice.Substring(0,1);
			string str2=trojice.Substring(1,2);
			switch (str)
			{
				case "1":
					if(jazyk =="CZE")
						str1+="sto";
					if(jazyk =="ENG")
						if (str2 =="00")
							str1+="onehundred";
						else str1+="onehundredand";
					break;
				case "2":
					if(jazyk =="CZE")
						str1+="dvěstě";
					if(jazyk =="ENG")
						if (str2 =="00")
							str1+="twohundred";
						else str1+="twohundredand";
					break;
				case "3":
					if(jazyk =="CZE")
						str1+="třista";
					if(jazyk =="ENG")
						if (str2 =="00")
							str1+="threehundred";
						else str1+="threehundredand";
					break;
				case "4":
					if(jazyk =="CZE")
						str1+="čtyřista";
					if(jazyk =="ENG")
						if (str2 =="00")
							str1+="fourhundred";
						else str1+="fourhundredand";
					break;
				case "5":
					if(jazyk =="CZE")
						str1+="pětset";
					if(jazyk =="ENG")
						if (str2 =="00")
							str1+="fivehundred";
						else str1+="fivehundredand";
					break;
				case "6":
					if(jazyk =="CZE")
						str1+="šestset";
					if(jazyk =="ENG")
						if (str2 =="00")
							str1+="sixhundred";
						else str1+="sixhundredand";
					break;
				case "7":
					if(jazyk =="CZE")
						str1+="sedmset";
					if(jazyk =="ENG")
						if (str2 =="00")
							str1+="sevenhundred";
						else str1+="sevenhundredand";
					break;
				case "8":
					if(jazyk =="CZE")
						str1+="osmset";
					if(jazyk =="ENG")
						if (str2 =="00")
							str1+="eighthundred";
						else str1+="eighthundredand";
					break;
				case "9":
					if(jazyk =="CZE")
						str1+="devětset";
					if(jazyk =="ENG")
						if (str2 =="00")
							str1+="ninehundred";
						else str1+="ninehundredand";
					break;
				default:str1+="";
					break;
			}
			#endregion
			#region desítky
			str=trojice.Substring(1,1);
				// A tens digit of 1 skips this block and is handled by the teen switch; a tens or
				// units digit of 0 adds nothing.
				if(str!="1")
				{
					switch (str)
					{
						case "2":
							if(jazyk =="CZE")
								str1+="dvacet";
							if(jazyk =="ENG")
								str1+="twenty";
							break;
						case "3":
							if(jazyk =="CZE")
								str1+="třicet";
							if(jazyk =="ENG")
								str1+="thirty";
							break;
						case "4":
							if(jazyk =="CZE")
								str1+="čtyřicet";
							if(jazyk =="ENG")
								str1+="forty";
							break;
						case "5":
							if(jazyk =="CZE")
								str1+="padesát";
							if(jazyk =="ENG")
								str1+="fifty";
							break;
						case "6":
							if(jazyk =="CZE")
								str1+="šedesát";
							if(jazyk =="ENG")
								str1+="sixty";
							break;
						case "7":
							if(jazyk =="CZE")
								str1+="sedmdesát";
							if(jazyk =="ENG")
								str1+="seventy";
							break;
						case "8":
							if(jazyk =="CZE")
								str1+="osmdesát";
							if(jazyk =="ENG")
								str1+="eighty";
							break;
						case "9":
							if(jazyk =="CZE")
								str1+="devadesát";
							if(jazyk =="ENG")
								str1+="ninety";
							break;
						default:str1+="";
							break;
					}
					#endregion
					#region jednotky
					// str is reused and now holds the units digit, so the teen check below also
					// sees 1 for groups such as 021, but the two-digit switch then finds no match
					// among 10 to 19 and adds nothing.
					str = trojice.Substring(2,1);

						switch (str)
						{
							// Czech uses jeden at thousands, millions and the version 0 fraction,
							// and jedna otherwise, including at billions, at the units order and
							// under version 1.
							case "1":
								if(jazyk =="CZE")
									if ((rad == 3 && verze == 0) || (rad == 2 && verze == 0) || (rad==10 && verze==0))
										str1+="jeden";	
									else
										str1+="jedna";	
								if(jazyk =="ENG")
									str1+="one";
								break;
							case "2":
								if(jazyk =="CZE")
								{
									if(verze==0)
										if ((rad == 3 && verze == 0) || (rad == 2 && verze == 0) || (rad==10 && verze==0))
											str1+="dva";	
										else
											str1+="dvě";
									else
										str1+="dvě";
								}
								if(jazyk =="ENG")
									str1+="two";
								break;
							case "3":
								if(jazyk =="CZE")
									str1+="tři";
								if(jazyk =="ENG")
									str1+="three";
								break;
							case "4":
								if(jazyk =="CZE")
									str1+="čtyři";
								if(jazyk =="ENG")
									str1+="four";
								break;
							case "5":
								if(jazyk =="CZE")
									str1+="pět";
								if(jazyk =="ENG")
									str1+="five";
								break;
							case "6":
								if(jazyk =="CZE")
									str1+="šest";
								if(jazyk =="ENG")
									str1+="six";
								break;
							case "7":
								if(jazyk =="CZE")
									str1+="sedm";
								if(jazyk =="ENG")
									str1+="seven";
								break;
							case "8":
								if(jazyk =="CZE")
									str1+="osm";
								if(jazyk =="ENG")
									str1+="eight";
								break;
							case "9":
								if(jazyk =="CZE")
									str1+="devět";
								if(jazyk =="ENG")
									str1+="nine";
								break;
							default:str1+="";
								break;
						}
					}
					#endregion
			#region teen
			if(str=="1")
			{
				str = trojice.Substring(1,2);
				switch (str)
				{
					case "10":
						if(jazyk =="CZE")
							str1+="deset";
						if(jazyk =="ENG")
							str1+="ten";
						break;
					case "11":
						if(jazyk =="CZE")
							str1+="jedenáct";
						if(jazyk =="ENG")
							str1+="eleven";
						break;
					case "12":
						if(jazyk =="CZE")
							str1+="dvanáct";
						if(jazyk =="ENG")
							str1+="twelve";
						break;
					case "13":
						if(jazyk =="CZE")
							str1+="třináct";
						if(jazyk =="ENG")
							str1+="thirteen";
						break;
					case "14":
						if(jazyk =="CZE")
							str1+="čtrnáct";
						if(jazyk =="ENG")
							str1+="fourteen";
						break;
					case "15":
						if(jazyk =="CZE")
							str1+="patnáct";
						if(jazyk =="ENG")
							str1+="fifteen";
						break;
					case "16":
						if(jazyk =="CZE")
							str1+="šestnáct";
						if(jazyk =="ENG")
							str1+="sixteen";
						break;
					case "17":
						if(jazyk =="CZE")
							str1+="sedmnáct";
						if(jazyk =="ENG")
							str1+="seventeen";
						break;
					case "18":
						if(jazyk =="CZE")
							str1+="osmnáct";
						if(jazyk =="ENG")
							str1+="eighteen";
						break;
					case "19":
						if(jazyk =="CZE")
							str1+="devatenáct";
						if(jazyk =="ENG")
							str1+="nineteen";
						break;
					default:str1+="";
						break;
				}
			}
			#endregion
			#endregion
			// Scale words follow the whole group value, not its last digit, so 22 millions takes
			// miliónů while 2 takes milióny; at the thousands order a value of 1 also takes tisíc.
			int trojiceVelikost = Convert.ToInt32(trojice);
			int trojiceVelikostJednotek = Convert.ToInt32(trojice.Substring(2,1));
			#region setiny Velikosti
			switch (rad)
			{
				case 4:
					if(jazyk =="CZE")
					{
						if(trojiceVelikost == 1)
							str1+="miliarda";
						else if ((trojiceVelikost>1) && (trojiceVelikost <5))
							str1+="miliardy";
						else str1+="miliard";
					}
					if(jazyk =="ENG")
						str1+="billion";
					break;
				case 3:
					if(jazyk =="CZE")
					{
						if(trojiceVelikost == 1)
							str1+="milión";
						else if ((trojiceVelikost>1) && (trojiceVelikost <5))
							str1+="milióny";
						else str1+="miliónů";
					}
					if(jazyk =="ENG")
						str1+="million";
					break;
				case 2:
					if(jazyk =="CZE")
					{
						if ((trojiceVelikost>1) && (trojiceVelikost <5))
							str1+="tisíce";
						else str1+="tisíc";
					}
					if(jazyk =="ENG")
						str1+="thousand";
					break;
				// Without mena KČ the units order adds no word in either language, so a plain
				// number ends with its last digit word.
				case 1:
					if(jazyk =="CZE")
					{
						if(trojiceVelikost == 1)
							if (mena == "KČ")
								str1+="koruna";
							else
								;
						else if ((trojiceVelikost>1) && (trojiceVelikost <5))
							if (mena == "KČ")
								str1+="koruny";
							else
								;
						else if (mena == "KČ")
							str1+="korun";
					}
					if(jazyk =="ENG")
						if (mena == "KČ")
							str1+="crown";
					break;

				#region desetiny
				// The fraction arrives as 0xx with rad 10; its units digit and whole value choose
				// the heller form: 01 and 21 give haléř, 11 to 14 give haléřů, 02 to 04 and 22
				// give haléře, and 0 adds nothing.
				case 10:
					if(verze==0)
					{
						if(jazyk =="CZE")
						{
							if(trojiceVelikostJednotek == 1)
								if (trojiceVelikost!=11)
									if (mena == "KČ")
										str1+="haléř";
									else
										;
								else
									if (mena == "KČ")
										str1+="haléřů";
									else
										;
							else if ((trojiceVelikostJednotek > 1) && (trojiceVelikostJednotek < 5))
							{
								if ((trojiceVelikost >11) && (trojiceVelikost <15))
									if (mena == "KČ")
										str1+="haléřů";
									else
										;
								else
									if (mena == "KČ")
										str1+="haléře";
									else
										;
							}
							else if (trojiceVelikost==0)
								str1 += "";
							else 
								if (mena == "KČ")
									str1+="haléřů";
								else
									;
						}
						if(jazyk =="ENG")
							if (mena == "KČ")
								str1+="heller";
					}

					// Version 1 ignores mena and names hundredths, choosing the form by the last
					// digit, with 11 to 19 taking setin; 23 gives setiny and 10 gives setin.
					if(verze==1)
					{
						int delka=(covedo.ToString()).Length;
						if( (jazyk =="CZE")  &&  (delka > 0 ) )
						{ 
							int poslCislData = Convert.ToInt32(Convert.ToString(covedo).Substring(delka-1,1));
							if((covedo >10) && (covedo <20))
								str1+="setin";
							else if (poslCislData == 1)
								str1+="setina";
							else if ((poslCislData>1) && (poslCislData <5 ))
								str1+="setiny";
							else
								str1+="setin";
						}
						if(jazyk =="ENG")
							str1+="centesimal";
					}
					break;
				default:str1+="";
					break;
			#endregion
			}
      
			return str1;
			#endregion

		}
		#endregion
		/// <summary>
		/// Shared by all calls and threads; starts as KČ and is changed only by the four-argument
		/// PrevedCisloNaText.
		/// </summary>
		private static string mena = "KČ";
	}
	#endregion
}
