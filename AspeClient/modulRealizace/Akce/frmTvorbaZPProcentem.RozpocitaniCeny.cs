/*
 * Distributes a requested amount over the selected budget items in dsPol.Tables[0] by writing
 * per-item period quantities and a percentage into mn_fakt_obdobi, pr_fakt_obdobi and
 * mn_prov_obdobi. Both methods work in the same order. A first pass sums a base amount over the
 * selected rows, the requested amount is turned into a ratio of that base, and a second pass
 * writes the ratio-scaled values and then caps them by the remaining overdraw limit. Every write
 * is checked against the storno sign rules, and any rejected value is put back and noted in
 * Hlaseni or Hlaseni2. Each method then calls prepocitejZbyvajiciMnozstvi, sets which grid columns
 * can be edited and shows at most one message per flag.
 */
using System;
using System.Data;
using System.Text;
using AspeClient.Tools;
using AspeClient.modulAspe;
using C1.Win.C1FlexGrid;
using AspeClient.modulRealizace.Controls;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls;
using AspeShared.Dodatky;
using AspeClient.SdileneCtrls.TextBoxs;
namespace AspeClient.modulRealizace.Akce
{
    public partial class frmTvorbaZPProcentem : AspeBaseForm
    {
        /// <summary>
        /// Spreads cena over the selected rows in proportion to their budgeted price, with separate
        /// overdraw limits for the fakt columns (procPrecerpaniF) and the prov columns
        /// (procPrecerpaniP). A cena of -1 means procento percent of the base is used instead.
        /// kontrolovatFak adds a second capping step on mn_prov_obdobi for rows that have no entry
        /// in dtMnozstviProv or when rbDod is unchecked.
        /// </summary>
        private void narviCenuDoPolozek(decimal cena, decimal procento, decimal procPrecerpaniF, decimal procPrecerpaniP, bool kontrolovatFak)
        {
            // With no item data set there is nothing to distribute, so the grid columns and flags
            // are left as they were.
            if (this.dsPol == null)
                return;
            //Pokud je procPrecerpani=0 nastavim ho na 1 aby nemohla nastane nulova deleni
            if (procPrecerpaniF == 0)
                procPrecerpaniF = 1;
            else
                //Procento povoleneho prefurovani udavam obvykle numericky t.j. pokud je 5% nastavim na 1.05
                procPrecerpaniF = (100 + procPrecerpaniF) / 100;
            // The same conversion as for F: 0 gives a multiplier of 1, and for example 10 gives
            // 1.10.
            if (procPrecerpaniP == 0)
                procPrecerpaniP = 1;
            else
                //Procento povoleneho prefurovani udavam obvykle numericky t.j. pokud je 5% nastavim na 1.05
                procPrecerpaniP = (100 + procPrecerpaniP) / 100;

            // All three columns are opened for editing first, and the block after the loops closes
            // some of them again depending on typ_dodatku and the check boxes.
            this.flex.Cols["mn_fakt_obdobi"].AllowEditing = true;
            this.flex.Cols["mn_prov_obdobi"].AllowEditing = true;
            this.flex.Cols["pr_fakt_obdobi"].AllowEditing = true;
            //Tato promenna si taha stavajici hodnotu. Pokud dojde k uprave promennych v poli je potreba (z duvodu statusu) nastavit
            //zpet tuto hodnotu
            decimal cenaOriginal = 0;
   
            // zaklad is the fakt base: the price of budget quantity times the overdraw multiplier,
            // taken only for rows that still have fakt room. kontrolaP is the same for the prov
            // columns. sumaPrac is the plain budgeted price of every selected row and is used only
            // for the percentage shown in c1TextBox2.
            decimal zaklad = 0, kontrolaP = 0, sumaPrac = 0;//maximalni hodnota, jaka muze byt zohledneno v ZP.

            // Hlaseni is cleared here, while Hlaseni2 is cleared only after its message is shown
            // at the end.
            this.Hlaseni = false;
            foreach (DataRow row in dsPol.Tables[0].Rows)
            {
                // A row counts only when vybrano holds a boxed true, so DBNull or any non-bool
                // value skips it.
                if ((row["vybrano"] is bool) && ((bool)row["vybrano"] == true))
                {
                    // Each row's price is joc times mn_rozpocet, passed through Round5 with
                    // desCena before it is added, so the sum is of rounded row prices.
                    sumaPrac += AspeShared.Dodatky.Znacky.Round5((System.Convert.ToDecimal(row["joc"]) * System.Convert.ToDecimal(row["mn_rozpocet"])),this.desCena);
                    
                    // The row joins the base only if budget times multiplier exceeds what is
                    // already invoiced. Example: mn_rozpocet 100, 5% overdraw, mn_fakt_dosud 20
                    // gives 105 - 20 = 85 > 0, and with joc 10 the row adds 10 * 105 = 1050. The
                    // full allowed quantity goes into the base, not the remaining 85.
                    if (System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpaniF - System.Convert.ToDecimal(row["mn_fakt_dosud"]) > 0)
                        zaklad += AspeShared.Dodatky.Znacky.Round5(System.Convert.ToDecimal(row["joc"]) * ((System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpaniF)), this.desCena);
                    // The prov check uses mn_prov_dosud and the P multiplier, so a row can be in
                    // zaklad but not in kontrolaP, or the reverse.
                    if (System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpaniP - System.Convert.ToDecimal(row["mn_prov_dosud"]) > 0)
                        kontrolaP += AspeShared.Dodatky.Znacky.Round5(System.Convert.ToDecimal(row["joc"]) * ((System.Convert.ToDecimal(row["mn_rozpocet"])* procPrecerpaniP)), this.desCena);
                }
            }
            //Pokud je na vstupu parametr -1 znamena to, ze nebyly zadany faktury--pouziji se tedy rovnou parametry ze zadaneho procentniho vyjadreni
            if (cena == -1)
                cena = zaklad * procento / 100;
            else if (cena > zaklad * procPrecerpaniF)
                cena = zaklad * procPrecerpaniF;

            // procento1 is the share of the base that cena represents. Example: zaklad 1050 and
            // cena -1 with procento 50 give cena 525 and procento1 0.5. An explicit cena above
            // zaklad * multiplier, such as 2000 against 1050 * 1.05 = 1102.5, is cut to 1102.5,
            // giving procento1 1.05. When zaklad is 0 the ratio is 1 so that nothing divides by
            // zero.
            decimal procento1 = (zaklad == 0 ? 1 : (cena / zaklad));
            // The prov ratio is taken against kontrolaP, so the prov quantities scale
            // independently of the fakt ones. It falls back to 1 when kontrolaP is 0.
            decimal procento2 = (kontrolaP == 0 ? 1 : (cena / kontrolaP));
            foreach (DataRow row in dsPol.Tables[0].Rows)
            {
                // Unselected rows fall to the else branch at the bottom and get all three period
                // columns zeroed.
                if ((row["vybrano"] is bool) && ((bool)row["vybrano"] == true))
                {
                    // Rows with no fakt room left (allowed quantity minus mn_fakt_dosud is 0 or
                    // less) are zeroed in the inner else, and their prov column is zeroed too.
                    if (System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpaniF - System.Convert.ToDecimal(row["mn_fakt_dosud"]) > 0)
                    {
                        // When typ_dodatku is 1 the fakt columns are not recalculated here, but
                        // the cap further down still applies to whatever mn_fakt_obdobi already
                        // holds.
                        if (typ_dodatku != 1) 
                        {
                            // The old value is kept so it can be put back if the new one has the
                            // wrong sign for the storno mode.
                            cenaOriginal = Convert.ToDecimal(row["pr_fakt_obdobi"]);
                            row["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5((procento1 * 100), 3);
                            // With RozlisovatStornoZP set, a storno document may only hold values
                            // of 0 or below and a normal one values of 0 or above. A wrong sign
                            // restores the old value and raises Hlaseni for storno or Hlaseni2 for
                            // normal. The same pattern follows every write below.
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && Convert.ToDecimal(row["pr_fakt_obdobi"]) > 0)
                                {
                                    Hlaseni = true;
                                    row["pr_fakt_obdobi"] = cenaOriginal;
                                }
                                if (!JeStornoZP && Convert.ToDecimal(row["pr_fakt_obdobi"]) < 0)
                                {
                                    Hlaseni2 = true;
                                    row["pr_fakt_obdobi"] = cenaOriginal;
                                }
                            }
                            // The quantity uses procento1 rounded to 3 places, so it matches the
                            // percent just written. Example: mn_rozpocet 100 and procento1 0.5
                            // give 50. The result is rounded with desMnozstviCerp.
                            cenaOriginal = Convert.ToDecimal(row["mn_fakt_obdobi"]);
                            row["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5((System.Convert.ToDecimal(row["mn_rozpocet"])) * AspeShared.Dodatky.Znacky.Round5(procento1, 3), this.desMnozstviCerp);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && Convert.ToDecimal(row["mn_fakt_obdobi"]) > 0)
                                {
                                    Hlaseni = true;
                                    row["mn_fakt_obdobi"] = cenaOriginal;
                                }
                                if (!JeStornoZP && Convert.ToDecimal(row["mn_fakt_obdobi"]) < 0)
                                {
                                    Hlaseni2 = true;
                                    row["mn_fakt_obdobi"] = cenaOriginal;
                                }
                            }
                        }
                        // The prov quantity is set for every row with fakt room, whatever
                        // typ_dodatku is, using the prov ratio procento2.
                        cenaOriginal = Convert.ToDecimal(row["mn_prov_obdobi"]);
                        row["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5((System.Convert.ToDecimal(row["mn_rozpocet"])) * AspeShared.Dodatky.Znacky.Round5(procento2, 3), this.desMnozstviCerp);
                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP && Convert.ToDecimal(row["mn_prov_obdobi"]) > 0)
                            {
                                Hlaseni = true;
                                row["mn_prov_obdobi"] = cenaOriginal;
                            }
                            if (!JeStornoZP && Convert.ToDecimal(row["mn_prov_obdobi"]) < 0)
                            {
                                Hlaseni2 = true;
                                row["mn_prov_obdobi"] = cenaOriginal;
                            }
                        }
                        // Caps the fakt quantity at the remaining allowed quantity. Continuing the
                        // example, procento1 1.05 gives 105, which is above the 85 left, so
                        // mn_fakt_obdobi becomes 85. The cap value itself is not rounded.
                        if (System.Convert.ToDecimal(row["mn_fakt_obdobi"]) > System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpaniF - System.Convert.ToDecimal(row["mn_fakt_dosud"]))
                        {
                            cenaOriginal = Convert.ToDecimal(row["mn_fakt_obdobi"]);
                            row["mn_fakt_obdobi"] = System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpaniF - System.Convert.ToDecimal(row["mn_fakt_dosud"]);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && Convert.ToDecimal(row["mn_fakt_obdobi"]) > 0)
                                {
                                    Hlaseni = true;
                                    row["mn_fakt_obdobi"] = cenaOriginal;
                                }
                                if (!JeStornoZP && Convert.ToDecimal(row["mn_fakt_obdobi"]) < 0)
                                {
                                    Hlaseni2 = true;
                                    row["mn_fakt_obdobi"] = cenaOriginal;
                                }
                            }
                            cenaOriginal = Convert.ToDecimal(row["pr_fakt_obdobi"]);
                            // The percent is recalculated from the capped quantity (85 / 100 * 100
                            // = 85). A zero budget gives 0 instead of dividing.
                            row["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(System.Convert.ToDecimal(row["mn_rozpocet"]) == 0 ? 0 : (System.Convert.ToDecimal(row["mn_fakt_obdobi"]) / System.Convert.ToDecimal(row["mn_rozpocet"]))*100,3);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && Convert.ToDecimal(row["pr_fakt_obdobi"]) > 0)
                                {
                                    Hlaseni = true;
                                    row["pr_fakt_obdobi"] = cenaOriginal;
                                }
                                if (!JeStornoZP && Convert.ToDecimal(row["pr_fakt_obdobi"]) < 0)
                                {
                                    Hlaseni2 = true;
                                    row["pr_fakt_obdobi"] = cenaOriginal;
                                }
                            }
                        }
                        // kodint is the index of the first row whose kod equals this row's kod.
                        // With unique codes it is the current row, so the writes below through
                        // Rows[kodint] change this same row.
                        int kodint = -1;
                        for (int k = 0; k < dsPol.Tables[0].Rows.Count; k++)
                        {
                            if (row["kod"].Equals(dsPol.Tables[0].Rows[k]["kod"]))
                            {
                                kodint = k;
                                break;
                            }
                        }
                        // In the rbDod mode a row that has an entry in dtMnozstviProv is capped by
                        // that entry's mnozstvi rather than by mn_rozpocet. The direct (int) and
                        // (decimal) casts need the stored values to be exactly those types. Only
                        // the first matching entry is used.
                        if (rbDod.Checked && dtMnozstviProv.Select("kodPol = " + ((int)dsPol.Tables[0].Rows[kodint]["kod"])).Length > 0)
                        {
                            decimal mnozstviDostupne = (decimal)dtMnozstviProv.Select("kodPol = " + ((int)dsPol.Tables[0].Rows[kodint]["kod"]))[0]["mnozstvi"];
                            // The limit is the available quantity times the P multiplier minus
                            // what is already done. Only a value above it is replaced, rounded
                            // with desMnozstvi, and a value at or below it is left as it is.
                            if ((decimal)(dsPol.Tables[0].Rows[kodint]["mn_prov_obdobi"]) > mnozstviDostupne * procPrecerpaniP - (decimal)dsPol.Tables[0].Rows[kodint]["mn_prov_dosud"])
                            {
                                cenaOriginal = (decimal)(dsPol.Tables[0].Rows[kodint]["mn_prov_obdobi"]);
                                dsPol.Tables[0].Rows[kodint]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(mnozstviDostupne * procPrecerpaniP - (decimal)dsPol.Tables[0].Rows[kodint]["mn_prov_dosud"],this.desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && Convert.ToDecimal(dsPol.Tables[0].Rows[kodint]["mn_prov_obdobi"]) > 0)
                                    {
                                        dsPol.Tables[0].Rows[kodint]["mn_prov_obdobi"] = cenaOriginal;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && Convert.ToDecimal(dsPol.Tables[0].Rows[kodint]["mn_prov_obdobi"]) < 0)
                                    {
                                        dsPol.Tables[0].Rows[kodint]["mn_prov_obdobi"] = cenaOriginal;
                                        Hlaseni2 = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without a dtMnozstviProv entry, or when rbDod is unchecked, the prov
                            // quantity is capped by the budget-based limit, like the fakt cap.
                            if (System.Convert.ToDecimal(row["mn_prov_obdobi"]) > System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpaniP - System.Convert.ToDecimal(row["mn_prov_dosud"]))
                            {
                                cenaOriginal = Convert.ToDecimal(row["mn_prov_obdobi"]);
                                row["mn_prov_obdobi"] = System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpaniP - System.Convert.ToDecimal(row["mn_prov_dosud"]);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && Convert.ToDecimal(row["mn_prov_obdobi"]) > 0)
                                    {
                                        Hlaseni = true;
                                        row["mn_prov_obdobi"] = cenaOriginal;
                                    }
                                    if (!JeStornoZP && Convert.ToDecimal(row["mn_prov_obdobi"]) < 0)
                                    {
                                        Hlaseni2 = true;
                                        row["mn_prov_obdobi"] = cenaOriginal;
                                    }
                                }
                            }
                                // After the cap above this can still be true only if the storno
                                // check put the larger old value back. kontrolovatFak then forces
                                // it down once more, and to 0 when the limit is not positive.
                                if (kontrolovatFak && System.Convert.ToDecimal(row["mn_prov_obdobi"]) > System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpaniP - System.Convert.ToDecimal(row["mn_prov_dosud"]))
                                {
                                    // A limit of 0 or less would write a zero or negative
                                    // quantity, so that case sets 0 directly and skips the sign
                                    // check.
                                    if (System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpaniP - System.Convert.ToDecimal(row["mn_prov_dosud"]) > 0)
                                    {
                                        cenaOriginal = Convert.ToDecimal(row["mn_prov_obdobi"]);
                                        row["mn_prov_obdobi"] = System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpaniP - System.Convert.ToDecimal(row["mn_prov_dosud"]);
                                        if (RozlisovatStornoZP)
                                        {
                                            if (JeStornoZP && Convert.ToDecimal(row["mn_prov_obdobi"]) > 0)
                                            {
                                                Hlaseni = true;
                                                row["mn_prov_obdobi"] = cenaOriginal;
                                            }
                                            if (!JeStornoZP && Convert.ToDecimal(row["mn_prov_obdobi"]) < 0)
                                            {
                                                Hlaseni2 = true;
                                                row["mn_prov_obdobi"] = cenaOriginal;
                                            }
                                        }
                                    }
                                    else
                                        row["mn_prov_obdobi"] = 0;
                                }
                        }
                    }
                    else
                    {
                        // Selected rows with no fakt room get nothing for this period in any
                        // column.
                        row["mn_fakt_obdobi"] = 0;
                        row["pr_fakt_obdobi"] = 0;
                        row["mn_prov_obdobi"] = 0;
                    }
                }
                else
                {
                    // Unselected rows are cleared so that only the chosen items carry period
                    // values.
                    row["mn_fakt_obdobi"] = 0;
                    row["pr_fakt_obdobi"] = 0;
                    row["mn_prov_obdobi"] = 0;
                }
            }
            // Runs after every row is written, so it works on the final capped values.
            prepocitejZbyvajiciMnozstvi(null);
            // Shows the entered amount in c1TextBox1 as a percentage of the full budgeted price of
            // the selected rows. Example: 525 / 1000 * 100 = 52.5. It is skipped when that price
            // is 0.
            if (checkBox1.Checked && sumaPrac != 0)
            {
                c1TextBox2.Value = (GlobalObj.VratJakoDecimalIDBnull(c1TextBox1.Value) / sumaPrac) * 100;
            }
                            
     
       // With typ_dodatku 1 the fakt columns are locked and only mn_prov_obdobi stays editable. In
       // the check-box modes all three computed columns are locked.
       if (!checkBox1.Checked && !checkBox3.Checked)  //Pokud se nejedna o cenu podle zbyvajiciho mnozstvi a ty ani o smazani polozek
            {
                if (typ_dodatku == 1)
                {
                    this.flex.Cols["mn_fakt_obdobi"].AllowEditing = false;
                    this.flex.Cols["pr_fakt_obdobi"].AllowEditing = false;
                }
            }
            else
            {
                this.flex.Cols["mn_fakt_obdobi"].AllowEditing = false;
                this.flex.Cols["mn_prov_obdobi"].AllowEditing = false;
                this.flex.Cols["pr_fakt_obdobi"].AllowEditing = false;
            }
            // Each message is shown at most once per call, however many rows tripped it, and its
            // flag is then cleared.
            if (Hlaseni)
            {
                MessageBox.Show(StringResource.GetString("strCeprPOl"), StringResource.GetString("strASPE"));
                Hlaseni = false;
            }
            // Hlaseni2 is cleared only here, so a flag left set by another method of the form
            // would also produce this message.
            if (Hlaseni2)
            {
                MessageBox.Show(StringResource.GetString("strCerpPOlNep"), StringResource.GetString("strASPE"));
                Hlaseni2 = false;
            }
        }
        /// <summary>
        /// Same flow as narviCenuDoPolozek, but with one overdraw multiplier for both fakt and
        /// prov. The base is the price of each row's remaining quantity (allowed minus already
        /// done), not of its whole budget. The one ratio procento1 scales the remaining fakt and
        /// the remaining prov quantities alike.
        /// </summary>
        private void narviCenuDoPolozekProCenuPodleZbyvajicihomnozstvi(decimal cena, decimal procento, decimal procPrecerpani, bool kontrolovatFak)
        {
            if (this.dsPol == null)
                return;
            // Only Hlaseni is reset on entry, and Hlaseni2 is cleared after its message at the
            // end.
            this.Hlaseni = false;
            decimal cenaOriginal = 0;
            //Pokud je procPrecerpani=0 nastavim ho na 1 aby nemohla nastane nulova deleni
            if (procPrecerpani == 0)
                procPrecerpani = 1;
            else
                //Procento povoleneho prefurovani udavam obvykle numericky t.j. pokud je 5% nastavim na 1.05
                procPrecerpani = (100 + procPrecerpani) / 100;
            this.flex.Cols["mn_fakt_obdobi"].AllowEditing = true;
            this.flex.Cols["mn_prov_obdobi"].AllowEditing = true;
            this.flex.Cols["pr_fakt_obdobi"].AllowEditing = true;
            // suma is the full budgeted price of the selected rows, used only for c1TextBox2.
            // zaklad is the price of the remaining fakt quantity.
            decimal zaklad = 0, suma = 0;//maximalni hodnota, jaka muze byt zohledneno v ZP.
            foreach (DataRow row in dsPol.Tables[0].Rows)
            {
                if ((row["vybrano"] is bool) && ((bool)row["vybrano"] == true))
                {
                    suma += AspeShared.Dodatky.Znacky.Round5((System.Convert.ToDecimal(row["joc"]) * System.Convert.ToDecimal(row["mn_rozpocet"])), this.desCena);

                    // Example: joc 10, mn_rozpocet 100, 0% overdraw (multiplier 1), mn_fakt_dosud
                    // 40 leave 60 units, so the row adds 10 * 60 = 600 to zaklad.
                    if (System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpani - System.Convert.ToDecimal(row["mn_fakt_dosud"]) > 0)
                        zaklad += AspeShared.Dodatky.Znacky.Round5(System.Convert.ToDecimal(row["joc"]) * (System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpani - System.Convert.ToDecimal(row["mn_fakt_dosud"])), this.desCena);
                }
            }
            //Pokud je na vstupu parametr -1 znamena to, ze nebyly zadany faktury--pouziji se tedy rovnou parametry ze zadaneho procentniho vyjadreni
            if (cena == -1)
                cena = zaklad * procento / 100;
            else if (cena > zaklad * procPrecerpani)
                cena = zaklad * procPrecerpani;
            // A single ratio drives both columns here. With zaklad 600 and cena 300, procento1 is
            // 0.5. When zaklad is 0 the ratio is 1 and every row gets its full remaining quantity.
            decimal procento1 = (zaklad == 0 ? 1 : (cena / zaklad));
            foreach (DataRow row in dsPol.Tables[0].Rows)
            {
                if ((row["vybrano"] is bool) && ((bool)row["vybrano"] == true))
                {
                    // As in the other method, rows without fakt room get all three columns zeroed.
                    if (System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpani - System.Convert.ToDecimal(row["mn_fakt_dosud"]) > 0)
                    {
                        if (typ_dodatku != 1)
                        {
                            cenaOriginal = Convert.ToDecimal(row["mn_fakt_obdobi"]);
                            // The remaining fakt quantity times the ratio: (100 * 1 - 40) * 0.5 =
                            // 30. It is rounded with desMnozstvi, where the other method uses
                            // desMnozstviCerp.
                            row["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5((System.Convert.ToDecimal(row["mn_rozpocet"]) * (procPrecerpani) - System.Convert.ToDecimal(row["mn_fakt_dosud"])) * AspeShared.Dodatky.Znacky.Round5(procento1, 3), this.desMnozstvi);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && Convert.ToDecimal(row["mn_fakt_obdobi"]) > 0)
                                {
                                    Hlaseni = true;
                                    row["mn_fakt_obdobi"] = cenaOriginal;
                                }
                                if (!JeStornoZP && Convert.ToDecimal(row["mn_fakt_obdobi"]) < 0)
                                {
                                    Hlaseni2 = true;
                                    row["mn_fakt_obdobi"] = cenaOriginal;
                                }
                                
                            }
                            // The percent is derived from the quantity just written (30 / 100 *
                            // 100 = 30). A zero mn_rozpocet makes the decimal division throw
                            // DivideByZeroException, which the catch turns into 0.
                            try
                            {
                                cenaOriginal = Convert.ToDecimal(row["pr_fakt_obdobi"]);
                                row["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5((System.Convert.ToDecimal(row["mn_fakt_obdobi"]) / System.Convert.ToDecimal(row["mn_rozpocet"]))*100, 3);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && Convert.ToDecimal(row["pr_fakt_obdobi"]) > 0)
                                    {
                                        Hlaseni = true;
                                        row["pr_fakt_obdobi"] = cenaOriginal;
                                    }
                                    if (!JeStornoZP && Convert.ToDecimal(row["pr_fakt_obdobi"]) < 0)
                                    {
                                        Hlaseni2 = true;
                                        row["pr_fakt_obdobi"] = cenaOriginal;
                                    }
                                }
                                    
                            }
                            catch
                            {
                                row["pr_fakt_obdobi"] = 0;
                            }
                        }

                        cenaOriginal = Convert.ToDecimal(row["mn_prov_obdobi"]);
                        // The prov quantity scales its own remainder by the fakt-based ratio.
                        // Example: mn_prov_dosud 20 leaves 80, and 80 * 0.5 = 40. If more is
                        // already done than allowed, the remainder is negative and the result is
                        // negative, which the sign check may then reject.
                        row["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5((System.Convert.ToDecimal(row["mn_rozpocet"]) * (procPrecerpani) - System.Convert.ToDecimal(row["mn_prov_dosud"])) * AspeShared.Dodatky.Znacky.Round5(procento1, 3), this.desMnozstvi);
                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP && Convert.ToDecimal(row["mn_prov_obdobi"]) > 0)
                            {
                                Hlaseni = true;
                                row["mn_prov_obdobi"] = cenaOriginal;
                            }
                            if (!JeStornoZP && Convert.ToDecimal(row["mn_prov_obdobi"]) < 0)
                            {
                                Hlaseni2 = true;
                                row["mn_prov_obdobi"] = cenaOriginal;
                            }
                            
                        }
                        // Scaling the remainder by a ratio above 1 (an explicit cena up to zaklad
                        // times the multiplier) can go past the remaining fakt quantity, so the
                        // value is capped at that remainder and the percent is recalculated.
                        if (System.Convert.ToDecimal(row["mn_fakt_obdobi"]) > System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpani - System.Convert.ToDecimal(row["mn_fakt_dosud"]))
                        {
                            cenaOriginal = Convert.ToDecimal(row["mn_fakt_obdobi"]);
                            row["mn_fakt_obdobi"] = System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpani - System.Convert.ToDecimal(row["mn_fakt_dosud"]);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && Convert.ToDecimal(row["mn_fakt_obdobi"]) > 0)
                                {
                                    Hlaseni = true;
                                    row["mn_fakt_obdobi"] = cenaOriginal;
                                }
                                if (!JeStornoZP && Convert.ToDecimal(row["mn_fakt_obdobi"]) < 0)
                                {
                                    Hlaseni2 = true;
                                    row["mn_fakt_obdobi"] = cenaOriginal;
                                }
                                
                            }
                            cenaOriginal = Convert.ToDecimal(row["pr_fakt_obdobi"]);
                            row["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(System.Convert.ToDecimal(row["mn_rozpocet"]) == 0 ? 0 : (System.Convert.ToDecimal(row["mn_fakt_obdobi"]) / System.Convert.ToDecimal(row["mn_rozpocet"]))*100, 3);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && Convert.ToDecimal(row["pr_fakt_obdobi"]) > 0)
                                {
                                    Hlaseni = true;
                                    row["pr_fakt_obdobi"] = cenaOriginal;
                                }
                                if (!JeStornoZP && Convert.ToDecimal(row["pr_fakt_obdobi"]) < 0)
                                {
                                    Hlaseni2 = true;
                                    row["pr_fakt_obdobi"] = cenaOriginal;
                                }
                                
                            }
                        }
                        // As in narviCenuDoPolozek, finds the first row with the same kod, which
                        // is the current row when codes are unique.
                        int kodint = -1;
                        for (int k = 0; k < dsPol.Tables[0].Rows.Count; k++)
                        {
                            if (row["kod"].Equals(dsPol.Tables[0].Rows[k]["kod"]))
                            {
                                kodint = k;
                                break;
                            }
                        }
                        // In the rbDod mode the available quantity from dtMnozstviProv, times the
                        // single multiplier, sets the prov limit in place of mn_rozpocet.
                        if (rbDod.Checked && dtMnozstviProv.Select("kodPol = " + ((int)dsPol.Tables[0].Rows[kodint]["kod"])).Length > 0)
                        {
                            decimal mnozstviDostupne = (decimal)dtMnozstviProv.Select("kodPol = " + ((int)dsPol.Tables[0].Rows[kodint]["kod"]))[0]["mnozstvi"];
                            if ((decimal)(dsPol.Tables[0].Rows[kodint]["mn_prov_obdobi"]) > mnozstviDostupne * procPrecerpani - (decimal)dsPol.Tables[0].Rows[kodint]["mn_prov_dosud"])
                            {
                                cenaOriginal = (decimal)(dsPol.Tables[0].Rows[kodint]["mn_prov_obdobi"]);
                                dsPol.Tables[0].Rows[kodint]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(mnozstviDostupne * procPrecerpani - (decimal)dsPol.Tables[0].Rows[kodint]["mn_prov_dosud"],this.desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && Convert.ToDecimal(dsPol.Tables[0].Rows[kodint]["mn_prov_obdobi"]) > 0)
                                    {
                                        dsPol.Tables[0].Rows[kodint]["mn_prov_obdobi"] = cenaOriginal;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && Convert.ToDecimal(dsPol.Tables[0].Rows[kodint]["mn_prov_obdobi"]) < 0)
                                    {
                                        dsPol.Tables[0].Rows[kodint]["mn_prov_obdobi"] = cenaOriginal;
                                        Hlaseni2 = true;
                                    }
                                    
                                }
                            }
                        }
                        else
                        {
                            // The budget-based prov cap for rows without a dtMnozstviProv entry,
                            // or when rbDod is unchecked.
                            if (System.Convert.ToDecimal(row["mn_prov_obdobi"]) > System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpani - System.Convert.ToDecimal(row["mn_prov_dosud"]))
                            {
                                cenaOriginal = Convert.ToDecimal(row["mn_prov_obdobi"]);
                                row["mn_prov_obdobi"] = System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpani - System.Convert.ToDecimal(row["mn_prov_dosud"]);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && Convert.ToDecimal(row["mn_prov_obdobi"]) > 0)
                                    {
                                        Hlaseni = true;
                                        row["mn_prov_obdobi"] = cenaOriginal;
                                    }
                                    if (!JeStornoZP && Convert.ToDecimal(row["mn_prov_obdobi"]) < 0)
                                    {
                                        Hlaseni2 = true;
                                        row["mn_prov_obdobi"] = cenaOriginal;
                                    }
                                    
                                }
                            }
                            // This is reachable only when the storno check restored a value above
                            // the limit. The value is then forced to the limit, or to 0 when the
                            // limit is not positive.
                            if (kontrolovatFak && System.Convert.ToDecimal(row["mn_prov_obdobi"]) > System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpani - System.Convert.ToDecimal(row["mn_prov_dosud"]))
                            {
                                if (System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpani - System.Convert.ToDecimal(row["mn_prov_dosud"]) > 0)
                                {
                                    cenaOriginal = Convert.ToDecimal(row["mn_prov_obdobi"]);
                                    row["mn_prov_obdobi"] = System.Convert.ToDecimal(row["mn_rozpocet"]) * procPrecerpani - System.Convert.ToDecimal(row["mn_prov_dosud"]);
                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && Convert.ToDecimal(row["mn_prov_obdobi"]) > 0)
                                        {
                                            Hlaseni = true;
                                            row["mn_prov_obdobi"] = cenaOriginal;
                                        }
                                        if (!JeStornoZP && Convert.ToDecimal(row["mn_prov_obdobi"]) < 0)
                                        {
                                            Hlaseni2 = true;
                                            row["mn_prov_obdobi"] = cenaOriginal;
                                        }
                                        
                                    }
                                }
                                else
                                    row["mn_prov_obdobi"] = 0;
                            }
                        }
                    }
                    else
                    {
                        // Selected rows with no fakt room left are cleared in all three period
                        // columns.
                        row["mn_fakt_obdobi"] = 0;
                        row["pr_fakt_obdobi"] = 0;
                        row["mn_prov_obdobi"] = 0;
                    }
                }
                else
                {
                    // Unselected rows are cleared so that only chosen items carry values for this
                    // period.
                    row["mn_fakt_obdobi"] = 0;
                    row["pr_fakt_obdobi"] = 0;
                    row["mn_prov_obdobi"] = 0;
                }
            }
            // Recalculates the remaining quantities from the final values of every row.
            prepocitejZbyvajiciMnozstvi(null);
            // Example: an entered 300 against a suma of 1000 shows 30. A zero suma leaves
            // c1TextBox2 unchanged.
            if (checkBox1.Checked && suma != 0)
            {
                c1TextBox2.Value = (GlobalObj.VratJakoDecimalIDBnull(c1TextBox1.Value) / suma) * 100;
            }
            // The same column locking rules as in narviCenuDoPolozek.
            if (!checkBox1.Checked && !checkBox3.Checked)  //Pokud se nejedna o cenu podle zbyvajiciho mnozstvi a ty ani o smazani polozek
            {
                if (typ_dodatku == 1)
                {
                    this.flex.Cols["mn_fakt_obdobi"].AllowEditing = false;
                    this.flex.Cols["pr_fakt_obdobi"].AllowEditing = false;
                }
            }
            else
            {
                this.flex.Cols["mn_fakt_obdobi"].AllowEditing = false;
                this.flex.Cols["mn_prov_obdobi"].AllowEditing = false;
                this.flex.Cols["pr_fakt_obdobi"].AllowEditing = false;
            }
            // The messages are shown after all rows and column states are updated, and each flag
            // is cleared once its message is shown.
            if (Hlaseni)
            {
                MessageBox.Show(StringResource.GetString("strCeprPOl"), StringResource.GetString("strASPE"));
                Hlaseni = false;
            }
            if (Hlaseni2)
            {
                MessageBox.Show(StringResource.GetString("strCerpPOlNep"), StringResource.GetString("strASPE"));
                Hlaseni2 = false;
            }
        }
    }
}
