using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Data.OleDb;
using System.Text;
using System.Collections;
using System.Diagnostics;
using Aldemex.Dms.Shared;

using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.modulAspe.HromadneAkce
{
	///  Summary description for ImportR7Common.
	public class ImportR7Common
	{
		/// <summary>
		/// Must be assigned before Init, which reads DataSourceDirectory from it.
		/// </summary>
		KonfImportu2 _KonfigIv7;

		public OleDbConnection odbcConnection;
		public OleDbDataAdapter odbcAdapter;

		/// <summary>
		/// Static, so all instances write errors to one shared file.
		/// </summary>
		public static XmlTextWriter ErrWriter;
		public static string ErrWriterFilename;

		public bool _je__monitoring;
		public bool _bool_zatrideni_typ_objektu;
		public DataSet zatrid_xml_ds;

		// služby helperu
		private IImportHelper _impHelper;

		private StructPreCachedSLists _PreCachedSL;

		private bool _done;
		private string _state;
		private string _detailedstate;
		private byte _percent;
		private bool _interupt;
		private DataTable _SR7Zameny;

		private IVarianta _var;
		private int k_varianta;

		/// <summary>
		/// Vlastní konstruktor.
		/// </summary>
		public ImportR7Common()
		{
			// Fetched once per instance; every read and write of Aspe data goes through this
			// helper.
			_impHelper = GlobalObj.modulAspeI.VratImportHelper();
		}

		/// <summary>
		/// Declared but not used by the code here.
		/// </summary>
		private int _novy_kod_r_strom = 0;
		/// <summary>
		/// Stays 0 until RezervujFakeUzle runs, so the cleanup done by Init targets kod = 0.
		/// </summary>
		private int _kod_fake_uzle = 0;

		public void Init()
		{
			// Opening only tests the connection string early; the query helpers open the
			// connection implicitly when filling and close it again.
			try
			{
				string OleDbConnectionString =
					String.Format("Provider=" +/*VFP*/"VFPOLEDB.1"+"; Data Source={0};", KonfigIv7.DataSourceDirectory);
				this.odbcConnection = new OleDbConnection(OleDbConnectionString);
				this.odbcConnection.Open();
			}
			catch (InvalidOperationException invalidOpx)
			{
				Trace.WriteLine(invalidOpx.Message);
				// Only InvalidOperationException is logged here; other OleDb errors propagate
				// without a trace line.
				throw ;
			}
			this.odbcConnection.Close();
			
			this.odbcAdapter = new OleDbDataAdapter();
			
			this._PreCachedSL = new StructPreCachedSLists(_impHelper);
			// Clears a fake node that may remain from an earlier run.
			this._SmazFakeUzle();
		}
		/// <summary>
		/// Vrátí pomocníka importu.
		/// </summary>
		public IImportHelper impHelper { get { return _impHelper; } }


		#region Properties //////////////////////////////////////////////////
		/// <summary>
		/// Příznak pro přerušení importu Z7 (pomocí stisku Stop).
		/// </summary>
		public bool Interupt
		{
			set{ _interupt = value; }
			get{ return _interupt; }
		}

		/// <summary>
		/// Vrací stav importu (název operace, která bude provedena).
		/// </summary>
		public string State
		{
			set{ _state = value; }
			get{ return _state; }
		}

		/// <summary>
		/// Vrací detailnější stav importu.
		/// </summary>
		public string DetailedState
		{
			set{ _detailedstate = value; }
			get{ return _detailedstate; }
		}

		/// <summary>
		/// Vrací procento dokončení importu.
		/// </summary>
		public byte Percent
		{
			set{ _percent = value; }
			get{ return _percent; }
		}

		/// <summary>
		/// Vrací, že import je hotov, zda nastal při importu nějaký závažnější problém.
		/// </summary>
		public bool Done
		{
			set{ _done = value; }
			get{ return _done; }
		}

		/// <summary>
		/// Předkešované číselníky
		/// </summary>
		public StructPreCachedSLists PreCachedSLists
		{
			get { return _PreCachedSL; }
		}

		/// <summary>
		/// Vrací instanci obsahující konfiguraci pro import tabulek v Z7
		/// </summary>
		public KonfImportu2 KonfigIv7
		{
			set{ _KonfigIv7 = value; }
			get{ return _KonfigIv7; }
		}
		public DataTable SR7Zameny
		{
			set{ _SR7Zameny = value; }
			get{ return _SR7Zameny; }
		}
		public IVarianta var
		{
			set{ _var = value; }
			get{ return _var; }
		}

		public int K_varianta
		{
			set{ k_varianta = value; }
			get{ return k_varianta; }
		}

		#endregion //////////////////////////////////////////////////


		/// <summary>
		/// Metoda převádějící typ SR z Z7 na Aspe. Kšeftováno v tabulce definované
		/// v konfiguraci.
		/// </summary>
		/// <param name="chr_s">Typ SR v Z7</param>
		/// <returns>Typ SR pro Aspe</returns>
		public object KTypSR(object chr_s)
		{
			// Unknown types fall back to row "H", then to the first row. With an empty table dr
			// stays null and indexing it throws.
			DataRow dr;
			// Rows.Find needs a primary key set on SR7Zameny.
			dr = SR7Zameny.Rows.Find(chr_s);
			if (dr == null)
			{
				dr = SR7Zameny.Rows.Find("H");
				if ((dr==null)&&(SR7Zameny.Rows.Count>0))
					dr = SR7Zameny.Rows[0];
				return dr["typy_kod"];
			}
			else
			{
				return dr["typy_kod"];
			}
		}

		/// <summary>
		/// Metoda, která ze složeného názvu útvaru ze Z7 vybere poslední ten zaměřený
		/// na nejnižší úroveň. Hledá, kde je začátek a konec zadaného názvu útvaru
		/// v Z7 a z těchto pozic dohledá název útvaru.
		/// </summary>
		public string PosledniZUrovneUtvaru( string par1, out string znacka, out string nazev)
		{
			int i = -1;
			znacka = "";
			nazev  = "";

			// Lines are split on CR only. The first two lines are skipped and the last remaining
			// line wins; e.g. with four lines the result comes from line 4.
			string[] line = par1.Split((char)13);
			foreach(string l in line)
			{
				i++;
				if ((i==0)||(i==1))
					continue;

				string[] name = l.Split('~');

				// Each line must contain '~', or name[1] throws.
				znacka = name[0].Trim();
				nazev  = name[1].Trim();
			}
			// pokud je zaměření až na 4. a vyšší úrovni, tak to beru
			// pokud je zaměření max. na 3. úrovni, tak ne
			if (line.Length>2)
				return znacka;
			else
				return "";
		}

		/// <summary>
		/// Je proto, abych zřídil fake dvojici (1, 0) v tabulce r_strom. Je to
		/// důležité, protože metoda VytvorDefaultniVetu naskakuje od nejvyššího
		/// záznamu v tabulce r_strom.
		/// </summary>
		public void RezervujFakeUzle()
		{
			// najdi nejvyšší číslo uzlu v systému
			int kod_rstrom = NovyKodRS(0);
			// Gap placed above the highest existing code. E.g. a highest code of 500 gives
			// NovyKodRS 501 and a fake node of 100502.
			int kkk        = 100000;


			// to je stejný záznam, co se nebere při načítání z Z7 stejně jako (1, 0)
			// takže to bude jen na to rezervováno 
			DataSet rsds = impHelper.VytvorDefaultniVetu("r_strom");
			// Only the column layout of the default row is kept; the default row is replaced by
			// the fake one.
			rsds.Tables[0].Clear();

			_kod_fake_uzle = kod_rstrom + kkk + 1;

			rsds.Tables[0].Rows.Add(new object[]{_kod_fake_uzle, 0, 1, 0, DBNull.Value});

			impHelper.ZalozNovouVetu(rsds, true);
		}

		private void _SmazFakeUzle()
		{
			DataSet ds = impHelper.VratDataTabulky( "r_strom",
				new string[]{"kod", "razitko"},
				String.Format("kod = {0}", _kod_fake_uzle));

			impHelper.SmazVety(ds);
		}

		public void End()
		{
			// Call at the end of the import so the reserved fake node does not remain in r_strom.
			this._SmazFakeUzle();
		}

		/// <summary>
		/// Vrátí nový kód z tabulky r_strom.
		/// </summary>
		/// <param name="posun">Pokud by měl být posunut o více, než 1.</param>
		public int NovyKodRS(int posun)
		{
			// Adds 1 to what the helper returns for the given shift.
			return impHelper.NovyKod_RStrom(posun) + 1;
		}

		/// <summary>
		/// Metoda provede kontrolu existence dané hodnoty v příslušné tabulce
		/// V případě, že hledaná hodnota existuje, vrací true.
		/// Jinak vrací false.
		/// </summary>
		/// <param name="tabulka">Hledaná tabulka Aspe</param>
		/// <param name="pole">Hledané pole Aspe</param>
		/// <param name="hodnota_source">Hledaná hodnota</param>
		public bool ExistenceUdaju(string tabulka, string pole, object hodnota_source)
		{
			// The pole argument is ignored; the lookup always matches on znacka. A DBNull source
			// counts as not existing.
			object hodnota_target = null;

			if (hodnota_source!=System.DBNull.Value)
			{
				// Spaces are trimmed and quotes doubled before the value is put into the filter
				// text.
				string where = String.Format("znacka = '{0}'", hodnota_source.ToString().Trim(' ').Replace("'", "''"));
				hodnota_target = impHelper.VratHodnotu("kod", tabulka, where);
			}

			if (hodnota_target==null)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public DataSet ExistujiciUdaje(string tabulka, string pole, object hodnota_source)
		{
			DataSet ds = null;
			
			if (hodnota_source!=System.DBNull.Value)
			{
				// The field name is inserted into the filter as it is; only the value is escaped.
				string where = String.Format("{0} = '{1}'", pole, hodnota_source.ToString().Trim(' ').Replace("'", "''"));
				
				ds = impHelper.VratDataTabulky(
					tabulka,
					new string[]{"*"},
					where);
			}

			// Null means either no source value or no matching rows; callers cannot tell these
			// apart.
			if (ds!=null && ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0)
			{
				return ds;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Metoda provede kontrolu, zda definovaná tabulka existuje.
		/// </summary>
		/// <param name="t_name">Název tabulky k prověření</param>
		/// <returns>True -> existuje </returns>
		public bool KontrolaOdbcSrvTable(string t_name)
		{
			bool prohlednuto = false;
			
			DataSet ds = new DataSet();

			// Any error during the query is read as "table does not exist".
			string query = String.Format("Select count(*) from '{0}'", t_name);

			this.odbcAdapter.SelectCommand = new OleDbCommand(query, odbcConnection);

			try
			{
				this.odbcAdapter.Fill(ds);
				prohlednuto = true;
			}
			catch	{ }
			finally 
			{
				// The adapter opens the connection itself when it is closed; closing again leaves
				// it closed for the next query.
				this.odbcConnection.Close();
			}

			return prohlednuto;
		}

		/// <summary>
		/// Vrací datatable z ds podle zadaného query.
		/// </summary>
		public DataTable SelectOdbcSrvRows(string query, string t_name)
		{
			DataSet ds = new DataSet();

			this.odbcAdapter.SelectCommand = new OleDbCommand(query, odbcConnection);
			
			try
			{
				// Errors are swallowed, so a failed query gives null rather than an exception.
				this.odbcAdapter.Fill(ds);
			}
			catch	 (Exception)
			{
			}
			finally 
			{
				this.odbcConnection.Close();
			}

			if (ds.Tables.Count>0)
				return ds.Tables[0];
			else
				return null;
		}

		/// <summary>
		/// Metoda vyplnuje AllSR7TabRows o tabulku t_name na základě opatřeného DataAdapteru
		/// s platným SelectCommandu.
		/// </summary>
		public void AddOdbcSrvRows(DataSet all_fxp_ds, string query, string t_name)
		{
			DataTable dt = SelectOdbcSrvRows(query, t_name);

			if (dt!=null)
			{
				dt.TableName = t_name;
				// The table must be detached from its temporary DataSet before it can join another
				// one.
				dt.DataSet.Tables.Remove(dt);
				all_fxp_ds.Tables.Add(dt);
			}
		}

		private ArrayList ___ar2sl(string[] strs)
		{
			ArrayList a = new ArrayList();

			foreach(string a1	in strs)
				a.Add(a1);

			return a;
		}

		/// <summary>
		/// Potlačena metoda a zahrnuta tím i existence více sloupců v T tabulkách
		/// </summary>
		public DataTable SelectValidatedOdbcSrvRows(string[] strs, string query, string t_name, string postfix)
		{
			string q = ValidatedOdbcSrvRows(strs, query, t_name);
			DataTable dt = SelectTemplOdbcSrvRows(q, t_name, postfix);

			// Throws if SelectTemplOdbcSrvRows returns null.
			dt.TableName = t_name;
			
			return dt;
		}



		/// <summary>
		/// Potlačena metoda a zahrnuta tím i existence více sloupců v T tabulkách
		/// </summary>
		public void AddValidatedOdbcSrvRows(string[] strs, DataSet all_fxp_ds, string query, string t_name, string postfix)
		{
			string q = ValidatedOdbcSrvRows(strs, query, t_name);
			DataTable dt = SelectTemplOdbcSrvRows(q, t_name, postfix);

			if (dt!=null)
			{
				dt.TableName = t_name;
				dt.DataSet.Tables.Remove(dt);
				all_fxp_ds.Tables.Add(dt);
			}
		}

		/// <summary>
		/// Potlačena metoda a zahrnuta tím i existence více sloupců v T tabulkách
		/// </summary>
		public string ValidatedOdbcSrvRows(string[] strs, string query, string t_name)
		{
			DataSet ds = new DataSet();

			ArrayList al = ___ar2sl(strs);

			string first_q;
			// The query is a format string whose {0} receives the column list. Sampling TOP 1
			// PERCENT needs an order by, so one is added when missing.
			if (query.IndexOf("order by")>0)
				first_q = String.Format(query, " TOP 1 PERCENT * ");
			else
				first_q = String.Format(query, " TOP 1 PERCENT * ") + " order by 1";

			this.odbcAdapter.SelectCommand = new OleDbCommand(first_q, odbcConnection);

			try
			{
				// Reads only the schema to learn which of the requested columns exist in this
				// table.
				this.odbcAdapter.FillSchema(ds, SchemaType.Source);

				string spo = "";

				foreach(string a1 in al)
				{
					bool e = ds.Tables[0].Columns.Contains(a1);

					if (e)
					{
						if (a1=="utvary")
							spo = spo + "utvary, substr(utvary, 16, 1) AS typ_dod, sys(2007, padr(strtran(utvary,  '  ', ''),254)) AS CRC32, ";
						else
							spo = spo + a1 + ", ";
					}
				}
				// Removes the trailing ", ". With no matching column, query keeps its {0}
				// placeholder unchanged.
				if (spo.Length>3)
					spo = spo.Remove(spo.Length-2, 2);
				
				query = String.Format(query, spo);
			}
			catch	 (Exception)
			{
			}
			finally 
			{
				this.odbcConnection.Close();
			}

			return query;
		}


		/// <summary>
		/// Metoda vrací tabulku na základě vzoru v konfiguraci.
		/// </summary>
		public DataTable SelectTemplOdbcSrvRows(string query, string t_name, string postfix)
		{
			DataSet ds = new DataSet();

			// The schema comes from the configuration entry template_<postfix>, so the columns are
			// fixed by the template rather than by the source table.
			string templName = "template_"+postfix;
			TextReader tr = new StringReader(
				(string)ModulASPESpravce.VratVychoziKonfiguraci(templName));

			ds.ReadXmlSchema(tr);

			this.odbcAdapter.SelectCommand = new OleDbCommand(query, odbcConnection);
			
			try
			{
				// Fill errors are swallowed, leaving the template table empty or partly filled.
				this.odbcAdapter.Fill(ds.Tables[0]);
			}
			catch	 (Exception)
			{
			}
			finally 
			{
				this.odbcConnection.Close();
			}

			if (ds.Tables.Count>0)
				return ds.Tables[0];
			else
				return null;
		}


		/// <summary>
		/// Metoda, která provádí zaplňování hodnot navazujících číselníků ze Z7 do
		/// tabulek v Aspe -> například tovární číslo atd. A vrací kód hodnoty v této tabulce
		/// v případě, že takový uděj existuje. Neexistuje-li, vrácena je
		/// hodnota DBNull.Value.
		/// Jestliže hodnota neexistuje, je vytvořena (do Aspe!) či dopřesněna v DataSetu
		/// podle KonfigIv7.DoplnovatDatabaziDaty.
		/// </summary>
		/// <param name="tabulka">tabulka číselníku</param>
		/// <param name="hledane_pole">pole tabulky</param>
		/// <param name="hledana_hodnota">hodnota pole</param>
		/// <returns>kod vytvořené či nalezené hodnoty</returns>
		public object VytvorNeboVratNavazujici(
			string tabulka, string hledane_pole, string hledana_hodnota,
			bool NovaTransakce)
		{
			object THODNOTA = DBNull.Value;
			DataSet ds;
			// The lookup runs before the empty check, so an empty value still queries the table. A
			// null hledana_hodnota throws here.
			bool NeboExistujiciUdaje = ((ds = ExistujiciUdaje(tabulka, hledane_pole, hledana_hodnota))==null);

			if (hledana_hodnota.Trim(' ').Length>0)
			{
				if (NeboExistujiciUdaje)
				{
					ds = impHelper.VytvorDefaultniVetu(tabulka);
					ds.Tables[0].Rows[0][hledane_pole] = hledana_hodnota.Trim(' ');
					// The first column of the row returned by ZalozNovouVetu is used as the new
					// code.
					THODNOTA = impHelper.ZalozNovouVetu(ds, NovaTransakce)[0][0];
				}
				else
				{
					// An existing row must have an int kod, or the cast throws.
					THODNOTA = (int)ds.Tables[0].Rows[0]["kod"];
				}
			}
			else
			{
				THODNOTA = DBNull.Value;
			}

			return THODNOTA;
		}

		/// <summary>
		/// See method VytvorNeboVratNavazujici(tabulka, hledane_pole, hledana_hodnota)
		/// Parameter al is određený pro vytváření dalších rysů tabulky.
		/// </summary>
		public object VytvorNeboVratNavazujici(
			string tabulka, string hledane_pole, string hledana_hodnota,
			ArrayList al)
		{
			object THODNOTA = DBNull.Value;
			DataSet ds;
			bool NeboExistujiciUdaje = ((ds = ExistujiciUdaje(tabulka, hledane_pole, hledana_hodnota))==null);

			if (hledana_hodnota.Trim(' ').Length>0)
			{
				if (NeboExistujiciUdaje)
				{
					ds = impHelper.VytvorDefaultniVetu(tabulka);

					// Extra fields are set before the lookup field, so an entry in al for that
					// same field is overwritten by it.
					foreach (AL_Member alm in al)
						ds.Tables[0].Rows[0][alm.pole] = alm.hodnota;

					ds.Tables[0].Rows[0][hledane_pole] = hledana_hodnota.Trim(' ');
					// This overload always passes true to ZalozNovouVetu.
					THODNOTA = impHelper.ZalozNovouVetu(ds, true)[0][0];
				}
				else
				{
					THODNOTA = (int)ds.Tables[0].Rows[0]["kod"];
				}
			}
			else
			{
				THODNOTA = DBNull.Value;
			}

			return THODNOTA;
		}

		public object VytvorNeboVratNavazujici(
			string tabulka, string hledane_pole, string hledana_hodnota,
			ArrayList al, bool bezTran)
		{
			object THODNOTA = DBNull.Value;
			DataSet ds;
			bool NeboExistujiciUdaje = ((ds = ExistujiciUdaje(tabulka, hledane_pole, hledana_hodnota))==null);

			if (hledana_hodnota.Trim(' ').Length>0)
			{
				if (NeboExistujiciUdaje)
				{
					ds = impHelper.VytvorDefaultniVetu(tabulka);

					foreach (AL_Member alm in al)
						ds.Tables[0].Rows[0][alm.pole] = alm.hodnota;

					ds.Tables[0].Rows[0][hledane_pole] = hledana_hodnota.Trim(' ');
					// Here the caller decides the flag passed to ZalozNovouVetu.
					THODNOTA = impHelper.ZalozNovouVetu(ds, bezTran)[0][0];
				}
				else
				{
					THODNOTA = (int)ds.Tables[0].Rows[0]["kod"];
				}
			}
			else
			{
				THODNOTA = DBNull.Value;
			}

			return THODNOTA;
		}

		/// <summary>
		/// Metoda provádějící vracení hodnot navazujících číselníků z Aspe. 
		/// Likesearch.
		/// </summary>
		/// <param name="tabulka">tabulka číselníku</param>
		/// <param name="hledane_pole">pole tabulky</param>
		/// <param name="hledana_hodnota">hodnota pole</param>
		/// <returns>kod vytvořené hodnoty</returns>
		public object VratNavazujici(string tabulka, string hledane_pole, string hledana_hodnota)
		{
			object THODNOTA;
			DataSet ds;
			// Only looks up; never creates a row. Empty or unknown values give DBNull.
			bool NeboExistujiciUdaje = ((ds = ExistujiciUdaje(tabulka, hledane_pole, hledana_hodnota))==null);

			if (hledana_hodnota.Trim(' ').Length>0)
			{
				if (NeboExistujiciUdaje)
				{
					THODNOTA = DBNull.Value;
				}
				else
				{
					THODNOTA = (int)ds.Tables[0].Rows[0]["kod"];
				}
			}
			else
			{
				THODNOTA = DBNull.Value;
			}

			return THODNOTA;
		}

		public void TraceOutDetail()
		{
			DetailedState = "";
		}

		public void TraceOutDetail(string s)
		{
			DetailedState = s; 
			System.Diagnostics.Trace.WriteLine(s); 
		}

		public void TraceOutMain(string s)
		{
			State = s; 
			System.Diagnostics.Trace.WriteLine(s);
		}

		/// <summary>
		/// Metoda, která realizuje výpis do trace
		/// </summary>
		/// <param name="s">obsah pro výpis</param>
		public void TraceOut(string s)
		{
			// Trace listener errors are swallowed so logging never stops the import.
			try{System.Diagnostics.Trace.WriteLine(s);}catch{}
		}


		/// <summary>
		/// Metoda, která ze ZErrors.xml vymete důvody u potlačení importu
		/// a naplní je do TraceOut, pokud existují.
		/// </summary>
		public bool FlushEndOutToTraceOut()
		{
			bool hasSomethingToOut = false;

			XmlTextReader xmlTransformSchema;

			// The XSL stylesheet comes from the configuration entry tranformtxt.
			string transform = (string)ModulASPESpravce.VratVychoziKonfiguraci("tranformtxt");
			{
				TextReader tr = new StringReader((string)transform);
				xmlTransformSchema = new XmlTextReader(tr);
			}
			
			XslTransform xslt = new XslTransform();
			xslt.Load(xmlTransformSchema);

			// vyvol transformaci XML souboru na TXT
			XPathDocument myXPathDoc = new XPathDocument(ErrWriterFilename);
			string newXML = Path.ChangeExtension(ErrWriterFilename, "wrk");
			XmlTextWriter writer= new XmlTextWriter(newXML, System.Text.Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			xslt.Transform(myXPathDoc,null,writer,null);
			writer.Flush();
			writer.Close();

			// The source error file is deleted whether or not anything is printed.
			File.Delete(ErrWriterFilename);

			// pokud tam něco je (minimálně 3bajty - "\n\n\r")
			// předáme to do TraceOut
			FileInfo fi = new FileInfo(newXML);
			// Files of 3 bytes or less count as empty output from the transform.
			if (fi.Length>3)
			{
				Trace.WriteLine("");
				Trace.WriteLine("");
				Trace.WriteLine(StringResource.GetString("STR_VarovaniPoImportuZVerze7"));

				using (StreamReader file = File.OpenText(newXML))
				{
					string input = null;
					while ((input = file.ReadLine()) != null)
					{
						Trace.WriteLine(input);
					}
				}
				hasSomethingToOut = true;
			}

			// The work file is removed after it has been copied to the trace.
			File.Delete(newXML);

			return hasSomethingToOut;
		}
		/// <summary>
		/// Metoda, která provede výpis erroru.
		/// </summary>
		/// <param name="s">obsah erroru.</param>
		public void ErrorOut(string s)
		{
			// Throws if ErrWriter has not been created.
			ErrWriter.WriteElementString("Error", s);
		}
	}

	/// <summary>
	/// A field name and value pair applied to a new row by VytvorNeboVratNavazujici.
	/// </summary>
	public struct AL_Member
	{
		public string pole;
		public object hodnota;

		public AL_Member(string pole, object hodnota)
		{
			this.pole = pole;
			this.hodnota = hodnota;
		}
	}
}
