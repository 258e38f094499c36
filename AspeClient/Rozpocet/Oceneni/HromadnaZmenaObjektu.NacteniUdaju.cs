/*
 * Fills a bulk-change form for estimate nodes with the stored values of a construction (STAVBA) or
 * an object (ETAPA). The constructor runs only outside the designer: it records the node, shows or
 * hides the tpTELDAREL tab, sets up the classification control and sets the code-list lookups by
 * user role. Its last step calls NactiUdaje. NactiUdaje first reads retention and cerpani_dodatku
 * from the variant's parent, then fills fields from the contract and variant rows or from the
 * object row. It stores MyPrvek, Izatr and cerpaniDodatku in fields that its later steps read.
 */
namespace AspeClient.Rozpocet.Oceneni {
    using System;
    using System.Windows.Forms;
    using AspeClient.Tools;
    using AspeClient.modulAspe;
    using AspeSdilene.Enums;

    public partial class HromadnaZmenaObjektu : AspeClient.Tools.AspeBaseForm {
        private int kodSPP = 1;
        private string popisAkce = "";

        /// <summary>
        /// Loads current values into the controls for node type _tu and node code _kod_u. Only
        /// STAVBA and ETAPA fill the field sets; any other node type stops after the retention and
        /// measurement-panel setup. Every read takes row 0 of table 0 of each DataSet.
        /// </summary>
        private void NactiUdaje(TYP_UZLU _tu, int _kod_u) {
            // Runs after the constructor has enabled or disabled each checkbox by role, so these
            // lines overwrite the lookups' role-based Enabled state. Each lookup now follows
            // whether its paired checkbox is ticked, while the checkbox keeps its role-based
            // Enabled state.
            this.ucCisZatrideniCHK1.Enabled = this.chBBoxZatrideni.Checked;
            this.ucAutoLookUpTextBoxJKSO.Enabled = this.chBJKSO.Checked;
            this.ucAutoLookUpTextBoxCZCPA.Enabled = this.chBCZCPA.Checked;
            this.ucAutoLookUpTextBoxCZCC.Enabled = this.chBCZCC.Checked;
            this.ucAutoLookUpTextBoxSKP.Enabled = this.chBSKP.Checked;

            // The isnull expression maps a null cerpani_dodatku to 0 in the query. Without it,
            // Convert.ToInt32 would throw on DBNull.
            System.Data.DataSet ds = this.varianta.Parent.VratVlastnosti(new string[] {
                        "typ_pozastavka",
                        "pozastavka_p",
                        "isnull(cerpani_dodatku,0) as cerpani_dodatku"});

            // Only the exact value 1 counts as true. A stored 0 or 2 both give false.
            this.cerpaniDodatku = (System.Convert.ToInt32(ds.Tables[0].Rows[0]["cerpani_dodatku"]) == 1);

            // A true typ_pozastavka selects the percentage option. Otherwise the limit option is
            // chosen and the stored pozastavka_p amount is shown.
            if (System.Convert.ToBoolean(ds.Tables[0].Rows[0]["typ_pozastavka"])) {
                this.rbPozastProc.Checked = true;
            } else {
                this.rbPozastMez.Checked = true;
                // The box is enabled, filled and then disabled again, so the loaded amount is
                // visible but cannot be edited.
                this.tbPozastMez.Enabled = true;
                this.tbPozastMez.Visible = true;
                this.tbPozastMez.Value = GlobalObj.VratJakoDecimalIDBnull(ds.Tables[0].Rows[0]["pozastavka_p"]);
                this.tbPozastMez.Enabled = false;
            }
            // The measurement panel is shown only when cerpaniDodatku is set; the ETAPA branch
            // fills its fields under the same condition.
            this.ExPanelMereni.Visible = cerpaniDodatku;
            // For a construction, the signatory fields come from the contract that is the parent
            // of the current variant. The pricing defaults come from the variant itself.
            if (_tu == TYP_UZLU.STAVBA) {
                System.Data.DataSet datZakazka = ((AspeServer.Interface.IZakazka)((AspeServer.Interface.IPrvek)AktualniV.Varianta.IVar).Parent).VratVlastnosti("*");
                System.Data.DataSet datVarianty = ((AspeServer.Interface.IPrvek)AktualniV.Varianta.IVar).VratVlastnosti("*");

                // DBNull.ToString() returns an empty string, so a null column leaves the text box
                // blank instead of throwing.
                this.textBoxZaZhotovitele.Text = datZakazka.Tables[0].Rows[0]["za_zhotov"].ToString().Trim();
                this.textBoxFunkceZaZhotovitele.Text = datZakazka.Tables[0].Rows[0]["za_zhot_f"].ToString().Trim();
                this.textBoxZaObjednatele.Text = datZakazka.Tables[0].Rows[0]["za_objedn"].ToString().Trim();
                this.textBoxFunkceZaObjednatele.Text = datZakazka.Tables[0].Rows[0]["za_obje_f"].ToString().Trim();
                this.textBoxKde.Text = datZakazka.Tables[0].Rows[0]["kde"].ToString().Trim();
                this.textBoxPolCerpZaZhotovitele.Text = datZakazka.Tables[0].Rows[0]["za_zhotov2"].ToString().Trim();
                this.textBoxPolCerpFunkceZaZhotovitele.Text = datZakazka.Tables[0].Rows[0]["za_zhot_f2"].ToString().Trim();
                this.textBoxPolCerpZaObjednatele.Text = datZakazka.Tables[0].Rows[0]["za_objedn2"].ToString().Trim();
                this.textBoxPolCerpFunkceZaObjednatele.Text = datZakazka.Tables[0].Rows[0]["za_obje_f2"].ToString().Trim();
                this.tbPopisFunkce.Text = datZakazka.Tables[0].Rows[0]["ing_popis_f"].ToString().Trim();
                this.tbJmeno.Text = datZakazka.Tables[0].Rows[0]["ing_stavby"].ToString().Trim();
                this.tbFunkce.Text = datZakazka.Tables[0].Rows[0]["ing_funkce"].ToString().Trim();
                // Codes that are not an int, for example DBNull, become -1 in the lookup.
                this.ucAutoLookUpTextBox_Partneri.likeTextBox.KodX = (datZakazka.Tables[0].Rows[0]["k_ing_st"] is int) ? System.Convert.ToInt32(datZakazka.Tables[0].Rows[0]["k_ing_st"]) : -1;
                // For a contractor firm, lookup 1 shows the supplier. For any other firm type it
                // is relabelled and shows the investor, the cost type is cleared and disabled, and
                // checkBox7 and chkFixCena are ticked.
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.ZHOTOVITEL) {
                    this.ucAutoLookUpTextBox1.likeTextBox.KodX = (datZakazka.Tables[0].Rows[0]["k_dodavatel"] is int) ? System.Convert.ToInt32(datZakazka.Tables[0].Rows[0]["k_dodavatel"]) : -1;
                } else {
                    this.checkBox1.Text = AspeSdilene.StringResource.GetString("strHromZmenaObjSpravceInvestor");
                    this.ucAutoLookUpTextBox1.likeTextBox.KodX = (datZakazka.Tables[0].Rows[0]["k_investor"] is int) ? System.Convert.ToInt32(datZakazka.Tables[0].Rows[0]["k_investor"]) : -1;
                    this.checkBox7.Checked = true;
                    this.cisTypNaklad1._KodX = null;
                    this.cisTypNaklad1.Enabled = false;
                    this.chkFixCena.Checked = true;
                }

                // The combo selects the item whose "hodnota" field matches the stored default
                // code, or -1 when the column is not an int.
                this.cbDZ.ZvolPodlePoleVTab("hodnota", (datVarianty.Tables[0].Rows[0]["k_dz_def"] is int ? System.Convert.ToInt32(datVarianty.Tables[0].Rows[0]["k_dz_def"]) : -1));
                this.cbCU.ZvolPodlePoleVTab("hodnota", (datVarianty.Tables[0].Rows[0]["k_cen_uroven"] is int ? System.Convert.ToInt32(datVarianty.Tables[0].Rows[0]["k_cen_uroven"]) : -1));
                // The stored byte is used directly as an item index, so a value of 2 selects the
                // third item. A non-byte value gives -1 and clears the selection.
                this.cbSazbaDPH.SelectedIndex = (datVarianty.Tables[0].Rows[0]["typ_sazby_def"] is byte) ? System.Convert.ToInt32(datVarianty.Tables[0].Rows[0]["typ_sazby_def"]) : -1;
                this.comboBox1.SelectedIndex = (datVarianty.Tables[0].Rows[0]["typ_ceny_pr_def"] is byte) ? System.Convert.ToInt32(datVarianty.Tables[0].Rows[0]["typ_ceny_pr_def"]) : -1;
            }

