/*
 * Gathers the invoice print parameters into a one-row table. When the element is an invoice state,
 * the constructor reads the invoice code and its advance flag and uses the flag to preselect the
 * report type. It then lays out the type list, the two header sources, the document texts,
 * address, year, object level, advance mode and the print options. DejParametry maps the list
 * position to a report number through Typy and sends most options as booleans, but several as the
 * strings "true"/"false". The two object-structure values given to the constructor are added
 * unchanged. Printing is allowed only when a non-zero invoice code was read.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene.Enums;
using P = AspeClient.zalozkaParametry.ParametryOvladace;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Parametry tisku faktury (InvoicePrintReport): faktura Zvoleno je stav faktury, nad nímž se tiskne (zálohová
    /// faktura předvolí typ 5); Typ_sestavy (1–6 faktura a její podoby, 5 zálohová, 9/10 TORTENIX, 11 valorizační,
    /// 12 rekapitulace OMI, 13 TORTENIX daňový doklad), záhlaví a hlavička (0 ze stavby, 1 z kořene), texty dokladu,
    /// volby tisku a skladba objektů (ObjektSkladba = nejnižší úroveň objektů s položkami faktury,
    /// ObjektSkladba_min_FA_pol_OBJ a ObjektSkladba_typ_OS z varianty). V žádném souboru nebyl; napsáno z volajícího.
    /// </summary>
    public class ucFakturace : UserControl, SdileneCtrls.IParametrySestavy
    {
        /// <summary>
        /// Report numbers in the same order as the cbTyp items. The gap after 6 means position 6
        /// sends 9 and the last position (10) sends 13, so this array and the item list must change
        /// together.
        /// </summary>
        private static readonly int[] Typy = { 1, 2, 3, 4, 5, 6, 9, 10, 11, 12, 13 };

        private readonly IPrvek prvek;
        /// <summary>
        /// Stays 0 unless the element is an invoice state; PovolTisk relies on this.
        /// </summary>
        private readonly int kodFaktury;
        /// <summary>
        /// Serves as the starting value of the object-level spinner and is also sent unchanged as
        /// ObjektSkladba_min_FA_pol_OBJ, whatever the user sets in the spinner.
        /// </summary>
        private readonly int minNajVObjektu;
        private readonly int typStrukturyObj;
        private readonly ComboBox cbTyp;
        private readonly RadioButton[] rbZahlavi;
        private readonly RadioButton[] rbHlavicka;
        private readonly TextBox tbFaktura;
        private readonly TextBox tbDoklad;
        private readonly TextBox tbAdresa;
        private readonly NumericUpDown nudRok;
        private readonly NumericUpDown nudObjektSkladba;
        private readonly RadioButton[] rbZalohy;
        private readonly CheckBox chBVZahlavi, chBNefakObjekty, chBInvestor, chBSumAll, chBUcDoklad, chBZadrzne, chBZapocitatZalohu,
            chBNeDPHZal, chBObjPrvniUrovne, chBStrediskoMTS, chBVzhledOMI, chBPorCislo, chBBanka;

        public ucFakturace(IPrvek prvek, int minNajVObjektu, int typStrukturyObj)
        {
            this.prvek = prvek;
            this.minNajVObjektu = minNajVObjektu;
            this.typStrukturyObj = typStrukturyObj;
            bool zalohova = false;
            if (prvek.TypPrvku == TYP_UZLU.STAV_FAKTURY)
            {
                DataSet dsFaktura = prvek.VratVlastnosti(new string[] { "kod", "zalohova_f" });
                kodFaktury = Convert.ToInt32(dsFaktura.Tables[0].Rows[0]["kod"]);
                // The is-bool test makes DBNull, or any non-boolean value, count as a regular
                // invoice.
                zalohova = dsFaktura.Tables[0].Rows[0]["zalohova_f"] is bool && (bool)dsFaktura.Tables[0].Rows[0]["zalohova_f"];
            }

            P.Popisek(this, "Typ sestavy", 8, 8, 90);
            cbTyp = new ComboBox();
            cbTyp.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTyp.SetBounds(100, 8, 220, 21);
            cbTyp.Items.AddRange(new object[] { "1 - Faktura", "2 - Faktura", "3 - Faktura", "4 - Faktura", "5 - Zálohová faktura",
                "6 - Faktura", "9 - Faktura TORTENIX", "10 - Faktura TORTENIX", "11 - Valorizační faktura", "12 - Rekapitulace faktur OMI",
                "13 - Daňový doklad TORTENIX" });
            // An advance invoice preselects position 4, which Typy maps to report 5; every other
            // case starts at report 1.
            cbTyp.SelectedIndex = zalohova ? 4 : 0;
            Controls.Add(cbTyp);

            rbZahlavi = P.TypySestavy(this, "Záhlaví faktury", new string[] { "Ze stavby", "Z kořene stromu" }, 8, 36);
            rbHlavicka = P.TypySestavy(this, "Hlavička", new string[] { "Ze stavby", "Z kořene stromu" }, 320, 36);
            // Starts the document texts below both two-option groups, which sit side by side at
            // the same height.
            int y = 36 + 24 + 2 * P.Radek + 6;
            P.Popisek(this, "Doklad", 8, y, 90);
            tbFaktura = new TextBox();
            tbFaktura.Text = "FAKTURA";
            tbFaktura.SetBounds(100, y, 200, 20);
            tbDoklad = new TextBox();
            tbDoklad.Text = "DAŇOVÝ DOKLAD";
            tbDoklad.SetBounds(310, y, 200, 20);
            P.Popisek(this, "Adresa pro doručení", 8, y + P.Radek, 90);
            tbAdresa = new TextBox();
            tbAdresa.SetBounds(100, y + P.Radek, 410, 20);
            P.Popisek(this, "Rok", 8, y + 2 * P.Radek, 90);
            // The year spinner runs from 1900 to 2100 and starts at the current year.
            nudRok = P.Cislo(this, 100, y + 2 * P.Radek, 1900, 2100, DateTime.Today.Year);
            P.Popisek(this, "Úroveň objektů", 190, y + 2 * P.Radek, 90);
            // The object level runs from 0 to 20 and starts at minNajVObjektu.
            nudObjektSkladba = P.Cislo(this, 290, y + 2 * P.Radek, 0, 20, minNajVObjektu);
            Controls.Add(tbFaktura);
            Controls.Add(tbDoklad);
            Controls.Add(tbAdresa);
            y += 3 * P.Radek + 4;
            rbZalohy = P.TypySestavy(this, "Zálohy", new string[] { "Bez zálohových", "Vyúčtování záloh" }, 8, y);
            y += 24 + 2 * P.Radek + 6;
            chBVZahlavi = P.Volba(this, "Tisknout záhlaví", 8, y, true);
            chBNefakObjekty = P.Volba(this, "Tisknout nefakturované objekty", 8, y + P.Radek, false);
            chBInvestor = P.Volba(this, "Tisknout investora", 8, y + 2 * P.Radek, true);
            chBSumAll = P.Volba(this, "Součty všech sloupců", 8, y + 3 * P.Radek, false);
            chBUcDoklad = P.Volba(this, "Účetní doklad", 8, y + 4 * P.Radek, false);
            chBZadrzne = P.Volba(this, "Tisknout zádržné", 8, y + 5 * P.Radek, false);
            chBZapocitatZalohu = P.Volba(this, "Započítávat zálohu", 280, y, false);
            chBNeDPHZal = P.Volba(this, "Záloha bez DPH", 280, y + P.Radek, false);
            chBObjPrvniUrovne = P.Volba(this, "Rozepsat jen objekty 1. úrovně", 280, y + 2 * P.Radek, false);
            chBStrediskoMTS = P.Volba(this, "Středisko MTS", 280, y + 3 * P.Radek, false);
            chBVzhledOMI = P.Volba(this, "Vzhled OMI", 280, y + 4 * P.Radek, false);
            chBPorCislo = P.Volba(this, "Podle pořadového čísla", 280, y + 5 * P.Radek, false);
            chBBanka = P.Volba(this, "Bankovní spojení", 8, y + 6 * P.Radek, true);
        }

        /// <summary>
        /// Several report columns are typed as string and receive the literal words true or false
        /// rather than a boolean. This must produce exactly those lowercase texts.
        /// </summary>
        private static string JakoText(bool b)
        {
            return b ? "true" : "false";
        }

        public DataTable DejParametry()
        {
            // Math.Max turns a cleared list (SelectedIndex −1) into position 0, so Typy is never
            // indexed below its start and report 1 is sent. The header groups and the advance mode
            // go out as the raw P.Zvoleny result, and Zvoleno carries the invoice code read at
            // construction.
            return P.Tabulka(
                new object[] { "Typ_sestavy", typeof(int), "typ_zahlavi_fa", typeof(int), "typ_hlavicky", typeof(int),
                    "Faktura", typeof(string), "Doklad", typeof(string), "V_zahlavi", typeof(string), "Nefak_objekty", typeof(string),
                    "Investor", typeof(string), "Sum_all_sloup", typeof(string), "Zvoleno", typeof(int), "Rok", typeof(int),
                    "typ_ses_zal", typeof(int), "uc_doklad", typeof(bool), "adr_pro_doruc", typeof(string), "TiskZadrzneho", typeof(string),
                    "ZapocitavatZalohu", typeof(bool), "NeDPHZal", typeof(bool), "ObjektSkladba", typeof(int),
                    "ObjektSkladba_min_FA_pol_OBJ", typeof(int), "ObjektSkladba_typ_OS", typeof(int), "TiskObjPrvniUrovne", typeof(bool),
                    "stredisko_MTS", typeof(bool), "vzhled_OMI", typeof(bool), "podle_por_cisla", typeof(bool), "BankovniSpojeni", typeof(bool) },
                new object[] { Typy[Math.Max(0, cbTyp.SelectedIndex)], P.Zvoleny(rbZahlavi), P.Zvoleny(rbHlavicka),
                    tbFaktura.Text, tbDoklad.Text, JakoText(chBVZahlavi.Checked), JakoText(chBNefakObjekty.Checked),
                    JakoText(chBInvestor.Checked), JakoText(chBSumAll.Checked), kodFaktury, (int)nudRok.Value,
                    P.Zvoleny(rbZalohy), chBUcDoklad.Checked, tbAdresa.Text, JakoText(chBZadrzne.Checked),
                    chBZapocitatZalohu.Checked, chBNeDPHZal.Checked, (int)nudObjektSkladba.Value,
                    minNajVObjektu, typStrukturyObj, chBObjPrvniUrovne.Checked,
                    chBStrediskoMTS.Checked, chBVzhledOMI.Checked, chBPorCislo.Checked, chBBanka.Checked });
        }

        public bool PovolTisk()
        {
            // A code of 0 means the control was not built over an invoice state, or that state's
            // code is 0. Printing is then refused with the strNejsouParametry key.
            return kodFaktury != 0;
        }

        public string TextChyby { get { return "strNejsouParametry"; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return prvek; } }
    }
}
