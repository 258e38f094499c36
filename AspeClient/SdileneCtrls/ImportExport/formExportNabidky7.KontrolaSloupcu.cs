/*
 * Loads a tender's tables from files with the extensions .dnr, .dnz, .dnn, .dnm, .dne and .dnv
 * into the working DataSet _dsNabidka through ODBC. It then checks each expected column for
 * presence, exact data type and string length against a fixed schema per table, and adds one row
 * to log_dt for each problem. NactiDataDoPracovnihoDatasetu has to run before any check, because
 * every check looks tables up by the short names it assigns. Each per-table check ANDs the column
 * results and clears the shared flag _boolVstupniKontrolaOK on failure. findDuplicitRows logs
 * repeated key combinations. Two accessors read fields of the selected order, switching to the UI
 * thread when needed.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using AspeSdilene;
using AspeClient.Tools;

using AspeClient.SdileneCtrls.TextBoxs;

namespace AspeClient.SdileneCtrls.ImportExport
{
	public partial class formExportNabidky7 : AspeBaseForm
	{
		/// <summary>
		/// Replaces _dsNabidka with a new DataSet, loads fileName.dnr, and then loads one file per
		/// letter of "znmev". For example, fileName "abc" gives abcz.dnz, abcn.dnn and so on. Each
		/// load that fails is logged as a missing table, and the method returns false, but it still
		/// tries every remaining file.
		/// </summary>
		public bool NactiDataDoPracovnihoDatasetu(string _temp_folder, string fileName)
		{
			_dsNabidka = new DataSet();
			DataRow dr;
			bool odpoved = true;

			string sqlStr = String.Format(@"SELECT * FROM '{0}'", fileName + ".dnr");

			// The main table counts as missing when the returned count is zero or less. The
			// per-letter tables below fail only on a negative result, so an empty per-letter file
			// is accepted.
			if (SelectOdbcSrvRows(_temp_folder, sqlStr, _dsNabidka) <= 0)
			{
				dr = log_dt.NewRow();
				dr["kontrola_typ"] = StringResource.LoadString("strChybiTabulka") + ":";
				dr["vysledek"] = fileName + ".dnr";
				log_dt.Rows.Add(dr);
				odpoved = false;

			}
			// Renames the table most recently added to the set, so this relies on the select
			// having just appended its result as the last table.
			_dsNabidka.Tables[_dsNabidka.Tables.Count - 1].TableName = "dnr";

			foreach (char c in "znmev")
			{
				sqlStr = String.Format(@"SELECT * FROM '{0}{1}.dn{1}'", fileName, c);

				if (SelectOdbcSrvRows(_temp_folder, sqlStr, _dsNabidka) < 0)
				{
					dr = log_dt.NewRow();
					dr["kontrola_typ"] = StringResource.LoadString("strChybiTabulka") + ":";
					dr["vysledek"] = fileName + c + ".dn" + c;
					log_dt.Rows.Add(dr);
					odpoved = false;
				}
				// Gives each per-letter table the name "dn" plus the letter (for example "dnz" or
				// "dnv"), which the kontroluj methods use to find it.
				_dsNabidka.Tables[_dsNabidka.Tables.Count - 1].TableName = "dn" + c;
			}

			return odpoved;
		}
		/// <summary>
		/// Checks one column of a loaded table and returns true when it passes. A failure logs
		/// exactly one row and returns false. A column that is absent fails only when povinne is
		/// set. The type must match exactly, so an Int32 column fails where decimal is expected.
		/// </summary>
		private bool kontrolujSloupec(String tabulka, String sloupec, Type typ, int iDelka, bool povinne)
		{
			DataRow dr;
			DataColumnCollection cols = _dsNabidka.Tables[tabulka].Columns;

			if (cols.Contains(sloupec))
			{
                if (cols[sloupec].DataType != typ)
				{
					dr = log_dt.NewRow();
					dr["kontrola_typ"] = tabulka + "." + sloupec;
					dr["vysledek"] = StringResource.LoadString("strWrongDataType");
					log_dt.Rows.Add(dr);
					return false;
				}

				if (typ == typeof(string))
				{	
					// Any iDelka of zero or less skips the length check. The callers pass -1 for
					// that.
					if (iDelka > 0)
					{
						// DataColumn.MaxLength is -1 for a column with no length limit, so such a
						// column passes any limit. Example: MaxLength 20 against iDelka 15 logs
						// chybna h. = 20 and spravna h. = 15.
						if (cols[sloupec].MaxLength > iDelka)
						{
							dr = log_dt.NewRow();
							dr["kontrola_typ"] = tabulka + "." + sloupec;
							dr["vysledek"] = StringResource.LoadString("strWrongMaxLength");
							dr["chybna h."] = cols[sloupec].MaxLength;
							dr["spravna h."] = iDelka;
							log_dt.Rows.Add(dr);
							return false;
						}
					}
				}
			}
			else
				if (povinne)
				{
					dr = log_dt.NewRow();
					dr["kontrola_typ"] = tabulka + "." + sloupec;
					dr["vysledek"] = StringResource.LoadString("strFieldMissing");
					log_dt.Rows.Add(dr);
					return false;
				}

			return true;
		}

		private bool kontrolujStavbu()
		{
            // Uses the non-short-circuit & so that every column is checked and every problem is
            // logged, not only the first one.
            bool b = kontrolujSloupec("dnz", "zakazka", typeof(string), 15, true)
                     & kontrolujSloupec("dnz", "nazev", typeof(string), 60, true)
                     & kontrolujSloupec("dnz", "angl_nazev", typeof(string), 60, false)
                     & kontrolujSloupec("dnz", "stav", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnz", "cena", typeof(decimal), -1, true)
                     & kontrolujSloupec("dnz", "dph", typeof(decimal), -1, true)
                     & kontrolujSloupec("dnz", "subd", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnz", "subd_cizi", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnz", "subd_vlast", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnz", "fa", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnz", "cerpano", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnz", "uhrazeno", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnz", "zahajeni", typeof(DateTime), -1, true)
                     & kontrolujSloupec("dnz", "dokonceni", typeof(DateTime), -1, true)
                     & kontrolujSloupec("dnz", "predani", typeof(DateTime), -1, false)
                     & kontrolujSloupec("dnz", "dobazaruky", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnz", "dat_zaruky", typeof(DateTime), -1, false)
                     & kontrolujSloupec("dnz", "flag", typeof(bool), -1, false)
                     & kontrolujSloupec("dnz", "export", typeof(bool), -1, false)
                     & kontrolujSloupec("dnz", "za_zhotov", typeof(string), 25, false)
                     & kontrolujSloupec("dnz", "za_objedn", typeof(string), 25, false)
                     & kontrolujSloupec("dnz", "za_zhot_f", typeof(string), 25, false)
                     & kontrolujSloupec("dnz", "za_obje_f", typeof(string), 25, false)
                     & kontrolujSloupec("dnz", "za_zhotov2", typeof(string), 25, false)
                     & kontrolujSloupec("dnz", "za_objedn2", typeof(string), 25, false)
                     & kontrolujSloupec("dnz", "za_zhot_f2", typeof(string), 25, false)
                     & kontrolujSloupec("dnz", "za_obje_f2", typeof(string), 25, false)
                     & kontrolujSloupec("dnz", "kde", typeof(string), 20, false)
                     & kontrolujSloupec("dnz", "odberatel", typeof(string), 5, false)
                     & kontrolujSloupec("dnz", "zakazka1", typeof(string), 20, false)
                     & kontrolujSloupec("dnz", "zaokrou_mn", typeof(int), -1, false)
                     & kontrolujSloupec("dnz", "monitoring", typeof(string), 20, false);
                
			// These check methods only ever clear _boolVstupniKontrolaOK and never set it back to
			// true, so it stays false once any table fails until it is reset elsewhere.
			if (!b)
				_boolVstupniKontrolaOK = false;
			return b;
		}
		/// <summary>
		/// Checks the "dne" table. Its required columns are the order and stage codes, the name,
		/// the unit and count, the price with VAT, and the start and end dates.
		/// </summary>
		private bool kontrolujObjekty()
		{
            bool b = kontrolujSloupec("dne", "zakazka", typeof(string), 15, true)
                     & kontrolujSloupec("dne", "etapa", typeof(string), 15, true)
                     & kontrolujSloupec("dne", "nazev", typeof(string), 60, true)
                     & kontrolujSloupec("dne", "angl_nazev", typeof(string), 60, false)
                     & kontrolujSloupec("dne", "investor", typeof(string), 20, false)
                     & kontrolujSloupec("dne", "stav", typeof(decimal), -1, false)
                     & kontrolujSloupec("dne", "mj", typeof(string), 10, true)
                     & kontrolujSloupec("dne", "pocet_mj", typeof(decimal), -1, true)
                     & kontrolujSloupec("dne", "cena", typeof(decimal), -1, true)
                     & kontrolujSloupec("dne", "dph", typeof(decimal), -1, true)
                     & kontrolujSloupec("dne", "subd", typeof(decimal), -1, false)
                     & kontrolujSloupec("dne", "subd_cizi", typeof(decimal), -1, false)
                     & kontrolujSloupec("dne", "subd_vlast", typeof(decimal), -1, false)
                     & kontrolujSloupec("dne", "cerpano", typeof(decimal), -1, false)
                     & kontrolujSloupec("dne", "fa", typeof(decimal), -1, false)
                     & kontrolujSloupec("dne", "uhrazeno", typeof(decimal), -1, false)
                     & kontrolujSloupec("dne", "zahajeni", typeof(DateTime), -1, true)
                     & kontrolujSloupec("dne", "dokonceni", typeof(DateTime), -1, true)
                     & kontrolujSloupec("dne", "predani", typeof(DateTime), -1, false)
                     & kontrolujSloupec("dne", "zp_cerp", typeof(decimal), -1, false)
                     & kontrolujSloupec("dne", "mh_cerp", typeof(decimal), -1, false);
			
			if (!b)
				_boolVstupniKontrolaOK = false;
			return b;
		}
		/// <summary>
		/// Checks the "dnr" budget table loaded from the main .dnr file. Most of its columns are
		/// required, including both dates, the investor and the designer.
		/// </summary>
		private bool kontrolujRozpocty()
		{
            bool b = kontrolujSloupec("dnr", "cis_rozp", typeof(string), 15, true)
                     & kontrolujSloupec("dnr", "rozpocet_i", typeof(string), 15, true)
                     & kontrolujSloupec("dnr", "text", typeof(string), 60, true)
                     & kontrolujSloupec("dnr", "dat_zakl", typeof(string), 30, false)
                     & kontrolujSloupec("dnr", "cstavby", typeof(string), 15, true)
                     & kontrolujSloupec("dnr", "nazevs", typeof(string), 60, false)
                     & kontrolujSloupec("dnr", "cobjektu", typeof(string), 15, true)
                     & kontrolujSloupec("dnr", "nazevo", typeof(string), 60, false)
                     & kontrolujSloupec("dnr", "investor", typeof(string), 30, true)
                     & kontrolujSloupec("dnr", "projektant", typeof(string), 30, true)
                     & kontrolujSloupec("dnr", "zakl_cena", typeof(decimal), -1, true)
                     & kontrolujSloupec("dnr", "dph_p", typeof(decimal), -1, true)
                     & kontrolujSloupec("dnr", "dph", typeof(decimal), -1, true)
                     & kontrolujSloupec("dnr", "pocet_mj", typeof(decimal), -1, true)
                     & kontrolujSloupec("dnr", "mj", typeof(string), 10, true)
                     & kontrolujSloupec("dnr", "jc", typeof(decimal), -1, true)
                     & kontrolujSloupec("dnr", "vypracoval", typeof(string), 15, true)
                     & kontrolujSloupec("dnr", "vypr_nab", typeof(string), 25, false)
                     & kontrolujSloupec("dnr", "dat_zad", typeof(DateTime), -1, true)
                     & kontrolujSloupec("dnr", "dat_nab", typeof(DateTime), -1, true)
                     & kontrolujSloupec("dnr", "popis1", typeof(string), -1, false);
				
			if (!b)
				_boolVstupniKontrolaOK = false;
			return b;
		}
		/// <summary>
		/// Checks the "dnv" item table, which has the longest column list. The text, vyraz and
		/// monitoring columns carry no length limit.
		/// </summary>
		private bool kontrolujPolozky()
		{
            bool b = kontrolujSloupec("dnv", "zakazka", typeof(string), 15, true)
                     & kontrolujSloupec("dnv", "etapa", typeof(string), 15, true)
                     & kontrolujSloupec("dnv", "c_rozpoctu", typeof(string), 15, true)
                     & kontrolujSloupec("dnv", "typ_sd", typeof(string), 1, false)
                     & kontrolujSloupec("dnv", "cis_sd", typeof(string), 10, true)
                     & kontrolujSloupec("dnv", "popis_sd", typeof(string), 60, false)
                     & kontrolujSloupec("dnv", "popis_sd1", typeof(string), 150, false)
                     & kontrolujSloupec("dnv", "typ", typeof(string), 3, true)
                     & kontrolujSloupec("dnv", "polozka", typeof(string), 12, true)
                     & kontrolujSloupec("dnv", "k_polozka", typeof(string), 15, false)
                     & kontrolujSloupec("dnv", "dat_zakl", typeof(string), 30, false)
                     & kontrolujSloupec("dnv", "rozp_dod", typeof(decimal), -1, true)
                     & kontrolujSloupec("dnv", "c_dodatku", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnv", "pol_dod", typeof(bool), -1, false)
                     & kontrolujSloupec("dnv", "pc_pol", typeof(decimal), -1, true)
                     & kontrolujSloupec("dnv", "popis", typeof(string), 80, true)
                     & kontrolujSloupec("dnv", "popis1", typeof(string), -1, false)
                     & kontrolujSloupec("dnv", "text", typeof(string), -1, true)
                     & kontrolujSloupec("dnv", "mj", typeof(string), 10, true)
                     & kontrolujSloupec("dnv", "mj1", typeof(string), 10, false)
                     & kontrolujSloupec("dnv", "vyraz", typeof(string), -1, true)
                     & kontrolujSloupec("dnv", "vyraz2", typeof(string), -1, false)
                     & kontrolujSloupec("dnv", "mnozstvi", typeof(decimal), -1, true)
                     & kontrolujSloupec("dnv", "mnozstvi_p", typeof(decimal), -1, true)
                     & kontrolujSloupec("dnv", "typ_ceny", typeof(int), -1, false)
                     & kontrolujSloupec("dnv", "fix_cena", typeof(bool), -1, false)
                     & kontrolujSloupec("dnv", "odvod", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnv", "nakl_cena", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnv", "procento", typeof(decimal), -1, true)
                     & kontrolujSloupec("dnv", "jedn_cena", typeof(decimal), -1, true)
                     & kontrolujSloupec("dnv", "jedn_hmot", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnv", "cerp_mnoz", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnv", "cerp_cena", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnv", "pkv", typeof(string), 10, false)
                     & kontrolujSloupec("dnv", "v_pkv", typeof(int), -1, false)
                     & kontrolujSloupec("dnv", "typ_sazby", typeof(int), -1, false)
                     & kontrolujSloupec("dnv", "ridici", typeof(bool), -1, false)
                     & kontrolujSloupec("dnv", "ridici_mn", typeof(decimal), -1, false)
                     & kontrolujSloupec("dnv", "monitoring", typeof(string), -1, false);
				
			if (!b)
				_boolVstupniKontrolaOK = false;
			return b;
		}
		/// <summary>
		/// Checks the "dnm" table. The ten bool columns v0 to v9 are all required, along with the
		/// budget, stage and order codes.
		/// </summary>
		private bool kontrolujPrirazeniRV()
		{
			bool b = kontrolujSloupec("dnm", "c_rozpoctu", typeof(string), 15, true)
                 & kontrolujSloupec("dnm", "etapa", typeof(string), 15, true)
				 & kontrolujSloupec("dnm", "v0", typeof(bool), -1, true)
				 & kontrolujSloupec("dnm", "v1", typeof(bool), -1, true)
				 & kontrolujSloupec("dnm", "v2", typeof(bool), -1, true)
				 & kontrolujSloupec("dnm", "v3", typeof(bool), -1, true)
				 & kontrolujSloupec("dnm", "v4", typeof(bool), -1, true)
				 & kontrolujSloupec("dnm", "v5", typeof(bool), -1, true)
				 & kontrolujSloupec("dnm", "v6", typeof(bool), -1, true)
				 & kontrolujSloupec("dnm", "v7", typeof(bool), -1, true)
				 & kontrolujSloupec("dnm", "v8", typeof(bool), -1, true)
				 & kontrolujSloupec("dnm", "v9", typeof(bool), -1, true)
				 & kontrolujSloupec("dnm", "zakazka", typeof(string), 15, true);

			if (!b)
				_boolVstupniKontrolaOK = false;

			return b;
		}

		/// <summary>
		/// Checks the "dnn" table. Here c_var is a required string of at most one character.
		/// </summary>
		private bool kontrolujHlavicky()
		{
			bool b = kontrolujSloupec("dnn", "cena", typeof(decimal), -1, true)
				 & kontrolujSloupec("dnn", "c_var", typeof(string), 1, true)
				 & kontrolujSloupec("dnn", "ocenil", typeof(bool), -1, false)
				 & kontrolujSloupec("dnn", "popis", typeof(string), 60, true)
				 & kontrolujSloupec("dnn", "zakazka", typeof(string), 15, true)
				 & kontrolujSloupec("dnn", "zakladni", typeof(bool), -1, false);

			if (!b)
				_boolVstupniKontrolaOK = false;
			return b;
		}

		/// <summary>
		/// Checks the "dnc" table by the same rules. It is not among the tables that
		/// NactiDataDoPracovnihoDatasetu names, so it must already be present in _dsNabidka.
		/// </summary>
		private bool kontrolujKategorie()
		{
			bool b = kontrolujSloupec("dnc", "cislo", typeof(string), 15, true)
				 & kontrolujSloupec("dnc", "c_pred", typeof(string), -1, true)
				 & kontrolujSloupec("dnc", "popis", typeof(string), 60, true)
				 & kontrolujSloupec("dnc", "mj", typeof(string), 10, true);

			if (!b)
				_boolVstupniKontrolaOK = false;
			return b;
		}

		/// <summary>
		/// Logs rows of tableName whose key values repeat an earlier row. The first occurrence is
		/// kept and each later repeat adds one log row, so three identical rows log two. Rows are
		/// compared by a composed text such as "zakazka: A1 / etapa: 02". Values are trimmed and
		/// DBNull becomes empty text, so null, empty and blank values all match each other.
		/// </summary>
		private void findDuplicitRows(string tableName, string[] keyFields)
		{
			DataRow dr;
			ArrayList radky = new ArrayList();
			String chybnyZaznam;

			foreach (DataRow row in _dsNabidka.Tables[tableName].Rows)
			{
				chybnyZaznam = String.Empty;

				foreach (String key in keyFields)
				{
					chybnyZaznam += key + ": " + ((row[key] != System.DBNull.Value) ? row[key].ToString().Trim() : String.Empty);
					// Adds the separator after every key except the last one. Because the
					// comparison is on the key name, a key name that repeats the last one would
					// also lose its separator.
					if (key != keyFields[keyFields.Length - 1])
						chybnyZaznam += " / ";
				}

				// ArrayList.Contains scans the list in order, so the total work grows with the
				// square of the row count.
				if (radky.Contains(chybnyZaznam))
				{
					dr = log_dt.NewRow();
					dr["kontrola_typ"] = StringResource.LoadString("strChyba") + ": ";
					dr["veta"] = chybnyZaznam;
					log_dt.Rows.Add(dr);
				}
				else
					radky.Add(chybnyZaznam);
			}
			
		}

		/// <summary>
		/// Returns the trimmed "znacka" value of the order selected in comboBox1. When called off
		/// the UI thread, it calls itself again through Invoke on the form's thread and returns
		/// that result.
		/// </summary>
		private string GetZZnacka()
		{
			if (textBox1.InvokeRequired)
			{
				GetZZnackaCallback d = new GetZZnackaCallback(GetZZnacka);
				object obj = this.Invoke(d);

				// A non-string result from Invoke gives an empty string instead of a cast error.
				if (!(obj is string))
					return String.Empty;

				return (string)obj;
			}

			// Uses SelectedIndex directly as the row index into dsZak.Tables[0]. An item must
			// therefore be selected, and the combo items must follow the row order.
			object znacka = dsZak.Tables[0].Rows[comboBox1.SelectedIndex]["znacka"];
			// DBNull and other non-string values give an empty string.
			if (!(znacka is string))
				return String.Empty;

			return znacka.ToString().Trim();
		}

		/// <summary>
		/// Works like GetZZnacka but reads the "nazev" column. It uses the same thread switch and
		/// returns an empty string for a non-string value.
		/// </summary>
		private string GetZNazev()
		{
			if (textBox1.InvokeRequired)
			{
				GetZNazevCallback d = new GetZNazevCallback(GetZNazev);
				object obj = this.Invoke(d);

				if (!(obj is string))
					return String.Empty;

				return (string)obj;
			}

			// Relies on the same alignment between comboBox1 items and the rows of dsZak.Tables[0]
			// as GetZZnacka.
			object nazev = dsZak.Tables[0].Rows[comboBox1.SelectedIndex]["nazev"];
			if (!(nazev is string))
				return String.Empty;

			return nazev.ToString().Trim();
		}
	}
}