            // The object is fetched from the current variant by _kod_u and kept in MyPrvek. Step
            // 176 reads it again to set up classification.
            if (_tu == TYP_UZLU.ETAPA) { //objekt
                this.MyPrvek = AktualniV.Varianta.IVar.VratEtapu(_kod_u);
                System.Data.DataSet datObjekt = MyPrvek.VratVlastnostiProUdaje();
                // The object row names these columns differently from the contract row, for
                // example za_zhotovitele instead of za_zhotov.
                this.textBoxZaZhotovitele.Text = datObjekt.Tables[0].Rows[0]["za_zhotovitele"].ToString().Trim();
                this.textBoxFunkceZaZhotovitele.Text = datObjekt.Tables[0].Rows[0]["za_zhot_f"].ToString().Trim();
                this.textBoxZaObjednatele.Text = datObjekt.Tables[0].Rows[0]["za_objednatele"].ToString().Trim();
                this.textBoxFunkceZaObjednatele.Text = datObjekt.Tables[0].Rows[0]["za_obje_f"].ToString().Trim();
                this.textBoxKde.Text = datObjekt.Tables[0].Rows[0]["kde"].ToString().Trim();
                this.textBoxPolCerpZaZhotovitele.Text = datObjekt.Tables[0].Rows[0]["za_zhotov2"].ToString().Trim();
                this.textBoxPolCerpFunkceZaZhotovitele.Text = datObjekt.Tables[0].Rows[0]["za_zhot_f2"].ToString().Trim();
                this.textBoxPolCerpZaObjednatele.Text = datObjekt.Tables[0].Rows[0]["za_objedn2"].ToString().Trim();
                this.textBoxPolCerpFunkceZaObjednatele.Text = datObjekt.Tables[0].Rows[0]["za_obje_f2"].ToString().Trim();
                this.tbPopisFunkce.Text = datObjekt.Tables[0].Rows[0]["ing_popis_f"].ToString().Trim();
                this.tbJmeno.Text = datObjekt.Tables[0].Rows[0]["ing_stavby"].ToString().Trim();
                this.tbFunkce.Text = datObjekt.Tables[0].Rows[0]["ing_funkce"].ToString().Trim();
                this.ucAutoLookUpTextBox_Partneri.likeTextBox.KodX = (datObjekt.Tables[0].Rows[0]["k_ing_st"] is int) ? System.Convert.ToInt32(datObjekt.Tables[0].Rows[0]["k_ing_st"]) : -1;
                // These representative names exist only on the object row and are not filled for a
                // construction.
                this.tbDodavatel.Text = datObjekt.Tables[0].Rows[0]["za_dodavatele"].ToString().Trim();
                this.tbProjektant.Text = datObjekt.Tables[0].Rows[0]["za_projektanta"].ToString().Trim();
                this.tbDozor.Text = datObjekt.Tables[0].Rows[0]["za_dozor"].ToString().Trim();
                this.tbSpravce.Text = datObjekt.Tables[0].Rows[0]["za_spravce"].ToString().Trim();
                this.tbYamestnanecTorlador.Text = datObjekt.Tables[0].Rows[0]["za_zamestnance_torlador"].ToString().Trim();
                this.tbInzenyr.Text = datObjekt.Tables[0].Rows[0]["za_inzenyra"].ToString().Trim();
                this.tbSupervize.Text = datObjekt.Tables[0].Rows[0]["za_supervizi"].ToString().Trim();
                this.tbZampar12.Text = datObjekt.Tables[0].Rows[0]["za_zamestnance_12"].ToString().Trim();
                this.tbFunkceZamest.Text = datObjekt.Tables[0].Rows[0]["za_inzenyra_funkce"].ToString().Trim();

                // Filled only under the same cerpaniDodatku condition that made the measurement
                // panel visible at step 36.
                if (cerpaniDodatku) {
                    this.tbMereniZhotovitel.Text = datObjekt.Tables[0].Rows[0]["mereni_zhotovitel"].ToString().Trim();
                    this.tbMereniSpravce.Text = datObjekt.Tables[0].Rows[0]["mereni_asistent"].ToString().Trim();
                }

                // A contractor firm gets both the investor (lookup 3) and the supplier (lookup 1).
                // Other firm types put the investor into lookup 1 and then resolve the cost type.
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.ZHOTOVITEL) {
                    this.ucAutoLookUpTextBox3.likeTextBox.KodX = (datObjekt.Tables[0].Rows[0]["k_investor"] is int ? ((int)(datObjekt.Tables[0].Rows[0]["k_investor"])) : -1);
                    this.ucAutoLookUpTextBox1.likeTextBox.KodX = (datObjekt.Tables[0].Rows[0]["k_dodavatel"] is int ? ((int)(datObjekt.Tables[0].Rows[0]["k_dodavatel"])) : -1);
                } else {
                    this.checkBox1.Text = AspeSdilene.StringResource.GetString("strHromZmenaObjSpravceInvestor");
                    this.ucAutoLookUpTextBox1.likeTextBox.KodX = (datObjekt.Tables[0].Rows[0]["k_investor"] is int ? ((int)(datObjekt.Tables[0].Rows[0]["k_investor"])) : -1);
                    // Looks up the row for the object's k_typ_pkv in the cost-type code list,
                    // passing -1 when the column is not an int.
                    System.Data.DataSet dsTypPkv = SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVTypy().VratVetu((datObjekt.Tables[0].Rows[0]["k_typ_pkv"] is int) ? System.Convert.ToInt32(datObjekt.Tables[0].Rows[0]["k_typ_pkv"]) : -1, "typ_pkv");
                    // There are three outcomes. If no row is found, or the row's typ_pkv is not a
                    // byte, the cost type is cleared and disabled and checkBox7 is ticked. Only a
                    // byte typ_pkv loads the cost type and unticks checkBox7.
                    if (dsTypPkv != null && dsTypPkv.Tables.Count > 0 && dsTypPkv.Tables[0].Rows.Count > 0) {
                        this.cisTypNaklad1.Enabled = true;
                        if (dsTypPkv.Tables[0].Rows[0]["typ_pkv"] is byte) {
                            this.cisTypNaklad1._KodX = (datObjekt.Tables[0].Rows[0]["k_typ_pkv"] is int ? ((int)(datObjekt.Tables[0].Rows[0]["k_typ_pkv"])) : -1);
                            this.checkBox7.Checked = false;

                            // typ_pkv 3 makes lookup 4 search the Subdodavatele list; any other
                            // byte value makes it search Citpartner.
                            if ((byte)dsTypPkv.Tables[0].Rows[0]["typ_pkv"] == 3) {
                                // The code is reset to 0 only when the list type actually changes,
                                // so an old code is not left paired with the new list. The
                                // supplier code is then set after the switch.
                                if (this.ucAutoLookUpTextBox4.typCiselniku != AspeClient.modulCiselniky.TypCiselnika.Subdodavatele) this.ucAutoLookUpTextBox4.likeTextBox.KodX = 0;
                                this.ucAutoLookUpTextBox4.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Subdodavatele;
                                this.ucAutoLookUpTextBox4.likeTextBox.KodX = (datObjekt.Tables[0].Rows[0]["k_dodavatel"] is int ? System.Convert.ToInt32(datObjekt.Tables[0].Rows[0]["k_dodavatel"]): -1);;
                            } else {
                                if (this.ucAutoLookUpTextBox4.typCiselniku != AspeClient.modulCiselniky.TypCiselnika.Citpartner) this.ucAutoLookUpTextBox4.likeTextBox.KodX = 0;
                                this.ucAutoLookUpTextBox4.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Citpartner;
                                this.ucAutoLookUpTextBox4.likeTextBox.KodX = (datObjekt.Tables[0].Rows[0]["k_dodavatel"] is int ? ((int)(datObjekt.Tables[0].Rows[0]["k_dodavatel"])) : -1);
                            }
                        } else {
                            this.checkBox7.Checked = true;
                            this.cisTypNaklad1._KodX = null;
                            this.cisTypNaklad1.Enabled = false;
                        }
                    } else {
                        this.checkBox7.Checked = true;
                        this.cisTypNaklad1._KodX = null;
                        this.cisTypNaklad1.Enabled = false;
                    }
                    // chkFixCena is ticked for every non-contractor object, whichever cost-type
                    // outcome was reached.
                    this.chkFixCena.Checked = true;
                }

