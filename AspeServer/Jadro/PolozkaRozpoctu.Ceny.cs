/*
 * Recomputes and stores the prices and quantities of one budget item. Each change method loads the
 * item's property dataset and, when the first breakdown row's share is not 100, looks for a later
 * row whose share is 100. It then lets PrepocetPR derive the paired cost or selling price, writes
 * unit prices, the currency price and quantities into tables 0, 1 and 3, and saves through
 * UlozVlastnosti. Other methods run full calculations over a given dataset (selling, direct
 * prices, weights, fixed-price modifications); one of them shifts the item total and the recap
 * rows when the typed result rows all show one price. Helper code fetches aggregate compositions,
 * expanding nested aggregates recursively with a shared field that stops on a repeated code, and
 * builds the KV calculation dataset for the item.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

using System.Runtime.Remoting;


using AspeShared;
using AspeShared.Vypocet_KVSR.SR;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR;

using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
	public partial class PolozkaRozpoctu:Trida,IPolozkaRozpoctu,IRstrom,IPrvek,IDatasety_KVSR
	{
		#region ceny
		/// <summary>
		/// Applies a new direct unit price joc_kc and quantity. When the first row of table 1 holds
		/// a share other than 100 and more rows exist, the first later row with share 100 becomes
		/// the target row; without one nothing is changed. The currency price is the rounded _JOC
		/// divided by the variant rate on every path, so a rate of zero throws; with a fixed price
		/// the stored joc is the input value. Example: _JOC 250 and kurz 25 give joc_mena 10.
		/// </summary>
		private void ZmenOCnaNC_PrimeCeny(decimal joc_kc, decimal mnozstvi)
		{
			decimal joc_mena = joc_kc;
			DataSet dsMain = VratVlastnostiProUdaje();
			DataRow okencko_drow = null;
			// object.Equals compares boxed values, so only a decimal holding 100 (100m or 100.00m)
			// matches; an int 100 would not.
			if(!object.Equals( dsMain.Tables[1].Rows[0]["procento"],(decimal)100) 
				&& dsMain.Tables[1].Rows.Count>1)
			{
				int procCounter=0;

				for(int i=0;i<dsMain.Tables[1].Rows.Count;i++)
				{
					// procCounter counts from 1, so the test below skips index 0 and picks the
					// first row from index 1 on whose share is 100.
					procCounter++;
					DataRow drow = dsMain.Tables[1].Rows[i];
					// prvni drow se nemaze, protoze je nutne jeho data pouzit pro ostatni typy pkv
					if(procCounter > 1 &&  object.Equals(drow["procento"],(decimal)100)) 
					{
						okencko_drow = drow;
						break;
					}
				}
				// With no later row at 100 percent the method returns before saving, so the
				// dataset loaded above is discarded.
				if(okencko_drow == null) {return;}
			}//if(!object.Equals(.....)

			decimal kurz = (decimal)PrislusnaVarianta.VratVlastnost("kurz");
			bool lFixOC = object.Equals(dsMain.Tables[0].Rows[0]["fix_cena"],true);

			PrepocetPR prepPR = new PrepocetPR(
				dsMain,PrislusnaVarianta.KodVety,
				PrislusnaEtapa,TypCeny_Varianta.PrimeCeny);

			decimal _JOC = joc_kc;
			decimal _JNC = (decimal)0;
			// _JOC is passed by ref, so the calculation may replace the selling price used for joc
			// and joc_mena below.
			_JNC = prepPR.VratNCvPC(ref _JOC);

			if(okencko_drow == null)
			{
				dsMain.Tables[0].Rows[0]["mnozstvi"] = mnozstvi;

				// The original quantity is only overwritten while the item has no amendment items,
				// so later changes keep the first value.
				if(VratPocetPolozekDodatku() == 0)
				{
					dsMain.Tables[0].Rows[0]["mnozstvi_puv"] = mnozstvi;
				}

				dsMain.Tables[1].Rows[0]["mnozstvi"] = mnozstvi;
				if(!lFixOC)
				{
					dsMain.Tables[0].Rows[0]["joc"] = _JOC;
					dsMain.Tables[0].Rows[0]["joc_mena"] = joc_mena = Roundy.RoundNorm(_JOC/kurz);
				}
				else
				{
					dsMain.Tables[0].Rows[0]["joc"] = joc_kc;//pretizeno drive 
					dsMain.Tables[0].Rows[0]["joc_mena"] = joc_mena = Roundy.RoundNorm(_JOC/kurz);
				}
				dsMain.Tables[0].Rows[0]["jnc"] = _JNC;
				dsMain.Tables[1].Rows[0]["jc"] = _JNC;
			}
			else
			{
				dsMain.Tables[0].Rows[0]["mnozstvi"] = mnozstvi;
				
				if(VratPocetPolozekDodatku() == 0)
				{
					dsMain.Tables[0].Rows[0]["mnozstvi_puv"] = mnozstvi;
				}
				
				dsMain.Tables[1].Rows[0]["mnozstvi"] = mnozstvi;

				if(!lFixOC)
				{
					dsMain.Tables[0].Rows[0]["joc"] = _JOC;
					dsMain.Tables[0].Rows[0]["joc_mena"] = joc_mena = Roundy.RoundNorm(_JOC/kurz);
				}
				else
				{
					dsMain.Tables[0].Rows[0]["joc"] = joc_kc;//pretizeno drive 
					dsMain.Tables[0].Rows[0]["joc_mena"] = joc_mena = Roundy.RoundNorm(_JOC/kurz);
				}
				dsMain.Tables[0].Rows[0]["jnc"] = _JNC;
				
				// The target row receives the rounded selling price, while the first row's jc is
				// left as it was.
				okencko_drow["jc"] = Roundy.RoundNorm(_JOC);
			}

			UlozVlastnosti(dsMain);
		}//ZmenOCnaNC_PrimeCeny
		
		/// <summary>
		/// Sets the cost unit price jnc_kc and quantity and derives the selling price with
		/// OdhadNaKon_NC_Zjednoduseny, which returns the KV line price _JCP, fills _JOC and may
		/// adjust _JNC by ref. Target row selection and the early return match
		/// ZmenOCnaNC_PrimeCeny. It always sets fix_cena to 1 before saving, so later calls on this
		/// item take the fixed-price branches.
		/// </summary>
		public void ZmenNaklCenuPRNakladHZ(decimal jnc_kc,decimal mnozstvi,int typ)
		{
			/// HZ polozky
			decimal joc_mena = jnc_kc;
			DataSet dsMain = VratVlastnostiProUdaje();
			DataRow okencko_drow = null;
			if(!object.Equals(dsMain.Tables[1].Rows[0]["procento"],(decimal)100) 
				&& dsMain.Tables[1].Rows.Count>1)
			{
				int procCounter=0;

				for(int i=0;i<dsMain.Tables[1].Rows.Count;i++)
				{
					procCounter++;
					DataRow drow = dsMain.Tables[1].Rows[i];
					// prvni drow se nemaze, protoze je nutne jeho data pouzit pro ostatni typy pkv
					if(procCounter > 1 &&  object.Equals(drow["procento"],(decimal)100)) 
					{
						okencko_drow = drow;
						break;
					}
				}
				if(okencko_drow == null) {return;}
			}//if(!object.Equals(.....)

			decimal kurz = (decimal)PrislusnaVarianta.VratVlastnost("kurz");

			PrepocetPR prepPR = new PrepocetPR(
				dsMain,PrislusnaVarianta.KodVety,
				PrislusnaEtapa
				,PrislusnaVarianta.TypCeny);

			decimal _JOC = (decimal)0;
			decimal _JNC = jnc_kc;
			bool lFixOC = object.Equals(dsMain.Tables[0].Rows[0]["fix_cena"],true);
			
			if(okencko_drow == null)
			{
				// A k_typ_pkv that is not an int (for example DBNull) becomes -1 for the Find
				// below, while the calculation receives the raw value.
				int k_typ_pkv = dsMain.Tables[0].Rows[0]["k_typ_pkv"] is int ? (int)dsMain.Tables[0].Rows[0]["k_typ_pkv"]:-1;
				// je v okne, kdyz je v tride

				decimal _JCP = prepPR.OdhadNaKon_NC_Zjednoduseny(dsMain.Tables[0].Rows[0]["k_typ_pkv"],ref _JNC,out _JOC);
			
				dsMain.Tables[0].Rows[0]["mnozstvi"] = mnozstvi;
				if(VratPocetPolozekDodatku() == 0)
				{
					dsMain.Tables[0].Rows[0]["mnozstvi_puv"] = mnozstvi;
				}
				dsMain.Tables[1].Rows[0]["mnozstvi"] = mnozstvi;
				// With a fixed price neither joc nor joc_mena is touched here; only the cost side
				// changes.
				if(!lFixOC)
				{
					dsMain.Tables[0].Rows[0]["joc"] = _JOC;
					dsMain.Tables[0].Rows[0]["joc_mena"] = joc_mena = Roundy.RoundNorm(_JOC/kurz);
				}
				dsMain.Tables[0].Rows[0]["jnc"] = _JNC;
				dsMain.Tables[1].Rows[0]["jc"] = _JNC;

				// Rows.Find needs a primary key on table 3; the matching KV row gets the rounded
				// _JCP, and a missing row is skipped.
				DataRow drowL = ((DataTable)dsMain.Tables[3]).Rows.Find(k_typ_pkv);
				if(drowL != null)
				{
					drowL["jc"] = Roundy.RoundNorm(_JCP);
				}

			}
			else
			{
				int k_typ_pkv = okencko_drow["k_typ_pkv"] is int ? (int)okencko_drow["k_typ_pkv"]:-1;

				// je v okne, kdyz je v tride
				decimal _JCP = prepPR.OdhadNaKon_NC_Zjednoduseny(k_typ_pkv,ref _JNC,out _JOC);
			
				dsMain.Tables[0].Rows[0]["mnozstvi"] = mnozstvi;
				if(VratPocetPolozekDodatku() == 0)
				{
					dsMain.Tables[0].Rows[0]["mnozstvi_puv"] = mnozstvi;
				}
				dsMain.Tables[1].Rows[0]["mnozstvi"] = mnozstvi;
				if(!lFixOC)
				{
					dsMain.Tables[0].Rows[0]["joc"] = _JOC;
					dsMain.Tables[0].Rows[0]["joc_mena"] = joc_mena = Roundy.RoundNorm(_JOC/kurz);
				}
				dsMain.Tables[0].Rows[0]["jnc"] = _JNC;
				okencko_drow["jc"] = Roundy.RoundNorm(_JCP);
			}
			// Set on every path that reaches this line, so the item counts as fixed-price
			// afterwards.
			dsMain.Tables[0].Rows[0]["fix_cena"] = 1;
			UlozVlastnosti(dsMain);
		}//ZmenNaklCenuPRNakladHZ
		
		/// <summary>
		/// Applies a selling unit price joc_kc and quantity, derives the cost price with
		/// OdhadNaKon_OC_Zjednoduseny and returns the rounded currency price _JOC / kurz. When the
		/// first breakdown row is not at 100 percent and no later row is, only quantities are
		/// updated and joc_kc is returned as it came. With a fixed price, joc gets the input while
		/// jnc and the jc values stay unchanged.
		/// </summary>
		public decimal ZmenOdbytovouCenuPRNaklad(decimal joc_kc,decimal mnozstvi)
		{
			/// HZ polozky
			decimal joc_mena = joc_kc;
			DataSet dsMain = VratVlastnostiProUdaje();
			DataRow okencko_drow = null;
			if(!object.Equals(dsMain.Tables[1].Rows[0]["procento"],(decimal)100) 
				&& dsMain.Tables[1].Rows.Count>1)
			{
				int procCounter=0;

				for(int i=0;i<dsMain.Tables[1].Rows.Count;i++)
				{
					procCounter++;
					DataRow drow = dsMain.Tables[1].Rows[i];
					// prvni drow se nemaze, protoze je nutne jeho data pouzit pro ostatni typy pkv
					if(procCounter > 1 &&  object.Equals(drow["procento"],(decimal)100)) 
					{
						okencko_drow = drow;
						break;
					}
				}
				if(okencko_drow == null) 
				{
					dsMain.Tables[0].Rows[0]["mnozstvi"] = mnozstvi;
					// The original quantity also stays when the item itself was created by an
					// amendment.
					if(VratPocetPolozekDodatku() == 0 && PolozkaZalozenaDodatkem() == false) {dsMain.Tables[0].Rows[0]["mnozstvi_puv"] = mnozstvi;}

					// Each breakdown row gets its share of the quantity: procento 40 and mnozstvi
					// 25 give 10. Rows whose procento does not parse keep their quantity.
					foreach(DataRow drowT in dsMain.Tables[1].Rows)
					{
						decimal procL = 0;
						if(decimal.TryParse(drowT["procento"].ToString(),out procL))
						{
							drowT["mnozstvi"] = (procL/100)*mnozstvi;
						}
					}
					UlozVlastnosti(dsMain);
					return joc_kc;
				}
			}//if(!object.Equals(.....)

			decimal kurz = (decimal)PrislusnaVarianta.VratVlastnost("kurz");
			TypCeny_Varianta tcVar = TypCeny_Varianta.OdbytoveCeny;

			PrepocetPR prepPR = new PrepocetPR(dsMain,PrislusnaVarianta.KodVety,PrislusnaEtapa,tcVar);

			decimal _JOC = joc_kc;
			decimal _JNC = (decimal)0;
			bool lFixOC = object.Equals(dsMain.Tables[0].Rows[0]["fix_cena"],true);

			if(okencko_drow == null)
			{
				// This direct cast throws when k_typ_pkv is DBNull.
				int k_typ_pkv = (int)dsMain.Tables[0].Rows[0]["k_typ_pkv"];
				
				decimal _JCP = prepPR.OdhadNaKon_OC_Zjednoduseny(dsMain.Tables[0].Rows[0]["k_typ_pkv"],ref _JOC,out _JNC);
			
				dsMain.Tables[0].Rows[0]["mnozstvi"] = mnozstvi;
				if(VratPocetPolozekDodatku() == 0 && PolozkaZalozenaDodatkem() == false) {dsMain.Tables[0].Rows[0]["mnozstvi_puv"] = mnozstvi;}
				dsMain.Tables[1].Rows[0]["mnozstvi"] = mnozstvi;

				if(!lFixOC)
				{
					dsMain.Tables[0].Rows[0]["joc"] = _JOC;
					dsMain.Tables[0].Rows[0]["joc_mena"] = joc_mena = Roundy.RoundNorm(_JOC/kurz);
				}
				else
				{
					dsMain.Tables[0].Rows[0]["joc"] = joc_kc;//pretizeno drive 
					dsMain.Tables[0].Rows[0]["joc_mena"] = joc_mena = Roundy.RoundNorm(_JOC/kurz);
				}

				if(!lFixOC)
				{
					dsMain.Tables[0].Rows[0]["jnc"] = _JNC;
					dsMain.Tables[1].Rows[0]["jc"] = _JNC;
					DataRow drowL = ((DataTable)dsMain.Tables[3]).Rows.Find(k_typ_pkv);
					if(drowL != null)
					{
						drowL["jc"] = Roundy.RoundNorm(_JCP);
					}
				}
			}
			else
			{
				int k_typ_pkv = (int)okencko_drow["k_typ_pkv"];
				// silene do toho rozpadu

				decimal _JCP = prepPR.OdhadNaKon_OC_Zjednoduseny(k_typ_pkv,ref _JOC,out _JNC);
			
				dsMain.Tables[0].Rows[0]["mnozstvi"] = mnozstvi;
				if(VratPocetPolozekDodatku() == 0)
				{
					dsMain.Tables[0].Rows[0]["mnozstvi_puv"] = mnozstvi;
				}

				// Quantities are spread by share across all breakdown rows, the first one
				// included.
				foreach(DataRow drowT in dsMain.Tables[1].Rows)
				{
					decimal procL = 0;
					if(decimal.TryParse(drowT["procento"].ToString(),out procL))
					{
						drowT["mnozstvi"] = (procL/100)*mnozstvi;
					}
				}

				if(!lFixOC)
				{
					dsMain.Tables[0].Rows[0]["joc"] = _JOC;
					dsMain.Tables[0].Rows[0]["joc_mena"] = joc_mena = Roundy.RoundNorm(_JOC/kurz);
				}
				else
				{
					dsMain.Tables[0].Rows[0]["joc"] = joc_kc;//pretizeno drive 
					dsMain.Tables[0].Rows[0]["joc_mena"] = joc_mena = Roundy.RoundNorm(_JOC/kurz);
				}
			
				if(!lFixOC)
				{
					dsMain.Tables[0].Rows[0]["jnc"] = _JNC;
					okencko_drow["jc"] = Roundy.RoundNorm(_JCP);
				}
			}

			UlozVlastnosti(dsMain);
			
			// joc_mena is assigned on both the fixed and the unfixed path, so this is always
			// RoundNorm(_JOC/kurz).
			return joc_mena;
		}//ZmenOdbytovouCenuPRNaklad

		/// <summary>
		/// Runs the modification calculation over dsMain with the variant's price type, after
		/// pinning the selling unit price to JOC_fix through FixJOC, which has to be set before the
		/// calculation call.
		/// </summary>
		public void PosliDataPolozkyKPrepoctuFix(System.Data.DataSet dsMain,decimal JOC_fix)
		{
			IVarianta iVar = PrislusnaVarianta;
			int iKodVarianty = iVar.KodVety;

			// upravy v KV zprostredky polozku, proto vstup je odkaz na nadrizenou
			IPrvek Iparent = PrislusnaEtapa;
			// FIX ZMENY
			PrepocetPR prepPR = new PrepocetPR(dsMain,iKodVarianty,Iparent,iVar.TypCeny);
			prepPR.FixJOC = JOC_fix;
			prepPR.KompletKalkulaceModifikaci_dsMain();
		}

		/// <summary>
		/// Same calculation without a fixed price, passing the final cost price KonNC to the
		/// modification run instead.
		/// </summary>
		private void PosliDataPolozkyKPrepoctu(System.Data.DataSet dsMain,decimal KonNC)
		{
			IVarianta iVar = PrislusnaVarianta;
			int iKodVarianty = iVar.KodVety;

			// upravy v KV zprostredky polozku, proto vstup je odkaz na nadrizenou
			IPrvek Iparent = PrislusnaEtapa;
			PrepocetPR prepPR = new PrepocetPR(dsMain,iKodVarianty,Iparent,iVar.TypCeny);
			prepPR.KompletKalkulaceModifikaci_dsMain(KonNC);
		}

		/// <summary>
		/// Runs the full selling-price calculation, returning results, recap prices and aggregate
		/// unit prices; VratCenyVRekapitulacich passes DBNull as JOC_fix when no price is fixed.
		/// Afterwards, when every r_polozky_subd row outside types 3 and 4 has zero quantity, at
		/// least two rows of types 3 or 4 have a positive one and every typed result row shows the
		/// same oc, KorekceCeny moves the item total to that common price.
		/// </summary>
		public void PosliDataPolozkyKPrepoctu(out DataTable dtVysl,out DataTable dtCenyRekapitulace,out DataTable dtVyslJCAgrPol,DataSet dsMain,int iKodVarianty,IPrvek Iparent,object JOC_fix)
		{
			PrepocetPR prepPR = new PrepocetPR(dsMain,iKodVarianty,Iparent,TypCeny_Varianta.OdbytoveCeny);

			prepPR.FixJOC = JOC_fix;
			prepPR.KompletKalkulace(out dtVysl,out dtCenyRekapitulace,out dtVyslJCAgrPol);
			DataView dw = new DataView(dsMain.Tables["r_polozky_subd"]);
			// isnull maps a missing nonDB_typ_pkv to 0, so untyped rows count as ordinary rows.
			dw.RowFilter = "isnull(nonDB_typ_pkv,0) <> 3 and isnull(nonDB_typ_pkv,0) <> 4";
			int pocetRadkuVSubd = dw.Count;
			dw.RowFilter = "(isnull(nonDB_typ_pkv,0) <> 3 and isnull(nonDB_typ_pkv,0) <> 4) and mnozstvi = 0";
			int pocetRadkuVSubdNullMnozstvi = dw.Count;
			// \ u polozek je zda prave PRIDANY neco co je NE SSD a vsechno je tady na nule
			// a zaroven jsou tam 3(SSD) a 4(PSD), ktere maji mnozstvo vetsi v mnozstvi
			if(pocetRadkuVSubd == pocetRadkuVSubdNullMnozstvi)
			{
				// Both counts are also equal when there are no such rows at all (0 = 0), so an
				// item with only type 3 and 4 rows reaches this check.
				dw.RowFilter = "(isnull(nonDB_typ_pkv,0) = 3 or isnull(nonDB_typ_pkv,0) = 4) and mnozstvi > 0";
				if(dw.Count >= 2)
				// SSD PSD tam je 2 a vic
				{
					dw = new DataView(dtVysl); dw.RowFilter = "k_typ_pkv is not null";
					decimal pomocna_JOC = (decimal)0;
					bool lUpravitCenuNahore = true;
					// Compares each oc with the first one; the first difference cancels the
					// correction. An empty view leaves pomocna_JOC at 0 and the correction still
					// runs with 0.
					for(int i=0;i<dw.Count;i++)
					{
						if(i == 0)
						{
							pomocna_JOC = (decimal)dw[i]["oc"];
							continue;
						}
						if(!pomocna_JOC.Equals((decimal)dw[i]["oc"]))
						{
							lUpravitCenuNahore = false;
							break;
						}
					}
					// ceny vsech SSD a PSD se upravi o polozku poradi1
					if(lUpravitCenuNahore)
					{
						KorekceCeny(dtVysl,dtCenyRekapitulace,pomocna_JOC,prepPR.DataTableKV,(decimal)dsMain.Tables[0].Rows[0]["mnozstvi"]);
					}
				}// if(dw.Count >= 2
			}// if(pocetRadkuVSubd == pocetRadkuVSubdNullMnozstvi)
			prepPR = null;
		}// PosliDataPolozkyKPrepoctu

		/// <summary>
		/// Moves the difference between the summary result row and joc through the totals. The
		/// dtVysl row with null kod and k_typ_pkv must exist, as index 0 is read without a check.
		/// Its oc and marze, with their _PR copies, drop by rozdil_cen = oc - joc; example: oc 120
		/// and joc 100 give 20, so oc becomes 100 and marze falls by 20.
		/// </summary>
		private void KorekceCeny(DataTable dtVysl,DataTable dtCenyRekapitulace,decimal joc,DataTable dtKV,decimal mnozstvi)
		{
			DataRow[] drowsPoradi = dtVysl.Select("kod is null and k_typ_pkv is null");
			decimal rozdil_cen = (decimal)drowsPoradi[0]["oc"] - joc;
			drowsPoradi[0]["marze"] = drowsPoradi[0]["marze_PR"]  = (decimal)drowsPoradi[0]["marze"] - rozdil_cen;
			drowsPoradi[0]["oc"] = drowsPoradi[0]["oc_PR"]  = (decimal)drowsPoradi[0]["oc"] - rozdil_cen;
			// The walk starts at the KV row of typ_pkv 6, else 5; with neither the recap is left
			// as it is.
			drowsPoradi = dtKV.Select("typ_pkv = 6");
			if(drowsPoradi.Length == 0)
			{
				drowsPoradi = dtKV.Select("typ_pkv = 5");
				if(drowsPoradi.Length == 0)
				{
					return;
				}
			}
			
			DataRow[] spolu_drows;
			// Each visited KV row's recap entry loses rozdil_cen from jc and rozdil_cen times
			// mnozstvi from cena (20 with quantity 3 gives 60), then the walk moves to the row
			// whose kod equals k_predch. It stops on a null k_predch or a code not found, so the
			// chain has to end for the loop to finish.
			do
			{
				spolu_drows = dtCenyRekapitulace.Select(string.Format("kod = {0}",drowsPoradi[0]["k_typ_pkv"]));
				if(spolu_drows.Length != 0)
				{
					spolu_drows[0]["jc"] = (decimal)spolu_drows[0]["jc"] - rozdil_cen;
					spolu_drows[0]["cena"] = (decimal)spolu_drows[0]["cena"] - rozdil_cen * mnozstvi;
				}

				if(drowsPoradi[0]["k_predch"] == DBNull.Value) {break;}
				drowsPoradi = dtKV.Select(string.Format("kod = {0}",drowsPoradi[0]["k_predch"]));
			}while(drowsPoradi.Length != 0);
		}


		#endregion
		/// <summary>
		/// Returns the recap price table of a full selling calculation over the item's current
		/// data; the stored joc is passed as fixed only when fix_cena is true, otherwise DBNull.
		/// The other two result tables are dropped.
		/// </summary>
		[AspeSdilene.Modify("XY","18.11.2004",TypUpravy.Rozsireni)]
		[AspeSdilene.Modify("XY","04.01.2005",TypUpravy.Zmena)]
		public DataTable VratCenyVRekapitulacich()
		{
			DataTable dt;
			DataTable dt_vysl,dt_JCProAgr;
			DataSet dsMain = VratVlastnostiProUdaje();

			object joc_null= DBNull.Value;
			if( object.Equals(dsMain.Tables[0].Rows[0]["fix_cena"],true) )
			{
				joc_null = dsMain.Tables[0].Rows[0]["joc"];
			}
			PosliDataPolozkyKPrepoctu(out dt_vysl,out dt,out dt_JCProAgr,dsMain,PrislusnaVarianta.KodVety,ParentSpecif(TYP_UZLU.zkTypTridaPUR_Rozpocet,_kod_r_strom,_k_predch_r_strom),joc_null);
			dsMain = null;
			return dt;
		}
		/// <summary>
		/// Direct-price counterpart that returns only results and recap, with no correction step.
		/// </summary>
		public void PosliDataPolozkyKPrepoctu_PC(out DataTable dtVysl,out DataTable CenyRekapitulace,DataSet dsMain,int iKodVarianty,IPrvek Iparent)
		{
			PrepocetPR prepPR = new PrepocetPR(dsMain,iKodVarianty,Iparent,TypCeny_Varianta.PrimeCeny);
			
			prepPR.KompletKalkulacePrimeCeny(out dtVysl,out CenyRekapitulace);
		}

		#region prepocet rozpadu
		/// <summary>
		/// Computes the two weights hm1 and hm2 from dsMain and hands back the calculator's
		/// breakdown table.
		/// </summary>
		[AspeSdilene.Modify("XY","4.10.2004",TypUpravy.Rozsireni)]
		public void PosliDataPolozkyKPrepoctuHmotnosti(out decimal hm1,out decimal hm2,DataSet dsMain,out DataTable dt_Kalk)
		{
			PrepocetPR prepPR = new PrepocetPR(dsMain);
			prepPR.KalkulaceHmotnosti(out hm1,out hm2);
			dt_Kalk = prepPR._Dt_Rozpad;
			prepPR = null;
		}
		#endregion //prepocet

		#region pomocne metody
		/// <summary>
		/// Maps a codelist node type to the name given to the first table in VratPrislusneUdajeDZ;
		/// any other type yields null.
		/// </summary>
		string _jmenoTabulkyPodleTypuCiselniku(TYP_UZLU vybranyTypPolozkyDZ)
		{
			string jmenoTabulky;
			switch(vybranyTypPolozkyDZ)
			{
				case TYP_UZLU.zkTypPolozkyPRUR_JKAgregacePCM:
					jmenoTabulky = "d_agregace";
					break;
				case TYP_UZLU.zkTypPolozkyPRUR_JKMaterial:
					jmenoTabulky = "d_hmoty";
					break;
				case TYP_UZLU.zkTypPolozkyPRUR_JKPrace:
					jmenoTabulky = "d_profese";
					break;
				case TYP_UZLU.zkTypPolozkyPRUR_JKStroje:
					jmenoTabulky = "d_stroje";
					break;
				case TYP_UZLU.zkTypPolozkyPRUR_JKOstatni:
					jmenoTabulky = "d_ostatni";
					break;
				default:
					return null;
			}
			return jmenoTabulky;
		}
		string ZnackaPKVDleKPKV(object kod)
		{
			// Convert.ToInt32 lets only an integer reach the filter text; the result joins the
			// trimmed znacka and nazev with ' - ', using empty text for nulls.
			string strSql = "kod = " + Convert.ToInt32(kod).ToString();
			
			return (string) modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("RTRIM(ISNULL(znacka,''))+' - '+ ISNULL(nazev,'')","c_kv_typy",strSql);
		}

		/// <summary>
		/// Forwards to the full overload with null and false for the two trailing arguments.
		/// </summary>
		public string PrevezmiPrislusneUdajeZDZ(ref DataSet dest_ds,int vybranaPolozkaDZ,int vybranaDZ,TYP_UZLU vybranyTypPolozkyDZ,int kodCU,bool _vzitRozpad,bool _vzitCeny,bool _vzitUdaje,bool DotahnoutVykon,out bool vynut_zmenu_typu)
		{
			// volat verzi bez radek
			return PrevezmiPrislusneUdajeZDZ(ref dest_ds,vybranaPolozkaDZ,vybranaDZ,vybranyTypPolozkyDZ,kodCU,_vzitRozpad,_vzitCeny,_vzitUdaje,DotahnoutVykon,out vynut_zmenu_typu,null,false);
		}

		/// <summary>
		/// Clears calculation rows on a price type change: KV values only when the new type is
		/// HZ_prazdne or HZ_predane, r_polozky_kalk rows always. The loops run backwards because
		/// deleting a newly added row removes it from the collection and would shift later indexes;
		/// rows already marked deleted are skipped.
		/// </summary>
		void ZmenaTypuCenyPR(DataSet VetaDS,TypCeny_PR stary_typ_ceny,TypCeny_PR novy_typ_ceny)
		{
			if(novy_typ_ceny == TypCeny_PR.HZ_prazdne || novy_typ_ceny == TypCeny_PR.HZ_predane)
			{
				for(int i =VetaDS.Tables["r_kv_hodnoty"].Rows.Count -1 ;i>=0;i--)
				{
					DataRow drow = VetaDS.Tables["r_kv_hodnoty"].Rows[i];
					if(drow.RowState != DataRowState.Deleted)
					{
						drow.Delete();
					}
				}
			}
			for(int i = VetaDS.Tables["r_polozky_kalk"].Rows.Count -1;i>=0;i--)
			{
				DataRow drow = VetaDS.Tables["r_polozky_kalk"].Rows[i];
				if(drow.RowState != DataRowState.Deleted)
				{
					drow.Delete();
				}
			}
		}

		/// <summary>
		/// Maps -1 to null and boxes any other value, as used for kodCU in VratKalkAgregace.
		/// </summary>
		object NegativeTonull(int value)
		{
			return value == -1 ? null : (object)value;
		}

		/// <summary>
		/// Returns field pole from the first row of dt whose k_jazyk equals kod, or DBNull when
		/// none matches; with bezDefaultu set, language code 1 always yields DBNull.
		/// </summary>
		object PoleZJazykuVybranePolozky(DataTable dt,int kod,string pole,bool bezDefaultu)
		{
			DataRow[] spolu =  dt.Select("k_jazyk = "+kod.ToString());
			object hodnotaJS = DBNull.Value;

			if(!(kod == (int)1 && bezDefaultu) && spolu.Length != 0 )
			{
				hodnotaJS = spolu[0][pole];
			}
			return hodnotaJS;
		}
		#endregion

		#region Metody CM

		/// <summary>
		/// Loads the codelist item's data through usp_DataPolozkyDZProPR. Parameters are filled by
		/// position, so their order must match the procedure: item, codelist type, kodCU and the
		/// variant's KodJ2. For an aggregate, the fourth table is named atributi, the composition
		/// is merged in and nested aggregates are expanded; the expanded table replaces the merged
		/// one only when it gained rows.
		/// </summary>
		public DataSet VratPrislusneUdajeDZ(int vybranaPolozkaDZ,int vybranaDZ,TYP_UZLU vybranyTypPolozkyDZ,int kodCU)
		{
			IVarianta iVar = PrislusnaVarianta;

			SqlParameter [] paramsL = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DataPolozkyDZProPR");

			paramsL[0].Value = vybranaPolozkaDZ;
			paramsL[1].Value = (int)AspeShared.Uzle_TypoveKonverze.typ_ciselnikuZtyp_uzlu(vybranyTypPolozkyDZ);
			paramsL[2].Value = kodCU;
			paramsL[3].Value = iVar.KodJ2;
			
			DataSet dsL = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DataPolozkyDZProPR",paramsL);

			dsL.Tables[0].TableName = this._jmenoTabulkyPodleTypuCiselniku(vybranyTypPolozkyDZ);
			
			try
			{
				// u agregace se provadi rozpad
				if(vybranyTypPolozkyDZ == TYP_UZLU.zkTypPolozkyPRUR_JKAgregacePCM)
				{
					dsL.Tables[3].TableName = "atributi";

					// A null result is tolerated by the merge and skips the expansion.
					var dsDruhAGR = modulAspeServer.modulAspeSpravce.AspeDatoveZakladny.VratKalkAgregace(vybranaPolozkaDZ,vybranaDZ,NegativeTonull(kodCU));
					if(dsDruhAGR != null)
					{
						dsL.Merge(dsDruhAGR);	
						DataTable allPotrebyAgr = DotahniPotrebyAgregace(dsDruhAGR.Tables["d_agregace_kalk"],vybranaDZ,kodCU);
						// pokud je nekde rekurze tak se prida dalsi radek a vyhodi se if
						if(allPotrebyAgr != null && allPotrebyAgr.Rows.Count > dsL.Tables["d_agregace_kalk"].Rows.Count)
						{
							// A copy is added because a table that already belongs to another
							// DataSet cannot join a second one.
							dsL.Tables.Remove("d_agregace_kalk");
							dsL.Tables.Add(allPotrebyAgr.Copy());
						}
					}
				}
			}
			catch(Exception)
			{
				throw;
			}

			if(dsL != null && dsL.Tables.Count > 0){return dsL;}
			return null;
		}

		/// <summary>
		/// Expands rows with typ_ciselniku 1 recursively, fetching each one's composition and
		/// merging deeper results into dtAgr, which is returned grown in place. The field
		/// _oldKodDAgragaceKalk holds the first kod of the last fetched composition; when a fetch
		/// repeats it, the field is cleared and null is returned, so that level's results are not
		/// merged. The field is cleared only on that path, so its value carries into later calls.
		/// </summary>
		DataTable DotahniPotrebyAgregace(DataTable dtAgr,int vybranaDZ,int kodCU)
		{
			DataRow [] drows = dtAgr.Select("typ_ciselniku = 1");
			foreach(DataRow drow in drows)
			{
				var dsDruhAGR = modulAspeServer.modulAspeSpravce.AspeDatoveZakladny.VratKalkAgregace((int)drow["k_pol_dz"],vybranaDZ,NegativeTonull(kodCU));
				// An aggregate with no composition is skipped and the expansion goes on with the
				// next row.
				if(dsDruhAGR == null || dsDruhAGR.Tables["d_agregace_kalk"].Rows.Count == 0 ){continue;}

				if(_oldKodDAgragaceKalk == (int)dsDruhAGR.Tables["d_agregace_kalk"].Rows[0]["kod"])
				{
					_oldKodDAgragaceKalk = null;
					return null;
				}

				_oldKodDAgragaceKalk = (int)dsDruhAGR.Tables["d_agregace_kalk"].Rows[0]["kod"];
				DataTable dt = DotahniPotrebyAgregace(dsDruhAGR.Tables["d_agregace_kalk"],vybranaDZ,kodCU);
				if(dt != null)
				{
					dtAgr.Merge(dt);	
				}
			}
			return dtAgr;
		}

		public System.Data.DataSet VratDataOPKV(int k_typ_pkv)
		{
			// k_typ_pkv is an int, so the formatted query holds only a number.
			return (System.Data.DataSet)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
				string.Format("select znacka,typ_ciselniku,typ_pkv from c_kv_typy where kod = {0}",k_typ_pkv));

		}

		/// <summary>
		/// True when the code's typ_pkv in c_kv_typy is 3 or 4; a DBNull code gives false. The byte
		/// cast expects the column value to come back as a byte.
		/// </summary>
		bool Je_k_typ_pkv_subdodavka(object k_typ_pkv)
		{
			bool okenko = false;
			object res_typ_pkv = DBNull.Value;
			if(k_typ_pkv != DBNull.Value)
			{
				res_typ_pkv = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("typ_pkv","c_kv_typy","kod = "+Convert.ToInt32(k_typ_pkv).ToString());
			}
			if(res_typ_pkv != DBNull.Value)
			{
				byte typ_pkv = (byte)res_typ_pkv;
				if(typ_pkv == 3 || typ_pkv == 4)
				{
					okenko = true;
				}
			}
			return okenko;
		}

		/// <summary>
		/// DBNull reads as 0; any other value must already be a boxed decimal.
		/// </summary>
		decimal O2D(object obj1)
		{
			return obj1 == DBNull.Value?(decimal)0:(decimal)obj1;
		}

		#endregion
		public DataSet VratVlastnosti(DataSet pole) {return null;}
		/// <summary>
		/// The change methods above call this once, at their end, to persist the edited dataset.
		/// </summary>
		public void UlozVlastnosti(DataSet hodnoty){UpdateVlastnosti(hodnoty);}
		/// <summary>
		/// The node type is ignored; both overloads build the same iterator.
		/// </summary>
		public IIterator CreateChildIterator(TYP_UZLU typ_uzlu){return CreateChildIterator();}
		/// <summary>
		/// Each call creates a new iterator and resets it before returning.
		/// </summary>
		public IIterator CreateChildIterator()
		{
			IteratorPolozkaRozpoctu it = new IteratorPolozkaRozpoctu(this);
			it.Reset();
			return it;
		}
		public TYP_UZLU[] MozneTypyNasledniku	{get{return null;}}

		#region IDatasety_KVSR

		/// <summary>
		/// Each KVSR overload builds only the KV dataset; the SR output is always null and the SR
		/// matrix, flags and object code are not read.
		/// </summary>
		public void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV,out VypocetniDataset_SR datasetSR,int iKodMatriceKV,int iKodMatriceSR,int iKodVarianty,int Flags)
		{
			datasetSR = null;
			KV_VytvorVypocetniDataset(out datasetKV,iKodMatriceKV,iKodVarianty);
		}
		public void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV,out VypocetniDataset_SR datasetSR,int iKodMatriceKV,int iKodMatriceSR,int iKodVarianty,int Flags,int KodObjektuNO)
		{
			datasetSR = null;
			KV_VytvorVypocetniDataset(out datasetKV,iKodMatriceKV,iKodVarianty);
		}
		public void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV,out VypocetniDataset_SR datasetSR,int iKodMatriceKV,int iKodMatriceSR,int iKodVarianty)
		{
			datasetSR = null;
			KV_VytvorVypocetniDataset(out datasetKV,iKodMatriceKV,iKodVarianty);
		}
		public void SR_VytvorVypocetniDataset(out VypocetniDataset_SR datasetSR,int iKodMatriceKV,int iKodVarianty){datasetSR = null;}

		/// <summary>
		/// Builds the KV calculation dataset for this item: structure and formulas, all
		/// coefficients and this element's live structure, the latter two stored under the
		/// ExtendedProperties keys AllKoef and Struktura. Coefficients are filled for the nearest
		/// zkTypTridaRS node, then the item's saved KV unit prices overwrite CENA in matching POL
		/// rows and the dataset is recalculated.
		/// </summary>
		public void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV,int iKodMatriceKV,int iKodVarianty)
		{
			datasetKV = new VypocetniDataset_KV();
			modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(datasetKV,iKodMatriceKV,iKodVarianty);
			DataSet dsAllKoef = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiVsechnyKoeficienty(datasetKV,iKodVarianty);
			DataTable dtZivyStromL = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(this);
			datasetKV.ExtendedProperties.Add("KodPartnera",null);
			datasetKV.ExtendedProperties.Add("AllKoef",dsAllKoef);
			datasetKV.ExtendedProperties.Add("Struktura",dtZivyStromL);


			IPrvek pri = this;
			// Walks up from this item itself; if no node on the way has type zkTypTridaRS, pri
			// ends null and the KodRStrom access below throws.
			while(pri != null)
			{
				if(pri.TypPrvku == TYP_UZLU.zkTypTridaRS)
				{
					break;
				}
				pri = pri.Parent;
			}
			modulAspeServer.modulAspeSpravce.AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(datasetKV,null,null,((IRstrom)pri as IStavebniDil).KodRStrom);

			DataRow[] drowsL;

			string strwhere = string.Format("k_polozka = {0}",KodVety);
			DataSet dsL = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_kv_hodnoty",new string[]{"*"},strwhere);
			// With no saved KV values the method returns without running Prepocet_KVSR.
			if(dsL == null || dsL.Tables.Count == 0 || dsL.Tables[0].Rows.Count == 0) {return;}
			foreach(DataRow drow in dsL.Tables[0].Rows)
			{
				drowsL = ((DataTable)datasetKV.POL).Select("k_typ_pkv = "+drow["k_typ_pkv"].ToString());
				// Only the first POL row with the same k_typ_pkv receives the stored JC; values
				// without a matching row are dropped.
				if(drowsL.Length != 0 ){drowsL[0]["CENA"] = (decimal)drow["JC"];}
			}

			(new CVypocet_KVSR()).Prepocet_KVSR(datasetKV,null,ZpusobVypoctu.Puvodni,ZpusobVypoctu.Puvodni);
			return;
		}
		/// <summary>
		/// The assignment only changes the local parameter, so the caller's dataset is left as it
		/// was.
		/// </summary>
		public void KV_VlozAktHodnotyPolozkyDoDatasetu(VypocetniDataset_KV datasetKV,CVypocet_KVSR tridaVypocet,ZpusobVypoctu zpusobVyp)
		{
			datasetKV = null;
		}

		#endregion
	}// end of class
}// end of namespace 
