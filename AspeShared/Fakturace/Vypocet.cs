/*
 * Recalculates an invoice's figures from one DataRow and writes them back into it. Vypocet is
 * built once with the VAT rates, rounding places and switches for the invoice. prepocti then reads
 * the drawn amounts for three VAT bases and the stored adjustments, and works through
 * valorization, discount, the net base, the split into three bases, VAT, retention and the
 * withheld amount, down to the amount due and what remains after advances. senderName names the
 * field that changed, and it decides whether an amount is turned into a percentage or a percentage
 * into an amount. Conf supplies the three VAT rates used when VAT is computed rather than read
 * from the row.
 */
using System;
using System.Data;
using AspeShared.Dodatky;

namespace AspeShared.Fakturace
{
    /// <summary>
    /// Holds three VAT percentages, one per tax base; Vypocet multiplies each base by its matching
    /// rate and divides by 100.
    /// </summary>
    public struct Conf
    {
        public decimal dph1;
        public decimal dph2;
        public decimal dph3;

        public Conf(decimal _dph1, decimal _dph2, decimal _dph3)
        {
            dph1 = _dph1;
            dph2 = _dph2;
            dph3 = _dph3;
        }
        public void NaplnDPH(decimal _dph1, decimal _dph2, decimal _dph3)
        {
            dph1 = _dph1;
            dph2 = _dph2;
            dph3 = _dph3;
        }
        /// <summary>
        /// Only a boxed byte selects a rate: 0, 1 and 2 give dph1, dph2 and dph3, and any other
        /// byte gives 0. Any other type, including a boxed int such as a plain literal 0, also
        /// gives 0.
        /// </summary>
        [AspeSdilene.ModifyAttribute("HO", "11.1.2005", AspeSdilene.TypUpravy.Pridani)]
        public decimal this[object index]
        {
            get
            {
                if (index is System.Byte)
                {
                    if ((byte)index == 0) return dph1;
                    else if ((byte)index == 1) return dph2;
                    else if ((byte)index == 2) return dph3;
                    else return 0;
                }
                return 0;
            }
        }
    }

    public class Vypocet
    {
        private string senderName = "";
        /// <summary>
        /// Conf is a struct, so the constructor copies it and later changes to the caller's Conf do
        /// not reach this instance.
        /// </summary>
        private Conf conf;
        /// <summary>
        /// When false, every VAT amount is rounded again by passing 0 places to Round5, after it is
        /// read or computed.
        /// </summary>
        private bool nezaok_dph;
        /// <summary>
        /// The row is both input and output: prepocti reads its columns at the start and overwrites
        /// most of them at the end.
        /// </summary>
        private DataRow row;
        private bool ValorizacniFA;
        private int typ_zadaniFA;

        public decimal MaximalniZaloha;
        public decimal cerpano_zaklad1;
        public decimal cerpano_zaklad2;
        public decimal cerpano_zaklad3;
        public decimal valorizace_p;
        public decimal valorizace;
        public decimal sleva_p;
        public decimal sleva;
        public decimal pozastavka_p;
        public decimal pozastavka;
        public decimal zadrzne_p;
        public decimal zadrzne;
        public decimal zaloha_p;
        public decimal zaloha;
        public decimal zalohaCelkem;
        public decimal subd_int;
        public decimal subd_ext;
        public bool vcetne_dph;

        public decimal procentaDPHZalohy;
        public decimal dphZalohy;
        public byte prenes_DPH;

        public bool SlevaBezValorizace;

        public decimal cerpano;
        public decimal textbox4;
        public decimal textbox23;
        public decimal zaklad1;
        public decimal zaklad2;
        public decimal zaklad3;
        public decimal celkem_zaklad;
        public decimal dph1;
        public decimal dph2;
        public decimal dph3;
        public decimal celkem_dph;
        public decimal celkem_s_dph1;
        public decimal celkem_s_dph2;
        public decimal celkem_s_dph3;
        public decimal celkem_s_dph;
        public decimal celkem_k_uhrade;
        public decimal zbyva_k_uhrade;
        public decimal vlastni_vykony;

        private int ZaokruhliMnozstvi;
        private int ZaokruhliCenu;
        /// <summary>
        /// Starts true and is only ever set to false, inside prepocti, so once an instance takes
        /// the fixed-valorization path it keeps it on later calls.
        /// </summary>
        private bool Prepocti_Valorizaci = true;
        public decimal ProcentoSazbyZalohy;