                // From here on the fields are filled whatever the firm's role.
                this.ucAutoLookUpTextBox2.likeTextBox.KodX = (datObjekt.Tables[0].Rows[0]["k_projektant"] is int ? System.Convert.ToInt32(datObjekt.Tables[0].Rows[0]["k_projektant"]) : -1);
                this.textBox1.Text = datObjekt.Tables[0].Rows[0]["vypracoval"].ToString().Trim();
                this.textBox2.Text = datObjekt.Tables[0].Rows[0]["vypr_nab"].ToString().Trim();
                // If the date column is not a DateTime, for example null, the picker keeps its
                // current value.
                if (datObjekt.Tables[0].Rows[0]["dat_zadani"] is System.DateTime) this.dateTimePicker1.Value = System.Convert.ToDateTime(datObjekt.Tables[0].Rows[0]["dat_zadani"]);
                if (datObjekt.Tables[0].Rows[0]["dat_nabidky"] is System.DateTime) this.dateTimePicker2.Value = System.Convert.ToDateTime(datObjekt.Tables[0].Rows[0]["dat_nabidky"]);
                this.ucAutoLookUpTextBoxSKP.likeTextBox.KodX = (datObjekt.Tables[0].Rows[0]["k_cpv"] is int ? ((int)(datObjekt.Tables[0].Rows[0]["k_cpv"])) : -1);
                this.ucAutoLookUpTextBoxJKSO.likeTextBox.KodX = (datObjekt.Tables[0].Rows[0]["k_jkso"] is int ? ((int)(datObjekt.Tables[0].Rows[0]["k_jkso"])) : -1);
                this.ucAutoLookUpTextBoxCZCPA.likeTextBox.KodX = (datObjekt.Tables[0].Rows[0]["k_czcpa"] is int ? ((int)(datObjekt.Tables[0].Rows[0]["k_czcpa"])) : -1);
                this.ucAutoLookUpTextBoxCZCC.likeTextBox.KodX = (datObjekt.Tables[0].Rows[0]["k_czcc"] is int ? ((int)(datObjekt.Tables[0].Rows[0]["k_czcc"])) : -1);

