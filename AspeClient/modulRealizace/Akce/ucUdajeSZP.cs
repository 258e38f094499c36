/*
 * Shows one protocol row of a job in a form and writes its editable text and lookup fields back to
 * that row. NactiData stores the row in aktRadek, fills the controls, computes the displayed
 * totals from the row's amounts and locks the financial fields as read-only. Job-wide settings are
 * read only from the first row of dtUdajeZakazkaVar. The Nacitam flag stops the change handlers
 * from counting NactiData's own assignments as edits. BylaZmena and ZmenaCisla record user edits,
 * are exposed through properties, and are cleared by both NactiData and UpdateUdaje, which must
 * run after NactiData because it writes into aktRadek.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;
using AspeClient.modulRealizace.Controls;
using AspeClient.modulAspe;

namespace AspeClient.modulRealizace.Akce
{
    public partial class ucUdajeSZP : UserControl
    {
        private StromCerpani hlavni;
        /// <summary>
        /// Job settings table passed to the constructor; every read in this control uses Rows[0],
        /// so it must contain at least one row.
        /// </summary>
        private DataTable dtUdajeZakazkaVar;
        /// <summary>
        /// VAT rates of the loaded row, read in NactiData and used only to format the captions of
        /// the three VAT amount fields.
        /// </summary>
        private decimal _decSazba1;
        private decimal _decSazba2;
        private decimal _decSazba3;

        /// <summary>
        /// Row shown by the last NactiData call; UpdateUdaje writes into this same instance and
        /// returns it, so calling UpdateUdaje before NactiData dereferences null.
        /// </summary>
        DataRow aktRadek;

        SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
        TabPage tabPage1;
        TabPage tabPage2;
        TableLayoutPanel tableLayoutPanel1;
        AspeClient.SdileneCtrls.Expander.DropDownPanel groupBox1;
        private Label label10;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxFunkceZaObjednatele;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxFunkceZaZhotovitele;
        private Label label9;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxKde;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxZaObjednatele;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxZaZhotovitele;
        private Label label2;
        private Label label7;
        private Label label11;
        AspeClient.SdileneCtrls.Expander.DropDownPanel groupBox3;
        public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox_Partneri;
        private Label label12;
        public SdileneCtrls.TextBoxs.AspeTextBox tbFunkce;
        private Label label14;
        public SdileneCtrls.TextBoxs.AspeTextBox tbJmeno;
        public SdileneCtrls.TextBoxs.AspeTextBox tbPopisFunkce;
        private Label label15;
        private Label label16;
        AspeClient.SdileneCtrls.Expander.DropDownPanel groupBox2;
        private Label label17;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPolCerpFunkceZaObjednatele;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPolCerpFunkceZaZhotovitele;
        private Label label18;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPolCerpZaObjednatele;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPolCerpZaZhotovitele;
        private Label label19;
        private Label label20;
        TableLayoutPanel tableLayoutPanel2;
        SdileneCtrls.Expander.AspeExpander dropDownPanel1;
        private Panel panel5;
        SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private Panel panel1;
        private SdileneCtrls.TextBoxs.AspeTextBox2 textBoxCisloProtokolu;
        private Panel panel2;
        private Label label1;
        private Panel panel11;
        private Panel panel3;
        private Label label22;
        private SdileneCtrls.TextBoxs.AspeDateTimePicker c1dateMesicARokProtokolu;
        private Panel panel10;
        private Label label25;
        private Panel panel9;
        private Panel panel13;
        private Label label26;
        TableLayoutPanel tableLayoutPanel3;
        private Panel panel4;
        private Label label21;
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_Cerpano;
        private Label label32;
        public SdileneCtrls.C1Ex.C1ExTextBox c1Prov;
        private Label label3;
        private Panel panel6;
        private Label label4;
        SdileneCtrls.Expander.DropDownPanel dropDownPanel2;
        private Label label5;
        public SdileneCtrls.C1Ex.C1ExTextBox c1CelkemSDPH;
        public SdileneCtrls.C1Ex.C1ExTextBox tbZadrzne;
        public SdileneCtrls.C1Ex.C1ExTextBox tbZadrzProc;
        private Label label6;
        private Label label8;
        private Label label31;
        private Label label13;
        private Label label41;
        private Label label30;
        public SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBox3;
        private Label label27;
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCenaVcetneDph;
        private Label label29;
        private Label label28;
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxProcentoPozastavka;
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCenaProcPozastavka;
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxValorizaceCena;
        private Label label33;
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_ValorizaceProcento;
        private Label label34;
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_PoValorizaci;
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCenaDph3;
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCenaDph1;
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCenaDph2;
        private Label label35;
        TableLayoutPanel tableLayoutPanel4;
        SdileneCtrls.Expander.DropDownPanel dropDownVloz2;
        SdileneCtrls.Expander.DropDownPanel dropVlozeni;
        private Panel panel12;
        SdileneCtrls.DoubleCalendar.DoubleCalendarPanel doubleCalendarPanel1;
        private modulCiselniky.ucAutoLookUpTextBox ucAutoLookSR_Dodavatel;
        private SdileneCtrls.TextBoxs.AspeTextBox textBoxMistoStavby;
        private Label labelDodavatel_x_FakturacniMisto;
        private Label label36;
        private SdileneCtrls.TextBoxs.AspeTextBox textBoxOkresStavby;
        private Label label37;
        private Label label38;
        private SdileneCtrls.TextBoxs.AspeTextBox textBoxSmlouva;
        private modulCiselniky.ucAutoLookUpTextBox ucAutoLookSR_Provadi;
        private Panel panel14;
        private Label label39;
        public modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxObjednatel;
        private SdileneCtrls.TextBoxs.AspeTextBox textBoxProtokolSmlouva;
        public modulCiselniky.ucAutoLookUpTextBox ucALookUpInvestor1;
        private Label label42;
        private Label label43;
        public SdileneCtrls.TextBoxs.AspeCheckBox chBZapocitatelny;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBstornoZP;
        private SdileneCtrls.TextBoxs.AspeTextBox tbDodatky;
        private SdileneCtrls.TextBoxs.AspeTextBox tbDanObdobi;
        private SdileneCtrls.TextBoxs.AspeTextBox tbRezimPrenosu;

        /// <summary>
        /// Set by the change handlers when any tracked field is edited; cleared by NactiData and
        /// UpdateUdaje.
        /// </summary>
        bool BylaZmena = false;

        /// <summary>
        /// True while NactiData fills the controls, so that the change handlers return without
        /// marking anything as changed.
        /// </summary>
        bool Nacitam = false;

        /// <summary>
        /// Set only when the protocol number textbox changes, which lets callers tell a renumbering
        /// apart from other edits.
        /// </summary>
        bool ZmenaCisla = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only stores the job settings and the hlavni reference; the controls stay empty until
        /// NactiData is called.
        /// </summary>
        public ucUdajeSZP(DataTable _dtUdajeZakazkaVar, StromCerpani _hlavni)
        {
            InitializeComponent();
            dtUdajeZakazkaVar = _dtUdajeZakazkaVar;
            hlavni = _hlavni;
        }

        /// <summary>
        /// Loads a protocol row into the controls. Text fields go through VratJakoTextIDBnull, so
        /// DBNull there is tolerated, but the direct casts and Convert calls below need non-null
        /// values in vystaveni, sazba1-3, valorizace_p, valorizace, prenes_DPH, dph1-3, pozastavka
        /// and zadrzne.
        /// </summary>
        public void NactiData(DataRow radek)
        {

            aktRadek = radek;
            Nacitam = true;
            BylaZmena = false;
            ZmenaCisla = false;

            // Trailing spaces from the stored value are removed so they do not show in the
            // editable number.
            textBoxCisloProtokolu.Text = radek["znacka"].ToString().TrimEnd();

            ucAutoLookSR_Dodavatel.ReadOnly = false;
            ucAutoLookSR_Dodavatel.likeTextBox.KodX = radek["k_provadi"];

            // Convert.ToDateTime throws on DBNull, so vystaveni must be filled.
            DateTime datum = Convert.ToDateTime(radek["vystaveni"]);

            c1dateMesicARokProtokolu.Value = datum;
            c1dateMesicARokProtokolu.ReadOnly = true;

            // If either part of the tax period is missing, a resource text is shown instead;
            // otherwise the month is padded to two digits, e.g. month 3 gives "<year>/03".
            if (radek["rok_dan_obdobi"] == System.DBNull.Value || radek["mesic_dan_obdobi"] == System.DBNull.Value) tbDanObdobi.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strDPHdleVystaveni");
            else tbDanObdobi.Text = radek["rok_dan_obdobi"].ToString().Trim() + @"/" + radek["mesic_dan_obdobi"].ToString().Trim().PadLeft(2, '0');
            tbDanObdobi.ReadOnly = true;


            _decSazba1 = Convert.ToDecimal(radek["sazba1"]);
            _decSazba2 = Convert.ToDecimal(radek["sazba2"]);
            _decSazba3 = Convert.ToDecimal(radek["sazba3"]);

            // Each caption is formatted from the same resource pattern with its own rate,
            // converted to double for string.Format.
            label29.Text = string.Format(AspeClient.modulRealizace.Controls.StringResource.GetString("strDPHProc"), (double)_decSazba1);
            label30.Text = string.Format(AspeClient.modulRealizace.Controls.StringResource.GetString("strDPHProc"), (double)_decSazba2);
            label31.Text = string.Format(AspeClient.modulRealizace.Controls.StringResource.GetString("strDPHProc"), (double)_decSazba3);

            chBstornoZP.Enabled = true;
            // rozlisovat_stornoZP and the other job settings are read from Rows[0], so the table
            // needs at least one row. DBNull counts as false.
            if (dtUdajeZakazkaVar.Rows[0]["rozlisovat_stornoZP"] != DBNull.Value && (bool)dtUdajeZakazkaVar.Rows[0]["rozlisovat_stornoZP"])
            {
                // The unboxing cast requires storno to hold a bool when the job distinguishes
                // cancelled protocols.
                chBstornoZP.Checked = (bool)radek["storno"];
            }
            else
            {
                chBstornoZP.Checked = false;
            }
            // The checkbox is enabled only while its value is set and ends disabled, so it only
            // displays the state.
            chBstornoZP.Enabled = false;

            ucAutoLookSR_Dodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.RilDodavatelIUtvarIso;
            this.labelDodavatel_x_FakturacniMisto.Text = AspeClient.modulAspe.StringResource.GetString("strInvoicingPlace");

            ucAutoLookUpTextBoxObjednatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.RilOdberatelIUtvarIso;
            ucALookUpInvestor1.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.RilOdberatelIUtvarIso;



            // The company type decides which row columns feed the two partner lookups and the two
            // contract textboxes. For a supplier, k_dodavatel goes to the upper lookup and
            // smlouva_objednatel to textBoxSmlouva; otherwise both pairs are swapped and so are
            // the captions. UpdateUdaje mirrors this swap for the contract numbers.
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.Dodavatel
               || AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.Dodavatel_subdodavatel)
            {
                ucAutoLookUpTextBoxObjednatel.ReadOnly = false;
                ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX = radek["k_dodavatel"];

                ucALookUpInvestor1.ReadOnly = false;
                ucALookUpInvestor1.likeTextBox.KodX = radek["k_investor"];

                textBoxSmlouva.Text = GlobalObj.VratJakoTextIDBnull(radek["smlouva_objednatel"]);
                textBoxProtokolSmlouva.Text = GlobalObj.VratJakoTextIDBnull(radek["smlouva"]);
                this.label39.Text = "Dodavatel";
                this.label42.Text = "Správce/Investor";

                this.labelDodavatel_x_FakturacniMisto.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strUtvar");
            }
            else
            {
                ucAutoLookUpTextBoxObjednatel.likeTextBox.ReadOnly = false;
                ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX = radek["k_investor"];

                ucALookUpInvestor1.ReadOnly = false;
                ucALookUpInvestor1.likeTextBox.KodX = radek["k_dodavatel"];

                textBoxSmlouva.Text = GlobalObj.VratJakoTextIDBnull(radek["smlouva"]);
                textBoxProtokolSmlouva.Text = GlobalObj.VratJakoTextIDBnull(radek["smlouva_objednatel"]);
                this.label39.Text = "Správce/Investor";
                this.label42.Text = "Dodavatel";

                this.labelDodavatel_x_FakturacniMisto.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strInvoicingPlace");
            }
            // After the codes are set, both partner lookups are left read-only in either branch.
            ucAutoLookUpTextBoxObjednatel.ReadOnly = true;
            ucALookUpInvestor1.ReadOnly = true;

            textBoxOkresStavby.Text = GlobalObj.VratJakoTextIDBnull(radek["okres"]);
            textBoxMistoStavby.Text = GlobalObj.VratJakoTextIDBnull(radek["misto_stavby"]);

            doubleCalendarPanel1.Enabled = false;

            // Whether the job tracks drawing per amendment; a missing column, DBNull or any value
            // Convert cannot turn into a bool is swallowed by the empty catch and treated as
            // false.
            bool debil = false;
            try { debil = Convert.ToBoolean(dtUdajeZakazkaVar.Rows[0]["cerpani_dodatku"]); }
            catch { }
            if (debil)
            {
                panel5.Enabled = true;
                // A filled k_dodatek selects the amendment option and shows its mark and number
                // joined by a dash, e.g. "A" and "3" give "A-3".
                if (radek["k_dodatek"] != System.DBNull.Value)
                {
                    radioButton2.Checked = true;
                    tbDodatky.Text = radek["dod_zn"].ToString().TrimEnd() + "-" + radek["dod_nz"].ToString().TrimEnd();
                }
                else
                {
                    radioButton1.Checked = true;
                    tbDodatky.Text = string.Empty;
                }
                tbDodatky.ReadOnly = true;
                radioButton1.Enabled = false;
                radioButton2.Enabled = false;
            }
            else
            {
                // The panel is briefly enabled so the default option can be selected, then
                // disabled again.
                panel5.Enabled = true;
                radioButton1.Checked = true;
                panel5.Enabled = false;
            }



            doubleCalendarPanel1.Enabled = false;

            // Mode for the countable flag: 0 without amendment tracking hides the checkbox
            // unchecked, 1 shows it with the row's zapocitatelne value, and any other value hides
            // it unchecked. Whenever this else branch runs, including every case where debil is
            // true, panel5 ends disabled.
            int CerpaniZapocitatelne = GlobalObj.VratJakoIntIDBnull(dtUdajeZakazkaVar.Rows[0]["cerp_zapocitatelne"]);
            if (CerpaniZapocitatelne == 0 && (!debil))
            {
                chBZapocitatelny.Enabled = true;
                chBZapocitatelny.Checked = false;
                chBZapocitatelny.Visible = false;

            }
            else
            {
                panel5.Enabled = false;

                chBZapocitatelny.Enabled = false;
                if (CerpaniZapocitatelne == 1)
                {
                    chBZapocitatelny.Visible = true;
                    chBZapocitatelny.Enabled = true;
                    // Convert.ToBoolean needs zapocitatelne to be filled when the mode is 1.
                    chBZapocitatelny.Checked = Convert.ToBoolean(radek["zapocitatelne"]);

                }
                else
                {
                    chBZapocitatelny.Enabled = true;
                    chBZapocitatelny.Checked = false;
                    chBZapocitatelny.Visible = false;
                }


            }
            // Whatever branch ran, the checkbox is left disabled, so the user cannot change it
            // here.
            chBZapocitatelny.Enabled = false;



            ucALookUpInvestor1.Visible = true;
            label13.Visible = true;

            textBoxPolCerpFunkceZaObjednatele.Text = GlobalObj.VratJakoTextIDBnull(radek["za_obje_f2"]);
            textBoxPolCerpFunkceZaZhotovitele.Text = GlobalObj.VratJakoTextIDBnull(radek["za_zhot_f2"]);

            textBoxPolCerpZaObjednatele.Text = GlobalObj.VratJakoTextIDBnull(radek["za_objedn2"]);
            textBoxPolCerpZaZhotovitele.Text = GlobalObj.VratJakoTextIDBnull(radek["za_zhotov2"]);

            textBoxFunkceZaObjednatele.Text = GlobalObj.VratJakoTextIDBnull(radek["za_obje_f"]);
            textBoxFunkceZaZhotovitele.Text = GlobalObj.VratJakoTextIDBnull(radek["za_zhot_f"]);

            textBoxKde.Text = GlobalObj.VratJakoTextIDBnull(radek["kde"]);

            textBoxZaObjednatele.Text = GlobalObj.VratJakoTextIDBnull(radek["za_objednatele"]);
            textBoxZaZhotovitele.Text = GlobalObj.VratJakoTextIDBnull(radek["za_zhotovitele"]);

            ucAutoLookUpTextBox_Partneri.likeTextBox.KodX = radek["k_ing_st"];

            tbFunkce.Text = GlobalObj.VratJakoTextIDBnull(radek["ing_funkce"]);
            tbJmeno.Text = GlobalObj.VratJakoTextIDBnull(radek["ing_stavby"]);
            tbPopisFunkce.Text = GlobalObj.VratJakoTextIDBnull(radek["ing_popis_f"]);

            label3.Visible = true;
            c1TextBox_PoValorizaci.Visible = true;
            // Number of decimals for totals, taken from the job settings; it is passed to every
            // Znacky.Round5 call below.
            int poetDecCenyC =GlobalObj.VratJakoIntIDBnull(dtUdajeZakazkaVar.Rows[0]["pocet_des_celk_oc_pr"]);
            decimal zaklad = AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(radek["zaklad"]), poetDecCenyC);
            c1TextBox_Cerpano.Value = AspeShared.Dodatky.Znacky.Round5(zaklad, poetDecCenyC);
            c1TextBox_Cerpano.ReadOnly = true;

            c1ExTextBox3.Value = c1TextBox_Cerpano.Value;
            c1ExTextBox3.ReadOnly = true;
            
            // The unboxing cast needs valorizace_p to be a non-null decimal.
            c1TextBox_ValorizaceProcento.Value = (decimal)radek["valorizace_p"];
            c1TextBox_ValorizaceProcento.ReadOnly = true;
            c1Prov.Value = AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(radek["provedeno"]),poetDecCenyC);
            c1Prov.ReadOnly = true; ;
            // The value after valorization is the drawn base plus the row's valorizace, rounded as
            // a whole. The valorization amount shown next is then recomputed as the difference,
            // e.g. 1000 drawn and 25 valorizace give 1025 and 25, so it always matches the two
            // displayed values.
            c1TextBox_PoValorizaci.Value = AspeShared.Dodatky.Znacky.Round5((decimal)c1TextBox_Cerpano.Value + (decimal)(radek["valorizace"]), poetDecCenyC);
            c1TextBox_PoValorizaci.ReadOnly = true;
            c1TextBoxValorizaceCena.Value = (decimal)c1TextBox_PoValorizaci.Value - (decimal)c1TextBox_Cerpano.Value;
            c1TextBoxValorizaceCena.ReadOnly = true;

            tbRezimPrenosu.ReadOnly = false;
            // Maps the VAT transfer mode to a fixed text; values other than 0, 1 and 2 leave
            // whatever text was there from an earlier load.
            switch(Convert.ToInt32(radek["prenes_DPH"]))
            {
                case 0: tbRezimPrenosu.Text = "neuplatňuje se";
                    break;
                case 1: tbRezimPrenosu.Text = "DPH zaplatí příjemce faktury";
                    break;
                case 2: tbRezimPrenosu.Text = "DPH přeneseno od poskytovatele (dodavatele)";
                    break;
            }
            tbRezimPrenosu.ReadOnly = true;
            
            // This unboxing cast requires prenes_DPH to be stored as a byte; in mode 1 the
            // recipient pays the VAT, so all three VAT amounts are shown as zero and do not enter
            // the totals.
            if ((byte)radek["prenes_DPH"]==(byte)1)
            {
                c1TextBoxCenaDph1.Value = 0M;
                c1TextBoxCenaDph2.Value = 0M;
                c1TextBoxCenaDph3.Value = 0M;
            }
            else
            {
                c1TextBoxCenaDph1.Value = AspeShared.Dodatky.Znacky.Round5((decimal)radek["dph1"], poetDecCenyC);
                c1TextBoxCenaDph2.Value = AspeShared.Dodatky.Znacky.Round5((decimal)radek["dph2"], poetDecCenyC);
                c1TextBoxCenaDph3.Value = AspeShared.Dodatky.Znacky.Round5((decimal)radek["dph3"], poetDecCenyC);
            }
            c1TextBoxCenaDph1.ReadOnly = true;
            c1TextBoxCenaDph2.ReadOnly = true;
            c1TextBoxCenaDph3.ReadOnly = true;

            // Gross price is the valorized base plus the three displayed VAT amounts; it is
            // reduced by the retention and withholding further down.
            c1TextBoxCenaVcetneDph.Value = (decimal)c1TextBox_PoValorizaci.Value + (decimal)c1TextBoxCenaDph1.Value + (decimal)c1TextBoxCenaDph2.Value + (decimal)c1TextBoxCenaDph3.Value;
            c1TextBoxCenaVcetneDph.ReadOnly = true;


            // The percentages are assigned as raw row values without rounding, unlike the amounts.
            c1TextBoxProcentoPozastavka.Value = radek["pozastavka_p"];
            c1TextBoxProcentoPozastavka.ReadOnly = true;

            c1TextBoxCenaProcPozastavka.Value = AspeShared.Dodatky.Znacky.Round5((decimal)radek["pozastavka"], poetDecCenyC);
            c1TextBoxCenaProcPozastavka.ReadOnly = true;

            tbZadrzProc.Value = radek["zadrzne_p"];
            tbZadrzProc.ReadOnly = true;

            tbZadrzne.Value = AspeShared.Dodatky.Znacky.Round5((decimal)radek["zadrzne"], poetDecCenyC);
            tbZadrzne.ReadOnly = true;

            // Deductions: e.g. 1025 valorized plus 215.25 VAT gives 1240.25; with retention 50 and
            // withholding 10 the field shows 1180.25.
            decimal Celkem = (decimal)c1TextBoxCenaVcetneDph.Value;
            c1TextBoxCenaVcetneDph.Value = Celkem- (decimal)c1TextBoxCenaProcPozastavka.Value- (decimal)tbZadrzne.Value;
            c1TextBoxCenaVcetneDph.ReadOnly = true;

            // Total with VAT before deductions, recomputed from the same four fields so it is not
            // affected by the subtraction above.
            c1CelkemSDPH.Value = (decimal)c1TextBox_PoValorizaci.Value + (decimal)c1TextBoxCenaDph1.Value + (decimal)c1TextBoxCenaDph2.Value + (decimal)c1TextBoxCenaDph3.Value;
            c1CelkemSDPH.ReadOnly = true;


            // Change tracking resumes only after every control has been filled.
            Nacitam = false;
        }

        /// <summary>
        /// Lets the owner read or reset the flag that marks an edited protocol number.
        /// </summary>
        public bool _BylaZmenaCisla
        {
            get { return ZmenaCisla; }
            set { ZmenaCisla = value; }
        }

        /// <summary>
        /// Ignores changes made during loading; an edit of the protocol number sets both flags, and
        /// an edit of any other control using this handler sets only BylaZmena.
        /// </summary>
        private void textBoxCisloProtokolu_TextChanged(object sender, EventArgs e)
        {
            if (Nacitam) return;
            if(sender.Equals(textBoxCisloProtokolu))
            {
                ZmenaCisla = true;
            }
            BylaZmena = true;
        }

        /// <summary>
        /// Lets the owner read or reset the general edit flag.
        /// </summary>
        public bool _BylaZmena
        {
            get { return BylaZmena; }
            set { BylaZmena = value; }
        }

        /// <summary>
        /// Copies the editable texts and lookup codes back into aktRadek; the amounts, dates and
        /// checkboxes are not written. Both change flags are cleared, and the same row instance is
        /// returned.
        /// </summary>
        public DataRow UpdateUdaje()
        {
            aktRadek["znacka"] = textBoxCisloProtokolu.Text;
            // Must use the same company-type test as NactiData so each contract textbox returns to
            // the column it was loaded from.
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.Dodavatel
               || AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.Dodavatel_subdodavatel)
            {
                aktRadek["smlouva_objednatel"] = textBoxSmlouva.Text;
                aktRadek["smlouva"] = textBoxProtokolSmlouva.Text;
            }
            else
            {
                aktRadek["smlouva"] = textBoxSmlouva.Text;
                aktRadek["smlouva_objednatel"] = textBoxProtokolSmlouva.Text;
            }
            aktRadek["okres"] = textBoxOkresStavby.Text;
            aktRadek["misto_stavby"] = textBoxMistoStavby.Text;

            aktRadek["za_obje_f2"] = textBoxPolCerpFunkceZaObjednatele.Text;
            aktRadek["za_zhot_f2"] = textBoxPolCerpFunkceZaZhotovitele.Text;
            aktRadek["k_provadi"] = ucAutoLookSR_Dodavatel.likeTextBox.KodX;

            aktRadek["za_objedn2"] = textBoxPolCerpZaObjednatele.Text;
            aktRadek["za_zhotov2"] = textBoxPolCerpZaZhotovitele.Text;

            aktRadek["za_obje_f"] = textBoxFunkceZaObjednatele.Text;
            aktRadek["za_zhot_f"] = textBoxFunkceZaZhotovitele.Text;

            aktRadek["kde"] = textBoxKde.Text;

            aktRadek["za_objednatele"] = textBoxZaObjednatele.Text;
            aktRadek["za_zhotovitele"] = textBoxZaZhotovitele.Text;

            aktRadek["k_ing_st"] = ucAutoLookUpTextBox_Partneri.likeTextBox.KodX;

            aktRadek["ing_funkce"] = tbFunkce.Text;
            aktRadek["ing_stavby"] = tbJmeno.Text;
            aktRadek["ing_popis_f"] = tbPopisFunkce.Text;

            BylaZmena = false;
            ZmenaCisla = false;

            return aktRadek;
        }

        /// <summary>
        /// Unlike the TextChanged handler, validating the protocol number sets only ZmenaCisla and
        /// leaves BylaZmena untouched; any other sender sets only BylaZmena.
        /// </summary>
        private void textBoxSmlouva_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Nacitam) return;
            if (sender.Equals(textBoxCisloProtokolu))
            {
                ZmenaCisla = true;
            }
            else BylaZmena = true;
        }

        /// <summary>
        /// Disposes the component container when disposing and then lets the base control release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
