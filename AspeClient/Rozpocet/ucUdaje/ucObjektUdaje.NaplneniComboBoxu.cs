/*
 * Decides whether the control's data have changed, saves addenda, clears dates, swaps suppliers on
 * a stage and fills the parameter sub-control's combo boxes from data of the current variant.
 * Changed and Changed_Dodatky ask the addenda control, which is looked up as the first control on
 * the addenda tab. The cost-level combo depends on the impact-list combo: each selection change
 * re-runs NaplnComboBoxSeznamCU, which filters the cached DataSetCU. ZmenaDodavatele compares row
 * values with the stored old values and then stores the current ones for the next call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using C1.Win.C1Input;
using AspeClient.Rozpocet.ucUdaje.Obj;
using AspeClient.Tools;
using C1.Win.C1TrueDBGrid;

namespace AspeClient.Rozpocet.ucUdaje
{
    public partial class ucObjektUdaje : ucUdajeBase, AspeClient.modulAspe.UzitecneTridy.Subdodavky.IUdajeHlavni
    {
        #region dodelano

        /// <summary>
        /// Changed
        /// </summary>
        public override bool Changed()
        {
            // Runs first so that dates switched off in the TELDAREL sub-control are already
            // cleared in VetaDT when base.Changed() is evaluated.
            AktualizujDatumyTELDAREL();

            bool jeZmena = false;

            // Without a control on the addenda tab, only the base check and the _boolJeZmena flag
            // count.
            if (this.tabPageDodatky.Controls.Count > 0)
            {
                AspeClient.MR.dodatky.Dodatky myDodatekControl = this.tabPageDodatky.Controls[0] as AspeClient.MR.dodatky.Dodatky;
                // The || short-circuits, so once base.Changed() is true the addenda control's
                // _DataZmenena is not called.
                jeZmena = base.Changed() || myDodatekControl._DataZmenena() || _boolJeZmena;
            }
            else
            {
                jeZmena = base.Changed() || _boolJeZmena;
            }
            return jeZmena;
        }

        public bool Changed_Dodatky()
        {
            // Returns false when the addenda tab holds no control; otherwise it returns the
            // addenda control's own change flag.
            return (this.tabPageDodatky.Controls.Count > 0 && (this.tabPageDodatky.Controls[0] as AspeClient.MR.dodatky.Dodatky)._DataZmenena());
        }

        public bool UlozDodatky()
        {
            // Saves only when the tab holds a control; false is returned both when there is
            // nothing to save and when _UlozDodatek reports false.
            return (this.tabPageDodatky.Controls.Count > 0 && (this.tabPageDodatky.Controls[0] as AspeClient.MR.dodatky.Dodatky)._UlozDodatek());
        }
        #endregion dodelano

        /// <summary>
        /// setrzeni datumu dle platne: je-li v platne vypnout datum, jinak vuse jen az na konec okna individualnihoTELDAREL
        /// </summary>
        public void AktualizujDatumyTELDAREL()
        {
            // Applies only with the TELDAREL or NDSZAK module flag; the sub-control's selection
            // flags decide whether the acceptance date and its legal-force date stay in row 0 of
            // VetaDT or become DBNull.
            if (Tools.SdileneObjekty.ModulASPESpravce.TELDAREL || Tools.SdileneObjekty.ModulASPESpravce.NDSZAK)
            {
                // The null check lets this run before the TELDAREL sub-control exists, leaving the
                // dates untouched.
                if (this.ucObjTELDAREL1 != null && !this.ucObjTELDAREL1.selectedDatumKolaudace)
                {
                    VetaDT.Rows[0]["teldarel_kolaudace"] = System.DBNull.Value;
                }

                if (this.ucObjTELDAREL1 != null && !this.ucObjTELDAREL1.selectedDatumPravoplatnostKolaudace)
                {
                    VetaDT.Rows[0]["teldarel_KR_pplat"] = System.DBNull.Value;
                }
            }
        }
        /// <summary>
        /// Udalost na ztrate focusu u datumu
        /// - pokud datume ve svem value prazdne tak null, jinak se pokusi napravit dle default stylu a pokud to projde tak ulozi = pouze nementi
        /// </summary>
        public void AktualizujDatumy()
        {
            // Calls the two Validated handlers directly with placeholder sender and arguments, so
            // both dates are processed as on a focus loss, start date first.
            c1DateEditZahajeni_Validated(new object(), new System.EventArgs());
            c1DateEditDokonceni_Validated(new object(), new System.EventArgs());
            
        }

        /// <summary>
        /// Metoda dle potřeby zobrazí dialog pro změnu dodvatelů. V případě odpovědi Ano
        /// se změní dodavatel (typ pkv) všem prvkům v dané etapě
        /// </summary>
        public void ZmenaDodavatele()
        {
            // For a new record nothing happens: no dialog, no server call and no update of the
            // stored old values.
            if (isNew()) return;

            // dlg stays Cancel when neither the pkv type nor the supplier changed, so only the
            // old-value update at the end runs.
            DialogResult dlg = DialogResult.Cancel;
            AspeClient.Rozpocet.ucUdaje.Obj.frmZmenaDodavateleDlg frmDlgZmenaDodavatele = new AspeClient.Rozpocet.ucUdaje.Obj.frmZmenaDodavateleDlg();

           
            // A changed k_typ_pkv asks the user; a change of k_dodavatel alone counts as Yes
            // without a dialog, with chkZachOC unchecked. Example: type unchanged, supplier
            // changed from 5 to 7, so dlg is Yes and zachovej_oc is 0.
            if (!object.Equals(this.old_typ_pkv, this.Row0["k_typ_pkv"]))
            {
                dlg = frmDlgZmenaDodavatele.ShowDialog();
            }
            // Zmena dodavatele
            else if (!object.Equals(this.old_k_dodadvatel, this.Row0["k_dodavatel"]))
            {
                dlg = DialogResult.Yes;
                frmDlgZmenaDodavatele.chkZachOC.Checked = false;
            }
            
            if (dlg == DialogResult.Yes)
            {
                // The checkbox state is passed to the server as 1 or 0.
                int zachovej_oc = (frmDlgZmenaDodavatele.chkZachOC.Checked ? 1 : 0);
              (this.Aktualni_IPrvek as AspeServer.Interface.IEtapa).ZamenaDodavateluNaObjektech(zachovej_oc, this.Row0["k_typ_pkv"], this.Row0["k_dodavatel"]);
              // Runs only after the server call has replaced the suppliers on the stage's objects
              // with the row's type and supplier.
              this.AkcePrepocetSaveRefresh();
            }
            else if (dlg == DialogResult.No)
            {
                // On No, type and supplier are both cleared, but only when a type is set.
                if (this.Row0["k_typ_pkv"] != System.DBNull.Value)
                {
                    this.Row0["k_typ_pkv"] = System.DBNull.Value;
                    this.Row0["k_dodavatel"] = System.DBNull.Value;
                }
            }
            // Stored whatever the outcome, so the next call compares against the values as they
            // stand now, including cleared ones.
            this.old_typ_pkv = this.Row0["k_typ_pkv"];
            this.old_k_dodadvatel = this.Row0["k_dodavatel"];
            
        }

        private void NastavVlajku(object povolenAltJazyk, object kodJazyka)
        {
            // The alternative-language description, its label and panel2 are shown only when the
            // flag is non-null and true; otherwise all three are hidden.
            if (povolenAltJazyk != DBNull.Value && Convert.ToBoolean(povolenAltJazyk))
            {
                // A non-int code, such as DBNull, falls back to CZ without asking the server.
                if (kodJazyka is int)
                {
                    DataSet ds = Tools.SdileneObjekty.AspeServer.VratDetailyJazyku((int)kodJazyka);
                    // The "kod" of the first returned row decides the label: codes 1 to 5 each get
                    // their own two-letter text, and any other value gets CZ.
                    switch ((int)ds.Tables[0].Rows[0]["kod"])
                    {
                        case 1:
                            this.lblZnakJaz.Text = "CZ";
                            break;
                        case 2:
                            this.lblZnakJaz.Text = "SK";
                            break;
                        case 3:
                            this.lblZnakJaz.Text = "EN";
                            break;
                        case 4:
                            this.lblZnakJaz.Text = "GE";
                            break;
                        case 5:
                            this.lblZnakJaz.Text = "FR";
                            break;
                        default:
                            this.lblZnakJaz.Text = "CZ";
                            break;
                    }
                }
                else
                {
                    this.lblZnakJaz.Text = "CZ";
                }
                this.textBoxAngPopis.Visible = true;
                this.lblZnakJaz.Visible = true;
                this.panel2.Visible = true;
            }
            else
            {
                this.textBoxAngPopis.Visible = false;
                this.lblZnakJaz.Visible = false;
                this.panel2.Visible = false;
            }
        }
        /// <summary>
        /// minus - zatim jen v programu spustene ze zakazky
        /// </summary>
        private void NaplnComboBoxSazeb()
        {
            // The variant's rate table goes straight into the combo, without an empty first entry.
            DataTable dt = this.AktVarianta.VratSazbyZeZakazkyTab();
            this.ucObjektParam.comboBoxSazba.FillCombo(dt);
        }

        /// <summary>
        /// Naplni combo boxu pro seznamy dopadu ze zakazky
        /// </summary>
        private void NaplnComboBoxSeznamDZ()
        {
            DataTable dt = this.AktVarianta.VratSeznamDostupnychDZ();
            // A first row with DBNull value and the "no link" resource text is inserted at
            // position 0, so the user can pick no impact list.
            DataRow dr = dt.NewRow();
            dr["hodnota"] = System.DBNull.Value;
            dr["popis"] = StringResource.GetString("strBezVazbyNaDZ");
            dt.Rows.InsertAt(dr, 0);
            this.ucObjektParam.aspeDbComboSeznamDZ.FillCombo(dt);
        }

        /// <summary>
        /// Pokud je cerpani zapocitatelny_EU, pak zobrazi AKTIVITU
        /// </summary>
        private void ZobrazitAktivitySELDARO()
        {
            // The flag is raised for the whole fill and lowered at the end; if an exception
            // escapes, it stays raised.
            probihaInicializaceAktivityPol = true;

            this.ucObjektParam.aspEdbComboAktivita.Items.Clear();

            // The query returns pocet_aktivit raised by one and both flags with null turned into
            // 0. Example: a stored count of 2 comes back as 3.
            DataSet dsVlastnosti = ((AspeServer.Interface.IPrvek)this.AktVarianta).VratVlastnosti(new string[] { "isnull(pocet_aktivit,0)  + 1 as pocet_aktivit", "isnull(financovani_CEF,0) as financovani_CEF, isnull(cerp_zapocitatelne,0) as cerp_zapocitatelne" });

            // The activity combo is shown only when both cerp_zapocitatelne and financovani_CEF
            // are true.
            if (Convert.ToBoolean(dsVlastnosti.Tables[0].Rows[0]["cerp_zapocitatelne"]) && Convert.ToBoolean(dsVlastnosti.Tables[0].Rows[0]["financovani_cef"]))
            {

                if (dsVlastnosti.Tables[0].Rows[0]["pocet_aktivit"] != System.DBNull.Value)
                {
                    // Loops from 0 to the returned count inclusive: index 0 adds "not assigned", 1
                    // to 6 add the matching activity, higher indexes add nothing. Example:
                    // returned count 3 gives four items, "not assigned" and activities 1 to 3.
                    for (int i = 0; i <= Convert.ToInt32(dsVlastnosti.Tables[0].Rows[0]["pocet_aktivit"]); i++)
                    {
                        switch (i)
                        {
                            case 0:
                                this.ucObjektParam.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivitaNezarazeno"));
                                break;
                            case 1:
                                this.ucObjektParam.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita1"));
                                break;
                            case 2:
                                this.ucObjektParam.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita2"));
                                break;
                            case 3:
                                this.ucObjektParam.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita3"));
                                break;
                            case 4:
                                this.ucObjektParam.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita4"));
                                break;
                            case 5:
                                this.ucObjektParam.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita5"));
                                break;
                            case 6:
                                this.ucObjektParam.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita6"));
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    this.ucObjektParam.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivitaNezarazeno"));
                }

                this.ucObjektParam.lAktivita.Visible = true;
                this.ucObjektParam.aspEdbComboAktivita.Visible = true;

                // Stored activity types are shifted by one because index 0 is "not assigned":
                // def_typ_aktivita 0 selects index 1; null or negative selects index 0.
                if (VetaDT.Rows[0]["def_typ_aktivita"] != System.DBNull.Value && Convert.ToInt32(VetaDT.Rows[0]["def_typ_aktivita"]) >= 0)
                {
                    this.ucObjektParam.aspEdbComboAktivita.SelectedIndex = (int)VetaDT.Rows[0]["def_typ_aktivita"] + 1;
                }
                else
                {
                    this.ucObjektParam.aspEdbComboAktivita.SelectedIndex = 0;
                }
            }
            else
            {
                this.ucObjektParam.lAktivita.Visible = false;
                this.ucObjektParam.aspEdbComboAktivita.Visible = false;
                // The hidden combo is left with no selection.
                this.ucObjektParam.aspEdbComboAktivita.SelectedIndex = -1;
            }

            probihaInicializaceAktivityPol = false;
        }

        /// <summary>
        /// Naplni combo boxu pro ciselnik FENMEREN
        /// </summary>
        private void NaplnComboBoxFENMEREN()
        {
            DataTable dt = this.AktVarianta.VratSeznamCiselnikuFENMEREN();
            // As with the impact lists, a first row with DBNull value is inserted, here with an
            // empty description.
            DataRow dr = dt.NewRow();
            dr["hodnota"] = System.DBNull.Value;
            dr["popis"] = "";
            dt.Rows.InsertAt(dr, 0);
            this.ucObjektParam.aspEdbComboFENMEREN.FillCombo(dt);
        }

        /// <summary>
        /// DataSet CU
        /// </summary>
        private DataSet DataSetCU
        {
            get
            {
                // Loaded once per control instance and cached in dsCU; later calls reuse it and
                // nothing here reloads it.
                if (this.dsCU == null)
                {
                    DataSet ds = this.AktVarianta.VratSeznamCenovychUrovni();
                    // Table order matters: the first table becomes the cost-level list, the second
                    // the links between impact lists and their current cost levels.
                    ds.Tables[0].TableName = "d_cu";
                    ds.Tables[1].TableName = "d_dz_aktualni_cu";
                    ds.Tables["d_cu"].Columns.Add("popis", typeof(String));
                    // Renaming kod to hodnota and adding popis gives the hodnota/popis columns
                    // FillCombo receives elsewhere in this class.
                    ds.Tables["d_cu"].Columns["kod"].ColumnName = "hodnota";

                    foreach (DataRow dr in ds.Tables["d_cu"].Rows)
                    {
                        string znacka = dr["znacka"] == System.DBNull.Value ? "" : dr["znacka"].ToString().Trim();
                        string nazev = dr["nazev"] == System.DBNull.Value ? "" : dr["nazev"].ToString().Trim();
                        // Null parts become empty strings and both are trimmed, so a level with
                        // mark "A " and name "B" reads "A - B".
                        dr["popis"] = String.Format("{0} - {1}", znacka, nazev);
                    }
                    this.dsCU = ds;
                }
                return dsCU;
            }
        }

        /// <summary>
        /// Naplni coboxu seznam CU vybraneho seznamu dopadu ze zakazky
        /// </summary>
        private void NaplnComboBoxSeznamCU()
        {
            // With no impact list chosen, or no cost-level data, the cost-level combo is disabled
            // and keeps its previous items.
            if (this.ucObjektParam.aspeDbComboSeznamDZ.SelectedIndex == -1 || this.ucObjektParam.aspeDbComboSeznamDZ.SelectedValue == null || this.DataSetCU == null)
            {
                this.ucObjektParam.aspEdbComboCenovaUroven.Enabled = false;
                 return;
            }

            // Clone copies only the schema; the first row, the "current cost level" entry, is
            // added with hodnota left unset.
            DataTable dtCU = this.DataSetCU.Tables["d_cu"].Clone();
            DataRow dr = dtCU.NewRow();
            dr["popis"] = StringResource.GetString("strAktuaniCU");
            dtCU.Rows.Add(dr);

            object kDZ = this.ucObjektParam.aspeDbComboSeznamDZ.VybranaHodnotaIDBNUll;

            DataRow[] drsDZCU;
            // An int key filters the links by k_dz; any other value, such as the blank "no link"
            // entry, selects links with null k_dz.
            if (kDZ is int)
            {
                drsDZCU = this.dsCU.Tables["d_dz_aktualni_cu"].Select(String.Format("k_dz = {0}", kDZ));
            }
            else
            {
                drsDZCU = this.dsCU.Tables["d_dz_aktualni_cu"].Select("k_dz is null");
            }

            foreach (DataRow dr1 in drsDZCU)
            {
                // Each linked k_cu is looked up among the cost levels; links with no matching
                // level are skipped, and rows keep the order of the link table.
                DataRow[] drsCU = this.dsCU.Tables["d_cu"].Select(String.Format("hodnota = {0}", dr1["k_cu"]));
                if(drsCU.Length > 0)
                {
                    dtCU.LoadDataRow(drsCU[0].ItemArray, false);
                }
            }
            // AcceptChanges marks the added rows unchanged before the table is handed to the
            // combo.
            dtCU.AcceptChanges();
            this.ucObjektParam.aspEdbComboCenovaUroven.FillCombo(dtCU);
            this.ucObjektParam.aspEdbComboCenovaUroven.Enabled = true;
        }

        private void aspeDbComboSeznamDZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the cost-level list each time the impact list changes, so it shows only
            // levels linked to the new choice.
            this.NaplnComboBoxSeznamCU();
        }

        private void NaplnComboTypCeny()
        {
            // Fills the combo with the enumeration values defined for column typ_ceny of table
            // r_polozky.
            DataTable dt = Tools.SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("r_polozky", "typ_ceny");
            this.ucObjektParam.cmbTypCeny.FillCombo(dt);
        }
    }
}