                // Same selection rules as for a construction, but read from the object's def_*
                // columns.
                this.cbDZ.ZvolPodlePoleVTab("hodnota", (datObjekt.Tables[0].Rows[0]["def_k_dz"] is int ? System.Convert.ToInt32(datObjekt.Tables[0].Rows[0]["def_k_dz"]) : -1));
                this.cbCU.ZvolPodlePoleVTab("hodnota", (datObjekt.Tables[0].Rows[0]["k_cen_uroven"] is int ? System.Convert.ToInt32(datObjekt.Tables[0].Rows[0]["k_cen_uroven"]) : -1));
                this.cbSazbaDPH.SelectedIndex = (datObjekt.Tables[0].Rows[0]["def_typ_sazby"] is byte) ? System.Convert.ToInt32(datObjekt.Tables[0].Rows[0]["def_typ_sazby"]) : -1;
                this.comboBox1.SelectedIndex = (datObjekt.Tables[0].Rows[0]["def_typ_ceny_pr"] is byte) ? System.Convert.ToInt32(datObjekt.Tables[0].Rows[0]["def_typ_ceny_pr"]) : -1;

                // Both flags are read as object, so only an actual bool true counts. Any other
                // value leaves the tpTELDAREL fields unfilled.
                object teldarel = SdileneObjekty.ModulASPESpravce.TELDAREL;
                object ndszak = SdileneObjekty.ModulASPESpravce.NDSZAK;

