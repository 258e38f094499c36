/*
 * Sets up the columns of two C1FlexGrid grids on the invoice control and handles two buttons that
 * act on their current rows. nastavFlex prepares c1FlexGrid1: it hides key columns, sets captions
 * from StringResource, picks number formats from _pocet, and orders and freezes the leading
 * columns. button6_Click deletes the current c1FlexGrid1 row and then recalculates the invoice.
 * nastavFlexSubdodavek rebuilds htDodavatele from c1FlexGrid2's rows before binding it as a column
 * DataMap. button10_Click opens one of two picker dialogs, chosen by the current c1FlexGrid2 row's
 * k_typ_pkv, and stores the picked code in textBox4.Tag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeSdilene;
using C1.Win.C1FlexGrid;

namespace AspeClient.modulRealizace.Controls.Fakturace {
	public partial class udajeFakturace : ProVypocetFA {

	    /// <summary>
	    /// Each column is touched only after Cols.Contains confirms it, so a data source that lacks
	    /// a column skips that step instead of throwing.
	    /// </summary>
	    private void nastavFlex() {
            if (c1FlexGrid1.Cols.Contains("kod")) c1FlexGrid1.Cols["kod"].Visible = false;
            if (c1FlexGrid1.Cols.Contains("k_faktura")) c1FlexGrid1.Cols["k_faktura"].Visible = false;
            if (c1FlexGrid1.Cols.Contains("zadrzne")) c1FlexGrid1.Cols["zadrzne"].Visible = false;
			if (c1FlexGrid1.Cols.Contains("zadrzne_p")) c1FlexGrid1.Cols["zadrzne_p"].Visible = false;
			if(c1FlexGrid1.Cols.Contains("razitko")) c1FlexGrid1.Cols["razitko"].Visible = false;
			// Column 0 is the fixed row-header column, so it is kept narrow.
			if(c1FlexGrid1.Cols.Count > 0) c1FlexGrid1.Cols[0].Width = 15;
            if (c1FlexGrid1.Cols.Contains("k_etapa")) {
                c1FlexGrid1.Cols["k_etapa"].Caption = StringResource.GetString("strObject");
                c1FlexGrid1.Cols["k_etapa"].Width = 150;
                // The DataMap shows htEtapy's text for the stored k_etapa key, and the column is
                // read-only so that key cannot be edited.
                c1FlexGrid1.Cols["k_etapa"].DataMap = htEtapy;
                c1FlexGrid1.Cols["k_etapa"].AllowEditing = false;
                c1FlexGrid1.Cols["k_etapa"].TextAlign = TextAlignEnum.LeftCenter;
            }
            if (c1FlexGrid1.Cols.Contains("TELDAREL_IP")) c1FlexGrid1.Cols["TELDAREL_IP"].Visible = false;
            if (c1FlexGrid1.Cols.Contains("TELDAREL_BP_sklad")) c1FlexGrid1.Cols["TELDAREL_BP_sklad"].Visible = false;
            if (c1FlexGrid1.Cols.Contains("TELDAREL_BP_naklad")) c1FlexGrid1.Cols["TELDAREL_BP_naklad"].Visible = false;
			if (c1FlexGrid1.Cols.Contains("TELDAREL_mix")) {
                if (Tools.SdileneObjekty.ModulASPESpravce.TELDAREL) {
                    c1FlexGrid1.Cols["TELDAREL_mix"].Caption = "Mix";
                    // In TELDAREL mode the mix column sits right after the header column, at index 1.
                    c1FlexGrid1.Cols.Move(c1FlexGrid1.Cols["TELDAREL_mix"].Index, 1);
                    c1FlexGrid1.Cols["TELDAREL_mix"].Width = 25;
                }
                else {
                    c1FlexGrid1.Cols["TELDAREL_mix"].Visible = false;
                }
			}

			// Builds a number format with _pocet decimal places: _pocet = 2 gives "#,0.00", and
			// _pocet = 0 gives "#,0" with no decimal point. A negative _pocet acts like 0 because
			// neither the if nor the loop runs.
			string formatCislo = "#,0";
			if(_pocet > 0){
				formatCislo += ".";
			}
			for(int i = 0; i < _pocet; i++){
				formatCislo += "0";
			}
            // ValorizacniFA decides which trio of columns is shown, cerpano_valor1..3 or
            // cerpano_zaklad1..3. Only the else branch sets formatCislo, on the zaklad columns, so
            // the valor columns keep whatever format they already had.
            if (ValorizacniFA) {
                if (c1FlexGrid1.Cols.Contains("cerpano_valor1")) c1FlexGrid1.Cols["cerpano_valor1"].Visible = true;
                if (c1FlexGrid1.Cols.Contains("cerpano_valor2")) c1FlexGrid1.Cols["cerpano_valor2"].Visible = true;
                if (c1FlexGrid1.Cols.Contains("cerpano_valor3")) c1FlexGrid1.Cols["cerpano_valor3"].Visible = true;
                if (c1FlexGrid1.Cols.Contains("cerpano_zaklad1")) c1FlexGrid1.Cols["cerpano_zaklad1"].Visible = false;
                if (c1FlexGrid1.Cols.Contains("cerpano_zaklad2")) c1FlexGrid1.Cols["cerpano_zaklad2"].Visible = false;
                if (c1FlexGrid1.Cols.Contains("cerpano_zaklad3")) c1FlexGrid1.Cols["cerpano_zaklad3"].Visible = false;
            }
            else {
                if (c1FlexGrid1.Cols.Contains("cerpano_valor1")) c1FlexGrid1.Cols["cerpano_valor1"].Visible = false;
                if (c1FlexGrid1.Cols.Contains("cerpano_valor2")) c1FlexGrid1.Cols["cerpano_valor2"].Visible = false;
                if (c1FlexGrid1.Cols.Contains("cerpano_valor3")) c1FlexGrid1.Cols["cerpano_valor3"].Visible = false;
                if (c1FlexGrid1.Cols.Contains("cerpano_zaklad1")) c1FlexGrid1.Cols["cerpano_zaklad1"].Visible = true;
                if (c1FlexGrid1.Cols.Contains("cerpano_zaklad2")) c1FlexGrid1.Cols["cerpano_zaklad2"].Visible = true;
                if (c1FlexGrid1.Cols.Contains("cerpano_zaklad3")) c1FlexGrid1.Cols["cerpano_zaklad3"].Visible = true;
                if (c1FlexGrid1.Cols.Contains("cerpano_zaklad1"))
                {
                    c1FlexGrid1.Cols["cerpano_zaklad1"].Format = formatCislo;
                }
                if (c1FlexGrid1.Cols.Contains("cerpano_zaklad2"))
                {
                    c1FlexGrid1.Cols["cerpano_zaklad2"].Format = formatCislo;
                }
                if (c1FlexGrid1.Cols.Contains("cerpano_zaklad3"))
                {
                    c1FlexGrid1.Cols["cerpano_zaklad3"].Format = formatCislo;
                }
            }
            
            // Percentage columns (valorizace_p, sleva_p, pozastavka_p) always use three decimals,
            // whatever _pocet is. Amount columns use formatCislo.
            if (c1FlexGrid1.Cols.Contains("valorizace_p")) 
            {
                c1FlexGrid1.Cols["valorizace_p"].Caption = StringResource.GetString("strValProc");
                c1FlexGrid1.Cols["valorizace_p"].Format = "#,0.000";
            }
            if (c1FlexGrid1.Cols.Contains("valorizace")) 
            {
                c1FlexGrid1.Cols["valorizace"].Caption = StringResource.GetString("strValor");
                c1FlexGrid1.Cols["valorizace"].Format = formatCislo;
            }
            if (c1FlexGrid1.Cols.Contains("sleva_p"))
            {
                c1FlexGrid1.Cols["sleva_p"].Caption = StringResource.GetString("strSlevaPRoc");
                c1FlexGrid1.Cols["sleva_p"].Format = "#,0.000";
            }
            if (c1FlexGrid1.Cols.Contains("sleva"))
            {
                c1FlexGrid1.Cols["sleva"].Caption = StringResource.GetString("strSleva");
                c1FlexGrid1.Cols["sleva"].Format = formatCislo;
            }
            if (c1FlexGrid1.Cols.Contains("zaklad1"))
            {
                c1FlexGrid1.Cols["zaklad1"].Format = formatCislo;
            }
            if (c1FlexGrid1.Cols.Contains("zaklad2")){
                c1FlexGrid1.Cols["zaklad2"].Format = formatCislo;
            }
            if (c1FlexGrid1.Cols.Contains("zaklad3")){
                c1FlexGrid1.Cols["zaklad3"].Format = formatCislo;
            }
            if (c1FlexGrid1.Cols.Contains("dph1"))  {
                c1FlexGrid1.Cols["dph1"].Caption = StringResource.GetString("strVAT_0_percent");
                c1FlexGrid1.Cols["dph1"].Format = formatCislo;
            }

            if (c1FlexGrid1.Cols.Contains("dph2"))  {
                c1FlexGrid1.Cols["dph2"].Caption = StringResource.GetString("strVAT_5_percent");
                c1FlexGrid1.Cols["dph2"].Format = formatCislo;
            }

            if (c1FlexGrid1.Cols.Contains("dph3"))  {
                c1FlexGrid1.Cols["dph3"].Caption = StringResource.GetString("strVAT_19_percent");
                c1FlexGrid1.Cols["dph3"].Format = formatCislo;
            }
            if (c1FlexGrid1.Cols.Contains("pozastavka_p"))
            {
                c1FlexGrid1.Cols["pozastavka_p"].Caption = StringResource.GetString("strContractBond");
                c1FlexGrid1.Cols["pozastavka_p"].Format = "#,0.000";
            }
            if (c1FlexGrid1.Cols.Contains("pozastavka"))
            {
                c1FlexGrid1.Cols["pozastavka"].Caption = StringResource.GetString("strContractBond2");
                c1FlexGrid1.Cols["pozastavka"].Format = formatCislo;
            }
            if (c1FlexGrid1.Cols.Contains("celkem"))
            {
                c1FlexGrid1.Cols["celkem"].Caption = StringResource.GetString("strTotal");
                c1FlexGrid1.Cols["celkem"].Format = formatCislo;
            }
            if (c1FlexGrid1.Cols.Contains("subd_int"))
            {
                c1FlexGrid1.Cols["subd_int"].Caption = StringResource.GetString("strSubSuppliesInternal");
                c1FlexGrid1.Cols["subd_int"].Format = formatCislo;
            }
            if (c1FlexGrid1.Cols.Contains("subd_ext"))
            {
                c1FlexGrid1.Cols["subd_ext"].Caption = StringResource.GetString("strSubSuppliesExternal");
                c1FlexGrid1.Cols["subd_ext"].Format = formatCislo;
                // subd_ext is shown and formatted but can't be edited in the grid.
                c1FlexGrid1.Cols["subd_ext"].AllowEditing =false;
            }

            // In TELDAREL mode the mix column has been moved into the front block, so one more column
            // is frozen. The guard stops Frozen from reaching the column count.
            if (Tools.SdileneObjekty.ModulASPESpravce.TELDAREL) {
                // Frozen counts columns from index 0, so 5 freezes indexes 0 to 4.
                if (c1FlexGrid1.Cols.Count > 6) {
                    c1FlexGrid1.Cols.Frozen = 6;
                }
            }
            else {
                if (c1FlexGrid1.Cols.Count > 5) {
                    c1FlexGrid1.Cols.Frozen = 5;
                }
            }
            // The moves below place typ_polozky_fa at index 3 and k_typ_psr at index 4, both
            // inside the frozen block set above. Each Move can shift columns that were placed
            // earlier, so changing the order changes the final layout.
            if (c1FlexGrid1.Cols.Contains("typ_polozky_fa")) {
                c1FlexGrid1.Cols["typ_polozky_fa"].Caption = StringResource.GetString("strKind");
                c1FlexGrid1.Cols.Move(c1FlexGrid1.Cols["typ_polozky_fa"].Index, 3);
                c1FlexGrid1.Cols["typ_polozky_fa"].DataMap = htTypPolozky;
                c1FlexGrid1.Cols["typ_polozky_fa"].Width = 40;
            }
            if (c1FlexGrid1.Cols.Contains("k_typ_psr")) {
                c1FlexGrid1.Cols["k_typ_psr"].Caption = StringResource.GetString("strVRN");
                c1FlexGrid1.Cols.Move(c1FlexGrid1.Cols["k_typ_psr"].Index, 4);
                c1FlexGrid1.Cols["k_typ_psr"].DataMap = htTypySR;
            }
        }

		/// <summary>
		/// Deletes the current invoice item. It needs write permission (PravoZapisu) and works only
		/// when the grid is bound to a DataView; without permission a message is shown and nothing
		/// changes.
		/// </summary>
		private void button6_Click(object sender, EventArgs e) {
			if(modulAspe.GlobalObj.PravoZapisu){
				if(c1FlexGrid1.DataSource is DataView){
			    // Grid row 0 is the fixed header, so the data index is Row - 1. najdiRow maps that
			    // index to a row of the view's underlying table.
			    DataRow dr = najdiRow((c1FlexGrid1.DataSource as DataView).Table , c1FlexGrid1.Row - 1);
			    if(dr != null){
					// The cursor is moved off the row before it is deleted.
					if(c1FlexGrid1.Row > 1) {
						c1FlexGrid1.Row--;
					}else{
						if(c1FlexGrid1.Row > 1 && c1FlexGrid1.Rows.Count > 2){
							c1FlexGrid1.Row++;
						}else{
							c1FlexGrid1.Row--;
						}
					}
					// Delete only marks a row that came from the database, and removes an added
					// row outright. The DataView hides deleted rows by default, so Refresh redraws
					// the grid without it.
					dr.Delete();
					c1FlexGrid1.Refresh();

					// A count of 1 or fewer means only the header row is left, so the calculation
					// data is zeroed instead of recalculated from nothing.
					if(c1FlexGrid1.Rows.Count <= 1){
						vypocetFakturace1.VynulujData();
					}
                    // After a real deletion, the button states are updated, the invoice is
                    // recalculated and the control is marked as changed, in that order.
                    nastavEnabledProPolozky();
					PrepocitejFakturu(sender, false, false, false, 1);
					Zmeneno = true;
				}
				}
			}else{
				MessageBox.Show(StringResource.GetString("strLawWrite"),StringResource.GetString("strASPE"));
			}
		}

        /// <summary>
        /// Pripravy vstupni informace do prislusneho flexu, ktery zobrazuje subdodavky.
        /// </summary>
        /// <param name="kodPolozky">Identifikator polozky, ke ktere je pripraven flex.</param>
        /// <remarks>
        /// Zapracovana procedura, ktera omezi vyber dodavatelu na ty, ktere byli jiz zvoleny
        /// v praci s subdodavkami.
        /// </remarks>
        [Modify("XX", "30.11.2004", TypUpravy.Doplneni)]
        private void nastavFlexSubdodavek(int kodPolozky) {
            // htDodavatele is cleared and refilled on every call, so the k_dodavatel DataMap below
            // lists only suppliers taken from the current subdelivery rows.
            htDodavatele.Clear();
            if (c1FlexGrid2.DataSource != null) {
                foreach (DataRow dr in (c1FlexGrid2.DataSource as DataTable).Rows) {
                    // Deleted rows are skipped because reading their fields throws in ADO.NET. The
                    // is-byte test guards the unboxing cast below, which would throw if the lookup
                    // gave null or another type.
                    if (dr.RowState != DataRowState.Deleted && htPKVTyp[dr["k_typ_pkv"]] is byte) {
                        nactiDodavateleDoHT(dr["k_dodavatel"], (byte) htPKVTyp[dr["k_typ_pkv"]]);
                    }
                }
            }
            // The column settings below run after the map is refilled, so k_dodavatel binds to the
            // refreshed htDodavatele.
            if (c1FlexGrid2.Cols.Contains("razitko")) 
                c1FlexGrid2.Cols["razitko"].Visible = false;
            if (c1FlexGrid2.Cols.Contains("kod")) 
                c1FlexGrid2.Cols["kod"].Visible = false;
            if (c1FlexGrid2.Cols.Contains("k_faktura_polozka")) {
                c1FlexGrid2.Cols["k_faktura_polozka"].Caption = StringResource.GetString("strItem");
                c1FlexGrid2.Cols["k_faktura_polozka"].Width = 200;
                c1FlexGrid2.Cols["k_faktura_polozka"].DataMap = htPolozky;
            }
            if (c1FlexGrid2.Cols.Contains("cena")) {
                c1FlexGrid2.Cols["cena"].Caption = StringResource.GetString("strPrice");
                c1FlexGrid2.Cols["cena"].Width = 150;
                // Prices always show two decimals here, independent of _pocet.
                c1FlexGrid2.Cols["cena"].Format = "#,0.00";
            }
            if (c1FlexGrid2.Cols.Contains("k_typ_pkv")) {
                c1FlexGrid2.Cols["k_typ_pkv"].Caption = StringResource.GetString("strCFI");
                c1FlexGrid2.Cols["k_typ_pkv"].DataMap = htPKV;
            }
            if (c1FlexGrid2.Cols.Contains("k_dodavatel")) {
                c1FlexGrid2.Cols["k_dodavatel"].Caption = StringResource.GetString("strSubSupplier");
                c1FlexGrid2.Cols["k_dodavatel"].Width = 150;
                c1FlexGrid2.Cols["k_dodavatel"].DataMap = htDodavatele;
            }
            if (c1FlexGrid2.Cols.Count > 0) c1FlexGrid2.Cols[0].Width = 15;
        }

        /// <summary>
        /// Umozneni vyberu etapy pro subdodavky.
        /// </summary>
        /// <remarks>
        /// Zapracovana procedura, ktera umozni i vyber etapy v subdodavkach.
        /// </remarks>
        [Modify("XX", "30.11.2004", TypUpravy.Doplneni)]
        private void button10_Click(object sender, EventArgs e) {
            // Grid row 0 is the header, so Row - 1 indexes the subdelivery table ds.Tables[2].
            // Nothing happens if no row is found, or if k_typ_pkv does not map to a byte.
            DataRow dr = najdiRow(ds.Tables[2], c1FlexGrid2.Row - 1);
            if (dr != null) {
                if (htPKVTyp[dr["k_typ_pkv"]] is byte) {
                    // A mapped value of 4 opens frmCisUtvary. Any other byte opens frmCisPartneri.
                    // Both preselect the code held in textBox4.Tag.
                    if ((byte) htPKVTyp[dr["k_typ_pkv"]] == 4) {
                        modulCiselniky.frmCisUtvary frm = new modulCiselniky.frmCisUtvary();
                        try {
                            // A Tag that Convert.ToInt32 cannot parse is ignored by the empty
                            // catch, leaving KodVety as the form set it.
                            frm.pgsCisUtvary1.KodVety = Convert.ToInt32(textBox4.Tag);
                        }
                        catch {}
                        // The picked code is written back through nastavTag only when the dialog
                        // closes with OK; Cancel leaves textBox4 unchanged.
                        if (frm.ShowDialog() == DialogResult.OK) nastavTag(textBox4, frm.pgsCisUtvary1.KodVety);
                    }
                    else {
                        modulCiselniky.frmCisPartneri frm = new modulCiselniky.frmCisPartneri();
                        try {
                            frm.pgsCisPartneri1.KodVety = Convert.ToInt32(textBox4.Tag);
                        }
                        catch {}
                        if (frm.ShowDialog() == DialogResult.OK) nastavTag(textBox4, frm.pgsCisPartneri1.KodVety);
                    }
                }
            }
        }
    }
}
