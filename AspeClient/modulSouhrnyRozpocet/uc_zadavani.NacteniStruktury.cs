/*
 * Builds and fills a tree-shaped budget grid: Init_FlexGrid defines cell styles, column count,
 * names, captions and number formats, and NactiStrukturuSR clears earlier formula state, loads the
 * selected budget's items and walks them depth-first through NactiFlexGridRekurzi. Each item
 * becomes one grid row whose calculation-type code is derived from its data and the current tree
 * selection, stored in the item's "format" column and passed to NastavEditaciBunek. The methods
 * share the fields INDEX (next grid row), typ_vypoctu, nepocitat_skutecnost, inv_so, inv_ps,
 * indVzorce and znackyHT. Column names must exist before loading, because all loading code
 * addresses columns by name.
 */
namespace AspeClient.modulSouhrnyRozpocet 
{
    using System;
    using System.Data;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using AspeClient.Tools;
    using AspeClient.modulAspe.UzitecneTridy;

    public partial class uc_zadavani : AspeBaseControl, ISkeletAfter
    {
        #region Mnou
        /// <summary>
        /// Defines named cell styles, sets the column count and names by the TELDAREL flag, and applies
        /// captions, widths, alignment and number formats. Names are assigned only when no
        /// configuration was read, yet the format and tree settings below look columns up by name,
        /// so the names must exist by then.
        /// </summary>
        public void Init_FlexGrid()
        {
            //Definice stylu

            c1FlexGrid2.Styles.Add("notEditable").BackColor = Color.FromArgb(224, 224, 224);

            // The "editable" style also carries a number format, so a cell given this style shows
            // its value with thousands grouping and two decimals, like the money columns formatted
            // below.
            CellStyle editableStyle = c1FlexGrid2.Styles.Add("editable");
            editableStyle.BackColor = Color.White;
            editableStyle.Format = "#,0.00";

            c1FlexGrid2.Styles.Add("vzorec").BackColor = Color.LightYellow;
            c1FlexGrid2.Styles.Add("vzorecD").BackColor = Color.GhostWhite;

            // ComboList "..." makes a cell with this style show an ellipsis button instead of a
            // drop-down; NactiFlexGridRekurzi gives it to the "celbut" cell of display rows, and a
            // refresh resets those cells to "notEditable".
            CellStyle csVypoctem = c1FlexGrid2.Styles.Add("celbut");
            csVypoctem.ComboList = "...";

            c1FlexGrid2.Styles.Add("text").BackColor = Color.LightBlue;

            c1FlexGrid2.Styles.Add("chyba").BackColor = Color.Red;

            c1FlexGrid2.Styles.Add("planneedit").BackColor = Color.FromArgb(225, 214, 198);

            c1FlexGrid2.Styles.Add("planedit").BackColor = Color.FromArgb(255, 235, 230);

            c1FlexGrid2.Styles.Add("skutnneedit").BackColor = Color.FromArgb(221, 232, 223);

            c1FlexGrid2.Styles.Add("skutedit").BackColor = Color.FromArgb(234, 251, 239);

            c1FlexGrid2.Styles.Add("Check").BackColor = Color.White;

            // Rows 0 and 1 are fixed header rows; NactiStrukturuSR writes the collapse caption
            // into row 1, puts a checkbox into row 2 and starts data at row 3.
            c1FlexGrid2.Rows.Fixed = 2;

            // Nastavení počtu sloupců
            if (SdileneObjekty.ModulASPESpravce.TELDAREL) c1FlexGrid2.Cols.Count = 19;
            else c1FlexGrid2.Cols.Count = 17;

            // Nastavení názvů sloupců
            if (!confReadSucc)
            {
                // Column 0 gets no name and is hidden below, so visible columns start at index 1;
                // index 5 ("celbut") is also the column whose resizing is disabled by index
                // further down.
                c1FlexGrid2.Cols[1].Name = "znacka";
                c1FlexGrid2.Cols[2].Name = "cislo";
                c1FlexGrid2.Cols[3].Name = "nazev";
                c1FlexGrid2.Cols[4].Name = "vzorec";
                c1FlexGrid2.Cols[5].Name = "celbut";
                c1FlexGrid2.Cols[6].Name = "oc_stavobj";
                c1FlexGrid2.Cols[7].Name = "oc_provsoub";

                // With TELDAREL the "ZF" column takes index 8 and every later column moves right by
                // one, with the hidden "hodnotaZF" added at the end. That is why the count is 19
                // rather than 17. Always address columns by name, not by index.
                if (SdileneObjekty.ModulASPESpravce.TELDAREL)
                {
                    c1FlexGrid2.Cols[8].Name = "ZF";
                    c1FlexGrid2.Cols[9].Name = "oc";
                    c1FlexGrid2.Cols[10].Name = "oc_skutecnost";
                    c1FlexGrid2.Cols[11].Name = "zbyva";
                    c1FlexGrid2.Cols[12].Name = "oc_inv";
                    c1FlexGrid2.Cols[13].Name = "oc_inv_skutecnost";
                    c1FlexGrid2.Cols[14].Name = "inv_zbyva";
                    c1FlexGrid2.Cols[15].Name = "oc_celkem";
                    c1FlexGrid2.Cols[16].Name = "oc_celkem_skutecnost";
                    c1FlexGrid2.Cols[17].Name = "zbyva_celkem";
                    c1FlexGrid2.Cols[18].Name = "hodnotaZF";
                    // "hodnotaZF" stays hidden, so it can hold per-row data without showing it.
                    c1FlexGrid2.Cols["hodnotaZF"].Visible = false;
                    c1FlexGrid2.Cols["ZF"].Width = 20;
                    c1FlexGrid2.Cols["ZF"].Caption = "ZF";
                    c1FlexGrid2.Cols["ZF"].AllowDragging = false;
                    c1FlexGrid2.Cols["ZF"].AllowResizing = false;
                    c1FlexGrid2.Cols["ZF"].AllowEditing = false;
                }
                else
                {
                    c1FlexGrid2.Cols[8].Name = "oc";
                    c1FlexGrid2.Cols[9].Name = "oc_skutecnost";
                    c1FlexGrid2.Cols[10].Name = "zbyva";
                    c1FlexGrid2.Cols[11].Name = "oc_inv";
                    c1FlexGrid2.Cols[12].Name = "oc_inv_skutecnost";
                    c1FlexGrid2.Cols[13].Name = "inv_zbyva";
                    c1FlexGrid2.Cols[14].Name = "oc_celkem";
                    c1FlexGrid2.Cols[15].Name = "oc_celkem_skutecnost";
                    c1FlexGrid2.Cols[16].Name = "zbyva_celkem";
                }

                c1FlexGrid2.Cols["znacka"].Width = 150;
                c1FlexGrid2.Cols["cislo"].Width = 50;
                c1FlexGrid2.Cols["oc"].Width = 100;
                c1FlexGrid2.Cols["nazev"].Width = 350;
                c1FlexGrid2.Cols["vzorec"].Width = 100;
                c1FlexGrid2.Cols["celbut"].Width = 20;
               
                // Nastavení záhlaví sloupců
                c1FlexGrid2.Cols["znacka"].Caption = StringResource.GetString("strSymbol");//"Značka";
                c1FlexGrid2.Cols["cislo"].Caption = StringResource.GetString("strNumber");//"P.č.";
                c1FlexGrid2.Cols["nazev"].Caption = StringResource.GetString("strName");//"Název";
                c1FlexGrid2.Cols["vzorec"].Caption = StringResource.GetString("strVzorec");//"Vzorec";
                // The caption is empty because this column only holds the formula button.
                c1FlexGrid2.Cols["celbut"].Caption = "";//"Vz";
                c1FlexGrid2.Cols["oc_stavobj"].Caption = StringResource.GetString("strConstrPart");//"oc. stav. obj.";
                c1FlexGrid2.Cols["oc_provsoub"].Caption = StringResource.GetString("strTechnPart");//"oc. prov. souboru";
                c1FlexGrid2.Cols["oc"].Caption = StringResource.GetString("strPlan");//"oc plánovací";
                c1FlexGrid2.Cols["oc_skutecnost"].Caption = StringResource.GetString("strReal");//"oc skutečnost";
                c1FlexGrid2.Cols["zbyva"].Caption = StringResource.GetString("strLeft");//"zbývá";


                // Nastavení viditelnosti sloupců
                c1FlexGrid2.Cols[0].Visible = false;
                
                // Specifikování pohledu sloupců

                c1FlexGrid2.Cols["znacka"].TextAlign = TextAlignEnum.LeftCenter;
                c1FlexGrid2.Cols["cislo"].TextAlign = TextAlignEnum.LeftCenter;
                c1FlexGrid2.Cols["nazev"].TextAlign = TextAlignEnum.LeftCenter;
                c1FlexGrid2.Cols["vzorec"].TextAlign = TextAlignEnum.LeftCenter;
                c1FlexGrid2.Cols["celbut"].TextAlign = TextAlignEnum.RightCenter;
                c1FlexGrid2.Cols["oc_stavobj"].TextAlign = TextAlignEnum.RightCenter;
                c1FlexGrid2.Cols["oc_provsoub"].TextAlign = TextAlignEnum.RightCenter;
                c1FlexGrid2.Cols["oc"].TextAlign = TextAlignEnum.RightCenter;
                c1FlexGrid2.Cols["oc_skutecnost"].TextAlign = TextAlignEnum.RightCenter;
                c1FlexGrid2.Cols["zbyva"].TextAlign = TextAlignEnum.RightCenter;

                // The investment and total columns are captioned and aligned in this second group;
                // the same layout applies with or without TELDAREL because they are addressed by
                // name.
                c1FlexGrid2.Cols["oc_inv"].Caption = StringResource.GetString("strPlanInv");//"oc plán inv.";
                c1FlexGrid2.Cols["oc_inv_skutecnost"].Caption = StringResource.GetString("strSkutecn");//"oc skutečnost";
                c1FlexGrid2.Cols["inv_zbyva"].Caption = StringResource.GetString("strZbyvaInv");//"zbývá inv.";
                
                c1FlexGrid2.Cols["oc_celkem"].Caption = StringResource.GetString("strPlanCelkem");//"oc plán celkem";
                c1FlexGrid2.Cols["oc_celkem_skutecnost"].Caption = StringResource.GetString("strSkutCelkem");//"oc skutečnost";
                c1FlexGrid2.Cols["zbyva_celkem"].Caption = StringResource.GetString("strZbyvaCelk");//"zbývá celkem";

                c1FlexGrid2.Cols["oc_inv"].TextAlign = TextAlignEnum.RightCenter;
                c1FlexGrid2.Cols["oc_inv_skutecnost"].TextAlign = TextAlignEnum.RightCenter;
                c1FlexGrid2.Cols["inv_zbyva"].TextAlign = TextAlignEnum.RightCenter;

                c1FlexGrid2.Cols["oc_celkem"].TextAlign = TextAlignEnum.RightCenter;
                c1FlexGrid2.Cols["oc_celkem_skutecnost"].TextAlign = TextAlignEnum.RightCenter;
                c1FlexGrid2.Cols["zbyva_celkem"].TextAlign = TextAlignEnum.RightCenter;

            }

            // Další nastavení 

            c1FlexGrid2.Rows[0].AllowMerging = true;    // nastavnovaci radek muze byt promergovan (kvuli celkove cene)

            // Strom bude ve sloupci "znacka"
            c1FlexGrid2.Tree.Column = c1FlexGrid2.Cols["znacka"].Index;

            // Nastavení možnosti změny velikosti sloupců
            c1FlexGrid2.Cols[5].AllowResizing = false;

            // Nastavení formátu sloupců
            c1FlexGrid2.Cols["oc"].Format = "#,0.00";
            // Formats apply whether or not names came from configuration; "#,0.00" shows 1234.5 as
            // 1,234.50, with separators following the current culture.
            c1FlexGrid2.Cols["oc_skutecnost"].Format = "#,0.00";
            c1FlexGrid2.Cols["zbyva"].Format = "#,0.00";

            c1FlexGrid2.Cols["oc_inv"].Format = "#,0.00";
            c1FlexGrid2.Cols["oc_inv_skutecnost"].Format = "#,0.00";
            c1FlexGrid2.Cols["inv_zbyva"].Format = "#,0.00";

            c1FlexGrid2.Cols["oc_celkem"].Format = "#,0.00";
            c1FlexGrid2.Cols["oc_celkem_skutecnost"].Format = "#,0.00";
            c1FlexGrid2.Cols["zbyva_celkem"].Format = "#,0.00";

        }

