/*
 * Loads summary-budget data into the c1FlexGrid2 grid and sets per-row cell styles by a
 * calculation-type code. NactiDataSR is the entry point: it clears earlier values, keeps a copy of
 * the item table in polozkyDS plus an empty same-schema table in new_polozky, and when TELDAREL is
 * on it fills ZF icons. It then writes the amounts and their differences into grid rows found
 * through dsStruktura and FindKey. NastavEditaciBunek and VyberEditaciBunky give a row's oc,
 * oc_skutecnost and zbyva cells named grid styles. The fields first, INDEX, EDIT, polozkyDS,
 * new_polozky and dsZobrazeny are shared with the rest of the class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Data;
using C1.Win.C1Command;
using AspeClient.Tools;
using AspeClient.modulAspe.UzitecneTridy;


namespace AspeClient.modulSouhrnyRozpocet
{
    public partial class uc_zadavani : AspeClient.Tools.AspeBaseControl, ISkeletAfter
    {
        /// <summary>
        /// Styles one grid row by typ_vypoctu. The later assignments win, so a case that covers a
        /// column already styled above replaces that style for the column.
        /// </summary>
        private void NastavEditaciBunek(int index,string typ_vypoctu)
        {  
            // zbyva starts as notEditable. Cases "0" and "4" overwrite it, because their range
            // ends at zbyva.
            C1.Win.C1FlexGrid.CellRange range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["zbyva"].Index, index,  c1FlexGrid2.Cols["zbyva"].Index);
            range.Style = c1FlexGrid2.Styles["notEditable"];

            // The range covers every column that lies between znacka and vzorec in the grid's
            // current column order, not just those two columns.
            range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["znacka"].Index, index, c1FlexGrid2.Cols["vzorec"].Index);
            range.Style = c1FlexGrid2.Styles["notEditable"];
            // A code not listed below leaves only the two notEditable ranges set above. "1", "1s",
            // "1p" and "1-" give the same result: planedit on oc and skutedit on oc_skutecnost.
            // Their differing order touches separate cells, so it has no effect.
            switch (typ_vypoctu)
            {
                case "0":
                    // Styles the whole span from oc_stavobj to zbyva as vzorec, which includes the
                    // zbyva cell styled at the top.
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_stavobj"].Index, index,  c1FlexGrid2.Cols["zbyva"].Index);
                    range.Style = c1FlexGrid2.Styles["vzorec"]; 
                    break;
                case "1":
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index,  c1FlexGrid2.Cols["oc"].Index);
                    range.Style = c1FlexGrid2.Styles["planedit"];
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index,  c1FlexGrid2.Cols["oc_skutecnost"].Index);
                    range.Style = c1FlexGrid2.Styles["skutedit"];
                    break;
                case "1s":
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index,  c1FlexGrid2.Cols["oc"].Index);
                    range.Style = c1FlexGrid2.Styles["planedit"];
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index,  c1FlexGrid2.Cols["oc_skutecnost"].Index);
                    range.Style = c1FlexGrid2.Styles["skutedit"];
                    break;
                case "1p":
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index,  c1FlexGrid2.Cols["oc_skutecnost"].Index);
                    range.Style = c1FlexGrid2.Styles["skutedit"];
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index,  c1FlexGrid2.Cols["oc"].Index);
                    range.Style = c1FlexGrid2.Styles["planedit"];
                   break;
                case "1-":
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index,  c1FlexGrid2.Cols["oc_skutecnost"].Index);
                    range.Style = c1FlexGrid2.Styles["skutedit"];
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index,  c1FlexGrid2.Cols["oc"].Index);
                    range.Style = c1FlexGrid2.Styles["planedit"];
                   break;
                // "3" and "1n" end the same way: zbyva notEditable (repeating the first step),
                // planneedit on oc and skutnneedit on oc_skutecnost.
                case "3":
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["zbyva"].Index, index,  c1FlexGrid2.Cols["zbyva"].Index);
                    range.Style = c1FlexGrid2.Styles["notEditable"];

                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index,  c1FlexGrid2.Cols["oc"].Index);
                    range.Style = c1FlexGrid2.Styles["planneedit"];
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index,  c1FlexGrid2.Cols["oc_skutecnost"].Index);
                    range.Style = c1FlexGrid2.Styles["skutnneedit"];
                    break;
                case "4":
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_stavobj"].Index, index,  c1FlexGrid2.Cols["zbyva"].Index);
                    range.Style = c1FlexGrid2.Styles["text"]; 
                    break;
                case "1n":
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["zbyva"].Index, index,  c1FlexGrid2.Cols["zbyva"].Index);
                    range.Style = c1FlexGrid2.Styles["notEditable"];
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index,  c1FlexGrid2.Cols["oc"].Index);
                    range.Style = c1FlexGrid2.Styles["planneedit"];
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index,  c1FlexGrid2.Cols["oc_skutecnost"].Index);
                    range.Style = c1FlexGrid2.Styles["skutnneedit"];
                    break;
                // "2p" and "2s" mix the two families: "2p" keeps oc editable-styled and
                // oc_skutecnost not, and "2s" does the reverse.
                case "2p":
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index,  c1FlexGrid2.Cols["oc"].Index);
                    range.Style = c1FlexGrid2.Styles["planedit"];
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index,  c1FlexGrid2.Cols["oc_skutecnost"].Index);
                    range.Style = c1FlexGrid2.Styles["skutnneedit"];
                    break;
                case "2s":
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index,  c1FlexGrid2.Cols["oc"].Index);
                    range.Style = c1FlexGrid2.Styles["planneedit"];
                    range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index,  c1FlexGrid2.Cols["oc_skutecnost"].Index);
                    range.Style = c1FlexGrid2.Styles["skutedit"];
                   break;
                    
            }
         
            
        }

        /// <summary>
        /// Runs only when the grid has an oc_stavobj column. It walks rows from index 3 and returns
        /// at the first row that is not a node, or whose node has null Data.
        /// </summary>
        public void SmazEditaciBunek()
        {
            if(c1FlexGrid2.Cols.Contains("oc_stavobj"))
            for (int ii = 3; ii < c1FlexGrid2.Rows.Count; ii++)
            {
                if (c1FlexGrid2.Rows[ii].IsNode)
                {
                    if (c1FlexGrid2.Rows[ii].Node.Data == null)
                    {                        
                        return;
                    }
                }
                else
                {
                 return;
                }
            }
        }
        /// <summary>
        /// Restyles oc and oc_skutecnost for a row by key, with a smaller set of codes than
        /// NastavEditaciBunek. Any other key skips the switch and only runs the zbyva check below.
        /// </summary>
        private void VyberEditaciBunky(string key,int indexRow)
        {
            C1.Win.C1FlexGrid.CellRange range;

            switch (key)
            {
                case "1":
                    range = c1FlexGrid2.GetCellRange(indexRow,c1FlexGrid2.Cols["oc_skutecnost"].Index,  indexRow,c1FlexGrid2.Cols["oc_skutecnost"].Index);
                    range.Style = c1FlexGrid2.Styles["skutedit"];
                    range = c1FlexGrid2.GetCellRange(indexRow,c1FlexGrid2.Cols["oc"].Index,indexRow, c1FlexGrid2.Cols["oc"].Index);
                    range.Style = c1FlexGrid2.Styles["planedit"];
                    break;
                case "1s":
                    range = c1FlexGrid2.GetCellRange(indexRow, c1FlexGrid2.Cols["oc_skutecnost"].Index, indexRow,c1FlexGrid2.Cols["oc_skutecnost"].Index);
                    range.Style = c1FlexGrid2.Styles["skutedit"];
                    range = c1FlexGrid2.GetCellRange(indexRow,c1FlexGrid2.Cols["oc"].Index, indexRow,c1FlexGrid2.Cols["oc"].Index);
                    range.Style = c1FlexGrid2.Styles["planedit"];
                    break;
                case "1p":
                    range = c1FlexGrid2.GetCellRange(indexRow,c1FlexGrid2.Cols["oc_skutecnost"].Index, indexRow, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                    range.Style = c1FlexGrid2.Styles["skutedit"];
                    range = c1FlexGrid2.GetCellRange(indexRow, c1FlexGrid2.Cols["oc"].Index, indexRow, c1FlexGrid2.Cols["oc"].Index);
                    range.Style = c1FlexGrid2.Styles["planedit"];
                    break;
                case "1-":
                    range = c1FlexGrid2.GetCellRange(indexRow, c1FlexGrid2.Cols["oc_skutecnost"].Index, indexRow, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                    range.Style = c1FlexGrid2.Styles["skutedit"];
                    range = c1FlexGrid2.GetCellRange(indexRow, c1FlexGrid2.Cols["oc"].Index, indexRow, c1FlexGrid2.Cols["oc"].Index);
                    range.Style = c1FlexGrid2.Styles["planedit"];
                    break;
                case "1n":
                    range = c1FlexGrid2.GetCellRange(indexRow, c1FlexGrid2.Cols["oc_skutecnost"].Index, indexRow, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                    range.Style = c1FlexGrid2.Styles["skutnneedit"];
                    range = c1FlexGrid2.GetCellRange(indexRow, c1FlexGrid2.Cols["oc"].Index, indexRow, c1FlexGrid2.Cols["oc"].Index);
                    range.Style = c1FlexGrid2.Styles["planneedit"];
                    break;
            }
            // A zbyva cell left with the chyba style is put back to notEditable. Styles are
            // compared by Name.
            range = c1FlexGrid2.GetCellRange(indexRow, c1FlexGrid2.Cols["zbyva"].Index, indexRow, c1FlexGrid2.Cols["zbyva"].Index);
            if (range.Style.Name == c1FlexGrid2.Styles["chyba"].Name)
            {
                range.Style = c1FlexGrid2.Styles["notEditable"];
            }
        }

        /// <summary>
        /// Fills the grid from polozky. Tables[0] holds the amount rows keyed by k_psr, Tables[1]
        /// is copied into polozkyDS, and an optional Tables[2] holds teldarel_zf rows keyed by kod.
        /// </summary>
        public void NactiDataSR(DataSet polozky)//vyhoditinfo na gridu
        {
           
            // With INDEX at zero or below, nothing is loaded and EDIT keeps its previous value.
            if (INDEX <= 0) { 
                return;
            }
          
            string value = "";
            int index = 0;
           
            // The first call skips clearing. Each later call first empties the values left by the
            // previous load.
            if (first==false)
            {
                try
                {
                    C1.Win.C1FlexGrid.CellRange range;
                    range = c1FlexGrid2.GetCellRange(3, c1FlexGrid2.Cols["oc_stavobj"].Index, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols.Count - 1);
                    range.Clear(C1.Win.C1FlexGrid.ClearFlags.Content);
                }
                catch { }
            } 
            else
                first = false;

            // Both branches leave polozkyDS with one table, a copy of polozky.Tables[1], so
            // polozky needs at least two tables.
            if (polozkyDS.Tables.Count == 0)
            {
                polozkyDS.Tables.Add(polozky.Tables[1].Copy());
               
            }
            else {
                polozkyDS.Tables.Clear();
                polozkyDS.Tables.Add(polozky.Tables[1].Copy());
            } 
            new_polozky = new DataSet();
            // Clone copies the schema but no rows, so new_polozky gets an empty table with the
            // same columns. The DataSet created on the line before is replaced at once.
            new_polozky = polozkyDS.Clone();

            // The same one-element array is assigned as the primary key of both tables, each time
            // after key[0] is set to that table's own k_psr column.
            DataColumn[] key = new DataColumn[1];
            key[0] = polozkyDS.Tables[0].Columns["k_psr"];
            polozkyDS.Tables[0].PrimaryKey = key;
            key[0] = new_polozky.Tables[0].Columns["k_psr"];
            new_polozky.Tables[0].PrimaryKey = key;
            
            // Only new_polozky loses the kod column; polozkyDS keeps it.
            if (new_polozky.Tables[0].Columns["kod"] != null)
            {
                new_polozky.Tables[0].Columns.Remove("kod");
            }
     
            // dsZobrazeny refers to the passed DataSet itself, not to one of the copies.
            dsZobrazeny = polozky;
            // The ZF pass runs only with TELDAREL on and exactly three tables; the copy of
            // Tables[2] becomes polozkyDS.Tables[1], keyed by kod.
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL && polozky.Tables.Count == 3)
            {
                    
                    polozkyDS.Tables.Add(polozky.Tables[2].Copy());

                    key[0] = polozkyDS.Tables[1].Columns["kod"];
                    polozkyDS.Tables[1].PrimaryKey = key;
                    foreach (System.Data.DataRow dr in polozky.Tables[2].Rows) //struktura s TELDAREL
                    {
                        // Maps kod to the trimmed znacka from dsStruktura, and FindKey turns that
                        // into a grid row. This loop has no try, so a kod with no match in
                        // dsStruktura throws out of the method before the amounts load and before
                        // EDIT is set.
                        value = dsStruktura.Tables[0].Select("kod=" + dr["kod"].ToString())[0]["znacka"].ToString().Trim();// vratit znacku
                        index = FindKey(value);
                        // A row is written only when FindKey gives an index above zero. The second
                        // TELDAREL test repeats the one guarding the loop.
                        if (index > 0 && (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL))
                        {

                            ((C1FlexGridBase)c1FlexGrid2)[index, c1FlexGrid2.Cols["ZF"].Index] = DBNull.Value;
                            // teldarel_zf 0 and 1 get their own icons. Every other value falls to image
                            // 2, so imgList must hold at least three images.
                            if ((int)dr["teldarel_zf"] == 0)
                            {
                                c1FlexGrid2.SetCellImage(index, c1FlexGrid2.Cols["ZF"].Index, imgList.Images[0]);
                            }
                            else if ((int)dr["teldarel_zf"] == 1)
                            {
                                c1FlexGrid2.SetCellImage(index, c1FlexGrid2.Cols["ZF"].Index, imgList.Images[1]);
                            }
                            else
                            {
                                c1FlexGrid2.SetCellImage(index, c1FlexGrid2.Cols["ZF"].Index, imgList.Images[2]);
                            }
                            ((C1FlexGridBase)c1FlexGrid2)[index, c1FlexGrid2.Cols["hodnotaZF"].Index] = (int)dr["teldarel_zf"];
                           
                        }

                    }
            
            }
        // Each amount row is placed the same way, via k_psr to znacka to grid row.
        foreach (System.Data.DataRow dr in polozky.Tables[0].Rows)
            {
                // The empty catch skips just the failing row, such as a k_psr with no match in
                // dsStruktura, and the loop goes on with the next.
                try{//skutecne hodnoty              
                    value = dsStruktura.Tables[0].Select("kod=" + dr["k_psr"].ToString())[0]["znacka"].ToString().Trim();// vratit znacku
                    index = FindKey(value);
                    if (index > 0)
                    {

                        // A DBNull oc or oc_skutecnost is written as 0. The other four amount
                        // columns are converted without this check.
                        if (dr["oc"] != DBNull.Value)
                            ((C1FlexGridBase)c1FlexGrid2)[index, "oc"] = SdileneFce.PrevodNaDecimal(dr["oc"]);
                        else
                            ((C1FlexGridBase)c1FlexGrid2)[index, "oc"] = 0;

                        if (dr["oc_skutecnost"] != DBNull.Value)
                            ((C1FlexGridBase)c1FlexGrid2)[index, "oc_skutecnost"] = SdileneFce.PrevodNaDecimal(dr["oc_skutecnost"]);
                        else
                            ((C1FlexGridBase)c1FlexGrid2)[index, "oc_skutecnost"] = 0;

                        ((C1FlexGridBase)c1FlexGrid2)[index, "oc_inv_skutecnost"] = SdileneFce.PrevodNaDecimal(dr["oc_inv_skutecnost"]);

                        ((C1FlexGridBase)c1FlexGrid2)[index, "oc_celkem_skutecnost"] = SdileneFce.PrevodNaDecimal(dr["oc_celkem_skutecnost"]);

                        ((C1FlexGridBase)c1FlexGrid2)[index, "oc_inv"] = SdileneFce.PrevodNaDecimal(dr["oc_inv"]);

                        ((C1FlexGridBase)c1FlexGrid2)[index, "oc_celkem"] = SdileneFce.PrevodNaDecimal(dr["oc_celkem"]);

                        ((C1FlexGridBase)c1FlexGrid2)[index, "zbyva"] = SdileneFce.PrevodNaDecimal(((C1FlexGridBase)c1FlexGrid2)[index, "oc"]) - SdileneFce.PrevodNaDecimal(dr["oc_skutecnost"]);

                        ((C1FlexGridBase)c1FlexGrid2)[index, "inv_zbyva"] = SdileneFce.PrevodNaDecimal(((C1FlexGridBase)c1FlexGrid2)[index, "oc_inv"]) - SdileneFce.PrevodNaDecimal(dr["oc_inv_skutecnost"]);

                        ((C1FlexGridBase)c1FlexGrid2)[index, "zbyva_celkem"] = SdileneFce.PrevodNaDecimal(((C1FlexGridBase)c1FlexGrid2)[index, "oc_celkem"]) - SdileneFce.PrevodNaDecimal(dr["oc_celkem_skutecnost"]);

                        // Each difference is the grid's just-written total minus the row's
                        // matching skutecnost value. For example, oc 100 and oc_skutecnost 130
                        // give zbyva -30.
                        C1.Win.C1FlexGrid.CellRange range = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["zbyva"].Index);
                        // A negative zbyva, as in the -30 example, gets the chyba style; zero or
                        // more keeps the existing style.
                        if (SdileneFce.PrevodNaDecimal(((C1FlexGridBase)c1FlexGrid2)[index, "oc"]) - SdileneFce.PrevodNaDecimal(dr["oc_skutecnost"]) < 0)
                        {
                           range.Style = c1FlexGrid2.Styles["chyba"];
                        }
                        else if (range.Style.Name == "chyba" )
                        {
                            // A zbyva cell still marked chyba from an earlier load takes the style
                            // of the same row's znacka cell.
                            range.Style = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["znacka"].Index).Style;
                        }





                    }
                }catch(Exception)
                {

                }
               
            }
            // EDIT is set only when the method gets this far.
            EDIT = true;  
        }
      
    }
}
