/*
 * Drives the bulk-drawdown form's grid and controls for three tasks: locking or unlocking the
 * period quantity columns, enabling the OK button by protocol approval state and user role, and
 * preparing a reversal of an existing protocol. Several option changes and window resizes rerun
 * UlozJesteKonfiguraci. Picking a protocol in cBZPStorno marks the grid rows whose items it
 * contains and fills them with negated quantities. It also stores the protocol code in _KodZPSt
 * and recolours the rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AspeClient.Tools;
using System.Linq;
using AspeClient.modulAspe;

namespace AspeClient.modulRealizace.Akce
{
    public partial class frmHromadneCerpani : AspeBaseForm
    {
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox3.Checked)
            { 
                // While checkBox3 is on, checkBox1 is forced off and locked, so the two options
                // cannot both be set.
                checkBox1.Checked = !checkBox3.Checked;
                checkBox1.Enabled = false;
                c1TextBox2.Enabled = false;
                c1TextBox1.Enabled = true;

                // Only mn_prov_obdobi is checked for; the other two period columns are assumed to
                // exist alongside it.
                if (flex.Cols.Contains("mn_prov_obdobi"))
                {
                    flex.Cols["mn_prov_obdobi"].AllowEditing = false;
                    flex.Cols["mn_fakt_obdobi"].AllowEditing = false;
                    flex.Cols["pr_fakt_obdobi"].AllowEditing = false;
                    flex.Cols["mn_prov_obdobi"].Style.BackColor = Color.LightGray;
                    flex.Cols["mn_fakt_obdobi"].Style.BackColor = Color.LightGray;
                    flex.Cols["pr_fakt_obdobi"].Style.BackColor = Color.LightGray;
                }
            }
            else
            {
                // c1TextBox2 is not re-enabled here, so it stays disabled after checkBox3 is
                // cleared.
                c1TextBox1.Enabled = false;
                checkBox1.Enabled = true;
                if (flex.Cols.Contains("mn_prov_obdobi"))
                {
                    // With typ_dodatku 1 only the performed quantity is reopened; the invoiced
                    // quantity and price stay locked and grey.
                    if (typ_dodatku == 1)
                    {
                        flex.Cols["mn_prov_obdobi"].AllowEditing = true;
                        // RGB 255,255,153 is the light yellow used to mark editable columns.
                        flex.Cols["mn_prov_obdobi"].Style.BackColor = Color.FromArgb(0xff, 255, 0x99);
                    }
                    else
                    {
                        flex.Cols["mn_prov_obdobi"].AllowEditing = true;
                        flex.Cols["mn_fakt_obdobi"].AllowEditing = true;
                        flex.Cols["pr_fakt_obdobi"].AllowEditing = true;
                        flex.Cols["mn_prov_obdobi"].Style.BackColor = Color.FromArgb(0xff, 255, 0x99);
                        flex.Cols["mn_fakt_obdobi"].Style.BackColor = Color.FromArgb(0xff, 255, 0x99);
                        flex.Cols["pr_fakt_obdobi"].Style.BackColor = Color.FromArgb(0xff, 255, 0x99);
                    }
                }
            }
        }

        private void chbSubd_CheckedChanged(object sender, EventArgs e)
        {
            UlozJesteKonfiguraci();
        }

        private void c1TextBox3_TextChanged(object sender, EventArgs e)
        {
            UlozJesteKonfiguraci();
        }

        private void flex_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Keeps the cell's value as a decimal or DBNull from just before editing starts.
            PuvodniHodnota = GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, e.Col]);
        }

        #region Reakce na stisk klavesy

        private void flex_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (flex.CursorCell.IsSingleCell)
                {
                    // Enter opens the editor only when the cursor covers a single cell, not a
                    // range.
                    flex.StartEditing(flex.Row, flex.Col);
                }
            }
            // Key values 37 to 40 are Left, Up, Right and Down, so arrow navigation opens the
            // editor in the new cell at once.
            if (e.KeyValue == 37 || e.KeyValue == 38 || e.KeyValue == 39 || e.KeyValue == 40)
            {
                // Boolean columns are skipped because they are check boxes and have no text editor
                // to open.
                if (flex.Cols[flex.Col].AllowEditing && flex.Cols[flex.Col].DataType.ToString() != "System.Boolean")
                {
                    flex.StartEditing(flex.Row, flex.Col);
                }
            }
        }

        #endregion

        #region Reakce na zmenu velikosti okna

        private void frmHromadneCerpani_Resize(object sender, EventArgs e)
        {
            UlozJesteKonfiguraci();
        }
        #endregion

        #region Texty pri najeti na cbPolozek
        private void flex_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                C1.Win.C1FlexGrid.C1FlexGrid pomGridControl = (C1.Win.C1FlexGrid.C1FlexGrid)sender;
                C1.Win.C1FlexGrid.HitTestInfo hitTestInfo = pomGridControl.HitTest(e.X, e.Y);
                // HitTest reports row -1 outside the data rows, so both a row bound and -1 are
                // checked before indexing the grid.
                if (hitTestInfo.Row < pomGridControl.Rows.Count)
                {
                    if (hitTestInfo.Type == C1.Win.C1FlexGrid.HitTestTypeEnum.Cell)
                    {
                        if (hitTestInfo.Row != -1)
                        {
                            try
                            {
                                toolTip.Active = true;

                                // The tooltip reads "znacka-nazev" for the hovered row, for
                                // example "A1-Wall". A null cell throws here, and the tooltip is
                                // then switched off instead of showing stale text.
                                string PopisPopisek = flex[hitTestInfo.Row, "znacka"].ToString().Trim() + "-" + flex[hitTestInfo.Row, "nazev"].ToString().Trim();
                                toolTip.SetToolTip(pomGridControl, PopisPopisek);
                            }
                            catch
                            {
                                toolTip.Active = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure while hovering is swallowed so mouse movement never raises an
                // error.
                string bug = ex.ToString();
            }
        }
        #endregion

        private void nastavFrmPodleStavuZP()
        {
            // In reversal mode OK is not enabled up front, but the approval switch below can still
            // enable it.
            if ((!rBStornoZP.Checked)) btnOK.Enabled = true;
            if (realizace.zobrazitStavZP(varianta.KodVety) && kodZP != -1)
            {
                int stav = 0;
                DataSet ds = realizace.VratDataStavZP(kodZP);
                // No status row leaves stav at 0, which is treated like undecided. A null approval
                // flag gives 3 if a rejection date exists and 0 otherwise. Otherwise true gives 2
                // and false gives 1.
                if (ds.Tables[0].Rows.Count != 0)
                {
                    if (ds.Tables[0].Rows[0]["teldarel_schvaleno"] == DBNull.Value)
                    {
                        if (ds.Tables[0].Rows[0]["datum_neschvaleno"] == DBNull.Value)
                            stav = 0; //ještě se nerozhodlo    
                        else
                            stav = 3; //bylo nesouhlaseno
                    }
                    else if ((bool)ds.Tables[0].Rows[0]["teldarel_schvaleno"])
                        stav = 2; //schváleno
                    else
                        stav = 1; //odmítnuto
                }

                switch (stav)
                {
                    case 0:
                    case 3: //neschváleno
                        // Undecided or not-approved protocols can be confirmed only with the
                        // REAL_NESCHV_ZP_edit role in the current rezim.
                        if (!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_NESCHV_ZP_edit", SdileneObjekty.GetAppConfigSettings("rezim"))) btnOK.Enabled = false;
                        else btnOK.Enabled = true;
                        break;

                    case 1: //odmítnuto
                        btnOK.Enabled = false;
                        break;

                    case 2: //schválen
                        // Approved protocols need the separate REAL_SCHVAL_ZP_edit role.
                        if (!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", SdileneObjekty.GetAppConfigSettings("rezim"))) btnOK.Enabled = false;
                        else btnOK.Enabled = true;
                        break;
                }
            }

            // This runs last, so an empty protocol list disables OK whatever the approval state
            // allowed.
            if (!(cbZP.Items.Count > 0)) btnOK.Enabled = false;
        }

        private void rBStornoZP_CheckedChanged(object sender, EventArgs e)
        {
            if (rBStornoZP.Checked)
            {
                // Reversal mode locks the other options and enables the protocol-to-reverse
                // picker, then loads it via NactiComboStornoZP.
                checkBox1.Enabled = false;
                checkBox3.Enabled = false;
                cBZPStorno.Enabled = true;
                chbSubd.Enabled = false;
                NactiComboStornoZP();
            }
            else
            {
                checkBox1.Enabled = true;
                checkBox3.Enabled = true;
                cBZPStorno.Enabled = false;
                chbSubd.Enabled = true;
            }
        }

        private void cBZPStorno_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cBZPStorno.SelectedIndex > -1)
            {
                // The combo index is used directly as a row index into dtComboStornoZP, so the
                // combo items must follow the table's row order.
                nastavPolozkyStornoZP((int)dtComboStornoZP.Rows[cBZPStorno.SelectedIndex]["kod"]);
                // _KodZPSt is set only after the grid rows are filled. It becomes -1 when nothing
                // is selected.
                _KodZPSt = (int)dtComboStornoZP.Rows[cBZPStorno.SelectedIndex]["kod"];
            }
            else
                _KodZPSt = -1;
            prebarviRadkyPodleTypu();
        }

        private void nastavPolozkyStornoZP(int KodZPSt)
        {
            // The filter is built from an int, so it holds only a plain number.
            DataSet polozkyProStorno = varianta.VratVlastnostiZTabulky("z_polozky", new string[] { "k_polozka", "mnozstvi", "provedeno" }, "k_zjist_protokol = " + KodZPSt);
            bool JsouPolozky = false;
            if (polozkyProStorno != null && polozkyProStorno.Tables.Count > 0 && polozkyProStorno.Tables[0].Rows.Count > 0) JsouPolozky = true;
            // Row 0 is the header, so data rows start at 1. Every row is first unmarked, so rows
            // left over from a previously picked protocol are cleared.
            for (int i = 1; i < flex.Rows.Count; i++)
            {
                int polozkaKod = Convert.ToInt32(flex[i, "kod"]);
                flex[i, "vybrano"] = false;
                if (JsouPolozky)
                {
                    // If several item rows match, only the first is used.
                    DataRow[] foundRows = polozkyProStorno.Tables[0].Select("k_polozka=" + polozkaKod);
                    if (foundRows.Length > 0)
                    {
                        flex[i, "vybrano"] = true;
                        // Quantities are negated to reverse the protocol; for example, mnozstvi
                        // 12.5 and provedeno 10 become -12.5 and -10.
                        flex[i, "mn_fakt_obdobi"] = -Convert.ToDecimal(foundRows[0]["mnozstvi"]);
                        flex[i, "mn_prov_obdobi"] = -Convert.ToDecimal(foundRows[0]["provedeno"]);
                        // Derived cells are recomputed once per changed column, the same way as
                        // for a user edit of that cell.
                        DopocitavaniFlexGridu(i, flex.Cols["mn_fakt_obdobi"].Index);
                        DopocitavaniFlexGridu(i, flex.Cols["mn_prov_obdobi"].Index);
                    }
                }
            }
        }
    }
}
