/*
 * Handles part of a user control's editing screen: syncing a text box, guarding and normalizing
 * grid edits, saving grid column layout to an XML configuration, adding rows to three DataSet
 * tables, and controlling access to the invoices tab. After a column resize or drag, SaveConfig
 * runs with the grid's Tag as the configuration name. LoadConfig rebuilds a grid's columns from an
 * XML entry of the same shape. The AddNew methods run from button clicks, and each does nothing
 * while nelzeEditovat is set. Startfaktury either initializes the invoices subcontrol or hands
 * over to StartFakturyMessages, which shows an error and switches tabs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
namespace AspeClient.modulAspe.Komponenty
{
    public partial class ucVELNEVIO : AspeBaseControl
    {
        /// <summary>
        /// Copies the external ID into the order marker box only when that box is empty or still
        /// holds the "Nová" placeholder, so a marker the user typed is never overwritten.
        /// </summary>
        private void tbExtID_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxZnackaZakazka.Text) || textBoxZnackaZakazka.Text == "Nová")
            {

                textBoxZnackaZakazka.Text = tbExtID.Text;
            }
        }
        #region Constructor Init
        private void ucVELNEVIO_Load(object sender, System.EventArgs e)
        {
            tabRozpisPodAkceChanged = false;
        }
        #endregion
        private void c1FGRMS_Vyzisk_StartEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (e.Col == c1FGRMS_Vyzisk.Cols["smlouva"].Index)
            {
                int kod_fi_inv_vydane = -1;
                try
                {
                    // A row key that cannot be converted, such as DBNull, ends the handler without
                    // cancelling the edit.
                    kod_fi_inv_vydane = Convert.ToInt32(c1FGRMS_Vyzisk[e.Row, "kod"]);
                }
                catch (System.Exception)
                {
                    return;
                }
                // The filter is built from an integer, so no quoting is needed. A single matching
                // resource row is enough to block changes to the contract.
                if (ds.Tables["f_faktury_inv_vydane_zdroje"].Select("k_f_faktury_inv_vydane = " + kod_fi_inv_vydane).Length > 0)
                {
                    MessageBox.Show("Smlouvu nelze měnit, výzisk má vytvořený rozpis zdrojů.", "Aspe",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }
            }
            // The stored date is reset to the first day of its month before editing begins. For
            // example, the 17th of a month becomes the 1st of the same month and year.
            if (e.Col == c1FGRMS_Vyzisk.Cols["zprava_velnevio"].Index && c1FGRMS_Vyzisk[e.Row, e.Col] != null && c1FGRMS_Vyzisk[e.Row, e.Col] != System.DBNull.Value)
            {
                DateTime date = Convert.ToDateTime(c1FGRMS_Vyzisk[e.Row, e.Col]);
                c1FGRMS_Vyzisk[e.Row, e.Col] = new DateTime(date.Year, date.Month, 1);
            }
        }

        #region Konfigurace gridu
        /// <summary>
        /// The grid's Tag must be non-null because it names the configuration entry. A null Tag
        /// would throw in ToString.
        /// </summary>
        private void C1FlexGrid_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (sender is C1.Win.C1FlexGrid.C1FlexGrid)
                SaveConfig((C1.Win.C1FlexGrid.C1FlexGrid)sender, ((C1.Win.C1FlexGrid.C1FlexGrid)sender).Tag.ToString());
        }

        private void C1FlexGrid_AfterDragColumn(object sender, C1.Win.C1FlexGrid.DragRowColEventArgs e)
        {
            if (sender is C1.Win.C1FlexGrid.C1FlexGrid)
                SaveConfig((C1.Win.C1FlexGrid.C1FlexGrid)sender, ((C1.Win.C1FlexGrid.C1FlexGrid)sender).Tag.ToString());
        }

        /// <summary>
        /// The configuration is expected to be XML whose root contains a "grid" element. Every
        /// child of that element must be an element with name, width and index attributes. A
        /// missing attribute or a non-numeric value throws inside the loop.
        /// </summary>
        private void LoadConfig(C1.Win.C1FlexGrid.C1FlexGrid grid, string configName)
        {
            object obj = null;
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            xDoc.XmlResolver = null;
            System.Collections.ArrayList gridColumnCollection = new System.Collections.ArrayList();

            try
            {
                // A failure while reading is swallowed and treated the same as a missing entry, so
                // the grid keeps its current columns.
                obj = Konfigurace.VratKonfiguraci(configName, true);
            }
            catch
            { }

            if (obj == null)
                return;

            xDoc.LoadXml(obj.ToString());

            if (xDoc.DocumentElement != null && xDoc.DocumentElement.GetElementsByTagName("grid").Count > 0)
            {
                System.Xml.XmlNodeList xGrids = xDoc.DocumentElement.GetElementsByTagName("grid").Item(0)?.ChildNodes;
                if (xGrids != null)
                {
                    foreach (System.Xml.XmlElement xGrid in xGrids)
                    {
                        GridColumn objGrid = new GridColumn
                        {
                            ColumnDataName = xGrid.Attributes["name"].Value,
                            ColumnWidth = Convert.ToInt32(xGrid.Attributes["width"].Value),
                            ColumnPositionIndex = Convert.ToInt32(xGrid.Attributes["index"].Value)
                        };
                        gridColumnCollection.Add(objGrid);
                    }
                }
            }

            // The grid is rebuilt only when at least one column was stored. All existing columns
            // are removed and the grid is cleared. The stored columns are then added in file
            // order, each carrying its GridColumn in UserData.
            if (gridColumnCollection.Count > 0)
            {
                grid.Cols.RemoveRange(0, grid.Cols.Count);
                grid.Clear();
                foreach (GridColumn objcol in gridColumnCollection)
                {
                    C1.Win.C1FlexGrid.Column col = grid.Cols.Add();
                    col.Name = objcol.ColumnDataName;
                    col.Width = objcol.ColumnWidth;
                    col.UserData = objcol;
                }

                // In a second pass, each column is moved to its saved index, in list order. For
                // example, saved A→2, B→0 and C→1 start as A,B,C. Moving A gives B,C,A, and the
                // moves for B and C then leave that order unchanged.
                foreach (GridColumn objcol in gridColumnCollection)
                {
                    foreach (C1.Win.C1FlexGrid.Column col in grid.Cols)
                    {
                        if (objcol.ColumnDataName == col.Name)
                        {
                            grid.Cols.Move(col.Index, objcol.ColumnPositionIndex);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only entries that already exist in the stored XML are updated. Grid columns with no
        /// matching name are not added, and nothing is written when the entry cannot be read or has
        /// no "grid" element.
        /// </summary>
        private void SaveConfig(C1.Win.C1FlexGrid.C1FlexGrid grid, string configName)
        {
            object obj = null;
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            xDoc.XmlResolver = null;

            try
            {
                obj = Konfigurace.VratKonfiguraci(configName, true);
            }
            catch
            { }

            if (obj == null)
                return;

            xDoc.LoadXml(obj.ToString());

            if (xDoc.DocumentElement != null && xDoc.DocumentElement.GetElementsByTagName("grid").Count > 0)
            {
                System.Xml.XmlNodeList xGrids = xDoc.DocumentElement.GetElementsByTagName("grid").Item(0)?.ChildNodes;
                foreach (C1.Win.C1FlexGrid.Column col in grid.Cols)
                {
                    foreach (System.Xml.XmlElement xGrid in xGrids)
                    {
                        if (xGrid.Attributes["name"].Value == col.Name)
                        {
                            xGrid.Attributes["width"].Value = col.Width.ToString();
                            // The recorded index is the column's current position, which
                            // LoadConfig later passes to Cols.Move.
                            xGrid.Attributes["index"].Value = col.Index.ToString();
                            break;
                        }
                    }
                }
                // The whole document is written back, including any entries that did not match a
                // grid column.
                Konfigurace.ZapisKonfiguraci(configName, xDoc.OuterXml, false);
            }
        }
        #endregion Konfigurace gridu
        #region Tlačítka menu
        /// <summary>
        /// Each new row takes its key from kod_vyzisk_novy and then decrements it, so rows added in
        /// one session get distinct keys.
        /// </summary>
        private void AddNewVyzisk()
        {
            if (nelzeEditovat)
                return;
            DataRow row = ds.Tables["f_faktury_inv_vydane"].NewRow();
            row["kod"] = kod_vyzisk_novy--;
            //určení nového čísla značky
            int cislo;

            cislo = 0;
            // The next marker number is found by scanning every row of the table that is not
            // deleted.
            foreach (DataRow vyzisk in ds.Tables["f_faktury_inv_vydane"].Rows)
            {
                if (vyzisk.RowState == DataRowState.Deleted)
                    continue;
                //databázové null převést na prázdný string, nebudeme s tím počítat jak existenci, tak velikostí
                var znackaVs = vyzisk["znacka"] == null || vyzisk["znacka"] == DBNull.Value ? "" : vyzisk["znacka"].ToString();
                // A marker counts only if it is 12 characters long with '/' at index 8. Its last
                // three characters must parse as a number. Year and month are ignored, so
                // numbering continues across months.
                if (!string.IsNullOrEmpty(znackaVs) && znackaVs.Length == 12 && znackaVs.IndexOf('/') == 8)
                {
                    int num = -1;
                    //zkusíme extrahovat číslo
                    if (Int32.TryParse(znackaVs.Substring(9, 3), out num))
                    {
                        // Only the highest suffix is kept. For example, suffixes 003 and 011
                        // produce 012 below, and a table with no matching markers produces 001.
                        if (num > cislo)
                            cislo = num;
                    }
                }
            }
            cislo++;
            // The marker has the form V + four-digit year + '-' + two-digit month + '/' +
            // three-digit number. That is 12 characters with '/' at index 8, matching the filter
            // above.
            row["Znacka"] = "V" + DateTime.Now.Year.ToString("D4") + "-" + DateTime.Now.Month.ToString("D2") + "/" + cislo.ToString("D3");
            ds.Tables["f_faktury_inv_vydane"].Rows.Add(row);
        }

        /// <summary>
        /// A blank contract row is added only when no row already has every listed column null or
        /// DBNull. This stops repeated clicks from piling up empty rows.
        /// </summary>
        private void AddNewSmluvniVztah()
        {
            if (nelzeEditovat)
                return;

            foreach (DataRow vztahy in ds.Tables["r_zakazky_smluvni_vztahy"].Rows)
            {
                if (vztahy["kod"] != null && vztahy["kod"] != DBNull.Value)
                    continue;
                if (vztahy["k_varianta"] != null && vztahy["k_varianta"] != DBNull.Value)
                    continue;
                if (vztahy["smlouva"] != null && vztahy["smlouva"] != DBNull.Value)
                    continue;
                if (vztahy["dodatek"] != null && vztahy["dodatek"] != DBNull.Value)
                    continue;
                if (vztahy["typ_smlouvy"] != null && vztahy["typ_smlouvy"] != DBNull.Value)
                    continue;
                if (vztahy["typ_smlouvy_popis"] != null && vztahy["typ_smlouvy_popis"] != DBNull.Value)
                    continue;
                if (vztahy["k_dodavatel"] != null && vztahy["k_dodavatel"] != DBNull.Value)
                    continue;
                if (vztahy["dodavatel"] != null && vztahy["dodavatel"] != DBNull.Value)
                    continue;
                if (vztahy["platnost_od"] != null && vztahy["platnost_od"] != DBNull.Value)
                    continue;
                if (vztahy["platnost_do"] != null && vztahy["platnost_do"] != DBNull.Value)
                    continue;
                if (vztahy["datum_podpisu"] != null && vztahy["datum_podpisu"] != DBNull.Value)
                    continue;
                if (vztahy["cena"] != null && vztahy["cena"] != DBNull.Value)
                    continue;
                if (vztahy["cena_dph"] != null && vztahy["cena_dph"] != DBNull.Value)
                    continue;
                if (vztahy["predmet_smlouvy"] != null && vztahy["predmet_smlouvy"] != DBNull.Value)
                    continue;
                if (vztahy["registr_smluv"] != null && vztahy["registr_smluv"] != DBNull.Value)
                    continue;
                if (vztahy["ID"] != null && vztahy["ID"] != DBNull.Value)
                    continue;
                if (vztahy["k_predch"] != null && vztahy["k_predch"] != DBNull.Value)
                    continue;
                if (vztahy["razitko"] != null && vztahy["razitko"] != DBNull.Value)
                    continue;
                if (vztahy["typ_smlouva"] != null && vztahy["typ_smlouva"] != DBNull.Value)
                    continue;
                // An entirely empty row already exists, so no row is added.
                return;
            }
            ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Add();
        }

        /// <summary>
        /// Works the same way as AddNewSmluvniVztah, but checks the columns of the supplier table.
        /// </summary>
        private void AddNewDodavatele()
        {
            if (nelzeEditovat)
                return;

            foreach (DataRow vztahy in ds.Tables["r_zakazky_oslov_dod"].Rows)
            {
                if (vztahy["kod"] != null && vztahy["kod"] != DBNull.Value)
                    continue;
                if (vztahy["k_varianta"] != null && vztahy["k_varianta"] != DBNull.Value)
                    continue;
                if (vztahy["k_dodavatel"] != null && vztahy["k_dodavatel"] != DBNull.Value)
                    continue;
                if (vztahy["ico"] != null && vztahy["ico"] != DBNull.Value)
                    continue;
                if (vztahy["znacka"] != null && vztahy["znacka"] != DBNull.Value)
                    continue;
                if (vztahy["nazev"] != null && vztahy["nazev"] != DBNull.Value)
                    continue;
                if (vztahy["poznamka"] != null && vztahy["poznamka"] != DBNull.Value)
                    continue;
                if (vztahy["razitko"] != null && vztahy["razitko"] != DBNull.Value)
                    continue;
                return;
            }
            ds.Tables["r_zakazky_oslov_dod"].Rows.Add();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            AddNewVyzisk();
        }

        private void buttonNewSmluvniVztahy_Click(object sender, EventArgs e)
        {
            AddNewSmluvniVztah();
        }

        private void buttonNewDodavetele_Click(object sender, EventArgs e)
        {
            AddNewDodavatele();
        }

        private void tabControl1_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // Leaving the invoices tab saves the subcontrol's data only for a realized fixed-price
            // variant, the same condition under which Startfaktury initializes it.
            if (e.TabPage == tabPageInvoices && varianta.TypStav == Zakazky_VAR_typ_stav.Realizovana && varianta.TypCeny == TypCeny_Varianta.CenaPevna)
            {
                if (ucVelnevioInvoices1 != null) ucVelnevioInvoices1.SaveData(false, true);
            }
        }

        private void Startfaktury()
        {
            // Only a realized fixed-price variant loads invoices. Init must run before RefreshData
            // so the subcontrol knows which variant to show.
            if (varianta.TypCeny == TypCeny_Varianta.CenaPevna && varianta.TypStav == Zakazky_VAR_typ_stav.Realizovana)
            {
                ucVelnevioInvoices1.Init(varianta);
                ucVelnevioInvoices1.RefreshData();
            }
            else
            {
                StartFakturyMessages();
            }
        }

        private void StartFakturyMessages()
        {
            // Messages appear only while the invoices tab is selected. Each branch that follows
            // shows an error and sends the user back to tabPage7.
            if (tabControl1.SelectedTab != tabPageInvoices)
                return;
            if (varianta.TypCeny == TypCeny_Varianta.CenaPevna && varianta.TypStav != Zakazky_VAR_typ_stav.Realizovana)
            {
                MessageBox.Show("Pro zadání faktury je nutné změnit stavbu z fáze Možná do fáze Prováděná.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage7;
                return;
            }
            else if (varianta.TypCeny != TypCeny_Varianta.CenaPevna && varianta.TypStav == Zakazky_VAR_typ_stav.Realizovana)
            {
                MessageBox.Show("Pro import a editaci faktur je nutné se přepnout do modulu Faktury.", "Aspe",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage7;
                return;
            }
            else if (varianta.TypCeny != TypCeny_Varianta.CenaPevna && varianta.TypStav != Zakazky_VAR_typ_stav.Realizovana)
            {
                MessageBox.Show("Pro import a editaci faktur je nutné se přepnout do modulu Faktury a změnit stavbu z fáze Možná do fáze Prováděná.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage7;
                return;
            }
            else
            {
                // This branch is reached only for a realized fixed-price variant. Startfaktury
                // handles that case itself and never calls this method for it.
                MessageBox.Show("Pro přístup do záložky faktury je nutná Prováděná stavba typu VP.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage7;
                return;
            }
        }
        #endregion Button menu
        /// <summary>
        /// Handles KeyDown event for selecting all in OSLOVENI_DODAVATELE
        /// </summary>
        private void c1FGRMS_OsloveniDodavatele_KeyDownEdit(object sender, C1.Win.C1FlexGrid.KeyEditEventArgs e)
        {
            // Ctrl+A selects all text only when the active editor is a TextBox. Other editors fall
            // through the null-conditional and are left unchanged.
            if (e.Control && e.KeyCode == System.Windows.Forms.Keys.A)
            {
                (c1FGRMS_OsloveniDodavatele.Editor as System.Windows.Forms.TextBox)?.SelectAll();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only on an explicit dispose. The base
            // class always gets the call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
