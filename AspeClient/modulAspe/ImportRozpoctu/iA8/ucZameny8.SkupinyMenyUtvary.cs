/*
 * Fills three pairing grids, for Skupiny, currency and Utvary, from tables of the dataset A8ds and
 * checks the user's choices before import. Each grid shows original values next to "_nova"
 * replacement values. Skupiny_Fill and Mena_Fill bind DataViews built on those tables. Utvary_Fill
 * builds a tree in c1FlexUtvary in which every node row keeps its source DataRow in UserData, and
 * the later Utvary methods read and write through that link, so the tree must be built before they
 * run. KontrolaVyplnenychUdaju joins the messages of three checks, and an empty result means the
 * input passed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing;
using C1.Win.C1FlexGrid;
using System.Windows.Forms;
using C1.Win.C1List;
using AspeClient.SdileneCtrls.TabControls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.Expander;
using AspeShared;
using AspeSdilene.Enums;
using AspeClient.modulCiselniky;

namespace AspeClient.modulAspe.ImportRozpoctu.iA8
{
    public partial class ucZameny8 : AspeBaseControl
    {
	#region Skupiny

        /// <summary>
        /// Decides whether tabPage8 is shown, binds the chosen source table to c1FlexSkupiny, sets
        /// up its columns and marks replacement cells that differ from the originals. It sets
        /// JsouSkupinyProParovani first and clears it again on every early return.
        /// </summary>
        private void Skupiny_Fill()
        {
            JsouSkupinyProParovani = true;
            // A DBNull flag counts as false. The tab is dropped only when both
            // "pouzivat_skupiny_dod" and "SZ_pouzivat_skupiny_dod" are null or false. For example,
            // pouzivat = true with SZ = null goes on and reads c_skupiny_dod.
            if (!(A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"] != DBNull.Value && (bool)A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"]) &&
                !(A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] != DBNull.Value && (bool)A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"]))
            {
                JsouSkupinyProParovani = false;
                if (tabControl1.TabPages.Contains(tabPage8))
                    tabControl1.TabPages.Remove(tabPage8);
                return;
            }
            
            // The pages are re-added in a fixed order with tabPage8 first, so it becomes the first
            // tab. tabPage7 is put back only if it was there before Clear. Any other page that was
            // present before and is not listed here is not restored.
            if (!tabControl1.TabPages.Contains(tabPage8))
            {
                ///PŘIDÁNÍ ZÁLOŽKY DO CONTROLU
                //poznamenam si, jestli tam ta zalozka 7 je, aby se nepripojila zalozka 8 rozbijela okoli
                bool tamJe = tabControl1.TabPages.Contains(tabPage7);
                tabControl1.Controls.Clear();
                tabControl1.Controls.Add(tabPage8);
                if (tamJe)
                    tabControl1.Controls.Add(tabPage7);

                tabControl1.Controls.Add(tabPage4);
                tabControl1.Controls.Add(tabPage2);
                tabControl1.Controls.Add(tabPage1);
                tabControl1.Controls.Add(tabPage5);
                tabControl1.Controls.Add(tabPage6);
            }

            DataTable dt_Skupiny;
            //odkud se budu brat skupiny
            if (A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] != DBNull.Value &&
                (bool)A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"])
            {
                // The SZ flag takes precedence: when it is true, c_skupiny_dod_SZ is used even if
                // pouzivat_skupiny_dod is also true.
                dt_Skupiny = A8ds.Tables["c_skupiny_dod_SZ"];
                // The block above has made sure tabPage8 is present, so an empty source table
                // always hides the tab and clears the flag here.
                if (dt_Skupiny.Rows.Count == 0 && tabControl1.TabPages.Contains(tabPage8))
                {
                    JsouSkupinyProParovani = false;
                    tabControl1.TabPages.Remove(tabPage8);
                    return;
                }
            }
            else
            {
                dt_Skupiny = A8ds.Tables["c_skupiny_dod"];
                if (dt_Skupiny.Rows.Count == 0 && tabControl1.TabPages.Contains(tabPage8))
                {
                    JsouSkupinyProParovani = false;
                    tabControl1.TabPages.Remove(tabPage8);
                    return;
                }
            }

            // Sorting by znacka sets the grid row order, and the difference loop below relies on
            // this order.
            DataView dv_Skupiny = new DataView(dt_Skupiny);
            dv_Skupiny.Sort = "znacka";
            dv_Skupiny.RowFilter = string.Empty;
            c1FlexSkupiny.DataSource = dv_Skupiny;

            // Columns not listed get width 0 rather than being removed, so their bound data stays
            // reachable while only the named columns are visible.
            for (int i = (c1FlexSkupiny.Cols.Count - 1); i >= 0; i--)
            {
                Column col = c1FlexSkupiny.Cols[i];
                switch (col.Name)
                {
                    case "kod" : continue;
                    case "znacka" : continue;
                    case "nazev" : continue;
                    case "kod_nova" : continue;
                    case "znacka_nova" : continue;
                    case "nazev_nova": continue;
                    case "vytvorit": continue;
                    case "popis_nova": continue;
                    case "popis": continue;

                    default:
                        col.Width = 0;
                        break;
                }
            }

            #region Nastavení sloupců zobrazujících data

            //sloupec znacka
            //''''''''''''''

            c1FlexSkupiny.Cols["znacka"].Width = 65;
            c1FlexSkupiny.Cols["znacka"].AllowEditing = false;
            c1FlexSkupiny.Cols["znacka"].Caption = StringResource.GetString("strImpSkupinaZnackaZBV");

            //sloupec nazev
            //'''''''''''''
            c1FlexSkupiny.Cols["nazev"].Width = 276;
            c1FlexSkupiny.Cols["nazev"].Caption = "";
            c1FlexSkupiny.Cols["nazev"].AllowEditing = false;



            //sloupec znacka_nova
            //'''''''''''''''

            c1FlexSkupiny.Cols["znacka_nova"].Width = 84;
            // With ComboList set to "...", C1FlexGrid shows an ellipsis button in the cell editor
            // instead of a drop-down list.
            c1FlexSkupiny.Cols["znacka_nova"].ComboList = "...";   //umožňuju vytvoření nové skupiny
            c1FlexSkupiny.Cols["znacka_nova"].AllowResizing = true;   //umožňuju velikost výchozího sloupce
            c1FlexSkupiny.Cols["znacka_nova"].AllowDragging = false;  //nemozno presouvat

            // In SZ mode the popis columns are hidden. Otherwise they are shown read-only with
            // captions.
            if (A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] != DBNull.Value &&
                                (bool)A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"])
            {
                c1FlexSkupiny.Cols["popis"].Visible = false;
                c1FlexSkupiny.Cols["popis_nova"].Visible = false;
            }
            else
            {

                //sloupec popis
                //''''''''''''

                c1FlexSkupiny.Cols["popis"].Width = 100;
                c1FlexSkupiny.Cols["popis"].AllowEditing = false;
                c1FlexSkupiny.Cols["popis"].Caption = StringResource.GetString("strTypZmeny");
                //sloupec popis_nova
                //''''''''''''''

                c1FlexSkupiny.Cols["popis_nova"].Width = 100;
                c1FlexSkupiny.Cols["popis_nova"].AllowEditing = false;
                c1FlexSkupiny.Cols["popis_nova"].Caption = StringResource.GetString("strTypZmenyNovy");
                c1FlexSkupiny.Cols["popis_nova"].AllowDragging = false;      //nemozno presouvat
            }

            //sloupec vytvorit
            //'''''''''''''''

            c1FlexSkupiny.Cols["vytvorit"].AllowResizing = false;   //nemozno prejmenovat datovy sloupec
            c1FlexSkupiny.Cols["vytvorit"].AllowDragging = false;      //nemozno presouvat
            c1FlexSkupiny.Cols["vytvorit"].Caption = StringResource.GetString("strVytvorit");

            // The caption of znacka_nova depends on the TORLADOR flag.
            if (!AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
            {
                c1FlexSkupiny.Cols["znacka_nova"].Caption = StringResource.GetString("strImpSkupinaZnackaNova");
            }
            else
            {
                c1FlexSkupiny.Cols["znacka_nova"].Caption = StringResource.GetString("strImpSkupinaZnackaNovaZBV");
            }
            //sloupec nazev_nova
            //''''''''''''''''''

            c1FlexSkupiny.Cols["nazev_nova"].Width = 266;
            c1FlexSkupiny.Cols["nazev_nova"].Caption = "";
            c1FlexSkupiny.Cols["nazev_nova"].AllowEditing = false;

            

            //schovat datove sloupce - id
            //'''''''''''''''''''''''''''
            c1FlexSkupiny.Cols["kod_nova"].Visible = false;
            c1FlexSkupiny.Cols["kod"].Visible = false;

            //vytvoreni stylu zobrazeni nalezu a neNalezu
            //'''''''''''''''''''''''''''''''''''''''''''
            c1FlexSkupiny.Styles.Add("odlisne");

            #endregion

            // Compares the trimmed original and new values of znacka, nazev and popis for each
            // row. ToTable keeps the view's sort order, so table row i lines up with grid row i +
            // 1, since row 0 is the header. DBNull turns into "" through ToString, so null and
            // empty count as equal, and "A1 " against "A1" is not marked. popis is compared even
            // when its columns are hidden. All marked cells share the "odlisne" style, and its
            // BackColor is a semi-transparent red with alpha 150.
            for (int i = 0; i < dt_Skupiny.Rows.Count; i++)
            {
                if (((DataView)c1FlexSkupiny.DataSource).ToTable().Rows[i]["znacka"].ToString().Trim() != ((DataView)c1FlexSkupiny.DataSource).ToTable().Rows[i]["znacka_nova"].ToString().Trim())
                {
                    CellRange cr = c1FlexSkupiny.GetCellRange(i + 1,
                                         ((DataView)c1FlexSkupiny.DataSource).ToTable().Columns.IndexOf("znacka_nova"));
                    cr.Style = c1FlexSkupiny.Styles["odlisne"];
                    cr.Style.BackColor = Color.FromArgb(150, Color.Red);
                }

                if (((DataView)c1FlexSkupiny.DataSource).ToTable().Rows[i]["nazev"].ToString().Trim() != ((DataView)c1FlexSkupiny.DataSource).ToTable().Rows[i]["nazev_nova"].ToString().Trim())
                {
                    CellRange cr = c1FlexSkupiny.GetCellRange(i + 1,
                                         ((DataView)c1FlexSkupiny.DataSource).ToTable().Columns.IndexOf("nazev_nova"));
                    cr.Style = c1FlexSkupiny.Styles["odlisne"];
                    cr.Style.BackColor = Color.FromArgb(150, Color.Red);
                }

                if (((DataView)c1FlexSkupiny.DataSource).ToTable().Rows[i]["popis"].ToString().Trim() != ((DataView)c1FlexSkupiny.DataSource).ToTable().Rows[i]["popis_nova"].ToString().Trim())
                {
                    CellRange cr = c1FlexSkupiny.GetCellRange(i + 1,
                                         ((DataView)c1FlexSkupiny.DataSource).ToTable().Columns.IndexOf("popis_nova"));
                    cr.Style = c1FlexSkupiny.Styles["odlisne"];
                    cr.Style.BackColor = Color.FromArgb(150, Color.Red);
                }
            }
        }


        #endregion

        #region Kontroly

        /// <summary>
        /// Returns the "strNeniZvolenKodMatrice" text only when rbVzZvoleny is checked and no code
        /// has been picked in the lookup (KodX is DBNull). Otherwise it returns an empty string.
        /// </summary>
        private string KontrolaZvoleneMatriceKV()
        {
            string message = string.Empty;
            if (rbVzZvoleny.Checked && ucAutoLookUp_MatriceKV.likeTextBox.KodX == DBNull.Value )
                message = StringResource.GetString("strNeniZvolenKodMatrice");

            return message;
        }

        /// <summary>
        /// Returns a message when any row with typ_pkv 3 or 4 has kod_nova null or -1, and an empty
        /// string when the grid has no data source. Because chyba is always true, the OR assignment
        /// turns chybaFlag on at the first such row.
        /// </summary>
        private string KontrolaVyplneneCiCe()
        {
            Boolean chyba = true;

            string message = string.Empty;
            if (c1FlexKVTypy.DataSource == null)
                return message;

            // A new view over the underlying table is used so that the grid's own row filter
            // cannot hide rows from this check.
            DataView dv = new DataView((c1FlexKVTypy.DataSource as DataView).Table);
            dv.RowFilter = "typ_pkv = 4 or typ_pkv = 3"; //nezarovnavam podle formatu  zacky ale podle typu_pkv
            bool chybaFlag = false;
            foreach (DataRowView drv in dv)
            {
                if (drv["kod_nova"] == DBNull.Value || (int)drv["kod_nova"] ==-1)
                    chybaFlag |= chyba;

                
            }
            if (chybaFlag)
                message = StringResource.GetString("STR_NeniVyplnenaNahradaProCiNeboCe");
            return message;
        }

        /// <summary>
        /// Disables asPanelKV2 and asPanelKL, which blocks further input in both panels.
        /// </summary>
        public void ZakazKVSRVYber()
        {            
            asPanelKV2.Enabled = false;
            asPanelKL.Enabled = false;
        }

        /// <summary>
        /// The three messages are appended in a fixed order: Ci/Ce replacements, subdodavky, then
        /// the KV matrix. The method returns true only when all three are empty, and the joined
        /// text is passed out through message.
        /// </summary>
        public bool KontrolaVyplnenychUdaju(out string message)
        {
            message = string.Empty;
            message += KontrolaVyplneneCiCe();
            message += KontrolaVyplnenychSubdodavek();
            message += KontrolaZvoleneMatriceKV();
            if (message == string.Empty)
                return true;
            return false;
        }

        #endregion

        /// <summary>
        /// Reads kod_nova from row 0 of the underlying table, ignoring the view's filter, so it
        /// still works when chkChybDvojice hides that row. Mena_Fill must run first: with no data
        /// source the cast gives null, and reading dv.Table then throws NullReferenceException.
        /// </summary>
        public object k_nova_mena
        {
            get
            {
                DataView dv = (DataView)c1FlexMena.DataSource;
                return dv.Table.Rows[0]["kod_nova"];
            }
        }

        #region Mena

        /// <summary>
        /// Builds a one-row table for the contract currency. kod is fixed at 0 and znacka comes
        /// from mena_var.
        /// </summary>
        private void Mena_Fill()
        {
            DataTable dt_data = new DataTable()
            {
                Columns = 
                {
                    {"kod", typeof(int)},
                    {"kod_nova", typeof(int)},
                    {"znacka", typeof(string)},
                    {"znacka_nova", typeof(string)},
                    {"existuje", typeof(bool)},
                    {"vytvorit", typeof(bool)}
                }
            };

            // When k_mena is null, the row is marked for creation: vytvorit is true, existuje is
            // false and the new value is empty. Otherwise kod_nova is set to k_mena and the new
            // znacka copies the original text.
            bool chybejeNova = (A8ds.Tables["r_zakazky_var"].Rows[0]["k_mena"] == DBNull.Value);

            DataRow dr_pln = dt_data.NewRow();
            dr_pln["kod"] = 0;
            dr_pln["znacka"] = A8ds.Tables["r_zakazky_var"].Rows[0]["mena_var"].ToString();
            
            if (chybejeNova)
            {
                dr_pln["kod_nova"] = DBNull.Value;
                dr_pln["znacka_nova"] = "";
                dr_pln["existuje"] = false;
                dr_pln["vytvorit"] = true; 
            }
            else
            {
                dr_pln["kod_nova"] = A8ds.Tables["r_zakazky_var"].Rows[0]["k_mena"];
                dr_pln["znacka_nova"] = dr_pln["znacka"];
                dr_pln["existuje"] = true;
                dr_pln["vytvorit"] = false;
            }
            dt_data.Rows.Add(dr_pln);

            DataView dv_main = new DataView(dt_data);
            // When chkChybDvojice is checked, only rows that need creating are shown. So an
            // existing currency leaves the grid empty.
            if (chkChybDvojice.Checked)
                dv_main.RowFilter = "vytvorit = true";
            else
                dv_main.RowFilter = string.Empty; //vynulovaní

            c1FlexMena.DataSource = dv_main;

            // Same hiding pattern as in Skupiny_Fill. Here the existuje column gets width 0.
            for (int i = (c1FlexMena.Cols.Count - 1); i >= 0; i--)
            {
                Column col = c1FlexMena.Cols[i];
                switch (col.Name)
                {
                    case "kod": continue;
                    case "znacka": continue;
                    case "kod_nova": continue;
                    case "znacka_nova": continue;
                    case "vytvorit": continue;

                    default:
                        col.Width = 0;
                        break;
                }
            }

            #region Nastavení sloupců zobrazujících data

            //sloupec znacka
            //''''''''''''''

            c1FlexMena.Cols["znacka"].Width = 120;
            c1FlexMena.Cols["znacka"].Caption = StringResource.GetString("strMena");

            //sloupec znacka_nova
            //'''''''''''''''

            c1FlexMena.Cols["znacka_nova"].Width = 180;
            c1FlexMena.Cols["znacka_nova"].ComboList = "...";   //umožňuju vytvoření nové měny
            c1FlexMena.Cols["znacka_nova"].AllowResizing = false;   //nemozno prejmenovat datovy sloupec
            c1FlexMena.Cols["znacka_nova"].AllowDragging = false;      //nemozno presouvat
            c1FlexMena.Cols["znacka_nova"].Caption = StringResource.GetString("strNovaMena");

            //schovat datove sloupce - id
            //'''''''''''''''''''''''''''
            c1FlexMena.Cols["kod_nova"].Visible = false;

            //sloupce přidávající controly
            //'''''''''''''''''''''''''''
            c1FlexMena.Cols["vytvorit"].AllowEditing = false;  //nemozno editovat
            c1FlexMena.Cols["vytvorit"].AllowResizing = false;   //nemozno prejmenovat datovy sloupec
            c1FlexMena.Cols["vytvorit"].AllowDragging = false;      //nemozno presouvat
            c1FlexMena.Cols["vytvorit"].Caption = StringResource.GetString("strVytvorit");

            c1FlexMena.Cols["kod"].Visible = false;
            #endregion

        }

        #endregion
        #region Utvary

        /// <summary>
        /// Root rows (k_predch is null) become level-1 nodes, and VytvorPodvetve adds their
        /// descendants depth-first. Rows are appended to whatever c1FlexUtvary already holds.
        /// Afterwards utvary_Nahrad_vse reflects the first root, and an automatic selection runs
        /// only for the UTVAR, ZAKAZKA and ZAKAZKA11 node types.
        /// </summary>
        private void Utvary_Fill(TYP_UZLU odkud, int kodUzlu)
        {
            dtUtvaryStruktura = A8ds.Tables["c_utvary"];

	    DataView dv_main = new DataView(dtUtvaryStruktura);
            dv_main.RowFilter = "k_predch is null";
            foreach (DataRowView drv in dv_main)
            {
                Row rw = c1FlexUtvary.Rows.Add();
                rw.IsNode = true;
                rw.Node.Level = 1;
                Node n = rw.Node;
                _PlnNovyRow(rw, drv.Row);

                VytvorPodvetve((int)drv["kod"], n);
            }

            if (dv_main.Count > 0)
            {
                
                // object.Equals is true only when kod_nova is a boxed int equal to -1. DBNull or
                // any other value gives false. When there are no roots, utvary_Nahrad_vse keeps
                // its previous value.
                if (object.Equals(dv_main[0].Row["kod_nova"], -1))
                {
                    utvary_Nahrad_vse = true;
                }
                else
                {
                    utvary_Nahrad_vse = false;
                }
            }
            if (odkud == TYP_UZLU.UTVAR)
            {
                Kontrola_Ur_data_Ur_firma(kodUzlu);
            }
            else if (odkud == TYP_UZLU.ZAKAZKA || odkud == TYP_UZLU.ZAKAZKA11)
            {
                // Opens the variant with code kodUzlu and walks up two Parent levels, first to the
                // IZakazka and then to its IUtvar, to get the utvar code passed on.
                int k_utvar = ((((AspeServer.Interface.IPrvek)((AspeServer.Interface.IPrvek)GlobalObj.modulAspeI.OtevriVariantu(kodUzlu)).Parent as AspeServer.Interface.IZakazka)).Parent as AspeServer.Interface.IUtvar).KodVety;
                Kontrola_Ur_data_Ur_firma(k_utvar);
            }
        }

	/// <summary>
	/// Adds each child of iParent as the last child of pNode, keeping the DataView order, and
	/// recurses on it. The filter is built from an int, so it needs no quoting.
	/// utvary_XML_max_uroven keeps the deepest level reached: children of level-1 roots are level
	/// 2, their children level 3, and so on. Roots are not counted.
	/// </summary>
	private void VytvorPodvetve(int iParent, Node pNode)
	{
	    DataView dv = new DataView(dtUtvaryStruktura);
	    dv.RowFilter = "[k_predch] = " + iParent.ToString();
	    foreach (DataRowView drv in dv)
	    {
		Node n = pNode.AddNode(NodeTypeEnum.LastChild, "");

		if (utvary_XML_max_uroven < n.Level)
		    utvary_XML_max_uroven = n.Level;

		_PlnNovyRow(n.Row, drv.Row);
		VytvorPodvetve((int)drv.Row["kod"], n);
	    }
	}

        /// <summary>
        /// Copies the four display columns into the grid row and stores the source DataRow in
        /// UserData. Later checks and updates read and write through that link.
        /// </summary>
        private void _PlnNovyRow(Row row, DataRow dr_data)
        {
            int r = row.SafeIndex;

            c1FlexUtvary[r, "znacka"] = dr_data["znacka"];
            c1FlexUtvary[r, "nazev"] = dr_data["nazev"];
            c1FlexUtvary[r, "znacka_nova"] = dr_data["znacka_nova"];
            c1FlexUtvary[r, "nazev_nova"] = dr_data["nazev_nova"];

            row.UserData = dr_data;
        }

        /// <summary>
        /// Works only when r_zakazky has a non-empty cesta_v_XML. For every node whose trimmed
        /// cesta equals that path, AutoVyberVlastnihoVykonu is called. Before that, the node's
        /// replacement is cleared and kod_nova set to 0 if its uroven is below the highest level in
        /// c_typy_utvaru. Example: with max_uroven 3, a node at level 2 is cleared and then
        /// auto-selected, while a node at level 3 keeps its values.
        /// </summary>
        private void Kontrola_Ur_data_Ur_firma(int kodVolano)
        {
            if (A8ds.Tables["r_zakazky"].Columns.Contains("cesta_v_XML"))
            {
                string cesta_v_XML = A8ds.Tables["r_zakazky"].Rows[0]["cesta_v_XML"].ToString();
                if (cesta_v_XML.Length == 0)
                    return;
                // Unboxing with (byte) needs the returned value to be boxed as a byte, and the
                // same applies to dr["uroven"] below.
                byte max_uroven = (byte)impHelper.VratHodnotu("max(uroven)", "c_typy_utvaru", "kod>0");

                for (int i = 1; i != c1FlexUtvary.Rows.Count; i++)
                {
                    if (c1FlexUtvary.Rows[i].IsNode)
                    {
                        DataRow dr = (DataRow)c1FlexUtvary.Rows[i].UserData;
                        if (dr["cesta"].ToString().Trim() == cesta_v_XML)
                        {
                                if (dr["uroven"] != DBNull.Value && (byte)dr["uroven"] < max_uroven)
                                {
                                dr["znacka_nova"] = DBNull.Value;
                                dr["nazev_nova"] = DBNull.Value;
                                dr["kod_nova"] = 0;
                                c1FlexUtvary[i, "znacka_nova"] = dr["znacka_nova"];
                                c1FlexUtvary[i, "nazev_nova"] = dr["nazev_nova"];
                            }
                            AutoVyberVlastnihoVykonu(i, kodVolano);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For nodes whose typ holds the string "2" or "3", clears znacka_nova and subd_pkv_kod in
        /// the grid, and znacka_nova, kod_nova and subd_pkv_kod in the DataRow. It then rebuilds
        /// the subd_pkv_kod DataMap from SeznamSubdProUtvary.
        /// </summary>
        private void MazUdajeVSubdodavkachPoZmeneVzorce()
        {
            for (int i = 1; i != c1FlexUtvary.Rows.Count; i++)
            {
                if (c1FlexUtvary.Rows[i].IsNode)
                {
                    DataRow dr = (DataRow)c1FlexUtvary.Rows[i].UserData;
                    if (object.Equals(dr["typ"], "2") || 
                        object.Equals(dr["typ"], "3"))
                    {
                            c1FlexUtvary[i, "znacka_nova"] = null;
                            c1FlexUtvary[i, "subd_pkv_kod"] = null;
                            dr["znacka_nova"] = DBNull.Value;
                            dr["kod_nova"] = DBNull.Value;
                            dr["subd_pkv_kod"] = DBNull.Value;
                    }
                }
            }

            c1FlexUtvary.Cols["subd_pkv_kod"].DataMap = SeznamSubdProUtvary();
        }

        /// <summary>
        /// Runs only when the KV types table has a row with znacka 'Ci'. It stops at the first typ
        /// "2" or "3" node that lacks znacka_nova, kod_nova or subd_pkv_kod. In this method, chyba
        /// becoming false marks that a missing value was found.
        /// </summary>
        private string KontrolaVyplnenychSubdodavek()
        {
            Boolean chyba = true;

            if (c1FlexKVTypy.DataSource == null)
                return string.Empty;

            // The view is built over the underlying table, so the grid's filter does not affect
            // the count.
            bool maCiCe = new DataView((c1FlexKVTypy.DataSource as DataView).Table){RowFilter = "znacka = 'Ci'"}.Count > 0;
         
            if (maCiCe)            
            for (int i = 1; i != c1FlexUtvary.Rows.Count; i++)
            {
                if (c1FlexUtvary.Rows[i].IsNode)
                {
                    DataRow dr = (DataRow)c1FlexUtvary.Rows[i].UserData;
                    if (object.Equals(dr["typ"], "2") || 
                        object.Equals(dr["typ"], "3"))
                    {
                        if ((dr["znacka_nova"] == DBNull.Value) ||
                            (dr["kod_nova"] == DBNull.Value) ||
                            (dr["subd_pkv_kod"] == DBNull.Value)
                            )
                        {
                            chyba = false;
                             break;
                        }                     
                    }
                }
            }
            
            string message = string.Empty;
            if (!chyba)
                message = StringResource.GetString("strNejsouPrirazenyUtvary");
            return message;
        }

        /// <summary>
        /// Returns true unconditionally.
        /// </summary>
        private bool KontrolaInternihoUtvaru()
        {
            return true;
        }

        #region Nacteni vlastniho vykonu z ur_dat

        /// <summary>
        /// If k_provadi is null, nothing happens. Otherwise the method finds the first node whose
        /// kod equals k_provadi, fills its replacement from the utvar k_utvar when the levels fit,
        /// and passes the change up through DejIDoPredchudcu. The loop ends at that first match
        /// whether or not anything was assigned.
        /// </summary>
        public void VlastniVykonJakoVolanyUtvar(int k_utvar)
        {
            if (A8ds.Tables["r_zakazky"].Rows[0]["k_provadi"]==DBNull.Value)
                return;
            int kodProvadi = (int)A8ds.Tables["r_zakazky"].Rows[0]["k_provadi"];

            for (int k = 1; k != c1FlexUtvary.Rows.Count; k++)
            {
                if (c1FlexUtvary.Rows[k].IsNode)
                {
                    DataRow dr = c1FlexUtvary.Rows[k].UserData as DataRow;

                    if (object.Equals(dr["kod"], kodProvadi))
                    {
                    AspeServer.Interface.IUtvar utvar = GlobalObj.modulAspeI.OtevriUtvar(k_utvar);
                    utvar.VratUroven();

                    object uroven = impHelper.VratHodnotu("max(uroven)", "c_typy_utvaru", "kod>0");
                    object zakladni_typ = impHelper.VratHodnotu("kod", "c_typy_utvaru", "kod>0 ORDER BY uroven DESC");
                    byte max_uroven = (byte)uroven;


                    // Reads k_predch, znacka, nazev and k_uroven of the opened utvar from the
                    // first row of the first returned table.
                    DataTable dt_data = ((AspeServer.Interface.IPrvek)utvar).VratVlastnosti(new string[] { "k_predch", "znacka", "nazev", "k_uroven" }).Tables[0];
                    DataRow drUtvar = dt_data.Rows[0];
                    // A k_uroven of -1 on the node accepts any utvar. Otherwise the levels must be
                    // equal: node 5 with utvar 5 is assigned, node 4 with utvar 5 is not.
                    if (object.Equals(dr["k_uroven"], -1) || object.Equals(dr["k_uroven"], drUtvar["k_uroven"]))
                    {
                        // The DataRow is updated before the grid cells, so UserData and the
                        // displayed values match after the assignment.
                        dr["znacka_nova"] = drUtvar["znacka"];
                        dr["nazev_nova"] = drUtvar["nazev"];
                        dr["kod_nova"] = utvar.KodVety;
                        DejIDoPredchudcu(c1FlexUtvary.Rows[k], drUtvar["k_predch"], utvar.KodVety);
                        c1FlexUtvary[k, "znacka_nova"] = drUtvar["znacka"];                        
                        c1FlexUtvary[k, "nazev_nova"] = drUtvar["nazev"];
                    }
                    break;
                    }

                }
            }
        }
        #endregion

        #endregion

    }

}