        /// <summary>
        /// Adds one grid row per child of k_predch, depth-first: each row is written, INDEX
        /// advances, and its own children are loaded before the next sibling, so a parent is
        /// directly followed by its whole subtree; the depth ends at items with no children.
        /// </summary>
        private void NactiFlexGridRekurzi(DataSet dsStruktura, object k_predch, int NodeLevel)
        {
            DataRow[] result;
            // Root items have a null parent key and are selected with "is null", since "k_predch="
            // cannot match a null.
            if (k_predch == DBNull.Value)
            {
                result = dsStruktura.Tables[0].Select("k_predch is null");
            }
            else
            {
                // The key is put into the filter text as is, which fits a numeric kod.
                result = dsStruktura.Tables[0].Select("k_predch=" + k_predch.ToString());
            }

            foreach (DataRow dr in result)
            {
                // A new row is appended whenever INDEX has not passed the row count, so leftover
                // rows from an earlier load can remain at the end; NactiStrukturuSR removes
                // everything from the final INDEX onward.
                if (INDEX <= c1FlexGrid2.Rows.Count) c1FlexGrid2.Rows.Add();

                c1FlexGrid2.Rows[INDEX].IsNode = true;

                Node node = c1FlexGrid2.Rows[INDEX].Node;

                // typ_vypoctu and nepocitat_skutecnost are fields, overwritten for each item; they
                // are used for this row before the recursive call replaces them.
                Int32 kod = Convert.ToInt32(dr["kod"]);
                typ_vypoctu = Convert.ToString(dr["typ_vypoctu"]);
                string nepocitat = dr["nepocitat_skutecnost"].ToString().Trim();


                // Text comparison covers both numeric and boolean storage; a DBNull gives "" and
                // falls to default, so "1" or "True" → true, while "" or "yes" → false.
                switch (nepocitat)
                {
                    case "0":
                    case "False":
                    case "false":
                    case "FALSE":
                        {
                            nepocitat_skutecnost = false;

                            break;
                        }
                    case "1":
                    case "True":
                    case "TRUE":
                    case "true":
                        {
                            nepocitat_skutecnost = true;

                            break;
                        }
                    default:
                        {
                            nepocitat_skutecnost = false;

                            break;
                        }
                }
                // typ_vypoctu:
                // 0 = zobrazovaci   - ZO - nejsou definovany prislusne koef.
                // 1 = vypocitava se - VP - jsou definovany prislusne koef.
                // 2 = zobrazovaci   - ZO - nejsou definovany prislusne koef. ale vypocitany z podrizenych
                
                #region typ_vypoctu = 0 - zobrazovaci   - ZO - nejsou definovany prislusne koef.
                if (typ_vypoctu == "0")
                {
                    // For display items the code ends with a suffix: "+" for typ_psr 1 or 2 and
                    // "D" otherwise at the top level, "-" below it; with an empty formula it stays
                    // "0".
                    string tmp_vzorec = string.Empty;
                    Int32 typ = Convert.ToInt32(dr["typ_psr"]);
                    try
                    {
                        // získání vzorce
                        tmp_vzorec = dr["vzorec"].ToString();
                        // The row index is recorded only when reading the formula succeeded; the
                        // exception path leaves indVzorce unchanged and the formula empty.
                        indVzorce.Add(node.Row.Index);
                    }
                    catch
                    {
                        tmp_vzorec = string.Empty;
                    }

                    //bunka ve sloupci
                    if (!tmp_vzorec.Equals(string.Empty))
                    {

                        // Coefficients are fetched for the current variant and this item's kod and
                        // substituted into the formula text before it is shown.
                        DataSet dsKoeficienty =
                            modulSRControl.AktualniModulSR.VratKoeficienty_pro_polozku(_hlavni._kodVarianty,
                                                                                       kod);
                        string vzorec_prep = string.Empty;

                        // This branch runs when there is no IR tree control or its selected node
                        // is a root; the else branch assumes a selected node exists.
                        if (_hlavni.ucStromIR1 == null || _hlavni.ucStromIR1.treeView3.SelectedNode.Parent == null)
                        {
                            if (dsKoeficienty.Tables.Count > 0)
                            {
                                //Dosaď všechny koeficienty do vzorce
                                vzorec_prep = Vzorec.DosadKoeficientyDoVzorce(tmp_vzorec, dsKoeficienty.Tables[0]);

                                c1FlexGrid2[INDEX, "vzorec"] = vzorec_prep;


                                // Both branches of this test give the same suffix, so "0+" vs "0D"
                                // depends only on typ_psr, not on whether coefficients were found.
                                if (typ == 1 || typ == 2)
                                {
                                    typ_vypoctu += "+";
                                }
                                else typ_vypoctu += "D";
                            }
                            else
                            {
                                c1FlexGrid2[INDEX, "vzorec"] = tmp_vzorec;
                                if (typ == 1 || typ == 2)
                                {
                                    typ_vypoctu += "+";
                                }
                                else typ_vypoctu += "D";
                            }
                        }
                        else
                        {
                            // Below the top level only typ_psr 0 formulas are substituted; for any
                            // other typ vzorec_prep stays empty, so the formula cell is blanked.
                            if (typ == 0)
                                vzorec_prep = Vzorec.DosadKoeficientyDoVzorce(tmp_vzorec, dsKoeficienty.Tables[0]);

                            c1FlexGrid2[INDEX, "vzorec"] = vzorec_prep;
                            typ_vypoctu += "-";
                        }

                    }
                    // Every display item gets the ellipsis button, including items without a
                    // formula.
                    CellRange but = c1FlexGrid2.GetCellRange(INDEX, c1FlexGrid2.Cols["celbut"].Index);
                    but.Style = c1FlexGrid2.Styles["celbut"];
                }
                #endregion
                
                #region typ_vypoctu = 1 - vypociava se - VP - jsou definovany prislusne koef
                // The region above always changes "0" into another value or leaves it "0", so at
                // most one of the two regions runs for a row.
                if (typ_vypoctu == "1")
                {
                    if (_hlavni.ucStromIR1 != null)
                    {
                        // At tree level 2 the code depends only on typ_psr: 0 → "2p", anything
                        // else → "1n", and the node key is set to the same code.
                        if (_hlavni.ucStromIR1.uroven == 2)
                        {
                            if (Convert.ToInt32(dr["typ_psr"]) == 0)
                                
                            {
                                node.Key = "2p";
                                typ_vypoctu = "2p";
                            }
                            else
                            {
                                node.Key = "1n";
                                typ_vypoctu = "1n";

                            }
                        }
                        else if (_hlavni.ucStromIR1.treeView3.SelectedNode.Parent == null) //Invest.varianta
                        {
                            // At the top tree level typ_psr 1 or 2 items are split by their inv_so
                            // and inv_ps flags; other items become "2s".
                            Int32 typ = Convert.ToInt32(dr["typ_psr"]);

                            if (typ == 1 || typ == 2)   // 1-montáže, 2-dodávky
                            {
                                try
                                {
                                    // A value that is not an integer, such as "" from a DBNull,
                                    // fails conversion and becomes -1, which counts as not set.
                                    inv_so = Convert.ToInt32(dr["inv_so"].ToString().Trim());
                                }
                                catch
                                {
                                    inv_so = -1;
                                }

                                try
                                {
                                    inv_ps = Convert.ToInt32(dr["inv_ps"].ToString().Trim());
                                }
                                catch
                                {
                                    inv_ps = -1;
                                }

                                // Example: inv_so 1 and inv_ps 1 → "1"; inv_so 1 and inv_ps "" (→
                                // -1) → "1s"; inv_so 0 and inv_ps 1 → "1p"; both 0 → "1-".
                                if ((inv_so == 1) && (inv_ps == 1))
                                {
                                    typ_vypoctu = "1";
                                }
                                else if (inv_so == 1)
                                {
                                    typ_vypoctu = "1s";
                                }
                                else if (inv_ps == 1)
                                {
                                    typ_vypoctu = "1p";
                                }
                                else
                                {
                                    typ_vypoctu = "1-";
                                }
                            }
                            else
                            {
                                typ_vypoctu = "2s";
                            }
                        }
                        else
                        {
                            typ_vypoctu = "1n";
                        }
                    }
                    else
                    {
                        // Without the IR tree control the same flag mapping is used, but items
                        // with another typ_psr get "1n" instead of "2s".
                        Int32 typ = Convert.ToInt32(dr["typ_psr"]);

                            if (typ == 1 || typ == 2)   // 1-montáže, 2-dodávky
                            {
                                try
                                {
                                    inv_so = Convert.ToInt32(dr["inv_so"].ToString().Trim());
                                }
                                catch
                                {
                                    inv_so = -1;
                                }

                                try
                                {
                                    inv_ps = Convert.ToInt32(dr["inv_ps"].ToString().Trim());
                                }
                                catch
                                {
                                    inv_ps = -1;
                                }

                                if ((inv_so == 1) && (inv_ps == 1))
                                {
                                    typ_vypoctu = "1";
                                }
                                else if (inv_so == 1)
                                {
                                    typ_vypoctu = "1s";
                                }
                                else if (inv_ps == 1)
                                {
                                    typ_vypoctu = "1p";
                                }
                                else
                                {
                                    typ_vypoctu = "1-";
                                }
                            }
                            else
                            {
                                typ_vypoctu = "1n";
                            }
                    }

                }
                #endregion 

                // Text columns are trimmed before display; "znacka" is also kept for znackyHT.
                string znacka = dr["znacka"].ToString().Trim();
                c1FlexGrid2[INDEX, "znacka"] = znacka;
                c1FlexGrid2[INDEX, "cislo"] = dr["cislo"].ToString().Trim();
                c1FlexGrid2[INDEX, "nazev"] = dr["nazev"].ToString().Trim();
                // The "format" column is added by NactiStrukturuSR before this method runs;
                // without it this assignment throws.
                dr["format"] = typ_vypoctu;
                // The whole source row travels with the grid row, so later code can reach its data
                // from the grid row alone.
                c1FlexGrid2.Rows[INDEX].UserData = dr;
                //Podle typu výpočtu se buňky nastaví jako editovatelné nebo needitovatelné
                NastavEditaciBunek(INDEX, typ_vypoctu, nepocitat_skutecnost);

                // Root rows get level 2 from the initial call and every nested item one more than
                // its parent.
                node.Level = NodeLevel;
                // Hashtable.Add throws on a repeated key; INDEX grows by one per row and znackyHT
                // is recreated before each load, so keys do not repeat.
                znackyHT.Add(INDEX, znacka);

                INDEX = INDEX + 1;
                // The item's kod becomes the parent key for the next level, which is why the
                // advanced INDEX is used before this call.
                NactiFlexGridRekurzi(dsStruktura, dr["kod"], NodeLevel + 1);
            }
        }


