/*
 * Loads a named XML grid configuration through modulAspeSpravce, lets subclasses adjust it, and
 * parses it into a VzhledGridu of column descriptions with unique aliases, recording the main
 * table and primary key as it goes. From a NastaveniGridu holding the client's column order, sort
 * and filter rows, it builds SQL text fragments: a select list, an ORDER BY list, WHERE conditions
 * and a relation string. These fragments go to the stored procedure usp_IZ_VratStrankyDat for a
 * page of data, or to usp_IZ_VratCisloRadkuPolozky for an item's row position. The vzhled and
 * konfigurace properties reread and reparse the configuration on every access, and reading vzhled
 * also sets tableName, primaryKey and uniPrimaryKey, so the builders that use those fields rely on
 * vzhled having been read earlier in the same call.
 */
using AspeServer.Interface.shared;
using System;
using System.Data;
using System.IO;
using System.Text;
using AspeServer.Interface;
using System.Data.SqlClient;
using System.Collections;
using AspeShared;
using System.Runtime.Remoting.Lifetime;
using AspeServer;
using AspeSdilene;
using static AspeServer.SdileneObjekty;

namespace AspeServer.Jadro {
    /// <summary>
    /// Remotable grid data source bound to one configuration name given at construction; all SQL
    /// text is rebuilt from that configuration on each request.
    /// </summary>
    public class xgrid:RemotingObject,Ixgrid {

        protected string configName;
        protected ArrayList jmenaSloupcu;
        protected string tableName;
        /// <summary>
        /// Each read fetches and parses the configuration again and returns a new object, so
        /// changes made to the result do not persist. It throws when the name has no configuration
        /// and, through ZpracujKonfiguraci, when no primary key is defined.
        /// </summary>
        protected VzhledGridu vzhled { 
            get {
                string t1;
                VzhledGridu v=null;
                t1=modulAspeSpravce.VratVychoziKonfiguraci(configName);
                if(t1==null) throw new Exception("Nebyla nalezena konfigurace: "+configName);
                t1=DoplnXMLKonfiguraciParametry(t1);
                DataSet ds=DATASET(t1);
                v=ZpracujKonfiguraci(ds);
                return v;
            }
        }
        /// <summary>
        /// Parses the same configuration text but skips column processing, so it leaves tableName
        /// and the key fields untouched; SestavRetezecRelaci reads its relace table from here.
        /// </summary>
        protected DataSet konfigurace {
            get {
                string t1;
                DataSet k=null;
                t1=modulAspeSpravce.VratVychoziKonfiguraci(configName);
                if(t1==null) throw new Exception("Nebyla nalezena konfigurace: "+configName);
                t1=DoplnXMLKonfiguraciParametry(t1);
                k=DATASET(t1);
                return k;
            }
        }

        /// <summary>
        /// Bare key column name, without table prefix; it stays null until the configuration has
        /// been parsed once.
        /// </summary>
        public string PrimaryKey {
            get { 
                return primaryKey;
            }
        }
        public xgrid(string configName)
        {
            this.configName=configName;
        }

        /// <summary>
        /// Turns a configured column expression into an alias. An isnull wrapper is unwrapped to
        /// its first argument: "isnull(t.a, 0)" gives "t.a", because the loop stops just past the
        /// last opening parenthesis and the substring runs to the next comma.
        /// </summary>
        private string UpravJmenoSloupce(string s) {
            if(s.IndexOf("isnull")==0)
            {
                 int poz=0;
                 while(s.IndexOf('(',poz)>0)
                    poz=s.IndexOf('(',poz)+1;
                 int poz2=s.IndexOf(',',poz);
                 s=s.Substring(poz,poz2-poz);
            }
            s.IndexOf('.');

            // With a limit of three parts, "t.a.b" stays three parts and only a two-part name can
            // hit the kod rule below.
            string[] jmena = s.Split(new char[] { '.' }, 3);
            if (jmena.Length == 2 && jmena[1] == "kod") //odkazuji pouze na kod harka a nemelo by pouzivat pro aliasovani sloupce hroucich se na $<nazev_tabulky>_kod
                return "kod";

            // Example: "t.nazev" becomes "t_nazev", usable as an alias in the select list.
            return s.Replace('.','_');
        }

