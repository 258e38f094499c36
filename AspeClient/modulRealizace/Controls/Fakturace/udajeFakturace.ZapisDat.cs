/*
 * The DS getter copies the invoice form's controls into the first row of the dataset's first table
 * and returns the same dataset. Empty date values become DBNull, either directly or through
 * zaridDBNull. NacitamData is true while the getter writes and is reset just before it returns.
 * After the header fields, the current flex grid row goes to vypocetFakturace2.UlozData, then
 * vymenData runs. Zmeneno and _confDPH only forward to the fields zmeneno and _conf, and _conf's
 * three rates are written as sazba1 to sazba3.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using C1.Win.C1TrueDBGrid;
using AspeClient.modulCiselniky;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.TabControls;
using ICSharpCode.SharpZipLib;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.Tools;
using AspeShared.Fakturace;
using static AspeSdilene.Tools;

namespace AspeClient.modulRealizace.Controls.Fakturace
{
    public partial class udajeFakturace : ProVypocetFA
    {
        //jestli jsou data zmenena
        public override bool Zmeneno
        {
            get { return zmeneno; }
            set { zmeneno = value; }
        }

        /// <summary>
        /// Returns and replaces _conf itself. DS reads dph1 to dph3 from whatever object is
        /// assigned here at the moment it is read.
        /// </summary>
        public override AspeShared.Fakturace.Conf _confDPH
        {
            get { return _conf; }
            set { _conf = value; }
        }


        public int? RokRozpisuZdrojuVELNEVIO { get; private set; }


        /// <summary>
        /// Reading this property has side effects. Each read rewrites the header row, moves focus,
        /// and calls UlozData and vymenData, so a second read repeats all of that.
        /// </summary>
        public DataSet DS
        {
            get
            {
                NacitamData = true;

                // An empty contract date picker stores DBNull, which keeps a stale date from
                // remaining in the row.
                if (c1DateDatumSmlouvy.Value != null)
                    ds.Tables[0].Rows[0]["datum_smlouvy"] = c1DateDatumSmlouvy.Value;
                else
                    ds.Tables[0].Rows[0]["datum_smlouvy"] = DBNull.Value;

                if (c1DateDatumSmlouvyObj.Value != null)
                    ds.Tables[0].Rows[0]["datum_smlouvy_obj"] = c1DateDatumSmlouvyObj.Value;
                else
                    ds.Tables[0].Rows[0]["datum_smlouvy_obj"] = DBNull.Value;

                // The id becomes DBNull only outside TELDAREL mode. In TELDAREL mode an empty box is stored
                // as an empty string.
                if (!ModulASPESpravce.TELDAREL && tbID.txtBox.Text == "")
                    ds.Tables[0].Rows[0]["id"] = DBNull.Value;
                else
                    ds.Tables[0].Rows[0]["id"] = tbID.txtBox.Text;

                ds.Tables[0].Rows[0]["isprofin"] = tb_isprofin.txtBox.Text;
                ds.Tables[0].Rows[0]["ks"] = aspeTextBox11.Text;
                ds.Tables[0].Rows[0]["ss"] = aspeTextBox14.Text;
                ds.Tables[0].Rows[0]["smlouva"] = tb_smlouva.Text;
                ds.Tables[0].Rows[0]["smlouva_objednatel"] = tb_za_objednatele.Text;
                ds.Tables[0].Rows[0]["fce_zhotovitel"] = c1TextBox39.Text.Trim();
                ds.Tables[0].Rows[0]["za_zhotovitele"] = c1TextBox40.Text;
                ds.Tables[0].Rows[0]["za_objednatele"] = c1TextBox38.Text;
                ds.Tables[0].Rows[0]["fce_objednatel"] = c1TextBox37.Text;
                ds.Tables[0].Rows[0]["fa_obd"] = tb_fak_obd.Text;
                // Month and year come from the issue date picker and are zero-padded. Month 3
                // becomes "03", and a three-digit year gets one leading zero to make four digits.
                ds.Tables[0].Rows[0]["mesic"] = Convert.ToDateTime(aspeDateTimePicker1.box.Value).Month.ToString().PadLeft(2, '0');
                ds.Tables[0].Rows[0]["rok"] = Convert.ToDateTime(aspeDateTimePicker1.box.Value).Year.ToString().PadLeft(4, '0');
                ds.Tables[0].Rows[0]["vystaveni"] = aspeDateTimePicker1.box.Value.Date;
                ds.Tables[0].Rows[0]["vystaveni_tisk"] = zaridDBNull(dt_vystaveni.Value);

                //por.cislo
                if (c1TextBox1.Text != string.Empty)
                    ds.Tables[0].Rows[0]["por_cislo"] = c1TextBox1.Text;

                //zadani
                if (cb_typ_zadani.SelectedIndex >= 0)
                {
                    ds.Tables[0].Rows[0]["typ_zadani"] = cb_typ_zadani.SelectedIndex;
                }

                // The checkbox is stored as the integer 1 or 0, not as a boolean.
                if (chBNEzaokrouhlovatDPH.Checked)
                {
                    ds.Tables[0].Rows[0]["nezaokrouhlovat_dph"] = 1;
                }
                else
                {
                    ds.Tables[0].Rows[0]["nezaokrouhlovat_dph"] = 0;
                }

                // Both keys come from control Tags, not from visible text.
                ds.Tables[0].Rows[0]["k_ucet_obj2"] = button4.Tag;
                //adresar zakazka varianta
                ds.Tables[0].Rows[0]["k_varianta"] = tb_k_zakazka.Tag;

                // For firm type POD1, the left picker gives the dodavatel and the right one gives
                // the investor. Otherwise the left picker is the investor, and the right one sets
                // k_dodavatel only when typSdruzeni is nonzero; when it is zero, k_dodavatel is
                // not touched.
                if (Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.POD1)
                {
                    ds.Tables[0].Rows[0]["k_dodavatel"] = tb_k_investor1.likeTextBox.Tag;
                    ds.Tables[0].Rows[0]["k_investor"] = tbk_investorPravy.likeTextBox.Tag;
                }
                else
                {
                    if (typSdruzeni != 0)
                    {
                        ds.Tables[0].Rows[0]["k_dodavatel"] = tbk_investorPravy.likeTextBox.Tag;
                    }

                    ds.Tables[0].Rows[0]["k_investor"] = tb_k_investor1.likeTextBox.Tag;
                }


                // Index 1 marks an advance invoice and index 2 a valorizacni one. Any other index,
                // including -1, clears both flags, so the two are never true together.
                if (cBTypFa.SelectedIndex == 1)
                {
                    ds.Tables[0].Rows[0]["zalohova_f"] = true;
                    ds.Tables[0].Rows[0]["valorizacni_f"] = false;
                }
                else if (cBTypFa.SelectedIndex == 2)
                {
                    ds.Tables[0].Rows[0]["zalohova_f"] = false;
                    ds.Tables[0].Rows[0]["valorizacni_f"] = true;
                }
                else
                {
                    ds.Tables[0].Rows[0]["zalohova_f"] = false;
                    ds.Tables[0].Rows[0]["valorizacni_f"] = false;
                }

                ds.Tables[0].Rows[0]["kde"] = c1TextBox36.Text;
                ds.Tables[0].Rows[0]["spravce_fa_torlador"] = c1TBSpravceFa77.Text;
                ds.Tables[0].Rows[0]["sazba1"] = _conf.dph1;
                ds.Tables[0].Rows[0]["sazba2"] = _conf.dph2;
                ds.Tables[0].Rows[0]["sazba3"] = _conf.dph3;
                // The combo index is stored as it is, so no selection stores -1.
                ds.Tables[0].Rows[0]["prenes_DPH"] = cBTypDph.SelectedIndex;

                ds.Tables[0].Rows[0]["smlouva"] = tb_smlouva.Text;
                ds.Tables[0].Rows[0]["smlouva_objednatel"] = tb_za_objednatele.Text;
                ds.Tables[0].Rows[0]["dat_platby"] = zaridDBNull(dt_zaplaceno.Value);
                ds.Tables[0].Rows[0]["zprava_velnevio"] = zaridDBNull(dt_zprava.Value);
                ds.Tables[0].Rows[0]["odeslani"] = zaridDBNull(dt_odeslani.Value);
                ds.Tables[0].Rows[0]["splatnost"] = zaridDBNull(dt_splatnost.Value);
                ds.Tables[0].Rows[0]["zdan_obd"] = zaridDBNull(dt_zdan_obd.Value);
                ds.Tables[0].Rows[0]["var_symbol"] = tBVarSymbol1.Text;
                
                ds.Tables[0].Rows[0]["czcpa"] = tBCZCPA.Text;
                ds.Tables[0].Rows[0]["znacka"] = tb_znacka.Text;
                ds.Tables[0].Rows[0]["uc_doklad"] = tb_doklad.Text;

                DataSet dsG = ModulASPESpravce.VratGParam();
                // A missing or non-boolean velnevio parameter counts as false. In that case the note
                // is overwritten only by non-blank text, so clearing the box keeps the stored
                // note. With velnevio on, the trimmed text always replaces doplnujici_popis.
                if (!(dsG.Tables[0].Rows[0]["velnevio"] is bool) || !(bool)dsG.Tables[0].Rows[0]["velnevio"])
                {
                    // The test trims the text, but the untrimmed text is what gets stored. Text
                    // with surrounding spaces keeps those spaces in poznamka.
                    if (aspeDescriptionDDP1.txtBox.Text.Trim() != "")
                        ds.Tables[0].Rows[0]["poznamka"] = aspeDescriptionDDP1.txtBox.Text;
                }
                else
                {
                    ds.Tables[0].Rows[0]["doplnujici_popis"] = aspeDescriptionDDP1.txtBox.Text.Trim();
                }

                // The TORLADOR_CDS tab is looked up by key, and a missing key gives null, so
                // nothing here runs without that tab. When the tab is present, its leave handler
                // runs with null arguments so its pending input is applied before saving. EndEdit
                // is called only while the row is still Unchanged.
                if (tabControl1.TabPages["tabTORLADOR_CDS"] != null)
                {
                    if (tabControl1.TabPages.Contains(tabControl1.TabPages["tabTORLADOR_CDS"]))
                    {
                        this._UdajeTORLADOR_CDS.c1TextBox12_Leave(null, null);

                        if (ds.Tables[0].Rows[0].RowState == DataRowState.Unchanged)
                        {
                            ds.Tables[0].Rows[0].EndEdit();
                        }
                    }
                    else
                    {
                        if (ds.Tables[0].Rows[0].RowState == DataRowState.Unchanged)
                        {
                            ds.Tables[0].Rows[0].EndEdit();
                        }
                    }
                }

                ds.Tables[0].Rows[0]["zapocitatelne"] = Convert.ToBoolean(chBZapocitatelna.Checked);

                // Entries from dtVyctoveTypy are sorted by poradi and picked by the phase combo's
                // position. For example, index 2 takes hodnota from the third row in poradi order.
                // This relies on the combo items being listed in that same order.
                if (TELDAREL_EU_Fondy)
                {
                    if (dtVyctoveTypy != null && dtVyctoveTypy.Rows.Count > 0)
                    {
                        DataRow[] rowsTypTELDAREL = dtVyctoveTypy.Select("", "poradi");

                        if (cBFaze.SelectedIndex >= 0)
                            ds.Tables[0].Rows[0]["typ_teldarel_faze_ZP"] = rowsTypTELDAREL[cBFaze.SelectedIndex]["hodnota"];
                    }

                }

                // Moving focus here raises Leave and validation on the control that had focus
                // before, so its edit is committed before the grid row is saved.
                tb_k_zakazka.Focus();

                // Grid row n maps to table row n-1, so grid row 3 saves Rows[2]. A row of 0 or
                // less, or one past the table's row count, skips UlozData.
                if (c1FlexGrid1.Row > 0 && c1FlexGrid1.Row <= ds.Tables[1].Rows.Count)
                    vypocetFakturace2.UlozData(ds.Tables[1].Rows[c1FlexGrid1.Row - 1]);

                // vymenData runs with the current grid row and -1 even when UlozData was skipped
                // above.
                vymenData(c1FlexGrid1.Row, -1);
                NacitamData = false;
                return ds;
            }
        }

        /// <summary>
        /// Turns a null value, for example from an empty date picker, into DBNull.Value so it can
        /// be stored in a DataRow column. Any other value is returned unchanged.
        /// </summary>
        private object zaridDBNull(object val)
        {
            if (val == null)
                return DBNull.Value;
            else
                return val;
        }
    }
}
