/*
 * Maps a server-side element to one row of a main table (_kod) and to one node of the r_strom
 * extended tree (_kod_r_strom, with predecessor _k_predch_r_strom). All database work goes through
 * AspeTabulky. It reads fields from the main table, or from a linked table through a reference
 * column. It builds a node caption from a '+'-separated template and creates a main row together
 * with its r_strom row in one transaction. It deletes nodes through a stored procedure and lists
 * successor nodes by node type. Most tree operations first need NastavOdkazRStrom to set both tree
 * codes, because VratUzelRStrom returns null while either is still -1.
 */
using System;
using System.Collections;
using System.Data;
using AspeSdilene.Enums;
using AspeSdilene.Struct;
using AspeSdilene;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{	
	public abstract partial class Trida : RemotingObject , AspeServer.Interface.IPrvekHarmonogram
	{		
		/// <summary>
		/// Code of the row in the main table. VytvorNovouPolozku and VytvorNovouPolozkuSDvZBV
		/// replace it with the code of the newly inserted row.
		/// </summary>
		protected int _kod;		// přednastavení ve všech konstruktorech
		protected TYP_UZLU _typ_uzlu;
		/// <summary>
		/// Target of AddToDeleteDS, which adds one table per source table name to it. It must
		/// already hold a DataSet before AddToDeleteDS runs.
		/// </summary>
		protected DataSet dsToDelete;
		private DataSet dsHarm;
		private DataSet dsHarmDelete;
		private DataSet dsHarmAdd;
		private DataSet dsAkt;
		private bool POUZE_KONTROLA;
		private bool DATUMY_NUTNE;
		private int TypVarianty;

		private readonly string _NazevTabulky = "";	// název celé tabulky
		private readonly string _NazevTabulky2 = "";	// název celé napojovací tabulky
		/// <summary>
		/// Column of the main table whose value is the kod of the matching row in _NazevTabulky2.
		/// VratVlastnostiRef reads this column first and then queries that table.
		/// </summary>
		private readonly string _PoleRef = "";			// název pole pro jiný primární klíč
		
		/// <summary>
		/// -1 means not set yet. NastavOdkazRStrom and the create methods fill it.
		/// </summary>
		protected int _kod_r_strom = -1;		// rozšířená tabulka - informace o rozšířeném stromu
		protected int _k_predch_r_strom = -1;	// rozšířená tabulka - kód předchůdce v rozšířeném stromu 
		/// <summary>
		/// Filled on first read by KodPredchudceRStromHarmonogram from the parent element, then
		/// reused.
		/// </summary>
		private int _k_predch_r_strom_harmonogram = -1;	// kód předchůdce v rozšířeném stromu pro harmonogram
		
		private int KOD_PRVKU_KTERY_SE_ZMENIL = -1;
		private int NEPOSOUVAT_PREZ_VAZBY = -1;
                private System.Collections.ArrayList retKodR_strom = new System.Collections.ArrayList();
		private DateTime dat_uzaverky = new DateTime(1,1,1);

		/// <summary>
		/// Leaves both tree codes at -1, so tree-based methods need NastavOdkazRStrom (or a create
		/// method) before use.
		/// </summary>
		protected Trida(int kod_vety, string nazev_tabulky)
		{
			_kod = kod_vety;
			_NazevTabulky = nazev_tabulky;
		}

		/// <summary>
		/// Runs the two-argument constructor first, then stores the linked table and the reference
		/// column used by VratVlastnostiRef.
		/// </summary>
		protected Trida(int kod_vety, string nazev_tabulky, string nazev_tabulky_ref , string pole_ref)
			:this(kod_vety, nazev_tabulky)
		{
			_NazevTabulky2 = nazev_tabulky_ref;
			_PoleRef = pole_ref;
		}

		// šablonového metoda pro uživatele na serverové úrovni
		protected abstract void OverUzivatele();

		// vrací rozšířený uzel stromu
		protected RStromUzel VratUzelRStrom()
		{
            // Both codes must be set. Otherwise null is returned and the user check is skipped.
            if ((_kod_r_strom != -1) && (_k_predch_r_strom != -1))
			{
				// Every caller that goes through VratUzelRStrom gets this check once the codes are
				// known.
				OverUzivatele();
				return new RStromUzel(_kod_r_strom , _k_predch_r_strom);
			}
			else
				return null;
		}

		/// <summary>
		/// Only stores the values, with no database access. VytvorNovouPolozku later writes
		/// _k_predch_r_strom and _typ_uzlu into the new r_strom row.
		/// </summary>
		public void NastavOdkazRStrom(int kod, int kod_predch, AspeSdilene.Enums.TYP_UZLU typ_uzlu)
		{
			_kod_r_strom = kod;
			_k_predch_r_strom = kod_predch;
			_typ_uzlu   = typ_uzlu;
		}

		/// <summary>
		/// 	Kod rozšířeného stromu
		/// </summary>
		public int KodRStrom
		{
			get{return _kod_r_strom;}
		}

		/// <summary>
		/// 	Kod předchůdce v rozšířeném stromu
		/// </summary>
		public int KodPredchudceRStrom
		{
			get{return _k_predch_r_strom;}
		}
		/// <summary>
		/// 	Kod předchůdce v rozšířeném stromu pro harmonogram
		/// </summary>
		private int KodPredchudceRStromHarmonogram
		{
			get
			{
				// Casts ParentPH to Trida, so the parent must be a Trida. If the parent's
				// KodRStrom is still -1, the cache stays -1 and the lookup repeats on the next
				// read.
				if (_k_predch_r_strom_harmonogram == -1)
				{_k_predch_r_strom_harmonogram = ((Trida)ParentPH).KodRStrom;}
				return _k_predch_r_strom_harmonogram;
			}
		}
		/// <summary>
		/// 	Typ uzlu
		/// </summary>
		public TYP_UZLU TypUzlu
		{
			get { return _typ_uzlu; }
		}
		/// <summary>
		/// Kód věty v hlavní tabulce
		/// </summary>
		public int KodVety
		{
			get{ return _kod;}
		}
        
		/// <summary>
		/// 	Název tabulky
		/// </summary>
		public string NazevTabulky
		{
			get{return _NazevTabulky;}
		}

		/// <summary>
		/// 	Název tabulky pro pole s jiným primárním klíčem
		/// </summary>
		public string NazevTabulkyRef
		{
			get{return _NazevTabulky2;}
		}
		/// <summary>
		///  Vrací popis uzlu
		/// </summary>
		public string VratPopisUzlu()
		{
			// Builds a caption from the node's template ObecnyPopisUzlu. The template is split on
			// '+' into literals in double quotes, '@' tokens naming a field of the linked table,
			// and bare tokens naming a field of the main table. Example: znacka+" - "+nazev
			// produces one query for [znacka, nazev]. If those return "A1  " and "Most", the
			// caption is "A1 - Most".
			string Popis = "";

			string[] VlastnostiStrom;
			System.Collections.ArrayList VlastnostiTab = new System.Collections.ArrayList();
			System.Collections.ArrayList VlastnostiTabRef = new System.Collections.ArrayList();
			System.Collections.ArrayList retVartmp = new System.Collections.ArrayList();

			System.Collections.ArrayList retReftmp = new System.Collections.ArrayList();
			OverUzivatele();
			// oddělení vlastností
			VlastnostiStrom = this.VratUzelRStrom().ObecnyPopisUzlu.Split('+');
			foreach(string vl in VlastnostiStrom) // je pro kazdou vlastnost z pole
			{
				// Literals and empty tokens need no query here. Literals are copied in the
				// building pass below.
				if(vl.Length == 0 || vl[0] == '"')
				{
					// nemusi se volat databaze pro kazdy string zvlast
				}
				else if(vl[0] == '@')
				{
					// Drops the first two characters of an '@' token, so the field name starts at
					// the third character.
					VlastnostiTabRef.Add(vl.Substring(2,vl.Length-2));
				}
				else
				{
					VlastnostiTab.Add(vl);
				}
			}
			//--------nacteni atributu------------

			// je dotaz pro atributy z aktualni tabulky
			System.Data.DataSet TabVar;

			// All main-table fields are fetched in a single query rather than one per token.
			if(VlastnostiTab.Count > 0)
			{
				string[] VlastnostiTemp = new string[VlastnostiTab.Count];
				int i = 0;
				foreach(object vl in VlastnostiTab)
				{
					VlastnostiTemp[i++] = (string)vl;
				}
				TabVar = VratVlastnosti(VlastnostiTemp);
				foreach(string att in VlastnostiTemp)
				{
					// Reads only the first row. The query filters on kod = _kod, so that row must
					// exist.
					retVartmp.Add(TabVar.Tables[0].Rows[0][att]);
				}
			}

			// je dotaz do napojovaci tabulky
			System.Data.DataSet TabRef;
			
			// The linked-table fields are also fetched in one batch, through the two-step lookup
			// in VratVlastnostiRef.
			if(VlastnostiTabRef.Count > 0)
			{
				string[] VlastnostiTemp = new string[VlastnostiTabRef.Count];
				int i = 0;
				foreach(object vl in VlastnostiTabRef)
				{
					VlastnostiTemp[i++] = (string)vl;
				}
				TabRef = VratVlastnostiRef(VlastnostiTemp);
				foreach(string att in VlastnostiTemp)
				{
					retReftmp.Add(TabRef.Tables[0].Rows[0][att]);
				}
			}


			//-------stavba popisu------
			int indRST = 0,indREF = 0;

			
			// Walks the tokens in the same order as the first pass. The indexes indRST and indREF
			// therefore take the collected values in the order they were added.
			foreach(string vl in VlastnostiStrom)
			{
				if (vl.Length > 0)
				{
					if(vl[0] == '"' && vl[vl.Length-1] == '"')
					{
						// Keeps the text between the surrounding quotes.
						Popis += vl.Substring(1,(vl.Length-2));
					}
					else if(vl[0]=='@')
					{
                                              
						// TrimEnd(null) strips trailing whitespace, for example padding of
						// fixed-width character columns.
						Popis += retReftmp[indREF++].ToString().TrimEnd(null);
						
					}
					else
					{
                                              
						Popis += retVartmp[indRST++].ToString().TrimEnd(null);
						
					}
				}
				
			}

			return Popis;

		}// VratPopisUzlu

		///<summary>
		///Vrátí požadované pole ze zadané tabulky podle vazební podmínky.
		///</summary>				
		/// <param name="NazevTabulky">Název tabulky ze kterého se načítají pole</param>
		/// <param name="pole">pole požadovaných hodnot</param>
		///<param name="podminka">vazební podmínka</param>
		public DataSet VratVlastnostiZTabulky(string NazevTabulky,string[] pole ,string podminka)
		{
			// Passes the table, fields and condition straight to AspeTabulky with no user check
			// and no filter of its own.
			return modulAspeSpravce.AspeTabulky.VratDataTabulky( NazevTabulky , pole , podminka);
		}

		///<summary>
		///Vrací vlastnosti dané položky z předkonfigurované tabulky, 
		///která musí být zdedena od třídy rstrom
		///</summary>
		/// <param name="pole">pole požadovaných hodnot</param>
		public DataSet VratVlastnosti(params string[] pole )
		{
			OverUzivatele();
			// Restricts the query to this element's row in the main table.
			string podm = string.Format("kod = {0}" , _kod) ;
			return modulAspeSpravce.AspeTabulky.VratDataTabulky(NazevTabulky ,pole , podm);
		}
		
		///<summary>
		///	Update vlastnosti do předkonfigurované tabulky
		///</summary>
		public bool UpdateVlastnosti(System.Data.DataSet ds)
		{
			OverUzivatele();
			bool retval = false;
			
			DataTable atabulky = ds.Tables[0];
			// Changes the caller's DataSet: the removed columns are gone from it after the call.
			JenSouvisejiciSloupce(atabulky); // !!!! odstraneni sloupcu, ktere patri heleper tabulkam !!!
			try
			{
				// The result is true whenever the method returns. Any failure of the update leaves
				// as an exception.
				modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
				retval = true;
			}
			catch(AspeException)
			{
				throw;
			}
			return retval;
		}

		///<summary>
		///	Vytvoření nové položky
		///</summary>
		public DataSet VytvorNovouPolozku(System.Data.DataSet ds)
		{
			// Inserts the main row and its r_strom node in one transaction. The new node gets a
			// fresh code from NovyKod_RStrom, predecessor _k_predch_r_strom, type _typ_uzlu and
			// k_vety pointing to the new row. The method returns the DataSet holding that r_strom
			// row.
			OverUzivatele();
			System.Data.DataTable tabulka = ds.Tables[0];
			JenSouvisejiciSloupce(tabulka); // !!!! odstraneni sloupcu, ktere patri heleper tabulkam !!!
			try
			{
				AspeTabulky.ZacniTransakci();
				
				// The first value of the insert result is taken as the code of the new main row.
				// It is then written into the node's k_vety.
				int kod_vety = AspeTabulky.ZalozNovouVetu(ds , false)[0][0];
				DataSet rzas = AspeTabulky.VytvorDefaultniVetu("r_strom");
				int kod_r_strom = AspeTabulky.NovyKod_RStrom();
				rzas.Tables[0].Rows[0]["kod"] = kod_r_strom;
				rzas.Tables[0].Rows[0]["k_predch"] = _k_predch_r_strom;
				rzas.Tables[0].Rows[0]["k_typ_uzlu"] = _typ_uzlu;
				rzas.Tables[0].Rows[0]["k_vety"] = kod_vety;
				AspeTabulky.ZalozNovouVetu(rzas , false);

				AspeTabulky.PotvrdTransakci();

				// The fields are updated only after the commit, so a failed insert leaves the
				// object's codes unchanged.
				_kod = kod_vety;
				_kod_r_strom = kod_r_strom;
				
				return rzas;
			}
			catch(Exception e)
			{
				// Any exception rolls back both inserts and is rethrown as AspeException carrying
				// only the original message.
				AspeTabulky.ZrusTransakci();
				throw new AspeException(ErrorID.VolajteZustavce , e.Message, 0);
			}
		}

		/// <summary>
		/// Same sequence as VytvorNovouPolozku, but the predecessor comes from k_predch instead of
		/// _k_predch_r_strom. After the commit it is also stored in _k_predch_r_strom.
		/// </summary>
		public DataSet VytvorNovouPolozkuSDvZBV(System.Data.DataSet ds, int k_predch)
		{
			OverUzivatele();
			System.Data.DataTable tabulka = ds.Tables[0];
			JenSouvisejiciSloupce(tabulka); // !!!! odstraneni sloupcu, ktere patri heleper tabulkam !!!
			try
			{
				AspeTabulky.ZacniTransakci();
				
				int kod_vety = AspeTabulky.ZalozNovouVetu(ds , false)[0][0];

				DataSet rzas = AspeTabulky.VytvorDefaultniVetu("r_strom");
				int kod_r_strom = AspeTabulky.NovyKod_RStrom();
				rzas.Tables[0].Rows[0]["kod"] = kod_r_strom;
				rzas.Tables[0].Rows[0]["k_predch"] = k_predch;
				rzas.Tables[0].Rows[0]["k_typ_uzlu"] = _typ_uzlu;
				rzas.Tables[0].Rows[0]["k_vety"] = kod_vety;
				AspeTabulky.ZalozNovouVetu(rzas , false);

				AspeTabulky.PotvrdTransakci();

				_kod = kod_vety;
				_kod_r_strom = kod_r_strom;
				// Keeps the object consistent with the node just written, so later tree queries
				// use the new predecessor.
				_k_predch_r_strom = k_predch;
				
				return rzas;
			}
			catch(Exception e)
			{
				AspeTabulky.ZrusTransakci();
				throw new AspeException(ErrorID.VolajteZustavce , e.Message, 0);
			}
		}

		///<summary>
		///	Tabulka pro přidávání dat a metoda
		///</summary>
		[ModifyAttribute("XA", "27.4.2004" , TypUpravy.Uprava , Popis = "pridavani pomoci merge")]
		protected void AddToDeleteDS(DataSet[] DataSets)
		{
			// Collects kod and razitko rows for later deletion, grouped by the name of each source
			// DataSet's first table. A missing target table is created with these two columns.
			foreach( DataSet rst in DataSets)
			{
				string TabName = rst.Tables[0].TableName;
				if (! dsToDelete.Tables.Contains(TabName))
				{
					DataTable rstdt  = new DataTable(TabName);
					rstdt.Columns.Add("kod" , typeof(int));
					rstdt.Columns.Add("razitko" , typeof(byte[]));
					if (TabName == "r_vazby")
					{
						// Only r_vazby gets a primary key on kod. Merging the same kod twice there
						// updates one row, while the other tables keep both rows.
						rstdt.PrimaryKey = new DataColumn[]{rstdt.Columns["kod"]};
					}
					dsToDelete.Tables.Add(rstdt);
				}
				// Merge matches the table by name. Extra source columns are added to the target
				// schema by Merge's default schema handling.
				dsToDelete.Merge(rst.Tables[0]);
			}
		}

		///<summary>
		///Metoda rekurzivně smaže prvek.
		///Pokud prvek nemá předchůdce, jedná se o uzel nejvyšší úrovně, ed kterého nelze nic mazat
		///</summary>
		/// <param name="prvek">prvek v hierarchii, který se má smazat</param>
		[ModifyAttribute("XB" , "10.11.2004" , TypUpravy.Pridani , Popis = "Maze navazuj. polozky")]
		[ModifyAttribute("XB" , "31.01.2005" , TypUpravy.Pridani , Popis = "Nemazalo se z vraianty.")]
        protected virtual void _SmazPrvek(AspeServer.Interface.IPrvek prvek)
		{
			// Walks the children of prvek and skips any child without a parent. Recursion happens
			// before each child's own rows are collected, so descendants are gathered first.
			// Nothing is deleted here: the rows for variants, stages, building parts and budget
			// items only land in dsToDelete via AddToDeleteDS.
			AspeServer.Interface.IIterator it = prvek.CreateChildIterator();
			for (AspeServer.Interface.IPrvek rst = it.CurrentItem(); rst != null; rst = it.Next())
			{
                if (rst.Parent != null) // nemuze se mazat uzel nejvyssi urovne
				{
					// Non-budget-item children are always searched deeper. A budget item is
					// searched only when it has budget-item successors of its own.
					if((rst.TypPrvku != TYP_UZLU.POLOZKA_ROZPOCTU ) ||
						( rst.TypPrvku == TYP_UZLU.POLOZKA_ROZPOCTU && (rst as AspeServer.Interface.IRstrom).PocetNasledniku(TYP_UZLU.POLOZKA_ROZPOCTU) > 0))
					{_SmazPrvek(rst);} // rekurzivni mazani

					AspeServer.Interface.IRstrom rstrom = rst as AspeServer.Interface.IRstrom;
					// Node types other than the four listed are recursed into but contribute no
					// rows themselves.
					switch (rst.TypPrvku)
					{
						case TYP_UZLU.NEOCEN_PPR_VARIANTA:
							AddToDeleteDS(Varianta.VratPolozkyProDeleteDS(rstrom.KodRStrom ,rstrom.KodPredchudceRStrom,rstrom.KodVety));
							break;
						case TYP_UZLU.ETAPA:
							AddToDeleteDS(Etapa.VratPolozkyProDeleteDS(rstrom.KodRStrom ,rstrom.KodPredchudceRStrom,rstrom.KodVety));
							break;
						case TYP_UZLU.STAVEBNI_DIL:
							AddToDeleteDS(StavebniDil.VratPolozkyProDeleteDS(rstrom.KodRStrom ,rstrom.KodPredchudceRStrom, rstrom.KodVety));
							break;
						case TYP_UZLU.POLOZKA_ROZPOCTU:
							AddToDeleteDS(PolozkaRozpoctu.VratPolozkyProDeleteDS(rstrom.KodRStrom ,rstrom.KodPredchudceRStrom, rstrom.KodVety));
							break;
					}
				}

			}

		}

		/// <summary>
		/// Runs the check procedure for this node's r_strom code. object.Equals needs a boxed int
		/// of 1, so a 1 of another numeric type gives false.
		/// </summary>
		public bool PreTestSmazPrvek()
		{
			SqlParameter[] parametry = AspeTabulky.VratStoredParams("usp_PreTestSmazPrvek");
			parametry[0].Value = _kod_r_strom;
			return object.Equals(AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_PreTestSmazPrvek" , parametry), 1);
		}

		/// <summary>
		/// Smaže prvek 
		/// </summary>
		public void SmazPrvek()
		{
			// Deletes the whole node, not only subordinates, in a transaction owned by this
			// method.
			SmazPrvek(false , true);
		}

		/// <summary>
		/// Smaže prvek 
		/// </summary>
		/// <param name="JenPodrizene">pokud se jedná o podřízené prvky existujících prvků</param>
		public void SmazPrvek(bool JenPodrizene)
		{
			SmazPrvek( JenPodrizene, true);
		}


		/// <summary>
		/// Smaže prvek 
		/// </summary>
		/// <param name="JenPodrizene">pokud se jedná o podřízené prvky existujících prvků</param>
		/// <param name="NovaTransakce">jedná se o
		/// <p>1 - novou transakci; pokud true nutno dávat transakci pomocí Begin a End, jinak volajícímu -VYJMA catche</p>
		/// <p>0 - je v transakci - volající se postará o zrušení či potvrzení</p>
		/// </param>
		public void SmazPrvek(bool JenPodrizene, bool NovaTransakce)
		{
			// All deletion work happens in the stored procedure. Parameters are set by position in
			// the array from VratStoredParams, so indexes 0, 3 and 7 must match the procedure's
			// parameter order.
			string procName = "usp_VytvorDocasneTabulkyStruktur";
			SqlParameter[] sqlParams = AspeTabulky.VratStoredParams(procName);
			try
			{
				SQLVarcharListCreator vytvarlist = new SQLVarcharListCreator();
				sqlParams[0].Value = 2; // 1 - mozne smazat, 2 - primo nasledniky
				sqlParams[3].Value = this.KodRStrom;
				sqlParams[7].Value = JenPodrizene ? 1 : 0; 

				// With NovaTransakce the method raises the timeout and owns the transaction.
				// Otherwise the caller must commit or roll back.
				if (NovaTransakce)
				{
					modulAspeSpravce.TimeOutNastav();
					AspeTabulky.ZacniTransakci();
				}
				AspeTabulky.ProvedProceduru(procName , sqlParams);
				if (NovaTransakce)
				{
					AspeTabulky.PotvrdTransakci();
					modulAspeSpravce.TimeOutReset();
				}

			}
			catch	(Exception e)
			{
				// The timeout is reset on both success and failure only when this method raised
				// it. Every exception leaves as AspeException with the full text of the original.
				if (NovaTransakce)
				{
					AspeTabulky.ZrusTransakci();
					modulAspeSpravce.TimeOutReset();
				}
				throw new AspeException(ErrorID.NespravneData, e.ToString());
			}
		}

		/// <summary>
		/// 	Hledá prvek v jiné tabulce
		/// </summary>
		/// <param name="pole"></param>
		public System.Data.DataSet VratVlastnostiRef(string[] pole)
		{
			// Makes two lookups: the reference column of this element's main row, then the
			// requested fields of the row with that kod in the linked table. The cast requires the
			// reference value to be a non-null int.
			OverUzivatele();
			string podm = string.Format("kod = {0}" , _kod) ;
			int val = (int)modulAspeSpravce.AspeTabulky.VratHodnotu(_PoleRef, NazevTabulky , podm);
			podm = string.Format("kod = {0}" , val);
			return modulAspeSpravce.AspeTabulky.VratDataTabulky(NazevTabulkyRef ,pole , podm);
		}

		/// <summary>
		/// 	Vrací data etap, které jsou následníky u varianty
		/// </summary>
		/// <returns></returns>
		public DataSet VratDSEtapNasledniku()
		{
			// Lists children of this node with the fixed type code 12, joined to r_etapy_var
			// through k_vety and sorted by znacka. The extra popis column joins trimmed znacka and
			// nazev with " - ", for example "E1 - Start".
			string AdditionalCondition = string.Format("k_predch = {0} AND k_typ_uzlu = 12" , _kod_r_strom);
			return modulAspeSpravce.AspeTabulky.VratData(	"r_strom" , 
				new POLE_TABULKY[]
					{	new POLE_TABULKY("r_strom.kod" , "") ,
						new POLE_TABULKY("r_strom.k_predch" , "") ,
						new POLE_TABULKY("r_strom.k_typ_uzlu" , "") ,
						new POLE_TABULKY("r_strom.k_vety" , "") ,
						new POLE_TABULKY("r_strom.razitko" , "") ,
						new POLE_TABULKY("r_etapy_var.znacka" , "") ,
						new POLE_TABULKY("rtrim(r_etapy_var.znacka)+' - '+rtrim(r_etapy_var.nazev)" , "popis")
					} ,
				new VAZBA_TABULEK[] {
					new VAZBA_TABULEK("r_strom.k_vety", "r_etapy_var.kod")} , 
					AdditionalCondition ,
					"r_etapy_var.znacka" ,
					-1) ;
		}

		/// <summary>
		/// 	Vrací dataset k variantám jako následníkům varintčho úzlu ppr a dodatků
		/// </summary>
		/// <param name="typ_uzlu"></param>
		/// <returns></returns>
		[ModifyAttribute("XC", "14.10.2004", TypUpravy.Uprava, Popis="Uprava: zobecneni volani")]
		[ModifyAttribute("XB" , "8.11.2004" , TypUpravy.Uprava , Popis = "uprava u PR a dodatku")]
		[ModifyAttribute("XB" , "1.2.2005" , TypUpravy.Uprava , Popis = "vraceni polozek dodatku")]
		public DataSet VratDSNasledniku(TYP_UZLU typ_uzlu)
		{
			
			// Restricts results to direct children of this node having the requested type.
			string addCondition = string.Format("k_predch = {0} AND k_typ_uzlu = {1}" , _kod_r_strom, (int)typ_uzlu);
			DataSet ds;
			switch (typ_uzlu)
			{
				case TYP_UZLU.ETAPA:
					// With TELDAREL set, the stage query also returns k_teldarel_spp_v.
					if (modulAspeSpravce.TELDAREL)
					{
						ds = AspeTabulky.VratData(	"r_strom", 
							new POLE_TABULKY[] {
												   new POLE_TABULKY("r_strom.kod" , ""),
												   new POLE_TABULKY("r_strom.k_predch", "") ,
												   new POLE_TABULKY("r_strom.k_typ_uzlu" , "") , 
												   new POLE_TABULKY("r_strom.k_vety" , "") ,
												   new POLE_TABULKY("r_strom.razitko" , "") ,
												   new POLE_TABULKY("r_etapy_var.znacka" , "") ,
												   new POLE_TABULKY("r_etapy_var.nazev" , "") ,
												   new POLE_TABULKY("r_etapy_var.k_teldarel_spp_v" , "")
											   },
							new VAZBA_TABULEK[] {
												new VAZBA_TABULEK("r_strom.k_vety", "r_etapy_var.kod")} , 
												addCondition,
												"r_etapy_var.znacka"
												 , -1) ;
					}
					else
					{			
						ds = AspeTabulky.VratData(	"r_strom" , 
							new POLE_TABULKY[] { 
												   new POLE_TABULKY("r_strom.kod" , ""),
												   new POLE_TABULKY("r_strom.k_predch" , ""),
												   new POLE_TABULKY("r_strom.k_typ_uzlu" , ""),
												   new POLE_TABULKY("r_strom.k_vety" , ""),
												   new POLE_TABULKY("r_strom.razitko" , ""),
												   new POLE_TABULKY("r_etapy_var.znacka" , ""),
												   new POLE_TABULKY("r_etapy_var.nazev"  , "")
											   },
							new VAZBA_TABULEK[] {
												new VAZBA_TABULEK("r_strom.k_vety", "r_etapy_var.kod")} ,  
												addCondition,
												"r_etapy_var.znacka" 
												 , -1);
					}
					// pridani milniku k etape
					addCondition = string.Format("k_predch = {0} AND k_typ_uzlu = {1}" , _kod_r_strom, (int)TYP_UZLU.MILNIK);
					// Stage children may include milestones, which are read separately from
					// r_milniky.
					DataSet dsmilniky = AspeTabulky.VratData(	"r_strom" , 
						new POLE_TABULKY[] { 
											   new POLE_TABULKY("r_strom.kod" , ""),
											   new POLE_TABULKY("r_strom.k_predch" , ""),
											   new POLE_TABULKY("r_strom.k_typ_uzlu" , ""),
											   new POLE_TABULKY("r_strom.k_vety" , ""),
											   new POLE_TABULKY("r_strom.razitko" , ""),
											   new POLE_TABULKY("r_milniky.znacka" , ""),
											   new POLE_TABULKY("r_milniky.nazev"  , "")
										   },
						new VAZBA_TABULEK[] {
											new VAZBA_TABULEK("r_strom.k_vety", "r_milniky.kod")} ,  
											addCondition,
											"r_milniky.znacka" 
											 , -1);
					if (dsmilniky != null && dsmilniky.Tables.Count > 0)
					{
						// Merge(DataTable) fills the table with the same name in ds, or adds the
						// milestone table as a new one.
						ds.Merge(dsmilniky.Tables[0]);
					}
					return ds;

				case TYP_UZLU.STAVEBNI_DIL:
					ds =  AspeTabulky.VratData(	"r_strom" , 
						new POLE_TABULKY[] { 
											   new POLE_TABULKY("r_strom.kod" , ""),
											   new POLE_TABULKY("r_strom.k_predch" , ""),
											   new POLE_TABULKY("r_strom.k_typ_uzlu" , ""),
											   new POLE_TABULKY("r_strom.k_vety" , ""),
											   new POLE_TABULKY("r_strom.razitko" , ""),
											   new POLE_TABULKY("r_stav_dily.znacka" , ""),
											   new POLE_TABULKY("r_stav_dily.nazev"  , "")
										   },
						new VAZBA_TABULEK[] {
											new VAZBA_TABULEK("r_strom.k_vety", "r_stav_dily.kod")} ,  
											addCondition,
											"r_stav_dily.znacka" 
											 , -1);
					return ds;

				case TYP_UZLU.POLOZKA_ROZPOCTU:
					// Budget items come from a view, filtered by this node's r_strom code and
					// sorted by znacka.
					string str1 = "select * from  uv_R_pol_DS_Nasl  where k_predch = " + _kod_r_strom+" order by znacka";
					ds = AspeTabulky.ProvedPrikazVracejiciData(str1);
					// pridani milniku k PR
					addCondition = string.Format("k_predch = {0} AND k_typ_uzlu = {1}" , _kod_r_strom, (int)TYP_UZLU.MILNIK);
					// Milestones under a budget item are read and merged the same way as for
					// stages.
					DataSet dsmilniky2 = AspeTabulky.VratData(	"r_strom" , 
						new POLE_TABULKY[] { 
											   new POLE_TABULKY("r_strom.kod" , ""),
											   new POLE_TABULKY("r_strom.k_predch" , ""),
											   new POLE_TABULKY("r_strom.k_typ_uzlu" , ""),
											   new POLE_TABULKY("r_strom.k_vety" , ""),
											   new POLE_TABULKY("r_strom.razitko" , ""),
											   new POLE_TABULKY("r_milniky.znacka" , ""),
											   new POLE_TABULKY("r_milniky.nazev"  , "")
										   },
						new VAZBA_TABULEK[] {
											new VAZBA_TABULEK("r_strom.k_vety", "r_milniky.kod")} ,  
											addCondition,
											"r_milniky.znacka" 
											 , -1);
					if (dsmilniky2 != null && dsmilniky2.Tables.Count > 0)
					{
						ds.Merge(dsmilniky2.Tables[0]);
					}
					return ds;
				case TYP_UZLU.DODATEK:
					// Amendments are joined to uv_kVAR_dodatky_vypocet_Ceny, which adds price
					// columns and the uzavren field.
					ds = AspeTabulky.VratData(	"r_strom" , 
						new POLE_TABULKY[] { 
											   new POLE_TABULKY("r_strom.kod" , ""),
											   new POLE_TABULKY("r_strom.k_predch" , ""),
											   new POLE_TABULKY("r_strom.k_typ_uzlu" , ""),
											   new POLE_TABULKY("r_strom.k_vety" , ""),
											   new POLE_TABULKY("r_strom.razitko" , ""),
											   new POLE_TABULKY("uv_kVAR_dodatky_vypocet_Ceny.znacka" , ""),
											   new POLE_TABULKY("uv_kVAR_dodatky_vypocet_Ceny.nazev"  , ""),
                                                                                           new POLE_TABULKY("uv_kVAR_dodatky_vypocet_Ceny.cena_fakt_mena"  , ""),
											   new POLE_TABULKY("uv_kVAR_dodatky_vypocet_Ceny.cena_prov_mena"  , ""),
											   new POLE_TABULKY("uv_kVAR_dodatky_vypocet_Ceny.uzavren"  , "")
										   },
						new VAZBA_TABULEK[] {
												new VAZBA_TABULEK("r_strom.k_vety", "uv_kVAR_dodatky_vypocet_Ceny.kod")} ,  
												addCondition,
												"uv_kVAR_dodatky_vypocet_Ceny.znacka"
												 , 
												 -1);
					return ds;

				case TYP_UZLU.POLOZKA_V_DODATKU:
					// Filters on k_polozka = _kod, the main-row code, and not on the r_strom code
					// used by the other cases.
					ds =  AspeTabulky.VratDataTabulky("r_polozky_dod", 
						new string[] { "kod",
						             "k_dodatek",
						             "k_polozka",
						             "mnozstvi",
						             "mnozstvi_prov"							
						},
						"k_polozka = " + this._kod.ToString());
					return ds;
				
				default :
					// Any other type returns a DataSet with one empty, unnamed table.
					ds = new DataSet();
					ds.Tables.Add(new DataTable()); // bez tohodle se na klientovi na toto nelze odkazat
					return ds;

			}

		}

		/// <summary>
		/// 	Vrací dataset následníků uzlu, podle použitého typu nasledníka první úrovně
		/// </summary>
		/// <returns>Dataset</returns>
		[ModifyAttribute("XC", "14.10.2004", TypUpravy.Pridani)]
		[ModifyAttribute("XB" , "8.11.2004" , TypUpravy.Uprava)]
		public DataSet VratDSNasledniku()
		{
			// Picks the query by the type of the first existing successor. DODATEK and MILNIK
			// become 0, which goes through the overload's switch; unless 0 matches one of its
			// cases, the result is the empty default table.
			TYP_UZLU typu = VratPouzityTypPrvnihoNaslednika(_kod_r_strom);
			if (typu == TYP_UZLU.DODATEK || typu == TYP_UZLU.MILNIK)
			{
				typu = 0;
			}
			return VratDSNasledniku(typu);
		}

		/// <summary>
		/// 	Vrací polozkyds pro  strom dodatku
		/// </summary>
		/// <returns>tabulky Polozky a Dodatky</returns>
		public DataSet VratPolozkyDSProStromDodatku(int krstrom, int? kDodatku)
		{
			DataSet ds;
			string procName = "usp_VratDataProStromDodatku";
			// Procedure parameters are set by position: the tree code first, then the amendment
			// code, which may be null.
			SqlParameter[] sqlParams = AspeTabulky.VratStoredParams(procName);
			try
			{
				sqlParams[0].Value = krstrom;
				sqlParams[1].Value = kDodatku;
				ds = AspeTabulky.ProvedProceduruVracejiciData(procName , sqlParams);
				// Tables are renamed only when at least two come back. Otherwise they keep the
				// names from the procedure call.
				if (ds != null && ds.Tables.Count > 1)
				{
					ds.Tables[0].TableName = "Polozky";
					ds.Tables[1].TableName = "Dodatky";
				}
			}
			catch(System.IndexOutOfRangeException)
			{
				// An IndexOutOfRangeException, such as a parameter array shorter than two, becomes
				// AspeException NespravneData. Other exceptions pass through unchanged.
				throw new AspeException(ErrorID.NespravneData , AspeServer.SdileneObjekty.ChyboveHlaseni(ErrorID.NespravneData));
			}
			return ds;

		}

		/// <summary>
		/// 	Vrací danou vlastnost v tabulce.
		/// </summary>
		/// <param name="kod"></param>
		/// <param name="nazev_tabulky2"></param>
		/// <param name="pole"></param>
		/// <returns></returns>
		public object VratHodnotuZJineTabulky(int kod , string nazev_tabulky2 , string pole)
		{
			// Reads one field from any table by kod, with no user check.
			string podm = string.Format("kod = {0}" , kod) ;
			return modulAspeSpravce.AspeTabulky.VratHodnotu(pole, nazev_tabulky2 , podm);
		}

		/// <summary>
		/// 	Vrací danou vlastnost v tabulce, ke které je uzel navázán.
		/// </summary>
		/// <param name="poleTab"></param>
		/// <returns>Vratí hodnotu atributu z hlavní tabulky</returns>
		public object VratVlastnost(string poleTab)
		{
			// Reads one field of this element's main row.
			string podm = string.Format("kod = {0}" , _kod) ;
			return modulAspeSpravce.AspeTabulky.VratHodnotu(poleTab, NazevTabulky , podm);
		}

		
		/// <summary>
		/// 	Počet následníků v rozšířeném stromu
		/// </summary>
		public int PocetNasledniku(TYP_UZLU typ_uzlu)
		{
			// Needs both tree codes set, since VratUzelRStrom returns null otherwise.
			OverUzivatele();
			return VratUzelRStrom().PocetNasledniku(typ_uzlu);
		}

		/// <summary>
		/// 	Kód větev následníků
		/// </summary>
		public int[] VratKodyNaslednikuRStromu()
		{
			// Returns r_strom codes of all successors, regardless of type.
			return VratUzelRStrom().KodyNasledniku;
		}

		/// <summary>
		/// 	Kódy následníka podle typu uzlu - kódy rstromu !!!!
		/// </summary>
		/// <param name="typ_uzlu"></param>
		/// <returns></returns>
		public int[] VratKodyNaslednikuRStromu(TYP_UZLU typ_uzlu)
		{
			// Builds one RStromUzel per successor and reads its k_typ_uzlu, which costs one lookup
			// each. Matching r_strom codes are returned, or null rather than an empty array when
			// none match.
			int[] RetVal = null;
			RStromUzel rstrom;
			object tmp;
			int i = 0;
			ArrayList kody = new ArrayList();

			OverUzivatele();
			
			rstrom = VratUzelRStrom();
			foreach(int kod in rstrom.KodyNasledniku)
			{
				RStromUzel ptemp = new RStromUzel(kod , rstrom.Kod);
				tmp = ptemp.VratVlastnostUzlu("k_typ_uzlu");
				if (tmp != null && (TYP_UZLU)tmp == typ_uzlu)
				{
					kody.Add(kod);
				}
			}
			if (kody.Count > 0)
			{
				RetVal = new int[kody.Count];
				i = 0;
				foreach (object item in kody)
				{
					RetVal[i++] = (int)item;
				}
			}

			return RetVal;
		}

		/// <summary>
		/// 	Kódy následníka podle typu uzlu - predchudce je uzel, na kterém se metoda vola
		/// </summary>
		/// <param name="typ_uzlu"></param>
		/// <returns></returns>
		public int[] VratKodyNasledniku(TYP_UZLU typ_uzlu)
		{
			// Same walk as VratKodyNaslednikuRStromu(TYP_UZLU), but returns each match's k_vety,
			// the main-row code. This needs one more lookup per match, and each value must be an
			// int. Returns null when none match.
			int[] RetVal = null;
			RStromUzel rstrom , predch;
			object tmp;
			int i = 0;
			ArrayList kody = new ArrayList();

			OverUzivatele();

			predch = VratUzelRStrom();// pouze se predchudce nacte
			foreach(int kod in predch.KodyNasledniku)
			{
				rstrom = new RStromUzel(kod , predch.Kod);
				tmp = rstrom.VratVlastnostUzlu("k_typ_uzlu");
				if (tmp != null && (TYP_UZLU)tmp == typ_uzlu)
				{
					kody.Add(rstrom.VratVlastnostUzlu("k_vety"));
				}
			}
			if (kody.Count > 0)
			{
				RetVal = new int[kody.Count];
				i = 0;
				foreach (object item in kody)
				{
					RetVal[i++] = (int)item;
				}
			}

			return RetVal;
		}

		/// <summary>
		/// Finds the r_strom code of this node's child with the given type that points to the given
		/// main row. A missing row raises AspeException NespravneData.
		/// </summary>
		protected int VratKodVetyNaslednikaRStrom(int kod_odkazovane_vety, TYP_UZLU typ_uzlu)
		{
			OverUzivatele();
			string podm = string.Format("k_vety = {0} AND k_typ_uzlu = {1} AND k_predch = {2}",
				kod_odkazovane_vety, (int)typ_uzlu, KodRStrom);

			object o = modulAspeSpravce.AspeTabulky.VratHodnotu("kod" , "r_strom" , podm);
			if (o != null)
			{
				return (int)o;
			}
			else
				throw new AspeException(ErrorID.NespravneData , AspeServer.SdileneObjekty.ChyboveHlaseni(ErrorID.NespravneData));
		}

		
		/// <summary>
		/// The reverse lookup: for a given r_strom code, predecessor and type it returns k_vety. It
		/// throws the same exception when no row matches.
		/// </summary>
		protected int VratKodVetyNaslednikaRStrom(int kod_r_strom, int kod_predch_r_strom , TYP_UZLU typ_uzlu)
		{
			OverUzivatele();
			string podm = string.Format("kod = {0} AND k_predch = {1} AND k_typ_uzlu = {2}",
				kod_r_strom, kod_predch_r_strom, (int)typ_uzlu);

			object o = modulAspeSpravce.AspeTabulky.VratHodnotu("k_vety" , "r_strom" , podm);
			if (o != null)
			{
				return (int)o;
			}
			else
				throw new AspeException(ErrorID.NespravneData , AspeServer.SdileneObjekty.ChyboveHlaseni(ErrorID.NespravneData));
		}

		/// <summary>
		/// Delegates to RStromUzel. The code passed in is used as given, not this node's code.
		/// </summary>
		public TYP_UZLU[] VratMozneTypyNasledniku(int kodRStromu)
		{
			return RStromUzel.VratMozneTypyNasledniku(kodRStromu);
		}

		/// <summary>
		/// Static lookup of the type of the first successor of the given node. VratDSNasledniku()
		/// relies on it.
		/// </summary>
		public TYP_UZLU VratPouzityTypPrvnihoNaslednika(int kodRStromu)
		{
			return RStromUzel.VratPouzityTypPrvnihoNaslednika(kodRStromu);
		}

		/// <summary>
		/// Each read calls VratUzelRStrom again, so it creates a new RStromUzel and repeats the
		/// user check. It returns null while the tree codes are unset.
		/// </summary>
		public RStromUzel UzelRStrom
		{
			get{return VratUzelRStrom();}
		}
	}
}
