/*
 * Builds and refreshes the data behind an addenda grid for one budget item. Prepni and SetupGridu
 * fetch the addenda for kodObjektu and the item's addendum rows for kodPolozky from
 * iModulRozpocet, then call SetupDataGrid, SetupDataGridHead, SetupGeometry and RecountHeaders in
 * that order. BuildOuterData merges the two sources into this.data, one row per addendum, and in
 * category or group mode refills the shared assignment tables and the paired less-work tables.
 * RecountHeaders sums the quantities of this.data into dataHead, and UpdateMnozstvi raises change
 * events when those totals differ from the previously recorded ones.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Text;

using AspeSdilene;
using AspeServer.Interface;

using AspeClient.Tools;

namespace AspeClient.SdileneCtrls.MR
{
	/// <summary>
	/// Summary description for VykazVymerDodatky.
	/// </summary>
	public partial class VykazVymerDodatky
		: AspeBaseControl
	{
		/// <summary>
		/// Replaces this.data with a new DataSet on every call, so anything bound to the previous
		/// instance must be rebound. Each addendum in dataDodatek yields one row, filled from the
		/// matching dataPolozkyDod row when LookUpPolozka finds one. The second table of
		/// dataPolozkyDod is then appended and all changes accepted, after which the category and
		/// group side tables are rebuilt.
		/// </summary>
		private void BuildOuterData()
		{
			this.data = new DataSet( "r_polozky_dod" );
			DataTable table = new DataTable( "r_polozky_dod" );

			this.data.Tables.Add( table );
			table.Columns.Add( "typ_dodatku", System.Type.GetType( "System.Int32" ) );
			table.Columns.Add( "nazev", System.Type.GetType( "System.String" ) );
			table.Columns.Add( "mnozstvi", System.Type.GetType( "System.Double" ) );
			table.Columns.Add( "mnozstvi_prov", System.Type.GetType( "System.Double" ) );
			if( skupinyZBV || Reklamace )
				if( !kategoriePolDod )
					{
						table.Columns.Add( "k_skupiny_zbv", System.Type.GetType( "System.Decimal" ) );
						table.Columns.Add( "button_skupiny_zbv", System.Type.GetType( "System.Boolean" ) );
					}
			table.Columns.Add( "k_torlador_kateg_dod", System.Type.GetType( "System.Int32" ) );
			table.Columns.Add( "hodnota_torlador_kateg_dod", System.Type.GetType( "System.Decimal" ) );
			if( !kategoriePolDod )
				table.Columns.Add( "mnozstvi_skup_1", System.Type.GetType( "System.Decimal" ) );
			else
				table.Columns.Add( "mnozstvi_skup_1", System.Type.GetType( "System.Boolean" ) );
			if( skupinyZBV || Reklamace )
				if( kategoriePolDod )
				{
					table.Columns.Add( "k_skupiny_zbv", System.Type.GetType( "System.Decimal" ) );
					table.Columns.Add( "button_skupiny_zbv", System.Type.GetType( "System.Boolean" ) );
				}
			table.Columns.Add( "mnozstvi_skup_5", System.Type.GetType( "System.Decimal" ) );
			table.Columns.Add( "vymera", System.Type.GetType( "System.String" ) );
			table.Columns.Add( "kod", System.Type.GetType( "System.Int32" ) );
			table.Columns.Add( "razitko", System.Type.GetType( "System.Byte[]" ) );
			table.Columns.Add( "kod_dodatku", System.Type.GetType( "System.Int32" ) );
			table.Columns.Add( "uzavren", System.Type.GetType( "System.Boolean" ) );
            table.Columns.Add("muzunulovat", typeof(bool));
			if( RozlisovatZapocitatelne )
				table.Columns.Add( "zapocitatelne", System.Type.GetType( "System.Boolean" ) );
			if( Reklamace )
				table.Columns.Add( "SZ_reklamace", System.Type.GetType( "System.Boolean" ) );
			if( skupinyZBV )
				table.Columns.Add( "souvislost_s_vicepraci", System.Type.GetType( "System.Boolean" ) );

			//Vyprazdneni tabulky pro zatrideni do Kategorii
			if( kategoriePolDod && dataZatrideniKateg != null )
				this.dataZatrideniKateg.Clear();

			//Vyprazdneni tabulky pro zatrideni do Skupin
			if( skupinyZBV || Reklamace )
				if( dataZatrideniSkupinyZBV != null )
					this.dataZatrideniSkupinyZBV.Clear();
			// Counts the rows added to the new, initially empty table, so i always equals the grid
			// row index of new_row. It is stored as cisloRadku in the assignment tables to tie
			// each assignment back to its grid row.
			int i = 0;
			// An empty filter with sort "znacka" returns every addendum ordered by znacka;
			// nastavEnProKonkretniDodatek relies on the same ordering to map an addendum code to a
			// row index.
			foreach( DataRow row in this.dataDodatek.Tables[0].Select( "", "znacka" ) )
			{
				DataRow new_row = table.NewRow();

				// Trailing spaces are trimmed before joining, e.g. znacka "D1  " and nazev "Extra
				// " give "D1 - Extra".
				new_row[ "nazev" ] = row[ "znacka" ].ToString().TrimEnd() + " - " + row[ "nazev" ].ToString().TrimEnd();
				// kod -1 and k_torlador_kateg_dod -1 mark an addendum that has no row for this
				// item; both are overwritten when a match is found below.
				new_row[ "kod" ] = -1;
				new_row[ "kod_dodatku" ] = row[ "kod" ];
				new_row[ "typ_dodatku" ] = row[ "typ_dodatku" ];
				new_row[ "uzavren" ] = row[ "uzavren" ];
				new_row[ "k_torlador_kateg_dod" ] = -1;

				if( skupinyZBV || Reklamace )
					new_row[ "k_skupiny_zbv" ] = -1;

				if( kategoriePolDod )
					new_row[ "mnozstvi_skup_1" ] = false;

				int ix;

				// LookUpPolozka compares the addendum's kod with k_dodatek in dataPolozkyDod and
				// returns the first matching row index, or -1 when the item has no row in this
				// addendum.
				if( ( ix = this.LookUpPolozka( System.Convert.ToInt32( row[ "kod" ] ) ) ) != -1 )
				{
					new_row[ "mnozstvi" ] = this.dataPolozkyDod.Tables[0].Rows[ ix ][ "mnozstvi" ];
					new_row[ "mnozstvi_prov" ] = this.dataPolozkyDod.Tables[0].Rows[ ix ][ "mnozstvi_prov" ];
					// A null category key is stored as -1, so the column uses the same "no
					// category" value as unmatched rows.
					new_row[ "k_torlador_kateg_dod" ] = ( this.dataPolozkyDod.Tables[0].Rows[ ix ][ "k_torlador_kateg_dod" ] == DBNull.Value ) ? -1 : this.dataPolozkyDod.Tables[0].Rows[ ix ][ "k_torlador_kateg_dod" ];
					new_row[ "hodnota_torlador_kateg_dod" ] = this.dataPolozkyDod.Tables[0].Rows[ ix ][ "hodnota_torlador_kateg_dod" ];
					new_row[ "mnozstvi_skup_1" ] = this.dataPolozkyDod.Tables[0].Rows[ ix ][ "mnozstvi_skup_1" ];
					new_row[ "mnozstvi_skup_5" ] = this.dataPolozkyDod.Tables[0].Rows[ ix ][ "mnozstvi_skup_5" ];
					new_row[ "vymera" ] = this.dataPolozkyDod.Tables[0].Rows[ ix ][ "vymera" ];
					new_row[ "kod" ] = this.dataPolozkyDod.Tables[0].Rows[ ix ][ "kod" ];
					new_row[ "razitko" ] = this.dataPolozkyDod.Tables[0].Rows[ ix ][ "razitko" ];
                    new_row["muzunulovat"] = this.dataPolozkyDod.Tables[0].Rows[ix]["muzunulovat"];
					if( skupinyZBV )
						new_row[ "souvislost_s_vicepraci" ] = this.dataPolozkyDod.Tables[0].Rows[ ix ][ "souvislost_s_vicepraci" ];

					//zjisteni, do kterych kategorii byla polozka zatridena
					if( kategoriePolDod )
					{
						// A null hotovo counts as not done (false).
						if( this.dataPolozkyDod.Tables[0].Rows[ ix ][ "hotovo" ] == DBNull.Value )
							new_row[ "mnozstvi_skup_1" ] = false;
						else
							new_row[ "mnozstvi_skup_1" ] = this.dataPolozkyDod.Tables[0].Rows[ ix ][ "hotovo" ];
                        // One server call per matched addendum loads the item's category
                        // assignments; their rows are appended to dataZatrideniKateg below.
                        DataTable dataPolDodKategDod = iModulRozpocet.VratPolozkyDodKategDod(Convert.ToInt32(this.dataPolozkyDod.Tables[0].Rows[ix]["kod"])).Tables[0];
						// Creation of the DataTable
						if( this.dataZatrideniKateg == null )
						{
							// Created only on first use. On later builds it is cleared at the
							// start instead, so within one build it accumulates the assignments of
							// all matched addenda.
							this.dataZatrideniKateg = new DataTable();
							this.dataZatrideniKateg.Columns.Add("kodDod",typeof(int));
							this.dataZatrideniKateg.Columns.Add("kodKategDod",typeof(int));
							this.dataZatrideniKateg.Columns.Add("mnozstvi",typeof(decimal));
							this.dataZatrideniKateg.Columns.Add("zmena",typeof(bool));
							this.dataZatrideniKateg.Columns.Add("cisloRadku",typeof(int));
							this.dataZatrideniKateg.Columns.Add("kodPolDodKategDod", typeof(int));
						}
				
						foreach( DataRow row1 in dataPolDodKategDod.Rows )
						{
							DataRow newRow = this.dataZatrideniKateg.NewRow();
							newRow["kodDod"] = Convert.ToInt32(this.dataPolozkyDod.Tables[0].Rows[ix]["kod"]);
							newRow["kodPolDodKategDod"] = row1["kod"];
							newRow["kodKategDod"] = row1["k_kateg_dod"];
							newRow["mnozstvi"] = row1["mnozstvi"];
							newRow["zmena"] = false;
							// Links this assignment row to its grid row through the running index
							// i.
							newRow["cisloRadku"] = i;
							this.dataZatrideniKateg.Rows.Add(newRow);
						}
				
						// The number of assignments for this item decides the key shown: exactly
						// one gives its kodKategDod (column index 1), none gives -1, and two or
						// more give -2. For example, an item split into two categories shows -2.
						if( this.dataZatrideniKateg.Select( "kodDod = " + Convert.ToInt32(this.dataPolozkyDod.Tables[0].Rows[ix]["kod"]) ).Length == 1 )
							new_row[ "k_torlador_kateg_dod" ] = this.dataZatrideniKateg.Select( "kodDod = " + Convert.ToInt32(this.dataPolozkyDod.Tables[0].Rows[ix]["kod"]) )[0][ 1 ];
						else if( this.dataZatrideniKateg.Select( "kodDod = " + Convert.ToInt32(this.dataPolozkyDod.Tables[0].Rows[ix]["kod"]) ).Length == 0 )
							new_row[ "k_torlador_kateg_dod" ] = -1;
						else
							new_row[ "k_torlador_kateg_dod" ] = -2;
					}
					if( skupinyZBV || Reklamace )
					{
						//zjisteni, do kterych skupin byla polozka zatridena
						DataTable dataPolDodSkupinyZBV = null;
						// Reklamace mode loads group assignments through VratPolozkySkupinyZBVSZ
						// instead. In both cases the group key k_skupina_dod is stored in the
						// column named kodKategDod.
						if( !this.Reklamace )
							dataPolDodSkupinyZBV = iModulRozpocet.VratPolozkySkupinyZBV( Convert.ToInt32(this.dataPolozkyDod.Tables[0].Rows[ix]["kod"]) ).Tables[0];
						else
							dataPolDodSkupinyZBV = iModulRozpocet.VratPolozkySkupinyZBVSZ( Convert.ToInt32(this.dataPolozkyDod.Tables[0].Rows[ix]["kod"]) ).Tables[0];
						// Creation of the DataTable
						if( this.dataZatrideniSkupinyZBV == null )
						{
							this.dataZatrideniSkupinyZBV = new DataTable();
							this.dataZatrideniSkupinyZBV.Columns.Add("kodDod",typeof(int));
							this.dataZatrideniSkupinyZBV.Columns.Add("kodKategDod",typeof(int));
							this.dataZatrideniSkupinyZBV.Columns.Add("mnozstvi",typeof(decimal));
							this.dataZatrideniSkupinyZBV.Columns.Add("zmena",typeof(bool));
							this.dataZatrideniSkupinyZBV.Columns.Add("cisloRadku",typeof(int));
							this.dataZatrideniSkupinyZBV.Columns.Add("kodPolDodKategDod", typeof(int));
						}
				
						foreach( DataRow row1 in dataPolDodSkupinyZBV.Rows )
						{
							DataRow newRow = this.dataZatrideniSkupinyZBV.NewRow();
							newRow["kodDod"] = Convert.ToInt32(this.dataPolozkyDod.Tables[0].Rows[ix]["kod"]);
							newRow["kodPolDodKategDod"] = row1["kod"];
							newRow["kodKategDod"] = row1["k_skupina_dod"];
							newRow["mnozstvi"] = row1["mnozstvi"];
							newRow["zmena"] = false;
							newRow["cisloRadku"] = i;
							this.dataZatrideniSkupinyZBV.Rows.Add(newRow);
						}
				
						// Uses the same rule as the category key: one group gives its key, none
						// gives -1, and several give -2.
						if( this.dataZatrideniSkupinyZBV.Select( "kodDod = " + Convert.ToInt32(this.dataPolozkyDod.Tables[0].Rows[ix]["kod"]) ).Length == 1 )
							new_row[ "k_skupiny_zbv" ] = this.dataZatrideniSkupinyZBV.Select( "kodDod = " + Convert.ToInt32(this.dataPolozkyDod.Tables[0].Rows[ix]["kod"]) )[0][ 1 ];
						else if( this.dataZatrideniSkupinyZBV.Select( "kodDod = " + Convert.ToInt32(this.dataPolozkyDod.Tables[0].Rows[ix]["kod"]) ).Length == 0 )
							new_row[ "k_skupiny_zbv" ] = -1;
						else
							new_row[ "k_skupiny_zbv" ] = -2;
					}
					if( RozlisovatZapocitatelne )
						new_row[ "zapocitatelne" ] = this.dataPolozkyDod.Tables[0].Rows[ ix ][ "zapocitatelne" ] is bool ? Convert.ToBoolean(this.dataPolozkyDod.Tables[0].Rows[ ix ][ "zapocitatelne" ]) : true;
					if( Reklamace )
						new_row[ "SZ_reklamace" ] = this.dataPolozkyDod.Tables[0].Rows[ ix ][ "SZ_reklamace" ] is bool ? Convert.ToBoolean(this.dataPolozkyDod.Tables[0].Rows[ ix ][ "SZ_reklamace" ]) : false;
					if( skupinyZBV )
						new_row[ "souvislost_s_vicepraci" ] = this.dataPolozkyDod.Tables[0].Rows[ ix ][ "souvislost_s_vicepraci" ] is bool ? Convert.ToBoolean(this.dataPolozkyDod.Tables[0].Rows[ ix ][ "souvislost_s_vicepraci" ]) : true;
				}
				else if( Reklamace )
					new_row["SZ_reklamace"] = false;

				table.Rows.Add( new_row );
				i++;
			}

			// Copy is needed because a DataTable already owned by dataPolozkyDod cannot be added
			// to a second DataSet without an ArgumentException.
			this.data.Tables.Add( this.dataPolozkyDod.Tables[1].Copy() );

			// Marks every row as unchanged, so later row states reflect only user edits.
			this.data.AcceptChanges();

			//Napneni Table Menepraci
			if( kategoriePolDod && dataZatrideniKateg != null && dataZatrideniKateg.Rows.Count != 0 )
			{
				// Joins every kodPolDodKategDod into a list, e.g. 12, 15 becomes "12, 15". The
				// same list is used in the IN clause and as the string argument of the procedure.
				// The Rows.Count check above guarantees the list is not empty.
				StringBuilder stCommand = new StringBuilder( "" );
				foreach( DataRow rr1 in this.dataZatrideniKateg.Rows )
				{
					if( stCommand.Length != 0 )
						stCommand.Append( ", " );
					stCommand.Append( rr1[ "kodPolDodKategDod" ].ToString() );
				}
				DataSet ds1 = iVar.ProvedPrikazVracejiciData( 
@"
                    if exists(select 1 from r_polozky_dod_kateg_dod_meneprace where k_polozka_dod_kateg_dod in (" + stCommand.ToString() + @") )
                        exec usp_parMpVp__list_parovanych_Mp " + ((IRstrom)this.iVar).KodVety + ", '" + stCommand.ToString() + @"'" );

				//Definice Table, pokud jeste neexistuje, nebo Vyprazdneni stavajici
				if( this.dataPolozkyMeneprace == null )
				{
					this.dataPolozkyMeneprace = new DataTable();
					this.dataPolozkyMeneprace.Columns.Add( "OBJmax_cesta_objektu", typeof( string ) );
					this.dataPolozkyMeneprace.Columns.Add( "OBJmax_cesta_objektu_nazev", typeof( string ) );
					this.dataPolozkyMeneprace.Columns.Add( "pol_znacka", typeof( string ) );
					this.dataPolozkyMeneprace.Columns.Add( "pol_nazev", typeof( string ) );
					this.dataPolozkyMeneprace.Columns.Add( "pol_varianta", typeof( string ) );
					this.dataPolozkyMeneprace.Columns.Add( "pol_joc", typeof( decimal ) );
					this.dataPolozkyMeneprace.Columns.Add( "pol_mj", typeof( string ) );
					this.dataPolozkyMeneprace.Columns.Add( "k_kateg_dod", typeof( int ) );
					this.dataPolozkyMeneprace.Columns.Add( "k_polozka_dod_meneprace", typeof( int ) );
					this.dataPolozkyMeneprace.Columns.Add( "mnozstvi_meneprace", typeof( decimal ) );
					this.dataPolozkyMeneprace.Columns.Add( "mnozstvi_viceprace", typeof( decimal ) );
					this.dataPolozkyMeneprace.Columns.Add( "mnozstvi_sparovane", typeof( decimal ) );
					this.dataPolozkyMeneprace.Columns.Add("mnozstvi_nesparovane", typeof(decimal));
					this.dataPolozkyMeneprace.Columns.Add( "zmena", typeof( bool ) );
				}
				else
					this.dataPolozkyMeneprace.Clear();

				if( ds1 != null && ds1.Tables.Count > 0 )
				{
					foreach( DataRow rs1 in ds1.Tables[ 0 ].Rows )
					{
						DataRow newRow1 = this.dataPolozkyMeneprace.NewRow();
						newRow1[ "OBJmax_cesta_objektu" ] = rs1[ "OBJmax_cesta_objektu" ];
						newRow1[ "OBJmax_cesta_objektu_nazev" ] = rs1[ "OBJmax_cesta_objektu_nazev" ];
						newRow1[ "pol_znacka" ] = rs1[ "znacka" ];
						newRow1[ "pol_nazev" ] = rs1[ "nazev" ];
						newRow1[ "pol_varianta" ] = rs1[ "varianta" ];
						newRow1[ "pol_joc" ] = rs1[ "joc" ];
						newRow1[ "pol_mj" ] = rs1[ "mj" ];
						// k_kateg_dod receives the assignment row key k_polozka_dod_kateg_dod, not
						// the category key itself.
						newRow1[ "k_kateg_dod" ] = rs1[ "k_polozka_dod_kateg_dod" ];
						newRow1[ "k_polozka_dod_meneprace" ] = rs1[ "k_polozka_dod_meneprace" ];
						newRow1[ "mnozstvi_meneprace" ] = rs1[ "mnozstvi_meneprace" ];
						newRow1[ "mnozstvi_viceprace" ] = rs1[ "mnozstvi_viceprace" ];
						newRow1[ "mnozstvi_sparovane" ] = rs1[ "mnozstvi_sparovane" ];
						// The unpaired quantity is -(paired + less-work quantity); e.g. paired 3
						// and DODATEK_Meneprace_mnozstvi -5 give -(3 + -5) = 2. A DBNull in either
						// column makes the decimal cast throw.
						newRow1[ "mnozstvi_nesparovane" ] = -( ( decimal )rs1[ "mnozstvi_sparovane" ] + ( decimal )rs1[ "DODATEK_Meneprace_mnozstvi" ] );
						newRow1[ "zmena" ] = false;
						this.dataPolozkyMeneprace.Rows.Add( newRow1 );
					}
				}
			}
			else if( kategoriePolDod )//Definice Table, pokud jeste neexistuje, nebo Vyprazdneni stavajici
			{
				if( this.dataPolozkyMeneprace == null )
				{
					this.dataPolozkyMeneprace = new DataTable();
					this.dataPolozkyMeneprace.Columns.Add( "OBJmax_cesta_objektu", typeof( string ) );
					this.dataPolozkyMeneprace.Columns.Add( "OBJmax_cesta_objektu_nazev", typeof( string ) );
					this.dataPolozkyMeneprace.Columns.Add( "pol_znacka", typeof( string ) );
					this.dataPolozkyMeneprace.Columns.Add( "pol_nazev", typeof( string ) );
					this.dataPolozkyMeneprace.Columns.Add( "pol_varianta", typeof( string ) );
					this.dataPolozkyMeneprace.Columns.Add( "pol_joc", typeof( decimal ) );
					this.dataPolozkyMeneprace.Columns.Add( "pol_mj", typeof( string ) );
					this.dataPolozkyMeneprace.Columns.Add( "k_kateg_dod", typeof( int ) );
					this.dataPolozkyMeneprace.Columns.Add( "k_polozka_dod_meneprace", typeof( int ) );
					this.dataPolozkyMeneprace.Columns.Add( "mnozstvi_meneprace", typeof( decimal ) );
					this.dataPolozkyMeneprace.Columns.Add( "mnozstvi_viceprace", typeof( decimal ) );
					this.dataPolozkyMeneprace.Columns.Add( "mnozstvi_sparovane", typeof( decimal ) );
					this.dataPolozkyMeneprace.Columns.Add( "mnozstvi_nesparovane", typeof( decimal ) );
					this.dataPolozkyMeneprace.Columns.Add( "zmena", typeof( bool ) );
				}
				else
					this.dataPolozkyMeneprace.Clear();
			}
			//Napneni Table Menepraci
			if( skupinyZBV && dataZatrideniSkupinyZBV != null && dataZatrideniSkupinyZBV.Rows.Count != 0 )
			{
				StringBuilder stCommand = new StringBuilder( "" );
				foreach( DataRow rr1 in this.dataZatrideniSkupinyZBV.Rows )
				{
					if( stCommand.Length != 0 )
						stCommand.Append( ", " );
					stCommand.Append( rr1[ "kodPolDodKategDod" ].ToString() );
				}
				// Uses the same pattern as the category query, but checks
				// r_polozky_dod_skupiny_dod_vazba for the multi-work group keys and calls the
				// group variant of the procedure.
				DataSet ds1 = iVar.ProvedPrikazVracejiciData( 
@"
	                if exists(select 1 from r_polozky_dod_skupiny_dod_vazba where k_polozka_dod_skupiny_dod_viceprace in ( " + stCommand.ToString() + @"))
                        exec usp_parMpVp__list_parovanych_Mp_SkupZBV " + ((IRstrom)this.iVar).KodVety + ", '" + stCommand.ToString() + @"'" );

				//Definice Table, pokud jeste neexistuje, nebo Vyprazdneni stavajici
				if( this.dataPolMenepraceSkupinyZBV == null )
				{
					this.dataPolMenepraceSkupinyZBV = new DataTable();
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "OBJmax_cesta_objektu", typeof( string ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "OBJmax_cesta_objektu_nazev", typeof( string ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "pol_znacka", typeof( string ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "pol_nazev", typeof( string ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "pol_varianta", typeof( string ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "pol_joc", typeof( decimal ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "pol_mj", typeof( string ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "k_kateg_dod", typeof( int ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "k_polozka_dod_meneprace", typeof( int ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "mnozstvi_meneprace", typeof( decimal ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "mnozstvi_viceprace", typeof( decimal ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "mnozstvi_sparovane", typeof( decimal ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add("mnozstvi_nesparovane", typeof(decimal));
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "zmena", typeof( bool ) );
				}
				else
					this.dataPolMenepraceSkupinyZBV.Clear();

				if( ds1 != null && ds1.Tables.Count > 0 )
				{
					foreach( DataRow rs1 in ds1.Tables[ 0 ].Rows )
					{
						DataRow newRow1 = this.dataPolMenepraceSkupinyZBV.NewRow();
						newRow1[ "OBJmax_cesta_objektu" ] = rs1[ "OBJmax_cesta_objektu" ];
						newRow1[ "OBJmax_cesta_objektu_nazev" ] = rs1[ "OBJmax_cesta_objektu_nazev" ];
						newRow1[ "pol_znacka" ] = rs1[ "znacka" ];
						newRow1[ "pol_nazev" ] = rs1[ "nazev" ];
						newRow1[ "pol_varianta" ] = rs1[ "varianta" ];
						newRow1[ "pol_joc" ] = rs1[ "joc" ];
						newRow1[ "pol_mj" ] = rs1[ "mj" ];
						// Here k_kateg_dod holds the multi-work group assignment key and
						// k_polozka_dod_meneprace holds the less-work group key.
						newRow1[ "k_kateg_dod" ] = rs1[ "k_polozka_dod_skupiny_dod_viceprace" ];
						newRow1[ "k_polozka_dod_meneprace" ] = rs1[ "k_polozka_dod_skupiny_dod_meneprace" ];
						newRow1[ "mnozstvi_meneprace" ] = rs1[ "mnozstvi_meneprace" ];
						newRow1[ "mnozstvi_viceprace" ] = rs1[ "mnozstvi_viceprace" ];
						newRow1[ "mnozstvi_sparovane" ] = rs1[ "mnozstvi_sparovane" ];
						newRow1[ "mnozstvi_nesparovane" ] = -( ( decimal )rs1[ "mnozstvi_sparovane" ] + ( decimal )rs1[ "DODATEK_Meneprace_mnozstvi" ] );
						newRow1[ "zmena" ] = false;
						this.dataPolMenepraceSkupinyZBV.Rows.Add( newRow1 );
					}
				}
			}
			else if( skupinyZBV )//Definice Table, pokud jeste neexistuje, nebo Vyprazdneni stavajici
			{
				if( this.dataPolMenepraceSkupinyZBV == null )
				{
					this.dataPolMenepraceSkupinyZBV = new DataTable();
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "OBJmax_cesta_objektu", typeof( string ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "OBJmax_cesta_objektu_nazev", typeof( string ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "pol_znacka", typeof( string ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "pol_nazev", typeof( string ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "pol_varianta", typeof( string ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "pol_joc", typeof( decimal ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "pol_mj", typeof( string ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "k_kateg_dod", typeof( int ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "k_polozka_dod_meneprace", typeof( int ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "mnozstvi_meneprace", typeof( decimal ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "mnozstvi_viceprace", typeof( decimal ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "mnozstvi_sparovane", typeof( decimal ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "mnozstvi_nesparovane", typeof( decimal ) );
					this.dataPolMenepraceSkupinyZBV.Columns.Add( "zmena", typeof( bool ) );
				}
				else
					this.dataPolMenepraceSkupinyZBV.Clear();
			}
		}

		/// <summary>
		/// prepne data v gridu na jiny objekt
		/// </summary>
		[Modify( "PS", "8.3.2005", TypUpravy.Corrected, Popis = "opravena podminka if kodPolozky muze byt == -1" )]private void Prepni()
		{
			//uklad v paze ze je viditelny vubecny objekt
			if( this.kodObjektu != ( -1 ) && this.iModulRozpocet != null )
			{
				//ziskani dat
				this.dataDodatek = this.iModulRozpocet.VratSouvisejiciDodatky( this.kodObjektu, 0 );
				// Addenda are fetched by object code, but the item's addendum rows by item code.
				// pocetDodatku counts those item rows and falls back to 0 when nothing or no table
				// is returned.
				this.dataPolozkyDod = this.iModulRozpocet.VratSouvisejiciPolozkyDodatku( this.kodPolozky );
				this.pocetDodatku = ( this.dataPolozkyDod == null ) || ( this.dataPolozkyDod.Tables.Count == 0 ) ? 0 : this.dataPolozkyDod.Tables[ 0 ].Rows.Count;

				//nastaveni dat
				this.SetupDataGrid();
				// RecountHeaders runs last because it reads this.data and dataHead, both of which
				// the setup calls before it prepare. Nothing runs while kodObjektu is -1 or no
				// module is set.
				this.SetupDataGridHead();
				//nastaveni geometrie
				this.SetupGeometry( true );
				//pocitani hodnot
				this.RecountHeaders();
			}
		}
        /// <summary>
        /// Jedine vhodna metoda pro metodu WizardGeneratoru.SetupDodatky... mzs
        /// </summary>
        public void SetupGridu()
        {
            //uklad v paze ze je viditelny vubecny objekt
            if (this.kodObjektu != (-1) && this.iModulRozpocet != null)
            {
                //ziskani dat
                this.dataDodatek = this.iModulRozpocet.VratSouvisejiciDodatky(this.kodObjektu, 0);
                // This is the same fetch and setup sequence as Prepni, exposed publicly.
                this.dataPolozkyDod = this.iModulRozpocet.VratSouvisejiciPolozkyDodatku(this.kodPolozky);
                this.pocetDodatku = (this.dataPolozkyDod == null) || (this.dataPolozkyDod.Tables.Count == 0) ? 0 : this.dataPolozkyDod.Tables[0].Rows.Count;

                //nastaveni dat
                this.SetupDataGrid();
                this.SetupDataGridHead();
                //nastaveni geometrie
                this.SetupGeometry(true);
                //pocitani hodnot
                this.RecountHeaders();
            }
        }

		/// <summary>
		/// vyhledani polozky, resp. jejiho cisla radku v tabulce
		/// </summary>
        /// <param name="kodDodatku">kod</param>
		/// <returns>vraci -1 pokud se polozka v tabulce nenachazi</returns>
        private int LookUpPolozka( int kodDodatku )
		{
			// Linear scan; the first row whose k_dodatek matches wins. It assumes dataPolozkyDod
			// has at least one table.
			for( int i = 0; i <= this.dataPolozkyDod.Tables[ 0 ].Rows.Count - 1; i++ )
			{
				if( System.Convert.ToInt32( this.dataPolozkyDod.Tables[ 0 ].Rows[ i ][ "k_dodatek" ] ) == kodDodatku )
				{
					return i;
				}
			}
			return -1;
		}

        /// <summary>
        /// The first call only records a baseline and raises nothing. Later calls raise the event
        /// for each value that differs exactly from the stored one, then store all three. For
        /// example, (5, 8, 8) followed by (5, 9, 8) raises only the billable-quantity event.
        /// </summary>
        private void UpdateMnozstvi( double mp, double m1, double m2 )
		{
			if( this.puvodniMnozstviPrirazeno == true )
			{
				if( mp != this.puvodniMnozstviPuvodni )
					this.GenerateMnozstviPuvodniChanged();
				if( m1 != this.puvodniMnozstviFakturovatelne )
					this.GenerateMnozstviFakturovatelneChanged();
				if( m2 != this.puvodniMnozstviProveditelne )
					this.GenerateMnozstviProveditelneChanged();
			}
			else
				this.puvodniMnozstviPrirazeno = true;

			this.puvodniMnozstviPuvodni = mp;
			this.puvodniMnozstviFakturovatelne = m1;
			this.puvodniMnozstviProveditelne = m2;
		}

        private void RecountHeaders()
		{
			// m1 sums mnozstvi of rows with typ_dodatku >= 2, and m2 sums mnozstvi_prov of rows
			// with typ_dodatku >= 1; m3 and m4 hold the base values from head row 1.
			decimal m1;
			m1 = new decimal();
			decimal m2;
			m2 = new decimal();
			decimal m3;
			m3 = new decimal();
			decimal m4;
			m4 = new decimal();
			decimal db;

			if( data == null )
				return;

			this.dataHead.Tables[ 0 ].Rows[ 1 ][ 3 ] = this.dataHead.Tables[ 0 ].Rows[ 1 ][ 2 ];

			for( int i = 0; i < data.Tables[ 0 ].Rows.Count; i++ )
			{
				int typ = System.Convert.ToInt32( this.data.Tables[ 0 ].Rows[ i ][ "typ_dodatku" ] );

				// A DBNull cell makes Convert.ToDecimal throw InvalidCastException, which is
				// swallowed, so empty cells count as zero.
				try
				{
					if( typ >= 2 )
						m1 += System.Convert.ToDecimal( data.Tables[ 0 ].Rows[ i ][ "mnozstvi" ] );
				}
				catch( InvalidCastException )
				{
				}
				try
				{
					if( typ >= 1 )
						m2 += System.Convert.ToDecimal( data.Tables[ 0 ].Rows[ i ][ "mnozstvi_prov" ] );
				}
				catch( InvalidCastException )
				{}
			}
			try
			{
				m3 = System.Convert.ToDecimal( this.dataHead.Tables[ 0 ].Rows[ 1 ][ 2 ] );
				// Totals include the base, e.g. base 10, one type-2 row with mnozstvi 2 /
				// mnozstvi_prov 1 and one type-1 row with mnozstvi_prov 3 give m1 = 12 and m2 =
				// 14.
				m1 += m3;
			}
			catch( InvalidCastException )
			{}
			try
			{
				m4 = System.Convert.ToDecimal( this.dataHead.Tables[ 0 ].Rows[ 1 ][ 3 ] );
				m2 += m4;
			}
			catch( InvalidCastException )
			{}
			this.dataHead.Tables[ 0 ].Rows[ 0 ][ 2 ] = m1;
			this.dataHead.Tables[ 0 ].Rows[ 0 ][ 3 ] = m2;

			// Writing m3 and m4 back turns an empty base cell into 0.
			this.dataHead.Tables[ 0 ].Rows[ 1 ][ 2 ] = m3;
			this.dataHead.Tables[ 0 ].Rows[ 1 ][ 3 ] = m4;

			try
			{
				db = System.Convert.ToDecimal( this.dataHead.Tables[ 0 ].Rows[ 1 ][ 2 ] );
			}
			catch( InvalidCastException )
			{
				db = 0;
			}
			// Reports the base, billable total and feasible total, in that order.
			this.UpdateMnozstvi( ( double )db, ( double )m1, ( double )m2 );
		}

		/// <summary>
		/// Pokus o nastaveni editace do konkretniho dodatku podle jeho kodu
		/// </summary>
		/// <param name="kodDod">Kod dodatku</param>
		public void nastavEnProKonkretniDodatek( int kodDod )
		{
			// The flag is set even when no addendum with kodDod is found.
			jeRealizace = true;//Nastaveni, ze se jedna o realizaci, a tudiz pri dalsim zcitatelnovani se vyvola kontrola
			if( dataDodatek != null )
				dataDodatek.Tables[ 0 ].DefaultView.Sort = "znacka";
			if( dataDodatek != null && dataDodatek.Tables[ 0 ].Rows.Count > 0 )
			{
				int i = 0;
				//Hledani cislo Rowu s kodem Dodatku
				foreach( DataRow dr in dataDodatek.Tables[ 0 ].DefaultView.ToTable().Rows )
				{
					// The loop does not stop at a match; if several rows carry kodDod, the last
					// one is selected. The direct (int) cast requires kod to be an Int32 column.
					if( ( int )dr[ "kod" ] == kodDod )
					{
						vybranyDodatek = i;
						this.c1TrueDBGridData.Focus();
						c1TrueDBGridData.Row = vybranyDodatek;
					}
					i++;
				}
			}
		}
	}
}
