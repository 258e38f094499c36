/*
 * Reads parts of an XML import into a DataSet and turns text values loaded from it into numbers
 * and dates. NactiRealizaci walks the children of one XML element with a forward-only reader and
 * passes invoice blocks to NactiFakturu or NactiFakturuSdruzeni. NactiDodatky and
 * NactiValorNaObjektu add rows to the dodatky and z_objekty_valor tables. Numbers are parsed by
 * Str2Decimal. The KOnvertujNacteneFormaty methods later turn date text into DateTime values by
 * swapping its first two parts and parsing it with the cs-CZ culture held in CI. The fields hold
 * flags that decide which blocks are read and whether the user is asked to confirm.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml ;
using System.Globalization ;
using System.Collections;

namespace AspeClient.modulRealizace.Controls.Export
{  
	internal partial class SpolecneFunkceImportFaZP
	{
		int typ_zapocitat = 0;
		bool NacitamFA = false ;

		bool TELDAREL_EU_fondy = false ;
		bool JinyFormatDatumu = false ;
		ArrayList Dodavatele = new ArrayList () ;
		int  posl_kodUtvaru = 0 ;
		bool VyssiAgregace = false ;
		bool NovyImport = false ;
		int akt_pozastavka = 0 ;
		int akt_typ_sdruzeni = 0 ;
		bool Platce_DPH = false ;
		bool novastruktura = false ;
		int urovenobjekty = 0 ;
		int PosledniStavDil = 0;
		string NazevPoslStDil = string.Empty ;
		private bool Zaokrouhli = false ;
		int urovenpolozky = 0 ;
		string NazevPoslPolozky = string.Empty ;
		int iPosledniPolozka = -1 ;
		string NazevPosledniVarianty = string.Empty ;
		int ObjektNadZP = 0 ;
		int pocet_des_mnoz_pr_cerp_akt = 0 ;
		int KodDodavatele = -1 ;
		bool BylMessazeTELDAREL = false ;
		bool BylaZapocitatelnost = false ;
		int akt_zapocitat = 0 ;
		int typ_obdobi_cerpani = 0 ;
		int dva = 0 ;
		int Jednou = 0 ;
		string akt_Zeme = string.Empty ;

		bool NactiValorizaci = false ;
		bool ImportZP = false ;
		bool ImportFa = false ;
		bool BylVZP = false ;
		bool ImportSeSdruzenim = false ;
		/// <summary>
		/// Czech culture with user overrides off, so the comma decimal separator and the day-first
		/// date order used by Str2Decimal and Str2DateTime do not depend on the machine's regional
		/// settings.
		/// </summary>
		System.Globalization.CultureInfo CI = new System.Globalization.CultureInfo("cs-CZ",false);

		/// <summary>
		/// Reads the children of the element the reader stands on and returns ds, or returns null
		/// when the user cancels, with the reader already closed. The first Read steps onto the
		/// first child, and its depth marks the child level. The loop ends once a Read climbs above
		/// that level at the parent's end tag.
		/// </summary>
		public DataSet NactiRealizaci(System.Xml.XmlTextReader reader,DataSet ds)
		{
		
			reader.Read ();
			int i = reader.Depth;
			
			// The confirmation appears only when BylaZapocitatelnost is false and akt_zapocitat is
			// not zero; Cancel ends the import before any element is read.
			if( BylaZapocitatelnost == false )
			{
				if( akt_zapocitat ==0 )
				{}
				else
				{
					if( MessageBox.Show(StringResource.GetString("strImportDatanerozlZApoc") , StringResource.GetString("strASPE"),  MessageBoxButtons.OKCancel ) == DialogResult.Cancel)
					{
						reader.Close();
						return null ;
					}
				}
			}

			// The object structure check runs only when both invoices and protocols are imported
			// and a DataSet was passed in.
			if( ImportFa == true && ImportZP == true && ds != null )
			{
				this.KontrolaObjektoveStruktury( ds , null );


			}
			while (i <= reader.Depth)
			{
			
			
												
				reader.Read();
				if (reader.NodeType == XmlNodeType.Element)
				{
					switch (reader.LocalName)
					{
						case "Faktury":
							NacitamFA = true ;
							// The sub-reader gets the reader positioned on the start tag and
							// returns the DataSet it filled; an empty element has no content to
							// hand over.
							if (reader.IsEmptyElement == false ) {ds = NactiFakturu(reader,ds); }
							break;
						case "mesic":
							// Read moves onto the text node, and its trimmed value is kept as the
							// month; rok is read the same way.
							if (reader.IsEmptyElement == false ) {reader.Read();mesic = reader.Value.Trim();}
							break;
						case "rok":
							if (reader.IsEmptyElement == false ) {reader.Read();rok = reader.Value.Trim();}
							break;

						case "SdruzeneFaktury":
							// Grouped invoices are read only when ImportSeSdruzenim is set.
							// Otherwise the loop keeps reading into the block, and its nodes are
							// handled only if their names match one of these cases.
							if( ImportSeSdruzenim == true )
							{
								if (reader.IsEmptyElement == false ) {ds = NactiFakturuSdruzeni(reader,ds); }
							}
							break;
					}
				}
			}
			return ds;
		}


		/// <summary>
		/// Adds a dodatky row for each u_id_dodatek element among the reader's children and returns
		/// ds. The row is added before its values are set, so an empty u_id_dodatek still leaves a
		/// row with no id. A non-empty one stores the trimmed text as id_dodatek and drObjekt's kod
		/// as etapa1.
		/// </summary>
		public DataSet NactiDodatky(System.Xml.XmlTextReader reader,DataRow drObjekt ,DataSet ds)
		{
		
			reader.Read ();
			int i = reader.Depth;
			while (i <= reader.Depth)
			{
			
			
												
				reader.Read();
				if (reader.NodeType == XmlNodeType.Element)
				{
					switch (reader.LocalName)
					{
						case "u_id_dodatek":
							drNewDod = ds.Tables["dodatky"].NewRow();
							ds.Tables["dodatky"].Rows.Add(drNewDod);
							if (reader.IsEmptyElement == false )
							{
								reader.Read();
								drNewDod["id_dodatek"] = reader.Value.ToString().TrimEnd();
								drNewDod["etapa1"] = drObjekt["kod"];
							}
							break;
						case "id_dodatku":
							if (reader.IsEmptyElement == false ) 
							{
							}
							break;
						case "nazev_dodatku":
							if (reader.IsEmptyElement == false ) { }
							break;
					}
				}
			}
			return ds;
		}

		
		/// <summary>
		/// Each id_valor_ZP starts a new z_objekty_valor row, and a following procento fills that
		/// same row, so procento must come after its id_valor_ZP. The row is tied to the last
		/// objekty row. With 3 objekty rows, k_etapa becomes -3, and etapazn and IDEtapa become
		/// that row's znacka, a hyphen and its nazev.
		/// </summary>
		public DataSet NactiValorNaObjektu(System.Xml.XmlReader reader,int kod_etapy_nadZP,DataSet ds)
		{
			reader.Read ();
			int i = reader.Depth;
			while (i <= reader.Depth)
			{
				reader.Read();
				if (reader.NodeType == XmlNodeType.Element)
				{
					switch (reader.LocalName)
					{
						case "id_valor_ZP":
							reader.Read();
							drNewO = ds.Tables["z_objekty_valor"].NewRow();
							drNewO["IDValorZP"] = reader.Value.ToString();
							ds.Tables["z_objekty_valor"].Rows.Add(drNewO);

							// The protocol code comes from the first z_valor_zjist_prot row whose
							// znacka equals the trimmed id; if no row matches, indexing [0] throws
							// IndexOutOfRangeException.
							drNewO["k_zjist_prot"] = ds.Tables["z_valor_zjist_prot"].Select("znacka = '" + drNewO["IDValorZP"].ToString().Trim()+ "'")[0]["kod"];
							drNewO["k_etapa"] = - ds.Tables["objekty"].Rows.Count;
							drNewO["etapazn"] = drNewO["IDEtapa"] = ds.Tables["objekty"].Rows[ds.Tables["objekty"].Rows.Count - 1]["znacka"] + "-" +  ds.Tables["objekty"].Rows[ds.Tables["objekty"].Rows.Count - 1]["nazev"] ;
							// Keys count down with the table size: the first valuation row gets
							// -1, the second -2.
							drNewO["kod"] = - ds.Tables["z_objekty_valor"].Rows.Count;
							break;
						case "procento":
							reader.Read();
							// Text such as 12.5 becomes 12.5m through Str2Decimal.
							drNewO["procento"] = Convert.ToDecimal(Str2Decimal(reader.Value));
							break;

					}
				}
			}
			return ds;
		}



		/// <summary>
		/// Builds the empty partneri table with its columns and adds it to ds.
		/// DataTableCollection.Add throws DuplicateNameException if ds already holds a table named
		/// partneri, so it can run once per DataSet.
		/// </summary>
		private DataSet VytvorPartneri(DataSet ds)
		{
			DataTable dtPartneri = new DataTable();
			dtPartneri.TableName = "partneri";
			dtPartneri.Columns.Add("znacka",typeof(string));
			dtPartneri.Columns.Add("nazev",typeof(string));
			dtPartneri.Columns.Add("kod",typeof(int));
			dtPartneri.Columns.Add("nazev_jazyk",typeof(string));
			dtPartneri.Columns.Add("ico",typeof(string));
			dtPartneri.Columns.Add("dic",typeof(string));
			dtPartneri.Columns.Add("ulice",typeof(string));
			dtPartneri.Columns.Add("mesto",typeof(string));
			dtPartneri.Columns.Add("psc",typeof(string));
			dtPartneri.Columns.Add("pobox",typeof(string));
			dtPartneri.Columns.Add("telefon",typeof(string));
			dtPartneri.Columns.Add("telefon_1",typeof(string));
			dtPartneri.Columns.Add("telefon_2",typeof(string));
			dtPartneri.Columns.Add("telefon_3",typeof(string));
			dtPartneri.Columns.Add("fax",typeof(string));
			dtPartneri.Columns.Add("fax_1",typeof(string));
			dtPartneri.Columns.Add("e_mail",typeof(string));
			dtPartneri.Columns.Add("fakt_misto",typeof(string));
			dtPartneri.Columns.Add("pracoviste",typeof(string));
			dtPartneri.Columns.Add("kod2",typeof(int));
			dtPartneri.Columns.Add("registr1",typeof(string));
			dtPartneri.Columns.Add("registr2",typeof(string));
			dtPartneri.Columns.Add("icdph",typeof(string));
			dtPartneri.Columns.Add("pl_dph",typeof(bool));
			dtPartneri.Columns.Add("prohlaseni_dph",typeof(string));
			dtPartneri.Columns.Add("doruc_adresa",typeof(string));
			dtPartneri.Columns.Add("adresa_banky",typeof(string));
			
			ds.Tables.Add (dtPartneri);
			return ds ;
		}

		/// <summary>
		/// Turns the dot into a comma so both separators parse under cs-CZ, where the comma is the
		/// decimal separator: 3.75 and 3,75 both give 3.75m. Empty text gives DBNull.Value, ready
		/// to store in a DataRow. Text that does not parse throws FormatException.
		/// </summary>
		public object Str2Decimal(string strDecimal)
		{
			if( strDecimal.Length > 0 ) return Decimal.Parse(  strDecimal.Replace("." , ","  ) , CI.NumberFormat );
			else return DBNull.Value;
		}

		/// <summary>
		/// Same parsing, after which the value and Zaokr are passed to
		/// AspeShared.Dodatky.Znacky.Round5 and its result is returned.
		/// </summary>
		public object Str2Decimal(string strDecimal , int Zaokr)
		{
			strDecimal = strDecimal.Replace("." , ",");
			if( strDecimal.Length > 0 ) return AspeShared.Dodatky.Znacky.Round5(Decimal.Parse(strDecimal , CI.NumberFormat), Zaokr);
			else return DBNull.Value;
		}


        /// <summary>
        /// prohodí mesic a den, pokud de datum v tomto formátu
        /// </summary>
        /// <param name="id_string">slash se v datu očekává pokud tam není a datum je zadáno v tomto formátu, tak ani nerozmejcáme</param>
        /// <returns>string v reálném formátu mesic, rok</returns>
		public string PrehodMesicDenvDatumu(string id_string)
		{
            // A slash is checked before a dot, so text with both is split on slashes. Splitting
            // into at most three parts keeps anything after the second separator in the last part,
            // so a/b/c becomes b/a/c. Text with no separator comes back unchanged. Text with a
            // single separator has no third part, and indexing it throws.
            if (id_string.Contains("/"))
			{
                string[] tmpid_string = id_string.Split(new char[] { '/' }, 3);
				id_string = tmpid_string[1] + "/" + tmpid_string[0] + "/"  +  tmpid_string[2];
			}
            else if (id_string.Contains("."))
            {
                string[] tmpid_string = id_string.Split(new char[] { '.' }, 3);
                id_string = tmpid_string[1] + "." + tmpid_string[0] + "." + tmpid_string[2];
            }
			return id_string ;
		}


		/// <summary>
		/// Rewrites the date columns of every z_zjist_prot and z_valor_zjist_prot row from loaded
		/// text to DateTime, or to DBNull where the text is empty or does not parse. Each value is
		/// read with ToString and swapped by PrehodMesicDenvDatumu, so month-first text reads as
		/// day-first under cs-CZ. It is then parsed by Str2DateTime. Afterwards the flag behind
		/// _PredchoziDatumyKonvertovany is set and stays true for this instance.
		/// </summary>
		public DataSet KOnvertujNacteneFormatyZP(DataSet ds)
		{
			foreach(DataRow term in ds.Tables["z_zjist_prot"].Rows)
			{
				string tmpstrDatum = PrehodMesicDenvDatumu( term["vystaveni"].ToString());
				term["vystaveni"] = this.Str2DateTime(tmpstrDatum);
				tmpstrDatum = PrehodMesicDenvDatumu( term["datum_schvaleno"].ToString());
				term["datum_schvaleno"] = this.Str2DateTime(tmpstrDatum);
				tmpstrDatum = PrehodMesicDenvDatumu( term["datum_neschvaleno"].ToString());
				term["datum_neschvaleno"] = this.Str2DateTime(tmpstrDatum);
			}

			foreach(DataRow term in ds.Tables["z_valor_zjist_prot"].Rows)
			{
				string tmpstrDatum = PrehodMesicDenvDatumu( term["vystaveni"].ToString());
				term["vystaveni"] = this.Str2DateTime(tmpstrDatum);
				tmpstrDatum = PrehodMesicDenvDatumu( term["valor_vystaveni_od"].ToString());
				term["valor_vystaveni_od"] = this.Str2DateTime(tmpstrDatum);
				tmpstrDatum = PrehodMesicDenvDatumu( term["datum_valor_vyprac"].ToString());
				term["datum_valor_vyprac"] = this.Str2DateTime(tmpstrDatum);
				tmpstrDatum = PrehodMesicDenvDatumu( term["datum_schvaleno"].ToString());
				term["datum_schvaleno"] = this.Str2DateTime(tmpstrDatum);
				tmpstrDatum = PrehodMesicDenvDatumu( term["datum_neschvaleno"].ToString());
				term["datum_neschvaleno"] = this.Str2DateTime(tmpstrDatum);
			}

			PredchoziDatumyKonvertovany = true ;
			return ds ;
		}
		public bool _PredchoziDatumyKonvertovany
		{
			get{ return PredchoziDatumyKonvertovany ;}
		}
		private bool PredchoziDatumyKonvertovany = false;


		#region    FAKTURY
		/// <summary>
		/// Does the same swap and parse for the f_faktury date columns and for datum in rozpis_fa;
		/// unlike the protocol variant, it sets no flag.
		/// </summary>
		public DataSet KOnvertujNacteneFormatyFa(DataSet dsFaktury)
		{
			foreach(DataRow term in dsFaktury.Tables["f_faktury"].Rows)
			{
				string tmpstrDatum = PrehodMesicDenvDatumu( term["zdan_obd"].ToString());
				term["zdan_obd"] = this.Str2DateTime(tmpstrDatum);
				tmpstrDatum = PrehodMesicDenvDatumu( term["odeslani"].ToString());
				term["odeslani"] = this.Str2DateTime(tmpstrDatum);
				tmpstrDatum = PrehodMesicDenvDatumu( term["splatnost"].ToString());
				term["splatnost"] = this.Str2DateTime(tmpstrDatum);
				tmpstrDatum = PrehodMesicDenvDatumu( term["vystaveni"].ToString());
				term["vystaveni"] = this.Str2DateTime(tmpstrDatum);
				tmpstrDatum = PrehodMesicDenvDatumu( term["dat_platby"].ToString());
				term["dat_platby"] = this.Str2DateTime(tmpstrDatum);
				tmpstrDatum = PrehodMesicDenvDatumu( term["datum_smlouvy"].ToString());
				term["datum_smlouvy"] = this.Str2DateTime(tmpstrDatum);
				tmpstrDatum = PrehodMesicDenvDatumu( term["datum_smlouvy_obj"].ToString());
				term["datum_smlouvy_obj"] = this.Str2DateTime(tmpstrDatum);
			}

			foreach(DataRow term in dsFaktury.Tables["rozpis_fa"].Rows)
			{
				string tmpstrDatum = PrehodMesicDenvDatumu( term["datum"].ToString());
				term["datum"] = this.Str2DateTime(tmpstrDatum);
			}
			return dsFaktury ;
		}

		/// <summary>
		/// Parses with the cs-CZ date format and returns only the date part, so any time becomes
		/// midnight. Empty text and a FormatException both give DBNull.Value; other exceptions are
		/// not caught.
		/// </summary>
		public object Str2DateTime(string strDateTime)
		{
			if( strDateTime.Length > 0 ) 
			{
				try
				{
					DateTime datum = DateTime.Parse(strDateTime, CI.DateTimeFormat);
					return datum.Date;
				}
				catch(FormatException)
				{
					return DBNull.Value;
				}
			}
			else return DBNull.Value;
		}
		#endregion


	}
}
