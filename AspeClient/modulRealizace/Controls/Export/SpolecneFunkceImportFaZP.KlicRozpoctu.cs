/*
 * Builds a hierarchical key for each row of a budget table whose rows point to their parent
 * through a predecessor column. VytvorKlicRozpoctu adds a "klic" column, finds the top level, then
 * walks the tree depth-first without recursion, keeping the ancestor path in three parallel
 * stacks. Each key joins bracketed mark segments (with ".variant" when a variant is present) with
 * "/", ancestors first and the row's own segment last. With VyssiAgregace set, nodes of type 14
 * take their parent's key unchanged. The table must not already contain a "klic" column, because
 * DataColumnCollection.Add rejects duplicate names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace AspeClient.modulRealizace.Controls.Export
{
    partial class SpolecneFunkceImportFaZP
    {
        #region "Přiřazení k FA х ZP"

        /// <summary>
        /// SmazaniFaCoNemajiVsechnyPolZP
        /// </summary>
        /// <remarks></remarks>
        private void SmazaniFaCoNemajiVsechnyPolZP()
        {
            if (dsVsechnyObjekty.Tables["z_polozky"].Rows.Count > 0)
            {
            }
        }

        /// <summary>
        /// Vytvořeni klíče
        /// </summary>
        /// <param name="sKod"></param>
        /// <param name="sKPredch"></param>
        /// <param name="sZnacka"></param>
        /// <param name="sVarianta"></param>
        private void VytvorKlicRozpoctu(System.Data.DataTable tb, string sKod, string sKPredch, string sZnacka
            , string sVarianta)
        {
            // přidám do datové tabulky sloupec klíč
            tb.Columns.Add("klic", Type.GetType("System.String"));

            DataView dv = new DataView(tb);
            // Zmena holds the key segments of the ancestors on the current path, Iterace the row
            // index at which each parent's scan resumes, and Identifikace the parent code being
            // scanned. All three are pushed and popped together, so their depths always match.
            Stack Zmena = new Stack();
            Stack Iterace = new Stack();
            Stack Identifikace = new Stack();

            System.Text.StringBuilder Sestava = new System.Text.StringBuilder(200);
            // Sorting by the code column makes dv.Find search codes, so a row whose predecessor
            // matches no code is treated as a top-level row.
            dv.Sort = sKod + " ASC";
            int ind = 0;
            int i = 0;

            // najdu prvek, jehož předchozí prvek není v tabulce
            for (int j = 0; j < dv.Count; j++)
            {
                // Only the first qualifying row is used, and its predecessor value becomes the
                // parent whose children form the top level. If no row qualifies, ind stays 0.
                if (dv[j][sKPredch] == System.DBNull.Value || dv.Find(dv[j][sKPredch]) == -1)
                {
                    ind = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dv[j][sKPredch]);
                    break;
                }
            }


            //seřadil jsem si záznamy podle uzlu předchůdce
            dv.Sort = sKPredch + " ASC";
            // After the re-sort by predecessor, each pass rebuilds the prefix and scans for
            // children of ind from index i. It then either descends into a child that has children
            // of its own or, once the scan is exhausted, climbs back up.
            while (true)
            {
                Sestava.Length = 0;
                Sestava.Append(string.Empty);
                if (Zmena.Count > 0)
                {
                    // A Stack enumerates from top to bottom, so inserting each item at position 0
                    // puts the root segment first. For example, pushing "[SO01]" and then
                    // "/[01.2]" gives "[SO01]/[01.2]".
                    System.Collections.IEnumerator my = Zmena.GetEnumerator();
                    while (my.MoveNext())
                    {
                        Sestava.Insert(0, my.Current);
                    }
                }

                for (; i < dv.Count; i++)
                {
                    //najdu všechny podřízené prvky
                    if (AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dv[i][sKPredch]) == ind)
                    {
                        if (!VyssiAgregace || (VyssiAgregace & AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dv[i]["k_typ_uzlu"]) != 14))
                        {
                            if (dv[i][sVarianta].ToString().Trim().Length > 0)
                            {
                                // A slash is added only after a non-empty prefix, so top-level
                                // keys begin directly with "[".
                                if (Sestava.ToString().Trim().Length > 0)
                                {
                                    // For example, a root with mark "SO01" and no variant, its
                                    // child with mark "01" and variant "2", and a grandchild with
                                    // mark "1" get "[SO01]", "[SO01]/[01.2]" and
                                    // "[SO01]/[01.2]/[1]".
                                    dv[i]["klic"] = Sestava + "/[" + dv[i][sZnacka].ToString().Trim() + "." + dv[i][sVarianta].ToString().TrimEnd() + "]";
                                }
                                else
                                {
                                    dv[i]["klic"] = Sestava + "[" + dv[i][sZnacka].ToString().Trim() + "." + dv[i][sVarianta].ToString().TrimEnd() + "]";
                                }
                            }
                            else
                            {
                                if (Sestava.ToString().Trim().Length > 0)
                                {
                                    dv[i]["klic"] = Sestava + "/[" + dv[i][sZnacka].ToString().Trim() + "]";
                                }
                                else
                                {
                                    dv[i]["klic"] = Sestava + "[" + dv[i][sZnacka].ToString().Trim() + "]";
                                }
                            }
                        }
                        else
                        {
                            dv[i]["klic"] = Sestava.ToString();
                        }
                        // dv is now sorted by predecessor, so finding this row's k_kod shows
                        // whether any row names it as parent, that is, whether the node has
                        // children.
                        if (dv.Find(dv[i]["k_kod"]) > -1)
                        {
                            if (!VyssiAgregace || (VyssiAgregace & AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dv[i]["k_typ_uzlu"]) != 14))
                            {
                                if (dv[i][sVarianta].ToString().Trim().Length > 0)
                                {
                                    if (Zmena.Count > 0)
                                    {
                                        Zmena.Push("/[" + dv[i][sZnacka].ToString().Trim() + "." + dv[i][sVarianta].ToString().TrimEnd() + "]");
                                    }
                                    else
                                    {
                                        Zmena.Push("[" + dv[i][sZnacka].ToString().Trim() + "." + dv[i][sVarianta].ToString().TrimEnd() + "]");
                                    }
                                }
                                else
                                {
                                    if (Zmena.Count > 0)
                                    {
                                        Zmena.Push("/[" + dv[i][sZnacka].ToString().Trim() + "]");
                                    }
                                    else
                                    {
                                        Zmena.Push("[" + dv[i][sZnacka].ToString().Trim() + "]");
                                    }
                                }
                            }
                            else
                            {
                                // The empty entry keeps the stacks aligned for a type-14 node
                                // without adding anything to the prefix.
                                Zmena.Push(string.Empty);
                            }

                            // Saving i and ind lets the parent's scan continue at the next sibling
                            // once the subtree is done. i restarts at 0 because the children may
                            // sit anywhere in the view.
                            Iterace.Push(i);
                            Identifikace.Push(ind);
                            ind = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dv[i][sKod]);
                            i = 0;
                            break;
                        }
                    }
                }
                // An empty Zmena here means the top level was scanned to its end, so every
                // reachable row has its key.
                if (Zmena.Count == 0)
                {
                    break;
                }
                else
                {
                    // A full scan means the subtree is finished. Its segment is dropped and the
                    // parent's scan resumes after the child. After a descent i is 0, so this block
                    // is skipped.
                    if (i >= dv.Count)
                    {
                        Zmena.Pop();
                        i = (int)Iterace.Pop() + 1;
                        ind = (int)Identifikace.Pop();
                    }
                }
            }
        }

        #endregion//Přiřazení k FA х ZP

    }
}
