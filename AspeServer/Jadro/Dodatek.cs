/*
 * Dodatek is a tree node of type DODATEK, backed by an r_dodatky row and linked through r_strom.
 * It answers queries by building SQL text and running it through
 * modulAspeServer.modulAspeSpravce.AspeTabulky. Create reuses an element already known to
 * AspeVratInterface; otherwise the constructor reads the node's parent from r_strom and registers
 * the tree link. SmazPrvek clears dependent rows and child item nodes before a stored procedure
 * removes the node itself. IteratorDodatek walks the node's r_polozky_dod rows and hands each one
 * out as a POLOZKA_DODATEK element.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace AspeServer.Jadro
{
	public class Dodatek:Trida,Interface.IDodatek, Interface.IRstrom, Interface.IPrvek
	{
		/// <summary>
		/// Key of the r_dodatky row. It stays -1 until the constructor sets it, and it is public
		/// because IteratorDodatek reads it for its queries and element lookups.
		/// </summary>
		public int kodDodatku=-1;

		/// <summary>
		/// Passes kod to the base class with empty strings, then looks up k_predch of the r_strom
		/// row with k_typ_uzlu 17 for this kod and registers the link as DODATEK. If the query
		/// yields null, Convert.ToInt32 gives 0 as the parent code.
		/// </summary>
		[AspeSdilene.ModifyAttribute("AB","14.10.2004",AspeSdilene.TypUpravy.PREPSANA_FUNKCE )]
		public Dodatek(int kod):base (kod,"","","")
		{
			kodDodatku = kod;
			object o  = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select k_predch from r_strom where k_typ_uzlu = 17 and k_vety =" + kod);
			NastavOdkazRStrom(kod,Convert.ToInt32(o),AspeSdilene.Enums.TYP_UZLU.DODATEK);
		}

		/// <summary>
		/// VratVytvorenyIPrvek may return an element that already exists; the "as" cast turns
		/// anything that is not a Dodatek into null, and in that case a new instance is built. The
		/// constructor therefore runs only when no existing Dodatek was found.
		/// </summary>
		public static Dodatek Create(int kod)
		{
			Dodatek result = AspeVratInterface.VratVytvorenyIPrvek(kod,AspeSdilene.Enums.TYP_UZLU.DODATEK) as Dodatek;
			if (result == null)
			{
				result = new Dodatek(kod);
			}
			return result;

		}

	    #region Interface.IDodatek Members
	    /// <summary>
	    /// Returns the znacka of a c_meny row. When the variant's alternativni_mena is 1, the
	    /// currency is the variant's k_mena; otherwise it is the k_mena of g_param. Only the first
	    /// cell of the first table is read.
	    /// </summary>
	    public string VratMenu(int kodVarianty)
	    {
            return (string)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select case when ((" +
                " select top 1 alternativni_mena from r_zakazky_var where kod = " + kodVarianty + ") = 1 )" + 
                " then ( select top 1 znacka from c_meny where kod = ( select top 1 k_mena from r_zakazky_var where kod =" + kodVarianty + "))" +
                "else ( SELECT TOP 1 znacka FROM c_meny WHERE kod = ( select top 1 k_mena from g_param )) end as txt_mena").Tables[0].Rows[0][0];
	    }

    	/// <summary>
    	/// Builds a new DataSet from two queries. Table "pocty" has kladne and zaporne: sums of
    	/// mnozstvi times unit price (joc, or joc_mena when the variant uses the alternative
    	/// currency), each product rounded to the job's pocet_des_celk_oc_pr decimals and split by
    	/// sign. Example: mnozstvi 2.5 with joc 10.333 and 2 decimals gives ROUND(25.8325,2) =
    	/// 25.83, which adds to kladne; mnozstvi -1 gives -10.33, which adds to zaporne.
    	/// </summary>
    	public DataSet VratMenePraceVicePracePoctyPolozek()
        {
            DataSet menePraceVicePracePocty = new DataSet();

            try
            {
	            DataSet menePraceVicePracePoctyTemp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
					"SELECT SUM(case when dod.mnozstvi > 0 then ROUND(dod.mnozstvi * case when vari.alternativni_mena = 0 then pol.joc else pol.joc_mena end," + 
					"zak.pocet_des_celk_oc_pr) else 0 end) " +
					" as kladne" +

					", SUM(case when dod.mnozstvi < 0 then ROUND(dod.mnozstvi * case when vari.alternativni_mena = 0 then pol.joc else pol.joc_mena end," +
					"zak.pocet_des_celk_oc_pr) else 0 end)" +
					" as zaporne " +

					"from r_polozky_dod dod inner join r_polozky pol" +
					"		on dod.k_polozka = pol.kod inner join r_zakazky_var vari" +
					"	on pol.k_varianta = vari.kod inner join r_zakazky zak" +
					"		on vari.k_zakazka = zak.kod where dod.k_dodatek = " + kodDodatku);
                // The name "pocty" lets callers find this table by name. Copy() is needed because
                // a DataTable that already belongs to one DataSet cannot be added to another.
                menePraceVicePracePoctyTemp.Tables[0].TableName = "pocty";
                menePraceVicePracePocty.Tables.Add(menePraceVicePracePoctyTemp.Tables[0].Copy());

                // zmenene counts this dodatek's rows with a non-null, non-zero mnozstvi whose item
                // was not created by this same dodatek; ISNULL maps a missing k_dodatek to -1 so
                // such items still count. vytvorene counts r_polozky rows with this k_dodatek and
                // pol_dod = 1.
                DataSet polozkyDodPocty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "SELECT (select COUNT(dod.kod) from r_polozky_dod dod inner join r_polozky pol on dod.k_polozka = pol.kod where dod.k_dodatek = " +
                        kodDodatku + " and dod.mnozstvi <> 0 and dod.mnozstvi is not null and ISNULL(pol.k_dodatek, -1) <> " + kodDodatku +
                        ") as zmenene, (select COUNT(kod) from r_polozky where k_dodatek = " + kodDodatku + " and pol_dod = 1) as vytvorene");

                menePraceVicePracePocty.Tables.Add(polozkyDodPocty.Tables[0].Copy());
            }
            catch (IndexOutOfRangeException)
            {
                // DataTableCollection throws IndexOutOfRangeException when Tables[0] does not
                // exist, so a result with no table is reported as CHYBNY_DATOVY_ROZSAH.
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.CHYBNY_DATOVY_ROZSAH, SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.CHYBNY_DATOVY_ROZSAH));
            }
            return menePraceVicePracePocty;
        }

        /// <summary>
        /// Returns every column of dbo.uf_data_ZBV for this code. The first table is renamed
        /// "cenyDodatku", and a missing table is mapped to the same AspeException as above.
        /// </summary>
        public DataSet VratSoucetCenDodatku()
        {
            DataSet soucetCen = null;

            try
            {
                soucetCen = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    string.Format("select * from dbo.uf_data_ZBV({0})", kodDodatku));
                soucetCen.Tables[0].TableName = "cenyDodatku";
            }
            catch (IndexOutOfRangeException)
            {
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.CHYBNY_DATOVY_ROZSAH, SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.CHYBNY_DATOVY_ROZSAH));
            }
            return soucetCen;
        }

        /// <summary>
        /// Executes usp_zp_zbv for this code and renames only the first result table to
        /// "realizaceDodatku".
        /// </summary>
        public DataSet VratSeznamRealizaceNaDodatku()
        {
            DataSet seznamRealizace = null;

            try
            {
                seznamRealizace = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "exec usp_zp_zbv " + kodDodatku);
                seznamRealizace.Tables[0].TableName = "realizaceDodatku";
            }
            catch (IndexOutOfRangeException)
            {
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.CHYBNY_DATOVY_ROZSAH, SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.CHYBNY_DATOVY_ROZSAH));
            }
            return seznamRealizace;
        }

        /// <summary>
        /// Works through each row in turn. A row whose kod is -1 is inserted, taking k_skupina and
        /// k_dodatek from the row itself rather than from this instance, and zmena is not checked.
        /// Any other row is touched only when zmena is true: a popis that is non-blank after
        /// trimming updates the row, and a blank one deletes it. Single quotes are doubled before
        /// the text goes into SQL. Example: kod 5, zmena true, popis of spaces trims to "" and runs
        /// DELETE for kod 5.
        /// </summary>
        public void UlozPopisSkupinyZBV(DataTable dsPopisSkupZBV)
        {
            if (dsPopisSkupZBV.Rows.Count > 0)
            {
                foreach (DataRow dr in dsPopisSkupZBV.Rows)
                {
                    if ((int)dr["kod"] == -1)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("INSERT INTO r_dodatky_popis_skupin(k_skupina, k_dodatek, popis) VALUES (" +
                            (int)dr["k_skupina"] + ", " + (int)dr["k_dodatek"] + ", '" + dr["popis"].ToString().Trim().Replace("'", "''") + "')", "r_dodatky_popis_skupin");
                    }
                    else
                    {
                        if (Convert.ToBoolean(dr["zmena"]))
                        {
                            if (dr["popis"].ToString().Trim() != "")
                            {
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky_popis_skupin SET popis = '" +
                                    dr["popis"].ToString().Trim().Replace("'", "''") + "' WHERE kod = " + (int)dr["kod"], "r_dodatky_popis_skupin");
                    
                            }
                            else
                            {
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_dodatky_popis_skupin WHERE kod = " + (int)dr["kod"], "r_dodatky_popis_skupin");
                            }
                        }
                    }
                }
            }
        }

	    /// <summary>
	    /// Counts other r_dodatky rows that hang under the same r_strom parent k_predch as DODATEK
	    /// nodes and carry the same znacka. The base class's KodVety is excluded so the node does
	    /// not match itself. A null or "" znacka matches rows whose znacka is null or empty. A
	    /// znacka made only of spaces passes the first test, trims to "", and then matches only
	    /// rows with an empty string, not rows with null.
	    /// </summary>
	    public bool ZkontolujExistenciZnackyDodatku(string znacka, int k_predch)
	    {
	        string sqlTxt = " select count(rd.kod) " +
                " from r_dodatky rd " + 
                " where rd.kod <> " + base.KodVety + " AND " +
	            " rd.kod = any (select rs.k_vety from r_strom rs where rs.k_predch = " + k_predch +
                " AND rs.k_typ_uzlu = " + (int) AspeSdilene.Enums.TYP_UZLU.DODATEK + ")";
	        if (znacka == null || znacka == "")
	        {
	            sqlTxt += " and (rd.znacka is null or rd.znacka = '')";
	        }
	        else
	        {
	            sqlTxt += " and rd.znacka = '" + znacka.Trim().Replace("'", "''") + "'";
	        }

	        // The result is unboxed straight to int, so the count query must return an int value.
	        int existuje = (int) modulAspeServer.modulAspeSpravce.AspeTabulky
	                                 .ProvedPrikazVracejiciHodnotu(sqlTxt);
	        if (existuje > 0) return true;
	        return false;
	    }

	    #endregion

	    #region Implementace interface Poznamka

		/// <summary>
		/// Joins znacka and nazev, each trimmed, with a hyphen; for example "Z1" and "Prace" give
		/// "Z1-Prace". It reads the first row without checking that one exists. OverUzivatele is
		/// empty in this class.
		/// </summary>
		public string VratPopisUzlu()
		{
			OverUzivatele();
			DataSet dsVlastnosti = VratVlastnosti(new string[]{"znacka", "nazev"});
			return dsVlastnosti.Tables[0].Rows[0][0].ToString().Trim() + "-" + dsVlastnosti.Tables[0].Rows[0][1].ToString().Trim();
		}

        
        /// <summary>
        /// Reads a single column of r_dodatky, keyed by the base class's _kod, not by kodDodatku.
        /// </summary>
        public object VratVlastnost(string poleTab)
        {
            string wherePodminka = string.Format("kod = {0}", _kod);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(poleTab, "r_dodatky", wherePodminka);
        }

		#endregion

        #region Implementace interface Prvek

        public AspeSdilene.Enums.TYP_UZLU TypPrvku
        {
            get
            {
                return AspeSdilene.Enums.TYP_UZLU.DODATEK;
            }
        }

        /// <summary>
        /// Reads the requested columns of the row whose kod is kodDodatku. For every string column
        /// it trims trailing whitespace in the first row; a DBNull cell becomes "" because ToString
        /// is applied. AcceptChanges then marks those edits as original values, so a later save
        /// through UlozVlastnosti does not treat the trimming as a change.
        /// </summary>
        public DataSet VratVlastnosti(string[] pole)
        {
            DataSet dsVlastnosti;
            string wherePodminka = string.Format("kod={0}", kodDodatku);
            dsVlastnosti = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_dodatky", pole, wherePodminka);
            foreach (DataColumn dc in dsVlastnosti.Tables[0].Columns)
            {
                if (dc.DataType.ToString() == "System.String")
                {
                    if (dsVlastnosti.Tables[0].Rows.Count > 0)
                        dsVlastnosti.Tables[0].Rows[0][dc] = dsVlastnosti.Tables[0].Rows[0][dc].ToString().TrimEnd(new char[0]);
                }
            }
            dsVlastnosti.AcceptChanges();
            return dsVlastnosti;
        }

        /// <summary>
        /// This overload always returns null.
        /// </summary>
        public DataSet VratVlastnosti(DataSet pole)
        {
            return null;
        }

        public void UlozVlastnosti(DataSet hodnoty)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(hodnoty);
        }

        /// <summary>
        /// Reset loads the rows before the iterator is returned, so the caller gets it already
        /// positioned on the first item, or already done when there are no items.
        /// </summary>
        public Interface.IIterator CreateChildIterator()
        {
            IteratorDodatek it = new IteratorDodatek(this);
            it.Reset();
            return it;
        }

        /// <summary>
        /// The IteratorDodatek constructor throws for any type other than POLOZKA_DODATEK.
        /// </summary>
        public Interface.IIterator CreateChildIterator(AspeSdilene.Enums.TYP_UZLU typPrvku)
        {
            IteratorDodatek it = new IteratorDodatek(this,typPrvku);
            it.Reset();
            return it;
        }

        public AspeSdilene.Enums.TYP_UZLU[] MozneTypyNasledniku
        {
            get 
            {
                return new AspeSdilene.Enums.TYP_UZLU[] { AspeSdilene.Enums.TYP_UZLU.POLOZKA_DODATEK };
            }
        }

        /// <summary>
        /// Finds the r_strom row whose kod equals the k_predch of this node's DODATEK row and
        /// resolves it with VratIPrvek(kod, k_predch). The first such row is used; if there is
        /// none, the property returns null.
        /// </summary>
        public AspeServer.Interface.IPrvek Parent
        {
            get 
            { 
                string sqlExe = "select kod,k_predch from r_strom where kod = any (select k_predch from r_strom where k_typ_uzlu = " +
                    (int) AspeSdilene.Enums.TYP_UZLU.DODATEK + " and k_vety = " + kodDodatku + " )";
                DataSet dsParent = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlExe);
                if (dsParent.Tables[0].Rows.Count > 0)
                {
                    DataRow drParent = dsParent.Tables[0].Rows[0];
                    return AspeVratInterface.VratIPrvek((int)drParent["kod"], (int)drParent["k_predch"]);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Uses its parameter, not the field. It returns 1 when z_zjist_prot has any row for the
        /// dodatek. Otherwise it returns 2 when any of the dodatek's r_polozky_dod rows points to
        /// an item that also appears in z_polozky, and 0 when neither holds. The first check wins.
        /// </summary>
        public int VratPocetZPDodatku(int kodDodatku)
        {
            if (
                (int)
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                    "select count(*) from z_zjist_prot where k_dodatek =" + kodDodatku) > 0) return 1;
            if (
                (int)
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                    "select count(*) from r_polozky_dod D  inner join z_polozky Z on D.k_polozka = Z.k_polozka where D.k_dodatek =" +
                    kodDodatku) > 0) return 2;
            return 0;
        }

        public void SmazPrvek()
        {
            // Type-15 r_strom nodes of items created by this dodatek (pol_dod = 1) are collected
            // before anything is deleted, and the loop below works from this snapshot.
            string strKlauzule = " k_typ_uzlu = 15 and k_vety = any (select kod from r_polozky where pol_dod = 1 and k_dodatek = " + kodDodatku + ")";
            DataSet dsTableToDel = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_strom", new string[] { "kod", "k_predch" }, strKlauzule);

            //	smazat kategorie u polozek
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("delete from r_polozky_dod_kateg_dod where k_polozka_dod IN (select kod from r_polozky_dod where k_dodatek = " + kodDodatku + ")", "r_polozky_dod_kateg_dod");

			//	smazat procenta z polozek podle sdruzeni
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("delete from r_polozky_procento_sdruzeni where k_r_polozky_dod IN (select kod from r_polozky_dod where k_dodatek = " + kodDodatku + ")", "r_polozky_procento_sdruzeni");

			//	smazat popisy sdružení dodatku z r_dodatky_popis_skupin
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("delete from r_dodatky_popis_skupin where k_dodatek = " + kodDodatku, "r_dodatky_popis_skupin");

			//	smazani polozek dodatku
            foreach (DataRow drTableToDel in dsTableToDel.Tables[0].Rows)
            {
                // Deletes only the collected nodes whose parent is not itself in the set. Example:
                // nodes 10 (parent 3) and 11 (parent 10) lead to SmazPrvek on 10 only.
                if (dsTableToDel.Tables[0].Select(string.Format("kod = {0}", (int)drTableToDel["k_predch"])).Length == 0)
                {
                    (AspeVratInterface.VratIPrvek((int)drTableToDel["kod"], (int)drTableToDel["k_predch"])).SmazPrvek();
                }
            }

			//	smazat samotny dodatek
            string proc = "usp_SmazaniDodatku";

 
            // The procedure expects two parameters: first the parent's r_strom code, then
            // kodDodatku. If fewer come back, the index error becomes CHYBNY_DATOVY_ROZSAH.
            SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(proc);
            

            try
            {
                // Parent runs its r_strom query here, after the child deletions above.
                param[0].Value = (Parent as Interface.IRstrom).KodRStrom;
                param[1].Value = kodDodatku;
             
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru(proc, param);

            }
            catch(IndexOutOfRangeException)
            {
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.CHYBNY_DATOVY_ROZSAH, SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.CHYBNY_DATOVY_ROZSAH));
            }
        }

        /// <summary>
        /// Counts r_polozky_jrbu rows for the given code, which comes from the parameter rather
        /// than the field.
        /// </summary>
        public int VratPocetJRBUDodatku(int kodDodatku)
        {
            return (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "select count(*) from r_polozky_jrbu where k_dodatek =" + kodDodatku);
        }

        /// <summary>
        /// Both procedures receive kodDodatku as their first parameter. The result is 0 when the
        /// first procedure does not return 1. Otherwise it is 1 when the second procedure returns
        /// 1, and 2 when it does not.
        /// </summary>
        public int MuzuMazatDodatek()
        {
            SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_JestliStavbaPrecerpanaPoSmazaniDod");
            param[0].Value = kodDodatku;
            if ((int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_JestliStavbaPrecerpanaPoSmazaniDod", param) == 1)
            {
                param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_JestliStavbaMaCerpanuPolDodNaZP");
                param[0].Value = kodDodatku;
                if ((int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_JestliStavbaMaCerpanuPolDodNaZP", param) == 1)
                    return 1;
                else
                    return 2;
            }
            else
                return 0;
        }

		/// <summary>
		/// Empty override, so the call in VratPopisUzlu does nothing for this class.
		/// </summary>
		[AspeSdilene.ModifyAttribute("AB","14.10.2004",AspeSdilene.TypUpravy.PREPSANA_FUNKCE )]
		protected override void OverUzivatele()
		{ }

		#endregion
    }

	/// <summary>
	/// Iterates over a snapshot of the kod values of r_polozky_dod rows taken at Reset. A position
	/// of -1 means the list is empty or exhausted. The indexer reads dt directly, so it needs Reset
	/// to have run first.
	/// </summary>
	public class IteratorDodatek:RemotingObject, Interface.IIterator
	{
		private DataTable dt;
		private Dodatek dodatek;
		private int pozice =-1;

		public IteratorDodatek(Dodatek dodatek)
		{
			this.dodatek = dodatek;
		}

		/// <summary>
		/// This constructor rejects every type except POLOZKA_DODATEK.
		/// </summary>
		public IteratorDodatek(Dodatek dodatek,AspeSdilene.Enums.TYP_UZLU typ)
		{
			if(typ!=AspeSdilene.Enums.TYP_UZLU.POLOZKA_DODATEK)
				throw new Exception("Iterátor dodatku pracuje pouze s typem Dodatek");
			this.dodatek=dodatek;
		}

		#region Implementace iIterateru

			/// <summary>
			/// Reloads the snapshot each time it is called, starts at row 0 (or -1 when there are
			/// no rows), and returns that item.
			/// </summary>
			public AspeServer.Interface.IPrvek Reset()
			{
				DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky_dod",new string[]{"kod"},string.Format("k_dodatek = '{0}'",dodatek.kodDodatku));
				dt = ds.Tables[0];
				pozice = dt.Rows.Count>0 ? 0 : -1;
				return CurrentItem();
			}

			/// <summary>
			/// Example with 3 rows: from position 1 it moves to 2 and returns that item. From
			/// position 2 it sets -1 and returns null, and every later call also returns null until
			/// Reset.
			/// </summary>
			public AspeServer.Interface.IPrvek Next()
			{
				if(pozice!=-1)
				{
					if(pozice+1< dt.Rows.Count)
					{
						pozice ++;
						return CurrentItem();
					}
					else
						pozice=-1;
				}
				return null;
			}

			public AspeServer.Interface.IPrvek CurrentItem()
			{
				if(pozice!=-1)
				{
					// The element is looked up by its kod and this dodatek's code; the "as" cast
					// yields null for anything that is not an IPolozkaDodatek.
					return AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.POLOZKA_DODATEK,System.Convert.ToInt32(dt.Rows[pozice]["kod"]), dodatek.kodDodatku) as Interface.IPolozkaDodatek;
				}
				return null;
			}

			public bool IsDone()
			{
				if(pozice==-1) return true;
				return false;
			}
			
		#endregion

		/// <summary>
		/// Returns the full row count only while iteration is active. Once Next runs past the end,
		/// the count drops to 0 even though dt still holds the rows.
		/// </summary>
		public int Count 
		{
			get 
			{
				if(!IsDone())
					return dt.Rows.Count;
				else
					return 0;
			}
		}

		/// <summary>
		/// Random access that does not depend on the current position; an index at or past the row
		/// count returns null.
		/// </summary>
		public AspeServer.Interface.IPrvek this[int index]
		{
			get
			{
				if(index < dt.Rows.Count)
				{
					return AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.POLOZKA_DODATEK,System.Convert.ToInt32(dt.Rows[index]["kod"]),dodatek.kodDodatku) as Interface.IPolozkaDodatek;
				}
				else
				{
					return null;
				}
			}
		}
	}
}
