/*
 * Recalculates the quantity and price figures for the item in hlavni._drPolozka and
 * hlavni._dsUdaje_Save and writes them into the C1 input boxes, handles edits of those boxes, and
 * manages a detached window that shows the specifikace text. ProvedPrepocet fills the boxes in one
 * of two modes chosen by hlavni.CerpatZDodatku, then calls PrepocetSubdodavek. PrepocetSubdodavek
 * splits the amounts across the rows of Tables[1] and records StareMnozstvi and StareProvedeno,
 * which the Validated handlers restore when an entry is refused. ProvedPrepocet rounds with mnOC
 * and mnOCcerp, which Zaokrouhli sets from the database digit counts together with the display
 * masks. The window's open state is kept in the configuration key specifikaceZP_frmPoznamka, so
 * zaridSpecifikaci can reopen it later.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using AspeShared.Dodatky;
using AspeShared;

using AspeClient.modulAspe;
using AspeClient.Tools;
using AspeClient.modulWorkflow;
using AspeClient.SdileneCtrls.Expander;
 

namespace AspeClient.modulRealizace.Controls.PolozkaZP.Udaje
{
    public partial class Udaje_PolozkaZP_Udaje : AspeBaseControl
    {
        /// <summary>
        /// Each "Celkem" figure is the amount on the other items plus this item, and each "Zbyva"
        /// figure is a limit minus that total. For example, with a limit of 10, 3 on the other
        /// items and 2 on this one, the total is 5 and the remainder is 5. A negative remainder
        /// means the limit is exceeded.
        /// </summary>
        public void ProvedPrepocet()
        {
            decimal jsOc, jednotkovaCenaPL, mnozPolDod;
            decimal mnozProv = decimal.Zero;
            decimal mnMnozstviAktCelkem = decimal.Zero;
            decimal provedeno, zakladProvedeno, fakturovanoMn, JCkZafakturovani, mnProvedenoCELKEM, cenaProvedenoCelkem;
            decimal fakturovanoMnZP_NEAKT, zakladProvedenoCELKEM, fakturovanoMnZP_AKT, zbyvaProvedeno_mn, cnZbyvaProvedenoZaCelkem;
            decimal zbyvaFakturovanoMn, jednotkovaCenaCELKEM, zbyvMnMnozstviAktCelkem;

            // This branch draws from dodatek data: the limits come from the
            // VratUdajeProPolozkuZPCerpaniDodatku result. The else branch takes its limits from
            // r_polozky and the hlavni totals.
            if (hlavni.CerpatZDodatku)
            {
                dropDownPanel4.Visible = true;
                // Uses the kod of the first row of Tables[1], so that table must contain at least
                // one row or this line throws.
                int kodDodatku = Convert.ToInt32(hlavni.dsPOlozkyDodatku.Tables[1].Rows[0]["kod"]);
                dropDownRozpoctovano.HeaderText = StringResource.GetString("strVelkyDodatkovano");
                jsOc = (decimal)hlavni._drPolozka["joc"];

                provedeno = (decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["provedeno"];

                if (hlavni._dsUdaje_Save != null)
                {
                    // c1ExTextBox1 receives the first column of the first returned row, or zero
                    // when no row comes back. Its sign later decides the direction of the
                    // over-draw check in c1TextBoxFakturovanoMnozstviNaPolozce_Validated.
                    DataSet PolDodTBOValue = hlavni._var.VratMnozstviPolDodPodleKoduAZBV((int)hlavni._dsUdaje_Save.Tables[0].Rows[0]["k_polozka"], kodDodatku);
                    if (PolDodTBOValue.Tables[0].Rows.Count > 0)
                        c1ExTextBox1.Value = GlobalObj.VratJakoDecimalIDBnull(PolDodTBOValue.Tables[0].Rows[0][0]);
                    else
                        c1ExTextBox1.Value = decimal.Zero;
                }


                DataRow r = hlavni._dsUdaje_Save.Tables[0].Rows[0];

                // Returns before any quantities are filled in and before PrepocetSubdodavek runs,
                // so the boxes below keep their earlier values.
                if (hlavni._polozkaZP == null)
                {
                    return;
                }

                // The returned set must contain the tables MNDod, typDod, CerpMnJineZP and
                // CerpMnAllZP. Each of them is read at row 0.
                DataSet MNDod = hlavni._polozkaZP.VratUdajeProPolozkuZPCerpaniDodatku(hlavni._kodPolozkyRozpoctu, (int)r["k_zjist_protokol"], kodDodatku);
       

                // ******cerpani OD dodavatele
                mnozPolDod = GlobalObj.VratJakoDecimalIDBnull(MNDod.Tables["MNDod"].Rows[0]["mnozstvi"]);
                // VratJakoDecimalIDBnull is used for these columns, while the "is decimal" tests
                // below fall to the else branch on DBNull.
                mnozProv = GlobalObj.VratJakoDecimalIDBnull(MNDod.Tables["MNDod"].Rows[0]["mnoz_prov"]);
                mnMnozstviAktCelkem = GlobalObj.VratJakoDecimalIDBnull(MNDod.Tables["MNDod"].Rows[0]["mn_akt"]);

                // This total is not rounded, unlike jednotkovaCenaPL below.
                c1TextBoxPR_NC_Celk.Value = (decimal)hlavni._drPolozka["jnc"] * mnozPolDod;


                provedeno = GlobalObj.VratJakoDecimalIDBnull(r["provedeno"]);
                fakturovanoMn = GlobalObj.VratJakoDecimalIDBnull(r["mnozstvi"]);
                int typDodatku1 = Convert.ToInt32(MNDod.Tables["typDod"].Rows[0]["typ_dodatku"]);


                // The quantity from the other items counts only when it is a decimal and
                // typ_dodatku is 2. For example, 4 on the other items plus fakturovanoMn 1.5 gives
                // 5.5 with type 2, and only 1.5 with any other type.
                if ((MNDod.Tables["CerpMnJineZP"].Rows[0]["mnozstvi"] is decimal) && typDodatku1 == 2)
                {
                    fakturovanoMnZP_NEAKT = Convert.ToDecimal(MNDod.Tables["CerpMnJineZP"].Rows[0]["mnozstvi"]) + fakturovanoMn;
                }
                else
                {
                    fakturovanoMnZP_NEAKT = fakturovanoMn;
                }

                // Unlike the invoiced totals, the total of provedeno does not depend on
                // typ_dodatku.
                if ((MNDod.Tables["CerpMnJineZP"].Rows[0]["mn_prov"] is decimal))
                {
                    mnProvedenoCELKEM = Convert.ToDecimal(MNDod.Tables["CerpMnJineZP"].Rows[0]["mn_prov"]) + provedeno;
                }
                else
                {
                    mnProvedenoCELKEM = provedeno;
                }

                if ((MNDod.Tables["CerpMnAllZP"].Rows[0]["mnozstvi"] is decimal) && typDodatku1 == 2)
                {
                    fakturovanoMnZP_AKT = Convert.ToDecimal(MNDod.Tables["CerpMnAllZP"].Rows[0]["mnozstvi"]) + fakturovanoMn;
                }
                else
                {
                    fakturovanoMnZP_AKT = fakturovanoMn;
                }


                jsOc = (decimal)hlavni._drPolozka["joc"];
                // Rounded to mnOC digits, so Zaokrouhli must have run first. For example,
                // mnozPolDod 12.5 × joc 80 gives 1000.
                jednotkovaCenaPL = Znacky.Round5(mnozPolDod * jsOc, mnOC);

                // A negative result means more has been recorded than mnoz_prov allows.
                zbyvaProvedeno_mn = mnozProv - mnProvedenoCELKEM;

                zakladProvedeno = GlobalObj.VratJakoDecimalIDBnull(r["zaklad_provedeno"]);

                // Left unrounded, whereas the remaining price on the next line is rounded.
                cenaProvedenoCelkem = (decimal)hlavni._drPolozka["joc"] * mnProvedenoCELKEM;

                // The digit count is read again from pocet_des_celk_oc_pr_cerp on every call, the
                // same column Zaokrouhli stores in mnOCcerp.
                cnZbyvaProvedenoZaCelkem = Znacky.Round5(jsOc * zbyvaProvedeno_mn, System.Convert.ToInt32(hlavni._var.destinnaMistaVsechna().Tables[0].Rows[0]["pocet_des_celk_oc_pr_cerp"]));

                zakladProvedenoCELKEM = GlobalObj.VratJakoDecimalIDBnull(MNDod.Tables["CerpMnJineZP"].Rows[0]["zaklad"]);

                zbyvaFakturovanoMn = mnozPolDod - fakturovanoMnZP_NEAKT;

                zbyvMnMnozstviAktCelkem = mnMnozstviAktCelkem - fakturovanoMnZP_AKT;

                JCkZafakturovani = GlobalObj.VratJakoDecimalIDBnull(r["zaklad"]);

                // The remaining total price is calculated only for type 2. Any other type leaves
                // it at zero, and the value is not displayed in this branch.
                if (typDodatku1 == 2)
                {
                    jednotkovaCenaCELKEM = jednotkovaCenaPL - zakladProvedenoCELKEM;
                }
                else
                {
                    jednotkovaCenaCELKEM = decimal.Zero;
                }

                c1TextBoxProvedenoMnozstviNaPolozce.Value = provedeno;
                c1TextBoxProvedenoMnozstviCelkem.Value = mnProvedenoCELKEM;
                c1TextBoxProvedenoMnozstviZbyva.Value = zbyvaProvedeno_mn;

                c1TextBoxProvedenoCenaNaPolozce.Value = zakladProvedeno;
                c1TextBoxProvedenoCenaCelkem.Value = cenaProvedenoCelkem;
                c1TextBoxProvedenoCenaZbyva.Value = cnZbyvaProvedenoZaCelkem;
                // For any type other than 2, the invoiced quantity box is zeroed and disabled.
                // c1ExTBCerpanoCelkem, c1TBAktMnozstvi and c1ExTBZbyvaCelkem are not written in
                // that case and keep their previous values.
                if (typDodatku1 == 2) //pokud je ZP aktovna lze zadavat pokud je HZP neaktivni
                {
                    c1TextBoxFakturovanoMnozstviNaPolozce.Enabled = true;

                    c1TextBoxFakturovanoMnozstviNaPolozce.Value = fakturovanoMn;
                    c1TextBoxFakturovanoMnozstviCelkem.Value = fakturovanoMnZP_NEAKT;
                    c1TextBoxFakturovanoMnozstviZbyva.Value = zbyvaFakturovanoMn;
                    c1ExTBCerpanoCelkem.Value = fakturovanoMnZP_AKT;
                    c1TBAktMnozstvi.Value = mnMnozstviAktCelkem;
                    c1ExTBZbyvaCelkem.Value = zbyvMnMnozstviAktCelkem;
                }
                else
                {
                    // Writing the Zbyva box raises c1TextBoxFakturovanoMnozstviZbyva_ValueChanged,
                    // which may refresh the tree node mark.
                    c1TextBoxFakturovanoMnozstviNaPolozce.Value = 0;
                    c1TextBoxFakturovanoMnozstviCelkem.Value = 0;
                    c1TextBoxFakturovanoMnozstviZbyva.Value = 0;
                    c1TextBoxFakturovanoMnozstviNaPolozce.Enabled = false;
                }

                c1TextBoxFakturovanoCenaNaPolozce.Value = JCkZafakturovani;
                // The invoiced price totals are quantity × joc without rounding, so their
                // precision comes only from the box masks.
                c1TextBoxFakturovanoCenaCelkem.Value = fakturovanoMnZP_NEAKT * (decimal)hlavni._drPolozka["joc"];
                c1TextBoxFakturovanoCenaZbyva.Value = zbyvaFakturovanoMn * (decimal)hlavni._drPolozka["joc"];
                c1TextBoxPR_OC_Celkem.Value = jednotkovaCenaPL;

            }
            else
            {
                DataSet ds = hlavni._var.ProvedPrikazVracejiciData("select kod from r_strom where k_vety=" + Convert.ToInt32(hlavni._drPolozka["kod"]) + " and k_typ_uzlu=15");

                int KodZakazky1 = hlavni.KodZakazky; 
                // Reads the cerpani_dodatku flag of the order. DBNull is treated as false below.
                object hodnota = hlavni._var.ProvedPrikazVracejiciData("select cerpani_dodatku from r_zakazky where kod=" + KodZakazky1).Tables[0].Rows[0]["cerpani_dodatku"];
                dropDownRozpoctovano.HeaderText = StringResource.GetString("strVelkyRozpoctovano"); //"Rozpočteno";

                jsOc = (decimal)hlavni._drPolozka["joc"];

                // Uses the planned mnozstvi of the item as the quantity basis.
                jednotkovaCenaPL = Znacky.Round5((decimal)hlavni._drPolozka["mnozstvi"] * jsOc, mnOC);

                mnozPolDod = (decimal)hlavni._drPolozka["mnozstvi"];

                provedeno = (decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["provedeno"];

                // This is the limit for the remaining provedeno. It defaults to provedeno and is
                // replaced by mnozstvi_prov or mnozstvi_puv when that column holds a decimal.
                decimal mnProvedenoCELKEM1 = provedeno;

                if (hodnota == System.DBNull.Value)
                {
                    Cerpat_Dodatky_zvlast = false;
                }
                else
                {
                    Cerpat_Dodatky_zvlast = Convert.ToBoolean(hodnota);
                }

                // Without separate drawing, panel 4 is hidden and mnMnozstviAktCelkem stays zero,
                // so zbyvMnMnozstviAktCelkem becomes the negative of fakturovanoMnZP_AKT.
                if (!Cerpat_Dodatky_zvlast)
                {
                    object mnoz_prov1 = hlavni._var.ProvedPrikazVracejiciData("select mnozstvi_prov from r_polozky where kod = " + Convert.ToInt32(hlavni._drPolozka["kod"])).Tables[0].Rows[0]["mnozstvi_prov"];
                    if (mnoz_prov1 is Decimal) { mnProvedenoCELKEM1 = (decimal)mnoz_prov1; }
                    dropDownPanel4.Visible = false;
                }
                else
                {
                    // With separate drawing, the limit is mnozstvi_puv and the current quantity is
                    // taken from mn_akt.
                    object mnoz_prov = hlavni._var.ProvedPrikazVracejiciData("select mnozstvi_puv from r_polozky where kod = " + Convert.ToInt32(hlavni._drPolozka["kod"])).Tables[0].Rows[0]["mnozstvi_puv"];

                    if (mnoz_prov is Decimal) { mnProvedenoCELKEM1 = (decimal)mnoz_prov; }
                    mnMnozstviAktCelkem = (decimal)hlavni._drPolozka["mn_akt"];
                    dropDownPanel4.Visible = true;
                }


                // For example, 7 already recorded on the other items + provedeno 3 = 10. With a
                // limit of 12, the remainder on the next line is 2.
                mnProvedenoCELKEM = hlavni._decCelkemProvedenoNaPolozceRozpoctuBezTetoPolozkyZP + provedeno;

                zbyvaProvedeno_mn = mnProvedenoCELKEM1 - mnProvedenoCELKEM;

                zakladProvedeno = (decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["zaklad_provedeno"];

                cenaProvedenoCelkem = (decimal)hlavni._drPolozka["joc"] * mnProvedenoCELKEM;

                cnZbyvaProvedenoZaCelkem = Znacky.Round5(zbyvaProvedeno_mn * jsOc, mnOCcerp);


                fakturovanoMn = (decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["mnozstvi"];

                // The two totals differ only in which "without this item" sum from hlavni is
                // added.
                fakturovanoMnZP_NEAKT = hlavni._decCelkemMnozstviNaPolozceRozpoctuBezTetoPolozkyZP + fakturovanoMn;
                fakturovanoMnZP_AKT = hlavni._decCelkemMnozstviNaPolozceRozpoctuBezTetoPolozkyZPAkt + fakturovanoMn;
                // Rounded to mnOCcerp digits. For example, 5 × joc 80 gives 400.
                zakladProvedenoCELKEM = Znacky.Round5(fakturovanoMnZP_NEAKT * jsOc, mnOCcerp);

                zbyvaFakturovanoMn = mnozPolDod - fakturovanoMnZP_NEAKT;
                zbyvMnMnozstviAktCelkem = mnMnozstviAktCelkem - fakturovanoMnZP_AKT;

                JCkZafakturovani = (decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["zaklad"];

                // For example, jednotkovaCenaPL 1000 − 400 leaves 600, which is shown as the
                // remaining invoiced price.
                jednotkovaCenaCELKEM = jednotkovaCenaPL - zakladProvedenoCELKEM;

                c1TextBoxProvedenoMnozstviNaPolozce.Value = provedeno;
                c1TextBoxProvedenoMnozstviCelkem.Value = mnProvedenoCELKEM;
                c1TextBoxProvedenoMnozstviZbyva.Value = zbyvaProvedeno_mn;
                c1TextBoxProvedenoCenaNaPolozce.Value = zakladProvedeno;
                c1TextBoxProvedenoCenaCelkem.Value = cenaProvedenoCelkem;
                c1TextBoxProvedenoCenaZbyva.Value = cnZbyvaProvedenoZaCelkem;
                // In this mode the invoiced quantity box is always editable, undoing any disable
                // left by the dodatek branch.
                c1TextBoxFakturovanoMnozstviNaPolozce.Enabled = true;
                c1TextBoxFakturovanoMnozstviNaPolozce.Value = fakturovanoMn;
                c1TextBoxFakturovanoMnozstviCelkem.Value = fakturovanoMnZP_NEAKT;
                c1TextBoxFakturovanoMnozstviZbyva.Value = zbyvaFakturovanoMn;
                c1TextBoxFakturovanoCenaNaPolozce.Value = JCkZafakturovani;
                c1TextBoxFakturovanoCenaCelkem.Value = zakladProvedenoCELKEM;
                c1TextBoxFakturovanoCenaZbyva.Value = jednotkovaCenaCELKEM;
                c1TextBoxPR_OC_Celkem.Value = jednotkovaCenaPL;
                c1TBAktMnozstvi.Value = mnMnozstviAktCelkem;
                c1ExTBCerpanoCelkem.Value = fakturovanoMnZP_AKT;
                c1ExTBZbyvaCelkem.Value = zbyvMnMnozstviAktCelkem;
            }
            // Must run after the boxes are written, because PrepocetSubdodavek reads the invoiced
            // and provedeno values back from them.
            PrepocetSubdodavek();
        }

        /// <summary>
        /// Forces two decimal digits on the culture the control supplies when it sets up its number
        /// format.
        /// </summary>
        private void c1TextBoxProvedenoMnozstviNaPolozce_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
        {
            CultureInfo ci = e.CultureInfo;
            ci.NumberFormat.NumberDecimalDigits = 2;
        }

        private void c1TextBoxFakturovanoMnozstviNaPolozce_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
        {
            CultureInfo ci = e.CultureInfo;
            ci.NumberFormat.NumberDecimalDigits = 2;
        }

        /// <summary>
        /// Passing false disables the description boxes, the dropdown panels and panel1 together.
        /// </summary>
        public void NastavEnable(bool povol)
        {
            dropDownPopis.txtBox.Enabled = povol;
            dropDownPopisJazyk.txtBox.Enabled = povol;
            dropDown.Enabled = povol;
            dropDownPanel1.Enabled = povol;
            dropDownPanel2.Enabled = povol;
            panel1.Enabled = povol;
        }

        /// <summary>
        /// Applies only when dodatky are not drawn separately. A negative remainder marks the tree
        /// node of the current item through MyZmenaNode, and a zero or positive one clears the
        /// mark.
        /// </summary>
        private void c1TextBoxFakturovanoMnozstviZbyva_ValueChanged(object sender, EventArgs e)
        {
            if (!Cerpat_Dodatky_zvlast)
            {
                if (Convert.ToDecimal(c1TextBoxFakturovanoMnozstviZbyva.Value) < 0)
                {
                    MyZmenaNode(true, ((NODEDATA)hlavni._uzelPolozkaZP.Tag).KodRStrom);

                }
                else
                {
                    MyZmenaNode(false, ((NODEDATA)hlavni._uzelPolozkaZP.Tag).KodRStrom);
                }
            }
        }

        private void NactiHodnotyPolozkyRozpoctu(object sender, DataRowView dr)
        {
        }

        /// <summary>
        /// Both box values are cast straight to decimal, so the boxes must already hold decimals.
        /// ProvedPrepocet ensures this when it calls here.
        /// </summary>
        public void PrepocetSubdodavek()
        {
            decimal mnozstvi = (decimal)c1TextBoxFakturovanoMnozstviNaPolozce.Value;
            decimal provedeno = (decimal)c1TextBoxProvedenoMnozstviNaPolozce.Value;
            decimal celkemMnPolozekDodavatele = 0 ;  


            // BeginLoadData on the table behind the grid suspends notifications, index maintenance
            // and constraints while the rows below are changed. EndLoadData restores them.
            ucRozpisDodavatele.dataGrid.dvTable.Table.BeginLoadData();


            int i = 0;
            foreach (DataRow soubor in hlavni._dsUdaje_Save.Tables[1].Rows)
            {
                // Each row's provedeno is its percentage share. For example, provedeno 20 with
                // procento 25 gives 5. A row without a decimal procento gets procento 0 and keeps
                // its old provedeno.
                if (soubor["procento"] is decimal)
                {
                    soubor["provedeno"] = provedeno / 100 * (decimal)soubor["procento"];
                }
                else
                {
                    soubor["procento"] = 0;
                }

                // Row 0 is left out of the sum because it receives the remainder below.
                if (i == 0)
                {

                    i++;
                }
                else {

                    if (soubor["mnozstvi"] is decimal)
                    {
                        celkemMnPolozekDodavatele += (decimal)soubor["mnozstvi"];
                    }

                }
            }
            // The remainder goes to row 0 only when the mnozstvi column is editable. For example,
            // mnozstvi 10 with 3 and 2 on the other rows leaves 5 for row 0.
            if (!hlavni._dsUdaje_Save.Tables[1].Columns["mnozstvi"].ReadOnly)
            {
                hlavni._dsUdaje_Save.Tables[1].Rows[0]["mnozstvi"] = mnozstvi - celkemMnPolozekDodavatele;

            }

            ucRozpisDodavatele.dataGrid.dvTable.Table.EndLoadData();


            // When storno is distinguished, StareMnozstvi and StareProvedeno are updated only by
            // values whose sign fits the mode: zero or negative for storno, zero or positive
            // otherwise. They therefore keep the last acceptable value for the Validated handlers
            // to restore. Without the distinction, only StareMnozstvi is updated.
            if (hlavni.RozlisovatStornoZP)
            {


                if (hlavni.StornoZP && mnozstvi <= 0)
                {
                    StareMnozstvi = mnozstvi;
                }

                if (!hlavni.StornoZP && mnozstvi >= 0)
                {
                    StareMnozstvi = mnozstvi;
                }

                if (hlavni.StornoZP && provedeno <= 0)
                {
                    StareProvedeno = provedeno;
                }

                if (!hlavni.StornoZP && provedeno >= 0)
                {
                    StareProvedeno = provedeno;
                }
            }
            else
            {
                StareMnozstvi = mnozstvi;
            }
        }

        /// <summary>
        /// Each region reads a digit count and builds a mask of "###########,0" followed by a dot
        /// and that many zeros. For example, 2 digits give "###########,0.00", and 0 digits leave
        /// the mask without a dot.
        /// </summary>
        private void Zaokrouhli()
        {
            DataSet dsCisDest = hlavni._var.destinnaMistaVsechna();

            #region setUp pro cenu NC celková
            int pocetOC = Convert.ToInt32(dsCisDest.Tables[0].Rows[0]["pocet_des_celk_oc_pr"]);
            // mnOC is the digit count ProvedPrepocet uses to round jednotkovaCenaPL.
            mnOC = pocetOC;
            string masText = "###########,0";
            if (pocetOC > 0)
                masText = masText + ".";
            for (int i = 1; i <= pocetOC; i++)
                masText = masText + "0";

            c1TextBoxPR_NC_Celk.CultureInfo.NumberFormat.NumberDecimalDigits =
                c1TextBoxPR_OC_Celkem.CultureInfo.NumberFormat.NumberDecimalDigits = pocetOC;

            c1TextBoxPR_NC_Celk.CustomFormat = c1TextBoxPR_OC_Celkem.CustomFormat = masText;
            #endregion



            #region setUp pro  cenu za subdodavku celkem 
            pocetOC = Convert.ToInt32(dsCisDest.Tables[0].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
            // mnOCcerp is the digit count ProvedPrepocet uses to round the remaining price and the
            // invoiced price total in the non-dodatek branch.
            mnOCcerp = pocetOC;
            masText = "###########,0";
            if (pocetOC > 0)
                masText = masText + ".";
            for (int i = 1; i <= pocetOC; i++)
                masText = masText + "0";

            c1TextBoxFakturovanoCenaNaPolozce.CultureInfo.NumberFormat.NumberDecimalDigits =
                c1TextBoxProvedenoCenaCelkem.CultureInfo.NumberFormat.NumberDecimalDigits =
                c1TextBoxFakturovanoCenaCelkem.CultureInfo.NumberFormat.NumberDecimalDigits =
                c1TextBoxFakturovanoCenaZbyva.CultureInfo.NumberFormat.NumberDecimalDigits =
                c1TextBoxProvedenoCenaNaPolozce.CultureInfo.NumberFormat.NumberDecimalDigits =
                c1TextBoxProvedenoCenaZbyva.CultureInfo.NumberFormat.NumberDecimalDigits = pocetOC;

            c1TextBoxFakturovanoCenaNaPolozce.CustomFormat = c1TextBoxFakturovanoCenaCelkem.CustomFormat =
            c1TextBoxFakturovanoCenaZbyva.CustomFormat = c1TextBoxProvedenoCenaNaPolozce.CustomFormat =
            c1TextBoxProvedenoCenaCelkem.CustomFormat = c1TextBoxProvedenoCenaZbyva.CustomFormat = masText;
            #endregion




            #region setUp pro zadané množství
            // This count applies only to c1ExTextBox1, the dodatek quantity box.
            pocetOC = Convert.ToInt32(dsCisDest.Tables[0].Rows[0]["pocet_des_mnoz_pr"]);
            masText = "###########,0";
            if (pocetOC > 0)
                masText = masText + ".";
            for (int i = 1; i <= pocetOC; i++)
                masText = masText + "0";

            c1ExTextBox1.CultureInfo.NumberFormat.NumberDecimalDigits = pocetOC;
            c1ExTextBox1.CustomFormat = masText;

            #endregion

            #region setUp pro jednotkové ceny
            pocetOC = Convert.ToInt32(dsCisDest.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"]);
            masText = "###########,0";
            if (pocetOC > 0)
                masText = masText + ".";
            for (int i = 1; i <= pocetOC; i++)
                masText = masText + "0";

            c1TextBoxPR_jOC.CultureInfo.NumberFormat.NumberDecimalDigits =
            c1TextBoxPR_jNC.CultureInfo.NumberFormat.NumberDecimalDigits = pocetOC;

            c1TextBoxPR_jOC.CustomFormat =
                c1TextBoxPR_jNC.CustomFormat = masText;
            #endregion


            #region setUp pro množství
            pocetOC = Convert.ToInt32(dsCisDest.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"]);
            masText = "###########,0";
            if (pocetOC > 0)
                masText = masText + ".";
            for (int i = 1; i <= pocetOC; i++)
                masText = masText + "0";

            c1TextBoxFakturovanoMnozstviNaPolozce.CultureInfo.NumberFormat.NumberDecimalDigits =
            c1TBAktMnozstvi.CultureInfo.NumberFormat.NumberDecimalDigits =
            c1ExTBCerpanoCelkem.CultureInfo.NumberFormat.NumberDecimalDigits =
            c1ExTBZbyvaCelkem.CultureInfo.NumberFormat.NumberDecimalDigits =
            c1TextBoxFakturovanoMnozstviCelkem.CultureInfo.NumberFormat.NumberDecimalDigits =
            c1TextBoxFakturovanoMnozstviZbyva.CultureInfo.NumberFormat.NumberDecimalDigits =
            c1TextBoxProvedenoMnozstviNaPolozce.CultureInfo.NumberFormat.NumberDecimalDigits =
            c1TextBoxProvedenoMnozstviCelkem.CultureInfo.NumberFormat.NumberDecimalDigits =
            c1TextBoxProvedenoMnozstviZbyva.CultureInfo.NumberFormat.NumberDecimalDigits = pocetOC;

            c1TextBoxFakturovanoMnozstviNaPolozce.CustomFormat =
            c1TBAktMnozstvi.CustomFormat =
            c1ExTBCerpanoCelkem.CustomFormat =
            c1ExTBZbyvaCelkem.CustomFormat =
            c1TextBoxFakturovanoMnozstviCelkem.CustomFormat =
            c1TextBoxFakturovanoMnozstviZbyva.CustomFormat =
            c1TextBoxProvedenoMnozstviNaPolozce.CustomFormat =
            c1TextBoxProvedenoMnozstviCelkem.CustomFormat =
            c1TextBoxProvedenoMnozstviZbyva.CustomFormat = masText;

            #endregion

            DataSet ZPDod = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();

            // Both lookup boxes are always left disabled here.
            ucAutoLookUpTextBox1.Enabled = false;
            ucAutoLookUpTextBox2.Enabled = false;
        }

        /// <summary>
        /// Forces two decimal digits on the culture the invoiced unit price box supplies.
        /// </summary>
        private void c1TextBoxFakturovanoCenaNaPolozce_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
        {
            CultureInfo ci = e.CultureInfo;
            ci.NumberFormat.NumberDecimalDigits = 2;
        }

        private void Zaokrouhlovani()
        {
        }

        private void c1TextBoxFakturovanoMnozstviNaPolozce_Validating(object sender, CancelEventArgs e)
        {
        }

        private void c1TextBoxProvedenoMnozstviNaPolozce_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Unless over-drawing is allowed, the remainder after the edit is the displayed Zbyva +
        /// StareMnozstvi − the new value, because Zbyva still reflects the old entry. When
        /// c1ExTextBox1 is zero or positive, that result must not drop below zero; when it is
        /// negative, it must not rise above zero. For example, Zbyva 2, old 3 and new 6 give −1, so
        /// the message is shown and 3 is restored.
        /// </summary>
        private void c1TextBoxFakturovanoMnozstviNaPolozce_Validated(object sender, EventArgs e)
        {
            if (!(hlavni.PovolitPrecerpaniFakt) && ((decimal)c1ExTextBox1.Value >= 0 && ((decimal)c1TextBoxFakturovanoMnozstviZbyva.Value + StareMnozstvi - Convert.ToDecimal(c1TextBoxFakturovanoMnozstviNaPolozce.Value) < 0) || ((decimal)c1ExTextBox1.Value < 0 && (decimal)c1TextBoxFakturovanoMnozstviZbyva.Value + StareMnozstvi - Convert.ToDecimal(c1TextBoxFakturovanoMnozstviNaPolozce.Value) > 0)))
            {
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strPrecerpH1"), StringResource.GetString("strASPE"));
                c1TextBoxFakturovanoMnozstviNaPolozce.Value = StareMnozstvi;
            }


            // The sign check runs after the over-draw check and sees the value that check may have
            // restored. Storno refuses positive entries, and any other mode refuses negative ones.
            if (hlavni.RozlisovatStornoZP)
            {
                if (hlavni.StornoZP)
                {
                    decimal mn1 = (decimal)c1TextBoxFakturovanoMnozstviNaPolozce.Value;
                    if (mn1 > 0)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strStorno"), StringResource.GetString("strASPE"));
                        c1TextBoxFakturovanoMnozstviNaPolozce.Value = StareMnozstvi;
                    }
                }
                else
                {
                    decimal mn1 = (decimal)c1TextBoxFakturovanoMnozstviNaPolozce.Value;
                    if (mn1 < 0)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strKladnemn"), StringResource.GetString("strASPE"));
                        c1TextBoxFakturovanoMnozstviNaPolozce.Value = StareMnozstvi;
                    }
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Applies the same sign rule to provedeno and restores StareProvedeno. No over-draw check
        /// is made here.
        /// </summary>
        private void c1TextBoxProvedenoMnozstviNaPolozce_Validated(object sender, EventArgs e)
        {
            if (hlavni.RozlisovatStornoZP)
            {
                if (hlavni.StornoZP)
                {
                    decimal mn1 = (decimal)c1TextBoxProvedenoMnozstviNaPolozce.Value;
                    if (mn1 > 0)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strStorno"), StringResource.GetString("strASPE"));
                        c1TextBoxProvedenoMnozstviNaPolozce.Value = StareProvedeno;
                    }
                }
                else
                {
                    decimal mn1 = (decimal)c1TextBoxProvedenoMnozstviNaPolozce.Value;
                    if (mn1 < 0)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strKladnemn"), StringResource.GetString("strASPE"));
                        c1TextBoxProvedenoMnozstviNaPolozce.Value = StareProvedeno;
                    }
                }
            }
        }


        #region public

        /// <summary>
        /// The chained assignment gives the dropdown, the supplier breakdown, the language
        /// description and the description text box the same state. The setting is also passed on
        /// to _vykazVymer.
        /// </summary>
        public void nastavEnabledZP(bool povol)
        {
            TextBox rb = dropDownPopis.txtBox;
            AspeDescriptionExpander panel = dropDownPopisJazyk;
            dropDown.Enabled = ucRozpisDodavatele.Enabled = panel.Enabled = rb.Enabled = povol;


            _vykazVymer.nastavEditaci(povol);
        }

        /// <summary>
        /// Passing true makes both quantity boxes read-only.
        /// </summary>
        public void nastavReadOnlyMnozstviNaPolozce(bool povol)
        {
            c1TextBoxFakturovanoMnozstviNaPolozce.ReadOnly = povol;
            c1TextBoxProvedenoMnozstviNaPolozce.ReadOnly = povol;
        }

        #endregion

        /// <summary>
        /// Applies only when dodatky are drawn separately. A negative total remainder turns the
        /// text red and marks the item's tree node, and anything else turns it black and clears the
        /// mark.
        /// </summary>
        private void c1ExTBZbyvaCelkem_ValueChanged(object sender, EventArgs e)
        {
            if (Cerpat_Dodatky_zvlast)
            {
                if (Convert.ToDecimal(c1ExTBZbyvaCelkem.Value) < 0)
                {
                    c1ExTBZbyvaCelkem.ForeColor = Color.Red;
                    c1ExTBZbyvaCelkem.BackColor = c1ExTBZbyvaCelkem.BackColor;
                    MyZmenaNode(true, ((NODEDATA)hlavni._uzelPolozkaZP.Tag).KodRStrom);

                }
                else
                {
                     c1ExTBZbyvaCelkem.ForeColor = Color.Black;
                    MyZmenaNode(false, ((NODEDATA)hlavni._uzelPolozkaZP.Tag).KodRStrom);
                }
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void Udaje_PolozkaZP_Udaje_Load(object sender, EventArgs e)
        {

        }

        private void label18_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clicking empty space in the layout moves focus to HorniPanel.
        /// </summary>
        private void tableLayoutPanel1_MouseClick(object sender, MouseEventArgs e)
        {
            HorniPanel.Focus();
        }

        /// <summary>
        /// Exposes the specification window, which is null while it is closed.
        /// </summary>
        public AspeClient.modulCiselniky.ucCis.frmPoznamka Poznamka
        {
            get { return this.frmPoznamka1; }
            set { this.frmPoznamka1 = value; }
        }

        /// <summary>
        /// Reopens the specification window when the configuration flag holds a true Boolean. That
        /// flag is written when the control was hidden while the window was open.
        /// </summary>
        private void zaridSpecifikaci()
        {
            object stav = AspeClient.Tools.Konfigurace.VratKonfiguraci("specifikaceZP_frmPoznamka", false);
            if (stav is Boolean && (Boolean)stav)
                aspeDescriptionExpander1_ActionClick(null, null);
        }

        /// <summary>
        /// ProgShut is true only while this control closes the window itself, so FormClosing can
        /// tell that close apart from one made by the user.
        /// </summary>
        public Boolean ProgShut
        {
            get { return this.progShut; }
            set { this.progShut = value; }
        }

        /// <summary>
        /// When the control is hidden with the window open, the flag is saved as true before the
        /// close. progShut is raised around Close so the FormClosing handler does not reset the
        /// flag to false.
        /// </summary>
        public void ucZPUdaje_VisibleChanged(object sender, EventArgs e)
        {
            if (this.frmPoznamka1 != null)
            {
                if (Visible == false)
                {
                    if (this.frmPoznamka1.Visible == true)
                    {
                        AspeClient.Tools.Konfigurace.ZapisKonfiguraci("specifikaceZP_frmPoznamka", true, false);
                        this.progShut = true;
                        this.frmPoznamka1.Close();
                        this.progShut = false;

                    }
                }
            }
        }

        /// <summary>
        /// The window is created only if none exists. It then gets a read-only copy of the
        /// specifikace text and is shown on top of other windows.
        /// </summary>
        private void aspeDescriptionExpander1_ActionClick(object sender, AspeClient.SdileneCtrls.Expander.AspeExpanderEventArgs e)
        {
            if (this.frmPoznamka1 == null)
                this.frmPoznamka1 = new AspeClient.modulCiselniky.ucCis.frmPoznamka();

            // The displayed text is kept in puvodniTechSpec at the moment the window opens.
            puvodniTechSpec = specifikace.Text;

            this.frmPoznamka1.textBox1.Text = puvodniTechSpec;
            this.frmPoznamka1.textBox1.ReadOnly = true;

            this.frmPoznamka1.Text = StringResource.GetString("strTechnickaSpec");//"Technická specifikace";
            this.frmPoznamka1.TopMost = true;
            this.frmPoznamka1.Show();
            this.frmPoznamka1.FormClosed += new FormClosedEventHandler(frmPoznamka1_FormClosed);
            this.frmPoznamka1.FormClosing += new FormClosingEventHandler(frmPoznamka1_FormClosing);
        }

        /// <summary>
        /// Disposing the window and clearing the field makes the next ActionClick create a new
        /// window.
        /// </summary>
        private void frmPoznamka1_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.frmPoznamka1 != null)
            {
                this.frmPoznamka1.Dispose();
                this.frmPoznamka1 = null;
            }
        }

        /// <summary>
        /// Only a close that is not raised by this control clears the saved flag, so that
        /// zaridSpecifikaci does not reopen the window.
        /// </summary>
        private void frmPoznamka1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
                if (this.progShut == false)
                    AspeClient.Tools.Konfigurace.ZapisKonfiguraci("specifikaceZP_frmPoznamka", false, false);
        }

        private void Udaje_PolozkaZP_Udaje_Leave(object sender, EventArgs e)
        {

        }

        private void aspeRichtTextBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                e.Handled = true;
            }
        }
    }
}