                // && binds tighter than ||, so either flag being true is enough to fill these
                // fields.
                if (teldarel is bool && System.Convert.ToBoolean(teldarel) || ndszak is bool && Convert.ToBoolean(ndszak)) {
                    this.tbSPcislo.Text = datObjekt.Tables[0].Rows[0]["teldarel_SP_cislo"].ToString();
                    if (datObjekt.Tables[0].Rows[0]["teldarel_SP_datum"] is DateTime) this.dtpSPdatum.Value = System.Convert.ToDateTime(datObjekt.Tables[0].Rows[0]["teldarel_SP_datum"]);
                    if (datObjekt.Tables[0].Rows[0]["teldarel_kolaudace"] is DateTime) this.dtpDatumKolaudace.Value = System.Convert.ToDateTime(datObjekt.Tables[0].Rows[0]["teldarel_kolaudace"]);
                    if (datObjekt.Tables[0].Rows[0]["teldarel_vyv_inv"] != DBNull.Value) this.cbVyv_inv.Checked = System.Convert.ToBoolean(datObjekt.Tables[0].Rows[0]["teldarel_vyv_inv"]);
                    if (datObjekt.Tables[0].Rows[0]["k_teldarel_spp_v"] is int) {
                        // A present SPP code is turned into display text by the variant. Without a
                        // code the text is cleared, so no value from an earlier load remains.
                        this.ucAutoLookPrvky.likeTextBox.Text = this.varianta.VratSPPprvek(System.Convert.ToInt32(datObjekt.Tables[0].Rows[0]["k_teldarel_spp_v"]));
                    } else this.ucAutoLookPrvky.likeTextBox.Text = "";
                    // Overrides the value set at step 159, ending with false whenever the stored
                    // value is not a bool.
                    this.cbVyv_inv.Checked = (datObjekt.Tables[0].Rows[0]["teldarel_vyv_inv"] is bool) ? System.Convert.ToBoolean(datObjekt.Tables[0].Rows[0]["teldarel_vyv_inv"]) : false;
                    if (datObjekt.Tables[0].Rows[0]["k_teldarel_spravce"] is int) {
                        // The filter is built from a value already checked to be an int, for
                        // example "kod =42". The manager lookup then reads that partner's znacka
                        // and nazev.
                        System.Data.DataSet datSpravce = this.varianta.VratVlastnostiZTabulky("c_partneri", new string[] { "znacka", "nazev" }, "kod =" + datObjekt.Tables[0].Rows[0]["k_teldarel_spravce"]);
                        // Shows the partner as znacka-nazev, so "AB" and "Firma" give "AB-Firma".
                        this.ucAutoLookSpravca.likeTextBox.Text =
                            datSpravce.Tables[0].Rows[0]["znacka"].ToString().Trim() + "-" +
                            datSpravce.Tables[0].Rows[0]["nazev"].ToString().Trim();
                    } else this.ucAutoLookSpravca.likeTextBox.Text = "";
                    // The raw column value is assigned as SelectedValue, including DBNull when the
                    // column is null.
                    this.aspeDbCKomponent.SelectedValue = datObjekt.Tables[0].Rows[0]["k_teldarel_komponent"];
                    this.aspEdbCTypObjektu.SelectedValue = datObjekt.Tables[0].Rows[0]["k_teldarel_typ_objektu"];
                    this.tbKomentar.Text = datObjekt.Tables[0].Rows[0]["komentar"].ToString();
                    this.tbPopis.Text = datObjekt.Tables[0].Rows[0]["teldarel_popis"].ToString();
                }

