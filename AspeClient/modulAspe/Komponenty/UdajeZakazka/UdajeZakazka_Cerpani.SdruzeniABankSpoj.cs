/*
 * Manages two grids of a contract control: a list of association members and a list of investor
 * bank connections. The member grid fgClenySdruzeni shows rows of the view DV, and the bank grid
 * fgBankSpojInvestor shows rows of DVBankSpoj; grid row 1 maps to view index 0. Members carry an
 * order (poradi), mirrored in the editable "combo" column. The member at order 1 is marked lidr.
 * The combo column's ComboList is kept at one option per member. The NacitamData flag suppresses
 * edit guards and change marking while data loads or code writes cells, and edits report to hlavni
 * through AktivujJeZmena or AktivujJeZmenaVar.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient;
using AspeClient.Tools;
using Crownwood.Magic.Menus;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    public partial class UdajeZakazka_Cerpani : AspeBaseControl
    {
        /// <summary>
        /// Nastaví grid bankovního spojení investora
        /// </summary>
        void NastavGridBankSpoj()
        {
            // Prepares the bank-connection grid: it hides key and stamp columns, sets captions
            // from string resources, makes the partner and bank columns pick from dialogs, and
            // then applies any column widths saved in configuration.
            fgBankSpojInvestor.AllowDragging = AllowDraggingEnum.None;
            fgBankSpojInvestor.Cols[0].Visible = false;
            fgBankSpojInvestor.Cols["kod"].Visible = false;
            fgBankSpojInvestor.Cols["k_varianta"].Visible = false;
            fgBankSpojInvestor.Cols["k_investor"].Visible = false;
            fgBankSpojInvestor.Cols["k_banka"].Visible = false;
            fgBankSpojInvestor.Cols["razitko"].Visible = false;
            fgBankSpojInvestor.Cols["znacka"].Width = 100;
            fgBankSpojInvestor.Cols["znacka"].Caption = StringResource.GetString("strBankSpojZnacka");
            // A ComboList of "..." gives the cell an ellipsis button. Clicking it raises
            // fgBankSpojInvestor_CellButtonClick rather than opening a drop-down list.
            fgBankSpojInvestor.Cols["znacka"].ComboList = "...";
            // CellButtonImage applies to the whole grid, so setting it again for kod_banky below
            // only repeats the same image.
            fgBankSpojInvestor.CellButtonImage = AspeClient.modulAspe.Properties.Resources.VELNEVIO_ICO;
            fgBankSpojInvestor.Cols["znacka"].AllowEditing = true;

            fgBankSpojInvestor.Cols["nazev"].AllowEditing = false;
            fgBankSpojInvestor.Cols["nazev"].Caption = StringResource.GetString("strBankSpojInvestor");
            fgBankSpojInvestor.Cols["nazev"].Width = 200;

            fgBankSpojInvestor.Cols["cis_uctu"].AllowEditing = true;
            fgBankSpojInvestor.Cols["cis_uctu"].Caption = StringResource.GetString("strBankSpojCisloUctu");
            fgBankSpojInvestor.Cols["cis_uctu"].Width = 120;
            fgBankSpojInvestor.Cols["cis_uctu"].TextAlign = TextAlignEnum.RightCenter;

            fgBankSpojInvestor.Cols["kod_banky"].Width = 100;
            fgBankSpojInvestor.Cols["kod_banky"].Caption = StringResource.GetString("strBankSpojBanka");
            fgBankSpojInvestor.Cols["kod_banky"].ComboList = "...";
            fgBankSpojInvestor.CellButtonImage = AspeClient.modulAspe.Properties.Resources.VELNEVIO_ICO;
            fgBankSpojInvestor.Cols["kod_banky"].AllowEditing = true;

            fgBankSpojInvestor.Cols["kont_osoba"].AllowEditing = true;
            fgBankSpojInvestor.Cols["kont_osoba"].Caption = StringResource.GetString("strBankSpojKontaktniOsoba");
            fgBankSpojInvestor.Cols["kont_osoba"].Width = 200;

            // Načtení sloupců z konfigurace
            object mezikonf = null;
            // Saved widths are applied only when the configuration entry exists, is an ArrayList
            // and has at least one item. Any other case keeps the widths set above.
            bool jsouMeziKonf = false;
            ArrayList mkonf = new ArrayList();
            try
            {
                mezikonf = AspeClient.Tools.Konfigurace.VratKonfiguraci("al_fgBankSpojInvestor", false);
            }
            catch (Exception)
            {
                // A failed configuration read is treated the same as a missing entry.
                mezikonf = null;
            }
            if (mezikonf != null)
            {
                try
                {
                    mkonf = (ArrayList)mezikonf;
                }
                catch (Exception)
                {
                    // If the cast fails, mkonf stays the empty list created above, so Count is 0
                    // and no widths are applied.
                    mezikonf = null;
                }
                if (mkonf.Count > 0)
                { jsouMeziKonf = true; }
            }

            if (jsouMeziKonf == true)
            {
                for (int i = 0; i < mkonf.Count; i++)
                {
                    // Each entry must be a SloupecGridu whose nazev names an existing column. Its
                    // width overrides the default set above.
                    SloupecGridu sg = (SloupecGridu)mkonf[i];
                    fgBankSpojInvestor.Cols[sg.nazev].Width = sg.width;
                }
            }
        }
        /// <summary>
        /// Před změnou
        /// </summary>
        private void fgClenySdruzeni_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Guards run only for user edits. During loading, or when DV is empty, every edit is
            // allowed through.
            if (NacitamData == true)
            { return; }

            if (DV.Count == 0)
            { return; }

            // The order is changed only through the combo column, so poradi itself is never edited
            // directly.
            if (fgClenySdruzeni.Cols[e.Col].Name == "poradi")
            {
                e.Cancel = true;
                return;
            }

            // Changing the order is allowed only when the row's muzu_menit_poradi flag reads as 1.
            // A DBNull flag reads through VratJakoIntIDBnull and blocks the edit unless it
            // converts to 1.
            if (fgClenySdruzeni.Cols[e.Col].Name == "combo")
            {
                //moznost jestli muzu editovat porati
                if (GlobalObj.VratJakoIntIDBnull(fgClenySdruzeni[e.Row, "muzu_menit_poradi"]) != 1)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // The percentage guard applies only while the association checkbox is checked. When it
            // is unchecked, this check is skipped.
            if (chBSdruzeni.Checked && fgClenySdruzeni.Cols[e.Col].Name == "procento")
            {
                //moznost jestli muzu editovat procento
                if (GlobalObj.VratJakoIntIDBnull(fgClenySdruzeni[e.Row, "muzu_menit_procento"]) != 1)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Po změně
        /// </summary>
        private void fgClenySdruzeni_AfterEdit(object sender, RowColEventArgs e)
        {
            // A new order chosen in the combo column is copied to poradi, and the row's lidr is
            // set from it. Any other member already at that order is then given the order saved in
            // poradiBefore, so the two members swap places.
            if (fgClenySdruzeni.Cols[e.Col].Name == "combo")
            {
                if (hlavni != null)
                    hlavni.AktivujJeZmena(true);

                // A combo value that is not an int, such as a cleared cell, leaves poradi
                // unchanged.
                if (!(fgClenySdruzeni[e.Row, "combo"] is int))
                { return; }

                int hledanyRadek = e.Row;

                int novePoradi = Convert.ToInt32(fgClenySdruzeni[hledanyRadek, "combo"]);

                fgClenySdruzeni[hledanyRadek, "poradi"] = novePoradi;

                // The view is indexed from 0 while grid rows and columns start after a fixed row
                // and column, so both indices are shifted by one.
                if (DV[e.Row - 1][e.Col - 1] == DBNull.Value)
                { return; }

                int aktKP = Convert.ToInt32(fgClenySdruzeni[hledanyRadek, "k_partner"]);

                if (novePoradi == 1)
                {
                    fgClenySdruzeni[hledanyRadek, "lidr"] = 1;
                }
                else
                {
                    fgClenySdruzeni[hledanyRadek, "lidr"] = 0;
                }

                // Rows in the Deleted state are excluded first, because reading their current
                // field values throws. The search excludes the edited partner itself. Example:
                // partner A moves from order 3 to 1, and B, who held 1, receives 3 with lidr 0,
                // while A becomes lidr 1.
                var rows=DataTableExtensions.AsDataView(DV.Table.AsEnumerable().Where(o => (o.RowState != DataRowState.Deleted && o.Field<int>("k_partner") != aktKP && o.Field<int>("poradi") == novePoradi)));

                if (rows.Count > 0)
                {
                    // poradiBefore was captured in fgClenySdruzeni_SetupEditor before the editor
                    // opened. It holds the edited row's previous order.
                    rows[0]["combo"] = poradiBefore;

                    if (poradiBefore == 1)
                    {
                        rows[0]["lidr"] = 1;
                    }
                    else
                    {
                        rows[0]["lidr"] = 0;
                    }
                    rows[0]["poradi"] = poradiBefore;
                }
            }

            if (e.Col == fgClenySdruzeni.Cols["procento"].Index)
            {
                if (hlavni != null)
                    hlavni.AktivujJeZmena(true);
            }


        }
        /// <summary>
        /// Po uvolneni editacniho radku
        /// </summary>
        private void fgClenySdruzeni_AfterRowColChange(object sender, RangeEventArgs e)
        {
            if (NacitamData == true) { return; }
            if (chBSdruzeni.Checked)
            {
                // BottomRow is -1 when no row is selected, and then deletion is disabled.
                if (e.NewRange.BottomRow > -1)
                {
                    // Deletion is enabled for a new row that has a partner but no contract and no
                    // muzu_editovat value yet, or for a row whose muzu_editovat is a true bool.
                    if ((fgClenySdruzeni[e.NewRange.BottomRow, "muzu_editovat"] == DBNull.Value && fgClenySdruzeni[e.NewRange.BottomRow, "k_zakazka"] == DBNull.Value && fgClenySdruzeni[e.NewRange.BottomRow, "k_partner"] is int) || (fgClenySdruzeni[e.NewRange.BottomRow, "muzu_editovat"] is bool && Convert.ToBoolean(fgClenySdruzeni[e.NewRange.BottomRow, "muzu_editovat"])))
                    {
                        btnDelete.Enabled = true;
                    }
                }
                else
                {
                    btnDelete.Enabled = false;
                    return;
                }
            }
        }
        /// <summary>
        /// Smaže vybraný řádek
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!NacitamData)
                if (hlavni != null)
                    hlavni.AktivujJeZmena(true);

            // Only a row whose muzu_editovat reads as 1 is deleted. Otherwise the click only marks
            // a change.
            if (DV.Count > 0 && GlobalObj.VratJakoIntIDBnull(DV[fgClenySdruzeni.Row - 1]["muzu_editovat"]) == 1)
            {
                // The deleted row's order is kept so that later members can close the gap.
                int p = Convert.ToInt32(DV[fgClenySdruzeni.Row - 1]["poradi"]);
                DV[fgClenySdruzeni.Row - 1].Delete();
                // A deleted row drops out of DV under its default row-state filter, so the loop
                // covers only the remaining members. Example: deleting order 2 of 4 turns 3 into 2
                // and 4 into 3. If the leader at 1 is deleted, the former 2 becomes 1 and is
                // marked lidr.
                foreach (DataRowView rd in DV)
                {
                    if (Convert.ToInt32(rd["poradi"]) > p)
                    {
                        rd["poradi"] = Convert.ToInt32(rd["poradi"]) - 1;
                        rd["combo"] = rd["poradi"];
                        if (Convert.ToInt32(rd["poradi"]) == 1)
                        {
                            rd["lidr"] = 1;
                        }
                    }
                }

                // One member fewer means one combo option fewer, so the last "|n" is trimmed. For
                // example, "1|2|3" becomes "1|2", and a single "1" becomes an empty list.
                if (fgClenySdruzeni.Cols["combo"].ComboList.LastIndexOf('|') > -1)
                {
                    fgClenySdruzeni.Cols["combo"].ComboList = fgClenySdruzeni.Cols["combo"].ComboList.Remove(fgClenySdruzeni.Cols["combo"].ComboList.LastIndexOf('|'));
                }
                else
                { fgClenySdruzeni.Cols["combo"].ComboList = string.Empty; }
            }
        }
        /// <summary>
        /// Před ulozením
        /// </summary>
        private void atbZPPrefix_Validating(object sender, CancelEventArgs e)
        {
            // Prefix changes are reported with AktivujJeZmenaVar, the same call the due-days field
            // uses, rather than AktivujJeZmena.
            if (NacitamData == true)
            { return; }

            if (hlavni != null)
                hlavni.AktivujJeZmenaVar(true);
        }
        /// <summary>
        /// Přidá řádek
        /// </summary>
        void PridejRadek()
        {
            // Adds a member: the user picks a partner in a modal dialog. A pick is rejected if it
            // is cancelled, returns -1 or is already in the table.
            using (modulCiselniky.frmCisPartneri frmP = new modulCiselniky.frmCisPartneri())
            {
                frmP.ShowDialog();
                if (frmP.DialogResult == DialogResult.OK && frmP.pgsCisPartneri1.KodVety != -1)
                {
                    if (DV.Table.Select("k_partner = " + frmP.pgsCisPartneri1.KodVety.ToString()).Length > 0)
                    {
                        MessageBox.Show("Partner nemůže být přidán. V\u00A0seznamu již existuje.", "Aspe", MessageBoxButtons.OK);
                        return;
                    }

                    if (hlavni != null)
                        hlavni.AktivujJeZmena(true);

                    // The row is added to the table before its other fields are filled, so
                    // DV.Count below already includes it.
                    DataRow row = DV.Table.NewRow();
                    row["k_partner"] = frmP.pgsCisPartneri1.KodVety;
                    DV.Table.Rows.Add(row);
                    row["ico"] = frmP.pgsCisPartneri1.Veta["ico"];
                    row["nazev"] = frmP.pgsCisPartneri1.Veta["nazev"];
                    row["znacka"] = frmP.pgsCisPartneri1.Veta["znacka"];

                    // The new member takes the next order. Example: with two members the list
                    // "1|2" becomes "1|2|3", and the row gets combo and poradi 3.
                    fgClenySdruzeni.Cols["combo"].ComboList = (fgClenySdruzeni.Cols["combo"].ComboList == string.Empty) ? (DV.Count.ToString()) : (fgClenySdruzeni.Cols["combo"].ComboList + "|" + DV.Count.ToString());

                    row["combo"] = DV.Count;

                    row["muzu_editovat"] = 1;
                    row["muzu_menit_poradi"] = 1;
                    row["poradi"] = DV.Count;
                    row["muzu_menit_procento"] = 1;

                    // The first member of an empty list becomes the leader with 100 percent.
                    if (DV.Count == 1)
                    {
                        row["lidr"] = 1;
                        row["procento"] = 100;
                    }

                    btnDelete.Enabled = true;

                    // The new row has the highest order, so it sits last in the grid unless the
                    // grid is sorted by poradi descending, when it is first.
                    if (fgClenySdruzeni.Cols["poradi"].Sort != SortFlags.Descending)
                    {
                        fgClenySdruzeni.Select(fgClenySdruzeni.Rows.Count - 1, fgClenySdruzeni.Cols["znacka"].Index);
                    }
                    else
                    { fgClenySdruzeni.Select(1, fgClenySdruzeni.Cols["znacka"].Index); }
                }
            }
        }

        /// <summary>
        /// Změna v tlačítku
        /// </summary>
        private void fgClenySdruzeni_CellButtonClick(object sender, RowColEventArgs e)
        {
            // NacitamData stays true while the dialog result is written into the cells, so the
            // other grid handlers return early. Every exit path resets it to false.
            NacitamData = true;
            // With the association checked, a saved row that is locked (muzu_editovat 0) and
            // already has a partner cannot have its partner replaced.
            if (chBSdruzeni.Checked && GlobalObj.VratJakoIntIDBnull(fgClenySdruzeni[e.Row, "muzu_editovat"]) == 0 && GlobalObj.VratJakoIntIDBnull(fgClenySdruzeni[e.Row, "k_partner"]) > 0)
            { NacitamData = false; return; }

            int vRR = e.Row;
            int vRC = e.Col;
            int kod = GlobalObj.VratJakoIntIDBnull(fgClenySdruzeni[vRR, "k_partner"]);
            //novej
            if (GlobalObj.VratJakoIntIDBnull(fgClenySdruzeni[vRR, "muzu_editovat"]) == 1 || fgClenySdruzeni[vRR, "muzu_editovat"] == DBNull.Value)
            {
                using (modulCiselniky.frmCisPartneri frmP = new modulCiselniky.frmCisPartneri())
                {
                    // The dialog opens on the row's current partner. A change is reported only
                    // when a different partner is chosen.
                    frmP.pgsCisPartneri1.KodVety = kod;
                    frmP.ShowDialog();
                    if (frmP.DialogResult == DialogResult.OK && frmP.pgsCisPartneri1.KodVety != -1)
                    {
                        // The duplicate check searches the whole table, the edited row included.
                        if (DV.Table.Select("k_partner = " + frmP.pgsCisPartneri1.KodVety.ToString()).Length > 0)
                        {
                            MessageBox.Show("Partner nemůže být přidán. V\u00A0seznamu již existuje.", "Aspe", MessageBoxButtons.OK);
                            NacitamData = false;
                            return;
                        }

                        if (frmP.pgsCisPartneri1.KodVety != kod)
                            if (hlavni != null)
                                hlavni.AktivujJeZmena(true);

                        fgClenySdruzeni[vRR, "k_partner"] = frmP.pgsCisPartneri1.KodVety;
                        fgClenySdruzeni[vRR, "ico"] = frmP.pgsCisPartneri1.Veta["ico"];
                        fgClenySdruzeni[vRR, "nazev"] = frmP.pgsCisPartneri1.Veta["nazev"];
                        fgClenySdruzeni[vRR, "znacka"] = frmP.pgsCisPartneri1.Veta["znacka"];
                    }
                }
            }
            NacitamData = false;
        }

        private void fgClenySdruzeni_SetupEditor(object sender, RowColEventArgs e)
        {
            // Saves the order before a combo edit, so fgClenySdruzeni_AfterEdit can give it to the
            // member being displaced.
            if (fgClenySdruzeni.Cols[e.Col].Name == "combo")
            { poradiBefore = Convert.ToInt32(fgClenySdruzeni[e.Row, "poradi"]); }
        }
        /// <summary>
        /// Před sortnutím
        /// </summary>
        private void fgClenySdruzeni_BeforeSort(object sender, SortColEventArgs e)
        {
        }
        /// <summary>
        /// Kliknutí na tlačítko přidání partnera
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            PridejRadek();
        }

        void NastavFormSdruzeni()
        {
            // Both branches show the prefix fields and aEx only while the association box is
            // checked. Only a user-driven change with hlavni set also calls NastavGrid.
            if (NacitamData == false && hlavni != null)
            {
                lbFAPrefix.Visible = false;
                lbZPPrefix.Visible = false;
                atbFAPrefix.Visible = false;
                atbZPPrefix.Visible = false;

                if (chBSdruzeni.Checked)
                {
                    aEx.Visible = true;
                    lbFAPrefix.Visible = true;
                    lbZPPrefix.Visible = true;
                    atbFAPrefix.Visible = true;
                    atbZPPrefix.Visible = true;

                    NastavGrid();
                }
                else
                {
                    aEx.Visible = false;
                }
            }
            else
            {
                lbFAPrefix.Visible = false;
                lbZPPrefix.Visible = false;
                atbFAPrefix.Visible = false;
                atbZPPrefix.Visible = false;

                if (chBSdruzeni.Checked)
                {
                    aEx.Visible = true;
                    lbFAPrefix.Visible = true;
                    lbZPPrefix.Visible = true;
                    atbFAPrefix.Visible = true;
                    atbZPPrefix.Visible = true;
                }
                else
                {
                    aEx.Visible = false;
                }
            }
        }
        /// <summary>
        /// Změna checkboxu Sdruženej podnik
        /// </summary>
        private void chBSdruzeni_CheckedChanged(object sender, EventArgs e)
        {
            // A change is reported only for user clicks, not for setting the box while data loads.
            if (NacitamData == false && hlavni != null)
            { hlavni.AktivujJeZmena(true); }
            NastavFormSdruzeni();
        }
        /// <summary>
        /// Kliknutí na tlačítko členění investic
        /// </summary>
        private void btnCleneni_Click(object sender, EventArgs e)
        {
            // The form is shown modeless, so reading DialogResult right after Show does not wait
            // for the user.
            Akce.frmNastaveniTechnObj fN = new Akce.frmNastaveniTechnObj(hlavni._var);
            fN.Show();
            DialogResult result = fN.DialogResult;
        }
        /// <summary>
        /// Před uložením Splatnost ve dnech
        /// </summary>
        private void aitbSplatnost_Validating(object sender, CancelEventArgs e)
        {
            // Reports a change to hlavni's variant data (AktivujJeZmenaVar) when the due-days
            // field is validated, except while data loads.
            if (NacitamData == true)
            { return; }

            if (hlavni != null)
                hlavni.AktivujJeZmenaVar(true);
        }

        /// <summary>
        /// Přidá řádek investora do gridu bankovního spojení investora
        /// </summary>
        private void bNoveBankSpoj_Click(object sender, EventArgs e)
        {
            // An investor can appear only once in the bank-connection table. The bank is left
            // empty here and is chosen later through the kod_banky cell button.
            using (modulCiselniky.frmCisPartneri frmP = new modulCiselniky.frmCisPartneri())
            {
                frmP.ShowDialog();
                if (frmP.DialogResult == DialogResult.OK && frmP.pgsCisPartneri1.KodVety != -1)
                {
                    if (DVBankSpoj.Table.Select("k_investor = " + frmP.pgsCisPartneri1.KodVety.ToString()).Length > 0)
                    {
                        MessageBox.Show("Investor nemůže být přidán. V\u00A0seznamu již existuje.", "Aspe", MessageBoxButtons.OK);
                        return;
                    }

                    if (hlavni != null)
                        hlavni.AktivujJeZmena(true);

                    DataRow row = DVBankSpoj.Table.NewRow();
                    row["k_investor"] = frmP.pgsCisPartneri1.KodVety;
                    DVBankSpoj.Table.Rows.Add(row);
                    row["znacka"] = frmP.pgsCisPartneri1.Veta["znacka"];
                    row["nazev"] = frmP.pgsCisPartneri1.Veta["nazev"];

            
                    bSmazatBankSpoj.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Smaže vybraný řádek investora v gridu bankovního spojení investora
        /// </summary>
        private void bSmazatBankSpoj_Click(object sender, EventArgs e)
        {
            if (!NacitamData)
                if (hlavni != null)
                    hlavni.AktivujJeZmena(true);

            // Grid Row is -1 without a selection. Row - 1 converts the grid row to the view index
            // past the fixed header row.
            if ((DVBankSpoj.Count > 0) && fgBankSpojInvestor.Row != -1)
            {
                DVBankSpoj[fgBankSpojInvestor.Row-1].Delete();					           
            }
        }
        /// <summary>
        ///  Otevře cisbanky , nebo cisinvestora ? Podle sloupce
        /// </summary>
        private void fgBankSpojInvestor_CellButtonClick(object sender, RowColEventArgs e)
        {
            // NacitamData is raised while dialog results are written into the cells. It is reset
            // on the early duplicate return and at the end.
            NacitamData = true;

           
			int vRR = e.Row;
          
			// The clicked column decides the dialog: the znacka column opens the partner list, and
			// kod_banky opens the bank list.
			if (e.Col == fgBankSpojInvestor.Cols["znacka"].Index)
			{
				int kod_inv = GlobalObj.VratJakoIntIDBnull(fgBankSpojInvestor[vRR, "k_investor"]);
				using (modulCiselniky.frmCisPartneri frmtp = new modulCiselniky.frmCisPartneri())
				{
					frmtp.pgsCisPartneri1.KodVety = kod_inv;
					frmtp.ShowDialog();
					if (frmtp.DialogResult == DialogResult.OK && frmtp.pgsCisPartneri1.KodVety != -1)
					{
						// As in the member grid, any investor already in the table is rejected,
						// including the one on this row.
						if (DVBankSpoj.Table.Select("k_investor = " + frmtp.pgsCisPartneri1.KodVety.ToString()).Length > 0)
						{
							MessageBox.Show("Investor nemůže být přidán. V\u00A0seznamu již existuje.", "Aspe", MessageBoxButtons.OK);
							NacitamData = false;
							return;
						}

						if (frmtp.pgsCisPartneri1.KodVety != kod_inv)
							if (hlavni != null)
								hlavni.AktivujJeZmena(true);

						fgBankSpojInvestor[vRR, "k_investor"] = frmtp.pgsCisPartneri1.KodVety;
						fgBankSpojInvestor[vRR, "znacka"] = frmtp.pgsCisPartneri1.Veta["znacka"];
						fgBankSpojInvestor[vRR, "nazev"] = frmtp.pgsCisPartneri1.Veta["nazev"];
                      
					}
				}
                
			}

            if (e.Col == fgBankSpojInvestor.Cols["kod_banky"].Index)
			{
				// Unlike investors, banks have no duplicate check, so several investors can share
				// one bank.
				int kod_banky = GlobalObj.VratJakoIntIDBnull(fgBankSpojInvestor[vRR, "k_banka"]);
				using (modulCiselniky.frmCisBanky frmB = new modulCiselniky.frmCisBanky())
				{
					frmB.pgsCisBanky1.KodVety = kod_banky;
					frmB.ShowDialog();
					if (frmB.DialogResult == DialogResult.OK && frmB.pgsCisBanky1.KodVety != -1)
					{
						if (frmB.pgsCisBanky1.KodVety != kod_banky)
							if (hlavni != null)
								hlavni.AktivujJeZmena(true);

						fgBankSpojInvestor[vRR, "k_banka"] = frmB.pgsCisBanky1.KodVety;
						// The row stores the bank key in k_banka and shows the bank's znacka in
						// the kod_banky column.
						fgBankSpojInvestor[vRR, "kod_banky"] = frmB.pgsCisBanky1.Veta["znacka"];
                       
					}
				}
			}

            NacitamData = false;
        }
    }
}
