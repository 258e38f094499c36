/*
 * Defines three single-table DataSets that give the monitoring screens a fixed column layout, and
 * two of them fill their rows from server data. MonitoringDSPolozky copies an already queried item
 * set into its own table, or, in its second filler, resolves unit and classification texts with
 * one server query per lookup. MonitoringDSZakazka builds a single order row by chaining queries
 * through ImodulMonitoring, each filtered with a "kod = n" style condition. Each filler clears its
 * target table first, so a repeated call replaces rows rather than appending them.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AspeClient.modulMonitoring
{
	/// <summary>
	/// Column schema only; nothing in this class adds rows, so readers must use the six names
	/// declared below.
	/// </summary>
	public class MonitoringDSMonitoring : DataSet
	{
		/// <summary>
		/// Same object as Tables[0], which the constructor uses instead of this field.
		/// </summary>
		public DataTable dsMTab;

		public MonitoringDSMonitoring()
		{
			//
			// Create Each Table in the DataSet.
			//
			dsMTab = new DataTable("monitoring");
			
			//
			// Add Each Table to the DataSet.
			//
			Tables.Add(this.dsMTab);


			Tables[0].Columns.Add("kod",typeof(int));
			Tables[0].Columns.Add("k_predch",typeof(int));
			Tables[0].Columns.Add("k_mj",typeof(int));
			Tables[0].Columns.Add("znacka",typeof(string));
			Tables[0].Columns.Add("nazev",typeof(string));
			Tables[0].Columns.Add("mj",typeof(string));
		}

	}
	
	/// <summary>
	/// Item table whose 19 columns are declared in the same order as the field list built by
	/// modulMonitoringPromene.DoplnArrayListyPr.
	/// </summary>
	public class MonitoringDSPolozky : DataSet
	{
		
		public DataTable dsMT;
		
		public MonitoringDSPolozky()
		{
			//
			// Create Each Table in the DataSet.
			//
			dsMT = new DataTable("polozky");
			//
			// Add Each Table to the DataSet.
			//
			Tables.Add(this.dsMT);

			Tables[0].Columns.Add("kod",typeof(int));
			Tables[0].Columns.Add("k_monitoring_polozka",typeof(int));
			Tables[0].Columns.Add("k_mj",typeof(int));
			Tables[0].Columns.Add("monitoring_ridici",typeof(bool));
			Tables[0].Columns.Add("por_cislo",typeof(int));
			Tables[0].Columns.Add("znacka",typeof(string));
			Tables[0].Columns.Add("varianta",typeof(string));
			Tables[0].Columns.Add("nazev",typeof(string));
			Tables[0].Columns.Add("mnozstvi",typeof(decimal));
			Tables[0].Columns.Add("monitoring_ridici_mnozstvi",typeof(decimal));
			Tables[0].Columns.Add("joc",typeof(decimal));
			Tables[0].Columns.Add("cena",typeof(decimal));
			Tables[0].Columns.Add("mj",typeof(string));
			Tables[0].Columns.Add("zatridit",typeof(bool));
			Tables[0].Columns.Add("zatrideni",typeof(string));
			Tables[0].Columns.Add("zatrid_pop",typeof(string));
			Tables[0].Columns.Add("zatrid_mj",typeof(string));
			Tables[0].Columns.Add("etapa",typeof(string));
			Tables[0].Columns.Add("sd",typeof(string));
		}
		/// <summary>
		/// Funkce naplní DataSet monitoringu
		/// </summary>
		public void NaplnDSMP (AspeServer.Interface.ImodulMonitoring monitoring, DataSet ds)
		{
			// Clearing first leaves exactly the rows of the latest source; when ds is null or has
			// no rows, the table stays empty.
			Tables[0].Rows.Clear();
			DataRow radek= Tables[0].NewRow();
			
			if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				
				// One target row is added for each source row, in source order. Besides the shared
				// names, the source must have the columns k_pr, pr, var_polozky, pr_nazev, oc,
				// mj_pr, moni, moni_nazev, mj_moni, sd and o1 to o9, since indexing a missing
				// column throws.
				foreach (DataRow rad in ds.Tables[0].Rows)
				{
					radek = Tables[0].NewRow();
					// The row joins the table before its values are set; columns this method never
					// sets, such as k_mj and zatridit, stay DBNull.
					Tables[0].Rows.Add(radek);
					// A null key becomes 0, so kod always holds an int after this method, unlike
					// the optional numeric columns below.
					if (rad["k_pr"].GetType().ToString()!="System.DBNull")
					{
						// A direct cast, so the source value must already be a boxed int, while
						// the other numeric columns go through Convert.
						radek["kod"] = (int)rad["k_pr"];
					}
					else
					{
						radek["kod"]=0;
					}
					if (rad["k_monitoring_polozka"].GetType().ToString() != "System.DBNull") 
					{
						radek["k_monitoring_polozka"]=Convert.ToInt32(rad["k_monitoring_polozka"]);
					}
					if (rad["por_cislo"].GetType().ToString()!="System.DBNull")
					{
						radek["por_cislo"]=Convert.ToInt32(rad["por_cislo"]);
					}
					radek["znacka"]= rad["pr"].ToString().Trim();
					radek["varianta"]=rad["var_polozky"].ToString().Trim();
					radek["nazev"]=rad["pr_nazev"].ToString().Trim();
					if (rad["mnozstvi"].GetType().ToString()!="System.DBNull")
					{
						radek["mnozstvi"]=Convert.ToDecimal(rad["mnozstvi"]);
					}
					if (rad["monitoring_ridici_mnozstvi"].GetType().ToString()!="System.DBNull")
					{
						radek["monitoring_ridici_mnozstvi"]=Convert.ToDecimal(rad["monitoring_ridici_mnozstvi"]);
					}
					if (rad["joc"].GetType().ToString()!="System.DBNull")
					{
						radek["joc"]=Convert.ToDecimal(rad["joc"]);
					}
					if (rad["oc"].GetType().ToString()!="System.DBNull")
					{
						// The price is copied from oc as given, not computed from joc and mnozstvi
						// as NaplnDSMP_Puvodne does.
						radek["cena"]=Convert.ToDecimal(rad["oc"]);
					}
					// Null is read as false, so this flag never stays DBNull.
					if (rad["monitoring_ridici"].GetType().ToString()!="System.DBNull")
					{
						radek["monitoring_ridici"]=Convert.ToBoolean(rad["monitoring_ridici"]);
					}
					else
					{
						radek["monitoring_ridici"]=false;
					}
					if (rad["mj_pr"].GetType().ToString()!="System.DBNull")
					{
						radek["mj"]=rad["mj_pr"].ToString().Trim();
					}
					else
					{
						radek["mj"]="";
					}
					// Classification texts are copied only when the item has a classification key;
					// otherwise only zatrideni is set to empty, and zatrid_pop and zatrid_mj stay
					// DBNull.
					if (rad["k_monitoring_polozka"].GetType().ToString()!="System.DBNull")
					{
						radek["k_monitoring_polozka"]=Convert.ToInt32(rad["k_monitoring_polozka"]);
						radek["zatrideni"]=rad["moni"].ToString().Trim();
						radek["zatrid_pop"]=rad["moni_nazev"].ToString().Trim();
						if (rad["mj_moni"].GetType().ToString()!="System.DBNull")
						{
							radek["zatrid_mj"]=rad["mj_moni"].ToString().Trim();
						}
						else
						{
							radek["zatrid_mj"]="";
						}
					}
					else
					{
						radek["zatrideni"]="";
					}
					radek["sd"]=rad["sd"].ToString().Trim();
					// Builds the stage text from columns o1 to o9 (i runs 1 to 9), with each
					// trimmed value in brackets; for example o1 = "A", o2 = "B" and o3 to o9 null
					// give "[A][B]".
					string s = "";
					for (int i=1;i<10;i++)
					{
						string ss = "o"+i.ToString().Trim();
						if (rad[ss].GetType().ToString()!="System.DBNull" || rad[ss].ToString().Trim()!="")
						{
							s = s +"["+rad[ss].ToString().Trim()+"]";
						}
					}
					radek["etapa"]=s;
				}


			}
		}
		/// <summary>
		/// Funkce naplni DataSet monitoring v SQL query on
		/// </summary>
		public void NaplnDSMP_Puvodne (AspeServer.Interface.ImodulMonitoring monitoring, DataSet ds)
		{
			// Reads raw item columns and resolves unit and classification texts through up to
			// three server queries for each source row.
			Tables[0].Rows.Clear();
			DataSet  dsRF = new DataSet();
			DataRow radek= Tables[0].NewRow();
			int kod = 0;
			string sP ="";
			if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow rad in ds.Tables[0].Rows)
				{
					radek = Tables[0].NewRow();
					Tables[0].Rows.Add(radek);
					// Unlike in NaplnDSMP, a null kod stays DBNull here instead of becoming 0.
					if (rad["kod"].GetType().ToString()!="System.DBNull")
					{
						radek["kod"]=Convert.ToInt32(rad["kod"]);
					}

					if (rad["k_monitoring_polozka"].GetType().ToString() != "System.DBNull") 
					{
						radek["k_monitoring_polozka"]=Convert.ToInt32(rad["k_monitoring_polozka"]);
					}
					if (rad["k_mj"].GetType().ToString()!="System.DBNull")
					{
						radek["k_mj"]=Convert.ToInt32(rad["k_mj"]);
					}
					if (rad["por_cislo"].GetType().ToString()!="System.DBNull")
					{
						radek["por_cislo"]=Convert.ToInt32(rad["por_cislo"]);
					}
					radek["znacka"]= rad["znacka"].ToString().Trim();
					radek["varianta"]=rad["varianta"].ToString().Trim();
					radek["nazev"]=rad["nazev"].ToString().Trim();
					if (rad["mnozstvi"].GetType().ToString()!="System.DBNull")
					{
						radek["mnozstvi"]=Convert.ToDecimal(rad["mnozstvi"]);
					}
					if (rad["monitoring_ridici_mnozstvi"].GetType().ToString()!="System.DBNull")
					{
						radek["monitoring_ridici_mnozstvi"]=Convert.ToDecimal(rad["monitoring_ridici_mnozstvi"]);
					}
					if (rad["joc"].GetType().ToString()!="System.DBNull")
					{
						radek["joc"]=Convert.ToDecimal(rad["joc"]);
					}
					// Tests the target row, so both values must already have been copied above.
					// For example, joc 12.5 and mnozstvi 4 give cena 50; a missing factor gives 0.
					if (radek["joc"].GetType().ToString()!="System.DBNull" && radek["mnozstvi"].GetType().ToString()!="System.DBNull")
					{
						radek["cena"]=Convert.ToDecimal(rad["joc"])*Convert.ToDecimal(radek["mnozstvi"]);
					}
					else
					{
						radek["cena"]=0;
					}
					if(rad["monitoring_ridici"].GetType().ToString()!="System.DBNull")
					{
						// The source flag is numeric: any non-zero value means true, and null or 0
						// means false.
						if(Convert.ToByte(rad["monitoring_ridici"])!=0)
						{
							radek["monitoring_ridici"]=true;
						}
						else
						{
							radek["monitoring_ridici"]=false;
						}
					}
					else
					{
						radek["monitoring_ridici"]=false;
					}
					// The unit mark is read from c_mj by key; a null key shows "-", while a key
					// with no matching c_mj row leaves mj DBNull.
					if (rad["k_mj"].GetType().ToString()!="System.DBNull")
					{
						kod = Convert.ToInt32(rad["k_mj"]);
						sP = string.Format("kod = {0}",kod);
						dsRF = monitoring.VratDataZTabulky ("c_mj",new string [] {"znacka"},sP);
						if (dsRF != null && dsRF.Tables.Count>0 && dsRF.Tables[0].Rows.Count>0) 
						{
							radek["mj"]=dsRF.Tables[0].Rows[0]["znacka"].ToString().Trim();
						}
					}
					else
					{
						radek["mj"]="-";
					}
					// kod and dsRF are reused, so the classification fields are copied before the
					// nested unit query replaces dsRF.
					if (rad["k_monitoring_polozka"].GetType().ToString()!="System.DBNull")
					{
						kod = Convert.ToInt32(rad["k_monitoring_polozka"]);
						sP = string.Format("kod = {0}",kod);
						dsRF = monitoring.VratDataZTabulky ("m_monitoring_polozky",new string [] {"znacka","nazev","k_mj"},sP);
						if (dsRF != null && dsRF.Tables.Count>0 && dsRF.Tables[0].Rows.Count>0) 
						{
							radek["zatrideni"]=dsRF.Tables[0].Rows[0]["znacka"].ToString().Trim();
							radek["zatrid_pop"]=dsRF.Tables[0].Rows[0]["nazev"].ToString().Trim();
							if (dsRF.Tables[0].Rows[0]["k_mj"].GetType().ToString()!="System.DBNull")
							{
								kod = Convert.ToInt32(dsRF.Tables[0].Rows[0]["k_mj"]);
								sP = string.Format("kod = {0}",kod);
								dsRF = monitoring.VratDataZTabulky ("c_mj",new string [] {"znacka"},sP);
								if (dsRF != null && dsRF.Tables.Count>0 && dsRF.Tables[0].Rows.Count>0) 
								{
									radek["zatrid_mj"]=dsRF.Tables[0].Rows[0]["znacka"].ToString().Trim();
								}
							}
							else
							{
								radek["zatrid_mj"]="-";
							}
						}
					}
					else
					{
						radek["zatrideni"]="";
					}
				}
			}

		}
	}

	public class MonitoringDSZakazka : DataSet
	{
		public DataTable dsZTab;
		public MonitoringDSZakazka()
		{
			//
			// Create Each Table in the DataSet.
			//
			dsZTab = new DataTable("zakazka");
			//
			// Add Each Table to the DataSet.
			//
			Tables.Add(this.dsZTab);
			

			Tables[0].Columns.Add("kod",typeof(int));
			Tables[0].Columns.Add("k_varianta",typeof(int));
			Tables[0].Columns.Add("k_monitoring",typeof(int));
			Tables[0].Columns.Add("znacka",typeof(string));
			Tables[0].Columns.Add("nazev",typeof(string));
			Tables[0].Columns.Add("m_znacka",typeof(string));
			Tables[0].Columns.Add("m_nazev",typeof(string));
		}

		/// <summary>
		/// Funkce naplní DataSet s požadovanou zakázkou
		/// </summary>
		public void NaplnDSZakazka (AspeServer.Interface.ImodulMonitoring monitoring, DataSet ds, int kodVarianty)
		{
			// Fills the first table of the passed ds, which ends with exactly one row and needs
			// the columns declared in this class's constructor.
			ds.Tables[0].Rows.Clear();
			DataRow radek= ds.Tables[0].NewRow();
			ds.Tables[0].Rows.Add(radek);
			// The variant key is resolved to its order key first, because both lookups below
			// filter by the order key; an unknown variant gives 0, and the queries then run with
			// that 0.
			int kZakazka = VatKodZakazka(monitoring,kodVarianty);
			radek["k_varianta"]= kodVarianty;
			radek["kod"]=kZakazka;
			string tabulka = "r_zakazky";
			string sPodminka = string.Format("kod = {0}",kZakazka);
			DataSet dsRF = monitoring.VratDataZTabulky (tabulka,new string [] {"kod","znacka","nazev"},sPodminka);
			if (dsRF != null && dsRF.Tables.Count>0 && dsRF.Tables[0].Rows.Count>0) 
			{
				radek["znacka"]=dsRF.Tables[0].Rows[0]["znacka"].ToString().TrimEnd();
				radek["nazev"]=dsRF.Tables[0].Rows[0]["nazev"].ToString().TrimEnd();
			}

			tabulka = "m_monitoring";
			sPodminka = string.Format("k_zakazka = {0}",kZakazka);
			dsRF = monitoring.VratDataZTabulky (tabulka,new string [] {"kod","znacka","nazev"},sPodminka);
			// Only the first monitoring row of the order is used; with none, k_monitoring is 0 and
			// both texts are empty.
			if (dsRF != null && dsRF.Tables.Count>0 && dsRF.Tables[0].Rows.Count>0) 
			{
				if (dsRF.Tables[0].Rows[0]["kod"].GetType().ToString()!="System.DBNull")
				{
					radek["k_monitoring"]=Convert.ToInt32(dsRF.Tables[0].Rows[0]["kod"]);
				}
				else
				{
					radek["k_monitoring"]=0;
				}
				radek["m_znacka"]=dsRF.Tables[0].Rows[0]["znacka"].ToString().TrimEnd();
				radek["m_nazev"]=dsRF.Tables[0].Rows[0]["nazev"].ToString().TrimEnd();
			}
			else
			{
				radek["k_monitoring"]=0;
				radek["m_znacka"]="";
				radek["m_nazev"]="";
			}
		}

		/// <summary>
		/// Funkce na získaní kodu zakázky
		/// </summary>
		private int VatKodZakazka(AspeServer.Interface.ImodulMonitoring ImodulMonit, int kod)
		{
			// Returns 0 when no variant row matches; if several match, the first one wins.
			int kV = 0;
			string tab = "r_zakazky_var";
			string[] pole = new string [1];
			string s = string.Format("kod = {0}",kod);
			pole[0] = "k_zakazka";
			DataSet s1 = ImodulMonit.VratDataZTabulky(tab, pole,s);
			if (s1!= null && s1.Tables.Count>0 && s1.Tables[0].Rows.Count>0)
			{
				kV = Convert.ToInt32(s1.Tables[0].Rows[0]["k_zakazka"]);
			}
			
			return kV;
		}
	}
}
