/*
 * Holds the data behind a tree-style breakdown control. InitData loads the c_kv_pkv items and the
 * formulas and coefficients for a variant. It then either gets a VypocetniDataset_KV from the
 * current element or builds one, and each POL row of that dataset carries a CENA. The lookup and
 * Nastav* methods write prices into POL. OsetritZmenuCeny stores an edited price in r_kv_hodnoty,
 * runs the recalculation through the owning ucPRUdaje and pushes fresh prices back to the tree
 * control. ucPRUdaje_hlavni must be set and InitData called before the other members, because they
 * read the datasets InitData fills.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.modulAspe.UzitecneTridy.KVSR;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.modulAspe.UzitecneTridy;
using AspeShared.Vypocet_KVSR.KV;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpis
{
	public class DataStromRozpisu : IKV_Control_Data, IKVSR_Control_Data
	{
		#region Private members

		/// <summary>
		/// Key into the k_kv column of c_kv_pkv that selects which item set InitData loads.
		/// </summary>
		public int _iKod_do_C_KV_SEZNAM = 0;
		/// <summary>
		/// Formulas (r_kv_vzorce) and coefficients (r_kv_koef) for the variant; each InitData call
		/// replaces this dataset.
		/// </summary>
		private DataSet _datasetVzorceAKoef;
		/// <summary>
		/// Snapshot taken with Copy right after loading, so later edits to _datasetVzorceAKoef do
		/// not reach it.
		/// </summary>
		private DataSet _OLD_datasetVzorceAKoef;
		/// <summary>
		/// c_kv_pkv rows for the current key, ordered by setrid; this order sets the order of the
		/// POL rows and of the tree rows.
		/// </summary>
		private DataSet _dsKV;
		/// <summary>
		/// Owning control; node selection, recalculation and refresh all go through it, so InitData
		/// fails if it is unset.
		/// </summary>
		public ucPRUdaje ucPRUdaje_hlavni;

		/// <summary>
		/// Type code that JePovolenaEditace compares with k_typ_pkv.
		/// </summary>
		public int m_TypPotreby;
		/// <summary>
		/// Table written by AktualizaceRadku; Rows.Find needs a primary key that takes a k_typ_pkv
		/// value.
		/// </summary>
		public DataTable r_kv_hodnoty;
		/// <summary>
		/// Calculation dataset; VratAktualniCeny reads its POL prices and VratDataStromu reads its
		/// r_kv_koef rows.
		/// </summary>
		public VypocetniDataset_KV _vypocetDataSetKV;

		#endregion

		public DataStromRozpisu()
		{
		}

		/// <summary>
		/// Only stores the type; nothing is reloaded.
		/// </summary>
		public void PevneNastaveniPotreby(int iTypPotreby)
		{
			m_TypPotreby = iTypPotreby;
		}

		public void PriradData(DataTable _r_kv_hodnoty)
		{
			r_kv_hodnoty = _r_kv_hodnoty;
		}

		/// <summary>
		/// Steps in order: store the parameters, reload c_kv_pkv, resolve the parent node, load
		/// formulas and coefficients, then get or assemble the calculation dataset.
		/// </summary>
		public void InitData(int iKod_do_C_KV_SEZNAM, int iKodVarianty, int iKodObjektu, bool boolJeToZakladani, int iTypPotreby, DataTable _r_kv_hodnoty)
		{
			m_TypPotreby = iTypPotreby;
			r_kv_hodnoty = _r_kv_hodnoty;
			_iKod_do_C_KV_SEZNAM = iKod_do_C_KV_SEZNAM;

			string[] arrSloupce = { "kod", "k_predch", "k_typ_pkv", "setrid", "typ_vypoctu", "poradi_vypoctu" };
			// The ORDER BY rides inside the filter string; for key 12 this gives "k_kv=12 ORDER by
			// setrid".
			string strPodminka = string.Format( "k_kv={0} ORDER by setrid", iKod_do_C_KV_SEZNAM );

			// The three datasets are disposed together, and only when an earlier load filled
			// _dsKV.
			if ( _dsKV != null )
			{
				_dsKV.Dispose();
				_datasetVzorceAKoef.Dispose();
				_OLD_datasetVzorceAKoef.Dispose();
			}
			_dsKV = GlobalObj.modulAspeI.VratVlastnostiZTabulky( "c_kv_pkv", arrSloupce, strPodminka );

			object objKodRStrom = null;
			object objK_PREDCH = null;

			// A new item uses the node above the preselected one, otherwise the selected node;
			// only the first returned row supplies kod and k_predch.
			var dsGet = Aktualni.PolRozp.IPR.VratRstromSpecParent( TYP_UZLU.PR, ( ucPRUdaje_hlavni.isNew() ) ? ucPRUdaje_hlavni.uzelPredchVybrane.KodRStrom : ucPRUdaje_hlavni.uzelVybrane.KodRStrom );
			objKodRStrom = dsGet.Tables[0].Rows[0]["kod"];
			objK_PREDCH = dsGet.Tables[0].Rows[0]["k_predch"];

			//načte nový potřebný zdroj pro řádek.
			_datasetVzorceAKoef = GlobalObj.modulAspeI.VratVzorceAKoefProVariantu3( iKod_do_C_KV_SEZNAM, iKodVarianty, iKodObjektu, null, null, dsGet.Tables[0].Rows[0]["kod"], null, boolJeToZakladani );

			_OLD_datasetVzorceAKoef = _datasetVzorceAKoef.Copy( );

			if ( _vypocetDataSetKV != null )
				_vypocetDataSetKV.Dispose( );

			// An existing element builds its dataset itself; this relies on Aktualni_IPrvek also
			// implementing IDatasety_KVSR.
			if ( !ucPRUdaje_hlavni.isNew() )
			{//kontola objektu
				( ucPRUdaje_hlavni.Aktualni_IPrvek as IDatasety_KVSR ).KV_VytvorVypocetniDataset( out _vypocetDataSetKV, _iKod_do_C_KV_SEZNAM, iKodVarianty );
			}
			else
			{
				//sestavit ze vzorců a koef
				//doplnit položky z C_KV_PKV do POL
				_vypocetDataSetKV = new VypocetniDataset_KV( );

				#region 1. pokud je úroveň KV tak načíst do POL pole z struktury definovatelného vybraného KV
				DataRow forPOL = null;

				// One POL row per c_kv_pkv row, with CENA set to zero; k_vzorec is filled only
				// when a formula row with k_pkv equal to the item kod exists, and the first match
				// is taken.
				foreach ( DataRow dRow in _dsKV.Tables[0].Rows )
				{
					forPOL = _vypocetDataSetKV.POL.NewPOLRow( );
					forPOL["kod"] = ( int ) dRow["kod"];
					forPOL["k_predch"] = dRow["k_predch"];
					forPOL["typ_vypoctu"] = Convert.ToInt32( dRow["typ_vypoctu"] );

					DataRow[] dr = _datasetVzorceAKoef.Tables["r_kv_vzorce"].Select( string.Format( "k_pkv = {0}", dRow["kod"] ) );

					if ( ( dr != null ) && ( dr.Length > 0 ) )
					{
						forPOL["k_vzorec"] = ( int ) dr[0]["kod"];
					}

					forPOL["poradi_vypoctu"] = Convert.ToInt32( dRow["poradi_vypoctu"] );
					forPOL["CENA"] = decimal.Zero;

					//načíst ještě informace o typu pkv
					string[] arrSloupceTypy = { "znacka", "typ_pkv" };
					// One c_kv_typy lookup per item; Rows[0] expects the type row to exist.
					DataRow rowTyp_PKV = GlobalObj.modulAspeI.VratVlastnostiZTabulky( "c_kv_typy", ( int ) dRow["k_typ_pkv"], arrSloupceTypy ).Tables[0].Rows[0];
					forPOL["znacka"] = ( string ) rowTyp_PKV["znacka"];
					forPOL["typ_pkv"] = Convert.ToInt32( rowTyp_PKV["typ_pkv"] );
					forPOL["k_typ_pkv"] = ( int ) dRow["k_typ_pkv"];

					_vypocetDataSetKV.Tables["POL"].Rows.Add( forPOL );
				}
				#endregion
				#region 2. načít r_kv_vzorce do nového objektu
				DataRow forVzorec2 = null;

				// Copies each formula by kod and text, with no filtering.
				foreach ( DataRow row in _datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows )
				{
					forVzorec2 = _vypocetDataSetKV.r_kv_vzorce.Newr_kv_vzorceRow( );
					forVzorec2["kod"] = ( int ) row["kod"];
					forVzorec2["vzorec"] = ( string ) row["vzorec"];
					_vypocetDataSetKV.Tables["r_kv_vzorce"].Rows.Add( forVzorec2 );
				}
				#endregion
				#region 3. sestavit větev KV_-_Etapa_-_SO_-_Sb_-_Oi

				IPrvek uzelAkt;
				// For a new item, a parent kod that differs from the variant's own node kod means
				// the stage is looked up by kod and k_predch; otherwise the walk starts at the
				// variant itself.
				if ( ucPRUdaje_hlavni.isNew() )
				{
					//znám typy
					if ( ( int ) objKodRStrom != ( ( IRstrom ) AktualniV.Varianta.IVar ).KodRStrom )
						//nová potřeba v etapě
						uzelAkt = AktualniV.Varianta.IVar.VratEtapu( ( int ) objKodRStrom, ( int ) objK_PREDCH );
					else
						//nová potřeba je až ve variantě
						uzelAkt = AktualniV.Varianta.IVar;
				}
				else
				{
					uzelAkt = ucPRUdaje_hlavni.Aktualni_IPrvek;
				}

				DataRow forPR_RP = null;
				// Walks up through Parent until the variant level (V), scanning every coefficient
				// at each level; starting at the variant means the loop body never runs and no
				// coefficients are copied.
				while ( uzelAkt.TypPrvku != TYP_UZLU.V )
				{
					foreach ( DataRow row in _datasetVzorceAKoef.Tables["r_kv_koef"].Rows )
					{
						// At PR level the node is treated as IEtapa, and only coefficients of that
						// stage are copied; a coefficient whose formula and trimmed mark already
						// exist is skipped, so the first copy found wins.
						if ( uzelAkt.TypPrvku == TYP_UZLU.PR )
						{
							if ( row["k_etapa"] != System.DBNull.Value && ( ( IEtapa ) uzelAkt ).KodVety == ( int ) row["k_etapa"] )
							{
								if ( _vypocetDataSetKV.r_kv_koef.Select( string.Format( "k_vzorec = {0} AND TRIM(znacka) = '{1}'", ( ( int ) row["k_vzorec"] ).ToString(), ( ( string ) row["znacka"] ).Trim() ) ).Length == 0 )
								{
									forPR_RP = _vypocetDataSetKV.r_kv_koef.Newr_kv_koefRow( );
									forPR_RP["k_vzorec"] = ( int ) row["k_vzorec"];
									forPR_RP["koef"] = ( decimal ) row["koef"];
									forPR_RP["znacka"] = ( string ) row["znacka"];
									_vypocetDataSetKV.r_kv_koef.Rows.Add( forPR_RP );
								}
							}
						}
						else if ( row["k_etapa"] == System.DBNull.Value )
						{
							/* POTŘEBA SE VYTVÁŘÍ V ETAPĚ, V HLAVIČCE STAVBY NEEXISTUJE
							 * NAČTU KOEFICIENTY, KTERÉ NEJSOU ZAPOJENÉ DO ETAPY*/
							if ( _datasetVzorceAKoef.Tables["r_kv_koef"].Select( string.Format( "k_vzorec = {0} AND isnull(k_etapa,0)<>0 AND znacka = '{1}'", ( ( int ) row["k_vzorec"] ).ToString(), ( string ) row["znacka"] ) ).Length == 0 )
							{
								// At other levels a stage-free coefficient is copied only when the
								// source has no stage-bound coefficient with the same formula and
								// mark, so stage values beat general ones.
								forPR_RP = _vypocetDataSetKV.r_kv_koef.Newr_kv_koefRow( );
								forPR_RP["k_vzorec"] = ( int ) row["k_vzorec"];
								forPR_RP["koef"] = ( decimal ) row["koef"];
								forPR_RP["znacka"] = ( string ) row["znacka"];
								_vypocetDataSetKV.r_kv_koef.Rows.Add( forPR_RP );
							}
						}
					}
					// The walk relies on the parent chain reaching a V node.
					uzelAkt = uzelAkt.Parent;
				}

				#endregion
			}
		}

		/// <summary>
		/// Aktualizuje pøes obj_k_typ_pkv se øádek r_kv_hodnoty
		/// Pokud danı obj. neexistuje, vytvoøí se novı øádek v r_kv_hodnoty
		/// </summary>
		/// <param name="obj_k_typ_pkv">Klíè TYP_PKV</param>
		/// <param name="NovaCena">Zmìnìna cena</param>
		public void AktualizaceRadku( object obj_k_typ_pkv, decimal NovaCena )
		{
			DataRow ddd = r_kv_hodnoty.Rows.Find( obj_k_typ_pkv );

			// No row for this type yet, so a new row is tied to the current item's KodVety.
			if ( ddd == null )
			{
				DataRow addRow = r_kv_hodnoty.NewRow();

				addRow["k_polozka"] = Aktualni.PolRozp.KodVety;
				addRow["k_typ_pkv"] = obj_k_typ_pkv;
				addRow["jc"] = NovaCena;

				r_kv_hodnoty.Rows.Add( addRow );
			}

			else
					ddd["jc"] = NovaCena;
		}

		/// <summary>
		/// Pomocná funkce, vyhledá buňku v KV,POL dataset a vrací její hodnotu
		/// </summary>
		public object KVPOLVratHodnotu( AspeSdilene.Enums.TypPKV_C_KV_TYPY typ )
		{
			object retVal = null;
			// The enum is cast to byte for the filter; a value of 5 gives "typ_pkv = 5".
			string pFind = "typ_pkv = " + ( ( byte ) typ ).ToString();
			DataRow[] d = null;
			d = _vypocetDataSetKV.POL.Select( pFind );
			// Returns the first match's CENA boxed; on no match it shows a message and returns
			// null.
			if ( ( d != null ) && ( d.Length > 0 ) )
				retVal = ( decimal ) d[0]["CENA"];
			else
				System.Windows.Forms.MessageBox.Show( StringResource.GetString( "strChybyTypPKV" ) + ": " + typ.ToString() );

			return retVal;
		}

		/// <summary>
		/// Same search by typ_pkv, returning the row itself; the null plus message on a miss is
		/// what the Nastav* methods rely on.
		/// </summary>
		public DataRow KVPOLRow( AspeSdilene.Enums.TypPKV_C_KV_TYPY typ )
		{
			DataRow retrow = null;
			string pFind = "typ_pkv = " + ( ( byte ) typ ).ToString();
			DataRow[] d = null;
			d = _vypocetDataSetKV.POL.Select( pFind );
			if ( ( d != null ) && ( d.Length > 0 ) )
				retrow = d[0];
			else
				System.Windows.Forms.MessageBox.Show( StringResource.GetString( "strChybyTypPKV" ) + ": " + typ.ToString() );

			return retrow;
		}


		/// <summary>
		/// Searches by the k_typ_pkv column, not typ_pkv.
		/// </summary>
		public DataRow KVPOLRow( int k_typ_pkv )
		{
			DataRow retrow = null;
			string pFind = "k_typ_pkv = " + k_typ_pkv.ToString();
			DataRow[] d = null;
			d = _vypocetDataSetKV.POL.Select( pFind );
			if ( ( d != null ) && ( d.Length > 0 ) )
				retrow = d[0];
			else
			{
				// The message includes the znacka from c_kv_typy when one exists, and otherwise
				// uses a different text.
				object znacka = Aktualni.PolRozp.IPR.VratHodnotuZJineTabulky( k_typ_pkv, "c_kv_typy", "znacka" );
				if (znacka == null || znacka == System.DBNull.Value)
					System.Windows.Forms.MessageBox.Show( string.Format( StringResource.GetString( "strChybyPKVvKViPKV" ) + ": {0}", k_typ_pkv ) );
				else
					System.Windows.Forms.MessageBox.Show( string.Format( StringResource.GetString( "strChybyPKV" ) + ": {0} {1}", k_typ_pkv ,znacka) );
			}

			return retrow;
		}

		/// <summary>
		/// Pomocná funkce, spustí přepočet položky
		/// </summary>
		public void UpdateDoPR()
		{
			ucPRUdaje_hlavni.IniciujPrepocet();
		}

		/// <summary>
		/// Pomocná funkce, zapíše nový OC fixních nákladù do datasetu
		/// </summary>
		/// <param name="new_Value"></param>
		public void NastavOC( decimal new_Value )
		{
			// On a miss KVPOLRow shows its message and returns null; the indexer then throws
			// NullReferenceException, which is swallowed, so a missing type leaves every price
			// unchanged.
			try
			{
				DataRow r_row = KVPOLRow( AspeSdilene.Enums.TypPKV_C_KV_TYPY.OC );
				r_row["Cena"] = new_Value;
			}
			catch ( NullReferenceException ) { }
		}

		/// <summary>
		/// Same pattern as NastavOC, keyed by k_typ_pkv.
		/// </summary>
		public void NastavCenu(int k_typ_pkv, decimal new_Value)
		{
			try
			{
				DataRow r_row = KVPOLRow( k_typ_pkv );
				r_row["Cena"] = new_Value;
			}
			catch ( NullReferenceException ) { }
		}

		/// <summary>
		/// Pomocná funkce, zapíše nový NC do datasetu
		/// </summary>
		/// <param name="new_Value"></param>
		public void NastavNC( decimal new_Value )
		{
			try
			{
				DataRow r_row = KVPOLRow( AspeSdilene.Enums.TypPKV_C_KV_TYPY.NC );
				r_row["Cena"] = new_Value;
			}
			catch ( NullReferenceException ) { }
		}

		/// <summary>
		/// Vynuluje ceny KV_POL
		/// </summary>
		public void VynulujKVPolCeny()
		{
			// Zeroes CENA in every POL row; r_kv_hodnoty is not touched.
			foreach ( object r in _vypocetDataSetKV.POL.Rows )
				( ( DataRow ) r )["Cena"] = 0.0M;
		}

		/// <summary>
		/// Zpracování události po zmìnì hodnoty ve sloupci ceny
		/// </summary>
		/// <param name="kodRadku"></param>
		/// <param name="NovaCena"></param>
		public void OsetritZmenuCeny( int kodRadku, decimal NovaCena )
		{
			//ochrana pro stavy, které (z nìjakého dùvodu) nejsou pro koeficienty v etapì
			if ( ucPRUdaje_hlavni.ucStromRozpisu21.ReadOnly )
				return;

			// kodRadku is a c_kv_pkv kod; its k_typ_pkv is the key into r_kv_hodnoty. When that
			// value is DBNull the price is not stored, but the recalculation still runs.
			object t = Aktualni.PolRozp.IPR.VratHodnotuZJineTabulky( kodRadku, "c_kv_pkv", "k_typ_pkv" );

			if (t != System.DBNull.Value)
				AktualizaceRadku( ( int ) t, NovaCena );

			// Order matters: the price is stored first, then the calculation dataset is
			// recalculated from the new price and row code, then the item is recalculated, then
			// the tree shows the POL prices.
			ucPRUdaje_hlavni.vypocetKVSR.Prepocet_KVSR_ZmenaKV( _vypocetDataSetKV, null, ucPRUdaje_hlavni._zpusobVypoctuKV, ucPRUdaje_hlavni._zpusobVypoctuSR, NovaCena, kodRadku );
			UpdateDoPR();
			ucPRUdaje_hlavni.ucStromRozpisu21.kV_ControlRozpisu.AktualizujCeny( VratAktualniCeny(), false );
		}

		/// <summary>
		/// Vrátí údaje celé underlying struktury v datasetu pro dané KV
		/// </summary>
		public DataTable VratStrukturuObjektu()
		{
			// Returns null when there is no calculation dataset or it has no Struktura table.
			if ( ( _vypocetDataSetKV != null ) && ( _vypocetDataSetKV.Tables.Contains( "Struktura" ) ) )
				return _vypocetDataSetKV.Tables["Struktura"];
			return null;
		}

		#region IKV_Control_Data Members

		public void Aktualizuj()
		{
			ucPRUdaje_hlavni.ucStromRozpisu21.kV_ControlRozpisu.AktualizujCeny( VratAktualniCeny(), false );
		}

		public KV_Dataset VratAktualniCeny()
		{
			// A non-zero correction switches to the path that adds it to fixed-cost types.
			if ( OC_fix_diff != 0.0M )
				return VratAktualniCenySKorekciNafix();

			KV_Dataset result = new KV_Dataset();
			DataRow addRow = null;

			// One CENY row per POL row, carrying kod and CENA unchanged.
			foreach ( VypocetniDataset_KV.POLRow pKVRow in _vypocetDataSetKV.Tables["POL"].Rows )
			{
				addRow = result.CENY.NewRow();

				addRow["kod"] = pKVRow.kod;
				addRow["CENA"] = pKVRow.CENA;

				result.CENY.Rows.Add( addRow );
			}
			return result;
		}

		private KV_Dataset VratAktualniCenySKorekciNafix()
		{
			KV_Dataset result = new KV_Dataset();
			DataRow addRow = null;

			foreach ( VypocetniDataset_KV.POLRow pKVRow in _vypocetDataSetKV.Tables["POL"].Rows )
			{
				addRow = result.CENY.NewRow();

				addRow["kod"] = pKVRow.kod;

				// Only three types get the correction: CENA 1000 with OC_fix_diff 50 gives 1050,
				// and every other type keeps 1000.
				switch ( ( byte ) pKVRow.typ_pkv )
				{
					case ( byte ) TypPKV_C_KV_TYPY.OC_Nakl_dopr_RezijniMat:
						addRow["CENA"] = pKVRow.CENA + OC_fix_diff;
						break;
					case ( byte ) TypPKV_C_KV_TYPY.NO_Nezakl_Naklady:
						addRow["CENA"] = pKVRow.CENA + OC_fix_diff;
						break;
					case ( byte ) TypPKV_C_KV_TYPY.OC:
						addRow["CENA"] = pKVRow.CENA + OC_fix_diff;
						break;
					default:
						addRow["CENA"] = pKVRow.CENA;
						break;
				}


				result.CENY.Rows.Add( addRow );
			}
			return result;
		}


		/// <summary>
		/// Correction added in VratAktualniCenySKorekciNafix; at 0 the plain copy is used.
		/// </summary>
		public decimal OC_fix_diff
		{
			get
			{
				return _OC_fix_diff;
			}
			set
			{
				_OC_fix_diff = value;
			}
		}

		private decimal _OC_fix_diff = 0.0M;

		public DataSet SaveData()
		{
			return null;
		}
		#endregion

		#region IKVSR_Control_Data Members

		public KVSR_Dataset VratDataStromu()
		{
			KVSR_Dataset result = new KVSR_Dataset();

			string[] arrSloupce = { "znacka", "nazev", "k_ikona", "typ_pkv" };

			DataRow forKV = null;
			DataRow forKV2 = null;

			foreach ( DataRow row in _dsKV.Tables[0].Rows )
			{
				// One c_kv_typy lookup per item; DBNull texts become empty strings, but k_ikona is
				// cast directly.
				forKV = GlobalObj.modulAspeI.VratVlastnostiZTabulky( "c_kv_typy", ( int ) row["k_typ_pkv"], arrSloupce ).Tables[0].Rows[0];
				forKV2 = result.PolozkyStromu.NewRow();

				forKV2["kod"] = ( int ) row["kod"];
				forKV2["k_predch"] = row["k_predch"];
				forKV2["znacka"] = ( forKV["znacka"] == System.DBNull.Value ? "" : ( string ) forKV["znacka"] );
				forKV2["popis"] = ( forKV["nazev"] == System.DBNull.Value ? "" : ( string ) forKV["nazev"] );
				// infocislo carries the calculation order.
				forKV2["infocislo"] = Convert.ToInt32( row["poradi_vypoctu"] );
				forKV2["k_ikona"] = ( int ) forKV["k_ikona"];

				result.PolozkyStromu.Rows.Add( forKV2 );

				// k_vzorec is set after the row is added, using the first formula whose k_pkv
				// matches.
				DataRow[] dr = _datasetVzorceAKoef.Tables["r_kv_vzorce"].Select( string.Format( "k_pkv = {0}", row["kod"] ) );

				if ( ( dr != null ) && ( dr.Length > 0 ) )
				{
					forKV2["k_vzorec"] = ( int ) dr[0]["kod"];
				}
			}

			foreach ( DataRow row in _datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows )
			{
				result.Vzorce.AddVzorceRow( ( int ) row["kod"], ( string ) row["vzorec"] );
			}

			// Coefficients come from the calculation dataset, not the loaded source, so only those
			// it holds appear.
			foreach ( AspeShared.Vypocet_KVSR.KoeficientyRow row2 in _vypocetDataSetKV.r_kv_koef.Rows )
			{
				DataRow forKV3 = null;
				forKV3 = result.Koeficienty.NewRow();

				forKV3["k_vzorec"] = ( int ) row2["k_vzorec"];
				forKV3["koef"] = ( decimal ) row2["koef"];
				forKV3["znacka"] = ( string ) row2["znacka"];

				result.Koeficienty.Rows.Add( forKV3 );
			}

			return result;
		}

		/// <summary>
		/// Je volaná po ZMìNĚ VZORCE
		/// </summary>
		public void OsetritZmenuVzorce( int iKodVzorce, string novyVzorec, System.Collections.Hashtable tableKoef )
		{
		}

		public bool JePovolenaEditace( int iKodRadku, int iIndexSloupce )
		{
			//iIndexSloupce == 3 (POPIS)
			if ( iIndexSloupce != 3 )
				return false;

			//Najdi daný řádek
			DataRow[] forFind = null;
			// Expects _dsKV to hold a table named c_kv_pkv; a row code not found there means no
			// editing.
			forFind = _dsKV.Tables["c_kv_pkv"].Select( string.Format( "kod = {0}", iKodRadku ) );

			if ( forFind.Length > 0 )
			{
				//je dán USTALENY TYP CENY
				if ( Aktualni.PolRozp.TypCenyPR != TypCeny_PR.UZIVATELOVA )
					//typ NC,OC jen jeden, nelze mìnit
					return ( forFind[0]["k_typ_pkv"] == null ? false : forFind[0]["k_typ_pkv"].Equals( m_TypPotreby ) );
				else
					//je dán neurèitı typ ceny
					return ( forFind[0]["typ_vypoctu"] == null ? false : forFind[0]["typ_vypoctu"].Equals((byte) 0));
			}

			// Reached for an unknown row code.
			return false;
		}

		public void InicializujDropDownForm( int iKodRadku, int iIndexSloupce, modulAspe.UzitecneTridy.DropDownFormInKV.DropDownFormInKV dropik, int iKodVzorce )
		{
		}

		#endregion
	}
}
