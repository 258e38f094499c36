/*
 * Kalkulace is a lazily created single instance that holds calculation settings for the current
 * job variant: the currency rate and symbol, the closing date and the quantity decimal format, all
 * read once when Instance is first used. Reset drops the instance, so the next Instance access
 * reads the variant again. Data passes through to the current budget item's DataSet.
 * PrepocitejData sends that DataSet to the server calculation, copies the results back into the
 * same rows and then raises DataChanged. Budgeted PKV quantities are cached by code, and
 * UlozRozpocitaneMnozstvi writes back only the entries flagged as changed.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.modulCiselniky;

namespace AspeClient.Rozpocet
{
	public sealed class Kalkulace
	{
		private static Kalkulace _instance;
        /// <summary>
        /// Keys are int PKV codes and values are RozpocitaneMnozstvi; NastavRozpocitaneMnozstviPKV
        /// fills it, VymazZHashTableRozpis removes one entry and VymazHashTableRozpisu replaces the
        /// whole table.
        /// </summary>
        private Hashtable _mnoztviPKV;
        /// <summary>
        /// Read once in the constructor; when not null, NewPKV casts it to int and uses it as the
        /// default PKV type of each new row.
        /// </summary>
        private object k_typ_pkv_neurceno;
        /// <summary>
        /// Passed to every PolozkaKV this class creates.
        /// </summary>
        private bool _praceSDatumy;
        
		#region Atributy modulu

		/// <summary>
		/// Datum, kdy byla zakazka uzavrena
		/// </summary>
		private DateTime _datumUzaverky;

		/// <summary>
		/// Kurz zahranicni meny
		/// </summary>
		private decimal _kurz = 1.0M;

		/// <summary>
		/// Znacka zahranicni meny
		/// </summary>
		private string _mena = String.Empty;

		// Vybrana polozka rozpoctu
		private IKalkulovanaPolozka _vybranaPolozka;

		public bool praceSDatumy
		{
			get { return _praceSDatumy; }
			set { _praceSDatumy = value; }
		}

		#endregion

		#region Konstruktor

		private Kalkulace()
		{
            _mnoztviPKV = new Hashtable();
            
            this.k_typ_pkv_neurceno = AktualniV.Varianta.IVar.KalkVzorec.Vrat_k_typ_pkv_neurceno();

			DataTable main = AktualniV.Varianta.IVar.VratUdajeZeZakazky();
			// When the variant returns no job data, the defaults stay: rate 1.0, an empty currency
			// symbol, DateTime.MinValue as the closing date and the "0000" decimal format.
			if(main != null)
			{
				// Kurz cizi meny
				if(main.Rows[0]["kurz"] != System.DBNull.Value)
					_kurz = (decimal)main.Rows[0]["kurz"];
				else _kurz = 1.0M;

				// Znacka cizi meny
				if(main.Rows[0]["menaznacka"] != System.DBNull.Value)
					_mena = (string)main.Rows[0]["menaznacka"];
				else _mena = String.Empty;

				// Selects the closing date, start date and quantity decimal count for the variant
				// whose code is the current variant's record code.
				String ssql = "" + // hodnoty z tabulky zakázek
					" select v.dat_uzaverky,v.zahajeni,z.pocet_des_mnoz_pr" +
					" from r_zakazky_var v " + 
					" inner join r_zakazky z on z.kod = v.k_zakazka " + 
					" where v.kod = " + ((IRstrom)AktualniV.Varianta.IVar).KodVety;
				DataSet ds = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(ssql);
				if(ds.Tables[0].Rows.Count > 0)
				{
					DataRow row = ds.Tables[0].Rows[0];
					if(row["dat_uzaverky"] != DBNull.Value)
					{
						this._datumUzaverky = (DateTime)row["dat_uzaverky"];
					}
					else
					{
						// A job with no closing date uses the day before its start date.
						this._datumUzaverky = ((DateTime)row["zahajeni"]).AddDays(-1);
					}

                    // Convert.ToByte throws on DBNull or on a value outside 0–255.
                    byte pocet_des_mnoz_pr = Convert.ToByte(row["pocet_des_mnoz_pr"]);

                    // Builds one "0" per decimal place; for example 3 gives "000", which
                    // CustomFormatMnoztviPR turns into "#########,0.000", and 0 gives "", which
                    // selects "#########,0".
                    this.CustomFormatMnoztviPR_des = "";
                    for (int i = 1; i <= pocet_des_mnoz_pr; i++)
                    {
                        this.CustomFormatMnoztviPR_des += "0";
                    }

				}
                
            }
		}

		#endregion
		
		#region Reset

		/// <summary>
		/// The next Instance access runs the constructor again against the variant that is current
		/// at that time.
		/// </summary>
		public static void Reset() 
		{
			_instance = null;
		}
		#endregion
		
		#region Instance

		/// <summary>
		/// Creates the instance on first access without locking and returns the same object until
		/// Reset.
		/// </summary>
		public static Kalkulace Instance 
		{
			get 
			{
				if(_instance == null) 
				{
					_instance = new Kalkulace();
				}
				return _instance;
			}
		}
        #endregion
		
		#region Spocitana data
		/// <summary>
        /// Returns the DataSet of the current budget item
		/// </summary>
		public DataSet Data
		{
			get 
			{
                // Returns null when no budget item is current. The setter below has no such check
                // and needs a current item.
                if (ucUdaje.PR.Aktualni.PolRozp != null)
                {
                    return ucUdaje.PR.Aktualni.PolRozp.VetaDS;
                }
                else
                {
                    return null;
                }
			}
            set
            {
                ucUdaje.PR.Aktualni.PolRozp.VetaDS = value;
            }
		}

		/// <summary>
		/// Synchronizuje DataSet 
		/// </summary>
		/// <param name="ds">Source data set</param>
		private void SynchronizujData(DataSet ds)
		{
			this.SetDataIndex();
			for (int i = 0; i < ds.Tables.Count; i++)
			{
				DataTable tab = ds.Tables[i];
				// Only these two tables are synchronised. Rows are matched by their "kod" value
				// through Rows.Find, which needs a primary key on the target table. Source rows
				// with no match are ignored and are not added.
				if (tab.TableName == "r_polozky" || tab.TableName == "r_polozky_kalk")
				{
				    if (Data.Tables[tab.TableName] != null)
					{
					    for (int j = 0; j < tab.Rows.Count; j++)
					    {
					        DataRow row1 = tab.Rows[j];
                            // Reading the values of a deleted row throws, so deleted rows are
                            // skipped.
                            if (row1.RowState == DataRowState.Deleted)
                                continue;
					        DataRow row2 = Data.Tables[tab.TableName].Rows.Find(row1["kod"]);
						    if (row2 != null)
						    {
							    for (int k = 0; k < tab.Columns.Count; k++)
							    {
								    // Each source column is copied by name, so the target table
								    // must have a column with that name.
								    String nazev = tab.Columns[k].ColumnName;
                                    if (row2[nazev] != null && row2[nazev] != row1[nazev])
                                        row2[nazev] = row1[nazev];
							    }
						    }
					    }
					}
				}
			}
		}

		public event EventHandler DataChanged;

		/// <summary>
		/// The calculation takes the DataSet by ref and may return another object. Its values are
		/// copied into the rows that Data already holds, so the DataSet object behind Data stays
		/// the same when it is not replaced.
		/// </summary>
		public void PrepocitejData()
		{
            DataSet ds = this.Data;

            ucUdaje.PR.Aktualni.PolRozp.IPR.ProvedKalkulaciZUdajuPR(ref ds);
            
            SynchronizujData(ds);

			FireDataChanged();
		}

		/// <summary>
		/// Public so that callers can notify listeners without recalculating. Nothing happens when
		/// there are no subscribers.
		/// </summary>
		public void FireDataChanged()
		{
			if(DataChanged != null)
				DataChanged(this, EventArgs.Empty);
		}
		#endregion

		#region Polozky

		private IPolozkaRozpoctu _polozka;
		
		public IPolozkaRozpoctu IPolozka 
		{
			set { _polozka = value; }
			get { return _polozka; }
		}
        		
		private Polozka _aktPolozka;
		public Polozka AktualniPolozka 
		{
			set	{ _aktPolozka = value; }
			get { return _aktPolozka;  }
		}
		#endregion

        #region Custom Formaty

        public string CustomFormatMnoztviPR
        {
            get
            {
                if (this.CustomFormatMnoztviPR_des == "")
                {
                    return "#########,0";
                }
                else
                {
                   return "#########,0." + this.CustomFormatMnoztviPR_des;
                }
           
            }
        }

        /// <summary>
        /// The initializer runs before the constructor body, so "0000" remains only when the
        /// constructor's query returns no row.
        /// </summary>
        private string CustomFormatMnoztviPR_des = "0000";

        public string CustomFormatMnoztviPKV
        {
            get
            {
                return "#########,0.000000";
            }
        }

        public string CustomFormatCena
        {
            get
            {
                return "#############,0.00";
            }
        }
        
        #endregion

		#region Processing Methods

		/// <summary>
		/// Builds a new PolozkaKV on every call. Nothing is cached.
		/// </summary>
		public PolozkaKV VratPKVPodleKodu(int kod)
		{
			PolozkaKV retVal = new PolozkaKV(kod, praceSDatumy);
			return retVal;
		}

		public IKalkulovanaPolozka VratPrvek(NodeTag prvek)
		{
			IKalkulovanaPolozka retVal = null;
			// Node type polozka returns the current AktualniPolozka, kalk_sestava returns a new
			// PolozkaKV for the node's code, and any other type returns null.
			switch((AspeSdilene.Enums.TYP_UZLU)prvek.typ)
			{
				case AspeSdilene.Enums.TYP_UZLU.k_typ__polozka:
					retVal = this.AktualniPolozka;
					break;
				case AspeSdilene.Enums.TYP_UZLU.k_typ__kalk_sestava:
					retVal = new PolozkaKV(prvek.kod, praceSDatumy);
					break;
			}
			return retVal;
		}

		public DateTime DatumUzaverky 
		{
			get { return this._datumUzaverky; }
		}

        public decimal Kurz
        {
            get { return this._kurz; }
        }

        public string Mena
        {
            get { return this._mena; }
        }   

		// Zmena vybrane polozky
		public event EventHandler VybranaPolozkaChanged;
		/// <summary>
		/// Vybrana polozka rozpoctu
		/// </summary>
		public IKalkulovanaPolozka VybranaPolozka 
		{
			get { return this._vybranaPolozka; }
			set
			{
				// pokud je prisunuty IDisposable na stare objekty, je potreba ho kvuli grafu Model - View uvolnit
				IDisposable disposable = this._vybranaPolozka as IDisposable;
				// The old selection is disposed only when it is IDisposable and a different object
				// from the new value. Re-assigning the same object keeps it alive. The event fires
				// on every assignment, including a repeated one.
				if(disposable != null && !object.ReferenceEquals(this._vybranaPolozka, value))
					disposable.Dispose();
				_vybranaPolozka = value;
				if(VybranaPolozkaChanged != null)
					VybranaPolozkaChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Trailing spaces are trimmed: "AB  " and "Name " give "AB - Name". DBNull parts become
		/// empty, so two nulls give " - ".
		/// </summary>
		public string VratNazev(object znacka, object nazev)
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append(znacka == DBNull.Value ? String.Empty : ((string)znacka).TrimEnd());
			builder.Append(" - ");
			builder.Append(nazev == DBNull.Value ? String.Empty : ((string)nazev).TrimEnd());

            return builder.ToString();
        }

        public RozpocitaneMnozstvi VratRozpocitaneMnozstviPKV(int kodPKV)
        {
            // Returns null for a code that was never stored or was removed.
            if (_mnoztviPKV.ContainsKey(kodPKV))
                return (RozpocitaneMnozstvi)_mnoztviPKV[kodPKV];
            else
                return null;
        }

        public void NastavRozpocitaneMnozstviPKV(int kodPKV, ref RozpocitaneMnozstvi mnozstvi)
        {
            // Stores the reference and overwrites any earlier entry for the code. The ref
            // parameter is not reassigned.
            _mnoztviPKV[kodPKV] = mnozstvi;
        }
		
        public void UlozRozpocitaneMnozstvi()
        {
            RozpocitaneMnozstvi rm;
            foreach (int kodPKV in _mnoztviPKV.Keys)
            {
                rm = this.VratRozpocitaneMnozstviPKV(kodPKV);
                // Only changed entries are written. NastavNezmeno then clears the flag, so a
                // second call writes nothing until the entry changes again.
                if(rm != null && rm.Zmeneno)
                {
                    modulRozpocetControl.AktualniModulRozpocet.ZapisRozpocitaneMnozstviPKV(kodPKV, rm.ToArray());
                    rm.NastavNezmeno();
                }
            }
        }


		/// <summary>
		/// Vrati pole objektu s informacemi o dostupnych dotaznych zkupinach GR.I40800.
		/// </summary>
		/// <returns>Pole objektu s informacemi o dostupnych dotazich.</returns>
		public DZInfo[] SeznamDZ()
		{
            DataTable dt = AktualniV.Varianta.IVar.VratSeznamDostupnychDZ();

			// The array is one longer than the row count: slot 0 holds the "no link" entry with
			// DBNull values and the rows follow in order. An empty table yields a one-element
			// array.
			DZInfo[] retVal = new DZInfo[dt.Rows.Count + 1];
			
			int i = 1;
			retVal[0] = new DZInfo(DBNull.Value, DBNull.Value, StringResource.GetString("strBezVazbyNaDZ"));
			foreach(DataRow row in dt.Rows)
				retVal[i++] = new DZInfo(row["hodnota"], ((string)row["znacka"]).TrimEnd(), ((string)row["popis"]).TrimEnd());
			
			return retVal;
        }

        public PolozkaKV NewPKV(PolozkaKV parent)
        {
            #region new interface
            // NewPKV needs a current budget item with an r_polozky_kalk table and IPolozka set.
            // The row is added with default values and then gets its new code.
            int newkod = AspeClient.Rozpocet.PolozkaKV.NewKod;
            DataRow row = Data.Tables["r_polozky_kalk"].Rows.Add(Instance.IPolozka.VratDefaultNoveUdajePolozkyRozpadu());
            row["kod"] = newkod;

            if (k_typ_pkv_neurceno != null)
            {
                row["k_typ_pkv"] = (int)k_typ_pkv_neurceno; // dam implicitne "nezadano"
                object ikona = GlobalMethods.VratHodnotuPodleKodu((int)k_typ_pkv_neurceno, "c_kv_typy", "k_ikona");
                // Stores icon 0 when the lookup returns null.
                row["k_typ_pkv-c_kv_typy-k_ikona"] = ikona == null ? 0 : (int)ikona;
            }
            row["jhm1"] = 0;
            row["jhm2"] = 0;
            row["procento"] = 0;            
            if (parent != null)
            {
                row["k_predch"] = parent.Kod;
                // A child is one level below its parent, so a parent at level 2 gives 3. Items
                // without a parent start at level 1.
                row["Tree-Level"] = parent.TreeLevel + 1;
            }
            else
                row["Tree-Level"] = 1;
                        
            // Recalculates before the new PolozkaKV is built, so the row already holds the
            // server-computed values.
            this.PrepocitejData();

            return new AspeClient.Rozpocet.PolozkaKV(newkod, praceSDatumy);
            
            #endregion
        }

        #endregion
		
		#region Funkce kontejneru aktivni polozky plus index pro rychly vyhledavani
		public void SetDataIndex() 
		{
            
		}

        public void VymazZHashTableRozpis(int kodPKV)
        {
            // Removing a code that is not present does nothing.
            if(_mnoztviPKV.ContainsKey(kodPKV))
                _mnoztviPKV.Remove(kodPKV);
        }

        public void VymazHashTableRozpisu()
        {
            // Replaces the table instead of clearing it, so any reference to the old table keeps
            // its entries.
            _mnoztviPKV = new Hashtable();
        }
        #endregion
    }
}