        /// <summary>
        /// Reloads the budget structure into the grid; Init_FlexGrid must have run first so the
        /// named columns exist.
        /// </summary>
        public void NactiStrukturuSR()
        {   
            // The grid is hidden while rows are cleared, added and removed, and shown again at the
            // end, even when UILOAD skips loading.
            this.c1FlexGrid2.Visible = false;

            // Loading runs only when UILOAD is not true; otherwise the current contents are just
            // shown again.
            if (_hlavni.UILOAD != true)
            {
                #region refresh

                // The cached formulas and the list of formula rows are reset so they match only
                // the rows loaded next.
                Vzorec.SmazHashtableVzorcu();
                indVzorce = new ArrayList();
                // Data rows start at 3; clearing the formula and button style here keeps old
                // values from staying on rows that are refilled or removed later.
                for (int i = 3; i < c1FlexGrid2.Rows.Count; i++)
                {
                    c1FlexGrid2[i, "vzorec"] = string.Empty;
                    CellRange butcel = c1FlexGrid2.GetCellRange(i, c1FlexGrid2.Cols["celbut"].Index);
                    butcel.Style = c1FlexGrid2.Styles["notEditable"];

                }
                #endregion 

                #region fill structure
                if (_hlavni._invRozpocet != null)
                {
                        // The first element of _invRozpocet is the budget code for the item query.
                        dsStruktura = modulSRControl.AktualniModulSR.VratPolozkyRozpoctu_neXML(_hlavni._kodVarianty,
                                                                                    (Int32)_hlavni._invRozpocet[0]);
                        // The recursive loader writes each item's calculation code into this added
                        // column.
                        dsStruktura.Tables[0].Columns.Add("format", Type.GetType("System.String"));

                        //Create Empty Hashtable of grid row "znacka"
                        znackyHT = new Hashtable();

                        // Row 1 carries the collapse caption and row 2 its checkbox, both in the
                        // tree column.
                        c1FlexGrid2[1, c1FlexGrid2.Cols["znacka"].Index] = StringResource.GetString("strSbalitStrom");//"Sbalit strom";
                        CellRange button = c1FlexGrid2.GetCellRange(2, c1FlexGrid2.Cols["znacka"].Index);
                        button.Checkbox = CheckEnum.Unchecked;

                        // Data starts at row 3, with root items at node level 2.
                        INDEX = 3;
                        NactiFlexGridRekurzi(dsStruktura, DBNull.Value, 2);

                        c1FlexGrid2.AutoResize = false;
                        // Both part-price columns are hidden whenever a budget is loaded.
                        c1FlexGrid2.Cols["oc_provsoub"].Visible = false;
                        c1FlexGrid2.Cols["oc_stavobj"].Visible = false;

                }
                else
                {
                    // With no budget selected a different view is shown and INDEX keeps its
                    // earlier value.
                    this.ZobrazCiselnik_seznamMatic();
                }
                #endregion 

                #region vyber variantu podle DS_vzorac
                if (this.Tag.ToString().Equals("zadavani") && _hlavni._invRozpocet != null)
                {
                    // This reads _invRozpocet[0], so it runs only when an investment budget is
                    // selected.
                    this.ds_vzorce = modulSRControl.AktualniModulSR.VratPolozkyRozpoctu(Convert.ToInt32(_hlavni._invRozpocet[0]));
                    this.ds_vzorce.Tables[0].TableName = "PolozkyStromu";
                    // Setting kod as the primary key lets rows of this table be found by kod.
                    this.ds_vzorce.Tables[0].PrimaryKey = new DataColumn[] { ds_vzorce.Tables[0].Columns["kod"] };

                }
                #endregion

                this.Dock = DockStyle.Fill;

                // Removes rows left over from a longer earlier load: with 40 rows and INDEX ending
                // at 25, rows 25–39 go; with equal values nothing is removed.
                c1FlexGrid2.Rows.RemoveRange(INDEX, c1FlexGrid2.Rows.Count - INDEX);

            }
            // Shown again on every path, whether or not loading took place.
            this.c1FlexGrid2.Visible = true;
        }
        #endregion
    }
}
