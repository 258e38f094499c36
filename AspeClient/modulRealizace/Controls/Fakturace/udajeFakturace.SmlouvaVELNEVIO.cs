/*
 * Links an invoice to a contract and manages that link, plus price-editing helpers for a grid.
 * Picking a contract in the selection dialog or clearing it only updates the lookup's Tag, text
 * and the zmeneno flag. zapisSmlouvuVELNEVIO later turns that state into a write or a delete
 * through varianta. Both change paths first call SmlouvaZamcenaRozpisemZdroju and stop if the
 * invoice has a resource breakdown. The grid handlers limit typed prices to two decimals and
 * record the price held before editing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;

using AspeServer;
using AspeServer.Interface;

using AspeClient;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.Forms;

using C1.Win.C1Input;
using C1.Win.C1FlexGrid;

using AspeClient.Tools;
using AspeSdilene.Enums;
using Crownwood.Magic.Menus;
using C1.Win.C1Command;

using ICSharpCode.SharpZipLib.Zip;

namespace AspeClient.modulRealizace.Controls.Fakturace
{
    public partial class udajeFakturace : ProVypocetFA
    {
        #region Funkce pro praci s fakturou

        /// <summary>
        /// Builds a one-row r_zakazky_smluvni_vztahy_fa table holding the chosen contract, the
        /// current variant and the invoice. When kodNoveFaktury is null, the kod of the loaded
        /// invoice row is used instead.
        /// </summary>
        public void zapisSmlouvuVELNEVIO(int? kodNoveFaktury)
        {
            if (ucLookUpSmlouvaVELNEVIO.Tag != null)
            {
                DataSet ds = new DataSet();
                // The local ds hides the form's invoice DataSet field, so the invoice data is
                // reached through this.ds below.
                ds.Tables.Add("r_zakazky_smluvni_vztahy_fa");
                ds.Tables[0].Columns.Add("kod");
                ds.Tables[0].Columns["kod"].DataType = typeof(int);
                ds.Tables[0].Columns.Add("k_smlouva");
                ds.Tables[0].Columns["k_smlouva"].DataType = typeof(int);
                ds.Tables[0].Columns.Add("k_varianta");
                ds.Tables[0].Columns["k_varianta"].DataType = typeof(int);
                ds.Tables[0].Columns.Add("k_faktura");
                ds.Tables[0].Columns["k_faktura"].DataType = typeof(int);
                ds.Tables[0].Columns.Add("razitko");
                ds.Tables[0].Columns["razitko"].DataType = typeof(byte[]);

                ds.Tables[0].Rows.Add();
                ds.Tables[0].Rows[0]["k_smlouva"] = ucLookUpSmlouvaVELNEVIO.Tag;
                ds.Tables[0].Rows[0]["k_varianta"] = varianta.KodVety;
                if(kodNoveFaktury != null)
                    ds.Tables[0].Rows[0]["k_faktura"] = kodNoveFaktury;
                else
                    ds.Tables[0].Rows[0]["k_faktura"] = this.ds.Tables[0].Rows[0]["kod"];
                // Table 1 of dsVELNEVIO holds the stored link row. Only when that row has a kod
                // are its kod and razitko copied, which makes the outgoing row refer to the
                // existing link.
                if (dsVELNEVIO.Tables.Count > 1)
                {
                    if (dsVELNEVIO.Tables[1].Rows[0]["kod"] != DBNull.Value)
                    {
                        ds.Tables[0].Rows[0]["kod"] = dsVELNEVIO.Tables[1].Rows[0]["kod"];
                        ds.Tables[0].Rows[0]["razitko"] = dsVELNEVIO.Tables[1].Rows[0]["razitko"];
                    }
                }
                // zapisDataVELNEVIOSmluvniVztahy gets false when no stored link kod was found and
                // true when the row carries one.
                if (ds.Tables[0].Rows[0]["kod"] == DBNull.Value)
                {
                    varianta.zapisDataVELNEVIOSmluvniVztahy(ds, false);
                }
                else
                {
                    varianta.zapisDataVELNEVIOSmluvniVztahy(ds, true);
                }
            }
            else
            {
                // A null Tag without mazanoVELNEVIO means no contract was ever chosen, so nothing
                // is written.
                if (mazanoVELNEVIO)
                {
                    DataSet dsSmazat = new DataSet();
                    // The stored link table is copied into a new DataSet under the table name the
                    // delete call receives.
                    dsSmazat.Tables.Add(dsVELNEVIO.Tables[1].Copy());
                    dsSmazat.Tables[0].TableName = "r_zakazky_smluvni_vztahy_fa";
                    varianta.smazVELNEVIO(dsSmazat);
                    // Reloading with the invoice's own kod refreshes table 1 after the delete.
                    // Resetting the lookup and the flag stops a repeated save from deleting again.
                    dsVELNEVIO = (DataSet)varianta.SmlouvaFakturaVELNEVIO((int)this.ds.Tables[0].Rows[0]["kod"]);
                    ucLookUpSmlouvaVELNEVIO.likeTextBox.Text = "";
                    ucLookUpSmlouvaVELNEVIO.Tag = null;
                    mazanoVELNEVIO = false;
                }
            }
        }

        /// <summary>
        /// Once a resource breakdown exists for the invoice, the contract is locked: the user is
        /// told so and true is returned. A new unsaved invoice skips this check because it has no kod.
        /// </summary>
        private bool SmlouvaZamcenaRozpisemZdroju()
        {
            // The null and DBNull checks come before the cast, so an invoice without a kod never
            // reaches DoesInvoiceVELNEVIOResources.
            if (ds.Tables["f_faktury"].Rows[0]["kod"] != DBNull.Value && ds.Tables["f_faktury"].Rows[0]["kod"] != null && varianta.DoesInvoiceVELNEVIOResources((int)ds.Tables["f_faktury"].Rows[0]["kod"]))
            {
                MessageBox.Show("Smlouvu nelze měnit, faktura má vytvořený rozpis zdrojů.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return true;
            }
            return false;
        }

        private void ucLookUpSmlouvaVELNEVIO_OnThreeDotButtonClick(object sender)
        {
            if (SmlouvaZamcenaRozpisemZdroju())
                return;
            DataSet lookDS;
            lookDS = new DataSet();
            // Prices are rounded in a copy so dsVELNEVIO keeps full precision. Math.Round with its
            // default midpoint rule turns 10.125 into 10.12 and 1234.5678 into 1234.57.
            lookDS.Tables.Add(dsVELNEVIO.Tables[0].Copy());
            foreach (DataRow dr in lookDS.Tables[0].Rows)
            {
                if (dr["cena"] is decimal)
                {
                    dr["cena"] = Math.Round((decimal)dr["cena"], 2);
                }
                if (dr["cena_dph"] is decimal)
                {
                    dr["cena_dph"] = Math.Round((decimal)dr["cena_dph"], 2);
                }
            }
            using (frmSelectionGrid frmSelect = new frmSelectionGrid(lookDS, "ConfigSmluvniVztahyVELNEVIOGridFinRMS3", 0))
            {
                frmSelect.Text = "Vyberte smlouvu dvojklikem";
                frmSelect.ShowDialog();
                // A KodVety of zero or less leaves the lookup, the supplier and zmeneno unchanged.
                if (frmSelect.KodVety > 0)
                {
                    // Only for a firm of type STAVEBNI is the contract's k_dodavatel checked
                    // against the supplier held in tb_k_investor1's Tag.
                    if (SdileneObjekty.ModulASPESpravce.TypFirmy == TYP_FIRMY.STAVEBNI)
                    {
                        // With no supplier yet on the invoice, the contract is taken and its
                        // supplier is copied, provided it is an int.
                        if (tb_k_investor1.likeTextBox.Tag == DBNull.Value || tb_k_investor1.likeTextBox.Tag == null)
                        {
                            ucLookUpSmlouvaVELNEVIO.Tag = frmSelect.KodVety;
                            ucLookUpSmlouvaVELNEVIO.likeTextBox.Text = frmSelect.Nazev;
                            if (dsVELNEVIO.Tables[0].Select("kod = " + frmSelect.KodVety)[0]["k_dodavatel"] is int)
                            {
                                nastavTag(tb_k_investor1.likeTextBox, (int)dsVELNEVIO.Tables[0].Select("kod = " + frmSelect.KodVety)[0]["k_dodavatel"]);
                            }
                            zmeneno = true;
                        }
                        else
                        {
                            // The prompt appears only when the contract has a supplier that
                            // differs from the invoice's. A contract with no supplier or the same
                            // supplier is taken silently in the else branch.
                            if (dsVELNEVIO.Tables[0].Select("kod = " + frmSelect.KodVety)[0]["k_dodavatel"] != DBNull.Value && dsVELNEVIO.Tables[0].Select("kod = " + frmSelect.KodVety)[0]["k_dodavatel"] != null && (int)tb_k_investor1.likeTextBox.Tag != (int)dsVELNEVIO.Tables[0].Select("kod = " + frmSelect.KodVety)[0]["k_dodavatel"])
                            {
                                DialogResult dialogresult = DialogResult.Yes;
                                dialogresult = MessageBox.Show("Pozor - dodavatel, který je uveden ve smlouvě, je jiný než dodavatel na faktuře.\n\nPřejete si nahradit dodavatele na faktuře?", "Aspe", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                                // Yes takes the contract and replaces the supplier, No takes the
                                // contract and keeps the invoice supplier, and Cancel changes
                                // nothing.
                                if (dialogresult == DialogResult.Yes)
                                {
                                    ucLookUpSmlouvaVELNEVIO.Tag = frmSelect.KodVety;
                                    ucLookUpSmlouvaVELNEVIO.likeTextBox.Text = frmSelect.Nazev;
                                    if (dsVELNEVIO.Tables[0].Select("kod = " + frmSelect.KodVety)[0]["k_dodavatel"] is int)
                                    {
                                        nastavTag(tb_k_investor1.likeTextBox, (int)dsVELNEVIO.Tables[0].Select("kod = " + frmSelect.KodVety)[0]["k_dodavatel"]);
                                    }
                                    zmeneno = true;
                                }
                                else if (dialogresult == DialogResult.No)
                                {
                                    ucLookUpSmlouvaVELNEVIO.Tag = frmSelect.KodVety;
                                    ucLookUpSmlouvaVELNEVIO.likeTextBox.Text = frmSelect.Nazev;
                                    zmeneno = true;
                                }
                            }
                            else
                            {
                                ucLookUpSmlouvaVELNEVIO.Tag = frmSelect.KodVety;
                                ucLookUpSmlouvaVELNEVIO.likeTextBox.Text = frmSelect.Nazev;
                                zmeneno = true;
                            }
                        }
                    }
                    else
                    {
                        ucLookUpSmlouvaVELNEVIO.Tag = frmSelect.KodVety;
                        ucLookUpSmlouvaVELNEVIO.likeTextBox.Text = frmSelect.Nazev;
                        zmeneno = true;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the chosen contract unless it is locked by a resource breakdown. With no contract
        /// selected, nothing changes.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            if (SmlouvaZamcenaRozpisemZdroju())
                return;
            // Clearing sets mazanoVELNEVIO so zapisSmlouvuVELNEVIO deletes the stored link at save time.
            if (ucLookUpSmlouvaVELNEVIO.Tag != null)
            {
                ucLookUpSmlouvaVELNEVIO.Tag = null;
                ucLookUpSmlouvaVELNEVIO.likeTextBox.Text = string.Empty;
                mazanoVELNEVIO = true;
                zmeneno = true;
            }
        }

        /// <summary>
        /// Focuses tb_znacka and places the caret after its last character, so typing appends.
        /// </summary>
        public void SetFocusToTbZnacka()
        {
            tb_znacka.Focus();
            tb_znacka.SelectionStart = tb_znacka.TextLength;
        }

        #endregion

        /// <summary>
        /// Only the cena column gets the extra handlers. The cast assumes the grid's editor for
        /// that column is a TextBox.
        /// </summary>
        private void c1FlexGrid3_SetupEditor(object sender, RowColEventArgs e)
        {
            if (e.Col == c1FlexGrid3.Cols["cena"].Index)
            {
                _editingBox = (TextBox)c1FlexGrid3.Editor;
                _editingBox.TextChanged += new EventHandler(c1FlexGrid3_Update);
                _editingBox.Enter += new EventHandler(EditingBox_Enter);
            }
        }

        private void c1FlexGrid3_Update(object sender, EventArgs e)
        {
            if (_editingBox != null)
            {
                // If the text has a comma, its position is measured; otherwise the dot's. For
                // example, "12,345" gives ",345", whose length 4 exceeds 3, so the last character
                // is cut to give "12,34". Setting Text fires TextChanged again, which stops once
                // two decimals remain. The caret is put back at its prior position.
                if (_editingBox.Text.Contains(",") || _editingBox.Text.Contains("."))
                    if (_editingBox.Text.Contains(",") ? _editingBox.Text.Substring(_editingBox.Text.IndexOf(',')).Length > 3 : _editingBox.Text.Substring(_editingBox.Text.IndexOf('.')).Length > 3)
                    {
                        int idx = _editingBox.SelectionStart;
                        _editingBox.Text = _editingBox.Text.Substring(0, _editingBox.Text.Length - 1);
                        _editingBox.SelectionStart = idx;
                    }
            }
        }

        private void EditingBox_Enter(object sender, EventArgs e)
        {
            try
            {
                // The current row's cena is stored before editing starts. Any conversion failure,
                // such as a DBNull cell, stores 0.
                _originalPrice = Convert.ToDecimal(c1FlexGrid3[c1FlexGrid3.Row, "cena"]);
            }
            catch
            {
                _originalPrice = 0.0M;
            }
        }

        /// <summary>
        /// Marked Serializable, so instances can pass through .NET serialization. It holds one grid
        /// column's settings, with alignment as a C1FlexGrid TextAlignEnum and the data type and
        /// edit settings kept as strings.
        /// </summary>
        [Serializable]
        private struct SloupecGridu
        {
            public String nazev_sloupce;
            public String id;
            public int iSirkaSloupce;
            public C1.Win.C1FlexGrid.TextAlignEnum TextAlign;
            public String DataType;
            public bool visible;
            public String edit;
        }
    }
}
