/*
 * Drives a bulk-drawing dialog built around the `flex` grid and its column-parallel filter grid
 * `c1FlexGridFiltrace`. Checkbox and textbox events refill the items, either by a percentage
 * (`narviCenuDoPolozek`) or by a quantity (`narviCenuDoPolozekProCenuPodleZbyvajicihomnozstvi`),
 * using the overdraw percentages from `c1TBProcPrecerpFakt` and `c1TBProcPrecerpProv`.
 * `prebarviRadkyPodleTypu` marks rows that exceed the allowed overdraw in pink and then always
 * calls `zobrazSchovejRows`, which shows or hides rows according to the radio buttons. OK refuses
 * any selected pink row and otherwise hands the chosen protocol's code and `dsPol` to
 * `realizace.PreberPRZRozpoctu`. The column layout, checkbox state, overdraw value and window size
 * are stored and restored through `Konfigurace`, with `nacitaSeKonfigurace` suppressing saves
 * while the grids are rebuilt.
 */
namespace AspeClient.modulRealizace.Akce
{
	using System;
	using System.Collections;
	using System.Drawing;
	using AspeClient.Tools;
	using AspeClient.SdileneCtrls;
	using System.Windows.Forms;
	using AspeClient.SdileneCtrls.C1Ex;
	using AspeSdilene;
	using AspeSdilene.Enums;
    using System.Data;
	using AspeServer;
    using AspeClient.SdileneCtrls.TextBoxs;
    using System.Linq;

