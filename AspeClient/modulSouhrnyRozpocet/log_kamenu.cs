/*
 * Shows incoming items in a tree grid next to their matching records in the c_sr_typy table and
 * collects the differences into a DataSet. Either Init overload fills the grid, one from the rows
 * of a DataSet and the other from the elements of an XML file. For each item, Init queries
 * c_sr_typy by znacka, puts the stored type and two flags in the plain columns and the incoming
 * values in the matching _xml columns, and paints differing cells pink. Each item that differs,
 * and each row the user later edits, is copied by Zapis_radek_c_sr_typy into the c_sr_typy field,
 * which VratZmeny returns. BeforeEdit limits which cells can be edited, and the first and edit
 * flags decide whether closing asks about saving.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using C1.Win.C1FlexGrid;


namespace AspeClient.modulSouhrnyRozpocet
{
    /// <summary> 
    /// Summary description for log_kamenu.
    /// </summary>
    public partial class log_kamenu : Tools.AspeBaseControl
    {
        /// <summary>
        /// Tree grid with ten columns set up by Init: column 0 is hidden, followed by znacka,
        /// cislo, nazev and three pairs, each a stored value and its _xml import value.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        /// <summary>
        /// Set by AfterEdit once the user has committed any cell edit; together with first it
        /// decides whether the Closing handler asks about saving.
        /// </summary>
        private Boolean edit = false;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
   
        /// <summary>
        /// Grid row that Init is filling; data starts at row 2, which is also where button1_Click
        /// starts its search.
        /// </summary>
        private int row_index;
        /// <summary>
        /// Change set returned by VratZmeny. Init replaces it with an empty clone of the first
        /// query result keyed on kod, so Rows.Contains and Rows.Find in Zapis_radek_c_sr_typy work;
        /// until then it has no tables.
        /// </summary>
        private DataSet c_sr_typy  = new DataSet("c_sr_typy");
        /// <summary>
        /// Maps type codes 0, 1 and 2 to their localized texts; it serves as the grid's DataMap and
        /// is searched in reverse by FindKey when writing back.
        /// </summary>
        private Hashtable ht_typ_psr;
        /// <summary>
        /// Maps the kod of each matched c_sr_typy row to its znacka so button1_Click can find the
        /// grid row of a change record; the first znacka seen for a kod is kept.
        /// </summary>
        private Hashtable znacky_ht = new Hashtable();
        /// <summary>
        /// Stays true until button1_Click finds that every change record has a typ_psr, or until
        /// the closing prompt is answered Yes or No; the local first variables inside the Init
        /// methods are separate from this field.
        /// </summary>
        private bool first = true;

        public log_kamenu()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
        }

        /// <summary>
        /// Fills the grid from VetaDS.Tables[0]. Its rows need setrid (the tree level), znacka,
        /// nazev and a typ_psr that converts to int; cislo may be absent, and a null inv_so or
        /// inv_ps counts as 0. Returns true when at least one item differs from its stored record.
        /// The change set is rebuilt on each call because the local first flag starts out true.
        /// </summary>
        public bool Init(System.Data.DataSet VetaDS)
        {
            bool zmeny_nalezeny = false;
            //naplnění gridu ze sesstavení
            c1FlexGrid1.Cols.Count = 10;

            
            // The rest of the control indexes columns by these names, and the comparison loop
            // needs each compared name plus "_xml" to name its import column.
            c1FlexGrid1.Cols[1].Name = "znacka";
            c1FlexGrid1.Cols[2].Name = "cislo";
            c1FlexGrid1.Cols[3].Name = "nazev";
            c1FlexGrid1.Cols[4].Name = "typ_psr";
            c1FlexGrid1.Cols[5].Name = "typ_psr_xml";
            c1FlexGrid1.Cols[6].Name = "inv_so";
            c1FlexGrid1.Cols[7].Name = "inv_so_xml";
            c1FlexGrid1.Cols[8].Name = "inv_ps";
            c1FlexGrid1.Cols[9].Name = "inv_ps_xml"; 

            c1FlexGrid1.Cols[1].Caption = StringResource.GetString("strZnacka");
            c1FlexGrid1.Cols[2].Caption = StringResource.GetString("strNumber");
            c1FlexGrid1.Cols[3].Caption = StringResource.GetString("strNazev");
            c1FlexGrid1.Cols[4].Caption = StringResource.GetString("strTypPsr");
            c1FlexGrid1.Cols[5].Caption = StringResource.GetString("strTypPsrImport");
            c1FlexGrid1.Cols[6].Caption = StringResource.GetString("strConstrPart");
            c1FlexGrid1.Cols[7].Caption = StringResource.GetString("strStavebniCast");
            c1FlexGrid1.Cols[8].Caption = StringResource.GetString("strTechnologickaCast");
            c1FlexGrid1.Cols[9].Caption = StringResource.GetString("strTechnologickaCastImport");
            
            // Both the stored and the import flag columns are typed Boolean, which matches the
            // Boolean cast that Zapis_radek_c_sr_typy applies to inv_so_xml and inv_ps_xml.
            c1FlexGrid1.Cols[6].DataType = typeof(Boolean);
            c1FlexGrid1.Cols[7].DataType = typeof(Boolean);
            c1FlexGrid1.Cols[8].DataType = typeof(Boolean);
            c1FlexGrid1.Cols[9].DataType = typeof(Boolean);
            c1FlexGrid1.Cols[0].Visible =false;
            c1FlexGrid1.Cols[1].Width = 150;
            c1FlexGrid1.Cols[3].Width = 300;
            // The tree outline is drawn in the znacka column, using the node level set for each
            // row below.
            c1FlexGrid1.Tree.Column = c1FlexGrid1.Cols["znacka"].Index;
            // Keys are boxed ints, so lookups with the ints boxed into val_compare find them by
            // value.
            ht_typ_psr = new Hashtable(3);
            ht_typ_psr.Add(0,StringResource.GetString("strDodPotreba"));
            ht_typ_psr.Add(1,StringResource.GetString("strInvPotreba"));
            ht_typ_psr.Add(2,StringResource.GetString("strZdroj"));
            CellStyle css = c1FlexGrid1.Styles.Add("typ_psr");
            // The combo list starts with an empty entry before the three texts, and the DataMap
            // makes the grid show a code's text.
            css.ComboList = "|"+StringResource.GetString("strDodPotreba") + "|" + StringResource.GetString("strInvPotreba") + "|" + StringResource.GetString("strZdroj");
            css.DataMap = ht_typ_psr;
            // BeforeEdit treats pink as editable, which is why all three styles added here use it.
            css.BackColor = Color.Pink;

            // Same colour without the combo list; it is used on the stored side of a differing
            // type, so that side shows plain text.
            CellStyle style_bez = c1FlexGrid1.Styles.Add("typ_psr_bez");
            style_bez.BackColor = Color.Pink;

            CellStyle stylee = c1FlexGrid1.Styles.Add("common");
            stylee.BackColor = Color.Pink;

            CellRange cell1, cell2;
            // Names of the three compared values, in the same order in which val_compare is filled
            // for each item.
            ArrayList typy = new ArrayList(5);
            typy.Add("typ_psr");
            typy.Add("inv_so");
            typy.Add("inv_ps");

            this.row_index = 2;
            ArrayList val_compare = new ArrayList(5);
            // Local flag: the change set is cloned from the first query result only and then
            // reused for every later item.
            bool first = true;
            foreach (System.Data.DataRow row in VetaDS.Tables[0].Rows)
            {
                // setrid becomes the node's tree level.
                int level = Convert.ToInt32(row["setrid"]);
                bool zmeny_c_sr = false;
                //filling grid
                string cislo;                    
                string znacka = ((System.Data.DataRow)row)["znacka"].ToString();
                string nazev = ((System.Data.DataRow)row)["nazev"].ToString();
                // If there is no cislo column, this read throws and the number is left empty.
                try
                {
                    cislo = ((DataRow)row)["cislo"].ToString();
                }
                catch
                {
                    cislo = string.Empty;
                }

                int typ_psr = Convert.ToInt32(((System.Data.DataRow)row)["typ_psr"]);
                int inv_so = 0;
                int inv_ps = 0;
                // A null flag counts as 0, which compares as false.
                if (row["inv_so"] != System.DBNull.Value)
                {
                    inv_so = Convert.ToInt32(((DataRow)row)["inv_so"]);
                }
                if (row["inv_ps"] != System.DBNull.Value)
                {
                    inv_ps = Convert.ToInt32(((DataRow)row)["inv_ps"]);
                }
                val_compare.Clear();
                val_compare.Add(typ_psr);
                val_compare.Add(inv_so);
                val_compare.Add(inv_ps);
                // Adds one grid row per item; row_index and Rows.Count both grow by one on each
                // pass, so once the condition holds it keeps holding.
                if (row_index <= c1FlexGrid1.Rows.Count) c1FlexGrid1.Rows.Add();
                c1FlexGrid1.Rows[row_index].IsNode = true;
                // The node later carries the stored kod as its Key.
                Node nd = c1FlexGrid1.Rows[row_index].Node;
                nd.Level = level;

                c1FlexGrid1[row_index, "znacka"] = znacka;
                c1FlexGrid1[row_index, "cislo"] = cislo;
                c1FlexGrid1[row_index, "nazev"] = nazev;
                // The filter uses znacka and typ_psr, with quotes doubled. For example, znacka O'K
                // with type 1 gives znacka = 'O''K' and typ_psr=1.
                string col_compare = "znacka = '" + znacka.Replace("'", "''") + "'" + " and typ_psr=" + typ_psr;
                string prikaz = string.Format("select c.kod,c.znacka,c.cislo,c.nazev,c.typ_psr,c.inv_so,c.inv_ps,c.razitko from c_sr_typy c  WHERE {0}", col_compare);
                // Reads the matching c_sr_typy rows through the shared helper; only the first row
                // returned is compared.
                DataSet ds = SdileneFce.impHelper.ProvedPrikazVracejiciData(prikaz);
                if (first)
                {
                    first = false;
                    // Clone copies the columns but no rows, so the change set starts out empty
                    // with the table's schema; kod becomes its primary key.
                    c_sr_typy = ds.Clone();
                    this.c_sr_typy.Tables[0].PrimaryKey = new DataColumn[]{c_sr_typy.Tables[0].Columns["kod"]};
                }

                // An item with no stored record keeps empty comparison cells and no node key, and
                // Init never writes it to the change set.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    int key = Convert.ToInt32(ds.Tables[0].Rows[0]["kod"]);                   
                    // The node Key links the grid row to the c_sr_typy row that
                    // Zapis_radek_c_sr_typy finds or creates.
                    nd.Key = key;
                    if (!znacky_ht.Contains(key))
                    {
                        znacky_ht.Add(key,znacka);
                    }
                    for (int i = 0; i < typy.Count; i++)
                    {
                      

                        // cell1 is the stored-value column and cell2 is its _xml import twin, for
                        // example inv_so and inv_so_xml.
                        cell1 = c1FlexGrid1.GetCellRange(row_index, c1FlexGrid1.Cols[typy[i].ToString()].Index);
                        string typ_xml = typy[i].ToString() + "_xml";
                        cell2 = c1FlexGrid1.GetCellRange(row_index, c1FlexGrid1.Cols[typ_xml].Index);
                        if (String.Compare(typy[i].ToString(),"typ_psr") == 0)
                        {
                            // The type counts as different when the stored value is not null and
                            // its trimmed text differs from the imported code, for example stored
                            // 1 against imported 2. In that case the stored side shows its text in
                            // the plain pink style, the import side gets the combo style with the
                            // imported text, and the item is marked as changed.
                            if (ds.Tables[0].Rows[0][typy[i].ToString()] != System.DBNull.Value && String.Compare(val_compare[i].ToString().Trim(), ds.Tables[0].Rows[0][typy[i].ToString()].ToString().Trim()) != 0)
                            {
                                // A stored code outside 0 to 2 leaves cell1 without data, though
                                // it still gets the style.
                                if (ht_typ_psr.Contains(Convert.ToInt32(ds.Tables[0].Rows[0][typy[i].ToString()])))
                                {
                                    string my_value = ds.Tables[0].Rows[0][typy[i].ToString()].ToString();
                                    int col_value = Convert.ToInt32(my_value);
                                    cell1.Data = ht_typ_psr[col_value];
                                }
                                string style_name = typy[i].ToString() + "_bez";
                                cell1.Style = c1FlexGrid1.Styles[style_name];
                                cell2.Style = c1FlexGrid1.Styles[typy[i].ToString()];
                                cell2.Data = ht_typ_psr[val_compare[i]];
                                zmeny_nalezeny = true;
                                zmeny_c_sr = true;
                            }
                            else if (ht_typ_psr.Contains(val_compare[i]))
                            {
                                // Reached when the values are equal or the stored type is null:
                                // both sides show the text of the imported code.
                                cell2.Data = ht_typ_psr[val_compare[i]];
                                cell1.Data = ht_typ_psr[val_compare[i]];
                            }
                            else
                            {
                                // The imported code is not in the map, so no text is set; both
                                // cells get the pink combo style, which makes them editable so the
                                // user can pick a type.
                                cell2.Style = c1FlexGrid1.Styles[typy[i].ToString()];
                                cell1.Style = c1FlexGrid1.Styles[typy[i].ToString()];
                            }




                        }

                        else
                        {
                            // Flags are compared as Booleans, so any nonzero value is true. Stored
                            // 1 against imported 0 differs; stored 2 against imported 1 does not.
                            // On a difference, the stored value goes left and the import right,
                            // both are painted pink, and the item is marked as changed.
                            if (ds.Tables[0].Rows[0][typy[i].ToString()] != System.DBNull.Value && val_compare[i] != null && Convert.ToBoolean(val_compare[i]) != Convert.ToBoolean(ds.Tables[0].Rows[0][typy[i].ToString()]))
                            {
                                cell1.Data = ds.Tables[0].Rows[0][typy[i].ToString()];
                                cell1.Style = c1FlexGrid1.Styles["common"];
                                cell2.Style = c1FlexGrid1.Styles["common"];
                                cell2.Data = val_compare[i];
                                zmeny_nalezeny = true;
                                zmeny_c_sr = true;
                            }
                            else
                            {
                                // Otherwise both columns show the imported value, even when the
                                // stored one is null.
                                cell2.Data = val_compare[i];
                                cell1.Data = val_compare[i];
                            }
                        }
                    }
                }
                // Here only differing items are copied into the change set; cells edited later are
                // copied by AfterEdit.
                if (zmeny_c_sr)
                {
                    Zapis_radek_c_sr_typy(row_index);
                }
                this.row_index++;
            }


            return zmeny_nalezeny;
        }

        /// <summary>
        /// Runs the same comparison as the DataSet overload, but the items are XML elements with
        /// the attributes znacka, nazev, cislo, typ_psr, inv_so and inv_ps, and the stored record
        /// is looked up by znacka alone. Returns true when any item differs.
        /// </summary>
        public bool Init(string xml_filename)
        {
            bool zmeny_nalezeny = false;
            c1FlexGrid1.Cols.Count = 10;


            c1FlexGrid1.Cols[1].Name = "znacka";
            c1FlexGrid1.Cols[2].Name = "cislo";
            c1FlexGrid1.Cols[3].Name = "nazev";
            c1FlexGrid1.Cols[4].Name = "typ_psr";
            c1FlexGrid1.Cols[5].Name = "typ_psr_xml";
            c1FlexGrid1.Cols[6].Name = "inv_so";
            c1FlexGrid1.Cols[7].Name = "inv_so_xml";
            c1FlexGrid1.Cols[8].Name = "inv_ps";
            c1FlexGrid1.Cols[9].Name = "inv_ps_xml"; 

            c1FlexGrid1.Cols[1].Caption = StringResource.GetString("strZnacka");
            c1FlexGrid1.Cols[2].Caption = StringResource.GetString("strCislo");
            c1FlexGrid1.Cols[3].Caption = StringResource.GetString("strNazev");
            c1FlexGrid1.Cols[4].Caption = StringResource.GetString("strTypPsr");
            c1FlexGrid1.Cols[5].Caption = StringResource.GetString("strTypPsrImport");
            c1FlexGrid1.Cols[6].Caption = StringResource.GetString("strStavebniCast");
            c1FlexGrid1.Cols[7].Caption = StringResource.GetString("strStavebniCastImport");
            c1FlexGrid1.Cols[8].Caption = StringResource.GetString("strTechnologickaCast");
            c1FlexGrid1.Cols[9].Caption = StringResource.GetString("strTechnologickaCastImport");

            c1FlexGrid1.Cols[6].DataType = typeof(Boolean);
            c1FlexGrid1.Cols[7].DataType = typeof(Boolean);
            c1FlexGrid1.Cols[8].DataType = typeof(Boolean);
            c1FlexGrid1.Cols[9].DataType = typeof(Boolean);
            c1FlexGrid1.Cols[0].Visible = false;
            c1FlexGrid1.Cols[1].Width = 150;
            c1FlexGrid1.Cols[3].Width = 300;
            c1FlexGrid1.Tree.Column = c1FlexGrid1.Cols["znacka"].Index;
            ht_typ_psr = new Hashtable(3);
            ht_typ_psr.Add(0,StringResource.GetString("strDodPotreba"));
            ht_typ_psr.Add(1,StringResource.GetString("strInvPotreba"));
            ht_typ_psr.Add(2,StringResource.GetString("strZdroj"));
            CellStyle css = c1FlexGrid1.Styles.Add("typ_psr");
            // Here the whole combo list, separators included, comes from a single localized
            // string.
            css.ComboList = StringResource.GetString("strDodInvZdroj");
            css.DataMap = ht_typ_psr;
            css.BackColor = Color.Pink;

            CellStyle style_bez = c1FlexGrid1.Styles.Add("typ_psr_bez");
            style_bez.BackColor = Color.Pink;

            CellStyle stylee = c1FlexGrid1.Styles.Add("common");
            stylee.BackColor = Color.Pink;

            CellRange cell1, cell2;
            ArrayList typy = new ArrayList(5);
            typy.Add("typ_psr");
            typy.Add("inv_so");
            typy.Add("inv_ps");

            this.row_index = 2;
            ArrayList val_compare = new ArrayList(5);
            XmlTextReader reader = new XmlTextReader(xml_filename);
            // With no resolver, the reader does not resolve external resources.
            reader.XmlResolver = null;
            bool first = true;
            // Unlike the DataSet overload, this one empties the kod-to-znacka map before filling
            // it.
            this.znacky_ht.Clear();
            while (reader.Read())
            {
                if(reader.NodeType == XmlNodeType.Element)
                {
                    // Element depth serves as the tree level. The root (depth 0) and its direct
                    // children (depth 1) are skipped, as are INVESTOR and ROK elements at any
                    // depth.
                    int level = reader.Depth;
                    string name = reader.LocalName;
                    if(level>1 && name != "INVESTOR" && name !="ROK")
                    {
                        bool zmeny_c_sr = false;
                        //filling grid
                        string cislo;                    
                        // GetAttribute returns null for a missing attribute, so znacka and nazev
                        // must be present; a missing cislo is caught below and becomes empty.
                        string znacka = reader.GetAttribute("znacka").Trim();
                        string nazev = reader.GetAttribute("nazev").Trim();
                        try
                        {
                            cislo = reader.GetAttribute("cislo").Trim();
                        }
                        catch
                        {
                            cislo = string.Empty;
                        }

                        // Convert.ToInt32 of a null string gives 0, so a missing type or flag
                        // attribute reads as code 0 or false.
                        int typ_psr = Convert.ToInt32(reader.GetAttribute("typ_psr"));
                        int inv_so = Convert.ToInt32((reader.GetAttribute("inv_so")));
                        int inv_ps = Convert.ToInt32(reader.GetAttribute("inv_ps"));
                        val_compare.Clear();
                        val_compare.Add(typ_psr);
                        val_compare.Add(inv_so);
                        val_compare.Add(inv_ps);
                        if (row_index <= c1FlexGrid1.Rows.Count) c1FlexGrid1.Rows.Add();
                        c1FlexGrid1.Rows[row_index].IsNode = true;
                        Node nd = c1FlexGrid1.Rows[row_index].Node;
                        nd.Level = level;
                        c1FlexGrid1[row_index, "znacka"] = znacka;
                        c1FlexGrid1[row_index, "cislo"] = cislo;
                        c1FlexGrid1[row_index, "nazev"] = nazev;
                        // Matches by znacka only, with quotes doubled; when several stored rows
                        // share a znacka, the first one returned is compared.
                        string prikaz = string.Format("select c.kod,c.znacka,c.cislo,c.nazev,c.typ_psr,c.inv_so,c.inv_ps,c.razitko from c_sr_typy c  WHERE c.znacka = '{0}'",znacka.Replace("'", "''"));
                        DataSet ds = SdileneFce.impHelper.ProvedPrikazVracejiciData(prikaz);
                        if (first)
                        {
                            first = false;
                            c_sr_typy = ds.Clone();
                            this.c_sr_typy.Tables[0].PrimaryKey = new DataColumn[]{c_sr_typy.Tables[0].Columns["kod"]};
                        }
                        if (ds != null && ds.Tables[0].Rows.Count > 0)
                        {
                            int key = Convert.ToInt32(ds.Tables[0].Rows[0]["kod"]);                   
                            nd.Key = key;
                            if (!znacky_ht.Contains(key))
                            {
                                znacky_ht.Add(key,znacka);
                            }
                            for (int i = 0; i < typy.Count; i++)
                            {
                      

                                cell1 = c1FlexGrid1.GetCellRange(row_index, c1FlexGrid1.Cols[typy[i].ToString()].Index);
                                string typ_xml = typy[i].ToString() + "_xml";
                                cell2 = c1FlexGrid1.GetCellRange(row_index, c1FlexGrid1.Cols[typ_xml].Index);
                                if (String.Compare(typy[i].ToString(),"typ_psr") == 0)
                                {
                                    if (ds.Tables[0].Rows[0][typy[i].ToString()] != System.DBNull.Value && String.Compare(val_compare[i].ToString().Trim(), ds.Tables[0].Rows[0][typy[i].ToString()].ToString().Trim()) != 0)
                                    {
                                        if (ht_typ_psr.Contains(Convert.ToInt32(ds.Tables[0].Rows[0][typy[i].ToString()])))
                                        {
                                            string my_value = ds.Tables[0].Rows[0][typy[i].ToString()].ToString();
                                            int col_value = Convert.ToInt32(my_value);
                                            cell1.Data = ht_typ_psr[col_value];
                                        }
                                        string style_name = typy[i].ToString() + "_bez";
                                        cell1.Style = c1FlexGrid1.Styles[style_name];
                                        cell2.Style = c1FlexGrid1.Styles[typy[i].ToString()];
                                        cell2.Data = ht_typ_psr[val_compare[i]];
                                        zmeny_nalezeny = true;
                                        zmeny_c_sr = true;
                                    }
                                    else if (ht_typ_psr.Contains(val_compare[i]))
                                    {
                                        cell2.Data = ht_typ_psr[val_compare[i]];
                                        cell1.Data = ht_typ_psr[val_compare[i]];
                                    }
                                    else
                                    {
                                        cell2.Style = c1FlexGrid1.Styles[typy[i].ToString()];
                                        cell1.Style = c1FlexGrid1.Styles[typy[i].ToString()];
                                    }




                                }

                                else
                                {
                                    if (ds.Tables[0].Rows[0][typy[i].ToString()] != System.DBNull.Value && val_compare[i] != null && Convert.ToBoolean(val_compare[i]) != Convert.ToBoolean(ds.Tables[0].Rows[0][typy[i].ToString()]))
                                    {
                                        cell1.Data = ds.Tables[0].Rows[0][typy[i].ToString()];
                                        cell1.Style = c1FlexGrid1.Styles["common"];
                                        cell2.Style = c1FlexGrid1.Styles["common"];
                                        cell2.Data = val_compare[i];
                                        zmeny_nalezeny = true;
                                        zmeny_c_sr = true;
                                    }
                                    else
                                    {
                                        cell2.Data = val_compare[i];
                                        cell1.Data = val_compare[i];
                                    }
                                }
                            }
                        }
                        if (zmeny_c_sr)
                        {
                            Zapis_radek_c_sr_typy(row_index);
                        }
                        this.row_index++;
                    }
                }
            }
            reader.Close();

            return zmeny_nalezeny;

        }

        /// <summary>
        /// Returns the change set field itself, which has no tables before Init runs.
        /// </summary>
        public System.Data.DataSet VratZmeny()
        {
            return c_sr_typy;
        }
        /// <summary>
        /// Reverse lookup: scans the map for the entry whose text equals node under a
        /// case-sensitive String.Compare and returns its code. When nothing matches it returns 0,
        /// which is also the code of the first type.
        /// </summary>
        private int FindKey(string node, System.Collections.Hashtable ht)
        {
            System.Collections.IDictionaryEnumerator dict_enum = ht.GetEnumerator();
            
            while (dict_enum.MoveNext() )
            {
                
                if (String.Compare(dict_enum.Value.ToString(), node) == 0)
                {
                    return (int)(dict_enum.Key);
                }
                
            }
            return 0;
        }
        /// <summary>
        /// Copies grid row `row` into the change set, keyed by the row node's Key. It relies on
        /// Init having created Tables[0] with kod as its primary key.
        /// </summary>
        private void Zapis_radek_c_sr_typy(int row)
        {
            int u;

            // An existing change record is updated in place: the type text is mapped back to its
            // code, and the flags are converted to integers, so true gives 1 and an empty cell
            // gives 0.
            if (this.c_sr_typy.Tables[0].Rows.Contains(c1FlexGrid1.Rows[row].Node.Key))
            {
                DataRow vyraz_editace = c_sr_typy.Tables[0].Rows.Find(c1FlexGrid1.Rows[row].Node.Key);
                // The type and the flags are taken from the incoming columns.
                if (c1FlexGrid1[row, "typ_psr_xml"] != null)
                {
                    u = this.FindKey(c1FlexGrid1[row, "typ_psr_xml"].ToString(), this.ht_typ_psr);
                    vyraz_editace["typ_psr"] = u;
                }
                vyraz_editace["inv_ps"] = Convert.ToInt32(c1FlexGrid1[row, "inv_ps_xml"]);
                vyraz_editace["inv_so"] = Convert.ToInt32(c1FlexGrid1[row, "inv_so_xml"]);
                // AcceptChanges on the whole table sets every row to Unchanged, including rows
                // added earlier.
                c_sr_typy.Tables[0].AcceptChanges();
                return;          
            }
            else
            {
                // A new record gets kod from the node key and then each grid value that is not
                // null; a null cell leaves that column at its default.
                DataRow vyraz_editace = c_sr_typy.Tables[0].NewRow();
                vyraz_editace["kod"] = c1FlexGrid1.Rows[row].Node.Key;
                
                if (c1FlexGrid1[row, "typ_psr_xml"] != null)
                {
                    u = this.FindKey(c1FlexGrid1[row, "typ_psr_xml"].ToString(), this.ht_typ_psr);
                    vyraz_editace["typ_psr"] = u;
                }
                if (c1FlexGrid1[row, "znacka"] != null)
                {
                    vyraz_editace["znacka"] = c1FlexGrid1[row, "znacka"];
                }
                if (c1FlexGrid1[row, "nazev"] != null)
                {
                    vyraz_editace["nazev"] = c1FlexGrid1[row, "nazev"];
                }
                if (c1FlexGrid1[row, "cislo"] != null)
                {
                    vyraz_editace["cislo"] = c1FlexGrid1[row, "cislo"];
                }
                if (c1FlexGrid1[row, "inv_so_xml"] != null)
                {
                    // For a new record the import flags are cast to Boolean, whereas the update
                    // path above stores them as integers.
                    vyraz_editace["inv_so"] = (Boolean)c1FlexGrid1[row, "inv_so_xml"];
                }
                if (c1FlexGrid1[row, "inv_ps_xml"] != null)
                {
                    vyraz_editace["inv_ps"] = (Boolean)c1FlexGrid1[row, "inv_ps_xml"];
                }

                // razitko is read from the stored record with the same trimmed znacka (quotes
                // doubled) through the shared helper.
                string exp = String.Format("znacka='{0}'", c1FlexGrid1[row, "znacka"].ToString().Trim().Replace("'", "''"));
                vyraz_editace["razitko"] = SdileneFce.impHelper.VratHodnotu("razitko", "c_sr_typy", exp);
                c_sr_typy.Tables[0].Rows.Add(vyraz_editace);
            }

            

        }

        /// <summary>
        /// Every committed edit rewrites the row's change record and marks the control as edited
        /// for the closing prompt.
        /// </summary>
        private void c1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            Zapis_radek_c_sr_typy(e.Row);
            edit = true;
        }

        private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the edit is cancelled when the cell has no style,
        /// or when its style is not pink and "_xml" does not occur after the first character of the
        /// column name. Examples: a pink cell in inv_so is editable, a cell with no style in
        /// inv_so_xml is not, and a non-pink styled cell in typ_psr_xml is.
        /// </summary>
        private void c1FlexGrid1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            CellRange cell = c1FlexGrid1.GetCellRange(e.Row,e.Col);
            if (cell.Style == null || (cell.Style.BackColor != Color.Pink) && (c1FlexGrid1.Cols[e.Col].Name.IndexOf("_xml") < 1))
                e.Cancel = true;
        }

        /// <summary>
        /// Checks the change set. The first record with no typ_psr is located in the grid through
        /// znacky_ht, its znacka, cislo and nazev cells are painted pink, and a message naming its
        /// znacka is shown. Only when every record has a type does it clear first, which suppresses
        /// the closing prompt.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            foreach (DataRow zaz in c_sr_typy.Tables[0].Rows)
            {
                if (zaz["typ_psr"] == System.DBNull.Value)
                {
                    string znacka = this.znacky_ht[zaz["kod"]].ToString().Trim();
                    // The search starts at row 2, the first data row, in the znacka column.
                    int index = c1FlexGrid1.FindRow(znacka,2,c1FlexGrid1.Cols["znacka"].Index, true);
                    CellRange cells = c1FlexGrid1.GetCellRange(index,1,index,3);
                    cells.Style = c1FlexGrid1.Styles["common"];
                    string mess = string.Format(StringResource.GetString("strNezadal")+"{0}",znacka);
                    MessageBox.Show(this,mess,"Aspe");
                    return;
                }

            }
            this.first = false;
            return;
        }

        /// <summary>
        /// Shows the undo question with Yes and No buttons.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show(this,StringResource.GetString("strUndo"),"Aspe",MessageBoxButtons.YesNo);
        }

        /// <summary>
        /// Asks about saving only when an edit happened and button1_Click has not cleared first.
        /// Yes and No both clear first and let the close go ahead, while Cancel keeps the control
        /// open.
        /// </summary>
        private void log_kamenu_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

            if (this.first && this.edit)
            {
                System.Windows.Forms.DialogResult result = MessageBox.Show(this,StringResource.GetString("strMBSave"),"Aspe",MessageBoxButtons.YesNoCancel);
                switch (result)
                {
                    case DialogResult.Yes:
                        this.first = false;
                        break;
                    case DialogResult.No:
                        this.first = false;
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }

            }
        }
    }
}