        /// <summary>
        /// Fills uniJmeno for rows that have none yet; rows already named by the bit handling in
        /// ZpracujKonfiguraci are left alone.
        /// </summary>
        [ModifyAttribute("AB", "19.10.2004", TypUpravy.vytvoreno)]
		private void VygenerujJmenaSloupcu(VzhledGridu v)
		{
			for(int i=0;i<v.NastaveniVzhledu.Rows.Count;i++)
			{
				if(v.NastaveniVzhledu.Rows[i]["uniJmeno"]==DBNull.Value)
				{
					VzhledGridu.NastaveniVzhleduRow row=((VzhledGridu.NastaveniVzhleduRow)v.NastaveniVzhledu.Rows[i]);
					row.uniJmeno=UpravJmenoSloupce(row.sloupec);
					int repeat=0;
					// Counts earlier rows with the same source column, so the third use of "t.a"
					// becomes "t_a2" and the first stays "t_a".
					for(int k=i-1;k>=0;k--)
						if(((VzhledGridu.NastaveniVzhleduRow)v.NastaveniVzhledu.Rows[k]).sloupec==row.sloupec)
							repeat++;
					if(repeat>0)
						row.uniJmeno+=repeat.ToString();
				}
			}
			// Making the column unique fails when two aliases still collide, for example two
			// different tables' kod columns that both map to "kod".
			v.NastaveniVzhledu.Columns["uniJmeno"].Unique=true;
		}

        /// <summary>
        /// Builds the select list in display order, with one "expression AS alias" entry for each
        /// settings row, and appends the primary key when no listed column carries it.
        /// </summary>
        [ModifyAttribute("AB", "19.10.2004", TypUpravy.upraveno, Popis = "Zmena: funkce nyni pouziva unikatni jmena sloupcu vygenerovana v dobe zpracovani konfigurace")]
        private string SestavRetezecSloupcu(NastaveniGridu n)
		{
			StringBuilder retezec=new StringBuilder();
			bool prk_pridan=false;
			VzhledGridu tmpvzhled=vzhled;
			// For each position i the inner scan looks for the settings row whose poradi equals i;
			// a position with no such row adds nothing.
			for(int i=0;i<n.NastaveniVzhledu.Rows.Count;i++)
			{
				int j=0;
				for(;j<n.NastaveniVzhledu.Rows.Count
					&& (int)n.NastaveniVzhledu.Rows[j]["poradi"]!=i;j++);
				if(j<n.NastaveniVzhledu.Rows.Count)
				{
					// Settings rows refer to configuration rows by kod, which ZpracujKonfiguraci
					// set equal to the column's index.
					DataRow v=tmpvzhled.NastaveniVzhledu.FindBykod((int)n.NastaveniVzhledu.Rows[j]["kod"]);
					
					string col=v["sloupec"].ToString();
					string column = v["funkce"] == DBNull.Value ? col : string.Format(v["funkce"].ToString(), v["sloupec"].ToString()); //obsahuje nazev sloupce (muze byt zazabaleny funkci, napr. konverze na datum)
					string uniJmeno=v["uniJmeno"].ToString();
					string typ=v["typ"].ToString();
					bool opkey=Convert.ToBoolean(v["opkey"]);
					string[] parts=col.Split(".".ToCharArray());
					
					if(retezec.Length!=0) 
						retezec.Append(", ");
					
					if((opkey || uniPrimaryKey==uniJmeno) && v["funkce"] == DBNull.Value) //toto je primarni klic, urcite neni ciselnik
					{
                        // Example: sloupec "t.id", typ "int", alias "t_id" gives "cast(t.id as
                        // int) AS t_id".
                        retezec.AppendFormat("cast({0} as {1}) AS {2}", column, typ, uniJmeno); 
					}
					else
					{
						retezec.Append(column);
						retezec.Append(" AS ");
						retezec.Append(uniJmeno);
					}
                    
					// Compares only the part after the first dot, so "t.id" counts as the key when
					// primaryKey is "id".
					if(primaryKey!=null && primaryKey!="" && parts.Length>1 && parts[1]==primaryKey) 
						prk_pridan=true;
				}
			}
			if(!prk_pridan && (primaryKey==null || primaryKey==""))
				throw new Exception("primarni klic nespecifikovan");
			if(!prk_pridan)
			{
				if(tmpvzhled.NastaveniVzhledu.Rows.Count>0) 
					retezec.Append(", ");
				// The key column gets the alias generated for it at configuration time, so the
				// result always has that column.
				retezec.AppendFormat("{0} AS {1}", tableName+"."+primaryKey, uniPrimaryKey);
			}
			return retezec.ToString();
		}

