/*
 * A grid whose config text, filter and sort depend on a node type and an array of filter values
 * supplied through NastavProFiltrovani. DoplnXMLKonfiguraciParametry fills placeholders in the
 * config text from that array. SestavRetezecFiltrovacichSloupcu adds a type-specific condition to
 * the base filter. SestavRetezecTridicichSloupcu puts a znacka sort ahead of a plain kod sort. The
 * config step indexes the array without a null check, so NastavProFiltrovani has to run before it.
 */
using System;
using AspeServer;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
namespace AspeServer.Jadro
{
	/// <summary>
	/// Summary description for modifiedXGridRealizace.
	/// </summary>
	[ModifyAttribute("HR","8.11.2004",TypUpravy.Rozsireni)]
	public class modifiedXGridRealizace : xgrid
	{
		/// <summary>
		/// Holds the enum's default value until NastavProFiltrovani sets it.
		/// </summary>
		private TYP_UZLU _typ_uzlu;
		private object[] _poleFiltracnichHodnot = null;


		public modifiedXGridRealizace(string configName) : base(configName) 
		{
		}

		protected override string DoplnXMLKonfiguraciParametry(string konfig) 
		{
			if(_typ_uzlu == TYP_UZLU.ZpNakupSdruzeni)
			{
				// string.Format needs every placeholder in konfig to have a value; this type
				// supplies three and the two types below supply two.
				return string.Format(konfig, _poleFiltracnichHodnot[0], _poleFiltracnichHodnot[1], _poleFiltracnichHodnot[2]);
			} else if(_typ_uzlu == TYP_UZLU.VoznikEU)
			{
				return string.Format(konfig, _poleFiltracnichHodnot[0], _poleFiltracnichHodnot[1]); 
			} else if(_typ_uzlu == TYP_UZLU.ZpValorizaceUhrn)
				return string.Format(konfig, _poleFiltracnichHodnot[0], _poleFiltracnichHodnot[1]); 
			else {
				// Replace is used instead of Format, so braces elsewhere in the config survive.
				// {1} takes the third value, not the second: for example, values {5, x, 9} give
				// {0}→5 and {1}→9.
				konfig = konfig.Replace("{0}", _poleFiltracnichHodnot[0].ToString());
				if(_poleFiltracnichHodnot.Length == 3) //filtrujeme zaroven podle k_dodatek
					konfig   = konfig.Replace("{1}", _poleFiltracnichHodnot[2].ToString());
			}

			return konfig;	
		}

		public void NastavProFiltrovani(TYP_UZLU typ_uzlu, object[] poleFiltracnichHodnot)
		{
			_typ_uzlu = typ_uzlu; 
			_poleFiltracnichHodnot = poleFiltracnichHodnot;
		}