	public partial class frmHromadneCerpani : AspeClient.Tools.AspeBaseForm
	{
        /// <summary>
        /// Switches between the percentage fill and the editable period columns. When checked, the
        /// percentage box is enabled, while `checkBox3` and `c1TextBox1` are disabled and the items
        /// are refilled at once. When unchecked, the period columns are reopened in yellow.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox1.Checked)
			{
				c1TextBox2.Enabled = checkBox1.Checked;
				// Clearing and disabling `checkBox3` keeps the two fill modes from being active
				// together; the else branch re-enables it only when `typ_dodatku` is not 1.
				checkBox3.Checked = !checkBox1.Checked;
				checkBox3.Enabled = false;
				c1TextBox1.Enabled = false;

				// An overdraw percentage counts only while its checkbox is ticked; otherwise 0 is
				// passed, so the fill gets no allowance over the budget.
				decimal p_fakt = chBPrecerpFakt.Checked ? Convert.ToDecimal(c1TBProcPrecerpFakt.Value) : 0;
				decimal p_prov = chBPrecerpProv.Checked ? Convert.ToDecimal(c1TBProcPrecerpProv.Value) : 0;

                // Passing -1 as the quantity argument lets the percentage value drive the fill;
                // the quantity path passes -1 for the percentage instead.
                narviCenuDoPolozek(-1, Convert.ToDecimal(c1TextBox2.Value), p_fakt, p_prov, false);

				// The period columns exist only in some grid layouts; the presence of
				// `mn_prov_obdobi` is taken as the presence of all three columns.
				if (flex.Cols.Contains("mn_prov_obdobi"))
				{
					flex.Cols["mn_prov_obdobi"].AllowEditing = false; 
					flex.Cols["mn_fakt_obdobi"].AllowEditing = false;
					flex.Cols["pr_fakt_obdobi"].AllowEditing = false;

					// Light gray marks the columns as locked; the yellow 255,255,153 used below
					// marks the same columns as editable.
					flex.Cols["mn_prov_obdobi"].Style.BackColor = System.Drawing.Color.LightGray;
					flex.Cols["mn_fakt_obdobi"].Style.BackColor = System.Drawing.Color.LightGray;
					flex.Cols["pr_fakt_obdobi"].Style.BackColor = System.Drawing.Color.LightGray;
				}
			}
			else
			{
				c1TextBox2.Enabled = false;

				if (flex.Cols.Contains("mn_prov_obdobi"))
				{
					// With `typ_dodatku` equal to 1, only `mn_prov_obdobi` is reopened, and
					// `checkBox3` keeps the disabled state set when percentage mode was turned on.
					if (typ_dodatku == 1) 
					{
						flex.Cols["mn_prov_obdobi"].AllowEditing = true; 
						flex.Cols["mn_prov_obdobi"].Style.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
					}
					else
					{
						checkBox3.Enabled = true;
						flex.Cols["mn_prov_obdobi"].AllowEditing = true; 
						flex.Cols["mn_fakt_obdobi"].AllowEditing = true;
						flex.Cols["pr_fakt_obdobi"].AllowEditing = true;

						flex.Cols["mn_prov_obdobi"].Style.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
						flex.Cols["mn_fakt_obdobi"].Style.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
						flex.Cols["pr_fakt_obdobi"].Style.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
					}
				}
			}
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
		    // Rows are recolored first, so the pink marking already uses the new overdraw setting
		    // before any refill is confirmed.
		    prebarviRadkyPodleTypu();
			if (!chBPrecerpFakt.Checked)
			{
                if (MessageBox.Show(this, AspeClient.modulRealizace.Controls.StringResource.GetString("strZruseniPrecerpani"), AspeClient.modulRealizace.Controls.StringResource.GetString("strZmenaMn"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Confirming refills the items by the quantity in `c1TextBox1`, with the
                    // percentage argument at -1, the invoicing allowance forced to 0 and the last
                    // flag true.
                    narviCenuDoPolozek(Convert.ToDecimal(c1TextBox1.Value), -1, 0, chBPrecerpProv.Checked ? Convert.ToDecimal(c1TBProcPrecerpProv.Text) : 0, true);
                }
                else
                {
                    // On Cancel the overdraw box is ticked again, so the earlier state is
                    // restored.
                    chBPrecerpFakt.Checked = true;
                }
			}
            // Runs after either answer, so the percentage box always follows the final state of
            // the checkbox.
            c1TBProcPrecerpFakt.Enabled = chBPrecerpFakt.Checked;
		}
		
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			
			// kontrola, nezda mam vybrano neco co neni (napr. kvuli filtru)
			for (int i = 1; i < flex.Rows.Count; i++) 
			{
				// `prebarviRadkyPodleTypu` sets a row's `StyleNew` colour only to pink or White,
				// so a non-white row here is one over the limit. The cast needs `vybrano` to hold
				// a bool in every data row.
				if ((flex.Rows[i].StyleNew.BackColor != System.Drawing.Color.White) && (bool)flex[i, "vybrano"])
				{
                    MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strCervenePolozky"), AspeClient.modulRealizace.Controls.StringResource.GetString("strASPE"));
					// Moves the grid cursor to the first offending row and leaves the dialog open.
					flex.Row = i;
					return;
				}
			}

			// Without the protocol dataset nothing is submitted and the dialog stays open.
			if (dsZP == null)
				return;

			// `cbZP.SelectedIndex` is used directly as a row index into `dsZP.Tables[0]`, so the
			// combo items must follow that table's row order and a selection must exist.
			realizace.PreberPRZRozpoctu((int)dsZP.Tables[0].Rows[cbZP.SelectedIndex]["kod"],  dsPol, chbSubd.Checked,_KodZPSt);

			// Setting `DialogResult` on a modal form closes it with OK.
			this.DialogResult = DialogResult.OK;
		}


		private void c1TextBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				// If the percentage value cannot be converted, the empty catch leaves the
				// allowance at 0 instead of aborting the fill.
				decimal p_fakt = 0;
				
				try
				{
					 p_fakt = chBPrecerpFakt.Checked ? Convert.ToDecimal(c1TBProcPrecerpFakt.Value) : 0;
				}
				catch {}
				
				// The quantity fill passes -1 in the percentage slot, mirroring the percentage
				// fill, which passes -1 for the quantity.
				narviCenuDoPolozekProCenuPodleZbyvajicihomnozstvi(Convert.ToDecimal(c1TextBox1.Value), -1, p_fakt, false);

