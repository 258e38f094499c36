/*
 * Loads one invoice row and shows it as a form that is mostly read-only, and writes the fields the
 * user may still change back into that same row. NactiData copies the row, the variant's settings,
 * the contract data and the VAT periods into the controls. It passes the row to the embedded
 * VypocetFakturace control, which gets this panel as its Udaje. UpdateUdaje lets that control save
 * first and then writes this panel's fields into the row held in aktRadek, so NactiData must run
 * before it. The Nacitam, BylaZmena and ZmenaCisla flags are shared with the TextChanged and
 * Validating handlers, which record user edits only after loading ends. Partner and bank names are
 * looked up from code lists through nastavTag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using AspeClient.modulRealizace.Controls.Fakturace;


namespace AspeClient.modulRealizace.Akce
{
    /// <summary>
    /// Read-only detail panel for one issued invoice, filled by NactiData and written back by
    /// UpdateUdaje. Most recalculation overrides from the base type are no-ops here.
    /// </summary>
    public class ucUdajeSFA : ProVypocetFA
    {
        /// <summary>
        /// Owning tree control. Both IRealizace and NactiData reach the variant and the module
        /// through its own hlavni member, so it must be set before either is used.
        /// </summary>
        private AspeClient.modulRealizace.Controls.StromFakturace hlavni;
        /// <summary>
        /// Contract and variant data. NactiData reads only row 0's cerp_zapocitatelne, so the table
        /// needs at least one row.
        /// </summary>
        private DataTable dtUdajeZakazkaVar;
        /// <summary>
        /// VAT periods with rok and mesic columns. Each row becomes one entry of the tax-period
        /// combo, in table order.
        /// </summary>
        private DataTable dtDPH;
        private decimal _decSazba1;
        private decimal _decSazba2;
        private decimal _decSazba3;
        /// <summary>
        /// Default rates used until NactiData replaces them with the invoice's own sazba1..3.
        /// </summary>
        private AspeShared.Fakturace.Conf _conf = new AspeShared.Fakturace.Conf(0, 5m, 19m);
        /// <summary>
        /// Row loaded by NactiData. UpdateUdaje writes into this same instance and returns it, so
        /// UpdateUdaje depends on NactiData having run first.
        /// </summary>
        private DataRow aktRadek;
        /// <summary>
        /// Reverse-charge regime taken from the cBTypDph index, 0 to 2, and passed on to the
        /// calculation control.
        /// </summary>
        private byte prenes_DPH;
        /// <summary>
        /// Discount mode read from sleva_bez_valor. It falls back to false when the column is not a
        /// bool.
        /// </summary>
        private bool SlevaBezValor = false;
        /// <summary>
        /// OR filter over association member codes, rebuilt by NastavDodavatele.
        /// </summary>
        string filtr = string.Empty;
        /// <summary>
        /// Set only while NactiData runs and exposed through _NePrepocitavejZalohu.
        /// </summary>
        private bool NePrepocitavejZalohu = false;
        /// <summary>
        /// Set by user edits after loading; NactiData and UpdateUdaje clear it.
        /// </summary>
        private bool BylaZmena = false;
        /// <summary>
        /// True during NactiData, so the change handlers ignore values the load itself sets.
        /// </summary>
        private bool Nacitam = false;
        /// <summary>
        /// Set when tb_znacka changes after loading; cleared by NactiData and UpdateUdaje.
        /// </summary>
        private bool ZmenaCisla = false;
        /// <summary>
        /// Retention flag from the variant's parent, passed as a bool to
        /// vypocetFakturace1.NactiData.
        /// </summary>
        private bool typ_pozastavka = false;
        private bool ValorizaceZvlast = false;
        /// <summary>
        /// Read from the variant in NactiData; DBNull counts as false.
        /// </summary>
        bool uzavirat_cerpani = false;
        /// <summary>
        /// Period-picker date as it stood right after loading.
        /// </summary>
        DateTime oldVystaveni;
        /// <summary>
        /// Association type; 0 means none, and then no member list is loaded.
        /// </summary>
        int typSdruzeni = 0;
        /// <summary>
        /// Association members, loaded only when typSdruzeni is not 0, so it stays null otherwise.
        /// </summary>
        DataSet dsClenoveSdruzeni;

        /// <summary>
        /// The control fields below are created and laid out by InitializeComponent.
        /// </summary>
        private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel5;
        private AspeClient.Rozpocet.ucUdaje.PR.buttonSTeckou btnPoznamka;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.LinkLabel link;
        private System.Windows.Forms.CheckBox checkBoxKonecnaFaktura;
        private System.Windows.Forms.Label lblDokument;
        private System.Windows.Forms.ComboBox cb_mesic;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tb_rok;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox7;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel5;
        private System.Windows.Forms.Panel panel6;
        private C1.Win.C1Input.C1TextBox c1TBSpravceFa77;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label24;
        private C1.Win.C1Input.C1TextBox c1TextBox40;
        private System.Windows.Forms.Label label25;
        private C1.Win.C1Input.C1TextBox c1TextBox39;
        private System.Windows.Forms.Label label26;
        private C1.Win.C1Input.C1TextBox c1TextBox38;
        private System.Windows.Forms.Label label27;
        private C1.Win.C1Input.C1TextBox c1TextBox37;
        private C1.Win.C1Input.C1TextBox c1TextBox36;
        private AspeClient.modulRealizace.Controls.Fakturace.VypocetFakturace vypocetFakturace1;
        private System.Windows.Forms.Panel panel1;
        protected internal AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tb_isprofin;
        protected internal System.Windows.Forms.Label label56;
        protected internal AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dt_zprava;
        protected internal AspeClient.modulCiselniky.ucAutoLookUpTextBox tbk_investorPravy;
        public AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBNEzaokrouhlovatDPH;
        protected internal System.Windows.Forms.Label label47;
        protected internal System.Windows.Forms.Label label45;
        protected internal AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker aspeDateTimePicker1;
        protected internal AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tBCZCPA;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cBsazbaDPH;
        private System.Windows.Forms.Label label6;
        protected internal AspeClient.modulCiselniky.ucAutoLookUpTextBox tb_k_investor1;
        private System.Windows.Forms.Label label7;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dt_vystaveni;
        protected internal AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbID;
        protected internal System.Windows.Forms.Label lblID;
        protected internal AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZapocitatelna;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dt_splatnost;
        private System.Windows.Forms.ComboBox cBTypDph;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dt_zdan_obd;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dt_odeslani;
        protected internal AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dt_zaplaceno;
        private System.Windows.Forms.ComboBox cBTypFa;
        private System.Windows.Forms.Label label29;
        private C1.Win.C1Input.C1TextBox tb_znacka;
        protected internal System.Windows.Forms.Label label12;
        private C1.Win.C1Input.C1TextBox tb_doklad;
        protected internal System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cb_typ_zadani;
        protected internal C1.Win.C1Input.C1TextBox tb_fak_obd;
        protected internal System.Windows.Forms.Label label21;
        protected internal System.Windows.Forms.Label label22;
        protected internal System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander aspeDescriptionDDP1;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel3;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label label30;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox15;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tBVarSymbol1;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox3;
        private System.Windows.Forms.Label lblSS;
        private System.Windows.Forms.Label lblIBAN;
        private System.Windows.Forms.Label lblBICSWIFT;
        private System.Windows.Forms.Label lblKS;
        private System.Windows.Forms.Label label46;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox14;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox13;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox12;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox11;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label lblBU;
        private System.Windows.Forms.Button button4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox6;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label16;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker c1DateDatumSmlouvy;
        private C1.Win.C1Input.C1TextBox tb_smlouva;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private C1.Win.C1Input.C1TextBox tb_za_objednatele;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker c1DateDatumSmlouvyObj;
        /// <summary>
        /// Holds components created with a container, such as btnPoznamka. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only stores the two tables and the tree. No row is loaded until NactiData is called.
        /// </summary>
        public ucUdajeSFA(DataTable _dtUdajeZakazkaVar, DataTable _dtDph, AspeClient.modulRealizace.Controls.StromFakturace _hlavni)
        {
            // Must run first, because the label and lookup controls touched below are created
            // here.
            InitializeComponent();
            dtUdajeZakazkaVar = _dtUdajeZakazkaVar;
            dtDPH = _dtDph;
            hlavni = _hlavni;

            // The labels and the right-hand party lookup are set up only when no designer host is
            // reported.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // For SPRAVCE_TORLADOR the left label reads as supplier and the right lookup is
                // shown with an orderer label. Otherwise the left label reads as investor and the
                // right lookup is hidden, though NactiData shows it again with a supplier label.
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.SPRAVCE_TORLADOR)
                {
                    label4.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strSupplier");
                    label21.Visible = true;
                    tbk_investorPravy.Visible = true;
                    label21.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strObjedn");
                }
                else
                {
                    label4.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strInvest");
                    label21.Visible = false;
                    tbk_investorPravy.Visible = false;
                }
            }
        }

      
        /// <summary>
        /// Proxies this panel's checkbox. The setter does not touch vypocetFakturace1's own
        /// checkbox; NactiData copies that one separately.
        /// </summary>
        public override bool _chBNEzaokrouhlovatDPH
        {
            get
            {
                return this.chBNEzaokrouhlovatDPH.Checked;
            }
            set
            {
                this.chBNEzaokrouhlovatDPH.Checked = value;
            }
        }

        /// <summary>
        /// No-op in this panel; calls through the base type have no effect here.
        /// </summary>
        public override void NastavNeprepocitavat(bool Nastav)
        {
        }

        /// <summary>
        /// No-op in this panel, so retention values are never spread into items from here.
        /// </summary>
        public override void rozpocitejHodnotuPozastavkyDoPolozek(object sender, bool typ_pozastavky)
        {
        }

        /// <summary>
        /// Same backing flag as _BylaZmena, so both report and reset the same state.
        /// </summary>
        public override bool Zmeneno
        {
            get { return BylaZmena; }
            set { BylaZmena = value; }
        }

        /// <summary>
        /// Before NactiData this returns the defaults. A value set here is replaced when NactiData
        /// loads the next row's rates.
        /// </summary>
        public override AspeShared.Fakturace.Conf _confDPH
        {
            get
            {
                return _conf;
            }
            set
            {
                _conf = value;
            }
        }

        /// <summary>
        /// Resolved through hlavni.hlavni on each read, so it follows whatever module the owning
        /// tree holds at that moment.
        /// </summary>
        public override AspeServer.Interface.ImodulRealizace IRealizace
        {
            get
            {
                return this.hlavni.hlavni.modulRealizace;
            }
        }

        /// <summary>
        /// No-op in this panel.
        /// </summary>
        public override void NactiRDS()
        {
        }

        /// <summary>
        /// No-op in this panel, so recalculation requests through the base type change nothing.
        /// </summary>
        public override void PrepocitejFakturu(object sender, bool _pocitatZhora, bool prepoctizaklady, bool PrvniNacteni, int pokus)
        {
        }

        /// <summary>
        /// Pushes the current _conf rates into the calculation control's VAT display. It is called
        /// after NactiData has rebuilt _conf from the row.
        /// </summary>
        void zobrazDPHDleConf()
        {
            vypocetFakturace1.zobrazDPHDleConf(_conf);
        }

        /// <summary>
        /// True only while NactiData is running.
        /// </summary>
        public override bool _NePrepocitavejZalohu
        {
            get { return NePrepocitavejZalohu; }
        }

        /// <summary>
        /// Dispatches on the control's Name, not its reference, so renaming button4 or the inner
        /// likeTextBox breaks the lookup. The Tag is set first, and the display text is cleared
        /// before the lookup, so a null or DBNull code leaves the field empty.
        /// </summary>
        private void nastavTag(Control con, object kod)
        {
            con.Tag = kod;
            // The case labels must stay equal to the designer's Name values.
            switch (con.Name)
            {
                case "button4":
                    {
                        button4.Tag = kod;

                        // Clears all bank-related boxes first, so a missing account or a failed
                        // lookup leaves them blank instead of showing the previous invoice.
                        textBox5.Text = "";
                        ucAutoLookUpTextBox3.likeTextBox.Text = "";
                        textBox6.Text = "";
                        textBox7.Text = "";
                        aspeTextBox13.Text = "";
                        aspeTextBox12.Text = "";
                        if (kod != null && kod != DBNull.Value)
                        {
                            AspeServer.Interface.ImodulCiselnik o = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikPartneri_BU();
                            // The code is formatted straight into the filter, e.g. kod 42 gives
                            // "kod=42". Only the first returned row is used.
                            DataSet d = o.VratVlastnosti(new string[] { "znacka", "k_banka", "bic_swift", "iban" }, string.Format("kod={0}", kod));
                            if (d != null && d.Tables.Count > 0 && d.Tables[0].Rows.Count > 0)
                            {
                                textBox5.Text = d.Tables[0].Rows[0]["znacka"].ToString();
                                aspeTextBox13.Text = d.Tables[0].Rows[0]["iban"].ToString();
                                aspeTextBox12.Text = d.Tables[0].Rows[0]["bic_swift"].ToString();

                                // The bank is resolved only when k_banka comes back as Int32;
                                // DBNull or any other type leaves the bank fields cleared.
                                if (d.Tables[0].Rows[0]["k_banka"] is System.Int32)
                                {
                                    AspeServer.Interface.ImodulCiselnik o1 = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikBanky();
                                    // Second lookup, into the bank code list, keyed by the
                                    // account's k_banka value.
                                    DataSet d1 = o1.VratVlastnosti(new string[] { "kod_banky", "znacka", "nazev" }, string.Format("kod={0}", (Int32)d.Tables[0].Rows[0]["k_banka"]));
                                    if (d1 != null && d1.Tables.Count > 0 && d1.Tables[0].Rows.Count > 0)
                                    {
                                        // The bank code fills both the lookup's inner box and
                                        // textBox6.
                                        ucAutoLookUpTextBox3.likeTextBox.Text = d1.Tables[0].Rows[0]["kod_banky"].ToString();
                                        textBox6.Text = d1.Tables[0].Rows[0]["kod_banky"].ToString();
                                        // Both parts are trimmed and joined with a hyphen, e.g.
                                        // "AB " and " Name" give "AB-Name".
                                        textBox7.Text = d1.Tables[0].Rows[0]["znacka"].ToString().Trim() + "-" + d1.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                    }
                                }
                            }
                        }
                    }
                    break;
                // The as-cast expects an AspeTextBox. The shown text follows the "znacka-nazev"
                // pattern used for partners.
                case "tb_k_dodavatel":
                    {
                        (con as AspeClient.SdileneCtrls.TextBoxs.AspeTextBox).Text = "";
                        if (kod != null && kod != DBNull.Value)
                        {
                            AspeServer.Interface.ImodulCiselnik o = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikPartneri();
                            DataSet d = o.VratVlastnosti(new string[] { "nazev", "znacka" }, string.Format("kod={0}", kod));
                            if (d != null && d.Tables.Count > 0 && d.Tables[0].Rows.Count > 0)
                            {
                                (con as AspeClient.SdileneCtrls.TextBoxs.AspeTextBox).Text = string.Format("{0}-{1}", d.Tables[0].Rows[0]["znacka"], d.Tables[0].Rows[0]["nazev"]);
                            }
                        }
                    }
                    break;
                // Both party lookups have an inner box with this name, so the left and right
                // lookups share this branch. Their Tag already holds the partner code.
                case "likeTextBox":
                    {
                        (con as AspeClient.modulCiselniky.LikeTextBox).Text = "";
                        if (kod != null && kod != DBNull.Value)
                        {
                            AspeServer.Interface.ImodulCiselnik o = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikPartneri();
                            DataSet d = o.VratVlastnosti(new string[] { "nazev", "znacka" }, string.Format("kod={0}", kod));
                            if (d != null && d.Tables.Count > 0 && d.Tables[0].Rows.Count > 0)
                            {
                                (con as AspeClient.modulCiselniky.LikeTextBox).Text = string.Format("{0}-{1}", d.Tables[0].Rows[0]["znacka"], d.Tables[0].Rows[0]["nazev"]);
                            }
                        }
                    }
                    break;
            }
        }

       

        /// <summary>
        /// Rebuilds the items on every call, so repeated loads do not pile up entries. Index 0
        /// means "by issue date", and index k+1 is dtDPH row k. The combo stays disabled.
        /// </summary>
        void NactiComboDPHObdobi(DataRow row)
        {
            cBsazbaDPH.Items.Clear();
            string na = AspeClient.modulRealizace.Controls.StringResource.GetString("strUdajFaktDPHDleVystaveni");
            cBsazbaDPH.Items.Add(AspeClient.modulRealizace.Controls.StringResource.GetString("strUdajFaktDPHDleVystaveni"));

            int i = 0;
            int j = 1;
            foreach (DataRow rws in dtDPH.Rows)
            {
                // Items read "year/MM", e.g. rok 2019 and mesic "3" give "2019/03".
                cBsazbaDPH.Items.Add(rws["rok"] + "/" + rws["mesic"].ToString().Trim().PadLeft(2, '0'));
                // j counts dtDPH rows only when the invoice has both tax-period fields, so i stays
                // 0 (the "by issue date" entry) when either field is empty or no row matches. Row
                // k of dtDPH sits at combo index k+1, so a match in the third row selects index 3.
                if (row["rok_dan_obdobi"] != DBNull.Value && row["mesic_dan_obdobi"] != DBNull.Value)
                {
                    // Both sides are compared as "year/MM" with the month zero-padded, so a stored
                    // month of 3 becomes "2019/03" and matches the combo text.
                    if (rws["rok"].ToString() + "/" + rws["mesic"].ToString().Trim().PadLeft(2, '0') ==
                        row["rok_dan_obdobi"].ToString() + "/" + row["mesic_dan_obdobi"].ToString().Trim().PadLeft(2, '0'))
                    {
                        i = j;
                    }
                    j++;
                }
            }
            // Stays 0 when no row matched or the invoice has no tax period stored.
            cBsazbaDPH.SelectedIndex = i;
            cBsazbaDPH.Enabled = false;
        }

        /// <summary>
        /// Builds an OR filter over the association members' codes. For codes 5 and 9 it gives
        /// "c_partneri.kod =5 or c_partneri.kod =9". With no dataset or no members it stays empty.
        /// </summary>
        private void NastavDodavatele()
        {
            // Reset first, so a second load does not append to the previous filter.
            filtr = string.Empty;
            if (dsClenoveSdruzeni != null)
            {
                // Expects the member dataset to contain at least one table.
                foreach (DataRow row in dsClenoveSdruzeni.Tables[0].Rows)
                {
                    // Only the first member is written without the " or " prefix.
                    if (filtr == string.Empty)
                    {
                        filtr = "c_partneri.kod =" + row["kod"].ToString();
                    }
                    else
                    {
                        filtr += " or c_partneri.kod =" + row["kod"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Stays 0 until NactiData has read typ_sdruzeni.
        /// </summary>
        public override int TypSdruzeni
        {
            get { return typSdruzeni; }
        }

        /// <summary>
        /// Loads one invoice row into the panel. Nacitam is true for the whole load, so the
        /// TextChanged and Validating handlers ignore values set here and BylaZmena stays false
        /// afterward.
        /// </summary>
        public void NactiData(DataRow radek)
        {
            // Stored first because the helper calls below read aktRadek as well as the radek
            // argument.
            aktRadek = radek;
            Nacitam = true;
            BylaZmena = false;
            ZmenaCisla = false;
            // Stays true until the end of this method, so _NePrepocitavejZalohu reports true while
            // the calculation control is being filled.
            NePrepocitavejZalohu = true;

            // Gives the calculation control its back-reference before it is initialized.
            vypocetFakturace1.Udaje = this;
            vypocetFakturace1._Init(1); //tato metoda musi byt volanana pred vypocetFakturace1.Init(hlavni.hlavni.varianta);
            // Hides the deposit button on the calculation control.
            vypocetFakturace1._ViditelnostTlZaloha(false);
            // Binds the calculation control to the current variant, reached through the tree.
            vypocetFakturace1.Init(hlavni.hlavni.varianta);
            // isnull(...,0) makes typ_sdruzeni 0 instead of NULL, so Convert.ToInt32 below does
            // not fail. The query must return at least one row.
            DataSet d = hlavni.hlavni.varianta.Parent.VratVlastnosti(new string[] { "pocet_des_celk_oc_pr_cerp", "typ_pozastavka", "typ_valorizace", "teldarel_EUfondy", "isnull(typ_sdruzeni,0) as typ_sdruzeni" });
            DataRow row = d.Tables[0].Rows[0];
            object o = AspeClient.modulAspe.GlobalObj.modulAspeI.VratHodnotu("teldarel_parametry", "g_param", "kod>0");

            // Works because the query already turned NULL into 0.
            typSdruzeni = Convert.ToInt32(row["typ_sdruzeni"]);
            if (typSdruzeni != 0)
            {
                // Members are looked up by the variant's KodVety, then the OR filter is built from
                // them.
                dsClenoveSdruzeni = hlavni.hlavni.varianta.VratClenoveSdruzeni(hlavni.hlavni.varianta.KodVety);
                NastavDodavatele();
            }

            DataSet dVar = hlavni.hlavni.varianta.VratVlastnosti(new string[] { "kod", "k_sr", "typ_varianty", "typ_hgm", "k_varianta_matrice ", "uzavirat_cerpani", "dat_uzaverky_fa" });
            // Uses the first row only, so the variant query must return one.
            DataRow RowZakazka = dVar.Tables[0].Rows[0];
            // Convert.ToBoolean throws on DBNull, so typ_pozastavka and typ_valorizace must hold
            // values.
            typ_pozastavka = Convert.ToBoolean(row["typ_pozastavka"]);
            ValorizaceZvlast = Convert.ToBoolean(row["typ_valorizace"]);
            // DBNull or any non-bool value counts as false.
            uzavirat_cerpani = RowZakazka["uzavirat_cerpani"] is bool ? (bool)RowZakazka["uzavirat_cerpani"] : false;
            Int32 kod_var = (Int32)RowZakazka["kod"];
            // Replaces the default rates with the invoice's own. The unboxing requires sazba1..3
            // to be non-null decimals, or it throws InvalidCastException.
            _conf = new AspeShared.Fakturace.Conf((decimal)aktRadek["sazba1"], (decimal)aktRadek["sazba2"], (decimal)aktRadek["sazba3"]);
            // Called after _conf is rebuilt from the row's rates.
            vypocetFakturace1.Zaokrouhli(2);

            DataSet ds = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();

            chBNEzaokrouhlovatDPH.Location = new System.Drawing.Point(691, 169);


            // The report date is shown only when a payment date exists.
            if (aktRadek["dat_platby"] != null && aktRadek["dat_platby"] != DBNull.Value)
            {
                label56.Visible = this.dt_zprava.Visible = true;
            }
            else
            {
                label56.Visible = this.dt_zprava.Visible = false;
            }
           


            // The note button shows as filled only when the trimmed note text is non-empty.
            btnPoznamka.EmptyORFull = !(aktRadek["poznamka"].ToString().Trim() == string.Empty || aktRadek["poznamka"] == DBNull.Value);
            aspeDescriptionDDP1.Text = aktRadek["poznamka"].ToString().Trim();


            // Default index 0. A deposit invoice sets 1, and a combined invoice then overrides to
            // 3 because it is applied later. Index 2 is never chosen here.
            cBTypFa.SelectedIndex = 0;
           
            // Any non-bool value, such as DBNull, counts as false.
            if (aktRadek["sleva_bez_valor"] is Boolean)
            {
                SlevaBezValor = Convert.ToBoolean(aktRadek["sleva_bez_valor"]);
            }
            else
            {
                SlevaBezValor = false;
            }
            // Set before vypocetFakturace1.NactiData, so the load uses this discount mode.
            vypocetFakturace1.NastavVypocetSlevy(SlevaBezValor);
            // The combo's item order must match the stored prenes_DPH values 0..2, because the
            // index is later read back as the value.
            cBTypDph.SelectedIndex = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(aktRadek["prenes_DPH"]);
            cBTypDph.Enabled = false;
            // The regime goes to both this panel and the calculation control before
            // vypocetFakturace1.NactiData runs, which receives it again as an argument.
            vypocetFakturace1._prenes_DPH = prenes_DPH = (byte)cBTypDph.SelectedIndex;
            // The direct cast requires zalohova_f to be a non-null bool.
            if ((bool)aktRadek["zalohova_f"])
            { cBTypFa.SelectedIndex = 1; }

            // A combined invoice wins over the deposit index set just above.
            if (AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(aktRadek["sdruzena_FA"]) == 1)
                cBTypFa.SelectedIndex = 3;

            cBTypFa.Enabled = false;

            // tb_rok sits in panel5, which the layout keeps hidden, so enabling it does not show
            // it.
            tb_rok.Enabled = true;
            tb_rok.Value = aktRadek["rok"].ToString();

            // Runs the row's tax period through the combo match described in NactiComboDPHObdobi.
            NactiComboDPHObdobi(aktRadek);

            // TrimEnd with an empty array trims trailing whitespace.
            tb_znacka.Value = aktRadek["znacka"].ToString().TrimEnd(new char[] { });
            tb_doklad.Value = aktRadek["uc_doklad"];
            tb_fak_obd.Value = aktRadek["fa_obd"];
            // Read-only here, and UpdateUdaje does not write fa_obd back.
            tb_fak_obd.ReadOnly=true;
            object mesic;
            object rok;

            // Convert.ToInt32 throws FormatException for a non-numeric rok or mesic. This happens
            // before the guarded month selection below.
            rok = Convert.ToInt32(aktRadek["rok"].ToString());
            mesic = Convert.ToInt32(aktRadek["mesic"].ToString());

            // radek and aktRadek are the same row here.
            aspeDateTimePicker1.Value = radek["vystaveni"];
            // Captures the loaded period date in oldVystaveni before the picker is disabled.
            oldVystaveni = Convert.ToDateTime(aspeDateTimePicker1.Value);
            aspeDateTimePicker1.Enabled = false;
            // Month 1..12 maps to index 0..11. A non-numeric or out-of-range month (e.g. 13)
            // throws and leaves no selection.
            try
            { cb_mesic.SelectedIndex = Convert.ToInt32(aktRadek["mesic"].ToString().Trim()) - 1; }
            catch
            { cb_mesic.SelectedIndex = -1; }

            cb_mesic.Enabled = false;

            // The printed issue date is shown but disabled, and UpdateUdaje does not write it
            // back.
            dt_vystaveni.Value = aktRadek["vystaveni_tisk"];
            dt_vystaveni.Enabled = false;
            // Stored back unchanged from c1TextBox1.Value by UpdateUdaje.
            c1TextBox1.Value = aktRadek["por_cislo"];
            dt_odeslani.Value = aktRadek["odeslani"];
            dt_splatnost.Value = aktRadek["splatnost"];
            dt_zaplaceno.Value = aktRadek["dat_platby"];
            tb_isprofin.txtBox.Text = aktRadek["isprofin"].ToString();
            dt_zdan_obd.Value = aktRadek["zdan_obd"];
            // Loaded as text, so DBNull shows as an empty string.
            tBVarSymbol1.Text = aktRadek["var_symbol"].ToString();
            tBCZCPA.Text = aktRadek["czcpa"].ToString();
            // Looks up the partner account's bank details and keeps the account code in
            // button4.Tag. UpdateUdaje stores that Tag back as k_ucet_obj2.
            nastavTag(button4, aktRadek["k_ucet_obj2"]);
            // The company type decides which lookup gets which party. Under SPRAVCE_TORLADOR the
            // left box shows k_dodavatel and the right box k_investor; otherwise they are swapped
            // and the right-hand label is relabelled as supplier.
            if (AspeClient.Tools.RoleFirmy.TypFirmy()== AspeSdilene.Enums.TYP_FIRMY.SPRAVCE_TORLADOR)
            { 
                nastavTag(tb_k_investor1.likeTextBox, aktRadek["k_dodavatel"]);
                nastavTag(tbk_investorPravy.likeTextBox, aktRadek["k_investor"]);
            }
            else
            {
                label21.Text =AspeClient.modulRealizace.Controls.StringResource.GetString("strSupplier"); 
                label21.Visible = true;
                tbk_investorPravy.Visible = true;
                nastavTag(tbk_investorPravy.likeTextBox, aktRadek["k_dodavatel"]);
                nastavTag(tb_k_investor1.likeTextBox, aktRadek["k_investor"]);
            }
            // Both party lookups are disabled, so their codes are display-only; UpdateUdaje writes
            // neither party back.
            tb_k_investor1.Enabled = false;
            tbk_investorPravy.Enabled = false;

            // A missing or DBNull value makes the cast throw, and the fallback is checked (no
            // rounding). The result is then copied to the calculation control so both agree.
            try
            {
                chBNEzaokrouhlovatDPH.Checked = (bool)aktRadek["nezaokrouhlovat_dph"];
            }
            catch
            {
                chBNEzaokrouhlovatDPH.Checked = true;
            }
            // Keeps the calculation control's checkbox equal to this panel's before that control
            // loads the row below.
            vypocetFakturace1.chBNEzaokrouhlovatDPH.Checked = chBNEzaokrouhlovatDPH.Checked;

            // typ_zadani must unbox as int. A null or out-of-range value throws and leaves no
            // selection.
            try
            { cb_typ_zadani.SelectedIndex = (int)aktRadek["typ_zadani"]; }
            catch
            { cb_typ_zadani.SelectedIndex = -1; }
            // Disabled, and UpdateUdaje does not write typ_zadani.
            cb_typ_zadani.Enabled = false;
            try
            {
                chBZapocitatelna.Checked = (bool)aktRadek["zapocitatelna"];
            }
            catch
            {
                chBZapocitatelna.Checked = true;
            }
            // Only the visible state set just below still takes effect.
            chBZapocitatelna.Enabled = false;
            // When the contract's cerp_zapocitatelne is 0, the box is hidden and forced checked.
            // Otherwise it shows the row's "zapocitatelne" column, which must hold a bool here
            // because this cast has no fallback.
            if (AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dtUdajeZakazkaVar.Rows[0]["cerp_zapocitatelne"]) == 0)
            {
                chBZapocitatelna.Checked = true;
                chBZapocitatelna.Visible = false;
            }
            else
            {
                chBZapocitatelna.Visible = true;
                chBZapocitatelna.Checked = (bool)aktRadek["zapocitatelne"];
                if (AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(aktRadek["typ_zadani"]) == 0)
                {
                    chBZapocitatelna.Enabled = false;
                }
                else
                {
                    chBZapocitatelna.Enabled = true;
                }
            }
            // Disabled regardless of the branch above, so the Enabled values set there never take
            // effect.
            chBZapocitatelna.Enabled = false;

            // This must follow the rounding, discount and prenes_DPH setup above, because the
            // calculation control loads with those settings.
            vypocetFakturace1.NactiData(aktRadek, typ_pozastavka == true ? true : false, false, prenes_DPH);
            // Switches the calculation control to its BEZ_EDITACI state after it has loaded.
            vypocetFakturace1.NastavEnabled(AspeClient.modulRealizace.Controls.Fakturace.VypocetFakturace.STAV.BEZ_EDITACI, 1);

            // Combined invoices show the no-recalculation option on the calculation control.
            if (AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(aktRadek["sdruzena_FA"]) == 1)
                vypocetFakturace1.NastavVisibleNeprepocitavat = true;

            // Signature and contract fields; UpdateUdaje writes each of these back.
            c1TextBox40.Value = aktRadek["za_zhotovitele"];
            c1TextBox38.Value = aktRadek["za_objednatele"];
            c1TextBox36.Value = aktRadek["kde"];
            c1TBSpravceFa77.Value = aktRadek["spravce_fa_torlador"];
            c1TextBox37.Value = aktRadek["fce_objednatel"];
            c1TextBox39.Value = aktRadek["fce_zhotovitel"];
            tb_smlouva.Value = aktRadek["smlouva"];
            tb_za_objednatele.Value = aktRadek["smlouva_objednatel"];
            c1DateDatumSmlouvy.Value = aktRadek["datum_smlouvy"];
            c1DateDatumSmlouvyObj.Value = aktRadek["datum_smlouvy_obj"];

            // Shows VAT using _conf built earlier from this invoice's rates.
            zobrazDPHDleConf();
            // Both resets come last. If a step above throws, they are skipped and Nacitam stays
            // true, so later edits are not recorded.
            NePrepocitavejZalohu = false;
            Nacitam = false;
        }

        /// <summary>
        /// Exposes ZmenaCisla so callers can tell an edit of the invoice number apart from other
        /// edits.
        /// </summary>
        public bool _BylaZmenaCisla
        {
            get { return ZmenaCisla; }
            set { ZmenaCisla = value; }
        }

        /// <summary>
        /// Marks the panel changed on text edits after loading. Only an edit of tb_znacka also
        /// flags a change of the invoice number.
        /// </summary>
        private void textBoxCisloProtokolu_TextChanged(object sender, EventArgs e)
        {
            // Ignores text set by NactiData, so loading never counts as an edit.
            if (Nacitam)
                return;

            // Equals on a control compares references, so only the tb_znacka instance matches.
            if (sender.Equals(tb_znacka))
            {
                ZmenaCisla = true;
            }
            BylaZmena = true;
        }

        /// <summary>
        /// Same flag as Zmeneno, reachable without going through the base type.
        /// </summary>
        public  bool _BylaZmena
        {
            get { return BylaZmena; }
            set { BylaZmena = value; }
        }

        /// <summary>
        /// Empty handlers: invoking any of these changes nothing.
        /// </summary>
        private void label14_Click(object sender, EventArgs e)
        {

        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void btnPoznamka_Click(object sender, EventArgs e)
        {

        }

        private void btnPoznamka_Paint(object sender, PaintEventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        private void checkBoxKonecnaFaktura_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void lblDokument_Click(object sender, EventArgs e)
        {

        }

        private void tb_Obdobi_Changed(object sender, EventArgs e)
        {

        }

        private void tb_rok_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void tb_rok_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void tbk_investorPravy_OnThreeDotButtonClick(object sender)
        {

        }

        private void cBFaze_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void aspeDateTimePicker1_ValueChanged(object sender, EventArgs e)
        {

        }

        private void tb_k_investor1_OnThreeDotButtonClick(object sender)
        {

        }

        private void tbID_Validated(object sender, EventArgs e)
        {

        }

        private void lblID_Click(object sender, EventArgs e)
        {

        }

        private void cBTypDph_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cBTypFa_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label12_Click(object sender, EventArgs e)
        {

        }

        private void label21_Click(object sender, EventArgs e)
        {

        }

        private void aspeDescriptionDDP1_TextChanged(object sender, EventArgs e)
        {

        }

        private void ucAutoLookUpTextBox3_OnThreeDotButtonClick(object sender)
        {

        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void button4_Click(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void label15_Click(object sender, EventArgs e)
        {

        }

        private void label32_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Unlike textBoxCisloProtokolu_TextChanged, this sets ZmenaCisla even during loading and
        /// leaves BylaZmena untouched.
        /// </summary>
        private void tb_znacka_TextChanged(object sender, EventArgs e)
        {
            ZmenaCisla = true;
        }
        /// <summary>
        /// Writes the edited fields back into the same row and returns it. The calculation control
        /// writes first, so any column also set below ends with this panel's value.
        /// </summary>
        public DataRow UpdateUdaje()
        {
            // Saves the calculation control's values into the row first; the assignments below can
            // then overwrite shared columns.
            vypocetFakturace1.UlozData(aktRadek);

            // Text is stored untrimmed, even though NactiData trimmed trailing spaces when it
            // loaded the value.
            aktRadek["znacka"] = tb_znacka.Text;
            // A blank note leaves the stored poznamka unchanged, so a note cannot be cleared from
            // here.
            if (aspeDescriptionDDP1.Text.Trim() != string.Empty)
                aktRadek["poznamka"] = aspeDescriptionDDP1.Text;

            // C1 values are stored as they are, whatever object the box holds.
            aktRadek["uc_doklad"] = tb_doklad.Value;
            aktRadek["por_cislo"] = c1TextBox1.Value;
            // An empty picker value (anything other than DateTime) is stored as DBNull.
            aktRadek["odeslani"] = dt_odeslani.Value is DateTime ? (object)dt_odeslani.Value : DBNull.Value;
            aktRadek["splatnost"] = dt_splatnost.Value is DateTime ? (object)dt_splatnost.Value : DBNull.Value;
            aktRadek["dat_platby"] = dt_zaplaceno.Value is DateTime ? (object)dt_zaplaceno.Value : DBNull.Value;
            aktRadek["isprofin"] = tb_isprofin.txtBox.Text;
            aktRadek["zdan_obd"] = dt_zdan_obd.Value is DateTime ? (object)dt_zdan_obd.Value : DBNull.Value;
            aktRadek["var_symbol"] = tBVarSymbol1.Text;
            aktRadek["czcpa"] = tBCZCPA.Text;
            // Round-trips the account code that nastavTag stored from k_ucet_obj2.
            aktRadek["k_ucet_obj2"] = button4.Tag;
            aktRadek["za_zhotovitele"] = c1TextBox40.Value;
            aktRadek["za_objednatele"] = c1TextBox38.Value;
            aktRadek["kde"] = c1TextBox36.Value;
            aktRadek["spravce_fa_torlador"] = c1TBSpravceFa77.Value;
            aktRadek["fce_objednatel"] = c1TextBox37.Value;
            aktRadek["fce_zhotovitel"] = c1TextBox39.Value;
            // Written from Text, while NactiData filled the box through Value.
            aktRadek["smlouva"] = tb_smlouva.Text;
            aktRadek["smlouva_objednatel"] = tb_za_objednatele.Text;
            // Only a null Value becomes DBNull; any other value is stored as it is.
            if (c1DateDatumSmlouvy.Value != null)
                aktRadek["datum_smlouvy"] = c1DateDatumSmlouvy.Value;
            else
                aktRadek["datum_smlouvy"] = DBNull.Value;
            // Same null-to-DBNull rule for the orderer's contract date.
            if (c1DateDatumSmlouvyObj.Value != null)
                aktRadek["datum_smlouvy_obj"] = c1DateDatumSmlouvyObj.Value;
            else
                aktRadek["datum_smlouvy_obj"] = DBNull.Value;

            // id becomes DBNull only when TELDAREL is off and the box is empty; with TELDAREL on, an empty
            // string is stored.
            if (!AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL && tbID.txtBox.Text == "")
                aktRadek["id"] = DBNull.Value;
            else
                aktRadek["id"] = tbID.txtBox.Text;
            // Both change flags are reset, so a caller that saves after this sees the panel as
            // unchanged.
            BylaZmena = false;
            ZmenaCisla = false;
            // Returns the same row instance that NactiData received, edited in place.
            return aktRadek;
        }
        /// <summary>
        /// Shared Validating handler for most editable fields; it is skipped while loading, and it
        /// flags a number change only for tb_znacka.
        /// </summary>
        private void textBoxSmlouva_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Skips validation raised while NactiData is filling controls.
            if (Nacitam)
                return;

            // Reference comparison, so only tb_znacka flags a number change.
            if (sender.Equals(tb_znacka))
            {
                ZmenaCisla = true;
            }

            // Any other wired field marks the panel as changed.
            BylaZmena = true;
        }

        /// <summary>
        /// Releases the component container before the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components may be null when InitializeComponent did not complete.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Called in every case, so the base type disposes its own members.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one tab page holding a table of six rows and three columns: the header panel, the
        /// calculation control, contracts, bank details, the note and signatures. panel5 is created
        /// hidden. Most editable boxes get their Validating event wired to
        /// textBoxSmlouva_Validating, and tb_znacka also gets its TextChanged wired to
        /// textBoxCisloProtokolu_TextChanged. The date pickers start with fixed designer values,
        /// which NactiData replaces. The errorProvider, toolTip and helpProvider used here come
        /// from the base type.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucUdajeSFA));
            tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            tabPage1 = new System.Windows.Forms.TabPage();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            c1DateDatumSmlouvy = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            tb_smlouva = new C1.Win.C1Input.C1TextBox();
            label14 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            tb_za_objednatele = new C1.Win.C1Input.C1TextBox();
            c1DateDatumSmlouvyObj = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            panel5 = new System.Windows.Forms.Panel();
            btnPoznamka = new AspeClient.Rozpocet.ucUdaje.PR.buttonSTeckou(components);
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label33 = new System.Windows.Forms.Label();
            link = new System.Windows.Forms.LinkLabel();
            checkBoxKonecnaFaktura = new System.Windows.Forms.CheckBox();
            lblDokument = new System.Windows.Forms.Label();
            cb_mesic = new System.Windows.Forms.ComboBox();
            label11 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            tb_rok = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            textBox7 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            dropDownPanel5 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            panel6 = new System.Windows.Forms.Panel();
            c1TBSpravceFa77 = new C1.Win.C1Input.C1TextBox();
            label28 = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            c1TextBox40 = new C1.Win.C1Input.C1TextBox();
            label25 = new System.Windows.Forms.Label();
            c1TextBox39 = new C1.Win.C1Input.C1TextBox();
            label26 = new System.Windows.Forms.Label();
            c1TextBox38 = new C1.Win.C1Input.C1TextBox();
            label27 = new System.Windows.Forms.Label();
            c1TextBox37 = new C1.Win.C1Input.C1TextBox();
            c1TextBox36 = new C1.Win.C1Input.C1TextBox();
            vypocetFakturace1 = new AspeClient.modulRealizace.Controls.Fakturace.VypocetFakturace();
            panel1 = new System.Windows.Forms.Panel();
            tb_isprofin = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            label56 = new System.Windows.Forms.Label();
            dt_zprava = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            tbk_investorPravy = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            chBNEzaokrouhlovatDPH = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            label47 = new System.Windows.Forms.Label();
            label45 = new System.Windows.Forms.Label();
            aspeDateTimePicker1 = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            tBCZCPA = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            label5 = new System.Windows.Forms.Label();
            cBsazbaDPH = new System.Windows.Forms.ComboBox();
            label6 = new System.Windows.Forms.Label();
            tb_k_investor1 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            label7 = new System.Windows.Forms.Label();
            dt_vystaveni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            tbID = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            lblID = new System.Windows.Forms.Label();
            chBZapocitatelna = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            dt_splatnost = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            cBTypDph = new System.Windows.Forms.ComboBox();
            dt_zdan_obd = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            dt_odeslani = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            c1TextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            dt_zaplaceno = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            cBTypFa = new System.Windows.Forms.ComboBox();
            label29 = new System.Windows.Forms.Label();
            tb_znacka = new C1.Win.C1Input.C1TextBox();
            label12 = new System.Windows.Forms.Label();
            tb_doklad = new C1.Win.C1Input.C1TextBox();
            label9 = new System.Windows.Forms.Label();
            cb_typ_zadani = new System.Windows.Forms.ComboBox();
            tb_fak_obd = new C1.Win.C1Input.C1TextBox();
            label21 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            aspeDescriptionDDP1 = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            dropDownPanel3 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            panel12 = new System.Windows.Forms.Panel();
            label30 = new System.Windows.Forms.Label();
            aspeTextBox15 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            tBVarSymbol1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            ucAutoLookUpTextBox3 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            lblSS = new System.Windows.Forms.Label();
            lblIBAN = new System.Windows.Forms.Label();
            lblBICSWIFT = new System.Windows.Forms.Label();
            lblKS = new System.Windows.Forms.Label();
            label46 = new System.Windows.Forms.Label();
            aspeTextBox14 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            aspeTextBox13 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            aspeTextBox12 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            aspeTextBox11 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            label44 = new System.Windows.Forms.Label();
            lblBU = new System.Windows.Forms.Label();
            button4 = new System.Windows.Forms.Button();
            textBox6 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            textBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            panel4 = new System.Windows.Forms.Panel();
            label31 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label32 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            dropDownPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(c1DateDatumSmlouvy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tb_smlouva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tb_za_objednatele)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(c1DateDatumSmlouvyObj)).BeginInit();
            panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tb_rok)).BeginInit();
            dropDownPanel5.SuspendLayout();
            panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(c1TBSpravceFa77)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(c1TextBox40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(c1TextBox39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(c1TextBox38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(c1TextBox37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(c1TextBox36)).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dt_zprava)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(aspeDateTimePicker1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dt_vystaveni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dt_splatnost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dt_zdan_obd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dt_odeslani)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(c1TextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dt_zaplaceno)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tb_znacka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tb_doklad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tb_fak_obd)).BeginInit();
            dropDownPanel3.SuspendLayout();
            panel12.SuspendLayout();
            panel4.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.ItemSize = new System.Drawing.Size(0, 33);
            tabControl1.Location = new System.Drawing.Point(0, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(982, 1119);
            tabControl1.TabIndex = 0;
            toolTip.SetToolTipTitle(tabControl1, "");
            // 
            // tabPage1
            // 
            tabPage1.AutoScroll = true;
            tabPage1.Controls.Add(tableLayoutPanel4);
            tabPage1.Location = new System.Drawing.Point(4, 37);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(974, 1078);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Údaje";
            toolTip.SetToolTipTitle(tabPage1, "");
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.AutoScroll = true;
            tableLayoutPanel4.AutoSize = true;
            tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel4.ColumnCount = 3;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.50764F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.49236F));
            tableLayoutPanel4.Controls.Add(dropDownPanel1, 1, 2);
            tableLayoutPanel4.Controls.Add(panel5, 0, 1);
            tableLayoutPanel4.Controls.Add(dropDownPanel5, 1, 5);
            tableLayoutPanel4.Controls.Add(vypocetFakturace1, 1, 1);
            tableLayoutPanel4.Controls.Add(panel1, 1, 0);
            tableLayoutPanel4.Controls.Add(aspeDescriptionDDP1, 2, 4);
            tableLayoutPanel4.Controls.Add(dropDownPanel3, 1, 4);
            tableLayoutPanel4.Controls.Add(panel4, 0, 0);
            tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 6;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.Size = new System.Drawing.Size(1086, 1103);
            tableLayoutPanel4.TabIndex = 5;
            toolTip.SetToolTipTitle(tableLayoutPanel4, "");
            // 
            // dropDownPanel1
            // 
            dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
            tableLayoutPanel4.SetColumnSpan(dropDownPanel1, 2);
            dropDownPanel1.Controls.Add(c1DateDatumSmlouvy);
            dropDownPanel1.Controls.Add(tb_smlouva);
            dropDownPanel1.Controls.Add(label14);
            dropDownPanel1.Controls.Add(label13);
            dropDownPanel1.Controls.Add(tb_za_objednatele);
            dropDownPanel1.Controls.Add(c1DateDatumSmlouvyObj);
            dropDownPanel1.ExpandedHeight = 75;
            dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
            dropDownPanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            dropDownPanel1.HeaderText = "Smlouvy";
            dropDownPanel1.Location = new System.Drawing.Point(110, 743);
            dropDownPanel1.Margin = new System.Windows.Forms.Padding(0, 12, 2, 0);
            dropDownPanel1.Name = "dropDownPanel1";
            helpProvider.SetShowHelp(dropDownPanel1, true);
            dropDownPanel1.Size = new System.Drawing.Size(832, 75);
            dropDownPanel1.TabIndex = 73;
            toolTip.SetToolTipTitle(dropDownPanel1, "");
            // 
            // c1DateDatumSmlouvy
            // 
            c1DateDatumSmlouvy.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            c1DateDatumSmlouvy.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            c1DateDatumSmlouvy.Checked = true;
            c1DateDatumSmlouvy.CustomFormat = null;
            c1DateDatumSmlouvy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            c1DateDatumSmlouvy.Location = new System.Drawing.Point(699, 36);
            c1DateDatumSmlouvy.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            c1DateDatumSmlouvy.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            c1DateDatumSmlouvy.Name = "c1DateDatumSmlouvy";
            c1DateDatumSmlouvy.NullValue = " ";
            c1DateDatumSmlouvy.Padding = new System.Windows.Forms.Padding(1);
            c1DateDatumSmlouvy.PovinnePole = false;
            c1DateDatumSmlouvy.ReadOnly = false;
            helpProvider.SetShowHelp(c1DateDatumSmlouvy, true);
            c1DateDatumSmlouvy.Size = new System.Drawing.Size(105, 20);
            c1DateDatumSmlouvy.TabIndex = 26;
            toolTip.SetToolTipTitle(c1DateDatumSmlouvy, "");
            c1DateDatumSmlouvy.Value = new System.DateTime(2018, 1, 24, 15, 13, 41, 82);
            // 
            // tb_smlouva
            // 
            tb_smlouva.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            tb_smlouva.Location = new System.Drawing.Point(475, 36);
            tb_smlouva.Name = "tb_smlouva";
            helpProvider.SetShowHelp(tb_smlouva, true);
            tb_smlouva.Size = new System.Drawing.Size(216, 20);
            tb_smlouva.TabIndex = 25;
            tb_smlouva.Tag = null;
            toolTip.SetToolTipTitle(tb_smlouva, "");
            // 
            // label14
            // 
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label14.Location = new System.Drawing.Point(398, 38);
            label14.Name = "label14";
            helpProvider.SetShowHelp(label14, true);
            label14.Size = new System.Drawing.Size(75, 15);
            label14.TabIndex = 24;
            label14.Text = "Smlouva dod";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label14, "");
            // 
            // label13
            // 
            label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label13.Location = new System.Drawing.Point(7, 38);
            label13.Name = "label13";
            helpProvider.SetShowHelp(label13, true);
            label13.Size = new System.Drawing.Size(75, 15);
            label13.TabIndex = 21;
            label13.Text = "Smlouva obj";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label13, "");
            // 
            // tb_za_objednatele
            // 
            tb_za_objednatele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            tb_za_objednatele.Location = new System.Drawing.Point(85, 36);
            tb_za_objednatele.Name = "tb_za_objednatele";
            helpProvider.SetShowHelp(tb_za_objednatele, true);
            tb_za_objednatele.Size = new System.Drawing.Size(177, 20);
            tb_za_objednatele.TabIndex = 22;
            tb_za_objednatele.Tag = null;
            toolTip.SetToolTipTitle(tb_za_objednatele, "");
            // 
            // c1DateDatumSmlouvyObj
            // 
            c1DateDatumSmlouvyObj.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            c1DateDatumSmlouvyObj.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            c1DateDatumSmlouvyObj.Checked = true;
            c1DateDatumSmlouvyObj.CustomFormat = null;
            c1DateDatumSmlouvyObj.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            c1DateDatumSmlouvyObj.Location = new System.Drawing.Point(270, 36);
            c1DateDatumSmlouvyObj.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            c1DateDatumSmlouvyObj.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            c1DateDatumSmlouvyObj.Name = "c1DateDatumSmlouvyObj";
            c1DateDatumSmlouvyObj.NullValue = " ";
            c1DateDatumSmlouvyObj.Padding = new System.Windows.Forms.Padding(1);
            c1DateDatumSmlouvyObj.PovinnePole = false;
            c1DateDatumSmlouvyObj.ReadOnly = false;
            helpProvider.SetShowHelp(c1DateDatumSmlouvyObj, true);
            c1DateDatumSmlouvyObj.Size = new System.Drawing.Size(105, 20);
            c1DateDatumSmlouvyObj.TabIndex = 23;
            toolTip.SetToolTipTitle(c1DateDatumSmlouvyObj, "");
            c1DateDatumSmlouvyObj.Value = new System.DateTime(2018, 1, 24, 15, 13, 41, 24);
            // 
            // panel5
            // 
            panel5.Controls.Add(btnPoznamka);
            panel5.Controls.Add(label2);
            panel5.Controls.Add(label3);
            panel5.Controls.Add(label33);
            panel5.Controls.Add(link);
            panel5.Controls.Add(checkBoxKonecnaFaktura);
            panel5.Controls.Add(lblDokument);
            panel5.Controls.Add(cb_mesic);
            panel5.Controls.Add(label11);
            panel5.Controls.Add(label10);
            panel5.Controls.Add(tb_rok);
            panel5.Controls.Add(textBox7);
            panel5.Location = new System.Drawing.Point(0, 207);
            panel5.Margin = new System.Windows.Forms.Padding(0);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(84, 200);
            panel5.TabIndex = 4;
            toolTip.SetToolTipTitle(panel5, "");
            panel5.Visible = false;
            // 
            // btnPoznamka
            // 
            btnPoznamka.EmptyORFull = true;
            btnPoznamka.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnPoznamka.Location = new System.Drawing.Point(0, 0);
            btnPoznamka.Name = "btnPoznamka";
            btnPoznamka.Size = new System.Drawing.Size(75, 23);
            btnPoznamka.TabIndex = 13;
            toolTip.SetToolTipTitle(btnPoznamka, "");
            btnPoznamka.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(81, 167);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(75, 15);
            label2.TabIndex = 10;
            label2.Text = "Stavba:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label2, "");
            // 
            // label3
            // 
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label3.Location = new System.Drawing.Point(81, 194);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(75, 15);
            label3.TabIndex = 13;
            label3.Text = "Objednatel:";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label3, "");
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label33.Location = new System.Drawing.Point(404, 11);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(48, 13);
            label33.TabIndex = 65;
            label33.Text = "CZ-CPA:";
            toolTip.SetToolTipTitle(label33, "");
            // 
            // link
            // 
            link.AutoSize = true;
            link.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            link.Location = new System.Drawing.Point(330, 135);
            link.Name = "link";
            link.Size = new System.Drawing.Size(52, 13);
            link.TabIndex = 56;
            link.TabStop = true;
            link.Text = "klikni tu...";
            toolTip.SetToolTipTitle(link, "");
            // 
            // checkBoxKonecnaFaktura
            // 
            checkBoxKonecnaFaktura.AutoSize = true;
            checkBoxKonecnaFaktura.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            checkBoxKonecnaFaktura.Location = new System.Drawing.Point(90, 287);
            checkBoxKonecnaFaktura.Name = "checkBoxKonecnaFaktura";
            checkBoxKonecnaFaktura.Size = new System.Drawing.Size(105, 17);
            checkBoxKonecnaFaktura.TabIndex = 67;
            checkBoxKonecnaFaktura.Text = "Konečná faktura";
            toolTip.SetToolTipTitle(checkBoxKonecnaFaktura, "");
            checkBoxKonecnaFaktura.UseVisualStyleBackColor = true;
            // 
            // lblDokument
            // 
            lblDokument.AutoSize = true;
            lblDokument.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblDokument.Location = new System.Drawing.Point(257, 135);
            lblDokument.Name = "lblDokument";
            lblDokument.Size = new System.Drawing.Size(67, 13);
            lblDokument.TabIndex = 55;
            lblDokument.Text = "Dokumenty :";
            toolTip.SetToolTipTitle(lblDokument, "");
            // 
            // cb_mesic
            // 
            cb_mesic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cb_mesic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            cb_mesic.ItemHeight = 13;
            cb_mesic.Items.AddRange(new object[] {
            "Leden",
            "Únor",
            "Březen",
            "Duben",
            "Květen",
            "Červen",
            "Červenec",
            "Srpen",
            "Září",
            "Říjen",
            "Listopad",
            "Prosinec"});
            cb_mesic.Location = new System.Drawing.Point(183, 2);
            cb_mesic.MaxDropDownItems = 12;
            cb_mesic.Name = "cb_mesic";
            cb_mesic.Size = new System.Drawing.Size(95, 21);
            cb_mesic.TabIndex = 3;
            toolTip.SetToolTipTitle(cb_mesic, "");
            // 
            // label11
            // 
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label11.Location = new System.Drawing.Point(136, 4);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(40, 15);
            label11.TabIndex = 2;
            label11.Text = "Měsíc:";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label11, "");
            // 
            // label10
            // 
            label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label10.Location = new System.Drawing.Point(284, 4);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(46, 15);
            label10.TabIndex = 6;
            label10.Text = "Rok:";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label10, "");
            // 
            // tb_rok
            // 
            tb_rok.AcceptsTab = false;
            tb_rok.AllowDbNull = true;
            tb_rok.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            tb_rok.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            tb_rok.CaseSensitive = false;
            tb_rok.CopyWithLiterals = true;
            tb_rok.Culture = 0;
            tb_rok.CurrentTimeZone = true;
            tb_rok.CustomFormat = "";
            tb_rok.DataSource = null;
            tb_rok.DataType = typeof(string);
            tb_rok.DateTimeInput = false;
            tb_rok.EditMask = null;
            tb_rok.EmptyAsNull = false;
            tb_rok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            tb_rok.ForeColor = System.Drawing.SystemColors.WindowText;
            tb_rok.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            tb_rok.GMTOffset = System.TimeSpan.Parse("00:00:00");
            tb_rok.Location = new System.Drawing.Point(336, 3);
            tb_rok.MaxLength = 4;
            tb_rok.Multiline = false;
            tb_rok.Name = "tb_rok";
            tb_rok.NullText = "";
            tb_rok.Padding = new System.Windows.Forms.Padding(1);
            tb_rok.PasswordChar = '\0';
            tb_rok.PovinnePole = false;
            tb_rok.ReadOnly = false;
            tb_rok.ScrollBars = System.Windows.Forms.ScrollBars.None;
            tb_rok.Size = new System.Drawing.Size(45, 20);
            tb_rok.TabIndex = 7;
            tb_rok.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            toolTip.SetToolTipTitle(tb_rok, "");
            tb_rok.TrimEnd = true;
            tb_rok.TrimStart = false;
            tb_rok.UserCultureOverride = true;
            tb_rok.Value = "";
            tb_rok.WordWrap = true;
            // 
            // textBox7
            // 
            textBox7.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            textBox7.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            textBox7.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            textBox7.EmptyORFull = true;
            textBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            textBox7.ForeColor = System.Drawing.SystemColors.WindowText;
            textBox7.Location = new System.Drawing.Point(441, 48);
            textBox7.MaxLength = 32767;
            textBox7.Multiline = false;
            textBox7.Name = "textBox7";
            textBox7.Padding = new System.Windows.Forms.Padding(1);
            textBox7.PasswordChar = '\0';
            textBox7.PovinnePole = false;
            textBox7.ReadOnly = true;
            textBox7.SelectionStart = 0;
            textBox7.Size = new System.Drawing.Size(125, 20);
            textBox7.TabIndex = 20;
            textBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            textBox7.TextBoxColor = System.Drawing.SystemColors.Control;
            toolTip.SetToolTipTitle(textBox7, "");
            // 
            // dropDownPanel5
            // 
            dropDownPanel5.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel5.ActionIcon")));
            tableLayoutPanel4.SetColumnSpan(dropDownPanel5, 2);
            dropDownPanel5.Controls.Add(panel6);
            dropDownPanel5.ExpandedHeight = 97;
            dropDownPanel5.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel5.ExpandIcon")));
            dropDownPanel5.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            dropDownPanel5.HeaderText = "Podpisy";
            dropDownPanel5.Location = new System.Drawing.Point(110, 994);
            dropDownPanel5.Margin = new System.Windows.Forms.Padding(0, 12, 2, 12);
            dropDownPanel5.Name = "dropDownPanel5";
            dropDownPanel5.Size = new System.Drawing.Size(832, 97);
            dropDownPanel5.TabIndex = 6;
            toolTip.SetToolTipTitle(dropDownPanel5, "");
            // 
            // panel6
            // 
            panel6.BackColor = System.Drawing.Color.Transparent;
            panel6.Controls.Add(c1TBSpravceFa77);
            panel6.Controls.Add(label28);
            panel6.Controls.Add(label34);
            panel6.Controls.Add(label24);
            panel6.Controls.Add(c1TextBox40);
            panel6.Controls.Add(label25);
            panel6.Controls.Add(c1TextBox39);
            panel6.Controls.Add(label26);
            panel6.Controls.Add(c1TextBox38);
            panel6.Controls.Add(label27);
            panel6.Controls.Add(c1TextBox37);
            panel6.Controls.Add(c1TextBox36);
            panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            panel6.Location = new System.Drawing.Point(0, 0);
            panel6.Margin = new System.Windows.Forms.Padding(0);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(832, 97);
            panel6.TabIndex = 1;
            toolTip.SetToolTipTitle(panel6, "");
            // 
            // c1TBSpravceFa77
            // 
            c1TBSpravceFa77.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            c1TBSpravceFa77.Location = new System.Drawing.Point(662, 37);
            c1TBSpravceFa77.MaxLength = 60;
            c1TBSpravceFa77.Name = "c1TBSpravceFa77";
            c1TBSpravceFa77.Size = new System.Drawing.Size(156, 20);
            c1TBSpravceFa77.TabIndex = 11;
            c1TBSpravceFa77.Tag = null;
            toolTip.SetToolTipTitle(c1TBSpravceFa77, "");
            c1TBSpravceFa77.Value = "";
            c1TBSpravceFa77.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // label28
            // 
            label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label28.Location = new System.Drawing.Point(49, 36);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(85, 20);
            label28.TabIndex = 0;
            label28.Text = "Za zhotovitele";
            label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label28, "");
            // 
            // label34
            // 
            label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label34.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label34.Location = new System.Drawing.Point(574, 36);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(84, 20);
            label34.TabIndex = 10;
            label34.Text = "Správce FA 7.7";
            label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label34, "");
            // 
            // label24
            // 
            label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label24.Location = new System.Drawing.Point(627, 64);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(32, 20);
            label24.TabIndex = 8;
            label24.Text = "Kde";
            label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label24, "");
            // 
            // c1TextBox40
            // 
            c1TextBox40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            c1TextBox40.Location = new System.Drawing.Point(138, 37);
            c1TextBox40.MaxLength = 60;
            c1TextBox40.Name = "c1TextBox40";
            c1TextBox40.Size = new System.Drawing.Size(156, 20);
            c1TextBox40.TabIndex = 1;
            c1TextBox40.Tag = null;
            toolTip.SetToolTipTitle(c1TextBox40, "");
            c1TextBox40.Value = "";
            c1TextBox40.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // label25
            // 
            label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label25.Location = new System.Drawing.Point(318, 64);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(75, 20);
            label25.TabIndex = 6;
            label25.Text = "Funkce";
            label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label25, "");
            // 
            // c1TextBox39
            // 
            c1TextBox39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            c1TextBox39.Location = new System.Drawing.Point(138, 65);
            c1TextBox39.MaxLength = 60;
            c1TextBox39.Name = "c1TextBox39";
            c1TextBox39.Size = new System.Drawing.Size(156, 20);
            c1TextBox39.TabIndex = 3;
            c1TextBox39.Tag = null;
            toolTip.SetToolTipTitle(c1TextBox39, "");
            c1TextBox39.Value = "";
            c1TextBox39.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // label26
            // 
            label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label26.Location = new System.Drawing.Point(308, 36);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(85, 20);
            label26.TabIndex = 4;
            label26.Text = "Za objednatele";
            label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label26, "");
            // 
            // c1TextBox38
            // 
            c1TextBox38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            c1TextBox38.Location = new System.Drawing.Point(397, 37);
            c1TextBox38.MaxLength = 60;
            c1TextBox38.Name = "c1TextBox38";
            c1TextBox38.Size = new System.Drawing.Size(156, 20);
            c1TextBox38.TabIndex = 5;
            c1TextBox38.Tag = null;
            toolTip.SetToolTipTitle(c1TextBox38, "");
            c1TextBox38.Value = "";
            c1TextBox38.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // label27
            // 
            label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label27.Location = new System.Drawing.Point(59, 64);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(75, 20);
            label27.TabIndex = 2;
            label27.Text = "Funkce";
            label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label27, "");
            // 
            // c1TextBox37
            // 
            c1TextBox37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            c1TextBox37.Location = new System.Drawing.Point(397, 65);
            c1TextBox37.MaxLength = 60;
            c1TextBox37.Name = "c1TextBox37";
            c1TextBox37.Size = new System.Drawing.Size(156, 20);
            c1TextBox37.TabIndex = 7;
            c1TextBox37.Tag = null;
            toolTip.SetToolTipTitle(c1TextBox37, "");
            c1TextBox37.Value = "";
            c1TextBox37.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // c1TextBox36
            // 
            c1TextBox36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            c1TextBox36.Location = new System.Drawing.Point(662, 65);
            c1TextBox36.MaxLength = 60;
            c1TextBox36.Name = "c1TextBox36";
            c1TextBox36.Size = new System.Drawing.Size(156, 20);
            c1TextBox36.TabIndex = 9;
            c1TextBox36.Tag = null;
            toolTip.SetToolTipTitle(c1TextBox36, "");
            c1TextBox36.Value = "";
            c1TextBox36.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // vypocetFakturace1
            // 
            tableLayoutPanel4.SetColumnSpan(vypocetFakturace1, 2);
            vypocetFakturace1.dcZaklad1 = new decimal(new int[] { 0, 0, 0, 0 });
            vypocetFakturace1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            vypocetFakturace1.Location = new System.Drawing.Point(110, 219);
            vypocetFakturace1.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            vypocetFakturace1.Name = "vypocetFakturace1";
            vypocetFakturace1.NastavVisibleNeprepocitavat = true;
            vypocetFakturace1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            vypocetFakturace1.Size = new System.Drawing.Size(832, 512);
            vypocetFakturace1.TabIndex = 1;
            toolTip.SetToolTipTitle(vypocetFakturace1, "");
            // 
            // panel1
            // 
            tableLayoutPanel4.SetColumnSpan(panel1, 2);
            panel1.Controls.Add(tb_isprofin);
            panel1.Controls.Add(label56);
            panel1.Controls.Add(dt_zprava);
            panel1.Controls.Add(tbk_investorPravy);
            panel1.Controls.Add(chBNEzaokrouhlovatDPH);
            panel1.Controls.Add(label47);
            panel1.Controls.Add(label45);
            panel1.Controls.Add(aspeDateTimePicker1);
            panel1.Controls.Add(tBCZCPA);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(cBsazbaDPH);
            panel1.Controls.Add(label6);
            panel1.Controls.Add(tb_k_investor1);
            panel1.Controls.Add(label7);
            panel1.Controls.Add(dt_vystaveni);
            panel1.Controls.Add(tbID);
            panel1.Controls.Add(lblID);
            panel1.Controls.Add(chBZapocitatelna);
            panel1.Controls.Add(dt_splatnost);
            panel1.Controls.Add(cBTypDph);
            panel1.Controls.Add(dt_zdan_obd);
            panel1.Controls.Add(dt_odeslani);
            panel1.Controls.Add(c1TextBox1);
            panel1.Controls.Add(dt_zaplaceno);
            panel1.Controls.Add(cBTypFa);
            panel1.Controls.Add(label29);
            panel1.Controls.Add(tb_znacka);
            panel1.Controls.Add(label12);
            panel1.Controls.Add(tb_doklad);
            panel1.Controls.Add(label9);
            panel1.Controls.Add(cb_typ_zadani);
            panel1.Controls.Add(tb_fak_obd);
            panel1.Controls.Add(label21);
            panel1.Controls.Add(label22);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(label8);
            panel1.Location = new System.Drawing.Point(110, 12);
            panel1.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(832, 195);
            panel1.TabIndex = 0;
            toolTip.SetToolTipTitle(panel1, "");
            // 
            // tb_isprofin
            // 
            tb_isprofin.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            tb_isprofin.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            tb_isprofin.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            tb_isprofin.EmptyORFull = true;
            tb_isprofin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            tb_isprofin.ForeColor = System.Drawing.SystemColors.WindowText;
            tb_isprofin.Location = new System.Drawing.Point(542, 60);
            tb_isprofin.MaxLength = 10;
            tb_isprofin.Multiline = false;
            tb_isprofin.Name = "tb_isprofin";
            tb_isprofin.Padding = new System.Windows.Forms.Padding(1);
            tb_isprofin.PasswordChar = '\0';
            tb_isprofin.PovinnePole = false;
            tb_isprofin.ReadOnly = false;
            tb_isprofin.SelectionStart = 0;
            tb_isprofin.Size = new System.Drawing.Size(105, 20);
            tb_isprofin.TabIndex = 34;
            tb_isprofin.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            tb_isprofin.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(tb_isprofin, "");
            tb_isprofin.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // label56
            // 
            label56.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label56.Location = new System.Drawing.Point(655, 145);
            label56.Name = "label56";
            label56.Size = new System.Drawing.Size(68, 20);
            label56.TabIndex = 74;
            label56.Text = "Zpráva";
            label56.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label56, "");
            // 
            // dt_zprava
            // 
            dt_zprava.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            dt_zprava.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            dt_zprava.Checked = true;
            dt_zprava.CustomFormat = "MM.yyyy";
            dt_zprava.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dt_zprava.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dt_zprava.Location = new System.Drawing.Point(726, 145);
            dt_zprava.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            dt_zprava.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            dt_zprava.Name = "dt_zprava";
            dt_zprava.NullValue = " ";
            dt_zprava.Padding = new System.Windows.Forms.Padding(1);
            dt_zprava.PovinnePole = false;
            dt_zprava.ReadOnly = false;
            dt_zprava.Size = new System.Drawing.Size(105, 20);
            dt_zprava.TabIndex = 73;
            toolTip.SetToolTipTitle(dt_zprava, "");
            dt_zprava.Value = new System.DateTime(2018, 1, 24, 15, 13, 42, 397);
            dt_zprava.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // tbk_investorPravy
            // 
            tbk_investorPravy.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            tbk_investorPravy.ExpressionFilter = null;
            tbk_investorPravy.FirstBoxWidth = 0;
            tbk_investorPravy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            tbk_investorPravy.ForeColor = System.Drawing.SystemColors.ControlText;
            tbk_investorPravy.Location = new System.Drawing.Point(369, 143);
            tbk_investorPravy.Name = "tbk_investorPravy";
            tbk_investorPravy.Padding = new System.Windows.Forms.Padding(1);
            tbk_investorPravy.ReadOnly = false;
            tbk_investorPravy.SecondTextBoxVisible = true;
            tbk_investorPravy.SecondTextExpression = "nazev";
            tbk_investorPravy.Size = new System.Drawing.Size(278, 20);
            tbk_investorPravy.TabIndex = 72;
            toolTip.SetToolTipTitle(tbk_investorPravy, "");
            tbk_investorPravy.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.PARTNERI;
            // 
            // chBNEzaokrouhlovatDPH
            // 
            chBNEzaokrouhlovatDPH.BackColor = System.Drawing.Color.White;
            chBNEzaokrouhlovatDPH.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            chBNEzaokrouhlovatDPH.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            chBNEzaokrouhlovatDPH.Location = new System.Drawing.Point(691, 169);
            chBNEzaokrouhlovatDPH.Name = "chBNEzaokrouhlovatDPH";
            chBNEzaokrouhlovatDPH.Size = new System.Drawing.Size(140, 19);
            chBNEzaokrouhlovatDPH.TabIndex = 70;
            chBNEzaokrouhlovatDPH.Text = "Nezaokrouhlovat DPH";
            toolTip.SetToolTipTitle(chBNEzaokrouhlovatDPH, "");
            chBNEzaokrouhlovatDPH.UseVisualStyleBackColor = false;
            chBNEzaokrouhlovatDPH.Visible = false;
            // 
            // label47
            // 
            label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label47.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label47.Location = new System.Drawing.Point(270, 88);
            label47.Name = "label47";
            label47.Size = new System.Drawing.Size(95, 20);
            label47.TabIndex = 69;
            label47.Text = "CZ-CPA";
            label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label47, "");
            // 
            // label45
            // 
            label45.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label45.Location = new System.Drawing.Point(298, 4);
            label45.Name = "label45";
            label45.Size = new System.Drawing.Size(68, 20);
            label45.TabIndex = 66;
            label45.Text = "Období";
            label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label45, "");
            // 
            // aspeDateTimePicker1
            // 
            aspeDateTimePicker1.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            aspeDateTimePicker1.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            aspeDateTimePicker1.Checked = true;
            aspeDateTimePicker1.CustomFormat = "MM/yyyy";
            aspeDateTimePicker1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            aspeDateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            aspeDateTimePicker1.Location = new System.Drawing.Point(369, 4);
            aspeDateTimePicker1.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            aspeDateTimePicker1.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            aspeDateTimePicker1.Name = "aspeDateTimePicker1";
            aspeDateTimePicker1.NullValue = " ";
            aspeDateTimePicker1.Padding = new System.Windows.Forms.Padding(1);
            aspeDateTimePicker1.PovinnePole = false;
            aspeDateTimePicker1.ReadOnly = false;
            aspeDateTimePicker1.Size = new System.Drawing.Size(105, 20);
            aspeDateTimePicker1.TabIndex = 39;
            toolTip.SetToolTipTitle(aspeDateTimePicker1, "");
            aspeDateTimePicker1.Value = new System.DateTime(2018, 1, 24, 15, 13, 42, 463);
            // 
            // tBCZCPA
            // 
            tBCZCPA.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            tBCZCPA.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            tBCZCPA.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            tBCZCPA.EmptyORFull = true;
            tBCZCPA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            tBCZCPA.ForeColor = System.Drawing.SystemColors.WindowText;
            tBCZCPA.Location = new System.Drawing.Point(369, 89);
            tBCZCPA.MaxLength = 32767;
            tBCZCPA.Multiline = false;
            tBCZCPA.Name = "tBCZCPA";
            tBCZCPA.Padding = new System.Windows.Forms.Padding(1);
            tBCZCPA.PasswordChar = '\0';
            tBCZCPA.PovinnePole = false;
            tBCZCPA.ReadOnly = false;
            tBCZCPA.SelectionStart = 0;
            tBCZCPA.Size = new System.Drawing.Size(278, 20);
            tBCZCPA.TabIndex = 66;
            tBCZCPA.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            tBCZCPA.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(tBCZCPA, "");
            tBCZCPA.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // label5
            // 
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label5.Location = new System.Drawing.Point(663, 31);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(60, 20);
            label5.TabIndex = 43;
            label5.Text = "Splatnost";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label5, "");
            // 
            // cBsazbaDPH
            // 
            cBsazbaDPH.FormattingEnabled = true;
            cBsazbaDPH.Location = new System.Drawing.Point(0, 118);
            cBsazbaDPH.Name = "cBsazbaDPH";
            cBsazbaDPH.Size = new System.Drawing.Size(261, 21);
            cBsazbaDPH.TabIndex = 52;
            toolTip.SetToolTipTitle(cBsazbaDPH, "");
            // 
            // label6
            // 
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label6.Location = new System.Drawing.Point(654, 60);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(69, 20);
            label6.TabIndex = 41;
            label6.Text = "Zdaň. plnění";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label6, "");
            // 
            // tb_k_investor1
            // 
            tb_k_investor1.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            tb_k_investor1.ExpressionFilter = null;
            tb_k_investor1.FirstBoxWidth = 0;
            tb_k_investor1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            tb_k_investor1.ForeColor = System.Drawing.SystemColors.ControlText;
            tb_k_investor1.Location = new System.Drawing.Point(369, 117);
            tb_k_investor1.Name = "tb_k_investor1";
            tb_k_investor1.Padding = new System.Windows.Forms.Padding(1);
            tb_k_investor1.ReadOnly = false;
            tb_k_investor1.SecondTextBoxVisible = true;
            tb_k_investor1.SecondTextExpression = "nazev";
            tb_k_investor1.Size = new System.Drawing.Size(278, 20);
            tb_k_investor1.TabIndex = 31;
            toolTip.SetToolTipTitle(tb_k_investor1, "");
            tb_k_investor1.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.PARTNERI;
            // 
            // label7
            // 
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label7.Location = new System.Drawing.Point(668, 89);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(55, 20);
            label7.TabIndex = 39;
            label7.Text = "Odesláno";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label7, "");
            // 
            // dt_vystaveni
            // 
            dt_vystaveni.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            dt_vystaveni.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            dt_vystaveni.Checked = true;
            dt_vystaveni.CustomFormat = null;
            dt_vystaveni.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dt_vystaveni.Location = new System.Drawing.Point(726, 4);
            dt_vystaveni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            dt_vystaveni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            dt_vystaveni.Name = "dt_vystaveni";
            dt_vystaveni.NullValue = " ";
            dt_vystaveni.Padding = new System.Windows.Forms.Padding(1);
            dt_vystaveni.PovinnePole = false;
            dt_vystaveni.ReadOnly = false;
            dt_vystaveni.Size = new System.Drawing.Size(105, 20);
            dt_vystaveni.TabIndex = 38;
            toolTip.SetToolTipTitle(dt_vystaveni, "");
            dt_vystaveni.Value = new System.DateTime(2018, 1, 24, 15, 13, 40, 546);
            // 
            // tbID
            // 
            tbID.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            tbID.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            tbID.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            tbID.EmptyORFull = true;
            tbID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            tbID.ForeColor = System.Drawing.SystemColors.WindowText;
            tbID.Location = new System.Drawing.Point(542, 32);
            tbID.MaxLength = 20;
            tbID.Multiline = false;
            tbID.Name = "tbID";
            tbID.Padding = new System.Windows.Forms.Padding(1);
            tbID.PasswordChar = '\0';
            tbID.PovinnePole = false;
            tbID.ReadOnly = false;
            tbID.SelectionStart = 0;
            tbID.Size = new System.Drawing.Size(105, 20);
            tbID.TabIndex = 54;
            tbID.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            tbID.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(tbID, "");
            tbID.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // lblID
            // 
            lblID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblID.Location = new System.Drawing.Point(521, 34);
            lblID.Name = "lblID";
            lblID.Size = new System.Drawing.Size(18, 20);
            lblID.TabIndex = 53;
            lblID.Text = "ID";
            toolTip.SetToolTipTitle(lblID, "");
            // 
            // chBZapocitatelna
            // 
            chBZapocitatelna.BackColor = System.Drawing.Color.White;
            chBZapocitatelna.BigSquare = true;
            chBZapocitatelna.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            chBZapocitatelna.Location = new System.Drawing.Point(542, 4);
            chBZapocitatelna.Name = "chBZapocitatelna";
            chBZapocitatelna.Size = new System.Drawing.Size(105, 26);
            chBZapocitatelna.TabIndex = 48;
            chBZapocitatelna.Text = "Způsobilá";
            toolTip.SetToolTipTitle(chBZapocitatelna, "");
            chBZapocitatelna.UseVisualStyleBackColor = false;
            // 
            // dt_splatnost
            // 
            dt_splatnost.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            dt_splatnost.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            dt_splatnost.Checked = true;
            dt_splatnost.CustomFormat = null;
            dt_splatnost.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dt_splatnost.Location = new System.Drawing.Point(726, 32);
            dt_splatnost.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            dt_splatnost.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            dt_splatnost.Name = "dt_splatnost";
            dt_splatnost.NullValue = " ";
            dt_splatnost.Padding = new System.Windows.Forms.Padding(1);
            dt_splatnost.PovinnePole = false;
            dt_splatnost.ReadOnly = false;
            dt_splatnost.Size = new System.Drawing.Size(105, 20);
            dt_splatnost.TabIndex = 44;
            toolTip.SetToolTipTitle(dt_splatnost, "");
            dt_splatnost.Value = new System.DateTime(2018, 1, 24, 15, 13, 40, 788);
            dt_splatnost.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // cBTypDph
            // 
            cBTypDph.FormattingEnabled = true;
            cBTypDph.Items.AddRange(new object[] {
            "neuplatňuje se",
            "DPH zaplatí příjemce faktury",
            "DPH přeneseno od poskytovatele (dodavatele)"});
            cBTypDph.Location = new System.Drawing.Point(0, 147);
            cBTypDph.Name = "cBTypDph";
            cBTypDph.Size = new System.Drawing.Size(261, 21);
            cBTypDph.TabIndex = 63;
            toolTip.SetToolTipTitle(cBTypDph, "");
            // 
            // dt_zdan_obd
            // 
            dt_zdan_obd.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            dt_zdan_obd.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            dt_zdan_obd.Checked = true;
            dt_zdan_obd.CustomFormat = null;
            dt_zdan_obd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dt_zdan_obd.Location = new System.Drawing.Point(726, 61);
            dt_zdan_obd.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            dt_zdan_obd.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            dt_zdan_obd.Name = "dt_zdan_obd";
            dt_zdan_obd.NullValue = " ";
            dt_zdan_obd.Padding = new System.Windows.Forms.Padding(1);
            dt_zdan_obd.PovinnePole = false;
            dt_zdan_obd.ReadOnly = false;
            dt_zdan_obd.Size = new System.Drawing.Size(105, 20);
            dt_zdan_obd.TabIndex = 42;
            toolTip.SetToolTipTitle(dt_zdan_obd, "");
            dt_zdan_obd.Value = new System.DateTime(2018, 1, 24, 15, 13, 40, 765);
            dt_zdan_obd.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // dt_odeslani
            // 
            dt_odeslani.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            dt_odeslani.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            dt_odeslani.Checked = true;
            dt_odeslani.CustomFormat = null;
            dt_odeslani.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dt_odeslani.Location = new System.Drawing.Point(726, 89);
            dt_odeslani.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            dt_odeslani.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            dt_odeslani.Name = "dt_odeslani";
            dt_odeslani.NullValue = " ";
            dt_odeslani.Padding = new System.Windows.Forms.Padding(1);
            dt_odeslani.PovinnePole = false;
            dt_odeslani.ReadOnly = false;
            dt_odeslani.Size = new System.Drawing.Size(105, 20);
            dt_odeslani.TabIndex = 40;
            toolTip.SetToolTipTitle(dt_odeslani, "");
            dt_odeslani.Value = new System.DateTime(2018, 1, 24, 15, 13, 40, 744);
            dt_odeslani.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // c1TextBox1
            // 
            c1TextBox1.AcceptsTab = false;
            c1TextBox1.AllowDbNull = true;
            c1TextBox1.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            c1TextBox1.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            c1TextBox1.CaseSensitive = false;
            c1TextBox1.CopyWithLiterals = true;
            c1TextBox1.Culture = 0;
            c1TextBox1.CurrentTimeZone = true;
            c1TextBox1.CustomFormat = "";
            c1TextBox1.DataSource = null;
            c1TextBox1.DataType = typeof(string);
            c1TextBox1.DateTimeInput = true;
            c1TextBox1.EditMask = null;
            c1TextBox1.EmptyAsNull = false;
            c1TextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            c1TextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            c1TextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            c1TextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1TextBox1.Location = new System.Drawing.Point(369, 32);
            c1TextBox1.MaxLength = 32767;
            c1TextBox1.Multiline = false;
            c1TextBox1.Name = "c1TextBox1";
            c1TextBox1.NullText = "";
            c1TextBox1.Padding = new System.Windows.Forms.Padding(1);
            c1TextBox1.PasswordChar = '\0';
            c1TextBox1.PovinnePole = false;
            c1TextBox1.ReadOnly = false;
            c1TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            c1TextBox1.Size = new System.Drawing.Size(105, 20);
            c1TextBox1.TabIndex = 9;
            c1TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            toolTip.SetToolTipTitle(c1TextBox1, "");
            c1TextBox1.TrimEnd = true;
            c1TextBox1.TrimStart = false;
            c1TextBox1.UserCultureOverride = true;
            c1TextBox1.Value = "";
            c1TextBox1.WordWrap = true;
            c1TextBox1.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // dt_zaplaceno
            // 
            dt_zaplaceno.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            dt_zaplaceno.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            dt_zaplaceno.Checked = true;
            dt_zaplaceno.CustomFormat = null;
            dt_zaplaceno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dt_zaplaceno.Location = new System.Drawing.Point(726, 117);
            dt_zaplaceno.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            dt_zaplaceno.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            dt_zaplaceno.Name = "dt_zaplaceno";
            dt_zaplaceno.NullValue = " ";
            dt_zaplaceno.Padding = new System.Windows.Forms.Padding(1);
            dt_zaplaceno.PovinnePole = false;
            dt_zaplaceno.ReadOnly = false;
            dt_zaplaceno.Size = new System.Drawing.Size(105, 20);
            dt_zaplaceno.TabIndex = 46;
            toolTip.SetToolTipTitle(dt_zaplaceno, "");
            dt_zaplaceno.Value = new System.DateTime(2018, 1, 24, 15, 13, 41, 98);
            dt_zaplaceno.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // cBTypFa
            // 
            cBTypFa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cBTypFa.FormattingEnabled = true;
            cBTypFa.Items.AddRange(new object[] {
            "Faktura",
            "Zálohová faktura",
            "Valorizační faktura",
            "Sdruzená FA"});
            cBTypFa.Location = new System.Drawing.Point(0, 89);
            cBTypFa.Name = "cBTypFa";
            cBTypFa.Size = new System.Drawing.Size(261, 21);
            cBTypFa.TabIndex = 61;
            toolTip.SetToolTipTitle(cBTypFa, "");
            // 
            // label29
            // 
            label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label29.Location = new System.Drawing.Point(661, 117);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(62, 20);
            label29.TabIndex = 45;
            label29.Text = "Uhrazeno";
            label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label29, "");
            // 
            // tb_znacka
            // 
            tb_znacka.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            tb_znacka.Location = new System.Drawing.Point(0, 0);
            tb_znacka.MaxLength = 30;
            tb_znacka.Name = "tb_znacka";
            tb_znacka.Size = new System.Drawing.Size(261, 24);
            tb_znacka.TabIndex = 1;
            tb_znacka.Tag = null;
            toolTip.SetToolTipTitle(tb_znacka, "");
            tb_znacka.Value = "";
            tb_znacka.TextChanged += new System.EventHandler(textBoxCisloProtokolu_TextChanged);
            tb_znacka.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // label12
            // 
            label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label12.Location = new System.Drawing.Point(265, 34);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(101, 15);
            label12.TabIndex = 8;
            label12.Text = "Pořadové číslo";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label12, "");
            // 
            // tb_doklad
            // 
            tb_doklad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            tb_doklad.Location = new System.Drawing.Point(0, 32);
            tb_doklad.MaxLength = 25;
            tb_doklad.Name = "tb_doklad";
            tb_doklad.Size = new System.Drawing.Size(261, 20);
            tb_doklad.TabIndex = 5;
            tb_doklad.Tag = null;
            toolTip.SetToolTipTitle(tb_doklad, "");
            tb_doklad.Value = "";
            tb_doklad.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // label9
            // 
            label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label9.Location = new System.Drawing.Point(267, 60);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(99, 20);
            label9.TabIndex = 35;
            label9.Text = "Fakturační období";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label9, "");
            // 
            // cb_typ_zadani
            // 
            cb_typ_zadani.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cb_typ_zadani.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            cb_typ_zadani.ItemHeight = 13;
            cb_typ_zadani.Items.AddRange(new object[] {
            "Převzaná ze Zj.protokolů",
            "Ručně zadaná",
            "Převzaná z FA"});
            cb_typ_zadani.Location = new System.Drawing.Point(0, 60);
            cb_typ_zadani.Name = "cb_typ_zadani";
            cb_typ_zadani.Size = new System.Drawing.Size(261, 21);
            cb_typ_zadani.TabIndex = 60;
            toolTip.SetToolTipTitle(cb_typ_zadani, "");
            // 
            // tb_fak_obd
            // 
            tb_fak_obd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            tb_fak_obd.Location = new System.Drawing.Point(369, 60);
            tb_fak_obd.MaxLength = 7;
            tb_fak_obd.Name = "tb_fak_obd";
            tb_fak_obd.Size = new System.Drawing.Size(105, 20);
            tb_fak_obd.TabIndex = 36;
            tb_fak_obd.Tag = null;
            toolTip.SetToolTipTitle(tb_fak_obd, "");
            tb_fak_obd.Value = "";
            // 
            // label21
            // 
            label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label21.Location = new System.Drawing.Point(273, 146);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(93, 15);
            label21.TabIndex = 30;
            label21.Text = "Správce/Investor";
            label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label21, "");
            // 
            // label22
            // 
            label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label22.Location = new System.Drawing.Point(475, 60);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(65, 20);
            label22.TabIndex = 33;
            label22.Text = "ISPROFIN";
            label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label22, "");
            // 
            // label4
            // 
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label4.Location = new System.Drawing.Point(267, 117);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(98, 20);
            label4.TabIndex = 65;
            label4.Text = "Správce/Investor";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label4, "");
            // 
            // label8
            // 
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label8.Location = new System.Drawing.Point(658, 4);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(65, 20);
            label8.TabIndex = 37;
            label8.Text = "Vystaveno";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label8, "");
            // 
            // aspeDescriptionDDP1
            // 
            aspeDescriptionDDP1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionDDP1.ActionIcon")));
            aspeDescriptionDDP1.Container = false;
            aspeDescriptionDDP1.ExpandedHeight = 152;
            aspeDescriptionDDP1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionDDP1.ExpandIcon")));
            aspeDescriptionDDP1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            aspeDescriptionDDP1.HeaderText = "Text na fakturu TORTATIA";
            aspeDescriptionDDP1.Location = new System.Drawing.Point(530, 830);
            aspeDescriptionDDP1.Margin = new System.Windows.Forms.Padding(6, 12, 2, 0);
            aspeDescriptionDDP1.MaximumSize = new System.Drawing.Size(1500, 500);
            aspeDescriptionDDP1.MinimumSize = new System.Drawing.Size(100, 0);
            aspeDescriptionDDP1.Name = "aspeDescriptionDDP1";
            aspeDescriptionDDP1.PovinnePole = false;
            aspeDescriptionDDP1.Size = new System.Drawing.Size(411, 152);
            aspeDescriptionDDP1.TabIndex = 2;
            aspeDescriptionDDP1.TextColor = System.Drawing.SystemColors.WindowText;
            aspeDescriptionDDP1.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            toolTip.SetToolTipTitle(aspeDescriptionDDP1, "");
            aspeDescriptionDDP1.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // dropDownPanel3
            // 
            dropDownPanel3.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ActionIcon")));
            dropDownPanel3.Controls.Add(panel12);
            dropDownPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            dropDownPanel3.ExpandedHeight = 152;
            dropDownPanel3.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ExpandIcon")));
            dropDownPanel3.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            dropDownPanel3.HeaderText = "Bankovní spojení";
            dropDownPanel3.Location = new System.Drawing.Point(110, 830);
            dropDownPanel3.Margin = new System.Windows.Forms.Padding(0, 12, 6, 0);
            dropDownPanel3.Name = "dropDownPanel3";
            dropDownPanel3.Size = new System.Drawing.Size(408, 152);
            dropDownPanel3.TabIndex = 3;
            toolTip.SetToolTipTitle(dropDownPanel3, "");
            // 
            // panel12
            // 
            panel12.BackColor = System.Drawing.Color.Transparent;
            panel12.Controls.Add(label30);
            panel12.Controls.Add(aspeTextBox15);
            panel12.Controls.Add(tBVarSymbol1);
            panel12.Controls.Add(ucAutoLookUpTextBox3);
            panel12.Controls.Add(lblSS);
            panel12.Controls.Add(lblIBAN);
            panel12.Controls.Add(lblBICSWIFT);
            panel12.Controls.Add(lblKS);
            panel12.Controls.Add(label46);
            panel12.Controls.Add(aspeTextBox14);
            panel12.Controls.Add(aspeTextBox13);
            panel12.Controls.Add(aspeTextBox12);
            panel12.Controls.Add(aspeTextBox11);
            panel12.Controls.Add(label44);
            panel12.Controls.Add(lblBU);
            panel12.Controls.Add(button4);
            panel12.Controls.Add(textBox6);
            panel12.Controls.Add(textBox5);
            panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            panel12.Location = new System.Drawing.Point(0, 0);
            panel12.Margin = new System.Windows.Forms.Padding(0);
            panel12.Name = "panel12";
            panel12.Size = new System.Drawing.Size(408, 152);
            panel12.TabIndex = 1;
            toolTip.SetToolTipTitle(panel12, "");
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label30.Location = new System.Drawing.Point(101, 39);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(10, 13);
            label30.TabIndex = 66;
            label30.Text = "-";
            label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label30, "");
            // 
            // aspeTextBox15
            // 
            aspeTextBox15.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            aspeTextBox15.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            aspeTextBox15.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            aspeTextBox15.EmptyORFull = true;
            aspeTextBox15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            aspeTextBox15.ForeColor = System.Drawing.SystemColors.WindowText;
            aspeTextBox15.Location = new System.Drawing.Point(47, 36);
            aspeTextBox15.MaxLength = 32767;
            aspeTextBox15.Multiline = false;
            aspeTextBox15.Name = "aspeTextBox15";
            aspeTextBox15.Padding = new System.Windows.Forms.Padding(1);
            aspeTextBox15.PasswordChar = '\0';
            aspeTextBox15.PovinnePole = false;
            aspeTextBox15.ReadOnly = true;
            aspeTextBox15.SelectionStart = 0;
            aspeTextBox15.Size = new System.Drawing.Size(54, 20);
            aspeTextBox15.TabIndex = 18;
            aspeTextBox15.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            aspeTextBox15.TextBoxColor = System.Drawing.SystemColors.Control;
            toolTip.SetToolTipTitle(aspeTextBox15, "");
            aspeTextBox15.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // tBVarSymbol1
            // 
            tBVarSymbol1.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            tBVarSymbol1.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            tBVarSymbol1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            tBVarSymbol1.EmptyORFull = true;
            tBVarSymbol1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            tBVarSymbol1.ForeColor = System.Drawing.SystemColors.WindowText;
            tBVarSymbol1.Location = new System.Drawing.Point(47, 64);
            tBVarSymbol1.MaxLength = 10;
            tBVarSymbol1.Multiline = false;
            tBVarSymbol1.Name = "tBVarSymbol1";
            tBVarSymbol1.Padding = new System.Windows.Forms.Padding(1);
            tBVarSymbol1.PasswordChar = '\0';
            tBVarSymbol1.PovinnePole = false;
            tBVarSymbol1.ReadOnly = false;
            tBVarSymbol1.SelectionStart = 0;
            tBVarSymbol1.Size = new System.Drawing.Size(87, 20);
            tBVarSymbol1.TabIndex = 68;
            tBVarSymbol1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            tBVarSymbol1.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(tBVarSymbol1, "");
            tBVarSymbol1.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // ucAutoLookUpTextBox3
            // 
            ucAutoLookUpTextBox3.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            ucAutoLookUpTextBox3.ExpressionFilter = null;
            ucAutoLookUpTextBox3.FirstBoxWidth = 0;
            ucAutoLookUpTextBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ucAutoLookUpTextBox3.ForeColor = System.Drawing.SystemColors.ControlText;
            ucAutoLookUpTextBox3.Location = new System.Drawing.Point(267, 36);
            ucAutoLookUpTextBox3.Name = "ucAutoLookUpTextBox3";
            ucAutoLookUpTextBox3.Padding = new System.Windows.Forms.Padding(1);
            ucAutoLookUpTextBox3.ReadOnly = false;
            ucAutoLookUpTextBox3.SecondTextBoxVisible = true;
            ucAutoLookUpTextBox3.SecondTextExpression = "nazev";
            ucAutoLookUpTextBox3.Size = new System.Drawing.Size(116, 20);
            ucAutoLookUpTextBox3.TabIndex = 65;
            toolTip.SetToolTipTitle(ucAutoLookUpTextBox3, "");
            ucAutoLookUpTextBox3.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.PARTNERI;
            ucAutoLookUpTextBox3.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // lblSS
            // 
            lblSS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblSS.Location = new System.Drawing.Point(279, 64);
            lblSS.Name = "lblSS";
            lblSS.Size = new System.Drawing.Size(21, 20);
            lblSS.TabIndex = 59;
            lblSS.Text = "SS";
            lblSS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(lblSS, "");
            // 
            // lblIBAN
            // 
            lblIBAN.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblIBAN.Location = new System.Drawing.Point(131, 92);
            lblIBAN.Name = "lblIBAN";
            lblIBAN.Size = new System.Drawing.Size(41, 20);
            lblIBAN.TabIndex = 58;
            lblIBAN.Text = "IBAN";
            lblIBAN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(lblIBAN, "");
            // 
            // lblBICSWIFT
            // 
            lblBICSWIFT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblBICSWIFT.Location = new System.Drawing.Point(235, 120);
            lblBICSWIFT.Name = "lblBICSWIFT";
            lblBICSWIFT.Size = new System.Drawing.Size(64, 20);
            lblBICSWIFT.TabIndex = 57;
            lblBICSWIFT.Text = "BIC/SWIFT";
            lblBICSWIFT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(lblBICSWIFT, "");
            // 
            // lblKS
            // 
            lblKS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblKS.Location = new System.Drawing.Point(151, 64);
            lblKS.Name = "lblKS";
            lblKS.Size = new System.Drawing.Size(21, 20);
            lblKS.TabIndex = 56;
            lblKS.Text = "KS";
            lblKS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(lblKS, "");
            // 
            // label46
            // 
            label46.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label46.Location = new System.Drawing.Point(-24, 64);
            label46.Name = "label46";
            label46.Size = new System.Drawing.Size(68, 20);
            label46.TabIndex = 67;
            label46.Text = "VS";
            label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label46, "");
            // 
            // aspeTextBox14
            // 
            aspeTextBox14.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            aspeTextBox14.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            aspeTextBox14.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            aspeTextBox14.EmptyORFull = true;
            aspeTextBox14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            aspeTextBox14.ForeColor = System.Drawing.SystemColors.WindowText;
            aspeTextBox14.Location = new System.Drawing.Point(303, 64);
            aspeTextBox14.MaxLength = 10;
            aspeTextBox14.Multiline = false;
            aspeTextBox14.Name = "aspeTextBox14";
            aspeTextBox14.Padding = new System.Windows.Forms.Padding(1);
            aspeTextBox14.PasswordChar = '\0';
            aspeTextBox14.PovinnePole = false;
            aspeTextBox14.ReadOnly = false;
            aspeTextBox14.SelectionStart = 0;
            aspeTextBox14.Size = new System.Drawing.Size(80, 20);
            aspeTextBox14.TabIndex = 55;
            aspeTextBox14.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            aspeTextBox14.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(aspeTextBox14, "");
            aspeTextBox14.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // aspeTextBox13
            // 
            aspeTextBox13.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            aspeTextBox13.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            aspeTextBox13.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            aspeTextBox13.EmptyORFull = true;
            aspeTextBox13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            aspeTextBox13.ForeColor = System.Drawing.SystemColors.WindowText;
            aspeTextBox13.Location = new System.Drawing.Point(175, 92);
            aspeTextBox13.MaxLength = 32767;
            aspeTextBox13.Multiline = false;
            aspeTextBox13.Name = "aspeTextBox13";
            aspeTextBox13.Padding = new System.Windows.Forms.Padding(1);
            aspeTextBox13.PasswordChar = '\0';
            aspeTextBox13.PovinnePole = false;
            aspeTextBox13.ReadOnly = false;
            aspeTextBox13.SelectionStart = 0;
            aspeTextBox13.Size = new System.Drawing.Size(208, 20);
            aspeTextBox13.TabIndex = 54;
            aspeTextBox13.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            aspeTextBox13.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(aspeTextBox13, "");
            // 
            // aspeTextBox12
            // 
            aspeTextBox12.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            aspeTextBox12.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            aspeTextBox12.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            aspeTextBox12.EmptyORFull = true;
            aspeTextBox12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            aspeTextBox12.ForeColor = System.Drawing.SystemColors.WindowText;
            aspeTextBox12.Location = new System.Drawing.Point(303, 120);
            aspeTextBox12.MaxLength = 32767;
            aspeTextBox12.Multiline = false;
            aspeTextBox12.Name = "aspeTextBox12";
            aspeTextBox12.Padding = new System.Windows.Forms.Padding(1);
            aspeTextBox12.PasswordChar = '\0';
            aspeTextBox12.PovinnePole = false;
            aspeTextBox12.ReadOnly = false;
            aspeTextBox12.SelectionStart = 0;
            aspeTextBox12.Size = new System.Drawing.Size(80, 20);
            aspeTextBox12.TabIndex = 53;
            aspeTextBox12.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            aspeTextBox12.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(aspeTextBox12, "");
            // 
            // aspeTextBox11
            // 
            aspeTextBox11.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            aspeTextBox11.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            aspeTextBox11.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            aspeTextBox11.EmptyORFull = true;
            aspeTextBox11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            aspeTextBox11.ForeColor = System.Drawing.SystemColors.WindowText;
            aspeTextBox11.Location = new System.Drawing.Point(175, 64);
            aspeTextBox11.MaxLength = 10;
            aspeTextBox11.Multiline = false;
            aspeTextBox11.Name = "aspeTextBox11";
            aspeTextBox11.Padding = new System.Windows.Forms.Padding(1);
            aspeTextBox11.PasswordChar = '\0';
            aspeTextBox11.PovinnePole = false;
            aspeTextBox11.ReadOnly = false;
            aspeTextBox11.SelectionStart = 0;
            aspeTextBox11.Size = new System.Drawing.Size(80, 20);
            aspeTextBox11.TabIndex = 52;
            aspeTextBox11.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            aspeTextBox11.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(aspeTextBox11, "");
            aspeTextBox11.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // label44
            // 
            label44.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label44.Location = new System.Drawing.Point(258, 36);
            label44.Name = "label44";
            label44.Size = new System.Drawing.Size(8, 20);
            label44.TabIndex = 51;
            label44.Text = "/";
            label44.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            toolTip.SetToolTipTitle(label44, "");
            // 
            // lblBU
            // 
            lblBU.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            lblBU.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblBU.Location = new System.Drawing.Point(20, 36);
            lblBU.Name = "lblBU";
            lblBU.Size = new System.Drawing.Size(24, 20);
            lblBU.TabIndex = 16;
            lblBU.Text = "BÚ";
            lblBU.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(lblBU, "");
            // 
            // button4
            // 
            button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            button4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            button4.Location = new System.Drawing.Point(370, 46);
            button4.Name = "button4";
            button4.Size = new System.Drawing.Size(10, 10);
            button4.TabIndex = 19;
            button4.Text = "...";
            toolTip.SetToolTipTitle(button4, "");
            // 
            // textBox6
            // 
            textBox6.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            textBox6.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            textBox6.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            textBox6.EmptyORFull = true;
            textBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            textBox6.ForeColor = System.Drawing.SystemColors.WindowText;
            textBox6.Location = new System.Drawing.Point(370, 36);
            textBox6.MaxLength = 32767;
            textBox6.Multiline = false;
            textBox6.Name = "textBox6";
            textBox6.Padding = new System.Windows.Forms.Padding(1);
            textBox6.PasswordChar = '\0';
            textBox6.PovinnePole = false;
            textBox6.ReadOnly = true;
            textBox6.SelectionStart = 0;
            textBox6.Size = new System.Drawing.Size(10, 10);
            textBox6.TabIndex = 18;
            textBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            textBox6.TextBoxColor = System.Drawing.SystemColors.Control;
            toolTip.SetToolTipTitle(textBox6, "");
            // 
            // textBox5
            // 
            textBox5.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            textBox5.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            textBox5.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            textBox5.EmptyORFull = true;
            textBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            textBox5.ForeColor = System.Drawing.SystemColors.WindowText;
            textBox5.Location = new System.Drawing.Point(111, 36);
            textBox5.MaxLength = 32767;
            textBox5.Multiline = false;
            textBox5.Name = "textBox5";
            textBox5.Padding = new System.Windows.Forms.Padding(1);
            textBox5.PasswordChar = '\0';
            textBox5.PovinnePole = false;
            textBox5.ReadOnly = true;
            textBox5.SelectionStart = 0;
            textBox5.Size = new System.Drawing.Size(144, 20);
            textBox5.TabIndex = 17;
            textBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            textBox5.TextBoxColor = System.Drawing.SystemColors.Control;
            toolTip.SetToolTipTitle(textBox5, "");
            textBox5.Validating += new System.ComponentModel.CancelEventHandler(textBoxSmlouva_Validating);
            // 
            // panel4
            // 
            panel4.Controls.Add(label31);
            panel4.Controls.Add(label1);
            panel4.Controls.Add(label23);
            panel4.Controls.Add(label15);
            panel4.Controls.Add(label32);
            panel4.Controls.Add(label16);
            panel4.Dock = System.Windows.Forms.DockStyle.Top;
            panel4.Location = new System.Drawing.Point(0, 12);
            panel4.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(110, 195);
            panel4.TabIndex = 5;
            toolTip.SetToolTipTitle(panel4, "");
            // 
            // label31
            // 
            label31.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label31.Location = new System.Drawing.Point(19, 118);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(86, 21);
            label31.TabIndex = 51;
            label31.Text = "Daň. období";
            label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label31, "");
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label1.Location = new System.Drawing.Point(19, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(86, 24);
            label1.TabIndex = 0;
            label1.Text = "Číslo FA";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label1, "");
            // 
            // label23
            // 
            label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label23.Location = new System.Drawing.Point(19, 32);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(86, 20);
            label23.TabIndex = 4;
            label23.Text = "Daň. doklad";
            label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label23, "");
            // 
            // label15
            // 
            label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label15.Location = new System.Drawing.Point(19, 60);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(86, 21);
            label15.TabIndex = 59;
            label15.Text = "Zadání";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label15, "");
            // 
            // label32
            // 
            label32.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label32.Location = new System.Drawing.Point(19, 89);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(86, 21);
            label32.TabIndex = 62;
            label32.Text = "Typ FA";
            label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label32, "");
            // 
            // label16
            // 
            label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label16.Location = new System.Drawing.Point(1, 146);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(104, 21);
            label16.TabIndex = 64;
            label16.Text = "Režim přenosu DPH";
            label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip.SetToolTipTitle(label16, "");
            // 
            // ucUdajeSFA
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = System.Drawing.SystemColors.InactiveCaption;
            Controls.Add(tabControl1);
            Name = "ucUdajeSFA";
            Size = new System.Drawing.Size(982, 1119);
            toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            dropDownPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(c1DateDatumSmlouvy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tb_smlouva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tb_za_objednatele)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(c1DateDatumSmlouvyObj)).EndInit();
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(tb_rok)).EndInit();
            dropDownPanel5.ResumeLayout(false);
            panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(c1TBSpravceFa77)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(c1TextBox40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(c1TextBox39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(c1TextBox38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(c1TextBox37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(c1TextBox36)).EndInit();
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dt_zprava)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(aspeDateTimePicker1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dt_vystaveni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dt_splatnost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dt_zdan_obd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dt_odeslani)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(c1TextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dt_zaplaceno)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tb_znacka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tb_doklad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tb_fak_obd)).EndInit();
            dropDownPanel3.ResumeLayout(false);
            panel12.ResumeLayout(false);
            panel12.PerformLayout();
            panel4.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