        /// <summary>
        /// Builds the ORDER BY list from the sort rows, ending it with the primary key in ascending
        /// order when the key is not already sorted on, so rows with equal sort values keep a fixed
        /// order.
        /// </summary>
        [ModifyAttribute("AB", "19.10.2004", TypUpravy.upraveno, Popis="Zmena: funkce nyni pouziva unikatni jmena sloupcu vygenerovana v dobe zpracovani konfigurace")]
        protected virtual string SestavRetezecTridicichSloupcu(NastaveniGridu nastaveni) {
            string ret="";

            VzhledGridu vzhled=this.vzhled;
            bool prk_pridan=false;
            for(int i=0;i<nastaveni.NastaveniTrideni.Rows.Count;i++) {
                // Rows whose status maps to an empty string are skipped entirely.
                string stav=StavTrideniSloupce2SQL((SortStatus)nastaveni.NastaveniTrideni.Rows[i]["stav"]);
                if(stav.Length>0) {
                    // Looks up the configured column through the table's primary key, found by
                    // kod.
                    DataRow v = (VzhledGridu.NastaveniVzhleduRow)vzhled.NastaveniVzhledu.Rows.Find(nastaveni.NastaveniTrideni.Rows[i]["kod"]);
                    string uniJmeno=v["uniJmeno"].ToString();
                    string[] parts=v["sloupec"].ToString().Split(".".ToCharArray());
                    // The key column is written by its bare name and every other column by its
                    // alias. Example: sorting "t.nazev" descending with key "id" gives "t_nazev
                    // DESC, id ASC".
                    bool jeKlic=parts.Length>1 && parts[1]==primaryKey;
                    string jmeno=jeKlic?primaryKey:uniJmeno;

                    if(ret.Length>0) ret+=", ";
                    ret+=string.Format("{0} {1}",jmeno,stav);
                    if(primaryKey==jmeno)
                        prk_pridan=true;

                }
            }
            if(!prk_pridan && primaryKey!=null && primaryKey!="") // Pokud neni prk specifikovan v razeni, pridej ho na konec
            {
                if(ret.Length==0) ret+=string.Format("{0} ASC",primaryKey);
                else ret+=string.Format(", {0} ASC",primaryKey);
            }
            return ret;
        }

        /// <summary>
        /// Same as the builder below, but returns null instead of an empty string when there are no
        /// conditions.
        /// </summary>
        protected string SestavRetezecFiltrovacichSloupcuSKlicovymSlovem(NastaveniGridu nastaveni) {
            string ret=SestavRetezecFiltrovacichSloupcu(nastaveni);
            if(ret=="") ret=null;
            return ret;
        }

