/*
 * Runs an input check on an offer's export data. The data files named by a base file name are
 * loaded into the working dataset _dsNabidka. Structure, uniqueness, cross-reference and price-sum
 * checks then run over its tables dnz, dne, dnr, dnv, dnm, dnn and, when present, dnc. Each step
 * appends rows to log_dt, which is rebuilt on each call and holds the detailed report afterwards.
 * Any failed rule clears the shared flag _boolVstupniKontrolaOK, and the method returns that
 * outcome.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.ImportExport
{
	public partial class formExportNabidky7 : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// Returns true only when every check passes. It returns false when loading fails, when a
		/// rule is broken, or when an exception is thrown inside the checks. Section headings and
		/// blank separator rows structure the log. Check rows carry the check label in
		/// kontrola_typ, the file name in soubor and a verdict in vysledek.
		/// </summary>
		public bool ProvedKontrolu(int kod_var, string temp_folder, string fileName)
		{
			// The log is recreated on each call, so rows from an earlier run are not kept. The
			// column names, including "chybna h." and "spravna h." with their spaces and dots, are
			// used as string keys throughout this method.
			log_dt = new DataTable("log");
			log_dt.Columns.Add(new DataColumn("kontrola_typ", typeof(string)));
			log_dt.Columns.Add(new DataColumn("vysledek", typeof(string)));
			log_dt.Columns.Add(new DataColumn("soubor", typeof(string)));
			log_dt.Columns.Add(new DataColumn("veta", typeof(string)));
			log_dt.Columns.Add(new DataColumn("polozka", typeof(int)));
			log_dt.Columns.Add(new DataColumn("chybna h.", typeof(string)));
			log_dt.Columns.Add(new DataColumn("spravna h.", typeof(string)));
			log_dt.Columns.Add(new DataColumn("opravit", typeof(string)));

			// The first row identifies the run: the label from GetZZnacka and GetZNazev joined by
			// " - ", and, in vysledek, the name of the element at the top of the tree.
			DataRow drLog = log_dt.NewRow();
			drLog["kontrola_typ"] = GetZZnacka() + " - " + GetZNazev();

			// Follows Parent links from varianta up to the root; the loop stops at the first
			// element whose Parent is null.
			AspeServer.Interface.IPrvek prvekKoren = varianta;
			while (prvekKoren.Parent != null)
			{
				prvekKoren = prvekKoren.Parent;
			}
			string strNazevUtvaru = "";
			// Only a root of type Utvar yields a name. Any other root, an empty result set, or a
			// nazev value that is not a string (for example DBNull) leaves the name empty.
			if (prvekKoren.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Utvar)
			{
				DataSet dsVlastnosti = ((AspeServer.Interface.IPrvek)(prvekKoren as AspeServer.Interface.IUtvar)).VratVlastnosti(new string[] { "znacka", "nazev" });
				if (dsVlastnosti != null && dsVlastnosti.Tables.Count > 0 && dsVlastnosti.Tables[0].Rows.Count > 0)
				{
					object objNazev = dsVlastnosti.Tables[0].Rows[0]["nazev"];
					strNazevUtvaru = objNazev is string ? objNazev.ToString().Trim() : string.Empty;
				}
			}
			drLog["vysledek"] = strNazevUtvaru;
			log_dt.Rows.Add(drLog);

			// Loading must succeed first, because every later step reads tables of _dsNabidka by
			// name. On failure the flag is cleared, a row is logged, a message box is shown and
			// the method stops.
			if (!NactiDataDoPracovnihoDatasetu(temp_folder, fileName))
			{
				_boolVstupniKontrolaOK = false;
				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = StringResource.LoadString("strKontrolaDat");
				drLog["vysledek"] = StringResource.LoadString("strNepodariloNacist");
				log_dt.Rows.Add(drLog);
				MessageBox.Show(StringResource.LoadString("strNepodariloNacist"));
				return false;
			}

			// The flag starts true here and the steps below only ever set it false, so one failure
			// anywhere makes the result false.
			_boolVstupniKontrolaOK = true;
			try
			{
				// kontrola struktury
				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = StringResource.LoadString("strKontrolaStruktury");
				log_dt.Rows.Add(drLog);

				// Each structure row records the table's row count in veta and the file name
				// (fileName plus a fixed suffix) in soubor. The row is added to the log before its
				// verdict is set; because DataRow is a reference, setting vysledek afterwards
				// still updates the stored row.
				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strStavbavNabidce"), "1.1.");
				drLog["veta"] = _dsNabidka.Tables["dnz"].Rows.Count;
				drLog["soubor"] = fileName + "z.dnz";
				log_dt.Rows.Add(drLog);
				// In this method the boolean result of kontrolujStavbu, and of the similar calls
				// below, only picks the text written to vysledek.
				if (kontrolujStavbu())
					drLog["vysledek"] = StringResource.LoadString("strPolozkyOK");
				else
					drLog["vysledek"] = StringResource.LoadString("strPolozkyKO");

				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strObjekty"), "1.2.");
				drLog["veta"] = _dsNabidka.Tables["dne"].Rows.Count;
				drLog["soubor"] = fileName + "e.dne";
				log_dt.Rows.Add(drLog);
				if (kontrolujObjekty())
					drLog["vysledek"] = StringResource.LoadString("strPolozkyOK");
				else
					drLog["vysledek"] = StringResource.LoadString("strPolozkyKO");

				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strRozpocty"), "1.3.");
				drLog["veta"] = _dsNabidka.Tables["dnr"].Rows.Count;
				drLog["soubor"] = fileName + ".dnr";
				log_dt.Rows.Add(drLog);
				if (kontrolujRozpocty())
					drLog["vysledek"] = StringResource.LoadString("strPolozkyOK");
				else
					drLog["vysledek"] = StringResource.LoadString("strPolozkyKO");

				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strPolozky"), "1.4.");
				drLog["veta"] = _dsNabidka.Tables["dnv"].Rows.Count;
				drLog["soubor"] = fileName + "v.dnv";
				log_dt.Rows.Add(drLog);
				if (kontrolujPolozky())
					drLog["vysledek"] = StringResource.LoadString("strPolozkyOK");
				else
					drLog["vysledek"] = StringResource.LoadString("strPolozkyKO");

				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strPrirazeniRV"), "1.5.");
				drLog["veta"] = _dsNabidka.Tables["dnm"].Rows.Count;
				drLog["soubor"] = fileName + "m.dnm";
				log_dt.Rows.Add(drLog);
				if (kontrolujPrirazeniRV())
					drLog["vysledek"] = StringResource.LoadString("strPolozkyOK");
				else
					drLog["vysledek"] = StringResource.LoadString("strPolozkyKO");

				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strHlavicky"), "1.6.");
				drLog["veta"] = _dsNabidka.Tables["dnn"].Rows.Count;
				drLog["soubor"] = fileName + "n.dnn";
				log_dt.Rows.Add(drLog);
				if (kontrolujHlavicky())
					drLog["vysledek"] = StringResource.LoadString("strPolozkyOK");
				else
					drLog["vysledek"] = StringResource.LoadString("strPolozkyKO");

				// The dnc table is optional: its structure and uniqueness checks run only when the
				// loaded dataset contains it.
				if (_dsNabidka.Tables.Contains("dnc"))
				{
					drLog = log_dt.NewRow();
					drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strKategorie"), "1.7.");
					drLog["veta"] = _dsNabidka.Tables["dnc"].Rows.Count;
					drLog["soubor"] = fileName + "c.dnc";
					log_dt.Rows.Add(drLog);
					if (kontrolujKategorie())
						drLog["vysledek"] = StringResource.LoadString("strPolozkyOK");
					else
						drLog["vysledek"] = StringResource.LoadString("strPolozkyKO");
				}

				// An empty row separates sections of the log.
				drLog = log_dt.NewRow();
				log_dt.Rows.Add(drLog);

				// prave jedna stavba
				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = StringResource.LoadString("strPrave1Stavba");
				drLog["soubor"] = fileName + "z.dnz";
				// Exactly one dnz row is required. For 0 or 2 rows, the log shows 1 as the
				// expected value and the actual count as the wrong value. Later integrity checks
				// read dnz.Rows[0], so with zero rows they throw and the outer catch ends the
				// method.
				if (_dsNabidka.Tables["dnz"].Rows.Count != 1)
				{
					drLog["vysledek"] = StringResource.LoadString("strNesplneno");
					drLog["veta"] = "1";
					drLog["spravna h."] = "1";
					drLog["chybna h."] = _dsNabidka.Tables["dnz"].Rows.Count;
					_boolVstupniKontrolaOK = false;
				}
				else
				{
					drLog["vysledek"] = StringResource.LoadString("strSplneno");
				}
				log_dt.Rows.Add(drLog);

				drLog = log_dt.NewRow();
				log_dt.Rows.Add(drLog);

				// kontrola duplicity
				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = StringResource.LoadString("strKontrolaDuplicity");
				log_dt.Rows.Add(drLog);

				// Uniqueness is tested by setting a primary key on each table. DataTable throws
				// when the key columns already hold duplicate values, and the catch turns that
				// into a KO row plus a listing of the offending rows from findDuplicitRows. Each
				// catch handles any exception, not only duplicates.
				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strObjekty"), "3.1.");
				drLog["soubor"] = fileName + "e.dne";
				try
				{
					DataTable dtDne = _dsNabidka.Tables["dne"];
					// On success the key stays set on the table, here dne keyed by zakazka and
					// etapa.
					dtDne.PrimaryKey = new DataColumn[] { dtDne.Columns["zakazka"], dtDne.Columns["etapa"] };
					drLog["vysledek"] = StringResource.LoadString("strPolozkyOK");
					log_dt.Rows.Add(drLog);
				}
				catch
				{
					drLog["vysledek"] = StringResource.LoadString("strPolozkyKO");
					_boolVstupniKontrolaOK = false;
					log_dt.Rows.Add(drLog);
					findDuplicitRows("dne", new string[] { "zakazka", "etapa" });
				}

				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strRozpocty"), "3.2.");
				drLog["soubor"] = fileName + ".dnr";
				try
				{
					DataTable dtDnr = _dsNabidka.Tables["dnr"];
					// Budget rows must be unique on the combination cis_rozp, cstavby, cobjektu.
					dtDnr.PrimaryKey = new DataColumn[] { dtDnr.Columns["cis_rozp"], dtDnr.Columns["cstavby"], dtDnr.Columns["cobjektu"] };
					drLog["vysledek"] = StringResource.LoadString("strPolozkyOK");
					log_dt.Rows.Add(drLog);
				}
				catch
				{
					drLog["vysledek"] = StringResource.LoadString("strPolozkyKO");
					_boolVstupniKontrolaOK = false;
					log_dt.Rows.Add(drLog);
					findDuplicitRows("dnr", new string[] { "cis_rozp", "cstavby", "cobjektu" });
				}

				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strPolozky"), "3.3.");
				drLog["soubor"] = fileName + "v.dnv";
				try
				{
					DataTable dtDnv = _dsNabidka.Tables["dnv"];
					// Item rows need the six-column combination to be unique. The same column list
					// goes to findDuplicitRows on failure, so the report names the matching rows.
					dtDnv.PrimaryKey = new DataColumn[] { dtDnv.Columns["zakazka"], dtDnv.Columns["etapa"], dtDnv.Columns["c_rozpoctu"], dtDnv.Columns["cis_sd"], dtDnv.Columns["typ"], dtDnv.Columns["polozka"] };
					drLog["vysledek"] = StringResource.LoadString("strPolozkyOK");
					log_dt.Rows.Add(drLog);
				}
				catch
				{
					drLog["vysledek"] = StringResource.LoadString("strPolozkyKO");
					_boolVstupniKontrolaOK = false;
					log_dt.Rows.Add(drLog);
					findDuplicitRows("dnv", new string[] { "zakazka", "etapa", "c_rozpoctu", "cis_sd", "typ", "polozka" });
				}

				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strPrirazeniRV"), "3.4.");
				drLog["soubor"] = fileName + "m.dnm";
				try
				{
					DataTable dtDnm = _dsNabidka.Tables["dnm"];
					dtDnm.PrimaryKey = new DataColumn[] { dtDnm.Columns["c_rozpoctu"], dtDnm.Columns["etapa"] };
					drLog["vysledek"] = StringResource.LoadString("strPolozkyOK");
					log_dt.Rows.Add(drLog);
				}
				catch
				{
					drLog["vysledek"] = StringResource.LoadString("strPolozkyKO");
					_boolVstupniKontrolaOK = false;
					log_dt.Rows.Add(drLog);
					findDuplicitRows("dnm", new string[] { "c_rozpoctu", "etapa" });
				}

				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strHlavicky"), "3.5.");
				drLog["soubor"] = fileName + "n.dnn";
				try
				{
					DataTable dtDnn = _dsNabidka.Tables["dnn"];
					// dnn may hold at most one row per c_var.
					dtDnn.PrimaryKey = new DataColumn[] { dtDnn.Columns["c_var"] };
					drLog["vysledek"] = StringResource.LoadString("strPolozkyOK");
					log_dt.Rows.Add(drLog);
				}
				catch
				{
					drLog["vysledek"] = StringResource.LoadString("strPolozkyKO");
					_boolVstupniKontrolaOK = false;
					log_dt.Rows.Add(drLog);
					findDuplicitRows("dnn", new string[] { "c_var" });
				}

				if (_dsNabidka.Tables.Contains("dnc"))
				{
					drLog = log_dt.NewRow();
					drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strKategorie"), "3.6.");
					drLog["soubor"] = fileName + "c.dnc";
					try
					{
						DataTable dtDnc = _dsNabidka.Tables["dnc"];
						dtDnc.PrimaryKey = new DataColumn[] { dtDnc.Columns["cislo"] };
						drLog["vysledek"] = StringResource.LoadString("strPolozkyOK");
						log_dt.Rows.Add(drLog);
					}
					catch
					{
						drLog["vysledek"] = StringResource.LoadString("strPolozkyKO");
						_boolVstupniKontrolaOK = false;
						log_dt.Rows.Add(drLog);
						findDuplicitRows("dnc", new string[] { "cislo" });
					}
				}

				drLog = log_dt.NewRow();
				log_dt.Rows.Add(drLog);

				// kontrola integrity
				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = StringResource.LoadString("strKontrolaIntegrity");
				log_dt.Rows.Add(drLog);

				// Every dne row must carry the zakazka of the single dnz row. The filter selects
				// the rows that differ, and each one is logged as an error row after the section
				// verdict.
				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strObjekty"), "4.1.");
				drLog["soubor"] = fileName + "e.dne";
				bool boolOK = true;
				// The filter is a DataTable expression string with the value in single quotes,
				// e.g. zakazka <> 'ABC'.
				string strFiltr = "zakazka <> '" + _dsNabidka.Tables["dnz"].Rows[0]["zakazka"] + "'";
				DataRow[] radky = _dsNabidka.Tables["dne"].Select(strFiltr);
				DataRow drVysledek;
				if (radky.Length == 0)
				{
					drLog["vysledek"] = StringResource.LoadString("strSplneno");
					log_dt.Rows.Add(drLog);
				}
				else
				{
					drLog["vysledek"] = StringResource.LoadString("strNesplneno");
					log_dt.Rows.Add(drLog);
					foreach (DataRow drObjekt in radky)
					{
						drLog = log_dt.NewRow();
						drLog["kontrola_typ"] = StringResource.LoadString("strChyba") + ":";
						drLog["veta"] = "zakazka: " + drObjekt["zakazka"].ToString().Trim() + " / etapa: " + drObjekt["etapa"].ToString().Trim();
						log_dt.Rows.Add(drLog);
					}
					_boolVstupniKontrolaOK = false;
				}

				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strRozpocty"), "4.2.");
				drLog["soubor"] = fileName + ".dnr";
				boolOK = true;
				// For checks 4.2 to 4.4, the verdict row is added first and kept in drVysledek.
				// Its result is set after the loop, so it appears above the error rows the loop
				// appends. boolOK tracks only the current check.
				drVysledek = drLog;
				log_dt.Rows.Add(drLog);
				foreach (DataRow drRozpocet in _dsNabidka.Tables["dnr"].Rows)
				{
					// Each budget must point to an existing dne row: its cobjektu is matched
					// against etapa, and its cstavby against zakazka.
					strFiltr = "etapa = '" + drRozpocet["cobjektu"] + "' AND zakazka ='" + drRozpocet["cstavby"] + "'";
					radky = _dsNabidka.Tables["dne"].Select(strFiltr);
					if (radky.Length == 0)
					{
						drLog = log_dt.NewRow();
						drLog["kontrola_typ"] = StringResource.LoadString("strChyba") + ":";
						drLog["veta"] = "cstavby: " + drRozpocet["cstavby"].ToString().Trim() + " / cobjektu: " + drRozpocet["cobjektu"].ToString().Trim() + " / cis_rozp: " + drRozpocet["cis_rozp"].ToString().Trim();
						log_dt.Rows.Add(drLog);
						_boolVstupniKontrolaOK = false;
						boolOK = false;
					}
				}
				if (boolOK)
					drVysledek["vysledek"] = StringResource.LoadString("strSplneno");
				else
					drVysledek["vysledek"] = StringResource.LoadString("strNesplneno");

				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strPolozky"), "4.3.");
				drLog["soubor"] = fileName + "v.dnv";
				boolOK = true;
				drVysledek = drLog;
				log_dt.Rows.Add(drLog);
				foreach (DataRow drPolozka in _dsNabidka.Tables["dnv"].Rows)
				{
					// Each item must point to a budget. The item's c_rozpoctu, etapa and zakazka
					// are compared with the budget's cis_rozp, cobjektu and cstavby.
					strFiltr = "cis_rozp = '" + drPolozka["c_rozpoctu"] + "' AND cobjektu= '" + drPolozka["etapa"] + "' AND cstavby= '" + drPolozka["zakazka"] + "'";
					radky = _dsNabidka.Tables["dnr"].Select(strFiltr);
					if (radky.Length == 0)
					{
						drLog = log_dt.NewRow();
						drLog["kontrola_typ"] = StringResource.LoadString("strChyba") + ":";
						drLog["veta"] = "zakazka: " + drPolozka["zakazka"].ToString().Trim() + " / etapa: " + drPolozka["etapa"].ToString().Trim() + " / c_rozpoctu: " + drPolozka["c_rozpoctu"].ToString().Trim() + " / polozka: " + drPolozka["polozka"].ToString().Trim();
						// The cast unboxes pc_pol directly, so the column must hold an int value.
						// Any other stored type throws and ends the method through the outer
						// catch.
						drLog["polozka"] = (int)drPolozka["pc_pol"];
						log_dt.Rows.Add(drLog);
						_boolVstupniKontrolaOK = false;
						boolOK = false;
					}
				}
				if (boolOK)
					drVysledek["vysledek"] = StringResource.LoadString("strSplneno");
				else
					drVysledek["vysledek"] = StringResource.LoadString("strNesplneno");

				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strPrirazeniRV"), "4.4.");
				drLog["soubor"] = fileName + "m.dnm";
				boolOK = true;
				drVysledek = drLog;
				log_dt.Rows.Add(drLog);
				foreach (DataRow drPrirazeni in _dsNabidka.Tables["dnm"].Rows)
				{
					// Each dnm assignment row must also point to a budget, matched on the same
					// three fields as the items.
					strFiltr = "cis_rozp = '" + drPrirazeni["c_rozpoctu"] + "' AND cobjektu = '" + drPrirazeni["etapa"] + "' AND cstavby = '" + drPrirazeni["zakazka"] + "'";
					radky = _dsNabidka.Tables["dnr"].Select(strFiltr);
					if (radky.Length == 0)
					{
						drLog = log_dt.NewRow();
						drLog["kontrola_typ"] = StringResource.LoadString("strChyba") + ":";
						drLog["veta"] = "zakazka: " + drPrirazeni["zakazka"].ToString().Trim() + " / c_rozpoctu: " + drPrirazeni["c_rozpoctu"].ToString().Trim() + " / etapa: " + drPrirazeni["etapa"].ToString().Trim();
						log_dt.Rows.Add(drLog);
						_boolVstupniKontrolaOK = false;
						boolOK = false;
					}
				}
				if (boolOK)
					drVysledek["vysledek"] = StringResource.LoadString("strSplneno");
				else
					drVysledek["vysledek"] = StringResource.LoadString("strNesplneno");

				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = string.Format(StringResource.LoadString("strHlavicky"), "4.5.");
				drLog["soubor"] = fileName + "n.dnn";
				// Repeats the 4.1 rule for dnn: every header row must carry the zakazka of dnz.
				strFiltr = "zakazka <> '" + _dsNabidka.Tables["dnz"].Rows[0]["zakazka"] + "'";
				radky = _dsNabidka.Tables["dnn"].Select(strFiltr);
				if (radky.Length == 0)
				{
					drLog["vysledek"] = StringResource.LoadString("strSplneno");
					log_dt.Rows.Add(drLog);
				}
				else
				{
					drLog["vysledek"] = StringResource.LoadString("strNesplneno");
					log_dt.Rows.Add(drLog);
					foreach (DataRow drHlavicka in radky)
					{
						drLog = log_dt.NewRow();
						drLog["kontrola_typ"] = StringResource.LoadString("strChyba") + ":";
						drLog["veta"] = "zakazka: " + drHlavicka["zakazka"].ToString().Trim();
						log_dt.Rows.Add(drLog);
					}
					_boolVstupniKontrolaOK = false;
				}

				drLog = log_dt.NewRow();
				log_dt.Rows.Add(drLog);

				// kontrola cen
				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = StringResource.LoadString("strKontrolaCen");
				log_dt.Rows.Add(drLog);

				// The price sections keep one pending row in drLog. Each iteration first adds the
				// pending row (the section heading on the first pass), then creates a new row for
				// the current budget; that row is added on the next pass or after the loop. With
				// no dnr rows, only the heading is added.
				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = StringResource.LoadString("strKontrolaSumyPol");
				drLog["soubor"] = fileName + ".dnr";
				foreach (DataRow drRozpocet in _dsNabidka.Tables["dnr"].Rows)
				{
					// Items of a budget are found by etapa and c_rozpoctu only, sorted by cis_sd;
					// zakazka is not part of this filter.
					strFiltr = "etapa = '" + drRozpocet["cobjektu"] + "' AND c_rozpoctu = '" + drRozpocet["cis_rozp"] + "'";
					radky = _dsNabidka.Tables["dnv"].Select(strFiltr, "cis_sd");
					if (radky != null && radky.Length != 0)
					{
						decimal sumaPolozek = 0m;
						decimal rozdil;
						for (int i = 0; i < radky.Length; i++)
						{
							// Each item value is rounded to 2 decimals before summing, and
							// decimal.Round rounds midpoints to even. Example: 12.345 × 2 = 24.69
							// and 5.5 × 3 = 16.5 give a sum of 41.19.
							sumaPolozek += decimal.Round(Convert.ToDecimal(radky[i]["jedn_cena"]) * Convert.ToDecimal(radky[i]["mnozstvi"]), 2);
						}
						rozdil = sumaPolozek - Convert.ToDecimal(drRozpocet["zakl_cena"]);
						log_dt.Rows.Add(drLog);
						drLog = log_dt.NewRow();
						drLog["veta"] = "cstavby: " + drRozpocet["cstavby"].ToString().Trim() + " / cobjektu: " + drRozpocet["cobjektu"].ToString().Trim() + " / cis_rozp: " + drRozpocet["cis_rozp"].ToString().Trim();
						// Differences up to 1 either way are accepted. With a sum of 41.19, a
						// zakl_cena of 42.00 gives -0.81 and passes, logging the sum as the
						// correct value. A zakl_cena of 43.00 gives -1.81 and fails, logging
						// zakl_cena as correct and the sum as wrong.
						if (rozdil > 1m || rozdil < -1m)
						{
							drLog["kontrola_typ"] = StringResource.LoadString("strChyba") + ":";
							drLog["vysledek"] = StringResource.LoadString("strNesplneno");
							drLog["spravna h."] = Convert.ToDecimal(drRozpocet["zakl_cena"]);
							drLog["chybna h."] = sumaPolozek;
							_boolVstupniKontrolaOK = false;
						}
						else
						{
							drLog["spravna h."] = sumaPolozek;
							drLog["vysledek"] = StringResource.LoadString("strSplneno");
						}
					}
					else
					{
						// A budget without any matching item gets an error row whose verdict names
						// the missing items.
						log_dt.Rows.Add(drLog);
						drLog = log_dt.NewRow();
						drLog["veta"] = "cstavby: " + drRozpocet["cstavby"].ToString().Trim() + " / cobjektu: " + drRozpocet["cobjektu"].ToString().Trim() + " / cis_rozp: " + drRozpocet["cis_rozp"].ToString().Trim();
						drLog["kontrola_typ"] = StringResource.LoadString("strChyba") + ":";
						drLog["vysledek"] = StringResource.LoadString("strNesplneno") + ": " + StringResource.LoadString("strChybiPolozkyRozpoctu");
					}
				}
				// Adds the last pending row, or only the heading when dnr is empty.
				log_dt.Rows.Add(drLog);

				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = StringResource.LoadString("strKontrolaSumyRozp");
				drLog["soubor"] = fileName + "n.dnn";
				// For each dnn row, the budgets assigned to its variant are summed and compared
				// with that row's cena, using the same pending-row pattern.
				foreach (DataRow drHlavicka in _dsNabidka.Tables["dnn"].Rows)
				{
					decimal sumaRozpoctu = 0m;
					bool boolRozpoctyOK = true;
					// The variant number selects a dnm column by name: c_var 2 gives the filter
					// "v2 =1". A missing column makes Select throw into the outer catch.
					strFiltr = "v" + drHlavicka["c_var"] + " =1";
					radky = _dsNabidka.Tables["dnm"].Select(strFiltr);
					if (radky != null && radky.Length != 0)
					{
						decimal rozdilVarianty;
						for (int j = 0; j < radky.Length; j++)
						{
							// Budgets are looked up by cis_rozp and cobjektu only. Every match is
							// added, so rows with the same pair but different cstavby all count
							// toward the sum.
							strFiltr = "cis_rozp = '" + radky[j]["c_rozpoctu"] + "'AND cobjektu = '" + radky[j]["etapa"] + "'";
							DataRow[] rozpocty = _dsNabidka.Tables["dnr"].Select(strFiltr);
							if (rozpocty != null && rozpocty.Length != 0)
							{
								for (int l = 0; l < rozpocty.Length; l++)
								{
									sumaRozpoctu += Convert.ToDecimal(rozpocty[l]["zakl_cena"]);
								}
							}
							else
							{
								// A missing budget is logged and marks the variant, which then
								// gets no sum comparison.
								log_dt.Rows.Add(drLog);
								drLog = log_dt.NewRow();
								drLog["veta"] = "cstavby: " + drHlavicka["cstavby"].ToString().Trim() + " / cobjektu: " + drHlavicka["cobjektu"].ToString().Trim() + " / cis_rozp: " + drHlavicka["cis_rozp"].ToString().Trim() + " / etapa: " + radky[j]["etapa"].ToString().Trim();
								drLog["kontrola_typ"] = StringResource.LoadString("strChyba") + ":";
								drLog["vysledek"] = StringResource.LoadString("strNesplneno") + ": " + StringResource.LoadString("strChybiRozpocet");
								_boolVstupniKontrolaOK = false;
								boolRozpoctyOK = false;
							}
						}
						if (boolRozpoctyOK)
						{
							// Both sides are rounded to 2 decimals before subtracting, and the
							// same tolerance of 1 applies. A sum of 1000.40 against a cena of
							// 999.00 differs by 1.40 and fails.
							rozdilVarianty = decimal.Round(sumaRozpoctu, 2) - decimal.Round(Convert.ToDecimal(drHlavicka["cena"]), 2);
							log_dt.Rows.Add(drLog);
							drLog = log_dt.NewRow();
							drLog["veta"] = "zakazka: " + drHlavicka["zakazka"].ToString().Trim() + " / c_var: " + drHlavicka["c_var"].ToString().Trim();
							if (rozdilVarianty > 1m || rozdilVarianty < -1m)
							{
								drLog["kontrola_typ"] = StringResource.LoadString("strChyba") + ":";
								drLog["vysledek"] = StringResource.LoadString("strNesplneno");
								drLog["spravna h."] = Convert.ToDecimal(drHlavicka["cena"]);
								drLog["chybna h."] = sumaRozpoctu;
								_boolVstupniKontrolaOK = false;
							}
							else
							{
								drLog["spravna h."] = sumaRozpoctu;
								drLog["vysledek"] = StringResource.LoadString("strSplneno");
							}
						}
					}
					else
					{
						// A variant with no dnm rows flagged for it is logged as an error.
						log_dt.Rows.Add(drLog);
						drLog = log_dt.NewRow();
						drLog["veta"] = "cstavby: " + drHlavicka["cstavby"].ToString().Trim() + " / cobjektu: " + drHlavicka["cobjektu"].ToString().Trim() + " / cis_rozp: " + drHlavicka["cis_rozp"].ToString().Trim();
						drLog["kontrola_typ"] = StringResource.LoadString("strChyba") + ":";
						drLog["vysledek"] = StringResource.LoadString("strNesplneno") + ": " + StringResource.LoadString("strChybiSlozeniVariant");
						_boolVstupniKontrolaOK = false;
					}
				}
				// Adds the final pending row of the variant section.
				log_dt.Rows.Add(drLog);

				// Returns false when any rule above failed, even though no exception occurred.
				if (!_boolVstupniKontrolaOK)
					return false;
			}
			catch (Exception ex)
			{
				// Any exception in the checks, such as a missing table, column or dnz row, is
				// logged with its message and ends the method with false. Rows logged before it
				// stay in log_dt.
				drLog = log_dt.NewRow();
				drLog["kontrola_typ"] = StringResource.LoadString("strChyba") + ":";
				drLog["vysledek"] = ex.Message;
				log_dt.Rows.Add(drLog);
				_boolVstupniKontrolaOK = false;
				return false;
			}
			return true;
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The list index is used directly as a row index, so the list items must be in the
			// same order as the rows of dsVar.Tables[0]. The selected row's kod_r_strom is passed
			// to nactiObjekty.
			nactiObjekty(dsVar.Tables[0].Rows[listBox1.SelectedIndex]["kod_r_strom"]);
		}

		/// <summary>
		/// Delegate types for parameterless methods returning a string, matching how GetZNazev and
		/// GetZZnacka are called above.
		/// </summary>
		private delegate string GetZNazevCallback();
		private delegate string GetZZnackaCallback();
		/// <summary>
		/// Delegate types for a method taking a wizard Status and for one taking a bool.
		/// </summary>
		private delegate void SetEnableFinishButtonCallback(Crownwood.Magic.Controls.WizardControl.Status status);
		private delegate void SetRetCallback(bool status);
	}
}