        /// <summary>
        /// Only stores settings; nothing is computed until prepocti is called. The _pozastavka_dph
        /// argument becomes vcetne_dph, which picks the base for the retention and withheld
        /// percentages.
        /// </summary>
        public Vypocet(string _senderName, Conf _conf, bool _nezaok_dph, DataRow _row, bool _pozastavka_dph,
            int zaokrouhliMN, int zaokrouhliCenu, bool ValorizacniFA, byte prenes_DPH, bool SlevaBezValorizace, int typ_zadani_FA)
        {
            senderName = _senderName;
            conf = _conf;
            nezaok_dph = _nezaok_dph;
            this.vcetne_dph = _pozastavka_dph;
            row = _row;
            ZaokruhliCenu = zaokrouhliCenu;
            ZaokruhliMnozstvi = zaokrouhliMN;
            this.ValorizacniFA = ValorizacniFA;
            this.prenes_DPH = prenes_DPH;
            this.SlevaBezValorizace = SlevaBezValorizace;
            this.typ_zadaniFA = typ_zadani_FA;
        }

        /// <summary>
        /// HlavniStranka 1 adds advance handling and extra output columns. CoPrepocti 0 takes VAT
        /// from the row, 2 re-splits the bases and rebuilds amounts from percentages, and 1 turns
        /// retention and withheld amounts into percentages on the main page. sender is only tested
        /// for null.
        /// </summary>
        public void prepocti(int HlavniStranka, int CoPrepocti, object sender)//CoPrepocti 1-odpocet, 2-procento
        {
            // A valorization invoice works from the cerpano_valor columns instead of
            // cerpano_zaklad. Every read below treats DBNull, or any value that is not a decimal,
            // as 0.
            if (ValorizacniFA)
            {
                this.cerpano_zaklad1 = row["cerpano_valor1"] is decimal ? (decimal)row["cerpano_valor1"] : 0;
                this.cerpano_zaklad2 = row["cerpano_valor2"] is decimal ? (decimal)row["cerpano_valor2"] : 0;
                this.cerpano_zaklad3 = row["cerpano_valor3"] is decimal ? (decimal)row["cerpano_valor3"] : 0;
            }
            else
            {
                this.cerpano_zaklad1 = row["cerpano_zaklad1"] is decimal ? (decimal)row["cerpano_zaklad1"] : 0;
                this.cerpano_zaklad2 = row["cerpano_zaklad2"] is decimal ? (decimal)row["cerpano_zaklad2"] : 0;
                this.cerpano_zaklad3 = row["cerpano_zaklad3"] is decimal ? (decimal)row["cerpano_zaklad3"] : 0;
            };
            this.zaklad1 = row["zaklad1"] is decimal ? (decimal)row["zaklad1"] : 0;
            this.zaklad2 = row["zaklad2"] is decimal ? (decimal)row["zaklad2"] : 0;
            this.zaklad3 = row["zaklad3"] is decimal ? (decimal)row["zaklad3"] : 0;
            this.valorizace_p = row["valorizace_p"] is decimal ? (decimal)row["valorizace_p"] : 0;
            this.valorizace = row["valorizace"] is decimal ? (decimal)row["valorizace"] : 0;
            this.sleva_p = row["sleva_p"] is decimal ? (decimal)row["sleva_p"] : 0;
            this.sleva = row["sleva"] is decimal ? (decimal)row["sleva"] : 0;
            this.pozastavka_p = row["pozastavka_p"] is decimal ? (decimal)row["pozastavka_p"] : 0;
            this.pozastavka = row["pozastavka"] is decimal ? (decimal)row["pozastavka"] : 0;
            this.zadrzne_p = row["zadrzne_p"] is decimal ? (decimal)row["zadrzne_p"] : 0;
            this.zadrzne = row["zadrzne"] is decimal ? (decimal)row["zadrzne"] : 0;

            // With typ_zadaniFA 0, a percentage recalculation, nothing drawn, and a valorization
            // amount but no percentage, the amount is kept as entered instead of being rebuilt.
            // The bases are then scaled from the stored zaklad values.
            if ((typ_zadaniFA == 0 && CoPrepocti == 2 && cerpano_zaklad1 + cerpano_zaklad2 + cerpano_zaklad3 == 0
                && valorizace_p == 0 && valorizace != 0))
            {
                this.Prepocti_Valorizaci = false;
            }

            // The advance columns are optional, so they are checked before reading; every other
            // column read here must exist, or the DataRow indexer throws.
            if (row.Table.Columns.Contains("zaloha"))
                this.zaloha = row["zaloha"] is decimal ? (decimal)row["zaloha"] : 0;
            else
                this.zaloha = 0;

            if (row.Table.Columns.Contains("zaloha_p"))
                this.zaloha_p = row["zaloha_p"] is decimal ? (decimal)row["zaloha_p"] : 0;
            else
                this.zaloha_p = 0;

            this.subd_int = row["subd_int"] is decimal ? (decimal)row["subd_int"] : 0;
            this.subd_ext = row["subd_ext"] is decimal ? (decimal)row["subd_ext"] : 0;

            // Advance VAT is handled only on the main page. Elsewhere dphZalohy and zalohaCelkem
            // keep whatever values this instance already had, and zbyva_k_uhrade still subtracts
            // zalohaCelkem.
            if (HlavniStranka == 1)
            {
                this.procentaDPHZalohy = ProcentoSazbyZalohy;

                // When the rounding checkbox changed, advance VAT is recomputed from the advance
                // and its rate, e.g. 10000 at 21 gives 2100. Otherwise the stored dph_zaloha is
                // reused. A prenes_DPH of 1 forces it to 0 in both cases.
                if (senderName == "chBNEzaokrouhlovatDPH")
                {
                    if (prenes_DPH == 1)
                        this.dphZalohy = 0;
                    else
                    {
                        this.dphZalohy = Znacky.Round5((zaloha / 100) * procentaDPHZalohy, 2);

                        if (!nezaok_dph)
                            this.dphZalohy = Znacky.Round5(System.Convert.ToDecimal(dphZalohy), 0);
                    }
                }
                else if (row.Table.Columns.Contains("dph_zaloha"))
                {
                    if (prenes_DPH == 1)
                        this.dphZalohy = 0;
                    else
                    {
                        this.dphZalohy = row["dph_zaloha"] is decimal ? (decimal)row["dph_zaloha"] : 0;

                        if (!nezaok_dph)
                            this.dphZalohy = Znacky.Round5(System.Convert.ToDecimal(dphZalohy), 0);
                    }
                }

                this.zalohaCelkem = zaloha + dphZalohy;
            }

            // The drawn total across the three bases, which valorization and, with
            // SlevaBezValorizace set, the discount are measured against.
            this.cerpano = cerpano_zaklad1 + cerpano_zaklad2 + cerpano_zaklad3;
            this.cerpano = Znacky.Round5(cerpano, ZaokruhliCenu);

            //pocitani valorizace

            if (senderName == "c1TBValorizace")
            {
                // Editing the valorization amount derives its percentage, e.g. 50 on a drawn total
                // of 1000 gives 5; a zero total gives 0 instead of dividing by zero.
                if (this.cerpano == 0)
                    this.valorizace_p = 0;
                else
                {
                    this.valorizace_p = this.valorizace / this.cerpano * 100;
                }
            }
            else if (Prepocti_Valorizaci)
            {
                // Editing the percentage, a null sender with CoPrepocti 2, or a change to base 2
                // or 3 rebuilds the amount from the percentage, e.g. 5 percent of 1000 is 50.
                if (senderName == "c1procentoValorizace" || sender == null && (CoPrepocti == 2) || senderName == "zakladDane3" || senderName == "zakladDane2")
                {
                    this.valorizace = this.cerpano * (this.valorizace_p / 100);
                }
            };
            this.valorizace = Znacky.Round5(this.valorizace, ZaokruhliCenu);
            // Percentages get 3 places from Round5, while amounts use ZaokruhliCenu.
            this.valorizace_p = Znacky.Round5(this.valorizace_p, 3);

            // textbox4 is the total after valorization; on a valorization invoice it is the
            // valorization alone.
            if (ValorizacniFA)
                textbox4 = valorizace;
            else
                this.textbox4 = Znacky.Round5(this.cerpano + this.valorizace, ZaokruhliCenu);

            //pocitani slevy
            if (senderName == "c1Sleva" || (!this.SlevaBezValorizace && (senderName == "c1procentoValorizace" || senderName == "c1TBValorizace")))
            {
                // The discount percentage is derived when the discount amount is edited, or when
                // valorization changed and the discount is measured against the valorized total. A
                // zero textbox4 gives 0 before SlevaBezValorizace is even checked.
                if (textbox4 == 0)
                    this.sleva_p = 0;
                else if (this.SlevaBezValorizace)
                    this.sleva_p = this.cerpano == 0 ? 0 : this.sleva / this.cerpano * 100;
                else
                    this.sleva_p = this.sleva / this.textbox4 * 100;
            }
            else if (senderName == "c1procentoSleva" || sender == null && (CoPrepocti == 2) || senderName == "zakladDane3" || senderName == "zakladDane2")
            {
                // SlevaBezValorizace measures the discount against the drawn total only; otherwise
                // it is measured against textbox4, e.g. 10 percent of 1050 is 105.
                if (this.SlevaBezValorizace)
                    this.sleva = this.cerpano * (this.sleva_p / 100);
                else
                    this.sleva = this.textbox4 * (this.sleva_p / 100);
            }
            this.sleva = Znacky.Round5(this.sleva, ZaokruhliCenu);
            this.sleva_p = Znacky.Round5(this.sleva_p, 3);

            // textbox23 is the net base after valorization and discount. It feeds the bases split,
            // the retention base when vcetne_dph is set, the own-work figure and the eib column.
            this.textbox23 = Znacky.Round5(this.textbox4 - this.sleva, ZaokruhliCenu);//zaklad
            //zaklad
            if (CoPrepocti == 2)
            {
                // The bases are reshaped only on a percentage recalculation; otherwise zaklad1 to
                // zaklad3 stay as read from the row.
                if (Prepocti_Valorizaci)
                {
                    // r is how far the net base falls short of the drawn total, and each base
                    // gives up a share of r in proportion to its drawn amount. E.g. drawn 600,
                    // 400, 0 with textbox23 900 gives r 100 and bases 540, 360, 0. A valorization
                    // invoice instead splits textbox23 itself by the same shares.
                    decimal r = this.cerpano - this.textbox23;
                    decimal procentoZ1 = 0;
                    decimal procentoZ2 = 0;
                    decimal procentoZ3 = 0;
                    if (this.cerpano != 0)
                    {
                        procentoZ1 = this.cerpano_zaklad1 / this.cerpano;
                        procentoZ2 = this.cerpano_zaklad2 / this.cerpano;
                        procentoZ3 = this.cerpano_zaklad3 / this.cerpano;
                    }
                    if (ValorizacniFA)
                    {
                        this.zaklad1 = Znacky.Round5(this.textbox23 * procentoZ1, ZaokruhliCenu);
                        this.zaklad2 = Znacky.Round5(this.textbox23 * procentoZ2, ZaokruhliCenu); ;
                        this.zaklad3 = Znacky.Round5(this.textbox23 * procentoZ3, ZaokruhliCenu); ;
                    }
                    else
                    {
                        this.zaklad1 = Znacky.Round5(this.cerpano_zaklad1 - (r * procentoZ1), ZaokruhliCenu);
                        this.zaklad2 = Znacky.Round5(this.cerpano_zaklad2 - (r * procentoZ2), ZaokruhliCenu);
                        this.zaklad3 = Znacky.Round5(this.cerpano_zaklad3 - (r * procentoZ3), ZaokruhliCenu);
                    }
                }
                else
                {
                    // With valorization kept fixed, textbox23 is split by the current bases'
                    // shares, e.g. bases 300, 100, 0 and textbox23 800 give 600, 200, 0. If all
                    // the bases are 0, every share stays 0 and all three become 0.
                    decimal celkovaSuma = this.textbox23;
                    decimal procentoZ1 = 0;
                    decimal procentoZ2 = 0;
                    decimal procentoZ3 = 0;
                    if (zaklad1 + zaklad2 + zaklad3 != 0)
                    {
                        procentoZ1 = (1 / (zaklad1 + zaklad2 + zaklad3)) * zaklad1;
                        procentoZ2 = (1 / (zaklad1 + zaklad2 + zaklad3)) * zaklad2;
                        procentoZ3 = (1 / (zaklad1 + zaklad2 + zaklad3)) * zaklad3;
                        //musime to upravit podle procent rozpadu
                    }
                    this.zaklad1 = Znacky.Round5(celkovaSuma * procentoZ1, ZaokruhliCenu);
                    this.zaklad2 = Znacky.Round5(celkovaSuma * procentoZ2, ZaokruhliCenu);
                    this.zaklad3 = Znacky.Round5(celkovaSuma * procentoZ3, ZaokruhliCenu);
                };
                this.celkem_zaklad = this.zaklad1 + this.zaklad2 + this.zaklad3;
            }

            //DPH
            if (CoPrepocti == 0)
            {
                // CoPrepocti 0 keeps the VAT already on the row; every other mode computes it from
                // the bases and Conf.
                if (prenes_DPH == 1)
                {
                    this.dph1 = 0;
                    this.dph2 = 0;
                    this.dph3 = 0;
                }
                else
                {
                    this.dph1 = row["dph1"] is decimal ? (decimal)row["dph1"] : 0;
                    this.dph2 = row["dph2"] is decimal ? (decimal)row["dph2"] : 0;
                    this.dph3 = row["dph3"] is decimal ? (decimal)row["dph3"] : 0;

                    if (!nezaok_dph)
                    {
                        this.dph1 = Znacky.Round5(System.Convert.ToDecimal(dph1), 0);
                        this.dph2 = Znacky.Round5(System.Convert.ToDecimal(dph2), 0);
                        this.dph3 = Znacky.Round5(System.Convert.ToDecimal(dph3), 0);
                    }
                }
            }
            else if (prenes_DPH == 1)
            {
                this.dph1 = 0;
                this.dph2 = 0;
                this.dph3 = 0;
            }
            else
            {
                // E.g. base 540 at rate 21 gives 113.40, before the optional whole-number
                // rounding.
                this.dph1 = Znacky.Round5(this.conf.dph1 * this.zaklad1 / 100, ZaokruhliCenu);
                this.dph2 = Znacky.Round5(this.conf.dph2 * this.zaklad2 / 100, ZaokruhliCenu);
                this.dph3 = Znacky.Round5(this.conf.dph3 * this.zaklad3 / 100, ZaokruhliCenu);

                if (!nezaok_dph)
                {
                    this.dph1 = Znacky.Round5(System.Convert.ToDecimal(dph1), 0);
                    this.dph2 = Znacky.Round5(System.Convert.ToDecimal(dph2), 0);
                    this.dph3 = Znacky.Round5(System.Convert.ToDecimal(dph3), 0);
                }
            }
            this.celkem_dph = this.dph1 + this.dph2 + this.dph3;
            this.celkem_s_dph1 = this.zaklad1 + this.dph1;
            this.celkem_s_dph2 = this.zaklad2 + this.dph2;
            this.celkem_s_dph3 = this.zaklad3 + this.dph3;
            this.celkem_s_dph = this.celkem_s_dph1 + this.celkem_s_dph2 + this.celkem_s_dph3;

            //pozastavka
            decimal celkova_suma_pro_pozastavku = 0;
            // The retention and withheld percentages share one base: textbox23 when vcetne_dph is
            // set, otherwise the total including VAT.
            if (vcetne_dph)
                celkova_suma_pro_pozastavku = this.textbox23;
            else
                celkova_suma_pro_pozastavku = this.celkem_s_dph;
            if (HlavniStranka == 1)
            {

                // On the main page CoPrepocti 1 also turns the stored retention into a percentage,
                // e.g. 500 of 10000 gives 5. The other branch does that only when the retention
                // field itself changed. With vcetne_dph set, CoPrepocti 2 keeps the stored amount.
                if (senderName == "c1Pozastavka" || CoPrepocti == 1)
                {
                    if (celkova_suma_pro_pozastavku == 0)
                        this.pozastavka_p = 0;
                    else
                        this.pozastavka_p = Znacky.Round5((pozastavka / celkova_suma_pro_pozastavku) * 100, 3);
                }
                else if (senderName == "c1PozastavkaProcento" || (CoPrepocti == 2 && !vcetne_dph))
                {
                    this.pozastavka = celkova_suma_pro_pozastavku * (pozastavka_p / 100);
                }
            }
            else
            {
                if (senderName == "c1Pozastavka")
                {
                    if (celkova_suma_pro_pozastavku == 0)
                        this.pozastavka_p = 0;
                    else
                        this.pozastavka_p = Znacky.Round5((pozastavka / celkova_suma_pro_pozastavku) * 100, 3);
                }
                else if (senderName == "c1PozastavkaProcento" || (CoPrepocti == 2 && !vcetne_dph))
                {
                    this.pozastavka = celkova_suma_pro_pozastavku * (pozastavka_p / 100);
                }
            }
            this.pozastavka = Znacky.Round5(this.pozastavka, ZaokruhliCenu);
            this.pozastavka_p = Znacky.Round5(this.pozastavka_p, 3);

            //zadrzne
            if (HlavniStranka == 1)
            {
                // Follows the same rules as retention, but the withheld percentage is left
                // unrounded here until the three-place rounding below.
                if (senderName == "c1Zadrzne" || CoPrepocti == 1)
                {
                    if (celkova_suma_pro_pozastavku == 0)
                        this.zadrzne_p = 0;
                    else
                        this.zadrzne_p = this.zadrzne / celkova_suma_pro_pozastavku * 100;
                }
                else if (senderName == "c1ZadrzneProcento" || (CoPrepocti == 2 && !vcetne_dph))
                {
                    this.zadrzne = celkova_suma_pro_pozastavku * (zadrzne_p / 100);
                }
            }
            else
            {
                if (senderName == "c1Zadrzne")
                {
                    if (celkova_suma_pro_pozastavku == 0)
                        this.zadrzne_p = 0;
                    else
                        this.zadrzne_p = this.zadrzne / celkova_suma_pro_pozastavku * 100;
                }
                else if (senderName == "c1ZadrzneProcento" || (CoPrepocti == 2 && !vcetne_dph))
                {
                    this.zadrzne = celkova_suma_pro_pozastavku * (zadrzne_p / 100);
                }
            }
            this.zadrzne = Znacky.Round5(this.zadrzne, ZaokruhliCenu);
            this.zadrzne_p = Znacky.Round5(this.zadrzne_p, 3);

            //pocitani celkove sumy
            this.celkem_k_uhrade = this.celkem_s_dph - this.pozastavka - this.zadrzne;

            //pocitani hodnot vykonu
            this.zbyva_k_uhrade = this.celkem_k_uhrade - zalohaCelkem;
            // Own work is the net base less internal and external subcontracting.
            this.vlastni_vykony = this.textbox23 - (this.subd_int + this.subd_ext);

            // ulozeni vypoctenych hodnot do radku dat.
            this.row["zaklad1"] = this.zaklad1;
            this.row["zaklad2"] = this.zaklad2;
            this.row["zaklad3"] = this.zaklad3;
            this.row["dph1"] = this.dph1;
            this.row["dph2"] = this.dph2;
            this.row["dph3"] = this.dph3;
            // celkem receives the amount due after retention and the withheld amount, not the
            // total with VAT.
            this.row["celkem"] = this.celkem_k_uhrade;
            this.row["valorizace_p"] = this.valorizace_p;
            this.row["valorizace"] = this.valorizace;
            this.row["sleva_p"] = this.sleva_p;
            this.row["sleva"] = this.sleva;
            this.row["pozastavka_p"] = this.pozastavka_p;
            this.row["pozastavka"] = this.pozastavka;
            this.row["zadrzne_p"] = this.zadrzne_p;
            this.row["zadrzne"] = this.zadrzne;

            // Advance columns are written only if the table has them, matching the guarded reads
            // above.
            if (this.row.Table.Columns.Contains("dph_zaloha"))
            {
                this.row["dph_zaloha"] = this.dphZalohy;
            }

            if (this.row.Table.Columns.Contains("zaloha_p"))
                this.row["zaloha_p"] = this.zaloha_p;

            if (this.row.Table.Columns.Contains("zaloha"))
                this.row["zaloha"] = this.zaloha;
            // Only the main page writes the remainder, subcontracting, net base and total VAT
            // columns, so its table must contain them.
            if (HlavniStranka == 1)
            {
                this.row["zbyva"] = this.zbyva_k_uhrade;
                this.row["subd_int"] = this.subd_int;
                this.row["subd_ext"] = this.subd_ext;
                this.row["eib"] = this.textbox23;
                this.row["sr"] = this.celkem_dph;
            }
        }
    }
}