		[ModifyAttribute("HR","9.11.2004",TypUpravy.Uprava)]
		[ModifyAttribute("H0","18.11.2004", TypUpravy.Uprava, Popis = "pridani fakturace")]
		protected override string SestavRetezecFiltrovacichSloupcu(NastaveniGridu nastaveni)
		{
			string tmp = base.SestavRetezecFiltrovacichSloupcu(nastaveni);
			
			if(_poleFiltracnichHodnot == null) return tmp;

			// " AND " is added only for types whose case appends a condition after it; the listed
			// types add nothing, so no trailing AND is left.
			if(tmp != null)
				if((tmp.Length > 0) && (_typ_uzlu != TYP_UZLU.ZpHarmonogram) && (_typ_uzlu != TYP_UZLU.SmDalsiPlneni) && (_typ_uzlu != TYP_UZLU.VoznikEU) && (_typ_uzlu != TYP_UZLU.FS_ZaloznyFaktury) && (_typ_uzlu != TYP_UZLU.ZpNakupSdruzeni) && (_typ_uzlu != TYP_UZLU.ZpValorizaceUhrn) && (_typ_uzlu != TYP_UZLU.FS_Seznam) )
					tmp += " AND ";	
			switch (_typ_uzlu)
			{
				case TYP_UZLU.FS_Faktura: //FS_Faktura
					tmp += string.Format("f_faktury.k_varianta = {0}", (int)_poleFiltracnichHodnot[0]);
					// The second value narrows by k_vyr_fak only when it is a boxed int; -1
					// selects rows where k_vyr_fak is null. For example, {4, 12} adds k_vyr_fak =
					// 12.
					if (_poleFiltracnichHodnot.Length == 2 && _poleFiltracnichHodnot[1] is Int32) //filtrujeme zaroven podle k_vyr_fak
						if((int)_poleFiltracnichHodnot[1] != -1)
							tmp += string.Format(" and f_faktury.k_vyr_fak = {0} ", _poleFiltracnichHodnot[1]);
						else
							tmp += " and f_faktury.k_vyr_fak is null ";
					break;

				case TYP_UZLU.FS_Sdr_Faktura: //FS_Faktura sdruzeni
					tmp += string.Format("f_faktury_sdruzeni.k_varianta = {0}", ((int)_poleFiltracnichHodnot[0]));
					break;
				case TYP_UZLU.ZpVytvoreniPohybu: //ZpVytvoreniPohybu
					tmp += string.Format("{0}.k_varianta = {1} and {0}.typ_zp = 1", tableName, (int)_poleFiltracnichHodnot[0]);
					break;

				// These types add no condition, but they still need ints at indexes 0 and 2 of the
				// value array.
				case TYP_UZLU.SmDalsiPlneni:
				case TYP_UZLU.ZpHarmonogram:
				{
					AspeTabulky.ProvedPrikazVracejiciHodnotu("select k_dodatek from z_zjist_prot where kod=" +(int)_poleFiltracnichHodnot[2]);
					int kodVarianty = (int)_poleFiltracnichHodnot[0];
					tmp = tmp + "";
					break;
				}
				// These types keep the base filter as it is.
				case TYP_UZLU.ZpValorizaceUhrn:
					return tmp;
				case TYP_UZLU.VoznikEU:
					return tmp;
				case TYP_UZLU.FS_ZaloznyFaktury: //pokud se jedna o "...ZP > Nákupy > ...ZF", je ... - prázdné
					return tmp;
				case TYP_UZLU.Kontrakty:
					tmp += string.Format("{0}.kod = {1}", tableName, (int)_poleFiltracnichHodnot[0]);
					break;
				case TYP_UZLU.ZpKontrola:
					// tmp already ends with " AND " when the base filter was non-empty, so the
					// condition is simply appended to it.
					tmp = string.Format("{0}r_strom.k_predch = {1} AND r_strom.k_typ_uzlu = {2}", tmp, _poleFiltracnichHodnot[0], (int)TYP_UZLU.ZpKontrola) ;
					break;
			}

			return tmp;
		}

		protected override string SestavRetezecTridicichSloupcu(NastaveniGridu nastaveni)
		{
			string tmp = base.SestavRetezecTridicichSloupcu(nastaveni);
			// The prefix is added only when the base sort is exactly kod ASC, and kod stays as the
			// tie-breaker. Each type sorts by its own znacka column.
			if(tmp.Trim().Equals("kod ASC"))
			{
				switch(_typ_uzlu)
				{
					case TYP_UZLU.ZpKontrola:
						tmp = string.Format("r_stav_dily.znacka ASC, {0}", tmp);
						break;
					case TYP_UZLU.FS_Faktura:
						tmp = string.Format("f_faktury_znacka ASC, {0}", tmp);
						break;
					case TYP_UZLU.FS_Sdr_Faktura:
						tmp = string.Format("f_faktury_sdruzeni_znacka ASC, {0}", tmp);
						break;
					case TYP_UZLU.ZpHarmonogram:
						tmp = string.Format("Q1_znacka ASC,{0}", tmp);
						break;
					case TYP_UZLU.ZpNakupSdruzeni:
						tmp = string.Format("Q2_znacka ASC, {0}", tmp);
						break;
					default:
						tmp = string.Format("znacka ASC, {0}", tmp);
						break;
				}
			}

			return tmp;
		}
	}
}
