/*
 * Extends the generic grid with the filter, source table and sort text for directory nodes. The
 * caller sets node type, parent code, language, position index and, for materials, a mark filter
 * or lists of tree positions and attribute conditions. Filters keep rows in the chosen language or
 * with no language, then narrow them by parent DZ, aggregation subtree or material tree position.
 * Without a requested sort, a default on the node's znacka column and kod is used.
 */
using System;
using System.Data;
using System.Collections;
using AspeServer.Interface;
using System.Data.SqlClient;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
	public class dzXGrid : AspeServer.Jadro.xgrid
	{
		private TYP_UZLU _typUzlu;
		/// <summary>
		/// -1 until KodPredchoziho is set; it feeds the k_dz and kod conditions of the filter.
		/// </summary>
		private int _kodPredchoziho = -1;
		/// <summary>
		/// Language key, 1 unless set through _kodJazyku; rows with this k_jazyk or none pass the
		/// filter.
		/// </summary>
		private int kodJazyku = 1;
		/// <summary>
		/// Dotted tree position, e.g. 3.1.2; whether it holds a dot decides how aggregations are
		/// filtered.
		/// </summary>
		private string _indexPozice = "";
		private bool filterPodleZnacky = false;
		private string znackaAgregace = "";
		/// <summary>
		/// Tree positions whose materials are listed; used only with the dz_hmoty_atributy
		/// configuration.
		/// </summary>
		private ArrayList filterUzlePole;
		/// <summary>
		/// Each item is an object[] of kind (0 numeric, 1 text, 2 enumerated), attribute type codes
		/// and a condition or value.
		/// </summary>
		private ArrayList filterAtributyPole;

		public dzXGrid(string configName): base(configName)
		{
		}

		public int _kodJazyku
		{
			set
			{
				this.kodJazyku = value;
			}
		}

		public int KodPredchoziho
		{
			set
			{this._kodPredchoziho = value;}
		}

		public TYP_UZLU TypUzlu
		{
			set
			{this._typUzlu = value;}
		}

		public string IndexPozice
		{
			set
			{
				this._indexPozice = value;
			}
		}

		public bool _filterPodleZnacky
		{
			get
			{
				return filterPodleZnacky;
			}
			set
			{
				this.filterPodleZnacky = value;
			}
		}

		public string _znackaAgregace
		{
			get
			{
				return this.znackaAgregace;			  
			}
			set
			{
				znackaAgregace = value;
			}
		}

		public ArrayList _filterUzlePole
		{
			get
			{
				return this.filterUzlePole;
			}
			set
			{
				this.filterUzlePole = value;
			}
		}

		public ArrayList _filterAtributyPole
		{
			get
			{
				return this.filterAtributyPole;
			}
			set
			{
				this.filterAtributyPole = value;
			}
		}

		[AspeSdilene.ModifyAttribute("HO","9.11.2004", AspeSdilene.TypUpravy.OPRAVA ,Popis="oprava chyby pri zobrazovani neuplnych polozek")]
		protected override string SestavRetezecFiltrovacichSloupcu(NastaveniGridu nastaveni)
		{
			// AND is added only after a non-empty base filter, so an empty base yields just the
			// node condition.
			string filter = base.SestavRetezecFiltrovacichSloupcu(nastaveni);

			if(filter.Length > 0)
			{
				filter += " AND ";
			}
			switch (this._typUzlu)
			{
				case TYP_UZLU.DZ:
					filter += 
						string.Format("((k_jazyk is null)OR(k_jazyk = {0}))AND(k_predch is null) ",this.kodJazyku);
					break;

				case TYP_UZLU.AGREGACE:
					
					// A position without a dot is top level, so aggregations are matched by DZ
					// code; a deeper one, e.g. 2.4, matches structure nodes under 2.4, such as
					// 2.4.1, plus the node whose kod is the previous code.
					if(_indexPozice.IndexOf(".") == -1)
					{
						filter += 
							string.Format(" ((k_jazyk is null)OR(k_jazyk = {1}))AND(k_dz = {0}) "
							,_kodPredchoziho,kodJazyku);
					}
					else
					{
						filter += string.Format(
						"((k_jazyk is null)OR(k_jazyk = {1}))AND(k_str_dz = ANY"+
						"(SELECT kod FROM d_str_dz WHERE index_pozice LIKE '{0}.%'"+
						" OR kod={2})) "
							,this._indexPozice.Trim().Replace("'", "''"),this.kodJazyku,this._kodPredchoziho);
					}
					break;

				case TYP_UZLU.STRUKT_HMOTY:

					// Matches materials linked to the tree node at this position or to any node
					// beneath it.
					filter += string.Format(
						"((k_jazyk is null)OR(k_jazyk = {1}))AND(d_hmoty.kod = ANY" +
						"( SELECT k_hmoty from d_hmoty_strom_vazby where k_hmoty_strom" + 
						" in (SELECT kod FROM d_hmoty_strom WHERE index_pozice LIKE '{0}.%' or index_pozice = '{0}'))) "
						,this._indexPozice.Trim().Replace("'", "''"),this.kodJazyku,this._kodPredchoziho);
					break;

				case TYP_UZLU.HMOTA:					
					// The mark filter refers to d_hmoty_strom, which SestavRetezecRelaci joins in
					// only in this same case.
					if(_filterPodleZnacky)
					{
						// The LEFT(…, 2) test keeps tree nodes whose position starts with the
						// OTSKP-SPK root's index plus a dot, e.g. root 5 admits 5.1 and 5.1.3.
						filter += string.Format(
							" ((k_jazyk is null)OR(k_jazyk = {1}))" + 
							"AND(d_hmoty.k_dz = {0}) AND (d_hmoty_strom.znacka = '{2}') " + 
							"AND (d_hmoty_strom.k_dz = {0}) "+
							"AND (LEFT(d_hmoty_strom.index_pozice, 2) = " +
							 "(select top 1 LTRIM(RTRIM(index_pozice)) + '.'  from d_hmoty_strom where k_predch is null and LTRIM(RTRIM(znacka)) = 'OTSKP-SPK'))"
							,_kodPredchoziho, kodJazyku, _znackaAgregace.Trim().Replace("'", "''"));
					}                    
					else if(this._filterUzlePole != null && this._filterUzlePole.Count > 0 && this.configName == "dz_hmoty_atributy")
					{
						filter += string.Format("((k_jazyk is null)OR(k_jazyk = {0}))",this.kodJazyku);
						if(this._filterAtributyPole != null && this._filterAtributyPole.Count > 0)
						{
							filter += " and ";

							// Each condition becomes an EXISTS over d_hmoty_VHTA for the listed
							// attribute type codes, and consecutive conditions are joined by AND.
							for(int i = 0; i < this._filterAtributyPole.Count;i++)
							{
								object[] sloupecAVelikost = (object[])this._filterAtributyPole[i];
								switch((int)sloupecAVelikost[0])
								{
									case 0:
										// Element 2 is appended after NUM as written, so it must
										// hold an operator and operand, e.g. "> 10".
										filter += string.Format("exists(select kod from " +
											" d_hmoty_VHTA where uv_d_hmoty_d_hmoty_strom.kod = k_hmoty " +
											"and k_hmoty_VTA in ({0}) and NUM {1})"
											,sloupecAVelikost[1].ToString(),sloupecAVelikost[2]);
										break;
									case 1:
										filter += string.Format("exists(select kod from " +
											" d_hmoty_VHTA where uv_d_hmoty_d_hmoty_strom.kod = k_hmoty " +
											"and k_hmoty_VTA in ({0}) and TEXT {1})"
											,sloupecAVelikost[1].ToString(),sloupecAVelikost[2]);
										break;
									case 2:
										filter += string.Format("exists(select kod from " +
											" d_hmoty_VHTA where uv_d_hmoty_d_hmoty_strom.kod = k_hmoty " +
											"and k_hmoty_VTA in ({0}) and k_hmoty_atributy_vycet = {1})"
											,sloupecAVelikost[1].ToString(),sloupecAVelikost[2]);
										break;
								}
								if(i < this._filterAtributyPole.Count-1)
									filter += " and ";
							}
						}
					}
					else
					{
						filter += string.Format(
							" ((k_jazyk is null)OR(k_jazyk = {1}))" + 
							"AND(d_hmoty.k_dz = {0}) ",_kodPredchoziho,kodJazyku);
					}
					break;
				default:
					filter += 
						string.Format(" ((k_jazyk is null)OR(k_jazyk = {1}))AND(k_dz = {0}) "
						,_kodPredchoziho,kodJazyku);
					break;
			}
			return filter;
		}

  protected override string SestavRetezecRelaci() 
  {

	  // Adds the joins from d_hmoty through d_hmoty_strom_vazby to d_hmoty_strom; each entry is $,
	  // a table name, @ and its join condition.
	  if((_typUzlu == TYP_UZLU.HMOTA) && _filterPodleZnacky)
	  {
		  return (base.SestavRetezecRelaci() + 
			  "$d_hmoty_strom_vazby@d_hmoty.kod = d_hmoty_strom_vazby.k_hmoty" +
			  "$d_hmoty_strom@d_hmoty_strom.kod = d_hmoty_strom_vazby.k_hmoty_strom");        
	  }
	  return base.SestavRetezecRelaci();
  }

  protected override string SestavRetezecTable() 
  {
	  if(this._typUzlu == TYP_UZLU.HMOTA && this._filterUzlePole != null && 
		  this._filterUzlePole.Count > 0 &&
		  this.configName == "dz_hmoty_atributy" )
	  {
		  // Replaces the source with a derived table of distinct materials linked to any chosen
		  // tree position or its descendants, aliased uv_d_hmoty_d_hmoty_strom for the attribute
		  // filter.
		  string filter = "( " + 
		  "SELECT DISTINCT h.kod, h.znacka, h.sklad_cislo, h.jc, h.pc, " + 
		  "h.k_dodavatel, h.k_typ_pkv, h.k_mj " +
		  "FROM dbo.d_hmoty AS h LEFT OUTER JOIN " + 
		  "dbo.d_hmoty_strom_vazby AS v ON v.k_hmoty = h.kod LEFT OUTER " +
		  "JOIN dbo.d_hmoty_strom AS s ON s.kod = v.k_hmoty_strom " +
		  "where ";

		  // Positions are OR-ed, e.g. 1 and 3.2 give matches on 1, 1.%, 3.2 and 3.2.%.
		  for(int i = 0; i < this._filterUzlePole.Count; i++)
		  {
			 filter += string.Format("s.index_pozice LIKE '{0}.%' or s.index_pozice = '{0}' "
				 , this._filterUzlePole[i].ToString().Replace("'", "''"));
			  if(i < this.filterUzlePole.Count-1)
			  {
				 filter += " or ";
			  }

		  }
		  filter += ") uv_d_hmoty_d_hmoty_strom ";
		  return filter;
	  }
	  return base.SestavRetezecTable();
  }

		protected override string SestavRetezecTridicichSloupcu(NastaveniGridu nastaveni)
		{
			string trideni = "";
			bool klicTriden = false;

			string primaryKey = this.PrimaryKey;
			VzhledGridu vzhled = this.vzhled;
			// Each sort row's SortStatus is turned into SQL text; rows giving an empty direction
			// are skipped.
			for(int i=0;i<nastaveni.NastaveniTrideni.Rows.Count;i++)
			{
				string pomTrideni = StavTrideniSloupce2SQL((AspeServer.Interface.shared.SortStatus)nastaveni.
					NastaveniTrideni.Rows[i]["stav"]);

				if(pomTrideni.Length > 0)
				{
					VzhledGridu.NastaveniVzhleduRow radek = 
						(VzhledGridu.NastaveniVzhleduRow)vzhled.NastaveniVzhledu.
						Rows.Find(nastaveni.NastaveniTrideni.Rows[i][primaryKey]);

					string uniJmeno = radek["uniJmeno"].ToString();
					string[] sloupec = radek["sloupec"].ToString().Split(".".ToCharArray());

					// Only columns written as table.column are sorted; the key column goes by its
					// own name, others by their uniJmeno alias.
					if(sloupec.Length > 1)
					{
						if(trideni.Length > 0)
							trideni += ", ";
						trideni += string.Format(
							"{0} {1}"
							,sloupec[1] == primaryKey ? primaryKey : uniJmeno,pomTrideni);
						if(sloupec[1] == primaryKey)
							klicTriden = true;
					}
				}
			}

			string defKlic = primaryKey;

			// With no requested sort, the default becomes the node type's znacka column then kod,
			// but only if the grid's look contains that znacka column; otherwise the primary key
			// alone is used.
			if(trideni != null && trideni.Length == 0)
			{	
				switch(this._typUzlu)
				{
					case TYP_UZLU.DZ:
												
						if((vzhled != null) && (vzhled.Tables.Count > 0) &&
							(vzhled.Tables[0].Select("sloupec = 'd_str_dz.znacka'").Length > 0))
						{
							defKlic = "d_str_dz_znacka ASC, kod";
						}
						
						break;

					case TYP_UZLU.AGREGACE:

						if((vzhled != null) && (vzhled.Tables.Count > 0) &&
							(vzhled.Tables[0].Select("sloupec = 'd_agregace.znacka'").Length > 0))
						{
							defKlic = "d_agregace_znacka ASC, kod";
						}
						
						break;

					case TYP_UZLU.HMOTA:
					case TYP_UZLU.STRUKT_HMOTY:

						if((vzhled != null) && (vzhled.Tables.Count > 0) &&
							(vzhled.Tables[0].Select("sloupec = 'd_hmoty.znacka'").Length > 0))
						{
							defKlic = "d_hmoty_znacka ASC, kod";
						}
						
						break;

					case TYP_UZLU.PROFESE:

						if((vzhled != null) && (vzhled.Tables.Count > 0) &&
							(vzhled.Tables[0].Select("sloupec = 'd_profese.znacka'").Length > 0))
						{
							defKlic = "d_profese_znacka ASC, kod";
						}
						
						break;

					case TYP_UZLU.STROJ:

						if((vzhled != null) && (vzhled.Tables.Count > 0) &&
							(vzhled.Tables[0].Select("sloupec = 'd_stroje.znacka'").Length > 0))
						{
							defKlic = "d_stroje_znacka ASC, kod";
						}
						
						break;

					case TYP_UZLU.OSTATNI:

						if((vzhled != null) && (vzhled.Tables.Count > 0) &&
							(vzhled.Tables[0].Select("sloupec = 'd_ostatni.znacka'").Length > 0))
						{
							defKlic = "d_ostatni_znacka ASC, kod";
						}
						
						break;
				}
			}
			
			// The default key is added last unless the primary key is already sorted, so it is not
			// listed twice; e.g. a requested column DESC becomes that column DESC followed by the
			// primary key ASC.
			if((defKlic != null) && (defKlic != "") && !klicTriden)
			{
				if(trideni.Length == 0)
				{
					trideni += string.Format("{0} ASC",defKlic);
				}
				else
				{
					trideni += String.Format(", {0} ASC",defKlic);
				}
			}

			return trideni;
		}
	}
}
