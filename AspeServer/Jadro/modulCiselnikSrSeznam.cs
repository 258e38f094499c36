/*
 * Manages c_sr_seznam entries together with their c_sr_pol items and the c_sr_koef rows under each
 * item. VratVetu loads all three levels through one stored procedure and links them by kod→k_sr
 * and kod→k_psr. UpdateVety writes the changed header and all child changes inside one
 * transaction, then may mark the entry as default. New items carry negative temporary kod values,
 * which are swapped for the keys the database returns, and k_predch links are rewritten to match.
 * Deletion refuses protected entries and removes children before the header inside a transaction.
 */
using AspeServer;
using AspeServer.Interface;
using AspeShared;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using AspeSdilene;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Summary description for modulCiselnikSrSeznam.
	/// </summary>
	public class modulCiselnikSrSeznam : modulCiselnik,ImodulCiselnikSRSeznam
	{
		private const MODULY _modul =MODULY.SR_SEZNAM; //25;

		public modulCiselnikSrSeznam():base(_modul)
		{
			_NazevTabulky="c_sr_seznam";
			_UzPrava= new string[] {"CIS_SRV","CIS_SRV_del","CIS_SRV_new","CIS_SRV_edit"};
		}
		


		[ModifyAttribute("AS","18.10.2004",TypUpravy.Lokalni)]
		[ModifyAttribute("AS","25.2.2005",TypUpravy.Lokalni)]
		public override void UpdateVety(DataSet ds_hodnoty)
		{
			foreach(DataTable dt in ds_hodnoty.Tables)
			{
				JenSouvisejiciSloupce(dt);
			}
			// An empty or DBNull znacka on the header is replaced by the text "[neurčeno]" before
			// anything is saved.
			if (ds_hodnoty.Tables["c_sr_seznam"].Rows[0]["znacka"]==System.DBNull.Value||Object.Equals(ds_hodnoty.Tables["c_sr_seznam"].Rows[0]["znacka"],string.Empty))
			{
				ds_hodnoty.Tables["c_sr_seznam"].Rows[0]["znacka"]="[neurčeno]";
			}
			// Set only after the commit, so the default-setting procedure below never runs for a
			// rolled-back save.
			bool uspesneOhlaseni= false;
			
			//uloz hlavicku  	       
			try
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
				
				DataSet ds= new DataSet();
				// Only a header row in Modified state is written here; an unchanged header skips
				// this step and only the children are saved.
				DataTable dt = ds_hodnoty.Tables["c_sr_seznam"].GetChanges(DataRowState.Modified);
				if (dt!=null)
				{
					 ds.Tables.Add(dt);
					modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds,false);
				}
        
				// The header update and the child writes share the transaction opened above, and
				// false is passed to each write.
				Uloz_c_sr_(ds_hodnoty,false);

				modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
				uspesneOhlaseni=true;
			}
			catch(AspeException)
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
			}
            // When the saved header has sablona = true, usp_NastavSRZeSeznamuJakoDefault runs with
            // its kod. This happens after the commit, outside the transaction.
            if (uspesneOhlaseni == true && Object.Equals(ds_hodnoty.Tables["c_sr_seznam"].Rows[0]["sablona"], true))
            {
                SqlParameter[] SParam = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_NastavSRZeSeznamuJakoDefault");
                SParam[0].Value = ds_hodnoty.Tables["c_sr_seznam"].Rows[0]["kod"]; 
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_NastavSRZeSeznamuJakoDefault", SParam);
            }
		}

		/// <summary>
		/// Applies child changes in a fixed order: deleted c_sr_koef, deleted c_sr_pol, modified
		/// c_sr_pol, then added c_sr_pol, followed by remapping of temporary kods. After that come
		/// modified c_sr_koef and added c_sr_koef. Coefficients are removed before their items, and
		/// new items exist with real kods before coefficients are inserted.
		/// </summary>
		private bool Uloz_c_sr_(DataSet ds_hodnoty,bool NovaTransakce)
		{
			DataTable dt;
			DataTable dt_c_sr_pol =(DataTable) ds_hodnoty.Tables["c_sr_pol"];
			DataTable dt_c_sr_koef = (DataTable) ds_hodnoty.Tables["c_sr_koef"];

			#region smazat polozky koeficientu
			DataSet ds= new DataSet();
			// Field values of deleted rows cannot be read. RejectChanges restores the rows with
			// their original values so the copy carries kod and razitko for SmazVety.
			DataTable chg = dt_c_sr_koef.GetChanges(DataRowState.Deleted);
			if (chg!=null)
			{
				chg.RejectChanges();
				ds.Tables.Add(chg.Copy());
				modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds,NovaTransakce); 
			}
			#endregion
			#region smazat polozky sablony
			ds= new DataSet();
			chg = dt_c_sr_pol.GetChanges(DataRowState.Deleted);
			if (chg!=null)
			{
				chg.RejectChanges();
				ds.Tables.Add(chg.Copy());
				modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds,NovaTransakce);
			}
			#endregion			
			#region Aktualizuj/vytvorit polozky sablony

			ds= new DataSet();
			// This copy keeps any negative k_predch. KorekceKodKPredch later corrects such
			// references in the database with a direct UPDATE.
			dt = dt_c_sr_pol.GetChanges(DataRowState.Modified);
			if (dt!=null)
			{
				ds.Tables.Add(dt.Copy());
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds,NovaTransakce);
			}

			ds= new DataSet();
			dt = dt_c_sr_pol.GetChanges(DataRowState.Added);
			if (dt!=null)
			{
				ds.Tables.Add(dt.Copy());
                // The first key array is taken as the new kods of the added items and matched to
                // those rows by position.
                int[] newOne = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, NovaTransakce)[0];
				KorekceKodKPredch(dt_c_sr_pol,newOne);
			}
			#endregion
			#region Aktualizovat/vytvorit polozky Koef
			
			ds= new DataSet();
			dt = dt_c_sr_koef.GetChanges(DataRowState.Modified);
			if (dt!=null)
			{
				ds.Tables.Add(dt.Copy());
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds,NovaTransakce);
			}
			
			ds= new DataSet();
			dt = dt_c_sr_koef.GetChanges(DataRowState.Added);
			if (dt!=null) //Koeficient se vkladaja samostatne
			{
				DataTable dtk = dt.Copy();
				if (dtk.Rows.Count>0)
				{
					// Calling Delete on a row in Added state removes it from the table at once,
					// which is why the loop walks backwards. Rows without znacka or koef are
					// dropped this way.
					for(int i=dtk.Rows.Count-1;i>=0;i--)
					{
						DataRow dr = dtk.Rows[i];
						if(dr["znacka"]==System.DBNull.Value||
							object.Equals(dr["znacka"],"")||
							dr["koef"]==System.DBNull.Value)
						{
							dr.Delete();
							continue;
						}
					}

					// AcceptChanges sets the remaining complete rows to Unchanged before they are
					// passed for insertion.
					dtk.AcceptChanges();
					ds.Tables.Add(dtk);
					modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds,NovaTransakce);
				}
			}
			#endregion
			// Always returns true, and UpdateVety does not check the result.
			return true;
		}
		/// <summary>
		/// Writes the returned database kods into the added rows and resolves k_predch references
		/// between new items. The first pass walks Added rows in view order, assigns newOne[k] by
		/// position and records each negative kod with its real kod. For example, kods -1 and -2
		/// with newOne {101, 102} give the map {-1:101, -2:102}, so a k_predch of -1 becomes 101.
		/// SortedList.Add throws if two rows share the same negative kod.
		/// </summary>
		private void KorekceKodKPredch(DataTable dt, int[] newOne)
		{
			SortedList al = new SortedList();
			int k=0;
			DataView dw = new DataView(dt);
			dw.RowStateFilter=DataViewRowState.Added;
			foreach(DataRowView drv in dw)
			{
				DataRow dr = drv.Row;
				int value =(int)dr["kod"];
				// Only negative kods go into the map, but every added row still gets newOne[k] as
				// its kod.
				if (value<0)
					al.Add(value,newOne[k]);


				dr["kod"]=newOne[k];
				k++;
			}

			k=0;
			foreach(DataRowView drv in dw)
			{
				DataRow dr = drv.Row;
				if (dr["k_predch"]!=System.DBNull.Value && (int)dr["k_predch"]<0)
				{
					int hodn=(int)dr["k_predch"];
					// The row was already inserted with its negative k_predch, so the database is
					// corrected by an UPDATE as well as in memory. The kod in the filter is the
					// real value set in the first pass.
					string prikaz =String.Format("UPDATE {0} SET k_predch={1} from {0} where kod ='{2}'",dt.TableName, al[hodn],dr["kod"]);
					modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(prikaz,dt.TableName);
					dr["k_predch"]=al[hodn];
				}
			}
			
			// Modified rows were saved before the new items existed, so a negative k_predch on
			// them is corrected the same way.
			dw.RowStateFilter=DataViewRowState.ModifiedCurrent;
			foreach(DataRowView drv in dw)
			{
				DataRow dr = drv.Row;
				if (dr["k_predch"]!=System.DBNull.Value && (int)dr["k_predch"]<0)
				{
					int hodn=(int)dr["k_predch"];
					string prikaz =String.Format("UPDATE {0} SET k_predch={1} from {0} where kod ='{2}'",dt.TableName, al[hodn],dr["kod"]);
					modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(prikaz,dt.TableName);
					dr["k_predch"]=al[hodn];
				}
			}
		}


		public override DataSet VratVetu(int kod_vety)
		{
			SqlParameter[] SParam = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratUdajeSRZeSeznamu");
			SParam[0].Value = kod_vety;
			// The three result sets are taken in order as header, items and coefficients.
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratUdajeSRZeSeznamu", SParam);
			ds.Tables[0].TableName=_NazevTabulky;
			ds.Tables[1].TableName="c_sr_pol";
			ds.Tables[2].TableName="c_sr_koef";
			// Adding these relations creates foreign-key constraints. The call throws if an item's
			// k_sr matches no header kod or a coefficient's k_psr matches no item kod.
			ds.Relations.Add(ds.Tables[0].Columns["kod"],ds.Tables[1].Columns["k_sr"]);
			ds.Relations.Add(ds.Tables[1].Columns["kod"],ds.Tables[2].Columns["k_psr"]);
			
			return ds;
		}

		/// <summary>
		/// This DataSet overload always returns -1; copies are made through the kod overload below.
		/// </summary>
		public override int VytvorKopiiAktualniVety(DataSet ds_hodnoty)  // nova kopie sablony neresi dataset tak jako u ostatnich ciselnika
		{

			return -1;
		}
        

		/// <summary>
		/// usp_KopieSR2 gets the source kod in the first parameter, and the new kod is read back
		/// from the second after the call. The second is set to null beforehand, and a DBNull
		/// result becomes -1.
		/// </summary>
		public int VytvorKopiiAktualniVety(int kod_vety) 
		{
			SqlParameter[] SParam = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KopieSR2");
			SParam[0].Value=kod_vety;
			SParam[1].Value=null;
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_KopieSR2",SParam);
			if (SParam[1].Value==DBNull.Value)
				return -1;
			return (int)SParam[1].Value;
		}


		/// <summary>
		/// typ_sr 0 or 1 copies the template with that typ_sr, sablona = 1 and typ_inv_dod = 0. Any
		/// other value works on typ_inv_dod = 1 entries. If none exist, a blank template is created
		/// and its kod returned; otherwise the sablona = 1 one is copied. A missing template throws
		/// AspeException with strChybiDefaultniVeta.
		/// </summary>
		public int VytvorDefaultniVetu(int typ_sr)
		{
            if (typ_sr == 0 || typ_sr == 1)
            {
                int defaultniSRkod;
                string filtr = string.Format("typ_sr = {0} and sablona = {1} and typ_inv_dod = 0", typ_sr, 1);
                object obj = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", _NazevTabulky, filtr);

                if (obj != null && obj != DBNull.Value)
                {
                    defaultniSRkod = (int)obj;
                    return VytvorKopiiAktualniVety(defaultniSRkod);
                }
                throw new AspeException(ErrorID.KControlaFailed, StringResource.LoadStringCLI("strChybiDefaultniVeta"));
            }

            int invSCount = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select count(*) from c_sr_seznam where typ_inv_dod = 1"));
            int nIsTemplate = 0;
            if (invSCount < 1)
            {
                // vytvorime default kalkulaci uzivatelem pro invest
                nIsTemplate = 1;
                // base.VytvorDefaultniVetu is called because this class's own parameterless
                // override returns null.
                DataSet ds = base.VytvorDefaultniVetu();
                DataRow dr = ds.Tables[0].Rows[0];
                dr["typ_sr"] = DBNull.Value;
                dr["sablona"] = (byte)nIsTemplate;
                dr["znacka"] = "";
                dr["nazev"] = "";
                dr["typ_inv_dod"] = (byte)1;
                return base.ZalozNovouVetu(ds);
            }
            else
            {
                // najdeme default a vytvorime kopii
                string filtr = string.Format("sablona = {0} and typ_inv_dod = 1", 1);
                object obj = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", _NazevTabulky, filtr);
                if (obj != null && obj != DBNull.Value)
                {
                    int defaultniSRkod = (int)obj;
                    return VytvorKopiiAktualniVety(defaultniSRkod);
                }
                throw new AspeException(ErrorID.KControlaFailed, StringResource.LoadStringCLI("strChybiDefaultniVeta"));
            }

		}


		/// <summary>
		/// New entries come from VytvorDefaultniVetu(int), so this override supplies no row.
		/// </summary>
		public override DataSet VytvorDefaultniVetu()
		{
			return null;
		}

		/// <summary>
		/// Vraci k_typ_sr poslany jako parametr, pokud se vyskytuje v SR, jinak prvni nalezeny typ nebo DBNull
		/// </summary>
		public Object Vrat_k_typ_SRVeShode(Object obj_k_typ_sr,int KodSR,bool inv_so,bool inv_ps)
		{
			// When inv_so and inv_ps are both true, both conditions are joined with AND.
			string prikaz=string.Format(@"select  k_typ_sr from c_sr_pol inner join c_sr_typy on c_sr_pol.k_typ_sr = c_sr_typy.kod and c_sr_pol.k_sr = {0} and c_sr_pol.typ_vypoctu = 2",KodSR);
			// The join already limits rows to k_sr = KodSR and typ_vypoctu = 2, so the inv flags
			// are added as a WHERE clause. With only inv_so, the query ends in "where inv_so = 1".
			if (inv_so)
				prikaz += " where inv_so = 1";
			if(inv_ps)
				prikaz+=(inv_so ? " and" : " where")+" inv_ps = 1";
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz);

            ArrayList k_typ_sr_ar=new ArrayList();

			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				if(dr["k_typ_sr"]!=System.DBNull.Value)
					k_typ_sr_ar.Add((int)dr["k_typ_sr"]);
			}

			// ArrayList.Contains compares with Equals against boxed ints, so a value of any other
			// type, such as a long or DBNull, counts as absent. Such a value is replaced by the
			// first row's k_typ_sr, which may itself be DBNull.
			if(!k_typ_sr_ar.Contains(obj_k_typ_sr))
			{
				if(ds.Tables[0].Rows.Count>0)
				{
							obj_k_typ_sr=ds.Tables[0].Rows[0]["k_typ_sr"];
				}
				else
					return DBNull.Value; 
			}

			return obj_k_typ_sr;
		}




		/// <summary>
		/// Each kod is deleted separately through SmazVetu, so each one gets its own checks and
		/// transaction. A kod whose razitko lookup returns null is skipped. The first exception
		/// stops the loop, and kods deleted before it stay deleted.
		/// </summary>
		public override void SmazVety(ArrayList al)
		{
			this.OverUzivatele();
			DataSet ds =new DataSet();
			DataTable dt= ds.Tables.Add(_NazevTabulky);
			dt.Columns.Add("kod",typeof(int));
			dt.Columns.Add("razitko",typeof(byte[]));

			foreach(int kod in al)
			{
				DataRow dr= dt.NewRow();
				dr["kod"]=kod;
				Object OR = VratRazitko_TAB(kod);
				if (OR!=null)
				{
					try 
					{
						this.SmazVetu(kod,(byte[])OR);
					}
					catch(AspeException) 
					{
						throw;
					}
					catch(Exception) 
					{
						throw;
					}
				}
			}
		}

        /// <summary>
        /// Smazani vety / zrusit kalkulaci
        /// </summary>
        /// <param name="_kod"></param>
        /// <param name="_razitko"></param>
        public override void SmazVetu(int _kod, byte[] _razitko)
		{
			OverUzivatele();

			// Deletion is refused when the entry has sablona true or equals
			// g_param.k_sr_nerozvinuty or k_sr_rozvinuty. It is also refused when any
			// r_zakazky_var row refers to it through k_sr. Each case throws AspeException with
			// KControlaFailed.
			object o = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("sablona","c_sr_seznam","kod = "+_kod.ToString());

			//chybovka pro default kalkulaci
			if(object.Equals(o,true))
				throw new AspeException(ErrorID.KControlaFailed,StringResource.LoadStringCLI ("strDefaultniKV"));
			//chybovka pro vzorec pro nerozvinutou stavbu
			if(object.Equals(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_sr_nerozvinuty","g_param"),_kod))
				throw new AspeException(ErrorID.KControlaFailed, StringResource.LoadStringCLI("strDefaultniVzorec"));
			//chybovka pro vzorec pro rozvinutou stavbu
			if(object.Equals(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_sr_rozvinuty","g_param"),_kod))
				throw new AspeException(ErrorID.KControlaFailed, StringResource.LoadStringCLI("strDefaultniVzorec"));
			//chybovka pro default kalkulaci
			if(object.Equals(o,true))
				throw new AspeException(ErrorID.KControlaFailed,StringResource.LoadStringCLI ("strDefaultniKV"));
			//ochrana, kalkulace je odkazovana ve variante zakazky
			if( modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod","r_zakazky_var",string.Format("k_sr = {0}",_kod))!=null )
				throw new AspeException(ErrorID.KControlaFailed,StringResource.LoadStringCLI ("strNelzeZmazatKLZ"), 0);

			// SmazVety needs only kod and razitko for the header row.
			DataSet ds =new DataSet();
			DataTable dt= ds.Tables.Add(_NazevTabulky);
			dt.Columns.Add("kod",typeof(int));
			dt.Columns.Add("razitko",typeof(byte[]));
			DataRow dr = dt.NewRow();
			dr["kod"]=_kod;
			dr["razitko"]= _razitko;
			dt.Rows.Add(dr);

			//Aby se z toho dalo dostat tak musi byt vse nasledujici v transakci
			try
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
				// Children go first: for each c_sr_pol item, its c_sr_koef and r_sr_hodnoty_rozpis
				// rows (k_psr = item kod) are deleted. Then all items are deleted, and finally the
				// header.
				string podminka ="k_sr="+_kod.ToString();
				string[] poleSloupcu =new string[]{"kod","razitko"};
				DataSet dsrPol = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_pol",poleSloupcu ,podminka);
				foreach(DataRow drdp in dsrPol.Tables[0].Rows)
				{
					int kod = (int)drdp["kod"];
					string podminka1 ="k_psr="+kod;
					string[] poleSloupcu1 =new string[]{"kod","razitko"};
					DataSet dsk = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_koef",poleSloupcu1,podminka1);
					modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsk,false);
					dsk = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_sr_hodnoty_rozpis",poleSloupcu1,podminka1);
					modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsk,false);
				}
				
				modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsrPol,false);
				modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds,false);

				modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
			}
			catch(AspeException)
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
				throw;
			}

		}

		/// <summary>
		/// funkce pro smazani vety ciselniku z klienta , navic klient pozaduje smazani
		/// nePouzivanych typu secovacich ramcu
		/// </summary>
		public void SmazVetuEx(int _kod,ArrayList al_typusr_znacka)
		{
			// SmazVetu runs with an empty razitko array. Afterwards each c_sr_typy row whose
			// znacka matches a list entry is deleted, outside SmazVetu's transaction. Quotes are
			// doubled and a null entry becomes an empty string.
			SmazVetu(_kod,new byte[]{});

			//smaz typy sr
			foreach(object obj in al_typusr_znacka)
			{
				// The cast to string throws if a list entry is not a string.
				string cmd_to_exe = string.Format(@"delete from c_sr_typy where znacka = '{0}'",((string)obj ?? "").Replace("'", "''"));
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(cmd_to_exe);
			}
		}


        /// <summary>
        /// Dataset pro vyskyt KLZ
        /// </summary>
        /// <param name="k_sr"></param>
        /// <returns></returns>
		public DataSet VratDatasetVyskytySR(int k_sr)
		{
            // Returns znacka and nazev of each r_zakazky_var row and its r_zakazky parent where
            // the entry is used as k_sr or k_sr_inv. The two pairs of columns have the same names.
            string prikaz=string.Format(@"select r_zakazky.znacka, r_zakazky.nazev 
,r_zakazky_var.znacka,r_zakazky_var.nazev from r_zakazky_var
inner join r_zakazky   on r_zakazky_var.k_zakazka = r_zakazky.kod
where k_sr = {0} OR k_sr_inv = {0}",k_sr);
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz);
		}

        /// <summary>
        /// volano z jinych modulu, zakladani kalkulaci !!
        /// </summary>
        /// <param name="polozky_c_sr_pol"></param>
        /// <returns></returns>
        public int ZalozNovySR(DataSet polozky_c_sr_pol)
        {
            // The header is copied from the caller's c_sr_seznam table and saved as a new row with
            // kod -1 and typ_inv_dod, typ_sr and sablona forced to 0. Its new key is then written
            // into the k_sr of every c_sr_pol row.
            DataSet ds = new DataSet();
            DataTable _dt = new DataTable("c_sr_seznam");

            _dt = polozky_c_sr_pol.Tables["c_sr_seznam"].Copy();
            ds.Tables.Add(_dt);
            ds.Tables[0].Rows[0]["typ_inv_dod"] = 0;
            ds.Tables[0].Rows[0]["kod"] = -1;
            ds.Tables[0].Rows[0]["typ_sr"] = 0;
            ds.Tables[0].Rows[0]["sablona"] = 0;

            int[][] keys_c_sr = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, false);

            foreach (DataRow return_dr in polozky_c_sr_pol.Tables["c_sr_pol"].Rows)
            {
                return_dr["k_sr"] = keys_c_sr[0][0];
            }

            // The header table is removed from the caller's DataSet, which changes it in place.
            // JenSouvisejiciSloupce then applies to whichever table is now at index 0.
            polozky_c_sr_pol.Tables.Remove("c_sr_seznam");

            JenSouvisejiciSloupce(polozky_c_sr_pol.Tables[0]);

            // The "koef" relation between c_sr_pol.kod and c_sr_koef.k_psr is added before
            // ZalozNoveVetySRelaci is called. It throws if a coefficient's k_psr matches no item
            // kod.
            polozky_c_sr_pol.Relations.Add("koef", polozky_c_sr_pol.Tables["c_sr_pol"].Columns["kod"], polozky_c_sr_pol.Tables["c_sr_koef"].Columns["k_psr"]);

            if (polozky_c_sr_pol.Tables["c_sr_pol"].Columns.Contains("znacka"))
                polozky_c_sr_pol.Tables["c_sr_pol"].Columns.Remove("znacka");
            // The first key array is taken as the new kods of the c_sr_pol rows.
            int[] keys_c_sr_pol = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(polozky_c_sr_pol, false)[0];

            DataSet datac_sr_pol = new DataSet();
            datac_sr_pol.Tables.Add(polozky_c_sr_pol.Tables["c_sr_pol"].Copy());
            // A copy of the items gets real kods, fresh razitko values and remapped k_predch, and
            // is then saved with AktualizujVety so predecessor links point at real rows.
            datac_sr_pol=ReplaceNewNegativeWithReal(datac_sr_pol, keys_c_sr_pol);
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(datac_sr_pol);
            return (int)keys_c_sr[0][0];
        }

		/// <summary>
		/// Every row is mapped by position whether or not its kod is negative, and its razitko is
		/// reloaded from c_sr_pol for the new kod. For example, kods -1 and -2 with newOne {201,
		/// 202} turn a k_predch of -2 into 202. BeginLoadData suspends constraint checks and
		/// notifications while the keys change.
		/// </summary>
		private DataSet ReplaceNewNegativeWithReal(DataSet dt, int[] newOne)
		{
			SortedList al = new SortedList();
			int k=0;
			dt.Tables[0].BeginLoadData();
			foreach(System.Data.DataRow dr in dt.Tables[0].Rows)
			{
				int value = (int)dr["kod"];
				al.Add(value,newOne[k]);

				dr["kod"]=newOne[k];
				dr["razitko"]=this.VratRazitko_c_sr_pol(newOne[k]);
				k++;

			}

			k=0;
			foreach(DataRow dr in dt.Tables[0].Rows)
			{
                if (dr["k_predch"] != System.DBNull.Value && (int)dr["k_predch"] < 0)
				{
					int hodn = (int)dr["k_predch"];
					dr["k_predch"]=al[hodn];
				}
			}
			dt.Tables[0].EndLoadData();
			return dt;
		}

	

		/// <summary>
		/// Both a DBNull and a null lookup result give null.
		/// </summary>
		private byte[] VratRazitko_c_sr_pol(int kod)
		{
			byte[] razitko = null;
			Object o =  modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("razitko","c_sr_pol","kod="+kod.ToString());
			if (o!=System.DBNull.Value)
			{
				razitko = (byte[]) o;
			}
			return razitko;
		}

		private byte[] VratRazitko_c_sr_koef(int kod)
		{
			byte[] razitko = null;
			Object o =  modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("razitko","c_sr_koef","kod="+kod.ToString());
			if (o!=System.DBNull.Value)
			{
				razitko = (byte[]) o;
			}
			return razitko;
		}


		/// <summary>
		/// If VratHodnotu yields null, Convert.ToInt32 returns 0, so an unknown znacka gives 0. A
		/// DBNull result makes the conversion throw.
		/// </summary>
		public int VratKodPolozky (string tabulka, string znacka)
		{
			// kod, the table name and a filter on znacka are passed to VratHodnotu.
			return System.Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod",tabulka,string.Format("znacka = '{0}'",(znacka ?? "").Replace("'", "''"))));
		}
	}
}
