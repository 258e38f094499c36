/*
 * Budget item members for addenda links and tree lookups, all working through the server module's
 * shared table helper with SQL built as strings. Two methods climb from an element to its variant
 * and read the variant's skupina_polozek flag to decide whether grouping by tables applies. One of
 * them answers whether the item is a superior item without quantity summing; the other recomputes
 * a superior item's addenda as sums over its children. The remaining members delete an item's
 * addenda links, run stored procedures for quantity recalculation and drawing data, build the path
 * text of parent stages and look up an ancestor of a given node type.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using AspeSdilene.Enums;
using ADHelper;

using AspeServer.Interface;

using System.Runtime.Remoting;


namespace AspeServer.Jadro
{
	/// <summary>
	/// Instance třídy PolozkaRozpoctu reprezentuje položku položkového rozpočtu.
	/// </summary>
	public partial class PolozkaRozpoctu : Trida, IPolozkaRozpoctu
	{
		#region Veřejné metody

		/// <summary>
		/// Funkce zjistí, zda zadaná položka je nadrazenou s typem skupina a v její variantě vypnutý součet množství dětí. 
		/// </summary>
		/// <param name="kodRStrom">Kód položky.</param>
		/// <param name="kodRStromPredchudce">Kód předchůdce.</param>
        /// <param name="kodPolozky">Kod Polozky polozkoveho rozpoctu</param>
		/// <returns>True pokud je nadrazena a je vypnuty soucet mnozstvi. False pokud neni.</returns>
		public bool JeNadrazenaPolBezSouctuMnozstvi(int kodRStrom, int kodRStromPredchudce, int kodPolozky)
		{
			// Climbs Parent links until an ancestor implements IVarianta; var then holds that
			// variant, and its KodVety is used for the flag query.
			IPrvek prv = AspeVratInterface.VratIPrvek(kodRStrom, kodRStromPredchudce);
			IVarianta var = null;

			//ziskani objektu p1 varianta, ktera ma p1 jako predchudce 
			while (prv != null && prv.TypPrvku != TYP_UZLU.TYP_VARIANTA)
			{
				prv = prv.Parent;
				var = prv as IVarianta;

				if (var != null) { break; }
			}

			//pokud jsou skupiny polozek podle tabulek
			if (!(Boolean)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("SELECT skupina_polozek FROM r_zakazky_var WHERE kod = " + ((IRstrom)var).KodVety, "r_zakazky_var"))
			{
				return false;
			}

			return var.JeNadrazenaPolBezSouctuMnozstvi(kodPolozky);
		}

		/// <summary>
		/// Funkce smaže vazby přidělených dodatků k položce rozpočtu.
		/// </summary>
		/// <param name="kodPol">Kód položky.</param>
		public void SmazDodatkyPolozky(int kodPol)
		{
			// The r_polozky_procento_sdruzeni rows are found through a subquery on this item's
			// r_polozky_dod rows, so they must be deleted first, while those rows still exist.
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_procento_sdruzeni WHERE k_r_polozky_dod in (select kod from r_polozky_dod where k_polozka = " + kodPol + ")", "r_polozky_procento_sdruzeni");
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_dod WHERE k_polozka = " + kodPol, "r_polozky_dod");
		}

		/// <summary>
		/// Funkce aktualizuje dodatky u nadpoložek přiřazených k položce.
		/// </summary>
		/// <param name="kodRStrom">Kód položky.</param>
		/// <param name="kodRStromPredchudce">Kód předchůdce.</param>
		/// <param name="vyberTypSkupina">True pokud je vybranTypSkupina, false pokud není.</param>
		public void AktualizaceDodNadpolozky(int kodRStrom, int kodRStromPredchudce, Boolean vyberTypSkupina)
		{
			// This is the same climb to the owning variant as in JeNadrazenaPolBezSouctuMnozstvi.
			IPrvek prv = AspeVratInterface.VratIPrvek(kodRStrom, kodRStromPredchudce);
			IVarianta var = null;

			//ziskani objektu p1 varianta, ktera ma p1 jako predchudce 
			while (prv != null && prv.TypPrvku != TYP_UZLU.TYP_VARIANTA)
			{
				prv = prv.Parent;
				var = prv as IVarianta;

				if (var != null) { break; }
			}

			//pokud jsou skupiny polozek podle tabulek
			if ((Boolean)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("SELECT skupina_polozek FROM r_zakazky_var WHERE kod = " + ((IRstrom)var).KodVety, "r_zakazky_var"))
			{
				// k_vety of the predecessor node is taken only when that node has k_typ_uzlu 15;
				// otherwise the result is null and the method ends.
				Object kodPolozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("SELECT k_vety FROM r_strom WHERE k_typ_uzlu = 15 AND kod = " + kodRStromPredchudce, "r_strom");

				if (kodPolozky != null)
				{
					int kodPol = 0;
					int typSkupina = 0;
					// A value that does not parse leaves kodPol at 0.
					Int32.TryParse(kodPolozky.ToString(), out kodPol);

					// typ_skupina is read only when the caller has not already chosen a group
					// type. The superior item is processed when typ_skupina is 1 or 2, or when
					// vyberTypSkupina is true.
					if (!vyberTypSkupina)
					{
						Int32.TryParse(((Object)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("SELECT typ_skupina FROM r_polozky WHERE kod = " + kodPol, "r_polozky")).ToString(), out typSkupina);
					}

					if (typSkupina == 1 || typSkupina == 2 || vyberTypSkupina)
					{
						DataSet ds = null;
						// These are all nodes under the predecessor, that is, the superior item's
						// children; their k_vety are the item codes whose addenda are summed.
						DataSet dsDoplnky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_vety FROM r_strom WHERE k_predch = " + kodRStromPredchudce);
						DataTable dt = new DataTable();

						dt.Columns.Add("kodDodatek", typeof(Int32));
						dt.Columns.Add("mnozstvi", typeof(Decimal));
						dt.Columns.Add("mnozstvi_prov", typeof(Decimal));

						// Sums both quantities per addendum over all children. Child A with
						// addendum 7 at 2 and 0.5, plus child B with addendum 7 at 3 and 1, give
						// one dt row for addendum 7 with 5 and 1.5.
						foreach (DataRow row in dsDoplnky.Tables[0].Rows)
						{
							ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_dodatek, mnozstvi, mnozstvi_prov FROM r_polozky_dod WHERE k_polozka = " + (Int32)row["k_vety"]);

							foreach (DataRow row2 in ds.Tables[0].Rows)
							{
								if (dt.Select("kodDodatek = " + (Int32)row2["k_dodatek"]).Length > 0)
								{
									DataRow dr = dt.Select("kodDodatek = " + (Int32)row2["k_dodatek"])[0];

									dr["mnozstvi"] = (Decimal)dr["mnozstvi"] + (Decimal)row2["mnozstvi"];
									dr["mnozstvi_prov"] = (Decimal)dr["mnozstvi_prov"] + (Decimal)row2["mnozstvi_prov"];
								}
								else
								{
									DataRow dr = dt.NewRow();

									dr["kodDodatek"] = (Int32)row2["k_dodatek"];
									dr["mnozstvi"] = (Decimal)row2["mnozstvi"];
									dr["mnozstvi_prov"] = (Decimal)row2["mnozstvi_prov"];

									dt.Rows.Add(dr);
								}
							}
						}

						// These are the superior item's own links; ds keeps this result for the
						// update loop below.
						ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_dodatek, kod FROM r_polozky_dod WHERE k_polozka = " + kodPol);

						// A link is deleted when no child carries its addendum any more.
						foreach (DataRow row in ds.Tables[0].Rows)
						{
							if (dt.Select("kodDodatek = " + (Int32)row["k_dodatek"]).Length == 0)
							{
								modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_dod WHERE kod = " + (Int32)row["kod"], "r_polozky_dod");
							}
						}

						// One parameter set is reused for every insert; only the Values change.
						SqlParameter[] par = new SqlParameter[4];
						par[0] = new SqlParameter("@k_dodatek", SqlDbType.Int);
						par[0].Direction = ParameterDirection.Input;
						par[1] = new SqlParameter("@k_polozka", SqlDbType.Int);
						par[1].Direction = ParameterDirection.Input;
						par[2] = new SqlParameter("@mnozstvi", SqlDbType.Decimal);
						par[2].Direction = ParameterDirection.Input;
						par[3] = new SqlParameter("@mnozstvi_prov", SqlDbType.Decimal);
						par[3].Direction = ParameterDirection.Input;

						foreach (DataRow row in dt.Rows)
						{
							// An existing link for the addendum gets the summed quantities;
							// otherwise a new link is inserted.
							if (ds.Tables[0].Select("k_dodatek = " + (Int32)row["kodDodatek"]).Length > 0)
							{
								DataRow dr = ds.Tables[0].Select("k_dodatek = " + row["kodDodatek"])[0];

								// The decimals go into the SQL text as literals, and replacing ','
								// with '.' keeps a decimal-comma culture from writing 5,5 where
								// SQL needs 5.5.
								modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky_dod SET mnozstvi = " + row["mnozstvi"].ToString().Replace(',', '.') + ", mnozstvi_prov = " + row["mnozstvi_prov"].ToString().Replace(',', '.') + " WHERE kod = " + (Int32)dr["kod"], "r_polozky_dod");
							}
							else
							{
								par[0].Value = (Int32)row["kodDodatek"];
								par[1].Value = kodPol;
								par[2].Value = (Decimal)row["mnozstvi"];
								par[3].Value = (Decimal)row["mnozstvi_prov"];

								modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("INSERT INTO r_polozky_dod (k_dodatek, k_polozka, mnozstvi, mnozstvi_prov) VALUES (@k_dodatek, @k_polozka, @mnozstvi, @mnozstvi_prov)", par);
							}
						}
					}

				}
			}
		}

		public void VratVypocetniDTProOdpady(ref DataTable dt)
		{
			
		}


		/// <summary>
		/// Funkce zajistuje prepocet mnozstvi.
		/// </summary>
		public void PrepocetMnozstviPoZmeneVykonuVKalkulacich()
		{
			// The procedure's parameter list is read from the database and the first parameter
			// gets this item's tree code; no other parameter is set here.
			String stProcedura = "usp_PrepMnozPolRozp";
			SqlParameter[] sqlParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(stProcedura);
			sqlParams[0].Value = this.KodRStrom;

			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru(stProcedura, sqlParams);
		}


		/// <summary>
		/// Vrací nově vytvořený za3dovac, který zajišťuje třídění nad touto třídou.
		/// </summary>
		public AspeServer.Interface.Iza3dovac VratZa3dovac
		{
			get
			{
				// A new sorter is created on every read; its table name is filled in only if the
				// new instance does not already have one.
				AspeServer.Interface.Iza3dovac za3 = new Za3dovac_class();

				if (za3.ZatridovanaTabulka == null)
					za3.ZatridovanaTabulka = this.NazevTabulky;

				return za3;
			}
		}
		#endregion


        #region IPolozkaRozpoctu Members

        public string VratPopisPredchudceObjekty()
        {
            // Starts at the grandparent and collects descriptions, nearest first, while the nodes
            // are stages. A grandparent stage B under stage A gives "B / A"; the last three
            // characters removed are the trailing " / ".
            IPrvek poz = this.Parent.Parent;
            string text = "";
            while (poz.TypPrvku == TYP_UZLU.TYP_ETAPA)
            {
                text += ((IEtapa)poz).VratPopisUzlu() + " / ";
                poz = poz.Parent;
            }
            if (text.Length >= 3)
            {
                text = text.Substring(0, text.Length - 3);
            }
            return text;
        }

        #endregion

        #region IPolozkaRozpoctu Members


        public DataSet VratDSNaslednikuEtHgm(DateTime Od, DateTime Do)
        {
            DataSet ds = new DataSet();
            // Any exception is caught and the empty DataSet created above is returned, so callers
            // cannot tell a failure from a result with no rows.
            try
            {
                // Parameters go by position: this item's tree code, then the Od and Do range.
                SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyProCerpaniZPHGM");
                pole[0].Value = _kod_r_strom;
                pole[1].Value = Od;
                pole[2].Value = Do;

                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyProCerpaniZPHGM", pole);
            }
            catch 
            {}
            return ds;
            
        }

        /// <summary>
        /// metoda vraci dataset pro spec_par polozky
        /// </summary>
        /// <param name="typ_uzlu">typ rodice ktereho chci najit</param>
        /// <param name="kod_rstrom">od ktere polozky hledam</param>
        public DataSet VratRstromSpecParent(TYP_UZLU typ_uzlu, int kod_rstrom)
        {
            // Filters the rows of uf_Predchudci for the given tree code by node type and returns
            // at most one row.
            string sql = string.Format("select top 1 * from uf_Predchudci({0}) where k_typ_uzlu = {1}", kod_rstrom, (int)typ_uzlu);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
        }
        #endregion
    }

}