				// Resetting the dirty flag stops `c1TextBox1_Leave` from applying the same value a
				// second time.
				c1TextBox1.Tag = false;
			}
		}

		private void c1TextBox2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				decimal p_fakt = chBPrecerpFakt.Checked ? Convert.ToDecimal(c1TBProcPrecerpFakt.Value) : 0;
				decimal p_prov = chBPrecerpProv.Checked ? Convert.ToDecimal(c1TBProcPrecerpProv.Value) : 0;

				// The same percentage fill as `c1TextBox2_Leave`, triggered here by Enter.
				narviCenuDoPolozek(-1, Convert.ToDecimal(c1TextBox2.Value), p_fakt, p_prov, false);
			}
		}

		private void btnZustatek_Click(object sender, System.EventArgs e)
		{
			// Ticking `checkBox1` and showing 100 keeps the controls consistent with the fill
			// below.
			checkBox1.Checked = true;
			c1TextBox2.Value = 100;

			// The explicit call fills 100 percent with both overdraw allowances at 0 and the flag
			// set to true, whatever the overdraw checkboxes show.
			narviCenuDoPolozek(-1, 100, 0, 0, true);
		}

		/// <summary>
		/// Recomputes colour and font for every data row; the loop starts at 1, above the grid's
		/// header row. A row turns pink when `pr_celkem` exceeds 100 plus the invoicing allowance,
		/// or when its negative remainder is larger than that allowance of the budget. Example:
		/// with `mn_rozpocet` 200 and an allowance of 10, up to 20 may be overdrawn, so
		/// `mn_fakt_zbyva` of -25 (25 &gt; 20) is pink, and so is `pr_celkem` 112 (above 110).
		/// </summary>
		private void prebarviRadkyPodleTypu()
		{
            for (int i = 1; i < flex.Rows.Count; i++)
            {
                decimal p_fakt = 0;
                decimal p_prov = 0;

                if (chBPrecerpFakt.Checked)
                    p_fakt = Convert.ToDecimal(c1TBProcPrecerpFakt.Value);
                if (chBPrecerpProv.Checked)
                    p_prov = Convert.ToDecimal(c1TBProcPrecerpProv.Value);

                decimal treshold = Convert.ToDecimal(flex[i, "mn_rozpocet"]);

                if (Convert.ToDecimal(flex[i, "pr_celkem"]) > (100 + p_fakt) ||  //pokud procenta zjistena v procentu k puvodni cene celkem jsou vetsi, nez je mozne
                    0 - Convert.ToDecimal(flex[i, "mn_fakt_zbyva"]) > treshold * p_fakt/100) //pokud bych mele z nemuze zbyvat zaporne mnozstvi nad povolene procento
                {
                    flex.Rows[i].StyleNew.BackColor = Color.FromArgb(255, 200, 200);
                }
                else
                {
                    flex.Rows[i].StyleNew.BackColor = Color.White;
                }

                // Rows whose `kod` is in `drArrayPodPolozek` get an italic serif font, and all
                // other rows a regular sans-serif font, both at size 8.
                if (drArrayPodPolozek.Contains(Convert.ToInt32(flex[i, "kod"]))) 
                {
                    flex.Rows[i].Style.Font = new Font(FontFamily.GenericSerif, 8, FontStyle.Italic);
                }
                else {
                    flex.Rows[i].Style.Font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
                }

            }
            // Every recolor also reapplies the visibility filter, which may clear `vybrano` on
            // rows it hides.
            zobrazSchovejRows();
		}

		private void c1TextBox3_Validated(object sender, System.EventArgs e)
		{
			prebarviRadkyPodleTypu();
		}

		private void c1TextBox3_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
				{
				prebarviRadkyPodleTypu();
				}

		}

		/// <summary>
		/// Applies the radio-button filter to each data row. `radioButton1` keeps only rows where
		/// `mn_fakt_dosud` is above `mn_rozpocet`. `radioButton3` keeps rows still below the budget
		/// plus the invoicing allowance; for example, budget 100 with allowance 10 hides a row from
		/// 110 on. Any other choice shows every row. Rows hidden by these quantity tests keep their
		/// `vybrano` value.
		/// </summary>
		private void zobrazSchovejRows()
		{
			for (int i = 1; i < flex.Rows.Count; i++)
			{
				if (radioButton1.Checked)
				{
					if (Convert.ToDecimal(flex[i,"mn_fakt_dosud"]) <= Convert.ToDecimal(flex[i, "mn_rozpocet"]))
						flex.Rows[i].Visible = false;
					else
					{
						flex.Rows[i].Visible = true;
						// In every branch, when `RozlisovatZapocitatelne` is set, a row whose
						// `zapocitatelne` flag differs from `ZapocitatelnyZP` is deselected and
						// hidden. A non-bool cell counts as true.
						if (RozlisovatZapocitatelne && (flex[i, "zapocitatelne"] is bool ? Convert.ToBoolean(flex[i, "zapocitatelne"]) : true) != ZapocitatelnyZP)
						{
							flex[i, "vybrano"] = false;
							flex.Rows[i].Visible = false;
						}
					}
				}
				else if (radioButton3.Checked)
				{
					decimal p_fakt = 0;
					if (chBPrecerpFakt.Checked)
					{
						p_fakt = Convert.ToDecimal(c1TBProcPrecerpFakt.Value);
					}

					if (Convert.ToDecimal(flex[i,"mn_fakt_dosud"]) >= Convert.ToDecimal(flex[i, "mn_rozpocet"]) + Convert.ToDecimal(flex[i, "mn_rozpocet"])*Convert.ToDecimal(p_fakt)/100)
						flex.Rows[i].Visible = false;
					else
					{
						flex.Rows[i].Visible = true;
                        if (RozlisovatZapocitatelne && (flex[i, "zapocitatelne"] is bool ? Convert.ToBoolean(flex[i, "zapocitatelne"]) : true) != ZapocitatelnyZP)
                        {
							flex[i, "vybrano"] = false;
							flex.Rows[i].Visible = false;
						}
					}
				}
				else
				{
					flex.Rows[i].Visible = true;
					if (RozlisovatZapocitatelne && (flex[i, "zapocitatelne"] is bool ? Convert.ToBoolean(flex[i, "zapocitatelne"]) : true) != ZapocitatelnyZP)
					{
						flex[i, "vybrano"] = false;
						flex.Rows[i].Visible = false;
					}
				}
			}
		}

		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each radio change first runs `btnNic_Click`, and only the newly checked button
			// recolors and refilters. The pair of events from switching buttons therefore
			// refilters once.
			btnNic_Click(btnNic, null);
			if (radioButton1.Checked)
				prebarviRadkyPodleTypu();
		}

		private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
		{
			btnNic_Click(btnNic, null);
			if (radioButton3.Checked)
				prebarviRadkyPodleTypu();
		}

		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			btnNic_Click(btnNic, null);
			if (radioButton2.Checked)
				prebarviRadkyPodleTypu();
		}

        private void frmHromadneCerpani_Load(object sender, EventArgs e)
        {
            // Both codes start at -1, meaning none. The tree node type decides whether `kod` is an
            // object or a protocol.
            kodObjektu = -1;
            kodZP = -1;
            int kodZPVybr=-1;
            if (typ == TYP_UZLU.OBJEKT)
                kodObjektu = kod;
            if (typ == TYP_UZLU.ZPR)
            {
                kodZP = kod;
                kodZPVybr = kod;
                // For a protocol node, the object comes from the `k_etapa` column of
                // `z_zjist_prot`; the query must return at least one row.
                kodObjektu = (int)varianta.VratVlastnostiZTabulky("z_zjist_prot", new string[] { "k_etapa" }, ("kod = " + kod)).Tables[0].Rows[0][0];
            }
            object rozlisovatStornoZP = varianta.VratVlastnost("rozlisovat_stornoZP");
            // Only a stored bool true enables the storno distinction; null or any other type
            // yields false.
            RozlisovatStornoZP = rozlisovatStornoZP is bool && (bool)rozlisovatStornoZP;
            if (kodObjektu > 0)
                vyberObjektu1.KodObjektu = kodObjektu;
            if (kodZPVybr > 0)
            {
                // Linear search that preselects the protocol matching the node; `dsZP` must
                // already be loaded at this point.
                for (int i = 0; i < dsZP.Tables[0].Rows.Count; i++)
                {
                    if ((int)dsZP.Tables[0].Rows[i]["kod"] == kodZPVybr)
                    {
                        cbZP.SelectedIndex = i;
                        break;
                    }
                }
            }

            // The default view is the filter for rows within the limit, set through
            // `radioButton3`.
            radioButton3.Checked = true;

            //rozlisení kontrastního Zp
            if (rBStornoZP.Checked)
            {
                checkBox1.Enabled = false;
                checkBox3.Enabled = false;
                cBZPStorno.Enabled = true;
                NactiComboStornoZP();// načte přku textu do comboBoxu
                chbSubd.Enabled = false;
            }
            else
            {
                
                checkBox1.Enabled = true;
                checkBox3.Enabled = true;
                cBZPStorno.Enabled = false;
                chbSubd.Enabled = true;
                //filtrace
                var val = Konfigurace.VratKonfiguraci(string.Format("{0}.{1}", "FiltrHC", "nastaveni"));
                if (val is bool)
                    AutoSearch = Convert.ToBoolean(val);
                else
                    AutoSearch = false;
            }
        }

        #region FG konfigurace
        /// <summary>
        /// Snapshots the columns of `c1FlexGridFiltrace`, not of `flex`, as `SloupecGridu` entries
        /// that `nactiKonfiguraci` can rebuild both grids from.
        /// </summary>
        private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
        {
            ArrayList pom = new ArrayList();

            int i = 0;
            foreach (C1.Win.C1FlexGrid.Column sloupec in c1FlexGridFiltrace.Cols)
            {
                SloupecGridu sloupecGridu = new SloupecGridu();

                switch (sloupec.Caption)
                {
                    case "Mn. ZBV":
                        // For these two captions, the stored id and title depend on whether
                        // `CerpatVsechny` is set or `dodatek` is an int. When neither holds, the
                        // two columns swap `mn_rozpocet` and `mn_rozpocet_puv`.
                        if (!(CerpatVsechny || dodatek is int))
                        {
                            sloupecGridu.id = "mn_rozpocet_puv";
                            sloupecGridu.nazev_sloupce = AspeClient.modulRealizace.Controls.StringResource.GetString("strMnRozpPuv");
                        }
                        else
                        {
                            sloupecGridu.id = "mn_rozpocet";
                            sloupecGridu.nazev_sloupce = AspeClient.modulRealizace.Controls.StringResource.GetString("strMNRozp");
                        }
                        break;

                    case "Mn. rozpočet původní":
                        if (!(CerpatVsechny || dodatek is int))
                        {
                            sloupecGridu.id = "mn_rozpocet";
                            sloupecGridu.nazev_sloupce = AspeClient.modulRealizace.Controls.StringResource.GetString("strMNRozp");
                        }
                        else
                        {
                            sloupecGridu.id = "mn_rozpocet_puv";
                            sloupecGridu.nazev_sloupce = AspeClient.modulRealizace.Controls.StringResource.GetString("strMnRozpPuv");
                        }
                        break;
                    default:
                        sloupecGridu.nazev_sloupce = sloupec.Caption;
                        sloupecGridu.id = sloupec.Name;
                        break;
                }
                // Visibility, width, data type and alignment are copied so that a restore
                // reproduces the layout exactly.
                sloupecGridu.visible = sloupec.Visible;
                sloupecGridu.iSirkaSloupce = sloupec.Width;
                sloupecGridu.DataType = sloupec.DataType;
                sloupecGridu.TextAlign = sloupec.TextAlign;
                
                pom.Add(sloupecGridu);

                i += 1;
            }
            
            return pom;
        }
        
        //konfigurace
        private void NactiJesteKonfiguraci()
        {
            int iVyska, iSirka;

            #region obj_konfig

            // Each setting is read in its own try, so a missing or wrongly typed value falls back
            // on its own. The unboxing cast to `CheckState` fails for anything other than a stored
            // `CheckState`, which leaves the box checked.
            try
            {
                obj_konfig = Konfigurace.VratKonfiguraci("HromCerpani_check", false);
                chbSubd.CheckState = (CheckState)obj_konfig;
            }
            catch (Exception)
            {
                chbSubd.CheckState = CheckState.Checked;
            }

            try
            {
                obj_konfig = Konfigurace.VratKonfiguraci("HromCerpani_hodnota", false);
                c1TBProcPrecerpFakt.Value = Convert.ToDecimal(obj_konfig);
            }
            catch (Exception)
            {
                // The fallback overdraw percentage is 10000.
                c1TBProcPrecerpFakt.Value = 10000;
            }

            //nactu rozmer, okno se otevře v posledním zvoleném rozměru
            iVyska = Size.Height;
            iSirka = Size.Width;
            try
            {
                obj_konfig = Konfigurace.VratKonfiguraci("Hrom_cerpaniSize_H", false); 
                iVyska = Convert.ToInt32(obj_konfig);
            }
            catch (Exception) 
            {
                iVyska = Size.Height;
            }
            try
            {
                obj_konfig = Konfigurace.VratKonfiguraci("Hrom_cerpaniSize_W", false);
                iSirka = Convert.ToInt32(obj_konfig);
            }
            catch (Exception) 
            {
                iSirka = Size.Width;
            }
            //nastavím velikost
            if (iSirka > 0 && iVyska > 0)
            {
                Size = new Size(iSirka, iVyska);
            }
            #endregion
        }
        //Aktualizace konfigurace
        private void UlozJesteKonfiguraci()
        {
            // Writes the same four keys that `NactiJesteKonfiguraci` reads, but not while
            // `Nacitase` is set.
            if (!Nacitase)
            {
                Konfigurace.ZapisKonfiguraci("HromCerpani_check", chbSubd.CheckState, true);
                Konfigurace.ZapisKonfiguraci("HromCerpani_hodnota", c1TBProcPrecerpFakt.Value, true);

                Konfigurace.ZapisKonfiguraci("Hrom_cerpaniSize_H", Size.Height, true);
                Konfigurace.ZapisKonfiguraci("Hrom_cerpaniSize_W", Size.Width, true);
            }
        }

        private void nactiKonfiguraci()
        {
            // While this flag is set, `flex_AfterResizeColumn` does not save, so rebuilding the
            // columns cannot overwrite the stored layout.
            nacitaSeKonfigurace = true;

            ArrayList sloupceGridu_z_konfigurace = new ArrayList();
            try
            {
                // The key depends on `CerpatVsechny` in the same way as in `ulozKonfiguraci`, so
                // each mode keeps its own layout.
                if (CerpatVsechny)
                {
                    obj_konfig = Konfigurace.VratKonfiguraci("HromCerpaniV2", false);
                }
                else
                {
                    obj_konfig = Konfigurace.VratKonfiguraci("HromCerpaniR2", false);
                }
            }
            catch (Exception)
            {
                obj_konfig = null;
            }

            if (obj_konfig != null)
            {
                try
                {
                    sloupceGridu_z_konfigurace = (ArrayList)obj_konfig;
                }
                catch (Exception)
                {
                    // A failed cast leaves the list as the empty one created above, so the count
                    // check below fails and the grids are left as they are.
                    obj_konfig = null;
                }
                if (sloupceGridu_z_konfigurace.Count > 0) confReadSucc = true;
            }

            if (confReadSucc)
            {
                //vyčistím flexgrid
                flex.Cols.RemoveRange(0, flex.Cols.Count);
                // Both grids are emptied and rebuilt in the same order, so column indices match
                // between them, which `flex_AfterResizeColumn` relies on.
                flex.Clear();

                c1FlexGridFiltrace.Cols.RemoveRange(0, c1FlexGridFiltrace.Cols.Count);
                c1FlexGridFiltrace.Clear();

                #region init
                foreach (SloupecGridu sloupceX in sloupceGridu_z_konfigurace)
                {
                    #region vytvorit prislusny pocet sloupcu, poloz. FlexGridu
                    //hlavni FG
                    //prida sloupec
                    C1.Win.C1FlexGrid.Column column = flex.Cols.Add();
                    //naplni vlastnostmi
                    column.Name = sloupceX.id;
                    column.Caption = sloupceX.nazev_sloupce;
                    column.TextAlign = sloupceX.TextAlign;
                    column.Width = sloupceX.iSirkaSloupce;
                    column.Visible = sloupceX.visible;

                    column.DataType = sloupceX.DataType;
                    // `UserData` keeps the `SloupecGridu` the column was built from.
                    column.UserData = sloupceX;
                    //FILTRACE FG
                    //prida sloupec
                    C1.Win.C1FlexGrid.Column columnF = c1FlexGridFiltrace.Cols.Add();
                    //naplni vlastnostmi
                    columnF.Name = sloupceX.id;
                    columnF.Caption = sloupceX.nazev_sloupce;
                    columnF.TextAlign = sloupceX.TextAlign;
                    columnF.Width = sloupceX.iSirkaSloupce;
                    columnF.Visible = sloupceX.visible;

                    columnF.DataType = sloupceX.DataType;
                    columnF.UserData = sloupceX;
                    #endregion
                }
                #endregion
            }
            nacitaSeKonfigurace = false;
        }

        //uložení konfigurace do registru
        private void ulozKonfiguraci()
        {
            ArrayList arrSloupce_bunky_grid = ZjistiAktualniKonfiguraciSloupcuFlexGridu();
            // An empty snapshot is never written, so an existing stored layout survives.
            if (arrSloupce_bunky_grid.Count > 0)
            {
                if (CerpatVsechny)
                {
                    Konfigurace.ZapisKonfiguraci("HromCerpaniV2", arrSloupce_bunky_grid, true);
                }
                else
                {
                    Konfigurace.ZapisKonfiguraci("HromCerpaniR2", arrSloupce_bunky_grid, true);
                }
            }
        }
        #endregion
        #region FG-Event
        private void flex_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Widths are mirrored by index, which holds only while both grids have the same column
            // order.
            c1FlexGridFiltrace.Cols[e.Col].Width = flex.Cols[e.Col].Width;
            if (!nacitaSeKonfigurace)
            {
                ulozKonfiguraci();
            }
        }

        private void flex_AfterSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e)
        {
            // Sorting moves rows, so colours and visibility are recomputed for the new row order.
            prebarviRadkyPodleTypu();
        }

         private void c1TextBox1_Leave(object sender, EventArgs e)
        {
            // `Tag` works as a dirty flag: `Enter` clears it, `TextChanged` sets it, and the Enter
            // key or leaving the box applies the value and clears it. A value is therefore applied
            // only when it was edited and not already applied.
            if (c1TextBox1.Tag is bool && (bool)c1TextBox1.Tag)
            {
                decimal p_fakt = 0;

                try
                {
                    p_fakt = chBPrecerpFakt.Checked ? Convert.ToDecimal(c1TBProcPrecerpFakt.Value) : 0;
                }
                catch { }

                narviCenuDoPolozekProCenuPodleZbyvajicihomnozstvi(Convert.ToDecimal(c1TextBox1.Value), -1, p_fakt, false);

                c1TextBox1.Tag = false;
            }
        }

        private void c1TextBox2_Leave(object sender, EventArgs e)
        {
            // Unlike `c1TextBox1`, leaving this box refills the items every time, whether or not
            // the text changed.
            decimal p_fakt = chBPrecerpFakt.Checked ? Convert.ToDecimal(c1TBProcPrecerpFakt.Value) : 0;
            decimal p_prov = chBPrecerpProv.Checked ? Convert.ToDecimal(c1TBProcPrecerpProv.Value) : 0;

            narviCenuDoPolozek(-1, Convert.ToDecimal(c1TextBox2.Value), p_fakt, p_prov, false);
            // Redraws the grid so the refilled values show at once.
            flex.Refresh();
        }

        private void c1TextBox1_TextChanged(object sender, EventArgs e)
        {
            c1TextBox1.Tag = true;
        }

        private void c1TextBox1_Enter(object sender, EventArgs e)
        {
            c1TextBox1.Tag = false;
        }

        private void flex_AfterDragColumn(object sender, C1.Win.C1FlexGrid.DragRowColEventArgs e)
        {
            // A dragged column order is saved at once, with no check of the loading flag.
            ulozKonfiguraci();
        }
        #endregion
    }
}