        /// <summary>
        /// Turns each filter row into a condition chosen by the column's SQL type and joins them
        /// with AND; arg1 holds the user's value and is inserted as position {1} of the chosen
        /// template.
        /// </summary>
        protected virtual string SestavRetezecFiltrovacichSloupcu(NastaveniGridu nastaveni) {
            string ret="";
            string curr=null;

            // Returns an empty string before reading vzhled when there are no filter settings.
            if(nastaveni==null || nastaveni.NastaveniFiltrovani==null) return ret;

            VzhledGridu vzhled=this.vzhled;

            for(int i=0;i<nastaveni.NastaveniFiltrovani.Rows.Count;i++) {
                bool isDone=true;
                // Filter rows whose kod matches no configured column are ignored.
                DataRow v=vzhled.NastaveniVzhledu.FindBykod(Convert.ToInt32(nastaveni.NastaveniFiltrovani.Rows[i]["kod"]));
                if(v!=null) {
                    string col=v["sloupec"].ToString();

                    // Writes to the freshly parsed copy from this.vzhled, so the change lasts only
                    // for this call.
                    if(v["typ"].ToString().ToLower()=="system.decimal")
                        v["typ"] = "decimal";

                    switch(v["typ"].ToString().ToLower()) {
                        case "text":
                        case "ntext":
                        case "varchar":
                        case "char":
                        case "nchar":
                        case "nvarchar": // %param1%
                            // Text columns get a prefix match: arg1 "Nov" gives "col LIKE 'Nov%'".
                            curr="{0} LIKE '{1}%'";
                            break;
                        case "bigint":
                        case "decimal":
                        case "float":
                        case "int":
                        case "smallint":
                        case "numeric":
                        case "real":
                        case "money":
                        case "smallmoney":
                            // Numbers accept "5", "<5", ">5" or a range like ">10<20". The
                            // Convert.ToDecimal calls only validate, and a comma becomes a decimal
                            // point for SQL, so "1,5" is sent as 1.5.
                            try {
                                string tmp=nastaveni.NastaveniFiltrovani.Rows[i]["arg1"].ToString();
                                string op1="";
                                string opt="";
                                // An empty arg1 makes tmp[0] throw, which leads to the catch
                                // fallback below.
                                if(tmp[0]=='<' || tmp[0]=='>') {
                                    op1=tmp[0].ToString();

                                    tmp=tmp.Substring(1,tmp.Length-1);
                                    tmp=tmp.Trim();
                                    string tmp2="";
                                    if(tmp.IndexOf("<")==-1 && tmp.IndexOf(">")==-1)
                                    {
                                        Convert.ToDecimal(tmp);
                                        tmp=tmp.Replace(",",".");
                                        curr=string.Format("CAST({0} AS {1}) {2} {3}",col,v["typ"].ToString(),op1,tmp);
                                    }
                                    else // toto je interval min/max
                                    {
                                        // Range example ">10<20": op1 ">", j points at "<" in
                                        // "10<20", giving "CAST(col AS int) > 10 AND CAST(col AS
                                        // int) < 20".
                                        int j=tmp.IndexOf("<");
                                        if(j==-1) j=tmp.IndexOf(">");
                                        opt=tmp[j].ToString();
                                        tmp2=tmp.Substring(j+1,tmp.Length-j-1).Trim();
                                        tmp=tmp.Substring(0,j).Trim();
                                        Convert.ToDecimal(tmp);
                                        Convert.ToDecimal(tmp2);
                                        tmp=tmp.Replace(",",".");
                                        tmp2=tmp2.Replace(",",".");
                                        curr=string.Format("CAST({0} AS {1}) {2} {3}",col,v["typ"].ToString(),op1,tmp);
                                        curr+=string.Format(" AND CAST({0} AS {1}) {2} {3}",col,v["typ"].ToString(),opt,tmp2);
                                    }
                                }
                                else 
                                {
                                    Convert.ToDecimal(tmp);
                                    tmp=tmp.Replace(",",".");
                                    // nastavi se operator do stringu 
                                    curr=string.Format("CAST({0} AS {1}) = {2}", col, v["typ"].ToString(), tmp); // %param1%
                                }

                                // The numeric condition is appended here, and clearing isDone
                                // stops the generic formatting below from adding it a second time.
                                if(ret!="" && curr!="") ret+=" AND ";
                                ret+=curr;
                                isDone=false;

                            }
                            catch { // param1= %param1%
                                // Any parse failure falls back to a prefix match on the value
                                // converted to text.
                                curr="CONVERT(varchar,{0}) LIKE '{1}%'";
                            }
                            break;
                        case "datetime":
                        case "smalldatetime":
                            // Style 101 formats dates as mm/dd/yyyy, and the condition matches
                            // arg1 anywhere in that text.
                            curr="CONVERT(varchar(10), {0}, 101) LIKE '%{1}%'";
                            break;
                        case "varbinary":
                        case "binary":
                            curr="{0} LIKE '0x{1}%'"; // 0x48656C6C6F
                            break;
                        case "bit":
                            // The bit value is filled in below: arg1 "false", in any case, gives 0
                            // and any other value gives 1.
                            curr="{0} = {1}";
                            break;
                        // Unknown types produce an empty condition; string.Format of an empty
                        // template returns "", and the check before it adds no AND separator.
                        default:
                            curr="";
                            break;
                    }
                    // Placeholders are {0} column, {1} arg1 and {2} arg2 with single quotes
                    // doubled, and {3} type; the templates above use only the first two.
                    if(isDone) {
                        if(ret!="" && curr!="") ret+=" AND ";
                        if(v["typ"].ToString().ToLower()=="bit")
                            ret+=string.Format(curr,col,(nastaveni.NastaveniFiltrovani.Rows[i]["arg1"].ToString().ToLower()=="false")?(0):(1),nastaveni.NastaveniFiltrovani.Rows[i]["arg2"].ToString().Replace("'","''"),v["typ"].ToString());
                        else
                            ret+=string.Format(curr,col,nastaveni.NastaveniFiltrovani.Rows[i]["arg1"].ToString().Replace("'","''"),nastaveni.NastaveniFiltrovani.Rows[i]["arg2"].ToString().Replace("'","''"),v["typ"].ToString());
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Encodes each relace row as "tab_rel@col_rel = col_main" and joins rows with "$", so two
        /// rows give "t1@a = b$t2@c = d"; without a relace table it returns an empty string.
        /// </summary>
        protected virtual string SestavRetezecRelaci() {
            string ret="";
            DataSet ds=konfigurace;
            if(ds.Tables.Contains("relace"))
            {
                for(int i=0;i<ds.Tables["relace"].Rows.Count;i++) {
                    ret+=string.Format("{0}@{1} = {2}",ds.Tables["relace"].Rows[i]["tab_rel"].ToString(),ds.Tables["relace"].Rows[i]["col_rel"].ToString(),ds.Tables["relace"].Rows[i]["col_main"].ToString());
                    if(ds.Tables["relace"].Rows.Count-1!=i) ret+="$";
                }
            }
            return ret;
        }


        protected virtual string SestavRetezecTable() {
            return tableName;
        }

        /// <summary>
        /// Sort states other than asc and desc give an empty string, which the ORDER BY builder
        /// treats as "not sorted".
        /// </summary>
        protected string StavTrideniSloupce2SQL(SortStatus stav) {
            switch(stav) {
                case SortStatus.desc:
                    return "DESC";
                case SortStatus.asc:
                    return "ASC";
                default:
                    return "";
            }
        }

        /// <summary>
        /// All three are set by ZpracujKonfiguraci from the first column marked pkey.
        /// </summary>
        private string primaryKey;
        private string uniPrimaryKey;
        private string primaryTyp;
        /// <summary>
        /// Returns the bare or table-qualified key name, or, when the key is empty, the text of
        /// sloupce up to its first space.
        /// </summary>
        private string RealnyPrimarniKlic(string sloupce, bool simple) {
            if(simple) {
                if(primaryKey.Length>0) 
                    return primaryKey;
                return sloupce.Substring(0,sloupce.IndexOf(' '));
            }
            else {
                if(primaryKey.Length>0)
                    return string.Format("{0}.{1}",tableName,primaryKey);
                return sloupce.Substring(0,sloupce.IndexOf(' '));
            }
        }

        /// <summary>
        /// ReadXml infers tables from the element names, which is how the "dataset", "sloupec" and
        /// "relace" tables used elsewhere come to exist.
        /// </summary>
        private DataSet DATASET(string s) {
            
            DataSet ds=new DataSet();
            StringReader rs=new StringReader(s);
            ds.ReadXml(rs);
            rs.Close();
            return ds;
        }

        private string XML(NastaveniGridu d)
        {
            return d.GetXml();
        }

        /// <summary>
        /// Converts the parsed XML into a VzhledGridu with one row for each sloupec element,
        /// generates unique aliases, then finds the primary key. It expects the second table of the
        /// set to be sloupec, since the loop count comes from Tables[1].
        /// </summary>
        [ModifyAttribute("AB", "19.10.2004", TypUpravy.upraveno, Popis="Zmena: volani na generovani unikatnich jmen sloupcu, doplneni konfiguracniho datasetu")]
		private VzhledGridu ZpracujKonfiguraci(DataSet d)
		{
			VzhledGridu v=new VzhledGridu();
			tableName=d.Tables["dataset"].Rows[0]["maintable"].ToString();
			for(int i=0;i<d.Tables[1].Rows.Count;i++)
			{
				DataRow r=v.NastaveniVzhledu.NewRow();
				string type=d.Tables["sloupec"].Rows[i]["typ"].ToString().Trim();
				string col=d.Tables["sloupec"].Rows[i]["col"].ToString().Trim();
				// kod and poradi both start as the row index, so the default display order is the
				// configuration order.
				r["kod"]=i; 
				r["poradi"]=i;
				r["nazev"]=d.Tables["sloupec"].Rows[i]["nazev"].ToString();
				r["typ"]=type;
				r["sirka"]=Convert.ToInt32(d.Tables["sloupec"].Rows[i]["sirka"]);
				r["sloupec"]=col;
                // skryt is read as a number, so any nonzero value hides the column and a missing
                // value leaves it visible.
                if(d.Tables["sloupec"].Columns.Contains("skryt") && d.Tables["sloupec"].Rows[i]["skryt"]!=DBNull.Value) r["skryt"]=Convert.ToBoolean(Convert.ToInt32(d.Tables["sloupec"].Rows[i]["skryt"]));
                else r["skryt"]=false;
				// A bit column written as "1.aktivni" becomes the constant "1" with alias
				// "aktivni". When the part before the dot is not an integer the conversion throws,
				// the catch ignores it and the column is kept as written.
				if(type.Equals("bit"))
				{
					string[] pocetna=col.Split(new char[1]{'.'},2);
					try
					{
						if(pocetna.Length>1) 
						{
							Convert.ToBoolean(Convert.ToInt32(pocetna[0]));
							r["sloupec"]=pocetna[0];
							r["uniJmeno"]=pocetna[1];
						}
					}
					catch
					{
					}
				}
				if(d.Tables["sloupec"].Columns.Contains("colfunc"))
					r["funkce"]=d.Tables["sloupec"].Rows[i]["colfunc"];
				else
					r["funkce"]=DBNull.Value;

				// Only the exact text "true" sets opkey.
				r["opkey"]=d.Tables["sloupec"].Columns.Contains("opkey") && d.Tables["sloupec"].Rows[i]["opkey"].ToString().CompareTo("true")==0;
				v.NastaveniVzhledu.Rows.Add(r);
			}
            // Aliases must exist before the key lookup below reads uniJmeno for the key row.
            VygenerujJmenaSloupcu(v);
            DataTable cols=d.Tables["sloupec"];

            for(int i = 0; i < cols.Rows.Count; i++ ) {
                if((cols.Columns.Contains("pkey")) && (cols.Rows[i]["pkey"].ToString().CompareTo("true")==0)) {
                    // The key is the part after the first dot: col "t.id" gives primaryKey "id". A
                    // key col without a dot makes the index [1] throw.
                    primaryKey=cols.Rows[i]["col"].ToString().Split(".".ToCharArray(),2)[1];
                    uniPrimaryKey = v.NastaveniVzhledu.Rows[i]["uniJmeno"].ToString();
                    primaryTyp=v.NastaveniVzhledu.Rows[i]["typ"].ToString();
                    break;
                }
            }
            // primaryKey is a field, so once set it stays set across later calls.
            if(primaryKey==null) throw new Exception("xml konfigurace neobsahuje definici primarniho klice");
            return v;
        }

        /// <summary>
        /// Hook for subclasses to change the configuration XML before parsing; this version returns
        /// it as it is.
        /// </summary>
        protected virtual string DoplnXMLKonfiguraciParametry(string konfig) {
            return konfig;
        }

		/// <summary>
		/// Public form of the vzhled property, with the same parsing and the same side effects on
		/// the table and key fields.
		/// </summary>
		public VzhledGridu VratVzhled()
		{
            string t1;
            VzhledGridu v=null;
            t1=modulAspeSpravce.VratVychoziKonfiguraci(configName);
            if(t1==null) throw new Exception("Nebyla nalezena konfigurace: "+configName);
            t1=DoplnXMLKonfiguraciParametry(t1);
            DataSet ds=DATASET(t1);
            v=ZpracujKonfiguraci(ds);
            return v;

		}

        /// <summary>
        /// Forwards with page 0, page_count 1 and count -1.
        /// </summary>
        public virtual DataSet VratData(NastaveniGridu nastaveni) {
            return VratData(0,1,-1,nastaveni);
        }

        /// <summary>
        /// Assembles the procedure parameters from the builders and returns the resulting data set,
        /// with bit columns turned into bool when the configuration has any.
        /// </summary>
        public virtual DataSet VratData(int page, int page_count, int count, NastaveniGridu nastaveni) {
            SestavRetezecFiltrovacichSloupcuSKlicovymSlovem(nastaveni);

            DataSet ret=null;
            // The parameter positions below follow the order returned for the procedure, so sps[0]
            // to sps[7] have to keep this meaning.
            SqlParameter[] sps=modulAspeSpravce.AspeTabulky.VratStoredParams("usp_IZ_VratStrankyDat");
            sps[0].Value=SestavRetezecTable();
            sps[1].Value=page;
            sps[2].Value=page_count;
            sps[3].Value=count;
            sps[4].Value=SestavRetezecRelaci();
            sps[5].Value=SestavRetezecSloupcu(nastaveni);
            sps[6].Value=SestavRetezecFiltrovacichSloupcuSKlicovymSlovem(nastaveni);
            sps[7].Value=SestavRetezecTridicichSloupcu(nastaveni);
            // For this table the filter and count are replaced by fixed values, and the name
            // filter is applied further down after the names are decoded.
            if(tableName=="c_Uzivatele") {
                sps[6].Value = "typ = 1";
                sps[3].Value = 65000;
            }

            try {
                ret=modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_IZ_VratStrankyDat",sps); // provede proceduru pro vraceni dat gridu
                // aby zafungovalo trideni dle filtrovaciho sloupce
                ret.Tables[0].PrimaryKey = new DataColumn[] { ret.Tables[0].Columns["kod"] };

                VzhledGridu vz = this.vzhled; //spravna konfigurace je nactena si v propertaci pro prihlaseneho uziatele
                // The typ = 'bit' check uses the configuration, not the returned columns.
                if (vz!=null && vz.NastaveniVzhledu!=null && vz.NastaveniVzhledu.Select("typ = 'bit'").Length > 0)
                    ret = this.ZmenStlpceBitNaBool(ret);
            }
            catch(Exception) {
                throw;
            }

            DataSet fixCoding=new DataSet();
            if(tableName=="c_Uzivatele") {
                for(int i=0;i<ret.Tables.Count;i++) {
                    for(int j=0;j<ret.Tables[i].Rows.Count;j++) {
                        // Names are decoded in memory, then the table is sorted by the decoded
                        // name and copied through ToTable so the copy keeps that order.
                        ret.Tables[i].Rows[j]["c_Uzivatele_jmeno"]=AspeKodovani.DekodujJakoRetezec(ret.Tables[i].Rows[j]["c_Uzivatele_jmeno"].ToString());
                    }
                    ret.Tables[i].DefaultView.Sort="c_Uzivatele_jmeno ASC";
                    fixCoding.Tables.Add(ret.Tables[i].DefaultView.ToTable());
                }

                ret=fixCoding;

                // Only the first filter row is used here, as a prefix match on the decoded name,
                // with the ORDER BY text from sps[7] as the sort.
                if(nastaveni.NastaveniFiltrovani.Rows.Count>0) {
                    string filter=nastaveni.NastaveniFiltrovani.Rows[0]["arg1"].ToString().Replace("'","''");
                    DataRow[] drs=ret.Tables[0].Select("c_Uzivatele_Jmeno like '"+filter+"%'",sps[7].Value.ToString());
                    // Clone copies only the schema, so the matching rows are added back by value.
                    DataSet tmp=ret.Clone();
                    foreach(DataRow dr in drs){
                        tmp.Tables[0].Rows.Add(dr.ItemArray);
                    }
                    return tmp;
                }
            }

            return ret;
        }

        /// <summary>
        /// Vracena tabulka obsahuje sloupce bit jako boolean - click to select odpovidajici filtraci
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private DataSet ZmenStlpceBitNaBool(DataSet ds) {
            // A column's DataType can be changed only while the table is empty, so the type is set
            // on an empty clone and the rows are imported afterwards, with their values converted
            // to bool.
            DataSet tmp = ds.Clone();
            DataRow[] drs=vzhled.NastaveniVzhledu.Select("typ = 'bit'");
            if (drs.Length > 0) {
                foreach (DataRow dr in drs)
                    tmp.Tables[0].Columns[dr["uniJmeno"].ToString()].DataType = typeof(bool);
                foreach (DataRow dr in ds.Tables[0].Rows)
                    tmp.Tables[0].ImportRow(dr);
            }
            else 
                tmp= ds.Copy();
            return tmp;
        }

        /// <summary>
        /// Finds the row number of the item whose value in the column named by its unique alias is
        /// polozka, using the same relation, column, filter and sort text as VratData so the number
        /// matches that paging.
        /// </summary>
        [ModifyAttribute("AB", "19.10.2004", TypUpravy.upraveno, Popis="Uprava: sloupec je nyni unikatni jmeno sloupce")]
        public int VratPoziciPolozkyVTabulce(string sloupec, string polozka, NastaveniGridu nastaveni) {
			SqlParameter[] sps=modulAspeSpravce.AspeTabulky.VratStoredParams("usp_IZ_VratCisloRadkuPolozky");
			sps[0].Value=tableName;
			sps[1].Value=sloupec;
			sps[2].Value=polozka;
			sps[3].Value=SestavRetezecRelaci();
			sps[4].Value=SestavRetezecSloupcu(nastaveni);
			sps[5].Value=SestavRetezecFiltrovacichSloupcuSKlicovymSlovem(nastaveni);
			sps[6].Value=SestavRetezecTridicichSloupcu(nastaveni);

			DataSet ret=null;
			try
			{
				ret=modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_IZ_VratCisloRadkuPolozky",sps); // provede proceduru pro vraceni dat gridu
			}
			catch(Exception) 
			{
				throw;
			}
            // Without any row, -1 is returned; otherwise the paging_id of the first row.
            if(ret.Tables[0].Rows.Count==0) return -1; // zaznam nenalezan
            return Convert.ToInt32(ret.Tables[0].Rows[0]["paging_id"]);
		}
	}
}