                // Replaces the variant-level classifier set in the constructor with the object's
                // own. The classification control is then initialised for this object's key.
                this.Izatr = this.MyPrvek.VratZa3dovac;
                this.Izatr.KodVariantyPriZatrideniNaObjektu = AktualniV.Varianta.KodVety;
                this.ucCisZatrideniCHK1.InitUI(this.Izatr, ((AspeServer.Interface.IRstrom)this.MyPrvek).KodVety, true);
            }
        }

        /// <summary>
        /// Builds the form for node type _tu and node code _kod_u and loads its data at the end.
        /// </summary>
        public HromadnaZmenaObjektu(AspeSdilene.Enums.TYP_UZLU _tu, int _kod_u) {
            InitializeComponent();

            // Everything below needs the running application's current variant and services, so it
            // is skipped when the form is opened in the designer.
            if (System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime) {
                this.tu = _tu;
                this.kod_u = _kod_u;
                this.kodVarianty = AktualniV.Varianta.IVar.KodVety;

                // The remaining setup runs after inicializujControls, so it can overwrite the
                // state that method sets.
                this.inicializujControls();

                // The employee checkbox label depends on the TORLADOR mode, matching the extra
                // employee field that NactiUdaje fills for objects.
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR) this.chBZam.Text = StringResource.GetString("strZAmPAr12");
                else this.chBZam.Text = StringResource.GetString("strOpravZam");

                // Both flags decide whether the tpTELDAREL tab is shown, matching the condition in
                // NactiUdaje. The Contains checks keep the tab from being added twice or removed
                // when it is absent.
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL ||
                    AspeClient.Tools.SdileneObjekty.ModulASPESpravce.NDSZAK) {
                    if (!this.tabControl1.Contains(tpTELDAREL)) this.tabControl1.TabPages.Add(tpTELDAREL);
                } else {
                    if (this.tabControl1.Contains(tpTELDAREL)) this.tabControl1.TabPages.Remove(tpTELDAREL);
                }

                // Starts with the variant's classifier; NactiUdaje replaces it for an object.
                this.Izatr = AktualniV.Varianta.IVar.VratZa3dovac;
                this.Izatr.KodVariantyPriZatrideniNaObjektu = AktualniV.Varianta.KodVety;
                // When the classifier has links, a new classification control is built for table
                // r_etapy_var and placed in tPZatrideni. It is editable only with write
                // permission.
                if (AktualniV.Varianta.IVar.VratZa3dovac.ExistujiVazbyProZa3deni()) {
                    this.Izatr.ZatridovanaTabulka = "r_etapy_var";
                    this.ucCisZatrideniCHK1 = new AspeClient.modulCiselniky.ucCisZatrideniCHK();
                    this.ucCisZatrideniCHK1.Location = new System.Drawing.Point(3, 0);
                    this.ucCisZatrideniCHK1.Size = new System.Drawing.Size(785, 500);
                    this.ucCisZatrideniCHK1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    this.ucCisZatrideniCHK1.DockPadding.Bottom = 3;
                    this.ucCisZatrideniCHK1.DockPadding.Left = 3;
                    this.ucCisZatrideniCHK1.DockPadding.Right = 3;
                    this.ucCisZatrideniCHK1.Name = "ucCisZatrideniCHK1";
                    this.tPZatrideni.Controls.Add(this.ucCisZatrideniCHK1);
                    this.ucCisZatrideniCHK1.InitUI(this.Izatr);
                    this.ucCisZatrideniCHK1.Editovatelne = GlobalObj.PravoZapisu;
                }
                // The attachment-7 supplier field is hidden only when SZ_pouzivat_skupiny_dod is a
                // true bool. A null or DBNull value keeps it visible.
                object skup = this.varianta.VratVlastnost("SZ_pouzivat_skupiny_dod");
                if (skup != null && skup != DBNull.Value && (bool)skup) {
                    tbZhotovitelPriloha7.Visible = false;
                    chbZhotovitel7.Visible = false;
                } else {
                    tbZhotovitelPriloha7.Visible = true;
                    chbZhotovitel7.Visible = true;
                }
                // This Enabled value is overwritten later at step 14, which makes the control
                // follow whether its checkbox is ticked.
                this.ucCisZatrideniCHK1.Enabled = this.chBBoxZatrideni.Enabled;
                // The chained assignment gives the checkbox and its lookup the same role result.
                // The role is checked for the "rezim" application setting. NactiUdaje later
                // overwrites only the lookup's value.
                this.ucAutoLookUpTextBoxCZCPA.Enabled = this.chBCZCPA.Enabled = ((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("CIS_CZ_CPA", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
                this.ucAutoLookUpTextBoxCZCC.Enabled = this.chBCZCC.Enabled = ((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("CIS_CZ_CC", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
                this.ucAutoLookUpTextBoxSKP.Enabled = this.chBSKP.Enabled = ((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("CIS_CPV", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
                this.ucAutoLookUpTextBoxJKSO.Enabled = this.chBJKSO.Enabled = ((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("CIS_JKSO", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);

                // Runs last because it relies on the tab, classification control and role settings
                // prepared above.
                this.NactiUdaje(_tu, _kod_u);
            }
        }
    }
}
