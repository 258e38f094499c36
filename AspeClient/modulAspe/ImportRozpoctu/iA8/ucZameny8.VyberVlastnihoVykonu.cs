/*
 * Maps rows of several C1FlexGrid grids to records of catalogue tables (c_utvary, c_partneri, c_mj
 * and others) by setting the row's znacka_nova, nazev_nova and kod_nova values and its vytvorit
 * flag. For c1FlexUtvary, an ellipsis click runs VyberVlastnihoVykonu, which opens frmCisUtvary;
 * AutoVyberVlastnihoVykonu applies the same rules to a known kod without a dialog. Both check the
 * chosen record's level against the row's depth in the tree, then call DejIDoPredchudcu or
 * DejIDoPredchudcu2 to copy the record's k_predch chain into the ancestor rows. Each grid row
 * keeps a DataRow in UserData alongside its cells, so the handlers write new values to both. The
 * AfterEdit handlers for partners and MJ keep vytvorit, existuje and kod_nova consistent, and a
 * kod_nova of -1 goes with vytvorit = true.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using AspeClient.Tools;
using AspeServer.Interface;
using C1.Win.C1FlexGrid;


namespace AspeClient.modulAspe.ImportRozpoctu.iA8
{
    public partial class ucZameny8 : AspeBaseControl
    {
        #region VyberVlastnihoVykonu
	    /// <summary>
	    /// Lets the user pick a c_utvary record for the clicked tree row. Rows above the deepest
	    /// type level must match a computed level; rows at or below it must match their own
	    /// k_uroven. A wrong pick shows a message and leaves the row unchanged.
	    /// </summary>
	    private void VyberVlastnihoVykonu(RowColEventArgs e)
        {
            frmCisUtvary frmCisUtvary = new frmCisUtvary();
            // Node.Level is the row's depth in the grid's outline tree, and the code compares it
            // against uroven values from c_typy_utvaru.
            int nodeLevel = c1FlexUtvary.Rows[e.Row].Node.Level;
            DataRow dataRow = c1FlexUtvary.Rows[e.Row].UserData as DataRow;

            #region upraveno - nelze měnit pro TYP_PKV1 (úroveň "0") vlastní subdodávky
            // The unboxing cast succeeds only if VratHodnotu returns a boxed byte for max(uroven);
            // any other boxed type throws InvalidCastException.
            int MaxUroven = (byte)impHelper.VratHodnotu("max(uroven)", "c_typy_utvaru", "kod>0");
            int PrvniUrovenKod = (int)impHelper.VratHodnotu("kod", "c_typy_utvaru", "kod>0 ORDER BY uroven DESC");
            // Rows shallower than the deepest type level take the first branch; leaf-depth rows
            // take the second.
            if (nodeLevel < MaxUroven)
            {
                // When the row sits at the deepest level present in the imported data, the dialog
                // is opened with -1 instead of with no argument.
                if (utvary_XML_max_uroven == nodeLevel)
                {
                    // pouze podúrovně MJ utvaru!
                    frmCisUtvary.ShowDialog(-1);
                }
                else
                {
                    frmCisUtvary.ShowDialog();
                }
                if (frmCisUtvary.DialogResult == DialogResult.OK)
                {
                    // Shifts the row's depth so that the deepest imported level lines up with
                    // MaxUroven. Example: MaxUroven 4, utvary_XML_max_uroven 3, nodeLevel 1 gives
                    // 4 - (3 - 1) = 2.
                    int UrovenVypocteneNeagregovane = MaxUroven - (utvary_XML_max_uroven - nodeLevel); // úroveň, která by pro vybranou položku měla být, neměla být zaměňována v importu
                    // object.Equals compares the boxed values, so the type kod found for that
                    // level and the picked k_uroven must have the same runtime type as well as the
                    // same value.
                    if (Equals(impHelper.VratHodnotu("kod", "c_typy_utvaru", "uroven = " + UrovenVypocteneNeagregovane.ToString()), frmCisUtvary.pgsCisUtvary1.Veta["k_uroven"]))
                    {
                        dataRow["znacka_nova"] = frmCisUtvary.pgsCisUtvary1.Veta["znacka"];
                        dataRow["nazev_nova"] = frmCisUtvary.pgsCisUtvary1.Veta["nazev"];
                        dataRow["kod_nova"] = (Int32)frmCisUtvary.pgsCisUtvary1.Veta["kod"];

                        // The single-argument variant is used here; a null k_predch leaves kod 0
                        // as the first code looked up for the ancestors.
                        DejIDoPredchudcu2(c1FlexUtvary.Rows[e.Row], frmCisUtvary.pgsCisUtvary1.Veta["k_predch"]);

                        // The grid cells are written separately from the DataRow so the change is
                        // visible at once.
                        c1FlexUtvary[e.Row, "znacka_nova"] = frmCisUtvary.pgsCisUtvary1.Veta["znacka"];
                        c1FlexUtvary[e.Row, "nazev_nova"] = frmCisUtvary.pgsCisUtvary1.Veta["nazev"];
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strVyberteUtvarOdpovidajiciUrovne") + UrovenVypocteneNeagregovane.ToString(), "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        // Returning skips nothing else in this branch; it only makes the early
                        // exit explicit.
                        return;
                    }
                        
                }
            }
            else
            {
                // A k_uroven of -1, or the code of the type with the highest uroven, opens the
                // dialog in its -1 mode.
                if (Equals(dataRow["k_uroven"], -1) || Equals(dataRow["k_uroven"], PrvniUrovenKod))
                {
                    frmCisUtvary.ShowDialog(-1); //datová úroveň
                }
                else
                {
                    frmCisUtvary.ShowDialog();
                }
                if (frmCisUtvary.DialogResult == DialogResult.OK)
                {
                    // Equals with -1 matches only a boxed Int32 -1, so a -1 held as another
                    // numeric type falls through to the level comparison.
                    if (Equals(dataRow["k_uroven"], -1) || Equals(dataRow["k_uroven"], frmCisUtvary.pgsCisUtvary1.Veta["k_uroven"]))
                    {
                        dataRow["znacka_nova"] = frmCisUtvary.pgsCisUtvary1.Veta["znacka"];
                        dataRow["nazev_nova"] = frmCisUtvary.pgsCisUtvary1.Veta["nazev"];
                        dataRow["kod_nova"] = (Int32)frmCisUtvary.pgsCisUtvary1.Veta["kod"];


                        // The picked kod is passed as the fallback, so when the record has no
                        // k_predch the first ancestor receives the picked record itself.
                        DejIDoPredchudcu(c1FlexUtvary.Rows[e.Row], frmCisUtvary.pgsCisUtvary1.Veta["k_predch"], (int)frmCisUtvary.pgsCisUtvary1.Veta["kod"]);
                           
                        c1FlexUtvary[e.Row, "znacka_nova"] = frmCisUtvary.pgsCisUtvary1.Veta["znacka"];
                        c1FlexUtvary[e.Row, "nazev_nova"] = frmCisUtvary.pgsCisUtvary1.Veta["nazev"];
                    }
                    else
                    {
                        MessageBox.Show(StringResource.GetString("strImport7VyberteUtvarOdpUrovne"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }

                }

            }
            #endregion

        }
        /// <summary>
        /// Applies the same level rules as VyberVlastnihoVykonu to the c_utvary record with kod
        /// kod_volano, without a dialog. If no such record is found, nothing changes and no message
        /// appears.
        /// </summary>
        private void AutoVyberVlastnihoVykonu(int e_row, int kod_volano)
        {
            int nodeLevel = c1FlexUtvary.Rows[e_row].Node.Level;
            DataRow dataRow = c1FlexUtvary.Rows[e_row].UserData as DataRow;

            #region upraveno - nelze měnit pro TYP_PKV1 (úroveň "0") vlastní subdodávky
            int MaxUroven = (byte)impHelper.VratHodnotu("max(uroven)", "c_typy_utvaru","kod>0");
            int PrvniUrovenKod = (int)impHelper.VratHodnotu("kod", "c_typy_utvaru", "kod>0 ORDER BY uroven DESC");

            // Reads the whole c_utvary row so its k_uroven, k_predch, znacka, nazev and kod can be
            // used below.
            DataSet ds = impHelper.VratDataTabulky("c_utvary", new string[] { "*" }, "kod = " + kod_volano.ToString());
            if ((ds != null) && (ds.Tables != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                DataRow rowUtvary = ds.Tables[0].Rows[0];

                // Unlike the dialog path, the depth check here does not depend on whether
                // nodeLevel equals utvary_XML_max_uroven.
                if (nodeLevel < MaxUroven)
                {   
                    // pouze podúrovně MJ utvaru!
                    int UrovenVypocteneNeagregovane = MaxUroven - (utvary_XML_max_uroven - nodeLevel); // úroveň, která by pro vybranou položku měla být, neměla být zaměňována v importu
                    if (Equals(impHelper.VratHodnotu("kod", "c_typy_utvaru", "uroven = " + UrovenVypocteneNeagregovane.ToString()), rowUtvary["k_uroven"]))
                    {
                        dataRow["znacka_nova"] = rowUtvary["znacka"];
                        dataRow["nazev_nova"] = rowUtvary["nazev"];
                        dataRow["kod_nova"] = (Int32)rowUtvary["kod"];

                        DejIDoPredchudcu2(c1FlexUtvary.Rows[e_row], rowUtvary["k_predch"]);

                        c1FlexUtvary[e_row, "znacka_nova"] = rowUtvary["znacka"];
                        c1FlexUtvary[e_row, "nazev_nova"] = rowUtvary["nazev"];
                    }
                    else
                    {
                        // No return follows, but nothing else runs after this message in the
                        // method.
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strVyberteUtvarOdpovidajiciUrovne") + UrovenVypocteneNeagregovane.ToString(), "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                }
                else
                {
                    if (Equals(dataRow["k_uroven"], -1) || Equals(dataRow["k_uroven"], rowUtvary["k_uroven"]))
                    {
                        dataRow["znacka_nova"] = rowUtvary["znacka"];
                        dataRow["nazev_nova"] = rowUtvary["nazev"];
                        dataRow["kod_nova"] = (Int32)rowUtvary["kod"];


                        // The selected record's own kod is the fallback when it has no k_predch,
                        // as in the dialog path.
                        DejIDoPredchudcu(c1FlexUtvary.Rows[e_row], rowUtvary["k_predch"], (int)rowUtvary["kod"]);

                        c1FlexUtvary[e_row, "znacka_nova"] = rowUtvary["znacka"];
                        c1FlexUtvary[e_row, "nazev_nova"] = rowUtvary["nazev"];
                    }
                    else
                    {
                        MessageBox.Show(StringResource.GetString("strImport7VyberteUtvarOdpUrovne"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }

                }
            }
            #endregion
        }

        /// <summary>
        /// Marks the row and every ancestor as not to be created, and fills each ancestor with the
        /// next record up the k_predch chain, starting from obj_k_predch or, if that is null or
        /// DBNull, from kodPri1.
        /// </summary>
        private void DejIDoPredchudcu(Row flexRow, object obj_k_predch, int kodPri1)
        {   // kodPri1 - kód nadřazeného utvaru, kterým se běží, aby se neobjevily subdodávky až o dvě úrovně výše
            Node flexNode = flexRow.Node;
            Debug.Assert(flexNode.Row.UserData is DataRow, "flexNode.Row.UserData is not DataRow");
            DataRow dataRow = flexNode.Row.UserData as DataRow;
            // The row itself only gets its vytvorit flag cleared here; its new values are written
            // by the caller.
            dataRow["vytvorit"] = false;
            
            int kod_predch = 0;
            if (obj_k_predch != System.DBNull.Value && obj_k_predch != null)
            {
                kod_predch = (int)obj_k_predch;
            }
            else
            {
                kod_predch = kodPri1;
            }
           
            // Walks from the row's parent up to the tree root; each step moves one level up the
            // grid tree.
            while ((flexNode = flexNode.GetNode(NodeTypeEnum.Parent)) != null)
            {
                dataRow = flexNode.Row.UserData as DataRow;
                dataRow["vytvorit"] = false;
                // Three separate lookups by the same kod. If no record matches, the values stored
                // are whatever VratHodnotu returns for no match.
                dataRow["znacka_nova"] = impHelper.VratHodnotu("znacka", "c_utvary", "kod = " + kod_predch.ToString());
                dataRow["nazev_nova"] = impHelper.VratHodnotu("nazev", "c_utvary", "kod = " + kod_predch.ToString());
                dataRow["kod_nova"] = impHelper.VratHodnotu("kod", "c_utvary", "kod = " + kod_predch.ToString());
                
                // SafeIndex is used because the grid row index for a node has to be resolved from
                // the node's Row.
                c1FlexUtvary[flexNode.Row.SafeIndex, "znacka_nova"] = dataRow["znacka_nova"];
                c1FlexUtvary[flexNode.Row.SafeIndex, "nazev_nova"] = dataRow["nazev_nova"];
                
                	
                // vyber hodnoty k_predchudce v aktualni urovni

                object temp_obj = impHelper.VratHodnotu("k_predch", "c_utvary", "kod = " + kod_predch.ToString());
                // When the current record has no k_predch, kod_predch stays the same, so every
                // higher ancestor receives that same record.
                if (temp_obj != System.DBNull.Value && temp_obj != null) kod_predch = (int)temp_obj;

            }
        }

        /// <summary>
        /// Like DejIDoPredchudcu, but with no fallback code and with a second loop. Once the tree
        /// root is reached, that loop keeps following k_predch and overwrites the root row, so the
        /// root ends up holding the top of the chain.
        /// </summary>
        private void DejIDoPredchudcu2(Row flexRow, object obj_k_predch)
        {
            Node flexNode = flexRow.Node;
            Debug.Assert(flexNode.Row.UserData is DataRow, "flexNode.Row.UserData is not DataRow");
            DataRow dataRow = flexNode.Row.UserData as DataRow;
            dataRow["vytvorit"] = false;

            // A null or DBNull obj_k_predch leaves kod_predch at 0, which becomes the code looked
            // up for the first ancestor.
            int kod_predch = 0;
            if (obj_k_predch != System.DBNull.Value && obj_k_predch != null)
            {
                kod_predch = (int)obj_k_predch;
            }
          

            // Starting at DBNull means that when the row has no parent the second loop is skipped,
            // and lastNode, still null, is never dereferenced.
            object temp_obj = System.DBNull.Value;
            Node lastNode = null;
            while ((flexNode = flexNode.GetNode(NodeTypeEnum.Parent)) != null)
            {
                // Remembers the topmost node visited, which the second loop keeps updating.
                lastNode = flexNode;
                dataRow = flexNode.Row.UserData as DataRow;
                dataRow["vytvorit"] = false;
                dataRow["znacka_nova"] = impHelper.VratHodnotu("znacka", "c_utvary", "kod = " + kod_predch.ToString());
                dataRow["nazev_nova"] = impHelper.VratHodnotu("nazev", "c_utvary", "kod = " + kod_predch.ToString());
                dataRow["kod_nova"] = impHelper.VratHodnotu("kod", "c_utvary", "kod = " + kod_predch.ToString());

                c1FlexUtvary[flexNode.Row.SafeIndex, "znacka_nova"] = dataRow["znacka_nova"];
                c1FlexUtvary[flexNode.Row.SafeIndex, "nazev_nova"] = dataRow["nazev_nova"];

                // vyber hodnoty k_predchudce v aktualni urovni

                temp_obj = impHelper.VratHodnotu("k_predch", "c_utvary", "kod = " + kod_predch.ToString());
                // At the end of this loop, temp_obj holds the k_predch of the record placed on the
                // root row.
                if (temp_obj != System.DBNull.Value && temp_obj != null) kod_predch = (int)temp_obj;
            }
            // This loop relies on the lookup returning DBNull at the top of the chain; a null
            // result would pass the test and then fail the int cast.
            while (temp_obj != System.DBNull.Value)
            {
                // dataRow still refers to the root row's DataRow from the last pass of the first
                // loop. Example: the chain A→B→C→D with two ancestors puts A on the parent and B
                // on the root, then the root is overwritten with C and then with D, where
                // D.k_predch is DBNull.
                dataRow["znacka_nova"] = impHelper.VratHodnotu("znacka", "c_utvary", "kod = " + kod_predch.ToString());
                dataRow["nazev_nova"] = impHelper.VratHodnotu("nazev", "c_utvary", "kod = " + kod_predch.ToString());
                dataRow["kod_nova"] = impHelper.VratHodnotu("kod", "c_utvary", "kod = " + kod_predch.ToString());

                c1FlexUtvary[lastNode.Row.SafeIndex, "znacka_nova"] = dataRow["znacka_nova"];
                c1FlexUtvary[lastNode.Row.SafeIndex, "nazev_nova"] = dataRow["nazev_nova"];

                // vyber hodnoty k_predchudce v aktualni urovni

                temp_obj = impHelper.VratHodnotu("k_predch", "c_utvary", "kod = " + kod_predch.ToString());
                // Unlike the first loop, there is no null check here; the comment above the loop
                // describes the consequence.
                if (temp_obj != System.DBNull.Value) kod_predch = (int)temp_obj;

            }
        }
        #endregion

        /// <summary>
        /// Opens frmCisUtvary with the given k_typ_pkv and k_provadi values. On OK it stores only
        /// the picked znacka and KodVety; nazev_nova is left untouched.
        /// </summary>
        private void VyberInternihoSubdodavatele(RowColEventArgs e, int k_typ_pkv, int k_provadi)
        {
            frmCisUtvary frmCisUtvary = new frmCisUtvary();
            frmCisUtvary.ShowDialog(k_typ_pkv, k_provadi);
            if (frmCisUtvary.DialogResult == DialogResult.OK)
            {
                DataRow dataRow = c1FlexUtvary.Rows[e.Row].UserData as DataRow;

                dataRow["znacka_nova"] = frmCisUtvary.pgsCisUtvary1.Veta["znacka"];
                dataRow["kod_nova"] = frmCisUtvary.pgsCisUtvary1.KodVety;

                c1FlexUtvary[e.Row, "znacka_nova"] = frmCisUtvary.pgsCisUtvary1.Veta["znacka"];
            }
        }

        private void c1FlexUtvary_CellButtonClick(object sender, RowColEventArgs e)
        {

            // Only columns set up with the "..." ComboList show an ellipsis button, so other
            // columns are ignored.
            if (c1FlexUtvary.Cols[e.Col].ComboList == "...")
            {
               

                DataRow dataRow = c1FlexUtvary.Rows[e.Row].UserData as DataRow;

                VyberVlastnihoVykonu(e);
            }
        }

        #region KPARTNERI
        /// <summary>
        /// Keeps a partner row's vytvorit, kod_nova and new values consistent after the vytvorit
        /// checkbox changes. When existuje is not true, vytvorit cannot be cleared.
        /// </summary>
        private void c1FlexPartneri_AfterEdit(object sender, RowColEventArgs e)
        {
            if (c1FlexPartneri.Cols[e.Col].Name == "vytvorit")
            {
                // Checking vytvorit on a row with existuje true changes nothing here.
                if (Equals(c1FlexPartneri[e.Row, "vytvorit"], true))
                {
                    if (Equals(c1FlexPartneri[e.Row, "existuje"], false))
                    {
                        c1FlexPartneri[e.Row, "kod_nova"] = -1;
                        c1FlexPartneri[e.Row, "znacka_nova"] = string.Empty;
                        c1FlexPartneri[e.Row, "nazev_nova"] = string.Empty;
                    }
                }
                else if (Equals(c1FlexPartneri[e.Row, "existuje"], true))
                {
                    // Single quotes are doubled so the values can sit inside the SQL string
                    // literals; both sides are trimmed before comparing.
                    string filtr = string.Format("RTRIM(LTRIM(znacka)) = '{0}' and RTRIM(LTRIM(nazev))  = '{1}'", c1FlexPartneri[e.Row, "znacka"].ToString().Replace("'", "''"), c1FlexPartneri[e.Row, "nazev"].ToString().Replace("'", "''"));
                    object kod = impHelper.VratHodnotu("kod", "c_partneri", filtr);
                    // If no partner matches, kod_nova keeps its previous value even though
                    // vytvorit is now false.
                    if (kod != DBNull.Value && kod != null)
                    {
                        c1FlexPartneri[e.Row, "kod_nova"] = (int)kod;
                        DataSet ds = impHelper.VratDataTabulky("c_kont_osoby", new string[] { "jmeno", "prijmeni" }, "k_partner=" + kod.ToString());
                        // Only the first c_kont_osoby row returned for the partner is used as the
                        // contact person.
                        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            c1FlexPartneri[e.Row, "kont_osoba"] = ds.Tables[0].Rows[0]["jmeno"].ToString().Trim() + " " + ds.Tables[0].Rows[0]["prijmeni"].ToString().Trim();
                        }
                    }
                    
                }
                else
                {
                    // Reached when existuje is false or null; vytvorit is set back to true.
                    c1FlexPartneri[e.Row, "vytvorit"] = true;
                    c1FlexPartneri[e.Row, "kod_nova"] = -1;
                }
            }
        }
        #endregion // kPartneri

        #region c_mj
        /// <summary>
        /// Keeps c1FlexMJ rows consistent after kod_nova or vytvorit is edited, following the same
        /// pattern as partners. Here, though, a checked vytvorit is undone when existuje is not
        /// false.
        /// </summary>
        private void c1FlexMJ_AfterEdit(object sender, RowColEventArgs e)
        {
            string s = c1FlexMJ.Cols[e.Col].Name;
            switch (s)
            {
                case "kod_nova":
                    // Only a positive int kod_nova counts as a chosen existing unit; -1 or a
                    // non-int value leaves vytvorit as it is.
                    if (c1FlexMJ[e.Row, "kod_nova"] is int && (int)c1FlexMJ[e.Row, "kod_nova"] > 0)
                    {
                        c1FlexMJ[e.Row, "vytvorit"] = false;
                    }
                    break;
                case "vytvorit":
                    if (Equals(c1FlexMJ[e.Row, "vytvorit"], true))
                    {
                        // Creation is allowed only when existuje is exactly false; existuje true
                        // or null clears the check again.
                        if (Equals(c1FlexMJ[e.Row, "existuje"], false))
                        {
                            c1FlexMJ[e.Row, "kod_nova"] = -1;
                        }
                        else c1FlexMJ[e.Row, "vytvorit"] = false;
                    }
                    else if (Equals(c1FlexMJ[e.Row, "existuje"], true))
                    {
                        // The kod found by znacka is stored as returned, which may be DBNull if no
                        // match exists.
                        object kod = impHelper.VratHodnotu("kod", "c_mj", "znacka = '" + c1FlexMJ[e.Row, "znacka"].ToString().Replace("'", "''") + "'");
                        c1FlexMJ[e.Row, "kod_nova"] = kod;
                    }
                    else
                    {
                        // A row that does not exist cannot stay unchecked, so vytvorit is turned
                        // back on with kod -1.
                        c1FlexMJ[e.Row, "vytvorit"] = true;
                        c1FlexMJ[e.Row, "kod_nova"] = -1;
                    }
                    break;
            }

        }
        #endregion // cMJ

        /// <summary>
        /// Opens the partner catalogue with the row's current kod_nova preselected and copies the
        /// chosen partner into the row. The using block disposes the form afterwards.
        /// </summary>
        private void c1FlexPartneri_CellButtonClick(object sender, RowColEventArgs e)
        {
            if (c1FlexPartneri.Cols[e.Col].ComboList == "...")
            {
                DataRow dataRow = c1FlexPartneri.Rows[e.Row].UserData as DataRow;

                using (frmCisPartneri frm = new frmCisPartneri())
                {
                    // The cast requires kod_nova to hold a boxed int; null and DBNull are skipped
                    // so the dialog opens without a preselection.
                    if ((c1FlexPartneri[e.Row, "kod_nova"] != null) && (c1FlexPartneri[e.Row, "kod_nova"] != DBNull.Value))
                    {
                        frm.pgsCisPartneri1.KodVety = (int)c1FlexPartneri[e.Row, "kod_nova"];
                    }
                    frm.ShowDialog();

                    if (frm.DialogResult == DialogResult.OK)
                    {
                        // A KodVety of -1 after OK is treated as no record chosen.
                        if (frm.pgsCisPartneri1.KodVety != -1)
                        {
                            c1FlexPartneri[e.Row, "kod_nova"] = frm.pgsCisPartneri1.KodVety;
                            c1FlexPartneri[e.Row, "znacka_nova"] = frm.pgsCisPartneri1.Veta["znacka"];
                            c1FlexPartneri[e.Row, "nazev_nova"] = frm.pgsCisPartneri1.Veta["nazev"];
                            c1FlexPartneri[e.Row, "kont_osoba"] = frm.pgsCisPartneri1.DejJmenoAPrijmeniKO();
                            c1FlexPartneri[e.Row, "vytvorit"] = false;
                        }
                        else
                        {
                            // With nothing chosen, vytvorit follows kod_nova: true when it is -1,
                            // false otherwise.
                            if (Equals(c1FlexPartneri[e.Row, "kod_nova"], -1))
                            {
                                c1FlexPartneri[e.Row, "vytvorit"] = true;
                            }
                            else c1FlexPartneri[e.Row, "vytvorit"] = false;
                        }
                    }
                }
            }         
        }
     
        #region MENA
        /// <summary>
        /// Same flow as the partner picker, for currencies, copying only kod_nova and znacka_nova.
        /// </summary>
        private void c1FlexMena_CellButtonClick(object sender, RowColEventArgs e)
        {
            if (c1FlexMena.Cols[e.Col].ComboList == "...")
            {
                DataRow dataRow = c1FlexMena.Rows[e.Row].UserData as DataRow;

                using (frmCisMeny frm = new frmCisMeny())
                {
                    if ((c1FlexMena[e.Row, "kod_nova"] != null) && (c1FlexMena[e.Row, "kod_nova"] != DBNull.Value))
                    {
                        frm.pgsCisMeny1.KodVety = (int)c1FlexMena[e.Row, "kod_nova"];
                    }
                    frm.ShowDialog();

                    if (frm.DialogResult == DialogResult.OK)
                    {
                        if (frm.pgsCisMeny1.KodVety != -1)
                        {
                            c1FlexMena[e.Row, "kod_nova"] = frm.pgsCisMeny1.KodVety;
                            c1FlexMena[e.Row, "znacka_nova"] = frm.pgsCisMeny1.Veta["znacka"];
                            c1FlexMena[e.Row, "vytvorit"] = false;
                        }
                        else
                        {
                            if (Equals(c1FlexMena[e.Row, "kod_nova"], -1))
                            {
                                c1FlexMena[e.Row, "vytvorit"] = true;
                            }
                            else c1FlexMena[e.Row, "vytvorit"] = false;
                        }
                    }
                }
            }         
        }
        #endregion // MENA

      

        #region TYP_PKV
        /// <summary>
        /// Only the znacka_nova column with an ellipsis button opens the type picker; every other
        /// click returns without action.
        /// </summary>
        private void c1FlexKVTypy_CellButtonClick(object sender, RowColEventArgs e)
        {
            if (c1FlexKVTypy.Cols[e.Col].ComboList == "...")
            {
                string s = c1FlexKVTypy.Cols[e.Col].Name;
                switch (s)
                {
                    case "znacka_nova":
                        VyvolaniTypuPKV(e);
                        break;
                    default:
                        return;
                }
            }
            else
            {
                return;
            }
        }
        #endregion // TYP_PKV

        #region FLEX EVENTY
        /// <summary>
        /// Copies the edited grid value into the backing DataRow column with the same name as the
        /// grid column, storing DBNull for a null cell. An exception while writing, such as a
        /// missing column or a type mismatch, is caught, so the edit then stays only in the grid.
        /// </summary>
        private void c1FlexUtvary_AfterEdit(object sender, RowColEventArgs e)
        {
            DataRow dataRow = c1FlexUtvary.Rows[e.Row].UserData as DataRow;

            try
            {
                if (c1FlexUtvary[e.Row, e.Col] == null)
                {
                    dataRow[c1FlexUtvary.Cols[e.Col].Name] = System.DBNull.Value;
                    return;
                }
                else
                {
                    dataRow[c1FlexUtvary.Cols[e.Col].Name] = c1FlexUtvary[e.Row, e.Col];
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Decides by column index which c1FlexUtvary cells may be edited: columns 0 and 1 never,
        /// columns 2 and 3 only on rows without child nodes.
        /// </summary>
        private void c1FlexUtvary_BeforeEdit(object sender, RowColEventArgs e)
        {
            switch (e.Col)
            {
                case 0:
                case 1:
                    e.Cancel = true;
                    break;
                case 2: // značka, kód hotového utvaru nesmí být editován
                    {
                        // Children counts direct child nodes, so any row that has subordinate rows
                        // is locked.
                        if (c1FlexUtvary.Rows[e.Row].Node.Children > 0)
                        {
                            e.Cancel = true;
                        }
                    }
                    break;
                case 3:
                    {
                        DataRow dataRow = c1FlexUtvary.Rows[e.Row].UserData as DataRow;
                        if (c1FlexUtvary.Rows[e.Row].Node.Children != 0)
                        {
                            e.Cancel = true;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion // FLEX EVENTY


        /// <summary>
        /// Switches the visible view between ucFlexSeVzorcem2 and panel1 by z-order, and enables
        /// btnEdit only when rbVzZImportu is checked.
        /// </summary>
        private void rbVzZImportu_CheckedChanged(object sender, EventArgs e)
        {
            if (rbVzZImportu.Checked)
            {
                panel1.SendToBack();
                ucFlexSeVzorcem2.BringToFront();
                btnEdit.Enabled = true;
            }
            else
            {
                ucFlexSeVzorcem2.SendToBack();
                panel1.BringToFront();
                btnEdit.Enabled = false;
            }
            // Runs on every change, both check and uncheck, so switching the source in either
            // direction clears the data handled by MazUdajeVSubdodavkachPoZmeneVzorce.
            MazUdajeVSubdodavkachPoZmeneVzorce();
        }

    }
}
