/*
 * Assigns named cell styles to the cells of one row of c1FlexGrid2, according to the row's
 * calculation type code. NastavEditaciBunek first gives a baseline style to the remaining, plan
 * and actual column groups and to the span from znacka to vzorec. It then optionally restyles ZF,
 * and finally lets a switch on typ_vypoctu override selected cells. Each step sets Style on a cell
 * range, so a later assignment replaces an earlier one on the same cell, and the order of the
 * steps decides the result. For the codes "0+", "0D" and "0-", the outcome also depends on the
 * node selected in treeView3 and on nepocitat_skutecnost.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.modulCiselniky;
using AspeClient.modulAspe.UzitecneTridy;
using ICSharpCode.SharpZipLib.Zip;
using ExcelAp = Microsoft.Office.Interop.Excel;
using Aspose.Cells;

namespace AspeClient.modulSouhrnyRozpocet
{
    public partial class uc_zadavani : AspeBaseControl, ISkeletAfter
    {
        /// <summary>
        /// Restyles the cells of grid row index; it touches no other row. Columns are looked up by
        /// name on each call, so the styles follow the columns even if they are reordered. Most
        /// ranges here are a single cell, with the same row and column given twice. The span ranges
        /// at the znacka..vzorec step and in case "4" cover every column between the two named ones
        /// in the current column order.
        /// </summary>
        private void NastavEditaciBunek(int index, string typ_vypoctu
            , bool nepocitat_skutecnost)
        {
            #region editace bunek
            // One range variable is reused for every step; each GetCellRange call replaces it
            // before its Style is set.
            CellRange rg;
            // Baseline for the three remaining-amount columns (zbyva, inv_zbyva, zbyva_celkem);
            // the switch below may restyle zbyva again.
            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["zbyva"].Index, index, c1FlexGrid2.Cols["zbyva"].Index);
            rg.Style = c1FlexGrid2.Styles["notEditable"];
            
            //inv dodávky zbyva
            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["inv_zbyva"].Index, index, c1FlexGrid2.Cols["inv_zbyva"].Index);
            rg.Style = c1FlexGrid2.Styles["notEditable"];
            //zbyva celkem
            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["zbyva_celkem"].Index, index, c1FlexGrid2.Cols["zbyva_celkem"].Index);
            rg.Style = c1FlexGrid2.Styles["notEditable"];
            
            // Baseline for the three plan columns; only oc is restyled by some of the cases below,
            // so oc_inv and oc_celkem keep planneedit for every code.
            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
            rg.Style = c1FlexGrid2.Styles["planneedit"];

            //inv dodávky plan
            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_inv"].Index, index, c1FlexGrid2.Cols["oc_inv"].Index);
            rg.Style = c1FlexGrid2.Styles["planneedit"];

            //celkem plan
            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_celkem"].Index, index, c1FlexGrid2.Cols["oc_celkem"].Index);
            rg.Style = c1FlexGrid2.Styles["planneedit"];

            // Baseline for the three actual columns; as with the plan group, only oc_skutecnost is
            // restyled later.
            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
            rg.Style = c1FlexGrid2.Styles["skutnneedit"];

            //inv skut
            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_inv_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_inv_skutecnost"].Index);
            rg.Style = c1FlexGrid2.Styles["skutnneedit"];

            //celkem skut
            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_celkem_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_celkem_skutecnost"].Index);
            rg.Style = c1FlexGrid2.Styles["skutnneedit"];

            // This span covers every column whose index lies from znacka to vzorec. Any remaining,
            // plan or actual column placed between them is overwritten here with notEditable,
            // because this step runs after the baseline. vzorec itself ends up notEditable unless
            // one of the "0" cases restyles it.
            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["znacka"].Index, index, c1FlexGrid2.Cols["vzorec"].Index);
            rg.Style = c1FlexGrid2.Styles["notEditable"];


            // The ZF column gets the check style only when ModulASPESpravce.TELDAREL is set. Otherwise
            // it keeps whatever style it had before.
            if (ModulASPESpravce.TELDAREL)
            {
                // Runs after the znacka..vzorec span, so Check wins if ZF lies inside that span.
                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["ZF"].Index, index, c1FlexGrid2.Cols["ZF"].Index);
                rg.Style = c1FlexGrid2.Styles["Check"];
            }

            // The match is exact and case-sensitive. A code not listed here, including null,
            // matches no case and leaves the row with the baseline styles set above.
            switch (typ_vypoctu)
            {
                //polozka + => vstup pouze obecni cenik
                case "0+":
                    {
                        // A null Parent means the selected node is a top-level node of treeView3,
                        // and this check needs a node to be selected when the method runs. The
                        // zbyva and oc assignments in every branch repeat the baseline, so the
                        // branches really differ only in vzorec and oc_skutecnost.
                        if (this._hlavni.ucStromIR1.treeView3.SelectedNode.Parent == null)
                        {
                            // When nepocitat_skutecnost is false, oc_skutecnost gets skutnneedit,
                            // the same as the baseline.
                            if (!nepocitat_skutecnost)
                            {
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["vzorec"].Index, index, c1FlexGrid2.Cols["vzorec"].Index);
                                rg.Style = c1FlexGrid2.Styles["vzorec"];
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["zbyva"].Index, index, c1FlexGrid2.Cols["zbyva"].Index);
                                rg.Style = c1FlexGrid2.Styles["notEditable"];
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
                                rg.Style = c1FlexGrid2.Styles["planneedit"];
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                                rg.Style = c1FlexGrid2.Styles["skutnneedit"];
                            }
                            else
                            {
                                // When nepocitat_skutecnost is true, this is the only path of "0+"
                                // where oc_skutecnost gets skutedit instead of skutnneedit. For
                                // example, a top-level node with the flag set gives vzorec,
                                // notEditable, planneedit and skutedit.
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["vzorec"].Index, index, c1FlexGrid2.Cols["vzorec"].Index);
                                rg.Style = c1FlexGrid2.Styles["vzorec"];
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["zbyva"].Index, index, c1FlexGrid2.Cols["zbyva"].Index);
                                rg.Style = c1FlexGrid2.Styles["notEditable"];
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
                                rg.Style = c1FlexGrid2.Styles["planneedit"];
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                                rg.Style = c1FlexGrid2.Styles["skutedit"];
                            }
                        }
                        else
                        {
                            // For a node that has a parent, nepocitat_skutecnost is ignored and
                            // the result matches the top-level branch with the flag false.
                            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["vzorec"].Index, index, c1FlexGrid2.Cols["vzorec"].Index);
                            rg.Style = c1FlexGrid2.Styles["vzorec"];
                            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["zbyva"].Index, index, c1FlexGrid2.Cols["zbyva"].Index);
                            rg.Style = c1FlexGrid2.Styles["notEditable"];
                            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
                            rg.Style = c1FlexGrid2.Styles["planneedit"];
                            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                            rg.Style = c1FlexGrid2.Styles["skutnneedit"];
                        }
                    }
                    break;
                //polozka DODAVKY NO TIME KEYPERS + - | - -  => vstup pouze obecni cenik
                case "0D":
                // "0D" and "0-" share this block. It mirrors "0+" step for step, except that
                // vzorec gets the vzorecD style instead of vzorec.
                case "0-":
                    {
                        if (this._hlavni.ucStromIR1.treeView3.SelectedNode.Parent == null)
                        {
                            // As in "0+", the flag only switches oc_skutecnost between skutnneedit
                            // (false) and skutedit (true).
                            if (!nepocitat_skutecnost)
                            {
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["vzorec"].Index, index, c1FlexGrid2.Cols["vzorec"].Index);
                                rg.Style = c1FlexGrid2.Styles["vzorecD"];
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["zbyva"].Index, index, c1FlexGrid2.Cols["zbyva"].Index);
                                rg.Style = c1FlexGrid2.Styles["notEditable"];
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
                                rg.Style = c1FlexGrid2.Styles["planneedit"];
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                                rg.Style = c1FlexGrid2.Styles["skutnneedit"];
                            }
                            else
                            {
                                // This is the only path of "0D"/"0-" that gives oc_skutecnost the
                                // skutedit style.
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["vzorec"].Index, index, c1FlexGrid2.Cols["vzorec"].Index);
                                rg.Style = c1FlexGrid2.Styles["vzorecD"];
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["zbyva"].Index, index, c1FlexGrid2.Cols["zbyva"].Index);
                                rg.Style = c1FlexGrid2.Styles["notEditable"];
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
                                rg.Style = c1FlexGrid2.Styles["planneedit"];
                                rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                                rg.Style = c1FlexGrid2.Styles["skutedit"];
                            }
                        }
                        else
                        {
                            // For a node that has a parent, the flag is ignored again and
                            // oc_skutecnost keeps skutnneedit.
                            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["vzorec"].Index, index, c1FlexGrid2.Cols["vzorec"].Index);
                            rg.Style = c1FlexGrid2.Styles["vzorecD"];
                            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["zbyva"].Index, index, c1FlexGrid2.Cols["zbyva"].Index);
                            rg.Style = c1FlexGrid2.Styles["notEditable"];
                            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
                            rg.Style = c1FlexGrid2.Styles["planneedit"];
                            rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                            rg.Style = c1FlexGrid2.Styles["skutnneedit"];
                        }
                    }
                    break;
                //material
                case "1":
                    {
                        // Both oc and oc_skutecnost switch to the edit styles. The inv and celkem
                        // columns of each group keep their baseline non-edit styles.
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
                        rg.Style = c1FlexGrid2.Styles["planedit"];
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                        rg.Style = c1FlexGrid2.Styles["skutedit"];
                    }
                    break;
                //dodavky spojeny s dodavatelel z konstrukce
                case "1s":
                    {
                        // "1s" applies exactly the same two styles as "1".
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
                        rg.Style = c1FlexGrid2.Styles["planedit"];
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                        rg.Style = c1FlexGrid2.Styles["skutedit"];
                    }
                    break;
                //dodavky primo od dodavatele
                case "1p":
                    {
                        // "1p" applies exactly the same two styles as "1".
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
                        rg.Style = c1FlexGrid2.Styles["planedit"];
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                        rg.Style = c1FlexGrid2.Styles["skutedit"];
                    }
                    break;
                //dodavky NO TIME KEYPER => dodavky edit
                case "1-":
                    {
                        // "1-" applies exactly the same two styles as "1", unlike "0-", which
                        // keeps oc on planneedit.
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
                        rg.Style = c1FlexGrid2.Styles["planedit"];
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                        rg.Style = c1FlexGrid2.Styles["skutedit"];
                    }
                    break;
                //montaze
                case "3":
                    {
                        // Every assignment in "3" repeats a baseline value, so a row with this
                        // code ends up styled exactly as a code that matches no case.
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["zbyva"].Index, index, c1FlexGrid2.Cols["zbyva"].Index);
                        rg.Style = c1FlexGrid2.Styles["notEditable"];
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
                        rg.Style = c1FlexGrid2.Styles["planneedit"];
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                        rg.Style = c1FlexGrid2.Styles["skutnneedit"];
                    }
                    break;
                //menovita cena
                case "4":
                    {
                        // This span runs from oc_stavobj to zbyva in the current column order.
                        // Every cell in it gets the text style, replacing the baseline, the
                        // znacka..vzorec result and the ZF Check style for any of those columns
                        // that lie inside it. For example, with oc_stavobj at column 5 and zbyva
                        // at column 12, columns 5 through 12 of the row all get text.
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_stavobj"].Index, index, c1FlexGrid2.Cols["zbyva"].Index);
                        rg.Style = c1FlexGrid2.Styles["text"];
                    }
                    break;
                //manualni zadani OCE
                case "1n":
                    {
                        // "1n" repeats the baseline values just as "3" does, so it too leaves the
                        // row as the baseline set it.
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["zbyva"].Index, index, c1FlexGrid2.Cols["zbyva"].Index);
                        rg.Style = c1FlexGrid2.Styles["notEditable"];
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
                        rg.Style = c1FlexGrid2.Styles["planneedit"];
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                        rg.Style = c1FlexGrid2.Styles["skutnneedit"];
                    }
                    break;
                //subdodavatel
                case "2p":
                    {
                        // In "2p", only the plan cell oc switches to an edit style; oc_skutecnost
                        // stays on the non-edit actual style.
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
                        rg.Style = c1FlexGrid2.Styles["planedit"];
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                        rg.Style = c1FlexGrid2.Styles["skutnneedit"];
                    }
                    break;
                //subdodavatel s suradnici z konstrukce
                case "2s":
                    {
                        // "2s" is the reverse of "2p": oc keeps planneedit while oc_skutecnost
                        // gets skutedit.
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc"].Index, index, c1FlexGrid2.Cols["oc"].Index);
                        rg.Style = c1FlexGrid2.Styles["planneedit"];
                        rg = c1FlexGrid2.GetCellRange(index, c1FlexGrid2.Cols["oc_skutecnost"].Index, index, c1FlexGrid2.Cols["oc_skutecnost"].Index);
                        rg.Style = c1FlexGrid2.Styles["skutedit"];
                    }
                    break;
            }
            #endregion
        }
    }
}
